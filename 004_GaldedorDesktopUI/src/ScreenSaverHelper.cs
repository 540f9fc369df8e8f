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
