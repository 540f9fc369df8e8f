namespace Galdedor.DesktopUI
{
    /// <summary>
    /// A preset alert as the middleware returns it: its id and name, the message it sends and
    /// how long that message stays up (milliseconds).
    /// </summary>
    public class PresetDetails
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public PresetMessage galdedorMessage { get; set; }
    }

    public class PresetMessage
    {
        public string text { get; set; }
        public long duration { get; set; }
    }

    /// <summary>
    /// A kind of preset alert offered in the preset form's selector.
    /// </summary>
    public class PresetTypes
    {
        public string id { get; set; }
        public int presetTypeId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// One of the middleware's settings for the preset form, by name.
    /// </summary>
    public class PresetOverRideSettings
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
