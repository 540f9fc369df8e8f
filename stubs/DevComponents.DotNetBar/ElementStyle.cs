// Replacement for the style objects of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves: the corner shape and the second background colour, with its own opacity, of
// a control. Only the members this project sets.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        private readonly ColorEx backColor2 = new ColorEx();

        public ColorEx BackColor2
        {
            get { return backColor2; }
        }

        public eCornerType CornerType { get; set; }
    }

    public class ColorEx
    {
        public ColorEx()
        {
            Alpha = 255;
        }

        public Color Color { get; set; }

        public byte Alpha { get; set; }
    }
}
