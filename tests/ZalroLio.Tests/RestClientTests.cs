/*
 * Checks that React sends one POST to the REST react path with Basic authentication built from the
 * user name and hash. The JSON body must hold the alert id, the alert name, the computer name, the
 * panic index and the escaped parameter text, and React must return the response body.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalroLio;

public class RestClientTests
{
    [Fact]
    public void ReactPostsTheAlertWithTheClientValuesAndReturnsTheAnswer()
    {
        string method = null, auth = null;
        using (LocalServer server = new LocalServer((request, body) =>
        {
            method = request.HttpMethod;
            auth = request.Headers["Authorization"];
            return "reacted";
        }))
        {
            GaldedorRestClient client = new GaldedorRestClient(server.Url, "ops", "h4sh", 5000);
            client.ComputerName = "DESK-1";
            client.PanicIndex = 2;
            // JsonEscape keeps the quotes in the room value from ending the hand-built JSON
            // string, and the last assertion parses them back.
            string response = client.React(17, "Lockdown", "{\"room\":\"" + GaldedorRestClient.JsonEscape("B \"12\"") + "\"}");

            Assert.Equal("reacted", response);
            Assert.Equal("POST", method);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ops:h4sh")), auth);
            string request = Assert.Single(server.Requests);
            Assert.StartsWith(GaldedorRestClient.GALDEDORMW_REST_REACT + " ", request);
            // The recorded request is the path, a space, then the body, so the JSON starts after
            // the first space.
            JObject sent = JObject.Parse(request.Substring(request.IndexOf(' ') + 1));
            Assert.Equal(17, (int)sent["aapid"]);
            Assert.Equal("Lockdown", (string)sent["alert"]);
            Assert.Equal("DESK-1", (string)sent["computerName"]);
            Assert.Equal(2, (int)sent["panicIndex"]);
            Assert.Equal("B \"12\"", (string)JObject.Parse((string)sent["jsonParams"])["room"]);
        }
    }
}
