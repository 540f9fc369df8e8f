/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed partial class ResourceHolder {
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal ResourceHolder() { }

    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                resourceMan = new global::System.Resources.ResourceManager("ResourceHolder", typeof(ResourceHolder).Assembly);
            }
            return resourceMan;
        }
    }

    internal static global::System.Drawing.Bitmap GaldedorTaskbarInfo {
        get {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GaldedorTaskbarInfo", resourceCulture)));
        }
    }

    internal static global::System.Drawing.Bitmap GaldedorTaskbarError {
        get {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GaldedorTaskbarError", resourceCulture)));
        }
    }

    internal static global::System.Drawing.Bitmap GaldedorTaskbarError2 {
        get {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GaldedorTaskbarError2", resourceCulture)));
        }
    }

    internal static global::System.Drawing.Bitmap GaldedorTaskbarError3 {
        get {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GaldedorTaskbarError3", resourceCulture)));
        }
    }

    internal static global::System.Drawing.Bitmap GaldedorTaskbarNotifierClose {
        get {
            return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GaldedorTaskbarNotifierClose", resourceCulture)));
        }
    }

    internal static global::System.Drawing.Bitmap galdedor_systems_accunotify_logo() {
        return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("galdedor_systems_accunotify_logo", resourceCulture)));
    }
}
