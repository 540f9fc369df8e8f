/*
 * Names the registry subkey, the two operational modes and the value names that the desktop client
 * and the screen saver window share. Nothing here touches the registry; the strings only keep both
 * sides' names equal, so a name changed on one side alone is no longer found by the other. Most
 * values carry the alert's text and look to the window, while the last two carry the
 * acknowledgement back.
 */
namespace GaldedorDesktopUI
{
    /// <summary>
    /// The HKCU key through which the desktop client hands an alert to the screen saver window,
    /// and the window hands its acknowledgement back. Each value is named as the window reads it.
    /// </summary>
    public static class GaldedorUIRegistrySettings
    {
        /// <summary>
        /// A path relative to a hive, with no hive in it; the HKCU named above is chosen by whoever
        /// opens the key.
        /// </summary>
        public const string SubKeyPath = @"Software\Galdedor\DesktopUI";

        // operational_mode is upper-cased before it is compared with these.
        public const string HTML_Document_Mode = "HTML_DOCUMENT_MODE";
        /// <summary>
        /// Matching uses the string, not the identifier, so renaming the constant is harmless while
        /// editing the string is not.
        /// </summary>
        public const string ROTATIION_BANNER_MODE = "ROTATION_BANNER_MODE";

        public static class Values
        {
            /// <summary>
            /// Holds one of the two mode strings above; lower or mixed case still matches.
            /// </summary>
            public const string operational_mode = "operational_mode";
            public const string alert_level = "alert_level";
            public const string heading_text_color = "heading_text_color";
            public const string heading_time = "heading_time";
            public const string ok_button_text = "ok_button_text";
            public const string ok_button_color = "ok_button_color";
            public const string ok_button_text_color = "ok_button_text_color";
            public const string ok_button_font = "ok_button_font";
            public const string ok_button_hover_color = "ok_button_hover_color";
            public const string ok_button_click_url = "ok_button_click_url";
            public const string html_image_path = "html_image_path";
            /// <summary>
            /// These are the literal registry value names, spellings included; changing one here
            /// alone leaves that value unread by the other side.
            /// </summary>
            public const string backgrond_image = "backgrond_image";
            public const string backgrond_image_path = "backgrond_image_path";
            public const string backgrond_image_uri = "backgrond_image_uri";
            public const string use_backgond_image = "use_backgond_image";
            public const string record_message = "record_message";
            public const string record_message_color = "record_message_color";
            public const string txt_alert_headding = "txt_alert_headding";
            public const string emphasized_text = "emphasized_text";
            public const string emphasized_text_color = "emphasized_text_color";
            public const string emphasized_text_font = "emphasized_text_font";
            public const string message_background_color = "message_background_color";
            public const string message_font = "message_font";
            public const string screen_saver_background_color = "screen_saver_background_color";
            public const string txt_alert_heading_color = "txt_alert_heading_color";
            public const string txt_alert_heading_font = "txt_alert_heading_font";
            public const string ack_body_text = "ack_body_text";
            public const string show_alert_heading = "show_alert_heading";
            public const string show_emphasized_text = "show_emphasized_text";

            // Written back by the window when the alert is acknowledged.
            public const string ok_button_value = "ok_button_value";
            public const string ok_button_click_time = "ok_button_click_time";
        }
    }
}
