// Replacement for the auto-scaling rich text box of the BR controls library, which no registry
// serves. It holds only the members this project calls: ScaleFontToFit picks the largest font size
// between MinFontSize and MaxFontSize at which the whole text fits the box, and
// HorizontalAlignment aligns all of the text, also after the text is replaced.
using System.Drawing;
using System.Windows.Forms;

namespace BR.AutoScaling
{
    public class AutoScalingRichTextBox : RichTextBox
    {
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

        public AutoScalingRichTextBox()
        {
            MinFontSize = 6;
            MaxFontSize = 72;
        }

        public float MinFontSize { get; set; }

        public float MaxFontSize { get; set; }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set
            {
                horizontalAlignment = value;
                ApplyAlignment();
            }
        }

        /// <summary>
        /// Searches whole point sizes from MaxFontSize down to MinFontSize and keeps the first at
        /// which the text, wrapped to the box width when the box is multiline, fits the box.
        /// MinFontSize is used when no size fits.
        /// </summary>
        public void ScaleFontToFit()
        {
            float size = MaxFontSize;
            while (size > MinFontSize && !Fits(size))
                size -= 1;
            if (size < MinFontSize)
                size = MinFontSize;
            Font = new Font(Font.FontFamily, size, Font.Style);
            ApplyAlignment();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            ApplyAlignment();
        }

        private bool Fits(float size)
        {
            Size area = ClientSize;
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            if (Multiline && WordWrap)
                flags |= TextFormatFlags.WordBreak;
            using (Font font = new Font(Font.FontFamily, size, Font.Style))
            {
                Size needed = TextRenderer.MeasureText(Text, font, new Size(area.Width, int.MaxValue), flags);
                return needed.Width <= area.Width && needed.Height <= area.Height;
            }
        }

        private void ApplyAlignment()
        {
            int start = SelectionStart;
            int length = SelectionLength;
            SelectAll();
            SelectionAlignment = horizontalAlignment;
            Select(start, length);
        }
    }
}
