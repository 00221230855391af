/*
 * Provides the web form for creating or editing a tenant's ring group: its number, name, ring
 * strategy and ring time, its member extensions, the destination used when nobody answers, and
 * multicast settings used only for the paging strategy. The constructor builds the controls and
 * calls LoadRingGroup, which fills every list from the tenant and copies the group's stored values
 * into the controls. Radio buttons and combo-box clicks keep the shared destType field in step
 * with the chosen destination. SaveSettings validates the inputs in a fixed order, writes them
 * back to the group, saves it, then creates, updates or deletes the four multicast properties. The
 * strategy and multicast handlers show or hide group boxes and recompute vertical positions so the
 * button panel always sits below the last visible box.
 */
namespace WebGuiInterface
{
	public class RingGroupUI : WebGuiInterface.Base_Controls.BaseControl
	{
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.Button applyButton;
		private Gizmox.WebGUI.Forms.Button cancelButton;
		private Gizmox.WebGUI.Forms.Button okButton;
		private Gizmox.WebGUI.Forms.Label label1;
		private Gizmox.WebGUI.Forms.GroupBox destifNoAnswGroupBox;
		private Gizmox.WebGUI.Forms.RadioButton noneRadioButton;
		private Gizmox.WebGUI.Forms.Label label9;
		private Gizmox.WebGUI.Forms.RadioButton extRadioButton;
		private Gizmox.WebGUI.Forms.ComboBox extComboBox;
		private Gizmox.WebGUI.Forms.RadioButton extNoRadioButton;
		private Gizmox.WebGUI.Forms.ComboBox ringGrqComboBox;
		private Gizmox.WebGUI.Forms.TextBox extNoTextBox;
		private Gizmox.WebGUI.Forms.RadioButton rgQueueRadioButton;
		private Gizmox.WebGUI.Forms.RadioButton ivrRadioButton;
		private Gizmox.WebGUI.Forms.RadioButton vmailRadioButton;
		private Gizmox.WebGUI.Forms.ComboBox digRecComboBox;
		private Gizmox.WebGUI.Forms.ComboBox voiceMComboBox;
		private Gizmox.WebGUI.Forms.GroupBox ringMemGroupBox;
		private Gizmox.WebGUI.Forms.Button downButton;
		private Gizmox.WebGUI.Forms.Button upButton;
		private Gizmox.WebGUI.Forms.Button addExtButton;
		private Gizmox.WebGUI.Forms.Button remExtButton;
		private WebGuiInterface.user_controls.SortableListBox extListBox;
		private Gizmox.WebGUI.Forms.ListBox membListBox;
		private Gizmox.WebGUI.Forms.Label label8;
		private Gizmox.WebGUI.Forms.Label label7;
		private Gizmox.WebGUI.Forms.Label label6;
		private Gizmox.WebGUI.Forms.GroupBox groupBox1;
		private Gizmox.WebGUI.Forms.Label label10;
		private Gizmox.WebGUI.Forms.ComboBox ringStrategyComboBox;
		private Gizmox.WebGUI.Forms.Label timeOutLabel;
		private Gizmox.WebGUI.Forms.TextBox ringTimeoutTextBox;
		private Gizmox.WebGUI.Forms.TextBox nameTextBox;
		private Gizmox.WebGUI.Forms.Label nameLabel;
		private Gizmox.WebGUI.Forms.TextBox virMachNoTextBox;
		private Gizmox.WebGUI.Forms.Label virtExtLabel;
		private Gizmox.WebGUI.Forms.Label label2;
		private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
		private Gizmox.WebGUI.Forms.Panel buttonsPanel;
		private Gizmox.WebGUI.Forms.PictureBox VirtualNumberIButton;
		private Gizmox.WebGUI.Forms.PictureBox RingTimeIButton;
		private Gizmox.WebGUI.Forms.PictureBox RingStrIButton;
		private Gizmox.WebGUI.Forms.PictureBox NameIButton;
		private Gizmox.WebGUI.Forms.PictureBox ForwardIButton;
		private Gizmox.WebGUI.Forms.PictureBox VoiceMailIButton;
		private Gizmox.WebGUI.Forms.PictureBox IVRIButton;
		private Gizmox.WebGUI.Forms.PictureBox QueueIButton;
		private Gizmox.WebGUI.Forms.PictureBox ExtensionIButton;
		private Gizmox.WebGUI.Forms.ToolTip toolTip1;
		private Gizmox.WebGUI.Forms.PictureBox pictureBox1;
		private Gizmox.WebGUI.Forms.GroupBox multicastOptGrpBox;
		private Gizmox.WebGUI.Forms.Label codecLabel;
		private Gizmox.WebGUI.Forms.Label portLabel;
		private Gizmox.WebGUI.Forms.Label addressLabel;
		private Gizmox.WebGUI.Forms.TextBox packetTextBox;
		private Gizmox.WebGUI.Forms.TextBox portTextBox;
		private Gizmox.WebGUI.Forms.TextBox addressTextBox;
		private Gizmox.WebGUI.Forms.Label packetLabel;
		private Gizmox.WebGUI.Forms.PictureBox PacketIButton;
		private Gizmox.WebGUI.Forms.PictureBox CodecIButton;
		private Gizmox.WebGUI.Forms.PictureBox PortIButton;
		private Gizmox.WebGUI.Forms.PictureBox AddressIButton;
		private Gizmox.WebGUI.Forms.CheckBox useMultiCastCheckBox;
		private Gizmox.WebGUI.Forms.PictureBox useMulticastIButton;
		private Gizmox.WebGUI.Forms.Label useMulticastLabel;
		private Gizmox.WebGUI.Forms.ComboBox codecComboBox;
		/// <summary>
		/// Position of this form's tenant in PhoneSystem.Root.GetTenants(); LoadRingGroup and
		/// SaveSettings both look the tenant up again by this index.
		/// </summary>
		private int _tenantIndex;
		/// <summary>
		/// The ring group being edited. LoadRingGroup creates it when the constructor receives
		/// null, and RefreshUserControl replaces it when another session updates it.
		/// </summary>
		private SOLLAVEX.Configuration.RingGroup _rGroup;
		/// <summary>
		/// Destination type for calls nobody answers, as the form currently has it. It is set from
		/// the group on load, changed by the radio buttons, and SaveSettings both switches on it
		/// and stores it in ForwardNoAnswer.To.
		/// </summary>
		private SOLLAVEX.Configuration.DestinationType destType;
		/// <summary>
		/// True while the group has not been saved yet. It changes the defaults LoadRingGroup
		/// applies, stops SaveSettings from refreshing the group first, and is cleared after the
		/// first successful save.
		/// </summary>
		private bool _createNew;
		/// <summary>
		/// Horizontal position of the button panel taken from the designer layout. The layout
		/// handlers keep this X and only recompute the Y.
		/// </summary>
		private int _btnPanelXPos;

		/// <summary>
		/// Disposes the designer container, which also owns the tooltip, before the base control
		/// releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
                components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Creates and lays out every control: the general settings box, the multicast options box,
        /// the members box with its two lists and move buttons, the no-answer destination box, and
        /// the OK/Cancel/Apply panel. Each destination radio button carries its DestinationType in
        /// Tag, and all of them share offHours_CheckedChanged, which copies that Tag into destType.
        /// The destination combo boxes share ComboBox_Click. The help picture boxes share one image
        /// and carry only text.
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
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.destifNoAnswGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ForwardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.noneRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.extRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ringGrqComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.rgQueueRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ivrRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.vmailRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.digRecComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringMemGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.downButton = new Gizmox.WebGUI.Forms.Button();
            this.upButton = new Gizmox.WebGUI.Forms.Button();
            this.addExtButton = new Gizmox.WebGUI.Forms.Button();
            this.remExtButton = new Gizmox.WebGUI.Forms.Button();
            this.extListBox = new WebGuiInterface.user_controls.SortableListBox();
            this.membListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.label7 = new Gizmox.WebGUI.Forms.Label();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.useMulticastIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.useMulticastLabel = new Gizmox.WebGUI.Forms.Label();
            this.useMultiCastCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.RingTimeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RingStrIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.NameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.ringStrategyComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.timeOutLabel = new Gizmox.WebGUI.Forms.Label();
            this.ringTimeoutTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.nameLabel = new Gizmox.WebGUI.Forms.Label();
            this.virMachNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.virtExtLabel = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.multicastOptGrpBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.codecComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.PacketIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.CodecIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.PortIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AddressIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.packetTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.addressTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.packetLabel = new Gizmox.WebGUI.Forms.Label();
            this.codecLabel = new Gizmox.WebGUI.Forms.Label();
            this.portLabel = new Gizmox.WebGUI.Forms.Label();
            this.addressLabel = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(166, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 33;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(85, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 32;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(4, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 31;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.Location = new System.Drawing.Point(27, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(849, 19);
            this.label1.TabIndex = 258;
            this.label1.Text = "ringgr.gb1.title";
            // 
            // destifNoAnswGroupBox
            // 
            this.destifNoAnswGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.destifNoAnswGroupBox.Controls.Add(this.ExtensionIButton);
            this.destifNoAnswGroupBox.Controls.Add(this.QueueIButton);
            this.destifNoAnswGroupBox.Controls.Add(this.IVRIButton);
            this.destifNoAnswGroupBox.Controls.Add(this.VoiceMailIButton);
            this.destifNoAnswGroupBox.Controls.Add(this.ForwardIButton);
            this.destifNoAnswGroupBox.Controls.Add(this.noneRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.label9);
            this.destifNoAnswGroupBox.Controls.Add(this.extRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.extComboBox);
            this.destifNoAnswGroupBox.Controls.Add(this.extNoRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.ringGrqComboBox);
            this.destifNoAnswGroupBox.Controls.Add(this.extNoTextBox);
            this.destifNoAnswGroupBox.Controls.Add(this.rgQueueRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.ivrRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.vmailRadioButton);
            this.destifNoAnswGroupBox.Controls.Add(this.digRecComboBox);
            this.destifNoAnswGroupBox.Controls.Add(this.voiceMComboBox);
            this.destifNoAnswGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.destifNoAnswGroupBox.Location = new System.Drawing.Point(5, 482);
            this.destifNoAnswGroupBox.Name = "destifNoAnswGroupBox";
            this.destifNoAnswGroupBox.Size = new System.Drawing.Size(884, 188);
            this.destifNoAnswGroupBox.TabIndex = 18;
            this.destifNoAnswGroupBox.Text = "ringgr.gb4.title";
            // 
            // ExtensionIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.ExtensionIButton.Image = ((System.Drawing.Image)(iconResourceHandle1));
            this.ExtensionIButton.Location = new System.Drawing.Point(567, 68);
            this.ExtensionIButton.Name = "ExtensionIButton";
            this.ExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtensionIButton.TabIndex = 4;
            this.ExtensionIButton.Text = "ringgr.ExtensionIButton";
            // 
            // QueueIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.QueueIButton.Image = ((System.Drawing.Image)(iconResourceHandle2));
            this.QueueIButton.Location = new System.Drawing.Point(567, 91);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "ringgr.QueueIButton";
            // 
            // IVRIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.IVRIButton.Image = ((System.Drawing.Image)(iconResourceHandle3));
            this.IVRIButton.Location = new System.Drawing.Point(567, 114);
            this.IVRIButton.Name = "IVRIButton";
            this.IVRIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRIButton.TabIndex = 4;
            this.IVRIButton.Text = "ringgr.IVRIButton";
            // 
            // VoiceMailIButton
            // 
            iconResourceHandle4.File = "help3.png";
            this.VoiceMailIButton.Image = ((System.Drawing.Image)(iconResourceHandle4));
            this.VoiceMailIButton.Location = new System.Drawing.Point(567, 137);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "ringgr.VoiceMailIButton";
            // 
            // ForwardIButton
            // 
            iconResourceHandle5.File = "help3.png";
            this.ForwardIButton.Image = ((System.Drawing.Image)(iconResourceHandle5));
            this.ForwardIButton.Location = new System.Drawing.Point(525, 160);
            this.ForwardIButton.Name = "ForwardIButton";
            this.ForwardIButton.Size = new System.Drawing.Size(22, 17);
            this.ForwardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ForwardIButton.TabIndex = 4;
            this.ForwardIButton.Text = "ringgr.ForwardIButton";
            // 
            // noneRadioButton
            // 
            this.noneRadioButton.Location = new System.Drawing.Point(26, 44);
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.Size = new System.Drawing.Size(314, 17);
            this.noneRadioButton.TabIndex = 19;
            this.noneRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.NONE));
            this.noneRadioButton.Text = "endcll";
            this.noneRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(857, 21);
            this.label9.TabIndex = 0;
            this.label9.Text = "ringgr.gb4.hlplb";
            // 
            // extRadioButton
            // 
            this.extRadioButton.Checked = true;
            this.extRadioButton.Location = new System.Drawing.Point(26, 68);
            this.extRadioButton.Name = "extRadioButton";
            this.extRadioButton.Size = new System.Drawing.Size(314, 17);
            this.extRadioButton.TabIndex = 20;
            this.extRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.COMPANY));
            this.extRadioButton.Text = "cnntoext";
            this.extRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extComboBox
            // 
            this.extComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extComboBox.DropDownWidth = 215;
            this.extComboBox.Location = new System.Drawing.Point(346, 64);
            this.extComboBox.Name = "extComboBox";
            this.extComboBox.Size = new System.Drawing.Size(215, 21);
            this.extComboBox.TabIndex = 21;
            this.extComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extNoRadioButton
            // 
            this.extNoRadioButton.Location = new System.Drawing.Point(26, 164);
            this.extNoRadioButton.Name = "extNoRadioButton";
            this.extNoRadioButton.Size = new System.Drawing.Size(314, 17);
            this.extNoRadioButton.TabIndex = 28;
            this.extNoRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.EXTERNAL));
            this.extNoRadioButton.Text = "fwoutnum";
            this.extNoRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // ringGrqComboBox
            // 
            this.ringGrqComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringGrqComboBox.DropDownWidth = 215;
            this.ringGrqComboBox.Location = new System.Drawing.Point(346, 88);
            this.ringGrqComboBox.Name = "ringGrqComboBox";
            this.ringGrqComboBox.Size = new System.Drawing.Size(215, 21);
            this.ringGrqComboBox.TabIndex = 23;
            this.ringGrqComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new System.Drawing.Point(346, 160);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(173, 20);
            this.extNoTextBox.TabIndex = 29;
            this.extNoTextBox.Click += new System.EventHandler(this.extNoTextBox_Click);
            // 
            // rgQueueRadioButton
            // 
            this.rgQueueRadioButton.Location = new System.Drawing.Point(26, 92);
            this.rgQueueRadioButton.Name = "rgQueueRadioButton";
            this.rgQueueRadioButton.Size = new System.Drawing.Size(314, 17);
            this.rgQueueRadioButton.TabIndex = 22;
            this.rgQueueRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.QUEUE));
            this.rgQueueRadioButton.Text = "cnntoqueue";
            this.rgQueueRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // ivrRadioButton
            // 
            this.ivrRadioButton.Location = new System.Drawing.Point(26, 116);
            this.ivrRadioButton.Name = "ivrRadioButton";
            this.ivrRadioButton.Size = new System.Drawing.Size(314, 17);
            this.ivrRadioButton.TabIndex = 24;
            this.ivrRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.IVR));
            this.ivrRadioButton.Text = "cnntodr";
            this.ivrRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // vmailRadioButton
            // 
            this.vmailRadioButton.Location = new System.Drawing.Point(26, 140);
            this.vmailRadioButton.Name = "vmailRadioButton";
            this.vmailRadioButton.Size = new System.Drawing.Size(314, 17);
            this.vmailRadioButton.TabIndex = 26;
            this.vmailRadioButton.Tag = ((object)(SOLLAVEX.Configuration.DestinationType.VOICEMAIL));
            this.vmailRadioButton.Text = "vmbxext";
            this.vmailRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // digRecComboBox
            // 
            this.digRecComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.digRecComboBox.DropDownWidth = 215;
            this.digRecComboBox.Location = new System.Drawing.Point(346, 112);
            this.digRecComboBox.Name = "digRecComboBox";
            this.digRecComboBox.Size = new System.Drawing.Size(215, 21);
            this.digRecComboBox.TabIndex = 25;
            this.digRecComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMComboBox
            // 
            this.voiceMComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMComboBox.DropDownWidth = 215;
            this.voiceMComboBox.Location = new System.Drawing.Point(346, 136);
            this.voiceMComboBox.Name = "voiceMComboBox";
            this.voiceMComboBox.Size = new System.Drawing.Size(215, 21);
            this.voiceMComboBox.TabIndex = 27;
            this.voiceMComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ringMemGroupBox
            // 
            this.ringMemGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.ringMemGroupBox.Controls.Add(this.pictureBox1);
            this.ringMemGroupBox.Controls.Add(this.downButton);
            this.ringMemGroupBox.Controls.Add(this.upButton);
            this.ringMemGroupBox.Controls.Add(this.addExtButton);
            this.ringMemGroupBox.Controls.Add(this.remExtButton);
            this.ringMemGroupBox.Controls.Add(this.extListBox);
            this.ringMemGroupBox.Controls.Add(this.membListBox);
            this.ringMemGroupBox.Controls.Add(this.label8);
            this.ringMemGroupBox.Controls.Add(this.label7);
            this.ringMemGroupBox.Controls.Add(this.label6);
            this.ringMemGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.ringMemGroupBox.Location = new System.Drawing.Point(5, 316);
            this.ringMemGroupBox.Name = "ringMemGroupBox";
            this.ringMemGroupBox.Size = new System.Drawing.Size(884, 160);
            this.ringMemGroupBox.TabIndex = 11;
            this.ringMemGroupBox.Text = "ringgr.gb3.title";
            // 
            // pictureBox1
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox1.Image = ((System.Drawing.Image)(iconResourceHandle6));
            this.pictureBox1.Location = new System.Drawing.Point(567, 38);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "ringgr.membersIButton";
            // 
            // downButton
            // 
            this.downButton.Location = new System.Drawing.Point(576, 108);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(75, 23);
            this.downButton.TabIndex = 17;
            this.downButton.Text = "ringgr.gb3.dwnbtn";
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // upButton
            // 
            this.upButton.Location = new System.Drawing.Point(576, 79);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(75, 23);
            this.upButton.TabIndex = 16;
            this.upButton.Text = "ringgr.gb3.upbtn";
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // addExtButton
            // 
            this.addExtButton.Location = new System.Drawing.Point(255, 79);
            this.addExtButton.Name = "addExtButton";
            this.addExtButton.Size = new System.Drawing.Size(75, 23);
            this.addExtButton.TabIndex = 13;
            this.addExtButton.Text = "ringgr.gb3.addbtn";
            this.addExtButton.Click += new System.EventHandler(this.addExtButton_Click);
            // 
            // remExtButton
            // 
            this.remExtButton.Location = new System.Drawing.Point(255, 108);
            this.remExtButton.Name = "remExtButton";
            this.remExtButton.Size = new System.Drawing.Size(75, 23);
            this.remExtButton.TabIndex = 14;
            this.remExtButton.Text = "ringgr.gb3.rembtn";
            this.remExtButton.Click += new System.EventHandler(this.remExtButton_Click);
            // 
            // extListBox
            // 
            this.extListBox.Location = new System.Drawing.Point(26, 57);
            this.extListBox.Name = "extListBox";
            this.extListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.extListBox.Size = new System.Drawing.Size(215, 95);
            this.extListBox.TabIndex = 12;
            // 
            // membListBox
            // 
            this.membListBox.Location = new System.Drawing.Point(346, 57);
            this.membListBox.Name = "membListBox";
            this.membListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.membListBox.Size = new System.Drawing.Size(215, 95);
            this.membListBox.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(349, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "ringgr.gb3.memlb";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(26, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "ringgr.gb3.exts";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(857, 19);
            this.label6.TabIndex = 0;
            this.label6.Text = "ringgr.gb3.hlplb";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.useMulticastIButton);
            this.groupBox1.Controls.Add(this.useMulticastLabel);
            this.groupBox1.Controls.Add(this.useMultiCastCheckBox);
            this.groupBox1.Controls.Add(this.RingTimeIButton);
            this.groupBox1.Controls.Add(this.RingStrIButton);
            this.groupBox1.Controls.Add(this.NameIButton);
            this.groupBox1.Controls.Add(this.VirtualNumberIButton);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.ringStrategyComboBox);
            this.groupBox1.Controls.Add(this.timeOutLabel);
            this.groupBox1.Controls.Add(this.ringTimeoutTextBox);
            this.groupBox1.Controls.Add(this.nameTextBox);
            this.groupBox1.Controls.Add(this.nameLabel);
            this.groupBox1.Controls.Add(this.virMachNoTextBox);
            this.groupBox1.Controls.Add(this.virtExtLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(5, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(884, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "ringgr.gb2.title";
            // 
            // useMulticastIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.useMulticastIButton.Image = ((System.Drawing.Image)(iconResourceHandle7));
            this.useMulticastIButton.Location = new System.Drawing.Point(367, 136);
            this.useMulticastIButton.Name = "useMulticastIButton";
            this.useMulticastIButton.Size = new System.Drawing.Size(22, 17);
            this.useMulticastIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.useMulticastIButton.TabIndex = 4;
            this.useMulticastIButton.Text = "ringgr.useMulticastIButton";
            // 
            // useMulticastLabel
            // 
            this.useMulticastLabel.Location = new System.Drawing.Point(26, 134);
            this.useMulticastLabel.Name = "useMulticastLabel";
            this.useMulticastLabel.Size = new System.Drawing.Size(302, 17);
            this.useMulticastLabel.TabIndex = 6;
            this.useMulticastLabel.Text = "ringgr.gb2.usemulticast";
            // 
            // useMultiCastCheckBox
            // 
            this.useMultiCastCheckBox.Checked = false;
            this.useMultiCastCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.useMultiCastCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.useMultiCastCheckBox.Location = new System.Drawing.Point(346, 136);
            this.useMultiCastCheckBox.Name = "useMultiCastCheckBox";
            this.useMultiCastCheckBox.Size = new System.Drawing.Size(15, 15);
            this.useMultiCastCheckBox.TabIndex = 5;
            this.useMultiCastCheckBox.ThreeState = false;
            this.useMultiCastCheckBox.CheckedChanged += new System.EventHandler(this.useMultiCastCheckBox_CheckedChanged);
            // 
            // RingTimeIButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.RingTimeIButton.Image = ((System.Drawing.Image)(iconResourceHandle8));
            this.RingTimeIButton.Location = new System.Drawing.Point(525, 109);
            this.RingTimeIButton.Name = "RingTimeIButton";
            this.RingTimeIButton.Size = new System.Drawing.Size(22, 17);
            this.RingTimeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RingTimeIButton.TabIndex = 4;
            this.RingTimeIButton.Text = "ringgr.RingTimeIButton";
            // 
            // RingStrIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.RingStrIButton.Image = ((System.Drawing.Image)(iconResourceHandle9));
            this.RingStrIButton.Location = new System.Drawing.Point(525, 86);
            this.RingStrIButton.Name = "RingStrIButton";
            this.RingStrIButton.Size = new System.Drawing.Size(22, 17);
            this.RingStrIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RingStrIButton.TabIndex = 4;
            this.RingStrIButton.Text = "ringgr.RingStrIButton";
            // 
            // NameIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.NameIButton.Image = ((System.Drawing.Image)(iconResourceHandle10));
            this.NameIButton.Location = new System.Drawing.Point(525, 63);
            this.NameIButton.Name = "NameIButton";
            this.NameIButton.Size = new System.Drawing.Size(22, 17);
            this.NameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.NameIButton.TabIndex = 4;
            this.NameIButton.Text = "ringgr.NameIButton";
            // 
            // VirtualNumberIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.VirtualNumberIButton.Image = ((System.Drawing.Image)(iconResourceHandle11));
            this.VirtualNumberIButton.Location = new System.Drawing.Point(525, 40);
            this.VirtualNumberIButton.Name = "VirtualNumberIButton";
            this.VirtualNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualNumberIButton.TabIndex = 4;
            this.VirtualNumberIButton.Text = "ringgr.VirtualNumberIButton";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(26, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(314, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "ringgr.gb2.ringstr";
            // 
            // ringStrategyComboBox
            // 
            this.ringStrategyComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringStrategyComboBox.DropDownWidth = 173;
            this.ringStrategyComboBox.Location = new System.Drawing.Point(346, 86);
            this.ringStrategyComboBox.Name = "ringStrategyComboBox";
            this.ringStrategyComboBox.Size = new System.Drawing.Size(173, 21);
            this.ringStrategyComboBox.TabIndex = 3;
            this.ringStrategyComboBox.SelectedIndexChanged += new System.EventHandler(this.ringStrategyComboBox_SelectedIndexChanged);
            // 
            // timeOutLabel
            // 
            this.timeOutLabel.Location = new System.Drawing.Point(26, 112);
            this.timeOutLabel.Name = "timeOutLabel";
            this.timeOutLabel.Size = new System.Drawing.Size(314, 16);
            this.timeOutLabel.TabIndex = 1;
            this.timeOutLabel.Text = "ringgr.gb2.rngtime";
            // 
            // ringTimeoutTextBox
            // 
            this.ringTimeoutTextBox.Location = new System.Drawing.Point(346, 110);
            this.ringTimeoutTextBox.Name = "ringTimeoutTextBox";
            this.ringTimeoutTextBox.Size = new System.Drawing.Size(173, 20);
            this.ringTimeoutTextBox.TabIndex = 4;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(346, 63);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(173, 20);
            this.nameTextBox.TabIndex = 2;
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(26, 66);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(314, 16);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "ringgr.gb2.name";
            // 
            // virMachNoTextBox
            // 
            this.virMachNoTextBox.Location = new System.Drawing.Point(346, 40);
            this.virMachNoTextBox.Name = "virMachNoTextBox";
            this.virMachNoTextBox.Size = new System.Drawing.Size(173, 20);
            this.virMachNoTextBox.TabIndex = 1;
            // 
            // virtExtLabel
            // 
            this.virtExtLabel.Location = new System.Drawing.Point(26, 36);
            this.virtExtLabel.Name = "virtExtLabel";
            this.virtExtLabel.Size = new System.Drawing.Size(314, 29);
            this.virtExtLabel.TabIndex = 1;
            this.virtExtLabel.Text = "ringgr.gb2.virtext";
            this.virtExtLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(857, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "ringgr.gb2.hlplb";
            // 
            // phonePictureBox
            // 
            iconResourceHandle12.File = "Ring_Group-16x16.png";
            this.phonePictureBox.Image = ((System.Drawing.Image)(iconResourceHandle12));
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.applyButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Location = new System.Drawing.Point(649, 676);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(250, 31);
            this.buttonsPanel.TabIndex = 30;
            // 
            // multicastOptGrpBox
            // 
            this.multicastOptGrpBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.multicastOptGrpBox.Controls.Add(this.codecComboBox);
            this.multicastOptGrpBox.Controls.Add(this.PacketIButton);
            this.multicastOptGrpBox.Controls.Add(this.CodecIButton);
            this.multicastOptGrpBox.Controls.Add(this.PortIButton);
            this.multicastOptGrpBox.Controls.Add(this.AddressIButton);
            this.multicastOptGrpBox.Controls.Add(this.packetTextBox);
            this.multicastOptGrpBox.Controls.Add(this.portTextBox);
            this.multicastOptGrpBox.Controls.Add(this.addressTextBox);
            this.multicastOptGrpBox.Controls.Add(this.packetLabel);
            this.multicastOptGrpBox.Controls.Add(this.codecLabel);
            this.multicastOptGrpBox.Controls.Add(this.portLabel);
            this.multicastOptGrpBox.Controls.Add(this.addressLabel);
            this.multicastOptGrpBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.multicastOptGrpBox.Location = new System.Drawing.Point(5, 193);
            this.multicastOptGrpBox.Name = "multicastOptGrpBox";
            this.multicastOptGrpBox.Size = new System.Drawing.Size(884, 117);
            this.multicastOptGrpBox.TabIndex = 6;
            this.multicastOptGrpBox.Text = "ringgr.gb5.title";
            // 
            // codecComboBox
            // 
            this.codecComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.codecComboBox.Location = new System.Drawing.Point(346, 66);
            this.codecComboBox.Name = "codecComboBox";
            this.codecComboBox.Size = new System.Drawing.Size(173, 21);
            this.codecComboBox.TabIndex = 9;
            // 
            // PacketIButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.PacketIButton.Image = ((System.Drawing.Image)(iconResourceHandle13));
            this.PacketIButton.Location = new System.Drawing.Point(525, 90);
            this.PacketIButton.Name = "PacketIButton";
            this.PacketIButton.Size = new System.Drawing.Size(22, 17);
            this.PacketIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PacketIButton.TabIndex = 8;
            this.PacketIButton.Text = "ringgr.PacketIButton";
            // 
            // CodecIButton
            // 
            iconResourceHandle14.File = "help3.png";
            this.CodecIButton.Image = ((System.Drawing.Image)(iconResourceHandle14));
            this.CodecIButton.Location = new System.Drawing.Point(525, 67);
            this.CodecIButton.Name = "CodecIButton";
            this.CodecIButton.Size = new System.Drawing.Size(22, 17);
            this.CodecIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.CodecIButton.TabIndex = 8;
            this.CodecIButton.Text = "ringgr.CodecIButton";
            // 
            // PortIButton
            // 
            iconResourceHandle15.File = "help3.png";
            this.PortIButton.Image = ((System.Drawing.Image)(iconResourceHandle15));
            this.PortIButton.Location = new System.Drawing.Point(525, 44);
            this.PortIButton.Name = "PortIButton";
            this.PortIButton.Size = new System.Drawing.Size(22, 17);
            this.PortIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PortIButton.TabIndex = 8;
            this.PortIButton.Text = "ringgr.PortIButton";
            // 
            // AddressIButton
            // 
            iconResourceHandle16.File = "help3.png";
            this.AddressIButton.Image = ((System.Drawing.Image)(iconResourceHandle16));
            this.AddressIButton.Location = new System.Drawing.Point(525, 20);
            this.AddressIButton.Name = "AddressIButton";
            this.AddressIButton.Size = new System.Drawing.Size(22, 17);
            this.AddressIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AddressIButton.TabIndex = 8;
            this.AddressIButton.Text = "ringgr.AddressIButton";
            // 
            // packetTextBox
            // 
            this.packetTextBox.Location = new System.Drawing.Point(346, 90);
            this.packetTextBox.Name = "packetTextBox";
            this.packetTextBox.Size = new System.Drawing.Size(173, 20);
            this.packetTextBox.TabIndex = 10;
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(346, 43);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(173, 20);
            this.portTextBox.TabIndex = 8;
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(346, 20);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(173, 20);
            this.addressTextBox.TabIndex = 7;
            // 
            // packetLabel
            // 
            this.packetLabel.Location = new System.Drawing.Point(26, 92);
            this.packetLabel.Name = "packetLabel";
            this.packetLabel.Size = new System.Drawing.Size(314, 16);
            this.packetLabel.TabIndex = 3;
            this.packetLabel.Text = "ringgr.gb5.packet";
            // 
            // codecLabel
            // 
            this.codecLabel.Location = new System.Drawing.Point(26, 68);
            this.codecLabel.Name = "codecLabel";
            this.codecLabel.Size = new System.Drawing.Size(317, 14);
            this.codecLabel.TabIndex = 2;
            this.codecLabel.Text = "ringgr.gb5.codec";
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(26, 44);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(317, 16);
            this.portLabel.TabIndex = 1;
            this.portLabel.Text = "ringgr.gb5.port";
            // 
            // addressLabel
            // 
            this.addressLabel.Location = new System.Drawing.Point(26, 20);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.Size = new System.Drawing.Size(317, 20);
            this.addressLabel.TabIndex = 0;
            this.addressLabel.Text = "ringgr.gb5.address";
            // 
            // RingGroupUI
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.multicastOptGrpBox);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ringMemGroupBox);
            this.Controls.Add(this.destifNoAnswGroupBox);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(15, -139);
            this.Size = new System.Drawing.Size(905, 712);
            this.Text = "RingGroupUI";
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Takes the tenant index and the group to edit, or null to create a new group in that
		/// tenant.
		/// </summary>
		public RingGroupUI(int tenantIndex, SOLLAVEX.Configuration.RingGroup rGroup)
		{
			// The controls must exist before any field that reads them is set or the group is
			// loaded.
			InitializeComponent();
			_tenantIndex = tenantIndex;
			this.Tag = toolTip1;
			_rGroup = rGroup;
			// This is captured before LoadRingGroup because selecting the first strategy there
			// runs the layout handler, and that handler places the button panel at this X.
			_btnPanelXPos = buttonsPanel.Location.X;
			// Passing false means the group comes from the constructor argument, or is newly
			// created, and not from Tag.
			LoadRingGroup(false);
		}

		/// <summary>
		/// Fills every list and input from the tenant and the group. Any exception is shown in a
		/// message box, and the rest of the load is skipped, so the form may stay partly filled.
		/// </summary>
		private void LoadRingGroup(bool reload)
		{
			try
			{
				SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
				SOLLAVEX.Configuration.Tenant tenant = root.GetTenants()[_tenantIndex];
				// A null group means create mode. The new group from the tenant then gets the
				// creation defaults further down, such as a 20-second ring time and the operator
				// extension as destination.
				_createNew = _rGroup == null;
				if(_createNew)
					_rGroup = tenant.CreateRingGroup();
				if(reload)
					_rGroup = this.Tag as SOLLAVEX.Configuration.RingGroup;
				// Each strategy item pairs its translated caption with the StrategyType value.
				// Later code casts GenericComboItem.value back to StrategyType, so every item here
				// must hold one.
				ringStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("Hunt"), SOLLAVEX.Configuration.RingGroup.StrategyType.SEQUENTIALLY));
				ringStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("Ring All"), SOLLAVEX.Configuration.RingGroup.StrategyType.PARALLEL));
				// The paging strategy, and with it the multicast options, is offered only when
				// Utilities.IsFreeVersion is false.
				if(!Utilities.IsFreeVersion)
					ringStrategyComboBox.Items.Add(new GenericComboItem(WebGuiInterface.Base_Controls.Language.GetTranslation("Paging"), SOLLAVEX.Configuration.RingGroup.StrategyType.PAGING));
				// Selecting index 0 raises SelectedIndexChanged, so the strategy handler lays out
				// the boxes for the default strategy before the stored strategy is selected below.
				ringStrategyComboBox.SelectedIndex = 0;
				SOLLAVEX.Configuration.Extension[] extensions = tenant.GetExtensions();
				foreach(SOLLAVEX.Configuration.Extension extension in extensions)
				{
					// Each extension appears as "number first last" in both the extension and
					// voicemail destination lists, and the extension object is kept as the item
					// value.
					string extNumber = extension.Number + " " + extension.FirstName + " " + extension.LastName;
					extComboBox.Items.Add(new GenericComboItem(extNumber, extension));
					voiceMComboBox.Items.Add(new GenericComboItem(extNumber, extension));
				}
				SOLLAVEX.Configuration.SpecialMenu[] smenus = tenant.GetSpecialMenus();
				// Special menus are offered only as extension-type destinations, labelled by
				// number alone.
				foreach(SOLLAVEX.Configuration.SpecialMenu sm in smenus)
					extComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
				SOLLAVEX.Configuration.ConferencePlaceExtension[] cplaces = tenant.GetConferencePlaceExtensions();
				// Only the first conference place whose IsGateway is true is added; the break
				// stops after one match.
				foreach(SOLLAVEX.Configuration.ConferencePlaceExtension cp in cplaces)
					if(cp.IsGateway)
					{
						extComboBox.Items.Add(new GenericComboItem(cp.Number, cp));
						break;
					}
                SOLLAVEX.Configuration.RingGroup[] rGroups = tenant.GetRingGroups();
				// The group being edited is left out of its own no-answer destination list; ring
				// groups and queues share this one combo.
				foreach(SOLLAVEX.Configuration.RingGroup rg in rGroups)
					if(rg != _rGroup)
						ringGrqComboBox.Items.Add(new GenericComboItem(rg.Number + " " + rg.Name, rg));
				SOLLAVEX.Configuration.Queue[] queues = tenant.GetQueues();
				foreach(SOLLAVEX.Configuration.Queue queue in queues)
					ringGrqComboBox.Items.Add(new GenericComboItem(queue.Number + " " + queue.Name, queue));
				SOLLAVEX.Configuration.IVR[] ivrs = tenant.GetIVRs();
				foreach(SOLLAVEX.Configuration.IVR ivr in ivrs)
					digRecComboBox.Items.Add(new GenericComboItem(ivr.Number + " " + ivr.Name, ivr));
				// Codecs come from the root system, not the tenant. Each item is labelled "name :
				// RFC name", and the RFC name is what the multicast codec property stores.
				SOLLAVEX.Configuration.Codec[] codecs = root.GetCodecs();
				foreach(SOLLAVEX.Configuration.Codec codec in codecs)
					codecComboBox.Items.Add(new GenericComboItem(codec.Name + " : " + codec.RFCName, codec));
				codecComboBox.SelectedIndex = 0;
				virMachNoTextBox.Text = _rGroup.Number;
				nameTextBox.Text = _rGroup.Name;
				// Finds the strategy item whose value equals the group's stored strategy. If none
				// matches, for example a stored PAGING strategy when paging was not added above,
				// the default first item stays selected.
				foreach(var item in ringStrategyComboBox.Items)
					if((SOLLAVEX.Configuration.RingGroup.StrategyType)((GenericComboItem)item).value == _rGroup.RingStrategy)
					{
						ringStrategyComboBox.SelectedItem = item;
						break;
					}
				// A new group starts with a ring time of 20. An existing group shows its stored
				// time and is first checked for repeated members.
				if(_createNew)
					ringTimeoutTextBox.Text = "20";
				else
				{
					ringTimeoutTextBox.Text = _rGroup.RingTime.ToString();
					CheckMembers();
				}
				SOLLAVEX.Configuration.DNProperty propertyMultiCastAddr;
				SOLLAVEX.Configuration.DNProperty propertyMultiPortName;
				SOLLAVEX.Configuration.DNProperty propertyMultiCast;
				SOLLAVEX.Configuration.DNProperty propertyMultiPackTime;
				SOLLAVEX.Configuration.Extension tExt;
				// Holds the numbers of the current members so the loop after this one can leave
				// them out of the list of extensions still available.
				System.Collections.Generic.List<string> nullExtList = new System.Collections.Generic.List<string>();
				// Only members that are Extension objects are listed; other DN kinds in Members
				// are skipped, so they are not written back on save.
				foreach(SOLLAVEX.Configuration.DN dn in _rGroup.Members)
				{	
					tExt = dn as SOLLAVEX.Configuration.Extension;
					if(tExt != null)
					{
						nullExtList.Add( tExt.Number);
						membListBox.Items.Add(new GenericComboItem(tExt.Number + " " + tExt.FirstName + " " + tExt.LastName, tExt));
					}
				}
				// Available extensions are those whose number is not already a member. For
				// example, with extensions 100, 101 and 102 and member 101, the left list shows
				// 100 and 102.
				foreach(SOLLAVEX.Configuration.Extension ext in extensions)
					if (nullExtList.Contains(ext.Number) == false)
						extListBox.Items.Add(new GenericComboItem(ext.Number + " " + ext.FirstName + " " + ext.LastName, ext));
				string operatorExtension;
				if(_createNew)
				{
					// A new group defaults its no-answer destination to the extension-type item
					// whose number equals the operator extension. If none matches,
					// SetComboDefValue below selects the first item.
					operatorExtension = Utilities.GetOperatorExtension();
					foreach(var ext in extComboBox.Items)
						if(((ext as GenericComboItem).value as SOLLAVEX.Configuration.DN).Number.Equals(operatorExtension))
						{
							extComboBox.SelectedItem = ext;
							break;
						}
					destType = SOLLAVEX.Configuration.DestinationType.COMPANY;
				}
				else
				{
					// For an existing group, the stored destination type selects the matching
					// radio button and its combo or text box. Setting Checked also raises
					// offHours_CheckedChanged, which writes the button's Tag into destType.
					destType = _rGroup.ForwardNoAnswer.To;
					switch(destType)
					{
						case SOLLAVEX.Configuration.DestinationType.NONE:
							noneRadioButton.Checked = true;
							break;
						case SOLLAVEX.Configuration.DestinationType.COMPANY:
							extRadioButton.Checked = true;
							SetComboIndex(extComboBox);
							break;
						// RINGGROUP and QUEUE both use the shared ring-group/queue combo and radio
						// button.
						case SOLLAVEX.Configuration.DestinationType.RINGGROUP:
						case SOLLAVEX.Configuration.DestinationType.QUEUE:
							rgQueueRadioButton.Checked = true;
							destType = _rGroup.ForwardNoAnswer.To;
							SetComboIndex(ringGrqComboBox);
							break;
						case SOLLAVEX.Configuration.DestinationType.IVR:
							ivrRadioButton.Checked = true;
							SetComboIndex(digRecComboBox);
							break;
						case SOLLAVEX.Configuration.DestinationType.VOICEMAIL:
							vmailRadioButton.Checked = true;
							SetComboIndex(voiceMComboBox);
							break;
						case SOLLAVEX.Configuration.DestinationType.EXTERNAL:
							extNoRadioButton.Checked = true;
							extNoTextBox.Text = _rGroup.ForwardNoAnswer.External;
							break;
					}
				}
				// These calls run after the stored selection is applied. Any combo still without a
				// selection gets its first item, an empty combo is disabled, and each combo is
				// linked to its radio button for ComboBox_Click.
				SetComboDefValue(extComboBox, extRadioButton);
				SetComboDefValue(ringGrqComboBox, rgQueueRadioButton);
				SetComboDefValue(digRecComboBox, ivrRadioButton);
				SetComboDefValue(voiceMComboBox, vmailRadioButton);
				// Multicast settings are read back only for an existing group whose selected
				// strategy is paging. Their presence is signalled by the MULTICASTADDR property;
				// the port, codec and packet time are each optional after that.
				if(!_createNew && (SOLLAVEX.Configuration.RingGroup.StrategyType)((GenericComboItem)ringStrategyComboBox.SelectedItem).value == SOLLAVEX.Configuration.RingGroup.StrategyType.PAGING  )
				{
					propertyMultiCastAddr = _rGroup.GetPropertyByName("MULTICASTADDR");
                    if (propertyMultiCastAddr != null)
					{
						useMultiCastCheckBox.Checked = true;								
						// The handler is also invoked directly so the multicast box is shown and
						// the members box hidden, with the button panel placed beneath.
						useMultiCastCheckBox_CheckedChanged(null, System.EventArgs.Empty);
						addressTextBox.Text = propertyMultiCastAddr.Value;
						propertyMultiPortName = _rGroup.GetPropertyByName("MULTICASTPORT");
						if(propertyMultiPortName != null)
							portTextBox.Text = propertyMultiPortName.Value;
						propertyMultiCast = _rGroup.GetPropertyByName("MULTICASTCODEC");
						if(propertyMultiCast != null)
							foreach(var item in codecComboBox.Items)
								if(((item as GenericComboItem).value as SOLLAVEX.Configuration.Codec).RFCName == propertyMultiCast.Value)
								{
									codecComboBox.SelectedItem = item;
									break;
								}
						propertyMultiPackTime = _rGroup.GetPropertyByName("MULTICASTPTIME");
						if(propertyMultiPackTime != null)
							packetTextBox.Text = propertyMultiPackTime.Value;
					}
				}
                // Sorting is switched on only when the list has items, after all extensions have
                // been added.
                if (extListBox.Items.Count > 0)
					extListBox.Sorted = true;
			}
			catch(System.Exception e)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Walks the group's members using IEqDNComparer for equality. On the first member seen
		/// twice it calls _rGroup.Refresh() once and stops, so the members listed afterwards come
		/// from the refreshed group.
		/// </summary>
		private void CheckMembers()
		{
			System.Collections.Generic.Dictionary<SOLLAVEX.Configuration.DN, int> dicMembers = new System.Collections.Generic.Dictionary<SOLLAVEX.Configuration.DN, int>(new IEqDNComparer());
			try
			{
				foreach(SOLLAVEX.Configuration.DN item in _rGroup.Members)
				{
					if(dicMembers.ContainsKey(item))
					{
						_rGroup.Refresh();                        
						break;
					}
					dicMembers.Add(item, 1);
				}
			}
			finally
			{
				dicMembers = null;
			}
		}

		/// <summary>
		/// Sets the main window title once the control is loaded. This requires the control to sit
		/// exactly five parent levels below a MainForm.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			MainForm mf = (this.Parent.Parent.Parent.Parent.Parent as MainForm);
			mf.MainTitleLabel.Text = WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.toolbar.edit");
		}

		/// <summary>
		/// Selects the item in the combo whose DN number equals the number of the group's
		/// ForwardNoAnswer.Internal. If Internal is null, or no number matches, the combo's
		/// selection is left unchanged.
		/// </summary>
		private void SetComboIndex(Gizmox.WebGUI.Forms.ComboBox combo)
		{
			foreach(GenericComboItem item in combo.Items)
				if(_rGroup.ForwardNoAnswer.Internal != null && (item.value as SOLLAVEX.Configuration.DN).Number == _rGroup.ForwardNoAnswer.Internal.Number)
				{
					combo.SelectedItem = item;
					break;
				}
		}

		/// <summary>
		/// Shared by every destination radio button. It copies the sender's DestinationType Tag
		/// into destType, which SaveSettings reads.
		/// </summary>
		private void offHours_CheckedChanged(object sender, System.EventArgs e)
		{
			destType = (SOLLAVEX.Configuration.DestinationType)(sender as Gizmox.WebGUI.Forms.RadioButton).Tag;
		}

		/// <summary>
		/// Moves the selected member one place later. The order of membListBox is the order written
		/// to Members on save, which matters for the sequential hunt strategy. For example, with 3
		/// items and index 1 selected, the item moves to index 2 and stays selected; the last item
		/// does not move.
		/// </summary>
		private void downButton_Click(object sender, System.EventArgs e)
		{
			if(membListBox.SelectedItem == null) return;
			if(membListBox.SelectedIndex < membListBox.Items.Count - 1)
			{
				int idx = membListBox.SelectedIndex;
				object item = membListBox.SelectedItem;
				membListBox.Items.RemoveAt(idx);
				membListBox.Items.Insert(idx + 1, item);
				membListBox.SelectedIndex = idx + 1;
			}
		}

		/// <summary>
		/// Moves the selected member one place earlier. Index 0, or no selection (-1), leaves the
		/// list unchanged.
		/// </summary>
		private void upButton_Click(object sender, System.EventArgs e)
		{
			if(membListBox.SelectedIndex > 0)
			{
				int idx = membListBox.SelectedIndex;
				object item = membListBox.SelectedItem;
				membListBox.Items.RemoveAt(idx);
				membListBox.Items.Insert(idx - 1, item);
				membListBox.SelectedIndex = idx - 1;
			}
		}

		/// <summary>
		/// Moves every selected available extension into the members list. The duplicate check
		/// compares only the first selected item with the existing members, by reference to the
		/// same extension object.
		/// </summary>
		private void addExtButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(extListBox.SelectedIndex == -1) return;
				foreach(GenericComboItem i in membListBox.Items)
					if(i.value == (extListBox.SelectedItem as GenericComboItem).value)
					{
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("This extension already exist"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						return;
					}
				int sel = extListBox.SelectedIndex;
				// The selection is copied to an array first because removing items from extListBox
				// changes SelectedItems while the loop runs.
				object[] items = new object[extListBox.SelectedItems.Count];
				extListBox.SelectedItems.CopyTo(items, 0);
				foreach(object it in items)
				{
					membListBox.Items.Add(it);
					extListBox.Items.Remove(it);
				}
				// Keeps a selection at the same position when possible. For example, with 5 items
				// and index 4 moved, 4 items remain, so index 3 becomes selected; when the list is
				// empty, nothing is selected.
				if(sel < extListBox.Items.Count) extListBox.SelectedIndex = sel;				
				else if(extListBox.Items.Count > 0 && sel >= extListBox.Items.Count) extListBox.SelectedIndex = extListBox.Items.Count - 1;
			}
			catch(System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns the selected members to the available list, using the same copy-then-move
		/// pattern and selection restore as addExtButton_Click, and then sorts the available list
		/// again.
		/// </summary>
		private void remExtButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(membListBox.SelectedItem == null) return;
				int sel = membListBox.SelectedIndex;
				object[] items = new object[membListBox.SelectedItems.Count];
				membListBox.SelectedItems.CopyTo(items, 0);
				foreach(object it in items)
				{
					extListBox.Items.Add(it);
					membListBox.Items.Remove(it);
				}
				if(sel < membListBox.Items.Count) membListBox.SelectedIndex = sel;
				else if(membListBox.Items.Count > 0 && sel >= membListBox.Items.Count) membListBox.SelectedIndex = membListBox.Items.Count - 1;
				extListBox.Sorted = true;
			}
			catch(System.Exception ex)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name +" Error: " + ex.Message + "   " + ex.StackTrace, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// OK saves without refreshing the group first. On success it either moves the tree
		/// selection to the ring groups node or, if Utilities.ChangeTreeSel returns false, puts a
		/// RingGroupsView into the parent panel.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if(SaveSettings(false) && !Utilities.ChangeTreeSel(this, NodeType.RingGroups))
				Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, new WebGuiInterface.ItemsView.RingGroupsView(_tenantIndex));
		}

		/// <summary>
		/// Cancel discards the edits on screen and goes back to the ring groups list the same way
		/// OK does, without saving.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if(!Utilities.ChangeTreeSel(this, NodeType.RingGroups))
				Utilities.ControlToPanel(this.Parent as Gizmox.WebGUI.Forms.Panel, new WebGuiInterface.ItemsView.RingGroupsView(_tenantIndex));
		}

		/// <summary>
		/// Apply saves and stays on the form. Passing true makes SaveSettings refresh an existing
		/// group from storage before writing to it.
		/// </summary>
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			SaveSettings(true);
		}

		/// <summary>
		/// Validates every input, then writes the values to _rGroup and saves. It returns false on
		/// the first failed check, after showing a message and marking the field with
		/// Utilities.SetError, and also returns false on any exception. Nothing is written to the
		/// group until every check has passed.
		/// </summary>
		private bool SaveSettings(bool applyChanges)
		{
			try
			{
				SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
				SOLLAVEX.Configuration.Tenant tenant = root.GetTenants()[_tenantIndex];
				// The applyChanges flag refreshes only an existing group; a group still in create
				// mode has nothing stored to reload.
				string Name = _rGroup.Name;
				object dest = null;
				if(!_createNew && applyChanges)
					_rGroup.Refresh();
				// The number must be non-empty, pass VB IsNumeric and contain no comma. For
				// example, "1,5" is rejected by the comma test even where IsNumeric would accept
				// it as a number.
				if(virMachNoTextBox.Text == string.Empty || !Microsoft.VisualBasic.Information.IsNumeric(virMachNoTextBox.Text) || virMachNoTextBox.Text.Contains(","))
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.invalidVirtExt"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
					Utilities.SetError(virMachNoTextBox, virtExtLabel);
					return false;
				}
				else if(virMachNoTextBox.BorderColor == System.Drawing.Color.Red) 
					Utilities.ClearError(virMachNoTextBox, virtExtLabel);
				SOLLAVEX.Configuration.DN[] dns = tenant.GetDN();
				// The trimmed number must not belong to any other DN of the tenant. The group
				// itself is excluded by reference, so keeping its own number is allowed.
				foreach(SOLLAVEX.Configuration.DN dn in dns)
					if(dn.Number.Equals(virMachNoTextBox.Text.Trim()) && _rGroup != dn)
					{
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.duplicateVirtExt"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						Utilities.SetError(virMachNoTextBox, virtExtLabel);
						return false;
					}
				if(nameTextBox.Text == string.Empty)
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.emptyname"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
					Utilities.SetError(nameTextBox, nameLabel);
					return false;
				}
				else if(nameTextBox.BorderColor == System.Drawing.Color.Red) 
					Utilities.ClearError(nameTextBox, nameLabel);
				SOLLAVEX.Configuration.RingGroup[] gnames = tenant.GetRingGroups();
				// Name uniqueness is checked only among the tenant's ring groups, with
				// case-sensitive String.Equals, so "Sales" and "sales" count as different names.
				foreach(SOLLAVEX.Configuration.RingGroup rg in gnames)
					if(rg.Name.Equals(nameTextBox.Text) && _rGroup != rg)
					{
						Utilities.SetError(nameTextBox, nameLabel);
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.duplicatename"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						return false;
					}
				// The ring time uses the same non-empty, IsNumeric and no-comma test as the
				// number.
				if(ringTimeoutTextBox.Text == string.Empty || !Microsoft.VisualBasic.Information.IsNumeric(ringTimeoutTextBox.Text) || ringTimeoutTextBox.Text.Contains(","))
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.invaidtimeout"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
					Utilities.SetError(ringTimeoutTextBox, timeOutLabel);
					return false;
				}
				else if(ringTimeoutTextBox.BorderColor == System.Drawing.Color.Red) 
					Utilities.ClearError(ringTimeoutTextBox, timeOutLabel);
				// At least one member is required only while the members box is visible. In paging
				// mode with multicast on, that box is hidden, so an empty member list passes.
				if(membListBox.Visible && membListBox.Items.Count == 0)
				{
					membListBox.BorderColor = System.Drawing.Color.Red;
					membListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
					membListBox.BorderWidth = 2;
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.exterr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
					return false;
				}
				if(membListBox.BorderColor == System.Drawing.Color.Red)
				{
					membListBox.BorderColor = System.Drawing.Color.Black;
					membListBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
					membListBox.BorderWidth = 1;
				}
				// Error marks from an earlier failed save are cleared from every destination
				// control before the chosen one is checked again.
				Utilities.ClearError(extComboBox, extRadioButton);
				Utilities.ClearError(ringGrqComboBox, rgQueueRadioButton);
				Utilities.ClearError(digRecComboBox, ivrRadioButton);
				Utilities.ClearError(voiceMComboBox, vmailRadioButton);
				Utilities.ClearError(extNoTextBox, extNoRadioButton);
				Utilities.ClearError(membListBox, label8);
				// Reads the destination object from the control that belongs to destType. For NONE
				// no case matches, so dest stays null and the ForwardNoAnswer targets are left
				// unchanged below.
				switch(destType)
				{
					case SOLLAVEX.Configuration.DestinationType.COMPANY: 				
						if(extComboBox.SelectedItem == null) 
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.createext"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							Utilities.SetError(extComboBox, extRadioButton);
							return false;
						}
						dest = (extComboBox.SelectedItem as GenericComboItem).value; 
						break;
					case SOLLAVEX.Configuration.DestinationType.RINGGROUP: 
					case SOLLAVEX.Configuration.DestinationType.QUEUE: 	
						if(ringGrqComboBox.SelectedItem == null) 
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.ringgrqueue"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							Utilities.SetError(ringGrqComboBox, rgQueueRadioButton);
							return false;
						}
						dest = (ringGrqComboBox.SelectedItem as GenericComboItem).value; 
						break;
					case SOLLAVEX.Configuration.DestinationType.IVR:			
						if(digRecComboBox.SelectedItem == null) 
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.ivr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							Utilities.SetError(digRecComboBox, ivrRadioButton);
							return false;
						}
						dest = (digRecComboBox.SelectedItem as GenericComboItem).value; 
						break;
					case SOLLAVEX.Configuration.DestinationType.VOICEMAIL: 	
						if(voiceMComboBox.SelectedItem == null) 
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.createext"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							Utilities.SetError(voiceMComboBox, vmailRadioButton);
							return false;
						}
						dest = (voiceMComboBox.SelectedItem as GenericComboItem).value; 
						break;
					case SOLLAVEX.Configuration.DestinationType.EXTERNAL: 
						if(extNoTextBox.Text.Trim() == string.Empty)
						{
							Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("create_extline_rule"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
							Utilities.SetError(extNoTextBox, extNoRadioButton);
							return false;
						}
						dest = extNoTextBox.Text;
						break;
				}
				// A single-member group is rejected as a forwarding loop in two cases. One is a
				// queue destination under the hunt strategy whose target is this same group. The
				// other is a sole member extension that forwards to this ring group.
				bool loop = false;
				if(membListBox.Items.Count == 1)
				{
					loop = destType == SOLLAVEX.Configuration.DestinationType.QUEUE && 
						ringStrategyComboBox.SelectedItem != null &&
						(SOLLAVEX.Configuration.RingGroup.StrategyType)(ringStrategyComboBox.SelectedItem as GenericComboItem).value == SOLLAVEX.Configuration.RingGroup.StrategyType.SEQUENTIALLY && 
						dest != null && 
						(dest as SOLLAVEX.Configuration.DN) == _rGroup;
					if(loop || ISExtFwRuleLoop(membListBox.Items[0]))    
					{   
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.warningloop"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Warning);
						if(loop)
							Utilities.SetError(ringGrqComboBox, rgQueueRadioButton);
						else
							Utilities.SetError(membListBox, label8);
						return false;
					}
				}
				SOLLAVEX.Configuration.DNProperty property;
				// Multicast values are validated only when that box is visible, which is in paging
				// mode with multicast checked.
				if(multicastOptGrpBox.Visible)
				{	
					// The address must match either the IP pattern or the domain pattern from
					// Utilities, after trimming.
					if(addressTextBox.Text.Trim() == string.Empty || 
						(!Utilities.IPValidatorRegex.IsMatch(addressTextBox.Text.Trim()) && !Utilities.DomainRegex.IsMatch(addressTextBox.Text.Trim())))
					{
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.adressmulticasterr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						Utilities.SetError(addressTextBox, addressLabel);
						return false;
					}
					Utilities.ClearError(addressTextBox, addressLabel);
					// The port must match the numeric pattern and lie in 0..65535. For example,
					// "70000" fails the range test and "80a" fails the pattern.
					if(!Utilities.NumericRegExp.IsMatch(portTextBox.Text.Trim()) || Utilities.StringToInt(portTextBox.Text.Trim()) < 0 || Utilities.StringToInt(portTextBox.Text.Trim()) > 65535)
					{
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.portmulticasterr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						Utilities.SetError(portTextBox, portLabel);
						return false;
					}
					Utilities.ClearError(portTextBox, portLabel);
					// The packet time must be non-empty and numeric; no range is checked.
					if(packetTextBox.Text.Trim() == string.Empty || !Utilities.NumericRegExp.IsMatch(packetTextBox.Text.Trim()))
					{	
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("ringgr.packetmulticasterr"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
						Utilities.SetError(packetTextBox, packetLabel);
						return false;
					}
					Utilities.ClearError(packetTextBox, packetLabel);
				}				
				// The number is stored as typed, without the Trim used in the duplicate check.
				_rGroup.Number = virMachNoTextBox.Text;
				_rGroup.Name = nameTextBox.Text;
				_rGroup.RingTime = (ushort)Utilities.StringToInt(ringTimeoutTextBox.Text);
				_rGroup.RingStrategy = (SOLLAVEX.Configuration.RingGroup.StrategyType)((GenericComboItem)ringStrategyComboBox.SelectedItem).value;
				// Members are rebuilt from the list in its on-screen order, replacing the previous
				// member array.
				System.Collections.Generic.List<SOLLAVEX.Configuration.DN> newMemList = new System.Collections.Generic.List<SOLLAVEX.Configuration.DN>();
				foreach(GenericComboItem item in membListBox.Items)
					newMemList.Add(item.value as SOLLAVEX.Configuration.DN);
				_rGroup.Members = newMemList.ToArray();
				_rGroup.ForwardNoAnswer.To = destType;
				// Internal destinations store the DN object. EXTERNAL stores the typed number as
				// text, and NONE stores neither.
				if(destType != SOLLAVEX.Configuration.DestinationType.EXTERNAL && destType != SOLLAVEX.Configuration.DestinationType.NONE)
					_rGroup.ForwardNoAnswer.Internal = dest as SOLLAVEX.Configuration.DN;
                else if(destType == SOLLAVEX.Configuration.DestinationType.EXTERNAL)
					_rGroup.ForwardNoAnswer.External = dest.ToString();
				// The group is saved before the multicast properties because those are created on
				// the group and saved one by one with property.Save().
				_rGroup.Save();
				if(multicastOptGrpBox.Visible)
				{	
					// Each multicast property is reused when it exists, or else created with its
					// name and description; its value is then replaced and saved. The codec is
					// stored by its RFC name, which LoadRingGroup matches on the next load.
					if((property = _rGroup.GetPropertyByName("MULTICASTADDR")) == null)
					{
						property = _rGroup.CreateProperty();
						property.Name = "MULTICASTADDR";
						property.Description = "Address of multicast channel";
					}
					property.Value = addressTextBox.Text.Trim();
					property.Save();
					if((property = _rGroup.GetPropertyByName("MULTICASTPORT")) == null)
					{
						property = _rGroup.CreateProperty();
						property.Name = "MULTICASTPORT";
						property.Description = "Port of multicast channel";
					}

					property.Value = portTextBox.Text.Trim();
					property.Save();
					if((property = _rGroup.GetPropertyByName("MULTICASTCODEC")) == null)
					{
						property = _rGroup.CreateProperty();
						property.Name = "MULTICASTCODEC";
						property.Description = "Codec";
					}
					property.Value = ((codecComboBox.SelectedItem as GenericComboItem).value as SOLLAVEX.Configuration.Codec).RFCName;
					property.Save();
					if((property = _rGroup.GetPropertyByName("MULTICASTPTIME")) == null)
					{
						property = _rGroup.CreateProperty();
						property.Name = "MULTICASTPTIME";
						property.Description = "Packet time in milliseconds";
					}
					property.Value = packetTextBox.Text.Trim();
					property.Save();
				}
				else
				{
					// When the multicast box is hidden, any of the four properties that exist are
					// deleted, so switching away from multicast paging removes the stored
					// settings.
					if((property = _rGroup.GetPropertyByName("MULTICASTADDR")) != null)
						property.Delete();
					if((property = _rGroup.GetPropertyByName("MULTICASTPORT")) != null)
						property.Delete();
					if((property = _rGroup.GetPropertyByName("MULTICASTCODEC")) != null)
						property.Delete();
					if((property = _rGroup.GetPropertyByName("MULTICASTPTIME")) != null)
						property.Delete();
				}
				// After the first successful save the form switches to edit mode, so later Apply
				// clicks refresh the now stored group first.
				if(_createNew)
                    _createNew = false;
			}
			catch(System.Exception e)
			{
				Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true when the member item holds an extension that has a forwarding rule to a
		/// ring group whose Internal target is this same group. Items holding other DN kinds always
		/// return false.
		/// </summary>
		private bool ISExtFwRuleLoop(object editBoxItem)
		{
			if((editBoxItem as GenericComboItem).value is SOLLAVEX.Configuration.Extension)
			{
				SOLLAVEX.Configuration.Extension extension = (editBoxItem as GenericComboItem).value as SOLLAVEX.Configuration.Extension;
				foreach(SOLLAVEX.Configuration.ExtensionRule rule in extension.ForwardingRules)
					if(rule.Forward.To == SOLLAVEX.Configuration.DestinationType.RINGGROUP &&
						_rGroup == rule.Forward.Internal)
						return true; 
			}
			return false;
		}

		/// <summary>
		/// Selects the first item when the combo has items but no selection, and disables the combo
		/// when it has none. It then stores the paired radio button in Tag for ComboBox_Click.
		/// </summary>
		private void SetComboDefValue(Gizmox.WebGUI.Forms.ComboBox combo, Gizmox.WebGUI.Forms.RadioButton button)
		{
			if(combo.SelectedItem == null && combo.Items.Count > 0)
                combo.SelectedIndex = 0;
			else if(combo.Items.Count == 0)
				Utilities.DisableControl(combo, true);
			combo.Tag = button;
		}

		/// <summary>
		/// Clicking a destination combo checks its paired radio button, which in turn updates
		/// destType. It relies on SetComboDefValue having set the combo's Tag to that radio button.
		/// </summary>
		private void ComboBox_Click(object sender, System.EventArgs e)
		{
			((sender as Gizmox.WebGUI.Forms.ComboBox).Tag as Gizmox.WebGUI.Forms.RadioButton).Checked = true;
		}

		/// <summary>
		/// Clicking the external number box selects the external destination in the same way.
		/// </summary>
		private void extNoTextBox_Click(object sender, System.EventArgs e)
		{
			extNoRadioButton.Checked = true;
		}

		/// <summary>
		/// Reacts to a change made elsewhere to a DN. It acts only when the changed object is this
		/// form's group. When the group was deleted, the user is told and sent to the default page;
		/// when it was updated, the new object replaces _rGroup, and the values already on screen
		/// stay as they are.
		/// </summary>
		public override void RefreshUserControl(object obj, bool updated, string EntryName)
		{
			if(!(obj is SOLLAVEX.Configuration.DN)) return;
			if(obj as SOLLAVEX.Configuration.DN == _rGroup) 
			{
				try
				{
					if(!updated)
					{
						Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("The Ring Group was deleted by other session. Please check the other users connected to the interface"), WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
					}
					else
						_rGroup = obj as SOLLAVEX.Configuration.RingGroup;
				}
				catch(System.Exception e)
				{
					Gizmox.WebGUI.Forms.MessageBox.Show(WebGuiInterface.Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + e.Message, WebGuiInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Lays out the form for the chosen strategy. Paging disables the ring time, enables the
		/// multicast checkbox and hides the no-answer box. Any other strategy does the reverse,
		/// hides the multicast box and stacks the boxes from the multicast box's Y.
		/// </summary>
		private void ringStrategyComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			if((SOLLAVEX.Configuration.RingGroup.StrategyType)((GenericComboItem)ringStrategyComboBox.SelectedItem).value == SOLLAVEX.Configuration.RingGroup.StrategyType.PAGING)
			{
				ringTimeoutTextBox.Enabled = false;
				useMultiCastCheckBox.Enabled = true;
				Utilities.DisableControl(useMultiCastCheckBox, false);
				Utilities.DisableControl(useMulticastLabel, false);
				destifNoAnswGroupBox.Hide();
				if(useMultiCastCheckBox.Checked)
				{
					multicastOptGrpBox.Show();
					ringMemGroupBox.Hide();
					Update();
				}
				// The button panel goes below whichever of the members box or the multicast box is
				// visible. For example, with multicast shown at Y 193 and height 117, the panel
				// goes to 310 plus Utilities.DistBtCtrls.
				buttonsPanel.Location = new System.Drawing.Point( _btnPanelXPos, 
					(ringMemGroupBox.Visible ? ringMemGroupBox.Location.Y + ringMemGroupBox.Height + Utilities.DistBtCtrls : multicastOptGrpBox.Location.Y + multicastOptGrpBox.Height + Utilities.DistBtCtrls)) ;		
			}
			else
			{
				useMultiCastCheckBox.Enabled = false;
				ringTimeoutTextBox.Enabled = true;
				Utilities.DisableControl(useMultiCastCheckBox, true);
				Utilities.DisableControl(useMulticastLabel, true);
				destifNoAnswGroupBox.Show();
				multicastOptGrpBox.Hide();
				if(useMultiCastCheckBox.Checked)
				{
					ringMemGroupBox.Show();
					Update();
				}
				// The members box takes the hidden multicast box's slot at Y 193. The no-answer
				// box then follows at 193 + 160 + gap, and the button panel at that Y + 188 + gap,
				// using the designer heights.
				ringMemGroupBox.Location = new System.Drawing.Point( ringMemGroupBox.Location.X, multicastOptGrpBox.Location.Y);
				destifNoAnswGroupBox.Location = new System.Drawing.Point( destifNoAnswGroupBox.Location.X, ringMemGroupBox.Location.Y + ringMemGroupBox.Height + Utilities.DistBtCtrls);		
				buttonsPanel.Location = new System.Drawing.Point( _btnPanelXPos, destifNoAnswGroupBox.Location.Y + destifNoAnswGroupBox.Height + Utilities.DistBtCtrls);		
			}
		}

		/// <summary>
		/// Swaps the multicast options box and the members box, since a multicast paging group
		/// keeps no member list on screen, and then moves the button panel below whichever box is
		/// shown. Unchecking moves the members box to the multicast box's Y, so the panel lands at
		/// 193 + 160 + DistBtCtrls with the designer sizes.
		/// </summary>
		private void useMultiCastCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(useMultiCastCheckBox.Checked) 
			{
				multicastOptGrpBox.Show();
				ringMemGroupBox.Hide();
				buttonsPanel.Location = new System.Drawing.Point(_btnPanelXPos, multicastOptGrpBox.Location.Y + multicastOptGrpBox.Height + Utilities.DistBtCtrls);
				Update();
			}
			else 
			{
				multicastOptGrpBox.Hide();
				ringMemGroupBox.Show();
				ringMemGroupBox.Location = new System.Drawing.Point(ringMemGroupBox.Location.X, multicastOptGrpBox.Location.Y );
				buttonsPanel.Location = new System.Drawing.Point(_btnPanelXPos, ringMemGroupBox.Location.Y + ringMemGroupBox.Height + Utilities.DistBtCtrls);
			}
		}
	}
}
