/*
 * Builds and saves the "Out of office" and "Custom 1" forwarding profiles of an extension from the
 * form's radio buttons, check boxes, combo boxes and text boxes. Each save method first writes
 * related DN properties into the caller's dictionary, then builds an ordered rule list per caller
 * class and condition, assigns it to the profile and saves. A rule comes from GetRuleFromProfile
 * when that returns one; otherwise a spare rule of a lazily loaded dummy profile is rewritten, and
 * only when spares run out is a new rule created. Rewritten and created rules are tracked so
 * SaveDummyProfile receives any surplus.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace WebGuiInterface
{
	public partial class AdvancedFwRules : myPhoneInterface.Base_Controls.BaseControl
	{
		/// <summary>
		/// Produces two to four ForwardAll rules: an internal-callers rule, an optional AllDay
		/// voicemail rule for internal callers, then the same pair for external callers. The
		/// voicemail rule is added only when the matching "don't forward" check box is checked.
		/// Returns the saved "Out of office" profile.
		/// </summary>
		private FwdProfile SaveOutOfficeData(Extension ext, string mobileNo, bool specificHours, List<myPhoneInterface.HourRangeLocal> hoursRange, Dictionary<string, DNProperty> dnPropDict)
		{
			PhoneSystem root = PhoneSystem.Root;
			// Destination and type are reused for both halves: the internal block sets them first,
			// and the external block overwrites them only when one of its radio buttons is
			// checked.
			object destOutOff = null;
			DestinationType destTypeOutOff = DestinationType.None;
			ExtensionRule extRuleOutOff = null;
			RuleHoursType conditionTypeOutOff;
			// extensionRules is the final ordered rule list for the profile. extensionRules1 holds
			// only the rules that were rewritten from dummy slots or newly created.
			List<ExtensionRule> extensionRules = new List<ExtensionRule>();
			List<ExtensionRule> extensionRules1 = new List<ExtensionRule>();
			// Stays null until AddIndToDict first records a newly created rule. It maps the rule's
			// index in extensionRules1 to the index it takes in extensionRules.
			Dictionary<int, int> _mapIndA= null;
			// Next unused slot in OutOfficeDummy.ForwardingRules. It is shared by both halves, so
			// each rewrite consumes one slot and the external rules continue where the internal
			// ones stopped.
			int _updIndB = 0;
			// Stores the check box state as "1" or "0" under the definition's name, replacing any
			// earlier entry for that key.
			dnPropDict[myPhoneInterface.ParameterDefinitions.RingMobileOutOff.Name] = WriteProperty(myPhoneInterface.ParameterDefinitions.RingMobileOutOff, (this.ringMobileOutOffCheckBox.Checked ? "1" : "0"), new bool[0]);
			// Only the first checked radio button in this chain is used. If none is checked, the
			// destination stays null with type None.
			if (this.voiceMailOutOffIntRadioButton.Checked)
			{
				destOutOff = ext;
				destTypeOutOff = DestinationType.DT_VOICEMAIL;
			}
			else if (this.mobileOutOffIntRadioButton.Checked)
			{
				destOutOff = mobileNo;
				// With the boomerang box checked, the mobile number is saved with the skype-caller
				// type instead of the plain external type.
				destTypeOutOff = (this.boomerangOutOffIntCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.extensionsOutOffIntRadioButton.Checked)
			{
				// Reads the combo selection through Invoke on the control's thread. A null result
				// or a non-GenericComboItem leaves the destination unchanged.
				myPhoneInterface.GenericComboItem selectedItem = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extensionsOutComboBox }) as myPhoneInterface.GenericComboItem;
				if (selectedItem != null)
				{
					destOutOff = selectedItem.value;
					destTypeOutOff = this.GetDestType(selectedItem);
				}
			}
			else if (this.skypeOutOffIntRadioButton.Checked)
			{
				destOutOff = this.skypeOutOffTextBox.Text.ToString();
				destTypeOutOff = (this.boomerangOutOffIntCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			// AllDay is the default. With "don't forward" checked, the hours condition depends on
			// specificHours. A null last entry in hoursRange selects the out-of-openings variant,
			// and a non-null one selects in-openings, so hoursRange must have at least one entry
			// on that path.
			conditionTypeOutOff = RuleHoursType.AllDay;
			if (this.dontFwrOutOffIntCheckBox.Checked)
			{
				if (specificHours)
				{
					conditionTypeOutOff = (hoursRange[hoursRange.Count - 1] == null ? RuleHoursType.IncludeTimesOutOfOpennings : RuleHoursType.IncludeTimesInOpenings);
				}
				else
				{
					conditionTypeOutOff = RuleHoursType.AllDayNoHoliday;
				}
			}
			// GetRuleFromProfile is only tried for the two all-day condition types. For the
			// openings-based types extRuleOutOff stays null here, so that rule is always rewritten
			// from a dummy slot or created.
			if (conditionTypeOutOff == RuleHoursType.AllDayNoHoliday || conditionTypeOutOff == RuleHoursType.AllDay)
			{
				extRuleOutOff = this.GetRuleFromProfile(RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.InternalCallers, destOutOff, destTypeOutOff, new string[] { "AwayDummy" });
			}
			// Example: the dummy holds one rule and neither "don't forward" box is checked. The
			// internal rule rewrites slot 0 and _updIndB becomes 1. The external rule finds no
			// spare slot, is created, and AddIndToDict records 1 → 1. That gives extensionRules1
			// two entries against one dummy rule, so SaveDummyProfile runs.
			if (extRuleOutOff == null && this.OutOfficeDummy.ForwardingRules.Length > _updIndB)
			{
				extRuleOutOff = this.UpdateExtRule(this.OutOfficeDummy.ForwardingRules[_updIndB++], RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.InternalCallers, destOutOff, destTypeOutOff, root);
				extensionRules1.Add(extRuleOutOff);
			}
			else if (extRuleOutOff == null)
			{
				extRuleOutOff = this.CreateForwardRule(ext, RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.InternalCallers, destOutOff, destTypeOutOff, root);
				extensionRules1.Add(extRuleOutOff);
				// extensionRules.Count is read before the rule is appended at the end of this
				// block, so it equals the index the new rule will occupy in extensionRules.
				this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
			}
			// The type is read from the rule actually in use, which may be one returned by
			// GetRuleFromProfile. Only rules restricted to openings receive hour ranges built by
			// GetHoursRange from hoursRange.
			if ((extRuleOutOff.Conditions.Hours.Type == RuleHoursType.IncludeTimesInOpenings || extRuleOutOff.Conditions.Hours.Type == RuleHoursType.IncludeTimesOutOfOpennings))
			{
				extRuleOutOff.HoursRanges = this.GetHoursRange(hoursRange, extRuleOutOff);
			}
			// Appended whether the rule was found, rewritten or created, so the order here is the
			// order of the saved profile's rules.
			extensionRules.Add(extRuleOutOff);
			// The extra AllDay voicemail rule follows the hour-limited rule in the list for the
			// same caller class.
			if (this.dontFwrOutOffIntCheckBox.Checked)
			{
				extRuleOutOff = this.GetRuleFromProfile(RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, ext, DestinationType.DT_VOICEMAIL, new string[] { "AwayDummy" });
				if (extRuleOutOff == null && this.OutOfficeDummy.ForwardingRules.Length > _updIndB)
				{
					extRuleOutOff = this.UpdateExtRule(this.OutOfficeDummy.ForwardingRules[_updIndB++], RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, ext, DestinationType.DT_VOICEMAIL, root);
					extensionRules1.Add(extRuleOutOff);
				}
				else if (extRuleOutOff == null)
				{
					extRuleOutOff = this.CreateForwardRule(ext, RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, ext, DestinationType.DT_VOICEMAIL, root);
					extensionRules1.Add(extRuleOutOff);
					this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
				}
				extensionRules.Add(extRuleOutOff);
			}
			// Reset so the external block starts without the internal rule. Otherwise, for
			// openings-based types, the null checks below would reuse the previous rule.
			extRuleOutOff = null;
			if (this.voiceMailOutOffExtRadioButton.Checked)
			{
				destOutOff = ext;
				destTypeOutOff = DestinationType.DT_VOICEMAIL;
			}
			else if (this.mobileOutOffExtRadioButton.Checked)
			{
				destOutOff = mobileNo;
				destTypeOutOff = (this.boomerangOutOffExtCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.extensionsOutOffExtRadioButton.Checked)
			{
				myPhoneInterface.GenericComboItem genericComboItem = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extOutOffExternalComboBox }) as myPhoneInterface.GenericComboItem;
				if (genericComboItem != null)
				{
					destOutOff = genericComboItem.value;
					destTypeOutOff = this.GetDestType(genericComboItem);
				}
			}
			else if (this.skypeOutOffExtRadioButton.Checked)
			{
				destOutOff = this.extOrSkypeExternalTextBox.Text.ToString();
				destTypeOutOff = (this.boomerangOutOffExtCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.deflOutOffRadioButton.Checked)
			{
				destOutOff = this.deflOutOffTextBox.Text.ToString();
				destTypeOutOff = DestinationType.DT_EXTERNAL;
			}
			// Same hour selection as the internal block, but driven by the external "don't
			// forward" check box.
			conditionTypeOutOff = RuleHoursType.AllDay;
			if (this.dontFwrOutOffExtCheckBox.Checked)
			{
				if (specificHours)
				{
					conditionTypeOutOff = (hoursRange[hoursRange.Count - 1] == null ? RuleHoursType.IncludeTimesOutOfOpennings : RuleHoursType.IncludeTimesInOpenings);
				}
				else
				{
					conditionTypeOutOff = RuleHoursType.AllDayNoHoliday;
				}
			}
			if (conditionTypeOutOff == RuleHoursType.AllDayNoHoliday || conditionTypeOutOff == RuleHoursType.AllDay)
			{
				extRuleOutOff = this.GetRuleFromProfile(RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.ExternalCallers, destOutOff, destTypeOutOff, new string[] { "AwayDummy" });
			}
			if (extRuleOutOff == null && this.OutOfficeDummy.ForwardingRules.Length > _updIndB)
			{
				extRuleOutOff = this.UpdateExtRule(this.OutOfficeDummy.ForwardingRules[_updIndB++], RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.ExternalCallers, destOutOff, destTypeOutOff, root);
				extensionRules1.Add(extRuleOutOff);
			}
			else if (extRuleOutOff == null)
			{
				extRuleOutOff = this.CreateForwardRule(ext, RuleConditionType.ForwardAll, conditionTypeOutOff, RuleCallTypeType.ExternalCallers, destOutOff, destTypeOutOff, root);
				extensionRules1.Add(extRuleOutOff);
				this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
			}
			if ((extRuleOutOff.Conditions.Hours.Type == RuleHoursType.IncludeTimesInOpenings || extRuleOutOff.Conditions.Hours.Type == RuleHoursType.IncludeTimesOutOfOpennings))
			{
				extRuleOutOff.HoursRanges = this.GetHoursRange(hoursRange, extRuleOutOff);
			}
			extensionRules.Add(extRuleOutOff);
			if (this.dontFwrOutOffExtCheckBox.Checked)
			{
				extRuleOutOff = this.GetRuleFromProfile(RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.ExternalCallers, ext, DestinationType.DT_VOICEMAIL, new string[] { "AwayDummy" });
				if (extRuleOutOff == null && this.OutOfficeDummy.ForwardingRules.Length > _updIndB)
				{
					extRuleOutOff = this.UpdateExtRule(this.OutOfficeDummy.ForwardingRules[_updIndB++], RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.ExternalCallers, ext, DestinationType.DT_VOICEMAIL, root);
					extensionRules1.Add(extRuleOutOff);
				}
				else if (extRuleOutOff == null)
				{
					extRuleOutOff = this.CreateForwardRule(ext, RuleConditionType.ForwardAll, RuleHoursType.AllDay, RuleCallTypeType.ExternalCallers, ext, DestinationType.DT_VOICEMAIL, root);
					extensionRules1.Add(extRuleOutOff);
					this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
				}
				extensionRules.Add(extRuleOutOff);
			}
			// An existing "Out of office" profile is looked up only for an extension that is not
			// new. A new extension, or a failed lookup, gets a freshly created profile.
			FwdProfile profile = null;
			if (!this._newExt)
			{
				profile = this.GetFwProfile("Out of office");
			}
			if (this._newExt || profile == null)
			{
				profile = ext.CreateFwdProfile("Out of office");
			}
			// The field is checked, not the property, so the dummy is not loaded here if nothing
			// touched it earlier. The count comparison is true only when at least one rule was
			// newly created beyond the dummy's slots.
			if (this._outOffDummyProf != null && extensionRules1.Count > this.OutOfficeDummy.ForwardingRules.Length)
			{
				this.SaveDummyProfile(this._outOffDummyProf, extensionRules1, extensionRules, _mapIndA);
			}
			// Replaces the profile's whole rule array with the rules built above, in order, before
			// saving.
			profile.ForwardingRules = extensionRules.ToArray();
			profile.Save();
			// Caches the saved rules under the dummy profile's name in _profNameToFwRules.
			this._profNameToFwRules["Out of office Dummy"] = extensionRules.ToArray();
			return profile;
		}

		/// <summary>
		/// Loaded on first access and cached in _outOffDummyProf. It is looked up by name and
		/// created on this._extension (not the ext parameter) when the lookup returns null.
		/// </summary>
		private FwdProfile OutOfficeDummy
		{
			get
			{
				if (this._outOffDummyProf == null)
				{
					this._outOffDummyProf = this.GetFwProfile("Out of office Dummy");
					if (this._outOffDummyProf == null)
					{
						this._outOffDummyProf = this._extension.CreateFwdProfile("Out of office Dummy");
					}
				}
				return this._outOffDummyProf;
			}
		}

		/// <summary>
		/// Produces three to six rules in this order: NoAnswer, Busy and Failure for external or
		/// all callers, plus internal-caller variants when the matching "different behaviour" box
		/// is checked. The internal NoAnswer rule follows the first NoAnswer rule, and the internal
		/// Busy and Failure rules come last. Returns the saved "Custom 1" profile.
		/// </summary>
		private FwdProfile SaveCustom1Data(Extension ext, string mobileNo, Dictionary<string, DNProperty> dnPropDict)
		{
			PhoneSystem root = PhoneSystem.Root;
			object destCust1NoAnsw = null;
			DestinationType destTypeCust1NoAnsw = DestinationType.None;
			ExtensionRule extRuleCust1NoAnsw;
			List<ExtensionRule> extensionRules = new List<ExtensionRule>();
			List<ExtensionRule> extensionRules1 = new List<ExtensionRule>();
			Dictionary<int, int> _mapIndA = null;
			// The timeout is stored as trimmed text without any check that it is numeric. The two
			// check boxes are stored as "1" or "0".
			dnPropDict[myPhoneInterface.ParameterDefinitions.ExtCustom1Timeout.Name] = WriteProperty(myPhoneInterface.ParameterDefinitions.ExtCustom1Timeout, this.timeoutNoAnswTextBox.Text.Trim(), new bool[0]);
			dnPropDict[myPhoneInterface.ParameterDefinitions.ExtCustom1BusyDetect.Name] = WriteProperty(myPhoneInterface.ParameterDefinitions.ExtCustom1BusyDetect, (this.usePbxPhBsyCheckBox.Checked ? "1" : "0"), new bool[0]);
			dnPropDict[myPhoneInterface.ParameterDefinitions.RingMobileCust1.Name] = WriteProperty(myPhoneInterface.ParameterDefinitions.RingMobileCust1, (this.ringMobileCust1CheckBox.Checked ? "1" : "0"), new bool[0]);
			// Index of the next spare rule in Custom1Dummy, shared by every rule built below in
			// this method.
			int _updIndA = 0;
			if (this.voiceMailNoAnswRadioButton.Checked)
			{
				destCust1NoAnsw = ext;
				destTypeCust1NoAnsw = DestinationType.DT_VOICEMAIL;
			}
			else if (this.mobileNoAnswCust1RadioButton.Checked)
			{
				destCust1NoAnsw = mobileNo;
				destTypeCust1NoAnsw = (this.skypeCNoAnswCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.extensionsNoAnswRadioButton.Checked)
			{
				myPhoneInterface.GenericComboItem genericComboItem = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extNoAnswComboBox }) as myPhoneInterface.GenericComboItem;
				if (genericComboItem != null)
				{
					destCust1NoAnsw = genericComboItem.value;
					destTypeCust1NoAnsw = this.GetDestType(genericComboItem);
				}
			}
			else if (this.skypeCNoAnswRadioButton.Checked)
			{
				destCust1NoAnsw = this.skypeCNoAnswTextBox.Text.Trim();
				destTypeCust1NoAnsw = (this.skypeCNoAnswCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.disconnNoAnswRadioButton.Checked)
			{
				// Disconnect leaves the destination object null (its initial value) and sets the
				// type to None.
				destTypeCust1NoAnsw = DestinationType.None;
			}
			// With the "different behaviour" box checked, this first NoAnswer rule covers only
			// external callers, and a separate internal rule follows. Otherwise it covers all
			// calls.
			extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.NoAnswer, RuleHoursType.AllDay, (this.diffBehIntNoAnwCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1NoAnsw, destTypeCust1NoAnsw, new string[] { "AvailableDummy" });
			if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
			{
				extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.NoAnswer, RuleHoursType.AllDay, (this.diffBehIntNoAnwCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1NoAnsw, destTypeCust1NoAnsw, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
			}
			else if (extRuleCust1NoAnsw == null)
			{
				extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.NoAnswer, RuleHoursType.AllDay, (this.diffBehIntNoAnwCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1NoAnsw, destTypeCust1NoAnsw, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
				this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
			}
			// The resolution order matches SaveOutOfficeData: use the rule returned by
			// GetRuleFromProfile, else rewrite the next dummy slot, else create a new rule and
			// record its position.
			extensionRules.Add(extRuleCust1NoAnsw);
			if (this.diffBehIntNoAnwCheckBox.Checked)
			{
				if (this.voiceMailNoAnswDiffBehRadioButton.Checked)
				{
					destCust1NoAnsw = ext;
					destTypeCust1NoAnsw = DestinationType.DT_VOICEMAIL;
				}
				else if (this.mobileNoAnswDiffBehCust1IntRadioButton.Checked)
				{
					destCust1NoAnsw = mobileNo;
					destTypeCust1NoAnsw = (this.skypeCNoAnswDiffCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
				}
				else if (this.extNoAnswDiffBehRadioButton.Checked)
				{
					myPhoneInterface.GenericComboItem genericComboItem1 = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extNoAnswDiffBehcomboBox }) as myPhoneInterface.GenericComboItem;
					if (genericComboItem1 != null)
					{
						destCust1NoAnsw = genericComboItem1.value;
						destTypeCust1NoAnsw = this.GetDestType(genericComboItem1);
					}
				}
				else if (this.skypeCNoAnswDiffRadioButton.Checked)
				{
					destCust1NoAnsw = this.skypeCNoAnswDiffTextBox.Text.Trim();
					destTypeCust1NoAnsw = (this.skypeCNoAnswDiffCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
				}
				else if (this.disconnNoAnswDiffBehRadioButton.Checked)
				{
					// Only the type is set here. destCust1NoAnsw keeps the value assigned in the
					// first NoAnswer block.
					destTypeCust1NoAnsw = DestinationType.None;
				}
				extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.NoAnswer, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1NoAnsw, destTypeCust1NoAnsw, new string[] { "AvailableDummy" });
				if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
				{
					extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.NoAnswer, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1NoAnsw, destTypeCust1NoAnsw, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
				}
				else if (extRuleCust1NoAnsw == null)
				{
					extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.NoAnswer, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1NoAnsw, destTypeCust1NoAnsw, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
					this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
				}
				extensionRules.Add(extRuleCust1NoAnsw);
			}
			// Busy and Failure share one destination. The same destCust1PhBsy and
			// destTypeCust1PhBsy feed both rules for each caller class.
			object destCust1PhBsy = null;
			DestinationType destTypeCust1PhBsy = DestinationType.None;
			if (this.voiceMailPhBsyRadioButton.Checked)
			{
				destCust1PhBsy = ext;
				destTypeCust1PhBsy = DestinationType.DT_VOICEMAIL;
			}
			else if (this.mobilePhBsyCust1radioButton.Checked)
			{
				destCust1PhBsy = mobileNo;
				destTypeCust1PhBsy = (this.skypeCPhBsyCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.extensionsPhBsyRadioButton.Checked)
			{
				myPhoneInterface.GenericComboItem genericComboItem2 = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extPhBsyComboBox }) as myPhoneInterface.GenericComboItem;
				if (genericComboItem2 != null)
				{
					destCust1PhBsy = genericComboItem2.value;
					destTypeCust1PhBsy = this.GetDestType(genericComboItem2);
				}
			}
			else if (this.skypeCPhBsyRadioButton.Checked)
			{
				destCust1PhBsy = this.skypeCPhBsyTextBox.Text.Trim();
				destTypeCust1PhBsy = (this.skypeCPhBsyCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
			}
			else if (this.giveBsyPhBsyRadioButton.Checked)
			{
				destTypeCust1PhBsy = DestinationType.None;
			}
			// extRuleCust1NoAnsw is reused as the working variable for the busy and failure rules,
			// and each call result replaces it before the null checks.
			extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.Busy, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, new string[] { "AvailableDummy" });
			if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
			{
				extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.Busy, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
			}
			else if (extRuleCust1NoAnsw == null)
			{
				extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.Busy, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
				this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
			}
			extensionRules.Add(extRuleCust1NoAnsw);
			// The Failure rule has the same caller class and destination as the Busy rule just
			// added, and it directly follows it in extensionRules.
			extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.Failure, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, new string[] { "AvailableDummy" });
			if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
			{
				extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.Failure, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
			}
			else if (extRuleCust1NoAnsw == null)
			{
				extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.Failure, RuleHoursType.AllDay, (this.diffBehavIntPhBsyCheckBox.Checked ? RuleCallTypeType.ExternalCallers : RuleCallTypeType.AllCalls), destCust1PhBsy, destTypeCust1PhBsy, root);
				extensionRules1.Add(extRuleCust1NoAnsw);
				this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
			}
			extensionRules.Add(extRuleCust1NoAnsw);
			// The internal busy choices are read only when this box is checked. They add an
			// internal Busy rule and an internal Failure rule at the end of the list.
			if (this.diffBehavIntPhBsyCheckBox.Checked)
			{
				if (this.vmPhBsyCust1RadioButton.Checked)
				{
					destCust1PhBsy = ext;
					destTypeCust1PhBsy = DestinationType.DT_VOICEMAIL;
				}
				else if (this.mobilePhBsyCust1DiffBehRadioButton.Checked)
				{
					destCust1PhBsy = mobileNo;
					destTypeCust1PhBsy = (this.skypeCPhBsyDiffCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
				}
				else if (this.extPhBsyDiffBehRadioButton.Checked)
				{
					myPhoneInterface.GenericComboItem genericComboItem3 = this.Invoke(new AdvancedFwRules.GetSelItemDlg(this.GetSelectedItem), new object[] { this.extensionsPhBsyDiffBComboBox }) as myPhoneInterface.GenericComboItem;
					if (genericComboItem3 != null)
					{
						destCust1PhBsy = genericComboItem3.value;
						destTypeCust1PhBsy = this.GetDestType(genericComboItem3);
					}
				}
				else if (this.skypeCPhBsyDiffRadioButton.Checked)
				{
					destCust1PhBsy = this.skypeCPhBsyDiffTextBox.Text.Trim();
					destTypeCust1PhBsy = (this.skypeCPhBsyDiffCheckBox.Checked ? DestinationType.DT_EXT_OR_SKYPE_CALLER : DestinationType.DT_EXT_OR_EXTERNAL);
				}
				else if (this.disconnPhBsyDiffBehRadioButton.Checked)
				{
					destTypeCust1PhBsy = DestinationType.None;
				}
				extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.Busy, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, new string[] { "AvailableDummy" });
				if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
				{
					extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.Busy, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
				}
				else if (extRuleCust1NoAnsw == null)
				{
					extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.Busy, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
					this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
				}
				extensionRules.Add(extRuleCust1NoAnsw);
				extRuleCust1NoAnsw = this.GetRuleFromProfile(RuleConditionType.Failure, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, new string[] { "AvailableDummy" });
				if (extRuleCust1NoAnsw == null && this.Custom1Dummy.ForwardingRules.Length > _updIndA)
				{
					extRuleCust1NoAnsw = this.UpdateExtRule(this.Custom1Dummy.ForwardingRules[_updIndA++], RuleConditionType.Failure, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
				}
				else if (extRuleCust1NoAnsw == null)
				{
					extRuleCust1NoAnsw = this.CreateForwardRule(ext, RuleConditionType.Failure, RuleHoursType.AllDay, RuleCallTypeType.InternalCallers, destCust1PhBsy, destTypeCust1PhBsy, root);
					extensionRules1.Add(extRuleCust1NoAnsw);
					this.AddIndToDict(ref _mapIndA, extensionRules1.Count - 1, extensionRules.Count);
				}
				extensionRules.Add(extRuleCust1NoAnsw);
			}
			// Same lookup-or-create logic as the out-of-office profile, using the "Custom 1" name.
			FwdProfile profile = null;
			if (!this._newExt)
			{
				profile = this.GetFwProfile("Custom 1");
			}
			if (this._newExt || profile == null)
			{
				profile = ext.CreateFwdProfile("Custom 1");
			}
			// SaveDummyProfile runs only after the dummy was loaded and more rules were rewritten
			// or created than the dummy had slots. In that case _mapIndA holds the positions of
			// the new rules.
			if (this._cust1DummyProf != null && extensionRules1.Count > this.Custom1Dummy.ForwardingRules.Length)
			{
				this.SaveDummyProfile(this._cust1DummyProf, extensionRules1, extensionRules, _mapIndA);
			}
			// Unlike SaveOutOfficeData, the built rules are not cached in _profNameToFwRules.
			profile.ForwardingRules = extensionRules.ToArray();
			profile.Save();
			return profile;
		}

		/// <summary>
		/// Loaded once and cached in _cust1DummyProf. When the name lookup finds nothing, the
		/// profile is created on this._extension.
		/// </summary>
		private FwdProfile Custom1Dummy
		{
			get
			{
				if (this._cust1DummyProf == null)
				{
					this._cust1DummyProf = this.GetFwProfile("CustomDummy 1");
					if (this._cust1DummyProf == null)
					{
						this._cust1DummyProf = this._extension.CreateFwdProfile("CustomDummy 1");
					}
				}
				return this._cust1DummyProf;
			}
		}
	}
}
