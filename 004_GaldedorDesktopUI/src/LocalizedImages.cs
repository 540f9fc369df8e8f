using System.Drawing;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// The numbered pictures of the windows: blank placeholders, as the art is not in the tree.
    /// </summary>
    public static class LocalizedImages
    {
        /// <summary>
        /// Question sign.
        /// </summary>
        public static Image GetImage001() { return new Bitmap(48, 48); }

        /// <summary>
        /// Information sign.
        /// </summary>
        public static Image GetImage002() { return new Bitmap(48, 48); }

        /// <summary>
        /// Stop sign.
        /// </summary>
        public static Image GetImage004() { return new Bitmap(48, 48); }

        /// <summary>
        /// The busy picture of the progress overlay.
        /// </summary>
        public static Image GetImage005() { return new Bitmap(200, 200); }
    }
}
