using System;
using System.Threading;

namespace SOLLAVEX.CRM
{
    public class OutboundCallRequestServiceProvider : MarshalByRefObject
    {
        /// <summary>
        /// This method is called from another instance of outlook provider to perform outbound call request
        /// </summary>
#if ASSISTANT_CRM
        public void NotifyOutboundCallRequest(string destination, bool lookupContact)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(OutboundCallRequestManager.NotifyOutboundCallRequest), new CallRequestInfo(destination, lookupContact));
#else
        public void NotifyOutboundCallRequest(string destination)
        {
            // Queued so the remote caller returns without waiting for the handlers.
            ThreadPool.QueueUserWorkItem(new WaitCallback(OutboundCallRequestManager.NotifyOutboundCallRequest), destination);
#endif
            try
            {
                // Logged after queueing, so the entry means the request was handed off, not that
                // the call was made.
                LogHelper.Log("Outbound_Call_request.log", String.Format("Call request sent to number: {0}", destination));
            }
            catch { }
        }
    }
}
