using System.Windows.Forms;

using SOLLAVEX.CRM.Properties;

namespace SOLLAVEX.CRM
{
	partial class OutlookPluginConfigurationControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBoxContactLookupInformation = new System.Windows.Forms.GroupBox();

			this.txtMaxCompareLength = new System.Windows.Forms.MaskedTextBox();
			this.lblMaxCompareLength = new System.Windows.Forms.Label();
			this.grpBoxContactsFolders = new System.Windows.Forms.GroupBox();
			this.refreshButton = new System.Windows.Forms.Button();
			this.contactFolderListBox = new System.Windows.Forms.CheckedListBox();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.grpBoxContactLookupInformation.SuspendLayout();
			this.grpBoxContactsFolders.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBoxContactLookupInformation
			// 
			this.grpBoxContactLookupInformation.Anchor = ((AnchorStyles)((((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right))));
			this.grpBoxContactLookupInformation.Controls.Add(this.txtMaxCompareLength);
			this.grpBoxContactLookupInformation.Controls.Add(this.lblMaxCompareLength);
			this.grpBoxContactLookupInformation.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grpBoxContactLookupInformation.Location = new System.Drawing.Point(13, 250);
			this.grpBoxContactLookupInformation.Name = "grpBoxContactLookupInformation";
			this.grpBoxContactLookupInformation.Size = new System.Drawing.Size(355, 51);
			this.grpBoxContactLookupInformation.TabIndex = 1;
			this.grpBoxContactLookupInformation.TabStop = false;
			this.grpBoxContactLookupInformation.Text = "Contact Lookup";
			// 
			// txtMaxCompareLength
			// 
			this.txtMaxCompareLength.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
			this.txtMaxCompareLength.HidePromptOnLeave = true;
			this.txtMaxCompareLength.Location = new System.Drawing.Point(173, 19);
			this.txtMaxCompareLength.Mask = "99";
			this.txtMaxCompareLength.Name = "txtMaxCompareLength";
			this.txtMaxCompareLength.Size = new System.Drawing.Size(176, 20);
			this.txtMaxCompareLength.TabIndex = 1;
			this.txtMaxCompareLength.GotFocus += new System.EventHandler(this.maskedTextBox_GotFocus);
			this.txtMaxCompareLength.TextChanged += new System.EventHandler(this.maskedTextBox_TextChanged);
			// 
			// lblMaxCompareLength
			// 
			this.lblMaxCompareLength.AutoSize = true;
			this.lblMaxCompareLength.Location = new System.Drawing.Point(6, 22);
			this.lblMaxCompareLength.Name = "lblMaxCompareLength";
			this.lblMaxCompareLength.Size = new System.Drawing.Size(161, 13);
			this.lblMaxCompareLength.TabIndex = 0;
			this.lblMaxCompareLength.Text = "Maximum digit length to compare";
			// 
			// grpBoxContactsFolders
			// 
			this.grpBoxContactsFolders.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
			this.grpBoxContactsFolders.Controls.Add(this.refreshButton);
			this.grpBoxContactsFolders.Controls.Add(this.contactFolderListBox);
			this.grpBoxContactsFolders.Controls.Add(this.moveUpButton);
			this.grpBoxContactsFolders.Controls.Add(this.moveDownButton);
			this.grpBoxContactsFolders.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grpBoxContactsFolders.Location = new System.Drawing.Point(13, 14);
			this.grpBoxContactsFolders.Name = "grpBoxContactsFolders";
			this.grpBoxContactsFolders.Size = new System.Drawing.Size(355, 224);
			this.grpBoxContactsFolders.TabIndex = 0;
			this.grpBoxContactsFolders.TabStop = false;
			this.grpBoxContactsFolders.Text = "Contact\'s folders to use";
			// 
			// refreshButton
			// 
			this.refreshButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.refreshButton.Image = global::SOLLAVEX.CRM.Properties.Resources.Refresh;
			this.refreshButton.Location = new System.Drawing.Point(317, 91);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(30, 30);
			this.refreshButton.TabIndex = 3;
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// contactFolderListBox
			// 
			this.contactFolderListBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
			this.contactFolderListBox.FormattingEnabled = true;
			this.contactFolderListBox.HorizontalScrollbar = true;
			this.contactFolderListBox.Location = new System.Drawing.Point(6, 19);
			this.contactFolderListBox.Name = "contactFolderListBox";
			this.contactFolderListBox.Size = new System.Drawing.Size(305, 199);
			this.contactFolderListBox.TabIndex = 0;
			this.contactFolderListBox.SelectedIndexChanged += new System.EventHandler(this.contactFolderListBox_SelectedIndexChanged);
			this.contactFolderListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.contactFolderListBox_ItemCheck);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.moveUpButton.Enabled = false;
			this.moveUpButton.Image = global::SOLLAVEX.CRM.Properties.Resources.MoveUp;
			this.moveUpButton.Location = new System.Drawing.Point(317, 19);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(30, 30);
			this.moveUpButton.TabIndex = 1;
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.moveDownButton.Enabled = false;
			this.moveDownButton.Image = global::SOLLAVEX.CRM.Properties.Resources.MoveDown;
			this.moveDownButton.Location = new System.Drawing.Point(317, 55);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(30, 30);
			this.moveDownButton.TabIndex = 2;
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// OutlookPluginConfigurationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpBoxContactLookupInformation);
			this.Controls.Add(this.grpBoxContactsFolders);
			this.Name = "OutlookPluginConfigurationControl";
			this.Size = new System.Drawing.Size(380, 314);
			this.Load += new System.EventHandler(this.OutlookPluginConfigurationControl_Load);
			this.grpBoxContactLookupInformation.ResumeLayout(false);
			this.grpBoxContactLookupInformation.PerformLayout();
			this.grpBoxContactsFolders.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.GroupBox grpBoxContactLookupInformation;
        private System.Windows.Forms.MaskedTextBox txtMaxCompareLength;
        private System.Windows.Forms.Label lblMaxCompareLength;
        private System.Windows.Forms.GroupBox grpBoxContactsFolders;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.CheckedListBox contactFolderListBox;
        private System.Windows.Forms.Button refreshButton;
    }
}
