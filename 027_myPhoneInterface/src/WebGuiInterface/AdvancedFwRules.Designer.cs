namespace WebGuiInterface
{
	public partial class AdvancedFwRules : myPhoneInterface.Base_Controls.BaseControl
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.advFwRulesTabControl = new Gizmox.WebGUI.Forms.TabControl();
            this.availableTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.phoneBusyGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeAvPhBsyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeAvPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeAvPhBsyTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypePhBsyPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobilePhBsyAvRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.phBsyDiffBehavCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.diffBehavPhBusyGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeAvPhBsyDiffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypePhBsyDiffPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeAvPhBsyDiffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeAvPhBsyDiffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mobilePhBsyDiffBehAvRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.vmPhBsyDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extPhBusyDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.disconnectPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extPhBsyDiffBehComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.giveBusyIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.usePhoneCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extensionsPhoneBsyComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailPhoneBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionPhoneBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.giveBusyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.hlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.availableHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.noAnswerGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeAvNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeAvNoAnswTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeAvNoAnswCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.disconnectRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.avNoAnswPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobileNoAnswAvRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.noAnswDiffBehavCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.diffBehavNoAnswGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeAvNoAnswDiffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeAvDiffPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeAvNoAnswDiffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeAvNoAnswDiffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mobileNoAnswDiffBehAvRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.sendToExtDiffBehavIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extNoAnswDiffBehavComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.disconnNoAnswDiffBehavRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.toExtNoAnswDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.toVMNoAnswDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ifNotAnswIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.sendToExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionsNoAnswComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.noAnswTimeout = new Gizmox.WebGUI.Forms.TextBox();
            this.secThenHlplabel = new Gizmox.WebGUI.Forms.Label();
            this.ifHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.toExtensNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMaillNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.awayTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.awayHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.fwExternalCallsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.deflectAwayRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.deflAwayTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobileAwayExternalRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
            this.dontFwrAwayExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.boomerangAwayExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extOrSkypeAwayExtTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extensionsAwayExtComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailAwayExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extAwayExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeAwayExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.fwrdInternalCallsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.mobileAwayInternalRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ExtOrSkypeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.sendToExtensIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.dontFwrdAwayIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.boomerangAwayIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extOrSkypeAwayIntTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extensionsAwayIntComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailAwayIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionAwayIntlRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extSkypeAwayIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.fwrdAllToLabel = new Gizmox.WebGUI.Forms.Label();
            this.outOfficeTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.fwrdIntOutOffGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.mobileOutOffIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.dontFwrOutOffIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeOutOffIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extOutOffIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.boomerangOutOffIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeOutOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extensionsOutComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailOutOffIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsOutOffIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeOutOffIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.fwrdExtOutOffGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.deflOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.deflOutOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobileOutOffExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.dontFwrOutOffExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeOutOffExternIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extExternIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.boomerangOutOffExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extOrSkypeExternalTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extOutOffExternalComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailOutOffExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsOutOffExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeOutOffExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.externalHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.outOfficeHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.custom1TabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.noAnswCust1GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeCNoAnswCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeCNoAnswPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeCNoAnswTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeCNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mobileNoAnswCust1RadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.diffBehIntNoAnwCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.noAnswDiffBehavGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeCNoAnswDiffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeCNoAnswDiffPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeCNoAnswDiffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeCNoAnswDiffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mobileNoAnswDiffBehCust1IntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsDiffBehIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extNoAnswDiffBehcomboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.disconnNoAnswDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoAnswDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMailNoAnswDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.noAnswIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extNoAnswComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.timeoutNoAnswTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.timeoutLabel = new Gizmox.WebGUI.Forms.Label();
            this.disconnNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMailNoAnswRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.custom1HlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.phBsyCustom1GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeCPhBsyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.skypeCPhBsyPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeCPhBsyTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeCPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.mobilePhBsyCust1radioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.diffBehavIntPhBsyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.phBsyDiffBehavGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.skypeCPhBsyDiffPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.skypeCPhBsyDiffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.skypeCPhBsyDiffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.skypeCPhBsyDiffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.mobilePhBsyCust1DiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.vmPhBsyCust1RadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extPhBsyDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.disconnPhBsyDiffBehRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsPhBsyDiffBComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.extPhBsyButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.usePbxPhBsyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extPhBsyComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.giveBsyPhBsyRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.custom2TabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.custom2HlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.fwrdExtCust2GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.deflCustRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.deflCustTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
            this.mobileCust2ExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extSkypeExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionsExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.dontFwrdExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.boomerangExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extOrSkypeExtTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extensionsExtComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOrSkypeExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.custom2ExternalHlpLlabel = new Gizmox.WebGUI.Forms.Label();
            this.fwrdIntCust1GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.mobileCust2IntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extSkypeIntIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extensionsIntIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.dontFwrdIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.boomerangIntCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.extOrSkypeIntTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extensionsIntComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extensionsIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOrSkypeIntRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.custom2InternalHlpLabel = new Gizmox.WebGUI.Forms.Label();
            this.exceptionsTabPage = new Gizmox.WebGUI.Forms.TabPage();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.splitContainer1 = new Gizmox.WebGUI.Forms.SplitContainer();
            this.ringMobileGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ringMobileCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.ringMobileAwayGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ringMobileAwayCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.ringMobileOutOffGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ringMobileOutOffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.ringMobileCust1GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ringMobileCust1CheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.ringMobileCust2GroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ringMobileCust2CheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // advFwRulesTabControl
            // 
            this.advFwRulesTabControl.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.advFwRulesTabControl.BackColor = System.Drawing.SystemColors.Window;
            this.advFwRulesTabControl.Controls.Add(this.availableTabPage);
            this.advFwRulesTabControl.Controls.Add(this.awayTabPage);
            this.advFwRulesTabControl.Controls.Add(this.outOfficeTabPage);
            this.advFwRulesTabControl.Controls.Add(this.custom1TabPage);
            this.advFwRulesTabControl.Controls.Add(this.custom2TabPage);
            this.advFwRulesTabControl.Controls.Add(this.exceptionsTabPage);
            this.advFwRulesTabControl.Location = new System.Drawing.Point(3, 4);
            this.advFwRulesTabControl.Multiline = false;
            this.advFwRulesTabControl.Name = "advFwRulesTabControl";
            this.advFwRulesTabControl.SelectedIndex = 0;
            this.advFwRulesTabControl.Size = new System.Drawing.Size(734, 790);
            this.advFwRulesTabControl.TabIndex = 0;
            // 
            // availableTabPage
            // 
            this.availableTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.availableTabPage.Controls.Add(this.ringMobileGroupBox);
            this.availableTabPage.Controls.Add(this.phoneBusyGroupBox);
            this.availableTabPage.Controls.Add(this.availableHlpLabel);
            this.availableTabPage.Controls.Add(this.noAnswerGroupBox);
            this.availableTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.availableTabPage.Location = new System.Drawing.Point(4, 22);
            this.availableTabPage.Name = "availableTabPage";
            this.availableTabPage.Size = new System.Drawing.Size(710, 74);
            this.availableTabPage.TabIndex = 0;
            this.availableTabPage.Text = "editext.fwr.available";
            // 
            // phoneBusyGroupBox
            // 
            this.phoneBusyGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.phoneBusyGroupBox.Controls.Add(this.skypeAvPhBsyCheckBox);
            this.phoneBusyGroupBox.Controls.Add(this.skypeAvPhBsyRadioButton);
            this.phoneBusyGroupBox.Controls.Add(this.skypeAvPhBsyTextBox);
            this.phoneBusyGroupBox.Controls.Add(this.skypePhBsyPictureBox);
            this.phoneBusyGroupBox.Controls.Add(this.mobilePhBsyAvRadioButton);
            this.phoneBusyGroupBox.Controls.Add(this.phBsyDiffBehavCheckBox);
            this.phoneBusyGroupBox.Controls.Add(this.diffBehavPhBusyGroupBox);
            this.phoneBusyGroupBox.Controls.Add(this.giveBusyIButton);
            this.phoneBusyGroupBox.Controls.Add(this.usePhoneCheckBox);
            this.phoneBusyGroupBox.Controls.Add(this.extensionsPhoneBsyComboBox);
            this.phoneBusyGroupBox.Controls.Add(this.voiceMailPhoneBsyRadioButton);
            this.phoneBusyGroupBox.Controls.Add(this.extensionPhoneBsyRadioButton);
            this.phoneBusyGroupBox.Controls.Add(this.giveBusyRadioButton);
            this.phoneBusyGroupBox.Controls.Add(this.hlpLabel);
            this.phoneBusyGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.phoneBusyGroupBox.Location = new System.Drawing.Point(16, 363);
            this.phoneBusyGroupBox.Name = "phoneBusyGroupBox";
            this.phoneBusyGroupBox.Size = new System.Drawing.Size(677, 349);
            this.phoneBusyGroupBox.TabIndex = 20;
            this.phoneBusyGroupBox.Text = "editext.fwrgrp2.title";
            // 
            // skypeAvPhBsyCheckBox
            // 
            this.skypeAvPhBsyCheckBox.Checked = false;
            this.skypeAvPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.skypeAvPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.skypeAvPhBsyCheckBox.Location = new System.Drawing.Point(19, 127);
            this.skypeAvPhBsyCheckBox.Name = "skypeAvPhBsyCheckBox";
            this.skypeAvPhBsyCheckBox.Size = new System.Drawing.Size(496, 18);
            this.skypeAvPhBsyCheckBox.TabIndex = 27;
            this.skypeAvPhBsyCheckBox.Text = "editext.fwrgrp3.boomerang";
            this.skypeAvPhBsyCheckBox.ThreeState = false;
            // 
            // skypeAvPhBsyRadioButton
            // 
            this.skypeAvPhBsyRadioButton.Location = new System.Drawing.Point(19, 106);
            this.skypeAvPhBsyRadioButton.Name = "skypeAvPhBsyRadioButton";
            this.skypeAvPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);
            this.skypeAvPhBsyRadioButton.TabIndex = 25;
            this.skypeAvPhBsyRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeAvPhBsyRadioButton.CheckedChanged += new System.EventHandler(this.skypeAvPhBsyRadioButton_CheckedChanged);
            // 
            // skypeAvPhBsyTextBox
            // 
            this.skypeAvPhBsyTextBox.Location = new System.Drawing.Point(331, 105);
            this.skypeAvPhBsyTextBox.Name = "skypeAvPhBsyTextBox";
            this.skypeAvPhBsyTextBox.Size = new System.Drawing.Size(182, 20);
            this.skypeAvPhBsyTextBox.TabIndex = 26;
            this.skypeAvPhBsyTextBox.Click += new System.EventHandler(this.skypeAvPhBsyTextBox_Click);
            // 
            // skypePhBsyPictureBox
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle.File = "help3.png";
            this.skypePhBsyPictureBox.Image = resourceHandle;
            this.skypePhBsyPictureBox.Location = new System.Drawing.Point(519, 104);
            this.skypePhBsyPictureBox.Name = "skypePhBsyPictureBox";
            this.skypePhBsyPictureBox.Size = new System.Drawing.Size(22, 17);
            this.skypePhBsyPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.skypePhBsyPictureBox.TabIndex = 8;
            this.skypePhBsyPictureBox.TabStop = false;
            this.skypePhBsyPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // mobilePhBsyAvRadioButton
            // 
            this.mobilePhBsyAvRadioButton.Checked = true;
            this.mobilePhBsyAvRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobilePhBsyAvRadioButton.Name = "mobilePhBsyAvRadioButton";
            this.mobilePhBsyAvRadioButton.Size = new System.Drawing.Size(294, 19);
            this.mobilePhBsyAvRadioButton.TabIndex = 22;
            this.mobilePhBsyAvRadioButton.Text = "editext.fwrgrp2.mobileno";
            this.mobilePhBsyAvRadioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyAvRadioButton_CheckedChanged);
            // 
            // phBsyDiffBehavCheckBox
            // 
            this.phBsyDiffBehavCheckBox.BackColor = System.Drawing.SystemColors.Window;
            this.phBsyDiffBehavCheckBox.Checked = false;
            this.phBsyDiffBehavCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.phBsyDiffBehavCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.phBsyDiffBehavCheckBox.Location = new System.Drawing.Point(19, 192);
            this.phBsyDiffBehavCheckBox.Name = "phBsyDiffBehavCheckBox";
            this.phBsyDiffBehavCheckBox.Size = new System.Drawing.Size(275, 16);
            this.phBsyDiffBehavCheckBox.TabIndex = 30;
            this.phBsyDiffBehavCheckBox.Text = "editext.fwrgrp1.diffbehaviour";
            this.phBsyDiffBehavCheckBox.ThreeState = false;
            this.phBsyDiffBehavCheckBox.CheckedChanged += new System.EventHandler(this.phBsyDiffBehavCheckBox_CheckedChanged);
            // 
            // diffBehavPhBusyGroupBox
            // 
            this.diffBehavPhBusyGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.diffBehavPhBusyGroupBox.Controls.Add(this.skypeAvPhBsyDiffCheckBox);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.skypePhBsyDiffPictureBox);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.skypeAvPhBsyDiffTextBox);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.skypeAvPhBsyDiffRadioButton);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.mobilePhBsyDiffBehAvRadioButton);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.vmPhBsyDiffBehRadioButton);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.extPhBusyDiffBehRadioButton);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.disconnectPhBsyRadioButton);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.extPhBsyDiffBehComboBox);
            this.diffBehavPhBusyGroupBox.Controls.Add(this.extIButton);
            this.diffBehavPhBusyGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.diffBehavPhBusyGroupBox.Location = new System.Drawing.Point(10, 193);
            this.diffBehavPhBusyGroupBox.Name = "diffBehavPhBusyGroupBox";
            this.diffBehavPhBusyGroupBox.Size = new System.Drawing.Size(655, 150);
            this.diffBehavPhBusyGroupBox.TabIndex = 31;
            // 
            // skypeAvPhBsyDiffCheckBox
            // 
            this.skypeAvPhBsyDiffCheckBox.Checked = false;
            this.skypeAvPhBsyDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.skypeAvPhBsyDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.skypeAvPhBsyDiffCheckBox.Location = new System.Drawing.Point(10, 105);
            this.skypeAvPhBsyDiffCheckBox.Name = "skypeAvPhBsyDiffCheckBox";
            this.skypeAvPhBsyDiffCheckBox.Size = new System.Drawing.Size(496, 18);
            this.skypeAvPhBsyDiffCheckBox.TabIndex = 38;
            this.skypeAvPhBsyDiffCheckBox.Text = "editext.fwrgrp3.boomerang";
            this.skypeAvPhBsyDiffCheckBox.ThreeState = false;
            // 
            // skypePhBsyDiffPictureBox
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle1.File = "help3.png";
            this.skypePhBsyDiffPictureBox.Image = resourceHandle1;
            this.skypePhBsyDiffPictureBox.Location = new System.Drawing.Point(509, 82);
            this.skypePhBsyDiffPictureBox.Name = "skypePhBsyDiffPictureBox";
            this.skypePhBsyDiffPictureBox.Size = new System.Drawing.Size(22, 17);
            this.skypePhBsyDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.skypePhBsyDiffPictureBox.TabIndex = 8;
            this.skypePhBsyDiffPictureBox.TabStop = false;
            this.skypePhBsyDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // skypeAvPhBsyDiffTextBox
            // 
            this.skypeAvPhBsyDiffTextBox.Location = new System.Drawing.Point(321, 82);
            this.skypeAvPhBsyDiffTextBox.Name = "skypeAvPhBsyDiffTextBox";
            this.skypeAvPhBsyDiffTextBox.Size = new System.Drawing.Size(182, 20);
            this.skypeAvPhBsyDiffTextBox.TabIndex = 37;
            this.skypeAvPhBsyDiffTextBox.Click += new System.EventHandler(this.skypeAvPhBsyDiffTextBox_Click);
            // 
            // skypeAvPhBsyDiffRadioButton
            // 
            this.skypeAvPhBsyDiffRadioButton.Location = new System.Drawing.Point(10, 84);
            this.skypeAvPhBsyDiffRadioButton.Name = "skypeAvPhBsyDiffRadioButton";
            this.skypeAvPhBsyDiffRadioButton.Size = new System.Drawing.Size(294, 18);
            this.skypeAvPhBsyDiffRadioButton.TabIndex = 36;
            this.skypeAvPhBsyDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeAvPhBsyDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeAvPhBsyDiffRadioButton_CheckedChanged);
            // 
            // mobilePhBsyDiffBehAvRadioButton
            // 
            this.mobilePhBsyDiffBehAvRadioButton.Checked = true;
            this.mobilePhBsyDiffBehAvRadioButton.Location = new System.Drawing.Point(10, 42);
            this.mobilePhBsyDiffBehAvRadioButton.Name = "mobilePhBsyDiffBehAvRadioButton";
            this.mobilePhBsyDiffBehAvRadioButton.Size = new System.Drawing.Size(291, 19);
            this.mobilePhBsyDiffBehAvRadioButton.TabIndex = 33;
            this.mobilePhBsyDiffBehAvRadioButton.Text = "editext.fwrgrp2.mobileno";
            this.mobilePhBsyDiffBehAvRadioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyDiffBehAvRadioButton_CheckedChanged);
            // 
            // vmPhBsyDiffBehRadioButton
            // 
            this.vmPhBsyDiffBehRadioButton.Checked = true;
            this.vmPhBsyDiffBehRadioButton.Location = new System.Drawing.Point(10, 21);
            this.vmPhBsyDiffBehRadioButton.Name = "vmPhBsyDiffBehRadioButton";
            this.vmPhBsyDiffBehRadioButton.Size = new System.Drawing.Size(291, 19);
            this.vmPhBsyDiffBehRadioButton.TabIndex = 32;
            this.vmPhBsyDiffBehRadioButton.Text = "editext.fwrgrp1.voicemail";
            // 
            // extPhBusyDiffBehRadioButton
            // 
            this.extPhBusyDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);
            this.extPhBusyDiffBehRadioButton.Name = "extPhBusyDiffBehRadioButton";
            this.extPhBusyDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);
            this.extPhBusyDiffBehRadioButton.TabIndex = 34;
            this.extPhBusyDiffBehRadioButton.Text = "editext.fwrgrp1.extension";
            // 
            // disconnectPhBsyRadioButton
            // 
            this.disconnectPhBsyRadioButton.Location = new System.Drawing.Point(10, 126);
            this.disconnectPhBsyRadioButton.Name = "disconnectPhBsyRadioButton";
            this.disconnectPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);
            this.disconnectPhBsyRadioButton.TabIndex = 39;
            this.disconnectPhBsyRadioButton.Text = "editext.fwrgrp1.disconnect";
            // 
            // extPhBsyDiffBehComboBox
            // 
            this.extPhBsyDiffBehComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extPhBsyDiffBehComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extPhBsyDiffBehComboBox.Location = new System.Drawing.Point(321, 59);
            this.extPhBsyDiffBehComboBox.Name = "extPhBsyDiffBehComboBox";
            this.extPhBsyDiffBehComboBox.Size = new System.Drawing.Size(182, 21);
            this.extPhBsyDiffBehComboBox.TabIndex = 35;
            this.extPhBsyDiffBehComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extIButton
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle2.File = "help3.png";
            this.extIButton.Image = resourceHandle2;
            this.extIButton.Location = new System.Drawing.Point(509, 59);
            this.extIButton.Name = "extIButton";
            this.extIButton.Size = new System.Drawing.Size(22, 17);
            this.extIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.extIButton.TabIndex = 8;
            this.extIButton.TabStop = false;
            this.extIButton.Text = "editext.fwrgrp1.sendToExtIButton";
            // 
            // giveBusyIButton
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle3.File = "help3.png";
            this.giveBusyIButton.Image = resourceHandle3;
            this.giveBusyIButton.Location = new System.Drawing.Point(519, 82);
            this.giveBusyIButton.Name = "giveBusyIButton";
            this.giveBusyIButton.Size = new System.Drawing.Size(22, 17);
            this.giveBusyIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.giveBusyIButton.TabIndex = 8;
            this.giveBusyIButton.TabStop = false;
            this.giveBusyIButton.Text = "editext.fwrgrp2.giveBusyIButton";
            // 
            // usePhoneCheckBox
            // 
            this.usePhoneCheckBox.Checked = false;
            this.usePhoneCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.usePhoneCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.usePhoneCheckBox.Location = new System.Drawing.Point(19, 169);
            this.usePhoneCheckBox.Name = "usePhoneCheckBox";
            this.usePhoneCheckBox.Size = new System.Drawing.Size(510, 18);
            this.usePhoneCheckBox.TabIndex = 29;
            this.usePhoneCheckBox.Text = "editext.fwrgrp2.usepbx";
            this.usePhoneCheckBox.ThreeState = false;
            // 
            // extensionsPhoneBsyComboBox
            // 
            this.extensionsPhoneBsyComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extensionsPhoneBsyComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extensionsPhoneBsyComboBox.Location = new System.Drawing.Point(331, 82);
            this.extensionsPhoneBsyComboBox.Name = "extensionsPhoneBsyComboBox";
            this.extensionsPhoneBsyComboBox.Size = new System.Drawing.Size(182, 21);
            this.extensionsPhoneBsyComboBox.TabIndex = 24;
            this.extensionsPhoneBsyComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailPhoneBsyRadioButton
            // 
            this.voiceMailPhoneBsyRadioButton.Checked = true;
            this.voiceMailPhoneBsyRadioButton.Location = new System.Drawing.Point(19, 43);
            this.voiceMailPhoneBsyRadioButton.Name = "voiceMailPhoneBsyRadioButton";
            this.voiceMailPhoneBsyRadioButton.Size = new System.Drawing.Size(294, 19);
            this.voiceMailPhoneBsyRadioButton.TabIndex = 21;
            this.voiceMailPhoneBsyRadioButton.Text = "editext.fwrgrp2.voicemail";
            // 
            // extensionPhoneBsyRadioButton
            // 
            this.extensionPhoneBsyRadioButton.Location = new System.Drawing.Point(19, 85);
            this.extensionPhoneBsyRadioButton.Name = "extensionPhoneBsyRadioButton";
            this.extensionPhoneBsyRadioButton.Size = new System.Drawing.Size(291, 18);
            this.extensionPhoneBsyRadioButton.TabIndex = 23;
            this.extensionPhoneBsyRadioButton.Text = "editext.fwrgrp2.extension";
            // 
            // giveBusyRadioButton
            // 
            this.giveBusyRadioButton.Location = new System.Drawing.Point(19, 148);
            this.giveBusyRadioButton.Name = "giveBusyRadioButton";
            this.giveBusyRadioButton.Size = new System.Drawing.Size(294, 18);
            this.giveBusyRadioButton.TabIndex = 28;
            this.giveBusyRadioButton.Text = "editext.fwrgrp2.givebusy";
            // 
            // hlpLabel
            // 
            this.hlpLabel.Location = new System.Drawing.Point(6, 22);
            this.hlpLabel.Name = "hlpLabel";
            this.hlpLabel.Size = new System.Drawing.Size(585, 18);
            this.hlpLabel.TabIndex = 3;
            this.hlpLabel.Text = "editext.fwrgrp2.hlplbl";
            // 
            // availableHlpLabel
            // 
            this.availableHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.availableHlpLabel.Location = new System.Drawing.Point(16, 6);
            this.availableHlpLabel.Name = "availableHlpLabel";
            this.availableHlpLabel.Size = new System.Drawing.Size(677, 21);
            this.availableHlpLabel.TabIndex = 3;
            this.availableHlpLabel.Text = "editext.fwr.availablehlp";
            // 
            // noAnswerGroupBox
            // 
            this.noAnswerGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.noAnswerGroupBox.Controls.Add(this.skypeAvNoAnswRadioButton);
            this.noAnswerGroupBox.Controls.Add(this.skypeAvNoAnswTextBox);
            this.noAnswerGroupBox.Controls.Add(this.skypeAvNoAnswCheckBox);
            this.noAnswerGroupBox.Controls.Add(this.disconnectRadioButton);
            this.noAnswerGroupBox.Controls.Add(this.avNoAnswPictureBox);
            this.noAnswerGroupBox.Controls.Add(this.mobileNoAnswAvRadioButton);
            this.noAnswerGroupBox.Controls.Add(this.noAnswDiffBehavCheckBox);
            this.noAnswerGroupBox.Controls.Add(this.diffBehavNoAnswGroupBox);
            this.noAnswerGroupBox.Controls.Add(this.ifNotAnswIButton);
            this.noAnswerGroupBox.Controls.Add(this.sendToExtIButton);
            this.noAnswerGroupBox.Controls.Add(this.extensionsNoAnswComboBox);
            this.noAnswerGroupBox.Controls.Add(this.noAnswTimeout);
            this.noAnswerGroupBox.Controls.Add(this.secThenHlplabel);
            this.noAnswerGroupBox.Controls.Add(this.ifHlpLabel);
            this.noAnswerGroupBox.Controls.Add(this.toExtensNoAnswRadioButton);
            this.noAnswerGroupBox.Controls.Add(this.voiceMaillNoAnswRadioButton);
            this.noAnswerGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.noAnswerGroupBox.Location = new System.Drawing.Point(16, 28);
            this.noAnswerGroupBox.Name = "noAnswerGroupBox";
            this.noAnswerGroupBox.Size = new System.Drawing.Size(677, 329);
            this.noAnswerGroupBox.TabIndex = 0;
            this.noAnswerGroupBox.Text = "editext.fwrgrp1.title";
            // 
            // skypeAvNoAnswRadioButton
            // 
            this.skypeAvNoAnswRadioButton.Location = new System.Drawing.Point(19, 106);
            this.skypeAvNoAnswRadioButton.Name = "skypeAvNoAnswRadioButton";
            this.skypeAvNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
            this.skypeAvNoAnswRadioButton.TabIndex = 6;
            this.skypeAvNoAnswRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeAvNoAnswRadioButton.CheckedChanged += new System.EventHandler(this.skypeAvNoAnswRadioButton_CheckedChanged);
            // 
            // skypeAvNoAnswTextBox
            // 
            this.skypeAvNoAnswTextBox.Location = new System.Drawing.Point(331, 105);
            this.skypeAvNoAnswTextBox.Name = "skypeAvNoAnswTextBox";
            this.skypeAvNoAnswTextBox.Size = new System.Drawing.Size(182, 20);
            this.skypeAvNoAnswTextBox.TabIndex = 7;
            this.skypeAvNoAnswTextBox.Click += new System.EventHandler(this.skypeAvNoAnswTextBox_Click);
            // 
            // skypeAvNoAnswCheckBox
            // 
            this.skypeAvNoAnswCheckBox.Checked = false;
            this.skypeAvNoAnswCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.skypeAvNoAnswCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.skypeAvNoAnswCheckBox.Location = new System.Drawing.Point(19, 127);
            this.skypeAvNoAnswCheckBox.Name = "skypeAvNoAnswCheckBox";
            this.skypeAvNoAnswCheckBox.Size = new System.Drawing.Size(496, 18);
            this.skypeAvNoAnswCheckBox.TabIndex = 8;
            this.skypeAvNoAnswCheckBox.Text = "editext.fwrgrp3.boomerang";
            this.skypeAvNoAnswCheckBox.ThreeState = false;
            // 
            // disconnectRadioButton
            // 
            this.disconnectRadioButton.Location = new System.Drawing.Point(19, 148);
            this.disconnectRadioButton.Name = "disconnectRadioButton";
            this.disconnectRadioButton.Size = new System.Drawing.Size(290, 18);
            this.disconnectRadioButton.TabIndex = 9;
            this.disconnectRadioButton.Text = "editext.fwrgrp1.disconnect";
            // 
            // avNoAnswPictureBox
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle4.File = "help3.png";
            this.avNoAnswPictureBox.Image = resourceHandle4;
            this.avNoAnswPictureBox.Location = new System.Drawing.Point(519, 106);
            this.avNoAnswPictureBox.Name = "avNoAnswPictureBox";
            this.avNoAnswPictureBox.Size = new System.Drawing.Size(22, 17);
            this.avNoAnswPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.avNoAnswPictureBox.TabIndex = 8;
            this.avNoAnswPictureBox.TabStop = false;
            this.avNoAnswPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // mobileNoAnswAvRadioButton
            // 
            this.mobileNoAnswAvRadioButton.Checked = true;
            this.mobileNoAnswAvRadioButton.Location = new System.Drawing.Point(19, 64);
            this.mobileNoAnswAvRadioButton.Name = "mobileNoAnswAvRadioButton";
            this.mobileNoAnswAvRadioButton.Size = new System.Drawing.Size(303, 19);
            this.mobileNoAnswAvRadioButton.TabIndex = 3;
            this.mobileNoAnswAvRadioButton.Text = "editext.fwrgrp1.mobileno";
            this.mobileNoAnswAvRadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswAvRadioButton_CheckedChanged);
            // 
            // noAnswDiffBehavCheckBox
            // 
            this.noAnswDiffBehavCheckBox.BackColor = System.Drawing.SystemColors.Window;
            this.noAnswDiffBehavCheckBox.Checked = false;
            this.noAnswDiffBehavCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.noAnswDiffBehavCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.noAnswDiffBehavCheckBox.Location = new System.Drawing.Point(19, 171);
            this.noAnswDiffBehavCheckBox.Name = "noAnswDiffBehavCheckBox";
            this.noAnswDiffBehavCheckBox.Size = new System.Drawing.Size(275, 16);
            this.noAnswDiffBehavCheckBox.TabIndex = 10;
            this.noAnswDiffBehavCheckBox.Text = "editext.fwrgrp1.diffbehaviour";
            this.noAnswDiffBehavCheckBox.ThreeState = false;
            this.noAnswDiffBehavCheckBox.CheckedChanged += new System.EventHandler(this.noAnswDiffBehavCheckBox_CheckedChanged);
            // 
            // diffBehavNoAnswGroupBox
            // 
            this.diffBehavNoAnswGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.diffBehavNoAnswGroupBox.Controls.Add(this.skypeAvNoAnswDiffCheckBox);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.skypeAvDiffPictureBox);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.skypeAvNoAnswDiffTextBox);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.skypeAvNoAnswDiffRadioButton);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.mobileNoAnswDiffBehAvRadioButton);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.sendToExtDiffBehavIButton);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.extNoAnswDiffBehavComboBox);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.disconnNoAnswDiffBehavRadioButton);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.toExtNoAnswDiffBehRadioButton);
            this.diffBehavNoAnswGroupBox.Controls.Add(this.toVMNoAnswDiffBehRadioButton);
            this.diffBehavNoAnswGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.diffBehavNoAnswGroupBox.Location = new System.Drawing.Point(10, 172);
            this.diffBehavNoAnswGroupBox.Name = "diffBehavNoAnswGroupBox";
            this.diffBehavNoAnswGroupBox.Size = new System.Drawing.Size(655, 151);
            this.diffBehavNoAnswGroupBox.TabIndex = 11;
            // 
            // skypeAvNoAnswDiffCheckBox
            // 
            this.skypeAvNoAnswDiffCheckBox.Checked = false;
            this.skypeAvNoAnswDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.skypeAvNoAnswDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.skypeAvNoAnswDiffCheckBox.Location = new System.Drawing.Point(10, 105);
            this.skypeAvNoAnswDiffCheckBox.Name = "skypeAvNoAnswDiffCheckBox";
            this.skypeAvNoAnswDiffCheckBox.Size = new System.Drawing.Size(496, 18);
            this.skypeAvNoAnswDiffCheckBox.TabIndex = 18;
            this.skypeAvNoAnswDiffCheckBox.Text = "editext.fwrgrp3.boomerang";
            this.skypeAvNoAnswDiffCheckBox.ThreeState = false;
            // 
            // skypeAvDiffPictureBox
            // 
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            resourceHandle5.File = "help3.png";
            this.skypeAvDiffPictureBox.Image = resourceHandle5;
            this.skypeAvDiffPictureBox.Location = new System.Drawing.Point(509, 82);
            this.skypeAvDiffPictureBox.Name = "skypeAvDiffPictureBox";
            this.skypeAvDiffPictureBox.Size = new System.Drawing.Size(22, 17);
            this.skypeAvDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.skypeAvDiffPictureBox.TabIndex = 8;
            this.skypeAvDiffPictureBox.TabStop = false;
            this.skypeAvDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
            // 
            // skypeAvNoAnswDiffTextBox
            // 
            this.skypeAvNoAnswDiffTextBox.Location = new System.Drawing.Point(321, 82);
            this.skypeAvNoAnswDiffTextBox.Name = "skypeAvNoAnswDiffTextBox";
            this.skypeAvNoAnswDiffTextBox.Size = new System.Drawing.Size(182, 20);
            this.skypeAvNoAnswDiffTextBox.TabIndex = 17;
            this.skypeAvNoAnswDiffTextBox.Click += new System.EventHandler(this.skypeAvNoAnswDiffTextBox_Click);
            // 
            // skypeAvNoAnswDiffRadioButton
            // 
            this.skypeAvNoAnswDiffRadioButton.Location = new System.Drawing.Point(10, 84);
            this.skypeAvNoAnswDiffRadioButton.Name = "skypeAvNoAnswDiffRadioButton";
            this.skypeAvNoAnswDiffRadioButton.Size = new System.Drawing.Size(294, 18);
            this.skypeAvNoAnswDiffRadioButton.TabIndex = 16;
            this.skypeAvNoAnswDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";
            this.skypeAvNoAnswDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeAvNoAnswDiffRadioButton_CheckedChanged);
            // 
            // mobileNoAnswDiffBehAvRadioButton
            // 
            this.mobileNoAnswDiffBehAvRadioButton.Checked = true;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
		}
	}
}
