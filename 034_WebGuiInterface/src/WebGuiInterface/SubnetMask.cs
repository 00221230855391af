/*
 * IP and Mask read the text boxes, trimmed, each time they are called, so the handler sees the
 * same values that were checked. OK checks the IP first, then the mask, and stops at the first
 * failure with that box marked and a message shown. The event is raised only when both checks
 * pass, and the dialog closes after the handler returns; Cancel closes without raising it.
 */
using System;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Asks for the gateway's IP address and subnet mask before its configuration file is made.
    /// OK checks both and raises OkBtnClick with the OK button as sender (its Parent is this
    /// dialog, where the handler reads IP and Mask).
    /// </summary>
    public class SubnetMask : BaseForm
    {
        public event EventHandler OkBtnClick;
        private Gizmox.WebGUI.Forms.Label ipLabel;
        private Gizmox.WebGUI.Forms.TextBox ipTextBox;
        private Gizmox.WebGUI.Forms.Label maskLabel;
        private Gizmox.WebGUI.Forms.TextBox maskTextBox;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;

        public SubnetMask()
        {
            InitializeComponent();
        }

        public string IP { get { return ipTextBox.Text.Trim(); } }
        public string Mask { get { return maskTextBox.Text.Trim(); } }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Both markings are cleared first, so an error flagged on an earlier attempt does not
            // stay once it is corrected.
            Utilities.ClearError(ipTextBox, ipLabel);
            Utilities.ClearError(maskTextBox, maskLabel);
            if (!Utilities.IPValidatorRegex.IsMatch(IP))
            {
                Utilities.SetError(ipTextBox, ipLabel);
                MessageBox.Show(Language.GetTranslation("Please enter a valid IP address"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The mask is only checked once the IP has passed, so at most one box is marked per
            // click.
            if (!Utilities.MaskIsCorrect(Mask))
            {
                Utilities.SetError(maskTextBox, maskLabel);
                MessageBox.Show(Language.GetTranslation("Please enter a valid subnet mask"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // With no handler attached, a valid OK simply closes the dialog.
            if (OkBtnClick != null)
                OkBtnClick(okButton, e);
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.ipLabel = new Gizmox.WebGUI.Forms.Label();
            this.ipTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.maskLabel = new Gizmox.WebGUI.Forms.Label();
            this.maskTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.ipLabel.Location = new System.Drawing.Point(12, 15);
            this.ipLabel.Size = new System.Drawing.Size(100, 20);
            this.ipLabel.Text = "IP address";
            this.ipTextBox.Location = new System.Drawing.Point(118, 12);
            this.ipTextBox.Size = new System.Drawing.Size(150, 20);
            this.maskLabel.Location = new System.Drawing.Point(12, 41);
            this.maskLabel.Size = new System.Drawing.Size(100, 20);
            this.maskLabel.Text = "Subnet mask";
            this.maskTextBox.Location = new System.Drawing.Point(118, 38);
            this.maskTextBox.Size = new System.Drawing.Size(150, 20);
            this.maskTextBox.Text = "255.255.255.0";
            this.okButton.Location = new System.Drawing.Point(112, 70);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Location = new System.Drawing.Point(193, 70);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.ClientSize = new System.Drawing.Size(280, 104);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.ipLabel, this.ipTextBox, this.maskLabel, this.maskTextBox, this.okButton, this.cancelButton });
            this.Text = "Subnet mask";
            this.ResumeLayout(false);
        }
    }
}
