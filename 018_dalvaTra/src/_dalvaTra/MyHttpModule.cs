/*
 * Logs the path and query string of each request to the console. Init attaches the handler to the
 * application's BeginRequest event.
 */
using System;
using System.Web;

namespace _dalvaTra
{
    public class MyHttpModule : IHttpModule
    {
        #region IHttpModule Members

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {            
        }

        public void Init(HttpApplication app)
        {
            app.BeginRequest += new EventHandler(onBeginRequest);
        }
        #endregion

        void onBeginRequest(object source, EventArgs e)
        {
            HttpApplication app = (HttpApplication)source;
            HttpContext context = app.Context;
            Console.WriteLine("Req: {0}", context.Request.Url.PathAndQuery);

        }
    }
}
