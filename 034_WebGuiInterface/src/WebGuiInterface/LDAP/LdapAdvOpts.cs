/*
 * A dialog for editing an LdapOpt object, held in _advOpt, that is passed to the constructor. On
 * load, the object's field values are copied into the text boxes and the checkbox. OK copies the
 * trimmed texts and the checkbox state back into the object and closes. Cancel closes without
 * writing anything.
 */
using System;
using System.IO;
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface.LDAP {
	public class LdapAdvOpts : BaseForm {
		#region Variables
        /// <summary>
        /// This is the only state the handlers share. OnLoad reads it and okButton_Click writes it.
        /// </summary>
        private LdapOpt _advOpt;
        private System.ComponentModel.IContainer components;
        private PictureBox sortIButton;
        private PictureBox searchIButton;
        private TextBox emailLdapTextBox;
        private PictureBox txtSearchIButton;
        private TextBox nameLdapTextBox;
        private TextBox searchLdapFieldTextBox;
        private PictureBox emailFieldIButto;
        private TextBox searchForTxtTextBox;
        private PictureBox nameFieldIButton;
        private Label ldapNameLabel;
        private Label emailLdapLabel;
        private Label label1;
        private Label searchLdapLabel;
        private Label searchTxtLabel;
        private CheckBox sortResultsCheckBox;
        private TextBox objClassTextBox;
        private Label objClassLabel;
        private PictureBox objIButton;
        private Button okButton;
        private Button cancelButton;
        private ToolTip toolTip1;
        private Label surnameLabel;
        private PictureBox surnameIButton;
        private TextBox surnameTextBox;
        private Label phoneLabel;
        private PictureBox phoneIButton;
        private TextBox phoneTextBox;
        private Label extNumberLabel;
        private Label mobileLabel;
        private TextBox extNumberTextBox;
        private PictureBox pictureBox1;
        private TextBox mobileTextBox;
        private PictureBox pictureBox2;
        #endregion

		/// <summary>
		/// InitializeComponent must run before Tag is set, because toolTip1 is created there.
		/// Otherwise Tag would get null.
		/// </summary>
		public LdapAdvOpts(LdapOpt advOpt) {
			InitializeComponent();
			_advOpt = advOpt;
			this.Tag = toolTip1;
		}

		#region Events handling
        
		/// <summary>
		/// The designer texts such as "cn", "mail" or "User" are always replaced here, so the
		/// values shown come only from _advOpt.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			searchLdapFieldTextBox.Text = _advOpt.searchedLdapFieled;
			searchForTxtTextBox.Text = _advOpt.searchedText;
			objClassTextBox.Text = _advOpt.objClass;
			nameLdapTextBox.Text = _advOpt.ldapName;
			surnameTextBox.Text = _advOpt.ldapLastName;
			phoneTextBox.Text = _advOpt.ldapTelNo;
			emailLdapTextBox.Text = _advOpt.lDapMail;
			mobileTextBox.Text = _advOpt.lDapMobile;
			extNumberTextBox.Text = _advOpt.lDapExtNumber;
			sortResultsCheckBox.Checked = _advOpt.reverseSorting;
			base.OnLoad(e);
		}

		/// <summary>
		/// Each text is trimmed before it is stored, so " cn " is saved as "cn". The checkbox maps
		/// to reverseSorting.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e) {
			_advOpt.searchedLdapFieled = searchLdapFieldTextBox.Text.Trim();
			_advOpt.searchedText = searchForTxtTextBox.Text.Trim();
			_advOpt.objClass = objClassTextBox.Text.Trim();
			_advOpt.ldapName = nameLdapTextBox.Text.Trim();
			_advOpt.ldapLastName = surnameTextBox.Text.Trim();
			_advOpt.ldapTelNo = phoneTextBox.Text.Trim();
			_advOpt.lDapMail = emailLdapTextBox.Text.Trim();
			_advOpt.lDapMobile = mobileTextBox.Text.Trim();
			_advOpt.lDapExtNumber = extNumberTextBox.Text.Trim();
			_advOpt.reverseSorting = sortResultsCheckBox.Checked;
			Close();
		}

		/// <summary>
		/// _advOpt is left unchanged. This button is also the form's CancelButton.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e) {
			Close();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// components owns toolTip1, so disposing it releases the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

        #region InitializeComponent

        /// <summary>
        /// Besides layout, this wires the OK and Cancel click handlers and creates toolTip1, which
        /// the constructor needs.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.sortIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.searchIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.emailLdapTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.txtSearchIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.nameLdapTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.searchLdapFieldTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.emailFieldIButto = new Gizmox.WebGUI.Forms.PictureBox();
            this.searchForTxtTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameFieldIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ldapNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.emailLdapLabel = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.searchLdapLabel = new Gizmox.WebGUI.Forms.Label();
            this.searchTxtLabel = new Gizmox.WebGUI.Forms.Label();
            this.sortResultsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.objClassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.objClassLabel = new Gizmox.WebGUI.Forms.Label();
            this.objIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.surnameLabel = new Gizmox.WebGUI.Forms.Label();
            this.surnameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.surnameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.phoneLabel = new Gizmox.WebGUI.Forms.Label();
            this.phoneIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.phoneTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNumberLabel = new Gizmox.WebGUI.Forms.Label();
            this.mobileLabel = new Gizmox.WebGUI.Forms.Label();
            this.extNumberTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobileTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // sortIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.sortIButton.Image = iconResourceHandle1;
            this.sortIButton.Location = new System.Drawing.Point(170, 228);
            this.sortIButton.Name = "sortIButton";
            this.sortIButton.Size = new System.Drawing.Size(22, 17);
            this.sortIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.sortIButton.TabIndex = 26;
            this.sortIButton.Text = "activeusers.info.sortIButton";
            // 
            // searchIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.searchIButton.Image = iconResourceHandle2;
            this.searchIButton.Location = new System.Drawing.Point(396, 176);
            this.searchIButton.Name = "searchIButton";
            this.searchIButton.Size = new System.Drawing.Size(22, 17);
            this.searchIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.searchIButton.TabIndex = 26;
            this.searchIButton.Text = "activeusers.info.searchIButton";
            // 
            // emailLdapTextBox
            // 
            this.emailLdapTextBox.Location = new System.Drawing.Point(145, 84);
            this.emailLdapTextBox.Name = "emailLdapTextBox";
            this.emailLdapTextBox.Size = new System.Drawing.Size(245, 20);
            this.emailLdapTextBox.TabIndex = 7;
            this.emailLdapTextBox.Text = "mail";
            // 
            // txtSearchIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.txtSearchIButton.Image = iconResourceHandle3;
            this.txtSearchIButton.Location = new System.Drawing.Point(396, 199);
            this.txtSearchIButton.Name = "txtSearchIButton";
            this.txtSearchIButton.Size = new System.Drawing.Size(22, 17);
            this.txtSearchIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.txtSearchIButton.TabIndex = 26;
            this.txtSearchIButton.Text = "activeusers.info.txtSearchIButton";
            // 
            // nameLdapTextBox
            // 
            this.nameLdapTextBox.Location = new System.Drawing.Point(145, 38);
            this.nameLdapTextBox.Name = "nameLdapTextBox";
            this.nameLdapTextBox.Size = new System.Drawing.Size(245, 20);
            this.nameLdapTextBox.TabIndex = 6;
            this.nameLdapTextBox.Text = "cn";
            // 
            // searchLdapFieldTextBox
            // 
            this.searchLdapFieldTextBox.Location = new System.Drawing.Point(145, 176);
            this.searchLdapFieldTextBox.Name = "searchLdapFieldTextBox";
            this.searchLdapFieldTextBox.Size = new System.Drawing.Size(245, 20);
            this.searchLdapFieldTextBox.TabIndex = 8;
            this.searchLdapFieldTextBox.Text = "cn";
            // 
            // emailFieldIButto
            // 
            iconResourceHandle4.File = "help3.png";
            this.emailFieldIButto.Image = iconResourceHandle4;
            this.emailFieldIButto.Location = new System.Drawing.Point(396, 84);
            this.emailFieldIButto.Name = "emailFieldIButto";
            this.emailFieldIButto.Size = new System.Drawing.Size(22, 17);
            this.emailFieldIButto.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.emailFieldIButto.TabIndex = 26;
            this.emailFieldIButto.Text = "activeusers.info.emailFieldIButton";
            // 
            // searchForTxtTextBox
            // 
            this.searchForTxtTextBox.Location = new System.Drawing.Point(145, 199);
            this.searchForTxtTextBox.Name = "searchForTxtTextBox";
            this.searchForTxtTextBox.Size = new System.Drawing.Size(245, 20);
            this.searchForTxtTextBox.TabIndex = 9;
            this.searchForTxtTextBox.Text = "*";
            // 
            // nameFieldIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.nameFieldIButton.Image = iconResourceHandle5;
            this.nameFieldIButton.Location = new System.Drawing.Point(396, 38);
            this.nameFieldIButton.Name = "nameFieldIButton";
            this.nameFieldIButton.Size = new System.Drawing.Size(22, 17);
            this.nameFieldIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.nameFieldIButton.TabIndex = 26;
            this.nameFieldIButton.Text = "activeusers.info.nameFieldIButton";
            // 
            // ldapNameLabel
            // 
            this.ldapNameLabel.Location = new System.Drawing.Point(9, 40);
            this.ldapNameLabel.Name = "ldapNameLabel";
            this.ldapNameLabel.Size = new System.Drawing.Size(131, 19);
            this.ldapNameLabel.TabIndex = 16;
            this.ldapNameLabel.Text = "activeusers.ldapname";
            // 
            // emailLdapLabel
            // 
            this.emailLdapLabel.Location = new System.Drawing.Point(9, 88);
            this.emailLdapLabel.Name = "emailLdapLabel";
            this.emailLdapLabel.Size = new System.Drawing.Size(131, 19);
            this.emailLdapLabel.TabIndex = 17;
            this.emailLdapLabel.Text = "activeusers.ldapemail";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 230);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 19);
            this.label1.TabIndex = 19;
            this.label1.Text = "activeusers.sortresults";
            // 
            // searchLdapLabel
            // 
            this.searchLdapLabel.Location = new System.Drawing.Point(9, 182);
            this.searchLdapLabel.Name = "searchLdapLabel";
            this.searchLdapLabel.Size = new System.Drawing.Size(131, 19);
            this.searchLdapLabel.TabIndex = 18;
            this.searchLdapLabel.Text = "activeusers.ldapsearch";
            // 
            // searchTxtLabel
            // 
            this.searchTxtLabel.Location = new System.Drawing.Point(9, 206);
            this.searchTxtLabel.Name = "searchTxtLabel";
            this.searchTxtLabel.Size = new System.Drawing.Size(131, 19);
            this.searchTxtLabel.TabIndex = 19;
            this.searchTxtLabel.Text = "activeusers.searchtxt";
            // 
            // sortResultsCheckBox
            // 
            this.sortResultsCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sortResultsCheckBox.Checked = false;
            this.sortResultsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.sortResultsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.sortResultsCheckBox.Location = new System.Drawing.Point(145, 228);
            this.sortResultsCheckBox.Name = "sortResultsCheckBox";
            this.sortResultsCheckBox.Size = new System.Drawing.Size(15, 19);
            this.sortResultsCheckBox.TabIndex = 10;
            this.sortResultsCheckBox.ThreeState = false;
            // 
            // objClassTextBox
            // 
            this.objClassTextBox.Location = new System.Drawing.Point(145, 15);
            this.objClassTextBox.Name = "objClassTextBox";
            this.objClassTextBox.Size = new System.Drawing.Size(245, 20);
            this.objClassTextBox.TabIndex = 2;
            this.objClassTextBox.Text = "User";
            // 
            // objClassLabel
            // 
            this.objClassLabel.Location = new System.Drawing.Point(9, 16);
            this.objClassLabel.Name = "objClassLabel";
            this.objClassLabel.Size = new System.Drawing.Size(131, 19);
            this.objClassLabel.TabIndex = 12;
            this.objClassLabel.Text = "activeusers.objcls";
            // 
            // objIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.objIButton.Image = iconResourceHandle6;
            this.objIButton.Location = new System.Drawing.Point(396, 15);
            this.objIButton.Name = "objIButton";
            this.objIButton.Size = new System.Drawing.Size(22, 17);
            this.objIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.objIButton.TabIndex = 26;
            this.objIButton.Text = "activeusers.info.objIButton";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(261, 246);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 27;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(342, 246);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 28;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // surnameLabel
            // 
            this.surnameLabel.Location = new System.Drawing.Point(8, 64);
            this.surnameLabel.Name = "surnameLabel";
            this.surnameLabel.Size = new System.Drawing.Size(131, 19);
            this.surnameLabel.TabIndex = 16;
            this.surnameLabel.Text = "activeusers.ldapsurname";
            // 
            // surnameIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.surnameIButton.Image = iconResourceHandle7;
            this.surnameIButton.Location = new System.Drawing.Point(396, 61);
            this.surnameIButton.Name = "surnameIButton";
            this.surnameIButton.Size = new System.Drawing.Size(22, 17);
            this.surnameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.surnameIButton.TabIndex = 26;
            this.surnameIButton.Text = "activeusers.info.surnameIButton";
            // 
            // surnameTextBox
            // 
            this.surnameTextBox.Location = new System.Drawing.Point(145, 61);
            this.surnameTextBox.Name = "surnameTextBox";
            this.surnameTextBox.Size = new System.Drawing.Size(245, 20);
            this.surnameTextBox.TabIndex = 6;
            // 
            // phoneLabel
            // 
            this.phoneLabel.Location = new System.Drawing.Point(9, 112);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(131, 19);
            this.phoneLabel.TabIndex = 17;
            this.phoneLabel.Text = "activeusers.phone";
            // 
            // phoneIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.phoneIButton.Image = iconResourceHandle8;
            this.phoneIButton.Location = new System.Drawing.Point(396, 107);
            this.phoneIButton.Name = "phoneIButton";
            this.phoneIButton.Size = new System.Drawing.Size(22, 17);
            this.phoneIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phoneIButton.TabIndex = 26;
            this.phoneIButton.Text = "activeusers.info.phoneIButton";
            // 
            // phoneTextBox
            // 
            this.phoneTextBox.Location = new System.Drawing.Point(145, 107);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new System.Drawing.Size(245, 20);
            this.phoneTextBox.TabIndex = 7;
            // 
            // extNumberLabel
            // 
            this.extNumberLabel.Location = new System.Drawing.Point(9, 136);
            this.extNumberLabel.Name = "extNumberLabel";
            this.extNumberLabel.Size = new System.Drawing.Size(131, 19);
            this.extNumberLabel.TabIndex = 18;
            this.extNumberLabel.Text = "activeusers.extNumber";
            // 
            // mobileLabel
            // 
            this.mobileLabel.Location = new System.Drawing.Point(9, 158);
            this.mobileLabel.Name = "mobileLabel";
            this.mobileLabel.Size = new System.Drawing.Size(131, 19);
            this.mobileLabel.TabIndex = 18;
            this.mobileLabel.Text = "activeusers.mobile";
            // 
            // extNumberTextBox
            // 
            this.extNumberTextBox.Location = new System.Drawing.Point(145, 130);
            this.extNumberTextBox.Name = "extNumberTextBox";
            this.extNumberTextBox.Size = new System.Drawing.Size(245, 20);
            this.extNumberTextBox.TabIndex = 8;
            this.extNumberTextBox.Text = "ipPhone";
            // 
            // pictureBox1
            // 
            iconResourceHandle9.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle9;
            this.pictureBox1.Location = new System.Drawing.Point(396, 130);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.Text = "activeusers.info.extNumber";
            // 
            // mobileTextBox
            // 
            this.mobileTextBox.Location = new System.Drawing.Point(145, 153);
            this.mobileTextBox.Name = "mobileTextBox";
            this.mobileTextBox.Size = new System.Drawing.Size(245, 20);
            this.mobileTextBox.TabIndex = 8;
            this.mobileTextBox.Text = "mobile";
            // 
            // pictureBox2
            // 
            iconResourceHandle10.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle10;
            this.pictureBox2.Location = new System.Drawing.Point(396, 153);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 26;
            this.pictureBox2.Text = "activeusers.info.mobile";
            // 
            // LdapAdvOpts
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.mobileTextBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.extNumberTextBox);
            this.Controls.Add(this.mobileLabel);
            this.Controls.Add(this.extNumberLabel);
            this.Controls.Add(this.phoneTextBox);
            this.Controls.Add(this.phoneIButton);
            this.Controls.Add(this.phoneLabel);
            this.Controls.Add(this.surnameTextBox);
            this.Controls.Add(this.surnameIButton);
            this.Controls.Add(this.surnameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.objIButton);
            this.Controls.Add(this.objClassLabel);
            this.Controls.Add(this.objClassTextBox);
            this.Controls.Add(this.sortResultsCheckBox);
            this.Controls.Add(this.searchTxtLabel);
            this.Controls.Add(this.searchLdapLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.emailLdapLabel);
            this.Controls.Add(this.ldapNameLabel);
            this.Controls.Add(this.nameFieldIButton);
            this.Controls.Add(this.searchForTxtTextBox);
            this.Controls.Add(this.emailFieldIButto);
            this.Controls.Add(this.searchLdapFieldTextBox);
            this.Controls.Add(this.nameLdapTextBox);
            this.Controls.Add(this.txtSearchIButton);
            this.Controls.Add(this.emailLdapTextBox);
            this.Controls.Add(this.searchIButton);
            this.Controls.Add(this.sortIButton);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(429, 281);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterParent;
            this.Text = "activeusers.advopt";
            this.ResumeLayout(false);

        }
        #endregion

	}
}
