/*
 * Relays queue statistics from the QueueStatProcessor singleton to the local object-model cache
 * and to WCF client notifications. StartQStatProcessor subscribes the event handlers, initializes
 * the processor and seeds the cache with its known queues, so it has to run before any events are
 * forwarded. The handlers keep two caches keyed by DN hash codes: the last serializable snapshot
 * per queue and, per queue, per agent. GetSerializableQSnapshot and GetSerializableAgSnaphot
 * create these entries or update them in place, and member removal and queue deletion drop them.
 * SendInitialQSnaphots pushes the current snapshots to a newly logged-in user, and
 * _syncQueueEvents guards most cache changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;
using ExtensionMethodsRepo.MiscellaneousExtensions;
using LoggerNet;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.WCF;
using QStatProcessor;
using QStatProcessor.SafeCollections;
using AssistantClient.Web.Models.MessageContracts;

namespace AssistantClient.Web.Models.ObjectModelOperations
{
    public class QStatisticsHandler
    {
        private static QStatisticsHandler stQStatHandler;
        /// <summary>
        /// Lazily created on first access; later calls return the stored instance.
        /// </summary>
        public static QStatisticsHandler Root
        {
            get
            {
                if (stQStatHandler == null)
                    stQStatHandler = new QStatisticsHandler();

                return stQStatHandler;
            }
        }

        /// <summary>
        /// Lock shared by the queue event handlers, the cache seeding and the snapshot builders.
        /// </summary>
        private object _syncQueueEvents;
        /// <summary>
        /// Queue DN hash code mapped to the last serializable queue snapshot sent to clients.
        /// </summary>
        private ThreadSafeDictionary<int, SerializableQSnapshot> _qIDIdToQSnapshot;
        /// <summary>
        /// Queue DN hash code mapped to a dictionary from agent extension hash code to that agent's
        /// serializable snapshot in the queue.
        /// </summary>
        private ThreadSafeDictionary<int, ThreadSafeDictionary<int, SerializableAgSnapshot>> _qIDAgIDToAgSnashot;
   

        #region Constructors

        private QStatisticsHandler()
        {
            _syncQueueEvents = new object();
            _qIDIdToQSnapshot = new ThreadSafeDictionary<int, SerializableQSnapshot>();
            _qIDAgIDToAgSnashot = new ThreadSafeDictionary<int, ThreadSafeDictionary<int, SerializableAgSnapshot>>();
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Handlers are attached before Initialize, so events the processor raises from then on
        /// reach this class. Queues are then added to the cache under the lock so seeding does not
        /// interleave with the update and delete handlers. A failure is logged, and any
        /// subscriptions made before it stay attached.
        /// </summary>
        internal void StartQStatProcessor()
        {
            QStatProcessor.QueueStatProcessor procStatSystem;
            try
            {
                procStatSystem = QStatProcessor.QueueStatProcessor.Root;
                procStatSystem.QueueDeleted += new QStatProcessor.QueueStatProcessor.QueueDeletedHandler(statProc_QueueDeleted);
                procStatSystem.QueueUpdated += new QStatProcessor.QueueStatProcessor.Action<SOLLAVEX.Configuration.Queue, bool>(statProc_QueueUpdated);
                procStatSystem.QueueMembsUpdated += new QStatProcessor.QueueStatProcessor.QueueMembUpdatedEvHandler(statProc_QueueMembsUpdated);
                procStatSystem.QueueStatUpdated += new QStatProcessor.QueueStatProcessor.QueueStatEvHandler(statProc_QueueStatUpdated);
                procStatSystem.AgentSnapshotUpdated += new QStatProcessor.QueueStatProcessor.AgentStatEvHandler(statProc_AgentSnapshotUpdated);
                procStatSystem.Initialize(new AssistantClient.Web.Utilities.QStatLogger(), false);

                lock (_syncQueueEvents)
                {
                    foreach (var q in procStatSystem.QueueIDToQueue.Values)
                    {
                        Sollavex.Assistant.ObjectModel.Operations.ObjModelLocalCache.SingletonInstance.AddQueueToDict(q, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while initializing the statistic handler");
                LoggerNet.Log.Exception(ex);
            }
        }
        #endregion Methods

        #region QueueStat_Events

        /// <summary>
        /// A null queue means the queue is already gone, so there is no member to update. The cache
        /// is updated before the agent snapshot is sent or removed.
        /// </summary>
        private void statProc_QueueMembsUpdated(Queue queue, DN dn, bool added)
        {
            if (queue == null)
            {
                LoggerNet.Log.Trace(String.Format("Queue deleted. There is no member to update for agent: {0}", dn));
                return;                
            }

            LoggerNet.Log.Debug(String.Format("Queue: {0}; member: {1}; added/updated: {2}", queue, dn, added));
            try
            {
                Sollavex.Assistant.ObjectModel.Operations.ObjModelLocalCache.SingletonInstance.HandleQueueMembsUpdated(queue, dn, added);
                if (added)
                    AgentAddedToQueue(dn as Extension, queue);
                else
                    AgentRemFromQueue(dn, queue);
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while statProc_QueueMembsUpdated for Q: {0} of DN: {1}", queue, dn));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// The added flag selects Inserted or Updated for the cache; the call runs under the lock
        /// shared with queue deletion and seeding.
        /// </summary>
        private void statProc_QueueUpdated(Queue updatedQueue, bool isAdded)
        {
            LoggerNet.Log.Debug(String.Format("Queue: {0}; added/updated: {1}", updatedQueue, isAdded));

            try
            {
                lock (_syncQueueEvents)
                {
                    ObjModelLocalCache.SingletonInstance.HandleQueueUpdates(updatedQueue, isAdded ? Sollavex.Assistant.Utilities.OmEvType.Inserted : Sollavex.Assistant.Utilities.OmEvType.Updated);
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while processing a queue added/updated: {0}; event for Queue: {1}", isAdded, updatedQueue));
                LoggerNet.Log.Exception(ex);
            }

        }

        /// <summary>
        /// Removes the queue's cached snapshot and all its agent snapshots by the DN's hash code,
        /// then reports the deletion to the cache, all inside one lock.
        /// </summary>
        private void statProc_QueueDeleted(DN delQueue)
        {
            if (delQueue == null)
                return;

            LoggerNet.Log.Debug(String.Format("Queue Deleted: {0}", delQueue));

            int qHashID;
            try
            {
                lock (_syncQueueEvents)
                {
                    qHashID = delQueue.GetHashCode();
                    if (_qIDIdToQSnapshot.ContainsKey(qHashID))
                        _qIDIdToQSnapshot.Remove(qHashID);

                    if (_qIDAgIDToAgSnashot.ContainsKey(qHashID))
                        _qIDAgIDToAgSnashot.Remove(qHashID);

                    ObjModelLocalCache.SingletonInstance.HandleQueueUpdates(delQueue, Sollavex.Assistant.Utilities.OmEvType.Deleted);

                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while processing the queue deleted event for queue: {0}", delQueue));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// An update is sent only for an agent already in the per-agent cache, which is filled by
        /// AgentAddedToQueue or SendInitialQSnaphots; snapshots for agents not yet cached are
        /// dropped.
        /// </summary>
        private void statProc_AgentSnapshotUpdated(AgentSnashot agSnapshot)
        {
            try
            {
                Queue queue = agSnapshot.Queue;
                Extension agExt = agSnapshot.AgentExt;

                if (queue == null || agExt == null)
                {
                    LoggerNet.Log.Error("Invalid agent snapshot. Return from execution");
                    return;
                }

                LoggerNet.Log.Debug(String.Format("Agent snapshot changed for agent: {0} of queue: {1}", agExt, queue));


                if (_qIDAgIDToAgSnashot.ContainsKey(agSnapshot.QueueID) && _qIDAgIDToAgSnashot[agSnapshot.QueueID].ContainsKey(agSnapshot.AgentID))
                    WCFOperations.SingletonInstance.SendAgQSnapshotUpdate(GetSerializableAgSnaphot(agSnapshot), false);
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while processing an agent snapshot update for Agent: {0}: of Queue: {1}", agSnapshot.AgentExt, agSnapshot.Queue));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// A snapshot without a queue is the global one and is not forwarded; others are merged
        /// into the cache and sent.
        /// </summary>
        private void statProc_QueueStatUpdated(QSnapshot qSnapshot)
        {
            Queue queue = qSnapshot.Queue;
            if (queue == null)
            {
                LoggerNet.Log.Debug("Ignore global snapshot");
                return;
            }

            try
            {
                LoggerNet.Log.Debug(String.Format("Queue snapshot changed for queue: {0}", qSnapshot.Queue));
                WCFOperations.SingletonInstance.SendQSnapshotUpdate(GetSerializableQSnapshot(qSnapshot));
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while processing a queue snapshot update for Queue: {0}", qSnapshot.Queue));
                LoggerNet.Log.Exception(ex);
            }
        }
        #endregion QueueStat_Events

        #region Miscellaneous
        /// <summary>
        /// The first snapshot for a queue creates the serializable object through QSnapshotMessage;
        /// later ones copy changes into that same object, so every call for a queue returns one
        /// shared instance.
        /// </summary>
        private SerializableQSnapshot GetSerializableQSnapshot(QStatProcessor.QSnapshot qSnapshot)
        {
            int qHashID = qSnapshot.Queue.GetHashCode();
            lock (_syncQueueEvents)
            {
                if (!_qIDIdToQSnapshot.ContainsKey(qHashID))
                    _qIDIdToQSnapshot[qHashID] = new QSnapshotMessage(qSnapshot).QSnapshot;
                else
                    _qIDIdToQSnapshot[qHashID].CompareAndCopySnapshotUpdates(qSnapshot);
            }
            return _qIDIdToQSnapshot[qHashID];
        }

        /// <summary>
        /// Same scheme as the queue cache but two levels deep, with the inner dictionary created
        /// the first time a queue gets an agent.
        /// </summary>
        private SerializableAgSnapshot GetSerializableAgSnaphot(AgentSnashot agSnapshot)
        {
            int qHashID = agSnapshot.Queue.GetHashCode();
            int agHashID = agSnapshot.AgentExt.GetHashCode();
            lock (_syncQueueEvents)
            {
                if (!_qIDAgIDToAgSnashot.ContainsKey(qHashID))
                    _qIDAgIDToAgSnashot[qHashID] = new ThreadSafeDictionary<int, SerializableAgSnapshot>();

                if (!_qIDAgIDToAgSnashot[qHashID].ContainsKey(agHashID))
                    _qIDAgIDToAgSnashot[qHashID][agHashID] = new AgSnapshotMessage(agSnapshot).AgSnapshot;
                else
                    _qIDAgIDToAgSnashot[qHashID][agHashID].CompareAndCopySnapshotUpdates(agSnapshot);
            }
            return _qIDAgIDToAgSnashot[qHashID][agHashID];
        }

        /// <summary>
        /// Uses the processor's last known snapshot for this agent and queue; nothing is sent when
        /// none exists yet.
        /// </summary>
        private void AgentAddedToQueue(Extension ext, Queue queue)
        {
            int qHashID = queue.GetHashCode();
            int agHashID = ext.GetHashCode();

            AgentSnashot agSnapshot = QueueStatProcessor.Root.GetLastAgSnapshot(ext, queue);
            if (agSnapshot != null)
                WCFOperations.SingletonInstance.SendAgQSnapshotUpdate(GetSerializableAgSnaphot(agSnapshot), true);
        }

        /// <summary>
        /// A cached snapshot is sent with the deletion, then disposed and removed from the inner
        /// dictionary, which remains even when empty. Without a cached entry, a temporary snapshot
        /// built from the two hash codes carries the deletion and is disposed right after.
        /// </summary>
        private void AgentRemFromQueue(DN dn, Queue queue)
        {
            int qHashID = queue.GetHashCode();
            int agID = dn.GetHashCode();

            SerializableAgSnapshot agSnapshot = null;
            if (_qIDAgIDToAgSnashot.ContainsKey(qHashID) && _qIDAgIDToAgSnashot[qHashID].ContainsKey(agID))
            {
                agSnapshot = _qIDAgIDToAgSnashot[qHashID][agID];
                WCFOperations.SingletonInstance.SendQueueMemberDeleted(agSnapshot, dn.Number, queue.Number);
                _qIDAgIDToAgSnashot[qHashID][agID].Dispose();
                _qIDAgIDToAgSnashot[qHashID].Remove(agID);
            }
            else
            {
                agSnapshot = new AgSnapshotMessage(new AgentSnashot(qHashID, agID)).AgSnapshot;
                WCFOperations.SingletonInstance.SendQueueMemberDeleted(agSnapshot, dn.Number, queue.Number);
                agSnapshot.Dispose();
            }
        }

        /// <summary>
        /// Runs only under the CallCenter license and only for the first tenant's queues. Because
        /// the snapshots pass through GetSerializableQSnapshot and GetSerializableAgSnaphot, this
        /// also fills the caches, which lets later agent snapshot events pass the check in
        /// statProc_AgentSnapshotUpdated.
        /// </summary>
        internal void SendInitialQSnaphots(Sollavex.Assistant.Utilities.LoggedInUser loggedInUsr)
        {
            try
            {
                if (AssistantClient.Web.Utilities.LHandler.Root.License != AssistantClient.Web.Utilities.MyPhoneLicense.CallCenter)
                    return;

                LoggerNet.Log.Info(String.Format("Send initial snapshot for client {0}", loggedInUsr.UserName));
                Tenant[] tenants = PhoneSystem.Root.GetTenants();
                if (tenants.Length > 0)
                {
                    Queue[] queues = tenants[0].GetQueues();
                    QueueStatProcessor procStatSystem = QueueStatProcessor.Root;
                    foreach (Queue queue in queues)
                    {
                        QSnapshot qSnapshot = procStatSystem.GetLastQueueSnapshot(queue.GetHashCode());
                        if (qSnapshot != null)
                        {
                            WCFOperations.SingletonInstance.SendQSnapshotToUser(GetSerializableQSnapshot(qSnapshot), loggedInUsr, queue.Number);
                            LoggerNet.Log.Debug(String.Format("Send initial queue snapshot Queue:{0}; for client {1}", queue.Number, loggedInUsr.UserName));
                        }

                        foreach (DN member in queue.Members)
                        {
                            // Only Extension members have agent snapshots; other DN members are
                            // skipped.
                            if (member is Extension)
                            {
                                Extension agExt = member as Extension;
                                AgentSnashot agSnapshot = procStatSystem.GetLastAgSnapshot(agExt, queue);
                                if (agSnapshot != null)
                                {
                                    WCFOperations.SingletonInstance.SendAgQSnapshotToUsr(GetSerializableAgSnaphot(agSnapshot), loggedInUsr, queue.Number, member.Number);
                                    LoggerNet.Log.Debug(String.Format("Send initial agent snapshot Queue:{0}; Agent:{1} for client {2}", queue.Number, member.Number, loggedInUsr.UserName));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while sending the initial queue snapshots: \r\n                                        Error: {0} Stack: \\r\\n{1}", ex.Message, ex.StackTrace));
                LoggerNet.Log.Exception(ex);
            }
        }
        #endregion Miscellaneous

    }
}
