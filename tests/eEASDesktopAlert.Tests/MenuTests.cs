/*
 * Drives the tray client's menu items through reflection and checks what each one opens, stores or
 * sends. Each test builds a MainForm2 against a LocalServer whose handler answers the registration
 * URL with device id 300, and points the GaldedorServerPort setting at that server. Dispose then
 * closes every leftover window except MainForm2 instances, reloads the settings and stops the
 * server, so forms and setting changes from one test don't leak into the next. The helpers read
 * private fields, click menu items by field name and call the private ShowActiveAlert with a built
 * alert, so the tests depend on those member names staying as they are.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Xunit;

public class MenuTests : IDisposable
{
    /// <summary>
    /// Only a request for the registration path gets the two property lines back; every other
    /// request gets null from the handler.
    /// </summary>
    private readonly LocalServer server = new LocalServer((request, body) => request.Url.AbsolutePath == ZalroLio.MessageMonitorCXF.GALDEDORMW_REGISTER_JSPURL ? "deviceId=300\nappToken=tok\n" : null);

    public MenuTests()
    {
        // Points the settings provider at the test's config file before any setting is read or
        // written here.
        TestConfig.Use();
        Settings1.Default["GaldedorServerPort"] = server.Port;
    }

    public void Dispose()
    {
        // ToList copies the matching forms first, because closing a form removes it from
        // Application.OpenForms, which would break an enumeration still running over it.
        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm2)).ToList())
        {
            open.Close();
        }
        // Reload drops the values tests assign through the indexer, such as the port or TestMode,
        // and reads the stored ones again.
        Settings1.Default.Reload();
        server.Dispose();
    }

    private static T Field<T>(MainForm2 pForm, string pName)
    {
        // GetField returns null when no private instance field has that name, so a renamed field
        // shows up here as a NullReferenceException.
        return (T)typeof(MainForm2).GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pForm);
    }

    private static void Click(MainForm2 pForm, string pItem)
    {
        // PerformClick runs the item's Click handlers at once on this thread, so the asserts after
        // it see their effects; it does nothing when the item is disabled.
        Field<ToolStripMenuItem>(pForm, pItem).PerformClick();
    }

    private static void ShowAlert(MainForm2 pForm, string pId, string pText)
    {
        JavaProperties alert = new JavaProperties();
        alert["id"] = pId;
        alert["text"] = pText;
        // Anything thrown inside ShowActiveAlert reaches the test wrapped in a
        // TargetInvocationException.
        typeof(MainForm2).GetMethod("ShowActiveAlert", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pForm, new object[] { alert });
    }

    [Fact]
    public void UncheckingShowAlertWindowBlocksTheAlertsUntilItIsCheckedAgain()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // The first click unchecks the item, so the alert shown next must not open a
            // FormInfoMessaging window; the second click checks it again, and the same alert then
            // opens exactly one.
            Click(form, "ToggleShowAlertWindow");
            ShowAlert(form, "7", "Fire drill");
            Assert.Empty(Application.OpenForms.OfType<FormInfoMessaging>());

            Click(form, "ToggleShowAlertWindow");
            ShowAlert(form, "7", "Fire drill");
            Assert.Single(Application.OpenForms.OfType<FormInfoMessaging>());
        }
    }

    [Fact]
    public void MuteSoundKeepsTheAlertsFromSpeaking()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            JavaProperties alert = new JavaProperties();
            alert["TtsUtterances"] = "1";
            // An alert with TtsUtterances set to 1 asks for speech while the sound is on; after
            // the mute click the same alert no longer does.
            MethodInfo asksForSpeech = typeof(MainForm2).GetMethod("AlertAsksForSpeech", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True((bool)asksForSpeech.Invoke(form, new object[] { alert }));

            Click(form, "ToggleMuteSound");
            Assert.False((bool)asksForSpeech.Invoke(form, new object[] { alert }));
        }
    }

    [Fact]
    public void TheLastAlertAndTheHistoryShowTheAlertsShownBefore()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // Before any alert has been shown, Show Last Alert opens nothing.
            Click(form, "ShowLastAlertToolStripMenuItem");
            Assert.Empty(Application.OpenForms.OfType<FormInfoMessaging>());

            ShowAlert(form, "7", "Fire drill");
            ShowAlert(form, "8", "All clear");
            // Single also asserts that the second alert did not open a second window.
            Application.OpenForms.OfType<FormInfoMessaging>().Single().Close();

            Click(form, "ShowLastAlertToolStripMenuItem");
            Assert.Equal("All clear", Application.OpenForms.OfType<FormInfoMessaging>().Single().PlainText);

            Click(form, "ShowAlertHistoryToolStripMenuItem");
            MessageForm history = Application.OpenForms.OfType<MessageForm>().Single();
            // The history lists the newest alert first, each line being the TimeAgo text, a colon
            // and the alert text, ended by Environment.NewLine; both read "just now" because they
            // were shown moments ago.
            Assert.Equal("just now: All clear" + Environment.NewLine + "just now: Fire drill" + Environment.NewLine, history.BodyText);
        }
    }

    [Fact]
    public void AboutShowsTheAboutWindowWithTheServer()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            Click(form, "ShowAboutWindowToolStripMenuItem");
            Assert.Equal("127.0.0.1:" + server.Port, Application.OpenForms.OfType<AboutForm>().Single().ExtraInfo);
        }
    }

    [Fact]
    public void RunOnStartupKeepsTheUsersChoice()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // The setting starts as true here, so the first click turns it off and the second
            // turns it back on.
            Click(form, "ToggleRunOnStartupToolStripMenuItem");
            Assert.False(Settings1.Default.RunOnStartup);

            Click(form, "ToggleRunOnStartupToolStripMenuItem");
            Assert.True(Settings1.Default.RunOnStartup);
        }
    }

    [Fact]
    public void ExitEndsTheClient()
    {
        // Assigned on the client thread and read by the polling loop below.
        MainForm2 form = null;
        Thread client = new Thread(() =>
        {
            form = new MainForm2(new string[0]);
            Application.Run(form);
        });
        // The thread that runs a WinForms message loop has to be in a single-threaded apartment.
        client.SetApartmentState(ApartmentState.STA);
        client.Start();
        // Polls at most 100 times 100 ms, about 10 seconds, because BeginInvoke needs the window
        // handle that Application.Run creates.
        for (int i = 0; i < 100 && (form == null || !form.IsHandleCreated); i++)
        {
            Thread.Sleep(100);
        }
        // The click is marshalled onto the client thread, which owns the form's controls.
        form.BeginInvoke(new Action(() => Click(form, "ExitToolStripMenuItem")));
        // Join returns true only if Application.Run returned within 10 seconds, that is, if Exit
        // ended the message loop.
        Assert.True(client.Join(10000));
    }

    [Fact]
    public void ManualRegistrationRegistersUnderTheNameGivenAndShowsTheDeviceId()
    {
        // Reverted by the Reload in Dispose.
        Settings1.Default["_ManualRegistrationMode"] = true;
        using (MainForm2 form = new MainForm2(new string[0]))
        using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
        {
            // the name and the description are typed into the two dialogs
            string[] typed = { "desk 12", "first floor" };
            int dialogs = 0;
            // The click below blocks this thread while the dialogs are up, so the answers come
            // from this timer: every 200 ms it fills each visible InputDialog and sets
            // DialogResult to OK, which closes a modal dialog.
            answer.Interval = 200;
            answer.Tick += delegate
            {
                foreach (InputDialog dialog in Application.OpenForms.OfType<InputDialog>().Where(d => d.Visible).ToList())
                {
                    // The counter carries over across ticks, so the first dialog gets "desk 12"
                    // and the second "first floor"; a third dialog would index past the array and
                    // throw.
                    dialog.inputBox.Text = typed[dialogs++];
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            Field<ZalroLio.MessageMonitorCXF>(form, "_MessageMonitorCS").SoftwareVersion = "1.0";
            Click(form, "ManualRegistrationInfoToolStripMenuItem");

            // 300 is the deviceId the local server returned for the register request.
            Assert.Equal(300, form.GetAapid());
            // Only the first word of each value is matched, so the test doesn't depend on how the
            // spaces in "desk 12" or "first floor" are encoded.
            string request = server.Requests.Single(r => r.StartsWith(ZalroLio.MessageMonitorCXF.GALDEDORMW_REGISTER_JSPURL) && r.Contains("name=desk"));
            Assert.Contains("description=first", request);
            // The registration key must be 256 lowercase hex digits, which is 128 bytes.
            Assert.Matches("registrationKey=[0-9a-f]{256}", request);
            // The id is shown as four hex digits: 300 is 0x012C.
            Assert.Contains("Device id: 012C", Application.OpenForms.OfType<MessageForm>().Single().BodyText);
            // the id is kept for the next start in the user's data folder
            string kept = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Galdedor", "eEASDesktopAlert", "aapid.properties");
            Assert.Equal("aapid=012C", System.IO.File.ReadAllText(kept).Trim());
            // Deleting the kept id keeps other tests, such as the unregistered one, from starting
            // with 012C.
            System.IO.File.Delete(kept);
        }
    }

    [Fact]
    public void RegistrationInfoTellsAnUnregisteredClient()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            Click(form, "RegistrationInfoToolStripMenuItem");
            // With no id kept, the id reads 0000 and is marked as not registered.
            Assert.Contains("Device id: 0000 (not registered)", Application.OpenForms.OfType<MessageForm>().Single().BodyText);
        }
    }

    [Fact]
    public void ResonateModeHandsTheAlertsToTheScreenSaverAndResetPutsItsValuesBack()
    {
        // the item shows where the user may disable the screen saver, in test mode
        Settings1.Default["TestMode"] = true;
        Settings1.Default["AllowUserToDisableScreenSaver"] = true;
        // CreateSubKey opens the key under HKEY_CURRENT_USER and creates it if absent, so the
        // reads below work even where it was never written.
        Func<string, Microsoft.Win32.RegistryKey> key = (pPath) => Microsoft.Win32.Registry.CurrentUser.CreateSubKey(pPath);
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // Turning resonate mode on makes the next alert's text land in record_message and sets
            // the desktop ScreenSaveTimeOut to NewScreenSaverTimeOut.
            Click(form, "ResonateModeOnToolStripMenuItem");
            ShowAlert(form, "7", "Fire drill");
            Assert.Equal("Fire drill", key(GaldedorDesktopUI.GaldedorUIRegistrySettings.SubKeyPath).GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message));
            Assert.Equal(Galdedor.ScreenSaverHelper.ScreenSaverHelper.NewScreenSaverTimeOut, key(@"Control Panel\Desktop").GetValue("ScreenSaveTimeOut"));

            // The timeout is changed by hand to 60 so the reset click has something to put back.
            key(@"Control Panel\Desktop").SetValue("ScreenSaveTimeOut", "60");
            Click(form, "ResetScreenSaverToolStripMenuItem");
            Assert.Equal(Galdedor.ScreenSaverHelper.ScreenSaverHelper.NewScreenSaverTimeOut, key(@"Control Panel\Desktop").GetValue("ScreenSaveTimeOut"));

            // The second click turns resonate mode off, so the later alert leaves record_message
            // holding the earlier text.
            Click(form, "ResonateModeOnToolStripMenuItem");
            ShowAlert(form, "8", "All clear");
            Assert.Equal("Fire drill", key(GaldedorDesktopUI.GaldedorUIRegistrySettings.SubKeyPath).GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message));
        }
    }

    [Fact]
    public void TheHistorysTimesReadAsHowLongAgoWithinAMonth()
    {
        // Worked cases: 90 s is 1.5 minutes and reads "1 minute ago", 150 s reads "2 minutes ago",
        // and 10000 s, about 2.8 hours, reads "2 hours ago", so minutes and hours are cut down to
        // whole units; 36 hours reads "yesterday".
        Assert.Equal("just now", TimeAgo.FormatTimeAgo(DateTime.Now.AddSeconds(-30)));
        Assert.Equal("1 minute ago", TimeAgo.FormatTimeAgo(DateTime.Now.AddSeconds(-90)));
        Assert.Equal("2 minutes ago", TimeAgo.FormatTimeAgo(DateTime.Now.AddSeconds(-150)));
        Assert.Equal("2 hours ago", TimeAgo.FormatTimeAgo(DateTime.Now.AddSeconds(-10000)));
        Assert.Equal("yesterday", TimeAgo.FormatTimeAgo(DateTime.Now.AddHours(-36)));
        Assert.Equal("2 weeks ago", TimeAgo.FormatTimeAgo(DateTime.Now.AddDays(-8)));
        // At 31 days back, and for a time 2 days ahead, the formatter gives null rather than text.
        Assert.Null(TimeAgo.FormatTimeAgo(DateTime.Now.AddDays(-31)));
        Assert.Null(TimeAgo.FormatTimeAgo(DateTime.Now.AddDays(2)));
    }

    [Fact]
    public void ADeviceIdIsFourHexDigitsAndValidFrom300()
    {
        // 300 in hex is 12C, padded to four digits as 012C; text that is not hex converts to 0
        // rather than throwing.
        Assert.Equal("012C", AAPIdUtil.ConvertIdToHex(300));
        Assert.Equal(300, AAPIdUtil.ConvertIdToInt("012C"));
        Assert.Equal(0, AAPIdUtil.ConvertIdToInt("not hex"));
        // Valid ids run from 300 up to FFFF, which is 65535; 299 and 65536 fall outside.
        Assert.False(AAPIdUtil.IsValid(299));
        Assert.True(AAPIdUtil.IsValid("FFFF"));
        Assert.False(AAPIdUtil.IsValid(65536));
    }
}
