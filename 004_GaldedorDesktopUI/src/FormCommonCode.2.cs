using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Net;
using System.Drawing.Text;

namespace Galdedor.DesktopUI
{
    // for lowest-common denominators...
    public class FormCommonCode
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Moves the form to the top-left corner of the screen at the given zero-based index in
        /// Screen.AllScreens and returns that screen; an out-of-range or negative index throws
        /// inside the try and falls back to the primary screen.
        /// </summary>
        public static Screen showOnMonitor(int showOnMonitor, Form f)
        {
            Screen[] sc;
            sc = Screen.AllScreens;
            try
            {
                f.Left = sc[showOnMonitor].Bounds.Left;
                f.Top = sc[showOnMonitor].Bounds.Top;
                // Manual start position is what makes Windows honour the Left and Top just set;
                // without it the form would be placed by the system when shown.
                f.StartPosition = FormStartPosition.Manual;
            }
            catch (Exception e)
            {
                log.Error("in showonmonitor (" + e.Message);
                // default to primary screen.
                f.Left = Screen.PrimaryScreen.Bounds.Left;
                f.Top = Screen.PrimaryScreen.Bounds.Top;
                // On the fallback path the form gets the default Windows location, so the
                // primary-screen Left/Top above are only a starting value.
                f.StartPosition = FormStartPosition.WindowsDefaultLocation;
                return Screen.PrimaryScreen;
            }

            Console.WriteLine("we're on monitor: (" + f.Left + "," + f.Top);
            return sc[showOnMonitor];
        }

        /// <summary>
        /// Turns an absolute or percentage size into pixels, clamped to (0, pScreenVal]. With
        /// pScreenVal 1920: "800" gives 800, "50%" gives 50*0.01*1920 = 960, "150%" caps to 100%
        /// and gives 1920, "2500" clamps to 1920, and "" or "0" gives pDefaultValueOnError.
        /// </summary>
        public static int ClientSizeHelper(string pInputStr, int pScreenVal, int pDefaultValueOnError)
        {
            int val = 0;
            string RegexPattern = @"(\d*)(%?)";
            try
            {
                // The pattern is unanchored and \d* may match nothing, so input that starts with a
                // non-digit such as "x50%" yields an empty first group; Convert.ToInt32 then
                // throws and the catch returns the default.
                Match m = Regex.Match(pInputStr, RegexPattern);
                val = Convert.ToInt32(m.Groups[1].Value);
                if ((m.Groups[2].Success) && m.Groups[2].Value.Equals("%"))
                {

                    //percent val.
                    if (val > 100) { val = 100; } else if (val < 0) { val = 10; };
                    val = (int)(val * 0.01 * pScreenVal);
                }
            }
            catch
            {
                val = pDefaultValueOnError;
            }
            // Zero or negative results, including a percentage that rounds down to 0, are replaced
            // by the default; anything at or above the screen size becomes the screen size.
            if (val <= 0) { val = pDefaultValueOnError; }
            else if (val >= pScreenVal) { val = pScreenVal; }
            return val;

        }

        /// <summary>
        /// Downloads an image over HTTP(S) and returns it as a Bitmap, or null when the request,
        /// response or decoding fails; the error is only logged.
        /// </summary>
        public static Bitmap LoadPicture(string url)
        {
            Stream strm = null;
            HttpWebResponse st_Rpt = null;

            /* +++ Bitmap download +++ */
            Bitmap bm = null;

            try
            {
                // Load the picture from the server.
                HttpWebRequest st_Req = (HttpWebRequest)WebRequest.Create(url);
                st_Req.AllowWriteStreamBuffering = true;
                st_Rpt = (HttpWebResponse)st_Req.GetResponse();

                //Get the stream back
                if ((strm = st_Rpt.GetResponseStream()) != null)
                {
                    using (Bitmap loaded = new Bitmap(strm))
                    {
                        // GDI+ needs the source stream to stay open for the life of a Bitmap built
                        // from it, so the image is copied into a new Bitmap that no longer depends
                        // on the response stream closed below.
                        bm = new Bitmap(loaded);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("exception loading picture:" + e.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the stream and response are released even
                // when decoding throws.
                if (strm != null)
                {
                    strm.Close();
                }

                if (st_Rpt != null)
                {
                    st_Rpt.Close();
                }
            }
            return bm;
        }

        /// <summary>
        /// Parsed case-insensitively from its name by SetPropertiesThroughReflection, so a stored
        /// "topright" selects TopRight.
        /// </summary>
        public enum Corner
        {
            TopLeft,
            TopRight,
            BottomRight,
            BottomLeft,
            Center
        }
        /// <summary>
        /// Scales the image to fit inside the PictureBox while keeping its aspect ratio, draws it
        /// on a white canvas of exactly the box's size, and returns a freshly decoded copy; null
        /// input gives null.
        /// </summary>
        public static Image resizeImage(Image image, PictureBox canvas, bool centerImage)
        {
            if (image == null || canvas == null)
            {
                return null;
            }
            var width = canvas.Size.Width;
            var height = canvas.Size.Height;
            int srcwidth = image.Size.Width;
            int srcheight = image.Size.Height;


            Image thumbnail = new Bitmap(width, height);

            System.Drawing.Graphics graphic =
                         System.Drawing.Graphics.FromImage(thumbnail);

            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Figure out the ratio
            double ratioX = (double)width / (double)srcwidth;
            // Example: a 400x400 image in a 200x100 box gives ratioX 0.5 and ratioY 0.25, so ratio
            // 0.25, a 100x100 drawing, posX (200-100)/2 = 50 and posY 0.
            double ratioY = (double)height / (double)srcheight;
            // use whichever multiplier is smaller
            double ratio = ratioX < ratioY ? ratioX : ratioY;

            // now we can get the new height and width
            int newHeight = Convert.ToInt32(srcheight * ratio);
            int newWidth = Convert.ToInt32(srcwidth * ratio);

            // Now calculate the X,Y position of the upper-left corner 
            // (one of these will always be zero)
            int posX = Convert.ToInt32((width - (image.Width * ratio)) / 2);
            int posY = Convert.ToInt32((height - (image.Height * ratio)) / 2);

            // Without centering the image sits at the top-left and the unused strip on the right
            // or bottom stays white.
            if (!centerImage)
            {
                posX = 0;
                posY = 0;
            }

            // fill the canvas with the background color (we don't want alpha on jpegs)
            graphic.Clear(Color.White);

            // Now draw it
            graphic.DrawImage(image, posX, posY, newWidth, newHeight);
            graphic.Dispose();

            // The canvas is encoded with the second encoder the system reports, at quality 100,
            // into memory and decoded again, so the returned image comes from that encoding rather
            // than the raw canvas.
            ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
            EncoderParameters encoderParameters = new EncoderParameters(1);
            encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            Stream s = new MemoryStream();
            thumbnail.Save(s, info[1], encoderParameters);
            thumbnail.Dispose();
            s.Position = 0;

            // Image.FromStream reads from the stream for the image's lifetime, which is why the
            // stream is rewound and left open here.
            return Image.FromStream(s);
        }

        public static string ReplaceUnicodeCharacters(string pString)
        {

            // Matches \uXXXX escape sequences
            Regex rxUnicode = new Regex(@"\\u(?<Value>[0-9a-fA-F]{4})");
            return rxUnicode.Replace(pString,
                m => ((char)int.Parse(m.Value.Substring(2),
                  System.Globalization.NumberStyles.HexNumber)).ToString());
        }


        /// <summary>
        /// This searches the system for installed fonts. It takes the user's order (set by css font) and attempts just to select one. Obviously system dependent.
        /// </summary>
        /// <param name="cssNames"></param>
        public static System.Drawing.FontFamily FindFontByCSSNames(string cssNames)
        {

            // Names are split on every comma and trimmed of spaces and quotes, so a quoted name
            // such as 'Verdana' matches the installed family Verdana.
            var availablefontnames = cssNames.Split(',');
            using (System.Drawing.Text.InstalledFontCollection installed = new InstalledFontCollection())
            {
                foreach (var curavail in availablefontnames)
                {
                    foreach (FontFamily ffy in installed.Families)
                    {
                        if (ffy.Name == curavail.Trim(' ', '"', '\''))
                        {
                            return ffy;
                        }
                    }
                }
            }

            // Reached when no listed name is an installed family, including generic CSS names such
            // as sans-serif that match no real font.
            return new System.Drawing.FontFamily("Verdana");

        }

        /// <summary>
        /// Throws on the first expectation that fails; each outcome depends on which fonts are
        /// installed on the running machine.
        /// </summary>
        public static void TestFindFontByCssNames()
        {
            if (FindFontByCSSNames("'Comic Sans MS','Verdana','Arial',sans-serif").Name != "Verdana")
            {
                throw new Exception("BROKEN FONT TEST 1");
            }
            if (FindFontByCSSNames("'Doesnotexist MS'" + ",bob,'Times'" + ",and,'Eats,Cake',at,sans-serif").Name != "Times")
            {
                throw new Exception("BROKEN TEST 2 ");
            }

            if (FindFontByCSSNames("'Geneva', 'Comic Sans MS', cursive, sans-serif").Name != "ComicSansMS")
            {
                throw new Exception("BROKEN TEST 3");

            }
        }


        /// <summary>
        /// Applies each dictionary entry to the public property of pForm whose name equals the key,
        /// converting the value by the property's type; types not listed below are silently
        /// ignored. Each key sits in its own try, so one bad entry is logged and the loop
        /// continues.
        /// </summary>
        public void SetPropertiesThroughReflection(Dictionary<string, object> pDictionaryOfSubKeys, Form pForm, FormInfoMessaging mInfoForm = null, FormTickerMode mTickerForm = null, FormDesktopAlertSS mFormDesktopAlert = null)
        {
            if (pDictionaryOfSubKeys == null || pForm == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> pair in pDictionaryOfSubKeys)
            {
                Type objectType = pForm.GetType();
                try
                {
                    log.Info(pair.Key.ToString() + " = " + pair.Value.ToString());
                    // GetProperty returns null for an unknown key, so the type checks below throw
                    // and the catch logs that key.
                    var propertyInfo = objectType.GetProperty(pair.Key);
                    // PlainText goes through the typed form argument matching pForm's runtime type
                    // instead of reflection, so the caller must pass that argument for the
                    // matching form type.
                    if (pair.Key.ToString().Equals("PlainText"))
                    {
                        if (pForm is FormInfoMessaging)
                        {
                            mInfoForm.PlainText = pair.Value.ToString();
                        }
                        else if (pForm is FormTickerMode)
                        {
                            mTickerForm.PlainText = pair.Value.ToString();
                        }
                        else if (pForm is FormDesktopAlertSS)
                        {
                            mFormDesktopAlert.PlainText = pair.Value.ToString();
                        }
                    }
                    else if (pair.Key.ToString().Equals("Version") || pair.Key.ToString().Equals("JsonHTMLContent"))
                    {
                        // These two keys are never applied to the form, whatever their value.
                        log.Error("version is not stored in the registry...");
                    }
                    else if (propertyInfo.PropertyType == typeof(String))
                    {
                        // Assigned as-is, so the value must already be a string; otherwise
                        // SetValue throws and the entry is logged.
                        propertyInfo.SetValue(pForm, pair.Value, null);
                    }
                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        // Parsed from the value's text so both a string "5" and an int 5 from the
                        // registry work.
                        propertyInfo.SetValue(pForm, Int32.Parse(pair.Value.ToString()), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(Boolean))
                    {
                        propertyInfo.SetValue(pForm, Boolean.Parse(pair.Value.ToString()), null);
                    }
                    else if (propertyInfo.PropertyType == typeof(Color))
                    {
                        // Fallback colour if the value isn't valid HTML colour notation: gold for
                        // properties whose name contains "background" (e.g. BackgroundColor),
                        // black otherwise; "#FF0000" or "Red" parse normally.
                        Color cValue = Color.Black;
                        if (propertyInfo.Name.ToLower().Contains("background"))
                        {
                            cValue = Color.Gold;
                        }
                        try
                        {
                            cValue = ColorTranslator.FromHtml(pair.Value.ToString());
                        }
                        catch (Exception e)
                        {
                            log.Error("error on settingpropertiesthroughreflection() type=" + pair.Key.ToString() + " value = " + pair.Value.ToString() + " (" + e.Message);
                        }
                        propertyInfo.SetValue(pForm, cValue, null);
                    }
                    else if (propertyInfo.PropertyType == typeof(Corner))
                    {
                        // Enum.Parse throws for an unknown name rather than returning null, so a
                        // bad value ends in the outer catch and the property keeps its old value.
                        object eCorner = Enum.Parse(typeof(Corner), pair.Value.ToString(), true);
                        if (eCorner != null)
                        {
                            propertyInfo.SetValue(pForm, eCorner, null);
                        }


                    }
                    else if (propertyInfo.PropertyType == typeof(DockStyle))
                    {
                        object eDock = Enum.Parse(typeof(DockStyle), pair.Value.ToString(), true);
                        if (eDock != null)
                        {
                            propertyInfo.SetValue(pForm, eDock, null);
                        }


                    }
                }
                catch (Exception e)
                {
                    log.Error("exception in settingpropertiesthroughreflection() type=" + pair.Key.ToString() + "with (" + e.Message);
                }
            }

        }

        /// <summary>
        /// Reads every value under the app's current-user registry key into a dictionary keyed by
        /// value name; values keep the type the registry returns. An absent key or any registry
        /// error yields an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> GetRegistrySubKeys()
        {

            Dictionary<string, object> pDictionaryOfSubKeys = new Dictionary<string, object>();
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Galdedor\Galdedor2ClientApp"))
                {
                    if (key != null)
                    {

                        foreach (string name in key.GetValueNames())
                        {
                            object value = key.GetValue(name);
                            pDictionaryOfSubKeys.Add(name, value);
                        }
                    }
                    key.Close();
                }
            }
            catch
            {
                // if we get here probably hasn't been set-up yet.
            }

            return pDictionaryOfSubKeys;
        }
    }
}
