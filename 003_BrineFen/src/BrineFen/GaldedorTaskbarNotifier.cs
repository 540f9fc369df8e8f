/*
 * Draws pop-up notices by subclassing TaskbarNotifier: each constructor picks a background bitmap,
 * then init applies that bitmap, the close button, the text rectangles, colours and fonts. The
 * Show overloads all funnel into the base Show with a stored display duration, and
 * AutoConfigureContentLocations can recompute the text areas from the chosen image's size. The
 * four bitmaps are static, so they are loaded once and shared by every notifier.
 */
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace BrineFen
{
    public class GaldedorTaskbarNotifier : TaskbarNotifier 
    {
        #region Image fields

        /// <summary>
        /// These codes select the background in the int constructor; a value outside 0 to 3 falls
        /// back to the default image.
        /// </summary>
        public const int ERROR3 = 3;
        public const int ERROR2 = 2;
        public const int ERROR = 1;
        public const int INFO = 0;

        protected static Bitmap mInfoImage = ResourceHolder.GaldedorTaskbarInfo;
        protected static Bitmap mErrorImage = ResourceHolder.GaldedorTaskbarError;
        protected static Bitmap mErrorImage2 = ResourceHolder.GaldedorTaskbarError2;
        protected static Bitmap mErrorImage3 = ResourceHolder.GaldedorTaskbarError3;

        #endregion //"Image fields"

        #region Instance fields

        /// <summary>
        /// Field initializers run before the constructor body, so the default constructor sees this
        /// already set to the error image.
        /// </summary>
        protected Bitmap mDefaultBackgroundImage = mErrorImage;

        protected Image mBackgroundImage;
        /// <summary>
        /// Read by the two-argument Show; changing it through setDisplayTime affects every later
        /// Show on this instance.
        /// </summary>
        private int defaultDisplayDuration = 5000;

        #endregion

        public GaldedorTaskbarNotifier()
        {
            init(mDefaultBackgroundImage);
        }

        public GaldedorTaskbarNotifier(Image pBackgroundImage)
        {
            init(pBackgroundImage);
        }

        public GaldedorTaskbarNotifier(int tipType)
        {
            switch (tipType)
            {
                case INFO:
                    init(mInfoImage);
                    break;
                case ERROR:
                    init(mErrorImage);
                    break;
                case ERROR2:
                    init(mErrorImage2);
                    break;
                case ERROR3:
                    init(mErrorImage3);
                    break;
                default:
                    init(mDefaultBackgroundImage);
                    break;
            }
        }

        public void setDisplayTime(int pDisplayTimeInMs)
        {
            defaultDisplayDuration = pDisplayTimeInMs;
        }

        /// <summary>
        /// Public, so calling it again swaps the image and resets all text layout, colours and
        /// fonts to these fixed values.
        /// </summary>
        public void init(Image pBackgroundImage)
        {
            mBackgroundImage = pBackgroundImage;

            SetBackgroundBitmap(mBackgroundImage, Color.FromArgb(255, 255, 255));
            SetCloseBitmap(ResourceHolder.GaldedorTaskbarNotifierClose, Color.FromArgb(255, 0, 255), new Point(309, 14));

            // These fixed rectangles replace any layout set earlier by
            // AutoConfigureContentLocations.
            TitleRectangle = new Rectangle(93, 8, 250, 40);
            ContentRectangle = new Rectangle(90, 29, 250, 50);

            normalTitleColor = Color.FromArgb(0, 0, 0);
            hoverTitleColor = Color.FromArgb(0, 0, 0);
            normalContentColor = Color.FromArgb(0, 0, 0);
            hoverContentColor = Color.FromArgb(0, 0, 102);

            normalTitleFont = new Font("Segoe UI", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            hoverTitleFont = new Font("Segoe UI", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            normalContentFont = new Font("Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            hoverContentFont = new Font("Segoe UI", 11, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Lays out title, content and close button from the current background size; it relies on
        /// init having set mBackgroundImage. For a 400 by 120 image: titleWidth = 400 - (10 + 20) =
        /// 370, contentHeight = 120 - (20 + 15 + 20) = 65, contentWidth = 400 - 40 = 360, the
        /// content starts at y = 20 + 15 + 5 = 40, and the close button goes to (370, 20).
        /// </summary>
        public void AutoConfigureContentLocations()
        {
            int paddingLeft = 10;
            int paddingRight = 10;
            int titleHeight = 15;
            int contentPadLeft = 20;
            int contentPadTop = 20;
            int contentPadRight = 20;
            int contentPadBottom = 20;

            // compute new locations for content
            int titleX = contentPadLeft;
            int titleY = contentPadTop;
            int titleWidth = mBackgroundImage.Width - (paddingLeft + paddingRight * 2);
            int contentHeight = (mBackgroundImage.Height - (contentPadTop + titleHeight + contentPadBottom));
            int contentWidth = mBackgroundImage.Width - (contentPadLeft + contentPadRight);
            int closeButtonX = titleWidth;
            int closeButtonY = titleY;

            // apply new computed size and locations
            TitleRectangle = new Rectangle(titleX, titleY, titleWidth, titleHeight);
            ContentRectangle = new Rectangle(titleX, titleY + titleHeight + 5, contentWidth, contentHeight);
            SetCloseBitmap(ResourceHolder.GaldedorTaskbarNotifierClose, Color.FromArgb(255, 0, 255), new Point(closeButtonX, closeButtonY));
        }

        /// <summary>
        /// The given time is stored, not used once, so later Show calls without a time keep it.
        /// </summary>
        public void Show(string pTitleString, string pContentString, int pShowTimeInMs)
        {
            setDisplayTime(pShowTimeInMs);
            Show(pTitleString, pContentString);
        }

        public void Show(string pTitleString, string pContentString)
        {
            Show(pTitleString, pContentString, 250, defaultDisplayDuration, 350);
        }

        /// <summary>
        /// Passes an empty title, so only the content text is shown.
        /// </summary>
        public void Show(string pContentString)
        {
            Show(string.Empty, pContentString);
        }


        #region Windows Forms Designer Code
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GaldedorTaskbarNotifier
            // 
            this.ClientSize = new System.Drawing.Size(266, 335);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GaldedorTaskbarNotifier";
            this.ResumeLayout(false);

        }

        #endregion
    }

}
