/*
 * Keeps a client-side copy of one extension's forwarding profile and writes client edits back to
 * the phone-system configuration. UpdateProfile turns the server profile into LocalExtensionRule
 * objects. While doing so, IsValidRuleForClient decides which rules the client sees and sets the
 * Opt1 and Opt2 flags. SaveProfileUpdates applies a RIA Services ChangeSet to that local state and
 * then rebuilds the server rule array through SaveProfileRules. "Available"/"Custom 1" and
 * "Away"/"Out of office"/"Custom 2" are rebuilt into fixed rule shapes that reuse rules from
 * companion "Dummy" profiles, while every other name is saved rule by rule. Three collections hold
 * shared state: _extRuleDict keyed by server rule hash code, _extIDToRule keyed by client Guid,
 * and the ordered _extRuleLst sent to the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Server;
using System.Linq.Expressions;

namespace AssistantClient.Web.Models.MyPhone
{
     /// <summary>
     /// Exposed to the client as an entity with ID as its key. The conversion methods below read
     /// and write the same three rule collections, so they must run on the instance that was filled
     /// by UpdateProfile.
     /// </summary>
     public class LocalFWProfile
    {
        private string _name;
        /// <summary>
        /// Keyed by the server rule's GetHashCode and kept across UpdateExtRules calls, so a server
        /// rule that is still present keeps its LocalExtensionRule and its client Guid. Entries
        /// whose server rule has disappeared are pruned at the end of each UpdateExtRules pass.
        /// </summary>
        private Dictionary<int, LocalExtensionRule> _extRuleDict;
        /// <summary>
        /// Keyed by LocalExtensionRule.ID and cleared on every UpdateExtRules pass. It also holds
        /// the external half produced by SplitAllCallsRule, which is never put in _extRuleDict.
        /// SaveProfileUpdates uses it to find the local counterpart of a rule the client edited.
        /// </summary>
        private Dictionary<Guid, LocalExtensionRule> _extIDToRule;
        /// <summary>
        /// Ordered as the valid server rules appear, with any split external rule placed right
        /// after its source. The GetRuleFromCollection overloads search it by expected position
        /// first and then in order.
        /// </summary>
        private List<LocalExtensionRule> _extRuleLst;
        
        /// <summary>
        /// The two dictionaries exist only on instances built here. UpdateExtRules and the update
        /// paths of SaveProfileUpdates depend on them.
        /// </summary>
        internal LocalFWProfile(int id, Guid parentID)
        {
            ID = id;
            FqID = parentID;
            _extRuleDict = new Dictionary<int, LocalExtensionRule>();
            _extIDToRule = new Dictionary<Guid, LocalExtensionRule>();
            _extRuleLst = new List<LocalExtensionRule>();
        }

        /// <summary>
        /// Creates only the rule list and leaves both dictionaries null. On such an instance
        /// UpdateExtRules hits a null reference, which its catch block logs and swallows.
        /// </summary>
        public LocalFWProfile()
        {
            _extRuleLst = new List<LocalExtensionRule>();
        }

        /// <summary>
        /// Also used by GetHashCode and Equals, so it is this profile's identity.
        /// </summary>
        [Key]
        public int ID { get; set; }

        public Guid FqID { get; set; }

        /// <summary>
        /// Composition makes rule changes travel with the profile in a ChangeSet, and the
        /// association links each rule's ProfileID to this ID. The setter replaces _extRuleLst
        /// itself, so every helper that searches the list then sees the new one.
        /// </summary>
        [Composition]
        [Association("ProfileExtRule", "ID", "ProfileID")]
        [Include]
        public List<LocalExtensionRule> ForwardingRules
        {
            get { return _extRuleLst; }
            set { _extRuleLst = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Kept as text and filled only for "Available" and "Custom 1". When saved it is written to
        /// the extension property unchanged and converted to an int for NoAnswerTimeout.
        /// </summary>
        [DataMember(Name = "ExtTimeOut", EmitDefaultValue = false)]
        public string ExtTimeOut { get; set; }


        /// <summary>
        /// For "Available" and "Custom 1" only. It is read from the busy-detect property, or from
        /// the extension's BusyDetection when that property is absent.
        /// </summary>
        [DataMember(Name = "UsePhoneStatus", EmitDefaultValue = false)]
        public bool UsePhoneStatus { get; set; }

        /// <summary>
        /// Its meaning depends on the profile. For "Available"/"Custom 1" it is set by an
        /// all-hours, external-only no-answer rule and then asks for a second, internal no-answer
        /// rule. For the forward-all profiles it is set by external rules with the office or
        /// specific hours types and adds an extra all-hours rule for external calls.
        /// </summary>
        [DataMember(Name = "Opt1", EmitDefaultValue = false)]
        public bool Opt1 { get; set; }

        /// <summary>
        /// Same as Opt1 but for the busy rules of "Available"/"Custom 1" and for internal calls in
        /// the forward-all profiles.
        /// </summary>
        [DataMember(Name = "Opt2", EmitDefaultValue = false)]
        public bool Opt2 { get; set; }

        /// <summary>
        /// Mirrors the extension property that GetRingMobilePrmObj picks for this profile name,
        /// where "1" means true.
        /// </summary>
        public bool RingMyMobile { get; set; }

        #region Conversion

        /// <summary>
        /// Refreshes the local copy from a server profile in a fixed order. The name is set first,
        /// because the rule filter and UpdateOtherOpts branch on it. The option flags are cleared
        /// next, and the rules are rebuilt before the extension properties are read. Any exception
        /// is logged and swallowed, so a failure can leave the profile partly updated.
        /// </summary>
        internal void UpdateProfile(SOLLAVEX.Configuration.FwdProfile profile, SOLLAVEX.Configuration.Extension sysExt, bool itemAdded)
        {
            try
            {
                LoggerNet.Log.Debug(string.Format("Updating forwarding profile: {0}", profile.Name));
                // Either way _name ends equal to profile.Name; the test only skips assigning a
                // value that is already there.
                if (itemAdded || this._name != profile.Name)
                    this._name = profile.Name;
                // Must come before UpdateExtRules because IsValidRuleForClient only ever sets
                // these flags to true. Without the reset, a flag from an earlier load would
                // survive after its rule was removed.
                this.Opt1 = this.Opt2 = false;
                UpdateExtRules(profile);
                UpdateOtherOpts(sysExt);
            }
            catch(Exception e)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while updating profile: {0}", profile));
                LoggerNet.Log.Exception(e);
            }
        }
        /// <summary>
        /// Rebuilds the client list and the Guid map from the server rules in array order and
        /// reuses local rules through the hash-code dictionary. For example, if the server now has
        /// rules A and B and the dictionary knew A and C, then A keeps its Guid, B gets a new one,
        /// and C is removed from the dictionary.
        /// </summary>
        private void UpdateExtRules(SOLLAVEX.Configuration.FwdProfile profile)
        {
            try
            {
                LoggerNet.Log.Debug(string.Format("Updating extension rules for profile: {0} before sending it to client", profile != null ? profile.Name : string.Empty));

                // The list and Guid map are rebuilt from scratch, while _extRuleDict persists so
                // that matching rules keep their identity.
                this._extRuleLst.Clear();
                this._extIDToRule.Clear();
                SOLLAVEX.Configuration.ExtensionRule crtExtRule;
                // A copy of the known keys. Each key matched below is removed from it, and
                // whatever is left after the loop belongs to server rules that no longer exist.
                List<int> remainingRules = new List<int>(this._extRuleDict.Keys);
                for (int ind = 0; ind < profile.ForwardingRules.Length; ind++)
                {
                    bool isAllCallRule = false;
                    crtExtRule = profile.ForwardingRules[ind];
                    if (this.IsValidRuleForClient(crtExtRule, ref isAllCallRule))
                    {
                        bool isNew;
                        LocalExtensionRule localRule;
                        // The server rule's hash code is its identity here. If that hash changes,
                        // the rule is treated as new and the client sees a new Guid.
                        int code = crtExtRule.GetHashCode();
                        if (_extRuleDict.ContainsKey(code))
                        {
                            localRule = _extRuleDict[code];
                            isNew = false;
                            remainingRules.Remove(code);
                        }
                        else
                        {
                            // The fresh Guid becomes the ID the client uses to refer to this rule
                            // in later change sets.
                            localRule = new LocalExtensionRule(code, this.ID, Guid.NewGuid());
                            isNew = true;
                            this._extRuleDict[code] = localRule;
                        }
                        this._extIDToRule[localRule.ID] = localRule;
                        // Priority is the index in the full server array, counting the rules that
                        // were filtered out, so gaps are possible: valid rules at indexes 0 and 2
                        // get priorities 0 and 2. SaveOtherProfiles sorts by this value.
                        localRule.Priority = ind;
                        // isNew is passed on so the rule knows whether it is being filled for the
                        // first time.
                        localRule.UpdateExtRule(crtExtRule, this, isNew);
                        this._extRuleLst.Add(localRule);
                        // isAllCallRule is set only for the forward-all profiles. The split
                        // happens only when that profile's single server rule covers all calls, so
                        // the client sees separate internal and external rules.
                        if (isAllCallRule && profile.ForwardingRules.Length == 1)
                        {
                            LocalExtensionRule externalRule = this.SplitAllCallsRule(localRule);
                            this._extRuleLst.Add(externalRule);
                            this._extIDToRule[externalRule.ID] = externalRule;
                        }
                    }
                }
                // Drops the dictionary entries for server rules that were not seen in this pass.
                if (remainingRules.Count > 0)
                {
                    foreach (int ruleStoreKey in remainingRules)
                    {
                        if(this._extRuleDict.ContainsKey(ruleStoreKey))
                            this._extRuleDict.Remove(ruleStoreKey);
                    }
                }
            }
            catch(Exception e)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while updating the extension rule for profile: {0}", profile != null ? profile.Name : string.Empty));
                LoggerNet.Log.Exception(e);
            }
        }
        /// <summary>
        /// Reads the extension properties that live outside the rule array. Name must already be
        /// set, because it is compared with Equals, and sysExt must be non-null.
        /// </summary>
        private void UpdateOtherOpts(SOLLAVEX.Configuration.Extension sysExt)
        {
            Utilities.ParameterObj prmObj;
            prmObj = GetRingMobilePrmObj();
            if (prmObj != null)
            {
                // When the property is missing, RingMyMobile keeps its previous value.
                SOLLAVEX.Configuration.DNProperty prmToGet = sysExt.GetPropertyByName(prmObj.Name);
                if (prmToGet != null)
                    this.RingMyMobile = prmToGet.Value.Equals("1");
            }
            if (this.Name.Equals("Available") || this.Name.Equals("Custom 1"))
            {
                Utilities.ParameterObj timeoutPrm, busyDetectPrm;
                if (this.Name.Equals("Available"))
                {
                    timeoutPrm = Utilities.ParameterDefinitions.ExtAvailableTimeout;
                    busyDetectPrm = Utilities.ParameterDefinitions.ExtAvBusyDetect;
                }
                else
                {
                    timeoutPrm = Utilities.ParameterDefinitions.ExtCustom1Timeout;
                    busyDetectPrm = Utilities.ParameterDefinitions.ExtCustom1BusyDetect;
                }

                SOLLAVEX.Configuration.DNProperty prmToGet = sysExt.GetPropertyByName(timeoutPrm.Name);
                if (prmToGet != null)
                {
                    this.ExtTimeOut = prmToGet.Value;
                }
                else
                {
                    // Used when the extension has no timeout property for this profile.
                    this.ExtTimeOut = "60";
                }
                 prmToGet = sysExt.GetPropertyByName(busyDetectPrm.Name);
                 // Any stored value other than exactly "0" counts as true. If the property is
                 // absent, the extension's BusyDetection decides, and only PortBased gives true.
                 if (prmToGet != null)
                 {
                     this.UsePhoneStatus = prmToGet.Value.Equals("0") ? false : true;
                 }
                 else
                     this.UsePhoneStatus = sysExt.BusyDetection == SOLLAVEX.Configuration.BusyDetectionType.PortBased ? true : false;
            }
        }
        /// <summary>
        /// Decides whether a server rule is shown to the client and, as a side effect, sets
        /// Opt1/Opt2 and reports through isAllCallRule whether the rule covers all calls. For
        /// "Available"/"Custom 1" only busy and no-answer rules are shown. Names outside the five
        /// known profiles accept every rule.
        /// </summary>
        private bool IsValidRuleForClient(SOLLAVEX.Configuration.ExtensionRule rule, ref bool isAllCallRule)
        {

            if (this.Name.Equals("Available") || this.Name.Equals("Custom 1"))
            {
                if (rule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.NoAnswer
                    && rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AllHours
                    && rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.ExternalOnly)
                {
                    // Example: "Available" with an all-hours external-only no-answer rule gets
                    // Opt1 true. SaveAvCust1Profile then writes an all-calls no-answer rule plus a
                    // separate internal one.
                    this.Opt1 = true;
                }
                if (rule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.PhoneBusy
                        && rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.ExternalOnly
                        && rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AllHours)
                {
                    this.Opt2 = true;
                }

                if (rule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.PhoneBusy
                    || rule.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.NoAnswer)
                {
                    return true;
                }
            }
            else if (this.Name.Equals("Away") || this.Name.Equals("Out of office") || this.Name.Equals("Custom 2"))
            {
                // Set whatever the hours are, but UpdateExtRules acts on it only when the profile
                // holds exactly one rule.
                if (rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.AllCalls)
                {
                    isAllCallRule =  true;
                }
                // Rules with these hours types set the flags by call type: external-only sets
                // Opt1, internal-only sets Opt2, and any other call type sets both. The rule is
                // always shown.
                if (rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.OutsideOfficeHours
                    || rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.OutsideOfficeHoursAndHolidays
                    || rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.SpecificHoursAndHolidays)
                {
                    if (rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.ExternalOnly)
                    {
                        this.Opt1 = true;
                    }
                    else if (rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.InternalOnly)
                    {
                        this.Opt2 = true;
                    }
                    else
                    {
                        this.Opt1 = this.Opt2 = true;
                    }
                    return true;
                }
                else if (rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AllHours
                    && rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.ExternalOnly)
                {
                    // Whether this all-hours external rule is hidden depends on array order. In
                    // [OutsideOfficeHours/External, AllHours/External] the first rule sets Opt1
                    // and the second is hidden. In the reverse order both are shown.
                    if (this.Opt1)
                        return false;
                    else
                        return true;
                }
                else if (rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AllHours
                    && rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.InternalOnly)
                {
                    // Same order dependence as above, applied to internal-only rules and Opt2.
                    if (this.Opt2)
                        return false;
                    else
                        return true;
                }
                else if (rule.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.AllHours
                    && rule.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.AllCalls)
                {
                    return true;
                }

            }
            else
            {
                return true;
            }
            // Reached for "Available"/"Custom 1" rules that are neither busy nor no-answer, and
            // for forward-all rules that match none of the hours and call-type combinations above.
            return false;
        }
        /// <summary>
        /// Turns one all-calls rule into an internal-only original and an external-only copy. The
        /// copy shares the original's SysID, destination and Priority, so both point at the same
        /// server rule. It is created with -1 as its first constructor argument and a new client
        /// Guid.
        /// </summary>
        private LocalExtensionRule SplitAllCallsRule(LocalExtensionRule allCallsRule)
        {
            LocalExtensionRule localRule = new LocalExtensionRule(-1, allCallsRule.ProfileID, Guid.NewGuid());
            localRule.CallType = Enums.LocalRuleCallType.ExternalCallsOnly;
            localRule.Condition = allCallsRule.Condition;
            localRule.Hours = allCallsRule.Hours;
            localRule.Data = allCallsRule.Data;
            localRule.External = allCallsRule.External;
            localRule.Internal = allCallsRule.Internal;
            localRule.InternalID = allCallsRule.InternalID;
            localRule.Priority = allCallsRule.Priority;
            localRule.ProfileID = allCallsRule.ProfileID;
            localRule.SysID = allCallsRule.SysID;
            localRule.To = allCallsRule.To;

            // The original is changed in place, so the object already in _extRuleLst becomes the
            // internal half.
            allCallsRule.CallType = Enums.LocalRuleCallType.InternalCallsOnly;

            return localRule;
        }
        #endregion

        #region Update to server
        /// <summary>
        /// Applies a client ChangeSet in a fixed order. Profile-level fields come first, and only
        /// when the set carries an original for this profile. Each inserted, updated or deleted
        /// rule follows. If anything affecting the rules changed, including Opt1/Opt2, the whole
        /// server profile is rebuilt. Returns whether that rebuild ran.
        /// </summary>
        internal bool SaveProfileUpdates(ChangeSet changedSet, LocalFWProfile updatedProfile, SOLLAVEX.Configuration.Extension sysExt)
        {
            LocalFWProfile originalProfile =  (LocalFWProfile)changedSet.GetOriginal(updatedProfile);
            bool rulesNumChanged = false;
            if (originalProfile != null)
            {
                SaveProfileChanges(updatedProfile, sysExt, ref rulesNumChanged);
            }

            // Yields only the rules in ForwardingRules that the change set marks as changed.
            foreach (LocalExtensionRule updateExtRule in changedSet.GetAssociatedChanges<LocalFWProfile, List<LocalExtensionRule>>(updatedProfile, prof => prof.ForwardingRules))
            {
                ChangeOperation extChangeOp = changedSet.GetChangeOperation(updateExtRule);
                if (extChangeOp == ChangeOperation.Insert)
                {
                    AddRule(changedSet, updateExtRule);
                    rulesNumChanged = true;
                }
                else if (extChangeOp == ChangeOperation.Update)
                {
                    // Looks the rule up by client Guid first, then falls back to a scan of the
                    // list by ID. A rule that is found in neither place is handled as an insert.
                    if (this._extIDToRule.ContainsKey(updateExtRule.ID))
                        this._extIDToRule[updateExtRule.ID].SaveRuleUpdates(changedSet, updateExtRule, false);
                    else
                    {
                        LocalExtensionRule locExtRule = GetExtRule( updateExtRule);
                        if (locExtRule != null)
                        {
                            // Re-registers the rule under its Guid so that later updates in the
                            // same session hit the map directly.
                            this._extIDToRule[updateExtRule.ID] = locExtRule;
                            locExtRule.SaveRuleUpdates(changedSet, updateExtRule, false);
                        }
                        else
                            AddRule(changedSet, updateExtRule);
                    }
                    rulesNumChanged = true;
                }
                else if (extChangeOp == ChangeOperation.Delete)
                {
                    // Removes the rule from all three collections. SysID works as the _extRuleDict
                    // key because it holds the server rule's hash code.
                    if(this._extIDToRule.ContainsKey(updateExtRule.ID))
                        this._extIDToRule.Remove(updateExtRule.ID);
                    if(this._extRuleDict.ContainsKey(updateExtRule.SysID))
                        this._extRuleDict.Remove(updateExtRule.SysID);
                    if(this.ForwardingRules.Contains(updateExtRule))
                        this.ForwardingRules.Remove(updateExtRule);
                    rulesNumChanged = true;
                }
            }
            // Any rule change rewrites the server profile from the full local state rather than
            // patching single rules.
            if (rulesNumChanged)
                SaveProfileRules(sysExt);
            return rulesNumChanged;
        }
        /// <summary>
        /// Linear search by client Guid, returning null when no rule matches.
        /// </summary>
        private LocalExtensionRule GetExtRule( LocalExtensionRule upExtRule)
        {
            foreach (LocalExtensionRule locExtRule in _extRuleLst)
            {
                if (locExtRule.ID == upExtRule.ID)
                    return locExtRule;
            }
            return null;
        }
        /// <summary>
        /// Keeps the client's SysID, ProfileID and Guid, so later updates that use that Guid find
        /// this object. It passes true, as UpdateExtRules does for new rules, and adds nothing to
        /// _extRuleDict.
        /// </summary>
        private void AddRule(ChangeSet changedSet, LocalExtensionRule newRuleFromClient)
        {
            LocalExtensionRule newLocalExtRule = new LocalExtensionRule(newRuleFromClient.SysID, newRuleFromClient.ProfileID, newRuleFromClient.ID);
            this._extIDToRule[newRuleFromClient.ID] = newLocalExtRule;
            this._extRuleLst.Add(newLocalExtRule);
            newLocalExtRule.SaveRuleUpdates(changedSet, newRuleFromClient, true);
        }
        /// <summary>
        /// Copies the profile-level fields from the client's copy. RingMyMobile, timeout and
        /// busy-detect go straight into extension properties. A change to Opt1/Opt2 only sets
        /// optChanged, because those flags change the rule shapes that SaveProfileRules writes.
        /// </summary>
        private void SaveProfileChanges(LocalFWProfile updatedProfile, SOLLAVEX.Configuration.Extension sysExt, ref bool optChanged)
        {
            if (this.RingMyMobile != updatedProfile.RingMyMobile)
            {
                this.RingMyMobile = updatedProfile.RingMyMobile;
                Utilities.ParameterObj paramToSet;
                paramToSet = GetRingMobilePrmObj();
                // Profiles with no ring-mobile parameter skip the write. The "1"/"0" format
                // matches what UpdateOtherOpts reads back.
                if (paramToSet != null)
                    Sollavex.Assistant.Utilities.Utils.CreateOrUpdateProp(sysExt, RingMyMobile?"1":"0", paramToSet);
            }
            if (this.Name.Equals("Available") || this.Name.Equals("Custom 1"))
            {
                // Starts as true, so the extension-level update below runs on every save of these
                // two profiles, whether or not a setting differs.
                bool atLeastOneSetChanged = true;
                Utilities.ParameterObj paramToSet;
                if (this.UsePhoneStatus != updatedProfile.UsePhoneStatus)
                {
                    this.UsePhoneStatus = updatedProfile.UsePhoneStatus;
                    atLeastOneSetChanged = true;
                    if (this.Name.Equals("Available"))
                    {
                        paramToSet = Utilities.ParameterDefinitions.ExtAvBusyDetect;
                    }
                    else
                        paramToSet = Utilities.ParameterDefinitions.ExtCustom1BusyDetect;

                    // Written in the same "1"/"0" form that UpdateOtherOpts parses.
                    Sollavex.Assistant.Utilities.Utils.CreateOrUpdateProp(sysExt, UsePhoneStatus?"1":"0", paramToSet);
                }

                if (this.ExtTimeOut != updatedProfile.ExtTimeOut)
                {
                    this.ExtTimeOut = updatedProfile.ExtTimeOut;
                    atLeastOneSetChanged = true;
                    if (this.Name.Equals("Available"))
                    {
                        paramToSet = Utilities.ParameterDefinitions.ExtAvailableTimeout;
                    }
                    else
                        paramToSet = Utilities.ParameterDefinitions.ExtCustom1Timeout;
                    Sollavex.Assistant.Utilities.Utils.CreateOrUpdateProp(sysExt, ExtTimeOut, paramToSet);
                }
                if (atLeastOneSetChanged)
                {
                    // The live extension settings are touched only when this profile is the
                    // extension's current one. UsePhoneStatus true maps to PortBased and false to
                    // SameExtensionAtAnotherLocation, and an ExtTimeOut of "60" becomes
                    // NoAnswerTimeout 60.
                    if (sysExt != null && sysExt.CurrentProfile.Equals(Name))
                    {
                        sysExt.BusyDetection = UsePhoneStatus ? SOLLAVEX.Configuration.BusyDetectionType.PortBased : SOLLAVEX.Configuration.BusyDetectionType.SameExtensionAtAnotherLocation;
                        sysExt.NoAnswerTimeout = Sollavex.Assistant.Utilities.Utils.TypeConvertors.StringToInt(ExtTimeOut);
                    }
                }
            }
            // No property is written for the option flags; they only trigger the rule rebuild.
            if (this.Opt1 != updatedProfile.Opt1)
            {
                this.Opt1 = updatedProfile.Opt1;
                optChanged = true;
            }
            if (this.Opt2 != updatedProfile.Opt2)
            {
                this.Opt2 = updatedProfile.Opt2;
                optChanged = true;
            }
        }
        /// <summary>
        /// Picks the save strategy by profile name. Each fixed profile has its own dummy profile,
        /// and later profiles list earlier dummies whose rules they may reuse: "Custom 1" can share
        /// with "AvailableDummy", "Out of office" with "AwayDummy", and "Custom 2" with both.
        /// "Available" and "Away" pass no names and no dependencies.
        /// </summary>
        private void SaveProfileRules(SOLLAVEX.Configuration.Extension sysExt)
        {
            switch (this.Name)
            {
                case "Available":
                    SaveAvCust1Profile(sysExt, "AvailableDummy", false, new string[] {  });
                    break;
                case "Custom 1":
                    SaveAvCust1Profile(sysExt, "CustomDummy 1", true, new string[] { "AvailableDummy" });
                    break;
                case "Away":
                    SaveFWAllProfile(sysExt, "AwayDummy", false, new string[] { });
                    break;
                case "Out of office":
                    SaveFWAllProfile(sysExt, "Out of office Dummy", true, new string[] { "AwayDummy" });
                    break;
                case "Custom 2":
                    SaveFWAllProfile(sysExt, "CustomDummy 2", true, new string[] { "AwayDummy", "Out of office Dummy" });
                    break;
                default:
                    SaveOtherProfiles(sysExt);
                    break;
            }
        }
        
        /// <summary>
        /// Returns null for any name other than the five fixed profiles, and callers then skip the
        /// ring-mobile property.
        /// </summary>
        private Utilities.ParameterObj GetRingMobilePrmObj()
        {
            Utilities.ParameterObj paramToSet = null;
            switch (_name)
            {
                case "Available":
                    paramToSet = Utilities.ParameterDefinitions.RingMobileAv;
                    break;
                case "Away":
                    paramToSet = Utilities.ParameterDefinitions.RingMobileAway;
                    break;
                case "Out of office":
                    paramToSet = Utilities.ParameterDefinitions.RingMobileOutOff;
                    break;
                case "Custom 1":
                    paramToSet = Utilities.ParameterDefinitions.RingMobileCust1;
                    break;
                case "Custom 2":
                    paramToSet = Utilities.ParameterDefinitions.RingMobileCust2;
                    break;
            }
            return paramToSet;
        }
        #endregion

        /// <summary>
        /// Shows an empty count when the rule list is null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Profile: {0} with Count Rules: {1}", this._name, this._extRuleLst != null ? this._extRuleLst.Count.ToString() : "");
        }
        /// <summary>
        /// Compares this ID with the other object's hash code. For another LocalFWProfile that hash
        /// code is its ID, so equal IDs mean equal profiles. Any other object is compared through
        /// whatever its GetHashCode returns.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && this.ID == obj.GetHashCode();
        }
        public override int GetHashCode()
        {
            return this.ID;
        }

        #region Save fwProfile

        /// <summary>
        /// Builds the fixed rule shape for "Available"/"Custom 1". In order it writes: a no-answer
        /// rule; an internal no-answer rule if Opt1; a busy rule and its not-registered twin; and,
        /// if Opt2, an internal busy rule with its own twin. For example, Opt1 true and Opt2 false
        /// give four rules: all-calls no-answer, internal no-answer, all-calls busy and all-calls
        /// not-registered. Each rule is resolved by CreateOrUpProfileRule before the dummy and
        /// target profiles are saved.
        /// </summary>
        internal void SaveAvCust1Profile(SOLLAVEX.Configuration.Extension sysExt, string dummyProfName, bool hasDependencies, params string[] profNames)
        {
            List<SOLLAVEX.Configuration.ExtensionRule> ruleList = new List<SOLLAVEX.Configuration.ExtensionRule>();
            List<int> sharedDummyRulesInd=null;
            SOLLAVEX.Configuration.ExtensionRule crtExtRule;
            LocalExtensionRule localRule;

            // The dummy profile is created on demand, so it exists for every later step.
            SOLLAVEX.Configuration.FwdProfile dummyProfile = GetFwProfile( dummyProfName, sysExt);
            if (dummyProfile == null)
            {
                dummyProfile = sysExt.CreateFwdProfile(dummyProfName);
            }
            // Index of the next dummy rule that may be reused in place. CreateOrUpProfileRule
            // advances it only when it reuses that slot.
            int ruleCount = 0;
            // Expected position of each rule in _extRuleLst, tried before a full scan. The first
            // lookup passes 0, which this overload's positional check skips, so that lookup always
            // scans.
            int methRelativePos = 0;
            bool has2NoAnsRules = this.Opt1, has2BusyRules = this.Opt2;
            
            if (hasDependencies)
            {
                sharedDummyRulesInd = new List<int>();
            }
            
            // first no answer rule
            localRule = GetRuleFromCollection(methRelativePos++, Enums.LocalRuleConditionType.NoAnswer, Enums.LocalRuleHoursType.AllHours, new Enums.LocalRuleCallType[] { Enums.LocalRuleCallType.ExternalCallsOnly, Enums.LocalRuleCallType.AllCalls });
            // This overload returns null when no local rule matches, which is why each step has a
            // logged else branch.
            if (localRule != null)
            {
                // Changes the client's rule object in place, so the local copy takes on the saved
                // call type.
                localRule.CallType = has2NoAnsRules ? Enums.LocalRuleCallType.AllCalls : Enums.LocalRuleCallType.ExternalCallsOnly;
                crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                ruleList.Add(crtExtRule);
                // Records the positions of rules not taken from the listed profiles, which are the
                // rules this profile's dummy owns. SaveDummyRules writes those positions.
                if (hasDependencies && !localRule.IsSharedRule)
                {
                    sharedDummyRulesInd.Add(ruleList.Count - 1);
                }
            }
            else
                LoggerNet.Log.Error(string.Format("Invalid local no answer rule for profile available of externsion: {0}", sysExt));
            // second no answer rule if any
            if (has2NoAnsRules)
            {
                localRule = GetRuleFromCollection(methRelativePos++, Enums.LocalRuleConditionType.NoAnswer, Enums.LocalRuleHoursType.AllHours, new Enums.LocalRuleCallType[] { Enums.LocalRuleCallType.InternalCallsOnly });
                if (localRule != null)
                {
                    crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                    ruleList.Add(crtExtRule);
                    if (hasDependencies && !localRule.IsSharedRule)
                    {
                        sharedDummyRulesInd.Add(ruleList.Count - 1);
                    }
                }
                else
                    LoggerNet.Log.Error(string.Format("Invalid local internal no answer rule for profile available of externsion: {0}", sysExt));
            }
            // first busy rule
            localRule = GetRuleFromCollection(methRelativePos++,Enums.LocalRuleConditionType.PhoneBusy, Enums.LocalRuleHoursType.AllHours, new Enums.LocalRuleCallType[] { Enums.LocalRuleCallType.ExternalCallsOnly, Enums.LocalRuleCallType.AllCalls });
            if (localRule != null)
            {
                localRule.CallType = has2BusyRules ? Enums.LocalRuleCallType.AllCalls : Enums.LocalRuleCallType.ExternalCallsOnly;
                crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                ruleList.Add(crtExtRule);
                if (hasDependencies && !localRule.IsSharedRule)
                {
                    sharedDummyRulesInd.Add(ruleList.Count - 1);
                }
                try
                {
                    // The busy rule is saved a second time as PhoneNotRegistered with the same
                    // destination. The finally block restores PhoneBusy even if saving throws,
                    // because the object is the client's own rule.
                    localRule.Condition = Enums.LocalRuleConditionType.PhoneNotRegistered;
                    crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                    ruleList.Add(crtExtRule);
                    if (hasDependencies && !localRule.IsSharedRule)
                    {
                        sharedDummyRulesInd.Add(ruleList.Count - 1);
                    }
                }
                finally
                {
                    localRule.Condition = Enums.LocalRuleConditionType.PhoneBusy;
                }
            }
            else
                LoggerNet.Log.Error(string.Format("Invalid local PhoneNotRegistered rule for profile available of externsion: {0}", sysExt));
            // second busy rule if any
            if (has2BusyRules)
            {
                localRule = GetRuleFromCollection(methRelativePos++, Enums.LocalRuleConditionType.PhoneBusy, Enums.LocalRuleHoursType.AllHours, new Enums.LocalRuleCallType[] { Enums.LocalRuleCallType.InternalCallsOnly });
                if (localRule != null)
                {
                    crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                    ruleList.Add(crtExtRule);
                    if (hasDependencies && !localRule.IsSharedRule)
                    {
                        sharedDummyRulesInd.Add(ruleList.Count - 1);
                    }
                    try
                    {
                        // Same twin step for the internal busy rule.
                        localRule.Condition = Enums.LocalRuleConditionType.PhoneNotRegistered;
                        crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref ruleCount, profNames);
                        ruleList.Add(crtExtRule);
                        if (hasDependencies && !localRule.IsSharedRule)
                        {
                            sharedDummyRulesInd.Add(ruleList.Count - 1);
                        }
                    }
                    finally
                    {
                        localRule.Condition = Enums.LocalRuleConditionType.PhoneBusy;
                    }
                }
                else
                    LoggerNet.Log.Error(string.Format("Invalid local Internal PhoneNotRegistered rule for profile available of externsion: {0}", sysExt));
            }

            LoggerNet.Log.Debug("Before saving");
            foreach (SOLLAVEX.Configuration.ExtensionRule rule in ruleList)
            {
                LoggerNet.Log.Debug(string.Format("Saving rule ID: {0} {1}", rule.GetHashCode(), rule));
            }

            // The profile the client actually sees is found or created, and it receives the
            // assembled array.
            SOLLAVEX.Configuration.FwdProfile fwProfileToUpsert = GetFwProfile( Name, sysExt);
            if (fwProfileToUpsert == null)
            {
                fwProfileToUpsert = sysExt.CreateFwdProfile(Name);
            }

            // With dependencies, only the dummy-owned rules are counted. The dummy is rewritten
            // only when it needs more rules than it holds; otherwise its reused rules were already
            // updated in place. Example: with no dependencies, a dummy holding 2 rules and a list
            // of 4 gets all 4.
            int relativeRuleCount = hasDependencies ? sharedDummyRulesInd.Count : ruleList.Count;
            if (dummyProfile != null && relativeRuleCount > dummyProfile.ForwardingRules.Length)
            {
                if (hasDependencies)
                {
                    // Saves the owned rules into the dummy, then swaps the dummy's saved instances
                    // back into ruleList so the target refers to the same rule objects.
                    SaveDummyRules(ruleList, sharedDummyRulesInd, dummyProfile);
                    fwProfileToUpsert.ForwardingRules = ruleList.ToArray();
                }
                else
                {
                    dummyProfile.ForwardingRules = ruleList.ToArray();
                    dummyProfile.Save();
                    // Taken from the dummy after its save, so both profiles hold the same saved
                    // rules.
                    fwProfileToUpsert.ForwardingRules = dummyProfile.ForwardingRules;
                }
            }
            else
            {
                fwProfileToUpsert.ForwardingRules = ruleList.ToArray();
            }
            // The target is saved on every path.
            fwProfileToUpsert.Save();
            LoggerNet.Log.Debug("After saving");
            foreach (SOLLAVEX.Configuration.ExtensionRule rule in fwProfileToUpsert.ForwardingRules)
            {
                LoggerNet.Log.Debug(string.Format("Saving rule ID: {0} {1}", rule.GetHashCode(), rule));
            }
        }
        /// <summary>
        /// Rebuilds the rules for the forward-all profiles: the internal forward-all first, then
        /// the external one, each with an extra all-hours rule when its option is on. Opt1 applies
        /// to external calls and Opt2 to internal calls.
        /// </summary>
        internal void SaveFWAllProfile(SOLLAVEX.Configuration.Extension sysExt, string dummyProfName, bool hasDependencies, params string[] profNames)
        {
            List<SOLLAVEX.Configuration.ExtensionRule> ruleList = new List<SOLLAVEX.Configuration.ExtensionRule>();
            List<bool> shareInfo;
            List<int> sharedDummyRulesInd = null;

            // get seach index
            int[] searchIndHelper = new int[] { 0, 0 };

            //get hours range
            bool hasSpecHours = this.ExtHasSpecificHours(sysExt);
            // Ranges are read only when the extension uses specific hours. Otherwise they stay
            // null and GetHoursType chooses OfficeHours.
            SOLLAVEX.Configuration.HoursRange[] hrRange = null;
            if (hasSpecHours)
                 hrRange =  GetHoursRange(sysExt);

            // forward all internal calls rule
            SOLLAVEX.Configuration.FwdProfile dummyProfile = GetFwProfile(dummyProfName, sysExt);
            if (dummyProfile == null)
                dummyProfile = sysExt.CreateFwdProfile(dummyProfName);
            
            // The internal pass must come first. searchIndHelper is shared: element 0 is the next
            // dummy slot and element 1 the lookup position, and both continue into the external
            // pass. Opt2 decides whether internal calls get a second, all-hours rule.
            shareInfo = this.SaveFwAllRules(this.Opt2, hasSpecHours, hrRange, dummyProfile, Enums.LocalRuleCallType.InternalCallsOnly, ruleList, sysExt, searchIndHelper, profNames); 

            // Each shareInfo entry is true when that rule of the pass is dummy-owned. The internal
            // rules occupy list positions 0 and 1.
            if (hasDependencies)
            {
                sharedDummyRulesInd = new List<int>();
                if (shareInfo.Count > 0)
                {
                    if (shareInfo.Count > 0 && shareInfo[0] && ruleList.Count > 0)
                        sharedDummyRulesInd.Add(0);
                    if (shareInfo.Count > 1 && shareInfo[1] && ruleList.Count > 1)
                        sharedDummyRulesInd.Add(1);
                }
            }


            // forward all external calls rule
            shareInfo = this.SaveFwAllRules(this.Opt1, hasSpecHours, hrRange, dummyProfile, Enums.LocalRuleCallType.ExternalCallsOnly, ruleList, sysExt, searchIndHelper, profNames);
            
            if (hasDependencies)
            {
                // The external rules start after the internal ones, which take two list positions
                // when Opt2 is on and one otherwise.
                int ind =  this.Opt2?2:1;
                if (shareInfo.Count > 0)
                {
                    if (shareInfo.Count > 0 && shareInfo[0] && ruleList.Count > ind)
                        sharedDummyRulesInd.Add(ind);
                    // Example: with Opt2 on, the external rules sit at positions 2 and 3.
                    ind++;
                    if (shareInfo.Count > 1 && shareInfo[1] && ruleList.Count > ind)
                        sharedDummyRulesInd.Add(ind);
                }
            }

            SOLLAVEX.Configuration.FwdProfile fwProfileToUpsert = GetFwProfile(Name, sysExt);
            if (fwProfileToUpsert == null)
                fwProfileToUpsert = sysExt.CreateFwdProfile(Name);

            LoggerNet.Log.Debug("Before saving");
            foreach (SOLLAVEX.Configuration.ExtensionRule rule in ruleList)
            {
                LoggerNet.Log.Debug(string.Format("Saving rule ID: {0} {1}", rule.GetHashCode(), rule));
            }

            int relativeRuleCount = hasDependencies ? sharedDummyRulesInd.Count : ruleList.Count;
            // Same dummy-or-target decision as in SaveAvCust1Profile.
            if (dummyProfile !=null && relativeRuleCount > dummyProfile.ForwardingRules.Length)
            {
                if (hasDependencies)
                {
                    SaveDummyRules(ruleList, sharedDummyRulesInd, dummyProfile);
                    fwProfileToUpsert.ForwardingRules = ruleList.ToArray();
                }
                else
                {
                    dummyProfile.ForwardingRules = ruleList.ToArray();
                    dummyProfile.Save();
                    fwProfileToUpsert.ForwardingRules = dummyProfile.ForwardingRules;
                }
            }
            else
            {
                fwProfileToUpsert.ForwardingRules = ruleList.ToArray();
            }

            fwProfileToUpsert.Save();
            LoggerNet.Log.Debug("After saving");
            foreach (SOLLAVEX.Configuration.ExtensionRule rule in fwProfileToUpsert.ForwardingRules)
            {
                LoggerNet.Log.Debug(string.Format("Saving rule ID: {0} {1}", rule.GetHashCode(), rule));
            }

        }

        /// <summary>
        /// Copies the listed rules into a new dummy array in list order, saves the dummy, and maps
        /// the saved rules back by position. For example, positions [1,3] of ruleList [S0,O1,S2,O3]
        /// give the dummy [O1,O3], and after the save ruleList[1] and ruleList[3] are replaced by
        /// the dummy's elements 0 and 1.
        /// </summary>
        private void SaveDummyRules(List<SOLLAVEX.Configuration.ExtensionRule> ruleList, List<int> sharedDummyRulesInd, SOLLAVEX.Configuration.FwdProfile dummyProfile)
        {
            SOLLAVEX.Configuration.ExtensionRule[] updatedDummyRules = new SOLLAVEX.Configuration.ExtensionRule[sharedDummyRulesInd.Count];
            Dictionary<int, int> ruleToIndStore = new Dictionary<int, int>();
            int i = 0;
            foreach (int ruleInd in sharedDummyRulesInd)
            {
                updatedDummyRules[i] = ruleList[ruleInd];
                ruleToIndStore[ruleInd] = i++;
            }
            dummyProfile.ForwardingRules = updatedDummyRules;
            dummyProfile.Save();
            foreach (KeyValuePair<int, int> ruleKey in ruleToIndStore)
            {
                ruleList[ruleKey.Key] = dummyProfile.ForwardingRules[ruleKey.Value];
            }
        }

        /// <summary>
        /// Writes the forward-all rules for one call type and returns one flag per written rule,
        /// true when it was not shared. The first rule's hours come from GetHoursType. When
        /// diffBehavOutOff is set, an all-hours rule for the same call type follows. Both index
        /// slots in indArr advance, so consecutive calls continue where the previous one stopped.
        /// </summary>
        private List<bool> SaveFwAllRules(bool diffBehavOutOff, bool hasSpecHours,  SOLLAVEX.Configuration.HoursRange[] hrRangeArr, SOLLAVEX.Configuration.FwdProfile dummyProfile, Enums.LocalRuleCallType callType, List<SOLLAVEX.Configuration.ExtensionRule> ruleList, SOLLAVEX.Configuration.Extension sysExt, int[] indArr, params string[] profNames)
        {
            LocalExtensionRule localRule;
            SOLLAVEX.Configuration.ExtensionRule crtExtRule;
            List<bool> sharedInfoArr = new List<bool>();
            // If no local rule matches, this overload returns a new default rule rather than null.
            localRule = GetRuleFromCollection(indArr[1]++, Enums.LocalRuleConditionType.ForwardAll, callType, new Enums.LocalRuleHoursType[] { Enums.LocalRuleHoursType.AllHours, Enums.LocalRuleHoursType.SpecificHours, Enums.LocalRuleHoursType.SpecificHoursExcludingHolidays, Enums.LocalRuleHoursType.OfficeHours });
            if (localRule != null)
            {
                // Overwrites the hours from the flags, and the ref argument may trim the ranges.
                // The trimmed array reaches only this call, because hrRangeArr is a by-value
                // parameter here, so the next pass starts from the untrimmed array again.
                localRule.Hours = this.GetHoursType(diffBehavOutOff, hasSpecHours, ref hrRangeArr);
                localRule.HRangeArr = hrRangeArr;
                crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref indArr[0], profNames);
                sharedInfoArr.Add(!localRule.IsSharedRule);
                ruleList.Add(crtExtRule);
            }
            else
                LoggerNet.Log.Error(string.Format("Invalid {0} fw All rule rule for profile available of externsion: {1}", callType, sysExt));
            if (diffBehavOutOff)
            {
                // Built from the server enums as an all-hours forward-all rule to an extension
                // destination. The call type is cast from the local enum to the server one.
                localRule = new LocalExtensionRule(SOLLAVEX.Configuration.RuleConditionType.ForwardAll, SOLLAVEX.Configuration.RuleHoursType.AllHours, (SOLLAVEX.Configuration.RuleCallTypeType)callType, SOLLAVEX.Configuration.DestinationType.Extension, sysExt);
                localRule.HRangeArr = hrRangeArr;
                crtExtRule = CreateOrUpProfileRule(dummyProfile, localRule, sysExt, ref indArr[0], profNames);
                sharedInfoArr.Add(!localRule.IsSharedRule);
                ruleList.Add(crtExtRule);
            }
            return  sharedInfoArr;
        }

        /// <summary>
        /// Returns AllHours when diffBehavOutOff is false. Otherwise it returns SpecificHours when
        /// ranges exist, or OfficeHours when they do not. A trailing null element marks holiday
        /// exclusion: [r1, r2, null] becomes [r1, r2] with SpecificHoursExcludingHolidays.
        /// </summary>
        private Enums.LocalRuleHoursType GetHoursType(bool diffBehavOutOff, bool hasSpecHours, ref SOLLAVEX.Configuration.HoursRange[] hrRangeArr)
        {
            Enums.LocalRuleHoursType hours;
            if (diffBehavOutOff)
            {
                if (hasSpecHours && hrRangeArr != null)
                {
                    if (hrRangeArr.Length > 0 && hrRangeArr[hrRangeArr.Length - 1] == null)
                    {
                        SOLLAVEX.Configuration.HoursRange[] temp = new SOLLAVEX.Configuration.HoursRange[hrRangeArr.Length - 1];
                        Array.Copy(hrRangeArr, temp, hrRangeArr.Length - 1);
                        hrRangeArr = temp;
                        hours = Enums.LocalRuleHoursType.SpecificHoursExcludingHolidays;

                    }
                    else
                        hours = Enums.LocalRuleHoursType.SpecificHours;
                }
                else
                    hours = Enums.LocalRuleHoursType.OfficeHours;
            }
            else
                hours = Enums.LocalRuleHoursType.AllHours;
            return hours;
        }
        /// <summary>
        /// Resolves one rule in three steps. A matching rule in the listed profiles is reused
        /// unchanged and marked shared. Otherwise the dummy's rule at slot ind is updated in place
        /// and ind advances, provided that slot is not itself shared. Failing both, a new rule is
        /// created. Hour ranges are copied onto the result in every case, shared rules included.
        /// </summary>
        private SOLLAVEX.Configuration.ExtensionRule CreateOrUpProfileRule(SOLLAVEX.Configuration.FwdProfile dumyProfile, LocalExtensionRule localRule, SOLLAVEX.Configuration.Extension sysExt,
            ref int ind, params string[] profilesArr)
        {
            SOLLAVEX.Configuration.ExtensionRule crtExtRule = null;
            if (profilesArr.Length > 0)
            {
                crtExtRule = GetRuleFromProfile(localRule, sysExt, profilesArr);
            }
            if (crtExtRule == null)
            {
                localRule.IsSharedRule = false;

                if (dumyProfile != null && dumyProfile.ForwardingRules.Length > ind && !IsSharedRule(dumyProfile.ForwardingRules[ind], sysExt, profilesArr))
                    crtExtRule = UpdateExtRule(dumyProfile.ForwardingRules[ind++], localRule);
                else
                    crtExtRule = CreateForwardRule(sysExt, localRule);
            }
            else
            {
                localRule.IsSharedRule = true;
            }

            if (localRule.HRangeArr != null)
            {
                crtExtRule.HoursRanges = localRule.HRangeArr;
            }
            return crtExtRule;
        }

        /// <summary>
        /// The positional shortcut needs relativePos greater than 0. After that the first list
        /// match wins, and null is returned when nothing matches.
        /// </summary>
        private LocalExtensionRule GetRuleFromCollection(  int relativePos, Enums.LocalRuleConditionType condType, Enums.LocalRuleHoursType hours, params Enums.LocalRuleCallType[] callTypeArr)
        {
            if (relativePos > 0 && _extRuleLst.Count > relativePos && IsInCallTypeInArray(_extRuleLst[relativePos].CallType, callTypeArr)
                && this._extRuleLst[relativePos].Condition == condType && this._extRuleLst[relativePos].Hours == hours)
            {
                return _extRuleLst[relativePos];
            }
            foreach (LocalExtensionRule localRule in _extRuleLst)
            {
                if(IsInCallTypeInArray(localRule.CallType, callTypeArr)
                && localRule.Condition == condType && localRule.Hours == hours)
                        return localRule;
            }
            return null;
        }
        /// <summary>
        /// The positional shortcut accepts 0. When nothing matches, this overload returns a new
        /// default rule with -1 as its first argument, Guid.Empty, destination None and AllHours
        /// hours, even if AllHours is not in hoursArr.
        /// </summary>
        private LocalExtensionRule GetRuleFromCollection(int relativePos, Enums.LocalRuleConditionType condType, Enums.LocalRuleCallType callType, params Enums.LocalRuleHoursType[] hoursArr)
        {
            if (relativePos >= 0 && _extRuleLst.Count > relativePos && IsInHoursArray(_extRuleLst[relativePos].Hours, hoursArr)
                && this._extRuleLst[relativePos].Condition == condType && this._extRuleLst[relativePos].CallType == callType)
            {
                return _extRuleLst[relativePos];
            }
            for (int i = 0; i < this._extRuleLst.Count; i++)
            {
                if (IsInHoursArray(_extRuleLst[i].Hours, hoursArr)
                && this._extRuleLst[i].Condition == condType && this._extRuleLst[i].CallType == callType)
                    return this._extRuleLst[i];
            }
            return new LocalExtensionRule(-1, this.ID, Guid.Empty) { CallType = callType, Condition = condType, Hours = Enums.LocalRuleHoursType.AllHours, To = SOLLAVEX.Configuration.DestinationType.None};
        }

        /// <summary>
        /// Linear membership test; an empty array gives false.
        /// </summary>
        private bool IsInHoursArray(Enums.LocalRuleHoursType searchedHourType, Enums.LocalRuleHoursType[] hoursTypeArr)
        {
            foreach (Enums.LocalRuleHoursType hours in hoursTypeArr)
            {
                if (hours == searchedHourType)
                    return true;
            }
            return false;
        }
        private bool IsInCallTypeInArray(Enums.LocalRuleCallType searchedType, Enums.LocalRuleCallType[] callTypeArr)
        {
            foreach (Enums.LocalRuleCallType callType in callTypeArr)
            {
                if (callType == searchedType)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The local enums are cast straight to the server enums, so the two sets must share
        /// numeric values. To is set here and again by SetDestForExtRule, which writes it only if
        /// it differs.
        /// </summary>
        private SOLLAVEX.Configuration.ExtensionRule CreateForwardRule(SOLLAVEX.Configuration.Extension ext,LocalExtensionRule localRule)
        {
            
            SOLLAVEX.Configuration.ExtensionRule extLineRule = ext.CreateForwardingRule();
            SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
            extLineRule.Conditions.Condition = root.GetRuleConditionByType((SOLLAVEX.Configuration.RuleConditionType)localRule.Condition);
            extLineRule.Conditions.Hours = root.GetRuleHourTypeByType((SOLLAVEX.Configuration.RuleHoursType)localRule.Hours);
            extLineRule.Conditions.CallType = root.GetRuleCallTypeByType((SOLLAVEX.Configuration.RuleCallTypeType)localRule.CallType);
            extLineRule.Data = localRule.Data;
            extLineRule.Forward.To = localRule.To;
            SetDestForExtRule(extLineRule, localRule);
            return extLineRule;
        }
        /// <summary>
        /// Compares numeric enum values and replaces only the parts that differ. It returns the
        /// same object and leaves HoursRanges to the caller.
        /// </summary>
        private SOLLAVEX.Configuration.ExtensionRule UpdateExtRule(SOLLAVEX.Configuration.ExtensionRule extRule, LocalExtensionRule localRule)
        {
            SOLLAVEX.Configuration.PhoneSystem root = SOLLAVEX.Configuration.PhoneSystem.Root;
            if ((int)extRule.Conditions.Condition.Type != (int)localRule.Condition)
                extRule.Conditions.Condition = root.GetRuleConditionByType((SOLLAVEX.Configuration.RuleConditionType)localRule.Condition);

            if ((int)extRule.Conditions.Hours.Type != (int)localRule.Hours)
                extRule.Conditions.Hours = root.GetRuleHourTypeByType((SOLLAVEX.Configuration.RuleHoursType)localRule.Hours);

            if ((int)extRule.Conditions.CallType.Type != (int)localRule.CallType)
                extRule.Conditions.CallType = root.GetRuleCallTypeByType((SOLLAVEX.Configuration.RuleCallTypeType)localRule.CallType);
            
            if (extRule.Data != localRule.Data)
                extRule.Data = localRule.Data;
            
            SetDestForExtRule(extRule, localRule);
            return extRule;
        }

        #region for Available& Custom1

        /// <summary>
        /// Finds a rule in one profile by hash code, returning null when none matches.
        /// </summary>
        private SOLLAVEX.Configuration.ExtensionRule GetRuleFromProfile(SOLLAVEX.Configuration.FwdProfile profile, int ruleID)
        {
            foreach (SOLLAVEX.Configuration.ExtensionRule rule in profile.ForwardingRules)
            {
                if (rule.GetHashCode() == ruleID)
                {
                    return rule;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the named profiles in order for the first rule with the same condition, hours,
        /// call type and destination type. For an internal target, the DN's hash code must equal
        /// InternalID, and a null DN matches -1. For External, Account or CellPhone the External
        /// string must match. Example: To=External passes the first clause and then needs equal
        /// External text.
        /// </summary>
        private SOLLAVEX.Configuration.ExtensionRule GetRuleFromProfile(LocalExtensionRule localRule, SOLLAVEX.Configuration.Extension sysExt, params string[] profileNameArr)
        {
            SOLLAVEX.Configuration.RuleConditionType cond =  (SOLLAVEX.Configuration.RuleConditionType)localRule.Condition;
            SOLLAVEX.Configuration.RuleHoursType hours = (SOLLAVEX.Configuration.RuleHoursType)localRule.Hours;
            SOLLAVEX.Configuration.RuleCallTypeType callType = (SOLLAVEX.Configuration.RuleCallTypeType)localRule.CallType;
            SOLLAVEX.Configuration.FwdProfile profile= null;
            SOLLAVEX.Configuration.ExtensionRule[] fwRules;
            foreach (string fwProfileName in profileNameArr)
            {
                profile = GetFwProfile(fwProfileName, sysExt);
                if (profile != null)
                {
                    fwRules = profile.ForwardingRules;
                    foreach (SOLLAVEX.Configuration.ExtensionRule rule in fwRules)
                    {
                        if (rule.Conditions.Hours.Type == hours && rule.Conditions.CallType.Type == callType && rule.Conditions.Condition.Type == cond && rule.Forward.To == localRule.To)
                        {
                            if(((!IsInternalDest(rule) && rule.Forward.To != SOLLAVEX.Configuration.DestinationType.Extension)
                                || ((rule.Forward.Internal == null && localRule.InternalID == -1) || (rule.Forward.Internal != null && rule.Forward.Internal.GetHashCode() == localRule.InternalID)) )
                                && (rule.Forward.To!= SOLLAVEX.Configuration.DestinationType.Account && rule.Forward.To != SOLLAVEX.Configuration.DestinationType.External && rule.Forward.To != SOLLAVEX.Configuration.DestinationType.CellPhone
                                || rule.Forward.External == localRule.External))
                            
                                return rule;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The destination types counted as internal, compared by Forward.To.
        /// </summary>
        private bool IsInternalDest(SOLLAVEX.Configuration.ExtensionRule extRule)
        {
            return extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.Custom
            || extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.Extension
            || extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.FollowMe
            || extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.PhoneGroup
            || extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.VoiceMail
            || extRule.Forward.To == SOLLAVEX.Configuration.DestinationType.Voicemail2FA;
        }
        /// <summary>
        /// Takes the ranges from the first rule of the "CustomHours" profile, refreshing the
        /// extension once if the profile is missing. It needs more than one rule in that profile
        /// and a non-empty range array, and otherwise returns null.
        /// </summary>
        private SOLLAVEX.Configuration.HoursRange[] GetHoursRange(SOLLAVEX.Configuration.Extension sysExt)
        {
            SOLLAVEX.Configuration.FwdProfile customHRProfile = GetFwProfile("CustomHours", sysExt);
            if (customHRProfile == null)
            {
                sysExt.Refresh();
                customHRProfile = GetFwProfile("CustomHours", sysExt);
            }
            if(customHRProfile!= null && customHRProfile.ForwardingRules.Length > 1 && customHRProfile.ForwardingRules[0].HoursRanges.Length > 0)
                return customHRProfile.ForwardingRules[0].HoursRanges;
            return null;
        }
        /// <summary>
        /// The property value is parsed to an int and cast to a byte, which keeps its low 8 bits. A
        /// clear lowest bit means specific hours: "2" gives true and "3" gives false. A property
        /// still missing after one refresh gives false.
        /// </summary>
        private bool ExtHasSpecificHours(SOLLAVEX.Configuration.Extension sysExt)
        {
            SOLLAVEX.Configuration.DNProperty hourSettings = sysExt.GetPropertyByName(Utilities.ParameterDefinitions.OfficeHoursProp.Name);
            if (hourSettings == null)
            {
                sysExt.Refresh();
                hourSettings = sysExt.GetPropertyByName(Utilities.ParameterDefinitions.OfficeHoursProp.Name);
            }
            if (hourSettings != null)
            {
                byte hourVal = (byte)Sollavex.Assistant.Utilities.Utils.TypeConvertors.StringToInt(hourSettings.Value);
                if ((hourVal & 1) != 1)
                {
                    return true;
                }
                return false;
            }
            else
                return false;
        }
        #endregion
     
        #region save for other profiles

        /// <summary>
        /// Generic save used for any name outside the five fixed profiles. Local rules are matched
        /// to server rules through SysID, then updated or created in Priority order, and the array
        /// is replaced wholesale. Server rules with no local counterpart are therefore dropped.
        /// </summary>
        private void SaveOtherProfiles(SOLLAVEX.Configuration.Extension sysExt)
        {
            SOLLAVEX.Configuration.FwdProfile profile = GetFwProfile(Name, sysExt);
            if (profile == null)
            {
                profile = sysExt.CreateFwdProfile(Name);
            }

            List<SOLLAVEX.Configuration.ExtensionRule> ruleList = new List<SOLLAVEX.Configuration.ExtensionRule>();
            SOLLAVEX.Configuration.ExtensionRule crtProfileRule;
            Dictionary<int, SOLLAVEX.Configuration.ExtensionRule> sysToLocalID = new Dictionary<int, SOLLAVEX.Configuration.ExtensionRule>();
            Dictionary<int, LocalExtensionRule> newRulesStore = new Dictionary<int, LocalExtensionRule>();
            foreach (SOLLAVEX.Configuration.ExtensionRule extRule in profile.ForwardingRules)
            {
                sysToLocalID[extRule.GetHashCode()] = extRule;
            }
            // Sorts the client-facing list in place, so its order changes as well.
            ForwardingRules.Sort(CompareFwRules);
            foreach (LocalExtensionRule localRule in ForwardingRules)
            {
                if (sysToLocalID.ContainsKey(localRule.SysID))
                {
                    crtProfileRule = sysToLocalID[localRule.SysID];
                    this.UpdateExtRule(crtProfileRule, localRule);
                    // Hour ranges are rebuilt from the local list on every save.
                    crtProfileRule.HoursRanges = CreateHoursRange(localRule.HoursRanges, crtProfileRule);
                }
                else
                {
                    crtProfileRule = CreateForwardRule(sysExt, localRule);
                    crtProfileRule.HoursRanges = CreateHoursRange(localRule.HoursRanges, crtProfileRule);
                    // Remembers the list position of each new rule so its server hash can be
                    // copied back after the save. Example: [existing, new] stores key 1.
                    newRulesStore[ruleList.Count] = localRule;
                }
                ruleList.Add(crtProfileRule);
            }

            profile.ForwardingRules = ruleList.ToArray();
            profile.Save();

            // after save the new rules have the ID as from sysExt
            {
                SOLLAVEX.Configuration.ExtensionRule[] finalRuleColl = profile.ForwardingRules;
                foreach (KeyValuePair<int, LocalExtensionRule> ruleKeyInd in newRulesStore)
                {
                    // Bounds guard in case the saved array is shorter than the list that was
                    // written.
                    if (finalRuleColl.Length > ruleKeyInd.Key)
                    {
                        // The next save can then match this rule through SysID instead of creating
                        // it again.
                        ruleKeyInd.Value.SysID = finalRuleColl[ruleKeyInd.Key].GetHashCode();
                    }
                }
            }
        }
        /// <summary>
        /// Creates one server range per local range through extRule, copying the day and both
        /// times. An empty list gives an empty array.
        /// </summary>
        internal static SOLLAVEX.Configuration.HoursRange[]CreateHoursRange(List<LocalHourRange> hoursRange, SOLLAVEX.Configuration.ExtensionRule extRule)
        {
            SOLLAVEX.Configuration.HoursRange[] sysHourRanges = new SOLLAVEX.Configuration.HoursRange[hoursRange.Count];
            for (int i = 0; i < hoursRange.Count; i++)
            {
                sysHourRanges[i] = extRule.CreateHoursRange();
                sysHourRanges[i].DayOfWeek = hoursRange[i].DayOfWeek;
                sysHourRanges[i].EndTime = hoursRange[i].EndTime;
                sysHourRanges[i].StartTime = hoursRange[i].StartTime;
            }
           return sysHourRanges;
        }
        #endregion
        /// <summary>
        /// Orders by ascending Priority. Equal priorities return 1.
        /// </summary>
        private static int CompareFwRules(LocalExtensionRule rule1, LocalExtensionRule rule2)
        {
            if (rule1.Priority >= rule2.Priority)
                return 1;
            return -1;
        }

        /// <summary>
        /// True when any rule of profName has the same hash code as a rule in one of the named
        /// profiles. Missing named profiles are skipped, and a missing profName gives false.
        /// </summary>
        internal static bool HasSharedRules(SOLLAVEX.Configuration.Extension sysExt, string profName, params string[] sharedProfilesNames)
        {
            SOLLAVEX.Configuration.FwdProfile dummyProfile = GetFwProfile(profName, sysExt);
            if (dummyProfile == null)
                return false;
            SOLLAVEX.Configuration.FwdProfile[] sharedDummyRuleProfiles = new SOLLAVEX.Configuration.FwdProfile[sharedProfilesNames.Length];
            for (int ind = 0; ind < sharedProfilesNames.Length; ind++)
            {
                sharedDummyRuleProfiles[ind] = GetFwProfile(sharedProfilesNames[ind], sysExt);
            }
            int crtRuleHashCode;
            foreach (SOLLAVEX.Configuration.ExtensionRule extRule in dummyProfile.ForwardingRules)
            {
                crtRuleHashCode = extRule.GetHashCode();
                foreach (SOLLAVEX.Configuration.FwdProfile sharedDummyRuleProfile in sharedDummyRuleProfiles)
                {
                    if (sharedDummyRuleProfile != null)
                    {
                        foreach (SOLLAVEX.Configuration.ExtensionRule sharedDummyRule in sharedDummyRuleProfile.ForwardingRules)
                        {
                            if (sharedDummyRule.GetHashCode() == crtRuleHashCode)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
        #region Helpers

        /// <summary>
        /// Checks with == whether ruleToCheck is a rule of any named profile. An empty name array
        /// gives false.
        /// </summary>
        private static bool IsSharedRule(SOLLAVEX.Configuration.ExtensionRule ruleToCheck, SOLLAVEX.Configuration.Extension sysExt,params string[] profileNameArr)
        {
            SOLLAVEX.Configuration.FwdProfile profile = null;
            SOLLAVEX.Configuration.ExtensionRule[] fwRules;
            foreach (string fwProfileName in profileNameArr)
            {
                profile = GetFwProfile( fwProfileName, sysExt);
                if (profile != null)
                {
                    fwRules = profile.ForwardingRules;
                    foreach (SOLLAVEX.Configuration.ExtensionRule rule in fwRules)
                    {
                        if (rule == ruleToCheck)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// For internal destination types, Forward.Internal becomes the DN looked up by number when
        /// InternalID is a key of the DN collection, and null otherwise. External, Account and
        /// CellPhone copy the External string. None sets neither. Each field is written only when
        /// it differs.
        /// </summary>
        public static void SetDestForExtRule(SOLLAVEX.Configuration.ExtensionRule extLineRule, LocalExtensionRule localRule)
        {

            if (localRule.To != SOLLAVEX.Configuration.DestinationType.External && localRule.To != SOLLAVEX.Configuration.DestinationType.Account && localRule.To != SOLLAVEX.Configuration.DestinationType.None && localRule.To != SOLLAVEX.Configuration.DestinationType.CellPhone)
            {
                SOLLAVEX.Configuration.DN internalDest = null;
                if (Controller.DNCollection.SingletonInstance.DNS.ContainsKey(localRule.InternalID))
                {
                    internalDest = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(localRule.Internal);
                }
                if(extLineRule.Forward.Internal != internalDest)
                    extLineRule.Forward.Internal = internalDest;
            }
            else if (localRule.To == SOLLAVEX.Configuration.DestinationType.External || localRule.To == SOLLAVEX.Configuration.DestinationType.Account || localRule.To == SOLLAVEX.Configuration.DestinationType.CellPhone)
            {
                if (extLineRule.Forward.External != localRule.External)
                    extLineRule.Forward.External = localRule.External;
            }
            if (extLineRule.Forward.To != localRule.To)
                extLineRule.Forward.To = localRule.To;
        }

        /// <summary>
        /// Exact, case-sensitive name match; it returns the first profile found, or null.
        /// </summary>
        internal static SOLLAVEX.Configuration.FwdProfile GetFwProfile(string profileName, SOLLAVEX.Configuration.Extension sysExt)
        {
            foreach (SOLLAVEX.Configuration.FwdProfile sysProf in sysExt.FwdProfiles)
            {
                if (sysProf.Name == profileName)
                    return sysProf;
            }
            return null;
        }
        #endregion
    }
}
