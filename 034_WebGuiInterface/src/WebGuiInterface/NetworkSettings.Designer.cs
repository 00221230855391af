using System;
using Gizmox.WebGUI.Forms;
using TabPage = Gizmox.WebGUI.Forms.TabPage;
using TextBox = Gizmox.WebGUI.Forms.TextBox;
using Label = Gizmox.WebGUI.Forms.Label;
using GroupBox = Gizmox.WebGUI.Forms.GroupBox;
using CheckedListBox = Gizmox.WebGUI.Forms.CheckedListBox;
using CheckBox = Gizmox.WebGUI.Forms.CheckBox;
using Button = Gizmox.WebGUI.Forms.Button;
using ComboBox = Gizmox.WebGUI.Forms.ComboBox;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	partial class NetworkSettings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Tab control declarations

		private TabControl tabControl;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		#endregion
		#region Tab1 declarations
		private GroupBox groupBox1;
		private Label label2;
		private GroupBox groupBox2;
		private Label lastIPortLabel;
		private TextBox lastIPortTextBox;
		private TextBox fIPortTextBox;
		private Label fPortLabel;
		private Label label5;
		private TextBox sipPortTextBox;
		private Label sipPortLabel;
		private GroupBox groupBox3;
		private Label lExtPortLabel;
		private TextBox lExtPortTextBox;
		private TextBox fExPortTextBox;
		private Label fExPortLabel;
		private Label label9;
		#endregion
		#region Tab 2 declarations
		private GroupBox groupBox4;
		private Label fStunPortLabel;
		private Label defSecStunAddrLabel;
		private TextBox defSecStunAddrTextBox;
		private TextBox defStunAddrTextBox;
		private Label defStunAddrLabel;
		private Label label12;
		private Label timeOutStunRespLabel;
		private Label lStunPortLabel;
		private TextBox timeOutStunRespTextBox;
		private TextBox queryStunTextBox;
		private TextBox fStunPortTextBox;
		private Label queryStunLabel;
		private TextBox lStunPortTextBox;
		#endregion
		#region Tab 3 declarations
		private GroupBox groupBox5;
		private CheckBox allowNonSeqCheckBox;
		private Label label17;
		private Label label18;
		#endregion
		#region Tab 4 declarations
		private GroupBox groupBox6;
		private TextBox tunnelPassTextBox;
		private Label label19;
		private Label label20;
		#endregion
		#region Buttons
		private Button okButton;
		private Button cancelButton;
		private Button applyButon;
		#endregion
		private Label label1;
		private CheckBox switchStunCheckBox;
		private Label label22;
		private PictureBox phonePictureBox;
		private Panel panel1;
		private ToolTip toolTip1;
		private PictureBox pictureBox17;
		private PictureBox pictureBox16;
		private PictureBox pictureBox15;
		private PictureBox pictureBox14;
		private PictureBox pictureBox13;
		private PictureBox pictureBox12;
		private PictureBox pictureBox11;
		private PictureBox ExttensionNumberIButton;
		private PictureBox pictureBox7;
		private PictureBox pictureBox8;
		private PictureBox pictureBox9;
		private PictureBox pictureBox10;
		private PictureBox pictureBox18;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle17 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle18 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle19 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle20 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle21 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle22 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.tabControl = new Gizmox.WebGUI.Forms.TabControl();
            this.tabPage1 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox3 = new Gizmox.WebGUI.Forms.GroupBox();
            this.pictureBox10 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox9 = new Gizmox.WebGUI.Forms.PictureBox();
            this.lExtPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.lExtPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fExPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fExPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
            this.pictureBox8 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
            this.lastIPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.lastIPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fIPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.ExttensionNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.sipPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.sipPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage2 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox4 = new Gizmox.WebGUI.Forms.GroupBox();
            this.turnOffStunPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pubIpCtcLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.netCardComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.pubIpCtcTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.PortsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.port3IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.thirdStunPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.thirdStunPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.thirdStunLabel = new Gizmox.WebGUI.Forms.Label();
            this.thirdStunAddrTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.stunServerIP3IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.fStunPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.lStunPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.fStunPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox14 = new Gizmox.WebGUI.Forms.PictureBox();
            this.lStunPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox13 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox16 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox12 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox17 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox11 = new Gizmox.WebGUI.Forms.PictureBox();
            this.defStunAddrLabel = new Gizmox.WebGUI.Forms.Label();
            this.defStunAddrTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.defSecStunAddrTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.timeOutStunRespLabel = new Gizmox.WebGUI.Forms.Label();
            this.defSecStunAddrLabel = new Gizmox.WebGUI.Forms.Label();
            this.timeOutStunRespTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.queryStunLabel = new Gizmox.WebGUI.Forms.Label();
            this.queryStunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox15 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.switchStunCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.tabPage3 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox5 = new Gizmox.WebGUI.Forms.GroupBox();
            this.allowlbIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.allowNonSeqCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label17 = new Gizmox.WebGUI.Forms.Label();
            this.label18 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage4 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox6 = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassButton = new Gizmox.WebGUI.Forms.Button();
            this.locIPComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.lisPortLabel = new Gizmox.WebGUI.Forms.Label();
            this.lisPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label21 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox18 = new Gizmox.WebGUI.Forms.PictureBox();
            this.tunnelPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label19 = new Gizmox.WebGUI.Forms.Label();
            this.label20 = new Gizmox.WebGUI.Forms.Label();
            this.publicIPTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.publicIpGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ipIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ipTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.ipLabel = new Gizmox.WebGUI.Forms.Label();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButon = new Gizmox.WebGUI.Forms.Button();
            this.label22 = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.publicIPTabPage);
            this.tabControl.Location = new System.Drawing.Point(5, 25);
            this.tabControl.Multiline = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(881, 360);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(884, 317);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "network.ports.text";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.pictureBox10);
            this.groupBox3.Controls.Add(this.pictureBox9);
            this.groupBox3.Controls.Add(this.lExtPortLabel);
            this.groupBox3.Controls.Add(this.lExtPortTextBox);
            this.groupBox3.Controls.Add(this.fExPortTextBox);
            this.groupBox3.Controls.Add(this.fExPortLabel);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(16, 198);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(849, 115);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.Text = "network.grp3.title";
            // 
            // pictureBox10
            // 
            iconResourceHandle1.File = "help3.png";
            this.pictureBox10.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle1));
            this.pictureBox10.Location = new System.Drawing.Point(356, 88);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(22, 17);
            this.pictureBox10.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox10.TabIndex = 4;
            this.pictureBox10.Tag = "network.ports.grp3.LastPortIButton";
            this.pictureBox10.Text = "network.ports.grp3.LastPortIButton";
            this.toolTip1.SetToolTip(this.pictureBox10, "sds");
            // 
            // pictureBox9
            // 
            iconResourceHandle2.File = "help3.png";
            this.pictureBox9.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle2));
            this.pictureBox9.Location = new System.Drawing.Point(356, 65);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(22, 17);
            this.pictureBox9.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox9.TabIndex = 4;
            this.pictureBox9.Tag = "network.ports.grp3.FirstPortIButton";
            this.pictureBox9.Text = "network.ports.grp3.FirstPortIButton";
            this.toolTip1.SetToolTip(this.pictureBox9, "sds");
            // 
            // lExtPortLabel
            // 
            this.lExtPortLabel.Location = new System.Drawing.Point(27, 91);
            this.lExtPortLabel.Name = "lExtPortLabel";
            this.lExtPortLabel.Size = new System.Drawing.Size(238, 15);
            this.lExtPortLabel.TabIndex = 0;
            this.lExtPortLabel.Text = "network.ports.gr3.lsport";
            // 
            // lExtPortTextBox
            // 
            this.lExtPortTextBox.Location = new System.Drawing.Point(271, 88);
            this.lExtPortTextBox.Name = "lExtPortTextBox";
            this.lExtPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.lExtPortTextBox.TabIndex = 7;
            // 
            // fExPortTextBox
            // 
            this.fExPortTextBox.Location = new System.Drawing.Point(271, 65);
            this.fExPortTextBox.Name = "fExPortTextBox";
            this.fExPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.fExPortTextBox.TabIndex = 6;
            // 
            // fExPortLabel
            // 
            this.fExPortLabel.Location = new System.Drawing.Point(27, 68);
            this.fExPortLabel.Name = "fExPortLabel";
            this.fExPortLabel.Size = new System.Drawing.Size(238, 15);
            this.fExPortLabel.TabIndex = 0;
            this.fExPortLabel.Text = "network.ports.gr3.fport";
            // 
            // label9
            // 
            this.label9.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(837, 38);
            this.label9.TabIndex = 0;
            this.label9.Text = "network.ports.gr3.hlplabel";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.pictureBox8);
            this.groupBox2.Controls.Add(this.pictureBox7);
            this.groupBox2.Controls.Add(this.lastIPortLabel);
            this.groupBox2.Controls.Add(this.lastIPortTextBox);
            this.groupBox2.Controls.Add(this.fIPortTextBox);
            this.groupBox2.Controls.Add(this.fPortLabel);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(16, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(849, 105);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.Text = "network.grp2.title";
            // 
            // pictureBox8
            // 
            iconResourceHandle3.File = "help3.png";
            this.pictureBox8.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle3));
            this.pictureBox8.Location = new System.Drawing.Point(356, 78);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(22, 17);
            this.pictureBox8.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox8.TabIndex = 4;
            this.pictureBox8.Tag = "network.ports.grp2.LastPortIButton";
            this.pictureBox8.Text = "network.ports.grp2.LastPortIButton";
            this.toolTip1.SetToolTip(this.pictureBox8, "sds");
            // 
            // pictureBox7
            // 
            iconResourceHandle4.File = "help3.png";
            this.pictureBox7.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle4));
            this.pictureBox7.Location = new System.Drawing.Point(356, 55);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(22, 17);
            this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.Text = "network.ports.grp2.FirstPortIButton";
            this.toolTip1.SetToolTip(this.pictureBox7, "network.ports.grp2.FirstPortIButton");
            // 
            // lastIPortLabel
            // 
            this.lastIPortLabel.Location = new System.Drawing.Point(27, 81);
            this.lastIPortLabel.Name = "lastIPortLabel";
            this.lastIPortLabel.Size = new System.Drawing.Size(238, 15);
            this.lastIPortLabel.TabIndex = 0;
            this.lastIPortLabel.Text = "network.ports.gr3.lsport";
            // 
            // lastIPortTextBox
            // 
            this.lastIPortTextBox.Location = new System.Drawing.Point(271, 78);
            this.lastIPortTextBox.Name = "lastIPortTextBox";
            this.lastIPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.lastIPortTextBox.TabIndex = 4;
            // 
            // fIPortTextBox
            // 
            this.fIPortTextBox.Location = new System.Drawing.Point(271, 55);
            this.fIPortTextBox.Name = "fIPortTextBox";
            this.fIPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.fIPortTextBox.TabIndex = 3;
            // 
            // fPortLabel
            // 
            this.fPortLabel.Location = new System.Drawing.Point(27, 58);
            this.fPortLabel.Name = "fPortLabel";
            this.fPortLabel.Size = new System.Drawing.Size(238, 15);
            this.fPortLabel.TabIndex = 0;
            this.fPortLabel.Text = "network.ports.gr3.fport";
            // 
            // label5
            // 
            this.label5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(837, 29);
            this.label5.TabIndex = 0;
            this.label5.Text = "network.ports.gr2.hlplabel";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ExttensionNumberIButton);
            this.groupBox1.Controls.Add(this.sipPortTextBox);
            this.groupBox1.Controls.Add(this.sipPortLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(16, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(849, 68);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "network.ports.gr1.text";
            // 
            // ExttensionNumberIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.ExttensionNumberIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle5));
            this.ExttensionNumberIButton.Location = new System.Drawing.Point(356, 41);
            this.ExttensionNumberIButton.Name = "ExttensionNumberIButton";
            this.ExttensionNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.ExttensionNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExttensionNumberIButton.TabIndex = 4;
            this.ExttensionNumberIButton.Text = "network.ports.grp1.SIPPortIButton";
            this.toolTip1.SetToolTip(this.ExttensionNumberIButton, "network.ports.grp1.SIPPortIButton");
            // 
            // sipPortTextBox
            // 
            this.sipPortTextBox.Location = new System.Drawing.Point(271, 41);
            this.sipPortTextBox.Name = "sipPortTextBox";
            this.sipPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.sipPortTextBox.TabIndex = 1;
            // 
            // sipPortLabel
            // 
            this.sipPortLabel.Location = new System.Drawing.Point(27, 44);
            this.sipPortLabel.Name = "sipPortLabel";
            this.sipPortLabel.Size = new System.Drawing.Size(238, 15);
            this.sipPortLabel.TabIndex = 0;
            this.sipPortLabel.Text = "network.ports.gr1.text";
            // 
            // label2
            // 
            this.label2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(837, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "network.ports.gr1.helplabel";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(884, 317);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "network.stun.text";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.turnOffStunPanel);
            this.groupBox4.Controls.Add(this.PortsPanel);
            this.groupBox4.Controls.Add(this.pictureBox15);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.switchStunCheckBox);
            this.groupBox4.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox4.Location = new System.Drawing.Point(16, 13);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(849, 257);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.Text = "network.stun.gr1.text";
            // 
            // turnOffStunPanel
            // 
            this.turnOffStunPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.turnOffStunPanel.Controls.Add(this.pubIpCtcLabel);
            this.turnOffStunPanel.Controls.Add(this.pictureBox3);
            this.turnOffStunPanel.Controls.Add(this.netCardComboBox);
            this.turnOffStunPanel.Controls.Add(this.pubIpCtcTextBox);
            this.turnOffStunPanel.Controls.Add(this.label4);
            this.turnOffStunPanel.Controls.Add(this.pictureBox4);
            this.turnOffStunPanel.Location = new System.Drawing.Point(23, 201);
            this.turnOffStunPanel.Name = "turnOffStunPanel";
            this.turnOffStunPanel.Size = new System.Drawing.Size(482, 52);
            this.turnOffStunPanel.TabIndex = 9;
            // 
            // pubIpCtcLabel
            // 
            this.pubIpCtcLabel.Location = new System.Drawing.Point(3, 5);
            this.pubIpCtcLabel.Name = "pubIpCtcLabel";
            this.pubIpCtcLabel.Size = new System.Drawing.Size(251, 15);
            this.pubIpCtcLabel.TabIndex = 0;
            this.pubIpCtcLabel.Text = "network.stun.gr1.pubipincontact";
            // 
            // pictureBox3
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox3.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle6));
            this.pictureBox3.Location = new System.Drawing.Point(411, 4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "network.stun.gr1.pubipincontactIB";
            this.toolTip1.SetToolTip(this.pictureBox3, "sds");
            // 
            // netCardComboBox
            // 
            this.netCardComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.netCardComboBox.DropDownWidth = 176;
            this.netCardComboBox.Location = new System.Drawing.Point(262, 26);
            this.netCardComboBox.Name = "netCardComboBox";
            this.netCardComboBox.Size = new System.Drawing.Size(143, 21);
            this.netCardComboBox.TabIndex = 11;
            // 
            // pubIpCtcTextBox
            // 
            this.pubIpCtcTextBox.Location = new System.Drawing.Point(262, 3);
            this.pubIpCtcTextBox.Name = "pubIpCtcTextBox";
            this.pubIpCtcTextBox.Size = new System.Drawing.Size(143, 20);
            this.pubIpCtcTextBox.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(250, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "network.stun.gr1.selnetcard";
            // 
            // pictureBox4
            // 
            iconResourceHandle7.File = "help3.png";
            this.pictureBox4.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle7));
            this.pictureBox4.Location = new System.Drawing.Point(411, 26);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "network.stun.gr1.selnetcardIB";
            this.toolTip1.SetToolTip(this.pictureBox4, "sds");
            // 
            // PortsPanel
            // 
            this.PortsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.PortsPanel.Controls.Add(this.port3IButton);
            this.PortsPanel.Controls.Add(this.thirdStunPortLabel);
            this.PortsPanel.Controls.Add(this.thirdStunPortTextBox);
            this.PortsPanel.Controls.Add(this.thirdStunLabel);
            this.PortsPanel.Controls.Add(this.thirdStunAddrTextBox);
            this.PortsPanel.Controls.Add(this.stunServerIP3IButton);
            this.PortsPanel.Controls.Add(this.fStunPortLabel);
            this.PortsPanel.Controls.Add(this.lStunPortTextBox);
            this.PortsPanel.Controls.Add(this.fStunPortTextBox);
            this.PortsPanel.Controls.Add(this.pictureBox14);
            this.PortsPanel.Controls.Add(this.lStunPortLabel);
            this.PortsPanel.Controls.Add(this.pictureBox13);
            this.PortsPanel.Controls.Add(this.pictureBox16);
            this.PortsPanel.Controls.Add(this.pictureBox12);
            this.PortsPanel.Controls.Add(this.pictureBox17);
            this.PortsPanel.Controls.Add(this.pictureBox11);
            this.PortsPanel.Controls.Add(this.defStunAddrLabel);
            this.PortsPanel.Controls.Add(this.defStunAddrTextBox);
            this.PortsPanel.Controls.Add(this.defSecStunAddrTextBox);
            this.PortsPanel.Controls.Add(this.timeOutStunRespLabel);
            this.PortsPanel.Controls.Add(this.defSecStunAddrLabel);
            this.PortsPanel.Controls.Add(this.timeOutStunRespTextBox);
            this.PortsPanel.Controls.Add(this.queryStunLabel);
            this.PortsPanel.Controls.Add(this.queryStunTextBox);
            this.PortsPanel.Location = new System.Drawing.Point(23, 61);
            this.PortsPanel.Name = "PortsPanel";
            this.PortsPanel.Size = new System.Drawing.Size(798, 119);
            this.PortsPanel.TabIndex = 8;
            // 
            // port3IButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.port3IButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle8));
            this.port3IButton.Location = new System.Drawing.Point(591, 49);
            this.port3IButton.Name = "port3IButton";
            this.port3IButton.Size = new System.Drawing.Size(22, 17);
            this.port3IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.port3IButton.TabIndex = 4;
            this.port3IButton.Text = "network.stun.port3IButton";
            this.toolTip1.SetToolTip(this.port3IButton, "sds");
            // 
            // thirdStunPortLabel
            // 
            this.thirdStunPortLabel.Location = new System.Drawing.Point(439, 51);
            this.thirdStunPortLabel.Name = "thirdStunPortLabel";
            this.thirdStunPortLabel.Size = new System.Drawing.Size(61, 15);
            this.thirdStunPortLabel.TabIndex = 0;
            this.thirdStunPortLabel.Text = "network.stun.gr1.portlb";
            this.thirdStunPortLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // thirdStunPortTextBox
            // 
            this.thirdStunPortTextBox.Location = new System.Drawing.Point(506, 49);
            this.thirdStunPortTextBox.Name = "thirdStunPortTextBox";
            this.thirdStunPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.thirdStunPortTextBox.TabIndex = 6;
            // 
            // thirdStunLabel
            // 
            this.thirdStunLabel.Location = new System.Drawing.Point(3, 51);
            this.thirdStunLabel.Name = "thirdStunLabel";
            this.thirdStunLabel.Size = new System.Drawing.Size(254, 15);
            this.thirdStunLabel.TabIndex = 0;
            this.thirdStunLabel.Text = "network.stun.gr1.thirdstunlbl";
            // 
            // thirdStunAddrTextBox
            // 
            this.thirdStunAddrTextBox.Location = new System.Drawing.Point(263, 49);
            this.thirdStunAddrTextBox.Name = "thirdStunAddrTextBox";
            this.thirdStunAddrTextBox.Size = new System.Drawing.Size(142, 20);
            this.thirdStunAddrTextBox.TabIndex = 5;
            // 
            // stunServerIP3IButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.stunServerIP3IButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle9));
            this.stunServerIP3IButton.Location = new System.Drawing.Point(411, 49);
            this.stunServerIP3IButton.Name = "stunServerIP3IButton";
            this.stunServerIP3IButton.Size = new System.Drawing.Size(22, 17);
            this.stunServerIP3IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.stunServerIP3IButton.TabIndex = 4;
            this.stunServerIP3IButton.Text = "network.stun.stunServerIP3IButton";
            this.toolTip1.SetToolTip(this.stunServerIP3IButton, "sds");
            // 
            // fStunPortLabel
            // 
            this.fStunPortLabel.Location = new System.Drawing.Point(439, 6);
            this.fStunPortLabel.Name = "fStunPortLabel";
            this.fStunPortLabel.Size = new System.Drawing.Size(61, 15);
            this.fStunPortLabel.TabIndex = 0;
            this.fStunPortLabel.Text = "network.stun.gr1.portlb";
            this.fStunPortLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lStunPortTextBox
            // 
            this.lStunPortTextBox.Location = new System.Drawing.Point(506, 26);
            this.lStunPortTextBox.Name = "lStunPortTextBox";
            this.lStunPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.lStunPortTextBox.TabIndex = 4;
            // 
            // fStunPortTextBox
            // 
            this.fStunPortTextBox.Location = new System.Drawing.Point(506, 3);
            this.fStunPortTextBox.Name = "fStunPortTextBox";
            this.fStunPortTextBox.Size = new System.Drawing.Size(79, 20);
            this.fStunPortTextBox.TabIndex = 2;
            // 
            // pictureBox14
            // 
            iconResourceHandle10.File = "help3.png";
            this.pictureBox14.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle10));
            this.pictureBox14.Location = new System.Drawing.Point(411, 93);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(22, 17);
            this.pictureBox14.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox14.TabIndex = 4;
            this.pictureBox14.Text = "network.stun.RecheckExternalIButton";
            this.toolTip1.SetToolTip(this.pictureBox14, "sds");
            // 
            // lStunPortLabel
            // 
            this.lStunPortLabel.Location = new System.Drawing.Point(439, 28);
            this.lStunPortLabel.Name = "lStunPortLabel";
            this.lStunPortLabel.Size = new System.Drawing.Size(61, 15);
            this.lStunPortLabel.TabIndex = 0;
            this.lStunPortLabel.Text = "network.stun.gr1.portlb";
            this.lStunPortLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox13
            // 
            iconResourceHandle11.File = "help3.png";
            this.pictureBox13.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle11));
            this.pictureBox13.Location = new System.Drawing.Point(411, 71);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(22, 17);
            this.pictureBox13.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox13.TabIndex = 4;
            this.pictureBox13.Text = "network.stun.TimeoutIButton";
            this.toolTip1.SetToolTip(this.pictureBox13, "sds");
            // 
            // pictureBox16
            // 
            iconResourceHandle12.File = "help3.png";
            this.pictureBox16.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle12));
            this.pictureBox16.Location = new System.Drawing.Point(591, 26);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(22, 17);
            this.pictureBox16.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox16.TabIndex = 4;
            this.pictureBox16.Text = "network.stun.port2IButton";
            this.toolTip1.SetToolTip(this.pictureBox16, "sds");
            // 
            // pictureBox12
            // 
            iconResourceHandle13.File = "help3.png";
            this.pictureBox12.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle13));
            this.pictureBox12.Location = new System.Drawing.Point(411, 25);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(22, 17);
            this.pictureBox12.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox12.TabIndex = 4;
            this.pictureBox12.Text = "network.stun.stunServerIP2IButton";
            this.toolTip1.SetToolTip(this.pictureBox12, "sds");
            // 
            // pictureBox17
            // 
            iconResourceHandle14.File = "help3.png";
            this.pictureBox17.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle14));
            this.pictureBox17.Location = new System.Drawing.Point(591, 3);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(22, 17);
            this.pictureBox17.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox17.TabIndex = 4;
            this.pictureBox17.Text = "network.stun.port1IButton";
            this.toolTip1.SetToolTip(this.pictureBox17, "sds");
            // 
            // pictureBox11
            // 
            iconResourceHandle15.File = "help3.png";
            this.pictureBox11.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle15));
            this.pictureBox11.Location = new System.Drawing.Point(411, 3);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(22, 17);
            this.pictureBox11.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox11.TabIndex = 4;
            this.pictureBox11.Text = "network.stun.stunServerIPIbutton";
            this.toolTip1.SetToolTip(this.pictureBox11, "sds");
            // 
            // defStunAddrLabel
            // 
            this.defStunAddrLabel.Location = new System.Drawing.Point(3, 6);
            this.defStunAddrLabel.Name = "defStunAddrLabel";
            this.defStunAddrLabel.Size = new System.Drawing.Size(254, 15);
            this.defStunAddrLabel.TabIndex = 0;
            this.defStunAddrLabel.Text = "network.stun.gr1.fstunlb";
            // 
            // defStunAddrTextBox
            // 
            this.defStunAddrTextBox.Location = new System.Drawing.Point(263, 3);
            this.defStunAddrTextBox.Name = "defStunAddrTextBox";
            this.defStunAddrTextBox.Size = new System.Drawing.Size(142, 20);
            this.defStunAddrTextBox.TabIndex = 1;
            // 
            // defSecStunAddrTextBox
            // 
            this.defSecStunAddrTextBox.Location = new System.Drawing.Point(263, 26);
            this.defSecStunAddrTextBox.Name = "defSecStunAddrTextBox";
            this.defSecStunAddrTextBox.Size = new System.Drawing.Size(142, 20);
            this.defSecStunAddrTextBox.TabIndex = 3;
            // 
            // timeOutStunRespLabel
            // 
            this.timeOutStunRespLabel.Location = new System.Drawing.Point(3, 74);
            this.timeOutStunRespLabel.Name = "timeOutStunRespLabel";
            this.timeOutStunRespLabel.Size = new System.Drawing.Size(254, 15);
            this.timeOutStunRespLabel.TabIndex = 0;
            this.timeOutStunRespLabel.Text = "network.stun.gr1.tmoutlb";
            // 
            // defSecStunAddrLabel
            // 
            this.defSecStunAddrLabel.Location = new System.Drawing.Point(3, 28);
            this.defSecStunAddrLabel.Name = "defSecStunAddrLabel";
            this.defSecStunAddrLabel.Size = new System.Drawing.Size(254, 15);
            this.defSecStunAddrLabel.TabIndex = 0;
            this.defSecStunAddrLabel.Text = "network.stun.gr1.secstunlb";
            // 
            // timeOutStunRespTextBox
            // 
            this.timeOutStunRespTextBox.Location = new System.Drawing.Point(263, 72);
            this.timeOutStunRespTextBox.Name = "timeOutStunRespTextBox";
            this.timeOutStunRespTextBox.Size = new System.Drawing.Size(142, 20);
            this.timeOutStunRespTextBox.TabIndex = 7;
            // 
            // queryStunLabel
            // 
            this.queryStunLabel.Location = new System.Drawing.Point(3, 96);
            this.queryStunLabel.Name = "queryStunLabel";
            this.queryStunLabel.Size = new System.Drawing.Size(254, 15);
            this.queryStunLabel.TabIndex = 0;
            this.queryStunLabel.Text = "network.stun.gr1.rechecklb";
            // 
            // queryStunTextBox
            // 
            this.queryStunTextBox.Location = new System.Drawing.Point(263, 95);
            this.queryStunTextBox.Name = "queryStunTextBox";
            this.queryStunTextBox.Size = new System.Drawing.Size(142, 20);
            this.queryStunTextBox.TabIndex = 8;
            // 
            // pictureBox15
            // 
            iconResourceHandle16.File = "help3.png";
            this.pictureBox15.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle16));
            this.pictureBox15.Location = new System.Drawing.Point(307, 181);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(22, 17);
            this.pictureBox15.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox15.TabIndex = 4;
            this.pictureBox15.Text = "network.stun.TurnoffSTUNIbutton";
            this.toolTip1.SetToolTip(this.pictureBox15, "sds");
            // 
            // label12
            // 
            this.label12.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label12.Location = new System.Drawing.Point(6, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(825, 36);
            this.label12.TabIndex = 0;
            this.label12.Text = "network.stun.gr1.helplb";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 183);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(254, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "network.stun.gr1.trnoflb";
            // 
            // switchStunCheckBox
            // 
            this.switchStunCheckBox.Checked = false;
            this.switchStunCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.switchStunCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.switchStunCheckBox.Location = new System.Drawing.Point(286, 182);
            this.switchStunCheckBox.Name = "switchStunCheckBox";
            this.switchStunCheckBox.Size = new System.Drawing.Size(15, 16);
            this.switchStunCheckBox.TabIndex = 9;
            this.switchStunCheckBox.ThreeState = false;
            this.switchStunCheckBox.CheckedChanged += new System.EventHandler(this.switchStunCheckBox_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(884, 317);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "network.frwallopt.text";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.allowlbIButton);
            this.groupBox5.Controls.Add(this.allowNonSeqCheckBox);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox5.Location = new System.Drawing.Point(16, 13);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(849, 78);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.Text = "network.ports.gr1.text";
            // 
            // allowlbIButton
            // 
            iconResourceHandle17.File = "help3.png";
            this.allowlbIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle17));
            this.allowlbIButton.Location = new System.Drawing.Point(290, 54);
            this.allowlbIButton.Name = "allowlbIButton";
            this.allowlbIButton.Size = new System.Drawing.Size(22, 17);
            this.allowlbIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.allowlbIButton.TabIndex = 2;
            this.allowlbIButton.Text = "network.frwallopt.gr1.allowlbIButton";
            // 
            // allowNonSeqCheckBox
            // 
            this.allowNonSeqCheckBox.Checked = false;
            this.allowNonSeqCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.allowNonSeqCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.allowNonSeqCheckBox.Location = new System.Drawing.Point(271, 53);
            this.allowNonSeqCheckBox.Name = "allowNonSeqCheckBox";
            this.allowNonSeqCheckBox.Size = new System.Drawing.Size(17, 18);
            this.allowNonSeqCheckBox.TabIndex = 1;
            this.allowNonSeqCheckBox.ThreeState = false;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(27, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(238, 15);
            this.label17.TabIndex = 0;
            this.label17.Text = "network.frwallopt.gr1.allowlb";
            // 
            // label18
            // 
            this.label18.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label18.Location = new System.Drawing.Point(8, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(823, 34);
            this.label18.TabIndex = 0;
            this.label18.Text = "network.frwallopt.gr1.helplb";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox6);
            this.tabPage4.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(884, 317);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "network.tunnel.text";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.showPassButton);
            this.groupBox6.Controls.Add(this.locIPComboBox);
            this.groupBox6.Controls.Add(this.lisPortLabel);
            this.groupBox6.Controls.Add(this.lisPortTextBox);
            this.groupBox6.Controls.Add(this.pictureBox2);
            this.groupBox6.Controls.Add(this.label21);
            this.groupBox6.Controls.Add(this.pictureBox1);
            this.groupBox6.Controls.Add(this.pictureBox18);
            this.groupBox6.Controls.Add(this.tunnelPassTextBox);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox6.Location = new System.Drawing.Point(16, 13);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(849, 130);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.Text = "network.tunnel.gr1.text";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(448, 52);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 8;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // locIPComboBox
            // 
            this.locIPComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.locIPComboBox.DropDownWidth = 143;
            this.locIPComboBox.Location = new System.Drawing.Point(271, 77);
            this.locIPComboBox.Name = "locIPComboBox";
            this.locIPComboBox.Size = new System.Drawing.Size(143, 21);
            this.locIPComboBox.TabIndex = 2;
            this.locIPComboBox.SelectedIndexChanged += new System.EventHandler(this.locIPComboBox_SelectedIndexChanged);
            // 
            // lisPortLabel
            // 
            this.lisPortLabel.Location = new System.Drawing.Point(27, 100);
            this.lisPortLabel.Name = "lisPortLabel";
            this.lisPortLabel.Size = new System.Drawing.Size(238, 15);
            this.lisPortLabel.TabIndex = 0;
            this.lisPortLabel.Text = "network.tunnel.gr1.tnlistenport";
            // 
            // lisPortTextBox
            // 
            this.lisPortTextBox.Location = new System.Drawing.Point(271, 101);
            this.lisPortTextBox.Name = "lisPortTextBox";
            this.lisPortTextBox.Size = new System.Drawing.Size(143, 20);
            this.lisPortTextBox.TabIndex = 3;
            // 
            // pictureBox2
            // 
            iconResourceHandle18.File = "help3.png";
            this.pictureBox2.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle18));
            this.pictureBox2.Location = new System.Drawing.Point(420, 101);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "network.tunnel.tunlocportIButton";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(27, 77);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(238, 15);
            this.label21.TabIndex = 0;
            this.label21.Text = "network.tunnel.gr1.tnlocip";
            // 
            // pictureBox1
            // 
            iconResourceHandle19.File = "help3.png";
            this.pictureBox1.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle19));
            this.pictureBox1.Location = new System.Drawing.Point(420, 77);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "network.tunnel.IPIButton";
            // 
            // pictureBox18
            // 
            iconResourceHandle20.File = "help3.png";
            this.pictureBox18.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle20));
            this.pictureBox18.Location = new System.Drawing.Point(420, 54);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new System.Drawing.Size(22, 17);
            this.pictureBox18.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox18.TabIndex = 4;
            this.pictureBox18.Text = "network.tunnel.passwordIButton";
            // 
            // tunnelPassTextBox
            // 
            this.tunnelPassTextBox.Location = new System.Drawing.Point(271, 54);
            this.tunnelPassTextBox.Name = "tunnelPassTextBox";
            this.tunnelPassTextBox.PasswordChar = '*';
            this.tunnelPassTextBox.Size = new System.Drawing.Size(143, 20);
            this.tunnelPassTextBox.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(27, 54);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(238, 15);
            this.label19.TabIndex = 0;
            this.label19.Text = "network.tunnel.gr1.tnpass";
            // 
            // label20
            // 
            this.label20.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label20.Location = new System.Drawing.Point(6, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(837, 30);
            this.label20.TabIndex = 0;
            this.label20.Text = "network.tunnel.gr1.helplb";
            // 
            // publicIPTabPage
            // 
            this.publicIPTabPage.Controls.Add(this.publicIpGroupBox);
            this.publicIPTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.publicIPTabPage.Location = new System.Drawing.Point(4, 22);
            this.publicIPTabPage.Name = "publicIPTabPage";
            this.publicIPTabPage.Size = new System.Drawing.Size(884, 317);
            this.publicIPTabPage.TabIndex = 4;
            this.publicIPTabPage.Text = "network.publicip.title";
            // 
            // publicIpGroupBox
            // 
            this.publicIpGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.publicIpGroupBox.Controls.Add(this.ipIButton);
            this.publicIpGroupBox.Controls.Add(this.ipTextBox);
            this.publicIpGroupBox.Controls.Add(this.ipLabel);
            this.publicIpGroupBox.Controls.Add(this.hlpLabel);
            this.publicIpGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.publicIpGroupBox.Location = new System.Drawing.Point(16, 13);
            this.publicIpGroupBox.Name = "publicIpGroupBox";
            this.publicIpGroupBox.Size = new System.Drawing.Size(849, 76);
            this.publicIpGroupBox.TabIndex = 0;
            this.publicIpGroupBox.Text = "network.publicip.grpname";
            // 
            // ipIButton
            // 
            iconResourceHandle21.File = "help3.png";
            this.ipIButton.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle21));
            this.ipIButton.Location = new System.Drawing.Point(397, 50);
            this.ipIButton.Name = "ipIButton";
            this.ipIButton.Size = new System.Drawing.Size(22, 17);
            this.ipIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ipIButton.TabIndex = 4;
            this.ipIButton.Text = "network.publicip.ipIButton";
            // 
            // ipTextBox
            // 
            this.ipTextBox.Location = new System.Drawing.Point(248, 50);
            this.ipTextBox.Name = "ipTextBox";
            this.ipTextBox.Size = new System.Drawing.Size(143, 20);
            this.ipTextBox.TabIndex = 2;
            // 
            // ipLabel
            // 
            this.ipLabel.Location = new System.Drawing.Point(27, 53);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(215, 15);
            this.ipLabel.TabIndex = 1;
            this.ipLabel.Text = "network.publicip.iplbl";
            // 
            // hlpLabel
            // 
            this.hlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.hlpLabel.Location = new System.Drawing.Point(6, 18);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(837, 30);
            this.hlpLabel.TabIndex = 0;
            this.hlpLabel.Text = "network.publicip.hlplbl";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(86, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 20;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(167, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButon
            // 
            this.applyButon.Location = new System.Drawing.Point(248, 5);
            this.applyButon.Name = "applyButon";
            this.applyButon.Size = new System.Drawing.Size(75, 23);
            this.applyButon.TabIndex = 22;
            this.applyButon.Text = "appbtn";
            this.applyButon.Click += new System.EventHandler(this.applyButon_Click);
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label22.Location = new System.Drawing.Point(27, 6);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(866, 15);
            this.label22.TabIndex = 0;
            this.label22.Text = "network.title";
            // 
            // phonePictureBox
            // 
            iconResourceHandle22.File = "Network.png";
            this.phonePictureBox.Image = ((Gizmox.WebGUI.Common.Resources.ResourceHandle)(iconResourceHandle22));
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.applyButon);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Location = new System.Drawing.Point(563, 391);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(330, 32);
            this.panel1.TabIndex = 40;
            // 
            // NetworkSettings
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.tabControl);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(902, 427);
            this.Text = "network.stun.gr1.portlb";
            this.ResumeLayout(false);

		}
		#endregion

		#region Non Designer
		private ComboBox locIPComboBox;
		private Label lisPortLabel;
		private TextBox lisPortTextBox;
		private PictureBox pictureBox2;
		private Label label21;
		private PictureBox pictureBox1;
		private Label label4;
		private PictureBox pictureBox4;
		private Label pubIpCtcLabel;
        private TextBox pubIpCtcTextBox;
        private PictureBox pictureBox3;
		private ComboBox netCardComboBox;
        private Panel turnOffStunPanel;
		private Panel PortsPanel;
		private PictureBox allowlbIButton;
        private PictureBox port3IButton;
		private Label thirdStunPortLabel;
        private TextBox thirdStunPortTextBox;
		private Label thirdStunLabel;
        private TextBox thirdStunAddrTextBox;
        private PictureBox stunServerIP3IButton;
        private TabPage publicIPTabPage;
        private GroupBox publicIpGroupBox;
		private TextBox ipTextBox;
		private Label ipLabel;
        private Label hlpLabel;
        private PictureBox ipIButton;
        private Button showPassButton;
		#endregion
	}
}
