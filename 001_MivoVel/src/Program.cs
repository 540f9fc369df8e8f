using System;
using System.Windows.Forms;

namespace MivoVel
{
    static class Program
    {
        /// <summary>
        /// Started as a screen saver: "/s" (or no argument) shows the window on the primary screen.
        /// "/p" (preview) and "/c" (settings) show nothing, as the window has neither.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && !args[0].ToLower().StartsWith("/s"))
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MivoVelMainForm(Screen.PrimaryScreen.Bounds));
        }
    }
}
