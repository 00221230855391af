// Stands in for the Visual WebGUI logon form: the form shown before the main form until the session
// is logged on. On the desktop it is the login form given to Context.Init.
namespace Gizmox.WebGUI.Forms.Authentication
{
    public class LogonForm : Gizmox.WebGUI.Forms.Form
    {
    }
}
