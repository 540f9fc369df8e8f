namespace BrineFen
{
    using System.Windows.Forms;

    /// <summary>
    /// The circle and label controlled by the used for please wait.
    /// </summary>
    public partial class PleaseWaitOrangeCircle : UserControl
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public PleaseWaitOrangeCircle()
        {
            // Starts visible and showing "Please Wait..."; visibility is then driven by gogogo and
            // stop.
            this.InitializeComponent();
        }

        /// <summary>
        /// Exposes a method that calls the label text method
        /// </summary>
        /// <param name="pLabelText">text to appear on the label</param>
        public void setText(string pLabelText)
        {
            this.lblLabelText.Text = pLabelText;
        }

        /// <summary>
        /// Exposes a method that makes the please wait circle visible and updates the label
        /// </summary>
        /// <param name="pLabelText">text to appear on the label</param>
        public void gogogo(string pLabelText)
        {
            // The control is made visible before the text is set; both run on the caller's thread,
            // which must be the UI thread.
            this.Visible = true;
            this.setText(pLabelText);
        }

        /// <summary>
        /// Exposes the Visible property false to the outside.
        /// </summary>
        public void stop()
        {
            // Hides the whole control, picture and label together; the label text is kept for the
            // next gogogo.
            this.Visible = false;
        }

        /// <summary>
        /// Exposes the lblLabelText Text property for editing in the designer.
        /// </summary>
        [System.ComponentModel.Description("Defines the label text that appears under the control.")]
        [System.ComponentModel.DefaultValue("Please Wait...")]
        [System.ComponentModel.Category("Appearance")]
        public string LabelText
        {
            get
            {
                return this.lblLabelText.Text;
            }

            set
            {
                this.lblLabelText.Text = value;
            }
        }        

        /// <summary>
        /// Exposes the picBackground BackColor property for editing in the designer.
        /// </summary>
        [System.ComponentModel.Description("Sets the background color")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Transparent")]
        [System.ComponentModel.Category("Appearance")]
        public System.Drawing.Color MyBackColor
        {
            get
            {
                // Reads and writes the control's own BackColor, not the picture box's; the picture
                // box keeps its own transparent background.
                return this.BackColor;
            }

            set
            {
                this.BackColor = value;
            }
        }
    }
}
