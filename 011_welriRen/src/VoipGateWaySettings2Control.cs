/*
 * Builds the VoIP account page with four fields, masks the password entry and presets two
 * simultaneous calls. The Get properties hand out the entries, trimmed except for the password.
 * ValidatePage checks the number, ID, password and call count in that order, showing the first
 * failure's message and focusing that field.
 */
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Wizard page for the VoIP provider's line account: the external number, the
    /// authentication ID and password, and the number of simultaneous calls (1-99).
    /// </summary>
    public class VoipGateWaySettings2Control : WizardControl
    {
        MainForm Main;
        private TextBox ExternalNumberTextBox;
        private TextBox AuthIDTextBox;
        private TextBox AuthPasswordTextBox;
        private TextBox MaxCallsTextBox;

        public VoipGateWaySettings2Control(Control parent, MainForm mainform)
        {
            GroupBox box = CreatePage("voipline.label.title", "VoIP Provider Account",
                "voipline.label.text", "Enter the account details your VoIP provider gave you.");
            ExternalNumberTextBox = AddField(box, 0, "voipline.label.number", "External number");
            AuthIDTextBox = AddField(box, 1, "voipline.label.authid", "Authentication ID");
            AuthPasswordTextBox = AddField(box, 2, "voipline.label.authpassword", "Authentication password");
            MaxCallsTextBox = AddField(box, 3, "voipline.label.maxcalls", "Simultaneous calls");
            // Only the display is masked; Text still holds the typed password.
            AuthPasswordTextBox.UseSystemPasswordChar = true;
            MaxCallsTextBox.Text = "2";
            this.Parent = parent;
            this.Main = mainform;
            this.Dock = DockStyle.Fill;
        }

        public string GetVoIPExternalNumber { get { return ExternalNumberTextBox.Text.Trim(); } }
        public string GetVoIPAuthID { get { return AuthIDTextBox.Text.Trim(); } }
        /// <summary>
        /// Not trimmed, so spaces around the password stay part of it, and a password made only of
        /// spaces passes the empty check below.
        /// </summary>
        public string GetVoIPAuthPassword { get { return AuthPasswordTextBox.Text; } }
        public string GetVoIPMaxSimCalls { get { return MaxCallsTextBox.Text.Trim(); } }

        public override bool ValidatePage()
        {
            // The empty check comes first so that a missing number gets its own message rather
            // than the invalid-format one.
            if (GetVoIPExternalNumber == string.Empty)
                return Fail("voipline.msg.number", ExternalNumberTextBox);
            if (!Program.NumericRegExp.IsMatch(GetVoIPExternalNumber))
                return Fail("voipline.msg.number.invalid", ExternalNumberTextBox);
            if (GetVoIPAuthID == string.Empty)
                return Fail("voipline.msg.authid", AuthIDTextBox);
            if (GetVoIPAuthPassword == string.Empty)
                return Fail("voipline.msg.authpassword", AuthPasswordTextBox);
            // The parsed count must be 1 to 99: the preset 2 passes, while 0 and 100 fail.
            int calls = Program.StringToInt(GetVoIPMaxSimCalls);
            if (calls < 1 || calls > 99)
                return Fail("voipline.msg.maxcalls", MaxCallsTextBox);
            return true;
        }

        public override void SetFocus()
        {
            ExternalNumberTextBox.Focus();
        }
    }
}
