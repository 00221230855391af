using System;
using System.Collections;
using System.Collections.Generic;
using sollavex.sip;
using SOLLAVEX.Configuration;

namespace sollavex.assistant.server
{
    /// <summary>
    /// Object used to test for an extension's presence, this object info should be used only as info
    /// in the assistant server and not be changed or saved anywhere
    /// </summary>
    public class LocalExtension
    {
        /// <summary>
        /// Bit masks for the packed settings value read by GetCheckState; each flag owns one bit,
        /// so a raw value of 9 sets UseGlobalOffHours and SetStatToAway.
        /// </summary>
        private static byte GlobalOffHoursByte = 1;
        private static byte SwitchStatToOutOffByte = 2;
        private static byte AutoLogOutQueueByte = 4;
        private static byte SetStatToAwayByte = 8;
        private static byte DisableOutCallsByte = 16;

        //bool indicating if the out of office should be checked for this extension
        public bool UseGlobalOffHours;
        public bool SwitchStatToOutOff;
        public bool AutoLogOutQueue;
        public bool AutoDisableOutCalls;
        public bool SetStatToAway;
        public Dictionary<DayOfWeek, List<HourRangeLocal>> OffHourRange;
        public Dictionary<DayOfWeek, List<HourRangeLocal>> AwayOffHours;
        
        SOLLAVEX.Configuration.Extension sysExt;
        string _deflectedNo;
        bool _usingDeflect;
        /// <summary>
        /// bool indicating whether the extension using deflect for current prifile or not
        /// </summary>
        public bool UseDeflectForCurrProf;
        /// <summary>
        /// bool indicating whether the extension uses deflect for the out of office in the current profile
        /// </summary>
        public bool HasExterOutOffRule;
        public string CurrentProfileName;
        /// <summary>
        /// Main (default) constructor for this class
        /// </summary>
        public LocalExtension(string rawValue)
        {
            // Unpacks the stored bit flags into the five public settings before Init resets the
            // schedule and deflect state.
            GetCheckState(rawValue, ref UseGlobalOffHours, ref SwitchStatToOutOff, ref AutoLogOutQueue, ref AutoDisableOutCalls, ref SetStatToAway);
            Init();
        }
        /// <summary>
        /// Second constructor used to list the extension checked
        /// </summary>
        public LocalExtension()
        {
            // Without a raw value, every automatic action is off and only the global off-hours
            // schedule is used.
            SwitchStatToOutOff = false;
            AutoLogOutQueue = false;
            AutoDisableOutCalls = false;
            SetStatToAway = false;
            UseGlobalOffHours = true;

            Init();
        }

        private void Init()
        {
            OffHourRange = null;
            AwayOffHours = null;
            _usingDeflect = false;
            _deflectedNo = string.Empty;

            UseDeflectForCurrProf = false;
            HasExterOutOffRule = false;
        }
        /// <summary>
        /// Extension object from the PBX
        /// </summary>
        public SOLLAVEX.Configuration.Extension SysExt
        {
            get { return sysExt; }
            set { sysExt = value; }
        }
        /// <summary>
        /// Check if the extension uses deflect for the current profile and update it
        /// </summary>
        /// <param name="ext">The extension object</param>
        /// <param name="currentTime">The current time</param>
        internal void CheckAndUpdateDeflect(SOLLAVEX.Configuration.Extension ext, DateTime currentTime)
        {
            try
            {
                if (ext.CurrentProfile != null)
                {
                    string newDeflectedNo = string.Empty;
                    bool hasDeflect = false;
                    bool hasOutOffRule = false;
                    hasDeflect = HasDeflect(ext.CurrentProfile, ref newDeflectedNo, ref hasOutOffRule);
                    //if the deflect changed
                    if ((UseDeflectForCurrProf && (hasDeflect != true || newDeflectedNo != _deflectedNo)) || (!UseDeflectForCurrProf && hasDeflect != false || (hasOutOffRule != HasExterOutOffRule || hasDeflect && hasOutOffRule != false)))
                    {
                        bool handledByOffHours = false;
                        if (hasOutOffRule)
                        {
                            //if the profile has deflect
                            if (hasDeflect)
                            {
                                // The off-hours schedule decides the deflect only for "Custom 2",
                                // or for "Out of office" and "Away" when the matching
                                // status-switch setting is off; other profiles follow the rule
                                // itself.
                                if (!SwitchStatToOutOff && ext.CurrentProfile.Name.Equals("Out of office") || (!SetStatToAway && ext.CurrentProfile.Name.Equals("Away") || ext.CurrentProfile.Name.Equals("Custom 2")))
                                {
                                    bool toDeflect = IsInOffOffice(currentTime);

                                    //update only if the state or the number changed
                                    if (_usingDeflect != toDeflect || newDeflectedNo != _deflectedNo)
                                    {
                                        _usingDeflect = toDeflect;
                                        UpdateDeflect(ext, newDeflectedNo, _usingDeflect);
                                    }
                                    handledByOffHours = true;
                                }
                            }
                        }
                        //if deflection state changed or the no changed update
                        if (!handledByOffHours && (_usingDeflect != hasDeflect || newDeflectedNo != _deflectedNo))
                        {
                            _usingDeflect = hasDeflect;
                            UpdateDeflect(ext, newDeflectedNo, hasDeflect);
                        }
                    }
                    // The cached state is updated after any deflect change, because the comparison
                    // above needs the values from the previous pass.
                    if (UseDeflectForCurrProf != hasDeflect)
                    {
                        UseDeflectForCurrProf = hasDeflect;
                    }
                    if (_deflectedNo != newDeflectedNo)
                    {
                        _deflectedNo = newDeflectedNo;
                    }
                    if (HasExterOutOffRule != hasOutOffRule)
                    {
                        HasExterOutOffRule = hasOutOffRule;
                    }
                }
            }
            catch (Exception ex)
            {
                // sysExt may not be set yet, in which case an empty number is logged.
                Log.E("An error appeared while updating the deflect status for extension: {0}", sysExt != null? sysExt.Number : string.Empty);
                Log.E("Error: {0} \r\n Stack Trace: {1}", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Method used to select which profile is active and to use deflect for the corresponding profile
        /// </summary>
        /// <param name="startOfficeHr">If the current start is an Start Office Hour (true, if its 'Finish Office Hour' -false)</param>
        internal void UpdateDeflectStatus(bool startOfficeHr)
        {
            // Only a real state change calls UpdateDeflect, so repeated start or finish signals do
            // not rewrite the lines again; the cached number from the last profile check is used.
            if (startOfficeHr && !_usingDeflect)
            {
                _usingDeflect = true;
                UpdateDeflect(sysExt, _deflectedNo, _usingDeflect);
            }
            else if (!startOfficeHr && _usingDeflect)
            {
                _usingDeflect = false;
                UpdateDeflect(sysExt, _deflectedNo, _usingDeflect);
            }
        }
        /// <summary>
        /// Returns if the timestamp is in Office or Outof office
        /// </summary>
        private bool IsInOffOffice(DateTime currentTime)
        {
            bool inOffOffice = false;
            // A day with no range list counts as not off-office, and so does a missing schedule.
            if (OffHourRange != null && OffHourRange.ContainsKey(currentTime.DayOfWeek))
            {
                inOffOffice = ExtensionScheduler.ISInOffice(OffHourRange[currentTime.DayOfWeek], currentTime);
            }
            
            return inOffOffice;
        }

        /// <summary>
        /// Update the available lines that have deflect to a given extension
        /// </summary>
        /// <param name="ext">The extension with which the deflect should be updated</param>
        /// <param name="setDeflect">Set the update</param>
        public static void UpdateDeflect(SOLLAVEX.Configuration.Extension ext, string newDeflNo, bool setDeflect)
        {
            // All external lines of the extension's tenant are scanned, and only rules routed to
            // this extension, directly or already deflected, are touched.
            Tenant tenant = ext.GetTenant();

            bool hasChanged;
            foreach (ExternalLine extLine in tenant.GetExternalLines())
            {
                hasChanged = false;
                // Errors are caught per line, so one failing line does not stop the remaining
                // lines from being updated.
                try
                {
                    foreach (ExternalLineRule eRule in extLine.RoutingRules)
                    {
                        if (eRule.Forward.To == DestinationType.Extension || eRule.Forward.To == DestinationType.Handsfree)
                        {
                            if (eRule.Forward.Internal == ext)
                            {
                                if (setDeflect)
                                {
                                    DestinationType initialDestType = eRule.Forward.To;

                                    // A rule routed to the extension becomes a Handsfree forward
                                    // to the external number; when deflect is reset the rule goes
                                    // back to the extension, and the stored external number is
                                    // kept.
                                    if (initialDestType != DestinationType.Handsfree)
                                    {
                                        eRule.Forward.To = DestinationType.Handsfree;
                                    }
                                    eRule.Forward.External = newDeflNo;
                                }
                                else
                                {
                                    eRule.Forward.To = DestinationType.Extension;
                                }
                                hasChanged = true;
                            }
                        }
                    }
                    //if something changed save the External line
                    if (hasChanged)
                    {
                        extLine.Save();
                    }
                }
                catch (Exception ex)
                {
                    Log.E("An error appeared while {0} the deflect option for line: {1}", setDeflect ? "setting" : "reseting", extLine.Number);
                    Log.E("Error: {0} \r\n Stack: {1}", ex.Message, ex.StackTrace);
                }
            }            
        }
        /// <summary>
        /// Method used to test if the given profile has deflect to external number and if onder deflect condition, the call time and call type are "Anytime" and "All"
        /// </summary>
        /// <param name="profile">The profile to test</param>
        /// <param name="deflectNo">Parameter used for setting the Deflect no if the profile has deflect</param>
        public static bool HasDeflect(FwdProfile profile, ref string deflectNo, ref bool hasOutOffRule)
        {
            // Only these three profile names are checked; the first unconditional Handsfree rule
            // for all call types wins and sets the deflect number.
            if (profile.Name.Equals("Away") || profile.Name.Equals("Out of office") || profile.Name.Equals("Custom 2"))
            {
                foreach (ExtensionRule rule in profile.ForwardingRules)
                {
                    if (rule.Forward.To == DestinationType.Handsfree && rule.Conditions.Condition.Type == RuleConditionType.Unconditional && rule.Conditions.CallType.Type == RuleCallTypeType.All)
                    {
                        // The out-of-office flag is set only for these hour types; a matching rule
                        // with any other hour type still counts as a deflect.
                        if (rule.Conditions.Hours.Type == RuleHoursType.Always || rule.Conditions.Hours.Type == RuleHoursType.Custom || rule.Conditions.Hours.Type == RuleHoursType.BasedOnScheduler)
                        {
                            hasOutOffRule = true;
                        }
                        deflectNo = rule.Forward.External;
                        return true;
                    }

                }
            }
            return false;
        }

        public static int StringToInt(string str)
        {
            // Empty or unparsable input maps to int.MaxValue, which GetCheckState reads as the
            // no-value default: global office hours only.
            if (str == String.Empty) return int.MaxValue;
            int val = int.MaxValue;
            try
            {
                val = int.Parse(str.Trim());
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
            return val;
        }

        public static void GetCheckState(string rawValue, ref bool useGlobalOffHours, ref bool switchStatToOutOff, ref bool autoLogOutQueue, ref bool disableOutCalls, ref bool setStatToAway)
        {
            // The cast keeps only the low eight bits, so 260 becomes 4.
            int iVal = StringToInt(rawValue);
            byte bVal = iVal == int.MaxValue ? GlobalOffHoursByte : (byte)iVal;
            useGlobalOffHours = (bVal & GlobalOffHoursByte) == GlobalOffHoursByte;
            switchStatToOutOff = (bVal & SwitchStatToOutOffByte) == SwitchStatToOutOffByte;
            autoLogOutQueue = (bVal & AutoLogOutQueueByte) == AutoLogOutQueueByte;
            disableOutCalls = (bVal & DisableOutCallsByte) == DisableOutCallsByte;
            setStatToAway = (bVal & SetStatToAwayByte) == SetStatToAwayByte;
        }
    }

    /// <summary>
    /// Structure used to test equality for DNs, used in collections
    /// </summary>
    public class IEqDNComparer : IEqualityComparer<DN>
    {
        #region IEqualityComparer<DN> Members

        public bool Equals(DN x, DN y)
        {
            // This is reference or operator equality of the two DN objects, with no field
            // comparison.
            if (x == y) return true;
            return false;
        }

        public int GetHashCode(DN obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Structure used to test equality for times of day (hour and minute), used in collections
    /// </summary>
    public class DateTimeComparer : IEqualityComparer<DateTime>
    {
        #region IEqualityComparer<DateTime> Members

        /// <summary>
        /// Only hour and minute are compared, so times on different days or with different seconds
        /// are equal; 09:30 hashes to 930.
        /// </summary>
        public bool Equals(DateTime x, DateTime y)
        {
            if (x.Hour == y.Hour && x.Minute == y.Minute) return true;
            return false;
        }

        public int GetHashCode(DateTime dateTime)
        {
            return dateTime.Hour * 100 + dateTime.Minute;
        }

        #endregion
    }

    /// <summary>
    /// The assistant server side Hour Range Struct, used isntead of the configuration library's version because that version 
    /// does not conatin the DayOfWeek flag
    /// </summary>
    public struct HourRangeLocal
    {
        /// <summary>
        /// The day is stored with each range because the configuration library's range type does
        /// not carry it.
        /// </summary>
        public DateTime StratTime;
        public DateTime EndTime;
        public DayOfWeek dayOfWeek;
        public HourRangeLocal(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
        {
            StratTime = startTime;
            EndTime = endTime;
            this.dayOfWeek = dayOfWeek;
        }

    }
}
