using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.PKI;
using ZalroLio;

public sealed partial class MainForm2
{
    private const uint DESKTOP_SWITCHDESKTOP = 0x0100;

    [DllImport("user32.dll")]
    private static extern bool CloseDesktop(IntPtr hDesktop);

    /// <summary>
    /// The answer of the last poll that held a message; null until one does.
    /// </summary>
    private JavaProperties _ActiveMessageProps;
    private DateTime _NextPoll = DateTime.MinValue;

    /// <summary>
    /// Builds the window and its tray menu, then writes every setting to the log.
    /// </summary>
    private void InitializeandEcho()
    {
        InitializeComponent();
        foreach (SettingsProperty property in Settings1.Default.Properties)
        {
            logger.Info("Setting " + property.Name + ": " + Settings1.Default[property.Name]);
        }
    }

    /// <summary>
    /// Reads the client's java settings file beside the program; without the file they stay
    /// empty.
    /// </summary>
    private void CreateJavaSettings()
    {
        _JavaProperties = new JavaProperties();
        LoadJavaSettings(JavaSettingsPath);
        logger.Info("Java settings: " + _JavaProperties.Count + " from " + JavaSettingsPath);
    }

    /// <summary>
    /// Adds the resonate defaults and then the resonate keys to the java settings, so a key
    /// overrides its default.
    /// </summary>
    private void ResonateSettings()
    {
        LoadJavaSettings(ResonateDefaultsPath);
        LoadJavaSettings(ResonateKeysPath);
    }

    private void LoadJavaSettings(string pPath)
    {
        if (File.Exists(pPath))
        {
            using (StreamReader reader = new StreamReader(pPath))
            {
                _JavaProperties.Load(reader);
            }
        }
    }

    /// <summary>
    /// Asks the server of the settings for its version. The outcome is only logged; without a
    /// server the client still starts and its polls report the error.
    /// </summary>
    private void CheckForServer()
    {
        MessageMonitorCXF monitor = new MessageMonitorCXF(Settings1.Default.GaldedorServerHostname, Settings1.Default.GaldedorServerPort, Settings1.Default.GaldedorServerForceHttps, string.Empty);
        Exception error = null;
        if (monitor.tryToConnect(false, ref error))
        {
            logger.Info("Server " + monitor.ServerHostname + ":" + monitor.ServerPort + " answers, version " + monitor.MiddlewareVersion);
        }
        else
        {
            logger.Warn("Server " + monitor.ServerHostname + ":" + monitor.ServerPort + " does not answer" + (error != null ? ": " + error.Message : string.Empty));
        }
    }

    /// <summary>
    /// Creates the full-screen screen saver window on the primary screen; it stays hidden until an
    /// alert is to be acknowledged there.
    /// </summary>
    private void CreateFormScreenSaver()
    {
        _MivoVel = new MivoVel.MivoVelMainForm(Screen.PrimaryScreen.Bounds);
    }

    /// <summary>
    /// Keeps the monitor, points it at the server of the settings under the registered device id,
    /// and sets up the background poll that TimerCallback starts.
    /// </summary>
    private void CreateEventHandlerForMessageTracking(MessageMonitorCXF pMonitor)
    {
        _MessageMonitorCS = pMonitor;
        pMonitor.ServerHostname = Settings1.Default.GaldedorServerHostname;
        pMonitor.ServerPort = Settings1.Default.GaldedorServerPort;
        pMonitor.ForceHttps = Settings1.Default.GaldedorServerForceHttps;
        pMonitor.IPAddressUseDns = Settings1.Default.IPAddressUseDns;
        pMonitor.DeviceType = MessageMonitorCXF.DEVICETYPE_DESKTOPALERT;
        pMonitor.AAPID = AAPIdUtil.ConvertIdToInt(Settings1.Default.RegisteredAAPID_ReadOnly);

        _BackgroundWorker1 = new BackgroundWorker();
        _BackgroundWorker1.DoWork += new DoWorkEventHandler(MessageTracking_DoWork);
        _BackgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MessageTracking_Completed);
    }

    private void MessageTracking_DoWork(object sender, DoWorkEventArgs e)
    {
        PrepareForPoll();
        e.Result = _MessageMonitorCS.getActiveMessagePropertyObject(new List<string>(), _AppDataDirectory);
    }

    /// <summary>
    /// The tray icon shows whether the last poll reached the server; an error is logged when it
    /// differs from the one before.
    /// </summary>
    private void MessageTracking_Completed(object sender, RunWorkerCompletedEventArgs e)
    {
        if (_NotifyIcon1 != null)
        {
            _NotifyIcon1.Icon = e.Error == null ? Resources2.GetIcon01() : Resources2.GetIcon02();
        }
        if (e.Error != null)
        {
            if (e.Error.Message != _LastError)
            {
                logger.Error("Poll of " + _MessageMonitorCS.ServerHostname + " failed: " + e.Error.Message);
            }
            _LastError = e.Error.Message;
            return;
        }
        _LastError = string.Empty;
        if (e.Result != null)
        {
            _ActiveMessageProps = (JavaProperties)e.Result;
            ShowActiveAlert(_ActiveMessageProps);
        }
    }

    /// <summary>
    /// Ticks every 500 ms. A poll starts once the monitor's polling interval, in seconds, has
    /// passed since the last one started and none is running; the first tick polls at once.
    /// </summary>
    private void TimerCallback(object sender, EventArgs e)
    {
        if (_BackgroundWorker1 == null || _BackgroundWorker1.IsBusy || DateTime.Now < _NextPoll)
        {
            return;
        }
        if (_NotifyIcon1 != null && _NotifyIcon1.Icon == null)
        {
            _NotifyIcon1.Icon = Resources2.GetIcon01();
        }
        _NextPoll = DateTime.Now.AddSeconds(_MessageMonitorCS.PollingInterval);
        _BackgroundWorker1.RunWorkerAsync();
    }

    /// <summary>
    /// The run-on-startup item shows the setting's state.
    /// </summary>
    private void SetStartWithWindowsStatus()
    {
        ToggleRunOnStartupToolStripMenuItem.Checked = Settings1.Default.RunOnStartup;
    }

    /// <summary>
    /// Leaves the ping-running marker, holding the start time, in the file writer's folder.
    /// </summary>
    private void PingOnStartup()
    {
        try
        {
            Directory.CreateDirectory(_FileWriterFullDir + ProductConfigurationCAPManager.BackupRecoverySubDirectory);
            File.WriteAllText(_FileWriterPingRunningDir, _StartTime.ToString("o"));
            logger.Info("Ping marker written: " + _FileWriterPingRunningDir);
        }
        catch (Exception ex)
        {
            logger.Error(ProductConfigurationCAPManager.IOException + ex.Message);
        }
    }

    /// <summary>
    /// Waits, a minute at most, until the session has an input desktop: at a start with the login,
    /// until the user's desktop is up.
    /// </summary>
    private void WaitForSystemLoginReadyOnStartup()
    {
        for (int second = 0; second < 60 && IsHeadlessSession(); second++)
        {
            Thread.Sleep(1000);
        }
    }

    /// <summary>
    /// True when the session has no input desktop, as a service's or a disconnected session's.
    /// </summary>
    private static bool IsHeadlessSession()
    {
        try
        {
            IntPtr desktop = OpenInputDesktop(0, false, DESKTOP_SWITCHDESKTOP);
            if (desktop == IntPtr.Zero)
            {
                return true;
            }
            CloseDesktop(desktop);
            return false;
        }
        catch (Exception)
        {
            // user32 is absent outside Windows; the session there has its display.
            return false;
        }
    }

    /// <summary>
    /// The left button opens the tray menu too; the right button opens it by itself.
    /// </summary>
    private void RaiseContextMenu(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            contextMenu.Show(Cursor.Position);
        }
    }

    private void panicX_ButtonClick(object sender, EventArgs e)
    {
        panicX(1);
    }

    private void panic2_ButtonClick(object sender, EventArgs e)
    {
        panicX(2);
    }

    private void panic3_ButtonClick(object sender, EventArgs e)
    {
        panicX(3);
    }

    /// <summary>
    /// Opens the form of panic button 1, 2 or 3 where the settings name one, else sends its alert
    /// to the server; a failure is logged, so a panic from the start arguments never stops the
    /// start.
    /// </summary>
    private void panicX(int pButton)
    {
        try
        {
            if (OpenPanicForm(pButton))
            {
                return;
            }
            bool sent = new PanicButtonClient(this).TriggerAlert(panicButtonManager.PresetAlert(pButton));
            logger.Info("Panic button " + pButton + (sent ? " sent its alert" : " is disabled"));
        }
        catch (Exception ex)
        {
            logger.Error("Panic button " + pButton + " failed: " + ex.Message);
        }
    }

    /// <summary>
    /// The device id (AAPID) the server knows this client by; 0 before the monitor is set up.
    /// </summary>
    internal int GetAapid()
    {
        return _MessageMonitorCS != null ? _MessageMonitorCS.AAPID : 0;
    }
}
