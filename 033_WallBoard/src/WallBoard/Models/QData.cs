/*
 * Models one queue's row on the wallboard as a serializable data contract: a name, a number and
 * nineteen metrics, each a QDataProperty. The constructor creates every metric with a fixed Name
 * and marks seven of them visible. Configure hands each metric its matching QConfig setting,
 * Update(QSnapshot) copies the latest statistics into the metric values, and Update(Queue)
 * refreshes the name and number. The three methods write the same fields the public properties
 * expose, and QData itself imposes no order among them.
 */
using System.Runtime.Serialization;
using QStatProcessor;
using Sollavex.Assistant.Utilities;
using SOLLAVEX.Configuration;
using WallBoard.Enums;

namespace WallBoard.Models
{
    /// <summary>
    /// Only members marked [DataMember] are serialized, which here means the public properties and
    /// not the private backing fields. The contract member names default to the property names.
    /// </summary>
    [DataContract]
    public class QData
    {
    

        /// <summary>
        /// Backing fields read and written directly by Configure and both Update overloads,
        /// bypassing the property setters.
        /// </summary>
        private string _name;
        private string _number;
        private QDataProperty _callsWaiting;
        private QDataProperty _averageWaitingTime;
        private QDataProperty _totalCalls;
        private QDataProperty _answered;
        private QDataProperty _unanswered;
        private QDataProperty _callsInPoll;
        private QDataProperty _callsServicingNow;

        private QDataProperty _droppedInWait;
        private QDataProperty _reqCallBacks;
        private QDataProperty _droppedInPoll;
        private QDataProperty _callsExpired;
        private QDataProperty _droppedByQMCalls;
        private QDataProperty _totalTalkTime;
        private QDataProperty _longestWaitTime;
        private QDataProperty _avTalkTime;
        private QDataProperty _abandonRate;
        private QDataProperty _totalCallsReachedMaxTime;
        private QDataProperty _totalUserRequestedEnd;
        private QDataProperty _totalTransfersFailed;

        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, so a
        /// deserialized QData holds only what the data carried. A QData built with new starts with
        /// an empty name and number and a non-null metric for every field.
        /// </summary>
        public QData()
        {
            _name = string.Empty;
            _number = string.Empty;
            // Each Name string equals the name of the QData property that exposes it, so renaming
            // a property does not rename the string. These seven set IsVisible to true.
            _callsInPoll = new QDataProperty{Name = "CallsInPoll", IsVisible = true};
            _callsServicingNow = new QDataProperty {Name = "CallsServicingNow", IsVisible = true};
            _averageWaitingTime = new QDataProperty {Name = "AverageWaitingTime", IsVisible = true};
            _totalCalls = new QDataProperty {Name = "TotalCalls", IsVisible = true};
            _answered = new QDataProperty {Name = "Answered", IsVisible = true};
            _unanswered = new QDataProperty {Name = "Unanswered", IsVisible = true};
            _totalTalkTime = new QDataProperty { Name = "TotalTalkTime", IsVisible = true };
       
            // These twelve leave IsVisible unset here, so they keep whatever default QDataProperty
            // gives it.
            _callsWaiting = new QDataProperty {Name = "CallsWaiting"};
            _droppedInWait = new QDataProperty { Name = "DroppedInWait" };
            _reqCallBacks = new QDataProperty { Name = "ReqCallBacks" };
            _droppedInPoll = new QDataProperty {Name = "DroppedInPoll"};
            _callsExpired = new QDataProperty {Name = "CallsExpired"};
            _droppedByQMCalls = new QDataProperty {Name = "DroppedByQMCalls"};
            _longestWaitTime = new QDataProperty{Name = "LongestWaitTime"};
            _avTalkTime = new QDataProperty{Name = "AvTalkTime"};
            _abandonRate = new QDataProperty{Name = "AbandonRate"};
            _totalCallsReachedMaxTime = new QDataProperty{Name = "TotalCallsReachedMaxTime"};
            _totalUserRequestedEnd = new QDataProperty{Name = "TotalUserRequestedEnd"};
            _totalTransfersFailed = new QDataProperty{Name = "TotalTransfersFailed"};

        }

   
       
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public string Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Every metric setter replaces the whole QDataProperty and accepts null. A null metric
        /// makes Configure and the snapshot Update throw NullReferenceException when they reach it.
        /// </summary>
        [DataMember]
        public QDataProperty CallsWaiting
        {
            get { return _callsWaiting; }
            set { _callsWaiting = value; }
        }

        [DataMember]
        public QDataProperty AverageWaitingTime
        {
            get { return _averageWaitingTime; }
            set { _averageWaitingTime = value; }
        }

        [DataMember]
        public QDataProperty TotalCalls
        {
            get { return _totalCalls; }
            set { _totalCalls = value; }
        }

        [DataMember]
        public QDataProperty Answered
        {
            get { return _answered; }
            set { _answered = value; }
        }

        [DataMember]
        public QDataProperty Unanswered
        {
            get { return _unanswered; }
            set { _unanswered = value; }
        }

        [DataMember]
        public QDataProperty CallsInPoll
        {
            get { return _callsInPoll; }
            set { _callsInPoll = value; }
        }

        [DataMember]
        public QDataProperty CallsServicingNow
        {
            get { return _callsServicingNow; }
            set { _callsServicingNow = value; }
        }

        [DataMember]
        public QDataProperty DroppedInWait
        {
            get { return _droppedInWait; }
            set { _droppedInWait = value; }
        }

        [DataMember]
        public QDataProperty ReqCallBacks
        {
            get { return _reqCallBacks; }
            set { _reqCallBacks = value; }
        }

        [DataMember]
        public QDataProperty DroppedInPoll
        {
            get { return _droppedInPoll; }
            set { _droppedInPoll = value; }
        }

        [DataMember]
        public QDataProperty CallsExpired
        {
            get { return _callsExpired; }
            set { _callsExpired = value; }
        }

        [DataMember]
        public QDataProperty DroppedByQMCalls
        {
            get { return _droppedByQMCalls; }
            set { _droppedByQMCalls = value; }
        }
        [DataMember]
        public QDataProperty TotalTalkTime
        {
            get { return _totalTalkTime; }
            set { _totalTalkTime = value; }
        }
        [DataMember]
        public QDataProperty LongestWaitTime
        {
            get { return _longestWaitTime; }
            set { _longestWaitTime = value; }
        }
        [DataMember]
        public QDataProperty AvTalkTime
        {
            get { return _avTalkTime; }
            set { _avTalkTime = value; }
        }
        [DataMember]
        public QDataProperty AbandonRate
        {
            get { return _abandonRate; }
            set { _abandonRate = value; }
        }
        [DataMember]
        public QDataProperty TotalCallsReachedMaxTime
        {
            get { return _totalCallsReachedMaxTime; }
            set { _totalCallsReachedMaxTime = value; }
        }
        [DataMember]
        public QDataProperty TotalUserRequestedEnd
        {
            get { return _totalUserRequestedEnd; }
            set { _totalUserRequestedEnd = value; }
        }
        [DataMember]
        public QDataProperty TotalTransfersFailed
        {
            get { return _totalTransfersFailed; }
            set { _totalTransfersFailed = value; }
        }


        /// <summary>
        /// Passes each metric the QConfig member with the same name, covering all nineteen. A null
        /// config throws NullReferenceException at the first member access. Adding a metric needs a
        /// field, a constructor entry, a property, a line here and a line in the snapshot Update.
        /// </summary>
        internal void Configure(QConfig config)
        {
            _callsWaiting.Configure(config.CallsWaiting);
            _averageWaitingTime.Configure(config.AverageWaitingTime);
            _totalCalls.Configure(config.TotalCalls);
            _answered.Configure(config.Answered);
            _unanswered.Configure(config.Unanswered);
            _callsInPoll.Configure(config.CallsInPoll);
            _callsServicingNow.Configure(config.CallsServicingNow);
            _droppedInWait.Configure(config.DroppedInWait);
            _reqCallBacks.Configure(config.ReqCallBacks);
            _droppedInPoll.Configure(config.DroppedInPoll);
            _callsExpired.Configure(config.CallsExpired);
            _droppedByQMCalls.Configure(config.DroppedByQMCalls);
            _totalTalkTime.Configure(config.TotalTalkTime);
            _longestWaitTime.Configure(config.LongestWaitTime);
            _avTalkTime.Configure(config.AvTalkTime);
            _abandonRate.Configure(config.AbandonRate);
            _totalCallsReachedMaxTime.Configure(config.TotalCallsReachedMaxTime);
            _totalUserRequestedEnd.Configure(config.TotalUserRequestedEnd);
            _totalTransfersFailed.Configure(config.TotalTransfersFailed);

        }
        
        /// <summary>
        /// Assigns each metric's Value from the snapshot. It sets no Name or IsVisible and does not
        /// call Configure.
        /// </summary>
        internal void Update(QSnapshot qSnapshot)
        {
            // Metric and snapshot names do not always match: CallsWaiting takes CallersInQueue,
            // TotalCalls takes TotalCallsIn, ReqCallBacks takes CallsReqCallBack and
            // DroppedByQMCalls takes CallsDroppedByQM.
            _callsWaiting.Value = qSnapshot.CallersInQueue;
            _averageWaitingTime.Value = qSnapshot.AvWaitTime;
            _totalCalls.Value = qSnapshot.TotalCallsIn;
            _answered.Value = qSnapshot.AnsweredCalls;
            _unanswered.Value = qSnapshot.UnAnsweredCalls;
            // The shown figure combines two snapshot counts. With 3 calls in poll and 2 in wait,
            // CallsInPoll shows 5, so it is not the snapshot's CallsInPoll alone.
            _callsInPoll.Value = qSnapshot.CallsInPoll + qSnapshot.CallsInWait;
            _callsServicingNow.Value = qSnapshot.CallsServicingNow;
            _droppedInWait.Value = qSnapshot.DroppedInWait;
            _reqCallBacks.Value = qSnapshot.CallsReqCallBack;
            _droppedInPoll.Value = qSnapshot.CallsDroppedInPoll;
            _callsExpired.Value = qSnapshot.CallsExpired;
            _droppedByQMCalls.Value = qSnapshot.CallsDroppedByQM;
            _totalTalkTime.Value = qSnapshot.TotalTalkTime;
            _longestWaitTime.Value = qSnapshot.LongestWaitTime;
            _avTalkTime.Value = qSnapshot.AvTalkTime;
            _abandonRate.Value = qSnapshot.AbandonRate;
            _totalCallsReachedMaxTime.Value = qSnapshot.TotalCallsReachedMaxTime;
            _totalUserRequestedEnd.Value = qSnapshot.TotalUserRequestedEnd;
            _totalTransfersFailed.Value = qSnapshot.TotalTransfersFailed;

        }

        /// <summary>
        /// Copies only the name and number from the queue, leaving metric values and their
        /// configuration as they were. A null queue throws NullReferenceException.
        /// </summary>
        internal void Update(Queue queue)
        {
            _name = queue.Name;
            _number = queue.Number;
        }
        
    }
 
}
