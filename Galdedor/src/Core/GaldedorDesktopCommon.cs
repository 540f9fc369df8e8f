using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Galdedor.Core
{
    /// <summary>
    /// What the desktop client's windows share: the settings read from settings.config beside
    /// this assembly, the contact values the contact form saved, and small helpers.
    /// </summary>
    public static class GaldedorDesktopCommon
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const string SettingsFileName = "settings.config";

        /// <summary>
        /// The name the alert windows' titles begin with.
        /// </summary>
        public const string alerusAlert = "Desktop Alert";
        private const string ContactFormFileName = "\\ContactFormValues.json";

        public static GaldedorConfigurations galdedorConfigurations = ReadSettingsFile() ?? new GaldedorConfigurations();

        /// <summary>
        /// Reads settings.config again. The panic buttons' activation times are kept, so a cooldown
        /// outlives the reload; a missing or unreadable file keeps the current settings.
        /// </summary>
        public static void LoadJson()
        {
            GaldedorConfigurations loaded = ReadSettingsFile();
            if (loaded == null)
                return;
            loaded.configuration.dictPanicButtonsActivated = galdedorConfigurations.configuration.dictPanicButtonsActivated;
            loaded.configuration.LastTimePanicButtonActivated = galdedorConfigurations.configuration.LastTimePanicButtonActivated;
            galdedorConfigurations = loaded;
        }

        private static GaldedorConfigurations ReadSettingsFile()
        {
            string settingsFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SettingsFileName);
            try
            {
                if (File.Exists(settingsFile))
                    return JsonConvert.DeserializeObject<GaldedorConfigurations>(File.ReadAllText(settingsFile));
                log.Warn("No settings file at " + settingsFile);
            }
            catch (Exception ex)
            {
                log.Error("LoadJson: " + settingsFile + " : " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Opens the url in the user's default browser.
        /// </summary>
        public static void LaunchDefaultBrowser(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                log.Error("LaunchDefaultBrowser " + url + " : " + ex.Message);
            }
        }

        /// <summary>
        /// The image scaled to fit width x height with its aspect ratio kept, centred on a
        /// transparent canvas of that size, with a one-pixel grey frame when hasBorder is set.
        /// </summary>
        public static Image FixImageSize(Image image, int width, int height, bool hasBorder)
        {
            if (image == null || width <= 0 || height <= 0)
                return image;
            float scale = Math.Min((float)width / image.Width, (float)height / image.Height);
            int scaledWidth = (int)(image.Width * scale);
            int scaledHeight = (int)(image.Height * scale);
            Bitmap canvas = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, (width - scaledWidth) / 2, (height - scaledHeight) / 2, scaledWidth, scaledHeight);
                if (hasBorder)
                    g.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);
            }
            return canvas;
        }

        public static string GetUserDisplayName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Seconds (or, with inSeconds false, milliseconds) from 1970-01-01 UTC to the given UTC
        /// time.
        /// </summary>
        public static long ConvertToUnixTime(DateTime utcTime, bool inSeconds)
        {
            TimeSpan sinceEpoch = utcTime - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return inSeconds ? (long)sinceEpoch.TotalSeconds : (long)sinceEpoch.TotalMilliseconds;
        }

        /// <summary>
        /// The contact values the contact form saved. On the lock screen (isLockScreen, or
        /// isContactFormOnLockScreen from the form itself) and with the "Both" save location the
        /// machine-wide file is read, otherwise the user's; the shared file under Galdedor is the
        /// fallback. The file holds a JSON object of names and values, or an array of such objects.
        /// isContactForm tells that the contact form itself asks, to prefill its fields.
        /// </summary>
        public static Dictionary<string, string> LoadContactFromJson(bool isLockScreen, bool isContactForm, bool isContactFormOnLockScreen)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string machineFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ContactFormFileName;
            string userFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + ContactFormFileName;
            string sharedFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Galdedor" + ContactFormFileName;

            string file = (isLockScreen || isContactFormOnLockScreen || galdedorConfigurations.configuration.contactFormSaveLocation == "Both") ? machineFile : userFile;
            if (!File.Exists(file))
                file = sharedFile;
            log.Debug("LoadContactFromJson (contact form: " + isContactForm + ") reads " + file);
            try
            {
                if (File.Exists(file))
                {
                    JToken json = JToken.Parse(File.ReadAllText(file));
                    IEnumerable<JObject> objects = json is JArray ? json.Children<JObject>() : new[] { (JObject)json };
                    foreach (JProperty pair in objects.SelectMany(o => o.Properties()))
                        values[pair.Name] = pair.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                log.Error("LoadContactFromJson " + file + " : " + ex.Message);
            }
            return values;
        }

        /// <summary>
        /// True when every required field of the configured contact form has a saved value.
        /// </summary>
        public static bool IsContactFormCompleted()
        {
            ContactForm contactForm = galdedorConfigurations.configuration.contactForm;
            if (contactForm == null)
                return true;
            Dictionary<string, string> values = LoadContactFromJson(false, false, false);
            return contactForm.fields.Where(f => f.required).All(f => values.Any(v =>
                string.Equals(v.Key, (f.eventField ?? string.Empty).Replace("pk:", string.Empty), StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(v.Value)));
        }
    }
}
