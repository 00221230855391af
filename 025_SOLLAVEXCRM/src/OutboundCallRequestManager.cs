namespace SOLLAVEX.CRM
{
    public class OutboundCallRequestManager
    {
        public delegate void OutboundCallRequestHandler(string destination);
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
            string destination = state as string;
            // Handlers added after the null check but before the call are not included; with no
            // handlers the request is dropped.
            if (onOutboundCallRequest != null)
            {
                onOutboundCallRequest(destination);
            }
        }
    }
}
