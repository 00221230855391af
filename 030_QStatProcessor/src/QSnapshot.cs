/*
 * Holds one statistics snapshot, either for a single queue or, when IsGlobalStat is set, for the
 * whole call center. Raw counters and times are written through internal setters, except for six
 * cumulative totals that any caller may set. The derived properties compute their results from
 * those fields on every read: averages, answered and unanswered sums, abandon rate and callers in
 * queue. ToString renders the identity, nine counters and the global flag as one XML element. Copy
 * moves the counter and time values onto an existing snapshot and leaves its queue, name and
 * global flag as they were.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;


namespace QStatProcessor
{
    /// <summary>
    /// Represents a statistic snapshot for a queue \ general call center.
    /// </summary>
    public class QSnapshot
    {
        /// <summary>
        /// The constructor is internal, so snapshots are created only inside this assembly. Each
        /// one starts with zero counters, no queue, an empty name and the global flag cleared.
        /// </summary>
        internal QSnapshot()
        {
            //finally init vars
            _callsInWait = 0;
            _droppedInWait = 0;
            _callsInPoll = 0;
            _callsServicingNow = 0;
            _reqCallBacks = 0;
            _droppedInPoll = 0;
            _callsExpired = 0;
            _servicedCalls = 0;
            _droppedByQMCalls = 0;

            // A chained assignment zeroes all four of these totals at once.
            _totalCallsReachedMaxTime = _totalUserRequestedEnd = _totalTransfersFailed = _totalCallsIn = 0;
            _totalCallbacksFailed = 0;
            _totalCallbacksServiced = 0;

            _queue = null;
            _statName = string.Empty;
            _isGlobalStat = false;

            _totalTalkTime = 0.00;
            _longestWaitTime = 0.00;
            _totalWaitTime = 0.00;
        }

        /// <summary>
        /// Prints the statistics in XML format.
        /// </summary>        
        public override string ToString()
        {
            string sXMLBlock = @"<q_{0}><in_w v=""{1}""/><dw v=""{2}""/><in_p v=""{3}""/><srvn v=""{4}""/><rc_bks v=""{5}""/><dp v=""{6}""/><ce v=""{7}""/><sc v=""{8}""/><dpqm v=""{9}""/><is_gb v=""{10}""/></q_{0}>";

            // Without a queue, the suffix is the stat name with "T0.Q" removed, so a name
            // "T0.Q800" gives "<q_800>". With a queue, its Number is used and the name is ignored.
            // The bool in {10} is written as "True" or "False".
            string sResult = string.Format(sXMLBlock, (_queue != null) ? _queue.Number : _statName.Replace("T0.Q", string.Empty), _callsInWait, _droppedInWait, _callsInPoll, _callsServicingNow, _reqCallBacks,
                                                      _droppedInPoll, _callsExpired, _servicedCalls, _droppedByQMCalls, _isGlobalStat);

            return sResult;
        }

        /// <summary>
        /// Snapshots that hold the same Queue object share its hash code. Snapshots without a queue
        /// fall back to the default object hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (_queue != null)
                return _queue.GetHashCode();

            return base.GetHashCode();
        }

        /// <summary>
        /// Both arguments must be non-null. The destination's current values are overwritten, not
        /// added to.
        /// </summary>
        internal static void Copy(QSnapshot src, QSnapshot dst)
        {
            dst._callsInWait = src._callsInWait;
            dst._droppedInWait = src._droppedInWait;
            dst._callsInPoll = src._callsInPoll;
            dst._callsServicingNow = src._callsServicingNow;
            dst._reqCallBacks = src._reqCallBacks;
            dst._droppedInPoll = src._droppedInPoll;
            dst._callsExpired = src._callsExpired;
            dst._servicedCalls = src._servicedCalls;
            dst._droppedByQMCalls = src._droppedByQMCalls;

            dst._totalTalkTime = src._totalTalkTime;
            dst._totalWaitTime = src._totalWaitTime;
            dst._longestWaitTime = src._longestWaitTime;

            dst._totalCallsReachedMaxTime = src._totalCallsReachedMaxTime;
            dst._totalUserRequestedEnd = src._totalUserRequestedEnd;
            dst._totalCallbacksFailed = src._totalCallbacksFailed;
            dst._totalCallbacksServiced = src._totalCallbacksServiced;
        }

        public int CallsInWait
        {
            get { return _callsInWait; }
            internal set { _callsInWait = value; }
        }

        public int CallsInPoll
        {
            get { return _callsInPoll; }
            internal set { _callsInPoll = value; }
        }

        public int CallsServicingNow
        {
            get { return _callsServicingNow; }
            internal set { _callsServicingNow = value; }
        }

        public long DroppedInWait
        {
            get { return _droppedInWait; }
            internal set { _droppedInWait = value; }
        }

        public long CallsReqCallBack
        {
            get { return _reqCallBacks; }
            internal set { _reqCallBacks = value; }
        }

        public long CallsDroppedInPoll
        {
            get { return _droppedInPoll; }
            internal set { _droppedInPoll = value; }
        }

        public long CallsExpired
        {
            get { return _callsExpired; }
            internal set { _callsExpired = value; }
        }

        public long CallsServiced
        {
            get { return _servicedCalls; }
            internal set { _servicedCalls = value; }
        }

        public long CallsDroppedByQM
        {
            get { return _droppedByQMCalls; }
            internal set { _droppedByQMCalls = value; }
        }

        /// <summary>
        /// The three int fields are summed by CallersInQueue. The Int64 counters feed the answered,
        /// unanswered and abandon-rate figures.
        /// </summary>
        private int _callsInWait;
        private int _callsInPoll;
        private int _callsServicingNow;
        private Int64 _droppedInWait;
        private Int64 _reqCallBacks;
        private Int64 _droppedInPoll;
        private Int64 _callsExpired;
        private Int64 _servicedCalls;
        private Int64 _droppedByQMCalls;

        /// <summary>
        /// Only the second and fourth field here, _totalCallsReachedMaxTime and
        /// _totalUserRequestedEnd, count toward UnAnsweredCalls.
        /// </summary>
        private Int64 _totalCallsReachedMaxTime;
        private Int64 _totalUserRequestedEnd;
        private Int64 _totalTransfersFailed;
        private Int64 _totalCallsIn;

        private Int64 _totalCallbacksFailed;
        private Int64 _totalCallbacksServiced;

        private string _statName;
        private Queue _queue;
        private bool _isGlobalStat;

        /// <summary>
        /// Gets the name of the statistic
        /// </summary>
        public string StatName
        {
            get { return _statName; }
            internal set { _statName = value; }
        }

        /// <summary>
        /// Gets the queue object
        /// </summary>
        public Queue Queue
        {
            get { return _queue; }
            internal set { _queue = value; }
        }

        /// <summary>
        /// Gets whether the stat is a global call center statistic
        /// </summary>
        public bool IsGlobalStat
        {
            get { return _isGlobalStat; }
            internal set { _isGlobalStat = value; }
        }
        
        /// <summary>
        /// Gets the corresponding total wait time (in seconds)
        /// </summary>
        public Double TotalWaitTime
        {
            get { return _totalWaitTime; }
            internal set { _totalWaitTime = value; }
        }
        /// <summary>
        /// Gets the corresponding total talk time (in seconds) 
        /// </summary>
        public Double TotalTalkTime
        {
            get { return _totalTalkTime; }
            internal set { _totalTalkTime = value; }
        }
        /// <summary>
        /// Gets the corresponding longest wait time (in seconds) 
        /// </summary>
        public Double LongestWaitTime
        {
            get { return _longestWaitTime; }
            internal set { _longestWaitTime = value; }
        }

        /// <summary>
        /// Unlike the setters above, this setter and the following total setters are public.
        /// </summary>
        public Int64 TotalCallsReachedMaxTime
        {
            get { return _totalCallsReachedMaxTime;  }
            set { _totalCallsReachedMaxTime = value;  }
        }

        public Int64 TotalUserRequestedEnd
        {
            get { return _totalUserRequestedEnd; }
            set { _totalUserRequestedEnd = value;  }
        }

        public Int64 TotalTransfersFailed
        {
            get { return _totalTransfersFailed;  }
            set { _totalTransfersFailed = value;  }
        }

        public Int64 TotalCallbacksFailed
        {
            get { return _totalCallbacksFailed; }
            set { _totalCallbacksFailed = value;  }
        }

        public Int64 TotalCallbacksServiced
        {
            get { return _totalCallbacksServiced; }
            set { _totalCallbacksServiced = value;  }
        }

        public Int64 TotalCallsIn
        {
            get { return _totalCallsIn; }
            set { _totalCallsIn = value; }
        }


        //derivatives

        public double AvTalkTime
        {
            get
            {
                // Double.MaxValue is the value Utilities.StringToDouble returns for empty or
                // unparseable text, and it yields 0 here. For example, 600 seconds over 4 serviced
                // calls gives 150. Zero serviced calls gives 0 instead of a division by zero.
                if (_totalTalkTime != Double.MaxValue && _servicedCalls != 0)
                    return _totalTalkTime / _servicedCalls;
                else
                    return 0;
            }
        }

        public double AvWaitTime
        {
            get
            {
                if (_totalWaitTime != Double.MaxValue)
                {

                    // The waiting of unanswered calls is averaged over both groups. For example, 3
                    // serviced, 2 unanswered and 500 seconds of wait give 100.
                    Int64 nCallsForAvgWaitTime = _servicedCalls + UnAnsweredCalls;

                    if (nCallsForAvgWaitTime == 0)
                        return 0;

                    return _totalWaitTime / nCallsForAvgWaitTime;
                }
                else
                    return 0;
            }
        }


        /// <summary>
        /// Total number of calls that are answered including the callbacks.
        /// </summary>
        public Int64 AnsweredCalls
        {
            get
            {
                // Serviced callbacks are added to directly serviced calls.
                return _servicedCalls + _totalCallbacksServiced;
            }
        }

        /// <summary>
        /// Total number of calls unanswered, including callbacks that have failed.
        /// </summary>        
        public Int64 UnAnsweredCalls
        {
            get
            {
                // Six counters are summed. Expired calls and requested callbacks are not part of
                // this total.
                return _droppedInPoll + _droppedInWait + _totalCallsReachedMaxTime +
                _totalUserRequestedEnd + _totalCallbacksFailed + _droppedByQMCalls;
            }
        }


        public Int32 AbandonRate
        {
            get
            {
                // This check returns 0 when both counts are zero, which would otherwise divide 0
                // by 0.
                if (_servicedCalls == 0 && UnAnsweredCalls == 0)
                    return 0;

                // The denominator uses _servicedCalls, not AnsweredCalls. The int cast truncates:
                // 2 unanswered and 1 serviced give 66.67, which becomes 66.
                return (int)((double)UnAnsweredCalls / (double)(UnAnsweredCalls + _servicedCalls) * 100);
            }
        }

        public Int64 CallersInQueue
        {
            get
            {
                // Sums waiting, polling and currently serviced call counts.
                return _callsInPoll + _callsInWait + _callsServicingNow;
            }
        }

        /// <summary>
        /// These times are in seconds. Double.MaxValue in the wait or talk total makes the matching
        /// average read as 0.
        /// </summary>
        private double _totalWaitTime;
        private double _totalTalkTime;
        private double _longestWaitTime;        
    }
}
