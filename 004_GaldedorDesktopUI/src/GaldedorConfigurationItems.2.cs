/*
 * Holds the desktop client's settings as plain get/set properties with no validation: server host,
 * port and HTTPS flag, focus and test-mode switches, the zero-based monitor index, an
 * unsigned-template switch, and the dismiss button's text, colours, font and close delay plus the
 * alert animation time. TestMode, ShowOnMonitor and the unsigned-template switch start as false, 0
 * and false explicitly; every other field starts at its type's default (null, 0 or false) until
 * assigned.
 */
using System.Linq;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    public class GaldedorConfigurationItems
    {
        string _GaldedorServerHostname;
        public string GaldedorServerHostname {
            get { return _GaldedorServerHostname; }
            set { _GaldedorServerHostname = value; } }
        
        
        int _GaldedorServerPort;
        public int  GaldedorServerPort
        { 
            get { return _GaldedorServerPort;}
            set { _GaldedorServerPort = value;}
        }
        
        bool _StealFocusOnActivation;
        public bool StealFocusOnActivation
        {
            get { return _StealFocusOnActivation; }
            set { _StealFocusOnActivation = value; }
        }

        int _DismissButtonHTMLCloseDelayMilliseconds;
        public int DismissButtonHTMLCloseDelayMilliseconds
        {
            get { return _DismissButtonHTMLCloseDelayMilliseconds; }
            set { _DismissButtonHTMLCloseDelayMilliseconds= value; }
        }

        /// <summary>
        /// When true the apps skip the server's not-for-you flags, as the summary below says; false
        /// keeps normal filtering.
        /// </summary>
        bool _TestMode = false;
        /// <summary>
        /// In Test Mode,
        ///  The Desktop Apps will ignore the "message not for you" flags from the server.
        /// </summary>
        public bool TestMode
        {
            get { return _TestMode; }
            set { _TestMode = value; }
        }

        bool _GaldedorServerForceHttps;
        public bool GaldedorServerForceHttps
        {
            get { return _GaldedorServerForceHttps; }
            set { _GaldedorServerForceHttps = value; }
        }

        /// <summary>
        /// Zero-based, the same indexing FormCommonCode.showOnMonitor uses for Screen.AllScreens.
        /// </summary>
        int _ShowOnMonitor = 0; // 0 is first.
        public int ShowOnMonitor { get { return _ShowOnMonitor; }
            set { _ShowOnMonitor = value; }
        }

        bool _allowUnsignedHtmlTemplates = false;
        /// <summary>
        /// The public name keeps its leading underscore; code setting it by name must use
        /// _AllowUnsignedHtmlTemplates.
        /// </summary>
        public  bool _AllowUnsignedHtmlTemplates {
            get { return _allowUnsignedHtmlTemplates; }
            set { _allowUnsignedHtmlTemplates = value; }
        }

        string _DismissButtonText;
        public string DismissButtonText
        {
            get { return _DismissButtonText; }
            set { _DismissButtonText = value; }
        }

        /// <summary>
        /// Colours are kept as strings here, not Color, so any conversion is left to the code that
        /// uses them.
        /// </summary>
        string _DismissButtonBackgroundColor;
        public string DismissButtonBackgroundColor
        {
            get { return _DismissButtonBackgroundColor; }
            set { _DismissButtonBackgroundColor = value; }
        }

        string _DismissButtonHoverBackgroundColor;
        public string DismissButtonHoverBackgroundColor
        {
            get { return _DismissButtonHoverBackgroundColor; }
            set { _DismissButtonHoverBackgroundColor = value; }
        }

        string _DismissButtonForegroundColor;
        public string DismissButtonForegroundColor
        {
            get { return _DismissButtonForegroundColor; }
            set { _DismissButtonForegroundColor = value; }
        }

        string _DismissButtonTextFontFamily;
        public string DismissButtonTextFontFamily
        {
            get { return _DismissButtonTextFontFamily; }
            set { _DismissButtonTextFontFamily = value; }

        }

        int _AlertAnimationMillis;
        public int AlertAnimationMillis
        {
            get { return _AlertAnimationMillis; }
            set { _AlertAnimationMillis = value; }
        }



    }
}
