/*
 * Finds running processes that own a main window and whose name exactly and case-sensitively
 * equals a given name, as Process.ProcessName reports it without an extension. It then either
 * passes that window to ShowWindowAsync with the caller's show command or asks it to close. Every
 * process with a main window is logged during the scan. A failure on one process is swallowed so
 * the scan continues, while a failure around enumeration is logged as an error and not thrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;

public sealed class ProcessWindows
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
    private static extern bool ShowWindowAsync(IntPtr windowHandle, int showCommand);
    /// <summary>
    /// A null or empty name does nothing. Every matching process is handled, not only the first.
    /// When showCommand equals 2, each matching process is also killed right after the show call.
    /// </summary>
    public static void ShowWindowByProcessName(string processName, int showCommand)
    {
        if (!string.IsNullOrEmpty(processName))
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                log.Info(StringLookup.zt(-1634844049) + processName + StringLookup.zt(-1634843756));
                foreach (Process process in processes)
                {
                    try
                    {
                        IntPtr mainWindowHandle;
                        // A process without a main window yields IntPtr.Zero and is passed over
                        // without logging.
                        if ((mainWindowHandle = process.MainWindowHandle) != IntPtr.Zero)
                        {
                            log.Info(process.ProcessName + StringLookup.zt(-1634843728) + mainWindowHandle);
                            if (process.ProcessName.Equals(processName))
                            {
                                log.Info(StringLookup.zt(-1634843735) + processName + StringLookup.zt(-1634843704) + showCommand + StringLookup.zt(-1634843661));
                                ProcessWindows.ShowWindowAsync(mainWindowHandle, showCommand);
                                if (showCommand == 2)
                                {
                                    process.Kill();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // a process that exits or denies access is skipped
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.zt(-1634843879), ex);
            }
        }
    }
    /// <summary>
    /// Only null is rejected here, not an empty string. CloseMainWindow sends a close request to
    /// the window, so the process itself decides whether and when to exit.
    /// </summary>
    public static void CloseWindowsByProcessName(string processName)
    {
        if (processName != null)
        {
            try
            {
                Process[] processes = Process.GetProcesses();
                log.Info(StringLookup.zt(-1634844049) + processName + StringLookup.zt(-1634843849));
                foreach (Process process in processes)
                {
                    try
                    {
                        IntPtr mainWindowHandle;
                        if ((mainWindowHandle = process.MainWindowHandle) != IntPtr.Zero)
                        {
                            log.Info(process.ProcessName + StringLookup.zt(-1634843728) + mainWindowHandle);
                            if (process.ProcessName.Equals(processName))
                            {
                                log.Info(StringLookup.zt(-1634843832) + processName);
                                process.CloseMainWindow();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // a process that exits or denies access is skipped
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.zt(-1634843797), ex);
            }
        }
    }
}
