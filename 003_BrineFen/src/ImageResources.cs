using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

/// <summary>
/// Strongly typed access to the images and icons embedded in the assembly.
/// </summary>
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ImageResources
{
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    internal static ResourceManager ResourceManagerInstance()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager("BrineFen.Properties.Resources", typeof(ImageResources).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo Culture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static Bitmap SearchBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("SearchBitmap", resourceCulture);
    }

    internal static Icon AppIcon()
    {
        return (Icon)ResourceManagerInstance().GetObject("AppIcon", resourceCulture);
    }

    internal static Bitmap ToolbarBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("ToolbarBitmap", resourceCulture);
    }

    internal static Bitmap RefreshBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("RefreshBitmap", resourceCulture);
    }

    internal static Bitmap SettingsBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("SettingsBitmap", resourceCulture);
    }

    internal static Bitmap HelpBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("HelpBitmap", resourceCulture);
    }

    internal static Icon WarningIcon()
    {
        return (Icon)ResourceManagerInstance().GetObject("WarningIcon", resourceCulture);
    }

    internal static Bitmap ClockBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("ClockBitmap", resourceCulture);
    }

    internal static Bitmap BellBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("BellBitmap", resourceCulture);
    }

    internal static Bitmap MailBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("MailBitmap", resourceCulture);
    }

    internal static Bitmap PhoneBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("PhoneBitmap", resourceCulture);
    }

    internal static Bitmap ShieldBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("ShieldBitmap", resourceCulture);
    }

    internal static Bitmap LockBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("LockBitmap", resourceCulture);
    }

    internal static Bitmap CloseHoverBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("closenohighlight", resourceCulture);
    }

    internal static Bitmap PrintBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("PrintBitmap", resourceCulture);
    }

    internal static Bitmap CloseNormalBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("OK", resourceCulture);
    }

    internal static Bitmap InfoBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("console_info_bow", resourceCulture);
    }

    internal static Bitmap UserBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("UserBitmap", resourceCulture);
    }

    internal static Bitmap ErrorBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("console_error_bow", resourceCulture);
    }

    internal static Bitmap FolderBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("FolderBitmap", resourceCulture);
    }

    internal static Bitmap FileBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("FileBitmap", resourceCulture);
    }

    internal static Bitmap GlobeBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("GlobeBitmap", resourceCulture);
    }

    internal static Icon StatusIcon()
    {
        return (Icon)ResourceManagerInstance().GetObject("StatusIcon", resourceCulture);
    }

    internal static Bitmap NetworkBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("NetworkBitmap", resourceCulture);
    }

    internal static Bitmap DeviceBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("DeviceBitmap", resourceCulture);
    }

    internal static Bitmap PortBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("PortBitmap", resourceCulture);
    }

    internal static Bitmap ChartBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("ChartBitmap", resourceCulture);
    }

    internal static Bitmap TableBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("TableBitmap", resourceCulture);
    }

    internal static Bitmap CalendarBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("CalendarBitmap", resourceCulture);
    }

    internal static Bitmap NoteBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("NoteBitmap", resourceCulture);
    }

    internal static Bitmap FlagBitmap()
    {
        return (Bitmap)ResourceManagerInstance().GetObject("FlagBitmap", resourceCulture);
    }
}
