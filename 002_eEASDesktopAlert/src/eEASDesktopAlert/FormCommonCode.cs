/*
 * Static helpers for a desktop alert window: placing a form on a chosen monitor, turning size
 * strings such as "50%" or "300px" into pixel counts, downloading an image and fitting it into a
 * PictureBox, turning numeric character references into characters, and choosing a font from a
 * comma-separated list. The methods do not call one another, except that decodeText uses
 * decodeMatch and the font check uses the font lookup. The only shared state is the static logger,
 * so callers need no particular call order.
 */
namespace eEASDesktopAlert
{
#region using directives

using log4net;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

    public sealed class FormCommonCode
    {
        #region Constructors and Destructors

        public FormCommonCode()
        {
        }

        #endregion        

        #region Types and Delegates

        public enum Corner
        {
            TopLeft, 

            TopRight, 

            BottomRight, 

            BottomLeft, 

            Center
        }

        #endregion



        #region Static Fields

        /// <summary>
        /// Logger named after the declaring type; only the screen and image-download helpers write
        /// to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Public Methods

        /// <summary>
        /// A negative or too-large screenNumber throws inside the try, and the catch places the
        /// form on the primary screen instead. In that case the start position falls back to
        /// WindowsDefaultLocation, so the Left/Top values set there may not be applied.
        /// </summary>
        public static Screen getScreenAndSetLocationForForm(int screenNumber, Form fm)
        {
            Screen[] sc;
            sc = Screen.AllScreens;
            try
            {
                fm.Left = sc[screenNumber].Bounds.Left;
                fm.Top = sc[screenNumber].Bounds.Top;
                // Manual start position is needed for the Left/Top just set to take effect when
                // the form is shown.
                fm.StartPosition = FormStartPosition.Manual;
            }
            catch (Exception ex)
            {
                log.Error("getScreenAndSetLocationForForm Error" + ex.Message);
                fm.Left = Screen.PrimaryScreen.Bounds.Left;
                fm.Top = Screen.PrimaryScreen.Bounds.Top;
                fm.StartPosition = FormStartPosition.WindowsDefaultLocation;
                return Screen.PrimaryScreen;
            }

            Console.WriteLine("fm.Left: " + fm.Left + " ,fm.Top: " + fm.Top);

            return sc[screenNumber];
        }

        /// <summary>
        /// Takes the leading digits and treats them as a percentage of alterScreenHeightWidth only
        /// when the suffix is exactly "%", otherwise as pixels. Examples: "50%" with 1080 gives
        /// 50*0.01*1080 = 540; "2000px" with 1080 is clamped to 1080; "0px" or "abc" (empty digits
        /// make Convert.ToInt32 throw) yield alterNumber.
        /// </summary>
        public static int getPixelFromString(string strVal, int alterScreenHeightWidth, int alterNumber)
        {
            int result = 0;
            string regExpression = "(^[0-9]*)([px|%]*$)";
            try
            {
                Match strMatch;
                strMatch = Regex.Match(strVal, regExpression);
                result = Convert.ToInt32(strMatch.Groups[1].Value);
                if (strMatch.Groups[2].Success && strMatch.Groups[2].Value.Equals("%"))
                {
                    if (result > 100)
                    {
                        result = 100;
                    }
                    else if (result < 0)
                    {
                        result = 10;
                    }

                    result = (int)((double)result * 0.01 * alterScreenHeightWidth);
                }
            }
            catch
            {
                result = alterNumber;
            }

            // Final range rule: a non-positive result becomes alterNumber, and anything at or
            // above alterScreenHeightWidth is capped to it.
            if (result <= 0)
            {
                result = alterNumber;
            }
            else if (result >= alterScreenHeightWidth)
            {
                result = alterScreenHeightWidth;
            }

            return result;
        }

        /// <summary>
        /// Returns null when the request, the response or decoding fails; the error is logged and
        /// not rethrown.
        /// </summary>
        public static Bitmap gettImageFromUrl(string url)
        {
            HttpWebResponse aWebResponse;
            Stream imgStreamResponse;

            Bitmap result = null;
            imgStreamResponse = null;
            aWebResponse = null;

            try
            {
                var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                myHttpWebRequest.AllowWriteStreamBuffering = true;
                aWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();

                if ((imgStreamResponse = aWebResponse.GetResponseStream()) != null)
                {
                    // A GDI+ Bitmap built from a stream needs that stream to stay open, so it is
                    // copied into an independent Bitmap before the finally block closes the stream
                    // and response.
                    using (Bitmap loaded = new Bitmap(imgStreamResponse))
                    {
                        result = new Bitmap(loaded);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                log.Error("gettImageFromUrl Error" + ex.Message);
      
                return result;
            }
            finally
            {
                if (imgStreamResponse != null)
                {
                    imgStreamResponse.Close();
                }
                if (aWebResponse != null)
                {
                    aWebResponse.Close();
                }
            }
        }

        /// <summary>
        /// Scales by the smaller of the width and height ratios so the whole image fits the canvas.
        /// Example: a 200x100 box and a 400x400 image give x=0.5 and y=0.25, so zoom 0.25 draws it
        /// at 100x100 and centres it at startX=50, startY=0.
        /// </summary>
        public static Image getImageFromImage(Image img, PictureBox picture, bool isKeepIntactImage)
        {
            if (img == null || picture == null)
            {
                return null;
            }

            /*PictureBox의 사이즈*/
            int canvasW = picture.Size.Width, canvasH = picture.Size.Height;

            int imageW = img.Size.Width, imageH = img.Size.Height;

            Image imgResult = new Bitmap(canvasW, canvasH);
            Graphics g = Graphics.FromImage(imgResult);

            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            double x = (double)canvasW / (double)imageW;
            double y = (double)canvasH / (double)imageH;

            double zoomRatio = x < y ? x : y;
            
            int showW = Convert.ToInt32(imageH * zoomRatio);
            // showH holds the scaled width (imageW*zoom) and showW the scaled height, matching the
            // argument order in DrawImage below.
            int showH = Convert.ToInt32(imageW * zoomRatio);
            
            int startX = Convert.ToInt32((canvasW - img.Width * zoomRatio) / 2);
            int startY = Convert.ToInt32((canvasH - img.Height * zoomRatio) / 2);

            // When the image is not kept intact, it is drawn from the top-left corner instead of
            // being centred.
            if (!isKeepIntactImage)
            {
                startX = 0;
                startY = 0;
            }

            g.Clear(Color.White);
            g.DrawImage(img, startX, startY, showH, showW);
            g.Dispose();

            ImageCodecInfo[] Info = ImageCodecInfo.GetImageEncoders();
            EncoderParameters Params = new EncoderParameters(1);
            Params.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            
            Stream ms = new MemoryStream();
            // The bitmap is re-encoded with the second installed encoder at quality 100 and read
            // back from memory, so the returned Image is backed by that stream.
            imgResult.Save(ms, Info[1], Params);
            ms.Position = 0;
            return Image.FromStream(ms);
        }

        /// <summary>
        /// Replaces each "&amp;#" followed by decimal digits with the character of that code, e.g.
        /// "&amp;#65" becomes "A".
        /// </summary>
        public static string decodeText(string src)
        {
            Regex re;
            re = new Regex(@"&#\d+");
            return re.Replace(src, new MatchEvaluator(decodeMatch));
        }

        /// <summary>
        /// Tries the names in list order, trimming spaces, and returns the first installed family
        /// whose name matches exactly. If none matches, it returns the generic sans-serif family.
        /// </summary>
        public static FontFamily getFirstAviableFontFamily(string fontName)
        {
            var fontnames = fontName.Split(new char[] { ',' });

            using (var installedFontCollection = new InstalledFontCollection())
            {
                foreach (var fontname in fontnames)
                {
                    foreach (var family in installedFontCollection.Families)
                    {
                        if (family.Name == fontname.Trim())
                        {
                            return family;
                        }
                    }
                }
            }

            return FontFamily.GenericSansSerif;
        }

        /// <summary>
        /// Checks three lookups against the family names expected from them and throws the same
        /// message when any result differs.
        /// </summary>
        public static void testFontFamilyExistOrNot()
        {
            if (getFirstAviableFontFamily("굴림").Name != "sans-serif")
            {
                throw new Exception("한글기반의 표시를 사용할없는 資源파일이 적할唯一的因为Desktop Alert에서는 한글을 표시할 족한 一族을 찾다");
            }

            if (getFirstAviableFontFamily("서울남산_L").Name != "Arial")
            {
                throw new Exception("한글기반의 표시를 사용할없는 資源파일이 적할唯一的因为Desktop Alert에서는 한글을 표시할 족한 一族을 찾다");
            }

            if (getFirstAviableFontFamily("뉴고딕M").Name != "돋음체")
            {
                throw new Exception("한글기반의 표시를 사용할없는 資源파일이 적할唯一的因为Desktop Alert에서는 한글을 표시할 족한 一族을 찾다");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Substring(2) drops the "&amp;#" prefix. A digit run too long for int makes int.Parse
        /// throw OverflowException, and the cast to char keeps only the low 16 bits.
        /// </summary>
        private static string decodeMatch(Match match) 
        {
          return ((char)int.Parse(match.Value.Substring(2))).ToString();
        }

        #endregion
    }
}
