/*
 * Wraps a SpeechSynthesizer to speak a message a given number of times, each repetition followed
 * by pause markup built from the interval. Speak builds one prompt and starts it asynchronously.
 * The SpeakCompleted handler counts down times and restarts the same prompt until the count runs
 * out. Stop cancels playback and clears the prompt and counters. The enabled flag turns false when
 * setup throws, and Speak and Stop skip their work while it is false.
 */
using log4net;
using System;
using System.Reflection;
using System.Speech.Synthesis;

public sealed class SpeechService
{
  private SpeechSynthesizer synthesizer;
  private PromptBuilder promptBuilder;
  private int times;
  private int interval;
  private bool enabled;
  private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

  public SpeechService()
  {
    try
    {
      Log.Debug(StringTable.ov(2132113925));
      synthesizer = new SpeechSynthesizer();
      synthesizer.SetOutputToDefaultAudioDevice();
      // The flag is set before the event subscription, but any throw in this block reaches the
      // catch, which turns it back off.
      SetEnabled(true);
      synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(SpeechSynthesizerSpeakCompleted);
      Log.Debug(StringTable.ov(2132113955));
    }
    catch (Exception ex)
    {
      Log.Warn(StringTable.ov(2132114123) + ex.Message);
      SetEnabled(false);
    }
  }

  /// <summary>
  /// Voice names are compared exactly and case-sensitively.
  /// </summary>
  public bool HasVoice(string Voice)
  {
    foreach (InstalledVoice installedVoice in synthesizer.GetInstalledVoices())
    {
      if (installedVoice.VoiceInfo.Name.Equals(Voice))
      {
        return true;
      }
    }

    return false;
  }

  public void SetEnabled(bool value)
  {
    enabled = value;
  }

  public bool IsEnabled()
  {
    return enabled;
  }

  public void Speak(string message, int playTimes, int interval)
  {
    try
    {
      if (synthesizer == null)
      {
        Log.Info(StringTable.ov(2132114050));
        synthesizer = new SpeechSynthesizer();
        synthesizer.SetOutputToDefaultAudioDevice();
        // The synthesizer was just created, so the removal finds nothing and the add leaves
        // exactly one handler.
        synthesizer.SpeakCompleted -= new EventHandler<SpeakCompletedEventArgs>(SpeechSynthesizerSpeakCompleted);
        synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(SpeechSynthesizerSpeakCompleted);
        SetEnabled(true);
        Log.Info(StringTable.ov(2132113955));
      }
    }
    catch (Exception ex)
    {
      Log.Warn(StringTable.ov(2132114123) + ex.Message);
      SetEnabled(false);
    }
    Log.Info(StringTable.ov(2132114763) + IsEnabled().ToString() + StringTable.ov(2132146240));
    if (IsEnabled())
    {
      try
      {
        // A prompt still playing is cancelled first, so a new message replaces the old one instead
        // of queueing behind it.
        if (promptBuilder != null)
        {
          Stop();
        }
        times = playTimes;
        // A negative count means repeat without end, e.g. -1 becomes int.MaxValue. A count of 0
        // still speaks once, because the handler decrements it to -1 and stops.
        if (playTimes < 0)
        {
          times = int.MaxValue;
        }
        this.interval = interval;
        promptBuilder = new PromptBuilder();
        promptBuilder.AppendText(message);
        // Intervals up to 60000 ms become one markup piece. Longer ones are split: 150000 gives a
        // fixed piece, another fixed piece as 60000 is subtracted twice, then a built piece for
        // the remaining 30000.
        if (interval <= 60000)
        {
          string value = StringTable.ov(2132114709) + interval + StringTable.ov(2132114689);
          promptBuilder.AppendSsmlMarkup(value);
        }
        else
        {
          int num = interval;
          while (num > 0)
          {
            if (num >= 60000)
            {
              promptBuilder.AppendSsmlMarkup(StringTable.ov(2132114740));
              num -= 60000;
            }
            else
            {
              string value2 = StringTable.ov(2132114709) + num + StringTable.ov(2132114689);
              promptBuilder.AppendSsmlMarkup(value2);
              num = 0;
            }
          }
        }
        synthesizer.SpeakAsync(promptBuilder);
      }
      catch (Exception ex2)
      {
        Log.Error(StringTable.ov(2132114901) + ex2);
      }
    }
  }

  public void Stop()
  {
    Log.Debug(StringTable.ov(2132114939) + IsEnabled().ToString());
    if (IsEnabled())
    {
      try
      {
        Log.Debug(StringTable.ov(2132114823));
        synthesizer.SpeakAsyncCancelAll();
        promptBuilder = null;
        times = 0;
        interval = 0;
        Log.Debug(StringTable.ov(2132114855));
      }
      catch (Exception ex)
      {
        Log.Error(StringTable.ov(2132114497) + ex);
      }
    }
  }

  private void SpeechSynthesizerSpeakCompleted(object sender, SpeakCompletedEventArgs e)
  {
    if (!e.Cancelled && e.Error == null)
    {
      // Only a normal completion counts down; a cancelled or failed run is just logged, so Stop's
      // cancellation ends the repeats.
      times--;
      if (times > 0 && promptBuilder != null)
      {
        synthesizer.SpeakAsync(promptBuilder);
      }
    }
    else
    {
      Log.Debug(StringTable.ov(2132114452) + e.Cancelled.ToString() + StringTable.ov(2132114487) + (e.Error != null ? e.Error.Message : string.Empty));
    }
  }
}
