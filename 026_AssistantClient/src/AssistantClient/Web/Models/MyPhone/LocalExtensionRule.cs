/*
 * Holds the client-side, editable copy of one forwarding rule of a profile: call, condition and
 * hours types, priority, data, destination (To, internal number, external number) and its day/time
 * hour ranges. UpdateExtRule pulls values from a server ExtensionRule through UpdateCondGroup,
 * UpdateRuleDestination and UpdateHourRanges. SaveRuleUpdates applies a rule edited on the client,
 * reading a domain-service ChangeSet for the rule's fields and for inserted, updated or deleted
 * hour ranges. Each field is copied only when it differs, or unconditionally when the rule is new.
 * The Guid ID is the rule's identity for Equals, GetHashCode and as the value passed to every
 * LocalHourRange it creates, while InternalID holds the internal DN's hash code, with -1 meaning
 * no internal number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Server;
using LoggerNet;
using AssistantClient.Web.Models.MyPhone.Enums;
using AssistantClient.Web.Models.ObjectModelOperations;
using SOLLAVEX.Configuration;
using Sollavex.Assistant.ObjectModel.Operations;

namespace AssistantClient.Web.Models.MyPhone
{
    public class LocalExtensionRule
    {
        #region Properties

        public int SysID { get; set; }

        /// <summary>
        /// Entity key for the domain service; Equals and GetHashCode also use only this value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public Guid ID { get; set; }

        public int ProfileID { get; set; }

        public int Priority { get; set; }

        public string Data { get; set; }

        public LocalRuleCallType CallType { get; set; }

        public LocalRuleConditionType Condition { get; set; }

        public LocalRuleHoursType Hours { get; set; }

        public string Internal { get; set; }

        public string External { get; set; }

        public int InternalID { get; set; }

        public DestinationType To { get; set; }

        /// <summary>
        /// Hour ranges travel with the rule as composed children, associated by this rule's ID
        /// against each range's FQID, so client edits to them arrive in the same change set that
        /// SaveRuleUpdates reads through GetAssociatedChanges.
        /// </summary>
        [System.ServiceModel.DomainServices.Server.Include]
        [System.ComponentModel.DataAnnotations.Composition]
        [System.ComponentModel.DataAnnotations.Association("HourRanges", "ID", "FQID")]
        public List<LocalHourRange> HoursRanges
        {
            get { return _hrRangeLst; }
            set { _hrRangeLst = value; }
        }
        private List<LocalHourRange> _hrRangeLst;

        /// <summary>
        /// The DN given to the five-argument constructor, from which Internal and InternalID are
        /// taken.
        /// </summary>
        internal DN Dn { get; set; }

        internal HoursRange[] HRangeArr { get; set; }

        internal bool IsSharedRule { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Parameterless constructor used when the entity is materialized; it only creates the
        /// empty hour-range list so Add and Clear have a list to work on.
        /// </summary>
        public LocalExtensionRule()
        {
            _hrRangeLst = new List<LocalHourRange>();
        }
        /// <summary>
        /// Builds a rule for a known system rule id and profile; InitLocalVariables then marks it
        /// as having no internal number and empty Data.
        /// </summary>
        internal LocalExtensionRule(int sysExtRuleId, int profileID,Guid id)
        {
            SysID = sysExtRuleId;
            ProfileID = profileID;
            _hrRangeLst = new List<LocalHourRange>();
            ID = id;
            InitLocalVariables();

        }

        /// <summary>
        /// The server enum values are converted to the local enums by numeric cast, so both enum
        /// sets must use the same underlying values. When dn is null, Internal and InternalID keep
        /// their defaults.
        /// </summary>
        internal LocalExtensionRule(RuleConditionType condType, RuleHoursType hoursType, RuleCallTypeType callType, DestinationType to, DN dn)
        {
            CallType = (LocalRuleCallType)callType;
            Condition = (LocalRuleConditionType)condType;
            Hours = (LocalRuleHoursType)hoursType;
            To = to;
            Dn = dn;
            _hrRangeLst = new List<LocalHourRange>();
            if(dn != null)
            {
                InternalID = dn.GetHashCode();
                Internal  = dn .Number;
            }
        }
        /// <summary>
        /// -1 is the value UpdateRuleDestination compares against to mean "no internal number".
        /// </summary>
        private void InitLocalVariables()
        {
            InternalID = -1;
            Data = string.Empty;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Steps run in a fixed order: Data, condition group, destination, then hour ranges, with
        /// itemAdded forcing every field to be copied. An exception is logged and swallowed here,
        /// so a failure in UpdateCondGroup leaves Data updated but skips the destination and the
        /// hour ranges.
        /// </summary>
        internal void UpdateExtRule(ExtensionRule extRule, LocalFWProfile profile, bool itemAdded)
        {
            try
            {
                LoggerNet.Log.Debug(string.Format("Updating extension rule: {0}", extRule));

                // For upd
                if (itemAdded || Data != extRule.Data)
                    Data = extRule.Data;

                // CallType/Condition and so on
                UpdateCondGroup(extRule.Conditions, itemAdded);

                // To and so on
                UpdateRuleDestination(extRule.Forward, itemAdded);

                // HourRanges
                UpdateHourRanges(extRule);

            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while updating the extension rule"));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Takes the three types from the server condition group by numeric cast; unlike the other
        /// update steps it has no own try block, so its exceptions reach the caller.
        /// </summary>
        internal void UpdateCondGroup(RuleConditionGroup condGroup, bool added)
        {
            // CallTypeType
            if (added || CallType != (LocalRuleCallType)condGroup.CallType.Type)
                CallType = (LocalRuleCallType)condGroup.CallType.Type;

            // ConditionType
            if (added || Condition != (LocalRuleConditionType)condGroup.Condition.Type)
                Condition = (LocalRuleConditionType)condGroup.Condition.Type;

            // HoursType
            if (added || Hours != (LocalRuleHoursType)condGroup.Hours.Type)
                Hours = (LocalRuleHoursType)condGroup.Hours.Type;
        }
        /// <summary>
        /// The internal destination is tracked by the DN's hash code, with Internal holding its
        /// number; errors are logged here and not rethrown.
        /// </summary>
        private void UpdateRuleDestination(Destination dest, bool itemAdded)
        {
            try
            {
                LoggerNet.Log.Debug(string.Format("Updating Extension rule destination: {0}", dest));
                // External
                if (itemAdded || External != dest.External)
                    External = dest.External;

                // To
                if (itemAdded || To != dest.To)
                    To = dest.To;

                // Internal number and id
                DN internalNo = dest.Internal;
                // Three cases rewrite the internal fields: a new rule, a DN whose hash differs
                // from InternalID, or no DN while one is still recorded. For example, InternalID
                // 1234 with dest.Internal null resets to -1 and an empty Internal, while
                // InternalID -1 with null changes nothing.
                if (itemAdded || (internalNo != null && internalNo.GetHashCode() != InternalID) || (internalNo == null && InternalID != -1))
                {
                    if (internalNo != null)
                    {
                        InternalID = internalNo.GetHashCode();
                        Internal = internalNo.Number;
                    }
                    else
                    {
                        InternalID = -1;
                        Internal = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while updating extension rule destination: {0}", dest));
                LoggerNet.Log.Exception(ex);
            }
        }
        /// <summary>
        /// Work is skipped only when both the local list and the server array are empty; otherwise
        /// the local list is rebuilt from the server ranges.
        /// </summary>
        private void UpdateHourRanges(ExtensionRule extRule)
        {
            try
            {
                LoggerNet.Log.Debug(String.Format("Updating the hour range for extension rule: {0}", extRule));
                if (HoursRanges == null || HoursRanges.Count == 0)
                {
                    if (extRule.HoursRanges.Length == 0)
                        return;
                }

                // Clearing first and re-adding means ranges removed on the server disappear
                // locally, and existing local range objects are replaced rather than edited.
                HoursRanges.Clear();
                LocalHourRange newLclHRange;
                foreach (HoursRange hrRange in extRule.HoursRanges)
                {
                    newLclHRange = new LocalHourRange(ID);
                    newLclHRange.UpdateHourRange(hrRange.DayOfWeek, hrRange.StartTime, hrRange.EndTime, false);
                    HoursRanges.Add(newLclHRange);
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while updating the hour range for extension rule {0}", extRule));
                LoggerNet.Log.Exception(ex);
            }
        }

        // For updates from client
        internal void SaveRuleUpdates(ChangeSet changedSet, LocalExtensionRule updatedExtRule, bool newRule)
        {
            // Scalar fields are copied only for a new rule or when the change set holds an
            // original for it; hour-range changes are applied in either case.
            if (newRule || changedSet.GetOriginal<LocalExtensionRule>(updatedExtRule) != null)
                UpdateFwRule(updatedExtRule, newRule);

            // Each hour range changed under this rule's HoursRanges composition is handled
            // according to its change operation.
            foreach (LocalHourRange dtChg in changedSet.GetAssociatedChanges<LocalExtensionRule, List<LocalHourRange>>(updatedExtRule, rule => rule.HoursRanges))
            {
                ChangeOperation changeOper = changedSet.GetChangeOperation(dtChg);

                // Add Hour Range
                if (changeOper == ChangeOperation.Insert)
                {
                    AddHourRange(dtChg);
                }
                // Update Hour Range
                else if (changeOper == ChangeOperation.Update)
                {
                    // The existing range is found with List.IndexOf and LocalHourRange's equality;
                    // an update for a range that is not found is added as a new range instead.
                    int ind = this.HoursRanges.IndexOf(dtChg);
                    if(ind != -1)
                    {
                        this.HoursRanges[ind].UpdateHourRange(dtChg.DayOfWeek, dtChg.StartTime, dtChg.EndTime, false);
                    }
                    else
                    {
                        AddHourRange(dtChg);
                    }
                }
                // Delete
                else if (changeOper == ChangeOperation.Delete)
                {
                    // A delete for a range not present in the list is ignored.
                    int ind = this.HoursRanges.IndexOf(dtChg);
                    if (ind != -1)
                    {
                        this.HoursRanges.RemoveAt(ind);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every client-editable field; ruleCreated forces each copy.
        /// </summary>
        private void UpdateFwRule(LocalExtensionRule upExtRule, bool ruleCreated)
        {

            // CallType
            if (ruleCreated || CallType !=  upExtRule.CallType)
                CallType = upExtRule.CallType;

            // Cond type
            if (ruleCreated || Condition !=  upExtRule.Condition)
                Condition = upExtRule.Condition;

            // Hours type
            if (ruleCreated || Hours != upExtRule.Hours)
                Hours = upExtRule.Hours;

            // Priority
            if (ruleCreated || Priority != upExtRule.Priority)
                Priority = upExtRule.Priority;

            // Data
            if (ruleCreated || Data != upExtRule.Data)
                Data = upExtRule.Data;

            // To
            if (ruleCreated || To != upExtRule.To)
                To = upExtRule.To;

            // Internal
            if (ruleCreated || InternalID != upExtRule.InternalID)
            {
                // Internal is taken only together with InternalID, the pair being gated on the ID
                // alone.
                InternalID = upExtRule.InternalID;
                Internal = upExtRule.Internal;
            }

            // External
            if (ruleCreated || External != upExtRule.External)
                External = upExtRule.External;
        }

        /// <summary>
        /// Stores a new range built with this rule's ID and the incoming day and times, instead of
        /// adding the client's object itself.
        /// </summary>
        private void AddHourRange(LocalHourRange newRule)
        {
            LocalHourRange localHrRange = new LocalHourRange(ID);
            localHrRange.UpdateHourRange(newRule.DayOfWeek, newRule.StartTime, newRule.EndTime, false);
            _hrRangeLst.Add(localHrRange);
        }
  
        #endregion Methods

        #region Miscellaneous
        public override string ToString()
        {
            return string.Format("ID:{0}; ProfileID:{1}; To:{2}; InternalNo:{3}; External:{4}", ID, ProfileID, To, Internal, External);
        }

        /// <summary>
        /// Two rules are equal when their Guid IDs match, whatever their other fields; this matches
        /// GetHashCode, which also uses only ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            LocalExtensionRule extRule = obj as LocalExtensionRule;

            return extRule != null && ID == extRule.ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion Miscellaneous
    }
}
