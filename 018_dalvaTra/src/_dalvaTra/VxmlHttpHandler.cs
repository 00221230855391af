/*
 * Serves the file at the request's physical path byte for byte as text/html, with caching disabled
 * and the connection closed after the reply.
 */
using System.Web;
using System.Web.UI;
using System.IO;

namespace _dalvaTra
{
    public class VxmlHttpHandler : IHttpHandler
    {

        /// <summary>
        /// Returning false makes the runtime use a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            context.Response.Clear();
            context.Response.BufferOutput = true;
            context.Response.Cache.SetNoStore();
            context.Response.Cache.SetNoServerCaching();
            context.Response.AddHeader("Connection", "close");
            using (FileStream s = File.OpenRead(context.Request.PhysicalPath))
            {
                byte[] buff = new byte[32768];
                // Copies the file in blocks of up to 32 KB until Read returns 0. A missing file
                // makes OpenRead throw before anything is written.
                int count = s.Read(buff, 0, buff.Length);
                while (count > 0)
                {
                    context.Response.OutputStream.Write(buff, 0, count);
                    count = s.Read(buff, 0, buff.Length);
                }
            }
            context.Response.Flush();
        }
    }
}
