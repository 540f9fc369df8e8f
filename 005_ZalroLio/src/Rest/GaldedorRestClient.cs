using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Reflection;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalroLio.Rest.ResponseHandlers;

namespace ZalroLio
{

    /// <summary>
    /// The ZalroLio.GaldedorRestClient class talks to the REST interface of the Galdedor Middleware:
    /// it reacts to a panic button (posts the alert with the identifying values of this client),
    /// reads the preset alerts and answers plain GET requests for paths under the REST root.
    /// </summary>
    public class GaldedorRestClient
    {

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const String GALDEDORMW_REST_ROOT = "/galdedormw/rest/";
        public const String GALDEDORMW_REST_REACT = "/galdedormw/rest/panic/react";
        public const String GALDEDORMW_REST_PRESETALERTS = "/galdedormw/rest/presetAlerts";

        private HttpClient httpClient;
        private Uri baseUri;
        private String httpsProtocols;

        /// <summary>
        /// A host without a scheme is reached over https; "http://host:port" is used as it is.
        /// user and hash go as basic authentication with every request, and timeout is in
        /// milliseconds (zero or less keeps the default).
        /// </summary>
        public GaldedorRestClient(String host, String user, String hash, int timeout)
        {
            baseUri = new Uri(host.Contains("://") ? host : "https://" + host);
            HttpClientHandler handler = new HttpClientHandler();
            // Read on each request, so AllowSelfSignedCerts may be set after construction; a
            // certificate whose name does not match is refused either way.
            handler.ServerCertificateCustomValidationCallback = (message, certificate, chain, errors) =>
                errors == SslPolicyErrors.None || (AllowSelfSignedCerts && errors == SslPolicyErrors.RemoteCertificateChainErrors);
            httpClient = new HttpClient(handler);
            if (timeout > 0)
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
            }
            if (!String.IsNullOrEmpty(user))
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + hash)));
            }
        }

        /// <summary>
        /// Accept a server certificate that fails only its chain check (self signed).
        /// </summary>
        public bool AllowSelfSignedCerts { get; set; }

        /// <summary>
        /// Comma separated SecurityProtocolType names, for example "Tls,Tls12"; they are applied to
        /// ServicePointManager.SecurityProtocol, and names this framework lacks are skipped.
        /// </summary>
        public String HttpsProtocols
        {
            get { return httpsProtocols; }
            set
            {
                httpsProtocols = value;
                Galdedor.PKI.PKIUtilBouncyCastle.ApplyHttpsProtocols(value);
            }
        }

        // Values that identify this client; they are sent with every react.
        public String ClientName { get; set; }
        public String IPAddresses { get; set; }
        public String LoggedInUser { get; set; }
        public String MacAddress { get; set; }
        public String ComputerName { get; set; }
        public bool IsAppRunsAsService { get; set; }
        public String CustomParameters { get; set; }
        public String Muid1 { get; set; }
        public String Muid2 { get; set; }
        public String PanicButtonPresetAlert { get; set; }
        public String MenuItem { get; set; }
        public String CustomSystemVariableName { get; set; }
        public int PanicIndex { get; set; }

        /// <summary>
        /// Posts the panic alert (a preset alert name or an alert message) for aapid to the
        /// middleware and returns the response text. jsonParams is the caller's JSON text of the
        /// form fields, sent as it is.
        /// </summary>
        public String React(int aapid, String alert, String jsonParams = "")
        {
            return PostReact(aapid, alert, jsonParams, null);
        }

        /// <summary>
        /// React for the preset form: the two further values of the form are sent as they are, in
        /// the order given.
        /// </summary>
        public String ReactPresetForm(int aapid, String presetAlertName, String jsonParams, String presetFormValue1, String presetFormValue2)
        {
            return PostReact(aapid, presetAlertName, jsonParams, new String[] { presetFormValue1, presetFormValue2 });
        }

        private String PostReact(int aapid, String alert, String jsonParams, String[] presetFormValues)
        {
            JObject body = JObject.FromObject(new
            {
                aapid,
                alert,
                panicButtonPresetAlert = PanicButtonPresetAlert,
                clientName = ClientName,
                ipAddresses = IPAddresses,
                loggedInUser = LoggedInUser,
                macAddress = MacAddress,
                computerName = ComputerName,
                isAppRunsAsService = IsAppRunsAsService,
                customParameters = CustomParameters,
                muid1 = Muid1,
                muid2 = Muid2,
                menuItem = MenuItem,
                customSystemVariableName = CustomSystemVariableName,
                panicIndex = PanicIndex,
                jsonParams = jsonParams ?? String.Empty
            });
            if (presetFormValues != null)
            {
                body["presetFormValues"] = new JArray(presetFormValues);
            }
            log.Info("GaldedorRestClient#React: " + alert + " for " + aapid);
            HttpResponseMessage response = httpClient.PostAsync(new Uri(baseUri, GALDEDORMW_REST_REACT),
                new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json")).Result;
            String responseText = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
            {
                log.Error("GaldedorRestClient#React: " + (int)response.StatusCode + " " + responseText);
            }
            return responseText;
        }

        /// <summary>
        /// Reads the middleware's preset alerts.
        /// </summary>
        public List<PresetAlertResponse> GetAllPresetAlerts()
        {
            String json = RestGetHTTPResponse(GALDEDORMW_REST_PRESETALERTS).EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
            return JsonConvert.DeserializeObject<List<PresetAlertResponse>>(json);
        }

        /// <summary>
        /// GET of a path under the REST root ("/..." is taken from the host root).
        /// </summary>
        public HttpResponseMessage RestGetHTTPResponse(String relativePath)
        {
            return httpClient.GetAsync(new Uri(new Uri(baseUri, GALDEDORMW_REST_ROOT), relativePath)).Result;
        }

        /// <summary>
        /// The response text of RestGetHTTPResponse, or an empty string when the request fails.
        /// </summary>
        public String RestGetStringResponse(String relativePath)
        {
            try
            {
                HttpResponseMessage response = RestGetHTTPResponse(relativePath);
                if (response.IsSuccessStatusCode)
                {
                    return response.Content.ReadAsStringAsync().Result;
                }
                log.Error("GaldedorRestClient#RestGetStringResponse: " + (int)response.StatusCode);
            }
            catch (Exception e)
            {
                log.Error("GaldedorRestClient#RestGetStringResponse: " + e.Message + ":" + e.StackTrace);
            }
            return String.Empty;
        }

        /// <summary>
        /// Escapes value for use inside a JSON string literal; the quotes are the caller's.
        /// </summary>
        public static String JsonEscape(String value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }
    }
}
