/*
 * Builds the wizard step that decides where calls arriving on a new VoIP provider line are routed
 * in two periods, then creates the provider, its external line and two routing rules. The
 * constructor fills the destination lists from the current tenant. It then restores earlier
 * choices from the shared VoipProviderData, whose VoipRulesData holds a destination type and a
 * value for each period. Radio buttons record the chosen DestinationType through their Tag, and
 * each combo box points back to its radio button through its own Tag. Back stores the current
 * selections into VoipProviderData before leaving, and Next validates the choices, saves the
 * configuration and moves on to the outbound rule step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface.wizards {
    /// <summary>
    /// Wizard page that Utilities.ControlToPanel places in its parent Panel. On Back, the same
    /// VoipProviderData object is handed to AccountDetails, so whatever FillProviderData writes
    /// into it stays with the wizard.
    /// </summary>
    public class VoipProviderRules : BaseControl {
        #region Constructor

        /// <summary>
        /// When VoipRulesData.OffHoursVal is set, the saved choices are restored; otherwise
        /// defaults are applied. provTempl is kept for nextButton_Click, which copies its provider
        /// settings to the new gateway.
        /// </summary>
        public VoipProviderRules(VoipProviderData providerData, SOLLAVEX.Configuration.Templates.VoipProviderTemplate provTempl)
            : base() {
            InitializeComponent();
            Tag = toolTip1;
            _voipProvTempl = provTempl;
            _providerData = providerData;
            // Remember the designer's horizontal position of the button panel;
            // previousRuleCheckBox_CheckedChanged only moves the panel vertically and reuses this
            // X.
            buttonXPos = this.buttonsPpanel.Location.X;
            PhoneSystem root = null;
            Tenant tenant = null;
            Parameter fax_gateway = null;
            FaxExtension[] fax_exten = null;
            List<GenericComboItem> fax_items = null;
            Extension[] exten = null;
            String exten_text = null;
            String ExtEmail = null;
            SpecialMenu[] menus = null;
            ConferencePlaceExtension[] conf = null;
            RingGroup[] ringg = null;
            Queue[] queues = null;
            IVR[] ivrs = null;

            // Any failure while reading the configuration is reported and the constructor carries
            // on, so the lists may be partly filled; SetComboDefValue later disables any list left
            // empty.
            try {

                root = PhoneSystem.Root;
                tenant = root.GetTenants()[Utilities.CurrentTenant];
                // The fax-over-email gateway parameter may be absent (null); when present, its
                // value is compared below with each fax extension number to choose the label
                // prefix.
                fax_gateway = root.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);

                fax_exten = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant].GetFaxExtensions();
                fax_items = new List<GenericComboItem>();
                foreach (FaxExtension fax in fax_exten) {
                    // Example: with a gateway value of "800", fax extension 800 is listed as
                    // emailOfExt + " 800" and fax extension 801 as defaultFaxExt + " 801".
                    if (fax_gateway != null && fax_gateway.Value.Equals(fax.Number))
                        fax_items.Add(new GenericComboItem(emailOfExt + " " + fax.Number, fax));
                    else
                        fax_items.Add(new GenericComboItem(defaultFaxExt + " " + fax.Number, fax));
                }
                // Only the fax items are sorted; the extension items added later to the same two
                // combo boxes come after them, in tenant order.
                fax_items.Sort(new Comparison<GenericComboItem>(Utilities.CompareComboItems<GenericComboItem>));
                // Both fax combo boxes receive the same items in the same order, so an index means
                // the same entry in either box.
                forwardOffToFaxComboBox.Items.AddRange(fax_items.ToArray());
                forwardOutOffToFaxComboBox.Items.AddRange(fax_items.ToArray());

                // Each extension is offered in the two extension lists, the two voicemail lists
                // and, with the emailOfExt prefix, both fax lists.
                exten = tenant.GetExtensions();
                foreach (Extension ext in exten) {
                    exten_text = ext.Number + " " + ext.FirstName + " " + ext.LastName;
                    ExtEmail = emailOfExt + " " + ext.Number + " " + ext.FirstName + " " + ext.LastName;
                    this.extComboBox.Items.Add(new GenericComboItem(exten_text, ext));
                    this.extoffComboBox.Items.Add(new GenericComboItem(exten_text, ext));
                    this.voiceMComboBox.Items.Add(new GenericComboItem(exten_text, ext));
                    this.voiceMOffComboBox.Items.Add(new GenericComboItem(exten_text, ext));
                    forwardOffToFaxComboBox.Items.Add(new GenericComboItem(ExtEmail, ext));
                    forwardOutOffToFaxComboBox.Items.Add(new GenericComboItem(ExtEmail, ext));
                }

                // Special menus go only into the two extension lists, after all extensions.
                menus = tenant.GetSpecialMenus();
                foreach (SpecialMenu m in menus) {
                    this.extoffComboBox.Items.Add(new GenericComboItem(m.Number, m));
                    this.extComboBox.Items.Add(new GenericComboItem(m.Number, m));
                }

                // Only the first conference place flagged as gateway is added; the break stops the
                // loop there, so at most one is listed.
                conf = tenant.GetConferencePlaceExtensions();
                foreach (ConferencePlaceExtension c in conf) {
                    if (c.IsGateway) {
                        this.extoffComboBox.Items.Add(new GenericComboItem(c.Number, c));
                        this.extComboBox.Items.Add(new GenericComboItem(c.Number, c));
                        break;
                    }
                }

                // Ring groups and queues share the same two lists, ring groups first and then
                // queues, each labeled with number and name.
                ringg = tenant.GetRingGroups();
                foreach (RingGroup r in ringg) {
                    exten_text = r.Number + " " + r.Name;
                    this.rngGrqComboBox.Items.Add(new GenericComboItem(exten_text, r));
                    this.ringGrqOffComboBox.Items.Add(new GenericComboItem(exten_text, r));
                }
                queues = tenant.GetQueues();
                foreach (Queue q in queues) {
                    exten_text = q.Number + " " + q.Name;
                    this.rngGrqComboBox.Items.Add(new GenericComboItem(exten_text, q));
                    this.ringGrqOffComboBox.Items.Add(new GenericComboItem(exten_text, q));
                }

                // IVRs go only into the two digRec lists.
                ivrs = tenant.GetIVRs();
                foreach (IVR i in ivrs) {
                    exten_text = i.Number + " " + i.Name;
                    this.digRecComboBox.Items.Add(new GenericComboItem(exten_text, i));
                    this.digRecOffComboBox.Items.Add(new GenericComboItem(exten_text, i));
                }
            }
            catch (Exception eInst) {
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + eInst.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // In the free version the fax choices of both periods are disabled, even though their
            // lists were filled above.
            if (Utilities.IsFreeVersion) {
                Utilities.DisableControl(sendFaxOffRadioButton, true);
                Utilities.DisableControl(forwardOffToFaxComboBox, true);
                Utilities.DisableControl(sendFaxOutOffRadioButton, true);
                Utilities.DisableControl(forwardOutOffToFaxComboBox, true);

            }
            // OffHoursVal is written by FillProviderData when Back is pressed. A non-null value
            // therefore leads to restoring the saved selections, and null leads to the default
            // setup.
            if (_providerData.VoipRulesData.OffHoursVal != null) {
                // The "same rule" box starts ticked only if both periods use the same destination
                // type and, for that type, the same target. For EmailOfExt the typed text is
                // compared. Otherwise the two stored values are compared by value.
                this.previousRuleCheckBox.Checked = (_providerData.VoipRulesData.OffHoursDest == _providerData.VoipRulesData.OutOffHoursDest)
                            && (_providerData.VoipRulesData.OffHoursDest == DestinationType.NoChoice || (_providerData.VoipRulesData.OffHoursDest == DestinationType.EmailOfExt
                                && _providerData.VoipRulesData.OffHoursVal.ToString().Equals(_providerData.VoipRulesData.OutOffHoursVal.ToString()))
          || Object.Equals(_providerData.VoipRulesData.OffHoursVal, _providerData.VoipRulesData.OutOffHoursVal));
                // Combo choices were saved as SelectedIndex, so restoring by index assumes the
                // lists are rebuilt in the same order as above; EmailOfExt saved the typed text
                // instead. A saved -1 leaves the box without a selection until SetComboDefValue
                // picks item 0. Checking a radio button raises offHours_CheckedChanged when the
                // state changes, which writes the same type back into OffHoursDest.
                switch (_providerData.VoipRulesData.OffHoursDest) {
                    case DestinationType.Ext:
                        this.extRadioButton.Checked = true;
                        this.extoffComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OffHoursVal;
                        break;
                    case DestinationType.RingGroup:
                        this.grQueueRadioButton.Checked = true;
                        this.ringGrqOffComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OffHoursVal;
                        break;
                    case DestinationType.IVR:
                        this.ivrRadioButton.Checked = true;
                        this.digRecOffComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OffHoursVal;
                        break;
                    case DestinationType.Vmail:
                        this.vmailRadioButton.Checked = true;
                        this.voiceMOffComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OffHoursVal;
                        break;
                    case DestinationType.EmailOfExt:
                        this.extNoRadioButton.Checked = true;
                        this.extNoOffTextBox.Text = _providerData.VoipRulesData.OffHoursVal.ToString();
                        break;
                    case DestinationType.NoChoice:
                        this.noneRadioButton.Checked = true;
                        break;
                    case DestinationType.FaxExtension:
                        this.sendFaxOffRadioButton.Checked = true;
                        this.forwardOffToFaxComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OffHoursVal;
                        break;
                }
                // Same restore for the second group, which is shown only while the same-rule box
                // is unchecked.
                switch (_providerData.VoipRulesData.OutOffHoursDest) {
                    case DestinationType.Ext:
                        this.conExtRadioButton.Checked = true;
                        this.extComboBox.SelectedIndex =(int) _providerData.VoipRulesData.OutOffHoursVal;
                        break;
                    case DestinationType.RingGroup:
                        this.conRingRadioButton.Checked = true;
                        this.rngGrqComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OutOffHoursVal;
                        break;
                    case DestinationType.IVR:
                        this.conDigRadioButton.Checked = true;
                        this.digRecComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OutOffHoursVal;
                        break;
                    case DestinationType.Vmail:
                        this.voiceMailRadioButton.Checked = true;
                        this.voiceMComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OutOffHoursVal;
                        break;
                    case DestinationType.EmailOfExt:
                        this.outsideNoRadioButton.Checked = true;
                        this.extNoTextBox.Text = _providerData.VoipRulesData.OutOffHoursVal.ToString();
                        break;
                    case DestinationType.NoChoice:
                        this.endCallRadioButton.Checked = true;
                        break;
                    case DestinationType.FaxExtension:
                        this.sendFaxOutOffRadioButton.Checked = true;
                        this.forwardOutOffToFaxComboBox.SelectedIndex = (int) _providerData.VoipRulesData.OutOffHoursVal;
                        break;
                }
            }
            else {
                // Default setup: one rule for both periods, pointing at the operator extension if
                // it is listed.
                this.previousRuleCheckBox.Checked = true;
                //behaviour without values
                String extNo = Utilities.GetOperatorExtension();

                // Items whose value is not a DN are skipped, and the others are matched by Number.
                // If none matches, SetComboDefValue later selects the first item.
                foreach (Object o in extComboBox.Items) {
                    if ((o as GenericComboItem).value is DN && ((o as GenericComboItem).value as DN).Number.Equals(extNo)) {
                        this.extComboBox.SelectedItem = o;
                        break;
                    }
                }
                foreach (Object o in extoffComboBox.Items) {
                    if ((o as GenericComboItem).value is DN && ((o as GenericComboItem).value as DN).Number.Equals(extNo)) {
                        this.extoffComboBox.SelectedItem = o;
                        break;
                    }
                }
                // Matches the designer, where extRadioButton and conExtRadioButton start checked,
                // so the stored types agree with the radios on screen.
                _providerData.VoipRulesData.OffHoursDest = _providerData.VoipRulesData.OutOffHoursDest = DestinationType.Ext;

            }
            // Called directly because CheckedChanged fires only on a change; when the box stays
            // unchecked, this call is what places the button panel below the second group.
            this.previousRuleCheckBox_CheckedChanged(previousRuleCheckBox, EventArgs.Empty);
            // make the comboboxes either have a default value or disable if they do not have items.
            SetComboDefValue(forwardOffToFaxComboBox, sendFaxOffRadioButton);
            SetComboDefValue(forwardOutOffToFaxComboBox, sendFaxOutOffRadioButton);
            // Besides picking defaults, SetComboDefValue sets each list's Tag to its radio button;
            // all ten lists wired to ComboBox_Click are covered by these calls, so the Tag is set
            // before any click.
            SetComboDefValue(extoffComboBox, extRadioButton);
            SetComboDefValue(ringGrqOffComboBox, grQueueRadioButton);
            SetComboDefValue(digRecOffComboBox, ivrRadioButton);
            SetComboDefValue(voiceMOffComboBox, vmailRadioButton);
            SetComboDefValue(extComboBox, conExtRadioButton);
            SetComboDefValue(rngGrqComboBox, conRingRadioButton);
            SetComboDefValue(digRecComboBox, conDigRadioButton);
            SetComboDefValue(voiceMComboBox, voiceMailRadioButton);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the destination of each period, then builds and saves the VoIP provider
        /// gateway from the template, creates an external line with two routing rules and opens the
        /// outbound rule step. A failed check shows a message, marks the control and returns before
        /// anything is saved.
        /// </summary>
        private void nextButton_Click(object sender, System.EventArgs e) {
            try {
                SOLLAVEX.Configuration.Tenant tenant = PhoneSystem.Root.GetTenants()[Utilities.CurrentTenant];
                Object valOffDest = null;
                Object valAlwaysDest = null;

                // Clear marks left from an earlier attempt on all twelve control pairs, since only
                // the failing pair is marked below.
                Utilities.ClearError(extoffComboBox, extRadioButton);
                Utilities.ClearError(ringGrqOffComboBox, grQueueRadioButton);
                Utilities.ClearError(digRecOffComboBox, ivrRadioButton);
                Utilities.ClearError(voiceMOffComboBox, vmailRadioButton);
                Utilities.ClearError(extNoOffTextBox, extNoRadioButton);
                Utilities.ClearError(forwardOffToFaxComboBox, sendFaxOffRadioButton);

                Utilities.ClearError(extComboBox, conExtRadioButton);
                Utilities.ClearError(rngGrqComboBox, conRingRadioButton);
                Utilities.ClearError(digRecComboBox, conDigRadioButton);
                Utilities.ClearError(voiceMComboBox, voiceMailRadioButton);
                Utilities.ClearError(extNoTextBox, outsideNoRadioButton);
                Utilities.ClearError(forwardOutOffToFaxComboBox, sendFaxOutOffRadioButton);

                // OffHoursDest is kept current by the radio handlers. NoChoice has no case here,
                // so valOffDest stays null for it.
                switch (_providerData.VoipRulesData.OffHoursDest) {
                    case DestinationType.Ext:
                        if (extoffComboBox.SelectedItem == null) {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extoffComboBox, extRadioButton);
                            return;
                        }
                        // The value is the configuration object the constructor stored in the
                        // GenericComboItem, not its index.
                        valOffDest = ((GenericComboItem) extoffComboBox.SelectedItem).value;
                        break;
                    case DestinationType.RingGroup:
                        if (ringGrqOffComboBox.SelectedItem == null) {
                            MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(ringGrqOffComboBox, grQueueRadioButton);
                            return;
                        }
                        valOffDest = ((GenericComboItem) ringGrqOffComboBox.SelectedItem).value;
                        break;
                    case DestinationType.IVR:
                        if (digRecOffComboBox.SelectedItem == null) {
                            MessageBox.Show(Language.GetTranslation("ringgr.ivr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(digRecOffComboBox, ivrRadioButton);
                            return;
                        }
                        valOffDest = ((GenericComboItem) digRecOffComboBox.SelectedItem).value;
                        break;
                    case DestinationType.Vmail:
                        // Voicemail reuses the extension message key, since its list is filled
                        // from the tenant's extensions.
                        if (voiceMOffComboBox.SelectedItem == null) {
                            MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(voiceMOffComboBox, vmailRadioButton);
                            return;
                        }
                        valOffDest = ((GenericComboItem) voiceMOffComboBox.SelectedItem).value;
                        break;
                    case DestinationType.EmailOfExt:
                        if (extNoOffTextBox.Text.Trim() == String.Empty) {
                            MessageBox.Show(Language.GetTranslation("create_extline_rule"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(extNoOffTextBox, extNoRadioButton);
                            return;
                        }
                        // The text is passed on untrimmed; only the emptiness test trims it.
                        valOffDest = extNoOffTextBox.Text;
                        break;
                    case DestinationType.FaxExtension:
                        if (forwardOffToFaxComboBox.SelectedItem == null) {
                            MessageBox.Show(Language.GetTranslation("create_fax"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Utilities.SetError(forwardOffToFaxComboBox, sendFaxOffRadioButton);
                            return;
                        }
                        valOffDest = ((GenericComboItem) forwardOffToFaxComboBox.SelectedItem).value;
                        break;
                }

                // With the same-rule box ticked, the second group is hidden and not validated; its
                // destination is copied from the first period when the rules are built.
                if (!(this.previousRuleCheckBox.Checked))
                    switch (_providerData.VoipRulesData.OutOffHoursDest) {
                        case DestinationType.Ext:
                            if (extComboBox.SelectedItem == null) {
                                MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(extComboBox, conExtRadioButton);
                                return;
                            }
                            valAlwaysDest = ((GenericComboItem) extComboBox.SelectedItem).value;
                            break;
                        case DestinationType.RingGroup:
                            if (rngGrqComboBox.SelectedItem == null) {
                                MessageBox.Show(Language.GetTranslation("ringgr.ringgrqueue"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(rngGrqComboBox, conRingRadioButton);
                                return;
                            }
                            valAlwaysDest = ((GenericComboItem) rngGrqComboBox.SelectedItem).value;
                            break;
                        case DestinationType.IVR:
                            if (digRecComboBox.SelectedItem == null) {
                                MessageBox.Show(Language.GetTranslation("ringgr.ivr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(digRecComboBox, conDigRadioButton);
                                return;
                            }
                            valAlwaysDest = ((GenericComboItem) digRecComboBox.SelectedItem).value;
                            break;
                        case DestinationType.Vmail:
                            if (voiceMComboBox.SelectedItem == null) {
                                MessageBox.Show(Language.GetTranslation("ringgr.createext"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(voiceMComboBox, voiceMailRadioButton);
                                return;
                            }
                            valAlwaysDest = ((GenericComboItem) voiceMComboBox.SelectedItem).value;
                            break;
                        case DestinationType.EmailOfExt:
                            if (extNoTextBox.Text.Trim() == String.Empty) {
                                MessageBox.Show(Language.GetTranslation("create_extline_rule"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(extNoTextBox, outsideNoRadioButton);
                                return;
                            }
                            valAlwaysDest = extNoTextBox.Text;
                            break;
                        case DestinationType.FaxExtension:
                            if (forwardOutOffToFaxComboBox.SelectedItem == null) {
                                MessageBox.Show(Language.GetTranslation("create_fax"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Utilities.SetError(forwardOutOffToFaxComboBox, sendFaxOutOffRadioButton);
                                return;
                            }
                            valAlwaysDest = ((GenericComboItem) forwardOutOffToFaxComboBox.SelectedItem).value;
                            break;
                    }

                //********** create gateway ************
                SOLLAVEX.Configuration.PhoneSystem root = PhoneSystem.Root;
                // Address fields come from the earlier wizard page; the template fills in the rest
                // below.
                SOLLAVEX.Configuration.VoipProvider gw = root.CreateVoipProvider();
                gw.Name = _providerData.ProviderName;
                gw.Host = _providerData.EditVoipProvider.GateWayHostName;
                gw.Port = _providerData.EditVoipProvider.GateWayPort;
                gw.ProxyHost = _providerData.EditVoipProvider.OutboundProxyHost;
                gw.ProxyPort = _providerData.EditVoipProvider.OutboundProxyPort;
                // Lines starts at 1 and is replaced by the template value only when the template
                // does not hide that field.
                gw.Lines = 1;
                //setting default values and then - overloading ones that have to be set.
                if (_voipProvTempl.AuthIDFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.AuthID = _voipProvTempl.AuthID;
                if (_voipProvTempl.AuthPasswordFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.AuthPassword = _voipProvTempl.AuthPassword;
                gw.Codecs = _voipProvTempl.Codecs;
                if (_voipProvTempl.DeliverAudioFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.DeliverAudio = _voipProvTempl.DeliverAudio;
                if (_voipProvTempl.DestNumberInRemotePartyIDCalledFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.DestNumberInRemotePartyIDCalled = _voipProvTempl.DestNumberInRemotePartyIDCalled;
                if (_voipProvTempl.DestNumberInRequestLineURIFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.DestNumberInRequestLineURI = _voipProvTempl.DestNumberInRequestLineURI;
                if (_voipProvTempl.DestNumberInToFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.DestNumberInTo = _voipProvTempl.DestNumberInTo;
                {
                    // Each template binding becomes a new binding created by gw with the same
                    // Param, Value and Custom; an empty template list yields an empty array.
                    SOLLAVEX.Configuration.GatewayParameterBinding binding = null;
                    List<GatewayParameterBinding> lbinding = new List<GatewayParameterBinding>();
                    foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding b in _voipProvTempl.InboundParams) {
                        binding = gw.CreateGatewayParameterBinding();
                        binding.Param = b.Param;
                        binding.Value = b.Value;
                        binding.Custom = b.Custom;
                        lbinding.Add(binding);
                    }
                    gw.InboundParams = lbinding.ToArray();
                }
                if (_voipProvTempl.InternalFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.Internal = _voipProvTempl.Internal;
                if (_voipProvTempl.LinesFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.Lines = _voipProvTempl.Lines;
                if (_voipProvTempl.MatchingStrategyFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.MatchingStrategy = _voipProvTempl.MatchingStrategy;
                if (_voipProvTempl.OutboundCallerIDFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.OutboundCallerID = _voipProvTempl.OutboundCallerID;
                {
                    // Same copy for the outbound parameters.
                    SOLLAVEX.Configuration.GatewayParameterBinding binding = null;
                    List<GatewayParameterBinding> lbinding = new List<GatewayParameterBinding>();
                    foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding b in _voipProvTempl.OutboundParams) {
                        binding = gw.CreateGatewayParameterBinding();
                        binding.Param = b.Param;
                        binding.Value = b.Value;
                        binding.Custom = b.Custom;
                        lbinding.Add(binding);
                    }
                    gw.OutboundParams = lbinding.ToArray();
                }
                if (_voipProvTempl.RequireRegistrationForFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.RequireRegistrationFor = _voipProvTempl.RequireRegistrationFor;
                {
                    // Same copy for source identification.
                    SOLLAVEX.Configuration.GatewayParameterBinding binding = null;
                    List<GatewayParameterBinding> lbinding = new List<GatewayParameterBinding>();
                    foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding b in _voipProvTempl.SourceIdentification) {
                        binding = gw.CreateGatewayParameterBinding();
                        binding.Param = b.Param;
                        binding.Value = b.Value;
                        binding.Custom = b.Custom;
                        lbinding.Add(binding);
                    }
                    gw.SourceIdentification = lbinding.ToArray();
                }
                if (_voipProvTempl.StunServerHostFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.StunServerHost = _voipProvTempl.StunServerHost;
                if (_voipProvTempl.StunServerPortFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.StunServerPort = _voipProvTempl.StunServerPort;
                if (_voipProvTempl.SupportReinviteFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.SupportReinvite = _voipProvTempl.SupportReinvite;
                if (_voipProvTempl.SupportReplacesFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.SupportReplaces = _voipProvTempl.SupportReplaces;
                if (_voipProvTempl.UseContactFieldFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.UseIPInContact = _voipProvTempl.UseContactField;
                if (_voipProvTempl.TypeFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.Type = _voipProvTempl.Type;
                // When the template hides the registration interval, 60 is used.
                if (_voipProvTempl.TimeBetweenRegFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                    gw.TimeBetweenReg = _voipProvTempl.TimeBetweenReg;
                else
                    gw.TimeBetweenReg = 60;
                // The template value is cast to the configuration enum. The specified IP is copied
                // only when the cast gives SpecifiedIP and its own value field is visible. A
                // hidden field falls back to ExternalIP.
                if (_voipProvTempl.IpInContactRegFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField) {
                    gw.IPInRegistrationContact = (SOLLAVEX.Configuration.IPInRegistrationContactType) _voipProvTempl.IpInContactReg;
                    if (gw.IPInRegistrationContact == IPInRegistrationContactType.SpecifiedIP && _voipProvTempl.IpInContactRegValueFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.HideField)
                        gw.SpecifiedIPForRegistrationContact = _voipProvTempl.IpInContactRegValue;
                }
                else
                    gw.IPInRegistrationContact = SOLLAVEX.Configuration.IPInRegistrationContactType.ExternalIP;
                gw.TemplateFilename = _voipProvTempl.TemplateFilename;
                // Set after the template fields, so the final Type is VoipProvider whatever the
                // template's Type was.
                gw.Type = GatewayType.VoipProvider;
                // The gateway is saved before the external line is created from it.
                gw.Save();
                //********** end create gateway ************

                //********** add external line **************
                {
                    SOLLAVEX.Configuration.ExternalLine extline = tenant.CreateExternalLine(gw);
                    // Moves the new line's number past any number already used by a tenant DN
                    // before the line settings are applied.
                    CheckAndGetAvailExtLine(extline, tenant.GetDN());
                    // A conversion result of int.MaxValue is replaced by one simultaneous call; a
                    // value converting to 4 is kept as 4.
                    int simultCalls = Utilities.StringToInt(_providerData.LineConfig.MaxSimultCalls);
                    if (simultCalls == int.MaxValue)
                        simultCalls = 1;
                    extline.SimultaneousCalls = simultCalls;
                    extline.ExternalNumber = _providerData.LineConfig.ExtNumber;
                    extline.AuthID = _providerData.LineConfig.AuthID;
                    extline.AuthPassword = _providerData.LineConfig.AuthPass;
                    {
                        // Both rules use condition Always and call type Both. rules[0] has hours
                        // type Offhours and gets the first group's destination, and rules[1] has
                        // Allhours and gets the second group's.
                        SOLLAVEX.Configuration.ExternalLineRule[] rules = new SOLLAVEX.Configuration.ExternalLineRule[2];
                        SOLLAVEX.Configuration.RuleCondition cond = root.GetRuleConditionByType(SOLLAVEX.Configuration.RuleConditionType.Always);
                        SOLLAVEX.Configuration.RuleCallType ctype = root.GetRuleCallTypeByType(SOLLAVEX.Configuration.RuleCallTypeType.Both);
                        rules[0] = extline.CreateRoutingRule();
                        rules[0].Conditions.Condition = cond;
                        rules[0].Conditions.Hours = root.GetRuleHourTypeByType(SOLLAVEX.Configuration.RuleHoursType.Offhours);
                        rules[0].Conditions.CallType = ctype;

                        rules[1] = extline.CreateRoutingRule();
                        rules[1].Conditions.Condition = cond;
                        rules[1].Conditions.Hours = root.GetRuleHourTypeByType(SOLLAVEX.Configuration.RuleHoursType.Allhours);
                        rules[1].Conditions.CallType = ctype;

                        // valAlwaysDest was not filled when the box is ticked, so the second rule
                        // takes the first rule's type and value here.
                        if (this.previousRuleCheckBox.Checked) {
                            this._providerData.VoipRulesData.OutOffHoursDest = this._providerData.VoipRulesData.OffHoursDest;
                            valAlwaysDest = valOffDest;
                        }
                        rules[0].Forward.To = _providerData.VoipRulesData.OffHoursDest;
                        rules[1].Forward.To = _providerData.VoipRulesData.OutOffHoursDest;
                        // Forward.To carries the destination type, and SetDestForRule receives the
                        // stored object or typed text; for NoChoice it receives null.
                        Utilities.SetDestForRule(rules[0], valOffDest);
                        Utilities.SetDestForRule(rules[1], valAlwaysDest);
                        // The line's rule list becomes exactly these two rules.
                        extline.RoutingRules = rules;
                        extline.Gateway = gw; 
                        //setting the two properties from the line configuration
                        extline.SetProperty(ParameterDefinitions.SeparateAuthID.Name, _providerData.LineConfig.SeparateAuthID, PropertyType.Boolean, ParameterDefinitions.SeparateAuthID.Description);
                        extline.SetProperty(ParameterDefinitions.UseSeparateAuthID.Name, _providerData.LineConfig.UseSeparateAuthID, PropertyType.Boolean, ParameterDefinitions.UseSeparateAuthID.Description);
                        // Saved once, after the gateway, rules and both properties are set.
                        extline.Save();

                    {
                        // The next step gets the saved line and is shown in this page's parent
                        // panel.
                        CreateOutboundRule ctrl = new CreateOutboundRule(null, extline, OutboundRuleType.VoipProvider);
                        Utilities.ControlToPanel(this.Parent as Panel, ctrl);
                    }
                }
                }
                //********** end external line **************
            }
            catch (Exception eInst) {
                // Reached for any exception, including one raised after the gateway or line was
                // saved; the handler only reports it, and the page stays open.
                MessageBox.Show(Language.GetTranslation("An exception occurred ") + GetType().Name + " Error: " + eInst.Message, Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Raises line.Number by one until no DN in dnArr has the same number, recursing after each
        /// bump. Example: with number "10000" and tenant DNs 10000 and 10001, the first call makes
        /// it 10001, the second makes it 10002, and the third finds no match and returns. The depth
        /// grows with the run of taken numbers.
        /// </summary>
        private void CheckAndGetAvailExtLine(SOLLAVEX.Configuration.ExternalLine line, DN[] dnArr) {
            bool needsChange = false;
            foreach (DN d in dnArr) {
                if (d.Number.Equals(line.Number)) {
                    needsChange = true;
                    break;
                }
            }
            if (needsChange) {
                line.Number = (Utilities.StringToInt(line.Number) + 1).ToString();
                CheckAndGetAvailExtLine(line, dnArr);
            }
        }

        /// <summary>
        /// Saves the current choices into _providerData first, so a later VoipProviderRules built
        /// with the same data can restore them; then shows the account details step with the same
        /// data and template.
        /// </summary>
        private void backButton_Click(System.Object sender, System.EventArgs e) {
            FillProviderData();
            AccountDetails acctDet = new AccountDetails(_providerData, _voipProvTempl);
            Utilities.ControlToPanel(this.Parent as Panel, acctDet);
        }


        /// <summary>
        /// Fills out providerData based on the controls values
        /// </summary>
        private void FillProviderData() {
            // Combo choices are saved as SelectedIndex, not as the item, so the constructor
            // restores them by position; EmailOfExt saves the typed text. NoChoice has no case and
            // leaves the value as it was. If the first period was NoChoice on a first visit,
            // OffHoursVal stays null and the constructor takes its default path again.
            switch (_providerData.VoipRulesData.OffHoursDest) {
                case DestinationType.Ext:
                    _providerData.VoipRulesData.OffHoursVal = extoffComboBox.SelectedIndex;
                    break;
                case DestinationType.RingGroup:
                    _providerData.VoipRulesData.OffHoursVal = ringGrqOffComboBox.SelectedIndex;
                    break;
                case DestinationType.IVR:
                    _providerData.VoipRulesData.OffHoursVal = digRecOffComboBox.SelectedIndex;
                    break;
                case DestinationType.Vmail:
                    _providerData.VoipRulesData.OffHoursVal = voiceMOffComboBox.SelectedIndex;
                    break;
                case DestinationType.EmailOfExt:
                    _providerData.VoipRulesData.OffHoursVal = extNoOffTextBox.Text;
                    break;
                case DestinationType.FaxExtension:
                    _providerData.VoipRulesData.OffHoursVal = forwardOffToFaxComboBox.SelectedIndex;
                    break;
            }
            // The second group is saved even when the same-rule box is ticked; the constructor
            // compares both periods to decide whether to tick it again.
            switch (_providerData.VoipRulesData.OutOffHoursDest) {
                case DestinationType.Ext:
                    _providerData.VoipRulesData.OutOffHoursVal = extComboBox.SelectedIndex;
                    break;
                case DestinationType.RingGroup:
                    _providerData.VoipRulesData.OutOffHoursVal = rngGrqComboBox.SelectedIndex;
                    break;
                case DestinationType.IVR:
                    _providerData.VoipRulesData.OutOffHoursVal = digRecComboBox.SelectedIndex;
                    break;
                case DestinationType.Vmail:
                    _providerData.VoipRulesData.OutOffHoursVal = voiceMComboBox.SelectedIndex;
                    break;
                case DestinationType.EmailOfExt:
                    _providerData.VoipRulesData.OutOffHoursVal = extNoTextBox.Text;
                    break;
                case DestinationType.FaxExtension:
                    _providerData.VoipRulesData.OutOffHoursVal = forwardOutOffToFaxComboBox.SelectedIndex;
                    break;
            }
        }

        /// <summary>
        /// Wired to the seven first-group radio buttons; stores the DestinationType held in the
        /// sender's Tag, without reading Checked.
        /// </summary>
        private void offHours_CheckedChanged(object sender, System.EventArgs e) {
            if (sender is RadioButton)
                _providerData.VoipRulesData.OffHoursDest = (DestinationType) (sender as RadioButton).Tag;
        }
        /// <summary>
        /// Same for the seven second-group radio buttons, writing OutOffHoursDest.
        /// </summary>
        private void outOffHours_CheckedChanged(object sender, System.EventArgs e) {
            if (sender is RadioButton)
                _providerData.VoipRulesData.OutOffHoursDest = (DestinationType) (sender as RadioButton).Tag;
        }

        /// <summary>
        /// Hiding the second group moves the button panel up to the group's top; showing it places
        /// the panel below the group with Utilities.DistBtCtrls spacing. With the designer sizes, Y
        /// is 275 when hidden and 275 + 214 + DistBtCtrls when shown.
        /// </summary>
        private void previousRuleCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            if (previousRuleCheckBox.Checked) {
                outsideOffHoursGroupBox.Visible = false;
                buttonsPpanel.Location = new Point(buttonXPos, outsideOffHoursGroupBox.Location.Y);
            }
            else {
                outsideOffHoursGroupBox.Visible = true;
                buttonsPpanel.Location = new Point(buttonXPos, outsideOffHoursGroupBox.Location.Y + outsideOffHoursGroupBox.Height + Utilities.DistBtCtrls);
            }
        }

        /// <summary>
        /// Selects item 0 when nothing is selected and the list has items, and disables an empty
        /// list. A restored selection is kept. The partner radio button is always recorded in Tag
        /// for ComboBox_Click.
        /// </summary>
        private void SetComboDefValue(ComboBox combo, RadioButton button) {
            if (combo.SelectedItem == null && combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            else if (combo.Items.Count == 0)
                Utilities.DisableControl(combo, true);
            combo.Tag = button;
        }

        /// <summary>
        /// Clicking a list checks its destination radio button, whose CheckedChanged handler then
        /// updates the stored type; this depends on the Tag set by SetComboDefValue.
        /// </summary>
        private void ComboBox_Click(System.Object sender, System.EventArgs e) {
            ((sender as ComboBox).Tag as RadioButton).Checked = true;
        }

        /// <summary>
        /// Text boxes have no radio Tag, so each click handler checks the email-of-extension radio
        /// of its own group directly.
        /// </summary>
        private void extNoOffTextBox_Click(System.Object sender, System.EventArgs e) {
            this.extNoRadioButton.Checked = true;
        }

        /// <summary>
        /// Second-group counterpart of extNoOffTextBox_Click.
        /// </summary>
        private void extNoTextBox_Click(System.Object sender, System.EventArgs e) {
            this.outsideNoRadioButton.Checked = true;
        }

        /// <summary>
        /// Checks the first group's fax radio button.
        /// </summary>
        private void forwardToFaxComboBox_Click(System.Object sender, System.EventArgs e) {
            this.sendFaxOffRadioButton.Checked = true;
        }

        private void previousRuleCheckBox_Click(System.Object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Disposing the designer container also releases toolTip1, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Wizard data shared with AccountDetails; VoipRulesData holds the destination types and
        /// saved values of both periods.
        /// </summary>
        private VoipProviderData _providerData = null;
        /// <summary>
        /// Provider template whose field statuses decide which settings nextButton_Click copies to
        /// the new gateway.
        /// </summary>
        private SOLLAVEX.Configuration.Templates.VoipProviderTemplate _voipProvTempl = null;
        /// <summary>
        /// Translated label prefixes for the fax lists; field initializers run before the
        /// constructor body, so both are ready when the lists are filled.
        /// </summary>
        private String defaultFaxExt = Language.GetTranslation("inbndrle.grp1.faxdevice");
        private String emailOfExt = Language.GetTranslation("inbndrle.grp1.emailofext");
        #endregion
        #region Designer Code

        /// <summary>
        /// Owns components such as toolTip1; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the two destination groups: groupBox13 with its help icons for the first period,
        /// and outsideOffHoursGroupBox for the second. Each radio button's Tag holds its
        /// DestinationType and its CheckedChanged goes to its group's handler, while each list's
        /// Click goes to ComboBox_Click. Texts are set to translation keys, and the ext radio
        /// buttons of both groups start checked.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.outsideOffHoursGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
            this.panel1 = new Gizmox.WebGUI.Forms.Panel();
            this.pictureBox8 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox7 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox6 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox5 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox4 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox3 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox2 = new Gizmox.WebGUI.Forms.PictureBox();
            this.pictureBox1 = new Gizmox.WebGUI.Forms.PictureBox();
            this.sendFaxOutOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.forwardOutOffToFaxComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.outsideNoRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.conDigRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.digRecComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.voiceMailRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.conRingRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.rngGrqComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.extComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.conExtRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.endCallRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label30 = new Gizmox.WebGUI.Forms.Label();
            this.buttonsPpanel = new Gizmox.WebGUI.Forms.Panel();
            this.nextButton = new Gizmox.WebGUI.Forms.Button();
            this.backButton = new Gizmox.WebGUI.Forms.Button();
            this.groupBox13 = new Gizmox.WebGUI.Forms.GroupBox();
            this.ExtensionIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.QueueIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.IVRIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.VoiceMailIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.ForwardIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.EmailExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
            this.forwardOffToFaxComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.sendFaxOffRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.noneRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extoffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ringGrqOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.grQueueRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.vmailRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.voiceMOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.digRecOffComboBox = new Gizmox.WebGUI.Forms.ComboBox();
            this.ivrRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.extNoOffTextBox = new Gizmox.WebGUI.Forms.TextBox();
            this.extNoRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
            this.label25 = new Gizmox.WebGUI.Forms.Label();
            this.phonePictureBox = new Gizmox.WebGUI.Forms.PictureBox();
            this.label6 = new Gizmox.WebGUI.Forms.Label();
            this.previousRuleCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
            this.toolTip1 = new Gizmox.WebGUI.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // outsideOffHoursGroupBox
            // 
            this.outsideOffHoursGroupBox.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles) (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.outsideOffHoursGroupBox.Controls.Add(this.panel1);
            this.outsideOffHoursGroupBox.Controls.Add(this.sendFaxOutOffRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.forwardOutOffToFaxComboBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.outsideNoRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.extNoTextBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.conDigRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.digRecComboBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.voiceMComboBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.voiceMailRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.conRingRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.rngGrqComboBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.extComboBox);
            this.outsideOffHoursGroupBox.Controls.Add(this.conExtRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.endCallRadioButton);
            this.outsideOffHoursGroupBox.Controls.Add(this.label30);
            this.outsideOffHoursGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.outsideOffHoursGroupBox.Location = new System.Drawing.Point(5, 275);
            this.outsideOffHoursGroupBox.Name = "outsideOffHoursGroupBox";
            this.outsideOffHoursGroupBox.Size = new System.Drawing.Size(832, 214);
            this.outsideOffHoursGroupBox.TabIndex = 14;
            this.outsideOffHoursGroupBox.Text = "voiprules.outoffh.title";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox8);
            this.panel1.Controls.Add(this.pictureBox7);
            this.panel1.Controls.Add(this.pictureBox6);
            this.panel1.Controls.Add(this.pictureBox5);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(550, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(33, 145);
            this.panel1.TabIndex = 26;
            // 
            // pictureBox8
            // 
            ResourceHandle handle = new IconResourceHandle("help3.png");
            this.pictureBox8.Image = handle;
            this.pictureBox8.Location = new System.Drawing.Point(3, 122);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(22, 17);
            this.pictureBox8.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox8.TabIndex = 4;
            this.pictureBox8.Text = "inboundrules.EmailExtIButton";
            // 
            // pictureBox7
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox7.Image = handle;
            this.pictureBox7.Location = new System.Drawing.Point(3, 99);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(22, 17);
            this.pictureBox7.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.Text = "inboundrules.ForwardIButton";
            // 
            // pictureBox6
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox6.Image = handle;
            this.pictureBox6.Location = new System.Drawing.Point(3, 76);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(22, 17);
            this.pictureBox6.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox6.TabIndex = 4;
            this.pictureBox6.Text = "inboundrules.VoiceMailIButton";
            // 
            // pictureBox5
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox5.Image = handle;
            this.pictureBox5.Location = new System.Drawing.Point(3, 53);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(22, 17);
            this.pictureBox5.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.Text = "inboundrules.IVRIButton";
            // 
            // pictureBox4
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox4.Image = handle;
            this.pictureBox4.Location = new System.Drawing.Point(3, 29);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(22, 17);
            this.pictureBox4.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox4.TabIndex = 4;
            this.pictureBox4.Text = "inboundrules.QueusIButton";
            // 
            // pictureBox3
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox3.Image = handle;
            this.pictureBox3.Location = new System.Drawing.Point(3, 4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 17);
            this.pictureBox3.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.Text = "inboundrules.ExtensionIButton";
            // 
            // pictureBox2
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox2.Image = handle;
            this.pictureBox2.Location = new System.Drawing.Point(19, -33);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(22, 17);
            this.pictureBox2.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.Text = "inboundrules.QueusIButton";
            // 
            // pictureBox1
            // 
            handle = new IconResourceHandle("help3.png");
            this.pictureBox1.Image = handle;
            this.pictureBox1.Location = new System.Drawing.Point(19, -58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(22, 17);
            this.pictureBox1.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.Text = "inboundrules.ExtensionIButton";
            // 
            // sendFaxOutOffRadioButton
            // 
            this.sendFaxOutOffRadioButton.Location = new System.Drawing.Point(18, 184);
            this.sendFaxOutOffRadioButton.Name = "sendFaxOutOffRadioButton";
            this.sendFaxOutOffRadioButton.Size = new System.Drawing.Size(294, 17);
            this.sendFaxOutOffRadioButton.TabIndex = 10;
            this.sendFaxOutOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.FaxExtension;
            this.sendFaxOutOffRadioButton.Text = "voiprules.offh.faxlb";
            this.sendFaxOutOffRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // forwardOutOffToFaxComboBox
            // 
            this.forwardOutOffToFaxComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.forwardOutOffToFaxComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.forwardOutOffToFaxComboBox.DropDownWidth = 226;
            this.forwardOutOffToFaxComboBox.Location = new System.Drawing.Point(318, 181);
            this.forwardOutOffToFaxComboBox.Name = "forwardOutOffToFaxComboBox";
            this.forwardOutOffToFaxComboBox.Size = new System.Drawing.Size(226, 21);
            this.forwardOutOffToFaxComboBox.TabIndex = 9;
            this.forwardOutOffToFaxComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // outsideNoRadioButton
            // 
            this.outsideNoRadioButton.Location = new System.Drawing.Point(18, 160);
            this.outsideNoRadioButton.Name = "outsideNoRadioButton";
            this.outsideNoRadioButton.Size = new System.Drawing.Size(294, 17);
            this.outsideNoRadioButton.TabIndex = 24;
            this.outsideNoRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.EmailOfExt;
            this.outsideNoRadioButton.Text = "voiprules.offh.extlb";
            this.outsideNoRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // extNoTextBox
            // 
            this.extNoTextBox.Location = new System.Drawing.Point(318, 158);
            this.extNoTextBox.Name = "extNoTextBox";
            this.extNoTextBox.Size = new System.Drawing.Size(226, 20);
            this.extNoTextBox.TabIndex = 25;
            this.extNoTextBox.Click += new System.EventHandler(this.extNoTextBox_Click);
            // 
            // conDigRadioButton
            // 
            this.conDigRadioButton.Location = new System.Drawing.Point(18, 112);
            this.conDigRadioButton.Name = "conDigRadioButton";
            this.conDigRadioButton.Size = new System.Drawing.Size(294, 17);
            this.conDigRadioButton.TabIndex = 20;
            this.conDigRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.IVR;
            this.conDigRadioButton.Text = "voiprules.offh.ivrlb";
            this.conDigRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // digRecComboBox
            // 
            this.digRecComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.digRecComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.digRecComboBox.DropDownWidth = 226;
            this.digRecComboBox.Location = new System.Drawing.Point(318, 110);
            this.digRecComboBox.Name = "digRecComboBox";
            this.digRecComboBox.Size = new System.Drawing.Size(226, 21);
            this.digRecComboBox.TabIndex = 21;
            this.digRecComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMComboBox
            // 
            this.voiceMComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.voiceMComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMComboBox.DropDownWidth = 226;
            this.voiceMComboBox.Location = new System.Drawing.Point(318, 134);
            this.voiceMComboBox.Name = "voiceMComboBox";
            this.voiceMComboBox.Size = new System.Drawing.Size(226, 21);
            this.voiceMComboBox.TabIndex = 23;
            this.voiceMComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // voiceMailRadioButton
            // 
            this.voiceMailRadioButton.Location = new System.Drawing.Point(18, 136);
            this.voiceMailRadioButton.Name = "voiceMailRadioButton";
            this.voiceMailRadioButton.Size = new System.Drawing.Size(294, 17);
            this.voiceMailRadioButton.TabIndex = 22;
            this.voiceMailRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Vmail;
            this.voiceMailRadioButton.Text = "voiprules.offh.vmlb";
            this.voiceMailRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // conRingRadioButton
            // 
            this.conRingRadioButton.Location = new System.Drawing.Point(18, 88);
            this.conRingRadioButton.Name = "conRingRadioButton";
            this.conRingRadioButton.Size = new System.Drawing.Size(294, 17);
            this.conRingRadioButton.TabIndex = 18;
            this.conRingRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.RingGroup;
            this.conRingRadioButton.Text = "voiprules.offh.cnring";
            this.conRingRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // rngGrqComboBox
            // 
            this.rngGrqComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.rngGrqComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.rngGrqComboBox.DropDownWidth = 226;
            this.rngGrqComboBox.Location = new System.Drawing.Point(318, 86);
            this.rngGrqComboBox.Name = "rngGrqComboBox";
            this.rngGrqComboBox.Size = new System.Drawing.Size(226, 21);
            this.rngGrqComboBox.TabIndex = 19;
            this.rngGrqComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // extComboBox
            // 
            this.extComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extComboBox.DropDownWidth = 226;
            this.extComboBox.Location = new System.Drawing.Point(318, 62);
            this.extComboBox.Name = "extComboBox";
            this.extComboBox.Size = new System.Drawing.Size(226, 21);
            this.extComboBox.TabIndex = 17;
            this.extComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // conExtRadioButton
            // 
            this.conExtRadioButton.Checked = true;
            this.conExtRadioButton.Location = new System.Drawing.Point(18, 64);
            this.conExtRadioButton.Name = "conExtRadioButton";
            this.conExtRadioButton.Size = new System.Drawing.Size(294, 17);
            this.conExtRadioButton.TabIndex = 16;
            this.conExtRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Ext;
            this.conExtRadioButton.Text = "voiprules.offh.cnext";
            this.conExtRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // endCallRadioButton
            // 
            this.endCallRadioButton.Location = new System.Drawing.Point(18, 40);
            this.endCallRadioButton.Name = "endCallRadioButton";
            this.endCallRadioButton.Size = new System.Drawing.Size(294, 17);
            this.endCallRadioButton.TabIndex = 15;
            this.endCallRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.NoChoice;
            this.endCallRadioButton.Text = "voiprules.offh.encl";
            this.endCallRadioButton.CheckedChanged += new System.EventHandler(this.outOffHours_CheckedChanged);
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(15, 19);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(784, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "voiprules.outoffh.hlplb";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonsPpanel
            // 
            this.buttonsPpanel.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles) ((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.buttonsPpanel.Controls.Add(this.nextButton);
            this.buttonsPpanel.Controls.Add(this.backButton);
            this.buttonsPpanel.Location = new System.Drawing.Point(663, 498);
            this.buttonsPpanel.Name = "buttonsPpanel";
            this.buttonsPpanel.Size = new System.Drawing.Size(184, 30);
            this.buttonsPpanel.TabIndex = 26;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(99, 3);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 28;
            this.nextButton.Text = "wizard.nextbtn";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(17, 4);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 27;
            this.backButton.Text = "wizard..backbtn";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Anchor = ((Gizmox.WebGUI.Forms.AnchorStyles) (((Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left) | Gizmox.WebGUI.Forms.AnchorStyles.Right)));
            this.groupBox13.Controls.Add(this.ExtensionIButton);
            this.groupBox13.Controls.Add(this.QueueIButton);
            this.groupBox13.Controls.Add(this.IVRIButton);
            this.groupBox13.Controls.Add(this.VoiceMailIButton);
            this.groupBox13.Controls.Add(this.ForwardIButton);
            this.groupBox13.Controls.Add(this.EmailExtIButton);
            this.groupBox13.Controls.Add(this.forwardOffToFaxComboBox);
            this.groupBox13.Controls.Add(this.sendFaxOffRadioButton);
            this.groupBox13.Controls.Add(this.noneRadioButton);
            this.groupBox13.Controls.Add(this.extRadioButton);
            this.groupBox13.Controls.Add(this.extoffComboBox);
            this.groupBox13.Controls.Add(this.ringGrqOffComboBox);
            this.groupBox13.Controls.Add(this.grQueueRadioButton);
            this.groupBox13.Controls.Add(this.vmailRadioButton);
            this.groupBox13.Controls.Add(this.voiceMOffComboBox);
            this.groupBox13.Controls.Add(this.digRecOffComboBox);
            this.groupBox13.Controls.Add(this.ivrRadioButton);
            this.groupBox13.Controls.Add(this.extNoOffTextBox);
            this.groupBox13.Controls.Add(this.extNoRadioButton);
            this.groupBox13.Controls.Add(this.label25);
            this.groupBox13.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.groupBox13.Location = new System.Drawing.Point(5, 30);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(832, 211);
            this.groupBox13.TabIndex = 0;
            this.groupBox13.Text = "voiprules.offh.title";
            // 
            // ExtensionIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.ExtensionIButton.Image = handle;
            this.ExtensionIButton.Location = new System.Drawing.Point(550, 65);
            this.ExtensionIButton.Name = "ExtensionIButton";
            this.ExtensionIButton.Size = new System.Drawing.Size(22, 17);
            this.ExtensionIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ExtensionIButton.TabIndex = 4;
            this.ExtensionIButton.Text = "inboundrules.ExtensionIButton";
            // 
            // QueueIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.QueueIButton.Image = handle;
            this.QueueIButton.Location = new System.Drawing.Point(550, 90);
            this.QueueIButton.Name = "QueueIButton";
            this.QueueIButton.Size = new System.Drawing.Size(22, 17);
            this.QueueIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.QueueIButton.TabIndex = 4;
            this.QueueIButton.Text = "inboundrules.QueusIButton";
            // 
            // IVRIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.IVRIButton.Image = handle;
            this.IVRIButton.Location = new System.Drawing.Point(550, 114);
            this.IVRIButton.Name = "IVRIButton";
            this.IVRIButton.Size = new System.Drawing.Size(22, 17);
            this.IVRIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.IVRIButton.TabIndex = 4;
            this.IVRIButton.Text = "inboundrules.IVRIButton";
            // 
            // VoiceMailIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.VoiceMailIButton.Image = handle;
            this.VoiceMailIButton.Location = new System.Drawing.Point(550, 137);
            this.VoiceMailIButton.Name = "VoiceMailIButton";
            this.VoiceMailIButton.Size = new System.Drawing.Size(22, 17);
            this.VoiceMailIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.VoiceMailIButton.TabIndex = 4;
            this.VoiceMailIButton.Text = "inboundrules.VoiceMailIButton";
            // 
            // ForwardIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.ForwardIButton.Image = handle;
            this.ForwardIButton.Location = new System.Drawing.Point(550, 160);
            this.ForwardIButton.Name = "ForwardIButton";
            this.ForwardIButton.Size = new System.Drawing.Size(22, 17);
            this.ForwardIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.ForwardIButton.TabIndex = 4;
            this.ForwardIButton.Text = "inboundrules.ForwardIButton";
            // 
            // EmailExtIButton
            // 
            handle = new IconResourceHandle("help3.png");
            this.EmailExtIButton.Image = handle;
            this.EmailExtIButton.Location = new System.Drawing.Point(550, 183);
            this.EmailExtIButton.Name = "EmailExtIButton";
            this.EmailExtIButton.Size = new System.Drawing.Size(22, 17);
            this.EmailExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
            this.EmailExtIButton.TabIndex = 4;
            this.EmailExtIButton.Text = "inboundrules.EmailExtIButton";
            // 
            // forwardOffToFaxComboBox
            // 
            this.forwardOffToFaxComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.forwardOffToFaxComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.forwardOffToFaxComboBox.DropDownWidth = 226;
            this.forwardOffToFaxComboBox.Location = new System.Drawing.Point(318, 182);
            this.forwardOffToFaxComboBox.Name = "forwardOffToFaxComboBox";
            this.forwardOffToFaxComboBox.Size = new System.Drawing.Size(226, 21);
            this.forwardOffToFaxComboBox.TabIndex = 9;
            this.forwardOffToFaxComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // sendFaxOffRadioButton
            // 
            this.sendFaxOffRadioButton.Location = new System.Drawing.Point(18, 185);
            this.sendFaxOffRadioButton.Name = "sendFaxOffRadioButton";
            this.sendFaxOffRadioButton.Size = new System.Drawing.Size(294, 17);
            this.sendFaxOffRadioButton.TabIndex = 10;
            this.sendFaxOffRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.FaxExtension;
            this.sendFaxOffRadioButton.Text = "voiprules.offh.faxlb";
            this.sendFaxOffRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // noneRadioButton
            // 
            this.noneRadioButton.Location = new System.Drawing.Point(18, 41);
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.Size = new System.Drawing.Size(294, 17);
            this.noneRadioButton.TabIndex = 1;
            this.noneRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.NoChoice;
            this.noneRadioButton.Text = "voiprules.offh.encl";
            this.noneRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extRadioButton
            // 
            this.extRadioButton.Checked = true;
            this.extRadioButton.Location = new System.Drawing.Point(18, 65);
            this.extRadioButton.Name = "extRadioButton";
            this.extRadioButton.Size = new System.Drawing.Size(294, 17);
            this.extRadioButton.TabIndex = 2;
            this.extRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Ext;
            this.extRadioButton.Text = "voiprules.offh.cnext";
            this.extRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extoffComboBox
            // 
            this.extoffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.extoffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.extoffComboBox.DropDownWidth = 226;
            this.extoffComboBox.Location = new System.Drawing.Point(318, 63);
            this.extoffComboBox.Name = "extoffComboBox";
            this.extoffComboBox.Size = new System.Drawing.Size(226, 21);
            this.extoffComboBox.TabIndex = 3;
            this.extoffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ringGrqOffComboBox
            // 
            this.ringGrqOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.ringGrqOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.ringGrqOffComboBox.DropDownWidth = 226;
            this.ringGrqOffComboBox.Location = new System.Drawing.Point(318, 87);
            this.ringGrqOffComboBox.Name = "ringGrqOffComboBox";
            this.ringGrqOffComboBox.Size = new System.Drawing.Size(226, 21);
            this.ringGrqOffComboBox.TabIndex = 5;
            this.ringGrqOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // grQueueRadioButton
            // 
            this.grQueueRadioButton.Location = new System.Drawing.Point(18, 89);
            this.grQueueRadioButton.Name = "grQueueRadioButton";
            this.grQueueRadioButton.Size = new System.Drawing.Size(294, 17);
            this.grQueueRadioButton.TabIndex = 4;
            this.grQueueRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.RingGroup;
            this.grQueueRadioButton.Text = "voiprules.offh.cnring";
            this.grQueueRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // vmailRadioButton
            // 
            this.vmailRadioButton.Location = new System.Drawing.Point(18, 137);
            this.vmailRadioButton.Name = "vmailRadioButton";
            this.vmailRadioButton.Size = new System.Drawing.Size(294, 17);
            this.vmailRadioButton.TabIndex = 8;
            this.vmailRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.Vmail;
            this.vmailRadioButton.Text = "voiprules.offh.vmlb";
            this.vmailRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // voiceMOffComboBox
            // 
            this.voiceMOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.voiceMOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.voiceMOffComboBox.DropDownWidth = 226;
            this.voiceMOffComboBox.Location = new System.Drawing.Point(318, 135);
            this.voiceMOffComboBox.Name = "voiceMOffComboBox";
            this.voiceMOffComboBox.Size = new System.Drawing.Size(226, 21);
            this.voiceMOffComboBox.TabIndex = 9;
            this.voiceMOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // digRecOffComboBox
            // 
            this.digRecOffComboBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.digRecOffComboBox.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.digRecOffComboBox.DropDownWidth = 226;
            this.digRecOffComboBox.Location = new System.Drawing.Point(318, 111);
            this.digRecOffComboBox.Name = "digRecOffComboBox";
            this.digRecOffComboBox.Size = new System.Drawing.Size(226, 21);
            this.digRecOffComboBox.TabIndex = 7;
            this.digRecOffComboBox.Click += new System.EventHandler(this.ComboBox_Click);
            // 
            // ivrRadioButton
            // 
            this.ivrRadioButton.Location = new System.Drawing.Point(18, 113);
            this.ivrRadioButton.Name = "ivrRadioButton";
            this.ivrRadioButton.Size = new System.Drawing.Size(294, 17);
            this.ivrRadioButton.TabIndex = 6;
            this.ivrRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.IVR;
            this.ivrRadioButton.Text = "voiprules.offh.ivrlb";
            this.ivrRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // extNoOffTextBox
            // 
            this.extNoOffTextBox.Location = new System.Drawing.Point(318, 159);
            this.extNoOffTextBox.Name = "extNoOffTextBox";
            this.extNoOffTextBox.Size = new System.Drawing.Size(226, 20);
            this.extNoOffTextBox.TabIndex = 11;
            this.extNoOffTextBox.Click += new System.EventHandler(this.extNoOffTextBox_Click);
            // 
            // extNoRadioButton
            // 
            this.extNoRadioButton.Location = new System.Drawing.Point(18, 161);
            this.extNoRadioButton.Name = "extNoRadioButton";
            this.extNoRadioButton.Size = new System.Drawing.Size(294, 17);
            this.extNoRadioButton.TabIndex = 10;
            this.extNoRadioButton.Tag = SOLLAVEX.Configuration.DestinationType.EmailOfExt;
            this.extNoRadioButton.Text = "voiprules.offh.extlb";
            this.extNoRadioButton.CheckedChanged += new System.EventHandler(this.offHours_CheckedChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(15, 17);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(784, 16);
            this.label25.TabIndex = 0;
            this.label25.Text = "voiprules.offh.hlplb";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // phonePictureBox
            // 
            handle = new IconResourceHandle("VOIP_Provider-16x16.png");
            this.phonePictureBox.Image = handle;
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
            this.label6.Size = new System.Drawing.Size(810, 22);
            this.label6.TabIndex = 1;
            this.label6.Text = "toolbar.addvoipprov";
            // 
            // previousRuleCheckBox
            // 
            this.previousRuleCheckBox.Checked = false;
            this.previousRuleCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
            this.previousRuleCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.previousRuleCheckBox.Location = new System.Drawing.Point(5, 247);
            this.previousRuleCheckBox.Name = "previousRuleCheckBox";
            this.previousRuleCheckBox.Size = new System.Drawing.Size(390, 19);
            this.previousRuleCheckBox.TabIndex = 13;
            this.previousRuleCheckBox.ThreeState = false;
            this.previousRuleCheckBox.Text = "voiprules.samecheck";
            this.previousRuleCheckBox.CheckedChanged += new System.EventHandler(this.previousRuleCheckBox_CheckedChanged);
            this.previousRuleCheckBox.Click += new System.EventHandler(this.previousRuleCheckBox_Click);
            // 
            // VoipProviderRules
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.buttonsPpanel);
            this.Controls.Add(this.previousRuleCheckBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.phonePictureBox);
            this.Controls.Add(this.groupBox13);
            this.Controls.Add(this.outsideOffHoursGroupBox);
            this.Location = new System.Drawing.Point(15, -8);
            this.Size = new System.Drawing.Size(862, 538);
            this.Text = "VoipProviderRules";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hidden while previousRuleCheckBox is checked.
        /// </summary>
        private GroupBox outsideOffHoursGroupBox;
        private Label label30;
        private GroupBox groupBox13;
        private Label label25;
        private PictureBox phonePictureBox;
        private Label label6;
        private Button nextButton;
        private Button backButton;
        private RadioButton endCallRadioButton;
        private RadioButton outsideNoRadioButton;
        private TextBox extNoTextBox;
        private RadioButton conDigRadioButton;
        private ComboBox digRecComboBox;
        private ComboBox voiceMComboBox;
        private RadioButton voiceMailRadioButton;
        private RadioButton conRingRadioButton;
        private ComboBox rngGrqComboBox;
        private ComboBox extComboBox;
        private RadioButton conExtRadioButton;
        private RadioButton noneRadioButton;
        private RadioButton extRadioButton;
        private ComboBox extoffComboBox;
        private ComboBox ringGrqOffComboBox;
        private RadioButton grQueueRadioButton;
        private RadioButton vmailRadioButton;
        private ComboBox voiceMOffComboBox;
        private ComboBox digRecOffComboBox;
        private RadioButton ivrRadioButton;
        private TextBox extNoOffTextBox;
        private RadioButton extNoRadioButton;
        /// <summary>
        /// When checked, both periods use the first group's destination.
        /// </summary>
        private CheckBox previousRuleCheckBox;
        /// <summary>
        /// Moved vertically by previousRuleCheckBox_CheckedChanged to sit below whichever group is
        /// visible.
        /// </summary>
        private Panel buttonsPpanel;
        /// <summary>
        /// Holds the sorted fax extensions followed by the extensions with the emailOfExt prefix.
        /// </summary>
        private ComboBox forwardOffToFaxComboBox;
        private RadioButton sendFaxOffRadioButton;
        private RadioButton sendFaxOutOffRadioButton;
        private ComboBox forwardOutOffToFaxComboBox;
        private PictureBox ExtensionIButton;
        private PictureBox QueueIButton;
        private PictureBox IVRIButton;
        private PictureBox VoiceMailIButton;
        private PictureBox ForwardIButton;
        private PictureBox EmailExtIButton;
        private ToolTip toolTip1;
        private Panel panel1;
        private PictureBox pictureBox8;
        private PictureBox pictureBox7;
        private PictureBox pictureBox6;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;

        #endregion

        #region Attributes

        /// <summary>
        /// Set once in the constructor from the designer location of buttonsPpanel.
        /// </summary>
        private int buttonXPos;

        #endregion
    }
}
