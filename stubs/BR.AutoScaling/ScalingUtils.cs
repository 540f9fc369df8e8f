// Replacement for the font scaling helpers of the BR controls library, which no registry serves.
// It holds only the member this project calls.
using System.Drawing;

namespace BR.AutoScaling
{
    public static class ScalingUtils
    {
        /// <summary>
        /// The largest whole point size between minSize and maxSize at which a line of the font's
        /// family and style is no taller than pixelHeight on the given surface; minSize when none
        /// is.
        /// </summary>
        public static int getFontSizeForPixelHeight(Graphics graphics, Font font, int pixelHeight, int minSize, int maxSize)
        {
            for (int size = maxSize; size > minSize; size--)
            {
                using (Font candidate = new Font(font.FontFamily, size, font.Style))
                {
                    if (candidate.GetHeight(graphics) <= pixelHeight)
                        return size;
                }
            }
            return minSize;
        }
    }
}
