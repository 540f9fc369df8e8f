using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

static partial class Program
{
    /// <summary>
    /// For Windows Vista and higher - "may" improve the qualityof display when Windows scales apps with a DPI setting greater than 100% (Change Size of All Items to greater than 100%)
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        try
        {
            // The call is inside try because the user32 entry point is absent before Vista.
            SetProcessDPIAware();
        }
        catch (Exception ex)
        {
            //for pre-Vista users
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // This name is shared by all sessions unless debugmode swaps in the assembly GUID.
        string mutexVal = "DesktopNotificationsDemoApp";

        // If testing multiple instances in Visual Studio Debugger, DebugMode Arg has to be first
        if (args != null && args.Length > 0 && args[0].ToLower() == "debugmode")
        {
            // Throws if the assembly has no GuidAttribute.
            var guid = ((GuidAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0)).Value.ToString();
            mutexVal = String.Format("Global\\{0}", guid);
        }

        EnsureRegistryValuesExist();

        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

        //creates a mutex to prevent multiple instances of the app to run
        using (Mutex mtx = new Mutex(false, mutexVal))
        {
            // A zero timeout tests ownership without blocking; a second instance exits at once.
            if (!mtx.WaitOne(0, false))
            {
                // Only diagnoseOnly gets a message; other duplicate launches exit silently.
                if (args != null && args.Length >= 1 && args[0].Equals("diagnoseOnly"))
                {
                    MessageBox.Show("The desktop unlocker is already running, disable diagnose only mode in the xml to run the desktop unlocker");
                }
                return;
            }
            GC.Collect();
            if (args != null && args.Length >= 1 && args[0].Equals("diagnoseOnly"))
            {
                Application.Run(new AlertComposerForm());
            }
            else
            {
                try
                {
                    // The client's window is never shown: it stays out of the open forms, which a
                    // dismissed alert window closes. The tray menu's Exit ends the loop.
                    MainForm2 mainForm = new MainForm2(args);
                    Application.Run();
                    GC.KeepAlive(mainForm);
                }
                catch (Exception e)
                {
                    MessageBox.Show("MainWin error: " + e.Message + "\r\n" + e.StackTrace);
                }
            }
        }
    }

    /// <summary>
    /// Reports UI-thread exceptions routed here and closes the application.
    /// </summary>
    static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        MessageBox.Show("MainWin error: " + e.Exception.Message + "\r\n" + e.Exception.StackTrace);
        Application.Exit();
    }

    static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject may be a non-Exception, in which case ex is null and ex.Message throws.
        System.Exception ex = e.ExceptionObject as Exception;
        MessageBox.Show("CurrentDomain_UnhandledException: " + ex.Message + "\r\n" + ex.StackTrace);
    }
}
