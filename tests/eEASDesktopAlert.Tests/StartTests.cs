using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    public StartTests()
    {
        TestConfig.Use();
    }

    /// <summary>
    /// Runs the action on this thread while a timer closes any message box it opens, so an error
    /// box fails the test instead of blocking it; returns how many boxes opened.
    /// </summary>
    private static int ErrorBoxes(Action pAction)
    {
        int boxes = 0;
        using (Timer timer = new Timer())
        {
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    boxes++;
                    box.Close();
                }
            };
            timer.Start();
            pAction();
        }
        return boxes;
    }

    [Fact]
    public void TheClientStartsWithItsTrayMenuAndTheEnabledPanicItem()
    {
        MainForm2 form = null;
        Assert.Equal(0, ErrorBoxes(() => form = new MainForm2(new string[0])));
        using (form)
        {
            string[] items = form.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(new[] { "Panic", "Show Alert Window", "Mute Sound", "", "Show Last Alert", "Alert History", "", "Open Log File", "About", "Run On Startup", "Exit" }, items);
            Assert.True(form.ContextMenuStrip.Items[0].Enabled);
            Assert.Equal("Desktop Alert", form.Text);
        }
    }
}
