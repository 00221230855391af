/*
 * Edits one VoIP provider gateway and the tenant external line bound to it, in a tabbed Gizmox
 * WebGUI form. The constructor calls LoadProvider, which finds the current tenant's external line
 * whose gateway name matches the provider. It then copies provider, line, codec,
 * parameter-binding, source-identification and DID data into the controls. While the form is open,
 * the handlers change only controls: each parameter binding lives in its grid row's Tag, and DID
 * entries live in didListBox with a running count in its Tag. SaveSettings validates the input,
 * writes everything back, rebuilds the line's routing rules and saves the provider and then the
 * line, asynchronously when the line has many rules. OK saves and then returns to a GatewayView,
 * Apply only saves, and Cancel returns without saving.
 */
using System;
using System.Text;
using Gizmox.WebGUI;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using WebGuiInterface.user_controls;
using SOLLAVEX.Configuration;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;


namespace WebGuiInterface
{
    public class EditVoipProvider : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// The gateway being edited. RefreshUserControl points it at a newer object when this
        /// gateway is updated elsewhere, but the controls are not refilled.
        /// </summary>
        private VoipProvider _voipProvider;
        /// <summary>
        /// The current tenant's external line whose gateway Name equals the provider Name.
        /// LoadProvider finds it and SaveSettings writes to it; it stays null when no line matches.
        /// </summary>
        private ExternalLine _extLine;
        /// <summary>
        /// These three rule parts are looked up in SaveSettings just before new DID rules are
        /// built, and CreateDid reads them, so CreateDid must only run after that lookup.
        /// </summary>
        private RuleCondition _ruleCondition;
        private RuleHours _allHoursRule;
        private RuleCallType _ruleCallType;

        /// <summary>
        /// The controls are built first because LoadProvider fills them. Passing false keeps the
        /// given provider instead of reading one from Tag.
        /// </summary>
        public EditVoipProvider(VoipProvider provider)          
        {
            InitializeComponent();
            Tag = toolTip1;
            
            _voipProvider = provider;

            LoadProvider(false);
        }

        /// <summary>
        /// Widens the checkbox to the measured width of its current text in its own font plus 30
        /// pixels, keeping its height. A 200-pixel text gives a 230-pixel box.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int width = CommonUtils.GetStringMeasurements(enSrcIdentCheckBox.Text, enSrcIdentCheckBox.Font).Width;
            width += 30;
            enSrcIdentCheckBox.Size = new Size(width, enSrcIdentCheckBox.Height);   
        }

        /// <summary>
        /// Fills every tab from _voipProvider, the matching external line and PhoneSystem.Root.
        /// Combo items are added here rather than in the designer, so each call adds another set.
        /// Any exception shows a message and leaves the remaining controls unfilled.
        /// </summary>
        private void LoadProvider(bool reload)
        {
            try
            {
                // Applies the checkbox's current state to the separate auth ID box before any
                // values are loaded.
                separateAuthCheckBox_CheckedChanged(null, null);

                if (reload)
                {
                    // With reload set, the provider is taken from this control's Tag instead of
                    // the one the constructor stored.
                    _voipProvider = Tag as VoipProvider;
                }

                PhoneSystem system = PhoneSystem.Root;
                registrarProxyHostTextBox.Text = _voipProvider.Host;
                registrarProxyPortTextBox.Text = _voipProvider.Port.ToString();
                outboundProxyHostTextBox.Text = _voipProvider.ProxyHost;
                outboundProxyPortTextBox.Text = _voipProvider.ProxyPort.ToString();
                
                DNProperty currentDNProperty=null;

                // Only the current tenant's lines are searched, and the first line whose gateway
                // Name equals the provider Name becomes _extLine.
                Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                foreach (ExternalLine line in tenant.GetExternalLines())
                    if (line.Gateway != null && line.Gateway.Name.Equals(_voipProvider.Name))
                    {
                        _extLine = line;
                        break;
                    }

                if (_extLine != null)
                {
                    extNoTextBox.Text = _extLine.ExternalNumber;
                    authIDTextBox.Text = _extLine.AuthID;
                    authPassTextBox.Text = _extLine.AuthPassword;
                    maxSimultaneousTextBox.Text = _extLine.SimultaneousCalls.ToString();

                    // The flag is stored as a line property and reads as checked only when its
                    // value is "1", the form SaveSettings writes.
                    currentDNProperty = _extLine.GetPropertyByName(ParameterDefinitions.UseSeparateAuthID.Name);
                    if (currentDNProperty != null)
                    {
                        separateAuthCheckBox.Checked = currentDNProperty.Value.Equals("1");
                    }

                    currentDNProperty = _extLine.GetPropertyByName(ParameterDefinitions.SeparateAuthID.Name);
                    if (currentDNProperty != null)
                    {
                        // Both branches leave the box empty when separate authentication is
                        // unchecked, so the stored ID shows only when it is on. SaveSettings
                        // writes this text back, so saving with the box unchecked stores an empty
                        // ID.
                        if (!separateAuthCheckBox.Checked && currentDNProperty.Value != string.Empty)
                        {
                            separateAuthIDTextBox.Text = string.Empty;
                        }
                        else
                        {
                            separateAuthIDTextBox.Text = currentDNProperty.Value;
                        }
                        
                    }
                }

                reinviteCheckBox.Checked = _voipProvider.SupportReinvite;
                replaceCheckBox.Checked = _voipProvider.SupportReplaces;
                pbxDeliveryAudioCheckBox.Checked = _voipProvider.DeliverAudio;
                
                // SRTP can be set per provider only when the system parameter SwitchSRTP exists
                // and is not "0". Otherwise the checkbox and its label are disabled and the box
                // keeps its unchecked designer default, which SaveSettings writes as EnableSRTP.
                Parameter switchSRTPField = system.GetParameterByName(ParameterDefinitions.SwitchSRTP.Name);
                if (switchSRTPField == null || switchSRTPField.Value.Equals("0"))
                {
                    Utilities.DisableControl(switchSRTPCheckBox, true);
                    Utilities.DisableControl(switchSRTPLabel, true);
                }
                else switchSRTPCheckBox.Checked = _voipProvider.EnableSRTP;
                
                timeBetRegTextBox.Text = _voipProvider.TimeBetweenReg.ToString();

                // Each item pairs a translated label with the enum value, and SaveSettings casts
                // that value back when saving.
                reqRegForComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("Nothing"), RequireRegistrationForType.Nothing));
                reqRegForComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("Incoming Calls"), RequireRegistrationForType.IncomingCalls));
                reqRegForComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("Outgoing Calls"), RequireRegistrationForType.OutgoingCalls));
                reqRegForComboBox.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("In Out Calls"), RequireRegistrationForType.InOutCalls));
                
                // The item whose value equals the provider's setting is selected. If none matches,
                // the combo is left with no selection.
                foreach (GenericComboItem item in reqRegForComboBox.Items)
                {
                    if ((RequireRegistrationForType)item.value == _voipProvider.RequireRegistrationFor)
                    {
                        reqRegForComboBox.SelectedItem = item;
                        break;
                    }
                }
            
                // codecItems records the assigned codec names so the available list below leaves
                // them out.
                List<string> codecItems = new List<string>();
                foreach (Codec codec in _voipProvider.Codecs)
                {
                    assignedCodecsListBox.Items.Add(new GenericComboItem(codec.Name, codec));
                    codecItems.Add(codec.Name);
                }

                if (assignedCodecsListBox.Items.Count > 0)
                    assignedCodecsListBox.SelectedIndex = 0;
                

                bool isNotFreeVersion = !Utilities.IsFreeVersion;
                foreach (Codec codec in system.GetCodecs())
                {
                    if (!codecItems.Contains(codec.Name))
                    {
                        // Names are compared in lower case. Every codec other than g729 is
                        // offered, while g729 is offered only when Utilities.IsFreeVersion is
                        // false.
                        if (!(codec.Name.ToLower().Equals("g729")) || (codec.Name.ToLower().Equals("g729") && isNotFreeVersion != false))
                            availCodecsListBox.Items.Add(new GenericComboItem(codec.Name, codec));
                }
                }

                if (availCodecsListBox.Items.Count > 0)
                {
                    availCodecsListBox.SelectedIndex = 0;
                }
                

                // Each contact-IP type checks its own radio button, and only the manual type fills
                // the IP box. A type outside these three leaves all radios unchecked.
                switch (_voipProvider.IPInRegistrationContact)
                {
                    case IPInRegistrationContactType.FromExternalStunServer:
                        exterRadioButton.Checked = true;
                        break;
                    case IPInRegistrationContactType.FromInternalStunServer:
                        interRadioButton.Checked = true;
                        break;
                    case IPInRegistrationContactType.Manual:
                        specIpRadioButton.Checked = true;
                        specIpTextBox.Text = _voipProvider.SpecifiedIPForRegistrationContact;
                        break;
                }
              
                userFieldCheckBox.Checked = _voipProvider.DestNumberInTo;
                rqLineURICheckBox.Checked = _voipProvider.DestNumberInRequestLineURI;
                remPartyCheckBox.Checked = _voipProvider.DestNumberInRemotePartyIDCalled;
               
                
                GatewayParameter[] gwParmas = system.GetGatewayParameters();
                // A blank string goes first in each action combo. The SelectedIndexChanged
                // handlers treat it as no parameter because it is not a GenericComboItem.
                outboundActionCombo.Items.Add(string.Empty);
                AddParameterToComboBox(outboundActionCombo, gwParmas, GateWayParamType.Outbound);
                AddBindingToGrid(outboundDataGridView, _voipProvider.OutboundParams);

                

                matchingStrategyCombo.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("Match All Fields"), MatchingStrategyType.MatchAllFields));
                matchingStrategyCombo.Items.Add(new GenericComboItem(Base_Controls.Language.GetTranslation("Match Any Fields"), MatchingStrategyType.MatchAnyField));

                // Index 0 is Match All Fields, so any other strategy selects Match Any Fields.
                if (_voipProvider.MatchingStrategy == MatchingStrategyType.MatchAllFields)
                    matchingStrategyCombo.SelectedIndex = 0;
                else matchingStrategyCombo.SelectedIndex = 1;

               
                srcIdefActComboBox.Items.Add(string.Empty);
                AddParameterToComboBox(srcIdefActComboBox, gwParmas, GateWayParamType.SrcIdent);
                AddBindingToGrid(srcIdefDataGridView, _voipProvider.SourceIdentification);
               

                
                inboundActComboBox.Items.Add(string.Empty);
                AddParameterToComboBox(inboundActComboBox, gwParmas, GateWayParamType.Inbound);
                AddBindingToGrid(inboundDataGridView, _voipProvider.InboundParams);

                // Source identification counts as on only when a DID field is set and can carry a
                // DID. When it is off, every control in the group box is disabled.
                enSrcIdentCheckBox.Checked = (_voipProvider.SIPFieldWithDID != null) && _voipProvider.SIPFieldWithDID.CanHaveDID;
                if (!enSrcIdentCheckBox.Checked)
                {
                    Utilities.DisableControls(srcIdentGroupBox.Controls, true);
                }

                // DIDNumbers is comma-separated and empty parts are dropped, so "100,,200" lists
                // 100 and 200.
                string[] numbers = _extLine.DIDNumbers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string number in numbers)
                {
                    srcDidListBox.Items.Add(number);
                }

                // Each pair holds up to two existing rules for one DID. The item shows First's
                // Data, or Second's when First is null, and keeps the pair so SaveSettings can
                // reuse those rules unchanged.
                List<Pair<ExternalLineRule, ExternalLineRule>> rules = Utilities.GetInboundRules(_extLine);
                foreach (Pair<ExternalLineRule, ExternalLineRule> rule in rules)
                {
                    didListBox.Items.Add(new GenericComboItem(rule.First != null ? rule.First.Data : rule.Second.Data, rule));
                }
                // The pair count seeds the running DID count that addDidButton_Click checks
                // against the system maximum.
                didListBox.Tag = rules.Count;

                // PRM_NAME is the line property that SaveSettings fills when source identification
                // is off.
                currentDNProperty = _extLine.GetPropertyByName("PRM_NAME");

                foreach (GatewayParameter parameter in gwParmas)
                {
                    if (parameter.CanHaveDID)
                    {
                        sipDidComboBox.Items.Add(new GenericComboItem(parameter.Description, parameter));
                        // A parameter is selected when it is the provider's SIPFieldWithDID
                        // itself. It is also selected when that field is missing or cannot carry a
                        // DID and the PRM_NAME property holds the parameter's Name. The loop does
                        // not break, so the last match wins.
                        if ((((_voipProvider.SIPFieldWithDID != null) && !_voipProvider.SIPFieldWithDID.CanHaveDID) || (_voipProvider.SIPFieldWithDID == null)) && (currentDNProperty != null) && currentDNProperty.Value.Equals(parameter.Name)
                            ||(_voipProvider.SIPFieldWithDID != null) && (_voipProvider.SIPFieldWithDID == parameter))
                        {
                            sipDidComboBox.SelectedIndex = sipDidComboBox.Items.Count - 1;
                        }
                    }
                }

                // Without a match, the first DID-capable parameter is selected, if there is one.
                if (sipDidComboBox.SelectedItem == null)
                {
                    if (sipDidComboBox.Items.Count > 0)
                        sipDidComboBox.SelectedIndex = 0;
                }

                // Sorting is turned on only after the lists are filled, and only when they hold
                // items.
                if (srcDidListBox.Items.Count > 0)
                    srcDidListBox.Sorted = true;
                if (didListBox.Items.Count > 0)
                    didListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns to a GatewayView only when SaveSettings returns true. A failed validation keeps
        /// the form open with its error markers.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
            {
                GatewayView gatewayView = new GatewayView(0, true);
                Utilities.ControlToPanel(Parent as Panel, gatewayView);
            }
        }
        /// <summary>
        /// Saves and keeps the form open, so the user can keep editing.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Discards all edits by replacing this control with a GatewayView without saving.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            GatewayView gatewayView = new GatewayView(0, true);
            Utilities.ControlToPanel(Parent as Panel, gatewayView);
        }

        /// <summary>
        /// Validates all tabs, then writes provider and line settings and saves them. It returns
        /// false on the first validation failure, after switching to the tab holding the bad field.
        /// When saving throws, the exception is shown in a message box and it returns false.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                // Markers left by an earlier attempt are cleared first, so only the fields that
                // fail this time stay marked.
                Utilities.ClearError(timeBetRegTextBox, timeBetLabel);
                Utilities.ClearError(extNoTextBox, label18);
                Utilities.ClearError(authIDTextBox, label17);
                Utilities.ClearError(maxSimultaneousTextBox, label19);
                Utilities.ClearError(specIpTextBox, specIpRadioButton);
                Utilities.ClearError(separateAuthIDTextBox, separateAuthIDLabel);

                string message = string.Empty;
                bool error = false;

                // Host and port checks stop at the first failure, each showing its own message,
                // and bring tab 0 forward, where these fields sit.
                if (InvalidIP(registrarProxyHostTextBox, hostLabel, false))
                {
                    tabControl.SelectedIndex = 0;
                    return false;
                }
                if (InvalidPort(registrarProxyPortTextBox, regProxyLabel, "addbridge.invalidport"))
                {
                    tabControl.SelectedIndex = 0;
                    return false;
                }

                if (InvalidIP(outboundProxyHostTextBox, outboundProxyHostLabel, true))
                {
                    tabControl.SelectedIndex = 0;
                    return false;
                }
                if (InvalidPort(outboundProxyPortTextBox, outboundProxyLabel, "addbridge.invalidport"))
                {
                    tabControl.SelectedIndex = 0;
                    return false;
                }

                // This check marks the field and returns, but does not switch tabs.
                if (separateAuthCheckBox.Checked && separateAuthIDTextBox.Text == string.Empty)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("accdetails.emptysepauth"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Utilities.SetError(separateAuthIDTextBox, separateAuthIDLabel);
                    return false;
                }

                // The external number must be non-empty and match NumericRegExp after trimming.
                // The max-calls check still runs afterwards, so both failures are reported
                // together in one comma-joined message.
                if ((extNoTextBox.Text == string.Empty) || (!Utilities.NumericRegExp.IsMatch(extNoTextBox.Text.Trim())))
                {
                    Utilities.SetError(extNoTextBox, label18);
                    tabControl.SelectedIndex = 0;
                    message = Base_Controls.Language.GetTranslation("editvoipprov.gen.grp2.extnum");
                    error = true;
                }
                if (!Utilities.NumericRegExp.IsMatch(maxSimultaneousTextBox.Text))
                {
                    Utilities.SetError(maxSimultaneousTextBox, label19);
                    tabControl.SelectedIndex = 0;
                    if(message == string.Empty)
                    {
                        message = Base_Controls.Language.GetTranslation("editvoipgtewy.gen.grp2.maxsimcalls");
                    }
                    else
                    {
                        message = message + ", " + Base_Controls.Language.GetTranslation("editvoipgtewy.gen.grp2.maxsimcalls");
                    }   
                    error = true;
                }
                
                if (error)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please enter valid values for") + " " + message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                
                // Time between registrations lives on tab 1. It is checked on its own and returns
                // at once.
                if (!Utilities.NumericRegExp.IsMatch(timeBetRegTextBox.Text.Trim()))
                {
                    Utilities.SetError(timeBetRegTextBox, timeBetLabel);
                    tabControl.SelectedIndex = 1;
                    MessageBox.Show(Base_Controls.Language.GetTranslation("ringgr.invaidtimeout"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The manual IP is checked only when that option is chosen. It must be non-empty
                // and match IPValidatorRegex; domain names are not accepted here, unlike in the
                // host fields.
                if (specIpRadioButton.Checked)
                {
                    if (specIpTextBox.Text == string.Empty || !Utilities.IPValidatorRegex.IsMatch(specIpTextBox.Text))
                    {
                        Utilities.SetError(specIpTextBox, specIpRadioButton);
                        tabControl.SelectedIndex = 1;
                        error = true;
                        message = Base_Controls.Language.GetTranslation("Specified IP in Contact Registration");
                    }
                }

                if (error)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("Please enter valid values for") + " " + message , Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Each other external line of the current tenant is compared with the untrimmed
                // text. An equal external number is reported before an equal auth ID, and the
                // first clash found stops the save.
                ExternalLine[] extLines = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetExternalLines();
                foreach (ExternalLine extLine in extLines)
                {
                    if (extLine != _extLine)
                    {
                        if (extLine.ExternalNumber.Equals(extNoTextBox.Text))
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("accdetails.duplicateextno"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Utilities.SetError(extNoTextBox, label18);
                            return false;
                        }
                        else if (extLine.AuthID.Equals(authIDTextBox.Text))
                        {
                            MessageBox.Show(Base_Controls.Language.GetTranslation("accdetails.duplicateauthid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Utilities.SetError(authIDTextBox, label17);
                            return false;
                        }
                    }
                }

                // Values are written only after every check has passed. The outbound port fits a
                // ushort because InvalidPort held an enabled box to the range 0 to 65535.
                PhoneSystem system = PhoneSystem.Root;
                _voipProvider.Host = registrarProxyHostTextBox.Text;
                _voipProvider.Port = Utilities.StringToInt(registrarProxyPortTextBox.Text);
                _voipProvider.ProxyHost = outboundProxyHostTextBox.Text;
                _voipProvider.ProxyPort = (ushort)Utilities.StringToInt(outboundProxyPortTextBox.Text);
                _extLine.ExternalNumber = extNoTextBox.Text;
                _extLine.AuthID = authIDTextBox.Text;
                _extLine.AuthPassword = authPassTextBox.Text;
                _extLine.SimultaneousCalls = Utilities.StringToInt(maxSimultaneousTextBox.Text);
                // The separate auth ID and its flag, written as "1" or "0", are stored as line
                // properties, which LoadProvider reads back.
                Utilities.CreateOrUpdateProp(_extLine, separateAuthIDTextBox.Text, ParameterDefinitions.SeparateAuthID);
                Utilities.CreateOrUpdateProp(_extLine, separateAuthCheckBox.Checked == true ? "1" : "0", ParameterDefinitions.UseSeparateAuthID);
                _voipProvider.SupportReinvite = reinviteCheckBox.Checked;
                _voipProvider.SupportReplaces = replaceCheckBox.Checked;
                _voipProvider.DeliverAudio = pbxDeliveryAudioCheckBox.Checked;
                _voipProvider.EnableSRTP = switchSRTPCheckBox.Checked;
                _voipProvider.TimeBetweenReg = Utilities.StringToInt(timeBetRegTextBox.Text);
                _voipProvider.RequireRegistrationFor = (RequireRegistrationForType)((GenericComboItem)reqRegForComboBox.SelectedItem).value;

                // Assigned codecs are saved in list order, which the up and down buttons change.
                List<Codec> codecs = new List<Codec>();
                
                foreach (object item in assignedCodecsListBox.Items)
                {
                    codecs.Add(((GenericComboItem)item).value as Codec);
                }
                
                _voipProvider.Codecs = codecs.ToArray();
                
                
                // If no radio button is checked, IPInRegistrationContact keeps its previous value.
                if (exterRadioButton.Checked)
                {
                    _voipProvider.IPInRegistrationContact = IPInRegistrationContactType.FromExternalStunServer;
                }
                else if (interRadioButton.Checked)
                {
                    _voipProvider.IPInRegistrationContact = IPInRegistrationContactType.FromInternalStunServer;
                }
                else if (specIpRadioButton.Checked)
                {
                    _voipProvider.IPInRegistrationContact = IPInRegistrationContactType.Manual;
                    _voipProvider.SpecifiedIPForRegistrationContact = specIpTextBox.Text;
                }
            
                _voipProvider.DestNumberInTo = userFieldCheckBox.Checked;
                _voipProvider.DestNumberInRequestLineURI = rqLineURICheckBox.Checked;
                _voipProvider.DestNumberInRemotePartyIDCalled = remPartyCheckBox.Checked;
                
                // Each grid's row Tags become a binding array in row order, so what the grids show
                // is exactly what is saved.
                _voipProvider.OutboundParams = SetGatwayParamBindings(outboundDataGridView).ToArray();

                _voipProvider.MatchingStrategy = (MatchingStrategyType)((GenericComboItem)matchingStrategyCombo.SelectedItem).value;
                
                _voipProvider.SourceIdentification = SetGatwayParamBindings(srcIdefDataGridView).ToArray();

                _voipProvider.InboundParams = SetGatwayParamBindings(inboundDataGridView).ToArray();

                // The new rule list is built in a fixed order: kept and new DID rules in
                // didListBox order, then every existing rule without a dialed-number condition. It
                // then replaces RoutingRules in one assignment.
                List<ExternalLineRule> rules = new List<ExternalLineRule>();
                //
                //  Inbound Routing Config
                //  -----------------------

                if (didListBox.Items.Count > 0)
                {
                    Extension operatorExt = null;

                    // These lookups fill the fields that CreateDid reads, so they must stay ahead
                    // of the loop below.
                    _ruleCondition = system.GetRuleConditionByType(RuleConditionType.TypedDialedNumberMatch);
                    _allHoursRule = system.GetRuleHourTypeByType(RuleHoursType.AllHours);
                    _ruleCallType = system.GetRuleCallTypeByType(RuleCallTypeType.AnyCall);

                    Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                    // operatorExt stays null when no tenant extension's Number equals the operator
                    // number, and new DID rules then get a null forward target.
                    string opNumber = Utilities.GetOperatorExtension();
                    Extension[] extensions = tenant.GetExtensions();
                    foreach (Extension ext in extensions)
                        if (ext.Number.Equals(opNumber))
                        {
                            operatorExt = ext;
                            break;
                        }

                    // An item holding a Pair came from LoadProvider, and its existing rules are
                    // reused. Any other item was added by addDidButton_Click and holds an expanded
                    // comma list: "100,101,102" becomes three new rules.
                    foreach (object numberObj in didListBox.Items)
                    {
                        if ((numberObj as GenericComboItem).value is Pair<ExternalLineRule, ExternalLineRule>)
                        {
                            Pair<ExternalLineRule, ExternalLineRule> pair = (numberObj as GenericComboItem).value as Pair<ExternalLineRule, ExternalLineRule>;
                            if (pair.First != null)
                                rules.Add(pair.First);
                            if (pair.Second != null)
                                rules.Add(pair.Second);
                        }
                        else
                        {
                            string[] numbers = ((GenericComboItem)numberObj).value.ToString().Split(new char[] { ',' });

                            foreach (string number in numbers)
                                CreateDid(_extLine, rules, number, operatorExt);
                        }
                    }
                }
                //
                // Add routing rules that don't have a DID condition
                //
                foreach (ExternalLineRule rule in _extLine.RoutingRules)
                {
                    // Old dialed-number rules come back only through the pairs above, so removing
                    // a DID from the list drops its rules here. All other rules are kept.
                    if (rule.Conditions.Condition.Type != RuleConditionType.TypedDialedNumberMatch)
                        rules.Add(rule);
                }
                // The line's routing rules are replaced here, in memory only; the line itself is
                // saved at the end of this method.
                _extLine.RoutingRules = rules.ToArray();
                //
                // added src. identification
                //
                if (enSrcIdentCheckBox.Checked)
                {
                    // Entries are joined with commas and the last comma is cut, so items 100 and
                    // 200 give "100,200". An empty list stores an empty string.
                    StringBuilder sb = new StringBuilder();
                    foreach (object item in srcDidListBox.Items)
                    {
                        sb.Append(item.ToString());
                        sb.Append(",");
                    }

                    if (sb.Length > 0)
                        _extLine.DIDNumbers = sb.ToString(0,sb.Length-1);
                    else _extLine.DIDNumbers = string.Empty;
                    
                    if(sipDidComboBox.SelectedItem != null)
                        _voipProvider.SIPFieldWithDID = (sipDidComboBox.SelectedItem as GenericComboItem).value as GatewayParameter;

                }
                else
                {
                    // With source identification off, the provider's DID field is cleared and the
                    // chosen parameter's Name is kept in the line's PRM_NAME string property,
                    // which LoadProvider uses to preselect sipDidComboBox.
                    _voipProvider.SIPFieldWithDID = null;
                    
                    // Any exception in this block, such as the one thrown when sipDidComboBox has
                    // no selection, is ignored so the save carries on.
                    try
                    {
                        DNProperty prop = _extLine.GetPropertyByName("PRM_NAME");
                        if (prop == null)
                        {
                            prop = _extLine.CreateProperty();
                            prop.Name = "PRM_NAME";
                            prop.Type = PropertyType.String;
                        }
                        prop.Value = ((sipDidComboBox.SelectedItem as GenericComboItem).value as GatewayParameter).Name;
                        prop.Save();
                    }
                    catch { }
                }
                
                
                // The provider is saved first, then the line is bound to it through Gateway, and
                // then the line is saved.
                _voipProvider.Save();
                _extLine.Gateway = _voipProvider;

                // Lines with more rules than Utilities.MaxDidsForSyncSave are saved through
                // AsyncOp with a saving message. SaveSettings then returns true without waiting
                // for that save to finish.
                if (_extLine.RoutingRules.Length > Utilities.MaxDidsForSyncSave)
                {
                    AsyncOp(null, new System.Threading.ParameterizedThreadStart(AsyncSaving), Base_Controls.Language.GetTranslation("saving"), false, false);
                }
                else
                {
                    AsyncSaving(null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the external line. The unused argument lets it serve as a ParameterizedThreadStart
        /// for AsyncOp, and SaveSettings also calls it directly.
        /// </summary>
        private void AsyncSaving(object args)
        {
            _extLine.Save();
        }

        /// <summary>
        /// The chained assignment enables both the add and clear buttons only when a real parameter
        /// is chosen rather than the blank entry. On the blank entry, the value list is emptied and
        /// its drop-down width is reset to the combo width. The next check treats that equal width
        /// as a marker and widens the drop-down to 450 once a parameter is chosen again.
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


            GenericComboItem item = (GenericComboItem)outboundActionCombo.SelectedItem;
            UpdateGatewayParameterCombo(item, outboundValueCombo, outBoundCustomValue, GateWayParamType.Outbound);
        }

      
        /// <summary>
        /// Same flow as outboundActionCombo_SelectedIndexChanged, for the inbound combos and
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

            GenericComboItem item = (GenericComboItem)inboundActComboBox.SelectedItem;
            UpdateGatewayParameterCombo(item, inboundValueComboBox, inboundCustomValTextBox, GateWayParamType.Inbound);
        }

        /// <summary>
        /// Same flow as outboundActionCombo_SelectedIndexChanged, for the source-identification
        /// combos and buttons.
        /// </summary>
        private void srcIdefActComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(srcIdenButton.Enabled = clearSrcIdButton.Enabled = srcIdefActComboBox.SelectedItem is GenericComboItem))
            {
                srcIdefValueComboBox.Items.Clear();
                srcIdefValueComboBox.DropDownWidth = srcIdefValueComboBox.Width;
                return;
            }
            if(srcIdefValueComboBox.DropDownWidth==srcIdefValueComboBox.Width)
                srcIdefValueComboBox.DropDownWidth = 450;

            GenericComboItem item = (GenericComboItem)srcIdefActComboBox.SelectedItem;
            UpdateGatewayParameterCombo(item, srcIdefValueComboBox, srcIdefTextBox, GateWayParamType.SrcIdent);
        }

        /// <summary>
        /// Each add button passes AddUpdateGatewayParams its own parameter combo, value combo,
        /// custom text box and grid.
        /// </summary>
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
        /// Refills the value combo with the chosen parameter's possible values for one direction,
        /// each shown by its Description. The custom text box and label for that direction are
        /// hidden first, and a visibility change also empties the box through
        /// cstFieldTextBox_VisibleChanged.
        /// </summary>
        private void UpdateGatewayParameterCombo(GenericComboItem genItem, ComboBox gatewayValueCombo, TextBox customValue,GateWayParamType paramType)
        {
            PhoneSystem system = PhoneSystem.Root;
            GatewayParameter[] gwParams = system.GetGatewayParameters();
            gatewayValueCombo.Items.Clear();
            gatewayValueCombo.Text = string.Empty;

            GatewayParameter gwParam = genItem.value as GatewayParameter;
            GatewayParameterValue[] paramValue = null;

            switch (paramType)
            {
                case GateWayParamType.Outbound:
                    paramValue = gwParam.PossibleValuesAsOutbound;
                    outBoundCustomValue.Hide();
                    customVal2.Hide();
                    break;
                case GateWayParamType.Inbound:
                    paramValue = gwParam.PossibleValuesAsInbound;
                    inboundCustomValTextBox.Hide();
                    customVal.Hide();
                    break;
                case GateWayParamType.SrcIdent:
                    paramValue = gwParam.PossibleValuesAsSourceID;
                    srcIdefTextBox.Hide();
                    customVal1.Hide();
                    break;
            }

            foreach (GatewayParameterValue gwPs in paramValue)
            {
                gatewayValueCombo.Items.Add(new GenericComboItem(gwPs.Description, gwPs));
            }
        }

        /// <summary>
        /// Chooses which possible-value list of a GatewayParameter applies: outbound, inbound or
        /// source ID.
        /// </summary>
        enum GateWayParamType { Outbound, Inbound, SrcIdent };
        
        /// <summary>
        /// Adds or updates one grid row from the parameter and value combos. A parameter whose
        /// description already heads a row updates that row instead of adding a new one. Both
        /// combos need a selection first.
        /// </summary>
        private void AddUpdateGatewayParams(ComboBox gatewayParamCombo, ComboBox gatewayParamValueCombo, TextBox customValueText, DataGridView grid)
        {
            if (gatewayParamCombo.SelectedIndex == -1)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please Select a parameter"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (gatewayParamValueCombo.SelectedIndex == -1)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("Please Select a value"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            try
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // The same parameter with the same value is refused, unless the value's text
                    // contains Custom. In that case it falls through to the update branch so a new
                    // custom string can replace the old one.
                    if (row.Cells[0].Value.ToString().Equals(((GenericComboItem)gatewayParamCombo.SelectedItem).displayText)
                        && row.Cells[1].Value.ToString().Equals(((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText) &&
                        !((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText.Contains("Custom"))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("This Parameter already exist. Please choose another one"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else if (row.Cells[0].Value.ToString().Equals(((GenericComboItem)gatewayParamCombo.SelectedItem).displayText))
                    {
                        // Updates the row in place. A fresh binding replaces the row's Tag,
                        // because SetGatwayParamBindings reads bindings only from Tag. Custom text
                        // is kept only for values whose display text contains Custom.
                        GatewayParameterBinding gwBinding = _voipProvider.CreateGatewayParameterBinding();
                        gwBinding.Param = (GatewayParameter)((GenericComboItem)gatewayParamCombo.SelectedItem).value;
                        row.Cells[1].Value = ((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText;
                        
                        if(((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText.Contains("Custom"))
                        {
                            row.Cells[2].Value = customValueText.Text;
                            gwBinding.Custom = customValueText.Text;
                        }
                        else
                        {
                            row.Cells[2].Value = string.Empty;
                            gwBinding.Custom = string.Empty;
                        }
                        gwBinding.Value = (GatewayParameterValue)((GenericComboItem)gatewayParamValueCombo.SelectedItem).value;
                        
                        row.Tag = gwBinding;
                        return;
                    }
                }

                // New row: the cells show the two display texts and the custom text, and the Tag
                // binding is what gets saved. The cell Tags keep the combo indexes so the
                // SelectionChanged handlers can restore the combos directly.
                int index = grid.Rows.Add(((GenericComboItem)gatewayParamCombo.SelectedItem).displayText, ((GenericComboItem)gatewayParamValueCombo.SelectedItem).displayText, customValueText.Text);
                DataGridViewRow gridRow = grid.Rows[index];
                GatewayParameterBinding gwParamBind = _voipProvider.CreateGatewayParameterBinding();
                gwParamBind.Param = (GatewayParameter)((GenericComboItem)gatewayParamCombo.SelectedItem).value;
                gwParamBind.Value = (GatewayParameterValue)((GenericComboItem)gatewayParamValueCombo.SelectedItem).value;
                gwParamBind.Custom = customValueText.Text;
                gridRow.Tag = gwParamBind;
                gridRow.Cells[0].Tag = gatewayParamCombo.SelectedIndex;
                gridRow.Cells[1].Tag = gatewayParamValueCombo.SelectedIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

         /// <summary>
         /// Rows built from saved bindings show the Param and Value descriptions and the Custom
         /// text. Only the row Tag is set, so selecting such a row takes the SetComboSelectedIndex
         /// path because its cell Tags are null.
         /// </summary>
         private void AddBindingToGrid(DataGridView grid, GatewayParameterBinding[] gwpBindings)
        {
            try
            {
                foreach (GatewayParameterBinding gwpBinding in gwpBindings)
                {
                    int index = grid.Rows.Add(gwpBinding.Param.Description, gwpBinding.Value.Description, gwpBinding.Custom);
                    DataGridViewRow row = grid.Rows[index];
                    row.Tag = gwpBinding;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Lists only parameters that have at least one possible value for the direction, and add
        /// is reassigned for each parameter. Callers add a blank string first, so the index-0
        /// selection lands on that blank and the add and clear buttons stay disabled.
        /// </summary>
        private void AddParameterToComboBox(ComboBox combo, GatewayParameter[] gwParams, GateWayParamType paramType)
        {
            bool add = false;
            try
            {
                foreach (GatewayParameter gwParam in gwParams)
                {
                    switch (paramType)
                    {
                        case GateWayParamType.Inbound:
                            add = gwParam.PossibleValuesAsInbound.Length > 0;
                            break;
                        case GateWayParamType.Outbound:
                            add = gwParam.PossibleValuesAsOutbound.Length > 0;
                            break;
                        case GateWayParamType.SrcIdent:
                            add = gwParam.PossibleValuesAsSourceID.Length > 0;
                            break;
                    }
                    if (add)
                        combo.Items.Add(new GenericComboItem(gwParam.Description, gwParam));
                }

                if (combo.Items.Count > 0)
                    combo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }


        /// <summary>
        /// Moves every selected available codec to the end of the assigned list.
        /// </summary>
        private void addCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (availCodecsListBox.SelectedIndex == -1)
                {
                    return;
                }

                // Only the first selected codec is compared against the assigned list, and the
                // comparison uses display text.
                foreach (object item in assignedCodecsListBox.Items)
                {
                    if (item.ToString().Equals(availCodecsListBox.SelectedItem.ToString()))
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("This codec already exist"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                int selectedIndex = availCodecsListBox.SelectedIndex;
                object[] items = new object[availCodecsListBox.SelectedItems.Count];
                availCodecsListBox.SelectedItems.CopyTo(items, 0);

                for (int i = 0; i < items.Length; i++)
                {
                    assignedCodecsListBox.Items.Add(items[i]);
                    availCodecsListBox.Items.Remove(items[i]);
                }

                // Selection stays at the old index if an item now sits there, else moves to the
                // last item. Moving index 2 out of a 3-item list leaves 2 items and selects index
                // 1, and an emptied list gets -1.
                if (availCodecsListBox.Items.Count > selectedIndex)
                {
                    availCodecsListBox.SelectedIndex = selectedIndex;
                }
                else availCodecsListBox.SelectedIndex = availCodecsListBox.Items.Count - 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of addCodecButton_Click: the selected assigned codecs go back to the end of the
        /// available list, and the selection follows the same index rule.
        /// </summary>
        private void removeCodecButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (assignedCodecsListBox.SelectedItem == null)
                {
                    return;
                }
                int currIndex = assignedCodecsListBox.SelectedIndex;
                object[] items = new object[assignedCodecsListBox.SelectedItems.Count];
                assignedCodecsListBox.SelectedItems.CopyTo(items,0);

                for (int i = 0; i < items.Length; i++)
                {
                    availCodecsListBox.Items.Add(items[i]);
                    assignedCodecsListBox.Items.Remove(items[i]);
                }

                if (assignedCodecsListBox.Items.Count > currIndex)
                {
                    assignedCodecsListBox.SelectedIndex = currIndex;
                }
                else assignedCodecsListBox.SelectedIndex = assignedCodecsListBox.Items.Count - 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message + "   " + ex.StackTrace, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the selected codec up one place by removing it and reinserting it one index lower,
        /// and keeps it selected. The first item cannot move up.
        /// </summary>
        private void upCodecButton_Click(object sender, EventArgs e)
        {
            if (assignedCodecsListBox.SelectedIndex > 0)
            {
                int currentIndex = assignedCodecsListBox.SelectedIndex;
                object item = assignedCodecsListBox.SelectedItem;
                assignedCodecsListBox.Items.RemoveAt(currentIndex);
                assignedCodecsListBox.Items.Insert(currentIndex - 1, item);
                assignedCodecsListBox.SelectedIndex = currentIndex - 1;
            }
        }

        /// <summary>
        /// Moves the selected codec down one place, and needs a selection that is not the last
        /// item.
        /// </summary>
        private void downCodecButton_Click(object sender, EventArgs e)
        {

            if (assignedCodecsListBox.SelectedIndex != -1 && assignedCodecsListBox.SelectedIndex < assignedCodecsListBox.Items.Count - 1)
            {
                int currentIndex = assignedCodecsListBox.SelectedIndex;
                object item = assignedCodecsListBox.SelectedItem;
                assignedCodecsListBox.Items.RemoveAt(currentIndex);
                assignedCodecsListBox.Items.Insert(currentIndex + 1, item);
                assignedCodecsListBox.SelectedIndex = currentIndex + 1;
            }
        }

        /// <summary>
        /// Shows the inbound custom box and its label when the chosen value's Name contains Custom,
        /// while AddUpdateGatewayParams tests the display text instead. The box is hidden only if
        /// it is shown, and hiding it also empties it.
        /// </summary>
        private void inboundValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inboundValueComboBox.SelectedItem != null && ((GatewayParameterValue)((GenericComboItem)inboundValueComboBox.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                inboundCustomValTextBox.Show();
                customVal.Show();
            }
            else if (inboundCustomValTextBox.Visible)
            {
                inboundCustomValTextBox.Hide();
                customVal.Hide();
            }
        }

        /// <summary>
        /// Same rule as inboundValueComboBox_SelectedIndexChanged, for the outbound custom box.
        /// </summary>
        private void outboundValueCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (outboundValueCombo.SelectedItem != null && ((GatewayParameterValue)((GenericComboItem)outboundValueCombo.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                outBoundCustomValue.Show();
                customVal2.Show();
            }
            else if (outBoundCustomValue.Visible)
            {
                outBoundCustomValue.Hide();
                customVal2.Hide();
            }
        }

        /// <summary>
        /// Same rule as inboundValueComboBox_SelectedIndexChanged, for the source-identification
        /// custom box.
        /// </summary>
        private void srcIdefValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (srcIdefValueComboBox.SelectedItem != null && ((GatewayParameterValue)((GenericComboItem)srcIdefValueComboBox.SelectedItem).value).Name.ToString().Contains("Custom"))
            {
                srcIdefTextBox.Show();
                customVal1.Show();
            }
            else if (srcIdefTextBox.Visible)
            {
                srcIdefTextBox.Hide();
                customVal1.Hide();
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
        /// The grids allow a single selection, so the first selected row is removed. Selection
        /// moves to the row now at that index, or else to the last row: deleting row 0 of 3 selects
        /// the new row 0, and deleting row 2 of 3 selects row 1.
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
                        grid.Rows[grid.Rows.Count-1].Selected = true;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Collects each row's Tag binding in grid order. Both AddBindingToGrid and
        /// AddUpdateGatewayParams set a binding on every row they create.
        /// </summary>
        private List<GatewayParameterBinding> SetGatwayParamBindings(DataGridView grid)
        {
            List<GatewayParameterBinding> bindings = new List<GatewayParameterBinding>();

            foreach (DataGridViewRow row in grid.Rows)
            {
                bindings.Add((GatewayParameterBinding)row.Tag);
            }

            return bindings;
        }

        /// <summary>
        /// Parses didNoTextBox into DID numbers, checks each one, and adds a single list item. Its
        /// text is the typed input and its value is the expanded comma list. Any failed check shows
        /// a message and returns without adding anything.
        /// </summary>
        private void addDidButton_Click(object sender, EventArgs e)
        {
            string numbers = string.Empty;

            // Empty input or input longer than 255 characters is rejected before any parsing.
            if (didNoTextBox.Text == string.Empty || didNoTextBox.Text.Length > 255)
            {
                Utilities.SetError(didNoTextBox, didNoTextBox);
                MessageBox.Show(Base_Controls.Language.GetTranslation("didnotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] allNumbers;
            List<string> list = new List<string>();
            // list gathers the numbers already in didListBox so that duplicates across earlier
            // additions are caught.
            foreach (object item in didListBox.Items)
            {
                string[] items;
                if ((item as GenericComboItem).value is Pair<ExternalLineRule, ExternalLineRule>)
                {
                    items = item.ToString().Split(new char[] { ',' });
                }
                else
                {
                    items = ((GenericComboItem)item).value.ToString().Split(new char[] { ',' });
                }
                
                foreach(string numString in items)
                    list.Add(numString);
            }
            // Semicolons count as commas, so "100;200-202" splits into "100" and "200-202".
            allNumbers  = didNoTextBox.Text.Replace(";", ",").Split(new char[] { ',' });

            foreach (string number in allNumbers)
            {
                if (number.Contains("-"))
                {
                    // Only the first two dash parts are used, so "1-2-3" reads as a range from 1
                    // to 2.
                    string[] range = number.Split(new char[] { '-' });
                    if (range.Length > 1)
                    {
                        range[0] = range[0].Trim();
                        range[1] = range[1].Trim();

                        // Both ends must agree on having a leading star and on having a trailing
                        // star: "*100-*105" passes and "*100-105" fails.
                        if ((range[0].StartsWith("*") != range[1].StartsWith("*")) || (range[0].EndsWith("*") != range[1].EndsWith("*")))
                        {
                            Utilities.SetError(didNoTextBox, didNoTextBox);
                            MessageBox.Show(Base_Controls.Language.GetTranslation("didnotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The star position comes from the start value. Stars are stripped from
                        // both ends for the numeric checks and put back on every generated number.
                        bool containsStar = range[0].Contains("*");
                        bool starInTheBeginning = range[0].StartsWith("*");
                        
                        range[0] = range[0].Replace("*", string.Empty).Trim();
                        range[1] = range[1].Replace("*", string.Empty).Trim();

                        long lastNumber = Utilities.StringToLong(range[0]);
                        if (!isNumberValid(range[0]))
                            return;
                        if (!isNumberValid(range[1]))
                            return;
                        int maxRange;
                        // digitNo is the start's length after star removal and pads the generated
                        // numbers, so leading zeros survive: "0100-0105" yields 0100 to 0105.
                        int digitNo = range[0].Length;

                        // A shorter end replaces only the start's trailing digits. For "1200-05",
                        // the start's last two digits 00 are compared with 05, so maxRange is 5
                        // and 1200 to 1205 are produced. Ends of equal length compare whole
                        // values, so "100-105" also gives 5.
                        if (range[0].Length >= range[1].Length)
                        {
                            maxRange = (int)(Utilities.StringToLong(range[1]) - Utilities.StringToLong(range[0].Substring(range[0].Length - range[1].Length, range[1].Length)));
                        }
                        else
                        {
                            maxRange = (int)(Utilities.StringToLong(range[1]) - Utilities.StringToLong(range[0]));
                        }

                        // A start above the end, as in "105-100", gives a negative maxRange and is
                        // refused.
                        if (maxRange < 0)
                        {
                            Utilities.SetError(didNoTextBox, didNoTextBox);
                            MessageBox.Show(Base_Controls.Language.GetTranslation("didrangenotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                        // maxRange + 1 numbers are produced. Each is checked against existing
                        // entries and against those already built, then appended with a trailing
                        // comma.
                        for (int i = 0; i <= maxRange; i++)
                        {
                            string newNumber = (lastNumber + i).ToString();
                            newNumber = newNumber.PadLeft(digitNo, '0');
                            newNumber = containsStar ? (starInTheBeginning ? string.Format("*{0}", newNumber) : string.Format("{0}*", newNumber)) : newNumber;
                            
                            if (InvalidDid(newNumber, list, numbers))
                                return;
                            
                            numbers = numbers + newNumber.ToString() + ',';
                        }
                    }
                    else
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("Invalid did"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // A single number is trimmed and checked as a range end is, star aside.
                    string single = number.Trim();
                    if (!isNumberValid(single.Replace("*", string.Empty)) || InvalidDid(single, list, numbers))
                        return;
                    numbers = numbers + single + ',';
                }
            }

            
            // numbers always ends with a comma, so splitting gives one extra empty part:
            // "100,101," gives 3 parts and so 2 new rules.
            int newRules = numbers.Split(new char[] { ',' }).Length - 1;
            
            // The list's running count, the new rules and Utilities.GetDidCount for this line
            // together must not exceed Utilities.MaxDidsPerSystem. Otherwise nothing is added and
            // the message shows the limit.
            if (((int)didListBox.Tag + newRules + Utilities.GetDidCount(new ExternalLine[] { _extLine })) <= Utilities.MaxDidsPerSystem)
            {
                didListBox.Tag = (int)didListBox.Tag + newRules;
                if (didNoTextBox.BorderColor != Color.Black)
                    Utilities.ClearError(didNoTextBox, didNoTextBox);
                
                // The trailing comma is cut, so the stored value is a plain list such as
                // "100,101".
                numbers = numbers.Remove(numbers.Length-1,1);
                didListBox.Items.Add(new GenericComboItem(didNoTextBox.Text, numbers));
                didNoTextBox.Text = string.Empty;
                
                didListBox.Sorted = true;
                return;
            }
            
            Utilities.SetError(didNoTextBox, didNoTextBox);
            MessageBox.Show(Base_Controls.Language.GetTranslation("didoverflow").Replace("%%maxDidNo%%", Utilities.MaxDidsPerSystem.ToString()), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Uses the Visual Basic Information.IsNumeric test. On failure it marks didNoTextBox and
        /// shows the message itself, so callers only need to return.
        /// </summary>
        private bool isNumberValid(string number)
        {
            if (!Information.IsNumeric(number))
            {
                Utilities.SetError(didNoTextBox, didNoTextBox);
                MessageBox.Show(Base_Controls.Language.GetTranslation("didnotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        } 
       
        /// <summary>
        /// Returns true after showing its own message. It rejects a DID already in the list, one
        /// already built from this input, a star not at the start that is followed by a digit (even
        /// after spaces), and a second star. "123*" passes, while "12*3" and "*12*" fail.
        /// </summary>
        private bool InvalidDid(string did, List<string> list, string didNumbers)
        {
            if (list.Contains(did))
            {
                Utilities.SetError(didNoTextBox, didNoTextBox);
                MessageBox.Show(Base_Controls.Language.GetTranslation("didalreadyexits"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            // didNumbers is the comma-terminated list built so far, so finding the DID followed by
            // a comma means this input already produced it.
            if (didNumbers.Contains(did + ","))
            {
                Utilities.SetError(didNoTextBox, didNoTextBox);
                MessageBox.Show(Base_Controls.Language.GetTranslation("didexitsmulttimes"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            int starPos = did.IndexOf('*', 0);
            if (starPos != -1)
            {
                if(did.Length > (starPos + 1)  && !did.StartsWith("*") )
                {
                    if( Char.IsDigit(did[starPos + 1]) || (did.Substring(starPos+1).Trim().Length > 0 && Char.IsDigit(did.Substring(starPos+1).Trim()[0])))
                    {
                        Utilities.SetError(didNoTextBox, didNoTextBox);
                        MessageBox.Show(Base_Controls.Language.GetTranslation("didnotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return true;
                    }
                }

                starPos = did.IndexOf('*', starPos + 1);
                if (starPos != -1)
                {
                    Utilities.SetError(didNoTextBox, didNoTextBox);
                    MessageBox.Show(Base_Controls.Language.GetTranslation("didnotvalid"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every selected item and lowers the running count in didListBox.Tag. An item
        /// whose value contains commas subtracts its part count, and any other item subtracts one.
        /// </summary>
        private void removeDidButton_Click(object sender, EventArgs e)
        {
            if (didListBox.SelectedItems != null)
            {
                object[] items = new object[didListBox.SelectedItems.Count];
                didListBox.SelectedItems.CopyTo(items, 0);

                int numbersremoved = 0;
                for (int i = 0; i < items.Length; i++)
                {
                    didListBox.Items.Remove(items[i]);
                    numbersremoved += (items[i] as GenericComboItem).value.ToString().Contains(",") ? (items[i] as GenericComboItem).value.ToString().Split(new char[] { ',' }).Length : 1;
                }

                didListBox.Tag = (int)didListBox.Tag - numbersremoved;

            }
            else MessageBox.Show(Base_Controls.Language.GetTranslation("Please select an item"), Base_Controls.Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds one routing rule on extLine for a single DID. The rule matches by dialed number,
        /// applies at all hours to any call, forwards to operatorExt and keeps the DID in Data. It
        /// goes only into extLineRules, and reaches the line when SaveSettings assigns
        /// RoutingRules.
        /// </summary>
        private void CreateDid(ExternalLine extLine, List<ExternalLineRule> extLineRules, string didNumber, Extension operatorExt)
        {
            try
            {
                ExternalLineRule exRule = extLine.CreateRoutingRule();
                exRule.Conditions.Condition = _ruleCondition;
                exRule.Conditions.Hours = _allHoursRule;
                exRule.Conditions.CallType = _ruleCallType;
                exRule.Forward.To = DestinationType.Extension;
                exRule.Forward.Internal = operatorExt;
                exRule.Data = didNumber;
                extLineRules.Add(exRule);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ignores objects that are not gateways, and gateways other than this provider. For this
        /// provider, updated false shows a message and goes to the default page; otherwise only the
        /// field is repointed and the controls keep their values.
        /// </summary>
        public override void RefreshUserControl(object obj, bool updated, string EntryName)
        {
            if (!(obj is Gateway))
                return;
            if (obj as Gateway == _voipProvider)
            {
                try
                {
                    if (!updated)
                    {
                        MessageBox.Show(Base_Controls.Language.GetTranslation("callqueue.async_delete"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Utilities.GoToTheDefPage(this);
                        return;
                    }
                    else _voipProvider = obj as VoipProvider;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Wired to all three IP radio buttons, so the manual IP box is enabled only while the
        /// specific-IP option is checked.
        /// </summary>
        private void specIpRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            specIpTextBox.Enabled = specIpRadioButton.Checked;
        }

        /// <summary>
        /// Delete is enabled whenever a row is selected, and clear is enabled here and disabled
        /// only by its own click. Rows added in this session restore the combos from the indexes in
        /// their cell Tags; loaded rows are matched through their binding.
        /// </summary>
        private void outboundDataGridView_SelectionChanged(object sender, EventArgs e)
        {

            if ((outboundDelButton.Enabled = outboundDataGridView.SelectedRows.Count > 0) == true)
            {
                clearOutButton.Enabled = true;

                if (Convert.ToString(outboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    outBoundCustomValue.Show();
                    outBoundCustomValue.Text = outboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }

                if ((outboundDataGridView.SelectedRows[0].Cells[0].Tag != null) && (outboundDataGridView.SelectedRows[0].Cells[1].Tag != null))
                {
                    outboundActionCombo.SelectedIndex = (int)outboundDataGridView.SelectedRows[0].Cells[0].Tag;
                    outboundValueCombo.SelectedIndex = (int)outboundDataGridView.SelectedRows[0].Cells[1].Tag;
                }
                else
                {
                    //trick to update the outboundValueCombo
                    SetComboSelectedIndex(outboundActionCombo, outboundValueCombo, outboundDataGridView.SelectedRows[0]);
                }

                // Setting the combos can hide and show the box again, which clears it, so the
                // row's custom text is put back last.
                if (outBoundCustomValue.Visible && Convert.ToString(outboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                    outBoundCustomValue.Text = outboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
            }
        }

        /// <summary>
        /// Same flow as outboundDataGridView_SelectionChanged, for the source-identification grid
        /// and its combos.
        /// </summary>
        private void srcIdefDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if ((delSrcButton.Enabled = srcIdefDataGridView.SelectedRows.Count > 0) == true)
            {
                clearSrcIdButton.Enabled = true;

                if (Convert.ToString(srcIdefDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    srcIdefTextBox.Show();
                    srcIdefTextBox.Text = srcIdefDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }
                
                if ((srcIdefDataGridView.SelectedRows[0].Cells[0].Tag != null) && (srcIdefDataGridView.SelectedRows[0].Cells[1].Tag != null))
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
        /// Same flow as outboundDataGridView_SelectionChanged, for the inbound grid and its combos.
        /// </summary>
        private void inboundDataGridView_SelectionChanged(object sender, EventArgs e)
        {

            if ((delInboundButton.Enabled = inboundDataGridView.SelectedRows.Count > 0) == true)
            {
                clearInbButton.Enabled = true;

                if (Convert.ToString(inboundDataGridView.SelectedRows[0].Cells[2].Value) != string.Empty)
                {
                    inboundCustomValTextBox.Show();
                    inboundCustomValTextBox.Text = inboundDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                }

                if ((inboundDataGridView.SelectedRows[0].Cells[0].Tag != null) && (inboundDataGridView.SelectedRows[0].Cells[1].Tag != null))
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
        /// Selecting the parameter fires the action combo's SelectedIndexChanged, which refills
        /// valueCombo from that parameter, so the value search must come second. Both searches
        /// compare the binding's objects by reference, and a row without a Tag changes nothing.
        /// </summary>
        private void SetComboSelectedIndex(ComboBox paramCombo, ComboBox valueCombo, DataGridViewRow row)
        {
            if (row.Tag == null)
                return;

            GatewayParameterBinding paramBinding = row.Tag as GatewayParameterBinding;
            foreach (object param in paramCombo.Items)
            {
                if (param is GenericComboItem && paramBinding.Param == (param as GenericComboItem).value as GatewayParameter)
                {
                    paramCombo.SelectedItem = param;
                    break;
                }
            }

            foreach (object param in valueCombo.Items)
            {
                if (param is GenericComboItem && paramBinding.Value == (param as GenericComboItem).value as GatewayParameterValue)
                {
                    valueCombo.SelectedItem = param;
                    break;
                }
            }
        }

        /// <summary>
        /// Wired to VisibleChanged of the three custom-value boxes, so both showing and hiding a
        /// box empty it.
        /// </summary>
        private void cstFieldTextBox_VisibleChanged(object sender, EventArgs e)
        {
            (sender as TextBox).Text = string.Empty;
        }

        /// <summary>
        /// Putting the action combo back on its blank entry makes its handler disable add and clear
        /// and empty the value list. Hiding the custom box last also empties it.
        /// </summary>
        private void clearOutButton_Click(object sender, EventArgs e)
        {
            if (outboundDataGridView.SelectedRows.Count > 0)
            {
                outboundDataGridView.ClearSelection();
                outboundDataGridView.Update();
            }

            // Index 0 is always the blank entry that LoadProvider added first.
            outboundActionCombo.SelectedIndex = 0;
            clearOutButton.Enabled = false;
            outBoundCustomValue.Visible = false;
        }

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
        /// The dialog gets the list box and returns the new mask through OkPressed, which adds it
        /// to the sorted list.
        /// </summary>
        private void addMaskButton_Click(object sender, EventArgs e)
        {
            AddDIDMaskDlg dlg = new AddDIDMaskDlg(srcDidListBox);
            dlg.OkPressed += new AddDIDMaskDlg.OkBtnPressed(addMaskDlg_OkPressed);
            dlg.ShowDialog();
        }

        private void addMaskDlg_OkPressed(string mask)
        {
            try
            {
                srcDidListBox.Items.Add(mask);
                srcDidListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The current entries are passed to SelectDIDDlg. On OK, selDlg_OkPressed rebuilds the
        /// list from the mask members and the new members the dialog returns.
        /// </summary>
        private void addSrcDIDButton_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> maskMembers = new List<string>();
                foreach (object item in srcDidListBox.Items)
                {
                    maskMembers.Add(item.ToString());
                }

                SelectDIDDlg dlg = new SelectDIDDlg(_extLine, maskMembers);
                dlg.OkPressed += new SelectDIDDlg.OkBtnPressed(selDlg_OkPressed);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void selDlg_OkPressed(List<string> newMembers, List<string> maskMem)
        {
            try
            {
                srcDidListBox.Items.Clear();
                foreach (string str in maskMem)
                {
                    srcDidListBox.Items.Add(str);
                }

                foreach (string str in newMembers)
                {
                    srcDidListBox.Items.Add(str);
                }

                srcDidListBox.Sorted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("An exception occurred ") + this.GetType().Name + " Error: " + ex.Message, Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes all selected entries. The selection stays at the old SelectedIndex if it is
        /// still in range, else moves to the last entry, or to none when the list is empty.
        /// </summary>
        private void delSrcDidButton_Click(object sender, EventArgs e)
        {
            if (srcDidListBox.SelectedItems != null)
            {
                int index = srcDidListBox.SelectedIndex;
                
                object[] items = new object[srcDidListBox.SelectedItems.Count];
                srcDidListBox.SelectedItems.CopyTo(items, 0);

                for (int i = 0; i < items.Length; i++)
                {
                    srcDidListBox.Items.Remove(items[i]);
                }

                if (srcDidListBox.Items.Count > index)
                    srcDidListBox.SelectedIndex = index;
                else srcDidListBox.SelectedIndex = srcDidListBox.Items.Count - 1;
            }
            else MessageBox.Show(Base_Controls.Language.GetTranslation("editvoipprov.srcid.noselerr"), Base_Controls.Language.GetTranslation("BRIVOLIA Intreface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
     
        #region sourcce identification

        /// <summary>
        /// Turning source identification off disables every control in its group box, and turning
        /// it on enables them again.
        /// </summary>
        private void enSrcIdentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Utilities.DisableControls(srcIdentGroupBox.Controls, !enSrcIdentCheckBox.Checked);
        }

        #endregion
        
        /// <summary>
        /// Returns true when the port is invalid, and a disabled box always passes. Empty text,
        /// text failing NumericRegExp, or a value outside 0 to 65535 fails, so 5060 passes and
        /// 70000 fails. mess is the translation key for the message, and a passing box has its
        /// marker cleared.
        /// </summary>
        private bool InvalidPort(TextBox textBox, Label label, string mess)
        {
            if (!textBox.Enabled)
            {
                return false;
            }

            if (textBox.Text == string.Empty || !Utilities.NumericRegExp.IsMatch(textBox.Text) || Utilities.StringToInt(textBox.Text) < 0 || Utilities.StringToInt(textBox.Text) > 65535)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation(mess), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return true;
            }
            else
                Utilities.ClearError(textBox, label);
            return false;
        }

        /// <summary>
        /// Returns true when the address is invalid, and a disabled box always passes. Empty text
        /// passes only with allowEmpty, which SaveSettings sets for the outbound proxy but not for
        /// the registrar. Any other text must match DomainRegex or IPValidatorRegex.
        /// </summary>
        private bool InvalidIP(TextBox textBox, Label label, bool allowEmpty)
        {
            if (!textBox.Enabled)
            {
                return false;
            }
            if (allowEmpty && textBox.Text == string.Empty)
            {
                return false;
            }
            if (!allowEmpty && textBox.Text == string.Empty)
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("addbridge.emptyip"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return true;
            }
            if (!Utilities.DomainRegex.IsMatch(textBox.Text) && !Utilities.IPValidatorRegex.IsMatch(textBox.Text))
            {
                MessageBox.Show(Base_Controls.Language.GetTranslation("addbridge.invalidip"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                Utilities.SetError(textBox, label);
                return true;
            }
            else
                Utilities.ClearError(textBox, label);
            return false;
        }

        /// <summary>
        /// The button's Tag records whether the password is shown, and null means hidden, the
        /// initial state. PasswordChar '\0' shows plain text, while '*' masks it.
        /// </summary>
        private void showPassButton_Click(object sender, EventArgs e)
        {
            if(showPassButton.Tag == null || !(bool)showPassButton.Tag)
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

        /// <summary>
        /// The separate auth ID box is usable only while the checkbox is checked.
        /// </summary>
        private void separateAuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!separateAuthCheckBox.Checked)
            {
                Utilities.DisableControl(separateAuthIDTextBox, true);
            }
            else
            {
                Utilities.DisableControl(separateAuthIDTextBox, false);
            }
        }

        /// <summary>
        /// The three parameter grids are passed to DisposeGrid before the designer components and
        /// the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeGrid(inboundDataGridView);
            DisposeGrid(outboundDataGridView);
            DisposeGrid(srcIdefDataGridView);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. tabPage1 holds the host, port and account fields and tabPage2 the
        /// registration, codec and SIP options, matching tab indexes 0 and 1 in SaveSettings.
        /// tabPage6 (source identification) is added before tabPage5 (DID). Control texts are keys
        /// like those passed to Language.GetTranslation elsewhere. The custom boxes share one
        /// VisibleChanged handler, and srcIdenButton uses button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            IconResourceHandle iconResourceHandle1 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle2 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle3 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle4 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle5 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle6 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle7 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle8 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle9 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle10 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle11 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle12 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle13 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle14 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle15 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle16 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle17 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle18 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle19 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle20 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle21 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle22 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle23 = new IconResourceHandle();
            IconResourceHandle iconResourceHandle24 = new IconResourceHandle();
            this.phonePictureBox = new PictureBox();
            this.label2 = new Label();
            this.tabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.wayAuthPanel = new Panel();
            this.separateAuthCheckBox = new CheckBox();
            this.separateAuthIDLabel = new Label();
            this.separateAuthIDTextBox = new TextBox();
            this.sepAuthIDIButton = new PictureBox();
            this.groupBox10 = new GroupBox();
            this.pictureBox7 = new PictureBox();
            this.label19 = new Label();
            this.maxSimultaneousTextBox = new TextBox();
            this.groupBox5 = new GroupBox();
            this.showPassButton = new Button();
            this.label1 = new Label();
            this.pictureBox6 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.authPassTextBox = new TextBox();
            this.label16 = new Label();
            this.label17 = new Label();
            this.authIDTextBox = new TextBox();
            this.extNoTextBox = new TextBox();
            this.label18 = new Label();
            this.groupBox1 = new GroupBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.HostnameIButton = new PictureBox();
            this.outboundProxyHostLabel = new Label();
            this.outboundProxyHostTextBox = new TextBox();
            this.outboundProxyPortTextBox = new TextBox();
            this.outboundProxyLabel = new Label();
            this.regProxyLabel = new Label();
            this.registrarProxyPortTextBox = new TextBox();
            this.registrarProxyHostTextBox = new TextBox();
            this.hostLabel = new Label();
            this.label68 = new Label();
            this.tabPage2 = new TabPage();
            this.groupBox8 = new GroupBox();
            this.upCodecButton = new Button();
            this.downCodecButton = new Button();
            this.removeCodecButton = new Button();
            this.addCodecButton = new Button();
            this.assignedCodecsListBox = new ListBox();
            this.label74 = new Label();
            this.label73 = new Label();
            this.availCodecsListBox = new ListBox();
            this.label72 = new Label();
            this.groupBox2 = new GroupBox();
            this.pictureBox21 = new PictureBox();
            this.pictureBox19 = new PictureBox();
            this.pictureBox18 = new PictureBox();
            this.label3 = new Label();
            this.exterRadioButton = new RadioButton();
            this.interRadioButton = new RadioButton();
            this.specIpRadioButton = new RadioButton();
            this.specIpTextBox = new TextBox();
            this.pictureBox9 = new PictureBox();
            this.pictureBox8 = new PictureBox();
            this.reqRegForComboBox = new ComboBox();
            this.timeBetRegTextBox = new TextBox();
            this.timeBetLabel = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.groupBox3 = new GroupBox();
            this.switchOnSRTPIButton = new PictureBox();
            this.switchSRTPLabel = new Label();
            this.switchSRTPCheckBox = new CheckBox();
            this.pictureBox14 = new PictureBox();
            this.pictureBox13 = new PictureBox();
            this.pictureBox12 = new PictureBox();
            this.label75 = new Label();
            this.pbxDeliveryAudioCheckBox = new CheckBox();
            this.pbxDeliverAudioLabel = new Label();
            this.replaceCheckBox = new CheckBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.reinviteCheckBox = new CheckBox();
            this.tabPage3 = new TabPage();
            this.groupBox4 = new GroupBox();
            this.pictureBox17 = new PictureBox();
            this.pictureBox16 = new PictureBox();
            this.pictureBox15 = new PictureBox();
            this.label15 = new Label();
            this.remPartyCheckBox = new CheckBox();
            this.label12 = new Label();
            this.rqLineURICheckBox = new CheckBox();
            this.label13 = new Label();
            this.label14 = new Label();
            this.userFieldCheckBox = new CheckBox();
            this.groupBox6 = new GroupBox();
            this.outboundDelButton = new Button();
            this.clearOutButton = new Button();
            this.outboundDataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.customVal2 = new Label();
            this.label46 = new Label();
            this.label80 = new Label();
            this.outboundValueCombo = new ComboBox();
            this.addToGridBtn = new Button();
            this.label23 = new Label();
            this.outBoundCustomValue = new TextBox();
            this.outboundActionCombo = new ComboBox();
            this.tabPage4 = new TabPage();
            this.groupBox7 = new GroupBox();
            this.delInboundButton = new Button();
            this.clearInbButton = new Button();
            this.inboundActComboBox = new ComboBox();
            this.inboundCustomValTextBox = new TextBox();
            this.label24 = new Label();
            this.inboundAddButton = new Button();
            this.inboundValueComboBox = new ComboBox();
            this.label111 = new Label();
            this.customVal = new Label();
            this.inboundDataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.label29 = new Label();
            this.tabPage6 = new TabPage();
            this.groupBox9 = new GroupBox();
            this.delSrcButton = new Button();
            this.srcIdefDataGridView = new DataGridView();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.srcIdefValueComboBox = new ComboBox();
            this.srcIdenButton = new Button();
            this.clearSrcIdButton = new Button();
            this.srcIdefTextBox = new TextBox();
            this.srcIdefActComboBox = new ComboBox();
            this.customVal1 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.matchingStrategyCombo = new ComboBox();
            this.label34 = new Label();
            this.label35 = new Label();
            this.enSrcIdentCheckBox = new CheckBox();
            this.srcIdentGroupBox = new GroupBox();
            this.label5 = new Label();
            this.srcIdentLabel = new Label();
            this.delSrcDidButton = new Button();
            this.addMaskButton = new Button();
            this.addSrcDIDButton = new Button();
            this.sipDidComboBox = new ComboBox();
            this.label21 = new Label();
            this.pictureBox11 = new PictureBox();
            this.srcDidListBox = new SortableListBox();
            this.tabPage5 = new TabPage();
            this.groupBox11 = new GroupBox();
            this.UseIButton = new PictureBox();
            this.label20 = new Label();
            this.removeDidButton = new Button();
            this.addDidButton = new Button();
            this.didNoTextBox = new TextBox();
            this.didListBox = new SortableListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.applyButton = new Button();
            this.panel1 = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.outboundDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboundDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcIdefDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // phonePictureBox
            // 
            iconResourceHandle1.File = "VOIP_Provider-16x16.png";
            this.phonePictureBox.Image = iconResourceHandle1;
            this.phonePictureBox.Location = new Point(5, 5);
            this.phonePictureBox.Name = "phonePictureBox";
            this.phonePictureBox.Size = new Size(16, 16);
            this.phonePictureBox.SizeMode = PictureBoxSizeMode.Normal;
            this.phonePictureBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(27, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(850, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "editvoipprov.title";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage6);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Location = new Point(5, 25);
            this.tabControl.Multiline = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(880, 552);
            this.tabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.wayAuthPanel);
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(864, 526);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "menu.sett.gen";
            // 
            // wayAuthPanel
            // 
            this.wayAuthPanel.BorderStyle = BorderStyle.Clear;
            this.wayAuthPanel.Controls.Add(this.separateAuthCheckBox);
            this.wayAuthPanel.Controls.Add(this.separateAuthIDLabel);
            this.wayAuthPanel.Controls.Add(this.separateAuthIDTextBox);
            this.wayAuthPanel.Controls.Add(this.sepAuthIDIButton);
            this.wayAuthPanel.Location = new Point(19, 279);
            this.wayAuthPanel.Name = "wayAuthPanel";
            this.wayAuthPanel.Size = new Size(704, 25);
            this.wayAuthPanel.TabIndex = 12;
            // 
            // separateAuthCheckBox
            // 
            this.separateAuthCheckBox.Checked = false;
            this.separateAuthCheckBox.CheckState = CheckState.Unchecked;
            this.separateAuthCheckBox.FlatStyle = FlatStyle.Standard;
            this.separateAuthCheckBox.Location = new Point(344, 3);
            this.separateAuthCheckBox.Name = "separateAuthCheckBox";
            this.separateAuthCheckBox.Size = new Size(14, 16);
            this.separateAuthCheckBox.TabIndex = 6;
            this.separateAuthCheckBox.ThreeState = false;
            this.separateAuthCheckBox.CheckedChanged += new EventHandler(this.separateAuthCheckBox_CheckedChanged);
            // 
            // separateAuthIDLabel
            // 
            this.separateAuthIDLabel.Location = new Point(3, 3);
            this.separateAuthIDLabel.Name = "separateAuthIDLabel";
            this.separateAuthIDLabel.Size = new Size(335, 18);
            this.separateAuthIDLabel.TabIndex = 0;
            this.separateAuthIDLabel.Text = "voipaccdet.gb1.sepauthid";
            // 
            // separateAuthIDTextBox
            // 
            this.separateAuthIDTextBox.Location = new Point(364, 1);
            this.separateAuthIDTextBox.Name = "separateAuthIDTextBox";
            this.separateAuthIDTextBox.Size = new Size(146, 20);
            this.separateAuthIDTextBox.TabIndex = 8;
            // 
            // sepAuthIDIButton
            // 
            iconResourceHandle2.File = "help3.png";
            this.sepAuthIDIButton.Image = iconResourceHandle2;
            this.sepAuthIDIButton.Location = new Point(516, 1);
            this.sepAuthIDIButton.Name = "sepAuthIDIButton";
            this.sepAuthIDIButton.Size = new Size(22, 17);
            this.sepAuthIDIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.sepAuthIDIButton.TabIndex = 4;
            this.sepAuthIDIButton.Text = "voipaccdet.gb1.sepauthidIButton";
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox10.Controls.Add(this.pictureBox7);
            this.groupBox10.Controls.Add(this.label19);
            this.groupBox10.Controls.Add(this.maxSimultaneousTextBox);
            this.groupBox10.FlatStyle = FlatStyle.Flat;
            this.groupBox10.Location = new Point(16, 316);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(832, 50);
            this.groupBox10.TabIndex = 11;
            this.groupBox10.Text = "editvoipprov.gen.grp3.title";
            // 
            // pictureBox7
            // 
            iconResourceHandle3.File = "help3.png";
            this.pictureBox7.Image = iconResourceHandle3;
            this.pictureBox7.Location = new Point(519, 19);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(22, 17);
            this.pictureBox7.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.Text = "editvoipprov.SimCallsIButton";
            this.toolTip1.SetToolTip(this.pictureBox7, "editvoipprov.SimCallsIButton");
            // 
            // label19
            // 
            this.label19.Location = new Point(6, 22);
            this.label19.Name = "label19";
            this.label19.Size = new Size(355, 18);
            this.label19.TabIndex = 0;
            this.label19.Text = "editvoipgtewy.gen.grp2.maxsimcalls";
            // 
            // maxSimultaneousTextBox
            // 
            this.maxSimultaneousTextBox.Location = new Point(367, 19);
            this.maxSimultaneousTextBox.Name = "maxSimultaneousTextBox";
            this.maxSimultaneousTextBox.Size = new Size(146, 20);
            this.maxSimultaneousTextBox.TabIndex = 12;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.showPassButton);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.pictureBox6);
            this.groupBox5.Controls.Add(this.pictureBox5);
            this.groupBox5.Controls.Add(this.pictureBox4);
            this.groupBox5.Controls.Add(this.authPassTextBox);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.authIDTextBox);
            this.groupBox5.Controls.Add(this.extNoTextBox);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.FlatStyle = FlatStyle.Flat;
            this.groupBox5.Location = new Point(16, 168);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(832, 142);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.Text = "editvoipprov.gen.grp2.title";
            // 
            // showPassButton
            // 
            this.showPassButton.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.showPassButton.Location = new Point(547, 87);
            this.showPassButton.Name = "showPassButton";
            this.showPassButton.Size = new Size(34, 23);
            this.showPassButton.TabIndex = 10;
            this.showPassButton.Text = "***";
            this.showPassButton.TextAlign = ContentAlignment.BottomCenter;
            this.showPassButton.Click += new EventHandler(this.showPassButton_Click);
            // 
            // label1
            // 
            this.label1.Location = new Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(813, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "voipaccdet.hlplb";
            // 
            // pictureBox6
            // 
            iconResourceHandle4.File = "help3.png";
            this.pictureBox6.Image = iconResourceHandle4;
            this.pictureBox6.Location = new Point(519, 89);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(22, 17);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 4;
            this.pictureBox6.Text = "editvoipprov.AuthPassIButton";
            // 
            // pictureBox5
            // 
            iconResourceHandle5.File = "help3.png";
            this.pictureBox5.Image = iconResourceHandle5;
            this.pictureBox5.Location = new Point(519, 66);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(22, 17);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.Text = "editvoipprov.AuthIDIbutton";
            // 
            // pictureBox4
            // 
            iconResourceHandle6.File = "help3.png";
            this.pictureBox4.Image = iconResourceHandle6;
            this.pictureBox4.Location = new Point(519, 43);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(22, 17);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "editvoipprov.externalNumberIButton";
            // 
            // authPassTextBox
            // 
            this.authPassTextBox.Location = new Point(367, 89);
            this.authPassTextBox.Name = "authPassTextBox";
            this.authPassTextBox.PasswordChar = '*';
            this.authPassTextBox.Size = new Size(146, 20);
            this.authPassTextBox.TabIndex = 9;
            // 
            // label16
            // 
            this.label16.Location = new Point(6, 91);
            this.label16.Name = "label16";
            this.label16.Size = new Size(355, 18);
            this.label16.TabIndex = 0;
            this.label16.Text = "editvoipgtewy.gen.grp2.authenpass";
            // 
            // label17
            // 
            this.label17.Location = new Point(6, 68);
            this.label17.Name = "label17";
            this.label17.Size = new Size(355, 18);
            this.label17.TabIndex = 0;
            this.label17.Text = "editvoipgtewy.gen.grp2.authenID";
            // 
            // authIDTextBox
            // 
            this.authIDTextBox.Location = new Point(367, 66);
            this.authIDTextBox.Name = "authIDTextBox";
            this.authIDTextBox.Size = new Size(146, 20);
            this.authIDTextBox.TabIndex = 7;
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new Point(367, 43);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new Size(146, 20);
            this.extNoTextBox.TabIndex = 6;
            // 
            // label18
            // 
            this.label18.Location = new Point(6, 45);
            this.label18.Name = "label18";
            this.label18.Size = new Size(355, 18);
            this.label18.TabIndex = 0;
            this.label18.Text = "editvoipprov.gen.grp2.extnum";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.HostnameIButton);
            this.groupBox1.Controls.Add(this.outboundProxyHostLabel);
            this.groupBox1.Controls.Add(this.outboundProxyHostTextBox);
            this.groupBox1.Controls.Add(this.outboundProxyPortTextBox);
            this.groupBox1.Controls.Add(this.outboundProxyLabel);
            this.groupBox1.Controls.Add(this.regProxyLabel);
            this.groupBox1.Controls.Add(this.registrarProxyPortTextBox);
            this.groupBox1.Controls.Add(this.registrarProxyHostTextBox);
            this.groupBox1.Controls.Add(this.hostLabel);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.FlatStyle = FlatStyle.Flat;
            this.groupBox1.Location = new Point(16, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(832, 143);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "editvoipprov.gen.grp1.title";
            // 
            // pictureBox3
            // 
            iconResourceHandle7.File = "help3.png";
            this.pictureBox3.Image = iconResourceHandle7;
            this.pictureBox3.Location = new Point(519, 112);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(22, 17);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "editvoipprov.proxyPortIbutton";
            this.toolTip1.SetToolTip(this.pictureBox3, "editvoipprov.proxyPortIbutton");
            // 
            // pictureBox2
            // 
            iconResourceHandle8.File = "help3.png";
            this.pictureBox2.Image = iconResourceHandle8;
            this.pictureBox2.Location = new Point(519, 89);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(22, 17);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "editvoipprov.proxyIbutton";
            this.toolTip1.SetToolTip(this.pictureBox2, "editvoipprov.proxyIbutton");
            // 
            // pictureBox1
            // 
            iconResourceHandle9.File = "help3.png";
            this.pictureBox1.Image = iconResourceHandle9;
            this.pictureBox1.Location = new Point(519, 66);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(22, 17);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "editvoipprov.GatewayPortIbutton";
            this.toolTip1.SetToolTip(this.pictureBox1, "editvoipprov.GatewayPortIbutton");
            // 
            // HostnameIButton
            // 
            iconResourceHandle10.File = "help3.png";
            this.HostnameIButton.Image = iconResourceHandle10;
            this.HostnameIButton.Location = new Point(519, 43);
            this.HostnameIButton.Name = "HostnameIButton";
            this.HostnameIButton.Size = new Size(22, 17);
            this.HostnameIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.HostnameIButton.TabIndex = 4;
            this.HostnameIButton.Text = "editvoipprov.HostnameIButton";
            // 
            // outboundProxyHostLabel
            // 
            this.outboundProxyHostLabel.Location = new Point(6, 92);
            this.outboundProxyHostLabel.Name = "outboundProxyHostLabel";
            this.outboundProxyHostLabel.Size = new Size(355, 14);
            this.outboundProxyHostLabel.TabIndex = 0;
            this.outboundProxyHostLabel.Text = "editvoipprov.gen.grp1.otbndproxnm";
            // 
            // outboundProxyHostTextBox
            // 
            this.outboundProxyHostTextBox.Location = new Point(367, 89);
            this.outboundProxyHostTextBox.Name = "outboundProxyHostTextBox";
            this.outboundProxyHostTextBox.Size = new Size(146, 20);
            this.outboundProxyHostTextBox.TabIndex = 3;
            // 
            // outboundProxyPortTextBox
            // 
            this.outboundProxyPortTextBox.Location = new Point(367, 112);
            this.outboundProxyPortTextBox.Name = "outboundProxyPortTextBox";
            this.outboundProxyPortTextBox.Size = new Size(146, 20);
            this.outboundProxyPortTextBox.TabIndex = 4;
            // 
            // outboundProxyLabel
            // 
            this.outboundProxyLabel.Location = new Point(6, 115);
            this.outboundProxyLabel.Name = "outboundProxyLabel";
            this.outboundProxyLabel.Size = new Size(355, 14);
            this.outboundProxyLabel.TabIndex = 0;
            this.outboundProxyLabel.Text = "editvoipprov.gen.grp1.otbndproxprt";
            // 
            // regProxyLabel
            // 
            this.regProxyLabel.Location = new Point(6, 69);
            this.regProxyLabel.Name = "regProxyLabel";
            this.regProxyLabel.Size = new Size(355, 14);
            this.regProxyLabel.TabIndex = 0;
            this.regProxyLabel.Text = "editvoipprov.gen.grp1.sipport";
            // 
            // registrarProxyPortTextBox
            // 
            this.registrarProxyPortTextBox.Location = new Point(367, 66);
            this.registrarProxyPortTextBox.Name = "registrarProxyPortTextBox";
            this.registrarProxyPortTextBox.Size = new Size(146, 20);
            this.registrarProxyPortTextBox.TabIndex = 2;
            // 
            // registrarProxyHostTextBox
            // 
            this.registrarProxyHostTextBox.Location = new Point(367, 43);
            this.registrarProxyHostTextBox.Name = "registrarProxyHostTextBox";
            this.registrarProxyHostTextBox.Size = new Size(146, 20);
            this.registrarProxyHostTextBox.TabIndex = 1;
            // 
            // hostLabel
            // 
            this.hostLabel.Location = new Point(6, 46);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new Size(355, 14);
            this.hostLabel.TabIndex = 0;
            this.hostLabel.Text = "editvoipprov.gen.grp1.sipserver";
            // 
            // label68
            // 
            this.label68.Location = new Point(6, 20);
            this.label68.Name = "label68";
            this.label68.Size = new Size(820, 15);
            this.label68.TabIndex = 0;
            this.label68.Text = "editvoipprov.gen.grp1.hlplb";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(864, 526);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "tree.advances";
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.upCodecButton);
            this.groupBox8.Controls.Add(this.downCodecButton);
            this.groupBox8.Controls.Add(this.removeCodecButton);
            this.groupBox8.Controls.Add(this.addCodecButton);
            this.groupBox8.Controls.Add(this.assignedCodecsListBox);
            this.groupBox8.Controls.Add(this.label74);
            this.groupBox8.Controls.Add(this.label73);
            this.groupBox8.Controls.Add(this.availCodecsListBox);
            this.groupBox8.Controls.Add(this.label72);
            this.groupBox8.FlatStyle = FlatStyle.Flat;
            this.groupBox8.Location = new Point(16, 317);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(832, 149);
            this.groupBox8.TabIndex = 12;
            this.groupBox8.Text = "editvoipprov.adv.grp3.title";
            // 
            // upCodecButton
            // 
            this.upCodecButton.Location = new Point(499, 72);
            this.upCodecButton.Name = "upCodecButton";
            this.upCodecButton.Size = new Size(75, 23);
            this.upCodecButton.TabIndex = 17;
            this.upCodecButton.Text = "editvoipprov.adv.btnup";
            this.upCodecButton.Click += new EventHandler(this.upCodecButton_Click);
            // 
            // downCodecButton
            // 
            this.downCodecButton.Location = new Point(499, 101);
            this.downCodecButton.Name = "downCodecButton";
            this.downCodecButton.Size = new Size(75, 23);
            this.downCodecButton.TabIndex = 18;
            this.downCodecButton.Text = "editvoipprov.adv.btndwn";
            this.downCodecButton.Click += new EventHandler(this.downCodecButton_Click);
            // 
            // removeCodecButton
            // 
            this.removeCodecButton.Location = new Point(208, 101);
            this.removeCodecButton.Name = "removeCodecButton";
            this.removeCodecButton.Size = new Size(75, 23);
            this.removeCodecButton.TabIndex = 15;
            this.removeCodecButton.Text = "editvoipprov.adv.btnrem";
            this.removeCodecButton.Click += new EventHandler(this.removeCodecButton_Click);
            // 
            // addCodecButton
            // 
            this.addCodecButton.Location = new Point(208, 72);
            this.addCodecButton.Name = "addCodecButton";
            this.addCodecButton.Size = new Size(75, 23);
            this.addCodecButton.TabIndex = 14;
            this.addCodecButton.Text = "editvoipprov.adv.btnadd";
            this.addCodecButton.Click += new EventHandler(this.addCodecButton_Click);
            // 
            // assignedCodecsListBox
            // 
            this.assignedCodecsListBox.Location = new Point(301, 61);
            this.assignedCodecsListBox.Name = "assignedCodecsListBox";
            this.assignedCodecsListBox.SelectionMode = SelectionMode.MultiExtended;
            this.assignedCodecsListBox.Size = new Size(181, 82);
            this.assignedCodecsListBox.TabIndex = 16;
            // 
            // label74
            // 
            this.label74.Location = new Point(301, 43);
            this.label74.Name = "label74";
            this.label74.Size = new Size(217, 15);
            this.label74.TabIndex = 0;
            this.label74.Text = "editvoipprov.adv.grp3.assdcodcs";
            // 
            // label73
            // 
            this.label73.Location = new Point(9, 42);
            this.label73.Name = "label73";
            this.label73.Size = new Size(217, 15);
            this.label73.TabIndex = 0;
            this.label73.Text = "editvoipprov.adv.grp3.avaicodcs";
            // 
            // availCodecsListBox
            // 
            this.availCodecsListBox.Location = new Point(9, 60);
            this.availCodecsListBox.Name = "availCodecsListBox";
            this.availCodecsListBox.SelectionMode = SelectionMode.MultiExtended;
            this.availCodecsListBox.Size = new Size(181, 82);
            this.availCodecsListBox.TabIndex = 13;
            // 
            // label72
            // 
            this.label72.Location = new Point(6, 20);
            this.label72.Name = "label72";
            this.label72.Size = new Size(820, 17);
            this.label72.TabIndex = 0;
            this.label72.Text = "editvoipprov..adv.grp3.hlplb";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.pictureBox21);
            this.groupBox2.Controls.Add(this.pictureBox19);
            this.groupBox2.Controls.Add(this.pictureBox18);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.exterRadioButton);
            this.groupBox2.Controls.Add(this.interRadioButton);
            this.groupBox2.Controls.Add(this.specIpRadioButton);
            this.groupBox2.Controls.Add(this.specIpTextBox);
            this.groupBox2.Controls.Add(this.pictureBox9);
            this.groupBox2.Controls.Add(this.pictureBox8);
            this.groupBox2.Controls.Add(this.reqRegForComboBox);
            this.groupBox2.Controls.Add(this.timeBetRegTextBox);
            this.groupBox2.Controls.Add(this.timeBetLabel);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.FlatStyle = FlatStyle.Flat;
            this.groupBox2.Location = new Point(16, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(832, 161);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.Text = "editvoipgtewy.adv.grp2.title";
            // 
            // pictureBox21
            // 
            iconResourceHandle11.File = "help3.png";
            this.pictureBox21.Image = iconResourceHandle11;
            this.pictureBox21.Location = new Point(635, 129);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new Size(22, 17);
            this.pictureBox21.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox21.TabIndex = 4;
            this.pictureBox21.Text = "editvoipprov.specIpStunIButton";
            // 
            // pictureBox19
            // 
            iconResourceHandle12.File = "help3.png";
            this.pictureBox19.Image = iconResourceHandle12;
            this.pictureBox19.Location = new Point(635, 87);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new Size(22, 17);
            this.pictureBox19.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox19.TabIndex = 4;
            this.pictureBox19.Text = "editvoipprov.extStunIButton";
            // 
            // pictureBox18
            // 
            iconResourceHandle13.File = "help3.png";
            this.pictureBox18.Image = iconResourceHandle13;
            this.pictureBox18.Location = new Point(635, 108);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new Size(22, 17);
            this.pictureBox18.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox18.TabIndex = 4;
            this.pictureBox18.Text = "editvoipprov.intStunIButton";
            // 
            // label3
            // 
            this.label3.Location = new Point(6, 90);
            this.label3.Name = "label3";
            this.label3.Size = new Size(355, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "editvoipprov.gen.grp2.whichiptouse";
            // 
            // exterRadioButton
            // 
            this.exterRadioButton.Location = new Point(367, 89);
            this.exterRadioButton.Name = "exterRadioButton";
            this.exterRadioButton.Size = new Size(262, 18);
            this.exterRadioButton.TabIndex = 8;
            this.exterRadioButton.Text = "editvoipprov.gen.grp2.external";
            this.exterRadioButton.CheckedChanged += new EventHandler(this.specIpRadioButton_CheckedChanged);
            // 
            // interRadioButton
            // 
            this.interRadioButton.Location = new Point(367, 110);
            this.interRadioButton.Name = "interRadioButton";
            this.interRadioButton.Size = new Size(262, 18);
            this.interRadioButton.TabIndex = 9;
            this.interRadioButton.Text = "editvoipprov.gen.grp2.internal";
            this.interRadioButton.CheckedChanged += new EventHandler(this.specIpRadioButton_CheckedChanged);
            // 
            // specIpRadioButton
            // 
            this.specIpRadioButton.Location = new Point(367, 131);
            this.specIpRadioButton.Name = "specIpRadioButton";
            this.specIpRadioButton.Size = new Size(135, 18);
            this.specIpRadioButton.TabIndex = 10;
            this.specIpRadioButton.Text = "editvoipprov.gen.grp2.spec";
            this.specIpRadioButton.CheckedChanged += new EventHandler(this.specIpRadioButton_CheckedChanged);
            // 
            // specIpTextBox
            // 
            this.specIpTextBox.Enabled = false;
            this.specIpTextBox.Location = new Point(508, 129);
            this.specIpTextBox.Name = "specIpTextBox";
            this.specIpTextBox.Size = new Size(121, 20);
            this.specIpTextBox.TabIndex = 11;
            // 
            // pictureBox9
            // 
            iconResourceHandle14.File = "help3.png";
            this.pictureBox9.Image = iconResourceHandle14;
            this.pictureBox9.Location = new Point(561, 62);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(22, 17);
            this.pictureBox9.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox9.TabIndex = 4;
            this.pictureBox9.Text = "editvoipprov.RequireRegIButton";
            // 
            // pictureBox8
            // 
            iconResourceHandle15.File = "help3.png";
            this.pictureBox8.Image = iconResourceHandle15;
            this.pictureBox8.Location = new Point(438, 39);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(22, 17);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox8.TabIndex = 4;
            this.pictureBox8.Text = "editvoipprov.registrationTimeIButton";
            // 
            // reqRegForComboBox
            // 
            this.reqRegForComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.reqRegForComboBox.DropDownWidth = 188;
            this.reqRegForComboBox.Location = new Point(367, 62);
            this.reqRegForComboBox.Name = "reqRegForComboBox";
            this.reqRegForComboBox.Size = new Size(188, 21);
            this.reqRegForComboBox.TabIndex = 7;
            // 
            // timeBetRegTextBox
            // 
            this.timeBetRegTextBox.Location = new Point(367, 39);
            this.timeBetRegTextBox.Name = "timeBetRegTextBox";
            this.timeBetRegTextBox.Size = new Size(65, 20);
            this.timeBetRegTextBox.TabIndex = 6;
            // 
            // timeBetLabel
            // 
            this.timeBetLabel.Location = new Point(6, 42);
            this.timeBetLabel.Name = "timeBetLabel";
            this.timeBetLabel.Size = new Size(355, 14);
            this.timeBetLabel.TabIndex = 0;
            this.timeBetLabel.Text = "editvoipprov.adv.grp2.tmbetwreg";
            // 
            // label8
            // 
            this.label8.Location = new Point(6, 19);
            this.label8.Name = "label8";
            this.label8.Size = new Size(820, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "editvoipgtewy.adv.grp1.hlplb";
            // 
            // label7
            // 
            this.label7.Location = new Point(6, 65);
            this.label7.Name = "label7";
            this.label7.Size = new Size(355, 14);
            this.label7.TabIndex = 0;
            this.label7.Text = "editvoipgtewy.adv.grp2.reqreg";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.switchOnSRTPIButton);
            this.groupBox3.Controls.Add(this.switchSRTPLabel);
            this.groupBox3.Controls.Add(this.switchSRTPCheckBox);
            this.groupBox3.Controls.Add(this.pictureBox14);
            this.groupBox3.Controls.Add(this.pictureBox13);
            this.groupBox3.Controls.Add(this.pictureBox12);
            this.groupBox3.Controls.Add(this.label75);
            this.groupBox3.Controls.Add(this.pbxDeliveryAudioCheckBox);
            this.groupBox3.Controls.Add(this.pbxDeliverAudioLabel);
            this.groupBox3.Controls.Add(this.replaceCheckBox);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.reinviteCheckBox);
            this.groupBox3.FlatStyle = FlatStyle.Flat;
            this.groupBox3.Location = new Point(16, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(832, 132);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.Text = "editvoipgtewy.adv.grp1.title";
            // 
            // switchOnSRTPIButton
            // 
            iconResourceHandle16.File = "help3.png";
            this.switchOnSRTPIButton.Image = iconResourceHandle16;
            this.switchOnSRTPIButton.Location = new Point(290, 106);
            this.switchOnSRTPIButton.Name = "switchOnSRTPIButton";
            this.switchOnSRTPIButton.Size = new Size(22, 17);
            this.switchOnSRTPIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.switchOnSRTPIButton.TabIndex = 4;
            this.switchOnSRTPIButton.Text = "gensett.global.syswopt.switchOnSRTPIButton";
            // 
            // switchSRTPLabel
            // 
            this.switchSRTPLabel.Location = new Point(7, 106);
            this.switchSRTPLabel.Name = "switchSRTPLabel";
            this.switchSRTPLabel.Size = new Size(258, 14);
            this.switchSRTPLabel.TabIndex = 1;
            this.switchSRTPLabel.Text = "gensett.global.syswopt.switchonsrtp";
            // 
            // switchSRTPCheckBox
            // 
            this.switchSRTPCheckBox.Checked = false;
            this.switchSRTPCheckBox.CheckState = CheckState.Unchecked;
            this.switchSRTPCheckBox.FlatStyle = FlatStyle.Standard;
            this.switchSRTPCheckBox.Location = new Point(271, 105);
            this.switchSRTPCheckBox.Name = "switchSRTPCheckBox";
            this.switchSRTPCheckBox.Size = new Size(15, 16);
            this.switchSRTPCheckBox.TabIndex = 4;
            this.switchSRTPCheckBox.ThreeState = false;
            // 
            // pictureBox14
            // 
            iconResourceHandle17.File = "help3.png";
            this.pictureBox14.Image = iconResourceHandle17;
            this.pictureBox14.Location = new Point(290, 84);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new Size(22, 17);
            this.pictureBox14.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox14.TabIndex = 4;
            this.pictureBox14.Text = "editvoipprov.pbxDeliverAudioIButton";
            // 
            // pictureBox13
            // 
            iconResourceHandle18.File = "help3.png";
            this.pictureBox13.Image = iconResourceHandle18;
            this.pictureBox13.Location = new Point(290, 62);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new Size(22, 17);
            this.pictureBox13.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox13.TabIndex = 4;
            this.pictureBox13.Text = "editvoipprov.supportreplaceIButton";
            // 
            // pictureBox12
            // 
            iconResourceHandle19.File = "help3.png";
            this.pictureBox12.Image = iconResourceHandle19;
            this.pictureBox12.Location = new Point(290, 40);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new Size(22, 17);
            this.pictureBox12.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox12.TabIndex = 4;
            this.pictureBox12.Text = "editvoipprov.supportReInviteIbutton";
            // 
            // label75
            // 
            this.label75.Location = new Point(6, 20);
            this.label75.Name = "label75";
            this.label75.Size = new Size(820, 19);
            this.label75.TabIndex = 0;
            this.label75.Text = "editvoipgtewy.adv.grp1.hlplb";
            // 
            // pbxDeliveryAudioCheckBox
            // 
            this.pbxDeliveryAudioCheckBox.Checked = true;
            this.pbxDeliveryAudioCheckBox.CheckState = CheckState.Checked;
            this.pbxDeliveryAudioCheckBox.FlatStyle = FlatStyle.Standard;
            this.pbxDeliveryAudioCheckBox.Location = new Point(271, 83);
            this.pbxDeliveryAudioCheckBox.Name = "pbxDeliveryAudioCheckBox";
            this.pbxDeliveryAudioCheckBox.Size = new Size(15, 16);
            this.pbxDeliveryAudioCheckBox.TabIndex = 3;
            this.pbxDeliveryAudioCheckBox.ThreeState = false;
            // 
            // pbxDeliverAudioLabel
            // 
            this.pbxDeliverAudioLabel.Location = new Point(7, 84);
            this.pbxDeliverAudioLabel.Name = "pbxDeliverAudioLabel";
            this.pbxDeliverAudioLabel.Size = new Size(247, 15);
            this.pbxDeliverAudioLabel.TabIndex = 1;
            this.pbxDeliverAudioLabel.Text = "editext.other.grp2.pbxdelaud";
            // 
            // replaceCheckBox
            // 
            this.replaceCheckBox.Checked = false;
            this.replaceCheckBox.CheckState = CheckState.Unchecked;
            this.replaceCheckBox.FlatStyle = FlatStyle.Standard;
            this.replaceCheckBox.Location = new Point(271, 62);
            this.replaceCheckBox.Name = "replaceCheckBox";
            this.replaceCheckBox.Size = new Size(15, 16);
            this.replaceCheckBox.TabIndex = 2;
            this.replaceCheckBox.ThreeState = false;
            // 
            // label10
            // 
            this.label10.Location = new Point(7, 62);
            this.label10.Name = "label10";
            this.label10.Size = new Size(247, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "editvoipprov.adv.grp1.supprpl";
            // 
            // label9
            // 
            this.label9.Location = new Point(7, 40);
            this.label9.Name = "label9";
            this.label9.Size = new Size(258, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "editext.other.grp2.suppreinv";
            // 
            // reinviteCheckBox
            // 
            this.reinviteCheckBox.Checked = false;
            this.reinviteCheckBox.CheckState = CheckState.Unchecked;
            this.reinviteCheckBox.FlatStyle = FlatStyle.Standard;
            this.reinviteCheckBox.Location = new Point(271, 40);
            this.reinviteCheckBox.Name = "reinviteCheckBox";
            this.reinviteCheckBox.Size = new Size(15, 16);
            this.reinviteCheckBox.TabIndex = 1;
            this.reinviteCheckBox.ThreeState = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(864, 526);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "editvoipgtewy.outbndpara.title";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.pictureBox17);
            this.groupBox4.Controls.Add(this.pictureBox16);
            this.groupBox4.Controls.Add(this.pictureBox15);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.remPartyCheckBox);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.rqLineURICheckBox);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.userFieldCheckBox);
            this.groupBox4.FlatStyle = FlatStyle.Flat;
            this.groupBox4.Location = new Point(16, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(832, 119);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.Text = "editvoipgtewy.outbndpara.grp1.title";
            // 
            // pictureBox17
            // 
            iconResourceHandle20.File = "help3.png";
            this.pictureBox17.Image = iconResourceHandle20;
            this.pictureBox17.Location = new Point(290, 94);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new Size(22, 17);
            this.pictureBox17.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox17.TabIndex = 4;
            this.pictureBox17.Text = "editvoipprov.RemotePartyIDIButton";
            // 
            // pictureBox16
            // 
            iconResourceHandle21.File = "help3.png";
            this.pictureBox16.Image = iconResourceHandle21;
            this.pictureBox16.Location = new Point(290, 72);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new Size(22, 17);
            this.pictureBox16.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox16.TabIndex = 4;
            this.pictureBox16.Text = "editvoipprov.RequestLineIButton";
            // 
            // pictureBox15
            // 
            iconResourceHandle22.File = "help3.png";
            this.pictureBox15.Image = iconResourceHandle22;
            this.pictureBox15.Location = new Point(290, 50);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new Size(22, 17);
            this.pictureBox15.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox15.TabIndex = 4;
            this.pictureBox15.Text = "editvoipprov.ToUserIButton";
            // 
            // label15
            // 
            this.label15.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label15.Location = new Point(6, 18);
            this.label15.Name = "label15";
            this.label15.Size = new Size(820, 28);
            this.label15.TabIndex = 0;
            this.label15.Text = "editvoipgtewy.outbndpara.grp1.specifysipheader";
            // 
            // remPartyCheckBox
            // 
            this.remPartyCheckBox.Checked = false;
            this.remPartyCheckBox.CheckState = CheckState.Unchecked;
            this.remPartyCheckBox.FlatStyle = FlatStyle.Standard;
            this.remPartyCheckBox.Location = new Point(271, 94);
            this.remPartyCheckBox.Name = "remPartyCheckBox";
            this.remPartyCheckBox.Size = new Size(15, 16);
            this.remPartyCheckBox.TabIndex = 3;
            this.remPartyCheckBox.ThreeState = false;
            // 
            // label12
            // 
            this.label12.Location = new Point(7, 94);
            this.label12.Name = "label12";
            this.label12.Size = new Size(258, 16);
            this.label12.TabIndex = 1;
            this.label12.Text = "editvoipprov.otbndpara.grp1.rmtptyID";
            // 
            // rqLineURICheckBox
            // 
            this.rqLineURICheckBox.Checked = true;
            this.rqLineURICheckBox.CheckState = CheckState.Checked;
            this.rqLineURICheckBox.FlatStyle = FlatStyle.Standard;
            this.rqLineURICheckBox.Location = new Point(271, 73);
            this.rqLineURICheckBox.Name = "rqLineURICheckBox";
            this.rqLineURICheckBox.Size = new Size(15, 15);
            this.rqLineURICheckBox.TabIndex = 2;
            this.rqLineURICheckBox.ThreeState = false;
            // 
            // label13
            // 
            this.label13.Location = new Point(7, 72);
            this.label13.Name = "label13";
            this.label13.Size = new Size(258, 17);
            this.label13.TabIndex = 1;
            this.label13.Text = "editvoipprov.otbndpara.grp1.reqlnURIfld";
            // 
            // label14
            // 
            this.label14.Location = new Point(7, 50);
            this.label14.Name = "label14";
            this.label14.Size = new Size(259, 16);
            this.label14.TabIndex = 1;
            this.label14.Text = "editvoipprov.otbndpara.grp1.touserfld";
            // 
            // userFieldCheckBox
            // 
            this.userFieldCheckBox.Checked = true;
            this.userFieldCheckBox.CheckState = CheckState.Checked;
            this.userFieldCheckBox.FlatStyle = FlatStyle.Standard;
            this.userFieldCheckBox.Location = new Point(271, 50);
            this.userFieldCheckBox.Name = "userFieldCheckBox";
            this.userFieldCheckBox.Size = new Size(15, 16);
            this.userFieldCheckBox.TabIndex = 1;
            this.userFieldCheckBox.ThreeState = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.outboundDelButton);
            this.groupBox6.Controls.Add(this.clearOutButton);
            this.groupBox6.Controls.Add(this.outboundDataGridView);
            this.groupBox6.Controls.Add(this.customVal2);
            this.groupBox6.Controls.Add(this.label46);
            this.groupBox6.Controls.Add(this.label80);
            this.groupBox6.Controls.Add(this.outboundValueCombo);
            this.groupBox6.Controls.Add(this.addToGridBtn);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.outBoundCustomValue);
            this.groupBox6.Controls.Add(this.outboundActionCombo);
            this.groupBox6.FlatStyle = FlatStyle.Flat;
            this.groupBox6.Location = new Point(16, 137);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(832, 325);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.Text = "editvoipgtewy.outbndpara.grp2.title";
            // 
            // outboundDelButton
            // 
            this.outboundDelButton.Enabled = false;
            this.outboundDelButton.Location = new Point(171, 92);
            this.outboundDelButton.Name = "outboundDelButton";
            this.outboundDelButton.Size = new Size(107, 23);
            this.outboundDelButton.TabIndex = 8;
            this.outboundDelButton.Text = "editext.fwrules.del";
            this.outboundDelButton.Click += new EventHandler(this.outboundDelButton_Click);
            // 
            // clearOutButton
            // 
            this.clearOutButton.Enabled = false;
            this.clearOutButton.Location = new Point(284, 92);
            this.clearOutButton.Name = "clearOutButton";
            this.clearOutButton.Size = new Size(156, 23);
            this.clearOutButton.TabIndex = 6;
            this.clearOutButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearOutButton.Click += new EventHandler(this.clearOutButton_Click);
            // 
            // outboundDataGridView
            // 
            this.outboundDataGridView.AllowUserToAddRows = false;
            this.outboundDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.outboundDataGridView.BackgroundColor = SystemColors.Window;
            this.outboundDataGridView.BorderColor = SystemColors.WindowFrame;
            this.outboundDataGridView.BorderStyle = BorderStyle.FixedSingle;
            this.outboundDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.outboundDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.outboundDataGridView.Location = new Point(9, 121);
            this.outboundDataGridView.MultiSelect = false;
            this.outboundDataGridView.Name = "outboundDataGridView";
            this.outboundDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            this.outboundDataGridView.RowHeadersVisible = false;
            this.outboundDataGridView.RowHeadersWidth = 50;
            this.outboundDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.outboundDataGridView.Size = new Size(761, 194);
            this.outboundDataGridView.TabIndex = 9;
            this.outboundDataGridView.SelectionChanged += new EventHandler(this.outboundDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn1.HeaderText = "editvoipprov.otbndpara.grp2.actlb";
            this.dataGridViewTextBoxColumn1.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn2.HeaderText = "editvoipgtewy.outbndpara.grid.col2";
            this.dataGridViewTextBoxColumn2.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn2.Width = 300;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn3.HeaderText = "editvoipgtewy.outbndpara.grid.col3";
            this.dataGridViewTextBoxColumn3.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn3.Width = 140;
            // 
            // customVal2
            // 
            this.customVal2.Location = new Point(580, 46);
            this.customVal2.Name = "customVal2";
            this.customVal2.Size = new Size(190, 17);
            this.customVal2.TabIndex = 1;
            this.customVal2.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal2.TextAlign = ContentAlignment.MiddleCenter;
            this.customVal2.Visible = false;
            // 
            // label46
            // 
            this.label46.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label46.Location = new Point(6, 16);
            this.label46.Name = "label46";
            this.label46.Size = new Size(820, 30);
            this.label46.TabIndex = 1;
            this.label46.Text = "editvoipprov.otbndpara.grp2.hlplb";
            // 
            // label80
            // 
            this.label80.Location = new Point(284, 45);
            this.label80.Name = "label80";
            this.label80.Size = new Size(290, 17);
            this.label80.TabIndex = 1;
            this.label80.Text = "editvoipprov.otbndpara.grp2.valuelb";
            this.label80.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // outboundValueCombo
            // 
            this.outboundValueCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outboundValueCombo.DropDownWidth = 450;
            this.outboundValueCombo.Location = new Point(284, 65);
            this.outboundValueCombo.Name = "outboundValueCombo";
            this.outboundValueCombo.Size = new Size(290, 21);
            this.outboundValueCombo.TabIndex = 5;
            this.outboundValueCombo.SelectedIndexChanged += new EventHandler(this.outboundValueCombo_SelectedIndexChanged);
            // 
            // addToGridBtn
            // 
            this.addToGridBtn.Location = new Point(9, 92);
            this.addToGridBtn.Name = "addToGridBtn";
            this.addToGridBtn.Size = new Size(156, 23);
            this.addToGridBtn.TabIndex = 7;
            this.addToGridBtn.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.addToGridBtn.Click += new EventHandler(this.addToGridBtn_Click);
            // 
            // label23
            // 
            this.label23.Location = new Point(9, 45);
            this.label23.Name = "label23";
            this.label23.Size = new Size(269, 17);
            this.label23.TabIndex = 1;
            this.label23.Text = "editvoipprov.otbndpara.grp2.actlb";
            this.label23.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // outBoundCustomValue
            // 
            this.outBoundCustomValue.Location = new Point(580, 66);
            this.outBoundCustomValue.Name = "outBoundCustomValue";
            this.outBoundCustomValue.Size = new Size(190, 20);
            this.outBoundCustomValue.TabIndex = 6;
            this.outBoundCustomValue.Visible = false;
            this.outBoundCustomValue.VisibleChanged += new EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // outboundActionCombo
            // 
            this.outboundActionCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outboundActionCombo.DropDownWidth = 269;
            this.outboundActionCombo.Location = new Point(9, 65);
            this.outboundActionCombo.Name = "outboundActionCombo";
            this.outboundActionCombo.Size = new Size(269, 21);
            this.outboundActionCombo.TabIndex = 4;
            this.outboundActionCombo.SelectedIndexChanged += new EventHandler(this.outboundActionCombo_SelectedIndexChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox7);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(864, 526);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "editvoipgtewy.inbndpara.title";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.delInboundButton);
            this.groupBox7.Controls.Add(this.clearInbButton);
            this.groupBox7.Controls.Add(this.inboundActComboBox);
            this.groupBox7.Controls.Add(this.inboundCustomValTextBox);
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.inboundAddButton);
            this.groupBox7.Controls.Add(this.inboundValueComboBox);
            this.groupBox7.Controls.Add(this.label111);
            this.groupBox7.Controls.Add(this.customVal);
            this.groupBox7.Controls.Add(this.inboundDataGridView);
            this.groupBox7.Controls.Add(this.label29);
            this.groupBox7.FlatStyle = FlatStyle.Flat;
            this.groupBox7.Location = new Point(16, 12);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(832, 313);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.Text = "editvoipgtewy.inbndpara.grp2.title";
            // 
            // delInboundButton
            // 
            this.delInboundButton.Enabled = false;
            this.delInboundButton.Location = new Point(172, 89);
            this.delInboundButton.Name = "delInboundButton";
            this.delInboundButton.Size = new Size(107, 23);
            this.delInboundButton.TabIndex = 13;
            this.delInboundButton.Text = "editext.fwrules.del";
            this.delInboundButton.Click += new EventHandler(this.delInboundButton_Click);
            // 
            // clearInbButton
            // 
            this.clearInbButton.Enabled = false;
            this.clearInbButton.Location = new Point(285, 89);
            this.clearInbButton.Name = "clearInbButton";
            this.clearInbButton.Size = new Size(156, 23);
            this.clearInbButton.TabIndex = 6;
            this.clearInbButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearInbButton.Click += new EventHandler(this.clearInbButton_Click);
            // 
            // inboundActComboBox
            // 
            this.inboundActComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inboundActComboBox.DropDownWidth = 267;
            this.inboundActComboBox.Location = new Point(12, 64);
            this.inboundActComboBox.Name = "inboundActComboBox";
            this.inboundActComboBox.Size = new Size(267, 21);
            this.inboundActComboBox.TabIndex = 9;
            this.inboundActComboBox.SelectedIndexChanged += new EventHandler(this.inboundActComboBox_SelectedIndexChanged);
            // 
            // inboundCustomValTextBox
            // 
            this.inboundCustomValTextBox.Location = new Point(581, 64);
            this.inboundCustomValTextBox.Name = "inboundCustomValTextBox";
            this.inboundCustomValTextBox.Size = new Size(190, 20);
            this.inboundCustomValTextBox.TabIndex = 11;
            this.inboundCustomValTextBox.Visible = false;
            this.inboundCustomValTextBox.VisibleChanged += new EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // label24
            // 
            this.label24.Location = new Point(12, 44);
            this.label24.Name = "label24";
            this.label24.Size = new Size(256, 17);
            this.label24.TabIndex = 1;
            this.label24.Text = "editvoipprov.otbndpara.grp2.actlb";
            this.label24.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // inboundAddButton
            // 
            this.inboundAddButton.Location = new Point(10, 89);
            this.inboundAddButton.Name = "inboundAddButton";
            this.inboundAddButton.Size = new Size(156, 23);
            this.inboundAddButton.TabIndex = 3;
            this.inboundAddButton.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.inboundAddButton.Click += new EventHandler(this.inboundAddButton_Click);
            // 
            // inboundValueComboBox
            // 
            this.inboundValueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inboundValueComboBox.DropDownWidth = 450;
            this.inboundValueComboBox.Location = new Point(285, 64);
            this.inboundValueComboBox.Name = "inboundValueComboBox";
            this.inboundValueComboBox.Size = new Size(290, 21);
            this.inboundValueComboBox.TabIndex = 10;
            this.inboundValueComboBox.SelectedIndexChanged += new EventHandler(this.inboundValueComboBox_SelectedIndexChanged);
            // 
            // label111
            // 
            this.label111.Location = new Point(285, 44);
            this.label111.Name = "label111";
            this.label111.Size = new Size(286, 17);
            this.label111.TabIndex = 1;
            this.label111.Text = "editvoipprov.otbndpara.grp2.valuelb";
            this.label111.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // customVal
            // 
            this.customVal.Location = new Point(581, 43);
            this.customVal.Name = "customVal";
            this.customVal.Size = new Size(185, 17);
            this.customVal.TabIndex = 1;
            this.customVal.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal.TextAlign = ContentAlignment.MiddleCenter;
            this.customVal.Visible = false;
            // 
            // inboundDataGridView
            // 
            this.inboundDataGridView.AllowUserToAddRows = false;
            this.inboundDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.inboundDataGridView.BackgroundColor = SystemColors.Window;
            this.inboundDataGridView.BorderColor = SystemColors.WindowFrame;
            this.inboundDataGridView.BorderStyle = BorderStyle.FixedSingle;
            this.inboundDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6});
            this.inboundDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.inboundDataGridView.Location = new Point(10, 117);
            this.inboundDataGridView.MultiSelect = false;
            this.inboundDataGridView.Name = "inboundDataGridView";
            this.inboundDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            this.inboundDataGridView.RowHeadersVisible = false;
            this.inboundDataGridView.RowHeadersWidth = 50;
            this.inboundDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.inboundDataGridView.Size = new Size(761, 180);
            this.inboundDataGridView.TabIndex = 14;
            this.inboundDataGridView.SelectionChanged += new EventHandler(this.inboundDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn4.HeaderText = "editvoipgtewy.inbndpara.grid.col1";
            this.dataGridViewTextBoxColumn4.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn4.Width = 300;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn5.HeaderText = "editvoipgtewy.inbndpara.grid.col2";
            this.dataGridViewTextBoxColumn5.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn5.Width = 300;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn6.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn6.HeaderText = "editvoipgtewy.outbndpara.grp2.cslb";
            this.dataGridViewTextBoxColumn6.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn6.Width = 140;
            // 
            // label29
            // 
            this.label29.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label29.Location = new Point(10, 16);
            this.label29.Name = "label29";
            this.label29.Size = new Size(816, 30);
            this.label29.TabIndex = 1;
            this.label29.Text = "editvoipprov.inbndpara.grp2.hlplb";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox9);
            this.tabPage6.Controls.Add(this.enSrcIdentCheckBox);
            this.tabPage6.Controls.Add(this.srcIdentGroupBox);
            this.tabPage6.Location = new Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new Size(864, 526);
            this.tabPage6.TabIndex = 0;
            this.tabPage6.Text = "editvoipprov.srcid.title";
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.delSrcButton);
            this.groupBox9.Controls.Add(this.srcIdefDataGridView);
            this.groupBox9.Controls.Add(this.srcIdefValueComboBox);
            this.groupBox9.Controls.Add(this.srcIdenButton);
            this.groupBox9.Controls.Add(this.clearSrcIdButton);
            this.groupBox9.Controls.Add(this.srcIdefTextBox);
            this.groupBox9.Controls.Add(this.srcIdefActComboBox);
            this.groupBox9.Controls.Add(this.customVal1);
            this.groupBox9.Controls.Add(this.label32);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.matchingStrategyCombo);
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.label35);
            this.groupBox9.FlatStyle = FlatStyle.Flat;
            this.groupBox9.Location = new Point(16, 12);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(832, 251);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.Text = "editvoipgtewy.inbndpara.grp1.title";
            // 
            // delSrcButton
            // 
            this.delSrcButton.Enabled = false;
            this.delSrcButton.Location = new Point(174, 110);
            this.delSrcButton.Name = "delSrcButton";
            this.delSrcButton.Size = new Size(97, 23);
            this.delSrcButton.TabIndex = 6;
            this.delSrcButton.Text = "editext.fwrules.del";
            this.delSrcButton.Click += new EventHandler(this.delSrcButton_Click);
            // 
            // srcIdefDataGridView
            // 
            this.srcIdefDataGridView.AllowUserToAddRows = false;
            this.srcIdefDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.srcIdefDataGridView.BackgroundColor = SystemColors.Window;
            this.srcIdefDataGridView.BorderColor = SystemColors.WindowFrame;
            this.srcIdefDataGridView.BorderStyle = BorderStyle.FixedSingle;
            this.srcIdefDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            this.srcIdefDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.srcIdefDataGridView.Location = new Point(12, 139);
            this.srcIdefDataGridView.MultiSelect = false;
            this.srcIdefDataGridView.Name = "srcIdefDataGridView";
            this.srcIdefDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            this.srcIdefDataGridView.RowHeadersVisible = false;
            this.srcIdefDataGridView.RowHeadersWidth = 50;
            this.srcIdefDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.srcIdefDataGridView.Size = new Size(743, 104);
            this.srcIdefDataGridView.TabIndex = 7;
            this.srcIdefDataGridView.SelectionChanged += new EventHandler(this.srcIdefDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn10.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn10.HeaderText = "editvoipgtewy.inbndpara.grid.col1";
            this.dataGridViewTextBoxColumn10.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn10.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn10.Width = 300;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn11.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn11.HeaderText = "editvoipgtewy.inbndpara.grid.val2";
            this.dataGridViewTextBoxColumn11.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn11.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn11.Width = 300;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn12.DefaultHeaderCellType = typeof(DataGridViewColumnHeaderCell);
            this.dataGridViewTextBoxColumn12.HeaderText = "editvoipgtewy.outbndpara.grp2.cslb";
            this.dataGridViewTextBoxColumn12.MaxInputLength = -1;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn12.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewTextBoxColumn12.Width = 140;
            // 
            // srcIdefValueComboBox
            // 
            this.srcIdefValueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.srcIdefValueComboBox.DropDownWidth = 450;
            this.srcIdefValueComboBox.Location = new Point(277, 83);
            this.srcIdefValueComboBox.Name = "srcIdefValueComboBox";
            this.srcIdefValueComboBox.Size = new Size(290, 21);
            this.srcIdefValueComboBox.TabIndex = 3;
            this.srcIdefValueComboBox.SelectedIndexChanged += new EventHandler(this.srcIdefValueComboBox_SelectedIndexChanged);
            // 
            // srcIdenButton
            // 
            this.srcIdenButton.Location = new Point(12, 110);
            this.srcIdenButton.Name = "srcIdenButton";
            this.srcIdenButton.Size = new Size(156, 23);
            this.srcIdenButton.TabIndex = 5;
            this.srcIdenButton.Text = "editvoipgtewy.outbndpara.grp2.addupd";
            this.srcIdenButton.Click += new EventHandler(this.button1_Click);
            // 
            // clearSrcIdButton
            // 
            this.clearSrcIdButton.Enabled = false;
            this.clearSrcIdButton.Location = new Point(277, 110);
            this.clearSrcIdButton.Name = "clearSrcIdButton";
            this.clearSrcIdButton.Size = new Size(156, 23);
            this.clearSrcIdButton.TabIndex = 6;
            this.clearSrcIdButton.Text = "editvoipgtewy.outbndpara.grp.clear";
            this.clearSrcIdButton.Click += new EventHandler(this.clearSrcIdButton_Click);
            // 
            // srcIdefTextBox
            // 
            this.srcIdefTextBox.Location = new Point(573, 83);
            this.srcIdefTextBox.Name = "srcIdefTextBox";
            this.srcIdefTextBox.Size = new Size(182, 20);
            this.srcIdefTextBox.TabIndex = 4;
            this.srcIdefTextBox.Visible = false;
            this.srcIdefTextBox.VisibleChanged += new EventHandler(this.cstFieldTextBox_VisibleChanged);
            // 
            // srcIdefActComboBox
            // 
            this.srcIdefActComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.srcIdefActComboBox.DropDownWidth = 259;
            this.srcIdefActComboBox.Location = new Point(12, 83);
            this.srcIdefActComboBox.Name = "srcIdefActComboBox";
            this.srcIdefActComboBox.Size = new Size(259, 21);
            this.srcIdefActComboBox.TabIndex = 1;
            this.srcIdefActComboBox.SelectedIndexChanged += new EventHandler(this.srcIdefActComboBox_SelectedIndexChanged);
            // 
            // customVal1
            // 
            this.customVal1.Location = new Point(573, 64);
            this.customVal1.Name = "customVal1";
            this.customVal1.Size = new Size(182, 17);
            this.customVal1.TabIndex = 1;
            this.customVal1.Text = "editvoipgtewy.outbndpara.grp2.cslb";
            this.customVal1.TextAlign = ContentAlignment.MiddleCenter;
            this.customVal1.Visible = false;
            // 
            // label32
            // 
            this.label32.Location = new Point(277, 63);
            this.label32.Name = "label32";
            this.label32.Size = new Size(287, 17);
            this.label32.TabIndex = 1;
            this.label32.Text = "editvoipprov.otbndpara.grp2.valuelb";
            this.label32.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.Location = new Point(12, 62);
            this.label33.Name = "label33";
            this.label33.Size = new Size(259, 17);
            this.label33.TabIndex = 1;
            this.label33.Text = "editvoipprov.otbndpara.grp2.actlb";
            this.label33.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // matchingStrategyCombo
            // 
            this.matchingStrategyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.matchingStrategyCombo.DropDownWidth = 290;
            this.matchingStrategyCombo.Location = new Point(277, 38);
            this.matchingStrategyCombo.Name = "matchingStrategyCombo";
            this.matchingStrategyCombo.Size = new Size(290, 21);
            this.matchingStrategyCombo.TabIndex = 1;
            // 
            // label34
            // 
            this.label34.Location = new Point(7, 39);
            this.label34.Name = "label34";
            this.label34.Size = new Size(264, 17);
            this.label34.TabIndex = 1;
            this.label34.Text = "editvoipgtewy.inbndpara.grp1.matchstrateg";
            // 
            // label35
            // 
            this.label35.Location = new Point(6, 17);
            this.label35.Name = "label35";
            this.label35.Size = new Size(820, 18);
            this.label35.TabIndex = 1;
            this.label35.Text = "editvoipprov.inbndpara.grp1.hpllb";
            // 
            // enSrcIdentCheckBox
            // 
            this.enSrcIdentCheckBox.Checked = false;
            this.enSrcIdentCheckBox.CheckState = CheckState.Unchecked;
            this.enSrcIdentCheckBox.FlatStyle = FlatStyle.Standard;
            this.enSrcIdentCheckBox.Location = new Point(30, 269);
            this.enSrcIdentCheckBox.Name = "enSrcIdentCheckBox";
            this.enSrcIdentCheckBox.Size = new Size(230, 17);
            this.enSrcIdentCheckBox.TabIndex = 7;
            this.enSrcIdentCheckBox.Text = "editvoipprov.srcid.srcid_gb.title";
            this.enSrcIdentCheckBox.ThreeState = false;
            this.enSrcIdentCheckBox.CheckedChanged += new EventHandler(this.enSrcIdentCheckBox_CheckedChanged);
            // 
            // srcIdentGroupBox
            // 
            this.srcIdentGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.srcIdentGroupBox.Controls.Add(this.label5);
            this.srcIdentGroupBox.Controls.Add(this.srcIdentLabel);
            this.srcIdentGroupBox.Controls.Add(this.delSrcDidButton);
            this.srcIdentGroupBox.Controls.Add(this.addMaskButton);
            this.srcIdentGroupBox.Controls.Add(this.addSrcDIDButton);
            this.srcIdentGroupBox.Controls.Add(this.sipDidComboBox);
            this.srcIdentGroupBox.Controls.Add(this.label21);
            this.srcIdentGroupBox.Controls.Add(this.pictureBox11);
            this.srcIdentGroupBox.Controls.Add(this.srcDidListBox);
            this.srcIdentGroupBox.FlatStyle = FlatStyle.Flat;
            this.srcIdentGroupBox.Location = new Point(16, 269);
            this.srcIdentGroupBox.Name = "srcIdentGroupBox";
            this.srcIdentGroupBox.Size = new Size(832, 240);
            this.srcIdentGroupBox.TabIndex = 3;
            this.srcIdentGroupBox.Text = "                                                                          ";
            // 
            // label5
            // 
            this.label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label5.Location = new Point(12, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(790, 26);
            this.label5.TabIndex = 0;
            this.label5.Text = "editvoipprov.srcid.srcid_gb.hlplb";
            // 
            // srcIdentLabel
            // 
            this.srcIdentLabel.Location = new Point(12, 80);
            this.srcIdentLabel.Name = "srcIdentLabel";
            this.srcIdentLabel.Size = new Size(143, 25);
            this.srcIdentLabel.TabIndex = 0;
            this.srcIdentLabel.Text = "editvoipprov.srcid.srcidentID";
            this.srcIdentLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // delSrcDidButton
            // 
            this.delSrcDidButton.Location = new Point(168, 166);
            this.delSrcDidButton.Name = "delSrcDidButton";
            this.delSrcDidButton.Size = new Size(159, 23);
            this.delSrcDidButton.TabIndex = 4;
            this.delSrcDidButton.Text = "editvoipprov.srcid.srcid_gb.delbtn";
            this.delSrcDidButton.Click += new EventHandler(this.delSrcDidButton_Click);
            // 
            // addMaskButton
            // 
            this.addMaskButton.Location = new Point(168, 108);
            this.addMaskButton.Name = "addMaskButton";
            this.addMaskButton.Size = new Size(159, 23);
            this.addMaskButton.TabIndex = 3;
            this.addMaskButton.Text = "editvoipprov.srcid.srcid_gb.addmaskbtn";
            this.addMaskButton.Click += new EventHandler(this.addMaskButton_Click);
            // 
            // addSrcDIDButton
            // 
            this.addSrcDIDButton.Location = new Point(168, 137);
            this.addSrcDIDButton.Name = "addSrcDIDButton";
            this.addSrcDIDButton.Size = new Size(159, 23);
            this.addSrcDIDButton.TabIndex = 4;
            this.addSrcDIDButton.Text = "editvoipprov.srcid.srcid_gb.adddidbtn";
            this.addSrcDIDButton.Click += new EventHandler(this.addSrcDIDButton_Click);
            // 
            // sipDidComboBox
            // 
            this.sipDidComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sipDidComboBox.DropDownWidth = 249;
            this.sipDidComboBox.Location = new Point(277, 54);
            this.sipDidComboBox.Name = "sipDidComboBox";
            this.sipDidComboBox.Size = new Size(249, 21);
            this.sipDidComboBox.TabIndex = 6;
            // 
            // label21
            // 
            this.label21.Location = new Point(12, 54);
            this.label21.Name = "label21";
            this.label21.Size = new Size(252, 16);
            this.label21.TabIndex = 0;
            this.label21.Text = "editvoipprov.srcid.srcid_gb.sipflddid";
            this.label21.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox11
            // 
            iconResourceHandle23.File = "help3.png";
            this.pictureBox11.Image = iconResourceHandle23;
            this.pictureBox11.Location = new Point(532, 56);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(22, 17);
            this.pictureBox11.SizeMode = PictureBoxSizeMode.Normal;
            this.pictureBox11.TabIndex = 4;
            this.pictureBox11.Text = "editvoipprov.SIPFieldIButton";
            // 
            // srcDidListBox
            // 
            this.srcDidListBox.Location = new Point(12, 108);
            this.srcDidListBox.Name = "srcDidListBox";
            this.srcDidListBox.SelectionMode = SelectionMode.MultiExtended;
            this.srcDidListBox.Size = new Size(143, 121);
            this.srcDidListBox.TabIndex = 1;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox11);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new Size(864, 526);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "editvoipgtewy.DID.title";
            // 
            // groupBox11
            // 
            this.groupBox11.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox11.Controls.Add(this.UseIButton);
            this.groupBox11.Controls.Add(this.label20);
            this.groupBox11.Controls.Add(this.removeDidButton);
            this.groupBox11.Controls.Add(this.addDidButton);
            this.groupBox11.Controls.Add(this.didNoTextBox);
            this.groupBox11.Controls.Add(this.didListBox);
            this.groupBox11.FlatStyle = FlatStyle.Flat;
            this.groupBox11.Location = new Point(16, 12);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(832, 216);
            this.groupBox11.TabIndex = 0;
            this.groupBox11.Text = "editvoipprov.did.grp1.title";
            // 
            // UseIButton
            // 
            iconResourceHandle24.File = "help3.png";
            this.UseIButton.Image = iconResourceHandle24;
            this.UseIButton.Location = new Point(272, 71);
            this.UseIButton.Name = "UseIButton";
            this.UseIButton.Size = new Size(22, 17);
            this.UseIButton.SizeMode = PictureBoxSizeMode.Normal;
            this.UseIButton.TabIndex = 4;
            this.UseIButton.Text = "editvoipprov.DIDNumberIButton";
            // 
            // label20
            // 
            this.label20.Location = new Point(14, 24);
            this.label20.Name = "label20";
            this.label20.Size = new Size(811, 38);
            this.label20.TabIndex = 0;
            this.label20.Text = "editvoipprov.did.grp1.hlplb1";
            // 
            // removeDidButton
            // 
            this.removeDidButton.Location = new Point(166, 125);
            this.removeDidButton.Name = "removeDidButton";
            this.removeDidButton.Size = new Size(100, 23);
            this.removeDidButton.TabIndex = 4;
            this.removeDidButton.Text = "editvoipprov.did.grp2.btnrem";
            this.removeDidButton.Click += new EventHandler(this.removeDidButton_Click);
            // 
            // addDidButton
            // 
            this.addDidButton.Location = new Point(166, 96);
            this.addDidButton.Name = "addDidButton";
            this.addDidButton.Size = new Size(100, 23);
            this.addDidButton.TabIndex = 3;
            this.addDidButton.Text = "editvoipgtewy.DID.grp1.add";
            this.addDidButton.Click += new EventHandler(this.addDidButton_Click);
            // 
            // didNoTextBox
            // 
            this.didNoTextBox.Location = new Point(166, 70);
            this.didNoTextBox.Name = "didNoTextBox";
            this.didNoTextBox.Size = new Size(100, 20);
            this.didNoTextBox.TabIndex = 2;
            // 
            // didListBox
            // 
            this.didListBox.Location = new Point(17, 67);
            this.didListBox.Name = "didListBox";
            this.didListBox.SelectionMode = SelectionMode.MultiExtended;
            this.didListBox.Size = new Size(143, 134);
            this.didListBox.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(34, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 30;
            this.okButton.Text = "okbtn";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(115, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 31;
            this.cancelButton.Text = "cncbtn";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new Point(196, 3);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new Size(75, 23);
            this.applyButton.TabIndex = 32;
            this.applyButton.Text = "appbtn";
            this.applyButton.Click += new EventHandler(this.applyButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.panel1.BorderStyle = BorderStyle.Clear;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Location = new Point(614, 583);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(274, 31);
            this.panel1.TabIndex = 33;
            // 
            // EditVoipProvider
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.phonePictureBox);
            this.Location = new Point(15, -56);
            this.Size = new Size(901, 630);
            this.Text = "EditVoipProvider";
            ((System.ComponentModel.ISupportInitialize)(this.outboundDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboundDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcIdefDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private PictureBox phonePictureBox;
        private Label label2;
        private TabControl tabControl;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private TabPage tabPage2;
        private GroupBox groupBox3;
        private CheckBox pbxDeliveryAudioCheckBox;
        private Label pbxDeliverAudioLabel;
        private CheckBox replaceCheckBox;
        private Label label10;
        private Label label9;
        private CheckBox reinviteCheckBox;
        private TabPage tabPage3;
        private GroupBox groupBox6;
        private Label label46;
        private Label label23;
        private TabPage tabPage4;
        private GroupBox groupBox7;
        private Label label29;
        private Label label68;
        private Label outboundProxyHostLabel;
        private TextBox outboundProxyHostTextBox;
        private TextBox outboundProxyPortTextBox;
        private Label outboundProxyLabel;
        private Label regProxyLabel;
        private TextBox registrarProxyPortTextBox;
        private TextBox registrarProxyHostTextBox;
        private Label hostLabel;
        private Label label75;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox4;
        private Label label15;
        private CheckBox remPartyCheckBox;
        private Label label12;
        private CheckBox rqLineURICheckBox;
        private Label label13;
        private Label label14;
        private CheckBox userFieldCheckBox;
        private TabPage tabPage5;
        private GroupBox groupBox8;
        private Button upCodecButton;
        private Button downCodecButton;
        private Button removeCodecButton;
        private Button addCodecButton;
        private ListBox assignedCodecsListBox;
        private Label label74;
        private Label label73;
        private ListBox availCodecsListBox;
        private Label label72;
        private GroupBox groupBox2;
        private ComboBox reqRegForComboBox;
        private TextBox timeBetRegTextBox;
        private Label timeBetLabel;
        private Label label8;
        private Label label7;
        private GroupBox groupBox5;
        private TextBox authPassTextBox;
        private Label label16;
        private Label label17;
        private TextBox authIDTextBox;
        private TextBox extNoTextBox;
        private Label label18;
        private GroupBox groupBox10;
        private Label label19;
        private TextBox maxSimultaneousTextBox;
        private ComboBox outboundActionCombo;
        private Label customVal2;
        private Label label80;
        private Button addToGridBtn;
        private TextBox outBoundCustomValue;
        private ComboBox outboundValueCombo;
        private DataGridView outboundDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridView inboundDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Label customVal;
        private Label label111;
        private ComboBox inboundValueComboBox;
        private Button inboundAddButton;
        private Label label24;
        private TextBox inboundCustomValTextBox;
        private ComboBox inboundActComboBox;
        private Button outboundDelButton;
        private Button delInboundButton;
        private GroupBox groupBox11;
        /// <summary>
        /// Its Tag holds an int count of DID entries, which LoadProvider sets and the add and
        /// remove handlers adjust. Their casts expect that count to be present.
        /// </summary>
        private SortableListBox didListBox;
        private Button removeDidButton;
        private Button addDidButton;
        private TextBox didNoTextBox;
        private Label label20;
        private Button applyButton;
        private PictureBox HostnameIButton;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private Panel panel1;
        private PictureBox pictureBox13;
        private PictureBox pictureBox12;
        private PictureBox pictureBox14;
        private PictureBox pictureBox17;
        private PictureBox pictureBox16;
        private PictureBox pictureBox15;
        private PictureBox UseIButton;
        private ToolTip toolTip1;
        private Label label1;
        private Label label3;
        private RadioButton exterRadioButton;
        private RadioButton interRadioButton;
        private RadioButton specIpRadioButton;
        private TextBox specIpTextBox;
        private PictureBox pictureBox21;
        private PictureBox pictureBox19;
        private PictureBox pictureBox18;
        private Button clearOutButton;
        private Button clearInbButton;
        private TabPage tabPage6;
        private GroupBox srcIdentGroupBox;
        private GroupBox groupBox9;
        private Button delSrcButton;
        private DataGridView srcIdefDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private ComboBox srcIdefValueComboBox;
        private Button srcIdenButton;
        private Button clearSrcIdButton;
        private TextBox srcIdefTextBox;
        private ComboBox srcIdefActComboBox;
        private Label customVal1;
        private Label label32;
        private Label label33;
        private ComboBox matchingStrategyCombo;
        private Label label34;
        private Label label35;
        private ComboBox sipDidComboBox;
        private Label label21;
        private PictureBox pictureBox11;
        /// <summary>
        /// Holds the source-identification numbers and masks as plain strings, which SaveSettings
        /// joins with commas into DIDNumbers.
        /// </summary>
        private SortableListBox srcDidListBox;
        private Button addSrcDIDButton;
        private Button addMaskButton;
        private Button delSrcDidButton;
        private CheckBox enSrcIdentCheckBox;
        private Label srcIdentLabel;
        private Label label5;
        private CheckBox switchSRTPCheckBox;
        private Label switchSRTPLabel;
        private PictureBox switchOnSRTPIButton;
        private Button showPassButton;
        private TextBox separateAuthIDTextBox;
        private PictureBox sepAuthIDIButton;
        private Label separateAuthIDLabel;
        private CheckBox separateAuthCheckBox;
        private Panel wayAuthPanel;
    }
}
