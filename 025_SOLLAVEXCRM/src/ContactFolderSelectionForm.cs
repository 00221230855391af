/*
 * Shows an always-on-top dialog that says a contact was not found and lets the user pick one of
 * the given contact folders by path. The constructor builds the controls, sets localized texts
 * with the explanation formatted around the contact number, then loads the folder paths into a
 * drop-down. OK and Cancel set DialogResult and close, and SelectedFolder maps the chosen entry
 * back to its ContactFolder. A static reference to the latest instance makes each new dialog
 * cancel and close the one before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
    public class ContactFolderSelectionForm : Form
    {
        #region Private variables

        /// <summary>
        /// Combo items are added in this list's order, so a combo index is also an index here.
        /// </summary>
        private List<ContactFolder> contactFolderList;
        private string contactNumber;

        private IContainer components;
        private Label lblExplanation;
        private Label lblContactFolder;
        private ComboBox comboFolders;
        private Button cancelButton;
        private Button acceptButton;

        #endregion

        #region Private methods

        private void loadLabelsFromResources()
        {
            this.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration",
                "ContactFolderSelectionForm.Text");
            
            // The localized explanation is used as a format string with contactNumber as argument
            // {0}, like the designer's default text.
            lblExplanation.Text =
                string.Format(
                    LocalizedResourceManager.GetString("Microsoft Outlook Integration",
                        "ContactFolderSelectionForm.lblExplanation.Text"), contactNumber);
            lblContactFolder.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration",
                "ContactFolderSelectionForm.lblContactFolder.Text");
            acceptButton.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration",
                "ContactFolderSelectionForm.acceptButton.Text");
            cancelButton.Text = LocalizedResourceManager.GetString("Microsoft Outlook Integration",
                "ContactFolderSelectionForm.cancelButton.Text");
        }

        private void loadInitialValues()
        {
            for (var i = 0; i < contactFolderList.Count; i++)
            {
                var contactFolder = contactFolderList[i];
                comboFolders.Items.Add(contactFolder.Path);
            }

            // With an empty folder list nothing gets selected, so OK is disabled and only Cancel
            // can close the form.
            if (comboFolders.Items.Count > 0)
            {
                comboFolders.SelectedIndex = 0;
            }
            else
            {
                acceptButton.Enabled = false;
            }
        }

        #endregion

        #region Public methods

        public ContactFolderSelectionForm(List<ContactFolder> contactFolderList, string contactNumber)
        {
            // Must run first, because the label, combo and button fields are created here and both
            // loaders below write to them.
            InitializeComponent();

            this.contactFolderList = contactFolderList;
            this.contactNumber = contactNumber;

            loadLabelsFromResources();
            loadInitialValues();

            // Keeps only the newest dialog open: any earlier one is closed with Cancel before this
            // one is recorded.
            lock (lockObj)
            {
                if (prevInstance != null)
                {
                    prevInstance.DialogResult = DialogResult.Cancel;
                    prevInstance.Close();
                }

                prevInstance = this;
            }
        }

        #endregion

        #region Event handlers

        private void acceptButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public ContactFolder SelectedFolder
        {
            // Picking the third path (index 2) returns contactFolderList[2], since paths were
            // added in list order.
            get { return this.contactFolderList[this.comboFolders.SelectedIndex]; }
        }

        #endregion

        #region Designer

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
            var resources = new ComponentResourceManager(typeof(ContactFolderSelectionForm));
            this.lblExplanation = new Label();
            this.lblContactFolder = new Label();
            this.comboFolders = new ComboBox();
            this.cancelButton = new Button();
            this.acceptButton = new Button();
            this.SuspendLayout();
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSize = true;
            this.lblExplanation.Location = new Point(12, 9);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new Size(415, 13);
            this.lblExplanation.TabIndex = 0;
            this.lblExplanation.Text = "Contact '{0}' was not found. Select the folder where you want to create a new contact.";
            // 
            // lblContactFolder
            // 
            this.lblContactFolder.AutoSize = true;
            this.lblContactFolder.Location = new Point(12, 32);
            this.lblContactFolder.Name = "lblContactFolder";
            this.lblContactFolder.Size = new Size(76, 13);
            this.lblContactFolder.TabIndex = 1;
            this.lblContactFolder.Text = "Contact Folder";
            // 
            // comboFolders
            // 
            this.comboFolders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboFolders.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboFolders.FormattingEnabled = true;
            this.comboFolders.Location = new Point(94, 29);
            this.comboFolders.Name = "comboFolders";
            this.comboFolders.Size = new Size(480, 21);
            this.comboFolders.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(499, 61);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // acceptButton
            // 
            this.acceptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.acceptButton.Location = new Point(418, 61);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new Size(75, 23);
            this.acceptButton.TabIndex = 3;
            this.acceptButton.Text = "&OK";
            this.acceptButton.UseVisualStyleBackColor = true;
            this.acceptButton.Click += new EventHandler(this.acceptButton_Click);
            // 
            // ContactFolderSelectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(586, 96);
            this.Controls.Add(this.acceptButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.comboFolders);
            this.Controls.Add(this.lblContactFolder);
            this.Controls.Add(this.lblExplanation);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1024, 134);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(498, 134);
            this.Name = "ContactFolderSelectionForm";
            this.Text = "Select the folder where to create new contact";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // Fields
        private static ContactFolderSelectionForm prevInstance = null;
        /// <summary>
        /// Guards reads and writes of prevInstance across constructor calls.
        /// </summary>
        private static object lockObj = new object();
    }
}
