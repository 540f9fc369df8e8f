/*
 * Drives the MivoVel alert window through the registry. Each test clears and refills the per-user
 * subkey named by GaldedorUIRegistrySettings.SubKeyPath, builds the window over the primary
 * screen's bounds and shows it, then checks controls found by name. Show writes every value before
 * it constructs the window. The tests cover the default text layout, HTML document mode with a
 * present and a missing image file, the rotation banner mode, and the acknowledge button. The
 * button's click writes back under the same key and disposes the window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GaldedorDesktopUI;
using Microsoft.Win32;
using MivoVel;
using Xunit;

public class MivoVelMainFormTests
{
    // Puts the values under the window's key, as the desktop client does, and shows the window.
    static MivoVelMainForm Show(params string[] nameValues)
    {
        // Deleting the whole subtree first keeps values from an earlier test out of this one;
        // false means an absent key raises no error. The arguments are read as name-value pairs,
        // so an odd count throws at nameValues[i + 1].
        Registry.CurrentUser.DeleteSubKeyTree(GaldedorUIRegistrySettings.SubKeyPath, false);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GaldedorUIRegistrySettings.SubKeyPath))
            for (int i = 0; i < nameValues.Length; i += 2)
                key.SetValue(nameValues[i], nameValues[i + 1]);
        var form = new MivoVelMainForm(Screen.PrimaryScreen.Bounds);
        form.Show();
        return form;
    }

    /// <summary>
    /// Searches child controls recursively and takes the first match, so a name with no control
    /// throws IndexOutOfRangeException rather than returning null.
    /// </summary>
    static Control Find(Form form, string name) => form.Controls.Find(name, true)[0];

    [Fact]
    public void FillsTheWindowFromTheValuesUnderTheKey()
    {
        // The colours are given as hex strings, and the message carries the HTML character
        // reference &#x0041;, which the assertion below expects to be shown as the letter A.
        using (var form = Show("alert_level", "Severe Weather", "heading_text_color", "#00FF00",
            "txt_alert_headding", "Tornado warning", "record_message", "Move &#x0041;way from windows",
            "screen_saver_background_color", "#0000FF", "ok_button_text", "I have read this"))
        {
            Assert.Equal("Severe Weather", Find(form, "headingBox").Text);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), Find(form, "headingBox").ForeColor.ToArgb());
            Assert.Equal("Tornado warning", Find(form, "text_secondary_text_box1").Text);
            Assert.Equal("Move Away from windows", Find(form, "text_announcement_message_box1").Text);
            Assert.Equal(Color.Blue.ToArgb(), form.BackColor.ToArgb());
            Assert.Equal("I have read this", Find(form, "okBox").Text);
            // Outside HTML document mode the HTML image box stays hidden.
            Assert.False(Find(form, "htmlImageBox").Visible);
        }
    }

    [Fact]
    public void HtmlDocumentModeShowsTheAlertImageAlone()
    {
        // A real 80x40 bitmap is saved to the temp folder so that the image path points at a file
        // that loads.
        string image = Path.Combine(Path.GetTempPath(), "mivovel-alert.png");
        using (var bitmap = new Bitmap(80, 40)) bitmap.Save(image);
        using (var form = Show("operational_mode", "html_document_mode", "html_image_path", image))
        {
            Assert.NotNull(((PictureBox)Find(form, "htmlImageBox")).Image);
            Assert.True(Find(form, "htmlImageBox").Visible);
            Assert.False(Find(form, "text_announcement_message_box1").Visible);
            Assert.False(Find(form, "imageBox").Visible);
        }

        // a missing image: once its notice is closed the rest of the window is still set up
        var closer = new Timer { Interval = 200 };
        // The missing file is expected to bring up a notice. This timer ticks every 200 ms on the
        // test thread's message loop and closes every open form other than MivoVelMainForm, so the
        // test can go on.
        closer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is MivoVelMainForm)).ToList()) box.Close(); };
        closer.Start();
        using (var form = Show("operational_mode", "html_document_mode", "html_image_path", image + ".missing", "ok_button_text", "Acknowledge"))
        {
            closer.Stop();
            Assert.Null(((PictureBox)Find(form, "htmlImageBox")).Image);
            // The accessible name is the configured button text followed by a fixed suffix.
            Assert.Equal("Acknowledge Ok Screen Reset", Find(form, "okBox").AccessibleName);
        }
    }

    [Fact]
    public void RotationBannerModeShowsTheBodyTextInTheTicker()
    {
        using (var form = Show("operational_mode", "rotation_banner_mode", "ack_body_text", "Campus closed"))
        {
            Assert.True(Find(form, "ticker_output").Visible);
            Assert.Equal("Campus closed", Find(form, "ticker_output").Text);
            Assert.False(Find(form, "text_announcement_message_box1").Visible);
        }
    }

    [Fact]
    public void AcknowledgeWritesTheValueAndTheClickTime()
    {
        // This form is not in a using block because the click is expected to dispose it.
        var form = Show("ok_button_click_url", "ack-42");
        // The lower bound is taken a second early, so a stored time that drops fractions of a
        // second still falls inside the range.
        DateTime before = DateTime.Now.AddSeconds(-1);
        ((Button)Find(form, "okBox")).PerformClick();

        Assert.True(form.IsDisposed);
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(GaldedorUIRegistrySettings.SubKeyPath))
        {
            // ok_button_value receives the value that was stored as ok_button_click_url.
            Assert.Equal("ack-42", key.GetValue("ok_button_value"));
            Assert.InRange(DateTime.Parse((string)key.GetValue("ok_button_click_time")), before, DateTime.Now);
        }
    }
}
