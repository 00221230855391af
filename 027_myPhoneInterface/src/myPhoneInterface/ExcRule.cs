/*
 * Holds one rule entry: a caller ID, an hours type, a destination type and value, and an optional
 * list of hour ranges.
 */
using System.Collections.Generic;

namespace myPhoneInterface
{
    public class ExcRule
    {
        public string CallerID;
        public SOLLAVEX.Configuration.RuleHoursType HourType;
        public SOLLAVEX.Configuration.DestinationType DestType;
        /// <summary>
        /// Untyped destination; the Utilities setters store a value as a DN for internal targets
        /// and as text for external ones.
        /// </summary>
        public object DestValue;
        public List<HourRangeLocal> HourRange = null;

        public ExcRule()
        {
        }
        public ExcRule(string callerId, SOLLAVEX.Configuration.RuleHoursType hourType, SOLLAVEX.Configuration.DestinationType destType, object value)
        {
            CallerID = callerId;
            HourType = hourType;
            DestType = destType;
            DestValue = value;
        }
        
    }
}
