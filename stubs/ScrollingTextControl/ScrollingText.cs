// Replacement for the scrolling text control (ScrollingTextControl), which no registry serves. It
// holds only the member this project calls: ScrollText is drawn on one line, vertically centred,
// and a timer moves it to the left a few pixels at a time; once it has left the control it enters
// again from the right edge.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScrollingTextControl
{
    public class ScrollingText : Control
    {
        private const int ScrollInterval = 25;
        private const int ScrollDistance = 2;

        private readonly Timer timer = new Timer();
        private string scrollText = string.Empty;
        private float position;
        private float textWidth;

        public ScrollingText()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            timer.Interval = ScrollInterval;
            timer.Tick += Timer_Tick;
            timer.Enabled = true;
        }

        public string ScrollText
        {
            get { return scrollText; }
            set
            {
                scrollText = value ?? string.Empty;
                position = Width;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SizeF textSize = e.Graphics.MeasureString(scrollText, Font);
            textWidth = textSize.Width;
            using (Brush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(scrollText, Font, brush, position, (Height - textSize.Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            position -= ScrollDistance;
            if (position + textWidth < 0)
                position = Width;
            Invalidate();
        }
    }
}
