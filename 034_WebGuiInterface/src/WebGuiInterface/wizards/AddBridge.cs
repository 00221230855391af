/*
 * Wizard page that creates a bridge gateway for one tenant in one of four modes: master, slave,
 * tunnel master or tunnel slave. It also saves the gateway's external line and two default routing
 * rules. The constructor and OnLoad fill the mode list, a free extension number, a random password
 * and the two codec lists. Choosing a mode in registrationComboBox shows that mode's group box and
 * re-stacks the capability, codec and button panels beneath it. Finish and Next both run
 * SaveSettings, which checks fields in a fixed order, stops at the first bad one, and on success
 * leaves the new line in _extLine. Tunnel modes also read and extend the tunnel INI file so each
 * tunnel gets a SIP proxy port no other listed tunnel uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.Base_Controls;
using WebGuiInterface.ItemsView;
using Label = Gizmox.WebGUI.Forms.Label;
using SOLLAVEX.Configuration;
using GenericUtilsNet;

namespace WebGuiInterface.wizards
{
    /// <summary>
    /// The bridge and tunnel wizard.
    /// </summary>
    public class AddBridge : BaseControl
    {
        /// <summary>
        /// Index into PhoneSystem.Root.GetTenants(); every tenant lookup on this page goes through
        /// it, and it is passed to BridgeView when the page finishes or is cancelled.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// External line built by SaveSettings. It stays null until a save gets past validation,
        /// and the Next button then hands it to CreateOutboundRule.
        /// </summary>
        private ExternalLine _extLine;
        /// <summary>
        /// X positions captured at construction, so each relayout moves the lower panels only
        /// vertically and keeps their horizontal place.
        /// </summary>
        private int _btnPanlelXLoc;
        private int _recRegOrigWidth;
        private int _gbXLoc;
        /// <summary>
        /// Full height of recRegGroupBox with masterTunPanel shown. Plain master mode subtracts the
        /// panel height from it, and tunnel master mode restores it.
        /// </summary>
        private int _recRegorigHeight;
        /// <summary>
        /// Password generated once per wizard. InitMaster writes it back into authPassTextBox each
        /// time a master mode is chosen, so text typed there is replaced on any switch into a
        /// master mode.
        /// </summary>
        private string _randomPassw;
        /// <summary>
        /// Placeholder texts shown in red in the slave and tunnel-slave password boxes.
        /// SaveSettings rejects them as passwords, and the GotFocus handlers clear them when the
        /// user enters the box.
        /// </summary>
        private string _bridgePassText = Language.GetTranslation("addbridg.slave.bpasswtxt");
        private string _tunnelPassText = Language.GetTranslation("addbridg.slave.tpasswtxt");

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="tenantIndex">Index of the tenant.</param>
        public AddBridge(int tenantIndex)
        {
            // InitializeComponent must run first, because the lines below read control positions
            // and sizes that it sets.
            InitializeComponent();

            Tag = toolTip1;

            // Layout values are read before any mode change moves or resizes a control, so they
            // hold the initial design layout.
            _btnPanlelXLoc = buttonsPanel.Location.X;
            _gbXLoc = bridgeCapabilities.Location.X;
            _recRegOrigWidth = recRegGroupBox.Size.Width;
            _recRegorigHeight = recRegGroupBox.Height;

            _tenantIndex = tenantIndex;

            // The first, second and fourth items carry a GatewayType value. The third carries a
            // plain string, and registrationComboBox_SelectedIndexChanged treats any value that is
            // not a GatewayType as tunnel master mode.
            registrationComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("Master Bridge (Receive Registration Requests)"),
                                                                GatewayType.Bridge_Master));
            registrationComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("Slave Bridge (Send Registration Requests)"),
                                                                GatewayType.Bridge_Slave));
            registrationComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("bridge.mastertunconn"), "bridge_master"));
            registrationComboBox.Items.Add(new GenericComboItem(Language.GetTranslation("bridge.tunconn"), GatewayType.Bridge_Slave_Tunnel));

            // The search starts at 10000 and moves up past every DN number the tenant already has.
            // For example, with 10000 and 10001 taken, the box shows 10002.
            var suggestedVirtNo = 10000;
            var dNs = PhoneSystem.Root.GetTenants()[_tenantIndex].GetDN();

            GetNextSuggestedNumber(ref suggestedVirtNo, dNs);

            virtExtNoTextBox.Text = suggestedVirtNo.ToString();

            // Selecting the first entry puts the wizard in plain master mode as its starting
            // state.
            registrationComboBox.SelectedIndex = 0;

            // An 8-character password becomes the master default. It is written to the box here
            // directly as well, because InitMaster copies _randomPassw into the box only when a
            // master mode is selected.
            _randomPassw = Utilities.GenerateRandomPassword(8);
            authPassTextBox.Text = _randomPassw;

            // ShowPassword toggles state. While Tag is still null, the first call clears
            // PasswordChar and sets Tag to true, so all three password boxes start readable and
            // the next click on their button masks them.
            ShowPassword(showPassTunnelMButton, authPassTextBox);
            ShowPassword(showPassSlaveButton, authPassRecTextBox);
            ShowPassword(showPassTunnelSButton, authPassRecTunTextBox);

            _extLine = null;
        }

        /// <summary>
        /// Runs once the control is placed. It applies free-version limits, splits the system
        /// codecs between the two lists, and disables the SRTP option when the system setting is
        /// off.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // MainForm is reached five parents up. If the hierarchy differs, mainForm is null
                // and the later member access throws into the catch below.
                var mainForm = Parent.Parent.Parent.Parent.Parent as MainForm;

                // In the free version the page stays visible but Finish, Next and Cancel are all
                // disabled, so nothing can be saved from here and the title shows why.
                if (Utilities.IsFreeVersion)
                {
                    var tmpLabel = mainForm.MainTitleLabel;
                    tmpLabel.Text = tmpLabel.Text + " - " + Language.GetTranslation("notavilablefreevers");
                    finishButton.Enabled = nextButton.Enabled = cancelButton.Enabled = false;
                }

                var ps = PhoneSystem.Root;

                // Each codec whose name contains gsm in any letter case starts in the assigned
                // list, and every other codec starts as available. A new bridge therefore has the
                // GSM codecs assigned unless the user removes them.
                foreach (Codec c in ps.GetCodecs())
                {
                    if (c.Name.ToLower().Contains("gsm")) // bridges always support GSM
                    {
                        assignedCodecsListBox.Items.Add(new GenericComboItem(c.Name, c));
                    }
                    else
                    {
                        availCodecsListBox.Items.Add(new GenericComboItem(c.Name, c));
                    }
                }

                // SRTP can be chosen per bridge only when the system parameter exists and is not
                // "0". Otherwise the checkbox and its label are disabled, and the checkbox stays
                // unchecked as InitializeComponent left it.
                var s = ps.GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                if ((s == null) || (s.Value.Equals("0")))
                {
                    //off or parameter are not found
                    Utilities.DisableControl(switchSRTPCheckBox, true);
                    Utilities.DisableControl(switchSRTPLabel, true);
                }

                mainForm.mainTreeView.SelectedNode = null;
            }
            catch (Exception exc)
            {
                // Any failure while loading is shown with the page type name and message, and the
                // page stays in whatever state it had reached.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the Click event of the nextButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void nextButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The outbound rule step opens only when SaveSettings returns true, so _extLine
                // then holds the line just saved. On false the page stays open with the failing
                // field marked.
                if (SaveSettings())
                {
                    // CreateOutboundRule receives the new line with rule type Bridge and replaces
                    // this page inside the parent panel.
                    var createOR = new CreateOutboundRule(null, _extLine, OutboundRuleType.Bridge);
                    Utilities.ControlToPanel(Parent as Panel, createOR);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the registrationComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void registrationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the tunnel master item carries a non-GatewayType value, so this branch handles
            // it and returns. The cast in the switch below is reached only for the other three
            // items.
            if (!((registrationComboBox.SelectedItem as GenericComboItem).value is GatewayType))
            {
                helpMastBridgeLabel.Text = Language.GetTranslation("add.bridge.tunmasterbridge");
                recRegGroupBox.Text = Language.GetTranslation("addbridg.bridge_master_gb");

                // The local tunnel port default comes from GetSipProxyPort, which skips ports
                // already listed in the tunnel INI file. The remote tunnel port defaults to 5090.
                locPortTunTextBox.Text = GetSipProxyPort();
                remPortTunTextBox.Text = "5090";

                SetCapabValues();
                // The panel and the full group height are restored only when plain master mode had
                // hidden the panel and shrunk the box. If the panel is already visible, the size
                // is left as it is.
                if (!masterTunPanel.Visible)
                {
                    recRegGroupBox.Size = new System.Drawing.Size(recRegGroupBox.Width, _recRegorigHeight);
                    masterTunPanel.Show();
                }

                // InitMaster stacks the lower panels under the group box's current height, so it
                // must run after the resize above.
                InitMaster();
                return;
            }

            switch ((GatewayType)((GenericComboItem)registrationComboBox.SelectedItem).value)
            {
                case GatewayType.Bridge_Master: //master in our case means receive registration requests
                    recRegGroupBox.Text = Language.GetTranslation("addbridg.bridge");
                    helpMastBridgeLabel.Text = Language.GetTranslation("add.bridge.bridge");
                    SetCapabValues();
                    masterTunPanel.Hide();
                    // Shrinks the group by exactly the hidden panel's height. With the initial
                    // sizes that is 128 - 47 = 81, and InitMaster then stacks the lower panels
                    // below the reduced box.
                    recRegGroupBox.Size = new System.Drawing.Size(recRegGroupBox.Width, _recRegorigHeight - masterTunPanel.Height);
                    InitMaster();
                    break;
                case GatewayType.Bridge_Slave: //slave means send registration requests
                    // The slave box takes the vertical place of the master box. Capabilities,
                    // codecs and buttons are then stacked in that order, each placed DistBtCtrls
                    // below the bottom edge of the one above.
                    recRegGroupBox.Hide();
                    sendRegGroupBox.Location = new System.Drawing.Point(sendRegGroupBox.Location.X,
                                                                        recRegGroupBox.Location.Y);
                    sendRegGroupBox.Show();
                    sendRegTunGroupBox.Hide();

                    bridgeCapabilities.Location = new System.Drawing.Point(_gbXLoc,
                                                                           sendRegGroupBox.Location.Y +
                                                                           sendRegGroupBox.Size.Height +
                                                                           Utilities.DistBtCtrls);
                    providerCodecs.Location = new System.Drawing.Point(_gbXLoc,
                                                                       bridgeCapabilities.Location.Y +
                                                                       bridgeCapabilities.Size.Height +
                                                                       Utilities.DistBtCtrls);
                    buttonsPanel.Location = new System.Drawing.Point(_btnPanlelXLoc,
                                                                     providerCodecs.Location.Y +
                                                                     providerCodecs.Size.Height +
                                                                     Utilities.DistBtCtrls);

                    // Red placeholder text instead of a password. authPassRecTextBox_GotFocus
                    // clears it, and SaveSettings refuses it as a password.
                    authPassRecTextBox.Text = _bridgePassText;
                    authPassRecTextBox.ForeColor = System.Drawing.Color.Red;

                    // Defaults are 60 for the registration interval and 5060 for the remote port.
                    // Choosing this mode again resets any values the user edited.
                    timeBetReg.Text = "60";
                    portForRecTextBox.Text = "5060";

                    SetCapabValues();
                    break;
                case GatewayType.Bridge_Slave_Tunnel:
                    // Same stacking as the slave case, but under the tunnel slave box, which also
                    // moves up to the master box's position.
                    recRegGroupBox.Hide();
                    sendRegGroupBox.Hide();
                    sendRegTunGroupBox.Location = new System.Drawing.Point(sendRegTunGroupBox.Location.X,
                                                                        recRegGroupBox.Location.Y);
                    sendRegTunGroupBox.Show();
                    bridgeCapabilities.Location = new System.Drawing.Point(_gbXLoc,
                                                                           sendRegTunGroupBox.Location.Y +
                                                                           sendRegTunGroupBox.Size.Height +
                                                                           Utilities.DistBtCtrls);
                    providerCodecs.Location = new System.Drawing.Point(_gbXLoc,
                                                                       bridgeCapabilities.Location.Y +
                                                                       bridgeCapabilities.Size.Height +
                                                                       Utilities.DistBtCtrls);
                    buttonsPanel.Location = new System.Drawing.Point(_btnPanlelXLoc,
                                                                     providerCodecs.Location.Y +
                                                                     providerCodecs.Size.Height +
                                                                     Utilities.DistBtCtrls);

                    authPassRecTunTextBox.Text = _tunnelPassText;
                    authPassRecTunTextBox.ForeColor = System.Drawing.Color.Red;

                    // Port defaults are 5060 for the local IP and 5090 for the remote tunnel. The
                    // local tunnel endpoint port comes from GetSipProxyPort.
                    portLocIpTextBox.Text = "5060";
                    portRemTunTextBox.Text = "5090";

                    portLocEndTextBox.Text = GetSipProxyPort();

                    // Local addresses load only the first time this mode is chosen, so an earlier
                    // pick survives mode switches. With no local IPs, localhost is offered so
                    // SaveSettings always finds a selected item.
                    if (locTunEndComboBox.Items.Count == 0)
                    {
                        locTunEndComboBox.Items.AddRange(Utilities.LocalIps);
                        if (locTunEndComboBox.Items.Count == 0)
                            locTunEndComboBox.Items.Add("localhost");
                        locTunEndComboBox.SelectedIndex = 0;
                    }
                    timeBetRegTextBox.Text = "60";

                    SetCapabValues();
                    break;
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <returns></returns>
        private bool SaveSettings()
        {
            // Checks in a fixed order and stops at the first problem: it shows a message, marks
            // the field with Utilities.SetError and returns false. General fields come first, then
            // those of the selected mode. Only after they pass are the gateway, external line and
            // routing rules created and saved. Returns true only when every step completes.
            try
            {
                // Markers left by a previous attempt on the general fields are cleared first, so
                // only fields that fail this attempt stay marked.
                Utilities.ClearError(bridgeNameTextBox, bridgeNameLabel);
                Utilities.ClearError(virtExtNoTextBox, virtExtlabel);

                virtExtlabel.ForeColor = System.Drawing.Color.Black;
                bridgeNameLabel.ForeColor = System.Drawing.Color.Black;

                var ps = PhoneSystem.Root;

                var t = ps.GetTenants()[_tenantIndex];

                // The virtual extension must be non-empty and match NumericRegExp. A comma is
                // rejected separately, even where NumericRegExp would accept it.
                if (virtExtNoTextBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(virtExtNoTextBox.Text) ||
                    virtExtNoTextBox.Text.Contains(","))
                {
                    // empty or not numeric/contains comma
                    MessageBox.Show(Language.GetTranslation("addbridge.invaidvirtext"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(virtExtNoTextBox, virtExtlabel);
                    return false;
                }

                var dns = t.GetDN();

                // The number may not equal any existing DN of this tenant. The trimmed text is
                // compared as an exact string.
                foreach (var dn in dns)
                {
                    if (dn.Number.Equals(virtExtNoTextBox.Text.Trim()))
                    {
                        MessageBox.Show(Language.GetTranslation("addbridge.duplicatevirtext"), Language.GetTranslation("BRIVOLIA Interface"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Utilities.SetError(virtExtNoTextBox, virtExtlabel);
                        return false;
                    }
                }

                if (bridgeNameTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("addbridge.emptyname"), Language.GetTranslation("BRIVOLIA Interface"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(bridgeNameTextBox, bridgeNameLabel);
                    return false;
                }

                // Names longer than Gateway.MaxFieldLengthName are rejected before any object is
                // created.
                if (bridgeNameTextBox.Text.Length > Gateway.MaxFieldLengthName)
                {
                    MessageBox.Show(Language.GetTranslation("addpstn.longname"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(bridgeNameTextBox, bridgeNameLabel);
                    return false;
                }

                var listGat = ps.GetGateways();

                // Bridge names must be unique only among bridge-type gateways returned by
                // GetGateways. A gateway of another type may share the name, and the comparison is
                // case-sensitive.
                foreach (var g in listGat)
                {
                    if (g.Type == GatewayType.Bridge_Master || g.Type == GatewayType.Bridge_Slave ||
                        g.Type == GatewayType.Bridge_Slave_Tunnel)
                    {
                        if (g.Name.Equals(bridgeNameTextBox.Text))
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.duplicatename"), Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(bridgeNameTextBox, bridgeNameLabel);
                            return false;
                        }
                    }
                }

                //create the bridge
                var bridgeType = GatewayType.Bridge_Master;
                // Tunnel master mode is recognised by the visible masterTunPanel and is saved as
                // Bridge_Master. In every other mode the selected item's GatewayType is used.
                if (!masterTunPanel.Visible)
                {
                    bridgeType = (GatewayType)((GenericComboItem)registrationComboBox.SelectedItem).value;
                }

                switch (bridgeType)
                {
                    case GatewayType.Bridge_Master:
                        // Declared outside the tunnel block because the INI writing after the
                        // gateway save needs the same path and the bridge names read here.
                        string tunIniPath = "";
                        string[] bridgesName = { };

                        //master bridge
                        if (authPassTextBox.Text == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyauthpass"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(authPassTextBox, authPassLabel);
                            return false;
                        }
                        // A red border left by an earlier failed attempt is cleared once this
                        // field passes.
                        if (authPassTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(authPassTextBox, authPassLabel);
                        }
                        if (masterTunPanel.Visible)
                        {
                            tunIniPath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);
                            var masterProxyPorts = new List<string>();
                            if (File.Exists(tunIniPath))
                            {
                                // The Bridges key in section Bridge is a space-separated list of
                                // section names. Conn1 is removed from it, and the SipProxyPort of
                                // each remaining name is collected so a new tunnel does not reuse
                                // a listed port.
                                string tunnelBridgesList = IniFiles.GetPrivateProfileSectString("Bridge",
                                       "Bridges", tunIniPath, String.Empty);
                                if (tunnelBridgesList.Contains("Conn1"))
                                    tunnelBridgesList = tunnelBridgesList.Replace("Conn1", "");
                                // Splitting on single spaces can yield empty entries, for example
                                // where Conn1 was removed, and the loop skips them.
                                bridgesName = tunnelBridgesList.Split(new char[] { ' ' });
                                foreach (var b in bridgesName)
                                {
                                    if (b != string.Empty)
                                    {
                                        masterProxyPorts.Add(IniFiles.GetPrivateProfileSectString(b, "SipProxyPort",
                                                    tunIniPath, string.Empty));
                                    }
                                }
                            }
                            // The in-use check is a plain text comparison against the collected
                            // ports, and it runs before the numeric and range checks below.
                            if (masterProxyPorts.Contains(locPortTunTextBox.Text))
                            {
                                MessageBox.Show(Language.GetTranslation("addbridge.portinuse"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Utilities.SetError(locPortTunTextBox, locPortTunLabel);
                                return false;
                            }
                            // Both tunnel ports must be numeric and within 0 to 65535; passing
                            // true turns on CheckData's range check.
                            if (!CheckData(remPortTunTextBox, remPortTunLabel, "addbridge.invalidport", true))
                            {
                                return false;
                            }
                            if (!CheckData(locPortTunTextBox, locPortTunLabel, "addbridge.invalidport", true))
                            {
                                return false;
                            }
                            if (remIpTunTextBox.Text == string.Empty)
                            {
                                Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                    Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            // The remote end is accepted if it matches either the IP pattern or
                            // the domain pattern.
                            if (!Utilities.IPValidatorRegex.IsMatch(remIpTunTextBox.Text) && !Utilities.DomainRegex.IsMatch(remIpTunTextBox.Text))
                            {
                                Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                    Language.GetTranslation("BRIVOLIA Interface"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }

                            // Clears the remote address marker only after both address checks have
                            // passed.
                            Utilities.ClearError(remIpTunTextBox, remIpTunLabel);
                        }

                        // A master bridge has no host of its own (empty Host) and requires
                        // registration from outside. Capabilities and codecs come from the shared
                        // controls, and the gateway is saved before the line that refers to it is
                        // created.
                        var gatMaster = ps.CreateGateway();

                        gatMaster.Name = bridgeNameTextBox.Text;

                        gatMaster.Type = bridgeType;

                        gatMaster.Host = string.Empty;

                        gatMaster.RequireRegistrationFor = RequireRegistrationForType.External;

                        SetGatewayCapab(gatMaster);

                        gatMaster.EnableSRTP = switchSRTPCheckBox.Checked;
                        gatMaster.Save();

                        // The external line belongs to the tenant. It uses the virtual extension
                        // for both its number and its auth ID, with the master password from this
                        // page.
                        _extLine = t.CreateExternalLine(gatMaster);

                        _extLine.Number = virtExtNoTextBox.Text; // the same username is required for register
                        _extLine.AuthID = virtExtNoTextBox.Text; // and the caller id.
                        _extLine.AuthPassword = authPassTextBox.Text;
                        _extLine.Gateway = gatMaster;

                        if (masterTunPanel.Visible)
                        {
                            // Tunnel settings are written only when the INI file already exists.
                            // Each bridge gets a section named after its extension number, holding
                            // name, tunnel address and port, password, SIP proxy port and ID.
                            if (File.Exists(tunIniPath))
                            {
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "Name", gatMaster.Name, tunIniPath);
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "TunnelAddr", remIpTunTextBox.Text, tunIniPath);
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "TunnelPort", remPortTunTextBox.Text, tunIniPath);
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "Password", _extLine.AuthPassword, tunIniPath);
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "SipProxyPort", locPortTunTextBox.Text, tunIniPath);
                                IniFiles.WritePrivateProfileStr(_extLine.Number, "ID", _extLine.AuthID, tunIniPath);

                                // Rebuilds the Bridges list from the names read earlier and
                                // appends the new extension. Example: a stored list "Conn1 10000"
                                // becomes " 10000" after the removal, splits into an empty entry
                                // and 10000, and is written back as "10000 10001" for extension
                                // 10001.
                                var bridgeList = string.Empty;
                                foreach (var b in bridgesName)
                                {
                                    if (b != string.Empty)
                                    {
                                        bridgeList = bridgeList + b + " ";
                                    }
                                }
                                bridgeList += _extLine.Number;
                                IniFiles.WritePrivateProfileStr("Bridge", "Bridges", bridgeList, tunIniPath);
                            }

                            // The user's Yes or No answer to the restart question is passed to
                            // Utilities.RestartTunnel. In tunnel master mode the prompt appears
                            // even when no INI file was found.
                            MessageBox.Show(Language.GetTranslation("The brivolia tunnel service needs to be restarted for the settings to come into effect. Do you want to restart now?"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, Utilities.RestartTunnel);
                        }

                        break;
                    case GatewayType.Bridge_Slave:

                        //slave bridge
                        if (authPassRecTextBox.Text == string.Empty || authPassRecTextBox.Text == _bridgePassText)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyauthpass"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(authPassRecTextBox, authPassRecLabel);
                            return false;
                        }
                        if (authPassRecTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(authPassRecTextBox, authPassRecLabel);
                        }
                        // The remote host is required and must match the IP or domain pattern. Its
                        // error marker is paired with remendTunLabel.
                        if (ip3cxTextBox.Text == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(ip3cxTextBox, remendTunLabel);
                            return false;
                        }
                        if (!Utilities.IPValidatorRegex.IsMatch(ip3cxTextBox.Text) && !Utilities.DomainRegex.IsMatch(ip3cxTextBox.Text))
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(ip3cxTextBox, remendTunLabel);
                            return false;
                        }
                        if (ip3cxTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(ip3cxTextBox, remendTunLabel);
                        }
                        // The remote port is range-checked. The registration interval only has to
                        // be numeric, since no flag is passed.
                        if (!CheckData(portForRecTextBox, remEndportLabel, "addbridge.invalidport", true))
                        {
                            return false;
                        }

                        if (!CheckData(timeBetReg, slaveTimeLabel, "addbridge.invalidtime"))
                        {
                            return false;
                        }

                        // Slave bridges are created as VoIP providers with Host, Port and
                        // TimeBetweenReg from the slave box. StringToInt receives text that has
                        // already passed the numeric checks.
                        var gatSlave = ps.CreateVoipProvider();

                        gatSlave.Name = bridgeNameTextBox.Text;

                        gatSlave.Type = bridgeType;

                        gatSlave.Host = ip3cxTextBox.Text;

                        gatSlave.Port = Utilities.StringToInt(portForRecTextBox.Text);
                        gatSlave.TimeBetweenReg = Utilities.StringToInt(timeBetReg.Text);

                        gatSlave.RequireRegistrationFor = RequireRegistrationForType.External;

                        gatSlave.EnableSRTP = switchSRTPCheckBox.Checked;

                        SetGatewayCapab(gatSlave);

                        gatSlave.Save();

                        // The line setup matches the master case, except that the password comes
                        // from the slave box.
                        _extLine = t.CreateExternalLine(gatSlave);

                        _extLine.Number = virtExtNoTextBox.Text; // the same username is required for register
                        _extLine.AuthID = virtExtNoTextBox.Text; // and the caller id.
                        _extLine.AuthPassword = authPassRecTextBox.Text;
                        _extLine.Gateway = gatSlave;
                        break;
                    case GatewayType.Bridge_Slave_Tunnel:
                        //bridge tunnel slave
                        var tunPath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);

                        var exProxyPorts = new List<string>();
                        string[] br = { };

                        if (File.Exists(tunPath))
                        {
                            string tunnelBridgesList = IniFiles.GetPrivateProfileSectString("Bridge",
                                   "Bridges", tunPath, String.Empty);

                            if (tunnelBridgesList.Contains("Conn1"))
                                tunnelBridgesList = tunnelBridgesList.Replace("Conn1", "");

                            br = tunnelBridgesList.Split(new char[] { ' ' });

                            foreach (var b in br)
                            {
                                if (b != string.Empty)
                                {
                                    exProxyPorts.Add(IniFiles.GetPrivateProfileSectString(b, "SipProxyPort",
                                                tunPath, string.Empty));
                                }
                            }
                        }

                        // The local tunnel endpoint port must not be one already listed in the INI
                        // file. This check runs before the numeric and range checks further down.
                        if (exProxyPorts.Contains(portLocEndTextBox.Text))
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.portinuse"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(portLocEndTextBox, portLocEndLabel);
                            return false;
                        }
                        if (portLocEndTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(portLocEndTextBox, portLocEndLabel);
                        }

                        // The tunnel password must be non-empty and must not be the red
                        // placeholder text.
                        if (authPassRecTunTextBox.Text == string.Empty || authPassRecTunTextBox.Text == _tunnelPassText)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyauthpass"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(authPassRecTunTextBox, authPassRecTunLabel);
                            return false;
                        }
                        if (authPassRecTunTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(authPassRecTunTextBox, authPassRecTunLabel);
                        }

                        // All three ports must be numeric and within 0 to 65535; the registration
                        // interval need only be numeric.
                        if (!CheckData(portLocIpTextBox, portLocIpLabel, "addbridge.invalidport", true))
                        {
                            return false;
                        }
                        if (!CheckData(portRemTunTextBox, portRemTunLabel, "addbridge.invalidport", true))
                        {
                            return false;
                        }
                        if (!CheckData(portLocEndTextBox, portLocEndLabel, "addbridge.invalidport", true))
                        {
                            return false;
                        }
                        if (!CheckData(timeBetRegTextBox, timeBetRegLabel, "addbridge.invalidtime"))
                        {
                            return false;
                        }

                        // The local IP must be non-empty and must look like a domain or an IP
                        // address; the remote tunnel address below gets the same two checks.
                        if (locIpRecTunTextBox.Text == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(locIpRecTunTextBox, locIpRecTunLabel);
                            return false;
                        }
                        if (!Utilities.DomainRegex.IsMatch(locIpRecTunTextBox.Text) && !Utilities.IPValidatorRegex.IsMatch(locIpRecTunTextBox.Text))
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(locIpRecTunTextBox, locIpRecTunLabel);
                            return false;
                        }
                        if (locIpRecTunTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(locIpRecTunTextBox, locIpRecTunLabel);
                        }

                        if (remIpRecTunTextBox.Text == string.Empty)
                        {
                            Utilities.SetError(remIpRecTunTextBox, remIpRecTunLabel);
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        if (!Utilities.IPValidatorRegex.IsMatch(remIpRecTunTextBox.Text) && !Utilities.DomainRegex.IsMatch(remIpRecTunTextBox.Text))
                        {
                            Utilities.SetError(remIpRecTunTextBox, remIpRecTunLabel);
                            MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                Language.GetTranslation("BRIVOLIA Interface"),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        if (remIpRecTunTextBox.BorderColor == System.Drawing.Color.Red)
                        {
                            Utilities.ClearError(remIpRecTunTextBox, remIpRecTunLabel);
                        }

                        // The tunnel slave is stored as a VoIP provider. Host and Port hold the
                        // local IP and port, StunServerHost and StunServerPort hold the chosen
                        // local tunnel endpoint and its port, and ProxyHost holds the remote
                        // tunnel address.
                        var gatTunSla = ps.CreateVoipProvider();

                        gatTunSla.Name = bridgeNameTextBox.Text;

                        gatTunSla.Type = bridgeType;
                        gatTunSla.TimeBetweenReg = Utilities.StringToInt(timeBetRegTextBox.Text);

                        gatTunSla.Host = locIpRecTunTextBox.Text;

                        gatTunSla.Port = Utilities.StringToInt(portLocIpTextBox.Text);

                        gatTunSla.StunServerHost = locTunEndComboBox.SelectedItem.ToString();

                        // The UInt16 cast cannot lose a value here, because CheckData has already
                        // limited this port to 0..65535.
                        gatTunSla.StunServerPort = (UInt16)Utilities.StringToInt(portLocEndTextBox.Text);

                        gatTunSla.ProxyHost = remIpRecTunTextBox.Text;

                        gatTunSla.RequireRegistrationFor = RequireRegistrationForType.External;

                        gatTunSla.EnableSRTP = switchSRTPCheckBox.Checked;

                        SetGatewayCapab(gatTunSla);
                        gatTunSla.Save();

                        _extLine = t.CreateExternalLine(gatTunSla);

                        _extLine.Number = virtExtNoTextBox.Text; // the same username is required for register
                        _extLine.AuthID = virtExtNoTextBox.Text; // and the caller id.
                        _extLine.AuthPassword = authPassRecTunTextBox.Text;
                        _extLine.Gateway = gatTunSla;

                        // Same INI section layout as tunnel master. The remote tunnel address and
                        // port come from this box, and portLocEndTextBox becomes SipProxyPort.
                        if (File.Exists(tunPath))
                        {
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "Name", gatTunSla.Name, tunPath);
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "TunnelAddr", remIpRecTunTextBox.Text, tunPath);
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "TunnelPort", portRemTunTextBox.Text, tunPath);
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "Password", _extLine.AuthPassword, tunPath);
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "SipProxyPort", portLocEndTextBox.Text, tunPath);
                            IniFiles.WritePrivateProfileStr(_extLine.Number, "ID", _extLine.AuthID, tunPath);

                            var bridge = string.Empty;
                            foreach (var b in br)
                            {
                                if (b != string.Empty)
                                {
                                    bridge = bridge + b + " ";
                                }
                            }
                            bridge += _extLine.Number;
                            IniFiles.WritePrivateProfileStr("Bridge", "Bridges", bridge, tunPath);
                        }
                        // restart tunnel
                        MessageBox.Show(Language.GetTranslation("The brivolia tunnel service needs to be restarted for the settings to come into effect. Do you want to restart now?"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, Utilities.RestartTunnel);

                        break;
                }

                //save the routing rules
                var exRules = new ExternalLineRule[2];
                // Both default rules use the operator condition and all call types. Rule 0 covers
                // the Always hours type and rule 1 the Never hours type, and both forward to an
                // internal destination.
                var rcOperator = ps.GetRuleConditionByType(RuleConditionType.Operator);
                var alwaysHours = ps.GetRuleHourTypeByType(RuleHoursType.Always);
                var neverHours = ps.GetRuleHourTypeByType(RuleHoursType.Never);
                var allCalls = ps.GetRuleCallTypeByType(RuleCallTypeType.AllCalls);
                // every rule set requires 2 rules - one for always hours and one for never hours
                exRules[0] = _extLine.CreateRoutingRule();
                exRules[1] = _extLine.CreateRoutingRule();
                exRules[0].Conditions.Condition = rcOperator;
                exRules[1].Conditions.Condition = rcOperator;
                exRules[0].Conditions.Hours = alwaysHours;
                exRules[1].Conditions.Hours = neverHours;
                exRules[0].Conditions.CallType = allCalls;
                exRules[1].Conditions.CallType = allCalls;
                //the destination is fixed - the operator
                exRules[0].Forward.To = DestinationType.Internal;
                exRules[1].Forward.To = DestinationType.Internal;

                // The operator extension number is looked up among the tenant's extensions, and
                // the first match becomes the target of both rules. If none matches,
                // Forward.Internal keeps whatever CreateRoutingRule gave it.
                var operatorExt = Utilities.GetOperatorExtension();

                var extList = t.GetExtensions();
                foreach (var ex in extList)
                {
                    if (ex.Number.Equals(operatorExt))
                    {
                        exRules[0].Forward.Internal = ex;
                        exRules[1].Forward.Internal = ex;
                        break;
                    }
                }

                // _extLine, filled by whichever case ran, is saved once here with its answer delay
                // and both rules.
                _extLine.AnswerAfter = 600;
                _extLine.RoutingRules = exRules;
                _extLine.Save();
            }
            catch (Exception exc)
            {
                // Any exception from the phone system or the INI calls is shown and turned into a
                // false result, so the caller stays on this page.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message,
                    Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recursively increments suggNo until no DN of the tenant has that number, leaving the
        /// result in suggNo. With DNs 10000, 10001 and 10003, a start of 10000 ends at 10002.
        /// </summary>
        private void GetNextSuggestedNumber(ref int suggNo, DN[] dns)
        {
            bool noFound = true;
            foreach (DN dn in dns)
            {
                if (dn.Number == suggNo.ToString())
                {
                    noFound = false;
                    break;
                }
            }
            if (!noFound)
            {
                suggNo++;
                GetNextSuggestedNumber(ref suggNo, dns);
            }
        }

        /// <summary>
        /// Handles the Click event of the FinishButton.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void finishButton_Click(object sender, EventArgs e)
        {
            // The tenant's bridge list is shown only after a successful save. A failed save keeps
            // the wizard open with the error marked.
            if (SaveSettings())
            {
                var bView = new BridgeView(_tenantIndex);
                Utilities.ControlToPanel(Parent as Panel, bView);
            }
        }

        /// <summary>
        /// If clicked the panel is switched to Summary panel
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel leaves without saving anything and returns to the bridge list of the same
            // tenant.
            var bView = new BridgeView(_tenantIndex);
            Utilities.ControlToPanel(Parent as Panel, bView);
        }

        /// <summary>
        /// Checks the data.
        /// </summary>
        /// <param name="textBox">The text box.</param>
        /// <param name="label">The label.</param>
        /// <param name="mess">The mess.</param>
        /// <param name="portCheck">if set to <c>true</c> [port check].</param>
        /// <returns></returns>
        private bool CheckData(TextBox textBox, Gizmox.WebGUI.Forms.Label label, string mess, params bool[] portCheck)
        {
            // Fails when the text is empty or does not match NumericRegExp. If any portCheck value
            // is passed, it also fails when the number is below 0 or above 65535. Only the count
            // of portCheck values matters, so passing false also enables the range check. Example:
            // "70000" passes with no flag but fails with one.
            if (textBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(textBox.Text) ||
                (portCheck.Length > 0 && (Utilities.StringToInt(textBox.Text) < 0 || Utilities.StringToInt(textBox.Text) > 65535)))
            {
                MessageBox.Show(Language.GetTranslation(mess), Language.GetTranslation("BRIVOLIA Interface"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return false;
            }

            // On success a red border from an earlier failed attempt is cleared, so each call
            // leaves the field's marker matching its current value.
            if (textBox.BorderColor == System.Drawing.Color.Red)
            {
                Utilities.ClearError(textBox, label);
            }
            return true;
        }

        /// <summary>
        /// Returns the suggested SIP proxy port for a new tunnel as text. The start is 5080, or
        /// 5020 + 1000 * n when InstanceID is tenant0 to tenant10 in any letter case, so tenant3
        /// gives 8020. When the tunnel INI file exists, GetNextProxyPort then moves the start past
        /// every SipProxyPort listed there.
        /// </summary>
        string GetSipProxyPort()
        {
            int proxPort = 5080;
            string tenant = GenericUtilsNet.GlobalProperties.InstanceID;
            // A null or empty InstanceID, or any name outside tenant0..tenant10, keeps the 5080
            // start.
            if (tenant != null && tenant != string.Empty)
            {
                switch (tenant.ToLower())
                {
                    case "tenant0":
                        proxPort = 5020;
                        break;
                    case "tenant1":
                        proxPort = 6020;
                        break;
                    case "tenant2":
                        proxPort = 7020;
                        break;
                    case "tenant3":
                        proxPort = 8020;
                        break;
                    case "tenant4":
                        proxPort = 9020;
                        break;
                    case "tenant5":
                        proxPort = 10020;
                        break;
                    case "tenant6":
                        proxPort = 11020;
                        break;
                    case "tenant7":
                        proxPort = 12020;
                        break;
                    case "tenant8":
                        proxPort = 13020;
                        break;
                    case "tenant9":
                        proxPort = 14020;
                        break;
                    case "tenant10":
                        proxPort = 15020;
                        break;
                }
            }

            var tunPath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);

            if (File.Exists(tunPath))
            {
                // Every non-empty name in the Bridges list is read as a section and its
                // SipProxyPort collected, taking the list exactly as it stands in the file.
                string tunnelBridgesList = IniFiles.GetPrivateProfileSectString("Bridge", "Bridges", tunPath, String.Empty);
                string[] br = tunnelBridgesList.Split(new char[] { ' ' });

                var exProxyPorts = new List<string>();
                foreach (var b in br)
                {
                    if (b != string.Empty)
                    {
                        exProxyPorts.Add(IniFiles.GetPrivateProfileSectString(b, "SipProxyPort", tunPath, string.Empty));
                    }
                }

                // ListenIP from the same section is trimmed and passed along with the collected
                // ports.
                string localip = IniFiles.GetPrivateProfileSectString("Bridge", "ListenIP", Path.Combine(Utilities.AppPath, Utilities.TunnelIni), "");
                GetNextProxyPort(ref proxPort, exProxyPorts, localip.Trim());
            }

            return proxPort.ToString();
        }

        /// <summary>
        /// Tries a TCP connection to ip:port and turns the outcome into a flag. Text that does not
        /// parse as an IP address returns false without a connection attempt.
        /// </summary>
        bool PortIsInUse(string ip, int port)
        {
            try
            {
                IPAddress address = null;
                IPAddress.TryParse(ip, out address);
                if (null == address)
                    return false;

                Socket d = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                d.Connect(address, port);
                if (!d.Connected)
                    return true;
                d.Close();
                return false;
            }
            catch (SocketException sex)
            {
                // 10061 is the Winsock connection-refused error, meaning nothing accepted the
                // connection, and it returns false; any other socket error returns true.
                if (sex.ErrorCode == 10061)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Advances proxyPort by one while its text appears in exProxyPorts, recursing until it
        /// finds an unlisted value. Example: with 5020 and 5021 listed, 5020 becomes 5022. At 65535
        /// it wraps to 5080 and then increments, so the next candidate is 5081.
        /// </summary>
        void GetNextProxyPort(ref int proxyPort, List<string> exProxyPorts, string localIp)
        {
            if (exProxyPorts.Contains(proxyPort.ToString()))
            {
                if (proxyPort == 65535)
                {
                    proxyPort = 5080;
                }
                proxyPort++;
                GetNextProxyPort(ref proxyPort, exProxyPorts, localIp);
            }
        }

        /// <summary>
        /// Shared layout for both master modes. It shows only the receive-registration box, stacks
        /// capabilities, codecs and buttons under that box's current height, and restores the
        /// generated password. Because it reads recRegGroupBox's size, callers resize the box
        /// before calling it.
        /// </summary>
        private void InitMaster()
        {
            recRegGroupBox.Show();
            sendRegGroupBox.Hide();
            sendRegTunGroupBox.Hide();

            bridgeCapabilities.Location = new System.Drawing.Point(_gbXLoc, recRegGroupBox.Location.Y +
                                                                            recRegGroupBox.Size.Height + Utilities.DistBtCtrls);
            providerCodecs.Location = new System.Drawing.Point(_gbXLoc, bridgeCapabilities.Location.Y +
                                                                           bridgeCapabilities.Size.Height +
                                                                           Utilities.DistBtCtrls);
            buttonsPanel.Location = new System.Drawing.Point(_btnPanlelXLoc, providerCodecs.Location.Y +
                                                                             providerCodecs.Size.Height + Utilities.DistBtCtrls);

            authPassTextBox.Text = _randomPassw;
        }

        /// <summary>
        /// Moves the selected assigned codec one place up by removing and reinserting it. The order
        /// of assignedCodecsListBox is the order SetGatewayCapab stores in the gateway.
        /// </summary>
        private void upCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (assignedCodecsListBox.SelectedItem == null)
                    return;

                if (assignedCodecsListBox.SelectedIndex > 0) // only when not already at top
                {
                    int index = assignedCodecsListBox.SelectedIndex; // get selectedIndex
                    object s = assignedCodecsListBox.SelectedItem; // store the item
                    assignedCodecsListBox.Items.RemoveAt(index); // remove it from the list
                    assignedCodecsListBox.Items.Insert(index - 1, s); // insert one lower down ie higher up the list
                    assignedCodecsListBox.SelectedIndex = index - 1; // show the selected item at its new position
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message,
                 Language.GetTranslation("BRIVOLIA Interface"),
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of the up button; nothing moves when the selection is already last.
        /// </summary>
        private void downCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (assignedCodecsListBox.SelectedItem == null)
                    return;

                if (assignedCodecsListBox.SelectedIndex < assignedCodecsListBox.Items.Count - 1)// only when not already at bottom
                {
                    int index = assignedCodecsListBox.SelectedIndex; // get selectedIndex
                    object s = assignedCodecsListBox.SelectedItem; // store the item
                    assignedCodecsListBox.Items.RemoveAt(index); // remove it from the list
                    assignedCodecsListBox.Items.Insert(index + 1, s); // insert one further down the list
                    assignedCodecsListBox.SelectedIndex = index + 1; // show the selected item at its new position
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message,
                 Language.GetTranslation("BRIVOLIA Interface"),
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the selected available codecs into the assigned list. The free-version G729 block
        /// and the duplicate check test only SelectedItem, the first selected entry. Afterwards the
        /// selection stays at the same index, or on the new last item, so repeated clicks keep
        /// adding.
        /// </summary>
        private void addCodecButton_Click(object sender, EventArgs e)
        {
            if (availCodecsListBox.SelectedIndex == -1)
                return;

            if (Utilities.IsFreeVersion && (availCodecsListBox.SelectedItem as GenericComboItem).displayText.ToLower().Equals("g729"))
            {
                MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            foreach (object i in assignedCodecsListBox.Items)
            {
                if (i.ToString().Equals(availCodecsListBox.SelectedItem.ToString()))
                {
                    MessageBox.Show(Language.GetTranslation("This codec already exist"), Language.GetTranslation("BRIVOLIA Interface"),
                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            int index = availCodecsListBox.SelectedIndex;
            // Selected items are copied to an array first, because removing items from the list
            // changes SelectedItems while it would be enumerated.
            object[] tempSelectedItems = new object[availCodecsListBox.SelectedItems.Count];
            availCodecsListBox.SelectedItems.CopyTo(tempSelectedItems, 0);

            foreach (object i in tempSelectedItems)
            {
                assignedCodecsListBox.Items.Add(i);
                availCodecsListBox.Items.Remove(i);
            }
            if (availCodecsListBox.Items.Count > index)
            {
                availCodecsListBox.SelectedIndex = index; // show the item in the same position as the one that was removed so the user can carry on clicking add
            }
            else
            {
                availCodecsListBox.SelectedIndex = availCodecsListBox.Items.Count - 1;//the last one was removed
            }

        }

        /// <summary>
        /// Moves the selected assigned codecs back to the end of the available list and keeps the
        /// selection at the same index or on the new last item. Once every codec is removed,
        /// SelectedIndex becomes -1 and SetGatewayCapab would store an empty codec array.
        /// </summary>
        private void removeCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (assignedCodecsListBox.SelectedIndex == -1)
                    return;

                int index = assignedCodecsListBox.SelectedIndex;

                object[] tempSelectedItems = new object[assignedCodecsListBox.SelectedItems.Count];
                assignedCodecsListBox.SelectedItems.CopyTo(tempSelectedItems, 0);

                foreach (object i in tempSelectedItems)
                {
                    availCodecsListBox.Items.Add(i);
                    assignedCodecsListBox.Items.Remove(i);
                }

                if (assignedCodecsListBox.Items.Count > index)
                {
                    assignedCodecsListBox.SelectedIndex = index;
                }
                else
                {
                    assignedCodecsListBox.SelectedIndex = assignedCodecsListBox.Items.Count - 1;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + exc.Message + "   " + exc.StackTrace,
                   Language.GetTranslation("BRIVOLIA Interface"),
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the three capability checkboxes and the assigned codecs, in list order, onto the
        /// gateway. Each assigned item's value is the Codec object stored in OnLoad. Every save
        /// path calls this before gateway.Save.
        /// </summary>
        private void SetGatewayCapab(Gateway gateway)
        {
            gateway.SupportReinvite = reinviteCheckBox.Checked;
            gateway.SupportReplaces = replaceCheckBox.Checked;
            gateway.DeliverAudio = pbxDeliveryAudioCheckBox.Checked;

            var tmpCodecs = new List<Codec>();
            foreach (object i in assignedCodecsListBox.Items)
            {
                // Each assigned item is a GenericComboItem wrapping a Codec, as placed there by
                // OnLoad and moved by the add and remove buttons.
                tmpCodecs.Add((i as GenericComboItem).value as Codec);
            }

            gateway.Codecs = tmpCodecs.ToArray();
        }

        /// <summary>
        /// Clears the reinvite, replaces and deliver-audio options on every mode change. The SRTP
        /// checkbox keeps its state.
        /// </summary>
        private void SetCapabValues()
        {
            reinviteCheckBox.Checked = false;
            replaceCheckBox.Checked = false;
            pbxDeliveryAudioCheckBox.Checked = false;
        }

        /// <summary>
        /// One handler for all three show-password buttons; the sender decides which password box
        /// is toggled.
        /// </summary>
        private void showPassButton_Click(object sender, EventArgs e)
        {
            if ((sender as Gizmox.WebGUI.Forms.Button) == showPassTunnelMButton)
            {
                ShowPassword(showPassTunnelMButton, authPassTextBox);
            }
            else if ((sender as Gizmox.WebGUI.Forms.Button) == showPassSlaveButton)
            {
                ShowPassword(showPassSlaveButton, authPassRecTextBox);
            }
            else if ((sender as Gizmox.WebGUI.Forms.Button) == showPassTunnelSButton)
            {
                ShowPassword(showPassTunnelSButton, authPassRecTunTextBox);
            }
        }

        /// <summary>
        /// Tag records the visible state. Null or false means masked, so the call unmasks by
        /// setting PasswordChar to the null character and stores true. True means visible, so the
        /// call masks with '*' and stores false.
        /// </summary>
        public void ShowPassword(Gizmox.WebGUI.Forms.Button btn, Gizmox.WebGUI.Forms.TextBox passwTxtBox)
        {
            if (btn.Tag == null || !((bool)btn.Tag))
            {
                passwTxtBox.PasswordChar = '\x0';
                btn.Tag = true;
            }
            else
            {
                passwTxtBox.PasswordChar = '*';
                btn.Tag = false;
            }
        }

        /// <summary>
        /// Focusing the slave password box removes the placeholder text if it is still there, and
        /// switches to black text for the user's input.
        /// </summary>
        private void authPassRecTextBox_GotFocus(object sender, EventArgs e)
        {
            if (authPassRecTextBox.Text == _bridgePassText)
                authPassRecTextBox.Text = string.Empty;
            authPassRecTextBox.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Same as the slave handler, for the tunnel slave password box and its own placeholder
        /// text.
        /// </summary>
        private void authPassRecTunTextBox_GotFocus(object sender, EventArgs e)
        {
            if (authPassRecTunTextBox.Text == _tunnelPassText)
                authPassRecTunTextBox.Text = string.Empty;
            authPassRecTunTextBox.ForeColor = System.Drawing.Color.Black;
        }

        #region desinger

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns toolTip1, only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, initial positions and sizes, and attaches this class's
        /// SelectedIndexChanged, Click and GotFocus handlers. The mode handlers depend on sizes set
        /// here: recRegGroupBox is 128 high and masterTunPanel 47, and the lower panels are later
        /// moved from these positions to stack under the visible mode box.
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
            this.groupBox1 = new Gizmox.WebGUI.Forms.GroupBox();
            this.label18 = new Gizmox.WebGUI.Forms.Label();
            this.BridgeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.virtExtlabel = new Gizmox.WebGUI.Forms.Label();
            this.virtExtNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.bridgeNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.bridgeNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.groupBox2 = new Gizmox.WebGUI.Forms.GroupBox();
            this.label19 = new Gizmox.WebGUI.Forms.Label();
            this.BridgeTypeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.registrationComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.recRegGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassTunnelMButton = new Gizmox.WebGUI.Forms.Button();
            this.masterTunPanel = new Gizmox.WebGUI.Forms.Panel();
            this.locPortTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.locPortTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.remIpTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remIpTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.remPortTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remPortTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.AuthPassIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.helpMastBridgeLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.sendRegGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassSlaveButton = new Gizmox.WebGUI.Forms.Button();
            this.Port1IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.TimeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AuthPass2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RemoteEndIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.helpSlaveBridgeLabel = new Gizmox.WebGUI.Forms.Label();
            this.timeBetReg = new Gizmox.WebGUI.Forms.TextBox();
            this.slaveTimeLabel = new Gizmox.WebGUI.Forms.Label();
            this.remEndportLabel = new Gizmox.WebGUI.Forms.Label();
            this.portForRecTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remendTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.ip3cxTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.authPassRecLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassRecTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.sendRegTunGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.showPassTunnelSButton = new Gizmox.WebGUI.Forms.Button();
            this.locTunEndComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.TimeReg = new Gizmox.WebGUI.Forms.PictureBox();
            this.AuthPass3IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LocalTunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RemoteTunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LocalIPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Port4IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Port3IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.bridgeMasterTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.Port2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.timeBetRegLabel = new Gizmox.WebGUI.Forms.Label();
            this.timeBetRegTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLocEndLabel = new Gizmox.WebGUI.Forms.Label();
            this.portRemTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.portLocEndTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLocIpTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portRemTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLocIpLabel = new Gizmox.WebGUI.Forms.Label();
            this.locIpRecTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.locTunEndLabel = new Gizmox.WebGUI.Forms.Label();
            this.locIpRecTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.remIpRecTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.remIpRecTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.authPassRecTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassRecTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.finishButton = new Gizmox.WebGUI.Forms.Button();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.switchOnSRTPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label17 = new Gizmox.WebGUI.Forms.Label();
            this.bridgeCapabilities = new Gizmox.WebGUI.Forms.GroupBox();
            this.switchSRTPCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.switchSRTPLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
            this.pbxDeliveryAudioCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.pbxDeliverAudioLabel = new Gizmox.WebGUI.Forms.Label();
            this.replaceCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label4 = new Gizmox.WebGUI.Forms.Label();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.reinviteCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.providerCodecs = new Gizmox.WebGUI.Forms.GroupBox();
            this.upCodecButton = new Gizmox.WebGUI.Forms.Button();
            this.downCodecButton = new Gizmox.WebGUI.Forms.Button();
            this.removeCodecButton = new Gizmox.WebGUI.Forms.Button();
            this.addCodecButton = new Gizmox.WebGUI.Forms.Button();
            this.assignedCodecsListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.label74 = new Gizmox.WebGUI.Forms.Label();
            this.label73 = new Gizmox.WebGUI.Forms.Label();
            this.availCodecsListBox = new Gizmox.WebGUI.Forms.ListBox();
            this.label72 = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.BridgeIButton);
            this.groupBox1.Controls.Add(this.VirtualExtIButton);
            this.groupBox1.Controls.Add(this.virtExtlabel);
            this.groupBox1.Controls.Add(this.virtExtNoTextBox);
            this.groupBox1.Controls.Add(this.bridgeNameTextBox);
            this.groupBox1.Controls.Add(this.bridgeNameLabel);
            this.groupBox1.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(5, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(885, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "addbridg.gengrname";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(850, 19);
            this.label18.TabIndex = 15;
            this.label18.Text = "addbridg.general.title";
            // 
            // BridgeIButton
            // 
            iconResourceHandle1.File = "help3.png";
            this.BridgeIButton.Image = iconResourceHandle1;
            this.BridgeIButton.Location = new System.Drawing.Point(577, 66);
            this.BridgeIButton.Name = "BridgeIButton";
            this.BridgeIButton.Size = new System.Drawing.Size(22, 17);
            this.BridgeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.BridgeIButton.TabIndex = 4;
            this.BridgeIButton.Text = "AddBr.BridgeIButton";
            // 
            // VirtualExtIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.VirtualExtIButton.Image = iconResourceHandle2;
            this.VirtualExtIButton.Location = new System.Drawing.Point(577, 43);
            this.VirtualExtIButton.Name = "VirtualExtIButton";
            this.VirtualExtIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualExtIButton.TabIndex = 4;
            this.VirtualExtIButton.Text = "AddBr.VirtualExtIButton";
            // 
            // virtExtlabel
            // 
            this.virtExtlabel.Location = new System.Drawing.Point(21, 47);
            this.virtExtlabel.Name = "virtExtlabel";
            this.virtExtlabel.Size = new System.Drawing.Size(402, 14);
            this.virtExtlabel.TabIndex = 0;
            this.virtExtlabel.Text = "addbridg.virextno";
            // 
            // virtExtNoTextBox
            // 
            this.virtExtNoTextBox.Location = new System.Drawing.Point(429, 43);
            this.virtExtNoTextBox.Name = "virtExtNoTextBox";
            this.virtExtNoTextBox.Size = new System.Drawing.Size(142, 20);
            this.virtExtNoTextBox.TabIndex = 1;
            // 
            // bridgeNameTextBox
            // 
            this.bridgeNameTextBox.Location = new System.Drawing.Point(429, 66);
            this.bridgeNameTextBox.Name = "bridgeNameTextBox";
            this.bridgeNameTextBox.Size = new System.Drawing.Size(142, 20);
            this.bridgeNameTextBox.TabIndex = 2;
            // 
            // bridgeNameLabel
            // 
            this.bridgeNameLabel.Location = new System.Drawing.Point(21, 69);
            this.bridgeNameLabel.Name = "bridgeNameLabel";
            this.bridgeNameLabel.Size = new System.Drawing.Size(402, 14);
            this.bridgeNameLabel.TabIndex = 0;
            this.bridgeNameLabel.Text = "addbridg.nmofbridge";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.BridgeTypeIButton);
            this.groupBox2.Controls.Add(this.registrationComboBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(5, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(885, 72);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "addbridg.type";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(10, 18);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(850, 19);
            this.label19.TabIndex = 15;
            this.label19.Text = "addbridg.type.hlp";
            // 
            // BridgeTypeIButton
            // 
            iconResourceHandle3.File = "help3.png";
            this.BridgeTypeIButton.Image = iconResourceHandle3;
            this.BridgeTypeIButton.Location = new System.Drawing.Point(577, 44);
            this.BridgeTypeIButton.Name = "BridgeTypeIButton";
            this.BridgeTypeIButton.Size = new System.Drawing.Size(22, 17);
            this.BridgeTypeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.BridgeTypeIButton.TabIndex = 4;
            this.BridgeTypeIButton.Text = "AddBr.BridgeTypeIButton";
            // 
            // registrationComboBox
            // 
            this.registrationComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.registrationComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.registrationComboBox.DropDownWidth = 142;
            this.registrationComboBox.Location = new System.Drawing.Point(429, 44);
            this.registrationComboBox.Name = "registrationComboBox";
            this.registrationComboBox.Size = new System.Drawing.Size(142, 21);
            this.registrationComboBox.TabIndex = 4;
            this.registrationComboBox.SelectedIndexChanged += new System.EventHandler(this.registrationComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(21, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(402, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "addbridg.typeof3cxbridge";
            // 
            // recRegGroupBox
            // 
            this.recRegGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.recRegGroupBox.Controls.Add(this.showPassTunnelMButton);
            this.recRegGroupBox.Controls.Add(this.masterTunPanel);
            this.recRegGroupBox.Controls.Add(this.AuthPassIButton);
            this.recRegGroupBox.Controls.Add(this.helpMastBridgeLabel);
            this.recRegGroupBox.Controls.Add(this.authPassLabel);
            this.recRegGroupBox.Controls.Add(this.authPassTextBox);
            this.recRegGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.recRegGroupBox.Location = new System.Drawing.Point(5, 204);
            this.recRegGroupBox.Name = "recRegGroupBox";
            this.recRegGroupBox.Size = new System.Drawing.Size(885, 128);
            this.recRegGroupBox.TabIndex = 5;
            this.recRegGroupBox.Text = "addbridg.bridge";
            // 
            // showPassTunnelMButton
            // 
            this.showPassTunnelMButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassTunnelMButton.Location = new System.Drawing.Point(607, 54);
            this.showPassTunnelMButton.Name = "showPassTunnelMButton";
            this.showPassTunnelMButton.Size = new System.Drawing.Size(34, 23);
            this.showPassTunnelMButton.TabIndex = 8;
            this.showPassTunnelMButton.Text = "***";
            this.showPassTunnelMButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // masterTunPanel
            // 
            this.masterTunPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.masterTunPanel.Controls.Add(this.locPortTunTextBox);
            this.masterTunPanel.Controls.Add(this.locPortTunLabel);
            this.masterTunPanel.Controls.Add(this.pictureBox4);
            this.masterTunPanel.Controls.Add(this.remIpTunTextBox);
            this.masterTunPanel.Controls.Add(this.remIpTunLabel);
            this.masterTunPanel.Controls.Add(this.remPortTunTextBox);
            this.masterTunPanel.Controls.Add(this.remPortTunLabel);
            this.masterTunPanel.Controls.Add(this.pictureBox2);
            this.masterTunPanel.Controls.Add(this.pictureBox1);
            this.masterTunPanel.Location = new System.Drawing.Point(10, 77);
            this.masterTunPanel.Name = "masterTunPanel";
            this.masterTunPanel.Size = new System.Drawing.Size(858, 47);
            this.masterTunPanel.TabIndex = 8;
            // 
            // locPortTunTextBox
            // 
            this.locPortTunTextBox.Location = new System.Drawing.Point(417, 25);
            this.locPortTunTextBox.Name = "locPortTunTextBox";
            this.locPortTunTextBox.Size = new System.Drawing.Size(144, 20);
            this.locPortTunTextBox.TabIndex = 11;
            // 
            // locPortTunLabel
            // 
            this.locPortTunLabel.Location = new System.Drawing.Point(10, 28);
            this.locPortTunLabel.Name = "locPortTunLabel";
            this.locPortTunLabel.Size = new System.Drawing.Size(401, 14);
            this.locPortTunLabel.TabIndex = 0;
            this.locPortTunLabel.Text = "addbridg.lcendtunPort";
            // 
            // pictureBox4
            // 
            iconResourceHandle4.File = "help3.png";
            this.pictureBox4.Image = iconResourceHandle4;
            this.pictureBox4.Location = new System.Drawing.Point(567, 25);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "AddBr.Port4IButton";
            // 
            // remIpTunTextBox
            // 
            this.remIpTunTextBox.Location = new System.Drawing.Point(417, 2);
            this.remIpTunTextBox.Name = "remIpTunTextBox";
            this.remIpTunTextBox.Size = new System.Drawing.Size(144, 20);
            this.remIpTunTextBox.TabIndex = 9;
            // 
            // remIpTunLabel
            // 
            this.remIpTunLabel.Location = new System.Drawing.Point(9, 5);
            this.remIpTunLabel.Name = "remIpTunLabel";
            this.remIpTunLabel.Size = new System.Drawing.Size(402, 14);
            this.remIpTunLabel.TabIndex = 0;
            this.remIpTunLabel.Text = "addbridg.remendtun";
            // 
            // remPortTunTextBox
            // 
            this.remPortTunTextBox.Location = new System.Drawing.Point(643, 2);
            this.remPortTunTextBox.Name = "remPortTunTextBox";
            this.remPortTunTextBox.Size = new System.Drawing.Size(81, 20);
            this.remPortTunTextBox.TabIndex = 10;
            // 
            // remPortTunLabel
            // 
            this.remPortTunLabel.Location = new System.Drawing.Point(597, 5);
            this.remPortTunLabel.Name = "remPortTunLabel";
            this.remPortTunLabel.Size = new System.Drawing.Size(40, 14);
            this.remPortTunLabel.TabIndex = 0;
            this.remPortTunLabel.Text = "addbridg.port";
            this.remPortTunLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox2
            // 
            iconResourceHandle5.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle5;
            this.pictureBox2.Location = new System.Drawing.Point(730, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "AddBr.Port3IButton";
            // 
            // pictureBox1
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle6;
            this.pictureBox1.Location = new System.Drawing.Point(567, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "AddBr.RemoteTunnelIButton";
            // 
            // AuthPassIButton
            // 
            iconResourceHandle7.File = "help3.png";
            this.AuthPassIButton.Image = iconResourceHandle7;
            this.AuthPassIButton.Location = new System.Drawing.Point(577, 56);
            this.AuthPassIButton.Name = "AuthPassIButton";
            this.AuthPassIButton.Size = new System.Drawing.Size(22, 17);
            this.AuthPassIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthPassIButton.TabIndex = 4;
            this.AuthPassIButton.Text = "AddBr.AuthPassIButton";
            this.toolTip1.SetToolTip(this.AuthPassIButton, "sdfgdsfsg");
            // 
            // helpMastBridgeLabel
            // 
            this.helpMastBridgeLabel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.helpMastBridgeLabel.Location = new System.Drawing.Point(10, 23);
            this.helpMastBridgeLabel.Name = "helpMastBridgeLabel";
            this.helpMastBridgeLabel.Size = new System.Drawing.Size(850, 30);
            this.helpMastBridgeLabel.TabIndex = 0;
            this.helpMastBridgeLabel.Text = "add.bridge.bridge";
            // 
            // authPassLabel
            // 
            this.authPassLabel.Location = new System.Drawing.Point(19, 57);
            this.authPassLabel.Name = "authPassLabel";
            this.authPassLabel.Size = new System.Drawing.Size(402, 14);
            this.authPassLabel.TabIndex = 0;
            this.authPassLabel.Text = "remendtun.authpss";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new System.Drawing.Point(427, 56);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(144, 20);
            this.authPassTextBox.TabIndex = 7;
            // 
            // sendRegGroupBox
            // 
            this.sendRegGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.sendRegGroupBox.Controls.Add(this.showPassSlaveButton);
            this.sendRegGroupBox.Controls.Add(this.Port1IButton);
            this.sendRegGroupBox.Controls.Add(this.TimeIButton);
            this.sendRegGroupBox.Controls.Add(this.AuthPass2IButton);
            this.sendRegGroupBox.Controls.Add(this.RemoteEndIButton);
            this.sendRegGroupBox.Controls.Add(this.helpSlaveBridgeLabel);
            this.sendRegGroupBox.Controls.Add(this.timeBetReg);
            this.sendRegGroupBox.Controls.Add(this.slaveTimeLabel);
            this.sendRegGroupBox.Controls.Add(this.remEndportLabel);
            this.sendRegGroupBox.Controls.Add(this.portForRecTextBox);
            this.sendRegGroupBox.Controls.Add(this.remendTunLabel);
            this.sendRegGroupBox.Controls.Add(this.ip3cxTextBox);
            this.sendRegGroupBox.Controls.Add(this.authPassRecLabel);
            this.sendRegGroupBox.Controls.Add(this.authPassRecTextBox);
            this.sendRegGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.sendRegGroupBox.Location = new System.Drawing.Point(5, 338);
            this.sendRegGroupBox.Name = "sendRegGroupBox";
            this.sendRegGroupBox.Size = new System.Drawing.Size(885, 124);
            this.sendRegGroupBox.TabIndex = 12;
            this.sendRegGroupBox.Text = "addbridg.slave";
            // 
            // showPassSlaveButton
            // 
            this.showPassSlaveButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassSlaveButton.Location = new System.Drawing.Point(607, 73);
            this.showPassSlaveButton.Name = "showPassSlaveButton";
            this.showPassSlaveButton.Size = new System.Drawing.Size(34, 23);
            this.showPassSlaveButton.TabIndex = 17;
            this.showPassSlaveButton.Text = "***";
            this.showPassSlaveButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // Port1IButton
            // 
            iconResourceHandle8.File = "help3.png";
            this.Port1IButton.Image = iconResourceHandle8;
            this.Port1IButton.Location = new System.Drawing.Point(740, 51);
            this.Port1IButton.Name = "Port1IButton";
            this.Port1IButton.Size = new System.Drawing.Size(22, 17);
            this.Port1IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Port1IButton.TabIndex = 4;
            this.Port1IButton.Text = "AddBr.Port1IButton";
            // 
            // TimeIButton
            // 
            iconResourceHandle9.File = "help3.png";
            this.TimeIButton.Image = iconResourceHandle9;
            this.TimeIButton.Location = new System.Drawing.Point(577, 97);
            this.TimeIButton.Name = "TimeIButton";
            this.TimeIButton.Size = new System.Drawing.Size(22, 17);
            this.TimeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.TimeIButton.TabIndex = 4;
            this.TimeIButton.Text = "AddBr.TimeIButton";
            // 
            // AuthPass2IButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.AuthPass2IButton.Image = iconResourceHandle10;
            this.AuthPass2IButton.Location = new System.Drawing.Point(577, 74);
            this.AuthPass2IButton.Name = "AuthPass2IButton";
            this.AuthPass2IButton.Size = new System.Drawing.Size(22, 17);
            this.AuthPass2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthPass2IButton.TabIndex = 4;
            this.AuthPass2IButton.Text = "AddBr.AuthPass2IButton";
            // 
            // RemoteEndIButton
            // 
            iconResourceHandle11.File = "help3.png";
            this.RemoteEndIButton.Image = iconResourceHandle11;
            this.RemoteEndIButton.Location = new System.Drawing.Point(577, 51);
            this.RemoteEndIButton.Name = "RemoteEndIButton";
            this.RemoteEndIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoteEndIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoteEndIButton.TabIndex = 4;
            this.RemoteEndIButton.Text = "AddBr.RemoteEndIButton";
            // 
            // helpSlaveBridgeLabel
            // 
            this.helpSlaveBridgeLabel.Location = new System.Drawing.Point(10, 18);
            this.helpSlaveBridgeLabel.Name = "helpSlaveBridgeLabel";
            this.helpSlaveBridgeLabel.Size = new System.Drawing.Size(837, 30);
            this.helpSlaveBridgeLabel.TabIndex = 0;
            this.helpSlaveBridgeLabel.Text = "addbridg.slave.hlp";
            // 
            // timeBetReg
            // 
            this.timeBetReg.Location = new System.Drawing.Point(427, 97);
            this.timeBetReg.Name = "timeBetReg";
            this.timeBetReg.Size = new System.Drawing.Size(144, 20);
            this.timeBetReg.TabIndex = 18;
            // 
            // slaveTimeLabel
            // 
            this.slaveTimeLabel.Location = new System.Drawing.Point(21, 101);
            this.slaveTimeLabel.Name = "slaveTimeLabel";
            this.slaveTimeLabel.Size = new System.Drawing.Size(401, 14);
            this.slaveTimeLabel.TabIndex = 0;
            this.slaveTimeLabel.Text = "addbridg.timebtwreg";
            // 
            // remEndportLabel
            // 
            this.remEndportLabel.Location = new System.Drawing.Point(607, 54);
            this.remEndportLabel.Name = "remEndportLabel";
            this.remEndportLabel.Size = new System.Drawing.Size(40, 17);
            this.remEndportLabel.TabIndex = 0;
            this.remEndportLabel.Text = "addbridg.port";
            this.remEndportLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // portForRecTextBox
            // 
            this.portForRecTextBox.Location = new System.Drawing.Point(653, 51);
            this.portForRecTextBox.Name = "portForRecTextBox";
            this.portForRecTextBox.Size = new System.Drawing.Size(81, 20);
            this.portForRecTextBox.TabIndex = 14;
            // 
            // remendTunLabel
            // 
            this.remendTunLabel.Location = new System.Drawing.Point(21, 54);
            this.remendTunLabel.Name = "remendTunLabel";
            this.remendTunLabel.Size = new System.Drawing.Size(401, 14);
            this.remendTunLabel.TabIndex = 0;
            this.remendTunLabel.Text = "addbridg.remendtun";
            // 
            // ip3cxTextBox
            // 
            this.ip3cxTextBox.Location = new System.Drawing.Point(427, 51);
            this.ip3cxTextBox.Name = "ip3cxTextBox";
            this.ip3cxTextBox.Size = new System.Drawing.Size(144, 20);
            this.ip3cxTextBox.TabIndex = 13;
            // 
            // authPassRecLabel
            // 
            this.authPassRecLabel.Location = new System.Drawing.Point(21, 77);
            this.authPassRecLabel.Name = "authPassRecLabel";
            this.authPassRecLabel.Size = new System.Drawing.Size(401, 14);
            this.authPassRecLabel.TabIndex = 0;
            this.authPassRecLabel.Text = "remendtun.authpss";
            // 
            // authPassRecTextBox
            // 
            this.authPassRecTextBox.Location = new System.Drawing.Point(427, 74);
            this.authPassRecTextBox.Name = "authPassRecTextBox";
            this.authPassRecTextBox.PasswordChar = '*';
            this.authPassRecTextBox.Size = new System.Drawing.Size(144, 20);
            this.authPassRecTextBox.TabIndex = 16;
            this.authPassRecTextBox.GotFocus += new System.EventHandler(this.authPassRecTextBox_GotFocus);
            // 
            // sendRegTunGroupBox
            // 
            this.sendRegTunGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.sendRegTunGroupBox.Controls.Add(this.showPassTunnelSButton);
            this.sendRegTunGroupBox.Controls.Add(this.locTunEndComboBox);
            this.sendRegTunGroupBox.Controls.Add(this.TimeReg);
            this.sendRegTunGroupBox.Controls.Add(this.AuthPass3IButton);
            this.sendRegTunGroupBox.Controls.Add(this.LocalTunnelIButton);
            this.sendRegTunGroupBox.Controls.Add(this.RemoteTunnelIButton);
            this.sendRegTunGroupBox.Controls.Add(this.LocalIPIButton);
            this.sendRegTunGroupBox.Controls.Add(this.Port4IButton);
            this.sendRegTunGroupBox.Controls.Add(this.Port3IButton);
            this.sendRegTunGroupBox.Controls.Add(this.bridgeMasterTunLabel);
            this.sendRegTunGroupBox.Controls.Add(this.Port2IButton);
            this.sendRegTunGroupBox.Controls.Add(this.timeBetRegLabel);
            this.sendRegTunGroupBox.Controls.Add(this.timeBetRegTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.portLocEndLabel);
            this.sendRegTunGroupBox.Controls.Add(this.portRemTunLabel);
            this.sendRegTunGroupBox.Controls.Add(this.portLocEndTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.portLocIpTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.portRemTunTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.portLocIpLabel);
            this.sendRegTunGroupBox.Controls.Add(this.locIpRecTunTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.locTunEndLabel);
            this.sendRegTunGroupBox.Controls.Add(this.locIpRecTunLabel);
            this.sendRegTunGroupBox.Controls.Add(this.remIpRecTunLabel);
            this.sendRegTunGroupBox.Controls.Add(this.remIpRecTunTextBox);
            this.sendRegTunGroupBox.Controls.Add(this.authPassRecTunLabel);
            this.sendRegTunGroupBox.Controls.Add(this.authPassRecTunTextBox);
            this.sendRegTunGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.sendRegTunGroupBox.Location = new System.Drawing.Point(5, 468);
            this.sendRegTunGroupBox.Name = "sendRegTunGroupBox";
            this.sendRegTunGroupBox.Size = new System.Drawing.Size(885, 179);
            this.sendRegTunGroupBox.TabIndex = 19;
            this.sendRegTunGroupBox.Text = "addbridg.tunnel";
            // 
            // showPassTunnelSButton
            // 
            this.showPassTunnelSButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassTunnelSButton.Location = new System.Drawing.Point(607, 128);
            this.showPassTunnelSButton.Name = "showPassTunnelSButton";
            this.showPassTunnelSButton.Size = new System.Drawing.Size(34, 23);
            this.showPassTunnelSButton.TabIndex = 28;
            this.showPassTunnelSButton.Text = "***";
            this.showPassTunnelSButton.Click += new System.EventHandler(this.showPassButton_Click);
            // 
            // locTunEndComboBox
            // 
            this.locTunEndComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.locTunEndComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.locTunEndComboBox.DropDownWidth = 144;
            this.locTunEndComboBox.Location = new System.Drawing.Point(427, 104);
            this.locTunEndComboBox.Name = "locTunEndComboBox";
            this.locTunEndComboBox.Size = new System.Drawing.Size(144, 21);
            this.locTunEndComboBox.TabIndex = 24;
            // 
            // TimeReg
            // 
            iconResourceHandle12.File = "help3.png";
            this.TimeReg.Image = iconResourceHandle12;
            this.TimeReg.Location = new System.Drawing.Point(577, 152);
            this.TimeReg.Name = "TimeReg";
            this.TimeReg.Size = new System.Drawing.Size(22, 17);
            this.TimeReg.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.TimeReg.TabIndex = 4;
            this.TimeReg.Text = "AddBr.TimeReg";
            // 
            // AuthPass3IButton
            // 
            iconResourceHandle13.File = "help3.png";
            this.AuthPass3IButton.Image = iconResourceHandle13;
            this.AuthPass3IButton.Location = new System.Drawing.Point(577, 129);
            this.AuthPass3IButton.Name = "AuthPass3IButton";
            this.AuthPass3IButton.Size = new System.Drawing.Size(22, 17);
            this.AuthPass3IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthPass3IButton.TabIndex = 4;
            this.AuthPass3IButton.Text = "AddBr.AuthPass3IButton";
            // 
            // LocalTunnelIButton
            // 
            iconResourceHandle14.File = "help3.png";
            this.LocalTunnelIButton.Image = iconResourceHandle14;
            this.LocalTunnelIButton.Location = new System.Drawing.Point(577, 104);
            this.LocalTunnelIButton.Name = "LocalTunnelIButton";
            this.LocalTunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.LocalTunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LocalTunnelIButton.TabIndex = 4;
            this.LocalTunnelIButton.Tag = "";
            this.LocalTunnelIButton.Text = "AddBr.LocalTunnelIButton";
            // 
            // RemoteTunnelIButton
            // 
            iconResourceHandle15.File = "help3.png";
            this.RemoteTunnelIButton.Image = iconResourceHandle15;
            this.RemoteTunnelIButton.Location = new System.Drawing.Point(577, 81);
            this.RemoteTunnelIButton.Name = "RemoteTunnelIButton";
            this.RemoteTunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoteTunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoteTunnelIButton.TabIndex = 4;
            this.RemoteTunnelIButton.Text = "AddBr.RemoteTunnelIButton";
            // 
            // LocalIPIButton
            // 
            iconResourceHandle16.File = "help3.png";
            this.LocalIPIButton.Image = iconResourceHandle16;
            this.LocalIPIButton.Location = new System.Drawing.Point(577, 57);
            this.LocalIPIButton.Name = "LocalIPIButton";
            this.LocalIPIButton.Size = new System.Drawing.Size(22, 17);
            this.LocalIPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LocalIPIButton.TabIndex = 4;
            this.LocalIPIButton.Text = "AddBr.LocalIPIButton";
            // 
            // Port4IButton
            // 
            iconResourceHandle17.File = "help3.png";
            this.Port4IButton.Image = iconResourceHandle17;
            this.Port4IButton.Location = new System.Drawing.Point(740, 106);
            this.Port4IButton.Name = "Port4IButton";
            this.Port4IButton.Size = new System.Drawing.Size(22, 17);
            this.Port4IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Port4IButton.TabIndex = 4;
            this.Port4IButton.Text = "AddBr.Port4IButton";
            // 
            // Port3IButton
            // 
            iconResourceHandle18.File = "help3.png";
            this.Port3IButton.Image = iconResourceHandle18;
            this.Port3IButton.Location = new System.Drawing.Point(740, 83);
            this.Port3IButton.Name = "Port3IButton";
            this.Port3IButton.Size = new System.Drawing.Size(22, 17);
            this.Port3IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Port3IButton.TabIndex = 4;
            this.Port3IButton.Text = "AddBr.Port3IButton";
            // 
            // bridgeMasterTunLabel
            // 
            this.bridgeMasterTunLabel.Location = new System.Drawing.Point(10, 27);
            this.bridgeMasterTunLabel.Name = "bridgeMasterTunLabel";
            this.bridgeMasterTunLabel.Size = new System.Drawing.Size(837, 27);
            this.bridgeMasterTunLabel.TabIndex = 0;
            this.bridgeMasterTunLabel.Text = "addbridg.tunnel.hlp";
            // 
            // Port2IButton
            // 
            iconResourceHandle19.File = "help3.png";
            this.Port2IButton.Image = iconResourceHandle19;
            this.Port2IButton.Location = new System.Drawing.Point(740, 60);
            this.Port2IButton.Name = "Port2IButton";
            this.Port2IButton.Size = new System.Drawing.Size(22, 17);
            this.Port2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Port2IButton.TabIndex = 4;
            this.Port2IButton.Text = "AddBr.Port2IButton";
            // 
            // timeBetRegLabel
            // 
            this.timeBetRegLabel.Location = new System.Drawing.Point(22, 154);
            this.timeBetRegLabel.Name = "timeBetRegLabel";
            this.timeBetRegLabel.Size = new System.Drawing.Size(402, 14);
            this.timeBetRegLabel.TabIndex = 0;
            this.timeBetRegLabel.Text = "addbridg.timebtwreg";
            // 
            // timeBetRegTextBox
            // 
            this.timeBetRegTextBox.Location = new System.Drawing.Point(427, 152);
            this.timeBetRegTextBox.Name = "timeBetRegTextBox";
            this.timeBetRegTextBox.Size = new System.Drawing.Size(144, 20);
            this.timeBetRegTextBox.TabIndex = 29;
            // 
            // portLocEndLabel
            // 
            this.portLocEndLabel.Location = new System.Drawing.Point(607, 106);
            this.portLocEndLabel.Name = "portLocEndLabel";
            this.portLocEndLabel.Size = new System.Drawing.Size(40, 14);
            this.portLocEndLabel.TabIndex = 0;
            this.portLocEndLabel.Text = "addbridg.port";
            this.portLocEndLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // portRemTunLabel
            // 
            this.portRemTunLabel.Location = new System.Drawing.Point(607, 83);
            this.portRemTunLabel.Name = "portRemTunLabel";
            this.portRemTunLabel.Size = new System.Drawing.Size(40, 14);
            this.portRemTunLabel.TabIndex = 0;
            this.portRemTunLabel.Text = "addbridg.port";
            this.portRemTunLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // portLocEndTextBox
            // 
            this.portLocEndTextBox.Location = new System.Drawing.Point(653, 103);
            this.portLocEndTextBox.Name = "portLocEndTextBox";
            this.portLocEndTextBox.Size = new System.Drawing.Size(81, 20);
            this.portLocEndTextBox.TabIndex = 25;
            // 
            // portLocIpTextBox
            // 
            this.portLocIpTextBox.Location = new System.Drawing.Point(653, 57);
            this.portLocIpTextBox.Name = "portLocIpTextBox";
            this.portLocIpTextBox.Size = new System.Drawing.Size(81, 20);
            this.portLocIpTextBox.TabIndex = 21;
            // 
            // portRemTunTextBox
            // 
            this.portRemTunTextBox.Location = new System.Drawing.Point(653, 80);
            this.portRemTunTextBox.Name = "portRemTunTextBox";
            this.portRemTunTextBox.Size = new System.Drawing.Size(81, 20);
            this.portRemTunTextBox.TabIndex = 23;
            // 
            // portLocIpLabel
            // 
            this.portLocIpLabel.Location = new System.Drawing.Point(607, 60);
            this.portLocIpLabel.Name = "portLocIpLabel";
            this.portLocIpLabel.Size = new System.Drawing.Size(40, 14);
            this.portLocIpLabel.TabIndex = 0;
            this.portLocIpLabel.Text = "addbridg.port";
            this.portLocIpLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // locIpRecTunTextBox
            // 
            this.locIpRecTunTextBox.Location = new System.Drawing.Point(427, 57);
            this.locIpRecTunTextBox.Name = "locIpRecTunTextBox";
            this.locIpRecTunTextBox.Size = new System.Drawing.Size(144, 20);
            this.locIpRecTunTextBox.TabIndex = 20;
            // 
            // locTunEndLabel
            // 
            this.locTunEndLabel.Location = new System.Drawing.Point(21, 107);
            this.locTunEndLabel.Name = "locTunEndLabel";
            this.locTunEndLabel.Size = new System.Drawing.Size(402, 14);
            this.locTunEndLabel.TabIndex = 0;
            this.locTunEndLabel.Text = "addbridg.gb5.lcendtun";
            // 
            // locIpRecTunLabel
            // 
            this.locIpRecTunLabel.Location = new System.Drawing.Point(21, 61);
            this.locIpRecTunLabel.Name = "locIpRecTunLabel";
            this.locIpRecTunLabel.Size = new System.Drawing.Size(402, 14);
            this.locIpRecTunLabel.TabIndex = 0;
            this.locIpRecTunLabel.Text = "addbridg.gb5.lcip";
            // 
            // remIpRecTunLabel
            // 
            this.remIpRecTunLabel.Location = new System.Drawing.Point(21, 84);
            this.remIpRecTunLabel.Name = "remIpRecTunLabel";
            this.remIpRecTunLabel.Size = new System.Drawing.Size(402, 14);
            this.remIpRecTunLabel.TabIndex = 0;
            this.remIpRecTunLabel.Text = "addbridg.remendtun";
            // 
            // remIpRecTunTextBox
            // 
            this.remIpRecTunTextBox.Location = new System.Drawing.Point(427, 81);
            this.remIpRecTunTextBox.Name = "remIpRecTunTextBox";
            this.remIpRecTunTextBox.Size = new System.Drawing.Size(144, 20);
            this.remIpRecTunTextBox.TabIndex = 22;
            // 
            // authPassRecTunLabel
            // 
            this.authPassRecTunLabel.Location = new System.Drawing.Point(22, 131);
            this.authPassRecTunLabel.Name = "authPassRecTunLabel";
            this.authPassRecTunLabel.Size = new System.Drawing.Size(402, 14);
            this.authPassRecTunLabel.TabIndex = 0;
            this.authPassRecTunLabel.Text = "remendtun.authpss";
            // 
            // authPassRecTunTextBox
            // 
            this.authPassRecTunTextBox.Location = new System.Drawing.Point(427, 129);
            this.authPassRecTunTextBox.Name = "authPassRecTunTextBox";
            this.authPassRecTunTextBox.PasswordChar = '*';
            this.authPassRecTunTextBox.Size = new System.Drawing.Size(144, 20);
            this.authPassRecTunTextBox.TabIndex = 27;
            this.authPassRecTunTextBox.GotFocus += new System.EventHandler(this.authPassRecTunTextBox_GotFocus);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.finishButton);
            this.buttonsPanel.Controls.Add(this.nextButton);
            this.buttonsPanel.Location = new System.Drawing.Point(645, 956);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(250, 29);
            this.buttonsPanel.TabIndex = 42;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(91, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 44;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Location = new System.Drawing.Point(10, 3);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 43;
            this.finishButton.Text = "addbridg.finbtn";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(172, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 45;
            this.nextButton.Text = "addbridg.nxtbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // phonePictureBox
            // 
            iconResourceHandle20.File = "Bridge-16x16.png";
            this.phonePictureBox.Image = iconResourceHandle20;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // switchOnSRTPIButton
            // 
            iconResourceHandle21.File = "help3.png";
            this.switchOnSRTPIButton.Image = iconResourceHandle21;
            this.switchOnSRTPIButton.Location = new System.Drawing.Point(448, 121);
            this.switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            this.switchOnSRTPIButton.Size = new System.Drawing.Size(22, 17);
            this.switchOnSRTPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.switchOnSRTPIButton.TabIndex = 4;
            this.switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(27, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(850, 17);
            this.label17.TabIndex = 15;
            this.label17.Text = "addbridg.title";
            // 
            // bridgeCapabilities
            // 
            this.bridgeCapabilities.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.bridgeCapabilities.Controls.Add(this.switchSRTPCheckBox);
            this.bridgeCapabilities.Controls.Add(this.switchSRTPLabel);
            this.bridgeCapabilities.Controls.Add(this.switchOnSRTPIButton);
            this.bridgeCapabilities.Controls.Add(this.pictureBox3);
            this.bridgeCapabilities.Controls.Add(this.pictureBox5);
            this.bridgeCapabilities.Controls.Add(this.pictureBox6);
            this.bridgeCapabilities.Controls.Add(this.label1);
            this.bridgeCapabilities.Controls.Add(this.pbxDeliveryAudioCheckBox);
            this.bridgeCapabilities.Controls.Add(this.pbxDeliverAudioLabel);
            this.bridgeCapabilities.Controls.Add(this.replaceCheckBox);
            this.bridgeCapabilities.Controls.Add(this.label4);
            this.bridgeCapabilities.Controls.Add(this.label5);
            this.bridgeCapabilities.Controls.Add(this.reinviteCheckBox);
            this.bridgeCapabilities.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.bridgeCapabilities.Location = new System.Drawing.Point(5, 653);
            this.bridgeCapabilities.Name = "bridgeCapabilities";
            this.bridgeCapabilities.Size = new System.Drawing.Size(885, 142);
            this.bridgeCapabilities.TabIndex = 30;
            this.bridgeCapabilities.Text = "editvoipgtewy.adv.grp1.title";
            // 
            // switchSRTPCheckBox
            // 
            this.switchSRTPCheckBox.Checked = false;
            this.switchSRTPCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.switchSRTPCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.switchSRTPCheckBox.Location = new System.Drawing.Point(426, 120);
            this.switchSRTPCheckBox.Name = "switchSRTPCheckBox";
            this.switchSRTPCheckBox.Size = new System.Drawing.Size(15, 16);
            this.switchSRTPCheckBox.TabIndex = 34;
            this.switchSRTPCheckBox.ThreeState = false;
            // 
            // switchSRTPLabel
            // 
            this.switchSRTPLabel.Location = new System.Drawing.Point(21, 122);
            this.switchSRTPLabel.Name = "switchSRTPLabel";
            this.switchSRTPLabel.Size = new System.Drawing.Size(258, 14);
            this.switchSRTPLabel.TabIndex = 1;
            this.switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // 
            // pictureBox3
            // 
            iconResourceHandle22.File = "help3.png";
            this.pictureBox3.Image = iconResourceHandle22;
            this.pictureBox3.Location = new System.Drawing.Point(448, 98);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "addbridg.pbxDeliverAudioIButton";
            // 
            // pictureBox5
            // 
            iconResourceHandle23.File = "help3.png";
            this.pictureBox5.Image = iconResourceHandle23;
            this.pictureBox5.Location = new System.Drawing.Point(448, 76);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 17);
            this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.Text = "addbridg.supportreplaceIButton";
            // 
            // pictureBox6
            // 
            iconResourceHandle24.File = "help3.png";
            this.pictureBox6.Image = iconResourceHandle24;
            this.pictureBox6.Location = new System.Drawing.Point(448, 54);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(22, 17);
            this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 4;
            this.pictureBox6.Text = "addbridg.supportReInviteIbutton";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(806, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "editvoipgtewy.adv.grp1.hlplb";
            // 
            // pbxDeliveryAudioCheckBox
            // 
            this.pbxDeliveryAudioCheckBox.Checked = false;
            this.pbxDeliveryAudioCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.pbxDeliveryAudioCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.pbxDeliveryAudioCheckBox.Location = new System.Drawing.Point(426, 99);
            this.pbxDeliveryAudioCheckBox.Name = "pbxDeliveryAudioCheckBox";
            this.pbxDeliveryAudioCheckBox.Size = new System.Drawing.Size(15, 16);
            this.pbxDeliveryAudioCheckBox.TabIndex = 33;
            this.pbxDeliveryAudioCheckBox.ThreeState = false;
            // 
            // pbxDeliverAudioLabel
            // 
            this.pbxDeliverAudioLabel.Location = new System.Drawing.Point(21, 100);
            this.pbxDeliverAudioLabel.Name = "pbxDeliverAudioLabel";
            this.pbxDeliverAudioLabel.Size = new System.Drawing.Size(399, 15);
            this.pbxDeliverAudioLabel.TabIndex = 1;
            this.pbxDeliverAudioLabel.Text = "editext.other.grp2.pbxdelaud";
            // 
            // replaceCheckBox
            // 
            this.replaceCheckBox.Checked = false;
            this.replaceCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.replaceCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.replaceCheckBox.Location = new System.Drawing.Point(426, 77);
            this.replaceCheckBox.Name = "replaceCheckBox";
            this.replaceCheckBox.Size = new System.Drawing.Size(15, 16);
            this.replaceCheckBox.TabIndex = 32;
            this.replaceCheckBox.ThreeState = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(21, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(400, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "editvoipgtewy.adv.grp1.supprepl";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(21, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(399, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "editext.other.grp2.suppreinv";
            // 
            // reinviteCheckBox
            // 
            this.reinviteCheckBox.Checked = false;
            this.reinviteCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.reinviteCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.reinviteCheckBox.Location = new System.Drawing.Point(426, 54);
            this.reinviteCheckBox.Name = "reinviteCheckBox";
            this.reinviteCheckBox.Size = new System.Drawing.Size(15, 16);
            this.reinviteCheckBox.TabIndex = 31;
            this.reinviteCheckBox.ThreeState = false;
            // 
            // providerCodecs
            // 
            this.providerCodecs.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) 
            | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.providerCodecs.Controls.Add(this.upCodecButton);
            this.providerCodecs.Controls.Add(this.downCodecButton);
            this.providerCodecs.Controls.Add(this.removeCodecButton);
            this.providerCodecs.Controls.Add(this.addCodecButton);
            this.providerCodecs.Controls.Add(this.assignedCodecsListBox);
            this.providerCodecs.Controls.Add(this.label74);
            this.providerCodecs.Controls.Add(this.label73);
            this.providerCodecs.Controls.Add(this.availCodecsListBox);
            this.providerCodecs.Controls.Add(this.label72);
            this.providerCodecs.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.providerCodecs.Location = new System.Drawing.Point(5, 801);
            this.providerCodecs.Name = "providerCodecs";
            this.providerCodecs.Size = new System.Drawing.Size(885, 149);
            this.providerCodecs.TabIndex = 35;
            this.providerCodecs.Text = "editvoipprov.adv.grp3.title";
            // 
            // upCodecButton
            // 
            this.upCodecButton.Location = new System.Drawing.Point(481, 72);
            this.upCodecButton.Name = "upCodecButton";
            this.upCodecButton.Size = new System.Drawing.Size(75, 23);
            this.upCodecButton.TabIndex = 40;
            this.upCodecButton.Text = "editvoipprov.adv.btnup";
            this.upCodecButton.Click += new System.EventHandler(this.upCodecButton_Click);
            // 
            // downCodecButton
            // 
            this.downCodecButton.Location = new System.Drawing.Point(481, 101);
            this.downCodecButton.Name = "downCodecButton";
            this.downCodecButton.Size = new System.Drawing.Size(75, 23);
            this.downCodecButton.TabIndex = 41;
            this.downCodecButton.Text = "editvoipprov.adv.btndwn";
            this.downCodecButton.Click += new System.EventHandler(this.downCodecButton_Click);
            // 
            // removeCodecButton
            // 
            this.removeCodecButton.Location = new System.Drawing.Point(204, 101);
            this.removeCodecButton.Name = "removeCodecButton";
            this.removeCodecButton.Size = new System.Drawing.Size(75, 23);
            this.removeCodecButton.TabIndex = 38;
            this.removeCodecButton.Text = "editvoipprov.adv.btnrem";
            this.removeCodecButton.Click += new System.EventHandler(this.removeCodecButton_Click);
            // 
            // addCodecButton
            // 
            this.addCodecButton.Location = new System.Drawing.Point(204, 72);
            this.addCodecButton.Name = "addCodecButton";
            this.addCodecButton.Size = new System.Drawing.Size(75, 23);
            this.addCodecButton.TabIndex = 37;
            this.addCodecButton.Text = "editvoipprov.adv.btnadd";
            this.addCodecButton.Click += new System.EventHandler(this.addCodecButton_Click);
            // 
            // assignedCodecsListBox
            // 
            this.assignedCodecsListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.assignedCodecsListBox.Location = new System.Drawing.Point(299, 60);
            this.assignedCodecsListBox.Name = "assignedCodecsListBox";
            this.assignedCodecsListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.assignedCodecsListBox.Size = new System.Drawing.Size(163, 82);
            this.assignedCodecsListBox.TabIndex = 39;
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(299, 42);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(217, 15);
            this.label74.TabIndex = 0;
            this.label74.Text = "editvoipprov.adv.grp3.assdcodcs";
            // 
            // label73
            // 
            this.label73.Location = new System.Drawing.Point(21, 42);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(217, 15);
            this.label73.TabIndex = 0;
            this.label73.Text = "editvoipprov.adv.grp3.avaicodcs";
            // 
            // availCodecsListBox
            // 
            this.availCodecsListBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.availCodecsListBox.Location = new System.Drawing.Point(21, 60);
            this.availCodecsListBox.Name = "availCodecsListBox";
            this.availCodecsListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.availCodecsListBox.Size = new System.Drawing.Size(163, 82);
            this.availCodecsListBox.TabIndex = 36;
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(10, 20);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(820, 17);
            this.label72.TabIndex = 0;
            this.label72.Text = "editvoipprov..adv.grp3.hlplb";
            // 
            // AddBridge
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.providerCodecs);
            this.Controls.Add(this.bridgeCapabilities);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.sendRegTunGroupBox);
            this.Controls.Add(this.sendRegGroupBox);
            this.Controls.Add(this.recRegGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(15, -420);
            this.Size = new System.Drawing.Size(906, 993);
            this.Text = "CreateBridge";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent. Of recRegGroupBox, sendRegGroupBox and
        /// sendRegTunGroupBox, one is shown at a time by mode, and masterTunPanel's visibility
        /// doubles as the tunnel master flag in SaveSettings.
        /// </summary>
        private GroupBox groupBox1;
        private Label virtExtlabel;
        private TextBox virtExtNoTextBox;
        private TextBox bridgeNameTextBox;
        private Label bridgeNameLabel;
        private GroupBox groupBox2;
        private Label label3;
        private ComboBox registrationComboBox;
        private GroupBox recRegGroupBox;
        private Label authPassLabel;
        private TextBox authPassTextBox;
        private Label helpMastBridgeLabel;
        private GroupBox sendRegGroupBox;
        private Label helpSlaveBridgeLabel;
        private TextBox timeBetReg;
        private Label slaveTimeLabel;
        private Label remEndportLabel;
        private TextBox portForRecTextBox;
        private Label remendTunLabel;
        private TextBox ip3cxTextBox;
        private Label authPassRecLabel;
        private TextBox authPassRecTextBox;
        private GroupBox sendRegTunGroupBox;
        private Label timeBetRegLabel;
        private TextBox timeBetRegTextBox;
        private Label portLocEndLabel;
        private Label portRemTunLabel;
        private TextBox portLocEndTextBox;
        private TextBox portLocIpTextBox;
        private TextBox portRemTunTextBox;
        private Label portLocIpLabel;
        private TextBox locIpRecTunTextBox;
        private Label locTunEndLabel;
        private Label locIpRecTunLabel;
        private Label remIpRecTunLabel;
        private TextBox remIpRecTunTextBox;
        private Label authPassRecTunLabel;
        private TextBox authPassRecTunTextBox;
        private Label bridgeMasterTunLabel;
        private Panel buttonsPanel;
        private Button cancelButton;
        private Button finishButton;
        private Button nextButton;
        private PictureBox phonePictureBox;
        private PictureBox BridgeIButton;
        private PictureBox VirtualExtIButton;
        private PictureBox BridgeTypeIButton;
        private PictureBox AuthPassIButton;
        private PictureBox TimeIButton;
        private PictureBox AuthPass2IButton;
        private PictureBox RemoteEndIButton;
        private PictureBox Port1IButton;
        private PictureBox Port2IButton;
        private PictureBox Port3IButton;
        private PictureBox Port4IButton;
        private PictureBox LocalIPIButton;
        private PictureBox RemoteTunnelIButton;
        private PictureBox LocalTunnelIButton;
        private PictureBox TimeReg;
        private PictureBox AuthPass3IButton;
        private ToolTip toolTip1;
        private Label label17;
        private Label label18;
        private Label label19;
        private Panel masterTunPanel;
        private TextBox locPortTunTextBox;
        private Label locPortTunLabel;
        private PictureBox pictureBox4;
        private TextBox remIpTunTextBox;
        private Label remIpTunLabel;
        private TextBox remPortTunTextBox;
        private Label remPortTunLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private GroupBox bridgeCapabilities;
        private PictureBox pictureBox3;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Label label1;
        private CheckBox pbxDeliveryAudioCheckBox;
        private Label pbxDeliverAudioLabel;
        private CheckBox replaceCheckBox;
        private Label label4;
        private Label label5;
        private CheckBox reinviteCheckBox;
        private GroupBox providerCodecs;
        private Button upCodecButton;
        private Button downCodecButton;
        private Button removeCodecButton;
        private Button addCodecButton;
        /// <summary>
        /// Its item order is the codec order saved to the gateway.
        /// </summary>
        private ListBox assignedCodecsListBox;
        private Label label74;
        private Label label73;
        private ListBox availCodecsListBox;
        private Label label72;
        private CheckBox switchSRTPCheckBox;
        private Label switchSRTPLabel;
        private PictureBox switchOnSRTPIButton;
        /// <summary>
        /// Filled from Utilities.LocalIps the first time tunnel slave mode is chosen, with
        /// localhost as the only entry when none are found.
        /// </summary>
        private ComboBox locTunEndComboBox;
        /// <summary>
        /// Each of these three buttons keeps its visible or masked state in Tag for ShowPassword.
        /// </summary>
        private Button showPassTunnelMButton;
        private Button showPassSlaveButton;
        private Button showPassTunnelSButton;

        #endregion desinger
    }
}
