/*
 * Shows a borderless, topmost, maximized window that displays one image with a dismiss button and
 * a "Received" caption. The constructor only stores the caller's strings. All styling, image
 * loading and layout happen in the Shown handler, so the control sizes used for scaling are the
 * ones after the window has been maximized. The image comes from the given path, or from
 * down_arrow.png in its place if that fails, and is redrawn letterboxed into the picture box.
 * Clicking the button raises Dismissed to each subscriber, then hides and closes the form, while
 * WndProc classifies pointer input on each message before passing it on.
 */
#pragma warning disable CS1591
#pragma warning restore CS1591

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BR.AutoScaling;
using log4net;

namespace Galdedor.DesktopUI
{
    public partial class FormLockScreenImageMode : Form
    {


        /// <summary>
        /// Raw strings from the caller, none checked here. The color strings go through
        /// ColorTranslator.FromHtml and the font string through FindFontByCSSNames, each inside a
        /// catch, so a bad value leaves the designer's look in place.
        /// </summary>
        string mMessageId, mDismissButtonText, mDismissButtonBackgroundColor;
        string mDismissButtonHoverBackgroundColor, mDismissButtonForegroundColor, mDismissButtonTextFontFamily;
        string mMessageRecievedTime;
        string mImagePath;
        string mImageName;
        /// <summary>
        /// Win32 pointer message codes; WndProc tests every message it receives and does not
        /// compare m.Msg against these.
        /// </summary>
        public const int WM_POINTERDOWN = 0x0246;
        public const int WM_POINTERUP = 0x0247;
        public const int WM_POINTERUPDATE = 0x0245;

        /// <summary>
        /// Copies the arguments into fields after InitializeComponent has built the controls;
        /// nothing is applied to the controls until the Shown event.
        /// </summary>
        public FormLockScreenImageMode(string strMessageId, string strDismissButtonText, string strDismissButtonBackgroundColor,
                                 string strDismissButtonHoverBackgroundColor, string strDismissButtonForegroundColor,
                                 string strDismissButtonTextFontFamily, string strMessageRecievedTime, string strImagePath,
            string strImageName)
        {
            InitializeComponent();
            mMessageId = strMessageId;
            mDismissButtonText = strDismissButtonText;
            mDismissButtonBackgroundColor = strDismissButtonBackgroundColor;
            mDismissButtonHoverBackgroundColor = strDismissButtonHoverBackgroundColor;
            mDismissButtonForegroundColor = strDismissButtonForegroundColor;
            mDismissButtonTextFontFamily = strDismissButtonTextFontFamily;
            mMessageRecievedTime = strMessageRecievedTime;
            mImagePath = strImagePath;
            mImageName = strImageName;
            
        }
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public delegate void DismissedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Keeps the low 16 bits of a pointer message's wParam, where the pointer id sits; for
        /// example 0x00050003 gives 3.
        /// </summary>
        public static uint GET_POINTERID_WPARAM(uint wParam)
        {
            return (wParam & 0xffff);
        }

        /// <summary>
        /// Values match the Win32 pointer input types that GetPointerType writes to its out
        /// parameter.
        /// </summary>
        public enum POINTER_INPUT_TYPE
        {
            PT_POINTER = 0x00000001,
            PT_TOUCH = 0x00000002,
            PT_PEN = 0x00000003,
            PT_MOUSE = 0x00000004
        };

        /// <summary>
        /// Backing delegate for Dismissed; null until the first handler is added.
        /// </summary>
        private DismissedEventHandler mDismissed;
        public event DismissedEventHandler Dismissed
        {
            // Adds with a compare-and-swap loop: the combined delegate is stored only if
            // mDismissed still holds the value it was built from, otherwise the loop rebuilds from
            // the newer value, so concurrent adds and removes are not lost.
            add
            {
                DismissedEventHandler gentmp = mDismissed;
                DismissedEventHandler gen;
                do
                {
                    gen = gentmp;
                    DismissedEventHandler gen2 = (DismissedEventHandler)Delegate.Combine(gen, value);
                    gentmp = System.Threading.Interlocked.CompareExchange(ref mDismissed, gen2, gen);
                }
                while (gentmp != gen);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                DismissedEventHandler gentmp = mDismissed;
                DismissedEventHandler gen;
                do
                {
                    gen = gentmp;
                    DismissedEventHandler gen2 = (DismissedEventHandler)Delegate.Remove(gen, value);
                    gentmp = System.Threading.Interlocked.CompareExchange(ref mDismissed, gen2, gen);
                }
                while (gentmp != gen);
            }
        }

        /// <summary>
        /// Call this method to act as if the dismiss buton has been pushed.
        /// If there is any event handler attached to this form, handle all of these
        /// event handlers' code.
        /// Closes down this form after event handlers are complete.
        /// </summary>
        protected void OnDismissed(EventArgs e)
        {
            // Handlers run synchronously before the form hides, so they see it still open; if one
            // throws, Hide and Close are not reached.
            if (mDismissed != null)
                mDismissed(this, e);
            this.Hide();
            this.Close();

        }

        /// <summary>
        /// Runs when the form is first displayed; by then the window is maximized and the anchored
        /// controls have their final sizes, which the image scaling and caption layout below depend
        /// on.
        /// </summary>
        private void FormLockScreenImageMode_Shown(object sender, EventArgs e)
        {
            // Any failure while styling the button is swallowed, leaving the designer's colors and
            // font.
            try
            {
                cmdDismiss.Text = mDismissButtonText;
                SetControlBackgroundColor(cmdDismiss, mDismissButtonBackgroundColor);
                SetControlForegroundColor(cmdDismiss,mDismissButtonForegroundColor);
                SetControlFontFamily(cmdDismiss,mDismissButtonTextFontFamily,
                FontStyle.Regular);

            }
            catch
            {
            }            
            picMessage.Visible = true;
            Image image = null;
            try
            {
                _logger.Info("Loading mini-release image:" + mImageName);
                // On failure, such as a missing file, the catch below builds the fallback path.
                image = Image.FromFile(mImagePath);
                
            }
            catch (Exception ex)
            {
                _logger.Error("Cannot Load mini-release image from path: "+mImagePath+"::"+ex.Message+" ... trying alternate image.");
                try
                {
                    if(!string.IsNullOrEmpty(mImageName))
                    {
                        // Swaps the file name inside the path for the fallback name, e.g.
                        // C:\img\a.png with name a.png becomes C:\img\down_arrow.png;
                        // string.Replace changes every occurrence of the name in the path.
                        mImagePath = mImagePath.Replace(mImageName, "down_arrow.png");
                    }
                    else
                    {
                        // With no name to replace, the fallback name is appended as is, so the
                        // path must already end with a separator for this to find a file.
                        mImagePath += "down_arrow.png";
                    }
                    image = Image.FromFile(mImagePath);
                    

                }
                catch (Exception ex1)
                {
                    // If the fallback also fails, the user is told and the form carries on with an
                    // empty picture box.
                    MessageBox.Show("Cannot Load back-up image trying to continue ...", ex1.Message, MessageBoxButtons.OK);
                    _logger.Error("Cannot Load Alternate mini-release image from path: " + mImagePath + "::" + ex1.Message);
                }
            }
            if (image != null)
            {
                // Draws into a new bitmap two pixels smaller than the box in each direction; the
                // source image is not needed after that and is disposed.
                Image h = resizeImage(image, picMessage.Width - 2, picMessage.Height - 2, false);
                picMessage.Image = h;
                image.Dispose();
            }
            // Accessible text is rebuilt from the button text set above, replacing the designer's
            // placeholders.
            cmdDismiss.AccessibleDescription = "a button which reads: "+cmdDismiss.Text+", pushing this button will dismiss this notification";
            cmdDismiss.AccessibleName = cmdDismiss.Text+ " button";
            cmdDismiss.AccessibleRole = AccessibleRole.Alert;
            // First read as Unix milliseconds, then as a date string. If both fail, the received
            // text is shown as given.
            if (!String.IsNullOrEmpty(mMessageRecievedTime))
            {
                DateTime received;
                received = new DateTime();
                try
                {
                    // Convert.ToInt64 throws on text that is not a whole number, which sends the
                    // value to the date parse below.
                    received = UnixTimeStampToDateTime(Convert.ToInt64(mMessageRecievedTime));
                }
                catch
                {
                    try 
	                {
                        received = DateTime.Parse(mMessageRecievedTime.ToString());
	                }
	                catch {
		
	                }
                    
                }
                richSubject.Text="Received " + (received == new DateTime() ? mMessageRecievedTime : received.ToString());
            }
            // Centers the button horizontally in the panel while keeping its vertical position.
            cmdDismiss.Location = new Point((panelEx1.Width - cmdDismiss.Width)/2,cmdDismiss.Location.Y);
            // The caption spans from its own left edge to 15 pixels past the button's left edge:
            // with the button at x 405 and the caption at 22, the width is 405 - 7 = 398.
            int widthOfRichText = cmdDismiss.Location.X - (richSubject.Location.X - 15);
            richSubject.Width = widthOfRichText;
            // Both limits are set before ScaleFontToFit, so the call sees the range 7 to 16.
            richSubject.MaxFontSize = 16;
            richSubject.MinFontSize = 7;
            richSubject.ScaleFontToFit();
            this.Focus();
        }


        /// <summary>
        /// Replaces the control's font with the chosen family at its current size; any failure
        /// keeps the existing font.
        /// </summary>
        private void SetControlFontFamily(Control setControl, String RequestedFontFamily, FontStyle setFontStyle)
        {
            try
            {
                FontFamily newfamily = FindFontByCSSNames(RequestedFontFamily);
                setControl.Font = new Font(
                    newfamily, setControl.Font.Size, setFontStyle);

            }
            catch (Exception)
            {

            }
            
        }

        /// <summary>
        /// Takes a comma-separated list such as "Segoe UI, Arial". The first name in list order
        /// that matches an installed family exactly, after trimming spaces and quotes and
        /// case-sensitively, wins. If none match, Microsoft Sans Serif is used. A null list throws
        /// here; SetControlFontFamily catches it.
        /// </summary>
        public static FontFamily FindFontByCSSNames(string cssNames)
        {
            String[] cssNamesArray = cssNames.Split(new Char[] { ',' });
            using (InstalledFontCollection ifc = new InstalledFontCollection())
            {
                foreach (String cssName in cssNamesArray)
                    foreach (FontFamily ff in ifc.Families)
                        if (ff.Name == cssName.Trim(' ', '"', '\'')) return ff;
            }
            return new FontFamily("Microsoft Sans Serif");
        }


        /// <summary>
        /// Treats the input as milliseconds since the Unix epoch in UTC; integer division drops the
        /// sub-second part, so 90500 becomes 90 seconds, and the result is converted to local time.
        /// </summary>
        DateTime UnixTimeStampToDateTime(Int64 unixTimeStamp)
        {
            System.DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            dateTime = dateTime.AddSeconds(unixTimeStamp/1000);
            return dateTime.ToLocalTime();
        }

        /// <summary>
        /// Matches &amp;#x followed by two to four hex digits, with no trailing semicolon consumed;
        /// each match is replaced by one char whose code comes from int.Parse in hex style on the
        /// match text from its third character on.
        /// </summary>
        private string ResolveHexVal(string sHex)
        {
            Regex r = new Regex(@"(&#x[0-9a-fA-F]{2,4})");
            string s = r.Replace(sHex, m => ((char)int.Parse(m.Value.Substring(2), NumberStyles.HexNumber)).ToString());
            return s;
        }

        /// <summary>
        /// Scales the source uniformly by the smaller of the width and height ratios so it fits the
        /// target, then centers it along the other axis on a white 24-bit canvas of exactly the
        /// target size. Example: 2000x1000 into 975x603 gives ratios 0.4875 and 0.603, so 0.4875 is
        /// used, the drawn size is 975x487 and it is offset 58 pixels down.
        /// </summary>
        private static System.Drawing.Image resizeImage(Image imgToResize, int sizeWidth, int sizeHeight, bool alignCenter)
        {

            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float nPercent = 0; float nPercentW = 0; float nPercentH = 0;
            nPercentW = ((float)sizeWidth / (float)sourceWidth);
            nPercentH = ((float)sizeHeight / (float)sourceHeight);

            // When height is the tighter ratio the image fills the height and the spare width is
            // split left and right; otherwise it fills the width and the spare height is split
            // above and below.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((sizeWidth -
                          (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((sizeHeight -
                          (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bmPhoto = new Bitmap(sizeWidth, sizeHeight,
                              PixelFormat.Format24bppRgb);
            // Copies the source DPI so the canvas has the same resolution as the image drawn into
            // it.
            bmPhoto.SetResolution(imgToResize.HorizontalResolution,
                             imgToResize.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.White);
            //set the resize quality modes to high quality
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // When true, a height-bound image is drawn against the left edge instead of centered;
            // the Shown handler passes false.
            if (alignCenter)
                destX = 0;
            grPhoto.DrawImage(imgToResize,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }


        /// <summary>
        /// Centers the control horizontally in the client area, but leaves it where it is when the
        /// centered offset would be zero or negative.
        /// </summary>
        private void SetControlLocation(Control control)
        {
            int x = (this.ClientSize.Width - control.Size.Width) / 2;
            if (x > 0)
            {
                control.Left = x;
            }

        }

        /// <summary>
        /// FromHtml accepts forms such as #RRGGBB or a known color name; a string it cannot parse
        /// throws and the background stays as it was.
        /// </summary>
        private void SetControlBackgroundColor(Control control, string adobeColorRGBA)
        {
            try
            {
                Color c = System.Drawing.ColorTranslator.FromHtml(adobeColorRGBA);
                control.BackColor = c;
            }
            catch
            {
            }

        }

        private void SetControlForegroundColor(Control control, string adobeColorRGBA)
        {
            try
            {
                Color c = System.Drawing.ColorTranslator.FromHtml(adobeColorRGBA);
                control.ForeColor = c;
            }
            catch
            {
            }

        }


        private void resetTimer()
        {

        }

        /// <summary>
        /// Every message, not only pointer messages, is tested: the low word of wParam goes to
        /// GetPointerType, and touch or pen input sets the flag. base.WndProc runs whether or not
        /// that test succeeds, and resetTimer is called only after the message has been processed.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            try
            {

                bool touch = false;
                try
                {
                    POINTER_INPUT_TYPE currentType;

                    // If the cast of wParam or the native call throws, the inner catch leaves
                    // touch false and the message is still handled below.
                    if (GetPointerType(GET_POINTERID_WPARAM((uint)(Int32)m.WParam), out currentType))
                    {

                        switch (currentType)
                        {
                            case POINTER_INPUT_TYPE.PT_POINTER:
                                break;
                            case POINTER_INPUT_TYPE.PT_TOUCH:
                                {
                                    touch = true;
                                    break;
                                }
                            case POINTER_INPUT_TYPE.PT_PEN:
                                {
                                    touch = true;
                                    break;
                                }
                            case POINTER_INPUT_TYPE.PT_MOUSE:
                                {
                                    break;
                                }
                        }
                    }
                }
                catch
                {
                }

                base.WndProc(ref m);

                if (touch)
                {
                    resetTimer();
                }
            }
            catch
            {
            }
        }

        [DllImport("User32.dll")]
        public static extern bool GetPointerType(UInt32 pPointerID, out POINTER_INPUT_TYPE pPointerType);

        void cmdDismiss_Click(object sender, EventArgs e)
        {
            OnDismissed(EventArgs.Empty);
        }

        /// <summary>
        /// Sets the flat style's hover color rather than BackColor, so the button paints that color
        /// itself while the pointer is over it; a bad color string is ignored.
        /// </summary>
        void cmdDismiss_MouseHover(object sender, EventArgs e)
        {
            try
            {
                Color c = System.Drawing.ColorTranslator.FromHtml(mDismissButtonHoverBackgroundColor);
                cmdDismiss.FlatAppearance.MouseOverBackColor = c;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Reapplies the normal background from the stored string when the pointer leaves.
        /// </summary>
        void cmdDismiss_MouseLeave(object sender, EventArgs e)
        {
            SetControlBackgroundColor(cmdDismiss, mDismissButtonBackgroundColor);
        }

        public const int GWL_STYLE = (-16);
        public const int WS_VSCROLL = 0x00200000;
        public const int WS_HSCROLL = 0x00100000;

        [DllImport("user32.dll")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, IntPtr dwNewLong);
        [DllImport("user32.dll", SetLastError = true)]
        static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);
        [DllImport("user32.dll")]
        static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);


        /// <summary>
        /// Truncates and aligns the box by its Name (subject to 100 characters, message body to 450
        /// plus an ellipsis), then tunes ZoomFactor in steps of 0.01, using the WS_VSCROLL style
        /// bit as the overflow test. With a vertical scroll bar showing it zooms out until the bit
        /// clears; otherwise it zooms in until the bit appears, then back out until it clears,
        /// ending at the largest step without one.
        /// </summary>
        private void ResizeRichTextBoxToFit(RichTextBox richTextBox)
        {
            bool originalState = true;

            try
            {
                richTextBox.SelectAll();
                int strLength = richTextBox.Text.ToString().Length;
                //set the alignment;
                richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                String ctrlName = richTextBox.Name.ToLower();

                if (ctrlName == "richPostedTime".ToLower())
                {
                    richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (ctrlName == "richSubject".ToLower())
                {
                    if (strLength > 100)
                    {
                        richTextBox.Text = richTextBox.Text.Substring(0, 100);
                    }
                    richTextBox.SelectionAlignment = HorizontalAlignment.Center;
                }
                else if (ctrlName == "richMessageBody".ToLower())
                {
                    if (strLength > 450)
                    {
                        richTextBox.Text = richTextBox.Text.Substring(0, 450) + "...";
                    }
                    richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (ctrlName == "richDateTime".ToLower() || ctrlName == "richMessageStatus".ToLower())
                {
                    richTextBox.SelectionAlignment = HorizontalAlignment.Center;
                }
                else if (ctrlName == "richMessageType".ToLower())
                {
                    richTextBox.SelectionAlignment = HorizontalAlignment.Right;
                }

                bool vscroll = false;
                // GetWindowLong reads the style bits of the box's native window, so Handle must
                // exist; reading it creates one if needed.
                vscroll = ((GetWindowLong(richTextBox.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                if (vscroll)
                {
                    if (vscroll == originalState)
                    {
                        do
                        {
                            richTextBox.ZoomFactor = richTextBox.ZoomFactor - 0.010F;
                            vscroll = ((GetWindowLong(richTextBox.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                        } while (vscroll);
                    }
                }
                else
                {
                    do
                    {
                        richTextBox.ZoomFactor = richTextBox.ZoomFactor + 0.010F;
                        vscroll = ((GetWindowLong(richTextBox.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                    } while (!vscroll);

                    do
                    {
                        richTextBox.ZoomFactor = richTextBox.ZoomFactor - 0.010F;
                        vscroll = ((GetWindowLong(richTextBox.Handle, GWL_STYLE) & WS_VSCROLL) == WS_VSCROLL);
                    } while (vscroll);
                }
            }
            catch
            {
            }
        }

        
    }
}
