namespace MyPhoneComLibrary.DataAccess.Enitities
{
    /// <summary>
    /// One call event for the CRM call notifier.
    /// </summary>
    public class CRMevent
    {
        public CRMevent(bool outbound, int callId, string callerId)
        {
            Outbound = outbound;
            CallID = callId;
            CallerID = callerId;
        }

        public bool Outbound { get; private set; }
        public int CallID { get; private set; }
        public string CallerID { get; private set; }
    }
}
