/*
 * Open the desktop alert windows through their real entry points and check what they show and how
 * they are dismissed. Most tests go through FormAlertHistory.FormInfoMessagingAlert with an
 * alert's properties and flags: the second argument picks the ticker over the pop-up, the fourth
 * whether the window takes focus, "Escape" is the dismiss key list and the last argument turns the
 * alert's sound off. FormAlertHistory keeps the open window, the speech helper and the audio
 * helper in static members, so the tests check that a dismissal clears them. The lock-screen,
 * full-screen, message-box and progress-overlay forms are built directly. Waits for loads,
 * downloads and scrolling go through Pump.Until.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Xunit;
using SaverHelper = Galdedor.ScreenSaverHelper.ScreenSaverHelper;

public class AlertWindowTests
{
    [Fact]
    public void PopUpAlertShowsTheAlertAndClosesOnADismissKey()
    {
        // Last argument true: the alert's sound is off, so only the pop-up window is checked here.
        FormAlertHistory.FormInfoMessagingAlert(Ui.Alert("Severe weather warning"), false, 0, true, 0, 0, "Escape", true, true);
        FormInfoMessaging form = Ui.Open<FormInfoMessaging>();
        Assert.True(form.Visible);
        Assert.Equal("Severe weather warning", form.PlainText);
        Assert.Equal("<u>Weather alert</u>", form.SubjectText);
        Assert.Equal(new Size(420, 260), form.Size);

        // F5 is not in the dismiss keys, so the form must survive it; only Escape closes and
        // disposes it.
        Ui.Press(form, Keys.F5);
        Assert.False(form.IsDisposed);
        Ui.Press(form, Keys.Escape);
        Assert.True(form.IsDisposed);
        // Closing the alert also clears FormAlertHistory's static FormInfo, so a later alert does
        // not find a disposed window there.
        Assert.Null(Ui.Get(typeof(FormAlertHistory), "FormInfo"));
    }

    [Fact]
    public void PopUpAlertThatTakesNoFocusStillShowsAsItsOwnWindow()
    {
        // The fourth argument is false here; the pop-up must still be a visible top-level window
        // rather than one placed inside another.
        FormAlertHistory.FormInfoMessagingAlert(Ui.Alert("Severe weather warning"), false, 0, false, 0, 0, "Escape", true, true);
        FormInfoMessaging form = Ui.Open<FormInfoMessaging>();
        Assert.True(form.TopLevel);
        Assert.True(form.Visible);

        Ui.Press(form, Keys.Escape);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void TickerAlertScrollsTheMessageAsOneLinkedItemAndClosesOnADismissKey()
    {
        JavaProperties props = Ui.Alert("Road closed, see http://roads.example/closures");
        // A ClientWidth of "100%" makes the ticker as wide as the primary screen's working area.
        props["ClientWidth"] = "100%";
        FormAlertHistory.FormInfoMessagingAlert(props, true, 0, true, 0, 0, "Escape", true, true);
        FormTickerMode ticker = Ui.Open<FormTickerMode>();
        Assert.True(ticker.Visible);
        Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width, ticker.Width);
        // The whole message becomes a single ticker item whose title is the full text and whose
        // link is the URL found in it.
        Ticker.TickerItem item = Assert.Single(ticker.TickerItems);
        Assert.Equal("Road closed, see http://roads.example/closures", item.Title);
        Assert.Equal(new Uri("http://roads.example/closures"), item.Link);
        // Scrolling starts on a timer after the ticker opens, so the test waits up to five seconds
        // for it.
        Assert.True(Pump.Until(() => ticker.TimerScrollEnabled, 5000));

        Ui.Press(ticker, Keys.Escape);
        Assert.True(ticker.IsDisposed);
    }

    [Fact]
    public void TickerLinksEachSecureLinkOfAMessageWithSeveral()
    {
        FormAlertHistory.FormInfoMessagingAlert(Ui.Alert("See https://a.example/x and https://b.example/y"), true, 0, true, 0, 0, "Escape", true, true);
        FormTickerMode ticker = Ui.Open<FormTickerMode>();
        // Only the linked items are compared, in message order, so any unlinked text items between
        // them do not affect the test.
        Assert.Equal(new[] { new Uri("https://a.example/x"), new Uri("https://b.example/y") }, ticker.TickerItems.Where(i => i.Link != null).Select(i => i.Link));
        Ui.Press(ticker, Keys.Escape);
    }

    [Fact]
    public void SpokenAlertSpeaksUntilItIsDismissed()
    {
        JavaProperties props = Ui.Alert("Shelter in place");
        // With Active set to "Activation" and sound on, the alert starts speech: the speech helper
        // has a prompt and is set to speak twice.
        props["Active"] = "Activation";
        FormAlertHistory.FormInfoMessagingAlert(props, false, 0, true, 0, 0, "Escape", true, false);
        object tts = Ui.Get(typeof(FormAlertHistory), "ttsHelper");
        Assert.NotNull(Ui.Get(tts, "m_Prompt"));
        Assert.Equal(2, Ui.Get(tts, "speakTimes"));

        Ui.Press(Ui.Open<FormInfoMessaging>(), Keys.Escape);
        // Dismissing the window drops the static speech helper and clears the prompt on the helper
        // object captured before.
        Assert.Null(Ui.Get(typeof(FormAlertHistory), "ttsHelper"));
        Assert.Null(Ui.Get(tts, "m_Prompt"));
    }

    [Fact]
    public void AlertWithSoundOffStillStopsThePreviousAlertsSpeech()
    {
        JavaProperties props = Ui.Alert("Shelter in place");
        props["Active"] = "Activation";
        FormAlertHistory.FormInfoMessagingAlert(props, false, 0, true, 0, 0, "Escape", true, false);
        object tts = Ui.Get(typeof(FormAlertHistory), "ttsHelper");

        // The second alert has its sound off, yet it still ends the first alert's speech and
        // clears the static helper.
        FormAlertHistory.FormInfoMessagingAlert(Ui.Alert("All clear"), false, 0, true, 0, 0, "Escape", true, true);
        Assert.Null(Ui.Get(typeof(FormAlertHistory), "ttsHelper"));
        Assert.Null(Ui.Get(tts, "m_Prompt"));
        Ui.Press(Ui.Open<FormInfoMessaging>(), Keys.Escape);
    }

    [Fact]
    public void AudioFileAlertFetchesItsFileAndSavesTheVolumeUntilDismissed()
    {
        using (LocalServer server = new LocalServer((request, body) => "RIFF"))
        {
            JavaProperties props = Ui.Alert("Fire drill");
            // Active set to "Active" with a TestAudioFileToSpeak URL makes the alert download that
            // file from the local server.
            props["Active"] = "Active";
            props["TestAudioFileToSpeak"] = server.Url + "/audio/drill.wav";
            props["PodiumRoomAudioDevice"] = "80";
            FormAlertHistory.FormInfoMessagingAlert(props, false, 0, true, 0, 0, "Escape", true, false);
            Assert.True(Pump.Until(() => server.Requests.Any(r => r.StartsWith("/audio/drill.wav")), 5000));
            // While the audio alert is open, a default playback device volume can be read; after
            // dismissal it reads as NoDefaultPlaybackDevice.
            Assert.NotEqual(SaverHelper.NoDefaultPlaybackDevice, SaverHelper.GetDefaultPlaybackDeviceVolume());
            object audio = Ui.Get(typeof(FormAlertHistory), "audioHelper");
            // The downloaded file's path is captured now, because dismissal deletes the file and
            // drops the audio helper.
            string file = (string)Ui.Get(audio, "FilePath");

            Ui.Press(Ui.Open<FormInfoMessaging>(), Keys.Escape);
            Assert.False(File.Exists(file));
            Assert.Equal(SaverHelper.NoDefaultPlaybackDevice, SaverHelper.GetDefaultPlaybackDeviceVolume());
        }
    }

    [Fact]
    public void AudioFileOfANewAlertIsFetchedWhileThePreviousOneIsStillDownloading()
    {
        // The first file comes from a port that takes the request and never answers.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        using (LocalServer server = new LocalServer((request, body) => "RIFF"))
        {
            foreach (string url in new[] { "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/first.wav", server.Url + "/second.wav" })
            {
                JavaProperties props = Ui.Alert("Fire drill");
                props["Active"] = "Active";
                props["TestAudioFileToSpeak"] = url;
                FormAlertHistory.FormInfoMessagingAlert(props, false, 0, true, 0, 0, "Escape", true, false);
            }
            // The second alert's file must still be requested within five seconds while the first
            // download is stuck.
            Assert.True(Pump.Until(() => server.Requests.Any(r => r.StartsWith("/second.wav")), 5000));
            Ui.Press(Ui.Open<FormInfoMessaging>(), Keys.Escape);
        }
        // Stopping the listener releases the port the hung download is connected to.
        silent.Stop();
    }

    [Fact]
    public void LockScreenShowsTheImageAndTimeAndClosesOnADismissKey()
    {
        string image = Path.Combine(Path.GetTempPath(), "lockscreen-test.png");
        // An 80 × 60 bitmap is saved to the temp folder as the image the lock screen loads.
        using (Bitmap bitmap = new Bitmap(80, 60))
            bitmap.Save(image);
        // The seventh argument is read as milliseconds since the Unix epoch; the time line below
        // shows it in local time after "Received at : ".
        FormLockScreenImageMode form = new FormLockScreenImageMode("42", "Acknowledge", "#00FF00", "#00AA00", "#000000", "Arial",
            "1700000000123", image, "lockscreen-test.png", "Escape", true);
        bool dismissed = false;
        form.Dismissed += (sender, e) => dismissed = true;
        form.Show();
        // The indicator image loads after the form is shown, so the test waits for it.
        Assert.True(Pump.Until(() => ((PictureBox)Ui.Get(form, "picIndicator")).Image != null, 5000));
        Assert.Equal("Acknowledge", ((Button)Ui.Get(form, "btn_Dismiss")).Text);
        // The "#00FF00" hex colour is applied to the dismiss button, which compares equal by ARGB
        // value to Color.Lime.
        Assert.Equal(Color.Lime.ToArgb(), ((Button)Ui.Get(form, "btn_Dismiss")).BackColor.ToArgb());
        Assert.Equal("Received at : " + new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc).ToLocalTime(), ((RichTextBox)Ui.Get(form, "rtTimeStamp")).Text);

        Ui.Press(form, Keys.Escape);
        Assert.True(dismissed);
        // Dismissing raises Dismissed and hides the form; the test does not require it to be
        // disposed.
        Assert.False(form.Visible);
    }

    [Fact]
    public void LockScreenDismissesOnEachListedKeyAndNoOther()
    {
        // The dismiss keys "F1, F5," include spaces and a trailing comma; the form is never shown,
        // so key handling must work on an unshown form.
        FormLockScreenImageMode form = new FormLockScreenImageMode("42", "Acknowledge", "#00FF00", "#00AA00", "#000000", "Arial",
            "", "", "", "F1, F5,", true);
        bool dismissed = false;
        form.Dismissed += (sender, e) => dismissed = true;
        Ui.Press(form, Keys.F10);
        Assert.False(dismissed);
        Ui.Press(form, Keys.F5);
        Assert.True(dismissed);
    }

    [Fact]
    public void FullScreenAlertShowsTheSettingsOverItsLayoutAndDismisses()
    {
        Dictionary<string, object> settings = new Dictionary<string, object>
        {
            { "SubjectText", "Evacuation notice" },
            { "plainText", "Leave the building by the nearest exit." },
            { "DismissButtonText", "Acknowledge" },
            { "TextBackgroundColor", "not a colour" }
        };
        // The settings dictionary is applied over the form's layout: keys it gives win, the rest
        // come from the layout.
        FormDesktopAlertSS form = new FormDesktopAlertSS(settings);
        bool dismissed = false;
        form.Dismissed += (sender, e) => dismissed = true;
        form.ShowAlertOnFullScreen();
        Assert.True(form.Visible);
        Assert.Equal("Leave the building by the nearest exit.", form.PlainText);
        // The plain text is shown in the footer box as well as in PlainText.
        Assert.Equal("Leave the building by the nearest exit.", ((RichTextBox)Ui.Get(form, "rtxt_footerText")).Text);
        Assert.Equal("Evacuation notice", form.SubjectText);
        // layout.xml's red border; a colour the settings get wrong falls back to black.
        Assert.Equal(Color.Red.ToArgb(), form.ClientBorderColor.ToArgb());
        Assert.Equal(Color.Black, form.TextBackgroundColor);

        ((Button)Ui.Get(form, "btnDismiss")).PerformClick();
        Assert.True(dismissed);
        Assert.False(form.Visible);
    }

    [Fact]
    public void FullScreenAlertWithoutPlainTextStillShows()
    {
        FormDesktopAlertSS form = new FormDesktopAlertSS(new Dictionary<string, object> { { "SubjectText", "Evacuation notice" } });
        form.ShowAlertOnFullScreen();
        Assert.True(form.Visible);
        // With no plainText setting the footer is empty rather than the form failing to show.
        Assert.Equal("", ((RichTextBox)Ui.Get(form, "rtxt_footerText")).Text);
        form.Close();
    }

    [Fact]
    public void CustomMessageBoxAnswersWithTheButtonClicked()
    {
        foreach (string answer in new[] { "BtnYes", "BtnNo" })
        {
            FormCustomMessageBox box = new FormCustomMessageBox(Galdedor.Core.GeneralConstants.globalMessageBoxIconType.QuestionSign, "YesNo");
            // Show blocks until a button is clicked, so this timer clicks the chosen button from
            // inside the box's message loop, stopping itself first so it clicks only once.
            Timer click = new Timer { Interval = 200 };
            click.Tick += (sender, e) => { click.Stop(); ((Button)Ui.Get(box, answer)).PerformClick(); };
            click.Start();
            // Show returns true for the Yes button and false for No.
            Assert.Equal(answer == "BtnYes", box.Show("Send the alert?", "No", "Yes", "QuestionSign"));
        }
    }

    [Fact]
    public void ProgressOverlayIsCentredOnTheGivenPointAndOnTop()
    {
        GaldedorCustomProgressBarForm overlay = new GaldedorCustomProgressBarForm(500, 300);
        overlay.Show();
        // The point 500,300 gives a location of 400,200, so the form's half width and half height
        // are both 100 pixels.
        Assert.Equal(new Point(400, 200), overlay.Location);
        Assert.True(overlay.TopMost);
        overlay.Close();
    }
}
