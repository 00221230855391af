/*
 * An HTTP module that runs on each request once session state is available. It keeps the WebGUI
 * session's logged-on flag in line with ASP.NET authentication. For sessions that carry an "id",
 * it either expires the "myPhone" cookie or stores the id, page and language in application state
 * and then abandons the session.
 */
using System;
using System.Web;
using System.Web.UI;
using Gizmox.WebGUI.Common.Interfaces;

namespace myPhoneInterface
{

    public class WebGUISecurityModule : IHttpModule
    {

        public WebGUISecurityModule() { }

        public void Init(HttpApplication httpApplication)
        {
            httpApplication.PostAcquireRequestState += new EventHandler(httpApplication_PostAcquireRequestState);
        }

        public void Dispose() { }

        private void httpApplication_PostAcquireRequestState(Object sender, EventArgs e)
        {
            HttpApplication httpApplication = (HttpApplication)sender;
            HttpContext httpContext = httpApplication.Context;
            // Requests handled without session state skip every check.
            if (httpContext.Session == null)
            {
                return;
            }
            ISession webguiSession = httpContext.Session["WebGUI.Session"] as ISession;

            if (webguiSession != null && webguiSession.IsLoggedOn != httpContext.User.Identity.IsAuthenticated)
            {
                //Somebody messed with webguiSession variables
                webguiSession.IsLoggedOn = httpContext.User.Identity.IsAuthenticated;
            }
            else if (httpContext.Session["id"] != null)
            {
                // A cookie with an empty value and an expiry in the past makes the browser delete
                // its "myPhone" cookie.
                if (httpContext.User.Identity.IsAuthenticated == true)
                {
                    HttpCookie tmp = new HttpCookie("myPhone", "");
                    tmp.Expires = new DateTime(1980, 1, 1);
                    httpContext.Response.Cookies.Add(tmp);
                }
                else if ((bool)httpContext.Session["newses"] == false)
                {
                    // The entry is keyed by SessionID and holds Pair(id, Pair(page, lang)).
                    // "newses" must hold a bool whenever "id" is set, because the unboxing cast
                    // fails on null.
                    httpContext.Application.Add(httpContext.Session.SessionID, new Pair(httpContext.Session["id"], new Pair(httpContext.Session["page"], httpContext.Session["lang"])));
                    httpContext.Session.Abandon();
                }
            }
        }
    } // Class WebGUISecurityModule...

} // namespace myPhoneInterface...
