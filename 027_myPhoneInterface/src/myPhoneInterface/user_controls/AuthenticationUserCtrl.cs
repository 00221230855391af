using System;
using System.IO;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using myPhoneInterface.Base_Controls;

namespace myPhoneInterface.user_controls
{
	public class AuthenticationUserCtrl : BaseControl
	{
		#region Designer fields
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#endregion //Designer fields

		private string dbAuthID;
		private string dbAuthPassword;
		private Extension _extension;
		private LinkLabel _homeLink;
		private TabControl _tabControl;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Designer methods

		/// <summary>
		/// Required method for Designer support 
		/// Do not edit the content of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageResourceHandle1 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
			Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageResourceHandle2 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
			Gizmox.WebGUI.Common.Resources.ImageResourceHandle imageResourceHandle3 = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle();
			this.authenticationGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
			this.AuthIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.label50 = new Gizmox.WebGUI.Forms.Label();
			this.AuthPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.label51 = new Gizmox.WebGUI.Forms.Label();
			this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
			this.panel55 = new Gizmox.WebGUI.Forms.Panel();
			this.panel56 = new Gizmox.WebGUI.Forms.Panel();
			this.applyButton = new Gizmox.WebGUI.Forms.Button();
			this.OkButton = new Gizmox.WebGUI.Forms.Button();
			this.cancelButton = new Gizmox.WebGUI.Forms.Button();
			this.authenticationBannerPanel = new Gizmox.WebGUI.Forms.Panel();
			this.pictureBox11 = new Gizmox.WebGUI.Forms.PictureBox();
			this.label14 = new Gizmox.WebGUI.Forms.Label();
			this.label18 = new Gizmox.WebGUI.Forms.Label();
			this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// authenticationGroupBox
			// 
			this.authenticationGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.authenticationGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox5,
            this.AuthIDTextBox,
            this.label50,
            this.AuthPassTextBox,
            this.label51,
            this.pictureBox6});
			this.authenticationGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.authenticationGroupBox.Location = new System.Drawing.Point(3, 81);
			this.authenticationGroupBox.Name = "authenticationGroupBox";
			this.authenticationGroupBox.Size = new System.Drawing.Size(988, 83);
			this.authenticationGroupBox.TabIndex = 9;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
			imageResourceHandle1.File = "help3.png";
			this.pictureBox5.Image = imageResourceHandle1;
			this.pictureBox5.Location = new System.Drawing.Point(463, 28);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(22, 17);
			this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox5.TabIndex = 5;
			this.pictureBox5.Text = "myPhone.acccount.AuthID.IButton";
			// 
			// AuthIDTextBox
			// 
			this.AuthIDTextBox.Location = new System.Drawing.Point(255, 28);
			this.AuthIDTextBox.Name = "AuthIDTextBox";
			this.AuthIDTextBox.Size = new System.Drawing.Size(202, 20);
			this.AuthIDTextBox.TabIndex = 6;
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(31, 27);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(211, 17);
			this.label50.TabIndex = 0;
			this.label50.Text = "myPhone.account.Auth.ID";
			// 
			// AuthPassTextBox
			// 
			this.AuthPassTextBox.Location = new System.Drawing.Point(255, 54);
			this.AuthPassTextBox.Name = "AuthPassTextBox";
			this.AuthPassTextBox.PasswordChar = '*';
			this.AuthPassTextBox.Size = new System.Drawing.Size(202, 20);
			this.AuthPassTextBox.TabIndex = 7;
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(31, 54);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(221, 17);
			this.label51.TabIndex = 0;
			this.label51.Text = "myPhone.account.Auth.Password";
			// 
			// pictureBox6
			// 
			this.pictureBox6.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
			imageResourceHandle2.File = "help3.png";
			this.pictureBox6.Image = imageResourceHandle2;
			this.pictureBox6.Location = new System.Drawing.Point(463, 54);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(22, 17);
			this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox6.TabIndex = 5;
			this.pictureBox6.Text = "myPhone.acccount.AuthPassword.IButton";
			// 
			// panel55
			// 
			this.panel55.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.panel55.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.panel55.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
			this.panel55.Controls.Add(this.panel56);
			this.panel55.Location = new System.Drawing.Point(4, 183);
			this.panel55.Name = "panel55";
			this.panel55.Size = new System.Drawing.Size(985, 29);
			this.panel55.TabIndex = 8;
			// 
			// panel56
			// 
			this.panel56.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.panel56.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
			this.panel56.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.applyButton,
            this.OkButton,
            this.cancelButton});
			this.panel56.Location = new System.Drawing.Point(682, 3);
			this.panel56.Name = "panel56";
			this.panel56.Size = new System.Drawing.Size(300, 22);
			this.panel56.TabIndex = 12;
			// 
			// applyButton
			// 
			this.applyButton.Location = new System.Drawing.Point(225, 0);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 9;
			this.applyButton.Text = "myPhone.account.ApplyButton";
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(63, 0);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 8;
			this.OkButton.Text = "myPhone.account.OKButton";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(144, 0);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "myPhone.account.CancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// authenticationBannerPanel
			// 
			this.authenticationBannerPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.authenticationBannerPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.authenticationBannerPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
			this.authenticationBannerPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox11,
            this.label14,
            this.label18});
			this.authenticationBannerPanel.Location = new System.Drawing.Point(3, 3);
			this.authenticationBannerPanel.Name = "authenticationBannerPanel";
			this.authenticationBannerPanel.Size = new System.Drawing.Size(988, 72);
			this.authenticationBannerPanel.TabIndex = 7;
			// 
			// pictureBox11
			// 
			imageResourceHandle3.File = "arrow.gif";
			this.pictureBox11.Image = imageResourceHandle3;
			this.pictureBox11.Location = new System.Drawing.Point(13, 15);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(13, 15);
			this.pictureBox11.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox11.TabIndex = 1;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.label14.Location = new System.Drawing.Point(28, 14);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(551, 19);
			this.label14.TabIndex = 0;
			this.label14.Text = "myPhone.tab.Auth.title";
			// 
			// label18
			// 
			this.label18.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.label18.Location = new System.Drawing.Point(28, 34);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(941, 33);
			this.label18.TabIndex = 0;
			this.label18.Text = "myPhone.account.Auth.Description";
			// 
			// AuthenticationUserCtrl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel55,
            this.authenticationBannerPanel,
            this.authenticationGroupBox});
			this.Size = new System.Drawing.Size(994, 461);
			this.Text = "AuthenticationUserCtrl";
			this.ResumeLayout(false);
		}
		#endregion //Designer methods

		private GroupBox authenticationGroupBox;
		private Panel panel55;
		private Panel panel56;
		private Button applyButton;
		private Button OkButton;
		private Button cancelButton;
		private PictureBox pictureBox5;
		private TextBox AuthIDTextBox;
		private Label label50;
		private TextBox AuthPassTextBox;
		private Label label51;
		private PictureBox pictureBox6;
		private Panel authenticationBannerPanel;
		private PictureBox pictureBox11;
		private Label label14;
		private Label label18;
		private ToolTip toolTip1;

		public AuthenticationUserCtrl(Extension extension, LinkLabel homeLink, TabControl tabControl)
		{
			InitializeComponent();

			_extension = extension;
			_homeLink = homeLink;
			_tabControl = tabControl;

			this.Tag = this.toolTip1;
		}
		protected override void OnLoad(EventArgs e)
		{
			dbAuthID = _extension.AuthID.ToString();
			dbAuthPassword = _extension.AuthPassword.ToString();
			
		   AuthIDTextBox.Text = dbAuthID;
		   AuthPassTextBox.Text = dbAuthPassword;
			
			base.OnLoad(e);
		}

		private bool db_account_update()
		{
			if (AuthIDTextBox.Text != string.Empty)
			{
				_extension.AuthID = AuthIDTextBox.Text;
			}
			if (AuthPassTextBox.Text != string.Empty)
			{
				_extension.AuthPassword = AuthPassTextBox.Text;
			}

			_extension.Save();
			return true;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			if (!db_account_update())
			{
				MessageBox.Show(Language.GetTranslation("Error updating User Account."));
				return;
			}
			SetPanelName();
		}
		private void cancelButton_Click(object sender, EventArgs e)
		{
			SetPanelName();
		}
		private void applyButton_Click(object sender, EventArgs e)
		{
			if (!db_account_update())
			{
				MessageBox.Show(Language.GetTranslation("Error updating User Account."));
			}
		}

		public void SetPanelName()
		{
			Utilities.MenuFormat(MenuFormatPick.Home, _homeLink, _tabControl);
		}

	}
}
