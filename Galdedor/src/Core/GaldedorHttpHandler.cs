using System.Web;

namespace Galdedor.Core
{
    /// <summary>
    /// Base of the web part's handlers: one handler instance may serve many requests.
    /// </summary>
    public abstract class GaldedorHttpHandler : IHttpHandler
    {
        public virtual bool IsReusable
        {
            get { return true; }
        }

        public abstract void ProcessRequest(HttpContext context);
    }
}
