/*
 * Reads desktop-client settings from config.xml in the executing assembly's directory. Missing
 * values fall back to GaldedorDesktopCommon's JSON-backed configuration or to hard-coded defaults.
 * Every public getter reloads and reparses the XML through LoadValuesOldToNew, which flattens the
 * matching settings into a single Key/Value DataTable, and GetValueFromKey then looks up one key.
 * GetGaldedorConfigurationItemsObject calls GaldedorDesktopCommon.LoadJson first; the other
 * getters read GaldedorDesktopCommon.galdedorConfigurations without loading it themselves. Only
 * GetLoggingLevel catches exceptions; the other getters let a missing file or an unparsable value
 * throw to the caller.
 */
using log4net;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Security;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Windows.Forms; 
using Galdedor.Core;
using ZalroLio;
using Galdedor.ScreenSaverHelper;
using BrineFen;
using Galdedor.PKI;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Static Class for Loading and reading all configuration settings from text file
    /// </summary>
    public static class ReadGaldedorDesktopConfigFile
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Returns the second column (Value) of the first row whose Key equals the argument under a
        /// case-sensitive ordinal comparison. An absent key returns null, and callers test for that
        /// null to substitute their defaults. If a key is repeated, the earliest row wins.
        /// </summary>
        private static string GetValueFromKey(DataTable currentDataSet, string Key) 
        {           
            var idRow = (from row in currentDataSet.AsEnumerable()
                         where row.Field<string>("Key") == Key
                         select row).FirstOrDefault();
            if(idRow == null) {
                return null;
            } 
            return idRow.ItemArray[1].ToString();
        }

        /// <summary>
        /// Converts XML configuration file to Key-Value pairs of settings in a Dataset
        /// </summary>
        /// <param name="strGaldedorAppPath"></param>
        /// <returns></returns>
        private static DataSet LoadValuesOldToNew(string strGaldedorAppPath) 
        {
            DataSet configurationValues;            

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities that the
            // file refers to.
            xmlDoc.XmlResolver = null;
            log.Debug("strGaldedorAppPath: " + strGaldedorAppPath);
            configurationValues = new DataSet();
            configurationValues.Tables.Add("Settings");
            configurationValues.Tables["Settings"].Columns.Add("Key");
            configurationValues.Tables["Settings"].Columns.Add("Value");


            // Throws if config.xml is missing or is not well-formed XML; nothing in this method
            // catches that.
            xmlDoc.Load(strGaldedorAppPath + @"/config.xml");            

            //Get configurationSection
            XmlNodeList userNodes = xmlDoc.DocumentElement.SelectNodes("/configSections/galdedorSection/setting");
            // The XPath is absolute, so it matches only when the root element is configSections.
            // Each setting's name attribute becomes the Key and its inner text becomes the Value.
            // A setting with no name attribute makes Attributes["name"] null, and reading it
            // throws.
            foreach (XmlNode node in userNodes) 
            {
                string key = node.Attributes["name"].InnerText;
                string val = node.InnerText;
                configurationValues.Tables["Settings"].Rows.Add(new object[] { key, val });
            }

            //Get applicationSettings
            XmlNodeList userNodes2 = xmlDoc.DocumentElement.SelectNodes("/applicationSettings/Settings/setting");
            // A document has exactly one root element, so at most one of the two absolute paths,
            // configSections or applicationSettings, can find any nodes in a given file.
            foreach (XmlNode node in userNodes2)
            {
                string key = node.Attributes["name"].InnerText;
                string val = node.InnerText;
                configurationValues.Tables["Settings"].Rows.Add(new object[] {key, val});
            }
            return configurationValues;
        }

        
        /// <summary>
        /// Returns the executing assembly's directory, not a configured path; LoadValuesOldToNew
        /// appends /config.xml to it.
        /// </summary>
        private static String GetPathFromConfig()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        
        

        /// <summary>
        /// Reads all settings from the configuration file
        /// </summary>
        /// <returns>Reads all settings from configuration file</returns>
        public static GaldedorConfigurationItems GetGaldedorConfigurationItemsObject()
        {
            // Must run before the lines below, which read minSecondsBeforeClosingAlert,
            // dismissKeys and rightClickToDismissAlert from the loaded JSON configuration.
            GaldedorDesktopCommon.LoadJson();
            DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());
            GaldedorConfigurationItems galdedorConfigurationItems = new GaldedorConfigurationItems();

            //Load all of our configurations
            string strGaldedorServerHostName = GetValueFromKey(configurationValues.Tables[0], "GaldedorServerHostname");
            // Only a missing key (null) falls back to localhost; a present but empty value is
            // stored as the empty string.
            strGaldedorServerHostName = strGaldedorServerHostName == null ? @"localhost" : strGaldedorServerHostName;
            galdedorConfigurationItems.GaldedorServerHostname = strGaldedorServerHostName;
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strGaldedorServerHostName = " + strGaldedorServerHostName);

            string strGaldedorServerPort = GetValueFromKey(configurationValues.Tables[0], "GaldedorServerPort");
            strGaldedorServerPort = strGaldedorServerPort == null ? @"8888" : strGaldedorServerPort;
            // int.Parse throws FormatException on text such as 88a, and also on an empty value,
            // because only null is replaced with 8888.
            galdedorConfigurationItems.GaldedorServerPort = int.Parse(strGaldedorServerPort);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strGaldedorServerPort = " + strGaldedorServerPort);

            // Converts seconds to milliseconds; for example, 5 becomes 5000.
            galdedorConfigurationItems.DismissButtonHTMLCloseDelayMilliseconds = GaldedorDesktopCommon.galdedorConfigurations.configuration.minSecondsBeforeClosingAlert * 1000;

            String strShowOnMonitor = GetValueFromKey(configurationValues.Tables[0], "ShowOnMonitor");
            // When the key is absent, -1 is stored.
            strShowOnMonitor = strShowOnMonitor == null ? @"-1" : strShowOnMonitor;
            galdedorConfigurationItems.ShowOnMonitor = int.Parse(strShowOnMonitor);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strShowOnMonitor = " + strShowOnMonitor);
            // Set to true regardless of anything in either configuration source.
            galdedorConfigurationItems.StealFocusOnActivation = true;

            String strTestMode = GetValueFromKey(configurationValues.Tables[0], "TestMode");
            strTestMode = strTestMode == null ? @"False" : strTestMode;
            // bool.Parse accepts True or False in any letter case but throws on values such as 1
            // or yes.
            galdedorConfigurationItems.TestMode = bool.Parse(strTestMode);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strTestMode = " + strTestMode);
            
            String strGaldedorServerForceHttps = GetValueFromKey(configurationValues.Tables[0], "GaldedorServerForceHttps");
            // Unlike the neighbouring settings, this one uses IsNullOrWhiteSpace, so an empty or
            // blank value also falls back to True rather than reaching bool.Parse.
            strGaldedorServerForceHttps = string.IsNullOrWhiteSpace(strGaldedorServerForceHttps) ? @"True" : strGaldedorServerForceHttps;
            galdedorConfigurationItems.GaldedorServerForceHttps = bool.Parse(strGaldedorServerForceHttps);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strGaldedorServerForceHttps = " + strGaldedorServerForceHttps);

            String strAllowUnsignedHtmlTemplates = GetValueFromKey(configurationValues.Tables[0], "AllowUnsignedHtmlTemplates");
            strAllowUnsignedHtmlTemplates = strAllowUnsignedHtmlTemplates == null ? @"True" : strAllowUnsignedHtmlTemplates;
            // Assigns the underscore member directly rather than going through a property.
            galdedorConfigurationItems._AllowUnsignedHtmlTemplates = bool.Parse(strAllowUnsignedHtmlTemplates);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strAllowUnsignedHtmlTemplates = " + strAllowUnsignedHtmlTemplates);

            String strAlertAnimationMillis = GetValueFromKey(configurationValues.Tables[0], "AlertAnimationMillis");
            strAlertAnimationMillis = strAlertAnimationMillis == null ? @"500" : strAlertAnimationMillis;
            galdedorConfigurationItems.AlertAnimationMillis = int.Parse(strAlertAnimationMillis);
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strAlertAnimationMillis = " + strAlertAnimationMillis);

            string strHttpsProtocols = GetValueFromKey(configurationValues.Tables[0], "HttpsProtocols");
            // Stored as the raw comma-separated string; it is not parsed or validated here.
            strHttpsProtocols = strHttpsProtocols == null ? @"Tls,Ssl3,Ssl2" : strHttpsProtocols;
            galdedorConfigurationItems.HttpsProtocols = strHttpsProtocols;
            log.Debug("ReadGaldedorDesktopConfigFile.cs:strHttpsProtocols = " + strHttpsProtocols);

            // These two settings come only from the JSON configuration; config.xml is not
            // consulted for them.
            galdedorConfigurationItems.DismissKeys = GaldedorDesktopCommon.galdedorConfigurations.configuration.dismissKeys;
            galdedorConfigurationItems.AllowUserRightClickToDismiss = GaldedorDesktopCommon.galdedorConfigurations.configuration.rightClickToDismissAlert;
            return galdedorConfigurationItems;
        }

        /// <summary>
        /// Get the Logging "Level" From the settings file
        /// </summary>
        /// <returns></returns>
        public static string GetLoggingLevel()
        {
            // Resolves in three steps: the config.xml value, then the JSON loggingLevel, then
            // ERROR. Any exception while loading or reading, including a missing file or an
            // unloaded JSON configuration, also yields ERROR.
            try
            {
                DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());

                string strLoggingLevel = GetValueFromKey(configurationValues.Tables[0], "LoggingLevel");

                // An empty string counts as missing here, unlike the null-only checks in
                // GetGaldedorConfigurationItemsObject.
                if (string.IsNullOrEmpty(strLoggingLevel))
                {
                    return GaldedorDesktopCommon.galdedorConfigurations.configuration.loggingLevel == null ? "ERROR" : GaldedorDesktopCommon.galdedorConfigurations.configuration.loggingLevel;
                }
                return strLoggingLevel;
            }
            catch
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Gets the request timeout from the configuration file
        /// </summary>
        /// <returns></returns>
        public static int GetRequestTimeoutMillis()
        {
            // Has no try/catch, so a missing file or a non-numeric value throws to the caller.
            DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());

            string strRequestTimeoutMillis = GetValueFromKey(configurationValues.Tables[0], "RequestTimeoutMillis");
            if (string.IsNullOrEmpty(strRequestTimeoutMillis))
            {
                // The JSON value is returned as is and is not range-checked.
                return GaldedorDesktopCommon.galdedorConfigurations.configuration.requestTimeoutMillis;
            }
            return int.Parse(strRequestTimeoutMillis);
        }

        /// <summary>
        /// Gets checkinvariable var form config
        /// </summary>
        /// <returns></returns>
        public static string GetCheckinVariable()
        {
            // Same pattern as the timeout getter: the XML value if it is non-empty, otherwise the
            // JSON value, which may itself be null.
            DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());

            string strCheckinVariable = GetValueFromKey(configurationValues.Tables[0], "CheckinVariable");
            if (string.IsNullOrEmpty(strCheckinVariable))
            {
                return GaldedorDesktopCommon.galdedorConfigurations.configuration.checkinVariable;
            }
            return strCheckinVariable;
        }

        public static string GetPanicButtonCustomParameters()
        {
            // Falls back to the JSON value and returns it unchanged, so the result may still be
            // null or empty.
            DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());

            string strPanicButtonCustomParameters = GetValueFromKey(configurationValues.Tables[0], "PanicButtonCustomParameters");
            if (string.IsNullOrEmpty(strPanicButtonCustomParameters))
            {
                strPanicButtonCustomParameters = GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCustomParameters;
            }
            return strPanicButtonCustomParameters;
        }
        public static string GetPanicButtonCustomSystemVariableName()
        {

            // Same XML-then-JSON fallback as GetPanicButtonCustomParameters, again with no
            // exception handling.
            DataSet configurationValues = LoadValuesOldToNew(GetPathFromConfig());

            string strPanicButtonCustomSystemVariableName = GetValueFromKey(configurationValues.Tables[0], "PanicButtonCustomSystemVariableName");
            if (string.IsNullOrEmpty(strPanicButtonCustomSystemVariableName))
            {
                strPanicButtonCustomSystemVariableName = GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCustomSystemVariableName;
            }
            return strPanicButtonCustomSystemVariableName;
        }
    }
}
