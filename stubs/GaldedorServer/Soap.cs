// Stand-in for the Galdedor middleware server: the SOAP operations of GaldedorMiddlewareService
// and GaldedorMiddlewareMonitorService that the project calls, answered in the document/literal
// wrapped form that the proxies' attributes give, from what the stand-in holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Galdedor.PKI;

namespace GaldedorServer
{
    public partial class Program
    {
        private static readonly XNamespace SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Answers the operation that the envelope's body names; the answer element is in the
        /// request's namespace with unqualified children, as the proxies read them.
        /// </summary>
        private String AnswerSoap(String pEnvelope, out int pStatus)
        {
            XElement operation = XDocument.Parse(pEnvelope).Root.Element(SoapNamespace + "Body").Elements().First();
            Func<String, String> arg = name => (String)operation.Element(name);
            List<object> returns = new List<object>();
            pStatus = 200;
            switch (operation.Name.LocalName)
            {
                case "ping":
                    returns.Add(new XElement("return", "pong"));
                    break;
                case "getVersion":
                    returns.Add(new XElement("return", version));
                    break;
                case "getSystemStatusHTML":
                    // empty when no device reports an error
                    returns.Add(new XElement("return", String.Join("<br/>", deviceErrors.Select(e => "Device " + e.Key + ": " + e.Value))));
                    break;
                case "getUnexpiredScheduledGaldedorMessages":
                    foreach (JavaProperties message in scheduledMessages.Values.Where(IsUnexpired))
                        returns.Add(ScheduledMessageXml(message));
                    break;
                case "deleteScheduledGaldedorMessage":
                    scheduledMessages.Remove(Convert.ToInt32(arg("arg0")));
                    break;
                case "getActiveGaldedorMessageForDeviceID":
                case "getActiveGaldedorMessageForSoftware":
                    if (activeAlert != null)
                        returns.Add(MessageXml("return", activeAlert));
                    break;
                case "getActiveGaldedorMessageForSoftwarePlusAcknowledge":
                    // arg5 is the id the device acknowledged last
                    JavaProperties alert = AlertUnlessAcknowledged(arg("arg5"));
                    returns.Add(new XElement("return", alert == null ? null : MessageXml("activeMessage", alert),
                        new XElement("responseParams", "pollingInterval=" + pollingInterval),
                        new XElement("responseParams", "validId=" + (appTokens.ContainsKey(Convert.ToInt32(arg("arg0"))) ? "true" : "false")),
                        new XElement("responseParams", "validVersion=true")));
                    break;
                default:
                    pStatus = 500;
                    return Envelope(new XElement(SoapNamespace + "Fault", new XElement("faultcode", "soap:Client"),
                        new XElement("faultstring", "The stand-in has no operation " + operation.Name.LocalName)));
            }
            XNamespace service = operation.Name.Namespace;
            return Envelope(new XElement(service + (operation.Name.LocalName + "Response"), new XAttribute(XNamespace.Xmlns + "ns2", service), returns));
        }

        private static String Envelope(XElement pBodyContent)
        {
            XElement envelope = new XElement(SoapNamespace + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", SoapNamespace),
                new XElement(SoapNamespace + "Body", pBodyContent));
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// A scheduled message stays until its start and its next broadcast, those it has, are past.
        /// </summary>
        private static bool IsUnexpired(JavaProperties pMessage)
        {
            long start = Convert.ToInt64(pMessage.GetProperty("startTime", Int64.MaxValue.ToString()));
            long next = Convert.ToInt64(pMessage.GetProperty("nextBroadcastTime", "0"));
            return Math.Max(start, next) > NowMillis();
        }

        private static XElement ScheduledMessageXml(JavaProperties pMessage)
        {
            return new XElement("return",
                new XElement("id", pMessage["id"]),
                new XElement("name", pMessage.GetProperty("name", String.Empty)),
                new XElement("galdedorMessage", new XElement("id", pMessage["id"]), new XElement("text", pMessage.GetProperty("text", String.Empty))),
                new XElement("scheduleType", pMessage.GetProperty("scheduleType", "0")),
                DateXml("startTime", pMessage.GetProperty("startTime")),
                DateXml("nextBroadcastTime", pMessage.GetProperty("nextBroadcastTime")));
        }

        /// <summary>
        /// The monitor service's GaldedorMessageDto of an alert's keys (the same keys the JSP page answers).
        /// </summary>
        private static XElement MessageXml(String pName, JavaProperties pAlert)
        {
            String services = pAlert.GetProperty("subscribedAlertServicesCsv");
            String messageTypeId = pAlert.GetProperty("messageTypeId");
            return new XElement(pName,
                services == null ? null : new XElement("alertProfile", services.Split(',').Select(s =>
                    new XElement("alertServices", new XElement("alertServiceType", new XElement("id", s.Trim())))).ToArray()),
                new XElement("duration", pAlert.GetProperty("duration", "0")),
                DateXml("effectiveDateTime", pAlert.GetProperty("effectiveDateTime")),
                new XElement("id", pAlert["id"]),
                messageTypeId == null ? null : new XElement("messageType", new XElement("id", messageTypeId), new XElement("messageType", pAlert.GetProperty("msgType"))),
                pAlert.ContainsKey("priority") ? new XElement("priority", pAlert["priority"]) : null,
                DateXml("sentDateTime", pAlert.GetProperty("sentDateTime")),
                new XElement("text", pAlert.GetProperty("text", String.Empty)));
        }

        /// <summary>
        /// An xs:dateTime element of epoch milliseconds, or nothing when there are none.
        /// </summary>
        private static XElement DateXml(String pName, String pEpochMillis)
        {
            if (String.IsNullOrEmpty(pEpochMillis))
                return null;
            DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(Convert.ToInt64(pEpochMillis));
            return new XElement(pName, XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc));
        }
    }
}
