/*
 * Defines the call-history row model and its category enum; each row records one call of an
 * extension, with the other party, start time, formatted duration, answered flag and category.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using Npgsql;
using Sollavex.Assistant.Utilities;

namespace AssistantClient.Web.Models.MyPhone.CallHistory
{
    #region Call History
    /// <summary>
    /// Values 1 to 3 are also the calltype numbers the all-calls SQL returns, so they must not be
    /// renumbered.
    /// </summary>
    public enum HistoryCallType
    {
        Undefined = 0,
        MissedCall = 1,
        ReceivedCall = 2,
        OutBoundCall = 3,
        AllCalls = 4,
    }

    public class HistCall
    {
        #region Constructors

        internal HistCall(int extID)
        {
            ExtID = extID;
        }

        #endregion

        #region Public properties

        [Key]
        public int ID { get; set; }

        public int ExtID { get; set; }

        public string OtherParty { get; set; }

        public DateTime CallDate { get; set; }

        public string CallDuration { get; set; }

        public bool IsAnswred { get; set; }

        public HistoryCallType CallType { get; set; }
        #endregion

    }
    #endregion
}
