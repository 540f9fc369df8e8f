using System;
using System.Collections.Generic;
using System.Speech.Synthesis;
using log4net;

namespace eEASDesktopAlert
{

    // This is a utility class used to get the Voices installed on the local computer
    public class TtsHelper
    {

        /// <summary>
        /// One synthesizer is created per helper instance and kept for the helper's lifetime; the
        /// class never disposes it.
        /// </summary>
        private SpeechSynthesizer mSpeechSynthesizer = new SpeechSynthesizer();

        /// <summary>
        /// Writes the installed voices to the console, noting whether
        /// the Microsoft Sam Voice is among them; always returns null
        /// </summary>
        /// <returns></returns>
        public InstalledVoice getMicrosoftSam()
        {
            List<String> voices = new List<string>();
            foreach (InstalledVoice voice in this.mSpeechSynthesizer.GetInstalledVoices())
            {
                System.Console.WriteLine("VOICE: " + voice.VoiceInfo.Name);
                // A substring match, so any voice whose name contains the text counts as found.
                if (voice.VoiceInfo.Name.Contains("Microsoft Sam"))
                {
                    System.Console.WriteLine("Found SAM!");
                }
            }
            // Returns null even when a matching voice is found, so callers only ever get null from
            // this method.
            return null;
        }
    }
}
