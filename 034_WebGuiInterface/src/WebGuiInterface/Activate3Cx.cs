/*
 * Builds the licence screen: the constructor lays out the controls, then shows whether the program
 * runs as the free version. Activate refuses an empty key, rereads the licence file, stores the
 * outcome in Utilities.LicenceLoaded, refreshes the label, and reports an error while the free
 * version stays in effect.
 */
using System;
using System.IO;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    /// <summary>
    /// Licence screen: shows the edition the licence file gives (free when there is no valid
    /// licence) and reloads the licence file on Activate. A key must be entered; the key itself is
    /// checked by the licence reader, and nothing here passes the check.
    /// </summary>
    public class Activate3Cx : BaseControl
    {
        private Gizmox.WebGUI.Forms.Label statusLabel;
        private Gizmox.WebGUI.Forms.Label keyLabel;
        private Gizmox.WebGUI.Forms.TextBox keyTextBox;
        private Gizmox.WebGUI.Forms.Button activateButton;

        public Activate3Cx()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates statusLabel.
            ShowStatus();
        }

        private void ShowStatus()
        {
            statusLabel.Text = Utilities.IsFreeVersion ? Language.GetTranslation("Free version") : Language.GetTranslation("Licensed version");
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            Utilities.ClearError(keyTextBox, keyLabel);
            // A key of only spaces trims to empty and is refused like a blank one.
            if (keyTextBox.Text.Trim() == string.Empty)
            {
                Utilities.SetError(keyTextBox, keyLabel);
                MessageBox.Show(Language.GetTranslation("Please enter the licence key"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Utilities.LicenceLoaded = Utilities.sLicence.LoadLicenceFile(Path.Combine(Utilities.AppPath, Utilities.LicPath));
            // Runs after the reload so the label and the check below read the new IsFreeVersion.
            ShowStatus();
            if (Utilities.IsFreeVersion)
                MessageBox.Show(Language.GetTranslation("The licence key could not be activated"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void InitializeComponent()
        {
            this.statusLabel = new Gizmox.WebGUI.Forms.Label();
            this.keyLabel = new Gizmox.WebGUI.Forms.Label();
            this.keyTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.activateButton = new Gizmox.WebGUI.Forms.Button();
            this.SuspendLayout();
            this.statusLabel.Location = new System.Drawing.Point(12, 12);
            this.statusLabel.Size = new System.Drawing.Size(400, 20);
            this.keyLabel.Location = new System.Drawing.Point(12, 45);
            this.keyLabel.Size = new System.Drawing.Size(120, 20);
            this.keyLabel.Text = Language.GetTranslation("Licence key");
            this.keyTextBox.Location = new System.Drawing.Point(140, 42);
            this.keyTextBox.Size = new System.Drawing.Size(260, 20);
            this.activateButton.Location = new System.Drawing.Point(140, 72);
            this.activateButton.Size = new System.Drawing.Size(90, 23);
            this.activateButton.Text = Language.GetTranslation("Activate");
            this.activateButton.Click += new EventHandler(this.activateButton_Click);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.statusLabel, this.keyLabel, this.keyTextBox, this.activateButton });
            this.ResumeLayout(false);
        }
    }
}
