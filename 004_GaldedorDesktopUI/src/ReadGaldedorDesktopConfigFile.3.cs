/*
 * Loads key/value settings from an XML file in the executing assembly's directory and turns them
 * into a typed GaldedorConfigurationItems object. GetGaldedorConfigurationItemsObject drives the
 * work: GetConfigTable reads matching XML nodes into a two-column table, and
 * GetDataValueFromDataTable looks up each known key. A missing key falls back to a default
 * constant before the value is parsed. Nothing is cached, so each call rereads the file and edits
 * take effect on the next call.
 */
using GlassDesktopApp;
using log4net;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Galdedor.DesktopUI
{
    public static class ReadGaldedorDesktopConfigFile
    {
        private static readonly ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns the value column (index 1) of the first row whose key equals targetKey exactly,
        /// case-sensitively. Returns null when no row has that key, and callers treat null as "use
        /// the default". When keys are duplicated, the first row added wins.
        /// </summary>
        private static string GetDataValueFromDataTable(DataTable dt, string targetKey)
        {
            var Row = dt.AsEnumerable().Where(
                myRow => myRow.Field<string>(Constants.GaldedorConfig.APP_CONFIG_KEY) == targetKey
                ).FirstOrDefault();

            if (Row == null)
            {
                return null;
            }
            else
            {
                return Row.ItemArray[1].ToString();
            }
        }

        /// <summary>
        /// Builds a one-table DataSet with key and value columns from the file at targetDir plus
        /// the document-location constant. The path is concatenated, not combined, and the
        /// directory name has no trailing separator, so that constant must supply it. A missing or
        /// malformed file makes Load throw, and the exception reaches the caller.
        /// </summary>
        private static DataSet GetConfigTable(string targetDir)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_TARGETDIR + targetDir);
            DataSet ds = new DataSet();
            ds.Tables.Add(Constants.GaldedorConfig.APP_CONFIG_TABLE_NAME);

            ds.Tables[Constants.GaldedorConfig.APP_CONFIG_TABLE_NAME].Columns.Add(
                Constants.GaldedorConfig.APP_CONFIG_KEY);
            ds.Tables[Constants.GaldedorConfig.APP_CONFIG_TABLE_NAME].Columns.Add(Constants.GaldedorConfig.APP_CONFIG_VALUE);
            doc.Load(targetDir + Constants.GaldedorConfig.APP_CONFIG_DOC_LOC);

            // Regular entries are added before admin entries, so when both define the same key,
            // lookups find the regular entry. A node without the key attribute makes
            // Attributes[...] return null and throws. The value is the node's InnerText, so nested
            // elements contribute their concatenated text.
            foreach (XmlNode xn in doc.DocumentElement.SelectNodes(Constants.GaldedorConfig.APP_CONFIG_ENTRY_XPATH))
            {
                string key = xn.Attributes[Constants.GaldedorConfig.APP_CONFIG_WITHKEY].InnerText;
                string value = xn.InnerText;
                ds.Tables[Constants.GaldedorConfig.APP_CONFIG_TABLE_NAME].Rows.Add(
                    new object[] { key, value });
            }
            foreach (XmlNode xn in doc.DocumentElement.SelectNodes(Constants.GaldedorConfig.APP_CONFIG_ADMIN_XPATH))
            {
                string key = xn.Attributes[Constants.GaldedorConfig.APP_CONFIG_WITHKEY].InnerText;
                string value = xn.InnerText;
                ds.Tables[Constants.GaldedorConfig.APP_CONFIG_TABLE_NAME].Rows.Add(
                    new object[] { key, value });
            }
            return ds;
        }

        /// <summary>
        /// Directory holding the executing assembly; GetConfigTable looks for the config file
        /// there.
        /// </summary>
        private static string GetMyApplicationPathRootForClickOnceDeployment()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Each setting follows the same steps: look the key up, substitute the default constant
        /// when it is absent, parse, store, and log at debug level. Only a missing key triggers the
        /// default. A present but malformed value makes int.Parse or bool.Parse throw and aborts
        /// the whole load. Key names are case-sensitive and must match the file exactly.
        /// </summary>
        public static GaldedorConfigurationItems GetGaldedorConfigurationItemsObject()
        {
            var dt = GetConfigTable(GetMyApplicationPathRootForClickOnceDeployment());
            GaldedorConfigurationItems galdedorConfigurationItems = new GaldedorConfigurationItems();


            string galdedorServerHostname = GetDataValueFromDataTable(dt.Tables[0], "galdedorServerHostname");
            galdedorServerHostname = galdedorServerHostname == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_SERVER : galdedorServerHostname;
            galdedorConfigurationItems.GaldedorServerHostname = galdedorServerHostname;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_HOSTNAME_LOG + galdedorServerHostname);

            string galdedorServerPort = GetDataValueFromDataTable(dt.Tables[0], "galdedorServerPort");
            galdedorServerPort = galdedorServerPort == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_PORT : galdedorServerPort;

            // int.Parse accepts an optional sign and surrounding whitespace, but not decimals or
            // text. For example, "8443" gives 8443, while "8443.0" throws a FormatException.
            galdedorConfigurationItems.GaldedorServerPort = int.Parse(galdedorServerPort);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_PORT_LOG + galdedorServerPort);

            string dismissButtonHTMLCloseDelayMilliseconds = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonHTMLCloseDelayMilliseconds");
            dismissButtonHTMLCloseDelayMilliseconds = dismissButtonHTMLCloseDelayMilliseconds == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_CDOWN_CLOSEDELAY : dismissButtonHTMLCloseDelayMilliseconds;
            galdedorConfigurationItems.DismissButtonHTMLCloseDelayMilliseconds = int.Parse(dismissButtonHTMLCloseDelayMilliseconds);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSDELAY_LOG + dismissButtonHTMLCloseDelayMilliseconds);

            string showOnMonitor = GetDataValueFromDataTable(dt.Tables[0], "showOnMonitor");
            showOnMonitor = showOnMonitor == null ? Constants.GaldedorConfig.APP_CONFIG_PRIMARYMONITOR_NUMBER : showOnMonitor;
            // No range check is made here, so any integer, including a negative one, is stored as
            // the monitor setting.
            galdedorConfigurationItems.ShowOnMonitor = int.Parse(showOnMonitor);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_MONITORNUM + showOnMonitor);


            string stealFocusOnActivation = GetDataValueFromDataTable(dt.Tables[0], "stealFocusOnActivation");
            stealFocusOnActivation = stealFocusOnActivation == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_FALSE : stealFocusOnActivation;
            // bool.Parse accepts only "true" or "false" in any case, with surrounding whitespace
            // allowed; values such as "1" or "yes" throw.
            galdedorConfigurationItems.StealFocusOnActivation = bool.Parse(stealFocusOnActivation);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_STEALFOCUS_LOG + stealFocusOnActivation);


            string testMode = GetDataValueFromDataTable(dt.Tables[0], "testMode");
            testMode = testMode == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_FALSE : testMode;
            galdedorConfigurationItems.TestMode = bool.Parse(testMode);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_TESTMOD_LOG + testMode);


            string galdedorServerForceHttps = GetDataValueFromDataTable(dt.Tables[0], "galdedorServerForceHttps");
            // When the key is absent, the value comes from APP_CONFIG_DEFAULT_TRUE. Whenever this
            // flag ends up true, ReplaceResourcePaths builds HTTPS URLs regardless of the port.
            galdedorServerForceHttps = galdedorServerForceHttps == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : galdedorServerForceHttps;
            galdedorConfigurationItems.GaldedorServerForceHttps = bool.Parse(galdedorServerForceHttps);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_SSLFORCE_LOG + galdedorServerForceHttps);

            string galdedorConfigurationItemsAllowUnsignedHtmlTemplates = GetDataValueFromDataTable(dt.Tables[0], "allowUnsignedHtmlTemplates");
            galdedorConfigurationItemsAllowUnsignedHtmlTemplates = galdedorConfigurationItemsAllowUnsignedHtmlTemplates == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_FALSE : galdedorConfigurationItemsAllowUnsignedHtmlTemplates;
            // Read by IsTemplateSignedProperly: when true, every template is accepted whether or
            // not its signature verifies.
            galdedorConfigurationItems._AllowUnsignedHtmlTemplates = bool.Parse(galdedorConfigurationItemsAllowUnsignedHtmlTemplates);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_UNSIGNED_LOG + galdedorConfigurationItemsAllowUnsignedHtmlTemplates);


            // The dismiss-button text, colours and font family are stored as unparsed strings, so
            // any value in the file passes through unchanged; only an absent key takes the
            // default.
            string dismissButtonText = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonText");
            dismissButtonText = dismissButtonText == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : dismissButtonText;
            galdedorConfigurationItems.DismissButtonText = dismissButtonText;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSTEXT_LOG + dismissButtonText);


            string dismissButtonBackgroundColor = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonBackgroundColor");
            dismissButtonBackgroundColor = dismissButtonBackgroundColor == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : dismissButtonBackgroundColor;
            galdedorConfigurationItems.DismissButtonBackgroundColor = dismissButtonBackgroundColor;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSBGCOLOR_LOG + dismissButtonBackgroundColor);


            string dismissButtonHoverBackgroundColor = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonHoverBackgroundColor");
            dismissButtonHoverBackgroundColor = dismissButtonHoverBackgroundColor == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : dismissButtonHoverBackgroundColor;
            galdedorConfigurationItems.DismissButtonHoverBackgroundColor = dismissButtonHoverBackgroundColor;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSBGHOVERCOLOR_LOG + dismissButtonHoverBackgroundColor);


            string dismissButtonForegroundColor = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonForegroundColor");
            dismissButtonForegroundColor = dismissButtonForegroundColor == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : dismissButtonForegroundColor;
            galdedorConfigurationItems.DismissButtonForegroundColor = dismissButtonForegroundColor;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSFGCOLOR_LOG + dismissButtonForegroundColor);


            string dismissButtonTextFontFamily = GetDataValueFromDataTable(dt.Tables[0], "dismissButtonTextFontFamily");
            dismissButtonTextFontFamily = dismissButtonTextFontFamily == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_TRUE : dismissButtonTextFontFamily;
            galdedorConfigurationItems.DismissButtonTextFontFamily = dismissButtonTextFontFamily;
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_DISMISSFONTFAM_LOG + dismissButtonTextFontFamily);

            // Unlike the other keys, this one begins with a capital letter, and the case-sensitive
            // lookup only finds it spelled that way.
            string alertAnimationMillis = GetDataValueFromDataTable(dt.Tables[0], "AlertAnimationMillis");
            alertAnimationMillis = alertAnimationMillis == null ? Constants.GaldedorConfig.APP_CONFIG_DEFAULT_ALERTAMIN : alertAnimationMillis;
            galdedorConfigurationItems.AlertAnimationMillis = int.Parse(alertAnimationMillis);
            Log.Debug(Constants.GaldedorConfig.APP_CONFIG_ALERTAMIN_LOG + alertAnimationMillis);

            return galdedorConfigurationItems;
        }
    }
}
