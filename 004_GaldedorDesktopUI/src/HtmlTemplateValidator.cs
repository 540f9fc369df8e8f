/*
 * Turns a raw HTML template into renderable HTML, and separately checks the template's signature.
 * The JavaProperties overload of GetHtmlBody reads the template and first patches data: runs with
 * ConvertHtmlBytesToBase64. Both overloads then fill each HTMLVAR{{name}} placeholder with an
 * HTML-encoded value, rewrite server resource references through ReplaceResourcePaths, and inline
 * local image files as base64 data URIs. The JavaProperties overload also saves the result to the
 * current user's registry and adds a DOCTYPE line. ReplaceResourcePaths and
 * IsTemplateSignedProperly each reload the desktop configuration into the shared static field
 * before reading it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;

using Microsoft.Win32;
using log4net;

using Galdedor.PKI;

namespace Galdedor.DesktopUI
{
    public class HtmlTemplateValidator
    {

        private static readonly ILog mLogger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Group 1 of the HTMLVAR{{...}} pattern holds the placeholder name that is looked up.
        /// </summary>
        public const int HTMLVAR_CAPTURE_INDEX_NAME = 1;
        public const int HTMLVAR_CAPTURE_INDEX_TYPE = 2;

        /// <summary>
        /// Shared static configuration, replaced by a fresh read of the config file on every call
        /// to ReplaceResourcePaths or IsTemplateSignedProperly, so all callers see whichever read
        /// happened last.
        /// </summary>
        public static GaldedorConfigurationItems _GaldedorConfigurationItems ;

        /// <summary>
        /// Renders the template stored under MessageFields.HTMLTEMPLATE in props, with an empty
        /// template when the property is missing. The steps run in this order: data: patching,
        /// placeholder filling, resource path rewriting, image inlining, registry save, then
        /// DOCTYPE insertion.
        /// </summary>
        public static string GetHtmlBody(JavaProperties props)
        {
            string htmlTemplate = props.GetProperty(MessageFields.HTMLTEMPLATE, string.Empty);
            htmlTemplate = ConvertHtmlBytesToBase64(htmlTemplate);
            string javaPropertyValue;

            RegexOptions rxOptions = ( RegexOptions.Multiline | RegexOptions.Singleline );
            // The lazy (.*?) with Singleline lets a name span line breaks and stop at the first
            // }}, so "HTMLVAR{{a}} x HTMLVAR{{b}}" yields two matches, a and b.
            Regex rx = new Regex(@"HTMLVAR\{\{(.*?)\}\}", rxOptions);
            MatchCollection matches = rx.Matches(htmlTemplate);
            string replaceValue;
            foreach (Match match in matches)
            {
                replaceValue = String.Empty;
                try
                {
                    replaceValue = match.Groups[HTMLVAR_CAPTURE_INDEX_NAME].Value;
                    // Spaces in the name become underscores, so HTMLVAR{{first name}} looks up the
                    // property MessageFields.HTMLVAR + "first_name".
                    string javaPropertyName = MessageFields.HTMLVAR + replaceValue.Replace(' ', '_');
                    javaPropertyValue = props.GetProperty(javaPropertyName);
                    // The value is HTML-encoded before insertion, so markup inside a property
                    // value appears as text rather than as tags.
                    javaPropertyValue = HttpUtility.HtmlEncode(javaPropertyValue);
                    if ((replaceValue.Contains(MessageFields.GALDEDORURL)))
                    {
                        javaPropertyValue = EncodeUrlInUrl(javaPropertyValue);
                    }
                    // String.Replace swaps every occurrence of the placeholder text, so a repeated
                    // placeholder is filled on its first match, and later identical matches find
                    // nothing left to replace.
                    htmlTemplate = htmlTemplate.Replace(match.Groups[0].Value, javaPropertyValue);
                }
                catch (Exception ex)
                {                   
                    // A failure on one placeholder is logged with its name and leaves that
                    // placeholder as it is; the loop continues with the others.
                    mLogger.Error(MessageFields.EXCEPTIONMSG + replaceValue, ex);
                }
            }

            htmlTemplate = ReplaceResourcePaths(htmlTemplate, false);
            
            htmlTemplate = ReplaceSrcRefDataImageBase64Pattern(htmlTemplate);

            try
            {
                // OpenSubKey returns null when the key does not exist, and then nothing is stored.
                // Any registry error is ignored. The stored copy is the template before the
                // DOCTYPE insertion.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Galdedor\ActivationDetails", writable: true);
                if (key != null)
                {
                    key.SetValue(MessageFields.HTMLTEMPLATE, htmlTemplate);
                    key.Close();
                }
            }
            catch (Exception) { }

            try
            {
                using (var sr = new StringReader(htmlTemplate))
                {
                    // The DOCTYPE goes after the first line of the template, not before it. If the
                    // template is empty or starts with an empty line, Replace receives null or an
                    // empty string and throws; the catch logs this and the template is returned
                    // without a DOCTYPE.
                    string src = sr.ReadLine();

                    htmlTemplate = htmlTemplate.Replace(src, src + Environment.NewLine + "<!DOCTYPE html>");

                }
            }
            catch (Exception ex)
            {
                mLogger.Error("Error adding Documtype", ex);
            }

            return htmlTemplate;
        }

        /// <summary>
        /// Inserts ";base64," after "ata:" in each run matching the pattern that does not already
        /// contain "base64" in any letter case. For example, a matched run "data:xyz;..." becomes
        /// "data:;base64,xyz;...". Matches are first gathered in a dictionary, so each distinct
        /// text is replaced once across the whole template. Any exception is logged, and the
        /// template as built so far is returned.
        /// </summary>
        private static string ConvertHtmlBytesToBase64(string htmlTemplate)
        {
            string returnTemplate = htmlTemplate;
            
            try
            {
                MatchCollection matches = Regex.Matches(returnTemplate, @"ata:\D[^;]*;\StQ29k\D[^""']*", RegexOptions.Singleline);

                Dictionary<string, string> temp = new Dictionary<string, string>(10);

                foreach (Match match in matches)
                {
                    if (!match.Value.ToLower().Contains("base64"))
                    {
                        // A repeated identical match simply maps to the same replacement.
                        temp[match.Value] = match.Value.Replace("ata:", "ata:;base64,");
                    }
                }
                if (temp != null && temp.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvp in temp)
                    {
                        returnTemplate = returnTemplate.Replace(kvp.Key, kvp.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                mLogger.Error("ConvertHtmlBytesToBase64 : Exception : " + ex.Message + " : " + ex.StackTrace);
            }
            return returnTemplate;
        }


        /// <summary>
        /// Fills placeholders the same way as the property-based overload, but takes each value
        /// from the first row of dt, using the column named MessageFields.HTMLVAR plus the name
        /// with spaces as underscores. A missing column or an empty table throws inside the loop,
        /// is logged, and leaves that placeholder in place. This overload does not patch data:
        /// runs, write the registry or add a DOCTYPE.
        /// </summary>
        public static string GetHtmlBody(string htmlTemplate, DataTable dt)
        {
            string javaPropertyValue;

            
            RegexOptions rxOptions = (RegexOptions.Multiline | RegexOptions.Singleline);
            Regex rx = new Regex(@"HTMLVAR\{\{(.*?)\}\}", rxOptions);
            MatchCollection matches = rx.Matches(htmlTemplate);
            string replaceValue;
            foreach (Match match in matches)
            {
                replaceValue = String.Empty;
                try
                {
                    replaceValue = match.Groups[HTMLVAR_CAPTURE_INDEX_NAME].Value;
                    string javaPropertyName = MessageFields.HTMLVAR + replaceValue.Replace(' ', '_');
                    javaPropertyValue = dt.Rows[0][javaPropertyName].ToString();
                    javaPropertyValue = HttpUtility.HtmlEncode(javaPropertyValue);
                    if ((replaceValue.Contains(MessageFields.GALDEDORURL)))
                    {
                        javaPropertyValue = EncodeUrlInUrl(javaPropertyValue);
                    }
                    htmlTemplate = htmlTemplate.Replace(match.Groups[0].Value, javaPropertyValue);
                }
                catch (Exception ex)
                {
                    mLogger.Error(MessageFields.EXCEPTIONMSG + replaceValue,ex);
                }
            }

            htmlTemplate = ReplaceResourcePaths(htmlTemplate, false);

            htmlTemplate = ReplaceSrcRefDataImageBase64Pattern(htmlTemplate);

            return htmlTemplate;
        }

        private static string EncodeUrlInUrl(string urlParam)
        {
            return Regex.Replace(urlParam, @"(url\(http[s]?://)(.*)(:[0-9]+.*)?\)", "$1<WRAPPED_IN_TOKENS>$2$3</WRAPPED_IN_TOKENS>)");
        }

        /// <summary>
        /// Inlines images referenced by src="..." as base64 PNG data URIs, using text files in the
        /// Resources folder beside the executing assembly. The outer pattern matches a src
        /// attribute through the closing &gt; of its tag. The inner pattern takes the last path
        /// segment of the value as the file name. The replacement covers the whole outer match, so
        /// whatever followed src in that tag is replaced too, and the file's text is inserted as it
        /// is.
        /// </summary>
        private static string ReplaceSrcRefDataImageBase64Pattern(string htmltemplateValue)
        {
            string returnValue = htmltemplateValue;
            string sourceFileNameOrig = @"galdedor_logo.png";

            string matchPattern = @"src\s*=\s*""(cid:|file:)?([\.\w]*.\w*)""(?:""|[^>])*>";

            RegexOptions rxOptions = (RegexOptions.Multiline | RegexOptions.Singleline);
            Regex rx = new Regex(matchPattern, rxOptions);
            MatchCollection matches = rx.Matches(htmltemplateValue);

            string imageToBeUpdated;
            string resourceFullPath;
            string[] pathSegments;

            foreach (Match match in matches)
            {
                Regex fileNameRx = new Regex(@"src\s*=\s*""(cid:|file:)?(.*/)?([^/""]*)""", rxOptions);
                Match fileNameMatch = fileNameRx.Match(match.Groups[0].Value);
                if (fileNameMatch.Success)
                {
                    imageToBeUpdated = string.Empty;
                    try
                    {
                        // This is the specific image name after the src=" to be replaced
                        imageToBeUpdated = fileNameMatch.Groups[3].Value;
                        string resourceDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"Resources\");

                        // The default logo name is mapped to a per-folder file: for
                        // ".../red/galdedor_logo.png" the segment before the name gives
                        // "Galdedor_Logo_red.txt".
                        if (imageToBeUpdated.ToLower() == sourceFileNameOrig)
                        {
                            try
                            {
                                pathSegments = fileNameMatch.Groups[0].Value.Split(new char[] { '/' });
                                if (pathSegments.Length > 1)
                                {
                                    imageToBeUpdated = @"Galdedor_Logo_" + pathSegments[pathSegments.Length - 2] + @".txt";
                                }
                            }
                            catch (Exception ex)
                            {
                                mLogger.Error("ReplaceSrcRefDataImageBase64Pattern : Exception : " + ex.Message);
                            }
                        }

                        resourceFullPath = Path.Combine(resourceDirectory, imageToBeUpdated);

                        // A missing resource file is only logged at debug level, and the tag keeps
                        // its original src.
                        if (File.Exists(resourceFullPath))
                        {
                            mLogger.Debug(resourceFullPath + " File Exists - reading data.");
                            string base64ImageFile = File.ReadAllText(resourceFullPath);
                            string htmlImageReplacement = @"src=""data:image/png;base64," + base64ImageFile + @""">";
                            // The replacement runs on the accumulated returnValue, so every
                            // identical tag is inlined at the first match.
                            returnValue = returnValue.Replace(match.Groups[0].Value, htmlImageReplacement);
                        }
                        else
                        {
                            mLogger.Debug(resourceFullPath + " File Does Not Exist - cannot find/read file.");                        
                        }
                    }
                    catch (Exception ex)
                    {
                        mLogger.Error("ReplaceSrcRefDataImageBase64Pattern : Exception", ex);
                    }
                }
            }
            
            return returnValue; 
        }

        public static string ReplaceResourcePaths(string pTemplateInput, bool AudioFile = false)
        {
            _GaldedorConfigurationItems = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();
            string galdedorFileReferenceToServer = @"file:///GaldedorServerPath";
            string galdedorUrlScheme = @"http";
            if (_GaldedorConfigurationItems.GaldedorServerPort == 443 || _GaldedorConfigurationItems.GaldedorServerForceHttps)
            {
                galdedorUrlScheme = @"https";
            }

            //fill the port and the server in
            string replaceValue = galdedorUrlScheme + "://" + _GaldedorConfigurationItems.GaldedorServerHostname + ":" + _GaldedorConfigurationItems.GaldedorServerPort.ToString() + "/resource/en";
            string returnValue = string.Empty;

            if (AudioFile)
            {
                if (pTemplateInput.Contains(_GaldedorConfigurationItems.GaldedorServerHostname))
                {
                    if (pTemplateInput.Contains("https://"))
                    {
                        if (_GaldedorConfigurationItems.GaldedorServerPort == 80 && !_GaldedorConfigurationItems.GaldedorServerForceHttps)
                        {
                            galdedorFileReferenceToServer = "https://" + _GaldedorConfigurationItems.GaldedorServerHostname + "/resource/en";
                            replaceValue = "http://" + _GaldedorConfigurationItems.GaldedorServerHostname + ":" + _GaldedorConfigurationItems.GaldedorServerPort.ToString() + "/resource/en";
                            returnValue = pTemplateInput.Replace(galdedorFileReferenceToServer, replaceValue);
                        }
                        // In the port-80 case this repeats the replacement just made, using the
                        // reassigned http replaceValue, so the result is the same.
                        galdedorFileReferenceToServer = "https://" + _GaldedorConfigurationItems.GaldedorServerHostname + "/resource/en";
                        returnValue = pTemplateInput.Replace(galdedorFileReferenceToServer, replaceValue);
                    }
                    else
                    {
                        galdedorFileReferenceToServer = "http://" + _GaldedorConfigurationItems.GaldedorServerHostname + "/resource/en";
                        returnValue = pTemplateInput.Replace(galdedorFileReferenceToServer, replaceValue);
                    }
                }
                else
                {
                    returnValue = pTemplateInput.Replace(galdedorFileReferenceToServer, replaceValue);
                }
            }
            else
            {
                returnValue = pTemplateInput.Replace(galdedorFileReferenceToServer, replaceValue);
            }

            galdedorFileReferenceToServer = "http://" + _GaldedorConfigurationItems.GaldedorServerHostname + "/resource/en";
            replaceValue = galdedorUrlScheme + "://" + _GaldedorConfigurationItems.GaldedorServerHostname + ":" + _GaldedorConfigurationItems.GaldedorServerPort.ToString() + "/resource/en";
            returnValue = returnValue.Replace(galdedorFileReferenceToServer, replaceValue);
            return returnValue;
        }

        /// <summary>
        /// Decides whether the template in pProps may be rendered. It verifies the MSGSIGN
        /// signature against the certificate from pPkiUtil, unless the configuration allows
        /// unsigned templates. Without that setting, the result is false unless verification
        /// succeeds.
        /// </summary>
        public static bool IsTemplateSignedProperly(JavaProperties pProps, PKIUtilBouncyCastle pPkiUtil)
        {
            bool goodToRender = false;

            string pHtmlTemplateBase64 = String.Empty;
            _GaldedorConfigurationItems = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();

            try
            {
                string htmlTemplate = pProps.GetProperty(MessageFields.HTMLTEMPLATE, string.Empty);
                if (String.IsNullOrEmpty(htmlTemplate))
                {
                    // A missing or empty template counts as renderable without checking a
                    // signature.
                    goodToRender = true;
                }
                else
                {
                    // Strip out the Signature component
                    string signComponentStr = String.Empty;
                    // The greedy (.*) spans from the first marker to the last one, and Singleline
                    // lets it cross lines. Only the text between the markers is removed below; the
                    // markers themselves stay in signedAboveHtml.
                    string patternRegExMsgSig = @"<!--SIGBOUND-->(.*)<!--SIGBOUND-->";
                    RegexOptions options = (RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
                    Regex regexObj = new Regex(patternRegExMsgSig, options);
                    Match matchResults = regexObj.Match(htmlTemplate);
                    if (matchResults.Success)
                    {
                        signComponentStr = matchResults.Groups[1].Value;
                    }

                    // Needed to strip the signature out for certificate validation and the signature validator check later.
                    string signedAboveHtml = String.IsNullOrEmpty(signComponentStr) ? htmlTemplate : htmlTemplate.Replace(signComponentStr, string.Empty);

                    // Variable used to build cert and signature protocol
                    pHtmlTemplateBase64 = @"data:application/x-java-archive;base64," + signedAboveHtml;

                    string signature = pProps.GetProperty(MessageFields.MSGSIGN, string.Empty);

                    // Retrieve the certificate used to verify the signature provided above
                    string signingCert = pPkiUtil.getHtmlTemplateSignatureCert();
                    // Without an MSGSIGN property, goodToRender stays false. The prefixed string,
                    // not the raw template, is what VerifyMsgSig receives.
                    if (!String.IsNullOrEmpty(signature))
                    {
                        goodToRender = pPkiUtil.VerifyMsgSig(pHtmlTemplateBase64, signature, signingCert);

                    }
                }

            }
            catch (Exception ex)
            {
                // An exception before verification finishes leaves goodToRender false.
                mLogger.Error("IsTemplateSignedProperly : Some other exception types", ex);
            }

            // _AllowUnsignedHtmlTemplates, set from the BypassCertValidation setting, makes every
            // template renderable whatever the check returned. Otherwise a failure is logged, and
            // in TestMode the prefixed template text is logged as well.
            if (_GaldedorConfigurationItems._AllowUnsignedHtmlTemplates)
            {
                goodToRender = true;
            }
            else if (!goodToRender)
            {
                // Cert manager & Digital Signature Issues
                mLogger.Warn(@"IsTemplateSignedProperly : NOT VERIFIED : BAD DIGITAL SIGNATURE");
                if (_GaldedorConfigurationItems.TestMode)
                {
                    mLogger.Warn(@"Alert VERBOSE MESSAGE For Debugging & Testing | HTML Template:" + pHtmlTemplateBase64);
                }
            }
            return goodToRender;
        }

    }
}
