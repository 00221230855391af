/*
 * Exercises the wall board end to end. The first test saves a per-queue display configuration and
 * starts the application in process. It then subscribes to one queue over the board's WebSocket
 * and publishes figures until a matching update arrives, and checks values, visibility and
 * threshold colour. The second test starts the site in a separate mono web host, polls until it
 * answers, and walks the login page through a wrong password and then the right one. Post is the
 * shared HTTP helper, which reports the status code even for error responses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using QStatProcessor;
using SOLLAVEX.Configuration;
using WebSocketSharp;
using Xunit;

namespace WallBoard.Tests
{
    public class WallBoardTests
    {
        /// <summary>
        /// Climbs five levels from the test output folder to the site's source folder, which the
        /// web host is given to serve.
        /// </summary>
        static readonly string Site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../033_WallBoard/site"));

        [Fact]
        public void BoardReceivesQueueFiguresOverWebSocketAsConfigured()
        {
            Store.Load();
            Queue q = PhoneSystem.Root.GetTenants()[0].GetQueues().First();
            // The queue's display configuration as the config page saves it: CallsWaiting hidden, TotalCalls red from 5.
            var root = new Models.QConfigRoot();
            Models.QConfig qc = root.GetConfig(q.Number);
            qc.CallsWaiting.IsVisible = false;
            qc.TotalCalls.Threshold.Add(new Models.QConfigPropertyThreshold { Value = 5, Color = "Red" });
            Config.Save(root);
            // This is the file Config.Save wrote. It is deleted in the finally right after
            // Application_Start, whether or not the start throws, so the saved display settings do
            // not outlast this test.
            string config = Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath, "Data/Http/Interface/WallBoard/Config/Config.xml");
            try
            {
                new Global().Application_Start(null, EventArgs.Empty);
            }
            finally
            {
                File.Delete(config);
            }

            var received = new List<string>();
            using (var ws = new WebSocket("ws://127.0.0.1:14502/wallboard"))
            {
                ws.OnMessage += (s, e) => { lock (received) received.Add(e.Data); };
                ws.Connect();
                // The subscription names the queue by its GetHashCode value under the key QueueID.
                ws.Send("{\"key\":\"QueueID\",\"value\":\"" + q.GetHashCode() + "\"}");
                string update = null;
                // The loop runs up to 200 rounds of 300 ms, about a minute. The figures are
                // published again every round, so they are still sent once the subscription is in
                // place.
                for (int i = 0; i < 200 && update == null; i++)
                {
                    Store.Publish("T0.Q" + q.Number, new Dictionary<string, string> { { "CurCallsWaiting", "4" }, { "TotalCallsIn", "9" } });
                    Thread.Sleep(300);
                    // The queue data is JSON carried as a string inside the message, so its quotes
                    // appear backslash-escaped in the raw text. A match needs a TotalCalls object
                    // with Value 9.
                    lock (received) update = received.FirstOrDefault(m => m.Contains("QueueDataUpdate") && m.Contains("TotalCalls\\\":{") && m.Contains("\\\"Value\\\":9"));
                }
                Assert.NotNull(update);
                var msg = Utils.Utilities.FromJSONString<Models.WebSocketMessage>(update);
                // msg.value is itself JSON, so it is parsed a second time into QData.
                var data = Utils.Utilities.FromJSONString<Models.QData>(msg.value);
                Assert.Equal(q.Number, data.Number);
                Assert.Equal(4, data.CallsWaiting.Value);
                // CallsWaiting still carries its figure of 4 but is hidden. TotalCalls is 9, which
                // is at or above the threshold of 5, hence Red.
                Assert.False(data.CallsWaiting.IsVisible);
                Assert.Equal(9, data.TotalCalls.Value);
                Assert.Equal("Red", data.TotalCalls.Color);
            }
        }

        static string Post(int port, string page, string form, out HttpStatusCode status)
        {
            var req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/" + page);
            // Redirects are not followed, so a redirect to the login page shows up as status
            // Found.
            req.AllowAutoRedirect = false;
            req.Timeout = 60000;
            // A null form sends a plain GET; any other form is posted URL-encoded.
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                using (var w = new StreamWriter(req.GetRequestStream())) w.Write(form);
            }
            HttpWebResponse res;
            // Error status codes raise WebException. When a response is attached, it is read like
            // a normal one; only failures with no response, such as a refused connection, reach
            // the caller.
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { res = (HttpWebResponse)ex.Response; }
            status = res.StatusCode;
            using (var r = new StreamReader(res.GetResponseStream())) return r.ReadToEnd();
        }

        [Fact]
        public void LoginChecksAdminCredentialsThenLicence()
        {
            Store.Load();
            foreach (var prm in new[] { new[] { "WEBSERVERUSER", "admin" }, new[] { "WEBSERVERPASS", "s3cret" } })
            {
                // Creates the parameter when the store lacks it, so the login below has admin and
                // s3cret to check against.
                Parameter p = PhoneSystem.Root.GetParameterByName(prm[0]) ?? PhoneSystem.Root.CreateParameter();
                p.Name = prm[0];
                p.Value = prm[1];
                p.Save();
            }
            int port = 18733;
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebHost.exe"), Site, port)) { UseShellExecute = false };
            // MONO_IOMAP=all lets mono match file paths without regard to case. PHONESYSTEM_STORE
            // is passed on so the host reads the same store the test just changed.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["PHONESYSTEM_STORE"] = Environment.GetEnvironmentVariable("PHONESYSTEM_STORE");
            Process host = Process.Start(psi);
            try
            {
                HttpStatusCode status = 0;
                string page = null;
                // Up to 60 tries. While the host is not yet listening, Post throws and the loop
                // waits 500 ms; the loop ends at the first Found.
                for (int i = 0; i < 60 && status != HttpStatusCode.Found; i++)
                {
                    try { page = Post(port, "Default.aspx", null, out status); } catch (WebException) { Thread.Sleep(500); }
                }
                Assert.Equal(HttpStatusCode.Found, status);   // the board needs a signed-in user

                page = Post(port, "Login.aspx", "username=admin&password=wrong&queue=1", out status);
                Assert.Contains("The username or password is not valid.", page);

                page = Post(port, "Login.aspx", "username=admin&password=s3cret&queue=1", out status);
                Assert.Contains("call center edition licence", page);   // right credentials: the licence check refuses
            }
            finally
            {
                // The host is killed in finally, so it does not outlive a failed assertion.
                host.Kill();
            }
        }
    }
}
