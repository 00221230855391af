namespace WebGuiInterface
{
	public partial class AdvancedFwRules : WebGuiInterface.Base_Controls.BaseControl
	{

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor17 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor18 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor19 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor20 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor21 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor22 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor23 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor24 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor25 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor26 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor27 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor28 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor29 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor30 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor31 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor32 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
			Gizmox.WebGUI.Common.Resources.IconResourceHandle _helpIColor33 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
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
			this.advFwRulesTabControl.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Bottom) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right));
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
			this.availableTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.availableTabPage.Location = new System.Drawing.Point(4, 22);
			this.availableTabPage.Name = "availableTabPage";
			this.availableTabPage.Size = new System.Drawing.Size(710, 74);
			this.availableTabPage.TabIndex = 0;
			this.availableTabPage.Text = "editext.fwr.available";
			// 
			// phoneBusyGroupBox
			// 
			this.phoneBusyGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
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
			this.skypeAvPhBsyTextBox.MaxLength = 40;
			// 
			// skypePhBsyPictureBox
			// 
			_helpIColor1.File = "help3.png";
			this.skypePhBsyPictureBox.Image = _helpIColor1;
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
			this.diffBehavPhBusyGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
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
			_helpIColor2.File = "help3.png";
			this.skypePhBsyDiffPictureBox.Image = _helpIColor2;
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
			this.skypeAvPhBsyDiffTextBox.MaxLength = 40;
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
			_helpIColor3.File = "help3.png";
			this.extIButton.Image = _helpIColor3;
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
			_helpIColor4.File = "help3.png";
			this.giveBusyIButton.Image = _helpIColor4;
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
			this.availableHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.availableHlpLabel.Location = new System.Drawing.Point(16, 6);
			this.availableHlpLabel.Name = "availableHlpLabel";
			this.availableHlpLabel.Size = new System.Drawing.Size(677, 21);
			this.availableHlpLabel.TabIndex = 3;
			this.availableHlpLabel.Text = "editext.fwr.availablehlp";
			// 
			// noAnswerGroupBox
			// 
			this.noAnswerGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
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
			this.skypeAvNoAnswTextBox.MaxLength = 40;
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
			_helpIColor5.File = "help3.png";
			this.avNoAnswPictureBox.Image = _helpIColor5;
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
			this.diffBehavNoAnswGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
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
			_helpIColor6.File = "help3.png";
			this.skypeAvDiffPictureBox.Image = _helpIColor6;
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
			this.skypeAvNoAnswDiffTextBox.MaxLength = 40;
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
			this.mobileNoAnswDiffBehAvRadioButton.Location = new System.Drawing.Point(10, 42);
			this.mobileNoAnswDiffBehAvRadioButton.Name = "mobileNoAnswDiffBehAvRadioButton";
			this.mobileNoAnswDiffBehAvRadioButton.Size = new System.Drawing.Size(291, 19);
			this.mobileNoAnswDiffBehAvRadioButton.TabIndex = 13;
			this.mobileNoAnswDiffBehAvRadioButton.Text = "editext.fwrgrp1.mobileno";
			this.mobileNoAnswDiffBehAvRadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswDiffBehAvRadioButton_CheckedChanged);
			// 
			// sendToExtDiffBehavIButton
			// 
			_helpIColor7.File = "help3.png";
			this.sendToExtDiffBehavIButton.Image = _helpIColor7;
			this.sendToExtDiffBehavIButton.Location = new System.Drawing.Point(509, 59);
			this.sendToExtDiffBehavIButton.Name = "sendToExtDiffBehavIButton";
			this.sendToExtDiffBehavIButton.Size = new System.Drawing.Size(22, 17);
			this.sendToExtDiffBehavIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.sendToExtDiffBehavIButton.TabIndex = 8;
			this.sendToExtDiffBehavIButton.TabStop = false;
			this.sendToExtDiffBehavIButton.Text = "editext.fwrgrp1.sendToExtIButton";
			// 
			// extNoAnswDiffBehavComboBox
			// 
			this.extNoAnswDiffBehavComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extNoAnswDiffBehavComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extNoAnswDiffBehavComboBox.Location = new System.Drawing.Point(321, 59);
			this.extNoAnswDiffBehavComboBox.Name = "extNoAnswDiffBehavComboBox";
			this.extNoAnswDiffBehavComboBox.Size = new System.Drawing.Size(182, 21);
			this.extNoAnswDiffBehavComboBox.TabIndex = 15;
			this.extNoAnswDiffBehavComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// disconnNoAnswDiffBehavRadioButton
			// 
			this.disconnNoAnswDiffBehavRadioButton.Location = new System.Drawing.Point(10, 126);
			this.disconnNoAnswDiffBehavRadioButton.Name = "disconnNoAnswDiffBehavRadioButton";
			this.disconnNoAnswDiffBehavRadioButton.Size = new System.Drawing.Size(294, 18);
			this.disconnNoAnswDiffBehavRadioButton.TabIndex = 19;
			this.disconnNoAnswDiffBehavRadioButton.Text = "editext.fwrgrp1.disconnect";
			// 
			// toExtNoAnswDiffBehRadioButton
			// 
			this.toExtNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);
			this.toExtNoAnswDiffBehRadioButton.Name = "toExtNoAnswDiffBehRadioButton";
			this.toExtNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);
			this.toExtNoAnswDiffBehRadioButton.TabIndex = 14;
			this.toExtNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.extension";
			// 
			// toVMNoAnswDiffBehRadioButton
			// 
			this.toVMNoAnswDiffBehRadioButton.Checked = true;
			this.toVMNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 21);
			this.toVMNoAnswDiffBehRadioButton.Name = "toVMNoAnswDiffBehRadioButton";
			this.toVMNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(291, 19);
			this.toVMNoAnswDiffBehRadioButton.TabIndex = 12;
			this.toVMNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.voicemail";
			// 
			// ifNotAnswIButton
			// 
			_helpIColor8.File = "help3.png";
			this.ifNotAnswIButton.Image = _helpIColor8;
			this.ifNotAnswIButton.Location = new System.Drawing.Point(519, 19);
			this.ifNotAnswIButton.Name = "ifNotAnswIButton";
			this.ifNotAnswIButton.Size = new System.Drawing.Size(22, 17);
			this.ifNotAnswIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.ifNotAnswIButton.TabIndex = 8;
			this.ifNotAnswIButton.TabStop = false;
			this.ifNotAnswIButton.Text = "editext.fwrgrp1.ifNotAnswIButton";
			// 
			// sendToExtIButton
			// 
			_helpIColor9.File = "help3.png";
			this.sendToExtIButton.Image = _helpIColor9;
			this.sendToExtIButton.Location = new System.Drawing.Point(519, 82);
			this.sendToExtIButton.Name = "sendToExtIButton";
			this.sendToExtIButton.Size = new System.Drawing.Size(22, 17);
			this.sendToExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.sendToExtIButton.TabIndex = 8;
			this.sendToExtIButton.TabStop = false;
			this.sendToExtIButton.Text = "editext.fwrgrp1.sendToExtIButton";
			// 
			// extensionsNoAnswComboBox
			// 
			this.extensionsNoAnswComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsNoAnswComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsNoAnswComboBox.Location = new System.Drawing.Point(331, 82);
			this.extensionsNoAnswComboBox.Name = "extensionsNoAnswComboBox";
			this.extensionsNoAnswComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsNoAnswComboBox.TabIndex = 5;
			this.extensionsNoAnswComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// noAnswTimeout
			// 
			this.noAnswTimeout.Location = new System.Drawing.Point(331, 19);
			this.noAnswTimeout.Name = "noAnswTimeout";
			this.noAnswTimeout.Size = new System.Drawing.Size(36, 20);
			this.noAnswTimeout.TabIndex = 1;
			this.noAnswTimeout.Text = "20";
			// 
			// secThenHlplabel
			// 
			this.secThenHlplabel.Location = new System.Drawing.Point(373, 16);
			this.secThenHlplabel.Name = "secThenHlplabel";
			this.secThenHlplabel.Size = new System.Drawing.Size(140, 26);
			this.secThenHlplabel.TabIndex = 4;
			this.secThenHlplabel.TabStop = false;
			this.secThenHlplabel.Text = "editext.fwrgrp1.secthenlbl";
			this.secThenHlplabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ifHlpLabel
			// 
			this.ifHlpLabel.Location = new System.Drawing.Point(6, 22);
			this.ifHlpLabel.Name = "ifHlpLabel";
			this.ifHlpLabel.Size = new System.Drawing.Size(319, 18);
			this.ifHlpLabel.TabIndex = 3;
			this.ifHlpLabel.Text = "editext.fwrgrp1.ifnotanswlbl";
			// 
			// toExtensNoAnswRadioButton
			// 
			this.toExtensNoAnswRadioButton.Location = new System.Drawing.Point(19, 85);
			this.toExtensNoAnswRadioButton.Name = "toExtensNoAnswRadioButton";
			this.toExtensNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
			this.toExtensNoAnswRadioButton.TabIndex = 4;
			this.toExtensNoAnswRadioButton.Text = "editext.fwrgrp1.extension";
			// 
			// voiceMaillNoAnswRadioButton
			// 
			this.voiceMaillNoAnswRadioButton.Checked = true;
			this.voiceMaillNoAnswRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMaillNoAnswRadioButton.Name = "voiceMaillNoAnswRadioButton";
			this.voiceMaillNoAnswRadioButton.Size = new System.Drawing.Size(303, 19);
			this.voiceMaillNoAnswRadioButton.TabIndex = 2;
			this.voiceMaillNoAnswRadioButton.Text = "editext.fwrgrp1.voicemail";
			// 
			// awayTabPage
			// 
			this.awayTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.awayTabPage.Controls.Add(this.ringMobileAwayGroupBox);
			this.awayTabPage.Controls.Add(this.awayHlpLabel);
			this.awayTabPage.Controls.Add(this.fwExternalCallsGroupBox);
			this.awayTabPage.Controls.Add(this.fwrdInternalCallsGroupBox);
			this.awayTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.awayTabPage.Location = new System.Drawing.Point(4, 22);
			this.awayTabPage.Name = "awayTabPage";
			this.awayTabPage.Size = new System.Drawing.Size(710, 74);
			this.awayTabPage.TabIndex = 1;
			this.awayTabPage.Text = "editext.fwr.away";
			// 
			// awayHlpLabel
			// 
			this.awayHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.awayHlpLabel.Location = new System.Drawing.Point(16, 6);
			this.awayHlpLabel.Name = "awayHlpLabel";
			this.awayHlpLabel.Size = new System.Drawing.Size(677, 20);
			this.awayHlpLabel.TabIndex = 3;
			this.awayHlpLabel.Text = "editext.fwr.awayhlp";
			// 
			// fwExternalCallsGroupBox
			// 
			this.fwExternalCallsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwExternalCallsGroupBox.Controls.Add(this.deflectAwayRadioButton);
			this.fwExternalCallsGroupBox.Controls.Add(this.deflAwayTextBox);
			this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox1);
			this.fwExternalCallsGroupBox.Controls.Add(this.mobileAwayExternalRadioButton);
			this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox4);
			this.fwExternalCallsGroupBox.Controls.Add(this.pictureBox5);
			this.fwExternalCallsGroupBox.Controls.Add(this.dontFwrAwayExtCheckBox);
			this.fwExternalCallsGroupBox.Controls.Add(this.boomerangAwayExtCheckBox);
			this.fwExternalCallsGroupBox.Controls.Add(this.extOrSkypeAwayExtTextBox);
			this.fwExternalCallsGroupBox.Controls.Add(this.extensionsAwayExtComboBox);
			this.fwExternalCallsGroupBox.Controls.Add(this.voiceMailAwayExtRadioButton);
			this.fwExternalCallsGroupBox.Controls.Add(this.extAwayExtRadioButton);
			this.fwExternalCallsGroupBox.Controls.Add(this.skypeAwayExtRadioButton);
			this.fwExternalCallsGroupBox.Controls.Add(this.label5);
			this.fwExternalCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwExternalCallsGroupBox.Location = new System.Drawing.Point(16, 212);
			this.fwExternalCallsGroupBox.Name = "fwExternalCallsGroupBox";
			this.fwExternalCallsGroupBox.Size = new System.Drawing.Size(677, 199);
			this.fwExternalCallsGroupBox.TabIndex = 10;
			this.fwExternalCallsGroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
			// 
			// deflectAwayRadioButton
			// 
			this.deflectAwayRadioButton.Location = new System.Drawing.Point(19, 105);
			this.deflectAwayRadioButton.Name = "deflectAwayRadioButton";
			this.deflectAwayRadioButton.Size = new System.Drawing.Size(322, 18);
			this.deflectAwayRadioButton.TabIndex = 14;
			this.deflectAwayRadioButton.Text = "editext.fwrgrp3.deflect";
			// 
			// deflAwayTextBox
			// 
			this.deflAwayTextBox.Location = new System.Drawing.Point(344, 105);
			this.deflAwayTextBox.Name = "deflAwayTextBox";
			this.deflAwayTextBox.Size = new System.Drawing.Size(182, 20);
			this.deflAwayTextBox.TabIndex = 15;
			this.deflAwayTextBox.Click += new System.EventHandler(this.deflAwayTextBox_Click);
			this.deflAwayTextBox.MaxLength = 40;
			// 
			// pictureBox1
			// 
			_helpIColor10.File = "help3.png";
			this.pictureBox1.Image = _helpIColor10;
			this.pictureBox1.Location = new System.Drawing.Point(532, 105);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(22, 17);
			this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// mobileAwayExternalRadioButton
			// 
			this.mobileAwayExternalRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileAwayExternalRadioButton.Name = "mobileAwayExternalRadioButton";
			this.mobileAwayExternalRadioButton.Size = new System.Drawing.Size(309, 19);
			this.mobileAwayExternalRadioButton.TabIndex = 2;
			this.mobileAwayExternalRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileAwayExternalRadioButton.CheckedChanged += new System.EventHandler(this.mobileAwayExternalRadioButton_CheckedChanged);
			// 
			// pictureBox4
			// 
			_helpIColor11.File = "help3.png";
			this.pictureBox4.Image = _helpIColor11;
			this.pictureBox4.Location = new System.Drawing.Point(532, 128);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(22, 17);
			this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox4.TabIndex = 8;
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// pictureBox5
			// 
			_helpIColor12.File = "help3.png";
			this.pictureBox5.Image = _helpIColor12;
			this.pictureBox5.Location = new System.Drawing.Point(532, 81);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(22, 17);
			this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox5.TabIndex = 8;
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// dontFwrAwayExtCheckBox
			// 
			this.dontFwrAwayExtCheckBox.Checked = false;
			this.dontFwrAwayExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrAwayExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrAwayExtCheckBox.Location = new System.Drawing.Point(20, 175);
			this.dontFwrAwayExtCheckBox.Name = "dontFwrAwayExtCheckBox";
			this.dontFwrAwayExtCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrAwayExtCheckBox.TabIndex = 17;
			this.dontFwrAwayExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrAwayExtCheckBox.ThreeState = false;
			// 
			// boomerangAwayExtCheckBox
			// 
			this.boomerangAwayExtCheckBox.Checked = false;
			this.boomerangAwayExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangAwayExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangAwayExtCheckBox.Location = new System.Drawing.Point(20, 152);
			this.boomerangAwayExtCheckBox.Name = "boomerangAwayExtCheckBox";
			this.boomerangAwayExtCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangAwayExtCheckBox.TabIndex = 16;
			this.boomerangAwayExtCheckBox.ThreeState = false;
			// 
			// extOrSkypeAwayExtTextBox
			// 
			this.extOrSkypeAwayExtTextBox.Location = new System.Drawing.Point(344, 128);
			this.extOrSkypeAwayExtTextBox.Name = "extOrSkypeAwayExtTextBox";
			this.extOrSkypeAwayExtTextBox.Size = new System.Drawing.Size(182, 20);
			this.extOrSkypeAwayExtTextBox.TabIndex = 15;
			this.extOrSkypeAwayExtTextBox.Click += new System.EventHandler(this.extOrSkypeAwayExtTextBox_Click);
			this.extOrSkypeAwayExtTextBox.MaxLength = 40;
			// 
			// extensionsAwayExtComboBox
			// 
			this.extensionsAwayExtComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsAwayExtComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsAwayExtComboBox.Location = new System.Drawing.Point(344, 81);
			this.extensionsAwayExtComboBox.Name = "extensionsAwayExtComboBox";
			this.extensionsAwayExtComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsAwayExtComboBox.TabIndex = 13;
			this.extensionsAwayExtComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailAwayExtRadioButton
			// 
			this.voiceMailAwayExtRadioButton.Checked = true;
			this.voiceMailAwayExtRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailAwayExtRadioButton.Name = "voiceMailAwayExtRadioButton";
			this.voiceMailAwayExtRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailAwayExtRadioButton.TabIndex = 11;
			this.voiceMailAwayExtRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailAwayExtRadioButton_CheckedChanged);
			// 
			// extAwayExtRadioButton
			// 
			this.extAwayExtRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extAwayExtRadioButton.Name = "extAwayExtRadioButton";
			this.extAwayExtRadioButton.Size = new System.Drawing.Size(319, 18);
			this.extAwayExtRadioButton.TabIndex = 12;
			this.extAwayExtRadioButton.Text = "editext.fwrgrp3.extension";
			this.extAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.extAwayExtRadioButton_CheckedChanged);
			// 
			// skypeAwayExtRadioButton
			// 
			this.skypeAwayExtRadioButton.Location = new System.Drawing.Point(19, 128);
			this.skypeAwayExtRadioButton.Name = "skypeAwayExtRadioButton";
			this.skypeAwayExtRadioButton.Size = new System.Drawing.Size(319, 18);
			this.skypeAwayExtRadioButton.TabIndex = 14;
			this.skypeAwayExtRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeAwayExtRadioButton.CheckedChanged += new System.EventHandler(this.skypeAwayExtRadioButton_CheckedChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(663, 18);
			this.label5.TabIndex = 3;
			this.label5.TabStop = false;
			this.label5.Text = "editext.fwrgrp3.hlplbl";
			// 
			// fwrdInternalCallsGroupBox
			// 
			this.fwrdInternalCallsGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwrdInternalCallsGroupBox.Controls.Add(this.mobileAwayInternalRadioButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.ExtOrSkypeIButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.sendToExtensIButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.dontFwrdAwayIntCheckBox);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.boomerangAwayIntCheckBox);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.extOrSkypeAwayIntTextBox);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.extensionsAwayIntComboBox);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.voiceMailAwayIntRadioButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.extensionAwayIntlRadioButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.extSkypeAwayIntRadioButton);
			this.fwrdInternalCallsGroupBox.Controls.Add(this.fwrdAllToLabel);
			this.fwrdInternalCallsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwrdInternalCallsGroupBox.Location = new System.Drawing.Point(16, 28);
			this.fwrdInternalCallsGroupBox.Name = "fwrdInternalCallsGroupBox";
			this.fwrdInternalCallsGroupBox.Size = new System.Drawing.Size(677, 178);
			this.fwrdInternalCallsGroupBox.TabIndex = 1;
			this.fwrdInternalCallsGroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
			// 
			// mobileAwayInternalRadioButton
			// 
			this.mobileAwayInternalRadioButton.Checked = true;
			this.mobileAwayInternalRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileAwayInternalRadioButton.Name = "mobileAwayInternalRadioButton";
			this.mobileAwayInternalRadioButton.Size = new System.Drawing.Size(294, 19);
			this.mobileAwayInternalRadioButton.TabIndex = 2;
			this.mobileAwayInternalRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileAwayInternalRadioButton.CheckedChanged += new System.EventHandler(this.mobileAwayInternalRadioButton_CheckedChanged);
			// 
			// ExtOrSkypeIButton
			// 
			_helpIColor13.File = "help3.png";
			this.ExtOrSkypeIButton.Image = _helpIColor13;
			this.ExtOrSkypeIButton.Location = new System.Drawing.Point(532, 105);
			this.ExtOrSkypeIButton.Name = "ExtOrSkypeIButton";
			this.ExtOrSkypeIButton.Size = new System.Drawing.Size(22, 17);
			this.ExtOrSkypeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.ExtOrSkypeIButton.TabIndex = 8;
			this.ExtOrSkypeIButton.TabStop = false;
			this.ExtOrSkypeIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// sendToExtensIButton
			// 
			_helpIColor14.File = "help3.png";
			this.sendToExtensIButton.Image = _helpIColor14;
			this.sendToExtensIButton.Location = new System.Drawing.Point(532, 81);
			this.sendToExtensIButton.Name = "sendToExtensIButton";
			this.sendToExtensIButton.Size = new System.Drawing.Size(22, 17);
			this.sendToExtensIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.sendToExtensIButton.TabIndex = 8;
			this.sendToExtensIButton.TabStop = false;
			this.sendToExtensIButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// dontFwrdAwayIntCheckBox
			// 
			this.dontFwrdAwayIntCheckBox.Checked = false;
			this.dontFwrdAwayIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrdAwayIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrdAwayIntCheckBox.Location = new System.Drawing.Point(20, 153);
			this.dontFwrdAwayIntCheckBox.Name = "dontFwrdAwayIntCheckBox";
			this.dontFwrdAwayIntCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrdAwayIntCheckBox.TabIndex = 8;
			this.dontFwrdAwayIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrdAwayIntCheckBox.ThreeState = false;
			// 
			// boomerangAwayIntCheckBox
			// 
			this.boomerangAwayIntCheckBox.Checked = false;
			this.boomerangAwayIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangAwayIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangAwayIntCheckBox.Location = new System.Drawing.Point(20, 130);
			this.boomerangAwayIntCheckBox.Name = "boomerangAwayIntCheckBox";
			this.boomerangAwayIntCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangAwayIntCheckBox.TabIndex = 7;
			this.boomerangAwayIntCheckBox.Text = "editext.fwrgrp3.boomerang";
			this.boomerangAwayIntCheckBox.ThreeState = false;
			// 
			// extOrSkypeAwayIntTextBox
			// 
			this.extOrSkypeAwayIntTextBox.Location = new System.Drawing.Point(344, 105);
			this.extOrSkypeAwayIntTextBox.Name = "extOrSkypeAwayIntTextBox";
			this.extOrSkypeAwayIntTextBox.Size = new System.Drawing.Size(182, 20);
			this.extOrSkypeAwayIntTextBox.TabIndex = 6;
			this.extOrSkypeAwayIntTextBox.Click += new System.EventHandler(this.extOrSkypeAwayIntTextBox_Click);
			this.extOrSkypeAwayIntTextBox.MaxLength = 40;
			// 
			// extensionsAwayIntComboBox
			// 
			this.extensionsAwayIntComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsAwayIntComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsAwayIntComboBox.Location = new System.Drawing.Point(344, 81);
			this.extensionsAwayIntComboBox.Name = "extensionsAwayIntComboBox";
			this.extensionsAwayIntComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsAwayIntComboBox.TabIndex = 4;
			this.extensionsAwayIntComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailAwayIntRadioButton
			// 
			this.voiceMailAwayIntRadioButton.Checked = true;
			this.voiceMailAwayIntRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailAwayIntRadioButton.Name = "voiceMailAwayIntRadioButton";
			this.voiceMailAwayIntRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailAwayIntRadioButton.TabIndex = 2;
			this.voiceMailAwayIntRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailAwayIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailAwayIntRadioButton_CheckedChanged);
			// 
			// extensionAwayIntlRadioButton
			// 
			this.extensionAwayIntlRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionAwayIntlRadioButton.Name = "extensionAwayIntlRadioButton";
			this.extensionAwayIntlRadioButton.Size = new System.Drawing.Size(319, 18);
			this.extensionAwayIntlRadioButton.TabIndex = 3;
			this.extensionAwayIntlRadioButton.Text = "editext.fwrgrp3.extension";
			this.extensionAwayIntlRadioButton.CheckedChanged += new System.EventHandler(this.extensionAwayIntlRadioButton_CheckedChanged);
			// 
			// extSkypeAwayIntRadioButton
			// 
			this.extSkypeAwayIntRadioButton.Location = new System.Drawing.Point(19, 106);
			this.extSkypeAwayIntRadioButton.Name = "extSkypeAwayIntRadioButton";
			this.extSkypeAwayIntRadioButton.Size = new System.Drawing.Size(319, 18);
			this.extSkypeAwayIntRadioButton.TabIndex = 5;
			this.extSkypeAwayIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.extSkypeAwayIntRadioButton.CheckedChanged += new System.EventHandler(this.extSkypeAwayIntRadioButton_CheckedChanged);
			// 
			// fwrdAllToLabel
			// 
			this.fwrdAllToLabel.Location = new System.Drawing.Point(6, 22);
			this.fwrdAllToLabel.Name = "fwrdAllToLabel";
			this.fwrdAllToLabel.Size = new System.Drawing.Size(663, 18);
			this.fwrdAllToLabel.TabIndex = 3;
			this.fwrdAllToLabel.TabStop = false;
			this.fwrdAllToLabel.Text = "editext.fwrgrp3.hlplbl";
			// 
			// outOfficeTabPage
			// 
			this.outOfficeTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.outOfficeTabPage.Controls.Add(this.ringMobileOutOffGroupBox);
			this.outOfficeTabPage.Controls.Add(this.fwrdIntOutOffGroupBox);
			this.outOfficeTabPage.Controls.Add(this.fwrdExtOutOffGroupBox);
			this.outOfficeTabPage.Controls.Add(this.outOfficeHlpLabel);
			this.outOfficeTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.outOfficeTabPage.Location = new System.Drawing.Point(0, 0);
			this.outOfficeTabPage.Name = "outOfficeTabPage";
			this.outOfficeTabPage.Size = new System.Drawing.Size(710, 74);
			this.outOfficeTabPage.TabIndex = 2;
			this.outOfficeTabPage.Text = "editext.fwr.outofoffice";
			// 
			// fwrdIntOutOffGroupBox
			// 
			this.fwrdIntOutOffGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwrdIntOutOffGroupBox.Controls.Add(this.mobileOutOffIntRadioButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.dontFwrOutOffIntCheckBox);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffIButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.extOutOffIButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.boomerangOutOffIntCheckBox);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffTextBox);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.extensionsOutComboBox);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.voiceMailOutOffIntRadioButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.extensionsOutOffIntRadioButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.skypeOutOffIntRadioButton);
			this.fwrdIntOutOffGroupBox.Controls.Add(this.label9);
			this.fwrdIntOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwrdIntOutOffGroupBox.Location = new System.Drawing.Point(16, 28);
			this.fwrdIntOutOffGroupBox.Name = "fwrdIntOutOffGroupBox";
			this.fwrdIntOutOffGroupBox.Size = new System.Drawing.Size(677, 178);
			this.fwrdIntOutOffGroupBox.TabIndex = 0;
			this.fwrdIntOutOffGroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
			// 
			// mobileOutOffIntRadioButton
			// 
			this.mobileOutOffIntRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileOutOffIntRadioButton.Name = "mobileOutOffIntRadioButton";
			this.mobileOutOffIntRadioButton.Size = new System.Drawing.Size(294, 19);
			this.mobileOutOffIntRadioButton.TabIndex = 2;
			this.mobileOutOffIntRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.mobileOutOffIntRadioButton_CheckedChanged);
			// 
			// dontFwrOutOffIntCheckBox
			// 
			this.dontFwrOutOffIntCheckBox.Checked = false;
			this.dontFwrOutOffIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrOutOffIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrOutOffIntCheckBox.Location = new System.Drawing.Point(20, 153);
			this.dontFwrOutOffIntCheckBox.Name = "dontFwrOutOffIntCheckBox";
			this.dontFwrOutOffIntCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrOutOffIntCheckBox.TabIndex = 8;
			this.dontFwrOutOffIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrOutOffIntCheckBox.ThreeState = false;
			// 
			// skypeOutOffIButton
			// 
			_helpIColor15.File = "help3.png";
			this.skypeOutOffIButton.Image = _helpIColor15;
			this.skypeOutOffIButton.Location = new System.Drawing.Point(532, 105);
			this.skypeOutOffIButton.Name = "skypeOutOffIButton";
			this.skypeOutOffIButton.Size = new System.Drawing.Size(22, 17);
			this.skypeOutOffIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeOutOffIButton.TabIndex = 8;
			this.skypeOutOffIButton.TabStop = false;
			this.skypeOutOffIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// extOutOffIButton
			// 
			_helpIColor16.File = "help3.png";
			this.extOutOffIButton.Image = _helpIColor16;
			this.extOutOffIButton.Location = new System.Drawing.Point(532, 81);
			this.extOutOffIButton.Name = "extOutOffIButton";
			this.extOutOffIButton.Size = new System.Drawing.Size(22, 17);
			this.extOutOffIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extOutOffIButton.TabIndex = 8;
			this.extOutOffIButton.TabStop = false;
			this.extOutOffIButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// boomerangOutOffIntCheckBox
			// 
			this.boomerangOutOffIntCheckBox.Checked = false;
			this.boomerangOutOffIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangOutOffIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangOutOffIntCheckBox.Location = new System.Drawing.Point(20, 130);
			this.boomerangOutOffIntCheckBox.Name = "boomerangOutOffIntCheckBox";
			this.boomerangOutOffIntCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangOutOffIntCheckBox.TabIndex = 6;
			this.boomerangOutOffIntCheckBox.ThreeState = false;
			// 
			// skypeOutOffTextBox
			// 
			this.skypeOutOffTextBox.Location = new System.Drawing.Point(344, 105);
			this.skypeOutOffTextBox.Name = "skypeOutOffTextBox";
			this.skypeOutOffTextBox.Size = new System.Drawing.Size(182, 20);
			this.skypeOutOffTextBox.TabIndex = 5;
			this.skypeOutOffTextBox.Click += new System.EventHandler(this.skypeOutOffTextBox_Click);
			this.skypeOutOffTextBox.MaxLength = 40;
			// 
			// extensionsOutComboBox
			// 
			this.extensionsOutComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsOutComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsOutComboBox.Location = new System.Drawing.Point(344, 81);
			this.extensionsOutComboBox.Name = "extensionsOutComboBox";
			this.extensionsOutComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsOutComboBox.TabIndex = 3;
			this.extensionsOutComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailOutOffIntRadioButton
			// 
			this.voiceMailOutOffIntRadioButton.Checked = true;
			this.voiceMailOutOffIntRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailOutOffIntRadioButton.Name = "voiceMailOutOffIntRadioButton";
			this.voiceMailOutOffIntRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailOutOffIntRadioButton.TabIndex = 1;
			this.voiceMailOutOffIntRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailOutOffIntRadioButton_CheckedChanged);
			// 
			// extensionsOutOffIntRadioButton
			// 
			this.extensionsOutOffIntRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsOutOffIntRadioButton.Name = "extensionsOutOffIntRadioButton";
			this.extensionsOutOffIntRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extensionsOutOffIntRadioButton.TabIndex = 2;
			this.extensionsOutOffIntRadioButton.Text = "editext.fwrgrp3.extension";
			this.extensionsOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.extensionsOutOffIntRadioButton_CheckedChanged);
			// 
			// skypeOutOffIntRadioButton
			// 
			this.skypeOutOffIntRadioButton.Location = new System.Drawing.Point(19, 106);
			this.skypeOutOffIntRadioButton.Name = "skypeOutOffIntRadioButton";
			this.skypeOutOffIntRadioButton.Size = new System.Drawing.Size(294, 18);
			this.skypeOutOffIntRadioButton.TabIndex = 4;
			this.skypeOutOffIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeOutOffIntRadioButton.CheckedChanged += new System.EventHandler(this.skypeOutOffIntRadioButton_CheckedChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(6, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(663, 18);
			this.label9.TabIndex = 3;
			this.label9.TabStop = false;
			this.label9.Text = "editext.fwrgrp3.hlplbl";
			// 
			// fwrdExtOutOffGroupBox
			// 
			this.fwrdExtOutOffGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwrdExtOutOffGroupBox.Controls.Add(this.deflOutOffRadioButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.deflOutOffTextBox);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.pictureBox3);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.mobileOutOffExtRadioButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.dontFwrOutOffExtCheckBox);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.skypeOutOffExternIButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.extExternIButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.boomerangOutOffExtCheckBox);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.extOrSkypeExternalTextBox);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.extOutOffExternalComboBox);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.voiceMailOutOffExtRadioButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.extensionsOutOffExtRadioButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.skypeOutOffExtRadioButton);
			this.fwrdExtOutOffGroupBox.Controls.Add(this.externalHlpLabel);
			this.fwrdExtOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwrdExtOutOffGroupBox.Location = new System.Drawing.Point(16, 212);
			this.fwrdExtOutOffGroupBox.Name = "fwrdExtOutOffGroupBox";
			this.fwrdExtOutOffGroupBox.Size = new System.Drawing.Size(677, 199);
			this.fwrdExtOutOffGroupBox.TabIndex = 9;
			this.fwrdExtOutOffGroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
			// 
			// deflOutOffRadioButton
			// 
			this.deflOutOffRadioButton.Location = new System.Drawing.Point(19, 105);
			this.deflOutOffRadioButton.Name = "deflOutOffRadioButton";
			this.deflOutOffRadioButton.Size = new System.Drawing.Size(322, 18);
			this.deflOutOffRadioButton.TabIndex = 13;
			this.deflOutOffRadioButton.Text = "editext.fwrgrp3.deflect";
			// 
			// deflOutOffTextBox
			// 
			this.deflOutOffTextBox.Location = new System.Drawing.Point(344, 105);
			this.deflOutOffTextBox.Name = "deflOutOffTextBox";
			this.deflOutOffTextBox.Size = new System.Drawing.Size(182, 20);
			this.deflOutOffTextBox.TabIndex = 14;
			this.deflOutOffTextBox.Click += new System.EventHandler(this.deflOutOffTextBox_Click);
			this.deflOutOffTextBox.MaxLength = 40;
			// 
			// pictureBox3
			// 
			_helpIColor17.File = "help3.png";
			this.pictureBox3.Image = _helpIColor17;
			this.pictureBox3.Location = new System.Drawing.Point(532, 105);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(22, 17);
			this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox3.TabIndex = 8;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// mobileOutOffExtRadioButton
			// 
			this.mobileOutOffExtRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileOutOffExtRadioButton.Name = "mobileOutOffExtRadioButton";
			this.mobileOutOffExtRadioButton.Size = new System.Drawing.Size(309, 19);
			this.mobileOutOffExtRadioButton.TabIndex = 2;
			this.mobileOutOffExtRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.mobileOutOffExtRadioButton_CheckedChanged);
			// 
			// dontFwrOutOffExtCheckBox
			// 
			this.dontFwrOutOffExtCheckBox.Checked = false;
			this.dontFwrOutOffExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrOutOffExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrOutOffExtCheckBox.Location = new System.Drawing.Point(20, 175);
			this.dontFwrOutOffExtCheckBox.Name = "dontFwrOutOffExtCheckBox";
			this.dontFwrOutOffExtCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrOutOffExtCheckBox.TabIndex = 8;
			this.dontFwrOutOffExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrOutOffExtCheckBox.ThreeState = false;
			// 
			// skypeOutOffExternIButton
			// 
			_helpIColor18.File = "help3.png";
			this.skypeOutOffExternIButton.Image = _helpIColor18;
			this.skypeOutOffExternIButton.Location = new System.Drawing.Point(532, 128);
			this.skypeOutOffExternIButton.Name = "skypeOutOffExternIButton";
			this.skypeOutOffExternIButton.Size = new System.Drawing.Size(22, 17);
			this.skypeOutOffExternIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeOutOffExternIButton.TabIndex = 8;
			this.skypeOutOffExternIButton.TabStop = false;
			this.skypeOutOffExternIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// extExternIButton
			// 
			_helpIColor19.File = "help3.png";
			this.extExternIButton.Image = _helpIColor19;
			this.extExternIButton.Location = new System.Drawing.Point(532, 81);
			this.extExternIButton.Name = "extExternIButton";
			this.extExternIButton.Size = new System.Drawing.Size(22, 17);
			this.extExternIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extExternIButton.TabIndex = 8;
			this.extExternIButton.TabStop = false;
			this.extExternIButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// boomerangOutOffExtCheckBox
			// 
			this.boomerangOutOffExtCheckBox.Checked = false;
			this.boomerangOutOffExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangOutOffExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangOutOffExtCheckBox.Location = new System.Drawing.Point(20, 152);
			this.boomerangOutOffExtCheckBox.Name = "boomerangOutOffExtCheckBox";
			this.boomerangOutOffExtCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangOutOffExtCheckBox.TabIndex = 15;
			this.boomerangOutOffExtCheckBox.ThreeState = false;
			// 
			// extOrSkypeExternalTextBox
			// 
			this.extOrSkypeExternalTextBox.Location = new System.Drawing.Point(344, 128);
			this.extOrSkypeExternalTextBox.Name = "extOrSkypeExternalTextBox";
			this.extOrSkypeExternalTextBox.Size = new System.Drawing.Size(182, 20);
			this.extOrSkypeExternalTextBox.TabIndex = 14;
			this.extOrSkypeExternalTextBox.Click += new System.EventHandler(this.extOrSkypeExternalTextBox_Click);
			this.extOrSkypeExternalTextBox.MaxLength = 40;
			// 
			// extOutOffExternalComboBox
			// 
			this.extOutOffExternalComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extOutOffExternalComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extOutOffExternalComboBox.Location = new System.Drawing.Point(344, 81);
			this.extOutOffExternalComboBox.Name = "extOutOffExternalComboBox";
			this.extOutOffExternalComboBox.Size = new System.Drawing.Size(182, 21);
			this.extOutOffExternalComboBox.TabIndex = 12;
			this.extOutOffExternalComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailOutOffExtRadioButton
			// 
			this.voiceMailOutOffExtRadioButton.Checked = true;
			this.voiceMailOutOffExtRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailOutOffExtRadioButton.Name = "voiceMailOutOffExtRadioButton";
			this.voiceMailOutOffExtRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailOutOffExtRadioButton.TabIndex = 10;
			this.voiceMailOutOffExtRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailOutOffExtRadioButton_CheckedChanged);
			// 
			// extensionsOutOffExtRadioButton
			// 
			this.extensionsOutOffExtRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsOutOffExtRadioButton.Name = "extensionsOutOffExtRadioButton";
			this.extensionsOutOffExtRadioButton.Size = new System.Drawing.Size(322, 18);
			this.extensionsOutOffExtRadioButton.TabIndex = 11;
			this.extensionsOutOffExtRadioButton.Text = "editext.fwrgrp3.extension";
			this.extensionsOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.extensionsOutOffExtRadioButton_CheckedChanged);
			// 
			// skypeOutOffExtRadioButton
			// 
			this.skypeOutOffExtRadioButton.Location = new System.Drawing.Point(19, 128);
			this.skypeOutOffExtRadioButton.Name = "skypeOutOffExtRadioButton";
			this.skypeOutOffExtRadioButton.Size = new System.Drawing.Size(309, 18);
			this.skypeOutOffExtRadioButton.TabIndex = 13;
			this.skypeOutOffExtRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeOutOffExtRadioButton.CheckedChanged += new System.EventHandler(this.skypeOutOffExtRadioButton_CheckedChanged);
			// 
			// externalHlpLabel
			// 
			this.externalHlpLabel.Location = new System.Drawing.Point(6, 22);
			this.externalHlpLabel.Name = "externalHlpLabel";
			this.externalHlpLabel.Size = new System.Drawing.Size(663, 18);
			this.externalHlpLabel.TabIndex = 3;
			this.externalHlpLabel.TabStop = false;
			this.externalHlpLabel.Text = "editext.fwrgrp3.hlplbl";
			// 
			// outOfficeHlpLabel
			// 
			this.outOfficeHlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.outOfficeHlpLabel.Location = new System.Drawing.Point(16, 6);
			this.outOfficeHlpLabel.Name = "outOfficeHlpLabel";
			this.outOfficeHlpLabel.Size = new System.Drawing.Size(677, 21);
			this.outOfficeHlpLabel.TabIndex = 3;
			this.outOfficeHlpLabel.Text = "editext.fwr.outofficehlp";
			// 
			// custom1TabPage
			// 
			this.custom1TabPage.BackColor = System.Drawing.SystemColors.Window;
			this.custom1TabPage.Controls.Add(this.ringMobileCust1GroupBox);
			this.custom1TabPage.Controls.Add(this.noAnswCust1GroupBox);
			this.custom1TabPage.Controls.Add(this.custom1HlpLabel);
			this.custom1TabPage.Controls.Add(this.phBsyCustom1GroupBox);
			this.custom1TabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.custom1TabPage.Location = new System.Drawing.Point(0, 0);
			this.custom1TabPage.Name = "custom1TabPage";
			this.custom1TabPage.Size = new System.Drawing.Size(710, 74);
			this.custom1TabPage.TabIndex = 3;
			this.custom1TabPage.Text = "editext.fwr.custom1";
			// 
			// noAnswCust1GroupBox
			// 
			this.noAnswCust1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswCheckBox);
			this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswPictureBox);
			this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswTextBox);
			this.noAnswCust1GroupBox.Controls.Add(this.skypeCNoAnswRadioButton);
			this.noAnswCust1GroupBox.Controls.Add(this.mobileNoAnswCust1RadioButton);
			this.noAnswCust1GroupBox.Controls.Add(this.diffBehIntNoAnwCheckBox);
			this.noAnswCust1GroupBox.Controls.Add(this.noAnswDiffBehavGroupBox);
			this.noAnswCust1GroupBox.Controls.Add(this.noAnswIButton);
			this.noAnswCust1GroupBox.Controls.Add(this.extensionsIButton);
			this.noAnswCust1GroupBox.Controls.Add(this.extNoAnswComboBox);
			this.noAnswCust1GroupBox.Controls.Add(this.timeoutNoAnswTextBox);
			this.noAnswCust1GroupBox.Controls.Add(this.label12);
			this.noAnswCust1GroupBox.Controls.Add(this.timeoutLabel);
			this.noAnswCust1GroupBox.Controls.Add(this.disconnNoAnswRadioButton);
			this.noAnswCust1GroupBox.Controls.Add(this.extensionsNoAnswRadioButton);
			this.noAnswCust1GroupBox.Controls.Add(this.voiceMailNoAnswRadioButton);
			this.noAnswCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.noAnswCust1GroupBox.Location = new System.Drawing.Point(16, 28);
			this.noAnswCust1GroupBox.Name = "noAnswCust1GroupBox";
			this.noAnswCust1GroupBox.Size = new System.Drawing.Size(677, 329);
			this.noAnswCust1GroupBox.TabIndex = 0;
			this.noAnswCust1GroupBox.Text = "editext.fwrgrp1.title";
			// 
			// skypeCNoAnswCheckBox
			// 
			this.skypeCNoAnswCheckBox.Checked = false;
			this.skypeCNoAnswCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.skypeCNoAnswCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.skypeCNoAnswCheckBox.Location = new System.Drawing.Point(19, 127);
			this.skypeCNoAnswCheckBox.Name = "skypeCNoAnswCheckBox";
			this.skypeCNoAnswCheckBox.Size = new System.Drawing.Size(496, 18);
			this.skypeCNoAnswCheckBox.TabIndex = 8;
			this.skypeCNoAnswCheckBox.Text = "editext.fwrgrp3.boomerang";
			this.skypeCNoAnswCheckBox.ThreeState = false;
			// 
			// skypeCNoAnswPictureBox
			// 
			_helpIColor20.File = "help3.png";
			this.skypeCNoAnswPictureBox.Image = _helpIColor20;
			this.skypeCNoAnswPictureBox.Location = new System.Drawing.Point(519, 106);
			this.skypeCNoAnswPictureBox.Name = "skypeCNoAnswPictureBox";
			this.skypeCNoAnswPictureBox.Size = new System.Drawing.Size(22, 17);
			this.skypeCNoAnswPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeCNoAnswPictureBox.TabIndex = 8;
			this.skypeCNoAnswPictureBox.TabStop = false;
			this.skypeCNoAnswPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// skypeCNoAnswTextBox
			// 
			this.skypeCNoAnswTextBox.Location = new System.Drawing.Point(331, 105);
			this.skypeCNoAnswTextBox.Name = "skypeCNoAnswTextBox";
			this.skypeCNoAnswTextBox.Size = new System.Drawing.Size(182, 20);
			this.skypeCNoAnswTextBox.TabIndex = 7;
			this.skypeCNoAnswTextBox.Click += new System.EventHandler(this.skypeCNoAnswTextBox_Click);
			this.skypeCNoAnswTextBox.MaxLength = 40;
			// 
			// skypeCNoAnswRadioButton
			// 
			this.skypeCNoAnswRadioButton.Location = new System.Drawing.Point(19, 106);
			this.skypeCNoAnswRadioButton.Name = "skypeCNoAnswRadioButton";
			this.skypeCNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
			this.skypeCNoAnswRadioButton.TabIndex = 6;
			this.skypeCNoAnswRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeCNoAnswRadioButton.CheckedChanged += new System.EventHandler(this.skypeCNoAnswRadioButton_CheckedChanged);
			// 
			// mobileNoAnswCust1RadioButton
			// 
			this.mobileNoAnswCust1RadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileNoAnswCust1RadioButton.Name = "mobileNoAnswCust1RadioButton";
			this.mobileNoAnswCust1RadioButton.Size = new System.Drawing.Size(303, 19);
			this.mobileNoAnswCust1RadioButton.TabIndex = 3;
			this.mobileNoAnswCust1RadioButton.Text = "editext.fwrgrp1.mobileno";
			this.mobileNoAnswCust1RadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswCust1RadioButton_CheckedChanged);
			// 
			// diffBehIntNoAnwCheckBox
			// 
			this.diffBehIntNoAnwCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.diffBehIntNoAnwCheckBox.Checked = false;
			this.diffBehIntNoAnwCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.diffBehIntNoAnwCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.diffBehIntNoAnwCheckBox.Location = new System.Drawing.Point(19, 171);
			this.diffBehIntNoAnwCheckBox.Name = "diffBehIntNoAnwCheckBox";
			this.diffBehIntNoAnwCheckBox.Size = new System.Drawing.Size(275, 16);
			this.diffBehIntNoAnwCheckBox.TabIndex = 10;
			this.diffBehIntNoAnwCheckBox.Text = "editext.fwrgrp1.diffbehaviour";
			this.diffBehIntNoAnwCheckBox.ThreeState = false;
			this.diffBehIntNoAnwCheckBox.CheckedChanged += new System.EventHandler(this.diffBehIntNoAnwCheckBox_CheckedChanged);
			// 
			// noAnswDiffBehavGroupBox
			// 
			this.noAnswDiffBehavGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffCheckBox);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffPictureBox);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffTextBox);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.skypeCNoAnswDiffRadioButton);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.mobileNoAnswDiffBehCust1IntRadioButton);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.extensionsDiffBehIButton);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.extNoAnswDiffBehcomboBox);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.disconnNoAnswDiffBehRadioButton);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.extNoAnswDiffBehRadioButton);
			this.noAnswDiffBehavGroupBox.Controls.Add(this.voiceMailNoAnswDiffBehRadioButton);
			this.noAnswDiffBehavGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.noAnswDiffBehavGroupBox.Location = new System.Drawing.Point(10, 172);
			this.noAnswDiffBehavGroupBox.Name = "noAnswDiffBehavGroupBox";
			this.noAnswDiffBehavGroupBox.Size = new System.Drawing.Size(655, 151);
			this.noAnswDiffBehavGroupBox.TabIndex = 11;
			// 
			// skypeCNoAnswDiffCheckBox
			// 
			this.skypeCNoAnswDiffCheckBox.Checked = false;
			this.skypeCNoAnswDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.skypeCNoAnswDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.skypeCNoAnswDiffCheckBox.Location = new System.Drawing.Point(10, 105);
			this.skypeCNoAnswDiffCheckBox.Name = "skypeCNoAnswDiffCheckBox";
			this.skypeCNoAnswDiffCheckBox.Size = new System.Drawing.Size(496, 18);
			this.skypeCNoAnswDiffCheckBox.TabIndex = 18;
			this.skypeCNoAnswDiffCheckBox.Text = "editext.fwrgrp3.boomerang";
			this.skypeCNoAnswDiffCheckBox.ThreeState = false;
			// 
			// skypeCNoAnswDiffPictureBox
			// 
			_helpIColor21.File = "help3.png";
			this.skypeCNoAnswDiffPictureBox.Image = _helpIColor21;
			this.skypeCNoAnswDiffPictureBox.Location = new System.Drawing.Point(509, 82);
			this.skypeCNoAnswDiffPictureBox.Name = "skypeCNoAnswDiffPictureBox";
			this.skypeCNoAnswDiffPictureBox.Size = new System.Drawing.Size(22, 17);
			this.skypeCNoAnswDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeCNoAnswDiffPictureBox.TabIndex = 8;
			this.skypeCNoAnswDiffPictureBox.TabStop = false;
			this.skypeCNoAnswDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// skypeCNoAnswDiffTextBox
			// 
			this.skypeCNoAnswDiffTextBox.Location = new System.Drawing.Point(321, 82);
			this.skypeCNoAnswDiffTextBox.Name = "skypeCNoAnswDiffTextBox";
			this.skypeCNoAnswDiffTextBox.Size = new System.Drawing.Size(182, 20);
			this.skypeCNoAnswDiffTextBox.TabIndex = 17;
			this.skypeCNoAnswDiffTextBox.Click += new System.EventHandler(this.skypeCNoAnswDiffTextBox_Click);
			this.skypeCNoAnswDiffTextBox.MaxLength = 40;
			// 
			// skypeCNoAnswDiffRadioButton
			// 
			this.skypeCNoAnswDiffRadioButton.Location = new System.Drawing.Point(10, 84);
			this.skypeCNoAnswDiffRadioButton.Name = "skypeCNoAnswDiffRadioButton";
			this.skypeCNoAnswDiffRadioButton.Size = new System.Drawing.Size(294, 18);
			this.skypeCNoAnswDiffRadioButton.TabIndex = 16;
			this.skypeCNoAnswDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeCNoAnswDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeCNoAnswDiffRadioButton_CheckedChanged);
			// 
			// mobileNoAnswDiffBehCust1IntRadioButton
			// 
			this.mobileNoAnswDiffBehCust1IntRadioButton.Location = new System.Drawing.Point(10, 42);
			this.mobileNoAnswDiffBehCust1IntRadioButton.Name = "mobileNoAnswDiffBehCust1IntRadioButton";
			this.mobileNoAnswDiffBehCust1IntRadioButton.Size = new System.Drawing.Size(291, 19);
			this.mobileNoAnswDiffBehCust1IntRadioButton.TabIndex = 13;
			this.mobileNoAnswDiffBehCust1IntRadioButton.Text = "editext.fwrgrp1.mobileno";
			this.mobileNoAnswDiffBehCust1IntRadioButton.CheckedChanged += new System.EventHandler(this.mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged);
			// 
			// extensionsDiffBehIButton
			// 
			_helpIColor22.File = "help3.png";
			this.extensionsDiffBehIButton.Image = _helpIColor22;
			this.extensionsDiffBehIButton.Location = new System.Drawing.Point(509, 59);
			this.extensionsDiffBehIButton.Name = "extensionsDiffBehIButton";
			this.extensionsDiffBehIButton.Size = new System.Drawing.Size(22, 17);
			this.extensionsDiffBehIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extensionsDiffBehIButton.TabIndex = 8;
			this.extensionsDiffBehIButton.TabStop = false;
			this.extensionsDiffBehIButton.Text = "editext.fwrgrp1.sendToExtIButton";
			// 
			// extNoAnswDiffBehcomboBox
			// 
			this.extNoAnswDiffBehcomboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extNoAnswDiffBehcomboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extNoAnswDiffBehcomboBox.Location = new System.Drawing.Point(321, 59);
			this.extNoAnswDiffBehcomboBox.Name = "extNoAnswDiffBehcomboBox";
			this.extNoAnswDiffBehcomboBox.Size = new System.Drawing.Size(182, 21);
			this.extNoAnswDiffBehcomboBox.TabIndex = 15;
			this.extNoAnswDiffBehcomboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// disconnNoAnswDiffBehRadioButton
			// 
			this.disconnNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 126);
			this.disconnNoAnswDiffBehRadioButton.Name = "disconnNoAnswDiffBehRadioButton";
			this.disconnNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);
			this.disconnNoAnswDiffBehRadioButton.TabIndex = 19;
			this.disconnNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.disconnect";
			// 
			// extNoAnswDiffBehRadioButton
			// 
			this.extNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);
			this.extNoAnswDiffBehRadioButton.Name = "extNoAnswDiffBehRadioButton";
			this.extNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extNoAnswDiffBehRadioButton.TabIndex = 14;
			this.extNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.extension";
			// 
			// voiceMailNoAnswDiffBehRadioButton
			// 
			this.voiceMailNoAnswDiffBehRadioButton.Checked = true;
			this.voiceMailNoAnswDiffBehRadioButton.Location = new System.Drawing.Point(10, 21);
			this.voiceMailNoAnswDiffBehRadioButton.Name = "voiceMailNoAnswDiffBehRadioButton";
			this.voiceMailNoAnswDiffBehRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailNoAnswDiffBehRadioButton.TabIndex = 12;
			this.voiceMailNoAnswDiffBehRadioButton.Text = "editext.fwrgrp1.voicemail";
			// 
			// noAnswIButton
			// 
			_helpIColor23.File = "help3.png";
			this.noAnswIButton.Image = _helpIColor23;
			this.noAnswIButton.Location = new System.Drawing.Point(519, 19);
			this.noAnswIButton.Name = "noAnswIButton";
			this.noAnswIButton.Size = new System.Drawing.Size(22, 17);
			this.noAnswIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.noAnswIButton.TabIndex = 8;
			this.noAnswIButton.TabStop = false;
			this.noAnswIButton.Text = "editext.fwrgrp1.ifNotAnswIButton";
			// 
			// extensionsIButton
			// 
			_helpIColor24.File = "help3.png";
			this.extensionsIButton.Image = _helpIColor24;
			this.extensionsIButton.Location = new System.Drawing.Point(519, 82);
			this.extensionsIButton.Name = "extensionsIButton";
			this.extensionsIButton.Size = new System.Drawing.Size(22, 17);
			this.extensionsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extensionsIButton.TabIndex = 8;
			this.extensionsIButton.TabStop = false;
			this.extensionsIButton.Text = "editext.fwrgrp1.sendToExtIButton";
			// 
			// extNoAnswComboBox
			// 
			this.extNoAnswComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extNoAnswComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extNoAnswComboBox.Location = new System.Drawing.Point(331, 82);
			this.extNoAnswComboBox.Name = "extNoAnswComboBox";
			this.extNoAnswComboBox.Size = new System.Drawing.Size(182, 21);
			this.extNoAnswComboBox.TabIndex = 5;
			this.extNoAnswComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// timeoutNoAnswTextBox
			// 
			this.timeoutNoAnswTextBox.Location = new System.Drawing.Point(331, 19);
			this.timeoutNoAnswTextBox.Name = "timeoutNoAnswTextBox";
			this.timeoutNoAnswTextBox.Size = new System.Drawing.Size(36, 20);
			this.timeoutNoAnswTextBox.TabIndex = 1;
			this.timeoutNoAnswTextBox.Text = "20";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(373, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(140, 26);
			this.label12.TabIndex = 4;
			this.label12.TabStop = false;
			this.label12.Text = "editext.fwrgrp1.secthenlbl";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timeoutLabel
			// 
			this.timeoutLabel.Location = new System.Drawing.Point(6, 22);
			this.timeoutLabel.Name = "timeoutLabel";
			this.timeoutLabel.Size = new System.Drawing.Size(319, 18);
			this.timeoutLabel.TabIndex = 3;
			this.timeoutLabel.Text = "editext.fwrgrp1.ifnotanswlbl";
			// 
			// disconnNoAnswRadioButton
			// 
			this.disconnNoAnswRadioButton.Location = new System.Drawing.Point(19, 148);
			this.disconnNoAnswRadioButton.Name = "disconnNoAnswRadioButton";
			this.disconnNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
			this.disconnNoAnswRadioButton.TabIndex = 9;
			this.disconnNoAnswRadioButton.Text = "editext.fwrgrp1.disconnect";
			// 
			// extensionsNoAnswRadioButton
			// 
			this.extensionsNoAnswRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsNoAnswRadioButton.Name = "extensionsNoAnswRadioButton";
			this.extensionsNoAnswRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extensionsNoAnswRadioButton.TabIndex = 4;
			this.extensionsNoAnswRadioButton.Text = "editext.fwrgrp1.extension";
			// 
			// voiceMailNoAnswRadioButton
			// 
			this.voiceMailNoAnswRadioButton.Checked = true;
			this.voiceMailNoAnswRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailNoAnswRadioButton.Name = "voiceMailNoAnswRadioButton";
			this.voiceMailNoAnswRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailNoAnswRadioButton.TabIndex = 2;
			this.voiceMailNoAnswRadioButton.Text = "editext.fwrgrp1.voicemail";
			// 
			// custom1HlpLabel
			// 
			this.custom1HlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.custom1HlpLabel.Location = new System.Drawing.Point(16, 6);
			this.custom1HlpLabel.Name = "custom1HlpLabel";
			this.custom1HlpLabel.Size = new System.Drawing.Size(677, 21);
			this.custom1HlpLabel.TabIndex = 3;
			this.custom1HlpLabel.Text = "editext.fwr.custom1hlp";
			// 
			// phBsyCustom1GroupBox
			// 
			this.phBsyCustom1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyCheckBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyPictureBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyTextBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.skypeCPhBsyRadioButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.mobilePhBsyCust1radioButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.diffBehavIntPhBsyCheckBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.phBsyDiffBehavGroupBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.extPhBsyButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.usePbxPhBsyCheckBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.extPhBsyComboBox);
			this.phBsyCustom1GroupBox.Controls.Add(this.voiceMailPhBsyRadioButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.extensionsPhBsyRadioButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.giveBsyPhBsyRadioButton);
			this.phBsyCustom1GroupBox.Controls.Add(this.label2);
			this.phBsyCustom1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.phBsyCustom1GroupBox.Location = new System.Drawing.Point(16, 363);
			this.phBsyCustom1GroupBox.Name = "phBsyCustom1GroupBox";
			this.phBsyCustom1GroupBox.Size = new System.Drawing.Size(677, 349);
			this.phBsyCustom1GroupBox.TabIndex = 20;
			this.phBsyCustom1GroupBox.Text = "editext.fwrgrp2.title";
			// 
			// skypeCPhBsyCheckBox
			// 
			this.skypeCPhBsyCheckBox.Checked = false;
			this.skypeCPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.skypeCPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.skypeCPhBsyCheckBox.Location = new System.Drawing.Point(19, 127);
			this.skypeCPhBsyCheckBox.Name = "skypeCPhBsyCheckBox";
			this.skypeCPhBsyCheckBox.Size = new System.Drawing.Size(496, 18);
			this.skypeCPhBsyCheckBox.TabIndex = 27;
			this.skypeCPhBsyCheckBox.Text = "editext.fwrgrp3.boomerang";
			this.skypeCPhBsyCheckBox.ThreeState = false;
			// 
			// skypeCPhBsyPictureBox
			// 
			_helpIColor25.File = "help3.png";
			this.skypeCPhBsyPictureBox.Image = _helpIColor25;
			this.skypeCPhBsyPictureBox.Location = new System.Drawing.Point(519, 104);
			this.skypeCPhBsyPictureBox.Name = "skypeCPhBsyPictureBox";
			this.skypeCPhBsyPictureBox.Size = new System.Drawing.Size(22, 17);
			this.skypeCPhBsyPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeCPhBsyPictureBox.TabIndex = 8;
			this.skypeCPhBsyPictureBox.TabStop = false;
			this.skypeCPhBsyPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// skypeCPhBsyTextBox
			// 
			this.skypeCPhBsyTextBox.Location = new System.Drawing.Point(331, 105);
			this.skypeCPhBsyTextBox.Name = "skypeCPhBsyTextBox";
			this.skypeCPhBsyTextBox.Size = new System.Drawing.Size(182, 20);
			this.skypeCPhBsyTextBox.TabIndex = 26;
			this.skypeCPhBsyTextBox.Click += new System.EventHandler(this.skypeCPhBsyTextBox_Click);
			this.skypeCPhBsyTextBox.MaxLength = 40;
			// 
			// skypeCPhBsyRadioButton
			// 
			this.skypeCPhBsyRadioButton.Location = new System.Drawing.Point(19, 106);
			this.skypeCPhBsyRadioButton.Name = "skypeCPhBsyRadioButton";
			this.skypeCPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);
			this.skypeCPhBsyRadioButton.TabIndex = 25;
			this.skypeCPhBsyRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeCPhBsyRadioButton.CheckedChanged += new System.EventHandler(this.skypeCPhBsyRadioButton_CheckedChanged);
			// 
			// mobilePhBsyCust1radioButton
			// 
			this.mobilePhBsyCust1radioButton.Location = new System.Drawing.Point(19, 64);
			this.mobilePhBsyCust1radioButton.Name = "mobilePhBsyCust1radioButton";
			this.mobilePhBsyCust1radioButton.Size = new System.Drawing.Size(294, 19);
			this.mobilePhBsyCust1radioButton.TabIndex = 22;
			this.mobilePhBsyCust1radioButton.Text = "editext.fwrgrp2.mobileno";
			this.mobilePhBsyCust1radioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyCust1radioButton_CheckedChanged);
			// 
			// diffBehavIntPhBsyCheckBox
			// 
			this.diffBehavIntPhBsyCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.diffBehavIntPhBsyCheckBox.Checked = false;
			this.diffBehavIntPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.diffBehavIntPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.diffBehavIntPhBsyCheckBox.Location = new System.Drawing.Point(19, 192);
			this.diffBehavIntPhBsyCheckBox.Name = "diffBehavIntPhBsyCheckBox";
			this.diffBehavIntPhBsyCheckBox.Size = new System.Drawing.Size(275, 16);
			this.diffBehavIntPhBsyCheckBox.TabIndex = 30;
			this.diffBehavIntPhBsyCheckBox.Text = "editext.fwrgrp1.diffbehaviour";
			this.diffBehavIntPhBsyCheckBox.ThreeState = false;
			this.diffBehavIntPhBsyCheckBox.CheckedChanged += new System.EventHandler(this.diffBehavIntPhBsyCheckBox_CheckedChanged);
			// 
			// phBsyDiffBehavGroupBox
			// 
			this.phBsyDiffBehavGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffPictureBox);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffTextBox);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffRadioButton);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.skypeCPhBsyDiffCheckBox);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.mobilePhBsyCust1DiffBehRadioButton);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.vmPhBsyCust1RadioButton);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.extPhBsyDiffBehRadioButton);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.disconnPhBsyDiffBehRadioButton);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.extensionsPhBsyDiffBComboBox);
			this.phBsyDiffBehavGroupBox.Controls.Add(this.pictureBox2);
			this.phBsyDiffBehavGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.phBsyDiffBehavGroupBox.Location = new System.Drawing.Point(10, 193);
			this.phBsyDiffBehavGroupBox.Name = "phBsyDiffBehavGroupBox";
			this.phBsyDiffBehavGroupBox.Size = new System.Drawing.Size(655, 150);
			this.phBsyDiffBehavGroupBox.TabIndex = 31;
			_helpIColor26.File = "help3.png";
			this.skypeCPhBsyDiffPictureBox.Image = _helpIColor26;
			this.skypeCPhBsyDiffPictureBox.Location = new System.Drawing.Point(509, 82);
			this.skypeCPhBsyDiffPictureBox.Name = "skypeCPhBsyDiffPictureBox";
			this.skypeCPhBsyDiffPictureBox.Size = new System.Drawing.Size(22, 17);
			this.skypeCPhBsyDiffPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.skypeCPhBsyDiffPictureBox.TabIndex = 8;
			this.skypeCPhBsyDiffPictureBox.TabStop = false;
			this.skypeCPhBsyDiffPictureBox.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// skypeCPhBsyDiffTextBox
			// 
			this.skypeCPhBsyDiffTextBox.Location = new System.Drawing.Point(321, 82);
			this.skypeCPhBsyDiffTextBox.Name = "skypeCPhBsyDiffTextBox";
			this.skypeCPhBsyDiffTextBox.Size = new System.Drawing.Size(182, 20);
			this.skypeCPhBsyDiffTextBox.TabIndex = 37;
			this.skypeCPhBsyDiffTextBox.Click += new System.EventHandler(this.skypeCPhBsyDiffTextBox_Click);
			this.skypeCPhBsyDiffTextBox.MaxLength = 40;
			// 
			// skypeCPhBsyDiffRadioButton
			// 
			this.skypeCPhBsyDiffRadioButton.Location = new System.Drawing.Point(10, 84);
			this.skypeCPhBsyDiffRadioButton.Name = "skypeCPhBsyDiffRadioButton";
			this.skypeCPhBsyDiffRadioButton.Size = new System.Drawing.Size(294, 18);
			this.skypeCPhBsyDiffRadioButton.TabIndex = 36;
			this.skypeCPhBsyDiffRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.skypeCPhBsyDiffRadioButton.CheckedChanged += new System.EventHandler(this.skypeCPhBsyDiffRadioButton_CheckedChanged);
			// 
			// skypeCPhBsyDiffCheckBox
			// 
			this.skypeCPhBsyDiffCheckBox.Checked = false;
			this.skypeCPhBsyDiffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.skypeCPhBsyDiffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.skypeCPhBsyDiffCheckBox.Location = new System.Drawing.Point(10, 105);
			this.skypeCPhBsyDiffCheckBox.Name = "skypeCPhBsyDiffCheckBox";
			this.skypeCPhBsyDiffCheckBox.Size = new System.Drawing.Size(496, 18);
			this.skypeCPhBsyDiffCheckBox.TabIndex = 38;
			this.skypeCPhBsyDiffCheckBox.Text = "editext.fwrgrp3.boomerang";
			this.skypeCPhBsyDiffCheckBox.ThreeState = false;
			// 
			// mobilePhBsyCust1DiffBehRadioButton
			// 
			this.mobilePhBsyCust1DiffBehRadioButton.Location = new System.Drawing.Point(10, 42);
			this.mobilePhBsyCust1DiffBehRadioButton.Name = "mobilePhBsyCust1DiffBehRadioButton";
			this.mobilePhBsyCust1DiffBehRadioButton.Size = new System.Drawing.Size(291, 19);
			this.mobilePhBsyCust1DiffBehRadioButton.TabIndex = 33;
			this.mobilePhBsyCust1DiffBehRadioButton.Text = "editext.fwrgrp2.mobileno";
			this.mobilePhBsyCust1DiffBehRadioButton.CheckedChanged += new System.EventHandler(this.mobilePhBsyCust1DiffBehRadioButton_CheckedChanged);
			// 
			// vmPhBsyCust1RadioButton
			// 
			this.vmPhBsyCust1RadioButton.Checked = true;
			this.vmPhBsyCust1RadioButton.Location = new System.Drawing.Point(10, 21);
			this.vmPhBsyCust1RadioButton.Name = "vmPhBsyCust1RadioButton";
			this.vmPhBsyCust1RadioButton.Size = new System.Drawing.Size(293, 19);
			this.vmPhBsyCust1RadioButton.TabIndex = 32;
			this.vmPhBsyCust1RadioButton.Text = "editext.fwrgrp1.voicemail";
			// 
			// extPhBsyDiffBehRadioButton
			// 
			this.extPhBsyDiffBehRadioButton.Location = new System.Drawing.Point(10, 63);
			this.extPhBsyDiffBehRadioButton.Name = "extPhBsyDiffBehRadioButton";
			this.extPhBsyDiffBehRadioButton.Size = new System.Drawing.Size(284, 18);
			this.extPhBsyDiffBehRadioButton.TabIndex = 34;
			this.extPhBsyDiffBehRadioButton.Text = "editext.fwrgrp1.extension";
			// 
			// disconnPhBsyDiffBehRadioButton
			// 
			this.disconnPhBsyDiffBehRadioButton.Location = new System.Drawing.Point(10, 126);
			this.disconnPhBsyDiffBehRadioButton.Name = "disconnPhBsyDiffBehRadioButton";
			this.disconnPhBsyDiffBehRadioButton.Size = new System.Drawing.Size(284, 18);
			this.disconnPhBsyDiffBehRadioButton.TabIndex = 39;
			this.disconnPhBsyDiffBehRadioButton.Text = "editext.fwrgrp1.disconnect";
			// 
			// extensionsPhBsyDiffBComboBox
			// 
			this.extensionsPhBsyDiffBComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsPhBsyDiffBComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsPhBsyDiffBComboBox.Location = new System.Drawing.Point(321, 59);
			this.extensionsPhBsyDiffBComboBox.Name = "extensionsPhBsyDiffBComboBox";
			this.extensionsPhBsyDiffBComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsPhBsyDiffBComboBox.TabIndex = 35;
			this.extensionsPhBsyDiffBComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// pictureBox2
			// 
			_helpIColor27.File = "help3.png";
			this.pictureBox2.Image = _helpIColor27;
			this.pictureBox2.Location = new System.Drawing.Point(509, 59);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(22, 17);
			this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Text = "editext.fwrgrp1.sendToExtIButton";
			// 
			// extPhBsyButton
			// 
			_helpIColor28.File = "help3.png";
			this.extPhBsyButton.Image = _helpIColor28;
			this.extPhBsyButton.Location = new System.Drawing.Point(519, 82);
			this.extPhBsyButton.Name = "extPhBsyButton";
			this.extPhBsyButton.Size = new System.Drawing.Size(22, 17);
			this.extPhBsyButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extPhBsyButton.TabIndex = 8;
			this.extPhBsyButton.TabStop = false;
			this.extPhBsyButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// usePbxPhBsyCheckBox
			// 
			this.usePbxPhBsyCheckBox.Checked = false;
			this.usePbxPhBsyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.usePbxPhBsyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.usePbxPhBsyCheckBox.Location = new System.Drawing.Point(19, 169);
			this.usePbxPhBsyCheckBox.Name = "usePbxPhBsyCheckBox";
			this.usePbxPhBsyCheckBox.Size = new System.Drawing.Size(510, 18);
			this.usePbxPhBsyCheckBox.TabIndex = 29;
			this.usePbxPhBsyCheckBox.Text = "editext.fwrgrp2.usepbx";
			this.usePbxPhBsyCheckBox.ThreeState = false;
			// 
			// extPhBsyComboBox
			// 
			this.extPhBsyComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extPhBsyComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extPhBsyComboBox.Location = new System.Drawing.Point(331, 82);
			this.extPhBsyComboBox.Name = "extPhBsyComboBox";
			this.extPhBsyComboBox.Size = new System.Drawing.Size(182, 21);
			this.extPhBsyComboBox.TabIndex = 24;
			this.extPhBsyComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailPhBsyRadioButton
			// 
			this.voiceMailPhBsyRadioButton.Checked = true;
			this.voiceMailPhBsyRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailPhBsyRadioButton.Name = "voiceMailPhBsyRadioButton";
			this.voiceMailPhBsyRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailPhBsyRadioButton.TabIndex = 21;
			this.voiceMailPhBsyRadioButton.Text = "editext.fwrgrp2.voicemail";
			// 
			// extensionsPhBsyRadioButton
			// 
			this.extensionsPhBsyRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsPhBsyRadioButton.Name = "extensionsPhBsyRadioButton";
			this.extensionsPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extensionsPhBsyRadioButton.TabIndex = 23;
			this.extensionsPhBsyRadioButton.Text = "editext.fwrgrp2.extension";
			// 
			// giveBsyPhBsyRadioButton
			// 
			this.giveBsyPhBsyRadioButton.Location = new System.Drawing.Point(19, 148);
			this.giveBsyPhBsyRadioButton.Name = "giveBsyPhBsyRadioButton";
			this.giveBsyPhBsyRadioButton.Size = new System.Drawing.Size(294, 18);
			this.giveBsyPhBsyRadioButton.TabIndex = 28;
			this.giveBsyPhBsyRadioButton.Text = "editext.fwrgrp2.givebusy";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(663, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "editext.fwrgrp2.hlplbl";
			// 
			// custom2TabPage
			// 
			this.custom2TabPage.BackColor = System.Drawing.SystemColors.Window;
			this.custom2TabPage.Controls.Add(this.ringMobileCust2GroupBox);
			this.custom2TabPage.Controls.Add(this.custom2HlpLabel);
			this.custom2TabPage.Controls.Add(this.fwrdExtCust2GroupBox);
			this.custom2TabPage.Controls.Add(this.fwrdIntCust1GroupBox);
			this.custom2TabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.custom2TabPage.Location = new System.Drawing.Point(0, 0);
			this.custom2TabPage.Name = "custom2TabPage";
			this.custom2TabPage.Size = new System.Drawing.Size(710, 74);
			this.custom2TabPage.TabIndex = 4;
			this.custom2TabPage.Text = "editext.fwr.custom2";
			// 
			// custom2HlpLabel
			// 
			this.custom2HlpLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.custom2HlpLabel.Location = new System.Drawing.Point(16, 6);
			this.custom2HlpLabel.Name = "custom2HlpLabel";
			this.custom2HlpLabel.Size = new System.Drawing.Size(677, 21);
			this.custom2HlpLabel.TabIndex = 3;
			this.custom2HlpLabel.Text = "editext.fwr.custom2hlp";
			// 
			// fwrdExtCust2GroupBox
			// 
			this.fwrdExtCust2GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwrdExtCust2GroupBox.Controls.Add(this.deflCustRadioButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.deflCustTextBox);
			this.fwrdExtCust2GroupBox.Controls.Add(this.pictureBox6);
			this.fwrdExtCust2GroupBox.Controls.Add(this.mobileCust2ExtRadioButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extSkypeExtIButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtIButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.dontFwrdExtCheckBox);
			this.fwrdExtCust2GroupBox.Controls.Add(this.boomerangExtCheckBox);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extOrSkypeExtTextBox);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtComboBox);
			this.fwrdExtCust2GroupBox.Controls.Add(this.voiceMailExtRadioButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extensionsExtRadioButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.extOrSkypeExtRadioButton);
			this.fwrdExtCust2GroupBox.Controls.Add(this.custom2ExternalHlpLlabel);
			this.fwrdExtCust2GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwrdExtCust2GroupBox.Location = new System.Drawing.Point(16, 212);
			this.fwrdExtCust2GroupBox.Name = "fwrdExtCust2GroupBox";
			this.fwrdExtCust2GroupBox.Size = new System.Drawing.Size(677, 199);
			this.fwrdExtCust2GroupBox.TabIndex = 9;
			this.fwrdExtCust2GroupBox.Text = "editext.fwrgrp2.fwexternalcalls";
			// 
			// deflCustRadioButton
			// 
			this.deflCustRadioButton.Location = new System.Drawing.Point(19, 105);
			this.deflCustRadioButton.Name = "deflCustRadioButton";
			this.deflCustRadioButton.Size = new System.Drawing.Size(322, 18);
			this.deflCustRadioButton.TabIndex = 13;
			this.deflCustRadioButton.Text = "editext.fwrgrp3.deflect";
			// 
			// deflCustTextBox
			// 
			this.deflCustTextBox.Location = new System.Drawing.Point(344, 105);
			this.deflCustTextBox.Name = "deflCustTextBox";
			this.deflCustTextBox.Size = new System.Drawing.Size(182, 20);
			this.deflCustTextBox.TabIndex = 14;
			this.deflCustTextBox.Click += new System.EventHandler(this.deflCustTextBox_Click);
			this.deflCustTextBox.MaxLength = 40;
			// 
			// pictureBox6
			// 
			_helpIColor29.File = "help3.png";
			this.pictureBox6.Image = _helpIColor29;
			this.pictureBox6.Location = new System.Drawing.Point(532, 105);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(22, 17);
			this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.pictureBox6.TabIndex = 8;
			this.pictureBox6.TabStop = false;
			this.pictureBox6.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// mobileCust2ExtRadioButton
			// 
			this.mobileCust2ExtRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileCust2ExtRadioButton.Name = "mobileCust2ExtRadioButton";
			this.mobileCust2ExtRadioButton.Size = new System.Drawing.Size(309, 19);
			this.mobileCust2ExtRadioButton.TabIndex = 2;
			this.mobileCust2ExtRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileCust2ExtRadioButton.CheckedChanged += new System.EventHandler(this.mobileCust2ExtRadioButton_CheckedChanged);
			// 
			// extSkypeExtIButton
			// 
			_helpIColor30.File = "help3.png";
			this.extSkypeExtIButton.Image = _helpIColor30;
			this.extSkypeExtIButton.Location = new System.Drawing.Point(532, 128);
			this.extSkypeExtIButton.Name = "extSkypeExtIButton";
			this.extSkypeExtIButton.Size = new System.Drawing.Size(22, 17);
			this.extSkypeExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extSkypeExtIButton.TabIndex = 8;
			this.extSkypeExtIButton.TabStop = false;
			this.extSkypeExtIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// extensionsExtIButton
			// 
			_helpIColor31.File = "help3.png";
			this.extensionsExtIButton.Image = _helpIColor31;
			this.extensionsExtIButton.Location = new System.Drawing.Point(532, 81);
			this.extensionsExtIButton.Name = "extensionsExtIButton";
			this.extensionsExtIButton.Size = new System.Drawing.Size(22, 17);
			this.extensionsExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extensionsExtIButton.TabIndex = 8;
			this.extensionsExtIButton.TabStop = false;
			this.extensionsExtIButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// dontFwrdExtCheckBox
			// 
			this.dontFwrdExtCheckBox.Checked = false;
			this.dontFwrdExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrdExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrdExtCheckBox.Location = new System.Drawing.Point(20, 175);
			this.dontFwrdExtCheckBox.Name = "dontFwrdExtCheckBox";
			this.dontFwrdExtCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrdExtCheckBox.TabIndex = 16;
			this.dontFwrdExtCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrdExtCheckBox.ThreeState = false;
			// 
			// boomerangExtCheckBox
			// 
			this.boomerangExtCheckBox.Checked = false;
			this.boomerangExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangExtCheckBox.Location = new System.Drawing.Point(20, 152);
			this.boomerangExtCheckBox.Name = "boomerangExtCheckBox";
			this.boomerangExtCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangExtCheckBox.TabIndex = 15;
			this.boomerangExtCheckBox.ThreeState = false;
			// 
			// extOrSkypeExtTextBox
			// 
			this.extOrSkypeExtTextBox.Location = new System.Drawing.Point(344, 128);
			this.extOrSkypeExtTextBox.Name = "extOrSkypeExtTextBox";
			this.extOrSkypeExtTextBox.Size = new System.Drawing.Size(182, 20);
			this.extOrSkypeExtTextBox.TabIndex = 14;
			this.extOrSkypeExtTextBox.Click += new System.EventHandler(this.extOrSkypeExtTextBox_Click);
			this.extOrSkypeExtTextBox.MaxLength = 40;
			// 
			// extensionsExtComboBox
			// 
			this.extensionsExtComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsExtComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsExtComboBox.Location = new System.Drawing.Point(344, 81);
			this.extensionsExtComboBox.Name = "extensionsExtComboBox";
			this.extensionsExtComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsExtComboBox.TabIndex = 12;
			this.extensionsExtComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailExtRadioButton
			// 
			this.voiceMailExtRadioButton.Checked = true;
			this.voiceMailExtRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailExtRadioButton.Name = "voiceMailExtRadioButton";
			this.voiceMailExtRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailExtRadioButton.TabIndex = 10;
			this.voiceMailExtRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailExtRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailExtRadioButton_CheckedChanged);
			// 
			// extensionsExtRadioButton
			// 
			this.extensionsExtRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsExtRadioButton.Name = "extensionsExtRadioButton";
			this.extensionsExtRadioButton.Size = new System.Drawing.Size(322, 18);
			this.extensionsExtRadioButton.TabIndex = 11;
			this.extensionsExtRadioButton.Text = "editext.fwrgrp3.extension";
			this.extensionsExtRadioButton.CheckedChanged += new System.EventHandler(this.extensionsExtRadioButton_CheckedChanged);
			// 
			// extOrSkypeExtRadioButton
			// 
			this.extOrSkypeExtRadioButton.Location = new System.Drawing.Point(19, 128);
			this.extOrSkypeExtRadioButton.Name = "extOrSkypeExtRadioButton";
			this.extOrSkypeExtRadioButton.Size = new System.Drawing.Size(309, 18);
			this.extOrSkypeExtRadioButton.TabIndex = 13;
			this.extOrSkypeExtRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.extOrSkypeExtRadioButton.CheckedChanged += new System.EventHandler(this.extOrSkypeExtRadioButton_CheckedChanged);
			// 
			// custom2ExternalHlpLlabel
			// 
			this.custom2ExternalHlpLlabel.Location = new System.Drawing.Point(6, 22);
			this.custom2ExternalHlpLlabel.Name = "custom2ExternalHlpLlabel";
			this.custom2ExternalHlpLlabel.Size = new System.Drawing.Size(663, 18);
			this.custom2ExternalHlpLlabel.TabIndex = 3;
			this.custom2ExternalHlpLlabel.TabStop = false;
			this.custom2ExternalHlpLlabel.Text = "editext.fwrgrp3.hlplbl";
			// 
			// fwrdIntCust1GroupBox
			// 
			this.fwrdIntCust1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.fwrdIntCust1GroupBox.Controls.Add(this.mobileCust2IntRadioButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extSkypeIntIButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntIButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.dontFwrdIntCheckBox);
			this.fwrdIntCust1GroupBox.Controls.Add(this.boomerangIntCheckBox);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extOrSkypeIntTextBox);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntComboBox);
			this.fwrdIntCust1GroupBox.Controls.Add(this.voiceMailIntRadioButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extensionsIntRadioButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.extOrSkypeIntRadioButton);
			this.fwrdIntCust1GroupBox.Controls.Add(this.custom2InternalHlpLabel);
			this.fwrdIntCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.fwrdIntCust1GroupBox.Location = new System.Drawing.Point(16, 28);
			this.fwrdIntCust1GroupBox.Name = "fwrdIntCust1GroupBox";
			this.fwrdIntCust1GroupBox.Size = new System.Drawing.Size(677, 178);
			this.fwrdIntCust1GroupBox.TabIndex = 0;
			this.fwrdIntCust1GroupBox.Text = "editext.fwrgrp2.fwrdinternalcalls";
			// 
			// mobileCust2IntRadioButton
			// 
			this.mobileCust2IntRadioButton.Location = new System.Drawing.Point(19, 64);
			this.mobileCust2IntRadioButton.Name = "mobileCust2IntRadioButton";
			this.mobileCust2IntRadioButton.Size = new System.Drawing.Size(294, 19);
			this.mobileCust2IntRadioButton.TabIndex = 2;
			this.mobileCust2IntRadioButton.Text = "editext.fwrgrp3.mobileno";
			this.mobileCust2IntRadioButton.CheckedChanged += new System.EventHandler(this.mobileCust2IntRadioButton_CheckedChanged);
			// 
			// extSkypeIntIButton
			// 
			_helpIColor32.File = "help3.png";
			this.extSkypeIntIButton.Image = _helpIColor32;
			this.extSkypeIntIButton.Location = new System.Drawing.Point(532, 105);
			this.extSkypeIntIButton.Name = "extSkypeIntIButton";
			this.extSkypeIntIButton.Size = new System.Drawing.Size(22, 17);
			this.extSkypeIntIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extSkypeIntIButton.TabIndex = 8;
			this.extSkypeIntIButton.TabStop = false;
			this.extSkypeIntIButton.Text = "editext.fwrgrp3.ExtOrSkypeIButton";
			// 
			// extensionsIntIButton
			// 
			_helpIColor33.File = "help3.png";
			this.extensionsIntIButton.Image = _helpIColor33;
			this.extensionsIntIButton.Location = new System.Drawing.Point(532, 81);
			this.extensionsIntIButton.Name = "extensionsIntIButton";
			this.extensionsIntIButton.Size = new System.Drawing.Size(22, 17);
			this.extensionsIntIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.extensionsIntIButton.TabIndex = 8;
			this.extensionsIntIButton.TabStop = false;
			this.extensionsIntIButton.Text = "editext.fwrgrp2.giveBusyIButton";
			// 
			// dontFwrdIntCheckBox
			// 
			this.dontFwrdIntCheckBox.Checked = false;
			this.dontFwrdIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.dontFwrdIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.dontFwrdIntCheckBox.Location = new System.Drawing.Point(20, 153);
			this.dontFwrdIntCheckBox.Name = "dontFwrdIntCheckBox";
			this.dontFwrdIntCheckBox.Size = new System.Drawing.Size(496, 17);
			this.dontFwrdIntCheckBox.TabIndex = 7;
			this.dontFwrdIntCheckBox.Text = "editext.fwrgrp3.dontfwrd";
			this.dontFwrdIntCheckBox.ThreeState = false;
			// 
			// boomerangIntCheckBox
			// 
			this.boomerangIntCheckBox.Checked = false;
			this.boomerangIntCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.boomerangIntCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.boomerangIntCheckBox.Location = new System.Drawing.Point(20, 130);
			this.boomerangIntCheckBox.Name = "boomerangIntCheckBox";
			this.boomerangIntCheckBox.Size = new System.Drawing.Size(496, 18);
			this.boomerangIntCheckBox.TabIndex = 6;
			this.boomerangIntCheckBox.ThreeState = false;
			// 
			// extOrSkypeIntTextBox
			// 
			this.extOrSkypeIntTextBox.Location = new System.Drawing.Point(344, 105);
			this.extOrSkypeIntTextBox.Name = "extOrSkypeIntTextBox";
			this.extOrSkypeIntTextBox.Size = new System.Drawing.Size(182, 20);
			this.extOrSkypeIntTextBox.TabIndex = 5;
			this.extOrSkypeIntTextBox.Click += new System.EventHandler(this.extOrSkypeIntTextBox_Click);
			this.extOrSkypeIntTextBox.MaxLength = 40;
			// 
			// extensionsIntComboBox
			// 
			this.extensionsIntComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.extensionsIntComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.extensionsIntComboBox.Location = new System.Drawing.Point(344, 81);
			this.extensionsIntComboBox.Name = "extensionsIntComboBox";
			this.extensionsIntComboBox.Size = new System.Drawing.Size(182, 21);
			this.extensionsIntComboBox.TabIndex = 3;
			this.extensionsIntComboBox.Click += new System.EventHandler(this.ComboBox_Click);
			// 
			// voiceMailIntRadioButton
			// 
			this.voiceMailIntRadioButton.Checked = true;
			this.voiceMailIntRadioButton.Location = new System.Drawing.Point(19, 43);
			this.voiceMailIntRadioButton.Name = "voiceMailIntRadioButton";
			this.voiceMailIntRadioButton.Size = new System.Drawing.Size(294, 19);
			this.voiceMailIntRadioButton.TabIndex = 1;
			this.voiceMailIntRadioButton.Text = "editext.fwrgrp3.voicemail";
			this.voiceMailIntRadioButton.CheckedChanged += new System.EventHandler(this.voiceMailIntRadioButton_CheckedChanged);
			// 
			// extensionsIntRadioButton
			// 
			this.extensionsIntRadioButton.Location = new System.Drawing.Point(19, 85);
			this.extensionsIntRadioButton.Name = "extensionsIntRadioButton";
			this.extensionsIntRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extensionsIntRadioButton.TabIndex = 2;
			this.extensionsIntRadioButton.Text = "editext.fwrgrp3.extension";
			this.extensionsIntRadioButton.CheckedChanged += new System.EventHandler(this.extensionsIntRadioButton_CheckedChanged);
			// 
			// extOrSkypeIntRadioButton
			// 
			this.extOrSkypeIntRadioButton.Location = new System.Drawing.Point(19, 106);
			this.extOrSkypeIntRadioButton.Name = "extOrSkypeIntRadioButton";
			this.extOrSkypeIntRadioButton.Size = new System.Drawing.Size(294, 18);
			this.extOrSkypeIntRadioButton.TabIndex = 4;
			this.extOrSkypeIntRadioButton.Text = "editext.fwrgrp3.externalORskype";
			this.extOrSkypeIntRadioButton.CheckedChanged += new System.EventHandler(this.extOrSkypeIntRadioButton_CheckedChanged);
			// 
			// custom2InternalHlpLabel
			// 
			this.custom2InternalHlpLabel.Location = new System.Drawing.Point(6, 22);
			this.custom2InternalHlpLabel.Name = "custom2InternalHlpLabel";
			this.custom2InternalHlpLabel.Size = new System.Drawing.Size(663, 18);
			this.custom2InternalHlpLabel.TabIndex = 3;
			this.custom2InternalHlpLabel.TabStop = false;
			this.custom2InternalHlpLabel.Text = "editext.fwrgrp3.hlplbl";
			// 
			// exceptionsTabPage
			// 
			this.exceptionsTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.exceptionsTabPage.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.exceptionsTabPage.Location = new System.Drawing.Point(0, 0);
			this.exceptionsTabPage.Name = "exceptionsTabPage";
			this.exceptionsTabPage.Size = new System.Drawing.Size(710, 74);
			this.exceptionsTabPage.TabIndex = 5;
			this.exceptionsTabPage.Text = "editext.fwr.exceptions";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.splitContainer1.FixedPanel = Gizmox.WebGUI.Forms.FixedPanel.None;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Gizmox.WebGUI.Forms.Orientation.Vertical;
			this.splitContainer1.Size = new System.Drawing.Size(150, 100);
			// 
			// ringMobileGroupBox
			// 
			this.ringMobileGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.ringMobileGroupBox.Controls.Add(this.ringMobileCheckBox);
			this.ringMobileGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.ringMobileGroupBox.Location = new System.Drawing.Point(16, 718);
			this.ringMobileGroupBox.Name = "ringMobileGroupBox";
			this.ringMobileGroupBox.Size = new System.Drawing.Size(677, 43);
			this.ringMobileGroupBox.TabIndex = 40;
			this.ringMobileGroupBox.Text = "editext.fwr.ringmobilegrp";
			// 
			// ringMobileCheckBox
			// 
			this.ringMobileCheckBox.Checked = false;
			this.ringMobileCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.ringMobileCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.ringMobileCheckBox.Location = new System.Drawing.Point(20, 19);
			this.ringMobileCheckBox.Name = "ringMobileCheckBox";
			this.ringMobileCheckBox.Size = new System.Drawing.Size(497, 19);
			this.ringMobileCheckBox.TabIndex = 41;
			this.ringMobileCheckBox.Text = "editext.fwr.ringmobilechk";
			this.ringMobileCheckBox.ThreeState = false;
			// 
			// ringMobileAwayGroupBox
			// 
			this.ringMobileAwayGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.ringMobileAwayGroupBox.Controls.Add(this.ringMobileAwayCheckBox);
			this.ringMobileAwayGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.ringMobileAwayGroupBox.Location = new System.Drawing.Point(16, 425);
			this.ringMobileAwayGroupBox.Name = "ringMobileAwayGroupBox";
			this.ringMobileAwayGroupBox.Size = new System.Drawing.Size(677, 43);
			this.ringMobileAwayGroupBox.TabIndex = 40;
			this.ringMobileAwayGroupBox.Text = "editext.fwr.ringmobilegrp";
			// 
			// ringMobileAwayCheckBox
			// 
			this.ringMobileAwayCheckBox.Checked = false;
			this.ringMobileAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.ringMobileAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.ringMobileAwayCheckBox.Location = new System.Drawing.Point(20, 19);
			this.ringMobileAwayCheckBox.Name = "ringMobileAwayCheckBox";
			this.ringMobileAwayCheckBox.Size = new System.Drawing.Size(497, 19);
			this.ringMobileAwayCheckBox.TabIndex = 41;
			this.ringMobileAwayCheckBox.Text = "editext.fwr.ringmobilechk";
			this.ringMobileAwayCheckBox.ThreeState = false;
			// 
			// ringMobileOutOffGroupBox
			// 
			this.ringMobileOutOffGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.ringMobileOutOffGroupBox.Controls.Add(this.ringMobileOutOffCheckBox);
			this.ringMobileOutOffGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.ringMobileOutOffGroupBox.Location = new System.Drawing.Point(16, 425);
			this.ringMobileOutOffGroupBox.Name = "ringMobileOutOffGroupBox";
			this.ringMobileOutOffGroupBox.Size = new System.Drawing.Size(677, 43);
			this.ringMobileOutOffGroupBox.TabIndex = 40;
			this.ringMobileOutOffGroupBox.Text = "editext.fwr.ringmobilegrp";
			// 
			// ringMobileOutOffCheckBox
			// 
			this.ringMobileOutOffCheckBox.Checked = false;
			this.ringMobileOutOffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.ringMobileOutOffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.ringMobileOutOffCheckBox.Location = new System.Drawing.Point(20, 19);
			this.ringMobileOutOffCheckBox.Name = "ringMobileOutOffCheckBox";
			this.ringMobileOutOffCheckBox.Size = new System.Drawing.Size(497, 19);
			this.ringMobileOutOffCheckBox.TabIndex = 41;
			this.ringMobileOutOffCheckBox.Text = "editext.fwr.ringmobilechk";
			this.ringMobileOutOffCheckBox.ThreeState = false;
			// 
			// ringMobileCust1GroupBox
			// 
			this.ringMobileCust1GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.ringMobileCust1GroupBox.Controls.Add(this.ringMobileCust1CheckBox);
			this.ringMobileCust1GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.ringMobileCust1GroupBox.Location = new System.Drawing.Point(16, 718);
			this.ringMobileCust1GroupBox.Name = "ringMobileCust1GroupBox";
			this.ringMobileCust1GroupBox.Size = new System.Drawing.Size(677, 43);
			this.ringMobileCust1GroupBox.TabIndex = 40;
			this.ringMobileCust1GroupBox.Text = "editext.fwr.ringmobilegrp";
			// 
			// ringMobileCust1CheckBox
			// 
			this.ringMobileCust1CheckBox.Checked = false;
			this.ringMobileCust1CheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.ringMobileCust1CheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.ringMobileCust1CheckBox.Location = new System.Drawing.Point(20, 19);
			this.ringMobileCust1CheckBox.Name = "ringMobileCust1CheckBox";
			this.ringMobileCust1CheckBox.Size = new System.Drawing.Size(497, 19);
			this.ringMobileCust1CheckBox.TabIndex = 41;
			this.ringMobileCust1CheckBox.Text = "editext.fwr.ringmobilechk";
			this.ringMobileCust1CheckBox.ThreeState = false;
			// 
			// ringMobileCust2GroupBox
			// 
			this.ringMobileCust2GroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
			this.ringMobileCust2GroupBox.Controls.Add(this.ringMobileCust2CheckBox);
			this.ringMobileCust2GroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.ringMobileCust2GroupBox.Location = new System.Drawing.Point(16, 425);
			this.ringMobileCust2GroupBox.Name = "ringMobileCust2GroupBox";
			this.ringMobileCust2GroupBox.Size = new System.Drawing.Size(677, 43);
			this.ringMobileCust2GroupBox.TabIndex = 40;
			this.ringMobileCust2GroupBox.Text = "editext.fwr.ringmobilegrp";
			// 
			// ringMobileCust2CheckBox
			// 
			this.ringMobileCust2CheckBox.Checked = false;
			this.ringMobileCust2CheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.ringMobileCust2CheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.ringMobileCust2CheckBox.Location = new System.Drawing.Point(20, 19);
			this.ringMobileCust2CheckBox.Name = "ringMobileCust2CheckBox";
			this.ringMobileCust2CheckBox.Size = new System.Drawing.Size(497, 19);
			this.ringMobileCust2CheckBox.TabIndex = 41;
			this.ringMobileCust2CheckBox.Text = "editext.fwr.ringmobilechk";
			this.ringMobileCust2CheckBox.ThreeState = false;
			// 
			// AdvancedFwRules
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.advFwRulesTabControl);
			this.Location = new System.Drawing.Point(15, -125);
			this.Size = new System.Drawing.Size(740, 799);
			this.ResumeLayout(false);

		}
	}
}
