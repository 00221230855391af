/*
 * Serializable set of display settings for a queue's statistics, with one QConfigProperty per
 * statistic. The constructor gives each entry a fixed Name and marks five of them visible; the
 * rest keep QConfigProperty's default visibility. Every property is a plain get/set over its
 * field, so a caller or serializer can replace any entry, including with null.
 */
using System;

namespace WallBoard.Models
{
    /// <summary>
    /// The type is [Serializable] and has no [DataContract], so the data contract serializers write
    /// its private fields, not its properties.
    /// </summary>
    [Serializable]
    public class QConfig
    {
        /// <summary>
        /// Each field holds one statistic's entry and is non-null once the constructor has run.
        /// </summary>
        private QConfigProperty _callsWaiting;
        private QConfigProperty  _averageWaitingTime;
        private QConfigProperty _totalCalls;
        private QConfigProperty  _answered;
        private QConfigProperty _unanswered;
        private QConfigProperty  _callsInPoll;
        private QConfigProperty _callsServicingNow;
        private QConfigProperty  _droppedInWait;
        private QConfigProperty _reqCallBacks;
        private QConfigProperty  _droppedInPoll;
        private QConfigProperty _callsExpired;
        private QConfigProperty  _droppedByQMCalls;
        private QConfigProperty _totalTalkTime;
        private QConfigProperty  _longestWaitTime;
        private QConfigProperty _avTalkTime;
        private QConfigProperty _abandonRate;
        private QConfigProperty _totalCallsReachedMaxTime;
        private QConfigProperty _totalUserRequestedEnd;
        private QConfigProperty _totalTransfersFailed;

        /// <summary>
        /// Each Name string equals the name of its property, for example "CallsWaiting" for
        /// CallsWaiting. If XmlSerializer reads this type, this constructor runs first, so a
        /// statistic missing from the XML keeps its default Name and visibility.
        /// </summary>
        public QConfig()
        {
            // Only these five entries set IsVisible to true: CallsWaiting, AverageWaitingTime,
            // TotalCalls, Answered and Unanswered.
            _callsWaiting = new QConfigProperty{ Name="CallsWaiting", IsVisible = true};
            _averageWaitingTime = new QConfigProperty{ Name = "AverageWaitingTime", IsVisible = true};
            _totalCalls = new QConfigProperty{ Name = "TotalCalls", IsVisible = true};
            _answered = new QConfigProperty{ Name = "Answered", IsVisible = true};
            _unanswered = new QConfigProperty{ Name = "Unanswered", IsVisible = true};
            // From here on IsVisible is not set, so these fourteen entries get whatever default
            // QConfigProperty gives it.
            _callsInPoll = new QConfigProperty {Name = "CallsInPoll"};
            _callsServicingNow = new QConfigProperty { Name = "CallsServicingNow" };
            _droppedInWait = new QConfigProperty { Name = "DroppedInWait" };
            _reqCallBacks = new QConfigProperty { Name = "ReqCallBacks" };
            _droppedInPoll = new QConfigProperty { Name = "DroppedInPoll" };
            _callsExpired = new QConfigProperty { Name = "CallsExpired" };
            _droppedByQMCalls = new QConfigProperty { Name = "DroppedByQMCalls" };
            _totalTalkTime = new QConfigProperty { Name = "TotalTalkTime" };
            _longestWaitTime = new QConfigProperty { Name = "LongestWaitTime" };
            _avTalkTime = new QConfigProperty { Name = "AvTalkTime" };
            _abandonRate = new QConfigProperty { Name = "AbandonRate" };
            _totalCallsReachedMaxTime = new QConfigProperty { Name = "TotalCallsReachedMaxTime" };
            _totalUserRequestedEnd = new QConfigProperty { Name = "TotalUserRequestedEnd" };
            _totalTransfersFailed = new QConfigProperty { Name = "TotalTransfersFailed" };
        }

        /// <summary>
        /// A setter replaces the whole entry. The Name and IsVisible that the constructor set are
        /// lost unless the new object carries its own.
        /// </summary>
        public QConfigProperty CallsWaiting
        {
            get { return _callsWaiting; }
            set { _callsWaiting = value; }
        }

        public QConfigProperty AverageWaitingTime
        {
            get { return _averageWaitingTime; }
            set { _averageWaitingTime = value; }
        }

        public QConfigProperty TotalCalls
        {
            get { return _totalCalls; }
            set { _totalCalls = value; }
        }

        public QConfigProperty Answered
        {
            get { return _answered; }
            set { _answered = value; }
        }

        public QConfigProperty Unanswered
        {
            get { return _unanswered; }
            set { _unanswered = value; }
        }

        public QConfigProperty CallsInPoll
        {
            get { return _callsInPoll; }
            set { _callsInPoll = value; }
        }

        public QConfigProperty CallsServicingNow
        {
            get { return _callsServicingNow; }
            set { _callsServicingNow = value; }
        }

        public QConfigProperty DroppedInWait
        {
            get { return _droppedInWait; }
            set { _droppedInWait = value; }
        }

        public QConfigProperty ReqCallBacks
        {
            get { return _reqCallBacks; }
            set { _reqCallBacks = value; }
        }

        public QConfigProperty DroppedInPoll
        {
            get { return _droppedInPoll; }
            set { _droppedInPoll = value; }
        }

        public QConfigProperty CallsExpired
        {
            get { return _callsExpired; }
            set { _callsExpired = value; }
        }

        public QConfigProperty DroppedByQMCalls
        {
            get { return _droppedByQMCalls; }
            set { _droppedByQMCalls = value; }
        }

        public QConfigProperty TotalTalkTime
        {
            get { return _totalTalkTime; }
            set { _totalTalkTime = value; }
        }

        public QConfigProperty LongestWaitTime
        {
            get { return _longestWaitTime; }
            set { _longestWaitTime = value; }
        }

        public QConfigProperty AvTalkTime
        {
            get { return _avTalkTime; }
            set { _avTalkTime = value; }
        }

        public QConfigProperty AbandonRate
        {
            get { return _abandonRate; }
            set { _abandonRate = value; }
        }

        public QConfigProperty TotalCallsReachedMaxTime
        {
            get { return _totalCallsReachedMaxTime; }
            set { _totalCallsReachedMaxTime = value; }
        }

        public QConfigProperty TotalUserRequestedEnd
        {
            get { return _totalUserRequestedEnd; }
            set { _totalUserRequestedEnd = value; }
        }

        /// <summary>
        /// The last of the nineteen entries. When adding a statistic, give it a field, a
        /// constructor line with its Name, and a matching property.
        /// </summary>
        public QConfigProperty TotalTransfersFailed
        {
            get { return _totalTransfersFailed; }
            set { _totalTransfersFailed = value; }
        }
    }
}
