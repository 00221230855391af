/*
 * Saves an extension's Custom 2 forwarding profile from this control's radio buttons and check
 * boxes, and holds the helpers and CheckedChanged handlers behind that form. SaveCustom2Data
 * builds one no-answer rule for internal calls and one for external calls, and adds a voicemail
 * fallback rule for each side whose limit check box is set. For each rule it first looks for a
 * matching rule in the AwayDummy and Out of office Dummy profiles, then reuses the next rule of
 * the CustomDummy 2 profile, and only then creates a new rule. Newly created rules are saved into
 * CustomDummy 2 first, and their saved copies are swapped into the Custom 2 list through an index
 * map kept by AddIndToDict. The validators mark bad text boxes and show a translated message, and
 * the paired handlers let each boomerang or Skype check box be used only while its radio button is
 * selected.
 */
namespace WebGuiInterface
{
    #region Namespace list
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Forms;
    using myPhoneInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using SOLLAVEX.Configuration;
    using SOLLAVEX.PBXAdmin;
    using System.Linq;
    #endregion
    public partial class AdvancedFwRules : myPhoneInterface.Base_Controls.BaseControl
    {
        /// <summary>
        /// Builds and saves the rule list of the "Custom 2" profile and returns that profile. It
        /// also writes the RingMobileCust2 property into dnPropDict. The internal block and the
        /// external block use the same steps and share dummyRuleIndex, so both sides take reusable
        /// CustomDummy 2 rules from one running position. When specificHours is true, hoursRange
        /// must hold at least one entry, because its last element is read.
        /// </summary>
        private FwdProfile SaveCustom2Data(Extension ext, string mobileNo, bool specificHours, List<HourRangeLocal> hoursRange ,Dictionary<string, DNProperty> dnPropDict)
        {          
            SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
            SOLLAVEX.Configuration.ExtensionRule extRule = null;
            // dirtyRuleList is the final Custom 2 rule list, in order. dummyRuleList collects
            // every rule taken from or added for CustomDummy 2, and indDict maps a created rule's
            // dummyRuleList index to its dirtyRuleList index.
            List<ExtensionRule> dirtyRuleList = new List<ExtensionRule>();
            List<ExtensionRule> dummyRuleList = new List<ExtensionRule>();
            // Stays null until the first rule is created, because SaveDummyProfile skips the swap
            // step when no map exists.
            Dictionary<int, int> indDict = null;
            int dummyRuleIndex = 0;
            object val = null;
            DestinationType destType = DestinationType.Extension;

            // The property value is "1" or "0", and WriteProperty saves it only when it differs
            // from the stored value.
            dnPropDict[myPhoneInterface.ParameterDefinitions.RingMobileCust2.Name] =  WriteProperty(myPhoneInterface.ParameterDefinitions.RingMobileCust2, ringMobileCust2CheckBox.Checked ? "1" : "0");

            #region save Internal

            // The radio buttons are checked in a fixed order and the first checked one wins. If
            // none is checked, val stays null and destType stays Extension.
            if (voiceMailIntRadioButton.Checked)
            {
                val = ext;
                destType = DestinationType.VoiceMail;
            }
            else if (mobileCust2IntRadioButton.Checked)
            {
                val = mobileNo;
                // A mobile or typed number becomes an AutomaticDial destination when boomerang is
                // ticked, and a plain ExternalNumber otherwise.
                destType = boomerangIntCheckBox.Checked ? DestinationType.AutomaticDial : DestinationType.ExternalNumber;
            }
            else if (extensionsIntRadioButton.Checked)
            {
                // The combo box selection is read through Invoke with a GetSelItemDlg delegate. If
                // nothing is selected, val and destType stay as they were.
                GenericComboItem extComboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extensionsIntComboBox) as GenericComboItem;
                if (extComboItem != null)
                {
                    val = extComboItem.value;
                    destType = GetDestType(extComboItem);
                }
            }
            else if (extOrSkypeIntRadioButton.Checked)
            {
                val = extOrSkypeIntTextBox.Text.ToString();
                destType = boomerangIntCheckBox.Checked ? DestinationType.AutomaticDial : DestinationType.ExternalNumber;
            }

            RuleHoursType hoursType = RuleHoursType.Always;

            // The hours type stays Always unless forwarding is limited. For example, with
            // specificHours true and a last hoursRange entry of null the type becomes AllDay, with
            // a non-null last entry it becomes Certain, and with specificHours false it becomes
            // OOO.
            if (dontFwrdIntCheckBox.Checked)
            {
                if (specificHours)
                {
                    hoursType = hoursRange[hoursRange.Count - 1] == null ? RuleHoursType.AllDay : RuleHoursType.Certain;
                }
                else
                {
                    hoursType = RuleHoursType.OOO;
                }
            }


            // Only Always and OOO rules are looked up in other profiles. Certain and AllDay rules
            // carry their own hour ranges, so they always come from CustomDummy 2 or are created
            // here.
            if (hoursType == RuleHoursType.OOO || hoursType == RuleHoursType.Always)
            {
                extRule = GetRuleFromProfile(RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.Internal, val, destType, "AwayDummy", "Out of office Dummy");
            }

            // The Custom2Dummy getter runs only when no match was found. Each reused dummy rule
            // advances dummyRuleIndex, so later rules take the next free slot.
            if (extRule == null && Custom2Dummy.ForwardingRules.Length > dummyRuleIndex)
            {
                extRule = UpdateExtRule(Custom2Dummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.Internal, val, destType, ps);
                dummyRuleList.Add(extRule);
            }
            else if (extRule == null)
            {
                // A created rule records the slot it is about to take in dirtyRuleList (its
                // current Count), so that SaveDummyProfile can later put the saved copy there. For
                // example, if CustomDummy 2 has one rule and this is the second rule added, the
                // map gets {1: dirtyRuleList.Count}.
                extRule = CreateForwardRule(ext, RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.Internal, val, destType, ps);
                dummyRuleList.Add(extRule);
                AddIndToDict(ref indDict, dummyRuleList.Count - 1, dirtyRuleList.Count);
            }

            // The rule's own hours type is checked here because a matched or reused rule is tested
            // the same way as a new one. Ranges come only from the non-null hoursRange entries.
            if (extRule.Conditions.Hours.Type == RuleHoursType.Certain || extRule.Conditions.Hours.Type == RuleHoursType.AllDay)
            {
                extRule.HoursRanges = GetHoursRange(hoursRange, extRule);
            }
            dirtyRuleList.Add(extRule);

            // When forwarding is limited, a second rule sends internal calls to the extension's
            // voicemail at all other times. It is added after the limited rule, so it comes later
            // in the profile's rule order.
            if (dontFwrdIntCheckBox.Checked)
            {
                extRule = GetRuleFromProfile(RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.Internal, ext, DestinationType.VoiceMail, "AwayDummy", "Out of office Dummy");
                if (extRule == null && Custom2Dummy.ForwardingRules.Length > dummyRuleIndex)
                {
                    extRule = UpdateExtRule(Custom2Dummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.Internal, ext, DestinationType.VoiceMail, ps);
                    dummyRuleList.Add(extRule);
                }
                else if (extRule == null)
                {
                    extRule = CreateForwardRule(ext, RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.Internal, ext, DestinationType.VoiceMail, ps);
                    dummyRuleList.Add(extRule);
                    AddIndToDict(ref indDict, dummyRuleList.Count - 1, dirtyRuleList.Count);
                }
                dirtyRuleList.Add(extRule);
            }
            #endregion

            #region save External

            // This is reset so that the internal block's last rule is not mistaken for an external
            // match. hoursType is recomputed below from the external check box.
            extRule = null;

            if (voiceMailExtRadioButton.Checked)
            {
                val = ext;
                destType = DestinationType.VoiceMail;
            }
            else if (mobileCust2ExtRadioButton.Checked)
            {
                val = mobileNo;
                destType = (boomerangExtCheckBox.Checked) ? DestinationType.AutomaticDial : DestinationType.ExternalNumber;
            }
            else if (extensionsExtRadioButton.Checked)
            {
                GenericComboItem extComboItem = this.Invoke(new GetSelItemDlg(GetSelectedItem), extensionsExtComboBox) as GenericComboItem;
                if (extComboItem != null)
                {
                    val = extComboItem.value;
                    destType = GetDestType(extComboItem);
                }
            }
            else if (extOrSkypeExtRadioButton.Checked)
            {
                val = extOrSkypeExtTextBox.Text.ToString();
                destType = (boomerangExtCheckBox.Checked) ? DestinationType.AutomaticDial : DestinationType.ExternalNumber;
            }
            else if (deflCustRadioButton.Checked)
            {
                val = deflCustTextBox.Text.ToString();
                destType = DestinationType.ExternalMSExchangeGateway;
            }

            hoursType = RuleHoursType.Always;
            if (dontFwrdExtCheckBox.Checked)
            {
                if (specificHours)
                {
                    hoursType = hoursRange[hoursRange.Count - 1] == null ? RuleHoursType.AllDay : RuleHoursType.Certain;
                }
                else
                {
                    hoursType = RuleHoursType.OOO;
                }
            }
            if (hoursType == RuleHoursType.OOO || hoursType == RuleHoursType.Always)
            {
                extRule = GetRuleFromProfile(RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.External, val, destType, "AwayDummy", "Out of office Dummy");
            }

            if (extRule == null && Custom2Dummy.ForwardingRules.Length > dummyRuleIndex)
            {
                extRule = UpdateExtRule(Custom2Dummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.External, val, destType, ps);
                dummyRuleList.Add(extRule);
            }
            else if (extRule == null)
            {
                extRule = CreateForwardRule(ext, RuleConditionType.Off_No_answer, hoursType, RuleCallTypeType.External, val, destType, ps);
                dummyRuleList.Add(extRule);
                AddIndToDict(ref indDict, dummyRuleList.Count - 1, dirtyRuleList.Count);
            }

            if (extRule.Conditions.Hours.Type == RuleHoursType.Certain || extRule.Conditions.Hours.Type == RuleHoursType.AllDay)
            {
                extRule.HoursRanges = GetHoursRange(hoursRange, extRule);
            }

            dirtyRuleList.Add(extRule);

            if (dontFwrdExtCheckBox.Checked)
            {
                extRule = GetRuleFromProfile(RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.External, ext, DestinationType.VoiceMail, "AwayDummy", "Out of office Dummy");
                if (extRule == null && Custom2Dummy.ForwardingRules.Length > dummyRuleIndex)
                {
                    extRule = UpdateExtRule(Custom2Dummy.ForwardingRules[dummyRuleIndex++], RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                    dummyRuleList.Add(extRule);
                }
                else if (extRule == null)
                {
                    extRule = CreateForwardRule(ext, RuleConditionType.Off_No_answer, RuleHoursType.Always, RuleCallTypeType.External, ext, DestinationType.VoiceMail, ps);
                    dummyRuleList.Add(extRule);
                    AddIndToDict(ref indDict, dummyRuleList.Count - 1, dirtyRuleList.Count);
                }
                dirtyRuleList.Add(extRule);
            }
            #endregion
            // An existing "Custom 2" profile is looked up only for an extension that is not new. A
            // new profile is created when the extension is new or when no profile is found.
            FwdProfile fwdP = null;
            if (!_newExt)
                fwdP = GetFwProfile("Custom 2");
            if (_newExt || fwdP == null)
                fwdP = ext.CreateFwdProfile("Custom 2");

            // The dummy profile is rewritten only when rules were created, meaning dummyRuleList
            // outgrew the rules CustomDummy 2 already had. Reused rules were changed in place and
            // are saved as part of Custom 2.
            if (_cust2DummyProf != null && dummyRuleList.Count > Custom2Dummy.ForwardingRules.Length)
            {
                SaveDummyProfile(_cust2DummyProf, dummyRuleList, dirtyRuleList, indDict);
            }

            // The ordered rule list replaces the profile's whole rule set before a single Save.
            fwdP.ForwardingRules = dirtyRuleList.ToArray();
            fwdP.Save();

            return fwdP;

        }
        /// <summary>
        /// Loads the "CustomDummy 2" profile once and caches it in _cust2DummyProf. It searches by
        /// name and creates the profile on _extension if none exists, so every later read returns
        /// the same object.
        /// </summary>
        private FwdProfile Custom2Dummy
        {
            get
            {
                if (_cust2DummyProf == null)
                {
                    _cust2DummyProf = GetFwProfile("CustomDummy 2");
                    if (_cust2DummyProf == null)
                        _cust2DummyProf = _extension.CreateFwdProfile("CustomDummy 2");
                }
                return _cust2DummyProf;
            }
        }

        /// <summary>
        /// Saves all dummy rules into the dummy profile. It then replaces the entries of ruleList
        /// that indexRuleDict points to with the rules the saved profile holds at the matching
        /// positions. A pair is skipped when either index is out of range. For example, the entry
        /// {1: 3} copies dummyProfile.ForwardingRules[1] into ruleList[3].
        /// </summary>
        private void SaveDummyProfile(FwdProfile dummyProfile, List<ExtensionRule> dummyRuleList, List<ExtensionRule> ruleList, Dictionary<int, int> indexRuleDict)
        {
            dummyProfile.ForwardingRules = dummyRuleList.ToArray();
            dummyProfile.Save();

            if (indexRuleDict != null)
            {
                foreach (var keyValue in indexRuleDict)
                {
                    if (dummyProfile.ForwardingRules.Length > keyValue.Key && ruleList.Count > keyValue.Value)
                    {
                        ruleList[keyValue.Value] = dummyProfile.ForwardingRules[keyValue.Key];
                    }
                }
            }
        }

        /// <summary>
        /// Creates the map on first use, which is why it is passed by ref. Before adding the new
        /// key it shifts existing entries so that no two keys point to the same rule slot.
        /// </summary>
        private void AddIndToDict(ref Dictionary<int, int> dict, int key, int value)
        {
            if (dict == null)
            {
                dict = new Dictionary<int, int>();
            }
            AdjustIndDict(dict, value);
            dict[key] = value;
        }

        /// <summary>
        /// Shifts entries only when value is already used. Every value that is greater than or
        /// equal to it moves up by one, as if a rule had been inserted at that slot. For example,
        /// {0: 1, 2: 3} with value 1 becomes {0: 2, 2: 4}. The key list is copied first so the
        /// dictionary can be changed while looping.
        /// </summary>
        private void AdjustIndDict(Dictionary<int, int> dict, int value)
        {
            if (dict == null)
            {
                return;
            }
            if (dict.ContainsValue(value))
            {
                List<int> keys = new List<int>(dict.Keys);
                foreach (int key in keys)
                {
                    if (dict[key] >= value)
                    {
                        dict[key] = dict[key] + 1;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first rule, searching the named profiles in order, whose hours type, call
        /// type, condition and destination type all match. It returns null when no profile has one.
        /// Rule arrays come from _profNameToFwRules when present. Otherwise they come from the
        /// cached dummy profile field for that name, and failing that from a lookup by name.
        /// Profiles that cannot be found are skipped.
        /// </summary>
        private ExtensionRule GetRuleFromProfile(RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType, object value, DestinationType destType, params string[] profileNameArr)
        {
            FwdProfile fwdP = null;
            ExtensionRule[] extRuleList;
            foreach (string profileName in profileNameArr)
            {
                if (_profNameToFwRules.ContainsKey(profileName))
                {
                    extRuleList = _profNameToFwRules[profileName];
                }
                else
                {
                    switch (profileName)
                    {
                        case "AvailableDummy":
                            fwdP = _avDummyProf;
                            break;
                        case "AwayDummy":
                            fwdP = _awayDummyProf;
                            break;
                        case "Out of office Dummy":
                            fwdP = _outOffDummyProf;
                            break;
                        case "CustomDummy 1":
                            fwdP = _cust1DummyProf;
                            break;
                        case "CustomDummy 2":
                            fwdP = _cust2DummyProf;
                            break;
                    }
                    if (fwdP == null)
                        fwdP = GetFwProfile(profileName);
                    if (fwdP == null)
                        continue;
                    extRuleList = fwdP.ForwardingRules;
                }

                foreach (ExtensionRule extRule in extRuleList)
                {
                    // Destinations that are neither internal nor voicemail skip the DN comparison.
                    // Internal and voicemail destinations must have Forward.Internal equal to
                    // value cast as DN. External-number, automatic-dial and gateway destinations
                    // must also match Forward.External to value cast as string.
                    if (extRule.Conditions.Hours.Type == hoursType &&
                       extRule.Conditions.CallType.Type == callType &&
                       extRule.Conditions.Condition.Type == ruleType &&
                       extRule.Forward.To == destType &&
                        ((!IsInternalDest(extRule) && extRule.Forward.To != DestinationType.VoiceMail) || extRule.Forward.Internal == value as SOLLAVEX.Configuration.DN) && //special handling for internal extensions
                        ((extRule.Forward.To != DestinationType.AutomaticDial && extRule.Forward.To != DestinationType.ExternalNumber && extRule.Forward.To != DestinationType.ExternalMSExchangeGateway) || extRule.Forward.External == value as string))
                    {
                        return extRule;
                    }
                }
                // This is cleared so that a name with no case in the switch does not reuse the
                // previous profile.
                fwdP = null;
            }
            return null;
        }

        /// <summary>
        /// Linear search of the extension's profiles by exact name. It returns the first match or
        /// null.
        /// </summary>
        private FwdProfile GetFwProfile(string profileName)
        {
            foreach (FwdProfile prof in _extension.FwdProfiles)
            {
                if (prof.Name == profileName)
                    return prof;
            }
            return null;
        }

        /// <summary>
        /// Turns each non-null entry into a range created on extRule. Null entries, including the
        /// trailing null that marks AllDay, are skipped. An all-null or empty list yields an empty
        /// array.
        /// </summary>
        private HoursRange[] GetHoursRange(List<HourRangeLocal> hoursRangeList, ExtensionRule extRule)
        {
            HoursRange range;
            List<HoursRange> localList = new List<HoursRange>();
            for (int i = 0; i < hoursRangeList.Count; i++)
            {
                if (hoursRangeList[i] != null)
                {
                    range = extRule.CreateHoursRange();
                    range.StartTime = hoursRangeList[i].StratTime;
                    range.EndTime = hoursRangeList[i].EndTime;
                    range.DayOfWeek = hoursRangeList[i].dayOfWeek;
                    localList.Add(range);
                }
            }
            return localList.ToArray();
        }

        /// <summary>
        /// Gets or creates a Text property named after prmObj, and saves it only when its value
        /// changes. On any exception it refreshes the extension and retries once, with throwExc set
        /// to true so that a second failure is thrown instead of retried again.
        /// </summary>
        private DNProperty WriteProperty(ParameterObj prmObj, string value, params bool[] throwExc)
        {
            // The lookup happens before the try block, so the retry after Refresh fetches the
            // property again.
            DNProperty property = ((DN)_extension).GetPropertyByName(prmObj.Name);

            try
            {
                if (property == null)
                {
                    property = ((DN)_extension).CreateProperty();
                    property.Name = prmObj.Name;
                    property.Type = PropertyType.Text;
                    property.Description = prmObj.Description;
                }

                if (property.Value != value)
                {
                    property.Value = value;
                    property.Save();
                }
            }
            catch (Exception e)
            {
                if (throwExc.Length > 0 && throwExc[0]) throw e;
                ((DN)_extension).Refresh();
                return WriteProperty(prmObj, value, true);
            }
            return property;
        }

        /// <summary>
        /// Fails when the radio button is selected but its text box is blank or whitespace. In that
        /// case it switches the enclosing tab controls to show the field, marks the error and shows
        /// a message. Tab switching errors are ignored, so validation still reports. If the field
        /// passes and is still red from an earlier failure, the error mark is cleared.
        /// </summary>
        private bool ValidateFwRule(RadioButton button, TextBox destination, int tabPageIdex)
        {
            if (button.Checked && destination.Text.Trim() == string.Empty)
            {
                try
                {
                    (button.Parent.Parent.Parent.Parent.Parent.Parent as TabControl).SelectedIndex = 1;
                    (button.Parent.Parent.Parent as TabControl).SelectedIndex = tabPageIdex;
                }
                catch { }
                myPhoneInterface.Utilities.SetError(destination, button);
                MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("Please Enter a valid External number"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (destination.BorderColor == Color.Red)
            {
                myPhoneInterface.Utilities.ClearError(destination, button);
            }
            return true;
        }

        /// <summary>
        /// Accepts a timeout inside the inclusive range from Extension.MinNoAnswerTimeout to
        /// Extension.MaxNoAnswerTimeout, after trimming and converting with StringToInt.
        /// Out-of-range values show a message and mark the box. Values in range clear any earlier
        /// red border.
        /// </summary>
        private bool ValidateTimeout(TextBox timeoutText, Label label)
        {
            int timeOutValue = myPhoneInterface.Utilities.StringToInt(timeoutText.Text.Trim());
            if ((timeOutValue < Extension.MinNoAnswerTimeout) ||
                (timeOutValue > Extension.MaxNoAnswerTimeout))
            {
                MessageBox.Show(myPhoneInterface.Base_Controls.Language.GetTranslation("editext.addexc.timeouterr"), myPhoneInterface.Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                myPhoneInterface.Utilities.SetError(timeoutText, label);
                return false;
            }
            else
            {
                if (timeoutText.BorderColor == Color.Red)
                {
                    myPhoneInterface.Utilities.ClearError(timeoutText, label);
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites an existing rule in place, setting its condition, hours type and call type from
        /// the phone system's lookup objects and then its destination. It returns the same
        /// instance, which is how rules taken from CustomDummy 2 are reused.
        /// </summary>
        private ExtensionRule UpdateExtRule(ExtensionRule extRule, RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType,
                                             object value, DestinationType destType, SOLLAVEX.Configuration.PhoneSystem ps)
        {

            extRule.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            extRule.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            extRule.Conditions.CallType = ps.GetRuleCallTypeByType(callType);

            myPhoneInterface.Utilities.SetDestForExtRule(extRule, destType, value);

            return extRule;
        }

        /// <summary>
        /// Same setup as UpdateExtRule, but applied to a new rule created on the extension.
        /// </summary>
        private ExtensionRule CreateForwardRule(Extension ext, RuleConditionType ruleType, RuleHoursType hoursType, RuleCallTypeType callType, object value, DestinationType destType, SOLLAVEX.Configuration.PhoneSystem ps)
        {
            ExtensionRule rtn = ext.CreateForwardingRule();
            rtn.Conditions.Condition = ps.GetRuleConditionByType(ruleType);
            rtn.Conditions.Hours = ps.GetRuleHourTypeByType(hoursType);
            rtn.Conditions.CallType = ps.GetRuleCallTypeByType(callType);
            myPhoneInterface.Utilities.SetDestForExtRule(rtn, destType, value);
            return rtn;
        }

        /// <summary>
        /// Lists the destination types that point at a phone system object instead of a number.
        /// GetRuleFromProfile uses this list to decide when Forward.Internal must be compared.
        /// </summary>
        private bool IsInternalDest(ExtensionRule extRule)
        {
            return extRule.Forward.To == DestinationType.Extension || extRule.Forward.To == DestinationType.VoiceMail ||
                    extRule.Forward.To == DestinationType.FaxExtension || extRule.Forward.To == DestinationType.IVR ||
                    extRule.Forward.To == DestinationType.RingGroup || extRule.Forward.To == DestinationType.Queue;
        }

        /// <summary>
        /// Picks the destination type from the runtime type of the combo item's value, in order
        /// IVR, Queue, RingGroup, then FaxExtension. Other values use ExtraValue, which is cast to
        /// DestinationType, or default to Extension when ExtraValue is null.
        /// </summary>
        private DestinationType GetDestType(GenericComboItem item)
        {
            if (item.value is SOLLAVEX.Configuration.IVR)
            {
                return DestinationType.IVR;
            }
            if (item.value is SOLLAVEX.Configuration.Queue)
            {
                return DestinationType.Queue;
            }
            if (item.value is SOLLAVEX.Configuration.RingGroup)
            {
                return DestinationType.RingGroup;
            }
            if (item.value is SOLLAVEX.Configuration.FaxExtension)
            {
                return DestinationType.FaxExtension;
            }
            if (item.ExtraValue != null)
            {
                return (DestinationType)item.ExtraValue;
            }
            return DestinationType.Extension;
        }

        /// <summary>
        /// Returns true as soon as any routing rule on any of the tenant's external lines forwards
        /// internally to this extension. With no lines or rules it returns false.
        /// </summary>
        private bool HasDeflectSupport(Tenant tenant, Extension ext)
        {
            var extLines = tenant.GetExternalLines();
            foreach (ExternalLine extLine in extLines)
            {
                var extLinesRoutingRules = extLine.RoutingRules;
                foreach (ExternalLineRule extLinesRoutingRule in extLinesRoutingRules)
                {
                    if (extLinesRoutingRule.Forward.Internal == ext) return true;
                }
            }
            return false;
        }


        #region CheckChanged Events
        /// <summary>
        /// Each pair of handlers shares one check box. CheckedChanged fires on both the button
        /// being cleared and the button being selected, so each call updates the check box from its
        /// own radio button.
        /// </summary>
        private void skypeAvNoAnswRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvNoAnswRadioButton, skypeAvNoAnswCheckBox);
        }

        private void mobileNoAnswAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswAvRadioButton, skypeAvNoAnswCheckBox);
        }

        private void skypeAvNoAnswDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvNoAnswDiffRadioButton, skypeAvNoAnswDiffCheckBox);
        }

        private void mobileNoAnswDiffBehAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswDiffBehAvRadioButton, skypeAvNoAnswDiffCheckBox);
        }

        private void skypeAvPhBsyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvPhBsyRadioButton, skypeAvPhBsyCheckBox);
        }

        private void mobilePhBsyAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyAvRadioButton, skypeAvPhBsyCheckBox);
        }

        private void skypeAvPhBsyDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAvPhBsyDiffRadioButton, skypeAvPhBsyDiffCheckBox);
        }

        private void mobilePhBsyDiffBehAvRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyDiffBehAvRadioButton, skypeAvPhBsyDiffCheckBox);
        }

        private void skypeCNoAnswRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCNoAnswRadioButton, skypeCNoAnswCheckBox);
        }

        private void mobileNoAnswCust1RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswCust1RadioButton, skypeCNoAnswCheckBox);
        }

        private void skypeCNoAnswDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCNoAnswDiffRadioButton, skypeCNoAnswDiffCheckBox);
        }

        private void mobileNoAnswDiffBehCust1IntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileNoAnswDiffBehCust1IntRadioButton, skypeCNoAnswDiffCheckBox);
        }


        private void skypeCPhBsyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCPhBsyRadioButton, skypeCPhBsyCheckBox);
        }

        private void mobilePhBsyCust1radioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyCust1radioButton, skypeCPhBsyCheckBox);
        }

        private void skypeCPhBsyDiffRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeCPhBsyDiffRadioButton, skypeCPhBsyDiffCheckBox);
        }

        private void mobilePhBsyCust1DiffBehRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobilePhBsyCust1DiffBehRadioButton, skypeCPhBsyDiffCheckBox);
        }

        private void extSkypeAwayIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extSkypeAwayIntRadioButton, boomerangAwayIntCheckBox);
        }

        private void mobileAwayInternalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileAwayInternalRadioButton, boomerangAwayIntCheckBox);
        }

        private void skypeAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeAwayExtRadioButton, boomerangAwayExtCheckBox);
        }

        private void mobileAwayExternalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileAwayExternalRadioButton, boomerangAwayExtCheckBox);
        }

        private void skypeOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeOutOffIntRadioButton, boomerangOutOffIntCheckBox);
        }

        private void mobileOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileOutOffIntRadioButton, boomerangOutOffIntCheckBox);
        }

        private void skypeOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(skypeOutOffExtRadioButton, boomerangOutOffExtCheckBox);
        }

        private void mobileOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileOutOffExtRadioButton, boomerangOutOffExtCheckBox);
        }

        private void extOrSkypeIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extOrSkypeIntRadioButton, boomerangIntCheckBox);
        }

        private void mobileCust2IntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileCust2IntRadioButton, boomerangIntCheckBox);
        }

        private void extOrSkypeExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(extOrSkypeExtRadioButton, boomerangExtCheckBox);
        }

        private void mobileCust2ExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableCheckBox(mobileCust2ExtRadioButton, boomerangExtCheckBox);
        }

        /// <summary>
        /// Passes false to DisableControl when the radio button is selected and true otherwise. It
        /// also clears the check box when its radio button is not selected, so a leftover tick is
        /// not read by the save code, for example boomerang turning a number into AutomaticDial.
        /// </summary>
        private void DisableCheckBox(RadioButton radioBtn, CheckBox checkBox)
        {
            if (radioBtn.Checked)
            {
                myPhoneInterface.Utilities.DisableControl(checkBox, false);
            }
            else
            {
                myPhoneInterface.Utilities.DisableControl(checkBox, true);
            }
            if (!radioBtn.Checked && checkBox.Checked)
            {
                checkBox.Checked = false;
            }
        }

        private void voiceMailAwayIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extensionAwayIntlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void voiceMailAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extAwayExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void voiceMailOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extensionsOutOffIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void voiceMailOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extensionsOutOffExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void voiceMailIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extensionsIntRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void voiceMailExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void extensionsExtRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
