using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System;
using System.Collections.Generic;


namespace WebGuiInterface
{
    public partial class AdvancedOptions : Base_Controls.BaseControl
    {
        /// <summary>
        /// Builds all tabs; ISupportInitialize and SuspendLayout calls bracket setup, so keep
        /// EndInit and ResumeLayout last.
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
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle23 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle24 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle25 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle26 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle27 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle28 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle29 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle30 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle31 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle32 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle33 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle34 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle35 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle36 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle37 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle38 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle39 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle40 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle41 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle42 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle43 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle44 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.tabControl = new Gizmox.WebGUI.Forms.TabControl();
            this.tabPage4 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox7 = new Gizmox.WebGUI.Forms.GroupBox();
            this.keepBackupIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.keepBackupCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.LogVerbIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LogMedIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LogLowIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.verboseLogRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mediumLogRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.lowLogRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label14 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox6 = new Gizmox.WebGUI.Forms.GroupBox();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.sipDnsLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            this.LocalSIPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AllowCallsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.allowCallsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.sipDomainTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.sipDomainLabel = new Gizmox.WebGUI.Forms.Label();
            this.label11 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox3 = new Gizmox.WebGUI.Forms.GroupBox();
            this.natPrefixLabel = new Gizmox.WebGUI.Forms.Label();
            this.intPrefixTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.intPrefixLabel = new Gizmox.WebGUI.Forms.Label();
            this.natPrefixTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox13 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox12 = new Gizmox.WebGUI.Forms.PictureBox();
            this.AddPrefixIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RemoveAreaIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AreaCodeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RemoveIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.CountryCodeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.areaCodeLabel = new Gizmox.WebGUI.Forms.Label();
            this.countryComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.areaCodeTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.addPrefixTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.addPrefixLabel = new Gizmox.WebGUI.Forms.Label();
            this.label26 = new Gizmox.WebGUI.Forms.Label();
            this.sameCountryCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label38 = new Gizmox.WebGUI.Forms.Label();
            this.sameAreaCodeCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.tabPage3 = new Gizmox.WebGUI.Forms.TabPage();
            this.dialCodesGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.profileStatusLabel = new Gizmox.WebGUI.Forms.Label();
            this.profileStatusTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.profStatusIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.outOfficeCodeTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.outOfficeCodeLabel = new Gizmox.WebGUI.Forms.Label();
            this.OutOfficeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.logOutExtTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox11 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox10 = new Gizmox.WebGUI.Forms.PictureBox();
            this.billCodeLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox9 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox8 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.paggingTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.setExtAvailLabel = new Gizmox.WebGUI.Forms.Label();
            this.billCodeTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.setExtAvailTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.paggingLabel = new Gizmox.WebGUI.Forms.Label();
            this.setExtAwayLabel = new Gizmox.WebGUI.Forms.Label();
            this.setExtAwayTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.logOutExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.logInQueueLabel = new Gizmox.WebGUI.Forms.Label();
            this.logInQueueTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pickUpCallTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pickupCallLabel = new Gizmox.WebGUI.Forms.Label();
            this.conToVoiceMLabel = new Gizmox.WebGUI.Forms.Label();
            this.conToVoiceMTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.unparckTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.unparckLabel = new Gizmox.WebGUI.Forms.Label();
            this.parkCallLabel = new Gizmox.WebGUI.Forms.Label();
            this.parkCallTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label13 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage2 = new Gizmox.WebGUI.Forms.TabPage();
            this.exchangeGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.exchangeServerLinkLabel = new Gizmox.WebGUI.Forms.LinkLabel();
            this.ExSIPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExHostnameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExVoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.useExchangeCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.exchangePortLabel = new Gizmox.WebGUI.Forms.Label();
            this.exchangePortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.exchageHostTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.exchangeHostLabel = new Gizmox.WebGUI.Forms.Label();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage5 = new Gizmox.WebGUI.Forms.TabPage();
            this.conferenceGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.promptPanel = new Gizmox.WebGUI.Forms.Panel();
            this.deleteMohButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.recordButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.playButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.musicOnHoldTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.musicOnHoldIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.browseButton = new Gizmox.WebGUI.Forms.Button();
            this.musicOnHoldLabel = new Gizmox.WebGUI.Forms.Label();
            this.enablePinIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pinConferenceLabel = new Gizmox.WebGUI.Forms.Label();
            this.pinCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.pinPanel = new Gizmox.WebGUI.Forms.Panel();
            this.pinLabel = new Gizmox.WebGUI.Forms.Label();
            this.showPassButton = new Gizmox.WebGUI.Forms.Button();
            this.PinIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pinTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.ConfAllowedIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ConfExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.simConfAllowTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.simConfAllowLabel = new Gizmox.WebGUI.Forms.Label();
            this.confExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.confExtTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label18 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage6 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox5 = new Gizmox.WebGUI.Forms.GroupBox();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.delCertButton = new Gizmox.WebGUI.Forms.Button();
            this.saveCertButton = new Gizmox.WebGUI.Forms.Button();
            this.keyLabel = new Gizmox.WebGUI.Forms.Label();
            this.certLabel = new Gizmox.WebGUI.Forms.Label();
            this.keyTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.certificateTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.InterfaceIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label37 = new Gizmox.WebGUI.Forms.Label();
            this.interfaceComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.antihackingTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.chalengeReqGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.chalengeHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.chalengeTxtLabel = new Gizmox.WebGUI.Forms.Label();
            this.chalengeReqFailTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.redGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.valredLabel = new Gizmox.WebGUI.Forms.Label();
            this.securityRedTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.redHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.amberGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.valAmberLabel = new Gizmox.WebGUI.Forms.Label();
            this.securityAmberTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.greenGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.label27 = new Gizmox.WebGUI.Forms.Label();
            this.valGreenLabel = new Gizmox.WebGUI.Forms.Label();
            this.securityGreenTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.failAuthGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.label29 = new Gizmox.WebGUI.Forms.Label();
            this.valAuthLabel = new Gizmox.WebGUI.Forms.Label();
            this.failAuthTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.blackLstGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.label28 = new Gizmox.WebGUI.Forms.Label();
            this.valBlkLabel = new Gizmox.WebGUI.Forms.Label();
            this.blackListTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.blackListTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.tabPage7 = new Gizmox.WebGUI.Forms.TabPage();
            this.panel2 = new Gizmox.WebGUI.Forms.Panel();
            this.filterLabel = new Gizmox.WebGUI.Forms.Label();
            this.searchButton = new Gizmox.WebGUI.Forms.Button();
            this.filterTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label15 = new Gizmox.WebGUI.Forms.Label();
            this.prmDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.prmName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.prmDesc = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.prmValue = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.tabPage8 = new Gizmox.WebGUI.Forms.TabPage();
            this.callDataRecordingGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.cdrpluginIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.cdrPluginLabel = new Gizmox.WebGUI.Forms.Label();
            this.cdrPluginCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.cdrpassiveIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.cdrPassiveLabel = new Gizmox.WebGUI.Forms.Label();
            this.cdrPasiveCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.callHistIntTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.callHistIntLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox15 = new Gizmox.WebGUI.Forms.PictureBox();
            this.cdrSocketCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox14 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label17 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox17 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox19 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label33 = new Gizmox.WebGUI.Forms.Label();
            this.cdrSingleCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label36 = new Gizmox.WebGUI.Forms.Label();
            this.cdrPerCallCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.applyButon = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.label35 = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.prmDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Controls.Add(this.tabPage6);
            this.tabControl.Controls.Add(this.antihackingTabPage);
            this.tabControl.Controls.Add(this.blackListTabPage);
            this.tabControl.Controls.Add(this.tabPage7);
            this.tabControl.Controls.Add(this.tabPage8);
            this.tabControl.Location = new System.Drawing.Point(5, 27);
            this.tabControl.Multiline = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(910, 577);
            this.tabControl.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox7);
            this.tabPage4.Controls.Add(this.groupBox6);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(891, 485);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "adv.adv.title";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.keepBackupIButton);
            this.groupBox7.Controls.Add(this.keepBackupCheckBox);
            this.groupBox7.Controls.Add(this.LogVerbIButton);
            this.groupBox7.Controls.Add(this.LogMedIButton);
            this.groupBox7.Controls.Add(this.LogLowIButton);
            this.groupBox7.Controls.Add(this.verboseLogRadioButton);
            this.groupBox7.Controls.Add(this.mediumLogRadioButton);
            this.groupBox7.Controls.Add(this.lowLogRadioButton);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox7.Location = new System.Drawing.Point(16, 357);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(858, 137);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.Text = "adv.adv.gr3.text";
            // 
            // keepBackupIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.keepBackupIButton.Image = iconResourceHandle1;
            this.keepBackupIButton.Location = new System.Drawing.Point(501, 110);
            this.keepBackupIButton.Name = "keepBackupIButton";
            this.keepBackupIButton.Size = new System.Drawing.Size(22, 17);
            this.keepBackupIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.keepBackupIButton.TabIndex = 4;
            this.keepBackupIButton.Text = "adv.adv.gr3.keepbackupIButton";
            // 
            // keepBackupCheckBox
            // 
            this.keepBackupCheckBox.Checked = false;
            this.keepBackupCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.keepBackupCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.keepBackupCheckBox.Location = new System.Drawing.Point(30, 114);
            this.keepBackupCheckBox.Name = "keepBackupCheckBox";
            this.keepBackupCheckBox.Size = new System.Drawing.Size(465, 17);
            this.keepBackupCheckBox.TabIndex = 15;
            this.keepBackupCheckBox.Text = "adv.adv.gr3.keepbackup";
            this.keepBackupCheckBox.ThreeState = false;
            // 
            // LogVerbIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.LogVerbIButton.Image = iconResourceHandle2;
            this.LogVerbIButton.Location = new System.Drawing.Point(501, 89);
            this.LogVerbIButton.Name = "LogVerbIButton";
            this.LogVerbIButton.Size = new System.Drawing.Size(22, 17);
            this.LogVerbIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LogVerbIButton.TabIndex = 4;
            this.LogVerbIButton.Text = "advancedSettings.Advanced.LogIButton";
            // 
            // LogMedIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.LogMedIButton.Image = iconResourceHandle3;
            this.LogMedIButton.Location = new System.Drawing.Point(501, 69);
            this.LogMedIButton.Name = "LogMedIButton";
            this.LogMedIButton.Size = new System.Drawing.Size(22, 17);
            this.LogMedIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LogMedIButton.TabIndex = 4;
            this.LogMedIButton.Text = "advancedSettings.Advanced.MediumIButton";
            // 
            // LogLowIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.LogLowIButton.Image = iconResourceHandle4;
            this.LogLowIButton.Location = new System.Drawing.Point(501, 49);
            this.LogLowIButton.Name = "LogLowIButton";
            this.LogLowIButton.Size = new System.Drawing.Size(22, 17);
            this.LogLowIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LogLowIButton.TabIndex = 4;
            this.LogLowIButton.Text = "advancedSettings.Advanced.LowIButton";
            // 
            // verboseLogRadioButton
            // 
            this.verboseLogRadioButton.Location = new System.Drawing.Point(30, 92);
            this.verboseLogRadioButton.Name = "verboseLogRadioButton";
            this.verboseLogRadioButton.Size = new System.Drawing.Size(347, 19);
            this.verboseLogRadioButton.TabIndex = 14;
            this.verboseLogRadioButton.Text = "adv.adv.gr3.verboselb";
            // 
            // mediumLogRadioButton
            // 
            this.mediumLogRadioButton.Location = new System.Drawing.Point(30, 70);
            this.mediumLogRadioButton.Name = "mediumLogRadioButton";
            this.mediumLogRadioButton.Size = new System.Drawing.Size(347, 19);
            this.mediumLogRadioButton.TabIndex = 13;
            this.mediumLogRadioButton.Text = "adv.adv.gr3.mediumlb";
            // 
            // lowLogRadioButton
            // 
            this.lowLogRadioButton.Location = new System.Drawing.Point(30, 49);
            this.lowLogRadioButton.Name = "lowLogRadioButton";
            this.lowLogRadioButton.Size = new System.Drawing.Size(347, 19);
            this.lowLogRadioButton.TabIndex = 12;
            this.lowLogRadioButton.Text = "adv.adv.gr3.lowlb";
            // 
            // label14
            // 
            this.label14.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label14.Location = new System.Drawing.Point(8, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(832, 27);
            this.label14.TabIndex = 0;
            this.label14.Text = "adv.adv.gr3.verboselb1";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.sipDnsLinkLabel);
            this.groupBox6.Controls.Add(this.LocalSIPIButton);
            this.groupBox6.Controls.Add(this.AllowCallsIButton);
            this.groupBox6.Controls.Add(this.allowCallsCheckBox);
            this.groupBox6.Controls.Add(this.sipDomainTextBox);
            this.groupBox6.Controls.Add(this.sipDomainLabel);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox6.Location = new System.Drawing.Point(16, 234);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(858, 117);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.Text = "adv.adv.gr2.text";
            // 
            // label12
            // 
            this.label12.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label12.Location = new System.Drawing.Point(8, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(840, 28);
            this.label12.TabIndex = 0;
            this.label12.Text = "adv.adv.gr2.hlplb";
            // 
            // sipDnsLinkLabel
            // 
            this.sipDnsLinkLabel.Location = new System.Drawing.Point(8, 46);
            this.sipDnsLinkLabel.Name = "sipDnsLinkLabel";
            this.sipDnsLinkLabel.Size = new System.Drawing.Size(325, 17);
            this.sipDnsLinkLabel.TabIndex = 11;
            this.sipDnsLinkLabel.Text = "http://www.pbx-vendor.example/blog/voip-howto/direct-sip/";
            // 
            // LocalSIPIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.LocalSIPIButton.Image = iconResourceHandle5;
            this.LocalSIPIButton.Location = new System.Drawing.Point(501, 90);
            this.LocalSIPIButton.Name = "LocalSIPIButton";
            this.LocalSIPIButton.Size = new System.Drawing.Size(22, 17);
            this.LocalSIPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LocalSIPIButton.TabIndex = 4;
            this.LocalSIPIButton.Text = "advancedSettings.Advanced.LocalSIPIButton";
            // 
            // AllowCallsIButton
            // 
            iconResourceHandle6.File = "help3.png";
            this.AllowCallsIButton.Image = iconResourceHandle6;
            this.AllowCallsIButton.Location = new System.Drawing.Point(404, 70);
            this.AllowCallsIButton.Name = "AllowCallsIButton";
            this.AllowCallsIButton.Size = new System.Drawing.Size(22, 17);
            this.AllowCallsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AllowCallsIButton.TabIndex = 4;
            this.AllowCallsIButton.Text = "advancedSettings.Advanced.AllowCallsIButton";
            // 
            // allowCallsCheckBox
            // 
            this.allowCallsCheckBox.Checked = false;
            this.allowCallsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.allowCallsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.allowCallsCheckBox.Location = new System.Drawing.Point(382, 71);
            this.allowCallsCheckBox.Name = "allowCallsCheckBox";
            this.allowCallsCheckBox.Size = new System.Drawing.Size(15, 16);
            this.allowCallsCheckBox.TabIndex = 9;
            this.allowCallsCheckBox.ThreeState = false;
            // 
            // sipDomainTextBox
            // 
            this.sipDomainTextBox.Location = new System.Drawing.Point(382, 90);
            this.sipDomainTextBox.Name = "sipDomainTextBox";
            this.sipDomainTextBox.Size = new System.Drawing.Size(113, 20);
            this.sipDomainTextBox.TabIndex = 10;
            // 
            // sipDomainLabel
            // 
            this.sipDomainLabel.Location = new System.Drawing.Point(30, 93);
            this.sipDomainLabel.Name = "sipDomainLabel";
            this.sipDomainLabel.Size = new System.Drawing.Size(351, 15);
            this.sipDomainLabel.TabIndex = 0;
            this.sipDomainLabel.Text = "adv.adv.gr2.siplb";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(30, 73);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(171, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "adv.adv.gr2.allowext";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.natPrefixLabel);
            this.groupBox3.Controls.Add(this.intPrefixTextBox);
            this.groupBox3.Controls.Add(this.intPrefixLabel);
            this.groupBox3.Controls.Add(this.natPrefixTextBox);
            this.groupBox3.Controls.Add(this.pictureBox13);
            this.groupBox3.Controls.Add(this.pictureBox12);
            this.groupBox3.Controls.Add(this.AddPrefixIButton);
            this.groupBox3.Controls.Add(this.RemoveAreaIButton);
            this.groupBox3.Controls.Add(this.AreaCodeIButton);
            this.groupBox3.Controls.Add(this.RemoveIButton);
            this.groupBox3.Controls.Add(this.CountryCodeIButton);
            this.groupBox3.Controls.Add(this.areaCodeLabel);
            this.groupBox3.Controls.Add(this.countryComboBox);
            this.groupBox3.Controls.Add(this.areaCodeTextBox);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.addPrefixTextBox);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.addPrefixLabel);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.sameCountryCheckBox);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.sameAreaCodeCheckBox);
            this.groupBox3.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(16, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(858, 223);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.Text = "adv.adv.gr1.text";
            // 
            // natPrefixLabel
            // 
            this.natPrefixLabel.Location = new System.Drawing.Point(30, 176);
            this.natPrefixLabel.Name = "natPrefixLabel";
            this.natPrefixLabel.Size = new System.Drawing.Size(346, 15);
            this.natPrefixLabel.TabIndex = 0;
            this.natPrefixLabel.Text = "adv.adv.gr1.natPrefix";
            // 
            // intPrefixTextBox
            // 
            this.intPrefixTextBox.Location = new System.Drawing.Point(382, 109);
            this.intPrefixTextBox.Name = "intPrefixTextBox";
            this.intPrefixTextBox.Size = new System.Drawing.Size(113, 20);
            this.intPrefixTextBox.TabIndex = 3;
            // 
            // intPrefixLabel
            // 
            this.intPrefixLabel.Location = new System.Drawing.Point(30, 110);
            this.intPrefixLabel.Name = "intPrefixLabel";
            this.intPrefixLabel.Size = new System.Drawing.Size(347, 15);
            this.intPrefixLabel.TabIndex = 0;
            this.intPrefixLabel.Text = "adv.adv.gr1.intPrefix";
            // 
            // natPrefixTextBox
            // 
            this.natPrefixTextBox.Location = new System.Drawing.Point(382, 173);
            this.natPrefixTextBox.Name = "natPrefixTextBox";
            this.natPrefixTextBox.Size = new System.Drawing.Size(113, 20);
            this.natPrefixTextBox.TabIndex = 6;
            // 
            // pictureBox13
            // 
            iconResourceHandle7.File = "help3.png";
            this.pictureBox13.Image = iconResourceHandle7;
            this.pictureBox13.Location = new System.Drawing.Point(501, 173);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(22, 17);
            this.pictureBox13.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox13.TabIndex = 4;
            this.pictureBox13.Text = "adv.adv.gr1.natPrefixIB";
            // 
            // pictureBox12
            // 
            iconResourceHandle8.File = "help3.png";
            this.pictureBox12.Image = iconResourceHandle8;
            this.pictureBox12.Location = new System.Drawing.Point(501, 108);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(22, 17);
            this.pictureBox12.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox12.TabIndex = 4;
            this.pictureBox12.Text = "adv.adv.gr1.intPrefixIB";
            // 
            // AddPrefixIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.AddPrefixIButton.Image = iconResourceHandle9;
            this.AddPrefixIButton.Location = new System.Drawing.Point(501, 196);
            this.AddPrefixIButton.Name = "AddPrefixIButton";
            this.AddPrefixIButton.Size = new System.Drawing.Size(22, 17);
            this.AddPrefixIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AddPrefixIButton.TabIndex = 4;
            this.AddPrefixIButton.Text = "advancedSettings.Advanced.AddPrefixIButton";
            // 
            // RemoveAreaIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.RemoveAreaIButton.Image = iconResourceHandle10;
            this.RemoveAreaIButton.Location = new System.Drawing.Point(403, 154);
            this.RemoveAreaIButton.Name = "RemoveAreaIButton";
            this.RemoveAreaIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoveAreaIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoveAreaIButton.TabIndex = 4;
            this.RemoveAreaIButton.Text = "advancedSettings.Advanced.RemoveIfSameIButton";
            // 
            // AreaCodeIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.AreaCodeIButton.Image = iconResourceHandle11;
            this.AreaCodeIButton.Location = new System.Drawing.Point(501, 131);
            this.AreaCodeIButton.Name = "AreaCodeIButton";
            this.AreaCodeIButton.Size = new System.Drawing.Size(22, 17);
            this.AreaCodeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AreaCodeIButton.TabIndex = 4;
            this.AreaCodeIButton.Text = "advancedSettings.Advanced.AreaCodeIButton";
            // 
            // RemoveIButton
            // 
            iconResourceHandle12.File = "help3.png";
            this.RemoveIButton.Image = iconResourceHandle12;
            this.RemoveIButton.Location = new System.Drawing.Point(403, 89);
            this.RemoveIButton.Name = "RemoveIButton";
            this.RemoveIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoveIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoveIButton.TabIndex = 4;
            this.RemoveIButton.Text = "advancedSettings.Advanced.advancedSettings.Advanced.RemoteIButton";
            // 
            // CountryCodeIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.CountryCodeIButton.Image = iconResourceHandle13;
            this.CountryCodeIButton.Location = new System.Drawing.Point(576, 66);
            this.CountryCodeIButton.Name = "CountryCodeIButton";
            this.CountryCodeIButton.Size = new System.Drawing.Size(22, 17);
            this.CountryCodeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.CountryCodeIButton.TabIndex = 4;
            this.CountryCodeIButton.Text = "advancedSettings.Advanced.CountryCodeIButton";
            // 
            // areaCodeLabel
            // 
            this.areaCodeLabel.Location = new System.Drawing.Point(30, 133);
            this.areaCodeLabel.Name = "areaCodeLabel";
            this.areaCodeLabel.Size = new System.Drawing.Size(347, 15);
            this.areaCodeLabel.TabIndex = 0;
            this.areaCodeLabel.Text = "adv.adv.gr1.areacode";
            // 
            // countryComboBox
            // 
            this.countryComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.countryComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.countryComboBox.DropDownWidth = 188;
            this.countryComboBox.Location = new System.Drawing.Point(382, 66);
            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.Size = new System.Drawing.Size(188, 21);
            this.countryComboBox.TabIndex = 1;
            // 
            // areaCodeTextBox
            // 
            this.areaCodeTextBox.Location = new System.Drawing.Point(382, 132);
            this.areaCodeTextBox.Name = "areaCodeTextBox";
            this.areaCodeTextBox.Size = new System.Drawing.Size(113, 20);
            this.areaCodeTextBox.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(30, 66);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(346, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "adv.adv.gr1.ctlb";
            // 
            // addPrefixTextBox
            // 
            this.addPrefixTextBox.Location = new System.Drawing.Point(382, 196);
            this.addPrefixTextBox.Name = "addPrefixTextBox";
            this.addPrefixTextBox.Size = new System.Drawing.Size(113, 20);
            this.addPrefixTextBox.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(8, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(830, 39);
            this.label9.TabIndex = 0;
            this.label9.Text = "adv.adv.gr1.hlplb";
            // 
            // addPrefixLabel
            // 
            this.addPrefixLabel.Location = new System.Drawing.Point(30, 199);
            this.addPrefixLabel.Name = "addPrefixLabel";
            this.addPrefixLabel.Size = new System.Drawing.Size(346, 15);
            this.addPrefixLabel.TabIndex = 0;
            this.addPrefixLabel.Text = "adv.adv.gr1.addpr";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(30, 88);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(346, 15);
            this.label26.TabIndex = 0;
            this.label26.Text = "adv.adv.gr1.rmsamect";
            // 
            // sameCountryCheckBox
            // 
            this.sameCountryCheckBox.Checked = false;
            this.sameCountryCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.sameCountryCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.sameCountryCheckBox.Location = new System.Drawing.Point(382, 90);
            this.sameCountryCheckBox.Name = "sameCountryCheckBox";
            this.sameCountryCheckBox.Size = new System.Drawing.Size(15, 16);
            this.sameCountryCheckBox.TabIndex = 2;
            this.sameCountryCheckBox.ThreeState = false;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(30, 155);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(346, 15);
            this.label38.TabIndex = 0;
            this.label38.Text = "adv.adv.gr1.rmsamearea";
            // 
            // sameAreaCodeCheckBox
            // 
            this.sameAreaCodeCheckBox.Checked = false;
            this.sameAreaCodeCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.sameAreaCodeCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.sameAreaCodeCheckBox.Location = new System.Drawing.Point(382, 155);
            this.sameAreaCodeCheckBox.Name = "sameAreaCodeCheckBox";
            this.sameAreaCodeCheckBox.Size = new System.Drawing.Size(15, 16);
            this.sameAreaCodeCheckBox.TabIndex = 5;
            this.sameAreaCodeCheckBox.ThreeState = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dialCodesGroupBox);
            this.tabPage3.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(891, 485);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "adv.dial.text";
            // 
            // dialCodesGroupBox
            // 
            this.dialCodesGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.dialCodesGroupBox.Controls.Add(this.profileStatusLabel);
            this.dialCodesGroupBox.Controls.Add(this.profileStatusTextBox);
            this.dialCodesGroupBox.Controls.Add(this.profStatusIButton);
            this.dialCodesGroupBox.Controls.Add(this.outOfficeCodeTextBox);
            this.dialCodesGroupBox.Controls.Add(this.outOfficeCodeLabel);
            this.dialCodesGroupBox.Controls.Add(this.OutOfficeIButton);
            this.dialCodesGroupBox.Controls.Add(this.logOutExtTextBox);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox11);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox10);
            this.dialCodesGroupBox.Controls.Add(this.billCodeLabel);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox9);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox8);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox7);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox6);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox5);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox4);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox2);
            this.dialCodesGroupBox.Controls.Add(this.pictureBox1);
            this.dialCodesGroupBox.Controls.Add(this.paggingTextBox);
            this.dialCodesGroupBox.Controls.Add(this.setExtAvailLabel);
            this.dialCodesGroupBox.Controls.Add(this.billCodeTextBox);
            this.dialCodesGroupBox.Controls.Add(this.setExtAvailTextBox);
            this.dialCodesGroupBox.Controls.Add(this.paggingLabel);
            this.dialCodesGroupBox.Controls.Add(this.setExtAwayLabel);
            this.dialCodesGroupBox.Controls.Add(this.setExtAwayTextBox);
            this.dialCodesGroupBox.Controls.Add(this.logOutExtLabel);
            this.dialCodesGroupBox.Controls.Add(this.logInQueueLabel);
            this.dialCodesGroupBox.Controls.Add(this.logInQueueTextBox);
            this.dialCodesGroupBox.Controls.Add(this.pickUpCallTextBox);
            this.dialCodesGroupBox.Controls.Add(this.pickupCallLabel);
            this.dialCodesGroupBox.Controls.Add(this.conToVoiceMLabel);
            this.dialCodesGroupBox.Controls.Add(this.conToVoiceMTextBox);
            this.dialCodesGroupBox.Controls.Add(this.unparckTextBox);
            this.dialCodesGroupBox.Controls.Add(this.unparckLabel);
            this.dialCodesGroupBox.Controls.Add(this.parkCallLabel);
            this.dialCodesGroupBox.Controls.Add(this.parkCallTextBox);
            this.dialCodesGroupBox.Controls.Add(this.label13);
            this.dialCodesGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.dialCodesGroupBox.Location = new System.Drawing.Point(16, 5);
            this.dialCodesGroupBox.Name = "dialCodesGroupBox";
            this.dialCodesGroupBox.Size = new System.Drawing.Size(858, 347);
            this.dialCodesGroupBox.TabIndex = 0;
            this.dialCodesGroupBox.Text = "adv.dial.gr1.text";
            // 
            // profileStatusLabel
            // 
            this.profileStatusLabel.Location = new System.Drawing.Point(30, 139);
            this.profileStatusLabel.Name = "profileStatusLabel";
            this.profileStatusLabel.Size = new System.Drawing.Size(347, 15);
            this.profileStatusLabel.TabIndex = 16;
            this.profileStatusLabel.Text = "adv.dial.gr1.profstat";
            // 
            // profileStatusTextBox
            // 
            this.profileStatusTextBox.Location = new System.Drawing.Point(383, 136);
            this.profileStatusTextBox.Name = "profileStatusTextBox";
            this.profileStatusTextBox.Size = new System.Drawing.Size(92, 20);
            this.profileStatusTextBox.TabIndex = 4;
            // 
            // profStatusIButton
            // 
            iconResourceHandle14.File = "help3.png";
            this.profStatusIButton.Image = iconResourceHandle14;
            this.profStatusIButton.Location = new System.Drawing.Point(481, 135);
            this.profStatusIButton.Name = "profStatusIButton";
            this.profStatusIButton.Size = new System.Drawing.Size(22, 17);
            this.profStatusIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.profStatusIButton.TabIndex = 7;
            this.profStatusIButton.TabStop = false;
            this.profStatusIButton.Text = "advancedSettings.DialCodes.profStatusIButton";
            // 
            // outOfficeCodeTextBox
            // 
            this.outOfficeCodeTextBox.Location = new System.Drawing.Point(383, 320);
            this.outOfficeCodeTextBox.Name = "outOfficeCodeTextBox";
            this.outOfficeCodeTextBox.Size = new System.Drawing.Size(92, 20);
            this.outOfficeCodeTextBox.TabIndex = 12;
            // 
            // outOfficeCodeLabel
            // 
            this.outOfficeCodeLabel.Location = new System.Drawing.Point(30, 323);
            this.outOfficeCodeLabel.Name = "outOfficeCodeLabel";
            this.outOfficeCodeLabel.Size = new System.Drawing.Size(347, 15);
            this.outOfficeCodeLabel.TabIndex = 11;
            this.outOfficeCodeLabel.TabStop = false;
            this.outOfficeCodeLabel.Text = "adv.dial.gr1.outofficecode";
            // 
            // OutOfficeIButton
            // 
            iconResourceHandle15.File = "help3.png";
            this.OutOfficeIButton.Image = iconResourceHandle15;
            this.OutOfficeIButton.Location = new System.Drawing.Point(481, 321);
            this.OutOfficeIButton.Name = "OutOfficeIButton";
            this.OutOfficeIButton.Size = new System.Drawing.Size(22, 17);
            this.OutOfficeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.OutOfficeIButton.TabIndex = 0;
            this.OutOfficeIButton.TabStop = false;
            this.OutOfficeIButton.Text = "advancedSettings.DialCodes.OutOfficeIButton";
            // 
            // logOutExtTextBox
            // 
            this.logOutExtTextBox.Location = new System.Drawing.Point(383, 251);
            this.logOutExtTextBox.Name = "logOutExtTextBox";
            this.logOutExtTextBox.Size = new System.Drawing.Size(92, 20);
            this.logOutExtTextBox.TabIndex = 9;
            // 
            // pictureBox11
            // 
            iconResourceHandle16.File = "help3.png";
            this.pictureBox11.Image = iconResourceHandle16;
            this.pictureBox11.Location = new System.Drawing.Point(481, 298);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(22, 17);
            this.pictureBox11.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox11.TabIndex = 0;
            this.pictureBox11.TabStop = false;
            this.pictureBox11.Text = "advancedSettings.DialCodes.BillingCodeIButton";
            // 
            // pictureBox10
            // 
            iconResourceHandle17.File = "help3.png";
            this.pictureBox10.Image = iconResourceHandle17;
            this.pictureBox10.Location = new System.Drawing.Point(481, 274);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(22, 17);
            this.pictureBox10.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            this.pictureBox10.Text = "advancedSettings.DialCodes.PaginingIButton";
            // 
            // billCodeLabel
            // 
            this.billCodeLabel.Location = new System.Drawing.Point(30, 300);
            this.billCodeLabel.Name = "billCodeLabel";
            this.billCodeLabel.Size = new System.Drawing.Size(347, 15);
            this.billCodeLabel.TabIndex = 11;
            this.billCodeLabel.TabStop = false;
            this.billCodeLabel.Text = "adv.dial.gr1.billlb";
            // 
            // pictureBox9
            // 
            iconResourceHandle18.File = "help3.png";
            this.pictureBox9.Image = iconResourceHandle18;
            this.pictureBox9.Location = new System.Drawing.Point(481, 251);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(22, 17);
            this.pictureBox9.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox9.TabIndex = 2;
            this.pictureBox9.TabStop = false;
            this.pictureBox9.Text = "advancedSettings.DialCodes.SetExtLoggedOutIButton";
            // 
            // pictureBox8
            // 
            iconResourceHandle19.File = "help3.png";
            this.pictureBox8.Image = iconResourceHandle19;
            this.pictureBox8.Location = new System.Drawing.Point(481, 227);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(22, 17);
            this.pictureBox8.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox8.TabIndex = 3;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Text = "advancedSettings.DialCodes.SetExtLoggIButtton";
            // 
            // pictureBox7
            // 
            iconResourceHandle20.File = "help3.png";
            this.pictureBox7.Image = iconResourceHandle20;
            this.pictureBox7.Location = new System.Drawing.Point(481, 204);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(22, 17);
            this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Text = "advancedSettings.DialCodes.SetExtAwayIButton";
            // 
            // pictureBox6
            // 
            iconResourceHandle21.File = "help3.png";
            this.pictureBox6.Image = iconResourceHandle21;
            this.pictureBox6.Location = new System.Drawing.Point(481, 181);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(22, 17);
            this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 5;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Text = "advancedSettings.DialCodes.SetExtAvilabelIButton";
            // 
            // pictureBox5
            // 
            iconResourceHandle22.File = "help3.png";
            this.pictureBox5.Image = iconResourceHandle22;
            this.pictureBox5.Location = new System.Drawing.Point(481, 158);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 17);
            this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 6;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Text = "advancedSettings.DialCodes.ConnectVoiceIButton";
            // 
            // pictureBox4
            // 
            iconResourceHandle23.File = "help3.png";
            this.pictureBox4.Image = iconResourceHandle23;
            this.pictureBox4.Location = new System.Drawing.Point(481, 112);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Text = "advancedSettings.DialCodes.PickUpCallIButton";
            // 
            // pictureBox2
            // 
            iconResourceHandle24.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle24;
            this.pictureBox2.Location = new System.Drawing.Point(481, 89);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Text = "advancedSettings.DialCodes.PickupParkedCallIButton";
            // 
            // pictureBox1
            // 
            iconResourceHandle25.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle25;
            this.pictureBox1.Location = new System.Drawing.Point(481, 67);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = "advancedSettings.DialCodes.ParkCallIButton";
            // 
            // paggingTextBox
            // 
            this.paggingTextBox.Location = new System.Drawing.Point(383, 274);
            this.paggingTextBox.Name = "paggingTextBox";
            this.paggingTextBox.Size = new System.Drawing.Size(92, 20);
            this.paggingTextBox.TabIndex = 10;
            // 
            // setExtAvailLabel
            // 
            this.setExtAvailLabel.Location = new System.Drawing.Point(30, 185);
            this.setExtAvailLabel.Name = "setExtAvailLabel";
            this.setExtAvailLabel.Size = new System.Drawing.Size(347, 15);
            this.setExtAvailLabel.TabIndex = 10;
            this.setExtAvailLabel.TabStop = false;
            this.setExtAvailLabel.Text = "adv.dial.gr1.avlb";
            // 
            // billCodeTextBox
            // 
            this.billCodeTextBox.Location = new System.Drawing.Point(383, 297);
            this.billCodeTextBox.Name = "billCodeTextBox";
            this.billCodeTextBox.Size = new System.Drawing.Size(92, 20);
            this.billCodeTextBox.TabIndex = 11;
            // 
            // setExtAvailTextBox
            // 
            this.setExtAvailTextBox.Location = new System.Drawing.Point(383, 182);
            this.setExtAvailTextBox.Name = "setExtAvailTextBox";
            this.setExtAvailTextBox.Size = new System.Drawing.Size(92, 20);
            this.setExtAvailTextBox.TabIndex = 6;
            // 
            // paggingLabel
            // 
            this.paggingLabel.Location = new System.Drawing.Point(30, 277);
            this.paggingLabel.Name = "paggingLabel";
            this.paggingLabel.Size = new System.Drawing.Size(347, 15);
            this.paggingLabel.TabIndex = 12;
            this.paggingLabel.TabStop = false;
            this.paggingLabel.Text = "ivr.list.paging";
            // 
            // setExtAwayLabel
            // 
            this.setExtAwayLabel.Location = new System.Drawing.Point(30, 208);
            this.setExtAwayLabel.Name = "setExtAwayLabel";
            this.setExtAwayLabel.Size = new System.Drawing.Size(347, 15);
            this.setExtAwayLabel.TabIndex = 13;
            this.setExtAwayLabel.TabStop = false;
            this.setExtAwayLabel.Text = "adv.dial.gr1.away";
            // 
            // setExtAwayTextBox
            // 
            this.setExtAwayTextBox.Location = new System.Drawing.Point(383, 205);
            this.setExtAwayTextBox.Name = "setExtAwayTextBox";
            this.setExtAwayTextBox.Size = new System.Drawing.Size(92, 20);
            this.setExtAwayTextBox.TabIndex = 7;
            // 
            // logOutExtLabel
            // 
            this.logOutExtLabel.Location = new System.Drawing.Point(30, 254);
            this.logOutExtLabel.Name = "logOutExtLabel";
            this.logOutExtLabel.Size = new System.Drawing.Size(347, 15);
            this.logOutExtLabel.TabIndex = 14;
            this.logOutExtLabel.TabStop = false;
            this.logOutExtLabel.Text = "adv.dial.gr1.loggout";
            // 
            // logInQueueLabel
            // 
            this.logInQueueLabel.Location = new System.Drawing.Point(30, 231);
            this.logInQueueLabel.Name = "logInQueueLabel";
            this.logInQueueLabel.Size = new System.Drawing.Size(347, 15);
            this.logInQueueLabel.TabIndex = 15;
            this.logInQueueLabel.TabStop = false;
            this.logInQueueLabel.Text = "adv.dial.gr1.loggin";
            // 
            // logInQueueTextBox
            // 
            this.logInQueueTextBox.Location = new System.Drawing.Point(383, 228);
            this.logInQueueTextBox.Name = "logInQueueTextBox";
            this.logInQueueTextBox.Size = new System.Drawing.Size(92, 20);
            this.logInQueueTextBox.TabIndex = 8;
            // 
            // pickUpCallTextBox
            // 
            this.pickUpCallTextBox.Location = new System.Drawing.Point(383, 113);
            this.pickUpCallTextBox.Name = "pickUpCallTextBox";
            this.pickUpCallTextBox.Size = new System.Drawing.Size(92, 20);
            this.pickUpCallTextBox.TabIndex = 3;
            // 
            // pickupCallLabel
            // 
            this.pickupCallLabel.Location = new System.Drawing.Point(30, 116);
            this.pickupCallLabel.Name = "pickupCallLabel";
            this.pickupCallLabel.Size = new System.Drawing.Size(347, 15);
            this.pickupCallLabel.TabIndex = 16;
            this.pickupCallLabel.TabStop = false;
            this.pickupCallLabel.Text = "adv.dial.gr1.pickup";
            // 
            // conToVoiceMLabel
            // 
            this.conToVoiceMLabel.Location = new System.Drawing.Point(30, 162);
            this.conToVoiceMLabel.Name = "conToVoiceMLabel";
            this.conToVoiceMLabel.Size = new System.Drawing.Size(347, 15);
            this.conToVoiceMLabel.TabIndex = 17;
            this.conToVoiceMLabel.TabStop = false;
            this.conToVoiceMLabel.Text = "adv.dial.gr1.convm";
            // 
            // conToVoiceMTextBox
            // 
            this.conToVoiceMTextBox.Location = new System.Drawing.Point(383, 159);
            this.conToVoiceMTextBox.Name = "conToVoiceMTextBox";
            this.conToVoiceMTextBox.Size = new System.Drawing.Size(92, 20);
            this.conToVoiceMTextBox.TabIndex = 5;
            // 
            // unparckTextBox
            // 
            this.unparckTextBox.Location = new System.Drawing.Point(383, 90);
            this.unparckTextBox.Name = "unparckTextBox";
            this.unparckTextBox.Size = new System.Drawing.Size(92, 20);
            this.unparckTextBox.TabIndex = 2;
            // 
            // unparckLabel
            // 
            this.unparckLabel.Location = new System.Drawing.Point(30, 93);
            this.unparckLabel.Name = "unparckLabel";
            this.unparckLabel.Size = new System.Drawing.Size(347, 15);
            this.unparckLabel.TabIndex = 18;
            this.unparckLabel.TabStop = false;
            this.unparckLabel.Text = "adv.dial.gr1.pickpark";
            // 
            // parkCallLabel
            // 
            this.parkCallLabel.Location = new System.Drawing.Point(30, 73);
            this.parkCallLabel.Name = "parkCallLabel";
            this.parkCallLabel.Size = new System.Drawing.Size(347, 15);
            this.parkCallLabel.TabIndex = 19;
            this.parkCallLabel.TabStop = false;
            this.parkCallLabel.Text = "adv.dial.gr1.parkcall";
            // 
            // parkCallTextBox
            // 
            this.parkCallTextBox.Location = new System.Drawing.Point(383, 67);
            this.parkCallTextBox.Name = "parkCallTextBox";
            this.parkCallTextBox.Size = new System.Drawing.Size(92, 20);
            this.parkCallTextBox.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label13.Location = new System.Drawing.Point(8, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(819, 36);
            this.label13.TabIndex = 20;
            this.label13.TabStop = false;
            this.label13.Text = "adv.dial.gr1.hlplb";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.exchangeGroupBox);
            this.tabPage2.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(891, 485);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "adv.exch.text";
            // 
            // exchangeGroupBox
            // 
            this.exchangeGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.exchangeGroupBox.Controls.Add(this.exchangeServerLinkLabel);
            this.exchangeGroupBox.Controls.Add(this.ExSIPIButton);
            this.exchangeGroupBox.Controls.Add(this.ExHostnameIButton);
            this.exchangeGroupBox.Controls.Add(this.ExVoiceMailIButton);
            this.exchangeGroupBox.Controls.Add(this.useExchangeCheckBox);
            this.exchangeGroupBox.Controls.Add(this.label1);
            this.exchangeGroupBox.Controls.Add(this.exchangePortLabel);
            this.exchangeGroupBox.Controls.Add(this.exchangePortTextBox);
            this.exchangeGroupBox.Controls.Add(this.exchageHostTextBox);
            this.exchangeGroupBox.Controls.Add(this.exchangeHostLabel);
            this.exchangeGroupBox.Controls.Add(this.label4);
            this.exchangeGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.exchangeGroupBox.Location = new System.Drawing.Point(16, 5);
            this.exchangeGroupBox.Name = "exchangeGroupBox";
            this.exchangeGroupBox.Size = new System.Drawing.Size(858, 134);
            this.exchangeGroupBox.TabIndex = 0;
            this.exchangeGroupBox.Text = "adv.exch.gr1.text";
            // 
            // exchangeServerLinkLabel
            // 
            this.exchangeServerLinkLabel.Location = new System.Drawing.Point(8, 45);
            this.exchangeServerLinkLabel.Name = "exchangeServerLinkLabel";
            this.exchangeServerLinkLabel.Size = new System.Drawing.Size(356, 18);
            this.exchangeServerLinkLabel.TabIndex = 5;
            this.exchangeServerLinkLabel.Text = "http://www.pbx-vendor.example/blog/docs/exchange-server-configuration/";
            // 
            // ExSIPIButton
            // 
            iconResourceHandle26.File = "help3.png";
            this.ExSIPIButton.Image = iconResourceHandle26;
            this.ExSIPIButton.Location = new System.Drawing.Point(539, 106);
            this.ExSIPIButton.Name = "ExSIPIButton";
            this.ExSIPIButton.Size = new System.Drawing.Size(22, 17);
            this.ExSIPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExSIPIButton.TabIndex = 4;
            this.ExSIPIButton.Text = "advancedSettings.Advanced.ExchangeSIPIButton";
            // 
            // ExHostnameIButton
            // 
            iconResourceHandle27.File = "help3.png";
            this.ExHostnameIButton.Image = iconResourceHandle27;
            this.ExHostnameIButton.Location = new System.Drawing.Point(539, 83);
            this.ExHostnameIButton.Name = "ExHostnameIButton";
            this.ExHostnameIButton.Size = new System.Drawing.Size(22, 17);
            this.ExHostnameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExHostnameIButton.TabIndex = 4;
            this.ExHostnameIButton.Text = "advancedSettings.Advanced.ExchangeIPIButton";
            // 
            // ExVoiceMailIButton
            // 
            iconResourceHandle28.File = "help3.png";
            this.ExVoiceMailIButton.Image = iconResourceHandle28;
            this.ExVoiceMailIButton.Location = new System.Drawing.Point(404, 63);
            this.ExVoiceMailIButton.Name = "ExVoiceMailIButton";
            this.ExVoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.ExVoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExVoiceMailIButton.TabIndex = 4;
            this.ExVoiceMailIButton.Text = "advancedSettings.Advanced.UseExchangeIButton";
            // 
            // useExchangeCheckBox
            // 
            this.useExchangeCheckBox.Checked = false;
            this.useExchangeCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.useExchangeCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.useExchangeCheckBox.Location = new System.Drawing.Point(383, 64);
            this.useExchangeCheckBox.Name = "useExchangeCheckBox";
            this.useExchangeCheckBox.Size = new System.Drawing.Size(15, 16);
            this.useExchangeCheckBox.TabIndex = 1;
            this.useExchangeCheckBox.ThreeState = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "adv.exch.useexchlb";
            // 
            // exchangePortLabel
            // 
            this.exchangePortLabel.Location = new System.Drawing.Point(30, 109);
            this.exchangePortLabel.Name = "exchangePortLabel";
            this.exchangePortLabel.Size = new System.Drawing.Size(347, 15);
            this.exchangePortLabel.TabIndex = 0;
            this.exchangePortLabel.Text = "adv.exch.exchportlb";
            // 
            // exchangePortTextBox
            // 
            this.exchangePortTextBox.Location = new System.Drawing.Point(383, 106);
            this.exchangePortTextBox.Name = "exchangePortTextBox";
            this.exchangePortTextBox.Size = new System.Drawing.Size(150, 20);
            this.exchangePortTextBox.TabIndex = 3;
            // 
            // exchageHostTextBox
            // 
            this.exchageHostTextBox.Location = new System.Drawing.Point(383, 83);
            this.exchageHostTextBox.Name = "exchageHostTextBox";
            this.exchageHostTextBox.Size = new System.Drawing.Size(150, 20);
            this.exchageHostTextBox.TabIndex = 2;
            // 
            // exchangeHostLabel
            // 
            this.exchangeHostLabel.Location = new System.Drawing.Point(30, 89);
            this.exchangeHostLabel.Name = "exchangeHostLabel";
            this.exchangeHostLabel.Size = new System.Drawing.Size(347, 15);
            this.exchangeHostLabel.TabIndex = 0;
            this.exchangeHostLabel.Text = "adv.exch.exchhost";
            // 
            // label4
            // 
            this.label4.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(8, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(844, 29);
            this.label4.TabIndex = 0;
            this.label4.Text = "adv.exch.hlplb";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.conferenceGroupBox);
            this.tabPage5.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(891, 485);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Text = "adv.conf.text";
            // 
            // conferenceGroupBox
            // 
            this.conferenceGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.conferenceGroupBox.Controls.Add(this.promptPanel);
            this.conferenceGroupBox.Controls.Add(this.enablePinIButton);
            this.conferenceGroupBox.Controls.Add(this.pinConferenceLabel);
            this.conferenceGroupBox.Controls.Add(this.pinCheckBox);
            this.conferenceGroupBox.Controls.Add(this.pinPanel);
            this.conferenceGroupBox.Controls.Add(this.ConfAllowedIButton);
            this.conferenceGroupBox.Controls.Add(this.ConfExtensionIButton);
            this.conferenceGroupBox.Controls.Add(this.simConfAllowTextBox);
            this.conferenceGroupBox.Controls.Add(this.simConfAllowLabel);
            this.conferenceGroupBox.Controls.Add(this.confExtLabel);
            this.conferenceGroupBox.Controls.Add(this.confExtTextBox);
            this.conferenceGroupBox.Controls.Add(this.label18);
            this.conferenceGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.conferenceGroupBox.Location = new System.Drawing.Point(16, 5);
            this.conferenceGroupBox.Name = "conferenceGroupBox";
            this.conferenceGroupBox.Size = new System.Drawing.Size(858, 193);
            this.conferenceGroupBox.TabIndex = 1;
            this.conferenceGroupBox.Text = "adv.conf.gr1.text";
            // 
            // promptPanel
            // 
            this.promptPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.promptPanel.Controls.Add(this.deleteMohButton);
            this.promptPanel.Controls.Add(this.recordButton);
            this.promptPanel.Controls.Add(this.playButton);
            this.promptPanel.Controls.Add(this.musicOnHoldTextBox);
            this.promptPanel.Controls.Add(this.musicOnHoldIButton);
            this.promptPanel.Controls.Add(this.browseButton);
            this.promptPanel.Controls.Add(this.musicOnHoldLabel);
            this.promptPanel.Location = new System.Drawing.Point(26, 161);
            this.promptPanel.Name = "promptPanel";
            this.promptPanel.Size = new System.Drawing.Size(751, 27);
            this.promptPanel.TabIndex = 4;
            // 
            // deleteMohButton
            // 
            iconResourceHandle44.File = "Delete.png";
            this.deleteMohButton.Image = iconResourceHandle44;
            this.deleteMohButton.Location = new System.Drawing.Point(643, 5);
            this.deleteMohButton.Name = "deleteMohButton";
            this.deleteMohButton.Size = new System.Drawing.Size(22, 17);
            this.deleteMohButton.TabIndex = 0;
            this.deleteMohButton.TabStop = false;
            this.deleteMohButton.Text = "genSettings.general.delmohIButton";
            this.deleteMohButton.Click += new System.EventHandler(this.deleteMohButton_Click);
            // 
            // recordButton
            // 
            iconResourceHandle29.File = "ico-call-record.png";
            this.recordButton.Image = iconResourceHandle29;
            this.recordButton.Location = new System.Drawing.Point(620, 5);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(22, 17);
            this.recordButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.recordButton.TabIndex = 0;
            this.recordButton.Text = "record.dlg.recordinfo";
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // playButton
            // 
            iconResourceHandle30.File = "ico-play.png";
            this.playButton.Image = iconResourceHandle30;
            this.playButton.Location = new System.Drawing.Point(597, 5);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(22, 17);
            this.playButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.playButton.TabIndex = 0;
            this.playButton.Text = "record.dlg.playinfo";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // musicOnHoldTextBox
            // 
            this.musicOnHoldTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.musicOnHoldTextBox.Location = new System.Drawing.Point(360, 2);
            this.musicOnHoldTextBox.Name = "musicOnHoldTextBox";
            this.musicOnHoldTextBox.ReadOnly = true;
            this.musicOnHoldTextBox.Size = new System.Drawing.Size(138, 21);
            this.musicOnHoldTextBox.TabIndex = 5;
            this.musicOnHoldTextBox.TextChanged += new System.EventHandler(this.musicOnHoldTextBox_TextChanged);
            // 
            // musicOnHoldIButton
            // 
            iconResourceHandle31.File = "help3.png";
            this.musicOnHoldIButton.Image = iconResourceHandle31;
            this.musicOnHoldIButton.Location = new System.Drawing.Point(643, 5);
            this.musicOnHoldIButton.Name = "musicOnHoldIButton";
            this.musicOnHoldIButton.Size = new System.Drawing.Size(22, 17);
            this.musicOnHoldIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.musicOnHoldIButton.TabIndex = 0;
            this.musicOnHoldIButton.Text = "adv.conf.gr1.musiconholdIButton";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(504, 2);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(87, 23);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "addbtn";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // musicOnHoldLabel
            // 
            this.musicOnHoldLabel.Location = new System.Drawing.Point(4, 7);
            this.musicOnHoldLabel.Name = "musicOnHoldLabel";
            this.musicOnHoldLabel.Size = new System.Drawing.Size(350, 16);
            this.musicOnHoldLabel.TabIndex = 0;
            this.musicOnHoldLabel.Text = "adv.conf.gr1.musiconhold";
            // 
            // enablePinIButton
            // 
            iconResourceHandle32.File = "help3.png";
            this.enablePinIButton.Image = iconResourceHandle32;
            this.enablePinIButton.Location = new System.Drawing.Point(406, 119);
            this.enablePinIButton.Name = "enablePinIButton";
            this.enablePinIButton.Size = new System.Drawing.Size(22, 17);
            this.enablePinIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.enablePinIButton.TabIndex = 4;
            this.enablePinIButton.Text = "adv.conf.gr1.enablePinIButton";
            // 
            // pinConferenceLabel
            // 
            this.pinConferenceLabel.Location = new System.Drawing.Point(30, 120);
            this.pinConferenceLabel.Name = "pinConferenceLabel";
            this.pinConferenceLabel.Size = new System.Drawing.Size(350, 15);
            this.pinConferenceLabel.TabIndex = 9;
            this.pinConferenceLabel.Text = "adv.conf.gr1.pincheckbox";
            // 
            // pinCheckBox
            // 
            this.pinCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pinCheckBox.Checked = false;
            this.pinCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.pinCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.pinCheckBox.Location = new System.Drawing.Point(386, 119);
            this.pinCheckBox.Name = "pinCheckBox";
            this.pinCheckBox.Size = new System.Drawing.Size(14, 16);
            this.pinCheckBox.TabIndex = 8;
            this.pinCheckBox.ThreeState = false;
            this.pinCheckBox.Click += new System.EventHandler(this.pinCheckBox_Click);
            // 
            // pinPanel
            // 
            this.pinPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.pinPanel.Controls.Add(this.pinLabel);
            this.pinPanel.Controls.Add(this.showPassButton);
            this.pinPanel.Controls.Add(this.PinIButton);
            this.pinPanel.Controls.Add(this.pinTextBox);
            this.pinPanel.Location = new System.Drawing.Point(26, 137);
            this.pinPanel.Name = "pinPanel";
            this.pinPanel.Size = new System.Drawing.Size(712, 25);
            this.pinPanel.TabIndex = 7;
            // 
            // pinLabel
            // 
            this.pinLabel.Location = new System.Drawing.Point(4, 7);
            this.pinLabel.Name = "pinLabel";
            this.pinLabel.Size = new System.Drawing.Size(350, 15);
            this.pinLabel.TabIndex = 0;
            this.pinLabel.Text = "adv.conf.gr1.pin";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(532, 1);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 6;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // PinIButton
            // 
            iconResourceHandle33.File = "help3.png";
            this.PinIButton.Image = iconResourceHandle33;
            this.PinIButton.Location = new System.Drawing.Point(504, 3);
            this.PinIButton.Name = "PinIButton";
            this.PinIButton.Size = new System.Drawing.Size(22, 17);
            this.PinIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PinIButton.TabIndex = 4;
            this.PinIButton.Text = "advancedSettings.Advanced.PinIButton";
            // 
            // pinTextBox
            // 
            this.pinTextBox.Location = new System.Drawing.Point(360, 2);
            this.pinTextBox.Name = "pinTextBox";
            this.pinTextBox.PasswordChar = '*';
            this.pinTextBox.Size = new System.Drawing.Size(138, 20);
            this.pinTextBox.TabIndex = 2;
            // 
            // ConfAllowedIButton
            // 
            iconResourceHandle34.File = "help3.png";
            this.ConfAllowedIButton.Image = iconResourceHandle34;
            this.ConfAllowedIButton.Location = new System.Drawing.Point(530, 94);
            this.ConfAllowedIButton.Name = "ConfAllowedIButton";
            this.ConfAllowedIButton.Size = new System.Drawing.Size(22, 17);
            this.ConfAllowedIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ConfAllowedIButton.TabIndex = 4;
            this.ConfAllowedIButton.Text = "advancedSettings.Advanced.NumberofSimCallsIButton";
            // 
            // ConfExtensionIButton
            // 
            iconResourceHandle35.File = "help3.png";
            this.ConfExtensionIButton.Image = iconResourceHandle35;
            this.ConfExtensionIButton.Location = new System.Drawing.Point(530, 70);
            this.ConfExtensionIButton.Name = "ConfExtensionIButton";
            this.ConfExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ConfExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ConfExtensionIButton.TabIndex = 4;
            this.ConfExtensionIButton.Text = "advancedSettings.Advanced.ConferceExtIButton";
            // 
            // simConfAllowTextBox
            // 
            this.simConfAllowTextBox.Location = new System.Drawing.Point(386, 94);
            this.simConfAllowTextBox.Name = "simConfAllowTextBox";
            this.simConfAllowTextBox.Size = new System.Drawing.Size(138, 20);
            this.simConfAllowTextBox.TabIndex = 2;
            // 
            // simConfAllowLabel
            // 
            this.simConfAllowLabel.Location = new System.Drawing.Point(30, 99);
            this.simConfAllowLabel.Name = "simConfAllowLabel";
            this.simConfAllowLabel.Size = new System.Drawing.Size(351, 15);
            this.simConfAllowLabel.TabIndex = 0;
            this.simConfAllowLabel.Text = "adv.conf.gr1.simcallslb";
            // 
            // confExtLabel
            // 
            this.confExtLabel.Location = new System.Drawing.Point(30, 77);
            this.confExtLabel.Name = "confExtLabel";
            this.confExtLabel.Size = new System.Drawing.Size(350, 15);
            this.confExtLabel.TabIndex = 0;
            this.confExtLabel.Text = "adv.conf.gr1.cnfext";
            // 
            // confExtTextBox
            // 
            this.confExtTextBox.Location = new System.Drawing.Point(386, 70);
            this.confExtTextBox.Name = "confExtTextBox";
            this.confExtTextBox.Size = new System.Drawing.Size(138, 20);
            this.confExtTextBox.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label18.Location = new System.Drawing.Point(6, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(811, 42);
            this.label18.TabIndex = 0;
            this.label18.Text = "adv.conf.gr1.hlplb";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox5);
            this.tabPage6.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(891, 485);
            this.tabPage6.TabIndex = 4;
            this.tabPage6.Text = "adv.security.text";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.delCertButton);
            this.groupBox5.Controls.Add(this.saveCertButton);
            this.groupBox5.Controls.Add(this.keyLabel);
            this.groupBox5.Controls.Add(this.certLabel);
            this.groupBox5.Controls.Add(this.keyTextBox);
            this.groupBox5.Controls.Add(this.certificateTextBox);
            this.groupBox5.Controls.Add(this.InterfaceIButton);
            this.groupBox5.Controls.Add(this.label37);
            this.groupBox5.Controls.Add(this.interfaceComboBox);
            this.groupBox5.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox5.Location = new System.Drawing.Point(16, 5);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(858, 454);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.Text = "adv.security.secgroup.title";
            // 
            // label6
            // 
            this.label6.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(8, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(821, 43);
            this.label6.TabIndex = 1;
            this.label6.Text = "adv.security.secgroup.helplb";
            // 
            // delCertButton
            // 
            this.delCertButton.Location = new System.Drawing.Point(685, 424);
            this.delCertButton.Name = "delCertButton";
            this.delCertButton.Size = new System.Drawing.Size(142, 23);
            this.delCertButton.TabIndex = 22;
            this.delCertButton.Text = "adv.security.secgroup.delcertbtn";
            this.delCertButton.Click += new System.EventHandler(this.delCertButton_Click);
            // 
            // saveCertButton
            // 
            this.saveCertButton.Location = new System.Drawing.Point(537, 424);
            this.saveCertButton.Name = "saveCertButton";
            this.saveCertButton.Size = new System.Drawing.Size(142, 23);
            this.saveCertButton.TabIndex = 22;
            this.saveCertButton.Text = "adv.security.secgroup.savecertbtn";
            this.saveCertButton.Click += new System.EventHandler(this.saveCertButton_Click);
            // 
            // keyLabel
            // 
            this.keyLabel.Location = new System.Drawing.Point(437, 91);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Size = new System.Drawing.Size(390, 17);
            this.keyLabel.TabIndex = 1;
            this.keyLabel.Text = "adv.security.secgroup.keylb";
            this.keyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // certLabel
            // 
            this.certLabel.Location = new System.Drawing.Point(8, 91);
            this.certLabel.Name = "certLabel";
            this.certLabel.Size = new System.Drawing.Size(390, 17);
            this.certLabel.TabIndex = 1;
            this.certLabel.Text = "adv.security.secgroup.certificatelb";
            this.certLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keyTextBox
            // 
            this.keyTextBox.Location = new System.Drawing.Point(437, 110);
            this.keyTextBox.Multiline = true;
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Both;
            this.keyTextBox.Size = new System.Drawing.Size(390, 307);
            this.keyTextBox.TabIndex = 5;
            // 
            // certificateTextBox
            // 
            this.certificateTextBox.Location = new System.Drawing.Point(8, 110);
            this.certificateTextBox.Multiline = true;
            this.certificateTextBox.Name = "certificateTextBox";
            this.certificateTextBox.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Both;
            this.certificateTextBox.Size = new System.Drawing.Size(390, 307);
            this.certificateTextBox.TabIndex = 5;
            // 
            // InterfaceIButton
            // 
            iconResourceHandle36.File = "help3.png";
            this.InterfaceIButton.Image = iconResourceHandle36;
            this.InterfaceIButton.Location = new System.Drawing.Point(404, 65);
            this.InterfaceIButton.Name = "InterfaceIButton";
            this.InterfaceIButton.Size = new System.Drawing.Size(22, 17);
            this.InterfaceIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.InterfaceIButton.TabIndex = 4;
            this.InterfaceIButton.Text = "adv.security.secgroup.selifaceIB";
            this.toolTip1.SetToolTip(this.InterfaceIButton, "sds");
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(8, 70);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(226, 17);
            this.label37.TabIndex = 1;
            this.label37.Text = "adv.security.secgroup.seliface";
            // 
            // interfaceComboBox
            // 
            this.interfaceComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.interfaceComboBox.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            this.interfaceComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.interfaceComboBox.DropDownWidth = 135;
            this.interfaceComboBox.Location = new System.Drawing.Point(263, 65);
            this.interfaceComboBox.Name = "interfaceComboBox";
            this.interfaceComboBox.Size = new System.Drawing.Size(135, 21);
            this.interfaceComboBox.TabIndex = 3;
            this.interfaceComboBox.SelectedIndexChanged += new System.EventHandler(this.interfaceComboBox_SelectedIndexChanged);
            // 
            // antihackingTabPage
            // 
            this.antihackingTabPage.Controls.Add(this.chalengeReqGroupBox);
            this.antihackingTabPage.Controls.Add(this.redGroupBox);
            this.antihackingTabPage.Controls.Add(this.amberGroupBox);
            this.antihackingTabPage.Controls.Add(this.hlpLabel);
            this.antihackingTabPage.Controls.Add(this.greenGroupBox);
            this.antihackingTabPage.Controls.Add(this.failAuthGroupBox);
            this.antihackingTabPage.Controls.Add(this.blackLstGroupBox);
            this.antihackingTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.antihackingTabPage.Location = new System.Drawing.Point(4, 22);
            this.antihackingTabPage.Name = "antihackingTabPage";
            this.antihackingTabPage.Size = new System.Drawing.Size(891, 485);
            this.antihackingTabPage.TabIndex = 5;
            this.antihackingTabPage.Text = "adv.ahacking.tabname";
            // 
            // chalengeReqGroupBox
            // 
            this.chalengeReqGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.chalengeReqGroupBox.Controls.Add(this.chalengeHlpLabel);
            this.chalengeReqGroupBox.Controls.Add(this.chalengeTxtLabel);
            this.chalengeReqGroupBox.Controls.Add(this.chalengeReqFailTextBox);
            this.chalengeReqGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.chalengeReqGroupBox.Location = new System.Drawing.Point(16, 124);
            this.chalengeReqGroupBox.Name = "chalengeReqGroupBox";
            this.chalengeReqGroupBox.Size = new System.Drawing.Size(858, 77);
            this.chalengeReqGroupBox.TabIndex = 0;
            this.chalengeReqGroupBox.Text = "adv.ahacking.chalengefail";
            // 
            // chalengeHlpLabel
            // 
            this.chalengeHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.chalengeHlpLabel.Location = new System.Drawing.Point(8, 18);
            this.chalengeHlpLabel.Name = "chalengeHlpLabel";
            this.chalengeHlpLabel.Size = new System.Drawing.Size(832, 27);
            this.chalengeHlpLabel.TabIndex = 0;
            this.chalengeHlpLabel.Text = "adv.ahacking.chalengehlp";
            // 
            // chalengeTxtLabel
            // 
            this.chalengeTxtLabel.Location = new System.Drawing.Point(30, 51);
            this.chalengeTxtLabel.Name = "chalengeTxtLabel";
            this.chalengeTxtLabel.Size = new System.Drawing.Size(256, 17);
            this.chalengeTxtLabel.TabIndex = 2;
            this.chalengeTxtLabel.Text = "adv.ahacking.chalengetxt";
            // 
            // chalengeReqFailTextBox
            // 
            this.chalengeReqFailTextBox.Location = new System.Drawing.Point(292, 51);
            this.chalengeReqFailTextBox.Name = "chalengeReqFailTextBox";
            this.chalengeReqFailTextBox.Size = new System.Drawing.Size(69, 20);
            this.chalengeReqFailTextBox.TabIndex = 1;
            this.chalengeReqFailTextBox.Text = "1000";
            // 
            // redGroupBox
            // 
            this.redGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.redGroupBox.Controls.Add(this.valredLabel);
            this.redGroupBox.Controls.Add(this.securityRedTextBox);
            this.redGroupBox.Controls.Add(this.redHlpLabel);
            this.redGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.redGroupBox.Location = new System.Drawing.Point(16, 456);
            this.redGroupBox.Name = "redGroupBox";
            this.redGroupBox.Size = new System.Drawing.Size(858, 77);
            this.redGroupBox.TabIndex = 8;
            this.redGroupBox.Text = "adv.ahacking.red";
            // 
            // valredLabel
            // 
            this.valredLabel.Location = new System.Drawing.Point(30, 54);
            this.valredLabel.Name = "valredLabel";
            this.valredLabel.Size = new System.Drawing.Size(256, 17);
            this.valredLabel.TabIndex = 2;
            this.valredLabel.Text = "adv.ahacking.valamber";
            // 
            // securityRedTextBox
            // 
            this.securityRedTextBox.Location = new System.Drawing.Point(292, 51);
            this.securityRedTextBox.Name = "securityRedTextBox";
            this.securityRedTextBox.Size = new System.Drawing.Size(69, 20);
            this.securityRedTextBox.TabIndex = 9;
            this.securityRedTextBox.Text = "2000";
            // 
            // redHlpLabel
            // 
            this.redHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.redHlpLabel.Location = new System.Drawing.Point(8, 18);
            this.redHlpLabel.Name = "redHlpLabel";
            this.redHlpLabel.Size = new System.Drawing.Size(832, 27);
            this.redHlpLabel.TabIndex = 0;
            this.redHlpLabel.Text = "adv.ahacking.redHlp";
            // 
            // amberGroupBox
            // 
            this.amberGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.amberGroupBox.Controls.Add(this.label10);
            this.amberGroupBox.Controls.Add(this.valAmberLabel);
            this.amberGroupBox.Controls.Add(this.securityAmberTextBox);
            this.amberGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.amberGroupBox.Location = new System.Drawing.Point(16, 373);
            this.amberGroupBox.Name = "amberGroupBox";
            this.amberGroupBox.Size = new System.Drawing.Size(858, 77);
            this.amberGroupBox.TabIndex = 6;
            this.amberGroupBox.Text = "adv.ahacking.amber";
            // 
            // label10
            // 
            this.label10.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(8, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(832, 27);
            this.label10.TabIndex = 0;
            this.label10.Text = "adv.ahacking.amberHlp";
            // 
            // valAmberLabel
            // 
            this.valAmberLabel.Location = new System.Drawing.Point(30, 54);
            this.valAmberLabel.Name = "valAmberLabel";
            this.valAmberLabel.Size = new System.Drawing.Size(256, 17);
            this.valAmberLabel.TabIndex = 2;
            this.valAmberLabel.Text = "adv.ahacking.valamber";
            // 
            // securityAmberTextBox
            // 
            this.securityAmberTextBox.Location = new System.Drawing.Point(292, 51);
            this.securityAmberTextBox.Name = "securityAmberTextBox";
            this.securityAmberTextBox.Size = new System.Drawing.Size(69, 20);
            this.securityAmberTextBox.TabIndex = 7;
            this.securityAmberTextBox.Text = "1000";
            // 
            // hlpLabel
            // 
            this.hlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.hlpLabel.Location = new System.Drawing.Point(16, 11);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(824, 30);
            this.hlpLabel.TabIndex = 5;
            this.hlpLabel.Text = "adv.ahacking.hlplbl";
            // 
            // greenGroupBox
            // 
            this.greenGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.greenGroupBox.Controls.Add(this.label27);
            this.greenGroupBox.Controls.Add(this.valGreenLabel);
            this.greenGroupBox.Controls.Add(this.securityGreenTextBox);
            this.greenGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.greenGroupBox.Location = new System.Drawing.Point(16, 290);
            this.greenGroupBox.Name = "greenGroupBox";
            this.greenGroupBox.Size = new System.Drawing.Size(858, 77);
            this.greenGroupBox.TabIndex = 4;
            this.greenGroupBox.Text = "adv.ahacking.green";
            // 
            // label27
            // 
            this.label27.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label27.Location = new System.Drawing.Point(8, 18);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(832, 27);
            this.label27.TabIndex = 0;
            this.label27.Text = "adv.ahacking.greenHlp";
            // 
            // valGreenLabel
            // 
            this.valGreenLabel.Location = new System.Drawing.Point(30, 54);
            this.valGreenLabel.Name = "valGreenLabel";
            this.valGreenLabel.Size = new System.Drawing.Size(256, 17);
            this.valGreenLabel.TabIndex = 2;
            this.valGreenLabel.Text = "adv.ahacking.valgreen";
            // 
            // securityGreenTextBox
            // 
            this.securityGreenTextBox.Location = new System.Drawing.Point(292, 51);
            this.securityGreenTextBox.Name = "securityGreenTextBox";
            this.securityGreenTextBox.Size = new System.Drawing.Size(69, 20);
            this.securityGreenTextBox.TabIndex = 5;
            this.securityGreenTextBox.Text = "1000";
            // 
            // failAuthGroupBox
            // 
            this.failAuthGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.failAuthGroupBox.Controls.Add(this.label29);
            this.failAuthGroupBox.Controls.Add(this.valAuthLabel);
            this.failAuthGroupBox.Controls.Add(this.failAuthTextBox);
            this.failAuthGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.failAuthGroupBox.Location = new System.Drawing.Point(16, 41);
            this.failAuthGroupBox.Name = "failAuthGroupBox";
            this.failAuthGroupBox.Size = new System.Drawing.Size(858, 77);
            this.failAuthGroupBox.TabIndex = 0;
            this.failAuthGroupBox.Text = "adv.ahacking.failauth";
            // 
            // label29
            // 
            this.label29.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label29.Location = new System.Drawing.Point(8, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(832, 27);
            this.label29.TabIndex = 0;
            this.label29.Text = "adv.ahacking.failauthHlp";
            // 
            // valAuthLabel
            // 
            this.valAuthLabel.Location = new System.Drawing.Point(30, 51);
            this.valAuthLabel.Name = "valAuthLabel";
            this.valAuthLabel.Size = new System.Drawing.Size(256, 17);
            this.valAuthLabel.TabIndex = 2;
            this.valAuthLabel.Text = "adv.ahacking.valFailAuth";
            // 
            // failAuthTextBox
            // 
            this.failAuthTextBox.Location = new System.Drawing.Point(292, 51);
            this.failAuthTextBox.Name = "failAuthTextBox";
            this.failAuthTextBox.Size = new System.Drawing.Size(69, 20);
            this.failAuthTextBox.TabIndex = 1;
            this.failAuthTextBox.Text = "50";
            // 
            // blackLstGroupBox
            // 
            this.blackLstGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.blackLstGroupBox.Controls.Add(this.label28);
            this.blackLstGroupBox.Controls.Add(this.valBlkLabel);
            this.blackLstGroupBox.Controls.Add(this.blackListTextBox);
            this.blackLstGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.blackLstGroupBox.Location = new System.Drawing.Point(16, 207);
            this.blackLstGroupBox.Name = "blackLstGroupBox";
            this.blackLstGroupBox.Size = new System.Drawing.Size(858, 77);
            this.blackLstGroupBox.TabIndex = 2;
            this.blackLstGroupBox.Text = "adv.ahacking.blcklst";
            // 
            // label28
            // 
            this.label28.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label28.Location = new System.Drawing.Point(8, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(832, 27);
            this.label28.TabIndex = 0;
            this.label28.Text = "adv.ahacking.blcklstHlp";
            // 
            // valBlkLabel
            // 
            this.valBlkLabel.Location = new System.Drawing.Point(30, 54);
            this.valBlkLabel.Name = "valBlkLabel";
            this.valBlkLabel.Size = new System.Drawing.Size(256, 17);
            this.valBlkLabel.TabIndex = 2;
            this.valBlkLabel.Text = "adv.ahacking.valblcklst";
            // 
            // blackListTextBox
            // 
            this.blackListTextBox.Location = new System.Drawing.Point(292, 51);
            this.blackListTextBox.Name = "blackListTextBox";
            this.blackListTextBox.Size = new System.Drawing.Size(69, 20);
            this.blackListTextBox.TabIndex = 3;
            this.blackListTextBox.Text = "1800";
            // 
            // blackListTabPage
            // 
            this.blackListTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.blackListTabPage.Location = new System.Drawing.Point(4, 22);
            this.blackListTabPage.Name = "blackListTabPage";
            this.blackListTabPage.Size = new System.Drawing.Size(891, 485);
            this.blackListTabPage.TabIndex = 6;
            this.blackListTabPage.Text = "adv.blacklst.tabname";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.panel2);
            this.tabPage7.Controls.Add(this.label15);
            this.tabPage7.Controls.Add(this.prmDataGridView);
            this.tabPage7.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(891, 485);
            this.tabPage7.TabIndex = 7;
            this.tabPage7.Text = "adv.prm.text";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel2.Controls.Add(this.filterLabel);
            this.panel2.Controls.Add(this.searchButton);
            this.panel2.Controls.Add(this.filterTextBox);
            this.panel2.Location = new System.Drawing.Point(3, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(872, 30);
            this.panel2.TabIndex = 6;
            // 
            // filterLabel
            // 
            this.filterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterLabel.Location = new System.Drawing.Point(3, 8);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(206, 15);
            this.filterLabel.TabIndex = 3;
            this.filterLabel.Text = "adv.prm.filter";
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(386, 5);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(84, 22);
            this.searchButton.TabIndex = 5;
            this.searchButton.Text = "searchbtn";
            this.searchButton.Visible = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(215, 6);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(165, 20);
            this.filterTextBox.TabIndex = 4;
            this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(872, 39);
            this.label15.TabIndex = 0;
            this.label15.Text = "adv.prm.hlplb";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prmDataGridView
            // 
            this.prmDataGridView.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.prmDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.prmDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.prmDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.prmName,
            this.prmDesc,
            this.prmValue});
            this.prmDataGridView.ItemsPerPage = 500;
            this.prmDataGridView.Location = new System.Drawing.Point(3, 73);
            this.prmDataGridView.Name = "prmDataGridView";
            this.prmDataGridView.RowHeadersWidth = 50;
            this.prmDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.prmDataGridView.Size = new System.Drawing.Size(885, 467);
            this.prmDataGridView.TabIndex = 2;
            this.prmDataGridView.TotalItems = 1;
            this.prmDataGridView.Sorted += new System.EventHandler(this.prmDataGridView_Sorted);
            this.prmDataGridView.UserDeletingRow += new Gizmox.WebGUI.Forms.DataGridViewRowCancelEventHandler(this.prmDataGridView_UserDeletingRow);
            // 
            // prmName
            // 
            this.prmName.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.prmName.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.prmName.HeaderText = "adv.prm.grid.namecol";
            this.prmName.MaxInputLength = -1;
            this.prmName.Name = "prmName";
            this.prmName.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.prmName.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.prmName.Width = 200;
            // 
            // prmDesc
            // 
            this.prmDesc.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.prmDesc.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.prmDesc.HeaderText = "adv.prm.grid.desccol";
            this.prmDesc.MaxInputLength = -1;
            this.prmDesc.Name = "prmDesc";
            this.prmDesc.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.prmDesc.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.prmDesc.Width = 280;
            // 
            // prmValue
            // 
            this.prmValue.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.prmValue.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.prmValue.HeaderText = "adv.prm.grid.valccol";
            this.prmValue.MaxInputLength = -1;
            this.prmValue.Name = "prmValue";
            this.prmValue.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.prmValue.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.prmValue.Width = 250;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.callDataRecordingGroupBox);
            this.tabPage8.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(902, 551);
            this.tabPage8.TabIndex = 8;
            this.tabPage8.Text = "adv.cdr.text";
            // 
            // callDataRecordingGroupBox
            // 
            this.callDataRecordingGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.callDataRecordingGroupBox.Controls.Add(this.cdrpluginIButton);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrPluginLabel);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrPluginCheckBox);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrpassiveIButton);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrPassiveLabel);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrPasiveCheckBox);
            this.callDataRecordingGroupBox.Controls.Add(this.callHistIntTextBox);
            this.callDataRecordingGroupBox.Controls.Add(this.callHistIntLabel);
            this.callDataRecordingGroupBox.Controls.Add(this.pictureBox15);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrSocketCheckBox);
            this.callDataRecordingGroupBox.Controls.Add(this.label25);
            this.callDataRecordingGroupBox.Controls.Add(this.pictureBox14);
            this.callDataRecordingGroupBox.Controls.Add(this.label17);
            this.callDataRecordingGroupBox.Controls.Add(this.pictureBox17);
            this.callDataRecordingGroupBox.Controls.Add(this.pictureBox19);
            this.callDataRecordingGroupBox.Controls.Add(this.label33);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrSingleCheckBox);
            this.callDataRecordingGroupBox.Controls.Add(this.label36);
            this.callDataRecordingGroupBox.Controls.Add(this.cdrPerCallCheckBox);
            this.callDataRecordingGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.callDataRecordingGroupBox.Location = new System.Drawing.Point(16, 4);
            this.callDataRecordingGroupBox.Name = "callDataRecordingGroupBox";
            this.callDataRecordingGroupBox.Size = new System.Drawing.Size(858, 214);
            this.callDataRecordingGroupBox.TabIndex = 0;
            this.callDataRecordingGroupBox.Text = "adv.cdr.cdrgrp.tile";
            // 
            // cdrpluginIButton
            // 
            iconResourceHandle37.File = "help3.png";
            this.cdrpluginIButton.Image = iconResourceHandle37;
            this.cdrpluginIButton.Location = new System.Drawing.Point(408, 167);
            this.cdrpluginIButton.Name = "cdrpluginIButton";
            this.cdrpluginIButton.Size = new System.Drawing.Size(22, 17);
            this.cdrpluginIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.cdrpluginIButton.TabIndex = 4;
            this.cdrpluginIButton.Text = "adv.cdr.cdrgrp.cdrpluginIButton";
            // 
            // cdrPluginLabel
            // 
            this.cdrPluginLabel.Location = new System.Drawing.Point(30, 165);
            this.cdrPluginLabel.Name = "cdrPluginLabel";
            this.cdrPluginLabel.Size = new System.Drawing.Size(346, 15);
            this.cdrPluginLabel.TabIndex = 0;
            this.cdrPluginLabel.Text = "adv.cdr.cdrgrp.cdrplugin";
            // 
            // cdrPluginCheckBox
            // 
            this.cdrPluginCheckBox.Checked = false;
            this.cdrPluginCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.cdrPluginCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.cdrPluginCheckBox.Location = new System.Drawing.Point(382, 167);
            this.cdrPluginCheckBox.Name = "cdrPluginCheckBox";
            this.cdrPluginCheckBox.Size = new System.Drawing.Size(15, 18);
            this.cdrPluginCheckBox.TabIndex = 5;
            this.cdrPluginCheckBox.ThreeState = false;
            // 
            // cdrpassiveIButton
            // 
            iconResourceHandle38.File = "help3.png";
            this.cdrpassiveIButton.Image = iconResourceHandle38;
            this.cdrpassiveIButton.Location = new System.Drawing.Point(408, 143);
            this.cdrpassiveIButton.Name = "cdrpassiveIButton";
            this.cdrpassiveIButton.Size = new System.Drawing.Size(22, 17);
            this.cdrpassiveIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.cdrpassiveIButton.TabIndex = 4;
            this.cdrpassiveIButton.Text = "adv.cdr.cdrgrp.cdrpassiveIButton";
            // 
            // cdrPassiveLabel
            // 
            this.cdrPassiveLabel.Location = new System.Drawing.Point(30, 143);
            this.cdrPassiveLabel.Name = "cdrPassiveLabel";
            this.cdrPassiveLabel.Size = new System.Drawing.Size(346, 15);
            this.cdrPassiveLabel.TabIndex = 0;
            this.cdrPassiveLabel.Text = "adv.cdr.cdrgrp.cdrpassive";
            // 
            // cdrPasiveCheckBox
            // 
            this.cdrPasiveCheckBox.Checked = false;
            this.cdrPasiveCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.cdrPasiveCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.cdrPasiveCheckBox.Location = new System.Drawing.Point(382, 143);
            this.cdrPasiveCheckBox.Name = "cdrPasiveCheckBox";
            this.cdrPasiveCheckBox.Size = new System.Drawing.Size(15, 18);
            this.cdrPasiveCheckBox.TabIndex = 5;
            this.cdrPasiveCheckBox.ThreeState = false;
            // 
            // callHistIntTextBox
            // 
            this.callHistIntTextBox.Location = new System.Drawing.Point(382, 187);
            this.callHistIntTextBox.Name = "callHistIntTextBox";
            this.callHistIntTextBox.Size = new System.Drawing.Size(59, 20);
            this.callHistIntTextBox.TabIndex = 4;
            // 
            // callHistIntLabel
            // 
            this.callHistIntLabel.Location = new System.Drawing.Point(30, 187);
            this.callHistIntLabel.Name = "callHistIntLabel";
            this.callHistIntLabel.Size = new System.Drawing.Size(347, 15);
            this.callHistIntLabel.TabIndex = 0;
            this.callHistIntLabel.Text = "adv.cdr.cdrgrp.cdrrecint";
            // 
            // pictureBox15
            // 
            iconResourceHandle39.File = "help3.png";
            this.pictureBox15.Image = iconResourceHandle39;
            this.pictureBox15.Location = new System.Drawing.Point(447, 187);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(22, 17);
            this.pictureBox15.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox15.TabIndex = 4;
            this.pictureBox15.Text = "adv.cdr.cdrgrp.cdrrecintIB";
            // 
            // cdrSocketCheckBox
            // 
            this.cdrSocketCheckBox.Checked = false;
            this.cdrSocketCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.cdrSocketCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.cdrSocketCheckBox.Location = new System.Drawing.Point(382, 121);
            this.cdrSocketCheckBox.Name = "cdrSocketCheckBox";
            this.cdrSocketCheckBox.Size = new System.Drawing.Size(15, 18);
            this.cdrSocketCheckBox.TabIndex = 5;
            this.cdrSocketCheckBox.ThreeState = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(30, 121);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(346, 15);
            this.label25.TabIndex = 0;
            this.label25.Text = "adv.cdr.cdrgrp.cdrsoket";
            // 
            // pictureBox14
            // 
            iconResourceHandle40.File = "help3.png";
            this.pictureBox14.Image = iconResourceHandle40;
            this.pictureBox14.Location = new System.Drawing.Point(408, 120);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(22, 17);
            this.pictureBox14.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox14.TabIndex = 4;
            this.pictureBox14.Text = "adv.cdr.cdrgrp.cdrsoketIB";
            // 
            // label17
            // 
            this.label17.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label17.Location = new System.Drawing.Point(8, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(830, 45);
            this.label17.TabIndex = 0;
            this.label17.Text = "adv.cdr.cdrgrp.desc";
            // 
            // pictureBox17
            // 
            iconResourceHandle41.File = "help3.png";
            this.pictureBox17.Image = iconResourceHandle41;
            this.pictureBox17.Location = new System.Drawing.Point(408, 98);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(22, 17);
            this.pictureBox17.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox17.TabIndex = 4;
            this.pictureBox17.Text = "adv.cdr.cdrgrp.cdrpercallIB";
            // 
            // pictureBox19
            // 
            iconResourceHandle42.File = "help3.png";
            this.pictureBox19.Image = iconResourceHandle42;
            this.pictureBox19.Location = new System.Drawing.Point(408, 75);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(22, 17);
            this.pictureBox19.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox19.TabIndex = 4;
            this.pictureBox19.Text = "adv.cdr.cdrgrp.cdrsingleIB";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(30, 75);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(346, 15);
            this.label33.TabIndex = 0;
            this.label33.Text = "adv.cdr.cdrgrp.cdrsingle";
            // 
            // cdrSingleCheckBox
            // 
            this.cdrSingleCheckBox.Checked = false;
            this.cdrSingleCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.cdrSingleCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.cdrSingleCheckBox.Location = new System.Drawing.Point(382, 76);
            this.cdrSingleCheckBox.Name = "cdrSingleCheckBox";
            this.cdrSingleCheckBox.Size = new System.Drawing.Size(15, 18);
            this.cdrSingleCheckBox.TabIndex = 2;
            this.cdrSingleCheckBox.ThreeState = false;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(30, 99);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(346, 15);
            this.label36.TabIndex = 0;
            this.label36.Text = "adv.cdr.cdrgrp.cdrpercall";
            // 
            // cdrPerCallCheckBox
            // 
            this.cdrPerCallCheckBox.Checked = false;
            this.cdrPerCallCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.cdrPerCallCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.cdrPerCallCheckBox.Location = new System.Drawing.Point(382, 99);
            this.cdrPerCallCheckBox.Name = "cdrPerCallCheckBox";
            this.cdrPerCallCheckBox.Size = new System.Drawing.Size(15, 18);
            this.cdrPerCallCheckBox.TabIndex = 5;
            this.cdrPerCallCheckBox.ThreeState = false;
            // 
            // applyButon
            // 
            this.applyButon.Location = new System.Drawing.Point(200, 3);
            this.applyButon.Name = "applyButon";
            this.applyButon.Size = new System.Drawing.Size(75, 23);
            this.applyButon.TabIndex = 42;
            this.applyButon.Text = "appbtn";
            this.applyButon.Click += new System.EventHandler(this.applyButon_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(119, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 41;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(38, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 40;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label35.Location = new System.Drawing.Point(27, 6);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(873, 21);
            this.label35.TabIndex = 0;
            this.label35.Text = "adv.title";
            // 
            // pictureBox3
            // 
            iconResourceHandle43.File = "Advanced.png";
            this.pictureBox3.Image = iconResourceHandle43;
            this.pictureBox3.Location = new System.Drawing.Point(5, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.applyButon);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Location = new System.Drawing.Point(640, 610);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(280, 34);
            this.buttonsPanel.TabIndex = 39;
            // 
            // object_4698f746_9c8a_497c_a973_0a3453d7033e
            // 
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.NotSet;
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.MaxInputLength = -1;
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.Name = "object_4698f746_9c8a_497c_a973_0a3453d7033e";
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Automatic;
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.NotSet;
            this.object_4698f746_9c8a_497c_a973_0a3453d7033e.Width = 100;
            // 
            // AdvancedOptions
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.tabControl);
            this.Location = new System.Drawing.Point(15, -84);
            this.Size = new System.Drawing.Size(931, 657);
            this.Text = "AdvancedOptions";
            ((System.ComponentModel.ISupportInitialize)(this.prmDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
