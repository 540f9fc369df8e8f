/*
 * Main window of a desktop alert client. The constructor sets up the log folder, logs the
 * arguments, and configures the PKI helper's check intervals and the screen-saver state. It then
 * builds a message monitor for the current Windows user, the tray menu with up to three panic
 * items, a serial device controller and a 500 ms poll timer. Each step sits in its own try block,
 * so most failures are logged and setup carries on. The public properties push colours, fonts,
 * text and size straight onto child controls, so those controls must already exist when a property
 * is set. Two nested renderers draw an Image held in a menu item's Tag beside the item's text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.Core;
using Galdedor.DesktopUI;
using Galdedor.PKI;
using Galdedor.ScreenSaverHelper;
using ZalroLio;
using CalmeTix;
using BR.AutoScaling;
using DevComponents.DotNetBar;
using log4net;
using ScrollingTextControl;

public sealed partial class MainForm : Form
{
  /// <summary>
  /// The logger is named after the declaring type, found through reflection. It is static, so every
  /// instance shares it.
  /// </summary>
  private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
  /// <summary>
  /// This is the per-user default. The constructor assigns it again and may switch it to the common
  /// application data folder in all-users mode.
  /// </summary>
  private static string logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringLookup.zt(-1634808400);
  private static string commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringLookup.zt(-1634806103);
  private static string commonDataPath2 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringLookup.zt(-1634806027);
  private static string dataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringLookup.zt(-1634807863);
  private static string primaryFileName = StringLookup.zt(-1634810859);
  /// <summary>
  /// Static field initializers run in textual order, so dataDirectory and primaryFileName must be
  /// declared above this line. If they came later they would still be null here, and concatenation
  /// would quietly drop them from the path.
  /// </summary>
  private static string primaryFilePath = dataDirectory + StringLookup.zt(-1634810024) + primaryFileName;
  /// <summary>
  /// The secondary file lives in the same folder as the primary file, because both paths start from
  /// dataDirectory.
  /// </summary>
  private static string secondaryDirectory = dataDirectory;
  private static string secondaryFileName = StringLookup.zt(-1634806220);
  private static string secondaryFilePath = secondaryDirectory + StringLookup.zt(-1634810024) + secondaryFileName;
  /// <summary>
  /// These instance fields read the static AssemblyDirectory property, so the path is worked out
  /// again for each new form.
  /// </summary>
  private string installedFile1 = MainForm.AssemblyDirectory + StringLookup.zt(-1634808748);
  private string installedFile2 = MainForm.AssemblyDirectory + StringLookup.zt(-1634808763);
  private string installedFile3 = MainForm.AssemblyDirectory + StringLookup.zt(-1634808728);
  private string installedFile4 = MainForm.AssemblyDirectory + StringLookup.zt(-1634808423);
  private JavaProperties properties = (JavaProperties) null;
  private MessageMonitorCXF messageMonitor;
  private PKIUtilBouncyCastle pkiUtil = new PKIUtilBouncyCastle();
  private BackgroundWorker backgroundWorker;
  private SoundPlayer soundPlayer = new SoundPlayer();
  private SpeechService speechService = (SpeechService) null;
  private bool isBusy = false;
  private AlertSoundPlayer alertSoundPlayer = new AlertSoundPlayer();
  private SerialDeviceController serialDeviceController = (SerialDeviceController) null;
  private ProfileHistory profileHistory = new ProfileHistory();
  private ScreenSaverHelper screenSaverHelper = (ScreenSaverHelper) null;
  private MivoVel screenSaver;
  private SessionMonitor sessionMonitor = new SessionMonitor();
  /// <summary>
  /// Defaults to true. The constructor keeps this value if RegistryToggle.IsEnabled throws.
  /// </summary>
  private bool registryToggleEnabled = true;
  private PanicButton panicButton = (PanicButton) null;
  private PanicButtonManager panicButtonManager = (PanicButtonManager) null;
  private string statusText = StringLookup.zt(-1634808436);
  private string pendingScreenSaverName = string.Empty;
  private string runningScreenSaverName = string.Empty;
  private bool isFirstRun = true;
  private string lastAlertId = null;
  private string lastAlertText = string.Empty;
  private bool isShowing = false;
  private string lastAlertSource = string.Empty;
  /// <summary>
  /// Evaluated once per instance, before the constructor body runs. It is false whenever aju()
  /// returns true; otherwise it follows the ShowInSystemTray setting. Changing the setting later
  /// does not create the tray icon.
  /// </summary>
  private bool showInSystemTray = !aju() && Settings1.Default.ShowInSystemTray;
  private NotifyIcon trayIcon = (NotifyIcon) null;
  private int selectedIndex = -1;
  private Random random = new Random();
  private List<string> recentItems = new List<string>();
  private bool isClosing = false;
  private string pendingText = string.Empty;
  private string pendingSubject = string.Empty;
  private string lastStatusText = StringLookup.zt(-1634808436);
  /// <summary>
  /// Assigned from the IgnoreAAPFile setting as the last step of the constructor. If an earlier
  /// step throws into the outer catch, it stays false.
  /// </summary>
  private bool ignoreAapFile = false;
  /// <summary>
  /// Stays 0 when the inner setup block fails before GetOSMajorVersion returns.
  /// </summary>
  private int osMajorVersion = 0;
  private bool allUsersMode = false;
  private bool canShow;
  private List<string> pendingItems = new List<string>();
  private List<string> processedItems = new List<string>();
  private HotKeyRegistrar hotKey1 = new HotKeyRegistrar();
  private HotKeyRegistrar hotKey2 = new HotKeyRegistrar();
  private HotKeyRegistrar hotKey3 = new HotKeyRegistrar();
  private string lastMessage = null;
  private ScrollingText scrollingText = (ScrollingText) null;
  private Timer secondaryTimer = new Timer();
  private Timer pollTimer = (Timer) null;
  private bool canDismiss = true;
  private ToolStripMenuItem[] panicMenuItems;
  private string plainText = string.Empty;
  private Color flashColorA = Color.Red;
  private Color flashColorB = Color.Red;
  private Color highlightBackColor = Color.Gold;
  private Color highlightForeColor = Color.Black;
  /// <summary>
  /// Width and height are kept as strings and handed to FormCommonCode.ClientSizeHelper together
  /// with the working-area size, which turns them into pixels.
  /// </summary>
  private string clientWidth = StringLookup.zt(-1634808443);
  private string clientHeight = StringLookup.zt(-1634808443);
  private Color textBackgroundColor = Color.Gold;
  private Color textForegroundColor = Color.Black;
  private string subjectText = StringLookup.zt(-1634828193);
  private Color subjectTextBackgroundColor = Color.Red;
  private Color subjectTextForegroundColor;
  private Color clientBorderColor;
  private Color defaultBorderColor = Color.White;
  private Color clientBackgroundColor;
  private Color defaultClientBackgroundColor = Color.Black;
  private Color clientForegroundColor;
  private Color defaultClientForegroundColor = Color.Black;
  private Color dismissButtonForegroundColor;
  private Color defaultDismissButtonForegroundColor = Color.Lime;
  private Color dismissButtonBackgroundColor;
  private string dismissButtonText = StringLookup.zt(-1634828212);
  private string subjectTextFontFamily = Settings1.Default.SubjectTextFontFamily;
  private string easTextFontFamily = Settings1.Default.EASTextFontFamily;
  private string textFontFamily = Settings1.Default.TextFontFamily;
  private string dismissButtonTextFontFamily = Settings1.Default.DismissButtonTextFontFamily;
  private IContainer components = (IContainer) null;
  private PanelEx mainPanel;
  private ContextMenuStrip trayMenu;
  private ToolStripMenuItem menuItem1;
  private ToolStripMenuItem panicMenuItem;
  private ToolStripSeparator separator1;
  private ToolStripMenuItem exitMenuItem;
  private Timer timer1;
  private ToolStripMenuItem menuItem2;
  private Timer timer2;
  private ContextMenuStrip alertContextMenu;
  private ToolStripMenuItem menuItem3;
  private ToolStripMenuItem menuItem4;
  private ToolStripMenuItem menuItem5;
  private ToolStripMenuItem menuItem6;
  private ToolStripMenuItem menuItem7;
  private ToolStripMenuItem menuItem8;
  private ToolStripMenuItem menuItem9;
  private ToolStripMenuItem menuItem10;
  private ToolStripMenuItem menuItem11;
  private PictureBox pictureBox1;
  private PictureBox pictureBox2;
  private AutoScalingRichTextBox footerTextBox;
  private ToolStripSeparator separator2;
  private ToolStripMenuItem menuItem12;
  private ToolStripMenuItem menuItem13;
  private SerialPort serialPort;
  private ToolStripSeparator separator3;
  private ToolStripSeparator separator4;
  private ToolStripMenuItem menuItem14;
  private ToolStripMenuItem menuItem15;
  private ToolStripMenuItem menuItem16;
  private ToolStripMenuItem menuItem17;
  private ToolStripMenuItem menuItem18;
  private ToolStripMenuItem registerMenuItem;
  private ToolStripSeparator historySeparatorEnd;
  private Button dismissButton;
  private Label label1;
  private AutoScalingRichTextBox messageTextBox;
  private AutoScalingRichTextBox easTextBox;
  private AutoScalingRichTextBox subjectTextBox;
  private PictureBox logoPictureBox;
  private ToolStripMenuItem runOnStartupMenuItem;
  private ToolStripMenuItem menuItem19;
  private ToolStripMenuItem menuItem20;
  private ToolStripMenuItem menuItem21;
  private ToolStripMenuItem menuItem22;
  private PictureBox pictureBox3;
  private Timer timer3;
  private FormInfoMessaging infoMessagingForm = (FormInfoMessaging) null;
  private FormTickerMode tickerModeForm = (FormTickerMode) null;
  private Panel messagePanel;
  private ToolStripSeparator historySeparator;
  private ToolStripMenuItem historyMenuItem;
  private ToolStripMenuItem menuItem23;
  private ToolStripMenuItem menuItem24;
  private ToolStripMenuItem menuItem25;
  private ToolStripMenuItem menuItem26;
  private ToolStripMenuItem menuItem27;
  private ToolStripMenuItem historyMenuItem2;
  private ToolStripMenuItem menuItem28;
  private ToolStripSeparator separator5;
  private ContextMenuBar contextMenuBar;
  private ToolStripMenuItem screenSaverMenuItem;

  /// <summary>
  /// Win32 Beep from Kernel32. The first argument is taken as the frequency in hertz and the second
  /// as the duration in milliseconds.
  /// </summary>
  [DllImport("Kernel32.dll")]
  public static extern bool Beep(uint beepKind, uint milliSeconds);

  /// <summary>
  /// The setter reads UseScrollMessageMode on every call, so the text goes to whichever display the
  /// setting selects at that moment.
  /// </summary>
  public string PlainText
  {
    get
    {
      return this.plainText;
    }
    set
    {
      this.plainText = value;
      if (Settings1.Default.UseScrollMessageMode)
      {
        // Newlines are replaced only in the copy given to the scrolling control. The stored
        // plainText keeps them, so the getter returns the text as it was set.
        this.scrollingText.ScrollText = this.plainText.Replace(Environment.NewLine, StringLookup.zt(-1634811870));
      }
      else
      {
        this.messageTextBox.Text = this.plainText;
      }
    }
  }

  public string ClientWidth
  {
    set
    {
      this.clientWidth = value;
      // The working-area width is passed twice. The result becomes the form's pixel Width.
      // GetWorkingArea(this) uses the screen the form is on now, so the same string can give
      // different sizes on different monitors. There is no getter.
      this.Width = FormCommonCode.ClientSizeHelper(this.clientWidth, Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Width);
    }
  }

  public string ClientHeight
  {
    set
    {
      this.clientHeight = value;
      // Works like ClientWidth, but uses the working-area height.
      this.Height = FormCommonCode.ClientSizeHelper(this.clientHeight, Screen.GetWorkingArea(this).Height, Screen.GetWorkingArea(this).Height);
    }
  }

  public Color TextBackgroundColor
  {
    get
    {
      return this.textBackgroundColor;
    }
    set
    {
      this.textBackgroundColor = value;
      // The panel gets the same colour as the text box, so the area around the message matches it.
      this.messageTextBox.BackColor = this.textBackgroundColor;
      this.messagePanel.BackColor = this.textBackgroundColor;
    }
  }

  public Color TextForegroundColor
  {
    get
    {
      return this.textForegroundColor;
    }
    set
    {
      this.textForegroundColor = value;
      // Likewise, the foreground colour goes to both the box and its panel.
      this.messageTextBox.ForeColor = this.textForegroundColor;
      this.messagePanel.ForeColor = this.textForegroundColor;
    }
  }

  public string SubjectText
  {
    get
    {
      return this.subjectText;
    }
    set
    {
      // Null and empty values both become string.Empty, so the getter never returns null and the
      // text box is cleared.
      if (string.IsNullOrEmpty(value))
        this.subjectText = string.Empty;
      else
        this.subjectText = value;
      this.subjectTextBox.Text = this.subjectText;
    }
  }

  public Color SubjectTextForegroundColor
  {
    get
    {
      return this.subjectTextForegroundColor;
    }
    set
    {
      this.subjectTextForegroundColor = value;
      this.subjectTextBox.ForeColor = this.subjectTextForegroundColor;
    }
  }

  public Color ClientBorderColor
  {
    get
    {
      return this.clientBorderColor;
    }
    set
    {
      this.clientBorderColor = value;
      // The border colour is applied as the form's own BackColor.
      this.BackColor = this.clientBorderColor;
    }
  }

  public Color ClientBackgroundColor
  {
    get
    {
      return this.clientBackgroundColor;
    }
    set
    {
      this.clientBackgroundColor = value;
      this.mainPanel.CanvasColor = this.clientBackgroundColor;
      // The panel's background image is removed whenever this colour is set. Setting the colour
      // back does not restore the image.
      this.mainPanel.BackgroundImage = null;
      // The subject, EAS and footer boxes take the client background. The message box keeps its
      // own TextBackgroundColor.
      this.subjectTextBox.BackColor = this.clientBackgroundColor;
      this.easTextBox.BackColor = this.clientBackgroundColor;
      this.footerTextBox.BackColor = this.clientBackgroundColor;
    }
  }

  public Color ClientForegroundColor
  {
    get
    {
      return this.clientForegroundColor;
    }
    set
    {
      this.clientForegroundColor = value;
      this.mainPanel.ForeColor = this.clientForegroundColor;
      // The subject box is left out; it takes SubjectTextForegroundColor instead, and the message
      // box takes TextForegroundColor.
      this.easTextBox.ForeColor = this.clientForegroundColor;
      this.footerTextBox.ForeColor = this.clientForegroundColor;
    }
  }

  public Color DismissButtonForegroundColor
  {
    get
    {
      return this.dismissButtonForegroundColor;
    }
    set
    {
      this.dismissButtonForegroundColor = value;
      this.dismissButton.ForeColor = this.dismissButtonForegroundColor;
    }
  }

  public Color DismissButtonBackgroundColor
  {
    get
    {
      return this.dismissButtonBackgroundColor;
    }
    set
    {
      this.dismissButtonBackgroundColor = value;
      this.dismissButton.BackColor = this.dismissButtonBackgroundColor;
    }
  }

  public string DismissButtonText
  {
    get
    {
      return this.dismissButtonText;
    }
    set
    {
      if (string.IsNullOrEmpty(value))
        this.dismissButtonText = string.Empty;
      else
        this.dismissButtonText = value;
      this.dismissButton.Text = this.dismissButtonText;
      // The accessible description and name are rebuilt from the button text on every set, so they
      // always follow the visible label. With empty text they contain only the fixed lookup
      // strings.
      this.dismissButton.AccessibleDescription = StringLookup.zt(-1634824414) + this.dismissButton.Text + StringLookup.zt(-1634824366);
      this.dismissButton.AccessibleName = this.dismissButton.Text + StringLookup.zt(-1634824323);
    }
  }

  public string SubjectTextFontFamily
  {
    get
    {
      return this.subjectTextFontFamily;
    }
    set
    {
      this.subjectTextFontFamily = value;
      // Each font-family setter stores the name, then passes the control, the name and a fixed
      // style to tx. Only the subject box uses Bold.
      this.tx(this.subjectTextBox, this.subjectTextFontFamily, FontStyle.Bold);
    }
  }

  public string EASTextFontFamily
  {
    get
    {
      return this.easTextFontFamily;
    }
    set
    {
      this.easTextFontFamily = value;
      this.tx(this.easTextBox, this.easTextFontFamily, FontStyle.Regular);
    }
  }

  public string TextFontFamily
  {
    get
    {
      return this.textFontFamily;
    }
    set
    {
      this.textFontFamily = value;
      this.tx(this.messageTextBox, this.textFontFamily, FontStyle.Regular);
    }
  }

  public string DismissButtonTextFontFamily
  {
    get
    {
      return this.dismissButtonTextFontFamily;
    }
    set
    {
      this.dismissButtonTextFontFamily = value;
      this.tx(this.dismissButton, this.dismissButtonTextFontFamily, FontStyle.Regular);
    }
  }

  /// <summary>
  /// Almost the whole body sits in one try block. An exception that escapes the inner blocks is
  /// logged and shown in a message box, and the form is still returned.
  /// </summary>
  public MainForm(string[] args)
  {
    try
    {
      // logDirectory is static and outlives any single form. It is reset to the per-user path
      // first so that an earlier all-users form does not leak its folder into this one.
      logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringLookup.zt(-1634808400);
      // Only the first argument is checked, and it is lower-cased before the comparison, so the
      // switch ignores case.
      if (args != null && args.Length >= 1 && args[0].ToLower() == StringLookup.zt(-1634808382))
      {
        this.allUsersMode = true;
        logDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringLookup.zt(-1634808336);
      }

      new Logging(logDirectory, true);
      log.Info(StringLookup.zt(-1634808524));
      log.Info(StringLookup.zt(-1634808507));
      log.Info(StringLookup.zt(-1634808524));
      log.Info(StringLookup.zt(-1634808158) + Application.ProductVersion);
      log.Info(StringLookup.zt(-1634809200) + Settings1.Default.GaldedorServerHostname);

      if (args != null)
      {
        // Each argument is logged with its index.
        for (int index = 0; index < args.Length; ++index)
          log.Info(StringLookup.zt(-1634809216) + index.ToString() + StringLookup.zt(-1634809156) + args[index]);
      }

      log.Info(StringLookup.zt(-1634809161) + logDirectory);
      // Failures from here to ur() land in the catch below. After that, tray, monitor and timer
      // setup still run.
      try
      {
        this.ut();
        try
        {
          // Both values are overwritten by TryParse below; on a parse failure TryParse writes 0.
          int crlCheckIntervalMins = 30;
          int certificateCheckIntervalMins = 1440;
          this.osMajorVersion = MachineManagement.GetOSMajorVersion();
          log.Info(StringLookup.zt(-1634808974) + this.osMajorVersion.ToString());
          int.TryParse(Settings1.Default._CRLCheckIntervalMinsMax.ToString(), out crlCheckIntervalMins);
          int.TryParse(Settings1.Default._CertificateCheckIntervalMinsMax.ToString(), out certificateCheckIntervalMins);
          // Minutes become milliseconds: 30 gives 1,800,000 and 1440 gives 86,400,000. The
          // multiplication is done in int before the cast to long, so any value above 35,791
          // minutes wraps around before it is widened.
          PKIUtilBouncyCastle.SetCRLCheckIntervalMinutes = (long) (crlCheckIntervalMins * 60 * 1000);
          PKIUtilBouncyCastle.SetCertificateCheckIntervalMinutes = (long) (certificateCheckIntervalMins * 60 * 1000);
          PKIUtilBouncyCastle.SetHttpsProtocols = Settings1.Default.HttpsProtocols;
          // Records the start time in a static property of the PKI helper.
          PKIUtilBouncyCastle.ApplicationStartTime = DateTime.Now;
          PKIUtilBouncyCastle.CRLCheckIntervalEnabled = Settings1.Default._CRLCheckIntervalEnabled;
          PKIUtilBouncyCastle.RequestTimeoutMillis = Settings1.Default.RequestTimeoutMillis;
          this.uq();
          this.screenSaverHelper = new ScreenSaverHelper(this.screenSaver, true);
          this.us();
        }
        catch (Exception ex)
        {
          // Only the message is logged. The speech and screen-saver steps below still run, even
          // though the calls above may not all have completed.
          log.Error(StringLookup.zt(-1634809699) + ex.Message);
        }

        log.Info(StringLookup.zt(-1634809653) + Settings1.Default.HttpsProtocols);
        log.Info(StringLookup.zt(-1634809614) + Settings1.Default.IPAddressUseDns.ToString());
        this.speechService = new SpeechService();
        this.un();
        ScreenSaverHelper.SetUsersDefaultScreenSaverAtStartUp();
        ScreenSaverHelper.SetUsersDefaultScreenSaverActiveAtStartUp();
        ScreenSaverHelper.SetUsersDefaultScreenSaverTimeOutAtStartUp();
        ScreenSaverHelper.SetNewScreenSaverActiveValueToRegistry();
        ScreenSaverHelper.SetNewScreenSaverTimeOutValueToRegistry();
        // The running screen saver's name is read after the registry writes above.
        this.runningScreenSaverName = ScreenSaverHelper.RunningScreenSaverName();
        this.ur();
      }
      catch (Exception ex)
      {
        // Logs the message, then the inner exception's message or a fixed note when there is none,
        // then the stack trace.
        log.Error(StringLookup.zt(-1634809830) + ex.Message);
        if (ex.InnerException != null)
          log.Error(StringLookup.zt(-1634809805) + ex.InnerException.Message);
        else
          log.Error(StringLookup.zt(-1634809766));
        log.Error(StringLookup.zt(-1634809746) + ex.StackTrace);
      }

      this.Text = Settings1.Default.ApplicationDisplayName;
      // This renderer is what draws the Image stored in the panic items' Tag.
      this.trayMenu.Renderer = (ToolStripRenderer) new MainForm.ImageMenuRenderer();

      // Application.Exit does not return from the constructor, so every step below still runs.
      if (Settings1.Default.AllowUserToDisableRunOnStartup && args != null && args.Length != 0 && args[0].Contains(StringLookup.zt(-1634809455)) && !Settings1.Default.RunOnStartup)
        Application.Exit();

      // The monitor gets the current Windows user name and domain before it is passed to tx.
      MessageMonitorCXF messageMonitorCxf = new MessageMonitorCXF();
      messageMonitorCxf.Username = Environment.UserName;
      messageMonitorCxf.UserDomain = Environment.UserDomainName;
      this.tx(messageMonitorCxf);
      this.panicButtonManager = new PanicButtonManager(this.panicButton);
      if (this.showInSystemTray)
      {
        // The icon is added to components, so Dispose releases it along with the form.
        this.trayIcon = new NotifyIcon(this.components);
        this.trayIcon.Visible = true;
        this.trayIcon.ContextMenuStrip = this.trayMenu;
        this.trayIcon.Text = Settings1.Default.ApplicationDisplayName;
        this.screenSaverMenuItem.Enabled = false;
        this.screenSaverMenuItem.Visible = false;
        // All three panic items share one bitmap through their Tag. They have a fixed size of 48
        // by 300 with AutoSize off, which gives the renderer room for the image and the 12-point
        // text.
        Image panicImage = Resources2.GetBitmap10();
        ToolStripMenuItem toolStripMenuItem1 = new ToolStripMenuItem(Settings1.Default.PanicButtonText, null);
        toolStripMenuItem1.Tag = panicImage;
        toolStripMenuItem1.Click += new EventHandler(this.vo);
        toolStripMenuItem1.AutoSize = false;
        toolStripMenuItem1.Height = 48;
        toolStripMenuItem1.Width = 300;
        toolStripMenuItem1.ToolTipText = Settings1.Default.PanicButtonContextMenuText;
        ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem(Settings1.Default.PanicButton2Text, null)
        {
          Tag = panicImage
        };
        toolStripMenuItem2.Click += new EventHandler(this.vt);
        toolStripMenuItem2.AutoSize = false;
        toolStripMenuItem2.Height = 48;
        toolStripMenuItem2.Width = 300;
        toolStripMenuItem2.ToolTipText = Settings1.Default.PanicButton2ContextMenuText;
        ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem(Settings1.Default.PanicButton3Text, null)
        {
          Tag = panicImage
        };
        toolStripMenuItem3.Click += new EventHandler(this.vu);
        toolStripMenuItem3.AutoSize = false;
        toolStripMenuItem3.Height = 48;
        toolStripMenuItem3.Width = 300;
        toolStripMenuItem3.ToolTipText = Settings1.Default.PanicButton3ContextMenuText;

        // Outside test mode the menu is rebuilt in a fixed order: the enabled panic items,
        // menuItem22, menuItem1, the history block only when MaxHistoryItems > 0, menuItem18,
        // menuItem14, and then the optional run-on-startup and exit items.
        if (!Settings1.Default.TestMode)
        {
          this.trayMenu.Items.Clear();
          if (Settings1.Default.PanicButtonEnabled)
            this.trayMenu.Items.Add((ToolStripItem) toolStripMenuItem1);
          if (Settings1.Default.PanicButton2Enabled)
            this.trayMenu.Items.Add((ToolStripItem) toolStripMenuItem2);
          if (Settings1.Default.PanicButton3Enabled)
            this.trayMenu.Items.Add((ToolStripItem) toolStripMenuItem3);
          this.trayMenu.Items.Add((ToolStripItem) this.menuItem22);
          this.trayMenu.Items.Add((ToolStripItem) this.menuItem1);
          if (Settings1.Default.MaxHistoryItems > 0)
          {
            this.trayMenu.Items.Add((ToolStripItem) this.historySeparator);
            this.trayMenu.Items.Add((ToolStripItem) this.historyMenuItem);
            this.trayMenu.Items.Add((ToolStripItem) this.historyMenuItem2);
            this.trayMenu.Items.Add((ToolStripItem) this.historySeparatorEnd);
          }
          this.trayMenu.Items.Add((ToolStripItem) this.menuItem18);
          this.trayMenu.Items.Add((ToolStripItem) this.menuItem14);
          if (Settings1.Default.AllowUserToDisableRunOnStartup)
            this.trayMenu.Items.Add((ToolStripItem) this.runOnStartupMenuItem);
          if (Settings1.Default.AllowUserToExitTheApplication)
            this.trayMenu.Items.Add((ToolStripItem) this.exitMenuItem);
        }
        if (Settings1.Default._ManualRegistrationMode)
          this.registerMenuItem.Visible = true;
        // In test mode the existing items are kept and the panic items are inserted at fixed
        // indexes 0, 1 and 2. If panic 1 is disabled, panic 2 goes in at index 1, which places it
        // after the first existing item.
        if (Settings1.Default.TestMode)
        {
          if (Settings1.Default.PanicButtonEnabled)
            this.trayMenu.Items.Insert(0, (ToolStripItem) toolStripMenuItem1);
          if (Settings1.Default.PanicButton2Enabled)
            this.trayMenu.Items.Insert(1, (ToolStripItem) toolStripMenuItem2);
          if (Settings1.Default.PanicButton3Enabled)
            this.trayMenu.Items.Insert(2, (ToolStripItem) toolStripMenuItem3);
          this.menuItem15.Visible = false;
          this.menuItem15.Enabled = false;
          this.separator3.Visible = false;
          this.menuItem19.Visible = false;
          this.panicMenuItem.Visible = false;
          if (Settings1.Default.AllowUserToDisableScreenSaver)
          {
            this.screenSaverMenuItem.Enabled = true;
            this.screenSaverMenuItem.Visible = true;
          }
        }
        // This reduces to !SysTrayEnabled || !Enabled, so the item stays visible only when both
        // flags are true. Only in that case is the menu widened to 300 when it is narrower than
        // 242.
        if (!Settings1.Default.PanicButtonSysTrayEnabled || Settings1.Default.PanicButtonSysTrayEnabled && !Settings1.Default.PanicButtonEnabled)
        {
          toolStripMenuItem1.Visible = false;
          toolStripMenuItem1.Enabled = false;
        }
        else if (this.trayMenu.Width < 242)
          this.trayMenu.Width = 300;
        if (!Settings1.Default.PanicButton2SysTrayEnabled || Settings1.Default.PanicButton2SysTrayEnabled && !Settings1.Default.PanicButton2Enabled)
        {
          toolStripMenuItem2.Visible = false;
          toolStripMenuItem2.Enabled = false;
        }
        if (!Settings1.Default.PanicButton3SysTrayEnabled || Settings1.Default.PanicButton3SysTrayEnabled && !Settings1.Default.PanicButton3Enabled)
        {
          toolStripMenuItem3.Visible = false;
          toolStripMenuItem3.Enabled = false;
        }
        this.ua();
      }
      // The controller is always created, but it is only initialized when serial control is
      // enabled.
      this.serialDeviceController = new SerialDeviceController(this.serialPort);
      if (Settings1.Default.SerialDevice_ControlEnabled)
        this.serialDeviceController.Initialize();
      // This is a Windows Forms timer, so tx runs on the UI thread every 500 ms and never overlaps
      // other UI work.
      this.pollTimer = new Timer();
      this.pollTimer.Tick += new EventHandler(this.tx);
      this.pollTimer.Interval = 500;
      this.pollTimer.Enabled = true;
      this.ue();
      try
      {
        // If this throws, a warning is logged and the default true is kept.
        this.registryToggleEnabled = RegistryToggle.IsEnabled();
        log.Info(StringLookup.zt(-1634809410) + this.registryToggleEnabled.ToString());
      }
      catch (Exception ex)
      {
        log.Warn(StringLookup.zt(-1634809430) + ex.Message);
      }
      this.ul();
      // tx is called once for each enabled panic button number, from 1 to 3.
      if (Settings1.Default.PanicButtonEnabled)
        this.tx(1);
      if (Settings1.Default.PanicButton2Enabled)
        this.tx(2);
      if (Settings1.Default.PanicButton3Enabled)
        this.tx(3);
      // A value of 0 or below leaves the window where Windows placed it.
      if (Settings1.Default.ShowOnMonitor > 0)
        FormCommonCode.showOnMonitor(Settings1.Default.ShowOnMonitor, this);
      this.ignoreAapFile = Settings1.Default.IgnoreAAPFile;
    }
    catch (Exception ex)
    {
      // The inner message becomes empty when there is no inner exception, so the log and message
      // box still build.
      string innerMessage = ex.InnerException != null ? ex.InnerException.Message : string.Empty;
      log.Info(StringLookup.zt(-1634809345) + ex.Message + StringLookup.zt(-1634809585) + innerMessage);
      log.Info(StringLookup.zt(-1634809560) + ex.GetType().ToString());
      log.Info(StringLookup.zt(-1634809746) + ex.StackTrace);
      MessageBox.Show(StringLookup.zt(-1634809563) + ex.Message + StringLookup.zt(-1634806133) + innerMessage + StringLookup.zt(-1634806087) + ex.StackTrace);
    }
  }

  public static string AssemblyDirectory
  {
      get
      {
          UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
          return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
      }
  }

  protected override void Dispose(bool disposing)
  {
      // components holds the tray icon and the other designer parts, so disposing it releases them
      // before the base form is disposed.
      if (disposing && this.components != null)
          this.components.Dispose();
      base.Dispose(disposing);
  }

  /// <summary>
  /// The static constructor runs once, before the first use of the type, and sets initialized. The
  /// protected constructor means only subclasses can be instantiated.
  /// </summary>
  public abstract class SingletonBase
  {
    private static bool initialized;

    static SingletonBase()
    {
      initialized = true;
    }

    protected SingletonBase()
    {
    }
  }

  /// <summary>
  /// Items with an Image in their Tag get the image at x = 25 and their text redrawn in 12 points.
  /// All other items use the default drawing.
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
      }
      else
      {
        // The image is a square whose side is the content height minus twice the padding, and
        // never less than 1. For a content height of 44 it is 42 pixels, drawn one pixel below the
        // top.
        e.Graphics.DrawImage(image, 25, e.Item.ContentRectangle.Top + this.padding, Math.Max(1, e.Item.ContentRectangle.Height - this.padding * 2), Math.Max(1, e.Item.ContentRectangle.Height - this.padding * 2));
        // Text starts at content left + 25 + the item's full height, so it clears the image. It
        // sits 10 pixels lower to centre it in the 48-pixel items.
        Rectangle layoutRectangle = new Rectangle(e.Item.ContentRectangle.Left + 25 + e.Item.Bounds.Height, e.Item.ContentRectangle.Top + 10, e.TextRectangle.Width, e.TextRectangle.Height);
        // The font and brush made here are disposed once the text is drawn.
        using (Font font = new Font(e.TextFont.Name, 12f, FontStyle.Regular))
        using (SolidBrush brush = new SolidBrush(e.TextColor))
          e.Graphics.DrawString(e.Text, font, brush, layoutRectangle);
      }
    }

    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
      if (!e.Item.Selected)
      {
        base.OnRenderMenuItemBackground(e);
      }
      else
      {
        // Only the three named items get the custom highlight: a beige fill, a black outline, and
        // a bitmap stretched over the whole item. Any other selected item falls back to the
        // default background.
        if (e.Item.Name == StringLookup.zt(-1634808583) || e.Item.Name == StringLookup.zt(-1634808804) || e.Item.Name == StringLookup.zt(-1634808784))
        {
          Image selectedImage = Resources2.GetBitmap20();
          Rectangle rectangle = new Rectangle(Point.Empty, e.Item.Size);
          e.Graphics.FillRectangle(Brushes.Beige, rectangle);
          // The outline is inset to x = 1 with width - 2 and height - 1, so its right and bottom
          // edges stay inside the item.
          e.Graphics.DrawRectangle(Pens.Black, 1, 0, rectangle.Width - 2, rectangle.Height - 1);
          e.Graphics.DrawImage(selectedImage, 1, 0, e.Item.Width, e.Item.Height);
          return;
        }
        base.OnRenderMenuItemBackground(e);
      }
    }
  }

  /// <summary>
  /// Works like ImageMenuRenderer but uses padding 2 and places the image after a gap of one item
  /// height. It draws the text in the item's own font.
  /// </summary>
  public sealed class TaggedImageRenderer : ToolStripProfessionalRenderer
  {
    private int padding = 2;

    public TaggedImageRenderer()
    {
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      Image image = e.Item.Tag as Image;
      if (image == null)
      {
        base.OnRenderItemText(e);
      }
      else
      {
        // For a 24-pixel item with a 20-pixel content area, the image is 16 pixels square at
        // content left + 26.
        e.Graphics.DrawImage(image, e.Item.ContentRectangle.Left + e.Item.Bounds.Height + this.padding, e.Item.ContentRectangle.Top + this.padding, Math.Max(1, e.Item.ContentRectangle.Height - this.padding * 2), Math.Max(1, e.Item.ContentRectangle.Height - this.padding * 2));
        // Text starts two item heights from the content's left edge, just past the image.
        Rectangle layoutRectangle = new Rectangle(e.Item.ContentRectangle.Left + e.Item.Bounds.Height * 2, e.Item.ContentRectangle.Top + 1, e.TextRectangle.Width, e.TextRectangle.Height);
        using (SolidBrush brush = new SolidBrush(e.TextColor))
          e.Graphics.DrawString(e.Text, e.TextFont, brush, layoutRectangle);
      }
    }
  }
}
