/*
 * Builds a borderless, maximized, topmost alert screen from values stored under a per-user
 * registry key. MivoVel_Shown reads those values when the form first appears. It then picks one of
 * three layouts: an HTML-image layout, a text layout, or the ROTATIION_BANNER_MODE variant of the
 * text layout. It fills text, colours and fonts through small helpers that swallow bad input.
 * SelectTextInRichTextBox sets each box's alignment and then adjusts its zoom until the text just
 * fits without a vertical scroll bar. The button colours kept in fields are reused by the hover
 * handlers in the other partial file, and Return leads to OkBtnFn, which writes the
 * acknowledgement back.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Runtime.InteropServices;
using Galdedor.DesktopUI;
namespace MivoVel
{
    public sealed partial class MivoVelMainForm : Form
    {
        [DllImport("user32.dll")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndParent);

        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// Used only with index -16, which is GWL_STYLE, so the zoom-fitting code can read a box's
        /// window style bits.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);

        //For windows 8
        [DllImport("User32.dll")]
        public static extern bool GetPointerType(uint pointerId, out POINTER_INPUT_TYPE pointerType);

        /// <summary>
        /// Called from the constructor, so the process is marked DPI aware before the form is laid
        /// out on screen.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        #region nested
        /// <summary>
        /// Keeps the low 16 bits, for example 0x0003_0007 gives 7; WndProc uses this to take a
        /// pointer id out of WParam.
        /// </summary>
        public static uint LOWORD(uint dwValue)
        {
            return dwValue & 0xffff;
        }
        #endregion nested

        /// <summary>
        /// Holds the ok_button_click_url setting read in MivoVel_Shown. OkBtnFn writes it back
        /// unchanged as ok_button_value.
        /// </summary>
        private string orgCursorPosition = string.Empty;
        /// <summary>
        /// Kept as fields because okBox_MouseHover and okBox_MouseLeave reapply these colours after
        /// MivoVel_Shown has finished.
        /// </summary>
        private string ok_button_color = string.Empty;
        /// <summary>
        /// Only okBox_MouseHover reads this value; if FromHtml cannot parse it, the exception is
        /// swallowed there and the designer's hover colour stays.
        /// </summary>
        private string ok_button_hoverColor = string.Empty;

        public MivoVelMainForm(System.Drawing.Rectangle bounds)
        {

            InitializeComponent();
            
            try { SetProcessDPIAware(); } catch { } // absent under Mono, as before Vista

            // InitializeComponent must have run before these lines, since they attach to controls
            // it creates. Any of these read-only boxes that gains focus sends a Tab, which moves
            // keyboard focus on to the next tab stop instead of leaving it in display text.
            text_announcement_message_box1.GotFocus += new EventHandler(SendKey);
            text_secondary_emphasized_text_box1.GotFocus += new EventHandler(SendKey);
            text_secondary_text_box1.GotFocus += new EventHandler(SendKey);
            headingBox.GotFocus += new EventHandler(SendKey);

        }   
       
        #region EventHandlers

        /// <summary>
        /// Runs once, when the form is first shown. Each value is read twice, once for the null
        /// test and once for the value, and a value that is absent leaves its local at the default
        /// set just above it.
        /// </summary>
        private void MivoVel_Shown(Object sender, EventArgs e)
        {
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(GaldedorDesktopUI.GaldedorUIRegistrySettings.SubKeyPath, false);

            string operational_mode = string.Empty;
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.operational_mode) != null)
            {
                // Upper-cased here, because both mode tests below compare this string with the
                // settings constants using ordinary, case-sensitive equality.
                operational_mode = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.operational_mode).ToString().ToUpper();
                
            }

            //---------------------------------------------------------
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_click_url) != null)
            {
                orgCursorPosition = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_click_url).ToString();
            }

            //---------------------------------------------------------
            String headingText = string.Empty;

            
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.alert_level) != null)
            {
                headingText = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.alert_level).ToString();
            }
                        
            //---------------------------------------------------------
            //heading_text_color
            string headingTextHex = string.Empty;
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.heading_text_color) != null)
            {
                headingTextHex = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.heading_text_color).ToString();
            }

            // The heading is decoded and then sized by SelectTextInRichTextBox, which cuts
            // headingBox text longer than 450 characters, before its colour is applied.
            headingBox.Text = htmlToText(headingText);
            SelectTextInRichTextBox(headingBox);
            // A colour that FromHtml cannot parse is swallowed inside the helper, and the heading
            // keeps the designer's red foreground.
            ChangeTextColorInRichTextBox(headingBox, headingTextHex);

            var warning_time = "";

            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.heading_time) != null)
            {
                warning_time = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.heading_time).ToString().ToUpper();
            }
            // Only a heading time that is present replaces the placeholder text the designer put
            // in text_emphasized_text_box1.
            if (!(string.IsNullOrEmpty(warning_time)))
            {
                // The stored value must be a decimal integer of milliseconds since the Unix epoch.
                System.DateTime dtDateTime = ConvertToLocalTime((Convert.ToInt64(warning_time)));

                // The text is two line breaks followed by the formatted local time;
                // SelectTextInRichTextBox then fits the zoom so that all three lines show without
                // a scroll bar.
                text_emphasized_text_box1.Text = "\r\n" + "\r\n" + dtDateTime.ToString();
                SelectTextInRichTextBox(text_emphasized_text_box1);
             }

            //---------------------------------------------------------
            String sendButtonText = string.Empty;
            string sendButtonTextHex = string.Empty;
            string sendButtonfontName = string.Empty;
            
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_text) != null)
            {
                sendButtonText = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_text).ToString();
            }

            //---------------------------------------------------------
            //ok_button_color
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_color) != null)
            {
                ok_button_color = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_color).ToString();
            }

            //---------------------------------------------------------
            //ok_button_text_color
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_text_color) != null)
            {
                sendButtonTextHex = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_text_color).ToString();
            }
            //---------------------------------------------------------
            //ok_button_font
            
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_font) != null)
            {
                sendButtonfontName = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_font).ToString();
            }

            //---------------------------------------------------------
            //ok_button_hover_color
            if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_hover_color) != null)
            {
                ok_button_hoverColor = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ok_button_hover_color).ToString();
            }

            try
            {
                okBox.Text = sendButtonText;
                ChangeBackColorInRichTextBox(okBox, ok_button_color);
                ChangeTextColorInRichTextBox(okBox, sendButtonTextHex);
                // The button keeps its current font size but takes the first installed family from
                // the comma-separated list in Regular style, which replaces the designer's Bold.
                SetFontFamily(okBox, sendButtonfontName, FontStyle.Regular);
          }
            catch
            {
            }

            //---------------------------------------------------------
            //Change content based on specific modes
            if (operational_mode == GaldedorDesktopUI.GaldedorUIRegistrySettings.HTML_Document_Mode)
            {
                //-----------------hide all text boxes-------------------
                text_announcement_message_box1.Visible = false;
                text_secondary_text_box1.Visible = false;
                text_secondary_emphasized_text_box1.Visible = false;
                companyLogoBox.Visible = false;
                imageBox.Visible = false;
                // htmlImageBox covers almost all of panelA, 958 by 624 inside 1000 by 643, so in
                // this mode the panel shows only the rendered image.
                htmlImageBox.Visible = true;
                //-----------------hide all text boxes-------------------

                string htmlImagePath = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.html_image_path) != null)
                {
                    htmlImagePath = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.html_image_path).ToString();
                }

                // If the stored path does not exist, it is tried again lower-cased with the
                // Program Files folder swapped for the 32-bit one. For example, C:\Program
                // Files\A\b.png becomes c:\program files (x86)\a\b.png.
                if (!File.Exists(htmlImagePath))
                {
                    htmlImagePath = htmlImagePath.ToLower().Replace("program files", "program files (x86)");
                }

                if (!File.Exists(htmlImagePath))
                {
                    // The message box is modal, so the rest of this handler, including closing the
                    // key, waits until the user dismisses it.
                    MessageBox.Show("The alert image could not be found.");
                }
                else
                {
                    // The image is fitted into the box minus a 2-pixel margin; passing false keeps
                    // it centred on both axes.
                    Image htmlImage = ScaleImage(Image.FromFile(htmlImagePath), htmlImageBox.Width - 2, htmlImageBox.Height - 2, false);
                    htmlImageBox.Image = htmlImage;
                }
            }
            else
            {
                // Text layout: the logo and top-right image are shown and the HTML image is
                // hidden. The logo may be hidden again below if no background image is configured.
                htmlImageBox.Visible = false;
                companyLogoBox.Visible = true;
                imageBox.Visible = true;

                //----------------------------------backgrond_image-----------------------------
                string ackHTMLData = string.Empty;
                // This value holds base64 image data, which is decoded into imageBox further down
                // and not into the logo.
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image) != null)
                {
                    ackHTMLData = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image).ToString();
                }


                //----------------------------------backgrond_image path-----------------------------
                string imagePath = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image_path) != null)
                {
                    imagePath = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image_path).ToString();
                }

                // A local file at backgrond_image_path takes priority; backgrond_image_uri and
                // use_backgond_image are read only when that file is absent.
                if (File.Exists(imagePath))
                {
                    AddBackgrondImage(imagePath);
                }
                else
                {
                    string backgrond_image_uri = string.Empty;
                    if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image_uri) != null)
                    {
                        backgrond_image_uri = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.backgrond_image_uri).ToString();
                    }

                    bool use_backgond_image = false;
                    if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.use_backgond_image) != null)
                    {
                        // Convert.ToBoolean accepts only the text True or False, without regard to
                        // case.
                        use_backgond_image = System.Convert.ToBoolean(registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.use_backgond_image).ToString());
                    }
                   
                    if (use_backgond_image)
                    {
                        // AddBackgrondImage loads the URI with Image.FromFile and swallows any
                        // failure, in which case the logo box stays visible but shows no image.
                        AddBackgrondImage(backgrond_image_uri);
                    }
                    else
                        {
                            //Remove the image
                            companyLogoBox.Visible = false;
                    }

                }

                // Try create an Image from the html string
                try
                {
                    // If the text is not base64 or does not decode to an image, the exception is
                    // caught here and imageBox keeps no image.
                    imageBox.Image = Base64ToImage(ackHTMLData);
                }
                catch
                {
                }

                text_secondary_emphasized_text_box1.Visible = true;
                text_secondary_text_box1.Visible = true;
                text_announcement_message_box1.Visible = true;

                // ticker_output spans the same area as the three text boxes (y 121 to 615 in
                // panelA), so it stays hidden unless the banner variant below chooses it.
                ticker_output.Visible = false;

                string recordMessage = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message) != null)
                {
                    recordMessage = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message).ToString();
                }

                string txt_alert_headding = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_headding) != null)
                {
                    txt_alert_headding = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_headding).ToString();
                }

                string emphasized_text = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text) != null)
                {
                    emphasized_text = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text).ToString();
                }

                //---------------------------------------------------------
                //message_background_color
                String messageBackColor = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.message_background_color) != null)
                {
                    messageBackColor = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.message_background_color).ToString();
                }

                //---------------------------------------------------------
                //record_message_color
                String recordMsgFontColor = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message_color) != null)
                {
                    recordMsgFontColor = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.record_message_color).ToString().ToUpper();
                }

                //---------------------------------------------------------
                //emergency mode colors
                String emergencyModeColors = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.screen_saver_background_color) != null)
                {
                    emergencyModeColors = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.screen_saver_background_color).ToString().ToUpper();
                }

                //---------------------------------------------------------
                //emphasized_text_color
                String emphasizedTextColor = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text_color) != null)
                {
                    emphasizedTextColor = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text_color).ToString().ToUpper();
                }

                //---------------------------------------------------------
                //txt_alert_heading_color
                String headingTextColor = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_heading_color) != null)
                {
                    headingTextColor = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_heading_color).ToString().ToUpper();
                }                  

                //---------------------------------------------------------
                //emphasized_text_font
                String emphasizedFontName = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text_font) != null)                        
                {
                    emphasizedFontName = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.emphasized_text_font).ToString();
                }

                //---------------------------------------------------------
                //txt_alert_heading_font
                String headingFontName = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_heading_font) != null)
                {
                    headingFontName = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.txt_alert_heading_font).ToString();
                }

                //---------------------------------------------------------
                //message_font
                String msgFontName = string.Empty;
                if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.message_font) != null)
                {
                    msgFontName = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.message_font).ToString();
                }


                //---------------------------------------------------------

                SetFontFamily(text_secondary_text_box1, headingFontName, FontStyle.Bold);
                // Each box keeps its designer size and takes the first installed family from its
                // list, or Arial if none is installed.
                SetFontFamily(text_secondary_emphasized_text_box1, emphasizedFontName, FontStyle.Bold);
                SetFontFamily(text_announcement_message_box1, msgFontName, FontStyle.Regular);

                // Hex character references such as &#x00E9; in the stored text are turned into
                // characters before the text is displayed.
                text_secondary_text_box1.Text = htmlToText(txt_alert_headding);
                text_announcement_message_box1.Text = htmlToText(recordMessage);

                // Without emphasized_text, the box keeps whatever text it already has.
                if (!string.IsNullOrEmpty(emphasized_text))
                {
                    text_secondary_emphasized_text_box1.Text = htmlToText(emphasized_text);
                }

                // Fitting runs after the text and fonts are set, because whether a box overflows
                // depends on both; fitting before SetFontFamily would leave the zoom wrong for the
                // final font.
                SelectTextInRichTextBox(text_secondary_emphasized_text_box1);
                SelectTextInRichTextBox(text_secondary_text_box1);
                SelectTextInRichTextBox(text_announcement_message_box1);

                ChangeTextColorInRichTextBox(text_announcement_message_box1, recordMsgFontColor);
                ChangeBackColorInRichTextBox(text_announcement_message_box1, messageBackColor);
                // Passing the form itself recolours the frame that shows around the three panels,
                // which the designer sets to red.
                ChangeBackColorInRichTextBox(this, emergencyModeColors);
                ChangeTextColorInRichTextBox(text_secondary_emphasized_text_box1, emphasizedTextColor);
                ChangeTextColorInRichTextBox(text_secondary_text_box1, headingTextColor);

                // The banner variant keeps the text layout's fonts and colours and hides every
                // box. It then shows either the chosen heading boxes with the body in the message
                // box, or the body alone in ticker_output.
                if (operational_mode == GaldedorDesktopUI.GaldedorUIRegistrySettings.ROTATIION_BANNER_MODE)
                {
                    text_secondary_emphasized_text_box1.Visible = false;
                    text_secondary_text_box1.Visible = false;
                    text_announcement_message_box1.Visible = false;
                    ticker_output.Visible = false;

                    var ackAnyscreenBodyText = "";
                    if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ack_body_text) != null)
                    {
                        ackAnyscreenBodyText = registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.ack_body_text).ToString();
                    }

                    bool showAlertHeading = false;
                    try
                    {
                        // A value that Convert.ToBoolean cannot parse is caught, and the flag
                        // stays false.
                        if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.show_alert_heading) != null)
                        {
                            showAlertHeading = System.Convert.ToBoolean(registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.show_alert_heading).ToString());
                        }
                    }
                    catch
                    {
                    }

                    bool showEmphasizedText = false;
                    try
                    {
                        if (registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.show_emphasized_text) != null)
                        {
                            showEmphasizedText = System.Convert.ToBoolean(registryKey.GetValue(GaldedorDesktopUI.GaldedorUIRegistrySettings.Values.show_emphasized_text).ToString());
                        }
                    }
                    catch
                    {
                    }

                    // If either flag is set, the body goes into the message box below the chosen
                    // headings, whose text was already set above; if neither is set, the body goes
                    // into ticker_output.
                    if (showAlertHeading | showEmphasizedText)
                    {
                        if (showAlertHeading)
                        {
                            text_secondary_text_box1.Visible = true;
                        }
                        if (showEmphasizedText)
                        {
                            text_secondary_emphasized_text_box1.Visible = true;
                        }

                        text_announcement_message_box1.Visible = true;
                        // This replaces the record_message text set earlier with ack_body_text,
                        // and the zoom is fitted again for the new text.
                        text_announcement_message_box1.Text = htmlToText(ackAnyscreenBodyText);
                        SelectTextInRichTextBox(text_announcement_message_box1);
                    }
                    else
                    {
                        ticker_output.Visible = true;
                        // BringToFront lifts the ticker above the other panelA controls that share
                        // its area.
                        ticker_output.BringToFront();
                        ticker_output.Text = htmlToText(ackAnyscreenBodyText);
                        SelectTextInRichTextBox(ticker_output);
                    }

                }
            }
            //---------------------------------------------------------


            CloseRegistry(registryKey);

            // Specify context information for AccessibleObject.  
            okBox.AccessibleDescription = "Click to " + okBox.Text + " ";

            // Set the name to identify the AccessibleObject.  
            okBox.AccessibleName = okBox.Text + " Ok Screen Reset";

            // Set the role to identify the type of AccessibleObject.  
            okBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;

            // Focus goes to the form rather than the button; because KeyPreview is on,
            // MivoVel_KeyDown still receives Return and forwards it to OkBtnFn.
            this.Focus();
        }

        /// <summary>
        /// Fits the image into the 400 by 100 logo area, held against the left edge by the true
        /// flag. The AutoSize box then takes that size, and a file that is missing or unreadable is
        /// swallowed, leaving the box as it was.
        /// </summary>
        private void AddBackgrondImage(string imageName)
        {
            try
            {
                Image Backgrondimage = ScaleImage(Image.FromFile(imageName), 400, 100, true);

                companyLogoBox.Image = Backgrondimage;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds the control's font from the chosen family, the control's current size and the
        /// given style. If the family lacks that style, or the list is null, the exception is
        /// swallowed and the old font stays.
        /// </summary>
        private void SetFontFamily(System.Windows.Forms.Control richBox, string fonts,FontStyle fs)
        {

            try
            {                   
                FontFamily ff = GetFont(fonts);

                richBox.Font = new System.Drawing.Font(ff, richBox.Font.Size, fs);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Walks the comma-separated list in order and returns the first trimmed name that exactly
        /// and case-sensitively matches an installed family. For example, "Foo, Verdana" gives
        /// Verdana when Foo is absent and Verdana is installed; if nothing matches, the result is
        /// Arial.
        /// </summary>
        public static FontFamily GetFont(string fontsList)
        {
            string[] fonts = fontsList.Split(',');

            using (InstalledFontCollection fc = new InstalledFontCollection())
            {
                foreach (string fN in fonts)
                {
                    foreach (FontFamily fF in fc.Families)
                    {
                        if (fF.Name == fN.Trim())
                            return fF;
                    }
                }
            }
                        
            return new FontFamily("Arial");            
        }

        /// <summary>
        /// The input is in milliseconds. Integer division drops the sub-second part, so 1500
        /// becomes 1 second after the epoch, and that UTC time is then converted to the machine's
        /// local zone.
        /// </summary>
        private DateTime ConvertToLocalTime(long utime)
        {
            System.DateTime dtDateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            dtDateTime = dtDateTime.AddSeconds(utime / 1000);

            return dtDateTime.ToLocalTime();
        }


        /// <summary>
        /// With KeyPreview on, every key press reaches the form first. Return acknowledges, and
        /// every other key is suppressed so it never reaches the focused control.
        /// </summary>
        private void MivoVel_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) OkBtnFn();
            else e.SuppressKeyPress = true;
        }

        private void MivoVel_MouseMove()
        {

        }
        #endregion EventHandlers

        #region private functions

        /// <summary>
        /// Replaces only hex references with exactly four digits, so &amp;#x00E9; becomes é while
        /// &amp;#xE9; and the decimal &amp;#233; pass through unchanged. Four hex digits always fit
        /// in a char, so the cast cannot overflow.
        /// </summary>
        private string htmlToText(string txt)
        {

            Regex regex = new Regex("&#x([a-zA-Z0-9]{4});");

            String result = regex.Replace(txt,
                    match => {
                        return ((char)int.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber)).ToString();
                    });

            return result;
        }

        /// <summary>
        /// Throws FormatException for text that is not base64. The MemoryStream stays open, because
        /// an Image made by FromStream reads from its stream for as long as the image exists.
        /// </summary>
        public System.Drawing.Image Base64ToImage(string base64String)
        {
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            return System.Drawing.Image.FromStream(ms);
        }

        /// <summary>
        /// Fits the photo inside a white newWidth by newHight canvas while keeping its aspect
        /// ratio. The smaller scale factor wins and the leftover space on the other axis is split
        /// evenly. Example: a 200x200 image into 400x100 gives factors 2 and 0.5, so the scale is
        /// 0.5, the drawn size is 100x100 and destX is (400-100)/2 = 150.
        /// </summary>
        private static Image ScaleImage(Image imgPhoto, int newWidth, int newHight, bool isbackgound)
        {
            int outputWidth = imgPhoto.Width;
            int outputHeight = imgPhoto.Height;
            int destX = 0;
            int destY = 0;
            int x = 0;
            int y = 0;
            float scalePercent = 0;
            float setnewWidth = 0;
            float setnewHeight = 0;
            setnewWidth = (float)newWidth / (float)outputWidth;
            setnewHeight = (float)newHight / (float)outputHeight;
            if (setnewHeight < setnewWidth)
            {
                scalePercent = setnewHeight;
                // Convert.ToInt16 rounds to the nearest whole pixel, with halves going to even.
                destX = System.Convert.ToInt16((newWidth - (outputWidth * scalePercent)) / 2);
            }
            else
            {
                scalePercent = setnewWidth;
                destY = System.Convert.ToInt16((newHight - (outputHeight * scalePercent)) / 2);
            }
            // The casts truncate, so the drawn edge can fall one pixel short; for example, 333
            // times 0.3 = 99.9 becomes 99.
            int destWidth = (int)(outputWidth * scalePercent);
            int destHeight = (int)(outputHeight * scalePercent);
            // The canvas is always exactly the requested size and is 24-bit with no alpha, so
            // transparent parts of the source end up white from the Clear below.
            Bitmap bmPhoto = new Bitmap(newWidth, newHight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The background flag moves the image to the left edge but keeps any vertical
            // centring, which places the logo at the left of its area.
            if (isbackgound)
            {
                destX = 0;
            }
            grPhoto.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight), new Rectangle(x, y, outputWidth, outputHeight), GraphicsUnit.Pixel);
            grPhoto.Dispose();
            return bmPhoto;
        }

        /// <summary>
        /// Centres the control horizontally using the form's client width; a control as wide as the
        /// client area or wider is left where it is. Example: a client width of 1024 and a control
        /// width of 958 give Left = 33.
        /// </summary>
        private void CenterTextContent(System.Windows.Forms.Control richBox)
        {
            int startX = (ClientSize.Width - richBox.Size.Width) / 2;

            if (startX > 0)
            {
                richBox.Left = startX;
            }
        }



        /// <summary>
        /// Selects all text so that alignment applies to every paragraph, then applies per-name
        /// truncation and alignment, then moves ZoomFactor to the largest value at which no
        /// vertical scroll bar shows. Any exception ends the method in whatever state it had
        /// reached.
        /// </summary>
        private void SelectTextInRichTextBox(RichTextBox richBox)
        {

            Boolean orgFlag = true;
            try
            {
                richBox.SelectAll();
                int strLength = richBox.Text.ToString().Length;

                richBox.SelectionAlignment = HorizontalAlignment.Left;

                // headingBox and ticker_output match these tests by their designer names; a box
                // whose name matches none of the tests keeps the left alignment set just above.
                string test = richBox.Name.ToLower();

                if (test == "ok_btn_text")
                {
                    if (strLength > 100)
                    {
                        richBox.Text = richBox.Text.Substring(0, 100);
                    }

                    richBox.SelectionAlignment = HorizontalAlignment.Center;

                }
                else if (test == "headingbox")
                {
                    if (strLength > 450)
                    {
                        // Text longer than 450 characters is cut to 450 and gets "...", giving 453
                        // characters in all; strLength still holds the length before the cut.
                        richBox.Text = richBox.Text.Substring(0, 450) + "...";
                    }

                    richBox.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (test == "ticker_output" || test == "emphasized_text")
                {
                    richBox.SelectionAlignment = HorizontalAlignment.Center;
                }
                else if (test == "message")
                {
                    richBox.SelectionAlignment = HorizontalAlignment.Left;
                }
                else if (test == "secondary_emphasized_text")
                {
                    richBox.SelectionAlignment = HorizontalAlignment.Right;
                }

                bool MethodIsAvailable = false;

                // Index -16 is GWL_STYLE and 0x0020_0000 is WS_VSCROLL, so the flag is true while
                // the vertical scroll bar shows, which is while the text overflows the box.
                MethodIsAvailable = (GetWindowLong(richBox.Handle, -16) & 0x0020_0000) == 0x0020_0000;

                // Text that overflows is shrunk 0.01 at a time until the scroll bar goes away;
                // starting from 1.0, reaching 0.85 takes 15 steps.
                if (MethodIsAvailable)
                {
                    if (MethodIsAvailable == orgFlag)
                    { //decrease the zoom till it shirk to the orginal text size

                        while(MethodIsAvailable)
                        {
                            // A value below 1/64 throws, and the catch at the end of the method
                            // turns that into the end of the loop.
                            richBox.ZoomFactor = richBox.ZoomFactor - 0.01f;
                            MethodIsAvailable = (GetWindowLong(richBox.Handle, -16) & 0x0020_0000) == 0x0020_0000;
                        }
                    }
                }
                else
                {

                    // The text fits, so the zoom grows until it overflows and then steps back
                    // until it fits, leaving the largest zoom that fits. ZoomFactor must stay
                    // between 1/64 and 64. A step beyond that throws, and the catch below ends the
                    // loop there; Mono's setter does not throw, so the loop stops at 64 itself.
                    while (!MethodIsAvailable && richBox.ZoomFactor < 64)
                    { //Increace the zoom to fiill the text area
                        richBox.ZoomFactor = richBox.ZoomFactor + 0.01f;
                        MethodIsAvailable = (GetWindowLong(richBox.Handle, -16) & 0x0020_0000) == 0x0020_0000;
                    }

                    while (MethodIsAvailable)
                    { //decrease the zoom till it shirk to the orginal text size
                        richBox.ZoomFactor = richBox.ZoomFactor - 0.01f;
                        MethodIsAvailable = (GetWindowLong(richBox.Handle, -16) & 0x0020_0000) == 0x0020_0000;
                    }
                }

            }
            catch
            {
            }

        }
        /// <summary>
        /// Works on any control, and is also used for the form and the button. FromHtml accepts hex
        /// such as #RRGGBB as well as known colour names; a value it cannot parse throws and is
        /// swallowed, leaving the colour unchanged.
        /// </summary>
        private void ChangeBackColorInRichTextBox(System.Windows.Forms.Control control, string htmlColor)
        {
            try
            {
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(htmlColor);
                control.BackColor = color;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same parsing and swallowing as the back-colour helper, but sets ForeColor.
        /// </summary>
        private void ChangeTextColorInRichTextBox(System.Windows.Forms.Control control, string htmlColor)
        {
            try
            {
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(htmlColor);
                control.ForeColor = color;
            }
            catch
            {
            }
        }
       

        /// <summary>
        /// Closes the key, which writes its changes. Any exception, including one from a null key, is
        /// swallowed.
        /// </summary>
        private void CloseRegistry(Microsoft.Win32.RegistryKey reg)
        {
            try
            {
                reg.Close();
            }
            catch { }
        }
        #endregion private functions

        #region overrides

        /// <summary>
        /// Every message has the low word of its WParam passed to GetPointerType as a pointer id.
        /// When Windows reports touch or pen for that id, MivoVel_MouseMove is called after normal
        /// processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                bool MethodIsAvailable = false;
                // Inner try: on systems where GetPointerType is not exported, or when WParam does
                // not fit in 32 bits for ToInt32, the call throws and the flag stays false.
                try
                {
                    POINTER_INPUT_TYPE pointerType;
                    if (GetPointerType(LOWORD((uint)m.WParam.ToInt32()), out pointerType))
                    {
                        if (pointerType == POINTER_INPUT_TYPE.PT_TOUCH)
                        {
                            MethodIsAvailable = true;
                        }
                        else if (pointerType == POINTER_INPUT_TYPE.PT_PEN)
                        {
                            MethodIsAvailable = true;
                        }
                    }
                }
                catch
                {
                }

                // The outer catch swallows any exception that escapes the form's own message
                // processing here.
                base.WndProc(ref m);

                if (MethodIsAvailable)
                {
                    MivoVel_MouseMove();
                }               
            }
            catch
            {
            }
        }

        #endregion overrides
    }
}
