// Replacement for TaskbarNotifier, the outside popup-window base class of GaldedorTaskbarNotifier,
// which no package serves. It holds only the members this project calls (GaldedorTaskbarNotifier
// and 004's preset, contact and panic forms): a borderless window drawn from a background bitmap,
// with a close bitmap, a title and a content text, that slides up at the bottom right of the
// working area, stays, and slides down again. It moves itself with a WinForms timer, no user32.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

public class TaskbarNotifier : Form
{
    protected Color normalTitleColor = Color.Black;
    protected Color hoverTitleColor = Color.Black;
    protected Color normalContentColor = Color.Black;
    protected Color hoverContentColor = Color.Black;
    protected Font normalTitleFont = DefaultFont;
    protected Font hoverTitleFont = DefaultFont;
    protected Font normalContentFont = DefaultFont;
    protected Font hoverContentFont = DefaultFont;

    private Image closeBitmap;
    private Color closeTransparencyColor;
    private Point closeLocation;
    private string titleText = string.Empty;
    private string contentText = string.Empty;
    private bool mouseOverTitle;
    private bool mouseOverContent;

    /// <summary>
    /// 1 while sliding up, 2 while staying, 3 while sliding down, 0 when hidden.
    /// </summary>
    private int phase;
    private DateTime phaseStart;
    private int timeToShow;
    private int timeToStay;
    private int timeToHide;
    private readonly Timer timer = new Timer();

    public Rectangle TitleRectangle { get; set; }
    public Rectangle ContentRectangle { get; set; }
    public bool TitleClickable { get; set; }
    public bool ContentClickable { get; set; }
    public bool CloseClickable { get; set; } = true;

    /// <summary>
    /// A click anywhere on the popup hides it.
    /// </summary>
    public bool CloseOnClick { get; set; }

    public TaskbarNotifier()
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        DoubleBuffered = true;
        timer.Interval = 10;
        timer.Tick += OnTimerTick;
    }

    protected override bool ShowWithoutActivation
    {
        get { return true; }
    }

    /// <summary>
    /// The popup takes the size of the bitmap; pixels of the transparency colour are see-through
    /// where the windowing system supports a transparency key.
    /// </summary>
    public void SetBackgroundBitmap(Image pImage, Color pTransparencyColor)
    {
        BackgroundImage = pImage;
        Size = pImage.Size;
        TransparencyKey = pTransparencyColor;
    }

    /// <summary>
    /// The close bitmap is drawn at pLocation, leaving out its pixels of the transparency colour.
    /// </summary>
    public void SetCloseBitmap(Image pImage, Color pTransparencyColor, Point pLocation)
    {
        closeBitmap = pImage;
        closeTransparencyColor = pTransparencyColor;
        closeLocation = pLocation;
        Invalidate();
    }

    /// <summary>
    /// Slides the popup up for pTimeToShow ms, keeps it for pTimeToStay ms and slides it down for
    /// pTimeToHide ms.
    /// </summary>
    public void Show(string pTitle, string pContent, int pTimeToShow, int pTimeToStay, int pTimeToHide)
    {
        titleText = pTitle;
        contentText = pContent;
        timeToShow = pTimeToShow;
        timeToStay = pTimeToStay;
        timeToHide = pTimeToHide;
        Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
        Location = new Point(workingArea.Right - Width, workingArea.Bottom);
        StartPhase(1);
        Invalidate();
        Show();
        timer.Start();
    }

    public new void Hide()
    {
        timer.Stop();
        phase = 0;
        base.Hide();
    }

    private void StartPhase(int pPhase)
    {
        phase = pPhase;
        phaseStart = DateTime.Now;
    }

    /// <summary>
    /// Share of the current phase that has passed, from 0 to 1.
    /// </summary>
    private double Passed(int pPhaseTime)
    {
        return pPhaseTime <= 0 ? 1 : Math.Min(1, (DateTime.Now - phaseStart).TotalMilliseconds / pPhaseTime);
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        int bottom = Screen.PrimaryScreen.WorkingArea.Bottom;
        if (phase == 1)
        {
            double passed = Passed(timeToShow);
            Top = bottom - (int)(Height * passed);
            if (passed >= 1) StartPhase(2);
        }
        else if (phase == 2)
        {
            if (Passed(timeToStay) >= 1) StartPhase(3);
        }
        else if (phase == 3)
        {
            double passed = Passed(timeToHide);
            Top = bottom - Height + (int)(Height * passed);
            if (passed >= 1) Hide();
        }
    }

    private bool OverClose(Point pPoint)
    {
        return closeBitmap != null && new Rectangle(closeLocation, closeBitmap.Size).Contains(pPoint);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (closeBitmap != null)
        {
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorKey(closeTransparencyColor, closeTransparencyColor);
                e.Graphics.DrawImage(closeBitmap, new Rectangle(closeLocation, closeBitmap.Size), 0, 0, closeBitmap.Width, closeBitmap.Height, GraphicsUnit.Pixel, attributes);
            }
        }
        bool titleHover = TitleClickable && mouseOverTitle;
        bool contentHover = ContentClickable && mouseOverContent;
        using (Brush titleBrush = new SolidBrush(titleHover ? hoverTitleColor : normalTitleColor))
        using (Brush contentBrush = new SolidBrush(contentHover ? hoverContentColor : normalContentColor))
        using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisWord })
        {
            e.Graphics.DrawString(titleText, titleHover ? hoverTitleFont : normalTitleFont, titleBrush, TitleRectangle);
            e.Graphics.DrawString(contentText, contentHover ? hoverContentFont : normalContentFont, contentBrush, ContentRectangle, centered);
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        mouseOverTitle = TitleRectangle.Contains(e.Location);
        mouseOverContent = ContentRectangle.Contains(e.Location);
        bool clickable = (TitleClickable && mouseOverTitle) || (ContentClickable && mouseOverContent) || (CloseClickable && OverClose(e.Location));
        Cursor = clickable ? Cursors.Hand : Cursors.Default;
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        mouseOverTitle = false;
        mouseOverContent = false;
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (CloseOnClick || (CloseClickable && OverClose(e.Location)))
        {
            Hide();
        }
    }
}
