/*
 * Reads and changes the default playback device's master volume and mute through NAudio. Each
 * public method looks the device up anew, so nothing is cached between calls; a failed lookup is
 * logged as a warning and becomes null, which each method checks first.
 */
using System;
using System.Reflection;
using log4net;
using NAudio.CoreAudioApi;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Master volume (0 to 100) and mute of the default playback device. Without such a device
    /// (or without the Windows audio service) the getters give -1 and false and the setters do
    /// nothing.
    /// </summary>
    public static class AudioManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static AudioEndpointVolume GetMasterVolumeObject()
        {
            try
            {
                // Render with the Multimedia role picks the default output device for media
                // playback.
                return new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia).AudioEndpointVolume;
            }
            catch (Exception e)
            {
                log.Warn("No default playback device: " + e.Message);
                return null;
            }
        }

        public static float GetMasterVolume()
        {
            AudioEndpointVolume masterVolume = GetMasterVolumeObject();
            // The scalar runs from 0 to 1, so 0.35 gives 35.
            return masterVolume == null ? -1 : masterVolume.MasterVolumeLevelScalar * 100;
        }

        public static bool GetMasterVolumeMute()
        {
            AudioEndpointVolume masterVolume = GetMasterVolumeObject();
            return masterVolume != null && masterVolume.Mute;
        }

        public static void SetMasterVolume(float newLevel)
        {
            AudioEndpointVolume masterVolume = GetMasterVolumeObject();
            // Negative levels, like the -1 of a failed read, are ignored; anything above 100 is
            // clamped, so 150 sets 1.0 and 50 sets 0.5.
            if (masterVolume != null && newLevel >= 0)
                masterVolume.MasterVolumeLevelScalar = Math.Min(newLevel, 100) / 100;
        }

        public static void SetMasterVolumeMute(bool isMuted)
        {
            AudioEndpointVolume masterVolume = GetMasterVolumeObject();
            if (masterVolume != null)
                masterVolume.Mute = isMuted;
        }
    }
}
