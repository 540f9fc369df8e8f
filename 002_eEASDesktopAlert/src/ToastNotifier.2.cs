/*
 * Shows Windows toast notifications under AppId, either once through ShowToast or repeatedly
 * through StartRefresh. The static constructor first ensures a Start Menu shortcut carrying that
 * app id, then sets up a 27-second timer. StartRefresh stores four texts, shows a toast built from
 * them and starts the timer; each tick re-shows it until Dismiss stops the timer and hides the
 * last toast. The tick handler and Dismiss share the toast field and timer state under _toastLock.
 */
using System;
using System.IO;
using System.Timers;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;
using eEASDesktopAlert;
using MS.WindowsAPICodePack.Internal;

public static partial class ToastNotifier
{
    /// <summary>
    /// A System.Timers.Timer, so Elapsed runs on a thread-pool thread rather than the UI thread;
    /// that is why the handler takes _toastLock.
    /// </summary>
    static Timer _taskbarStayaliveTimer = null;
    /// <summary>
    /// Last toast shown by CreateTaskbarNotifyPersistent, kept so Dismiss can hide it; toasts from
    /// ShowToast are never stored here.
    /// </summary>
    private static ToastNotification toast = null;
    private static readonly object _toastLock = new object();

    #region variables
    private static string imageFile;
    private static string alertMessage;
    private static string counterMessage;
    private static string eventDateTimeStr;
    #endregion

    #region constructor
    static ToastNotifier()
    {
        // must always be created before it can be used.
        CreateShortcut();

        imageFile = string.Empty;
        alertMessage = string.Empty;
        counterMessage = string.Empty;
        eventDateTimeStr = string.Empty;


        _taskbarStayaliveTimer = new Timer(27 * 1000); //27 Seconds, the timeout for the notifications is 25 seconds
        _taskbarStayaliveTimer.Elapsed += _taskbarStayaliveTimer_Elapsed;
    }
    static void _taskbarStayaliveTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        lock (_toastLock)
        {
            // Dismiss stops the timer inside the same lock, so a tick already queued when Dismiss
            // ran finds Enabled false here and does not bring the toast back.
            if (!_taskbarStayaliveTimer.Enabled)
                return;
            CreateTaskbarNotifyPersistent();
        }
    }

    #region create resource/activator shortcut

    /// <summary>
    /// Returns true only when it created the shortcut; an existing file at that path is left as it
    /// is, whatever it points to.
    /// </summary>
    static bool CreateShortcut()
    {
        string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Windows\Start Menu\Programs\DesktopNotificationsDemoApp.lnk";
        if (!File.Exists(shortcutPath))
        {
            InstallShortcut(shortcutPath);
            return true;
        }
        return false;
    }

    static void InstallShortcut(string shortcutPath)
    {
        // Find the path to the current executable
        string exePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        string iconPath = Path.GetDirectoryName(exePath) + @"\favicon.ico";

        // A shell link COM object; the same object is then cast to IPropertyStore and IPersistFile
        // to set the app id and write the file, and each returned HRESULT goes to
        // Validation.ThrowIfGreaterThanOne.
        IShellLinkW newShortcut = (IShellLinkW)new CShellLink();

        // Create a shortcut to the exe
        Validation.ThrowIfGreaterThanOne(newShortcut.SetPath(exePath));
        Validation.ThrowIfGreaterThanOne(newShortcut.SetArguments(""));
        Validation.ThrowIfGreaterThanOne(newShortcut.SetIconLocation(iconPath, 0));

        // Open the shortcut property store, set the AppUserModelId property
        IPropertyStore newShortcutProperties = (IPropertyStore)newShortcut;

        // The AppUserModel.ID is set and committed on the property store before Save, so the saved
        // link carries the id that CreateToastNotifier(AppId) relies on.
        using (PropVariant appId = new PropVariant(AppId))
        {
            Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertyKey appIdKey = Microsoft.WindowsAPICodePack.Shell.PropertySystem.SystemProperties.System.AppUserModel.ID;
            Validation.ThrowIfGreaterThanOne(newShortcutProperties.SetValue(ref appIdKey, appId));
            Validation.ThrowIfGreaterThanOne(newShortcutProperties.Commit());
        }

        // Commit the shortcut to disk
        IPersistFile newShortcutSave = (IPersistFile)newShortcut;
        Validation.ThrowIfGreaterThanOne(newShortcutSave.Save(shortcutPath, true));
    }
    #endregion
    #endregion
    //tilePath - image path
    //titleText - notification title/header
    //messageText - notification text
    //hredir - third line of notification text
    //persistent - Persistent;t/f. when false the sound loops
    //showImage - selects the notification sound
    static public void ShowToast(string tilePath, string titleText, string messageText, string hredir, Boolean persistent, Boolean showImage)
    {
        XmlDocument toastXml;
        // A non-empty tilePath selects the image template and fills its image src with a file URI
        // of the full path; null or empty falls back to text only. Both templates have three text
        // lines, filled in order below.
        if (tilePath != null && tilePath != string.Empty)
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
            XmlNodeList imageElements = toastXml.GetElementsByTagName("image");
            imageElements[0].Attributes.GetNamedItem("src").NodeValue = @"file:///" + Path.GetFullPath(tilePath);
        }
        else
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
        }
        
        var elements = toastXml.GetElementsByTagName("text");
        elements[0].InnerText = titleText;
        elements[1].InnerText = messageText;
        elements[2].InnerText = hredir;

        var toastNode = toastXml.SelectSingleNode("/toast");
        var audioElement = toastXml.CreateElement("audio");

        // showImage only picks the sound source, Call4 when false and Alarm2 when true; whether an
        // image appears depends on tilePath alone.
        if (!showImage)
        {
            audioElement.SetAttribute("src", "ms-winsoundevent:Notification.Looping.Call4");
        }
        else
        {
            audioElement.SetAttribute("src", "ms-winsoundevent:Notification.Looping.Alarm2");
        }
        audioElement.SetAttribute("silent", "true");

        if (!persistent)
        {
           audioElement.SetAttribute("loop", "true");
        }

        ((XmlElement)toastNode).SetAttribute("launch", "");
        toastNode.AppendChild(audioElement);

        // This local shadows the static toast field, so toasts from ShowToast are not tracked and
        // Dismiss cannot hide them.
        var toast = new ToastNotification(toastXml);
        ToastNotificationManager.CreateToastNotifier(AppId).Show(toast);


    }
    //Text MsgBox for doorlock lockdown
    static public void StartRefresh(string tilePath, string title, string message, string date)
    {
        imageFile = tilePath;
        alertMessage = title;
        counterMessage = message;
        eventDateTimeStr = date;

        CreateTaskbarNotifyPersistent();

        _taskbarStayaliveTimer.Start();

    }
    static public void Dismiss()
    {
        lock (_toastLock)
        {
            _taskbarStayaliveTimer.Stop();
            if (toast != null)
            {
                try
                {
                    // toast is cleared only after Hide succeeds; any exception is swallowed and
                    // the reference is kept.
                    ToastNotificationManager.CreateToastNotifier(AppId).Hide(toast);
                    toast = null;
                }
                catch{ }
            }
        }
    }

    /// <summary>
    /// Rebuilds the toast from the fields StartRefresh set, so each tick shows the same texts, and
    /// stores it in the field that Dismiss hides.
    /// </summary>
    private static void CreateTaskbarNotifyPersistent()
    {
        XmlDocument toastXml;
        if (imageFile != null && imageFile != string.Empty)
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
            XmlNodeList imageElements = toastXml.GetElementsByTagName("image");
            imageElements[0].Attributes.GetNamedItem("src").NodeValue = @"file:///" + Path.GetFullPath(imageFile);
        }
        else
        {
            toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
        }

        var elements = toastXml.GetElementsByTagName("text");
        elements[0].InnerText = alertMessage;
        elements[1].InnerText = counterMessage;
        elements[2].InnerText = eventDateTimeStr;

        var toastNode = toastXml.SelectSingleNode("/toast");
        ((XmlElement)toastNode).SetAttribute("launch", "");
        ((XmlElement)toastNode).SetAttribute("duration", "long");
        var audioElement = toastXml.CreateElement("audio");
        audioElement.SetAttribute("src", "ms-winsoundevent:Notification.Looping.Alarm2");
        toastNode.AppendChild(audioElement);

        toast = new ToastNotification(toastXml);
        ToastNotificationManager.CreateToastNotifier(AppId).Show(toast);
    }
}
