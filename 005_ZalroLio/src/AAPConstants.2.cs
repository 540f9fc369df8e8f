/*
 * Defines named integer codes for addressing modes, location modes, opcodes, audible intensities,
 * message types, alert services and device types, each group numbered on its own under its header
 * comment.
 */
using System;
using System.Web;

namespace ZalroLio
{
    /// <summary>
    /// Every member is a public const int, so the compiler copies each value into the code that
    /// uses it, and changing one means rebuilding everything that refers to it.
    /// </summary>
    public class AAPConstants
    {
        // addressing mode
        public const int ADDR_MODE_TYPE_ALL = 0;
        /// <summary>
        /// Addressing mode values run without gaps from 0 (all) to 5.
        /// </summary>
        public const int ADDR_MODE_TYPE_BYGROUP = 1;
        public const int ADDR_MODE_TYPE_BYUNIT = 2;
        public const int ADDR_MODE_TYPE_BYLOCATIONONLY = 3;
        public const int ADDR_MODE_TYPE_DIAGNOSTIC_ONLY = 4;
        public const int ADDR_MODE_TYPE_EVERY_UNIT_NOT_DISPLAYING_A_MESSAGE = 5;

        // location mode
        public const int LOC_MODE_TYPE_NONE = 0;
        /// <summary>
        /// Location mode 0 means no location mode, and the shape modes take 1 through 4.
        /// </summary>
        public const int LOC_MODE_TYPE_RADIUS = 1;
        public const int LOC_MODE_TYPE_POLYGON = 2;
        public const int LOC_MODE_TYPE_GEOCODE = 3;
        public const int LOC_MODE_TYPE_RECTANGULAR = 4;

        // opcode type
        public const int OPCODE_CONFIG = 0;
        /// <summary>
        /// All groups share the plain int type, so values overlap across groups: 3 is both
        /// OPCODE_ALERT_MESSAGE and AUDIBLE_ALERT_INTENSITY_LOUD, and nothing in the type keeps one
        /// group's value out of another's place.
        /// </summary>
        public const int OPCODE_HEARTBEAT = 1;
        public const int OPCODE_DATETIME = 2;
        public const int OPCODE_ALERT_MESSAGE = 3;
        public const int OPCODE_CANCEL_ALERT_MESSAGE = 4;
        public const int OPCODE_UPDATE_ALERT_MESSAGE = 5;
        public const int OPCODE_STOP_ALL_MESSAGES = 7;

        /// <summary>
        /// Intensity type
        /// </summary>
        public const int AUDIBLE_ALERT_INTENSITY_SILENT = 0;
        public const int AUDIBLE_ALERT_INTENSITY_SOFT = 1;
        public const int AUDIBLE_ALERT_INTENSITY_MEDIUM = 2;
        public const int AUDIBLE_ALERT_INTENSITY_LOUD = 3;

        /// <summary>
        /// Type of message
        /// </summary>
        public const int MESSAGE_TYPE_ALERT = 1;
        /// <summary>
        /// Message types start at 1, unlike the mode groups above, which start at 0.
        /// </summary>
        public const int MESSAGE_TYPE_INFORMATION = 2;
        public const int MESSAGE_TYPE_WEATHER = 3;
        public const int MESSAGE_TYPE_TEST = 4;
        public const int MESSAGE_TYPE_SCHEDULED_TEST = 5;

        #region Galdedor System Constants
        /// <summary>
        /// Alert Service type
        /// </summary>
        public const int ALERTSERVICE_SMS = 1;
        /// <summary>
        /// SMS is 1, and the other alert service codes go up in steps of 10, from 10 to 60.
        /// </summary>
        public const int ALERTSERVICE_TELEPHONE = 10;
        public const int ALERTSERVICE_EMAIL = 20;
        public const int ALERTSERVICE_CABLETVOVERRIDE = 30;
        public const int ALERTSERVICE_PLASMAOVERRIDE = 40;
        public const int ALERTSERVICE_ALPHAPAGER = 50;
        public const int ALERTSERVICE_DESKTOPOVERRIDE = 60;

        /// <summary>
        /// Device Type Constants
        /// </summary>
        public const int DEVICETYPEID_BEACON = 1;
        /// <summary>
        /// Device type IDs run from 1 to 6, with no zero value.
        /// </summary>
        public const int DEVICETYPEID_DESKTOPALERT = 2;
        public const int DEVICETYPEID_DIGITALDISPLAYOVERRIDE = 3;
        public const int DEVICETYPEID_ALERTSERVICEACTIVATOR = 4;
        public const int DEVICETYPEID_OTHER = 5;
        public const int DEVICETYPEID_CABLETVOVERRIDE = 6;
        #endregion
    }
}
