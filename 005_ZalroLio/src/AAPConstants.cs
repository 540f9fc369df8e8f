/*
 * Holds integer codes for addressing modes, location modes, opcodes, audible intensity, message
 * types, alert services and device types, grouped by name prefix. The same numbers recur across
 * groups, so a value is only meaningful together with its group.
 */
namespace ZalroLio 
{
    public class AAPConstants
    {
        /// <summary>
        /// Addressing modes run from 0 to 5 with no gaps.
        /// </summary>
        public const int ADDR_MODE_TYPE_ALL = 0;
        public const int ADDR_MODE_TYPE_BYGROUP = 1;
        public const int ADDR_MODE_TYPE_BYUNIT = 2;
        public const int ADDR_MODE_TYPE_BYLOCATIONONLY = 3;
        public const int ADDR_MODE_TYPE_DIAGNOSTIC_ONLY = 4;
        public const int ADDR_MODE_TYPE_EVERY_UNIT_NOT_DISPLAYING_A_MESSAGE = 5;

        public const int LOC_MODE_TYPE_NONE = 0;
        public const int LOC_MODE_TYPE_RADIUS = 1;
        public const int LOC_MODE_TYPE_POLYGON = 2;
        public const int LOC_MODE_TYPE_GEOCODE = 3;
        public const int LOC_MODE_TYPE_RECTANGULAR = 4;

        /// <summary>
        /// Opcodes skip 6, so only 0 to 5 and 7 are defined here.
        /// </summary>
        public const int OPCODE_CONFIG = 0;
        public const int OPCODE_HEARTBEAT = 1;
        public const int OPCODE_DATETIME = 2;
        public const int OPCODE_ALERT_MESSAGE = 3;
        public const int OPCODE_CANCEL_ALERT_MESSAGE = 4;
        public const int OPCODE_UPDATE_ALERT_MESSAGE = 5;
        public const int OPCODE_STOP_ALL_MESSAGES = 7;

        /// <summary>
        /// Intensities run from silent at 0 to loud at 3, and each step up names a louder level.
        /// </summary>
        public const int AUDIBLE_ALERT_INTENSITY_SILENT = 0;
        public const int AUDIBLE_ALERT_INTENSITY_SOFT = 1;
        public const int AUDIBLE_ALERT_INTENSITY_MEDIUM = 2;
        public const int AUDIBLE_ALERT_INTENSITY_LOUD = 3;

        /// <summary>
        /// Message types start at 1, so 0 matches none of them.
        /// </summary>
        public const int MESSAGE_TYPE_ALERT = 1;
        public const int MESSAGE_TYPE_INFORMATION = 2;
        public const int MESSAGE_TYPE_WEATHER = 3;
        public const int MESSAGE_TYPE_TEST = 4;
        public const int MESSAGE_TYPE_SCHEDULED_TEST = 5;
        
        /// <summary>
        /// Alert service codes step by tens from 10, while SMS is 1.
        /// </summary>
        public const int ALERTSERVICE_SMS = 1;
        public const int ALERTSERVICE_TELEPHONE = 10;
        public const int ALERTSERVICE_EMAIL = 20;
        public const int ALERTSERVICE_CABLETVOVERRIDE = 30;
        public const int ALERTSERVICE_PLASMAOVERRIDE = 40;
        public const int ALERTSERVICE_ALPHAPAGER = 50;
        public const int ALERTSERVICE_DESKTOPOVERRIDE = 60;

        /// <summary>
        /// Device type IDs run from 1 to 6, and none is 0.
        /// </summary>
        public const int DEVICETYPEID_BEACON = 1;
        public const int DEVICETYPEID_DESKTOPALERT = 2;
        public const int DEVICETYPEID_DIGITALDISPLAYOVERRIDE = 3;
        public const int DEVICETYPEID_ALERTSERVICEACTIVATOR = 4;
        public const int DEVICETYPEID_OTHER = 5;
        public const int DEVICETYPEID_CABLETVOVERRIDE = 6;


    }
}
