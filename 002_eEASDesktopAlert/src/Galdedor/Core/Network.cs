using System.Net;

namespace Galdedor.Core
{
    /// <summary>
    /// Plain requests to the servers the client talks to.
    /// </summary>
    public static class Network
    {
        /// <summary>
        /// Returns the body of the page at the URL; a failed request throws.
        /// </summary>
        public static string GetURLContent(string pUrl)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(pUrl);
            }
        }
    }
}
