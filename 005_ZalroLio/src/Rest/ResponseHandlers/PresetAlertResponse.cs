using System;

namespace ZalroLio.Rest.ResponseHandlers
{

    /// <summary>
    /// One preset alert of the middleware, as GaldedorRestClient.GetAllPresetAlerts reads it; its
    /// Name is what React sends to activate it.
    /// </summary>
    public class PresetAlertResponse
    {
        public int Id { get; set; }
        public String Name { get; set; }
    }
}
