// Replacement for the alert balloon of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves. It holds only the members this project calls: a borderless form painted with
// a gradient from BackColor to BackColor2, its background image in the bottom-right corner and a
// BorderColor frame; Show(bool) slides it in from the side AlertAnimation names, over
// AlertAnimationDuration milliseconds, into the place its owner gave it; its close button raises
// CloseButtonClick, or closes the balloon when nobody handles that.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Balloon : Form
    {
        private const int CloseButtonSize = 12;
        private const int AnimationInterval = 15;

        private readonly Timer animationTimer = new Timer();
        private Color backColor2 = Color.Empty;
        private int backColorGradientAngle = 90;
        private Color borderColor = Color.Empty;
        private bool showCloseButton = true;
        private Point animationStart;
        private Point animationTarget;
        private DateTime animationStartedAt;

        public event EventHandler CloseButtonClick;

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            AlertAnimation = eAlertAnimation.None;
            animationTimer.Interval = AnimationInterval;
            animationTimer.Tick += AnimationTimer_Tick;
        }

        public eAlertAnimation AlertAnimation { get; set; }

        public int AlertAnimationDuration { get; set; }

        /// <summary>
        /// Stored only; nothing here reads it, so every style paints the same rectangle, whereas in
        /// DotNetBar the style chooses between the tipped balloon shape and the rectangular alert.
        /// </summary>
        public eBallonStyle Style { get; set; }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; Invalidate(); }
        }

        public int BackColorGradientAngle
        {
            get { return backColorGradientAngle; }
            set { backColorGradientAngle = value; Invalidate(); }
        }

        /// <summary>
        /// Where BackgroundImage is drawn; bottom-right is the one position this balloon has.
        /// </summary>
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set { showCloseButton = value; Invalidate(); }
        }

        /// <summary>
        /// Shows the balloon where Location puts it, sliding in when an animation is set, and
        /// activates it when activate is true.
        /// </summary>
        public void Show(bool activate)
        {
            animationTarget = Location;
            if (AlertAnimation != eAlertAnimation.None && AlertAnimationDuration > 0)
            {
                switch (AlertAnimation)
                {
                    case eAlertAnimation.BottomToTop:
                        animationStart = new Point(animationTarget.X, animationTarget.Y + Height);
                        break;
                    case eAlertAnimation.LeftToRight:
                        animationStart = new Point(animationTarget.X - Width, animationTarget.Y);
                        break;
                    default:
                        animationStart = new Point(animationTarget.X + Width, animationTarget.Y);
                        break;
                }
                Location = animationStart;
                animationStartedAt = DateTime.Now;
                animationTimer.Start();
            }
            Show();
            if (activate)
                Activate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle area = ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
                return;
            Color endColor = backColor2.IsEmpty ? BackColor : backColor2;
            using (LinearGradientBrush brush = new LinearGradientBrush(area, BackColor, endColor, backColorGradientAngle))
                e.Graphics.FillRectangle(brush, area);
            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, area.Right - BackgroundImage.Width, area.Bottom - BackgroundImage.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderColor.A > 0)
            {
                using (Pen pen = new Pen(borderColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            if (showCloseButton)
            {
                Rectangle button = CloseButtonBounds();
                using (Pen pen = new Pen(ForeColor, 2))
                {
                    e.Graphics.DrawLine(pen, button.Left, button.Top, button.Right, button.Bottom);
                    e.Graphics.DrawLine(pen, button.Left, button.Bottom, button.Right, button.Top);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!showCloseButton || !CloseButtonBounds().Contains(e.Location))
                return;
            if (CloseButtonClick != null)
                CloseButtonClick(this, EventArgs.Empty);
            else
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                animationTimer.Dispose();
            base.Dispose(disposing);
        }

        private Rectangle CloseButtonBounds()
        {
            return new Rectangle(ClientSize.Width - CloseButtonSize - 6, 6, CloseButtonSize, CloseButtonSize);
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            double progress = Math.Min(1d, (DateTime.Now - animationStartedAt).TotalMilliseconds / AlertAnimationDuration);
            Location = new Point(animationStart.X + (int)((animationTarget.X - animationStart.X) * progress),
                animationStart.Y + (int)((animationTarget.Y - animationStart.Y) * progress));
            if (progress >= 1d)
                animationTimer.Stop();
        }
    }
}
