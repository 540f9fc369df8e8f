/*
 * Hosts an embedded browser page where a user picks a preset alert, fills in its variables and
 * sends it to the alert server. The constructor sizes the window from the configured instruction
 * text, builds a REST client from the panic button's settings, loads generated HTML into the
 * browser and hooks the document's click event. Page script calls back into the nested
 * ScriptManager, exposed as the browser's scripting object, to load preset details, show progress
 * and check the per-button cooldown in the shared dictPanicButtonsActivated dictionary. A click on
 * the send element gathers the page's values into a JSON fragment, posts it on a worker thread and
 * then stamps the button's activation time, which starts the cooldown. Static fields carry the
 * last loaded preset and panic button, so later calls and other instances can reach them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Galdedor.Core;
using BrineFen;
using ZalroLio;
using log4net;
using Newtonsoft.Json;


namespace Galdedor.DesktopUI
{
    /// <summary>
    /// The form is built once per activation and closes itself after a send, after a failure, or
    /// when the page flags a close; most errors are logged and shown as a taskbar notice rather
    /// than thrown to the caller.
    /// </summary>
    public class GaldedorDesktopPresetForm : Form
    {
        /// <summary>
        /// Set by GetPresetDetailsForHTML and read by both send methods for the preset id, duration
        /// and name; because it is static, a send uses whichever preset was loaded most recently by
        /// any instance.
        /// </summary>
        private static PresetDetails galdedorMessageRuntime;
        private PanicButton panicButton;
        /// <summary>
        /// Static copy of the panic button last passed to the public constructor;
        /// ApplyGaldedorConfiguration falls back to it when the instance field is null, which is
        /// always the case for instances made through the private constructor.
        /// </summary>
        static PanicButton buttonPanic;
        /// <summary>
        /// Built by ApplyGaldedorConfiguration; getSettingDetails, PresetSendPermission and
        /// GetPresetTypeList all call through it, so it has to be built before any of them runs.
        /// </summary>
        private GaldedorRestClient galdedorRestClient;

        
        /// <summary>
        /// Sent as one of the fixed payload fields when a preset is activated.
        /// </summary>
        private static string appVersionNo= Application.ProductVersion;

        // Instance of progress bar displayed when button is clicked
        private static GaldedorCustomProgressBarForm progressForm = new GaldedorCustomProgressBarForm();

        // Declaring a File Path Variable
        private static string htmlFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringLookup.js(-1087839738);

        // Getting the Physical path of the runtime executable
        private string activeDirectoryPath = string.Empty;

        /// <summary>
        /// Default values that getSettingDetails overwrites when the settings request succeeds;
        /// they fill slots 0 and 5 of the preset details array.
        /// </summary>
        private string presetalert = StringLookup.js(-1087837775);
        private string presetdescription = StringLookup.js(-1087837775);

        /// <summary>
        /// panicIndex, galdedorAttributes and customSystemVariableName are copied onto every REST
        /// client this form builds; nothing in this class changes them after initialisation.
        /// </summary>
        private int panicIndex = 0;
        private string galdedorAttributes = string.Empty;
        private string customSystemVariableName = StringLookup.js(-1087839963);
        /// <summary>
        /// Key into dictPanicButtonsActivated for cooldown tracking; every form opened without an
        /// id shares the empty-string key and so shares one cooldown.
        /// </summary>
        private string PanicButtonItemId = string.Empty;
        private bool bIsLockScreen;
        /// <summary>
        /// One logger per declaring type, shared by the form and the nested ScriptManager.
        /// </summary>
        private static readonly ILog mLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The object page script reaches through the browser's scripting bridge; it is assigned to
        /// ObjectForScripting before any HTML is loaded.
        /// </summary>
        ScriptManager sm;

        private IContainer components = null;
        private WebBrowser webBrowser1;

        /// <summary>
        /// Skips InitializeComponent, so webBrowser1 stays null; only
        /// ScriptManager.getPresetDetails(string, string) uses it, and only to call
        /// GetPresetDetailsForHTML, which builds its own REST client from the static buttonPanic.
        /// </summary>
        private GaldedorDesktopPresetForm()
        {

        }
        /// <summary>
        /// Runs in a fixed order: controls, sizing, button and scripting bridge, REST client, HTML,
        /// then the click hook. Sizing has its own try, so a bad instruction or language value only
        /// leaves the designer size, while any other failure shows the generic taskbar error.
        /// </summary>
        public GaldedorDesktopPresetForm(PanicButton pPanicButton, bool isLockScreen=false,string PanicButtonItemId = "")
        {
            mLog.Info(StringLookup.js(-1087846108) + isLockScreen);
            bIsLockScreen = isLockScreen;
            mLog.Info(StringLookup.js(-1087839949));
            try
            {
                // Must come first because every later step touches webBrowser1.
                InitializeComponent();
                // createHTML splices this folder into the page's resource references, so it has to
                // be set before createHTML runs.
                activeDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                mLog.Info(StringLookup.js(-1087845659) + activeDirectoryPath);
                this.PanicButtonItemId = PanicButtonItemId;
                try
                {
                    var instructionmsg = GaldedorDesktopCommon.galdedorConfigurations.configuration.presetForm.instruction.ToString();
                    // With panicCount fixed at 5 and rows at 2, the branch below always runs and
                    // gives 2 * 120 + 70 * |5 - 2| = 240 + 210 = 450 pixels for the button area.
                    var panicCount = 5;
                    var rows = 2;
                    var heightofbuttons = this.Height;
                    if (panicCount < 7)
                    {
                        heightofbuttons = (rows * 120) + (70 * Math.Abs(panicCount - rows));

                    }
                    // A 1x1 bitmap provides a Graphics object for measuring text without depending
                    // on the form's window handle.
                    using (Bitmap measureBitmap = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(measureBitmap))
                    using (Font measureFont = new Font(StringLookup.js(-1087845877), 18, FontStyle.Regular, GraphicsUnit.Pixel))
                    {
                        // Customize window to size of the instruction text
                        SizeF messageSize = g.MeasureString(instructionmsg, measureFont);
                        // For short instructions the width follows the text. A measured width of
                        // 300 gives, by default, Width 1070 and Height 450 + 1070 / 5 = 664; for
                        // the two listed languages it gives Width 1180 and Height 450 + 1180 / 6 =
                        // 646, using integer division.
                        if (messageSize.Width < 500)
                        {
                            var language = GaldedorDesktopCommon.galdedorConfigurations.configuration.language;
                            if (language == StringLookup.js(-1087839910) || language == StringLookup.js(-1087839890))
                            {
                                this.Width = (int)messageSize.Width + 880;
                                this.Height = heightofbuttons + (this.Width / 6);
                            }
                            else
                            {
                                // default form sizing based on window width
                                this.Width = (int)messageSize.Width + 770;
                                this.Height = heightofbuttons + (this.Width / 5);
                            }
                        }
                        // Between 500 and 2000 the designer width is kept and only the height
                        // changes; a Width of 1160, for example, gives 450 + 23 = 473. A width of
                        // exactly 500, or 2000 and above, matches neither branch and keeps the
                        // designer size.
                        if (messageSize.Width < 2000 && messageSize.Width > 500)
                        {
                            this.Height = heightofbuttons + (this.Width / 50);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Sizing failures are only logged, and construction carries on with the
                    // designer size.
                    mLog.Error(StringLookup.js(-1087839902) + ex.Message.ToString() + StringLookup.js(-1087845804) + ex.StackTrace.ToString());
                }

                
                panicButton = pPanicButton;
                // Shared copy read by ApplyGaldedorConfiguration in instances that have no button
                // of their own.
                buttonPanic = panicButton;
                sm = new ScriptManager(this, this.PanicButtonItemId);
                // WebBrowser only accepts a COM-visible object here, hence the ComVisible
                // attribute on ScriptManager; page script reaches it as window.external.
                webBrowser1.ObjectForScripting = sm;
                // Suppresses the control's script error dialogs, so page script errors do not
                // interrupt the user.
                webBrowser1.ScriptErrorsSuppressed = true;
                this.webBrowser1.IsWebBrowserContextMenuEnabled = false; // disable the context menu in the webbrowser control
                // Has to precede createHTML, because createHTML calls GetPresetTypeList, which
                // needs galdedorRestClient.
                ApplyGaldedorConfiguration();
                createHTML();
                this.AccessibleDescription = LocalizedStrings.LocalizedText033();
                this.AccessibleName = LocalizedStrings.LocalizedText034();
                // Lock-screen mode fills the screen and removes the maximise box so the window
                // cannot be restored to a smaller size.
                if (isLockScreen)
                {
                    this.MaximizeBox = false;
                    this.WindowState = FormWindowState.Maximized;
                }

                mLog.Debug(StringLookup.js(-1087845761) + this.Height.ToString() + StringLookup.js(-1087845493) + this.Width.ToString());
                // Subscribes to each document once it has finished loading, because the generated
                // page loads asynchronously after createHTML.
                FormCommonCode.AttachClickToEachDocument(webBrowser1, webDocument_Click);
            }
            catch (Exception ex)
            {
                mLog.Error(StringLookup.js(-1087839557) + ex.Message + ex.StackTrace);
                new GaldedorTaskbarNotifier(1).Show(LocalizedStrings.LocalizedText100());
            }
            mLog.Info(StringLookup.js(-1087839509));
        }

        public static void PresetStaticObjectCreation()
        {
            
        }

        // Function to Apply Settings configured using Preset Form Customisation dialog
        private void ApplyGaldedorConfiguration()
        {
            // Rebuilds galdedorRestClient from the current configuration and panic button on every
            // call, from the constructor and from each GetPresetDetailsForHTML, so credential
            // changes take effect on the next request.
            string galdedorAPICredentials = string.Empty;

            // Instances made by the private constructor have no panicButton, so they borrow the
            // static one set by the last public construction.
            if (panicButton == null)
            {
                panicButton = buttonPanic;
            }
            // set restful username/password based on configuration
            try
            {
                // The decrypted credentials have the form user|hash, split at the first pipe:
                // "ops|ab|c" gives user "ops" and hash "ab|c". Without a pipe, Substring(0, -1)
                // throws, the catch logs it, and the button keeps its previous username and hash.
                galdedorAPICredentials = AES_EncryptionDecryption.decrypt(GaldedorDesktopCommon.galdedorConfigurations.configuration.apiCredentials);
                if (!string.IsNullOrEmpty(galdedorAPICredentials))
                {
                    panicButton.PanicButtonApiUsername = galdedorAPICredentials.Substring(0, galdedorAPICredentials.IndexOf('|'));
                    panicButton.PanicButtonApiHash = galdedorAPICredentials.Substring(galdedorAPICredentials.IndexOf('|') + 1);
                }

            }
           catch(Exception ex)
            {
                mLog.Error(StringLookup.js(-1087839667) + ex.Message + StringLookup.js(-1087845176) + ex.StackTrace);
            }

            // set host, user, pass, timeout
            galdedorRestClient = new GaldedorRestClient(panicButton.GaldedorServerHostname, panicButton.PanicButtonApiUsername, panicButton.PanicButtonApiHash, panicButton.PanicButtonTimeoutMillis);
            // Everything from here down is outside the try, so a failure while building the
            // client, such as reading mMessageMonitor, goes to the caller.
            galdedorRestClient.HttpsProtocols = panicButton.HttpsProtocols;

            // begin setting post parameters
            galdedorRestClient.ClientName = panicButton.ClientName;
            // Chooses whether the reported client addresses come from a DNS lookup or from the
            // local adapters, filtered by the IPv4 and IPv6 switches.
            if (panicButton.IPAddressUseDns)
            {
                galdedorRestClient.IPAddresses = MessageMonitorCXF.GetIpAddressesStringUsingDns(panicButton.IPv6Enabled, panicButton.IPv4Enabled);
            }
            else
            {
                galdedorRestClient.IPAddresses = MessageMonitorCXF.GetIpAddressesString(panicButton.IPv6Enabled, panicButton.IPv4Enabled);
            }
            galdedorRestClient.LoggedInUser = panicButton.mMessageMonitor.Username;
            galdedorRestClient.MacAddress = FormCommonCode.GetMacAddress();
            galdedorRestClient.ComputerName = Environment.MachineName;
            galdedorRestClient.IsAppRunsAsService = panicButton.IsAppRunsAsService;
            // Placeholders in the custom parameters and both Muid values are substituted using the
            // panic button as the source of values.
            galdedorRestClient.CustomParameters = FormCommonCode.ReplaceConfigFileVariables(panicButton.PanicButtonCustomParameters, panicButton);
            galdedorRestClient.Muid1 = FormCommonCode.ReplaceConfigFileVariables(panicButton.Muid1, panicButton);
            galdedorRestClient.Muid2 = FormCommonCode.ReplaceConfigFileVariables(panicButton.Muid2, panicButton);
            galdedorRestClient.PanicButtonPresetAlert = panicButton.PanicButtonPresetAlert;
            galdedorRestClient.MenuItem = galdedorAttributes;
            galdedorRestClient.CustomSystemVariableName = customSystemVariableName;
            galdedorRestClient.PanicIndex = panicIndex;

        }

        /// <summary>
        /// Loads server-side override settings and copies two named entries into presetalert and
        /// presetdescription. A non-success status leaves the defaults, and a missing name leaves
        /// that entry's default.
        /// </summary>
        private void getSettingDetails()
        {
            HttpResponseMessage response = galdedorRestClient.RestGetHTTPResponse(StringLookup.js(-1087839346));
            if (response.IsSuccessStatusCode)
            {
                // .Result blocks the calling thread, which is the UI thread when a ScriptManager
                // call started the request.
                List<PresetOverRideSettings> comSettings = JsonConvert.DeserializeObject<List<PresetOverRideSettings>>(response.Content.ReadAsStringAsync().Result);

                PresetOverRideSettings sentbyTechnician = comSettings.Where(conmSetting => conmSetting.name == "PRESET_SENT_BY_TECHNICIAN").FirstOrDefault();
                PresetOverRideSettings sendbuttonRedText = comSettings.Where(conmSetting => conmSetting.name == "SEND_BUTTON_RED_TEXT").FirstOrDefault();
                if (sentbyTechnician != null)
                {
                    presetalert = sentbyTechnician.value;
                }
                if (sendbuttonRedText != null)
                {
                    presetdescription = sendbuttonRedText.value;
                }
            }

        }

        /// <summary>
        /// Returns true only when the server's string reply equals the same looked-up value that
        /// CheckPanicButtonCoolDown returns when no cooldown is active; any other reply, including
        /// an empty one, gives false.
        /// </summary>
        public bool PresetSendPermission()
        {
            bool bSendPresets = false;
            string allowExportAndSendPresets = galdedorRestClient.RestGetStringResponse(StringLookup.js(-1087839274));

            if (allowExportAndSendPresets == StringLookup.js(-1087845514))
            {
                bSendPresets = true;
                mLog.Info(StringLookup.js(-1087839486));
            }
            else
            {
                bSendPresets = false;
                mLog.Info(StringLookup.js(-1087839344));
            }

            return bSendPresets;
        }

        /// <summary>
        /// Always returns seven strings, all empty on failure: 0 sent-by text, 1 message text, 2
        /// variable count, 3 generated markup for the variables, 4 variable template, 5 send-button
        /// text, 6 preset description. ScriptManager joins them by position, so the order is a
        /// contract with the page script.
        /// </summary>
        public  string[] GetPresetDetailsForHTML(string presetID) {
            string[] arr = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            try
            {
                // Rebuilds the client first, so an instance made by the private constructor has
                // one and each fetch uses the current credentials.
                ApplyGaldedorConfiguration();

                HttpResponseMessage hr = galdedorRestClient.RestGetHTTPResponse(StringLookup.js(-1087839417) + presetID);
                if (hr.IsSuccessStatusCode)
                {

                    PresetDetails messagePreset = JsonConvert.DeserializeObject<PresetDetails>(hr.Content.ReadAsStringAsync().Result);
                    // Stored statically so the send path can use this preset's id, name and
                    // duration later.
                    galdedorMessageRuntime = messagePreset;
                    var galdedorMsg = messagePreset.galdedorMessage.text;
                    var description=messagePreset.description;
                    

                    // Get system details
                    getSettingDetails();

                    arr[0] = presetalert;
                    arr[1] = galdedorMsg;

                    string otherToTemplate = string.Empty;
                    int counter = 0;

                    string presetJSONDetails = StringLookup.js(-1087839400);

                    // Variables are looked for only when the message contains both delimiters; the
                    // regex then runs over the message with line breaks removed, and each match
                    // becomes one variable.
                    if (galdedorMsg.Contains(StringLookup.js(-1087839372)) && galdedorMsg.Contains(StringLookup.js(-1087839092)))
                    {
                        foreach (string variableName in (from Match match in Regex.Matches(galdedorMsg.Replace(Environment.NewLine, string.Empty), StringLookup.js(-1087839100)) select match.Value.ToString()).ToList())
                        {
                            // Builds the template from the matches: for variables A and B the
                            // first gives opening delimiter + A + closing delimiter, and the
                            // second appends a separator + B + closing delimiter.
                            if (otherToTemplate != string.Empty)
                            {
                                otherToTemplate = otherToTemplate + StringLookup.js(-1087839086) + variableName + StringLookup.js(-1087839092);
                            }
                            else
                            {
                                otherToTemplate = StringLookup.js(-1087839372) + variableName + StringLookup.js(-1087839092);
                            }
                            mLog.Debug(StringLookup.js(-1087839065) + counter.ToString());

                            // Each variable gets a markup block whose element ids end in its
                            // zero-based counter, so the third variable's ids end in 2.
                            presetJSONDetails = presetJSONDetails + StringLookup.js(-1087839010) + counter.ToString() + StringLookup.js(-1087846711);
                            presetJSONDetails = presetJSONDetails + StringLookup.js(-1087839221) + counter.ToString() + StringLookup.js(-1087839141) + variableName.ToString() + StringLookup.js(-1087839125) + counter.ToString() + StringLookup.js(-1087846711) + variableName + StringLookup.js(-1087846895);
                            presetJSONDetails += StringLookup.js(-1087846809);
                            presetJSONDetails = presetJSONDetails + StringLookup.js(-1087839119) + counter.ToString() + StringLookup.js(-1087838779) + variableName.ToString() + StringLookup.js(-1087838763) + counter.ToString() + StringLookup.js(-1087838948);
                            presetJSONDetails += StringLookup.js(-1087847106);
                            presetJSONDetails += StringLookup.js(-1087847106);
                            mLog.Debug(StringLookup.js(-1087838959));
                            counter++;
                        }
                    }

                    // The number of variables found; "0" when the message has no delimiters or no
                    // matches.
                    arr[2] = counter.ToString();
                    presetJSONDetails += StringLookup.js(-1087847106);
                    arr[3] = presetJSONDetails;
                    arr[4] = otherToTemplate;
                    arr[5] = presetdescription;
                    arr[6] = description;
                    
                }
                else
                {
                    // A failed preset request leaves every slot empty.
                    mLog.Info(StringLookup.js(-1087838905));
                }


            }
            catch (Exception ex)
            {
                // Any exception, including one from getSettingDetails, is logged, and the array is
                // returned with whatever slots were filled before the throw.
                mLog.Error(StringLookup.js(-1087838876) + ex.Message.ToString() + StringLookup.js(-1087844782) + ex.StackTrace.ToString());
            }
            return arr;
        
        }

        /// <summary>
        /// Returns the server's preset types with a synthetic "no type" entry appended at the end,
        /// recognised later by its looked-up id, or an empty list when the request fails.
        /// </summary>
        private List<PresetTypes> GetPresetTypeList()
        {
            List<PresetTypes> presetTypeList = new List<PresetTypes>();
            try
            {
                HttpResponseMessage response = galdedorRestClient.RestGetHTTPResponse(StringLookup.js(-1087838550));
                if (response.IsSuccessStatusCode)
                {
                    // The synthetic entry uses presetTypeId 0 and a localized name; it is built
                    // before deserialising and added after, so it always comes last.
                    PresetTypes noPresetType = new PresetTypes();
                    noPresetType.id = StringLookup.js(-1087838532);
                    noPresetType.name = LocalizedStrings.LocalizedText040();
                    noPresetType.description = string.Empty;
                    noPresetType.presetTypeId = 0;
                    presetTypeList = JsonConvert.DeserializeObject<List<PresetTypes>>(response.Content.ReadAsStringAsync().Result);
                    presetTypeList.Add(noPresetType);
                }
                else
                {

                    mLog.Info(StringLookup.js(-1087838540));
                }
               


            }
            catch (Exception ex)
            {

                mLog.Error(StringLookup.js(-1087838504) + ex.Message.ToString() + StringLookup.js(-1087844782) + ex.StackTrace.ToString());
                // A failure here closes the form; this happens during construction, because
                // createHTML calls this method from the constructor.
                this.Close();
            }
            return presetTypeList;
        }
       
        /// <summary>
        /// Builds a one-off HttpClient from the local address and credential variables and posts
        /// with an empty body; only a non-success status is logged, and .Result blocks the caller
        /// until the post finishes.
        /// </summary>
        public void SendPresets()
        {
            string ipAddress = string.Empty;
            string username = string.Empty;
            string password = string.Empty;
          
            HttpClient httpClient;
            httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(StringLookup.js(-1087838686) + ipAddress + StringLookup.js(-1087845493));
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(StringLookup.js(-1087838669)));

            // Username and password are joined by a looked-up separator, ASCII-encoded and
            // Base64'd into an Authorization header value, the layout used by HTTP basic
            // authentication.
            string encoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + StringLookup.js(-1087846245) + password));
            string requestPath = string.Empty;
            httpClient.DefaultRequestHeaders.Add(StringLookup.js(-1087838628), StringLookup.js(-1087838616) + encoded);

            var response = httpClient.PostAsync(StringLookup.js(-1087838251) + requestPath, null).Result;

            if (!response.IsSuccessStatusCode)
            {
                mLog.Info(StringLookup.js(-1087838460));
            }
        }

        /// <summary>
        /// Handles every click in the page, but only a click whose active element is the send
        /// element leads to a post. The handler checks close and re-enable flags first, then builds
        /// the payload, disables the form behind a progress window, runs the post on a worker
        /// thread and closes the form.
        /// </summary>
        private async void webDocument_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (webBrowser1.Document == null)
                {
                    mLog.Error(StringLookup.js(-1087842373));
                    return;
                }
                // Runs a page script function and keeps its return value only if it is a string,
                // null otherwise; the worker later loads this string into the browser.
                string scriptResult = webBrowser1.Document.InvokeScript(StringLookup.js(-1087842706), new object[] { StringLookup.js(-1087842717) }) as string;
                mLog.Debug(StringLookup.js(-1087842407) + scriptResult);
                // sender is the HtmlDocument whose Click fired, which is the document the element
                // lookups below run against.
                HtmlDocument document = sender as HtmlDocument;
                if (document == null)
                {
                    mLog.Error(StringLookup.js(-1087842373));
                    return;
                }

                var countText = document.GetElementById(StringLookup.js(-1087845614))?.InnerText;
                if (!string.IsNullOrEmpty(countText))
                {
                    mLog.Debug(StringLookup.js(-1087845556) + countText + StringLookup.js(-1087836245) + DateTime.Now.ToString());
                }

                // When the page sets this flag element's text to the looked-up marker, the form
                // closes without sending.
                if (document.GetElementById(StringLookup.js(-1087845532))?.InnerText == StringLookup.js(-1087845514))
                {
                    this.Close();
                    return;
                }

                // Clicks anywhere other than the send element return here, so ordinary interaction
                // with the page sends nothing.
                if (document.ActiveElement?.Id != StringLookup.js(-1087845237))
                {
                    return;
                }

                // This flag only re-enables the form, undoing a disable such as the one
                // ScriptManager.ShowProgressBar applies, and sends nothing.
                if (document.GetElementById(StringLookup.js(-1087845224))?.InnerText == StringLookup.js(-1087845514))
                {
                    this.Enabled = true;
                    return;
                }

                // payload starts empty, so the id takes the leading-field form and every later
                // field takes the joining form. Values are JSON-escaped because the fragment
                // becomes a JSON object once webCallBack_DocCompleted adds its prefix and suffix.
                string payload = string.Empty;
                if (string.IsNullOrEmpty(payload))
                {
                    payload = StringLookup.js(-1087836233) + GaldedorRestClient.JsonEscape(galdedorMessageRuntime.id.ToString());
                }
                else
                {
                    payload = payload + StringLookup.js(-1087836219) + GaldedorRestClient.JsonEscape(galdedorMessageRuntime.id.ToString());
                }

                double durationSeconds = 0;
                // The preset duration is in milliseconds and is sent in seconds: 90000 becomes 90
                // and 1500 becomes 1.5, while zero or a negative duration sends 0.
                if (galdedorMessageRuntime.galdedorMessage.duration > 0)
                {
                    durationSeconds = TimeSpan.FromMilliseconds(galdedorMessageRuntime.galdedorMessage.duration).TotalSeconds;
                }
                if (string.IsNullOrEmpty(payload))
                {
                    payload = StringLookup.js(-1087836208) + GaldedorRestClient.JsonEscape(durationSeconds.ToString());
                }
                else
                {
                    payload = payload + StringLookup.js(-1087836169) + GaldedorRestClient.JsonEscape(durationSeconds.ToString());
                }

                if (string.IsNullOrEmpty(payload))
                {
                    payload = StringLookup.js(-1087836389) + GaldedorRestClient.JsonEscape(appVersionNo);
                }
                else
                {
                    payload = payload + StringLookup.js(-1087836380) + GaldedorRestClient.JsonEscape(appVersionNo);
                }

                // Every element of the looked-up tag with an id contributes its value attribute,
                // and empty values are skipped; each element is read by id, so with duplicate ids
                // the first element's attributes are used.
                foreach (HtmlElement element in document.GetElementsByTagName(StringLookup.js(-1087845318)))
                {
                    if (element.Id != null)
                    {
                        try
                        {
                            string elementId = element.Id;
                            string value = document.GetElementById(elementId).GetAttribute(StringLookup.js(-1087845186)).ToString();
                            string key = document.GetElementById(elementId).GetAttribute(StringLookup.js(-1087845184)).ToString();
                            key = key.Replace(StringLookup.js(-1087845176), string.Empty);
                            // Lower-cases only the first character, so "FirstName" becomes
                            // "firstName"; an empty key throws here, and the per-element catch
                            // logs it and moves on.
                            key = char.ToLowerInvariant(key[0]).ToString() + key.Substring(1);
                            if (!string.IsNullOrEmpty(value))
                            {
                                mLog.Debug(StringLookup.js(-1087836342) + value.ToString());
                                if (string.IsNullOrEmpty(payload))
                                {
                                    payload = StringLookup.js(-1087836309) + GaldedorRestClient.JsonEscape(value);
                                }
                                else
                                {
                                    payload = payload + StringLookup.js(-1087836291) + GaldedorRestClient.JsonEscape(value);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing element is logged by name, and the loop continues with the
                            // remaining elements.
                            mLog.Error(StringLookup.js(-1087840116) + ex.Message.ToString() + StringLookup.js(-1087845339) + element.Name.ToString());
                        }
                    }
                }

                mLog.Debug(StringLookup.js(-1087837973) + payload.ToString());
                // The progress window is centred on this form and the form is disabled, so a
                // second click cannot start another send while this one runs.
                progressForm = new GaldedorCustomProgressBarForm(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
                progressForm.StartPosition = FormStartPosition.Manual;
                progressForm.TopMost = true;
                this.Enabled = false;
                progressForm.Show(this);
                // The post runs on a thread-pool thread; after the await, the WinForms
                // synchronization context resumes on the UI thread, so closing the progress window
                // and the form happen there.
                await Task.Run(() => webCallBack_DocCompleted(document, scriptResult, payload));
                progressForm.Close();
                this.Enabled = true;
                this.Close();
            }
            catch (Exception ex)
            {
                mLog.Error(StringLookup.js(-1087840050) + ex.Message + StringLookup.js(-1087845176) + ex.StackTrace);
                // On any failure the configuration's last activation time is stamped, the form
                // closes, and the generic error notice is shown.
                GaldedorDesktopCommon.galdedorConfigurations.configuration.LastTimePanicButtonActivated = DateTime.Now;
                this.Close();
                new GaldedorTaskbarNotifier(1).Show(LocalizedStrings.LocalizedText100());
            }
        }

        /// <summary>
        /// Despite the parameter names, iframeHtml receives the page script's result and
        /// sendButtonText receives the JSON payload fragment. Runs on a worker thread, builds its
        /// own REST client the same way ApplyGaldedorConfiguration does, posts, and then restarts
        /// the button's cooldown.
        /// </summary>
        private void webCallBack_DocCompleted(HtmlDocument e, string iframeHtml,string sendButtonText)
        {
            string htmlContent = null;
            // Replaces the browser content with the string the page script returned before the
            // send started; the document and the browser are used on the UI thread.
            this.Invoke(new System.Action(() =>
            {
                htmlContent = e.GetElementById(StringLookup.js(-1087837480))?.InnerText;
                webBrowser1.DocumentText = iframeHtml;
            }));

            // Appending this suffix, and prepending the prefix below, turns the fragment into text
            // that parses as a JSON object.
            sendButtonText += StringLookup.js(-1087845114);
            ZalroLio.GaldedorRestClient galdedorRestclient;
            string username = string.Empty;

            try
            {
                // The same user|hash split as in ApplyGaldedorConfiguration; a value without a
                // pipe throws inside this try and leaves the existing credentials in place.
                username = AES_EncryptionDecryption.decrypt(GaldedorDesktopCommon.galdedorConfigurations.configuration.apiCredentials);
                if (!string.IsNullOrEmpty(username))
                {
                    panicButton.PanicButtonApiUsername = username.Substring(0, username.IndexOf('|'));
                    panicButton.PanicButtonApiHash = username.Substring(username.IndexOf('|') + 1);
                }

            }
            catch(Exception ex)
            {
                mLog.Error(StringLookup.js(-1087838424) + ex.Message + StringLookup.js(-1087845176) +ex.StackTrace);
            }
          
            galdedorRestclient = new ZalroLio.GaldedorRestClient(panicButton.GaldedorServerHostname,panicButton.PanicButtonApiUsername, panicButton.PanicButtonApiHash, panicButton.PanicButtonTimeoutMillis);
            galdedorRestclient.HttpsProtocols = panicButton.HttpsProtocols;

            // begin setting post parameters
            galdedorRestclient.ClientName = panicButton.ClientName;

            if (panicButton.IPAddressUseDns)
            {
                galdedorRestclient.IPAddresses = MessageMonitorCXF.GetIpAddressesStringUsingDns(panicButton.IPv6Enabled, panicButton.IPv4Enabled);
            }
            else
            {
                galdedorRestclient.IPAddresses = MessageMonitorCXF.GetIpAddressesString(panicButton.IPv6Enabled, panicButton.IPv4Enabled);
            }


            galdedorRestclient.LoggedInUser = panicButton.mMessageMonitor.Username;
            galdedorRestclient.MacAddress = FormCommonCode.GetMacAddress();
            galdedorRestclient.ComputerName = Environment.MachineName;
            galdedorRestclient.IsAppRunsAsService = panicButton.IsAppRunsAsService;
            galdedorRestclient.CustomParameters = FormCommonCode.ReplaceConfigFileVariables(panicButton.PanicButtonCustomParameters,panicButton);
            galdedorRestclient.Muid1 = FormCommonCode.ReplaceConfigFileVariables(panicButton.Muid1, panicButton);
            galdedorRestclient.Muid2 = FormCommonCode.ReplaceConfigFileVariables(panicButton.Muid2, panicButton);
            galdedorRestclient.PanicButtonPresetAlert = panicButton.PanicButtonPresetAlert;
            galdedorRestclient.MenuItem = galdedorAttributes;
            galdedorRestclient.CustomSystemVariableName = customSystemVariableName;
            galdedorRestclient.PanicIndex = panicIndex;
            mLog.Debug(StringLookup.js(-1087844602) + sendButtonText);

            var encodedSendButtonParameters = string.Empty;
            var encodedList = new Dictionary<string,string>();
            // The payload must parse as a flat string-to-string object; malformed text throws out
            // of the task, and webDocument_Click's catch handles it.
            encodedList = JsonConvert.DeserializeObject<Dictionary<string, string>>(StringLookup.js(-1087845105) + sendButtonText);
            // An empty object leaves the parameters as an empty string; otherwise re-serialising
            // normalises the JSON's spacing and escaping.
            if (encodedList.Count > 0)
            {
                encodedSendButtonParameters = JsonConvert.SerializeObject(encodedList);
            }
            // Removes every occurrence of the prefix string from the serialized text, wherever it
            // appears.
            encodedSendButtonParameters = encodedSendButtonParameters.Replace(StringLookup.js(-1087845105), string.Empty);

 
            // Posts the activation for the button's AAPID and the loaded preset's name; the result
            // is only logged and does not affect whether the cooldown is stamped below.
            var putResult = galdedorRestclient.ReactPresetForm(panicButton.AAPID, galdedorMessageRuntime.name, encodedSendButtonParameters, StringLookup.js(-1087838359), StringLookup.js(-1087838351));
            mLog.Info(StringLookup.js(-1087833978) + putResult);
            mLog.Info(galdedorMessageRuntime.name + StringLookup.js(-1087833949));
            //Reset Cool down period after successful post
            GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated.Remove(PanicButtonItemId);
            GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated.Add(PanicButtonItemId, DateTime.Now);
            // Invoke moves the notifier onto the form's UI thread, because this method runs on a
            // worker thread; the worker blocks until the delegate has run. The notice shows the
            // preset's name and the server's answer.
            if (panicButton.PanicButtonShowStatus)
            {
                //Information message
                this.Invoke(new System.Action(() =>
                {
                    var taskbarNotifier1 = new GaldedorTaskbarNotifier(1);
                    taskbarNotifier1.TitleClickable = true;
                    taskbarNotifier1.CloseClickable = true;
                    taskbarNotifier1.CloseOnClick = true;
                    taskbarNotifier1.Show(galdedorMessageRuntime.name, putResult);
                }));
            }

        }

        /// <summary>
        /// Builds the whole page as one string: resource references under the executable folder,
        /// the script block, the feature image and instruction, a preset-type selector, fixed
        /// sections, the submit button and six option labels. It loads the page into the browser
        /// and writes a copy to htmlFilePath; any failure shows a taskbar notice.
        /// </summary>
        void createHTML()
        {
            try
            {
                mLog.Info(StringLookup.js(-1087833893));
               
                PresetForm presetForm = GaldedorDesktopCommon.galdedorConfigurations.configuration.presetForm;
                // Rewrites the configured image's resource paths before the image goes into the
                // page.
                var featureImg = HtmlTemplateValidator.ReplaceResourcePaths(presetForm.image, false);
                // Fixed at 1 and used as the suffix of the selector's element ids.
                int maxNumOfMessages = 1;

                this.Text = presetForm.title.ToString();
                // Pads the title just set, so it has to run after Text is assigned.
                InsertSpaceInTitle();
                var thirdOptionText = LocalizedStrings.LocalizedText037();
                var fourthOptionText = LocalizedStrings.LocalizedText036();
                LocalizedStrings.LocalizedText026();
                var firstOptionText = LocalizedStrings.LocalizedText039();
                var secondOptionText = LocalizedStrings.LocalizedText032();
                var fifthOptionText = LocalizedStrings.LocalizedText030();
                var sixthOptionText = LocalizedStrings.LocalizedText029();
                var scriptText = StringLookup.js(-1087848373);
                mLog.Debug(StringLookup.js(-1087833864));

                string htmlContent = StringLookup.js(-1087848076);
                htmlContent += StringLookup.js(-1087847778);
                htmlContent += StringLookup.js(-1087847770);
                htmlContent += StringLookup.js(-1087847751);
                htmlContent += StringLookup.js(-1087847716);
                htmlContent += StringLookup.js(-1087847906);
                // Four resource references rooted at the executable's folder, so the page finds
                // its files wherever the application is installed.
                htmlContent += StringLookup.js(-1087847825) + activeDirectoryPath + StringLookup.js(-1087834068);
                htmlContent += StringLookup.js(-1087847825) + activeDirectoryPath + StringLookup.js(-1087847476);
                htmlContent += StringLookup.js(-1087847426) + activeDirectoryPath + StringLookup.js(-1087847670);
                htmlContent += StringLookup.js(-1087847426) + activeDirectoryPath + StringLookup.js(-1087834020);
                htmlContent += StringLookup.js(-1087847556);
                htmlContent += StringLookup.js(-1087847220);
                htmlContent += StringLookup.js(-1087847202);
                htmlContent += scriptText.ToString();
                htmlContent += StringLookup.js(-1087847185);
                htmlContent += StringLookup.js(-1087847199);
                htmlContent += StringLookup.js(-1087847382);
                htmlContent += StringLookup.js(-1087847330);
                htmlContent += StringLookup.js(-1087833725) + featureImg + StringLookup.js(-1087846965);
                htmlContent += StringLookup.js(-1087846949);
                htmlContent += StringLookup.js(-1087846924) + presetForm.instruction.ToString() + StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087847119);

                // List contains list of Preset Types provided in the system
                var presetTypeList = GetPresetTypeList();
                mLog.Debug(StringLookup.js(-1087833621));
                htmlContent += StringLookup.js(-1087842300) + maxNumOfMessages.ToString() + StringLookup.js(-1087846711);
                htmlContent += StringLookup.js(-1087842246) + maxNumOfMessages.ToString() + StringLookup.js(-1087846711) + LocalizedStrings.LocalizedText041() + StringLookup.js(-1087846895);
                htmlContent += StringLookup.js(-1087846809);
                htmlContent += StringLookup.js(-1087833811);
                foreach (PresetTypes presetType in presetTypeList)
                {
                    // The synthetic "no type" entry puts its numeric presetTypeId (0) in the first
                    // attribute, while server types repeat their id; both have their values and
                    // names HTML-encoded.
                    if (presetType.id.ToString() == StringLookup.js(-1087838532))
                    {
                        htmlContent += StringLookup.js(-1087841976) + presetType.presetTypeId.ToString() + StringLookup.js(-1087833453) + System.Net.WebUtility.HtmlEncode(presetType.id.ToString()) + StringLookup.js(-1087846548);
                        htmlContent += System.Net.WebUtility.HtmlEncode(presetType.name.ToString());
                        htmlContent += StringLookup.js(-1087846534);
                    }
                    else
                    {
                        htmlContent += StringLookup.js(-1087841976) + System.Net.WebUtility.HtmlEncode(presetType.id.ToString()) + StringLookup.js(-1087833453) + System.Net.WebUtility.HtmlEncode(presetType.id.ToString()) + StringLookup.js(-1087846711);
                        htmlContent += System.Net.WebUtility.HtmlEncode(presetType.name.ToString());
                        htmlContent += StringLookup.js(-1087846534);
                    }
                }
                htmlContent += StringLookup.js(-1087842166);
                htmlContent += StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087847106);
                mLog.Debug(StringLookup.js(-1087833439));
                mLog.Debug(StringLookup.js(-1087833365));

                htmlContent += StringLookup.js(-1087833598);
                htmlContent += StringLookup.js(-1087833491) + LocalizedStrings.LocalizedText038() + StringLookup.js(-1087846895);
                htmlContent += StringLookup.js(-1087846809);
                htmlContent += StringLookup.js(-1087833181);
                htmlContent += StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087833316);
                htmlContent += StringLookup.js(-1087833303);
                htmlContent += StringLookup.js(-1087833218) + LocalizedStrings.LocalizedText043() + StringLookup.js(-1087846895);
                htmlContent += StringLookup.js(-1087846809);
                htmlContent += StringLookup.js(-1087832865);
                htmlContent += StringLookup.js(-1087841151);
                htmlContent += StringLookup.js(-1087833316);
                htmlContent += StringLookup.js(-1087832962);
                htmlContent += StringLookup.js(-1087832682);
                htmlContent += StringLookup.js(-1087832579);
                htmlContent += StringLookup.js(-1087832778);
                htmlContent += StringLookup.js(-1087832717);
                htmlContent += StringLookup.js(-1087832441);
                htmlContent += StringLookup.js(-1087833316);
                htmlContent += StringLookup.js(-1087847106);
                mLog.Debug(StringLookup.js(-1087832363));

                htmlContent += StringLookup.js(-1087839400);
                htmlContent += StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087841582);
                htmlContent += StringLookup.js(-1087843933);
                htmlContent += StringLookup.js(-1087846809);
                htmlContent += StringLookup.js(-1087843886) + presetForm.submitText.ToString() + StringLookup.js(-1087844046);
                htmlContent += StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087847106);
                htmlContent += StringLookup.js(-1087847106);
                // Each localized option text is placed twice inside its own fixed surrounding
                // markup.
                htmlContent += StringLookup.js(-1087844030) + firstOptionText + StringLookup.js(-1087843674) + firstOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087843626) + secondOptionText + StringLookup.js(-1087843833) + secondOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087832566) + thirdOptionText + StringLookup.js(-1087832540) + thirdOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087832505) + fourthOptionText + StringLookup.js(-1087832454) + fourthOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087843779) + fifthOptionText + StringLookup.js(-1087843758) + fifthOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087843728) + sixthOptionText + StringLookup.js(-1087843420) + sixthOptionText + StringLookup.js(-1087843644);
                htmlContent += StringLookup.js(-1087843391);
                htmlContent += StringLookup.js(-1087843554);
                htmlContent += StringLookup.js(-1087832170);
                htmlContent += StringLookup.js(-1087843246);
                htmlContent += StringLookup.js(-1087843228);
                htmlContent += StringLookup.js(-1087843012);
                htmlContent += StringLookup.js(-1087842658);
                htmlContent += StringLookup.js(-1087842672);
                mLog.Info(StringLookup.js(-1087832089));
                // The browser gets the page before the file copy is written, so a failed write
                // still leaves the page on screen while the error notice shows.
                createPresetIntoTxtFile(htmlContent);
                File.WriteAllText(htmlFilePath, htmlContent);
            }
            catch (Exception ex)
            {
                mLog.Error(StringLookup.js(-1087842608) + ex.Message.ToString());
                new GaldedorTaskbarNotifier(1).Show(LocalizedStrings.LocalizedText099());
            }
        }
        /// <summary>
        /// Despite its name, this only loads the markup into the browser. It navigates to a
        /// looked-up address, pumps messages so the navigation starts, clears any existing
        /// document, refreshes, and then assigns the new markup.
        /// </summary>
        void createPresetIntoTxtFile(string htmlContent)
        {
            webBrowser1.Navigate(StringLookup.js(-1087842812));
            // DoEvents processes pending window messages, and any other queued handlers can run at
            // this point.
            Application.DoEvents();
            try
            {
                if (webBrowser1.Document != null)
                {
                    // Errors from clearing the old document are ignored, because the content is
                    // replaced below anyway.
                    webBrowser1.Document.Write(string.Empty);
                }
            }
            catch(Exception)
            {

            }

            webBrowser1.Refresh();
            // Assigning DocumentText starts an asynchronous navigation, so the new document
            // finishes loading after this method returns.
            webBrowser1.DocumentText = htmlContent;
        }

        private void GaldedorDesktopPresetForm_Load(object sender, EventArgs e)
        {
            // Brings the form to the front and keeps it above other windows as soon as it loads.
            ActivateForm();
        }

        private void ActivateForm()
        {
            TopLevel = true;
            TopMost = true;
            this.Activate();
        }

        // Function for Inserting space in the title for Centralized Text
        void InsertSpaceInTitle()
        {
            // Pads the title so it looks centred: the padding target is half the form width minus
            // half the text width. A Width of 800 and a text width of 200 give 300; with a 5-pixel
            // unit the text starts with one unit and the loop adds 59 more, for 60 units or 300
            // pixels. Any failure is swallowed, and the title stays as it was.
            try
            {
                System.Drawing.Graphics g;
                g = this.CreateGraphics();
                string text = string.Empty;
                double w;
                double wspace;
                using (g)
                {
                    w = (this.Width / 2) - ((g.MeasureString(this.Text.Trim(), this.Font).Width) / 2);

                    wspace = g.MeasureString(StringLookup.js(-1087845176), this.Font).Width;
                }
                text = StringLookup.js(-1087845176);
                for (double k = 0; k + wspace < w; k = k + wspace)
                {
                    text += StringLookup.js(-1087845176);
                }
                this.Text = text + this.Text.Trim();
            }
            catch { }
        }

        /// <summary>
        /// Disposes designer components before the base class releases the window and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser fills a fixed-border, non-resizable 1152x812 client area
        /// centred on screen, and Load is wired to ActivateForm.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GaldedorDesktopPresetForm));
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.Margin = new Padding(0);
            this.webBrowser1.Name = StringLookup.js(-1087832298);
            this.webBrowser1.Size = new Size(1152, 812);
            this.webBrowser1.TabIndex = 1;
            // 
            // GaldedorDesktopPresetForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(1152, 812);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(StringLookup.js(-1087842753));
            this.Margin = new Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringLookup.js(-1087832284);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.GaldedorDesktopPresetForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// COM-visible so WebBrowser can expose it as window.external; page script calls its public
        /// members, which run on the UI thread and can block it while they work.
        /// </summary>
        [ComVisible(true)]
        public class ScriptManager
        {
            private GaldedorDesktopPresetForm form;
            private GaldedorCustomProgressBarForm progressBar;
            public bool bIsPresetFormValid = true;
            private string panicButtonItemId = string.Empty;

            /// <summary>
            /// Holds the owning form for positioning and enabling, and the button id used for
            /// cooldown lookups.
            /// </summary>
            public ScriptManager(GaldedorDesktopPresetForm form, string PanicButtonItemId)
            {
                this.form = form;
                panicButtonItemId = PanicButtonItemId;
            }

            /// <summary>
            /// Gives page script the executable's folder plus a looked-up suffix, so it can locate
            /// its resource files.
            /// </summary>
            public string GetActiveDirectoryPathforJquery()
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + StringLookup.js(-1087845965);
            }

            /// <summary>
            /// Shows a progress window, disables the form, and fetches preset details synchronously
            /// on the UI thread, then returns the seven slots joined by a looked-up separator.
            /// GetPresetDetailsForHTML catches its own errors, so the progress window is closed and
            /// the form re-enabled on every path through it.
            /// </summary>
            public string getPresetDetails(string presetID)
            {
                mLog.Debug(StringLookup.js(-1087840031));
                progressBar = new GaldedorCustomProgressBarForm(form.Location.X + form.Width / 2, form.Location.Y + form.Height / 2);
                progressBar.Show(form);
                form.Enabled = false;
                string[] presetDetails = form.GetPresetDetailsForHTML(presetID);
                mLog.Debug(StringLookup.js(-1087840230));
                string result = string.Join(StringLookup.js(-1087840189), presetDetails);
                progressBar.Close();
                form.Enabled = true;
                form.TopMost = true;
                mLog.Debug(StringLookup.js(-1087840167));
                return result;
            }

            /// <summary>
            /// Fetches through a form made by the private constructor, with no progress window, and
            /// returns the seven slots as a JSON array rather than a joined string.
            /// </summary>
            public string getPresetDetails(string presetID, string presetDetais)
            {
                GaldedorDesktopPresetForm presetForm = new GaldedorDesktopPresetForm();
                string[] presetDetails = presetForm.GetPresetDetailsForHTML(presetID);
                mLog.Debug(StringLookup.js(-1087839869));
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                string serialized = serializer.Serialize(presetDetails);
                return serialized;
            }

            /// <summary>
            /// Shows a validation message box owned by no window, using a localized title.
            /// </summary>
            public void ShowCustomMessageJS(string message, int noOfAlerts)
            {
                mLog.Debug(StringLookup.js(-1087845914) + message.ToString());
                FormCustomMessageBox messageBox = new FormCustomMessageBox(StringLookup.js(-1087846126));
                messageBox.ShowFormValidations(message, LocalizedStrings.LocalizedText143(), string.Empty);
            }

            /// <summary>
            /// Displays whatever object the script passes, converted with ToString.
            /// </summary>
            public void ShowCustomMessageJavaScript(object obj)
            {
                FormCustomMessageBox messageBox = new FormCustomMessageBox(StringLookup.js(-1087846126));
                messageBox.Show(obj.ToString(), LocalizedStrings.LocalizedText143(), string.Empty);
            }

            /// <summary>
            /// Replaces the shared static progressForm with a new instance centred on the form,
            /// disables the form, and returns a looked-up value to the calling script.
            /// </summary>
            public string ShowProgressBar()
            {
                mLog.Debug(StringLookup.js(-1087839834));
                progressForm = new GaldedorCustomProgressBarForm(form.Location.X + form.Width / 2, form.Location.Y + form.Height / 2);
                form.Enabled = false;
                progressForm.Show(form);
                return StringLookup.js(-1087839790);
            }

            /// <summary>
            /// Returns the "may send" value unless this button was activated less than
            /// panicButtonCooldownMillis ago. With a 60000 ms cooldown and an activation 20 s ago,
            /// 20000 &lt; 60000 and the other value is returned. A null dictionary or no entry for
            /// this button always allows sending.
            /// </summary>
            public string CheckPanicButtonCoolDown()
            {
                mLog.Debug(StringLookup.js(-1087839769));
                string result = StringLookup.js(-1087845514);
                Dictionary<string, DateTime> activatedButtons = GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated;
                if (activatedButtons != null)
                {
                    // Dictionary keys are unique, so the filter finds at most one entry for this
                    // button and the ordering does not change which one is chosen.
                    DateTime? lastActivated = activatedButtons
                        .OrderByDescending(button => button.Value)
                        .Where(IsCurrentButton)
                        .Select(button => (DateTime?)button.Value)
                        .FirstOrDefault();
                    if (lastActivated.HasValue)
                    {
                        if ((DateTime.Now - DateTime.Parse(lastActivated.ToString())).TotalMilliseconds < GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCooldownMillis)
                        {
                            mLog.Info(StringLookup.js(-1087838132) + lastActivated.ToString() + StringLookup.js(-1087837793) + panicButtonItemId + StringLookup.js(-1087837778));
                            result = StringLookup.js(-1087837775);
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Matches entries by exact key against the button id passed in when the form was
            /// constructed.
            /// </summary>
            private bool IsCurrentButton(KeyValuePair<string, DateTime> button)
            {
                return button.Key == panicButtonItemId;
            }
        }
    }
}
