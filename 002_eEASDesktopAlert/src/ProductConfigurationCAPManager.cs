/// <summary>
/// The desktop client's fixed names: its files, folders, start arguments, server pages and the
/// texts it logs.
/// </summary>
public static class ProductConfigurationCAPManager
{
    // Files beside the program; AssemblyDirectory has no trailing separator.
    public const string JavaSettingsFileName = "\\eEASDesktopAlert.properties";
    public const string ResonateKeysFileName = "\\resonate.keys.properties";
    public const string ResonateDefaultsFileName = "\\resonate.defaults.properties";
    public const string ClientSoftwareSettingsFileName = "\\ClientSoftwareSettings.properties";

    // Folders under the user's or the machine's application data.
    public const string AppendRegistrationSubDirectory = "\\Galdedor\\eEASDesktopAlert";
    public const string FileWriterBackupRecoverySubDirectory = "\\Galdedor\\eEASDesktopAlert\\Service";
    public const string ETCSubDirectory = "\\Galdedor\\etc";
    public const string FileWriterSubDirectory = "\\Galdedor\\FileWriter";
    public const string BackupRecoverySubDirectory = "\\Backup\\";
    public const string FileWriterAlertActivationRecoveryDirectoryName = "AlertActivationRecovery";
    public const string PingRunningSubDirectory = "ping.running";
    public const string FileNameProcess = "\\eEASDesktopAlert.process";
    public const string ResultFileNameSeparator = "_";

    // Start arguments and the process name.
    public const string ServiceOptionInvokeArg = "service";
    public const string ArgToParseTollFree = "startup";
    public const string AProcessName = "eEASDesktopAlert";

    // The server's answer key and the device ids.
    public const string AalertR = "alertR";
    public const string UnregisteredAAPID = "0000";
    public const string DefaultAAPID = "0000";
    public const string resonateFilePostinURL = "/galdedormw/resonate.jsp?aapid=";
    public const string resonateFilePostinURLinput = "&input=";

    // Names of the panic items in the tray menu.
    public const string PanicButtonItemName = "PanicButtonToolStripMenuItem";
    public const string PanicButton2ItemName = "PanicButton2ToolStripMenuItem";
    public const string PanicButton3ItemName = "PanicButton3ToolStripMenuItem";

    // Texts of the log.
    public const string EncDecInfo1 = "====================================================";
    public const string TextInEventViewer1 = "Desktop alert client starting";
    public const string Application_Version = "Application version: ";
    public const string ServerHostName = "Server host name: ";
    public const string StartUpArgument = "Start up argument ";
    public const string StartUpArgumentColon = ": ";
    public const string UserAppDataPath = "User application data path: ";
    public const string TextInEventViewer61 = "The process is already running; renewing its marker file";
    public const string TextInEventViewer62 = "Deleting the marker file";
    public const string TextInEventViewer63 = "Marker file deleted";
    public const string TextInEventViewer64 = "Creating the marker file";
    public const string TextInEventViewer65 = "Marker file created";
    public const string IOException = "IO exception: ";
    public const string InnerException33 = "No inner exception";
    public const string RegistryToggleStatus = "Registry toggle enabled: ";
    public const string RegistryToggleReadError = "Registry toggle could not be read: ";
    public const string SendRequestStarted = "doSendRequestToHTTPSServerAsync() started";
}
