using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Galdedor.ScreenSaverHelper;

public sealed partial class MainForm2
{
    /// <summary>
    /// Unchecked, the alerts the poll brings are blocked: none is shown until it is checked again.
    /// </summary>
    private void ToggleShowAlertWindow_Click(object sender, EventArgs e)
    {
        _BlockAlert = !ToggleShowAlertWindow.Checked;
        logger.Info("Show alert window: " + ToggleShowAlertWindow.Checked);
    }

    /// <summary>
    /// Checked, the alerts play no sound and speak not, and the speech of the alert shown stops.
    /// </summary>
    private void ToggleMuteSound_Click(object sender, EventArgs e)
    {
        _MuteSound = ToggleMuteSound.Checked;
        if (_MuteSound)
        {
            _SpeechService.StopSpeaking();
        }
        logger.Info("Mute sound: " + _MuteSound);
    }

    /// <summary>
    /// Shows the newest alert of the history again, as it was shown; dismissing it acknowledges it
    /// when it is still the active one.
    /// </summary>
    private void ShowLastAlert_Click(object sender, EventArgs e)
    {
        if (_ProfileHistory.Alerts.Count == 0)
        {
            return;
        }
        FormAlertHistory.FormInfoMessagingAlert(_ProfileHistory.Alerts[0].Value, Settings1.Default.UseScrollMessageMode, Settings1.Default.ShowOnMonitor, true, 0, 0, string.Empty, true, _MuteSound);
        FormTickerMode ticker = Application.OpenForms.OfType<FormTickerMode>().LastOrDefault();
        FormInfoMessaging popup = Application.OpenForms.OfType<FormInfoMessaging>().LastOrDefault();
        if (Settings1.Default.UseScrollMessageMode && ticker != null)
        {
            ticker.Dismissed += new EventHandler(AlertDismissed);
        }
        else if (popup != null)
        {
            popup.Dismissed += new DismissedEventHandler(AlertDismissed);
        }
    }

    /// <summary>
    /// Lists the alerts kept in the history, newest first, each with how long ago it came.
    /// </summary>
    private void ShowAlertHistory_Click(object sender, EventArgs e)
    {
        StringBuilder body = new StringBuilder();
        foreach (KeyValuePair<DateTime, JavaProperties> alert in _ProfileHistory.Alerts)
        {
            body.AppendLine((TimeAgo.FormatTimeAgo(alert.Key) ?? alert.Key.ToString()) + ": " + alert.Value.GetProperty("MessageText"));
        }
        MessageForm history = new MessageForm();
        history.Text = ShowAlertHistoryToolStripMenuItem.Text;
        history.BodyText = body.ToString();
        history.FooterText = _ProfileHistory.Alerts.Count + " of " + Settings1.Default.MaxHistoryItems;
        history.Show();
    }

    /// <summary>
    /// Opens the client's log file with the program the desktop gives it.
    /// </summary>
    private void OpenLogFile_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start(Logging.LogFilePath);
        }
        catch (Exception ex)
        {
            logger.Error("Cannot open the log file " + Logging.LogFilePath + ": " + ex.Message);
        }
    }

    /// <summary>
    /// The About window, showing the server the client polls.
    /// </summary>
    private void ShowAboutWindow_Click(object sender, EventArgs e)
    {
        AboutForm about = new AboutForm();
        about.ExtraInfo = _MessageMonitorCS.ServerHostname + ":" + _MessageMonitorCS.ServerPort;
        about.Show();
    }

    /// <summary>
    /// Keeps the user's choice in the RunOnStartup setting, which decides whether a start with the
    /// startup argument goes on, and in the registry toggle.
    /// </summary>
    private void ToggleRunOnStartup_Click(object sender, EventArgs e)
    {
        Settings1.Default.RunOnStartup = ToggleRunOnStartupToolStripMenuItem.Checked;
        Settings1.Default.Save();
        _RegistryToggleEnabled = ToggleRunOnStartupToolStripMenuItem.Checked;
        RegistrySettings.WriteEnabledState(!_RegistryToggleEnabled);
        logger.Info(ProductConfigurationCAPManager.RegistryToggleStatus + _RegistryToggleEnabled.ToString());
    }

    /// <summary>
    /// Ends the client; the tray icon goes first, so none is left behind in the tray.
    /// </summary>
    private void Exit_Click(object sender, EventArgs e)
    {
        logger.Info("Exit from the tray menu");
        if (_NotifyIcon1 != null)
        {
            _NotifyIcon1.Dispose();
        }
        Application.Exit();
    }

    /// <summary>
    /// Registers this client with the server under the name and description the user gives; the
    /// monitor sends a fresh registration key and polls under the device id the server returns.
    /// </summary>
    private void ManualRegistrationInfo_Click(object sender, EventArgs e)
    {
        string name;
        string description;
        if (InputDialog.ShowInputDialog(ManualRegistrationInfoToolStripMenuItem.Text, "Name of this computer:", Environment.MachineName, out name, ColumnDataType.Any) != DialogResult.OK
            || InputDialog.ShowInputDialog(ManualRegistrationInfoToolStripMenuItem.Text, "Description:", out description, ColumnDataType.Any) != DialogResult.OK)
        {
            return;
        }
        try
        {
            _MessageMonitorCS.AAPID = _MessageMonitorCS.registerDesktopAlertSoftwareClient(name, description);
            logger.Info("Registered as device " + AAPIdUtil.ConvertIdToHex(_MessageMonitorCS.AAPID));
            AAPIdUtil.WriteAAPIDToFile(_AppDataDirectory, AAPFileName, _MessageMonitorCS.AAPID);
        }
        catch (Exception ex)
        {
            logger.Error("Registration failed: " + ex.Message);
        }
        RegistrationInfo_Click(sender, e);
    }

    /// <summary>
    /// Shows the device id the server knows this client by, the server, and the last poll's error.
    /// </summary>
    private void RegistrationInfo_Click(object sender, EventArgs e)
    {
        int id = GetAapid();
        StringBuilder body = new StringBuilder();
        body.AppendLine("Device id: " + AAPIdUtil.ConvertIdToHex(id) + (AAPIdUtil.IsValid(id) ? string.Empty : " (not registered)"));
        body.AppendLine("Server: " + _MessageMonitorCS.ServerHostname + ":" + _MessageMonitorCS.ServerPort);
        MessageForm info = new MessageForm();
        info.Text = RegistrationInfoToolStripMenuItem.Text;
        info.BodyText = body.ToString();
        info.FooterText = _LastError;
        info.Show();
    }

    /// <summary>
    /// Resonate mode is the acknowledgement of alerts in the screen saver window; where the user
    /// may disable the screen saver, the item turns it on and off for this run, as the
    /// ScreenSaverEnabled setting does at the start.
    /// </summary>
    private void ResonateModeOn_Click(object sender, EventArgs e)
    {
        Settings1.Default["ScreenSaverEnabled"] = ResonateModeOnToolStripMenuItem.Checked;
        if (ResonateModeOnToolStripMenuItem.Checked)
        {
            if (_MivoVel == null)
            {
                CreateFormScreenSaver();
            }
            _ScreenSaverHelper = new ScreenSaverHelper(_MivoVel, true);
            ScreenSaverHelper.SetUsersDefaultScreenSaverAtStartUp();
            ScreenSaverHelper.SetUsersDefaultScreenSaverActiveAtStartUp();
            ScreenSaverHelper.SetUsersDefaultScreenSaverTimeOutAtStartUp();
            ResetScreenSaver_Click(sender, e);
        }
        else
        {
            _ScreenSaverHelper = null;
            ScreenSaverHelper.deleteUserScreenSaverSettings();
        }
        logger.Info("Resonate mode: " + ResonateModeOnToolStripMenuItem.Checked);
    }

    /// <summary>
    /// Sets the client's screen saver values again, should the user have changed them.
    /// </summary>
    private void ResetScreenSaver_Click(object sender, EventArgs e)
    {
        ScreenSaverHelper.SetNewScreenSaverActiveValueToRegistry();
        ScreenSaverHelper.SetNewScreenSaverTimeOutValueToRegistry();
        runningScreenSaverName = ScreenSaverHelper.RunningScreenSaverName();
    }
}
