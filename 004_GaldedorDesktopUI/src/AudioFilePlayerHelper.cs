/*
 * Plays a wav or mp3 from a URL a set number of times, with a pause between plays. Start records
 * the count and delay and begins an async download into a new temp file. The download-completed
 * handler calls PlaySound, which opens a reader chosen by the URL's ending and starts a WaveOut
 * device. Each PlaybackStopped starts the Windows Forms delay timer, and its Tick decrements the
 * count and either plays again or calls Stop. Stop cancels the download, halts the timer and
 * device, deletes the temp file and disposes the readers. All these steps share the count, delay,
 * file path and device fields.
 */
using NAudio.Wave;
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// Class that "manages" playback of a wav or mp3 file that is first downloaded to a temporary file.
    /// Responsible for "remembering" to delete the temporary cached file and loops the playback with
    /// an internal timer until a counter decrement stops the loop.
    /// The delay between playbacks is the interval of that timer.
    /// </summary>
    public class AudioFilePlayerHelper
    {
        #region Members

        /// <summary>
        /// One client serves every playback. Its completion event is wired once in the constructor,
        /// and Stop cancels any pending download on it.
        /// </summary>
        private readonly WebClient webClient = new WebClient();
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread that created this helper. Its
        /// interval is the pause after each play.
        /// </summary>
        private readonly System.Windows.Forms.Timer audioDelayTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Plays still remaining, counting the one in progress; int.MaxValue stands for looping
        /// until Stop.
        /// </summary>
        private int TimesToPlay;
        private int DelayBetweenPlaysInMs;
        /// <summary>
        /// The temp file the media is downloaded into. It stays null until the first Start and is
        /// deleted by Stop.
        /// </summary>
        private string FilePath;
        /// <summary>
        /// Set by Start and cleared by Stop, so a second Start tears down the running loop before
        /// starting its own.
        /// </summary>
        private bool IsPlaying = false;
        /// <summary>
        /// A URL whose download waits for the cancelled one to release the client.
        /// </summary>
        private string pendingUrl;

        IWavePlayer outputDevice;
        bool isMp3File;
        WaveFileReader waveStream;
        Mp3FileReader mp3Stream;
        /// <summary>
        /// The URL as given to Start. Its ending decides between wav and mp3, because the temp
        /// file's own name says nothing about the format.
        /// </summary>
        private string MediaUrl;


       private static readonly log4net.ILog LOG = log4net.LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructor
        public AudioFilePlayerHelper()
        {
            // The timer stays off until the first playback stops; only then does the pause begin.
            audioDelayTimer.Enabled = false;
            audioDelayTimer.Tick += AudioDelayTimerDone;
            webClient.DownloadFileCompleted += WebClient_DownloadFileCompleted;
        }
        #endregion

        #region Web Client Methods and Handlers
        /// <summary>
        /// Begins the first step of the loop: it remembers the URL, creates a temp file and fills
        /// it asynchronously. Playback only starts from the completion handler below.
        /// </summary>
        private void WebClient_DownloadFileCompleted(string url)
        {
            if (webClient.IsBusy)
            {
                // The cancelled download still holds the client; its completion handler starts this one.
                pendingUrl = url;
                return;
            }
            MediaUrl = url;
            // GetTempFileName creates an empty file on disk and returns its path, and the download
            // overwrites that file.
            FilePath = System.IO.Path.GetTempFileName();
            webClient.DownloadFileAsync(new Uri(url), FilePath);
        }

        private void WebClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (pendingUrl != null)
            {
                string url = pendingUrl;
                pendingUrl = null;
                try { WebClient_DownloadFileCompleted(url); }
                catch (Exception exc) { LOG.Error("SpeakMessage_DownloadFileCompleted : Error = ", exc); }
                return;
            }
            // A download cancelled by Stop arrives here with Cancelled set, so playback is
            // skipped.
            if (!e.Cancelled)
            {
                // After a failed download the loop ends here. No playback stop follows, so the
                // delay timer never starts and nothing is retried.
                if (e.Error != null)
                {
                    LOG.Error("SpeakMessage_DownloadFileCompleted : Error = ", e.Error);
                    return;
                }

                try
                {
                    PlaySound();
                }
                catch (Exception exc)
                {
                    LOG.Error("SpeakMessage_DownloadFileCompleted : Error = ", exc);
                }
            }
        }

        private void PlaySound()
        {
            try
            {
                LOG.Debug("PlaySound : START");

                // Releases the previous play's device before a new one is made, since every replay
                // in the loop comes back through here.
                disposeWave();

              
                    // A new device for each play; its PlaybackStopped handler drives the next step
                    // of the loop.
                    outputDevice = new WaveOut();
                    outputDevice.PlaybackStopped += OnPlaybackStopped;

                    // Case-insensitive check on the end of the URL. For example, .../alert.WAV
                    // goes to WaveFileReader, while .../alert.mp3 or any other ending is read as
                    // mp3.
                    if (MediaUrl.ToLower().EndsWith("wav"))
                    {
                        /* WAV FILES */
                        isMp3File = false;
                        waveStream = new WaveFileReader(FilePath);
                    }
                    else
                    {
                        /* ASSUMED MP3 */
                        isMp3File = true;
                        mp3Stream = new Mp3FileReader(FilePath);
                    }

                    if (!isMp3File)
                    {
                        LOG.Debug("Playing WAV file");
                        waveStream.Position = 0;
                        LOG.Debug("Selecting stream...");
                        outputDevice.Init(waveStream);
                        LOG.Debug("Finished selecting stream.");
                    }
                    else
                    {
                        mp3Stream.Position = 0;
                        outputDevice.Init(mp3Stream);
                    }

                    // Play returns at once, and the end of the clip is reported through
                    // OnPlaybackStopped.
                    outputDevice.Play();
                    LOG.Debug("PlaySound : END");
            }
            catch (Exception ex)
            {
                // A reader or device error is logged and swallowed, so the caller never sees an
                // exception.
                LOG.Error("PlaySound : ERROR ", ex);
            }
          


        }

        /// <summary>
        /// Tears down the device: it stops the device if it is Playing, then disposes the device
        /// and the readers and drops their references.
        /// FormAlertHistory also calls this before it starts new sound.
        /// </summary>
        public void disposeWave()
        {
            try
            {
                if (outputDevice != null)
                {
                    LOG.Debug("outputDevice was not null");
                    if (outputDevice.PlaybackState == PlaybackState.Playing)
                    {
                        LOG.Debug("outputDevice playing - stop and dispose...");
                        this.outputDevice.Stop(); //block
                    }
                    this.outputDevice.Dispose();
                    this.outputDevice = null;
                    if (this.waveStream != null) this.waveStream.Dispose();
                    this.waveStream = null;
                    if (this.mp3Stream != null) this.mp3Stream.Dispose();
                    this.mp3Stream = null;
                    LOG.Debug("outputDevice stop and dispose done.");
                }
            }
            catch (Exception e)
            {
                LOG.Error("disposeWave : ", e);
            }
        }

        /// <summary>
        /// Raised after each clip ends or the device is stopped, and starts the pause that leads to
        /// the next play.
        /// </summary>
        private void OnPlaybackStopped(object sender, StoppedEventArgs args)
        {
            audioDelayTimerStart();
        }

        #endregion

        #region Control Methods and Handlers

        /// <summary>
        /// Handler helper method for starting the delay timer between audio file
        /// playbacks.
        /// </summary>
        private void audioDelayTimerStart()
        {
            // The interval is set again on every pause, so it follows the delay given to the
            // latest Start. A Windows Forms timer needs an interval of at least 1, so a delay of 0,
            // as Stop leaves it before the stopped device reports, waits 1 ms.
            audioDelayTimer.Interval = Math.Max(1, DelayBetweenPlaysInMs);

            if (!audioDelayTimer.Enabled)
            {
                audioDelayTimer.Enabled = true;
            }
        }

        /// <summary>
        /// The primary handler for all audio file playbacks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AudioDelayTimerDone(object sender, EventArgs e)
        {
            /* it's probably safe to not handle this here since we know the playback has stopped
             * and we need to reset the timer - but always good to execute the code properly.
             * BUT: we don't know what else re-enabled the timer before it finishes outside of
             * this method and should ensure we handle things there, too */
            audioDelayTimer.Enabled = false;


            // Trace with a count of 2: after the first play the count becomes 1 and the clip
            // replays; after the second play it becomes 0 and Stop runs, so the clip plays exactly
            // twice. A count of 0 still plays once, then drops to -1 here and stops.
            TimesToPlay--;
            if (TimesToPlay > 0)
            {
                PlaySound();
            }
            else
            {
                //everything is done, turn off the lights
                Stop();
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Top-level method that can handle creating a looped playback of a wav or mp3 file locally or via a url.
        /// </summary>
        /// <param name="pFileToPlay">Either a url to a wav file or a local</param>
        /// <param name="pTimesToSpeak">-1</param>
        /// <param name="pDelayBetweenSpeaksInMs"></param>
        public void Start(string pFileToPlay, int pTimesToSpeak, int pDelayBetweenSpeaksInMs)
        {
            // pTimesToSpeak is the total number of plays, negative meaning endless.
            // pDelayBetweenSpeaksInMs is the pause after each play; below 1 the timer waits 1 ms.
            try
            {
                if (IsPlaying)
                {
                    /* restart is attempting to play something else while the current play is still running
                     * Note that this is not what announcement animations appear to be doing thereby having
                     * both wave players running but we'll simply stop the old one to force a restart */
                    Stop();
                }

                IsPlaying = true;


                TimesToPlay = pTimesToSpeak;
                DelayBetweenPlaysInMs = pDelayBetweenSpeaksInMs;
                TimesToPlay = pTimesToSpeak;

                // Any negative count, such as -1, becomes int.MaxValue, which is too large for the
                // decrement in the Tick handler to run out in practice.
                if (pTimesToSpeak < 0)
                {
                    /* loop forever */
                    TimesToPlay = int.MaxValue;
                }

                // Only the download starts here; playback follows asynchronously once the file has
                // arrived.
                WebClient_DownloadFileCompleted(pFileToPlay);
                LOG.Debug("AudioFilePlayerHelper.Execute: SUCCESS - new playback");
            }
            catch (Exception e)
            {
                LOG.Warn("AudioFilePlayerHelper.Execute: ", e);
            }
        }


        /// <summary>
        /// Stops all playback and loops immediately and closes out and cleans up all temporary files.
        /// </summary>
        public void Stop()
        {
            try
            {
                // With the count at zero, any later Tick decrements to a negative value and ends
                // in Stop instead of replaying.
                TimesToPlay = 0;
                DelayBetweenPlaysInMs = 0;

                if (outputDevice != null)
                {
                    PlaybackState playbackState = outputDevice.PlaybackState;
                    if (playbackState.Equals(PlaybackState.Playing))
                    {
                        /* the main reason in "badly coded" design to have a dispose happen here
                         * and not in the stop handler is because we are stopping the show and it's not possible
                         * to know how to gracefully kill a thread somewhere in a random place. */
                        outputDevice.Stop();
                    }
                }

                audioDelayTimer.Stop();
                audioDelayTimer.Enabled = false;

                // Cancels an unfinished download, so its completion handler sees Cancelled and
                // does not start playback.
                webClient.CancelAsync();
                pendingUrl = null;

                if (mp3Stream != null)
                {
                    mp3Stream.Dispose();
                    mp3Stream = null;
                }

                if (waveStream != null)
                {
                    waveStream.Dispose();
                    waveStream = null;
                }

                /* closing down so delete the temp file
                 * note that this method doesn't get called from downstream Speak methods so we delete that file here
                 * - for now */
                try { System.IO.File.Delete(this.FilePath); } catch { }

                if (outputDevice != null)
                {
                    outputDevice.Dispose();
                }


                // Cleared last, so a Start that comes after this sees no running loop.
                IsPlaying = false;
            }
            catch (Exception e)
            {
                LOG.Error("AudioFilePlayerHelper.Stop :Solve.e:", e);
            }
        }
        #endregion
    }
}
