namespace SOLLAVEX.CRM
{
    public class OutboundCallRequestManager
    {
#if ASSISTANT_CRM
        public delegate void OutboundCallRequestHandler(string destination, bool lookupContact);
#else
        public delegate void OutboundCallRequestHandler(string destination);
#endif
        /// <summary>
        /// Private backing field so add and remove can take a lock.
        /// </summary>
        private static event OutboundCallRequestHandler onOutboundCallRequest;

        public static event OutboundCallRequestHandler OnOutboundCallRequest
        {
            add
            {
                lock (typeof(OutboundCallRequestManager))
                {
                    onOutboundCallRequest += value;
                }
            }
            remove
            {
                lock (typeof(OutboundCallRequestManager))
                {
                    onOutboundCallRequest -= value;
                }
            }
        }

        /// <summary>
        /// Signature matches WaitCallback so it can be queued on the thread pool; a non-string
        /// state gives a null destination.
        /// </summary>
        public static void NotifyOutboundCallRequest(object state)
        {
#if ASSISTANT_CRM
            CallRequestInfo callRequestInfo = state as CallRequestInfo;
            if (onOutboundCallRequest != null && callRequestInfo != null)
            {
                onOutboundCallRequest(callRequestInfo.Destination, callRequestInfo.LookupContact);
            }
#else
            string destination = state as string;
            // Handlers added after the null check but before the call are not included; with no
            // handlers the request is dropped.
            if (onOutboundCallRequest != null)
            {
                onOutboundCallRequest(destination);
            }
#endif
        }
    }
}
