/*
 * Provides WinForms helpers for a middleware-backed UI: a static class fills combo boxes with
 * profile or message-type objects, a notifier subclass fixes the layout, fonts and images of popup
 * messages, a user control lists serial ports and watches them on a timer, and a class pairs
 * millisecond durations with display text. The port control's refresh method is the center of the
 * file. The load handler, the Port setter and each timer tick call it, and it compares the current
 * port names with the last snapshot it kept. When a new port appears it may show a notifier popup
 * and switch the selection. Bitmaps for the notifier come from the resource accessor class.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrineFen
{
    public class BrineFenUtil
    {
        /// <summary>
        /// Populate the provided comboBox with the provided collection of GaldedorMiddlewareCXF.AlertProfileDto objects. 
        /// </summary>
        /// <param name="pComboBox">a comboBox</param>
        /// <param name="pAlertProfiles">AlertProfiles</param>
        public static void populateAlertProfileComboBox(ComboBox pComboBox, ZalroLio.GaldedorMiddlewareCXF.AlertProfileDto[] pAlertProfiles)
        {
            // A null or empty array clears the list and adds a "no types!" placeholder instead.
            if ((pAlertProfiles != null) && (pAlertProfiles.Length > 0))
            {
                // Clearing before adding means each call replaces, not appends to, the list;
                // objects are stored whole and the combo box shows their "description" member.
                pComboBox.Items.Clear();
                pComboBox.DisplayMember = "description";
                foreach (ZalroLio.GaldedorMiddlewareCXF.AlertProfileDto currAlertProfile in pAlertProfiles)
                {
                    pComboBox.Items.Add(currAlertProfile);
                }
            }
            else
            {
                pComboBox.Items.Clear();
                pComboBox.Items.Add("no types!");
            }
            // Both branches leave at least one item, so index 0 always exists; with null or empty
            // input the selected item is the "no types!" string, not a profile object, so callers
            // reading SelectedItem must allow for that.
            pComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Populate the provided comboBox with the provided collection of GaldedorMiddlewareCXF.MessageTypeDto objects. 
        /// </summary>
        /// <param name="pComboBox">a comboBox</param>
        /// <param name="pMessageTypes">MessageTypes</param>
        public static void populateMessageTypesComboBox(ComboBox pComboBox, ZalroLio.GaldedorMiddlewareCXF.MessageTypeDto[] pMessageTypes)
        {

            // Same pattern as the profile method, but here the list shows each message type's
            // "name" member.
            if ((pMessageTypes != null) && (pMessageTypes.Length > 0))
            {

                pComboBox.Items.Clear();
                pComboBox.DisplayMember = "name";
                foreach (ZalroLio.GaldedorMiddlewareCXF.MessageTypeDto currMessageType in pMessageTypes)
                {
                    pComboBox.Items.Add(currMessageType);
                }
            }
            else
            {
                pComboBox.Items.Clear();
                pComboBox.Items.Add("no types!");
            }
            pComboBox.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Extends TaskBarNotifier and repackages a few things such as Bitmaps
    /// </summary>
    public class GaldedorTaskbarNotifier : TaskbarNotifier
    {
        /// <summary>
        /// Static, so both bitmaps are loaded from resources once for the type and shared by every
        /// notifier instance.
        /// </summary>
        protected static Bitmap mInfoImage = ImageResources.InfoBitmap();
        protected static Bitmap mErrorImage = ImageResources.ErrorBitmap();

        /// <summary>
        /// Only INFO and ERROR pick distinct images in the int constructor; ERROR2, ERROR3 or any
        /// other number falls through to the default image.
        /// </summary>
        public const int ERROR3 = 3;
        public const int ERROR2 = 2;
        public const int ERROR = 1;
        public const int INFO = 0;

        /// <summary>
        /// Milliseconds; used by the two-argument Show and changed by setDisplayTime or the
        /// three-argument Show.
        /// </summary>
        private int mDisplayTime = 5000;

        protected Image mBackgroundImage;

        /// <summary>
        /// Instance field initialised from the static error bitmap, so the default look is the
        /// error image.
        /// </summary>
        protected Bitmap mDefaultBackgroundImage = mErrorImage;

        public GaldedorTaskbarNotifier()
        {
            init(mDefaultBackgroundImage);
        }

        public GaldedorTaskbarNotifier(Image pBackgroundImage)
        {
            init(pBackgroundImage);
        }

        /// <summary>
        /// Example: new GaldedorTaskbarNotifier(INFO) uses the info bitmap, (ERROR) the error
        /// bitmap, and (3) the default, which is also the error bitmap.
        /// </summary>
        public GaldedorTaskbarNotifier(int pWhichImage)
        {
            if (pWhichImage == INFO)
            {
                init(mInfoImage);
            }
            else if (pWhichImage == ERROR)
            {
                init(mErrorImage);
            }
            else
            {
                init(mDefaultBackgroundImage);
            }
        }

        public void setDisplayTime(int pDisplayTimeInMs)
        {
            mDisplayTime = pDisplayTimeInMs;
        }

        /// <summary>
        /// Every constructor goes through here; it stores the image so
        /// AutoConfigureContentLocations can size against it later, then sets a fixed pixel layout:
        /// title box at (93,8) 250×40, content box at (90,29) 250×60, close button at (320,5), 14
        /// px bold title and 12 px content fonts.
        /// </summary>
        public void init(Image pBackgroundImage)
        {
            mBackgroundImage = pBackgroundImage;

            SetBackgroundBitmap(mBackgroundImage, Color.FromArgb(255, 255, 255));
            SetCloseBitmap(ImageResources.CloseNormalBitmap(), Color.FromArgb(255, 0, 255), new Point(320, 5));
            TitleRectangle = new Rectangle(93, 8, 250, 40);
            ContentRectangle = new Rectangle(90, 29, 250, 60);

            normalTitleColor = Color.FromArgb(0, 0, 0);
            hoverTitleColor = Color.FromArgb(0, 0, 0);
            normalContentColor = Color.FromArgb(0, 0, 0);
            hoverContentColor = Color.FromArgb(0, 0, 102);
            normalTitleFont = new Font("SketchFlow Print", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            hoverTitleFont = new Font("SketchFlow Print", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            normalContentFont = new Font("SketchFlow Print", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            hoverContentFont = new Font("SketchFlow Print", 12, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Recomputes the rectangles from the stored background's size instead of the fixed values
        /// from init, and swaps in the hover close bitmap. Example for a 350×100 image: content
        /// width 350−40=310, content height 100−(20+15+20)=45, close at (320,20), title
        /// (20,20,320,15), content (20,40,310,45). Needs init to have stored an image first.
        /// </summary>
        public void AutoConfigureContentLocations()
        {
            int closeHeight = 15;

            // String Margin
            int stringMarginWidth = 20;
            int stringMarginHeight = 20;

            int stringOriginX = stringMarginWidth;
            int stringOriginY = stringMarginHeight;

            int stringContentWidth = mBackgroundImage.Width - (stringMarginWidth + 20);

            int stringTitleHeight = closeHeight;
            int stringContentHeight = mBackgroundImage.Height - (stringMarginHeight + closeHeight + 20);

            int closePosX = mBackgroundImage.Width - 30;
            int closePosY = stringOriginY;

            TitleRectangle = new Rectangle(stringOriginX, stringOriginY, closePosX, stringTitleHeight);
            ContentRectangle = new Rectangle(stringOriginX, stringOriginY + closeHeight + 5, stringContentWidth, stringContentHeight);

            SetCloseBitmap(ImageResources.CloseHoverBitmap(), Color.FromArgb(255, 0, 255), new Point(closePosX, closePosY));
        }

        /// <summary>
        /// The time is stored, not just passed on, so later two- and one-argument calls keep using
        /// it.
        /// </summary>
        public void Show(string pTitleString, string pContentString, Int32 pShowTimeInMs)
        {
            setDisplayTime(pShowTimeInMs);
            Show(pTitleString, pContentString);
        }

        public void Show(string pTitleString, string pContentString)
        {
            // Delegates to the base five-argument Show; 250 and 350 are passed unchanged on every
            // call.
            Show(pTitleString, pContentString, 250, mDisplayTime, 350);
        }

        public void Show(string pContentString)
        {
            // Shows the content with an empty title, using the current display time.
            Show(string.Empty, pContentString);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(266, 335);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GaldedorTaskbarNotifier";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// A UserControl that displays the available comm ports as well as the bit rate.
    /// </summary>
    public class ComPortSetupUserControl : UserControl
    {
        /// <summary>
        /// -1 can never equal an array length, so the first refresh always rebuilds the list.
        /// </summary>
        private int lastSize = -1;

        /// <summary>
        /// When true, "(auto)" is placed at index 0 ahead of the real port names on each refresh.
        /// </summary>
        private bool mIncludeAutoComPortOption = false;

        private bool mNotifyWhenNewPortDetected = false;

        private bool mAutoSwitchComPortNewPortDetected = false;

        private bool mShowBaudRate = true;

        /// <summary>
        /// Snapshot of the port list from the previous rebuild; new ports are found by comparing
        /// against it.
        /// </summary>
        private string[] mLastCheckedArray = null;

        private IContainer components;

        private ComboBox cb_ComPort;

        private Label lbl_ComPort;

        private TextBox tb_BaudRate;

        private Label lbl_BAUD_Rate;

        private Timer Timer_Refresh;

        public ComPortSetupUserControl()
        {
            // Must come before any access to tb_BaudRate, which is created here.
            InitializeComponent();
            // The textbox visibility starts from ShowBaudRate here; the property setter keeps it
            // and the label in step afterwards.
            tb_BaudRate.Visible = ShowBaudRate;
        }

        /// <summary>
        /// Lists the ports as the control loads, with the options set after construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // On this first call lastSize is -1 and the snapshot is null, so the list is filled
            // and no port counts as new.
            setSelectedPortInCombobox();
        }

        /// <summary>
        /// Linear search by string equality; if no item matches, or pPortString is null, the
        /// current selection is left as it was.
        /// </summary>
        private void setSelectedPortInCombobox(string pPortString)
        {
            foreach (string currString in cb_ComPort.Items)
            {
                if (currString.Equals(pPortString))
                {
                    cb_ComPort.SelectedItem = currString;
                    break;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Returns the selected port. Setting it sets the selected port in the ComboBox.
        /// </summary>
        public string Port
        {
            get { return (string)cb_ComPort.SelectedItem; }
            set
            {
                // Refreshes the port list first so a port plugged in since the last tick can be
                // selected; a value not in the list leaves the selection unchanged.
                setSelectedPortInCombobox();
                setSelectedPortInCombobox(value);
            }
        }

        /// <summary>
        /// Option to not show BitRate for this control.
        /// </summary>
        public bool ShowBaudRate
        {
            get { return mShowBaudRate; }
            set
            {
                mShowBaudRate = value;
                // Label and textbox are toggled together so hiding the rate hides its label too.
                tb_BaudRate.Visible = value;
                lbl_BAUD_Rate.Visible = value;
            }
        }

        /// <summary>
        /// Whether or not to show an "auto" Serial port option.
        /// </summary>
        public bool IncludeAutoComPortOption
        {
            get { return mIncludeAutoComPortOption; }
            set { mIncludeAutoComPortOption = value; }
        }

        /// <summary>
        /// Notify the user if a new CoMport is detected. Default is false.
        /// </summary>
        public bool NotifyWhenNewPortDetected
        {
            get { return mNotifyWhenNewPortDetected; }
            set { mNotifyWhenNewPortDetected = value; }
        }

        /// <summary>
        /// Whether or not to  switch the current comport to the newly added one if detected. Dafault is false
        /// </summary>
        public bool AutoSwitchComPortNewPortDetected
        {
            get { return mAutoSwitchComPortNewPortDetected; }
            set { mAutoSwitchComPortNewPortDetected = value; }
        }

        /// <summary>
        /// Bitrate showing in the UserControl textbox.
        /// </summary>
        public int BaudRate
        {
            get
            {
                // An empty box is filled with 9600 and that value is returned; other text is
                // parsed by Convert.ToInt32, which throws FormatException if it is not a whole
                // number.
                if (tb_BaudRate.Text.Equals(string.Empty))
                {
                    tb_BaudRate.Text = "9600";
                }
                return Convert.ToInt32(tb_BaudRate.Text);
            }
            set { tb_BaudRate.Text = value.ToString(); }
        }

        #endregion

        private void setSelectedPortInCombobox()
        {
            // GetPortNames reflects the system's current ports, so each call can differ from the
            // last.
            string[] tStrings = System.IO.Ports.SerialPort.GetPortNames();

            if (IncludeAutoComPortOption)
            {
                // Example: ports COM1 and COM3 give {"(auto)","COM1","COM3"}, length 3, and that
                // length is what gets compared with lastSize.
                string[] newArray = new string[tStrings.Length + 1];
                newArray[0] = "(auto)";
                tStrings.CopyTo(newArray, 1);
                tStrings = newArray;
            }

			// Only on the first call; the snapshot then equals the current list, so the scan below
			// finds nothing new.
			if (mLastCheckedArray == null)
			{
				mLastCheckedArray = tStrings;
			}

			// Only a change in count triggers a rebuild; if one port disappears and another
			// appears before the same tick, the count is equal and the list stays as it was.
			if (tStrings.Length != lastSize)
            {

                // New-port detection runs only when the count grew; when it shrank, the list is
                // just rebuilt below.
                if (lastSize < tStrings.Length)
                {
                    foreach (string comportInList in tStrings)
                    {
                        bool contained = false;
                        // Each name is checked against the whole previous snapshot; with n current
                        // and m previous names this takes n×m comparisons.
                        foreach (string currComport in mLastCheckedArray) {
                            if (comportInList.Equals(currComport))
                            {
                                contained = true;
                            }
                        }

                        if (!contained)
                        {
                            //new comport
                            if (NotifyWhenNewPortDetected)
                            {
                                // Each new port gets its own popup, so two ports added between
                                // ticks give two popups.
                                GaldedorTaskbarNotifier tGaldedorNotifier = new GaldedorTaskbarNotifier(GaldedorTaskbarNotifier.INFO);
                                tGaldedorNotifier.Show(comportInList + " Detected!", "Serial Port: " + comportInList + " was detected.");
                            }
                            
                            if (AutoSwitchComPortNewPortDetected)
                            {
                                // The list is bound to the new array first so the new port exists
                                // in the combo box before it is selected.
                                cb_ComPort.DataSource = tStrings;
                                setSelectedPortInCombobox(comportInList);
                            }
                        }
                    }
                }

                // This runs even after an auto switch, so the DataSource is assigned again with
                // the same array. mLastCheckedArray and lastSize become the baseline for the next
                // tick. The selected port stays selected if it is still listed.
                string selectedPort = Port;
                cb_ComPort.DataSource = tStrings;
                setSelectedPortInCombobox(selectedPort);
                mLastCheckedArray = tStrings;
                lastSize = tStrings.Length;
            }
        }

        /// <summary>
        /// The timer is stopped while the refresh (and any popup it opens) runs and started again
        /// afterwards, so the next tick comes a full interval after the refresh finishes.
        /// </summary>
        private void Timer_Refresh_Tick_1(object sender, EventArgs e)
        {
            Timer_Refresh.Enabled = false;
            setSelectedPortInCombobox();
            Timer_Refresh.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns Timer_Refresh, so disposing it stops the periodic refresh.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is enabled at a 5000 ms interval here, so port polling starts with the control
        /// itself, without any call from the host form.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            cb_ComPort = new System.Windows.Forms.ComboBox();
            lbl_ComPort = new System.Windows.Forms.Label();
            tb_BaudRate = new System.Windows.Forms.TextBox();
            lbl_BAUD_Rate = new System.Windows.Forms.Label();
            Timer_Refresh = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // cb_ComPort
            // 
            cb_ComPort.FormattingEnabled = true;
            cb_ComPort.Location = new System.Drawing.Point(72, 13);
            cb_ComPort.Name = "cb_ComPort";
            cb_ComPort.Size = new System.Drawing.Size(100, 21);
            cb_ComPort.TabIndex = 0;
            // 
            // lbl_ComPort
            // 
            lbl_ComPort.AutoSize = true;
            lbl_ComPort.Location = new System.Drawing.Point(8, 16);
            lbl_ComPort.Name = "lbl_ComPort";
            lbl_ComPort.Size = new System.Drawing.Size(26, 13);
            lbl_ComPort.TabIndex = 1;
            lbl_ComPort.Text = "Port";
            // 
            // tb_BaudRate
            // 
            tb_BaudRate.Location = new System.Drawing.Point(72, 40);
            tb_BaudRate.Name = "tb_BaudRate";
            tb_BaudRate.Size = new System.Drawing.Size(100, 20);
            tb_BaudRate.TabIndex = 2;
            // 
            // lbl_BAUD_Rate
            // 
            lbl_BAUD_Rate.AutoSize = true;
            lbl_BAUD_Rate.Location = new System.Drawing.Point(8, 43);
            lbl_BAUD_Rate.Name = "lbl_BAUD_Rate";
            lbl_BAUD_Rate.Size = new System.Drawing.Size(58, 13);
            lbl_BAUD_Rate.TabIndex = 3;
            lbl_BAUD_Rate.Text = "Baud Rate";
            // 
            // Timer_Refresh
            // 
            Timer_Refresh.Enabled = true;
            Timer_Refresh.Interval = 5000;
            Timer_Refresh.Tick += new EventHandler(this.Timer_Refresh_Tick_1);
            // 
            // ComPortSetupUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(lbl_BAUD_Rate);
            Controls.Add(tb_BaudRate);
            Controls.Add(lbl_ComPort);
            Controls.Add(cb_ComPort);
            Name = "ComPortSetupUserControl";
            Size = new System.Drawing.Size(185, 76);
            ResumeLayout(false);
            PerformLayout();

        }
    }

    /// <summary>
    /// A code wrapper for listings of time durations. Currently includes a list of default val/String pairs.
    /// </summary>
    public class MessageDuration
    {
        /// <summary>
        /// Milliseconds; long because the longest entries exceed Int32.MaxValue (2147483647).
        /// </summary>
        protected long mLengthInMs;
        public string mTextString;

        public MessageDuration(long pLengthInMs, string pTextString)
        {
            mLengthInMs = pLengthInMs;
            mTextString = pTextString;
        }

        /// <summary>
        /// Returns the display text only; the duration is read through Duration.
        /// </summary>
        public string toString()
        {
            return mTextString;
        }

        #region Properties

        public string TextString
        {
            get { return this.mTextString; }
            set { this.mTextString = value; }
        }

        public long Duration
        {
            get { return this.mLengthInMs; }
            set { this.mLengthInMs = value; }
        }
        #endregion

        /// <summary>
        /// Builds a new list on each call, in ascending order, so changes by one caller do not
        /// affect another. Each value is minutes×60000: 5 Mins. = 300000, 1 Hr. = 3600000, 24 Hrs.
        /// = 86400000; 672 Hrs = 2419200000 and 52 Weeks = 31536000000 (365 days) are the two that
        /// need long.
        /// </summary>
        public static List<MessageDuration> getDefaultMessageDurationList()
        {
            List<MessageDuration> retList = new List<MessageDuration>() { 
                new MessageDuration(60000, "1 Min."),  
                new MessageDuration(120000, "2 Mins."),  
                new MessageDuration(180000, "3 Mins."),
                new MessageDuration(240000, "4 Mins."),  
                new MessageDuration(300000, "5 Mins."),  
                new MessageDuration(600000, "10 Mins."),
                new MessageDuration(1200000, "20 Mins."),  
                new MessageDuration(1800000, "30 Mins."),  
                new MessageDuration(3600000, "1 Hr."),
                new MessageDuration(5400000, "1.5 Hrs."),
                new MessageDuration(7200000, "2 Hrs."),
                new MessageDuration(14400000, "4 Hrs."),
                new MessageDuration(28800000, "8 Hrs."),
                new MessageDuration(57600000, "16 Hrs."),
                new MessageDuration(86400000, "24 Hrs."),
                new MessageDuration(172800000, "48 Hrs."),
                new MessageDuration(345600000, "96 Hrs."),
                new MessageDuration(604800000, "168 Hrs"),
                new MessageDuration(1209600000, "336 Hrs"),
                new MessageDuration(2419200000, "672 Hrs"),
                new MessageDuration(31536000000, "52 Weeks"),
            };

            return retList;
        }
    }
}
