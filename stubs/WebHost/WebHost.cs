// Stand-in for the web server (IIS) that hosts the ASP.NET parts (018, 026, 033): serves a site folder on
// http://127.0.0.1:<port>/ through System.Web.Hosting.ApplicationHost, requests taken from an HttpListener.
// Usage: mono WebHost.exe <site folder> <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: WebHost.exe <site folder> <port>");
                return 1;
            }
            string site = Path.GetFullPath(args[0]);
            int port = int.Parse(args[1]);
            // ApplicationHost loads the host type inside the site's AppDomain, which probes <site>/bin.
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            string copy = Path.Combine(bin, Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
                File.Copy(self, copy, true);

            Console.WriteLine("Serving {0} on http://127.0.0.1:{1}/", site, port);
            while (true)
            {
                // The site's AppDomain is recycled by ASP.NET when its files change: start a new one then.
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
                host.Start(port);
                try
                {
                    while (host.IsRunning()) Thread.Sleep(500);
                }
                catch (AppDomainUnloadedException) { }
                catch (System.Runtime.Remoting.RemotingException) { }
                Thread.Sleep(200);
            }
        }
    }

    /// <summary>Lives in the site's AppDomain and serves the listener's requests there.</summary>
    public class Host : MarshalByRefObject
    {
        HttpListener listener;

        public override object InitializeLifetimeService() { return null; }

        public bool IsRunning() { return listener != null && listener.IsListening; }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { listener.Close(); } catch { } };
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { break; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            try
            {
                var wr = new ListenerWorkerRequest(ctx);
                HttpRuntime.ProcessRequest(wr);
                wr.Done.WaitOne(60000);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
            }
        }
    }

    /// <summary>Hands one HttpListener request to ASP.NET and its answer back to the listener.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        readonly HttpListenerContext ctx;
        readonly byte[] body;
        readonly MemoryStream output = new MemoryStream();
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        int status = 200;
        string statusText = "OK";
        readonly string path;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        // A folder's default document is its Default.aspx.
        static string Page(HttpListenerContext ctx)
        {
            string page = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            if ((page == "" || page.EndsWith("/")) && File.Exists(Path.Combine(HttpRuntime.AppDomainAppPath, page, "Default.aspx")))
                page += "Default.aspx";
            return page;
        }

        public ListenerWorkerRequest(HttpListenerContext ctx)
            : base(Page(ctx), ctx.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.ctx = ctx;
            path = "/" + Page(ctx);
            var ms = new MemoryStream();
            if (ctx.Request.HasEntityBody) ctx.Request.InputStream.CopyTo(ms);
            body = ms.ToArray();
        }

        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        // ASP.NET frames a flushed HTTP/1.1 answer in chunks itself; the listener frames the answer, so ASP.NET is
        // told HTTP/1.0 and hands over the plain body.
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetUriPath() { return path; }
        public override string GetFilePath() { return path; }
        /// <summary>
        /// Path info is always empty, so a URL such as /page.aspx/extra is not split into a file
        /// path and trailing path info as IIS splits it; the whole path is taken as the file path.
        /// </summary>
        public override string GetPathInfo() { return ""; }
        public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, path.TrimStart('/')); }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetQueryString() { return ctx.Request.Url.Query.TrimStart('?'); }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return ctx.Request.Url.Host; }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentLength && body.Length > 0) return body.Length.ToString();
            return ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (string name in ctx.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0) list.Add(new[] { name, ctx.Request.Headers[name] });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override int GetPreloadedEntityBodyLength() { return body.Length; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override int ReadEntityBody(byte[] buffer, int offset, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            status = statusCode;
            statusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                var buf = new byte[length < 0 ? f.Length - offset : length];
                int n = f.Read(buf, 0, buf.Length);
                output.Write(buf, 0, n);
            }
        }

        /// <summary>
        /// This override writes nothing to the answer, so content ASP.NET hands over as a file
        /// handle is lost, whereas IIS sends those bytes to the client.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        /// <summary>
        /// Flushing sends nothing here: all output stays in memory and reaches the listener only in
        /// EndOfRequest, whereas IIS sends flushed output to the client at once.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            try
            {
                var res = ctx.Response;
                res.StatusCode = status;
                res.StatusDescription = statusText;
                foreach (var h in headers)
                {
                    switch (h.Key.ToLowerInvariant())
                    {
                        case "content-length": case "transfer-encoding": case "connection": case "keep-alive": case "server": case "date":
                            break;
                        case "content-type": res.ContentType = h.Value; break;
                        case "location": res.RedirectLocation = h.Value; break;
                        default: res.Headers.Add(h.Key, h.Value); break;
                    }
                }
                res.ContentLength64 = output.Length;
                output.Position = 0;
                output.CopyTo(res.OutputStream);
                res.Close();
            }
            catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
            finally { Done.Set(); }
        }
    }
}
