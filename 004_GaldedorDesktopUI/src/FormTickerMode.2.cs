/*
 * Configures and shows a scrolling ticker window built on TickerForm. Callers set the properties
 * first, then call MyShow, which sizes the font from the configured height, places the window on a
 * chosen corner of a monitor's working area, docks it when it spans the full width, and fills
 * TickerItems from PlainText and an optional picture. Scrolling is switched on only when a
 * two-second timer fires after MyShow. The constructor flag decides whether the window takes focus
 * or stays inactive, and opacity drops to 0.7 on deactivation and returns to 1.0 on activation,
 * click or enter.
 */
#pragma warning disable CS1591
#pragma warning restore CS1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galdedor.Core.Exceptions;
using log4net;
using Ticker;

namespace Galdedor.DesktopUI
{
    public class FormTickerMode : TickerForm
    {
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool _allowFocus = true;
        /// <summary>
        /// One-shot delay: started at the end of MyShow and turned off by its first tick.
        /// </summary>
        private Timer ScrollDelayTimer = new Timer();

        /// <summary>
        /// The focus flag is read later by CreateParams, ShowWithoutActivation, Load and
        /// resetTimer; Activated, Click and Enter all restore full opacity.
        /// </summary>
        public FormTickerMode(bool sStealFocusOnActivation)
        {
            Visible = false;
            this._allowFocus = sStealFocusOnActivation;
            this.Activated += FormTickMode_StealFocus;
            this.Click += FormTickMode_StealFocus;
            this.Enter += FormTickMode_StealFocus;
            this.Load += FormTickerMode_Load;
            ScrollDelayTimer.Interval = 2000;
            ScrollDelayTimer.Tick += ScrollDelayTimer_Tick;
        }

        /// <summary>
        /// Turns itself off first, so scrolling is enabled once, 2000 ms after MyShow.
        /// </summary>
        private void ScrollDelayTimer_Tick(object sender, EventArgs e)
        {
            ScrollDelayTimer.Enabled = false;
            TimerScrollEnabled = true;
        }

        /// <summary>
        /// True only when focus is not allowed, so the form appears without becoming the active
        /// window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            
            get { 
            if (!_allowFocus)
            {
                return true;
            }
            else
            {
                return false;
            }
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                if(!this._allowFocus)
                {
                    CreateParams createParams = base.CreateParams;
                    // When focus is not allowed, two extended style bits are added to the window's
                    // create parameters; with focus allowed the base parameters are used
                    // unchanged.
                    createParams.ExStyle |= 0x08000000 | 0x00000080;
                    return createParams;
                }
                else
                {
                    return base.CreateParams;
                }
            }
        }

        /// <summary>
        /// Reads all the configured properties once, so they must be set before this call. The font
        /// is fitted to 90% of mClientHeightPixels, e.g. the default 50 gives a 45-pixel target,
        /// with 6 and 60 passed as the remaining arguments.
        /// </summary>
        public void MyShow()
        {
            base.ScrollDistance = ScrollSpeed;            
            System.Drawing.FontFamily family = System.Drawing.FontFamily.GenericSansSerif;
            SetControlColors(this.TextForegroundColor, this.TextBackgroundColor);
            int fontSize;
            using (Font testFont = new Font(family, 10))
            using (Graphics graphics = this.CreateGraphics())
            {
                fontSize = BR.AutoScaling.ScalingUtils.getFontSizeForPixelHeight(graphics, testFont, Convert.ToInt32(mClientHeightPixels * 0.90d), 6, 60);
            }
            base.TickerFont = new Font(family, fontSize);            
            // ShowOnMonitor at zero or below (default -1) keeps the primary screen; a positive
            // value hands selection to FormCommonCode.showOnMonitor.
            Screen activeScreen = Screen.PrimaryScreen;
            if (ShowOnMonitor > 0)
            {
                activeScreen = FormCommonCode.showOnMonitor(ShowOnMonitor, this);
            }
            
            Rectangle surface = activeScreen.WorkingArea;
            // Docking is considered only when the form is exactly as wide as the working area.
            bool applyDock = (surface.Width == this.Width);
            switch (this.DisplayCorner)
            {
                case FormCommonCode.Corner.Center:
                    // Example: a 1920x1040 working area at 0,0 with a 653x50 form gives a location
                    // of 633,495.
                    this.Location = new Point(surface.Left + (surface.Width - this.Width) / 2, surface.Top + (surface.Height - this.Height) / 2);
                    break;
                case FormCommonCode.Corner.TopLeft:
                    this.Location = new Point(surface.Left, surface.Top);
                    break;
                case FormCommonCode.Corner.TopRight:
                    this.Location = new Point(surface.Right - this.Width, surface.Top);
                    break;
                case FormCommonCode.Corner.BottomLeft:
                    this.Location = new Point(surface.Left, surface.Bottom - this.Height);
                    break;
                case FormCommonCode.Corner.BottomRight:
                default:
                    this.Location = new Point(surface.Right - this.Width, surface.Bottom - this.Height);
                    break;
            }

            // Top corners dock to the top edge and all others except Center to the bottom; nothing
            // docks while IsScreenLocked is true.
            if (applyDock && DockAllowed && !IsScreenLocked)
            {
                switch (this.DisplayCorner)
                {
                    case FormCommonCode.Corner.Center:
                        //ignore center
                        break;
                    case FormCommonCode.Corner.TopLeft:
                    case FormCommonCode.Corner.TopRight:
                        this.Dock = DockStyle.Top;
                        break;
                    default:
                        this.Dock = DockStyle.Bottom;
                        break;
                }
            }

            this.DockFloat = false;
            // With docking turned off, the user may drag the ticker instead.
            if (DockAllowed == false)
            {
                this.AllowUserToMove = true;
            }
            // The options menu button is always shown; Close is added only when the user may close
            // the ticker.
            Buttons buttons = Buttons.OptionsMenu;
            if (this.AllowUserToClose)
            {
                buttons |= Buttons.Close;
            }
            this.VisibleButtons = buttons;
            this.TickerItems.Clear();
            TickerItem item = null;
          
            List<string> urls = new List<string>();
        
            // The regex only counts URLs in PlainText; the items themselves are built from a split
            // on spaces below, where a simpler substring test decides what becomes a link.
            string urlRegex = @"\b(?:https?://)?(?:(?i:[a-z]+\.)+[a-z]{2,}|\d{2,3}(?:\.\d{2,3}){3})(?::\d+)?(?>/(?:[a-z0-9$\-_@.&#+!*'()$,""]|%[0-9a-f]{2})*)*(?:\?(?:[a-z0-9-_]+(?:=[^# ]*)?)(?:&[a-z0-9-_]+(?:=[^# ]*)?)*)?(?:#[a-z][a-z0-9-_]*)?\b";
            RegexOptions options = ((RegexOptions.Singleline));
            Regex urlRegx = new Regex(urlRegex, options);
            foreach (Match matcher in urlRegx.Matches(this.PlainText))
            {
                if (matcher.Success)
                {
                    string foundUrl = string.Empty;
                    try
                    {
                        foundUrl = matcher.Value;
                        urls.Add(foundUrl);

                    }
                    catch
                    {
                        _logger.Warn("Potentially Malformed Url: " + foundUrl);
                    }

                }
            }



            // Display a picture
            try
            {
                // The picture item is added first, so it scrolls ahead of the text; it is added
                // even when LoadPicture returns null, leaving an item with no image.
                if (!string.IsNullOrEmpty(this.PictureUrl))
                {
                    Image image = FormCommonCode.LoadPicture(this.PictureUrl);
                    item = new TickerItem();
                    if (image != null)
                    {
                        item.Image = image;
                    }
                    this.TickerItems.Add(item);
                }
            }

            catch (System.Exception ex)
            {
                _logger.Error("Error with picture url value", ex);
            }

            if (urls.Count > 0)
            {

                // With two or more URLs, each space-separated word becomes its own item: words
                // containing http, www or ftp in any case get a link, others stay plain text.
                if (urls.Count > 1)
                {

                    foreach (string word in PlainText.Split(new char[] { ' ' }))
                    {
                        if ((word.ToLower().IndexOf("http") >= 0) || (word.ToLower().IndexOf("www") >= 0) || (word.ToLower().IndexOf("ftp") >= 0))
                        {
                            string s = word;
                            item = new TickerItem();
                            try
                            {
                                if (word.ToLower().StartsWith("www"))
                                {
                                    s = "http://" + word;
                                }
                                item.Title = s;
                                item.Summary = "Click to see more: " + word;
                                // If Uri rejects the text, the item is still added with its title
                                // and summary but no link.
                                Uri link = new Uri(s);
                                item.Link = link;
                            }
                            catch
                            {
                                _logger.Warn("Potentially Malformed Url: " + word);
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
                    // With exactly one URL, the whole text stays a single item that links to that
                    // URL.
                    item = new TickerItem();
                    
                    try
                    {
                        string url = urls[0];
                        if (url.ToLower().StartsWith("www"))
                        {
                            url = "http://" + url;
                        }
                        Uri link = new Uri(url);
                        item.Link = link;
                    }
                    catch
                    {
                        _logger.Warn("Potentially Malformed Url: ");
                    }
                    item.Summary = this.PlainText;
                    item.Title = this.PlainText;
                    this.TickerItems.Add(item);
                }
            }
            else
            {
                // No URL found: one plain item carrying the full text.
                item = new TickerItem();
                item.Summary = this.PlainText;
                item.Title = this.PlainText;
                this.TickerItems.Add(item);
            }
            // Scrolling starts only when this timer first fires, two seconds later.
            ScrollDelayTimer.Enabled = true;
        }
        /// <summary>
        /// With focus allowed the form is made topmost and activated on load; otherwise it is
        /// explicitly not topmost.
        /// </summary>
        private void FormTickerMode_Load(object sender, EventArgs e)
        {
            if (this._allowFocus)
            {
                this.TopLevel = true;
                this.TopMost = true;
                this.Activate();
            }
            else
            {
                this.TopMost = false;
            }
        }

        private void FormTickMode_StealFocus(object sender, EventArgs e)
        {
            // Any activation, click or enter restores full opacity, undoing
            // FormTickMode_LoseFocus.
            base.Opacity = 1.0d;
            Console.WriteLine("FormTicker Clicked, Activated or Entered");
        }

        private void FormTickMode_LoseFocus(object sender, EventArgs e)
        {
            // The flag is checked when the event fires, so setting ReduceOpacityIfNotActive to
            // false later stops the dimming even though the handler stays attached.
            if (this.ReduceOpacityIfNotActive)
            {
                base.Opacity = 0.7d;
            }
        }
        /// <summary>
        /// Repeats the focus handling from FormTickerMode_Load.
        /// </summary>
        private void resetTimer()
        {
            _logger.Debug("AppActivate AlertPopup : " + _allowFocus.ToString());
            if (this._allowFocus)
            {
                this.TopLevel = true;
                this.TopMost = true;
                this.Activate();
            }
            else
            {
                this.TopMost = false;
            }
        }
        bool _dockAllowed = true;
        public bool DockAllowed
        {
            get
            {
                return _dockAllowed;
            }
            set
            {
                _dockAllowed = value;
            }
        }
        FormCommonCode.Corner lDisplayCorner;
        public FormCommonCode.Corner DisplayCorner
        {
            get
            {
                return lDisplayCorner;
            }
            set
            {
                lDisplayCorner = value;
            }
        }
        string mClientWidth = "34%";
        public string ClientWidth
        {
            set
            {
                mClientWidth = value;
                // Width is applied at once, from the working area of the screen the form is on at
                // the time of the assignment.
                base.Width = (FormCommonCode.ClientSizeHelper(mClientWidth, Screen.GetWorkingArea(this).Width, 375));
            }
        }
        string mClientHeight = "15%";
        int mClientHeightPixels = 50;
        public string ClientHeight
        {
            set
            {
                mClientHeight = value;
                // Only stores a pixel height that MyShow uses to size the font; the form's own
                // Height is not changed here.
                mClientHeightPixels = (FormCommonCode.ClientSizeHelper(mClientHeight, Screen.GetWorkingArea(this).Height, 25));
            }
        }
        bool mScrollMode = false;
        public bool ScrollMode
        {
            get
            {
                return mScrollMode;
            }
            set
            {
                mScrollMode = value;
            }
        }
        string mPlainText = "";
        public string PlainText
        {
            get
            {
                return mPlainText;
            }
            set
            {
                // Each line break becomes four spaces so the ticker shows one line.
                // Environment.NewLine is replaced first, so a CRLF pair gives one run of four
                // spaces rather than two; a null value throws.
                string CRLF = "    ";
                string replaced = value.Replace(Environment.NewLine, CRLF).Replace("\r", CRLF).Replace("\n", CRLF);
                mPlainText = replaced;
            }


        }
        Color mTextBackgroundColor = Color.Gold;
        public Color TextBackgroundColor
        {
            get
            {
                return mTextBackgroundColor;
            }
            set
            {
                mTextBackgroundColor = value;
            }
        }
        Color mTextForegroundColor = Color.Black;
        public Color TextForegroundColor
        {
            get
            {
                return mTextForegroundColor;
            }
            set
            {
                mTextForegroundColor = value;
            }
        }
        string mPictureUrl;
        public string PictureUrl
        {
            get
            {
                return mPictureUrl;
            }
            set
            {
                // Stored after HtmlTemplateValidator.ReplaceResourcePaths rewrites it; the getter
                // returns the rewritten form.
                mPictureUrl = HtmlTemplateValidator.ReplaceResourcePaths(value);

            }
        }
        bool mReduceOpacityIfNotActive = true;
        public bool ReduceOpacityIfNotActive
        {
            get
            {
                return mReduceOpacityIfNotActive;
            }
            set
            {
                mReduceOpacityIfNotActive = value;
                // Every assignment of true attaches the dimming handler to Deactivate and Leave
                // again; assigning false detaches nothing.
                if (mReduceOpacityIfNotActive == true)
                {
                    this.Deactivate += FormTickMode_LoseFocus;
                    this.Leave += FormTickMode_LoseFocus;
                }
            }
        }
        string mSubject = string.Empty;
        public string SubjectText
        {
            get
            {
                return mSubject;
            }
            set
            {
                mSubject = value;
            }
        }
        bool mShowDismissButton = true;
        public bool ShowDismissButton
        {
            get
            {
                return mShowDismissButton;
            }
            set
            {
                mShowDismissButton = value;
                // Also passes the choice to the base form's button layout straight away.
                base.SetButtonLayout(mShowDismissButton);
            }
        }
        int mScrollSpeed = (int)2;
        public int ScrollSpeed
        {
            get
            {
                return mScrollSpeed;
            }
            set
            {
                mScrollSpeed = value;
            }
        }
        bool mIsScreenLocked;
        public bool IsScreenLocked
        {
            get
            {
                return mIsScreenLocked;
            }
            set
            {
                mIsScreenLocked = value;
            }
        }
        /// <summary>
        /// -1 means no monitor chosen, which MyShow treats as the primary screen.
        /// </summary>
        int mShowOnMonitor = -1;
        public int ShowOnMonitor
        {
            get
            {
                return mShowOnMonitor;
            }
            set
            {
                mShowOnMonitor = value;
            }
        }
    }
}
