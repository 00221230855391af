using System;
using Gizmox.WebGUI.Forms;

namespace myPhoneInterface
{
    /// <summary>
    /// Desktop start of the user portal: the login form fills the one window; a successful login
    /// redirects to the main page, which UserMain builds for the logged-in extension.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            UserMain main = new UserMain();
            user_login login = new user_login();
            Context.Init(main, login);
            Context.Redirect(FormsAuthentication.LoginUrl);
            System.Windows.Forms.Application.Run(main);
        }
    }
}
