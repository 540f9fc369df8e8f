namespace Galdedor.Core
{
    /// <summary>
    /// Device type ids the middleware knows a registered device by.
    /// </summary>
    public class GaldedorAAPConstants
    {
        public const int DEVICETYPE_DESKTOP_ALERT_ID = 2;
        public const int DEVICETYPE_POPUP_ID = 3;
        public const int DEVICETYPE_ALERTSERVICESACTIVATOR_ID = 4;
        public const int DEVICETYPE_UNKNOWN_ID = 5;
        public const int DEVICETYPE_TVFEED_ID = 6;
        public const int DEVICETYPE_EXTERNALDISPLAY_ID = 7;
    }
}
