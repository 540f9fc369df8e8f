/*
 * Build the contact, panic and preset forms against saved values, the loaded configuration and a
 * local JSON server, and check the pages and values the forms produce. The contact values live in
 * a JSON file under the local application data folder; the constructor makes sure that folder
 * exists and reloads the configuration before each test. Dispose removes the contact file and the
 * pages the contact and preset forms write, whose paths are read from those forms' static fields.
 * The panic and preset tests call the forms' ScriptManager objects directly, as their pages would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galdedor.Core;
using Galdedor.DesktopUI;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalroLio;

/// <summary>
/// The contact, panic and preset forms. Their pages need a browser engine that Mono lacks, so
/// these tests stop where the page would show and check what the forms built up to there.
/// </summary>
public class FormTests : IDisposable
{
    /// <summary>
    /// The tests write this file before building a form, and Dispose removes it again.
    /// </summary>
    private readonly string contactFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ContactFormValues.json");

    public FormTests()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(contactFile));
        // LoadJson runs before each test so every test starts from the configuration on disk.
        GaldedorDesktopCommon.LoadJson();
    }

    public void Dispose()
    {
        File.Delete(contactFile);
        // The pages the forms write under a path their string table holds.
        File.Delete((string)Ui.Get(typeof(GaldedorDesktopContactForm), "contactFormHtmlPath"));
        File.Delete((string)Ui.Get(typeof(GaldedorDesktopPresetForm), "htmlFilePath"));
    }

    [Fact]
    public void ContactFormFillsItsPageWithTheSavedValues()
    {
        File.WriteAllText(contactFile, "{\"mobilePhone\":\"555 0100\",\"notes\":\"Second <floor>\"}");
        // With these saved values, IsContactFormCompleted reports the form as completed.
        Assert.True(GaldedorDesktopCommon.IsContactFormCompleted());

        GaldedorDesktopContactForm form = new GaldedorDesktopContactForm(new PanicButton());
        string page = File.ReadAllText((string)Ui.Get(typeof(GaldedorDesktopContactForm), "contactFormHtmlPath"));
        Assert.Contains("555 0100", page);
        // Saved values are HTML-encoded in the page, so "<floor>" appears as "&lt;floor&gt;".
        Assert.Contains("Second &lt;floor&gt;", page);
        Assert.EndsWith("Contact details", form.Text);
        form.Dispose();
    }

    [Fact]
    public void ContactValuesGoOutWithDatesAsEpochSecondsAndTheUserForAnEmptyName()
    {
        // The file may also be an array of single-key objects; they are merged into one object
        // before the values go out.
        File.WriteAllText(contactFile, "[{\"lastDiagnosedDate\":\"1/2/2024 3:04:05 PM\"},{\"preferredName\":\"\"},{\"mobilePhone\":\"5550100\"}]");
        // The date string is read as local time and sent as whole seconds since the Unix epoch in
        // UTC, which the expected value computes the same way.
        JObject json = JObject.Parse(FormCommonCode.GetContactFormMergedJsonWithEpochTime(false));
        long expected = (long)(new DateTime(2024, 1, 2, 15, 4, 5, DateTimeKind.Local).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Assert.Equal(expected.ToString(), (string)json["lastDiagnosedDate"]);
        // An empty preferredName is replaced by the current Windows user name.
        Assert.Equal(Environment.UserName, (string)json["preferredName"]);
        Assert.Equal("5550100", (string)json["mobilePhone"]);
    }

    [Fact]
    public void PanicFormBuildsItsAlertFromTheEnteredFieldsAndKeepsTheCooldown()
    {
        // The first argument is the panic menu index; the form keeps it and takes its menu text as
        // the title ending.
        GaldedorDesktopPanicForm form = new GaldedorDesktopPanicForm(1, new PanicButton());
        Assert.EndsWith("Report an incident", form.Text);
        Assert.Equal("Report an incident", Ui.Get(form, "menuItemText"));
        Assert.Equal(1, Ui.Get(form, "pPanicMenuOrIndex"));

        Dictionary<string, string> fields = new Dictionary<string, string> { { "location", "Lobby" }, { "description", "Smoke" } };
        // The entered location and description fill the configured message for item 1, and the
        // result is also stored in the form's alertMessage.
        Assert.Equal("Incident at Lobby: Smoke", Ui.Call(form, "FullFormateAlertMessage", GaldedorDesktopCommon.galdedorConfigurations, 1, fields));
        Assert.Equal("Incident at Lobby: Smoke", Ui.Get(form, "alertMessage"));

        GaldedorDesktopPanicForm.ScriptManager script = new GaldedorDesktopPanicForm.ScriptManager(form, "item-1");
        Dictionary<string, DateTime> activated = GaldedorDesktopCommon.galdedorConfigurations.configuration.dictPanicButtonsActivated;
        activated.Remove("item-1");
        // The cooldown check answers with the strings "null" and "true": "null" when the item has
        // no activation time.
        Assert.Equal("null", script.CheckPanicButtonCoolDown());
        activated["item-1"] = DateTime.Now;
        // An activation just now is inside the cooldown; one two minutes ago is outside it.
        Assert.Equal("true", script.CheckPanicButtonCoolDown());
        activated["item-1"] = DateTime.Now.AddMinutes(-2);
        Assert.Equal("null", script.CheckPanicButtonCoolDown());
        form.Dispose();
    }

    [Fact]
    public void PresetFormListsTheServersPresetTypesAndLoadsAPresetsDetails()
    {
        // Every list request gets entries that serve both as preset types and as the preset settings.
        using (LocalServer server = new LocalServer((request, body) => request.Url.AbsolutePath.EndsWith("p7")
            ? "{\"id\":\"p7\",\"name\":\"Lockdown\",\"description\":\"Whole site\",\"galdedorMessage\":{\"text\":\"Lock all doors now\",\"duration\":90000}}"
            : "[{\"id\":\"t1\",\"presetTypeId\":1,\"name\":\"PRESET_SENT_BY_TECHNICIAN\",\"value\":\"Sent by the technician\"},"
              + "{\"id\":\"t2\",\"presetTypeId\":2,\"name\":\"SEND_BUTTON_RED_TEXT\",\"value\":\"Send now\"}]"))
        {
            // The form reads the server address and custom parameters from this button, so both
            // are set before it is built.
            PanicButton button = new PanicButton { GaldedorServerHostname = server.Url, mMessageMonitor = new MessageMonitorCXF(), PanicButtonCustomParameters = "" };
            GaldedorDesktopPresetForm form = new GaldedorDesktopPresetForm(button);
            string page = File.ReadAllText((string)Ui.Get(typeof(GaldedorDesktopPresetForm), "htmlFilePath"));
            Assert.Contains("SEND_BUTTON_RED_TEXT", page);
            Assert.Contains(LocalizedStrings.LocalizedText040(), page);

            string[] details = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<string[]>(
                new GaldedorDesktopPresetForm.ScriptManager(form, "").getPresetDetails("p7", ""));
            // The first three values are the technician text, the message text and "0"; the values
            // from index 5 on are the send-button text and the description, so seven values come
            // back.
            Assert.Equal(new[] { "Sent by the technician", "Lock all doors now", "0" }, details.Take(3));
            Assert.Equal(new[] { "Send now", "Whole site" }, details.Skip(5));
            form.Dispose();
        }
    }

    [Fact]
    public void PresetDetailsLoadWhenTheServerLacksOneOfItsSettings()
    {
        // This preset has no description or duration and the list has only one setting, yet the
        // details still load.
        using (LocalServer server = new LocalServer((request, body) => request.Url.AbsolutePath.EndsWith("p7")
            ? "{\"id\":\"p7\",\"name\":\"Lockdown\",\"galdedorMessage\":{\"text\":\"Lock all doors now\"}}"
            : "[{\"id\":\"t1\",\"presetTypeId\":1,\"name\":\"PRESET_SENT_BY_TECHNICIAN\",\"value\":\"Sent by the technician\"}]"))
        {
            PanicButton button = new PanicButton { GaldedorServerHostname = server.Url, mMessageMonitor = new MessageMonitorCXF(), PanicButtonCustomParameters = "" };
            GaldedorDesktopPresetForm form = new GaldedorDesktopPresetForm(button);
            string[] details = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<string[]>(
                new GaldedorDesktopPresetForm.ScriptManager(form, "").getPresetDetails("p7", ""));
            Assert.Equal(new[] { "Sent by the technician", "Lock all doors now" }, details.Take(2));
            form.Dispose();
        }
    }
}
