/*
 * Gives the client typed access to its settings through one shared instance, Default. Each
 * property reads its value from the ApplicationSettingsBase indexer under a key equal to its own
 * name and casts it to the property's type; the base class finds settings by those property names,
 * so a key spelled differently fails when read. Application-scoped properties have getters only,
 * while RunOnStartup is user-scoped, defaults to True and can also be set. MainForm2 reads them to
 * point the poll monitor at the server, build the panic button and its hotkeys, and log each
 * setting's value.
 */
using System.Configuration;

namespace eEASDesktopAlert
{
    /// <summary>
    /// The desktop client's settings. Their values stand in the program's config file,
    /// eEASDesktopAlert.exe.config; RunOnStartup is the one the user changes and saves.
    /// </summary>
    internal sealed class Settings1 : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so the base class serialises access to its values; the
        /// cast back is needed because it returns SettingsBase.
        /// </summary>
        private static Settings1 defaultInstance = (Settings1)Synchronized(new Settings1());

        /// <summary>
        /// Every caller shares this one instance, so a RunOnStartup change made through it is seen
        /// everywhere.
        /// </summary>
        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Together with the port and ForceHttps, this names the server that CheckForServer asks
        /// and the poll monitor calls; buildURL also joins the three into the panic button's server
        /// address.
        /// </summary>
        [ApplicationScopedSetting]
        public string GaldedorServerHostname
        {
            get { return (string)this["GaldedorServerHostname"]; }
        }

        [ApplicationScopedSetting]
        public int GaldedorServerPort
        {
            get { return (int)this["GaldedorServerPort"]; }
        }

        [ApplicationScopedSetting]
        public bool GaldedorServerForceHttps
        {
            get { return (bool)this["GaldedorServerForceHttps"]; }
        }

        [ApplicationScopedSetting]
        public string HttpsProtocols
        {
            get { return (string)this["HttpsProtocols"]; }
        }

        [ApplicationScopedSetting]
        public int RequestTimeoutMillis
        {
            get { return (int)this["RequestTimeoutMillis"]; }
        }

        /// <summary>
        /// Copied to both the poll monitor and the panic button, so this one setting governs both.
        /// </summary>
        [ApplicationScopedSetting]
        public bool IPAddressUseDns
        {
            get { return (bool)this["IPAddressUseDns"]; }
        }

        [ApplicationScopedSetting]
        public int _CRLCheckIntervalMinsMax
        {
            get { return (int)this["_CRLCheckIntervalMinsMax"]; }
        }

        [ApplicationScopedSetting]
        public int _CertificateCheckIntervalMinsMax
        {
            get { return (int)this["_CertificateCheckIntervalMinsMax"]; }
        }

        [ApplicationScopedSetting]
        public bool _CRLCheckIntervalEnabled
        {
            get { return (bool)this["_CRLCheckIntervalEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool _ManualRegistrationMode
        {
            get { return (bool)this["_ManualRegistrationMode"]; }
        }

        /// <summary>
        /// AAPIdUtil.ConvertIdToInt turns this text into the monitor's numeric AAPID, which
        /// GetAapid then hands to the panic button.
        /// </summary>
        [ApplicationScopedSetting]
        public string RegisteredAAPID_ReadOnly
        {
            get { return (string)this["RegisteredAAPID_ReadOnly"]; }
        }

        [ApplicationScopedSetting]
        public bool IgnoreAAPFile
        {
            get { return (bool)this["IgnoreAAPFile"]; }
        }

        [ApplicationScopedSetting]
        public string ApplicationDisplayName
        {
            get { return (string)this["ApplicationDisplayName"]; }
        }

        [ApplicationScopedSetting]
        public bool ShowInSystemTray
        {
            get { return (bool)this["ShowInSystemTray"]; }
        }

        [ApplicationScopedSetting]
        public int ShowOnMonitor
        {
            get { return (int)this["ShowOnMonitor"]; }
        }

        [ApplicationScopedSetting]
        public bool TestMode
        {
            get { return (bool)this["TestMode"]; }
        }

        [ApplicationScopedSetting]
        public bool UseScrollMessageMode
        {
            get { return (bool)this["UseScrollMessageMode"]; }
        }

        [ApplicationScopedSetting]
        public int MaxHistoryItems
        {
            get { return (int)this["MaxHistoryItems"]; }
        }

        [ApplicationScopedSetting]
        public bool ScreenSaverEnabled
        {
            get { return (bool)this["ScreenSaverEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool AllowUserToDisableScreenSaver
        {
            get { return (bool)this["AllowUserToDisableScreenSaver"]; }
        }

        [ApplicationScopedSetting]
        public bool AllowUserToDisableRunOnStartup
        {
            get { return (bool)this["AllowUserToDisableRunOnStartup"]; }
        }

        [ApplicationScopedSetting]
        public bool AllowUserToViewLogs
        {
            get { return (bool)this["AllowUserToViewLogs"]; }
        }

        [ApplicationScopedSetting]
        public bool AllowUserToExitTheApplication
        {
            get { return (bool)this["AllowUserToExitTheApplication"]; }
        }

        [ApplicationScopedSetting]
        public bool SerialDevice_ControlEnabled
        {
            get { return (bool)this["SerialDevice_ControlEnabled"]; }
        }

        [ApplicationScopedSetting]
        public string AutoUpdaterServerAddressIfDifferent
        {
            get { return (string)this["AutoUpdaterServerAddressIfDifferent"]; }
        }

        /// <summary>
        /// Copied onto the panic button, and together with PanicButtonHotKeyEnabled it decides
        /// whether button 1's hotkey is registered; both must be true.
        /// </summary>
        [ApplicationScopedSetting]
        public bool PanicButtonEnabled
        {
            get { return (bool)this["PanicButtonEnabled"]; }
        }

        /// <summary>
        /// CreatePanicButton does not copy this onto the button; it uses it, with
        /// PanicButton2HotKeyEnabled, to decide whether button 2's hotkey is registered.
        /// </summary>
        [ApplicationScopedSetting]
        public bool PanicButton2Enabled
        {
            get { return (bool)this["PanicButton2Enabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButton3Enabled
        {
            get { return (bool)this["PanicButton3Enabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButtonSysTrayEnabled
        {
            get { return (bool)this["PanicButtonSysTrayEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButton2SysTrayEnabled
        {
            get { return (bool)this["PanicButton2SysTrayEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButton3SysTrayEnabled
        {
            get { return (bool)this["PanicButton3SysTrayEnabled"]; }
        }

        /// <summary>
        /// OpenPanicForm takes the first panic form whose menu item text equals this text exactly;
        /// a match opens that form for button 1.
        /// </summary>
        [ApplicationScopedSetting]
        public string PanicButtonText
        {
            get { return (string)this["PanicButtonText"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton2Text
        {
            get { return (string)this["PanicButton2Text"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton3Text
        {
            get { return (string)this["PanicButton3Text"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButtonContextMenuText
        {
            get { return (string)this["PanicButtonContextMenuText"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton2ContextMenuText
        {
            get { return (string)this["PanicButton2ContextMenuText"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton3ContextMenuText
        {
            get { return (string)this["PanicButton3ContextMenuText"]; }
        }

        /// <summary>
        /// CreatePanicButton copies this and the presets of buttons 2 and 3 onto the same panic
        /// button object.
        /// </summary>
        [ApplicationScopedSetting]
        public string PanicButtonPresetAlert
        {
            get { return (string)this["PanicButtonPresetAlert"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton2PresetAlert
        {
            get { return (string)this["PanicButton2PresetAlert"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton3PresetAlert
        {
            get { return (string)this["PanicButton3PresetAlert"]; }
        }

        /// <summary>
        /// Has effect only while the button's Enabled setting is also true; otherwise
        /// RegisterPanicHotKey returns at once and Pressed stays unsubscribed.
        /// </summary>
        [ApplicationScopedSetting]
        public bool PanicButtonHotKeyEnabled
        {
            get { return (bool)this["PanicButtonHotKeyEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButton2HotKeyEnabled
        {
            get { return (bool)this["PanicButton2HotKeyEnabled"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButton3HotKeyEnabled
        {
            get { return (bool)this["PanicButton3HotKeyEnabled"]; }
        }

        /// <summary>
        /// This text goes to HotKeyRegistrar.Register. A registration that returns false is logged
        /// as not registered, one that throws is logged as no key, and in both cases the start
        /// carries on.
        /// </summary>
        [ApplicationScopedSetting]
        public string PanicButtonDefaultHotKey
        {
            get { return (string)this["PanicButtonDefaultHotKey"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton2DefaultHotKey
        {
            get { return (string)this["PanicButton2DefaultHotKey"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButton3DefaultHotKey
        {
            get { return (string)this["PanicButton3DefaultHotKey"]; }
        }

        [ApplicationScopedSetting]
        public string PanicButtonApiUsername
        {
            get { return (string)this["PanicButtonApiUsername"]; }
        }

        /// <summary>
        /// Kept encrypted here; CreatePanicButton decrypts it with AES_EncryptionDecryption.decrypt
        /// before it goes onto the button.
        /// </summary>
        [ApplicationScopedSetting]
        public string PanicButtonApiHash
        {
            get { return (string)this["PanicButtonApiHash"]; }
        }

        [ApplicationScopedSetting]
        public int PanicButtonTimeoutMillis
        {
            get { return (int)this["PanicButtonTimeoutMillis"]; }
        }

        [ApplicationScopedSetting]
        public bool PanicButtonIgnoreSSLErrors
        {
            get { return (bool)this["PanicButtonIgnoreSSLErrors"]; }
        }

        /// <summary>
        /// Being user-scoped, this has a setter, unlike the others. The default True applies until
        /// a value is saved, and the tray item's check mark follows it through
        /// SetStartWithWindowsStatus.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool RunOnStartup
        {
            get { return (bool)this["RunOnStartup"]; }
            // Setting it changes the value in memory only; it persists once
            // ApplicationSettingsBase's Save is called.
            set { this["RunOnStartup"] = value; }
        }
    }
}
