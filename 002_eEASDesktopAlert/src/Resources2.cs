using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode]
internal sealed class Resources2
{
    private static ResourceManager resourceManager;

    private static CultureInfo resourceCulture;

    internal Resources2() { }

    internal static ResourceManager GetResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new ResourceManager(StringLookup.zt(-1634817863), typeof(Resources2).Assembly);
        }
        return resourceManager;
    }
    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }
    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static UnmanagedMemoryStream GetResourceStream()
    {
        return GetResourceManager().GetStream(StringLookup.zt(-1634817868), resourceCulture);
    }
    internal static Bitmap GetBitmap01()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817888), resourceCulture);
    }
    internal static Bitmap GetBitmap02()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817844), resourceCulture);
    }
    internal static Bitmap GetBitmap03()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817803), resourceCulture);
    }
    internal static Icon GetIcon01()
    {
        return (Icon)GetResourceManager().GetObject(StringLookup.zt(-1634818018), resourceCulture);
    }
    internal static Icon GetIcon02()
    {
        return (Icon)GetResourceManager().GetObject(StringLookup.zt(-1634818047), resourceCulture);
    }
    internal static Icon GetIcon03()
    {
        return (Icon)GetResourceManager().GetObject(StringLookup.zt(-1634818006), resourceCulture);
    }
    internal static Bitmap GetBitmap04()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817964), resourceCulture);
    }
    internal static Bitmap GetBitmap05()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817940), resourceCulture);
    }
    internal static Bitmap GetBitmap06()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817634), resourceCulture);
    }
    internal static Bitmap GetBitmap07()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817649), resourceCulture);
    }
    internal static Bitmap GetBitmap08()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817601), resourceCulture);
    }
    internal static Bitmap GetBitmap09()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817632), resourceCulture);
    }
    internal static Bitmap GetBitmap10()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817583), resourceCulture);
    }
    internal static Bitmap GetBitmap11()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817596), resourceCulture);
    }
    internal static Bitmap GetBitmap12()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817565), resourceCulture);
    }
    internal static Bitmap GetBitmap13()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817775), resourceCulture);
    }
    internal static Bitmap GetBitmap14()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817778), resourceCulture);
    }
    internal static Bitmap GetBitmap15()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817744), resourceCulture);
    }
    internal static Bitmap GetBitmap16()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817699), resourceCulture);
    }
    internal static Bitmap GetBitmap17()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634817677), resourceCulture);
    }
    internal static Bitmap GetBitmap18()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814324), resourceCulture);
    }
    internal static Bitmap GetBitmap19()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814298), resourceCulture);
    }
    internal static Bitmap GetBitmap20()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814209), resourceCulture);
    }
    internal static Bitmap GetBitmap21()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814455), resourceCulture);
    }
    internal static Bitmap GetBitmap22()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814432), resourceCulture);
    }
    internal static Bitmap GetBitmap23()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814393), resourceCulture);
    }
    internal static Bitmap GetBitmap24()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814363), resourceCulture);
    }
    internal static Bitmap GetBitmap25()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814077), resourceCulture);
    }
    internal static Bitmap GetBitmap26()
    {
        return (Bitmap)GetResourceManager().GetObject(StringLookup.zt(-1634814031), resourceCulture);
    }
}
