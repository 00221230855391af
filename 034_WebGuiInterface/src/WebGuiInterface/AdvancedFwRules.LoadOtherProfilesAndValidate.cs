/*
 * Fills the forwarding-rule controls from an extension's Out of office, Custom 1 and Custom 2
 * profiles, and validates and saves what the user set on the tabs. Each Load method first calls a
 * group of CheckedChanged handlers with null arguments and loads a ring-mobile checkbox from a DN
 * property. It then fetches a named profile with GetFwProfile and walks its ForwardingRules,
 * turning each matching rule's condition and destination into checked radio buttons, text boxes
 * and combo selections. GetSelItem and LoadCheckBoxStateFromDnProp are the helpers those loaders
 * share. ValidateRules and SaveData both return at once unless _loaded is set; ValidateRules stops
 * at the first failing check and switches advFwRulesTabControl to that tab, while SaveData writes
 * every profile in a fixed order and then passes the Exceptions tab to _excRules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface {
    public partial class AdvancedFwRules : BaseControl {


        /// <summary>
        /// Maps the Out of office profile onto its tab for extension ext. mobileNo decides whether
        /// an external or SIP destination is shown as the mobile option or as typed text. Loading
        /// only sets controls to checked or fills in text; nothing here unchecks a box, so for any
        /// rule that is absent the controls keep whatever state they already had.
        /// </summary>
        private void LoadOutOfficeProfile(Extension ext, string mobileNo) {
            // The four handlers are invoked directly with null sender and event args before any
            // rule is read, so none of them may use either argument.
            skypeOutOffIntRadioButton_CheckedChanged(null, null);
            skypeOutOffExtRadioButton_CheckedChanged(null, null);
            mobileOutOffIntRadioButton_CheckedChanged(null, null);
            mobileOutOffExtRadioButton_CheckedChanged(null, null);

            // The ring-mobile checkbox is read from the RingMobileOutOff DN property only when
            // DisableInFreeVersion returns false.
            if (!DisableInFreeVersion(ringMobileOutOffGroupBox, ringMobileOutOffCheckBox)) {
                LoadCheckBoxStateFromDnProp(ringMobileOutOffCheckBox, ParameterDefinitions.RingMobileOutOff.Name, ext);
            }

            // With no profile of this name the method returns here, after the handler calls and
            // the ring-mobile load but before any rule touches the radio buttons.
            FwdProfile outOfOffice = GetFwProfile("Out of office");
            if (outOfOffice == null) {
                return;
            }

            // These flags make the first qualifying rule for each call type win. Once a flag is
            // set, later Always rules for that call type are skipped, so their destinations never
            // overwrite the tab.
            bool intRuleFound = false;
            bool extRuleFound = false;

            foreach (ExtensionRule rule in outOfOffice.ForwardingRules) {

                #region Out of office: Internal calls
                // Only Always rules whose call type is exactly Internal enter this block; an
                // InternalAndExternal rule matches neither this region nor the External one below.
                if (!intRuleFound && (rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.Internal)) {
                    // A rule whose hours type is none of these four leaves intRuleFound false, so
                    // a later rule in the list can still fill the internal controls.
                    if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.On)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                        ) {
                        // The flag is set before the destination is examined, so a qualifying rule
                        // whose destination matches no branch below still blocks every later
                        // internal rule.
                        intRuleFound = true;

                        // Every accepted hours type except On ticks the don't-forward box. A rule
                        // with Hours Schedule checks dontFwrOutOffIntCheckBox, while Hours On
                        // leaves it as it was.
                        if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                            ) {
                            dontFwrOutOffIntCheckBox.Checked = true;
                        }

                        // Voicemail is shown as the voicemail option only when the target is ext
                        // itself. A voicemail rule that points at another DN falls through to
                        // IsInternalDest and may be shown as an extension choice.
                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailOutOffIntRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsOutOffIntRadioButton.Checked = true;
                            // When GetSelItem finds no combo item for this DN and destination
                            // type, the combo keeps its current selection even though the
                            // extensions radio button is checked.
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsOutComboBox);
                            if (selItemFromCombo != null) {
                                extensionsOutComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            // Comparing the external target with mobileNo separates the mobile
                            // option from the free-text option. With mobileNo "1234" and a rule
                            // forwarding to "1234", the mobile radio is checked and
                            // skypeOutOffTextBox is left unchanged; with a rule forwarding to
                            // "5678", the text box receives "5678".
                            if (rule.Forward.External == mobileNo) {
                                mobileOutOffIntRadioButton.Checked = true;
                            } else {
                                skypeOutOffIntRadioButton.Checked = true;
                                skypeOutOffTextBox.Text = rule.Forward.External;
                            }
                            // Only SIP destinations tick the boomerang box; an ExternalNumber rule
                            // below makes the same radio choice without it.
                            boomerangOutOffIntCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobileOutOffIntRadioButton.Checked = true;
                            } else {
                                skypeOutOffIntRadioButton.Checked = true;
                                skypeOutOffTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                #endregion

                #region Out of office: External calls
                // External calls use the same shape as internal ones but have their own found
                // flag, so a single rule list can fill both sides independently, and in either
                // order.
                if (!extRuleFound && (rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.External)) {
                    if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.On)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                        ) {
                        extRuleFound = true;

                        if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                            ) {
                            // For the external side, Off, Custom and Schedule hours likewise tick
                            // the don't-forward box, and On leaves it unchanged.
                            dontFwrOutOffExtCheckBox.Checked = true;
                        }

                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailOutOffExtRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsOutOffExtRadioButton.Checked = true;
                            // External extension choices are looked up in
                            // extOutOffExternalComboBox, not in the combo used for internal calls.
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extOutOffExternalComboBox);
                            if (selItemFromCombo != null) {
                                extOutOffExternalComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            if (rule.Forward.External == mobileNo) {
                                mobileOutOffExtRadioButton.Checked = true;
                            } else {
                                skypeOutOffExtRadioButton.Checked = true;
                                extOrSkypeExternalTextBox.Text = rule.Forward.External;
                            }
                            boomerangOutOffExtCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobileOutOffExtRadioButton.Checked = true;
                            } else {
                                skypeOutOffExtRadioButton.Checked = true;
                                extOrSkypeExternalTextBox.Text = rule.Forward.External;
                            }
                        } else if (rule.Forward.To == DestinationType.Deflect) {
                            deflOutOffRadioButton.Checked = true;
                            deflOutOffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// Maps the Custom 1 profile onto its tab. The no-answer timeout and busy-detect setting
        /// come from DN properties, and the rest comes from NoAnswer and PhoneBusy rules. This
        /// loader has no found flags, so every matching rule is applied in list order and a later
        /// rule overwrites an earlier one's text and radio choice.
        /// </summary>
        private void LoadCustom1Profile(Extension ext, string mobileNo) {
            // Each of these ten handlers is called with null sender and arguments before any value
            // is loaded.
            diffBehIntNoAnwCheckBox_CheckedChanged(null, null);
            diffBehavIntPhBsyCheckBox_CheckedChanged(null, null);
            skypeCNoAnswRadioButton_CheckedChanged(null, null);
            skypeCNoAnswDiffRadioButton_CheckedChanged(null, null);
            skypeCPhBsyRadioButton_CheckedChanged(null, null);
            skypeCPhBsyDiffRadioButton_CheckedChanged(null, null);
            mobileNoAnswCust1RadioButton_CheckedChanged(null, null);
            mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged(null, null);
            mobilePhBsyCust1radioButton_CheckedChanged(null, null);
            mobilePhBsyCust1DiffBehRadioButton_CheckedChanged(null, null);

            // The timeout property's Value is copied as raw text. It is checked later, by
            // ValidateTimeout in ValidateRules, not here. A missing property leaves the text box
            // as it was.
            DNProperty DNProp = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1Timeout.Name);
            if (DNProp != null) {
                timeoutNoAnswTextBox.Text = DNProp.Value;
            }

            DNProp = ext.GetPropertyByName(ParameterDefinitions.ExtCustom1BusyDetect.Name);
            if (DNProp != null) {
                // Only the exact string "1" checks the box; any other value, such as "0", unchecks
                // it, and a missing property leaves it alone.
                usePbxPhBsyCheckBox.Checked = (DNProp.Value == "1");
            }

            // As on the other tabs, the ring-mobile checkbox is loaded only when
            // DisableInFreeVersion returns false.
            if (!DisableInFreeVersion(ringMobileCust1GroupBox, ringMobileCust1CheckBox)) {
                LoadCheckBoxStateFromDnProp(ringMobileCust1CheckBox, ParameterDefinitions.RingMobileCust1.Name, ext);
            }

            FwdProfile custom1 = GetFwProfile("Custom 1");
            if (custom1 == null) {
                return;
            }

            foreach (ExtensionRule rule in custom1.ForwardingRules) {

                #region No answer: Internal and external calls
                // Only rules with Hours On count on this tab; a NoAnswer or PhoneBusy rule with
                // Off, Custom or Schedule hours is ignored by all four regions.
                if ((rule.Conditions.Condition.Type == RuleConditionType.NoAnswer) && (rule.Conditions.Hours.Type == RuleHoursType.On)) {
                    // External and InternalAndExternal rules both drive the shared no-answer
                    // controls, which leaves the Internal case for the different-behaviour region
                    // below.
                    if (rule.Conditions.CallType.Type == RuleCallTypeType.External || rule.Conditions.CallType.Type == RuleCallTypeType.InternalAndExternal) {
                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailNoAnswRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsNoAnswRadioButton.Checked = true;
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extNoAnswComboBox);
                            if (selItemFromCombo != null) {
                                extNoAnswComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.Disconnect) {
                            disconnNoAnswRadioButton.Checked = true;
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            if (rule.Forward.External == mobileNo) {
                                mobileNoAnswCust1RadioButton.Checked = true;
                            } else {
                                skypeCNoAnswRadioButton.Checked = true;
                                skypeCNoAnswTextBox.Text = rule.Forward.External;
                            }
                            // As in the other loaders, a SIP target also ticks the matching
                            // checkbox, here skypeCNoAnswCheckBox, and an ExternalNumber target
                            // does not.
                            skypeCNoAnswCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobileNoAnswCust1RadioButton.Checked = true;
                            } else {
                                skypeCNoAnswRadioButton.Checked = true;
                                skypeCNoAnswTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                #endregion

                #region No answer: Different behavior for internal calls
                // Any matching Internal NoAnswer rule ticks diffBehIntNoAnwCheckBox before its
                // destination is read, even when that destination matches no branch below.
                if ((rule.Conditions.Condition.Type == RuleConditionType.NoAnswer) && (rule.Conditions.Hours.Type == RuleHoursType.On) && (rule.Conditions.CallType.Type == RuleCallTypeType.Internal)) {
                    diffBehIntNoAnwCheckBox.Checked = true;

                    if ((rule.Forward.To == DestinationType.VoiceMail)
                        &&
                        (rule.Forward.Internal == ext)) {
                        voiceMailNoAnswDiffBehRadioButton.Checked = true;
                    } else if (IsInternalDest(rule)) {
                        extNoAnswDiffBehRadioButton.Checked = true;
                        object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extNoAnswDiffBehcomboBox);
                        if (selItemFromCombo != null) {
                            extNoAnswDiffBehcomboBox.SelectedItem = selItemFromCombo;
                        }
                    } else if (rule.Forward.To == DestinationType.Disconnect) {
                        disconnNoAnswDiffBehRadioButton.Checked = true;
                    } else if (rule.Forward.To == DestinationType.SipAddress) {
                        if (rule.Forward.External == mobileNo) {
                            mobileNoAnswDiffBehCust1IntRadioButton.Checked = true;
                        } else {
                            skypeCNoAnswDiffRadioButton.Checked = true;
                            skypeCNoAnswDiffTextBox.Text = rule.Forward.External;
                        }
                        // The SIP-only checkbox for the internal no-answer case is
                        // skypeCNoAnswDiffCheckBox, separate from the one for external calls.
                        skypeCNoAnswDiffCheckBox.Checked = true;
                    } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                        if (rule.Forward.External == mobileNo) {
                            mobileNoAnswDiffBehCust1IntRadioButton.Checked = true;
                        } else {
                            skypeCNoAnswDiffRadioButton.Checked = true;
                            skypeCNoAnswDiffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
                #endregion

                #region Phone busy: Internal and external calls
                // Phone-busy rules follow the no-answer layout, except that a Disconnect
                // destination is shown as the give-busy option.
                if ((rule.Conditions.Condition.Type == RuleConditionType.PhoneBusy) && (rule.Conditions.Hours.Type == RuleHoursType.On)) {
                    if (rule.Conditions.CallType.Type == RuleCallTypeType.External || rule.Conditions.CallType.Type == RuleCallTypeType.InternalAndExternal) {
                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailPhBsyRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsPhBsyRadioButton.Checked = true;
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extPhBsyComboBox);
                            if (selItemFromCombo != null) {
                                extPhBsyComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.Disconnect) {
                            giveBsyPhBsyRadioButton.Checked = true;
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            if (rule.Forward.External == mobileNo) {
                                mobilePhBsyCust1radioButton.Checked = true;
                            } else {
                                skypeCPhBsyRadioButton.Checked = true;
                                skypeCPhBsyTextBox.Text = rule.Forward.External;
                            }
                            skypeCPhBsyCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobilePhBsyCust1radioButton.Checked = true;
                            } else {
                                skypeCPhBsyRadioButton.Checked = true;
                                skypeCPhBsyTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                #endregion

                #region Phone busy: Different behavior for internal calls
                // The internal busy case uses vmPhBsyCust1RadioButton for ext's own voicemail and
                // its own combo, extensionsPhBsyDiffBComboBox, mirroring the no-answer
                // different-behaviour region.
                if ((rule.Conditions.Condition.Type == RuleConditionType.PhoneBusy) && (rule.Conditions.Hours.Type == RuleHoursType.On) && (rule.Conditions.CallType.Type == RuleCallTypeType.Internal)) {
                    diffBehavIntPhBsyCheckBox.Checked = true;
                    if ((rule.Forward.To == DestinationType.VoiceMail)
                        &&
                        (rule.Forward.Internal == ext)) {
                        vmPhBsyCust1RadioButton.Checked = true;
                    } else if (IsInternalDest(rule)) {
                        extPhBsyDiffBehRadioButton.Checked = true;
                        object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsPhBsyDiffBComboBox);
                        if (selItemFromCombo != null) {
                            extensionsPhBsyDiffBComboBox.SelectedItem = selItemFromCombo;
                        }
                    } else if (rule.Forward.To == DestinationType.Disconnect) {
                        disconnPhBsyDiffBehRadioButton.Checked = true;
                    } else if (rule.Forward.To == DestinationType.SipAddress) {
                        if (rule.Forward.External == mobileNo) {
                            mobilePhBsyCust1DiffBehRadioButton.Checked = true;
                        } else {
                            skypeCPhBsyDiffRadioButton.Checked = true;
                            skypeCPhBsyDiffTextBox.Text = rule.Forward.External;
                        }
                        // A SIP target here ticks skypeCPhBsyDiffCheckBox, whether it resolved to
                        // the mobile option or to the text box.
                        skypeCPhBsyDiffCheckBox.Checked = true;
                    } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                        if (rule.Forward.External == mobileNo) {
                            mobilePhBsyCust1DiffBehRadioButton.Checked = true;
                        } else {
                            skypeCPhBsyDiffRadioButton.Checked = true;
                            skypeCPhBsyDiffTextBox.Text = rule.Forward.External;
                        }
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// Maps the Custom 2 profile onto its tab with the same first-match rules as the Out of
        /// office loader. One Always rule for Internal calls and one for External calls are taken,
        /// Off, Custom and Schedule hours tick the don't-forward boxes, and Deflect is handled only
        /// for external calls.
        /// </summary>
        private void LoadCustom2Profile(Extension ext, string mobileNo) {
            extOrSkypeIntRadioButton_CheckedChanged(null, null);
            extOrSkypeExtRadioButton_CheckedChanged(null, null);
            mobileCust2IntRadioButton_CheckedChanged(null, null);
            mobileCust2ExtRadioButton_CheckedChanged(null, null);

            // The ring-mobile checkbox is read from the RingMobileCust2 property only when
            // DisableInFreeVersion returns false.
            if (!DisableInFreeVersion(ringMobileCust2GroupBox, ringMobileCust2CheckBox)) {
                LoadCheckBoxStateFromDnProp(ringMobileCust2CheckBox, ParameterDefinitions.RingMobileCust2.Name, ext);
            }

            // A missing Custom 2 profile ends loading here, leaving the rule controls in their
            // prior state.
            FwdProfile custom2 = GetFwProfile("Custom 2");
            if (custom2 == null) {
                return;
            }

            // These flags ensure that only the first qualifying Always rule for each call type
            // fills the tab.
            bool intRuleFound = false;
            bool extRuleFound = false;

            foreach (ExtensionRule rule in custom2.ForwardingRules) {

                #region Custom2: Internal calls
                if (!intRuleFound && (rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.Internal)) {
                    if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.On)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                        ) {
                        intRuleFound = true;

                        if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                            ) {
                            // The internal don't-forward box is ticked for every accepted hours
                            // type except On.
                            dontFwrdIntCheckBox.Checked = true;
                        }

                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailIntRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsIntRadioButton.Checked = true;
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsIntComboBox);
                            if (selItemFromCombo != null) {
                                extensionsIntComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            if (rule.Forward.External == mobileNo) {
                                mobileCust2IntRadioButton.Checked = true;
                            } else {
                                extOrSkypeIntRadioButton.Checked = true;
                                extOrSkypeIntTextBox.Text = rule.Forward.External;
                            }
                            // The boomerang box follows only SIP targets, matching the Out of
                            // office loader.
                            boomerangIntCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobileCust2IntRadioButton.Checked = true;
                            } else {
                                extOrSkypeIntRadioButton.Checked = true;
                                extOrSkypeIntTextBox.Text = rule.Forward.External;
                            }
                        }
                    }
                }
                #endregion

                #region Custom2: External calls
                if (!extRuleFound && (rule.Conditions.Condition.Type == RuleConditionType.Always && rule.Conditions.CallType.Type == RuleCallTypeType.External)) {
                    if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.On)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                        ||
                        (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                        ) {
                        extRuleFound = true;
                        if ((rule.Conditions.Hours.Type == RuleHoursType.Off)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Custom)
                            ||
                            (rule.Conditions.Hours.Type == RuleHoursType.Schedule)
                            ) {
                            // The external don't-forward box is ticked for every accepted hours
                            // type except On.
                            dontFwrdExtCheckBox.Checked = true;
                        }

                        if ((rule.Forward.To == DestinationType.VoiceMail)
                            &&
                            (rule.Forward.Internal == ext)) {
                            voiceMailExtRadioButton.Checked = true;
                        } else if (IsInternalDest(rule)) {
                            extensionsExtRadioButton.Checked = true;
                            object selItemFromCombo = GetSelItem(rule.Forward.Internal, rule.Forward.To, extensionsExtComboBox);
                            if (selItemFromCombo != null) {
                                extensionsExtComboBox.SelectedItem = selItemFromCombo;
                            }
                        } else if (rule.Forward.To == DestinationType.SipAddress) {
                            if (rule.Forward.External == mobileNo) {
                                mobileCust2ExtRadioButton.Checked = true;
                            } else {
                                extOrSkypeExtRadioButton.Checked = true;
                                extOrSkypeExtTextBox.Text = rule.Forward.External;
                            }
                            boomerangExtCheckBox.Checked = true;
                        } else if (rule.Forward.To == DestinationType.ExternalNumber) {
                            if (rule.Forward.External == mobileNo) {
                                mobileCust2ExtRadioButton.Checked = true;
                            } else {
                                extOrSkypeExtRadioButton.Checked = true;
                                extOrSkypeExtTextBox.Text = rule.Forward.External;
                            }
                        } else if (rule.Forward.To == DestinationType.Deflect) {
                            // The deflect target is stored in Forward.External, the same field
                            // that holds SIP and external-number targets.
                            deflCustRadioButton.Checked = true;
                            deflCustTextBox.Text = rule.Forward.External;
                        }
                    }
                }
                #endregion

            }
        }

        /// <summary>
        /// Copies a DN property onto a checkbox: "1" checks it, any other value unchecks it, and a
        /// property that ext lacks leaves the checkbox untouched. All three loaders route their
        /// ring-mobile checkbox through here.
        /// </summary>
        private void LoadCheckBoxStateFromDnProp(Gizmox.WebGUI.Forms.CheckBox checkBox, string propName, Extension ext) {
            DNProperty mobileRingOnProp = ext.GetPropertyByName(propName);
            if (mobileRingOnProp != null) {
                checkBox.Checked = (mobileRingOnProp.Value == "1");
            }
        }

        /// <summary>
        /// Finds the combo entry that stands for searchedDn as a destination of type destType. Only
        /// GenericComboItem entries whose value is a DN are considered. The first match in Items
        /// order is returned, and null is returned when none matches, which the loaders treat as
        /// keeping the current selection.
        /// </summary>
        private object GetSelItem(DN searchedDn, DestinationType destType, ComboBox combo) {
            foreach (object item in combo.Items) {
                if (item is GenericComboItem && (item as GenericComboItem).value is DN) {
                    // An item with no ExtraValue matches the DN for any destination type, and one
                    // with an ExtraValue matches only when that value, cast to DestinationType,
                    // equals destType. If one DN appears with ExtraValue VoiceMail and also with
                    // none, a VoiceMail search returns whichever entry comes first, and any other
                    // type returns the entry with none. A non-null ExtraValue must box a
                    // DestinationType, or the cast throws.
                    if (((item as GenericComboItem).ExtraValue == null && (item as GenericComboItem).value as DN == searchedDn)
                        ||
                        ((item as GenericComboItem).value as DN == searchedDn && (item as GenericComboItem).ExtraValue != null && ((DestinationType)(item as GenericComboItem).ExtraValue) == destType)
                        ) {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes all five profile tabs and the Exceptions tab for _extension. mobileNo,
        /// specificHours and hoursRange are passed through to the savers that take them. All five
        /// savers share dnPropDict, so their DN property changes collect in one dictionary. Because
        /// it is passed by ref, a dictionary created here goes back to the caller. Returns false
        /// without writing anything when the control was never loaded.
        /// </summary>
        public bool SaveData(bool applyChanges, string mobileNo, bool specificHours, List<HourRangeLocal> hoursRange, ref Dictionary<string, DNProperty> dnPropDict) {
            if (!_loaded) {
                return false;
            }

            // A new extension goes through Save before any profile data is written, so every later
            // step works on an extension that has already been saved.
            if (_newExt) {
                this._extension.Save();
            }
            // A null dictionary is replaced here, so each saver below always receives a
            // dictionary.
            if (dnPropDict == null) {
                dnPropDict = new Dictionary<string, DNProperty>();
            }

            // The savers run in this fixed order. Custom 1 takes no hours arguments, unlike Away,
            // Out of office and Custom 2.
            SaveAvailableData(_extension, mobileNo, dnPropDict);

            SaveAwayData(_extension, mobileNo, specificHours, hoursRange, dnPropDict);

            SaveOutOfficeData(_extension, mobileNo, specificHours, hoursRange, dnPropDict);

            SaveCustom1Data(_extension, mobileNo, dnPropDict);

            SaveCustom2Data(_extension, mobileNo, specificHours, hoursRange, dnPropDict);

            //Save Exceptions tab
            _excRules.SaveData(applyChanges, new Extension[] { _extension });

            // True is returned once the Exceptions save has run; applyChanges reaches only that
            // last call, not the five profile savers.
            return true;
        }


        /// <summary>
        /// Checks the tabs in a fixed order and stops at the first failure, switching
        /// advFwRulesTabControl to that failure's tab and returning false. The tab indices follow
        /// the region names: 0 Available, 1 Away, 2 Out of office, 3 Custom 1, 4 Custom 2. An
        /// unloaded control has nothing to check and passes.
        /// </summary>
        public bool ValidateRules(string mobileNo) {
            if (!_loaded) {
                return true;
            }
            // The Available no-answer timeout is checked first, so a bad value there is reported
            // before any forwarding-rule error.
            if (!ValidateTimeout(noAnswTimeout, ifHlpLabel)) {
                advFwRulesTabControl.SelectedIndex = 0;
                return false;
            }
            #region Available
            // Each ValidateFwRule call pairs an option with the text box it fills and with the tab
            // index that is selected when the call fails.
            if (!ValidateFwRule(skypeAvNoAnswRadioButton, skypeAvNoAnswTextBox, 0)) {
                advFwRulesTabControl.SelectedIndex = 0;
                return false;
            }
            if (!ValidateFwRule(skypeAvNoAnswDiffRadioButton, skypeAvNoAnswDiffTextBox, 0)) {
                advFwRulesTabControl.SelectedIndex = 0;
                return false;
            }
            if (!ValidateFwRule(skypeAvPhBsyRadioButton, skypeAvPhBsyTextBox, 0)) {
                advFwRulesTabControl.SelectedIndex = 0;
                return false;
            }
            if (!ValidateFwRule(skypeAvPhBsyDiffRadioButton, skypeAvPhBsyDiffTextBox, 0)) {
                advFwRulesTabControl.SelectedIndex = 0;
                return false;
            }
            #endregion

            #region Custom 1
            // Custom 1 is checked before Away and Out of office, so the check order is not tab
            // order. If Away and Custom 1 both have a failing entry, tab 3 is shown, not tab 1.
            if (!ValidateFwRule(skypeCNoAnswRadioButton, skypeCNoAnswTextBox, 3)) {
                advFwRulesTabControl.SelectedIndex = 3;
                return false;
            }
            if (!ValidateFwRule(skypeCNoAnswDiffRadioButton, skypeCNoAnswDiffTextBox, 3)) {
                advFwRulesTabControl.SelectedIndex = 3;
                return false;
            }
            if (!ValidateFwRule(skypeCPhBsyRadioButton, skypeCPhBsyTextBox, 3)) {
                advFwRulesTabControl.SelectedIndex = 3;
                return false;
            }
            if (!ValidateFwRule(skypeCPhBsyDiffRadioButton, skypeCPhBsyDiffTextBox, 3)) {
                advFwRulesTabControl.SelectedIndex = 3;
                return false;
            }
            #endregion

            #region Away
            if (!ValidateFwRule(extSkypeAwayIntRadioButton, extOrSkypeAwayIntTextBox, 1)) {
                advFwRulesTabControl.SelectedIndex = 1;
                return false;
            }
            if (!ValidateFwRule(skypeAwayExtRadioButton, extOrSkypeAwayExtTextBox, 1)) {
                advFwRulesTabControl.SelectedIndex = 1;
                return false;
            }
            // Deflect text boxes are validated on the Away, Out of office and Custom 2 tabs only;
            // Custom 1 has no deflect check.
            if (!ValidateFwRule(deflectAwayRadioButton, deflAwayTextBox, 1)) {
                advFwRulesTabControl.SelectedIndex = 1;
                return false;
            }
            #endregion

            #region Out of office
            if (!ValidateFwRule(skypeOutOffIntRadioButton, skypeOutOffTextBox, 2)) {
                advFwRulesTabControl.SelectedIndex = 2;
                return false;
            }
            if (!ValidateFwRule(skypeOutOffExtRadioButton, extOrSkypeExternalTextBox, 2)) {
                advFwRulesTabControl.SelectedIndex = 2;
                return false;
            }
            if (!ValidateFwRule(deflOutOffRadioButton, deflOutOffTextBox, 2)) {
                advFwRulesTabControl.SelectedIndex = 2;
                return false;
            }
            #endregion

            // The Custom 1 timeout check runs only after Away and Out of office, even though the
            // Custom 1 rule checks ran earlier. An invalid Out of office entry is therefore
            // reported before a bad Custom 1 timeout.
            if (!ValidateTimeout(timeoutNoAnswTextBox, timeoutLabel)) {
                advFwRulesTabControl.SelectedIndex = 3;
                return false;
            }

            #region Custom 2
            // The Custom 2 checks cover its internal and external text targets and its deflect
            // target, all reported on tab 4.
            if (!ValidateFwRule(extOrSkypeIntRadioButton, extOrSkypeIntTextBox, 4)) {
                advFwRulesTabControl.SelectedIndex = 4;
                return false;
            }
            if (!ValidateFwRule(extOrSkypeExtRadioButton, extOrSkypeExtTextBox, 4)) {
                advFwRulesTabControl.SelectedIndex = 4;
                return false;
            }
            if (!ValidateFwRule(deflCustRadioButton, deflCustTextBox, 4)) {
                advFwRulesTabControl.SelectedIndex = 4;
                return false;
            }
            #endregion

            #region MobileRadioButtons
            // The mobile options are validated only when mobileNo equals string.Empty. A null
            // mobileNo compares unequal, so all of these checks are skipped for it, as they are
            // for any non-empty number.
            if (mobileNo == string.Empty) {
                //Available
                if (!ValidateMobileRule(mobileNoAnswAvRadioButton, 0)) {
                    advFwRulesTabControl.SelectedIndex = 0;
                    return false;
                }
                if (!ValidateMobileRule(mobileNoAnswDiffBehAvRadioButton, 0)) {
                    advFwRulesTabControl.SelectedIndex = 0;
                    return false;
                }
                if (!ValidateMobileRule(mobilePhBsyAvRadioButton, 0)) {
                    advFwRulesTabControl.SelectedIndex = 0;
                    return false;
                }
                if (!ValidateMobileRule(mobilePhBsyDiffBehAvRadioButton, 0)) {
                    advFwRulesTabControl.SelectedIndex = 0;
                    return false;
                }
                //Away
                if (!ValidateMobileRule(mobileAwayInternalRadioButton, 1)) {
                    advFwRulesTabControl.SelectedIndex = 1;
                    return false;
                }
                if (!ValidateMobileRule(mobileAwayExternalRadioButton, 1)) {
                    advFwRulesTabControl.SelectedIndex = 1;
                    return false;
                }
                //Out of office
                if (!ValidateMobileRule(mobileOutOffIntRadioButton, 2)) {
                    advFwRulesTabControl.SelectedIndex = 2;
                    return false;
                }
                if (!ValidateMobileRule(mobileOutOffExtRadioButton, 2)) {
                    advFwRulesTabControl.SelectedIndex = 2;
                    return false;
                }
                //Custom 1
                if (!ValidateMobileRule(mobileNoAnswCust1RadioButton, 3)) {
                    advFwRulesTabControl.SelectedIndex = 3;
                    return false;
                }
                if (!ValidateMobileRule(mobileNoAnswDiffBehCust1IntRadioButton, 3)) {
                    advFwRulesTabControl.SelectedIndex = 3;
                    return false;
                }
                if (!ValidateMobileRule(mobilePhBsyCust1radioButton, 3)) {
                    advFwRulesTabControl.SelectedIndex = 3;
                    return false;
                }
                if (!ValidateMobileRule(mobilePhBsyCust1DiffBehRadioButton, 3)) {
                    advFwRulesTabControl.SelectedIndex = 3;
                    return false;
                }
                //Custom 2
                if (!ValidateMobileRule(mobileCust2IntRadioButton, 4)) {
                    advFwRulesTabControl.SelectedIndex = 4;
                    return false;
                }
                if (!ValidateMobileRule(mobileCust2ExtRadioButton, 4)) {
                    advFwRulesTabControl.SelectedIndex = 4;
                    return false;
                }
            }
            #endregion

            // Reaching here means every check passed, with the mobile checks run only when
            // mobileNo is empty.
            return true;
        }

        /// <summary>
        /// Returns the combo's current SelectedItem, which is null when nothing is selected.
        /// </summary>
        private object GetSelectedItem(ComboBox comboItem) {

            return comboItem.SelectedItem;


        }
    }
}
