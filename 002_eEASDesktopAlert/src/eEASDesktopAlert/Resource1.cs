/*
 * Loads pictures from the embedded Resource1 resources through one manager, created on first use
 * and reused; each picture property fetches an object by name.
 */
namespace eEASDesktopAlert
{
    /// <summary>
    /// The pictures of Resource1.resx.
    /// </summary>
    internal class Resource1
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("eEASDesktopAlert.Resource1", typeof(Resource1).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap galdedor_logo_96dpi
        {
            get
            {
                // If the stored object is not a bitmap, the cast throws.
                return (System.Drawing.Bitmap)ResourceManager.GetObject("galdedor_logo_96dpi");
            }
        }
    }
}
