// Replacement for the reflection image control of the DotNetBar control suite
// (DevComponents.DotNetBar.Controls), which no registry serves. It holds only the members this
// project calls: Image is drawn in the upper part of the control, and below it a faint upside-down
// copy as its reflection.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionImage : Control
    {
        private const float ReflectionShare = 0.3f;
        private const float ReflectionOpacity = 0.35f;

        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private Image image;

        public ReflectionImage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null || Width <= 0 || Height <= 0)
                return;
            int imageHeight = (int)(Height * (1 - ReflectionShare));
            e.Graphics.DrawImage(image, new Rectangle(0, 0, Width, imageHeight));
            ColorMatrix fade = new ColorMatrix();
            fade.Matrix33 = ReflectionOpacity;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(fade);
                // Flipped about the control's bottom edge: the image's top row lands at the bottom.
                e.Graphics.TranslateTransform(0, Height);
                e.Graphics.ScaleTransform(1, -1);
                e.Graphics.DrawImage(image, new Rectangle(0, 0, Width, Height - imageHeight), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                e.Graphics.ResetTransform();
            }
        }
    }
}
