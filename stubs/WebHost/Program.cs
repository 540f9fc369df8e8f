// Stand-in web host for ZalroLio's web part: Xsp4 does not start with this Mono, so this program
// does the host's part. It serves a folder (by default site/ beside it, which the build fills from
// 005_ZalroLio/web and the part's assemblies) through System.Web's ApplicationHost, on 127.0.0.1 and
// the port given on its command line, for GET and POST.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>
    /// Each request the listener takes is read whole, handed to SiteHost in the web application's
    /// domain as a SiteRequest, run through HttpRuntime, and its gathered status, headers and bytes
    /// are written back once EndOfRequest signals; a request that throws is logged and its
    /// connection aborted.
    /// </summary>
    public class Program
    {
        public static void Main(String[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: WebHost.exe port [siteFolder]");
                Environment.Exit(2);
            }
            String site = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site"));
            SiteHost host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);
            HttpListener listener = new HttpListener();
            String prefix = "http://127.0.0.1:" + Convert.ToInt32(args[0]) + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Serving " + site + " on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(host, context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.Abort();
                }
            }
        }

        private static void Serve(SiteHost host, HttpListenerContext context)
        {
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            SiteReply reply = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath.TrimStart('/'),
                context.Request.Url.Query.TrimStart('?'), context.Request.ContentType, body.ToArray());
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + reply.Status);
            context.Response.StatusCode = reply.Status;
            foreach (KeyValuePair<String, String> header in reply.Headers)
            {
                if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    context.Response.ContentType = header.Value;
                else if (!header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !header.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                    context.Response.AddHeader(header.Key, header.Value);
            }
            context.Response.ContentLength64 = reply.Body.Length;
            context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            context.Response.Close();
        }
    }

    [Serializable]
    public class SiteReply
    {
        public int Status = 200;
        public List<KeyValuePair<String, String>> Headers = new List<KeyValuePair<String, String>>();
        public byte[] Body;
    }

    /// <summary>
    /// Lives in the web application's domain and runs each request through HttpRuntime.
    /// </summary>
    public class SiteHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public SiteReply Process(String pMethod, String pPage, String pQuery, String pContentType, byte[] pBody)
        {
            SiteRequest request = new SiteRequest(pMethod, pPage, pQuery, pContentType, pBody);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            request.Reply.Body = request.Output.ToArray();
            return request.Reply;
        }
    }

    /// <summary>
    /// A SimpleWorkerRequest that carries the method and body in and the status, headers and bytes out.
    /// </summary>
    public class SiteRequest : SimpleWorkerRequest
    {
        private readonly String method;
        private readonly String page;
        private readonly String contentType;
        private readonly byte[] body;
        public readonly SiteReply Reply = new SiteReply();
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public SiteRequest(String pMethod, String pPage, String pQuery, String pContentType, byte[] pBody)
            : base(pPage, pQuery, TextWriter.Null)
        {
            method = pMethod;
            page = pPage;
            contentType = pContentType;
            body = pBody;
        }

        /// <summary>
        /// SimpleWorkerRequest always reports GET; this passes the client's own method through, so
        /// a POST reaches the page as a POST.
        /// </summary>
        public override String GetHttpVerbName()
        {
            return method;
        }

        // the whole path is the file path: SimpleWorkerRequest would take what follows its first
        // folder as path info
        public override String GetUriPath()
        {
            return "/" + page;
        }

        public override String GetFilePath()
        {
            return "/" + page;
        }

        public override String GetPathInfo()
        {
            return String.Empty;
        }

        public override String GetFilePathTranslated()
        {
            return Path.Combine(GetAppPathTranslated(), page.Replace('/', Path.DirectorySeparatorChar));
        }

        public override String GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType)
                return contentType;
            if (index == HeaderContentLength)
                return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        /// <summary>
        /// SimpleWorkerRequest offers no request body; here the whole body that Serve read is
        /// handed over at once, with its Content-Type and Content-Length supplied by
        /// GetKnownRequestHeader.
        /// </summary>
        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        public override void SendStatus(int statusCode, String statusDescription)
        {
            Reply.Status = statusCode;
        }

        public override void SendKnownResponseHeader(int index, String value)
        {
            Reply.Headers.Add(new KeyValuePair<String, String>(GetKnownResponseHeaderName(index), value));
        }

        public override void SendUnknownResponseHeader(String name, String value)
        {
            Reply.Headers.Add(new KeyValuePair<String, String>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            Output.Write(data, 0, length);
        }

        public override void EndOfRequest()
        {
            Done.Set();
        }
    }
}
