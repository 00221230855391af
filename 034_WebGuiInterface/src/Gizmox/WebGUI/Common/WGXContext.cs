// Stands in for the Visual WebGUI request context. On the desktop there is no browser: the one
// session and application state are kept in memory, and a response that sends a file becomes a
// save to a file the user picks.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Common
{
    public class WGXContext : IContext
    {
        private static readonly DesktopSession session = new DesktopSession();
        private static readonly Hashtable application = new Hashtable();
        private readonly HttppResponse response = new HttppResponse();

        public WGXContext HttpContext
        {
            get { return this; }
        }

        public HttppResponse Response
        {
            get { return response; }
        }

        /// <summary>The program's one session, shared by every form and control.</summary>
        public ISession Session
        {
            get { return session; }
        }

        internal static ISession SharedSession
        {
            get { return session; }
        }

        public Hashtable Application
        {
            get { return application; }
        }

        private class DesktopSession : ISession
        {
            private readonly Hashtable values = new Hashtable();
            private readonly string id = Guid.NewGuid().ToString("N");

            public object this[string name]
            {
                get { return values[name]; }
                set { values[name] = value; }
            }

            public bool IsLoggedOn { get; set; }

            public string SessionID
            {
                get { return id; }
            }

            public void Remove(string name)
            {
                values.Remove(name);
            }
        }

        /// <summary>
        /// The response to a download. WriteFile offers the file for saving under the name of the
        /// content-disposition header; Redirect downloads the address the same way when that header
        /// asks for an attachment, and otherwise opens it in the browser.
        /// </summary>
        public class HttppResponse
        {
            private readonly Hashtable headers = new Hashtable(StringComparer.OrdinalIgnoreCase);
            private readonly StringWriter output = new StringWriter();

            public string ContentType { get; set; }

            public int Expires { get; set; }

            public int StatusCode { get; set; } = 200;

            public string Status { get; set; }

            public TextWriter Output
            {
                get { return output; }
            }

            public void AddHeader(string name, string value)
            {
                headers[name] = value;
            }

            /// <summary>The file name of an "attachment; filename=..." header, else null.</summary>
            public string AttachmentName
            {
                get
                {
                    string disp = headers["content-disposition"] as string;
                    if (disp == null || disp.IndexOf("attachment", StringComparison.OrdinalIgnoreCase) < 0)
                        return null;
                    int i = disp.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                    return i < 0 ? string.Empty : disp.Substring(i + 9).Trim('"', ' ');
                }
            }

            public void WriteFile(string filename)
            {
                string target = AskSavePath(AttachmentName ?? Path.GetFileName(filename));
                if (target != null)
                    File.Copy(filename, target, true);
            }

            public void Redirect(string url)
            {
                string name = AttachmentName;
                if (name == null)
                {
                    Process.Start(url);
                    return;
                }
                string target = AskSavePath(name);
                if (target != null)
                    using (WebClient client = new WebClient())
                        client.DownloadFile(url, target);
            }

            private static string AskSavePath(string name)
            {
                using (System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog())
                {
                    dlg.FileName = name;
                    return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dlg.FileName : null;
                }
            }
        }
    }
}
