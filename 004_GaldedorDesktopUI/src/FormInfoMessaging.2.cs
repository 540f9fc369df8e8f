/*
 * Shows a pop-up alert window built on the DotNetBar Balloon, holding a subject label, an optional
 * local photo and logo picture, and a body that is either auto-scaled plain text or HTML in a
 * WebBrowser. Callers set the public properties (size strings, colours, corner, text or HTML body)
 * and then call MyShow, which places the window at the chosen screen corner, picks a slide or fade
 * animation, and calls SizeAndAssemble to lay out and add the content controls. Dismissal comes
 * from the Dismiss button, the balloon close button, a context-menu item, configured keys, or HTML
 * clicks and navigations carrying "dismiss", and all of these lead to OnDismissed, which raises
 * Dismissed and then disposes the window. A one-shot timer started by MyShow ignores
 * HTML-triggered dismissal for a short period after showing. A scroll mode swaps the content for a
 * one-line scrolling strip, and ExitScrollMode rebuilds the normal layout through Reinit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using BR.AutoScaling;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;
using System.Threading.Tasks;
using Galdedor.Core;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Nothing is laid out until MyShow runs; the properties at the end of the class only store
    /// values or push them straight onto the designer controls.
    /// </summary>
    public class FormInfoMessaging : Balloon
    {
        public const string FORM_DISMISSED_URL = "galdedor.example/dismiss";

        /// <summary>
        /// Fallback width and height passed to FormCommonCode.ClientSizeHelper by the ClientWidth
        /// and ClientHeight setters, next to the screen dimension.
        /// </summary>
        private const int m_PresetIntHeight = 225;
        private const int m_PresetIntWidth = 375;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Numeric client size parsed from the size strings in MyShow; a string that is not a
        /// number, such as "fullscreen" or an empty one, parses to 0. OnDismissed reads these to
        /// decide whether to fade out.
        /// </summary>
        private int m_ClientHeight;
        private int m_ClientWidth;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ReflectionImage _reflectionImage1;
        private DevComponents.DotNetBar.LabelX LabelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private ScrollingTextControl.ScrollingText scrollingText1;
        private System.Windows.Forms.ContextMenuStrip cmsP1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Button btnDismiss;
        /// <summary>
        /// One-shot guard timer: MyShow enables it and its Tick handler disables it. While it runs,
        /// dismiss links and dismiss navigations inside the HTML are ignored.
        /// </summary>
        private System.Windows.Forms.Timer ftmr1;
        /// <summary>
        /// Scroll distance and speed saved by btn_MouseDownStop and put back by btn_MouseUp.
        /// </summary>
        private int originaltextscrolldistance;
        private int originaltextscrollspeed;
        /// <summary>
        /// Drag state is set on mouse down, used by advancedForm_MouseMove and cleared on mouse up.
        /// MouseDownLocation and DXAlertLocationOnMouseDown hold the pointer and window positions
        /// at the press, both as screen coordinates.
        /// </summary>
        private bool FormBeingDragged;
        /// <summary>
        /// True between a mouse down and a mouse up raised by the HTML document, whose coordinates
        /// are relative to the document rather than the screen.
        /// </summary>
        private bool IsMouseInsideWebBrowser;
        private Point MouseDownLocation;
        private Point DXAlertLocationOnMouseDown;
        private bool m_IsScreenLocked;
        private bool m_scrollmode;
        private string m_htmlBody;
        private bool m_textishtml;
        private string m_pictureurl_str;
        private bool m_AllowUserToMove;
        private bool m_scrollafteracknowldege;
        private Color m_SubjectTextForegroundColor;
        private Color m_ClientBackgroundColor;
        private Color m_ClientBackgroundColor2;
        private Color m_ClientForegroundColor;
        private Color m_ClientBorderColor;
        private Color m_DismissButtonForegroundColor;
        private Color m_DismissButtonBackgroundColor;
        private string m_HttpsProtocols;
        private bool m_IsAppRunsAsService;
        private string m_DismissKeys;

        private string m_resizedHtmlBody = string.Empty;
        /// <summary>
        /// Decides ShowWithoutActivation, the extended window styles in CreateParams, and whether
        /// ensureOnTop raises and activates the window.
        /// </summary>
        private bool StealFocusOnActivation = true;
        /// <summary>
        /// Sizes saved when entering scroll mode and restored when leaving it; the scroll strip
        /// starts at 375 by 25.
        /// </summary>
        private int m_NormalHeight = 225;
        private int m_NormalWidth = 375;
        private int m_ScrollHeight = 25;
        private int m_ScrollWidth = 375;
        /// <summary>
        /// Raw size strings from the ClientWidth and ClientHeight setters; the literal "fullscreen"
        /// in both switches MyShow, OnDismissed and the click handler to full-screen handling.
        /// </summary>
        private string m_ClientWidth_str = string.Empty;
        private string m_ClientHeight_str = string.Empty;
        private string m_htmlPlainText = string.Empty;
        private Color m_htmlBackgroundColor = Color.Gold;
        private Color m_htmlForegroundColor = Color.Black;
        private FormCommonCode.Corner m_DisplayCorner = FormCommonCode.Corner.BottomRight;
        private bool m_ReduceOpacityIfNotActive = true;
        private string m_SubjectText = string.Empty;
        /// <summary>
        /// When true and the body is HTML, the browser takes the whole window and the label and
        /// pictures are hidden.
        /// </summary>
        private bool m_FullHtmlMode = true;
        private bool m_ShowDismissButton = true;
        private string m_DismissButtonText = "Dismiss";
        /// <summary>
        /// Monitor number for FormCommonCode.showOnMonitor; zero or a negative value keeps the
        /// primary screen.
        /// </summary>
        private int m_ShowOnMonitor = -1;
        /// <summary>
        /// Length of the guard period during which HTML dismiss actions are ignored; 0 skips the
        /// guard entirely.
        /// </summary>
        private int m_DismissButtonHTMLCloseDelayMilliseconds = 1500;
        /// <summary>
        /// Duration used for both the slide and the fade; MyShow caps it at 1000.
        /// </summary>
        private int m_AnimationMillis = 200;
        private bool m_AllowUserRightClickToDismiss = true;

        /// <summary>
        /// The flag is stored before InitializeComponent because CreateParams reads it when the
        /// window handle is created. The balloon's own close button is routed to the same dismiss
        /// path as the Dismiss button.
        /// </summary>
        public FormInfoMessaging(bool sStealFocusOnActivation)
        {
            StealFocusOnActivation = sStealFocusOnActivation;
            InitializeComponent();
            this.CloseButtonClick += new EventHandler(FormInfoMessaging_CloseButtonClick);
        }

        public event DismissedEventHandler Dismissed;
        /// <summary>
        /// Fades out only windows wider than 600 and taller than 400, or full screen in both
        /// directions; a 700 by 300 window, which MyShow fades in, closes without a fade. The fade
        /// runs synchronously, so Dismissed is raised only after it ends.
        /// </summary>
        protected void OnDismissed(EventArgs e)
        {
            try
            {
                if((m_ClientWidth > 600 && m_ClientHeight > 400) || (m_ClientHeight_str == "fullscreen" && m_ClientWidth_str == "fullscreen") )
                {
                    FadeFormOut(this, AlertAnimationMillis);
                }
            }
            catch (Exception e1)
            {
                log.Error("OnDismissed1(): " + e1.Message);
            }

            log.Debug("in FormInfoMessages.OnDismissed: about to try/catch");

            try
            {
                // Raised before any teardown, so subscribers can still read the form and its
                // controls.
                if (Dismissed != null)
                    Dismissed(this, e);

                try
                {
                    // Browsers nested one level inside a Panel, and their children, are disposed
                    // before the panel itself. Any exception from this teardown is caught here
                    // without logging.
                    foreach (Control ctrl in this.Controls)
                    {
                        if (ctrl is Panel)
                        {
                            foreach (Control ctrl1 in ctrl.Controls)
                            {
                                if (ctrl1 is WebBrowser)
                                {
                                    foreach (Control ctrl2 in ctrl1.Controls)
                                    {
                                        ctrl2.Dispose();
                                    }
                                    ctrl1.Dispose();
                                }
                            }
                        }
                        ctrl.Dispose();
                    }
                    // Close and then Dispose; Dispose runs the override below, which also frees
                    // the timer and context menu held in components.
                    this.Close();
                    this.Dispose();
                }
                catch
                {
                    
                }
            }
            catch (Exception e1)
            {
                log.Error("DismissedEvent(): " + e1.Message + e1.StackTrace);
            }
            log.Debug("in FormInfoMessages.OnDismissed: done with try/catch");
        }

        /// <summary>
        /// components owns cmsP1 and ftmr1, which InitializeComponent creates inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the window from the designer layout. Current controls are copied to a list
        /// first so the live collection is not enumerated while it is cleared; they are then
        /// disposed along with the timer and menu, and InitializeComponent creates fresh ones.
        /// Values held only on controls, such as LabelX1's text and colour or the Dismiss button
        /// text, go back to designer values, while values in the m_ fields are kept.
        /// </summary>
        public void Reinit()
        {
            List<Control> oldControls = new List<Control>();
            foreach (Control ctrl in this.Controls)
            {
                oldControls.Add(ctrl);
            }
            this.Controls.Clear();
            foreach (Control ctrl in oldControls)
            {
                ctrl.Dispose();
            }
            if (components != null)
            {
                components.Dispose();
            }
            InitializeComponent();
        }

        /// <summary>
        /// Only hides; the window and its controls stay alive for a later show.
        /// </summary>
        public void MyHide()
        {
            log.Info("At FormInfoMessaging.MyHide");
           
            this.Hide();
        }

        /// <summary>
        /// Returns true exactly when focus stealing is off, so showing does not activate the
        /// window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { 
                
                if(!StealFocusOnActivation) return true;
                return false;
            }
        }

        /// <summary>
        /// The extra styles are added only for windows that must not take focus; other windows use
        /// the base parameters unchanged.
        /// </summary>
        protected override CreateParams CreateParams {
            
            get {
                if (! StealFocusOnActivation)
                {
					CreateParams baseParams = base.CreateParams;
                // for WS_EX_NOACTIVATE, see https://msdn.microsoft.com/en-us/library/windows/desktop/ff700543(v=vs.85).aspx
               // for WS_EX_TOOLWINDOW, see https://msdn.microsoft.com/en-us/library/windows/desktop/ff700543(v=vs.85).aspx
                baseParams.ExStyle |= 0x8000000 | 0x80;
					return baseParams;
                }
            return base.CreateParams;

            }
           
        }

        /// <summary>
        /// Call after the size, colour and content properties are set: placement uses the current
        /// Width and Height, and SizeAndAssemble builds the content from the stored values. It
        /// places the window, picks the animation, lays out the content, starts the guard timer and
        /// shows. It also clears ShowDismissButton, so the layout is sized against the full window
        /// height.
        /// </summary>
        public void MyShow()
    {
            try {
                log.Info("At FormInfoMessaging.MyShow");
                Screen myScreen = Screen.PrimaryScreen;

                ShowDismissButton = false;
                if (ShowOnMonitor > 0)
                {
                    // Only positive monitor numbers are looked up; FormCommonCode.showOnMonitor
                    // returns the screen to use.
                    myScreen = FormCommonCode.showOnMonitor(ShowOnMonitor, this);
                }

                Rectangle screen = myScreen.WorkingArea;
                log.Debug("From, MyShow(), screen.Width-Bounds.Width,screen.Height-Bounds.height: " + myScreen.Bounds.Width.ToString() + "," + myScreen.Bounds.Height.ToString());
                log.Debug("From, MyShow(), screen.Width,screen.Height: " + screen.Width.ToString() + "," + screen.Height.ToString());

                // Both sides of the working area must be zero or negative before the full screen
                // bounds are used instead.
                if (screen.Width <= 0 && screen.Height <= 0)
                {
                    log.Debug("From, MyShow(), screen.Width and becreen.Height are less than 0");
                    screen = myScreen.Bounds;
                    log.Debug("From, MyShow(), screen.Width,screen.Height: " + screen.Width.ToString() + "," + screen.Height.ToString());
                }

                try
                {
                    // Each corner also sets the slide direction. Centre example: a 1920 by 1040
                    // working area at the origin and a 375 by 225 window give (772, 407), since
                    // integer division drops the halves. BottomRight and any other value take the
                    // default branch.
                    switch (DisplayCorner)
                    {
                        case FormCommonCode.Corner.Center:
                            this.AlertAnimation = eAlertAnimation.RightToLeft;
                            this.Location = new Point(screen.Left + (screen.Width - this.Width)/2,
                                screen.Top + (screen.Height - this.Height)/2);
                            break;
                        case FormCommonCode.Corner.TopLeft:
                            this.AlertAnimation = eAlertAnimation.LeftToRight;
                            this.Location = new Point(screen.Left,
                                screen.Top);
                            break;
                        case FormCommonCode.Corner.TopRight:
                            this.AlertAnimation = eAlertAnimation.RightToLeft;
                            this.Location = new Point(screen.Right - this.Width,
                                screen.Top);
                            break;
                        case FormCommonCode.Corner.BottomLeft:
                            this.AlertAnimation = eAlertAnimation.BottomToTop;
                            this.Location = new Point(screen.Left,
                                screen.Bottom - this.Height);
                            break;

                        default:
                            this.AlertAnimation = eAlertAnimation.BottomToTop;
                            this.Location = new Point(screen.Right - this.Width,
                                screen.Bottom - this.Height);

                            break;

                    }
                }
                catch
                {
                    // Any failure while placing leaves the window at screen point (0, 0).
                    log.Error("MyShow(): WPF exception");
                    this.Location = new Point(0, 0);
                }

                // TryParse leaves 0 in the field when the string is not a number, so "fullscreen"
                // or an unset size fails the small-window test below and gets the fade.
                Int32.TryParse(m_ClientHeight_str, out m_ClientHeight);
                Int32.TryParse(m_ClientWidth_str, out m_ClientWidth);

                if (AlertAnimationMillis > 1000)
                {
                    AlertAnimationMillis = 1000;
                }
                // Windows from 1 to 600 wide and 1 to 400 high use the balloon's slide animation;
                // all others get duration 0 and a fade-in over AlertAnimationMillis. Example:
                // "300" by "200" slides for 200 ms, while "800" by "200" fades.
                if (m_ClientWidth <= 600 && m_ClientWidth > 0 && m_ClientHeight <= 400 && m_ClientHeight > 0)
                {
                    this.AlertAnimationDuration = AlertAnimationMillis;

                }
                else
                {
                    this.AlertAnimationDuration = 0;
                    FadeFormIn(this, AlertAnimationMillis);
                }

                // Full screen takes the working area's origin but the whole screen's bounds as its
                // size. It runs after placement, so it overrides the corner position.
                if (m_ClientHeight_str == "fullscreen" && m_ClientWidth_str == "fullscreen")
                {
                    this.Location = screen.Location;
                    this.Height = myScreen.Bounds.Height;
                    this.Width = myScreen.Bounds.Width;
                }

                // Content is laid out only after the final size is known, because SizeAndAssemble
                // measures from Width and Height.
                SizeAndAssemble();

                // The Tick handler only disables the timer, so it fires once and ends the guard
                // period.
                if (this.DismissButtonHTMLCloseDelayMilliseconds != 0)
                {
                    this.ftmr1.Interval = DismissButtonHTMLCloseDelayMilliseconds;
                    this.ftmr1.Enabled = true;
                    this.ftmr1.Tick += new EventHandler(this.tmr1_Tick);
                }
                log.Info("About to Show FormInfoMessaging");
                System.Console.WriteLine("FormInfoMessages.MyShow: this.Left,this.Top" + this.Left.ToString() + "," + this.Top.ToString());

                this.Show(false);
                // For focus-stealing windows this re-asserts top-most and activates; otherwise it
                // clears the TopMost flag set by InitializeComponent.
                this.ensureOnTop();
                log.Info("Shown, in FormInfoMessaging");

            } catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Raises opacity in steps of 0.245, waiting a quarter of sMilliseconds between steps
        /// without blocking the UI thread. With 200 ms the steps reach 0.245, 0.49, 0.735 and 0.98,
        /// and a fifth step reaches 1 or more and ends the loop: five 50 ms waits, about 250 ms.
        /// Being async void, it returns to MyShow at the first await, and an error leaves the
        /// window opaque.
        /// </summary>
        private async void FadeFormIn(Form sForm, int sMilliseconds)
        {
            try
            {
                sForm.Opacity = 0;
                while (sForm.Opacity < 1)
                {
                    await Task.Delay(sMilliseconds / 4);
                    sForm.Opacity += 0.245;
                }
                sForm.Opacity = 1;
            }
            catch (Exception e)
            {
                sForm.Opacity = 1;
                log.Error("FadeFormIn(): " + e.Message);
            }
        }

        /// <summary>
        /// Mirror of FadeFormIn that sleeps on the calling thread between steps, so OnDismissed
        /// does not continue until the window is fully transparent; with 200 ms that is five 50 ms
        /// sleeps.
        /// </summary>
        private void FadeFormOut(Form sForm, int sMilliseconds)
        {
            sForm.Opacity = 1;
            while (sForm.Opacity > 0)
            {
                System.Threading.Thread.Sleep(sMilliseconds / 4);
                sForm.Opacity -= 0.245;
            }
            sForm.Opacity = 0;
        }

        /// <summary>
        /// Removes the content controls that SizeAndAssemble adds (rich text boxes, browsers and
        /// picture boxes), so a repeated layout does not stack a second copy. The collection is
        /// copied to an array first because removing while enumerating Controls would change it
        /// mid-loop. Designer controls such as LabelX1 and btnDismiss stay.
        /// </summary>
        private void ReinitializeFormInfoMessagingCode()
        {
            log.Info("At FormInfoMessaging.ReinitializeFormInfoMessagingCode");
            Control[] currentControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(currentControls, 0);
            foreach (Control ctrl in currentControls)
            {
                if (ctrl is AutoScalingRichTextBox)
                {
                    this.Controls.Remove(ctrl);
                }
                else if (ctrl is WebBrowser)
                {
                    this.Controls.Remove(ctrl);
                }
                else if (ctrl is PictureBox)
                {
                    this.Controls.Remove(ctrl);
                }
            }
        }

       
        /// <summary>
        /// Replaces the whole window content with a one-line scrolling strip framed by narrow
        /// buttons, using the text colours and PlainText. The font is chosen against 90% of the
        /// strip height while the strip still has the full window size, before it is shrunk by 6
        /// pixels.
        /// </summary>
        private void InitializeScrollText()
        {

            log.Info("At FormInfoMessaging.InitializeScrollText");
            this.scrollingText1 = new ScrollingTextControl.ScrollingText();
            this.scrollingText1.BorderColor = System.Drawing.Color.Black;
            this.scrollingText1.Cursor = System.Windows.Forms.Cursors.Default;
            this.scrollingText1.Font = new System.Drawing.Font("Arial", 12F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scrollingText1.ForeColor = System.Drawing.Color.Black;
            this.scrollingText1.ForegroundBrush = null;
            this.scrollingText1.Name = "scrollingText1";
            this.scrollingText1.ScrollDirection = ScrollingTextControl.ScrollDirection.Left;
            this.scrollingText1.ShowBorder = true;
            this.scrollingText1.Size = new System.Drawing.Size(this.Width, this.Height);
            this.scrollingText1.StopScrollOnMouseOver = false;
            this.scrollingText1.TabIndex = 4;
            this.scrollingText1.Text = "scrollingText1";
            this.scrollingText1.TextScrollSpeed = 25;
            this.scrollingText1.VerticleTextPosition = ScrollingTextControl.VerticleTextPosition.Center;

            this.scrollingText1.ForeColor = this.TextForegroundColor;
            this.scrollingText1.BackColor = this.TextBackgroundColor;
            this.scrollingText1.ScrollText = this.PlainText;

            this.scrollingText1.Font = ScalingUtils.getFontSizeForPixelHeightAndReturnFont(this.CreateGraphics(),
                this.scrollingText1.Font, (int)(this.scrollingText1.Height * .9), 5, 200);

            int textstringwidth = ScalingUtils.getPixelWidthOfString(this.CreateGraphics(),
                                    this.scrollingText1.Font, this.PlainText);

            // The distance is the string's pixel width times the speed over 900, in integer
            // arithmetic. Example: a 300 px string at speed 25 gives 8 and keeps speed 25; a 720
            // px string gives 20, which exceeds 10, so the speed drops to 10 and the distance
            // becomes 8.
            int calcscrolldistance = textstringwidth * this.scrollingText1.TextScrollSpeed / 900;
            if (calcscrolldistance > 10)
            {
                this.scrollingText1.TextScrollSpeed = 10;
                calcscrolldistance = textstringwidth * (this.scrollingText1.TextScrollSpeed) / 900;

            }
            this.scrollingText1.TextScrollDistance = calcscrolldistance;
            // Every button is 15 px wide and 6 px shorter than the window.
            Button btnNextScroll = CreateScrollButton("<<", this.Height - 6);
            Button btnPrevScroll = CreateScrollButton(">>", this.Height - 6);
            Button btnHome = CreateScrollButton("H", this.Height - 6);
            Button btnInfo = CreateScrollButton("i", this.Height - 6);
            //// Position the ScrollingText control.		

            btnNextScroll.Location = new Point(3, 3);
            // Layout for a 375 wide window: "<<" at x 3, the strip at x 18 and 324 wide, ">>" at
            // 342 and "i" at 357, so the last button ends at 372. The 51 subtracted is the 18 px
            // left offset, two 15 px buttons and a 3 px right margin.
            this.scrollingText1.Location = new Point(18, 3);
            this.scrollingText1.Width = (int)(this.Width) - 51;

            this.scrollingText1.Height = (int)(this.Height) - 6;


            btnPrevScroll.Location = new Point(18 + this.scrollingText1.Width, 3);
            btnInfo.Location = new Point(33 + this.scrollingText1.Width, 3);

            // Holding either arrow changes the scroll and releasing restores it; the "i" button
            // dismisses through btnDismiss_Click1.
            btnNextScroll.MouseDown += new MouseEventHandler(btn_MouseDownStop);
            btnNextScroll.MouseUp += new MouseEventHandler(btn_MouseUp);
            btnPrevScroll.MouseDown += new MouseEventHandler(btn_MouseDownStop);
            btnPrevScroll.MouseUp += new MouseEventHandler(btn_MouseUp);


            btnInfo.Click += new EventHandler(btnDismiss_Click1);

            btnHome.Click += new EventHandler(BtnHome_Click);

            // Border and window background take the strip's background so the strip blends into
            // the window.
            this.scrollingText1.BorderColor = this.scrollingText1.BackColor;

            this.BackColor = this.scrollingText1.BackColor;
            this.BackColor2 = this.scrollingText1.BackColor;
            this.ShowCloseButton = false;


            // Designer controls, including the Dismiss button, leave the window here; Reinit in
            // ExitScrollMode creates them again.
            this.Controls.Clear();
            this.Controls.Add(btnNextScroll);
            this.Controls.Add(this.scrollingText1);

            this.Controls.Add(btnPrevScroll);
            this.Controls.Add(btnInfo);
        }

        /// <summary>
        /// Flat, borderless button in the text colours that turns dark grey under the mouse.
        /// </summary>
        private Button CreateScrollButton(string sText, int sHeight)
        {
            Button btnTemp = new Button();

            btnTemp.BackColor = this.TextBackgroundColor;
            btnTemp.ForeColor = this.TextForegroundColor;
            btnTemp.Text = sText;
            btnTemp.Size = new Size(15, sHeight);
            btnTemp.Font = new System.Drawing.Font("Arial", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnTemp.FlatStyle = FlatStyle.Flat;
            btnTemp.FlatAppearance.BorderSize = 0;
            btnTemp.FlatAppearance.MouseOverBackColor = Color.DarkGray;
            return btnTemp;
        }

        /// <summary>
        /// Saves the current distance and speed, then adds 10 to the distance and sets the speed to
        /// 1 while the button is held. "&lt;&lt;" keeps the leftward direction and "&gt;&gt;"
        /// reverses it; the button text is what is compared, so changing the labels changes the
        /// behaviour.
        /// </summary>
        private void btn_MouseDownStop(object sender, MouseEventArgs e)
        {
         
            this.originaltextscrolldistance = this.scrollingText1.TextScrollDistance;
            this.originaltextscrollspeed = this.scrollingText1.TextScrollSpeed;
            this.scrollingText1.TextScrollDistance = this.scrollingText1.TextScrollDistance + 10;
            this.scrollingText1.TextScrollSpeed = 1;

            if (((Button)sender).Text.Equals(">>"))
            {
                this.scrollingText1.ScrollDirection = ScrollingTextControl.ScrollDirection.Right;
            }
        }

        /// <summary>
        /// Restores the values saved by the preceding mouse down on the button and always returns
        /// to leftward scrolling.
        /// </summary>
        private void btn_MouseUp(object sender, MouseEventArgs e)
        {
            this.scrollingText1.TextScrollDistance = this.originaltextscrolldistance;
            this.scrollingText1.TextScrollSpeed = this.originaltextscrollspeed;
            this.scrollingText1.ScrollDirection = ScrollingTextControl.ScrollDirection.Left;
        }

        /// <summary>
        /// Saves the normal size for ExitScrollMode, resizes to the stored strip size and shows
        /// again. A Center corner is changed to BottomRight and stays so after leaving scroll mode.
        /// </summary>
        private void EnterScrollMode()
        {
            log.Info("At FormInfoMessaging.EnterScrollMode");
            m_NormalHeight = this.Height;
            m_NormalWidth = this.Width;
            if (DisplayCorner == FormCommonCode.Corner.Center)
            {
                DisplayCorner = FormCommonCode.Corner.BottomRight;
            }
            this.Size = new Size(m_ScrollWidth, m_ScrollHeight);
            ScrollMode = true;
            MyShow();
        }

        /// <summary>
        /// Saves the strip size for the next entry, rebuilds the designer controls with Reinit,
        /// restores the normal size and lays out again through MyShow. Subject text and button
        /// styling kept only on the rebuilt controls must be set again.
        /// </summary>
        private void ExitScrollMode()
        {
            log.Info("At FormInfoMessaging.ExitScrollMode");
            m_ScrollHeight = this.Height;
            m_ScrollWidth = this.Width;
            ScrollMode = false;
            this.Update();
            Reinit();
            this.Size = new Size(m_NormalWidth, m_NormalHeight);
            MyShow();
        }

        private void BtnHome_Click(object sender, EventArgs e)
        {
            ExitScrollMode();
        }

        /// <summary>
        /// Lays out a content area below whichever of the subject label and the optional
        /// balloonphoto.jpg reaches lower, then adds an auto-scaling rich text box or a WebBrowser
        /// there, with an optional logo from PictureUrl to its left. MyShow calls it while the
        /// window is hidden.
        /// </summary>
        private void SizeAndAssemble()
        {
            log.Info("At FormInfoMessaging.SizeAndAssemble");

            // Hiding runs with AlertAnimation set to None, and the direction chosen by MyShow is
            // then restored for the later show.
            eAlertAnimation previousAnimation = this.AlertAnimation;
            this.AlertAnimation = eAlertAnimation.None;
            this.Visible = false;
            this.AlertAnimation = previousAnimation;

            PictureBox balloonPicture = new PictureBox();
            // Outside full HTML mode the Dismiss button is made visible.
            if (!this.FullHtmlMode)
            {
                btnDismiss.Visible = true;
            }
            bool picPictureBox_visible = false;
            // The relative path is resolved against the process's current directory.
            if (File.Exists("balloonphoto.jpg"))
            {
                balloonPicture.ImageLocation = "balloonphoto.jpg";
                balloonPicture.BackColor = Color.Transparent;
                
                balloonPicture.Load();


                picPictureBox_visible = true;


            }

            bool LabelX1_visible = false;

            // The label shows whenever it has text. InitializeComponent gives it non-empty text,
            // so it stays visible unless SubjectText is set to null or empty.
            if (!string.IsNullOrEmpty(LabelX1.Text))
            {
                LabelX1_visible = true;
            }
            // With no label the photo goes to the top-left. With a label, the label goes there and
            // the photo is placed 25 px in from the right edge: a 375 wide window and a 120 wide
            // image put it at x 230.
            if (!LabelX1_visible)
            {
                balloonPicture.Location = new Point(10, 10);
                

                LabelX1.Visible = false;

                LabelX1.Update();

            }
            else
            {
                LabelX1.Update();
                LabelX1.Location = new Point(10, 10);
                int presetBBWidth = 25;
                int tempXLocation = 0;



                if (balloonPicture.Image != null)
                {
                    tempXLocation = this.Width - (presetBBWidth + balloonPicture.Image.Width);
                }

                // An image wider than the window less 25 gives a negative x. The photo is then
                // reloaded into a 300 by 40 box through FormCommonCode, placed from its new width
                // and hidden.
                if(tempXLocation < 0)
                {
                    balloonPicture.Size = new Size(300,40);
                    FormCommonCode.resizeImage(FormCommonCode.LoadPicture("balloonphoto.jpg", this.HttpsProtocols, this.IsScreenLocked), balloonPicture, true);
                    tempXLocation = this.Width - (presetBBWidth + balloonPicture.Image.Width);
                    balloonPicture.Visible = false;
                }
                balloonPicture.Location = new Point(tempXLocation, 10);
 
            }

            // The box is 300 by 40 for every later bounds and height calculation, whatever size
            // the image has.
            balloonPicture.Size = new Size(300, 40);

            if (LabelX1_visible)
            {
                this.Controls.Add(LabelX1);
                LabelX1.Update();

                LabelX1.Visible = true;
            }

            if (picPictureBox_visible)
            {
                this.Controls.Add(balloonPicture);

                if (LabelX1_visible)
                {
                    // If the photo overlaps the label, the photo is hidden.
                    if (LabelX1.Bounds.IntersectsWith(balloonPicture.Bounds))
                    {
                        balloonPicture.Visible = false;
                    }
                    else
                    {
                        balloonPicture.Visible = true;
                    }

                }
                else
                {
                    balloonPicture.Visible = true;
                }
            }

            // Content takes 90% of the free height and 95% of the window width; a logo takes 20%
            // of the width.
            float per_height = (float)0.90;
            float per_width = (float)0.95;
            float per_logowidth = (float)0.2;
            LabelX1.Update();
            balloonPicture.Update();
            
            int alertformwidth = this.Width;

            Point tempPoint = this.btnDismiss.Location;

            // The bottom limit is the Dismiss button's top edge, or the window height when the
            // button is not shown.
            int dismissbuttonheight = tempPoint.Y;
            if(!this.ShowDismissButton)
            {
                dismissbuttonheight = this.Height;
            }
            tempPoint = this.LabelX1.Location;

            Size tempSize;
            int remaining_height_under_LabelX = dismissbuttonheight - (tempPoint.Y + this.LabelX1.Size.Height);
            tempPoint = balloonPicture.Location;
            tempSize = balloonPicture.Size;

            int remaining_height_under_balloonPicture = dismissbuttonheight - (tempPoint.Y + balloonPicture.Size.Height);

            // An absent element gets int.MaxValue so it never wins the smaller-space comparison
            // below.
            if(!LabelX1_visible)
            {
                remaining_height_under_LabelX = int.MaxValue;
            }

            if(!picPictureBox_visible)
            {
                remaining_height_under_balloonPicture = int.MaxValue;
            }

            int local_height = 0;
            int local_width = 0;
            int local_top = 0;
            int local_left = 0;

            // The element with less room below it is the lower one, and the content is centred in
            // the gap beneath it. Example: a 375 by 225 window with bottom limit 225, a label at y
            // 10 that is 32 high, and no photo leave 183 px; the width is 356 and the height 165
            // after rounding 356.25 and 164.7, top is 42 + (183 - 165) / 2 = 51, and left is (375
            // - 356) / 2 = 9.
            if (!LabelX1_visible && !picPictureBox_visible)
            {
                local_height = dismissbuttonheight;
                local_width =  alertformwidth;
                local_top = 0;
                local_left = 0;
            }
            else if (!LabelX1_visible || remaining_height_under_balloonPicture <= remaining_height_under_LabelX)
            {
                local_width = Convert.ToInt32(alertformwidth * per_width);
                local_height = Convert.ToInt32(remaining_height_under_balloonPicture * per_height);

                tempPoint = balloonPicture.Location;
                local_top = tempPoint.Y + balloonPicture.Height + (remaining_height_under_balloonPicture - local_height) / 2;
                local_left = (alertformwidth - local_width) / 2;
            }
            else if (!picPictureBox_visible || remaining_height_under_LabelX <= remaining_height_under_balloonPicture)
            {
                local_width = Convert.ToInt32(alertformwidth * per_width);
                local_height = Convert.ToInt32(remaining_height_under_LabelX * per_height);

                tempPoint = this.LabelX1.Location;
                local_top = tempPoint.Y + this.LabelX1.Height + (remaining_height_under_LabelX - local_height) / 2;
                local_left = (alertformwidth - local_width) / 2;
            }
            else
            {
                log.Error("FormCommonCode.SizeAnAssemble(): Created top, width, and height from else statement");
            }

            
            Size local_size = new Size(local_width, local_height);
            Point local_point = new Point(local_left, local_top);

            // Clears the content left by a previous layout, which also removes the photo added
            // just above; that is why it is added again next.
            ReinitializeFormInfoMessagingCode();

            if (picPictureBox_visible)
            {
                this.Controls.Add(balloonPicture);

            }
            
            //create a picturebox to have the URL displayed to the side of the screen
            PictureBox picPictureBox = new PictureBox();
            // Logo example on a 375 wide window: the logo is 75 px wide at x 10, and the content
            // narrows to 375 - 75 - 30 = 270 and moves to x 95. That leaves 10 px between the
            // logo, the content and the right edge.
            if (!string.IsNullOrEmpty(this.PictureUrl))
            {
                int local_PictureBoxWidth = Convert.ToInt32(alertformwidth * per_logowidth);
                int padding = 10;
                picPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                picPictureBox.Location = new Point(padding, local_top);
                picPictureBox.Size = new Size(local_PictureBoxWidth, local_height);
                picPictureBox.BorderStyle = BorderStyle.FixedSingle;

                picPictureBox.Image = FormCommonCode.resizeImage(FormCommonCode.LoadPicture(this.PictureUrl, this.HttpsProtocols, this.IsScreenLocked), picPictureBox, true);
                this.Controls.Add(picPictureBox);
                this._reflectionImage1.Visible = false;
                local_width = alertformwidth-local_PictureBoxWidth - (3 * padding);
                local_left = picPictureBox.Location.X + picPictureBox.Size.Width + padding;
                local_top = picPictureBox.Location.Y;
            }


            local_size = new Size(local_width,local_height);
  
            local_point = new Point(local_left, local_top);



            // Plain text goes into an AutoScalingRichTextBox with minimum font size 9;
            // ScaleFontToFit is called only after the box has its final size and is on the form.
            if (!this.IsTextHtml)
            {
                AutoScalingRichTextBox autoScaling1 = new AutoScalingRichTextBox();
                autoScaling1.MinFontSize = 9;
                autoScaling1.Location = local_point;
                autoScaling1.Size = local_size;
                autoScaling1.BackColor = this.TextBackgroundColor;
                autoScaling1.ForeColor = this.TextForegroundColor;
                ((TextBoxBase)autoScaling1).BorderStyle = BorderStyle.FixedSingle;
                ((TextBoxBase)autoScaling1).ReadOnly = false;
                autoScaling1.Text = this.PlainText;


                this.Controls.Add(autoScaling1);
                autoScaling1.ScaleFontToFit();

            }
            else
            {
                WebBrowser webBrowser1 = new WebBrowser();
                webBrowser1.Name = "webBrowser1";
                webBrowser1.AccessibleName = "WebBrowser1";
                webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentComplete);
                webBrowser1.WebBrowserShortcutsEnabled = false;
                webBrowser1.Size = local_size;

                // Loading about:blank first gives the control a Document, so Write has one to act
                // on.
                webBrowser1.Navigate("about:blank");

                if (webBrowser1.Document != null)
                {
                    webBrowser1.Document.Write(string.Empty);
                }
                webBrowser1.AllowWebBrowserDrop = false;

                // Script error dialogs are suppressed only while the screen is locked.
                webBrowser1.ScriptErrorsSuppressed = this.IsScreenLocked ? true : false;
               
                
                // The browser spans the full width and either the full window height or the height
                // above the Dismiss button less 10. Its location is not set, so it stays at the
                // form's top-left corner. The label and pictures are hidden.
                if (FullHtmlMode)
                {
                    int ClientHeight  = dismissbuttonheight - 10;
                    int ClientWidth = this.Width;

                    this.BorderColor = Color.Transparent;
                    if (this.ShowDismissButton)
                    {
                        ClientWidth = this.Width;
                        ClientHeight = dismissbuttonheight - 10;
                        btnDismiss.Visible = true;
                    }
                    else
                    {
                        ClientHeight = this.Height;
                        ClientWidth = this.Width;
                        btnDismiss.Visible = false;
                    }
                    webBrowser1.Size = new Size(ClientWidth, ClientHeight);

                    // Iframes in the body are swapped for placeholders before the body is loaded.
                    m_resizedHtmlBody = reSizeIframes(this.HtmlBody);

                    // If no document body exists yet, about:blank is loaded again and pending
                    // messages are processed once before DocumentText is set.
                    if (webBrowser1.Document == null || webBrowser1.Document.Body == null)
                    {
                        log.Debug("webBrowser1.Document which is");
                        webBrowser1.Navigate("about:blank");
                        Application.DoEvents();
                    }

                    log.Debug("this.webBrowser1.Document.Write-begin");
                    
                    webBrowser1.Refresh();
                    webBrowser1.DocumentText = m_resizedHtmlBody;

                    this.LabelX1.Visible = false;
                    balloonPicture.Visible = false;
                    picPictureBox.Visible = false;
                }
                else
                {
                    // PlainText is wrapped in a minimal page whose style sets the text colours as
                    // HTML colour strings. PlainText is inserted as is, so any markup in it is
                    // rendered.
                    string pTextBodyTemplate = "<style>body{background-color:{BGCOLOR};color:{TEXTCOLOR};}</style>";

                    string Html_BG_Color = ColorTranslator.ToHtml(this.TextBackgroundColor);
                    string Html_FG_Color = ColorTranslator.ToHtml(this.TextForegroundColor);

                    string pTextBodyTemplate1 = pTextBodyTemplate.Replace("{BGCOLOR}", Html_BG_Color).Replace("{TEXTCOLOR}", Html_FG_Color);

                    string pHTMLBody = "<html>" +
                        "<body >" + pTextBodyTemplate1;

                    string pHTMLEnd = "</body></html>";
                    webBrowser1.DocumentText = pHTMLBody + this.PlainText + pHTMLEnd;
                }

                // Navigating is hooked for every browser so that URLs carrying "dismiss" close the
                // window. The document-level mouse and click handlers are attached later, on
                // DocumentCompleted.
                webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);

                // Processes pending messages once if the page is not yet complete; this is a
                // single pass, not a wait for completion.
                if (webBrowser1.ReadyState != WebBrowserReadyState.Complete) { Application.DoEvents(); }

                webBrowser1.IsWebBrowserContextMenuEnabled = false;

                this.Controls.Add(webBrowser1);
            }
            this.labelX2.Visible = false;

            log.Info("At FormInfoMessaging.SizeAndAssemble EXIT");
        }

        /// <summary>
        /// Replaces each iframe element with a small video placeholder, matching lazily and across
        /// line breaks from "&lt;iframe " to the next "&lt;/iframe&gt;". Example:
        /// "&lt;p&gt;a&lt;/p&gt;&lt;iframe src=x&gt;&lt;/iframe&gt;" becomes
        /// "&lt;p&gt;a&lt;/p&gt;&lt;video controls&gt;xx&lt;/video&gt;". The match is
        /// case-sensitive and needs a space after the tag name. An exception is logged and the text
        /// built so far is returned.
        /// </summary>
        static string reSizeIframes(string rawHTML)
        {
            string reSizedHTML = rawHTML;
            try
            {
                foreach (Match match in Regex.Matches(reSizedHTML, @"<iframe .*?</iframe>", RegexOptions.Singleline))
                {
                    reSizedHTML = reSizedHTML.Replace(match.ToString(), "<video controls>xx</video>");
                }
            } catch (Exception e)
            {
                log.Error("reSizeIframes(): " + e.Message + " " + e.StackTrace);
            }

            return reSizedHTML;
        }

        /// <summary>
        /// Acts on the document's active element. A class containing "dismiss" or "DISMISS"
        /// dismisses once the guard timer has stopped. Otherwise inner text that is an absolute
        /// http or https URL opens in the default browser, or failing that a class value that is
        /// one. Elements with no class and no URL text are ignored. While the screen is locked or
        /// the app runs as a service, only dismissal works and other clicks show a notice; focus
        /// returns to the form afterwards.
        /// </summary>
        private void webBrowser1_Clicked(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlDocument linkdocument = (HtmlDocument)sender;
                // GetAttribute gives an empty string for a missing class, so the Contains checks
                // below run on an empty string.
                String linkclassinfo = linkdocument.ActiveElement.GetAttribute("class");
                String thestring = linkdocument.ActiveElement.InnerHtml;
                bool x1 = Uri.IsWellFormedUriString(thestring, System.UriKind.Absolute);
                log.Info("thestring: " + thestring + ",iswellformedURIstring" + x1.ToString());
                log.Info("linkclassinfo: " + linkclassinfo);

                if (x1 || !string.IsNullOrEmpty(linkclassinfo))
                {

                    if ((this.IsScreenLocked || this.IsAppRunsAsService) &&
                        !linkclassinfo.Contains("dismiss") && !linkclassinfo.Contains("DISMISS"))
                    {
                        MessageBox.Show("This feature is not available while the screen is locked.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Only these two spellings count; a class such as "Dismiss" is handled
                        // like any other class.
                        if (linkclassinfo.ToString().Contains("dismiss") || linkclassinfo.ToString().Contains("DISMISS"))
                        {
                            if(!this.ftmr1.Enabled)
                            {
                                this.OnDismissed(EventArgs.Empty);
                            }
                        }
                        else if (x1)
                        {
                            if (IsWebUrl(thestring))
                            {
                                GaldedorDesktopCommon.LaunchDefaultBrowser(thestring);
                            }
                        }
                        else if (!linkclassinfo.Contains("dismiss") && !linkclassinfo.Contains("DISMISS"))
                        {
                            if (IsWebUrl(linkclassinfo))
                            {
                                GaldedorDesktopCommon.LaunchDefaultBrowser(linkclassinfo);
                            }
                        }



                        // In full-screen windows every non-dismiss click also shows this notice.
                        if ((m_ClientHeight_str == "fullscreen" && m_ClientWidth_str == "fullscreen") &&
                                            (!(linkclassinfo.Contains("dismiss") || linkclassinfo.Contains("DISMISS"))))
                        {
                            MessageBox.Show("This form with a text colored link will dismiss when any colored text is clicked.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("webBrowser1_MouseUp_1: " + ex.Message + " " + ex.StackTrace);
            }
            this.Focus();
        }

        /// <summary>
        /// Accepts only absolute http and https URIs, so mailto or file links are not launched.
        /// </summary>
        private static bool IsWebUrl(string value)
        {
            Uri uri;
            return Uri.TryCreate(value, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// DocumentCompleted can fire for each load of the document, so each handler is removed
        /// before it is added. Delegates for the same method on the same form compare equal, which
        /// keeps one subscription each.
        /// </summary>
        private void webBrowser1_DocumentComplete(Object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser webBrowser1 = sender as WebBrowser;
            if (webBrowser1 == null || webBrowser1.Document == null)
            {
                return;
            }
            webBrowser1.Document.ContextMenuShowing -= new HtmlElementEventHandler(webBrowser1_ContextMenuShowing);
            webBrowser1.Document.MouseDown -= new HtmlElementEventHandler(webBrowser1_MouseDown_2);
            webBrowser1.Document.MouseMove -= new HtmlElementEventHandler(webBrowser1_MouseMove);
            webBrowser1.Document.MouseUp -= new HtmlElementEventHandler(webBrowser1_MouseUp_2);
            webBrowser1.Document.Click -= new HtmlElementEventHandler(webBrowser1_Clicked);

            webBrowser1.Document.ContextMenuShowing += new HtmlElementEventHandler(webBrowser1_ContextMenuShowing);
            webBrowser1.Document.MouseDown += new HtmlElementEventHandler(webBrowser1_MouseDown_2);
            webBrowser1.Document.MouseMove += new HtmlElementEventHandler(webBrowser1_MouseMove);
            webBrowser1.Document.MouseUp += new HtmlElementEventHandler(webBrowser1_MouseUp_2);
            webBrowser1.Document.Click += new HtmlElementEventHandler(webBrowser1_Clicked);
        }

        /// <summary>
        /// The browser's own menu appears only with Shift held. Otherwise, if right-click dismissal
        /// is allowed, the menu with the dismiss item opens at the form's location offset by the
        /// mouse position within the document.
        /// </summary>
        private void webBrowser1_ContextMenuShowing(Object sender, HtmlElementEventArgs e)
        {
            e.ReturnValue = (e.ShiftKeyPressed);
            if (!e.ReturnValue && this.AllowUserRightClickToDismiss)
            {
                this.cmsP1.Show(this.Location.X + e.MousePosition.X, this.Location.Y + e.MousePosition.Y);
            }
        }

        /// <summary>
        /// A URL containing "dismiss" or "DISMISS" is cancelled even while the guard timer runs,
        /// and dismisses the window only after the timer has stopped; other navigations go ahead.
        /// </summary>
        private void webBrowser1_Navigating(Object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                log.Info("Checking url to be navigatedto " + e.Url.ToString());
                if (e.Url.ToString().Contains("dismiss") || e.Url.ToString().Contains("DISMISS"))
                {
                    if (!this.ftmr1.Enabled)
                    {
                        this.OnDismissed(EventArgs.Empty);
                    }
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                log.Error("webBrowser1_Navigating: Error" + ex.Message);
            }
        }

        /// <summary>
        /// Disabling the timer ends the guard period, so the handler runs once per period.
        /// </summary>
        private void tmr1_Tick(Object onject, EventArgs eventargs)
        {
            this.ftmr1.Enabled = false;
        }

        /// <summary>
        /// Like the Dismiss button and the dismiss keys, this menu item is not held back by the
        /// guard timer.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.OnDismissed(EventArgs.Empty);
        }

        /// <summary>
        /// Reinit calls this again to rebuild these controls, which creates a new timer and menu
        /// inside a new components container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInfoMessaging));
            this._reflectionImage1 = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnDismiss = new System.Windows.Forms.Button();
            this.cmsP1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ftmr1 = new System.Windows.Forms.Timer(this.components);
            this.cmsP1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _reflectionImage1
            // 
            this._reflectionImage1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this._reflectionImage1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._reflectionImage1.Image = ((System.Drawing.Image)(resources.GetObject("_reflectionImage1.Image")));
            this._reflectionImage1.Location = new System.Drawing.Point(12, 0);
            this._reflectionImage1.Name = "_reflectionImage1";
            this._reflectionImage1.Size = new System.Drawing.Size(70, 133);
            this._reflectionImage1.TabIndex = 0;
            this._reflectionImage1.Visible = false;
            // 
            // LabelX1
            // 
            this.LabelX1.AutoSize = true;
            this.LabelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.LabelX1.Location = new System.Drawing.Point(88, 14);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(81, 32);
            this.LabelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.LabelX1.TabIndex = 2;
            this.LabelX1.Text = "<u>Update</u>";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(88, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(261, 99);
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "<font color=\"blue\"><u>Please tell us if you play any instruments:</u></font>";
            this.labelX2.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX2.WordWrap = true;
            // 
            // btnDismiss
            // 
            this.btnDismiss.AccessibleDescription = "Button with Visual Basic .NET";
            this.btnDismiss.AccessibleName = "Dismiss";
            this.btnDismiss.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDismiss.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDismiss.AutoSize = true;
            this.btnDismiss.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(216)))), ((int)(((byte)(255)))));
            this.btnDismiss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDismiss.Location = new System.Drawing.Point(148, 155);
            this.btnDismiss.MinimumSize = new System.Drawing.Size(75, 23);
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.Size = new System.Drawing.Size(75, 29);
            this.btnDismiss.TabIndex = 5;
            this.btnDismiss.Text = "Dismiss";
            this.btnDismiss.UseVisualStyleBackColor = false;
            this.btnDismiss.Click += new System.EventHandler(this.btnDismiss_Click1);
            // 
            // cmsP1
            // 
            this.cmsP1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.cmsP1.Name = "contextMenuStrip1";
            this.cmsP1.Size = new System.Drawing.Size(210, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.toolStripMenuItem1.Text = "Right-click to dismiss this alert";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // FormInfoMessaging
            // 
            this.AccessibleDescription = "Dialog that just contains text";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(217)))), ((int)(((byte)(239)))));
            this.BackColorGradientAngle = 50;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ClientSize = new System.Drawing.Size(372, 196);
            this.ControlBox = true;
            this.Controls.Add(this.btnDismiss);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.LabelX1);
            this.Controls.Add(this._reflectionImage1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormInfoMessaging";
            this.ShowCloseButton = false;
            this.Style = DevComponents.DotNetBar.eBallonStyle.Office2007Alert;
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.FormInfoMessagingActive);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Click += new System.EventHandler(this.advancedForm_clicked);
            this.DoubleClick += new System.EventHandler(this.advancedForm_dblClicked);
            this.Enter += new System.EventHandler(this.advancedForm_clicked);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.advancedForm_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advancedForm_MouseDown);
            this.MouseHover += new System.EventHandler(this.advancedForm_clicked);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.advancedForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advancedForm_MouseUp);
            this.cmsP1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Searches only direct children and returns the first one with that name, or null.
        /// </summary>
        private Control getControlByName(string pControlName)
        {
            foreach (Control c in this.Controls)
            {
                if (c.Name == pControlName)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Starts a drag and turns the border yellow. Browser events supply document coordinates,
        /// so the form location is added to approximate screen coordinates; otherwise the cursor's
        /// screen position is used.
        /// </summary>
        private void advancedForm_MouseDown(object sender, MouseEventArgs e)
        {
            FormBeingDragged = true;
            this.BorderColor = Color.Yellow;
            if (IsMouseInsideWebBrowser)
                MouseDownLocation = new Point(this.Location.X + e.X, this.Location.Y + e.Y);
            else
                MouseDownLocation = Cursor.Position;

            DXAlertLocationOnMouseDown = this.Location;
        }

        /// <summary>
        /// Moves the window by the pointer's travel since the press. Example: pressed at (500, 300)
        /// with the window at (400, 200), and the pointer now at (520, 310), the window moves to
        /// (420, 210). Nothing moves unless AllowUserToMove is true.
        /// </summary>
        private void advancedForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.AllowUserToMove && FormBeingDragged)
            {

                Point MouseLocation;
                if (IsMouseInsideWebBrowser)
                    MouseLocation = new Point(this.Location.X + e.X, this.Location.Y + e.Y);
                else
                    MouseLocation = Cursor.Position;
                Point Temp = Point.Subtract(MouseLocation, new Size(MouseDownLocation));
                this.Location = Point.Add(DXAlertLocationOnMouseDown, new Size(Temp));
            }
        }

        /// <summary>
        /// Forwards a document mouse move to the form handler as a left-button move.
        /// </summary>
        private void webBrowser1_MouseMove(object sender, HtmlElementEventArgs e)
        {
            MouseEventArgs f = new MouseEventArgs(MouseButtons.Left, 1, e.MousePosition.X, e.MousePosition.Y, 1);
            this.advancedForm_MouseMove(sender, f);
        }

        /// <summary>
        /// Marks the press as coming from the document before handing it to the form handler.
        /// </summary>
        private void webBrowser1_MouseDown_2(object sender, HtmlElementEventArgs e)
        {
            IsMouseInsideWebBrowser = true;
            MouseEventArgs f = new MouseEventArgs(MouseButtons.Left, 1, e.MousePosition.X, e.MousePosition.Y, 1);
            this.advancedForm_MouseDown(sender, f);
        }


        /// <summary>
        /// Ends the drag and makes the border transparent. The arguments are not read, so the
        /// document handler can pass null.
        /// </summary>
        private void advancedForm_MouseUp(object sender, MouseEventArgs e)
        {
            FormBeingDragged = false;
            this.BorderColor = Color.Transparent;
        }

        private void webBrowser1_MouseUp_2(object sender, HtmlElementEventArgs e)
        {
            IsMouseInsideWebBrowser = false;
            this.advancedForm_MouseUp(null, null);
        }

        /// <summary>
        /// On activation, focuses a browser found one level inside a Panel and restores full
        /// opacity, undoing the dimming from advancedForm_lostFocus.
        /// </summary>
        private void FormInfoMessagingActive(object sender, EventArgs e)
        {
            log.Info("At FormInfoMessaging.Activated");
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Panel)
                {
                    foreach (Control ctrl1 in ctrl.Controls)
                    {
                        if (ctrl1 is WebBrowser)
                        {
                            log.Info("At FormInfoMessaging.Activated-giving web focus");
                            ctrl.Select();
                            ctrl1.Select();
                            ctrl1.Focus();
                        }
                    }
                }
            }
            this.Opacity = 1;
        }

        /// <summary>
        /// The balloon's close button dismisses the same way as the Dismiss button.
        /// </summary>
        private void FormInfoMessaging_CloseButtonClick(object sender, EventArgs e)
        {
            this.btnDismiss_Click1(null, null);
        }

        /// <summary>
        /// A double click restores full opacity after dimming.
        /// </summary>
        private void advancedForm_dblClicked(object sender, EventArgs e)
        {
            if (this.Opacity < 1)
            {
                this.Opacity = 1;
            }
        }

        /// <summary>
        /// Also wired to Enter and MouseHover, so any of these restores full opacity.
        /// </summary>
        private void advancedForm_clicked(object sender, EventArgs e)
        {
            this.Opacity = 1;
            System.Console.WriteLine("Mouse clicked");
        }

        /// <summary>
        /// Applies the top-most or non-top-most choice once the form loads.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            this.ensureOnTop();
        }

        /// <summary>
        /// Wired to Deactivate and Leave by the ReduceOpacityIfNotActive setter. The flag is
        /// checked again here, so setting it to false stops the dimming even though the handlers
        /// stay attached.
        /// </summary>
        private void advancedForm_lostFocus(object sender, EventArgs e)
        {
            
            if (this.ReduceOpacityIfNotActive)
            {
                
                this.Opacity = 0.7;
            }
        }

        private void advancedForm_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void btnDismiss_Click1(object sender, EventArgs e)
        {
            this.OnDismissed(EventArgs.Empty);

        }

        #region attributes

        
        /// <summary>
        /// Gates link launching in webBrowser1_Clicked, decides script error suppression, and is
        /// passed to picture loading.
        /// </summary>
        public bool IsScreenLocked
        {
            get { return m_IsScreenLocked; }
            set { m_IsScreenLocked = value; }
        }

        /// <summary>
        /// Write-only: keeps the string for MyShow and sets Width through
        /// FormCommonCode.ClientSizeHelper with the 375 fallback. "fullscreen" measures against the
        /// full bounds of the screen holding the form at that moment; anything else measures
        /// against its working area, which excludes the taskbar.
        /// </summary>
        public string ClientWidth
        {
            set
            {
                this.m_ClientWidth_str = value;
                if (this.m_ClientWidth_str == "fullscreen")
                {
                    this.Width = FormCommonCode.ClientSizeHelper(m_ClientWidth_str, Screen.GetBounds(
                    this).Width, m_PresetIntWidth);
                }
                else
                {
                    this.Width = FormCommonCode.ClientSizeHelper(m_ClientWidth_str, Screen.GetWorkingArea(this).Width,
                      m_PresetIntWidth);
                }
            }

         }

        /// <summary>
        /// Same scheme as ClientWidth, applied to the height with the 225 fallback.
        /// </summary>
        public string ClientHeight
        {
            set
            {
                this.m_ClientHeight_str = value;

                if(this.m_ClientHeight_str == "fullscreen")
                {
                    this.Height = FormCommonCode.ClientSizeHelper(m_ClientHeight_str,
                     Screen.GetBounds(this).Height, m_PresetIntHeight);
                } 
                else
                {
                    this.Height = FormCommonCode.ClientSizeHelper(m_ClientHeight_str,
                     Screen.GetWorkingArea(this).Height, m_PresetIntHeight);
                }
            }
         }                                                                        
           

        /// <summary>
        /// Only stored here; EnterScrollMode and ExitScrollMode set it.
        /// </summary>
        public bool ScrollMode
        {
            get { return m_scrollmode; }
            set { m_scrollmode = value; }
        }

        public string PlainText
        {
            get { return m_htmlPlainText; }
            set { m_htmlPlainText = value; }
        }



        /// <summary>
        /// Readable only inside the class. Callers supply the body through SetHtmlBody, and
        /// SizeAndAssemble reads it in full HTML mode.
        /// </summary>
        private string HtmlBody
        {
            get { return m_htmlBody; }
        }
        public void SetHtmlBody(string pHtmlBody)
        {
            m_htmlBody = pHtmlBody;
        }
        public bool IsTextHtml
        {
            get { return m_textishtml; }
            set { m_textishtml = value; }
        }

        public Color TextBackgroundColor
        {
            get { return m_htmlBackgroundColor; }
            set { m_htmlBackgroundColor = value; }
        }

        public Color TextForegroundColor
        {
            get { return m_htmlForegroundColor; }
            set { m_htmlForegroundColor = value; }
        }

        /// <summary>
        /// The getter returns the value produced by HtmlTemplateValidator.ReplaceResourcePaths, not
        /// the string that was assigned.
        /// </summary>
        public string PictureUrl
        {
            get { return m_pictureurl_str; }
            set { m_pictureurl_str = HtmlTemplateValidator.ReplaceResourcePaths(value, false); }
        }




        public FormCommonCode.Corner DisplayCorner
        {
            get { return m_DisplayCorner; }
            set { m_DisplayCorner = value; }
        }


        #region "AllowUserToMove"

        /// <summary>
        /// Also sets the cursor over the window: a four-way arrow when moving is allowed, the
        /// default cursor otherwise.
        /// </summary>
        public bool AllowUserToMove
        {
            get { return m_AllowUserToMove; }
            set
            {
                m_AllowUserToMove = value;
                if (m_AllowUserToMove == true)
                    this.Cursor = Cursors.SizeAll;
                else
                    this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "ReduceOpacityIfNorActive"
        /// <summary>
        /// Each assignment of true adds another Deactivate and Leave subscription; assigning false
        /// leaves them attached but makes the handler do nothing.
        /// </summary>
        public bool ReduceOpacityIfNotActive
        {
            get { return m_ReduceOpacityIfNotActive; }
            set
            {

                m_ReduceOpacityIfNotActive = value;
                if (m_ReduceOpacityIfNotActive == true)
                {
                    this.Deactivate += new EventHandler(this.advancedForm_lostFocus);
					this.Leave += new EventHandler(this.advancedForm_lostFocus);
                }
            }
        }
        #endregion

        public bool ScrollAfterAcknowledge
        {
            get { return m_scrollafteracknowldege; }
            set { m_scrollafteracknowldege = value; }
        }

        /// <summary>
        /// Stores and shows the subject wrapped in underline and bold markup for the label, so the
        /// getter returns the markup. Null or empty clears the label text, which hides the label at
        /// layout.
        /// </summary>
        public string SubjectText
        {
            get { return m_SubjectText; }
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_SubjectText = "<u><b>" + value + "</b></u>";
                }
                else
                {
                    m_SubjectText = String.Empty;
                }
                this.LabelX1.Text = m_SubjectText;
            }
        }
        /// <summary>
        /// Writes the same LabelX1 colour as ClientForegroundColor; whichever is set last wins.
        /// </summary>
        public Color SubjectTextForegroundColor

        {
            get { return m_SubjectTextForegroundColor; }
            set 
            { 
                m_SubjectTextForegroundColor = value;
                this.LabelX1.ForeColor = m_SubjectTextForegroundColor;
            }
        }

        public bool FullHtmlMode
        {
            get { return m_FullHtmlMode; }
            set { m_FullHtmlMode = value; }
        }

        public bool ShowDismissButton
        {
            get { return m_ShowDismissButton; }
            set { m_ShowDismissButton = value; }
        }

        /// <summary>
        /// These colour setters write straight onto the window or the Dismiss button. A later
        /// Reinit resets the colours on the window and controls but not these stored values.
        /// </summary>
        public Color ClientBackgroundColor
        {
            get { return m_ClientBackgroundColor; }
            set 
            {

                m_ClientBackgroundColor = value;
                this.BackColor = m_ClientBackgroundColor;
            }
        }

        public Color ClientBackgroundColor2
        {
            get { return m_ClientBackgroundColor2; }
            set 
            { 
                m_ClientBackgroundColor2 = value;
                this.BackColor2 = m_ClientBackgroundColor2;
            }
        }

        public Color ClientForegroundColor
        {
            get { return m_ClientForegroundColor; }
            set { 
                
                m_ClientForegroundColor = value;
                this.LabelX1.ForeColor = m_ClientForegroundColor;
            }
        }

        public Color ClientBorderColor
        {
            get { return m_ClientBorderColor; }
            set 
            {                 
                m_ClientBorderColor = value;
                this.BorderColor = m_ClientBorderColor;
            }
        }

        public Color DismissButtonForegroundColor
        {
            get { return m_DismissButtonForegroundColor; }
            set 
            {
                 m_DismissButtonForegroundColor = value;
                 this.btnDismiss.ForeColor = m_DismissButtonForegroundColor;
            }
        }

        public Color DismissButtonBackgroundColor
        {
            get { return m_DismissButtonBackgroundColor; }
            set 
            { 
                
                m_DismissButtonBackgroundColor = value;
                this.btnDismiss.BackColor = m_DismissButtonBackgroundColor;
            }
        }

        /// <summary>
        /// Null becomes an empty string before it reaches the button.
        /// </summary>
        public string DismissButtonText
        {
            get { return m_DismissButtonText; }
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_DismissButtonText = value;
                }
                else
                {
                    m_DismissButtonText = String.Empty;
                }
                this.btnDismiss.Text = m_DismissButtonText;
            }
        }

        public int ShowOnMonitor
        {
            get { return m_ShowOnMonitor; }
            set { m_ShowOnMonitor = value; }
        }

        /// <summary>
        /// Read by MyShow when it starts the guard timer, so a change takes effect at the next
        /// MyShow.
        /// </summary>
        public int DismissButtonHTMLCloseDelayMilliseconds
        {
            get { return m_DismissButtonHTMLCloseDelayMilliseconds; }
            set { m_DismissButtonHTMLCloseDelayMilliseconds = value; }
        }

        /// <summary>
        /// Capped at 1000 by MyShow, which writes the capped value back.
        /// </summary>
        public int AlertAnimationMillis
        {
            get { return m_AnimationMillis; }
            set { m_AnimationMillis = value; }
        }

        /// <summary>
        /// Passed to FormCommonCode.LoadPicture, together with the screen-lock flag, whenever a
        /// picture is loaded.
        /// </summary>
        public string HttpsProtocols
        {
            get { return m_HttpsProtocols; }
            set { m_HttpsProtocols = value; }
        }

        /// <summary>
        /// Treated like a locked screen for clicks in the HTML.
        /// </summary>
        public bool IsAppRunsAsService
        {
            get { return m_IsAppRunsAsService; }
            set { m_IsAppRunsAsService = value; }
        }
        /// <summary>
        /// Comma-separated key names checked by ProcessCmdKey; null or empty turns keyboard
        /// dismissal off.
        /// </summary>
        public string DismissKeys
        {
            get { return m_DismissKeys; }
            set { m_DismissKeys = value; }
        }

        public bool AllowUserRightClickToDismiss
        {
            get { return m_AllowUserRightClickToDismiss; }
            set { m_AllowUserRightClickToDismiss = value; }
        }

        #endregion

        /// <summary>
        /// Focus-stealing windows are raised and activated. Other windows drop the top-most flag
        /// that InitializeComponent sets, so other windows can cover them.
        /// </summary>
        private void ensureOnTop()
        {
            if (StealFocusOnActivation)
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


        /// <summary>
        /// The first DismissKeys entry that matches the key dismisses the window, and returning
        /// true consumes the key; if none matches, the base class handles it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((!string.IsNullOrEmpty(DismissKeys)))
            {
                log.Debug("At FormInfoMessaging., keydata:" + keyData.ToString());
                string[] dismisskeysarray = DismissKeys.Split(new char[] { ',' });
                foreach (String singledkey in dismisskeysarray)
                {
                        // Matching is by whole name within the Keys name. With DismissKeys
                        // "Escape,S", the entry "S" matches S but not Shift+A, whose name is "A,
                        // Shift". An entry that trims to empty, as after a trailing comma, matches
                        // no key.
                        if(FormCommonCode.IsDismissKey(keyData, singledkey))
                        {
                            log.Info("At FormInfoMessaging., keydata:" + keyData.ToString() + ", found dismiss key");
                            this.btnDismiss_Click1(null, null);
                            return true;
                        }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
