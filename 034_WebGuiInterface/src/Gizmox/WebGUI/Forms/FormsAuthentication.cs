// Stands in for forms authentication in the desktop program: the addresses name the login form and
// the main form for Context.Redirect, and signing in marks the program's one session as logged on.
using Gizmox.WebGUI.Common;

namespace Gizmox.WebGUI.Forms
{
    public static class FormsAuthentication
    {
        public const string LoginUrl = "Login.wgx";

        public const string DefaultUrl = "Default.wgx";

        public static void SetAuthCookie(string userName, bool createPersistentCookie)
        {
            WGXContext.SharedSession.IsLoggedOn = true;
        }

        public static void SignOut()
        {
            WGXContext.SharedSession.IsLoggedOn = false;
        }
    }
}
