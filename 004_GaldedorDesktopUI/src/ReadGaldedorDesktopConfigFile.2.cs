/*
 * Loads desktop settings from DesktopUiConfig.xml in the executing assembly's directory into a
 * GaldedorConfigurationItems object. ReadProperties flattens prop elements into a two-column
 * key/value table, SettingValue looks a key up in it, and GetGaldedorConfigurationItemsObject
 * applies a default for each missing key before parsing. Nothing is cached, so each call rereads
 * and reparses the file. Load and parse errors propagate to the caller.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

using log4net;

namespace Galdedor.DesktopUI
{
    public static class ReadGaldedorDesktopConfigFile
    {

        private static readonly ILog mLogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns the ColumnData of the first row whose ColumnName equals settingName, compared
        /// case-sensitively, so when a key appears twice the first one read wins. Returns null when
        /// no row matches, which callers treat as "use the default".
        /// </summary>
        private static string SettingValue(DataTable dt, string settingName)
        {
            var result = dt.AsEnumerable()
                .FirstOrDefault(res => res.Field<string>("ColumnName") == settingName);

            if (result == null)
                return null;

            return result == null ? string.Empty : result.ItemArray[1].ToString();
        }

        /// <summary>
        /// Builds a DataSet with one table, Configuration, holding ColumnName/ColumnData string
        /// rows read from DesktopUiConfig.xml in the given directory.
        /// </summary>
        private static DataSet ReadProperties(String configurationFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // during Load.
            xmlDoc.XmlResolver = null;

            // Create DataTable and Columns
            mLogger.Debug("ReadProperties : Reading xmlDoc.Load(" + configurationFilePath);

            DataSet dsConfigData = new DataSet();
            dsConfigData.Tables.Add("Configuration");
            dsConfigData.Tables["Configuration"].Columns.Add("ColumnName");
            dsConfigData.Tables["Configuration"].Columns.Add("ColumnData");

            // The directory path has no trailing separator, so the file name is joined to it with
            // a separator.
            xmlDoc.Load(Path.Combine(configurationFilePath, "DesktopUiConfig.xml"));

            // Both XPath queries are absolute from the document root, so rows come only from
            // whichever root name, galdedorcommon or desktopuiconfig, the file uses. Each prop
            // element must carry a key attribute; without one, Attributes["key"] is null and
            // reading InnerText throws.
            XmlNodeList commonNodeList = xmlDoc.DocumentElement.SelectNodes("/galdedorcommon/common/prop");
            foreach (XmlNode node in commonNodeList)
            {
                string ColumnName = node.Attributes["key"].InnerText;
                string ColumnValue = node.InnerText;
                dsConfigData.Tables["Configuration"].Rows.Add(ColumnName, ColumnValue);
            }

            XmlNodeList configNodeList = xmlDoc.DocumentElement.SelectNodes("/desktopuiconfig/config/prop");
            foreach (XmlNode node in configNodeList)
            {
                string ColumnName = node.Attributes["key"].InnerText;
                string ColumnValue = node.InnerText;
                dsConfigData.Tables["Configuration"].Rows.Add(ColumnName, ColumnValue);
            }

            return dsConfigData;
        }


        private static string GetCurrentDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }


        /// <summary>
        /// Maps each known key to a typed field, substituting a default when the key is absent; for
        /// example, no hostname gives bestgaldedor and no port gives 443. A value that is present
        /// but not a valid number or boolean makes Int32.Parse or Boolean.Parse throw
        /// FormatException, which is not caught here. Boolean.Parse accepts true or false in any
        /// letter case.
        /// </summary>
        public static GaldedorConfigurationItems GetGaldedorConfigurationItemsObject()
        {
            string configDirectoryPath = GetCurrentDirectory();
            DataSet myDs = ReadProperties(configDirectoryPath);
            GaldedorConfigurationItems returnValue = new GaldedorConfigurationItems();

            // Tables[0] is the Configuration table built by ReadProperties, the only table in the
            // set.
            string hn = SettingValue(myDs.Tables[0], "hostname");
            hn = hn == null ? "bestgaldedor" : hn;
            returnValue.GaldedorServerHostname = hn;
            mLogger.Debug("GaldedorServerHostname : " + hn);


            string p = SettingValue(myDs.Tables[0], "port");
            p = p == null ? "443" : p;
            // The port also drives the scheme choice in ReplaceResourcePaths, where 443 means
            // https even without ForceHttps.
            returnValue.GaldedorServerPort = System.Int32.Parse(p);
            mLogger.Debug("GaldedorServerPort : " + p);


            string DismissButtonHTMLCloseDelayMilliseconds = SettingValue(myDs.Tables[0], "DismissButtonHTMLCloseDelayMilliseconds");
            // A missing close delay defaults to 1 millisecond.
            DismissButtonHTMLCloseDelayMilliseconds = DismissButtonHTMLCloseDelayMilliseconds == null ? "1" : DismissButtonHTMLCloseDelayMilliseconds;
            returnValue.DismissButtonHTMLCloseDelayMilliseconds = System.Int32.Parse(DismissButtonHTMLCloseDelayMilliseconds);
            mLogger.Debug("DismissButtonHTMLCloseDelayMilliseconds : " + DismissButtonHTMLCloseDelayMilliseconds);

            string ShowOnMonitor = SettingValue(myDs.Tables[0], "ShowOnMonitor");
            // A missing monitor setting defaults to 1.
            ShowOnMonitor = ShowOnMonitor == null ? "1" : ShowOnMonitor;
            returnValue.ShowOnMonitor = System.Int32.Parse(ShowOnMonitor);
            mLogger.Debug("ShowOnMonitor : " + ShowOnMonitor);


            string StealFocusOnActivation = SettingValue(myDs.Tables[0], "StealFocusOnActivation");
            StealFocusOnActivation = StealFocusOnActivation == null ? "false" : StealFocusOnActivation;
            returnValue.StealFocusOnActivation = System.Boolean.Parse(StealFocusOnActivation);
            mLogger.Debug("StealFocusOnActivation : " + StealFocusOnActivation);


            string TestMode = SettingValue(myDs.Tables[0], "TestMode");
            TestMode = TestMode == null ? "false" : TestMode;
            returnValue.TestMode = System.Boolean.Parse(TestMode);
            mLogger.Debug("TestMode : " + TestMode);

            string ForceHttps = SettingValue(myDs.Tables[0], "ForceHttps");
            ForceHttps = ForceHttps == null ? "false" : ForceHttps;
            returnValue.GaldedorServerForceHttps = System.Boolean.Parse(ForceHttps);
            mLogger.Debug("ForceHttps : " + ForceHttps);

            string BypassCertValidation = SettingValue(myDs.Tables[0], "BypassCertValidation");
            BypassCertValidation = BypassCertValidation == null ? "false" : BypassCertValidation;
            // The BypassCertValidation key sets _AllowUnsignedHtmlTemplates, which makes
            // IsTemplateSignedProperly accept any template.
            returnValue._AllowUnsignedHtmlTemplates = System.Boolean.Parse(BypassCertValidation);
            mLogger.Debug("BypassCertValidation : " + BypassCertValidation);

            string DismissButtonText = SettingValue(myDs.Tables[0], "DismissButtonText");
            // Missing text, color and font settings default to the literal string "false", not to
            // an empty string or null, and are stored without parsing.
            DismissButtonText = DismissButtonText == null ? "false" : DismissButtonText;
            returnValue.DismissButtonText = DismissButtonText;
            mLogger.Debug("DismissButtonText : " + DismissButtonText);

            string DismissButtonBackgroundColor = SettingValue(myDs.Tables[0], "DismissButtonBackgroundColor");
            DismissButtonBackgroundColor = DismissButtonBackgroundColor == null ? "false" : DismissButtonBackgroundColor;
            returnValue.DismissButtonBackgroundColor = DismissButtonBackgroundColor;
            mLogger.Debug("DismissButtonBackgroundColor : " + DismissButtonBackgroundColor);

            string DismissButtonHoverBackgroundColor = SettingValue(myDs.Tables[0], "DismissButtonHoverBackgroundColor");
            DismissButtonHoverBackgroundColor = DismissButtonHoverBackgroundColor == null ? "false" : DismissButtonHoverBackgroundColor;
            returnValue.DismissButtonHoverBackgroundColor = DismissButtonHoverBackgroundColor;
            mLogger.Debug("DismissButtonHoverBackgroundColor : " + DismissButtonHoverBackgroundColor);

            string DismissButtonForegroundColor = SettingValue(myDs.Tables[0], "DismissButtonForegroundColor");
            DismissButtonForegroundColor = DismissButtonForegroundColor == null ? "false" : DismissButtonForegroundColor;
            returnValue.DismissButtonForegroundColor = DismissButtonForegroundColor;
            mLogger.Debug("DismissButtonForegroundColor : " + DismissButtonForegroundColor);

            string DismissButtonTextFontFamily = SettingValue(myDs.Tables[0], "DismissButtonTextFontFamily");
            DismissButtonTextFontFamily = DismissButtonTextFontFamily == null ? "false" : DismissButtonTextFontFamily;
            returnValue.DismissButtonTextFontFamily = DismissButtonTextFontFamily;
            mLogger.Debug("DismissButtonTextFontFamily : " + DismissButtonTextFontFamily);

            string AlertAnimationMillis = SettingValue(myDs.Tables[0], "AlertAnimationMillis");
            // A missing animation time defaults to 0.
            AlertAnimationMillis = AlertAnimationMillis == null ? "0" : AlertAnimationMillis;
            returnValue.AlertAnimationMillis = System.Int32.Parse(AlertAnimationMillis);
            mLogger.Debug("AlertAnimationMillis : " + AlertAnimationMillis);


            string HttpsProtocols = SettingValue(myDs.Tables[0], "HttpsProtocols");
            // HttpsProtocols and DismissKeys default to empty strings and are stored as raw text
            // for later parsing elsewhere.
            HttpsProtocols = HttpsProtocols == null ? string.Empty : HttpsProtocols;
            returnValue.HttpsProtocols = HttpsProtocols;
            mLogger.Debug("HttpsProtocols : " + HttpsProtocols);

            string DismissKeys = SettingValue(myDs.Tables[0], "DismissKeys");
            DismissKeys = DismissKeys == null ? string.Empty : DismissKeys;
            returnValue.DismissKeys = DismissKeys;
            mLogger.Debug("DismissKeys : " + DismissKeys);


            string AllowUserRightClickToDismiss = SettingValue(myDs.Tables[0], "AllowUserRightClickToDismiss");
            // A missing right-click setting defaults to false, and any other value must parse as a
            // boolean.
            AllowUserRightClickToDismiss = AllowUserRightClickToDismiss == null ? "false" : AllowUserRightClickToDismiss;
            returnValue.AllowUserRightClickToDismiss = System.Boolean.Parse(AllowUserRightClickToDismiss);
            
            mLogger.Debug("AllowUserRightClickToDismiss : " + AllowUserRightClickToDismiss);
            
            return returnValue;
        }
    }
}
