/*
 * Settings exposes two application-scoped service addresses, each taken from the host's config
 * when set there and otherwise from its DefaultSettingValue, through one shared instance; the
 * monitor proxy copies its address into Url when it is constructed.
 */
using System.Configuration;

namespace ZalroLio.Properties
{
    /// <summary>
    /// The service addresses of the SOAP proxies. A host's config file may set them in its
    /// applicationSettings section "ZalroLio.Properties.Settings".
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads from several threads are serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost:8080/GaldedorMiddleware/services/GaldedorMiddlewareService")]
        public string ZalroLio_GaldedorMiddlewareCXF_GaldedorMiddlewareService
        {
            // The indexer key must match the property name exactly, since the base class looks the
            // setting up by that name.
            get { return (string)this["ZalroLio_GaldedorMiddlewareCXF_GaldedorMiddlewareService"]; }
        }

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost:8080/GaldedorMiddlewareMonitor/services/GaldedorMiddlewareMonitorService")]
        public string ZalroLio_GaldedorMiddlewareMonitorCXF_GaldedorMiddlewareMonitorService
        {
            get { return (string)this["ZalroLio_GaldedorMiddlewareMonitorCXF_GaldedorMiddlewareMonitorService"]; }
        }
    }
}
