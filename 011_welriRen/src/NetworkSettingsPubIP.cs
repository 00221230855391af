using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Wizard page for the public IP address or FQDN of the phone system (parameter PBXPUBLICIP).
    /// The field may stay empty; a value must be an IP address or a domain name.
    /// </summary>
    public class NetworkSettingsPubIP : WizardControl
    {
        MainForm _main;
        private TextBox PublicIpTextBox;

        public NetworkSettingsPubIP(Control parent, MainForm mainform)
        {
            GroupBox box = CreatePage("networkpublic.label.title", "Public IP Address",
                "networkpublic.label.text", "Enter the public IP address or the fully qualified domain name under which the phone system is reached from the internet. Leave it empty if there is none.");
            PublicIpTextBox = AddField(box, 0, "networkpublic.labeltitle.text", "Public IP / FQDN");
            this.Parent = parent;
            _main = mainform;
            this.Dock = DockStyle.Fill;
        }

        public override bool ValidatePage()
        {
            PublicIpTextBox.Text = PublicIpTextBox.Text.Trim();
            string ip = PublicIpTextBox.Text;
            if (ip != string.Empty && !Program.IPValidatorRegex.IsMatch(ip) && !Program.DomainRegex.IsMatch(ip.ToLower()))
                return Fail("networkpublic.msg.invalid", PublicIpTextBox);
            return true;
        }

        public override bool FinalizeNext()
        {
            _main.PublicIp = PublicIpTextBox.Text;
            return true;
        }

        public override void SetFocus()
        {
            PublicIpTextBox.Focus();
        }
    }
}
