/*
 * Shows a borderless, maximized, topmost window with one image, an optional "Received at" line and
 * a dismiss button, all set up from the constructor's strings. The constructor stores these
 * strings in fields. The Shown event then runs OnFormLoad, which styles the button, loads the
 * image (falling back to a default file), formats the timestamp and lays out the controls.
 * Clicking the button or pressing a configured key raises Dismissed through OnDismissed, which
 * then hides and closes the form. Most styling and parsing failures are caught, so the affected
 * control keeps its designer defaults.
 */
using DevComponents.DotNetBar;
using System;
using System.Web;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using Galdedor;
using System.Web.Security;
using Galdedor.Core;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Diagnostics.Eventing.Reader;
using BR.AutoScaling;

namespace Galdedor.DesktopUI
{
    public partial class FormLockScreenImageMode : Form
    {
        #region "..: Delegates :.."
        public delegate void DismissedEventHandler(object sender, EventArgs e);

        public const int WM_POINTERDOWN = 0x0246;
        public const int WM_POINTERUP = 0x0247;
        public const int WM_POINTERUPDATE = 0x0245;

        /// <summary>
        /// Takes the low 16 bits of wParam as the pointer id, so 0x00020005 gives 5.
        /// </summary>
        public static uint GET_POINTERID_WPARAM(uint wParam)
        {

            return wParam & 0xFFFF;
        }

        /// <summary>
        /// Backing store for Dismissed. The event accessors change it only through
        /// compare-and-swap.
        /// </summary>
        private DismissedEventHandler _dismissed;
        #endregion

        #region "..:: Private members ::.."

        #region "..: Log4Net :.."
        /// <summary>
        /// One logger shared by all instances, named after the declaring type.
        /// </summary>
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Configuration strings filled in by the constructor and read later by OnFormLoad, the
        /// hover handlers and ProcessCmdKey.
        /// </summary>
        private string strLockScreenMessageId = string.Empty;
        private string strLockScreenDismissButtonText = string.Empty;
        private string strLockScreenDismissButtonBackgroundColor = string.Empty;
        private string strLockScreenDismissButtonHoverBackgroundColor = string.Empty;
        private string strLockScreenDismissButtonForegroundColor = string.Empty;
        private string strLockScreenDismissButtonTextFontFamily = string.Empty;
        private string strLockScreenMessageRecievedTime = string.Empty;
        private string strLockScreenImagePath = string.Empty;
        private string strLockScreenImageName = string.Empty;
        private string strLockScreenDismissKeys = string.Empty;
        private bool bAllowUserRightClickToDismiss = true;

        private System.ComponentModel.IContainer components;
        private PanelEx pnlLockScreenBase;
        private System.Windows.Forms.Button btn_Dismiss;
        private AutoScalingRichTextBox rtTimeStamp;
        private System.Windows.Forms.PictureBox picIndicator;
        #endregion

        #region "..:: Windows Functions ::.."

        [DllImport("user32.dll")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int cnIndex, IntPtr newLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);

        [DllImport("User32.dll", SetLastError = false)]
        public static extern bool GetPointerType(uint pPointerID, out POINTER_INPUT_TYPE pPointerType);
        #endregion

        #region "..: Constants :.."
        /// <summary>
        /// Used with GetWindowLong to test whether a control's window style currently shows a
        /// vertical scroll bar.
        /// </summary>
        public const int GWL_STYLE = -16;
        public const int WS_VSCROLL = 0x200000;
        public const int WS_HSCROLL = 0x100000;
        #endregion

        #region "..:: Events ::.."

        /// <summary>
        /// Dismissed event
        /// </summary>
        public event DismissedEventHandler Dismissed
        {
            // Lock-free add: read the current delegate, combine the new handler into it, and store
            // the result only if no other thread changed the field meanwhile; otherwise retry.
            // Adding the same handler twice makes it run twice.
            add
            {
                DismissedEventHandler handler;
                do
                {
                    handler = _dismissed;
                    DismissedEventHandler newHandler = (DismissedEventHandler)Delegate.Combine(handler, value);

                    if (handler == Interlocked.CompareExchange(ref _dismissed, newHandler, handler))
                        break;
                } while (true);
            }
            // Same compare-and-swap retry as add. Removing a handler that was never added leaves
            // the list unchanged.
            remove
            {
                DismissedEventHandler handler;
                do
                {
                    handler = _dismissed;
                    DismissedEventHandler newHandler = (DismissedEventHandler)Delegate.Remove(handler, value);

                    if (handler == Interlocked.CompareExchange(ref _dismissed, newHandler, handler))
                        break;
                } while (true);
            }
        }

        /// <summary>
        /// OnDismissed
        /// </summary>
        /// <param name="e"></param>
        protected void OnDismissed(EventArgs e)
        {
            // Copies the field first, so an unsubscribe on another thread can't empty it between
            // the null check and the call.
            DismissedEventHandler handler = _dismissed;
            if (handler != null)
                handler(this, e);


            // Runs after the handlers, so the form hides and closes even when nobody subscribed.
            this.Hide();
            this.Close();

        }

        /// <summary>
        /// Form Load Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormLoad(object sender, EventArgs e)
        {

            #region ..: Dismiss Button :..
            #region "..: Button Text :.."
            // Runs on Shown, not Load (see InitializeComponent), so the form is already sized and
            // maximized when the layout below is computed.
            try
            {
                btn_Dismiss.Text = strLockScreenDismissButtonText;
            }
            catch
            {
                /*disregard background color*/
            }
            #endregion

            #region ..: Button Background Color / Foreground / FontLocation :..
            try
            {
                // Each helper catches its own errors, so an invalid colour or font leaves only
                // that property at its designer value.
                FormatControlBackColor(btn_Dismiss, strLockScreenDismissButtonBackgroundColor);
                FormatControlForeColor(btn_Dismiss, strLockScreenDismissButtonForegroundColor);
                FormatControlFont(btn_Dismiss, strLockScreenDismissButtonTextFontFamily, FontStyle.Regular);
            }
            catch
            {
                /*disregard background color*/
            }
            #endregion

            #endregion

            #region ..: Images :..
            picIndicator.Visible = true;

            Image img = null;


            #endregion

            #region ..: Load Image :..
            try
            {
                _log.Info("Image Name: " + strLockScreenImageName + " --> Fetching...");
                // Image.FromFile keeps the file open until the image is disposed. That is why img
                // is disposed once a resized copy exists.
                img = Image.FromFile(strLockScreenImagePath);
            }
            catch (Exception err)
            {
                _log.Error("Image Path: " + strLockScreenImagePath + ", Exception: " + err.Message + ", Seeking DefaultLockScreenImage..");

                try
                {
                    // Swaps every occurrence of the image name in the path for the default file
                    // name, e.g. "imgs\a.png" with name "a.png" becomes
                    // "imgs\DefaultLockScreenImage.png". With no name, the default file name is
                    // appended to the path as given.
                    if (!string.IsNullOrEmpty(strLockScreenImageName))
                        strLockScreenImagePath = strLockScreenImagePath.Replace(strLockScreenImageName, "DefaultLockScreenImage.png");
                    else
                        strLockScreenImagePath += "DefaultLockScreenImage.png";

                    img = Image.FromFile(strLockScreenImagePath);

                }
                catch (Exception exr)
                {
                    // The first argument is the box text and the second its caption, so the
                    // exception message appears as the title.
                    MessageBox.Show("Image not found..", exr.Message, MessageBoxButtons.OK);
                    _log.Error("Image Path: " + strLockScreenImagePath + ", Exception: " + exr.Message);
                }
            }

            // If both loads failed, img stays null and the picture box is left without an image.
            if (img != null)
            {
                // The 2-pixel reduction leaves a thin margin inside the picture box. The result is
                // a new bitmap the picture box keeps, independent of the source file.
                var _img = resizeImage(img, picIndicator.Width - 2, picIndicator.Height - 2, false);
                picIndicator.Image = _img;
                img.Dispose();
            }
            #endregion

            #region ..: AccessibleName / AccessibleDescription :..
            btn_Dismiss.AccessibleDescription = "Dismiss " + btn_Dismiss.Text + " notification. ";
            btn_Dismiss.AccessibleName = btn_Dismiss.Text + ". ";
            btn_Dismiss.AccessibleRole = AccessibleRole.Alert;
            #endregion

            #region ..: Extract DateTime :..

            if (!string.IsNullOrEmpty(strLockScreenMessageRecievedTime))
            {
                DateTime dt = default(DateTime);
                try
                {
                    // A whole number is taken as milliseconds since the Unix epoch and shown in
                    // local time.
                    dt = GetDateTimeFromUnixTimeStamp(Convert.ToInt64(strLockScreenMessageRecievedTime));
                }
                catch
                {
                    try
                    {
                        // If the value isn't a whole number, it is parsed as a date string. If
                        // both attempts fail, the received text is shown as given.
                        dt = DateTime.Parse(strLockScreenMessageRecievedTime.ToString());
                    }
                    catch (Exception ex)
                    {
                        _log.Error("Received Time: " + strLockScreenMessageRecievedTime + ", Exception: " + ex.Message);
                    }
                }

                // dt still at its default means both parses failed, so the raw text is shown
                // instead.
                rtTimeStamp.Text = "Received at : " + (dt == default(DateTime) ? strLockScreenMessageRecievedTime : dt.ToString());
            }

            #endregion

            #region ..: Button Alignment / Text Box Alignment :..

            // Centres the button in the panel. With a panel 1024 wide and a button 253 wide, X =
            // 385.
            btn_Dismiss.Location = new Point((pnlLockScreenBase.Width - btn_Dismiss.Width) / 2, btn_Dismiss.Location.Y);
            // Stretches the timestamp box from its left edge to 15 pixels past the button's left
            // edge: with X = 385 and a box at 22 the width is 385 − 7 = 378. The font is then
            // scaled between 7 and 16 points to fit.
            rtTimeStamp.Width = btn_Dismiss.Location.X - (rtTimeStamp.Location.X - 15);
            rtTimeStamp.MaxFontSize = 16;
            rtTimeStamp.MinFontSize = 7;
            rtTimeStamp.ScaleFontToFit();
            #endregion

            this.Focus();
        }

        #region ..: Alignment Methods :..

        /// <summary>
        /// Format Control Font
        /// </summary>
        /// <param name="control"></param>
        /// <param name="cssfontString"></param>
        /// <param name="fontStyle"></param>
        private void FormatControlFont(System.Windows.Forms.Control control, string cssfontString, FontStyle fontStyle)
        {
            try
            {
                // If cssfontString is null, Split throws; the catch below then leaves the
                // control's font unchanged.
                FontFamily ffx = FindFontByCSSNames(cssfontString);

                // Keeps the control's current size and replaces only the family and style.
                control.Font = new Font(ffx, control.Font.Size, fontStyle);
            }
            catch (Exception ex)
            {
                /*disregard exception*/
            }

        }

        /// <summary>
        /// Find Font By CSSNames
        /// </summary>
        /// <param name="cssNames"></param>
        /// <returns></returns>
        public static FontFamily FindFontByCSSNames(string cssNames)
        {
            /* Breaks a string like '"Segoe UI", Verdana, "Sans Serif"' into possible fall backs */
            string[] cssNameArray = cssNames.Split(new char[] { ',' });
            // Each candidate is compared exactly (case-sensitive) with the installed family names
            // after trimming spaces and quotes. The first installed name in list order wins.
            using (InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection())
            {
                // Candidates are the outer loop, so the order in the CSS list decides priority,
                // not the order of installed fonts.
                foreach (string cssName in cssNameArray)
                {
                    foreach (FontFamily fontName in installedFonts.Families)
                        if (fontName.Name == cssName.Trim(' ', '"', '\'')) return fontName;
                }
            }

            // Reached when no candidate matches an installed family.
            return new FontFamily("Segoe UI");
        }

        /// <summary>
        /// Returns DateTime from Timestamp
        /// </summary>
        /// <param name="unixTimeStamp"></param>
        /// <returns></returns>
        private DateTime GetDateTimeFromUnixTimeStamp(long unixTimeStamp)
        {
            // Timestamp is milliseconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            // Integer division drops the sub-second part: 1999 ms adds 1 second.
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp / 1000);
            return dtDateTime.ToLocalTime();
        }

        private string UrlEncode(string text)
        {
            // Matches whole runs of characters outside ASCII letters and digits, so each run is
            // encoded in one handler call.
            Regex regex = new Regex("[^0-9a-zA-Z]+");
            return regex.Replace(text, UrlEncodeHandler);
        }

        /// <summary>
        /// Percent-encodes each UTF-8 byte of the match: "a b" gives "a%20b".
        /// </summary>
        private string UrlEncodeHandler(Match match)
        {
            // Multi-byte characters give one escape per byte, e.g. "é" becomes "%C3%A9".
            return string.Concat(System.Text.Encoding.UTF8.GetBytes(match.Value).Select(b => "%" + b.ToString("X2")));
        }

        /// <summary>
        /// Scales the image by the smaller of the two axis ratios, so it always keeps its
        /// proportions and fits inside the target. It then centres the image on the other axis over
        /// a white background. keepAspectRatio only resets the horizontal offset, which left-aligns
        /// an image that would otherwise be centred horizontally. The caller owns the returned
        /// bitmap and still owns the source.
        /// </summary>
        private static Image resizeImage(Image imgToResize, int destWidth, int destHeight, bool keepAspectRatio)
        {
            int srcWidth = imgToResize.Width;
            int srcHeight = imgToResize.Height;
            int posX, posY;
            float scale, hscale, vscale;

            posX = 0;
            posY = 0;

            scale = 0;
            hscale = 0;
            vscale = 0;

            hscale = (float)destWidth / (float)srcWidth;
            vscale = (float)destHeight / (float)srcHeight;

            // Example: an 800x400 image into 975x603 gives hscale 1.21875 and vscale about 1.5075.
            // The else branch uses 1.21875, draws 975x487, and sets posY to Convert.ToInt16(57.75)
            // = 58, leaving white bands above and below.
            if (vscale < hscale)
            {
                scale = vscale;
                posX = Convert.ToInt16((destWidth - srcWidth * scale) / 2);
            }
            else
            {
                scale = hscale;
                posY = Convert.ToInt16((destHeight - srcHeight * scale) / 2);
            }



            int calScaledImageWidth = (int)(srcWidth * scale);
            int calScaledImageHeight = (int)(srcHeight * scale);
            // A 24-bit format has no alpha, so transparent source pixels end up over the white
            // fill.
            var bmp = new Bitmap(destWidth, destHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmp.SetResolution(imgToResize.HorizontalResolution, imgToResize.VerticalResolution);

            var graph = Graphics.FromImage(bmp);
            graph.Clear(Color.White);
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            if (keepAspectRatio)
            {
                posX = 0;
            }

            graph.DrawImage(imgToResize, new Rectangle(posX, posY, calScaledImageWidth, calScaledImageHeight), new Rectangle(0, 0, srcWidth, srcHeight), GraphicsUnit.Pixel);

            graph.Dispose();
            return bmp;
        }

        /// <summary>
        /// Returns control to center horizontal
        /// </summary>
        /// <param name="control"></param>
        private void AlignToCenterHorizontal(System.Windows.Forms.Control control)
        {
            // Centres only when the control fits. A control wider than the client area keeps its
            // current position.
            var margin = (ClientSize.Width - control.Size.Width) / 2;
            if (margin > 0)
                control.Left = margin;
        }

        /// <summary>
        /// Format color string provided
        /// </summary>
        /// <param name="control"></param>
        /// <param name="colorString"></param>
        private void FormatControlBackColor(System.Windows.Forms.Control control, string colorString)
        {
            try
            {
                // ColorTranslator.FromHtml accepts "#RRGGBB" and named colours. Text it can't
                // parse throws, and the colour stays as it was.
                System.Drawing.Color convertedColor = System.Drawing.ColorTranslator.FromHtml(colorString);
                control.BackColor = convertedColor;
            }
            catch
            {
                /* disregard errors */
            }
        }

        /// <summary>
        /// Format Control colours
        /// </summary>
        /// <param name="control"></param>
        /// <param name="colorString"></param>
        private void FormatControlForeColor(System.Windows.Forms.Control control, string colorString)
        {
            try
            {
                System.Drawing.Color convertedColor = System.Drawing.ColorTranslator.FromHtml(colorString);
                control.ForeColor = convertedColor;
            }
            catch
            {
                /* disregard errors */
            }
        }

        private void AdjustAllControlAlignment()
        {
        }

        #endregion

        /// <summary>
        /// Detects touch or pen input
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Asks Windows for the pointer type of every message, using the low word of wParam
                // as the pointer id. A false return or an exception leaves touched as false.
                bool touched = false;
                try
                {
                    POINTER_INPUT_TYPE pointerType;
                    if (FormLockScreenImageMode.GetPointerType(FormLockScreenImageMode.GET_POINTERID_WPARAM((uint)(int)m.WParam), out pointerType))
                    {
                        if (pointerType == POINTER_INPUT_TYPE.PT_TOUCH)
                        {
                            touched = true;
                        }
                        else if (pointerType == POINTER_INPUT_TYPE.PT_PEN)
                        {
                            touched = true;
                        }
                    }
                }
                catch { }

                // Base handling always runs after the pointer check, whatever the check returned,
                // so normal message processing isn't skipped.
                base.WndProc(ref m);

                if (touched)
                {
                    AdjustAllControlAlignment();
                }

            }
            catch
            {
            }
        }

        private void DismissEventHandler(object sender, EventArgs e)
        {
            OnDismissed(EventArgs.Empty);

        }

        private void DismissButton_Hover(object sender, EventArgs e)
        {
            try
            {
                // MouseOverBackColor only takes effect because the button uses FlatStyle.Flat. It
                // is set on MouseHover, so the colour applies from the first hover onward.
                System.Drawing.Color convertedColor = System.Drawing.ColorTranslator.FromHtml(strLockScreenDismissButtonHoverBackgroundColor);
                btn_Dismiss.FlatAppearance.MouseOverBackColor = convertedColor;
            }
            catch
            {
                /* disregard errors */
            }
        }

        private void DismissButton_Exit(object sender, EventArgs e)
        {
            // On MouseLeave, reapplies the configured background in case it was changed while the
            // pointer was over the button.
            FormatControlBackColor(btn_Dismiss, strLockScreenDismissButtonBackgroundColor);
        }

        /// <summary>
        /// Applies alignment to the whole text (hence SelectAll) based on the control's lower-cased
        /// name, and truncates some boxes first. It then adjusts ZoomFactor in 0.01 steps to the
        /// largest value that shows no vertical scroll bar. Length is measured before any
        /// truncation.
        /// </summary>
        void FormatTextBoxCW(RichTextBox control)
        {
            try
            {
                control.SelectAll();
                var str = control.Text.ToString().Length;
                control.SelectionAlignment = HorizontalAlignment.Left;

                var txtName = control.Name.ToLower();

                if (txtName == "rtestartdate")
                {
                    control.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (txtName == "rtestarttime")
                {
                    if (str > 100)
                        control.Text = control.Text.Substring(0, 100);

                    control.SelectionAlignment = HorizontalAlignment.Center;
                }
                else if (txtName == "rtemessage")
                {
                    // Keeps the first 450 characters and appends "....", so the result is 454
                    // characters long.
                    if (str > 450)
                        control.Text = control.Text.Substring(0, 450) + "....";

                    control.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (txtName == "rtesenton" || txtName == "rtecheckupdatetime")
                {
                    control.SelectionAlignment = HorizontalAlignment.Center;
                }
                else if (txtName == "rtestarttimename")
                {
                    control.SelectionAlignment = HorizontalAlignment.Right;
                }

                /* Vertical Scroll Displayed */
                if ((GetWindowLong(control.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL)
                {
                    // Already scrolling: shrink until the scroll bar disappears.
                    do { control.ZoomFactor -= 0.01f; }
                    while ((GetWindowLong(control.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                }
                else
                {
                    // Not scrolling: grow until a scroll bar appears, then shrink back until it
                    // just disappears.
                    do { control.ZoomFactor += 0.01f; }
                    while ((GetWindowLong(control.Handle, GWL_STYLE) & WS_VSCROLL) != WS_VSCROLL);
                    do { control.ZoomFactor -= 0.01f; }
                    while ((GetWindowLong(control.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Dismiss when one of the configured keys is pressed
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each comma-separated entry, trimmed, is matched as a whole name within the key
            // name. For example, "Escape" matches Keys.Escape, and with a modifier held the name
            // reads like "F4, Alt", which "F4" and "Alt" match. An empty entry matches no key.
            // Because KeyPreview is on, this works whatever control has focus.
            if (!string.IsNullOrEmpty(strLockScreenDismissKeys))
                foreach (string strDismissKey in strLockScreenDismissKeys.Split(new char[] { ',' }))
                    if (FormCommonCode.IsDismissKey(keyData, strDismissKey))
                    {
                        // Returning true marks the key as handled, so it doesn't reach the focused
                        // control.
                        OnDismissed(EventArgs.Empty);
                        return true;
                    }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "..:: Designer ::.."

        /// <summary>
        /// The form is borderless, maximized and topmost, and hidden from the taskbar. KeyPreview
        /// lets ProcessCmdKey see keys first. Shown is wired to OnFormLoad. The picture box is
        /// anchored on all sides, so it grows with the maximized form, while the button and
        /// timestamp stay anchored to the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLockScreenBase = new DevComponents.DotNetBar.PanelEx();
            this.btn_Dismiss = new System.Windows.Forms.Button();
            this.rtTimeStamp = new BR.AutoScaling.AutoScalingRichTextBox();
            this.picIndicator = new System.Windows.Forms.PictureBox();
            this.pnlLockScreenBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLockScreenBase
            // 
            this.pnlLockScreenBase.AutoSize = true;
            this.pnlLockScreenBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlLockScreenBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlLockScreenBase.Controls.Add(this.btn_Dismiss);
            this.pnlLockScreenBase.Controls.Add(this.rtTimeStamp);
            this.pnlLockScreenBase.Controls.Add(this.picIndicator);
            this.pnlLockScreenBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLockScreenBase.Location = new System.Drawing.Point(0, 0);
            this.pnlLockScreenBase.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLockScreenBase.Name = "";
            this.pnlLockScreenBase.Size = new System.Drawing.Size(1024, 699);
            this.pnlLockScreenBase.Style.BackColor2.Alpha = ((byte)(0));
            this.pnlLockScreenBase.Style.BackColor2.Color = System.Drawing.Color.DimGray;
            this.pnlLockScreenBase.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlLockScreenBase.TabIndex = 8;
            // 
            // btn_Dismiss
            // 
            this.btn_Dismiss.AccessibleDescription = "";
            this.btn_Dismiss.AccessibleName = "";
            this.btn_Dismiss.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_Dismiss.AutoSize = true;
            this.btn_Dismiss.BackColor = System.Drawing.Color.Lime;
            this.btn_Dismiss.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Dismiss.FlatAppearance.BorderSize = 2;
            this.btn_Dismiss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Dismiss.Font = new System.Drawing.Font("", 18F, System.Drawing.FontStyle.Bold);
            this.btn_Dismiss.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Dismiss.Location = new System.Drawing.Point(405, 617);
            this.btn_Dismiss.MaximumSize = new System.Drawing.Size(700, 64);
            this.btn_Dismiss.MinimumSize = new System.Drawing.Size(231, 64);
            this.btn_Dismiss.Name = "";
            this.btn_Dismiss.Size = new System.Drawing.Size(253, 64);
            this.btn_Dismiss.TabIndex = 10;
            this.btn_Dismiss.Text = "";
            this.btn_Dismiss.UseVisualStyleBackColor = false;
            this.btn_Dismiss.Click += new System.EventHandler(this.DismissEventHandler);
            this.btn_Dismiss.MouseLeave += new System.EventHandler(this.DismissButton_Exit);
            this.btn_Dismiss.MouseHover += new System.EventHandler(this.DismissButton_Hover);
            // 
            // rtTimeStamp
            // 
            this.rtTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rtTimeStamp.BackColor = System.Drawing.SystemColors.Window;
            this.rtTimeStamp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtTimeStamp.Font = new System.Drawing.Font("", 14.25F);
            this.rtTimeStamp.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rtTimeStamp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rtTimeStamp.Location = new System.Drawing.Point(22, 645);
            this.rtTimeStamp.Multiline = false;
            this.rtTimeStamp.Name = "";
            this.rtTimeStamp.ReadOnly = true;
            this.rtTimeStamp.Size = new System.Drawing.Size(377, 35);
            this.rtTimeStamp.TabIndex = 9;
            this.rtTimeStamp.Text = "";
            // 
            // picIndicator
            // 
            this.picIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picIndicator.BackColor = System.Drawing.Color.White;
            this.picIndicator.Location = new System.Drawing.Point(25, 6);
            this.picIndicator.Name = "";
            this.picIndicator.Size = new System.Drawing.Size(977, 605);
            this.picIndicator.TabIndex = 8;
            this.picIndicator.TabStop = false;
            // 
            // FormLockScreenImageMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1024, 699);
            this.Controls.Add(this.pnlLockScreenBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.OnFormLoad);
            this.pnlLockScreenBase.ResumeLayout(false);
            this.pnlLockScreenBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIndicator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public FormLockScreenImageMode(string strMessageId, string strDismissButtonText, string strDismissButtonBackgroundColor, string strDismissButtonHoverBackgroundColor, string strDismissButtonForegroundColor, string strDismissButtonTextFontFamily, string strMessageRecievedTime, string strImagePath, string strImageName, string bDismissKeys, bool bAllowUserRightClickToDismiss)
        {
            // Controls are created first. The fields set below are read only later, when Shown
            // fires and OnFormLoad runs.
            InitializeComponent();
            this.strLockScreenMessageId = strMessageId;
            this.strLockScreenDismissButtonText = strDismissButtonText;
            this.strLockScreenDismissButtonBackgroundColor = strDismissButtonBackgroundColor;
            this.strLockScreenDismissButtonHoverBackgroundColor = strDismissButtonHoverBackgroundColor;
            this.strLockScreenDismissButtonForegroundColor = strDismissButtonForegroundColor;
            this.strLockScreenDismissButtonTextFontFamily = strDismissButtonTextFontFamily;
            this.strLockScreenMessageRecievedTime = strMessageRecievedTime;
            this.strLockScreenImagePath = strImagePath;
            this.strLockScreenImageName = strImageName;
            this.strLockScreenDismissKeys = bDismissKeys;
            this.bAllowUserRightClickToDismiss = bAllowUserRightClickToDismiss;
        }
    }
}
