// Stand-in for the Windows speech engine (System.Speech), which Mono does not have. It makes no
// sound: it holds only the members this project calls, reports no installed voices, and plays a
// prompt as time passing (a short time per word plus the prompt's SSML breaks), then raises
// SpeakCompleted, cancelled or not, as the engine does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        private const int MillisecondsPerWord = 300;

        private CancellationTokenSource cancellation = new CancellationTokenSource();
        private int speaking;

        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        public void SetOutputToDefaultAudioDevice()
        {
        }

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            return new ReadOnlyCollection<InstalledVoice>(new List<InstalledVoice>());
        }

        public void SpeakAsync(PromptBuilder promptBuilder)
        {
            CancellationToken token = cancellation.Token;
            SynchronizationContext context = SynchronizationContext.Current;
            int duration = promptBuilder.WordCount * MillisecondsPerWord + promptBuilder.BreakMilliseconds;
            Interlocked.Increment(ref speaking);
            Task.Delay(duration, token).ContinueWith(delay =>
            {
                Interlocked.Decrement(ref speaking);
                SpeakCompletedEventArgs args = new SpeakCompletedEventArgs(false);
                if (context != null)
                    context.Post(state => OnSpeakCompleted(args), null);
                else
                    OnSpeakCompleted(args);
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        /// <summary>
        /// Stops every prompt; each one's SpeakCompleted (cancelled) is raised here, on the caller's
        /// thread, so no other thread has to reach the caller's windows.
        /// </summary>
        public void SpeakAsyncCancelAll()
        {
            CancellationTokenSource running = cancellation;
            cancellation = new CancellationTokenSource();
            running.Cancel();
            for (int stopped = Interlocked.Exchange(ref speaking, 0); stopped > 0; stopped--)
                OnSpeakCompleted(new SpeakCompletedEventArgs(true));
        }

        private void OnSpeakCompleted(SpeakCompletedEventArgs args)
        {
            EventHandler<SpeakCompletedEventArgs> handler = SpeakCompleted;
            if (handler != null)
                handler(this, args);
        }
    }

    public class PromptBuilder
    {
        private static readonly Regex BreakTime = new Regex(@"<break\s+time\s*=\s*['""](\d+)ms['""]", RegexOptions.IgnoreCase);

        internal int WordCount { get; private set; }

        internal int BreakMilliseconds { get; private set; }

        public void AppendText(string textToSpeak)
        {
            WordCount += textToSpeak.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        public void AppendSsmlMarkup(string ssmlMarkup)
        {
            foreach (Match match in BreakTime.Matches(ssmlMarkup))
                BreakMilliseconds += int.Parse(match.Groups[1].Value);
        }
    }

    public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SpeakCompletedEventArgs(bool cancelled)
            : base(null, cancelled, null)
        {
        }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; private set; }
    }

    public class VoiceInfo
    {
        public string Name { get; private set; }
    }
}
