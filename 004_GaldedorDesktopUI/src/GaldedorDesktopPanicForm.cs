/*
 * Shows a configured panic form as HTML in an embedded browser, collects what the user enters and
 * sends it as an alert to the notification server. The constructor looks up the form's
 * configuration by id, sizes the window from the field count and the instruction text, and hooks a
 * click handler on the loaded page. Each click runs ActiveDocument_Click, which reads every input,
 * textarea and select into a field dictionary and a JSON fragment. It then shows a progress form
 * and runs AlertNotificationCall on a worker thread. That call records the send time per button
 * item id, and the page's script reads that time back through ScriptManager to enforce the
 * cooldown.
 */
using Galdedor.Core;
using BrineFen;
using log4net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using ZalroLio;
using System;
using System.Web;
using System.Runtime.InteropServices;
using System.Reflection;
using Newtonsoft.Json;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Linq;

namespace Galdedor.DesktopUI
{
    public partial class GaldedorDesktopPanicForm : Form
    {
        /// <summary>
        /// Folder under the machine-wide application data directory, kept with a trailing backslash
        /// so a file name can be appended directly.
        /// </summary>
        private static string productDataDirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Galdedor\Client\Panic Button\";
        // To handle subform
        private static GaldedorCustomProgressBarForm f3 = new GaldedorCustomProgressBarForm();

        /// <summary>
        /// Button settings that supply the server host, timeout, identity options and custom
        /// parameters used when the alert is sent; the credential fields are overwritten from the
        /// decrypted configuration before each send.
        /// </summary>
        private PanicButton pPanicButton;

        /// <summary>
        /// Passed to the server as the alert message in AlertNotificationCall and written to the
        /// log after the response.
        /// </summary>
        private string alertMessage = string.Empty;

        /// <summary>
        /// Sent as the client's menu item; pPanicMenuOrIndex goes both to FullFormateAlertMessage
        /// and to the client's panic index.
        /// </summary>
        private string menuItemText = string.Empty;
        private int pPanicMenuOrIndex;

        /// <summary>
        /// One logger shared by every instance, and also used by the nested ScriptManager.
        /// </summary>
        private readonly static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private bool IsLockScreenForm = false;
        private bool IsLogonScreenForm = false;
        private string exePath = string.Empty;
        /// <summary>
        /// Holds the user display name (set in the constructor), not a button id; it fills any
        /// urlParams field the user left empty.
        /// </summary>
        private string PanicButtonId = string.Empty;
        private string strPanicButtonItemId = string.Empty;
        /// <summary>
        /// Sent to the server as the custom system variable name.
        /// </summary>
        private string CustomVariableName = "Value";
        /// <summary>
        /// Key into dictPanicButtonsActivated; AlertNotificationCall stamps it and ScriptManager
        /// checks it for the cooldown.
        /// </summary>
        private string PanicButtonItemId = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private WebBrowser browser;

        // Constructor :) 
        public GaldedorDesktopPanicForm(int pPanicFormID, PanicButton pPanicButton, bool IsLockScreen = false, bool IsLogonScreen = false, String PanicButtonItemId = "")
        {
            log.Info("IsLockScreen:" + IsLockScreen.ToString());

            log.Info("panicFormID:" + pPanicFormID.ToString());

            try
            {
                // Must run first, because it creates the browser control that every later step
                // configures.
                InitializeComponent();

                this.strPanicButtonItemId = GaldedorDesktopCommon.GetUserDisplayName();

                exePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                log.Info("exePath:" + exePath);

                // Shared, process-wide configuration; the same object holds the cooldown
                // dictionary updated after each send.
                GaldedorConfigurations configs = GaldedorDesktopCommon.galdedorConfigurations;

                this.IsLockScreenForm = IsLockScreen;
                this.IsLogonScreenForm = IsLogonScreen;
                //Here PanicButtonItemId, this items will be used from frontend to use actual PanicButtonItemId
                this.PanicButtonItemId = PanicButtonItemId;

                try
                {
                    // FirstOrDefault gives null for an unknown id, so the next line throws; the
                    // inner catch logs it and the window keeps its designer size.
                    PanicForm configpanicForm = configs.configuration.panicForms
                        .Where(pf => pf._id == pPanicFormID)
                        .FirstOrDefault();
                    string instruction = configpanicForm.instruction.ToString();

                    int fieldsCount = configpanicForm.fields.Count();
                    // Date/Time fields are counted apart because they get a shorter row height
                    // below.
                    int fieldsCount2 = configpanicForm.fields.Where(x => x.field != "Date/Time").Count();
                    int height = this.Height;
                    if (fieldsCount < 7)
                    {
                        // Example: 4 fields, 2 of them Date/Time, gives 150 + 120*2 + 70*2 + 150 =
                        // 680. Forms with 7 or more fields keep the current height.
                        height = 150 + (120 * fieldsCount2) + (70 * Math.Abs(fieldsCount - fieldsCount2)) + 150;
                    }
                    // A 1x1 bitmap gives a Graphics object for measuring text without drawing on
                    // the window.
                    Bitmap measureBitmap = new Bitmap(1, 1);
                    Graphics g = Graphics.FromImage(
                                measureBitmap);

                    try
                    {
                        SizeF dimensions;
                        using (Font measureFont = new Font("Open Sans", 18f, FontStyle.Regular, GraphicsUnit.Pixel))
                            dimensions = g.MeasureString(instruction, measureFont);

                        // Example: instruction measuring 300 px makes the width 900, then the
                        // height becomes 680 + 900/50 = 698. Text 500 px or wider keeps the
                        // designer width, and text 2000 px or wider also keeps the designer
                        // height.
                        if (dimensions.Width < 500) { this.Width = (int)dimensions.Width + 600; }

                        if (dimensions.Width < 2000) { this.Height = height + (this.Width / 50); }
                    }
                    finally
                    {
                        // Disposed in finally so the Graphics and bitmap are released even when
                        // measuring throws.
                        if (g != null)
                            ((IDisposable)g).Dispose();
                        measureBitmap.Dispose();
                    }

                }
                catch (Exception e)
                {
                    log.Error("Error in Resolution:" + e.Message.ToString() + ":" + e.StackTrace.ToString());
                }
                
                this.pPanicButton = pPanicButton;
                // Exposes ScriptManager to the page script, which calls its methods for messages
                // and the cooldown check; it gets the same item id used as the cooldown key.
                this.browser.ObjectForScripting = new ScriptManager(this, PanicButtonItemId);
                this.browser.ScriptErrorsSuppressed = true;
                this.browser.IsWebBrowserContextMenuEnabled = false;

                // Builds the page from the configuration and the lock and logon flags and loads it
                // into the browser.
                ConstructAndShowForm(configs, pPanicFormID, IsLockScreen, IsLogonScreen);

                // Pumps window messages until the page has a body, because attaching the Click
                // handler below needs a loaded document.
                while (browser.Document.Body == null)
                    Application.DoEvents();

                var clientHeight = browser.Document.Body.ScrollRectangle.Width;
                AccessibleDescription = LocalizedStrings.LocalizedText022();
                AccessibleName = LocalizedStrings.LocalizedText023();

                // On the lock screen the form fills the screen and cannot be restored to a smaller
                // size by the user.
                if (IsLockScreen)
                {
                    MaximizeBox = false;
                    WindowState = System.Windows.Forms.FormWindowState.Maximized;
                }

                log.Debug("this.height:" + this.Height + ",this.Width:" + this.Width);

                // Every click anywhere on the page runs the handler, which decides by the clicked
                // element what to do. The generated page may still replace the document above once
                // it loads, so the handler is attached again to each document that completes.
                browser.Document.Click += ActiveDocument_Click;
                FormCommonCode.AttachClickToEachDocument(browser, ActiveDocument_Click);

            }
            catch (Exception e)
            {
                log.Error("Constructor:" + e.Message + e.StackTrace);
                GaldedorTaskbarNotifier notifier = new GaldedorTaskbarNotifier(1);
                notifier.Show(LocalizedStrings.LocalizedText099());
            }

            log.Info("Return from Initilize");
        }

        /// <summary>
        /// Parses with the current culture; null or empty text returns false without attempting a
        /// parse.
        /// </summary>
        public bool IsDateTime(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            DateTime tempDate;

            return DateTime.TryParse(text, out tempDate);
        }

        /// <summary>
        /// async void because it is an event handler; exceptions are caught below, so none escape
        /// to the message loop.
        /// </summary>
        private async void ActiveDocument_Click(object d, HtmlElementEventArgs e)
        {
            string responseMessage = string.Empty;
            string strDateTime = string.Empty;

            try
            {
                // The page's validation script returns a string that becomes the alert message
                // unless FullFormateAlertMessage returns a non-empty replacement.
                responseMessage = browser.Document.InvokeScript("ValidateOnSubmitForm", new Object[] { "" }) as string;

                log.Debug("ValidateOnSubmitForm Status:" + responseMessage);

                HtmlDocument mformhtmldoc = (HtmlDocument)d;
                if (mformhtmldoc == null)
                {
                    log.Error("Parsing HTML to Doc has been failed.");
                    return;
                }

                // The value is only logged; if the page has no EnableCooldown element this throws
                // and the outer catch closes the form with an error notice.
                var SelectedID = mformhtmldoc.GetElementById("EnableCooldown").GetAttribute("value").ToString();
                if (SelectedID != string.Empty)
                {
                    log.Debug("EnableCooldown value = " + SelectedID + " DateTime is " + DateTime.Now.ToString());
                }

                // This check runs before the submit check, so while the button reads Cancel any
                // click on the page closes the form.
                if (mformhtmldoc.GetElementById("bButton").InnerHtml == "Cancel")
                {
                    this.Close();
                    return;
                }
                // Only a click that leaves focus on the submit control sends anything; other
                // clicks fall through and do nothing.
                if (mformhtmldoc.ActiveElement.Id == "messageLogSubmit")
                {
                    // A container value of exactly "[null]" means there is nothing to send, so the
                    // form is re-enabled and the handler stops.
                    if (!(mformhtmldoc.GetElementById("jsonContainer").GetAttribute("value").ToString() != "[null]"))
                    {
                        this.Enabled = true;
                        return;
                    }

                    // Maps normalized placeholder names to values for FullFormateAlertMessage; Add
                    // throws on a duplicate name, and the per-element catch then logs it and skips
                    // that element.
                    var fieldDetail = new Dictionary<string, string>();

                    foreach (HtmlElement element in mformhtmldoc.GetElementsByTagName("input"))
                    {
                        // Elements without an id cannot be read through GetElementById, so they
                        // are skipped.
                        if (element.Id == null)
                            continue;
                        try
                        {
                            string elementtext = mformhtmldoc.GetElementById(element.Id).GetAttribute("value").Trim().ToString();

                            // Replaces a run of spaces or tabs at the start of the text or after a
                            // newline with a single space.
                            elementtext = Regex.Replace(elementtext, "(?:(?<=^)|(?<=\n))[ \t]+(?=$|[^ \t])", " ");

                            string fieldName = mformhtmldoc.GetElementById(element.Id).GetAttribute("placeholder").ToString();
                            // Placeholders become camel-case keys, for example "Suggested Date"
                            // becomes "suggestedDate". An empty placeholder throws on
                            // fieldName[0], and that element is logged and skipped.
                            fieldName = fieldName.Replace(" ", "");

                            char s = char.ToLowerInvariant(fieldName[0]);
                            fieldName = s + fieldName.Substring(1);

                            // An empty urlParams field is filled with the user display name.
                            if (fieldName.ToLower() == "urlparams" && elementtext == string.Empty)
                            {
                                elementtext = strPanicButtonItemId;
                            }

                            #region Checks date time  in from designer

                            // The dictionary gets the raw text under the original key, before any
                            // date conversion or rename below.
                            fieldDetail.Add(fieldName, elementtext);
                            if (fieldName.ToLower().Contains("suggesteddate"))
                            {
                                log.Info("Parameter coverted to unixtime:Key=" + fieldName + ",Value=" + elementtext);
                                // Date fields are parsed using the culture, converted to UTC and
                                // sent as a Unix time number instead of the typed text.
                                DateTime dtime = FormCommonCode.ConvertDateTimeAsPerCulture(elementtext);

                                long unixtime = GaldedorDesktopCommon.ConvertToUnixTime(dtime.ToUniversalTime(), true);
                                // The comparison is case-sensitive, so only a placeholder that
                                // normalizes to exactly this lowercase form is renamed.
                                if (fieldName == "suggesteddatetime") 
                                { 
                                    fieldName = "suggesteddate"; 
                                }

                                if (string.IsNullOrEmpty(strDateTime))
                                {
                                    // Each pair is written as name, a quote, and the escaped
                                    // value, and pairs are joined with commas; the closing brace
                                    // is added after all fields, and a looked-up prefix completes
                                    // the text before parsing.
                                    strDateTime = fieldName + "\"" + GaldedorRestClient.JsonEscape(unixtime.ToString());

                                }
                                else
                                {
                                    strDateTime = strDateTime + "," + fieldName + "\"" + GaldedorRestClient.JsonEscape(unixtime.ToString());
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(strDateTime))
                                {
                                    strDateTime = fieldName + "\"" + GaldedorRestClient.JsonEscape(elementtext.ToString());

                                }
                                else
                                {
                                    strDateTime = strDateTime + "," + fieldName + "\"" + GaldedorRestClient.JsonEscape(elementtext.ToString());

                                }
                            }
                            #endregion Checks date time  in from designer

                        }
                        catch (Exception ex)
                        {
                            log.Error("Error Elemrnt Name:" + ex.Message.ToString() + "name:" + element.Name.ToString());
                        }
                    }

                    //////////////Getting values from textarea elements
                    foreach (HtmlElement element in mformhtmldoc.GetElementsByTagName("textarea"))
                    {
                        if (element.Id == null)
                            continue;

                        try
                        {
                            var text = mformhtmldoc.GetElementById(element.Id).GetAttribute("value").ToString();
                            // Textarea values are only trimmed, with no whitespace collapsing and
                            // no date handling.
                            text = text.TrimStart().TrimEnd().ToString();
                            string fieldName = mformhtmldoc.GetElementById(element.Id).GetAttribute("placeholder").ToString();
                            fieldName = fieldName.Replace(" ", "");

                            char s = char.ToLowerInvariant(fieldName[0]);
                            fieldName = s + fieldName.Substring(1);

                            if (fieldName.ToLower() == "urlparams" && text == string.Empty)
                            {
                                text = strPanicButtonItemId;
                            }

                            fieldDetail.Add(fieldName, text);
                            if (string.IsNullOrEmpty(strDateTime))
                            {
                                strDateTime = fieldName + "\"" + GaldedorRestClient.JsonEscape(text.ToString());

                            }
                            else
                            {
                                strDateTime = strDateTime + "," + fieldName + "\"" + GaldedorRestClient.JsonEscape(text.ToString());

                            }

                        }
                        catch (Exception ex)
                        {
                            log.Error("Error Elemrnt Name:" + ex.Message.ToString() + "name:" + element.Name.ToString());
                        }
                    }

                    //////////////Getting values from select elements
                    foreach (HtmlElement element in mformhtmldoc.GetElementsByTagName("select"))
                    {
                        if (element.Id == null)
                            continue;

                        try
                        {
                            var fieldValueToSend = string.Empty;

                            var fieldValueSelected = mformhtmldoc.GetElementById(element.Id).GetAttribute("value").ToString();

                            // A select adds two entries: its raw value under the element id, and
                            // the display text of the selected options under the placeholder name.
                            fieldDetail.Add(element.Id, fieldValueSelected);

                            var fieldName = mformhtmldoc.GetElementById(element.Id).GetAttribute("placeholder").ToString();

                            fieldName = fieldName.Replace(" ", "");

                            char s = char.ToLowerInvariant(fieldName[0]);
                            fieldName = s + fieldName.Substring(1);

                            foreach (HtmlElement dc in mformhtmldoc.GetElementById(element.Id).Children)
                            {
                                // An option counts as selected when its selected property reads
                                // as anything other than "undefined" or false; texts are joined
                                // with commas, for example "A,B".
                                if (dc.GetAttribute("selected").ToString() != "undefined" && !string.Equals(dc.GetAttribute("selected").ToString(), "false", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (fieldValueToSend != string.Empty)
                                    {
                                        fieldValueToSend = fieldValueToSend + "," + dc.GetAttribute("text").ToString();
                                    }
                                    else
                                    {
                                        fieldValueToSend = dc.GetAttribute("text").ToString();
                                    }
                                }
                            }

                            if (fieldName.ToLower() == "urlparams" && fieldValueToSend == string.Empty)
                            {
                                fieldValueToSend = strPanicButtonItemId;
                            }

                            fieldDetail.Add(fieldName, fieldValueToSend);

                            if (string.IsNullOrEmpty(strDateTime))
                            {
                                strDateTime = fieldName + "\"" + GaldedorRestClient.JsonEscape(fieldValueToSend);

                            }
                            else
                            {
                                strDateTime = strDateTime + "," + fieldName + "\"" + GaldedorRestClient.JsonEscape(fieldValueToSend);

                            }

                        }
                        catch (Exception ex)
                        {
                            log.Error("Error Elemrnt Name:" + ex.Message.ToString() + "name:" + element.Name.ToString());
                        }
                    }

                    // Receives the configuration, panic index and collected fields; an empty
                    // result keeps the validation script's message.
                    string strUpdatedResponseMessage = FullFormateAlertMessage(GaldedorDesktopCommon.galdedorConfigurations, pPanicMenuOrIndex, fieldDetail);

                    if (!string.IsNullOrEmpty(strUpdatedResponseMessage))
                    {
                        responseMessage = strUpdatedResponseMessage;
                    }

                    // Closes the JSON text; the opening part is prepended in
                    // AlertNotificationCall.
                    strDateTime = strDateTime + "}";

                    log.Debug("strDateTime:" + strDateTime.ToString());

                    Point location = this.Location;

                    // Replaces the shared progress form with one given the point at this form's
                    // centre; for example location (100,50) and size 900x698 give (550,399).
                    f3 = new GaldedorCustomProgressBarForm(
                             location.X + this.Width / 2,
                             location.Y + this.Height / 2
                         );

                    f3.StartPosition = FormStartPosition.Manual;

                    f3.TopMost = true;
                    // Disabling the form stops a second submit while the send is running.
                    this.Enabled = false;
                    f3.Show(this);

                    // The send runs on a worker thread so the progress form keeps painting; the
                    // await resumes on the UI thread, where closing the forms is allowed.
                    await Task.Run(() =>
                    {
                        AlertNotificationCall(mformhtmldoc, responseMessage, strDateTime);
                    });

                    f3.Close();
                    this.Enabled = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                log.Error("ActiveDocument_Click :" + ex.Message + " " + ex.StackTrace);
                // A failure still sets the last activation time in the configuration before the
                // form closes and the error notice is shown.
                Galdedor.Core.GaldedorDesktopCommon.galdedorConfigurations.configuration.LastTimePanicButtonActivated = DateTime.Now;
                this.Close();

                GaldedorTaskbarNotifier notifier = new GaldedorTaskbarNotifier(1);
                notifier.Show(LocalizedStrings.LocalizedText098());
            }
        }

        private void AlertNotificationCall(HtmlDocument mformhtmldoc, string responseMessage, string strDateTime)
        {
            // Replaces the form page with the response message while the alert is sent.
            this.Invoke(new Action(() => { this.browser.DocumentText = responseMessage; }));

            string decryptedCredentials = string.Empty;

            try
            {
                decryptedCredentials = AES_EncryptionDecryption.decrypt(GaldedorDesktopCommon.galdedorConfigurations.configuration.apiCredentials);
                if (!string.IsNullOrEmpty(decryptedCredentials))
                {
                    // Credentials are stored as username and hash split at the first '|':
                    // "user|hash" gives "user" and "hash". Without a '|' Substring throws, the
                    // catch logs it, and the previous values stay.
                    pPanicButton.PanicButtonApiUsername = decryptedCredentials.Substring(0, decryptedCredentials.IndexOf('|'));
                    pPanicButton.PanicButtonApiHash = decryptedCredentials.Substring(decryptedCredentials.IndexOf('|') + 1);
                }
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.js(-1087837469) + ex.Message + " " + ex.StackTrace);
            }

            try
            {
                decryptedCredentials = AES_EncryptionDecryption.decrypt(GaldedorDesktopCommon.galdedorConfigurations.configuration.apiCredentials);
                if (!string.IsNullOrEmpty(decryptedCredentials))
                {
                    pPanicButton.PanicButtonApiUsername = decryptedCredentials.Substring(0, decryptedCredentials.IndexOf('|'));
                    pPanicButton.PanicButtonApiHash = decryptedCredentials.Substring(decryptedCredentials.IndexOf('|') + 1);
                }
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.js(-1087837469) + ex.Message + " " + ex.StackTrace);
            }

            // The client is built from the button's server host, the credentials set above and the
            // button's timeout.
            GaldedorRestClient client = new GaldedorRestClient(pPanicButton.GaldedorServerHostname, pPanicButton.PanicButtonApiUsername, pPanicButton.PanicButtonApiHash, pPanicButton.PanicButtonTimeoutMillis);
            client.HttpsProtocols = pPanicButton.HttpsProtocols;
            client.ClientName = pPanicButton.ClientName;
            // Addresses are looked up through DNS or taken from local interfaces, filtered by the
            // IPv4 and IPv6 flags.
            if (pPanicButton.IPAddressUseDns)
            {
                client.IPAddresses = MessageMonitorCXF.GetIpAddressesStringUsingDns(pPanicButton.IPv6Enabled, pPanicButton.IPv4Enabled);
            }
            else
            {
                client.IPAddresses = MessageMonitorCXF.GetIpAddressesString(pPanicButton.IPv6Enabled, pPanicButton.IPv4Enabled);
            }
            client.LoggedInUser = pPanicButton.mMessageMonitor.Username;
            client.MacAddress = FormCommonCode.GetMacAddress();
            client.ComputerName = Environment.MachineName;
            client.IsAppRunsAsService = pPanicButton.IsAppRunsAsService;
            // Custom parameters and both Muid values have configuration variables replaced using
            // this button's settings before sending.
            client.CustomParameters = FormCommonCode.ReplaceConfigFileVariables(pPanicButton.PanicButtonCustomParameters, pPanicButton);
            client.Muid1 = FormCommonCode.ReplaceConfigFileVariables(pPanicButton.Muid1, pPanicButton);
            client.Muid2 = FormCommonCode.ReplaceConfigFileVariables(pPanicButton.Muid2, pPanicButton);
            client.PanicButtonPresetAlert = pPanicButton.PanicButtonPresetAlert;
            client.MenuItem = menuItemText;
            client.CustomSystemVariableName = CustomVariableName;
            client.PanicIndex = pPanicMenuOrIndex;

            log.Debug(StringLookup.js(-1087837659) + strDateTime);

            string jsonParams = string.Empty;
            Dictionary<string, string> paramDictionary = new Dictionary<string, string>();
            // Prepending the looked-up prefix makes the fragment a full JSON object, which is
            // parsed into a string dictionary and serialized again so each value ends up properly
            // quoted.
            paramDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(StringLookup.js(-1087845105) + strDateTime);
            // An empty dictionary leaves jsonParams empty, so no parameter JSON is sent.
            if (paramDictionary.Count > 0)
            {
                jsonParams = JsonConvert.SerializeObject(paramDictionary);
            }
            // Removes the prefix text wherever it appears in the serialized output.
            jsonParams = jsonParams.Replace(StringLookup.js(-1087845105), string.Empty);

            string response = string.Empty;
            // Sends the alert for the button's AAPID with the message and field JSON, and returns
            // the server's response text for logging.
            response = client.React(pPanicButton.AAPID, alertMessage, jsonParams);

            log.Info(StringLookup.js(-1087837624) + response);
            log.Info(alertMessage + StringLookup.js(-1087837591));

            // Remove comes before Add so a repeat send updates the time instead of throwing on a
            // duplicate key; CheckPanicButtonCoolDown reads this time.
            GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated.Remove(PanicButtonItemId);
            GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated.Add(PanicButtonItemId, DateTime.Now);

            if (pPanicButton.PanicButtonShowStatus)
            {
                this.Invoke(new Action(() => { new GaldedorTaskbarNotifier(1).Show(menuItemText, response); }));
            }
        }

        /// <summary>
        /// Accepts only the exact pattern of two-digit month first, a 12-hour clock and an AM or PM
        /// designator, using en-GB culture data.
        /// </summary>
        public bool IsValidDateTimeTest(string dateTime)
        {
            string[] formats = {
                                   "MM/dd/yyyy hh:mm:ss tt"
                               };

            DateTime parsedDate;
            return DateTime.TryParseExact(dateTime, formats, new CultureInfo("en-GB"), DateTimeStyles.None, out parsedDate);
        }

        /// <summary>
        /// Navigating to about:blank and pumping messages gives the browser a document to clear
        /// before the new HTML is assigned; errors while clearing are ignored.
        /// </summary>
        private void ConstructAndShowForm(string HTMLString)
        {
            //Set the URL to the selected link
            this.browser.Navigate("about:blank");

            //Pump messages
            Application.DoEvents();
            try
            {
                if (this.browser.Document != null)
                {
                    //Clear Document
                    this.browser.Document.Write(string.Empty);
                }
            }
            catch (Exception)
            {
            }

            this.browser.Refresh();

            // DocumentText loads asynchronously, so the document may not be ready right after this
            // line returns.
            this.browser.DocumentText = HTMLString;
        }

        private void GaldedorDesktopPanicForm_Load(object sender, EventArgs e)
        {
            GaldedorDesktopPanicForm_Load();
        }

        private void GaldedorDesktopPanicForm_Load()
        {
            // Keeps the panic form above other windows and gives it focus when it first loads.
            TopLevel = true;
            TopMost = true;
            Activate();
        }

        /// <summary>
        /// Centres the caption by adding leading spaces. Example: width 400 and title 100 wide give
        /// a start of 150; with 4-pixel spaces the loop adds 37 spaces to the first one, 38 in all.
        /// </summary>
        private void CenterTitle()
        {
            try
            {
                string padding;
                double padWidth;
                Graphics g = this.CreateGraphics();
                double spaceWidth;
                // Uses the whole window width, border included, so the centring is approximate.
                double startingPoint = this.Width / 2 - g.MeasureString(this.Text.Trim(), this.Font).Width / 2f;
                spaceWidth = g.MeasureString(" ", this.Font).Width;
                g.Dispose();
                padding = " ";
                for (padWidth = 0d; padWidth + spaceWidth < startingPoint; padWidth += spaceWidth)
                {
                    padding += " ";
                }
                this.Text = padding + this.Text.Trim();
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the fixed-border window, and the minimize and maximize boxes are
        /// disabled; Load then brings the form to the front.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GaldedorDesktopPanicForm));
            this.browser = new WebBrowser();
            this.SuspendLayout();
            // 
            // browser
            // 
            this.browser.Dock = DockStyle.Fill;
            this.browser.Location = new Point(0, 0);
            this.browser.Margin = new Padding(0);
            this.browser.Name = "browser";
            this.browser.Size = new Size(1440, 1015);
            this.browser.TabIndex = 1;
            // 
            // GaldedorDesktopPanicForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = global::System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1152, 812);
            this.Controls.Add(this.browser);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GaldedorDesktopPanicForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += GaldedorDesktopPanicForm_Load;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// COM-visible so the page script can call these public methods through the browser's
        /// external scripting object.
        /// </summary>
        [ComVisible(true)]
        public class ScriptManager
        {
            GaldedorDesktopPanicForm form;
            string strPanicButtonItemId = String.Empty;

            public ScriptManager(GaldedorDesktopPanicForm form, String PanicButtonItemId)
            {
                this.form = form;
                this.strPanicButtonItemId = PanicButtonItemId;
            }

            /// <summary>
            /// Returns the executable's folder with a trailing backslash, so the page can build
            /// paths to local script files.
            /// </summary>
            public string GetActiveDirectoryPathforJquery()
            {
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\";
            }

            /// <summary>
            /// Shows the panic-form alert dialog with the given message and alert count.
            /// </summary>
            public void ShowCustomMessageJS(string message, int noOfAlerts)
            {
                log.Debug(" ShowCustomMessageJS" + message.ToString());
                FormCustomMessageBox customMessageBox = new FormCustomMessageBox(StringLookup.js(-1087846126));
                customMessageBox.ShowPanicAndContactFormAlert(message, LocalizedStrings.LocalizedText143(), string.Empty, noOfAlerts);
            }

            public void ShowCustomMessageJavaScript(object obj)
            {
                FormCustomMessageBox customMessageBox = new FormCustomMessageBox(StringLookup.js(-1087846126));
                customMessageBox.Show(obj.ToString(), LocalizedStrings.LocalizedText143(), string.Empty);
            }

            /// <summary>
            /// Returns the string "true" when the last send for this item id is within the
            /// configured cooldown and "null" otherwise, including when no time is recorded.
            /// </summary>
            public string CheckPanicButtonCoolDown()
            {
                string bCoolDownStatus = "null";
                var dicPanicCoolDowns = Galdedor.Core.GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated;
                if (dicPanicCoolDowns != null)
                {
                    // Picks the most recent time recorded under this item id; the nullable cast
                    // makes a missing entry give null rather than DateTime.MinValue.
                    DateTime? last = dicPanicCoolDowns
                        .OrderByDescending(x => x.Value)
                        .Where(x => x.Key == strPanicButtonItemId)
                        .Select(x => (DateTime?)x.Value) // cast to nullable
                        .FirstOrDefault();
                    if (last != null)
                    {
                        // Example: cooldown 60000 ms and a last send 20 s ago gives 20000 < 60000,
                        // so the button is blocked. Parsing the text form of the time drops
                        // fractions of a second.
                        if ((DateTime.Now - DateTime.Parse(last.ToString())).TotalMilliseconds < Galdedor.Core.GaldedorDesktopCommon.galdedorConfigurations.configuration.panicButtonCooldownMillis)
                        {
                            log.Info("Last Panic Button Activation Date="
                                + last.ToString()
                                + " , PanicButtonGuid="
                                + this.strPanicButtonItemId
                                + " , Cooldown Blocked");
                            bCoolDownStatus = "true";
                        }

                    }
                }

                return bCoolDownStatus;
            }
        }
    }
}
