/*
 * Starts an HTTP listener on a free loopback port and serves it from one background thread. The
 * thread records each request and hands its path, query and body to the test's function. A test
 * points the code under test at Port or Url, checks Requests afterwards, and disposes the server,
 * which closes the listener and ends the serving loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A local HTTP listener on 127.0.0.1 that answers each request with what the test's function
/// returns for it, and keeps the requests' paths, queries and bodies.
/// </summary>
public sealed class LocalServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Func<HttpListenerRequest, string, string> answer;
    /// <summary>
    /// Each entry is the path and query, one space, then the body, for example "/a?x=1 id=7". A GET
    /// leaves a trailing space. Adds are locked because they happen on the serving thread.
    /// </summary>
    public readonly List<string> Requests = new List<string>();
    public int Port { get; private set; }

    public LocalServer(Func<HttpListenerRequest, string, string> pAnswer)
    {
        answer = pAnswer;
        // Binding to port 0 lets the OS pick a free port. The port is read back and released,
        // because an HttpListener prefix needs a concrete port number.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url
    {
        get { return "http://127.0.0.1:" + Port; }
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            // GetContext throws once Dispose closes the listener, and returning here ends the
            // thread.
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            lock (Requests) Requests.Add(context.Request.Url.PathAndQuery + " " + body);
            string text = answer(context.Request, body);
            // A null from the test's function becomes a 404 with an empty body.
            context.Response.StatusCode = text == null ? 404 : 200;
            context.Response.ContentType = body.StartsWith("<") ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
