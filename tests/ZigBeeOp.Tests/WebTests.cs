/*
 * Checks the built-in web interface from end to end. Its page must carry log text received over a
 * TcpPeer link, and it must serve the script file, answer unknown paths with 404 and free its port
 * when switched off. Two pieces of ALDEREL.SimpleWebServer are also tested directly: decoding
 * request parameters and building a session from cookie headers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ALDEREL.SimpleWebServer;
using Xunit;

namespace ZigBeeOp.Tests
{
    public class WebTests
    {
        /// <summary>
        /// GETs the path on a worker thread while the window keeps pumping its messages.
        /// </summary>
        static string Get(int port, string path, out HttpStatusCode status)
        {
            // For status codes such as 404, WebRequest throws WebException, whose Response still
            // carries the status, so it is returned instead. When no response exists at all,
            // Result is null and reading StatusCode below throws.
            Task<HttpWebResponse> request = Task.Run(() =>
            {
                try
                {
                    return (HttpWebResponse)WebRequest.Create("http://127.0.0.1:" + port + path).GetResponse();
                }
                catch (WebException ex)
                {
                    return (HttpWebResponse)ex.Response;
                }
            });
            // Waiting through WaitFor keeps pumping messages while the worker thread runs.
            // Blocking on Result directly would stop the UI thread's message loop.
            Assert.True(TestHelper.WaitFor(() => request.IsCompleted));
            using (HttpWebResponse response = request.Result)
            {
                status = response.StatusCode;
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
        }

        [Fact]
        public void ServesTheLogWindowThePrototypeLibraryAnd404()
        {
            // Finds a free port by opening a listener on port 0 and stopping it at once. That port
            // is then given to the web interface.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            using (TcpPeer peer = new TcpPeer())
            {
                MainForm form = TestHelper.NewMainForm();
                try
                {
                    form.OpenLink(peer.Link);
                    Assert.True(TestHelper.WaitFor(() => form.mCore.IsConnected));
                    // The log window must hold received text before the web interface starts, so
                    // the page has known content to check for.
                    peer.Send(Encoding.ASCII.GetBytes("weblog"));
                    Assert.True(TestHelper.WaitFor(() => form.GetLogWindowContent().Contains("weblog")));
                    form.mConfig.WebInterfaceOption.Port = port;
                    form.SetWebInterface(true);

                    HttpStatusCode status;
                    string page = Get(port, "/", out status);
                    Assert.Equal(HttpStatusCode.OK, status);
                    Assert.Contains("src=\"/prototype.js\"", page);
                    Assert.Contains("weblog", page);
                    // The LogContent path with id=1 must also return the log text.
                    Assert.Contains("weblog", Get(port, "/LogContent?id=1", out status));
                    Assert.Contains("Prototype", Get(port, "/prototype.js", out status));
                    Assert.Equal(HttpStatusCode.OK, status);
                    // An unknown path must come back as 404 rather than an error page with status
                    // 200.
                    Get(port, "/nothing.html", out status);
                    Assert.Equal(HttpStatusCode.NotFound, status);

                    form.SetWebInterface(false);
                    // Once the interface is switched off, nothing accepts connections on the port
                    // any more.
                    Assert.ThrowsAny<Exception>(() => new TcpClient("127.0.0.1", port));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ParametersDecodeToTheirCharactersAndACookieNamingAUserLogsNobodyIn()
        {
            // The first parameter uses %u escapes, each four hex digits giving one UTF-16 code
            // unit, so %u00E9 decodes to é. The second parameter holds the characters unescaped.
            RequestParameter[] parameters = RequestParameter.CreateFromRequest("escaped=%u00E9%u4E2D&plain=\u4E2D\u6587");
            Assert.Equal("\u00E9\u4E2D", RequestParameter.Get(ref parameters, "escaped"));
            Assert.Equal("\u4E2D\u6587", RequestParameter.Get(ref parameters, "plain"));

            HTTPHeader[] headers = { new HTTPHeader("Cookie", "username=admin") };
            // A Cookie header carrying only a username gives a session whose login status is None.
            Assert.Equal(HttpSession.emLoginStatus.None, HttpSession.GetSession(headers).LoginStatus);
        }
    }
}
