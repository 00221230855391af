using System;
using System.Collections.Generic;
using CallHistoryService.OtherTasks;

namespace SOLLAVEX.ExtSheduller
{
    /// <summary>
    /// This class keeps in a local structure data from the settings, also keeping
    /// a few flags which prevent us from doing actions all the time. (processed)
    /// <para>The double type byte is parsed as for bits mean:</para>
    /// <para>- bit0 = global office hours</para>
    /// <para>- bit1 = switch to out of office</para>
    /// <para>- bit2 = autologout from queues during out of office</para>
    /// <para>- bit3 = SetStatToAway</para>
    /// <para>- bit4 = Disable outgoing calls</para>
    /// </summary>
    public class LocalExtension
    {
        /// <summary>
        /// This flag tells us if we are using global out of office or not for this extension
        /// </summary>
        public bool UseGlobalOffHours;
        /// <summary>
        /// Switch the status to out of office during out of office hours
        /// </summary>
        public bool SwitchStatToOutOff;
        /// <summary>
        /// Log out from queues when out of office
        /// </summary>
        public bool AutoLogOutQueue;
        /// <summary>
        /// Deactivate all outgoing calls of the extension
        /// </summary>
        public bool AutoDisableOutCalls;
        /// <summary>
        /// Enable profile "Away"
        /// </summary>
        public bool SetStatToAway;
        /// <summary>
        /// This flag tells us if we are using global holidays to switch to out
        /// of office or not for this extension
        /// </summary>
        public bool UseHolidaysForOffHrs;
        /// <summary>
        /// This flag tells us if we are using global holidays to switch to away
        /// or not for this extension
        /// </summary>
        public bool UseHolidaysForAwayHrs;
        /// <summary>
        /// Here we store the out of office ranges for all days in a week for an extension
        /// </summary>
        public Dictionary<DayOfWeek, List<HourRangeLocal>> OffHourRange;
        /// <summary>
        /// Here we store the away ranges for all days in a week for an extension
        /// </summary>
        public Dictionary<DayOfWeek, List<HourRangeLocal>> AwayOffHours;
        private SOLLAVEX.Configuration.Extension sysExt = null;
        /// <summary>
        /// No of the deflected number for the "Deflect" option
        /// </summary>
        private string _deflectedNo = string.Empty;
        /// <summary>
        /// This variable tells us if we are using deflect or not
        /// </summary>
        private bool _usingDeflect = false;
        /// <summary>
        /// This variable tells us if we are using deflect or not for the current profile
        /// </summary>
        public bool UseDeflectForCurrProf = false;
        /// <summary>
        /// This variable tells us if the current profile has a rule for Out of office
        /// </summary>
        public bool HasExterOutOffRule = false;
        /// <summary>
        /// Keep the name of the current profile and do not worry about calling profile.GetName() from BRIVOLIA Configuration
        /// object all the time
        /// </summary>
        public string CurrentProfileName;
        /// <summary>
        /// This variable tells us if the current profile is idle or not
        /// </summary>
        public bool CurrentProfIsIdle;
        private static byte GlobalOffHoursByte = 1;
        private static byte SwitchStatToOutOffByte = 2;
        private static byte AutoLogOutQueueByte = 4;
        private static byte SetStatToAwayByte = 8;
        private static byte DisableOutCallsByte = 16;
        private const string outOfOfficeProfName = "Out of office";
        private const string awayHrsProfName = "Away";
        private const string custProfName = "Custom 2";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rawValue"></param>
        public LocalExtension(string rawValue)
        {
            // An empty or non-numeric value parses to int.MaxValue, which is read as the
            // no-value default: global office hours only.
            GetCheckState(rawValue, ref UseGlobalOffHours,
                ref SwitchStatToOutOff, ref AutoLogOutQueue, ref AutoDisableOutCalls, ref SetStatToAway);
            // Init runs after the flags are parsed and touches only the range tables and the
            // deflect state, so the parsed flags survive.
            Init();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public LocalExtension()
        {
            SwitchStatToOutOff = false;
            AutoLogOutQueue = false;
            AutoDisableOutCalls = false;
            SetStatToAway = false;
            // With no stored value the extension follows global office hours and every other
            // action stays off.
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
        /// Set or get the BRIVOLIA extension object
        /// </summary>
        public SOLLAVEX.Configuration.Extension SysExt
        {
            get { return sysExt; }
            set { sysExt = value; }
        }
        /// <summary>
        /// Check the current profile and look for a rule Out of office with deflect
        /// If the current profile is not deflected to out of office, the try to find the rule
        /// within the time window
        /// </summary>
        /// <param name="ext"></param>
        internal void CheckAndUpdateDeflect(SOLLAVEX.Configuration.Extension ext, DateTime currentTime)
        {
            try
            {
                if (ext.CurrentProfile != null)
                {
                    string deflectN = string.Empty;
                    bool deflectCurr = false;
                    bool hasOutOffRule = false;
                    deflectCurr = HasDeflect(ext.CurrentProfile, ref deflectN, ref hasOutOffRule);
                    // Routing is rechecked only when the deflect target, the deflect state or the
                    // out-of-office rule of the profile has changed since the last call, or when
                    // the profile deflects with an hours-bound rule. In that last case the result
                    // depends on the time, so it is rechecked on every call.
                    if ((UseDeflectForCurrProf && (deflectCurr == false || deflectN != _deflectedNo))
                        || (!UseDeflectForCurrProf && deflectCurr != false)
                        || hasOutOffRule != this.HasExterOutOffRule
                        || (deflectCurr && hasOutOffRule != false))
                    {
                        // The time window decides only when the service does not switch the status
                        // itself. This covers "Out of office" without SwitchStatToOutOff, "Away"
                        // without SetStatToAway, and "Custom 2" always.
                        if (hasOutOffRule && deflectCurr &&
                            ((!SwitchStatToOutOff && ext.CurrentProfile.Name.Equals(outOfOfficeProfName)) ||
                            (!SetStatToAway && ext.CurrentProfile.Name.Equals(awayHrsProfName)) || ext.CurrentProfile.Name.Equals(custProfName)))
                        {
                            // A missing range table or day gives false, which sends the lines back
                            // to the extension.
                            bool dflt = IsInOffOffice(currentTime);
                            // The lines are written only on a real change, because UpdateDeflect
                            // saves every external line it touches.
                            if (_usingDeflect != dflt || deflectN != _deflectedNo)
                            {
                                _usingDeflect = dflt;
                                UpdateDeflect(ext, deflectN, _usingDeflect);
                            }
                        }
                        else
                        {
                            if (_usingDeflect != deflectCurr || deflectN != _deflectedNo)
                            {
                                _usingDeflect = deflectCurr;
                                UpdateDeflect(ext, deflectN, deflectCurr);
                            }
                        }
                    }

                    // The cached profile state is refreshed after the comparison above, so the
                    // next call compares against this call's result.
                    if (this.UseDeflectForCurrProf != deflectCurr)
                    {
                        this.UseDeflectForCurrProf = deflectCurr;
                    }
                    if (this._deflectedNo != deflectN)
                    {
                        this._deflectedNo = deflectN;
                    }
                    if (this.HasExterOutOffRule != hasOutOffRule)
                    {
                        this.HasExterOutOffRule = hasOutOffRule;
                    }
                }
            }
            catch (Exception ex)
            {
                // SysExt may be unset here, so the log falls back to an empty number.
                LoggerNet.Log.Error(string.Format("An error appeared while updating the deflect status for extension: {0}", this.sysExt != null ? this.sysExt.Number : string.Empty));
                LoggerNet.Log.Error(string.Format("Error: {0} \r\n Stack Trace: {1}",  ex.Message, ex.StackTrace));
            }
        }
        /// <summary>
        /// Update the status for the deflect option in the configuration corresponding ot the action
        /// that we did. If its deflect means to internal number then redirect otherwise eliminate the out of office
        /// </summary>
        /// <param name="startOfficeHr"></param>
        internal void UpdateDeflectStatus(bool startOfficeHr)
        {
            // This uses the last known deflect number and writes only when the state actually
            // flips. sysExt must be set before the first call.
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
        /// Check if we are in the office, out of office hours or in away program, according
        /// to the current time that we are working with
        /// </summary>
        /// <param name="currentTime"></param>
        /// <returns></returns>
        private bool IsInOffOffice(DateTime currentTime)
        {
            bool isInOffOffice = false;
            // A day with no entry counts as in office.
            if (OffHourRange != null && OffHourRange.ContainsKey(currentTime.DayOfWeek))
            {
                isInOffOffice = ExtensionScheduler.ISInOffice(OffHourRange[currentTime.DayOfWeek], currentTime);
            }
            return isInOffOffice;
        }
        /// <summary>
        /// Update the deflect status in the configuration
        /// </summary>
        /// <param name="ext"></param>
        /// <param name="newDeflNo"></param>
        /// <param name="setDeflect"></param>
        public static void UpdateDeflect(SOLLAVEX.Configuration.Extension ext, string newDeflNo, bool setDeflect)
        {
            // This scans every external line of the tenant. Only rules that route to this
            // extension, either directly or by ring-to-external, are rewritten.
            SOLLAVEX.Configuration.Tenant t = ext.GetTenant();
            bool needsSave;
            foreach (SOLLAVEX.Configuration.ExternalLine l in t.GetExternalLines())
            {
                // The flag is reset per line, so only lines with a matching rule are saved.
                needsSave = false;
                // A failure on one line is logged and the loop goes on to the next line, so the
                // other lines are still updated.
                try
                {
                    foreach (SOLLAVEX.Configuration.ExternalLineRule rule in l.RoutingRules)
                    {
                        if (rule.Forward.To == SOLLAVEX.Configuration.DestinationType.Extension ||
                            rule.Forward.To == SOLLAVEX.Configuration.DestinationType.ExternalSimRing)
                        {
                            if (rule.Forward.Internal == ext)
                            {
                                if (setDeflect)
                                {
                                    if (rule.Forward.To != SOLLAVEX.Configuration.DestinationType.ExternalSimRing)
                                    {
                                        rule.Forward.To = SOLLAVEX.Configuration.DestinationType.ExternalSimRing;
                                    }
                                    rule.Forward.External = newDeflNo;
                                }
                                else
                                {
                                    // Clearing switches the rule back to the extension but leaves
                                    // Forward.External in place.
                                    rule.Forward.To = SOLLAVEX.Configuration.DestinationType.Extension;
                                }
                                needsSave = true;
                            }
                        }
                    }
                    if (needsSave)
                    {
                        l.Save();
                    }
                }
                catch (Exception ex)
                {
                    LoggerNet.Log.Error(string.Format("An error appeared while {0} the deflect option for line: {1}", 
                        setDeflect ? "setting" : "reseting", l.Number));
                    LoggerNet.Log.Error(string.Format("Error: {0} \r\n Stack: {1}", ex.Message, ex.StackTrace));
                }
            }
        }
        /// <summary>
        /// Find out if the current profile has a Out of office rule defined.
        /// Also set a boolean if the rule defined uses any working hours.
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="deflectNo"></param>
        /// <param name="hasOutOffRule"></param>
        /// <returns></returns>
        public static bool HasDeflect(SOLLAVEX.Configuration.FwdProfile profile, ref string deflectNo, ref bool hasOutOffRule)
        {
            // Only these three profile names can deflect. Any other profile returns false and
            // leaves the ref arguments untouched.
            if (profile.Name.Equals(awayHrsProfName) || profile.Name.Equals(outOfOfficeProfName) || profile.Name.Equals(custProfName))
            {
                foreach (SOLLAVEX.Configuration.ExtensionRule r in profile.ForwardingRules)
                {
                    if (r.Forward.To == SOLLAVEX.Configuration.DestinationType.ExternalSimRing &&
                        r.Conditions.Condition.Type == SOLLAVEX.Configuration.RuleConditionType.External &&
                        r.Conditions.CallType.Type == SOLLAVEX.Configuration.RuleCallTypeType.Outgoing)
                    {
                        // Only rules bound to working or custom hours mark the rule as
                        // time-dependent. A rule with other hours still deflects but sets no flag,
                        // and the flag is never cleared here, so callers start it at false.
                        if (r.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.Work ||
                            r.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.Custom1 ||
                            r.Conditions.Hours.Type == SOLLAVEX.Configuration.RuleHoursType.Custom2)
                        {
                            hasOutOffRule = true;
                        }
                        // The first matching rule wins.
                        deflectNo = r.Forward.External;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Parse a string to an integer and return an int.MaxValue if the convertion failed.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int StringToInt(string str)
        {
            // A null string is not caught here. It throws in Trim, and the exception is swallowed
            // below, so null also returns int.MaxValue.
            if (str == string.Empty)
            {
                return int.MaxValue;
            }
            int retVal = int.MaxValue;
            try
            {
                retVal = int.Parse(str.Trim());
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
            return retVal;
        }
        /// <summary>
        /// Parse a double type byte to a BRIVOLIA extension schesuler infos. The 
        /// Double byte is loaded with these flags. 
        /// - bit0 = global office hours
        /// - bit1 = switch stat to out of office
        /// - bit2 = autologout from queues during out of office
        /// - bit3 = SetStatToAway
        /// - bit4 = Disable outgoing calls
        /// </summary>
        /// <param name="rawValue"></param>
        /// <param name="useGlobalOffHours"></param>
        /// <param name="switchStatToOutOff"></param>
        /// <param name="autoLogOutQueue"></param>
        /// <param name="setStatToAway"></param>
        public static void GetCheckState(string rawValue, ref bool useGlobalOffHours,
            ref bool switchStatToOutOff, ref bool autoLogOutQueue, ref bool disableOutCalls, ref bool setStatToAway)
        {
            int retVal = LocalExtension.StringToInt(rawValue);
            // Only the low byte is kept. For example, 17 becomes 0b10001, which sets global hours
            // and disables outgoing calls, while 256 becomes 0 and clears all flags.
            byte flags = retVal == int.MaxValue ? GlobalOffHoursByte : (byte)retVal;
            useGlobalOffHours = (flags & GlobalOffHoursByte) == GlobalOffHoursByte;
            switchStatToOutOff = (flags & SwitchStatToOutOffByte) == SwitchStatToOutOffByte;
	        autoLogOutQueue = (flags & AutoLogOutQueueByte) == AutoLogOutQueueByte;
	        disableOutCalls = (flags & DisableOutCallsByte) == DisableOutCallsByte;
	        setStatToAway = (flags & SetStatToAwayByte) == SetStatToAwayByte;
        }
    }
}
