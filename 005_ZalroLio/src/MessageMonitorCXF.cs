/*
 * Registers a client device with a middleware server and polls it for the alert message the device
 * should show. tryToConnect fetches a version page and, if that yields nothing, falls back to a
 * SOAP ping through the proxy, and it records middlewareVersion. getActiveMessage uses that
 * version to pick its transport: a properties page request through PKIUtilBouncyCastle for 2.0 or
 * later, or the legacy SOAP calls when they are allowed. Each response also rewrites shared status
 * state, including the polling interval, the validity flags and the acknowledgement ids. Either
 * tryToConnect or ManuallySetMiddlewareVersion must run before polling, or the 2.0 path is never
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Reflection;
using System.IO;
using System.Text;
using System.Web.Services.Protocols;
using ZalroLio.GaldedorMiddlewareMonitorCXF;
using Galdedor.PKI;
using Galdedor.Core;
using System.DirectoryServices.ActiveDirectory;

namespace ZalroLio
{

    /// <summary>
    /// The ZalroLio.MessageMonitorCXF class communicates with the Galdedor Middleware and 
    /// checks for messages that should be shown to the user.  It will return the current valid message
    /// based on the port of the Service that is run.
    ///
    /// CXF Version
    ///
    /// </summary>
    public class MessageMonitorCXF
    {

        /// <summary>
        /// One static logger serves both the instance methods and the static helpers below, so all
        /// of them log under this class's type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //Here are some constants that are good to use when editing the settings. You can add new constants to this file when needed.
        public const String NOT_DISPLAYING_A_MSG_ID = "-1";
        /// <summary>
        /// The same value 30 is also passed in getActiveMessage as the alert service type id
        /// checked for EnableTVFeedOverride, so changing it changes that filter too.
        /// </summary>
        public const int DEFAULT_POLLING_INTERVAL = 30;
        /// <summary>
        /// These device type strings are matched case-insensitively by DeviceTypeId; "App" maps to
        /// the unknown id, which keeps getActiveMessage off the 2.0 request path.
        /// </summary>
        public const String DEVICETYPE_ALERTSERVICESACTIVATOR = "AlertServiceActivator";
        public const String DEVICETYPE_POPUPNOTIFIER = "PopupNotifier";
        public const String DEVICETYPE_DESKTOPALERT = "Desktop Alert";
        public const String DEVICETYPE_UNKNOWN = "App";
        /// <summary>
        /// These paths are joined with ServerHostname, ServerPort and ForceHttps by the
        /// PKIUtilBouncyCastle calls to form the page requests.
        /// </summary>
        public const String GALDEDORMW_VERSION_JSPURL = "/galdedormw/getVersion.jsp";
        public const String GALDEDORMW_REGISTER_JSPURL = "/galdedormw/registerAlertDevice.jsp";
        public const String GALDEDORMW_GETMESSAGE_JSPURL = "/galdedormw/getActiveMessageForAlertDevice.jsp";
        /// <summary>
        /// Only the single-string constructor creates this proxy; with the other constructors it
        /// stays null, and tryToConnect then skips the SOAP ping.
        /// </summary>
        private GaldedorMiddlewareMonitorServiceWse galdedorMiddlewareMonitorService; // Reference to the WebServices Proxy
        /// <summary>
        /// The single-string constructor replaces this default and copies the value into the
        /// proxy's Url.
        /// </summary>
        private String serviceURL = "http://localhost/GaldedorMiddleware/GaldedorMiddlewareWebServices/services/GaldedorMiddlewareMonitorService"; //default URL easy for testing

        /// <summary>
        /// Public so a caller can supply an instance; getActiveMessage and
        /// getActiveMessagePropertyObject create one on first use when it is still null.
        /// </summary>
        public PKIUtilBouncyCastle mPKIUtilBouncyCastle;

        /// <summary>
        /// AAPID is the unique id the middleware assigns to the client.
        /// </summary>
        private int aapid = 0;

        /// <summary>
        /// screenLocked is set to true when the screen locks, so the middleware provides alert even when the workstation is locked
        /// </summary>
        private bool screenLocked = false;

        /// <summary>
        /// Sent unchanged with every active-message request; it stays null unless a caller assigns
        /// CheckinVariable.
        /// </summary>
        private string checkinVariable = null;

        public bool _IPv6Enabled = false; // since this is a sample client, we will not communicate over IPv6 unless the user specifically requests it. 
        public bool IPv6Enabled { get { return _IPv6Enabled; } set { _IPv6Enabled = value; } }

        /// <summary>
        /// When both IPv4Enabled and IPv6Enabled are false, the address helpers still report IPv4
        /// addresses. Only enabling IPv6 alone drops IPv4 from the list.
        /// </summary>
        public bool _IPv4Enabled = false; // since this is a sample client, we will not communicate over IPv4 unless the user specifically requests it. 
        public bool IPv4Enabled { get { return _IPv4Enabled; } set { _IPv4Enabled = value; } }

        /// <summary>
        /// toggle to use the checkin token value
        /// </summary>
        public bool _UseCheckinToken = false;
        /// <summary>
        /// When true, registration sends the literal placeholder "SET_BY_CHECKINTOKEN" as
        /// checkinToken, and each active-message request passes the flag on.
        /// </summary>
        public bool UseCheckinToken { get { return _UseCheckinToken; } set { _UseCheckinToken = value; } }

        //a list of Message IDs, for those messages that have been processed
        private List<Int32> processedMessageList = new List<Int32>();

        /// <summary>
        /// As of Middleware 1.6 and later, we require an authorization code for enhanced security
        /// </summary>
        private string authorizationCode = string.Empty;
        /// <summary>
        /// As of Middleware 1.6 and later, we require an authorization code for enhanced security
        /// </summary>
        public string AuthorizationCode { get { return authorizationCode; } set { authorizationCode = value; } }

        /// <summary>
        /// Token returned by a successful registration
        /// </summary>
        private string appToken = String.Empty;
        /// <summary>
        /// Token returned by a successful registration
        /// </summary>
        public String AppToken { get { return appToken; } set { appToken = value; } }

        /// <summary>
        /// Set this to true to allow the appliance to run in user mode.
        /// </summary>
        private bool allowUserMode = true;

        /// <summary>
        /// Set this to true to allow the appliance to run in user mode.
        /// </summary>
        public bool AllowUserMode { get { return allowUserMode; } set { allowUserMode = value; } }

        /// <summary>
        /// When false, a failed version page makes tryToConnect throw Conn1 instead of trying the
        /// SOAP ping. getActiveMessage then throws Ver2 instead of using the SOAP calls for servers
        /// below 2.0.
        /// </summary>
        private bool allowLegacySoapSupport = true;
        public bool AllowLegacySoapSupport { get { return allowLegacySoapSupport; } set { allowLegacySoapSupport = value; } }

        /// <summary>
        /// Starts true. setLegacySoapServiceProperties keeps it true when the server sends no value
        /// (null) and sets it false when the value cannot be parsed as a boolean.
        /// </summary>
        bool foundToken = true;
        public bool FoundToken { get { return foundToken; } set { foundToken = value; } }

        /// <summary>
        /// Follows the same rule as foundToken: null from the server means true, and an unparsable
        /// value means false.
        /// </summary>
        bool validToken = true;
        public bool ValidToken { get { return validToken; } set { validToken = value; } }
        /// <summary>
        /// Sent as clientName during registration.
        /// </summary>
        public String _ClientName = "Galdedor Software Client"; // this is the default client name.
        /// <summary>
        /// Cleared by the IPAddress getter when the DNS lookup returns nothing, so later reads go
        /// straight to the network interface scan.
        /// </summary>
        public bool _IPAddressUseDns = true;
        String deviceType = DEVICETYPE_ALERTSERVICESACTIVATOR;
        /// <summary>
        /// Reported to the server with each request; "-1" means no message is on screen.
        /// </summary>
        String displayingId = NOT_DISPLAYING_A_MSG_ID;
        /// <summary>
        /// Sent with each request. ProcessLastLockScreenAcknowledgeId overwrites it with the lock
        /// screen id before each request whenever that id is set.
        /// </summary>
        String lastAcknowledgedId = NOT_DISPLAYING_A_MSG_ID;
        /// <summary>
        /// Once this holds a real id, every later request copies it into lastAcknowledgedId again,
        /// because nothing here resets it to "-1".
        /// </summary>
        private String lastLockscreenAcknowledgedId = NOT_DISPLAYING_A_MSG_ID;
        String serverHostname = "localhost";  //default host

        /// <summary>
        /// ServerPort is the HTTP port that the application server is set to.  It defaults to the standard http port = 80.
        /// </summary>
        private int serverPort = 80;

        /// <summary>
        /// Passed to every page request. Together with port 443, it also decides whether
        /// registration sends authCode.
        /// </summary>
        private Boolean forceHttps = false;
        /// <summary>
        /// Filled lazily by SoftwareVersion from the entry assembly when nothing was assigned.
        /// </summary>
        private String softwareVersion;
        /// <summary>
        /// While null, the IPAddress getter recomputes the address list on every read.
        /// </summary>
        private String ipAddress;
        private String bssId;

        /// <summary>
        /// muid1, muid2 and uuid are sent at registration, each cut to 50 characters by Substring.
        /// </summary>
        private String muid1 = String.Empty;
        private String muid2 = String.Empty;
        private String uuid = String.Empty;
        public String Muid1 { get { return muid1; } set { muid1 = value; } }
        public String Muid2 { get { return muid2; } set { muid2 = value; } }
        public String Uuid { get { return uuid; } set { uuid = value; } }

        /// <summary>
        /// ErrorString and AppErrorString are forwarded with each active-message request on the
        /// page path.
        /// </summary>
        public String _ErrorString = String.Empty;
        public String ErrorString { get { return _ErrorString; } set { _ErrorString = value; } }
        public String _AppErrorString = String.Empty;
        public String AppErrorString { get { return _AppErrorString; } set { _AppErrorString = value; } }
        /// <summary>
        /// When any of these six flags is set, getActiveMessage returns a message only if its alert
        /// services contain the type id paired with a set flag. The DeviceType setter turns some of
        /// them on and never turns them off.
        /// </summary>
        public bool EnableLCDPlasmaOverride { get; set; }
        public bool EnableTVFeedOverride { get; set; }
        public bool EnableDesktopOverride { get; set; }
        public bool EnableSMSDispatchFilter { get; set; }
        public bool EnableVoiceNotifyDispatchFilter { get; set; }
        public bool EnableEmailDispatchFilter { get; set; }

        /// <summary>
        /// Replaced from each server response. A value that cannot be parsed leaves the previous
        /// interval in place.
        /// </summary>
        private int pollingInterval = DEFAULT_POLLING_INTERVAL;
        public int PollingInterval { get { return pollingInterval; } set { pollingInterval = value; } }
        /// <summary>
        /// validId, validVersion and validAuthCode are rewritten from each response, and a value
        /// that cannot be parsed sets them to false.
        /// </summary>
        private bool validId = true;
        public bool ValidId { get { return validId; } set { validId = value; } }
        private bool validVersion = true;
        public bool ValidVersion { get { return validVersion; } set { validVersion = value; } }
        private bool validAuthCode = true;
        public bool ValidAuthCode { get { return validAuthCode; } set { validAuthCode = value; } }
        /// <summary>
        /// Set by tryToConnect or ManuallySetMiddlewareVersion. While null, getActiveMessage cannot
        /// take the 2.0 page path.
        /// </summary>
        private String middlewareVersion;
        public String MiddlewareVersion { get { return middlewareVersion; } }
        private String _username = String.Empty;
        private bool _isSetManually = false;
        /// <summary>
        /// If not manually set, this will attempt to automatically populate with current user using environment variables.  Setting this will disable the environment variable wheedling
        /// </summary>
        public String Username
        {
            // A manually set name wins. Otherwise the USERNAME environment variable is read on
            // each call and returned as is, which is null when the variable is not defined.
            get
            {
                String returnUsername = String.Empty;
                if (_isSetManually)
                {
                    returnUsername = _username;
                    // A name ending in "$" gets AAPID appended as at least four digits. For
                    // example, "HOST$" with AAPID 7 becomes "HOST$0007", and with AAPID 12345 it
                    // becomes "HOST$12345", since ToString("0000") pads but never cuts and
                    // PadLeft(4) adds nothing further.
                    if (_username.EndsWith("$"))
                    {
                        returnUsername += AAPID.ToString("0000").PadLeft(4, '0');
                    }
                    return returnUsername;
                }

                try
                {
                    returnUsername = System.Environment.GetEnvironmentVariable("USERNAME");
                    return returnUsername;
                }
                catch (Exception e)
                {
                    log.Error("MessageMonitorCXF#GetUsername(): " + e.Message + ":" + e.StackTrace);
                    return returnUsername;
                }
            }
            // After any assignment the environment variable is never consulted again, even if the
            // assigned value is empty.
            set
            {
                _isSetManually = true;
                _username = value;
            }
        }
        private String _userDomain = String.Empty;
        private bool _userDomainIsSetManually = false;
        /// <summary>
        /// If not manually set, this will attempt to automatically populate with current user's domain using environment variables.  Setting this will disable the environment variable wheedling
        /// </summary>
        public String UserDomain
        {
            get
            {
                // A manual value is returned as is; the standalone-machine check below applies
                // only to the value read from the environment.
                if (_userDomainIsSetManually)
                {
                    return _userDomain;
                }

                String returnDomain = String.Empty;
                try
                {
                    // Read fresh on every call, so a change in the process environment shows up on
                    // the next read.
                    returnDomain = Environment.UserDomainName;

                    // this appears to be returning machinename\Administrator on machines that are NOT joined to a domain
                    // standardize to no domain if this is the case
                    if (Environment.MachineName.Equals(returnDomain, StringComparison.OrdinalIgnoreCase))
                    {
                        returnDomain = string.Empty;
                    }

                    return returnDomain;
                }
                catch
                {
                    return returnDomain;
                }
            }
            set
            {
                _userDomainIsSetManually = true;
                this._userDomain = value;
            }
        }

        /// <summary>
        /// Looked up on every read. Domain.GetComputerDomain throws when the machine is not joined
        /// to a domain, and that case becomes an empty string here.
        /// </summary>
        public String ComputerDomain
        {
            get
            {
                String returnDomain = String.Empty;
                try
                {
                    returnDomain = Domain.GetComputerDomain().Name;
                }
                catch
                {
                }
                return returnDomain;
            }
        }

        /// <summary>
        /// Registration and getActiveMessagePropertyObject send only the part after the first
        /// backslash of this value, while getActiveMessage sends it whole.
        /// </summary>
        public String _UserDisplayName = String.Empty;
        public String UserDisplayName { get { return _UserDisplayName; } set { _UserDisplayName = value; } }

        // non-interactive
        private bool _appRunsAsSystem = false;
        /// <summary>
        /// When true, the fixed name "GALDEDOR_DESKTOP_ALERT" is sent in place of the part derived
        /// from UserDisplayName.
        /// </summary>
        public bool IsAppRunsAsService
        {
            get { return _appRunsAsSystem; }
            set { _appRunsAsSystem = value; }
        }

        /// <summary>
        /// Forwarded with each active-message request; defaults to true.
        /// </summary>
        private bool _JavascriptEnabled = true;
        public bool IsJavascriptEnabled
        {
            get { return _JavascriptEnabled; }
            set { _JavascriptEnabled = value; }
        }

        private string _USBButtonStatus = string.Empty;
        public string USBButtonStatus { get { return _USBButtonStatus; } set { _USBButtonStatus = value; } }

        private string _USBButtonInfo = string.Empty;
        public string USBButtonInfo { get { return _USBButtonInfo; } set { _USBButtonInfo = value; } }

        public String _SendLogToken = String.Empty;
        public String SendLogToken { get { return _SendLogToken; } set { _SendLogToken = value; } }

        /// <summary>
        /// A three-state value passed straight to GetActiveMessage, with null meaning it was never
        /// set.
        /// </summary>
        private Boolean? _isUsbButtonReportErrors = null;
        public Boolean? IsUSBButtonReportErrors
        {
            get { return _isUsbButtonReportErrors; }
            set { _isUsbButtonReportErrors = value; }
        }

        #region constructors
        /// <summary>
        /// The constructor for MessageMonitor with no values is provided in case just special settings need to be used.
        /// </summary>
        public MessageMonitorCXF()
        {

        }
        /// <summary>
        /// The constructor for MessageMonitor is generally uses just the service URL.
        /// </summary>
        /// <param name="pServiceURL"></param>
        public MessageMonitorCXF(String pServiceURL)
        {
            // This is the only constructor that builds the SOAP proxy, so the legacy SOAP paths
            // depend on it.
            serviceURL = pServiceURL;
            galdedorMiddlewareMonitorService = new GaldedorMiddlewareMonitorServiceWse();
            galdedorMiddlewareMonitorService.Url = serviceURL;
        }

        /// <summary>
        /// No proxy is created here, so tryToConnect relies on the version page alone and has no
        /// SOAP ping to fall back on.
        /// </summary>
        public MessageMonitorCXF(String pHostname, int pPort, Boolean pForceHttps, String pAuthorizationCode)
        {
            this.ServerHostname = pHostname;
            this.ServerPort = pPort;
            ForceHttps = pForceHttps;
            AuthorizationCode = pAuthorizationCode;
        }
        #endregion constructors

        /// <summary>
        /// Lets a caller choose the request path in getActiveMessage without contacting the server
        /// through tryToConnect.
        /// </summary>
        public void ManuallySetMiddlewareVersion(String pMiddlewareVersion)
        {
            middlewareVersion = pMiddlewareVersion;
        }

        /// <summary>
        /// Counts as connected only when the version page returns a non-empty "version" property,
        /// which is also stored as middlewareVersion. Exceptions from the fetch propagate to
        /// tryToConnect, which turns them into the fallback logic.
        /// </summary>
        private bool tryToConnectHelper(String pHostname, int pPort, bool pForceHttps)
        {
            bool connected = false;

            // No request parameters are sent for the version page.
            JavaProperties versionProps = PKIUtilBouncyCastle.FetchPageToJavaProperties(pHostname, pPort, pForceHttps, GALDEDORMW_VERSION_JSPURL, null);
            if (isPropertyValidHelper(versionProps, "version"))
            {
                middlewareVersion = versionProps.GetProperty("version");
                connected = true;
            }

            return connected;
        }

        /// <summary>
        /// The placeholder exception is discarded, and no retry against localhost is made.
        /// </summary>
        public bool tryToConnect()
        {
            Exception e = new Exception();
            return tryToConnect(false, ref e);
        }

        /// <summary>
        /// Find and verify host connectivity, if can't, try LocalHost
        /// </summary>
        /// <param name="pTryLocalhostIfFails"></param>
        /// <returns></returns>
        public bool tryToConnect(bool pTryLocalhostIfFails, ref Exception pException)
        {
            // Order is: the version page on ServerHostname; on an exception, an optional retry on
            // localhost; then the SOAP ping if still not connected. Every exception, including the
            // Conn1 ones thrown below, ends in the outer catch, so the method returns false
            // instead of throwing.
            bool connected = false;
            try
            {
                try
                {
                    // If the page answers but carries no version, no exception occurs and control
                    // goes straight to the SOAP ping.
                    connected = tryToConnectHelper(ServerHostname, ServerPort, ForceHttps);                    
                }
                catch (Exception e)
                {
                    // A successful localhost retry only changes the Conn1 error text; it never
                    // sets connected, although the helper has already stored middlewareVersion
                    // from localhost.
                    bool connectedToLocalHost = false;
                    if (pTryLocalhostIfFails)
                    {
                        try
                        {
                            connectedToLocalHost = tryToConnectHelper("localhost", ServerPort, ForceHttps);
                        }
                        catch
                        {
                        }
                    }

                    // if we want to connect to v 1.6 only - do some extra detail reporting
                    if (!AllowLegacySoapSupport)
                    {
                        // Example: the host throws, localhost answers and legacy support is off.
                        // The Conn1 error then carries both messages, the outer catch stores it in
                        // pException, and the method returns false.
                        if (pTryLocalhostIfFails && connectedToLocalHost)
                        {
                            // hostname failed connection but localhost succeeded
                            throw new Exception(
                                GaldedorDesktopErrors.Conn1.ErrorCode,
                                new Exception("Exception using host: " + ServerHostname + " :("+e.Message+")...\nConnected via localhost to 1.8+ successfully"));
                        }
                        else
                        {
                            throw new Exception(
                                GaldedorDesktopErrors.Conn1.ErrorCode,
                                new Exception(e.Message));
                        }
                    }
                }
                // Reached after a page failure only when legacy support is on, or after a page
                // that gave no version.
                if (!connected)
                {
                    // Exceptions from ping itself are caught by the outer catch and give false.
                    if (galdedorMiddlewareMonitorService != null && galdedorMiddlewareMonitorService.ping().Equals(GaldedorMiddlewareMonitorServiceWse.PING_RETURN_STRING))
                    {
                        connected = true;
                        try
                        {
                            // If getVersion fails the connection still counts, but
                            // middlewareVersion is null, so getActiveMessage cannot take the 2.0
                            // path afterwards.
                            middlewareVersion = galdedorMiddlewareMonitorService.getVersion();
                            Console.WriteLine("Middleware Version: " + MiddlewareVersion);
                        }
                        catch { middlewareVersion = null; }
                    }
                }

            }
            catch (Exception e)
            {
                // pException is written only on failure; on success the caller's value is left
                // untouched.
                pException = e;
                connected = false;
            }
            return connected;
        }


        /// <summary>
        /// Takes in a AlertMessage and a java printer resolution constant
        /// </summary>
        /// <remarks>This function returns true if any of the AlertServices match the resolution to be set</remarks>
        /// <returns>True if the java printer resolution found in pResolution was one of the AlertServices in AlertMessage</returns>
        private static bool isResolutionOfMessageValid(GaldedorMessageDto pMessage, int pResolution)
        {
            // Scans every alert service and is true if any type id equals pResolution. A null
            // message, profile or service array yields false.
            bool returnBool = false;

            if (pMessage != null && pMessage.alertProfile != null && pMessage.alertProfile.alertServices != null)
            {
                foreach (AlertServiceDto svc in pMessage.alertProfile.alertServices)
                {
                    if (svc.alertServiceType.id == pResolution)
                        returnBool = true;
                }
            }
            return returnBool;
        }

        /// <summary>
        /// Called at the beginning of app startup - registration to middleware : was index_register.jsp
        /// </summary>
        public int registerDesktopAlertSoftwareClient(String pName, String pDescription)
        {
            // Builds the registration parameters, requests the register page and returns deviceId.
            // AppToken is stored from the same reply, while AAPID is not assigned here. Any
            // failure, including a missing deviceId, is logged and rethrown to the caller.
            int deviceId = 0;
            String processUsername;
            Dictionary<String, String> regParams;

            // A new key is generated on every call, so each registration attempt sends a different
            // one.
            String regKey = RegistrationKeyGen.GenerateKey();

            try
            {
                //This was returning GALDEDOR_DESKTOP_ALERT instead of empty.  This caused this machine to continually receive and replace it's IP address in the middleware
                //This in turn created confusion when RUNNING AS SERVICE and NOT INTERACTIVE with middleware smarter assignment logic
                processUsername = String.Empty;
                // In service mode the fixed name replaces the display-name part; otherwise
                // processUsername starts empty.
                if (IsAppRunsAsService)
                {
                    processUsername = "GALDEDOR_DESKTOP_ALERT";
                }
                else
                {
                    try
                    {
                        int firstSlash = UserDisplayName.IndexOf('\\');
                        if (firstSlash == -1)
                            processUsername = UserDisplayName;
                        else
                            processUsername = UserDisplayName.Substring(firstSlash + 1);
                    }
                    catch (Exception e)
                    {
                        log.Error("MessageMonitorCXF.registerAATClient: Unable to parse user name: " + e.Message + ":" + e.StackTrace);
                    }
                }

                // The capacity of 10 is only an initial size; Dictionary.Add throws on a repeated
                // key, and each key below is added once.
                regParams = new Dictionary<String, String>(10);
                regParams.Add("name", Substring(pName, 100));               //3rd Iteration: Max 100 characters
                regParams.Add("deviceTypeId", DeviceTypeId.ToString());
                regParams.Add("description", Substring(pDescription, 256)); //2nd Text Box
                regParams.Add("registrationKey", Substring(regKey, 256));
                regParams.Add("uuid", Substring(Uuid, 50));
                regParams.Add("muid1", Substring(Muid1, 50));
                regParams.Add("muid2", Substring(Muid2, 50));
                regParams.Add("clientName", ClientName);
                regParams.Add("version", SoftwareVersion);
                // User and machine fields are sent only in user mode; the machine name is sent
                // under the key macAddress.
                if (AllowUserMode)
                {
                    regParams.Add("userDomain", Substring(UserDomain, 50));
                    log.Info("processUsername: " + Username);
                    regParams.Add("username", Substring(Username, 50));
                    regParams.Add("userFullName", processUsername);
                    regParams.Add("macAddress", Environment.MachineName);
                }

                if (UseCheckinToken)
                {
                    regParams.Add("checkinToken", "SET_BY_CHECKINTOKEN");
                }

                // The authorization code goes out only when HTTPS is forced or the port is 443, so
                // a plain HTTP registration never carries it.
                if (ForceHttps || ServerPort == 443)
                {
                    regParams.Add("authCode", AuthorizationCode);
                }

                JavaProperties regProps = PKIUtilBouncyCastle.FetchPageToJavaProperties(ServerHostname, ServerPort, ForceHttps, GALDEDORMW_REGISTER_JSPURL, regParams);

                // Success needs a non-empty deviceId. A non-numeric value makes Convert.ToInt32
                // throw, and that exception is logged and rethrown like the Reg2 failure below.
                if (isPropertyValidHelper(regProps, "deviceId"))
                {
                    deviceId = Convert.ToInt32(regProps.GetProperty("deviceId"));
                    AppToken = regProps.GetProperty("appToken");
                }
                else
                {
                    throw new Exception(GaldedorDesktopErrors.Reg2.ErrorCode, new Exception(GaldedorDesktopErrors.Reg2.ClientErrorText));
                }
            }
            catch (Exception e)
            {
                log.Error( e.Message + ":" + e.StackTrace );
                throw e;
            }
            return deviceId;
        }


        /// <summary>
        /// Determines if the required properties exist for a JavaProperties Object
        /// </summary>
        public bool isPropertyValidHelper(JavaProperties pProps, String pPropertyName)
        {
            // True only when the key exists and its value is neither null nor empty.
            return (pProps.ContainsKey(pPropertyName) && pProps != null && !String.IsNullOrEmpty(pProps.GetProperty(pPropertyName)));
        }

        /// <summary>
        /// <remarks>Simplified this to less types of conversions</remarks>
        /// </summary>
        /// <param name="pMsgProps"></param>
        /// <returns></returns>
        private GaldedorMessageDto getMessageFromHashtableAdvanced(JavaProperties pMsgProps)
        {
            // Returns null when there is no non-empty "text". duration and id are converted
            // without a presence check, so a non-numeric value throws out of this method.
            GaldedorMessageDto aMsgDto = new GaldedorMessageDto();
            if (!isPropertyValidHelper(pMsgProps, "text"))
                return null;

            aMsgDto.text = pMsgProps.GetProperty("text");
            aMsgDto.duration = Convert.ToInt64(pMsgProps.GetProperty("duration"));
            aMsgDto.durationSpecified = true;
            aMsgDto.id = Convert.ToInt32(pMsgProps.GetProperty("id"));
            aMsgDto.idSpecified = true;

            // Each optional field sets its matching *Specified flag only when present, so an
            // absent value stays marked as unset on the DTO.
            if (isPropertyValidHelper(pMsgProps, "sentDateTime"))
            {
                aMsgDto.sentDateTime = PKIUtilBouncyCastle.convertEpochToDateTime(pMsgProps.GetProperty("sentDateTime"));
                aMsgDto.sentDateTimeSpecified = true;
            }
            if (isPropertyValidHelper(pMsgProps, "effectiveDateTime"))
            {
                aMsgDto.effectiveDateTime = PKIUtilBouncyCastle.convertEpochToDateTime(pMsgProps.GetProperty("effectiveDateTime"));
                aMsgDto.effectiveDateTimeSpecified = true;
            }
            if (isPropertyValidHelper(pMsgProps, "priority"))
            {
                aMsgDto.priority = Convert.ToInt32(pMsgProps.GetProperty("priority"));
                aMsgDto.prioritySpecified = true;
            }

            // For example, "30,60" gives two services with type ids 30 and 60. "30," gives a
            // second, empty entry whose conversion fails and is stored as -1.
            if (isPropertyValidHelper(pMsgProps, "subscribedAlertServicesCsv"))
            {
                char[] delimiter = { ',' };
                String[] services = pMsgProps.GetProperty("subscribedAlertServicesCsv").Split(delimiter);
                aMsgDto.alertProfile = new AlertProfileDto();
                aMsgDto.alertProfile.alertServices = new AlertServiceDto[services.Length];
                for (int i = 0; i < services.Length; i++)
                {
                    aMsgDto.alertProfile.alertServices[i] = new AlertServiceDto();
                    aMsgDto.alertProfile.alertServices[i].alertServiceType = new alertServiceTypeDto();
                    try
                    {
                        aMsgDto.alertProfile.alertServices[i].alertServiceType.id = Convert.ToInt32(services[i]);
                    }
                    catch //Unknown error since services[i] should already be determined to be an Int32
                    {
                        aMsgDto.alertProfile.alertServices[i].alertServiceType.id = -1;
                    }
                    aMsgDto.alertProfile.alertServices[i].alertServiceType.idSpecified = true;
                }
            }
            // The message type name is read only when messageTypeId is present, and messageType
            // stays null otherwise.
            if (isPropertyValidHelper(pMsgProps, "messageTypeId"))
            {
                aMsgDto.messageType = new MessageTypeDto();
                aMsgDto.messageType.id = Convert.ToInt32(pMsgProps.GetProperty("messageTypeId"));
                aMsgDto.messageType.idSpecified = true;
                if (isPropertyValidHelper(pMsgProps, "msgType"))
                {
                    aMsgDto.messageType.messageType = pMsgProps.GetProperty("msgType");
                }
            }
            return aMsgDto;
        }

        /// <summary>
        /// Runs before each request so the server learns of an acknowledgement made on the lock
        /// screen. The empty string and "-1" are both ignored, so an unset lock screen id never
        /// clears lastAcknowledgedId.
        /// </summary>
        private void ProcessLastLockScreenAcknowledgeId()
        {
            /* This call made this function equivalent to
             *   LastAcknowledgedID = LastLockscreenAcknowledgedID
             */
            
            if (! String.IsNullOrEmpty(LastLockscreenAcknowledgedID) && 
                !(LastLockscreenAcknowledgedID.Equals(NOT_DISPLAYING_A_MSG_ID)))
                    LastAcknowledgedID = LastLockscreenAcknowledgedID;
        }

        
        /// <summary>
        /// Each value is parsed in its own try block, so one bad value does not stop the rest.
        /// Convert.ToInt32 and Convert.ToBoolean turn a null string into 0 and false, while an
        /// empty or non-matching string throws. For example, "True" and "false" parse, but "1" sets
        /// the flag to false.
        /// </summary>
        private void setLegacySoapServiceProperties(String PollingInterval, String ValidId, String ValidVersion, String FoundToken, String ValidToken, String ValidAuthCode, String SendLogToken)
        {
            try
            {
                // A null interval becomes 0, whereas "" or "abc" throws and keeps the previous
                // interval.
                this.PollingInterval = Convert.ToInt32(PollingInterval);
            }
            catch
            {
                log.Warn("Error setting PollingInterval");
            }
            try
            {
                this.ValidId = Convert.ToBoolean(ValidId);
            }
            catch
            {
                log.Warn("Error setting ValidId");
                this.ValidId = false;
            }
            try
            {
                this.ValidVersion = Convert.ToBoolean(ValidVersion);
            }
            catch
            {
                log.Warn("Error setting ValidVersion");
                this.ValidVersion = false;
            }
            try
            {
                // Only foundToken, validToken and validAuthCode treat null as true; validId and
                // validVersion get false from null.
                if (FoundToken == null)
                    this.FoundToken = true;
                else
                    this.FoundToken = Convert.ToBoolean(FoundToken);
            }
            catch
            {
                log.Warn("Error setting FoundToken");
                this.FoundToken = false;
            }
            try
            {
                if (ValidToken == null)
                    this.ValidToken = true;
                else
                    this.ValidToken = Convert.ToBoolean(ValidToken);
            }
            catch
            {
                log.Warn("Error setting ValidToken");
                this.ValidToken = false;
            }
            try
            {
                if (ValidAuthCode == null)
                    this.ValidAuthCode = true;
                else
                    this.ValidAuthCode = Convert.ToBoolean(ValidAuthCode);
            }
            catch
            {
                log.Warn("Error setting ValidAuthCode");
                this.ValidAuthCode = false;
            }
            try
            {
                // The string is assigned unchecked and may be null.
                this.SendLogToken = SendLogToken;
            }
            catch
            {
                log.Warn("Error setting SendLogToken");
            }
        }

        /// <summary>
        /// Call JSP, build JavaProperties from return string
        /// </summary>
        /// <returns>JavaProperties</returns>
        public JavaProperties getActiveMessagePropertyObject(List<String> mLockScreenImagesList, String mLockScreenImagesPath)
        {
            // Returns the response properties only when they hold non-empty "text", but the lock
            // screen image download and the status update run for every response.
            JavaProperties jPropertiesReturn = null;
            if (mPKIUtilBouncyCastle == null)
            {
                mPKIUtilBouncyCastle = new PKIUtilBouncyCastle();
            }

            if (mPKIUtilBouncyCastle != null)
            {
                ProcessLastLockScreenAcknowledgeId();

                String tmpusername = String.Empty;
                // Same rule as registration: a fixed name in service mode, otherwise the part of
                // UserDisplayName after its first backslash.
                if (IsAppRunsAsService)
                {
                    tmpusername = "GALDEDOR_DESKTOP_ALERT";
                }
                else
                {
                    int firstSlash = UserDisplayName.IndexOf('\\');
                    if (firstSlash == -1)
                        tmpusername = UserDisplayName;
                    else
                        tmpusername = UserDisplayName.Substring(firstSlash + 1);
                }

                // Unlike getActiveMessage, this passes the trimmed tmpusername where
                // getActiveMessage passes the whole UserDisplayName.
                JavaProperties aMsgProps = mPKIUtilBouncyCastle.GetActiveMessage(ServerHostname, ServerPort, ForceHttps,
                    GALDEDORMW_GETMESSAGE_JSPURL, AAPID, DeviceType, DisplayingID, SoftwareVersion, LastAcknowledgedID, IPAddress,
                    IsScreenLocked, IsJavascriptEnabled, UserDomain, Username, tmpusername, AllowUserMode,
                    ErrorString, AppErrorString, CheckinVariable, USBButtonStatus, USBButtonInfo, IsUSBButtonReportErrors, UseCheckinToken, AppToken, BssId, AuthorizationCode);

                if (isPropertyValidHelper(aMsgProps, "text"))
                {
                    jPropertiesReturn = aMsgProps;
                }

                // the lock screen image is cached locally and only downloaded when it is not in the list yet
                try
                {
                    // alertProfile.background is preferred, and alertProfile.image is used only
                    // when background is missing or empty.
                    String backgroundURI = aMsgProps.GetProperty("alertProfile.background");
                    if (string.IsNullOrEmpty(backgroundURI))
                    {
                        backgroundURI = aMsgProps.GetProperty("alertProfile.image");
                    }
                    if (!string.IsNullOrEmpty(backgroundURI))
                    {
                        // The file name is the last segment after '/': "/a/b/bg.png" gives
                        // "bg.png". Split always returns at least one element, so the length test
                        // always passes.
                        String[] bgImageStringArray = backgroundURI.Split('/');
                        if (bgImageStringArray.Length > 0)
                        {
                            String imageName = bgImageStringArray[bgImageStringArray.Length - 1];
                            // Rejecting unusable names keeps the joined path inside
                            // mLockScreenImagesPath.
                            if (!IsPlainFileName(imageName))
                            {
                                log.Warn("MessageMonitorCXF#getActiveMessagePropertyObject(): ignoring lock screen image with invalid file name.");
                            }
                            else if (string.IsNullOrEmpty(mLockScreenImagesList.Find(delegate(String s) { return s.Equals(imageName); })))
                            {
                                using (WebClient client = new WebClient())
                                {
                                    // The image URL is built from the same host, port and scheme
                                    // as the message request, and the file is written under
                                    // mLockScreenImagesPath with a backslash separator.
                                    String backgroundURL = PKIUtilBouncyCastle.buildURL(ServerHostname, ServerPort, ForceHttps, backgroundURI, null);
                                    client.DownloadFile(new Uri(backgroundURL), mLockScreenImagesPath + "\\" + imageName);
                                    log.Debug(imageName + " added to image list.");
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed download is only logged; the status update below still runs.
                    log.Error("MessageMonitorCXF#getActiveMessagePropertyObject(): " + e.Message);
                }
                // Polling interval and validity flags are refreshed from the response's
                // responseProperties.params.* keys.
                this.setLegacySoapServiceProperties(aMsgProps.GetProperty("responseProperties.params.pollingInterval"), aMsgProps.GetProperty("responseProperties.params.validId"), aMsgProps.GetProperty("responseProperties.params.validVersion"), aMsgProps.GetProperty("responseProperties.params.foundToken"), aMsgProps.GetProperty("responseProperties.params.validToken"), aMsgProps.GetProperty("responseProperties.params.validAuthCode"), aMsgProps.GetProperty("responseProperties.params.sendLogToken"));
            }
            return jPropertiesReturn;
        }

        #region variableHandling
        /// <summary>
        /// Here are the standard variable access methods.  Some of them just return the private variables.
        /// </summary>
        public int AAPID
        {
            get { return aapid; }
            set { aapid = value; }
        }
        /// <summary>
        /// When the screen is locked the middleware provides the desktop lockscreen alert message (windows pop at the desktop)
        /// </summary>
        public bool IsScreenLocked
        {
            get { return screenLocked; }
            set { screenLocked = value; }
        }
        public String CheckinVariable
        {
            get { return checkinVariable; }
            set { checkinVariable = value; }
        }
        public String ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; }
        }
        public bool IPAddressUseDns
        {
            get { return _IPAddressUseDns; }
            set { _IPAddressUseDns = value; }
        }
        /// <summary>
        /// The setter also switches on the override flag that matches the new DeviceTypeId. For
        /// example, "Desktop Alert" maps to the desktop id and sets EnableDesktopOverride. Earlier
        /// flags are never cleared, and the default field value never passes through this setter.
        /// </summary>
        public String DeviceType
        {
            get { return deviceType; }
            set
            {
                deviceType = value;
                switch (DeviceTypeId)
                {
                    case GaldedorAAPConstants.DEVICETYPE_DESKTOP_ALERT_ID:
                        EnableDesktopOverride = true;
                        break;
                    case GaldedorAAPConstants.DEVICETYPE_TVFEED_ID:
                        EnableTVFeedOverride = true;
                        break;
                    case GaldedorAAPConstants.DEVICETYPE_POPUP_ID:
                        EnableLCDPlasmaOverride = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Tests run in this order, and the first match wins. Any name containing "alert" becomes
        /// the desktop id before "popup" or "lock" are checked, so "Lockscreen Alert" gives the
        /// desktop id. Only the exact "app" maps to the unknown id, and an unmatched name falls to
        /// the external display id.
        /// </summary>
        public int DeviceTypeId
        {
            get
            {
                String tmpDeviceType = deviceType;
                tmpDeviceType = tmpDeviceType.ToLower();
                if (tmpDeviceType.Equals(DEVICETYPE_ALERTSERVICESACTIVATOR.ToLower()))               //"AlertServiceActivator"
                    return GaldedorAAPConstants.DEVICETYPE_ALERTSERVICESACTIVATOR_ID;
                else if (tmpDeviceType.Contains("alert"))                                     //"Desktop Alert" or "alert"
                    return GaldedorAAPConstants.DEVICETYPE_DESKTOP_ALERT_ID;
                else if (tmpDeviceType.Contains("popup"))                                        //"PopupNotifier" or "popup"
                    return GaldedorAAPConstants.DEVICETYPE_POPUP_ID;
                else if (tmpDeviceType.Equals("app"))                                            //"App"
                    return GaldedorAAPConstants.DEVICETYPE_UNKNOWN_ID;
                else if (tmpDeviceType.Contains("tv"))                                           //"Tv Feed" or "tv"
                    return GaldedorAAPConstants.DEVICETYPE_TVFEED_ID;
                else if (tmpDeviceType.Contains("lock"))                                           //"Lockscreen" and "Lock Screen"
                    return GaldedorAAPConstants.DEVICETYPE_POPUP_ID;
                else                                                                          //"ExternalDisplay" as default
                    return GaldedorAAPConstants.DEVICETYPE_EXTERNALDISPLAY_ID;
            }
        }
        /// <summary>
        /// Sent with each request as the id currently on screen.
        /// </summary>
        public String DisplayingID
        {
            get { return displayingId; }
            set { displayingId = value; }
        }
        public String LastAcknowledgedID
        {
            get { return lastAcknowledgedId; }
            set { lastAcknowledgedId = value; }
        }
        public String LastLockscreenAcknowledgedID
        {
            get { return lastLockscreenAcknowledgedId; }
            set { lastLockscreenAcknowledgedId = value; }
        }

        /// <summary>
        /// ServerHostname is the Galdedor Middleware web server host.  If not manually done, this will default to localhost.
        /// </summary>
        public String ServerHostname
        {
            get { return serverHostname; }
            set {
                serverHostname = value;
            }
        }

        /// <summary>
        /// Used in every URL, and the value 443 alone is enough to make registration include
        /// authCode.
        /// </summary>
        public int ServerPort
        {
            get { return serverPort; }
            set {
                serverPort = value;
            }
        }
        public Boolean ForceHttps
        {
            get { return forceHttps; }
            set { 
                forceHttps = value; 
            }
        }

        /// <summary>
        /// Reads the entry assembly's version once and caches it; an assigned value takes
        /// precedence.
        /// </summary>
        public String SoftwareVersion
        {
            get { 
                if(softwareVersion == null)
                    softwareVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

                return softwareVersion;
            }
            set { softwareVersion = value; }
        }

        /// <summary>
        /// Validates that a string is a valid ipv4 address
        /// </summary>
        /// <param name="addr">String containing an IP address</param>
        /// <returns>true if it is an IP address; false otherwise</returns>
        public static bool IsValidIP(string addr)
        {
            //create our Regular Expression object
            Regex ValidIpAddressRegex = new Regex("(?<First>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Second>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Third>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)\\.(?<Fourth>2[0-4]\\d|25[0-5]|[01]?\\d\\d?)");
            //boolean variable to hold the status
            bool valid = false;
            //check to make sure an ip address was provided
            if (addr == "")
            {
                //no address provided so return false
                valid = false;
            }
            else
            {
                //address provided so use the IsMatch Method
                //of the Regular Expression object
                valid = ValidIpAddressRegex.IsMatch(addr, 0);
            }
            //return the results
            return valid;
        }

        /// <summary>
        /// Comma seperated list of IPv6 and IPv4 addresses of the machine, unless set manually.
        /// IPAddressUseDns is set to false when the DNS lookup returned nothing.
        /// </summary>
        public String IPAddress
        {
            // A manual value is returned as is. Otherwise the list is rebuilt on every read: DNS
            // first, then the network interface scan, after which DNS is switched off for later
            // reads.
            get
            {
                String returnIp = ipAddress;
                if (ipAddress == null)
                {
                    if (IPAddressUseDns)
                    {
                        returnIp = GetIpAddressesStringUsingDns(IPv6Enabled, IPv4Enabled);
                        if (String.IsNullOrEmpty(returnIp))
                        {
                            returnIp = GetIpAddressesString(IPv6Enabled, IPv4Enabled);
                            IPAddressUseDns = false;
                        }
                    }
                    else
                    {
                        returnIp = GetIpAddressesString(IPv6Enabled, IPv4Enabled);
                    }
                }
                return returnIp;
            }
            // Assigning null restores automatic detection.
            set { ipAddress = value; }
        }
        public String BssId
        {
            get
            {
                return bssId;
            }
            set
            {
                bssId = value;
            }
        }
        #endregion variableHandling

        /// <summary>
        /// Internal call for ipv6 address to string
        /// </summary>
        private static string PrintBytes(IPAddress address)
        {
            // Writes all 16 bytes as eight groups of four lowercase hex digits with no "::"
            // shortening. For example, 2001:db8::1 becomes
            // "2001:0db8:0000:0000:0000:0000:0000:0001". Shortening the builder by one character
            // drops the trailing colon.
            byte[] bytes = address.GetAddressBytes();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 16; i += 2)
            {
                builder.AppendFormat("{0:x2}{1:x2}:", bytes[i], bytes[i + 1]);
            }
            builder.Length = builder.Length - 1;
            return builder.ToString();
        }

        /// <summary>
        /// Gets IP Addresses for machine not using dns 
        /// </summary>
        /// <returns>Comma seperated list of IPv6 and IPv4 addresses </returns>
        public static string GetIpAddressesString(bool IPv6Enabled, bool IPv4Enabled)
        {
            // Collects unicast addresses from interfaces that are up: IPv6 ones that are not
            // loopback and whose text does not start with "fe80", plus non-loopback IPv4 when IPv4
            // is enabled or both flags are off. Duplicates are removed and the rest are joined
            // with commas. An exception is logged and yields an empty string.
            string ipString = string.Empty;
            int i;
            List<string> ipList = new List<string>();
            try
            {
                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (netInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        foreach (UnicastIPAddressInformation address in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (IPv6Enabled &&
                                address.Address.AddressFamily == AddressFamily.InterNetworkV6 &&
                                !System.Net.IPAddress.IsLoopback(address.Address) &&
                                !address.Address.ToString().StartsWith("fe80"))
                            {
                                ipList.Add(PrintBytes(address.Address));
                            }

                            if ((IPv4Enabled && address.Address.AddressFamily == AddressFamily.InterNetwork) ||
                                (!IPv4Enabled && !IPv6Enabled && address.Address.AddressFamily == AddressFamily.InterNetwork))
                            {
                                string ipAddr = address.Address.ToString();

                                if (!System.Net.IPAddress.IsLoopback(address.Address) && IsValidIP(ipAddr))
                                {
                                    ipList.Add(ipAddr);
                                }
                            }
                        }
                    }
                }

                List<String> distinct = ipList.Distinct().ToList();
                for (i = 0; i < distinct.Count; i++)
                {
                    ipString += distinct[i];
                    if (i < distinct.Count - 1)
                    {
                        ipString += ",";
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("MessageMonitorCXF#GetIpAddressesString(): " + e.Message);
            }
            if (String.IsNullOrEmpty(ipString))
                ipString = string.Empty;

            log.Debug("MessageMonitorCXF#GetIpAddressesString(): " + ipString);
            return ipString;
        }

        /// <summary>
        /// Gets IP Addresses for machine using dns 
        /// </summary>
        /// <returns>Comma seperated list of IPv6 and IPv4 addresses </returns>
        public static string GetIpAddressesStringUsingDns(bool IPv6Enabled, bool IPv4Enabled)
        {
            // Resolves the machine's own host name and filters the results with the same IPv6 and
            // IPv4 rules, but without the loopback test or de-duplication. An empty result makes
            // the IPAddress getter fall back to the interface scan.
            string ipString = string.Empty;
            IPAddress[] ipAddressList = null;
            try
            {
                // obtains the IPv6 / IPv4 addresses for the local machine
                ipAddressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;

                List<string> ipList = new List<string>();
                for (var i = 0; i < ipAddressList.Length; i++)
                {

                    if (IPv6Enabled && ipAddressList[i].AddressFamily == AddressFamily.InterNetworkV6 &&
                        !ipAddressList[i].ToString().StartsWith("fe80"))
                    {
                        ipList.Add(PrintBytes(ipAddressList[i]));
                    }

                    if ((IPv4Enabled && ipAddressList[i].AddressFamily == AddressFamily.InterNetwork) ||
                        (!IPv4Enabled && !IPv6Enabled && ipAddressList[i].AddressFamily == AddressFamily.InterNetwork))
                    {
                        string ipAddr = ipAddressList[i].ToString();
                        if (IsValidIP(ipAddr))
                        {
                            ipList.Add(ipAddr);
                        }
                    }
                }

                for (int i = 0; i < ipList.Count; i++)
                {
                    ipString += ipList[i];
                    if (i < ipList.Count - 1)
                    {
                        ipString += ",";
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("MessageMonitorCXF#GetIpAddressesStringUsingDns(): " + e.Message);
            }
            if (String.IsNullOrEmpty(ipString))
                ipString = string.Empty;

            log.Debug("MessageMonitorCXF#GetIpAddressesStringUsingDns(): " + ipString);
            return ipString;
        }

        
        /// <summary>
        /// Call Soap, Convert result to C# Dto
        /// </summary>
        /// <returns>C# Dto</returns>
        public GaldedorMessageDto getActiveMessage()
        {
            // The 2.0 page path needs a known middlewareVersion of at least 2.0 and a device type
            // other than "App". Otherwise the SOAP calls are used if allowed, or Ver2 is thrown.
            // Only SoapHeaderException is caught here, so Ver2 and other errors reach the caller,
            // and every returned message then passes through the dispatch filter below.
            GaldedorMessageDto aMessage;
            
            try
            {
                if (MiddlewareVersion != null && VALVINOR.Util.VersionCompare.IsVersionAtLeast(MiddlewareVersion, "2.0") && DeviceTypeId != GaldedorAAPConstants.DEVICETYPE_UNKNOWN_ID)
                {
                       aMessage = null;

                       if (mPKIUtilBouncyCastle == null)
                       {
                           mPKIUtilBouncyCastle = new PKIUtilBouncyCastle();
                       }

                       if (mPKIUtilBouncyCastle != null)
                       {
                           ProcessLastLockScreenAcknowledgeId();

                           JavaProperties aMsgProps = mPKIUtilBouncyCastle.GetActiveMessage(ServerHostname, ServerPort, ForceHttps,
                               GALDEDORMW_GETMESSAGE_JSPURL, AAPID, DeviceType, DisplayingID, SoftwareVersion, LastAcknowledgedID, IPAddress,
                               IsScreenLocked, IsJavascriptEnabled, UserDomain, Username, UserDisplayName, AllowUserMode,
                               ErrorString, AppErrorString, CheckinVariable, USBButtonStatus, USBButtonInfo, IsUSBButtonReportErrors, UseCheckinToken, AppToken, BssId, AuthorizationCode);

                           // Null when the response has no text, which makes this method return
                           // null.
                           aMessage = getMessageFromHashtableAdvanced(aMsgProps);

                           // The server's status values are applied even when no message came
                           // back.
                           this.setLegacySoapServiceProperties(aMsgProps.GetProperty("responseProperties.params.pollingInterval"), aMsgProps.GetProperty("responseProperties.params.validId"), aMsgProps.GetProperty("responseProperties.params.validVersion"), aMsgProps.GetProperty("responseProperties.params.foundToken"), aMsgProps.GetProperty("responseProperties.params.validToken"), aMsgProps.GetProperty("responseProperties.params.validAuthCode"), aMsgProps.GetProperty("responseProperties.params.sendLogToken"));
                       }
                } else if (AllowLegacySoapSupport)
                {
                    // At 1.7 or later the acknowledging call is used and returns status
                    // parameters; older servers get the plain call and leave the status state
                    // untouched.
                    if (VALVINOR.Util.VersionCompare.IsVersionAtLeast(MiddlewareVersion, "1.7"))
                    {
                        ProcessLastLockScreenAcknowledgeId();

                        SoftwareClientResponseDto extraResponse = galdedorMiddlewareMonitorService.getActiveGaldedorMessageForSoftwarePlusAcknowledge(
                            AAPID, true, DeviceType, DisplayingID, IPAddress, SoftwareVersion, LastAcknowledgedID);
                        if (extraResponse != null)
                        {
                            aMessage = extraResponse.activeMessage;

                            //Yank out responseParams.  These will go into MessageMonitor variables.
                            String soapPollingInterval = String.Empty;
                            String soapValidId = String.Empty;
                            String soapValidVersion = String.Empty;
                            // These start empty, not null, so a parameter the server leaves out
                            // makes Convert.ToBoolean throw and sets the flag to false. The page
                            // path gives null, which would mean true for the token and auth code
                            // flags.
                            String soapFoundToken = String.Empty;
                            String soapValidToken = String.Empty;
                            String soapValidAuthCode = String.Empty;

                            // Each entry is read as "name=value", with the name compared in
                            // lowercase. "pollingInterval=45" sets soapPollingInterval to "45".
                            // "a=b=c" splits into three parts and is ignored, as are unknown
                            // names.
                            foreach (String s in extraResponse.responseParams)
                            {
                                var item = s.Split('=');
                                if (item.Length == 2)
                                {
                                    var fName = item[0].ToLower();
                                    var fValue = item[1];
                                    if (fName.Equals("pollingInterval".ToLower()))
                                    {
                                        soapPollingInterval = fValue;
                                    }
                                    else if (fName.Equals("validId".ToLower()))
                                    {
                                        soapValidId = fValue;
                                    }
                                    else if (fName.Equals("validVersion".ToLower()))
                                    {
                                        soapValidVersion = fValue;
                                    }
                                    else if (fName.Equals("foundToken".ToLower()))
                                    {
                                        soapFoundToken = fValue;
                                    }
                                    else if (fName.Equals("validToken".ToLower()))
                                    {
                                        soapValidToken = fValue;
                                    }
                                    else if (fName.Equals("validAuthCode".ToLower()))
                                    {
                                        soapValidAuthCode = fValue;
                                    }
                                }
                            }

                            // SendLogToken is cleared, since the SOAP reply carries no such
                            // parameter.
                            setLegacySoapServiceProperties(soapPollingInterval, soapValidId, soapValidVersion, soapFoundToken, soapValidToken, soapValidAuthCode, string.Empty);
                        }
                        else
                        {
                            aMessage = null;
                        }
                    }
                    else
                    {
                        aMessage = galdedorMiddlewareMonitorService.getActiveGaldedorMessageForSoftware(
                            AAPID, true, DeviceType, DisplayingID, IPAddress, SoftwareVersion);
                    }
                }
                else
                {
                    throw new Exception(GaldedorDesktopErrors.Ver2.ErrorCode, new Exception(GaldedorDesktopErrors.Ver2.ClientErrorText));
                }
            }
            catch (SoapHeaderException e)
            {
                log.Info("getActiveMessage SoapHeaderException: " + e.Message);
                //catches the soap header error that occurs when deviceId = 0, our dirty way of triggering this behavior
                aMessage = galdedorMiddlewareMonitorService.getActiveGaldedorMessageForDeviceID(AAPID, true);
            }

            if (aMessage != null)
            {
                // With no flag set, any message is returned. Otherwise the first set flag whose
                // type id appears in the message's services returns it. For example, with only
                // EnableDesktopOverride set, a message with services 30,60 is returned, while one
                // with only service 1 gives null.
                if (EnableSMSDispatchFilter || EnableLCDPlasmaOverride || EnableTVFeedOverride || EnableDesktopOverride || EnableVoiceNotifyDispatchFilter || EnableEmailDispatchFilter)
                {
                    if (EnableTVFeedOverride && isResolutionOfMessageValid(aMessage, DEFAULT_POLLING_INTERVAL))
                    {
                        return aMessage;
                    }
                    else if (EnableLCDPlasmaOverride && isResolutionOfMessageValid(aMessage, 40))
                    {
                        return aMessage;
                    }
                    else if (EnableDesktopOverride && isResolutionOfMessageValid(aMessage, 60))
                    {
                        return aMessage;
                    }
                    else if (EnableSMSDispatchFilter && isResolutionOfMessageValid(aMessage, 1))
                    {
                        return aMessage;
                    }
                    else if (EnableVoiceNotifyDispatchFilter && isResolutionOfMessageValid(aMessage, 10))
                    {
                        return aMessage;
                    }
                    else if (EnableEmailDispatchFilter && isResolutionOfMessageValid(aMessage, 20))
                    {
                        return aMessage;
                    }
                }
                else
                    return aMessage;
            }
            return null;
        }

        /// <summary>
        /// return lates active message for appliance only if it hasn't been processed before (alert, duration)
        /// </summary>
        /// <returns></returns>
        public GaldedorMessageDto getUnprocessedActiveMessage()
        {
            // A message whose id was passed to addToProcessedList gives null. This method does not
            // record the id itself, so the same message keeps coming back until the caller adds
            // it.
            GaldedorMessageDto returnMessage = getActiveMessage();
            if (returnMessage != null)
            {
                if (processedMessageList.Contains(returnMessage.id))
                    returnMessage = null;
            }
            return returnMessage;
        }

        public void addToProcessedList(GaldedorMessageDto pMessageDto)
        {
            // Ids are appended without a duplicate check and never removed, so the list grows with
            // every processed message.
            processedMessageList.Add(pMessageDto.id);
        }

        /// <summary>
        /// Downloads an image, e.g. the about box's logo; null when it cannot be fetched or read.
        /// </summary>
        public static System.Drawing.Image DownloadImage(String pUrl)
        {
            // The whole response is read into memory. The MemoryStream is left open because
            // Image.FromStream needs its stream for the image's lifetime, and any failure is
            // logged and gives null.
            try
            {
                using (WebClient client = new WebClient())
                {
                    return System.Drawing.Image.FromStream(new MemoryStream(client.DownloadData(pUrl)));
                }
            }
            catch (Exception e)
            {
                log.Error("MessageMonitorCXF#DownloadImage(): " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Rejects null or empty names, names with characters Path.GetInvalidFileNameChars lists
        /// (directory separators among them on Windows), and "." and "..".
        /// </summary>
        private static bool IsPlainFileName(String pName)
        {
            return !String.IsNullOrEmpty(pName)
                && pName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && !pName.Equals(".")
                && !pName.Equals("..");
        }

        /// <summary>
        /// Cuts a value to at most pLen characters; for example, a 120-character name becomes its
        /// first 100. Shorter values come back unchanged, and the length is logged at debug level
        /// on each call.
        /// </summary>
        private String Substring(String pToTruncate, int pLen)
        {
            log.Debug("Truncating value of length " + pToTruncate.Length.ToString());
            if (pToTruncate.Length > pLen)
                return pToTruncate.Substring(0, pLen);
            else
                return pToTruncate;
        }

    }
}
