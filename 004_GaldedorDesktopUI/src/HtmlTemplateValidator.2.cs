/*
 * Fills placeholders in an HTML alert template with HTML-encoded values, rewrites server resource
 * URLs to the configured host, inlines local CSS files, and checks the template's signature. Both
 * GetHtmlBody overloads share one pipeline: each regex match of the placeholder pattern is
 * replaced by a looked-up value, then ReplaceResourcePaths runs before ReplaceEmbed. The
 * properties overload also writes the result to the current user's registry. ReplaceResourcePaths
 * and IsTemplateSignedProperly each reload the configuration file into the shared static field. A
 * failure on one placeholder or embed is logged and leaves that text unchanged while the rest
 * continue.
 */
using Galdedor.PKI;
using log4net;
using Microsoft.Win32;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

namespace Galdedor.DesktopUI
{
    public class HtmlTemplateValidator
    {

        private static readonly ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Regex group 1 of the placeholder pattern holds the variable name used to build the
        /// lookup key.
        /// </summary>
        public const int HTMLVAR_CAPTURE_INDEX_NAME = 1;
        public const int HTMLVAR_CAPTURE_INDEX_TYPE = 2;
        /// <summary>
        /// Overwritten on each call of ReplaceResourcePaths or IsTemplateSignedProperly with
        /// freshly read configuration, so it holds whatever the latest such call loaded.
        /// </summary>
        public static GaldedorConfigurationItems _GaldedorConfigurationItems;

        /// <summary>
        /// Reads the template from the properties, substitutes each placeholder, rewrites resource
        /// URLs, inlines CSS, then tries to save the result under the current user's registry key.
        /// The returned HTML does not depend on whether that save worked. A missing template
        /// property gives an empty string, in which no placeholders are found.
        /// </summary>
        public static string GetHtmlBody(JavaProperties props)
        {
            string html = props.GetProperty(GlassDesktopApp.Constants.CommMessage.HTML_TEMPLATE_KEY, string.Empty);
            RegexOptions options = RegexOptions.Multiline | RegexOptions.Singleline;
            Regex regex = new Regex(GlassDesktopApp.Constants.CommMessage.HTMLVAR_SEARCH_PATTERN, options);
            // The match set is taken from the template as first read, so reassigning html inside
            // the loop does not add or remove matches. string.Replace fills every copy of a
            // placeholder at once, so a repeated placeholder is handled on its first match.
            foreach (Match match in regex.Matches(html))
            {
                string var = String.Empty;
                try
                {
                    var = match.Groups[HTMLVAR_CAPTURE_INDEX_NAME].Value;
                    // Spaces in the name become underscores: a placeholder named "first name" is
                    // looked up as the prefix followed by "first_name".
                    string key = GlassDesktopApp.Constants.CommMessage.HTMLVAR_PREFIX + var.Replace(' ', '_');
                    string val = props.GetProperty(key);

                    //htmlencode is here to escape the content of the message that 
                    //could be injected from user input in the alert
                    val = HttpUtility.HtmlEncode(val);
                    // For these variables only the exact lower-case tag <br> is turned back into
                    // markup after encoding; <BR>, <br/> and every other tag stay encoded as text.
                    if (var.Contains(GlassDesktopApp.Constants.CommMessage.HTMLVAR_NAME_MSBBR))
                    {
                        val = msbr(val.Replace("&lt;br&gt;", "<br>"));
                    }
                    html = html.Replace(match.Groups[0].Value, val);

                }
                catch (Exception e)
                {
                    // A failing lookup or replacement is logged with the variable name and leaves
                    // that placeholder as it was in the output.
                    Log.Error(GlassDesktopApp.Constants.CommMessage.ERROR_HTMLVAR + var, e);
                }
            }
            // Resource URLs are rewritten before embedding, so the embed patterns run against the
            // already rewritten text.
            html = ReplaceResourcePaths(html);
            html = ReplaceEmbed(html);

            /*
             * save the whole thing to the registry for a given user
             */

            try
            {
                // OpenSubKey returns null when the subkey does not exist, in which case nothing is
                // stored. Every registry error, including one from closing the handle, is
                // swallowed, so registry problems never keep the HTML from being returned.
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey(GlassDesktopApp.Constants.Windows.WINDOWS_DTF_GFX_MSG_REGISTRY_KEY, true);
                if (rkey != null)
                {
                    rkey.SetValue(GlassDesktopApp.Constants.CommMessage.HTML_TEMPLATE_KEY, html);
                }
                try { rkey.Handle.Close(); }
                catch { } finally
                {
                    if (rkey != null)
                    {
                        rkey.Handle.Dispose();
                    }
                }
            }
            catch
            {
            }

            return html;
        }

        /// <summary>
        /// Same substitution pipeline as the properties overload, but each value comes from the
        /// first row of the table, in the column named by the derived key, and nothing is written
        /// to the registry. An empty table or a missing column makes the lookup throw; this is
        /// logged for each placeholder and leaves that placeholder in place.
        /// </summary>
        public static string GetHtmlBody(string htmlTemplate, DataTable dt)
        {
            RegexOptions options = RegexOptions.Multiline | RegexOptions.Singleline;
            Regex regex = new Regex(GlassDesktopApp.Constants.CommMessage.HTMLVAR_SEARCH_PATTERN, options);
            foreach (Match match in regex.Matches(htmlTemplate))
            {
                string var = String.Empty;
                try
                {
                    var = match.Groups[HTMLVAR_CAPTURE_INDEX_NAME].Value;
                    string key = GlassDesktopApp.Constants.CommMessage.HTMLVAR_PREFIX + var.Replace(' ', '_');
                    // Only row 0 is read. A DBNull cell becomes an empty string, so its
                    // placeholder is removed rather than kept.
                    string val = dt.Rows[0][key].ToString();

                    //htmlencode is here to escape the content of the message that 
                    //could be injected from user input in the alert
                    val = HttpUtility.HtmlEncode(val);
                    if (var.Contains(GlassDesktopApp.Constants.CommMessage.HTMLVAR_NAME_MSBBR))
                    {
                        val = msbr(val.Replace("&lt;br&gt;", "<br>"));
                    }
                    htmlTemplate = htmlTemplate.Replace(match.Groups[0].Value, val);

                }
                catch (Exception e)
                {
                    Log.Error(GlassDesktopApp.Constants.CommMessage.ERROR_HTMLVAR + var, e);
                }
            }
            htmlTemplate = ReplaceResourcePaths(htmlTemplate);
            htmlTemplate = ReplaceEmbed(htmlTemplate);
            return htmlTemplate;
        }

        /// <summary>
        /// Finds a &lt;br&gt; followed by whitespace and another &lt;br&gt;, and inserts one more
        /// &lt;br&gt; after that pair; the lazy +? takes a single repetition per match. Example:
        /// "a&lt;br&gt;\n&lt;br&gt;b" matches "&lt;br&gt;\n&lt;br&gt;" with $1 = "\n&lt;br&gt;",
        /// giving "a&lt;br&gt;\n&lt;br&gt;&lt;br&gt;b".
        /// </summary>
        private static string msbr(string s)
        {
            string replacement = "<br>$1<br>";
            string newLines =
                Regex.Replace(s,
                @"<br>([\s]+?<br>)+?",
                replacement);
            return newLines;
        }

        /// <summary>
        /// For each embed marker whose file-path pattern matches, replaces every copy of the marker
        /// with the contents of a file from the embed-CSS folder beside the executing assembly,
        /// wrapped in the open and close constants. Group 3 of the file-path pattern is the file
        /// name. A missing file is logged at debug level and the marker stays; any other error is
        /// logged and that marker is skipped.
        /// </summary>
        private static string ReplaceEmbed(string html)
        {
            RegexOptions options = RegexOptions.Singleline | RegexOptions.Multiline;
            string re_data = GlassDesktopApp.Constants.CommMessage.EMBED_DATA_PREFIX;
            Regex regex = new Regex(re_data, options);

            foreach (Match match in regex.Matches(html))
            {
                Regex filePathRegEx = new Regex(GlassDesktopApp.Constants.CommMessage.EMBED_FILEPATH_GET_PATTERN, options);
                Match filePathMatch = filePathRegEx.Match(match.Groups[0].Value);

                if (filePathMatch.Success)
                {
                    string filePath = String.Empty;
                    try
                    {
                        filePath = filePathMatch.Groups[3].Value;
                        string sDirectoryDataContent = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), GlassDesktopApp.Constants.Directories.DT_FOLDER_RESOURCE_EMBED_CSS);
                        
                        // Only the left side is lower-cased, so file names in any casing match,
                        // provided the constant is itself lower case. In that case the name is
                        // rebuilt from the second-to-last '/' segment of the whole marker: for a
                        // marker "a/b/c" the parts are a, b, c, and the file becomes the has-url
                        // prefix + "b" + the extension.
                        if (filePath.ToLower() == GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_URL)
                        {
                            try
                            {
                                string[] parts = match.Groups[0].Value.Split('/');
                                // A marker with no '/' keeps its original file name.
                                if (parts.Length > 1)
                                {
                                    filePath = GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_HASURL + parts[parts.Length - 2].ToString() + GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_FILENAMEEXT;
                                }
                            }
                            catch (Exception e)
                            {
                                Log.Error(GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_URL_ERROR + e.Message);
                            }



                        }

                        string sProgramFileLocalPathFileData = Path.Combine(sDirectoryDataContent, filePath);


                        if (File.Exists(sProgramFileLocalPathFileData))
                        {
                            Log.Debug(sProgramFileLocalPathFileData + GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_FOUND);

                            string scssContent = File.ReadAllText(sProgramFileLocalPathFileData);
                            string sScssWrapped = GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_OPEN + scssContent + GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_CLOSE;
                            html = html.Replace(match.Groups[0].Value, sScssWrapped);
                        }
                        else
                        {
                            Log.Debug(sProgramFileLocalPathFileData + GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_NOTFOUND);
                        }


                    }
                    catch (Exception e)
                    {
                        Log.Error(GlassDesktopApp.Constants.CommMessage.EMBED_DATA_CSS_GENERR, e);
                    }

                }

            }
            return html;
        }

        /// <summary>
        /// Reloads the configuration from disk on every call, then makes two literal replacements.
        /// The scheme is HTTPS when the port is 443 or HTTPS is forced, and HTTP otherwise. The
        /// replacement is scheme, separator, hostname, port separator, port and resource path. For
        /// port 8080 with forcing off the URL uses HTTP and "8080"; for port 443 it uses HTTPS
        /// whatever the flag says.
        /// </summary>
        public static string ReplaceResourcePaths(string pTemplateInput)
        {
            _GaldedorConfigurationItems = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();

            string src_value = GlassDesktopApp.Constants.CommMessage.BASE_HREF_VAL_SERVER_MATCH;
            string replace_src_value = GlassDesktopApp.Constants.CommMessage.BASE_HREF_VAL_HTTP;
            if (_GaldedorConfigurationItems.GaldedorServerPort == 443 || _GaldedorConfigurationItems.GaldedorServerForceHttps == true)
            {
                replace_src_value = GlassDesktopApp.Constants.CommMessage.BASE_HREF_VAL_HTTPS;
            }
            replace_src_value += GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_HOSTNAME_SEPARATOR + _GaldedorConfigurationItems.GaldedorServerHostname + GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_PORTSEPARATOR +
                _GaldedorConfigurationItems.GaldedorServerPort +
                GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_RESOURCEPATH;

            // First pass: the generic server marker becomes the full URL.
            string sReturn = pTemplateInput.Replace(src_value, replace_src_value);

            // Second pass: text made of the resource marker, the configured hostname and the
            // resource path, which carries no port, is rewritten to the same full URL with scheme
            // and port.
            src_value = GlassDesktopApp.Constants.CommMessage.BASE_RESOURCE_HREF_VAL_SERVER_MATCH + _GaldedorConfigurationItems.GaldedorServerHostname + GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_RESOURCEPATH;
            replace_src_value  = GlassDesktopApp.Constants.CommMessage.BASE_HREF_VAL_HTTP ;
            if (_GaldedorConfigurationItems.GaldedorServerPort == 443 || _GaldedorConfigurationItems.GaldedorServerForceHttps == true)
            {
                replace_src_value = GlassDesktopApp.Constants.CommMessage.BASE_HREF_VAL_HTTPS;
            }
            replace_src_value += GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_HOSTNAME_SEPARATOR + _GaldedorConfigurationItems.GaldedorServerHostname + GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_PORTSEPARATOR +
                _GaldedorConfigurationItems.GaldedorServerPort +
                GlassDesktopApp.Constants.CommMessage.GALDEDORSERVER_RESOURCEPATH;
            sReturn = sReturn.Replace(src_value, replace_src_value);




            return sReturn;
        }

        /*
         * allow unauthenticated templates to be sent if the config
         * allows it (debug/dev templates) 
         */
        public static bool IsTemplateSignedProperly(JavaProperties pProps, PKIUtilBouncyCastle pPkiUtil)
        {
            // Starts invalid. It becomes true only when the template is empty, the signature
            // verifies, or the configuration allows unsigned templates. Exceptions during
            // extraction or verification are logged and leave it false.
            bool bIsValid = false;
            string sInput = String.Empty;

            // Loaded outside the try, so an unreadable configuration file propagates to the caller
            // instead of counting as a failed signature.
            _GaldedorConfigurationItems = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();

            try
            {
                string sAddtlProps = pProps.GetProperty(GlassDesktopApp.Constants.CommMessage.HTML_TEMPLATE_KEY, String.Empty);

                // A message with no template has nothing to verify and counts as valid.
                if (String.IsNullOrEmpty(sAddtlProps))
                {
                    bIsValid = true;
                }
                else
                {
                    string sAbout = String.Empty;
                    //pull properties about the message out of the string to be validated
                    string about_props = @"(#All properties below this line are used to generate the message)(.|\n)*";

                    RegexOptions options = RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase;

                    Regex regexs = new Regex(about_props, options);

                    // The group spans the marker line, matched case-insensitively, and everything
                    // after it to the end of the text. That trailing block is removed before
                    // verification, so only the text above the marker is covered by the signature.
                    Match match = regexs.Match(sAddtlProps);
                    if (match.Success)
                    {
                        sAbout = match.Groups[1].Value;
                    }

                    //take out the about properties
                    string sAddtlPropsCleanedForMessage = String.IsNullOrEmpty(sAbout) ? sAddtlProps : sAddtlProps.Replace(sAbout, string.Empty);
                    // The verified input is the fixed prefix followed by the template with the
                    // trailing block removed; the signature verifies only if it was made over
                    // input built the same way.
                    sInput = GlassDesktopApp.Constants.CommMessage.HTML_TEMPLATE_SIG_INPUT_PREFIX + sAddtlPropsCleanedForMessage;
                    //validate the signature
                    string sSignatureData = pProps.GetProperty(GlassDesktopApp.Constants.CommMessage.HTML_TEMPLATE_SIG, String.Empty);
                    string pubKey = pPkiUtil.getHtmlTemplateSignatureCert();
                    //there is an expectation that there can be a valid message without a sig, so it is checked explicitly
                    if (!String.IsNullOrEmpty(sSignatureData))
                    {
                        // Without signature data, verification is skipped and the template stays
                        // invalid unless the setting below overrides it.
                        bIsValid = pPkiUtil.VerifyMsgSig(sInput, sSignatureData, pubKey);
                    }


                }
            }
            catch (Exception e)
            {
                Log.Error(GlassDesktopApp.Constants.CommMessage.ERROR_SIGVALIDATE, e);
            }
            // The allow-unsigned setting overrides every outcome above, including a signature that
            // failed to verify. Otherwise a failure is logged as a warning, and in test mode the
            // exact verified input is logged as well.
            if (_GaldedorConfigurationItems._AllowUnsignedHtmlTemplates)
            {
                bIsValid = true;
            }
            else if (!bIsValid)
            {
                Log.Warn(GlassDesktopApp.Constants.CommMessage.WARN_SIGFAIL);
                if (_GaldedorConfigurationItems.TestMode)
                {
                    Log.Warn(GlassDesktopApp.Constants.CommMessage.WARN_SIGFAILINPUT + sInput);
                }
            }

            return bIsValid;
        }
    }
}
