using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Configuration;
using System.IO;
using System.Web.Configuration;
using System.Net;
using Galdedor.Core;
using log4net;

namespace ZalroLio.UserRecords
{
    /// <summary>
    /// Summary description for ajaxProxyHandlerMain is a handler that can be used to retrieve the ajax UX webapp.
    /// </summary> 
    public partial class ajaxProxyHandlerMain : GaldedorHttpHandler
    {
        private static IList<string> allowedRelativePaths = new List<string> { 
                                                                            "styles/", 
                                                                            "uploads/hospital/", 
                                                                            "UserRecords/cxf"
                                                                        };
        
        /// <summary>
        /// The proxy handler for the Galdedor UX Webapp
        /// </summary>
        public override void ProcessRequest(HttpContext context)
        {            
            string source_path = "/Services";            
            string target_host = ConfigurationManager.AppSettings["marketingContentHost"];

            if (String.IsNullOrEmpty(target_host))
            {
                // Used when marketingContentHost is missing or empty in appSettings.
                target_host = "www.vendor.example";
            }

            // Only allow the rewrite for specific relative paths
            String relPath = context.Request.AppRelativeCurrentExecutionFilePath.TrimStart('~') + context.Request.PathInfo;
            // Paths that fail the check get a plain 404 and are never forwarded to the content
            // host.
            if(!isAllowedRelativePath(relPath))
            {
                context.Response.StatusCode = 404;
                context.Response.ContentType = "text/html";                
                // Without this, IIS may replace the body with its own custom error page.
                context.Response.TrySkipIisCustomErrors = true;
                context.Response.Write("<h2>404 - File Not Found</h2>");

                return;
            }

            // Pass along the body
            byte[] lxResponse;

            // "~/styles/x.css" goes on after source_path as "/styles/x.css"
            string path = context.Request.AppRelativeCurrentExecutionFilePath.TrimStart('~') + context.Request.PathInfo;
            string url = context.Request.QueryString.ToString();

            if (!url.Equals(String.Empty))
            {
                path = path + "?" + url;
            }

            string fullTarget = String.Format("http://{0}{1}{2}", target_host, source_path, path);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(fullTarget);
            HttpWebResponse response;

            req.Method = context.Request.HttpMethod;

            if (context.Request.HttpMethod == "POST")
            {
                byte[] byteData = context.Request.BinaryRead(context.Request.TotalBytes);
                // ContentLength must be set before GetRequestStream is opened; the whole body is
                // buffered in memory first.
                req.ContentLength = byteData.Length;

                using (Stream postStream = req.GetRequestStream())
                {
                    postStream.Write(byteData, 0, byteData.Length);
                }
            }

            try
            {
                // Sent the request
                response = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException webException)
            {
                // HttpWebRequest throws on error statuses such as 404 or 500; the remote status
                // code is passed on. A content host that does not answer at all gives no
                // response, and 502 (Bad Gateway) is answered.
                response = (HttpWebResponse)webException.Response;
                context.Response.StatusCode = response == null ? (int)HttpStatusCode.BadGateway : (int)response.StatusCode;
                context.Response.ContentType = "text/html";
                response?.Close();

                

                context.Response.TrySkipIisCustomErrors = true;
                context.Response.Write("<h2>404 - File Not Found</h2>");
                return;
            }

            // Read the body
            MemoryStream outputStream = new MemoryStream();
            response.GetResponseStream().CopyTo(outputStream);
            // closing frees the connection; unclosed responses use up the host's connections
            response.Close();
            lxResponse = outputStream.ToArray();

            // Only a 200 response is copied back; any other status that did not throw leaves the
            // response body empty.
            if (response.StatusCode == HttpStatusCode.OK)
            {                
                context.Response.StatusCode = (int)response.StatusCode;
                context.Response.ContentType = response.ContentType;                
                context.Response.BinaryWrite(lxResponse);
                return;
            }           
        }
    }
}
