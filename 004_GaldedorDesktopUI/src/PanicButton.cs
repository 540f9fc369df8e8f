/*
 * Holds panic-button settings as a mutable bag of get/set properties, each with a private backing
 * field. No property validates, converts, or raises an event, so the class does no work of its
 * own. A caller creates it with the empty constructor and then assigns the properties it needs.
 * Every field starts at its .NET default (false, 0, or null) until it is set. There are separate
 * confirm, hotkey, and preset-alert values for a first, second, and third button, next to
 * connection values and a message-monitor reference that other code reads.
 */
using log4net;
using Galdedor.Core;
using ZalroLio;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Panic Button Representation class
    /// </summary>
    public class PanicButton
    {
        /// <summary>
        /// Initialises nothing, so before any assignment every string such as Muid1 or
        /// PanicButtonApiHash is null, every flag is false, and PanicButtonTimeoutMillis and AAPID
        /// are 0.
        /// </summary>
        public PanicButton()
        {
           
        }

        /// <summary>
        /// setting for panic button functionality
        /// </summary>
        private bool _PanicButtonEnabled;
        public bool PanicButtonEnabled
        {
            get { return _PanicButtonEnabled; }
            set { _PanicButtonEnabled = value; }
        }


        /// <summary>
        /// setting for panic usb button version 2 functionality
        /// </summary>
        private bool _PanicButtonUSBV2Enabled;
        public bool PanicButtonUSBV2Enabled
        {
            get { return _PanicButtonUSBV2Enabled; }
            set { _PanicButtonUSBV2Enabled = value; }
        }


        /// <summary>
        /// setting for panic usb button version 2 connection checking
        /// </summary>
        private bool _PanicButtonUSBV2ShowConnection;
        public bool PanicButtonUSBV2ShowConnection
        {
            get { return _PanicButtonUSBV2ShowConnection; }
            set { _PanicButtonUSBV2ShowConnection = value; }
        }


        /// <summary>
        /// setting for panic button status button
        /// </summary>
        private bool _PanicButtonShowStatus;
        public bool PanicButtonShowStatus
        {
            get { return _PanicButtonShowStatus; }
            set { _PanicButtonShowStatus = value; }
        }
        /// <summary>
        /// setting for panic usb button version 2 status button
        /// </summary>
        private bool _PanicButtonUSBV2ShowStatus;
        public bool PanicButtonUSBV2ShowStatus
        {
            get { return _PanicButtonUSBV2ShowStatus; }
            set { _PanicButtonUSBV2ShowStatus = value; }
        }

        /// <summary>
        /// Kept as one raw string; nothing here splits or interprets it.
        /// </summary>
        private string _PanicButtonCustomParameters;
        public string PanicButtonCustomParameters
        {
            get { return _PanicButtonCustomParameters; }
            set { _PanicButtonCustomParameters = value; }
        }  
        
        private string _PanicButtonCustomSystemVariableName;
        public string PanicButtonCustomSystemVariableName
        {
            get { return _PanicButtonCustomSystemVariableName; }
            set { _PanicButtonCustomSystemVariableName = value; }
        }


        /// <summary>
        /// muid1 parameter for panic button authentication
        /// </summary>
        private string _Muid1;
        /// <summary>
        /// Stored exactly as assigned with no format check, and null until set.
        /// </summary>
        public string Muid1
        {
            get { return _Muid1; }
            set { _Muid1 = value; }
        }

        /// <summary>
        /// muid2 parameter for panic button authentication
        /// </summary>
        private string _Muid2;
        public string Muid2
        {
            get { return _Muid2; }
            set { _Muid2 = value; }
        }

        private string _PanicButtonContextMenuText;
        public string PanicButtonContextMenuText
        {
            get { return _PanicButtonContextMenuText; }
            set { _PanicButtonContextMenuText = value; }
        }

        /// <summary>
        /// Holds a MessageMonitorCXF reference supplied by the caller; this class neither creates
        /// nor disposes it, so its lifetime belongs to whoever assigned it.
        /// </summary>
        private MessageMonitorCXF _mMessageMonitor;
        public MessageMonitorCXF mMessageMonitor
        {
            get { return _mMessageMonitor; }
            set { _mMessageMonitor = value; }
        }


        private string _GaldedorServerHostname;
        public string GaldedorServerHostname
        {
            get { return _GaldedorServerHostname; }
            set { _GaldedorServerHostname = value; }
        }

        private string _PanicButtonApiUsername;
        public string PanicButtonApiUsername
        {
            get { return _PanicButtonApiUsername; }
            set { _PanicButtonApiUsername = value; }
        }

        /// <summary>
        /// Stored as a plain string exactly as given; this class does not compute or verify it.
        /// </summary>
        private string _PanicButtonApiHash;
        public string PanicButtonApiHash
        {
            get { return _PanicButtonApiHash; }
            set { _PanicButtonApiHash = value; }
        }


        /// <summary>
        /// No range check: 0, a negative number, or a very large value is passed through unchanged
        /// to whatever reads it.
        /// </summary>
        private int _PanicButtonTimeoutMillis;
        public int PanicButtonTimeoutMillis
        {
            get { return _PanicButtonTimeoutMillis; }
            set { _PanicButtonTimeoutMillis = value; }
        }

        /// <summary>
        /// Left unparsed; ReadGaldedorDesktopConfigFile reads a setting of the same name as a
        /// comma-separated string, defaulting to Tls,Ssl3,Ssl2, into its own configuration object.
        /// </summary>
        private string _HttpsProtocols;
        public string HttpsProtocols
        {
            get { return _HttpsProtocols; }
            set { _HttpsProtocols = value; }
        }

        /// <summary>
        /// Defaults to 0 until assigned.
        /// </summary>
        private int _AAPID;
        public int AAPID
        {
            get { return _AAPID; }
            set { _AAPID = value; }
        } 

        /// <summary>
        /// The unnumbered property belongs to the first button, and the 2 and 3 variants below
        /// mirror it for the second and third buttons.
        /// </summary>
        private string _PanicButtonPresetAlert;
        public string PanicButtonPresetAlert
        {
            get { return _PanicButtonPresetAlert; }
            set { _PanicButtonPresetAlert = value; }
        }

        private string _PanicButton2PresetAlert;
        public string PanicButton2PresetAlert
        {
            get { return _PanicButton2PresetAlert;}
            set { _PanicButton2PresetAlert = value;}
        }
        
        private string _PanicButton3PresetAlert;
        public string PanicButton3PresetAlert
        {
            get { return _PanicButton3PresetAlert;}
            set { _PanicButton3PresetAlert = value;}
        }

        /// <summary>
        /// Plain flag with no effect inside this class; its meaning depends entirely on the code
        /// that reads it.
        /// </summary>
        private bool _isWindowsForms;
        public bool isWindowsForms
        {
            get { return _isWindowsForms; }
            set { _isWindowsForms = value; }
        }

        /// <summary>
        /// LoggingEnabled and LoggingLevel are independent, and the level is a free-form string
        /// that is not checked against any set of level names here.
        /// </summary>
        private bool _LoggingEnabled;
        public bool LoggingEnabled { get { return _LoggingEnabled; } set { _LoggingEnabled = value; } }

        private string _LoggingLevel;
        public string LoggingLevel { get { return _LoggingLevel; } set { _LoggingLevel = value; } }


        /// <summary>
        /// The IPv6 and IPv4 flags are set independently; nothing here requires at least one of
        /// them to be true.
        /// </summary>
        private bool _IPv6Enabled;
        public bool IPv6Enabled { get { return _IPv6Enabled; } set { _IPv6Enabled = value; } }

        private bool _IPv4Enabled;
        public bool IPv4Enabled { get { return _IPv4Enabled; } set { _IPv4Enabled = value; } }

        private string _ClientName;
        public string ClientName { get { return _ClientName; } set { _ClientName = value; } }

        private bool _IPAddressUseDns;
        public bool IPAddressUseDns { get { return _IPAddressUseDns; } set { _IPAddressUseDns = value; } }

        /// <summary>
        /// Per-button confirmation flags follow the same unnumbered, 2, 3 pattern as the preset
        /// alerts.
        /// </summary>
        private bool _PanicButtonConfirm;
        public bool PanicButtonConfirm { get { return _PanicButtonConfirm; } set { _PanicButtonConfirm = value; } }
        
        private bool _PanicButton2Confirm;
        public bool PanicButton2Confirm { get { return _PanicButton2Confirm;}  set { _PanicButton2Confirm = value;} }

        private bool _PanicButton3Confirm;
        public bool PanicButton3Confirm { get { return _PanicButton3Confirm; } set { _PanicButton3Confirm = value; } }      

        /// <summary>
        /// Only one confirmation text exists, shared across the three per-button Confirm flags.
        /// </summary>
        private string _PanicButtonConfirmText;
        public string PanicButtonConfirmText { get { return _PanicButtonConfirmText; } set { _PanicButtonConfirmText = value; } }

        /// <summary>
        /// Per-button hotkey switches, each paired with a DefaultHotKey string below.
        /// </summary>
        private bool _PanicButtonHotKeyEnabled;
        public bool PanicButtonHotKeyEnabled { get { return _PanicButtonHotKeyEnabled; } set { _PanicButtonHotKeyEnabled = value; } }

        private bool _PanicButton2HotKeyEnabled;
        public bool PanicButton2HotKeyEnabled { get { return _PanicButton2HotKeyEnabled;} set { _PanicButton2HotKeyEnabled = value;} }

        private bool _PanicButton3HotKeyEnabled;
        public bool PanicButton3HotKeyEnabled { get{ return _PanicButton3HotKeyEnabled;} set{_PanicButton3HotKeyEnabled = value;} } 

        /// <summary>
        /// Hotkeys are kept as strings and are not parsed or validated in this class.
        /// </summary>
        private string _PanicButtonDefaultHotKey;
        public string PanicButtonDefaultHotKey { get { return _PanicButtonDefaultHotKey; } set { _PanicButtonDefaultHotKey = value; } }

        private string _PanicButton2DefaultHotKey;
        public string PanicButton2DefaultHotKey { get { return _PanicButton2DefaultHotKey; } set { _PanicButton2DefaultHotKey = value; } }

        private string _PanicButton3DefaultHotKey;
        public string PanicButton3DefaultHotKey { get { return _PanicButton3DefaultHotKey; } set { _PanicButton3DefaultHotKey = value; } }

        private bool _IsAppRunsAsService;
        public bool IsAppRunsAsService { get { return _IsAppRunsAsService; } set { _IsAppRunsAsService = value; } }

        /// <summary>
        /// A numeric value stored separately from the three preset-alert strings; it is not derived
        /// from them.
        /// </summary>
        private int _presetAlertId;
        public int presetAlertId { get { return _presetAlertId; } set { _presetAlertId = value; } } 


    }
}
