/*
 * Tests for the serial-port picker, the default message-duration list, the alert-profile and
 * message-type combo boxes and the sliding taskbar notifier. The two picker tests add the control
 * to a form and show it before reading it, so its load-time work has already run. The combo box
 * tests need no form: they populate bare ComboBox instances and read back their items and
 * selection. The notifier test polls with Pump.Until, giving the slide up and the hide ten seconds
 * each, and needs a primary screen to measure against.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using BrineFen;
using Xunit;
using ZalroLio.GaldedorMiddlewareCXF;

public class ControlTests
{
    [Fact]
    public void PortListHoldsTheMachinesPortsAfterTheAutoOption()
    {
        using (Form form = new Form())
        {
            // With IncludeAutoComPortOption set, the list starts with the "Auto-Port" entry ahead
            // of the names SerialPort.GetPortNames returns.
            ComPortSetupUserControl picker = new ComPortSetupUserControl { IncludeAutoComPortOption = true };
            form.Controls.Add(picker);
            form.Show();

            picker.Port = "Auto-Port";

            ComboBox ports = picker.Controls.OfType<ComboBox>().Single();
            // The expected list is built from the same GetPortNames call, so the test holds on any
            // machine, including one with no serial ports.
            Assert.Equal(new[] { "Auto-Port" }.Concat(SerialPort.GetPortNames()), ports.Items.Cast<string>());
            Assert.Equal("Auto-Port", picker.Port);
            // No baud rate is set anywhere in this test, so 9600 is what the control reports on
            // its own.
            Assert.Equal(9600, picker.BaudRate);
        }
    }

    [Fact]
    public void PortIsListedWhenTheFormLoads()
    {
        using (Form form = new Form())
        {
            ComPortSetupUserControl picker = new ComPortSetupUserControl { IncludeAutoComPortOption = true };
            form.Controls.Add(picker);
            string port = null;
            // The handler reads the port inside Form.Load, so this proves the selection is already
            // made when the form loads, not only after Show returns.
            form.Load += (s, e) => port = picker.Port;
            form.Show();

            Assert.Equal("Auto-Port", port);
        }
    }

    [Fact]
    public void DefaultDurationsRunFromOneMinuteToOneYear()
    {
        var durations = MessageDuration.getDefaultMessageDurationList();

        // Durations are in milliseconds: entry 9, one and a half hours, is 90 × 60000 = 5400000.
        Assert.Equal(21, durations.Count);
        Assert.Equal("One Minute", durations[0].TextString);
        Assert.Equal(60000, durations[0].Duration);
        Assert.Equal("One and a Half Hours", durations[9].TextString);
        Assert.Equal(5400000, durations[9].Duration);
        // 365 days in milliseconds is 31,536,000,000, which is beyond int range, so the product is
        // built from a long.
        Assert.Equal(365L * 24 * 3600 * 1000, durations.Last().Duration);
        // Comparing the list with its own sorted copy proves the entries are in ascending order;
        // the next line proves no two share a duration.
        Assert.Equal(durations.Select(d => d.Duration).OrderBy(d => d), durations.Select(d => d.Duration));
        Assert.Equal(durations.Count, durations.Select(d => d.Duration).Distinct().Count());
    }

    [Fact]
    public void ComboBoxesShowTheDtosDescriptionAndName()
    {
        ComboBox profiles = new ComboBox();
        ComboBox types = new ComboBox();

        // GetItemText shows the DTO's description or name, and the populated box already has its
        // first item selected.
        BrineFenUtil.populateAlertProfileComboBox(profiles, new[] { new AlertProfileDto { description = "Lockdown" } });
        BrineFenUtil.populateMessageTypesComboBox(types, new[] { new MessageTypeDto { name = "Weather" } });

        Assert.Equal("Lockdown", profiles.GetItemText(profiles.SelectedItem));
        Assert.Equal("Weather", types.GetItemText(types.SelectedItem));
    }

    [Fact]
    public void EmptiedComboBoxesHoldOnlyThePlaceholder()
    {
        ComboBox profiles = new ComboBox();
        ComboBox types = new ComboBox();
        BrineFenUtil.populateAlertProfileComboBox(profiles, new[] { new AlertProfileDto { description = "Lockdown" } });
        BrineFenUtil.populateMessageTypesComboBox(types, new[] { new MessageTypeDto { name = "Weather" } });

        // An empty array and a null list both end in the same state: the earlier entries are gone
        // and only a placeholder string is left.
        BrineFenUtil.populateAlertProfileComboBox(profiles, new AlertProfileDto[0]);
        BrineFenUtil.populateMessageTypesComboBox(types, null);

        Assert.Equal(new object[] { "No alert profiles available." }, profiles.Items.Cast<object>());
        Assert.Equal(new object[] { "No message types available." }, types.Items.Cast<object>());
        // The placeholder is also left as the selected item, so SelectedItem never holds a DTO
        // here.
        Assert.Equal("No alert profiles available.", profiles.SelectedItem);
    }

    [Fact]
    public void NotifierSlidesUpStaysAndHides()
    {
        GaldedorTaskbarNotifier notifier = new GaldedorTaskbarNotifier(tipType: GaldedorTaskbarNotifier.INFO);
        int bottom = Screen.PrimaryScreen.WorkingArea.Bottom;

        // The notifier is visible at once with a size of 350 × 100, then rises until its top is
        // one height above the bottom of the working area.
        notifier.Show("Port detected", "Serial Port COM3 was detected.", 300);

        Assert.True(notifier.Visible);
        Assert.Equal(new System.Drawing.Size(350, 100), notifier.Size);
        Assert.True(Pump.Until(() => notifier.Top == bottom - notifier.Height, 10000));
        Assert.True(Pump.Until(() => !notifier.Visible, 10000));
        // Once hidden, its top is back at the working-area bottom, which shows it slid down out of
        // view before hiding.
        Assert.Equal(bottom, notifier.Top);
    }
}
