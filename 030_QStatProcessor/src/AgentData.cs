/*
 * Tracks, for one extension, which queues it belongs to and which of them it is logged in to. It
 * keeps that login list in step with a comma-separated property of queue numbers stored on the
 * extension. Queue events call the membership, log-in and log-out methods. Each one edits the
 * cached ID set and number string under one lock and writes the string back to the property when
 * it changed. A periodic check reads the property and the extension's global queue status back,
 * and on any difference updates the shared per-queue agent snapshots and pushes them up. A null
 * cached string means no list is kept and the agent counts as logged in to every queue it belongs
 * to; an empty string means logged out of all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;

using QStatProcessor.SafeCollections;

namespace QStatProcessor
{
    public class AgentData
    {
        /// <summary>
        /// Name of the extension property holding the comma-separated numbers of the queues the
        /// agent is logged in to; it is read at construction and by ChekUpAgData, and written by
        /// UpLoggedInQueues and ChangeQueueNumber.
        /// </summary>
        public const String LoggedInQueuesPropName = "LOGGED_IN_QUEUES";

        public const String LoggedInQueuesPropDescr = "The list with all the queues where the agent is logged in";

        /// <summary>
        /// Key of this agent in the snapshot dictionaries of QueueStatProcessor.Root, taken from
        /// the extension's hash code at construction.
        /// </summary>
        int _id;

        Extension _sysExt;

        /// <summary>
        /// Last seen global queue status. Out makes the membership, log-in and log-out handlers
        /// stop early, and ChekUpAgData refreshes it whenever the extension reports a different
        /// status.
        /// </summary>
        QueueStatusType _qStatus;

        /// <summary>
        /// Serializes every state change. The sets lock only per call, so check-then-add sequences
        /// and keeping the string and the ID set paired rely on this lock.
        /// </summary>
        object _lockObj;

        /// <summary>
        /// Cached property value: null means no list, so the agent counts as logged in to all
        /// parent queues; empty means logged out of all; otherwise it holds comma-separated queue
        /// numbers.
        /// </summary>
        String _loggedInQStr;

        /// <summary>
        /// Hash-code IDs of the queues resolved from the cached string. A number that resolves to
        /// no DN stays in the string but has no ID here.
        /// </summary>
        ThreadSafeHashSet<int> _loggedInQueueIDs;

        /// <summary>
        /// IDs of the queues the agent is a member of. It is empty after construction, filled by
        /// AgAddedAsMemInQ and drained by RemAgFromQMem.
        /// </summary>
        ThreadSafeHashSet<int> _parentQueues;

        internal int ID
        {
            get
            {
                return _id;
            }
        }

        public AgentData(Extension agent)
        {
            Agent = agent;
            _qStatus = agent.QueueStatus;
            // Same value GetHashCode returns as long as Agent is not replaced.
            _id = agent.GetHashCode();
            _parentQueues = new ThreadSafeHashSet<int>();
            _loggedInQueueIDs = new ThreadSafeHashSet<int>();
            _lockObj = new Object();
            _loggedInQStr = null;
            // Out status wins over any stored list: the cached string becomes empty and a leftover
            // property is deleted. With a stored list, the string and ID set are filled from it;
            // with no property, the string stays null. If reading fails, the error is only logged
            // and the fields keep whatever was set so far.
            try
            {
                DNProperty loggInQProp = agent.GetPropertyByName(LoggedInQueuesPropName);
                if (_qStatus == QueueStatusType.Out)
                {
                    _loggedInQStr = String.Empty;
                    if (loggInQProp != null)
                    {
                        loggInQProp.Delete();
                    }
                }
                else if (loggInQProp != null)
                {
                    BuildLoggedInQs(loggInQProp.Value.Trim(), _loggedInQueueIDs);
                }
                else
                {
                    _loggedInQStr = null;
                }
            }
            catch (Exception ex)
            {
                Utilities.PrintLogMess(String.Format("An error occurred while reading the logged in queues for extension: {0}", agent), QStatLogLevel.Error);
                Utilities.PrintException(ex);
            }
        }

        public Extension Agent
        {
            get
            {
                return _sysExt;
            }
            set
            {
                _sysExt = value;
            }
        }

        public ThreadSafeHashSet<Int32> ParentQueuesSet
        {
            get
            {
                return _parentQueues;
            }
        }

        String LoggedInQStr
        {
            get
            {
                return _loggedInQStr;
            }
            set
            {
                _loggedInQStr = value;
            }
        }

        public QueueStatusType QStatus
        {
            get
            {
                return _qStatus;
            }
        }

        internal ThreadSafeHashSet<int> LoggedInQueueIds
        {
            get
            {
                return _loggedInQueueIDs;
            }
        }

        /// <summary>
        /// Delegates to the extension, so it equals ID unless Agent was replaced after
        /// construction.
        /// </summary>
        public override int GetHashCode()
        {
            if (Agent != null)
            {
                return Agent.GetHashCode();
            }

            return base.GetHashCode();
        }

        /// <summary>
        /// Adds the agent as member in a queue.
        /// </summary>
        internal void AgAddedAsMemInQ(int qID, String qNo)
        {
            // Membership is recorded even when the agent is Out or keeps no list. Only when a list
            // is kept is the new queue also treated as logged in. With a null string nothing is
            // written, since the agent already counts as in every parent queue.
            lock (_lockObj)
            {
                try
                {
                    if (!_parentQueues.Contains(qID))
                    {
                        _parentQueues.Add(qID);
                    }

                    Utilities.PrintLogMess(String.Format("Add agent: {0} to queue:{1}", _sysExt, qNo), QStatLogLevel.Info);
                    if (_qStatus == QueueStatusType.Out)
                    {
                        return;
                    }
                    if (_loggedInQStr != null)
                    {
                        if (!_loggedInQueueIDs.Contains(qID))
                        {
                            _loggedInQueueIDs.Add(qID);
                            // Trim removes the leading comma when the list was empty: "" plus 200
                            // gives ",200", then "200".
                            LoggedInQStr = String.Format("{0},{1}", _loggedInQStr, qNo).Trim(',');
                        }
                        // Runs even when the queue was already listed, rewriting the property with
                        // the same value.
                        UpLoggedInQueues();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while agent agent: {0} to members of queue:{1}", _sysExt, qNo), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        /// <summary>
        /// Removes the agent from the memebers queue.
        /// </summary>
        internal void RemAgFromQMem(int qID, DN queue)
        {
            // Membership is dropped first, so it happens even when the agent is Out. The property
            // is written only if the queue's number was actually in the list, while the ID set is
            // cleaned either way.
            lock (_lockObj)
            {
                try
                {
                    if (_parentQueues.Contains(qID))
                    {
                        _parentQueues.Remove(qID);
                    }
                    if (_qStatus == QueueStatusType.Out)
                    {
                        return;
                    }
                    Boolean uploadProp = false;
                    Utilities.PrintLogMess(String.Format("remove agent: {0} from queue members:{1}", _sysExt, queue), QStatLogLevel.Info);
                    // A null queue skips the string edit, leaving its number in place while its ID
                    // is still removed below.
                    if (_loggedInQStr != null && queue != null && HasQNo(_loggedInQStr, queue.Number))
                    {
                        // Only the exact list entry is removed, and the trim cleans up the
                        // edges. For example, "100,200,300" without 200 gives "100,300", and
                        // "100,200" without 200 gives "100".
                        LoggedInQStr = RemoveQNo(_loggedInQStr, queue.Number);
                        uploadProp = true;
                    }
                    if (_loggedInQueueIDs.Contains(qID))
                    {
                        _loggedInQueueIDs.Remove(qID);
                    }
                    if (uploadProp)
                    {
                        UpLoggedInQueues();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while removing agent: {0} from queue:{1}", _sysExt, queue), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        /// <summary>
        /// Logs out agent from queue.
        /// </summary>
        internal void LogOutAgentFromQ(int qID, String qNo, ThreadSafeDictionary<int, Queue> qIDToQueue)
        {
            lock (_lockObj)
            {
                try
                {
                    if (_qStatus == QueueStatusType.Out)
                    {
                        Utilities.PrintLogMess(String.Format("Agent: {0} Logged out from all queues. Ignore LogOutAgentFromQ operation", _sysExt), QStatLogLevel.Info);
                        return;
                    }
                    Utilities.PrintLogMess(String.Format("Log out agent: {0} from queue: {1}", _sysExt, qNo), QStatLogLevel.Info);
                    Boolean uploadProp = true;
                    // With no list kept, the agent was in every parent queue, so an explicit list
                    // is built from all parents except qID. For example, parents 100 and 200 with
                    // a log-out from 100 give "200". Parents missing from qIDToQueue get an ID but
                    // no number.
                    if (_loggedInQStr == null)
                    {
                        _loggedInQueueIDs.Clear();
                        List<String> loggedInQueues = new List<String>();
                        foreach (int qID2 in _parentQueues)
                        {
                            if (qID != qID2)
                            {
                                _loggedInQueueIDs.Add(qID2);
                                if (qIDToQueue.ContainsKey(qID2))
                                {
                                    loggedInQueues.Add(qIDToQueue[qID2].Number);
                                }
                            }

                        }
                        // From here the list is explicit, so later events take the else branch.
                        _loggedInQStr = String.Join(",", loggedInQueues);
                    }
                    else
                    {
                        if (_loggedInQueueIDs.Contains(qID))
                        {
                            _loggedInQueueIDs.Remove(qID);
                        }
                        // If the number was not listed, the agent was already out of that queue
                        // and the property is left as it is.
                        if (HasQNo(_loggedInQStr, qNo))
                        {
                            LoggedInQStr = RemoveQNo(_loggedInQStr, qNo);
                        }
                        else
                        {
                            uploadProp = false;
                        }
                    }

                    if (uploadProp)
                    {
                        UpLoggedInQueues();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while logging out agent: {0} from queue:{1}", _sysExt, qNo), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        /// <summary>
        /// Logs in agent to queue.
        /// </summary>
        internal void LogInAgToQueue(int qID, String qNo, ThreadSafeDictionary<int, Queue> qIDToQueue)
        {
            lock (_lockObj)
            {
                // Unlike the other handlers, the Out check runs before the try, though still under
                // the lock.
                if (_qStatus == QueueStatusType.Out)
                {
                    Utilities.PrintLogMess(String.Format("Agent: {0} Logged out from all queues. Ignore LogInAgToQueue operation", _sysExt), QStatLogLevel.Info);
                    return;
                }
                try
                {
                    Utilities.PrintLogMess(String.Format("Log in agent: {0} to queue: {1}", _sysExt, qNo), QStatLogLevel.Info);
                    Boolean uploadProp = true;
                    // With no list kept, the list is made explicit from all parent queues,
                    // matching what a null string meant. qID itself is included only if it is
                    // already a parent.
                    if (_loggedInQStr == null)
                    {
                        _loggedInQueueIDs.Clear();
                        List<String> loggedInQueues = new List<String>();
                        foreach (int qID2 in _parentQueues)
                        {
                            _loggedInQueueIDs.Add(qID2);
                            if (qIDToQueue.ContainsKey(qID2))
                            {
                                loggedInQueues.Add(qIDToQueue[qID2].Number);
                            }

                        }
                        _loggedInQStr = String.Join(",", loggedInQueues);
                    }
                    else
                    {
                        if (!_loggedInQueueIDs.Contains(qID))
                        {
                            _loggedInQueueIDs.Add(qID);
                        }
                        // Already listed means nothing changed, so the property write is skipped.
                        if (HasQNo(_loggedInQStr, qNo))
                        {
                            uploadProp = false;
                        }
                        else
                        {
                            LoggedInQStr = String.Format("{0},{1}", _loggedInQStr, qNo).Trim(',');
                        }
                    }
                    if (uploadProp)
                    {
                        UpLoggedInQueues();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while logging in agent: {0} to queue:{1}", _sysExt, qNo), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        /// <summary>
        /// Reconciles the cached state with the stored property and the extension's global status,
        /// and is meant to run repeatedly. A changed property is diffed in UpdateLoggedQueues. A
        /// property that disappeared while the cache listed queues means logged out everywhere. The
        /// global-status check runs last and receives the property read at the start.
        /// </summary>
        internal void ChekUpAgData()
        {
            lock (_lockObj)
            {
                try
                {
                    DNProperty prop = _sysExt.GetPropertyByName(LoggedInQueuesPropName);
                    if (prop != null)
                    {
                        // Any difference, including a null cache against a present property,
                        // triggers a full rebuild and snapshot diff.
                        if (prop.Value != _loggedInQStr)
                        {
                            UpdateLoggedQueues(prop.Value.Trim());
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(_loggedInQStr))
                    {
                        // The property vanished while queues were listed, so each parent queue in
                        // the logged-in set gets its snapshot turned off and pushed, and the cache
                        // becomes empty. A null or blank cache skips this branch.
                        Utilities.PrintLogMess(String.Format("Agent:{0} logged out from all queues", _sysExt), QStatLogLevel.Info);
                        ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>> QIdToAgIDToAgSnapshot = QueueStatProcessor.Root.QIdToAgIDToAgSnapshot;
                        foreach (int qID in _parentQueues)
                        {
                            if (_loggedInQueueIDs.Contains(qID))
                            {
                                try
                                {
                                    // Only snapshots still marked logged in are changed, so no
                                    // repeated update is sent. Failures are logged per queue and
                                    // the loop goes on.
                                    if (QIdToAgIDToAgSnapshot.ContainsKey(qID) && QIdToAgIDToAgSnapshot[qID].ContainsKey(_id) && QIdToAgIDToAgSnapshot[qID][_id].IsLoggedIn)
                                    {
                                        QIdToAgIDToAgSnapshot[qID][_id].IsLoggedIn = false;
                                        QueueStatProcessor.Root.SendAgSnapshotUp(QIdToAgIDToAgSnapshot[qID][_id]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utilities.PrintLogMess(String.Format("An error occurred while sending agent snapshot update for agent: {0} of queue: {1}", _sysExt, qID), QStatLogLevel.Error);
                                    Utilities.PrintException(ex);
                                }
                            }
                        }
                        _loggedInQueueIDs.Clear();
                        _loggedInQStr = String.Empty;
                    }
                    // A changed global status is handled after the list sync and can override it;
                    // for example, Out empties the list again.
                    if (_qStatus != _sysExt.QueueStatus)
                    {
                        CheckUpGlobalQStatus(prop);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while checking fi the logged in agents changed for agent: {0}", _sysExt), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }


        /// <summary>
        /// Changes logged in queue number.
        /// </summary>
        internal void ChangeQueueNumber(String oldQNo, String newQNo)
        {
            lock (_lockObj)
            {
                try
                {
                    // Renames a queue number in both the cache and the stored property, for
                    // example "100,200" with 200 renamed to 250 becomes "100,250". The ID set is
                    // not touched, and with a null cache nothing changes. The property is written
                    // only if it exists.
                    if (_loggedInQStr != null)
                    {
                        LoggedInQStr = ReplaceQNo(_loggedInQStr, oldQNo, newQNo).Trim(',');
                        DNProperty utime = _sysExt.GetPropertyByName(AgentData.LoggedInQueuesPropName);
                        if (utime != null)
                        {
                            Utilities.CreateOrUpdateProp(_sysExt, LoggedInQueuesPropName, LoggedInQueuesPropDescr, ReplaceQNo(utime.Value, oldQNo, newQNo));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while changing logged in queue number from: {0} to:{1} of agent: {2}", oldQNo, newQNo, _sysExt), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        internal Boolean IsAgentLoggedInQ(int qID)
        {
            lock (_lockObj)
            {
                // Queues the agent is not a member of answer true. For a member queue the answer
                // is true if its ID is in the logged-in set or no list is kept.
                if (ParentQueuesSet.Contains(qID))
                {
                    if (_loggedInQueueIDs.Contains(qID) || _loggedInQStr == null)
                    {
                        return true;
                    }
                    else
                    {
                        //in such cases we need to create the snapshot as these gents
                        //are our member but we don't want to see them as the logged in from queue
                        //usually this happend when the queue status = login
                        return false;
                    }
                }
                return true;
            }
        }

        private void UpdateLoggedQueues(String loggedInQStr)
        {
            // Called under the lock from ChekUpAgData. The new list is parsed into a fresh set,
            // which also replaces the cached string. A logged-in snapshot is pushed for each queue
            // that appears and a logged-out one for each that disappears, then the new IDs are
            // copied in. For example, old {A,B} and new {B,C} send C on and A off, and leave B
            // alone.
            ThreadSafeHashSet<int> curentLoggedInAgQueIds = new ThreadSafeHashSet<int>();
            BuildLoggedInQs(loggedInQStr, curentLoggedInAgQueIds);

            foreach (int qId in curentLoggedInAgQueIds)
            {
                
                if (!_loggedInQueueIDs.Contains(qId))
                {
                    try
                    {
                        ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>> QIdToAgIDToAgSnapshot =
                            QueueStatProcessor.Root.QIdToAgIDToAgSnapshot;
                        // Sends only when the snapshot's flag actually flips.
                        if (QIdToAgIDToAgSnapshot.ContainsKey(qId) && QIdToAgIDToAgSnapshot[qId].ContainsKey(_id) && !QIdToAgIDToAgSnapshot[qId][_id].IsLoggedIn)
                        {
                            QIdToAgIDToAgSnapshot[qId][_id].IsLoggedIn = true;
                            QueueStatProcessor.Root.SendAgSnapshotUp(QIdToAgIDToAgSnapshot[qId][_id]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.PrintLogMess(String.Format("An error occurred while sending agent snapshot update for agent: {0} ", _sysExt), QStatLogLevel.Error);
                        Utilities.PrintException(ex);
                    }
                }
            }
            foreach (int qId in _loggedInQueueIDs)
            {
                if (!curentLoggedInAgQueIds.Contains(qId))
                {
                    try
                    {
                        ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>> QIdToAgIDToAgSnapshot = QueueStatProcessor.Root.QIdToAgIDToAgSnapshot;
                        if (QIdToAgIDToAgSnapshot.ContainsKey(qId) && QIdToAgIDToAgSnapshot[qId].ContainsKey(_id) && QIdToAgIDToAgSnapshot[qId][_id].IsLoggedIn)
                        {
                            QIdToAgIDToAgSnapshot[qId][_id].IsLoggedIn = false;
                            QueueStatProcessor.Root.SendAgSnapshotUp(QIdToAgIDToAgSnapshot[qId][_id]);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.PrintLogMess(String.Format("An error occurred while sending agent snapshot update for agent: {0} ", _sysExt), QStatLogLevel.Error);
                        Utilities.PrintException(ex);
                    }
                }
            }
            // The existing set object is refilled rather than replaced, so references obtained
            // through LoggedInQueueIds still see the current IDs.
            _loggedInQueueIDs.Clear();
            foreach (int qId in curentLoggedInAgQueIds)
            {
                _loggedInQueueIDs.Add(qId);
            }
        }

        private void CheckUpGlobalQStatus(DNProperty prop)
        {
            // Adopts the extension's global status. Out turns off every parent queue's snapshot,
            // empties the list and deletes the property. In sets the cache to null, meaning logged
            // in to all member queues, and turns their snapshots on. Any other status only updates
            // _qStatus.
            _qStatus = _sysExt.QueueStatus;
            if( _qStatus == QueueStatusType.Out)
            {
                Utilities.PrintLogMess(String.Format("Log out agent from all queues: {0} ", _sysExt), QStatLogLevel.Info);
                CheckAgQueueStatusForAllQueues(QueueStatProcessor.Root.QIdToAgIDToAgSnapshot, false);
                _loggedInQueueIDs.Clear();
                _loggedInQStr = String.Empty;
                if (prop != null)
                {
                    try
                    {
                        _loggedInQueueIDs.Clear();
                        _loggedInQStr = String.Empty;
                        prop.Delete();
                    }
                    catch
                    {
                        // If deleting the passed property fails, it is read again by name and
                        // deleted; an exception here reaches the catch in ChekUpAgData.
                        prop = _sysExt.GetPropertyByName(AgentData.LoggedInQueuesPropName);
                        prop.Delete();
                    }
                }

            }
            else if (_qStatus == QueueStatusType.In)
            {
                _loggedInQStr = null;
                Utilities.PrintLogMess(String.Format("Log in agent from all queues: {0} ", _sysExt), QStatLogLevel.Info);
                CheckAgQueueStatusForAllQueues(QueueStatProcessor.Root.QIdToAgIDToAgSnapshot, true);
            }
        }

        private void CheckAgQueueStatusForAllQueues(ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>> qIDToAgenAsnapshotDict, Boolean login)
        {
            // Each queue has its own try, so one failing snapshot does not stop the rest; a
            // snapshot already in the wanted state is not sent again.
            foreach (int qID in _parentQueues)
            {
                try
                {
                    if (qIDToAgenAsnapshotDict.ContainsKey(qID) && qIDToAgenAsnapshotDict[qID].ContainsKey(_id) && qIDToAgenAsnapshotDict[qID][_id].IsLoggedIn != login)
                    {
                        qIDToAgenAsnapshotDict[qID][_id].IsLoggedIn = login;
                        QueueStatProcessor.Root.SendAgSnapshotUp(qIDToAgenAsnapshotDict[qID][_id]);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.PrintLogMess(String.Format("An error occurred while sending agent snapshot update for agent: {0} of queue: {1}", _sysExt, qID), QStatLogLevel.Error);
                    Utilities.PrintException(ex);
                }
            }
        }

        private void UpLoggedInQueues()
        {
            try
            {
                // Writes the cached string, even an empty one, to the property; every caller holds
                // the lock. Failures are logged and not rethrown, so the cache can differ from the
                // property until ChekUpAgData rebuilds from the property.
                Utilities.PrintLogMess(String.Format("Update logged in queues for agent: {0} To:{1}", _sysExt, _loggedInQStr), QStatLogLevel.Info);
                Utilities.CreateOrUpdateProp(_sysExt, LoggedInQueuesPropName, LoggedInQueuesPropDescr, _loggedInQStr);
            }
            catch (Exception ex)
            {
                Utilities.PrintLogMess(String.Format("An error occurred while updating logged in queues for agent: {0} Logged in queues:{1}", _sysExt, _loggedInQStr), QStatLogLevel.Error);
                Utilities.PrintException(ex);
            }
        }

        private static Boolean HasQNo(String list, String qNo)
        {
            // Matches whole trimmed entries only, so "100, 1200" contains "1200" but not "200".
            return list.Split(',').Any(n => n.Trim() == qNo);
        }

        private static String RemoveQNo(String list, String qNo)
        {
            // Removes every entry equal to qNo, duplicates included; remaining entries keep their
            // spacing.
            return String.Join(",", list.Split(',').Where(n => n.Trim() != qNo)).Trim(',');
        }

        private static String ReplaceQNo(String list, String oldQNo, String newQNo)
        {
            // Swaps matching entries for newQNo and leaves all others as they are, spacing
            // included; the result is not trimmed here.
            return String.Join(",", list.Split(',').Select(n => n.Trim() == oldQNo ? newQNo : n));
        }

        private void BuildLoggedInQs(String loggedInAgStr, ThreadSafeHashSet<int> loggedInQueues)
        {
            // Sets the cached string as a side effect, then resolves each number to a DN and adds
            // its hash code as the queue ID. Empty entries are dropped, so "100,,200" gives two
            // lookups, and numbers with no DN are skipped.
            LoggedInQStr = loggedInAgStr;
            String[] qdNums = loggedInAgStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String qn in qdNums)
            {
                DN agent = PhoneSystem.Root.GetDNByNumber(qn.Trim());
                if (agent != null)
                {

                    int qID = agent.GetHashCode();
                    if (!loggedInQueues.Contains(qID))
                    {
                        loggedInQueues.Add(agent.GetHashCode());
                    }
                }
            }
        }       
    }
}
