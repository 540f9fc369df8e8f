/*
 * Sends panic alerts and preset-alert requests through one REST client built from application
 * settings. The constructor assembles it from the server hostname, port, HTTPS flag, API username,
 * decrypted stored hash and timeout, then applies certificate and protocol options. Each later
 * call reuses that client.
 */
using CalmeTix;
using System.Speech.Synthesis;
using ZalroLio;

using ZalroLio.Rest.ResponseHandlers;
using eEASDesktopAlert;

sealed class PanicButtonClient
{
    private MainForm2 mainForm;

    public GaldedorRestClient RestClient;

    public PanicButtonClient(MainForm2 form)
    {
        mainForm = form;

        RestClient = new GaldedorRestClient(
            Galdedor.DesktopUI.FormCommonCode.buildURL(Settings1.Default.GaldedorServerHostname, Settings1.Default.GaldedorServerPort, Settings1.Default.GaldedorServerForceHttps, string.Empty),
            Settings1.Default.PanicButtonApiUsername,
            AES_EncryptionDecryption.decrypt(Settings1.Default.PanicButtonApiHash),
            Settings1.Default.PanicButtonTimeoutMillis
            );
        RestClient.AllowSelfSignedCerts = Settings1.Default.PanicButtonIgnoreSSLErrors;
        RestClient.HttpsProtocols = Settings1.Default.HttpsProtocols;
    }

    // return true if we did something, false if no
    public bool TriggerPresetAlert()
    {
        return TriggerAlert(Settings1.Default.PanicButtonPresetAlert);
    }
    public bool TriggerAlert(string presetAlertName)
    {
        bool triggered = false;
        // With PanicButtonEnabled off, nothing is sent and false comes back. Otherwise true is
        // returned once React has been called, and React's result, if any, is not examined.
        if (Settings1.Default.PanicButtonEnabled)
        {
            RestClient.React(mainForm.GetAapid(), presetAlertName);
            triggered = true;
        }
        return triggered;
    }

    public void FetchPresetAlerts()
    {
        RestClient.GetAllPresetAlerts();
    }
}
