using System;
using System.Collections.Generic;

namespace Galdedor.Core
{
    /// <summary>
    /// The desktop client's settings file (settings.config, JSON) as GaldedorDesktopCommon loads
    /// it: one "configuration" object.
    /// </summary>
    public class GaldedorConfigurations
    {
        public GaldedorConfiguration configuration { get; set; } = new GaldedorConfiguration();
    }

    public class GaldedorConfiguration
    {
        public string applicationName { get; set; }
        public string language { get; set; }
        public string loggingLevel { get; set; }
        public int requestTimeoutMillis { get; set; }
        public string checkinVariable { get; set; }
        public string dismissKeys { get; set; }
        public bool rightClickToDismissAlert { get; set; }
        public int minSecondsBeforeClosingAlert { get; set; }
        public string aboutText { get; set; }
        public string aboutImage { get; set; }
        public bool aboutDisplayServerName { get; set; }

        /// <summary>
        /// "user|hash" of the REST API, encrypted with AES_EncryptionDecryption.
        /// </summary>
        public string apiCredentials { get; set; }
        public string panicButtonCustomParameters { get; set; }
        public string panicButtonCustomSystemVariableName { get; set; }
        public int panicButtonCooldownMillis { get; set; }

        /// <summary>
        /// Where the contact form saves its values: "Machiene" (the user's file) or "Both" (the
        /// machine-wide file).
        /// </summary>
        public string contactFormSaveLocation { get; set; }
        public ContactForm contactForm { get; set; }
        public List<PanicForm> panicForms { get; set; } = new List<PanicForm>();
        public PresetForm presetForm { get; set; }

        /// <summary>
        /// Runtime state, not read from the file: when each panic button item last sent an alert,
        /// and when the last panic form failed.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<string, DateTime> dictPanicButtonsActivated { get; set; } = new Dictionary<string, DateTime>();
        [Newtonsoft.Json.JsonIgnore]
        public DateTime LastTimePanicButtonActivated { get; set; }
    }

    public class ContactForm
    {
        public string title { get; set; }
        public string instruction { get; set; }
        public string image { get; set; }
        public string submitText { get; set; }
        public List<Field> fields { get; set; } = new List<Field>();
    }

    /// <summary>
    /// A panic form: its page, and the alert it sends. alertMessage may hold {placeholder} names
    /// of the fields, which are filled with what the user entered.
    /// </summary>
    public class PanicForm
    {
        public int _id { get; set; }

        /// <summary>
        /// The same id under the name the date-field lookup uses.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int panicFormId { get { return _id; } }
        public string title { get; set; }
        public string menuItemText { get; set; }
        public string instruction { get; set; }
        public string image { get; set; }
        public string submitText { get; set; }
        public string alertMessage { get; set; }
        public List<Field> fields { get; set; } = new List<Field>();
    }

    public class PresetForm
    {
        public string title { get; set; }
        public string instruction { get; set; }
        public string image { get; set; }
        public string submitText { get; set; }
    }

    /// <summary>
    /// One field of a contact or panic form. type is the contact form's kind (TEXTFIELD, TEXTAREA,
    /// SELECT, DATETIME, ...); field is the panic form's kind ("Text", "Date/Time", ...).
    /// </summary>
    public class Field
    {
        public string label { get; set; }
        public string type { get; set; }
        public string field { get; set; }
        public string eventField { get; set; }
        public bool required { get; set; }
        public List<Option> options { get; set; } = new List<Option>();
    }

    public class Option
    {
        public string id { get; set; }
        public string optionValue { get; set; }
    }
}
