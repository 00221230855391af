/*
 * Edits one telephony gateway and its external lines in a tabbed web form, then writes the result
 * back through the configuration objects. The constructor loads the gateway into the controls.
 * Auth fields and the DID list show only the selected line, so switching lines first writes the
 * shown values back into the previous line object and then loads the next one. Three grids hold
 * outbound, source-identification and inbound parameter bindings, and each row carries its binding
 * object in Tag. Saving validates the form, copies it into the gateway, rebuilds the selected
 * line's DID routing rules and saves every line. The control's own Tag is shared state: it starts
 * as the tooltip and later holds a generated config file path that ProcessRequest streams to the
 * browser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;

using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;

using WebGuiInterface.Base_Controls;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;

namespace WebGuiInterface
{
    /// <summary>
    /// A user control that also serves HTTP requests through IGatewayComponent. GenerateConfigFile
    /// opens a link back to this control, and the framework then calls ProcessRequest to deliver a
    /// file.
    /// </summary>
    public class EditVoipGateway : BaseControl, IGatewayComponent
    {
        /// <summary>
        /// Owns toolTip1 and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.TabControl tabControl1;
        private Gizmox.WebGUI.Forms.TabPage tabPage1;
        private Gizmox.WebGUI.Forms.Label label19;
        private Gizmox.WebGUI.Forms.TextBox maxSimultaneousTextBox;
        private Gizmox.WebGUI.Forms.GroupBox extLineGroupBox;
        private Gizmox.WebGUI.Forms.TextBox authPassTextBox;
        private Gizmox.WebGUI.Forms.Label label16;
        private Gizmox.WebGUI.Forms.Label label17;
        private Gizmox.WebGUI.Forms.TextBox authIDTextBox;
        private Gizmox.WebGUI.Forms.Label label18;
        private Gizmox.WebGUI.Forms.GroupBox groupBox1;
        private Gizmox.WebGUI.Forms.Label label6;
        private Gizmox.WebGUI.Forms.TextBox registrarProxyPortTextBox;
        private Gizmox.WebGUI.Forms.TextBox registrarProxyHostTextBox;
        private Gizmox.WebGUI.Forms.Label label4;
        private Gizmox.WebGUI.Forms.Label label68;
        private Gizmox.WebGUI.Forms.TabPage tabPage2;
        private Gizmox.WebGUI.Forms.GroupBox groupBox2;
        private Gizmox.WebGUI.Forms.ComboBox reqRegForComboBox;
        private Gizmox.WebGUI.Forms.Label label8;
        private Gizmox.WebGUI.Forms.Label label7;
        private Gizmox.WebGUI.Forms.GroupBox groupBox3;
        private Gizmox.WebGUI.Forms.Label label75;
        private Gizmox.WebGUI.Forms.CheckBox pbxDeliveryAudioCheckBox;
        private Gizmox.WebGUI.Forms.Label pbxDeliveryAudioLabel;
        private Gizmox.WebGUI.Forms.CheckBox replaceCheckBox;
        private Gizmox.WebGUI.Forms.Label label10;
        private Gizmox.WebGUI.Forms.Label label9;
        private Gizmox.WebGUI.Forms.CheckBox reinviteCheckBox;
        private Gizmox.WebGUI.Forms.TabPage tabPage3;
        private Gizmox.WebGUI.Forms.GroupBox groupBox4;
        private Gizmox.WebGUI.Forms.Label label15;
        private Gizmox.WebGUI.Forms.CheckBox remPartyCheckBox;
        private Gizmox.WebGUI.Forms.Label label12;
        private Gizmox.WebGUI.Forms.CheckBox rqLineURICheckBox;
        private Gizmox.WebGUI.Forms.Label label13;
        private Gizmox.WebGUI.Forms.Label label14;
        private Gizmox.WebGUI.Forms.CheckBox userFieldCheckBox;
        private Gizmox.WebGUI.Forms.GroupBox groupBox6;
        private Gizmox.WebGUI.Forms.Button outboundDelButton;
        private Gizmox.WebGUI.Forms.DataGridView outboundDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Gizmox.WebGUI.Forms.Label customVal2;
        private Gizmox.WebGUI.Forms.Label label46;
        private Gizmox.WebGUI.Forms.Label label80;
        private Gizmox.WebGUI.Forms.ComboBox outboundValueCombo;
        private Gizmox.WebGUI.Forms.Button addToGridBtn;
        private Gizmox.WebGUI.Forms.Label label23;
        private Gizmox.WebGUI.Forms.TextBox outBoundCustomValue;
        private Gizmox.WebGUI.Forms.ComboBox outboundActionCombo;
        private Gizmox.WebGUI.Forms.TabPage tabPage4;
        private Gizmox.WebGUI.Forms.GroupBox groupBox9;
        private Gizmox.WebGUI.Forms.Button delSrcButton;
        private Gizmox.WebGUI.Forms.DataGridView srcIdefDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private Gizmox.WebGUI.Forms.ComboBox srcIdefValueComboBox;
        private Gizmox.WebGUI.Forms.Button srcIdenButton;
        private Gizmox.WebGUI.Forms.TextBox srcIdefTextBox;
        private Gizmox.WebGUI.Forms.ComboBox srcIdefActComboBox;
        private Gizmox.WebGUI.Forms.Label customVal1;
        private Gizmox.WebGUI.Forms.Label label32;
        private Gizmox.WebGUI.Forms.Label label33;
        private Gizmox.WebGUI.Forms.ComboBox matchingStrategyCombo;
        private Gizmox.WebGUI.Forms.Label label34;
        private Gizmox.WebGUI.Forms.Label label35;
        private Gizmox.WebGUI.Forms.GroupBox groupBox7;
        private Gizmox.WebGUI.Forms.Button delInboundButton;
        private Gizmox.WebGUI.Forms.ComboBox inboundActComboBox;
        private Gizmox.WebGUI.Forms.TextBox inboundCustomValTextBox;
        private Gizmox.WebGUI.Forms.Label label24;
        private Gizmox.WebGUI.Forms.Button inboundAddButton;
        private Gizmox.WebGUI.Forms.ComboBox inboundValueComboBox;
        private Gizmox.WebGUI.Forms.Label label111;
        private Gizmox.WebGUI.Forms.Label customVal;
        private Gizmox.WebGUI.Forms.DataGridView inboundDataGridView;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Gizmox.WebGUI.Forms.Label label29;
        /// <summary>
        /// The gateway being edited. Every save writes the form into this object, and
        /// RefreshUserControl compares incoming change notices against it.
        /// </summary>
        private SOLLAVEX.Configuration.Gateway _gateway;
        private Gizmox.WebGUI.Forms.Label label2;
        /// <summary>
        /// Main line selector on the general tab. Each item wraps an ExternalLine, and its display
        /// text can be used to rename the line through extLinesComboBox_TextChanged.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox extLinesComboBox;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.TabPage tabPage5;
        private Gizmox.WebGUI.Forms.GroupBox groupBox5;
        /// <summary>
        /// Its Tag holds the running DID count for the shown line. It is reset to the item count on
        /// each line load, raised by addDidButton_Click and lowered by removeDidButton_Click. Items
        /// wrap either a pair of existing routing rules or a comma-joined string of new DIDs.
        /// </summary>
        private user_controls.SortableListBox didlistBox;
        private Gizmox.WebGUI.Forms.TextBox didNoTextBox;
        private Gizmox.WebGUI.Forms.Button removeDIDButton;
        private Gizmox.WebGUI.Forms.Label label25;
        private Gizmox.WebGUI.Forms.Button addDIDButton;
        private Gizmox.WebGUI.Forms.Panel panel1;
        private Gizmox.WebGUI.Forms.PictureBox ProxyPortIButton;
        private Gizmox.WebGUI.Forms.PictureBox HostnameIButton;
        private Gizmox.WebGUI.Forms.PictureBox PortNumberIButton;
        private Gizmox.WebGUI.Forms.PictureBox AuthIDIButton;
        private Gizmox.WebGUI.Forms.PictureBox CallsIButton;
        private Gizmox.WebGUI.Forms.PictureBox AuthPasswordIButton;
        private Gizmox.WebGUI.Forms.PictureBox InviteIButton;
        private Gizmox.WebGUI.Forms.PictureBox ReplaceIButton;
        private Gizmox.WebGUI.Forms.PictureBox AudioIButton;
        private Gizmox.WebGUI.Forms.PictureBox RegistrationIButton;
        private Gizmox.WebGUI.Forms.PictureBox UseIButton;
        private Gizmox.WebGUI.Forms.PictureBox RequestIButton;
        private Gizmox.WebGUI.Forms.PictureBox PartyIDIButton;
        /// <summary>
        /// Hidden unless LoadGateway finds a configurable template or the name prefix. When shown,
        /// its Tag holds a link format that switches the click from the subnet dialog to opening a
        /// page.
        /// </summary>
        private Gizmox.WebGUI.Forms.Button genConfigButton;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.PictureBox did_gatewayIButton;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.Label label20;
        /// <summary>
        /// Mirror of extLinesComboBox on the DID tab. It holds plain numbers in the same order and
        /// shares the same SelectedIndexChanged handler, which keeps the two in step by index.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox extLineComboBox1;
        private Gizmox.WebGUI.Forms.PictureBox PortNumberIButton1;
        private Gizmox.WebGUI.Forms.Button clearSrcIdButton;
        private Gizmox.WebGUI.Forms.Button clearInbButton;
        private Gizmox.WebGUI.Forms.Button clearOutButton;
        private Gizmox.WebGUI.Forms.CheckBox switchSRTPCheckBox;
        private Gizmox.WebGUI.Forms.Label switchSRTPLabel;
        private Gizmox.WebGUI.Forms.PictureBox switchOnSRTPIButton;
        /// <summary>
        /// Its Tag remembers whether the password is currently shown; null counts as hidden.
        /// </summary>
        private Button showPassButton;
        /// <summary>
        /// Index in extLinesComboBox of the line whose values the form currently shows. It is -1
        /// until the first line is loaded, which tells the selection handler there is nothing to
        /// write back.
        /// </summary>
        int lineComboIndex;
        /// <summary>
        /// Last key typed in extLinesComboBox. Only the value 13 (Enter) forces a rename in
        /// extLinesComboBox_TextChanged, which then resets it to '0'.
        /// </summary>
        char extLineKey;
        /// <summary>
        /// The External condition, all-hours and all-calls objects that CreateDid puts on each new
        /// DID rule. They must be fetched before the first CreateDid call, either in SaveSettings
        /// or in the selection handler.
        /// </summary>
        private SOLLAVEX.Configuration.RuleCondition _ruleCondition;
        private SOLLAVEX.Configuration.RuleHours _allHoursRule;
        private SOLLAVEX.Configuration.RuleCallType _ruleCallType;

        /// <summary>
        /// Each of the three parameter grids goes through DisposeGrid whatever the disposing flag
        /// says. The component container is disposed only when disposing is true, and the base
        /// class is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeGrid(inboundDataGridView);
            DisposeGrid(outboundDataGridView);
            DisposeGrid(this.srcIdefDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds five tabs in this order: general, advanced, outbound parameters, inbound
        /// parameters and DIDs. Most texts are translation keys of the kind SaveSettings passes to
        /// Language.GetTranslation. The custom-value boxes and their labels start hidden and clear
        /// themselves on VisibleChanged. The delete and clear buttons start disabled, and
        /// genConfigButton starts hidden. extLineComboBox1 is wired to the same selection handler
        /// as extLinesComboBox, and srcIdenButton is wired to button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources6 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources7 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources8 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources9 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources10 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources11 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources12 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources13 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources14 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources15 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle resources16 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.tabControl1 = new Gizmox.WebGUI.Forms.TabControl();
            this.tabPage1 = new Gizmox.WebGUI.Forms.TabPage();
            this.extLineGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassButton = new Gizmox.WebGUI.Forms.Button();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.CallsIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AuthPasswordIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AuthIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.PortNumberIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extLinesComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label19 = new Gizmox.WebGUI.Forms.Label();
            this.authPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.maxSimultaneousTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label16 = new Gizmox.WebGUI.Forms.Label();
            this.label17 = new Gizmox.WebGUI.Forms.Label();
            this.authIDTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label18 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.ProxyPortIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.HostnameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.registrarProxyPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.registrarProxyHostTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.label68 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage2 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
            this.RegistrationIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.reqRegForComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label8 = new Gizmox.WebGUI.Forms.Label();
            this.label7 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox3 = new Gizmox.WebGUI.Forms.GroupBox();
            this.switchSRTPCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.switchSRTPLabel = new Gizmox.WebGUI.Forms.Label();
            this.switchOnSRTPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AudioIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ReplaceIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.InviteIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label75 = new Gizmox.WebGUI.Forms.Label();
            this.pbxDeliveryAudioCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.pbxDeliveryAudioLabel = new Gizmox.WebGUI.Forms.Label();
            this.replaceCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label10 = new Gizmox.WebGUI.Forms.Label();
            this.label9 = new Gizmox.WebGUI.Forms.Label();
            this.reinviteCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.tabPage3 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox4 = new Gizmox.WebGUI.Forms.GroupBox();
            this.RequestIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.rqLineURICheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.PartyIDIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.UseIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label15 = new Gizmox.WebGUI.Forms.Label();
            this.remPartyCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label12 = new Gizmox.WebGUI.Forms.Label();
            this.label13 = new Gizmox.WebGUI.Forms.Label();
            this.label14 = new Gizmox.WebGUI.Forms.Label();
            this.userFieldCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.groupBox6 = new Gizmox.WebGUI.Forms.GroupBox();
            this.clearOutButton = new Gizmox.WebGUI.Forms.Button();
            this.outboundDelButton = new Gizmox.WebGUI.Forms.Button();
            this.outboundDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.customVal2 = new Gizmox.WebGUI.Forms.Label();
            this.label46 = new Gizmox.WebGUI.Forms.Label();
            this.label80 = new Gizmox.WebGUI.Forms.Label();
            this.outboundValueCombo = new Gizmox.WebGUI.Forms.ComboBox();
            this.addToGridBtn = new Gizmox.WebGUI.Forms.Button();
            this.label23 = new Gizmox.WebGUI.Forms.Label();
            this.outBoundCustomValue = new Gizmox.WebGUI.Forms.TextBox();
            this.outboundActionCombo = new Gizmox.WebGUI.Forms.ComboBox();
            this.tabPage4 = new Gizmox.WebGUI.Forms.TabPage();
            this.groupBox9 = new Gizmox.WebGUI.Forms.GroupBox();
            this.clearSrcIdButton = new Gizmox.WebGUI.Forms.Button();
            this.delSrcButton = new Gizmox.WebGUI.Forms.Button();
            this.srcIdefDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn10 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.srcIdefValueComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.srcIdenButton = new Gizmox.WebGUI.Forms.Button();
            this.srcIdefTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.srcIdefActComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.customVal1 = new Gizmox.WebGUI.Forms.Label();
            this.label32 = new Gizmox.WebGUI.Forms.Label();
            this.label33 = new Gizmox.WebGUI.Forms.Label();
            this.matchingStrategyCombo = new Gizmox.WebGUI.Forms.ComboBox();
            this.label34 = new Gizmox.WebGUI.Forms.Label();
            this.label35 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox7 = new Gizmox.WebGUI.Forms.GroupBox();
            this.clearInbButton = new Gizmox.WebGUI.Forms.Button();
            this.delInboundButton = new Gizmox.WebGUI.Forms.Button();
            this.inboundActComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.inboundCustomValTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.label24 = new Gizmox.WebGUI.Forms.Label();
            this.inboundAddButton = new Gizmox.WebGUI.Forms.Button();
            this.inboundValueComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label111 = new Gizmox.WebGUI.Forms.Label();
            this.customVal = new Gizmox.WebGUI.Forms.Label();
            this.inboundDataGridView = new Gizmox.WebGUI.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.label29 = new Gizmox.WebGUI.Forms.Label();
            this.tabPage5 = new Gizmox.WebGUI.Forms.TabPage();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.groupBox5 = new Gizmox.WebGUI.Forms.GroupBox();
            this.label20 = new Gizmox.WebGUI.Forms.Label();
            this.extLineComboBox1 = new Gizmox.WebGUI.Forms.ComboBox();
            this.PortNumberIButton1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.did_gatewayIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.didlistBox = new WebGuiInterface.user_controls.SortableListBox();
            this.didNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.removeDIDButton = new Gizmox.WebGUI.Forms.Button();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.addDIDButton = new Gizmox.WebGUI.Forms.Button();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.genConfigButton = new Gizmox.WebGUI.Forms.Button();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.outboundDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcIdefDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboundDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            resources.File = "VOIP_Gateway-16x16.png";
            this.phonePictureBox.Image = (System.Drawing.Image)resources;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(5, 25);
            this.tabControl1.Multiline = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1217, 560);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.extLineGroupBox);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1199, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "menu.sett.gen";
            // 
            // extLineGroupBox
            // 
            this.extLineGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.extLineGroupBox.Controls.Add(this.showPassButton);
            this.extLineGroupBox.Controls.Add(this.label3);
            this.extLineGroupBox.Controls.Add(this.CallsIButton);
            this.extLineGroupBox.Controls.Add(this.AuthPasswordIButton);
            this.extLineGroupBox.Controls.Add(this.AuthIDIButton);
            this.extLineGroupBox.Controls.Add(this.PortNumberIButton);
            this.extLineGroupBox.Controls.Add(this.extLinesComboBox);
            this.extLineGroupBox.Controls.Add(this.label19);
            this.extLineGroupBox.Controls.Add(this.authPassTextBox);
            this.extLineGroupBox.Controls.Add(this.maxSimultaneousTextBox);
            this.extLineGroupBox.Controls.Add(this.label16);
            this.extLineGroupBox.Controls.Add(this.label17);
            this.extLineGroupBox.Controls.Add(this.authIDTextBox);
            this.extLineGroupBox.Controls.Add(this.label18);
            this.extLineGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.extLineGroupBox.Location = new System.Drawing.Point(16, 124);
            this.extLineGroupBox.Name = "extLineGroupBox";
            this.extLineGroupBox.Size = new System.Drawing.Size(1167, 145);
            this.extLineGroupBox.TabIndex = 3;
            this.extLineGroupBox.Text = "editvoipgtewy.gen.grp2.title";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(547, 89);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 8;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(808, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "editvoipgtewy.gen.grp2.hlplb";
            // 
            // CallsIButton
            // 
            resources1.File = "help3.png";
            this.CallsIButton.Image = (System.Drawing.Image)resources1;
            this.CallsIButton.Location = new System.Drawing.Point(447, 114);
            this.CallsIButton.Name = "CallsIButton";
            this.CallsIButton.Size = new System.Drawing.Size(22, 17);
            this.CallsIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.CallsIButton.TabIndex = 4;
            this.CallsIButton.Text = "editvoipprov.SimCallsIButton";
            // 
            // AuthPasswordIButton
            // 
            resources2.File = "help3.png";
            this.AuthPasswordIButton.Image = (System.Drawing.Image)resources2;
            this.AuthPasswordIButton.Location = new System.Drawing.Point(519, 91);
            this.AuthPasswordIButton.Name = "AuthPasswordIButton";
            this.AuthPasswordIButton.Size = new System.Drawing.Size(22, 17);
            this.AuthPasswordIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthPasswordIButton.TabIndex = 4;
            this.AuthPasswordIButton.Text = "editvoipprov.AuthPassIButton";
            // 
            // AuthIDIButton
            // 
            resources3.File = "help3.png";
            this.AuthIDIButton.Image = (System.Drawing.Image)resources3;
            this.AuthIDIButton.Location = new System.Drawing.Point(519, 68);
            this.AuthIDIButton.Name = "AuthIDIButton";
            this.AuthIDIButton.Size = new System.Drawing.Size(22, 17);
            this.AuthIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthIDIButton.TabIndex = 4;
            this.AuthIDIButton.Text = "editvoipprov.AuthIDIbutton";
            // 
            // PortNumberIButton
            // 
            resources4.File = "help3.png";
            this.PortNumberIButton.Image = (System.Drawing.Image)resources4;
            this.PortNumberIButton.Location = new System.Drawing.Point(519, 44);
            this.PortNumberIButton.Name = "PortNumberIButton";
            this.PortNumberIButton.Size = new System.Drawing.Size(22, 17);
            this.PortNumberIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PortNumberIButton.TabIndex = 4;
            this.PortNumberIButton.Text = "editgateway.portIDIbutton";
            // 
            // extLinesComboBox
            // 
            this.extLinesComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extLinesComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extLinesComboBox.DropDownWidth = 146;
            this.extLinesComboBox.Location = new System.Drawing.Point(367, 44);
            this.extLinesComboBox.Name = "extLinesComboBox";
            this.extLinesComboBox.Size = new System.Drawing.Size(146, 21);
            this.extLinesComboBox.TabIndex = 4;
            this.extLinesComboBox.KeyPress += new Gizmox.WebGUI.Forms.KeyPressEventHandler(this.extLinesComboBox_KeyPress);
            this.extLinesComboBox.SelectedIndexChanged += new System.EventHandler(this.extLinesComboBox_SelectedIndexChanged);
            this.extLinesComboBox.TextChanged += new System.EventHandler(this.extLinesComboBox_TextChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(27, 117);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(238, 18);
            this.label19.TabIndex = 0;
            this.label19.Text = "editvoipgtewy.gen.grp2.maxsimcalls";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new System.Drawing.Point(367, 91);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(146, 20);
            this.authPassTextBox.TabIndex = 6;
            // 
            // maxSimultaneousTextBox
            // 
            this.maxSimultaneousTextBox.Location = new System.Drawing.Point(367, 114);
            this.maxSimultaneousTextBox.Name = "maxSimultaneousTextBox";
            this.maxSimultaneousTextBox.Size = new System.Drawing.Size(74, 20);
            this.maxSimultaneousTextBox.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(27, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(251, 18);
            this.label16.TabIndex = 0;
            this.label16.Text = "editvoipgtewy.gen.grp2.authenpass";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(27, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(277, 18);
            this.label17.TabIndex = 0;
            this.label17.Text = "editvoipgtewy.gen.grp2.authenID";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new System.Drawing.Point(367, 68);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new System.Drawing.Size(146, 20);
            this.authIDTextBox.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(27, 49);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(277, 18);
            this.label18.TabIndex = 0;
            this.label18.Text = "editvoipgtewy.gen.grp2.portnum";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ProxyPortIButton);
            this.groupBox1.Controls.Add(this.HostnameIButton);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.registrarProxyPortTextBox);
            this.groupBox1.Controls.Add(this.registrarProxyHostTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(16, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1167, 106);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "editvoipgtewy.gen.grp1.title";
            // 
            // ProxyPortIButton
            // 
            resources5.File = "help3.png";
            this.ProxyPortIButton.Image = (System.Drawing.Image)resources5;
            this.ProxyPortIButton.Location = new System.Drawing.Point(519, 75);
            this.ProxyPortIButton.Name = "ProxyPortIButton";
            this.ProxyPortIButton.Size = new System.Drawing.Size(22, 17);
            this.ProxyPortIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ProxyPortIButton.TabIndex = 4;
            this.ProxyPortIButton.Text = "editgateway.portNumberIButton";
            // 
            // HostnameIButton
            // 
            resources6.File = "help3.png";
            this.HostnameIButton.Image = (System.Drawing.Image)resources6;
            this.HostnameIButton.Location = new System.Drawing.Point(519, 52);
            this.HostnameIButton.Name = "HostnameIButton";
            this.HostnameIButton.Size = new System.Drawing.Size(22, 17);
            this.HostnameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.HostnameIButton.TabIndex = 4;
            this.HostnameIButton.Text = "editgateway.ipaddressIButton";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(27, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(303, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "editvoipgtewy.gen.grp1.regplb";
            // 
            // registrarProxyPortTextBox
            // 
            this.registrarProxyPortTextBox.Location = new System.Drawing.Point(367, 75);
            this.registrarProxyPortTextBox.Name = "registrarProxyPortTextBox";
            this.registrarProxyPortTextBox.Size = new System.Drawing.Size(146, 20);
            this.registrarProxyPortTextBox.TabIndex = 2;
            // 
            // registrarProxyHostTextBox
            // 
            this.registrarProxyHostTextBox.Location = new System.Drawing.Point(367, 52);
            this.registrarProxyHostTextBox.Name = "registrarProxyHostTextBox";
            this.registrarProxyHostTextBox.Size = new System.Drawing.Size(146, 20);
            this.registrarProxyHostTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(27, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(303, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "editvoipgtewy.gen.grp1.reghlb";
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(15, 25);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(809, 20);
            this.label68.TabIndex = 0;
            this.label68.Text = "editvoipgtewy.gen.grp1.hlplb";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1199, 534);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "tree.advances";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.RegistrationIButton);
            this.groupBox2.Controls.Add(this.reqRegForComboBox);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(16, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1167, 88);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.Text = "editvoipgtewy.adv.grp2.title";
            // 
            // RegistrationIButton
            // 
            resources7.File = "help3.png";
            this.RegistrationIButton.Image = (System.Drawing.Image)resources7;
            this.RegistrationIButton.Location = new System.Drawing.Point(588, 55);
            this.RegistrationIButton.Name = "RegistrationIButton";
            this.RegistrationIButton.Size = new System.Drawing.Size(22, 17);
            this.RegistrationIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RegistrationIButton.TabIndex = 4;
            this.RegistrationIButton.Text = "editvoipprov.RequireRegIButton1";
            // 
            // reqRegForComboBox
            // 
            this.reqRegForComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.reqRegForComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.reqRegForComboBox.DropDownWidth = 196;
            this.reqRegForComboBox.Location = new System.Drawing.Point(386, 55);
            this.reqRegForComboBox.Name = "reqRegForComboBox";
            this.reqRegForComboBox.Size = new System.Drawing.Size(196, 21);
            this.reqRegForComboBox.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(15, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(808, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "editvoipgtewy.adv.grp2.hlplb";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(27, 58);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(353, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "editvoipgtewy.adv.grp2.reqreg";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.switchSRTPCheckBox);
            this.groupBox3.Controls.Add(this.switchSRTPLabel);
            this.groupBox3.Controls.Add(this.switchOnSRTPIButton);
            this.groupBox3.Controls.Add(this.AudioIButton);
            this.groupBox3.Controls.Add(this.ReplaceIButton);
            this.groupBox3.Controls.Add(this.InviteIButton);
            this.groupBox3.Controls.Add(this.label75);
            this.groupBox3.Controls.Add(this.pbxDeliveryAudioCheckBox);
            this.groupBox3.Controls.Add(this.pbxDeliveryAudioLabel);
            this.groupBox3.Controls.Add(this.replaceCheckBox);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.reinviteCheckBox);
            this.groupBox3.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(16, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1167, 150);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.Text = "editvoipgtewy.adv.grp1.title";
            // 
            // switchSRTPCheckBox
            // 
            this.switchSRTPCheckBox.Checked = false;
            this.switchSRTPCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.switchSRTPCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.switchSRTPCheckBox.Location = new System.Drawing.Point(228, 121);
            this.switchSRTPCheckBox.Name = "switchSRTPCheckBox";
            this.switchSRTPCheckBox.Size = new System.Drawing.Size(15, 16);
            this.switchSRTPCheckBox.TabIndex = 7;
            this.switchSRTPCheckBox.ThreeState = false;
            // 
            // switchSRTPLabel
            // 
            this.switchSRTPLabel.Location = new System.Drawing.Point(27, 124);
            this.switchSRTPLabel.Name = "switchSRTPLabel";
            this.switchSRTPLabel.Size = new System.Drawing.Size(195, 14);
            this.switchSRTPLabel.TabIndex = 1;
            this.switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // 
            // switchOnSRTPIButton
            // 
            resources8.File = "help3.png";
            this.switchOnSRTPIButton.Image = (System.Drawing.Image)resources8;
            this.switchOnSRTPIButton.Location = new System.Drawing.Point(249, 122);
            this.switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            this.switchOnSRTPIButton.Size = new System.Drawing.Size(22, 17);
            this.switchOnSRTPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.switchOnSRTPIButton.TabIndex = 4;
            this.switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // 
            // AudioIButton
            // 
            resources9.File = "help3.png";
            this.AudioIButton.Image = (System.Drawing.Image)resources9;
            this.AudioIButton.Location = new System.Drawing.Point(249, 99);
            this.AudioIButton.Name = "AudioIButton";
            this.AudioIButton.Size = new System.Drawing.Size(22, 17);
            this.AudioIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AudioIButton.TabIndex = 4;
            this.AudioIButton.Text = "editvoipprov.pbxDeliverAudioIButton1";
            // 
            // ReplaceIButton
            // 
            resources10.File = "help3.png";
            this.ReplaceIButton.Image = (System.Drawing.Image)resources10;
            this.ReplaceIButton.Location = new System.Drawing.Point(249, 77);
            this.ReplaceIButton.Name = "ReplaceIButton";
            this.ReplaceIButton.Size = new System.Drawing.Size(22, 17);
            this.ReplaceIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ReplaceIButton.TabIndex = 4;
            this.ReplaceIButton.Text = "editvoipprov.supportreplaceIButton1";
            // 
            // InviteIButton
            // 
            resources11.File = "help3.png";
            this.InviteIButton.Image = (System.Drawing.Image)resources11;
            this.InviteIButton.Location = new System.Drawing.Point(249, 55);
            this.InviteIButton.Name = "InviteIButton";
            this.InviteIButton.Size = new System.Drawing.Size(22, 17);
            this.InviteIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.InviteIButton.TabIndex = 4;
            this.InviteIButton.Text = "editvoipprov.supportReInviteIbutton1";
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(15, 25);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(806, 16);
            this.label75.TabIndex = 0;
            this.label75.Text = "editvoipgtewy.adv.grp1.hlplb";
            // 
            // pbxDeliveryAudioCheckBox
            // 
            this.pbxDeliveryAudioCheckBox.Checked = true;
            this.pbxDeliveryAudioCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.pbxDeliveryAudioCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.pbxDeliveryAudioCheckBox.Location = new System.Drawing.Point(228, 99);
            this.pbxDeliveryAudioCheckBox.Name = "pbxDeliveryAudioCheckBox";
            this.pbxDeliveryAudioCheckBox.Size = new System.Drawing.Size(15, 16);
            this.pbxDeliveryAudioCheckBox.TabIndex = 3;
            this.pbxDeliveryAudioCheckBox.ThreeState = false;
            // 
            // pbxDeliveryAudioLabel
            // 
            this.pbxDeliveryAudioLabel.Location = new System.Drawing.Point(27, 101);
            this.pbxDeliveryAudioLabel.Name = "pbxDeliveryAudioLabel";
            this.pbxDeliveryAudioLabel.Size = new System.Drawing.Size(195, 15);
            this.pbxDeliveryAudioLabel.TabIndex = 1;
            this.pbxDeliveryAudioLabel.Text = "editext.other.grp2.pbxdelaud";
            // 
            // replaceCheckBox
            // 
            this.replaceCheckBox.Checked = false;
            this.replaceCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.replaceCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.replaceCheckBox.Location = new System.Drawing.Point(228, 78);
            this.replaceCheckBox.Name = "replaceCheckBox";
            this.replaceCheckBox.Size = new System.Drawing.Size(15, 16);
            this.replaceCheckBox.TabIndex = 2;
            this.replaceCheckBox.ThreeState = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(27, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(194, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "editvoipgtewy.adv.grp1.supprepl";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(27, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(192, 14);
            this.label9.TabIndex = 1;
            this.label9.Text = "editext.other.grp2.suppreinv";
            // 
            // reinviteCheckBox
            // 
            this.reinviteCheckBox.Checked = false;
            this.reinviteCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.reinviteCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.reinviteCheckBox.Location = new System.Drawing.Point(228, 55);
            this.reinviteCheckBox.Name = "reinviteCheckBox";
            this.reinviteCheckBox.Size = new System.Drawing.Size(15, 16);
            this.reinviteCheckBox.TabIndex = 1;
            this.reinviteCheckBox.ThreeState = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1199, 534);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "editvoipgtewy.outbndpara.title";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.RequestIButton);
            this.groupBox4.Controls.Add(this.rqLineURICheckBox);
            this.groupBox4.Controls.Add(this.PartyIDIButton);
            this.groupBox4.Controls.Add(this.UseIButton);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.remPartyCheckBox);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.userFieldCheckBox);
            this.groupBox4.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox4.Location = new System.Drawing.Point(16, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1167, 127);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.Text = "editvoipgtewy.outbndpara.grp1.title";
            // 
            // RequestIButton
            // 
            this.RequestIButton.Cursor = Gizmox.WebGUI.Forms.Cursors.Arrow;
            resources12.File = "help3.png";
            this.RequestIButton.Image = (System.Drawing.Image)resources12;
            this.RequestIButton.Location = new System.Drawing.Point(249, 77);
            this.RequestIButton.Name = "RequestIButton";
            this.RequestIButton.Size = new System.Drawing.Size(22, 17);
            this.RequestIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RequestIButton.TabIndex = 4;
            this.RequestIButton.Text = "editvoipprov.RequestLineIButton";
            // 
            // rqLineURICheckBox
            // 
            this.rqLineURICheckBox.Checked = true;
            this.rqLineURICheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.rqLineURICheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.rqLineURICheckBox.Location = new System.Drawing.Point(228, 78);
            this.rqLineURICheckBox.Name = "rqLineURICheckBox";
            this.rqLineURICheckBox.Size = new System.Drawing.Size(15, 15);
            this.rqLineURICheckBox.TabIndex = 2;
            this.rqLineURICheckBox.ThreeState = false;
            // 
            // PartyIDIButton
            // 
            resources13.File = "help3.png";
            this.PartyIDIButton.Image = (System.Drawing.Image)resources13;
            this.PartyIDIButton.Location = new System.Drawing.Point(249, 99);
            this.PartyIDIButton.Name = "PartyIDIButton";
            this.PartyIDIButton.Size = new System.Drawing.Size(22, 17);
            this.PartyIDIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PartyIDIButton.TabIndex = 4;
            this.PartyIDIButton.Text = "editvoipprov.RemotePartyIDIButton";
            // 
            // UseIButton
            // 
            resources14.File = "help3.png";
            this.UseIButton.Image = (System.Drawing.Image)resources14;
            this.UseIButton.Location = new System.Drawing.Point(249, 55);
            this.UseIButton.Name = "UseIButton";
            this.UseIButton.Size = new System.Drawing.Size(22, 17);
            this.UseIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.UseIButton.TabIndex = 4;
            this.UseIButton.Text = "editvoipprov.ToUserIButton";
            // 
            // label15
            // 
            this.label15.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label15.Location = new System.Drawing.Point(15, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(1130, 26);
            this.label15.TabIndex = 0;
            this.label15.Text = "editvoipgtewy.outbndpara.grp1.specifysipheader";
            // 
            // remPartyCheckBox
            // 
            this.remPartyCheckBox.Checked = false;
            this.remPartyCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.remPartyCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.remPartyCheckBox.Location = new System.Drawing.Point(228, 100);
            this.remPartyCheckBox.Name = "remPartyCheckBox";
            this.remPartyCheckBox.Size = new System.Drawing.Size(15, 16);
            this.remPartyCheckBox.TabIndex = 3;
            this.remPartyCheckBox.ThreeState = false;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(27, 101);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(195, 17);
            this.label12.TabIndex = 1;
            this.label12.Text = "editvoipgtewy.outbndpara.grp1.rmteprtyID";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(27, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(195, 17);
            this.label13.TabIndex = 1;
            this.label13.Text = "editvoipgtewy.outbndpara.grp1.reqlinefld";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(27, 55);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(193, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "editvoipgtewy.outbndpara.grp1.touser";
            // 
            // userFieldCheckBox
            // 
            this.userFieldCheckBox.Checked = true;
            this.userFieldCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.userFieldCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.userFieldCheckBox.Location = new System.Drawing.Point(228, 55);
            this.userFieldCheckBox.Name = "userFieldCheckBox";
            this.userFieldCheckBox.Size = new System.Drawing.Size(15, 19);
            this.userFieldCheckBox.TabIndex = 1;
            this.userFieldCheckBox.ThreeState = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.clearOutButton);
            this.groupBox6.Controls.Add(this.outboundDelButton);
            this.groupBox6.Controls.Add(this.outboundDataGridView);
            this.groupBox6.Controls.Add(this.customVal2);
            this.groupBox6.Controls.Add(this.label46);
            this.groupBox6.Controls.Add(this.label80);
            this.groupBox6.Controls.Add(this.outboundValueCombo);
            this.groupBox6.Controls.Add(this.addToGridBtn);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.outBoundCustomValue);
            this.groupBox6.Controls.Add(this.outboundActionCombo);
            this.groupBox6.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox6.Location = new System.Drawing.Point(16, 146);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1167, 347);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.Text = "editvoipgtewy.outbndpara.grp2.title";
            // 
            // clearOutButton
            // 
            this.clearOutButton.Enabled = false;
            this.clearOutButton.Location = new System.Drawing.Point(281, 100);
            this.clearOutButton.Name = "clearOutButton";
            this.clearOutButton.Size = new System.Drawing.Size(156, 23);
            this.clearOutButton.TabIndex = 6;
            this.clearOutButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearOutButton.Click += new System.EventHandler(this.clearOutButton_Click);
            // 
            // outboundDelButton
            // 
            this.outboundDelButton.Enabled = false;
            this.outboundDelButton.Location = new System.Drawing.Point(168, 100);
            this.outboundDelButton.Name = "outboundDelButton";
            this.outboundDelButton.Size = new System.Drawing.Size(107, 23);
            this.outboundDelButton.TabIndex = 9;
            this.outboundDelButton.Text = "editext.fwrules.del";
            this.outboundDelButton.Click += new System.EventHandler(this.outboundDelButton_Click);
            // 
            // outboundDataGridView
            // 
            this.outboundDataGridView.AllowUserToAddRows = false;
            this.outboundDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.outboundDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.outboundDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.outboundDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.outboundDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.outboundDataGridView.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.outboundDataGridView.Location = new System.Drawing.Point(6, 129);
            this.outboundDataGridView.MultiSelect = false;
            this.outboundDataGridView.Name = "outboundDataGridView";
            this.outboundDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.outboundDataGridView.RowHeadersVisible = false;
            this.outboundDataGridView.RowHeadersWidth = 50;
            this.outboundDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.outboundDataGridView.Size = new System.Drawing.Size(743, 194);
            this.outboundDataGridView.TabIndex = 10;
            this.outboundDataGridView.SelectionChanged += new System.EventHandler(this.outboundDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn1.HeaderText = "editvoipgtewy.outbndpara.grid.col1";
            this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn2.HeaderText = "editvoipgtewy.outbndpara.grid.col2";
            this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.Width = 300;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn3.HeaderText = "editvoipgtewy.outbndpara.grid.col3";
            this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn3.Width = 140;
            // 
            // customVal2
            // 
            this.customVal2.Location = new System.Drawing.Point(577, 53);
            this.customVal2.Name = "customVal2";
            this.customVal2.Size = new System.Drawing.Size(185, 17);
            this.customVal2.TabIndex = 1;
            this.customVal2.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customVal2.Visible = false;
            // 
            // label46
            // 
            this.label46.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label46.Location = new System.Drawing.Point(15, 23);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(1130, 30);
            this.label46.TabIndex = 1;
            this.label46.Text = "editvoipgtewy.outbndpara.grp2.hlplb";
            // 
            // label80
            // 
            this.label80.Location = new System.Drawing.Point(281, 53);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(290, 17);
            this.label80.TabIndex = 1;
            this.label80.Text = "editvoipgtewy.outbndpara.grp2.vallb";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // outboundValueCombo
            // 
            this.outboundValueCombo.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.outboundValueCombo.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.outboundValueCombo.DropDownWidth = 450;
            this.outboundValueCombo.Location = new System.Drawing.Point(281, 73);
            this.outboundValueCombo.Name = "outboundValueCombo";
            this.outboundValueCombo.Size = new System.Drawing.Size(290, 21);
            this.outboundValueCombo.TabIndex = 6;
            this.outboundValueCombo.SelectedIndexChanged += new System.EventHandler(this.outboundValueCombo_SelectedIndexChanged);
            // 
            // addToGridBtn
            // 
            this.addToGridBtn.Location = new System.Drawing.Point(6, 100);
            this.addToGridBtn.Name = "addToGridBtn";
            this.addToGridBtn.Size = new System.Drawing.Size(156, 23);
            this.addToGridBtn.TabIndex = 8;
            this.addToGridBtn.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.addToGridBtn.Click += new System.EventHandler(this.addToGridBtn_Click);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(6, 53);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(265, 17);
            this.label23.TabIndex = 1;
            this.label23.Text = "editvoipgtewy.outbndpara.grp2.action";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // outBoundCustomValue
            // 
            this.outBoundCustomValue.Location = new System.Drawing.Point(577, 73);
            this.outBoundCustomValue.Name = "outBoundCustomValue";
            this.outBoundCustomValue.Size = new System.Drawing.Size(185, 20);
            this.outBoundCustomValue.TabIndex = 7;
            this.outBoundCustomValue.Visible = false;
            this.outBoundCustomValue.VisibleChanged += new System.EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // outboundActionCombo
            // 
            this.outboundActionCombo.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.outboundActionCombo.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.outboundActionCombo.DropDownWidth = 269;
            this.outboundActionCombo.Location = new System.Drawing.Point(6, 73);
            this.outboundActionCombo.Name = "outboundActionCombo";
            this.outboundActionCombo.Size = new System.Drawing.Size(269, 21);
            this.outboundActionCombo.TabIndex = 5;
            this.outboundActionCombo.SelectedIndexChanged += new System.EventHandler(this.outboundActionCombo_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Controls.Add(this.groupBox7);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1199, 534);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "editvoipgtewy.inbndpara.title";
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.clearSrcIdButton);
            this.groupBox9.Controls.Add(this.delSrcButton);
            this.groupBox9.Controls.Add(this.srcIdefDataGridView);
            this.groupBox9.Controls.Add(this.srcIdefValueComboBox);
            this.groupBox9.Controls.Add(this.srcIdenButton);
            this.groupBox9.Controls.Add(this.srcIdefTextBox);
            this.groupBox9.Controls.Add(this.srcIdefActComboBox);
            this.groupBox9.Controls.Add(this.customVal1);
            this.groupBox9.Controls.Add(this.label32);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.matchingStrategyCombo);
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.label35);
            this.groupBox9.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox9.Location = new System.Drawing.Point(16, 12);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(1167, 251);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.Text = "editvoipgtewy.inbndpara.grp1.title";
            // 
            // clearSrcIdButton
            // 
            this.clearSrcIdButton.Enabled = false;
            this.clearSrcIdButton.Location = new System.Drawing.Point(271, 110);
            this.clearSrcIdButton.Name = "clearSrcIdButton";
            this.clearSrcIdButton.Size = new System.Drawing.Size(156, 23);
            this.clearSrcIdButton.TabIndex = 7;
            this.clearSrcIdButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearSrcIdButton.Click += new System.EventHandler(this.clearSrcIdButton_Click);
            // 
            // delSrcButton
            // 
            this.delSrcButton.Enabled = false;
            this.delSrcButton.Location = new System.Drawing.Point(168, 110);
            this.delSrcButton.Name = "delSrcButton";
            this.delSrcButton.Size = new System.Drawing.Size(97, 23);
            this.delSrcButton.TabIndex = 6;
            this.delSrcButton.Text = "editext.fwrules.del";
            this.delSrcButton.Click += new System.EventHandler(this.delSrcButton_Click);
            // 
            // srcIdefDataGridView
            // 
            this.srcIdefDataGridView.AllowUserToAddRows = false;
            this.srcIdefDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.srcIdefDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.srcIdefDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.srcIdefDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.srcIdefDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            this.srcIdefDataGridView.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.srcIdefDataGridView.Location = new System.Drawing.Point(6, 139);
            this.srcIdefDataGridView.MultiSelect = false;
            this.srcIdefDataGridView.Name = "srcIdefDataGridView";
            this.srcIdefDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.srcIdefDataGridView.RowHeadersVisible = false;
            this.srcIdefDataGridView.RowHeadersWidth = 50;
            this.srcIdefDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.srcIdefDataGridView.Size = new System.Drawing.Size(743, 104);
            this.srcIdefDataGridView.TabIndex = 8;
            this.srcIdefDataGridView.SelectionChanged += new System.EventHandler(this.srcIdefDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn10.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn10.HeaderText = "editvoipgtewy.inbndpara.grid.col1";
            this.dataGridViewTextBoxColumn10.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn10.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn10.Width = 300;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn11.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn11.HeaderText = "editvoipgtewy.inbndpara.grid.col2";
            this.dataGridViewTextBoxColumn11.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn11.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn11.Width = 300;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn12.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn12.HeaderText = "editvoipgtewy.outbndpara.grp2.cslb";
            this.dataGridViewTextBoxColumn12.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn12.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn12.Width = 140;
            // 
            // srcIdefValueComboBox
            // 
            this.srcIdefValueComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.srcIdefValueComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.srcIdefValueComboBox.DropDownWidth = 450;
            this.srcIdefValueComboBox.Location = new System.Drawing.Point(271, 83);
            this.srcIdefValueComboBox.Name = "srcIdefValueComboBox";
            this.srcIdefValueComboBox.Size = new System.Drawing.Size(287, 21);
            this.srcIdefValueComboBox.TabIndex = 3;
            this.srcIdefValueComboBox.SelectedIndexChanged += new System.EventHandler(this.srcIdefValueComboBox_SelectedIndexChanged);
            // 
            // srcIdenButton
            // 
            this.srcIdenButton.Location = new System.Drawing.Point(6, 110);
            this.srcIdenButton.Name = "srcIdenButton";
            this.srcIdenButton.Size = new System.Drawing.Size(156, 23);
            this.srcIdenButton.TabIndex = 5;
            this.srcIdenButton.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.srcIdenButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // srcIdefTextBox
            // 
            this.srcIdefTextBox.Location = new System.Drawing.Point(564, 83);
            this.srcIdefTextBox.Name = "srcIdefTextBox";
            this.srcIdefTextBox.Size = new System.Drawing.Size(179, 20);
            this.srcIdefTextBox.TabIndex = 4;
            this.srcIdefTextBox.Visible = false;
            this.srcIdefTextBox.VisibleChanged += new System.EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // srcIdefActComboBox
            // 
            this.srcIdefActComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.srcIdefActComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.srcIdefActComboBox.DropDownWidth = 259;
            this.srcIdefActComboBox.Location = new System.Drawing.Point(6, 83);
            this.srcIdefActComboBox.Name = "srcIdefActComboBox";
            this.srcIdefActComboBox.Size = new System.Drawing.Size(259, 21);
            this.srcIdefActComboBox.TabIndex = 2;
            this.srcIdefActComboBox.SelectedIndexChanged += new System.EventHandler(this.srcIdefActComboBox_SelectedIndexChanged);
            // 
            // customVal1
            // 
            this.customVal1.Location = new System.Drawing.Point(564, 63);
            this.customVal1.Name = "customVal1";
            this.customVal1.Size = new System.Drawing.Size(179, 17);
            this.customVal1.TabIndex = 1;
            this.customVal1.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customVal1.Visible = false;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(271, 63);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(287, 17);
            this.label32.TabIndex = 1;
            this.label32.Text = "editvoipgtewy.inbndpara.grp1.val";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(6, 63);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(259, 17);
            this.label33.TabIndex = 1;
            this.label33.Text = "editvoipgtewy.inbndpara.grp1.sipfld";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // matchingStrategyCombo
            // 
            this.matchingStrategyCombo.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.matchingStrategyCombo.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.matchingStrategyCombo.DropDownWidth = 216;
            this.matchingStrategyCombo.Location = new System.Drawing.Point(271, 36);
            this.matchingStrategyCombo.Name = "matchingStrategyCombo";
            this.matchingStrategyCombo.Size = new System.Drawing.Size(216, 21);
            this.matchingStrategyCombo.TabIndex = 1;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(6, 39);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(261, 17);
            this.label34.TabIndex = 1;
            this.label34.Text = "editvoipgtewy.inbndpara.grp1.matchstrateg";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(6, 16);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(956, 22);
            this.label35.TabIndex = 1;
            this.label35.Text = "editvoipgtewy.inbndpara.grp1.hlplb";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.clearInbButton);
            this.groupBox7.Controls.Add(this.delInboundButton);
            this.groupBox7.Controls.Add(this.inboundActComboBox);
            this.groupBox7.Controls.Add(this.inboundCustomValTextBox);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.inboundAddButton);
            this.groupBox7.Controls.Add(this.inboundValueComboBox);
            this.groupBox7.Controls.Add(this.label111);
            this.groupBox7.Controls.Add(this.customVal);
            this.groupBox7.Controls.Add(this.inboundDataGridView);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox7.Location = new System.Drawing.Point(16, 270);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(1167, 257);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.Text = "editvoipgtewy.inbndpara.grp2.title";
            // 
            // clearInbButton
            // 
            this.clearInbButton.Enabled = false;
            this.clearInbButton.Location = new System.Drawing.Point(271, 91);
            this.clearInbButton.Name = "clearInbButton";
            this.clearInbButton.Size = new System.Drawing.Size(156, 23);
            this.clearInbButton.TabIndex = 15;
            this.clearInbButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearInbButton.Click += new System.EventHandler(this.clearInbButton_Click);
            // 
            // delInboundButton
            // 
            this.delInboundButton.Enabled = false;
            this.delInboundButton.Location = new System.Drawing.Point(168, 91);
            this.delInboundButton.Name = "delInboundButton";
            this.delInboundButton.Size = new System.Drawing.Size(97, 23);
            this.delInboundButton.TabIndex = 14;
            this.delInboundButton.Text = "editext.fwrules.del";
            this.delInboundButton.Click += new System.EventHandler(this.delInboundButton_Click);
            // 
            // inboundActComboBox
            // 
            this.inboundActComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.inboundActComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.inboundActComboBox.DropDownWidth = 259;
            this.inboundActComboBox.Location = new System.Drawing.Point(6, 64);
            this.inboundActComboBox.Name = "inboundActComboBox";
            this.inboundActComboBox.Size = new System.Drawing.Size(259, 21);
            this.inboundActComboBox.TabIndex = 10;
            this.inboundActComboBox.SelectedIndexChanged += new System.EventHandler(this.inboundActComboBox_SelectedIndexChanged);
            // 
            // inboundCustomValTextBox
            // 
            this.inboundCustomValTextBox.Location = new System.Drawing.Point(564, 64);
            this.inboundCustomValTextBox.Name = "inboundCustomValTextBox";
            this.inboundCustomValTextBox.Size = new System.Drawing.Size(179, 20);
            this.inboundCustomValTextBox.TabIndex = 12;
            this.inboundCustomValTextBox.Visible = false;
            this.inboundCustomValTextBox.VisibleChanged += new System.EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(6, 44);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(256, 17);
            this.label24.TabIndex = 1;
            this.label24.Text = "editvoipgtewy.inbndpara.grp2.act";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // inboundAddButton
            // 
            this.inboundAddButton.Location = new System.Drawing.Point(6, 91);
            this.inboundAddButton.Name = "inboundAddButton";
            this.inboundAddButton.Size = new System.Drawing.Size(156, 23);
            this.inboundAddButton.TabIndex = 13;
            this.inboundAddButton.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.inboundAddButton.Click += new System.EventHandler(this.inboundAddButton_Click);
            // 
            // inboundValueComboBox
            // 
            this.inboundValueComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.inboundValueComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.inboundValueComboBox.DropDownWidth = 450;
            this.inboundValueComboBox.Location = new System.Drawing.Point(271, 64);
            this.inboundValueComboBox.Name = "inboundValueComboBox";
            this.inboundValueComboBox.Size = new System.Drawing.Size(287, 21);
            this.inboundValueComboBox.TabIndex = 11;
            this.inboundValueComboBox.SelectedIndexChanged += new System.EventHandler(this.inboundValueComboBox_SelectedIndexChanged);
            // 
            // label111
            // 
            this.label111.Location = new System.Drawing.Point(271, 45);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(287, 17);
            this.label111.TabIndex = 1;
            this.label111.Text = "editvoipgtewy.inbndpara.grp2.val";
            this.label111.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // customVal
            // 
            this.customVal.Location = new System.Drawing.Point(564, 45);
            this.customVal.Name = "customVal";
            this.customVal.Size = new System.Drawing.Size(179, 17);
            this.customVal.TabIndex = 1;
            this.customVal.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customVal.Visible = false;
            // 
            // inboundDataGridView
            // 
            this.inboundDataGridView.AllowUserToAddRows = false;
            this.inboundDataGridView.AutoSizeColumnsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.inboundDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.inboundDataGridView.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.inboundDataGridView.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.inboundDataGridView.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.inboundDataGridView.EditMode = Gizmox.WebGUI.Forms.DataGridViewEditMode.EditProgrammatically;
            this.inboundDataGridView.Location = new System.Drawing.Point(6, 121);
            this.inboundDataGridView.MultiSelect = false;
            this.inboundDataGridView.Name = "inboundDataGridView";
            this.inboundDataGridView.RowHeadersBorderStyle = Gizmox.WebGUI.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.inboundDataGridView.RowHeadersVisible = false;
            this.inboundDataGridView.RowHeadersWidth = 50;
            this.inboundDataGridView.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.inboundDataGridView.Size = new System.Drawing.Size(745, 126);
            this.inboundDataGridView.TabIndex = 16;
            this.inboundDataGridView.SelectionChanged += new System.EventHandler(this.inboundDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn4.HeaderText = "editvoipgtewy.inbndpara.grid.col1";
            this.dataGridViewTextBoxColumn4.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn4.Width = 300;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn5.HeaderText = "editvoipgtewy.inbndpara.grid.col1";
            this.dataGridViewTextBoxColumn5.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn5.Width = 300;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn6.DefaultHeaderCellType = typeof(Gizmox.WebGUI.Forms.DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn6.HeaderText = "editvoipgtewy.outbndpara.grp2.cslb";
            this.dataGridViewTextBoxColumn6.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.SortMode = Gizmox.WebGUI.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn6.Width = 140;
            // 
            // label29
            // 
            this.label29.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label29.Location = new System.Drawing.Point(6, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(1155, 27);
            this.label29.TabIndex = 1;
            this.label29.Text = "editvoipgtewy.inbndpara.grp2.hlplb";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Controls.Add(this.groupBox5);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1199, 534);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "editvoipgtewy.DID.title";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(543, 341);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.extLineComboBox1);
            this.groupBox5.Controls.Add(this.PortNumberIButton1);
            this.groupBox5.Controls.Add(this.did_gatewayIButton);
            this.groupBox5.Controls.Add(this.didlistBox);
            this.groupBox5.Controls.Add(this.didNoTextBox);
            this.groupBox5.Controls.Add(this.removeDIDButton);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.addDIDButton);
            this.groupBox5.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox5.Location = new System.Drawing.Point(16, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(1167, 265);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.Text = "editvoipgtewy.adv.grp1.title";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(19, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(277, 18);
            this.label20.TabIndex = 0;
            this.label20.Text = "editvoipgtewy.gen.grp2.portnum";
            // 
            // extLineComboBox1
            // 
            this.extLineComboBox1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extLineComboBox1.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extLineComboBox1.DropDownWidth = 141;
            this.extLineComboBox1.Location = new System.Drawing.Point(18, 95);
            this.extLineComboBox1.Name = "extLineComboBox1";
            this.extLineComboBox1.Size = new System.Drawing.Size(141, 21);
            this.extLineComboBox1.TabIndex = 4;
            this.extLineComboBox1.SelectedIndexChanged += new System.EventHandler(this.extLinesComboBox_SelectedIndexChanged);
            // 
            // PortNumberIButton1
            // 
            resources15.File = "help3.png";
            this.PortNumberIButton1.Image = (System.Drawing.Image)resources15;
            this.PortNumberIButton1.Location = new System.Drawing.Point(168, 99);
            this.PortNumberIButton1.Name = "PortNumberIButton1";
            this.PortNumberIButton1.Size = new System.Drawing.Size(22, 17);
            this.PortNumberIButton1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.PortNumberIButton1.TabIndex = 4;
            this.PortNumberIButton1.Text = "Port Number";
            // 
            // did_gatewayIButton
            // 
            resources16.File = "help3.png";
            this.did_gatewayIButton.Image = (System.Drawing.Image)resources16;
            this.did_gatewayIButton.Location = new System.Drawing.Point(274, 122);
            this.did_gatewayIButton.Name = "did_gatewayIButton";
            this.did_gatewayIButton.Size = new System.Drawing.Size(22, 17);
            this.did_gatewayIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.did_gatewayIButton.TabIndex = 4;
            this.did_gatewayIButton.Text = "editgateway.DIDIButton";
            // 
            // didlistBox
            // 
            this.didlistBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.didlistBox.Location = new System.Drawing.Point(18, 122);
            this.didlistBox.Name = "didlistBox";
            this.didlistBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.didlistBox.Size = new System.Drawing.Size(141, 134);
            this.didlistBox.TabIndex = 8;
            // 
            // didNoTextBox
            // 
            this.didNoTextBox.Location = new System.Drawing.Point(168, 122);
            this.didNoTextBox.Name = "didNoTextBox";
            this.didNoTextBox.Size = new System.Drawing.Size(100, 20);
            this.didNoTextBox.TabIndex = 9;
            // 
            // removeDIDButton
            // 
            this.removeDIDButton.Location = new System.Drawing.Point(168, 177);
            this.removeDIDButton.Name = "removeDIDButton";
            this.removeDIDButton.Size = new System.Drawing.Size(100, 23);
            this.removeDIDButton.TabIndex = 11;
            this.removeDIDButton.Text = "editvoipgtewy.DID.grp1.rem";
            this.removeDIDButton.Click += new System.EventHandler(this.removeDidButton_Click);
            // 
            // label25
            // 
            this.label25.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.label25.Location = new System.Drawing.Point(15, 29);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1131, 38);
            this.label25.TabIndex = 0;
            this.label25.Text = "editvoipgtewy.DID.grp1.hlplb";
            // 
            // addDIDButton
            // 
            this.addDIDButton.Location = new System.Drawing.Point(168, 148);
            this.addDIDButton.Name = "addDIDButton";
            this.addDIDButton.Size = new System.Drawing.Size(100, 23);
            this.addDIDButton.TabIndex = 10;
            this.addDIDButton.Text = "editvoipgtewy.DID.grp1.add";
            this.addDIDButton.Click += new System.EventHandler(this.addDidButton_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(655, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "editvoipgtewy.title";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(505, 5);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 31;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(424, 5);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 30;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(586, 5);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 32;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.genConfigButton);
            this.panel1.Location = new System.Drawing.Point(561, 587);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(668, 34);
            this.panel1.TabIndex = 33;
            // 
            // genConfigButton
            // 
            this.genConfigButton.Location = new System.Drawing.Point(252, 5);
            this.genConfigButton.Name = "genConfigButton";
            this.genConfigButton.Size = new System.Drawing.Size(247, 23);
            this.genConfigButton.TabIndex = 30;
            this.genConfigButton.Text = "editvoipgtewy.gencnfbtn";
            this.genConfigButton.Visible = false;
            this.genConfigButton.Click += new System.EventHandler(this.genConfigButton_Click);
            // 
            // EditVoipGateway
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.phonePictureBox);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(1238, 654);
            this.Text = "EditVoipGateway";
            ((System.ComponentModel.ISupportInitialize)(this.outboundDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcIdefDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboundDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public EditVoipGateway(Gateway gateway)
        {
            InitializeComponent();
            // Tag starts as the tooltip component. GenerateConfigFile later overwrites it with a
            // file path, and LoadGateway(true) expects a Gateway to be stored there.
            Tag = toolTip1;
            _gateway = gateway;
            // The -1 makes the first run of the line selection handler only load fields, with no
            // write-back into a line object.
            lineComboIndex = -1;
            extLineKey = '0';
            // Loading sets the combo selections, which raises the line selection handler and fills
            // the auth fields and DID list before the constructor returns.
            LoadGateway(false);
        }

        /// <summary>
        /// Fills every tab from _gateway and from the system-wide gateway parameter list. Any
        /// exception shows a message and leaves the form as far as it got. With reload set, the
        /// gateway is taken from Tag, so a caller must have stored a Gateway there first.
        /// </summary>
        private void LoadGateway(bool reload)
        {
            if (reload)
                _gateway = Tag as Gateway;
            try
            {
                PhoneSystem root = PhoneSystem.Root;

                registrarProxyHostTextBox.Text = _gateway.Host;
                registrarProxyPortTextBox.Text = _gateway.Port.ToString();

                // The lines are sorted before either combo is filled, so both combos list the same
                // line at the same index. The selection handler relies on that, because it syncs
                // the two combos by index only.
                ExternalLine[] lines = _gateway.GetExternalLines();
                Array.Sort(lines, new ExtLineComparer());
                foreach (ExternalLine line in lines)
                {
                    extLineComboBox1.Items.Add(line.ExternalNumber);
                    extLinesComboBox.Items.Add(new GenericComboItem(line.ExternalNumber, line));
                }

                if (extLinesComboBox.Items.Count > 0)
                {
                    extLineComboBox1.SelectedIndex = 0;
                    extLinesComboBox.SelectedIndex = 0;
                }

                reinviteCheckBox.Checked = _gateway.SupportReinvite;
                replaceCheckBox.Checked = _gateway.SupportReplaces;
                pbxDeliveryAudioCheckBox.Checked = _gateway.DeliverAudio;

                // SRTP is editable only when the system parameter exists and its value is not "0".
                // Otherwise the checkbox is disabled and keeps its unchecked default, so
                // SaveSettings then writes false into EnableSRTP.
                Parameter param = root.GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                if (param == null || param.Value.Equals("0"))
                {
                    Utilities.DisableControl(switchSRTPCheckBox, true);
                    Utilities.DisableControl(switchSRTPLabel, true);
                }
                else
                    switchSRTPCheckBox.Checked = _gateway.EnableSRTP;

                // The four options carry the enum value, and SaveSettings casts the selected
                // item's value straight back to RequireRegistrationForType.
                reqRegForComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("Nothing"), RequireRegistrationForType.Nothing));
                reqRegForComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("Incoming Calls"), RequireRegistrationForType.InboundCalls));
                reqRegForComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("Outgoing Calls"), RequireRegistrationForType.OutboundCalls));
                reqRegForComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("In Out Calls"), RequireRegistrationForType.InboundAndOutboundCalls));
                // Selects the option whose value equals the gateway's setting. If none matches,
                // the combo stays unselected.
                foreach (var option in reqRegForComboBox.Items)
                {
                    if ((RequireRegistrationForType)((GenericComboItem)option).value == _gateway.RequireRegistrationFor)
                    {
                        reqRegForComboBox.SelectedItem = (GenericComboItem)option;
                        break;
                    }
                }

                userFieldCheckBox.Checked = _gateway.DestNumberInTo;
                rqLineURICheckBox.Checked = _gateway.DestNumberInRequestLineURI;
                remPartyCheckBox.Checked = _gateway.DestNumberInRemotePartyIDCalled;

                GatewayParameter[] gwParams = root.GetGatewayParameters();
                // A blank string entry goes first. AddParameterToComboBox then selects index 0,
                // which is this string and not a GenericComboItem, so the action handler starts
                // with the add and clear buttons disabled and the value list empty.
                outboundActionCombo.Items.Add(string.Empty);
                AddParameterToComboBox(outboundActionCombo, gwParams, GateWayParamType.Outbound);

                // Rows loaded here carry their binding in row.Tag but have no cell Tags. Selecting
                // one therefore restores the combos through SetComboSelectedIndex and not by
                // stored indices.
                AddBindingToGrid(outboundDataGridView, _gateway.OutboundParams);

                matchingStrategyCombo.Items.Add(new GenericComboItem(Language.GetTranslation("Match All Fields"), MatchingStrategyType.MatchAllFields));
                matchingStrategyCombo.Items.Add(new GenericComboItem(Language.GetTranslation("Match Any Fields"), MatchingStrategyType.MatchAnyFields));
                // Any strategy other than MatchAllFields shows as the second entry, Match Any
                // Fields.
                if(_gateway.MatchingStrategy == MatchingStrategyType.MatchAllFields)
                    matchingStrategyCombo.SelectedIndex = 0;
                else
                    matchingStrategyCombo.SelectedIndex = 1;

                srcIdefActComboBox.Items.Add(string.Empty);
                AddParameterToComboBox(srcIdefActComboBox, gwParams, GateWayParamType.SrcIdent);
                AddBindingToGrid(srcIdefDataGridView, _gateway.SourceIdentification);


                inboundActComboBox.Items.Add(string.Empty);
                AddParameterToComboBox(inboundActComboBox, gwParams, GateWayParamType.Inbound);
                AddBindingToGrid(inboundDataGridView, _gateway.InboundParams);

                string strName;
                // The gateway name comes from VariableChoices["name"] when present. Otherwise it
                // is read from the template file and, if it is not empty, stored under "name".
                if (!_gateway.VariableChoices.ContainsKey("name"))
                {
                    strName = GetGatewayName();

                    if (strName != string.Empty)
                    {
                        // The dictionary is assigned back to the property after the edit so that
                        // the gateway's setter receives the change.
                        Dictionary<string, string> dic = _gateway.VariableChoices;
                        dic["name"] = strName;
                        _gateway.VariableChoices = dic;
                    }
                }
                else
                    strName = _gateway.VariableChoices["name"];

                // The prefix test is case-insensitive because the name is lower-cased first.
                bool isBeronetSgw = strName.ToLower().StartsWith("beronet");
                // The template path is AppPath, then TemplatesPath, then "gateway", then the
                // gateway's TemplateFilename, the same path GetGatewayName reads from.
                if (isBeronetSgw || Template.HasConfiguraion(Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway"))
                    , _gateway.TemplateFilename), _gateway))
                {
                    genConfigButton.Show();
                    // Makes room for the shown button by putting okButton just left of it with a
                    // 5-pixel gap. With the layout values, 252 - 5 - 75 gives X = 172.
                    okButton.Location = new Point(genConfigButton.Location.X - 5 - okButton.Width, okButton.Location.Y);

                    if (isBeronetSgw)
                    {
                        // For the prefix case the button opens a page instead of the subnet
                        // dialog. The Tag format's {0} slot is filled with the gateway host in
                        // genConfigButton_Click.
                        genConfigButton.Text = "gwinfolinks.configberonet";
                        genConfigButton.Tag = "http://{0}/app/api/BRIVOLIA.php";
                    }
                }

                // The DID list was already filled by the line selection handler during loading;
                // sorting is switched on only when it has entries.
                if (didlistBox.Items.Count > 0)
                    didlistBox.Sorted = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the text of the first element named "name" (case-insensitive) in the gateway's
        /// template XML. A missing file, no matching element, or any read error gives an empty
        /// string. The reader is closed in every case.
        /// </summary>
        private string GetGatewayName()
        {
            XmlTextReader xmlTR = null;
            try
            {
                string path = Path.Combine(Path.Combine(Utilities.AppPath, Path.Combine(Utilities.TemplatesPath, "gateway")), _gateway.TemplateFilename);
                if (!File.Exists(path))
                    return string.Empty;
                xmlTR = new XmlTextReader(path);
                while (xmlTR.Read())
                {
                    if (xmlTR.NodeType == XmlNodeType.Element && xmlTR.Name.ToLower().Equals("name"))
                    {
                        // Steps onto the element's first child. If that child is not text, such as
                        // an empty element or a comment, scanning simply goes on with later
                        // elements.
                        xmlTR.Read();
                        if (xmlTR.NodeType == XmlNodeType.Text)
                            return xmlTR.Value;
                    }
                }
            }
            catch
            { }
            finally
            {
                if (xmlTR != null)
                    xmlTR.Close();
            }
            return string.Empty;
        }

        /// <summary>
        /// Leaves for the gateway list only when SaveSettings returns true. A validation or save
        /// error keeps the user on this form.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
            {
                GatewayView view = new GatewayView(0, false);
                Utilities.ControlToPanel(Parent as Panel, view);
            }
        }

        /// <summary>
        /// Returns to the gateway list without saving. Values already written back into line
        /// objects by the selection handler are not saved by this path.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            GatewayView view = new GatewayView(0, false);
            Utilities.ControlToPanel(Parent as Panel, view);
        }

        /// <summary>
        /// Saves and stays on the form. The result is not used here, because SaveSettings reports
        /// its own errors.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Validates the form, then saves the gateway, the selected line's fields and DID rules,
        /// and every line of the gateway. It returns false on a validation failure, and on any
        /// exception after that, which is shown in a message box.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                string errMess = string.Empty;
                bool isInvalid = false;

                // The host must match either the IP pattern or the domain pattern.
                if (!Utilities.IPValidatorRegex.IsMatch(registrarProxyHostTextBox.Text) && !Utilities.DomainRegex.IsMatch(registrarProxyHostTextBox.Text))
                {
                    Utilities.SetError(registrarProxyHostTextBox, label4);
                    tabControl1.SelectedIndex = 0;
                    errMess = Language.GetTranslation("editvoipgtewy.gen.grp1.reghlb");
                    isInvalid = true;
                }
                else
                    Utilities.ClearError(registrarProxyHostTextBox, label4);

                // A result of int.MaxValue is treated as a failed parse. Valid ports run from 0 to
                // 65535.
                int proxyPort = Utilities.StringToInt(registrarProxyPortTextBox.Text.Trim());
                if (proxyPort == int.MaxValue || proxyPort < 0 || proxyPort > 65535)
                {
                    Utilities.SetError(registrarProxyPortTextBox, label6);
                    tabControl1.SelectedIndex = 0;
                    // Error labels are joined with ", ". For example, a bad host and a bad port
                    // give "Please enter valid values for" followed by the host label, a comma,
                    // and the port label.
                    if (errMess != string.Empty)
                        errMess += ", " + Language.GetTranslation("editvoipgtewy.gen.grp1.regplb");
                    else
                        errMess = Language.GetTranslation("editvoipgtewy.gen.grp1.regplb");
                    isInvalid = true;
                }
                else
                    Utilities.ClearError(registrarProxyPortTextBox, label6);

                // The call limit comes from ExternalLine.MinSimultaneousCalls and
                // ExternalLine.MaxSimultaneousCalls, with the same int.MaxValue parse-failure
                // check as the port.
                int maxSimCalls = Utilities.StringToInt(maxSimultaneousTextBox.Text.Trim());
                if (maxSimCalls == int.MaxValue || maxSimCalls < ExternalLine.MinSimultaneousCalls || maxSimCalls > ExternalLine.MaxSimultaneousCalls)
                {
                    Utilities.SetError(maxSimultaneousTextBox, label19);
                    tabControl1.SelectedIndex = 0;
                    if (errMess != string.Empty)
                        errMess += ", " + Language.GetTranslation("editvoipgtewy.gen.grp2.maxsimcalls");
                    else
                        errMess = Language.GetTranslation("editvoipgtewy.gen.grp2.maxsimcalls");
                    isInvalid = true;
                }
                else
                    Utilities.ClearError(maxSimultaneousTextBox, label19);

                // All three fields are checked before returning, so every invalid field gets its
                // error mark in one pass.
                if (isInvalid)
                {
                    MessageBox.Show(Language.GetTranslation("Please enter valid values for") + " " + errMess, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ExternalLine extLine;
                string tempID, tempID1;
                // Auth IDs must be unique across all external lines of the current tenant, not
                // only across this gateway's lines.
                ExternalLine[] tenantExtCol = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExternalLines();

                Utilities.ClearError(authIDTextBox, label17);
                for (int index = 0; index < extLinesComboBox.Items.Count; index++)
                {
                    extLine = ((GenericComboItem)extLinesComboBox.Items[index]).value as ExternalLine;
                    // The selected line's ID is taken from the text box, because the edited value
                    // has not yet been written into its line object. Every other line uses its
                    // stored AuthID.
                    if (extLinesComboBox.Items[index] == extLinesComboBox.SelectedItem)
                        tempID = authIDTextBox.Text;
                    else
                        tempID = extLine.AuthID;

                    // Each line's ID is compared with every tenant line except that same object.
                    // Two empty IDs also count as equal.
                    foreach (ExternalLine tenExtLine in tenantExtCol)
                    {
                        if (tenExtLine != extLine && tenExtLine.AuthID.Equals(tempID))
                        {
                            extLinesComboBox.SelectedItem = extLinesComboBox.Items[index];
                            tabControl1.SelectedIndex = 0;
                            MessageBox.Show(Language.GetTranslation("accdetails.duplicateauthid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Utilities.SetError(authIDTextBox, label17);
                            return false;
                        }
                    }

                    // Then each pair within this gateway is checked once. For example, with the
                    // selected line showing "100" and a later line storing "100", the later line
                    // gets selected and the error is shown on the auth ID field.
                    for (int index1 = index + 1; index1 < extLinesComboBox.Items.Count; index1++)
                    {
                        if (extLinesComboBox.Items[index1] == extLinesComboBox.SelectedItem)
                            tempID1 = authIDTextBox.Text;
                        else
                            tempID1 = (((GenericComboItem)extLinesComboBox.Items[index1]).value as ExternalLine).AuthID;
                        if (tempID.Equals(tempID1))
                        {
                            extLinesComboBox.SelectedItem = extLinesComboBox.Items[index1];
                            tabControl1.SelectedIndex = 0;
                            MessageBox.Show(Language.GetTranslation("accdetails.duplicateauthid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Utilities.SetError(authIDTextBox, label17);
                            return false;
                        }
                    }
                }

                PhoneSystem sys = PhoneSystem.Root;
                // Validation has passed, so the general and advanced settings are copied into the
                // gateway. The gateway is saved before any line is touched.
                _gateway.Host = registrarProxyHostTextBox.Text;
                _gateway.Port = Utilities.StringToInt(registrarProxyPortTextBox.Text);
                _gateway.SupportReinvite = reinviteCheckBox.Checked;
                _gateway.SupportReplaces = replaceCheckBox.Checked;
                _gateway.DeliverAudio = pbxDeliveryAudioCheckBox.Checked;
                _gateway.EnableSRTP = switchSRTPCheckBox.Checked;

                _gateway.RequireRegistrationFor = (RequireRegistrationForType)((GenericComboItem)reqRegForComboBox.SelectedItem).value;
                _gateway.DestNumberInTo = userFieldCheckBox.Checked;
                _gateway.DestNumberInRequestLineURI = rqLineURICheckBox.Checked;
                _gateway.DestNumberInRemotePartyIDCalled = remPartyCheckBox.Checked;
                // The grids hold the bindings themselves, in row order, so rows added, updated or
                // removed in the grid decide exactly what is stored.
                _gateway.OutboundParams = SetGatwayParamBindings(outboundDataGridView).ToArray();

                _gateway.MatchingStrategy = (MatchingStrategyType)((GenericComboItem)matchingStrategyCombo.SelectedItem).value;
                _gateway.SourceIdentification = SetGatwayParamBindings(srcIdefDataGridView).ToArray();
                _gateway.InboundParams = SetGatwayParamBindings(inboundDataGridView).ToArray();
                _gateway.Save();

                // If the combo text matches no item, the rename logic runs now so the selected
                // line picks up the typed number before it is saved.
                if (!ComboItemExist(extLinesComboBox.Text))
                    extLinesComboBox_TextChanged(extLinesComboBox, EventArgs.Empty);

                // Only the selected line gets the text box values here. Other lines got theirs
                // when the user switched away from them.
                extLine = ((GenericComboItem)extLinesComboBox.SelectedItem).value as ExternalLine;
                extLine.AuthID = authIDTextBox.Text;
                extLine.AuthPassword = authPassTextBox.Text;
                extLine.SimultaneousCalls = Utilities.StringToInt(maxSimultaneousTextBox.Text);

                List<ExternalLineRule> erList = new List<ExternalLineRule>();
                // The selected line's DID rules are rebuilt entirely from the list box. External
                // rules not present in the list are dropped, which is how removed DIDs disappear.
                if(didlistBox.Items.Count > 0)
                {
                    Extension operatorExt = null;
                    //find the rule condition to recognize if the rule is an did rule
                    _ruleCondition = sys.GetRuleConditionByType(RuleConditionType.External);
                    _allHoursRule = sys.GetRuleHourTypeByType(RuleHoursType.AllHours);
                    _ruleCallType = sys.GetRuleCallTypeByType(RuleCallTypeType.AllCalls);

                    Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                    string opName = Utilities.GetOperatorExtension();
                    Extension[] extCol = tenant.GetExtensions();

                    // The operator extension is looked up by number among the tenant's extensions.
                    // If none matches, operatorExt stays null and new DID rules forward to a null
                    // extension.
                    foreach (Extension ext in extCol)
                    {
                        if (ext.Number.Equals(opName))
                        {
                            operatorExt = ext;
                            break;
                        }
                    }

                    foreach (object elem in didlistBox.Items)
                    {
                        // Entries loaded from existing rules are reused as they are, with both
                        // halves of the pair kept when present. Entries typed this session hold a
                        // comma-joined string that becomes one new rule per DID.
                        if ((elem as GenericComboItem).value is Pair<ExternalLineRule, ExternalLineRule>)
                        {
                            Pair<ExternalLineRule, ExternalLineRule> inboundRules = (elem as GenericComboItem).value as Pair<ExternalLineRule, ExternalLineRule>;
                            if (inboundRules.First != null)
                                erList.Add(inboundRules.First);
                            if (inboundRules.Second != null)
                                erList.Add(inboundRules.Second);
                        }
                        else
                        {
                            string[] dids = ((GenericComboItem)elem).value.ToString().Split(',');
                            foreach (string did in dids)
                                CreateDid(extLine, erList, did, operatorExt);
                        }
                    }
                }
                // Non-External rules are appended after the DID rules, so the order is DID rules
                // first, then every other rule unchanged.
                foreach (ExternalLineRule er in extLine.RoutingRules)
                {
                    if (er.Conditions.Condition.Type != RuleConditionType.External)
                        erList.Add(er);
                }

                extLine.RoutingRules = erList.ToArray();

                List<ExternalLine> lineCol = new List<ExternalLine>();

                // Counts routing rules across all lines to choose between saving inline and saving
                // through AsyncOp with a "saving" message.
                int rulesNo = 0;
                foreach (object elem in extLinesComboBox.Items)
                {
                    extLine = ((GenericComboItem)elem).value as ExternalLine;
                    extLine.Gateway = this._gateway;
                    lineCol.Add(extLine);
                    rulesNo += extLine.RoutingRules.Length;
                }

                // AsyncSaving expects an ArrayList whose first element is the line list, so this
                // wrapping must match it.
                var args = new ArrayList();
                args.Add(lineCol);

                // For example, if MaxDidsForSyncSave were 100 and the lines held 101 rules in
                // total, the save would go through AsyncOp.
                if (rulesNo > Utilities.MaxDidsForSyncSave)
                    AsyncOp(args, AsyncSaving, Language.GetTranslation("saving"), false, false);
                else
                    AsyncSaving(args);
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves each line in list order. It is called directly or through AsyncOp with the
        /// argument list built in SaveSettings.
        /// </summary>
        void AsyncSaving(object args)
        {
            var s = args as ArrayList;
            var lineCol = s[0] as List<ExternalLine>;
            foreach(var line in lineCol)
                line.Save();
        }

        /// <summary>
        /// The chained assignment enables both the add and clear buttons only when a real parameter
        /// is selected; the leading blank string entry disables them. On the blank entry the value
        /// list is emptied and its drop-down narrowed to the combo width. On a real entry the
        /// 450-pixel drop-down comes back only if it had been narrowed.
        /// </summary>
        private void outboundActionCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(addToGridBtn.Enabled = clearOutButton.Enabled = outboundActionCombo.SelectedItem is GenericComboItem))
            {
                outboundValueCombo.Items.Clear();
                outboundValueCombo.DropDownWidth = outboundValueCombo.Width;
                return;
            }
            if (outboundValueCombo.DropDownWidth == outboundValueCombo.Width)
                outboundValueCombo.DropDownWidth = 450;

            GenericComboItem genItem = (GenericComboItem)outboundActionCombo.SelectedItem;
            UpdateGatewayParameterCombo(genItem, outboundValueCombo, outBoundCustomValue, GateWayParamType.Outbound);

        }

        /// <summary>
        /// Same pattern as the outbound handler, for the inbound parameter, value combo and
        /// buttons.
        /// </summary>
        private void inboundActComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(inboundAddButton.Enabled = clearInbButton.Enabled = inboundActComboBox.SelectedItem is GenericComboItem))
            {
                inboundValueComboBox.Items.Clear();
                inboundValueComboBox.DropDownWidth = inboundValueComboBox.Width;
                return;
            }
            if (inboundValueComboBox.DropDownWidth == inboundValueComboBox.Width)
                inboundValueComboBox.DropDownWidth = 450;

            GenericComboItem genItem = (GenericComboItem)inboundActComboBox.SelectedItem;
            UpdateGatewayParameterCombo(genItem, inboundValueComboBox, inboundCustomValTextBox, GateWayParamType.Inbound);
        }

        /// <summary>
        /// Same pattern as the outbound handler, for the source-identification combos and buttons.
        /// </summary>
        private void srcIdefActComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(srcIdenButton.Enabled = clearSrcIdButton.Enabled = srcIdefActComboBox.SelectedItem is GenericComboItem))
            {
                srcIdefValueComboBox.Items.Clear();
                srcIdefValueComboBox.DropDownWidth = srcIdefValueComboBox.Width;
                return;
            }
            if (srcIdefValueComboBox.DropDownWidth == srcIdefValueComboBox.Width)
                srcIdefValueComboBox.DropDownWidth = 450;

            GenericComboItem genItem = (GenericComboItem)srcIdefActComboBox.SelectedItem;
            UpdateGatewayParameterCombo(genItem, srcIdefValueComboBox, srcIdefTextBox, GateWayParamType.SrcIdent);
        }

        private void addToGridBtn_Click(object sender, EventArgs e)
        {
            AddUpdateGatewayParams(outboundActionCombo, outboundValueCombo, outBoundCustomValue, outboundDataGridView);
        }

        private void inboundAddButton_Click(object sender, EventArgs e)
        {
            AddUpdateGatewayParams(inboundActComboBox, inboundValueComboBox, inboundCustomValTextBox, inboundDataGridView);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            AddUpdateGatewayParams(srcIdefActComboBox, srcIdefValueComboBox, srcIdefTextBox, srcIdefDataGridView);
        }

        /// <summary>
        /// Refills the value combo with the selected parameter's possible values for the given
        /// direction, each wrapped with its description. It also hides that direction's custom box
        /// and label; hiding the box clears its text through VisibleChanged.
        /// </summary>
        private void UpdateGatewayParameterCombo(GenericComboItem genItem, ComboBox gatewayValueCombo, TextBox customValue, GateWayParamType paramType)
        {
            PhoneSystem root = PhoneSystem.Root;
            root.GetGatewayParameters();
            gatewayValueCombo.Items.Clear();
            gatewayValueCombo.Text = string.Empty;
            GatewayParameter param = genItem.value as GatewayParameter;
            GatewayParameterValue[] paramVals = null;
            switch (paramType)
            {
                case GateWayParamType.Outbound:
                    paramVals = param.PossibleValuesAsOutbound;
                    outBoundCustomValue.Hide();
                    customVal2.Hide();
                    break;
                case GateWayParamType.Inbound:
                    paramVals = param.PossibleValuesAsInbound;
                    inboundCustomValTextBox.Hide();
                    customVal.Hide();
                    break;
                case GateWayParamType.SrcIdent:
                    paramVals = param.PossibleValuesAsSourceID;
                    srcIdefTextBox.Hide();
                    customVal1.Hide();
                    break;
            }

            foreach (GatewayParameterValue paramVal in paramVals)
                gatewayValueCombo.Items.Add(new GenericComboItem(paramVal.Description, paramVal));
        }

        /// <summary>
        /// Adds a row for the chosen parameter and value, or updates an existing row for the same
        /// parameter. An exact parameter-and-value match is refused unless the value's display text
        /// contains "Custom". For example, with a row "P | V1", choosing P with V2 rewrites that
        /// row to V2, while choosing P with V1 is refused.
        /// </summary>
        private void AddUpdateGatewayParams(ComboBox gatewayParamCombo, ComboBox gatewayParamValueCombo, TextBox customValueText, DataGridView grid)
        {
            if (gatewayParamCombo.SelectedIndex == -1)
            {
                MessageBox.Show(Language.GetTranslation("Please Select a parameter"), Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (gatewayParamValueCombo.SelectedIndex == -1)
            {
                MessageBox.Show(Language.GetTranslation("Please Select a value"), Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            GatewayParameterBinding gwpBinding;
            try
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // The match compares display texts, not objects, so two parameters with the
                    // same description count as the same one.
                    if (row.Cells[0].Value.ToString().Equals(((GenericComboItem)gatewayParamCombo.SelectedItem).displayText) &&
                        row.Cells[1].Value.ToString().Equals(((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText) &&
                        !((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText.Contains("Custom"))
                    {
                        MessageBox.Show(Language.GetTranslation("This Parameter already exist. Please choose another one"), Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
					else if (row.Cells[0].Value.ToString().Equals(((GenericComboItem)gatewayParamCombo.SelectedItem).displayText))
					{
                        // A fresh binding replaces the row's Tag. Only the first row with this
                        // parameter is updated, and the method returns right after.
                        gwpBinding = _gateway.CreateGatewayParameterBinding();
                        gwpBinding.Param = (GatewayParameter)((GenericComboItem)gatewayParamCombo.SelectedItem).value;

                        row.Cells[1].Value = ((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText;

                        // The custom column and binding text are kept only for values whose
                        // display text contains "Custom"; any other value clears them.
                        if (((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText.Contains("Custom"))
                        {
                            row.Cells[2].Value = customValueText.Text;
                            gwpBinding.Custom = customValueText.Text;
                        }
                        else
                        {
                            row.Cells[2].Value = string.Empty;
                            gwpBinding.Custom = string.Empty;
                        }
                
                        gwpBinding.Value = (GatewayParameterValue)((GenericComboItem)gatewayParamValueCombo.SelectedItem).value;
                        row.Tag = gwpBinding;
					    return;
					}
                }

                {
                    int rowIndex = grid.Rows.Add(new object[]
                		{((GenericComboItem)gatewayParamCombo.SelectedItem).displayText,
                         ((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText,
                         customValueText.Text});
                    DataGridViewRow row = grid.Rows[rowIndex];

					gwpBinding = _gateway.CreateGatewayParameterBinding();
                    gwpBinding.Param = (GatewayParameter)((GenericComboItem)gatewayParamCombo.SelectedItem).value;
                    gwpBinding.Value = (GatewayParameterValue)((GenericComboItem)gatewayParamValueCombo.SelectedItem).value;
                    gwpBinding.Custom = customValueText.Text;
                    row.Tag = gwpBinding;

					// The combo indices stored on new rows let the selection handlers restore both
					// combos directly. This depends on the combos keeping the same item order.
					row.Cells[0].Tag = gatewayParamCombo.SelectedIndex;
					row.Cells[1].Tag = gatewayParamValueCombo.SelectedIndex;
                
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds one row per stored binding, showing the parameter description, the value
        /// description and the custom text. An exception stops filling and shows a message, leaving
        /// earlier rows in place.
        /// </summary>
        private void AddBindingToGrid(DataGridView grid, GatewayParameterBinding[] gwpBindings)
        {
            try
            {
                int rowIndex;
                DataGridViewRow row;
                foreach (GatewayParameterBinding binding in gwpBindings)
                {
                    rowIndex = grid.Rows.Add(new object[]
                    {binding.Param.Description, binding.Value.Description, binding.Custom});

                    row = grid.Rows[rowIndex];
                    row.Tag = binding;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds only parameters that have at least one possible value for the given direction, then
        /// selects index 0. In LoadGateway that index is the blank string added first.
        /// </summary>
        private void AddParameterToComboBox(ComboBox combo, GatewayParameter[] gwParams, GateWayParamType paramType)
        {
            bool add = false;
            try
            {
                foreach (GatewayParameter param in gwParams)
                {
                    switch (paramType)
                    {
                        case GateWayParamType.Inbound:
                            add = param.PossibleValuesAsInbound.Length > 0;
                            break;
                        case GateWayParamType.Outbound:
                            add = param.PossibleValuesAsOutbound.Length > 0;
                            break;
                        case GateWayParamType.SrcIdent:
                            add = param.PossibleValuesAsSourceID.Length > 0;
                            break;
                    }

                    if (add)
                        combo.Items.Add(new GenericComboItem(param.Description, param));
                }

                if (combo.Items.Count > 0)
                    combo.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A value whose Name contains "Custom" (case-sensitive) shows the custom box and its
        /// label. Any other value hides them if they are visible, and hiding clears the text
        /// through VisibleChanged.
        /// </summary>
        private void inboundValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inboundValueComboBox.SelectedItem != null &&
                ((GatewayParameterValue)((GenericComboItem)inboundValueComboBox.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                inboundCustomValTextBox.Show();
                customVal.Show();
            }
            else
            {
                if (inboundCustomValTextBox.Visible)
                {
                    inboundCustomValTextBox.Hide();
                    customVal.Hide();
                }
            }
        }

        /// <summary>
        /// Same rule as the inbound value handler, for the outbound custom box and label.
        /// </summary>
        private void outboundValueCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (outboundValueCombo.SelectedItem != null &&
                ((GatewayParameterValue)((GenericComboItem)outboundValueCombo.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                outBoundCustomValue.Show();
                customVal2.Show();
            }
            else
            {
                if (outBoundCustomValue.Visible)
                {
                    outBoundCustomValue.Hide();
                    customVal2.Hide();
                }
            }

        }

        /// <summary>
        /// Same rule as the inbound value handler, for the source-identification custom box and
        /// label.
        /// </summary>
        private void srcIdefValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (srcIdefValueComboBox.SelectedItem != null &&
                ((GatewayParameterValue)((GenericComboItem)srcIdefValueComboBox.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                srcIdefTextBox.Show();
                customVal1.Show();
            }
            else
            {
                if (srcIdefTextBox.Visible)
                {
                    srcIdefTextBox.Hide();
                    customVal1.Hide();
                }
            }
        }

        private void outboundDelButton_Click(object sender, EventArgs e)
        {
            RemoveGridRow(outboundDataGridView);
        }

        private void delSrcButton_Click(object sender, EventArgs e)
        {
            RemoveGridRow(srcIdefDataGridView);
        }

        private void delInboundButton_Click(object sender, EventArgs e)
        {
            RemoveGridRow(inboundDataGridView);
        }

        /// <summary>
        /// Removes the first selected row, then selects the row that moved into its place, or else
        /// the last row. For example, removing row 3 of four rows leaves three, so row 2 gets
        /// selected. An empty grid selects nothing.
        /// </summary>
        private void RemoveGridRow(DataGridView grid)
        {
            try
            {
                if (grid.SelectedRows.Count > 0)
                {
                    int index = grid.SelectedRows[0].Index;
                    grid.Rows.Remove(grid.SelectedRows[0]);
                    if (grid.Rows.Count > index)
                        grid.Rows[index].Selected = true;
                    else if (grid.Rows.Count > 0)
                        grid.Rows[grid.Rows.Count - 1].Selected = true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + e.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the binding list from row Tags in grid order; SaveSettings stores it as the
        /// gateway's binding array.
        /// </summary>
        List<GatewayParameterBinding> SetGatwayParamBindings(DataGridView grid)
        {
            List<GatewayParameterBinding> bindings = new List<GatewayParameterBinding>();
            foreach (DataGridViewRow gwpRow in grid.Rows)
                bindings.Add((GatewayParameterBinding)gwpRow.Tag);
            return bindings;
        }

        /// <summary>
        /// Parses the text box into single DIDs and ranges separated by commas or semicolons. Every
        /// DID is checked against the list and against the others in the same input, then the whole
        /// input is added as one list entry whose value is the comma-joined DIDs. Any error stops
        /// the method with nothing added.
        /// </summary>
        private void addDidButton_Click(object sender, EventArgs e)
        {
            string didNumbers = string.Empty;
            // Input must be non-empty and at most 255 characters.
            if (didNoTextBox.Text == string.Empty || didNoTextBox.Text.Length > 255)
            {
                Utilities.SetError(didNoTextBox, label1);
                MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Collects every DID already in the list. Pair entries are split from their display
            // text, and typed entries from their comma-joined value.
            List<string> allItems = new List<string>();
            foreach (object item in didlistBox.Items)
            {
                string[] dids;
                if ((item as GenericComboItem).value is Pair<ExternalLineRule, ExternalLineRule>)
                    dids = item.ToString().Split(',');
                else
                    dids = ((GenericComboItem)item).value.ToString().Split(',');
                foreach (string did in dids)
                    allItems.Add(did);
            }
            // Semicolons are treated as commas. An empty piece, as from a trailing comma, fails
            // the numeric check below.
            var didArray = didNoTextBox.Text.Replace(";", ",").Split(',');
            foreach (string t in didArray)
            {
                if (t.Contains("-"))
                {
                    string[] didRange = t.Split('-');
                    if (didRange.Length > 1)
                    {
                        didRange[0] = didRange[0].Trim();
                        didRange[1] = didRange[1].Trim();
                        // Both range ends must agree on where the asterisk is: both at the start,
                        // both at the end, or neither.
                        if (didRange[0].StartsWith("*") != didRange[1].StartsWith("*") ||
                            didRange[0].EndsWith("*") != didRange[1].EndsWith("*"))
                        {
                            Utilities.SetError(didNoTextBox, label1);
                            MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        bool hasPadding = didRange[0].Contains("*");
                        bool paddingLeft = didRange[0].StartsWith("*");
                        didRange[0] = didRange[0].Replace("*", string.Empty).Trim();
                        didRange[1] = didRange[1].Replace("*", string.Empty).Trim();

                        long nStart = Utilities.StringToLong(didRange[0]);

                        if (!isNumberValid(didRange[0]))
                            return;
                        if (!isNumberValid(didRange[1]))
                            return;

                        // The start's length sets the zero padding. For example, "007-009" gives 7
                        // to 9 padded to "007", "008", "009".
                        int paddingLength = didRange[0].Length;
                        int nRange;
                        // A shorter end counts against the start's trailing digits. For example,
                        // "1000-05" compares 5 with "00", giving nRange 5 and DIDs 1000 to 1005;
                        // "8-12" gives 4 and DIDs 8 to 12.
                        if (didRange[0].Length >= didRange[1].Length)
                            nRange = (int)(Utilities.StringToLong(didRange[1]) - Utilities.StringToLong(didRange[0].Substring(didRange[0].Length - didRange[1].Length, didRange[1].Length)));
                        else
                            nRange = (int)(Utilities.StringToLong(didRange[1]) - Utilities.StringToLong(didRange[0]));
                        if (nRange < 0)
                        {
                            Utilities.SetError(didNoTextBox, label1);
                            MessageBox.Show(Language.GetTranslation("didrangenotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        for (int i = 0; i <= nRange; i++)
                        {
                            string did = (nStart + i).ToString();
                            did = did.PadLeft(paddingLength, '0');
                            // The asterisk goes back on the side it came from. For example,
                            // "*100-*102" yields "*100", "*101", "*102".
                            did = hasPadding ? (paddingLeft ? string.Format("*{0}", did) : string.Format("{0}*", did)) : did;
                            if (InvalidDid(did, allItems, didNumbers))
                                return;

                            // Every accepted DID ends with a comma. InvalidDid relies on that to
                            // find repeats within this input.
                            didNumbers += did + ",";
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.GetTranslation("Invalid did"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // A single DID is trimmed and checked as a range end is, asterisk aside.
                    string did = t.Trim();
                    if (!isNumberValid(did.Replace("*", string.Empty)) || InvalidDid(did, allItems, didNumbers))
                        return;

                    didNumbers += did + ",";
                }
            }

            // The number of commas equals the number of new DIDs. For example, "8,9,10," splits
            // into four parts, so newDids is 3.
            int newDids = didNumbers.Split(',').Length - 1;
            ExternalLine desExtLine = ((GenericComboItem)extLinesComboBox.SelectedItem).value as ExternalLine;
            // The list count in Tag, plus the new DIDs, plus Utilities.GetDidCount for the
            // selected line must not exceed MaxDidsPerSystem.
            if ((int)didlistBox.Tag + newDids + Utilities.GetDidCount(desExtLine) > Utilities.MaxDidsPerSystem)
            {
                Utilities.SetError(didNoTextBox, label1);
                MessageBox.Show(Language.GetTranslation("didoverflow").Replace("%%maxDidNo%%", Utilities.MaxDidsPerSystem.ToString()), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            didlistBox.Tag = (int)didlistBox.Tag + newDids;

            // A border other than black means an error mark is showing, so it is cleared.
            if (didNoTextBox.BorderColor != Color.Black)
                Utilities.ClearError(didNoTextBox, label1);

            // The trailing comma is dropped. The entry shows the raw typed text but stores the
            // expanded list.
            didNumbers = didNumbers.Remove(didNumbers.Length - 1, 1);
            didlistBox.Items.Add(new GenericComboItem(didNoTextBox.Text, didNumbers));
            didNoTextBox.Text = string.Empty;
            didlistBox.Sorted = true;
        }

        /// <summary>
        /// Uses Visual Basic's IsNumeric. On failure it marks the DID box and shows the message
        /// itself, so callers only return.
        /// </summary>
        private bool isNumberValid(string number)
        {
            if (!Microsoft.VisualBasic.Information.IsNumeric(number))
            {
                Utilities.SetError(didNoTextBox, label1);
                MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true and shows a message when the DID is already listed, already appears in this
        /// input, or has a bad asterisk. At most one '*' is allowed. A '*' that is not at the start
        /// must not be followed by a digit, even after spaces. For example, "123*" and "*123" pass,
        /// while "12*3" and "*12*" fail.
        /// </summary>
        bool InvalidDid(string did, List<string> list, string didNumbers)
        {
            if (list.Contains(did))
            {
                Utilities.SetError(didNoTextBox, label1);
                MessageBox.Show(Language.GetTranslation("didalreadyexits"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            // The current input is searched as text for the DID followed by a comma.
            if (didNumbers.Contains(did + ","))
            {
                Utilities.SetError(didNoTextBox, label1);
                MessageBox.Show(Language.GetTranslation("didexitsmulttimes"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            int index = did.IndexOf('*', 0);
            if (index != -1)
            {
                if (did.Length > index + 1 && !did.StartsWith("*"))
                    if (Char.IsDigit(did[index + 1]) || (did.Substring(index + 1).Trim().Length > 0 && Char.IsDigit(did.Substring(index + 1).Trim()[0])))
                    {
                        Utilities.SetError(didNoTextBox, label1);
                        MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return true;
                    }
                index = did.IndexOf('*', index + 1);
                if (index != -1)
                {
                    Utilities.SetError(didNoTextBox, label1);
                    MessageBox.Show(Language.GetTranslation("didnotvalid"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selected entries are copied into an array first, so removal does not change the
        /// collection being walked. Each entry lowers the DID count by the number of
        /// comma-separated DIDs in its value, or by one if there is no comma. For example, an entry
        /// "8-10" holding "8,9,10" lowers it by 3.
        /// </summary>
        private void removeDidButton_Click(object sender, EventArgs e)
        {
            if (didlistBox.SelectedItems != null)
            {
                object[] obj = new object[didlistBox.SelectedItems.Count];
                didlistBox.SelectedItems.CopyTo(obj, 0);
                int lenght = 0;
                for (int i = 0; i < obj.Length; i++)
                {
                    didlistBox.Items.Remove(obj[i]);
                    lenght += (obj[i] as GenericComboItem).value.ToString().Contains(",") ? (obj[i] as GenericComboItem).value.ToString().Split(',').Length : 1;
                }
                didlistBox.Tag = (int)didlistBox.Tag - lenght;
                didlistBox.Sorted = true;
            }
            else
                MessageBox.Show(Language.GetTranslation("Please select an item"), Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shared by both line combos. It writes the shown auth fields and DID list back into the
        /// previously shown line, including a rebuild of its DID rules in the same way as
        /// SaveSettings, then loads the newly selected line.
        /// </summary>
        private void extLinesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A change made on the DID tab is passed on to the main combo, and the nested call
                // does the work. A change on the main combo sets the DID combo, whose nested call
                // already swaps lines. The outer call then writes back and reloads the same line,
                // which leaves its values unchanged.
                if (sender == extLineComboBox1 && extLinesComboBox.SelectedIndex != extLineComboBox1.SelectedIndex)
                {
                    extLinesComboBox.SelectedIndex = extLineComboBox1.SelectedIndex;
                    return;
                }

                if (extLinesComboBox.SelectedIndex != extLineComboBox1.SelectedIndex)
                    extLineComboBox1.SelectedIndex = extLinesComboBox.SelectedIndex;

                ExternalLine extLine;
                if (lineComboIndex != -1)
                {
                    extLine = ((GenericComboItem)extLinesComboBox.Items[lineComboIndex]).value as ExternalLine;

                    extLine.AuthID = authIDTextBox.Text;
                    extLine.AuthPassword = authPassTextBox.Text;
                    extLine.SimultaneousCalls = Utilities.StringToInt(maxSimultaneousTextBox.Text);

                    List<ExternalLineRule> erList = new List<ExternalLineRule>();
                    if (didlistBox.Items.Count > 0)
                    {
                        PhoneSystem sys = PhoneSystem.Root;
                        Extension operatorExt = null;
                        // The three shared rule objects are fetched only once and then kept for
                        // later switches and for CreateDid.
                        if (_ruleCondition == null)
                        {
                            //find the rule condition to recognize if the rule is an did rule
                            _ruleCondition = sys.GetRuleConditionByType(RuleConditionType.External);
                            _allHoursRule = sys.GetRuleHourTypeByType(RuleHoursType.AllHours);
                            _ruleCallType = sys.GetRuleCallTypeByType(RuleCallTypeType.AllCalls);
                        }

                        Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                        string opName = Utilities.GetOperatorExtension();
                        Extension[] extCol = tenant.GetExtensions();

                        foreach (Extension ext in extCol)
                        {
                            if (ext.Number.Equals(opName))
                            {
                                operatorExt = ext;
                                break;
                            }
                        }

                        foreach (object elem in didlistBox.Items)
                        {
                            if ((elem as GenericComboItem).value is Pair<ExternalLineRule, ExternalLineRule>)
                            {
                                Pair<ExternalLineRule, ExternalLineRule> inboundRulePair = (elem as GenericComboItem).value as Pair<ExternalLineRule, ExternalLineRule>;
                                if (inboundRulePair.First != null)
                                    erList.Add(inboundRulePair.First);
                                if (inboundRulePair.Second != null)
                                    erList.Add(inboundRulePair.Second);
                            }
                            else
                            {
                                string[] dids = ((GenericComboItem)elem).value.ToString().Split(',');
                                foreach (string did in dids)
                                    CreateDid(extLine, erList, did, operatorExt);
                            }
                        }
                    }
                    // Non-External rules are kept after the DID rules, so removing a DID from the
                    // list drops its rule from the line object.
                    foreach (ExternalLineRule er in extLine.RoutingRules)
                    {
                        if (er.Conditions.Condition.Type != RuleConditionType.External)
                            erList.Add(er);
                    }

                    extLine.RoutingRules = erList.ToArray();
                }

                extLine = ((GenericComboItem)extLinesComboBox.SelectedItem).value as ExternalLine;
                authIDTextBox.Text = extLine.AuthID;
                authPassTextBox.Text = extLine.AuthPassword;
                maxSimultaneousTextBox.Text = extLine.SimultaneousCalls.ToString();
                didlistBox.Items.Clear();

                List<Pair<ExternalLineRule, ExternalLineRule>> inboundRules = Utilities.GetInboundRules(extLine);
                foreach (Pair<ExternalLineRule, ExternalLineRule> inboundRule in inboundRules)
                {
                    // Each pair is shown by the Data of its first rule, or of its second rule when
                    // the first is null.
                    didlistBox.Items.Add(new GenericComboItem(inboundRule.First != null ? inboundRule.First.Data : inboundRule.Second.Data, inboundRule));
                }

                lineComboIndex = extLinesComboBox.SelectedIndex;
                // The DID count restarts at the number of loaded entries, with each pair counting
                // as one.
                didlistBox.Tag = didlistBox.Items.Count;
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Remembers the key so that TextChanged can tell an Enter from other edits.
        /// </summary>
        private void extLinesComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            extLineKey = e.KeyChar;
        }

        /// <summary>
        /// Renames the selected line when Enter was pressed or the text matches no item. A number
        /// already used by any tenant line is refused. The item is removed and inserted again at
        /// the same index with the new text, and the line's ExternalNumber is changed to match.
        /// </summary>
        private void extLinesComboBox_TextChanged(object sender, EventArgs e)
        {
            if (extLineKey == 13 || !ComboItemExist(extLinesComboBox.Text))
            {
                Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                foreach (ExternalLine line in tenant.GetExternalLines())
                {
                    if (line.ExternalNumber.Equals(extLinesComboBox.Text))
                    {
                        MessageBox.Show(Language.GetTranslation("This line already exist. Please choose another one"), Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                int index = extLinesComboBox.SelectedIndex;
                GenericComboItem genItem = (GenericComboItem)extLinesComboBox.SelectedItem;
                extLinesComboBox.Items.Remove(genItem);
                genItem.displayText = extLinesComboBox.Text;
                (genItem.value as ExternalLine).ExternalNumber = extLinesComboBox.Text;
                extLinesComboBox.Items.Insert(index, genItem);
                extLineKey = '0';
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the display text of the main combo's items.
        /// </summary>
        private bool ComboItemExist(string displText)
        {
            foreach (object item in extLinesComboBox.Items)
                if (((GenericComboItem)item).displayText.Equals(displText))
                    return true;
            return false;
        }

        /// <summary>
        /// Reacts only to notices about the gateway being edited. A deletion sends the user to the
        /// default page. An update only keeps the object and does not reload the form.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (!(obj is Gateway))
                return;

            if (obj as Gateway == _gateway)
            {
                try
                {
                    if (!updated)
                    {
                        MessageBox.Show(Language.GetTranslation("The gateway was deleted by other session. Please check the other users connected to the interface"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
                    }
                    else
                        _gateway = obj as Gateway;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Creates one routing rule on the line that forwards the DID to the operator extension. It
        /// uses the shared condition, hours and call-type objects, so those must be set first. An
        /// exception shows a message and that DID gets no rule.
        /// </summary>
        private void CreateDid(ExternalLine extLine, List<ExternalLineRule> extLineRules, string didNumber, Extension operatorExt)
        {
            try
            {
                //we set the rule for the did number
                ExternalLineRule er1 = extLine.CreateRoutingRule();
                er1.Conditions.Condition = _ruleCondition;
                er1.Conditions.Hours = _allHoursRule;
                er1.Conditions.CallType = _ruleCallType;

                er1.Forward.To = DestinationType.Extension;
                er1.Forward.Internal = operatorExt;
                er1.Data = didNumber;
                extLineRules.Add(er1);
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With a link format in Tag, the page for the gateway host is opened. Otherwise the subnet
        /// dialog opens, and its OK button triggers GenerateConfigFile.
        /// </summary>
        private void genConfigButton_Click(object sender, EventArgs e)
        {
            if (genConfigButton.Tag != null)
            {
                OpenLinkNewTab(string.Format(genConfigButton.Tag.ToString(), _gateway.Host));
                return;
            }
            SubnetMask smDlg = new SubnetMask();
            smDlg.OkBtnClick += GenerateConfigFile;
            smDlg.ShowDialog();
        }

        /// <summary>
        /// Runs on the dialog's OK button, which is why the dialog is taken from the button's
        /// Parent. The generated file path must be stored in Tag before Link.Open, because the
        /// request that follows reaches ProcessRequest, which reads the path from Tag. An empty
        /// path shows an error and opens nothing.
        /// </summary>
        private void GenerateConfigFile(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is Button)
                {
                    SubnetMask smDlg = (sender as Button).Parent as SubnetMask;
                    LinkParameters lp = new LinkParameters();
                    lp.Target = "_self";
                    Tag = SOLLAVEX.Configuration.Templates.Template.ProcessConfiguration(Utilities.AppPath, _gateway, smDlg.Mask, smDlg.IP);
                    if (Tag.ToString() == string.Empty)
                    {
                        MessageBox.Show(Language.GetTranslation("An error appeared when generating the config file."), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Link.Open(new GatewayReference(this, "genConfig"), lp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unhooks itself from the dialog first, so the handler runs once per subscription. It then
        /// generates the file with the dialog's mask and IP and passes it to
        /// Utilities.SendSangomaConfFile together with the gateway host.
        /// </summary>
        private void GenerateSangomaConfigFile(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is Button)
                {
                    SubnetMask smDlg = (sender as Button).Parent as SubnetMask;

                    smDlg.OkBtnClick -= GenerateSangomaConfigFile;
                    string path = SOLLAVEX.Configuration.Templates.Template.ProcessConfiguration(Utilities.AppPath, _gateway, smDlg.Mask, smDlg.IP);
                    Utilities.SendSangomaConfFile(path, _gateway.Host);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + ex.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Streams the file whose path GenerateConfigFile left in Tag as a download. Spaces in the
        /// file name become underscores, and Expires -1 marks the response as already expired.
        /// </summary>
        void IGatewayComponent.ProcessRequest(IContext objContext, string strAction)
        {
            string path = Tag.ToString();
			objContext.HttpContext.Response.ContentType = "config file";
            string fileName = Path.GetFileName(path).Replace(" ", "_");
            objContext.HttpContext.Response.AddHeader("content-disposition", "attachment; filename=" + fileName);
			objContext.HttpContext.Response.WriteFile(path);
            objContext.HttpContext.Response.Expires = -1;
        }

        private void outboundDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The delete button is enabled exactly when a row is selected. The box is shown before
            // its text is set, because showing it fires VisibleChanged, which clears it.
            if (outboundDelButton.Enabled = outboundDataGridView.SelectedRows.Count > 0)
            {
                clearOutButton.Enabled = true;
                if (Convert.ToString(outboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    outBoundCustomValue.Show();
                    outBoundCustomValue.Text = outboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }

                // Rows added in this session have stored combo indices. Loaded or updated rows
                // fall back to matching the binding objects.
                if(outboundDataGridView.SelectedRows[0].Cells[0].Tag != null && outboundDataGridView.SelectedRows[0].Cells[1].Tag != null)
                {
                    outboundActionCombo.SelectedIndex = (int)outboundDataGridView.SelectedRows[0].Cells[0].Tag;
                    outboundValueCombo.SelectedIndex = (int)outboundDataGridView.SelectedRows[0].Cells[1].Tag;
                }
                else
                    SetComboSelectedIndex(outboundActionCombo, outboundValueCombo, outboundDataGridView.SelectedRows[0]);

                // Setting the combos can hide and show the box again, which clears it, so the
                // row's custom text is put back last.
                if (outBoundCustomValue.Visible && Convert.ToString(outboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                    outBoundCustomValue.Text = outboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
            }
        }

        /// <summary>
        /// Same steps as the outbound grid handler, for the source-identification grid and
        /// controls.
        /// </summary>
        private void srcIdefDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (delSrcButton.Enabled = srcIdefDataGridView.SelectedRows.Count > 0)
            {
                clearSrcIdButton.Enabled = true;
                if (Convert.ToString(srcIdefDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    srcIdefTextBox.Show();
                    srcIdefTextBox.Text = srcIdefDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }

                if (srcIdefDataGridView.SelectedRows[0].Cells[0].Tag != null && srcIdefDataGridView.SelectedRows[0].Cells[1].Tag != null)
                {
                    srcIdefActComboBox.SelectedIndex = (int)srcIdefDataGridView.SelectedRows[0].Cells[0].Tag;
                    srcIdefValueComboBox.SelectedIndex = (int)srcIdefDataGridView.SelectedRows[0].Cells[1].Tag;
                }
                else
                    SetComboSelectedIndex(srcIdefActComboBox, srcIdefValueComboBox, srcIdefDataGridView.SelectedRows[0]);

                // Setting the combos can hide and show the box again, which clears it, so the
                // row's custom text is put back last.
                if (srcIdefTextBox.Visible && Convert.ToString(srcIdefDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                    srcIdefTextBox.Text = srcIdefDataGridView.SelectedRows[0].Cells[2].Value.ToString();
            }
        }

        /// <summary>
        /// Same steps as the outbound grid handler, for the inbound grid and controls.
        /// </summary>
        private void inboundDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (delInboundButton.Enabled = inboundDataGridView.SelectedRows.Count > 0)
            {
                clearInbButton.Enabled = true;
                if (Convert.ToString(inboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    inboundCustomValTextBox.Show();
                    inboundCustomValTextBox.Text = inboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }

                if (inboundDataGridView.SelectedRows[0].Cells[0].Tag != null && inboundDataGridView.SelectedRows[0].Cells[1].Tag != null)
                {
                    inboundActComboBox.SelectedIndex = (int)inboundDataGridView.SelectedRows[0].Cells[0].Tag;
                    inboundValueComboBox.SelectedIndex = (int)inboundDataGridView.SelectedRows[0].Cells[1].Tag;
                }
                else
                    SetComboSelectedIndex(inboundActComboBox, inboundValueComboBox, inboundDataGridView.SelectedRows[0]);

                // Setting the combos can hide and show the box again, which clears it, so the
                // row's custom text is put back last.
                if (inboundCustomValTextBox.Visible && Convert.ToString(inboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                    inboundCustomValTextBox.Text = inboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
            }
        }

        /// <summary>
        /// Matches the parameter and value by object reference against the row's binding. The
        /// parameter is selected first because that refills the value combo, which the value match
        /// then searches. A row without a binding leaves both combos as they are.
        /// </summary>
        private void SetComboSelectedIndex(ComboBox paramCombo, ComboBox valueCombo, DataGridViewRow row)
        {
            if (row.Tag == null)
                return;

            var gwpBind = (row.Tag as GatewayParameterBinding);
            foreach(var item in paramCombo.Items)
            {
                if (item is GenericComboItem && gwpBind.Param == (item as GenericComboItem).value as GatewayParameter)
                {
                    paramCombo.SelectedItem = item;
                    break;
                }
            }

            foreach (var item in valueCombo.Items)
            {
                if (item is GenericComboItem && gwpBind.Value == (item as GenericComboItem).value as GatewayParameterValue)
                {
                    valueCombo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Shared by the three custom boxes: every show or hide empties the text.
        /// </summary>
        private void cstFieldTextBox_VisibleChanged(object sender, EventArgs e)
        {
            (sender as TextBox).Text = String.Empty;
        }

        /// <summary>
        /// Clears the grid selection and returns the action combo to the blank entry. Through its
        /// handler, that disables add and clear and empties the value list. Hiding the custom box
        /// clears its text.
        /// </summary>
        private void clearOutButton_Click(object sender, EventArgs e)
        {
            if(outboundDataGridView.SelectedRows.Count > 0)
            {
                outboundDataGridView.ClearSelection();
                outboundDataGridView.Update();
            }
            outboundActionCombo.SelectedIndex = 0;
            clearOutButton.Enabled = false;
            outBoundCustomValue.Visible = false;
        }

        /// <summary>
        /// Same reset as the outbound clear button, for the source-identification controls.
        /// </summary>
        private void clearSrcIdButton_Click(object sender, EventArgs e)
        {
            if (srcIdefDataGridView.SelectedRows.Count > 0)
            {
                srcIdefDataGridView.ClearSelection();
                srcIdefDataGridView.Update();
            }
            srcIdefActComboBox.SelectedIndex = 0;
            clearSrcIdButton.Enabled = false;
            srcIdefTextBox.Visible = false;
        }

        /// <summary>
        /// Same reset as the outbound clear button, for the inbound controls.
        /// </summary>
        private void clearInbButton_Click(object sender, EventArgs e)
        {
            if (inboundDataGridView.SelectedRows.Count > 0)
            {
                inboundDataGridView.ClearSelection();
                inboundDataGridView.Update();
            }
            inboundActComboBox.SelectedIndex = 0;
            clearInbButton.Enabled = false;
            inboundCustomValTextBox.Visible = false;
        }

		/// <summary>
		/// Chooses which PossibleValuesAs list a parameter offers and which custom box and label
		/// UpdateGatewayParameterCombo hides.
		/// </summary>
		private enum GateWayParamType
		{
			Outbound,
			Inbound,
			SrcIdent
		}

        /// <summary>
        /// Toggles between a visible password ('\0') and masked input ('*'), keeping the state in
        /// the button's Tag.
        /// </summary>
        private void showPassButton_Click(object sender, EventArgs e)
        {
            if (showPassButton.Tag == null || !(bool)showPassButton.Tag)
            {
                authPassTextBox.PasswordChar = '\0';
                showPassButton.Tag = true;
            }
            else
            {
                authPassTextBox.PasswordChar = '*';
                showPassButton.Tag = false;
            }
        }
    }
}
