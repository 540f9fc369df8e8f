// README's example of the BrineFen controls: a form that hosts MessageDataGrid pointed at the
// middleware service URL given on the command line, the serial-port picker and a notifier popup.
using System;
using System.Windows.Forms;
using BrineFen;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form form = new Form { Text = "BrineFen example", Width = 960, Height = 240 };
        MessageDataGrid grid = new MessageDataGrid { Dock = DockStyle.Fill };
        grid.setMiddlewareServiceURL(args[0]);
        form.Controls.Add(grid);
        form.Controls.Add(new ComPortSetupUserControl { Dock = DockStyle.Bottom, IncludeAutoComPortOption = true, Port = "Auto-Port" });
        form.Shown += (sender, e) =>
        {
            grid.start();
            new GaldedorTaskbarNotifier(GaldedorTaskbarNotifier.INFO).Show("Scheduled messages", "From " + args[0], 10000);
        };
        Application.Run(form);
    }
}
