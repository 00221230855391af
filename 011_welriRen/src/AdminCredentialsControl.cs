/*
 * Collects the management console's user name and password on one wizard page, built from
 * CreatePage and three AddField rows. The getters trim the user name but return the password
 * exactly as typed, so spaces in a password count. ValidatePage runs its checks in screen order
 * and stops at the first failure. It passes that failure's message key and field to Fail.
 */
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Wizard page for the login of the management console (@WEBSERVERUSER@/@WEBSERVERPASS@,
    /// written to Data.ini as db_user/db_password). Both are required and the password must be
    /// typed twice.
    /// </summary>
    public class AdminCredentialsControl : WizardControl
    {
        MainForm _main;
        private TextBox UserTextBox;
        private TextBox PasswordTextBox;
        private TextBox ConfirmTextBox;

        public AdminCredentialsControl(Control parent, MainForm mainform)
        {
            GroupBox box = CreatePage("admin.label.title", "Administrator Login",
                "admin.label.text", "Enter the user name and password for the phone system's management console.");
            UserTextBox = AddField(box, 0, "admin.label.username", "User name");
            PasswordTextBox = AddField(box, 1, "admin.label.password", "Password");
            ConfirmTextBox = AddField(box, 2, "admin.label.confirm", "Confirm password");
            // Only the two password boxes mask their input; the user name shows in clear.
            PasswordTextBox.UseSystemPasswordChar = true;
            ConfirmTextBox.UseSystemPasswordChar = true;
            this.Parent = parent;
            _main = mainform;
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Trimmed, so a name made only of spaces counts as empty in ValidatePage.
        /// </summary>
        public string Username { get { return UserTextBox.Text.Trim(); } }
        public string Password { get { return PasswordTextBox.Text; } }

        public override bool ValidatePage()
        {
            if (Username == string.Empty)
                return Fail("admin.msg.username", UserTextBox);
            if (Password == string.Empty)
                return Fail("admin.msg.password", PasswordTextBox);
            // Both sides are compared untrimmed, so "abc" and "abc " do not match.
            if (Password != ConfirmTextBox.Text)
                return Fail("admin.msg.confirm", ConfirmTextBox);
            return true;
        }

        public override void SetFocus()
        {
            UserTextBox.Focus();
        }
    }
}
