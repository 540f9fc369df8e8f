// Replacement for the markup label of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves. It holds only the members this project calls: the text may carry simple
// markup tags; they are not shown, and <b>, <i> and <u> make the text bold, italic or underlined.
// TextLineAlignment places the text vertically, and WordWrap lets it break onto more lines.
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private static readonly Regex MarkupTag = new Regex("<[^>]*>");

        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private bool wordWrap;

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public eDotNetBarStyle Style { get; set; }

        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set { textLineAlignment = value; Invalidate(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; Invalidate(); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            using (Font font = MarkupFont())
                return TextRenderer.MeasureText(ShownText(), font, Size.Empty, TextFormatFlags.NoPrefix) + Padding.Size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            if (textLineAlignment == StringAlignment.Center)
                flags |= TextFormatFlags.VerticalCenter;
            else if (textLineAlignment == StringAlignment.Far)
                flags |= TextFormatFlags.Bottom;
            if (wordWrap)
                flags |= TextFormatFlags.WordBreak;
            using (Font font = MarkupFont())
                TextRenderer.DrawText(e.Graphics, ShownText(), font, ClientRectangle, ForeColor, flags);
        }

        private string ShownText()
        {
            return WebUtility.HtmlDecode(MarkupTag.Replace(Text, string.Empty));
        }

        private Font MarkupFont()
        {
            FontStyle style = Font.Style;
            string text = Text.ToLowerInvariant();
            if (text.Contains("<b>"))
                style |= FontStyle.Bold;
            if (text.Contains("<i>"))
                style |= FontStyle.Italic;
            if (text.Contains("<u>"))
                style |= FontStyle.Underline;
            return new Font(Font, style);
        }
    }
}
