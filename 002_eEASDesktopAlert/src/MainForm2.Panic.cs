using System;
using System.Linq;
using eEASDesktopAlert;
using Galdedor.Core;
using Galdedor.DesktopUI;
using ZalroLio;

public sealed partial class MainForm2
{
    /// <summary>
    /// The panic button of the settings, as the panic button manager and 004's panic and preset
    /// forms take it, and the hotkeys of the enabled buttons. Where a hotkey cannot be registered
    /// (another program holds it, or user32 is absent) the button keeps its tray item and start
    /// argument.
    /// </summary>
    private PanicButton CreatePanicButton()
    {
        PanicButton button = new PanicButton();
        button.PanicButtonEnabled = Settings1.Default.PanicButtonEnabled;
        button.GaldedorServerHostname = FormCommonCode.buildURL(Settings1.Default.GaldedorServerHostname, Settings1.Default.GaldedorServerPort, Settings1.Default.GaldedorServerForceHttps, string.Empty);
        button.PanicButtonApiUsername = Settings1.Default.PanicButtonApiUsername;
        button.PanicButtonApiHash = AES_EncryptionDecryption.decrypt(Settings1.Default.PanicButtonApiHash);
        button.PanicButtonTimeoutMillis = Settings1.Default.PanicButtonTimeoutMillis;
        button.HttpsProtocols = Settings1.Default.HttpsProtocols;
        button.IPAddressUseDns = Settings1.Default.IPAddressUseDns;
        button.mMessageMonitor = _MessageMonitorCS;
        button.AAPID = GetAapid();
        button.IsAppRunsAsService = RunAsService;
        button.isWindowsForms = true;
        button.PanicButtonContextMenuText = Settings1.Default.PanicButtonContextMenuText;
        button.PanicButtonPresetAlert = Settings1.Default.PanicButtonPresetAlert;
        button.PanicButton2PresetAlert = Settings1.Default.PanicButton2PresetAlert;
        button.PanicButton3PresetAlert = Settings1.Default.PanicButton3PresetAlert;
        button.PanicButtonHotKeyEnabled = Settings1.Default.PanicButtonHotKeyEnabled;
        button.PanicButton2HotKeyEnabled = Settings1.Default.PanicButton2HotKeyEnabled;
        button.PanicButton3HotKeyEnabled = Settings1.Default.PanicButton3HotKeyEnabled;
        button.PanicButtonDefaultHotKey = Settings1.Default.PanicButtonDefaultHotKey;
        button.PanicButton2DefaultHotKey = Settings1.Default.PanicButton2DefaultHotKey;
        button.PanicButton3DefaultHotKey = Settings1.Default.PanicButton3DefaultHotKey;

        RegisterPanicHotKey(_PanicHotKey1, Settings1.Default.PanicButtonEnabled && button.PanicButtonHotKeyEnabled, button.PanicButtonDefaultHotKey, panicX_ButtonClick);
        RegisterPanicHotKey(_PanicHotKey2, Settings1.Default.PanicButton2Enabled && button.PanicButton2HotKeyEnabled, button.PanicButton2DefaultHotKey, panic2_ButtonClick);
        RegisterPanicHotKey(_PanicHotKey3, Settings1.Default.PanicButton3Enabled && button.PanicButton3HotKeyEnabled, button.PanicButton3DefaultHotKey, panic3_ButtonClick);
        return button;
    }

    private void RegisterPanicHotKey(HotKeyRegistrar pRegistrar, bool pEnabled, string pHotKey, EventHandler pHandler)
    {
        if (!pEnabled)
        {
            return;
        }
        try
        {
            pRegistrar.Pressed += pHandler;
            logger.Info("Panic hotkey " + pHotKey + (pRegistrar.Register(pHotKey) ? " registered" : " not registered"));
        }
        catch (Exception ex)
        {
            logger.Error("Panic hotkey " + pHotKey + " is no key: " + ex.Message);
        }
    }

    /// <summary>
    /// Opens 004's form of panic button 1, 2 or 3 where the settings name one: the panic form of
    /// settings.config whose menu item text is the button's text, else the preset form when the
    /// button names no preset alert, so the user picks one. False when the button sends its preset
    /// alert itself.
    /// </summary>
    private bool OpenPanicForm(int pButton)
    {
        string text = pButton == 2 ? Settings1.Default.PanicButton2Text : pButton == 3 ? Settings1.Default.PanicButton3Text : Settings1.Default.PanicButtonText;
        string itemName = pButton == 2 ? ProductConfigurationCAPManager.PanicButton2ItemName : pButton == 3 ? ProductConfigurationCAPManager.PanicButton3ItemName : ProductConfigurationCAPManager.PanicButtonItemName;
        PanicForm panicForm = GaldedorDesktopCommon.galdedorConfigurations.configuration.panicForms.FirstOrDefault(f => f.menuItemText == text);
        if (panicForm != null)
        {
            new GaldedorDesktopPanicForm(panicForm._id, panicButton, false, false, itemName).Show();
            return true;
        }
        if (string.IsNullOrEmpty(panicButtonManager.PresetAlert(pButton)))
        {
            new GaldedorDesktopPresetForm(panicButton, false, itemName).Show();
            return true;
        }
        return false;
    }
}
