/*
 * Builds and shows a borderless, full-screen alert window whose look comes from a layout.xml file
 * and a settings dictionary. ShowAlertOnFullScreen reads the file's Colors and Layout entries into
 * one Name/Text table and falls back to built-in defaults for missing keys. It pushes the results
 * through the property setters, each of which writes straight into the child controls, and then
 * applies the dictionary, the logos and the footer text before maximizing and showing the form.
 * Resizing to normal or maximized runs DoResize, which stacks three text areas between the logos
 * and the Dismiss button, restarts blinking and rescales fonts. The Dismiss button raises
 * Dismissed, then hides and closes the form.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using BR.AutoScaling;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System;
using System.Drawing.Text;
using System.IO;
using System.Reflection;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Represents an on-screen alert.
    /// Slide Show User Control
    /// </summary>
    public class FormDesktopAlertSS : Form
    {
        /// <summary>
        /// Settings passed to the constructor; ShowAlertOnFullScreen hands it to
        /// SetPropertiesThroughReflection and reads its "Container_Picture" and "plainText"
        /// entries.
        /// </summary>
        private Dictionary<string, object> dictResolvedSettings;
        /// <summary>
        /// Base64 image text taken from "Container_Picture"; SetPipLayout decodes it into
        /// galdedorLogo1, and it stays null when the key is absent.
        /// </summary>
        private object objSrcImage;
        /// <summary>
        /// Value of "plainText", shown in rtxt_footerText after Convert.ToString.
        /// </summary>
        private object objPlainText;

        /// <summary>
        /// Full paths of the four PNG logos next to the executable; ShowAlertOnFullScreen fills
        /// them and SetPipLayout checks and loads them.
        /// </summary>
        private string str_MainPipLogo = string.Empty;
        private string str_FilmStripLogo = string.Empty;
        private string str_MainPipAltLogo = string.Empty;
        private string str_FilmStripAltLogo = string.Empty;

        /// <summary>
        /// Percentage strings kept by the ClientWidth and ClientHeight setters, which also resize
        /// the form from them.
        /// </summary>
        private string strClientWidth = "100%";
        private string strClientHeight = "100%";
        /// <summary>
        /// Backing fields for the color properties; each setter also copies its value onto one or
        /// more controls.
        /// </summary>
        private Color intTextBackgroundColor = Color.Gold;
        private Color intTextForegroundColor = Color.Black;
        private string strSubjectText = string.Empty;
        /// <summary>
        /// These four stay at the default Color until ShowAlertOnFullScreen assigns them.
        /// </summary>
        private Color intSubjectTextForegroundColor;
        private Color intClientBorderColor;
        private Color intClientBackgroundColor;
        private Color intClientForegroundColor;
        private Color intDismissButtonForegroundColor;
        private Color intDismissButtonBackgroundColor;
        /// <summary>
        /// Backing fields for button text and CSS-style font family names, resolved into fonts by
        /// SetFontFamilyFromCSSFontFamilyName.
        /// </summary>
        private string strDismissButtonText = "Dismiss";
        private string strSubjectTextFontFamily = "Arial";
        private string strEASTextFontFamily = "Tahoma";
        private string strTextFontFamily = "Tahoma";
        private string strDismissButtonTextFontFamily = "Tahoma";
        /// <summary>
        /// Backing field for PlainText, mirrored into rchBox_agency_info.
        /// </summary>
        private string strPlainText = string.Empty;

        /// <summary>
        /// Contructor
        /// </summary>
        public FormDesktopAlertSS(Dictionary<string, object> dict)
        {
            // Must run first, because every property setter writes into controls that
            // InitializeComponent creates.
            InitializeComponent();
            // Only the reference is kept; nothing is read from it until ShowAlertOnFullScreen.
            dictResolvedSettings = dict;            
        }
        #region Onsceen Alerts

        /// <summary>
        /// Event occurs when the client survice has sent the signal to dismiss the current eas instance.
        /// </summary>
       public event DismissedEventHandler Dismissed;

        /// <summary>
        /// Generated when the Dismissed event occurs.
        /// </summary>
        /// <param name="e"></param>
        protected void OnDismissed(EventArgs e)
        {
            // Skips the raise when no handler is attached; the form is hidden and closed either
            // way.
            if (Dismissed != null)
            {
                Dismissed(this, e);
            }
            // Runs after all handlers return, so a handler still sees the form open.
            this.Hide();
            this.Close();
        }
        #endregion

        /// <summary>
        /// Load PIP Layout
        /// </summary>
        /// <param name="str_PipLayoutLocation">Layouyt XML file Path</param>
        /// <returns>Parsed PiP dataset including side, visible state, left, top, height/width</returns>
        private static DataSet ParseLayoutXML(string str_PipLayoutLocation)
        {
            // Initialize objects
            XmlDocument inputfile = new XmlDocument();
            // With no resolver, external resources that the XML refers to are not fetched.
            inputfile.XmlResolver = null;
            // One table, "Settings", with a Name and a Text column; both XML sections add rows to
            // it, and RetrieveValue reads the Text column by position.
            DataSet ds_inputfile = new DataSet();
            ds_inputfile.Tables.Add("Settings");
            ds_inputfile.Tables["Settings"].Columns.Add("Name");
            ds_inputfile.Tables["Settings"].Columns.Add("Text");

            // Load XML file
            inputfile.Load(str_PipLayoutLocation + "\\layout.xml");

            //Select Color Nodes into Dataset
            XmlNodeList list = inputfile.DocumentElement.SelectNodes("descendant::Colors/*");
            // Each child of a Colors element becomes one row; a child without a Name attribute
            // throws a NullReferenceException.
            foreach (XmlNode node in list)
            {
                string strKey = node.Attributes["Name"].InnerText;
                string strValue = node.InnerText;
                ds_inputfile.Tables["Settings"].Rows.Add(strKey, strValue);
            }

            //Select Layout Nodes into Dataset
            XmlNodeList listLayout = inputfile.DocumentElement.SelectNodes("descendant::Layout/*");
            // Layout rows are appended after the Colors rows and duplicates are kept, so for a
            // repeated name the Colors value is the one RetrieveValue finds.
            foreach (XmlNode node in listLayout)
            {
                string strKey = node.Attributes["Name"].InnerText;
                string strValue = node.InnerText;
                ds_inputfile.Tables["Settings"].Rows.Add(strKey, strValue);
            }

            return ds_inputfile;
        }

        private static string GetExecutingDirectoryName()
        {
            // layout.xml and the PNG logos are looked up in this directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private static string RetrieveValue(DataTable dt, string key)
        {
            // Takes the first row whose Name equals the key exactly, comparing case-sensitively.
            var p = (from r in dt.AsEnumerable()
                     where r.Field<string>("Name") == key
                     select r).FirstOrDefault();

            // Returns null when no row matches, which the callers replace with a default; a row
            // with empty text returns "" and keeps no default.
            return p == null ? null : (p == null ? string.Empty : p.ItemArray[1].ToString());
        }

        public void ShowAlertOnFullScreen()
        {
            string str_exeDir = GetExecutingDirectoryName();
            // Throws if layout.xml cannot be loaded, before any property is changed.
            DataSet myDataSet = ParseLayoutXML(str_exeDir);

            // Only the paths are built here; SetPipLayout checks whether each file exists.
            str_MainPipLogo = Path.Combine(str_exeDir, "MainPipLogo.png");
            str_FilmStripLogo = Path.Combine(str_exeDir, "FilmStripLogo.png");
            str_MainPipAltLogo = Path.Combine(str_exeDir, "MainPipAltLogo.png");
            str_FilmStripAltLogo = Path.Combine(str_exeDir, "FilmStripAltLogo.png");

            Refresh();

            //Get Display
            Screen screen = Screen.PrimaryScreen;

            // When the file yields no Colors or Layout rows, nothing below runs and the form is
            // never shown.
            if (myDataSet.Tables.Count > 0 && myDataSet.Tables[0].Rows.Count > 0)
            {
                // Defaults to monitor "1"; a non-numeric value throws in int.Parse, and 0 or a
                // negative number keeps the primary screen.
                string label_x_slider_mon = RetrieveValue(myDataSet.Tables[0], "scrollerMonitor");
                label_x_slider_mon = label_x_slider_mon == null ? "1" : label_x_slider_mon;
                if (int.Parse(label_x_slider_mon) > 0)
                {
                    // The returned Screen then supplies the working area used for the form size.
                    screen = FormCommonCode.showOnMonitor(int.Parse(label_x_slider_mon), this);
                }
                // Each setting falls back to a hard-coded default when its key is absent; colors
                // are HTML strings such as "#FF0000", parsed by ColorTranslator.FromHtml further
                // down.
                string outerBorderColor = RetrieveValue(myDataSet.Tables[0], "OuterBorderColor");
                outerBorderColor = outerBorderColor == null ? "#FF0000" : outerBorderColor;
                string textBackgroundColor = RetrieveValue(myDataSet.Tables[0], "TextBackgroundColor");
                textBackgroundColor = textBackgroundColor == null ? "#ffffff" : textBackgroundColor;
                // The key is looked up with this exact spelling, so a file entry must match it.
                string textForegroundColor = RetrieveValue(myDataSet.Tables[0], "TextForgroundColor");
                textForegroundColor = textForegroundColor == null ? "#000000" : textForegroundColor;
                string subjectTextForegroundColor = RetrieveValue(myDataSet.Tables[0], "SubjectTextForegroundColor");
                subjectTextForegroundColor = subjectTextForegroundColor == null ? "#FF0000" : subjectTextForegroundColor;
                string clientBackgroundColor = RetrieveValue(myDataSet.Tables[0], "ClientBackgroundColor");
                clientBackgroundColor = clientBackgroundColor == null ? "#0000FF" : clientBackgroundColor;
                string clientForegroundColor = RetrieveValue(myDataSet.Tables[0], "ClientForegroundColor");
                clientForegroundColor = clientForegroundColor == null ? "#000000" : clientForegroundColor;
                string dismissButtonForegroundColor = RetrieveValue(myDataSet.Tables[0], "DismissButtonForegroundColor");
                dismissButtonForegroundColor = dismissButtonForegroundColor == null ? "#000000" : dismissButtonForegroundColor;
                string dismissButtonBackgroundColor = RetrieveValue(myDataSet.Tables[0], "DismissButtonBackgroundColor");
                dismissButtonBackgroundColor = dismissButtonBackgroundColor == null ? "#FFFF00" : dismissButtonBackgroundColor;
                string dismissButtonText = RetrieveValue(myDataSet.Tables[0], "DismissButtonText");
                dismissButtonText = dismissButtonText == null ? "Dismiss" : dismissButtonText;
                string subjectTextFontFamily = RetrieveValue(myDataSet.Tables[0], "SubjectTextFontFamily");
                subjectTextFontFamily = subjectTextFontFamily == null ? "Arial" : subjectTextFontFamily;
                string easTextFontFamily = RetrieveValue(myDataSet.Tables[0], "EASTextFontFamily");
                easTextFontFamily = easTextFontFamily == null ? "Tahoma" : easTextFontFamily;
                string textFontFamily = RetrieveValue(myDataSet.Tables[0], "TextFontFamily");
                textFontFamily = textFontFamily == null ? "Tahoma" : textFontFamily;
                string dismissButtonTextFontFamily = RetrieveValue(myDataSet.Tables[0], "DismissButtonTextFontFamily");
                dismissButtonTextFontFamily = dismissButtonTextFontFamily == null ? "Tahoma" : dismissButtonTextFontFamily;

                // Pixel offsets, passed to SetPipLayout, which adds them to the designer positions
                // of galdedorLogo2 and pictureBox1.
                string panelMsgLocationLeft = RetrieveValue(myDataSet.Tables[0], "PanelMsgLocationLeft");
                panelMsgLocationLeft = panelMsgLocationLeft == null ? "0" : panelMsgLocationLeft;
                string panelMsgLocationTop = RetrieveValue(myDataSet.Tables[0], "PanelMsgLocationTop");
                panelMsgLocationTop = panelMsgLocationTop == null ? "0" : panelMsgLocationTop;

                string panelStackFSLocationLeft = RetrieveValue(myDataSet.Tables[0], "PanelStackFSLocationLeft");
                panelStackFSLocationLeft = panelStackFSLocationLeft == null ? "0" : panelStackFSLocationLeft;
                string panelStackFSLocationTop = RetrieveValue(myDataSet.Tables[0], "PanelStackFSLocationTop");
                panelStackFSLocationTop = panelStackFSLocationTop == null ? "0" : panelStackFSLocationTop;

                // bool.Parse accepts only "true" or "false" in any case and throws otherwise; the
                // value decides whether the alternate logos may be used.
                string showAgencyText = RetrieveValue(myDataSet.Tables[0], "PlainTextVisible");
                showAgencyText = showAgencyText == null ? "false" : showAgencyText;

                // Sizes the form to the working area of the chosen screen, which excludes
                // taskbars.
                Size = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
                StartPosition = FormStartPosition.WindowsDefaultLocation;
                // Each setter below stores its value and repaints the matching controls at once;
                // an invalid color string throws here.
                ClientBorderColor = ColorTranslator.FromHtml(outerBorderColor);
                TextBackgroundColor = ColorTranslator.FromHtml(textBackgroundColor);
                TextForegroundColor = ColorTranslator.FromHtml(textForegroundColor);
                // Reassigns the current subject so the setter writes it into rtxt_subject again.
                SubjectText = SubjectText;
                SubjectTextForegroundColor = ColorTranslator.FromHtml(subjectTextForegroundColor);
                ClientBackgroundColor = ColorTranslator.FromHtml(clientBackgroundColor);
                ClientForegroundColor = ColorTranslator.FromHtml(clientForegroundColor);
                DismissButtonForegroundColor = ColorTranslator.FromHtml(dismissButtonForegroundColor);
                DismissButtonBackgroundColor = ColorTranslator.FromHtml(dismissButtonBackgroundColor);
                DismissButtonText = dismissButtonText;
                // Both setters recompute the form size against the working area of the screen the
                // form is currently on.
                ClientHeight = "100%";
                ClientWidth = "100%";

                // A font name that cannot be resolved leaves that control's current font in place.
                SubjectTextFontFamily = subjectTextFontFamily;
                EASTextFontFamily = easTextFontFamily;
                TextFontFamily = textFontFamily;
                DismissButtonTextFontFamily = dismissButtonTextFontFamily;

                FormCommonCode fmCommon = new FormCommonCode();
                // Runs after all layout-file values are applied, so any property it sets ends with
                // the dictionary's value.
                fmCommon.SetPropertiesThroughReflection(dictResolvedSettings, this, null, null, this);
                if (dictResolvedSettings.ContainsKey("Container_Picture"))
                {
                    // When the key is missing, objSrcImage stays null and the image load in
                    // SetPipLayout fails and is ignored.
                    dictResolvedSettings.TryGetValue("Container_Picture", out objSrcImage);
                }
                if (dictResolvedSettings.ContainsKey("plainText"))
                {
                    dictResolvedSettings.TryGetValue("plainText", out objPlainText);
                }
                // Convert.ToString turns a null objPlainText into an empty string, leaving the
                // footer blank.
                rtxt_footerText.Text = Convert.ToString(objPlainText);
                // Each offset goes through int.Parse and throws on non-numeric text.
                SetPipLayout(bool.Parse(showAgencyText), int.Parse(panelMsgLocationLeft), int.Parse(panelMsgLocationTop), int.Parse(panelStackFSLocationLeft)
                                                    , int.Parse(panelStackFSLocationTop));

                // Maximizing makes the form fill the screen that showOnMonitor selected.
                if (WindowState != FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Maximized;
                }

                // Show and Activate bring the alert to the front; SizeDlgItems runs afterwards,
                // once the controls have their final sizes.
                Show();
                Activate();
                SizeDlgItems();
            }
        }

        /// <summary>
        /// Fits fonts to the current control sizes, centers the Dismiss button, and gives the
        /// footer the space to the button's left or hides it.
        /// </summary>
        private void SizeDlgItems()
        {
            // The agency text box is hidden while its font is scaled and shown again afterwards.
            rchBox_agency_info.Visible = false;
            rchBox_agency_info.ScaleFontToFit();
            rchBox_agency_info.Visible = true;

            rtxt_scrollingText.ScaleFontToFit();
            rtxt_subject.ScaleFontToFit();

            // Centers the button in panelMain and keeps its Y, for example panel 1000 wide and
            // button 200 wide gives X = 400.
            btnDismiss.Location = new System.Drawing.Point((panelMain.Width - btnDismiss.Width) / 2, btnDismiss.Location.Y);
            // Footer width runs from 15 px left of the footer's X to the button's left edge, for
            // example button X 400 and footer X 20 give 400 - 5 = 395.
            int calcWidth = btnDismiss.Location.X - (rtxt_footerText.Location.X - 15);
            // Below 150 px there is no usable room, so the footer is hidden and not rescaled.
            if (calcWidth < 150)
            {
                rtxt_footerText.Visible = false;
                return;
            }
            else
            {
                rtxt_footerText.Visible = true;
                rtxt_footerText.Width = calcWidth;
                // Limits the footer font to between 7 and 16 points before it is scaled to fit.
                rtxt_footerText.MaxFontSize = 16;
                rtxt_footerText.MinFontSize = 7;

                rtxt_footerText.ScaleFontToFit();
            }
        }

        #region Properties

        /// <summary>
        /// Set Client Width in percentage
        /// </summary>
        public string ClientWidth
        {
            // Write-only; the percentage string and the working-area width go to ClientSizeHelper,
            // which returns the pixel width.
            set
            {
                strClientWidth = value;
                Width = FormCommonCode.ClientSizeHelper(strClientWidth, Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Width);
            }
        }

        /// <summary>
        /// Set Client Height in percentage
        /// </summary>
        public string ClientHeight
        {
            // Write-only; works like ClientWidth but on the working-area height.
            set
            {
                strClientHeight = value;
                Height = FormCommonCode.ClientSizeHelper(strClientHeight, Screen.GetWorkingArea(this).Height, Screen.GetWorkingArea(this).Height);
            }
        }

        /// <summary>
        /// Gets/Sets background color of Eas text box
        /// </summary>
        public Color TextBackgroundColor
        {
            get { return intTextBackgroundColor; }
            set
            {
                // The agency text box and the panel around it share this color, so they read as
                // one block.
                intTextBackgroundColor = value;
                rchBox_agency_info.BackColor = intTextBackgroundColor;
                this.panelStackFS.BackColor = intTextBackgroundColor;


            }
        }

        /// <summary>
        /// Gets/Sets text color of Eas Text box
        /// </summary>
        public Color TextForegroundColor
        {
            set
            {
                // Applied to the agency text box and to its containing panel.
                intTextForegroundColor = value;
                rchBox_agency_info.ForeColor = intTextForegroundColor;
                this.panelStackFS.ForeColor = intTextForegroundColor;

            }

            get { return intTextForegroundColor; }
        }

        /// <summary>
        /// Gets/Sets subject text (starts with Subject:)
        /// </summary>
        public string SubjectText
        {
            set
            {
                // Null and empty both store "", so the getter never returns null.
                if (!String.IsNullOrEmpty(value))
                {
                    strSubjectText = value;
                }
                else
                {
                    strSubjectText = string.Empty;
                }
                rtxt_subject.Text = strSubjectText;
            }
            get { return strSubjectText; }
        }

        /// <summary>
        /// Gets/Sets subject text font color
        /// </summary>
        public Color SubjectTextForegroundColor
        {
            get { return intSubjectTextForegroundColor; }
            set
            {
                // Only rtxt_subject uses this color; DoMSGTimerTick blinks that same box.
                intSubjectTextForegroundColor = value;
                rtxt_subject.ForeColor = intSubjectTextForegroundColor;
            }
        }

        /// <summary>
        /// Gets/Sets border Color around the entire screen
        /// </summary>
        public Color ClientBorderColor
        {
            get { return intClientBorderColor; }
            set
            {
                // The form's own BackColor shows around panelMain as the outer border.
                intClientBorderColor = value;
                BackColor = intClientBorderColor;
            }
        }

        /// <summary>
        /// Gets/Sets background color of any empty portions of screen (not text areas)
        /// </summary>
        public Color ClientBackgroundColor
        {
            get { return intClientBackgroundColor; }
            set
            {
                intClientBackgroundColor = value;
                // Clearing BackgroundImage lets the canvas color show through; the subject,
                // scrolling and footer boxes take the same color.
                panelMain.CanvasColor = intClientBackgroundColor;
                panelMain.BackgroundImage = null;
                rtxt_subject.BackColor = intClientBackgroundColor;
                rtxt_scrollingText.BackColor = intClientBackgroundColor;
                rtxt_footerText.BackColor = intClientBackgroundColor;
            }
        }

        /// <summary>
        /// Gets/Sets foreground color of any empty portions of screen (not text areas)
        /// </summary>
        public Color ClientForegroundColor
        {
            get { return intClientForegroundColor; }
            set
            {
                // The agency text box keeps TextForegroundColor; only the panel and the scrolling
                // and footer boxes change.
                intClientForegroundColor = value;
                panelMain.ForeColor = intClientForegroundColor;
                rtxt_scrollingText.ForeColor = intClientForegroundColor;
                rtxt_footerText.ForeColor = intClientForegroundColor;
            }
        }

        /// <summary>
        /// Gets/Sets the foreground color of the Dismiss button text.
        /// </summary>
        public Color DismissButtonForegroundColor
        {
            get { return intDismissButtonForegroundColor; }
            set
            {
                intDismissButtonForegroundColor = value;
                btnDismiss.ForeColor = intDismissButtonForegroundColor;
            }
        }

        /// <summary>
        /// Gets/Sets background color of Dismiss button
        /// </summary>
        public Color DismissButtonBackgroundColor
        {
            get { return intDismissButtonBackgroundColor; }
            set
            {

                intDismissButtonBackgroundColor = value;
                btnDismiss.BackColor = intDismissButtonBackgroundColor;
            }
        }

        /// <summary>
        /// Gets/Sets text of Dismiss button
        /// </summary>
        public string DismissButtonText
        {
            get { return strDismissButtonText; }
            set
            {
                // Null or empty becomes "", which gives the button no caption.
                if (!String.IsNullOrEmpty(value))
                {
                    strDismissButtonText = value;
                }
                else
                {
                    strDismissButtonText = string.Empty;
                }
                btnDismiss.Text = strDismissButtonText;
                // Both accessibility strings are rebuilt from the new caption on every assignment.
                btnDismiss.AccessibleDescription = "Dismiss " + btnDismiss.Text + " Button";
                btnDismiss.AccessibleName = btnDismiss.Text + " Dismiss button and X close";
            }
        }

        /// <summary>
        /// Resolves a CSS-style family name and rebuilds the control's font with the same size and
        /// the given style.
        /// </summary>
        private void SetFontFamilyFromCSSFontFamilyName(Control ctrl, string strFontFamily, FontStyle fs)
        {
            // Any exception, for instance when no family matches, is swallowed and the control
            // keeps its current font.
            try
            {
                FontFamily ff = FormCommonCode.FindFontByCSSNames(strFontFamily);
                ctrl.Font = new Font(ff, ctrl.Font.Size, fs);
            }
            catch (Exception)
            {
                //if out of range then font not available, do nothing, just use existing font
            }
        }

        /// <summary>
        /// Gets/Sets font to be used in Subject field (starts with Subject:)
        /// </summary>
        public string SubjectTextFontFamily
        {
            get { return strSubjectTextFontFamily; }
            set
            {
                strSubjectTextFontFamily = value;
                // The subject is the only text drawn bold; the other font setters use
                // FontStyle.Regular.
                SetFontFamilyFromCSSFontFamilyName(rtxt_subject, strSubjectTextFontFamily, FontStyle.Bold);

            }
        }

        /// <summary>
        /// Gets/Sets font to be used in the scrolling text box
        /// </summary>
        public string EASTextFontFamily
        {
            get { return strEASTextFontFamily; }
            set
            {
                strEASTextFontFamily = value;
                SetFontFamilyFromCSSFontFamilyName(rtxt_scrollingText, strEASTextFontFamily, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Gets/Sets font to be used in the agency info text box
        /// </summary>
        public string TextFontFamily
        {
            get { return strTextFontFamily; }
            set
            {
                strTextFontFamily = value;
                SetFontFamilyFromCSSFontFamilyName(rchBox_agency_info, strTextFontFamily, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Gets/Sets font to be used on Dismiss button
        /// </summary>
        public string DismissButtonTextFontFamily
        {
            get { return strDismissButtonTextFontFamily; }
            set
            {
                strDismissButtonTextFontFamily = value;
                SetFontFamilyFromCSSFontFamilyName(btnDismiss, strDismissButtonTextFontFamily, FontStyle.Regular);
            }
        }

        public string PlainText
        {
            get { return strPlainText; }
            set
            {
                strPlainText = value;
                // Shows the text in the agency box inside panelStackFS.
                rchBox_agency_info.Text = strPlainText;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Stops the blink timer and hides the subject text
        /// </summary>
        private void EnableSounder()
        {
            // With the timer stopped, the subject stays hidden until something shows it again.
            timerBlink.Enabled = false;
            rtxt_subject.Visible = false;
        }

        /// <summary>
        /// Starts the blink timer and shows the subject text
        /// </summary>
        private void DisableSounder()
        {
            // DoResize calls this on every normal or maximized resize, so blinking restarts with
            // the subject visible.
            timerBlink.Enabled = true;
            rtxt_subject.Visible = true;
        }

        /// <summary>
        /// Resize Event of the dialog
        /// </summary>
        /// <param name="sender">Object sends this event</param>
        /// <param name="e"><see cref="EventArgs"/> contains event data</param>
        private void DoResize(object sender, EventArgs e)
        {
            // The designer starts the form minimized, so until it is restored or maximized it
            // stays hidden.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                return;
            }
            else if (WindowState == FormWindowState.Normal
                || WindowState == FormWindowState.Maximized)
            {
                Show();
                // Keeps the alert above other windows each time it is shown.
                TopMost = true;

                // The stacked area runs from 30 px below galdedorLogo2 down to the top of the
                // Dismiss button.
                int scrollTopStart = galdedorLogo2.Location.Y + galdedorLogo2.Size.Height + 30; //start at Bottom of Logo with offset of 30
                int scrollTopEnd = btnDismiss.Location.Y;

                // Under 750 x 550 both logos are hidden and the area begins 1 px below panelMain's
                // top.
                if (this.Width < 750 || this.Height < 550)
                {
                    this.galdedorLogo2.Visible = false;
                    this.galdedorLogo1.Visible = false;
                    scrollTopStart = panelMain.Location.Y + 1;
                }
                else
                {
                    // When the two logos overlap, only galdedorLogo2 is kept visible.
                    if (this.galdedorLogo2.Bounds.IntersectsWith(this.galdedorLogo1.Bounds))
                    {
                        this.galdedorLogo2.Visible = true;
                        this.galdedorLogo1.Visible = false;
                    }
                    else
                    {
                        this.galdedorLogo2.Visible = true;
                        this.galdedorLogo1.Visible = true;
                    }
                }

                double scrollingTextSizePercentage = 0.2;
                double pipSizePercentage = 0.25;
                double stackedFSSizePercentage = 0.5;
                // The three shares sum to 0.95, so each gap is (1 - 0.95) / 3 of the height.
                double adjustmentPercentageForQROrEASAreas
                    = (1 - (scrollingTextSizePercentage + pipSizePercentage + stackedFSSizePercentage)) / 3;
                // For example, with 600 px available: scrolling text 120, rtxt_subject 150,
                // panelStackFS 300, and gaps 10. That puts rtxt_subject at start + 130 and
                // panelStackFS at start + 290.
                int totalAvailableHeight = scrollTopEnd - scrollTopStart;
                // Convert.ToInt32 rounds each share to the nearest integer, halves to even, so the
                // parts may differ from the total by a pixel or two.
                int scrollingTextHeight = Convert.ToInt32(totalAvailableHeight * scrollingTextSizePercentage);
                int pipHeight = Convert.ToInt32(totalAvailableHeight * pipSizePercentage);
                int stackedFSHeight = Convert.ToInt32(totalAvailableHeight * stackedFSSizePercentage);
                // The same gap goes after the scrolling text and after the subject; the remaining
                // gap is left below panelStackFS.
                int scrollingTopHeightAfterAdjustment = Convert.ToInt32(totalAvailableHeight * adjustmentPercentageForQROrEASAreas);

                int scrollingTextTop = scrollTopStart;
                int pipTop = scrollingTextTop + scrollingTextHeight + scrollingTopHeightAfterAdjustment;
                int stackedFSTop = pipTop + pipHeight + scrollingTopHeightAfterAdjustment;

                // The scrolling text and the subject span panelMain's width from its X.
                this.rtxt_scrollingText.Location = new System.Drawing.Point(panelMain.Location.X, scrollingTextTop);
                this.rtxt_scrollingText.Size = new System.Drawing.Size(panelMain.Width, scrollingTextHeight);

                this.rtxt_subject.Location = new System.Drawing.Point(panelMain.Location.X, pipTop);
                this.rtxt_subject.Size = new System.Drawing.Size(panelMain.Width, pipHeight);

                // panelStackFS keeps its designer X and width; only its top and height follow the
                // split.
                this.panelStackFS.Location = new System.Drawing.Point(panelStackFS.Location.X, stackedFSTop);
                this.panelStackFS.Size = new System.Drawing.Size(panelStackFS.Size.Width, stackedFSHeight);
                this.panelStackFS.Visible = true;

                // pictureBox1 shows only when the form is taller than 720 px.
                if (Size.Height > 720)
                {
                    pictureBox1.Visible = true;
                }

                

                // Restarts the 500 ms blink timer and shows the subject before the fonts are
                // rescaled.
                DisableSounder();
                SizeDlgItems();

                // Applied again after SizeDlgItems so the final visibility always matches the
                // height test.
                pictureBox1.Visible = Size.Height > 720;



                //try to select scrolling text box if possible (otherwise it shows an obstructing border with focus and it is undesirable)
                if (this.rtxt_scrollingText.Enabled && this.rtxt_scrollingText.Visible)
                {
                    // Selects the first visible, enabled text box, trying the scrolling text and
                    // then the footer.
                    this.rtxt_scrollingText.Select();
                }
                else
                {
                    if (this.rtxt_footerText.Enabled && this.rtxt_footerText.Visible)
                        this.rtxt_footerText.Select();
                }

                //clear our safety message
                this.lbl_safetyMessage.Text = string.Empty;
            }
        }

        /// <summary>
        /// Timer Tick event; toggles the subject text for blinking
        /// </summary>
        /// <param name="sender">Object sends this event</param>
        /// <param name="e"><see cref="EventArgs"/> contains event data</param>
        private void DoMSGTimerTick(object sender, EventArgs e)
        {
            // Flips visibility on each tick; at the designer's 500 ms interval the subject shows
            // once per second.
            if (rtxt_subject.Visible)
            {
                rtxt_subject.Visible = false;
            }
            else
            {
                rtxt_subject.Visible = true;
            }
        }


        /// <summary>
        /// Moves and loads the two file logos, preferring the main file and using the alternate
        /// only when boolShowAdditionalText is true, then decodes the base64 picture into
        /// galdedorLogo1.
        /// </summary>
        private void SetPipLayout(bool boolShowAdditionalText, int intTextAreaLeft, int intTextAreaTop,
                                    int filmStripsLeft, int filmStripsTop)
        {
            try
            {
                //Load logo images found next to the program
                //Logo1
                if (File.Exists(this.str_MainPipLogo))
                {
                    // The offsets are added to the logo's current position, so they are relative
                    // to where the designer placed it.
                    galdedorLogo2.Location = new System.Drawing.Point(galdedorLogo2.Location.X + intTextAreaLeft,
                                                                    galdedorLogo2.Location.Y + intTextAreaTop);
                    galdedorLogo2.ImageLocation = this.str_MainPipLogo;
                    // Load reads the file synchronously; a failure jumps to the catch and skips
                    // any logo not yet loaded in this block.
                    galdedorLogo2.Load();
                    galdedorLogo2.Update();
                }
                else if (boolShowAdditionalText && File.Exists(this.str_MainPipAltLogo))
                {
                    galdedorLogo2.Location = new System.Drawing.Point(galdedorLogo2.Location.X + intTextAreaLeft,
                        galdedorLogo2.Location.Y + intTextAreaTop);
                    galdedorLogo2.ImageLocation = this.str_MainPipAltLogo;
                    galdedorLogo2.Load();
                    galdedorLogo2.Update();

                }
                //Logo2
                if (File.Exists(this.str_FilmStripLogo))
                {
                    // Same choice for the second logo, shifted by the film-strip offsets.
                    pictureBox1.Location = new System.Drawing.Point(pictureBox1.Location.X + filmStripsLeft,
                        pictureBox1.Location.Y + filmStripsTop);
                    pictureBox1.ImageLocation = this.str_FilmStripLogo;
                    pictureBox1.Load();
                    pictureBox1.Update();
                }
                else if (boolShowAdditionalText && File.Exists(this.str_FilmStripAltLogo))
                {
                    pictureBox1.Location = new System.Drawing.Point(pictureBox1.Location.X + filmStripsLeft,
                        pictureBox1.Location.Y + filmStripsTop);
                    pictureBox1.ImageLocation = this.str_FilmStripAltLogo;
                    pictureBox1.Load();
                    pictureBox1.Update();

                }
            }
            catch (Exception)
            {
                //could not load an image, just continue on and no image will be displayed
            }
            // Kept in its own try so a null objSrcImage or bad base64 text leaves the file logos
            // in place and is ignored.
            try
            {
                galdedorLogo1.Image = LoadImage(objSrcImage.ToString());
            }
            catch
            {
            }
        }

        public System.Drawing.Image LoadImage(string Base64ImageString)
        {
            // Convert.FromBase64String throws FormatException on invalid text; Image.FromStream
            // throws when the bytes are not a readable image.
            System.IO.MemoryStream m = new System.IO.MemoryStream(Convert.FromBase64String(Base64ImageString));
            {
                System.Drawing.Image image = System.Drawing.Image.FromStream(m);
                return image;
            }
        }
        /// <summary>
        /// Calls OnDismissed event of FormDesktopAlert class
        /// </summary>
        /// <param name="sender"><see cref="object"/> sends this event</param>
        /// <param name="e"><see cref="EventArgs"/>contains event data</param>
        private void DoDismiss(object sender, EventArgs e)
        {
            // Wired to btnDismiss.Click in InitializeComponent.
            OnDismissed(EventArgs.Empty);

        }

        
        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // A link click in the agency text box only shows this message box.
            MessageBox.Show("Not Implemented. Opens external browser based on link location.", "Galdedor End-User Client", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the timers, context menus and serial port that were created with the
            // components container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls and applies their layout and text from the form's resources, wires
        /// the blink tick, Dismiss click and Resize handlers, and starts the form minimized,
        /// borderless and out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDesktopAlertSS));
            this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mainMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem13Sub1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem13Sub2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem14Sub1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem14Sub2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub4 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub5 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub6 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub7 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.panelMenuItem2Sub8 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMenuItem2Sub9 = new System.Windows.Forms.ToolStripMenuItem();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.panelStackFS = new System.Windows.Forms.Panel();
            this.rchBox_agency_info = new BR.AutoScaling.AutoScalingRichTextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rtxt_subject = new BR.AutoScaling.AutoScalingRichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rtxt_scrollingText = new BR.AutoScaling.AutoScalingRichTextBox();
            this.btnDismiss = new System.Windows.Forms.Button();
            this.rtxt_footerText = new BR.AutoScaling.AutoScalingRichTextBox();
            this.galdedorLogo1 = new System.Windows.Forms.PictureBox();
            this.galdedorLogo2 = new System.Windows.Forms.PictureBox();
            this.lbl_safetyMessage = new System.Windows.Forms.Label();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripMain.SuspendLayout();
            this.contextMenuStripPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.panelStackFS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galdedorLogo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galdedorLogo2)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripMain
            // 
            this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItem1,
            this.mainMenuSeparator1,
            this.mainMenuItem2,
            this.mainMenuItem3,
            this.mainMenuSeparator2,
            this.mainMenuItem4,
            this.mainMenuItem5,
            this.mainMenuItem6,
            this.mainMenuItem7,
            this.mainMenuItem8,
            this.mainMenuItem9,
            this.mainMenuItem10,
            this.mainMenuSeparator3,
            this.mainMenuItem11,
            this.mainMenuItem12,
            this.mainMenuItem13,
            this.mainMenuSeparator4,
            this.mainMenuItem14,
            this.mainMenuSeparator5,
            this.mainMenuItem15,
            this.mainMenuItem16,
            this.mainMenuItem17,
            this.mainMenuSeparator6,
            this.mainMenuItem18,
            this.mainMenuItem19,
            this.mainMenuItem20});
            resources.ApplyResources(this.contextMenuStripMain, "contextMenuStripMain");
            this.contextMenuStripMain.Name = "contextMenuStripMain";
            // 
            // mainMenuItem1
            // 
            resources.ApplyResources(this.mainMenuItem1, "mainMenuItem1");
            this.mainMenuItem1.BackColor = System.Drawing.SystemColors.Control;
            this.mainMenuItem1.ForeColor = System.Drawing.Color.Red;
            this.mainMenuItem1.Name = "mainMenuItem1";
            this.mainMenuItem1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // mainMenuSeparator1
            // 
            this.mainMenuSeparator1.Name = "mainMenuSeparator1";
            resources.ApplyResources(this.mainMenuSeparator1, "mainMenuSeparator1");
            // 
            // mainMenuItem2
            // 
            this.mainMenuItem2.BackColor = System.Drawing.SystemColors.Control;
            this.mainMenuItem2.Name = "mainMenuItem2";
            this.mainMenuItem2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            resources.ApplyResources(this.mainMenuItem2, "mainMenuItem2");
            // 
            // mainMenuItem3
            // 
            this.mainMenuItem3.Name = "mainMenuItem3";
            resources.ApplyResources(this.mainMenuItem3, "mainMenuItem3");
            // 
            // mainMenuSeparator2
            // 
            this.mainMenuSeparator2.Name = "mainMenuSeparator2";
            resources.ApplyResources(this.mainMenuSeparator2, "mainMenuSeparator2");
            // 
            // mainMenuItem4
            // 
            resources.ApplyResources(this.mainMenuItem4, "mainMenuItem4");
            this.mainMenuItem4.Name = "mainMenuItem4";
            // 
            // mainMenuItem5
            // 
            this.mainMenuItem5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mainMenuItem5.Name = "mainMenuItem5";
            resources.ApplyResources(this.mainMenuItem5, "mainMenuItem5");
            // 
            // mainMenuItem6
            // 
            this.mainMenuItem6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mainMenuItem6.Name = "mainMenuItem6";
            resources.ApplyResources(this.mainMenuItem6, "mainMenuItem6");
            // 
            // mainMenuItem7
            // 
            this.mainMenuItem7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mainMenuItem7.Name = "mainMenuItem7";
            resources.ApplyResources(this.mainMenuItem7, "mainMenuItem7");
            // 
            // mainMenuItem8
            // 
            this.mainMenuItem8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mainMenuItem8.Name = "mainMenuItem8";
            resources.ApplyResources(this.mainMenuItem8, "mainMenuItem8");
            // 
            // mainMenuItem9
            // 
            this.mainMenuItem9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.mainMenuItem9.Name = "mainMenuItem9";
            resources.ApplyResources(this.mainMenuItem9, "mainMenuItem9");
            // 
            // mainMenuItem10
            // 
            this.mainMenuItem10.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mainMenuItem10, "mainMenuItem10");
            this.mainMenuItem10.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.mainMenuItem10.Name = "mainMenuItem10";
            // 
            // mainMenuSeparator3
            // 
            this.mainMenuSeparator3.Name = "mainMenuSeparator3";
            resources.ApplyResources(this.mainMenuSeparator3, "mainMenuSeparator3");
            // 
            // mainMenuItem11
            // 
            this.mainMenuItem11.Name = "mainMenuItem11";
            resources.ApplyResources(this.mainMenuItem11, "mainMenuItem11");
            // 
            // mainMenuItem12
            // 
            this.mainMenuItem12.Name = "mainMenuItem12";
            resources.ApplyResources(this.mainMenuItem12, "mainMenuItem12");
            // 
            // mainMenuItem13
            // 
            this.mainMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItem13Sub1,
            this.mainMenuItem13Sub2});
            this.mainMenuItem13.Name = "mainMenuItem13";
            resources.ApplyResources(this.mainMenuItem13, "mainMenuItem13");
            // 
            // mainMenuItem13Sub1
            // 
            this.mainMenuItem13Sub1.Name = "mainMenuItem13Sub1";
            resources.ApplyResources(this.mainMenuItem13Sub1, "mainMenuItem13Sub1");
            // 
            // mainMenuItem13Sub2
            // 
            this.mainMenuItem13Sub2.Name = "mainMenuItem13Sub2";
            resources.ApplyResources(this.mainMenuItem13Sub2, "mainMenuItem13Sub2");
            // 
            // mainMenuSeparator4
            // 
            this.mainMenuSeparator4.Name = "mainMenuSeparator4";
            resources.ApplyResources(this.mainMenuSeparator4, "mainMenuSeparator4");
            // 
            // mainMenuItem14
            // 
            this.mainMenuItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItem14Sub1,
            this.mainMenuItem14Sub2});
            this.mainMenuItem14.Name = "mainMenuItem14";
            resources.ApplyResources(this.mainMenuItem14, "mainMenuItem14");
            // 
            // mainMenuItem14Sub1
            // 
            this.mainMenuItem14Sub1.Name = "mainMenuItem14Sub1";
            resources.ApplyResources(this.mainMenuItem14Sub1, "mainMenuItem14Sub1");
            // 
            // mainMenuItem14Sub2
            // 
            this.mainMenuItem14Sub2.Name = "mainMenuItem14Sub2";
            resources.ApplyResources(this.mainMenuItem14Sub2, "mainMenuItem14Sub2");
            // 
            // mainMenuSeparator5
            // 
            this.mainMenuSeparator5.Name = "mainMenuSeparator5";
            resources.ApplyResources(this.mainMenuSeparator5, "mainMenuSeparator5");
            // 
            // mainMenuItem15
            // 
            resources.ApplyResources(this.mainMenuItem15, "mainMenuItem15");
            this.mainMenuItem15.Name = "mainMenuItem15";
            // 
            // mainMenuItem16
            // 
            this.mainMenuItem16.CheckOnClick = true;
            this.mainMenuItem16.Name = "mainMenuItem16";
            resources.ApplyResources(this.mainMenuItem16, "mainMenuItem16");
            // 
            // mainMenuItem17
            // 
            this.mainMenuItem17.CheckOnClick = true;
            this.mainMenuItem17.Name = "mainMenuItem17";
            resources.ApplyResources(this.mainMenuItem17, "mainMenuItem17");
            // 
            // mainMenuSeparator6
            // 
            this.mainMenuSeparator6.Name = "mainMenuSeparator6";
            resources.ApplyResources(this.mainMenuSeparator6, "mainMenuSeparator6");
            // 
            // mainMenuItem18
            // 
            this.mainMenuItem18.Name = "mainMenuItem18";
            resources.ApplyResources(this.mainMenuItem18, "mainMenuItem18");
            // 
            // mainMenuItem19
            // 
            this.mainMenuItem19.Name = "mainMenuItem19";
            resources.ApplyResources(this.mainMenuItem19, "mainMenuItem19");
            // 
            // mainMenuItem20
            // 
            this.mainMenuItem20.Name = "mainMenuItem20";
            resources.ApplyResources(this.mainMenuItem20, "mainMenuItem20");
            // 
            // contextMenuStripPanel
            // 
            this.contextMenuStripPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panelMenuItem1,
            this.panelMenuItem2});
            this.contextMenuStripPanel.Name = "contextMenuStripPanel";
            resources.ApplyResources(this.contextMenuStripPanel, "contextMenuStripPanel");
            // 
            // panelMenuItem1
            // 
            resources.ApplyResources(this.panelMenuItem1, "panelMenuItem1");
            this.panelMenuItem1.Name = "panelMenuItem1";
            // 
            // panelMenuItem2
            // 
            this.panelMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.panelMenuItem2Sub1,
            this.panelMenuItem2Sub2,
            this.panelMenuItem2Sub3,
            this.panelMenuItem2Sub4,
            this.panelMenuItem2Sub5,
            this.panelMenuItem2Sub6,
            this.panelMenuItem2Sub7,
            this.panelMenuSeparator1,
            this.panelMenuItem2Sub8,
            this.panelMenuItem2Sub9});
            this.panelMenuItem2.Name = "panelMenuItem2";
            resources.ApplyResources(this.panelMenuItem2, "panelMenuItem2");
            // 
            // panelMenuItem2Sub1
            // 
            this.panelMenuItem2Sub1.Name = "panelMenuItem2Sub1";
            resources.ApplyResources(this.panelMenuItem2Sub1, "panelMenuItem2Sub1");
            // 
            // panelMenuItem2Sub2
            // 
            this.panelMenuItem2Sub2.Name = "panelMenuItem2Sub2";
            resources.ApplyResources(this.panelMenuItem2Sub2, "panelMenuItem2Sub2");
            // 
            // panelMenuItem2Sub3
            // 
            this.panelMenuItem2Sub3.Name = "panelMenuItem2Sub3";
            resources.ApplyResources(this.panelMenuItem2Sub3, "panelMenuItem2Sub3");
            // 
            // panelMenuItem2Sub4
            // 
            this.panelMenuItem2Sub4.Name = "panelMenuItem2Sub4";
            resources.ApplyResources(this.panelMenuItem2Sub4, "panelMenuItem2Sub4");
            // 
            // panelMenuItem2Sub5
            // 
            this.panelMenuItem2Sub5.Name = "panelMenuItem2Sub5";
            resources.ApplyResources(this.panelMenuItem2Sub5, "panelMenuItem2Sub5");
            // 
            // panelMenuItem2Sub6
            // 
            this.panelMenuItem2Sub6.Name = "panelMenuItem2Sub6";
            resources.ApplyResources(this.panelMenuItem2Sub6, "panelMenuItem2Sub6");
            // 
            // panelMenuItem2Sub7
            // 
            this.panelMenuItem2Sub7.Name = "panelMenuItem2Sub7";
            resources.ApplyResources(this.panelMenuItem2Sub7, "panelMenuItem2Sub7");
            // 
            // panelMenuSeparator1
            // 
            this.panelMenuSeparator1.Name = "panelMenuSeparator1";
            resources.ApplyResources(this.panelMenuSeparator1, "panelMenuSeparator1");
            // 
            // panelMenuItem2Sub8
            // 
            this.panelMenuItem2Sub8.Name = "panelMenuItem2Sub8";
            resources.ApplyResources(this.panelMenuItem2Sub8, "panelMenuItem2Sub8");
            // 
            // panelMenuItem2Sub9
            // 
            this.panelMenuItem2Sub9.Name = "panelMenuItem2Sub9";
            resources.ApplyResources(this.panelMenuItem2Sub9, "panelMenuItem2Sub9");
            // 
            // timerClock
            // 
            this.timerClock.Enabled = true;
            this.timerClock.Interval = 1000;
            // 
            // timerBlink
            // 
            this.timerBlink.Enabled = true;
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new System.EventHandler(this.DoMSGTimerTick);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.ContextMenuStrip = this.contextMenuStripPanel;
            this.panelMain.Controls.Add(this.contextMenuBar1);
            this.panelMain.Controls.Add(this.panelStackFS);
            this.panelMain.Controls.Add(this.pictureBox2);
            this.panelMain.Controls.Add(this.rtxt_subject);
            this.panelMain.Controls.Add(this.pictureBox1);
            this.panelMain.Controls.Add(this.rtxt_scrollingText);
            this.panelMain.Controls.Add(this.btnDismiss);
            this.panelMain.Controls.Add(this.rtxt_footerText);
            this.panelMain.Controls.Add(this.galdedorLogo1);
            this.panelMain.Controls.Add(this.galdedorLogo2);
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.BackColor2.Alpha = 0;
            this.panelMain.Style.BackColor2.Color = System.Drawing.Color.DimGray;
            this.panelMain.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.contextMenuBar1.TabStop = false;
            // 
            // panelStackFS
            // 
            resources.ApplyResources(this.panelStackFS, "panelStackFS");
            this.panelStackFS.BackColor = System.Drawing.Color.Gold;
            this.panelStackFS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStackFS.Controls.Add(this.rchBox_agency_info);
            this.panelStackFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelStackFS.Name = "panelStackFS";
            // 
            // rchBox_agency_info
            // 
            resources.ApplyResources(this.rchBox_agency_info, "rchBox_agency_info");
            this.rchBox_agency_info.BackColor = System.Drawing.Color.Gold;
            this.rchBox_agency_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchBox_agency_info.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rchBox_agency_info.Name = "rchBox_agency_info";
            this.rchBox_agency_info.ReadOnly = true;
            this.rchBox_agency_info.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // rtxt_subject
            // 
            this.rtxt_subject.BackColor = System.Drawing.SystemColors.Window;
            this.rtxt_subject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtxt_subject, "rtxt_subject");
            this.rtxt_subject.ForeColor = System.Drawing.Color.Red;
            this.rtxt_subject.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtxt_subject.Name = "rtxt_subject";
            this.rtxt_subject.ReadOnly = true;
            this.rtxt_subject.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // rtxt_scrollingText
            // 
            this.rtxt_scrollingText.BackColor = System.Drawing.Color.White;
            this.rtxt_scrollingText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtxt_scrollingText, "rtxt_scrollingText");
            this.rtxt_scrollingText.ForeColor = System.Drawing.Color.Black;
            this.rtxt_scrollingText.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.rtxt_scrollingText.Name = "rtxt_scrollingText";
            this.rtxt_scrollingText.ReadOnly = true;
            // 
            // btnDismiss
            // 
            resources.ApplyResources(this.btnDismiss, "btnDismiss");
            this.btnDismiss.BackColor = System.Drawing.Color.Lime;
            this.btnDismiss.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDismiss.FlatAppearance.BorderSize = 2;
            this.btnDismiss.Name = "btnDismiss";
            this.btnDismiss.UseVisualStyleBackColor = false;
            this.btnDismiss.Click += new System.EventHandler(this.DoDismiss);
            // 
            // rtxt_footerText
            // 
            resources.ApplyResources(this.rtxt_footerText, "rtxt_footerText");
            this.rtxt_footerText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxt_footerText.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.rtxt_footerText.Name = "rtxt_footerText";
            this.rtxt_footerText.ReadOnly = true;
            // 
            // galdedorLogo1
            // 
            resources.ApplyResources(this.galdedorLogo1, "galdedorLogo1");
            this.galdedorLogo1.Name = "galdedorLogo1";
            this.galdedorLogo1.TabStop = false;
            // 
            // galdedorLogo2
            // 
            resources.ApplyResources(this.galdedorLogo2, "galdedorLogo2");
            this.galdedorLogo2.Name = "galdedorLogo2";
            this.galdedorLogo2.TabStop = false;
            // 
            // lbl_safetyMessage
            // 
            resources.ApplyResources(this.lbl_safetyMessage, "lbl_safetyMessage");
            this.lbl_safetyMessage.Name = "lbl_safetyMessage";
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 60000;
            // 
            // FormDesktopAlertSS
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.Controls.Add(this.lbl_safetyMessage);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormDesktopAlertSS";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Resize += new System.EventHandler(this.DoResize);
            this.contextMenuStripMain.ResumeLayout(false);
            this.contextMenuStripPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.panelStackFS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galdedorLogo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galdedorLogo2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container that owns the designer components and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every visible element except lbl_safetyMessage; DoResize lays its children out
        /// from its width.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelMain;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem1;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem3;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem10;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem13Sub1;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem13Sub2;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem14Sub1;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem14Sub2;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem17;
        private System.Windows.Forms.ToolStripSeparator mainMenuSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem20;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPanel;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub1;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub2;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub3;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub4;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub5;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub6;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub7;
        private System.Windows.Forms.ToolStripSeparator panelMenuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub8;
        private System.Windows.Forms.ToolStripMenuItem panelMenuItem2Sub9;
        private System.Windows.Forms.Timer timerClock;
        /// <summary>
        /// Enabled by the designer with a 500 ms interval; drives DoMSGTimerTick.
        /// </summary>
        private System.Windows.Forms.Timer timerBlink;
        private System.IO.Ports.SerialPort serialPort1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        /// <summary>
        /// Holds rchBox_agency_info; DoResize sets its top and height.
        /// </summary>
        private System.Windows.Forms.Panel panelStackFS;
        private BR.AutoScaling.AutoScalingRichTextBox rchBox_agency_info;
        private System.Windows.Forms.PictureBox pictureBox2;
        private BR.AutoScaling.AutoScalingRichTextBox rtxt_subject;
        private System.Windows.Forms.PictureBox pictureBox1;
        private BR.AutoScaling.AutoScalingRichTextBox rtxt_scrollingText;
        /// <summary>
        /// Centered by SizeDlgItems; its top marks the lower end of the stacked area in DoResize.
        /// </summary>
        private System.Windows.Forms.Button btnDismiss;
        /// <summary>
        /// Width set by SizeDlgItems from the space left of btnDismiss.
        /// </summary>
        private BR.AutoScaling.AutoScalingRichTextBox rtxt_footerText;
        /// <summary>
        /// Shows the decoded base64 picture; hidden when it overlaps galdedorLogo2 or the form is
        /// small.
        /// </summary>
        private System.Windows.Forms.PictureBox galdedorLogo1;
        /// <summary>
        /// Its bottom edge plus 30 px marks where the stacked area starts in DoResize.
        /// </summary>
        private System.Windows.Forms.PictureBox galdedorLogo2;
        /// <summary>
        /// Sits on the form outside panelMain, and DoResize clears its text.
        /// </summary>
        private System.Windows.Forms.Label lbl_safetyMessage;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
