/*
 * Shows Windows toast notifications under one app ID string. The same string is written as the
 * AppUserModel ID of a shortcut that the static constructor creates in the roaming
 * application-data folder when the file is missing. ShowToast builds and shows a single toast from
 * a text-only or image template. StartRepeating stores four fields, shows a toast at once, and
 * starts a 27-second timer whose handler rebuilds and reshows it from those fields. StopRepeating
 * stops the timer and hides the last repeated toast. Both the tick handler and StopRepeating take
 * toastLock, so a tick cannot show a toast after stopping.
 */
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using MS.WindowsAPICodePack.Internal;
using System;
using System.Diagnostics;
using System.Timers;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

public static class ToastNotifier
{
  private static Timer repeatTimer;
  private static ToastNotification currentToast;
  private static readonly object toastLock = new object();
  private static string imagePath = string.Empty;
  private static string line1 = string.Empty;
  private static string line2 = string.Empty;
  private static string line3 = string.Empty;

  static ToastNotifier()
  {
    // If this throws, the type fails to initialize and every later use of ToastNotifier throws.
    CreateShortcut();
    imagePath = string.Empty;
    line1 = string.Empty;
    line2 = string.Empty;
    line3 = string.Empty;
    // With AutoReset left at its default, the timer fires every 27000 ms until it is stopped.
    repeatTimer = new Timer(27000.0);
    repeatTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
  }

  private static void OnTimerElapsed(object sender, ElapsedEventArgs e)
  {
    lock (toastLock)
    {
      // Checked inside the lock, so a tick that was queued when StopRepeating ran does nothing.
      if (repeatTimer.Enabled)
      {
        Update();
      }
    }
  }

  private static bool CreateShortcut()
  {
    string text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.ov(2132113648);
    // An existing file is left untouched, so a later change of exe path or ID does not reach an
    // old shortcut.
    if (!System.IO.File.Exists(text))
    {
      CreateShortcut(text);
      return true;
    }
    return false;
  }

  private static void CreateShortcut(string shortcutPath)
  {
    string mainModule = Process.GetCurrentProcess().MainModule.FileName;
    string directoryName = System.IO.Path.GetDirectoryName(mainModule);
    string iconPath = directoryName + StringTable.ov(2132113599);
    // The shell-link COM object is used through three interfaces: the link for target and icon,
    // its property store for the app ID, and IPersistFile to write the file. Each result goes
    // through ResultChecker.CheckResult.
    eEASDesktopAlert.IShellLinkW iShellLinkW = (eEASDesktopAlert.IShellLinkW)new eEASDesktopAlert.CShellLink();
    ResultChecker.CheckResult(iShellLinkW.SetPath(mainModule));
    ResultChecker.CheckResult(iShellLinkW.SetArguments(string.Empty));
    ResultChecker.CheckResult(iShellLinkW.SetIconLocation(iconPath, 0));
    eEASDesktopAlert.IPropertyStore iPropertyStore = (eEASDesktopAlert.IPropertyStore)iShellLinkW;
    // Holds the same string later passed to CreateToastNotifier; it is disposed in finally even if
    // setting or committing it fails.
    PropVariant propVariant = new PropVariant(StringTable.ov(2132114246));
    try
    {
      PropertyKey appIdKey = SystemProperties.System.AppUserModel.ID;
      ResultChecker.CheckResult(iPropertyStore.SetValue(ref appIdKey, propVariant));
      ResultChecker.CheckResult(iPropertyStore.Commit());
    }
    finally
    {
      ((IDisposable)propVariant).Dispose();
    }
    eEASDesktopAlert.IPersistFile iPersistFile = (eEASDesktopAlert.IPersistFile)iShellLinkW;
    ResultChecker.CheckResult(iPersistFile.Save(shortcutPath, true));
  }

  public static void ShowToast(string image, string title, string message, string detail, bool withSound, bool alarmSound)
  {
    XmlDocument xmlDocument;
    // A null or empty path selects the text-only template; otherwise the image element's attribute
    // gets a table prefix plus the absolute path.
    if (image == null || image == string.Empty)
    {
      xmlDocument = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
    }
    else
    {
      xmlDocument = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
      xmlDocument.GetElementsByTagName(StringTable.ov(2132126659))[0].Attributes.GetNamedItem(StringTable.ov(2132114279)).NodeValue = StringTable.ov(2132114281) + System.IO.Path.GetFullPath(image);
    }
    // Both templates have three text elements, which are filled in order with title, message and
    // detail.
    XmlNodeList textNodes = xmlDocument.GetElementsByTagName(StringTable.ov(2132114206));
    textNodes[0].InnerText = title;
    textNodes[1].InnerText = message;
    textNodes[2].InnerText = detail;
    IXmlNode toastNode = xmlDocument.SelectSingleNode(StringTable.ov(2132114179));
    XmlElement audioElement = xmlDocument.CreateElement(StringTable.ov(2132114230));
    // alarmSound picks between two sound values. The next attribute is set in both cases, and
    // withSound false adds another with the same value.
    if (alarmSound)
    {
      audioElement.SetAttribute(StringTable.ov(2132114279), StringTable.ov(2132114234));
    }
    else
    {
      audioElement.SetAttribute(StringTable.ov(2132114279), StringTable.ov(2132114420));
    }
    audioElement.SetAttribute(StringTable.ov(2132114331), StringTable.ov(2132114316));
    if (!withSound)
    {
      audioElement.SetAttribute(StringTable.ov(2132114353), StringTable.ov(2132114316));
    }
    ((XmlElement)toastNode).SetAttribute(StringTable.ov(2132114340), StringTable.ov(2132114005));
    toastNode.AppendChild(audioElement);
    // Each call creates a new notification and keeps no reference to it, so StopRepeating cannot
    // hide toasts shown here.
    ToastNotification toastNotification = new ToastNotification(xmlDocument);
    ToastNotificationManager.CreateToastNotifier(StringTable.ov(2132114246)).Show(toastNotification);
  }

  public static void StartRepeating(string image, string title, string message, string detail)
  {
    imagePath = image;
    line1 = title;
    line2 = message;
    line3 = detail;
    // Update runs outside the lock. Timer ticks read the stored fields, so calling StartRepeating
    // again changes the content of later repeats.
    Update();
    repeatTimer.Start();
  }

  public static void StopRepeating()
  {
    lock (toastLock)
    {
      repeatTimer.Stop();
      // Only the toast from the most recent Update is hidden, since earlier repeats are not
      // tracked; a failing Hide is swallowed and leaves currentToast set.
      if (currentToast != null)
      {
        try
        {
          ToastNotificationManager.CreateToastNotifier(StringTable.ov(2132114246)).Hide(currentToast);
          currentToast = null;
        }
        catch
        {
        }
      }
    }
  }

  /// <summary>
  /// Builds the toast as ShowToast does, but from the stored fields and with the sound value
  /// ShowToast uses for alarmSound true. It also sets one extra attribute on the toast element and
  /// stores the result in currentToast for StopRepeating.
  /// </summary>
  private static void Update()
  {
    XmlDocument xmlDocument;
    if (imagePath == null || imagePath == string.Empty)
    {
      xmlDocument = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText04);
    }
    else
    {
      xmlDocument = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastImageAndText04);
      xmlDocument.GetElementsByTagName(StringTable.ov(2132126659))[0].Attributes.GetNamedItem(StringTable.ov(2132114279)).NodeValue = StringTable.ov(2132114281) + System.IO.Path.GetFullPath(imagePath);
    }
    XmlNodeList textNodes = xmlDocument.GetElementsByTagName(StringTable.ov(2132114206));
    textNodes[0].InnerText = line1;
    textNodes[1].InnerText = line2;
    textNodes[2].InnerText = line3;
    IXmlNode toastNode = xmlDocument.SelectSingleNode(StringTable.ov(2132114179));
    XmlElement audioElement = xmlDocument.CreateElement(StringTable.ov(2132114230));
    ((XmlElement)toastNode).SetAttribute(StringTable.ov(2132114340), StringTable.ov(2132114005));
    audioElement.SetAttribute(StringTable.ov(2132114279), StringTable.ov(2132114234));
    ((XmlElement)toastNode).SetAttribute(StringTable.ov(2132114014), StringTable.ov(2132113997));
    toastNode.AppendChild(audioElement);
    currentToast = new ToastNotification(xmlDocument);
    ToastNotificationManager.CreateToastNotifier(StringTable.ov(2132114246)).Show(currentToast);
  }
}
