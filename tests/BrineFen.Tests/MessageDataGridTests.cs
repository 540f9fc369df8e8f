/*
 * Drive MessageDataGrid against a local SOAP listener and check that it fills its rows from the
 * service and cancels a row. The listener answers two operations, chosen from the request body: a
 * listing of scheduled messages and a delete by id. Each test installs a
 * WindowsFormsSynchronizationContext before building the grid so that work the grid posts back
 * runs on the test thread while Pump.Until pumps messages, and puts the old context back at the
 * end. ClickCancel raises the grid's cell-click handler directly and closes any message box it
 * opens with a timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BrineFen;
using Xunit;

// The tests show forms, and the cancel test closes every other open form: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MessageDataGridTests
{
    /// <summary>
    /// Pumps WinForms messages until the condition holds or ten seconds pass.
    /// </summary>
    [Fact]
    public void GridFillsFromTheServiceAndCancelsARow()
    {
        // The listener holds two scheduled messages and forgets the one it is asked to delete.
        List<int> ids = new List<int> { 7, 9 };
        // Requests are served off the test thread, so the lock keeps a delete and a listing from
        // touching the id list at the same time.
        Func<System.Net.HttpListenerRequest, string, string> answer = (request, body) =>
        {
            lock (ids)
            {
                // Any body that does not name the delete operation gets the listing, so no other
                // operation needs handling.
                string operation = body.Contains("deleteScheduledGaldedorMessage") ? "deleteScheduledGaldedorMessage" : "getUnexpiredScheduledGaldedorMessages";
                string result = "";
                if (operation == "deleteScheduledGaldedorMessage")
                {
                    // The id to drop is the digit run inside the arg0 element, for example 7 from
                    // a body holding ">7</arg0>".
                    ids.Remove(int.Parse(Regex.Match(body, @"<arg0[^>]*>(\d+)</arg0>").Groups[1].Value));
                }
                else
                {
                    // Each remaining id becomes one return element with scheduleType 1, which the
                    // grid shows as "Weekly".
                    result = string.Concat(ids.Select(id => "<return><id>" + id + "</id><name>Drill " + id + "</name><galdedorMessage><text>Fire drill</text></galdedorMessage>" +
                        "<scheduleType>1</scheduleType><startTime>2026-12-18T10:00:00Z</startTime></return>"));
                }
                // Both operations reply in the same envelope, with an element named after the
                // operation plus "Response"; the delete reply has an empty result.
                return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:" + operation +
                    "Response xmlns:ns2=\"http://webservices.vendor.example\">" + result + "</ns2:" + operation + "Response></soap:Body></soap:Envelope>";
            }
        };
        SynchronizationContext previous = SynchronizationContext.Current;
        // Without this context, results the grid hands back after its service calls would have no
        // message loop to reach on this thread.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        using (LocalServer server = new LocalServer(answer))
        using (Form form = new Form())
        {
            MessageDataGrid grid = new MessageDataGrid();
            grid.setMiddlewareServiceURL(server.Url + "/GaldedorMiddleware/services/GaldedorMiddlewareService");
            form.Controls.Add(grid);
            form.Show();
            // The grid's DataGridView is its first child control; the row asserts read cells from
            // it by column name.
            DataGridView view = (DataGridView)grid.Controls[0];
            grid.start();

            // Waiting until row 1 holds id 9 shows the listing is fully loaded and in the order
            // the service returned it.
            Assert.True(Pump.Until(() => view.RowCount == 2 && "9".Equals(view["ID", 1].Value?.ToString()), 10000));
            Assert.Equal("Drill 7", view["MessageName", 0].Value);
            Assert.Equal("Fire drill", view["MessageText", 0].Value);
            Assert.Equal("Weekly", view["ScheduleType", 0].Value);
            Assert.Equal("Cancel", view["CancelButton", 0].Value);

            // The cancel button shows the row's id in a message box first; a timer closes it.
            ClickCancel(form, view);

            // Row 0 holds id 7, so clicking its Cancel must send a delete whose arg0 is 7.
            Assert.Contains(server.Requests, r => r.Contains("deleteScheduledGaldedorMessage") && r.Contains(">7</arg0>"));
            // After the delete the listener only knows id 9, so the next refresh leaves one row
            // holding it.
            Assert.True(Pump.Until(() => view.RowCount == 1 && "9".Equals(view["ID", 0].Value?.ToString()), 10000));
            grid.stop();
        }
        SynchronizationContext.SetSynchronizationContext(previous);
    }

    [Fact]
    public void GridRefreshesAfterAFailedRequestAndItsPlaceholderCancelsNothing()
    {
        // The first request fails; later ones find no scheduled messages.
        int calls = 0;
        SynchronizationContext previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        // The call counter is bumped with Interlocked because requests may be answered on more
        // than one thread; only call 1 returns null.
        using (LocalServer server = new LocalServer((request, body) => Interlocked.Increment(ref calls) == 1 ? null :
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:getUnexpiredScheduledGaldedorMessagesResponse" +
            " xmlns:ns2=\"http://webservices.vendor.example\"></ns2:getUnexpiredScheduledGaldedorMessagesResponse></soap:Body></soap:Envelope>"))
        using (Form form = new Form())
        {
            // A 100 ms update interval makes the grid ask again soon after the first request
            // fails.
            MessageDataGrid grid = new MessageDataGrid { GridUpdateInterval = 100 };
            grid.setMiddlewareServiceURL(server.Url + "/GaldedorMiddleware/services/GaldedorMiddlewareService");
            form.Controls.Add(grid);
            form.Show();
            DataGridView view = (DataGridView)grid.Controls[0];
            grid.start();

            // An empty listing shows a single placeholder row saying no messages are scheduled.
            Assert.True(Pump.Until(() => view.RowCount == 1 && "No Messages Currently Scheduled".Equals(view["MessageText", 0].Value), 10000));
            // The grid is stopped before the click so no refresh replaces the placeholder row
            // while the click is handled.
            grid.stop();

            ClickCancel(form, view);

            // Cancelling the placeholder row must send no delete request.
            Assert.DoesNotContain(server.Requests, r => r.Contains("deleteScheduledGaldedorMessage"));
        }
        SynchronizationContext.SetSynchronizationContext(previous);
    }

    // Clicks the first row's Cancel button; a timer closes the message box it may show.
    private static void ClickCancel(Form form, DataGridView view)
    {
        // The message box runs its own message loop, and this timer still ticks inside it, so it
        // can close the box and let the click handler return.
        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            // Every open form except the test's own is closed, which is why the tests cannot run
            // side by side.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.Close();
        };
        closer.Start();
        // OnCellContentClick is protected, so it is called by reflection with a cell in the
        // CancelButton column of row 0, standing in for a mouse click.
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(view, new object[] { new DataGridViewCellEventArgs(view.Columns["CancelButton"].Index, 0) });
        closer.Stop();
    }
}
