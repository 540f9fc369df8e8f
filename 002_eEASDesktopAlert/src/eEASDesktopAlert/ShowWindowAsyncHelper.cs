using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace eEASDesktopAlert
{
    public class ShowWindowAsyncHelper
    {
        public const int SW_SHOWNORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;


        /// <summary>
        /// This function finds the window attached to a running process
        /// and then calls into the ShowWindowAsync
        /// </summary>
        /// <param name="pProcessName"></param>
        /// <param name="pWindowState"></param>
        public static void findApplicationWindowAndSetWindowState( String pProcessName, int pWindowState )
        {                        
            // A null name is ignored silently. Names are compared with case-sensitive Equals
            // against ProcessName, which carries no ".exe" extension.
            if (pProcessName != null)
            {
                try
                {
                    // Every process with a visible main window and a matching name is changed, so
                    // if several instances share the name, all of them are restored.
                    Process[] processes = Process.GetProcesses();
                    foreach (Process process in processes)
                    {
                        IntPtr handle;
                        // MainWindowHandle is zero for processes with no main window, and reading
                        // it or ProcessName can throw for some processes. Any such exception skips
                        // only that process, and the processes after it are still checked.
                        try
                        {
                            if (((handle = process.MainWindowHandle) != IntPtr.Zero)
                                && (process.ProcessName.Equals(pProcessName)))
                            {
                                // The asynchronous call posts the request and does not wait for the
                                // other process to act on it; its result is discarded.
                                ShowWindowAsync(handle, pWindowState);
                            }
                        }
                        catch (Exception)
                        {
                            // skip this process...
                        }
                    }
                }
                catch (Exception)
                {
                    // do nothing...
                }
            }    
        }


        #region Win32 Interops

        /// <summary>
        /// ShowWindowAsync from User32.dll, sets the state of a running process window
        /// such that starting an application that's hidden behind fullscreen
        /// windows displays the running process instance onto the top
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        #endregion

    }
}
