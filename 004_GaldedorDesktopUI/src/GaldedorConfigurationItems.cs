/*
 * Carries the client's settings as public auto-properties with no logic or validation, so any
 * caller may read or overwrite any value at any time, and no setting depends on another within
 * this class.
 */
namespace Galdedor.DesktopUI
{
    public class GaldedorConfigurationItems
    {
        /// <summary>
        /// The empty constructor sets nothing, so until assigned, strings are null, ints are 0 and
        /// bools are false; for example, GaldedorServerPort reads 0 when unset.
        /// </summary>
        public GaldedorConfigurationItems()
        {
        }

        public string GaldedorServerHostname { get; set; }
        public int GaldedorServerPort { get; set; }
        public bool StealFocusOnActivation { get; set; }

        /// <summary>
        /// In Test Mode, the Desktop Apps ignore the "message not for you" flags from the server.
        /// </summary>
        public bool TestMode { get; set; }
        public int DismissButtonHTMLCloseDelayMilliseconds { get; set; }
        public bool GaldedorServerForceHttps { get; set; }
        public int ShowOnMonitor { get; set; }
        public bool _AllowUnsignedHtmlTemplates { get; set; }
        public string DismissButtonText { get; set; }
        public string DismissButtonBackgroundColor { get; set; }
        public string DismissButtonHoverBackgroundColor { get; set; }
        public string DismissButtonForegroundColor { get; set; }
        public string DismissButtonTextFontFamily { get; set; }
        public int AlertAnimationMillis { get; set; }
        public string HttpsProtocols { get; set; }
        public string DismissKeys { get; set; }
        public bool AllowUserRightClickToDismiss { get; set; }
    }
}
