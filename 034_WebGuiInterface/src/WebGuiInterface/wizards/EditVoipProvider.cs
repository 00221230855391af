/*
 * A wizard step lets the user edit a VoIP provider's gateway host and port and its outbound proxy
 * host and port. The constructor fills each text box either from the template or from the values
 * already stored in the provider data, depending on each field's status. Next checks the fields in
 * a fixed order and stops at the first failure; only when all pass does it write the boxes back
 * into the shared provider data and swap this control for AccountDetails in the parent panel. Back
 * writes the boxes back without any checks and swaps in AddVoipProvider. EditVoipPrData is a plain
 * holder of the four edited values.
 */
using System;

using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using System.Drawing;

using MsgBox = System.Windows.Forms.MessageBox;
using WL = System.Windows.Forms;

using System.ComponentModel;
using WebGuiInterface.Base_Controls;
using SOLLAVEX.Configuration;
using SOLLAVEX.Configuration.Templates;
using WebGuiInterface.wizards;

namespace WebGuiInterface.wizards
{
    /// <summary>
    /// wizard dialog for editing existing VoIP Providers
    /// </summary>
    public class EditVoipProperties : BaseControl
    {
        /// <summary>
        /// Template whose per-field status (Optional, Fixed or otherwise) decides where each box
        /// gets its starting value and whether it can be edited.
        /// </summary>
        private VoipProviderTemplate _voipProvTempl;
        /// <summary>
        /// Shared with the other wizard steps: it is handed to the next or previous step, so values
        /// written here survive navigation in either direction.
        /// </summary>
        private VoipProviderData _providerData;

        private Button nextButton;
        private Button backButton;
        private GroupBox groupBox1;
        private TextBox outboundPortTextBox;
        private Label outboundProxyLabel;
        private Label label2;
        private TextBox registProxyPortTextBox;
        private Label regProxyLabel;
        private Label outboundProxyHostLabel;
        private TextBox outboundProxyHostTextBox;
        private TextBox hostTextBox;
        private Label hostLabel;
        private PictureBox phonePictureBox;
        private Label label6;
        private Panel panel1;
        private ToolTip toolTip1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox2;
        private PictureBox HostnameIButton;

        /// <summary>
        /// Fills the four boxes by the same rule. Optional fields show the template value, which
        /// stays editable. Fixed fields show the template value, and both the box and its label are
        /// disabled, which also makes InvalidIP and InvalidPort skip them. Any other status reloads
        /// the value stored in EditVoipProvider.
        /// </summary>
        public EditVoipProperties(VoipProviderTemplate voipProvTempl, VoipProviderData voipProviderData)
        {
            InitializeComponent();

            // keep the tool tip component in the Tag property
            this.Tag = toolTip1;

            _voipProvTempl = voipProvTempl;
            _providerData = voipProviderData;

            if (voipProvTempl.ProxyHostFieldStatus == FieldStatusType.Optional)
            {
                outboundProxyHostTextBox.Text = voipProvTempl.ProxyHost;
            }
            else if (voipProvTempl.ProxyHostFieldStatus == FieldStatusType.Fixed)
            {
                outboundProxyHostTextBox.Text = voipProvTempl.ProxyHost;

                // we can't change a fixed entry
                Utilities.DisableControl(outboundProxyHostTextBox, true);
                Utilities.DisableControl(outboundProxyHostLabel, true);
            }
            else
            {
                outboundProxyHostTextBox.Text = _providerData.EditVoipProvider.OutboundProxyHost;
            }

            if (voipProvTempl.ProxyPortFieldStatus == FieldStatusType.Optional)
            {
                outboundPortTextBox.Text = voipProvTempl.ProxyPort.ToString();
            }
            else if (voipProvTempl.ProxyPortFieldStatus == FieldStatusType.Fixed)
            {
                outboundPortTextBox.Text = voipProvTempl.ProxyPort.ToString();

                // we can't change a fixed entry
                Utilities.DisableControl(outboundPortTextBox, true);
                Utilities.DisableControl(outboundProxyLabel, true);
            }
            else
            {
                outboundPortTextBox.Text = _providerData.EditVoipProvider.OutboundProxyPort.ToString();
            }

            // The template must also be a GatewayTemplate, or this cast throws.
            if (((GatewayTemplate)voipProvTempl).HostFieldStatus == FieldStatusType.Optional)
            {
                hostTextBox.Text = ((GatewayTemplate)voipProvTempl).Host;
            }
            else if (((GatewayTemplate)voipProvTempl).HostFieldStatus == FieldStatusType.Fixed)
            {
                hostTextBox.Text = ((GatewayTemplate)voipProvTempl).Host;

                Utilities.DisableControl(hostTextBox, true);
                Utilities.DisableControl(hostLabel, true);
            }
            else if (((GatewayTemplate)voipProvTempl).HostFieldStatus == FieldStatusType.Required)
            {
                hostTextBox.Text = _providerData.EditVoipProvider.GateWayHostName;
            }

            if (((GatewayTemplate)voipProvTempl).PortFieldStatus == FieldStatusType.Optional)
            {
                registProxyPortTextBox.Text = ((GatewayTemplate)voipProvTempl).Port.ToString();
            }
            else if (((GatewayTemplate)voipProvTempl).PortFieldStatus == FieldStatusType.Fixed)
            {
                registProxyPortTextBox.Text = ((GatewayTemplate)voipProvTempl).Port.ToString();

                Utilities.DisableControl(registProxyPortTextBox, true);
                Utilities.DisableControl(regProxyLabel, true);
            }
            else
            {
                registProxyPortTextBox.Text = _providerData.EditVoipProvider.GateWayPort.ToString();
            }
        }

        /// <summary>
        /// Saves the current text unchecked so the user's edits are kept when returning to the
        /// previous step.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            FillProviderData();

            AddVoipProvider addVoipProv = new AddVoipProvider(_voipProvTempl, _providerData);
            Utilities.ControlToPanel(this.Parent as Panel, addVoipProv);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            outboundProxyHostLabel.ForeColor = Color.Black;
            regProxyLabel.ForeColor = Color.Black;

            // Order of checks: gateway host, outbound proxy host, gateway port, outbound proxy
            // port. Only the first failing field is reported per click. The gateway host may not
            // be empty, while the outbound proxy host may be.
            if (this.InvalidIP(hostTextBox, hostLabel, false))
            {
                return;
            }

            if (this.InvalidIP(outboundProxyHostTextBox, outboundProxyHostLabel, true))
            {
                return;
            }

            if (this.InvalidPort(registProxyPortTextBox, regProxyLabel, "addbridge.invalidport"))
            {
                return;
            }

            if (this.InvalidPort(outboundPortTextBox, outboundProxyLabel, "addbridge.invalidport"))
            {
                return;
            }

            // Reached only after all four checks pass, so on this path both ports are known to lie
            // within 0–65535.
            FillProviderData();

            AccountDetails accountDetails;
            accountDetails = new AccountDetails(_providerData, _voipProvTempl);
            Utilities.ControlToPanel(this.Parent as Panel, accountDetails);
        }

        /// <summary>
        /// Copies all four boxes into EditVoipProvider, with the ports converted by StringToInt.
        /// The cast of the outbound port to UInt16 relies on the 0–65535 range checked on the Next
        /// path.
        /// </summary>
        private void FillProviderData()
        {
            _providerData.EditVoipProvider.GateWayHostName = hostTextBox.Text;
            _providerData.EditVoipProvider.GateWayPort = Utilities.StringToInt(registProxyPortTextBox.Text);
            _providerData.EditVoipProvider.OutboundProxyHost = outboundProxyHostTextBox.Text;
            _providerData.EditVoipProvider.OutboundProxyPort = (UInt16)Utilities.StringToInt(outboundPortTextBox.Text);
        }

        /// <summary>
        /// checks whether a specified port number is valid port number
        /// </summary>
        /// <param name="textBox">an edit box with port number</param>
        /// <param name="label">an associated label</param>
        /// <param name="mess">error message keyword</param>
        /// <returns>whether the port number entered is invalid (true) or not (false)</returns>
        private bool InvalidPort(TextBox textBox, Label label, string mess)
        {
            // is it a disabled control?
            if (textBox.Enabled == false)
            {
                return false;
            }

            // check a port number
            if (textBox.Text == string.Empty ||
                Utilities.NumericRegExp.IsMatch(textBox.Text) == false ||
                Utilities.StringToInt(textBox.Text) < 0 ||
                Utilities.StringToInt(textBox.Text) > 65535)
            {
                MessageBox.Show(Language.GetTranslation(mess),
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Marks the box and label; returning true makes nextButton_Click stop before
                // anything is saved.
                Utilities.SetError(textBox, label);

                return true;
            }

            // Clears any mark left by an earlier failed attempt on this field.
            Utilities.ClearError(textBox, label);

            return false;

        }

        /// <summary>
        /// checks whether a specified IP address is valid IP address
        /// </summary>
        /// <param name="textBox">an edit box containing IP address</param>
        /// <param name="label">an associated label</param>
        /// <param name="allowEmpty">whether an empty entry is accepted</param>
        /// <returns>whether the IP address entered is invalid (true) or not (false)</returns>
        private bool InvalidIP(TextBox textBox, Label label, bool allowEmpty)
        {
            // is it a disabled control?
            if (textBox.Enabled == false)
            {
                return false;
            }

            // check whether host IP address is valid or not
            if (allowEmpty == true && textBox.Text == string.Empty)
            {
                return false;
            }

            if (allowEmpty == false && textBox.Text == string.Empty)
            {
                // display message
                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                Utilities.SetError(textBox, label);

                return true;
            }

            // Text is accepted if it matches either DomainRegex or IPValidatorRegex, so both host
            // names and numeric addresses pass.
            if (Utilities.DomainRegex.IsMatch(textBox.Text) == false &&
                Utilities.IPValidatorRegex.IsMatch(textBox.Text) == false)
            {
                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                Utilities.SetError(textBox, label);

                return true;
            }

            Utilities.ClearError(textBox, label);

            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it here also releases the tool tip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a layout of four label/text box rows, each with a help icon, inside groupBox1.
        /// Back and Next sit in panel1, which is anchored to the top right. toolTip1 is created
        /// inside components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle1 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle2 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle3 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle4 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            Gizmox.WebGUI.Common.Resources.IconResourceHandle iconResourceHandle5 = new Gizmox.WebGUI.Common.Resources.IconResourceHandle();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.HostnameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.outboundPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.outboundProxyLabel = new Gizmox.WebGUI.Forms.Label();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.registProxyPortTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.regProxyLabel = new Gizmox.WebGUI.Forms.Label();
            this.outboundProxyHostLabel = new Gizmox.WebGUI.Forms.Label();
            this.outboundProxyHostTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.hostTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.hostLabel = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(221, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 6;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(139, 4);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 5;
            this.backButton.Text = "wizard..backbtn";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.HostnameIButton);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.outboundPortTextBox);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.outboundProxyLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.registProxyPortTextBox);
            this.groupBox1.Controls.Add(this.regProxyLabel);
            this.groupBox1.Controls.Add(this.outboundProxyHostLabel);
            this.groupBox1.Controls.Add(this.outboundProxyHostTextBox);
            this.groupBox1.Controls.Add(this.hostTextBox);
            this.groupBox1.Controls.Add(this.hostLabel);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(6, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(649, 151);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "voipprov.2screen.grp1";
            // 
            // HostnameIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.HostnameIButton.Image = iconResourceHandle1;
            this.HostnameIButton.Location = new System.Drawing.Point(457, 50);
            this.HostnameIButton.Name = "HostnameIButton";
            this.HostnameIButton.Size = new System.Drawing.Size(22, 17);
            this.HostnameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.HostnameIButton.TabIndex = 4;
            this.HostnameIButton.Text = "editvoipprov.HostnameIButton";
            // 
            // pictureBox1
            // 
            iconResourceHandle2.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle2;
            this.pictureBox1.Location = new System.Drawing.Point(457, 73);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "editvoipprov.GatewayPortIbutton";
            this.toolTip1.SetToolTip(this.pictureBox1, "editvoipprov.GatewayPortIbutton");
            // 
            // pictureBox2
            // 
            iconResourceHandle3.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle3;
            this.pictureBox2.Location = new System.Drawing.Point(457, 96);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "editvoipprov.proxyIbutton";
            this.toolTip1.SetToolTip(this.pictureBox2, "editvoipprov.proxyIbutton");
            // 
            // pictureBox3
            // 
            iconResourceHandle4.File = "help3.png";
            this.pictureBox3.Image = iconResourceHandle4;
            this.pictureBox3.Location = new System.Drawing.Point(457, 119);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "editvoipprov.proxyPortIbutton";
            this.toolTip1.SetToolTip(this.pictureBox3, "editvoipprov.proxyPortIbutton");
            // 
            // outboundPortTextBox
            // 
            this.outboundPortTextBox.Location = new System.Drawing.Point(309, 119);
            this.outboundPortTextBox.Name = "outboundPortTextBox";
            this.outboundPortTextBox.Size = new System.Drawing.Size(142, 20);
            this.outboundPortTextBox.TabIndex = 4;
            // 
            // outboundProxyLabel
            // 
            this.outboundProxyLabel.Location = new System.Drawing.Point(16, 121);
            this.outboundProxyLabel.Name = "outboundProxyLabel";
            this.outboundProxyLabel.Size = new System.Drawing.Size(287, 18);
            this.outboundProxyLabel.TabIndex = 0;
            this.outboundProxyLabel.Text = "editvoipwizz.gb1.oport";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(624, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "editvoipwizz.hlplb";
            // 
            // registProxyPortTextBox
            // 
            this.registProxyPortTextBox.Location = new System.Drawing.Point(309, 73);
            this.registProxyPortTextBox.Name = "registProxyPortTextBox";
            this.registProxyPortTextBox.Size = new System.Drawing.Size(142, 20);
            this.registProxyPortTextBox.TabIndex = 2;
            // 
            // regProxyLabel
            // 
            this.regProxyLabel.Location = new System.Drawing.Point(16, 75);
            this.regProxyLabel.Name = "regProxyLabel";
            this.regProxyLabel.Size = new System.Drawing.Size(287, 18);
            this.regProxyLabel.TabIndex = 0;
            this.regProxyLabel.Text = "editvoipwizz.gb1.regport";
            // 
            // outboundProxyHostLabel
            // 
            this.outboundProxyHostLabel.Location = new System.Drawing.Point(16, 98);
            this.outboundProxyHostLabel.Name = "outboundProxyHostLabel";
            this.outboundProxyHostLabel.Size = new System.Drawing.Size(287, 18);
            this.outboundProxyHostLabel.TabIndex = 0;
            this.outboundProxyHostLabel.Text = "editvoipwizz.gb1.ohost";
            // 
            // outboundProxyHostTextBox
            // 
            this.outboundProxyHostTextBox.Location = new System.Drawing.Point(309, 96);
            this.outboundProxyHostTextBox.Name = "outboundProxyHostTextBox";
            this.outboundProxyHostTextBox.Size = new System.Drawing.Size(142, 20);
            this.outboundProxyHostTextBox.TabIndex = 3;
            // 
            // hostTextBox
            // 
            this.hostTextBox.Location = new System.Drawing.Point(309, 50);
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Size = new System.Drawing.Size(142, 20);
            this.hostTextBox.TabIndex = 1;
            // 
            // hostLabel
            // 
            this.hostLabel.Location = new System.Drawing.Point(16, 52);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(287, 18);
            this.hostLabel.TabIndex = 0;
            this.hostLabel.Text = "editvoipwizz.gb1.reghost";
            // 
            // phonePictureBox
            // 
            iconResourceHandle5.File = "VOIP_Provider-16x16.png";
            this.phonePictureBox.Image = iconResourceHandle5;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label6.Location = new System.Drawing.Point(27, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(628, 21);
            this.label6.TabIndex = 1;
            this.label6.Text = "voipprov.2screen.title";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.nextButton);
            this.panel1.Controls.Add(this.backButton);
            this.panel1.Location = new System.Drawing.Point(361, 189);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(309, 30);
            this.panel1.TabIndex = 7;
            // 
            // EditVoipProperties
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(15, 15);
            this.Size = new System.Drawing.Size(674, 237);
            this.Text = "EditVoipProvider";
            this.ResumeLayout(false);
        }

    }
    /// <summary>
    /// Holds the edited gateway and outbound proxy values. The setters store whatever they are
    /// given without checks.
    /// </summary>
    public class EditVoipPrData
    {
        private string _providerHost;
        /// <summary>
        /// Stored as int, while the outbound proxy port uses UInt16.
        /// </summary>
        private int _providerGatePort;
        private UInt16 _providerProxyPort;
        /// <summary>
        /// Despite its name, this string holds the outbound proxy host returned by
        /// OutboundProxyHost.
        /// </summary>
        private string _providerOutboudProxyPort;

        public string GateWayHostName
        {
            get { return _providerHost; }
            set { _providerHost = value; }
        }
        public int GateWayPort
        {
            get { return _providerGatePort; }
            set { _providerGatePort = value; }
        }
        public UInt16 OutboundProxyPort
        {
            get { return _providerProxyPort; }
            set { _providerProxyPort = value; }
        }
        public string OutboundProxyHost
        {
            get { return _providerOutboudProxyPort; }
            set { _providerOutboudProxyPort = value; }
        }
    }
}
