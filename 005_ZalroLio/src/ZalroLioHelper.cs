/*
 * Builds WSE client proxies for the two middleware SOAP services. Each factory reads the shared
 * static fields at call time, attaching a username token with a hashed password when the security
 * flag is set. Changing a URL or the flag affects only proxies created afterwards.
 */
using System.Configuration;
using Microsoft.Web.Services3.Security.Tokens;
using ZalroLio.GaldedorMiddlewareCXF;
using ZalroLio.GaldedorMiddlewareMonitorCXF;

namespace ZalroLio
{
    public class ZalroLioHelper
    {
        public static string mDefaultGaldedorMiddlewareServiceURL = "http://127.0.0.1:8080/GaldedorMiddleware/services/GaldedorMiddlewareService";
        public static string mDefaultGaldedorMiddlewareMonitorServiceURL = "http://127.0.0.1:8080/GaldedorMiddlewareMonitor/services/GaldedorMiddlewareMonitorService";

        public static bool mSecurityIsEnabled = false;
        /// <summary>
        /// The service account, from the appSettings of the program's config file.
        /// </summary>
        public static string username = ConfigurationManager.AppSettings["GaldedorMiddlewareUsername"];
        /// <summary>
        /// Read once when the class is first used; a missing appSettings key leaves it null.
        /// </summary>
        public static string password = ConfigurationManager.AppSettings["GaldedorMiddlewarePassword"];


        public static GaldedorMiddlewareServiceWse getGaldedorMiddlewareServiceProxy()
        {
            GaldedorMiddlewareServiceWse proxy = new GaldedorMiddlewareServiceWse();
            // Without this token, requests go out with no WS-Security credentials.
            if (mSecurityIsEnabled)
            {
                proxy.RequestSoapContext.Security.Tokens.Add(new UsernameToken(username, password, PasswordOption.SendHashed));
            }
            // Replaces whatever address the proxy was constructed with.
            proxy.Url = mDefaultGaldedorMiddlewareServiceURL;

            return proxy;
        }

        /// <summary>
        /// Same steps as the proxy above, but pointed at the monitor service URL.
        /// </summary>
        public static GaldedorMiddlewareMonitorServiceWse getGaldedorMiddlewareMonitorServiceProxy()
        {
            GaldedorMiddlewareMonitorServiceWse proxy = new GaldedorMiddlewareMonitorServiceWse();
            if (mSecurityIsEnabled)
            {
                proxy.RequestSoapContext.Security.Tokens.Add(new UsernameToken(username, password, PasswordOption.SendHashed));
            }
            proxy.Url = mDefaultGaldedorMiddlewareMonitorServiceURL;
            return proxy;
        }
    }
}
