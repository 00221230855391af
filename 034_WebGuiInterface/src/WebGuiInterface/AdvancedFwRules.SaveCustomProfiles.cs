/*
 * Turns the form's forwarding choices into rule lists for an extension's "Custom 1" and "Custom 2"
 * forwarding profiles and saves them, along with helpers that look up rules, write properties and
 * check input. For each rule, GetRuleFromProfile first searches the rules already held by named
 * dummy profiles. If nothing matches, the next unused rule of the matching "CustomDummy" profile
 * is rewritten through UpdateExtRule, and a fresh rule is created only once those run out. Created
 * rules are tracked by index through AddIndToDict, so that after SaveDummyProfile stores them in
 * the dummy profile, the main rule list takes the saved instances in their place. The dummy
 * profiles are loaded lazily into _cust1DummyProf and _cust2DummyProf and are shared by the save
 * methods and the lookup, while extension settings are written as DN properties by WriteProperty
 * into the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    public partial class AdvancedFwRules : WebGuiInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Builds the Custom 1 rule list in a fixed order: no answer, optionally no answer for
        /// internal calls, busy, not registered, then optionally internal busy and not registered.
        /// So the list holds three to six rules. When a "different behaviour" box is checked, the
        /// general rule uses IntExtExclusive and the extra rule uses Ext; otherwise the general
        /// rule uses IntExt. ind counts the Custom1Dummy rules already reused and is shared by
        /// every section.
        /// </summary>
        private FwdProfile SaveCustom1Data(Extension ext, string mobileNo, Dictionary<string, DNProperty> dnPropDict)
        {
            PhoneSystem system = PhoneSystem.Root;
            object callDestination = null;
            DestinationType destType = DestinationType.None;
            ExtensionRule rule = null;
            List<ExtensionRule> ruleList = new List<ExtensionRule>();
            List<ExtensionRule> dummyRuleList = new List<ExtensionRule>();
            // Stays null until a rule is created rather than found or reused. It then maps each
            // created rule's index in dummyRuleList to its index in ruleList.
            Dictionary<int, int> indexRuleDict = null;
            
            //to set call No answer timeout setting
            dnPropDict[ParameterDefinitions.ExtCustom1Timeout.Name] = WriteProperty(ParameterDefinitions.ExtCustom1Timeout, timeoutNoAnswTextBox.Text.Trim());

            //to set pbx check busy setting
            dnPropDict[ParameterDefinitions.ExtCustom1BusyDetect.Name] = WriteProperty(ParameterDefinitions.ExtCustom1BusyDetect, usePbxPhBsyCheckBox.Checked ? "1" : "0");

            //To ring mobile
            dnPropDict[ParameterDefinitions.RingMobileCust1.Name] = WriteProperty(ParameterDefinitions.RingMobileCust1, ringMobileCust1CheckBox.Checked ? "1" : "0");

            //No Answer
            int ind = 0;
            // The first checked button in this chain decides. If none is checked, callDestination
            // stays null and destType stays None; the disconnect choice sets only destType.
            if (voiceMailNoAnswRadioButton.Checked)
            {
                callDestination = ext;
                destType = DestinationType.Voicemail;
            }
            else if (mobileNoAnswCust1RadioButton.Checked)
            {
                callDestination = mobileNo;
                // The mobile number is forwarded as a Skype number when the Skype box is checked,
                // otherwise as a plain phone number. The Skype text box branch uses the same
                // pairing.
                destType = (skypeCNoAnswCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (extensionsNoAnswRadioButton.Checked)
            {
                // The combo selection is read through Invoke so the control is accessed on its
                // owning thread. A selection that is not a GenericComboItem gives null and the
                // destination is left unchanged.
                GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extNoAnswComboBox) as GenericComboItem;
                if (comboItem != null)
                {
                    // The item's value becomes the destination, and GetDestType derives the
                    // destination type from the same item.
                    callDestination = comboItem.value;
                    destType = GetDestType(comboItem);
                }
            }
            else if (skypeCNoAnswRadioButton.Checked)
            {
                callDestination = skypeCNoAnswTextBox.Text.Trim();
                destType = (skypeCNoAnswCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (disconnNoAnswRadioButton.Checked)
            {
                destType = DestinationType.None;
            }

            //try to find rule in profiles
            rule = GetRuleFromProfile(RuleConditionType.NoAnswer, RuleHoursType.EveryTime, (diffBehIntNoAnwCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, "AvailableDummy");

            //create new rule
            if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
            {
                // Reuses the next rule of the Custom 1 dummy profile while one is left, rewriting
                // its conditions and destination. A rule is created only once every dummy rule has
                // been reused. Example: with two dummy rules and no lookup matches, no answer
                // takes slot 0, busy takes slot 1 and not registered is created.
                rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.NoAnswer, RuleHoursType.EveryTime, (diffBehIntNoAnwCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
            }
            else if (rule == null)
            {
                // The created rule is recorded under its dummyRuleList index, mapped to
                // ruleList.Count. That is the position the Add just below gives it, and
                // SaveDummyProfile later uses the pair to swap in the saved instance.
                rule = CreateForwardRule(ext, RuleConditionType.NoAnswer, RuleHoursType.EveryTime, (diffBehIntNoAnwCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
                AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
            }

            // Each section appends exactly one rule, whether it was found, reused or created, so
            // positions in ruleList follow the section order.
            ruleList.Add(rule);

            //Different behavior as No Answer when internal call
            if (diffBehIntNoAnwCheckBox.Checked)
            {
                // The internal-call variant picks its destination from its own set of controls.
                // Any branch that sets nothing keeps the destination left by the general no-answer
                // section.
                if (voiceMailNoAnswDiffBehRadioButton.Checked)
                {
                    callDestination = ext;
                    destType = DestinationType.Voicemail;
                }
                else if (mobileNoAnswDiffBehCust1IntRadioButton.Checked)
                {
                    callDestination = mobileNo;
                    destType = (skypeCNoAnswDiffCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
                }
                else if (extNoAnswDiffBehRadioButton.Checked)
                {
                    GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extNoAnswDiffBehcomboBox) as GenericComboItem;
                    if (comboItem != null)
                    {
                        callDestination = comboItem.value;
                        destType = GetDestType(comboItem);
                    }
                }
                else if (skypeCNoAnswDiffRadioButton.Checked)
                {
                    callDestination = skypeCNoAnswDiffTextBox.Text.Trim();
                    destType = (skypeCNoAnswDiffCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
                }
                else if (disconnNoAnswDiffBehRadioButton.Checked)
                {
                    destType = DestinationType.None;
                }

                //try to find rule in profiles
                rule = GetRuleFromProfile(RuleConditionType.NoAnswer, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, "AvailableDummy");

                //create new rule
                if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
                {
                    rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.NoAnswer, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                }
                else if (rule == null)
                {
                    rule = CreateForwardRule(ext, RuleConditionType.NoAnswer, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                    AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
                }

                ruleList.Add(rule);
            }

            //Phone Busy
            if (voiceMailPhBsyRadioButton.Checked)
            {
                // Same choice as for no answer, read from the busy controls; giving busy sets only
                // destType to None.
                callDestination = ext;
                destType = DestinationType.Voicemail;
            }
            else if (mobilePhBsyCust1radioButton.Checked)
            {
                callDestination = mobileNo;
                destType = (skypeCPhBsyCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (extensionsPhBsyRadioButton.Checked)
            {
                GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extPhBsyComboBox) as GenericComboItem;
                if (comboItem != null)
                {
                    callDestination = comboItem.value;
                    destType = GetDestType(comboItem);
                }
            }
            else if (skypeCPhBsyRadioButton.Checked)
            {
                callDestination = skypeCPhBsyTextBox.Text.Trim();
                destType = (skypeCPhBsyCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (giveBsyPhBsyRadioButton.Checked)
            {
                destType = DestinationType.None;
            }

            //try to find rule in profiles
            rule = GetRuleFromProfile(RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, "AvailableDummy");

            //create new rule
            if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
            {
                rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
            }
            else if (rule == null)
            {
                rule = CreateForwardRule(ext, RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
                AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
            }

            ruleList.Add(rule);

            //Not available

            //try to find rule in profiles
            rule = GetRuleFromProfile(RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, "AvailableDummy");

            //create new rule
            if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
            {
                // The not registered rule uses the busy destination, destination type and call
                // type unchanged, so in this method it forwards to the same place as the busy
                // rule.
                rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
            }
            else if (rule == null)
            {
                rule = CreateForwardRule(ext, RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, (diffBehavIntPhBsyCheckBox.Checked) ? RuleCallTypeType.IntExtExclusive : RuleCallTypeType.IntExt, callDestination, destType, system);
                dummyRuleList.Add(rule);
                AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
            }

            ruleList.Add(rule);

            if (diffBehavIntPhBsyCheckBox.Checked)
            {
                // The internal busy choice is applied to two rules with call type Ext: one
                // PhoneBusy and one PhoneNotRegistered.
                if (vmPhBsyCust1RadioButton.Checked)
                {
                    callDestination = ext;
                    destType = DestinationType.Voicemail;
                }
                else if (mobilePhBsyCust1DiffBehRadioButton.Checked)
                {
                    callDestination = mobileNo;
                    destType = (skypeCPhBsyDiffCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
                }
                else if (extPhBsyDiffBehRadioButton.Checked)
                {
                    GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extensionsPhBsyDiffBComboBox) as GenericComboItem;
                    if (comboItem != null)
                    {
                        callDestination = comboItem.value;
                        destType = GetDestType(comboItem);
                    }
                }
                else if (skypeCPhBsyDiffRadioButton.Checked)
                {
                    callDestination = skypeCPhBsyDiffTextBox.Text.Trim();
                    destType = (skypeCPhBsyDiffCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
                }
                else if (disconnPhBsyDiffBehRadioButton.Checked)
                {
                    destType = DestinationType.None;
                }

                //try to find rule in profiles
                rule = GetRuleFromProfile(RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, "AvailableDummy");

                //create new rule
                if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
                {
                    rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                }
                else if (rule == null)
                {
                    rule = CreateForwardRule(ext, RuleConditionType.PhoneBusy, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                    AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
                }

                ruleList.Add(rule);

                //try to find rule in profiles
                rule = GetRuleFromProfile(RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, "AvailableDummy");

                //create new rule
                if (rule == null && Custom1Dummy.ForwardingRules.Length > ind)
                {
                    rule = UpdateExtRule(Custom1Dummy.ForwardingRules[ind++], RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                }
                else if (rule == null)
                {
                    rule = CreateForwardRule(ext, RuleConditionType.PhoneNotRegistered, RuleHoursType.EveryTime, RuleCallTypeType.Ext, callDestination, destType, system);
                    dummyRuleList.Add(rule);
                    AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
                }

                ruleList.Add(rule);
            }

            FwdProfile fwProfile = null;
            // For an existing extension, the current Custom 1 profile is looked up by name. A new
            // extension, or one without that profile, gets a freshly created profile, and its
            // rules are replaced wholesale by ruleList below.
            if (!_newExt) fwProfile = GetFwProfile("Custom 1");
            if (_newExt || fwProfile == null) fwProfile = ext.CreateFwdProfile("Custom 1");


            // dummyRuleList can exceed the dummy profile's rule count only when at least one rule
            // was created, because reuse stops once ind reaches that count. If every rule came
            // from the lookup, Custom1Dummy was never read and the field may still be null; the &&
            // then skips the save without loading the profile.
            if (_cust1DummyProf != null && dummyRuleList.Count > Custom1Dummy.ForwardingRules.Length)
            {
                SaveDummyProfile(_cust1DummyProf, dummyRuleList, ruleList, indexRuleDict);
            }

            // ToArray takes a snapshot, so it has to come after SaveDummyProfile, which may
            // replace entries of ruleList.
            fwProfile.ForwardingRules = ruleList.ToArray();
            fwProfile.Save();

            return fwProfile;
        }

        /// <summary>
        /// Loads the "CustomDummy 1" profile from _extension on first use and keeps it in
        /// _cust1DummyProf, creating one if the extension has none. It reads _extension, not the
        /// ext passed to the save methods.
        /// </summary>
        private FwdProfile Custom1Dummy
        {
            get
            {
                if (_cust1DummyProf == null)
                {
                    _cust1DummyProf = GetFwProfile("CustomDummy 1");
                    if (_cust1DummyProf == null)
                    {
                        _cust1DummyProf = _extension.CreateFwdProfile("CustomDummy 1");
                    }
                }
                return _cust1DummyProf;
            }
        }

        /// <summary>
        /// Builds the Custom 2 rule list from two sections: one Active rule with call type Ext and
        /// one with IntExtExclusive. When its dontFwrd box is checked, each section is followed by
        /// an EveryTime rule of the same call type that sends calls to the extension's voicemail,
        /// so the list holds two to four rules. The rule hours depend on specificHours and
        /// hoursRange.
        /// </summary>
        private FwdProfile SaveCustom2Data(Extension ext, string mobileNo, bool specificHours, List<HourRangeLocal> hoursRange, Dictionary<string, DNProperty> dnPropDict)
        {
            PhoneSystem system = PhoneSystem.Root;
            object callDest = null;
            DestinationType destType = DestinationType.None;
            List<ExtensionRule> ruleList = new List<ExtensionRule>();
            List<ExtensionRule> dummyRuleList = new List<ExtensionRule>();
            Dictionary<int, int> indexRuleDict = null;
            ExtensionRule rule = null;

            //Ring mobile modifications

            dnPropDict[ParameterDefinitions.RingMobileCust2.Name] = WriteProperty(ParameterDefinitions.RingMobileCust2, ringMobileCust2CheckBox.Checked ? "1" : "0");

            RuleHoursType hourType;
            //dont forward modifications
            int ind = 0;
            // If no button is checked, callDest stays null and destType stays None.
            if (voiceMailIntRadioButton.Checked)
            {
                callDest = ext;
                destType = DestinationType.Voicemail;
            }
            else if (mobileCust2IntRadioButton.Checked)
            {
                callDest = mobileNo;
                destType = (boomerangIntCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (extensionsIntRadioButton.Checked)
            {
                GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extensionsIntComboBox) as GenericComboItem;
                if (comboItem != null)
                {
                    callDest = comboItem.value;
                    destType = GetDestType(comboItem);
                }
            }
            else if (extOrSkypeIntRadioButton.Checked)
            {
                // Text.ToString keeps the text untrimmed, unlike the Custom 1 text boxes, which
                // are trimmed.
                callDest = extOrSkypeIntTextBox.Text.ToString();
                destType = (boomerangIntCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }

            hourType = RuleHoursType.EveryTime;
            // hourType stays EveryTime unless dontFwrdIntCheckBox is checked. With specificHours,
            // a null last entry in hoursRange selects NotInTheseHours and any other last entry
            // selects InTheseHours; without specificHours the rule uses OutOfOffice. Example: [Mon
            // 9-17, null] gives NotInTheseHours with one range.
            if (dontFwrdIntCheckBox.Checked)
            {
                if (specificHours)
                {
                    // Requires a non-empty list; with an empty one the index is -1 and List
                    // indexing throws ArgumentOutOfRangeException.
                    hourType = (hoursRange[hoursRange.Count - 1] == null) ? RuleHoursType.NotInTheseHours : RuleHoursType.InTheseHours;
                }
                else
                {
                    hourType = RuleHoursType.OutOfOffice;
                }
            }

            // GetRuleFromProfile compares types and destinations but not hour ranges. So for
            // InTheseHours and NotInTheseHours no lookup is made, rule stays null, and a dummy
            // slot is reused or a rule created. The lookup tries the AwayDummy rules first, then
            // "Out of office Dummy".
            if (hourType == RuleHoursType.OutOfOffice || hourType == RuleHoursType.EveryTime)
            {
                rule = GetRuleFromProfile(RuleConditionType.Active, hourType, RuleCallTypeType.Ext, callDest, destType, "AwayDummy", "Out of office Dummy");
            }

            //create new rule
            if (rule == null && Custom2Dummy.ForwardingRules.Length > ind)
            {
                rule = UpdateExtRule(Custom2Dummy.ForwardingRules[ind++], RuleConditionType.Active, hourType, RuleCallTypeType.Ext, callDest, destType, system);
                dummyRuleList.Add(rule);
            }
            else if (rule == null)
            {
                rule = CreateForwardRule(ext, RuleConditionType.Active, hourType, RuleCallTypeType.Ext, callDest, destType, system);
                dummyRuleList.Add(rule);
                AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
            }

            // Checks the hours type held by the rule itself. For these two types its ranges are
            // rebuilt from hoursRange, and GetHoursRange leaves out the null entries.
            if (rule.Conditions.Hours.Type == RuleHoursType.InTheseHours ||
                    rule.Conditions.Hours.Type == RuleHoursType.NotInTheseHours)
            {
                rule.HoursRanges = GetHoursRange(hoursRange, rule);
            }

            ruleList.Add(rule);

            if (dontFwrdIntCheckBox.Checked)
            {
                // The follow-up rule is always EveryTime to voicemail. It is looked up with ext as
                // the value, so GetRuleFromProfile compares Forward.Internal against the
                // extension.
                rule = GetRuleFromProfile(RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.Ext, ext, DestinationType.Voicemail, "AwayDummy", "Out of office Dummy");

                //create new rule
                if (rule == null && Custom2Dummy.ForwardingRules.Length > ind)
                {
                    rule = UpdateExtRule(Custom2Dummy.ForwardingRules[ind++], RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.Ext, ext, DestinationType.Voicemail, system);
                    dummyRuleList.Add(rule);
                }
                else if (rule == null)
                {
                    rule = CreateForwardRule(ext, RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.Ext, ext, DestinationType.Voicemail, system);
                    dummyRuleList.Add(rule);
                    AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
                }

                ruleList.Add(rule);
            }

            //dont ring extension modifications
            rule = null;
            // rule was reset just above because the lookup below runs only for OutOfOffice and
            // EveryTime. Without the reset, the previous section's rule would pass as found and be
            // added to ruleList a second time.
            if (voiceMailExtRadioButton.Checked)
            {
                callDest = ext;
                destType = DestinationType.Voicemail;
            }
            else if (mobileCust2ExtRadioButton.Checked)
            {
                callDest = mobileNo;
                destType = (boomerangExtCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (extensionsExtRadioButton.Checked)
            {
                GenericComboItem comboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extensionsExtComboBox) as GenericComboItem;
                if (comboItem != null)
                {
                    callDest = comboItem.value;
                    destType = GetDestType(comboItem);
                }
            }
            else if (extOrSkypeExtRadioButton.Checked)
            {
                callDest = extOrSkypeExtTextBox.Text.ToString();
                destType = (boomerangExtCheckBox.Checked) ? DestinationType.SkypeNumber : DestinationType.PhoneNumber;
            }
            else if (deflCustRadioButton.Checked)
            {
                // An ExtCustom destination carries the raw text as an external value, which
                // GetRuleFromProfile compares with Forward.External.
                callDest = deflCustTextBox.Text.ToString();
                destType = DestinationType.ExtCustom;
            }

            hourType = RuleHoursType.EveryTime;
            // Same hour-type choice as in the first section, driven by dontFwrdExtCheckBox.
            if (dontFwrdExtCheckBox.Checked)
            {
                if (specificHours)
                {
                    hourType = (hoursRange[hoursRange.Count - 1] == null) ? RuleHoursType.NotInTheseHours : RuleHoursType.InTheseHours;
                }
                else
                {
                    hourType = RuleHoursType.OutOfOffice;
                }
            }

            if (hourType == RuleHoursType.OutOfOffice || hourType == RuleHoursType.EveryTime)
            {
                rule = GetRuleFromProfile(RuleConditionType.Active, hourType, RuleCallTypeType.IntExtExclusive, callDest, destType, "AwayDummy", "Out of office Dummy");
            }

            //create new rule
            if (rule == null && Custom2Dummy.ForwardingRules.Length > ind)
            {
                rule = UpdateExtRule(Custom2Dummy.ForwardingRules[ind++], RuleConditionType.Active, hourType, RuleCallTypeType.IntExtExclusive, callDest, destType, system);
                dummyRuleList.Add(rule);
            }
            else if (rule == null)
            {
                rule = CreateForwardRule(ext, RuleConditionType.Active, hourType, RuleCallTypeType.IntExtExclusive, callDest, destType, system);
                dummyRuleList.Add(rule);
                AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
            }

            if (rule.Conditions.Hours.Type == RuleHoursType.InTheseHours ||
                    rule.Conditions.Hours.Type == RuleHoursType.NotInTheseHours)
            {
                rule.HoursRanges = GetHoursRange(hoursRange, rule);
            }

            ruleList.Add(rule);

            if (dontFwrdExtCheckBox.Checked)
            {
                rule = GetRuleFromProfile(RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.IntExtExclusive, ext, DestinationType.Voicemail, "AwayDummy", "Out of office Dummy");

                //create new rule
                if (rule == null && Custom2Dummy.ForwardingRules.Length > ind)
                {
                    rule = UpdateExtRule(Custom2Dummy.ForwardingRules[ind++], RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.IntExtExclusive, ext, DestinationType.Voicemail, system);
                    dummyRuleList.Add(rule);
                }
                else if (rule == null)
                {
                    rule = CreateForwardRule(ext, RuleConditionType.Active, RuleHoursType.EveryTime, RuleCallTypeType.IntExtExclusive, ext, DestinationType.Voicemail, system);
                    dummyRuleList.Add(rule);
                    AddIndToDict(ref indexRuleDict, dummyRuleList.Count - 1, ruleList.Count);
                }

                ruleList.Add(rule);
            }

            FwdProfile fwProfile = null;
            if (!_newExt) fwProfile = GetFwProfile("Custom 2");
            if (_newExt || fwProfile == null) fwProfile = ext.CreateFwdProfile("Custom 2");

            // As for Custom 1, the dummy profile is saved only when rules were created beyond its
            // existing slots.
            if (_cust2DummyProf != null && dummyRuleList.Count > Custom2Dummy.ForwardingRules.Length)
            {
                SaveDummyProfile(_cust2DummyProf, dummyRuleList, ruleList, indexRuleDict);
            }

            fwProfile.ForwardingRules = ruleList.ToArray();
            fwProfile.Save();

            return fwProfile;
        }

        /// <summary>
        /// Same lazy load as Custom1Dummy, for "CustomDummy 2" kept in _cust2DummyProf.
        /// </summary>
        private FwdProfile Custom2Dummy
        {
            get
            {
                if (_cust2DummyProf == null)
                {
                    _cust2DummyProf = GetFwProfile("CustomDummy 2");
                    if (_cust2DummyProf == null)
                    {
                        _cust2DummyProf = _extension.CreateFwdProfile("CustomDummy 2");
                    }
                }
                return _cust2DummyProf;
            }
        }

        /// <summary>
        /// Replaces the dummy profile's rules with dummyRuleList and saves it. Then, for each
        /// created rule, it puts whatever ForwardingRules returns at the rule's dummy index into
        /// ruleList at the mapped position. Example: with indexRuleDict {2→2}, ruleList[2] becomes
        /// dummyProfile.ForwardingRules[2].
        /// </summary>
        private void SaveDummyProfile(FwdProfile dummyProfile, List<ExtensionRule> dummyRuleList, List<ExtensionRule> ruleList, Dictionary<int, int> indexRuleDict)
        {
            dummyProfile.ForwardingRules = dummyRuleList.ToArray();
            dummyProfile.Save();
            // Null means no rule was created, so ruleList is left as built.
            if (indexRuleDict != null)
            {
                foreach (KeyValuePair<int, int> p in indexRuleDict)
                {
                    // Both indices are bounds-checked, so a mapping outside either list is
                    // ignored.
                    if (dummyProfile.ForwardingRules.Length > p.Key && ruleList.Count > p.Value)
                    {
                        ruleList[p.Value] = dummyProfile.ForwardingRules[p.Key];
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dictionary on first use, which is why it is passed by ref. It shifts
        /// existing values through AdjustIndDict and then maps key to value, overwriting any
        /// earlier value for that key.
        /// </summary>
        private void AddIndToDict(ref Dictionary<int, int> dict, int key, int value)
        {
            if (dict == null) dict = new Dictionary<int, int>();
            AdjustIndDict(dict, value);
            dict[key] = value;
        }

        /// <summary>
        /// Values are shifted only when some key already maps to value: then every value at or
        /// above it goes up by one, as if an entry were inserted at that position. Example: {0→1,
        /// 1→3} with value 1 becomes {0→2, 1→4}. In the save methods value is always
        /// ruleList.Count, which grows with each Add, so no shift happens there.
        /// </summary>
        private void AdjustIndDict(Dictionary<int, int> dict, int value)
        {
            if (dict == null) return;

            if (dict.ContainsValue(value))
            {
                // The keys are copied first because changing dictionary entries while enumerating
                // Keys would throw InvalidOperationException.
                List<int> keys = new List<int>(dict.Keys);
                foreach (int k in keys)
                {
                    if (dict[k] >= value)
                    {
                        dict[k] += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the named profiles in the order given. It returns the first rule whose hours
        /// type, call type, condition type and destination type all equal the arguments and whose
        /// target matches value, or null if none does.
        /// </summary>
        private ExtensionRule GetRuleFromProfile(RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType,
                                                 object value, DestinationType destType,
                                                 params string[] profileNameArr)
        {
            FwdProfile fwProfile = null;

            ExtensionRule[] ruleArr;
            foreach (string profileName in profileNameArr)
            {
                // A cached rule array in _profNameToFwRules takes precedence. Otherwise a known
                // dummy name maps to its loaded field, a name without a loaded profile falls back
                // to a lookup on the extension, and a name with no profile at all is skipped.
                if (_profNameToFwRules.ContainsKey(profileName))
                {
                    ruleArr = _profNameToFwRules[profileName];
                }
                else
                {
                    switch (profileName)
                    {
                        case "AvailableDummy": fwProfile = _avDummyProf; break;
                        case "AwayDummy": fwProfile = _awayDummyProf; break;
                        case "Out of office Dummy": fwProfile = _outOffDummyProf; break;
                        case "CustomDummy 1": fwProfile = _cust1DummyProf; break;
                        case "CustomDummy 2": fwProfile = _cust2DummyProf; break;
                    }

                    if (fwProfile == null)
                    {
                        fwProfile = GetFwProfile(profileName);
                    }

                    if (fwProfile == null)
                    {
                        continue;
                    }

                    ruleArr = fwProfile.ForwardingRules;
                }

                foreach (ExtensionRule r in ruleArr)
                {
                    if (r.Conditions.Hours.Type == hoursType &&
                        r.Conditions.CallType.Type == callType &&
                        r.Conditions.Condition.Type == ruleType &&
                        r.Forward.To == destType)
                    {
                        // && binds tighter than ||, so each bracket reads as "not that kind of
                        // destination, or the target matches". For internal and voicemail
                        // destinations, Forward.Internal must equal value as DN. For Skype, phone
                        // and ExtCustom destinations, Forward.External must equal value as a
                        // string, and a value of another type becomes null.
                        if ((!IsInternalDest(r) && r.Forward.To != DestinationType.Voicemail ||
                             r.Forward.Internal == value as DN) &&
                            (r.Forward.To != DestinationType.SkypeNumber &&
                             r.Forward.To != DestinationType.PhoneNumber &&
                             r.Forward.To != DestinationType.ExtCustom ||
                             r.Forward.External == value as string))
                        {
                            return r;
                        }
                    }
                }

                // Reset so the next name does not inherit this profile when the switch has no case
                // for it, which would bypass the GetFwProfile fallback.
                fwProfile = null;
            }

            return null;
        }

        /// <summary>
        /// Linear search of _extension.FwdProfiles that returns the first profile whose Name equals
        /// profileName exactly, case included, or null.
        /// </summary>
        private FwdProfile GetFwProfile(string profileName)
        {
            foreach (FwdProfile prof in _extension.FwdProfiles)
            {
                if (prof.Name == profileName)
                {
                    return prof;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one HoursRange per non-null entry, copying start time, end time and day of week.
        /// Null entries, including the trailing marker that selects NotInTheseHours, are skipped,
        /// so an empty or all-null list gives an empty array.
        /// </summary>
        private HoursRange[] GetHoursRange(List<HourRangeLocal> hoursRangeList, ExtensionRule extRule)
        {
            HoursRange hourRg;
            List<HoursRange> hourRgList = new List<HoursRange>();
            for (int i = 0; i < hoursRangeList.Count; i++)
            {
                if (hoursRangeList[i] != null)
                {
                    hourRg = extRule.CreateHoursRange();
                    hourRg.StartTime = hoursRangeList[i].StratTime;
                    hourRg.EndTime = hoursRangeList[i].EndTime;
                    hourRg.DayOfWeek = hoursRangeList[i].dayOfWeek;
                    hourRgList.Add(hourRg);
                }
            }
            return hourRgList.ToArray();
        }

        /// <summary>
        /// Finds the extension property by the parameter's name, or creates a Text property
        /// carrying the parameter's description. On any exception, the extension is refreshed and
        /// the write retried once with throwExc true, so a second failure is rethrown instead of
        /// recursing again.
        /// </summary>
        private DNProperty WriteProperty(ParameterObj prmObj, string value, params bool[] throwExc)
        {
            DNProperty prop = _extension.GetPropertyByName(prmObj.Name);
            try
            {
                if (prop == null)
                {
                    prop = _extension.CreateProperty();
                    prop.Name = prmObj.Name;
                    prop.Type = PropertyType.Text;
                    prop.Description = prmObj.Description;
                }
                // String != compares contents, so an unchanged value skips the save.
                if (prop.Value != value)
                {
                    prop.Value = value;
                    prop.Save();
                }
            }
            catch (Exception ex)
            {
                if (throwExc.Length > 0 && throwExc[0])
                {
                    throw ex;
                }
                _extension.Refresh();
                return WriteProperty(prmObj, value, true);
            }

            return prop;
        }

        /// <summary>
        /// Returns false when the radio button is checked but its destination box is blank after
        /// trimming. Otherwise it returns true, first clearing any earlier error mark, which is
        /// recognised by the box's red border.
        /// </summary>
        private bool ValidateFwRule(System.Windows.Forms.RadioButton button, TextBox destination, int tabPageIdex)
        {
            if (button.Checked && destination.Text.Trim() == string.Empty)
            {
                // Tries to bring the field into view by selecting tab 1 of the control six parents
                // up and tab tabPageIdex of the control three parents up. If either ancestor is
                // missing or not a TabControl, the exception is swallowed and validation carries
                // on.
                try
                {
                    (button.Parent.Parent.Parent.Parent.Parent.Parent as TabControl).SelectedIndex = 1;
                    (button.Parent.Parent.Parent as TabControl).SelectedIndex = tabPageIdex;
                }
                catch { }
                // Marks the field and the button, then shows a translated message box before
                // returning false.
                Utilities.SetError(destination, button);
                MessageBox.Show(Language.GetTranslation("Please Enter a valid External number"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (destination.BorderColor == Color.Red)
            {
                Utilities.ClearError(destination, button);
            }
            return true;
        }
    }
}
