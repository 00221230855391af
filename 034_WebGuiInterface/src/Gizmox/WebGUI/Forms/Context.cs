// Stands in for the Visual WebGUI context. The desktop program has one window, the main form: Init
// registers it with the login control, Redirect to the login address puts the login control in the
// window, any other address puts the main form's own controls back.
using System.Windows.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Forms
{
    public class Context : IContext
    {
        private static Form mainForm;
        private static System.Windows.Forms.Control loginForm;
        private static System.Windows.Forms.Control[] mainControls = new System.Windows.Forms.Control[0];
        private readonly WGXContext httpContext = new WGXContext();

        public WGXContext HttpContext
        {
            get { return httpContext; }
        }

        public static Form MainForm
        {
            get { return mainForm; }
        }

        public static Form MainFormF
        {
            get { return mainForm; }
        }

        /// <summary>
        /// Keeps the main form's controls as they are now, to put back on Redirect. Once loaded, the
        /// main form fills the screen, as the web page fills the browser window.
        /// </summary>
        public static void Init(Form main, System.Windows.Forms.Control login)
        {
            mainForm = main;
            main.StartPosition = FormStartPosition.Manual;
            main.Load += delegate { main.Bounds = Screen.PrimaryScreen.WorkingArea; };
            loginForm = login;
            mainControls = new System.Windows.Forms.Control[main.Controls.Count];
            main.Controls.CopyTo(mainControls, 0);
            Form loginAsForm = login as Form;
            if (loginAsForm != null)
            {
                loginAsForm.TopLevel = false;
                loginAsForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            }
        }

        /// <summary>
        /// The login address ends the session (ApplicationExit) and shows the login control; any
        /// other address clears the window and lets the main form show itself through its public
        /// DisplayControls method, or, when it has none, puts back the controls Init kept.
        /// </summary>
        public static void Redirect(string url)
        {
            if (mainForm == null)
                return;
            mainForm.SuspendLayout();
            mainForm.Controls.Clear();
            if (string.Equals(url, FormsAuthentication.LoginUrl, System.StringComparison.OrdinalIgnoreCase))
            {
                Application.CAllEvent();
                WGXContext.SharedSession.IsLoggedOn = false;
                loginForm.Dock = System.Windows.Forms.DockStyle.Fill;
                mainForm.Controls.Add(loginForm);
                loginForm.Show();
            }
            else
            {
                System.Reflection.MethodInfo display = mainForm.GetType().GetMethod("DisplayControls", System.Type.EmptyTypes);
                if (display != null)
                    display.Invoke(mainForm, null);
                else
                    mainForm.Controls.AddRange(mainControls);
            }
            mainForm.ResumeLayout();
        }

        /// <summary>Asks the login control to reload its language list (its public ResetCombo).</summary>
        public static void ResetLangCombo()
        {
            if (loginForm == null)
                return;
            System.Reflection.MethodInfo reset = loginForm.GetType().GetMethod("ResetCombo", System.Type.EmptyTypes);
            if (reset != null)
                reset.Invoke(loginForm, null);
        }

        /// <summary>The main form's tree named mainTreeView, also while the login control is shown.</summary>
        internal static System.Windows.Forms.TreeView MainTreeView
        {
            get
            {
                if (mainForm == null)
                    return null;
                foreach (System.Windows.Forms.Control c in mainForm.Controls)
                    if (Find(c) != null) return Find(c);
                foreach (System.Windows.Forms.Control c in mainControls)
                    if (Find(c) != null) return Find(c);
                return null;
            }
        }

        private static System.Windows.Forms.TreeView Find(System.Windows.Forms.Control c)
        {
            if (c.Name == "mainTreeView" && c is System.Windows.Forms.TreeView)
                return (System.Windows.Forms.TreeView)c;
            System.Windows.Forms.Control[] found = c.Controls.Find("mainTreeView", true);
            return found.Length > 0 ? found[0] as System.Windows.Forms.TreeView : null;
        }
    }
}
