/*
 * Shows Windows toast notifications under the app ID "ZalraLia". The static constructor first
 * makes sure a Start-menu shortcut carrying that same AppUserModel ID exists, because the ID given
 * to CreateToastNotifier must match it. It then sets up a 27-second timer. ShowToast shows one
 * toast. ShowRepeatingToast stores the content in static fields, shows it at once and shows it
 * again on every timer tick until StopToast stops the timer and hides the latest toast.
 */
using System;
using System.IO;
using System.ComponentModel.Design;
using System.Security.Policy;
using System.Timers;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using MS.WindowsAPICodePack.Internal;
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using eEASDesktopAlert;

public static class ToastNotifier
{
    /// <summary>
    /// Ticks every 27 seconds, repeating because AutoReset defaults to true, while a repeating
    /// toast is active; ticks run on a thread-pool thread.
    /// </summary>
    private static System.Timers.Timer m_windowsToastTimer;
    /// <summary>
    /// The last toast shown by RefreshWindowsToast, which StopToast hides; ShowToast never sets it.
    /// </summary>
    private static ToastNotification m_toast;
    private static readonly object m_toastLock = new object();
    private static String m_image;
    private static String m_title;
    private static String m_body;
    private static String m_action;

    /// <summary>
    /// Runs on first use of the class, so the shortcut exists before any toast is shown.
    /// </summary>
    static ToastNotifier()  
    {
        CheckAndCreateShortcut();
        m_image = string.Empty;
        m_title = string.Empty;
        m_body = string.Empty;
        m_action = string.Empty;
        m_windowsToastTimer = new System.Timers.Timer(27000);
        m_windowsToastTimer.Elapsed += new ElapsedEventHandler(OnToastTimerElapsed);
    }

    private static void OnToastTimerElapsed(object o, ElapsedEventArgs args)
    {
        lock (m_toastLock)
        {
            if (m_windowsToastTimer.Enabled)
            {
                RefreshWindowsToast();
            }
        }
    }

    /// <summary>
    /// Returns true only when the shortcut had to be created in the roaming Start-menu Programs
    /// folder.
    /// </summary>
    private static bool CheckAndCreateShortcut()
    {
        String shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Windows\Start Menu\Programs\EmergencyNotificationSystemDesktopAlert.lnk";
        if (!File.Exists(shortcutPath))
        {
            CreateShortcut(shortcutPath);
            return true;
        }
        return false;
    }

    private static void CreateShortcut(String shortcutPath)
    {
        IShellLinkW shellLink;
        String appPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        // The icon path is taken relative to the running executable's folder.
        String logoPath = Path.GetDirectoryName(appPath) + @"\lib\Icons\express_alert_desktop_256x256x32.ico";
        shellLink = (IShellLinkW)new CShellLink();
        ComHelper.ThrowIfFailed(shellLink.SetPath(appPath));
        ComHelper.ThrowIfFailed(shellLink.SetArguments(String.Empty));
        ComHelper.ThrowIfFailed(shellLink.SetIconLocation(logoPath, 0));
        // Apply appID
        var propertyStore = (IPropertyStore)shellLink;
        // The property value is disposed once the store has been committed.
        using (PropVariant appId = new PropVariant("ZalraLia"))
        {
            PropertyKey pkey = Microsoft.WindowsAPICodePack.Shell.PropertySystem.SystemProperties.System.AppUserModel.ID;
            ComHelper.ThrowIfFailed(propertyStore.SetValue(ref pkey, appId));
            ComHelper.ThrowIfFailed(propertyStore.Commit());
        }

        // Writes the .lnk file to disk; until this succeeds there is no shortcut.
        ComHelper.ThrowIfFailed(((IPersistFile)shellLink).Save(shortcutPath, true));
    }

    public static void ShowToast(String image, String title, String body, String action, bool limitLines = true, bool noAction = false)
    {
        XmlDocument toastXml;
        // A null or empty image picks the text-only template; both templates have three text
        // elements, so the indexes below are valid either way.
        if (image == null || image == string.Empty)
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
        }
        else
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
            var imageNode = toastXml.GetElementsByTagName("image")[0];
            // A relative image path is resolved against the current directory and turned into a
            // file URI.
            imageNode.Attributes.GetNamedItem("src").NodeValue = "file://" + Path.GetFullPath(image);
        }


        var toastStringElements = toastXml.GetElementsByTagName("text");
        toastStringElements[0].InnerText = title;
        toastStringElements[1].InnerText = body;
        toastStringElements[2].InnerText = action;

        var node = toastXml.SelectSingleNode("/toast");


        XmlElement actions = toastXml.CreateElement("actions");
        if (noAction)
        {
            actions.SetAttribute("src", "ms-screensketch:edit?source=screenclip");
        }
        else
        {
            actions.SetAttribute("src", "display");
        }
        actions.SetAttribute("content", "action");
        // hint-maxLines is added only when limitLines is false.
        if (!limitLines)
        {
            actions.SetAttribute("hint-maxLines", "1");
        }
        (node as XmlElement).SetAttribute("scenario", "reminder");
        node.AppendChild(actions);

        var toast = new ToastNotification(toastXml);
        var toastNotifier = ToastNotificationManager.CreateToastNotifier("ZalraLia");
        toastNotifier.Show(toast);
    }

    public static void ShowRepeatingToast(String image, String title, String body, String action)
    {
        m_image = image;
        m_title = title;
        m_body = body;
        m_action = action;
        // Shows the toast at once; the timer then shows it again every 27 seconds.
        RefreshWindowsToast();
        m_windowsToastTimer.Start();
    }

    public static void StopToast()
    {
        lock (m_toastLock)
        {
            m_windowsToastTimer.Stop();
            if (m_toast != null)
            {
                try
                {
                    var toastNotifier = ToastNotificationManager.CreateToastNotifier("ZalraLia");
                    toastNotifier.Hide(m_toast);
                    m_toast = null;
                }
                catch
                {
                }
            }
        }
    }

    private static void RefreshWindowsToast()
    {
        XmlDocument toastXml;
        if (m_image == null || m_image == string.Empty)
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
        }
        else
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
            var imageNode = toastXml.GetElementsByTagName("image")[0];
            imageNode.Attributes.GetNamedItem("src").NodeValue = "file://" + Path.GetFullPath(m_image);
        }

        var toastStringElements = toastXml.GetElementsByTagName("text");
        toastStringElements[0].InnerText = m_title;
        toastStringElements[1].InnerText = m_body;
        toastStringElements[2].InnerText = m_action;

        var node = toastXml.SelectSingleNode("/toast");

        XmlElement actions = toastXml.CreateElement("actions");
        (node as XmlElement).SetAttribute("scenario", "reminder");
        actions.SetAttribute("src", "ms-screensketch:edit?source=screenclip");
        (node as XmlElement).SetAttribute("hint-maxLines", "1");
        node.AppendChild(actions);

        // Each tick replaces m_toast, so StopToast can hide only the most recent toast.
        m_toast = new ToastNotification(toastXml);
        var toastNotifier = ToastNotificationManager.CreateToastNotifier("ZalraLia");
        toastNotifier.Show(m_toast);
    }
}
