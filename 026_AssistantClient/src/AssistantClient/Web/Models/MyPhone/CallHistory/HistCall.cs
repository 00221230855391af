using System;
using System.ComponentModel.DataAnnotations;

namespace AssistantClient.Web.Models.MyPhone.CallHistory
{
    /// <summary>
    /// One call history record belonging to a single extension, keyed by ID for RIA Services.
    /// </summary>
    public class HistCall
    {
        public HistCall()
        {

        }

        /// <summary>
        /// Only the owner is set here; the other properties have internal setters and are filled in
        /// by this assembly.
        /// </summary>
        public HistCall(int extID)
        {
            ExtID = extID;
        }

        /// <summary>
        /// web-unique identifier of the history call. 
        /// </summary>
        [Key]
        public int ID { get; internal set; }

        /// <summary>
        /// DN of the owner of the history call
        /// </summary>
        public int ExtID { get; internal set; }

        public DateTime CallDate { get; internal set; }

        public string OtherParty { get; internal set; }

        public string CallDuration { get; internal set; }

        public bool IsAnswred { get; internal set; }
        public HistoryCallType CallType { get; internal set; }
    }
}
