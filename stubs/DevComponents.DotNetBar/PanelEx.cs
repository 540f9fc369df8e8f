// Replacement for the styled panel of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves. It holds only the members this project calls: CanvasColor is the colour the
// panel is filled with, under its background image; Style.BackColor2 fades in over it from top to
// bottom at its own opacity; and rounded corners let the parent's colour show at the corners.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        private const int CornerDiameter = 16;

        private readonly ElementStyle style = new ElementStyle();

        public PanelEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public Color CanvasColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public ElementStyle Style
        {
            get { return style; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle area = ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
                return;
            if (style.BackColor2.Alpha > 0)
            {
                Color endColor = Color.FromArgb(style.BackColor2.Alpha, style.BackColor2.Color);
                using (LinearGradientBrush brush = new LinearGradientBrush(area, Color.Transparent, endColor, 90f))
                    e.Graphics.FillRectangle(brush, area);
            }
            if (style.CornerType == eCornerType.Rounded && Parent != null)
            {
                using (GraphicsPath outline = RoundedOutline(area))
                using (Region corners = new Region(area))
                using (Brush brush = new SolidBrush(Parent.BackColor))
                {
                    corners.Exclude(outline);
                    e.Graphics.FillRegion(brush, corners);
                }
            }
        }

        private static GraphicsPath RoundedOutline(Rectangle area)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddArc(area.Left, area.Top, CornerDiameter, CornerDiameter, 180, 90);
            path.AddArc(area.Right - CornerDiameter, area.Top, CornerDiameter, CornerDiameter, 270, 90);
            path.AddArc(area.Right - CornerDiameter, area.Bottom - CornerDiameter, CornerDiameter, CornerDiameter, 0, 90);
            path.AddArc(area.Left, area.Bottom - CornerDiameter, CornerDiameter, CornerDiameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
