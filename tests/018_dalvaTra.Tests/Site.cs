/*
 * Sets up the xUnit class fixture the IVR page tests share. It copies the site folder and the
 * sample store into a private temp folder, picks a free loopback port and starts WebHost.exe under
 * Mono on it, with PHONESYSTEM_STORE aimed at the copied store. The constructor polls until
 * root.vxml answers. Send and Get then issue GET requests, or multipart POSTs when form fields are
 * given. Dispose kills the host and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

namespace dalvaTra.Tests
{
    /// <summary>A copy of the site with the sample store in a folder of its own, served by WebHost on a free port.</summary>
    public sealed class Site : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ivr_" + Path.GetRandomFileName());
        readonly Process host;
        readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

        public Site()
        {
            string src = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../018_dalvaTra"));
            foreach (string f in Directory.GetFiles(Path.Combine(src, "site"), "*", SearchOption.AllDirectories))
            {
                // Cuts off src plus the six characters "/site/". For example, src
                // "/r/018_dalvaTra" and f "/r/018_dalvaTra/site/a/b.vxml" give "a/b.vxml", copied
                // below Dir/site.
                string to = Path.Combine(Dir, "site", f.Substring(src.Length + 6));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            File.Copy(Path.Combine(src, "sample/store.xml"), Path.Combine(Dir, "store.xml"));
            // Binding to port 0 lets the OS choose a free port; the listener is closed again so
            // WebHost can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            http.BaseAddress = new Uri("http://127.0.0.1:" + port + "/");
            var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" site {1}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebHost.exe"), port)) { UseShellExecute = false, WorkingDirectory = Dir };
            psi.EnvironmentVariables["PHONESYSTEM_STORE"] = Path.Combine(Dir, "store.xml");
            host = Process.Start(psi);
            // Waits up to 60 × 500 ms = 30 s; Wait wraps a refused connection or an error status
            // in AggregateException.
            for (int i = 0; i < 60; i++)
            {
                try { http.GetStringAsync("root.vxml").Wait(); return; } catch (AggregateException) { Thread.Sleep(500); }
            }
        }

        public HttpResponseMessage Send(string url, Dictionary<string, string> form = null, byte[] file = null)
        {
            if (form == null) return http.GetAsync(url).Result;
            var body = new MultipartFormDataContent();
            foreach (var kv in form) body.Add(new StringContent(kv.Value), kv.Key);
            // A recording is sent as the part named "msg" with the file name msg.wav; without a
            // form the file is ignored and a GET is sent.
            if (file != null) body.Add(new ByteArrayContent(file), "msg", "msg.wav");
            return http.PostAsync(url, body).Result;
        }

        public string Get(string url, Dictionary<string, string> form = null, byte[] file = null)
        {
            return Send(url, form, file).Content.ReadAsStringAsync().Result;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the host has already exited, which is
            // then ignored.
            try { host.Kill(); } catch (InvalidOperationException) { }
            host.WaitForExit(5000);
            Directory.Delete(Dir, true);
        }
    }
}
