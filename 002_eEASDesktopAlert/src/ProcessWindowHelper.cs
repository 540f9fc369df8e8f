/*
 * Finds running processes that have a main window and whose name equals a given one, then acts on
 * them. ShowProcessWindows passes a show-command number to Win32 ShowWindowAsync and, for the
 * value 2, also kills the process. CloseProcessWindows asks each match to close its main window.
 * Both scan every process, log each one that has a window, swallow per-process errors, and log any
 * failure of the overall scan.
 */
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

public sealed class ProcessWindowHelper
{
  private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

  [DllImport("user32.dll", SetLastError = true)]
  [return: MarshalAs(UnmanagedType.Bool)]
  private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

  public ProcessWindowHelper()
  {
  }

  public static void ShowProcessWindows(string processName, int processCloseType)
  {
    if (!string.IsNullOrEmpty(processName))
    {
      try
      {
        // Names are compared exactly and case-sensitively, and ProcessName has no file extension,
        // so processName must be given the same way.
        Process[] processes = Process.GetProcesses();
        log.Info(StringTable.ov(2132113878) + processName + StringTable.ov(2132113869));
        Process[] array = processes;
        for (int i = 0; i < array.Length; i++)
        {
          Process process = array[i];
          try
          {
            IntPtr mainWindowHandle = process.MainWindowHandle;
            // Processes without a main window report a zero handle and are skipped before any
            // logging.
            if (!(mainWindowHandle == IntPtr.Zero))
            {
              log.Info(process.ProcessName + StringTable.ov(2132113889) + mainWindowHandle.ToString());
              if (process.ProcessName.Equals(processName))
              {
                log.Info(StringTable.ov(2132113896) + processName + StringTable.ov(2132113801) + processCloseType + StringTable.ov(2132113826));
                // processCloseType goes straight through as the nCmdShow argument; ShowWindowAsync
                // posts the request and returns without waiting.
                ShowWindowAsync(mainWindowHandle, processCloseType);
                // Only the value 2 also terminates the process, right after the show request is
                // posted.
                switch (processCloseType)
                {
                  case 2:
                    process.Kill();
                    break;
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
      catch (Exception e)
      {
        log.Error(StringTable.ov(2132113496), e);
      }
    }
  }

  public static void CloseProcessWindows(string processName)
  {
    // Only null is rejected here, whereas ShowProcessWindows also rejects an empty name.
    if (processName != null)
    {
      try
      {
        Process[] processes = Process.GetProcesses();
        log.Info(StringTable.ov(2132113878) + processName + StringTable.ov(2132113518));
        Process[] array = processes;
        for (int i = 0; i < array.Length; i++)
        {
          Process process = array[i];
          try
          {
            IntPtr mainWindowHandle = process.MainWindowHandle;
            if (!(mainWindowHandle == IntPtr.Zero))
            {
              log.Info(process.ProcessName + StringTable.ov(2132113889) + mainWindowHandle.ToString());
              if (process.ProcessName.Equals(processName))
              {
                log.Info(StringTable.ov(2132113417) + processName);
                // CloseMainWindow only sends a close request to the window; the process may ignore
                // it and keep running.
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
      catch (Exception e)
      {
        log.Error(StringTable.ov(2132113450), e);
      }
    }
  }
}
