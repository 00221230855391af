/*
 * Shows a settings hub of link labels, each next to a 16x16 icon, where every link replaces the
 * main form's content with one configuration page. Each click handler repeats the same steps:
 * climb five parents to reach MainForm, create a fresh page control, pass it with mainPanel to
 * Utilities.ControlToPanel, set MainTitleLabel from Language.GetTranslation, and clear the tree
 * selection. InitializeComponent places the controls and attaches the handlers to the LinkClicked
 * events, so it must run in the constructor before any link can respond.
 */
using System;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	/// <summary>
	/// SettingsView component.
	/// </summary>
	public class SettingsView : BaseControl
	{
		/// <summary>
		/// Designer container; Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.Label label1;
		private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox2;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox3;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox5;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox6;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox7;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel1;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel2;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel3;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel5;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel6;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel7;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel9;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox9;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel10;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox10;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox4;
		private Gizmox.WebGUI.Forms.LinkLabel linkLabel4;
		private Gizmox.WebGUI.Forms.LinkLabel phoneProvLinkLabel;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox8;

		/// <summary>Tenant index the hub opens with when no child is selected.</summary>
		public static class TreeSelectItem
		{
			public const int NothingSelected = 0;
		}

		/// <summary>
		/// All controls and event wiring are set up by InitializeComponent.
		/// </summary>
		public SettingsView(int tenantIndex)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The view is expected to sit exactly five containers below MainForm. Because of the
			// as cast, any other nesting gives null, and the next use of mf throws
			// NullReferenceException. All ten handlers repeat this lookup, so moving the view in
			// the hierarchy means changing each of them.
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			// A new page instance is built on every click, so no state carries over from an
			// earlier visit.
			chld = new FirewallChecker();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			// The title is a translated key and is set separately from the link's own text key.
			mf.MainTitleLabel.Text = Language.GetTranslation("tree.firewall");
			// Clears the tree selection so that no tree node stays highlighted for a page opened
			// from this hub.
			mf.mainTreeView.SelectedNode = null;
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new NetworkSettings();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_networksett");
			mf.mainTreeView.SelectedNode = null;
		}

		private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			// Utilities.CurrentTenant is read at click time, so the page opens for whichever
			// tenant is current then.
			chld = new GenSettings(Utilities.CurrentTenant, false);
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_gensett");
			mf.mainTreeView.SelectedNode = null;
		}

		private void linkLabel5_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			// AdvancedOptions receives 0 and an empty int array rather than values taken from this
			// view.
			chld = new AdvancedOptions(0, new int[0]);
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_advsett");
			mf.mainTreeView.SelectedNode = null;
		}

		private void linkLabel6_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new SysPrompts();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_sysprmtsett");
			mf.mainTreeView.SelectedNode = null;
		}

		private void linkLabel7_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new Activate3Cx();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_activ3cx");
			mf.mainTreeView.SelectedNode = null;
		}
		private void linkLabel9_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new TemplateEditor();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("phone_sys_templedit");
			mf.mainTreeView.SelectedNode = null;
		}
		private void linkLabel10_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new Phonebook();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("tree.phonebook");
			mf.mainTreeView.SelectedNode = null;
		}
		private void linkLabel4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new BlackList();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			mf.MainTitleLabel.Text = Language.GetTranslation("tree.blacklist");
			mf.mainTreeView.SelectedNode = null;
		}
		/// <summary>
		/// This link is declared last but is placed in the third row. With rows at y 46, 74, 100
		/// and 127, it sits between the phonebook and network links.
		/// </summary>
		private void phoneProvLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
			Gizmox.WebGUI.Forms.UserControl chld = null;
			chld = new PhoneProvisioning();
			Utilities.ControlToPanel(mf.mainPanel, chld);
			// The title key comes from the phoneprov group, while the link text uses
			// tree.phoneprov.
			mf.MainTitleLabel.Text = Language.GetTranslation("phoneprov.pagetitle");
			mf.mainTreeView.SelectedNode = null;
		}

		#region Windows Form Designer generated code			
		/// <summary>
		/// Releases the resources used by the SettingsView
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// A false disposing value means the call came from a finalizer, so managed components
			// are left untouched.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			// The base class is always disposed, even when components was never set.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify /// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle
				resources10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			this.label1 = new Gizmox.WebGUI.Forms.Label();
			this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
			this.linkLabel1 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel2 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel3 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel5 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel6 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel7 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.linkLabel9 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.pictureBox9 = new Gizmox.WebGUI.Forms.PictureBox();
			this.linkLabel10 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.pictureBox10 = new Gizmox.WebGUI.Forms.PictureBox();
			this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
			this.linkLabel4 = new Gizmox.WebGUI.Forms.LinkLabel();
			this.phoneProvLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
			this.pictureBox8 = new Gizmox.WebGUI.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(27, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(836, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "settingsView.subTitle";
			// 
			// phonePictureBox
			// 
			resources.File = "GeneralConfiguration-16x16.png";
			this.phonePictureBox.Image = ((System.Drawing.Image)(resources));
			this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
			this.phonePictureBox.Name = "phonePictureBox";
			this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
			this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.phonePictureBox.TabIndex = 0;
			// 
			// pictureBox1
			// 
			resources1.File = "Firewall-16x16.png";
			this.pictureBox1.Image = ((System.Drawing.Image)(resources1));
			this.pictureBox1.Location = new System.Drawing.Point(41, 46);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 0;
			// 
			// pictureBox2
			// 
			resources2.File = "Network.png";
			this.pictureBox2.Image = ((System.Drawing.Image)(resources2));
			this.pictureBox2.Location = new System.Drawing.Point(41, 127);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox2.TabIndex = 0;
			// 
			// pictureBox3
			// 
			resources3.File = "General-16x16.png";
			this.pictureBox3.Image = ((System.Drawing.Image)(resources3));
			this.pictureBox3.Location = new System.Drawing.Point(41, 155);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(16, 16);
			this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox3.TabIndex = 0;
			// 
			// pictureBox5
			// 
			resources4.File = "Advanced.png";
			this.pictureBox5.Image = ((System.Drawing.Image)(resources4));
			this.pictureBox5.Location = new System.Drawing.Point(41, 184);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(16, 16);
			this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox5.TabIndex = 0;
			// 
			// pictureBox6
			// 
			resources5.File = "Systems_promts-16x16.png";
			this.pictureBox6.Image = ((System.Drawing.Image)(resources5));
			this.pictureBox6.Location = new System.Drawing.Point(41, 212);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(16, 16);
			this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox6.TabIndex = 0;
			// 
			// pictureBox7
			// 
			resources6.File = "Activate_License-16x16.png";
			this.pictureBox7.Image = ((System.Drawing.Image)(resources6));
			this.pictureBox7.Location = new System.Drawing.Point(41, 240);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(16, 16);
			this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox7.TabIndex = 0;
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(63, 46);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(370, 19);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.Text = "settingsView.Firewall";
			this.linkLabel1.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// linkLabel2
			// 
			this.linkLabel2.Location = new System.Drawing.Point(63, 127);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(370, 19);
			this.linkLabel2.TabIndex = 2;
			this.linkLabel2.Text = "settingsView.Network";
			this.linkLabel2.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// linkLabel3
			// 
			this.linkLabel3.Location = new System.Drawing.Point(63, 156);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(370, 19);
			this.linkLabel3.TabIndex = 2;
			this.linkLabel3.Text = "settingsView.General";
			this.linkLabel3.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// linkLabel5
			// 
			this.linkLabel5.Location = new System.Drawing.Point(63, 185);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.Size = new System.Drawing.Size(370, 19);
			this.linkLabel5.TabIndex = 2;
			this.linkLabel5.Text = "settingsView.Advanced";
			this.linkLabel5.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
			// 
			// linkLabel6
			// 
			this.linkLabel6.Location = new System.Drawing.Point(63, 213);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(370, 19);
			this.linkLabel6.TabIndex = 2;
			this.linkLabel6.Text = "settingsView.SystemPrompts";
			this.linkLabel6.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel6_LinkClicked);
			// 
			// linkLabel7
			// 
			this.linkLabel7.Location = new System.Drawing.Point(63, 241);
			this.linkLabel7.Name = "linkLabel7";
			this.linkLabel7.Size = new System.Drawing.Size(370, 19);
			this.linkLabel7.TabIndex = 2;
			this.linkLabel7.Text = "settingsView.ActivateLicense";
			this.linkLabel7.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel7_LinkClicked);
			// 
			// linkLabel9
			// 
			this.linkLabel9.Location = new System.Drawing.Point(63, 269);
			this.linkLabel9.Name = "linkLabel9";
			this.linkLabel9.Size = new System.Drawing.Size(370, 19);
			this.linkLabel9.TabIndex = 2;
			this.linkLabel9.Text = "settingsView.EditTemplate";
			this.linkLabel9.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel9_LinkClicked);
			// 
			// pictureBox9
			// 
			resources7.File = "Edits.png";
			this.pictureBox9.Image = ((System.Drawing.Image)(resources7));
			this.pictureBox9.Location = new System.Drawing.Point(41, 268);
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.Size = new System.Drawing.Size(16, 16);
			this.pictureBox9.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox9.TabIndex = 0;
			// 
			// linkLabel10
			// 
			this.linkLabel10.Location = new System.Drawing.Point(63, 74);
			this.linkLabel10.Name = "linkLabel10";
			this.linkLabel10.Size = new System.Drawing.Size(370, 19);
			this.linkLabel10.TabIndex = 2;
			this.linkLabel10.Text = "settingsView.PhoneBook";
			this.linkLabel10.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel10_LinkClicked);
			// 
			// pictureBox10
			// 
			resources8.File = "phone_imp.png";
			this.pictureBox10.Image = ((System.Drawing.Image)(resources8));
			this.pictureBox10.Location = new System.Drawing.Point(41, 74);
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.Size = new System.Drawing.Size(16, 16);
			this.pictureBox10.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox10.TabIndex = 0;
			// 
			// pictureBox4
			// 
			resources9.File = "GeneralConfiguration-16x16.png";
			this.pictureBox4.Image = ((System.Drawing.Image)(resources9));
			this.pictureBox4.Location = new System.Drawing.Point(41, 296);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(16, 16);
			this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 0;
			// 
			// linkLabel4
			// 
			this.linkLabel4.Location = new System.Drawing.Point(63, 297);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(370, 19);
			this.linkLabel4.TabIndex = 2;
			this.linkLabel4.Text = "settingsView.BlackList";
			this.linkLabel4.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
			// 
			// phoneProvLinkLabel
			// 
			this.phoneProvLinkLabel.Location = new System.Drawing.Point(63, 100);
			this.phoneProvLinkLabel.Name = "phoneProvLinkLabel";
			this.phoneProvLinkLabel.Size = new System.Drawing.Size(370, 19);
			this.phoneProvLinkLabel.TabIndex = 2;
			this.phoneProvLinkLabel.Text = "tree.phoneprov";
			this.phoneProvLinkLabel.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.phoneProvLinkLabel_LinkClicked);
			// 
			// pictureBox8
			// 
			resources10.File = "extension16.png";
			this.pictureBox8.Image = ((System.Drawing.Image)(resources10));
			this.pictureBox8.Location = new System.Drawing.Point(41, 100);
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.Size = new System.Drawing.Size(16, 16);
			this.pictureBox8.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox8.TabIndex = 0;
			// 
			// SettingsView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.pictureBox8);
			this.Controls.Add(this.phoneProvLinkLabel);
			this.Controls.Add(this.linkLabel4);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.pictureBox10);
			this.Controls.Add(this.linkLabel10);
			this.Controls.Add(this.pictureBox9);
			this.Controls.Add(this.linkLabel9);
			this.Controls.Add(this.linkLabel7);
			this.Controls.Add(this.linkLabel6);
			this.Controls.Add(this.linkLabel5);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.pictureBox7);
			this.Controls.Add(this.pictureBox6);
			this.Controls.Add(this.pictureBox5);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.phonePictureBox);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(15, 15);
			this.Size = new System.Drawing.Size(1016, 534);
			this.Text = "ExtensionsView";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
