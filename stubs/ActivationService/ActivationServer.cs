// Stands in for the licence server's activation web service (SOAP 1.1, namespace http://activation.example/) that
// 017 PhoneSystemUpdater's ActCheck.WebActivationService calls. It licenses nothing: every Activate, Activate2,
// GetKeyInfo and GetKeyInfo2 request is answered "key not found", not enabled, not activated.
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace ActivationService
{
    public class ActivationServer
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        readonly HttpListener listener = new HttpListener();

        /// <param name="prefix">HttpListener prefix, e.g. http://127.0.0.1:47017/webactivation/</param>
        public ActivationServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            using (HttpListenerResponse response = ctx.Response)
            {
                var request = new XmlDocument();
                request.Load(ctx.Request.InputStream);
                XmlNode call = request.DocumentElement["Body", SoapNs].FirstChild;
                XmlNode key = call.SelectSingleNode("*[local-name()='keyRequest']/*[local-name()='LicenseKey']");
                string op = call.LocalName;
                string answer = string.Format(
                    "<soap:Envelope xmlns:soap=\"{0}\"><soap:Body><{1}Response xmlns=\"{2}\"><{1}Result>" +
                    "<ErrorStatus>KeyNotFound</ErrorStatus><ErrorString>{3}</ErrorString><Found>false</Found>" +
                    "<Enabled>false</Enabled><AlreadyActivated>false</AlreadyActivated></{1}Result></{1}Response></soap:Body></soap:Envelope>",
                    SoapNs, op, call.NamespaceURI,
                    SecurityElement.Escape(string.Format("Licence key '{0}' not found", key == null ? "" : key.InnerText)));
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var server = new ActivationServer(args.Length > 0 ? args[0] : "http://127.0.0.1:47017/webactivation/");
            server.Start();
            Console.WriteLine("Activation service stand-in listening; every licence is refused.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
