// Stand-in for the Galdedor middleware server, a server that sends alerts to other machines and
// can't be had here. It listens on 127.0.0.1 and the port on its command line and answers the
// project's clients (the JSP pages, the SOAP services and the REST calls) from what it was given:
// the alert and the scheduled messages a person posts to it, the devices that registered, and
// whatever was put at any other path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Galdedor.PKI;

namespace GaldedorServer
{
    public partial class Program
    {
        public const String VERSION_JSPURL = "/galdedormw/getVersion.jsp";
        public const String REGISTER_JSPURL = "/galdedormw/registerAlertDevice.jsp";
        public const String GETMESSAGE_JSPURL = "/galdedormw/getActiveMessageForAlertDevice.jsp";
        public const String ALERT_PATH = "/stub/alert";
        public const String SCHEDULED_PATH = "/stub/scheduled";
        public const String CALLS_PATH = "/stub/calls";

        private readonly String version;
        private readonly int pollingInterval;
        private int nextId = 1;

        /// <summary>
        /// The alert that is served to the devices, with the keys it was posted with; null until one is posted.
        /// </summary>
        private JavaProperties activeAlert;
        private readonly Dictionary<int, JavaProperties> scheduledMessages = new Dictionary<int, JavaProperties>();

        // a device is known by its name and uuid; each gets an id and an app token
        private readonly Dictionary<String, int> deviceIds = new Dictionary<String, int>();
        private readonly Dictionary<int, String> appTokens = new Dictionary<int, String>();
        private readonly Dictionary<int, String> deviceErrors = new Dictionary<int, String>();

        // what was put or posted at any other path: content type and body
        private readonly Dictionary<String, KeyValuePair<String, byte[]>> held = new Dictionary<String, KeyValuePair<String, byte[]>>();
        private readonly List<String> calls = new List<String>();

        public Program(String pVersion, int pPollingInterval)
        {
            version = pVersion;
            pollingInterval = pPollingInterval;
        }

        public static void Main(String[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GaldedorServer.exe port [middlewareVersion (2.0)] [pollingIntervalSeconds (10)]");
                Environment.Exit(2);
            }
            Program server = new Program(args.Length > 1 ? args[1] : "2.0", args.Length > 2 ? Convert.ToInt32(args[2]) : 10);
            HttpListener listener = new HttpListener();
            String prefix = "http://127.0.0.1:" + Convert.ToInt32(args[0]) + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Galdedor middleware stand-in " + server.version + " listening on " + prefix);
            // one request at a time, so the state needs no locks
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    server.Serve(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    Reply(context, 500, "text/plain", e.Message);
                }
            }
        }

        private void Serve(HttpListenerContext pContext)
        {
            HttpListenerRequest request = pContext.Request;
            MemoryStream bodyStream = new MemoryStream();
            request.InputStream.CopyTo(bodyStream);
            byte[] body = bodyStream.ToArray();
            String path = request.Url.AbsolutePath;
            String call = request.HttpMethod + " " + request.Url.PathAndQuery + (body.Length > 0 ? " " + Encoding.UTF8.GetString(body) : "");
            calls.Add(call);
            Console.WriteLine(call);

            if (path == VERSION_JSPURL)
            {
                Reply(pContext, 200, "text/plain; charset=utf-8", ToPropertiesText(new JavaProperties { { "version", version } }));
            }
            else if (path == REGISTER_JSPURL)
            {
                Reply(pContext, 200, "text/plain; charset=utf-8", ToPropertiesText(Register(request.QueryString["name"], request.QueryString["uuid"])));
            }
            else if (path == GETMESSAGE_JSPURL)
            {
                Reply(pContext, 200, "text/plain; charset=utf-8", ToPropertiesText(GetActiveMessage(request.QueryString)));
            }
            else if (path == ALERT_PATH && request.HttpMethod == "POST")
            {
                // the alert's own keys as posted; the server gives it an id and a sent time when it has none
                JavaProperties alert = JavaProperties.Parse(Encoding.UTF8.GetString(body));
                if (!alert.ContainsKey("id"))
                    alert["id"] = (nextId++).ToString();
                if (!alert.ContainsKey("sentDateTime"))
                    alert["sentDateTime"] = NowMillis().ToString();
                activeAlert = alert;
                Reply(pContext, 200, "text/plain; charset=utf-8", ToPropertiesText(alert));
            }
            else if (path == SCHEDULED_PATH && request.HttpMethod == "POST")
            {
                // name, text, scheduleType, startTime and nextBroadcastTime (epoch milliseconds)
                JavaProperties message = JavaProperties.Parse(Encoding.UTF8.GetString(body));
                message["id"] = (nextId++).ToString();
                scheduledMessages[Convert.ToInt32(message["id"])] = message;
                Reply(pContext, 200, "text/plain; charset=utf-8", ToPropertiesText(message));
            }
            else if (path == CALLS_PATH)
            {
                Reply(pContext, 200, "text/plain; charset=utf-8", String.Join("\n", calls) + "\n");
            }
            else if (request.HttpMethod == "POST" && request.Headers["SOAPAction"] != null)
            {
                int status;
                String answer = AnswerSoap(Encoding.UTF8.GetString(body), out status);
                Reply(pContext, status, "text/xml; charset=utf-8", answer);
            }
            else if (request.HttpMethod == "PUT" || request.HttpMethod == "POST")
            {
                // the REST calls, the proxied content and the images: what is put or posted at a
                // path is held there and answered back
                held[path] = new KeyValuePair<String, byte[]>(request.ContentType ?? "application/octet-stream", body);
                Reply(pContext, 200, held[path].Key, held[path].Value);
            }
            else if (held.ContainsKey(path))
            {
                Reply(pContext, 200, held[path].Key, held[path].Value);
            }
            else
            {
                Reply(pContext, 404, "text/plain", "nothing held at " + path);
            }
        }

        private JavaProperties Register(String pName, String pUuid)
        {
            String key = pName + "|" + pUuid;
            int deviceId;
            if (!deviceIds.TryGetValue(key, out deviceId))
            {
                deviceId = deviceIds.Count + 1;
                deviceIds[key] = deviceId;
                appTokens[deviceId] = Guid.NewGuid().ToString("N");
            }
            return new JavaProperties { { "deviceId", deviceId.ToString() }, { "appToken", appTokens[deviceId] } };
        }

        private JavaProperties GetActiveMessage(System.Collections.Specialized.NameValueCollection pQuery)
        {
            int deviceId;
            Int32.TryParse(pQuery["deviceId"], out deviceId);
            // the errors a device reports make the system status
            String errors = (pQuery["errorString"] + " " + pQuery["appErrorString"]).Trim();
            if (errors.Length > 0)
                deviceErrors[deviceId] = errors;
            else
                deviceErrors.Remove(deviceId);

            JavaProperties answer = new JavaProperties();
            JavaProperties alert = AlertUnlessAcknowledged(pQuery["lastAcknowledgedId"]);
            if (alert != null)
            {
                foreach (KeyValuePair<String, String> property in alert)
                    answer[property.Key] = property.Value;
            }
            String appToken;
            answer["responseProperties.params.pollingInterval"] = pollingInterval.ToString();
            answer["responseProperties.params.validId"] = appTokens.ContainsKey(deviceId) ? "true" : "false";
            answer["responseProperties.params.validVersion"] = "true";
            answer["responseProperties.params.validToken"] = appTokens.TryGetValue(deviceId, out appToken) && appToken == pQuery["appToken"] ? "true" : "false";
            answer["responseProperties.params.validAuthCode"] = "true";
            answer["responseProperties.params.sendLogToken"] = String.Empty;
            return answer;
        }

        /// <summary>
        /// The active alert, unless the device reports its id as the one it acknowledged last.
        /// </summary>
        private JavaProperties AlertUnlessAcknowledged(String pLastAcknowledgedId)
        {
            return activeAlert != null && activeAlert["id"] != pLastAcknowledgedId ? activeAlert : null;
        }

        private static long NowMillis()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        /// <summary>
        /// Writes java.util.Properties text that JavaProperties.Parse reads back.
        /// </summary>
        private static String ToPropertiesText(JavaProperties pProperties)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<String, String> property in pProperties)
                sb.Append(Escape(property.Key, true)).Append('=').Append(Escape(property.Value, false)).Append('\n');
            return sb.ToString();
        }

        private static String Escape(String pText, bool pIsKey)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in pText ?? String.Empty)
            {
                if (c == '\\') sb.Append("\\\\");
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else if (c == '\t') sb.Append("\\t");
                else if ((pIsKey && (c == '=' || c == ':' || c == ' ')) || (sb.Length == 0 && (c == ' ' || c == '#' || c == '!'))) sb.Append('\\').Append(c);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        private static void Reply(HttpListenerContext pContext, int pStatus, String pContentType, String pText)
        {
            Reply(pContext, pStatus, pContentType, Encoding.UTF8.GetBytes(pText));
        }

        private static void Reply(HttpListenerContext pContext, int pStatus, String pContentType, byte[] pBody)
        {
            pContext.Response.StatusCode = pStatus;
            pContext.Response.ContentType = pContentType;
            pContext.Response.ContentLength64 = pBody.Length;
            pContext.Response.OutputStream.Write(pBody, 0, pBody.Length);
            pContext.Response.Close();
        }
    }
}
