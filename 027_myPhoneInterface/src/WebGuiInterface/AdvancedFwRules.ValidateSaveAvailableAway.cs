/*
 * Validates the advanced call-forwarding form and turns its choices into forwarding profiles for
 * an extension's available and away states. ValidateRules checks each rule field tab by tab and
 * switches the tab control to the first tab that fails. SaveAvailableData and SaveAwayData each
 * write a few extension properties into the caller's dictionary. Each then builds an ordered rule
 * list, reusing the rules of a companion dummy profile position by position and creating any extra
 * ones, and saves the real profile with that list. The rule arrays are also recorded in
 * _profNameToFwRules under the dummy profile's name.
 */
using Gizmox.WebGUI.Common;
using myPhoneInterface;
using myPhoneInterface.Base_Controls;
using System;
using System.Security.AccessControl;
using SOLLAVEX.Configuration;
using SOLLAVEX.TASVN.Common;
using Gizmox.WebGUI.Forms;
using System.Collections.Generic;
using System.Linq;

namespace WebGuiInterface
{
	public partial class AdvancedFwRules : BaseControl
	{
		/// <summary>
		/// Returns true without checking anything until _loaded is set. Otherwise it runs the
		/// checks in a fixed order, stops at the first failure and selects the tab holding the bad
		/// field. The third argument to ValidateFwRule is the same tab index that gets selected.
		/// </summary>
		public bool ValidateRules()
		{
			if (!_loaded)
			{
				return true;
			}
			// The no-answer timeout on tab 0 is checked before any rule field, together with its
			// help label.
			if (!ValidateTimeout(noAnswTimeout, ifHlpLabel))
			{
				advFwRulesTabControl.SelectedIndex = 0;
				return false;
			}

			// Tab 0 covers the free-text targets of the available no-answer and busy rules, plus
			// their different-behaviour variants.
			if (!ValidateFwRule(skypeAvNoAnswRadioButton, skypeAvNoAnswTextBox, 0))
			{
				advFwRulesTabControl.SelectedIndex = 0;
				return false;
			}
			if (!ValidateFwRule(skypeAvNoAnswDiffRadioButton, skypeAvNoAnswDiffTextBox, 0))
			{
				advFwRulesTabControl.SelectedIndex = 0;
				return false;
			}
			if (!ValidateFwRule(skypeAvPhBsyRadioButton, skypeAvPhBsyTextBox, 0))
			{
				advFwRulesTabControl.SelectedIndex = 0;
				return false;
			}
			if (!ValidateFwRule(skypeAvPhBsyDiffRadioButton, skypeAvPhBsyDiffTextBox, 0))
			{
				advFwRulesTabControl.SelectedIndex = 0;
				return false;
			}



			// Tab 3's rule fields are checked here, but its timeout is checked only after tabs 1
			// and 2.
			if (!ValidateFwRule(skypeCNoAnswRadioButton, skypeCNoAnswTextBox, 3))
			{
				advFwRulesTabControl.SelectedIndex = 3;
				return false;
			}
			if (!ValidateFwRule(skypeCNoAnswDiffRadioButton, skypeCNoAnswDiffTextBox, 3))
			{
				advFwRulesTabControl.SelectedIndex = 3;
				return false;
			}
            if (!ValidateFwRule(skypeCPhBsyRadioButton, skypeCPhBsyTextBox, 3))
			{
				advFwRulesTabControl.SelectedIndex = 3;
				return false;
			}
            if (!ValidateFwRule(skypeCPhBsyDiffRadioButton, skypeCPhBsyDiffTextBox, 3))
			{
				advFwRulesTabControl.SelectedIndex = 3;
				return false;
			}


			// Tab 1 holds the away fields; the deflect text box is paired with
			// deflectAwayRadioButton.
			if (!ValidateFwRule(extSkypeAwayIntRadioButton, extOrSkypeAwayIntTextBox, 1))
			{
				advFwRulesTabControl.SelectedIndex = 1;
				return false;
			}
			if (!ValidateFwRule(skypeAwayExtRadioButton, extOrSkypeAwayExtTextBox, 1))
			{
				advFwRulesTabControl.SelectedIndex = 1;
				return false;
			}
			if (!ValidateFwRule(deflectAwayRadioButton, deflAwayTextBox, 1))
			{
				advFwRulesTabControl.SelectedIndex = 1;
				return false;
			}
            
			if (!ValidateFwRule(skypeOutOffIntRadioButton, skypeOutOffTextBox, 2))
			{
				advFwRulesTabControl.SelectedIndex = 2;
				return false;
			}
			if (!ValidateFwRule(skypeOutOffExtRadioButton, extOrSkypeExternalTextBox, 2))
			{
				advFwRulesTabControl.SelectedIndex = 2;
				return false;
			}
            if (!ValidateFwRule(deflOutOffRadioButton, deflOutOffTextBox, 2))
			{
				advFwRulesTabControl.SelectedIndex = 2;
				return false;
			}



			// Because of this order, a bad field on tab 1 is reported before a bad timeout on tab
			// 3, even though tab 3's rule fields were checked earlier.
			if (!ValidateTimeout(timeoutNoAnswTextBox, timeoutLabel))
			{
				advFwRulesTabControl.SelectedIndex = 3;
				return false;
			}

			// Tab 4's fields come last; true is returned only when every check above passed.
			if (!ValidateFwRule(extOrSkypeIntRadioButton, extOrSkypeIntTextBox, 4))
			{
				advFwRulesTabControl.SelectedIndex = 4;
				return false;
			}
			if (!ValidateFwRule(extOrSkypeExtRadioButton, extOrSkypeExtTextBox, 4))
			{
				advFwRulesTabControl.SelectedIndex = 4;
				return false;
			}
			if (!ValidateFwRule(deflCustRadioButton, deflCustTextBox, 4))
			{
				advFwRulesTabControl.SelectedIndex = 4;
				return false;
			}
			return true;
		}
		/// <summary>
		/// Returns the combo box's current selection. The save methods reach it through a
		/// GetSelItemDlg passed to Invoke rather than reading the combo box directly.
		/// </summary>
		private object GetSelectedItem(ComboBox comboItem)
		{
				return comboItem.SelectedItem;
		}

		/// <summary>
		/// Builds the available-state rules in a fixed order. First the no-answer (CFNA) rule, then
		/// its InsideTimeRange variant if noAnswDiffBehavCheckBox is ticked. Next a CFB and a CFI
		/// rule sharing one destination, then their InsideTimeRange variants if
		/// phBsyDiffBehavCheckBox is ticked. That yields 3 to 6 rules; with both boxes ticked the
		/// order is CFNA, CFNA, CFB, CFI, CFB, CFI.
		/// </summary>
		FwdProfile SaveAvailableData(Extension ext, string mobileNo, Dictionary<string, DNProperty> dnPropDict)
		{
			PhoneSystem ph = PhoneSystem.Root;

			// destination and destType are shared by every section and never reset between them,
			// so a section that matches no branch keeps the previous section's values.
			object destination = null;
			DestinationType destType = DestinationType.None;
			ExtensionRule rule;
			List<ExtensionRule> rules = new List<ExtensionRule>();

			
			// Timeout, busy detection and ring-mobile settings are stored in the caller's
			// dictionary, with checkboxes written as "1" or "0"; nothing in this method saves
			// them.
			dnPropDict[ParameterDefinitions.ExtAvailableTimeout.Name] = (WriteProperty(ParameterDefinitions.ExtAvailableTimeout, noAnswTimeout.Text.Trim()));
			dnPropDict[ParameterDefinitions.ExtAvBusyDetect.Name] = (WriteProperty(ParameterDefinitions.ExtAvBusyDetect, usePhoneCheckBox.Checked ? "1" : "0"));
			dnPropDict[ParameterDefinitions.RingMobileAv.Name] = (WriteProperty(ParameterDefinitions.RingMobileAv, ringMobileCheckBox.Checked ? "1" : "0"));
			// Position in the dummy profile's rule array. It advances only when an existing rule
			// is reused, so once it reaches the array length every later rule is created instead.
			int index = 0;
			// The dummy profile is fetched by name and created when missing, so it exists before
			// its ForwardingRules are read.
			_avDummyProf = GetFwProfile("AvailableDummy");
			if (_avDummyProf == null)
			{
				_avDummyProf = ext.CreateFwdProfile("AvailableDummy");
			}
			//what to do when no answer
			//To voice mail when no answer
			if (voiceMaillNoAnswRadioButton.Checked)
			{
				destination = ext;
				destType = DestinationType.VoiceMail;
			}
			//To mobile number when no answer
			else if (mobileNoAnswAvRadioButton.Checked)
			{
				destination = mobileNo;
				// A mobile target is routed as RemoteHuntgroup when the paired checkbox is ticked
				// and as ExternalNodeContinue otherwise. The same choice recurs for every mobile
				// and free-text target below.
				destType = skypeAvNoAnswCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//Forward to extensions... wenn no answer
			else if (toExtensNoAnswRadioButton.Checked)
			{
				// The combo box is read through Invoke rather than directly. Its selection is cast
				// to GenericComboItem, so an empty selection leaves item null and the previous
				// destination values are kept.
				GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
				GenericComboItem item = Invoke(dlg, extensionsNoAnswComboBox) as GenericComboItem;
				if (item != null)
				{
					destination = item.value;
					destType = GetDestType(item);
				}
			}
			else if (skypeAvNoAnswRadioButton.Checked)
			{
				// Free text is trimmed here; ValidateRules checks this same radio button and text
				// box pair.
				destination = skypeAvNoAnswTextBox.Text.Trim();
				destType = skypeAvNoAnswCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//reject when no answer
			else if (disconnectRadioButton.Checked)
			{
				// Only destType is reset; destination keeps whatever was last assigned (null for
				// this first rule).
				destType = DestinationType.None;
			}
			// The rule at this position is updated in place if the dummy profile has one;
			// otherwise a new rule is created on the extension. With the different-behaviour box
			// ticked, this rule covers OutsideTimeRange calls and the next covers InsideTimeRange;
			// unticked, it covers All.
			if (_avDummyProf.ForwardingRules.Length > index)
			{
				rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFNA, RuleHoursType.Default,
				noAnswDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			else
			{
				rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFNA, RuleHoursType.Default,
				noAnswDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			rules.Add(rule);
			// The InsideTimeRange variant is built only when the box is ticked, which is what
			// makes the rule count vary.
			if (noAnswDiffBehavCheckBox.Checked)
			{
				//To voice mail when no answer
				if (toVMNoAnswDiffBehRadioButton.Checked)
				{
					destination = ext;
					destType = DestinationType.VoiceMail;
				}
				//To mobile number when no answer
				else if (mobileNoAnswDiffBehAvRadioButton.Checked)
				{
					destination = mobileNo;
					destType = skypeAvNoAnswDiffCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
				}
				//Forward to extensions... wenn no answer
				else if (toExtNoAnswDiffBehRadioButton.Checked)
				{
					GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
					GenericComboItem item = Invoke(dlg, extNoAnswDiffBehavComboBox) as GenericComboItem;
					if (item != null)
					{
						destination = item.value;
						destType = GetDestType(item);
					}
				}
				else if (skypeAvNoAnswDiffRadioButton.Checked)
				{
					destination = skypeAvNoAnswDiffTextBox.Text.Trim();
					destType = skypeAvNoAnswDiffCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
				}
				//reject when no answer
				else if (disconnNoAnswDiffBehavRadioButton.Checked)
				{
					destType = DestinationType.None;
				}
				if (_avDummyProf.ForwardingRules.Length > index)
				{
					rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFNA, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				else
				{
					rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFNA, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				rules.Add(rule);
			}

			//what to do when phone busy
			//To voice mail when busy
			if (voiceMailPhoneBsyRadioButton.Checked)
			{
				destination = ext;
				destType = DestinationType.VoiceMail;
			}
			//To mobile number when busy
			else if (mobilePhBsyAvRadioButton.Checked)
			{
				destination = mobileNo;
				destType = skypeAvPhBsyCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//Forward to extensions
			else if (extensionPhoneBsyRadioButton.Checked)
			{
				GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
				GenericComboItem item = Invoke(dlg, extensionsPhoneBsyComboBox) as GenericComboItem;
				if (item != null)
				{
					destination = item.value;
					destType = GetDestType(item);
				}
			}
			//Forward to extension or Skype Number
			else if (skypeAvPhBsyRadioButton.Checked)
			{
				destination = skypeAvPhBsyTextBox.Text.Trim();
				destType = skypeAvPhBsyCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//give busy signal
			else if (giveBusyRadioButton.Checked)
			{
				destType = DestinationType.None;
			}
			// The busy target is written twice, as ExtUnavailableCFB and then as
			// ExtUnavailableCFI, with identical hours, call type and destination.
			if (_avDummyProf.ForwardingRules.Length > index)
			{
				rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFB, RuleHoursType.Default,
				 phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			else
			{
				rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFB, RuleHoursType.Default,
				phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			rules.Add(rule);
			if (_avDummyProf.ForwardingRules.Length > index)
			{
				rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFI, RuleHoursType.Default,
				phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			else
			{
				rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFI, RuleHoursType.Default,
				phBsyDiffBehavCheckBox.Checked ? RuleCallTypeType.OutsideTimeRange : RuleCallTypeType.All, destination, destType, ph);
			}
			rules.Add(rule);
			// The InsideTimeRange busy variants follow the same CFB-then-CFI pattern with one
			// shared destination.
			if (phBsyDiffBehavCheckBox.Checked)
			{
				//To voice mail when busy
				if (vmPhBsyDiffBehRadioButton.Checked)
				{
					destination = ext;
					destType = DestinationType.VoiceMail;
				}
				//To mobile number when busy
				else if (mobilePhBsyDiffBehAvRadioButton.Checked)
				{
					destination = mobileNo;
					destType = skypeAvPhBsyDiffCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
				}
				//Forward to extensions
				else if (extPhBusyDiffBehRadioButton.Checked)
				{
					GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
					GenericComboItem item = Invoke(dlg, extPhBsyDiffBehComboBox) as GenericComboItem;
					if (item != null)
					{
						destination = item.value;
						destType = GetDestType(item);
					}
				}
				//Forward to extension or Skype Number
				else if (skypeAvPhBsyDiffRadioButton.Checked)
				{
					destination = skypeAvPhBsyDiffTextBox.Text.Trim();
					destType = skypeAvPhBsyDiffCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
				}
				//give busy signal
				else if (disconnectPhBsyRadioButton.Checked)
				{
					destType = DestinationType.None;
				}
				if (_avDummyProf.ForwardingRules.Length > index)
				{
					rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFB, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				else
				{
					rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFB, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				rules.Add(rule);
				if (_avDummyProf.ForwardingRules.Length > index)
				{
					rule = UpdateExtRule(_avDummyProf.ForwardingRules[index++], RuleConditionType.ExtUnavailableCFI, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				else
				{
					rule = CreateForwardRule(ext, RuleConditionType.ExtUnavailableCFI, RuleHoursType.Default,
					RuleCallTypeType.InsideTimeRange, destination, destType, ph);
				}
				rules.Add(rule);
			}
			FwdProfile profile = null;
			// The complete list is kept in _avProfileRules before any profile is saved.
			_avProfileRules = rules;
			// For a new extension the lookup is skipped and a fresh "Available" profile is always
			// created; otherwise the existing one is reused and created only if missing.
			if (!_newExt)
			{
				profile = GetFwProfile("Available");
			}
			if (_newExt || profile == null)
			{
				profile = ext.CreateFwdProfile("Available");
			}

			// If more rules were built than the dummy held, the dummy takes the whole list and is
			// saved, and the real profile is given the dummy's array. For example, a dummy with 3
			// rules and both boxes ticked gives 6 > 3. Otherwise the real profile and the map each
			// get a fresh array of the list, and the dummy is not saved.
			if (rules.Count > _avDummyProf.ForwardingRules.Length)
			{
				//get dummy prof turn on tracking create and update rules if needed
				_avDummyProf.ForwardingRules = rules.ToArray();
				_avDummyProf.Save();
				_profNameToFwRules[_avDummyProf.Name] = _avDummyProf.ForwardingRules;
				profile.ForwardingRules = _avDummyProf.ForwardingRules;
			}
			else
			{
				profile.ForwardingRules = rules.ToArray();
				_profNameToFwRules["AvailableDummy"] = rules.ToArray();
			}
			// The real profile is saved in both branches before it is returned.
			profile.Save();
			return profile;
		}

		/// <summary>
		/// Builds the away-state rules: one for InsideTimeRange calls (internal) and one for
		/// OutsideTimeRange calls (external). Each is followed by a Default-hours voicemail rule
		/// when its dontFwrd checkbox is ticked, giving 2 to 4 rules. Reuse through the AwayDummy
		/// profile and saving to the "Away" profile work as in SaveAvailableData.
		/// </summary>
		FwdProfile SaveAwayData(Extension ext, string mobileNo, bool specificHours, List<HourRangeLocal> hoursRange, Dictionary<string, DNProperty> dnPropDict)
		{
			PhoneSystem ph = PhoneSystem.Root;

			object destination = null;
			DestinationType destType = DestinationType.None;
			ExtensionRule rule;
			List<ExtensionRule> rules = new List<ExtensionRule>();

			int index = 0;

			// Only the ring-mobile-away flag goes into the dictionary here, as "1" or "0".
			dnPropDict[ParameterDefinitions.RingMobileAway.Name] = (WriteProperty(ParameterDefinitions.RingMobileAway, ringMobileAwayCheckBox.Checked ? "1" : "0"));

			_awayDummyProf = GetFwProfile("AwayDummy");
			if (_awayDummyProf == null)
			{
				_awayDummyProf = ext.CreateFwdProfile("AwayDummy");
			}

			//away to int	
			//To voice mail when away
			if (voiceMailAwayIntRadioButton.Checked)
			{
				destination = ext;
				destType = DestinationType.VoiceMail;
			}
			//To mobile number when away away internal
			else if (mobileAwayInternalRadioButton.Checked)
			{
				destination = mobileNo;
				destType = boomerangAwayIntCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//Forward to extensions 
			else if (extensionAwayIntlRadioButton.Checked)
			{
				GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
				GenericComboItem item = Invoke(dlg, extensionsAwayIntComboBox) as GenericComboItem;
				if (item != null)
				{
					destination = item.value;
					destType = GetDestType(item);
				}
			}
			//Forward to extension or Skype Number
			else if (extSkypeAwayIntRadioButton.Checked)
			{
				// Unlike the available-state targets, away free text is used as entered, without
				// trimming.
				destination = extOrSkypeAwayIntTextBox.Text.ToString();
				destType = boomerangAwayIntCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			// These are the hours applied when a dontFwrd checkbox is ticked. Without specific
			// hours they are OutsideWorkHours. With specific hours, a null last entry in
			// hoursRange gives OutsideWorkDayRange and a non-null one gives InsideWorkDayRange.
			RuleHoursType workHours = RuleHoursType.OutsideWorkHours;
			if (specificHours)
			{
				// When specificHours is true, hoursRange needs at least one entry, because its
				// last element is indexed directly.
				workHours = hoursRange[hoursRange.Count - 1] == null ? RuleHoursType.OutsideWorkDayRange : RuleHoursType.InsideWorkDayRange;
			}
			// With dontFwrdAwayIntCheckBox unticked, Default hours are used whatever workHours
			// holds.
			if (_awayDummyProf.ForwardingRules.Length > index)
			{
				rule = UpdateExtRule(_awayDummyProf.ForwardingRules[index++], RuleConditionType.ExtAwayStatus,
				dontFwrdAwayIntCheckBox.Checked ? workHours : RuleHoursType.Default, RuleCallTypeType.InsideTimeRange, destination, destType, ph);
			}
			else
			{
				rule = CreateForwardRule(ext, RuleConditionType.ExtAwayStatus,
				dontFwrdAwayIntCheckBox.Checked ? workHours : RuleHoursType.Default, RuleCallTypeType.InsideTimeRange, destination, destType, ph);
			}
			// The test reads the hours type the rule actually ended up with, so hoursRange is
			// attached only when one of the two day-range types was applied.
			if (rule.Conditions.Hours.Type == RuleHoursType.InsideWorkDayRange || rule.Conditions.Hours.Type == RuleHoursType.OutsideWorkDayRange)
			{
				rule.HoursRanges = GetHoursRange(hoursRange, rule);
			}
			rules.Add(rule);
			// With the box ticked, the restricted-hours rule above is followed by an internal rule
			// with Default hours that sends calls to the extension's voicemail.
			if (dontFwrdAwayIntCheckBox.Checked)
			{
				if (_awayDummyProf.ForwardingRules.Length > index)
				{
					rule = UpdateExtRule(_awayDummyProf.ForwardingRules[index++], RuleConditionType.ExtAwayStatus,
					RuleHoursType.Default, RuleCallTypeType.InsideTimeRange, ext, DestinationType.VoiceMail, ph);
				}
				else
				{
					rule = CreateForwardRule(ext, RuleConditionType.ExtAwayStatus,
					RuleHoursType.Default, RuleCallTypeType.InsideTimeRange, ext, DestinationType.VoiceMail, ph);
				}
				rules.Add(rule);
			}

			//away to ext			
			//Voice mail
			if (voiceMailAwayExtRadioButton.Checked)
			{
				destination = ext;
				destType = DestinationType.VoiceMail;
			}
			//mobile number
			else if (mobileAwayExternalRadioButton.Checked)
			{
				destination = mobileNo;
				destType = boomerangAwayExtCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//Forward to extensions 
			else if (extAwayExtRadioButton.Checked)
			{
				GetSelItemDlg dlg = new GetSelItemDlg(GetSelectedItem);
				GenericComboItem item = Invoke(dlg, extensionsAwayExtComboBox) as GenericComboItem;
				if (item != null)
				{
					destination = item.value;
					destType = GetDestType(item);
				}
			}
			//Forward to extension or Skype Number
			else if (skypeAwayExtRadioButton.Checked)
			{
				destination = extOrSkypeAwayExtTextBox.Text.ToString();
				destType = boomerangAwayExtCheckBox.Checked ? DestinationType.RemoteHuntgroup : DestinationType.ExternalNodeContinue;
			}
			//deflect
			else if (deflectAwayRadioButton.Checked)
			{
				// Only the external section offers a deflect choice; its text becomes the
				// destination with DestinationType.Deflect.
				destination = deflAwayTextBox.Text.ToString();
				destType = DestinationType.Deflect;
			}

			// Same reuse-or-create step as for internal calls, but for OutsideTimeRange calls and
			// governed by dontFwrAwayExtCheckBox.
			if (_awayDummyProf.ForwardingRules.Length > index)
			{
				rule = UpdateExtRule(_awayDummyProf.ForwardingRules[index++], RuleConditionType.ExtAwayStatus,
				dontFwrAwayExtCheckBox.Checked ? workHours : RuleHoursType.Default, RuleCallTypeType.OutsideTimeRange, destination, destType, ph);
			}
			else
			{
				rule = CreateForwardRule(ext, RuleConditionType.ExtAwayStatus,
				dontFwrAwayExtCheckBox.Checked ? workHours : RuleHoursType.Default, RuleCallTypeType.OutsideTimeRange, destination, destType, ph);
			}
			if (rule.Conditions.Hours.Type == RuleHoursType.InsideWorkDayRange || rule.Conditions.Hours.Type == RuleHoursType.OutsideWorkDayRange)
			{
				rule.HoursRanges = GetHoursRange(hoursRange, rule);
			}
			rules.Add(rule);
			// Mirrors the internal voicemail rule, for external calls.
			if (dontFwrAwayExtCheckBox.Checked)
			{
				if (_awayDummyProf.ForwardingRules.Length > index)
				{
					rule = UpdateExtRule(_awayDummyProf.ForwardingRules[index++], RuleConditionType.ExtAwayStatus,
					RuleHoursType.Default, RuleCallTypeType.OutsideTimeRange, ext, DestinationType.VoiceMail, ph);
				}
				else
				{
					rule = CreateForwardRule(ext, RuleConditionType.ExtAwayStatus,
					RuleHoursType.Default, RuleCallTypeType.OutsideTimeRange, ext, DestinationType.VoiceMail, ph);
				}
				rules.Add(rule);
			}

			FwdProfile profile = null;
			if (!_newExt)
			{
				profile = GetFwProfile("Away");
			}
			if (_newExt || profile == null)
			{
				profile = ext.CreateFwdProfile("Away");
			}

			// Same save scheme as the available profile, recorded in the map under "AwayDummy".
			if (rules.Count > _awayDummyProf.ForwardingRules.Length)
			{
				//get dummy prof turn on tracking create and update rules if needed
				_awayDummyProf.ForwardingRules = rules.ToArray();
				_awayDummyProf.Save();
				_profNameToFwRules[_awayDummyProf.Name] = _awayDummyProf.ForwardingRules;
				profile.ForwardingRules = _awayDummyProf.ForwardingRules;
			}
			else
			{
				profile.ForwardingRules = rules.ToArray();
				_profNameToFwRules["AwayDummy"] = rules.ToArray();
			}
			profile.Save();
			return profile;
		}
	}
}
