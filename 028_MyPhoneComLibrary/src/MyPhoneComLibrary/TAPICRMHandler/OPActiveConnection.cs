using System;

namespace MyPhoneComLibrary.TAPICRMHandler
{
    public enum ConnStatus
    {
        Undefined,
        Dialing,
        Ringing,
        Connected
    }

    public enum OmEvType
    {
        Inserted,
        Updated,
        Deleted
    }

    public enum TapiCmd
    {
        MAKECALL,
        CALLCONNECTED,
        CALLDROPPED,
        STOPTAPI
    }

    /// <summary>
    /// A call of the client's extension as the client sees it: ID is the phone system's connection, CallID its call,
    /// Number the other party.
    /// </summary>
    public class OPActiveConnection
    {
        public int ID { get; set; }
        public int CallID { get; set; }
        public string Number { get; set; }
        public ConnStatus Status { get; set; }
        public bool IsInbound { get; set; }
        public DateTime LastChangedStatus { get; set; }

        public override string ToString()
        {
            return string.Format("ID={0} CallID={1} Number={2} Status={3} Inbound={4}", ID, CallID, Number, Status, IsInbound);
        }
    }
}
