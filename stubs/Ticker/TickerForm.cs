// Replacement for the ticker window of the ticker library (Ticker), which no registry serves. It
// holds only the members this project calls: a borderless one-line window whose items scroll
// across it on a timer and start again from the edge once all have passed, with an optional
// dismiss button and close and collapse buttons. Linked items open in the default browser, except
// on a locked screen. Docking does not reserve screen space here; the window only sits where its
// owner puts it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Ticker
{
    public class TickerForm : Form
    {
        [Flags]
        public enum Buttons
        {
            Close = 1,
            MaximizeMinimize = 2
        }

        private const int ScrollInterval = 25;
        private const int ItemGap = 30;
        private const int LineMargin = 4;

        private readonly Timer scrollTimer = new Timer();
        private readonly List<TickerItem> tickerItems = new List<TickerItem>();
        private readonly Dictionary<TickerItem, RectangleF> itemBounds = new Dictionary<TickerItem, RectangleF>();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Button dismissButton = new Button();
        private readonly Button closeButton = new Button();
        private readonly Button sizeButton = new Button();
        private readonly Button[] buttons;
        private Font tickerFont;
        private Buttons visibleButtons;
        private float scrollOffset;
        private float stripWidth;
        private int expandedWidth;
        private DateTime shownAt;
        private bool dragging;
        private Point dragCursor;
        private Point dragLocation;

        public event EventHandler Dismissed;

        public TickerForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            DoubleBuffered = true;
            ScrollDistance = 2;
            TickerFormLanguageCulture = CultureInfo.CurrentUICulture.Name;
            TickerFont = Font;

            dismissButton.Text = "OK";
            dismissButton.AutoSize = true;
            dismissButton.Click += DismissButton_Click;
            closeButton.Text = "X";
            closeButton.Click += (sender, e) => OnDismissed(EventArgs.Empty);
            sizeButton.Text = "_";
            sizeButton.Click += SizeButton_Click;
            buttons = new[] { sizeButton, closeButton, dismissButton };
            foreach (Button button in buttons)
            {
                button.Dock = DockStyle.Right;
                Controls.Add(button);
            }
            VisibleButtons = 0;

            scrollTimer.Tick += ScrollTimer_Tick;
            TickerTimerInitialization();
        }

        public List<TickerItem> TickerItems
        {
            get { return tickerItems; }
        }

        /// <summary>
        /// The font of the titles; the window's height follows it, one line with a small margin.
        /// </summary>
        public Font TickerFont
        {
            get { return tickerFont; }
            set
            {
                tickerFont = value;
                Height = (int)Math.Ceiling(value.GetHeight()) + 2 * LineMargin;
                closeButton.Width = Height;
                sizeButton.Width = Height;
                Invalidate();
            }
        }

        /// <summary>
        /// Pixels the items move on each timer tick.
        /// </summary>
        public int ScrollDistance { get; set; }

        public bool TimerScrollEnabled
        {
            get { return scrollTimer.Enabled; }
            set { scrollTimer.Enabled = value; }
        }

        public Buttons VisibleButtons
        {
            get { return visibleButtons; }
            set
            {
                visibleButtons = value;
                closeButton.Visible = (value & Buttons.Close) != 0;
                sizeButton.Visible = (value & Buttons.MaximizeMinimize) != 0;
            }
        }

        public bool AllowUserToMove { get; set; }

        public bool AllowUserToClose { get; set; }

        /// <summary>
        /// Whether the window floats instead of staying docked at a screen edge.
        /// </summary>
        public bool DockFloat { get; set; }

        /// <summary>
        /// On a locked screen, linked items are not opened.
        /// </summary>
        public bool IsScreenLockedTickerForm { get; set; }

        /// <summary>
        /// Kept for the owner, which handles the keys itself.
        /// </summary>
        public string DismissKeys { get; set; }

        /// <summary>
        /// The dismiss button does nothing for this long after the window is shown.
        /// </summary>
        public int DismissButtonCloseDelayMilliseconds { get; set; }

        public string TickerFormLanguageCulture { get; set; }

        /// <summary>
        /// Applies TickerFormLanguageCulture: a right-to-left language reads from the right, and
        /// its items scroll to the right.
        /// </summary>
        public void SetTickerFormInternationalization()
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(TickerFormLanguageCulture);
            RightToLeft = culture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
        }

        /// <summary>
        /// Stops the scroll timer and puts the items back at their starting edge.
        /// </summary>
        public void TickerTimerInitialization()
        {
            scrollTimer.Enabled = false;
            scrollTimer.Interval = ScrollInterval;
            scrollOffset = RightToLeft == RightToLeft.Yes ? -stripWidth : ClientSize.Width;
            Invalidate();
        }

        public void SetControlColors(Color foreColor, Color backColor)
        {
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public void SetButtonLayout(bool showDismissButton)
        {
            dismissButton.Visible = showDismissButton;
        }

        /// <summary>
        /// Shows the window if it is hidden and puts it above all others.
        /// </summary>
        public void ForceToFront()
        {
            if (!Visible)
                Show();
            TopMost = true;
            BringToFront();
            Activate();
        }

        /// <summary>
        /// Raises Dismissed and closes the window, unless a handler has already disposed of it.
        /// </summary>
        protected virtual void OnDismissed(EventArgs e)
        {
            EventHandler handler = Dismissed;
            if (handler != null)
                handler(this, e);
            if (!IsDisposed)
                Close();
        }

        protected override void OnShown(EventArgs e)
        {
            shownAt = DateTime.Now;
            base.OnShown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            itemBounds.Clear();
            float x = scrollOffset;
            int lineHeight = ClientSize.Height - 2 * LineMargin;
            using (Brush brush = new SolidBrush(ForeColor))
            using (Font linkFont = new Font(TickerFont, TickerFont.Style | FontStyle.Underline))
            {
                foreach (TickerItem item in tickerItems)
                {
                    float width = 0;
                    if (item.Image != null && item.Image.Height > 0)
                    {
                        width = (float)item.Image.Width * lineHeight / item.Image.Height;
                        e.Graphics.DrawImage(item.Image, x, LineMargin, width, lineHeight);
                    }
                    if (!string.IsNullOrEmpty(item.Title))
                    {
                        Font font = item.Link != null ? linkFont : TickerFont;
                        SizeF size = e.Graphics.MeasureString(item.Title, font);
                        e.Graphics.DrawString(item.Title, font, brush, x + width, (ClientSize.Height - size.Height) / 2);
                        width += size.Width;
                    }
                    itemBounds[item] = new RectangleF(x, 0, width, ClientSize.Height);
                    x += width + ItemGap;
                }
            }
            stripWidth = x - scrollOffset;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = AllowUserToMove;
            dragCursor = Cursor.Position;
            dragLocation = Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Location = new Point(dragLocation.X + Cursor.Position.X - dragCursor.X, dragLocation.Y + Cursor.Position.Y - dragCursor.Y);
                return;
            }
            TickerItem item = ItemAt(e.Location);
            Cursor = item != null && item.Link != null ? Cursors.Hand : Cursors.Default;
            string summary = item != null ? item.Summary : null;
            if (toolTip.GetToolTip(this) != (summary ?? string.Empty))
                toolTip.SetToolTip(this, summary);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TickerItem item = ItemAt(e.Location);
            if (item != null && item.Link != null && !IsScreenLockedTickerForm)
                Process.Start(item.Link.AbsoluteUri);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                scrollTimer.Dispose();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        private TickerItem ItemAt(Point point)
        {
            foreach (KeyValuePair<TickerItem, RectangleF> entry in itemBounds)
            {
                if (entry.Value.Contains(point))
                    return entry.Key;
            }
            return null;
        }

        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            if (RightToLeft == RightToLeft.Yes)
            {
                scrollOffset += ScrollDistance;
                if (scrollOffset > ClientSize.Width)
                    scrollOffset = -stripWidth;
            }
            else
            {
                scrollOffset -= ScrollDistance;
                if (scrollOffset + stripWidth < 0)
                    scrollOffset = ClientSize.Width;
            }
            Invalidate();
        }

        private void DismissButton_Click(object sender, EventArgs e)
        {
            if ((DateTime.Now - shownAt).TotalMilliseconds >= DismissButtonCloseDelayMilliseconds)
                OnDismissed(EventArgs.Empty);
        }

        /// <summary>
        /// Collapses the window to its buttons, keeping its right edge, or expands it back.
        /// </summary>
        private void SizeButton_Click(object sender, EventArgs e)
        {
            int right = Right;
            if (expandedWidth == 0)
            {
                expandedWidth = Width;
                int buttonsWidth = 0;
                foreach (Button button in buttons)
                {
                    if (button.Visible)
                        buttonsWidth += button.Width;
                }
                Width = buttonsWidth;
                sizeButton.Text = "+";
            }
            else
            {
                Width = expandedWidth;
                expandedWidth = 0;
                sizeButton.Text = "_";
            }
            Left = right - Width;
        }
    }
}
