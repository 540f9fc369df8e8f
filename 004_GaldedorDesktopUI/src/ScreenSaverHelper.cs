using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Galdedor.ScreenSaverHelper
{
    public class ScreenSaverHelper
    {
        private const string PlaybackDeviceKey = @"Software\Galdedor\DesktopUI\DefaultPlaybackDevice";

        /// <summary>
        /// What the getters give when nothing is saved.
        /// </summary>
        public const string NoDefaultPlaybackDevice = "NoDefaultPlaybackAudiDeviceAtAppStart";

        private const string DesktopKey = @"Control Panel\Desktop";
        private const string UsersDefaultScreenSaverKey = @"Software\Galdedor\DesktopUI\UsersDefaultScreenSaver";
        private const string ScreenSaverValue = "SCRNSAVE.EXE";
        private const string ScreenSaverActiveValue = "ScreenSaveActive";
        private const string ScreenSaverTimeOutValue = "ScreenSaveTimeOut";

        /// <summary>
        /// While the client runs, the screen saver is on and starts after this many seconds.
        /// </summary>
        public const string NewScreenSaverActive = "1";
        public const string NewScreenSaverTimeOut = "600";

        private Form screenSaverWindow;
        private bool screenSaverEnabled;

        /// <summary>
        /// Holds the client's screen saver window, which shows an alert to be acknowledged on the
        /// lock screen.
        /// </summary>
        public ScreenSaverHelper(Form pScreenSaverWindow, bool pScreenSaverEnabled)
        {
            screenSaverWindow = pScreenSaverWindow;
            screenSaverEnabled = pScreenSaverEnabled;
        }

        /// <summary>
        /// The three keep the user's own screen saver, its on/off and its timeout, as they were
        /// before the client's first start, so they can be put back; a later start keeps them.
        /// </summary>
        public static void SetUsersDefaultScreenSaverAtStartUp()
        {
            KeepUsersDefault(ScreenSaverValue);
        }

        public static void SetUsersDefaultScreenSaverActiveAtStartUp()
        {
            KeepUsersDefault(ScreenSaverActiveValue);
        }

        public static void SetUsersDefaultScreenSaverTimeOutAtStartUp()
        {
            KeepUsersDefault(ScreenSaverTimeOutValue);
        }

        public static void SetNewScreenSaverActiveValueToRegistry()
        {
            SetDesktopValue(ScreenSaverActiveValue, NewScreenSaverActive);
        }

        public static void SetNewScreenSaverTimeOutValueToRegistry()
        {
            SetDesktopValue(ScreenSaverTimeOutValue, NewScreenSaverTimeOut);
        }

        /// <summary>
        /// The file name of the screen saver Windows starts, e.g. "scrnsave.scr"; empty when none
        /// is set.
        /// </summary>
        public static string RunningScreenSaverName()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DesktopKey))
            {
                object value = key == null ? null : key.GetValue(ScreenSaverValue);
                return value == null ? string.Empty : Path.GetFileName(value.ToString());
            }
        }

        /// <summary>
        /// Forgets the user's screen saver settings kept at start up.
        /// </summary>
        public static void deleteUserScreenSaverSettings()
        {
            Registry.CurrentUser.DeleteSubKey(UsersDefaultScreenSaverKey, false);
        }

        private static void KeepUsersDefault(string name)
        {
            using (RegistryKey desktop = Registry.CurrentUser.CreateSubKey(DesktopKey))
            using (RegistryKey kept = Registry.CurrentUser.CreateSubKey(UsersDefaultScreenSaverKey))
            {
                object value = desktop.GetValue(name);
                if (value != null && kept.GetValue(name) == null)
                    kept.SetValue(name, value);
            }
        }

        private static void SetDesktopValue(string name, string value)
        {
            using (RegistryKey desktop = Registry.CurrentUser.CreateSubKey(DesktopKey))
            {
                desktop.SetValue(name, value);
            }
        }

        /// <summary>
        /// Saves the playback device's volume and mute before an alert changes them, so they can
        /// be put back when it ends.
        /// </summary>
        public static void setDefaultPlaybackDeviceSettings(float volume, bool isMuted)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PlaybackDeviceKey))
            {
                key.SetValue("Volume", volume.ToString());
                key.SetValue("IsMuted", isMuted.ToString());
            }
        }

        public static string GetDefaultPlaybackDeviceVolume()
        {
            return GetSavedValue("Volume");
        }

        public static string GetDefaultPlaybackDeviceIsMutedValue()
        {
            return GetSavedValue("IsMuted");
        }

        public static void deleteDefaultPlaybackDeviceSettings()
        {
            Registry.CurrentUser.DeleteSubKey(PlaybackDeviceKey, false);
        }

        private static string GetSavedValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PlaybackDeviceKey))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? NoDefaultPlaybackDevice : value.ToString();
            }
        }
    }
}
