/*
 * Shows a borderless busy-image window: after designer setup, both constructors make white render
 * see-through, and the positioned constructor centres the 200×200 window on a screen point and
 * raises it topmost.
 */
using log4net;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Text;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    public partial class GaldedorCustomProgressBarForm : Form
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public GaldedorCustomProgressBarForm()
        {
            logger.Debug("GaldedorCustomProgressBarForm");
            InitializeComponent();
            // These lines must follow InitializeComponent, or the designer's Control back colour
            // and Transparent key would replace them.
            this.BackColor = Color.White;
            this.TransparencyKey = Color.White;
        }

        public GaldedorCustomProgressBarForm(int x, int y)
        {
            logger.Info("GaldedorCustomProgressBarForm x:" + x.ToString() + " y:" + y.ToString());
            InitializeComponent();
            // Half the 200-pixel size is subtracted from each coordinate, so point (500, 300)
            // gives top-left (400, 200); the designer's Manual StartPosition keeps this Location.
            this.Location = new Point(x - 100, y - 100);
            this.BackColor = Color.White;
            this.TransparencyKey = Color.White;
            this.BringToFront();
            this.TopLevel = true;
            this.TopMost = true;
            this.Activate();
        }

    }

}
