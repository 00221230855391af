/*
 * Builds a three-field mail server page and checks it when Next is pressed. The constructor lays
 * out the fields through WizardControl and presets the port to 25. The properties return the
 * trimmed entries. ValidatePage tests server, port and sender in that order, and stops at the
 * first bad field with its message and the cursor placed there.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Wizard page for the mail server that sends voicemail and notification mails
    /// (@MLSRVADDR@, @MLSRVPORT@, @MLFROMADDR@). The server may stay empty; the port must be
    /// 1-65535 and a sender address, when given, a valid e-mail address.
    /// </summary>
    public class MailServerControl : WizardControl
    {
        static readonly Regex EmailRegex = new Regex(@"^\s*[a-zA-Z0-9_\-\.\+]+@([a-zA-Z0-9\-]+\.)+[a-zA-Z]{2,}\s*$");
        MainForm _main;
        private TextBox ServerTextBox;
        private TextBox PortTextBox;
        private TextBox EmailTextBox;

        public MailServerControl(Control parent, MainForm mainform)
        {
            GroupBox box = CreatePage("mailserver.label.title", "Mail Server",
                "mailserver.label.text", "Enter the SMTP server the phone system uses to send voicemail and notification e-mails, and the sender address of these e-mails.");
            ServerTextBox = AddField(box, 0, "mailserver.label.server", "SMTP server");
            PortTextBox = AddField(box, 1, "mailserver.label.port", "SMTP port");
            EmailTextBox = AddField(box, 2, "mailserver.label.email", "Sender e-mail address");
            PortTextBox.Text = "25";
            this.Parent = parent;
            _main = mainform;
            this.Dock = DockStyle.Fill;
        }

        public string SmtpServer { get { return ServerTextBox.Text.Trim(); } }
        public string SmtpPort { get { return PortTextBox.Text.Trim(); } }
        public string EmailAddress { get { return EmailTextBox.Text.Trim(); } }

        public override bool ValidatePage()
        {
            // An empty server passes; otherwise it must match the IP pattern, or the domain
            // pattern once lowercased.
            if (SmtpServer != string.Empty && !Program.IPValidatorRegex.IsMatch(SmtpServer) && !Program.DomainRegex.IsMatch(SmtpServer.ToLower()))
                return Fail("mailserver.msg.server", ServerTextBox);
            int port = Program.StringToInt(SmtpPort);
            // For example, 25 and 587 pass, while 0 and 70000 fail.
            if (port < 1 || port > 65535)
                return Fail("mailserver.msg.port", PortTextBox);
            if (EmailAddress != string.Empty && !EmailRegex.IsMatch(EmailAddress))
                return Fail("mailserver.msg.email", EmailTextBox);
            return true;
        }

        public override void SetFocus()
        {
            ServerTextBox.Focus();
        }
    }
}
