/*
 * One WCF web socket session per browser connection. Each instance gets a unique id across the
 * process, registers itself in WallBoardSessions when it is built, and is removed when it closes.
 * A message keyed QueueID sets which queue the session watches, registers that ID with
 * QStatisticsHandler and sends the last snapshot. GetHashCode returns the id.
 */
using System;
using System.Threading;
using System.ServiceModel;
using Microsoft.ServiceModel.WebSockets;
using WallBoard.Utils;

namespace WallBoard.Models
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WallBoardService : WebSocketsService
    {
        private static int globalId;
        private int id;
        /// <summary>
        /// Stays 0 until the browser sends its QueueID. RelayMessage sends only to sessions whose
        /// QueueID matches.
        /// </summary>
        private int queueID;

        public WallBoardService()
        {
            queueID = 0;
            // Interlocked keeps ids unique across concurrent connections; the first session gets
            // 1.
            id = Interlocked.Increment(ref globalId);
            if (!WallBoardSessions.Root.TryAdd(this))
            {
                throw new InvalidOperationException("Can't add session.");
            }
            Log.Info(String.Format("[WEBSOCKET:SESSION-CONNECTED] ID: {0}", id));
        }

        public int QueueID
        {
            get { return this.queueID; }
        }

        public override void OnOpen()
        {            
            
        }

        protected override void OnClose(object sender, EventArgs e)
        {
            Log.Info(String.Format("[WEBSOCKET:SESSION-CLOSED] ID: {0}", id));
            WallBoardSessions.Root.Remove(this);
        }

        public override void OnMessage(string value)
        {
            try
            {
                WebSocketMessage incWebSocketMessage = value.FromJSONString<WebSocketMessage>(); //Browser sent queueID
                if (incWebSocketMessage.key == "QueueID")
                {
                    // A non-numeric value throws here before registration. The catch logs it and
                    // the session keeps its previous queue.
                    this.queueID = Convert.ToInt32(incWebSocketMessage.value);
                    QStatisticsHandler.Root.AddQueueSession(this.queueID);
                    QStatisticsHandler.Root.SendInitialSnapshotUpdate(this.queueID); //sends the last known values of call distributor 
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred when read serialized web socket message");
                Log.Exception(ex);
            }
        }

        public override int GetHashCode()
        {
            return id;
        }
    }
}
