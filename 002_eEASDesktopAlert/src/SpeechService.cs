/*
 * Speaks text through System.Speech, with optional repetition and a pause after each pass. Speak
 * builds one prompt from the text followed by SSML markup made from the pause length. It stores
 * the repeat count and starts the prompt asynchronously. OnSpeakCompleted counts down and replays
 * the same prompt until the count runs out or the prompt is cleared. The enabled flag turns Speak
 * and StopSpeaking into no-ops, and it is cleared when the synthesizer cannot be set up.
 */
using System;
using System.Reflection;
using System.Speech.Synthesis;
using log4net;

public sealed class SpeechService
{
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private SpeechSynthesizer synthesizer;
    private PromptBuilder prompt;
    private int repeatsRemaining;
    private int pauseMilliseconds;
    private bool enabled;

    /// <summary>
    /// A failure while creating or configuring the synthesizer disables the service instead of
    /// throwing.
    /// </summary>
    public SpeechService()
    {
        try
        {
            log.Debug(StringLookup.zt(-1634844324));
            this.synthesizer = new SpeechSynthesizer();
            this.synthesizer.SetOutputToDefaultAudioDevice();
            this.SetEnabled(true);
            this.synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(this.OnSpeakCompleted);
            log.Debug(StringLookup.zt(-1634844302));
        }
        catch (Exception ex)
        {
            log.Warn(StringLookup.zt(-1634840950) + ex.Message);
            this.SetEnabled(false);
        }
    }

    /// <summary>
    /// Voice names are matched exactly and case-sensitively.
    /// </summary>
    public bool IsVoiceInstalled(string voiceName)
    {
        foreach (InstalledVoice installedVoice in this.synthesizer.GetInstalledVoices())
        {
            if (installedVoice.VoiceInfo.Name.Equals(voiceName))
            {
                return true;
            }
        }
        return false;
    }
    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }
    public bool IsEnabled()
    {
        return this.enabled;
    }
    public void Speak(string text, int repeatCount, int pause)
    {
        try
        {
            // Only a missing synthesizer is rebuilt, and a successful rebuild re-enables the
            // service. An existing synthesizer whose setup failed stays in place, and the service
            // stays disabled.
            if (this.synthesizer == null)
            {
                log.Info(StringLookup.zt(-1634840877));
                this.synthesizer = new SpeechSynthesizer();
                this.synthesizer.SetOutputToDefaultAudioDevice();
                this.synthesizer.SpeakCompleted -= new EventHandler<SpeakCompletedEventArgs>(this.OnSpeakCompleted);
                this.synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(this.OnSpeakCompleted);
                this.SetEnabled(true);
                log.Info(StringLookup.zt(-1634844302));
            }
        }
        catch (Exception ex)
        {
            log.Warn(StringLookup.zt(-1634840950) + ex.Message);
            this.SetEnabled(false);
        }
        log.Info(StringLookup.zt(-1634841078) + this.IsEnabled().ToString() + StringLookup.zt(-1634810661));
        if (this.IsEnabled())
        {
            try
            {
                // A prompt that is still set means earlier speech may be playing or repeating. It
                // is cancelled first so the new text replaces it rather than queueing behind it.
                if (this.prompt != null)
                {
                    this.StopSpeaking();
                }
                this.repeatsRemaining = repeatCount;
                // A negative count means int.MaxValue repeats, which in practice run until
                // StopSpeaking or another Speak call. The completion handler decrements before it
                // checks, so a count of 0 or 1 plays once and a count of 3 plays three times.
                if (repeatCount < 0)
                {
                    this.repeatsRemaining = int.MaxValue;
                }
                this.pauseMilliseconds = pause;
                this.prompt = new PromptBuilder();
                this.prompt.AppendText(text);
                // Pauses up to 60000 go into one piece of markup, and that includes zero or
                // negative values. Longer pauses are split, so 150000 becomes two fixed
                // full-length pieces and one piece built from 30000.
                if (pause <= 60000)
                {
                    this.prompt.AppendSsmlMarkup(StringLookup.zt(-1634841044) + pause.ToString() + StringLookup.zt(-1634841008));
                }
                else
                {
                    int remaining = pause;
                    while (remaining > 0)
                    {
                        if (remaining >= 60000)
                        {
                            this.prompt.AppendSsmlMarkup(StringLookup.zt(-1634841011));
                            remaining -= 60000;
                        }
                        else
                        {
                            this.prompt.AppendSsmlMarkup(StringLookup.zt(-1634841044) + remaining.ToString() + StringLookup.zt(-1634841008));
                            remaining = 0;
                        }
                    }
                }
                this.synthesizer.SpeakAsync(this.prompt);
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.zt(-1634840980) + ex);
            }
        }
    }

    /// <summary>
    /// Clearing the prompt and the counters means nothing can restart the cancelled speech.
    /// Cancellation also raises SpeakCompleted with Cancelled set, and the handler returns early
    /// for that.
    /// </summary>
    public void StopSpeaking()
    {
        log.Debug(StringLookup.zt(-1634840646) + this.IsEnabled().ToString());
        if (this.IsEnabled())
        {
            try
            {
                log.Debug(StringLookup.zt(-1634840610));
                this.synthesizer.SpeakAsyncCancelAll();
                this.prompt = null;
                this.repeatsRemaining = 0;
                this.pauseMilliseconds = 0;
                log.Debug(StringLookup.zt(-1634840578));
            }
            catch (Exception ex)
            {
                log.Error(StringLookup.zt(-1634840816) + ex);
            }
        }
    }
    /// <summary>
    /// A cancelled or failed run ends the repetition without changing the count. Each successful
    /// run uses up one repetition.
    /// </summary>
    private void OnSpeakCompleted(object sender, SpeakCompletedEventArgs args)
    {
        if (args.Cancelled || args.Error != null)
        {
            log.Debug(StringLookup.zt(-1634840787) + args.Cancelled.ToString() + StringLookup.zt(-1634840754) + (args.Error != null ? args.Error.Message : string.Empty));
            return;
        }
        this.repeatsRemaining--;
        if (this.repeatsRemaining > 0 && this.prompt != null)
        {
            this.synthesizer.SpeakAsync(this.prompt);
        }
    }
}
