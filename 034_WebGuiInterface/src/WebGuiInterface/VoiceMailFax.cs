/*
 * Builds a settings panel with three tabs: mail server login, a voice menu extension plus fax
 * delivery settings, and mail-server integration for voice mail. OK and Cancel buttons sit beneath
 * the tabs. The constructor creates every control through InitializeComponent.
 */
using System;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface 
{
    public class VoiceMailFax : BaseControl
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private GroupBox groupBox7;
        private CheckBox notifyUserCheckBox;
        private Label label24;
        private Label label22;
        private TextBox userSmtpTextBox;
        private TextBox passSmtpTextBox;
        private Label label21;
        private Label label18;
        private TextBox replyAddrTextBox;
        private TextBox voiceMailTextBox;
        private Label label19;
        private Label label20;
        private PictureBox pictureBox1;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox8;
        private PictureBox pictureBox2;
        private Label label27;
        private TextBox authPassTextBox;
        private TextBox deliveryAddrTextBox;
        private Label label28;
        private Label label29;
        private TextBox authIDTextBox;
        private TextBox faxExtTextBox;
        private Label label30;
        private Label label31;
        private GroupBox groupBox9;
        private PictureBox pictureBox5;
        private CheckBox useExchangeCheckBox;
        private Label label25;
        private Label exchSipPortLabel;
        private TextBox portExchamgeTextBox;
        private TextBox hostExchangeTextBox;
        private Label label35;
        private Label label36;
        private TextBox menuExtNoTextBox;
        private Label specialVoiceMenuLabel;

        public VoiceMailFax()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components is released only on an explicit dispose, while base.Dispose runs in both
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended until every control is configured, so it is not recomputed per
        /// property. Labels sit at x 6 and inputs at x 287, with matching y offsets pairing each
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            IconResourceHandle helpIcon1 = new IconResourceHandle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoiceMailFax));
            IconResourceHandle helpIcon2 = new IconResourceHandle();
            IconResourceHandle helpIcon3 = new IconResourceHandle();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.groupBox7 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.notifyUserCheckBox = new CheckBox();
            this.label24 = new Label();
            this.label22 = new Label();
            this.userSmtpTextBox = new TextBox();
            this.passSmtpTextBox = new TextBox();
            this.label21 = new Label();
            this.label18 = new Label();
            this.replyAddrTextBox = new TextBox();
            this.voiceMailTextBox = new TextBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.tabPage3 = new TabPage();
            this.menuExtNoTextBox = new TextBox();
            this.specialVoiceMenuLabel = new Label();
            this.groupBox8 = new GroupBox();
            this.pictureBox2 = new PictureBox();
            this.label27 = new Label();
            this.authPassTextBox = new TextBox();
            this.deliveryAddrTextBox = new TextBox();
            this.label28 = new Label();
            this.label29 = new Label();
            this.authIDTextBox = new TextBox();
            this.faxExtTextBox = new TextBox();
            this.label30 = new Label();
            this.label31 = new Label();
            this.tabPage4 = new TabPage();
            this.groupBox9 = new GroupBox();
            this.pictureBox5 = new PictureBox();
            this.useExchangeCheckBox = new CheckBox();
            this.label25 = new Label();
            this.exchSipPortLabel = new Label();
            this.portExchamgeTextBox = new TextBox();
            this.hostExchangeTextBox = new TextBox();
            this.label35 = new Label();
            this.label36 = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(3, 46);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(911, 459);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(903, 433);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Mail Server";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pictureBox1);
            this.groupBox7.Controls.Add(this.notifyUserCheckBox);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.userSmtpTextBox);
            this.groupBox7.Controls.Add(this.passSmtpTextBox);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.replyAddrTextBox);
            this.groupBox7.Controls.Add(this.voiceMailTextBox);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.FlatStyle = FlatStyle.Flat;
            this.groupBox7.Location = new System.Drawing.Point(9, 16);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(870, 163);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.Text = "Mail Server";
            // 
            // pictureBox1
            // 
            helpIcon1.File = "help.png";
            this.pictureBox1.Image = helpIcon1;
            this.pictureBox1.Location = new System.Drawing.Point(6, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 29);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 0;
            // 
            // notifyUserCheckBox
            // 
            this.notifyUserCheckBox.Checked = false;
            this.notifyUserCheckBox.CheckState = CheckState.Unchecked;
            this.notifyUserCheckBox.FlatStyle = FlatStyle.Standard;
            this.notifyUserCheckBox.Location = new System.Drawing.Point(287, 143);
            this.notifyUserCheckBox.Name = "notifyUserCheckBox";
            this.notifyUserCheckBox.Size = new System.Drawing.Size(15, 18);
            this.notifyUserCheckBox.TabIndex = 2;
            this.notifyUserCheckBox.ThreeState = false;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(6, 143);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(275, 15);
            this.label24.TabIndex = 0;
            this.label24.Text = "Notify User When Extension is Added";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 98);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(275, 15);
            this.label22.TabIndex = 0;
            this.label22.Text = "User name for SMTP server";
            // 
            // userSmtpTextBox
            // 
            this.userSmtpTextBox.Location = new System.Drawing.Point(287, 95);
            this.userSmtpTextBox.Name = "userSmtpTextBox";
            this.userSmtpTextBox.Size = new System.Drawing.Size(185, 20);
            this.userSmtpTextBox.TabIndex = 1;
            // 
            // passSmtpTextBox
            // 
            this.passSmtpTextBox.Location = new System.Drawing.Point(287, 118);
            this.passSmtpTextBox.Name = "passSmtpTextBox";
            this.passSmtpTextBox.PasswordChar = '*';
            this.passSmtpTextBox.Size = new System.Drawing.Size(185, 20);
            this.passSmtpTextBox.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 121);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(275, 15);
            this.label21.TabIndex = 0;
            this.label21.Text = "Password for accessing SMTP server";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 75);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(275, 15);
            this.label18.TabIndex = 0;
            this.label18.Text = "Reply Address";
            // 
            // replyAddrTextBox
            // 
            this.replyAddrTextBox.Location = new System.Drawing.Point(287, 72);
            this.replyAddrTextBox.Name = "replyAddrTextBox";
            this.replyAddrTextBox.Size = new System.Drawing.Size(185, 20);
            this.replyAddrTextBox.TabIndex = 1;
            // 
            // voiceMailTextBox
            // 
            this.voiceMailTextBox.Location = new System.Drawing.Point(287, 49);
            this.voiceMailTextBox.Name = "voiceMailTextBox";
            this.voiceMailTextBox.Size = new System.Drawing.Size(185, 20);
            this.voiceMailTextBox.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(6, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(275, 15);
            this.label19.TabIndex = 0;
            this.label19.Text = "Mail Server ";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(45, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(819, 29);
            this.label20.TabIndex = 0;
            this.label20.Text = resources.GetString("label20.Text");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.menuExtNoTextBox);
            this.tabPage3.Controls.Add(this.specialVoiceMenuLabel);
            this.tabPage3.Controls.Add(this.groupBox8);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(903, 433);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Voice, Mail & Fax";
            // 
            // menuExtNoTextBox
            // 
            this.menuExtNoTextBox.Location = new System.Drawing.Point(287, 9);
            this.menuExtNoTextBox.Name = "menuExtNoTextBox";
            this.menuExtNoTextBox.Size = new System.Drawing.Size(185, 20);
            this.menuExtNoTextBox.TabIndex = 1;
            // 
            // specialVoiceMenuLabel
            // 
            this.specialVoiceMenuLabel.Location = new System.Drawing.Point(6, 12);
            this.specialVoiceMenuLabel.Name = "specialVoiceMenuLabel";
            this.specialVoiceMenuLabel.Size = new System.Drawing.Size(275, 15);
            this.specialVoiceMenuLabel.TabIndex = 0;
            this.specialVoiceMenuLabel.Text = "Special Voice Menu Extension Number";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pictureBox2);
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.authPassTextBox);
            this.groupBox8.Controls.Add(this.deliveryAddrTextBox);
            this.groupBox8.Controls.Add(this.label28);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.authIDTextBox);
            this.groupBox8.Controls.Add(this.faxExtTextBox);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.FlatStyle = FlatStyle.Flat;
            this.groupBox8.Location = new System.Drawing.Point(9, 35);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(870, 145);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.Text = "FAX Delivery Settings";
            // 
            // pictureBox2
            // 
            helpIcon2.File = "help.png";
            this.pictureBox2.Image = helpIcon2;
            this.pictureBox2.Location = new System.Drawing.Point(6, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(33, 29);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 0;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(6, 96);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(275, 15);
            this.label27.TabIndex = 0;
            this.label27.Text = "FAX Authentication Password";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new System.Drawing.Point(287, 93);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(185, 20);
            this.authPassTextBox.TabIndex = 1;
            // 
            // deliveryAddrTextBox
            // 
            this.deliveryAddrTextBox.Location = new System.Drawing.Point(287, 116);
            this.deliveryAddrTextBox.Name = "deliveryAddrTextBox";
            this.deliveryAddrTextBox.Size = new System.Drawing.Size(185, 20);
            this.deliveryAddrTextBox.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(6, 119);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(275, 15);
            this.label28.TabIndex = 0;
            this.label28.Text = "FAx Default Delivery Address";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(6, 73);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(275, 15);
            this.label29.TabIndex = 0;
            this.label29.Text = "FAX Authentication ID";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new System.Drawing.Point(287, 70);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new System.Drawing.Size(185, 20);
            this.authIDTextBox.TabIndex = 1;
            // 
            // faxExtTextBox
            // 
            this.faxExtTextBox.Location = new System.Drawing.Point(287, 47);
            this.faxExtTextBox.Name = "faxExtTextBox";
            this.faxExtTextBox.Size = new System.Drawing.Size(185, 20);
            this.faxExtTextBox.TabIndex = 1;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(6, 50);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(275, 15);
            this.label30.TabIndex = 0;
            this.label30.Text = "Special Fax Extension Number";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(45, 16);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(819, 17);
            this.label31.TabIndex = 0;
            this.label31.Tag = "";
            this.label31.Text = "These settings will be used for FAX delivery settings.";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(903, 433);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "Exchange 2007";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.pictureBox5);
            this.groupBox9.Controls.Add(this.useExchangeCheckBox);
            this.groupBox9.Controls.Add(this.label25);
            this.groupBox9.Controls.Add(this.exchSipPortLabel);
            this.groupBox9.Controls.Add(this.portExchamgeTextBox);
            this.groupBox9.Controls.Add(this.hostExchangeTextBox);
            this.groupBox9.Controls.Add(this.label35);
            this.groupBox9.Controls.Add(this.label36);
            this.groupBox9.FlatStyle = FlatStyle.Flat;
            this.groupBox9.Location = new System.Drawing.Point(9, 16);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(870, 134);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.Text = "Microsoft Exchange 2007 Integration";
            // 
            // pictureBox5
            // 
            helpIcon3.File = "help.png";
            this.pictureBox5.Image = helpIcon3;
            this.pictureBox5.Location = new System.Drawing.Point(9, 19);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(33, 29);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 0;
            // 
            // useExchangeCheckBox
            // 
            this.useExchangeCheckBox.Checked = false;
            this.useExchangeCheckBox.CheckState = CheckState.Unchecked;
            this.useExchangeCheckBox.FlatStyle = FlatStyle.Standard;
            this.useExchangeCheckBox.Location = new System.Drawing.Point(287, 55);
            this.useExchangeCheckBox.Name = "useExchangeCheckBox";
            this.useExchangeCheckBox.Size = new System.Drawing.Size(15, 18);
            this.useExchangeCheckBox.TabIndex = 2;
            this.useExchangeCheckBox.ThreeState = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(6, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(275, 15);
            this.label25.TabIndex = 0;
            this.label25.Text = "Use Exchange 2007 for Voice Mail.";
            // 
            // exchSipPortLabel
            // 
            this.exchSipPortLabel.Location = new System.Drawing.Point(6, 99);
            this.exchSipPortLabel.Name = "exchSipPortLabel";
            this.exchSipPortLabel.Size = new System.Drawing.Size(275, 15);
            this.exchSipPortLabel.TabIndex = 0;
            this.exchSipPortLabel.Text = "Microsoft Exchange 2007 SIP Port";
            // 
            // portExchamgeTextBox
            // 
            this.portExchamgeTextBox.Location = new System.Drawing.Point(287, 96);
            this.portExchamgeTextBox.Name = "portExchamgeTextBox";
            this.portExchamgeTextBox.Size = new System.Drawing.Size(185, 20);
            this.portExchamgeTextBox.TabIndex = 1;
            // 
            // hostExchangeTextBox
            // 
            this.hostExchangeTextBox.Location = new System.Drawing.Point(287, 73);
            this.hostExchangeTextBox.Name = "hostExchangeTextBox";
            this.hostExchangeTextBox.Size = new System.Drawing.Size(185, 20);
            this.hostExchangeTextBox.TabIndex = 1;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(6, 76);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(275, 15);
            this.label35.TabIndex = 0;
            this.label35.Text = "Microsoft Exchange 2007 Hotname or IP ";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(48, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(715, 16);
            this.label36.TabIndex = 0;
            this.label36.Text = "You can configure Orbitel Phone System to use Exchage Server 2007 Unifies Messaging as your voice mail server.";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(303, 511);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(384, 511);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // VoiceMailFax
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl1);
            this.Size = new System.Drawing.Size(917, 553);
            this.Text = "VoiceMailFax";
            this.ResumeLayout(false);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }
    }
}
