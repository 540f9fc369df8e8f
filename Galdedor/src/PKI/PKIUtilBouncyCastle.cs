using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Galdedor.PKI
{
    /// <summary>
    /// Talks to the middleware's JSP pages, which answer in Java properties text, and checks the
    /// signatures of signed HTML templates. The statics are set once by the desktop client at start.
    /// </summary>
    public class PKIUtilBouncyCastle
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The file beside the application that holds the certificate HTML templates are signed with.
        /// </summary>
        public const String HTML_TEMPLATE_SIGNATURE_CERT_FILE = "HtmlTemplateSignature.cer";

        public static long SetCRLCheckIntervalMinutes { get; set; }
        public static long SetCertificateCheckIntervalMinutes { get; set; }
        public static bool CRLCheckIntervalEnabled { get; set; }
        public static DateTime ApplicationStartTime { get; set; }

        /// <summary>
        /// Timeout of each page request; 0 or less keeps the framework's default.
        /// </summary>
        public static int RequestTimeoutMillis { get; set; }

        /// <summary>
        /// Comma separated SecurityProtocolType names, e.g. "Tls12,Tls11". Names this framework does
        /// not know are skipped; when none is known the framework's default stays.
        /// </summary>
        public static String SetHttpsProtocols { get; set; }

        public PKIUtilBouncyCastle()
        {
        }

        /// <summary>
        /// Builds "http(s)://host[:port]page[?query]". Ports 443 and 8443 or pForceHttps give https,
        /// and port 80 is left out. Query values are URL encoded.
        /// </summary>
        public static String buildURL(String pHostname, int pPort, bool pForceHttps, String pPage, Dictionary<String, String> pParameters)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(pPort == 443 || pPort == 8443 || pForceHttps ? "https://" : "http://");
            sb.Append(pHostname);
            if (pPort != 80)
            {
                sb.Append(':').Append(pPort);
            }
            sb.Append(pPage);
            if (pParameters != null && pParameters.Count > 0)
            {
                char separator = pPage.Contains("?") ? '&' : '?';
                foreach (KeyValuePair<String, String> param in pParameters)
                {
                    sb.Append(separator).Append(Uri.EscapeDataString(param.Key)).Append('=').Append(Uri.EscapeDataString(param.Value ?? String.Empty));
                    separator = '&';
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// GETs a middleware page and reads its answer as Java properties. A failed request throws.
        /// </summary>
        public static JavaProperties FetchPageToJavaProperties(String pHostname, int pPort, bool pForceHttps, String pPage, Dictionary<String, String> pParameters)
        {
            ApplyHttpsProtocols(SetHttpsProtocols);
            String url = buildURL(pHostname, pPort, pForceHttps, pPage, pParameters);
            log.Debug("PKIUtilBouncyCastle#FetchPageToJavaProperties(): " + pPage);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (RequestTimeoutMillis > 0)
            {
                request.Timeout = RequestTimeoutMillis;
                request.ReadWriteTimeout = RequestTimeoutMillis;
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JavaProperties.Parse(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Asks the middleware for the message this device should show, reporting what it shows now
        /// and what it acknowledged last. The answer holds the message's properties, if any, and the
        /// responseProperties.params.* values.
        /// </summary>
        public JavaProperties GetActiveMessage(String pHostname, int pPort, bool pForceHttps, String pPage, int pDeviceId, String pDeviceType,
            String pDisplayingId, String pVersion, String pLastAcknowledgedId, String pIpAddress, bool pScreenLocked, bool pJavascriptEnabled,
            String pUserDomain, String pUsername, String pUserFullName, bool pAllowUserMode, String pErrorString, String pAppErrorString,
            String pCheckinVariable, String pUSBButtonStatus, String pUSBButtonInfo, bool? pUSBButtonReportErrors, bool pUseCheckinToken,
            String pAppToken, String pBssId, String pAuthorizationCode)
        {
            Dictionary<String, String> msgParams = new Dictionary<String, String>();
            msgParams.Add("deviceId", pDeviceId.ToString());
            msgParams.Add("deviceType", pDeviceType);
            msgParams.Add("displayingId", pDisplayingId);
            msgParams.Add("version", pVersion);
            msgParams.Add("lastAcknowledgedId", pLastAcknowledgedId);
            msgParams.Add("ipAddress", pIpAddress);
            msgParams.Add("screenLocked", pScreenLocked.ToString().ToLower());
            msgParams.Add("javascriptEnabled", pJavascriptEnabled.ToString().ToLower());
            // as at registration, who is logged in is only told in user mode
            if (pAllowUserMode)
            {
                msgParams.Add("userDomain", pUserDomain);
                msgParams.Add("username", pUsername);
                msgParams.Add("userFullName", pUserFullName);
            }
            msgParams.Add("errorString", pErrorString);
            msgParams.Add("appErrorString", pAppErrorString);
            if (pUseCheckinToken)
            {
                msgParams.Add("checkinToken", pCheckinVariable);
            }
            msgParams.Add("usbButtonStatus", pUSBButtonStatus);
            msgParams.Add("usbButtonInfo", pUSBButtonInfo);
            if (pUSBButtonReportErrors.HasValue)
            {
                msgParams.Add("usbButtonReportErrors", pUSBButtonReportErrors.Value.ToString().ToLower());
            }
            msgParams.Add("appToken", pAppToken);
            msgParams.Add("bssId", pBssId);
            // as at registration, the authorization code only goes over https
            if (pForceHttps || pPort == 443)
            {
                msgParams.Add("authCode", pAuthorizationCode);
            }
            return FetchPageToJavaProperties(pHostname, pPort, pForceHttps, pPage, msgParams);
        }

        /// <summary>
        /// Milliseconds since 1/1/1970 UTC as local time.
        /// </summary>
        public static DateTime convertEpochToDateTime(String pEpochMillis)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Convert.ToInt64(pEpochMillis)).ToLocalTime();
        }

        /// <summary>
        /// The certificate (base64 DER or PEM text) that HTML templates are signed with, read from
        /// HTML_TEMPLATE_SIGNATURE_CERT_FILE beside the application; empty when there is none.
        /// </summary>
        public String getHtmlTemplateSignatureCert()
        {
            String certFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HTML_TEMPLATE_SIGNATURE_CERT_FILE);
            return File.Exists(certFile) ? File.ReadAllText(certFile) : String.Empty;
        }

        /// <summary>
        /// True when pSignatureBase64 is the SHA-256 RSA signature of pMessage's UTF-8 bytes by the
        /// key of pCertificate. Anything that cannot be read counts as not verified.
        /// </summary>
        public bool VerifyMsgSig(String pMessage, String pSignatureBase64, String pCertificate)
        {
            try
            {
                String certBase64 = pCertificate.Replace("-----BEGIN CERTIFICATE-----", String.Empty).Replace("-----END CERTIFICATE-----", String.Empty);
                X509Certificate2 cert = new X509Certificate2(Convert.FromBase64String(certBase64.Trim()));
                using (RSA rsa = cert.GetRSAPublicKey())
                {
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(pMessage), Convert.FromBase64String(pSignatureBase64), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception e)
            {
                log.Warn("PKIUtilBouncyCastle#VerifyMsgSig(): " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets ServicePointManager.SecurityProtocol from comma separated SecurityProtocolType names;
        /// unknown names (e.g. "Ssl2") are logged and skipped, and with none known nothing changes.
        /// </summary>
        public static void ApplyHttpsProtocols(String pProtocols)
        {
            SecurityProtocolType protocols = 0;
            foreach (String name in (pProtocols ?? String.Empty).Split(','))
            {
                SecurityProtocolType protocol;
                if (Enum.TryParse(name.Trim(), true, out protocol))
                    protocols |= protocol;
                else if (name.Trim().Length > 0)
                    log.Warn("PKIUtilBouncyCastle#ApplyHttpsProtocols(): unknown protocol " + name);
            }
            if (protocols != 0)
                ServicePointManager.SecurityProtocol = protocols;
        }
    }
}
