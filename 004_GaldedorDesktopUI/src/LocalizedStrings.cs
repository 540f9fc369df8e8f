/*
 * Gives the fixed English texts of the windows, one method per text, each returning a literal. The
 * numbers have gaps and two numbers can hold the same text, so a text is found by its number, not
 * its wording.
 */
namespace Galdedor.DesktopUI
{
    /// <summary>
    /// The numbered texts the windows show, in English.
    /// </summary>
    public static class LocalizedStrings
    {
        /// <summary>
        /// The contact details texts: form title, heading, then the saved result and the refusal on
        /// the lock screen.
        /// </summary>
        public static string LocalizedText007() { return "Contact details form"; }
        public static string LocalizedText008() { return "Contact details"; }
        public static string LocalizedText009() { return "Your contact details have been saved."; }
        public static string LocalizedText010() { return "Contact details cannot be saved on the lock screen."; }
        public static string LocalizedText019() { return "Message"; }
        public static string LocalizedText022() { return "Panic form"; }
        public static string LocalizedText023() { return "Panic"; }
        public static string LocalizedText026() { return "Select"; }
        public static string LocalizedText027() { return "Close"; }
        public static string LocalizedText028() { return "Done"; }
        public static string LocalizedText029() { return "Clear"; }
        public static string LocalizedText030() { return "Today"; }
        public static string LocalizedText031() { return "Select date"; }
        public static string LocalizedText032() { return "Select time"; }
        /// <summary>
        /// Preset alert texts follow: form title and heading, then short captions.
        /// </summary>
        public static string LocalizedText033() { return "Preset alert form"; }
        public static string LocalizedText034() { return "Preset alerts"; }
        public static string LocalizedText036() { return "Previous"; }
        public static string LocalizedText037() { return "Next"; }
        /// <summary>
        /// Same text as LocalizedText019 but a separate method, so changing one leaves the other as
        /// it is.
        /// </summary>
        public static string LocalizedText038() { return "Message"; }
        public static string LocalizedText039() { return "Select preset"; }
        public static string LocalizedText040() { return "No type"; }
        public static string LocalizedText041() { return "Preset type"; }
        public static string LocalizedText043() { return "Variables"; }
        /// <summary>
        /// From here to LocalizedText100 come failure messages, full sentences ending in a period,
        /// unlike the bare captions above.
        /// </summary>
        public static string LocalizedText063() { return "The contact form could not be opened."; }
        public static string LocalizedText064() { return "Your contact details could not be saved."; }
        public static string LocalizedText098() { return "The panic alert could not be sent."; }
        public static string LocalizedText099() { return "The form could not be loaded."; }
        public static string LocalizedText100() { return "The preset alert could not be sent."; }
        public static string LocalizedText127() { return "The link has been opened in your browser."; }
        public static string LocalizedText133() { return "The log file cannot be submitted because it is in use."; }
        /// <summary>
        /// The two reasons a link is not opened: a locked screen, or the client running as a
        /// service.
        /// </summary>
        public static string LocalizedText137() { return "Links cannot be opened while the screen is locked."; }
        public static string LocalizedText138() { return "Links cannot be opened while the client runs as a service."; }
        /// <summary>
        /// Plain caption without punctuation, like Close and Done.
        /// </summary>
        public static string LocalizedText143() { return "OK"; }
    }
}
