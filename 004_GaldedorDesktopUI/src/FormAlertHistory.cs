/*
 * Shows one alert at a time from a set of key/value properties and plays its sound.
 * FormInfoMessagingAlert stores its arguments in static fields and tears down any previous alert.
 * It then starts text-to-speech or looped audio-file playback, raising the master volume first
 * when configured. Finally it builds a scrolling ticker form or an HTML pop-up form and copies
 * matching property values onto it by reflection. When the form raises Dismissed, or a new alert
 * arrives, interruptAudioPlayback restores the saved volume and mute state, stops speech and
 * audio, and closes both forms. All state is static, so a new alert always replaces the current
 * one.
 */
using Galdedor.Core;
using Galdedor.PKI;
using Galdedor.ScreenSaverHelper;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Galdedor.DesktopUI
{
    /// <summary>
    /// This class is a "static" class where all the properties are static and therefore
    /// using this form is a one-shot deal in that you can only use one at a time because
    /// all of the properties and methods are shared.
    /// </summary>
    public static class FormAlertHistory
    {
        #region Static Members

        /// <summary>
        /// Created anew for each speaking alert and cleared when the alert is interrupted.
        /// </summary>
        private static TtsHelper ttsHelper = null;

        /* note that this class must be started and stopped upstream using the convenience methods provided */
        private static AudioFilePlayerHelper audioHelper = new AudioFilePlayerHelper();

        /// <summary>
        /// Pop-up form of the current alert; null when none is shown or after it has been torn
        /// down.
        /// </summary>
        private static FormInfoMessaging FormInfo = null;

        /// <summary>
        /// Ticker form of the current alert; likewise null between alerts.
        /// </summary>
        private static FormTickerMode FormTicker = null;

        private static readonly log4net.ILog LOG = log4net.LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static string LanguageCulture = "en-US";

        /// <summary>
        /// The last alert's settings, kept with the fields below so FormInfoTestAlert can show the
        /// same alert again.
        /// </summary>
        private static JavaProperties mActiveMsgProps = null;
        private static bool _IsScrollMode = false;
        private static int _ShowOnMonitor = 0;
        private static bool _StealFocusOnActivation = false;
        private static int _AlertAnimationMillis = 0;
        private static int _DismissButtonHTMLCloseDelayMilliseconds = 0;
        private static string _DismissKeys = string.Empty;
        private static bool _AllowUserRightClickToDismiss = true;
        /// <summary>
        /// When true, no audio or speech runs, and interruptAudioPlayback leaves the volume and
        /// mute settings untouched.
        /// </summary>
        private static bool _DisablePremierAudio = false;
        #endregion

        #region Alert Methods

        /// <summary>
        /// Displays a FormInfoMessaging alert based on the same properties
        /// as we always do from the command line for debugging or testing
        /// </summary>
        public static void FormInfoMessagingAlert(JavaProperties mActiveMsgProps, bool IsScrollMode,
            int ShowOnMonitor, bool StealFocusOnActivation, int AlertAnimationMillis, int DismissButtonHTMLCloseDelayMilliseconds, string DismissKeys, bool AllowUserRightClickToDismiss, bool DisablePremierAudio)
        {

            // The parameter has the same name as the static field, so the class-qualified name is
            // needed to store it. From here on, the bare name means the parameter.
            FormAlertHistory.mActiveMsgProps = mActiveMsgProps;
            FormAlertHistory._IsScrollMode = IsScrollMode;
            FormAlertHistory._ShowOnMonitor = ShowOnMonitor;
            FormAlertHistory._StealFocusOnActivation = StealFocusOnActivation;
            FormAlertHistory._AlertAnimationMillis = AlertAnimationMillis;
            FormAlertHistory._DismissButtonHTMLCloseDelayMilliseconds = DismissButtonHTMLCloseDelayMilliseconds;
            FormAlertHistory._DismissKeys = DismissKeys;
            FormAlertHistory._AllowUserRightClickToDismiss = AllowUserRightClickToDismiss;
            // Make sure to kill off all tts or audio files that are playing if this is a repeat alert coming in.
            interruptAudioPlayback();
            FormAlertHistory._DisablePremierAudio = DisablePremierAudio;

            String coverImagePath = mActiveMsgProps.GetProperty("BackgroundImage");

            // Sound is set up before either form is built, using the same properties.
            AudioAndTtsPlayBackProcessing(mActiveMsgProps);



            if (IsScrollMode)
            {
                // The static field must be set before SetFormProperties, because that method
                // writes MessageText through FormTicker rather than through its form argument.
                FormTicker = new FormTickerMode();
                FormTicker.LanguageCulture = LanguageCulture;
                FormTicker.TickerFormLanguageCulture = LanguageCulture;
                FormTicker.TargetedScreen = Screen.PrimaryScreen;
                SetFormProperties(mActiveMsgProps, FormTicker);

                FormTicker.StealFocusOnActivation = StealFocusOnActivation;
                FormTicker.ShowOnMonitor = ShowOnMonitor;
                // MyShow copies tDismissKeys into the keys the ticker dismisses on.
                FormTicker.tDismissKeys = _DismissKeys;

                FormTicker.DismissButtonCloseDelayMilliseconds = 0;

                FormTicker.SetTickerFormInternationalization();
                FormTicker.TickerTimerInitialization();

                /* NOW MOVE IT TO THE CORRECT MONITOR AFTER ALL THE SET INITIALIZATION CODE IS CLEANED UP */
                if (ShowOnMonitor > 0)
                {
                    // Only a positive monitor number moves the form; 0 or less keeps it on the
                    // primary screen targeted above.
                    FormCommonCode.showOnMonitor(ShowOnMonitor, FormTicker);
                }

                FormTicker.IsAppRunsAsService = false;
                // Dismissal ends the alert through interruptAudioPlayback, which also closes and
                // disposes this form.
                FormTicker.Dismissed += Dismissed;

                FormTicker.Activate();

                FormTicker.MyShow(Screen.PrimaryScreen.DeviceName);
                FormTicker.ForceToFront();
            }
            else
            {
                /* Non-Scrolling Mode */
                FormInfo = new FormInfoMessaging(StealFocusOnActivation);

                FormInfo.ShowOnMonitor = ShowOnMonitor;
                FormInfo.TargetedScreen = Screen.PrimaryScreen;
                FormInfo.AlertAnimationMillis = AlertAnimationMillis;
                FormInfo.DismissKeys = _DismissKeys;
                FormInfo.AllowUserRightClickToDismiss = _AllowUserRightClickToDismiss;
                FormInfo.DismissButtonHTMLCloseDelayMilliseconds = DismissButtonHTMLCloseDelayMilliseconds;

                // FormInfo is already assigned, which SetFormProperties needs because it writes
                // MessageText through that field.
                FormAlertHistory.SetFormProperties(mActiveMsgProps, FormInfo);



                // The HTML body is built from the same properties and logged in full before
                // display.
                string htmlText = HtmlTemplateValidator.GetHtmlBody(mActiveMsgProps);
                LOG.Info(htmlText);
                FormInfo.SetHtmlBody(htmlText);

                FormInfo.IsAppRunsAsService = false;
                FormInfo.Dismissed += Dismissed;

                // A failure while showing the pop-up is only logged; sound that has already
                // started keeps running until dismissal or the next alert.
                try
                {
                    FormInfo.Activate();
                    FormInfo.MyShow(Screen.PrimaryScreen);
                }
                catch (Exception e)
                {
                    LOG.Error("Some error showing form." + e.Message + " " + e.StackTrace);
                }
            }

        }
        #endregion

        #region Alert Management

        private static void Dismissed(object sender, EventArgs e)
        {
            interruptAudioPlayback();
        }

        /// <summary>
        /// Called at the start of every alert and on dismissal. Each form is torn down only while
        /// it exists and is not disposed, and its field is then nulled, so a second call finds
        /// nothing to close.
        /// </summary>
        private static void interruptAudioPlayback()
        {
            LOG.Info("ENTER interruptAudioPlayback");

            /* Immediately stop the looping that controls the audio publisher's next message */
            if (!_DisablePremierAudio)
            {
                // Runs on every call, even when this alert never changed the volume; the saved
                // values decide whether anything is written.
                restoreMasterVolumeAndMuteSettings();

                /* this is a one-shot deal */
                if (ttsHelper != null)
                {
                    /* streams are going be open (possibly) until a FormAudioClosed event occurs or
                     * happens so don't close them, rather, stop the thread */
                    ttsHelper.StopSpeaking();
                    // Dropped so the next speaking alert creates a fresh helper.
                    ttsHelper = null;
                }

                /* what if a process that kicked off here is in the middle of mp3 playback of the published message? */
                audioHelper.Stop();
            }

            if ((FormInfo != null) && (!FormInfo.IsDisposed))
            {
                LOG.Info("FormInfo into disposal...");
                // Any error is logged and the reference is still cleared below, so the next alert
                // starts with no pop-up form.
                try
                {
                    FormInfo.Hide();
                    FormInfo.Close();

                    FormInfo.Dispose();
                }
                catch (Exception ex)
                {
                    LOG.Error("FormInfo.Close had error: " + ex.Message);
                }

                FormInfo = null;
                LOG.Info("FormInfo shutdown finished.");
            }

            if ((FormTicker != null) && (!FormTicker.IsDisposed))
            {
                LOG.Info("FormTicker into disposal...");
                // Same teardown as for the pop-up: errors are logged and the field is cleared
                // regardless.
                try
                {
                    FormTicker.Hide();
                    FormTicker.Close();

                    FormTicker.Dispose();
                }
                catch (Exception ex)
                {
                    LOG.Error("FormTicker.Close had error: " + ex.Message);
                }

                FormTicker = null;
            }


        }
        #endregion

        #region Property Management

        private static bool shouldRestartAudioAndTtsPlayback(JavaProperties p)
        {
            return p.GetPropertyAsBool("RestartAudioAndTtsPlayback", false);
        }

        private static bool isTestMode(JavaProperties p)
        {
            return p.GetPropertyAsBool("IsTestMode", true);
        }

        /// <summary>
        /// Copies each property value onto a public form property of the same name, matched
        /// case-sensitively by Type.GetProperty, and MessageText onto PlainText. Other keys with no
        /// such property, and property types not handled below, are skipped without notice.
        /// </summary>
        private static void SetFormProperties(JavaProperties props, Form form)
        {
            if (props != null && form != null)
            {
                PropertyInfo propertyInfo;
                Type type = form.GetType();
                foreach (string key in props.Keys)
                {
                    try
                    {
                        propertyInfo = type.GetProperty(key);
                        if (propertyInfo != null || key.Equals("MessageText"))
                        {
                            // MessageText goes to PlainText on the static form field of the
                            // matching type, not to a property named MessageText.
                            if (key.Equals("MessageText"))
                            {
                                if (form is FormInfoMessaging)
                                {
                                    FormInfo.PlainText = props.GetProperty(key);
                                }

                                if (form is FormTickerMode)
                                {
                                    FormTicker.PlainText = props.GetProperty(key);
                                }
                            }
                            else if (key.Equals("AudioTestModeMessage") || key.Equals("TestAudioTextToSpeak"))
                            {
                                //ignore
                            }
                            else if (propertyInfo.PropertyType == typeof(string))
                            {
                                propertyInfo.SetValue(form, props.GetProperty(key), null);
                            }
                            else if (propertyInfo.PropertyType == typeof(int))
                            {
                                propertyInfo.SetValue(form, props.GetPropertyAsInt(key),
                                   null);
                            }
                            else if (propertyInfo.PropertyType == typeof(bool))
                            {
                                propertyInfo.SetValue(form, props.GetPropertyAsBool(key),
                                   null);
                            }
                            else if (propertyInfo.PropertyType == typeof(System.Drawing.Color))
                            {
                                //hack
                                Color defColor = Color.Black;
                                // Fallback colour when the value cannot be parsed: Gold for
                                // property names containing background in any case, Black
                                // otherwise. For example, an unparseable BackgroundColor value
                                // gives Gold.
                                if (propertyInfo.Name.ToLower().Contains("background"))
                                {
                                    defColor = Color.Gold;
                                }


                                Color fromHtml = defColor;
                                try
                                {
                                    // FromHtml accepts forms such as #RRGGBB and named colours; a
                                    // value it rejects leaves the fallback in place.
                                    fromHtml = ColorTranslator.FromHtml(props.GetProperty(key));
                                }
                                catch (Exception)
                                {
                                }
                                propertyInfo.SetValue(form, fromHtml, null);
                            }
                            else if (propertyInfo.PropertyType == typeof(FormCommonCode.Corner))
                            {
                                // Case-insensitive parse. An unknown name throws, and the catch
                                // below skips only this key.
                                object enumVal = Enum.Parse(typeof(FormCommonCode.Corner),
                                   props.GetProperty(key), true);
                                if (enumVal != null)
                                {
                                    propertyInfo.SetValue(form, enumVal, null);
                                }

                            }
                            else if (propertyInfo.PropertyType == typeof(System.Windows.Forms.DockStyle))
                            {
                                // For example, fill gives DockStyle.Fill, while an unknown name
                                // throws and the key is skipped.
                                object enumVal = Enum.Parse(typeof(System.Windows.Forms.DockStyle),
                                   props.GetProperty(key), true);
                                if (enumVal != null)
                                {
                                    propertyInfo.SetValue(form, enumVal, null);
                                }

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one key is written to the console, and the loop moves on to
                        // the next key.
                        Console.WriteLine("Key " + key + "...skipping because of:" + ex.Message);
                    }
                }
            }

        }
        #endregion

        #region Testing Methods

        /// <summary>
        /// Shows the last alert again from the stored fields; the event arguments are not used.
        /// </summary>
        private static void FormInfoTestAlert(object sender, EventArgs e)
        {
            LOG.Info("FormInfoTestAlert");

            /* Immediately kill audio playback for TTS or Audio File play */
            interruptAudioPlayback();

            FormInfoMessagingAlert(mActiveMsgProps, _IsScrollMode, _ShowOnMonitor, _StealFocusOnActivation,
                            _AlertAnimationMillis, _DismissButtonHTMLCloseDelayMilliseconds,
                            _DismissKeys, _AllowUserRightClickToDismiss, _DisablePremierAudio);
        }
        #endregion

        #region AudioAndTtsPlayback
        private static void AudioAndTtsPlayBackProcessing(JavaProperties props)
        {
            LOG.Info("AudioAndTtsPlayBack ENTERD");

            LOG.Info("isTestMode dflt = " + _DisablePremierAudio.ToString());

            if (!_DisablePremierAudio)
            {
                try
                {
                    if (audioHelper != null)
                    {
                        // Releases a device still playing from a previous alert before deciding
                        // what to play now.
                        audioHelper.disposeWave();
                    }

                }
                catch (Exception e)
                {
                    LOG.Warn("AudioHelper.disposeWave errored.:  " + e.Message);
                }

                try
                {
                    // ensure tts turned off
                    if (ttsHelper != null)
                    {
                        // Speech from an earlier alert is stopped here. The reference is kept
                        // until a new helper replaces it or interruptAudioPlayback clears it.
                        ttsHelper.StopSpeaking();
                    }

                }
                catch (Exception e)
                {
                    LOG.Warn("TtsHelper.StopSpeaking errored.:  " + e.Message);
                }

                // The mere presence of this value turns on the volume change, and below it is
                // parsed as the volume to apply.
                string audioDeviceElementXml = props.GetProperty("PodiumRoomAudioDevice");
                LOG.Info("audioDeviceElementXml:" + audioDeviceElementXml);
                if (!string.IsNullOrEmpty(audioDeviceElementXml))
                {
                    // With Active missing, the default NotActive skips the change. With Active set
                    // to Active but no TestAudioFileToSpeak, it is skipped too. Activation,
                    // Normal, or Active with an audio file set the volume.
                    string attributeValue1 = props.GetProperty("Active", "NotActive");
                    if (attributeValue1.Equals("NotActive"))
                    {
                        // Skip since its not active
                        LOG.Info("Skipping The room audio device since its not active");
                    }
                    else if (props.GetProperty("Active", "NotActive").Equals("Active") && props.GetProperty("TestAudioFileToSpeak", "NotActive").Equals("NotActive"))
                    {
                        LOG.Info("Skipping The room audio device since its currently in update mode");
                    }
                    else
                    {
                        int podiumRoomAudioDeviceVolume = 0;
                        // A value that is not a whole number leaves the volume at 0.
                        int.TryParse(audioDeviceElementXml, out podiumRoomAudioDeviceVolume);

                        float masterVolume = AudioManager.GetMasterVolume();
                        bool masterVolumeMute = AudioManager.GetMasterVolumeMute();

                        LOG.Info("currently the master volume setting is: " + masterVolume.ToString() + " - is it muted: " + masterVolumeMute.ToString());
                        // The current volume and mute state are saved before they change, so
                        // restoreMasterVolumeAndMuteSettings can put them back when the alert
                        // ends.
                        ScreenSaverHelper.ScreenSaverHelper.setDefaultPlaybackDeviceSettings(masterVolume, masterVolumeMute);

                        AudioManager.SetMasterVolume(podiumRoomAudioDeviceVolume);

                        // Unmutes only if the device was muted, so the new volume can be heard.
                        if (masterVolumeMute)
                        {
                            AudioManager.SetMasterVolumeMute(false);
                        }
                    }
                }

                // Activation and Normal speak MessageText; Active plays the file in
                // TestAudioFileToSpeak; any other value plays nothing. Both paths use
                // TtsUtterances plays (default 2) with TtsSpeechDelayMillis between them (default
                // 4000 ms).
                if (props.GetProperty("Active", "NotActive").Equals("Activation") || props.GetProperty("Active", "NotActive").Equals("Normal"))
                {
                    int timesToSpeak = props.GetPropertyAsInt("TtsUtterances", 2);
                    int delayBetweenplaysInMs = props.GetPropertyAsInt("TtsSpeechDelayMillis", 4000);
                    LOG.Info("ABOUT TO Speak/Play... mActiveMsgProps.MessageText =" + props.GetProperty("MessageText"));
                    // A fresh helper for each alert; the previous one was stopped above.
                    ttsHelper = new TtsHelper();
                    ttsHelper.StartSpeaking(props.GetProperty("MessageText"), timesToSpeak, delayBetweenplaysInMs);
                    return;
                }
                else if (props.GetProperty("Active", "NotActive").Equals("Active"))
                {
                    int timesToSpeak = props.GetPropertyAsInt("TtsUtterances", 2);
                    int delayBetweenplaysInMs = props.GetPropertyAsInt("TtsSpeechDelayMillis", 4000);
                    LOG.Info("mActiveMsgProps.TestAudioFileToSpeak=" + props.GetProperty("TestAudioFileToSpeak", ""));

                    // The value passed on must form an absolute URI, since the audio helper builds
                    // a Uri from it to download the file.
                    string UrlWithAnyLocalResourcePathsReplaced = HtmlTemplateValidator.ReplaceResourcePaths(props.GetProperty("TestAudioFileToSpeak", ""), false);


                    // Start returns once the download has begun, and a bad URL is logged inside
                    // Start rather than thrown here.
                    audioHelper.Start(UrlWithAnyLocalResourcePathsReplaced, timesToSpeak, delayBetweenplaysInMs);
                }
            }

        }
        #endregion

        #region Audio Playback Methods

        /// <summary>
        /// Restores audio muting and volume settings if previously saved.
        /// </summary>
        private static void restoreMasterVolumeAndMuteSettings()
        {
            // Both values come back as strings, and the sentinel
            // NoDefaultPlaybackAudiDeviceAtAppStart means nothing was saved for that setting.
            string savedRoomVolume = ScreenSaverHelper.ScreenSaverHelper.GetDefaultPlaybackDeviceVolume();
            string savedScreenMuting = ScreenSaverHelper.ScreenSaverHelper.GetDefaultPlaybackDeviceIsMutedValue();
            float masterVolume = 0.0f;
            bool masterVolumeMute = false;
            if (savedRoomVolume != "NoDefaultPlaybackAudiDeviceAtAppStart")
            {
                LOG.Debug("this sucker does NOT HAVE NO DEFAULT");
                // TryParse leaves its out value at the default on failure, so an unparseable saved
                // volume applies 0 and an unparseable mute value applies false.
                float.TryParse(savedRoomVolume, out masterVolume);
                AudioManager.SetMasterVolume(masterVolume);
            }


            if (savedScreenMuting != "NoDefaultPlaybackAudiDeviceAtAppStart")
            {
                LOG.Debug("this sucker does NOT HAVE NO DEFAULT");
                bool.TryParse(savedScreenMuting, out masterVolumeMute);
                AudioManager.SetMasterVolumeMute(masterVolumeMute);
            }

            // Clears the saved values once they have been applied.
            ScreenSaverHelper.ScreenSaverHelper.deleteDefaultPlaybackDeviceSettings();

        }

        #endregion


    }// end class
}
