using System;
using System.Windows.Forms;
using System.Threading;

namespace eEASDesktopAlert
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // this number should not be incremented unless the mutex is handling incorrectly    
            using (Mutex mutex = new Mutex(false, @"Local\{B36777429-F693-487f-8FCB-69C3982E9E27}"))
            { 
                // A zero timeout tests the named mutex without waiting. When another instance in
                // this session already holds it, this one exits before any form is created.
                if (!mutex.WaitOne(0, false))
                {
                    return;
                }
                GC.Collect(); // save's 3 mb.

                // The mutex stays held for as long as the message loop runs and is released when
                // the using block ends.
                Application.Run(new FormDesktopAlert(args));
            }

        }
    }
}
