/*
 * A dialog that asks for a file name and an extension, checks both, then asks the PBX connection
 * to record a WAV prompt. Clicking OK runs RecordMessage, which first checks the fields and then
 * calls the "RecordFile" operation with the extension and a path under the application's prompts
 * directory. The dialog closes only when RecordMessage returns true. Cancel closes it without
 * checking anything.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using System;
using System.IO;

namespace WebGuiInterface.user_controls
{
    public class RecordPromptDlg : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.GroupBox containerGroupBox;
        private Gizmox.WebGUI.Forms.TextBox extensionTextBox;
        private Gizmox.WebGUI.Forms.TextBox fileNameTextBox;
        private Gizmox.WebGUI.Forms.Label extLabel;
        private Gizmox.WebGUI.Forms.Label fileNameLabel;
        private Gizmox.WebGUI.Forms.PictureBox extensIButton;
        private Gizmox.WebGUI.Forms.PictureBox filenameIButton;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private Gizmox.WebGUI.Forms.Button okButton;
        public Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Label hlpLabel;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        /// <summary>
        /// Disposing the components container also releases toolTip1, because toolTip1 was created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.containerGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.filenameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fileNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extLabel = new Gizmox.WebGUI.Forms.Label();
            this.fileNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // containerGroupBox
            // 
            this.containerGroupBox.Controls.Add(this.hlpLabel);
            this.containerGroupBox.Controls.Add(this.filenameIButton);
            this.containerGroupBox.Controls.Add(this.extensIButton);
            this.containerGroupBox.Controls.Add(this.extensionTextBox);
            this.containerGroupBox.Controls.Add(this.fileNameTextBox);
            this.containerGroupBox.Controls.Add(this.extLabel);
            this.containerGroupBox.Controls.Add(this.fileNameLabel);
            this.containerGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.containerGroupBox.Location = new System.Drawing.Point(7, 7);
            this.containerGroupBox.Name = "containerGroupBox";
            this.containerGroupBox.Size = new System.Drawing.Size(400, 104);
            this.containerGroupBox.TabIndex = 0;
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(6, 16);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(390, 35);
            this.hlpLabel.TabIndex = 5;
            this.hlpLabel.Text = "record.dlg.hlplbl";
            // 
            // filenameIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.filenameIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle1));
            this.filenameIButton.Location = new System.Drawing.Point(375, 55);
            this.filenameIButton.Name = "filenameIButton";
            this.filenameIButton.Size = new System.Drawing.Size(22, 17);
            this.filenameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.filenameIButton.TabIndex = 4;
            this.filenameIButton.Text = "record.dlg.filenameIButton";
            // 
            // extensIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.extensIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle2));
            this.extensIButton.Location = new System.Drawing.Point(308, 78);
            this.extensIButton.Name = "extensIButton";
            this.extensIButton.Size = new System.Drawing.Size(22, 17);
            this.extensIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extensIButton.TabIndex = 4;
            this.extensIButton.Text = "record.dlg.extensIButton";
            // 
            // extensionTextBox
            // 
            this.extensionTextBox.Location = new System.Drawing.Point(208, 78);
            this.extensionTextBox.Name = "extensionTextBox";
            this.extensionTextBox.Size = new System.Drawing.Size(94, 20);
            this.extensionTextBox.TabIndex = 3;
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Location = new System.Drawing.Point(208, 55);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Size = new System.Drawing.Size(161, 20);
            this.fileNameTextBox.TabIndex = 2;
            // 
            // extLabel
            // 
            this.extLabel.Location = new System.Drawing.Point(27, 77);
            this.extLabel.Name = "extLabel";
            this.extLabel.Size = new System.Drawing.Size(175, 16);
            this.extLabel.TabIndex = 1;
            this.extLabel.Text = "record.dlg.extens";
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Location = new System.Drawing.Point(27, 58);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(175, 16);
            this.fileNameLabel.TabIndex = 0;
            this.fileNameLabel.Text = "record.dlg.filename";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(239, 117);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(171, 26);
            this.buttonsPanel.TabIndex = 47;
            // 
            // okButton
            // 
            this.okButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.okButton.Location = new System.Drawing.Point(13, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 41;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.KeyFilter = Gizmox.WebGUI.Forms.KeyFilter.Enter;
            this.cancelButton.Location = new System.Drawing.Point(94, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // RecordPromptDlg
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.containerGroupBox);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(412, 146);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "record.dlg.formname";
            this.ResumeLayout(false);

        }
        public RecordPromptDlg()
        {
            InitializeComponent();
            // The icon comes from MainForm's resource set, not from resources belonging to this
            // dialog.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("BRIVOLIA")));
            // The tool tip is exposed through Tag, since it has no other public field.
            this.Tag = toolTip1;
            this.fileNameTextBox.Focus();
        }
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // A false result leaves the dialog open so the user can correct the input and press OK
            // again.
            if (this.RecordMessage())
                this.Close();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

    /// <summary>
    /// The checks run in a fixed order and stop at the first failure, so at most one field is
    /// marked as wrong per attempt.
    /// </summary>
    public bool RecordMessage()
        {
            // Error marks from an earlier attempt are cleared first; otherwise a field that is now
            // valid would stay marked.
            Utilities.ClearError(this.extensionTextBox, this.extLabel);
            Utilities.ClearError(this.fileNameTextBox, this.fileNameLabel);

            // A name made only of whitespace counts as empty.
            if (this.fileNameTextBox.Text.Trim() == string.Empty)
            {                
                Utilities.SetError(this.fileNameTextBox, this.fileNameLabel);
                return false;
            } else if(!Utilities.UnicodeCharsRegex.IsMatch(fileNameTextBox.Text))
            {
                Utilities.SetError(this.fileNameTextBox, this.fileNameLabel);
                hlpLabel.Focus();
                MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("record.dlg.fileerr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (this.extensionTextBox.Text.Trim() == string.Empty)
            {
                Utilities.SetError(this.extensionTextBox, this.extLabel);
                return false;
            }
            try
            {

                SOLLAVEX.PBXAPI.PBXConnection pbxConn = Utilities.CreatePbxConn();
                //Prepare properties
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters["extension"] = this.extensionTextBox.Text.Trim();
                // ".wav" is always added to the name, so "greeting" becomes
                // AppPath\PromptsDir\greeting.wav.
                parameters["filename"] = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.PromptsDir), string.Format("{0}.wav",this.fileNameTextBox.Text.Trim()));
                pbxConn.MakeCall("RecordFile", parameters);
            }
            catch (Exception ex)
            {
                // A failure while creating the connection or making the call is shown with the
                // exception text, and the dialog stays open.
                MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("sysprompt.record.recordErr") + " " + ex.Message, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
    }
}
