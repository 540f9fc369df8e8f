/*
 * Collects static helpers that the alert forms call directly; they share only the class logger and
 * the global configuration read through GaldedorDesktopCommon. Placement comes first:
 * showOnMonitor picks a screen, and ClientSizeHelper turns a pixel or percentage string into a
 * size bounded by that screen. Contact-form values flow from LoadContactFromJson through
 * ConvertDateTimeAsPerCulture into epoch seconds before being serialised to JSON. Log submission
 * has three steps: ZipLogFiles or ZipSubFoldersLogFiles append recent files to one archive through
 * ZipFilesInFolder, then UploadZipFile posts that archive and deletes it. Most helpers catch their
 * own exceptions, log them and return an empty, null or default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Galdedor.Core;
using BrineFen;
using log4net;
using Microsoft.Win32;
using Newtonsoft.Json;
using static Galdedor.Core.GaldedorDesktopCommon;
using System.Web;

namespace Galdedor.DesktopUI
{
	public class FormCommonCode
	{

		/// <summary>
		/// One logger shared by every static and instance member; it is named after the declaring
		/// type.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// True when one entry of a dismiss-key list names the pressed key or one of its modifiers as a
		/// whole name in the Keys text, such as "F4" or "Alt" in "F4, Alt". An entry that trims to
		/// empty matches no key.
		/// </summary>
		public static bool IsDismissKey(Keys keyData, string dismissKey)
		{
			return dismissKey.Trim().Length > 0 && Array.IndexOf(keyData.ToString().Split(new string[] { ", " }, StringSplitOptions.None), dismissKey.Trim()) >= 0;
		}

		/// <summary>
		/// Attaches the click handler to each document the browser finishes loading, once, because a
		/// page set through DocumentText replaces the interim document only when it has loaded.
		/// </summary>
		public static void AttachClickToEachDocument(WebBrowser browser, HtmlElementEventHandler click)
		{
			browser.DocumentCompleted += (s, ev) =>
			{
				if (browser.Document != null)
				{
					browser.Document.Click -= click;
					browser.Document.Click += click;
				}
			};
		}

		/// <summary>
		/// Moves the form's top-left corner to the chosen screen and returns that screen. An index
		/// outside Screen.AllScreens throws inside the try, so the form falls back to the primary
		/// screen.
		/// </summary>
		public static Screen showOnMonitor(int showOnMonitor, Form f)
		{
			Screen[] screens = Screen.AllScreens;

			try
			{
				f.Left = screens[showOnMonitor].Bounds.Left;
				f.Top = screens[showOnMonitor].Bounds.Top;
				// Manual start position is what makes Windows honour the Left and Top just set;
				// without it the form would open at the default location.
				f.StartPosition = FormStartPosition.Manual;

			}
			catch (Exception e)
			{
				log.Error("ShowOnMonitor while switching screen : " + e.Message);
				f.Left = Screen.PrimaryScreen.Bounds.Left;
				f.Top = Screen.PrimaryScreen.Bounds.Top;
				// In the fallback, WindowsDefaultLocation lets Windows choose the position, so the
				// Left and Top set just above are not used.
				f.StartPosition = FormStartPosition.WindowsDefaultLocation;
				return Screen.PrimaryScreen;
			}

			Console.WriteLine("X Coordinate :" + f.Left.ToString() + "--" + f.Top.ToString());
			return screens[showOnMonitor];
		}

		/// <summary>
		/// Safely parse the string into int or percentage based value
		/// </summary>
		/// <param name="pInputStr"></param>
		/// <param name="pScreenVal"></param>
		/// <param name="pDefaultValueOnError"></param>
		/// <returns></returns>
		public static int ClientSizeHelper(string pInputStr, int pScreenVal, int pDefaultValueOnError)
		{
			// Parses either a plain pixel count or a percentage of pScreenVal. The result is
			// always between 1 and pScreenVal when the default is positive. Worked examples: "50%"
			// with 1920 gives 960; "2500" with 1920 is clamped to 1920; "0", "abc" or null fall
			// back to pDefaultValueOnError.
			int mValue = 0;
			string total = @"(\d+)(%)?";
			try
			{
			   // Regex.Match finds the first digit run anywhere in the string, so "w=30%" is read
			   // as 30 percent. With no digits, Group 1 is empty and Convert.ToInt32 throws, which
			   // lands in the catch.
			   Match m = Regex.Match( pInputStr, total );
			   mValue = Convert.ToInt32 ( m.Groups[1].Value );
			   if (m.Groups[2].Success &&  m.Groups[2].Value.Equals("%"))
				 {
					 if (mValue > 100)
					 {
						 // Percentages above 100 are capped, so "150%" fills the whole screen
						 // value.
						 mValue = 100;
					 }
					 else if (mValue < 0)
					 {
						 mValue = 10 ;
					 }
					 // Converts the percentage to pixels and truncates toward zero: "33%" of 1000
					 // gives 330.
					 mValue = (int) ((mValue * .01 ) * pScreenVal);
				 }
			}
			catch
			{
				mValue = pDefaultValueOnError;
			}

			// Final bounds check applies to both pixel and percentage results, including a
			// percentage that truncated to 0.
			if (mValue <= 0)
			{
				mValue = pDefaultValueOnError;
			}else if (mValue >= pScreenVal)
			{
				mValue = pScreenVal;
			}
			return  mValue;
		}

		/// <summary>
		/// Load image from url
		/// </summary>
		/// <param name="url"></param>
		/// <param name="HttpsProtocols"></param>
		/// <param name="isScreenLocked"></param>
		/// <returns></returns>
		public static Bitmap LoadPicture(string url, string HttpsProtocols = "", bool isScreenLocked = false)
		{
			HttpWebResponse wresp = null;
			Stream s = null;
			Bitmap bitmap = null;

			try
			{
				HttpWebRequest wreq = (HttpWebRequest)WebRequest.Create(url);
				wreq.AllowWriteStreamBuffering = true;
				wresp = (HttpWebResponse)wreq.GetResponse();

				if ((s = wresp.GetResponseStream()) != null)
				{
					using (Bitmap loaded = new Bitmap(s))
					{
						bitmap = new Bitmap(loaded);
					}
				}

			}
			catch (Exception e)
			{
				log.Error("Error in LoadPicture: " + e.Message);

			}
			finally
			{
				// The stream and response are closed in finally so they are released on both the
				// success and the failure path.
				s?.Close();
				wresp?.Close();
			}

			if (bitmap == null)
			{
				log.Info(@"Bitmap is null");
			}
			return bitmap;
		}

		/// <summary>
		///     Resize image.
		/// </summary>
		/// <param name="image"></param>
		/// <param name="canvas"></param>
		/// <param name="centerImage"></param>
		/// <returns></returns>
		public static Image resizeImage(Image image, PictureBox canvas, bool centerImage)
		{
			if (image == null || canvas == null)
			{
				return null;
			}

			var canvasWidth = canvas.Size.Width;
			var canvasHeight = canvas.Size.Height;
			var originalWidth = image.Size.Width;
			var originalHeight = image.Size.Height;

			// The thumbnail always matches the canvas size; only the drawn region inside it is
			// scaled.
			Image thumbnail = new Bitmap(canvasWidth, canvasHeight);
			Graphics graphic = Graphics.FromImage(thumbnail);

			graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			graphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

			// Figure out the ratio
			var ratioX = canvasWidth / (double)originalWidth;
			// Worked example: canvas 200x100, image 400x400 gives ratioX 0.5 and ratioY 0.25, so
			// the smaller 0.25 is used and the image is drawn at 100x100.
			var ratioY = canvasHeight / (double)originalHeight;
			// use whichever multiplier is smaller
			var ratio = ratioX < ratioY ? ratioX : ratioY;

			// now we can get the new height and width
			var newHeight = Convert.ToInt32(originalHeight * ratio);
			var newWidth = Convert.ToInt32(originalWidth * ratio);

			// Now calculate the X,Y position of the upper-left corner
			// (one of these will always be zero)
			var posX = Convert.ToInt32((canvasWidth - (image.Width * ratio)) / 2);
			// Continuing the example: posX = (200 - 100) / 2 = 50 and posY = 0, which centres the
			// 100x100 picture horizontally.
			var posY = Convert.ToInt32((canvasHeight - (image.Height * ratio)) / 2);

			if (!centerImage)
			{
				// Without centring, the picture sits in the top-left corner and the white margin
				// is all on the right or bottom.
				posX = 0;
				posY = 0;
			}

			graphic.Clear(Color.White);
			graphic.DrawImage(image, posX, posY, newWidth, newHeight);

			ImageCodecInfo[] Info = ImageCodecInfo.GetImageEncoders();
			EncoderParameters encoderParameters = new EncoderParameters(1);
			encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);

			Stream s = new MemoryStream();

			// The thumbnail is encoded with the second installed encoder at quality 100 and read
			// back from the memory stream, so the caller gets a re-decoded image instead of the
			// drawing surface.
			thumbnail.Save(s, Info[1], encoderParameters);
			graphic.Dispose();
			thumbnail.Dispose();
			s.Position = 0;

			return System.Drawing.Image.FromStream(s);
		}

		/// <summary>
		/// Returns a font-family having at least one match of CSS-font-family. 
		/// Matching is case insensitive. Use SansSerif as default if no match
		/// It should work as:
		/// 1. Arial, Tahoma => Arial
		/// 2. Arial, Tahoma => Tahoma if there is no match for Arial
		/// 3. anything => anything if nothing matches css font family
		/// </summary>
		/// <param name="cssNames"></param>
		/// <returns>Matched System.Drawing.FontFamily instance.</returns>
		public static FontFamily FindFontByCSSNames(string cssNames)
		{
			// Names are tried in the order they are listed. Each is trimmed of surrounding
			// whitespace and quotes and compared with ordinal string equality against installed
			// family names. The first installed match is returned.
			string[] fonts = cssNames.Split(',');
			using (System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection())
			{
				foreach (string fontname in fonts)
				{
					foreach (FontFamily family in installedFonts.Families)
					{
						if (family.Name == fontname.Trim(' ', '"', '\''))
						{
							return family;
						}
					}
				}
			}
			return FontFamily.GenericSansSerif;
		}

		/// <summary>
		/// Returns the camel-cased event field names of every "datetime" field in the contact form
		/// configuration. For example, an eventField of "--StartDate" becomes "startDate".
		/// </summary>
		public static string[] GetContactFormDateFields()
		{
			var field = GaldedorDesktopCommon.galdedorConfigurations.configuration.contactForm;

			string eventField, mFieldName;
			List<string> _listOfDateField = new List<string>();

			foreach (var ev in field.fields)
			{
				if (ev.type == "datetime")
				{
					eventField = ev.eventField.ToString().Replace("--", string.Empty);
					// Lower-cases only the first character. An eventField that is empty after
					// removing "--" makes eventField[0] throw.
					mFieldName = Char.ToLowerInvariant(eventField[0]) + eventField.Substring(1);
					_listOfDateField.Add(mFieldName);
				}

			}
			return _listOfDateField.ToArray();
		}

		/// <summary>
		/// Same name conversion as GetContactFormDateFields, but for the panic form with the given
		/// id. The id must exist: FirstOrDefault returns null otherwise, and field.fields then
		/// throws.
		/// </summary>
		public static string[] GetPanicFormDateFields(int pPanicFormID)
		{
			var field = GaldedorDesktopCommon.galdedorConfigurations.configuration.panicForms.Where(x => x.panicFormId == pPanicFormID).FirstOrDefault();

			string eventField, mFieldName;
			List<string> _listOfDateField = new List<string>();
			foreach (var ev in field.fields)
			{
				if (ev.type == "datetime")
				{
					eventField = ev.eventField.ToString().Replace("--", string.Empty);
					mFieldName = Char.ToLowerInvariant(eventField[0]) + eventField.Substring(1);
					_listOfDateField.Add(mFieldName);
				}

			}
			return _listOfDateField.ToArray();

		}

		/// <summary>
		/// Loads the contact form values, rewrites every key containing "date" (any case) as UTC
		/// epoch seconds, fills an empty preferred-name value with the logged-in user's display
		/// name, and returns the result as JSON. An empty string is returned when no pairs are
		/// loaded.
		/// </summary>
		public static string GetContactFormMergedJsonWithEpochTime(bool IsLockScreen)
		{
			log.Info("Entering GetContactFormMergedJsonWithEpochTime");

			Dictionary<string, string> mContactFormKeyValuePairs = new Dictionary<string, string>();
			Dictionary<string, string> mContactFormKeyValuePairPreferredName = new Dictionary<string, string>();

			// Changes are collected in separate dictionaries because mContactFormKeyValuePairs is
			// being enumerated; changing it inside that loop would throw
			// InvalidOperationException.
			Dictionary<string, string> mContactFormKeyValuePairsWithNewEpoch = new Dictionary<string, string>();


			try
			{
				log.Debug("Extracting date fields");  

				string mLoggedInUserDisplayName = GetUserDisplayName();
				log.Debug("LoggedInUserFirstName: " + mLoggedInUserDisplayName);  

				mContactFormKeyValuePairs = GaldedorDesktopCommon.LoadContactFromJson(IsLockScreen, false, false);
				foreach (KeyValuePair<string, string> pair in mContactFormKeyValuePairs)
				{ 
					if (pair.Key.ToLower().Contains("date"))
					{
						//if Last Diagnosed Date have new date format 
						log.Info("LastDiagnosed Timespan: " + pair.Key.ToString() + "-" + pair.Value.ToString());

						// An unparseable date does not fail here, because
						// ConvertDateTimeAsPerCulture substitutes the current time. The value is
						// parsed as local time and then converted to UTC before becoming epoch
						// seconds.
						DateTime mLastDiagnosedDate = ConvertDateTimeAsPerCulture(pair.Value.ToString());
						Int64 mUnixTime = GaldedorDesktopCommon.ConvertToUnixTime(mLastDiagnosedDate.ToUniversalTime(), true);
						mContactFormKeyValuePairsWithNewEpoch.Add(pair.Key, mUnixTime.ToString());
					}
					else if ( pair.Key.ToLower().Contains("preferredname") && pair.Value == string.Empty)
					{
						mContactFormKeyValuePairPreferredName.Add(pair.Key, mLoggedInUserDisplayName);
					}
				}

				//Replace if LastDiagnosed exists in a ContactFormKeyValue
				foreach (KeyValuePair<string, string> SourcePair in mContactFormKeyValuePairsWithNewEpoch)
				{
					// Each key is removed and then added again because Add throws on an existing
					// key.
					mContactFormKeyValuePairs.Remove(SourcePair.Key);
					mContactFormKeyValuePairs.Add(SourcePair.Key, SourcePair.Value);
				}

				// Replace preferred name
				foreach (KeyValuePair<string, string> SourcePair in mContactFormKeyValuePairPreferredName)
				{
					mContactFormKeyValuePairs.Remove(SourcePair.Key);
					mContactFormKeyValuePairs.Add(SourcePair.Key, SourcePair.Value);
				}
			}
			catch (Exception ex)
			{
				log.Error("Error in GetContactFormMergedJsonWithEpochTime: " + ex.Message.ToString() + "at stacktrace : "+ex.StackTrace.ToString());
			}

			// Whatever pairs exist are serialised even if an exception stopped the loops part-way,
			// so the output can mix converted and original values.
			if (mContactFormKeyValuePairs.Count > 0)
			{
				return JsonConvert.SerializeObject(mContactFormKeyValuePairs);
			}

			return string.Empty;
		}

		/// <summary>
		/// Reports only whether the text parses; the parsed value is not returned.
		/// Invariant-culture parsing is tried first, and only on failure the explicit en-US formats
		/// below. Null or empty input returns false.
		/// </summary>
		public static Boolean IsDateTime(string text)
		{
			string[] formats = {"M/d/yyyy h:mm:ss tt",  "M/d/yyyy h:mm tt", //US
                                "dd/MM/yyyy hh:mm:ss", "dd/MM/yyyy H:mm:ss tt", //IN
                                "dd.MM.yyyy hh:mm:ss", "dd.MM.yyyy H:mm:ss tt", //DE
                                "MM.dd.yyyy hh:mm:ss", "MM.dd.yyyy H:mm:ss tt" }; // US
			bool mIsValidDateTime = false;
			if (string.IsNullOrEmpty(text))
			{
				return mIsValidDateTime;
			}
			try
			{
				DateTime.Parse(text, CultureInfo.InvariantCulture);
				mIsValidDateTime = true;
			}
			catch (Exception)
			{
				try
				{
					text = DateTime.ParseExact(text, formats, new CultureInfo("en-US"), DateTimeStyles.None).ToString();		
					mIsValidDateTime = true;
				}
				catch (Exception)
				{
					mIsValidDateTime = false;
				}
			}

			return mIsValidDateTime;
		}

		/// <summary>
		/// Parses the text with the invariant culture against the listed exact formats.
		/// DateTimeStyles.AssumeLocal treats the result as local time. For a string that several
		/// formats accept, such as one matching both month-first and day-first patterns, the
		/// earlier entry in the array decides.
		/// </summary>
		public static DateTime ConvertDateTimeAsPerCulture(string text)
		{
			DateTime mDateTime;
			log.Info("Input date to convert: " + text);

			try
			{
				string[] formats = {"M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "dd/MM/yyyy hh:mm:ss", "dd/MM/yyyy H:mm:ss tt",
                            "dd.MM.yyyy hh:mm:ss", "dd.MM.yyyy H:mm:ss tt", "MM.dd.yyyy hh:mm:ss", "MM.dd.yyyy H:mm:ss tt",
                            "M/d/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss", "M/d/yyyy h:mm tt", "MM/dd/yyyy hh:mm:ss", "MM/dd/yyyy h:mm:ss",  
                            "dd/MM/yyyy hh:mm:ss","dd/MM/yyyy h:mm:ss", "dd/MM/yyyy h:mm tt", "dd/MM/yyyy hh:mm tt",
                            "M/d/yyyy hh:mm tt","d/M/yyyy h:mm:ss", "d/M/yyyy h:mm tt", "MM/dd/yyyy hh:mm tt",  
                            "MM/dd/yyyy h:mm tt","MM/dd/yyyy h:mm tt","dd-MM-yyyy hh:mm:ss", "dd-MM-yyyy h:mm:ss", "dd-MM-yyyy h:mm tt", "dd-MM-yyyy hh:mm tt",
                            "M-d-yyyy h:mm:ss", "M-d-yyyy h:mm tt", "MM-dd-yyyy hh:mm:ss", "MM-dd-yyyy h:mm:ss",  
                            "dd-MM-yyyy hh:mm:ss","dd/MM/yyyy h:mm:ss", "dd/MM/yyyy h:mm tt", "dd/MM/yyyy hh:mm tt",
                            "M-d-yyyy hh:mm tt","d-M-yyyy h:mm:ss", "d-M-yyyy h:mm tt", "MM-dd-yyyy hh:mm tt",  
                            "MM-dd-yyyy h:mm tt","MM-dd-yyyy h:mm tt"
                           };

				mDateTime = DateTime.ParseExact(text, formats, CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.AssumeLocal);
			}
			catch (Exception ex)
			{
				log.Error("Error to convert " + text + " to :" + ex.Message.ToString() + "at stacktrace : "+ex.StackTrace.ToString());
				// On any parse failure the current local time is returned rather than an
				// exception, so callers cannot tell a bad input from a real "now".
				mDateTime = DateTime.Now;
			}

			return mDateTime;
		}

		/// <summary>
		/// Re-formats any date accepted by ConvertDateTimeAsPerCulture into the "M/d/yyyy h:mm:ss
		/// tt" invariant pattern. An unparseable input yields the current time in that pattern.
		/// </summary>
		public static string ConvertToUSDateTime(string text)
		{
			DateTime mTempDate = ConvertDateTimeAsPerCulture(text);
			string mReturnString = string.Empty;
			log.Info("Input date to convert: " + text);

			try
			{
				mReturnString = mTempDate.ToString("M/d/yyyy h:mm:ss tt",CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				log.Error("Error to convert " + text + " to :" + ex.Message.ToString() + "at stacktrace : "+ex.StackTrace.ToString());
			}

			return mReturnString;
		}

		/// <summary>
		/// Self-check for FindFontByCSSNames: throws an Exception naming the expected family when a
		/// call does not return it. The results depend on the fonts installed on the machine.
		/// </summary>
		public static void TestFindFontByCssNames()
		{
			// note - only works if you have DejaVu Sans and Sans Serif installed
			if (FindFontByCSSNames("DejaVu Sans, Sans Serif").Name != "Sans Serif")
			{
				throw new Exception("Sans Serif wasn't returned");
			}
			if (FindFontByCSSNames("DejaVuSans, 'Sans Serif'").Name != "DejaVu Sans")
			{
				throw new Exception("DejaVu Sans wasn't returned");
			}
			if (FindFontByCSSNames("'Font that can't exist',  '[SystemDefault]', 'FontThatCan'tExistEither'").Name != "[SystemDefault]")
			{
				throw new Exception("[SystemDefault] wasn't returned");
			}
		}

		/// <summary>
		/// For custom messages, Sets all the properties that are added to the dictionary with the key being the property name
		/// </summary>
		/// <param name="d"></param>
		/// <param name="pForm"></param>
		public void SetPropertiesThroughReflection(Dictionary<string, object> d, Form pForm, FormInfoMessaging mInfoForm = null, FormTickerMode mTickerForm = null, FormDesktopAlertSS mFormDesktopAlert = null)
		{
			if (d != null && pForm != null)
			{
				foreach (KeyValuePair<string, object> kv in d)
				{
					Type t = pForm.GetType();
					try
					{
						log.Info(kv.Key.ToString() + "  " + kv.Value.ToString());

						PropertyInfo p = t.GetProperty(kv.Key);
						// "plainText" goes to the matching typed form argument rather than through
						// reflection, so the caller must pass mInfoForm, mTickerForm or
						// mFormDesktopAlert along with a form of that type.
						if (kv.Key.ToString().Equals("plainText"))
						{
							if (pForm is FormInfoMessaging)
							{
								mInfoForm.PlainText = kv.Value.ToString();

							}    
							else if (pForm is FormTickerMode)
							{
								mTickerForm.PlainText = kv.Value.ToString();
							}   
							else if (pForm is FormDesktopAlertSS)
							{
								mFormDesktopAlert.PlainText = kv.Value.ToString();
							}
						}
						else if (kv.Key.ToString().Equals("headerText") ||  kv.Key.ToString().Equals("headerTextFont"))
						{
							// Header keys are skipped on purpose; only a log line is written for
							// them.
							log.Error("returning from loop"); 
						}
						else if (p.PropertyType == typeof(string))
						{
							p.SetValue(pForm, kv.Value, null);
						}
						else if (p.PropertyType == typeof(int))
						{

							// int and bool values are parsed from their string form, so "12" and
							// "true" or "False" are accepted, and other text throws and is logged.
							p.SetValue(pForm, int.Parse(kv.Value.ToString()), null);
						}
						else if (p.PropertyType == typeof(bool))
						{
							p.SetValue(pForm, bool.Parse(kv.Value.ToString()), null);
						}
						else if (p.PropertyType == typeof(Color))
						{
							Color mColor = Color.Black;
							if (p.Name.ToLower().Contains("footer"))
							{
								// Fallback colour used when the value is not a valid HTML colour:
								// gold for properties whose name contains "footer", black for
								// others.
								mColor = Color.Gold;
							}
							try
							{
								mColor = ColorTranslator.FromHtml(kv.Value.ToString());
							}
							catch (Exception e)
							{
								log.Error("Exception loading Color for property key" + kv.Key.ToString() + "Value:" + kv.Value.ToString() + "-->" + e.Message);
							}
							p.SetValue(pForm, mColor, null);
						}
						else if (p.PropertyType == typeof(Corner))
						{
							// Parsing ignores case, so "topright" and "TopRight" both give
							// Corner.TopRight; numeric strings such as "2" also parse, giving
							// BottomRight.
							var value = Enum.Parse(typeof(Corner), kv.Value.ToString(), true);
							if (value != null)
							{
								p.SetValue(pForm, value, null);
							}
						}
						else if (p.PropertyType == typeof(DockStyle))
						{
							var value = Enum.Parse(typeof(DockStyle), kv.Value.ToString(), true);
							if (value != null)
							{
								p.SetValue(pForm, value, null);
							}
						}
					}
					catch (Exception e)
					{
						log.Error("Exception for property key" + kv.Key.ToString() + "-->" + e.Message);
					}
				}
			}
		}

		/// <summary>
		/// Return SubKeys for Registry -> 
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, object> GetRegistrySubKeys()
		{

			var d = new Dictionary<string, object>();
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Adobe\\Acrobat Reader\\DC\\ShowCenter"))
				{
					if (key != null)
					{
						foreach (string valueName in key.GetValueNames())
						{
							object value = key.GetValue(valueName);
							d.Add(valueName, value);
						}
					}
					key.Close();
				}
			}
			catch { }
			return d;
		}

		/// <summary>
		/// Reads a value from the current wireless connection: the profile name for "Profile", or
		/// the access point BSSID as dash-separated hex for "BSSID" and "BSSID(W)". When several
		/// interfaces exist, the last one enumerated wins.
		/// </summary>
		public static string GetWifiMacAddress(string sWirelessNetworkValue, bool bCheckinVariable = true)
		{
			var output = string.Empty;
			try
			{
				using (var client = new NativeWifi.WlanClient())
				{
					foreach (var wlanIface in client.Interfaces)
					{
						wlanIface.GetAvailableNetworkList(0);
						if (sWirelessNetworkValue == "Profile")
						{
							output = wlanIface.CurrentConnection.profileName.ToString();
						}
						else if (sWirelessNetworkValue == "BSSID" || sWirelessNetworkValue == "BSSID(W)")
						{
							var bssidFull = wlanIface.CurrentConnection.wlanAssociationAttributes.dot11Bssid;
							var len = bssidFull.Length;
							var bssid = new string[len];
							var bssidAddress = 0;
							if (sWirelessNetworkValue == "BSSID(W)") bssidAddress = 1; //ignore the first address character
							for (int i = bssidAddress; i < len; i++)
							{
								// Worked example: the bytes 0A 1B 2C 3D 4E 5F give
								// "0A-1B-2C-3D-4E-5F". For "BSSID(W)", slot 0 stays null, which
								// String.Join renders as empty, so the join gives
								// "-1B-2C-3D-4E-5F" before the leading dash is removed.
								bssid[i] = bssidFull[i].ToString("X2");
							}
							output = String.Join("-", bssid);
							if (sWirelessNetworkValue == "BSSID(W)" && output.Length > 1) output = output.Substring(1, output.Length - 1);//strip the - char
						}
					}
				}
			}
			catch (Exception e)
			{
				log.Debug("GetWifiMacAddress: " + e.Message);
			}

			// When nothing was read and bCheckinVariable is true, the literal "WifiMacAddress" is
			// returned instead of an empty string.
			if (string.IsNullOrEmpty(output) & bCheckinVariable)
			{
				output = "WifiMacAddress";
			}
			return output;
		}

		/// <summary>
		/// Return Account Id for MachineGuid => Registry -> HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography\MachineGuid
		/// </summary>
		/// <returns></returns>
		public static string GetMachineGuid()
		{
			var machineGuid = string.Empty;

			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography"))
				{
					if (key != null)
					{
						if (key.GetValue("MachineGuid") != null)
						{
							machineGuid = key.GetValue("MachineGuid").ToString();
						}
						else
						{
							machineGuid = "DEMOMODE";
						}

					}
				}
			}

			catch (Exception e)
			{
				log.Error("Unauthorised Access : Unable to read MachineGUID" + e.Message);
			}

			return machineGuid;
		}

		/// <summary>
		/// Return the dictionary KeyValuePairs from the datatable
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static Dictionary<string, object> GetAlertMessageDataInKeyValuePair(DataTable dt)
		{
			var dict = new Dictionary<string, object>();
			foreach (DataColumn dc in dt.Columns)
			{
				dict.Add(dc.ColumnName, dt.Rows[0][dc.ColumnName].ToString());
			}
			return dict;
		}

		/// <summary>
		/// Reads the acknowledged message id from the lockscreen acknowledgement XML file
		/// and deletes the file
		/// </summary>
		/// <param name="LockscreenAcknowledgementXmlFile"></param>
		/// <returns></returns>
		public static string GetLockscreenAcknowledgedMessageId(string LockscreenAcknowledgementXmlFile)
		{
			var mAckMessageId = string.Empty;
			try
			{
				if (File.Exists(LockscreenAcknowledgementXmlFile))
				{

					XmlDocument doc = new XmlDocument(); 
					doc.Load(LockscreenAcknowledgementXmlFile);

					// The absolute XPath matches only when the root element is named
					// SetDesktopHeartbeat.
					foreach (XmlNode xnodeToUpdate in doc.DocumentElement.SelectNodes("/SetDesktopHeartbeat"))
					{
						// SelectSingleNode returns null when the path is missing, so InnerText
						// throws and the outer catch returns the empty id without deleting the
						// file.
						mAckMessageId = xnodeToUpdate.SelectSingleNode("userstatuses/userstatus/appinteraction/id").InnerText;

						log.Debug("Attempting to delete the Lockscreen Ack Response XML file...");

						try
						{
							File.Delete(LockscreenAcknowledgementXmlFile);
						}
						catch (Exception ex)
						{
							log.Error("Exception Message(): {Exception Message}, Exception StackTrace: {Exception StackTrace}" + ex.Message + "--" + ex.StackTrace);
						}

						log.Debug("END QRT DEBUG TEST -");

					}
				}

			}
			catch (Exception e)
			{
				log.Error("Ack can not handled by UI : " + e.Message.ToString());
			}
			log.Debug("ack_message_id: " + mAckMessageId);

			return mAckMessageId;
		}

		/// <summary>
		/// Create Zip for log file
		/// </summary>
		/// <param name="zipOutputFile"></param>
		/// <param name="sourceFolder"></param>
		/// <param name="tempFolder"></param>
		public static void ZipSubFoldersLogFiles(string zipOutputFile, string sourceFolder, string tempFolder)
		{
			try
			{
				log.Info("----------------Starting compress log files----------------");
				List<string> subfolders = Directory.GetDirectories(sourceFolder).ToList();

				foreach (string subfolder in subfolders)
				{
					ZipFilesInFolder(zipOutputFile, subfolder, tempFolder);
				}

				log.Info("--------SUCCESSFULLY COMPRESSED LOG FILES-----------");
			}
			catch (Exception ex)
			{
				log.Error("Error in ZipLogFiles: " + ex.Message + "--" + ex.StackTrace);
			}

		}

		/// <summary>
		/// For non team users
		/// </summary>
		/// <param name="zipOutputFile"></param>
		/// <param name="sourceFolder"></param>
		/// <param name="tempFolder"></param>
		public static void ZipLogFiles(string zipOutputFile, string sourceFolder, string tempFolder)
		{
			try
			{
				log.Info("---------Starting non team compress log files----------");
				ZipFilesInFolder(zipOutputFile, sourceFolder, tempFolder);

				log.Info("--------SUCCESSFULLY COMPRESSED LOG FILES-----------");
			}
			catch (Exception ex)
			{
				log.Error("Error in ZipLogFiles: " + ex.Message + "--" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Upload logs zip file in local encrypted path to server
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="postURL"></param>
		public async static void UploadZipFile(string filePath, string postURL)
		{
			try
			{
				log.Info("post to upload zip file!!");
				using (HttpClient client = new HttpClient())
				using (MultipartFormDataContent form = new MultipartFormDataContent())
				using (FileStream stream = File.OpenRead(filePath))
				using (StreamContent content = new StreamContent(stream))
				{
					// The whole file is read into memory before posting.
					byte[] fileData = await content.ReadAsByteArrayAsync();
					using (ByteArrayContent fileContent = new ByteArrayContent(fileData))
					{
						fileContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("multipart/form-data");
						form.Add(fileContent, "file-to-upload", Path.GetFileName(filePath));
						HttpResponseMessage response = await client.PostAsync(postURL, form);
						log.Info("response file upload: " + response.StatusCode);

						string sContent = await response.Content.ReadAsStringAsync();
						log.Info("sContent: " + sContent);
					}
				}
			}
			catch (Exception e)
			{
				log.Error("Error in ZipLogFiles: " + e.Message + "--" + e.StackTrace);
			}
			// Cleanup runs whether or not the upload succeeded: the archive is deleted, along with
			// any file in the same folder whose name contains "GaldedorLoggerWithComplete".
			if (File.Exists(filePath))
			{
				try
				{
					File.Delete(filePath);
				}
				catch (Exception e)
				{
					log.Error("Deletion of file failed: " + e.Message);
				}
				foreach (string fi in Directory.GetFiles(Path.GetDirectoryName(filePath)))
				{
					if (Path.GetFileName(fi).Contains("GaldedorLoggerWithComplete"))
					{
						try
						{
							File.Delete(fi);
						}
						catch (Exception e)
						{
							log.Error("Deletion of file failed: " + e.Message);
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to open the file and reports it as locked only when the IOException carries one of
		/// two specific Win32 codes, taken from the low 16 bits of the HRESULT. Other IO errors and
		/// successful opens both return false.
		/// </summary>
		private static bool FileIsLocked(string sFile)
		{
			try
			{
				using (System.IO.File.Open(sFile, FileMode.Open)) { }
			}
			catch (IOException e)
			{
				var errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);

				return errorCode == 32 || errorCode == 33;
			}

			return false;
		}

		/// <summary>
		/// Appends every file in sourceFolder last written within the past 30 days to the archive.
		/// A missing archive is first created as an empty file so that it can be opened in update
		/// mode.
		/// </summary>
		private static void ZipFilesInFolder(string zipFileName, string sourceFolder, string tempFolder)
		{

			string[] sFolderFiles = System.IO.Directory.GetFiles(sourceFolder); // loop through each physical file in the folder

			if (!File.Exists(zipFileName))
			{
				using (FileStream fs = new FileStream(zipFileName, FileMode.Create)) { }
			}

			using (FileStream zipToOpen = new FileStream(zipFileName, FileMode.Open))
			{
				using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
				{
					foreach (string filePath in sFolderFiles)
					{
						
						var timeOfFile = System.IO.File.GetLastWriteTime(filePath);
						TimeSpan span = System.DateTime.Now.Subtract(timeOfFile);
						// Compares with the current local time: a file written 30.5 days ago is
						// skipped, and one written 29 days ago is included.
						if(span.TotalDays <= 30)
						{

							if (FileIsLocked(filePath))
							{
								var fileName = Path.GetFileName(filePath);
								try
								{
									// FileShare.ReadWrite allows reading a file another process
									// still holds open for writing; its bytes are copied one at a
									// time into tempFolder, and the copy is archived.
									using (FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
									using (FileStream fw = new FileStream(tempFolder + "\\" + fileName, FileMode.Create))
									{
									int data_byte = 0;
									while ((data_byte = fr.ReadByte()) != -1)
									{
										fw.WriteByte((byte)data_byte);
									}
									fr.Close();
									fr.Dispose();
									fw.Close();
									fw.Dispose();
									}
								}
								catch (Exception)
								{
									FormCustomMessageBox frm = new FormCustomMessageBox("Log file connot be submitted because it is already in use");
									frm.Show(LocalizedStrings.LocalizedText133(), LocalizedStrings.LocalizedText143(), string.Empty);
									continue;
								}
								
								// The entry name is the full source path with every hyphen
								// removed, so "C:\Logs\app-1.log" is stored as "C:\Logs\app1.log".
								archive.CreateEntryFromFile(tempFolder + "\\" + fileName, filePath.Replace("-", string.Empty));
							}
							else
							{
								archive.CreateEntryFromFile(filePath, filePath.Replace("-", string.Empty));
							}
						}
					}
				}
			}
		}

		public static string buildURL(string pHostname, int pPort, bool pForceHttps, string pPage)
		{
			// note - not including http modifiers like http:// or https://


			var  sb = new StringBuilder(600);
			if (pPort == 443 || pPort == 8443 || pForceHttps)
			{  // pForceHttps, allows the protocol to be https at an http: web-server.
				sb.Append("https://");
			}
			else
			{
				sb.Append("http://");
			}
			sb.Append(pHostname);
			if (pPort != 80 )
			{
				sb.Append(':');
				sb.Append(pPort);
			}
			sb.Append(pPage);

			log.Info("ClientCommunicationManager.buildURL: " + sb.ToString());

			return sb.ToString();


		}

		/// <summary>
		/// Returns the MAC of the fastest interface whose address has at least 12 hex characters;
		/// on a speed tie the first one found is kept. The start value of -1 lets a zero-speed
		/// adapter qualify, and an empty string means no adapter qualified.
		/// </summary>
		public static string GetMacAddress()
		{
			string macAddress = string.Empty;
			long netspeed = (-1);
			foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
			{
				log.Debug("PhysicalAddress: " + nic.GetPhysicalAddress().ToString() + " Nictype: " + nic.NetworkInterfaceType.ToString());
				string tempmac = nic.GetPhysicalAddress().ToString();
				if (nic.Speed > netspeed && !string.IsNullOrEmpty(tempmac) && tempmac.Length >= 12)
				{
					log.Info("speed: " + nic.Speed.ToString() + "tempmac: " + tempmac);
					netspeed = nic.Speed;
					macAddress = tempmac;
				}
			}
			return macAddress;

		}

		/// <summary>
		/// Replaces the config file's special variables with their values
		/// </summary>
		/// <param name="pInputString"></param>
		/// <returns></returns>
		public static string ReplaceConfigFileVariables(string pInputString, PanicButton PanicButtonObject)
		{
			if (pInputString != null)
			{
				if (pInputString.Contains("{%DMC-computerdomain%}"))
				{
					pInputString = pInputString.Replace("{%DMC-computerdomain%}", Environment.MachineName);
				}
				if (pInputString.Contains("%DMC-computername%"))
				{
					pInputString = pInputString.Replace("%DMC-computername%", Environment.MachineName);
				}
				if (pInputString.Contains("{%Date#dddd, MM/dd/yyyy hh:mm ss%}"))
				{
					pInputString = pInputString.Replace("{%Date#dddd, MM/dd/yyyy hh:mm ss%}", DateTime.Now.ToString("dddd, MM/dd/yyyy hh:mm ss"));
				}
				if (pInputString.Contains("{%Date#MM/dd/yyyy%}"))
				{
					pInputString = pInputString.Replace("{%Date#MM/dd/yyyy%}", DateTime.Now.ToString("MM/dd/yyyy"));
				}

				if (pInputString.Contains("{%WifiMacAddress%}"))
				{
					pInputString = pInputString.Replace("{%WifiMacAddress%}", GetMacAddress());
				}

				if(pInputString.Contains("{%Epoch%}"))
				{
					// Whole seconds since 1970-01-01 in UTC, truncated to an int.
					int cur_time = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
					pInputString = pInputString.Replace("{%Epoch%}",cur_time.ToString());
				}

				//OS Domain
				if (pInputString.Contains("{DOMAIN-name}"))
				{
					pInputString = pInputString.Replace("{DOMAIN-name}", PanicButtonObject.mMessageMonitor.ComputerDomain);
				}
				if (pInputString.Contains("%DOMAIN-name%"))
				{
					pInputString = pInputString.Replace("%DOMAIN-name%", PanicButtonObject.mMessageMonitor.ComputerDomain);
				}

				//User Domain
				if (pInputString.Contains("{%DOMAIN%}"))
				{
					// The braced form is replaced before the bare %DOMAIN% form, so "{%DOMAIN%}"
					// yields the domain without leftover braces.
					pInputString = pInputString.Replace("{%DOMAIN%}", PanicButtonObject.mMessageMonitor.UserDomain);
				}
				if (pInputString.Contains("%DOMAIN%"))
				{
					pInputString = pInputString.Replace("%DOMAIN%", PanicButtonObject.mMessageMonitor.UserDomain);
				}

				//Username
				if (pInputString.Contains("{Username}"))
				{
					pInputString = pInputString.Replace("{Username}", PanicButtonObject.mMessageMonitor.Username);
				}
				if (pInputString.Contains("%Username%"))
				{
					pInputString = pInputString.Replace("%Username%", PanicButtonObject.mMessageMonitor.Username);
				}

				//UserDisplayName
				if (pInputString.Contains("%UserDisplayName%"))
				{
					pInputString = pInputString.Replace("%UserDisplayName%", Galdedor.Core.GaldedorDesktopCommon.GetUserDisplayName());
				}

				// Handling %XXX% environment variables in config file
				try
				{
					const string passwordRegEx = @"%(\w+)%";
					Regex regexAccountPassword = new Regex(passwordRegEx, RegexOptions.Singleline);
					foreach (Match matchAccountPassword in regexAccountPassword.Matches(pInputString))
					{
						if (matchAccountPassword.Success)
						{
							try
							{
								// An undefined variable returns null, and Replace with a null new
								// value removes the placeholder, so "%TEMP%" expands while
								// "%NoSuchVar%" disappears.
								string envar_val = Environment.GetEnvironmentVariable(matchAccountPassword.Groups[1].Value);
								pInputString = pInputString.Replace(matchAccountPassword.Groups[0].Value, envar_val);
							}
							catch (Exception ex)
							{
								log.Error ("Error while retrieving environment variable " + ex.Message);
							}


						}
					}
				}
				catch (Exception ex)
				{
					log.Error ("Error while retrieving environment variable " + ex.Message);
				}

				// Handling {%RegistryKey:XXX%} in config file
				string mRegistryKey = string.Empty;
				try
				{
					// The captured text is split at its last backslash into a key path and a value
					// name. "HKEY_CURRENT_USER\Software\X\Name" reads value "Name" from key
					// "HKEY_CURRENT_USER\Software\X".
					const string passwordRegEx = @"{%RegistryKey:(.*?)%}";
					Regex regexAccountPassword = new Regex(passwordRegEx, RegexOptions.Singleline);
					foreach (Match matchAccountPassword in regexAccountPassword.Matches(pInputString))
					{
						if (matchAccountPassword.Success)
						{
							mRegistryKey = matchAccountPassword.Groups[1].Value;
							try
							{

								int nPos = mRegistryKey.LastIndexOf("\\");
								string sKey = string.Empty, sValue = string.Empty;

								if (nPos != -1)
								{
									sKey = mRegistryKey.Substring(nPos + 1);
									sValue = mRegistryKey.Substring(0, nPos);
								}

								// A capture without a backslash leaves the placeholder unchanged.
								if (!string.IsNullOrEmpty(sKey) && !string.IsNullOrEmpty(sValue))
								{
									object oKeyValue = Microsoft.Win32.Registry.GetValue(sValue, sKey, null);
									// A missing key or value makes GetValue return null, so
									// ToString throws and the catch writes "Invalid RegistryKey"
									// in place of the placeholder.
									pInputString = pInputString.Replace(matchAccountPassword.Groups[0].Value, oKeyValue.ToString());
								}


							}
							catch (Exception ex)
							{
								pInputString = pInputString.Replace(matchAccountPassword.Groups[0].Value, "Invalid RegistryKey");
								log.Error("Invalid RegistryKey in config: " + mRegistryKey + "-->" + ex.Message);
							}
						}
					}
				}
				catch (Exception ex)
				{
					log.Error("Error while retrieving registry key value: " + ex.Message);
				}

				// The removal runs after all expansions, so control characters coming from
				// environment or registry values are dropped too.
				pInputString = stripNonPrintableChars(pInputString); //important to get rid of nonviewable characters
			}

			return pInputString;
		}

		/// <summary>
		/// Keeps only characters with code 32 or higher, which drops tab, carriage return, line
		/// feed and other control characters. A null input throws.
		/// </summary>
		public static string stripNonPrintableChars (string pInputString)
		{
			var sb = new StringBuilder(pInputString.Length);

			foreach (var c in pInputString)
				if (c >= 32)
					sb.Append(c);

			return sb.ToString();
		}

		/// <summary>
		/// Corner values parsed from configuration text by SetPropertiesThroughReflection.
		/// </summary>
		public enum Corner
		{
			TopLeft = 0,
			TopRight = 1,
			BottomRight = 2,
			BottomLeft = 3,
			Center = 4
		}
	}
}
