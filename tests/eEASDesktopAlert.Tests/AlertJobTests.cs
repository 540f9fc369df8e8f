/*
 * Runs the desktop client's main window against a LocalServer acting as the middleware, pumping
 * the message loop until the pop-up, the registry hand-off or the acknowledgement shows up. The
 * constructor points the client's settings at the server. Dispose closes every open form, reloads
 * the saved settings and stops the server, so no test sees another's changes. One test dismisses
 * the pop-up and expects id 7 in a later poll's lastAcknowledgedId. The screen saver test writes
 * the acknowledgement value under the registry key itself. A last test checks ProfileHistory's
 * order and limit on its own.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.DesktopUI;
using GaldedorDesktopUI;
using Microsoft.Win32;
using Xunit;
using ZalroLio;

public class AlertJobTests : IDisposable
{
    /// <summary>
    /// Holds lastAcknowledgedId from the most recent poll. It is written on the server's thread and
    /// read by the pump loop.
    /// </summary>
    private string acknowledged = "-1";
    private readonly LocalServer server;

    /// <summary>
    /// A middleware that registers the client as device 42 and serves alert 7 at each poll, even
    /// once the client has acknowledged it; each poll is to follow a second later.
    /// </summary>
    public AlertJobTests()
    {
        TestConfig.Use();
        server = new LocalServer((request, body) =>
        {
            if (request.Url.AbsolutePath == MessageMonitorCXF.GALDEDORMW_REGISTER_JSPURL)
                return "deviceId=42\nappToken=tok\n";
            if (request.Url.AbsolutePath == MessageMonitorCXF.GALDEDORMW_VERSION_JSPURL)
                return "version=2.0\n";
            // Any path other than register and version is treated as a poll.
            acknowledged = request.QueryString["lastAcknowledgedId"];
            return "text=Fire drill\nid=7\nduration=60\nmsgType=Evacuation\nsentDateTime=1700000000000\nok_button_text=Got it\nresponseProperties.params.pollingInterval=1\n";
        });
        // Settings1.Default is process-wide, and Reload in Dispose undoes this and the other
        // changes made here.
        Settings1.Default["GaldedorServerPort"] = server.Port;
        // no device id kept from an earlier start
        Settings1.Default["IgnoreAAPFile"] = true;
    }

    public void Dispose()
    {
        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
        {
            open.Close();
        }
        Settings1.Default.Reload();
        server.Dispose();
    }

    /// <summary>
    /// The client as it starts, its monitor given the version the test runner (no entry assembly)
    /// lacks and, from its first poll on, the server's polling interval.
    /// </summary>
    private static MainForm2 StartClient()
    {
        MainForm2 form = new MainForm2(new string[0]);
        // The monitor is a private field of the window, reached by reflection.
        MessageMonitorCXF monitor = (MessageMonitorCXF)typeof(MainForm2).GetField("_MessageMonitorCS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        monitor.SoftwareVersion = "1.0";
        monitor.PollingInterval = 1;
        return form;
    }

    private static FormInfoMessaging PopUp()
    {
        return Application.OpenForms.OfType<FormInfoMessaging>().FirstOrDefault();
    }

    [Fact]
    public void TheServersAlertShowsInThePopUpOnceAndItsDismissalIsAcknowledgedWithTheNextPoll()
    {
        using (MainForm2 form = StartClient())
        {
            // Forty seconds leaves room for registration, the version read and the first poll.
            Assert.True(Pump.Until(() => PopUp() != null, 40000));
            Assert.Equal("Fire drill", PopUp().PlainText);
            // The first poll goes out with the registered device id and displayingId=-1.
            Assert.Contains(server.Requests, r => r.Contains("deviceId=42") && r.Contains("displayingId=-1"));

            // Invokes the pop-up's non-public OnDismissed with empty event arguments instead of
            // clicking anything.
            typeof(FormInfoMessaging).GetMethod("OnDismissed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PopUp(), new object[] { EventArgs.Empty });

            Assert.True(Pump.Until(() => acknowledged == "7", 40000));
            // the alert, still served, is not shown again
            int polls = server.Requests.Count;
            // Waiting for at least two further requests makes sure that a poll after the
            // acknowledging one has been answered before the check below.
            Assert.True(Pump.Until(() => server.Requests.Count > polls + 1, 40000));
            Assert.Null(PopUp());
        }
    }

    [Fact]
    public void WithTheScreenSaverTheAlertIsHandedToItsWindowAndItsAcknowledgementSentBack()
    {
        // Like the port, this setting is undone by Reload in Dispose.
        Settings1.Default["ScreenSaverEnabled"] = true;
        using (MainForm2 form = StartClient())
        {
            Assert.True(Pump.Until(() => PopUp() != null, 40000));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GaldedorUIRegistrySettings.SubKeyPath, true))
            {
                Assert.Equal("Evacuation", key.GetValue(GaldedorUIRegistrySettings.Values.alert_level));
                Assert.Equal("Fire drill", key.GetValue(GaldedorUIRegistrySettings.Values.record_message));
                Assert.Equal("1700000000000", key.GetValue(GaldedorUIRegistrySettings.Values.heading_time));
                Assert.Equal("Got it", key.GetValue(GaldedorUIRegistrySettings.Values.ok_button_text));
                // Nothing has been acknowledged yet, so this value is still absent.
                Assert.Null(key.GetValue(GaldedorUIRegistrySettings.Values.ok_button_value));
                // as the window's Acknowledge button does
                key.SetValue(GaldedorUIRegistrySettings.Values.ok_button_value, key.GetValue(GaldedorUIRegistrySettings.Values.ok_button_click_url));
            }
            // The client is expected to pick up the written value and report id 7 on a later poll.
            Assert.True(Pump.Until(() => acknowledged == "7", 40000));
        }
    }

    [Fact]
    public void TheHistoryKeepsTheNewestAlertsFirstUpToItsLimit()
    {
        ProfileHistory history = new ProfileHistory();
        foreach (string id in new[] { "1", "2", "3" })
        {
            // With a limit of 2 and ids added as 1, 2, 3, each new alert goes first and the oldest
            // falls off, leaving 3 then 2.
            history.Add(new Galdedor.PKI.JavaProperties { { "id", id } }, 2);
        }
        Assert.Equal(new[] { "3", "2" }, history.Alerts.Select(a => a.Value["id"]).ToArray());
    }
}
