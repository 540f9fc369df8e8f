/*
 * Points the helper's default service URL at a LocalServer. It then checks that the SOAP proxy the
 * helper returns posts to that path and reads both scheduled messages from a canned envelope. The
 * messages must come back in order, with their nested message text, schedule type and start time.
 */
using System;
using Xunit;
using ZalroLio;
using ZalroLio.GaldedorMiddlewareCXF;

public class SoapProxyTests
{
    [Fact]
    public void UnexpiredScheduledMessagesAreReadFromTheEnvelope()
    {
        const string answer =
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
            "<ns2:getUnexpiredScheduledGaldedorMessagesResponse xmlns:ns2=\"http://webservices.vendor.example\">" +
            "<return><id>3</id><name>Weekly test</name><galdedorMessage><text>Siren test</text></galdedorMessage>" +
            "<scheduleType>1</scheduleType><startTime>2026-12-18T10:00:00Z</startTime></return>" +
            "<return><id>4</id><name>Drill</name><galdedorMessage><text>Fire drill</text></galdedorMessage>" +
            "<scheduleType>0</scheduleType><startTime>2026-12-19T09:30:00Z</startTime></return>" +
            "</ns2:getUnexpiredScheduledGaldedorMessagesResponse></soap:Body></soap:Envelope>";
        // Only a body that names the operation gets the envelope; any other request gets a 404.
        using (LocalServer server = new LocalServer((request, body) => body.Contains("getUnexpiredScheduledGaldedorMessages") ? answer : null))
        {
            // This field is set through the type, so the value is shared by the whole test
            // process.
            ZalroLioHelper.mDefaultGaldedorMiddlewareServiceURL = server.Url + "/GaldedorMiddleware/services/GaldedorMiddlewareService";
            GaldedorMiddlewareServiceWse proxy = ZalroLioHelper.getGaldedorMiddlewareServiceProxy();

            ScheduledGaldedorMessageDto[] messages = proxy.getUnexpiredScheduledGaldedorMessages();

            Assert.Equal(2, messages.Length);
            Assert.Equal(3, messages[0].id);
            Assert.Equal("Siren test", messages[0].galdedorMessage.text);
            Assert.Equal(1, messages[0].scheduleType);
            // The time is compared in UTC, because the parsed value may come back in local time.
            Assert.Equal(new DateTime(2026, 12, 19, 9, 30, 0, DateTimeKind.Utc), messages[1].startTime.ToUniversalTime());
            Assert.Contains(server.Requests, r => r.StartsWith("/GaldedorMiddleware/services/GaldedorMiddlewareService"));
        }
    }
}
