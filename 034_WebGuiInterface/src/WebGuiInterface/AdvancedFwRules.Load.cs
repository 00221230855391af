/*
 * Fills the AdvancedFwRules forwarding-rule editor for a single extension with its saved settings.
 * The constructor builds the exceptions tab and labels, and then calls LoadRules. LoadRules runs
 * either right away for a new extension or later from OnLoad, and the _loaded flag makes sure it
 * runs only once. LoadRules first calls LoadExt, which fills fourteen destination combo boxes from
 * the first tenant's extensions, voicemail boxes, queues, IVRs, ring groups, fax and conference
 * extensions, and special menus. Next it picks the tab for the current profile. Last, it hands the
 * mobile number to one loader per profile, and each loader maps that profile's ExtensionRule list
 * onto radio buttons, combo selections and text boxes.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;
using Gizmox.WebGUI.Forms;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : BaseControl
    {
		/// <summary>
		/// These field initializers fetch the translated label prefixes. Each prefix is later
		/// joined with a destination's number and name to build one combo item's text. They run for
		/// every new instance, before the constructor body.
		/// </summary>
		private string sentToVoiceMail = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttovoicemail");
		private string sentToExt = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttoextension");
		private string sentToivr = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttoivr");
		private string sentToQueue = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttoqueue");
		private string sentToRingGrp = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttoringgrp");
		private string sentToFaxExt = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttofaxtcx");
		private string sentToFax = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttofax");
        private string sentToConfExt = WebGuiInterface.Base_Controls.Language.GetTranslation("editext.fwr.senttoconfext");
        /// <summary>
        /// The first translation is used as a format string, so any braces it contains would be
        /// read as placeholders. The result is that translation, a space, the ™ character, a space,
        /// and then the second translation. The constructor gives this single string to every
        /// boomerang-style check box.
        /// </summary>
        private string boomerangText = string.Format(Language.GetTranslation("editext.addexc.rebound") + " {0}", '™') + " " + Language.GetTranslation("editext.fwrgrp3.boomerang");

        /// <summary>
        /// newExt decides when the rules load. If it is true, they load here in the constructor. If
        /// it is false, they wait until OnLoad.
        /// </summary>
        public AdvancedFwRules(Extension extension, bool newExt)
        {
            InitializeComponent();

            // These three mobile group boxes are hidden from the start. Their check boxes still
            // get values later, in the profile loaders or through DisableInFreeVersion.
            ringMobileAwayGroupBox.Visible = false;
            ringMobileCust2GroupBox.Visible = false;
            ringMobileOutOffGroupBox.Visible = false;
            _profNameToFwRules = new System.Collections.Generic.Dictionary<String, SOLLAVEX.Configuration.ExtensionRule[]>();
            // The exceptions editor gets this one extension wrapped in a one-element array. It
            // fills the exceptions tab.
            _excRules = new ExceptionRules(newExt, new Extension[] { extension });
            _excRules.Dock = DockStyle.Fill;
            exceptionsTabPage.Controls.Add(_excRules);
           
            this.Tag = toolTip1;
            _extension = extension;
            _newExt = newExt;

            // The same boomerang text goes on fourteen check boxes, across both the Skype/external
            // options and the boomerang options of each profile.
            skypeCPhBsyDiffCheckBox.Text = boomerangText;
            skypeCPhBsyCheckBox.Text = boomerangText;
            skypeCNoAnswDiffCheckBox.Text = boomerangText;
            skypeCNoAnswCheckBox.Text = boomerangText;
            skypeAvNoAnswCheckBox.Text = boomerangText;
            skypeAvNoAnswDiffCheckBox.Text = boomerangText;
            skypeAvPhBsyCheckBox.Text = boomerangText;
            skypeAvPhBsyDiffCheckBox.Text = boomerangText;
            boomerangAwayExtCheckBox.Text = boomerangText;
            boomerangOutOffIntCheckBox.Text = boomerangText;
            boomerangOutOffExtCheckBox.Text = boomerangText;
            boomerangIntCheckBox.Text = boomerangText;
            boomerangExtCheckBox.Text = boomerangText;
            boomerangAwayIntCheckBox.Text = boomerangText;

			// Loading here sets _loaded, so the OnLoad override skips a second pass. A second pass
			// would run LoadExt again and add every destination to the combo boxes twice.
			if (_newExt)            
				LoadRules();

        }

        /// <summary>
        /// For an existing extension this is where the rules first load. The _loaded check stops a
        /// repeat if the control raises Load more than once.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (!_loaded)
            {
                LoadRules();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Returns true when the free-version flag is set. In that case it has already unchecked
        /// checkBox and disabled every control inside groupBox. Callers use a true result to skip
        /// reading the saved check state, so in the free version the option always shows unchecked.
        /// </summary>
        bool DisableInFreeVersion(GroupBox groupBox, CheckBox checkBox)
        {
            if (Utilities.IsFreeVersion)
            {
                checkBox.Checked = false;
                Utilities.DisableControls(groupBox.Controls, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The order of steps matters. LoadExt has to fill the combo boxes before SetComboDefValue
        /// and the profile loaders pick items from them. The mobile number has to be read before
        /// the loaders, because they compare forwarding targets against it.
        /// </summary>
        protected void LoadRules()
        {
            // The flag is set first, so OnLoad will not call this again.
            _loaded = true;

            LoadExt(_extension);
            // Each call pairs a destination combo box with the radio button that selects it. These
            // calls come after LoadExt, because the combo boxes are empty until then.
            SetComboDefValue(extensionsNoAnswComboBox, toExtensNoAnswRadioButton);
            SetComboDefValue(extNoAnswDiffBehavComboBox, toExtNoAnswDiffBehRadioButton);
            SetComboDefValue(extensionsPhoneBsyComboBox, extensionPhoneBsyRadioButton);
            SetComboDefValue(extPhBsyDiffBehComboBox, extPhBusyDiffBehRadioButton);
            SetComboDefValue(extensionsAwayIntComboBox, extensionAwayIntlRadioButton);
            SetComboDefValue(extensionsAwayExtComboBox, extAwayExtRadioButton);
            SetComboDefValue(extensionsOutComboBox, extensionsOutOffIntRadioButton);
            SetComboDefValue(extOutOffExternalComboBox, extensionsOutOffExtRadioButton);
            SetComboDefValue(extNoAnswComboBox, extensionsNoAnswRadioButton);
            SetComboDefValue(extNoAnswDiffBehcomboBox, extNoAnswDiffBehRadioButton);
            SetComboDefValue(extPhBsyComboBox, extensionsPhBsyRadioButton);
            SetComboDefValue(extensionsPhBsyDiffBComboBox, extPhBsyDiffBehRadioButton);
            SetComboDefValue(extensionsIntComboBox, extensionsIntRadioButton);
            SetComboDefValue(extensionsExtComboBox, extensionsExtRadioButton);
            // The tab is chosen by matching the exact profile name string. For example, a current
            // profile named "Out of office" opens tab index 2. Any name not listed keeps whatever
            // tab was already selected.
            if (_extension.CurrentProfile != null)
            {
                switch (_extension.CurrentProfile.Name)
                {
                    case "Available":
                        advFwRulesTabControl.SelectedIndex = 0;
                        break;
                    case "Away":
                        advFwRulesTabControl.SelectedIndex = 1;
                        break;
                    case "Out of office":
                        advFwRulesTabControl.SelectedIndex = 2;
                        break;
                    case "Custom 1":
                        advFwRulesTabControl.SelectedIndex = 3;
                        break;
                    case "Custom 2":
                        advFwRulesTabControl.SelectedIndex = 4;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // When the extension has no current profile, the first tab opens.
                advFwRulesTabControl.SelectedIndex = 0;
            }

            // Dashes are removed from the stored mobile number so it can be compared directly with
            // forwarding targets. For example, a stored value of 555-0100 becomes 5550100. That
            // value only matches a rule whose External field is exactly 5550100. If the property
            // is missing, the number stays empty.
            string mobileNo = string.Empty;

            DNProperty mobileNoProp = _extension.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);
            if (mobileNoProp != null)
            {
                mobileNo = mobileNoProp.Value.Replace("-", string.Empty);
            }

            // Each loader reads one named forwarding profile, and they run in a fixed order. Each
            // loader also touches only its own tab's controls, apart from shared handlers.
            LoadAvailableProfile(_extension, mobileNo);
            LoadAwayProfile(_extension, mobileNo);
            LoadOutOfficeProfile(_extension, mobileNo);
            LoadCustom1Profile(_extension, mobileNo);
            LoadCustom2Profile(_extension, mobileNo);
            }

        /// <summary>
        /// Builds a single shared destination list and adds it to all fourteen forwarding combo
        /// boxes. Special menus are then appended to each box, and every box selects its first
        /// item. Deflect controls are disabled when the tenant or extension lacks deflect support.
        /// The ext argument is not read here, and the deflect check uses _extension instead.
        /// </summary>
        public void LoadExt(Extension ext)
        {
            PhoneSystem phoneSystem = PhoneSystem.Root;
            // Only the first tenant returned is used. All destinations come from that tenant.
            Tenant tenant = phoneSystem.GetTenants()[0];

            Extension[] DNs = tenant.GetExtensions();
            SpecialMenu[] specMenus = tenant.GetSpecialMenus();
            IVR[] ivrs = tenant.GetIVRs();
            Queue[] queues = tenant.GetQueues();
            RingGroup[] ringGrps = tenant.GetRingGroups();
            FaxExtension[] faxExtensions = tenant.GetFaxExtensions();
            ConferencePlaceExtension[] confExtensions = tenant.GetConferencePlaceExtensions();

            // This parameter can be missing, and the fax loop below checks for null before
            // comparing against it.
            Parameter fogAddrPar = phoneSystem.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);

            // List order sets combo order. Extensions come first, then voicemails of the same
            // extensions, then queues, IVRs, ring groups, fax extensions, and at most one
            // conference extension.
            System.Collections.Generic.List<GenericComboItem> temp = new System.Collections.Generic.List<GenericComboItem>();
			string itemText;
			GenericComboItem item;
            // Each extension appears twice in the list. Here it is added with ExtraValue
            // Extension, and in the next loop it is added again with ExtraValue VoiceMail. The
            // item text and ExtraValue keep the two entries apart, since both wrap the same
            // extension object.
            foreach (Extension extTemp in DNs)
            {
				itemText = sentToExt + " " + extTemp.Number + " " + extTemp.FirstName + " " + extTemp.LastName;
                item = new GenericComboItem(itemText, extTemp);
                item.ExtraValue = DestinationType.Extension;
				temp.Add(item);
           }
			foreach (Extension extTemp in DNs)
			{
				itemText = sentToVoiceMail + " " + extTemp.Number + " " + extTemp.FirstName + " " + extTemp.LastName;
                item = new GenericComboItem(itemText, extTemp);
				item.ExtraValue = DestinationType.VoiceMail;
				temp.Add(item);
			}
            // Queue, IVR, ring group, fax and conference items get no ExtraValue. Only the
            // extension and voicemail entries carry one.
            foreach (Queue queueTemp in queues)
            {
				itemText = sentToQueue + " " + queueTemp.Number + " " + queueTemp.Name;
                item = new GenericComboItem(itemText, queueTemp);
                temp.Add(item);
            }
            foreach (IVR ivrTemp in ivrs)
            {
				itemText = sentToivr + " " + ivrTemp.Number + " " + ivrTemp.Name;
                item = new GenericComboItem(itemText, ivrTemp);
                temp.Add(item);
            }
            foreach (RingGroup ringGrpTemp in ringGrps)
            {
				itemText = sentToRingGrp + " " + ringGrpTemp.Number + " " + ringGrpTemp.Name;
                item = new GenericComboItem(itemText, ringGrpTemp);
                temp.Add(item);
            }
            foreach (FaxExtension faxTemp in faxExtensions)
            {
                // A fax extension whose number equals the fax-over-email gateway parameter value
                // gets the fax-extension label. Every other fax extension gets the plain fax
                // label.
                if (fogAddrPar != null && fogAddrPar.Value.Equals(faxTemp.Number))
                {
                    itemText = sentToFaxExt + " " + faxTemp.Number;
                }
                else
                {
                    itemText = sentToFax + " " + faxTemp.Number;
                }
                item = new GenericComboItem(itemText, faxTemp);
                temp.Add(item);
            }
            foreach (ConferencePlaceExtension confTemp in confExtensions)
            {
                itemText = sentToConfExt + " " + confTemp.Number;
                item = new GenericComboItem (itemText, confTemp);
                // An item is built for each conference extension, but only one that reports
                // IsGateway is added. The loop stops at the first such one, so at most one
                // conference entry appears.
                if (confTemp.IsGateway)
                {
                    temp.Add (item);
                    break;
                }
            }
            // The same item objects are shared by all fourteen combo boxes. Each box gets its own
            // item collection, but the entries in those collections are the same instances.
            GenericComboItem[] comboItems = temp.ToArray();
            extensionsNoAnswComboBox.Items.AddRange(comboItems);
            extNoAnswDiffBehavComboBox.Items.AddRange(comboItems);
            extensionsPhoneBsyComboBox.Items.AddRange(comboItems);
            extPhBsyDiffBehComboBox.Items.AddRange(comboItems);
            extensionsAwayIntComboBox.Items.AddRange(comboItems);
            extensionsAwayExtComboBox.Items.AddRange(comboItems);
            extensionsOutComboBox.Items.AddRange(comboItems);
            extOutOffExternalComboBox.Items.AddRange(comboItems);
            extNoAnswComboBox.Items.AddRange(comboItems);
            extNoAnswDiffBehcomboBox.Items.AddRange(comboItems);
            extPhBsyComboBox.Items.AddRange(comboItems);
            extensionsPhBsyDiffBComboBox.Items.AddRange(comboItems);
            extensionsIntComboBox.Items.AddRange(comboItems);
            extensionsExtComboBox.Items.AddRange(comboItems);

            // Special menus are shown by number only, with no translated prefix. Each combo box
            // gets its own new item for each menu, and these items go after the shared list.
            foreach (SpecialMenu sm in specMenus)
            {
                extensionsNoAnswComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extNoAnswDiffBehavComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsPhoneBsyComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extPhBsyDiffBehComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsAwayIntComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsAwayExtComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsOutComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extOutOffExternalComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extNoAnswComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extNoAnswDiffBehcomboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extPhBsyComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsPhBsyDiffBComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsIntComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
                extensionsExtComboBox.Items.Add(new GenericComboItem(sm.Number, sm));
            }

            // Setting index 0 needs each list to hold at least one item. At least one item means
            // one destination or special menu. With none, there is no index 0 to select.
            extensionsNoAnswComboBox.SelectedIndex = 0;
            extPhBsyDiffBehComboBox.SelectedIndex = 0;
            extNoAnswDiffBehavComboBox.SelectedIndex = 0;
            extensionsPhoneBsyComboBox.SelectedIndex = 0;
            extensionsAwayIntComboBox.SelectedIndex = 0;
            extensionsAwayExtComboBox.SelectedIndex = 0;
            extensionsOutComboBox.SelectedIndex = 0;
            extOutOffExternalComboBox.SelectedIndex = 0;
            extNoAnswComboBox.SelectedIndex = 0;
            extNoAnswDiffBehcomboBox.SelectedIndex = 0;
            extPhBsyComboBox.SelectedIndex = 0;
            extensionsPhBsyDiffBComboBox.SelectedIndex = 0;
            extensionsIntComboBox.SelectedIndex = 0;
            extensionsExtComboBox.SelectedIndex = 0;

            // The away, out-of-office and custom deflect options are switched off together when
            // deflect support is missing.
            if (!HasDeflectSupport(tenant, _extension))
            {
                Utilities.DisableControl(deflectAwayRadioButton, true);
                Utilities.DisableControl(deflAwayTextBox, true);
                Utilities.DisableControl(deflOutOffRadioButton, true);
                Utilities.DisableControl(deflOutOffTextBox, true);
                Utilities.DisableControl(deflCustRadioButton, true);
                Utilities.DisableControl(deflCustTextBox, true);
            }
        }

        /// <summary>
        /// Maps the "Available" profile onto the no-answer and phone-busy controls. Each condition
        /// has a main branch, for external or all calls, and a separate branch, for internal calls.
        /// Only rules whose hours are Always are read. There is no first-match guard, so when two
        /// rules fit the same branch, the later one sets the controls last.
        /// </summary>
        private void LoadAvailableProfile(Extension ext, string mobileNo)
        {
            // The CheckedChanged handlers are called directly with null sender and null arguments.
            // They run before any rule is applied, so whatever they derive from the current button
            // states is set first. These handlers must therefore cope with null arguments.
            noAnswDiffBehavCheckBox_CheckedChanged(null, null);
            phBsyDiffBehavCheckBox_CheckedChanged(null, null);
            skypeAvNoAnswRadioButton_CheckedChanged(null, null);
            skypeAvNoAnswDiffRadioButton_CheckedChanged(null, null);
            skypeAvPhBsyRadioButton_CheckedChanged(null, null);
            skypeAvPhBsyDiffRadioButton_CheckedChanged(null, null);
            mobileNoAnswAvRadioButton_CheckedChanged(null, null);
            mobileNoAnswDiffBehAvRadioButton_CheckedChanged(null, null);
            mobilePhBsyAvRadioButton_CheckedChanged(null, null);
            mobilePhBsyDiffBehAvRadioButton_CheckedChanged(null, null);

            // The timeout and busy-detect values are copied from the extension's properties when
            // those properties exist. Busy detect counts as on only for the exact string "1".
            DNProperty noAnswTimeoutProp = ext.GetPropertyByName(ParameterDefinitions.ExtAvailableTimeout.Name);
            if (noAnswTimeoutProp != null)
            {
                noAnswTimeout.Text = noAnswTimeoutProp.Value;
            }

            DNProperty usePhoneProp = ext.GetPropertyByName(ParameterDefinitions.ExtAvBusyDetect.Name);
            if (usePhoneProp != null)
            {
                usePhoneCheckBox.Checked = usePhoneProp.Value == "1";
            }

            // In the free version the ring-mobile option is cleared and disabled, and the stored
            // value is not read.
            if (!DisableInFreeVersion(ringMobileGroupBox, ringMobileCheckBox))
            { 
                LoadCheckBoxStateFromDnProp(ringMobileCheckBox, ParameterDefinitions.RingMobileAv.Name, ext);
            }

            // If the profile is not found, the forwarding controls keep the states the handlers
            // above left.
            FwdProfile availableProfile = GetFwProfile("Available");
            if (availableProfile == null)
            {
                return;
            }

            foreach (ExtensionRule extRule in availableProfile.ForwardingRules)
            {
                // A no-answer rule for external or all calls fills the main no-answer controls.
                // The same condition for internal calls goes to the block below, so one rule lands
                // in at most one of the two blocks.
                if (extRule.Conditions.Condition.Type == RuleConditionType.NoAnswer && extRule.Conditions.Hours.Type == RuleHoursType.Always)
                {
                    if (extRule.Conditions.CallType.Type == RuleCallTypeType.External || extRule.Conditions.CallType.Type == RuleCallTypeType.All)
                    {
                        // Voicemail counts as this extension's own voicemail only when the rule's
                        // internal target is this extension. Voicemail to another extension falls
                        // through to IsInternalDest and the combo box.
                        if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                        {
                            voiceMaillNoAnswRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(extRule))
                        {
                            toExtensNoAnswRadioButton.Checked = true;

                     		// GetSelItem looks up the combo item for the rule's target and
                     		// destination type. If it finds nothing, the default chosen by
                     		// SetComboDefValue stays.
                     		object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extensionsNoAnswComboBox);
							if(itemToSel!=null)
								extensionsNoAnswComboBox.SelectedItem = itemToSel;

                        }
                        else if (extRule.Forward.To == DestinationType.Disconnect)
                        {
                            disconnectRadioButton.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Skype)
                        {
                            // A Skype or diversion target equal to the cleaned mobile number
                            // selects the mobile option. Any other target selects the Skype option
                            // and shows the number in its text box. Only the Skype destination
                            // type ticks the boomerang check box. The diversion branch leaves it
                            // as it was.
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileNoAnswAvRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAvNoAnswRadioButton.Checked = true;
                                skypeAvNoAnswTextBox.Text = extRule.Forward.External;
                            }
                            skypeAvNoAnswCheckBox.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Diversion)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileNoAnswAvRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAvNoAnswRadioButton.Checked = true;
                                skypeAvNoAnswTextBox.Text = extRule.Forward.External;
                            }
                        }
                    }
                }
                // Any internal-calls no-answer rule ticks the different-behaviour check box first,
                // so that box is checked even when the destination matches none of the cases
                // below.
                if (extRule.Conditions.Condition.Type == RuleConditionType.NoAnswer && extRule.Conditions.Hours.Type == RuleHoursType.Always && extRule.Conditions.CallType.Type == RuleCallTypeType.Internal)
                {
                    noAnswDiffBehavCheckBox.Checked = true;

                    // The destination cases here follow the same pattern as the main no-answer
                    // block, using the internal-calls controls instead.
                    if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                    {
                        toVMNoAnswDiffBehRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(extRule))
                    {
                        toExtNoAnswDiffBehRadioButton.Checked = true;
                       
                    	object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extNoAnswDiffBehavComboBox);
						if(itemToSel!=null)
							extNoAnswDiffBehavComboBox.SelectedItem = itemToSel;

                      
                    }
                    else if (extRule.Forward.To == DestinationType.Disconnect)
                    {
                        disconnNoAnswDiffBehavRadioButton.Checked = true;
                    }
                    else if (extRule.Forward.To == DestinationType.Skype)
                    {
                        if (extRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswDiffRadioButton.Checked = true;
                            skypeAvNoAnswDiffTextBox.Text = extRule.Forward.External;
                        }
                        skypeAvNoAnswDiffCheckBox.Checked = true;
                    }
                    else if (extRule.Forward.To == DestinationType.Diversion)
                    {
                        if (extRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswDiffRadioButton.Checked = true;
                            skypeAvNoAnswDiffTextBox.Text = extRule.Forward.External;
                        }
                    }
                }
                // Phone-busy rules for external or all calls are mapped here, in the same way as
                // the no-answer block. A disconnect destination shows as the give-busy option.
                if (extRule.Conditions.Condition.Type == RuleConditionType.PhoneBusy && extRule.Conditions.Hours.Type == RuleHoursType.Always)
                {
                    if (extRule.Conditions.CallType.Type == RuleCallTypeType.External || extRule.Conditions.CallType.Type == RuleCallTypeType.All)
                    {
                        if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                        {
                            voiceMailPhoneBsyRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(extRule))
                        {
                            extensionPhoneBsyRadioButton.Checked = true;
                      		// If no matching item is found, the default selection set earlier is
                      		// kept.
                      		object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extensionsPhoneBsyComboBox);
							if(itemToSel!=null)
								extensionsPhoneBsyComboBox.SelectedItem = itemToSel;

                            
                        }
                        else if (extRule.Forward.To == DestinationType.Disconnect)
                        {
                            giveBusyRadioButton.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Skype)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobilePhBsyAvRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAvPhBsyRadioButton.Checked = true;
                                skypeAvPhBsyTextBox.Text = extRule.Forward.External;
                            }
                            skypeAvPhBsyCheckBox.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Diversion)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobilePhBsyAvRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAvPhBsyRadioButton.Checked = true;
                                skypeAvPhBsyTextBox.Text = extRule.Forward.External;
                            }
                        }
                    }
                }
                // Internal-calls phone-busy rules tick their own different-behaviour check box and
                // fill a separate set of controls.
                if (extRule.Conditions.Condition.Type == RuleConditionType.PhoneBusy && extRule.Conditions.CallType.Type == RuleCallTypeType.Internal && extRule.Conditions.Hours.Type == RuleHoursType.Always)
                {
                    phBsyDiffBehavCheckBox.Checked = true;

                    if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                    {
                        vmPhBsyDiffBehRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(extRule))
                    {
                        extPhBusyDiffBehRadioButton.Checked = true;

                		object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extPhBsyDiffBehComboBox);
						if(itemToSel!=null)
							extPhBsyDiffBehComboBox.SelectedItem = itemToSel;

                        
                    }
                    else if (extRule.Forward.To == DestinationType.Disconnect)
                    {
                        disconnectPhBsyRadioButton.Checked = true;
                    }
                    else if (extRule.Forward.To == DestinationType.Skype)
                    {
                        // Only the cleaned mobile number selects the mobile option. Any other
                        // external target goes into the text box.
                        if (extRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvPhBsyDiffRadioButton.Checked = true;
                            skypeAvPhBsyDiffTextBox.Text = extRule.Forward.External;
                        }
                        skypeAvPhBsyDiffCheckBox.Checked = true;
                    }
                    else if (extRule.Forward.To == DestinationType.Diversion)
                    {
                        if (extRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvPhBsyDiffRadioButton.Checked = true;
                            skypeAvPhBsyDiffTextBox.Text = extRule.Forward.External;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the "Away" profile's unconditional rules onto separate controls for internal and
        /// external calls. Unlike the Available loader, only the first matching rule for each call
        /// type is used.
        /// </summary>
        private void LoadAwayProfile(Extension ext, string mobileNo)
        {
            // As in the Available loader, these handlers run with null arguments before rule
            // values are set.
            extSkypeAwayIntRadioButton_CheckedChanged(null, null);
            skypeAwayExtRadioButton_CheckedChanged(null, null);
            mobileAwayInternalRadioButton_CheckedChanged(null, null);
            mobileAwayExternalRadioButton_CheckedChanged(null, null);
            
            // The away ring-mobile check box is cleared and disabled in the free version, even
            // though its group box was hidden in the constructor.
            if (!DisableInFreeVersion(ringMobileAwayGroupBox, ringMobileAwayCheckBox))
            {
                LoadCheckBoxStateFromDnProp(ringMobileAwayCheckBox, ParameterDefinitions.RingMobileAway.Name, ext);
            }

            // If there is no "Away" profile, the controls keep their defaults.
            FwdProfile awayProfile = GetFwProfile("Away");
            if (awayProfile == null)
            {
                return;
            }

            // These flags make the first qualifying rule for each call type win. Later rules with
            // the same call type are then skipped entirely.
            bool intFwdSet = false;
            bool extFwdSet = false;

            // there might be several conditional fwd rules (for internal and external calls)
            foreach (ExtensionRule extRule in awayProfile.ForwardingRules)
            {
                // Only unconditional rules with internal call type and a listed hours type count.
                // A rule with any other hours type does not set the flag, so a later rule can
                // still be used.
                if (!intFwdSet && extRule.Conditions.Condition.Type == RuleConditionType.Unconditional && extRule.Conditions.CallType.Type == RuleCallTypeType.Internal)
                {
                    if (extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest2 || extRule.Conditions.Hours.Type == RuleHoursType.Always || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest3 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest4)
                    {
                        intFwdSet = true;
                        // The three custom office-hours types count as a match but also tick the
                        // do-not-forward check box for internal calls. An Always rule leaves that
                        // box untouched.
                        if (extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest2 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest3 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest4)
                        {
                            dontFwrdAwayIntCheckBox.Checked = true;
                        }

                        // Internal-call destinations cover voicemail, internal targets, Skype and
                        // diversion. Deflect is handled only in the external block.
                        if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                        {
                            voiceMailAwayIntRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(extRule))
                        {
                            extensionAwayIntlRadioButton.Checked = true;
                    		object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extensionsAwayIntComboBox);
							if(itemToSel!=null)
								extensionsAwayIntComboBox.SelectedItem = itemToSel;
						}
                        else if (extRule.Forward.To == DestinationType.Skype)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileAwayInternalRadioButton.Checked = true;
                            }
                            else
                            {
                                extSkypeAwayIntRadioButton.Checked = true;
                                extOrSkypeAwayIntTextBox.Text = extRule.Forward.External;
                            }
                            // The boomerang box for away internal calls is ticked only for the
                            // Skype destination, not for diversion.
                            boomerangAwayIntCheckBox.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Diversion)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileAwayInternalRadioButton.Checked = true;
                            }
                            else
                            {
                                extSkypeAwayIntRadioButton.Checked = true;
                                extOrSkypeAwayIntTextBox.Text = extRule.Forward.External;
                            }
                        }
                    }
                }
                // External calls use the same matching rules and first-match flag as internal
                // calls, with their own set of controls.
                if (!extFwdSet && extRule.Conditions.Condition.Type == RuleConditionType.Unconditional && extRule.Conditions.CallType.Type == RuleCallTypeType.External)
                {
                    if (extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest2 || extRule.Conditions.Hours.Type == RuleHoursType.Always || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest3 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest4)
                    {
                        extFwdSet = true;
                        // A custom office-hours match ticks the external do-not-forward check box.
                        if (extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest2 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest3 || extRule.Conditions.Hours.Type == RuleHoursType.CustOffDest4)
                        {
                            dontFwrAwayExtCheckBox.Checked = true;
                        }

                        if (extRule.Forward.To == DestinationType.VoiceMail && extRule.Forward.Internal == ext)
                        {
                            voiceMailAwayExtRadioButton.Checked = true;
                        }
                        else if (IsInternalDest(extRule))
                        {
                            extAwayExtRadioButton.Checked = true;
                     		object itemToSel = GetSelItem(extRule.Forward.Internal, extRule.Forward.To, extensionsAwayExtComboBox);
							if(itemToSel!=null)
								extensionsAwayExtComboBox.SelectedItem = itemToSel;

                        }
                        else if (extRule.Forward.To == DestinationType.Skype)
                        {
                            // If the target equals the cleaned mobile number, the mobile option is
                            // selected. Any other number is shown in the external text box.
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileAwayExternalRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAwayExtRadioButton.Checked = true;
                                extOrSkypeAwayExtTextBox.Text = extRule.Forward.External;
                            }
                            boomerangAwayExtCheckBox.Checked = true;
                        }
                        else if (extRule.Forward.To == DestinationType.Diversion)
                        {
                            if (extRule.Forward.External == mobileNo)
                            {
                                mobileAwayExternalRadioButton.Checked = true;
                            }
                            else
                            {
                                skypeAwayExtRadioButton.Checked = true;
                                extOrSkypeAwayExtTextBox.Text = extRule.Forward.External;
                            }
                        }
                        else if (extRule.Forward.To == DestinationType.Deflect)
                        {
                            // A deflect rule selects the away deflect option and shows its
                            // external target. These controls may already be disabled by LoadExt
                            // when deflect support is missing.
                            deflectAwayRadioButton.Checked = true;
                            deflAwayTextBox.Text = extRule.Forward.External;
                        }
                    }
                }
            }
        }
    }
}
