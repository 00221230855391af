/*
 * Edits an extension's office-hours settings in a WebGUI control: a numeric property holding bit
 * flags, plus office and away hour lists kept in a forwarding profile named "CustomHours".
 * LoadData unpacks the flags into the radio buttons and check boxes, then LoadCustomHours fills
 * the two hour lists from that profile's first two rules and keeps copies in the Configure
 * buttons' Tag properties. The Configure buttons pass those same list objects to a
 * SetUpSpecificHours dialog. The host then calls ValiDateData, SaveSettings, SaveCustomHours and
 * UpdateProfiles, which read the lists and controls back into the extension. A trailing null in a
 * list is a marker for the Specific hours type rather than an hour range, so every count and
 * comparison here leaves it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using SOLLAVEX.Configuration;
using Control = System.Windows.Forms.Control;


namespace WebGuiInterface
{
	public class ExtCustomHours : Base_Controls.BaseControl
	{
		#region Fields

		/// <summary>
		///   Used to set specific office or custom away hours
		/// </summary>
		private SetUpSpecificHours _setHoursDlg;

		/// <summary>
		///   It is used to keep office hours in specific format
		/// </summary>
		private List<HourRangeLocal> _hoursRangeOffice;

		/// <summary>
		///   It is used to keep away hours in specific format
		/// </summary>
		private List<HourRangeLocal> _hourRangeAway;

		#region Bit value
		/// <summary>
		/// Flag masks combined by SaveSettings and tested by LoadData; for example, a stored value
		/// of 11 is 1|2|8, meaning global office hours, switch status and set away status.
		/// </summary>
		private byte _offHoursByte = 1; // 0000 0001
		private byte _autoSwitchOutOffByte = 2; // 0000 0010
		private byte _autoLogOutByte = 4; // 0000 0100
		private byte _awayStatByte = 8; // 0000 1000
		private byte _disableOutCallsByte = 16; // 0001 0000
		private byte _autoLogOutAwayByte = 32; // 0010 0000
		private byte _disblOutCallsAwayByte = 64; // 0100 0000
		#endregion

		#endregion

		#region Constructor

		public ExtCustomHours()
		{
			InitializeComponent();
			Tag = offHrsToolTip;
			// In the free version the whole action panel is disabled here, and
			// setStatusAwayCheckBox_CheckedChanged then changes nothing, so these controls stay
			// disabled.
			if (Utilities.IsFreeVersion)
			{
				Utilities.DisableControls(actionCtrlsPanel.Controls, true);
			}
		}
		#endregion

		#region Methods
		public void LoadData(SOLLAVEX.Configuration.Extension ext)
		{
			// Both handlers run with null arguments to sync the Configure buttons and away panel
			// to the current check states before any flags are read; the event arguments are never
			// used.
			specificOffHrsRadioButton_CheckedChanged(null, null);
			setStatusAwayCheckBox_CheckedChanged(null, null);

			SOLLAVEX.Configuration.DNProperty prop = ext.GetPropertyByName(ParameterDefinitions.OfficeHoursProp.Name);
			if (prop != null)
			{
				// The cast keeps only the low 8 bits of the parsed integer, which is enough room
				// for all seven masks.
				byte propByte = (byte)Utilities.StringToInt(prop.Value);
				globalOffHrsRadioButton.Checked = (_offHoursByte & propByte) == _offHoursByte;
				specificOffHrsRadioButton.Checked = !globalOffHrsRadioButton.Checked;
				switchStatusCheckBox.Checked = (_autoSwitchOutOffByte & propByte) == _autoSwitchOutOffByte;
				logOutOfQueCheckBox.Checked = (_autoLogOutByte & propByte) == _autoLogOutByte;
				autoDbExtCheckBox.Checked = (_disableOutCallsByte & propByte) == _disableOutCallsByte;
				// Stores the loaded choice so SpecificHourChanged can tell whether the user
				// switched modes; if the property is missing, Tag stays null and
				// SpecificHourChanged reports no change.
				specificOffHrsRadioButton.Tag = specificOffHrsRadioButton.Checked;
				setStatusAwayCheckBox.Checked = (_awayStatByte & propByte) == _awayStatByte;
				// The two away sub-options are read from the flags only when the away flag is set;
				// otherwise their panel is disabled and they keep whatever state they already had.
				if (!setStatusAwayCheckBox.Checked)
				{
					Utilities.DisableControls(awayParentPanel.Controls, true);
				}
				else if (setStatusAwayCheckBox.Checked)
				{
					logOutOfQueAwayCheckBox.Checked = (_autoLogOutAwayByte & propByte) == _autoLogOutAwayByte;
					autoDbExtAwayCheckBox.Checked = (_disblOutCallsAwayByte & propByte) == _disblOutCallsAwayByte;
				}
			}

			// Runs even when the property is missing, in which case the controls keep their
			// designer defaults, with global hours selected.
			LoadCustomHours(ext);
		}
		#region Properties

		/// <summary>
		/// True when the mode differs from the one stored in the radio button's Tag, or when
		/// specific mode is on and the office list no longer matches the snapshot in
		/// configSpecificHrsButton.Tag. If there is no snapshot, the list overload of
		/// HaoursRangeEquals returns true, so only a mode switch counts.
		/// </summary>
		public bool SpecificHourChanged
		{
			get
			{
				if (specificOffHrsRadioButton.Tag != null)
				{
					return (specificOffHrsRadioButton.Checked != (bool) specificOffHrsRadioButton.Tag)
							 || (specificOffHrsRadioButton.Checked
								  && !HaoursRangeEquals((List<HourRangeLocal>) configSpecificHrsButton.Tag, _hoursRangeOffice));
				}
				return false;
			}
		}

		public bool UseSpecificHours
		{
			get
			{
				return specificOffHrsRadioButton.Checked;
			}
		}
		/// <summary>
		/// Returns the live list, including any trailing null marker, not a copy.
		/// </summary>
		public List<HourRangeLocal> OfficeHours
		{
			get
			{
				return _hoursRangeOffice;
			}
		}

		#endregion
		/// <summary>
		/// Validates data
		/// </summary>
		/// <returns>True if data are valid or false if not</returns>
		public bool ValiDateData()
		{
			// A list holding only the trailing null marker counts as empty. For example, [null]
			// shows the office-hours error and returns false before the away check runs.
			if(specificOffHrsRadioButton.Checked)
			{
				if(_hoursRangeOffice == null || _hoursRangeOffice.Count == 0 || (_hoursRangeOffice.Count == 1 &&
					 _hoursRangeOffice[_hoursRangeOffice.Count - 1] == null))
				{
					Utilities.SetError(configSpecificHrsButton, specificOffHrsRadioButton);
					Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("editext.officehrs.offhrserr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			Utilities.ClearError(configSpecificHrsButton, specificOffHrsRadioButton);

			if (setStatusAwayCheckBox.Checked)
			{
				if (_hourRangeAway == null || _hourRangeAway.Count == 0 || (_hourRangeAway.Count == 1 &&
					 _hourRangeAway[_hourRangeAway.Count - 1] == null))
				{
					Utilities.SetError(configAwayStatusButton, setStatusAwayCheckBox);
					Gizmox.WebGUI.Forms.MessageBox.Show(Base_Controls.Language.GetTranslation("editext.officehrs.awayhrserr"), Base_Controls.Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			Utilities.ClearError(configAwayStatusButton, setStatusAwayCheckBox);
			return true;
		}
		/// <summary>
		/// An empty officeHoursVal makes the method rebuild the value from the controls; any other
		/// value is stored unchanged. For example, global hours plus away status plus log out while
		/// away gives 1|8|32 = 41, stored as "41". The value actually stored is returned.
		/// </summary>
		public string SaveSettings(SOLLAVEX.Configuration.Extension ext, string officeHoursVal)
		{
			if(officeHoursVal == string.Empty)
			{
				byte boolFlag = 0;
				officeHoursVal = ((globalOffHrsRadioButton.Checked ? _offHoursByte : boolFlag) |
							 (switchStatusCheckBox.Checked ? _autoSwitchOutOffByte : boolFlag) |
							 (logOutOfQueCheckBox.Checked ? _autoLogOutByte : boolFlag) |
							 (autoDbExtCheckBox.Checked ? _disableOutCallsByte : boolFlag) |
							 (setStatusAwayCheckBox.Checked ? _awayStatByte : boolFlag) |
							 (logOutOfQueAwayCheckBox.Checked ? _autoLogOutAwayByte : boolFlag) |
							 (autoDbExtAwayCheckBox.Checked ? _disblOutCallsAwayByte : boolFlag)
							).ToString();
			}
			Utilities.CreateOrUpdateProp(ext, officeHoursVal, ParameterDefinitions.OfficeHoursProp);
			return officeHoursVal;
		}

		/// <summary>
		/// Disposes the previous dialog, which may have been the away dialog, before opening a new
		/// one. The list is created first so the dialog always receives the field's own non-null
		/// list instance.
		/// </summary>
		private void configSpecificHrsButton_Click(object sender, EventArgs e)
		{
			if (_setHoursDlg != null)
			{
				_setHoursDlg.Dispose();
			}
			if (_hoursRangeOffice == null)
			{
				_hoursRangeOffice = new List<HourRangeLocal>();
			}
			_setHoursDlg = new SetUpSpecificHours(_hoursRangeOffice, Base_Controls.Language.GetTranslation("editext.officehrs.confighrsoffice"), false);
			_setHoursDlg.ShowDialog();
		}

		private void configAwayStatusButton_Click(object sender, EventArgs e)
		{
			if (_setHoursDlg != null)
			{
				_setHoursDlg.Dispose();
			}
			if (_hourRangeAway == null)
			{
				_hourRangeAway = new List<HourRangeLocal>();
			}
			_setHoursDlg = new SetUpSpecificHours(_hourRangeAway, Base_Controls.Language.GetTranslation("editext.officehrs.confighrsaway"), true);
			_setHoursDlg.ShowDialog();
		}

		/// <summary>
		/// All three profiles are updated from the office list; the away list is not used here.
		/// </summary>
		public void UpdateProfiles(SOLLAVEX.Configuration.Extension ext)
		{
			var phoneSystem = SOLLAVEX.Configuration.PhoneSystem.Root;
			var useGlobalHours = globalOffHrsRadioButton.Checked;
			
			UpdateProfile("Away", ext, phoneSystem, useGlobalHours, _hoursRangeOffice);
			UpdateProfile("Out of office", ext, phoneSystem, useGlobalHours, _hoursRangeOffice);
			UpdateProfile("Custom 2", ext, phoneSystem, useGlobalHours, _hoursRangeOffice);
		}

		/// <summary>
		/// Rules with Always hours are copied unchanged. In global mode, NotSpecific and Specific
		/// rules are switched to the system Office hours type. Otherwise, Office rules and rules
		/// whose specific hours differ from the list get new ranges from CreateHoursRange, which
		/// also sets their hours type. The profile is saved only if some rule changed.
		/// </summary>
		private void UpdateProfile(string profileName,
								   SOLLAVEX.Configuration.Extension ext,
								   SOLLAVEX.Configuration.PhoneSystem ps,
								   bool globalOffHours,
								   List<HourRangeLocal> hoursRangeOff)
		{
			SOLLAVEX.Configuration.FwdProfile fwdProfile = GetFwProfile(profileName, ext);
			bool saveProfile = false;

			// Every rule is written back at its own index, so the array keeps the original order
			// and length.
			ExtensionRule[] rules = new ExtensionRule[fwdProfile.ForwardingRules.Length];
			int i = 0;
			foreach (ExtensionRule rule in fwdProfile.ForwardingRules)
			{
				if (rule.Conditions.Hours.Type != RuleHoursType.Always)
				{
					if (globalOffHours)
					{
						if (rule.Conditions.Hours.Type == RuleHoursType.NotSpecific ||
							 rule.Conditions.Hours.Type == RuleHoursType.Specific)
						{
							rule.Conditions.Hours = ps.GetRuleHourTypeByType(RuleHoursType.Office);
							saveProfile = true;
							rules[i++] = rule;
							// Skips the shared store below so the changed rule is not stored
							// twice.
							continue;
						}
					}
					if (!globalOffHours)
					{
						if (rule.Conditions.Hours.Type == RuleHoursType.Office ||
							 rule.Conditions.Hours.Type == RuleHoursType.Always ||
							 (SpecificHoursChanged(rule, hoursRangeOff)))
						{
							rule.HoursRanges = CreateHoursRange(hoursRangeOff, rule);
							saveProfile = true;
						}
					}
				}
				rules[i++] = rule;
			}
			if (saveProfile)
			{
				fwdProfile.ForwardingRules = rules;
				fwdProfile.Save();
			}
		}

		/// <summary>
		/// Needs at least two rules: rule 0 holds office hours and rule 1 holds away hours. If a
		/// rule has no ranges, its list keeps its previous value, which is null on first load.
		/// </summary>
		private void LoadCustomHours(SOLLAVEX.Configuration.Extension ext)
		{
			var fwdProfile = GetFwProfile("CustomHours", ext);
			if (fwdProfile != null && fwdProfile.ForwardingRules.Length > 1)
			{
				if (fwdProfile.ForwardingRules[0].HoursRanges.Length > 0)
				{
					_hoursRangeOffice = GetHoursRangeLocal(fwdProfile.ForwardingRules[0].HoursRanges);
					if (fwdProfile.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.Specific)
					{
						// Appends the marker so CreateHoursRange and the comparisons can tell that
						// this rule's type is Specific.
						_hoursRangeOffice.Add(null);
					}
					// A shallow copy: a new list that holds the same element objects. It is the
					// baseline SpecificHourChanged compares against.
					configSpecificHrsButton.Tag = new List<HourRangeLocal>(_hoursRangeOffice);
				}

				if (fwdProfile.ForwardingRules[1].HoursRanges.Length > 0)
				{
					_hourRangeAway = GetHoursRangeLocal(fwdProfile.ForwardingRules[1].HoursRanges);
					if (fwdProfile.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.Specific)
					{
						_hourRangeAway.Add(null);
					}
					configAwayStatusButton.Tag = new List<HourRangeLocal>(_hourRangeAway);
				}
			}
		}

		/// <summary>
		/// Does nothing until at least one list exists. An existing profile with two or more rules
		/// is rewritten only when either list differs from its rule. The extra true argument makes
		/// rules with Always hours get compared too.
		/// </summary>
		public void SaveCustomHours(SOLLAVEX.Configuration.Extension ext)
		{
			if (_hoursRangeOffice == null && _hourRangeAway == null)
			{
				return;
			}
			var fwdProfile = GetFwProfile("CustomHours", ext);
			if (fwdProfile == null)
			{
				fwdProfile = ext.CreateFwdProfile("CustomHours");
			}
			ExtensionRule[] rule;
			if (fwdProfile.ForwardingRules.Length > 1)
			{
				rule = fwdProfile.ForwardingRules;
				if (_hoursRangeOffice == null || !SpecificHoursChanged(rule[0], _hoursRangeOffice, true))
				{
					if (_hourRangeAway == null || !SpecificHoursChanged(rule[1], _hourRangeAway, true))
					{
						return;
					}
				}
			}
			else
			{
				// A missing profile, or one with fewer than two rules, gets two new rules: Always
				// hours, When_Busy, All_Calls, forwarded to voicemail. Their hours type is then
				// replaced when ranges are written below.
				rule = new ExtensionRule[2];
				var phoneSystem = SOLLAVEX.Configuration.PhoneSystem.Root;
				RuleHours ruleHours = phoneSystem.GetRuleHourTypeByType(RuleHoursType.Always);
				RuleCondition ruleCondition = phoneSystem.GetRuleConditionByType(RuleConditionType.When_Busy);
				RuleCallType ruleCallType = phoneSystem.GetRuleCallTypeByType(RuleCallTypeType.All_Calls);
				rule[0] = ext.CreateForwardingRule();
				rule[1] = ext.CreateForwardingRule();
				rule[0].Conditions.Hours = ruleHours;
				rule[0].Conditions.Condition = ruleCondition;
				rule[0].Conditions.CallType = ruleCallType;
				rule[0].Forward.To = DestinationType.Voicemail;
				rule[1].Conditions.Hours = ruleHours;
				rule[1].Conditions.Condition = ruleCondition;
				rule[1].Conditions.CallType = ruleCallType;
				rule[1].Forward.To = DestinationType.Voicemail;
			}
			// An empty list leaves its rule's ranges and type untouched, which also keeps
			// CreateHoursRange away from an empty list.
			if (_hoursRangeOffice != null && _hoursRangeOffice.Count > 0)
			{
				rule[0].HoursRanges = CreateHoursRange(_hoursRangeOffice, rule[0]);
			}
			if (_hourRangeAway != null && _hourRangeAway.Count > 0)
			{
				rule[1].HoursRanges = CreateHoursRange(_hourRangeAway, rule[1]);
				// Sets the hours type of rule 1 from the away list's own trailing null marker.
				rule[1].Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType(_hourRangeAway[_hourRangeAway.Count - 1] == null ? RuleHoursType.Specific : RuleHoursType.NotSpecific);
			}
			fwdProfile.ForwardingRules = rule;
			fwdProfile.Save();
		}

		/// <summary>
		/// Needs at least one element, and only the last element may be null: the last-element
		/// lookup throws on an empty list, and a null anywhere else throws when its fields are
		/// read. As a side effect it sets the rule's hours type. For example, [Mon 09:00-17:00, Tue
		/// 09:00-17:00, null] gives 2 ranges and the Specific type; the same list without the null
		/// gives the NotSpecific type.
		/// </summary>
		public HoursRange[] CreateHoursRange(List<HourRangeLocal> hoursRange, SOLLAVEX.Configuration.ExtensionRule extRule)
		{
			
			int hrRangeLength;
			RuleHoursType type = RuleHoursType.NotSpecific;
			if (hoursRange[hoursRange.Count - 1] == null)
			{
				hrRangeLength = hoursRange.Count - 1;
				type = RuleHoursType.Specific;
			}
			else
			{
				hrRangeLength = hoursRange.Count;
			}
			extRule.Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType(type);
			HoursRange[] ranges = new HoursRange[hrRangeLength];
			for (int i = 0; i < hrRangeLength; i++)
			{
				ranges[i] = extRule.CreateHoursRange();
				ranges[i].DayOfWeek = hoursRange[i].dayOfWeek;
				ranges[i].EndTime = hoursRange[i].EndTime;
				ranges[i].StartTime = hoursRange[i].StratTime;
			}
			return ranges;
		}

		/// <summary>
		/// Returns true at once when the list's marker disagrees with the stored type. NotSpecific
		/// is treated as changed when the list is null, empty or ends in null; Specific is treated
		/// as changed when the list is null, empty or does not end in null. Otherwise ranges are
		/// compared for NotSpecific and Specific, and for Always only when any extra argument is
		/// passed; its value is ignored. Office-type rules never count as changed.
		/// </summary>
		private bool SpecificHoursChanged(ExtensionRule rule, List<HourRangeLocal> hoursRangeList, params bool[] checkAllHours)
		{
			if (rule.Conditions.Hours.Type == RuleHoursType.NotSpecific)
			{
				if (hoursRangeList == null || hoursRangeList.Count == 0 ||
					 hoursRangeList[hoursRangeList.Count - 1] == null)
				{
					return true;
				}
			}
			if (rule.Conditions.Hours.Type == RuleHoursType.Specific)
			{
				if ((hoursRangeList == null || hoursRangeList.Count == 0 ||
					  hoursRangeList[hoursRangeList.Count - 1] != null))
				{
					return true;
				}
			}

			return (rule.Conditions.Hours.Type == RuleHoursType.NotSpecific ||
					  rule.Conditions.Hours.Type == RuleHoursType.Specific || (checkAllHours.Length > 0 &&
					  rule.Conditions.Hours.Type == RuleHoursType.Always)) &&
					  !HaoursRangeEquals(hoursRangeList, rule.HoursRanges);

		}

		/// <summary>
		/// Counts are compared without the trailing marker. Then each non-null list entry must
		/// match some array entry on day, start hour and minute, and end hour and minute; seconds
		/// are ignored. For example, [Mon 09:00-17:00, null] against one Mon 09:00-17:00 range
		/// passes the count check (1 = 2-1) and matches, so the result is true.
		/// </summary>
		private bool HaoursRangeEquals(List<HourRangeLocal> hoursRangeList, HoursRange[] hrRangeArr)
		{
			if (hoursRangeList.Count > 0)
			{
				if ((hoursRangeList[hoursRangeList.Count - 1] == null && (hrRangeArr.Length != hoursRangeList.Count - 1)) ||
				((hoursRangeList[hoursRangeList.Count - 1] != null) && (hrRangeArr.Length != hoursRangeList.Count)))
				{
					return false;
				}
			}
			if(hoursRangeList.Count == 0 && hrRangeArr.Length != hoursRangeList.Count)
			{
				return false;
			}
			foreach (HourRangeLocal intHoursRange in hoursRangeList)
			{
				if (intHoursRange != null)
				{
					var hourRangeFound = false;
					foreach (var hrRange in hrRangeArr)
					{
						if (intHoursRange.dayOfWeek == hrRange.DayOfWeek)
						{
							if (intHoursRange.StratTime.Hour == hrRange.StartTime.Hour)
							{
								if(intHoursRange.StratTime.Minute == hrRange.StartTime.Minute)
								{
									if (intHoursRange.EndTime.Hour == hrRange.EndTime.Hour)
									{
										if (intHoursRange.EndTime.Minute == hrRange.EndTime.Minute)
										{
											hourRangeFound = true;
											break;
										}
									}
								}
							}
						}
					}
					if (!hourRangeFound)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// A null on either side counts as equal. Counts include markers, so [A, null] and [A]
		/// differ, but null entries are skipped when matching.
		/// </summary>
		private bool HaoursRangeEquals(List<HourRangeLocal> intHoursRangeList, List<HourRangeLocal> hoursRangeList)
		{
			if(intHoursRangeList == null)
			{
				return true;
			}
			if(hoursRangeList == null)
			{
				return true;
			}
			if (intHoursRangeList.Count != hoursRangeList.Count)
			{
				return false;
			}
			foreach (HourRangeLocal intHoursRange in intHoursRangeList)
			{
				if (intHoursRange != null)
				{
					var hourRangeFound = false;
					foreach (var hrRange in hoursRangeList)
					{
						if (hrRange != null)
						{
							if (intHoursRange.dayOfWeek == hrRange.dayOfWeek && intHoursRange.StratTime.Hour == hrRange.StratTime.Hour && intHoursRange.StratTime.Minute == hrRange.StratTime.Minute && intHoursRange.EndTime.Hour == hrRange.EndTime.Hour && intHoursRange.EndTime.Minute == hrRange.EndTime.Minute)
							{
								hourRangeFound = true;
								break;
							}
						}
					}
					if (!hourRangeFound)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Converts each stored range into a new local object in the same order; no marker is
		/// added, and callers append one themselves.
		/// </summary>
		private List<HourRangeLocal> GetHoursRangeLocal(HoursRange[] arr)
		{
			List<HourRangeLocal> hourRangeL = new List<HourRangeLocal>();
			HourRangeLocal hour;
			for (int i = 0; i < arr.Length; i++)
			{
				hour = new HourRangeLocal();
				hour.StratTime = arr[i].StartTime;
				hour.EndTime = arr[i].EndTime;
				hour.dayOfWeek = arr[i].DayOfWeek;
				hourRangeL.Add(hour);
			}
			return hourRangeL;
		}

		/// <summary>
		/// Searches by exact name match and returns null when there is no match.
		/// </summary>
		private FwdProfile GetFwProfile(string profileName, SOLLAVEX.Configuration.Extension ext)
		{
			foreach (SOLLAVEX.Configuration.FwdProfile fwdProfile in ext.FwdProfiles)
			{
				if (fwdProfile.Name == profileName)
				{
					return fwdProfile;
				}
			}
			return null;
		}

		#region controls event handlers

		/// <summary>
		/// Enables the Configure button only in specific-hours mode; LoadData also calls this with
		/// null arguments.
		/// </summary>
		private void specificOffHrsRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			configSpecificHrsButton.Enabled = specificOffHrsRadioButton.Checked;
		}

		/// <summary>
		/// Clearing the away option also clears its two sub-options, so SaveSettings will not
		/// include flags 32 and 64.
		/// </summary>
		private void setStatusAwayCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!Utilities.IsFreeVersion)
			{
				if (!setStatusAwayCheckBox.Checked)
				{
					configAwayStatusButton.Enabled = false;
					Utilities.DisableControls(awayParentPanel.Controls, true);
					logOutOfQueAwayCheckBox.Checked = false;
					autoDbExtAwayCheckBox.Checked = false;
				}
				else if (setStatusAwayCheckBox.Checked)
				{
					configAwayStatusButton.Enabled = true;
					Utilities.DisableControls(awayParentPanel.Controls, false);
				}
			}
		}

		#endregion
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The container owns the tooltip created in InitializeComponent, so disposing it
			// releases the tooltip too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Web Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.actionGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.actionCtrlsPanel = new Gizmox.WebGUI.Forms.Panel();
			this.actionHlpLabel = new Gizmox.WebGUI.Forms.Label();
			this.awayProfileGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.awayParentPanel = new Gizmox.WebGUI.Forms.Panel();
			this.logOutOfQueAwayCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.autoDbExtAwayCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.logOutQueueAwIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.disblExtAwIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.setStatusAwayCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.configAwayStatusButton = new Gizmox.WebGUI.Forms.Button();
			this.setStatusIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.switchStatusCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.switchStatusIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.logOutOfQueCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.logOutQIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.autoDbExtCheckBox = new Gizmox.WebGUI.Forms.CheckBox();
			this.disableExtIButton = new Gizmox.WebGUI.Forms.PictureBox();
			this.configHrsGroupBox = new Gizmox.WebGUI.Forms.GroupBox();
			this.configHlpLabel = new Gizmox.WebGUI.Forms.Label();
			this.configSpecificHrsButton = new Gizmox.WebGUI.Forms.Button();
			this.specificOffHrsRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
			this.globalOffHrsRadioButton = new Gizmox.WebGUI.Forms.RadioButton();
			this.offHrsToolTip = new Gizmox.WebGUI.Forms.ToolTip(this.components);
			
			this.SuspendLayout();
			
			this.actionGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.actionGroupBox.Controls.Add(this.actionCtrlsPanel);
			this.actionGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.actionGroupBox.Location = new System.Drawing.Point(16, 124);
			this.actionGroupBox.Name = "actionGroupBox";
			this.actionGroupBox.Size = new System.Drawing.Size(652, 176);
			this.actionGroupBox.TabIndex = 4;
			this.actionGroupBox.Text = "editext.officehrs.grpaction";
			//
			//ActionCtrlsPanel
			//
			this.actionCtrlsPanel.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.actionCtrlsPanel.Controls.AddRange(new System.Windows.Forms.Control[]{actionHlpLabel,awayProfileGroupBox,switchStatusCheckBox,switchStatusIButton,logOutOfQueCheckBox,logOutQIButton,autoDbExtCheckBox,disableExtIButton});
			this.actionCtrlsPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.actionCtrlsPanel.Location = new System.Drawing.Point(3, 19);
			this.actionCtrlsPanel.Name = "actionCtrlsPanel";
			this.actionCtrlsPanel.Size = new System.Drawing.Size(646, 154);
			this.actionCtrlsPanel.TabIndex = 10;
			//
			// actionHlpLabel
			//
			this.actionHlpLabel.Location = new System.Drawing.Point(3, 7);
			this.actionHlpLabel.Name = "actionHlpLabel";
			this.actionHlpLabel.Size = new System.Drawing.Size(630, 15);
			this.actionHlpLabel.TabIndex = 0;
			this.actionHlpLabel.Text = "editext.officehrs.actionhlplbl";
			//
			//awayProfileGroupBox
			//
			this.awayProfileGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.awayProfileGroupBox.Controls.AddRange(new System.Windows.Forms.Control[]{awayParentPanel,setStatusAwayCheckBox,configAwayStatusButton,setStatusIButton});
			this.awayProfileGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.awayProfileGroupBox.Location = new System.Drawing.Point(3, 97);
			this.awayProfileGroupBox.Name = "awayProfileGroupBox";
			this.awayProfileGroupBox.Size = new System.Drawing.Size(640, 54);
			this.awayProfileGroupBox.TabIndex = 9;
			this.awayProfileGroupBox.Text = "editext.officehrs.grpaction.setstatus";
			//				
			//awayParentPanel
			//			
			this.awayParentPanel.Controls.AddRange(new System.Windows.Forms.Control[]{logOutOfQueAwayCheckBox,autoDbExtAwayCheckBox,logOutQueueAwIButton,disblExtAwIButton});
			this.awayParentPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Clear;
			this.awayParentPanel.Enabled = false;
			this.awayParentPanel.Location = new System.Drawing.Point(4, 54);
			this.awayParentPanel.Name = "awayParentPanel";
			this.awayParentPanel.Size = new System.Drawing.Size(611, 10);
			this.awayParentPanel.TabIndex = 10;
			this.awayParentPanel.Visible = false;
			//
			//logOutOfQueAwayCheckBox
			//
			this.logOutOfQueAwayCheckBox.Checked = false;
			this.logOutOfQueAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.logOutOfQueAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.logOutOfQueAwayCheckBox.Location = new System.Drawing.Point(24, 3);
			this.logOutOfQueAwayCheckBox.Name = "logOutOfQueAwayCheckBox";
			this.logOutOfQueAwayCheckBox.Size = new System.Drawing.Size(443, 17);
			this.logOutOfQueAwayCheckBox.TabIndex = 6;
			this.logOutOfQueAwayCheckBox.Text = "editext.officehrs.grpaction.logoutqueue";
			this.logOutOfQueAwayCheckBox.ThreeState = false;
			//
			//autoDbExtAwayCheckBox
			//
			this.autoDbExtAwayCheckBox.Checked = false;
			this.autoDbExtAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.autoDbExtAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.autoDbExtAwayCheckBox.Location = new System.Drawing.Point(24, 27);
			this.autoDbExtAwayCheckBox.Name = "autoDbExtAwayCheckBox";
			this.autoDbExtAwayCheckBox.Size = new System.Drawing.Size(443, 17);
			this.autoDbExtAwayCheckBox.TabIndex = 6;
			this.autoDbExtAwayCheckBox.Text = "editext.officehrs.grpaction.disableext";
			this.autoDbExtAwayCheckBox.ThreeState = false;
			//
			//logOutQueueAwIButton
			//
			this.logOutQueueAwIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.logOutQueueAwIButton.Location = new System.Drawing.Point(500, 2);
			this.logOutQueueAwIButton.Name = "logOutQueueAwIButton";
			this.logOutQueueAwIButton.Size = new System.Drawing.Size(22, 17);
			this.logOutQueueAwIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.logOutQueueAwIButton.TabIndex = 8;
			this.logOutQueueAwIButton.Text = "editext.officehrs.grpaction.logoutqueue.ifield";
			//
			//disblExtAwIButton
			//
			this.disblExtAwIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.disblExtAwIButton.Location = new System.Drawing.Point(500, 25);
			this.disblExtAwIButton.Name = "disblExtAwIButton";
			this.disblExtAwIButton.Size = new System.Drawing.Size(22, 17);
			this.disblExtAwIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.disblExtAwIButton.TabIndex = 8;
			this.disblExtAwIButton.Text = "editext.officehrs.grpaction.disableext.ifield";
			//
			//setStatusAwayCheckBox
			//
			this.setStatusAwayCheckBox.Checked = false;
			this.setStatusAwayCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.setStatusAwayCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.setStatusAwayCheckBox.Location = new System.Drawing.Point(28, 26);
			this.setStatusAwayCheckBox.Name = "setStatusAwayCheckBox";
			this.setStatusAwayCheckBox.Size = new System.Drawing.Size(342, 20);
			this.setStatusAwayCheckBox.TabIndex = 7;
			this.setStatusAwayCheckBox.Text = "editext.officehrs.grpaction.setstatus";
			this.setStatusAwayCheckBox.ThreeState = false;
			this.setStatusAwayCheckBox.CheckedChanged += this.setStatusAwayCheckBox_CheckedChanged;
			//
			//configAwayStatusButton
			//
			this.configAwayStatusButton.Location = new System.Drawing.Point(403, 25);
			this.configAwayStatusButton.Name = "configAwayStatusButton";
			this.configAwayStatusButton.Size = new System.Drawing.Size(95, 23);
			this.configAwayStatusButton.TabIndex = 8;
			this.configAwayStatusButton.Text = "editext.officehrs.configure";
			this.configAwayStatusButton.Click += this.configAwayStatusButton_Click;
			//
			//setStatusIButton
			//
			this.setStatusIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.setStatusIButton.Location = new System.Drawing.Point(504, 28);
			this.setStatusIButton.Name = "setStatusIButton";
			this.setStatusIButton.Size = new System.Drawing.Size(22, 17);
			this.setStatusIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.setStatusIButton.TabIndex = 8;
			this.setStatusIButton.Text = "editext.officehrs.grpaction.setstatus.ifield";
			//
			//switchStatusCheckBox
			//
			this.switchStatusCheckBox.Checked = false;
			this.switchStatusCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.switchStatusCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.switchStatusCheckBox.Location = new System.Drawing.Point(31, 28);
			this.switchStatusCheckBox.Name = "switchStatusCheckBox";
			this.switchStatusCheckBox.Size = new System.Drawing.Size(470, 17);
			this.switchStatusCheckBox.TabIndex = 5;
			this.switchStatusCheckBox.Text = "editext.officehrs.grpaction.switchstat";
			this.switchStatusCheckBox.ThreeState = false;
			//
			//switchStatusIButton
			//
			this.switchStatusIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.switchStatusIButton.Location = new System.Drawing.Point(507, 28);
			this.switchStatusIButton.Name = "switchStatusIButton";
			this.switchStatusIButton.Size = new System.Drawing.Size(22, 17);
			this.switchStatusIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.switchStatusIButton.TabIndex = 8;
			this.switchStatusIButton.Text = "editext.officehrs.grpaction.switchstat.ifield";
			//
			//logOutOfQueCheckBox
			//
			this.logOutOfQueCheckBox.Checked = false;
			this.logOutOfQueCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.logOutOfQueCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.logOutOfQueCheckBox.Location = new System.Drawing.Point(31, 51);
			this.logOutOfQueCheckBox.Name = "logOutOfQueCheckBox";
			this.logOutOfQueCheckBox.Size = new System.Drawing.Size(470, 17);
			this.logOutOfQueCheckBox.TabIndex = 6;
			this.logOutOfQueCheckBox.Text = "editext.officehrs.grpaction.logoutqueue";
			this.logOutOfQueCheckBox.ThreeState = false;
			//
			//logOutQIButton
			//
			this.logOutQIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.logOutQIButton.Location = new System.Drawing.Point(507, 51);
			this.logOutQIButton.Name = "logOutQIButton";
			this.logOutQIButton.Size = new System.Drawing.Size(22, 17);
			this.logOutQIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.logOutQIButton.TabIndex = 8;
			this.logOutQIButton.Text = "editext.officehrs.grpaction.logoutqueue.ifield";
			//
			//autoDbExtCheckBox
			//
			this.autoDbExtCheckBox.Checked = false;
			this.autoDbExtCheckBox.CheckState = Gizmox.WebGUI.Forms.CheckState.Unchecked;
			this.autoDbExtCheckBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
			this.autoDbExtCheckBox.Location = new System.Drawing.Point(31, 74);
			this.autoDbExtCheckBox.Name = "autoDbExtCheckBox";
			this.autoDbExtCheckBox.Size = new System.Drawing.Size(470, 17);
			this.autoDbExtCheckBox.TabIndex = 6;
			this.autoDbExtCheckBox.Text = "editext.officehrs.grpaction.disableext";
			this.autoDbExtCheckBox.ThreeState = false;
			//
			//disableExtIButton
			//
			this.disableExtIButton.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle("help3.png");
			this.disableExtIButton.Location = new System.Drawing.Point(507, 74);
			this.disableExtIButton.Name = "disableExtIButton";
			this.disableExtIButton.Size = new System.Drawing.Size(22, 17);
			this.disableExtIButton.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.Normal;
			this.disableExtIButton.TabIndex = 8;
			this.disableExtIButton.Text = "editext.officehrs.grpaction.disableext.ifield";
			//
			//configHrsGroupBox
			//			
			this.configHrsGroupBox.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Left | Gizmox.WebGUI.Forms.AnchorStyles.Right;
			this.configHrsGroupBox.Controls.AddRange(new System.Windows.Forms.Control[]{configHlpLabel,configSpecificHrsButton,specificOffHrsRadioButton,globalOffHrsRadioButton});
			this.configHrsGroupBox.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
			this.configHrsGroupBox.Location = new System.Drawing.Point(16, 16);
			this.configHrsGroupBox.Name = "configHrsGroupBox";
			this.configHrsGroupBox.Size = new System.Drawing.Size(652, 100);
			this.configHrsGroupBox.TabIndex = 0;
			this.configHrsGroupBox.Text = "editext.officehrs.grpconfighrs";
			//
			//configHlpLabel
			//
			this.configHlpLabel.Location = new System.Drawing.Point(6, 26);
			this.configHlpLabel.Name = "configHlpLabel";
			this.configHlpLabel.Size = new System.Drawing.Size(635, 15);
			this.configHlpLabel.TabIndex = 3;
			this.configHlpLabel.Text = "editext.officehrs.hlplbl";
			//
			//configSpecificHrsButton
			//
			this.configSpecificHrsButton.Location = new System.Drawing.Point(409, 71);
			this.configSpecificHrsButton.Name = "configSpecificHrsButton";
			this.configSpecificHrsButton.Size = new System.Drawing.Size(95, 23);
			this.configSpecificHrsButton.TabIndex = 3;
			this.configSpecificHrsButton.Text = "editext.officehrs.configure";
			this.configSpecificHrsButton.Click += this.configSpecificHrsButton_Click;
			//
			//specificOffHrsRadioButton
			//
			this.specificOffHrsRadioButton.Location = new System.Drawing.Point(34, 71);
			this.specificOffHrsRadioButton.Name = "specificOffHrsRadioButton";
			this.specificOffHrsRadioButton.Size = new System.Drawing.Size(342, 16);
			this.specificOffHrsRadioButton.TabIndex = 2;
			this.specificOffHrsRadioButton.Text = "editext.officehrs.specifichrs";
			this.specificOffHrsRadioButton.CheckedChanged += this.specificOffHrsRadioButton_CheckedChanged;
			//
			//globalOffHrsRadioButton
			//
			this.globalOffHrsRadioButton.Checked = true;
			this.globalOffHrsRadioButton.Location = new System.Drawing.Point(34, 48);
			this.globalOffHrsRadioButton.Name = "globalOffHrsRadioButton";
			this.globalOffHrsRadioButton.Size = new System.Drawing.Size(379, 17);
			this.globalOffHrsRadioButton.TabIndex = 1;
			this.globalOffHrsRadioButton.Text = "editext.officehrs.globaloffhrs";			
			//
			//ExtCustomHours
			//
			this.Controls.Add(this.configHrsGroupBox);
			this.Controls.Add(this.actionGroupBox);
			this.Size = new System.Drawing.Size(689, 315);
			this.Text = "ExtCustomHours";
			
			this.ResumeLayout(false);
		}

		#endregion

		#region Controls

		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Gizmox.WebGUI.Forms.GroupBox actionGroupBox;
		private Gizmox.WebGUI.Forms.CheckBox setStatusAwayCheckBox;
		private Gizmox.WebGUI.Forms.CheckBox logOutOfQueCheckBox;
		private Gizmox.WebGUI.Forms.CheckBox switchStatusCheckBox;
		private Gizmox.WebGUI.Forms.Button configAwayStatusButton;
		private Gizmox.WebGUI.Forms.Label actionHlpLabel;
		private Gizmox.WebGUI.Forms.GroupBox configHrsGroupBox;
		private Gizmox.WebGUI.Forms.Label configHlpLabel;
		/// <summary>
		/// Its Tag holds the office-hours snapshot set by LoadCustomHours.
		/// </summary>
		private Gizmox.WebGUI.Forms.Button configSpecificHrsButton;
		/// <summary>
		/// Its Tag holds the boxed bool mode that LoadData loaded.
		/// </summary>
		private Gizmox.WebGUI.Forms.RadioButton specificOffHrsRadioButton;
		private Gizmox.WebGUI.Forms.RadioButton globalOffHrsRadioButton;
		private Gizmox.WebGUI.Forms.CheckBox autoDbExtCheckBox;
		private Gizmox.WebGUI.Forms.PictureBox switchStatusIButton;
		private Gizmox.WebGUI.Forms.PictureBox logOutQIButton;
		private Gizmox.WebGUI.Forms.PictureBox disableExtIButton;
		private Gizmox.WebGUI.Forms.PictureBox setStatusIButton;
		private Gizmox.WebGUI.Forms.ToolTip offHrsToolTip;
		private Gizmox.WebGUI.Forms.GroupBox awayProfileGroupBox;
		private Gizmox.WebGUI.Forms.CheckBox logOutOfQueAwayCheckBox;
		private Gizmox.WebGUI.Forms.CheckBox autoDbExtAwayCheckBox;
		private Gizmox.WebGUI.Forms.PictureBox disblExtAwIButton;
		private Gizmox.WebGUI.Forms.PictureBox logOutQueueAwIButton;
		/// <summary>
		/// The designer creates this panel disabled and hidden; the away checkbox handler enables
		/// or disables only its child controls, not the panel itself.
		/// </summary>
		private Gizmox.WebGUI.Forms.Panel awayParentPanel;
		private Gizmox.WebGUI.Forms.Panel actionCtrlsPanel;

		#endregion

	}
}
