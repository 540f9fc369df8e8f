/*
 * Checks the panic feature end to end against a LocalServer that answers "[]" to every request.
 * The first tray menu item and the panic hotkey each send the preset alert, a disabled panic
 * button sends nothing, and configured panic forms or an empty preset open a form instead of
 * sending. Reacts picks out the recorded requests to the REST react path, so each assertion counts
 * only panic sends. The assembly attribute turns off parallel runs for the whole test assembly,
 * because these tests share Settings1.Default, the static Galdedor configuration and
 * Application.OpenForms.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eEASDesktopAlert;
using Galdedor.Core;
using Galdedor.DesktopUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PanicTests : IDisposable
{
    private readonly LocalServer server = new LocalServer((request, body) => "[]");

    public PanicTests()
    {
        TestConfig.Use();
        Settings1.Default["GaldedorServerPort"] = server.Port;
    }

    public void Dispose()
    {
        Settings1.Default.Reload();
        server.Dispose();
    }

    private string[] Reacts()
    {
        // Matches are copied out under the list's lock, so the returned array is a snapshot that
        // later recorded requests don't change.
        lock (server.Requests)
        {
            return server.Requests.Where(r => r.StartsWith(ZalroLio.GaldedorRestClient.GALDEDORMW_REST_REACT)).ToArray();
        }
    }

    [Fact]
    public void ThePanicItemAndItsHotkeySendThePresetAlertToTheServerOfTheSettings()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // Items[0] is the Panic item; its click sends one react request whose JSON body names
            // the preset alert Panic.
            form.ContextMenuStrip.Items[0].PerformClick();
            Assert.Single(Reacts());
            Assert.Contains("\"alert\":\"Panic\"", Reacts()[0]);

            // The registrar's private id is read so that the message built below carries the same
            // id in its wParam.
            HotKeyRegistrar hotKey = (HotKeyRegistrar)typeof(MainForm2).GetField("_PanicHotKey1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            int id = (int)typeof(HotKeyRegistrar).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hotKey);
            Message pressed = Message.Create(IntPtr.Zero, 0x0312, new IntPtr(id), IntPtr.Zero);
            // Calling WndProc directly delivers the message without a real key press; a second
            // react request shows the hotkey took the same path as the menu click.
            typeof(HotKeyRegistrar).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hotKey, new object[] { pressed });
            Assert.Equal(2, Reacts().Length);
        }
    }

    [Fact]
    public void ADisabledPanicButtonSendsNothing()
    {
        using (MainForm2 form = new MainForm2(new string[0]))
        {
            // The setting is changed after the form is built, so TriggerPresetAlert reads it at
            // call time; it returns false and makes no react request.
            Settings1.Default["PanicButtonEnabled"] = false;
            Assert.False(new PanicButtonClient(form).TriggerPresetAlert());
            Assert.Empty(Reacts());
        }
    }

    [Fact]
    public void APanicFormOrThePresetFormOpensWhereTheSettingsNameOneAndNothingIsSent()
    {
        GaldedorConfiguration configuration = GaldedorDesktopCommon.galdedorConfigurations.configuration;
        // Adds a panic form with id 9 to the shared configuration, so that the "panic" start
        // argument opens a GaldedorDesktopPanicForm.
        configuration.panicForms.Add(new PanicForm { _id = 9, menuItemText = "Panic", instruction = "", fields = { new Field { label = "Where", field = "Text" } } });
        try
        {
            using (new MainForm2(new[] { "panic" }))
            {
                Assert.Single(Application.OpenForms.OfType<GaldedorDesktopPanicForm>());
            }
            configuration.panicForms.RemoveAll(f => f._id == 9);
            // With the panic form gone and an empty preset alert, the Panic click opens the preset
            // form instead of sending.
            Settings1.Default["PanicButtonPresetAlert"] = "";
            using (MainForm2 form = new MainForm2(new string[0]))
            {
                form.ContextMenuStrip.Items[0].PerformClick();
                Assert.Single(Application.OpenForms.OfType<GaldedorDesktopPresetForm>());
            }
            Assert.Empty(Reacts());
        }
        finally
        {
            // Runs even when an assert fails, since the configuration and the open forms outlive
            // this test.
            configuration.panicForms.RemoveAll(f => f._id == 9);
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f is GaldedorDesktopPanicForm || f is GaldedorDesktopPresetForm).ToList())
            {
                open.Close();
            }
        }
    }
}
