/*
 * Builds the main window of a desktop alert client. The constructor picks a per-user or
 * machine-wide data directory and starts logging there, then configures certificate and request
 * timing, screen saver handling, a message monitor, the panic buttons and the tray menu, serial
 * device control and a 500 ms timer. Startup arguments can end the process at once or fire each
 * enabled panic button. Static fields join CommonApplicationData with configured sub-directory
 * constants, and the static async request method writes an empty result file there before it
 * fetches a URL built from settings. Two nested renderers draw an image stored in a menu item's
 * Tag beside the item's text.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.Core;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Galdedor.ScreenSaverHelper;
using ZalroLio;

public sealed partial class MainForm2 : Form
{
    private JavaProperties _JavaProperties;
    /// <summary>
    /// Not assigned by the constructor, which configures its own local instance of this type.
    /// </summary>
    private MessageMonitorCXF _MessageMonitorCS;
    private System.ComponentModel.BackgroundWorker _BackgroundWorker1;
    private SpeechService _SpeechService;
    private bool _BlockAlert;
    private SerialDeviceController _SerialDeviceController;
    private ScreenSaverHelper _ScreenSaverHelper;
    private MivoVel.MivoVelMainForm _MivoVel;
    /// <summary>
    /// Created by CreatePanicButton during construction and handed to the PanicButtonManager
    /// created right after it.
    /// </summary>
    private PanicButton panicButton;
    private CalmeTix.PanicButtonManager panicButtonManager;
    private string _CurrentAlertId;
    private bool _AlertActive;
    private NotifyIcon _NotifyIcon1;
    private bool _MuteSound;
    /// <summary>
    /// Created in the constructor to raise TimerCallback every 500 ms on the UI thread.
    /// </summary>
    private Timer _timer;
    private FormInfoMessaging _FormInfoMessaging;
    private FormTickerMode _FormTickerMode;
    /// <summary>
    /// Copied from settings as the last step of the constructor, so it keeps its default of false
    /// if setup throws before that point.
    /// </summary>
    private bool mIgnoreAAPFile;
    /// <summary>
    /// Filled and logged during the PKI setup block; it stays 0 if MachineManagement throws.
    /// </summary>
    private int OSMajorVersion;
    /// <summary>
    /// Set only when the first startup argument, lower-cased, equals the service option constant;
    /// it also moves the data directory to CommonApplicationData.
    /// </summary>
    private bool RunAsService;
    private bool _StartingResonateCheck;
    private string _LastAlertMessage;
    private ScrollingTextControl.ScrollingText _ScrollingText;
    private ToolStripMenuItem[] _PanicMenuItems;
    /// <summary>
    /// Container disposed in Dispose; the tray NotifyIcon is created with it, so the icon is
    /// disposed along with the form.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem ToggleMuteSound;
    private ToolStripMenuItem ResetScreenSaverToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem ExitToolStripMenuItem;
    private Timer timer1;
    private ToolStripMenuItem toolStripMenuItem1;
    private Timer timer2;
    private ContextMenuStrip contextMenu2;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripMenuItem toolStripMenuItem8;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem11;
    private ToolStripMenuItem toolStripMenuItem12;
    private System.IO.Ports.SerialPort _SerialPort1;
    private ToolStripSeparator toolStripSeparatorRegistrationInfo;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem ShowAboutWindowToolStripMenuItem;
    private ToolStripMenuItem RegistrationInfoToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem13;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripMenuItem OpenLogFileToolStripMenuItem;
    private ToolStripMenuItem ManualRegistrationInfoToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private Label label1;
    private ToolStripMenuItem ToggleRunOnStartupToolStripMenuItem;
    private ToolStripMenuItem RegistrationInfo2ToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStripMenuItem ToggleShowAlertWindow;
    private Timer timer3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem ShowLastAlertToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripMenuItem toolStripMenuItem18;
    private ToolStripMenuItem toolStripMenuItem19;
    private ToolStripMenuItem toolStripMenuItem20;
    private ToolStripMenuItem toolStripMenuItem21;
    private ToolStripMenuItem ShowAlertHistoryToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem22;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem ResonateModeOnToolStripMenuItem;

    /// <summary>
    /// Kernel32 Beep takes a frequency in hertz and a duration in milliseconds.
    /// </summary>
    [DllImport("Kernel32.dll")]
    public static extern bool Beep(uint Freq, uint Duration);
    /// <summary>
    /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error when the
    /// returned handle is IntPtr.Zero.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr OpenInputDesktop(uint Flags, bool Inherit, uint DesiredAccess);

    /// <summary>
    /// These paths join AssemblyDirectory, which has no trailing separator, directly to the
    /// file-name constants, so any separator must come from the constant itself.
    /// </summary>
    private string JavaSettingsPath = AssemblyDirectory + ProductConfigurationCAPManager.JavaSettingsFileName;
    private string ResonateKeysPath = AssemblyDirectory + ProductConfigurationCAPManager.ResonateKeysFileName;
    private string ResonateDefaultsPath = AssemblyDirectory + ProductConfigurationCAPManager.ResonateDefaultsFileName;
    private string ClientSoftwareSettingsPath = AssemblyDirectory + ProductConfigurationCAPManager.ClientSoftwareSettingsFileName;

    /// <summary>
    /// Instance helper; the constructor sets the class's static timing and protocol values before
    /// any further work.
    /// </summary>
    private PKIUtilBouncyCastle pki = new PKIUtilBouncyCastle();
    /// <summary>
    /// Holds the same constant as _ServerResponseKey below.
    /// </summary>
    private string aesR_AESEncryptedServerResponse = ProductConfigurationCAPManager.AalertR;

    private System.Media.SoundPlayer _SoundPlayer = new SoundPlayer();
    private AlertSoundPlayer _AlertSoundPlayer = new AlertSoundPlayer();
    private ProfileHistory _ProfileHistory = new ProfileHistory();
    private SessionMonitor _SessionMonitor = new SessionMonitor();
    private bool _RegistryToggleEnabled = true;
    private string _DefaultScreenSaverName = string.Empty;
    private string runningScreenSaverName = string.Empty;
    private bool _FirstPoll = true;
    private string _LastResponse = string.Empty;
    private string _LastError = string.Empty;
    /// <summary>
    /// Evaluated before the constructor body runs; a headless session hides the tray icon whatever
    /// ShowInSystemTray says, and the whole tray-menu setup is skipped.
    /// </summary>
    private bool _ShowSystemTrayIcon = !IsHeadlessSession() && Settings1.Default.ShowInSystemTray;
    private int _LastAlertIndex = -1;
    private Random _Random = new Random();
    private List<string> _PendingAlerts = new List<string>();
    private string _AlertTitle = string.Empty;
    private string _AlertBody = string.Empty;
    private string _ServerResponseKey = ProductConfigurationCAPManager.AalertR;
    private List<string> _ReceivedAlertIds = new List<string>();
    private List<string> _DisplayedAlertIds = new List<string>();
    /// <summary>
    /// Taken when the form object is created, not when it is first shown.
    /// </summary>
    private DateTime _StartTime = DateTime.Now;
    private HotKeyRegistrar _PanicHotKey1 = new HotKeyRegistrar();
    private HotKeyRegistrar _PanicHotKey2 = new HotKeyRegistrar();
    private HotKeyRegistrar _PanicHotKey3 = new HotKeyRegistrar();
    private Timer _FlashTimer = new Timer();
    private bool _FlashState = true;
    private Color _PanicColor1 = Color.Red;
    private Color _PanicColor2 = Color.Red;
    private Color _HighlightColor = Color.Gold;
    private Color _TextColor = Color.Black;
    /// <summary>
    /// A size string handed to ClientSizeHelper only when the ClientWidth setter runs; setting this
    /// field alone does not resize the form.
    /// </summary>
    private string ClientWidth_val = "2222px";
    private string ClientHeight_val = "2222px";

    /// <summary>
    /// An exception that escapes the inner handlers is logged and shown in a message box; the form
    /// object is still returned, with whatever setup had been done before the failure.
    /// </summary>
    public MainForm2(string[] args)
    {
        try
        {
            // Re-computes the per-user directory that the static initializer already set, so a
            // second construction starts from user mode again.
            _AppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ProductConfigurationCAPManager.AppendRegistrationSubDirectory;
            // Only the first argument is checked, and the comparison is case-insensitive through
            // ToLower; null or empty args leave user mode in place.
            if (args != null && args.Length >= 1 && args[0].ToLower() == ProductConfigurationCAPManager.ServiceOptionInvokeArg)
            {
                RunAsService = true;
                _AppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ProductConfigurationCAPManager.FileWriterBackupRecoverySubDirectory;
            }
            // Logging must start after the directory choice so that log output lands in the user
            // or service directory; the created object is not kept.
            new Logging(_AppDataDirectory, true);

            logger.Info(ProductConfigurationCAPManager.EncDecInfo1);
            logger.Info(ProductConfigurationCAPManager.TextInEventViewer1);
            logger.Info(ProductConfigurationCAPManager.EncDecInfo1);
            logger.Info(ProductConfigurationCAPManager.Application_Version + Application.ProductVersion);

            logger.Info(ProductConfigurationCAPManager.ServerHostName + Settings1.Default.GaldedorServerHostname);
            // Logs every argument with its index; for args {"a", "b"} this writes two lines, for
            // indexes 0 and 1.
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    logger.Info(ProductConfigurationCAPManager.StartUpArgument + i.ToString() + ProductConfigurationCAPManager.StartUpArgumentColon + args[i]);
                }
            }

            logger.Info(ProductConfigurationCAPManager.UserAppDataPath + _AppDataDirectory);

            // Runs when one or more processes with the configured name exist; that count includes
            // this process whenever its name matches the constant.
            if (Process.GetProcessesByName(ProductConfigurationCAPManager.AProcessName).Length >= 1)
            {
                string markerFile = _FileWriterFullDir + ProductConfigurationCAPManager.FileNameProcess;
                logger.Info(ProductConfigurationCAPManager.TextInEventViewer61);
                try
                {
                    // Delete and create sit in separate try blocks, so a failed delete still lets
                    // the create be attempted and both failures are logged.
                    if (File.Exists(markerFile))
                    {
                        logger.Info(ProductConfigurationCAPManager.TextInEventViewer62);
                        File.Delete(markerFile);
                        logger.Info(ProductConfigurationCAPManager.TextInEventViewer63);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ProductConfigurationCAPManager.IOException + ex.Message);
                }
                try
                {
                    logger.Info(ProductConfigurationCAPManager.TextInEventViewer64);
                    // File.Create returns an open FileStream; disposing it at once leaves an empty
                    // marker file with no handle held.
                    File.Create(markerFile).Dispose();
                    logger.Info(ProductConfigurationCAPManager.TextInEventViewer65);
                }
                catch (Exception ex)
                {
                    logger.Error(ProductConfigurationCAPManager.IOException + ex.Message);
                }
            }
            try
            {
                InitializeandEcho();

                // If TryParse fails it writes 0 into these variables, so an unparsable setting
                // gives an interval of 0 rather than these defaults.
                int CRLCheckIntervalMinutes = 30; // 30 min the default.
                int CertificateCheckIntervalMinutes = 1440; // 24 hours the default
                try
                {
                    OSMajorVersion = MachineManagement.GetOSMajorVersion();
                    logger.Info("minOSVersion (for use later): " + OSMajorVersion.ToString());

                    int.TryParse(Settings1.Default._CRLCheckIntervalMinsMax.ToString(), out CRLCheckIntervalMinutes);
                    int.TryParse(Settings1.Default._CertificateCheckIntervalMinsMax.ToString(), out CertificateCheckIntervalMinutes);

                    // Minutes become milliseconds: 30 gives 1,800,000 and 1440 gives 86,400,000.
                    // Since int arithmetic here is unchecked, a setting above 35,791 minutes wraps
                    // around.
                    PKIUtilBouncyCastle.SetCRLCheckIntervalMinutes = CRLCheckIntervalMinutes * 60 * 1000;
                    PKIUtilBouncyCastle.SetCertificateCheckIntervalMinutes = CertificateCheckIntervalMinutes * 60 * 1000;
                    PKIUtilBouncyCastle.SetHttpsProtocols = Settings1.Default.HttpsProtocols;
                    PKIUtilBouncyCastle.ApplicationStartTime = DateTime.Now;
                    PKIUtilBouncyCastle.CRLCheckIntervalEnabled = Settings1.Default._CRLCheckIntervalEnabled;
                    PKIUtilBouncyCastle.RequestTimeoutMillis = Settings1.Default.RequestTimeoutMillis;

                    CreateJavaSettings();

                    if (Settings1.Default.ScreenSaverEnabled)
                    {
                        _ScreenSaverHelper = new ScreenSaverHelper(_MivoVel, true);
                    }

                    // A failure anywhere in this block (OS lookup, PKI values, Java settings,
                    // screen saver helper or these settings) is logged by message only, and
                    // startup goes on to the speech service.
                    ResonateSettings();
                }
                catch (Exception x)
                {
                    logger.Error("Exception:\r\n" + x.Message);
                }

                logger.Info("GaldedorPKIUtil::HttpsProtocols__val: [" + Settings1.Default.HttpsProtocols);
                logger.Info("GaldedorPKIUtil::IPAddressUseDns__val: [" + Settings1.Default.IPAddressUseDns.ToString());

                _SpeechService = new SpeechService();
                CheckForServer();
                // The three calls that deal with the user's defaults come before the two that
                // write new active and timeout values to the registry. The running screen saver
                // name is read only after all five.
                if (Settings1.Default.ScreenSaverEnabled)
                {
                    ScreenSaverHelper.SetUsersDefaultScreenSaverAtStartUp();
                    ScreenSaverHelper.SetUsersDefaultScreenSaverActiveAtStartUp();
                    ScreenSaverHelper.SetUsersDefaultScreenSaverTimeOutAtStartUp();
                    ScreenSaverHelper.SetNewScreenSaverActiveValueToRegistry();
                    ScreenSaverHelper.SetNewScreenSaverTimeOutValueToRegistry();
                    runningScreenSaverName = ScreenSaverHelper.RunningScreenSaverName();
                    CreateFormScreenSaver();
                }
                else
                {
                    // When the screen saver feature is off, the user's stored screen saver
                    // settings are deleted instead.
                    ScreenSaverHelper.deleteUserScreenSaverSettings();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ProductConfigurationCAPManager.IOException + ex.Message);
                if (ex.InnerException != null)
                {
                    logger.Error("Inner Exception: " + ex.InnerException.Message);
                }
                else
                {
                    logger.Error(ProductConfigurationCAPManager.InnerException33);
                }
                logger.Error("StackTrace: " + ex.StackTrace);
            }

            this.Text = Settings1.Default.ApplicationDisplayName;
            // Needed so that menu items carrying an Image in Tag get their image drawn; items
            // without one fall back to normal rendering.
            contextMenu.Renderer = new ImageMenuRenderer();

            // All four conditions must hold: permission to disable run-on-startup, a first
            // argument containing the constant, and RunOnStartup turned off. Environment.Exit ends
            // the process here, so none of the later setup runs.
            if (Settings1.Default.AllowUserToDisableRunOnStartup && args != null && args.Length != 0 && args[0].Contains(ProductConfigurationCAPManager.ArgToParseTollFree) && !Settings1.Default.RunOnStartup)
            {
                Application.Exit();
                Environment.Exit(0);
            }

            // Gets the current Windows user and domain before event handlers are attached.
            MessageMonitorCXF _MessageMonitorCS = new MessageMonitorCXF();
            _MessageMonitorCS.Username = Environment.UserName;
            _MessageMonitorCS.UserDomain = Environment.UserDomainName;
            CreateEventHandlerForMessageTracking(_MessageMonitorCS);

            panicButton = CreatePanicButton();
            panicButtonManager = new CalmeTix.PanicButtonManager(panicButton);
            if (_ShowSystemTrayIcon)
            {
                // Created inside components so that Dispose releases it; MouseUp opens the context
                // menu through RaiseContextMenu.
                _NotifyIcon1 = new NotifyIcon(components);
                _NotifyIcon1.MouseUp += new MouseEventHandler(RaiseContextMenu);
                _NotifyIcon1.Visible = true;
                _NotifyIcon1.ContextMenuStrip = contextMenu;
                _NotifyIcon1.Text = Settings1.Default.ApplicationDisplayName;
                // The Resonate item starts hidden and disabled; only the test-mode branch below
                // can show it again, and only when AllowUserToDisableScreenSaver is set.
                ResonateModeOnToolStripMenuItem.Enabled = false;
                ResonateModeOnToolStripMenuItem.Visible = false;

                // The bitmap goes into Tag while the menu image stays null, so ImageMenuRenderer
                // draws it at its own position and size.
                Image img = Resources2.GetBitmap10();
                Image img24 = null;
                // One font object is shared by all three panic items.
                Font fnt = new Font("Times New Roman", 16.0f);

                // With AutoSize off, each panic item keeps a fixed 300 by 48 size.
                ToolStripMenuItem item = new ToolStripMenuItem(Settings1.Default.PanicButtonText, img24);
                item.Tag = img;
                item.Click += new EventHandler(panicX_ButtonClick);
                item.AutoSize = false;
                item.Height = 48;
                item.Width = 300;
                item.Font = fnt;
                item.ToolTipText = Settings1.Default.PanicButtonContextMenuText;

                ToolStripMenuItem item2 = new ToolStripMenuItem(Settings1.Default.PanicButton2Text, img24);
                item2.Tag = img;
                item2.Click += new EventHandler(panic2_ButtonClick);
                item2.AutoSize = false;
                item2.Height = 48;
                item2.Width = 300;
                item2.Font = fnt;
                item2.ToolTipText = Settings1.Default.PanicButton2ContextMenuText;

                ToolStripMenuItem item3 = new ToolStripMenuItem(Settings1.Default.PanicButton3Text, img24);
                item3.Tag = img;
                item3.Click += new EventHandler(panic3_ButtonClick);
                item3.AutoSize = false;
                item3.Height = 48;
                item3.Width = 300;
                item3.Font = fnt;
                item3.ToolTipText = Settings1.Default.PanicButton3ContextMenuText;

                // Outside test mode the designer menu is discarded and rebuilt in this order:
                // enabled panic items, alert window and mute toggles, the history group when
                // MaxHistoryItems is above 0, logs if allowed, About, then run-on-startup and Exit
                // if allowed.
                if (!Settings1.Default.TestMode)
                {
                    contextMenu.Items.Clear();

                    if (Settings1.Default.PanicButtonEnabled) contextMenu.Items.Add(item);
                    if (Settings1.Default.PanicButton2Enabled) contextMenu.Items.Add(item2);
                    if (Settings1.Default.PanicButton3Enabled) contextMenu.Items.Add(item3);

                    contextMenu.Items.Add(ToggleShowAlertWindow);
                    contextMenu.Items.Add(ToggleMuteSound);

                    if (Settings1.Default.MaxHistoryItems > 0)
                    {
                        contextMenu.Items.Add(toolStripSeparator2);
                        contextMenu.Items.Add(ShowLastAlertToolStripMenuItem);
                        contextMenu.Items.Add(ShowAlertHistoryToolStripMenuItem);
                        contextMenu.Items.Add(toolStripSeparator1);
                    }

                    if (Settings1.Default.AllowUserToViewLogs)
                    {
                        contextMenu.Items.Add(OpenLogFileToolStripMenuItem);
                    }

                    contextMenu.Items.Add(ShowAboutWindowToolStripMenuItem);

                    if (Settings1.Default.AllowUserToDisableRunOnStartup) contextMenu.Items.Add(ToggleRunOnStartupToolStripMenuItem);
                    if (Settings1.Default.AllowUserToExitTheApplication) contextMenu.Items.Add(ExitToolStripMenuItem);
                }

                if (Settings1.Default._ManualRegistrationMode)
                {
                    ManualRegistrationInfoToolStripMenuItem.Visible = true;
                }

                // Test mode keeps the designer items and inserts panic items at fixed positions.
                // If only button 2 is enabled, Insert(1) places it after the first designer item,
                // not at the top.
                if (Settings1.Default.TestMode)
                {
                    if (Settings1.Default.PanicButtonEnabled) contextMenu.Items.Insert(0, item);
                    if (Settings1.Default.PanicButton2Enabled) contextMenu.Items.Insert(1, item2);
                    if (Settings1.Default.PanicButton3Enabled) contextMenu.Items.Insert(2, item3);

                    if (!Settings1.Default.AllowUserToViewLogs)
                    {
                        contextMenu.Items.Remove(OpenLogFileToolStripMenuItem);
                    }

                    RegistrationInfoToolStripMenuItem.Visible = false;
                    RegistrationInfoToolStripMenuItem.Enabled = false;
                    toolStripSeparatorRegistrationInfo.Visible = false;
                    RegistrationInfo2ToolStripMenuItem.Visible = false;
                    ResetScreenSaverToolStripMenuItem.Visible = false;

                    if (Settings1.Default.AllowUserToDisableScreenSaver)
                    {
                        ResonateModeOnToolStripMenuItem.Enabled = true;
                        ResonateModeOnToolStripMenuItem.Visible = true;
                    }
                }

                // This reduces to hiding the item unless both its tray flag and its enabled flag
                // are set. A visible first panic item widens a menu narrower than 242 to 300.
                if (!Settings1.Default.PanicButtonSysTrayEnabled || Settings1.Default.PanicButtonSysTrayEnabled && !Settings1.Default.PanicButtonEnabled)
                {
                    item.Visible = false;
                    item.Enabled = false;
                }
                else if (contextMenu.Width < 242)
                {
                    contextMenu.Width = 300;
                }

                if (!Settings1.Default.PanicButton2SysTrayEnabled || Settings1.Default.PanicButton2SysTrayEnabled && !Settings1.Default.PanicButton2Enabled)
                {
                    item2.Visible = false;
                    item2.Enabled = false;
                }

                if (!Settings1.Default.PanicButton3SysTrayEnabled || Settings1.Default.PanicButton3SysTrayEnabled && !Settings1.Default.PanicButton3Enabled)
                {
                    item3.Visible = false;
                    item3.Enabled = false;
                }

                SetStartWithWindowsStatus();
            }
            // The controller is always built around the designer serial port; Initialize runs only
            // when serial device control is enabled.
            _SerialDeviceController = new SerialDeviceController(_SerialPort1);
            if (Settings1.Default.SerialDevice_ControlEnabled)
            {
                _SerialDeviceController.Initialize();
            }

            _timer = new Timer();
            _timer.Tick += new EventHandler(TimerCallback);
            // 500 ms gives two ticks per second; a Windows Forms timer ticks on the UI thread, so
            // TimerCallback may touch controls directly.
            _timer.Interval = 500;
            _timer.Enabled = true;

            PingOnStartup();
            try
            {
                // If the read throws, the field keeps its initial value of true and only a warning
                // is logged.
                _RegistryToggleEnabled = RegistrySettings.ReadEnabledState();
                logger.Info(ProductConfigurationCAPManager.RegistryToggleStatus + _RegistryToggleEnabled.ToString());
            }
            catch (Exception ex)
            {
                logger.Warn(ProductConfigurationCAPManager.RegistryToggleReadError + ex.Message);
            }
            WaitForSystemLoginReadyOnStartup();

            // Any non-empty first argument that lacks the startup constant fires each enabled
            // panic button in the order 1, 2, 3.
            if (args != null && args.Length != 0 && !args[0].Contains(ProductConfigurationCAPManager.ArgToParseTollFree))
            {
                if (Settings1.Default.PanicButtonEnabled)
                {
                    panicX(1);
                }
                if (Settings1.Default.PanicButton2Enabled)
                {
                    panicX(2);
                }
                if (Settings1.Default.PanicButton3Enabled)
                {
                    panicX(3);
                }

            }
            // A value of 0 or less leaves the form on the default monitor.
            if (Settings1.Default.ShowOnMonitor > 0)
            {
                Galdedor.DesktopUI.FormCommonCode.showOnMonitor(Settings1.Default.ShowOnMonitor, this);
            }
            mIgnoreAAPFile = Settings1.Default.IgnoreAAPFile;
        }
        catch (Exception ex)
        {
            string innerMessage = ex.InnerException != null ? ex.InnerException.Message : string.Empty;
            logger.Info("Exception: " + ex.Message + " Inner Exception: " + innerMessage);
            logger.Info("Ex Type: " + ex.GetType().ToString());
            logger.Info("StackTrace: " + ex.StackTrace);
            MessageBox.Show("Exception: " + ex.Message + "\r\n\r\nInner Exception: " + innerMessage + "\r\n\r\nStackTrace: " + ex.StackTrace);
        }
    }

    private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Static and therefore shared by every instance; the constructor overwrites it on each
    /// construction.
    /// </summary>
    private static string _AppDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ProductConfigurationCAPManager.AppendRegistrationSubDirectory;
    private static string _ProgramData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ProductConfigurationCAPManager.ETCSubDirectory;
    private static string _ProgramData2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ProductConfigurationCAPManager.AppendRegistrationSubDirectory;
    /// <summary>
    /// Static initializers run in declaration order, so this must stay above the fields built from
    /// it; moved below them, those fields would be built from null.
    /// </summary>
    private static string _FileWriterFullDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ProductConfigurationCAPManager.FileWriterSubDirectory;
    private static string _FileWriterBackupFileDirectory = ProductConfigurationCAPManager.FileWriterAlertActivationRecoveryDirectoryName;
    /// <summary>
    /// Combines the file-writer directory, the backup sub-directory and the recovery directory
    /// name, with separators coming only from the constants.
    /// </summary>
    private static string _FileWriterBackupFileFullDir = _FileWriterFullDir + ProductConfigurationCAPManager.BackupRecoverySubDirectory + _FileWriterBackupFileDirectory;
    private static string _FileWriterPingDir = _FileWriterFullDir;
    private static string _FileWriterPingRunningFileName = ProductConfigurationCAPManager.PingRunningSubDirectory;
    /// <summary>
    /// Combines the ping directory, the backup sub-directory and the running-file name in the same
    /// way.
    /// </summary>
    private static string _FileWriterPingRunningDir = _FileWriterPingDir + ProductConfigurationCAPManager.BackupRecoverySubDirectory + _FileWriterPingRunningFileName;

    public static string AssemblyDirectory
    {
        get
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }
    }

    /// <summary>
    /// Write-only: stores the string and recomputes Width from the working area of the screen
    /// holding the form, passed as both size arguments to ClientSizeHelper.
    /// </summary>
    public string ClientWidth
    {
        set
        {
            ClientWidth_val = value;
            Width = Galdedor.DesktopUI.FormCommonCode.ClientSizeHelper(ClientWidth_val, Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Width);
        }
    }

    /// <summary>
    /// Same pattern as ClientWidth, using the working-area height.
    /// </summary>
    public string ClientHeight
    {
        set
        {
            ClientHeight_val = value;
            Height = Galdedor.DesktopUI.FormCommonCode.ClientSizeHelper(ClientHeight_val, Screen.GetWorkingArea(this).Height, Screen.GetWorkingArea(this).Height);
        }
    }

    /// <summary>
    /// Disposes the designer container and everything added to it, including the tray icon, before
    /// the base form cleans up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Unregistered (null or equal to the unregistered constant) uses the default ID in the file
    /// name and 0 in the URL. Otherwise the ID is parsed as hex, so "1A" stays "1A" in the file
    /// name and becomes 26 in the URL. A non-hex ID or one above 7FFFFFFF throws, and the catch
    /// logs it with nothing sent.
    /// </summary>
    public static async Task doSendRequestToHTTPSServerAsync(string reportSuffix)
    {
        logger.Info(ProductConfigurationCAPManager.SendRequestStarted);
        try
        {
            string registeredId = string.Empty;
            int registeredIdValue = 0;
            if (Settings1.Default.RegisteredAAPID_ReadOnly == null || Settings1.Default.RegisteredAAPID_ReadOnly.Equals(ProductConfigurationCAPManager.UnregisteredAAPID))
            {
                registeredId = ProductConfigurationCAPManager.DefaultAAPID;
            }
            else
            {
                registeredId = Settings1.Default.RegisteredAAPID_ReadOnly;
                registeredIdValue = int.Parse(registeredId, NumberStyles.HexNumber);
            }

            // hh is a 12-hour hour with no AM/PM marker, so 1 AM and 1 PM on the same date give
            // the same text; such a clash is handled by the delete before the create below.
            string nowTime = DateTime.Now.ToString("MMddyy_hhmmss");
            string resultFileName = "v223Im" + registeredId + ProductConfigurationCAPManager.ResultFileNameSeparator + nowTime + "result";
            string fPath = _FileWriterFullDir + ProductConfigurationCAPManager.BackupRecoverySubDirectory + resultFileName;
            string encodedURL_for_HTTPSRequest = Galdedor.DesktopUI.FormCommonCode.buildURL(Settings1.Default.GaldedorServerHostname, Settings1.Default.GaldedorServerPort,
                Settings1.Default.GaldedorServerForceHttps, ProductConfigurationCAPManager.resonateFilePostinURL + registeredIdValue.ToString() + ProductConfigurationCAPManager.resonateFilePostinURLinput + reportSuffix);

            // The file work runs on the thread pool. The two awaits run one after the other, so
            // the result file exists before the request goes out.
            await Task.Run(() =>
            {
                logger.Info("Path: " + fPath);
                if (File.Exists(fPath))
                {
                    File.Delete(fPath);
                    logger.Info("IM_00_;c");
                }
                File.Create(fPath).Dispose();
                logger.Info("IM_00_;d");
            });
            await Task.Run(() =>
            {
                // The server response is only written to the log together with the URL; nothing
                // else reads it.
                logger.Info("HTTPS URL [" + encodedURL_for_HTTPSRequest + "]:" + Galdedor.Core.Network.GetURLContent(encodedURL_for_HTTPSRequest));
            });
        }
        catch (Exception ex)
        {
            logger.Error("doSendRequestToHTTPSServerAsync() Complete Failed in try expression: [" + ex.Message + "]" + ex.StackTrace);
        }
    }

    /// <summary>
    /// Draws an item's Tag image at a fixed left offset with larger text beside it; items without
    /// an Image in Tag and unselected backgrounds use the default professional rendering.
    /// </summary>
    private sealed class ImageMenuRenderer : ToolStripProfessionalRenderer
    {
        private int padding = 1;

        public ImageMenuRenderer()
        {
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            Image image = e.Item.Tag as Image;
            if (image == null)
            {
                base.OnRenderItemText(e);
                return;
            }
            // The image is a square whose side is the content height minus twice the padding,
            // never below 1. A content height of 40 gives a 38 by 38 image one pixel below the
            // top, at x = 25.
            e.Graphics.DrawImage(image, 25, e.Item.ContentRectangle.Top + padding, Math.Max(1, e.Item.ContentRectangle.Height - padding * 2), Math.Max(1, e.Item.ContentRectangle.Height - padding * 2));
            // The text starts 25 plus the item's full bounds height from the content's left edge,
            // which puts it past the square image, and sits 10 pixels down from the content top.
            Rectangle textBounds = new Rectangle(e.Item.ContentRectangle.Left + 25 + e.Item.Bounds.Height, e.Item.ContentRectangle.Top + 10, e.TextRectangle.Width, e.TextRectangle.Height);
            // Replaces the item's own font size with 12-point regular text; font and brush are
            // created per draw and disposed right after.
            using (Font textFont = new Font(e.TextFont.FontFamily, 12f, FontStyle.Regular))
            using (SolidBrush textBrush = new SolidBrush(e.TextColor))
            {
                e.Graphics.DrawString(e.Text, textFont, textBrush, textBounds);
            }
        }

        /// <summary>
        /// Only a selected item whose Name matches one of the three panic item names gets the beige
        /// fill, the black border and the stretched background bitmap; every other case uses the
        /// base drawing.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (!e.Item.Selected)
            {
                base.OnRenderMenuItemBackground(e);
                return;
            }
            if (e.Item.Name == ProductConfigurationCAPManager.PanicButtonItemName || e.Item.Name == ProductConfigurationCAPManager.PanicButton2ItemName || e.Item.Name == ProductConfigurationCAPManager.PanicButton3ItemName)
            {
                Image background = Resources2.GetBitmap20();
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                e.Graphics.FillRectangle(Brushes.Beige, bounds);
                e.Graphics.DrawRectangle(Pens.Black, 1, 0, bounds.Width - 2, bounds.Height - 1);
                e.Graphics.DrawImage(background, 1, 0, e.Item.Width, e.Item.Height);
                return;
            }
            base.OnRenderMenuItemBackground(e);
        }
    }

    /// <summary>
    /// Like ImageMenuRenderer, but the image is shifted right by one bounds height plus padding and
    /// the item's own font is kept. With a bounds height of 24, a content left of 2 and padding 2,
    /// the image starts at x = 28 and the text at x = 50.
    /// </summary>
    public sealed class PaddedMenuRenderer : ToolStripProfessionalRenderer
    {
        private int padding = 2;

        public PaddedMenuRenderer()
        {
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            Image image = e.Item.Tag as Image;
            if (image == null)
            {
                base.OnRenderItemText(e);
                return;
            }
            e.Graphics.DrawImage(image, e.Item.ContentRectangle.Left + e.Item.Bounds.Height + padding, e.Item.ContentRectangle.Top + padding, Math.Max(1, e.Item.ContentRectangle.Height - padding * 2), Math.Max(1, e.Item.ContentRectangle.Height - padding * 2));
            // The text starts two bounds heights from the content's left edge, leaving room for
            // the image drawn before it.
            Rectangle textBounds = new Rectangle(e.Item.ContentRectangle.Left + e.Item.Bounds.Height * 2, e.Item.ContentRectangle.Top + 1, e.TextRectangle.Width, e.TextRectangle.Height);
            using (SolidBrush textBrush = new SolidBrush(e.TextColor))
            {
                e.Graphics.DrawString(e.Text, e.TextFont, textBrush, textBounds);
            }
        }
    }
}
