namespace BrineFen
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// This User Control was created so that the logo with subtitle could be updated in one place and placed 
    /// into all of the applications at once.
    /// </summary>
    public partial class GaldedorLogoPlusHeader : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GaldedorLogoPlusHeader()
        {
            // Builds the logo, title and subtitle labels; the properties below read and write
            // those labels directly, so nothing is cached here.
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the lblHeaderTitle Text property for editing in the designer.
        /// </summary>
        [Category("GaldedorHeader")]
        [DefaultValue("Application Title")]
        [Description("Defines the header label text.")]
        public string HeaderTitle
        {
            get
            {
                return this.lblHeaderTitle.Text;
            }

            set
            {
                // Title label is AutoSize, so a longer title widens the label rather than
                // wrapping; the subtitle label has a fixed size and wraps inside it.
                this.lblHeaderTitle.Text = value;
            }
        }

        /// <summary>
        /// Exposed the lblHeaderSubtitle Text property for editing in the designer.
        /// </summary>
        [DefaultValue("This is where you put the description of the application....")]
        [Description("Defines the header subtitle label text.")]
        [Category("GaldedorHeader")]
        public string HeaderSubtitle
        {
            get
            {
                return this.lblHeaderSubtitle.Text;
            }

            set
            {
                // Text that does not fit the subtitle label's fixed area is cut off, not grown.
                this.lblHeaderSubtitle.Text = value;
            }
        }
    }
}
