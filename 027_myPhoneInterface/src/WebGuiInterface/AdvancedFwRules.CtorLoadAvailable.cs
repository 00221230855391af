/*
 * Builds the advanced call-forwarding editor for one extension and fills it from the phone
 * system's stored settings. The constructor creates the exceptions tab and sets shared captions,
 * then loads at once only for a new extension; otherwise loading waits for OnLoad, and the _loaded
 * flag stops a second load. LoadRules runs LoadExt to fill every destination combo, applies combo
 * defaults, picks the tab for the current profile, reads the mobile number and hands it to the
 * five profile loaders. LoadAvailableProfile first syncs dependent controls through their change
 * handlers, then maps each Available forwarding rule's condition, call type and destination onto
 * radio buttons, combos and text boxes.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using SOLLAVEX.SipProxy.XMPP;
using myPhoneInterface.Base_Controls;
using Gizmox.WebGUI.Forms;
using myPhoneInterface;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : BaseControl
    {
        /// <summary>
        /// These captions are looked up once per control instance, when the field initializers run,
        /// and later prefix the text of the destination combo entries.
        /// </summary>
        private String sentToVoiceMail = Language.GetTranslation("editext.fwr.senttovoicemail");
        private String sentToExt = Language.GetTranslation("editext.fwr.senttoextension");
        private String sentToivr = Language.GetTranslation("editext.fwr.senttoivr");
        private String sentToQueue = Language.GetTranslation("editext.fwr.senttoqueue");
        private String sentToRingGrp = Language.GetTranslation("editext.fwr.senttoringgrp");
        private String sentToFaxExt = Language.GetTranslation("editext.fwr.senttofaxtcx");
        private String sentToFax = Language.GetTranslation("editext.fwr.senttofax");
        private String sentToConfExt = Language.GetTranslation("editext.fwr.senttoconfext");
        /// <summary>
        /// One caption shared by every boomerang and skype check box: two translations joined by
        /// spaces around a single symbol character built from its code point.
        /// </summary>
        private String boomerangText = Language.GetTranslation("editext.addexc.rebound") + " "
                                        + ((char)0x2122) + " " + Language.GetTranslation("editext.fwrgrp3.boomerang");


        /// <summary>
        /// Gives callers direct access to the exceptions tab page.
        /// </summary>
        public TabPage _excepTabPage
        {
            get { return exceptionsTabPage; }
        }
        /// <summary>
        /// InitializeComponent must run first, because every line below touches designer-created
        /// controls.
        /// </summary>
        public AdvancedFwRules(Extension extension, bool newExt)
        {
            InitializeComponent();            

            // The ring-mobile group boxes for away, custom 2 and out of office start hidden,
            // before any loading takes place.
            ringMobileAwayGroupBox.Visible = false;
            ringMobileCust2GroupBox.Visible = false;
            ringMobileOutOffGroupBox.Visible = false;

            // A fresh per-instance map, created before any loader runs.
            _profNameToFwRules = new Dictionary<String, ExtensionRule[]>();
            // The exceptions editor receives a one-element array holding only this extension, plus
            // the same new-extension flag, and fills the exceptions tab.
            _excRules = new ExceptionRules(newExt, new Extension[] { extension });
            _excRules.Dock = DockStyle.Fill;
            exceptionsTabPage.Controls.Add(_excRules);

            Tag = toolTip1;
            _extension = extension;
            _newExt = newExt;

            // All fourteen boomerang and skype check boxes get the same caption.
            skypeCPhBsyDiffCheckBox.Text = boomerangText;
            skypeCPhBsyCheckBox.Text = boomerangText;
            skypeCNoAnswDiffCheckBox.Text = boomerangText;
            skypeCNoAnswCheckBox.Text = boomerangText;
            skypeAvNoAnswCheckBox.Text = boomerangText;
            skypeAvNoAnswDiffCheckBox.Text = boomerangText;
            skypeAvPhBsyCheckBox.Text = boomerangText;
            skypeAvPhBsyDiffCheckBox.Text = boomerangText;
            boomerangAwayExtCheckBox.Text = boomerangText ;
            boomerangOutOffIntCheckBox.Text = boomerangText;
            boomerangOutOffExtCheckBox.Text = boomerangText;
            boomerangIntCheckBox.Text = boomerangText;
            boomerangExtCheckBox.Text = boomerangText;
            boomerangAwayIntCheckBox.Text = boomerangText;

           
            // For a new extension the rules load inside the constructor. LoadRules sets _loaded,
            // so OnLoad will not load them a second time. An existing extension waits until
            // OnLoad.
            if (_newExt)
            {
                LoadRules();
            }
        }
        /// <summary>
        /// Loads here only if the constructor did not, and does so before base.OnLoad, so the base
        /// load step sees filled controls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!_loaded)
            {
                LoadRules();
            }
            base.OnLoad(e);
        }
        /// <summary>
        /// _loaded is set before any work, so a later OnLoad skips loading even if a step below
        /// throws. LoadExt must come before the defaults and the profile loaders, because both work
        /// on the combo items it adds.
        /// </summary>
        protected void LoadRules()
        {
            _loaded = true;
            LoadExt(_extension);

            // Each call pairs a destination combo with the radio button that selects it. These
            // calls come after LoadExt, so every combo already holds its items.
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


            // Profile names map to tab indexes 0 to 4 in this order: Available, Away, Out of
            // office, Custom 1, Custom 2. A name outside these five leaves the selected tab
            // unchanged. With no current profile, the first tab is shown.
            if (_extension.CurrentProfile != null)
            {
                switch (_extension.CurrentProfile.Name)
                {
                    case "Available":
                        {
                            advFwRulesTabControl.SelectedIndex = 0;
                            break;
                        }

                    case "Away":
                        {
                            advFwRulesTabControl.SelectedIndex = 1;
                            break;
                        }

                    case "Out of office":
                        {
                            advFwRulesTabControl.SelectedIndex = 2;
                            break;
                        }

                    case "Custom 1":
                        {
                            advFwRulesTabControl.SelectedIndex = 3;
                            break;
                        }

                    case "Custom 2":
                        {
                            advFwRulesTabControl.SelectedIndex = 4;
                            break;
                        }
                }
            }
            else
            {
                advFwRulesTabControl.SelectedIndex = 0;
            }
            // Dashes are removed so the number can be compared directly with a rule's External
            // value. For example, "555-0100" becomes "5550100".
            String mobileNo = "";
            
            DNProperty mobileNumberProperty = _extension.GetPropertyByName(ParameterDefinitions.MobileNumber.Name);

            if (mobileNumberProperty != null)
            {
                mobileNo = mobileNumberProperty.Value.Replace("-", "");
            }
            // Every profile loader receives the same extension and the same cleaned mobile number.
            LoadAvailableProfile(_extension, mobileNo);
            LoadAwayProfile(_extension, mobileNo);
            LoadOutOfficeProfile(_extension, mobileNo);
            LoadCustom1Profile(_extension, mobileNo);
            LoadCustom2Profile(_extension, mobileNo);
        }
        /// <summary>
        /// Builds one destination list from the first tenant and adds it to all fourteen combos.
        /// The order is: every extension as an extension, then every extension again as a voicemail
        /// box, then queues, IVRs, ring groups, fax extensions, and at most one conference gateway.
        /// With three extensions, entries 0 to 2 are extensions and entries 3 to 5 are their
        /// voicemail boxes.
        /// </summary>
        public void LoadExt(Extension ext)
        {
            PhoneSystem thisPhoneSystem = PhoneSystem.Root;

            // Only the first tenant is used, so GetTenants must return at least one element or the
            // index throws.
            Tenant tenant = thisPhoneSystem.GetTenants()[0];

            Extension[] extensions = tenant.GetExtensions();
            // The fax-over-email parameter lets the fax extension whose number equals its value
            // get a different caption.
            Parameter faxOverEmail = thisPhoneSystem.GetParameterByName(ParameterDefinitions.FaxOverEmailGateway.Name);
            List<GenericComboItem> extensionList = new List<GenericComboItem>();
           
            String displayText;
            GenericComboItem itemToAdd;
           
            foreach (Extension X in extensions)
            {
                displayText = sentToExt + " " + X.Number + " " + X.FirstName + " " + X.LastName;
                itemToAdd = new GenericComboItem(displayText, X);
                // ExtraValue tells the two entries for the same Extension object apart, one for
                // the extension and one for voicemail.
                itemToAdd.ExtraValue = DestinationType.Extension;
                extensionList.Add(itemToAdd);
            }

            foreach (Extension X in extensions)
            {
                displayText = sentToVoiceMail + " " + X.Number + " " + X.FirstName + " " + X.LastName;
                itemToAdd = new GenericComboItem(displayText, X);
                itemToAdd.ExtraValue = DestinationType.VoiceMail;
                extensionList.Add(itemToAdd);
                
            }

            

            Queue[] ques;
            
                    ques = tenant.GetQueues();
            
            // Queue, IVR and ring group entries get no ExtraValue.
            foreach (Queue c in ques)
            {
                displayText = sentToQueue + " " + c.Number + " " + c.Name;
                itemToAdd = new GenericComboItem(displayText, c);
                extensionList.Add(itemToAdd);
            }

            IVR[] ivrs;
            
                ivrs = tenant.GetIVRs();
            
            foreach (IVR c in ivrs)
            {
                displayText = sentToivr + " " + c.Number + " " + c.Name;
                itemToAdd = new GenericComboItem(displayText, c);
                extensionList.Add(itemToAdd);
            }

            RingGroup[] rgs;
            
                    rgs = tenant.GetRingGroups();
            
            foreach (RingGroup c in rgs)
            {
                displayText = sentToRingGrp + " " + c.Number + " " + c.Name;
                itemToAdd = new GenericComboItem(displayText, c);
                extensionList.Add(itemToAdd);
            }

            FaxExtension[] faxExtensions;
            
                    faxExtensions = tenant.GetFaxExtensions();
            
            foreach (FaxExtension faxExtension in faxExtensions)
            {
                // When the parameter is missing, every fax extension gets the plain fax caption.
                if ((faxOverEmail != null) && (faxOverEmail.Value.Equals(faxExtension.Number)))
                {
                    displayText = sentToFaxExt + " " + faxExtension.Number;
                }
                else
                {
                    displayText = sentToFax + " " + faxExtension.Number;
                }
                itemToAdd = new GenericComboItem(displayText, faxExtension);
                extensionList.Add(itemToAdd);

            }

            ConferencePlaceExtension[] confExts;
           
                    confExts = tenant.GetConferencePlaceExtensions();
            
            // Non-gateway conference extensions are skipped. The first one with IsGateway true is
            // added, and the loop then stops.
            foreach (ConferencePlaceExtension confExt in confExts)
            {
                displayText = sentToConfExt + " " + confExt.Number;
                itemToAdd = new GenericComboItem(displayText, confExt);

                if (confExt.IsGateway == true)
                {
                    extensionList.Add(itemToAdd);
                    break;
                }

            }


            // The same GenericComboItem instances are added to every combo below, so all the
            // combos share these item objects.
            GenericComboItem[] extensionsArray = extensionList.ToArray();

            extensionsNoAnswComboBox.Items.AddRange(extensionsArray);
            extNoAnswDiffBehavComboBox.Items.AddRange(extensionsArray);
            extensionsPhoneBsyComboBox.Items.AddRange(extensionsArray);

            extPhBsyDiffBehComboBox.Items.AddRange(extensionsArray);
            extensionsAwayIntComboBox.Items.AddRange(extensionsArray);

            extensionsAwayExtComboBox.Items.AddRange(extensionsArray);

            extensionsOutComboBox.Items.AddRange(extensionsArray);
            extOutOffExternalComboBox.Items.AddRange(extensionsArray);

            extNoAnswComboBox.Items.AddRange(extensionsArray);
            extNoAnswDiffBehcomboBox.Items.AddRange(extensionsArray);
            extPhBsyComboBox.Items.AddRange(extensionsArray);
            extensionsPhBsyDiffBComboBox.Items.AddRange(extensionsArray);

            extensionsIntComboBox.Items.AddRange(extensionsArray);
            extensionsExtComboBox.Items.AddRange(extensionsArray);

            SpecialMenu[] spMns;
            
                    spMns = tenant.GetSpecialMenus();
             
            // Special menus go after the shared list. Each combo gets its own new item, captioned
            // with the bare number only.
            foreach (SpecialMenu sm in spMns)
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

            // Every combo starts on its first entry, which is the first extension whenever the
            // tenant has any extensions.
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

            //Disable deflect options if the extension does not support it
            if (!HasDeflectSupport(tenant, _extension))
            {
                // The deflect radio buttons and text boxes for away, out of office and custom are
                // disabled only when HasDeflectSupport returns false. That check uses this
                // control's _extension, not the ext parameter.
                Utilities.DisableControl(deflectAwayRadioButton, true);
                Utilities.DisableControl(deflAwayTextBox, true);
                Utilities.DisableControl(deflOutOffRadioButton, true);
                Utilities.DisableControl(deflOutOffTextBox, true);
                Utilities.DisableControl(deflCustRadioButton, true);
                Utilities.DisableControl(deflCustTextBox, true);
            }

        }
        /// <summary>
        /// The change handlers are called with null sender and args so that dependent controls
        /// match the current check and radio states before any rule is applied. Later assignments
        /// to Checked below may trigger them again.
        /// </summary>
        private void LoadAvailableProfile(Extension ext, String mobileNo)
        {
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

            // When the timeout property is missing, the text box keeps its designer value.
            DNProperty availableTimeout = ext.GetPropertyByName(ParameterDefinitions.ExtAvailableTimeout.Name);

            if (availableTimeout != null)
            {
                noAnswTimeout.Text = availableTimeout.Value;
            }

            DNProperty busyDetect = ext.GetPropertyByName(ParameterDefinitions.ExtAvBusyDetect.Name);
            if (busyDetect != null)
            {
                // Only the exact value "1" checks the box; any other stored value unchecks it.
                usePhoneCheckBox.Checked = (busyDetect.Value == "1");
            }

            LoadCheckBoxStateFromDnProp(ringMobileCheckBox, ParameterDefinitions.RingMobileAv.Name, ext);   

            // With no Available profile the method returns here, keeping the property-based values
            // already loaded.
            FwdProfile avFwProfile = GetFwProfile("Available");

            if (avFwProfile == null) return;

            // Each of the four blocks below requires NonOfficeHours and a distinct mix of
            // condition and call type, so a rule matches at most one block; rules with any other
            // hours type are ignored. If several rules match the same block, the later rule's
            // values win.
            foreach (ExtensionRule exRule in avFwProfile.ForwardingRules)
            {
                // No answer for all or external calls. Destinations are checked in this order:
                // voicemail of this same extension; anything IsInternalDest accepts, which sets
                // the combo; an outside number, which selects disconnect; then the two skype
                // types, which choose between the mobile radio and the skype text box.
                if (exRule.Conditions.Condition.Type == RuleConditionType.NoAnswer && exRule.Conditions.Hours.Type == RuleHoursType.NonOfficeHours && (exRule.Conditions.CallType.Type == RuleCallTypeType.All || exRule.Conditions.CallType.Type == RuleCallTypeType.External))
                {
                    if (exRule.Forward.To == DestinationType.VoiceMail && exRule.Forward.Internal == ext)
                    {
                        voiceMaillNoAnswRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(exRule))
                    {
                        toExtensNoAnswRadioButton.Checked = true;
                        // GetSelItem finds the combo entry for the rule's target and type. A null
                        // result leaves the combo on its default entry.
                        object toSelect = GetSelItem(exRule.Forward.Internal, exRule.Forward.To, extensionsNoAnswComboBox);
                        if (toSelect != null)
                        {
                            extensionsNoAnswComboBox.SelectedItem = toSelect;
                        }
                    }
                    else if (exRule.Forward.To == DestinationType.OutSideNumber)
                    {
                        disconnectRadioButton.Checked = true;
                    }

                    else if (exRule.Forward.To == DestinationType.SkypeConnectRrc)
                    {
                        // For example, with mobileNo "5550100", an External of "5550100" selects
                        // the mobile radio, while "5550199" selects the skype radio and is written
                        // into the text box.
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswRadioButton.Checked = true;
                            skypeAvNoAnswTextBox.Text = exRule.Forward.External;
                        }
                        // Only the SkypeConnectRrc type ticks the boomerang box; SkypeConnectEx
                        // leaves that box unchanged.
                        skypeAvNoAnswCheckBox.Checked = true;
                    }
                    else if (exRule.Forward.To == DestinationType.SkypeConnectEx)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswRadioButton.Checked = true;
                            skypeAvNoAnswTextBox.Text = exRule.Forward.External;
                        }
                    }
                }
                // No answer for internal calls: ticks the different-behaviour box, then applies
                // the same destination mapping to the internal set of controls.
                if (exRule.Conditions.Condition.Type == RuleConditionType.NoAnswer && exRule.Conditions.Hours.Type == RuleHoursType.NonOfficeHours && exRule.Conditions.CallType.Type == RuleCallTypeType.Internal)
                {
                    noAnswDiffBehavCheckBox.Checked = true;
                    if (exRule.Forward.To == DestinationType.VoiceMail && exRule.Forward.Internal == ext)
                    {
                        toVMNoAnswDiffBehRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(exRule))
                    {
                        toExtNoAnswDiffBehRadioButton.Checked = true;
                        // The lookup runs against the internal no-answer combo, so the selection
                        // lands in that combo's own item list.
                        object toSelect = GetSelItem(exRule.Forward.Internal, exRule.Forward.To, extNoAnswDiffBehavComboBox);
                        if (toSelect != null)
                        {
                            extNoAnswDiffBehavComboBox.SelectedItem = toSelect;
                        }
                    }
                    else if (exRule.Forward.To == DestinationType.OutSideNumber)
                    {
                        disconnNoAnswDiffBehavRadioButton.Checked = true;
                    }

                    else if (exRule.Forward.To == DestinationType.SkypeConnectRrc)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswDiffRadioButton.Checked = true;
                            skypeAvNoAnswDiffTextBox.Text = exRule.Forward.External;
                        }
                        // As in the external branch, only the SkypeConnectRrc type ticks this
                        // boomerang box.
                        skypeAvNoAnswDiffCheckBox.Checked = true;
                    }
                    else if (exRule.Forward.To == DestinationType.SkypeConnectEx)
                    {
                        if(exRule.Forward.External == mobileNo)
                        {
                            mobileNoAnswDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvNoAnswDiffRadioButton.Checked = true;
                            skypeAvNoAnswDiffTextBox.Text = exRule.Forward.External;
                        }
                    }
                }
                // Busy for all or external calls, using the same destination order; here an
                // outside number selects the give-busy radio.
                if (exRule.Conditions.Condition.Type == RuleConditionType.Busy && exRule.Conditions.Hours.Type == RuleHoursType.NonOfficeHours && (exRule.Conditions.CallType.Type == RuleCallTypeType.All || exRule.Conditions.CallType.Type == RuleCallTypeType.External))
                {
                    if (exRule.Forward.To == DestinationType.VoiceMail && exRule.Forward.Internal == ext)
                    {
                        voiceMailPhoneBsyRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(exRule))
                    {
                        extensionPhoneBsyRadioButton.Checked = true;
                        // A null result from GetSelItem leaves the busy combo on its first entry.
                        object toSelect = GetSelItem(exRule.Forward.Internal, exRule.Forward.To, extensionsPhoneBsyComboBox);
                        if (toSelect != null)
                        {
                            extensionsPhoneBsyComboBox.SelectedItem = toSelect;
                        }
                    }
                    else if (exRule.Forward.To == DestinationType.OutSideNumber)
                    {
                        giveBusyRadioButton.Checked = true;
                    }

                    else if (exRule.Forward.To == DestinationType.SkypeConnectRrc)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvPhBsyRadioButton.Checked = true;
                            skypeAvPhBsyTextBox.Text = exRule.Forward.External;
                        }
                        skypeAvPhBsyCheckBox.Checked = true;
                    }
                    else if (exRule.Forward.To == DestinationType.SkypeConnectEx)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyAvRadioButton.Checked = true;
                        }
                        else 
                        {
                            skypeAvPhBsyRadioButton.Checked = true;
                            skypeAvPhBsyTextBox.Text = exRule.Forward.External;
                        }
                    }
                }
                // Busy for internal calls: ticks the busy different-behaviour box, then maps the
                // destination onto the internal busy controls.
                if (exRule.Conditions.Condition.Type == RuleConditionType.Busy && exRule.Conditions.CallType.Type == RuleCallTypeType.Internal && exRule.Conditions.Hours.Type == RuleHoursType.NonOfficeHours)
                {
                    phBsyDiffBehavCheckBox.Checked = true;
                    if (exRule.Forward.To == DestinationType.VoiceMail && exRule.Forward.Internal == ext)
                    {
                        vmPhBsyDiffBehRadioButton.Checked = true;
                    }
                    else if (IsInternalDest(exRule))
                    {
                        extPhBusyDiffBehRadioButton.Checked = true;
                        object toSelect = GetSelItem(exRule.Forward.Internal, exRule.Forward.To, extPhBsyDiffBehComboBox);
                        if (toSelect != null)
                        {
                            extPhBsyDiffBehComboBox.SelectedItem = toSelect;
                        }
                    }
                    else if (exRule.Forward.To == DestinationType.OutSideNumber)
                    {
                        disconnectPhBsyRadioButton.Checked = true;
                    }
                    
                    else if (exRule.Forward.To == DestinationType.SkypeConnectRrc)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyDiffBehAvRadioButton.Checked = true;
                        }
                        else
                        {
                            skypeAvPhBsyDiffRadioButton.Checked = true;
                            skypeAvPhBsyDiffTextBox.Text = exRule.Forward.External;
                        }
                        // The boomerang box is ticked only for the SkypeConnectRrc type; the
                        // SkypeConnectEx branch below leaves it unchanged.
                        skypeAvPhBsyDiffCheckBox.Checked = true;
                    }
                    else if (exRule.Forward.To == DestinationType.SkypeConnectEx)
                    {
                        if (exRule.Forward.External == mobileNo)
                        {
                            mobilePhBsyDiffBehAvRadioButton.Checked = true;
                        }
                        else  
                        {
                            skypeAvPhBsyDiffRadioButton.Checked = true;
                            skypeAvPhBsyDiffTextBox.Text = exRule.Forward.External;
                        }
                    }
                }
            }  
        }
    }
}
