/*
 * Signs the user out when the page loads. It turns off caching of the response, ends forms
 * authentication and the session, and sends both cookies again as empty values. It then redirects
 * to the forms default URL.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Response.Cache.SetNoStore();

        FormsAuthentication.SignOut();
        Session.Abandon();

        HttpCookie authenticationCookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");
        // An expiry a year in the past makes the browser delete the cookie instead of keeping the
        // empty value.
        authenticationCookie.Expires = DateTime.Now.AddYears(-1);
        Response.Cookies.Add(authenticationCookie);

        HttpCookie sessionCookie = new HttpCookie("ASP.NET_SessionId", "");
        sessionCookie.Expires = DateTime.Now.AddYears(-1);
        Response.Cookies.Add(sessionCookie);

        Response.Redirect(FormsAuthentication.DefaultUrl);
    }
}
