using System;
using WallBoard.Models;

namespace WallBoard
{
    /// <summary>
    /// The board of one queue: the statistics' captions; the script fills in the values pushed over
    /// the web socket.
    /// </summary>
    public partial class _Default : WallBoardPage
    {
        /// <summary>QData members in display order (their captions are Queue_&lt;name&gt;).</summary>
        public static readonly string[] StatisticNames = { "CallsWaiting", "AverageWaitingTime", "TotalCalls", "Answered",
            "Unanswered", "CallsInPoll", "CallsServicingNow", "DroppedInWait", "ReqCallBacks", "DroppedInPoll", "CallsExpired",
            "DroppedByQMCalls", "TotalTalkTime", "LongestWaitTime", "AvTalkTime", "AbandonRate", "TotalCallsReachedMaxTime",
            "TotalUserRequestedEnd", "TotalTransfersFailed" };

        protected int QueueID;
        protected QData Queue = new QData();

        protected void Page_Load(object sender, EventArgs e)
        {
            int.TryParse(Request.QueryString["queue"], out QueueID);
            QData data;
            if (QStatisticsHandler.Root.QueueDataDict.TryGetValue(QueueID, out data))
                Queue = data;
        }

        protected static string Caption(string statistic)
        {
            return Text("Queue_" + (statistic == "ReqCallBacks" ? "ReqCallBack" : statistic));
        }

        protected string WebSocketPort
        {
            get { return WebSocketHandler.Root.WebSocketSLPort; }
        }
    }
}
