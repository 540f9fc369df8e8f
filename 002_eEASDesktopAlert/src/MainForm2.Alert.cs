using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using eEASDesktopAlert;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using GaldedorDesktopUI;
using ZalroLio;
using ZalroLio.GaldedorMiddlewareMonitorCXF;

public sealed partial class MainForm2
{
    /// <summary>
    /// The file in the user's data folder that keeps the device id the server gave at registration.
    /// </summary>
    private const string AAPFileName = "aapid.properties";

    /// <summary>
    /// Runs on the poll's thread before each poll: without a device id the client registers first
    /// (unless registration is manual), and with the screen saver the acknowledgement its window
    /// left is read back.
    /// </summary>
    private void PrepareForPoll()
    {
        RegisterWhenUnregistered();
        _MessageMonitorCS.IsScreenLocked = _SessionMonitor.IsLocked;
        if (Settings1.Default.ScreenSaverEnabled)
        {
            ReadScreenSaverAcknowledgement();
        }
    }

    /// <summary>
    /// Takes the device id from the AAP file, unless the settings ignore it, or else registers
    /// with the server under the machine's name and keeps the id it answers in that file.
    /// </summary>
    private void RegisterWhenUnregistered()
    {
        if (_MessageMonitorCS.AAPID != 0 || Settings1.Default._ManualRegistrationMode)
        {
            return;
        }
        int aapId = 0;
        if (!mIgnoreAAPFile && AAPIdUtil.ReadAAPIDFromFile(_AppDataDirectory + "\\" + AAPFileName, ref aapId))
        {
            _MessageMonitorCS.AAPID = aapId;
            return;
        }
        _MessageMonitorCS.AAPID = _MessageMonitorCS.registerDesktopAlertSoftwareClient(Environment.MachineName, Settings1.Default.ApplicationDisplayName);
        logger.Info("Registered as device " + _MessageMonitorCS.AAPID);
        AAPIdUtil.WriteAAPIDToFile(_AppDataDirectory, AAPFileName, _MessageMonitorCS.AAPID);
    }

    /// <summary>
    /// Shows an alert the poll brought unless it is the one already shown: as pop-up or ticker,
    /// spoken when it asks, kept as the last alert and in the history, and with the screen saver
    /// handed to its window too.
    /// </summary>
    private void ShowActiveAlert(JavaProperties pAlert)
    {
        string alertId = pAlert.GetProperty("id");
        if (_BlockAlert || _DisplayedAlertIds.Contains(alertId))
        {
            return;
        }
        _DisplayedAlertIds.Add(alertId);
        _CurrentAlertId = alertId;
        _AlertActive = true;
        _MessageMonitorCS.DisplayingID = alertId;
        _MessageMonitorCS.LastLockscreenAcknowledgedID = MessageMonitorCXF.NOT_DISPLAYING_A_MSG_ID;
        // The windows show MessageText; an alert that only has the server's text shows that.
        if (!pAlert.ContainsKey("MessageText"))
        {
            pAlert["MessageText"] = pAlert.GetProperty("text");
        }
        _LastAlertMessage = pAlert.GetProperty("MessageText");
        _ProfileHistory.Add(pAlert, Settings1.Default.MaxHistoryItems);
        logger.Info("Alert " + alertId + ": " + _LastAlertMessage);

        if (Settings1.Default.ScreenSaverEnabled)
        {
            WriteScreenSaverValues(pAlert);
        }
        if (AlertAsksForSpeech(pAlert) && _SpeechService.IsEnabled())
        {
            _SpeechService.Speak(_LastAlertMessage, pAlert.GetPropertyAsInt("TtsUtterances", 2), pAlert.GetPropertyAsInt("TtsSpeechDelayMillis", 4000));
        }

        // The alert windows' own settings file gives how they open and are dismissed.
        GaldedorConfigurationItems windowSettings = ReadGaldedorDesktopConfigFile.GetGaldedorConfigurationItemsObject();
        FormAlertHistory.FormInfoMessagingAlert(pAlert, Settings1.Default.UseScrollMessageMode, Settings1.Default.ShowOnMonitor, windowSettings.StealFocusOnActivation, windowSettings.AlertAnimationMillis,
            windowSettings.DismissButtonHTMLCloseDelayMilliseconds, windowSettings.DismissKeys, windowSettings.AllowUserRightClickToDismiss, _MuteSound);
        // FormAlertHistory keeps the window it opened to itself; the client finds it to learn of
        // the dismissal.
        _FormInfoMessaging = Application.OpenForms.OfType<FormInfoMessaging>().LastOrDefault();
        _FormTickerMode = Application.OpenForms.OfType<FormTickerMode>().LastOrDefault();
        if (Settings1.Default.UseScrollMessageMode && _FormTickerMode != null)
        {
            _FormTickerMode.Dismissed += new EventHandler(AlertDismissed);
        }
        else if (_FormInfoMessaging != null)
        {
            _FormInfoMessaging.Dismissed += new DismissedEventHandler(AlertDismissed);
        }
    }

    /// <summary>
    /// The client speaks an alert that gives TtsUtterances, unless the sound is muted or the alert
    /// window speaks it already (Active is Activation or Normal).
    /// </summary>
    private bool AlertAsksForSpeech(JavaProperties pAlert)
    {
        string active = pAlert.GetProperty("Active", "NotActive");
        return !_MuteSound && pAlert.ContainsKey("TtsUtterances") && active != "Activation" && active != "Normal";
    }

    /// <summary>
    /// The user dismissed the alert: the next poll reports it acknowledged, so the server serves
    /// it no more.
    /// </summary>
    private void AlertDismissed(object sender, EventArgs e)
    {
        AcknowledgeAlert(_CurrentAlertId);
        _FormInfoMessaging = null;
        _FormTickerMode = null;
    }

    private void AcknowledgeAlert(string pAlertId)
    {
        if (!_AlertActive || pAlertId != _CurrentAlertId)
        {
            return;
        }
        _AlertActive = false;
        _SpeechService.StopSpeaking();
        _MessageMonitorCS.addToProcessedList(new GaldedorMessageDto { id = Convert.ToInt32(pAlertId), idSpecified = true });
        _MessageMonitorCS.LastAcknowledgedID = pAlertId;
        _MessageMonitorCS.DisplayingID = MessageMonitorCXF.NOT_DISPLAYING_A_MSG_ID;
        logger.Info("Alert " + pAlertId + " acknowledged");
    }

    /// <summary>
    /// Hands the alert to the screen saver window: its heading, text and sent time, the id the
    /// window writes back when it is acknowledged, and each of the alert's keys named as a window
    /// value. The acknowledgement of an earlier alert is cleared.
    /// </summary>
    private void WriteScreenSaverValues(JavaProperties pAlert)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GaldedorUIRegistrySettings.SubKeyPath))
        {
            key.SetValue(GaldedorUIRegistrySettings.Values.alert_level, pAlert.GetProperty("msgType", string.Empty));
            key.SetValue(GaldedorUIRegistrySettings.Values.record_message, pAlert.GetProperty("MessageText"));
            key.SetValue(GaldedorUIRegistrySettings.Values.heading_time, pAlert.GetProperty("sentDateTime", string.Empty));
            key.SetValue(GaldedorUIRegistrySettings.Values.ok_button_click_url, pAlert.GetProperty("id"));
            foreach (FieldInfo value in typeof(GaldedorUIRegistrySettings.Values).GetFields())
            {
                if (pAlert.ContainsKey(value.Name))
                {
                    key.SetValue(value.Name, pAlert.GetProperty(value.Name));
                }
            }
            key.DeleteValue(GaldedorUIRegistrySettings.Values.ok_button_value, false);
        }
    }

    /// <summary>
    /// An acknowledgement the screen saver window wrote for the alert shown is sent with the next
    /// poll as the lock-screen acknowledgement.
    /// </summary>
    private void ReadScreenSaverAcknowledgement()
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GaldedorUIRegistrySettings.SubKeyPath))
        {
            object okValue = key == null ? null : key.GetValue(GaldedorUIRegistrySettings.Values.ok_button_value);
            if (okValue != null && okValue.ToString() == _CurrentAlertId)
            {
                _MessageMonitorCS.LastLockscreenAcknowledgedID = okValue.ToString();
            }
        }
    }
}
