/*
 * A wizard page for editing a VoIP gateway's host, port, number of ports, type and channel count.
 * Each field is seeded either from a template or from the gateway data. OnLoad fills the type list
 * and applies the template's field statuses. The type combo's change handler sets and locks the
 * channel count for known types, and restores a remembered value for the custom entry. Back and
 * Next both copy the fields into the shared gateway data through FillData, but Next first checks
 * each field in turn and stops at the first failure before handing the same data and template to
 * the next page.
 */
using System;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Utilities = WebGuiInterface.Utilities;
using Label=Gizmox.WebGUI.Forms.Label;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

namespace WebGuiInterface.wizards {
	public class EditVoipGateway : WebGuiInterface.Base_Controls.BaseControl {

		#region Private fields
		/// <summary>
		/// Gateway data passed in by the previous page; FillData writes the entered values into its
		/// GwProperties and the same object is passed on to the next page.
		/// </summary>
		private VoipGateWayData _gwData;
		private GatewayTemplate _gwTemplate;
		private System.ComponentModel.IContainer components;
		private Label label2;
		private PictureBox phonePictureBox;
		private GroupBox groupBox1;
		private ComboBox typeComboBox;
		private Label typeLabel;
		private TextBox noOfPortsTextBox;
		private Label noOfPortsLabel;
		private Label portLabel;
		private TextBox portTextBox;
		private TextBox hostTextBox;
		private Label hostLabel;
		private Button backButton;
		private Button nextButton;
		private Panel panel1;
		private PictureBox HostIPIButton;
	
		private PictureBox GatewayPortIButton;
	
		private PictureBox PortsIButton;
	
		private PictureBox TypeIButton;

		private ToolTip toolTip1;
		private Label channelsLabel;
		private TextBox channelsNoTextBox;
		private PictureBox channelsPictureBox;
		#endregion
		/// <summary>
		/// InitializeComponent must run before the tooltips are set, because it creates the
		/// controls they attach to.
		/// </summary>
		public EditVoipGateway(VoipGateWayData gwData, GatewayTemplate gwTemplate)
		{
			InitializeComponent();
			_gwData = gwData; 
			_gwTemplate =gwTemplate;
			toolTip1.SetToolTip(HostIPIButton, Base_Controls.Language.GetTranslation("Please enter Gateway Hostname or IP"));
			toolTip1.SetToolTip(GatewayPortIButton, Base_Controls.Language.GetTranslation("Please enter Gateway Port (Default is 5060)"));
			toolTip1.SetToolTip(PortsIButton, Base_Controls.Language.GetTranslation("Please enter Number of Ports"));
			toolTip1.SetToolTip(TypeIButton, Base_Controls.Language.GetTranslation("Please select Type"));
           toolTip1.SetToolTip(channelsPictureBox, Base_Controls.Language.GetTranslation("editgatewiz.gr1.noofchannelsIB"));
		}
		protected override void OnLoad(EventArgs e) {
			// The order of items matters: index 4 is the translated "Custom" string, which the
			// fallbacks below select by index and FillData detects with an `is string` test.
			typeComboBox.Items.Add(GatewayType.BRI_ISDN_TE);
			typeComboBox.Items.Add(GatewayType.E1_R2);
			typeComboBox.Items.Add(GatewayType.E1_ISDN_USER);
			typeComboBox.Items.Add(GatewayType.T1_ISDN_USER);
			typeComboBox.Items.Add(Base_Controls.Language.GetTranslation("Custom"));
			// The template value wins when the field is Read_Only, or when it is Make_Default and
			// the gateway has no host yet; the controls are disabled only in the Read_Only case.
			if (_gwTemplate.HostFieldStatus == FieldStatusType.Read_Only || (_gwTemplate.HostFieldStatus == FieldStatusType.Make_Default &&
				_gwData.GwProperties.Host == null)) {
				this.hostTextBox.Text = _gwTemplate.Host;
				Utilities.DisableControl(this.hostTextBox, _gwTemplate.HostFieldStatus == FieldStatusType.Read_Only);
				Utilities.DisableControl(this.hostLabel, _gwTemplate.HostFieldStatus == FieldStatusType.Read_Only);
			} else {
				this.hostTextBox.Text = this._gwData.GwProperties.Host;
			}
			if (_gwTemplate.PortFieldStatus == FieldStatusType.Read_Only || (_gwTemplate.PortFieldStatus == FieldStatusType.Make_Default &&
				_gwData.GwProperties.Port == null)) {
				this.portTextBox.Text = _gwTemplate.Port.ToString();
				Utilities.DisableControl(this.portTextBox, _gwTemplate.PortFieldStatus == FieldStatusType.Read_Only);
				Utilities.DisableControl(this.portLabel, _gwTemplate.PortFieldStatus == FieldStatusType.Read_Only);
			} else {
				this.portTextBox.Text = this._gwData.GwProperties.Port;
			}
			if (_gwTemplate.LinesFieldStatus == FieldStatusType.Read_Only || (_gwTemplate.LinesFieldStatus == FieldStatusType.Make_Default &&
				_gwData.GwProperties.NoOfPorts == null)) {
				noOfPortsTextBox.Text = _gwTemplate.Lines.ToString();
				Utilities.DisableControl(noOfPortsTextBox, _gwTemplate.LinesFieldStatus == FieldStatusType.Read_Only);
				Utilities.DisableControl(noOfPortsLabel, _gwTemplate.LinesFieldStatus == FieldStatusType.Read_Only);

			} else {
				noOfPortsTextBox.Text = _gwData.GwProperties.NoOfPorts;
			}
			// The type uses the template when the template marks it Read_Only, or when it is
			// Make_Default and NoOfPorts is null.
			if (_gwTemplate.TypeFieldStatus == FieldStatusType.Read_Only || (_gwTemplate.TypeFieldStatus == FieldStatusType.Make_Default &&
				_gwData.GwProperties.NoOfPorts == null)) {
				typeComboBox.SelectedItem = _gwTemplate.Type;
				bool disabled = _gwTemplate.TypeFieldStatus == FieldStatusType.Read_Only;
				Utilities.DisableControl(typeComboBox, disabled);
				Utilities.DisableControl(typeLabel, disabled);
				// A template type that matches none of the four enum items leaves SelectedItem
				// null. The page then falls back to Custom with one channel. The text is set
				// before the index so the change handler keeps it unless a remembered Tag value
				// exists.
				if (typeComboBox.SelectedItem == null) {
					channelsNoTextBox.Text = "1"; 
					typeComboBox.SelectedIndex = 4;
				}				
			} else {
				typeComboBox.SelectedItem = _gwData.GwProperties.Type;
				if (typeComboBox.SelectedItem == null) {
					// A saved type outside the enum items is shown as Custom with its stored
					// channel count.
					channelsNoTextBox.Text = _gwData.GwProperties.NoOfChannels; 
					typeComboBox.SelectedIndex = 4;
				}		
			}
			// A saved NoOfPorts is applied last, so it overrides the template value even when that
			// field was made Read_Only.
			if (_gwData.GwProperties.NoOfPorts != null) {
				noOfPortsTextBox.Text = _gwData.GwProperties.NoOfPorts;
			}
			base.OnLoad(e);
		}
		/// <summary>
		/// Going back saves the current field values without checking them. The page returns to
		/// GenConfigPage when the gateway has template values, and otherwise to AddPstnLine.
		/// </summary>
		private void backButton_Click(object sender, System.EventArgs e) {
			this.FillData();
			Base_Controls.BaseControl downControl;
			if (_gwData.GwTemplValues.Count > 0) {
				downControl = new GenConfigPage(_gwData, _gwTemplate);
			} else {
				downControl = new AddPstnLine(_gwData, _gwTemplate);
			}
			Utilities.ControlToPanel(this.Parent as Panel, downControl);
		}
		
		private void nextButton_Click(object sender, System.EventArgs e) {
			// Labels are reset to black so that marks from an earlier failed attempt do not
			// linger.
			this.portLabel.ForeColor = System.Drawing.Color.Black;
			this.noOfPortsLabel.ForeColor = System.Drawing.Color.Black;
			this.typeLabel.ForeColor = System.Drawing.Color.Black;
			this.hostLabel.ForeColor = System.Drawing.Color.Black;

			string host = hostTextBox.Text.ToLower();
			// "localhost" in any letter case skips the format check. Any other host fails if it is
			// empty or matches neither the IP nor the domain pattern.
			if (host != "localhost") {
				if (hostTextBox.Text == string.Empty || (!Utilities.IPValidatorRegex.IsMatch(hostTextBox.Text)) &&
					(!Utilities.DomainRegex.IsMatch(hostTextBox.Text))) {
					MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.invalidgatewayip"), 
						Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					Utilities.SetError(this.hostTextBox, hostLabel);
					this.hostTextBox.Focus();
					return;
				}
			}
			Utilities.ClearError(this.hostTextBox, hostLabel);
            // The port must pass the numeric pattern and lie in 0..65535; for example "70000" is
            // rejected by the upper bound.
            if (!Utilities.NumericRegExp.IsMatch(portTextBox.Text) || (Utilities.StringToInt(this.portTextBox.Text) < 0)
                || (Utilities.StringToInt(portTextBox.Text) > 65535))
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.invalidport"),
                    Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(this.portTextBox, portLabel);
                return;
            }
			

			string gatewayHost = hostTextBox.Text.ToLower();
			// For a local host, port 5060 is refused, the port box is cleared and marked. For
			// example, "LocalHost" with port "5060" stops here.
			if (gatewayHost == "localhost" || gatewayHost == "127.0.0.1") {
				if (this.portTextBox.Text.Trim() == "5060") {
					MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.isdnerr"), 
						Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.portTextBox.Text = "";
					Utilities.SetError(portTextBox, portLabel);
					return;
				}
			}
			Utilities.ClearError(portTextBox, portLabel);
		    // The number of ports needs only to match the numeric pattern; no range is enforced.
		    if (!Utilities.NumericRegExp.IsMatch(noOfPortsTextBox.Text)){
                MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.invalidnoofports"),
						Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					Utilities.SetError(noOfPortsTextBox, noOfPortsLabel);
					return;
				
			}
			Utilities.ClearError(noOfPortsTextBox, noOfPortsLabel);
			// The type is checked only when the combo is enabled; a Read_Only template type is
			// accepted as shown.
			if (typeComboBox.Enabled && typeComboBox.SelectedIndex == -1) {
				MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.invalidgatewaytype"), 
					Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				Utilities.SetError(this.typeComboBox, typeLabel);
				return;
			}
			Utilities.ClearError(typeComboBox, typeLabel);
			Utilities.ClearError(channelsNoTextBox, channelsLabel);
			// The channel count is checked only while its box is enabled, which the change handler
			// allows just for the Custom entry with an enabled combo.
			if (this.channelsNoTextBox.Enabled && !Utilities.NumericRegExp.IsMatch(this.channelsNoTextBox.Text.Trim())) {
				MessageBox.Show(Base_Controls.Language.GetTranslation("voipgateway.invalidchannelno"), 
					Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				Utilities.SetError(channelsNoTextBox, channelsLabel);
				return;
			}
            FillData();
            Base_Controls.BaseControl downControl;
            // The next page is GatewayExtensions when the template has no lines or sets
            // NumberOfExtensions to anything but -1. Otherwise it is CreateLines.
            if (_gwTemplate.Lines == 0 ||
                _gwTemplate.NumberOfExtensions != -1)
            {
                downControl = new GatewayExtensions(_gwData, _gwTemplate);
            }
            else
            {
                downControl = new CreateLines(_gwData, _gwTemplate);
            }
			Utilities.ControlToPanel(this.Parent as Panel, downControl);
		}
		/// <summary>
		/// Fills the gateway data with the information entered by the user
		/// </summary>
		private void FillData() {
			this._gwData.GwProperties.Host = this.hostTextBox.Text;
			this._gwData.GwProperties.Port = this.portTextBox.Text;
			this._gwData.GwProperties.NoOfPorts = this.noOfPortsTextBox.Text;
			// The Custom entry is a string, so it is stored as the int.MaxValue type value
			// together with the typed channel count. For an enum type, NoOfChannels is left as it
			// was.
			if (typeComboBox.SelectedItem is string) { 
				this._gwData.GwProperties.Type = (GatewayType) int.MaxValue;
				this._gwData.GwProperties.NoOfChannels = this.channelsNoTextBox.Text;
			} else {
				this._gwData.GwProperties.Type = (GatewayType) typeComboBox.SelectedItem;
			}
		}
		#region Auto generated code
		private void typeComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {			
			Boolean disableChannelsNo = false;
			// For a known type, any count the user typed is kept in Tag if the box was editable.
			// The box is then filled with the type's fixed count: BRI 1, E1 R2 2, E1 ISDN 30, T1
			// 23. For example, picking E1_ISDN_USER after typing "8" stores "8" in Tag and shows
			// "30".
			if (typeComboBox.SelectedItem.GetType() == typeof(GatewayType)) {
				if (this.channelsNoTextBox.Enabled) {
					channelsNoTextBox.Tag = channelsNoTextBox.Text;
				}
				disableChannelsNo = true;
				switch ((GatewayType) typeComboBox.SelectedItem) {
					case GatewayType.BRI_ISDN_TE :
						channelsNoTextBox.Text = "1";
						break;
					case GatewayType.E1_R2 :
						channelsNoTextBox.Text = "2";
						break;
					case GatewayType.E1_ISDN_USER :
						channelsNoTextBox.Text = "30";
						break;
					case GatewayType.T1_ISDN_USER :
						channelsNoTextBox.Text = "23";
						break;
				}
								
			} else {
				// For Custom, the box stays editable unless the combo itself is disabled. A value
				// remembered in Tag is put back, so switching E1 then Custom restores "8".
				disableChannelsNo = !this.typeComboBox.Enabled;
				if (channelsNoTextBox.Tag != null) {
					channelsNoTextBox.Text = channelsNoTextBox.Tag.ToString();
				}
			}
			// A red error mark is cleared when the box is being locked, since the user can no
			// longer correct it.
			if (disableChannelsNo && channelsLabel.ForeColor == System.Drawing.Color.Red) {
				Utilities.ClearError(channelsNoTextBox, channelsLabel);
			}
			Utilities.DisableControl(channelsNoTextBox, disableChannelsNo);
			Utilities.DisableControl(channelsLabel, disableChannelsNo);			
		}
		/// <summary>
		/// The components container owns the tooltip, so disposing it releases the tooltip along
		/// with the page.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.label2 = new Gizmox.WebGUI.Forms.Label();
			this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
			this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
			this.channelsLabel = new Gizmox.WebGUI.Forms.Label();
			this.channelsNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.channelsPictureBox = new Gizmox.WebGUI.Forms.PictureBox();
			this.TypeIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.PortsIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.GatewayPortIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.HostIPIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.typeComboBox = new Gizmox.WebGUI.Forms.ComboBox();
			this.typeLabel = new Gizmox.WebGUI.Forms.Label();
			this.noOfPortsTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.noOfPortsLabel = new Gizmox.WebGUI.Forms.Label();
			this.portLabel = new Gizmox.WebGUI.Forms.Label();
			this.portTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.hostTextBox = new Gizmox.WebGUI.Forms.TextBox();
			this.hostLabel = new Gizmox.WebGUI.Forms.Label();
			this.backButton = new Gizmox.WebGUI.Forms.Button();
			this.nextButton = new Gizmox.WebGUI.Forms.Button();
			this.panel1 = new Gizmox.WebGUI.Forms.Panel();
			this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label2.Location = new System.Drawing.Point(27, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(696, 19);
			this.label2.TabIndex = 1;
			this.label2.Text = "editgatewiz.title";
			// 
			// phonePictureBox
			// 
			this.phonePictureBox.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("VOIP_Gateway-16x16.png");
			this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
			this.phonePictureBox.Name = "phonePictureBox";
			this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
			this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.phonePictureBox.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles) (Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.groupBox1.Controls.Add(this.channelsLabel);
			this.groupBox1.Controls.Add(this.channelsNoTextBox);
			this.groupBox1.Controls.Add(this.channelsPictureBox);
			this.groupBox1.Controls.Add(this.TypeIButton);
			this.groupBox1.Controls.Add(this.PortsIButton);
			this.groupBox1.Controls.Add(this.GatewayPortIButton);
			this.groupBox1.Controls.Add(this.HostIPIButton);
			this.groupBox1.Controls.Add(this.typeComboBox);
			this.groupBox1.Controls.Add(this.typeLabel);
			this.groupBox1.Controls.Add(this.noOfPortsTextBox);
			this.groupBox1.Controls.Add(this.noOfPortsLabel);
			this.groupBox1.Controls.Add(this.portLabel);
			this.groupBox1.Controls.Add(this.portTextBox);
			this.groupBox1.Controls.Add(this.hostTextBox);
			this.groupBox1.Controls.Add(this.hostLabel);
			this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(13, 38);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(697, 145);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.Text = "editgatewiz.gr1.title";
			// 
			// channelsLabel
			// 
			this.channelsLabel.Location = new System.Drawing.Point(14, 119);
			this.channelsLabel.Name = "channelsLabel";
			this.channelsLabel.Size = new System.Drawing.Size(287, 18);
			this.channelsLabel.TabIndex = 0;
			this.channelsLabel.Text = "editgatewiz.gr1.noofchannels";
			// 
			// channelsNoTextBox
			// 
			this.channelsNoTextBox.Location = new System.Drawing.Point(307, 117);
			this.channelsNoTextBox.Name = "channelsNoTextBox";
			this.channelsNoTextBox.Size = new System.Drawing.Size(142, 20);
			this.channelsNoTextBox.TabIndex = 5;
			// 
			// channelsPictureBox
			// 
			this.channelsPictureBox.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.channelsPictureBox.Location = new System.Drawing.Point(455, 118);
			this.channelsPictureBox.Name = "channelsPictureBox";
			this.channelsPictureBox.Size = new System.Drawing.Size(22, 17);
			this.channelsPictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.channelsPictureBox.TabIndex = 4;
			// 
			// TypeIButton
			// 
			this.TypeIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.TypeIButton.Location = new System.Drawing.Point(455, 93);
			this.TypeIButton.Name = "TypeIButton";
			this.TypeIButton.Size = new System.Drawing.Size(22, 17);
			this.TypeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.TypeIButton.TabIndex = 4;
			// 
			// PortsIButton
			// 
			this.PortsIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.PortsIButton.Location = new System.Drawing.Point(455, 71);
			this.PortsIButton.Name = "PortsIButton";
			this.PortsIButton.Size = new System.Drawing.Size(22, 17);
			this.PortsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.PortsIButton.TabIndex = 4;
			// 
			// GatewayPortIButton
			// 
			this.GatewayPortIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.GatewayPortIButton.Location = new System.Drawing.Point(455, 48);
			this.GatewayPortIButton.Name = "GatewayPortIButton";
			this.GatewayPortIButton.Size = new System.Drawing.Size(22, 17);
			this.GatewayPortIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.GatewayPortIButton.TabIndex = 4;
			// 
			// HostIPIButton
			// 
			this.HostIPIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.HostIPIButton.Location = new System.Drawing.Point(455, 25);
			this.HostIPIButton.Name = "HostIPIButton";
			this.HostIPIButton.Size = new System.Drawing.Size(22, 17);
			this.HostIPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.HostIPIButton.TabIndex = 4;
			// 
			// typeComboBox
			// 
			this.typeComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
			this.typeComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.typeComboBox.DropDownWidth = 261;
			this.typeComboBox.Location = new System.Drawing.Point(307, 93);
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.Size = new System.Drawing.Size(142, 21);
			this.typeComboBox.TabIndex = 4;
			this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
			// 
			// typeLabel
			// 
			this.typeLabel.Location = new System.Drawing.Point(14, 96);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(287, 18);
			this.typeLabel.TabIndex = 0;
			this.typeLabel.Text = "editgatewiz.gr1.type";
			// 
			// noOfPortsTextBox
			// 
			this.noOfPortsTextBox.Location = new System.Drawing.Point(307, 71);
			this.noOfPortsTextBox.Name = "noOfPortsTextBox";
			this.noOfPortsTextBox.Size = new System.Drawing.Size(142, 20);
			this.noOfPortsTextBox.TabIndex = 3;
			this.noOfPortsTextBox.Text = "1";
			// 
			// noOfPortsLabel
			// 
			this.noOfPortsLabel.Location = new System.Drawing.Point(14, 73);
			this.noOfPortsLabel.Name = "noOfPortsLabel";
			this.noOfPortsLabel.Size = new System.Drawing.Size(287, 18);
			this.noOfPortsLabel.TabIndex = 0;
			this.noOfPortsLabel.Text = "editgatewiz.gr1.noofports";
			// 
			// portLabel
			// 
			this.portLabel.Location = new System.Drawing.Point(14, 50);
			this.portLabel.Name = "portLabel";
			this.portLabel.Size = new System.Drawing.Size(287, 18);
			this.portLabel.TabIndex = 0;
			this.portLabel.Text = "editgatewiz.gr1.gwprt";
			// 
			// portTextBox
			// 
			this.portTextBox.Location = new System.Drawing.Point(307, 48);
			this.portTextBox.Name = "portTextBox";
			this.portTextBox.Size = new System.Drawing.Size(142, 20);
			this.portTextBox.TabIndex = 2;
			// 
			// hostTextBox
			// 
			this.hostTextBox.Location = new System.Drawing.Point(307, 25);
			this.hostTextBox.Name = "hostTextBox";
			this.hostTextBox.Size = new System.Drawing.Size(142, 20);
			this.hostTextBox.TabIndex = 1;
			// 
			// hostLabel
			// 
			this.hostLabel.Location = new System.Drawing.Point(14, 27);
			this.hostLabel.Name = "hostLabel";
			this.hostLabel.Size = new System.Drawing.Size(287, 18);
			this.hostLabel.TabIndex = 0;
			this.hostLabel.Text = "editgatewiz.gr1.gwip";
			// 
			// backButton
			// 
			this.backButton.Location = new System.Drawing.Point(3, 2);
			this.backButton.Name = "backButton";
			this.backButton.Size = new System.Drawing.Size(75, 23);
			this.backButton.TabIndex = 5;
			this.backButton.Text = "wizard..backbtn";
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.Location = new System.Drawing.Point(84, 2);
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = new System.Drawing.Size(75, 23);
			this.nextButton.TabIndex = 6;
			this.nextButton.Text = "wizard.nextbtn";
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = (Gizmox.WebGUI.Forms.AnchorStyles) (Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right);
			this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.panel1.Controls.Add(this.backButton);
			this.panel1.Controls.Add(this.nextButton);
			this.panel1.Location = new System.Drawing.Point(546, 189);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(164, 27);
			this.panel1.TabIndex = 7;
			// 
			// EditVoipGateway
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.phonePictureBox);
			this.Controls.Add(this.label2);
			this.Size = new System.Drawing.Size(724, 228);
			this.Text = "EditVoipGateway";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
