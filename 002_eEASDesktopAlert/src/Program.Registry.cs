using Microsoft.Win32;

static partial class Program
{
    /// <summary>
    /// Creates the key through which the client hands its alert to the screen saver window, which
    /// reads the key's values without checking that it exists. Values the window finds missing
    /// keep its own defaults.
    /// </summary>
    static void EnsureRegistryValuesExist()
    {
        Registry.CurrentUser.CreateSubKey(GaldedorDesktopUI.GaldedorUIRegistrySettings.SubKeyPath).Close();
    }
}
