#pragma warning disable 1591

namespace WebGuiInterface
{
    partial class AddExceptionRule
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

        #region Windows Form Designer generated code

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
            this.callsFromCallerLabel = new Gizmox.WebGUI.Forms.Label();
            this.receivedDuringLabel = new Gizmox.WebGUI.Forms.Label();
            this.callsFromCallerTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.hoursComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.forwardToLabel = new Gizmox.WebGUI.Forms.Label();
            this.voiceMailRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.externalNoRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.drQueueRingGrRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.endCallRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMailComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extensionComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.externalNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.drQueueRingGrComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.reboundCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.specificHoursButton = new Gizmox.WebGUI.Forms.Button();
            this.callsfromcallerIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.drqueueringIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.externalnoIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.voicemailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // callsFromCallerLabel
            // 
            this.callsFromCallerLabel.Location = new System.Drawing.Point(9, 26);
            this.callsFromCallerLabel.Name = "callsFromCallerLabel";
            this.callsFromCallerLabel.Size = new System.Drawing.Size(181, 16);
            this.callsFromCallerLabel.TabIndex = 0;
            this.callsFromCallerLabel.Text = "editext.addexc.callsfromcaller";
            // 
            // receivedDuringLabel
            // 
            this.receivedDuringLabel.Location = new System.Drawing.Point(9, 46);
            this.receivedDuringLabel.Name = "receivedDuringLabel";
            this.receivedDuringLabel.Size = new System.Drawing.Size(181, 16);
            this.receivedDuringLabel.TabIndex = 1;
            this.receivedDuringLabel.Text = "editext.addexc.receivedduring";
            // 
            // callsFromCallerTextBox
            // 
            this.callsFromCallerTextBox.Location = new System.Drawing.Point(196, 19);
            this.callsFromCallerTextBox.Name = "callsFromCallerTextBox";
            this.callsFromCallerTextBox.Size = new System.Drawing.Size(170, 20);
            this.callsFromCallerTextBox.TabIndex = 2;
            // 
            // hoursComboBox
            // 
            this.hoursComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Inset;
            this.hoursComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.hoursComboBox.DropDownWidth = 230;
            this.hoursComboBox.FormattingEnabled = true;
            this.hoursComboBox.Location = new System.Drawing.Point(196, 42);
            this.hoursComboBox.Name = "hoursComboBox";
            this.hoursComboBox.Size = new System.Drawing.Size(170, 20);
            this.hoursComboBox.TabIndex = 3;
            this.hoursComboBox.SelectedIndexChanged += new System.EventHandler(this.hoursComboBox_SelectedIndexChanged);
            // 
            // forwardToLabel
            // 
            this.forwardToLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.forwardToLabel.Location = new System.Drawing.Point(9, 79);
            this.forwardToLabel.Name = "forwardToLabel";
            this.forwardToLabel.Size = new System.Drawing.Size(222, 16);
            this.forwardToLabel.TabIndex = 4;
            this.forwardToLabel.Text = "editext.addexc.forwardto";
            // 
            // voiceMailRadioButton
            // 
            this.voiceMailRadioButton.Location = new System.Drawing.Point(10, 130);
            this.voiceMailRadioButton.Name = "voiceMailRadioButton";
            this.voiceMailRadioButton.Size = new System.Drawing.Size(326, 16);
            this.voiceMailRadioButton.TabIndex = 5;
            this.voiceMailRadioButton.Text = "editext.addexc.voicemail";            
            this.voiceMailRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailRadioButton_CheckedChanged);
            // 
            // extensionRadioButton
            // 
            this.extensionRadioButton.Location = new System.Drawing.Point(10, 152);
            this.extensionRadioButton.Name = "extensionRadioButton";
            this.extensionRadioButton.Size = new System.Drawing.Size(326, 16);
            this.extensionRadioButton.TabIndex = 7;
            this.extensionRadioButton.Text = "editext.addexc.extension";
            this.extensionRadioButton.CheckedChanged += new System.EventHandler(this.extensionRadioButton_CheckedChanged);
            // 
            // externalNoRadioButton
            // 
            this.externalNoRadioButton.Location = new System.Drawing.Point(10, 197);
            this.externalNoRadioButton.Name = "externalNoRadioButton";
            this.externalNoRadioButton.Size = new System.Drawing.Size(326, 16);
            this.externalNoRadioButton.TabIndex = 9;
            this.externalNoRadioButton.Text = "editext.addexc.externalno";
            this.externalNoRadioButton.CheckedChanged += new System.EventHandler(this.externalNoRadioButton_CheckedChanged);
            // 
            // drQueueRingGrRadioButton
            // 
            this.drQueueRingGrRadioButton.Location = new System.Drawing.Point(10, 173);
            this.drQueueRingGrRadioButton.Name = "drQueueRingGrRadioButton";
            this.drQueueRingGrRadioButton.Size = new System.Drawing.Size(326, 18);
            this.drQueueRingGrRadioButton.TabIndex = 13;
            this.drQueueRingGrRadioButton.Text = "editext.addexc.drqueuering";
            this.drQueueRingGrRadioButton.CheckedChanged += new System.EventHandler(this.drQueueRingGrRadioButton_CheckedChanged);
            // 
            // endCallRadioButton
            // 
            this.endCallRadioButton.Location = new System.Drawing.Point(10, 108);
            this.endCallRadioButton.Name = "endCallRadioButton";
            this.endCallRadioButton.Size = new System.Drawing.Size(326, 16);
            this.endCallRadioButton.TabIndex = 15;
            this.endCallRadioButton.Text = "editext.addexc.endcall";
            this.endCallRadioButton.CheckedChanged += new System.EventHandler(this.endCallRadioButton_CheckedChanged);
            // 
            // voiceMailComboBox
            // 
            this.voiceMailComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Inset;
            this.voiceMailComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMailComboBox.Location = new System.Drawing.Point(342, 125);
            this.voiceMailComboBox.Name = "voiceMailComboBox";
            this.voiceMailComboBox.Size = new System.Drawing.Size(170, 20);
            this.voiceMailComboBox.TabIndex = 6;
            this.voiceMailComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extensionComboBox
            // 
            this.extensionComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Inset;
            this.extensionComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionComboBox.DropDownWidth = 170;
            this.extensionComboBox.Location = new System.Drawing.Point(342, 149);
            this.extensionComboBox.Name = "extensionComboBox";
            this.extensionComboBox.Size = new System.Drawing.Size(170, 20);
            this.extensionComboBox.TabIndex = 8;
            this.extensionComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // externalNoTextBox
            // 
            this.externalNoTextBox.Location = new System.Drawing.Point(342, 197);
            this.externalNoTextBox.Name = "externalNoTextBox";
            this.externalNoTextBox.Size = new System.Drawing.Size(170, 20);
            this.externalNoTextBox.TabIndex = 10;
            this.externalNoTextBox.Click += new System.EventHandler(this.externalNoTextBox_Click);
            // 
            // drQueueRingGrComboBox
            // 
            this.drQueueRingGrComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Inset;
            this.drQueueRingGrComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.drQueueRingGrComboBox.Location = new System.Drawing.Point(342, 173);
            this.drQueueRingGrComboBox.Name = "drQueueRingGrComboBox";
            this.drQueueRingGrComboBox.Size = new System.Drawing.Size(170, 20);
            this.drQueueRingGrComboBox.TabIndex = 14;
            this.drQueueRingGrComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.reboundCheckBox);
            this.groupBox1.Controls.Add(this.specificHoursButton);
            this.groupBox1.Controls.Add(this.callsfromcallerIButton);
            this.groupBox1.Controls.Add(this.drqueueringIButton);
            this.groupBox1.Controls.Add(this.externalnoIButton);
            this.groupBox1.Controls.Add(this.extensionIButton);
            this.groupBox1.Controls.Add(this.voicemailIButton);
            this.groupBox1.Controls.Add(this.callsFromCallerLabel);
            this.groupBox1.Controls.Add(this.drQueueRingGrComboBox);
            this.groupBox1.Controls.Add(this.receivedDuringLabel);
            this.groupBox1.Controls.Add(this.callsFromCallerTextBox);
            this.groupBox1.Controls.Add(this.externalNoTextBox);
            this.groupBox1.Controls.Add(this.hoursComboBox);
            this.groupBox1.Controls.Add(this.extensionComboBox);
            this.groupBox1.Controls.Add(this.forwardToLabel);
            this.groupBox1.Controls.Add(this.voiceMailComboBox);
            this.groupBox1.Controls.Add(this.voiceMailRadioButton);
            this.groupBox1.Controls.Add(this.endCallRadioButton);
            this.groupBox1.Controls.Add(this.extensionRadioButton);
            this.groupBox1.Controls.Add(this.drQueueRingGrRadioButton);
            this.groupBox1.Controls.Add(this.externalNoRadioButton);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 244);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.Text = "editext.addexc.grptitle";
            // 
            // reboundCheckBox
            // 
            this.reboundCheckBox.Checked = false;
            this.reboundCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.reboundCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.reboundCheckBox.Location = new System.Drawing.Point(11, 219);
            this.reboundCheckBox.Name = "reboundCheckBox";
            this.reboundCheckBox.Size = new System.Drawing.Size(501, 21);
            this.reboundCheckBox.TabIndex = 16;
            this.reboundCheckBox.ThreeState = false;
            // 
            // specificHoursButton
            // 
            this.specificHoursButton.Location = new System.Drawing.Point(372, 42);
            this.specificHoursButton.Name = "specificHoursButton";
            this.specificHoursButton.Size = new System.Drawing.Size(182, 23);
            this.specificHoursButton.TabIndex = 4;
            this.specificHoursButton.Text = "editext.fwrules.grp1.setsphlb";
            this.specificHoursButton.Click += new System.EventHandler(this.specificHoursButton_Click);
            // 
            // callsfromcallerIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.callsfromcallerIButton.Image = iconResourceHandle1;
            this.callsfromcallerIButton.Location = new System.Drawing.Point(372, 19);
            this.callsfromcallerIButton.Name = "callsfromcallerIButton";
            this.callsfromcallerIButton.Size = new System.Drawing.Size(22, 17);
            this.callsfromcallerIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.callsfromcallerIButton.TabIndex = 4;
            this.callsfromcallerIButton.Text = "editext.addexc.callsfromcallerIButton";
            // 
            // drqueueringIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.drqueueringIButton.Image = iconResourceHandle2;
            this.drqueueringIButton.Location = new System.Drawing.Point(518, 175);
            this.drqueueringIButton.Name = "drqueueringIButton";
            this.drqueueringIButton.Size = new System.Drawing.Size(22, 17);
            this.drqueueringIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.drqueueringIButton.TabIndex = 4;
            this.drqueueringIButton.Text = "editext.addexc.drqueueringIButton";
            // 
            // externalnoIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.externalnoIButton.Image = iconResourceHandle3;
            this.externalnoIButton.Location = new System.Drawing.Point(518, 198);
            this.externalnoIButton.Name = "externalnoIButton";
            this.externalnoIButton.Size = new System.Drawing.Size(22, 17);
            this.externalnoIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.externalnoIButton.TabIndex = 4;
            this.externalnoIButton.Text = "editext.addexc.externalnoIButton";
            // 
            // extensionIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.extensionIButton.Image = iconResourceHandle4;
            this.extensionIButton.Location = new System.Drawing.Point(518, 149);
            this.extensionIButton.Name = "extensionIButton";
            this.extensionIButton.Size = new System.Drawing.Size(22, 17);
            this.extensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extensionIButton.TabIndex = 4;
            this.extensionIButton.Text = "editext.addexc.extensionIButton";
            // 
            // voicemailIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.voicemailIButton.Image = iconResourceHandle5;
            this.voicemailIButton.Location = new System.Drawing.Point(518, 125);
            this.voicemailIButton.Name = "voicemailIButton";
            this.voicemailIButton.Size = new System.Drawing.Size(22, 17);
            this.voicemailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.voicemailIButton.TabIndex = 4;
            this.voicemailIButton.Text = "editext.addexc.voicemailIButton";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(416, 262);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 16;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(498, 262);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // AddExceptionRule
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = Gizmox.WebGUI.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Size = new System.Drawing.Size(581, 295);
            this.StartPosition = Gizmox.WebGUI.Forms.FormStartPosition.CenterScreen;
            this.Text = "editext.addexc.formtitle";
            this.ResumeLayout(false);
        }

        #endregion

        private Gizmox.WebGUI.Forms.Label callsFromCallerLabel;
        private Gizmox.WebGUI.Forms.Label receivedDuringLabel;
        private Gizmox.WebGUI.Forms.TextBox callsFromCallerTextBox;
        private Gizmox.WebGUI.Forms.ComboBox hoursComboBox;
        private Gizmox.WebGUI.Forms.Label forwardToLabel;
        private Gizmox.WebGUI.Forms.RadioButton voiceMailRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton extensionRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton externalNoRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton drQueueRingGrRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton endCallRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox voiceMailComboBox;
        private Gizmox.WebGUI.Forms.ComboBox extensionComboBox;
        private Gizmox.WebGUI.Forms.TextBox externalNoTextBox;
        private Gizmox.WebGUI.Forms.ComboBox drQueueRingGrComboBox;
        private Gizmox.WebGUI.Forms.GroupBox groupBox1;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.PictureBox callsfromcallerIButton;
        private Gizmox.WebGUI.Forms.PictureBox drqueueringIButton;
        private Gizmox.WebGUI.Forms.PictureBox externalnoIButton;
        private Gizmox.WebGUI.Forms.PictureBox extensionIButton;
        private Gizmox.WebGUI.Forms.PictureBox voicemailIButton;
        private Gizmox.WebGUI.Forms.Button specificHoursButton;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.CheckBox reboundCheckBox;

    }
}

#pragma warning restore 1591
