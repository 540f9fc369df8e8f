/*
 * Runs the web part in a separate host process under mono, with a LocalServer acting as both the
 * SOAP middleware and the content host, and checks it over HTTP. The constructor copies the built
 * site into a fresh temp folder and rewrites its web.config to the LocalServer's port. It then
 * picks a free port, starts the host and waits for its first output line. Dispose kills the host,
 * stops the server and deletes the copy. xUnit builds a new instance for each test, so each test
 * gets its own host and server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

/// <summary>
/// The web part (005_ZalroLio/web) served by the stand-in web host that the build puts in
/// stubs/WebHost, with a LocalServer as the middleware and the content host that web.config names.
/// </summary>
public class WebPartTests : IDisposable
{
    private readonly LocalServer middleware;
    private readonly Process host;
    private readonly string site = Path.Combine(Path.GetTempPath(), "webpart-" + Guid.NewGuid().ToString("N"));
    private readonly string hostUrl;

    public WebPartTests()
    {
        // Answers by content: SOAP bodies are matched by their operation element, the two
        // forwarded paths by their /Services prefix, and everything else gets a 404.
        middleware = new LocalServer((request, body) =>
            body.Contains("<getVersion") ? Soap("getVersion", "2.1")
            : body.Contains("<getSystemStatusHTML") ? Soap("getSystemStatusHTML", "Mail relay down")
            : request.Url.AbsolutePath == "/Services/styles/site.css" ? "body { color: red; }"
            : request.Url.AbsolutePath == "/Services/UserRecords/cxf/save" ? "saved " + body
            : null);
        // Five levels up from the test's output folder is where the build places the host
        // executable and its site folder.
        string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/WebHost/bin/Release/net48");
        foreach (string file in Directory.GetFiles(Path.Combine(built, "site"), "*", SearchOption.AllDirectories))
        {
            // Keeps each file's path relative to the site folder, so that subfolders are recreated
            // under the copy.
            string copy = site + file.Substring(Path.Combine(built, "site").Length);
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        string config = Path.Combine(site, "web.config");
        // The shipped config names port 8080, and replacing it sends the site's middleware and
        // content calls to this LocalServer.
        File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8080", "127.0.0.1:" + middleware.Port));

        // Port 0 makes the OS choose a free port, which is then released so the host process can
        // bind it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        hostUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(built, "WebHost.exe") + "\" " + new Uri(hostUrl).Port + " \"" + site + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // the host says where it serves once it listens
        host.StandardOutput.ReadLine();
    }

    private static string Soap(string pOperation, string pReturn)
    {
        return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:" + pOperation +
            "Response xmlns:ns2=\"http://webservices.vendor.example\"><return>" + pReturn + "</return></ns2:" + pOperation +
            "Response></soap:Body></soap:Envelope>";
    }

    /// <summary>
    /// Turns a WebException that carries a response into its status code, so 404 and 502 can be
    /// asserted like 200. A failure without a response ends in a NullReferenceException instead.
    /// </summary>
    private static int StatusOf(Func<string> pRequest, out string pBody)
    {
        try
        {
            pBody = pRequest();
            return 200;
        }
        catch (WebException e)
        {
            pBody = null;
            return (int)((HttpWebResponse)e.Response).StatusCode;
        }
    }

    [Fact]
    public void ProxyHandlerForwardsItsAllowedPathsAndAnswers404ForOthers()
    {
        using (WebClient client = new WebClient())
        {
            string body;
            Assert.Equal(200, StatusOf(() => client.DownloadString(hostUrl + "/styles/site.css?v=2"), out body));
            Assert.Equal("body { color: red; }", body);
            // The query string is forwarded unchanged under /Services, and the GET's empty body
            // leaves a trailing space in the record.
            Assert.Contains("/Services/styles/site.css?v=2 ", middleware.Requests);

            Assert.Equal(200, StatusOf(() => client.UploadString(hostUrl + "/UserRecords/cxf/save", "id=7"), out body));
            Assert.Equal("saved id=7", body);

            // outside the allowed list: refused by the handler, nothing forwarded
            int forwarded = middleware.Requests.Count;
            // Comparing the count before and after shows that this request never reached the
            // middleware.
            Assert.Equal(404, StatusOf(() => client.DownloadString(hostUrl + "/UserRecords/other"), out body));
            Assert.Equal(forwarded, middleware.Requests.Count);
            // the middleware's 404 is passed on
            Assert.Equal(404, StatusOf(() => client.DownloadString(hostUrl + "/styles/missing.css"), out body));
            // a content host that does not answer
            middleware.Dispose();
            // With the middleware's listener closed, the handler answers 502.
            Assert.Equal(502, StatusOf(() => client.DownloadString(hostUrl + "/styles/site.css"), out body));
        }
    }

    [Fact]
    public void VersionTestShowsTheMiddlewaresVersionAndSystemStatus()
    {
        using (WebClient client = new WebClient())
        {
            // The page joins the version and the status text with " - " separators.
            Assert.Contains("2.1 - System Status: Mail relay down - ", client.DownloadString(hostUrl + "/VersionTest.aspx"));
        }
    }

    public void Dispose()
    {
        host.Kill();
        host.WaitForExit();
        middleware.Dispose();
        Directory.Delete(site, true);
    }
}
