/*
 * Holds the call counters and login state for one agent in one queue, keyed by the queue and agent
 * IDs used in the snapshot dictionaries of QueueStatProcessor.Root. The initial logged-in flag
 * comes from AgentData.IsAgentLoggedInQ, and the extension and queue objects are looked up by ID
 * on every read.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX;
using SOLLAVEX.Configuration;

namespace QStatProcessor
{
    public class AgentSnashot
    {

        long _servicedCalls = 0;

        double _totalTalkTime = 0;

        long _droppedCalls = 0;

        /// <summary>
        /// Starts as logged in, and stays so if the agent is unknown or the lookup throws.
        /// </summary>
        bool _isLoggedIn = true;

        /// <summary>
        /// Both times stay at DateTime.MinValue until an internal caller sets them.
        /// </summary>
        DateTime _lastLogInUtc = DateTime.MinValue;

        DateTime _lastLogOutUtc = DateTime.MinValue;

        int _agId = 0;

        int _qID = 0;


        public AgentSnashot(int qID, int agID)
        {
            _agId = agID;
            _qID = qID;
            this.PollingCallID = this.QueueCallID = null;
            try
            {
                // An agent not found in the processor keeps the default of logged in.
                AgentData ag = QueueStatProcessor.Root.GetAgentData(agID);
                if (ag != null)
                {
                    _isLoggedIn = ag.IsAgentLoggedInQ(qID);
                }
                else
                {
                    _isLoggedIn = true;
                }
            }
            catch (Exception ex)
            {
                Utilities.PrintLogMess(String.Format(@"An error occurred while checking if agent: {0} 
                        is logged in queue:{1}", agID, qID), QStatLogLevel.Error);
                Utilities.PrintException(ex);
            }
        }

        public long ServicedCalls
        {
            get
            {
                return _servicedCalls;
            }
            internal set
            {
                _servicedCalls = value;
            }
        }

        public double TotalTalkTime
        {
            get
            {
                return _totalTalkTime;
            }
            internal set
            {
                _totalTalkTime = value;
            }
        }

        public long DroppedCalls
        {
            get
            {
                return _droppedCalls;
            }
            internal set
            {
                _droppedCalls = value;
            }
        }


        public DateTime LastLogInUtc
        {
            get
            {
                return _lastLogInUtc;
            }
            internal set
            {
                _lastLogInUtc = value;
            }
        }



        public DateTime LastLogOutUtc
        {
            get
            {
                return _lastLogOutUtc;
            }
            internal set
            {
                _lastLogOutUtc = value;
            }
        }


        public bool IsLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            internal set
            {
                _isLoggedIn = value;
            }
        }

        public string QueueCallID
        {
            get;
            internal set;
        }

        public string PollingCallID
        {
            get;
            internal set;
        }

        public Extension AgentExt
        {
            get
            {
                // Looked up on each read rather than stored; ToString falls back to the raw ID
                // when this returns null.
                return QueueStatProcessor.Root.GetAgent(_agId);
            }
        }

        public Queue Queue
        {
            get
            {
                return QueueStatProcessor.Root.GetQueue(_qID);
            }
        }

        public int AgentID
        {
            get
            {
                return _agId;
            }
        }

        public int QueueID
        {
            get
            {
                return _qID;
            }
        }

        public override string ToString()
        {
            return String.Format("Agent Snapshot[{0}, {1}]; Answered Calls: {2}, Total Talk Time: {3}, Dropped Calls: {4}",
                "", (AgentExt != null) ? AgentExt.Number : _agId.ToString(), _servicedCalls, _totalTalkTime, _droppedCalls);
        }

        public override int GetHashCode()
        {
            // Only the agent ID is hashed, so snapshots of one agent in different queues share a
            // hash code.
            return _agId;
        }
    }
}
