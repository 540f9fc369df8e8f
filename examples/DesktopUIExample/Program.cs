// README's example of the alert windows (004): opens the window named on the command line through
// its own API with an alert's values, and exits when it is dismissed or closed.
// DesktopUIExample.exe popup|ticker|lockscreen|fullscreen|messagebox [message]
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galdedor.DesktopUI;
using Galdedor.PKI;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // args[0] is required, as it names the window; args[1], when given, replaces the sample
        // text.
        string message = args.Length > 1 ? args[1] : "Severe weather warning: take shelter now.";
        JavaProperties alert = new JavaProperties();
        alert["MessageText"] = message;
        alert["SubjectText"] = "Weather alert";
        // The ticker gets a percentage width and every other window a plain number.
        alert["ClientWidth"] = args[0] == "ticker" ? "100%" : "420";
        alert["ClientHeight"] = "260";
        alert["DisplayCorner"] = "Center";
        switch (args[0])
        {
            case "popup":
            case "ticker":
                // Popup and ticker share one call; the second argument is true only for the
                // ticker.
                FormAlertHistory.FormInfoMessagingAlert(alert, args[0] == "ticker", 0, true, 200, 0, "Escape", true, true);
                break;
            case "lockscreen":
                // An optional third argument names the image, which is passed as both image
                // arguments.
                string image = args.Length > 2 ? args[2] : "lockscreen.png";
                // The time argument is the current time in milliseconds since 1970 UTC, formatted
                // with no decimals.
                new FormLockScreenImageMode("1", "Acknowledge", "#00FF00", "#00AA00", "#000000", "Arial",
                    DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds.ToString("0"), image, image, "Escape", true).Show();
                break;
            case "fullscreen":
                new FormDesktopAlertSS(new Dictionary<string, object>
                    { { "SubjectText", "Weather alert" }, { "plainText", message }, { "DismissButtonText", "Acknowledge" } }).ShowAlertOnFullScreen();
                break;
            case "messagebox":
                new FormCustomMessageBox(Galdedor.Core.GeneralConstants.globalMessageBoxIconType.InformationSign).ShowFormValidations(message, "OK", string.Empty);
                // Returns here, so the idle loop below is not started for the message box.
                return;
        }
        // Application.Run with no form runs until Exit; this exits at the first idle moment with
        // no open form. An unknown window name opens no form, so it ends at once.
        Application.Idle += (sender, e) => { if (Application.OpenForms.Count == 0) Application.Exit(); };
        Application.Run();
    }
}
