/*
 * Tests sendReceiptToPhpServer against a local HttpListener on a free loopback port. The server
 * answers one request with a chosen reply. Only a reply of exactly "OK" counts as success. A
 * different reply, or a refused connection, gives one error dialog and a distinct log entry.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace EETTestClient2.Tests
{
    public class SendTests : TestBase
    {
        // A free port on this machine for the test's own receipts server.
        private string FreeUrl()
        {
            // Port 0 makes the OS pick a free port. The probe is stopped at once so that the
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        // Sends one receipt to a server that answers with reply; returns its query and the dialogs.
        private NameValueCollection Send(string reply, string receiptText, out List<string> captions)
        {
            string url = FreeUrl();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // A background task serves exactly one request while Dialogs runs the call on the test
            // thread. It returns the query only for a POST, so any other method yields null.
            var served = Task.Run(() =>
            {
                var context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                return context.Request.HttpMethod == "POST" ? context.Request.QueryString : null;
            });
            manager.settings.pathToPhpServerForShowReceipt = url + "save_receipt.php";
            manager.settings.DIC = "CZ12345678";
            captions = Dialogs(() => manager.sendReceiptToPhpServer(receiptText));
            // Result blocks until the single request has been answered.
            var query = served.Result;
            listener.Close();
            return query;
        }

        [Fact]
        public void OkReplyIsSuccess()
        {
            List<string> captions;
            // a receipt text with a note reaches the server whole
            string text = "ID1 Kč 121\r\nA&B #3 + 50%";
            var query = Send("OK", text, out captions);

            Assert.Empty(captions);
            Assert.Equal("CZ12345678", query["DIC"]);
            Assert.Equal(text, query["receipt"]);
        }

        [Fact]
        public void OtherReplyOrNoServerShowsError()
        {
            List<string> captions;
            // The trailing newline makes the reply differ from "OK", so it counts as a failure.
            Send("OK\n", "ID1-121Kc", out captions);
            Assert.Equal(new[] { "Chyba ukládání účtenky na www server" }, captions);
            Assert.Contains("Nepodařilo se uložit účtenku na www server", Log());

            // the server of the previous call is closed now
            captions = Dialogs(() => manager.sendReceiptToPhpServer("ID2"));
            Assert.Equal(new[] { "Chyba ukládání účtenky na www server" }, captions);
            Assert.Contains("Selhalo připojení k serveru", Log());
        }
    }
}
