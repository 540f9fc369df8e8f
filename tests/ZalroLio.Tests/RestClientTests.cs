using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalroLio;

public class RestClientTests
{
    [Fact]
    public async Task ReactPostsTheAlertWithTheClientValuesAndReturnsTheAnswer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        try
        {
            string method = null, path = null, auth = null, body = null;
            Task server = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                method = context.Request.HttpMethod;
                path = context.Request.Url.AbsolutePath;
                auth = context.Request.Headers["Authorization"];
                body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes("reacted");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            });

            GaldedorRestClient client = new GaldedorRestClient("http://127.0.0.1:" + port, "ops", "h4sh", 5000);
            client.ComputerName = "DESK-1";
            client.PanicIndex = 2;
            string response = client.React(17, "Lockdown", "{\"room\":\"" + GaldedorRestClient.JsonEscape("B \"12\"") + "\"}");
            await server;

            Assert.Equal("reacted", response);
            Assert.Equal("POST", method);
            Assert.Equal(GaldedorRestClient.GALDEDORMW_REST_REACT, path);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ops:h4sh")), auth);
            JObject sent = JObject.Parse(body);
            Assert.Equal(17, (int)sent["aapid"]);
            Assert.Equal("Lockdown", (string)sent["alert"]);
            Assert.Equal("DESK-1", (string)sent["computerName"]);
            Assert.Equal(2, (int)sent["panicIndex"]);
            Assert.Equal("B \"12\"", (string)JObject.Parse((string)sent["jsonParams"])["room"]);
        }
        finally
        {
            listener.Close();
        }
    }
}
