/*
 * Call-history filter values, fixed from AllCalls 0 to OutBoundCall 3.
 */
using System.Web;

namespace AssistantClient.Web.Models.MyPhone.CallHistory
{
    public enum HistoryCallType : int
    {
        AllCalls = 0,

        MissedCall = 1,

        ReceivedCall = 2,

        OutBoundCall = 3
    }
}
