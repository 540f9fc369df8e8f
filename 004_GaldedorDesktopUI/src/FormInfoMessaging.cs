/*
 * Shows one alert as a DotNetBar balloon: the caller sets size strings, monitor, corner, colours,
 * text or HTML and dismiss options, then calls MyShow, which places the form, chooses slide
 * animation or fade-in by size, builds the content in setControls and shows it. Content is either
 * an auto-scaling rich text box or a WebBrowser whose document events drive links, dragging and
 * the custom context menu. Every acknowledgement path (button, balloon close button, menu item,
 * configured keys, dismiss links or navigation) ends in OnDismissed. OnDismissed fades out, raises
 * Dismissed, disposes the form and closes the application's other windows. closeTimer, started in
 * MyShow, blocks key, link and navigation dismissal until it ticks once.
 */
using BR.AutoScaling;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Galdedor.Core;
using BrineFen;
using System.Linq;

namespace Galdedor.DesktopUI
{
    public partial class FormInfoMessaging : Balloon
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const string FORM_DISMISSED_URL = "messaging.example/dismiss";

        private IContainer components;
        private ReflectionImage CurrentImage;
        private LabelX SubjectLabel;
        private LabelX ContentLabel;
        private ContextMenuStrip cms;
        private ToolStripMenuItem tsmi;
        private System.Windows.Forms.Button DismissButton;
        private System.Windows.Forms.Timer closeTimer;

        /// <summary>
        /// Raw size strings from ClientHeight/ClientWidth. MyShow, OnDismissed and Document_Click
        /// compare them to the full-screen lookup value, and MyShow parses them into
        /// clientHeight/clientWidth.
        /// </summary>
        private string screenHeight = "";
        private string screenWidth = "";
        /// <summary>
        /// Set once in the constructor; drives ShowWithoutActivation, CreateParams and
        /// setVisibilityAndFocus.
        /// </summary>
        private bool stealFocus = true;
        /// <summary>
        /// Parsed from the size strings in MyShow; stays 0 when parsing fails, which selects the
        /// fade-in path rather than the slide animation.
        /// </summary>
        private int clientHeight;
        private int clientWidth;
        /// <summary>
        /// HtmlBody after prepareHtml, as assigned to the browser in full HTML mode.
        /// </summary>
        private string finalHtml = string.Empty;

        /// <summary>
        /// Drag state shared by the form and browser mouse handlers. mouseDown gates moving,
        /// isInWebBrowser picks how the cursor is read, and newCursor and objectNewLocation hold
        /// the cursor and form positions at drag start.
        /// </summary>
        private bool mouseDown;
        private bool isInWebBrowser;
        private Point newCursor;
        private Point objectNewLocation;

        private Screen screen = Screen.PrimaryScreen;
        private bool isScrollMode;
        private string message = StringLookup.js(-1087849525);
        private string htmlBody;
        private bool isTextHtml;
        private Color textBackgroundColor = Color.Gold;
        private Color textForegroundColor = Color.Black;
        private string picture;
        private FormCommonCode.Corner displayCorner = FormCommonCode.Corner.BottomRight;
        private bool strechable;
        private bool reduceOpacityIfNotActive = true;
        private bool scrollMode;
        private string subjectText = string.Empty;
        private Color subjectTextForeColor;
        private bool fullHtmlMode = true;
        private bool showDismissButton = true;
        private Color backgroundColor1;
        private Color backgroundColor2;
        private Color foregroundColorText;
        private Color borderColor;
        private Color foregroundColorDismissButton;
        private Color backgroundColorDismissButton;
        private string dismissButtonText = "OK";
        /// <summary>
        /// -1 means no explicit monitor; only values above 0 call FormCommonCode.showOnMonitor.
        /// </summary>
        private int monitor = -1;
        /// <summary>
        /// Interval of closeTimer, during which keys, dismiss links and dismiss navigation are
        /// ignored; 0 skips the timer entirely.
        /// </summary>
        private int receiverAcknowledgement_forward_delay = 1500;
        /// <summary>
        /// MyShow caps this at 1000, and each fade step waits a quarter of it.
        /// </summary>
        private int alertAnimationMillis = 200;
        private string httpsProtocols;
        private bool isApp;
        /// <summary>
        /// Comma-separated key names matched in ProcessCmdKey; empty turns key dismissal off.
        /// </summary>
        private string dismissKeys = string.Empty;
        private bool allowRightClickToDismiss = true;
        private string postAcknowledgementUrl = string.Empty;

        /// <summary>
        /// Raised from OnDismissed before child controls are disposed and the form is closed.
        /// </summary>
        public event DismissedEventHandler Dismissed;

        /// <summary>
        /// The balloon's own close button is routed to the same dismissal as the OK button.
        /// </summary>
        public FormInfoMessaging(bool sStealFocusOnActivation)
        {
            stealFocus = sStealFocusOnActivation;
            InitializeComponent();
            CloseButtonClick += FormInfoMessaging_CloseButtonClick;
        }

        private void closeopendialogs()
        {
            // Snapshot with ToArray, because closing a form removes it from Application.OpenForms
            // during the loop. Forms named SplashForm are kept, and so is any whose Name contains
            // FormInfoMessaging; this form is named FormInfoMessaging2021, so it qualifies.
            var otherFms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Name != "SplashForm" && !f.Name.Contains(nameof(FormInfoMessaging))).ToArray(); // nameof operator requires C# 6.0
            foreach (Form otherFm in otherFms)
            {
                // Each form gets its own try, so one that throws while closing does not stop the
                // rest.
                try
                {
                    otherFm.Hide();
                    otherFm.Close();
                    otherFm.Dispose();
                }
                catch
                {

                }
            }
       
            // Second pass over whatever is still open, this time also keeping FormMain.
            var stopAllFormsExcept = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Name != "SplashForm" && !f.Name.Contains(nameof(FormInfoMessaging)) && f.Name != "FormMain").ToArray(); // nameof operator requires C# 6.0
            foreach (Form otherFm in stopAllFormsExcept)
            {
                try
                {
                    otherFm.Hide();
                    otherFm.Close();
                    otherFm.Dispose();
                }
                catch
                {

                }
            }

            log.Info("CLOSED opened other " + (otherFms.Length) + " windows / forms & " + stopAllFormsExcept.Length);

            // Anything still open after both passes is minimized and hidden instead.
            var inactiveFms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Name != "SplashForm" && !f.Name.Contains(nameof(FormInfoMessaging))).ToArray(); // nameof operator requires C# 6.0
            foreach (Form inactiveFm in inactiveFms)
            {
                try
                {   
                    inactiveFm.WindowState = FormWindowState.Minimized;
                    inactiveFm.Hide();
                }
                catch
                {
                }

            }
        }

        protected void OnDismissed(EventArgs e)
        {
            try
            {
                // Fade out only for large banners (both parsed sizes above 600 by 400) or
                // full-screen ones; a small balloon such as 300 by 200 skips it. The fade blocks
                // this thread for five quarter-steps, about 250 ms at the default 200.
                if ((clientWidth > 600 && clientHeight > 400) || (screenHeight == StringLookup.js(-1087849700) && screenWidth == StringLookup.js(-1087849700)))
                {
                    FadeAwayControlWindow(this, AlertAnimationMillis);
                }
            }
            catch (Exception err)
            {
                log.Error("Error " + err.Message);
            }

            log.Debug("OVERWRITTEN EVENT METHOD");

            try
            {
                // Subscribers run before any control is disposed, so they can still read the form.
                if (Dismissed != null)
                    Dismissed(this, e);

                try
                {
                    // Browser child controls are disposed before the browser, then each top-level
                    // control. Only WebBrowser instances nested one level inside a Panel are
                    // reached this way.
                    foreach (Control control in Controls)
                    {
                        if (control is Panel)
                        {
                            foreach (Control innerControl in control.Controls)
                            {
                                if (innerControl is WebBrowser)
                                {
                                    foreach (Control webCtl in innerControl.Controls)
                                    {
                                        webCtl.Dispose();
                                    }
                                    innerControl.Dispose();
                                }
                            }
                        }
                        control.Dispose();
                    }
                    // Failures here are swallowed, so closeopendialogs below still runs.
                    Close();
                    Dispose();
                }
                catch
                {

                }
            }
            catch (Exception err)
            {
                log.Error("Error " + err.Message + err.StackTrace);
            }

            // Runs after this form is disposed; it works on Application.OpenForms, not on this
            // form's state.
            this.closeopendialogs();
            log.Debug("END OF Dismissed()");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();  
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears and disposes every control and the components container, then reruns
        /// InitializeComponent. That creates new designer controls, a new components container and
        /// closeTimer, and subscribes the form's event handlers again.
        /// </summary>
        public void Reinit()
        {
            Control[] oldControls = Controls.Cast<Control>().ToArray();
            Controls.Clear();
            foreach (Control control in oldControls)
                control.Dispose();
            components.Dispose();
            InitializeComponent();
        }

        public void MyHide()
        {
            log.Info("MyHide");

            this.Hide();
        }

        /// <summary>
        /// When stealFocus is false, the form is shown without taking activation from the current
        /// window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                if (stealFocus)
                {
                    return false;
                }
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                if (!stealFocus)
                {
                    CreateParams createParams = base.CreateParams;
                    // WS_EX_NOACTIVATE (0x08000000) keeps clicks from activating the window, and
                    // WS_EX_TOOLWINDOW (0x80) keeps it out of the taskbar and Alt+Tab.
                    createParams.ExStyle |= 0x08000080; // add STOP FOCEUS to attribute
                    return createParams;
                }
                return base.CreateParams;
            }
        }

        public void MyShow(Screen s)
        {
            // Order matters: choose the monitor, place the form in its corner, pick the animation,
            // apply full-screen size, build content, start the lockout timer, show, then set
            // focus. Any exception is rethrown to the caller.
            try
            {
                log.Info("MyShow");

                // Cleared on every show, so setControls lets content reach the form bottom and, in
                // full HTML mode, hides the button.
                ShowDismissButton = false;

                // SET TO THE TARGET MONITOR
                if (ShowOnMonitor > 0) // only if > 0
                    s = FormCommonCode.showOnMonitor(ShowOnMonitor, this);

                // DISPLAY CORNER IN SCREEN
                Rectangle ScreenArea = MonitorHelper.GetScreenWorkingArea(s);
                // When the working area is empty in both directions, the full screen bounds are
                // used instead.
                if (ScreenArea.Width <= 0 && ScreenArea.Height <= 0)
                {
                    log.Debug("NO WORKAREA FOUND; TESTMODE: TRY TO USE SCREEN BOUND (W/H) ");
                    ScreenArea = s.Bounds;
                    log.Debug("TEMP SOLUTION: ScreenArea.Width = " + ScreenArea.Width + ",  ScreenArea.Height = " + ScreenArea.Height);
                }

                try
                {
                    // Each corner sets the slide direction and the top-left point. For example,
                    // Center on a 1920 by 1040 area at (0,0) with a 372 by 196 form gives (774,
                    // 422).
                    switch (DisplayCorner)
                    {
                        case FormCommonCode.Corner.Center:
                            this.AlertAnimation = eAlertAnimation.RightToLeft;
                            this.Location = new Point(ScreenArea.Left + (ScreenArea.Width - this.Width) / 2, ScreenArea.Top + (ScreenArea.Height - this.Height) / 2);
                            break;
                        case FormCommonCode.Corner.TopLeft:
                            this.AlertAnimation = eAlertAnimation.LeftToRight;
                            this.Location = new Point((ScreenArea.Left), ScreenArea.Top);
                            break;
                        case FormCommonCode.Corner.TopRight:
                            this.AlertAnimation = eAlertAnimation.RightToLeft;
                            this.Location = new Point((ScreenArea.Right - this.Width), ScreenArea.Top);
                            break;
                        case FormCommonCode.Corner.BottomLeft:
                            this.AlertAnimation = eAlertAnimation.BottomToTop;
                            this.Location = new Point((ScreenArea.Left), ScreenArea.Bottom - (this.Height));
                            break;
                        // Any other value, including BottomRight, docks to the bottom-right corner
                        // and slides up.
                        default:
                            this.AlertAnimation = eAlertAnimation.BottomToTop;
                            this.Location = new Point((ScreenArea.Right - this.Width), (ScreenArea.Bottom - (this.Height)));
                            break;
                    }
                }
                catch
                {
                    log.Error("GLOBAL DISPLAYCORNER FAILURE");
                    Location = new Point(0, 0);
                }

                // A non-numeric or empty string leaves 0, which falls into the non-animated branch
                // below.
                Int32.TryParse(screenHeight, out this.clientHeight);
                Int32.TryParse(screenWidth, out this.clientWidth);
  
                if (AlertAnimationMillis > 1000)
                    AlertAnimationMillis = 1000;

                // Only sizes within 1..600 by 1..400 slide in. For example, 300 by 200 animates,
                // while 800 by 600 or an unparsable value sets the duration to 0 and fades in
                // instead.
                if (this.clientWidth <= 600 && this.clientWidth > 0 && this.clientHeight <= 400 && this.clientHeight > 0)
                {
                   this.AlertAnimationDuration = AlertAnimationMillis;
                }
                else // non-animated banner => no displaying/rolling out effect
                {
                    AlertAnimationDuration = 0;
                    // FadeInControlWindow is async void and returns at its first await, so the
                    // rest of MyShow continues while opacity rises.
                    this.FadeInControlWindow(this, AlertAnimationMillis);
                }

                // Full-screen case: the form takes the whole screen bounds from the working-area
                // origin, overriding the corner placement above.
                if (screenHeight == StringLookup.js(-1087849700) && screenWidth == StringLookup.js(-1087849700))
                {
                    Location = ScreenArea.Location;
                    Height = s.Bounds.Height; Width = s.Bounds.Width;
                }

                // Content is built only after size and location are final, because setControls
                // lays out from Width and Height.
                setControls();
               
                // Starts the lockout. CloseTimer_Tick disables the timer after one interval, and
                // until then key, dismiss-link and navigation dismissal check closeTimer.Enabled
                // and do nothing.
                if (DismissButtonHTMLCloseDelayMilliseconds != 0)
                {
                    closeTimer.Interval = DismissButtonHTMLCloseDelayMilliseconds;
                    closeTimer.Enabled = true;
                    closeTimer.Tick += CloseTimer_Tick;
                }
                log.Info("MyShowing now...");
                Console.WriteLine(StringLookup.js(-1087849207) + Left + StringLookup.js(-1087845176) + Top);
                Show(false);
                // Runs after Show, so activation applies to the now visible window; the Load
                // handler runs it as well.
                setVisibilityAndFocus();
                log.Info("MYSHOWED");
            }
            catch (Exception err)
            {
                throw err;
            }

        }

        private async void FadeInControlWindow(Form f, int millisecondsToWait)
        {
            // Raises opacity in steps of 0.245, each after a quarter of millisecondsToWait. With
            // 200 ms the steps are 50 ms apart through 0, 0.245, 0.49, 0.735 and 0.98, and a fifth
            // step passes 1, which ends the loop. Any exception leaves the form fully opaque.
            try
            {
                f.Opacity = 0d;
                while (f.Opacity < 1d)
                {
                    await Task.Delay(millisecondsToWait / 4);
                    f.Opacity += 0.245;
                }
                f.Opacity = 1d;
            }
            catch (Exception err)
            {
                f.Opacity = 1d;
                log.Error(StringLookup.js(-1087849588) + err.Message);
            }
        }

        private void FadeAwayControlWindow(Form f, int millisecondsToWait) // FadeOut
        {
            // Mirror of the fade-in, but Thread.Sleep holds the calling thread for each step. From
            // 1 it goes 0.755, 0.51, 0.265, 0.02 and then to zero or below.
            f.Opacity = 1d;
            while (f.Opacity > 0d)
            {
                Thread.Sleep(millisecondsToWait / 4);
                f.Opacity -= 0.245;
            }
            f.Opacity = 0;
        }

        private void removeContentControls()
        {
           // Removes content controls of the three types, so a new layout does not stack on an old
           // one. The logo is a PictureBox too, which is why setControls adds it back afterwards.
           log.Info("Closing ....");
            foreach (Control control in Controls.Cast<Control>().ToArray())
            {
                if (control is AutoScalingRichTextBox)
                {
                    Controls.Remove(control);
                }
                else if (control is WebBrowser)
                {
                    Controls.Remove(control);
                }
                else if (control is PictureBox)
                {
                    Controls.Remove(control);
                }
            }
        }

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            // One tick ends the lockout window started in MyShow.
            closeTimer.Enabled = false;
        }

        /// <summary>
        /// Build up the form with the data from PostParams
        /// </summary>
        private void setControls()
        {
            // Lays out in stages: hide without animation, place the subject and logo, and take the
            // content rectangle from the free space below them. Then optionally put a picture on
            // the left, and finally add either a text box or a WebBrowser.
            HtmlBrowserState browserState = new HtmlBrowserState();
            browserState.OwnerForm = this;
            log.Info(StringLookup.js(-1087848706));

            bool hasSubject = false;
            bool hasLogo = false;

            // Animation is switched off only while hiding, so Visible = false plays no slide; it
            // is restored for the later Show.
            eAlertAnimation animation = AlertAnimation;
            AlertAnimation = eAlertAnimation.None;
            Visible = false;
            AlertAnimation = animation;

            PictureBox logo = new PictureBox();
            // Outside full HTML mode the dismiss button is made visible here, while the layout
            // below reads ShowDismissButton, which MyShow has cleared.
            if (!FullHtmlMode)
                DismissButton.Visible = true;

            // The logo comes from a fixed file path; without that file, hasLogo stays false and
            // the logo is never added.
            if (File.Exists(StringLookup.js(-1087848960)))
            {
                logo.ImageLocation = StringLookup.js(-1087848960);
                logo.BackColor = Color.Transparent;
                logo.Load();
                hasLogo = true;
            }

            // SubjectLabel starts with the designer text OK, so a subject counts as present unless
            // SubjectText was set to empty.
            if (!string.IsNullOrEmpty(SubjectLabel.Text))
                hasSubject = true;

            if (!hasSubject)
            {
                logo.Location = new Point(10, 10);
                SubjectLabel.Visible = false;
                SubjectLabel.Update();
            }
            else
            {
                SubjectLabel.Update();
                SubjectLabel.Location = new Point(10, 10);
                int logoMargin = 25;
                // With a subject, the logo is right-aligned 25 px from the edge; a 372-wide form
                // and a 120-wide image give x = 227.
                int logoX = 0;
                if (logo.Image != null)
                    logoX = Width - (logoMargin + logo.Image.Width);
                // A negative x means the image is wider than the form. It is then reloaded scaled
                // into 300 by 40, repositioned and hidden.
                if (logoX < 0)
                {
                    logo.Size = new Size(300, 40);
                    FormCommonCode.resizeImage(FormCommonCode.LoadPicture(StringLookup.js(-1087848960), HttpsProtocols, IsScreenLocked), logo, true);
                    logoX = Width - (logoMargin + logo.Image.Width);
                    logo.Visible = false;
                }
                logo.Location = new Point(logoX, 10);
            }
            // Every logo ends up 300 by 40, whatever the branches above set.
            logo.Size = new Size(300, 40);

            if (hasSubject)
            {
                Controls.Add(SubjectLabel);
                SubjectLabel.Update();
                SubjectLabel.Visible = true;
            }
            if (hasLogo)
            {
                Controls.Add(logo);
                // A logo overlapping the subject label is hidden rather than drawn over it.
                if (hasSubject && SubjectLabel.Bounds.IntersectsWith(logo.Bounds))
                    logo.Visible = false;
                else
                    logo.Visible = true;
            }

            // Content takes 95% of the form width and 90% of the free height; a picture takes 20%
            // of the width.
            float widthFactor = 0.95f;
            float heightFactor = 0.9f;
            float pictureWidthFactor = 0.2f;
            SubjectLabel.Update();
            logo.Update();

            int formWidth = Width;
            int availableHeight = Height;
            int contentBottom = DismissButton.Location.Y;
            // Without the button, content may reach the form bottom; MyShow always leads here.
            if (!ShowDismissButton)
                contentBottom = Height;

            // Free height below each header element. An absent element gets int.MaxValue, so the
            // other one is chosen.
            int spaceBelowSubject = contentBottom - (SubjectLabel.Location.Y + SubjectLabel.Size.Height);
            int spaceBelowLogo = contentBottom - (logo.Location.Y + logo.Size.Height);
            if (!hasLogo)
                spaceBelowLogo = int.MaxValue;
            if (!hasSubject)
                spaceBelowSubject = int.MaxValue;

            int contentHeight = 0;
            int contentWidth = 0;
            int contentTop = 0;
            int contentLeft = 0;
            // Content goes under whichever element leaves less room below it. Example: a 372 by
            // 196 form with contentBottom 196, subject at y 10 and 32 high, no logo. That gives
            // space 154, width 353, height 139 (138.6 rounded), top 42 + 15/2 = 49 and left 9.
            if (!hasSubject && !hasLogo)
            {
                availableHeight = contentBottom;
                contentWidth = formWidth;
                contentHeight = availableHeight;
                contentTop = 0;
                contentLeft = 0;
            }
            else if (!hasSubject || spaceBelowLogo <= spaceBelowSubject)
            {
                availableHeight = spaceBelowLogo;
                contentWidth = Convert.ToInt32(formWidth * widthFactor);
                contentHeight = Convert.ToInt32(availableHeight * heightFactor);
                contentTop = logo.Location.Y + logo.Height + (availableHeight - contentHeight) / 2;
                contentLeft = (formWidth - contentWidth) / 2;
            }
            else if (!hasLogo || spaceBelowSubject <= spaceBelowLogo)
            {
                availableHeight = spaceBelowSubject;
                contentWidth = Convert.ToInt32(formWidth * widthFactor);
                contentHeight = Convert.ToInt32(availableHeight * heightFactor);
                contentTop = SubjectLabel.Location.Y + SubjectLabel.Height + (availableHeight - contentHeight) / 2;
                contentLeft = (formWidth - contentWidth) / 2;
            }
            else
            {
                log.Error(StringLookup.js(-1087848916));
            }

            // Clears earlier content controls, the logo included, before the new ones are added.
            removeContentControls();
            if (hasLogo)
                Controls.Add(logo);

            PictureBox pictureBox = new PictureBox();
            // A picture takes the left strip and pushes content right. With width 372 the picture
            // is 74 wide at x 10, and content starts at x 94 and is 268 wide.
            if (!string.IsNullOrEmpty(PictureUrl))
            {
                int pictureWidth = Convert.ToInt32(formWidth * pictureWidthFactor);
                int pictureMargin = 10;
                pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBox.Location = new Point(pictureMargin, contentTop);
                pictureBox.Size = new Size(pictureWidth, contentHeight);
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                pictureBox.Image = FormCommonCode.resizeImage(FormCommonCode.LoadPicture(PictureUrl, HttpsProtocols, IsScreenLocked), pictureBox, true);
                Controls.Add(pictureBox);
                CurrentImage.Visible = false;
                contentWidth = formWidth - pictureWidth - 3 * pictureMargin;
                contentLeft = pictureBox.Location.X + pictureBox.Size.Width + pictureMargin;
                contentTop = pictureBox.Location.Y;
            }

            Size contentSize = new Size(contentWidth, contentHeight);
            Point contentLocation = new Point(contentLeft, contentTop);

            // Plain text goes into an AutoScalingRichTextBox; ScaleFontToFit is called after the
            // box is sized and filled, with MinFontSize 9.
            if (!IsTextHtml)
            {
                AutoScalingRichTextBox textBox = new AutoScalingRichTextBox();
                textBox.MinFontSize = 9;
                textBox.Location = contentLocation;
                textBox.Size = contentSize;
                textBox.BackColor = TextBackgroundColor;
                textBox.ForeColor = TextForegroundColor;
                textBox.BorderStyle = BorderStyle.FixedSingle;
                textBox.ReadOnly = false;
                textBox.Text = PlainText;
                Controls.Add(textBox);
                textBox.ScaleFontToFit();
            }
            else
            {
                // The browser is stored in browserState, which WaitForDocument receives on a pool
                // thread in full HTML mode.
                browserState.browser = new WebBrowser();
                WebBrowser browser = browserState.browser;
                browser.Name = StringLookup.js(-1087848568);
                browser.AccessibleName = StringLookup.js(-1087848558);
                browser.DocumentCompleted += browser_DocumentCompleted;
                browser.WebBrowserShortcutsEnabled = false;
                browser.Size = contentSize;
                // An initial navigation is started before content is assigned; Document may still
                // be null right after it, hence the check.
                browser.Navigate(StringLookup.js(-1087842812));
                if (browser.Document != null)
                    browser.Document.Write(string.Empty);
                browser.AllowWebBrowserDrop = false;
                // Script error dialogs are suppressed only on a locked screen.
                if (IsScreenLocked)
                    browser.ScriptErrorsSuppressed = true;
                else
                    browser.ScriptErrorsSuppressed = false;

                if (FullHtmlMode)
                {
                    // Full HTML mode: the browser spans the form width, and its height stops 10 px
                    // above the button position or, without the button, takes the full height. The
                    // subject, logo and picture are hidden below, so only the HTML shows.
                    int browserHeight = contentBottom - 10;
                    int browserWidth = Width;
                    BorderColor = Color.Transparent;
                    DismissButton.Visible = ShowDismissButton;
                    if (!ShowDismissButton)
                    {
                        browserHeight = Height;
                        browserWidth = Width;
                    }
                    browser.Size = new Size(browserWidth, browserHeight);
                    finalHtml = prepareHtml(HtmlBody);
                    Task.Run(new Action(browserState.WaitForDocument));
                    // If there is still no document body, navigate again and pump messages once
                    // before assigning DocumentText.
                    if (browser.Document == null || browser.Document.Body == null)
                    {
                        log.Debug(StringLookup.js(-1087848518));
                        browser.Navigate(StringLookup.js(-1087842812));
                        Application.DoEvents();
                    }
                    log.Debug(StringLookup.js(-1087848678));
                    browser.Refresh();
                    browser.DocumentText = finalHtml;
                    SubjectLabel.Visible = false;
                    logo.Visible = false;
                    pictureBox.Visible = false;
                }
                else
                {
                    // Text-as-HTML mode replaces two placeholders in the style template with the
                    // colours as HTML strings; for example, Gold gives Gold and 187,216,255 gives
                    // #BBD8FF. PlainText is then wrapped as is between header and footer.
                    string styleTemplate = StringLookup.js(-1087848601);
                    string htmlBackColor = ColorTranslator.ToHtml(TextBackgroundColor);
                    string htmlForeColor = ColorTranslator.ToHtml(TextForegroundColor);
                    string style = styleTemplate.Replace(StringLookup.js(-1087852420), htmlBackColor).Replace(StringLookup.js(-1087852430), htmlForeColor);
                    string header = StringLookup.js(-1087852152) + style + StringLookup.js(-1087852139);
                    string footer = StringLookup.js(-1087852100);
                    browser.DocumentText = header + PlainText + footer;
                }

                browser.Navigating += browser_Navigating;
                if (browser.ReadyState != WebBrowserReadyState.Complete)
                    Application.DoEvents();
                // The browser's own menu is off; Document_ContextMenuShowing decides on the custom
                // one.
                browser.IsWebBrowserContextMenuEnabled = false;
                browser.Dock = DockStyle.Fill;
                Controls.Add(browser);
            }

            ContentLabel.Visible = false;
            log.Info(StringLookup.js(-1087852095));
        }

        private static string prepareHtml(string html)
        {
            // Runs one whole-string Replace per regex match, so any match count above 0 has the
            // effect of one replace, and no match leaves html unchanged. On an exception, the text
            // replaced so far is returned.
            string result = html;
            try
            {
                foreach (Match match in Regex.Matches(result, StringLookup.js(-1087852040), RegexOptions.Singleline))
                {
                    result = result.Replace(StringLookup.js(-1087852227), StringLookup.js(-1087852220));
                }
            }
            catch (Exception err)
            {
                log.Error(StringLookup.js(-1087852172) + err.Message + StringLookup.js(-1087845176) + err.StackTrace);
            }
            return result;
        }

        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
            // Uses the focused element: its href attribute, and whether its inner HTML is itself
            // an absolute URL. Dismiss links acknowledge, and other links open in the default
            // browser for http, https and mailto only. On a locked screen or when running as a
            // service, a localized message is shown instead of opening anything.
            try
            {
                HtmlDocument document = (HtmlDocument)sender;
                string href = document.ActiveElement.GetAttribute(StringLookup.js(-1087851852));
                string innerHtml = document.ActiveElement.InnerHtml;
                bool isUrl = Uri.IsWellFormedUriString(innerHtml, UriKind.Absolute);
                log.Info(StringLookup.js(-1087851831) + innerHtml + StringLookup.js(-1087851818) + isUrl);
                log.Info(StringLookup.js(-1087851781) + href);

                if (isUrl || !string.IsNullOrEmpty(href))
                {
                    // A dismiss link is recognised by either of two substrings in href.
                    bool isDismissLink = href.Contains(StringLookup.js(-1087852029)) || href.Contains(StringLookup.js(-1087851991));

                    if ((IsScreenLocked || IsAppRunsAsService) && !isDismissLink)
                    {
                        if (IsAppRunsAsService)
                            MessageBox.Show(LocalizedStrings.LocalizedText138(), GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show(LocalizedStrings.LocalizedText137(), GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if (isDismissLink)
                        {
                            // Ignored while the lockout timer runs, so an early click neither
                            // dismisses nor opens the follow-up URL.
                            if (!closeTimer.Enabled)
                            {
                                OnDismissed(EventArgs.Empty);
                                try
                                {
                                    // PostAcknowledgementUrl opens only in an unlocked,
                                    // non-service session and only for http, https or mailto.
                                    if (!string.IsNullOrEmpty(PostAcknowledgementUrl) && !IsScreenLocked && !IsAppRunsAsService && IsBrowserUrl(PostAcknowledgementUrl))
                                    {
                                        log.Info(StringLookup.js(-1087851953) + PostAcknowledgementUrl);
                                        GaldedorDesktopCommon.LaunchDefaultBrowser(PostAcknowledgementUrl);
                                    }
                                }
                                catch (Exception err)
                                {
                                    log.Error(StringLookup.js(-1087851935) + err.Message);
                                }
                            }
                        }
                        else if (isUrl)
                        {
                            if (IsBrowserUrl(innerHtml))
                                GaldedorDesktopCommon.LaunchDefaultBrowser(innerHtml);
                            else
                                log.Warn("Link not opened, unsupported scheme: " + innerHtml);
                        }
                        else
                        {
                            if (IsBrowserUrl(href))
                                GaldedorDesktopCommon.LaunchDefaultBrowser(href);
                            else
                                log.Warn("Link not opened, unsupported scheme: " + href);
                        }

                        // In full-screen mode, opening a link also shows a localized notice.
                        if (screenHeight == StringLookup.js(-1087849700) && screenWidth == StringLookup.js(-1087849700) && !isDismissLink)
                        {
                            MessageBox.Show(LocalizedStrings.LocalizedText127(), GaldedorDesktopCommon.galdedorConfigurations.configuration.applicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                log.Error(StringLookup.js(-1087851628) + err.Message + StringLookup.js(-1087845176) + err.StackTrace);
            }
            Focus();
        }

        private static bool IsBrowserUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        /// <summary>
        /// DocumentText replaces the document only once it has loaded, so the document-level
        /// handlers, which route clicks, drags and the context menu of the HTML into the form's own
        /// logic, are attached to each completed document, once.
        /// </summary>
        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument document = ((WebBrowser)sender).Document;
            if (document == null)
                return;
            document.ContextMenuShowing -= Document_ContextMenuShowing;
            document.MouseDown -= currentMiddle_MouseDown;
            document.MouseMove -= currentMiddle_MouseMove;
            document.MouseUp -= currentMiddle_MouseUp;
            document.Click -= Document_Click;
            document.ContextMenuShowing += Document_ContextMenuShowing;
            document.MouseDown += currentMiddle_MouseDown;
            document.MouseMove += currentMiddle_MouseMove;
            document.MouseUp += currentMiddle_MouseUp;
            document.Click += Document_Click;
        }

        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            // Holding Shift leaves ReturnValue true and shows no custom menu. Otherwise the
            // default menu is cancelled and, if right-click dismissal is allowed, cms opens at the
            // form location plus the document mouse position.
            e.ReturnValue = e.ShiftKeyPressed;
            if (!e.ReturnValue && AllowUserRightClickToDismiss)
            {
                cms.Show(Location.X + e.MousePosition.X, Location.Y + e.MousePosition.Y);
            }
        }

        private void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                log.Info(StringLookup.js(-1087851573) + e.Url);
                // Any navigation whose URL contains a dismiss substring is cancelled, and it
                // dismisses only once the lockout timer has stopped; other navigations proceed.
                if (e.Url.ToString().Contains(StringLookup.js(-1087852029)) || e.Url.ToString().Contains(StringLookup.js(-1087851991)))
                {
                    if (!closeTimer.Enabled)
                        OnDismissed(EventArgs.Empty);
                    e.Cancel = true;
                }
            }
            catch (Exception err)
            {
                log.Error(StringLookup.js(-1087851542) + err.Message);
            }
        }

        private void tsmi_Click(object sender, EventArgs e)
        {
            // Menu dismissal does not check closeTimer, unlike keys and links.
            OnDismissed(EventArgs.Empty);
        }

        /// <summary>
        /// Creates the controls and the components container that owns cms and closeTimer, and sets
        /// the Office2007Alert balloon style at 372 by 196, topmost. It subscribes the click,
        /// mouse, load and activation handlers; Click, Enter and MouseHover share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormInfoMessaging));
            CurrentImage = new ReflectionImage();
            SubjectLabel = new LabelX();
            ContentLabel = new LabelX();
            DismissButton = new System.Windows.Forms.Button();
            this.cms = new ContextMenuStrip(components);
            this.tsmi = new ToolStripMenuItem();
            closeTimer = new System.Windows.Forms.Timer(components);
            this.cms.SuspendLayout();
            this.SuspendLayout();
            // 
            // currentImage
            // 
            CurrentImage.BackColor = Color.Transparent;
            CurrentImage.BackgroundStyle.CornerType = eCornerType.Square;
            CurrentImage.Image = ((System.Drawing.Image)(resources.GetObject("currentImage.Image")));
            CurrentImage.Location = new Point(12, 0);
            CurrentImage.Name = "currentImage";
            CurrentImage.Size = new System.Drawing.Size(70, 133);
            CurrentImage.TabIndex = 0;
            CurrentImage.Visible = false;
            // 
            // subjectLabel
            // 
            SubjectLabel.AutoSize = true;
            SubjectLabel.BackColor = Color.Transparent;
            SubjectLabel.BackgroundStyle.CornerType = eCornerType.Square;
            SubjectLabel.Font = new Font("Arial", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            SubjectLabel.Location = new Point(88, 14);
            SubjectLabel.Name = "subjectLabel";
            SubjectLabel.Size = new System.Drawing.Size(81, 32);
            SubjectLabel.Style = eDotNetBarStyle.Office2000;
            SubjectLabel.TabIndex = 2;
            SubjectLabel.Text = "OK";
            // 
            // messageLabel
            // 
            ContentLabel.BackColor = Color.Transparent;
            ContentLabel.BackgroundStyle.CornerType = eCornerType.Square;
            ContentLabel.Location = new Point(88, 56);
            ContentLabel.Name = "messageLabel";
            ContentLabel.Size = new System.Drawing.Size(261, 99);
            ContentLabel.Style = eDotNetBarStyle.Metro;
            ContentLabel.TabIndex = 3;
            ContentLabel.Text = "messageLabel";
            ContentLabel.TextLineAlignment = StringAlignment.Near;
            ContentLabel.WordWrap = true;
            // 
            // dismissButton
            // 
            DismissButton.AccessibleDescription = "button to be pushed for closing balloone & dismissing message";
            DismissButton.AccessibleName = "Ja und Nein";
            DismissButton.AccessibleRole = AccessibleRole.PushButton;
            DismissButton.Anchor = AnchorStyles.Bottom;
            DismissButton.AutoSize = true;
            DismissButton.BackColor = Color.FromArgb(187, 216, 255);
            DismissButton.FlatStyle = FlatStyle.Flat;
            DismissButton.Location = new Point(148, 155);
            DismissButton.MinimumSize = new System.Drawing.Size(75, 23);
            DismissButton.Name = "dismissButton";
            DismissButton.Size = new System.Drawing.Size(75, 29);
            DismissButton.TabIndex = 5;
            DismissButton.Text = "OK";
            DismissButton.UseVisualStyleBackColor = false;
            DismissButton.Click += new System.EventHandler(this.dismissButton_Click);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmi});
            this.cms.Name = "FormInfoMessaging";
            this.cms.Size = new System.Drawing.Size(210, 26);
            // 
            // tsmi
            // 
            this.tsmi.Name = "ToolStripMenuItem";
            this.tsmi.Size = new System.Drawing.Size(209, 22);
            this.tsmi.Text = "verstehen-wissen-konsumieren Verzweigung - SWABEN";
            this.tsmi.Click += new System.EventHandler(this.tsmi_Click);
            // 
            // FormInfoMessaging
            //
            this.AccessibleDescription = "balloone to dismiss social engineering attempts (eg.) per signal mesage & clickable html code content";
            this.AccessibleRole = AccessibleRole.Alert;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(255, 255, 255);
            this.BackColor2 = Color.FromArgb(201, 217, 239);
            this.BackColorGradientAngle = 50;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BackgroundImagePosition = eBackgroundImagePosition.BottomRight;
            this.BorderColor = Color.FromArgb(101, 147, 207);
            this.ClientSize = new System.Drawing.Size(372, 196);
            this.ControlBox = true;
            this.Controls.Add(this.DismissButton);
            this.Controls.Add(this.ContentLabel);
            this.Controls.Add(this.SubjectLabel);
            this.Controls.Add(this.CurrentImage);
            this.ForeColor = Color.FromArgb(76, 76, 76);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ImeMode.On;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormInfoMessaging2021";
            this.ShowCloseButton = false;
            this.Style = eBallonStyle.Office2007Alert;
            this.TopMost = true;

            this.Activated += new System.EventHandler(this.HasBeenActivated);
            this.Load += new System.EventHandler(this.FormInfoMessaging_Load);
            this.Click += new System.EventHandler(this.FormInfoMessaging_Click);
            this.DoubleClick += new System.EventHandler(this.FormInfoMessaging_DoubleClick);
            this.Enter += new System.EventHandler(this.FormInfoMessaging_Click);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FormInfoMessaging_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormInfoMessaging_MouseDown);
            this.MouseHover += new System.EventHandler(this.FormInfoMessaging_Click);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormInfoMessaging_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormInfoMessaging_MouseUp);
            this.cms.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Methods

        /// <summary>
        /// Start mouse down event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInfoMessaging_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag by recording the cursor and form position; the yellow border marks the
            // drag until mouse up.
            mouseDown = true;
            this.BorderColor = Color.Yellow;

            // Browser events carry document coordinates, so the cursor is rebuilt from the form
            // location; otherwise the screen cursor is used.
            if (isInWebBrowser)
                newCursor = new Point(this.Location.X + e.X, this.Location.Y + e.Y);
            else
                newCursor = Cursor.Position;

            objectNewLocation = this.Location;
        }

        /// <summary>
        /// Do move form when mouse was down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInfoMessaging_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the form by the cursor offset since mouse down. A press at (500,300) with the
            // form at (400,250), then the cursor at (520,310), puts the form at (420,260).
            if (AllowUserToMove && mouseDown)
            {
                Point cursorChange;
                if (isInWebBrowser)
                    cursorChange = new Point(this.Location.X + e.X, this.Location.Y + e.Y);
                else
                    cursorChange = Cursor.Position;

                Point cursorDist = Point.Subtract(cursorChange, new Size(newCursor));
                this.Location = Point.Add(objectNewLocation, new Size(cursorDist));
            }
        }

        /// <summary>
        /// Used to move edge
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentMiddle_MouseDown(object sender, HtmlElementEventArgs e)
        {
            // Marks the drag as coming from the document and forwards it as a left-button
            // MouseEventArgs.
            isInWebBrowser = true;
            MouseEventArgs eventArgs = new MouseEventArgs(MouseButtons.Left, 1, e.MousePosition.X, e.MousePosition.Y, 1);
            FormInfoMessaging_MouseDown(sender, eventArgs);
        }

        /// <summary>
        /// Also used to move edge
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentMiddle_MouseMove(object sender, HtmlElementEventArgs e)
        {
            // Forwards every document move; the form moves only while mouseDown is set and
            // AllowUserToMove is true.
            MouseEventArgs eventArgs = new MouseEventArgs(MouseButtons.Left, 1, e.MousePosition.X, e.MousePosition.Y, 1);
            FormInfoMessaging_MouseMove(sender, eventArgs);
        }

        /// <summary>
        /// Stop mouse events - handled at low level
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Params</param>
        private void FormInfoMessaging_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag and clears the border colour.
            mouseDown = false;

            this.BorderColor = Color.Transparent;
        }

        /// <summary>
        /// Stop mouse events (Web)
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Params</param>
        private void currentMiddle_MouseUp(object sender, HtmlElementEventArgs e)
        {
            isInWebBrowser = false;

            // FormInfoMessaging_MouseUp reads neither argument, so nulls are passed.
            FormInfoMessaging_MouseUp(null, null);
        }

        private void HasBeenActivated(object sender, EventArgs e)
        {
            log.Info("Form has been activated");
            // Gives focus to a WebBrowser found one level inside a Panel, and always restores full
            // opacity.
            foreach (Control control in Controls)
            {
                if (control is Panel)
                {
                    foreach (Control innerControl in control.Controls)
                    {
                        if (innerControl is WebBrowser)
                        {
                            log.Info("focus on websurfer: ");

                            control.Select(); innerControl.Select();

                            innerControl.Focus();
                        }
                    }
                }
            }

            Opacity = 1;
        }

        private void FormInfoMessaging_CloseButtonClick(object sender, EventArgs e)
        {
            // The balloon's close button dismisses like the OK button, without the lockout check.
            dismissButton_Click(null, null);
        }

        private void FormInfoMessaging_Load(object sender, EventArgs e)
        {
            setVisibilityAndFocus();
        }

        private void FormInfoMessaging_DoubleClick(object sender, EventArgs e)
        {
            if (Opacity < 1)
            {
                Opacity = 1;
            }
        }

        private void FormInfoMessaging_Click(object sender, EventArgs e)
        {
            // Click, Enter and MouseHover all arrive here, so any of them undoes the reduced
            // opacity.
            Opacity = 1;
            Console.WriteLine("DoubleClick me aufs Maul");
        }

        private void HasBeenDeactivated(object sender, EventArgs e)
        {
            // Dims to 70% on losing activation, if the flag is still set.
            if (ReduceOpacityIfNotActive)
                this.Opacity = 0.7;
        }

        private void FormInfoMessaging_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void dismissButton_Click(object sender, EventArgs e)
        {
            // The button dismisses without checking closeTimer.
            OnDismissed(EventArgs.Empty);
        }

        #endregion
        #region Properties
        public bool IsScreenLocked { get; set; }
        /// <summary>
        /// Write-only. Stores the raw string and sets Width through FormCommonCode.ClientSizeHelper
        /// with 375 as the last argument; the full-screen value uses the screen bounds, any other
        /// the working area. ShowOnMonitor must be set first, or TargetedScreen is still the
        /// primary screen.
        /// </summary>
        public string ClientWidth
        {
            set
            {
                screenWidth = value; // stores the received sizing value 
                if (ShowOnMonitor > 0) // only if > 0
                    TargetedScreen = FormCommonCode.showOnMonitor(ShowOnMonitor, this);

                if (screenWidth == StringLookup.js(-1087849700))
                {
                    this.Width = FormCommonCode.ClientSizeHelper(screenWidth, TargetedScreen.Bounds.Width, 375);
                }
                else
                {
                    this.Width = FormCommonCode.ClientSizeHelper(screenWidth, TargetedScreen.WorkingArea.Width, 375);
                }
            }
        }

        /// <summary>
        /// Write-only height counterpart of ClientWidth, with 225 as the last argument;
        /// ShowOnMonitor has to be set before it as well.
        /// </summary>
        public string ClientHeight
        {
            set
            {
                screenHeight = value; // stores the received sizing value

                if (ShowOnMonitor > 0) // only if > 0
                    TargetedScreen = FormCommonCode.showOnMonitor(ShowOnMonitor, this);

                if (screenHeight == StringLookup.js(-1087849700))
                {
                    this.Height = FormCommonCode.ClientSizeHelper(screenHeight, TargetedScreen.Bounds.Height, 225);
                }
                else
                {
                    this.Height = FormCommonCode.ClientSizeHelper(screenHeight, TargetedScreen.WorkingArea.Height, 225);
                }
            }
        }

        /// <summary>
        /// The monitor for display
        /// </summary>
        public Screen TargetedScreen
        {
            get
            {
                return screen;
            }
            set
            {
                screen = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether the message stream mode is on.
        /// </summary>
        public bool ScrollMode
        {
            get
            {
                return isScrollMode;
            }
            set
            {
                isScrollMode = value;
            }
        }

        /// <summary>
        /// Gets/Sets the message.
        /// </summary>
        public string PlainText
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Gets the message HTML.
        /// </summary>
        private string HtmlBody
        {
            get { return htmlBody; }
        }
        /// <summary>
        /// Sets the message HTML.
        /// </summary>
        public void SetHtmlBody(string pHtmlBody)
        {
            htmlBody = pHtmlBody;
        }

        /// <summary>
        /// Stores the detailed design whether it is plaintext or rendered (message)text itself
        /// </summary>
        public bool IsTextHtml
        {
            get { return isTextHtml; }
            set { isTextHtml = value; }
        }

        public Color TextBackgroundColor
        {
            get { return textBackgroundColor; }
            set { textBackgroundColor = value; }
        }

        public Color TextForegroundColor
        {
            get { return textForegroundColor; }
            set { textForegroundColor = value; }
        }

        /// <summary>
        /// Stores whatever HtmlTemplateValidator.ReplaceResourcePaths returns for the value;
        /// setControls loads the picture only when this is non-empty.
        /// </summary>
        public string PictureUrl
        {
            get { return picture; }
            set { picture = HtmlTemplateValidator.ReplaceResourcePaths(value, false); }
        }

        public FormCommonCode.Corner DisplayCorner
        {
            get { return displayCorner; }
            set { displayCorner = value; }
        }

        /// <summary>
        /// Also sets the SizeAll cursor; the drag handlers check this flag before moving.
        /// </summary>
        public bool AllowUserToMove
        {
            get
            {
                return strechable;
            }
            set
            {
                strechable = value;
                if (strechable)
                    Cursor = System.Windows.Forms.Cursors.SizeAll;
                else
                    Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Handlers attach only when the setter runs with true, and each true assignment attaches
        /// once more. The initial field value attaches nothing, and false detaches nothing, so
        /// HasBeenDeactivated rechecks the flag.
        /// </summary>
        public bool ReduceOpacityIfNotActive
        {
            get
            {
                return reduceOpacityIfNotActive;
            }
            set
            {
                reduceOpacityIfNotActive = value;
                if (reduceOpacityIfNotActive)
                {
                    Deactivate += new EventHandler(HasBeenDeactivated);
                    Leave += HasBeenDeactivated;
                }
            }
        }
        public bool ScrollAfterAcknowledge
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
        /// <summary>
        /// A non-empty value is stored wrapped in u tags and written to SubjectLabel. Null or empty
        /// clears the label, which makes setControls treat the alert as having no subject.
        /// </summary>
        public string SubjectText
        {
            get
            {
                return subjectText;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    subjectText = "<u>" + value + "</u>";
                }
                else
                    subjectText = string.Empty;

                SubjectLabel.Text = subjectText;
            }
        }

        /// <summary>
        /// This and ClientForegroundColor both write SubjectLabel.ForeColor; whichever is set last
        /// wins.
        /// </summary>
        public Color SubjectTextForegroundColor
        {
            get { return subjectTextForeColor; }
            set { subjectTextForeColor = value; SubjectLabel.ForeColor = subjectTextForeColor; }
        }

        public bool FullHtmlMode
        {
            get
            {
                return fullHtmlMode;
            }
            set
            {
                fullHtmlMode = value;
            }
        }


        /// <summary>
        /// MyShow sets this to false before every layout.
        /// </summary>
        public bool ShowDismissButton
        {
            get
            {
                return showDismissButton;
            }
            set
            {
                showDismissButton = value;
            }
        }

        /// <summary>
        /// Also applied to BackColor; it pairs with BackColor2 and the gradient angle from
        /// InitializeComponent.
        /// </summary>
        public Color ClientBackgroundColor
        {
            get
            {
                return backgroundColor1;
            }
            set
            {
                backgroundColor1 = value;
                BackColor = backgroundColor1;
            }
        }
        public Color ClientBackgroundColor2
        {
            get
            {
                return backgroundColor2;
            }
            set
            {
                backgroundColor2 = value;
                BackColor2 = backgroundColor2;
            }
        }


        public Color ClientForegroundColor
        {
            get
            {
                return foregroundColorText;
            }
            set
            {
                foregroundColorText = value;
                SubjectLabel.ForeColor = foregroundColorText;
            }
        }


        /// <summary>
        /// Also sets BorderColor, which full HTML mode and the drag handlers overwrite later.
        /// </summary>
        public Color ClientBorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
                BorderColor = borderColor;
            }
        }



        public Color DismissButtonForegroundColor
        {
            get
            {
                return foregroundColorDismissButton;
            }
            set
            {
                foregroundColorDismissButton = value;
                DismissButton.ForeColor = foregroundColorDismissButton;
            }
        }

        public Color DismissButtonBackgroundColor
        {
            get
            {
                return backgroundColorDismissButton;
            }
            set
            {
                backgroundColorDismissButton = value;
                DismissButton.BackColor = backgroundColorDismissButton;
            }
        }

        /// <summary>
        /// Null or empty gives an empty button text.
        /// </summary>
        public string DismissButtonText
        {
            get
            {
                return dismissButtonText;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    dismissButtonText = value;
                }
                else
                    dismissButtonText = string.Empty;

                DismissButton.Text = dismissButtonText;
            }
        }


        /// <summary>
        /// Values of 0 or less keep the screen passed to MyShow, or the primary screen for the size
        /// setters.
        /// </summary>
        public int ShowOnMonitor
        {
            get
            {
                return monitor;
            }
            set
            {
                monitor = value;
            }
        }

        /// <summary>
        /// 0 disables the lockout; any other value becomes closeTimer.Interval in MyShow.
        /// </summary>
        public int DismissButtonHTMLCloseDelayMilliseconds
        {
            get
            {
                return receiverAcknowledgement_forward_delay;
            }
            set
            {
                receiverAcknowledgement_forward_delay = value;
            }
        }

        public int AlertAnimationMillis
        {
            get
            {
                return alertAnimationMillis;
            }
            set
            {
                alertAnimationMillis = value;
            }
        }

        /// <summary>
        /// Passed through to FormCommonCode.LoadPicture for the logo and the picture.
        /// </summary>
        public string HttpsProtocols
        {
            get
            {
                return httpsProtocols;
            }
            set { httpsProtocols = value; }
        }

        /// <summary>
        /// Like IsScreenLocked, forces focus on show and blocks opening links from the HTML.
        /// </summary>
        public bool IsAppRunsAsService
        {
            get
            {
                return isApp;
            }
            set { isApp = value; }
        }

        public string DismissKeys
        {
            get
            {
                return dismissKeys;
            }
            set { dismissKeys = value; }
        }

        /// <summary>
        /// Read by Document_ContextMenuShowing.
        /// </summary>
        public bool AllowUserRightClickToDismiss
        {
            get
            {
                return allowRightClickToDismiss;
            }
            set { allowRightClickToDismiss = value; }
        }


        /// <summary>
        /// OPTIONAL URL to launch in a browser after the user acknowledges the alert
        /// </summary>
        /// <value>
        /// The post acknowledgement URL.
        /// </value>
        public string PostAcknowledgementUrl
        {
            get
            {
                return postAcknowledgementUrl;
            }
            set
            {
                postAcknowledgementUrl = value;
            }
        }
        #endregion

        private void setVisibilityAndFocus()
        {
            // When focus should be taken (stealFocus, a locked screen or service mode), the form
            // is made top-level, topmost and activated. Otherwise it stays a topmost top-level
            // window that is not activated.
            if (stealFocus || IsScreenLocked || IsAppRunsAsService)
            {
                TopLevel = true;
                TopMost = true;
                Activate();
                Focus();
            }
            else
            {
                TopMost = true;
                TopLevel = true;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each comma-separated entry, trimmed, is matched as a whole name within
            // keyData.ToString(). Escape matches Escape, and Control matches Ctrl+Enter ("Return,
            // Control"), but F1 does not match F10 to F12. An empty entry, as in A,,B, matches no
            // key. A matched key is consumed even during the lockout; unmatched keys go to the
            // base class.
            if (!string.IsNullOrEmpty(DismissKeys))
            {
                log.Debug("...." + keyData);

                string[] vkeys = DismissKeys.Split(',');
                foreach (string vkey in vkeys)
                {
                    if (FormCommonCode.IsDismissKey(keyData, vkey))
                    {
                        if (!this.closeTimer.Enabled)
                        {
                            log.Info("...." + keyData + (" Pressed and is in the list of the acknowlegement dismiss keys, dismital process takes place ....."));
                            dismissButton_Click(null, null);
                        }
                        else
                        {
                            log.Info("...." + keyData + (" Pressed  and but wont have a meaning because CloseTimerticks ....."));
                        }

                        // Eat the key as we have used it to work as expected.
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private sealed partial class HtmlBrowserState
        {
            /// <summary>
            /// Holds the form and its WebBrowser for WaitForDocument, which setControls runs on a
            /// pool thread.
            /// </summary>
            public FormInfoMessaging OwnerForm;
            public WebBrowser browser;
        }
    }
}
