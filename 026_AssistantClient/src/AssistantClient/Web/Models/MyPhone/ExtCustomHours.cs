/*
 * Keeps an extension's custom office-hours settings: five on/off flags packed into one numeric
 * extension property, and a list of hour ranges stored in a "CustomHours" forwarding profile. In
 * that profile, rule 0 holds busy ranges and rule 1 holds away ranges. UpdateValues fills the
 * object from the extension, decoding the flags and copying both rules' ranges into HourList, each
 * tagged away or not. SaveUpdates applies a domain-service change set: it re-encodes the flags,
 * replays the range inserts, updates and deletes onto HourList, then rebuilds and saves only the
 * rules whose ranges or hour type changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Sollavex.Assistant.Utilities;

namespace AssistantClient.Web.Models.MyPhone
{
    public class ExtCustomHours
    {
        /// <summary>
        /// Holds busy and away ranges in one list, told apart by IsAwayHour; the save path rebuilds
        /// both profile rules from this list.
        /// </summary>
        private List<LocalHourRange> _hourLst;

        #region ctor
        public ExtCustomHours()
        {
            Initialize();
        }

        public ExtCustomHours(int extID)
        {
            this.ExtID = extID;
            Initialize();
        }

        private void Initialize()
        {
            // A fresh Guid per instance; ranges created here pass it as their parent key, which
            // the ID-to-FQID association on HourList links back to this object.
            this.ID = Guid.NewGuid();

            // Defaults to using global off hours until UpdateValues reads the stored property.
            this.UseGlobalOffHours = true;
            this.HourList = new List<LocalHourRange>();
        }
        #endregion

        #region Properties
        [Key]
        public Guid ID { get; set; }
        public int ExtID { get; set; }

        public bool UseGlobalOffHours { get; set; }
        public bool SwitchStatToOutOff { get; set; }
        public bool AutoLogOutQueue { get; set; }
        public bool AutoDisableOutCalls { get; set; }
        public bool SetStatToAway { get; set; }

        // busy hours type
        public Enums.LocalRuleHoursType SpecHoursType { get; set; }
        // away hours type
        public Enums.LocalRuleHoursType AwayHoursType { get; set; }
        
        /// <summary>
        /// Marked as a composition, so changed ranges reach the server with this object and can be
        /// read in SaveHourChanges through GetAssociatedChanges.
        /// </summary>
        [Composition, Include, Association("SpecificHoursA", "ID", "FQID")]
        public List<LocalHourRange> HourList 
        {
            get { return _hourLst; }
            set { _hourLst = value; } 
        }

        #endregion

        #region methods

        #region load
        /// <summary>
        /// The method reads the office hours settings from the extension property and loads the 
        /// hour ranges from the custom hours forwarding profile.
        /// </summary>
        /// <param name="sysExt">Database extension object with customization</param>
        internal void UpdateValues(Extension sysExt)
        {
            DNProperty dnProp = sysExt.GetPropertyByName(AssistantClient.Web.Utilities.ParameterDefinitions.OfficeHoursProp.Name);
            if (dnProp != null)
            {
                // The stored value is cast to a byte and tested bit by bit: 1, 2, 4, 16 and 8 in
                // the order below. For example, "9" sets UseGlobalOffHours and SetStatToAway and
                // clears the other three.
                Byte dnPropI = (byte)Utils.TypeConvertors.StringToInt(dnProp.Value);
                this.UseGlobalOffHours = (dnPropI & (byte)1) == (byte)1;
                this.SwitchStatToOutOff = (dnPropI & (byte)2) == (byte)2;
                this.AutoLogOutQueue = (dnPropI & (byte)4) == (byte)4;
                this.AutoDisableOutCalls = (dnPropI & (byte)16) == (byte)16;
                this.SetStatToAway = ((byte)(dnPropI & (byte)8)) == (byte)8;
            }
            // Hour ranges are loaded whether or not the flags property exists.
            LoadCustomHours(sysExt);
        }

        private void LoadCustomHours(Extension sysExt)
        {
            FwdProfile myFwProfile = LocalFWProfile.GetFwProfile("CustomHours", sysExt);
            if (myFwProfile != null)
            {
                // Needs at least two rules. With fewer, HourList and both hour types keep their
                // previous contents, because the list is cleared only inside this branch.
                if(myFwProfile.ForwardingRules.Length > 1)
                {
                    HourList.Clear();
                    this.SpecHoursType = (Enums.LocalRuleHoursType)myFwProfile.ForwardingRules[0].Conditions.Hours.Type;
                    if (myFwProfile.ForwardingRules[0].HoursRanges.Length > 0)
                        GetHourRangeLocal(myFwProfile.ForwardingRules[0].HoursRanges, this.HourList, false);

                    this.AwayHoursType = (Enums.LocalRuleHoursType)myFwProfile.ForwardingRules[1].Conditions.Hours.Type;
                    if (myFwProfile.ForwardingRules[1].HoursRanges.Length > 0)
                        GetHourRangeLocal(myFwProfile.ForwardingRules[1].HoursRanges, this.HourList, true);
                }
            }
        }

        /// <summary>
        /// Appends to the list and never clears it. Each copy gets this object's ID as parent and
        /// the away flag of the rule it came from.
        /// </summary>
        private void GetHourRangeLocal(HoursRange[] arr, List<LocalHourRange> hrRangeLst, bool isAwayRange)
        {
            foreach (HoursRange item in arr)
            {
                LocalHourRange hrRangeItem = new LocalHourRange(this.ID, isAwayRange);
                hrRangeItem.IsAwayHour = isAwayRange;
                hrRangeItem.StartTime = item.StartTime;
                hrRangeItem.EndTime = item.EndTime;
                hrRangeItem.DayOfWeek = item.DayOfWeek;
                hrRangeLst.Add(hrRangeItem);
            }
        }
        #endregion

        #region save
        /// <summary>
        /// Hook method for SaveChanges calls created for POCO object of ApplyUpdate DomainServices method.
        /// The method updates the office hours settings and saves the changed hour ranges 
        /// in the custom hours profile.
        /// </summary>
        /// <param name="changedSet">The changes to be applied</param>
        /// <param name="updatedObj">The object affected by these changes</param>
        /// <param name="sysExt">Database extension object with customization</param>
        internal void SaveUpdates(ChangeSet changedSet, ExtCustomHours updatedObj, Extension sysExt)
        {
            // The flags are written back only when the change set holds original values for this
            // object. Hour ranges are processed in either case.
            ExtCustomHours originalValues = changedSet.GetOriginal(updatedObj);
            if(originalValues != null)
                SaveLocalChanges(sysExt, updatedObj);

            SaveHourChanges(changedSet, updatedObj, sysExt);
        }

        private void SaveLocalChanges(Extension sysExt, ExtCustomHours updatedObj)
        {
            // Copies each flag from the client object. The property below is then rewritten from
            // all five flags, whether or not any of them changed.
            if (this.UseGlobalOffHours != updatedObj.UseGlobalOffHours)
                this.UseGlobalOffHours = updatedObj.UseGlobalOffHours;

            if (this.SwitchStatToOutOff != updatedObj.SwitchStatToOutOff)
                this.SwitchStatToOutOff = updatedObj.SwitchStatToOutOff;

            if (this.AutoLogOutQueue != updatedObj.AutoLogOutQueue)
                this.AutoLogOutQueue = updatedObj.AutoLogOutQueue;

            if (this.AutoDisableOutCalls != updatedObj.AutoDisableOutCalls)
                this.AutoDisableOutCalls = updatedObj.AutoDisableOutCalls;

            if (this.SetStatToAway != updatedObj.SetStatToAway)
                this.SetStatToAway = updatedObj.SetStatToAway;

            Byte calBLock = (Byte)0;
            // Uses the same bit layout as UpdateValues and is saved as a decimal string. For
            // example, UseGlobalOffHours plus AutoDisableOutCalls gives 1|16 = "17".
            string propVal = (((this.UseGlobalOffHours == true) ? (Byte)1 : calBLock) |
                              ((this.SwitchStatToOutOff == true) ? (Byte)2 : calBLock)  |
                              ((this.AutoLogOutQueue == true) ? (Byte)4 : calBLock) |
                              ((this.AutoDisableOutCalls == true) ? (Byte)16 : calBLock) |
                              ((this.SetStatToAway == true) ? (Byte)8 : calBLock)).ToString();
            Utils.CreateOrUpdateProp(sysExt, propVal, AssistantClient.Web.Utilities.ParameterDefinitions.OfficeHoursProp);
        }

        private void SaveHourChanges(ChangeSet changedSet, ExtCustomHours updatedObj, Extension sysExt)
        {
            bool hasBusyHours = false, hasAwayHours = false;

            // Each changed range marks which rule, busy or away, must be rebuilt from HourList
            // afterwards.
            foreach (LocalHourRange item in changedSet.GetAssociatedChanges(updatedObj, customHr => customHr.HourList))
            {
                if (!hasBusyHours && !item.IsAwayHour)
                    hasBusyHours = true;
                if (!hasAwayHours && item.IsAwayHour)
                    hasAwayHours = true;

                // A range that moves between busy and away affects both rules.
                int prevIndx = this.HourList.IndexOf(item);
                // The lookup runs before SaveHourRangeUpdate applies the change, so HourList still
                // holds the old away flag. A range switched from busy to away therefore marks both
                // rules for rebuilding.
                if (prevIndx != -1 && this.HourList[prevIndx].IsAwayHour != item.IsAwayHour)
                {
                    hasBusyHours = true;
                    hasAwayHours = true;
                }

                // Applies the insert, update or delete to HourList; both rules are later rebuilt
                // from the updated list.
                SaveHourRangeUpdate(changedSet, item, this.HourList);
            }

            FwdProfile currProfile = null;
            ExtensionRule[] rulesArr = null;

            // The busy rule is rewritten when busy ranges changed or when the client chose a
            // different busy hour type.
            if (hasBusyHours || (this.SpecHoursType != updatedObj.SpecHoursType))
            {
                this.SpecHoursType = updatedObj.SpecHoursType;

                currProfile = LocalFWProfile.GetFwProfile("CustomHours", sysExt);
                // When no CustomHours profile is found for this extension, one is looked up again
                // or created and saved.
                if (currProfile == null)
                    currProfile = GetCustomProfile(sysExt);

                // A profile with fewer than two rules gets a fresh default pair, which replaces
                // its existing rules on save.
                if (currProfile.ForwardingRules.Length > 1)
                    rulesArr = currProfile.ForwardingRules;
                else
                    rulesArr = CreateDefRules(sysExt);

                // The Hours condition is replaced only when the stored type differs from the new
                // one.
                if (this.SpecHoursType != (Enums.LocalRuleHoursType)rulesArr[0].Conditions.Hours.Type)
                    rulesArr[0].Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType((RuleHoursType)this.SpecHoursType);

                if (hasBusyHours)
                {
                    // The whole busy rule range array is regenerated from HourList, filtered to
                    // non-away ranges.
                    rulesArr[0].HoursRanges = CreateHoursRange(this.HourList, rulesArr[0], false);
                }
            }

            if (hasAwayHours || (this.AwayHoursType != updatedObj.AwayHoursType))
            {
                this.AwayHoursType = updatedObj.AwayHoursType;

                // Reuses the profile and rules already fetched by the busy branch, so both edits
                // go out in a single save.
                if (currProfile == null)
                {
                    currProfile = LocalFWProfile.GetFwProfile("CustomHours", sysExt);
                    if (currProfile == null)
                        currProfile = GetCustomProfile(sysExt);

                    if (currProfile.ForwardingRules.Length > 1)
                        rulesArr = currProfile.ForwardingRules;
                    else
                        rulesArr = CreateDefRules(sysExt);
                }

                // At this point this.AwayHoursType already equals updatedObj.AwayHoursType, copied
                // just above.
                if (this.AwayHoursType != (Enums.LocalRuleHoursType)rulesArr[1].Conditions.Hours.Type)
                    rulesArr[1].Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType((RuleHoursType)updatedObj.AwayHoursType);

                if (hasAwayHours)
                    rulesArr[1].HoursRanges = CreateHoursRange(this.HourList, rulesArr[1], true);
            }

            // A save happens only when at least one branch ran, and it replaces the profile's
            // entire rule array.
            if (currProfile != null)
            {
                currProfile.ForwardingRules = rulesArr;
                currProfile.Save();
            }
        }

        #region HourRange
        /// <summary>
        /// Maps a range's change operation onto the list. An update for a range not yet in the list
        /// is added instead. A delete for a missing range is ignored. Any other operation does
        /// nothing.
        /// </summary>
        private void SaveHourRangeUpdate(ChangeSet changedSet, LocalHourRange updatedHourRange, List<LocalHourRange> hrRangeLst)
        {
            ChangeOperation changeOperation = changedSet.GetChangeOperation(updatedHourRange);

            switch (changeOperation)
            {
                case ChangeOperation.Insert:
                    {
                        AddHourRange(updatedHourRange, hrRangeLst);
                    }
                    break;
                case ChangeOperation.Update:
                    {
                        int hrIndx = hrRangeLst.IndexOf(updatedHourRange);
                        if (hrIndx != -1)
                            hrRangeLst[hrIndx].UpdateHourRange(updatedHourRange.DayOfWeek, updatedHourRange.StartTime,
                                 updatedHourRange.EndTime, updatedHourRange.IsAwayHour);
                        else
                            AddHourRange(updatedHourRange, hrRangeLst);
                    }
                    break;
                case ChangeOperation.Delete:
                    {
                        int hrIndx = hrRangeLst.IndexOf(updatedHourRange);
                        if (hrIndx != -1)
                            hrRangeLst.RemoveAt(hrIndx);
                    }
                    break;
            }
        }
        #endregion
        #endregion
        #endregion

        #region Helpers
        private FwdProfile GetCustomProfile(Extension sysExt)
        {
            FwdProfile myFwProfile = null;

            // Looks the extension up again by number from the phone system root before creating
            // anything. A profile is created on sysExt only when that lookup yields no extension
            // or no CustomHours profile.
            Extension myExt = PhoneSystem.Root.GetDNByNumber(sysExt.Number) as Extension;

            if (myExt == null || (myFwProfile = LocalFWProfile.GetFwProfile("CustomHours", myExt)) == null)
            {
                myFwProfile = sysExt.CreateFwdProfile("CustomHours");
                // Saved at once, so the profile exists before rules are attached and saved again
                // by the caller.
                myFwProfile.Save();
            }

            return myFwProfile;
        }

        #region HourRange
        private void AddHourRange(LocalHourRange newRule, List<LocalHourRange> hrRangeLst)
        {
            // Stores a copy parented to this object's ID rather than the incoming instance.
            LocalHourRange hrLr = new LocalHourRange(this.ID);
            hrLr.UpdateHourRange(newRule.DayOfWeek, newRule.StartTime, newRule.EndTime, newRule.IsAwayHour);
            hrRangeLst.Add(hrLr);
        }
        #endregion

        /// <summary>
        /// Builds the busy/away pair used when the profile lacks two rules. Both rules are
        /// identical: Always hours, NoAnswer condition, Na call type, forwarded to voicemail. The
        /// caller then adjusts the hour type and ranges.
        /// </summary>
        private ExtensionRule[] CreateDefRules(Extension sysExt)
        {
            ExtensionRule[] rulesArr = new ExtensionRule[2];
            PhoneSystem ps = PhoneSystem.Root;

            RuleHours defRuleHours = ps.GetRuleHourTypeByType(RuleHoursType.Always);
            RuleCondition defCond = ps.GetRuleConditionByType(RuleConditionType.NoAnswer);
            RuleCallType defCallType = ps.GetRuleCallTypeByType(RuleCallTypeType.Na);

            rulesArr[0] = sysExt.CreateForwardingRule();
            rulesArr[1] = sysExt.CreateForwardingRule();

            rulesArr[0].Conditions.Hours = defRuleHours;
            rulesArr[0].Conditions.Condition = defCond;
            rulesArr[0].Conditions.CallType = defCallType;
            rulesArr[0].Forward.To = DestinationType.VoiceMail;

            rulesArr[1].Conditions.Hours = defRuleHours;
            rulesArr[1].Conditions.Condition = defCond;
            rulesArr[1].Conditions.CallType = defCallType;
            rulesArr[1].Forward.To = DestinationType.VoiceMail;

            return rulesArr;
        }

        /// <summary>
        /// With no flag passed, every range is copied. true copies only away ranges and false only
        /// busy ones. For example, with a busy Monday and an away Tuesday in the list, false yields
        /// one HoursRange for Monday.
        /// </summary>
        private static HoursRange[] CreateHoursRange(List<LocalHourRange> hoursRange, ExtensionRule extRule, params bool[] awayHours)
        {
            List<HoursRange> hoursRangeNew = new List<HoursRange>();

            for (int i = 0; i < hoursRange.Count; i++)
            {
                if(awayHours.Length == 0 || ((awayHours[0] == true && hoursRange[i].IsAwayHour) ||
                    (awayHours[0] == false && !hoursRange[i].IsAwayHour)))
                {
                    // Each range is created through the target rule so it belongs to that rule.
                    HoursRange hr = extRule.CreateHoursRange();
                    hr.DayOfWeek = hoursRange[i].DayOfWeek;
                    hr.EndTime = hoursRange[i].EndTime;
                    hr.StartTime = hoursRange[i].StartTime;
                    hoursRangeNew.Add(hr);
                }

            }
            
            // The caller assigns this array over the rule's HoursRanges, so ranges not in the list
            // are dropped.
            return hoursRangeNew.ToArray();
        }
        #endregion
    }
}
