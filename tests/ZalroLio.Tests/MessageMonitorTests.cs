/*
 * Tests the middleware monitor client against a LocalServer whose JspAnswer answers the version,
 * registration and message pages with Java properties text. The properties parser, the version
 * comparison and the registration key generator are also tested on their own. The monitor is built
 * with a host and port and given its device and user values before it connects. The alert test
 * then connects, reads the active alert, takes it as unprocessed, marks it processed and
 * acknowledges it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galdedor.PKI;
using Xunit;
using ZalroLio;

public class MessageMonitorTests
{
    /// <summary>
    /// Routes requests by path, and any other path returns null, which LocalServer turns into a
    /// 404. Registration includes a deviceId only when the name query is "desk", which lets the
    /// registration test see both outcomes.
    /// </summary>
    private static string JspAnswer(System.Net.HttpListenerRequest pRequest, string pActiveMessage)
    {
        switch (pRequest.Url.AbsolutePath)
        {
            case MessageMonitorCXF.GALDEDORMW_VERSION_JSPURL:
                return "version=2.1\n";
            case MessageMonitorCXF.GALDEDORMW_REGISTER_JSPURL:
                return pRequest.QueryString["name"] == "desk" ? "deviceId=42\nappToken=tok\n" : "appToken=tok\n";
            case MessageMonitorCXF.GALDEDORMW_GETMESSAGE_JSPURL:
                // the alert is served until the client acknowledges its id
                string alert = pRequest.QueryString["lastAcknowledgedId"] == "7" ? "" : pActiveMessage;
                return alert + "responseProperties.params.pollingInterval=15\nresponseProperties.params.validId=true\n";
        }
        return null;
    }

    [Fact]
    public void MonitorReadsTheVersionAndTheActiveAlertUntilItIsAcknowledged()
    {
        // The \\n inside text is the properties escape for a line break, and the parser is
        // expected to turn it into a real newline, as asserted below.
        string message = "# active alert\ntext=Fire drill\\nLeave by the stairs\nid=7\nduration=60\nmessageTypeId=1\nmsgType=Alert\nsubscribedAlertServicesCsv=1,60\n";
        using (LocalServer server = new LocalServer((request, body) => JspAnswer(request, message)))
        {
            MessageMonitorCXF monitor = new MessageMonitorCXF("127.0.0.1", server.Port, false, "");
            monitor.DeviceType = MessageMonitorCXF.DEVICETYPE_DESKTOPALERT;
            monitor.UserDisplayName = "DOMAIN\\jdoe";
            monitor.Username = "jdoe";
            monitor.SoftwareVersion = "1.0";

            Assert.True(monitor.tryToConnect());
            Assert.Equal("2.1", monitor.MiddlewareVersion);

            // The same read also takes pollingInterval=15 from the response parameters.
            JavaProperties props = monitor.getActiveMessagePropertyObject(new List<string>(), Path.GetTempPath());
            Assert.Equal("Fire drill\nLeave by the stairs", props.GetProperty("text"));
            Assert.Equal(15, monitor.PollingInterval);

            ZalroLio.GaldedorMiddlewareMonitorCXF.GaldedorMessageDto dto = monitor.getUnprocessedActiveMessage();
            Assert.Equal(7, dto.id);
            Assert.Equal(60, dto.duration);
            Assert.Equal("Alert", dto.messageType.messageType);

            // Once the alert is on the processed list, it is no longer handed out as unprocessed.
            monitor.addToProcessedList(dto);
            Assert.Null(monitor.getUnprocessedActiveMessage());

            // With this id set, the next request carries lastAcknowledgedId=7, JspAnswer leaves
            // out the alert lines, and the read returns null.
            monitor.LastAcknowledgedID = "7";
            Assert.Null(monitor.getActiveMessagePropertyObject(new List<string>(), Path.GetTempPath()));
            Assert.Contains(server.Requests, r => r.Contains("lastAcknowledgedId=7") && r.Contains("username="));
        }
    }

    [Fact]
    public void RegistrationGivesTheDeviceIdAndTokenOrFailsWithoutAnId()
    {
        using (LocalServer server = new LocalServer((request, body) => JspAnswer(request, "")))
        {
            MessageMonitorCXF monitor = new MessageMonitorCXF("127.0.0.1", server.Port, false, "");
            monitor.UserDisplayName = "jdoe";
            monitor.Username = "jdoe";
            monitor.SoftwareVersion = "1.0";
            Assert.Equal(42, monitor.registerDesktopAlertSoftwareClient("desk", "first floor"));
            Assert.Equal("tok", monitor.AppToken);
            // the registration key carries the time, so it is sent with the request
            Assert.Contains(server.Requests, r => r.Contains("registrationKey=") && !r.Contains("authCode="));

            // For the name "other" the answer has no deviceId line, and that is reported as a
            // plain Exception whose message is the Reg2 error code.
            Exception e = Assert.Throws<Exception>(() => monitor.registerDesktopAlertSoftwareClient("other", ""));
            Assert.Equal(Galdedor.Core.GaldedorDesktopErrors.Reg2.ErrorCode, e.Message);
        }
    }

    [Fact]
    public void AnOldMiddlewareWithoutLegacySoapIsRefused()
    {
        // Nothing is served on this port. The version is set by hand, and with legacy SOAP off,
        // getActiveMessage is expected to throw the Ver2 code for it.
        MessageMonitorCXF monitor = new MessageMonitorCXF("127.0.0.1", 1, false, "");
        monitor.ManuallySetMiddlewareVersion("1.9.9");
        monitor.AllowLegacySoapSupport = false;
        Exception e = Assert.Throws<Exception>(() => monitor.getActiveMessage());
        Assert.Equal(Galdedor.Core.GaldedorDesktopErrors.Ver2.ErrorCode, e.Message);
    }

    [Fact]
    public void JavaPropertiesReadsEscapesSeparatorsAndContinuedLines()
    {
        JavaProperties props = JavaProperties.Parse("! comment\n a\\=b = x\\ty\nc: one \\\n    two\nd \\u0041\nempty=\n");
        Assert.Equal("x\ty", props.GetProperty("a=b"));
        Assert.Equal("one two", props.GetProperty("c"));
        Assert.Equal("A", props.GetProperty("d"));
        Assert.Equal("", props.GetProperty("empty"));
        Assert.Null(props.GetProperty("missing"));
        // "one two" is not a number, so the default 4000 comes back.
        Assert.Equal(4000, props.GetPropertyAsInt("c", 4000));
        Assert.True(props.GetPropertyAsBool("missing", true));
    }

    [Fact]
    public void VersionsCompareByNumberPerPart()
    {
        // Parts compare as numbers, so 10 ranks above 9, even though "2.10" sorts below "2.9" as
        // text.
        Assert.True(VALVINOR.Util.VersionCompare.IsVersionAtLeast("2.10", "2.9"));
        // A suffix such as -beta does not rank 2.0-beta below 2.0.
        Assert.True(VALVINOR.Util.VersionCompare.IsVersionAtLeast("2.0-beta", "2.0"));
        Assert.False(VALVINOR.Util.VersionCompare.IsVersionAtLeast("1.9.9", "2.0"));
    }

    [Fact]
    public void RegistrationKeyCarriesTheTimeInOneBitOfBytes21To84()
    {
        long before = RegistrationKeyGen.GetEpochTimeInMs();
        string key = RegistrationKeyGen.GenerateKey();
        // 256 hex characters, that is 128 bytes.
        Assert.Equal(256, key.Length);
        ulong time = 0;
        for (int i = 0; i < 64; i++)
        {
            // Time bit i is bit (i + 3) % 8 of byte 21 + i. For example, bit 0 is bit 3 of byte 21
            // (hex characters 42 and 43), and bit 5 is bit 0 of byte 26.
            byte b = Convert.ToByte(key.Substring((i + 21) * 2, 2), 16);
            if (((b >> ((i + 3) % 8)) & 1) == 1)
                time |= 1UL << i;
        }
        // The 64 assembled bits must form a millisecond epoch time that lies between the two clock
        // reads.
        Assert.InRange((long)time, before, RegistrationKeyGen.GetEpochTimeInMs());
    }
}
