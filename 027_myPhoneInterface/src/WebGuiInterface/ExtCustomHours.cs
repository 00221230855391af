/*
 * Edits how one extension behaves outside office hours, through two kinds of stored data: a small
 * bit-flag number kept in an extension property, and two lists of hour ranges kept as the first
 * two forwarding rules of the extension's "CustomHours" profile. LoadData fills the radio buttons
 * and check boxes from the flag bits, then LoadCustomHours copies the stored rule ranges into
 * _hoursRangeOffice and _hourRangeAway and keeps snapshot copies in the configure buttons' Tag.
 * The configure buttons hand those same lists to the hours dialog. A caller can then run
 * ValiDateData, SaveSettings, SaveCustomHours and UpdateProfiles, and the comparison helpers
 * decide whether anything really changed. In both lists a trailing null entry marks a "NonWorking"
 * (outside these hours) rule instead of a "Working" one.
 */
namespace WebGuiInterface
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using Gizmox.WebGUI.Forms;
    using SOLLAVEX.Configuration;

    using myPhoneInterface;
    using myPhoneInterface.Base_Controls;
    
    
    public partial class ExtCustomHours : BaseControl
    {
        /// <summary>
        /// Bit values combined into the stored property. For example, a stored "13" is 1|4|8, which
        /// means global office hours, log out of queues and switch to away status, with bits 2 and
        /// 16 clear.
        /// </summary>
        private byte _offHoursByte = 1; //span office hours
        private byte _autoSwitchOutOffByte = 2; //swich to Out of Office status
        private byte _autoLogOutByte = 4; //logout of queues
        private byte _awayStatByte = 8; //switch to away status
        private byte _disableOutCallsByte = 16; //disable external dest calls
        
        /// <summary>
        /// One dialog field serves both configure buttons, so opening either dialog first disposes
        /// whichever was opened last.
        /// </summary>
        private SetUpSpecificHours _setHoursDlg;
        /// <summary>
        /// Stays null until LoadCustomHours finds stored office ranges or the office configure
        /// button is first clicked; a trailing null element means the ranges are meant as
        /// NonWorking.
        /// </summary>
        private List<HourRangeLocal> _hoursRangeOffice;
        /// <summary>
        /// Same layout and null-marker convention as _hoursRangeOffice, but for away-status hours,
        /// which are stored in the second CustomHours rule.
        /// </summary>
        private List<HourRangeLocal> _hourRangeAway;

        /// <summary>
        /// main constructor 
        /// </summary>
        public ExtCustomHours()
        {
            this.InitializeComponent();
            this.Tag = offHrsToolTip;
            //in case it is a free license we will disable autologout from queue.
            if (Utilities.IsFreeVersion)
            {
                // Because LoadData reads these two flags only when their boxes are enabled, in the
                // free version the boxes stay unchecked, so SaveSettings leaves bits 4 and 16
                // clear.
                Utilities.DisableControl(logOutOfQueCheckBox, true);
                Utilities.DisableControl(autoDbExtCheckBox, true);

            }
        }

        /// <summary>
        /// loads custom hours data
        /// </summary>
        /// <param name="ext"></param>
        public void LoadData(Extension ext)
        {
            //just to call the handlers to be able to save correct state 
            specificOffHrsRadioButton_CheckedChanged(null,null);
            // Both handlers read only the controls, so the null sender and args are harmless; this
            // syncs the configure buttons' Enabled state with the designer defaults before any
            // data is applied.
            setStatusAwayCheckBox_CheckedChanged(null,null);
            
            // When the property is absent the designer defaults stay (global selected, all actions
            // unchecked), and specificOffHrsRadioButton.Tag stays null, which makes
            // SpecificHourChanged report false.
            DNProperty prop = ext.GetPropertyByName("OFFICEHOURSPROPERTIES");
            if (prop != null)
            {
                //calculating the flags for action
                byte val = (byte)Utilities.StringToInt(prop.Value);

                //in case we have start and end time transfer type
                this.globalOffHrsRadioButton.Checked = (this._offHoursByte & val) == this._offHoursByte ? true : false;

                //defining the inverse behaviour of global / custom office hours
                this.specificOffHrsRadioButton.Checked = !this.globalOffHrsRadioButton.Checked;

                //setting the status swtich flag
                this.switchStatusCheckBox.Checked = (this._autoSwitchOutOffByte & val) == this._autoSwitchOutOffByte ? true : false;

                //in case is not a free version we will load autologout flag
                if (this.logOutOfQueCheckBox.Enabled)
                {
                    // Each flag is tested by masking. For example, val 12 gives 4 & 12 == 4, so
                    // the box is checked.
                    this.logOutOfQueCheckBox.Checked = (this._autoLogOutByte & val) == this._autoLogOutByte ? true : false;
                }
                this.setStatusAwayCheckBox.Checked = (this._awayStatByte & val) == this._awayStatByte ? true : false;
                
                //in case is not a free version we will load the disable external calls flag
                if (this.autoDbExtCheckBox.Enabled)
                {
                    // Same masking with 16. For example, val 17 checks this box and also selects
                    // global office hours through bit 1.
                    this.autoDbExtCheckBox.Checked = (this._disableOutCallsByte & val) == this._disableOutCallsByte ? true : false;
                }

                // keeping the starting value
                this.specificOffHrsRadioButton.Tag = this.specificOffHrsRadioButton.Checked;
            }
            // Runs whether or not the flag property exists, so stored hour ranges load
            // independently of the flags.
            this.LoadCustomHours(ext);
            
        }

        /// <summary>
        /// Indicates if there was any custom hour configuration change
        /// </summary>
        public bool SpecificHourChanged
        {
            get
            {
                // Requires the load-time state in Tag. The result is true when the radio choice
                // moved away from that state, or when specific hours are still selected and the
                // office list no longer matches the copy taken at load. The list-to-list
                // comparison treats a null on either side as equal, so with no snapshot only a
                // radio change counts.
                return this.specificOffHrsRadioButton.Tag != null &&
                        (Convert.ToBoolean(this.specificOffHrsRadioButton.Tag) != this.specificOffHrsRadioButton.Checked ||
                        (this.specificOffHrsRadioButton.Checked
                       && !this.HaoursRangeEquals(this.configSpecificHrsButton.Tag as List<HourRangeLocal>, this._hoursRangeOffice)));
            }
        }

        /// <summary>
        /// Indicates is local option have to be pased to profile.
        /// </summary>
        public bool UseSpecificHours
        {
            get { return this.specificOffHrsRadioButton.Checked; }
        }

        /// <summary>
        /// office hours list 
        /// </summary>
        public List<HourRangeLocal> OfficeHours
        {
            // Returns the live list, which may be null or end with the NonWorking null marker.
            get { return this._hoursRangeOffice; }
        }

        /// <summary>
        /// Validating data 
        /// </summary>
        /// <returns></returns>
        public bool ValiDateData()
        {
            // Specific hours need at least one real range. An empty list, or one holding only the
            // null marker such as [null], fails; [range, null] passes.
            if (this.specificOffHrsRadioButton.Checked)
            {
                if (this._hoursRangeOffice == null || this._hoursRangeOffice.Count == 0 ||
                     (this._hoursRangeOffice.Count == 1 && this._hoursRangeOffice[this._hoursRangeOffice.Count - 1] == null))
                {
                    // Marks the configure button and its radio button, then stops at this first
                    // failure, so the away check is not reached.
                    Utilities.SetError(this.configSpecificHrsButton, this.specificOffHrsRadioButton);
                    MessageBox.Show(Language.GetTranslation("editext.officehrs.offhrserr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Clears any mark left by an earlier failed validation once the office part passes.
            Utilities.ClearError(this.configSpecificHrsButton, this.specificOffHrsRadioButton);

            if (this.setStatusAwayCheckBox.Checked)
            {
                // The same rule as for office hours, applied to away hours only when the
                // away-status action is checked.
                if (this._hourRangeAway == null || this._hourRangeAway.Count == 0 ||
                     (this._hourRangeAway.Count == 1 && this._hourRangeAway[this._hourRangeAway.Count - 1] == null))
                {
                    Utilities.SetError(this.configAwayStatusButton, this.setStatusAwayCheckBox);
                     MessageBox.Show(Language.GetTranslation("editext.officehrs.awayhrserr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Clears the away marks left by an earlier failed validation.
            Utilities.ClearError(this.configAwayStatusButton, this.setStatusAwayCheckBox);

            return true;
        }

        /// <summary>
        /// Builds the flag value only when the caller passes an empty string; any other value is
        /// written as given. For example, global selected plus away status checked gives 1|8 = 9,
        /// stored as "9". notifSent receives CreateOrUpdateProp's result, and the written value is
        /// returned.
        /// </summary>
        public string SaveSettings(Extension ext, string officeHoursVal, ref bool notifSent)
        {
            if (officeHoursVal == string.Empty)
            {
                // This literal is decimal zero, not a binary pattern; it stands for a cleared bit
                // in each OR term below.
                byte offHoursVal = 00000000; //specifiy default value
                officeHoursVal = (
                                    (this.globalOffHrsRadioButton.Checked == true ? this._offHoursByte : offHoursVal) |
                                    (this.switchStatusCheckBox.Checked == true ? this._autoSwitchOutOffByte : offHoursVal) |
                                    (this.logOutOfQueCheckBox.Checked == true ? this._autoLogOutByte : offHoursVal) |
                                     (this.setStatusAwayCheckBox.Checked == true ? this._awayStatByte : offHoursVal) |
                                     (this.autoDbExtCheckBox.Checked == true ? this._disableOutCallsByte : offHoursVal)
                                   ).ToString();
            }

            notifSent = Utilities.CreateOrUpdateProp(ext, officeHoursVal, ParameterDefinitions.OfficeHoursProp);
            return officeHoursVal;
        }

        /// <summary>
        /// Creates the office list when it is still null, so the dialog never receives null. It
        /// passes the field's own list instead of a copy, so edits the dialog makes to that list
        /// object show up in _hoursRangeOffice. The Tag snapshot is a separate list, so it still
        /// holds the loaded state for comparison.
        /// </summary>
        private void configSpecificHrsButton_Click(object sender, EventArgs e)
        {
            if (this._setHoursDlg != null)
            {
                this._setHoursDlg.Dispose();
            }
            
            if (this._hoursRangeOffice == null)
            {
                this._hoursRangeOffice = new List<HourRangeLocal>();
            }
            
            this._setHoursDlg = new SetUpSpecificHours(this._hoursRangeOffice, Language.GetTranslation("editext.officehrs.confighrsoffice"), false);
            this._setHoursDlg.ShowDialog();
        }

        /// <summary>
        /// Mirrors the office button for away hours, sharing the same dialog field, so the
        /// previously opened dialog is disposed first.
        /// </summary>
        private void configAwayStatusButton_Click(object sender, EventArgs e)
        {
            if (this._setHoursDlg != null)
            {
                this._setHoursDlg.Dispose();
            }
            
            if (this._hourRangeAway == null)
            {
                this._hourRangeAway = new List<HourRangeLocal>();
            }
            
            this._setHoursDlg = new SetUpSpecificHours(this._hourRangeAway, Language.GetTranslation("editext.officehrs.confighrsaway"), false);
            this._setHoursDlg.ShowDialog();
        }

        /// <summary>
        /// Applies only the office-hours list, never the away list, to the three named forwarding
        /// profiles, using the current global/specific choice.
        /// </summary>
        public void UpdateProfiles(Extension ext)
        {
            PhoneSystem ps = PhoneSystem.Root;
            bool globalOffHours = this.globalOffHrsRadioButton.Checked;

            this.UpdateProfile("Away", ext, ps, globalOffHours, this._hoursRangeOffice);
            this.UpdateProfile("Out of office", ext, ps, globalOffHours, this._hoursRangeOffice);
            this.UpdateProfile("Custom 2", ext, ps, globalOffHours, this._hoursRangeOffice);
        }


        /// <summary>
        /// Leaves rules of Always type untouched. With global hours chosen, Working and NonWorking
        /// rules are switched to the OfficeHours type. Otherwise, rules of OfficeHours type, or
        /// whose ranges differ from hoursRangeOff, get new ranges through CreateHoursRange, which
        /// also sets them to Working or NonWorking.
        /// </summary>
        private void UpdateProfile(String profileName, Extension ext, PhoneSystem ps, bool globalOffHours, List<HourRangeLocal> hoursRangeOff)
        {
            FwdProfile profile  = this.GetFwProfile(profileName, ext);
            bool profiileChanged = false;
            // Every rule is copied into this array at its original index, so writing it back keeps
            // the rule order and the unchanged rules.
            ExtensionRule[] extRuleArr = new ExtensionRule[profile.ForwardingRules.Length];;
            
            int index = 0;
            foreach (var rule in profile.ForwardingRules)
            {
                if (rule.Conditions.Hours.Type != RuleHoursType.Always)
                {
                    if (globalOffHours && (rule.Conditions.Hours.Type == RuleHoursType.Working || rule.Conditions.Hours.Type == RuleHoursType.NonWorking))
                    {
                        //in case of global office hours we switch the rule to the office hours type
                        rule.Conditions.Hours = ps.GetRuleHourTypeByType(RuleHoursType.OfficeHours);
                        profiileChanged = true;
                    }

                    if (!globalOffHours && (rule.Conditions.Hours.Type == RuleHoursType.OfficeHours || rule.Conditions.Hours.Type == RuleHoursType.Always || this.SpecificHoursChanged(rule, hoursRangeOff)))
                    {
                        rule.HoursRanges = this.CreateHoursRange(hoursRangeOff, rule);
                        profiileChanged = true;
                    }
                }

                extRuleArr[index++] = rule;
            }

            // Only saves the profile when at least one rule was altered, so unchanged profiles are
            // not rewritten.
            if (profiileChanged)
            {
                profile.ForwardingRules = extRuleArr;
                profile.Save();
            }

        }

        /// <summary>
        /// loads custom hours
        /// </summary>
        /// <param name="ext"></param>
        private void LoadCustomHours(Extension ext)
        {
            // Expects rule 0 to hold office hours and rule 1 away hours. If the profile is missing
            // or has fewer than two rules, both lists and Tags keep their current values. For
            // example, a NonWorking rule 0 with two ranges yields a three-element list whose last
            // element is null.
            FwdProfile profile = this.GetFwProfile("CustomHours", ext);
            
            if (profile != null && profile.ForwardingRules.Length > 1)
            {
                //office hours
                if (profile.ForwardingRules[0].HoursRanges.Length > 0)
                {
                    this._hoursRangeOffice = this.GetHoursRangeLocal(profile.ForwardingRules[0].HoursRanges);
                    if (profile.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.NonWorking)
                    {
                        this._hoursRangeOffice.Add(null);
                    }

                    // The snapshot is a new list holding the same element references, so later
                    // adds to or removals from _hoursRangeOffice do not alter it.
                    this.configSpecificHrsButton.Tag = new List<HourRangeLocal>(this._hoursRangeOffice);
                }

                //away hours
                if (profile.ForwardingRules[1].HoursRanges.Length > 0)
                {
                    this._hourRangeAway = this.GetHoursRangeLocal(profile.ForwardingRules[1].HoursRanges);
                    if (profile.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.NonWorking)
                    {
                        this._hourRangeAway.Add(null);
                    }

                    this.configAwayStatusButton.Tag = new List<HourRangeLocal>(this._hourRangeAway);
                }
            }
        }

        /// <summary>
        /// Savinf custom hours
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public bool SaveCustomHours(Extension ext)
        {
            // Returns false when neither list was ever loaded or configured, and also, further
            // down, when the stored rules already match both lists; true means a save happened.
            if (this._hoursRangeOffice == null && this._hourRangeAway == null)
            {
                return false;
            }

            bool extRefresh = false;
            FwdProfile profile = this.GetFwProfile("CustomHours", ext);
            if (profile == null)
            {
                // A newly created profile needs ext.Refresh after saving, which extRefresh
                // records.
                profile = ext.CreateFwdProfile("CustomHours");
                extRefresh = true;
            }

            ExtensionRule[] extRule;
            if (profile.ForwardingRules.Length > 1)
            {
                extRule = profile.ForwardingRules;
                // The trailing true makes SpecificHoursChanged also compare rules still of Always
                // type, such as freshly built ones without ranges. A null list on either side is
                // skipped.
                if (this._hoursRangeOffice != null && this.SpecificHoursChanged(extRule[0], this._hoursRangeOffice, true)
                   || (this._hourRangeAway != null && this.SpecificHoursChanged(extRule[1], this._hourRangeAway, true)))
                {
                    //all right, go on
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // With fewer than two stored rules, two new catch-all rules are built (Always
                // hours, CallerID condition, any call type, no forward destination) and replace
                // whatever rules the profile held.
                extRule = new ExtensionRule[2];
                
                PhoneSystem ps = PhoneSystem.Root;
                RuleHours rh = ps.GetRuleHourTypeByType(RuleHoursType.Always);
                RuleCondition rcond = ps.GetRuleConditionByType(RuleConditionType.CallerID);
                RuleCallType ct = ps.GetRuleCallTypeByType(RuleCallTypeType.Any);
                
                extRule[0] = ext.CreateForwardingRule();
                extRule[1] = ext.CreateForwardingRule();

                extRule[0].Conditions.Hours = rh;
                extRule[0].Conditions.Condition = rcond;
                extRule[0].Conditions.CallType = ct;
                extRule[0].Forward.To = DestinationType.None;
                extRule[1].Conditions.Hours = rh;
                extRule[1].Conditions.Condition = rcond;
                extRule[1].Conditions.CallType = ct;
                extRule[1].Forward.To = DestinationType.None;
            }

            // A null or empty list leaves its rule untouched, so a new rule stays Always with no
            // ranges.
            if (this._hoursRangeOffice != null &&  this._hoursRangeOffice.Count > 0)
            {
                extRule[0].HoursRanges = this.CreateHoursRange(this._hoursRangeOffice, extRule[0]);
            }
               

            if (this._hourRangeAway != null && this._hourRangeAway.Count > 0)
            {
                extRule[1].HoursRanges = this.CreateHoursRange(this._hourRangeAway, extRule[1]);
            }

            profile.ForwardingRules = extRule;
            profile.Save();
            
            if (extRefresh)
            {
                ext.Refresh();
            }

            return true;

        }

        /// <summary>
        /// The last element decides the rule type. For [Mon 9-17, Tue 9-17, null], length is 2 and
        /// the type is NonWorking; without the null the type is Working and every element is
        /// copied. It sets extRule's hour condition as a side effect. The list must not be empty,
        /// which SaveCustomHours checks first.
        /// </summary>
        public HoursRange[] CreateHoursRange(List<HourRangeLocal> hoursRange, ExtensionRule extRule)
        {
            int length = 0;
            RuleHoursType rht = RuleHoursType.Working;
            if (hoursRange[hoursRange.Count - 1] == null)
            {
                length = hoursRange.Count - 1;
                rht = RuleHoursType.NonWorking;
            }
            else
            {
                length = hoursRange.Count;
            }
            
            extRule.Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType(rht);
            HoursRange[] extRange = new HoursRange[length];
            for (int index = 0; index < length; index++)
            {
                extRange[index] = extRule.CreateHoursRange();
                extRange[index].DayOfWeek = hoursRange[index].dayOfWeek;
                extRange[index].EndTime = hoursRange[index].EndTime;
                extRange[index].StartTime = hoursRange[index].StratTime;
            }
            
            return extRange;
        }

        /// <summary>
        /// First it checks whether the rule type and the list's marker disagree. For example, a
        /// Working rule against [Mon 9-17, null] returns true at once, and so does a NonWorking
        /// rule against an unmarked list. Otherwise it compares contents for Working and NonWorking
        /// rules, and for Always rules when any checkAllHours argument is passed; only the presence
        /// of such an argument matters, not its value.
        /// </summary>
        private bool SpecificHoursChanged(ExtensionRule rule, List<HourRangeLocal> hoursRangeList, params bool[] checkAllHours)
        {
            //ceck for office hours not available status
            if (rule.Conditions.Hours.Type == RuleHoursType.Working)
            {
                //xml profile does not contain office hours name, but forwarding condition
                //does not contain specific office hours rule and the office hours list is empty
                if (hoursRangeList == null || hoursRangeList.Count == 0 || hoursRangeList[hoursRangeList.Count-1] == null)
                {
                    return true;
                }
            }

            //check for oustide office hours
            if (rule.Conditions.Hours.Type == RuleHoursType.NonWorking)
            {
                //xml profile contains a out office hours name, but forwarding condition
                //does not contain specific outs of office hours rule and the office hours list is empty
                if (hoursRangeList == null || hoursRangeList.Count == 0 || hoursRangeList[hoursRangeList.Count - 1] != null)
                {
                    return true;
                }
            }

            // A rule of any other type, such as OfficeHours, is reported as unchanged.
            return (rule.Conditions.Hours.Type == RuleHoursType.Working || rule.Conditions.Hours.Type == RuleHoursType.NonWorking || (checkAllHours.Length > 0 && rule.Conditions.Hours.Type == RuleHoursType.Always)) &&
                    !this.HaoursRangeEquals(hoursRangeList, rule.HoursRanges);
        }

        /// <summary>
        /// After dropping the trailing null marker, the local count must equal the array length; an
        /// empty list matches only an empty array. Each non-null local entry then needs some array
        /// entry with the same day and the same start and end hour and minute, and seconds are
        /// ignored.
        /// </summary>
        private bool HaoursRangeEquals(List<HourRangeLocal> hoursRangeList, HoursRange[] hrRangeArr)
        {
            //if our office hours range are not fully defined and byte table differs return true
            if (hoursRangeList.Count > 0)
            {
                if (hoursRangeList[hoursRangeList.Count - 1] == null && hrRangeArr.Length != (hoursRangeList.Count - 1) || 
                   (hoursRangeList[hoursRangeList.Count - 1] != null && hrRangeArr.Length != hoursRangeList.Count))
                {
                    return false;
                }
            }

            // Reached only for an empty list, which the block above skips.
            if (hoursRangeList.Count == 0 && hrRangeArr.Length != hoursRangeList.Count)
            {
                return false;
            }

            //in case the tables are of the same size check if the comparable properties are the same and return true
            foreach (HourRangeLocal hrLocal in hoursRangeList)
            {
                if (hrLocal != null)
                {
                    bool foundElem = false;
                    foreach (HoursRange hr in hrRangeArr)
                    {
                        if (hrLocal.dayOfWeek == hr.DayOfWeek &&
                            hrLocal.StratTime.Hour == hr.StartTime.Hour &&
                            hrLocal.StratTime.Minute == hr.StartTime.Minute &&
                            hrLocal.EndTime.Hour == hr.EndTime.Hour &&
                            hrLocal.EndTime.Minute == hr.EndTime.Minute)
                        {
                            foundElem = true;
                            break;
                        }
                    }

                    if (!foundElem)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A null on either side counts as equal. Counts include the null marker, so [A] against
        /// [A, null] is unequal because the rule type changed. Null entries of the first list are
        /// skipped, and nulls in the second list never match.
        /// </summary>
        private bool HaoursRangeEquals(List<HourRangeLocal> intHoursRangeList, List<HourRangeLocal> hoursRangeList)
        {
            if (intHoursRangeList == null)
            {
                return true;
            }

            if (hoursRangeList == null)
            {
                return true;
            }

            //if our office hours range are not fully defined and byte table differs return true
            if (intHoursRangeList.Count != hoursRangeList.Count)
            {
                return false;
            }

            //in case the tables are of the same size check if the comparable properties are the same and return true
            foreach (HourRangeLocal hrLocal in intHoursRangeList)
            {
                if (hrLocal != null)
                {
                    bool foundElem = false;
                    foreach (HourRangeLocal hr in hoursRangeList)
                    {
                        if (hr != null && hrLocal.dayOfWeek == hr.dayOfWeek &&
                            hrLocal.StratTime.Hour == hr.StratTime.Hour &&
                            hrLocal.StratTime.Minute == hr.StratTime.Minute &&
                            hrLocal.EndTime.Hour == hr.EndTime.Hour &&
                            hrLocal.EndTime.Minute == hr.EndTime.Minute)
                        {
                            foundElem = true;
                            break;
                        }
                    }

                    if (!foundElem)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// getting hour range local collection
        /// </summary>
        /// <param name="arr"> Collection of hours ranges</param>
        /// <returns></returns>
        private List<HourRangeLocal> GetHoursRangeLocal(HoursRange[] arr)
        {
            List<HourRangeLocal> hrLocalList = new List<HourRangeLocal>();
            HourRangeLocal hrLocal;
            for (int index = 0; index < arr.Length; index ++)
            {
                hrLocal = new HourRangeLocal();
                hrLocal.StratTime = arr[index].StartTime;
                hrLocal.EndTime = arr[index].EndTime;
                hrLocal.dayOfWeek = arr[index].DayOfWeek;
                //addingg object to collection
                hrLocalList.Add(hrLocal);
            }

            return hrLocalList;
        }

        /// <summary>
        /// Getting forwarding profile from extension
        /// </summary>
        /// <param name="profileName"></param>
        /// <param name="ext"></param>
        /// <returns></returns>
        private FwdProfile GetFwProfile(String profileName, Extension ext)
        {
            foreach (var p in ext.FwdProfiles)
            {
                if (p.Name == profileName)
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// The specific-hours configure button is usable only while its radio button is selected.
        /// </summary>
        private void specificOffHrsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.configSpecificHrsButton.Enabled = this.specificOffHrsRadioButton.Checked;
        }

        private void globalOffHrsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The away-hours configure button is usable only while the away-status action is checked.
        /// </summary>
        private void setStatusAwayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.configAwayStatusButton.Enabled = this.setStatusAwayCheckBox.Checked;
        }

        /// <summary>
        /// Disposes the components container, which owns the tooltip, before the base class
        /// disposes the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
