/*
 * Starts AutoUpdater.exe from the running program's folder, with arguments that name the update
 * server. The constructor takes the folder from the current process's main module path and runs
 * LaunchUpdater on a new thread, so it returns without waiting for the process to start. The
 * server is the Galdedor hostname unless AutoUpdaterServerAddressIfDifferent is non-empty. A
 * failed start is only written to debug output.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.Windows.Forms;
using eEASDesktopAlert;

sealed class UpdateLauncher
{
    static string updaterPath;

    public UpdateLauncher()
    {
        ProcessModule mainModule = Process.GetCurrentProcess().MainModule;

        int lastSeparator = mainModule.FileName.LastIndexOf('\\');
        if (lastSeparator > 0)
        {
            updaterPath = mainModule.FileName.Substring(0, lastSeparator);
        }
        updaterPath += "\\AutoUpdater.exe";

        System.Threading.Thread updaterThread = new System.Threading.Thread(new System.Threading.ThreadStart(LaunchUpdater));
        updaterThread.Start();
    }

    public static string BuildUpdateServerUrl()
    {
        string serverAddress = Settings1.Default.GaldedorServerHostname;
        if (!String.IsNullOrEmpty(Settings1.Default.AutoUpdaterServerAddressIfDifferent))
        {
            serverAddress = Settings1.Default.AutoUpdaterServerAddressIfDifferent;
        }
        // With server alerts.local this yields /i "?galdedor_server=alerts.local" /s, and
        // BuildUpdateCheckUrl puts -Embedding in front of it.
        return "/i \"?galdedor_server=" + serverAddress + "\" /s";
    }

    public static string BuildUpdateCheckUrl()
    {
        return "-Embedding " + BuildUpdateServerUrl();
    }

    public static void LaunchUpdater()
    {
        try
        {
            Process updater = Process.Start(updaterPath, BuildUpdateCheckUrl());
            if (updater != null)
            {
                updater.Close();
            }
        }
        catch (Exception ex)
        {
            // The updater is optional; the application keeps running if it cannot be started.
            Debug.WriteLine(ex);
        }
    }
}
