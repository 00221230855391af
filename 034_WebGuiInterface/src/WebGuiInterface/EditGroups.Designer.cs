namespace WebGuiInterface {
    partial class EditGroups {
        private System.ComponentModel.IContainer components = null;
        private Gizmox.WebGUI.Forms.Button addExtButton;
        private Gizmox.WebGUI.Forms.Button remExtButton;
        private WebGuiInterface.user_controls.SortableListBox extListBox;
        private WebGuiInterface.user_controls.SortableListBox membListBox;
        private Gizmox.WebGUI.Forms.Label label8;
        private Gizmox.WebGUI.Forms.Label label7;
        private Gizmox.WebGUI.Forms.PictureBox NameIButton;
        private Gizmox.WebGUI.Forms.TextBox nameTextBox;
        private Gizmox.WebGUI.Forms.Label nameLabel;
        private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
        private Gizmox.WebGUI.Forms.Label helpTitlePageLabel;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.ComboBox extGroupComboBox;
        private Gizmox.WebGUI.Forms.Button delButton;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.TabControl tabControl1;
        private Gizmox.WebGUI.Forms.TabPage tabPage1;
        private Gizmox.WebGUI.Forms.TabPage tabPage2;
        private Gizmox.WebGUI.Forms.GroupBox adminRightsGroupBox;
        private Gizmox.WebGUI.Forms.Label adminExtTextLabel;
        private Gizmox.WebGUI.Forms.CheckBox perfOperCheckBox;
        private Gizmox.WebGUI.Forms.Label perfOperLabel;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox17;
        private Gizmox.WebGUI.Forms.GroupBox userRightsGroupBox;
        private Gizmox.WebGUI.Forms.CheckBox seeAllQueuesCheckBox;
        private Gizmox.WebGUI.Forms.Label seeAllQueuesLabel;
        private Gizmox.WebGUI.Forms.CheckBox seePresenceCheckBox;
        private Gizmox.WebGUI.Forms.Label label5;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox2;
        private Gizmox.WebGUI.Forms.PictureBox seeAllQueuesIButton;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox4;
        private Gizmox.WebGUI.Forms.Label perfOpUserLabel;
        private Gizmox.WebGUI.Forms.CheckBox perfOpUserCheckBox;
        private Gizmox.WebGUI.Forms.Button selExtButton;
        private Gizmox.WebGUI.Forms.Label adminExtLabel;
        private Gizmox.WebGUI.Forms.GroupBox groupBox4;
        private Gizmox.WebGUI.Forms.PictureBox bargeInAdminIButton;
        private Gizmox.WebGUI.Forms.Label bargeInAdminLabel;
        private Gizmox.WebGUI.Forms.CheckBox bargeInAdminCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox bargeInUserCheckBox;
        private Gizmox.WebGUI.Forms.Label bargeInUserLabel;
        private Gizmox.WebGUI.Forms.PictureBox callBargeInUserIButton;
        private Gizmox.WebGUI.Forms.Panel adminCanDoOperationsPanel;
        private Gizmox.WebGUI.Forms.PictureBox canListenAdminIButton;
        private Gizmox.WebGUI.Forms.Label canListenAdminLabel;
        private Gizmox.WebGUI.Forms.CheckBox canListenAdminCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox canWhisperAdminCheckBox;
        private Gizmox.WebGUI.Forms.Label canWhisperAdminLabel;
        private Gizmox.WebGUI.Forms.PictureBox canWhisperAdminIButton;
        private Gizmox.WebGUI.Forms.Panel userCanDoOperationsPanel;
        private Gizmox.WebGUI.Forms.PictureBox canListenUsrIButton;
        private Gizmox.WebGUI.Forms.Label canListenUsrLabel;
        private Gizmox.WebGUI.Forms.CheckBox canListenUserCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox canWisperUserCheckBox;
        private Gizmox.WebGUI.Forms.Label canWisperUsrLabel;
        private Gizmox.WebGUI.Forms.PictureBox canWisperUsrIButton;
        private Gizmox.WebGUI.Forms.Panel canLoginQUserPanel;
        private Gizmox.WebGUI.Forms.PictureBox canloginQUserIButton;
        private Gizmox.WebGUI.Forms.Label canLoginQUserLabel;
        private Gizmox.WebGUI.Forms.CheckBox canLoginQUserCheckBox;
        private Gizmox.WebGUI.Forms.Panel canLoginQAdminPanel;
        private Gizmox.WebGUI.Forms.PictureBox canloginQAdminIButton;
        private Gizmox.WebGUI.Forms.Label canLoginQAdminLabel;
        private Gizmox.WebGUI.Forms.CheckBox canLoginQAdminCheckBox;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle6 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle7 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle8 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle9 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle10 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle11 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle12 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle13 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            global::Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle14 = new global::Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.addExtButton = new Gizmox.WebGUI.Forms.Button();
            this.remExtButton = new Gizmox.WebGUI.Forms.Button();
            this.extListBox = new WebGuiInterface.user_controls.SortableListBox();
            this.membListBox = new WebGuiInterface.user_controls.SortableListBox();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.label7 = new Gizmox.WebGUI.Forms.Label();
            this.NameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.nameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameLabel = new Gizmox.WebGUI.Forms.Label();
            this.delButton = new Gizmox.WebGUI.Forms.Button();
            this.extGroupComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.helpTitlePageLabel = new Gizmox.WebGUI.Forms.Label();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.tabControl1 = new Gizmox.WebGUI.Forms.TabControl();
            this.tabPage1 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox4 = new Gizmox.WebGUI.Forms.GroupBox();
            this.tabPage2 = new Gizmox.WebGUI.Forms.TabPage();
            this.userRightsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.canLoginQUserPanel = new Gizmox.WebGUI.Forms.Panel();
            this.canloginQUserIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.canLoginQUserLabel = new Gizmox.WebGUI.Forms.Label();
            this.canLoginQUserCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.userCanDoOperationsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.canListenUsrIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.canListenUsrLabel = new Gizmox.WebGUI.Forms.Label();
            this.canListenUserCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.canWisperUserCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.canWisperUsrLabel = new Gizmox.WebGUI.Forms.Label();
            this.canWisperUsrIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.bargeInUserCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.bargeInUserLabel = new Gizmox.WebGUI.Forms.Label();
            this.callBargeInUserIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.seeAllQueuesCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.seeAllQueuesLabel = new Gizmox.WebGUI.Forms.Label();
            this.seePresenceCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.seeAllQueuesIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.perfOpUserLabel = new Gizmox.WebGUI.Forms.Label();
            this.perfOpUserCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.adminRightsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.canLoginQAdminPanel = new Gizmox.WebGUI.Forms.Panel();
            this.canloginQAdminIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.canLoginQAdminLabel = new Gizmox.WebGUI.Forms.Label();
            this.canLoginQAdminCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.adminCanDoOperationsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.canListenAdminIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.canListenAdminLabel = new Gizmox.WebGUI.Forms.Label();
            this.canListenAdminCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.canWhisperAdminCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.canWhisperAdminLabel = new Gizmox.WebGUI.Forms.Label();
            this.canWhisperAdminIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.bargeInAdminIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.bargeInAdminLabel = new Gizmox.WebGUI.Forms.Label();
            this.bargeInAdminCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.adminExtTextLabel = new Gizmox.WebGUI.Forms.Label();
            this.adminExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.selExtButton = new Gizmox.WebGUI.Forms.Button();
            this.perfOperCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.perfOperLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox17 = new Gizmox.WebGUI.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // addExtButton
            // 
            this.addExtButton.Location = new System.Drawing.Point(263, 165);
            this.addExtButton.Name = "addExtButton";
            this.addExtButton.Size = new System.Drawing.Size(75, 23);
            this.addExtButton.TabIndex = 2;
            this.addExtButton.Text = "editGrp.memb.grp.add";
            this.addExtButton.Click += new System.EventHandler(this.addExtButton_Click);
            // 
            // remExtButton
            // 
            this.remExtButton.Location = new System.Drawing.Point(263, 194);
            this.remExtButton.Name = "remExtButton";
            this.remExtButton.Size = new System.Drawing.Size(75, 23);
            this.remExtButton.TabIndex = 2;
            this.remExtButton.Text = "editGrp.memb.grp.rem";
            this.remExtButton.Click += new System.EventHandler(this.remExtButton_Click);
            // 
            // extListBox
            // 
            this.extListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extListBox.Location = new System.Drawing.Point(11, 73);
            this.extListBox.Name = "extListBox";
            this.extListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.extListBox.Size = new System.Drawing.Size(225, 238);
            this.extListBox.TabIndex = 4;
            this.extListBox.Click += new System.EventHandler(this.extListBox_Click);
            // 
            // membListBox
            // 
            this.membListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.membListBox.Location = new System.Drawing.Point(366, 73);
            this.membListBox.Name = "membListBox";
            this.membListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.membListBox.Size = new System.Drawing.Size(225, 238);
            this.membListBox.TabIndex = 7;
            this.membListBox.Click += new System.EventHandler(this.membListBox_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(366, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(225, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "queue.gb3.membtn";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(313, 18);
            this.label7.TabIndex = 1;
            this.label7.Text = "editGrp.grp.exts";
            // 
            // NameIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.NameIButton.Image = iconResourceHandle1;
            this.NameIButton.Location = new System.Drawing.Point(421, 23);
            this.NameIButton.Name = "NameIButton";
            this.NameIButton.Size = new System.Drawing.Size(22, 17);
            this.NameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.NameIButton.TabIndex = 4;
            this.NameIButton.Text = "editGrp.nameIB";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(190, 22);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(225, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(11, 25);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(173, 16);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "editGrp.memb.grp.grpname";
            // 
            // delButton
            // 
            this.delButton.Enabled = false;
            this.delButton.Location = new System.Drawing.Point(449, 20);
            this.delButton.Name = "delButton";
            this.delButton.Size = new System.Drawing.Size(97, 23);
            this.delButton.TabIndex = 3;
            this.delButton.Text = "editGrp.delbtn";
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // extGroupComboBox
            // 
            this.extGroupComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extGroupComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extGroupComboBox.Location = new System.Drawing.Point(190, 22);
            this.extGroupComboBox.Name = "extGroupComboBox";
            this.extGroupComboBox.Size = new System.Drawing.Size(225, 21);
            this.extGroupComboBox.TabIndex = 8;
            this.extGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.extGroupComboBox_SelectedIndexChanged);
            // 
            // phonePictureBox
            // 
            iconResourceHandle2.File = "Call_Queue-16x16.png";
            this.phonePictureBox.Image = iconResourceHandle2;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // helpTitlePageLabel
            // 
            this.helpTitlePageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.helpTitlePageLabel.Location = new System.Drawing.Point(27, 5);
            this.helpTitlePageLabel.Name = "helpTitlePageLabel";
            this.helpTitlePageLabel.Size = new System.Drawing.Size(625, 17);
            this.helpTitlePageLabel.TabIndex = 1;
            this.helpTitlePageLabel.Text = "editGrp.title";
            // 
            // panel1
            // 
            this.panel1.Anchor = global::Gizmox.WebGUI.Forms.AnchorStyles.Top | global::Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Location = new System.Drawing.Point(588, 444);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 31);
            this.panel1.TabIndex = 9;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(9, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(90, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(171, 5);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 12;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((global::Gizmox.WebGUI.Forms.AnchorStyles)((global::Gizmox.WebGUI.Forms.AnchorStyles.Top | global::Gizmox.WebGUI.Forms.AnchorStyles.Left | global::Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(5, 27);
            this.tabControl1.Multiline = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(832, 411);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(824, 346);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "editGrp.gentab";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = global::Gizmox.WebGUI.Forms.AnchorStyles.Top | global::Gizmox.WebGUI.Forms.AnchorStyles.Left | global::Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.delButton);
            this.groupBox4.Controls.Add(this.extGroupComboBox);
            this.groupBox4.Controls.Add(this.membListBox);
            this.groupBox4.Controls.Add(this.nameTextBox);
            this.groupBox4.Controls.Add(this.extListBox);
            this.groupBox4.Controls.Add(this.nameLabel);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.NameIButton);
            this.groupBox4.Controls.Add(this.remExtButton);
            this.groupBox4.Controls.Add(this.addExtButton);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox4.Location = new System.Drawing.Point(16, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(784, 321);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.Text = "editGrp.title";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userRightsGroupBox);
            this.tabPage2.Controls.Add(this.adminRightsGroupBox);
            this.tabPage2.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(824, 380);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "editGrp.rightstab";
            // 
            // userRightsGroupBox
            // 
            this.userRightsGroupBox.Anchor = global::Gizmox.WebGUI.Forms.AnchorStyles.Top | global::Gizmox.WebGUI.Forms.AnchorStyles.Left | global::Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.userRightsGroupBox.Controls.Add(this.canLoginQUserPanel);
            this.userRightsGroupBox.Controls.Add(this.userCanDoOperationsPanel);
            this.userRightsGroupBox.Controls.Add(this.bargeInUserCheckBox);
            this.userRightsGroupBox.Controls.Add(this.bargeInUserLabel);
            this.userRightsGroupBox.Controls.Add(this.callBargeInUserIButton);
            this.userRightsGroupBox.Controls.Add(this.seeAllQueuesCheckBox);
            this.userRightsGroupBox.Controls.Add(this.seeAllQueuesLabel);
            this.userRightsGroupBox.Controls.Add(this.seePresenceCheckBox);
            this.userRightsGroupBox.Controls.Add(this.label5);
            this.userRightsGroupBox.Controls.Add(this.pictureBox2);
            this.userRightsGroupBox.Controls.Add(this.seeAllQueuesIButton);
            this.userRightsGroupBox.Controls.Add(this.pictureBox4);
            this.userRightsGroupBox.Controls.Add(this.perfOpUserLabel);
            this.userRightsGroupBox.Controls.Add(this.perfOpUserCheckBox);
            this.userRightsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.userRightsGroupBox.Location = new System.Drawing.Point(16, 179);
            this.userRightsGroupBox.Name = "userRightsGroupBox";
            this.userRightsGroupBox.Size = new System.Drawing.Size(784, 197);
            this.userRightsGroupBox.TabIndex = 4;
            this.userRightsGroupBox.Text = "editGrp.rightstab.user.title";
            // 
            // canLoginQUserPanel
            // 
            this.canLoginQUserPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.canLoginQUserPanel.Controls.Add(this.canloginQUserIButton);
            this.canLoginQUserPanel.Controls.Add(this.canLoginQUserLabel);
            this.canLoginQUserPanel.Controls.Add(this.canLoginQUserCheckBox);
            this.canLoginQUserPanel.Location = new System.Drawing.Point(4, 169);
            this.canLoginQUserPanel.Name = "canLoginQUserPanel";
            this.canLoginQUserPanel.Size = new System.Drawing.Size(550, 24);
            this.canLoginQUserPanel.TabIndex = 8;
            // 
            // canloginQUserIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.canloginQUserIButton.Image = iconResourceHandle3;
            this.canloginQUserIButton.Location = new System.Drawing.Point(473, 3);
            this.canloginQUserIButton.Name = "canloginQUserIButton";
            this.canloginQUserIButton.Size = new System.Drawing.Size(22, 17);
            this.canloginQUserIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canloginQUserIButton.TabIndex = 4;
            this.canloginQUserIButton.Text = "editGrp.rightstab.user.canloginIButton";
            // 
            // canLoginQUserLabel
            // 
            this.canLoginQUserLabel.Location = new System.Drawing.Point(2, 5);
            this.canLoginQUserLabel.Name = "canLoginQUserLabel";
            this.canLoginQUserLabel.Size = new System.Drawing.Size(437, 15);
            this.canLoginQUserLabel.TabIndex = 0;
            this.canLoginQUserLabel.Text = "editGrp.rightstab.user.canlogin";
            // 
            // canLoginQUserCheckBox
            // 
            this.canLoginQUserCheckBox.Checked = false;
            this.canLoginQUserCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canLoginQUserCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canLoginQUserCheckBox.Location = new System.Drawing.Point(447, 4);
            this.canLoginQUserCheckBox.Name = "canLoginQUserCheckBox";
            this.canLoginQUserCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canLoginQUserCheckBox.TabIndex = 2;
            this.canLoginQUserCheckBox.ThreeState = false;
            // 
            // userCanDoOperationsPanel
            // 
            this.userCanDoOperationsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.userCanDoOperationsPanel.Controls.Add(this.canListenUsrIButton);
            this.userCanDoOperationsPanel.Controls.Add(this.canListenUsrLabel);
            this.userCanDoOperationsPanel.Controls.Add(this.canListenUserCheckBox);
            this.userCanDoOperationsPanel.Controls.Add(this.canWisperUserCheckBox);
            this.userCanDoOperationsPanel.Controls.Add(this.canWisperUsrLabel);
            this.userCanDoOperationsPanel.Controls.Add(this.canWisperUsrIButton);
            this.userCanDoOperationsPanel.Location = new System.Drawing.Point(4, 122);
            this.userCanDoOperationsPanel.Name = "userCanDoOperationsPanel";
            this.userCanDoOperationsPanel.Size = new System.Drawing.Size(550, 48);
            this.userCanDoOperationsPanel.TabIndex = 8;
            // 
            // canListenUsrIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.canListenUsrIButton.Image = iconResourceHandle4;
            this.canListenUsrIButton.Location = new System.Drawing.Point(473, 3);
            this.canListenUsrIButton.Name = "canListenUsrIButton";
            this.canListenUsrIButton.Size = new System.Drawing.Size(22, 17);
            this.canListenUsrIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canListenUsrIButton.TabIndex = 4;
            this.canListenUsrIButton.Text = "editGrp.rightstab.admin.listenIB";
            // 
            // canListenUsrLabel
            // 
            this.canListenUsrLabel.Location = new System.Drawing.Point(2, 5);
            this.canListenUsrLabel.Name = "canListenUsrLabel";
            this.canListenUsrLabel.Size = new System.Drawing.Size(439, 15);
            this.canListenUsrLabel.TabIndex = 0;
            this.canListenUsrLabel.Text = "editGrp.rightstab.admin.canlisten";
            // 
            // canListenUserCheckBox
            // 
            this.canListenUserCheckBox.Checked = false;
            this.canListenUserCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canListenUserCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canListenUserCheckBox.Location = new System.Drawing.Point(447, 4);
            this.canListenUserCheckBox.Name = "canListenUserCheckBox";
            this.canListenUserCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canListenUserCheckBox.TabIndex = 2;
            this.canListenUserCheckBox.ThreeState = false;
            // 
            // canWisperUserCheckBox
            // 
            this.canWisperUserCheckBox.Checked = false;
            this.canWisperUserCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canWisperUserCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canWisperUserCheckBox.Location = new System.Drawing.Point(447, 29);
            this.canWisperUserCheckBox.Name = "canWisperUserCheckBox";
            this.canWisperUserCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canWisperUserCheckBox.TabIndex = 3;
            this.canWisperUserCheckBox.ThreeState = false;
            // 
            // canWisperUsrLabel
            // 
            this.canWisperUsrLabel.Location = new System.Drawing.Point(2, 30);
            this.canWisperUsrLabel.Name = "canWisperUsrLabel";
            this.canWisperUsrLabel.Size = new System.Drawing.Size(435, 15);
            this.canWisperUsrLabel.TabIndex = 0;
            this.canWisperUsrLabel.Text = "editGrp.rightstab.admin.canwhisper";
            // 
            // canWisperUsrIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.canWisperUsrIButton.Image = iconResourceHandle5;
            this.canWisperUsrIButton.Location = new System.Drawing.Point(473, 27);
            this.canWisperUsrIButton.Name = "canWisperUsrIButton";
            this.canWisperUsrIButton.Size = new System.Drawing.Size(22, 17);
            this.canWisperUsrIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canWisperUsrIButton.TabIndex = 4;
            this.canWisperUsrIButton.Text = "editGrp.rightstab.admin.whisperIB";
            // 
            // bargeInUserCheckBox
            // 
            this.bargeInUserCheckBox.Checked = false;
            this.bargeInUserCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.bargeInUserCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.bargeInUserCheckBox.Location = new System.Drawing.Point(451, 101);
            this.bargeInUserCheckBox.Name = "bargeInUserCheckBox";
            this.bargeInUserCheckBox.Size = new System.Drawing.Size(15, 16);
            this.bargeInUserCheckBox.TabIndex = 8;
            this.bargeInUserCheckBox.ThreeState = false;
            // 
            // bargeInUserLabel
            // 
            this.bargeInUserLabel.Location = new System.Drawing.Point(6, 100);
            this.bargeInUserLabel.Name = "bargeInUserLabel";
            this.bargeInUserLabel.Size = new System.Drawing.Size(437, 15);
            this.bargeInUserLabel.TabIndex = 0;
            this.bargeInUserLabel.Text = "editGrp.rightstab.user.callbargein";
            // 
            // callBargeInUserIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.callBargeInUserIButton.Image = iconResourceHandle6;
            this.callBargeInUserIButton.Location = new System.Drawing.Point(477, 99);
            this.callBargeInUserIButton.Name = "callBargeInUserIButton";
            this.callBargeInUserIButton.Size = new System.Drawing.Size(22, 17);
            this.callBargeInUserIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callBargeInUserIButton.TabIndex = 4;
            this.callBargeInUserIButton.Text = "editGrp.rightstab.user.callbargeinIButton";
            // 
            // seeAllQueuesCheckBox
            // 
            this.seeAllQueuesCheckBox.Checked = false;
            this.seeAllQueuesCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.seeAllQueuesCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.seeAllQueuesCheckBox.Location = new System.Drawing.Point(451, 51);
            this.seeAllQueuesCheckBox.Name = "seeAllQueuesCheckBox";
            this.seeAllQueuesCheckBox.Size = new System.Drawing.Size(15, 16);
            this.seeAllQueuesCheckBox.TabIndex = 6;
            this.seeAllQueuesCheckBox.ThreeState = false;
            // 
            // seeAllQueuesLabel
            // 
            this.seeAllQueuesLabel.Location = new System.Drawing.Point(6, 50);
            this.seeAllQueuesLabel.Name = "seeAllQueuesLabel";
            this.seeAllQueuesLabel.Size = new System.Drawing.Size(437, 15);
            this.seeAllQueuesLabel.TabIndex = 0;
            this.seeAllQueuesLabel.Text = "editGrp.rightstab.user.seeallqueues";
            // 
            // seePresenceCheckBox
            // 
            this.seePresenceCheckBox.Checked = false;
            this.seePresenceCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.seePresenceCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.seePresenceCheckBox.Location = new System.Drawing.Point(451, 26);
            this.seePresenceCheckBox.Name = "seePresenceCheckBox";
            this.seePresenceCheckBox.Size = new System.Drawing.Size(15, 16);
            this.seePresenceCheckBox.TabIndex = 5;
            this.seePresenceCheckBox.ThreeState = false;
            this.seePresenceCheckBox.CheckedChanged += new System.EventHandler(this.seePresenceCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(437, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "editGrp.rightstab.user.presdetail";
            // 
            // pictureBox2
            // 
            iconResourceHandle7.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle7;
            this.pictureBox2.Location = new System.Drawing.Point(477, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "editGrp.rightstab.user.presdetailIB";
            // 
            // seeAllQueuesIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.seeAllQueuesIButton.Image = iconResourceHandle8;
            this.seeAllQueuesIButton.Location = new System.Drawing.Point(477, 50);
            this.seeAllQueuesIButton.Name = "seeAllQueuesIButton";
            this.seeAllQueuesIButton.Size = new System.Drawing.Size(22, 17);
            this.seeAllQueuesIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.seeAllQueuesIButton.TabIndex = 4;
            this.seeAllQueuesIButton.Text = "editGrp.rightstab.user.seeallqueuesIB";
            // 
            // pictureBox4
            // 
            iconResourceHandle9.File = "help3.png";
            this.pictureBox4.Image = iconResourceHandle9;
            this.pictureBox4.Location = new System.Drawing.Point(477, 75);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "editGrp.rightstab.user.peropIB";
            // 
            // perfOpUserLabel
            // 
            this.perfOpUserLabel.Location = new System.Drawing.Point(6, 75);
            this.perfOpUserLabel.Name = "perfOpUserLabel";
            this.perfOpUserLabel.Size = new System.Drawing.Size(437, 15);
            this.perfOpUserLabel.TabIndex = 0;
            this.perfOpUserLabel.Text = "editGrp.rightstab.user.perop";
            // 
            // perfOpUserCheckBox
            // 
            this.perfOpUserCheckBox.Checked = false;
            this.perfOpUserCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.perfOpUserCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.perfOpUserCheckBox.Location = new System.Drawing.Point(451, 76);
            this.perfOpUserCheckBox.Name = "perfOpUserCheckBox";
            this.perfOpUserCheckBox.Size = new System.Drawing.Size(15, 16);
            this.perfOpUserCheckBox.TabIndex = 7;
            this.perfOpUserCheckBox.ThreeState = false;
            this.perfOpUserCheckBox.CheckedChanged += new System.EventHandler(this.perfOpUserCheckBox_CheckedChanged);
            // 
            // adminRightsGroupBox
            // 
            this.adminRightsGroupBox.Anchor = global::Gizmox.WebGUI.Forms.AnchorStyles.Top | global::Gizmox.WebGUI.Forms.AnchorStyles.Left | global::Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.adminRightsGroupBox.Controls.Add(this.canLoginQAdminPanel);
            this.adminRightsGroupBox.Controls.Add(this.adminCanDoOperationsPanel);
            this.adminRightsGroupBox.Controls.Add(this.bargeInAdminIButton);
            this.adminRightsGroupBox.Controls.Add(this.bargeInAdminLabel);
            this.adminRightsGroupBox.Controls.Add(this.bargeInAdminCheckBox);
            this.adminRightsGroupBox.Controls.Add(this.adminExtTextLabel);
            this.adminRightsGroupBox.Controls.Add(this.adminExtLabel);
            this.adminRightsGroupBox.Controls.Add(this.selExtButton);
            this.adminRightsGroupBox.Controls.Add(this.perfOperCheckBox);
            this.adminRightsGroupBox.Controls.Add(this.perfOperLabel);
            this.adminRightsGroupBox.Controls.Add(this.pictureBox17);
            this.adminRightsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.adminRightsGroupBox.Location = new System.Drawing.Point(16, 5);
            this.adminRightsGroupBox.Name = "adminRightsGroupBox";
            this.adminRightsGroupBox.Size = new System.Drawing.Size(784, 168);
            this.adminRightsGroupBox.TabIndex = 0;
            this.adminRightsGroupBox.Text = "editGrp.rightstab.admin.title";
            // 
            // canLoginQAdminPanel
            // 
            this.canLoginQAdminPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.canLoginQAdminPanel.Controls.Add(this.canloginQAdminIButton);
            this.canLoginQAdminPanel.Controls.Add(this.canLoginQAdminLabel);
            this.canLoginQAdminPanel.Controls.Add(this.canLoginQAdminCheckBox);
            this.canLoginQAdminPanel.Location = new System.Drawing.Point(4, 140);
            this.canLoginQAdminPanel.Name = "canLoginQAdminPanel";
            this.canLoginQAdminPanel.Size = new System.Drawing.Size(550, 24);
            this.canLoginQAdminPanel.TabIndex = 8;
            // 
            // canloginQAdminIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.canloginQAdminIButton.Image = iconResourceHandle10;
            this.canloginQAdminIButton.Location = new System.Drawing.Point(473, 3);
            this.canloginQAdminIButton.Name = "canloginQAdminIButton";
            this.canloginQAdminIButton.Size = new System.Drawing.Size(22, 17);
            this.canloginQAdminIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canloginQAdminIButton.TabIndex = 4;
            this.canloginQAdminIButton.Text = "editGrp.rightstab.admin.canloginIButton";
            // 
            // canLoginQAdminLabel
            // 
            this.canLoginQAdminLabel.Location = new System.Drawing.Point(2, 5);
            this.canLoginQAdminLabel.Name = "canLoginQAdminLabel";
            this.canLoginQAdminLabel.Size = new System.Drawing.Size(437, 15);
            this.canLoginQAdminLabel.TabIndex = 0;
            this.canLoginQAdminLabel.Text = "editGrp.rightstab.admin.canlogin";
            // 
            // canLoginQAdminCheckBox
            // 
            this.canLoginQAdminCheckBox.Checked = false;
            this.canLoginQAdminCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canLoginQAdminCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canLoginQAdminCheckBox.Location = new System.Drawing.Point(447, 4);
            this.canLoginQAdminCheckBox.Name = "canLoginQAdminCheckBox";
            this.canLoginQAdminCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canLoginQAdminCheckBox.TabIndex = 2;
            this.canLoginQAdminCheckBox.ThreeState = false;
            // 
            // adminCanDoOperationsPanel
            // 
            this.adminCanDoOperationsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.adminCanDoOperationsPanel.Controls.Add(this.canListenAdminIButton);
            this.adminCanDoOperationsPanel.Controls.Add(this.canListenAdminLabel);
            this.adminCanDoOperationsPanel.Controls.Add(this.canListenAdminCheckBox);
            this.adminCanDoOperationsPanel.Controls.Add(this.canWhisperAdminCheckBox);
            this.adminCanDoOperationsPanel.Controls.Add(this.canWhisperAdminLabel);
            this.adminCanDoOperationsPanel.Controls.Add(this.canWhisperAdminIButton);
            this.adminCanDoOperationsPanel.Location = new System.Drawing.Point(4, 93);
            this.adminCanDoOperationsPanel.Name = "adminCanDoOperationsPanel";
            this.adminCanDoOperationsPanel.Size = new System.Drawing.Size(550, 48);
            this.adminCanDoOperationsPanel.TabIndex = 8;
            // 
            // canListenAdminIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.canListenAdminIButton.Image = iconResourceHandle11;
            this.canListenAdminIButton.Location = new System.Drawing.Point(473, 3);
            this.canListenAdminIButton.Name = "canListenAdminIButton";
            this.canListenAdminIButton.Size = new System.Drawing.Size(22, 17);
            this.canListenAdminIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canListenAdminIButton.TabIndex = 4;
            this.canListenAdminIButton.Text = "editGrp.rightstab.admin.listenIB";
            // 
            // canListenAdminLabel
            // 
            this.canListenAdminLabel.Location = new System.Drawing.Point(2, 5);
            this.canListenAdminLabel.Name = "canListenAdminLabel";
            this.canListenAdminLabel.Size = new System.Drawing.Size(437, 15);
            this.canListenAdminLabel.TabIndex = 0;
            this.canListenAdminLabel.Text = "editGrp.rightstab.admin.canlisten";
            // 
            // canListenAdminCheckBox
            // 
            this.canListenAdminCheckBox.Checked = false;
            this.canListenAdminCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canListenAdminCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canListenAdminCheckBox.Location = new System.Drawing.Point(447, 4);
            this.canListenAdminCheckBox.Name = "canListenAdminCheckBox";
            this.canListenAdminCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canListenAdminCheckBox.TabIndex = 2;
            this.canListenAdminCheckBox.ThreeState = false;
            // 
            // canWhisperAdminCheckBox
            // 
            this.canWhisperAdminCheckBox.Checked = false;
            this.canWhisperAdminCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.canWhisperAdminCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.canWhisperAdminCheckBox.Location = new System.Drawing.Point(447, 29);
            this.canWhisperAdminCheckBox.Name = "canWhisperAdminCheckBox";
            this.canWhisperAdminCheckBox.Size = new System.Drawing.Size(15, 16);
            this.canWhisperAdminCheckBox.TabIndex = 3;
            this.canWhisperAdminCheckBox.ThreeState = false;
            // 
            // canWhisperAdminLabel
            // 
            this.canWhisperAdminLabel.Location = new System.Drawing.Point(2, 30);
            this.canWhisperAdminLabel.Name = "canWhisperAdminLabel";
            this.canWhisperAdminLabel.Size = new System.Drawing.Size(435, 15);
            this.canWhisperAdminLabel.TabIndex = 0;
            this.canWhisperAdminLabel.Text = "editGrp.rightstab.admin.canwhisper";
            // 
            // canWhisperAdminIButton
            // 
            iconResourceHandle12.File = "help3.png";
            this.canWhisperAdminIButton.Image = iconResourceHandle12;
            this.canWhisperAdminIButton.Location = new System.Drawing.Point(473, 27);
            this.canWhisperAdminIButton.Name = "canWhisperAdminIButton";
            this.canWhisperAdminIButton.Size = new System.Drawing.Size(22, 17);
            this.canWhisperAdminIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.canWhisperAdminIButton.TabIndex = 4;
            this.canWhisperAdminIButton.Text = "editGrp.rightstab.admin.whisperIB";
            // 
            // bargeInAdminIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.bargeInAdminIButton.Image = iconResourceHandle13;
            this.bargeInAdminIButton.Location = new System.Drawing.Point(477, 72);
            this.bargeInAdminIButton.Name = "bargeInAdminIButton";
            this.bargeInAdminIButton.Size = new System.Drawing.Size(22, 17);
            this.bargeInAdminIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.bargeInAdminIButton.TabIndex = 4;
            this.bargeInAdminIButton.Text = "editGrp.rightstab.admin.callbargeinIButton";
            // 
            // bargeInAdminLabel
            // 
            this.bargeInAdminLabel.Location = new System.Drawing.Point(6, 75);
            this.bargeInAdminLabel.Name = "bargeInAdminLabel";
            this.bargeInAdminLabel.Size = new System.Drawing.Size(437, 15);
            this.bargeInAdminLabel.TabIndex = 0;
            this.bargeInAdminLabel.Text = "editGrp.rightstab.admin.callbargein";
            // 
            // bargeInAdminCheckBox
            // 
            this.bargeInAdminCheckBox.Checked = false;
            this.bargeInAdminCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.bargeInAdminCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.bargeInAdminCheckBox.Location = new System.Drawing.Point(451, 74);
            this.bargeInAdminCheckBox.Name = "bargeInAdminCheckBox";
            this.bargeInAdminCheckBox.Size = new System.Drawing.Size(15, 16);
            this.bargeInAdminCheckBox.TabIndex = 3;
            this.bargeInAdminCheckBox.ThreeState = false;
            // 
            // adminExtTextLabel
            // 
            this.adminExtTextLabel.Location = new System.Drawing.Point(6, 24);
            this.adminExtTextLabel.Name = "adminExtTextLabel";
            this.adminExtTextLabel.Size = new System.Drawing.Size(139, 13);
            this.adminExtTextLabel.TabIndex = 0;
            this.adminExtTextLabel.Text = "editGrp.rightstab.admin.adminext";
            // 
            // adminExtLabel
            // 
            this.adminExtLabel.Location = new System.Drawing.Point(151, 24);
            this.adminExtLabel.Name = "adminExtLabel";
            this.adminExtLabel.Size = new System.Drawing.Size(290, 13);
            this.adminExtLabel.TabIndex = 7;
            this.adminExtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // selExtButton
            // 
            this.selExtButton.Location = new System.Drawing.Point(449, 19);
            this.selExtButton.Name = "selExtButton";
            this.selExtButton.Size = new System.Drawing.Size(107, 23);
            this.selExtButton.TabIndex = 1;
            this.selExtButton.Text = "editGrp.rightstab.admin.selext";
            this.selExtButton.Click += new System.EventHandler(this.selExtButton_Click);
            // 
            // perfOperCheckBox
            // 
            this.perfOperCheckBox.Checked = false;
            this.perfOperCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.perfOperCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.perfOperCheckBox.Location = new System.Drawing.Point(451, 49);
            this.perfOperCheckBox.Name = "perfOperCheckBox";
            this.perfOperCheckBox.Size = new System.Drawing.Size(15, 16);
            this.perfOperCheckBox.TabIndex = 2;
            this.perfOperCheckBox.ThreeState = false;
            this.perfOperCheckBox.CheckedChanged += new System.EventHandler(this.perfOperCheckBox_CheckedChanged);
            // 
            // perfOperLabel
            // 
            this.perfOperLabel.Location = new System.Drawing.Point(6, 50);
            this.perfOperLabel.Name = "perfOperLabel";
            this.perfOperLabel.Size = new System.Drawing.Size(437, 15);
            this.perfOperLabel.TabIndex = 0;
            this.perfOperLabel.Text = "editGrp.rightstab.admin.perfop";
            // 
            // pictureBox17
            // 
            iconResourceHandle14.File = "help3.png";
            this.pictureBox17.Image = iconResourceHandle14;
            this.pictureBox17.Location = new System.Drawing.Point(477, 48);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(22, 17);
            this.pictureBox17.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox17.TabIndex = 4;
            this.pictureBox17.Text = "editGrp.rightstab.admin.perfopIB";
            // 
            // EditGroups
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.helpTitlePageLabel);
            this.Controls.Add(this.phonePictureBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(852, 486);
            this.Text = "EditGroups";
            this.ResumeLayout(false);
        }
    }
}
