/*
 * Builds and saves an extension's Available, Away and Out of office forwarding profiles from the
 * state of the form's radio buttons, check boxes, text boxes and combo boxes. Each save method
 * walks its groups of controls in a fixed order, turns each group into a destination object and a
 * DestinationType, and appends one or two rules per group to a list. Rule objects are taken first
 * from a companion dummy profile by a running index and created only when its rules run out. The
 * methods share the dummy-profile fields, the _newExt flag and the _profNameToFwRules cache. Each
 * method also writes ring-mobile flags into the caller's property dictionary.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using SOLLAVEX.Configuration;
namespace WebGuiInterface
{
    public partial class AdvancedFwRules
    {
        /// <summary>
        /// Produces 3 to 6 rules in a fixed order: the no-answer rule, then an optional external
        /// no-answer rule, then the BusyInternalExternal and BusyAll rules, then an optional
        /// external pair of each. For example, with both different-behaviour boxes checked and a
        /// dummy holding 2 rules, rules 1 and 2 reuse dummy rules and rules 3 to 6 are created.
        /// </summary>
        private FwdProfile SaveAvailableData(Extension ext, string mobileNo,
            Dictionary<string, DNProperty> dnPropDict)
        {
            // The root is passed to every UpdateExtRule and CreateForwardRule call below.
            PhoneSystem ps = PhoneSystem.Root;
            object obj = null;
            // These defaults apply when no button in the first group is checked: the first rule
            // then gets a null target with Disconnect.
            DestinationType type = DestinationType.Disconnect;
            ExtensionRule newRule;
            List<ExtensionRule> nonDummyRulesList = new List<ExtensionRule>();

            // Entries are only placed in the caller's dictionary as DNProperty values; nothing
            // here saves them. Check boxes are stored as "1" or "0".
            dnPropDict[ParameterDefinitions.ExtAvailableTimeout.Name] =
                WriteProperty(ParameterDefinitions.ExtAvailableTimeout, noAnswTimeout.Text.Trim());
            dnPropDict[ParameterDefinitions.ExtAvBusyDetect.Name] =
                WriteProperty(ParameterDefinitions.ExtAvBusyDetect, usePhoneCheckBox.Checked ? "1" : "0");
            dnPropDict[ParameterDefinitions.RingMobileAv.Name] =
                WriteProperty(ParameterDefinitions.RingMobileAv, ringMobileCheckBox.Checked ? "1" : "0");

            // Counts the dummy rules used so far. Each UpdateExtRule call takes the next one with
            // a postfix increment, so reuse follows the dummy's stored order.
            int dummyRuleIndex = 0;
            // After this block _avDummyProf is never null, so the ForwardingRules.Length checks
            // below can read it directly.
            _avDummyProf = GetFwProfile("AvailableDummy");
            if (_avDummyProf == null)
            {
                _avDummyProf = ext.CreateFwdProfile("AvailableDummy");
            }
            // obj and type are not reset between groups. If no button in a group is checked, or
            // the combo returns no item, the previous group's destination carries over. The
            // disconnect branches set only type and leave obj as it was.
            if (this.voiceMaillNoAnswRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (this.mobileNoAnswAvRadioButton.Checked)
            {
                obj = mobileNo;
                type = skypeAvNoAnswCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.toExtensNoAnswRadioButton.Checked)
            {
                // The selected combo entry is read through Invoke with the GetSelItemDlg delegate.
                // The as cast turns any other result into null, and a null item leaves obj and
                // type unchanged.
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extensionsNoAnswComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (this.skypeAvNoAnswRadioButton.Checked)
            {
                obj = skypeAvNoAnswTextBox.Text.Trim();
                type = skypeAvNoAnswCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.disconnectRadioButton.Checked)
            {
                type = DestinationType.Disconnect;
            }

            // Reuses the next dummy rule while the dummy still has one, otherwise creates a new
            // rule on ext. When the different-behaviour box is checked this rule gets
            // RuleCallTypeType.All, otherwise Internal.
            if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.NoAnswer,
                    RuleHoursType.UseGeneralSchedule, noAnswDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            else
            {
                newRule = CreateForwardRule(ext, RuleConditionType.NoAnswer,
                    RuleHoursType.UseGeneralSchedule, noAnswDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            nonDummyRulesList.Add(newRule);

            // When checked, a second no-answer rule with RuleCallTypeType.External follows the
            // first. Its destination comes from the different-behaviour controls.
            if (noAnswDiffBehavCheckBox.Checked)
            {
                if (this.toVMNoAnswDiffBehRadioButton.Checked)
                {
                    obj = ext;
                    type = DestinationType.VoiceMail;
                }
                else if (this.mobileNoAnswDiffBehAvRadioButton.Checked)
                {
                    obj = mobileNo;
                    type = skypeAvNoAnswDiffCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
                }
                else if (this.toExtNoAnswDiffBehRadioButton.Checked)
                {
                    GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extNoAnswDiffBehavComboBox) as GenericComboItem;
                    if (item != null)
                    {
                        obj = item.value;
                        type = GetDestType(item);
                    }
                }
                else if (this.skypeAvNoAnswDiffRadioButton.Checked)
                {
                    obj = skypeAvNoAnswDiffTextBox.Text.Trim();
                    type = skypeAvNoAnswDiffCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
                }
                else if (this.disconnNoAnswDiffBehavRadioButton.Checked)
                {
                    type = DestinationType.Disconnect;
                }

                if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.NoAnswer,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                else
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.NoAnswer,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                nonDummyRulesList.Add(newRule);
            }

            // The phone-busy destination chosen here is used by both the BusyInternalExternal rule
            // and the BusyAll rule that follow.
            if (voiceMailPhoneBsyRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (mobilePhBsyAvRadioButton.Checked)
            {
                obj = mobileNo;
                type = skypeAvPhBsyCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (extensionPhoneBsyRadioButton.Checked)
            {
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extensionsPhoneBsyComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (skypeAvPhBsyRadioButton.Checked)
            {
                obj = skypeAvPhBsyTextBox.Text.Trim();
                type = skypeAvPhBsyCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (giveBusyRadioButton.Checked)
            {
                type = DestinationType.Disconnect;
            }

            if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.BusyInternalExternal,
                    RuleHoursType.UseGeneralSchedule, phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            else
            {
                newRule = CreateForwardRule(ext, RuleConditionType.BusyInternalExternal,
                    RuleHoursType.UseGeneralSchedule, phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            nonDummyRulesList.Add(newRule);

            // Same destination and call type as the previous rule, but with condition BusyAll.
            // Both busy conditions therefore always forward to the same place.
            if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.BusyAll,
                    RuleHoursType.UseGeneralSchedule, phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            else
            {
                newRule = CreateForwardRule(ext, RuleConditionType.BusyAll,
                    RuleHoursType.UseGeneralSchedule, phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.All : RuleCallTypeType.Internal,
                    obj, type, ps);
            }
            nonDummyRulesList.Add(newRule);

            // When checked, an External pair of BusyInternalExternal and BusyAll rules is
            // appended. Both rules share the destination taken from the different-behaviour busy
            // controls.
            if (phBsyDiffBehavCheckBox.Checked)
            {
                if (vmPhBsyDiffBehRadioButton.Checked)
                {
                    obj = ext;
                    type = DestinationType.VoiceMail;
                }
                else if (mobilePhBsyDiffBehAvRadioButton.Checked)
                {
                    obj = mobileNo;
                    type = skypeAvPhBsyDiffCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
                }
                else if (extPhBusyDiffBehRadioButton.Checked)
                {
                    GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extPhBsyDiffBehComboBox) as GenericComboItem;
                    if (item != null)
                    {
                        obj = item.value;
                        type = GetDestType(item);
                    }
                }
                else if (skypeAvPhBsyDiffRadioButton.Checked)
                {
                    obj = skypeAvPhBsyDiffTextBox.Text.Trim();
                    type = skypeAvPhBsyDiffCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
                }
                else if (disconnectPhBsyRadioButton.Checked)
                {
                    type = DestinationType.Disconnect;
                }

                if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.BusyInternalExternal,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                else
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.BusyInternalExternal,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                nonDummyRulesList.Add(newRule);

                if (_avDummyProf.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(_avDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.BusyAll,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                else
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.BusyAll,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, obj, type, ps);
                }
                nonDummyRulesList.Add(newRule);
            }

            FwdProfile available = null;
            // The built list is kept in _avProfileRules before any profile is saved.
            _avProfileRules = nonDummyRulesList;
            if (!_newExt)   //for new extension "Available" will not exist yet
            {
                available = GetFwProfile("Available");
            }
            // A lookup that finds no "Available" profile is also treated as a new profile.
            if (_newExt || available == null)
            {
                available = ext.CreateFwdProfile("Available");
            }
            // The dummy is rewritten and saved only when more rules were built than it held. Then
            // its array is cached under its Name and also assigned to the real profile. Otherwise
            // the dummy itself is not saved here; the real profile and the "AvailableDummy" cache
            // entry each get a fresh array.
            if (nonDummyRulesList.Count > _avDummyProf.ForwardingRules.Length)
            {
                _avDummyProf.ForwardingRules = nonDummyRulesList.ToArray();
                _avDummyProf.Save();
                _profNameToFwRules[_avDummyProf.Name] = _avDummyProf.ForwardingRules;
                available.ForwardingRules = _avDummyProf.ForwardingRules; //copy Dummy to Available
            }
            else
            {
                available.ForwardingRules = nonDummyRulesList.ToArray();
                _profNameToFwRules["AvailableDummy"] = nonDummyRulesList.ToArray();
            }
            // The real profile is saved in both branches, and the same instance is returned to the
            // caller.
            available.Save();
            return available;
        }

        /// <summary>
        /// Produces 2 to 4 AllNoReg rules: the first group's rule, an optional voicemail rule, the
        /// second group's rule, then another optional voicemail rule. When specificHours is true,
        /// hoursRange must be non-empty, because its last element is read.
        /// </summary>
        private FwdProfile SaveAwayData(Extension ext, string mobileNo, bool specificHours,
            List<HourRangeLocal> hoursRange, Dictionary<string, DNProperty> dnPropDict)
        {
            PhoneSystem ps = PhoneSystem.Root;
            object obj = null;
            DestinationType type = DestinationType.Disconnect;
            ExtensionRule newRule;
            List<ExtensionRule> nonDummyRulesList = new List<ExtensionRule>();
            int dummyRuleIndex = 0;

            dnPropDict[ParameterDefinitions.RingMobileAway.Name] =
                WriteProperty(ParameterDefinitions.RingMobileAway, ringMobileAwayCheckBox.Checked ? "1" : "0");

            // Like the Available path, this makes sure a dummy profile exists before its
            // ForwardingRules are read.
            _awayDummyProf = GetFwProfile("AwayDummy");
            if (_awayDummyProf == null)
            {
                _awayDummyProf = ext.CreateFwdProfile("AwayDummy");
            }
            if (this.voiceMailAwayIntRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (this.mobileAwayInternalRadioButton.Checked)
            {
                obj = mobileNo;
                type = boomerangAwayIntCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.extensionAwayIntlRadioButton.Checked)
            {
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extensionsAwayIntComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (this.extSkypeAwayIntRadioButton.Checked)
            {
                // Unlike the Available form, this text is not trimmed.
                obj = extOrSkypeAwayIntTextBox.Text.ToString();
                type = boomerangAwayIntCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }

            // Without specific hours the type is IgnoreHours. With them, a null last entry in
            // hoursRange selects SpecifiedHours and any other last entry selects
            // SpecifiedHoursRange. For example, a list ending in null gives SpecifiedHours.
            RuleHoursType ruleHoursType = RuleHoursType.IgnoreHours;
            if (specificHours)
            {
                ruleHoursType = hoursRange[hoursRange.Count - 1] == null
                    ? RuleHoursType.SpecifiedHours : RuleHoursType.SpecifiedHoursRange;
            }
            // The chosen hours type is used only when the don't-forward box is checked; otherwise
            // the rule follows the general schedule. This rule gets RuleCallTypeType.External.
            if (_awayDummyProf.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(_awayDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                    dontFwrdAwayIntCheckBox.Checked ? ruleHoursType : RuleHoursType.UseGeneralSchedule,
                    RuleCallTypeType.External, obj, type, ps);
            }
            else
            {
                newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                    dontFwrdAwayIntCheckBox.Checked ? ruleHoursType : RuleHoursType.UseGeneralSchedule,
                    RuleCallTypeType.External, obj, type, ps);
            }
            // Ranges are attached based on the hours type of the returned rule, not the local
            // variable. They are set only for the two specified-hours types.
            if (newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHours ||
                newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHoursRange)
            {
                newRule.HoursRanges = GetHoursRange(hoursRange, newRule);
            }
            nonDummyRulesList.Add(newRule);

            // Places an External AllNoReg rule to the extension's voicemail, on the general
            // schedule, directly after the hours-limited rule.
            if (dontFwrdAwayIntCheckBox.Checked)
            {
                if (_awayDummyProf.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(_awayDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                }
                else
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                }
                nonDummyRulesList.Add(newRule);
            }

            // Second group: this one also offers a deflect option that dials the typed text as
            // ToDial. Its rule gets RuleCallTypeType.All.
            if (this.voiceMailAwayExtRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (mobileAwayExternalRadioButton.Checked)
            {
                obj = mobileNo;
                type = boomerangAwayExtCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (extAwayExtRadioButton.Checked)
            {
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extensionsAwayExtComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (skypeAwayExtRadioButton.Checked)
            {
                obj = extOrSkypeAwayExtTextBox.Text.ToString();
                type = boomerangAwayExtCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.deflectAwayRadioButton.Checked)
            {
                obj = deflAwayTextBox.Text.ToString();
                type = DestinationType.ToDial;
            }

            if (_awayDummyProf.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(_awayDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                    dontFwrAwayExtCheckBox.Checked ? ruleHoursType : RuleHoursType.UseGeneralSchedule,
                     RuleCallTypeType.All, obj, type, ps);
            }
            else
            {
                newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                    dontFwrAwayExtCheckBox.Checked ? ruleHoursType : RuleHoursType.UseGeneralSchedule,
                    RuleCallTypeType.All, obj, type, ps);
            }
            if (newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHours ||
                newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHoursRange)
            {
                newRule.HoursRanges = GetHoursRange(hoursRange, newRule);
            }
            nonDummyRulesList.Add(newRule);
            // Mirrors the voicemail rule added earlier, this time with RuleCallTypeType.All,
            // placed right after the second group's rule.
            if (dontFwrAwayExtCheckBox.Checked)
            {
                if (_awayDummyProf.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(_awayDummyProf.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.All, ext, DestinationType.VoiceMail, ps);
                }
                else
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.All, ext, DestinationType.VoiceMail, ps);
                }
                nonDummyRulesList.Add(newRule);
            }

            FwdProfile away = null;
            if (!_newExt)   //for new extension "Away" will not exist yet
            {
                away = GetFwProfile("Away");
            }
            if (_newExt || away == null)
            {
                away = ext.CreateFwdProfile("Away");
            }

            // Same rule as in the Available path. The dummy is extended and saved only when the
            // new list is longer than it; otherwise only the Away profile and the "AwayDummy"
            // cache entry receive copies.
            if (nonDummyRulesList.Count > _awayDummyProf.ForwardingRules.Length)
            {
                _awayDummyProf.ForwardingRules = nonDummyRulesList.ToArray();
                _awayDummyProf.Save();
                _profNameToFwRules[_awayDummyProf.Name] = _awayDummyProf.ForwardingRules;
                away.ForwardingRules = _awayDummyProf.ForwardingRules;     //update Away Profile
            }
            else
            {
                away.ForwardingRules = nonDummyRulesList.ToArray();
                _profNameToFwRules["AwayDummy"] = nonDummyRulesList.ToArray();
            }
            away.Save();
            return away;
        }

        /// <summary>
        /// Builds the same 2 to 4 rule layout as the Away path. Before using its own dummy, each
        /// rule without specific hours is first looked up in the "AwayDummy" profile. Created rules
        /// are tracked separately so the Out of office dummy can be extended with them.
        /// </summary>
        private FwdProfile SaveOutOfficeData(Extension ext, string mobileNo, bool specificHours,
            List<HourRangeLocal> hoursRange, Dictionary<string, DNProperty> dnPropDict)
        {
            PhoneSystem ps = PhoneSystem.Root;
            object obj = null;
            DestinationType type = DestinationType.Disconnect;
            ExtensionRule newRule = null;
            RuleHoursType ruleHoursType;
            List<ExtensionRule> nonDummyRulesList = new List<ExtensionRule>();
            // Holds only rules that came from the Out of office dummy or were newly created; rules
            // found in AwayDummy are left out.
            List<ExtensionRule> dummyRulesList = new List<ExtensionRule>();
            // Starts as null and is passed by ref to AddIndToDict. Each call pairs a created
            // rule's index in dummyRulesList with the position it takes in nonDummyRulesList.
            Dictionary<int, int> rulesToDummyIndsDict = null;
            int dummyRuleIndex = 0;

            dnPropDict[ParameterDefinitions.RingMobileOutOff.Name] =
                WriteProperty(ParameterDefinitions.RingMobileOutOff, ringMobileOutOffCheckBox.Checked ? "1" : "0");

            if (this.voiceMailOutOffIntRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (this.mobileOutOffIntRadioButton.Checked)
            {
                obj = mobileNo;
                type = boomerangOutOffIntCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.extensionsOutOffIntRadioButton.Checked)
            {
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extensionsOutComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (this.skypeOutOffIntRadioButton.Checked)
            {
                obj = skypeOutOffTextBox.Text.ToString();
                type = boomerangOutOffIntCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }

            // Unlike the Away path, the default here is UseGeneralSchedule. IgnoreHours applies
            // only when the don't-forward box is checked without specific hours.
            ruleHoursType = RuleHoursType.UseGeneralSchedule;
            if (dontFwrOutOffIntCheckBox.Checked)
            {
                if (specificHours)
                {
                    ruleHoursType = hoursRange[hoursRange.Count - 1] == null
                        ? RuleHoursType.SpecifiedHours : RuleHoursType.SpecifiedHoursRange;
                }
                else
                {
                    ruleHoursType = RuleHoursType.IgnoreHours;
                }
            }
            // Lookup in AwayDummy is tried only for IgnoreHours or UseGeneralSchedule. A
            // specified-hours rule is always built from this profile's own dummy or created.
            if (ruleHoursType == RuleHoursType.IgnoreHours || ruleHoursType == RuleHoursType.UseGeneralSchedule)
            {
                newRule = GetRuleFromProfile(RuleConditionType.AllNoReg, ruleHoursType,
                    RuleCallTypeType.External, obj, type, "AwayDummy");
            }
            // The && short-circuits, so OutOfficeDummy is read, and possibly created, only when no
            // AwayDummy rule matched.
            if (newRule == null && OutOfficeDummy.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(OutOfficeDummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                    ruleHoursType, RuleCallTypeType.External, obj, type, ps);
                // A reused dummy rule joins dummyRulesList but gets no index entry; only created
                // rules are recorded.
                dummyRulesList.Add(newRule);
            }
            else if (newRule == null)
            {
                newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                    ruleHoursType, RuleCallTypeType.External, obj, type, ps);
                dummyRulesList.Add(newRule);
                // This is called before nonDummyRulesList.Add, so nonDummyRulesList.Count is the
                // index the new rule is about to take. The first rule created here is recorded as
                // (0, 0).
                AddIndToDict(ref rulesToDummyIndsDict, dummyRulesList.Count - 1, nonDummyRulesList.Count);
            }
            // A rule found in AwayDummy was requested with IgnoreHours or UseGeneralSchedule, so
            // this only applies to rules built from the dummy or created.
            if (newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHours ||
                newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHoursRange)
            {
                newRule.HoursRanges = GetHoursRange(hoursRange, newRule);
            }
            nonDummyRulesList.Add(newRule);

            if (dontFwrOutOffIntCheckBox.Checked)
            {
                // The voicemail follow-up rule is also looked up in AwayDummy first, with General
                // schedule and External call type.
                newRule = GetRuleFromProfile(RuleConditionType.AllNoReg,
                    RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, ext, DestinationType.VoiceMail, "AwayDummy");
                if (newRule == null && OutOfficeDummy.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(OutOfficeDummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                    dummyRulesList.Add(newRule);
                }
                else if (newRule == null)
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                    dummyRulesList.Add(newRule);
                    AddIndToDict(ref rulesToDummyIndsDict, dummyRulesList.Count - 1, nonDummyRulesList.Count);
                }
                nonDummyRulesList.Add(newRule);
            }

            // Without this reset, the rule from the previous block would be non-null. The null
            // checks below would then skip building and reuse that rule.
            newRule = null;
            if (this.voiceMailOutOffExtRadioButton.Checked)
            {
                obj = ext;
                type = DestinationType.VoiceMail;
            }
            else if (this.mobileOutOffExtRadioButton.Checked)
            {
                obj = mobileNo;
                type = boomerangOutOffExtCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.extensionsOutOffExtRadioButton.Checked)
            {
                GenericComboItem item = this.Invoke(new GetSelItemDlg(this.GetSelectedItem), this.extOutOffExternalComboBox) as GenericComboItem;
                if (item != null)
                {
                    obj = item.value;
                    type = GetDestType(item);
                }
            }
            else if (this.skypeOutOffExtRadioButton.Checked)
            {
                obj = extOrSkypeExternalTextBox.Text.ToString();
                type = boomerangOutOffExtCheckBox.Checked ? DestinationType.Skype : DestinationType.Mobile;
            }
            else if (this.deflOutOffRadioButton.Checked)
            {
                obj = deflOutOffTextBox.Text.ToString();
                type = DestinationType.ToDial;
            }
            // Recomputed from the second group's don't-forward box, independent of the first
            // group's choice.
            ruleHoursType = RuleHoursType.UseGeneralSchedule;
            if (dontFwrOutOffExtCheckBox.Checked)
            {
                if (specificHours)
                {
                    ruleHoursType = hoursRange[hoursRange.Count - 1] == null
                        ? RuleHoursType.SpecifiedHours : RuleHoursType.SpecifiedHoursRange;
                }
                else
                {
                    ruleHoursType = RuleHoursType.IgnoreHours;
                }
            }
            if (ruleHoursType == RuleHoursType.IgnoreHours || ruleHoursType == RuleHoursType.UseGeneralSchedule)
            {
                // This lookup uses RuleCallTypeType.All, matching the second group's call type,
                // where the first group used External.
                newRule = GetRuleFromProfile(RuleConditionType.AllNoReg, ruleHoursType,
                    RuleCallTypeType.All, obj, type, "AwayDummy");
            }
            if (newRule == null && OutOfficeDummy.ForwardingRules.Length > dummyRuleIndex)
            {
                newRule = UpdateExtRule(OutOfficeDummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                     ruleHoursType, RuleCallTypeType.All, obj, type, ps);
                dummyRulesList.Add(newRule);
            }
            else if (newRule == null)
            {
                newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                    ruleHoursType, RuleCallTypeType.All, obj, type, ps);
                dummyRulesList.Add(newRule);
                AddIndToDict(ref rulesToDummyIndsDict, dummyRulesList.Count - 1, nonDummyRulesList.Count);
            }
            if (newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHours ||
                newRule.Conditions.Hours.Type == RuleHoursType.SpecifiedHoursRange)
            {
                newRule.HoursRanges = GetHoursRange(hoursRange, newRule);
            }
            nonDummyRulesList.Add(newRule);

            if (dontFwrOutOffExtCheckBox.Checked)
            {
                newRule = GetRuleFromProfile(RuleConditionType.AllNoReg,
                    RuleHoursType.UseGeneralSchedule, RuleCallTypeType.All, ext, DestinationType.VoiceMail, "AwayDummy");
                if (newRule == null && OutOfficeDummy.ForwardingRules.Length > dummyRuleIndex)
                {
                    newRule = UpdateExtRule(OutOfficeDummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.All, ext, DestinationType.VoiceMail, ps);
                    dummyRulesList.Add(newRule);
                }
                else if (newRule == null)
                {
                    newRule = CreateForwardRule(ext, RuleConditionType.AllNoReg,
                        RuleHoursType.UseGeneralSchedule, RuleCallTypeType.All, ext, DestinationType.VoiceMail, ps);
                    dummyRulesList.Add(newRule);
                    AddIndToDict(ref rulesToDummyIndsDict, dummyRulesList.Count - 1, nonDummyRulesList.Count);
                }
                nonDummyRulesList.Add(newRule);
            }

            FwdProfile outOffice = null;
            if (!_newExt)   //for new extension "Out of office" will not exist yet
            {
                outOffice = GetFwProfile("Out of office");
            }
            if (_newExt || outOffice == null)
            {
                outOffice = ext.CreateFwdProfile("Out of office");
            }

            // The null check keeps this from creating the dummy when every rule came from
            // AwayDummy and the getter was never used. When the check passes, the getter returns
            // the cached field. The dummy is saved only when more dummy-side rules were gathered
            // than it holds.
            if (_outOffDummyProf != null && dummyRulesList.Count > OutOfficeDummy.ForwardingRules.Length)
            {
                SaveDummyProfile(_outOffDummyProf, dummyRulesList, nonDummyRulesList, rulesToDummyIndsDict);
            }
            // The real profile always receives every rule in order, including rules taken from
            // AwayDummy.
            outOffice.ForwardingRules = nonDummyRulesList.ToArray();
            outOffice.Save();
            // The cache entry is written in every case, whether or not the dummy was saved.
            _profNameToFwRules["Out of office Dummy"] = nonDummyRulesList.ToArray();
            return outOffice;
        }

        /// <summary>
        /// Resolves the dummy lazily: it returns the cached field, otherwise looks the profile up
        /// by name, otherwise creates it on the _extension field. Once set, the field is returned
        /// on every later read without another lookup.
        /// </summary>
        private FwdProfile OutOfficeDummy
        {
            get
            {
                if (_outOffDummyProf == null)
                {
                    _outOffDummyProf = GetFwProfile("Out of office Dummy");
                    if (_outOffDummyProf == null)
                    {
                        _outOffDummyProf = _extension.CreateFwdProfile("Out of office Dummy");
                    }
                }
                return _outOffDummyProf;
            }
        }

    }
}
