using System;
using System.Linq;

namespace myPhoneInterface
{
    /// <summary>
    /// Respresents a clander item from a calendar.
    /// </summary>
    public struct CaledarListItem
    {
        /// <summary>
        /// A default-constructed struct has a null displayText, so ToString can return null.
        /// </summary>
        public string displayText;
        public DateTime from;
        public DateTime to;

        /// <summary>
        /// The constructor does not check that from is before to; callers must keep the range in
        /// order.
        /// </summary>
        public CaledarListItem(string displayText, DateTime from, DateTime to)
        {
            this.displayText = displayText;
            this.from = from;
            this.to = to;
        }
        public override string ToString()
        {
            // The list control shows an entry by calling ToString, so this text is what appears in
            // the calendar list.
            return displayText;
        }
    }
    ///<summary>
    /// This structure represents a day in time in absense calendar
    /// </summary>
    public struct HourRangeLocal2
    {
        /// <summary>
        /// The start time of absence
        /// </summary>
        public DateTime StratTime;
        /// <summary>
        /// The end time of absence
        /// </summary>
        public DateTime EndTime;
        /// <summary>
        /// The day of week of absence.
        /// </summary>
        public DayOfWeek dayOfWeek;
        /// <summary>
        /// Constructor taking all the 3 needed values for a instance
        /// </summary>
        public HourRangeLocal2(DateTime startTime, DateTime endTime, DayOfWeek dayOfWeek)
        {
            // StratTime keeps its spelling; renaming the field breaks every caller that reads it.
            StratTime = startTime;
            EndTime = endTime;
            this.dayOfWeek = dayOfWeek;
        }
    }
    /// <summary>
    /// Stores the information on destination type and selecttion based on the priority
    /// of forwarding destination.
    /// </summary>
    struct DestinationForwarding
    {
        /// <summary>
        /// Stores the fording destination type
        /// </summary>
        public SOLLAVEX.Configuration.DestinationType _destType;
        /// <summary>
        /// Stores which index from ther combo is selected.
        /// </summary>
        public int _actIndex;
        /// <summary>
        /// Stores the actual forwarding value. It can be a colleague, ring group 
        /// another extension or a fixed number.
        /// </summary>
        public object _destValue;
        /// <summary>
        /// Assing the values passed to the instance attributes.
        /// </summary>
        public DestinationForwarding(SOLLAVEX.Configuration.DestinationType destType, int selActIndex, object destValue)
        {
            // The constructor copies its arguments as given with no checks, so callers must keep
            // _actIndex consistent with the combo contents and _destValue consistent with
            // _destType.
            _destType = destType;
            _actIndex = selActIndex;
            _destValue = destValue;
        }
    }
}
