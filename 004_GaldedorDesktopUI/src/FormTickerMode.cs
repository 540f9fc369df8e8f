/*
 * Shows a text ticker as a borderless WinForms window on a chosen monitor, built on the TickerForm
 * base. The host sets the public properties first and then calls MyShow. MyShow sizes the font
 * from the height, places and docks the window, and turns PlainText into ticker items, with any
 * found URLs becoming clickable items. It then starts a one-shot timer that begins scrolling two
 * seconds later. Activation, deactivation and dismiss keys adjust opacity or raise the base
 * Dismissed event while the window is up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ticker;
using log4net;
using BR.AutoScaling;
using System.Text.RegularExpressions;

namespace Galdedor.DesktopUI
{
    public class FormTickerMode : Ticker.TickerForm
    {
        private FormCommonCode.Corner displayCorner;
        private bool scrollMode;
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private bool dockAllowed = true;
        private String clientWidth = "25%";
        private String clientHeight = "5%";
        /// <summary>
        /// Pixel height that MyShow uses to size the font. It stays at 50 until the ClientHeight
        /// setter runs, because the "5%" default above is never converted on its own.
        /// </summary>
        private int clientHeightUsed = 50;
        private String plainText = "Ticker";
        private String pictureUrl;
        private System.Drawing.Color BackgroundColor = System.Drawing.Color.Gold;
        private System.Drawing.Color ForegroundColor = System.Drawing.Color.Black;
        private bool reduceOpacityIfNotActive = true;
        private string subjectText = string.Empty;
        private bool showDismissButton = true;
        private int scrollSpeed = 2;
        private bool isScreenLocked = false;
        private bool stealFocusOnActivation = true;
        /// <summary>
        /// Only values above zero pick a monitor; the default of -1 leaves the choice to the screen
        /// device name or the primary screen.
        /// </summary>
        private int showOnMonitor = -1;
        private string httpsProtocols;
        private bool isAppRunsAsService;
        private string dismissKeys;

        /// <summary>
        /// The window starts hidden. Activation, a click or gaining focus all restore full opacity,
        /// undoing any dimming from form_Deactivate.
        /// </summary>
        public FormTickerMode()
            : base()
        {
            this.Visible = false;
            this.Activated += new EventHandler(form_Activated);
            this.Click += new EventHandler(form_Activated);
            this.Enter += new EventHandler(form_Activated);
            // One-shot delay: MyShow enables the timer and the first tick turns itself off before
            // starting the scroll. Scrolling therefore starts 2000 ms after the items are built.
            timer1.Interval = 2000; timer1.Tick += new EventHandler(timer1_Tick);
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.TimerScrollEnabled = true;
        }

        /// <summary>
        /// When focus stealing is off, the window is shown without taking focus from the active
        /// application.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                if (!StealFocusOnActivation)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Dismiss keys are checked before normal command-key handling. A matching key is consumed
        /// (returns true) so it never reaches the base form. DismissKeys is filled only in MyShow,
        /// so before that call no key dismisses the ticker.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!String.IsNullOrEmpty(this.DismissKeys))
            {
                logger.Debug("keyData: " + keyData.ToString());
                // Comma-separated list; the first matching entry wins.
                foreach (String x in this.DismissKeys.Split(','))
                {
                    // Matching is by whole name within the Keys text, so an entry "A" also fires on "A,
                    // Control". An empty entry, as left by a trailing comma, matches no key.
                    if (FormCommonCode.IsDismissKey(keyData, x))
                    {
                        logger.Info("keyData: " + keyData.ToString() + "' was pressed");
                        this.OnDismissed(EventArgs.Empty);
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The window reads this style when its handle is created, so StealFocusOnActivation must
        /// be set before the handle exists for the no-activate style to take effect.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                if (!StealFocusOnActivation)
                {
                    CreateParams result = base.CreateParams;
                    result.ExStyle |= 0x08000080; //WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW
                    return result;
                }
                else
                    return base.CreateParams;
            }
        }

        /// <summary>
        /// The order matters: the font must come from clientHeightUsed, the location needs the
        /// final Width, and the items are rebuilt from scratch. The scroll timer starts last.
        /// </summary>
        public void MyShow(string screenDeviceName)
        {
            this.ScrollDistance = this.ScrollSpeed;

            // Copies the configured list into the base property that ProcessCmdKey reads.
            this.DismissKeys = this.tDismissKeys;

            System.Drawing.FontFamily fontFamily = System.Drawing.FontFamily.GenericSansSerif;
            this.SetControlColors(this.TextForegroundColor, this.TextBackgroundColor);

            Bitmap img = null;
            // A throwaway 10-point font is used only to measure. The resulting size targets 90% of
            // clientHeightUsed, so the default of 50 becomes Convert.ToInt32(45.0) = 45 pixels,
            // leaving a margin around the text.
            System.Drawing.Font tmpFont = new System.Drawing.Font(fontFamily, 10);
            int specFontSize;
            using (Graphics g = this.CreateGraphics())
            {
                specFontSize = ScalingUtils.getFontSizeForPixelHeight(g, tmpFont, Convert.ToInt32(this.clientHeightUsed * 0.90), 6, 60);
            }
            tmpFont.Dispose();
            this.TickerFont = new System.Drawing.Font(fontFamily, specFontSize);

            // Falls back to the primary screen when no device name matches. An explicit
            // ShowOnMonitor above zero then overrides both.
            Screen screen = Array.Find(Screen.AllScreens, s => s.DeviceName == screenDeviceName) ?? Screen.PrimaryScreen;
            if (this.ShowOnMonitor > 0)
            {
                screen = FormCommonCode.showOnMonitor(this.ShowOnMonitor, this);
            }
            Rectangle wa = screen.WorkingArea;
            logger.Debug("Screen: original bounds.width: " + screen.Bounds.Width.ToString() + ", original bounds.height: " + screen.Bounds.Height.ToString());
            logger.Debug("Screen. wa width: " + wa.Width.ToString() + ", wa height: " + wa.Height.ToString());
            // The screen's full bounds are used only when both working-area dimensions are
            // non-positive. A working area with one valid dimension is kept as is.
            if (wa.Width <= 0 && wa.Height <= 0)
            {
                logger.Debug("Screen: original bounds used.");
                wa = screen.Bounds;
                logger.Debug("Screen: offset bounds. width: " + wa.Width.ToString() + ", height: " + wa.Height.ToString());
            }
            // Must be computed before docking, which can change the size. "Full width" means an
            // exact pixel match with the working area, as ClientWidth "100%" would give.
            bool isFullScreenWidth = wa.Width == this.Width;

            switch (DisplayCorner)
            {
                case FormCommonCode.Corner.Center:
                    // Example: working area 1920x1040 at the origin and form 480x50 gives (720,
                    // 495). The default branch covers BottomRight and any other corner value,
                    // placing the window at the bottom right.
                    this.Location = new System.Drawing.Point(wa.Left + (wa.Width - this.Width) / 2, wa.Top + (wa.Height - this.Height) / 2);
                    break;
                case FormCommonCode.Corner.TopLeft:
                    this.Location = new System.Drawing.Point(wa.Left, wa.Top);
                    break;
                case FormCommonCode.Corner.TopRight:
                    this.Location = new System.Drawing.Point(wa.Right - this.Width, wa.Top);
                    break;
                case FormCommonCode.Corner.BottomLeft:
                    this.Location = new System.Drawing.Point(wa.Left, wa.Bottom - this.Height);
                    break;
                default:
                    this.Location = new System.Drawing.Point(wa.Right - this.Width, wa.Bottom - this.Height);
                    break;
            }

            // Docking happens only for full-width windows that may dock and are not on a locked
            // screen. Center never docks, TopLeft and TopRight dock to the top, and every other
            // corner docks to the bottom.
            if (isFullScreenWidth && this.DockAllowed && !this.IsScreenLocked)
            {
                if (!this.DisplayCorner.Equals(FormCommonCode.Corner.Center))
                {
                    if (!this.DisplayCorner.Equals(FormCommonCode.Corner.TopLeft))
                    {
                        if (!this.DisplayCorner.Equals(FormCommonCode.Corner.TopRight))
                        {
                            this.Dock = DockStyle.Bottom;
                        }
                        else
                        {
                            this.Dock = DockStyle.Top;
                        }
                    }
                    else
                    {
                        this.Dock = DockStyle.Top;
                    }
                }
            }
            this.DockFloat = false;
            // A window that may not dock can be dragged instead. A locked screen overrides this
            // below and pins the window.
            if (!this.DockAllowed)
            {
                this.AllowUserToMove = true;
            }
            if (this.IsScreenLocked)
            {
                this.IsScreenLockedTickerForm = this.IsScreenLocked;
                this.AllowUserToMove = false;
            }

            // Minimize/maximize buttons are always present; Close is added only when the base form
            // allows closing.
            TickerForm.Buttons buttons = Ticker.TickerForm.Buttons.MaximizeMinimize;
            if (this.AllowUserToClose)
            {
                buttons = buttons | Ticker.TickerForm.Buttons.Close;
            }
            this.VisibleButtons = buttons;

            // Items are cleared so that calling MyShow again replaces the content rather than
            // adding to it.
            this.TickerItems.Clear();
            TickerItem item = null;
            List<String> links = new List<string>();

            // On a locked screen or when running as a service, no links are extracted. The links
            // list stays empty, and the text falls through to the single plain item below.
            if (this.IsScreenLocked || this.IsAppRunsAsService)  // Only rtf as PlainText.
            {
                logger.Info("HtmlTickerAppController, Only rtf as PlainText.");
            }
            else
            {
                // Matches "http" followed by any run of non-whitespace, so both http and https
                // URLs are captured up to the next space or line break.
                string pattern = @"(http[^\s]+)";
                RegexOptions options = RegexOptions.Singleline;
                Regex regex = new Regex(pattern, options);
                Match match = default(Match);

                foreach (Match m in regex.Matches(this.PlainText))
                {
                    match = m;
                    if (match.Success)
                    {
                        string l = String.Empty;
                        try
                        {
                            l = match.Groups[1].Value;
                            links.Add(l);
                        }
                        catch
                        {
                            logger.Warn("PlainText is not a valid URL: " + l);
                        }
                    }
                }
            }

            {
                // The image item, if any, goes first so it scrolls ahead of the text. A failed or
                // null load is only logged, and the text items are still built.
                try	// Add Image, if available
                {
                    if (!String.IsNullOrEmpty(this.PictureUrl))
                    {
                        logger.Info("PictureUrl: " + this.PictureUrl);
                        img = FormCommonCode.LoadPicture(this.PictureUrl, this.HttpsProtocols, this.IsScreenLocked);
                        if (img != null)
                        {
                            item = new TickerItem();
                            item.Image = img;
                            this.TickerItems.Add(item);
                        }
                        else
                        {
                            logger.Error("Image not loaded");
                        }
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Error, while loading image", e);
                }
                
                // How many links were found picks the layout: none gives one plain item, exactly
                // one makes the whole text a single clickable item, and more than one splits the
                // text into words.
                if (links.Count > 0)
                {
                    if (links.Count > 1)
                    {
                        // The text is split on single spaces only, so words joined by a line break
                        // stay together. Consecutive spaces produce items with empty text.
                        foreach (string word in this.PlainText.Split(' '))
                        {
                            // A word counts as a link if it contains a plain or percent-encoded
                            // http scheme, or the encoded temp-folder sequence.
                            if (word.ToLower().IndexOf("http://") >= 0 ||
                                word.ToLower().IndexOf("https://") >= 0 ||
                                word.ToLower().IndexOf("http%3a%2f%2f") >= 0 ||
                                word.ToLower().IndexOf("%5ctemp%5c") >= 0)
                            {
                                String w = word;
                                item = new TickerItem();
                                try
                                {
                                    if (word.ToLower().StartsWith("file://"))
                                    {
                                        w = "http://" + word;
                                    }
                                    item.Title = w;
                                    item.Summary = "hyperlink - " + word;
                                    // If the Uri constructor throws, the item is still added with
                                    // its title and summary but no Link, so it shows as plain
                                    // text.
                                    Uri link = new Uri(w);
                                    item.Link = link;
                                }
                                catch
                                {
                                    logger.Warn("PlainText is not a valid URL: " + word);
                                }
                                this.TickerItems.Add(item);
                            }
                            else
                            {
                                item = new TickerItem();
                                item.Summary = word;
                                item.Title = word;
                                this.TickerItems.Add(item);
                            }
                        }
                    }
                    else
                    {
                        item = new TickerItem();
                        try
                        {
                            // With a single link the whole text stays one item. Only its Link
                            // comes from the URL, and a Uri failure leaves the item unlinked.
                            string u = links[0];
                            if (u.ToLower().StartsWith("file://"))
                            {
                                u = "http://" + u;
                            }
                            Uri link = new Uri(u);
                            item.Link = link;
                        }
                        catch
                        {
                            logger.Warn("Link is not valid! Using PlainText as URL ...");
                        }
                        item.Summary = this.PlainText;
                        item.Title = this.PlainText;
                        this.TickerItems.Add(item);
                    }
                }
                else
                {
                    item = new TickerItem();
                    item.Summary = this.PlainText;
                    item.Title = this.PlainText;
                    this.TickerItems.Add(item);
                }

                // Starts the two-second delay; timer1_Tick then enables scrolling.
                timer1.Enabled = true;
            }
        }

        void form_Activated(object sender, EventArgs e)
        {
            this.Opacity = 1;
            Console.WriteLine("activated");
        }
        /// <summary>
        /// The deactivate handler is attached only by the ReduceOpacityIfNotActive setter. Because
        /// it re-checks the flag, setting the flag to false later stops the dimming.
        /// </summary>
        void form_Deactivate(object sender, EventArgs e)
        {
            if (this.ReduceOpacityIfNotActive)
            {
                this.Opacity = 0.7;
            }
        }

        public Boolean DockAllowed
        {
            get
            {
                return dockAllowed;
            }

            set
            {
                dockAllowed = value;
            }
        }

        public FormCommonCode.Corner DisplayCorner
        {
            get
            {
                return displayCorner;
            }

            set
            {
                displayCorner = value;
            }
        }
        
        /// <summary>
        /// Write-only. Width is set at once from the primary screen's working area, or from the
        /// ShowOnMonitor screen. ShowOnMonitor must therefore be set first to size against the
        /// right monitor. The value 375 is passed through to ClientSizeHelper unchanged.
        /// </summary>
        public String ClientWidth
        {
            set
            {
                this.clientWidth = value;
                System.Windows.Forms.Screen screen = Screen.PrimaryScreen;
                if (this.ShowOnMonitor > 0)
                {
                    screen = FormCommonCode.showOnMonitor(this.ShowOnMonitor, this);
                }
                this.Width = FormCommonCode.ClientSizeHelper(this.clientWidth, screen.WorkingArea.Width, 375);
            }
        }

        /// <summary>
        /// Write-only. It only records the pixel height for MyShow's font sizing, using the working
        /// area of the screen the form is currently on. The form's Height is not changed here.
        /// </summary>
        public String ClientHeight
        {
            set
            {
                this.clientHeight = value;
                this.clientHeightUsed = FormCommonCode.ClientSizeHelper(this.clientHeight, Screen.GetWorkingArea(this).Height, 25);
            }
        }

        public bool ScrollMode
        {
            get
            {
                return scrollMode;
            }

            set
            {
                scrollMode = value;
            }
        }

        public String PlainText
        {
            get
            {
                return this.plainText;
            }

            // A null value throws at the first Replace call.
            set
            {
                string lineBreak = "\n";
                // Real CRLF pairs and the literal escape texts \r\n and \n all become a single LF.
                // The escaped pair is replaced before the lone \n, so "a\\r\\nb" becomes "a\nb"
                // rather than keeping a stray "\r".
                string t = value.Replace("\r\n", lineBreak).Replace("\\r\\n", lineBreak).Replace("\\n", lineBreak);
                this.plainText = t;
            }
        }

        public System.Drawing.Color TextBackgroundColor
        {
            get
            {
                return this.BackgroundColor;
            }

            set
            {
                this.BackgroundColor = value;
            }
        }

        public System.Drawing.Color TextForegroundColor
        {
            get
            {
                return this.ForegroundColor;
            }

            set
            {
                this.ForegroundColor = value;
            }
        }

        public String PictureUrl
        {
            get
            {
                return this.pictureUrl;
            }

            set
            {
                // The stored URL is the result of ReplaceResourcePaths, so the getter may return a
                // value different from the one assigned.
                this.pictureUrl = HtmlTemplateValidator.ReplaceResourcePaths(value, false);
            }
        }

        public Boolean ReduceOpacityIfNotActive
        {
            get
            {
                return this.reduceOpacityIfNotActive;
            }

            // Each assignment of true attaches another pair of Deactivate/Leave handlers.
            // Assigning false detaches nothing and only turns off the check inside
            // form_Deactivate.
            set
            {
                this.reduceOpacityIfNotActive = value;
                if (this.reduceOpacityIfNotActive)
                {
                    this.Deactivate += new EventHandler(form_Deactivate);
                    this.Leave += new EventHandler(form_Deactivate);
                }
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
                this.subjectText = value;
            }
        }

        public bool ShowDismissButton
        {
            get
            {
                return this.showDismissButton;
            }

            // The button layout is applied immediately, not deferred to MyShow.
            set
            {
                this.showDismissButton = value;
                this.SetButtonLayout(this.showDismissButton);
            }
        }

        /// <summary>
        /// Read only when MyShow runs, where it becomes the base ScrollDistance. Changing it
        /// afterwards has no effect until MyShow is called again.
        /// </summary>
        public int ScrollSpeed
        {
            get
            {
                return this.scrollSpeed;
            }

            set
            {
                this.scrollSpeed = value;
            }
        }

        /// <summary>
        /// Affects several steps of MyShow: it blocks docking and moving, skips link extraction,
        /// and is passed to the picture loader.
        /// </summary>
        public bool IsScreenLocked
        {
            get
            {
                return this.isScreenLocked;
            }

            set
            {
                this.isScreenLocked = value;
            }
        }

        /// <summary>
        /// Read by both ShowWithoutActivation and CreateParams. A false value makes the ticker
        /// appear without focus and without a taskbar entry.
        /// </summary>
        public bool StealFocusOnActivation
        {
            get
            {
                return this.stealFocusOnActivation;
            }

            set
            {
                this.stealFocusOnActivation = value;
            }
        }

        public int ShowOnMonitor
        {
            get
            {
                return this.showOnMonitor;
            }

            set
            {
                this.showOnMonitor = value;
            }
        }

        /// <summary>
        /// Passed unchanged to the picture loader when PictureUrl is set.
        /// </summary>
        public string HttpsProtocols
        {
            get
            {
                return this.httpsProtocols;
            }

            set
            {
                this.httpsProtocols = value;
            }
        }

        public bool IsAppRunsAsService
        {
            get
            {
                return this.isAppRunsAsService;
            }

            set
            {
                this.isAppRunsAsService = value;
            }
        }

        public string LanguageCulture { get; set; }

        /// <summary>
        /// The monitor for display
        /// </summary>
        public Screen TargetedScreen { get; set; }

        /// <summary>
        /// Source list for dismiss keys. MyShow copies it into DismissKeys, which ProcessCmdKey
        /// checks.
        /// </summary>
        public string tDismissKeys
        {
            get
            {
                return this.dismissKeys;
            }

            set
            {
                this.dismissKeys = value;
            }
        }
    }
}
