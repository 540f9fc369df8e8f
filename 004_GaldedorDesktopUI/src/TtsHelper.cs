/*
 * Wraps System.Speech's SpeechSynthesizer to speak one message asynchronously a requested number
 * of times, with a pause after each repetition. StartSpeaking builds a single PromptBuilder
 * containing the text followed by SSML breaks that add up to the delay, starts it, and records the
 * repeat count. The SpeakCompleted handler decrements that count and replays the same prompt while
 * it stays above zero. StopSpeaking cancels queued speech and clears the prompt and counters,
 * which ends the replay loop. IsTtsCapable records whether the synthesizer could be set up, and it
 * gates both speaking and stopping.
 */
using log4net;
using System;
using System.Reflection;
using System.Speech.Synthesis;

namespace Galdedor.DesktopUI
{
    public class TtsHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        SpeechSynthesizer m_SpeechSyth;
        /// <summary>
        /// Null whenever nothing is playing; SpeakCompleted checks it, so clearing it stops further
        /// repetitions.
        /// </summary>
        PromptBuilder m_Prompt;

        /// <summary>
        /// Remaining repetitions; it counts down in SpeakCompleted.
        /// </summary>
        int speakTimes = 0;
        int speakDelays = 0;
        private bool _isTtsCapable;

        /// <summary>
        /// Uses an exact, case-sensitive name comparison against every installed voice and returns
        /// false when none matches.
        /// </summary>
        public bool IsVoiceInstalled(string pVoiceName)
         {
             foreach (InstalledVoice voice in m_SpeechSyth.GetInstalledVoices())
             {
                 if (voice.VoiceInfo.Name.Equals(pVoiceName))
                 {
                     return true;
                 }
             }
             return false;
         }
        
         /// <summary>
         /// Constructor
         /// </summary>
         public TtsHelper()
         {
             // If creating the synthesizer or selecting the default audio device throws, the
             // exception is logged as a warning and IsTtsCapable is false; m_SpeechSyth may then
             // be null or only partly set up.
             try
             {
                 log.Debug("TtsHelper Initializing" );
                 m_SpeechSyth = new SpeechSynthesizer();                
                 m_SpeechSyth.SetOutputToDefaultAudioDevice();
                 IsTtsCapable = true;
                  // The completion handler is attached once here; it is what drives every
                  // repetition after the first.
                  m_SpeechSyth.SpeakCompleted += SpeakCompleted;                 
                 log.Debug("TtsHelper Finished Initialization");
             }
             catch (Exception exp)
             {
                 log.Warn("TTS Engine Failed to load!  Exception: " + exp.Message);
                 IsTtsCapable = false;
             }
         }

         public bool IsTtsCapable
         {
             get { return _isTtsCapable; }
             set { _isTtsCapable = value; }
         }

         /// <summary>
         /// Starts speaking asynchronously
         /// </summary>
         /// <param name="pMessageText">The message to speak</param>
         /// <param name="pTimesToSpeak">The number of times to speak text</param>
         /// <param name="pDelayBetweenSpeaksInMs">The delay in milliseconds again this only works if pTimesToSpeak is greater than 1</param>
         public void StartSpeaking(string pMessageText, int pTimesToSpeak, int pDelayBetweenSpeaksInMs)
         {
             try
             {
                 // Recreates the synthesizer only when none exists. Removing the handler before
                 // adding it keeps exactly one subscription, so a single completion cannot trigger
                 // two replays.
                 if (m_SpeechSyth == null)
                 {
                     log.Info("TtsHelper Initializing");
                     m_SpeechSyth = new SpeechSynthesizer();
                     m_SpeechSyth.SetOutputToDefaultAudioDevice();
                     m_SpeechSyth.SpeakCompleted -= this.SpeakCompleted;
                     m_SpeechSyth.SpeakCompleted += this.SpeakCompleted;
                     IsTtsCapable = true;
                     log.Info("TtsHelper Finished Initialization");
                 }
             }
             catch (Exception exp)
             {
                 log.Warn("TTS Engine Failed to load!  Exception: " + exp.Message);
                 IsTtsCapable = false;
             }

             log.Info("TtsHelper.IsTtsCapable=" + this.IsTtsCapable.ToString() + " attempting to speak message." );
             if (IsTtsCapable)
             {
                 try
                 {
                     // A previous prompt is cancelled first. Its cancelled completion returns
                     // early in SpeakCompleted and does not consume the new count. StopSpeaking
                     // zeroes the counters, so they must be assigned after this call.
                     if (m_Prompt != null)
                     {
                         StopSpeaking();
                     }
                     speakTimes = pTimesToSpeak;
                     // For example, a request of 3 plays three times: after each completion the
                     // count drops to 2, 1, then 0, and the loop stops. A request of 0 still plays
                     // once, because the first SpeakAsync is not gated by the count. A negative
                     // request repeats up to Int32.MaxValue times.
                     if(pTimesToSpeak < 0){ speakTimes = Int32.MaxValue;};
                     speakDelays = pDelayBetweenSpeaksInMs;
                     m_Prompt = new PromptBuilder();
                     m_Prompt.AppendText(pMessageText);

                     // The pause is appended after the text, so it also follows the final
                     // repetition. Delays of 60000 ms or less go into one break element.
                     if (pDelayBetweenSpeaksInMs <= 60000)
                     {
                         m_Prompt.AppendSsmlMarkup(@"<break time='" + pDelayBetweenSpeaksInMs.ToString() + "ms'/>");
                     }
                     else
                     {
                         // Longer delays are split into break elements of at most 60000 ms each;
                         // for example, 150000 becomes 60000, 60000 and 30000.
                         int remain = pDelayBetweenSpeaksInMs;
                         while ((remain) > 0)
                         {
                             if (remain >= 60000)
                             {
                                 m_Prompt.AppendSsmlMarkup(@"<break time='60000ms'/>");
                                 remain -= 60000;
                             }
                             else
                             {
                                 m_Prompt.AppendSsmlMarkup(@"<break time='" + remain.ToString() + "ms'/>");
                                 remain = 0;
                             }
                         }
                     }
                     // Returns immediately; later repetitions are started from SpeakCompleted, not
                     // from this method.
                     m_SpeechSyth.SpeakAsync(m_Prompt);
                 }
                 catch (Exception exp)
                 {
                     log.Error("Error speaking text:" + exp);
                 }
             }
         }

         /// <summary>
         /// Stops the speech synthesis
         /// </summary>
         public void StopSpeaking()
         {
             log.Debug("StopSpeaking!  IsTtsCapable = " + IsTtsCapable);
             // When the synthesizer never initialised, this does nothing, so m_Prompt and the
             // counters keep their values.
             if (IsTtsCapable)
             {
                 try
                 {
                     log.Debug("StopSpeaking clearing any outstannding prompts"); 
                     // Cancelled prompts still raise SpeakCompleted with Cancelled set, and the
                     // handler then returns without replaying.
                     m_SpeechSyth.SpeakAsyncCancelAll();
                     m_Prompt = null;
                     speakTimes = 0;
                     speakDelays = 0;
                     log.Debug("StopSpeaking Already cleared prompts!");
                 }
                 catch (Exception exp)
                 {
                     log.Error("Error stopping playback:" + exp);
                 }             
             }
         }

         private void SpeakCompleted(object sender, SpeakCompletedEventArgs e)
         {
             // A cancelled or failed run neither decrements the count nor replays, which ends the
             // repetition loop.
             if (e.Cancelled || e.Error != null)
             {
                 log.Debug("TTS Cancelled is " + e.Cancelled.ToString() + " Error exception is: " + (e.Error == null ? "none" : e.Error.Message));
                 return;
             }

             // The m_Prompt check stops replays after StopSpeaking has cleared the prompt, even if
             // the count was still positive.
             speakTimes--;
             if (speakTimes > 0 && m_Prompt != null)
                 m_SpeechSyth.SpeakAsync(m_Prompt);
         }
     }
    
}
