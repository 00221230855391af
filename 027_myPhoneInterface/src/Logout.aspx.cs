using System;
using System.Web;
using System.Web.Security;

/// <summary>
/// This page is used to perform the logout operation for the application.
/// </summary>
public class Logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
 
        // Avoid unused session being re-used
        if (this.Context.Session["page"] != null)
        {
            this.Context.Session.Remove("page");
        }

        // Must match the name AddRedirectCookie writes, which is hard-coded there.
        const string theCookieName = "myPhone";
        const int defaultExpirationSeconds = 5;

        // Perform anti-spoofing redirect if required.
        if (Request.Cookies[theCookieName] == null || Request.Cookies[theCookieName].Value == "")
        {
            // With no cookie, this signs out, issues a short-lived ticket cookie and reloads this
            // page, which then finds the cookie.
            PerformAntiSpoofingRedirect(defaultExpirationSeconds);
            return;
        }

        try
        {
            // Decrypt throws on malformed data, which sends the request to the catch block.
            FormsAuthenticationTicket decryptedTicket = FormsAuthentication.Decrypt(Request.Cookies[theCookieName].Value);
            GC.Collect();

            // Spoofing rescue code:
            // If cookie is corrupted perform redirect using default expiration time.
            if (decryptedTicket == null)
            {
                PerformAntiSpoofingRedirect(defaultExpirationSeconds);
            }

            // Discover expiration time if possible and perforn redirect.
            if (decryptedTicket.Expired)
            {
                // The redirect lifetime is the original ticket length plus 5 seconds. A ticket
                // issued at 10:00 and expiring at 10:20 gives 1205 seconds, and the result is
                // never below 5.
                int theRedirectExpirationSeconds = (int)(decryptedTicket.Expiration - decryptedTicket.IssueDate).TotalSeconds + defaultExpirationSeconds;
                PerformAntiSpoofingRedirect(theRedirectExpirationSeconds > defaultExpirationSeconds ? theRedirectExpirationSeconds : defaultExpirationSeconds);
            }

            // Delete cookie.
            RemoveCookie(theCookieName);
        }
        catch
        {
            // If exception occurred perform redirect using default expiration time.
            PerformAntiSpoofingRedirect(defaultExpirationSeconds);
        }

        // Anti-spoofing logic is now complete.
        // Perform redirection to the login page.
        Response.Redirect(FormsAuthentication.DefaultUrl);
    }

    /// <summary>
    /// Performs anti-spoofing logic
    /// </summary>
    /// <param name="expirationSeconds">Reditect expiration when user doesn't have proper anti-sp0ofing cookies</param>
    private void PerformAntiSpoofingRedirect(int expirationSeconds)
    {
        // Remove Session
        this.Session.Abandon();

        // Remove ASP.NET_SessionId cookie
        RemoveCookie("ASP.NET_SessionId");

        // SignOut user from FormsAuthentication
        FormsAuthentication.SignOut();

        // Add anti-spoofing redirect cookie
        AddRedirectCookie(expirationSeconds);

        // Perform redirect to same page
        Response.Redirect(Request.Path);
    }

    private void AddRedirectCookie(int expirationSeconds)
    {
        // A random GUID as the name ties the ticket to no user. It lapses expirationSeconds from
        // now and is not persistent.
        FormsAuthenticationTicket tk = new FormsAuthenticationTicket(1, Guid.NewGuid().ToString(),
            DateTime.Now, DateTime.Now.AddSeconds(expirationSeconds), false, "");
        string hash = FormsAuthentication.Encrypt(tk);
        HttpCookie ck = new HttpCookie("myPhone", hash); //RedirectCookieName
        Response.Cookies.Add(ck);
    }

    private void RemoveCookie(string cookieName)
    {
        HttpCookie aCookie = new HttpCookie(cookieName, "");
        // A past expiry date makes the browser discard the cookie.
        aCookie.Expires = new System.DateTime(1980, 1, 1);
        Response.Cookies.Add(aCookie);
    }
}
