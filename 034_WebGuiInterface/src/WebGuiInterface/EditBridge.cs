/*
 * Edits one existing bridge of a tenant, made of a gateway and the first external line on it, in a
 * web form. The constructor calls LoadBridge, which copies gateway, line, tunnel-file and routing
 * data into the controls and lays out the panels for the gateway type. OnLoad then limits the
 * screen in the free version and sets the SRTP checkbox. SaveSettings validates the fields in a
 * fixed order and writes the gateway fields. For the tunnel types it also rewrites the tunnel file
 * and may restart the tunnel service, then saves the gateway and rebuilds the line's two inbound
 * routing rules before saving the line. Two fields hold the chosen destination type of each rule
 * and are kept current by the radio handlers, while _oldVirtualNumber connects load and save so
 * that a renamed line carries its tunnel section along.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

using System.IO;
using System.ServiceProcess;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.Drawing;
using System.Diagnostics;
using WebGuiInterface.Base_Controls;

using SOLLAVEX.Configuration;
namespace WebGuiInterface
{
    /// <summary>
    /// A BaseControl screen for one bridge. RefreshUserControl is its hook for change notices about
    /// gateways edited elsewhere.
    /// </summary>
    public class EditBridge : BaseControl
    {
        /// <summary>
        /// Gateway being edited. SaveSettings writes its fields and calls Save on it, and
        /// RefreshUserControl compares incoming objects against this reference.
        /// </summary>
        private Gateway _gateway;
        /// <summary>
        /// Index into root.GetTenants(). LoadBridge and SaveSettings each look the tenant up again
        /// by it, and it is passed to a new BridgeView when the form closes.
        /// </summary>
        private int _tenantIndex;
        /// <summary>
        /// Set from the first entry of GetExternalLines(). It stays null when that array is empty,
        /// and LoadBridge then shows a message and stops.
        /// </summary>
        private ExternalLine _extLine;
        /// <summary>
        /// Line number as last loaded or saved. SaveSettings uses it to leave the line's own old
        /// tunnel port out of the clash check, to delete the old section when the number changed,
        /// and to drop the old number from the Bridges list.
        /// </summary>
        private string _oldVirtualNumber;
        /// <summary>
        /// Destination type for rule 0, whose hours type is Outside. It is seeded from the loaded
        /// rule, then changed by offHours_CheckedChanged from the Tag of a radio in
        /// offHoursGroupBox.
        /// </summary>
        private DestinationType offHoursDest;
        /// <summary>
        /// Destination type for rule 1, whose hours type is Inside, set by
        /// outOffHours_CheckedChanged. SaveSettings overwrites it with offHoursDest when
        /// sameAsOffCheckBox is checked.
        /// </summary>
        private DestinationType outOffHoursDest;
        /// <summary>
        /// X of buttonsPanel as placed by InitializeComponent. Every re-layout reuses it, so the
        /// panel only ever moves vertically.
        /// </summary>
        private int btnPanelXPos;

        
        /// <summary>
        /// Builds the controls, keeps the tooltip in Tag, stores the gateway and tenant index, and
        /// loads the data at once, so the form is filled before OnLoad runs.
        /// </summary>
        public EditBridge(int tenantIndex, Gateway gateway)
        {
            InitializeComponent();
            this.Tag = toolTip1;
            this._gateway = gateway;
            this._tenantIndex = tenantIndex;
            this._extLine = null;
            // Captured before LoadBridge moves buttonsPanel, so later placements keep the designer
            // X of 651.
            this.btnPanelXPos = buttonsPanel.Location.X;

            // false keeps the gateway passed in. true would take the gateway from Tag instead.
            LoadBridge(false);

        }

        /// <summary>
        /// Runs after construction. It restricts the screen in the free version and sets the SRTP
        /// checkbox from a phone-system parameter.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // The free-version check covers both the title note and the button state below.
                if (Utilities.IsFreeVersion)
                {
                    // Climbs five Parent levels to reach the main form and appends a not-available
                    // note to its title. If that ancestor is not a MainForm, the cast gives null
                    // and the next line throws into the catch below.
                    MainForm mf = this.Parent.Parent.Parent.Parent.Parent as MainForm;
                    mf.MainTitleLabel.Text += " - " + Language.GetTranslation("notavilablefreevers");
                }

                // The OK, Apply and Cancel buttons are all disabled in the free version, so
                // nothing can be saved from this screen there.
                this.applyButton.Enabled = this.cancelButton.Enabled = this.okButton.Enabled = !Utilities.IsFreeVersion;
                // SwitchSRTP is a phone-system-wide parameter, not a per-bridge setting.
                Parameter srtpOnPar = PhoneSystem.Root
                  .GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                // A missing parameter or the value "0" means SRTP is off system-wide, so the
                // bridge checkbox and its label are disabled. Otherwise the checkbox shows the
                // gateway's EnableSRTP.
                if (srtpOnPar == null || srtpOnPar.Value.Equals("0"))
                {
                    Utilities.DisableControl(this.switchSRTPCheckBox, true);
                    Utilities.DisableControl(this.switchSRTPLabel, true);
                }
                else
                    this.switchSRTPCheckBox.Checked = _gateway.EnableSRTP;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and swallowed, and the control stays on screen.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the gateway and its first external line into the controls. It lays out
        /// bridgeGroupBox for the gateway type and re-stacks every group below it. It then fills
        /// the destination combos from the tenant and selects the saved routing destinations. Any
        /// exception is reported in a message box, and loading stops at the point where it was
        /// thrown.
        /// </summary>
        private void LoadBridge(bool reload)
        {
            try
            {
                // The constructor passes false, so the gateway given to it is kept.
                if (reload)
                    _gateway = Tag as Gateway;

                PhoneSystem root = PhoneSystem.Root;
                // An index outside the tenant list throws, and the catch below reports it.
                Tenant tenant = root.GetTenants()[_tenantIndex];

                // Only the first external line is edited. Any further lines on the gateway are not
                // touched by this form.
                ExternalLine[] extArray = _gateway.GetExternalLines();
                if (extArray.Length > 0)
                    _extLine = extArray[0];

                // Without a line, the rest of the form stays at its designer defaults.
                if (_extLine == null)
                {
                    MessageBox.Show(Language.GetTranslation("This bridge is invalid"),
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Remembered so that SaveSettings can find the tunnel section and the Bridges
                // entry under the old number if the user changes it.
                _oldVirtualNumber = this._extLine.Number;
                extNoTextBox.Text = this._extLine.Number;

                bridgeNameTextBox.Text = this._gateway.Name;
                pbxDeliveryAudioCheckBox.Checked = this._gateway.DeliverAudio;

                // LoadCodecs also sets the reinvite, replaces and deliver-audio checkboxes, so
                // deliver-audio is set twice with the same value.
                LoadCodecs(this._gateway, root);

                // Each gateway type hides the panels it does not use, moves the remaining panels
                // up and shrinks bridgeGroupBox by the hidden heights. The groups below are then
                // stacked from the new bottom of that box.
                switch (_gateway.Type)
                {
                    // Master case. The tunnel-receiving panel is never shown and the registration
                    // interval is disabled. Whether the tunnel file has a section named after the
                    // line number decides between the tunnel-master layout and the plain master
                    // layout.
                    case GatewayType.GWTYPE_VOIP_PROVIDER_LORRORIX:
                        slaveTunGatePanel.Hide();

                        Utilities.DisableControl(this.timeBtwRegTextBox, true);
                        Utilities.DisableControl(this.timeBtwRegLabel, true);

                        // ypoint is where authPanel will go and hooght is how much bridgeGroupBox
                        // shrinks. They start as the hidden panel's top and height, 86 and 72 with
                        // the designer values.
                        Point point = slaveTunGatePanel.Location;
                        int ypoint = point.Y;
                        int hooght = slaveTunGatePanel.Height;

                        string teinFilepath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);
                        // Receives every key and value of the section named by the line number. An
                        // empty table means that section is absent.
                        Hashtable paramTitles = new Hashtable();
                        IniFiles.GetSectionKeyValues(_extLine.Number, teinFilepath, paramTitles);

                        // Worked layout with the designer values: slaveGatePanel moves to Y 86,
                        // bridgeMasrterPanel to 86 + 24 = 110, and authPanel to 110 + 24 = 134.
                        // The box shrinks by 72, from 233 to 161.
                        if (paramTitles.Count > 0)
                        {
                            this.slaveGatePanel.Show();

                            this.bridgeMasrterPanel.Show();
                            this.slaveGatePanel.Location = new Point(slaveGatePanel.Location.X, slaveTunGatePanel.Location.Y);
                            this.bridgeMasrterPanel.Location = new Point(bridgeMasrterPanel.Location.X, slaveGatePanel.Location.Y + slaveGatePanel.Height);

                            // authPanel goes directly under the master panel in this branch.
                            ypoint = bridgeMasrterPanel.Location.Y + bridgeMasrterPanel.Height;

                            this.gatewayTypeStatLabel.Text = Language.GetTranslation("bridge.mastertunconn");

                            // Each key is optional. A missing key leaves its textbox with its
                            // current text.
                            if (paramTitles.ContainsKey("TunnelAddr"))
                                remIpTunTextBox.Text = paramTitles["TunnelAddr"].ToString();
                            if (paramTitles.ContainsKey("TunnelPort"))
                                remPortTunTextBox.Text = paramTitles["TunnelPort"].ToString();
                            if (paramTitles.ContainsKey("SipProxyPort"))
                                locPortTunTextBox.Text = paramTitles["SipProxyPort"].ToString();

                        }
                        else
                        {
                            this.bridgeMasrterPanel.Hide();
                            this.slaveGatePanel.Hide();
                            // Both extra panels are hidden too, so the shrink is 72 + 24 + 24 =
                            // 120. That leaves the box 113 high with authPanel at Y 86.
                            hooght += this.bridgeMasrterPanel.Height + this.slaveGatePanel.Height;

                            this.gatewayTypeStatLabel.Text = Language.GetTranslation("Master Bridge (Receive Registration Requests)");
                        }
                        // authPanel takes the ypoint left by whichever branch ran.
                        this.authPanel.Location = new Point(authPanel.Location.X, ypoint);
                        this.bridgeGroupBox.Size = new Size(this.bridgeGroupBox.Size.Width, this.bridgeGroupBox.Size.Height - hooght);
                        break;

                    // Slave case. The remote host and port come from the gateway's VoipProvider
                    // fields, not from the tunnel file.
                    case GatewayType.GWTYPE_MN_VOIP_PROVIDER:
                        this.gatewayTypeStatLabel.Text = Language.GetTranslation("Slave Bridge (Send Registration Requests)");

                        slaveTunGatePanel.Hide();
                        this.bridgeMasrterPanel.Hide();
                        // With the designer values, slaveGatePanel moves from Y 157 to 86 and
                        // authPanel to 86 + 24 = 110. The box shrinks by 72 + 24, from 233 to 137.
                        this.slaveGatePanel.Location = new Point(slaveGatePanel.Location.X, slaveTunGatePanel.Location.Y);
                        this.authPanel.Location = new Point(authPanel.Location.X, this.slaveGatePanel.Location.Y + slaveGatePanel.Height);
                        this.bridgeGroupBox.Size = new Size(this.bridgeGroupBox.Size.Width, this.bridgeGroupBox.Size.Height - slaveTunGatePanel.Height - bridgeMasrterPanel.Height);

                        // Gateways of this type are read as VoipProvider objects here and in
                        // SaveSettings.
                        remIpTunTextBox.Text = (_gateway as VoipProvider).Host;
                        remPortTunTextBox.Text = (_gateway as VoipProvider).Port.ToString();
                        timeBtwRegTextBox.Text = (_gateway as VoipProvider).TimeBetweenReg.ToString();
                        break;

                    // Tunnel case. It uses slaveTunGatePanel and hides the two panels below it.
                    case GatewayType.GWTYPE_VOIP_PROVIDER:
                        this.gatewayTypeStatLabel.Text = Language.GetTranslation("bridge.tunconn");

                        slaveGatePanel.Hide();
                        this.bridgeMasrterPanel.Hide();
                        // authPanel moves up to where slaveGatePanel sat (Y 157), and the box
                        // shrinks by 24 + 24, from 233 to 185.
                        this.authPanel.Location = new Point(authPanel.Location.X, slaveGatePanel.Location.Y);
                        this.bridgeGroupBox.Size = new Size(this.bridgeGroupBox.Size.Width, this.bridgeGroupBox.Size.Height - slaveGatePanel.Height - bridgeMasrterPanel.Height);

                        locIpRecTunTextBox.Text = (_gateway as VoipProvider).Host;
                        portLocIpTextBox.Text = (_gateway as VoipProvider).Port.ToString();
                        remIpRecTunTextBox.Text = (_gateway as VoipProvider).ProxyHost;
                        timeBtwRegTextBox.Text = (_gateway as VoipProvider).TimeBetweenReg.ToString();

                        // The local-address combo is filled only while it is empty, so running
                        // this again adds no duplicates. "localhost" is the fallback entry when no
                        // local IPs are known.
                        if(locTunEndComboBox.Items.Count == 0)
                        {
                            locTunEndComboBox.Items.AddRange(Utilities.LocalIps);
                            if (locTunEndComboBox.Items.Count == 0)
                                locTunEndComboBox.Items.Add("localhost");
                            // Selects the saved STUN server host. If that host is not in the list,
                            // SelectedItem stays null and the first entry is chosen.
                            locTunEndComboBox.SelectedItem = (_gateway as VoipProvider).StunServerHost;
                            if (locTunEndComboBox.SelectedItem == null)
                                locTunEndComboBox.SelectedIndex = 0;
                        }

                        // When the tunnel file exists, its values for this line replace the remote
                        // host just taken from ProxyHost and fill both tunnel ports. Missing keys
                        // yield empty strings.
                        string teinPath = Path.Combine(Utilities.AppPath, Utilities.TunnelIni);
                        if (File.Exists(teinPath))
                        {
                            remIpRecTunTextBox.Text = IniFiles.GetPrivateProfileSectString(this._extLine.Number, "TunnelAddr", teinPath, string.Empty);
                            portRemTunTextBox.Text = IniFiles.GetPrivateProfileSectString(this._extLine.Number, "TunnelPort", teinPath, string.Empty);
                            portLocEndTextBox.Text = IniFiles.GetPrivateProfileSectString(this._extLine.Number, "SipProxyPort", teinPath, string.Empty);
                        }

                        break;
                }

                // Re-stacks the groups top to bottom, each DistBtCtrls below the previous one's
                // bottom, starting from the shrunken bridgeGroupBox. Each position depends on the
                // one placed before it, so the order of these lines matters.
                this.offHoursGroupBox.Location = new Point(offHoursGroupBox.Location.X, bridgeGroupBox.Location.Y + bridgeGroupBox.Height + Utilities.DistBtCtrls);
                this.sameAsOffCheckBox.Location = new Point(sameAsOffCheckBox.Location.X, offHoursGroupBox.Location.Y + offHoursGroupBox.Height + Utilities.DistBtCtrls);
                // This gap is 2 pixels tighter than the others.
                this.outOffHoursGroupBox.Location = new Point(outOffHoursGroupBox.Location.X, sameAsOffCheckBox.Location.Y + sameAsOffCheckBox.Height + Utilities.DistBtCtrls - 2);
                this.otherOptGroupBox.Location = new Point(otherOptGroupBox.Location.X, outOffHoursGroupBox.Location.Y + outOffHoursGroupBox.Height + Utilities.DistBtCtrls);
                this.bridgeCapabilities.Location = new Point(bridgeCapabilities.Location.X, otherOptGroupBox.Location.Y + otherOptGroupBox.Height + Utilities.DistBtCtrls);
                this.providerCodecs.Location = new Point(providerCodecs.Location.X, bridgeCapabilities.Location.Y + bridgeCapabilities.Height + Utilities.DistBtCtrls);
                // X is reset to the captured designer value, and only Y follows the stack.
                this.buttonsPanel.Location = new Point(this.btnPanelXPos, providerCodecs.Location.Y + providerCodecs.Height + Utilities.DistBtCtrls);

                authPassTextBox.Text = this._extLine.AuthPassword;
                // Maps the line direction onto the two checkboxes, with INVALID clearing both.
                // SaveSettings maps them back the same way.
                switch (this._extLine.Direction)
                {
                    case DirectionType.INVALID:
                        outboundCallsCheckBox.Checked = false;
                        incomingCallsCheckBox.Checked = false;
                        break;
                    case DirectionType.INBOUND:
                        outboundCallsCheckBox.Checked = false;
                        incomingCallsCheckBox.Checked = true;
                        break;
                    case DirectionType.OUTBOUND:
                        outboundCallsCheckBox.Checked = true;
                        incomingCallsCheckBox.Checked = false;
                        break;
                    case DirectionType.TWOWAY:
                        outboundCallsCheckBox.Checked = true;
                        incomingCallsCheckBox.Checked = true;
                        break;
                }

                // Displayed as text and validated as numeric on save.
                this.maxCallsTextBox.Text = this._extLine.SimultaneousCalls.ToString();

                // Extensions feed four combos: the extension and voicemail choices of both rule
                // groups. Each item's text is number, first name and last name, and its value is
                // the Extension object.
                Extension[] extsArr = tenant.GetExtensions();
                string displayText;
                foreach (Extension ext in extsArr )
                {
                    displayText = ext.Number + " " + ext.FirstName + " " + ext.LastName;

                    // A separate GenericComboItem is created per combo, so the combos never share
                    // an item object.
                    this.extOutOffComboBox.Items.Add(new GenericComboItem(displayText, ext));
                    this.extOffComboBox.Items.Add(new GenericComboItem(displayText, ext));
                    this.voiceMOutOffComboBox.Items.Add(new GenericComboItem(displayText, ext));
                    this.voiceMOffComboBox.Items.Add(new GenericComboItem(displayText, ext));
                }

                // Special menus and the first gateway conference place are offered only as
                // extension destinations, with the number as text.
                SpecialMenu[] menuArr = tenant.GetSpecialMenus();
                foreach (SpecialMenu menu in menuArr)
                {
                    this.extOutOffComboBox.Items.Add(new GenericComboItem(menu.Number, menu));
                    this.extOffComboBox.Items.Add(new GenericComboItem(menu.Number, menu));
                }
                ConferencePlaceExtension[] conArr = tenant.GetConferencePlaceExtensions();
                foreach (ConferencePlaceExtension con in conArr)
                {
                    if (con.IsGateway)
                    {
                        this.extOutOffComboBox.Items.Add(new GenericComboItem(con.Number, con));
                        this.extOffComboBox.Items.Add(new GenericComboItem(con.Number, con));
                        // Stops after the first conference place marked IsGateway, so at most one
                        // is added.
                        break;
                    }
                }
               
                // Ring groups and queues share one combo per group. On load, both the ring-all and
                // the queue destination types select that combo's radio.
                RingGroup[] ringArr = tenant.GetRingGroups();
                foreach (RingGroup ring in ringArr)
                {
                    displayText = ring.Number + " " + ring.Name;
                    this.rngGrqOutOffComboBox.Items.Add(new GenericComboItem(displayText, ring));
                    this.ringGrqOffComboBox.Items.Add(new GenericComboItem(displayText, ring));
                }
                SOLLAVEX.Configuration.Queue[] queueArr = tenant.GetQueues();
                foreach (SOLLAVEX.Configuration.Queue queue in queueArr)
                {
                    displayText = queue.Number + " " + queue.Name;
                    this.rngGrqOutOffComboBox.Items.Add(new GenericComboItem(displayText, queue));
                    this.ringGrqOffComboBox.Items.Add(new GenericComboItem(displayText, queue));
                }
                // IVRs get their own combo per group.
                IVR[] ivrArr = tenant.GetIVRs();
                foreach (IVR ivr in ivrArr)
                {
                    displayText = ivr.Number + " " + ivr.Name;
                    this.ivrOutOffComboBox.Items.Add(new GenericComboItem(displayText, ivr));
                    this.ivrOffComboBox.Items.Add(new GenericComboItem(displayText, ivr));
                }

                // Rules 0 and 1 are read by position. SaveSettings writes them back in the same
                // order, with hours Outside first and hours Inside second.
                if (_extLine.RoutingRules.Length > 0)
                {
                    // Seeded from the rules so that both fields hold the stored types before any
                    // radio is touched.
                    this.offHoursDest = _extLine.RoutingRules[0].Forward.To;
                    this.outOffHoursDest = _extLine.RoutingRules[1].Forward.To;

                    // Checks the radio for rule 0's destination. For internal targets, it selects
                    // the combo item whose DN number matches the rule's Internal.
                    switch (_extLine.RoutingRules[0].Forward.To)
                    {
                        case DestinationType.DestinationTypeEndCall :
                            this.endCallOffRadioButton.Checked = true;
                            break;
                        case DestinationType.DestinationTypeExtension :
                            this.extOffRadioButton.Checked = true;
                            // SetComboIndex leaves the combo unselected if the stored target is no
                            // longer in it, and SetComboDefValue later picks the first item.
                            this.SetComboIndex(this.extOffComboBox, this._extLine.RoutingRules[0].Forward.Internal);
                            break;
                        // Ring-all and queue destinations both select the shared ring/queue radio.
                        case DestinationType.DestinationTypeRingAllAvailableAgents:
                        case DestinationType.DestinationTypeCallQueue:
                            this.ringGQOffRadioButton.Checked = true;
                            this.SetComboIndex(this.ringGrqOffComboBox, this._extLine.RoutingRules[0].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeIVR:
                            this.ivrOffRadioButton.Checked = true;
                            this.SetComboIndex(this.ivrOffComboBox, this._extLine.RoutingRules[0].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeVoicemail:
                            this.voiceMOffRadioButton.Checked = true;
                            this.SetComboIndex(this.voiceMOffComboBox, this._extLine.RoutingRules[0].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeExternalNumber:
                            this.extNoOffRadioButton.Checked = true;
                            // An external number goes straight into the textbox, with no combo
                            // involved.
                            this.extNoOffTextBox.Text = this._extLine.RoutingRules[0].Forward.External;
                            break;
                    }

                    // Same mapping for rule 1, into the controls of outOffHoursGroupBox.
                    switch (_extLine.RoutingRules[1].Forward.To)
                    {
                        case DestinationType.DestinationTypeEndCall:
                            this.endCallOutOffRadioButton.Checked = true;
                            break;
                        case DestinationType.DestinationTypeExtension:
                            this.extOutOffRadioButton.Checked = true;
                            this.SetComboIndex(this.extOutOffComboBox, this._extLine.RoutingRules[1].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeRingAllAvailableAgents:
                        case DestinationType.DestinationTypeCallQueue:
                            this.ringGqOutOffRadioButton.Checked = true;
                            this.SetComboIndex(this.rngGrqOutOffComboBox, this._extLine.RoutingRules[1].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeIVR:
                            this.ivrOutOffRadioButton.Checked = true;
                            this.SetComboIndex(this.ivrOutOffComboBox, this._extLine.RoutingRules[1].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeVoicemail:
                            this.voiceMailOutOffRadioButton.Checked = true;
                            this.SetComboIndex(this.voiceMOutOffComboBox, this._extLine.RoutingRules[1].Forward.Internal);
                            break;
                        case DestinationType.DestinationTypeExternalNumber:
                            this.extNoOutOffRadioButton.Checked = true;
                            this.extNoOutOffTextBox.Text = this._extLine.RoutingRules[1].Forward.External;
                            break;
                    }
                }

                // Checked only when both rules have the same destination type and target. End call
                // needs nothing more, external numbers must match as text, and any other type
                // compares the two Internal values with ==. For example, both forwarding to
                // 5551234 gives checked, while 5551234 and 5559999 gives unchecked.
                this.sameAsOffCheckBox.Checked = (this.offHoursDest == this.outOffHoursDest) && 
                    ((this.offHoursDest == DestinationType.DestinationTypeEndCall) ||
                    (this.offHoursDest == DestinationType.DestinationTypeExternalNumber && _extLine.RoutingRules[0].Forward.External.ToString().Equals(_extLine.RoutingRules[1].Forward.External.ToString())) ||
                    (this.offHoursDest != DestinationType.DestinationTypeEndCall && this.offHoursDest != DestinationType.DestinationTypeExternalNumber &&
                    _extLine.RoutingRules[0].Forward.Internal == _extLine.RoutingRules[1].Forward.Internal));
                
                // Called directly so that the hide/show layout matches the state just computed.
                this.sameAsOffCheckBox_CheckedChanged(this.sameAsOffCheckBox, EventArgs.Empty);
                // Each destination combo gets its first item as a default, or is disabled when
                // empty. Its Tag is pointed at its radio for ComboBox_Click.
                this.SetComboDefValue(this.extOffComboBox, this.extOffRadioButton);
                this.SetComboDefValue(this.ringGrqOffComboBox, this.ringGQOffRadioButton);
                this.SetComboDefValue(this.ivrOffComboBox, this.ivrOffRadioButton);
                this.SetComboDefValue(this.voiceMOffComboBox, this.voiceMOffRadioButton);

                this.SetComboDefValue(this.extOutOffComboBox, this.extOutOffRadioButton);
                this.SetComboDefValue(this.rngGrqOutOffComboBox, this.ringGqOutOffRadioButton);
                this.SetComboDefValue(this.ivrOutOffComboBox, this.ivrOutOffRadioButton);
                this.SetComboDefValue(this.voiceMOutOffComboBox, this.voiceMailOutOffRadioButton);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the six radios of offHoursGroupBox. The sender's Tag, set in
        /// InitializeComponent, is cast back to a DestinationType.
        /// </summary>
        private void offHours_CheckedChanged(object sender, EventArgs e)
        {
            this.offHoursDest = (DestinationType)((RadioButton)sender).Tag;
        }

        /// <summary>
        /// Same as offHours_CheckedChanged, for the radios of outOffHoursGroupBox, writing
        /// outOffHoursDest.
        /// </summary>
        private void outOffHours_CheckedChanged(object sender, EventArgs e)
        {
            this.outOffHoursDest = (DestinationType)((RadioButton)sender).Tag;
        }

        /// <summary>
        /// Saves, and only on success returns to the bridge list.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.SaveSettings())
            {
                // Changing the tree selection to the Bridges node is tried first. When that
                // returns false, a new BridgeView is placed directly in the parent panel.
                if (!Utilities.ChangeTreeSel(this, NodeType.Bridges))
                {
                    WebGuiInterface.ItemsView.BridgeView trunkView = new ItemsView.BridgeView(this._tenantIndex);
                    Utilities.ControlToPanel(this.Parent as Panel, trunkView);
                }
            }

        }

        /// <summary>
        /// Discards the edits and returns to the bridge list the same way as OK, without saving.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (!Utilities.ChangeTreeSel(this, NodeType.Bridges))
            {
                WebGuiInterface.ItemsView.BridgeView trunkView = new ItemsView.BridgeView(this._tenantIndex);
                Utilities.ControlToPanel(this.Parent as Panel, trunkView);
            }
        }

        /// <summary>
        /// Saves but keeps the form open. The result is not used, because failures are already
        /// reported inside SaveSettings.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            this.SaveSettings();
        }

        /// <summary>
        /// Validates the form and writes it back. It returns false at the first failing check after
        /// marking that field, and true once the line is saved. The order is: common checks,
        /// destination checks, gateway fields, type-specific checks and tunnel-file writes, gateway
        /// Save, routing rules, then line Save.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                PhoneSystem root = PhoneSystem.Root;
                Tenant tenant = root.GetTenants()[_tenantIndex];

                // Targets for rules 0 and 1: a DN object from a combo item, or the external number
                // text. Both stay null for end call.
                object offObj = null;
                object outObj = null;

                // The virtual number must be non-empty, match NumericRegExp and contain no comma.
                if (extNoTextBox.Text == string.Empty || 
                    !Utilities.NumericRegExp.IsMatch(extNoTextBox.Text) || extNoTextBox.Text.Contains(","))
                {
                    MessageBox.Show(Language.GetTranslation("addbridge.invaidvirtext"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // SetError marks the textbox together with its label. The ClearError calls
                    // later remove that mark once the field passes.
                    Utilities.SetError(extNoTextBox, virtExtlabel);
                    return false;
                }

                // Rejects a number already used by any other DN of the tenant. The line's own
                // entry is skipped by reference, so keeping the same number passes.
                DN[] dnArr = tenant.GetDN();
                foreach (DN dn in dnArr)
                {
                    if (dn.Number.Equals(extNoTextBox.Text.Trim()) && this._extLine != dn)
                    {
                        MessageBox.Show(Language.GetTranslation("addbridge.duplicatevirtext"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.SetError(extNoTextBox, virtExtlabel);
                        return false;
                    }
                }

                // A red border is the mark SetError leaves. It is cleared only once the field
                // passes.
                if (extNoTextBox.BorderColor == Color.Red)
                    Utilities.ClearError(extNoTextBox, virtExtlabel);

                if (bridgeNameTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("addbridge.emptyname"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(bridgeNameTextBox, bridgeNameLabel);
                    return false;
                }

                // Names must be unique among the three bridge gateway types across the whole phone
                // system, not just this tenant. Gateways of other types may share the name.
                Gateway[] gatewaysArr = root.GetGateways();
                foreach (Gateway gwe in gatewaysArr)
                {
                    if (gwe.Type == GatewayType.GWTYPE_VOIP_PROVIDER ||
                        gwe.Type == GatewayType.GWTYPE_MN_VOIP_PROVIDER || gwe.Type == GatewayType.GWTYPE_VOIP_PROVIDER_LORRORIX)
                    {
                        // The gateway being edited is skipped by reference, so keeping its own
                        // name passes.
                        if (gwe.Name.Equals(bridgeNameTextBox.Text) && this._gateway != gwe)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.duplicatename"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(bridgeNameTextBox, bridgeNameLabel);
                            return false;
                        }
                    }
                }

                if (bridgeNameTextBox.BorderColor == Color.Red)
                    Utilities.ClearError(bridgeNameTextBox, bridgeNameLabel);

                // Only emptiness is checked here. The password is trimmed when written.
                if (authPassTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Language.GetTranslation("addbridge.emptyauthpass"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Utilities.SetError(authPassTextBox, authPassLabel);
                    return false;
                }

                if (authPassTextBox.BorderColor == Color.Red)
                    Utilities.ClearError(authPassTextBox, authPassLabel);

                // CheckData lets disabled boxes pass, so the master type, whose interval box is
                // disabled, skips this check. No port range applies to these two fields.
                if (!this.CheckData(timeBtwRegTextBox, timeBtwRegLabel, "addbridge.invalidtime"))
                    return false;

                if (!this.CheckData(maxCallsTextBox, maxCallsLabel, "editbridge.invalidmaxcalls"))
                    return false;

                
                // Clears the marks on all ten destination controls first, so only the field that
                // fails now shows red.
                Utilities.ClearError(extOffComboBox, extOffRadioButton);
                Utilities.ClearError(ringGrqOffComboBox, ringGQOffRadioButton);
                Utilities.ClearError(ivrOffComboBox, ivrOffRadioButton);
                Utilities.ClearError(voiceMOffComboBox, voiceMOffRadioButton);
                Utilities.ClearError(extNoOffTextBox, extNoOffRadioButton);

                Utilities.ClearError(extOutOffComboBox, extOutOffRadioButton);
                Utilities.ClearError(rngGrqOutOffComboBox, ringGqOutOffRadioButton);
                Utilities.ClearError(ivrOutOffComboBox, ivrOutOffRadioButton);
                Utilities.ClearError(voiceMOutOffComboBox, voiceMailOutOffRadioButton);
                Utilities.ClearError(extNoOutOffTextBox, extNoOutOffRadioButton);

                // End call needs no target, so it has no case and offObj stays null. Every other
                // type needs a combo selection, or non-blank text for an external number.
                switch (this.offHoursDest)
                {
                    case DestinationType.DestinationTypeExtension:
                        if (this.extOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(this.extOffComboBox, this.extOffRadioButton);
                            return false;
                        }
                        // The stored target is the object wrapped by the combo item, such as an
                        // Extension, SpecialMenu or conference place.
                        offObj = ((GenericComboItem)this.extOffComboBox.SelectedItem).value;
                        break;

                    // The ring/queue radio's Tag is CallQueue, which is the value matched here.
                    // The selected item may be a ring group or a queue.
                    case DestinationType.DestinationTypeCallQueue:
                        if (this.ringGrqOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(this.ringGrqOffComboBox, this.ringGQOffRadioButton);
                            return false;
                        }
                        offObj = ((GenericComboItem)this.ringGrqOffComboBox.SelectedItem).value;
                        break;

                    case DestinationType.DestinationTypeIVR:
                        if (this.ivrOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.ivr"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(this.ivrOffComboBox, this.ivrOffRadioButton);
                            return false;
                        }
                        offObj = ((GenericComboItem)this.ivrOffComboBox.SelectedItem).value;
                        break;

                    case DestinationType.DestinationTypeVoicemail:
                        if (this.voiceMOffComboBox.SelectedItem == null)
                        {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(this.voiceMOffComboBox, this.voiceMOffRadioButton);
                            return false;
                        }
                        offObj = ((GenericComboItem)this.voiceMOffComboBox.SelectedItem).value;
                        break;

                    case DestinationType.DestinationTypeExternalNumber:
                        if (this.extNoOffTextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("create_extline_rule"),
                            Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(this.extNoOffTextBox, this.extNoOffRadioButton);
                            return false;
                        }
                        // The untrimmed text is stored, although the blank check trims.
                        offObj = extNoOffTextBox.Text;
                        break;
                }

                // When the two groups are linked, the rule-1 controls are not validated.
                if (!this.sameAsOffCheckBox.Checked)
                {
                    switch (this.outOffHoursDest)
                    {
                        case DestinationType.DestinationTypeExtension:
                            if (this.extOutOffComboBox.SelectedItem == null)
                            {
                                MessageBox.Show(Language.GetTranslation("ringgr.createext"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(this.extOutOffComboBox, this.extOutOffRadioButton);
                                return false;
                            }
                            outObj = ((GenericComboItem)this.extOutOffComboBox.SelectedItem).value;
                            break;

                        case DestinationType.DestinationTypeCallQueue:
                            if (this.rngGrqOutOffComboBox.SelectedItem == null)
                            {
                                MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(this.rngGrqOutOffComboBox, this.ringGqOutOffRadioButton);
                                return false;
                            }
                            outObj = ((GenericComboItem)this.rngGrqOutOffComboBox.SelectedItem).value;
                            break;

                        case DestinationType.DestinationTypeIVR:
                            if (this.ivrOutOffComboBox.SelectedItem == null)
                            {
                                MessageBox.Show(Language.GetTranslation("ringgr.ivr"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(this.ivrOutOffComboBox, this.ivrOutOffRadioButton);
                                return false;
                            }
                            outObj = ((GenericComboItem)this.ivrOutOffComboBox.SelectedItem).value;
                            break;

                        case DestinationType.DestinationTypeVoicemail:
                            if (this.voiceMOutOffComboBox.SelectedItem == null)
                            {
                                MessageBox.Show(Language.GetTranslation("ringgr.createext"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(this.voiceMOutOffComboBox, this.voiceMailOutOffRadioButton);
                                return false;
                            }
                            outObj = ((GenericComboItem)this.voiceMOutOffComboBox.SelectedItem).value;
                            break;

                        case DestinationType.DestinationTypeExternalNumber:
                            if (this.extNoOutOffTextBox.Text.Trim() == string.Empty)
                            {
                                MessageBox.Show(Language.GetTranslation("create_extline_rule"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(this.extNoOutOffTextBox, this.extNoOutOffRadioButton);
                                return false;
                            }
                            outObj = extNoOutOffTextBox.Text;
                            break;
                    }
                }
                else
                {
                    // Rule 1 copies both the type and the target of rule 0.
                    outOffHoursDest = offHoursDest;
                    outObj = offObj;
                }

                // _oldVirtualNumber still holds the number last saved, so the tunnel file can be
                // updated from the old name to the new one.
                _extLine.Number = extNoTextBox.Text;

                // These fields change the in-memory gateway before the type-specific checks run,
                // so a later return false leaves them changed but not saved.
                // RequireRegistrationFor is always set to REGISTER_ALL.
                _gateway.Name = bridgeNameTextBox.Text;
                _gateway.RequireRegistrationFor = RequireRegistrationForType.REGISTER_ALL;
                _gateway.EnableSRTP = switchSRTPCheckBox.Checked;
                _gateway.SupportReinvite = reinviteCheckBox.Checked;
                _gateway.SupportReplaces = replaceCheckBox.Checked;
                _gateway.DeliverAudio = pbxDeliveryAudioCheckBox.Checked;

                // Codec order on the gateway follows the assigned list from top to bottom, which
                // the up and down buttons change.
                List<Codec> codecArry = new List<Codec>();
                foreach (Object item in assignedCodecsListBox.Items)
                {
                    codecArry.Add((((GenericComboItem)item).value as Codec));
                }
                _gateway.Codecs = codecArry.ToArray();

                // Type-specific validation and storage. For the two tunnel types it also rewrites
                // the line's tunnel section and the Bridges list.
                switch (_gateway.Type)
                {
                    case GatewayType.GWTYPE_VOIP_PROVIDER_LORRORIX:
                        // Only the tunnel-master layout shows this panel, so a plain master bridge
                        // skips the tunnel file entirely.
                        if (this.bridgeMasrterPanel.Visible)
                        {
                            string teinPath = string.Empty;
                            string[]extNums = new string[0];
                            teinPath = Path.Combine(Utilities.AppPath,
                                  Utilities.TunnelIni);

                            // Collects the SipProxyPort of every other bridge listed under
                            // Bridges. The line's current and old numbers are skipped so that its
                            // own port does not count as a clash. The literal token Conn1 is
                            // removed before splitting on spaces.
                            List<string> portArr = new List<string>();
                            if (File.Exists(teinPath))
                            {
                                
                                string numsString = IniFiles.GetPrivateProfileSectString("Bridge", "Bridges", teinPath, string.Empty);
                                if (numsString.Contains("Conn1"))
                                    numsString = numsString.Replace("Conn1", "");
                                
                                extNums = numsString.Split(' ');
                                foreach (string extNum in extNums)
                                {
                                    // Empty entries from doubled spaces are skipped as well.
                                    if (extNum != string.Empty && !extNum.Equals(this._extLine.Number) && !extNum.Equals(_oldVirtualNumber))
                                    {
                                        string port = IniFiles.GetPrivateProfileSectString(extNum, "SipProxyPort", teinPath, string.Empty);
                                        portArr.Add(port);
                                    }
                                }
                            }

                            // Example: if bridge 201 uses 5070 and this form asks for 5070, the
                            // save stops here. The clash check runs before the numeric and range
                            // checks on the same port.
                            if (portArr.Contains(locPortTunTextBox.Text))
                            {
                                MessageBox.Show(Language.GetTranslation("addbridge.portinuse"),
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Utilities.SetError(locPortTunTextBox, locPortTunLabel);
                                return false;
                            }

                            // Both ports must be numeric and within 0 to 65535.
                            if (!this.CheckData(remPortTunTextBox, remPortTunLabel, "addbridge.invalidport", true))
                                return false;

                            if (!this.CheckData(locPortTunTextBox, locPortTunLabel, "addbridge.invalidport", true))
                                return false;

                            // The address is marked before the message is shown, the reverse of
                            // the order used elsewhere in this method.
                            if (remIpTunTextBox.Text == string.Empty)
                            {
                                Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            // Accepts either an IP address or a domain name.
                            if (!Utilities.IPValidatorRegex.IsMatch(remIpTunTextBox.Text) && !Utilities.DomainRegex.IsMatch(remIpTunTextBox.Text))
                            {
                                Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"), 
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            Utilities.ClearError(remIpTunTextBox, remIpTunLabel);

                            // The file is updated only if it already exists. This method never
                            // creates it.
                            if (File.Exists(teinPath))
                            {
                                // After a number change, the old section is deleted and everything
                                // is written under the new number.
                                if (!this._oldVirtualNumber.Equals(_extLine.Number))
                                    IniFiles.DeleteSection(this._oldVirtualNumber, teinPath);
                                bool restartRequired = false;
                                bool needRestart = false;
                                // Both restart flags are passed by ref to each write. The six keys
                                // written are Name, TunnelAddr, TunnelPort, Password, SipProxyPort
                                // and ID.
                                Utilities.WritePrivateProfileStr(_extLine.Number, "Name", _gateway.Name, teinPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "TunnelAddr", remIpTunTextBox.Text, teinPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "TunnelPort", remPortTunTextBox.Text, teinPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "Password", authPassTextBox.Text.Trim(), teinPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "SipProxyPort", locPortTunTextBox.Text, teinPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "ID", _extLine.AuthID, teinPath, ref restartRequired, ref needRestart);

                                // Rebuilds Bridges by keeping every listed number except the old
                                // one and then appending the current number. For example, "201
                                // 202" with old 202 and new 205 gives "201 205". An unchanged
                                // number moves to the end.
                                string numArr = string.Empty;
                                foreach (String extNum in extNums)
                                {
                                    if (extNum != string.Empty && !extNum.Equals(_oldVirtualNumber))
                                        numArr += extNum + " ";
                                }
                                numArr += _extLine.Number;
                                IniFiles.WritePrivateProfileStr("Bridge", "Bridges", numArr, teinPath);

                                // If only restartRequired is set, the user is asked, with
                                // RestartTunnel passed as the dialog callback. If needRestart is
                                // set, the tunnel service is restarted without asking.
                                if (restartRequired && !needRestart)
                                {
                                    MessageBox.Show(Language.GetTranslation("The brivolia tunnel service needs to be restarted for the settings to come into effect. Do you want to restart now?"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, Utilities.RestartTunnel);
                                }
                                else if (needRestart)
                                {
                                    Utilities.RestartService(ServicesNames.TunnelingProxy);
                                }
                            }
                        }
                        break;

                    // Slave bridge. Only the remote host and port are validated, then stored on
                    // the VoipProvider together with the registration interval. The tunnel file is
                    // not touched.
                    case GatewayType.GWTYPE_MN_VOIP_PROVIDER:
                        if (remIpTunTextBox.Text == string.Empty)
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                            return false;
                        }
                        if (!Utilities.IPValidatorRegex.IsMatch(remIpTunTextBox.Text) && !Utilities.DomainRegex.IsMatch(remIpTunTextBox.Text))
                        {
                            MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Utilities.SetError(remIpTunTextBox, remIpTunLabel);
                            return false;
                        }
                        if (remIpTunTextBox.BorderColor == Color.Red)
                            Utilities.ClearError(remIpTunTextBox, remIpTunLabel);

                        // The port must be numeric and within 0 to 65535, which keeps the ushort
                        // cast below in range.
                        if (!this.CheckData(remPortTunTextBox, remPortTunLabel, "addbridge.invalidport", true))
                            return false;

                        (_gateway as VoipProvider).Host = remIpTunTextBox.Text;
                        (_gateway as VoipProvider).Port = (ushort)Utilities.StringToInt( remPortTunTextBox.Text);
                        (_gateway as VoipProvider).TimeBetweenReg = Utilities.StringToInt(this.timeBtwRegTextBox.Text);
                        break;

                    // Tunnel bridge. It runs the same port-clash scan as the master case, against
                    // portLocEndTextBox. It then checks three ports and two addresses before
                    // storing them on the VoipProvider and rewriting the tunnel section.
                    case GatewayType.GWTYPE_VOIP_PROVIDER:
                            string tunPath = string.Empty;
                            string[] numbersArr = new string[0];
                            tunPath = Path.Combine(Utilities.AppPath,
                                  Utilities.TunnelIni);

                            List<string> portsArr = new List<string>();
                            if (File.Exists(tunPath))
                            {

                                string numsString = IniFiles.GetPrivateProfileSectString("Bridge", "Bridges", tunPath, string.Empty);
                                if (numsString.Contains("Conn1"))
                                    numsString = numsString.Replace("Conn1", "");
                                
                                numbersArr = numsString.Split(' ');
                                foreach (string extNum in numbersArr)
                                {
                                    if (extNum != string.Empty && !extNum.Equals(this._extLine.Number) && !extNum.Equals(_oldVirtualNumber))
                                    {
                                        string port = IniFiles.GetPrivateProfileSectString(extNum, "SipProxyPort", tunPath, string.Empty);
                                        portsArr.Add(port);
                                    }
                                }
                            }
                            // Compares the text exactly as typed against the stored port strings.
                            if (portsArr.Contains(portLocEndTextBox.Text))
                            {
                                MessageBox.Show(Language.GetTranslation("addbridge.portinuse"),
                                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Utilities.SetError(portLocEndTextBox, portLocEndLabel);
                                return false;
                            }
                            if (portLocEndTextBox.BorderColor == Color.Red)
                                Utilities.ClearError(portLocEndTextBox, portLocEndLabel);
                            // Checks three ports for 0 to 65535: the local one, the remote tunnel
                            // one and the local tunnel end.
                            if (!this.CheckData(portLocIpTextBox, portLocIpLabel, "addbridge.invalidport", true))
                                return false;
                            if (!this.CheckData(portRemTunTextBox, portRemTunLabel, "addbridge.invalidport", true))
                                return false;
                            if (!this.CheckData(portLocEndTextBox, portLocEndLabel, "addbridge.invalidport", true))
                                return false;
                            // The local address accepts a domain name or an IP address, like the
                            // remote one below.
                            if (locIpRecTunTextBox.Text == string.Empty)
                            {
                                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Utilities.SetError(locIpRecTunTextBox, locIpRecTunLabel);
                                return false;
                            }
                            if (!Utilities.DomainRegex.IsMatch(locIpRecTunTextBox.Text) && !Utilities.IPValidatorRegex.IsMatch(locIpRecTunTextBox.Text))
                            {
                                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Utilities.SetError(locIpRecTunTextBox, locIpRecTunLabel);
                                return false;
                            }
                            if (locIpRecTunTextBox.BorderColor == Color.Red)
                                Utilities.ClearError(locIpRecTunTextBox, locIpRecTunLabel);
                            if (remIpRecTunTextBox.Text == string.Empty)
                            {
                                Utilities.SetError(remIpRecTunTextBox, remIpRecTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.emptyip"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            if (!Utilities.IPValidatorRegex.IsMatch(remIpRecTunTextBox.Text) && !Utilities.DomainRegex.IsMatch(remIpRecTunTextBox.Text))
                            {
                                Utilities.SetError(remIpRecTunTextBox, remIpRecTunLabel);
                                MessageBox.Show(Language.GetTranslation("addbridge.invalidip"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            if (remIpRecTunTextBox.BorderColor == Color.Red)
                                Utilities.ClearError(remIpRecTunTextBox, remIpRecTunLabel);

                            VoipProvider voipProvider = _gateway as VoipProvider;
                            if (portsArr.Contains(portLocEndTextBox.Text))
                            {
                                MessageBox.Show(Language.GetTranslation("This local port is in use. Please enter another one"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            // LoadBridge reads Host, Port, ProxyHost and StunServerHost back into
                            // the same controls. The local tunnel port is read back from the
                            // file's SipProxyPort instead of StunServerPort.
                            voipProvider.Host = locIpRecTunTextBox.Text;
                            voipProvider.Port = (ushort)Utilities.StringToInt( portLocIpTextBox.Text);
                            voipProvider.TimeBetweenReg = Utilities.StringToInt(this.timeBtwRegTextBox.Text);
                            // When LoadBridge reached the tunnel case, it left an item selected in
                            // this combo, with localhost as the fallback.
                            voipProvider.StunServerHost = locTunEndComboBox.SelectedItem.ToString();
                            voipProvider.StunServerPort = (ushort)Utilities.StringToInt(portLocEndTextBox.Text);
                            voipProvider.ProxyHost = remIpRecTunTextBox.Text;

                            // Same section rewrite, Bridges rebuild and restart choice as the
                            // master case, with the name taken from the provider.
                            if (File.Exists(tunPath))
                            {
                                bool restartRequired = false;
                                bool needRestart = false;
                                if (!this._oldVirtualNumber.Equals(_extLine.Number))
                                    IniFiles.DeleteSection(this._oldVirtualNumber, tunPath);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "Name", voipProvider.Name, tunPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "TunnelAddr", remIpRecTunTextBox.Text, tunPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "TunnelPort", portRemTunTextBox.Text, tunPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "Password", authPassTextBox.Text.Trim(), tunPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "SipProxyPort", portLocEndTextBox.Text, tunPath, ref restartRequired, ref needRestart);
                                Utilities.WritePrivateProfileStr(_extLine.Number, "ID", _extLine.AuthID, tunPath, ref restartRequired, ref needRestart);

                                string numArr = string.Empty;
                                foreach (String extNum in numbersArr)
                                {
                                    if (extNum != string.Empty && !extNum.Equals(_oldVirtualNumber))
                                        numArr += extNum + " ";
                                }
                                // The current number is always appended last.
                                numArr += _extLine.Number;

                                IniFiles.WritePrivateProfileStr("Bridge", "Bridges", numArr, tunPath);

                                if (restartRequired && !needRestart)
                                {
                                    MessageBox.Show(Language.GetTranslation("The brivolia tunnel service needs to be restarted for the settings to come into effect. Do you want to restart now?"),
                                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, Utilities.RestartTunnel);
                                }
                                else if (needRestart)
                                {
                                    Utilities.RestartService(ServicesNames.TunnelingProxy);
                                }
                            }

                        break;
                }

                    // Stored for every gateway type, after the type-specific work. The text was
                    // validated as numeric earlier.
                    _extLine.SimultaneousCalls = Utilities.StringToInt(maxCallsTextBox.Text);
                    // The gateway is saved before the line. The line's rules, Gateway link, auth
                    // data and direction are set after this point.
                    _gateway.Save();

                    List<ExternalLineRule> extLineRules = new List<ExternalLineRule>();
                    // Slot 0 receives the inbound rule with condition Other and hours Outside, and
                    // slot 1 the one with hours Inside. Rules that match neither are dropped when
                    // RoutingRules is replaced.
                    ExternalLineRule[] tempRules = new ExternalLineRule[2];

                    // If several rules match the same slot, the last one wins.
                    foreach (ExternalLineRule rule in this._extLine.RoutingRules)
                    {
                        if (rule.Conditions.Condition.Type == RuleConditionType.RuleConditionTypeOther &&
                            rule.Conditions.Hours.Type == RuleHoursType.RuleHoursTypeOutside &&
                            rule.Conditions.CallType.Type == RuleCallTypeType.RuleCallTypeTypeInbound)
                        {
                            tempRules[0] = rule;
                        }
                        if (rule.Conditions.Condition.Type == RuleConditionType.RuleConditionTypeOther &&
                            rule.Conditions.Hours.Type == RuleHoursType.RuleHoursTypeInside &&
                            rule.Conditions.CallType.Type == RuleCallTypeType.RuleCallTypeTypeInbound)
                        {
                            tempRules[1] = rule;
                        }
                    }

                    // If either slot is empty, both rules are created fresh, so a single existing
                    // match is replaced rather than kept.
                    if (tempRules[0] == null || tempRules[1] == null)
                    {
                        tempRules[0] = this._extLine.CreateRoutingRule();
                        tempRules[1] = this._extLine.CreateRoutingRule();

                        // Both rules share condition Other and call type Inbound and differ only
                        // in hours, which is exactly what the scan above matches on.
                        tempRules[0].Conditions.Condition = tempRules[1].Conditions.Condition = root.GetRuleConditionByType(RuleConditionType.RuleConditionTypeOther);
                        tempRules[0].Conditions.Hours = root.GetRuleHourTypeByType(RuleHoursType.RuleHoursTypeOutside);
                        tempRules[1].Conditions.Hours = root.GetRuleHourTypeByType(RuleHoursType.RuleHoursTypeInside);
                        tempRules[0].Conditions.CallType = tempRules[1].Conditions.CallType = root.GetRuleCallTypeByType(RuleCallTypeType.RuleCallTypeTypeInbound);
                    }

                    // Type and target are applied together. SetDestForRule receives null for end
                    // call.
                    tempRules[0].Forward.To = offHoursDest;
                    tempRules[1].Forward.To = outOffHoursDest;

                    Utilities.SetDestForRule(tempRules[0], offObj);
                    Utilities.SetDestForRule(tempRules[1], outObj);

                    extLineRules.Add(tempRules[0]);
                    extLineRules.Add(tempRules[1]);

                    // The line ends up with exactly these two rules.
                    this._extLine.RoutingRules = extLineRules.ToArray();
                    this._extLine.Gateway = this._gateway;

                    // AuthID always follows the trimmed virtual number, and the password is stored
                    // trimmed.
                    this._extLine.AuthID = extNoTextBox.Text.Trim();
                    this._extLine.AuthPassword = authPassTextBox.Text.Trim();

                    // Inverse of the mapping in LoadBridge: both boxes give TWOWAY, only outbound
                    // gives OUTBOUND, only incoming gives INBOUND, and neither gives INVALID.
                    if (this.outboundCallsCheckBox.Checked && this.incomingCallsCheckBox.Checked)
                        this._extLine.Direction = DirectionType.TWOWAY;
                    else if (this.outboundCallsCheckBox.Checked && !this.incomingCallsCheckBox.Checked)
                        this._extLine.Direction = DirectionType.OUTBOUND;
                    else if (!this.outboundCallsCheckBox.Checked && this.incomingCallsCheckBox.Checked)
                        this._extLine.Direction = DirectionType.INBOUND;
                    else
                        this._extLine.Direction = DirectionType.INVALID;

                    _extLine.Save();
                    // The old number is updated only after a successful save, so the next save
                    // treats this number as the one already in the tunnel file.
                    _oldVirtualNumber = _extLine.Number;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any exception, including one from either Save call, is shown and reported to the
                // caller as a failed save.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the first combo item whose value, taken as a DN, has the same Number as dn. It
        /// does nothing when dn is null or nothing matches, leaving SetComboDefValue to pick a
        /// default.
        /// </summary>
        private void SetComboIndex(ComboBox combo, DN dn)
        {
            foreach (Object item in combo.Items)
            {
                if (dn != null && (((GenericComboItem)item).value as DN).Number.Equals(dn.Number))
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs after the saved destinations are selected. A combo with items but no selection gets
        /// its first item, and an empty combo is disabled. The Tag link to the radio is set in both
        /// cases.
        /// </summary>
        private void SetComboDefValue(ComboBox combo, RadioButton button)
        {
            if (combo.SelectedItem == null && combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            else if (combo.Items.Count == 0)
                Utilities.DisableControl(combo, true);

            // ComboBox_Click reads this Tag to find the radio to check.
            combo.Tag = button;
        }

        /// <summary>
        /// Clicking a destination combo checks the radio that SetComboDefValue stored in its Tag,
        /// which in turn updates the matching destination field.
        /// </summary>
        private void ComboBox_Click(object sender, EventArgs e)
        {
            ((RadioButton)((ComboBox)sender).Tag).Checked = true;
        }
        /// <summary>
        /// Clicking the external-number box selects its radio, the same way the combo clicks do.
        /// </summary>
        private void extNoOffTextBox_Click(object sender, EventArgs e)
        {
            extNoOffRadioButton.Checked = true;
        }
        private void extNoOutOffTextBox_Click(object sender, EventArgs e)
        {
            extNoOutOffRadioButton.Checked = true;
        }
        
        /// <summary>
        /// When linked, hides the rule-1 group and moves the groups below up into its place.
        /// Otherwise it shows the group and stacks them below it. In both cases the capabilities
        /// group, the codec group and the button panel are re-stacked from otherOptGroupBox.
        /// </summary>
        private void sameAsOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.sameAsOffCheckBox.Checked)
            {
                this.outOffHoursGroupBox.Hide();
                // Example: with outOffHoursGroupBox at Y 491 and height 195, otherOptGroupBox goes
                // to 491 when hidden and to 686 + DistBtCtrls when shown.
                otherOptGroupBox.Location = new Point(otherOptGroupBox.Location.X, outOffHoursGroupBox.Location.Y);
            }
            else
            {
                this.outOffHoursGroupBox.Show();
                otherOptGroupBox.Location = new Point(otherOptGroupBox.Location.X, outOffHoursGroupBox.Location.Y + outOffHoursGroupBox.Height + Utilities.DistBtCtrls);
            }
            bridgeCapabilities.Location = new Point(bridgeCapabilities.Location.X, 
                otherOptGroupBox.Location.Y + otherOptGroupBox.Height + Utilities.DistBtCtrls);
            providerCodecs.Location = new Point(providerCodecs.Location.X,
                bridgeCapabilities.Location.Y + bridgeCapabilities.Height + Utilities.DistBtCtrls);
            // X comes from btnPanelXPos, as in LoadBridge.
            this.buttonsPanel.Location = new Point(this.btnPanelXPos, providerCodecs.Location.Y + providerCodecs.Height + Utilities.DistBtCtrls);
        }

        /// <summary>
        /// Handles change notices. Only a Gateway that is the same object as _gateway is acted on.
        /// updated false is treated as a deletion, which shows a message and leaves for the default
        /// page. Otherwise the reference is stored again.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (!(obj is Gateway))
                return;

            if ((obj as Gateway) == this._gateway)
            {
                try
                {
                    if (!updated)
                    {
                        MessageBox.Show(Language.GetTranslation("callqueue.async_delete"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
                    }
                    else
                    {
                        this._gateway = obj as Gateway;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message,
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Validates a numeric textbox, and disabled boxes always pass. The text must be non-empty
        /// and match NumericRegExp. Passing any extra bool argument, true or false, also requires a
        /// value from 0 to 65535. On failure it shows the translated message and marks the field,
        /// and on success it clears a red mark.
        /// </summary>
        private bool CheckData(TextBox textBox, Label label, string mess, params bool[] portCheck)
        {
            if (!textBox.Enabled)
                return true;
            // Example with a port check: "5060" passes, "70000" fails the range, and "" fails
            // before any number is read.
            if (textBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(textBox.Text) || 
                (portCheck.Length > 0 && (Utilities.StringToInt(textBox.Text) < 0 || Utilities.StringToInt(textBox.Text) > 65535)))
            {
                MessageBox.Show(Language.GetTranslation(mess), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK,
                 MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return false;
            }
            else if (textBox.BorderColor == Color.Red)
                Utilities.ClearError(textBox, label);

            return true;
        }

        /// <summary>
        /// Fills the capability checkboxes and splits the codecs. The gateway's own codecs go to
        /// the assigned list in their stored order, and every system codec whose name is not among
        /// them goes to the available list. Names, not objects, decide membership.
        /// </summary>
        private void LoadCodecs(Gateway gateway, PhoneSystem ps)
        {

            this.reinviteCheckBox.Checked = gateway.SupportReinvite;
            this.replaceCheckBox.Checked = gateway.SupportReplaces;
            this.pbxDeliveryAudioCheckBox.Checked = gateway.DeliverAudio;

            List<String> codecNames = new List<String>();
            foreach (Codec codec in gateway.Codecs)
            {
                this.assignedCodecsListBox.Items.Add(new GenericComboItem(codec.Name, codec));
                codecNames.Add(codec.Name);
                
            }
            // Preselects the top codec so that the up and down buttons have a target.
            if (this.assignedCodecsListBox.Items.Count > 0)
                this.assignedCodecsListBox.SelectedIndex = 0;

            foreach (Codec codec in ps.GetCodecs())
            {
                if (!codecNames.Contains(codec.Name))
                    this.availCodecsListBox.Items.Add(new GenericComboItem(codec.Name, codec));
            }
        }

        /// <summary>
        /// Moves the selected item one place up by removing and reinserting it. The top item (index
        /// 0) and no selection (-1) are left alone. With several items selected, only SelectedItem
        /// moves.
        /// </summary>
        private void upCodecButton_Click(object sender, EventArgs e)
        {
            if (this.assignedCodecsListBox.SelectedIndex > 0)
            {
                int selIndex = this.assignedCodecsListBox.SelectedIndex;
                Object codSel = this.assignedCodecsListBox.SelectedItem;

                this.assignedCodecsListBox.Items.RemoveAt(selIndex);
                this.assignedCodecsListBox.Items.Insert(selIndex - 1, codSel);
                this.assignedCodecsListBox.SelectedIndex = selIndex - 1;
            }
        }

        /// <summary>
        /// Mirror of the up button: the item is removed, reinserted one index lower and kept
        /// selected.
        /// </summary>
        private void downCodecButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1 and nothing moves. The last item cannot
            // move.
            if (this.assignedCodecsListBox.SelectedIndex >= 0 && this.assignedCodecsListBox.SelectedIndex < this.assignedCodecsListBox.Items.Count - 1)
            {
                int selIndex = this.assignedCodecsListBox.SelectedIndex;
                Object codSel = this.assignedCodecsListBox.SelectedItem;

                this.assignedCodecsListBox.Items.RemoveAt(selIndex);
                this.assignedCodecsListBox.Items.Insert(selIndex + 1, codSel);
                this.assignedCodecsListBox.SelectedIndex = selIndex + 1;
            }
        }

        /// <summary>
        /// Moves every selected available codec to the end of the assigned list. It returns early
        /// when nothing is selected.
        /// </summary>
        private void addCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.availCodecsListBox.SelectedIndex == -1)
                    return;


                // In the free version, a codec shown as g729 in any letter case cannot be
                // assigned.
                if (Utilities.IsFreeVersion && (this.availCodecsListBox.SelectedItem as GenericComboItem).displayText.ToLower().Equals("g729"))
                {
                    Gizmox.WebGUI.Forms.MessageBox.Show(Language.GetTranslation("notavilablefreevers"), Language.GetTranslation("BRIVOLIA Interface"), Gizmox.WebGUI.Forms.MessageBoxButtons.OK, Gizmox.WebGUI.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The duplicate guard compares the ToString of each assigned item with the first
                // selected item only.
                foreach (Object item in this.assignedCodecsListBox.Items)
                {
                    if (item.ToString().Equals(this.availCodecsListBox.SelectedItem.ToString()))
                    {
                        MessageBox.Show(Language.GetTranslation("This codec already exist"),
                        Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // The selection is copied to an array before items move, so the loop does not
                // enumerate a collection it is changing.
                int selIndex = this.availCodecsListBox.SelectedIndex;
                Object[] selected = new Object[this.availCodecsListBox.SelectedItems.Count];

                this.availCodecsListBox.SelectedItems.CopyTo(selected, 0);

                foreach (Object item in selected)
                {
                    this.assignedCodecsListBox.Items.Add(item);
                    this.availCodecsListBox.Items.Remove(item);
                }

                // Keeps the selection at the same index if it still exists, or else the new last
                // item. For example, 3 items with index 2 moved leaves 2 items, so index 1 is
                // selected. An emptied list gets -1.
                if (this.availCodecsListBox.Items.Count > selIndex)
                {
                    this.availCodecsListBox.SelectedIndex = selIndex;
                }
                else
                {
                    this.availCodecsListBox.SelectedIndex = this.availCodecsListBox.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name
                    + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reverse of add. It moves the selected assigned codecs to the end of the available list
        /// with no free-version or duplicate checks, then reselects by the same index rule.
        /// </summary>
        private void removeCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.assignedCodecsListBox.SelectedItem == null)
                    return;

                int selIndex = this.assignedCodecsListBox.SelectedIndex;
                Object[] selected = new Object[this.assignedCodecsListBox.SelectedItems.Count];

                this.assignedCodecsListBox.SelectedItems.CopyTo(selected, 0);

                foreach (Object item in selected)
                {
                    this.availCodecsListBox.Items.Add(item);
                    this.assignedCodecsListBox.Items.Remove(item);
                }

                if (this.assignedCodecsListBox.Items.Count > selIndex)
                {
                    this.assignedCodecsListBox.SelectedIndex = selIndex;
                }
                else
                {
                    this.assignedCodecsListBox.SelectedIndex = this.assignedCodecsListBox.Items.Count - 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + this.GetType().Name
                    + " Error: " + ex.Message + "   " + ex.StackTrace,
                    Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles password masking, with Tag holding the current state. A null Tag counts as
        /// masked, which is how the box starts. '\0' shows plain text and '*' masks it again.
        /// </summary>
        private void showPassButton_Click(object sender, EventArgs e)
        {
            if (this.showPassButton.Tag == null || (bool)this.showPassButton.Tag == false)
            {
                this.authPassTextBox.PasswordChar = '\0';
                this.showPassButton.Tag = true;
            }
            else
            {
                this.authPassTextBox.PasswordChar = '*';
                this.showPassButton.Tag = false;
            }
        }

        /// <summary>
        /// Disposes the component container, which holds toolTip1, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control with its position, text key and nesting. It also wires behavior:
        /// each destination radio's Tag holds the DestinationType read by the CheckedChanged
        /// handlers, combos and external-number boxes get Click handlers, and both codec lists
        /// allow multiple selection. The panel heights set here (72, 24, 24) are the amounts
        /// LoadBridge subtracts when it hides panels.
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
            this.bridgeGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.BridgeNameIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VirtualExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.bridgeMasrterPanel = new Gizmox.WebGUI.Forms.Panel();
            this.locPortTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.locEndTunnPortIB = new Gizmox.WebGUI.Forms.PictureBox();
            this.locPortTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPanel = new Gizmox.WebGUI.Forms.Panel();
            this.showPassButton = new Gizmox.WebGUI.Forms.Button();
            this.AuthPassIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.authPassLabel = new Gizmox.WebGUI.Forms.Label();
            this.authPassTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.slaveGatePanel = new Gizmox.WebGUI.Forms.Panel();
            this.RemoteEndIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.remIpTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remIpTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.remPortTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remPortTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.slaveTunGatePanel = new Gizmox.WebGUI.Forms.Panel();
            this.locTunEndComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.LocalTunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.RemoteTunnelIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.LocalIPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.locIpRecTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.remIpRecTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLocEndLabel = new Gizmox.WebGUI.Forms.Label();
            this.remIpRecTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.portRemTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.locIpRecTunLabel = new Gizmox.WebGUI.Forms.Label();
            this.portLocEndTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.locTunEndLabel = new Gizmox.WebGUI.Forms.Label();
            this.portLocIpTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portRemTunTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.portLocIpLabel = new Gizmox.WebGUI.Forms.Label();
            this.gatewayTypeStatLabel = new Gizmox.WebGUI.Forms.Label();
            this.label3 = new Gizmox.WebGUI.Forms.Label();
            this.bridgeNameLabel = new Gizmox.WebGUI.Forms.Label();
            this.bridgeNameTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.virtExtlabel = new Gizmox.WebGUI.Forms.Label();
            this.otherOptGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.MaxSimIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.TimeIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AllowIncomingIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.AllowOutBoundIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.maxCallsLabel = new Gizmox.WebGUI.Forms.Label();
            this.maxCallsTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.timeBtwRegLabel = new Gizmox.WebGUI.Forms.Label();
            this.timeBtwRegTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.outboundCallsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.incomingCallsCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label15 = new Gizmox.WebGUI.Forms.Label();
            this.label14 = new Gizmox.WebGUI.Forms.Label();
            this.label16 = new Gizmox.WebGUI.Forms.Label();
            this.offHoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.ForwardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.endCallOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringGrqOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringGQOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ivrOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ivrOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.outOffHoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.Extension2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Queue2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVR2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMail2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.Forward2IButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.extNoOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoOutOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.ivrOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ivrOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.ringGqOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.rngGrqOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extOutOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.endCallOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label30 = new Gizmox.WebGUI.Forms.Label();
            this.sameAsOffCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.cancelButton = new Gizmox.WebGUI.Forms.Button();
            this.okButton = new Gizmox.WebGUI.Forms.Button();
            this.buttonsPanel = new Gizmox.WebGUI.Forms.Panel();
            this.applyButton = new Gizmox.WebGUI.Forms.Button();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.switchOnSRTPIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.label1 = new Gizmox.WebGUI.Forms.Label();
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
            this.bridgeCapabilities = new Gizmox.WebGUI.Forms.GroupBox();
            this.switchSRTPCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.switchSRTPLabel = new Gizmox.WebGUI.Forms.Label();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
            this.label2 = new Gizmox.WebGUI.Forms.Label();
            this.pbxDeliveryAudioCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.pbxDeliverAudioLabel = new Gizmox.WebGUI.Forms.Label();
            this.replaceCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.label5 = new Gizmox.WebGUI.Forms.Label();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.reinviteCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.SuspendLayout();
            // bridgeGroupBox
            this.bridgeGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.bridgeGroupBox.Controls.Add(this.BridgeNameIButton);
            this.bridgeGroupBox.Controls.Add(this.VirtualExtIButton);
            this.bridgeGroupBox.Controls.Add(this.bridgeMasrterPanel);
            this.bridgeGroupBox.Controls.Add(this.authPanel);
            this.bridgeGroupBox.Controls.Add(this.slaveGatePanel);
            this.bridgeGroupBox.Controls.Add(this.slaveTunGatePanel);
            this.bridgeGroupBox.Controls.Add(this.gatewayTypeStatLabel);
            this.bridgeGroupBox.Controls.Add(this.label3);
            this.bridgeGroupBox.Controls.Add(this.bridgeNameLabel);
            this.bridgeGroupBox.Controls.Add(this.bridgeNameTextBox);
            this.bridgeGroupBox.Controls.Add(this.extNoTextBox);
            this.bridgeGroupBox.Controls.Add(this.virtExtlabel);
            this.bridgeGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.bridgeGroupBox.Location = new System.Drawing.Point(5, 28);
            this.bridgeGroupBox.Name = "bridgeGroupBox";
            this.bridgeGroupBox.Size = new System.Drawing.Size(885, 233);
            this.bridgeGroupBox.TabIndex = 0;
            this.bridgeGroupBox.Text = "editbridge.grp2.title";
            // BridgeNameIButton
            iconResourceHandle1.File = "help3.png";
            this.BridgeNameIButton.Image = iconResourceHandle1;
            this.BridgeNameIButton.Location = new System.Drawing.Point(506, 44);
            this.BridgeNameIButton.Name = "BridgeNameIButton";
            this.BridgeNameIButton.Size = new System.Drawing.Size(22, 17);
            this.BridgeNameIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.BridgeNameIButton.TabIndex = 4;
            this.BridgeNameIButton.Text = "AddBr.BridgeIButton";
            // VirtualExtIButton
            iconResourceHandle2.File = "help3.png";
            this.VirtualExtIButton.Image = iconResourceHandle2;
            this.VirtualExtIButton.Location = new System.Drawing.Point(506, 19);
            this.VirtualExtIButton.Name = "VirtualExtIButton";
            this.VirtualExtIButton.Size = new System.Drawing.Size(22, 17);
            this.VirtualExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VirtualExtIButton.TabIndex = 4;
            this.VirtualExtIButton.Text = "AddBr.VirtualExtIButton";
            // bridgeMasrterPanel
            this.bridgeMasrterPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.bridgeMasrterPanel.Controls.Add(this.locPortTunTextBox);
            this.bridgeMasrterPanel.Controls.Add(this.locEndTunnPortIB);
            this.bridgeMasrterPanel.Controls.Add(this.locPortTunLabel);
            this.bridgeMasrterPanel.Location = new System.Drawing.Point(3, 180);
            this.bridgeMasrterPanel.Name = "bridgeMasrterPanel";
            this.bridgeMasrterPanel.Size = new System.Drawing.Size(855, 24);
            this.bridgeMasrterPanel.TabIndex = 13;
            // locPortTunTextBox
            this.locPortTunTextBox.Location = new System.Drawing.Point(355, 1);
            this.locPortTunTextBox.Name = "locPortTunTextBox";
            this.locPortTunTextBox.Size = new System.Drawing.Size(142, 20);
            this.locPortTunTextBox.TabIndex = 14;
            // locEndTunnPortIB
            iconResourceHandle3.File = "help3.png";
            this.locEndTunnPortIB.Image = iconResourceHandle3;
            this.locEndTunnPortIB.Location = new System.Drawing.Point(503, 2);
            this.locEndTunnPortIB.Name = "locEndTunnPortIB";
            this.locEndTunnPortIB.Size = new System.Drawing.Size(22, 17);
            this.locEndTunnPortIB.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.locEndTunnPortIB.TabIndex = 4;
            this.locEndTunnPortIB.Text = "AddBr.Port4IButton";
            // locPortTunLabel
            this.locPortTunLabel.Location = new System.Drawing.Point(25, 5);
            this.locPortTunLabel.Name = "locPortTunLabel";
            this.locPortTunLabel.Size = new System.Drawing.Size(325, 14);
            this.locPortTunLabel.TabIndex = 0;
            this.locPortTunLabel.Text = "addbridg.lcendtunPort";
            // authPanel
            this.authPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.authPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.authPanel.Controls.Add(this.showPassButton);
            this.authPanel.Controls.Add(this.AuthPassIButton);
            this.authPanel.Controls.Add(this.authPassLabel);
            this.authPanel.Controls.Add(this.authPassTextBox);
            this.authPanel.Location = new System.Drawing.Point(3, 203);
            this.authPanel.Name = "authPanel";
            this.authPanel.Size = new System.Drawing.Size(855, 24);
            this.authPanel.TabIndex = 15;
            // showPassButton
            this.showPassButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.showPassButton.Location = new System.Drawing.Point(531, 1);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new System.Drawing.Size(34, 23);
            this.showPassButton.TabIndex = 18;
            this.showPassButton.Text = "***";
            this.showPassButton.Click += new System.EventHandler(this.showPassButton_Click);
            // AuthPassIButton
            iconResourceHandle4.File = "help3.png";
            this.AuthPassIButton.Image = iconResourceHandle4;
            this.AuthPassIButton.Location = new System.Drawing.Point(503, 2);
            this.AuthPassIButton.Name = "AuthPassIButton";
            this.AuthPassIButton.Size = new System.Drawing.Size(22, 17);
            this.AuthPassIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AuthPassIButton.TabIndex = 4;
            this.AuthPassIButton.Text = "AddBr.AuthPassIButton";
            // authPassLabel
            this.authPassLabel.Location = new System.Drawing.Point(24, 5);
            this.authPassLabel.Name = "authPassLabel";
            this.authPassLabel.Size = new System.Drawing.Size(316, 14);
            this.authPassLabel.TabIndex = 0;
            this.authPassLabel.Text = "editprt.grp1.authen";
            // authPassTextBox
            this.authPassTextBox.Location = new System.Drawing.Point(355, 1);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new System.Drawing.Size(142, 20);
            this.authPassTextBox.TabIndex = 17;
            // slaveGatePanel
            this.slaveGatePanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.slaveGatePanel.Controls.Add(this.RemoteEndIButton);
            this.slaveGatePanel.Controls.Add(this.remIpTunTextBox);
            this.slaveGatePanel.Controls.Add(this.remIpTunLabel);
            this.slaveGatePanel.Controls.Add(this.remPortTunTextBox);
            this.slaveGatePanel.Controls.Add(this.remPortTunLabel);
            this.slaveGatePanel.Location = new System.Drawing.Point(3, 157);
            this.slaveGatePanel.Name = "slaveGatePanel";
            this.slaveGatePanel.Size = new System.Drawing.Size(855, 24);
            this.slaveGatePanel.TabIndex = 10;
            // RemoteEndIButton
            iconResourceHandle5.File = "help3.png";
            this.RemoteEndIButton.Image = iconResourceHandle5;
            this.RemoteEndIButton.Location = new System.Drawing.Point(503, 5);
            this.RemoteEndIButton.Name = "RemoteEndIButton";
            this.RemoteEndIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoteEndIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoteEndIButton.TabIndex = 4;
            this.RemoteEndIButton.Text = "AddBr.RemoteTunnelIButton";
            // remIpTunTextBox
            this.remIpTunTextBox.Location = new System.Drawing.Point(355, 2);
            this.remIpTunTextBox.Name = "remIpTunTextBox";
            this.remIpTunTextBox.Size = new System.Drawing.Size(142, 20);
            this.remIpTunTextBox.TabIndex = 11;
            // remIpTunLabel
            this.remIpTunLabel.Location = new System.Drawing.Point(24, 5);
            this.remIpTunLabel.Name = "remIpTunLabel";
            this.remIpTunLabel.Size = new System.Drawing.Size(318, 14);
            this.remIpTunLabel.TabIndex = 0;
            this.remIpTunLabel.Text = "editbridge.grp2.rmendtunmast";
            // remPortTunTextBox
            this.remPortTunTextBox.Location = new System.Drawing.Point(580, 0);
            this.remPortTunTextBox.Name = "remPortTunTextBox";
            this.remPortTunTextBox.Size = new System.Drawing.Size(81, 20);
            this.remPortTunTextBox.TabIndex = 12;
            // remPortTunLabel
            this.remPortTunLabel.Location = new System.Drawing.Point(538, 2);
            this.remPortTunLabel.Name = "remPortTunLabel";
            this.remPortTunLabel.Size = new System.Drawing.Size(36, 17);
            this.remPortTunLabel.TabIndex = 0;
            this.remPortTunLabel.Text = "editbridge.grp2.portlb";
            this.remPortTunLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // slaveTunGatePanel
            this.slaveTunGatePanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.slaveTunGatePanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.slaveTunGatePanel.Controls.Add(this.locTunEndComboBox);
            this.slaveTunGatePanel.Controls.Add(this.LocalTunnelIButton);
            this.slaveTunGatePanel.Controls.Add(this.RemoteTunnelIButton);
            this.slaveTunGatePanel.Controls.Add(this.LocalIPIButton);
            this.slaveTunGatePanel.Controls.Add(this.locIpRecTunTextBox);
            this.slaveTunGatePanel.Controls.Add(this.remIpRecTunTextBox);
            this.slaveTunGatePanel.Controls.Add(this.portLocEndLabel);
            this.slaveTunGatePanel.Controls.Add(this.remIpRecTunLabel);
            this.slaveTunGatePanel.Controls.Add(this.portRemTunLabel);
            this.slaveTunGatePanel.Controls.Add(this.locIpRecTunLabel);
            this.slaveTunGatePanel.Controls.Add(this.portLocEndTextBox);
            this.slaveTunGatePanel.Controls.Add(this.locTunEndLabel);
            this.slaveTunGatePanel.Controls.Add(this.portLocIpTextBox);
            this.slaveTunGatePanel.Controls.Add(this.portRemTunTextBox);
            this.slaveTunGatePanel.Controls.Add(this.portLocIpLabel);
            this.slaveTunGatePanel.Location = new System.Drawing.Point(3, 86);
            this.slaveTunGatePanel.Name = "slaveTunGatePanel";
            this.slaveTunGatePanel.Size = new System.Drawing.Size(855, 72);
            this.slaveTunGatePanel.TabIndex = 3;
            // locTunEndComboBox
            this.locTunEndComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.locTunEndComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.locTunEndComboBox.DropDownWidth = 142;
            this.locTunEndComboBox.Location = new System.Drawing.Point(355, 49);
            this.locTunEndComboBox.Name = "locTunEndComboBox";
            this.locTunEndComboBox.Size = new System.Drawing.Size(142, 21);
            this.locTunEndComboBox.TabIndex = 8;
            // LocalTunnelIButton
            iconResourceHandle6.File = "help3.png";
            this.LocalTunnelIButton.Image = iconResourceHandle6;
            this.LocalTunnelIButton.Location = new System.Drawing.Point(503, 49);
            this.LocalTunnelIButton.Name = "LocalTunnelIButton";
            this.LocalTunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.LocalTunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LocalTunnelIButton.TabIndex = 4;
            this.LocalTunnelIButton.Text = "AddBr.LocalTunnelIButton";
            // RemoteTunnelIButton
            iconResourceHandle7.File = "help3.png";
            this.RemoteTunnelIButton.Image = iconResourceHandle7;
            this.RemoteTunnelIButton.Location = new System.Drawing.Point(503, 26);
            this.RemoteTunnelIButton.Name = "RemoteTunnelIButton";
            this.RemoteTunnelIButton.Size = new System.Drawing.Size(22, 17);
            this.RemoteTunnelIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.RemoteTunnelIButton.TabIndex = 4;
            this.RemoteTunnelIButton.Text = "AddBr.RemoteTunnelIButton";
            // LocalIPIButton
            iconResourceHandle8.File = "help3.png";
            this.LocalIPIButton.Image = iconResourceHandle8;
            this.LocalIPIButton.Location = new System.Drawing.Point(503, 3);
            this.LocalIPIButton.Name = "LocalIPIButton";
            this.LocalIPIButton.Size = new System.Drawing.Size(22, 17);
            this.LocalIPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.LocalIPIButton.TabIndex = 4;
            this.LocalIPIButton.Text = "AddBr.LocalIPIButton";
            this.toolTip1.SetToolTip(this.LocalIPIButton, "dfsadfsadfsdf");
            // locIpRecTunTextBox
            this.locIpRecTunTextBox.Location = new System.Drawing.Point(355, 3);
            this.locIpRecTunTextBox.Name = "locIpRecTunTextBox";
            this.locIpRecTunTextBox.Size = new System.Drawing.Size(142, 20);
            this.locIpRecTunTextBox.TabIndex = 4;
            // remIpRecTunTextBox
            this.remIpRecTunTextBox.Location = new System.Drawing.Point(355, 26);
            this.remIpRecTunTextBox.Name = "remIpRecTunTextBox";
            this.remIpRecTunTextBox.Size = new System.Drawing.Size(142, 20);
            this.remIpRecTunTextBox.TabIndex = 6;
            // portLocEndLabel
            this.portLocEndLabel.Location = new System.Drawing.Point(538, 52);
            this.portLocEndLabel.Name = "portLocEndLabel";
            this.portLocEndLabel.Size = new System.Drawing.Size(36, 17);
            this.portLocEndLabel.TabIndex = 0;
            this.portLocEndLabel.Text = "editbridge.grp2.portlb";
            this.portLocEndLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // remIpRecTunLabel
            this.remIpRecTunLabel.Location = new System.Drawing.Point(24, 29);
            this.remIpRecTunLabel.Name = "remIpRecTunLabel";
            this.remIpRecTunLabel.Size = new System.Drawing.Size(316, 14);
            this.remIpRecTunLabel.TabIndex = 0;
            this.remIpRecTunLabel.Text = "editbridge.grp2.rmendtunslave";
            // portRemTunLabel
            this.portRemTunLabel.Location = new System.Drawing.Point(538, 29);
            this.portRemTunLabel.Name = "portRemTunLabel";
            this.portRemTunLabel.Size = new System.Drawing.Size(36, 17);
            this.portRemTunLabel.TabIndex = 0;
            this.portRemTunLabel.Text = "editbridge.grp2.portlb";
            this.portRemTunLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // locIpRecTunLabel
            this.locIpRecTunLabel.Location = new System.Drawing.Point(24, 6);
            this.locIpRecTunLabel.Name = "locIpRecTunLabel";
            this.locIpRecTunLabel.Size = new System.Drawing.Size(316, 14);
            this.locIpRecTunLabel.TabIndex = 0;
            this.locIpRecTunLabel.Text = "editbridge.grp2.localip";
            // portLocEndTextBox
            this.portLocEndTextBox.Location = new System.Drawing.Point(580, 49);
            this.portLocEndTextBox.Name = "portLocEndTextBox";
            this.portLocEndTextBox.Size = new System.Drawing.Size(81, 20);
            this.portLocEndTextBox.TabIndex = 9;
            // locTunEndLabel
            this.locTunEndLabel.Location = new System.Drawing.Point(24, 52);
            this.locTunEndLabel.Name = "locTunEndLabel";
            this.locTunEndLabel.Size = new System.Drawing.Size(315, 14);
            this.locTunEndLabel.TabIndex = 0;
            this.locTunEndLabel.Text = "editbridge.grp2.localendtun";
            // portLocIpTextBox
            this.portLocIpTextBox.Location = new System.Drawing.Point(580, 3);
            this.portLocIpTextBox.Name = "portLocIpTextBox";
            this.portLocIpTextBox.Size = new System.Drawing.Size(81, 20);
            this.portLocIpTextBox.TabIndex = 5;
            // portRemTunTextBox
            this.portRemTunTextBox.Location = new System.Drawing.Point(580, 26);
            this.portRemTunTextBox.Name = "portRemTunTextBox";
            this.portRemTunTextBox.Size = new System.Drawing.Size(81, 20);
            this.portRemTunTextBox.TabIndex = 7;
            // portLocIpLabel
            this.portLocIpLabel.Location = new System.Drawing.Point(538, 6);
            this.portLocIpLabel.Name = "portLocIpLabel";
            this.portLocIpLabel.Size = new System.Drawing.Size(36, 17);
            this.portLocIpLabel.TabIndex = 0;
            this.portLocIpLabel.Text = "editbridge.grp2.portlb";
            this.portLocIpLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // gatewayTypeStatLabel
            this.gatewayTypeStatLabel.Location = new System.Drawing.Point(361, 69);
            this.gatewayTypeStatLabel.Name = "gatewayTypeStatLabel";
            this.gatewayTypeStatLabel.Size = new System.Drawing.Size(355, 14);
            this.gatewayTypeStatLabel.TabIndex = 0;
            this.gatewayTypeStatLabel.Text = "Gateway Status";
            // label3
            this.label3.Location = new System.Drawing.Point(28, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(316, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "editbridge.grp2.brtype";
            // bridgeNameLabel
            this.bridgeNameLabel.Location = new System.Drawing.Point(28, 45);
            this.bridgeNameLabel.Name = "bridgeNameLabel";
            this.bridgeNameLabel.Size = new System.Drawing.Size(316, 14);
            this.bridgeNameLabel.TabIndex = 0;
            this.bridgeNameLabel.Text = "editbridge.grp2.brname";
            // bridgeNameTextBox
            this.bridgeNameTextBox.Location = new System.Drawing.Point(358, 42);
            this.bridgeNameTextBox.Name = "bridgeNameTextBox";
            this.bridgeNameTextBox.Size = new System.Drawing.Size(142, 20);
            this.bridgeNameTextBox.TabIndex = 2;
            // extNoTextBox
            this.extNoTextBox.Location = new System.Drawing.Point(358, 19);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(142, 20);
            this.extNoTextBox.TabIndex = 1;
            // virtExtlabel
            this.virtExtlabel.Location = new System.Drawing.Point(28, 23);
            this.virtExtlabel.Name = "virtExtlabel";
            this.virtExtlabel.Size = new System.Drawing.Size(316, 14);
            this.virtExtlabel.TabIndex = 0;
            this.virtExtlabel.Text = "editbridge.grp2.virext";
            // otherOptGroupBox
            this.otherOptGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.otherOptGroupBox.Controls.Add(this.MaxSimIButton);
            this.otherOptGroupBox.Controls.Add(this.TimeIButton);
            this.otherOptGroupBox.Controls.Add(this.AllowIncomingIButton);
            this.otherOptGroupBox.Controls.Add(this.AllowOutBoundIButton);
            this.otherOptGroupBox.Controls.Add(this.maxCallsLabel);
            this.otherOptGroupBox.Controls.Add(this.maxCallsTextBox);
            this.otherOptGroupBox.Controls.Add(this.timeBtwRegLabel);
            this.otherOptGroupBox.Controls.Add(this.timeBtwRegTextBox);
            this.otherOptGroupBox.Controls.Add(this.outboundCallsCheckBox);
            this.otherOptGroupBox.Controls.Add(this.incomingCallsCheckBox);
            this.otherOptGroupBox.Controls.Add(this.label15);
            this.otherOptGroupBox.Controls.Add(this.label14);
            this.otherOptGroupBox.Controls.Add(this.label16);
            this.otherOptGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.otherOptGroupBox.Location = new System.Drawing.Point(5, 692);
            this.otherOptGroupBox.Name = "otherOptGroupBox";
            this.otherOptGroupBox.Size = new System.Drawing.Size(885, 136);
            this.otherOptGroupBox.TabIndex = 44;
            this.otherOptGroupBox.Text = "editprt.grp41.title";
            // MaxSimIButton
            iconResourceHandle9.File = "help3.png";
            this.MaxSimIButton.Image = iconResourceHandle9;
            this.MaxSimIButton.Location = new System.Drawing.Point(506, 109);
            this.MaxSimIButton.Name = "MaxSimIButton";
            this.MaxSimIButton.Size = new System.Drawing.Size(22, 17);
            this.MaxSimIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.MaxSimIButton.TabIndex = 4;
            this.MaxSimIButton.Text = "Maximum simultaneous calls";
            // TimeIButton
            iconResourceHandle10.File = "help3.png";
            this.TimeIButton.Image = iconResourceHandle10;
            this.TimeIButton.Location = new System.Drawing.Point(506, 86);
            this.TimeIButton.Name = "TimeIButton";
            this.TimeIButton.Size = new System.Drawing.Size(22, 17);
            this.TimeIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.TimeIButton.TabIndex = 4;
            this.TimeIButton.Text = "Time Between Registration Attempts in Seconds";
            // AllowIncomingIButton
            iconResourceHandle11.File = "help3.png";
            this.AllowIncomingIButton.Image = iconResourceHandle11;
            this.AllowIncomingIButton.Location = new System.Drawing.Point(379, 63);
            this.AllowIncomingIButton.Name = "AllowIncomingIButton";
            this.AllowIncomingIButton.Size = new System.Drawing.Size(22, 17);
            this.AllowIncomingIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AllowIncomingIButton.TabIndex = 4;
            this.AllowIncomingIButton.Text = "Allow incoming calls on this line";
            // AllowOutBoundIButton
            iconResourceHandle12.File = "help3.png";
            this.AllowOutBoundIButton.Image = iconResourceHandle12;
            this.AllowOutBoundIButton.Location = new System.Drawing.Point(379, 42);
            this.AllowOutBoundIButton.Name = "AllowOutBoundIButton";
            this.AllowOutBoundIButton.Size = new System.Drawing.Size(22, 17);
            this.AllowOutBoundIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.AllowOutBoundIButton.TabIndex = 4;
            this.AllowOutBoundIButton.Text = "Allow outbound calls on this line";
            // maxCallsLabel
            this.maxCallsLabel.Location = new System.Drawing.Point(27, 110);
            this.maxCallsLabel.Name = "maxCallsLabel";
            this.maxCallsLabel.Size = new System.Drawing.Size(316, 14);
            this.maxCallsLabel.TabIndex = 0;
            this.maxCallsLabel.Text = "editbridge.grp5.maxsmclls";
            // maxCallsTextBox
            this.maxCallsTextBox.Location = new System.Drawing.Point(357, 109);
            this.maxCallsTextBox.Name = "maxCallsTextBox";
            this.maxCallsTextBox.Size = new System.Drawing.Size(143, 20);
            this.maxCallsTextBox.TabIndex = 48;
            // timeBtwRegLabel
            this.timeBtwRegLabel.Location = new System.Drawing.Point(27, 89);
            this.timeBtwRegLabel.Name = "timeBtwRegLabel";
            this.timeBtwRegLabel.Size = new System.Drawing.Size(316, 14);
            this.timeBtwRegLabel.TabIndex = 0;
            this.timeBtwRegLabel.Text = "editbridge.grp5.tmbetwregsecs";
            // timeBtwRegTextBox
            this.timeBtwRegTextBox.Location = new System.Drawing.Point(357, 86);
            this.timeBtwRegTextBox.Name = "timeBtwRegTextBox";
            this.timeBtwRegTextBox.Size = new System.Drawing.Size(143, 20);
            this.timeBtwRegTextBox.TabIndex = 47;
            // outboundCallsCheckBox
            this.outboundCallsCheckBox.Checked = true;
            this.outboundCallsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.outboundCallsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.outboundCallsCheckBox.Location = new System.Drawing.Point(357, 44);
            this.outboundCallsCheckBox.Name = "outboundCallsCheckBox";
            this.outboundCallsCheckBox.Size = new System.Drawing.Size(16, 16);
            this.outboundCallsCheckBox.TabIndex = 45;
            this.outboundCallsCheckBox.ThreeState = false;
            // incomingCallsCheckBox
            this.incomingCallsCheckBox.Checked = true;
            this.incomingCallsCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.incomingCallsCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.incomingCallsCheckBox.Location = new System.Drawing.Point(357, 64);
            this.incomingCallsCheckBox.Name = "incomingCallsCheckBox";
            this.incomingCallsCheckBox.Size = new System.Drawing.Size(16, 16);
            this.incomingCallsCheckBox.TabIndex = 46;
            this.incomingCallsCheckBox.ThreeState = false;
            // label15
            this.label15.Location = new System.Drawing.Point(27, 66);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(316, 14);
            this.label15.TabIndex = 0;
            this.label15.Text = "editprt.grp4.allwinclls";
            // label14
            this.label14.Location = new System.Drawing.Point(27, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(316, 14);
            this.label14.TabIndex = 0;
            this.label14.Text = "editprt.grp4.allwoutbndcllsln";
            // label16
            this.label16.Location = new System.Drawing.Point(9, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(814, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "editbridge.grp5.hlplb";
            // offHoursGroupBox
            this.offHoursGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.offHoursGroupBox.Controls.Add(this.ForwardIButton);
            this.offHoursGroupBox.Controls.Add(this.VoiceMailIButton);
            this.offHoursGroupBox.Controls.Add(this.IVRIButton);
            this.offHoursGroupBox.Controls.Add(this.QueueIButton);
            this.offHoursGroupBox.Controls.Add(this.ExtensionIButton);
            this.offHoursGroupBox.Controls.Add(this.endCallOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ringGrqOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ringGQOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.voiceMOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.voiceMOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ivrOffComboBox);
            this.offHoursGroupBox.Controls.Add(this.ivrOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.extNoOffTextBox);
            this.offHoursGroupBox.Controls.Add(this.extNoOffRadioButton);
            this.offHoursGroupBox.Controls.Add(this.label25);
            this.offHoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.offHoursGroupBox.Location = new System.Drawing.Point(5, 267);
            this.offHoursGroupBox.Name = "offHoursGroupBox";
            this.offHoursGroupBox.Size = new System.Drawing.Size(885, 193);
            this.offHoursGroupBox.TabIndex = 18;
            this.offHoursGroupBox.Text = "inbndrle.grp2.title";
            // ForwardIButton
            iconResourceHandle13.File = "help3.png";
            this.ForwardIButton.Image = iconResourceHandle13;
            this.ForwardIButton.Location = new System.Drawing.Point(506, 166);
            this.ForwardIButton.Name = "ForwardIButton";
            this.ForwardIButton.Size = new System.Drawing.Size(22, 17);
            this.ForwardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ForwardIButton.TabIndex = 4;
            this.ForwardIButton.Text = "ringgr.ForwardIButton";
            // VoiceMailIButton
            iconResourceHandle14.File = "help3.png";
            this.VoiceMailIButton.Image = iconResourceHandle14;
            this.VoiceMailIButton.Location = new System.Drawing.Point(574, 139);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "ringgr.VoiceMailIButton";
            // IVRIButton
            iconResourceHandle15.File = "help3.png";
            this.IVRIButton.Image = iconResourceHandle15;
            this.IVRIButton.Location = new System.Drawing.Point(574, 116);
            this.IVRIButton.Name = "IVRIButton";
            this.IVRIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRIButton.TabIndex = 4;
            this.IVRIButton.Text = "ringgr.IVRIButton";
            // QueueIButton
            iconResourceHandle16.File = "help3.png";
            this.QueueIButton.Image = iconResourceHandle16;
            this.QueueIButton.Location = new System.Drawing.Point(574, 93);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "ringgr.QueueIButton";
            // ExtensionIButton
            iconResourceHandle17.File = "help3.png";
            this.ExtensionIButton.Image = iconResourceHandle17;
            this.ExtensionIButton.Location = new System.Drawing.Point(574, 70);
            this.ExtensionIButton.Name = "ExtensionIButton";
            this.ExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtensionIButton.TabIndex = 4;
            this.ExtensionIButton.Text = "ringgr.ExtensionIButton";
            // endCallOffRadioButton
            this.endCallOffRadioButton.Location = new System.Drawing.Point(28, 50);
            this.endCallOffRadioButton.Name = "endCallOffRadioButton";
            this.endCallOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.endCallOffRadioButton.TabIndex = 19;
            this.endCallOffRadioButton.Tag = DestinationType.DestinationTypeEndCall;
            this.endCallOffRadioButton.Text = "endcll";
            this.endCallOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // extOffRadioButton
            this.extOffRadioButton.Checked = true;
            this.extOffRadioButton.Location = new System.Drawing.Point(28, 74);
            this.extOffRadioButton.Name = "extOffRadioButton";
            this.extOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.extOffRadioButton.TabIndex = 20;
            this.extOffRadioButton.Tag = DestinationType.DestinationTypeExtension;
            this.extOffRadioButton.Text = "cnntoext";
            this.extOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // extOffComboBox
            this.extOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extOffComboBox.DropDownWidth = 210;
            this.extOffComboBox.Location = new System.Drawing.Point(358, 70);
            this.extOffComboBox.Name = "extOffComboBox";
            this.extOffComboBox.Size = new System.Drawing.Size(210, 21);
            this.extOffComboBox.TabIndex = 21;
            this.extOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // ringGrqOffComboBox
            this.ringGrqOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.ringGrqOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringGrqOffComboBox.DropDownWidth = 210;
            this.ringGrqOffComboBox.Location = new System.Drawing.Point(358, 94);
            this.ringGrqOffComboBox.Name = "ringGrqOffComboBox";
            this.ringGrqOffComboBox.Size = new System.Drawing.Size(210, 21);
            this.ringGrqOffComboBox.TabIndex = 23;
            this.ringGrqOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // ringGQOffRadioButton
            this.ringGQOffRadioButton.Location = new System.Drawing.Point(28, 98);
            this.ringGQOffRadioButton.Name = "ringGQOffRadioButton";
            this.ringGQOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.ringGQOffRadioButton.TabIndex = 22;
            this.ringGQOffRadioButton.Tag = DestinationType.DestinationTypeCallQueue;
            this.ringGQOffRadioButton.Text = "cnntoqueue";
            this.ringGQOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // voiceMOffRadioButton
            this.voiceMOffRadioButton.Location = new System.Drawing.Point(28, 146);
            this.voiceMOffRadioButton.Name = "voiceMOffRadioButton";
            this.voiceMOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.voiceMOffRadioButton.TabIndex = 26;
            this.voiceMOffRadioButton.Tag = DestinationType.DestinationTypeVoicemail;
            this.voiceMOffRadioButton.Text = "vmbxext";
            this.voiceMOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // voiceMOffComboBox
            this.voiceMOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.voiceMOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMOffComboBox.DropDownWidth = 210;
            this.voiceMOffComboBox.Location = new System.Drawing.Point(358, 142);
            this.voiceMOffComboBox.Name = "voiceMOffComboBox";
            this.voiceMOffComboBox.Size = new System.Drawing.Size(210, 21);
            this.voiceMOffComboBox.TabIndex = 27;
            this.voiceMOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // ivrOffComboBox
            this.ivrOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.ivrOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ivrOffComboBox.DropDownWidth = 210;
            this.ivrOffComboBox.Location = new System.Drawing.Point(358, 118);
            this.ivrOffComboBox.Name = "ivrOffComboBox";
            this.ivrOffComboBox.Size = new System.Drawing.Size(210, 21);
            this.ivrOffComboBox.TabIndex = 25;
            this.ivrOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // ivrOffRadioButton
            this.ivrOffRadioButton.Location = new System.Drawing.Point(28, 122);
            this.ivrOffRadioButton.Name = "ivrOffRadioButton";
            this.ivrOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.ivrOffRadioButton.TabIndex = 24;
            this.ivrOffRadioButton.Tag = DestinationType.DestinationTypeIVR;
            this.ivrOffRadioButton.Text = "cnntodr";
            this.ivrOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // extNoOffTextBox
            this.extNoOffTextBox.Location = new System.Drawing.Point(358, 166);
            this.extNoOffTextBox.Name = "extNoOffTextBox";
            this.extNoOffTextBox.Size = new System.Drawing.Size(142, 20);
            this.extNoOffTextBox.TabIndex = 29;
            this.extNoOffTextBox.Click += new System.EventHandler(this.extNoOffTextBox_Click);
            // extNoOffRadioButton
            this.extNoOffRadioButton.Location = new System.Drawing.Point(28, 170);
            this.extNoOffRadioButton.Name = "extNoOffRadioButton";
            this.extNoOffRadioButton.Size = new System.Drawing.Size(324, 17);
            this.extNoOffRadioButton.TabIndex = 28;
            this.extNoOffRadioButton.Tag = DestinationType.DestinationTypeExternalNumber;
            this.extNoOffRadioButton.Text = "fwoutnum";
            this.extNoOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // label25
            this.label25.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.label25.Location = new System.Drawing.Point(9, 21);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(787, 16);
            this.label25.TabIndex = 0;
            this.label25.Text = "editbridge.grp3.hlplb";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // outOffHoursGroupBox
            this.outOffHoursGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.outOffHoursGroupBox.Controls.Add(this.Extension2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.Queue2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.IVR2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.VoiceMail2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.Forward2IButton);
            this.outOffHoursGroupBox.Controls.Add(this.extNoOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.extNoOutOffTextBox);
            this.outOffHoursGroupBox.Controls.Add(this.ivrOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.ivrOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.voiceMOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.voiceMailOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.ringGqOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.rngGrqOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.extOutOffComboBox);
            this.outOffHoursGroupBox.Controls.Add(this.extOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.endCallOutOffRadioButton);
            this.outOffHoursGroupBox.Controls.Add(this.label30);
            this.outOffHoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.outOffHoursGroupBox.Location = new System.Drawing.Point(5, 491);
            this.outOffHoursGroupBox.Name = "outOffHoursGroupBox";
            this.outOffHoursGroupBox.Size = new System.Drawing.Size(885, 195);
            this.outOffHoursGroupBox.TabIndex = 32;
            this.outOffHoursGroupBox.Text = "inbndrle.grp3.title";
            // Extension2IButton
            iconResourceHandle18.File = "help3.png";
            this.Extension2IButton.Image = iconResourceHandle18;
            this.Extension2IButton.Location = new System.Drawing.Point(574, 72);
            this.Extension2IButton.Name = "Extension2IButton";
            this.Extension2IButton.Size = new System.Drawing.Size(22, 17);
            this.Extension2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Extension2IButton.TabIndex = 4;
            this.Extension2IButton.Text = "ringgr.ExtensionIButton";
            // Queue2IButton
            iconResourceHandle19.File = "help3.png";
            this.Queue2IButton.Image = iconResourceHandle19;
            this.Queue2IButton.Location = new System.Drawing.Point(574, 95);
            this.Queue2IButton.Name = "Queue2IButton";
            this.Queue2IButton.Size = new System.Drawing.Size(22, 17);
            this.Queue2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Queue2IButton.TabIndex = 4;
            this.Queue2IButton.Text = "ringgr.QueueIButton";
            // IVR2IButton
            iconResourceHandle20.File = "help3.png";
            this.IVR2IButton.Image = iconResourceHandle20;
            this.IVR2IButton.Location = new System.Drawing.Point(574, 118);
            this.IVR2IButton.Name = "IVR2IButton";
            this.IVR2IButton.Size = new System.Drawing.Size(22, 17);
            this.IVR2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVR2IButton.TabIndex = 4;
            this.IVR2IButton.Text = "ringgr.IVRIButton";
            // VoiceMail2IButton
            iconResourceHandle21.File = "help3.png";
            this.VoiceMail2IButton.Image = iconResourceHandle21;
            this.VoiceMail2IButton.Location = new System.Drawing.Point(574, 141);
            this.VoiceMail2IButton.Name = "VoiceMail2IButton";
            this.VoiceMail2IButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMail2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMail2IButton.TabIndex = 4;
            this.VoiceMail2IButton.Text = "ringgr.VoiceMailIButton";
            // Forward2IButton
            iconResourceHandle22.File = "help3.png";
            this.Forward2IButton.Image = iconResourceHandle22;
            this.Forward2IButton.Location = new System.Drawing.Point(506, 168);
            this.Forward2IButton.Name = "Forward2IButton";
            this.Forward2IButton.Size = new System.Drawing.Size(22, 17);
            this.Forward2IButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.Forward2IButton.TabIndex = 4;
            this.Forward2IButton.Text = "ringgr.ForwardIButton";
            // extNoOutOffRadioButton
            this.extNoOutOffRadioButton.Location = new System.Drawing.Point(27, 169);
            this.extNoOutOffRadioButton.Name = "extNoOutOffRadioButton";
            this.extNoOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.extNoOutOffRadioButton.TabIndex = 42;
            this.extNoOutOffRadioButton.Tag = DestinationType.DestinationTypeExternalNumber;
            this.extNoOutOffRadioButton.Text = "fwoutnum";
            this.extNoOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // extNoOutOffTextBox
            this.extNoOutOffTextBox.Location = new System.Drawing.Point(357, 168);
            this.extNoOutOffTextBox.Name = "extNoOutOffTextBox";
            this.extNoOutOffTextBox.Size = new System.Drawing.Size(143, 20);
            this.extNoOutOffTextBox.TabIndex = 43;
            this.extNoOutOffTextBox.Click += new System.EventHandler(this.extNoOutOffTextBox_Click);
            // ivrOutOffRadioButton
            this.ivrOutOffRadioButton.Location = new System.Drawing.Point(27, 121);
            this.ivrOutOffRadioButton.Name = "ivrOutOffRadioButton";
            this.ivrOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.ivrOutOffRadioButton.TabIndex = 38;
            this.ivrOutOffRadioButton.Tag = DestinationType.DestinationTypeIVR;
            this.ivrOutOffRadioButton.Text = "cnntodr";
            this.ivrOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // ivrOutOffComboBox
            this.ivrOutOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.ivrOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ivrOutOffComboBox.DropDownWidth = 210;
            this.ivrOutOffComboBox.Location = new System.Drawing.Point(357, 120);
            this.ivrOutOffComboBox.Name = "ivrOutOffComboBox";
            this.ivrOutOffComboBox.Size = new System.Drawing.Size(211, 21);
            this.ivrOutOffComboBox.TabIndex = 39;
            this.ivrOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // voiceMOutOffComboBox
            this.voiceMOutOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.voiceMOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMOutOffComboBox.DropDownWidth = 210;
            this.voiceMOutOffComboBox.Location = new System.Drawing.Point(357, 144);
            this.voiceMOutOffComboBox.Name = "voiceMOutOffComboBox";
            this.voiceMOutOffComboBox.Size = new System.Drawing.Size(211, 21);
            this.voiceMOutOffComboBox.TabIndex = 41;
            this.voiceMOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // voiceMailOutOffRadioButton
            this.voiceMailOutOffRadioButton.Location = new System.Drawing.Point(27, 145);
            this.voiceMailOutOffRadioButton.Name = "voiceMailOutOffRadioButton";
            this.voiceMailOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.voiceMailOutOffRadioButton.TabIndex = 40;
            this.voiceMailOutOffRadioButton.Tag = DestinationType.DestinationTypeVoicemail;
            this.voiceMailOutOffRadioButton.Text = "vmbxext";
            this.voiceMailOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // ringGqOutOffRadioButton
            this.ringGqOutOffRadioButton.Location = new System.Drawing.Point(27, 97);
            this.ringGqOutOffRadioButton.Name = "ringGqOutOffRadioButton";
            this.ringGqOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.ringGqOutOffRadioButton.TabIndex = 36;
            this.ringGqOutOffRadioButton.Tag = DestinationType.DestinationTypeCallQueue;
            this.ringGqOutOffRadioButton.Text = "cnntoqueue";
            this.ringGqOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // rngGrqOutOffComboBox
            this.rngGrqOutOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.rngGrqOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.rngGrqOutOffComboBox.DropDownWidth = 210;
            this.rngGrqOutOffComboBox.Location = new System.Drawing.Point(357, 96);
            this.rngGrqOutOffComboBox.Name = "rngGrqOutOffComboBox";
            this.rngGrqOutOffComboBox.Size = new System.Drawing.Size(211, 21);
            this.rngGrqOutOffComboBox.TabIndex = 37;
            this.rngGrqOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // extOutOffComboBox
            this.extOutOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extOutOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extOutOffComboBox.DropDownWidth = 210;
            this.extOutOffComboBox.Location = new System.Drawing.Point(357, 72);
            this.extOutOffComboBox.Name = "extOutOffComboBox";
            this.extOutOffComboBox.Size = new System.Drawing.Size(211, 21);
            this.extOutOffComboBox.TabIndex = 35;
            this.extOutOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // extOutOffRadioButton
            this.extOutOffRadioButton.Checked = true;
            this.extOutOffRadioButton.Location = new System.Drawing.Point(28, 74);
            this.extOutOffRadioButton.Name = "extOutOffRadioButton";
            this.extOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.extOutOffRadioButton.TabIndex = 34;
            this.extOutOffRadioButton.Tag = DestinationType.DestinationTypeExtension;
            this.extOutOffRadioButton.Text = "cnntoext";
            this.extOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // endCallOutOffRadioButton
            this.endCallOutOffRadioButton.Location = new System.Drawing.Point(28, 49);
            this.endCallOutOffRadioButton.Name = "endCallOutOffRadioButton";
            this.endCallOutOffRadioButton.Size = new System.Drawing.Size(325, 17);
            this.endCallOutOffRadioButton.TabIndex = 33;
            this.endCallOutOffRadioButton.Tag = DestinationType.DestinationTypeEndCall;
            this.endCallOutOffRadioButton.Text = "endcll";
            this.endCallOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // label30
            this.label30.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.label30.Location = new System.Drawing.Point(9, 21);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(817, 21);
            this.label30.TabIndex = 0;
            this.label30.Text = "editbridge.grp4.hlplb";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // sameAsOffCheckBox
            this.sameAsOffCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sameAsOffCheckBox.Checked = false;
            this.sameAsOffCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.sameAsOffCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.sameAsOffCheckBox.Location = new System.Drawing.Point(5, 468);
            this.sameAsOffCheckBox.Name = "sameAsOffCheckBox";
            this.sameAsOffCheckBox.Size = new System.Drawing.Size(323, 19);
            this.sameAsOffCheckBox.TabIndex = 30;
            this.sameAsOffCheckBox.Text = "editbridge.smduroffhrs";
            this.sameAsOffCheckBox.ThreeState = false;
            this.sameAsOffCheckBox.CheckedChanged += new System.EventHandler(this.sameAsOffCheckBox_CheckedChanged);
            // cancelButton
            this.cancelButton.Location = new System.Drawing.Point(84, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 63;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // okButton
            this.okButton.Location = new System.Drawing.Point(3, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 62;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // buttonsPanel
            this.buttonsPanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)(Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.buttonsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
            this.buttonsPanel.Controls.Add(this.applyButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Location = new System.Drawing.Point(651, 1139);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(242, 33);
            this.buttonsPanel.TabIndex = 61;
            // applyButton
            this.applyButton.Location = new System.Drawing.Point(165, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 64;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // phonePictureBox
            iconResourceHandle23.File = "Bridge-16x16.png";
            this.phonePictureBox.Image = iconResourceHandle23;
            this.phonePictureBox.Location = new System.Drawing.Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new System.Drawing.Size(16, 16);
            this.phonePictureBox.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // switchOnSRTPIButton
            iconResourceHandle24.File = "help3.png";
            this.switchOnSRTPIButton.Image = iconResourceHandle24;
            this.switchOnSRTPIButton.Location = new System.Drawing.Point(378, 119);
            this.switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            this.switchOnSRTPIButton.Size = new System.Drawing.Size(22, 17);
            this.switchOnSRTPIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.switchOnSRTPIButton.TabIndex = 4;
            this.switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // label1
            this.label1.Location = new System.Drawing.Point(27, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(810, 15);
            this.label1.TabIndex = 40;
            this.label1.Text = "editbridge.title";
            // providerCodecs
            this.providerCodecs.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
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
            this.providerCodecs.Location = new System.Drawing.Point(5, 984);
            this.providerCodecs.Name = "providerCodecs";
            this.providerCodecs.Size = new System.Drawing.Size(885, 149);
            this.providerCodecs.TabIndex = 54;
            this.providerCodecs.Text = "editvoipprov.adv.grp3.title";
            // upCodecButton
            this.upCodecButton.Location = new System.Drawing.Point(469, 72);
            this.upCodecButton.Name = "upCodecButton";
            this.upCodecButton.Size = new System.Drawing.Size(75, 23);
            this.upCodecButton.TabIndex = 59;
            this.upCodecButton.Text = "editvoipprov.adv.btnup";
            this.upCodecButton.Click += new System.EventHandler(this.upCodecButton_Click);
            // downCodecButton
            this.downCodecButton.Location = new System.Drawing.Point(469, 101);
            this.downCodecButton.Name = "downCodecButton";
            this.downCodecButton.Size = new System.Drawing.Size(75, 23);
            this.downCodecButton.TabIndex = 60;
            this.downCodecButton.Text = "editvoipprov.adv.btndwn";
            this.downCodecButton.Click += new System.EventHandler(this.downCodecButton_Click);
            // removeCodecButton
            this.removeCodecButton.Location = new System.Drawing.Point(192, 101);
            this.removeCodecButton.Name = "removeCodecButton";
            this.removeCodecButton.Size = new System.Drawing.Size(75, 23);
            this.removeCodecButton.TabIndex = 57;
            this.removeCodecButton.Text = "editvoipprov.adv.btnrem";
            this.removeCodecButton.Click += new System.EventHandler(this.removeCodecButton_Click);
            // addCodecButton
            this.addCodecButton.Location = new System.Drawing.Point(192, 72);
            this.addCodecButton.Name = "addCodecButton";
            this.addCodecButton.Size = new System.Drawing.Size(75, 23);
            this.addCodecButton.TabIndex = 56;
            this.addCodecButton.Text = "editvoipprov.adv.btnadd";
            this.addCodecButton.Click += new System.EventHandler(this.addCodecButton_Click);
            // assignedCodecsListBox
            this.assignedCodecsListBox.Location = new System.Drawing.Point(287, 60);
            this.assignedCodecsListBox.Name = "assignedCodecsListBox";
            this.assignedCodecsListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.assignedCodecsListBox.Size = new System.Drawing.Size(163, 82);
            this.assignedCodecsListBox.TabIndex = 58;
            // label74
            this.label74.Location = new System.Drawing.Point(287, 42);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(217, 15);
            this.label74.TabIndex = 0;
            this.label74.Text = "editvoipprov.adv.grp3.assdcodcs";
            // label73
            this.label73.Location = new System.Drawing.Point(9, 42);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(217, 15);
            this.label73.TabIndex = 0;
            this.label73.Text = "editvoipprov.adv.grp3.avaicodcs";
            // availCodecsListBox
            this.availCodecsListBox.Location = new System.Drawing.Point(9, 60);
            this.availCodecsListBox.Name = "availCodecsListBox";
            this.availCodecsListBox.SelectionMode = Gizmox.WebGUI.Forms.SelectionMode.MultiExtended;
            this.availCodecsListBox.Size = new System.Drawing.Size(163, 82);
            this.availCodecsListBox.TabIndex = 55;
            // label72
            this.label72.Location = new System.Drawing.Point(6, 20);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(820, 17);
            this.label72.TabIndex = 0;
            this.label72.Text = "editvoipprov..adv.grp3.hlplb";
            // bridgeCapabilities
            this.bridgeCapabilities.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles)((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right));
            this.bridgeCapabilities.Controls.Add(this.switchSRTPCheckBox);
            this.bridgeCapabilities.Controls.Add(this.switchSRTPLabel);
            this.bridgeCapabilities.Controls.Add(this.switchOnSRTPIButton);
            this.bridgeCapabilities.Controls.Add(this.pictureBox3);
            this.bridgeCapabilities.Controls.Add(this.pictureBox5);
            this.bridgeCapabilities.Controls.Add(this.pictureBox6);
            this.bridgeCapabilities.Controls.Add(this.label2);
            this.bridgeCapabilities.Controls.Add(this.pbxDeliveryAudioCheckBox);
            this.bridgeCapabilities.Controls.Add(this.pbxDeliverAudioLabel);
            this.bridgeCapabilities.Controls.Add(this.replaceCheckBox);
            this.bridgeCapabilities.Controls.Add(this.label5);
            this.bridgeCapabilities.Controls.Add(this.label6);
            this.bridgeCapabilities.Controls.Add(this.reinviteCheckBox);
            this.bridgeCapabilities.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.bridgeCapabilities.Location = new System.Drawing.Point(5, 834);
            this.bridgeCapabilities.Name = "bridgeCapabilities";
            this.bridgeCapabilities.Size = new System.Drawing.Size(885, 144);
            this.bridgeCapabilities.TabIndex = 49;
            this.bridgeCapabilities.Text = "editvoipgtewy.adv.grp1.title";
            // switchSRTPCheckBox
            this.switchSRTPCheckBox.Checked = false;
            this.switchSRTPCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.switchSRTPCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.switchSRTPCheckBox.Location = new System.Drawing.Point(357, 120);
            this.switchSRTPCheckBox.Name = "switchSRTPCheckBox";
            this.switchSRTPCheckBox.Size = new System.Drawing.Size(16, 16);
            this.switchSRTPCheckBox.TabIndex = 53;
            this.switchSRTPCheckBox.ThreeState = false;
            // switchSRTPLabel
            this.switchSRTPLabel.Location = new System.Drawing.Point(28, 119);
            this.switchSRTPLabel.Name = "switchSRTPLabel";
            this.switchSRTPLabel.Size = new System.Drawing.Size(322, 14);
            this.switchSRTPLabel.TabIndex = 1;
            this.switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // pictureBox3
            iconResourceHandle25.File = "help3.png";
            this.pictureBox3.Image = iconResourceHandle25;
            this.pictureBox3.Location = new System.Drawing.Point(378, 97);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "addbridg.pbxDeliverAudioIButton";
            // pictureBox5
            iconResourceHandle26.File = "help3.png";
            this.pictureBox5.Image = iconResourceHandle26;
            this.pictureBox5.Location = new System.Drawing.Point(378, 75);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 17);
            this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.Text = "addbridg.supportreplaceIButton";
            // pictureBox6
            iconResourceHandle27.File = "help3.png";
            this.pictureBox6.Image = iconResourceHandle27;
            this.pictureBox6.Location = new System.Drawing.Point(378, 53);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(22, 17);
            this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 4;
            this.pictureBox6.Text = "addbridg.supportReInviteIbutton";
            // label2
            this.label2.Location = new System.Drawing.Point(9, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(806, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "editvoipgtewy.adv.grp1.hlplb";
            // pbxDeliveryAudioCheckBox
            this.pbxDeliveryAudioCheckBox.Checked = true;
            this.pbxDeliveryAudioCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.pbxDeliveryAudioCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.pbxDeliveryAudioCheckBox.Location = new System.Drawing.Point(357, 98);
            this.pbxDeliveryAudioCheckBox.Name = "pbxDeliveryAudioCheckBox";
            this.pbxDeliveryAudioCheckBox.Size = new System.Drawing.Size(16, 16);
            this.pbxDeliveryAudioCheckBox.TabIndex = 52;
            this.pbxDeliveryAudioCheckBox.ThreeState = false;
            // pbxDeliverAudioLabel
            this.pbxDeliverAudioLabel.Location = new System.Drawing.Point(27, 98);
            this.pbxDeliverAudioLabel.Name = "pbxDeliverAudioLabel";
            this.pbxDeliverAudioLabel.Size = new System.Drawing.Size(322, 15);
            this.pbxDeliverAudioLabel.TabIndex = 1;
            this.pbxDeliverAudioLabel.Text = "editext.other.grp2.pbxdelaud";
            // replaceCheckBox
            this.replaceCheckBox.Checked = true;
            this.replaceCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.replaceCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.replaceCheckBox.Location = new System.Drawing.Point(357, 76);
            this.replaceCheckBox.Name = "replaceCheckBox";
            this.replaceCheckBox.Size = new System.Drawing.Size(16, 16);
            this.replaceCheckBox.TabIndex = 51;
            this.replaceCheckBox.ThreeState = false;
            // label5
            this.label5.Location = new System.Drawing.Point(27, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(323, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "editvoipgtewy.adv.grp1.supprepl";
            // label6
            this.label6.Location = new System.Drawing.Point(27, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(323, 14);
            this.label6.TabIndex = 1;
            this.label6.Text = "editext.other.grp2.suppreinv";
            // reinviteCheckBox
            this.reinviteCheckBox.Checked = true;
            this.reinviteCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Checked;
            this.reinviteCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.reinviteCheckBox.Location = new System.Drawing.Point(357, 52);
            this.reinviteCheckBox.Name = "reinviteCheckBox";
            this.reinviteCheckBox.Size = new System.Drawing.Size(16, 16);
            this.reinviteCheckBox.TabIndex = 50;
            this.reinviteCheckBox.ThreeState = false;
            // EditBridge
            this.AutoScroll = true;
            this.Controls.Add(this.bridgeCapabilities);
            this.Controls.Add(this.providerCodecs);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sameAsOffCheckBox);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.outOffHoursGroupBox);
            this.Controls.Add(this.offHoursGroupBox);
            this.Controls.Add(this.otherOptGroupBox);
            this.Controls.Add(this.bridgeGroupBox);
            this.Location = new System.Drawing.Point(15, -599);
            this.Size = new System.Drawing.Size(906, 1184);
            this.Text = "Bridge3cx";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for components such as toolTip1, released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.GroupBox bridgeGroupBox;
        private Gizmox.WebGUI.Forms.TextBox authPassTextBox;
        private Gizmox.WebGUI.Forms.Label authPassLabel;
        private Gizmox.WebGUI.Forms.Label bridgeNameLabel;
        private Gizmox.WebGUI.Forms.TextBox bridgeNameTextBox;
        private Gizmox.WebGUI.Forms.TextBox extNoTextBox;
        private Gizmox.WebGUI.Forms.Label virtExtlabel;
        private Gizmox.WebGUI.Forms.GroupBox otherOptGroupBox;
        private Gizmox.WebGUI.Forms.Label maxCallsLabel;
        private Gizmox.WebGUI.Forms.TextBox maxCallsTextBox;
        private Gizmox.WebGUI.Forms.Label timeBtwRegLabel;
        private Gizmox.WebGUI.Forms.TextBox timeBtwRegTextBox;
        private Gizmox.WebGUI.Forms.Label label15;
        private Gizmox.WebGUI.Forms.CheckBox incomingCallsCheckBox;
        private Gizmox.WebGUI.Forms.CheckBox outboundCallsCheckBox;
        private Gizmox.WebGUI.Forms.Label label14;
        private Gizmox.WebGUI.Forms.Label label16;
        private Gizmox.WebGUI.Forms.GroupBox offHoursGroupBox;
        private Gizmox.WebGUI.Forms.RadioButton endCallOffRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton extOffRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox extOffComboBox;
        private Gizmox.WebGUI.Forms.ComboBox ringGrqOffComboBox;
        private Gizmox.WebGUI.Forms.RadioButton ringGQOffRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton voiceMOffRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox voiceMOffComboBox;
        private Gizmox.WebGUI.Forms.ComboBox ivrOffComboBox;
        private Gizmox.WebGUI.Forms.RadioButton ivrOffRadioButton;
        private Gizmox.WebGUI.Forms.TextBox extNoOffTextBox;
        private Gizmox.WebGUI.Forms.RadioButton extNoOffRadioButton;
        private Gizmox.WebGUI.Forms.Label label25;
        private Gizmox.WebGUI.Forms.GroupBox outOffHoursGroupBox;
        private Gizmox.WebGUI.Forms.RadioButton extNoOutOffRadioButton;
        private Gizmox.WebGUI.Forms.TextBox extNoOutOffTextBox;
        private Gizmox.WebGUI.Forms.RadioButton ivrOutOffRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox ivrOutOffComboBox;
        private Gizmox.WebGUI.Forms.ComboBox voiceMOutOffComboBox;
        private Gizmox.WebGUI.Forms.RadioButton voiceMailOutOffRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton ringGqOutOffRadioButton;
        private Gizmox.WebGUI.Forms.ComboBox rngGrqOutOffComboBox;
        private Gizmox.WebGUI.Forms.ComboBox extOutOffComboBox;
        private Gizmox.WebGUI.Forms.RadioButton extOutOffRadioButton;
        private Gizmox.WebGUI.Forms.RadioButton endCallOutOffRadioButton;
        private Gizmox.WebGUI.Forms.Label label30;
        private Gizmox.WebGUI.Forms.Label gatewayTypeStatLabel;
        private Gizmox.WebGUI.Forms.Label label3;
        private Gizmox.WebGUI.Forms.TextBox remIpRecTunTextBox;
        private Gizmox.WebGUI.Forms.Label remIpRecTunLabel;
        private Gizmox.WebGUI.Forms.Label locIpRecTunLabel;
        private Gizmox.WebGUI.Forms.Label locTunEndLabel;
        private Gizmox.WebGUI.Forms.TextBox locIpRecTunTextBox;
        private Gizmox.WebGUI.Forms.Label portLocIpLabel;
        private Gizmox.WebGUI.Forms.TextBox portRemTunTextBox;
        private Gizmox.WebGUI.Forms.TextBox portLocIpTextBox;
        private Gizmox.WebGUI.Forms.TextBox portLocEndTextBox;
        private Gizmox.WebGUI.Forms.Label portRemTunLabel;
        private Gizmox.WebGUI.Forms.Label portLocEndLabel;
        /// <summary>
        /// Tunnel panel, shown only for the tunnel gateway type. For the other types, its height of
        /// 72 is taken off bridgeGroupBox.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel slaveTunGatePanel;
        /// <summary>
        /// Remote host and port panel, used by the slave type and by the tunnel-master layout.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel slaveGatePanel;
        private Gizmox.WebGUI.Forms.TextBox remIpTunTextBox;
        private Gizmox.WebGUI.Forms.Label remIpTunLabel;
        private Gizmox.WebGUI.Forms.TextBox remPortTunTextBox;
        private Gizmox.WebGUI.Forms.Label remPortTunLabel;
        private Gizmox.WebGUI.Forms.Button cancelButton;
        private Gizmox.WebGUI.Forms.Button okButton;
        private Gizmox.WebGUI.Forms.Panel authPanel;
        private Gizmox.WebGUI.Forms.Panel buttonsPanel;
        private Gizmox.WebGUI.Forms.Button applyButton;
        private Gizmox.WebGUI.Forms.PictureBox phonePictureBox;
        /// <summary>
        /// Links the two rule groups. Checked hides outOffHoursGroupBox and makes SaveSettings copy
        /// rule 0 into rule 1.
        /// </summary>
        private Gizmox.WebGUI.Forms.CheckBox sameAsOffCheckBox;
        private Gizmox.WebGUI.Forms.PictureBox VirtualExtIButton;
        private Gizmox.WebGUI.Forms.PictureBox BridgeNameIButton;
        private Gizmox.WebGUI.Forms.PictureBox LocalIPIButton;
        private Gizmox.WebGUI.Forms.PictureBox RemoteTunnelIButton;
        private Gizmox.WebGUI.Forms.PictureBox LocalTunnelIButton;
        private Gizmox.WebGUI.Forms.PictureBox RemoteEndIButton;
        private Gizmox.WebGUI.Forms.PictureBox AuthPassIButton;
        private Gizmox.WebGUI.Forms.PictureBox ExtensionIButton;
        private Gizmox.WebGUI.Forms.PictureBox QueueIButton;
        private Gizmox.WebGUI.Forms.PictureBox IVRIButton;
        private Gizmox.WebGUI.Forms.PictureBox VoiceMailIButton;
        private Gizmox.WebGUI.Forms.PictureBox ForwardIButton;
        private Gizmox.WebGUI.Forms.PictureBox Forward2IButton;
        private Gizmox.WebGUI.Forms.PictureBox VoiceMail2IButton;
        private Gizmox.WebGUI.Forms.PictureBox IVR2IButton;
        private Gizmox.WebGUI.Forms.PictureBox Queue2IButton;
        private Gizmox.WebGUI.Forms.PictureBox Extension2IButton;
        private Gizmox.WebGUI.Forms.PictureBox AllowIncomingIButton;
        private Gizmox.WebGUI.Forms.PictureBox AllowOutBoundIButton;
        private Gizmox.WebGUI.Forms.PictureBox TimeIButton;
        private Gizmox.WebGUI.Forms.PictureBox MaxSimIButton;
        /// <summary>
        /// Kept in the control's Tag by the constructor.
        /// </summary>
        private Gizmox.WebGUI.Forms.ToolTip toolTip1;
        private Gizmox.WebGUI.Forms.Label label1;
        private Gizmox.WebGUI.Forms.PictureBox locEndTunnPortIB;
        private Gizmox.WebGUI.Forms.Label locPortTunLabel;
        private Gizmox.WebGUI.Forms.TextBox locPortTunTextBox;
        /// <summary>
        /// Local tunnel port panel. Its Visible state tells SaveSettings whether a master bridge
        /// writes the tunnel file.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel bridgeMasrterPanel;
        private Gizmox.WebGUI.Forms.GroupBox providerCodecs;
        private Gizmox.WebGUI.Forms.Button upCodecButton;
        private Gizmox.WebGUI.Forms.Button downCodecButton;
        private Gizmox.WebGUI.Forms.Button removeCodecButton;
        private Gizmox.WebGUI.Forms.Button addCodecButton;
        /// <summary>
        /// The order of this list becomes the gateway's codec order on save. Its items are
        /// GenericComboItem objects wrapping a Codec.
        /// </summary>
        private Gizmox.WebGUI.Forms.ListBox assignedCodecsListBox;
        private Gizmox.WebGUI.Forms.Label label74;
        private Gizmox.WebGUI.Forms.Label label73;
        private Gizmox.WebGUI.Forms.ListBox availCodecsListBox;
        private Gizmox.WebGUI.Forms.Label label72;
        private Gizmox.WebGUI.Forms.GroupBox bridgeCapabilities;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox3;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox5;
        private Gizmox.WebGUI.Forms.PictureBox pictureBox6;
        private Gizmox.WebGUI.Forms.Label label2;
        private Gizmox.WebGUI.Forms.CheckBox pbxDeliveryAudioCheckBox;
        private Gizmox.WebGUI.Forms.Label pbxDeliverAudioLabel;
        private Gizmox.WebGUI.Forms.CheckBox replaceCheckBox;
        private Gizmox.WebGUI.Forms.Label label5;
        private Gizmox.WebGUI.Forms.Label label6;
        private Gizmox.WebGUI.Forms.CheckBox reinviteCheckBox;
        private Gizmox.WebGUI.Forms.PictureBox switchOnSRTPIButton;
        private Gizmox.WebGUI.Forms.Label switchSRTPLabel;
        private Gizmox.WebGUI.Forms.CheckBox switchSRTPCheckBox;
        /// <summary>
        /// Filled once with local IPs, or localhost as the fallback. Its selection is saved as
        /// StunServerHost.
        /// </summary>
        private Gizmox.WebGUI.Forms.ComboBox locTunEndComboBox;
        private Gizmox.WebGUI.Forms.Button showPassButton;
    }
}
