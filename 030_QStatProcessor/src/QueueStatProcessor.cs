/*
 * Tracks queue and agent statistics from a phone system object model and republishes them as
 * events, with cumulative counters shifted by baselines read from a database for a configurable
 * start time. Initialize loads the first tenant's queues, members and baselines, subscribes to
 * object model notifications and starts a background thread. Callbacks only enqueue events under
 * one lock. The thread dequeues them, skips all but the last pending event per object, and
 * dispatches the rest to handlers that update shared dictionaries under a second lock. Queues and
 * agents are keyed by object hash codes, with numbers mapped to them. Getters return live cached
 * snapshots or build them on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Data.Common;
using System.Threading;

using SOLLAVEX.Configuration;
using QStatProcessor.SafeCollections;


namespace QStatProcessor
{
    /// <summary>
    /// There is a single instance, obtained through Root. All tracked state lives in the instance
    /// dictionaries below, except the initialization flag and the global snapshot, which are
    /// static.
    /// </summary>
    public class QueueStatProcessor
    {
        //The QueueStatProcessor instance
        private static QueueStatProcessor s_QStatProcessor = null;
        /// <summary>
        /// The flag is static, so it applies to the whole process. Initialize sets it and Stop only
        /// reads it.
        /// </summary>
        static bool st_initialized = false;

        /// <summary>
        /// How long, in milliseconds, an enqueue or a dequeue waits for _syncObjModelEv with
        /// Monitor.TryEnter before it takes its fallback path.
        /// </summary>
        private const int OmEvSyncTimeOut = 4000; //miliseconds
        /// <summary>
        /// Pause of the background loop after it has emptied the event queue, so while idle it
        /// polls the queue about once per this interval.
        /// </summary>
        private const int OmEvsDelay = 1000; //miliseconds

        private QueueDeletedHandler queueDeletedEvHandler;
        /// <summary>
        /// Name of the configuration parameter that sets the point from which counters are
        /// reported. Its value must parse as described at SetSnapshotTime.
        /// </summary>
        static string StatStartTimePrmName = "QCS_START_TIME";
        /// <summary>
        /// Timeout for HandleStatStartTimePrmUp's attempt to take _stopEvents. Being a ushort, it
        /// cannot exceed 65535 ms.
        /// </summary>
        internal static ushort sTimeOutForUpdate = 5000; //miliseconds
        /// <summary>
        /// Inside this class, Action&lt;T1, T2&gt; resolves to this nested delegate rather than
        /// System.Action, so QueueUpdated handlers must be of this type.
        /// </summary>
        public delegate void Action<T1, T2>(T1 obj1, T2 obj2);
        //Delegates
        public delegate void QueueDeletedHandler(DN delQueue);
        public delegate void QueueStatEvHandler(QSnapshot qSnapshot);
        public delegate void AgentStatEvHandler(AgentSnashot agSnapshot);
        public delegate void QueueStatChangedEvHandler(AgentData agData);
        /// <summary>
        /// Raised with added true when an agent joins a queue, and with false when it leaves the
        /// queue or is deleted.
        /// </summary>
        public delegate void QueueMembUpdatedEvHandler(Queue queue, DN dn, bool added);

        /// <summary>
        /// Backing field for QueueUpdated. It is raised with true for a newly tracked queue and
        /// with false when a known queue object is replaced by an update.
        /// </summary>
        private Action<Queue, bool> queueUpDelegate;

        //Events
        public event QueueDeletedHandler QueueDeleted
        {
            // Lock-free subscription: the current list is combined with the new handler and
            // swapped in with CompareExchange only if the field still holds the list that was
            // read. If another thread changed it meanwhile, the loop retries with the value
            // CompareExchange returned, so no concurrent subscription is lost.
            add
            {
                QueueDeletedHandler handler = queueDeletedEvHandler;
                QueueDeletedHandler prior;
                do
                {
                    prior = handler;
                    QueueDeletedHandler combined =
                        (QueueDeletedHandler)Delegate.Combine(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<QueueDeletedHandler>(
                        ref queueDeletedEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
            // Same compare-and-swap loop as add, using Delegate.Remove. Removing a handler that is
            // not subscribed leaves the list as it is, and the loop ends after one pass.
            remove
            {
                QueueDeletedHandler handler = queueDeletedEvHandler;
                QueueDeletedHandler prior;
                do
                {
                    prior = handler;
                    QueueDeletedHandler combined =
                        (QueueDeletedHandler)Delegate.Remove(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<QueueDeletedHandler>(
                        ref queueDeletedEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
        }
            

        /// <summary>
        /// Uses the same compare-and-swap accessors as QueueDeleted, over queueUpDelegate.
        /// </summary>
        public event Action<Queue, bool> QueueUpdated
        {
            add
            {
                Action<Queue, bool> handler = queueUpDelegate;
                Action<Queue, bool> prior;
                do
                {
                    prior = handler;
                    Action<Queue, bool> combined =
                        (Action<Queue, bool>)Delegate.Combine(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<Action<Queue, bool>>(
                        ref queueUpDelegate, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
            remove
            {
                Action<Queue, bool> handler = queueUpDelegate;
                Action<Queue, bool> prior;
                do
                {
                    prior = handler;
                    Action<Queue, bool> combined =
                        (Action<Queue, bool>)Delegate.Remove(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<Action<Queue, bool>>(
                        ref queueUpDelegate, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
        }

        
        /// <summary>
        /// Receives per-queue snapshots and, when global counters are enabled, the global snapshot
        /// as well. While this is empty, HandleQueueStat does not parse statistics coming from
        /// events.
        /// </summary>
        private QueueStatEvHandler queueStatEvHandler;
        public event QueueStatEvHandler QueueStatUpdated
        {
            add
            {
                QueueStatEvHandler handler = queueStatEvHandler;
                QueueStatEvHandler prior;
                do
                {
                    prior = handler;
                    QueueStatEvHandler combined =
                        (QueueStatEvHandler)Delegate.Combine(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<QueueStatEvHandler>(
                        ref queueStatEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
            remove
            {
                QueueStatEvHandler handler = queueStatEvHandler;
                QueueStatEvHandler prior;
                do
                {
                    prior = handler;
                    QueueStatEvHandler combined =
                        (QueueStatEvHandler)Delegate.Remove(prior, value);
                    handler = Interlocked.CompareExchange<QueueStatEvHandler>(
                        ref queueStatEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
        }

        /// <summary>
        /// While this has no subscribers, HandleAgentSnapshot returns at once, even for on-demand
        /// loads.
        /// </summary>
        private AgentStatEvHandler agentStatEvHandler;
        public event AgentStatEvHandler AgentSnapshotUpdated
        {
            add
            {
                AgentStatEvHandler handler = agentStatEvHandler;
                AgentStatEvHandler prior;
                do
                {
                    prior = handler;
                    AgentStatEvHandler combined =
                        (AgentStatEvHandler)Delegate.Combine(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<AgentStatEvHandler>(
                        ref agentStatEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
            remove
            {
                AgentStatEvHandler handler = agentStatEvHandler;
                AgentStatEvHandler prior;
                do
                {
                    prior = handler;
                    AgentStatEvHandler combined =
                        (AgentStatEvHandler)Delegate.Remove(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<AgentStatEvHandler>(
                        ref agentStatEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
        }

        /// <summary>
        /// Backing field for QueueMembsUpdated, raised from extension updates and DN deletions.
        /// </summary>
        private QueueMembUpdatedEvHandler queueMembUpdatedEvHandler;
        public event QueueMembUpdatedEvHandler QueueMembsUpdated
        {
            add
            {
                QueueMembUpdatedEvHandler handler = queueMembUpdatedEvHandler;
                QueueMembUpdatedEvHandler prior;
                do
                {
                    prior = handler;
                    QueueMembUpdatedEvHandler combined =
                        (QueueMembUpdatedEvHandler)Delegate.Combine(prior, value);
                    handler = System.Threading.Interlocked.CompareExchange<QueueMembUpdatedEvHandler>(
                        ref queueMembUpdatedEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
            remove
            {
                QueueMembUpdatedEvHandler handler = queueMembUpdatedEvHandler;
                QueueMembUpdatedEvHandler prior;
                do
                {
                    prior = handler;
                    QueueMembUpdatedEvHandler combined =
                        (QueueMembUpdatedEvHandler)Delegate.Remove(prior, value);
                    handler = Interlocked.CompareExchange<QueueMembUpdatedEvHandler>(
                        ref queueMembUpdatedEvHandler, combined, prior
                        );
                } while ((object)handler != (object)prior);
            }
        }
                    
        //The collection that stores the Queue by qID
        ThreadSafeDictionary<int, Queue> _qIDToQueue;
        //The collection that stores agent DN by ID
        ThreadSafeDictionary<int, AgentData> _agIDToAgent;
        //The collection that stores qID by queue number
        ThreadSafeDictionary<string, int> _dnNoToID;
        //The collection that stores QStat by q ID
        ThreadSafeDictionary<int, Pair<QSnapshot, QSnapshot>> _qIDToQSnashot;
        //The collection that stores AgStat by Q ID and Ag ID
        ThreadSafeDictionary<int, ThreadSafeDictionary
                                  <int, AgentSnashot>> _qIDAgIDToAgSnashot;
        //The collection that stores the agent initial counters values 
        ThreadSafeDictionary<int, ThreadSafeDictionary
                                  <int, AgentSnashot>> _qIDAgIDToInitialAgSnashot;
        //The collection that stores the queue initial counters values 
        ThreadSafeDictionary<int, QueueStatSnapshot> _qIDToStartTimeSnapshot;

        //reset counter start point
        private string _snapshotTime;
        /// <summary>
        /// Parsed form of _snapshotTime; null when no start time is set. With null, the reload
        /// methods skip the database lookup.
        /// </summary>
        private DateTime? _snapshotDateTime;

        //It makes more sense to get this once and treat this in memory.. change it manuall if need /restart Stat Service.
        private bool _sendGlobalCountersUp;
        /// <summary>
        /// Static aggregate over all queues, created only when global counters are enabled.
        /// GetLastQueueSnapshot returns it for qID -1, and UpdateGlobalSnapshot keeps it current by
        /// adding per-queue changes.
        /// </summary>
        static QSnapshot globalSnapshot;

        /// <summary>
        /// Lock object guarding the tracked queue, agent and snapshot collections. The queued-event
        /// handlers and the lookup wrappers take it. Because Monitor is reentrant, a handler
        /// holding it can still call GetQueue or GetAgent.
        /// </summary>
        private object _stopEvents;

        /// <summary>
        /// Lock object guarding the two notification queues and the two pending-count dictionaries.
        /// These are plain collections shared by the object model callbacks and the background
        /// thread.
        /// </summary>
        private object _syncObjModelEv;

        /// <summary>
        /// Pending events and their types sit in two parallel queues that are always enqueued and
        /// dequeued together under _syncObjModelEv, so the same position in both belongs to the
        /// same event.
        /// </summary>
        Queue<NotificationEventArgs> _qNotifications;
        Queue<OmEvType> _qOmNotifType;
        /// <summary>
        /// Number of queued, not yet handled events per DN hash code. IgnoreEvent uses it so that
        /// only the last queued event for an object is handled.
        /// </summary>
        Dictionary<int, int> _queuedDNsDict;
        /// <summary>
        /// Same pending count as _queuedDNsDict, kept separately for Statistics objects.
        /// </summary>
        Dictionary<int, int> _queuedStatisticsDict;

        static Statistics prevStat;

        //Methods
        private QueueStatProcessor()
        {
            // All collections are created here, so the getters work even before Initialize. The
            // instance is only reachable through Root.
            _qIDToQueue = new ThreadSafeDictionary<int, Queue>();
            _dnNoToID = new ThreadSafeDictionary<string, int>();
            _agIDToAgent = new ThreadSafeDictionary<int, AgentData>();
            _qIDToStartTimeSnapshot = new ThreadSafeDictionary<int, QueueStatSnapshot>();
            _qIDToQSnashot = new ThreadSafeDictionary<int, Pair<QSnapshot, QSnapshot>>();
            _qIDAgIDToAgSnashot = new ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>>();
            _qIDAgIDToInitialAgSnashot = new ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>>();
            _snapshotTime = null;
            _snapshotDateTime = null;
            _stopEvents = new object();
            _syncObjModelEv = new object();
            _qNotifications = new Queue<NotificationEventArgs>();
            _qOmNotifType = new Queue<OmEvType>();
            _queuedDNsDict = new Dictionary<int, int>();
            _queuedStatisticsDict = new Dictionary<int, int>();
        }

        /// <summary>
        /// Runs once per process. With the lock held it subscribes to the object model
        /// notifications, applies the start-time parameter, and loads every queue of the first
        /// tenant with its members and baselines. Only then does it start the background event
        /// thread. Any exception is logged and ends the setup at that point.
        /// </summary>
        public void Initialize(ILogger logger, bool sendGlobalCountersUps)
        {
            try
            {
                if (st_initialized)
                    return;

                // The flag is set before the work below, so a second call returns at once even if
                // this one fails later.
                st_initialized = true;
                Utilities.Log = logger;

                _sendGlobalCountersUp = sendGlobalCountersUps;
                if (_sendGlobalCountersUp)
                {
                    // A snapshot flagged as global is what QueueStatUpdated handlers receive as
                    // the sum over all queues.
                    globalSnapshot = new QSnapshot();
                    globalSnapshot.IsGlobalStat = true;
                }                 

                Utilities.PrintLogMess("Start initializing the statistics processor", QStatLogLevel.Info);

                PhoneSystem phSys = PhoneSystem.Root;

                // Events arriving after the subscription below are queued. The event thread
                // started at the end cannot apply them until this block exits, because its
                // handlers take this same lock.
                lock (_stopEvents)
                {
                    phSys.InitializeStatistics();

                    phSys.Updated += new NotificationEventHandler(ps_Updated);
                    phSys.Inserted += new NotificationEventHandler(ps_Inserted);
                    phSys.Deleted += new NotificationEventHandler(ps_Deleted);

                    #region reading queues and counters from config

                    // The start time is set before any queue is loaded, so ReloadCountersForQueue
                    // below uses it as the baseline point.
                    Parameter prm = phSys.GetParameterByName(StatStartTimePrmName);
                    if (prm != null)
                        SetSnapshotTime(prm.Value);

                    // Only the first tenant's queues are tracked. With no tenants nothing is
                    // loaded, but the event thread still starts.
                    Tenant[] tenant = phSys.GetTenants();
                    if (tenant.Length > 0)
                    {
                        Queue[] queues = tenant[0].GetQueues();
                        foreach (Queue queue in queues)
                        {
                            // Queue IDs throughout the class are the object's hash code. _dnNoToID
                            // maps the queue number to that ID, so statistic names, which carry
                            // numbers, can be resolved.
                            int qID = queue.GetHashCode();
                            _qIDToQueue[qID] = queue;
                            _dnNoToID[queue.Number] = qID;

                            LoadQueueMembers(queue);

                            //setting the counters after overridin them afterwords would prevent db counter reload from OM
                            ReloadCountersForQueue(queue, _snapshotDateTime);
                        }
                    }

                    #endregion

                    // A background thread does not keep the process alive. It runs
                    // ProcessPhSysEvents until the process ends.
                    Thread evHandleThread = new Thread(new ThreadStart(ProcessPhSysEvents));
                    evHandleThread.IsBackground = true;
                    evHandleThread.Start();
                }

                Utilities.PrintLogMess("Object model events initialized", QStatLogLevel.Info);
            }
            catch (System.Exception e)
            {
                Utilities.PrintLogMess("An error occurred while initializing the statistics processor", QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

        
        /// <summary>
        /// Closes the database connection and detaches the object model handlers. Removing newly
        /// created delegates works because delegates with the same target and method compare equal.
        /// The event thread and the tracked state are left as they are.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (!st_initialized)
                    return;

                Utilities.CloseDBConn();

                PhoneSystem ps = PhoneSystem.Root;

                ps.Updated -= new NotificationEventHandler(ps_Updated);
                ps.Inserted -= new NotificationEventHandler(ps_Inserted);
                ps.Deleted -= new NotificationEventHandler(ps_Deleted);
            }
            catch (System.Exception e)
            {
                Utilities.PrintLogMess("An error occurred while closing the queue snapshot processor", QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

        /// <summary>
        /// Runs on the object model's notification thread and only queues work, except for the
        /// start-time parameter, which is applied directly. Statistics are queued only for names
        /// starting with T0.Q, which covers both queue and agent statistics.
        /// </summary>
        private void ps_Inserted(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject is Statistics &&
                (e.ConfObject as Statistics).GetName().StartsWith("T0.Q"))
            {
                AddEventToQueueUnderLock(e, OmEvType.Insert);
            }
            else if (e.ConfObject is Queue)
            {
                if (e.EntityName.Equals("REGISTRATION"))//the version of the om is a little bit buggy, so working around it's bugs
                    AddEventToQueueUnderLock(e, OmEvType.Update);
                else
                    AddEventToQueueUnderLock(e, OmEvType.Insert);
            }
            else if (e.ConfObject is Parameter &&
                    (e.ConfObject as Parameter).Name.Equals(StatStartTimePrmName))
            {
                HandleStatStartTimePrmUp(e.ConfObject as Parameter, OmEvType.Insert);
            }
        }
        /// <summary>
        /// Extensions are queued only on update. This is how changes in an agent's queue membership
        /// reach HandleExtensionUpdate.
        /// </summary>
        private void ps_Updated(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject is Statistics &&
                (e.ConfObject as Statistics).GetName().StartsWith("T0.Q"))
            {
                AddEventToQueueUnderLock(e, OmEvType.Update);
            }
            else if (e.ConfObject is Queue || e.ConfObject is Extension)
            {
                AddEventToQueueUnderLock(e, OmEvType.Update);
            }
            else if (e.ConfObject is Parameter &&
                    (e.ConfObject as Parameter).Name.Equals(StatStartTimePrmName))
            {
                HandleStatStartTimePrmUp(e.ConfObject as Parameter, OmEvType.Update);
            }
        }
        /// <summary>
        /// A DN delete is queued as Delete unless its entity name is REGISTRATION. In that case it
        /// is queued as Update only if the DN is a Queue, and dropped otherwise.
        /// </summary>
        private void ps_Deleted(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject is DN)
            {
                if (!e.EntityName.Equals("REGISTRATION"))//the version of the om is a little bit buggy, so working around it's bugs
                {
                    AddEventToQueueUnderLock(e, OmEvType.Delete);
                }
                else if (e.ConfObject is Queue)
                {
                    AddEventToQueueUnderLock(e, OmEvType.Update);
                }
            }
            else if (e.ConfObject is Parameter &&
                    (e.ConfObject as Parameter).Name.Equals(StatStartTimePrmName))
            {
                HandleStatStartTimePrmUp(e.ConfObject as Parameter, OmEvType.Delete);
            }
        }
        /// <summary>
        /// Both branches end with the event enqueued under the lock; the timeout only decides
        /// whether the second, unbounded wait is used. If enqueuing throws, the error is logged and
        /// the event is not queued.
        /// </summary>
        private void AddEventToQueueUnderLock(NotificationEventArgs e, OmEvType evType)
        {
            try
            {
                // If the lock is not taken within OmEvSyncTimeOut, the event still waits for the
                // lock before it is enqueued, because Queue and Dictionary are not thread safe.
                if (Monitor.TryEnter(_syncObjModelEv, OmEvSyncTimeOut))
                {
                    try
                    {
                        AddEventToQueue(e, evType);
                    }
                    finally
                    {
                        Monitor.Exit(_syncObjModelEv);
                    }
                }
                else
                    lock (_syncObjModelEv)
                        AddEventToQueue(e, evType);
            }
            catch (Exception ex)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while adding event to queue. Event: {0}", e.ToString()), QStatLogLevel.Error);
                Utilities.PrintException(ex);
            }
        }
        /// <summary>
        /// The caller must hold _syncObjModelEv. Besides enqueuing, it raises the pending count for
        /// the object's hash code. For example, three updates of the same Statistics leave a count
        /// of 3, and IgnoreEvent later drops the first two. Objects that are neither Statistics nor
        /// DN are not counted and are always handled.
        /// </summary>
        private void AddEventToQueue(NotificationEventArgs e, OmEvType evType)
        {
            int evConfHashID = e.ConfObject.GetHashCode();
            if(e.ConfObject is Statistics)
            {
                if (_queuedStatisticsDict.ContainsKey(evConfHashID))
                    _queuedStatisticsDict[evConfHashID] += 1;
                else
                    _queuedStatisticsDict[evConfHashID] = 1;
            }
            else if (e.ConfObject is DN)
            {
                if (_queuedDNsDict.ContainsKey(evConfHashID))
                    _queuedDNsDict[evConfHashID] += 1;
                else
                    _queuedDNsDict[evConfHashID] = 1;
            }

            _qNotifications.Enqueue(e);
            _qOmNotifType.Enqueue(evType);
        }
        /// <summary>
        /// This continues method will process all events in order of their creation time.
        /// </summary>
        private void ProcessPhSysEvents()
        {
            // ev and evType live outside the loop. ev is reset to null on each pass, so an event
            // is handled only if it was dequeued in that pass.
            NotificationEventArgs ev = null;
            OmEvType evType = OmEvType.Update;

            try
            {
                while (true)
                {
                    try
                    {
                        // Count is read without the lock. An event added just after this check is
                        // picked up after the OmEvsDelay sleep.
                        while (_qNotifications.Count > 0)
                        {
                            ev = null;

                            //if we can not lock the collection in OmEvSyncTimeOut miliseconds
                            //we start from the first
                            if (Monitor.TryEnter(_syncObjModelEv, OmEvSyncTimeOut))
                            {
                                try
                                {
                                    try
                                    {
                                        // The two queues are dequeued together to stay aligned.
                                        // Handling happens after the lock is released, so
                                        // notification callbacks are not held up by database or
                                        // handler work.
                                        ev = _qNotifications.Dequeue();
                                        evType = _qOmNotifType.Dequeue();
                                        int evConfHashID = ev.ConfObject.GetHashCode();
                                        if (ev.ConfObject is DN)
                                        {
                                            // continue skips this event. The finally below still
                                            // releases the lock, and HandleNotifEv is not reached.
                                            if (IgnoreEvent(_queuedDNsDict, evConfHashID))
                                                continue;
                                        }
                                        else if (ev.ConfObject is Statistics)
                                        {
                                            if (IgnoreEvent(_queuedStatisticsDict, evConfHashID))
                                                continue;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Utilities.PrintLogMess(String.Format("An error appeared while processing event: {0}",
                                                            ev != null ? ev.ToString() : ""), QStatLogLevel.Error);
                                        Utilities.PrintException(ex);
                                    }
                                }
                                finally
                                {
                                    Monitor.Exit(_syncObjModelEv);
                                }
                            }
                            else
                                //if we cannot lock this resource we just wait bit and retrive info on the next iteration
                                //so nothing gets blocked for OmEvSyncTimeOut miliseconds
                                System.Threading.Thread.Sleep(200);

                            // Runs outside _syncObjModelEv; the handlers take _stopEvents
                            // themselves where they need it.
                            if (ev != null)
                                HandleNotifEv(ev, evType);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A ThreadAbortException is rethrown at the end of this catch and reaches
                        // the outer empty catch, which ends the loop. Other errors are logged and
                        // the loop goes on.
                        if (!(ex is ThreadAbortException))
                        {
                            Utilities.PrintLogMess(String.Format("An error appeared while processing the following event", ""), QStatLogLevel.Error);
                            Utilities.PrintException(ex);
                        }
                    }

                    System.Threading.Thread.Sleep(OmEvsDelay);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true while more events for the same object are still queued after this one; the
        /// count is decremented either way. Worked case: count 2 becomes 1 and returns true; the
        /// next event, with count 1, becomes 0 and returns false, so that event is handled. An
        /// unknown hash code returns false.
        /// </summary>
        private bool IgnoreEvent(Dictionary<int, int> evIDToEvsCount, int hashID)        
        {            
            try
            {
                if(evIDToEvsCount.ContainsKey(hashID))
                {
                    if(evIDToEvsCount[hashID]!=1)
                    {
                        evIDToEvsCount[hashID]--;
                        return true;
                    }
                    else
                        evIDToEvsCount[hashID]--;                    
                }
            }
            catch(Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error occurred while IgnoreEvent with hash ID: {0}", hashID), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            return false;
        }

        /// <summary>
        /// The checks are ordered. A Statistics object always goes to statistics handling. A Delete
        /// of any DN goes to HandleDnDelete, even for a queue. Queue and Extension events go to
        /// their own handlers, and anything else is ignored.
        /// </summary>
        private void HandleNotifEv(NotificationEventArgs notifEv, OmEvType evType)
        {
            if (notifEv.ConfObject is Statistics)
            {
                Statistics om_stat = notifEv.ConfObject as Statistics;

                ProcessQueueStatiscsEv(notifEv, om_stat, evType);
            }
            else if (evType == OmEvType.Delete && notifEv.ConfObject is DN)
            {
                HandleDnDelete(notifEv.ConfObject as DN);
            }
            else if (notifEv.ConfObject is Queue)
            {
                HandleQueueEvents(notifEv, evType);
            }
            else if (notifEv.ConfObject is Extension)
            {
                HandleExtensionUpdate(notifEv.ConfObject as Extension);
            }
        }

        /// <summary>
        /// Names with .A after the queue part are agent statistics, for example T0.Q800.A101;
        /// others, such as T0.Q800, are queue statistics. Both are handled under _stopEvents with
        /// notifications enabled.
        /// </summary>
        private void ProcessQueueStatiscsEv(NotificationEventArgs ev, Statistics om_stat, OmEvType evType)
        {
            try
            {
                lock (_stopEvents)
                {
                    Statistics stat = ev.ConfObject as Statistics;
                    String statName = stat.GetName();

                    if (statName.StartsWith("T0.Q"))
                    {
                        if (statName.Contains(".A"))

                            HandleAgentSnapshot(stat, true);
                        else

                            HandleQueueStat(stat, true);
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while processing the following event: {0}",
                                                    (ev.ConfObject as Statistics).ToString()), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

        /// <summary>
        /// Turns an object model queue statistic into the cached QSnapshot for that queue, creating
        /// the cache entry and the baseline on first use. Cumulative counters that have a baseline
        /// are reported as the raw value minus the baseline. Gauges and the other totals are copied
        /// as they are. Counters absent from Content keep their previous value.
        /// </summary>
        private void HandleQueueStat(Statistics objm_stat, bool sendNotif)
        {
            // With no subscriber, the queue statistics of an event are not even parsed, so snapshots
            // are only refreshed by events while someone listens; a snapshot asked for is parsed.
            if (sendNotif && (queueStatEvHandler == null || queueStatEvHandler.GetInvocationList().Length == 0))
                return;

            int qID = -1;
            QSnapshot qSnapshot;
            QueueStatSnapshot qStartSnapshot;
            
            // The queue number is the name without T0.Q; for example, T0.Q800 gives 800. That
            // number must already be mapped in _dnNoToID.
            string No = objm_stat.GetName().Replace("T0.Q", String.Empty);

            if (!_dnNoToID.ContainsKey(No))
            {
                Utilities.PrintLogMess("Invalid queue snapshot. QID is null which means that the provided queue is invalid", QStatLogLevel.Error);
                return;
            }
            qID = _dnNoToID[No];

            // A missing baseline is created empty, so the counters below are reported unshifted
            // until a reload fills it.
            if (!_qIDToStartTimeSnapshot.ContainsKey(qID))
                _qIDToStartTimeSnapshot[qID] = new QueueStatSnapshot(qID);
            qStartSnapshot = _qIDToStartTimeSnapshot[qID];

            // Second holds the values last added to the global snapshot, and it exists only when
            // global counters are enabled.
            if (!_qIDToQSnashot.ContainsKey(qID))
                _qIDToQSnashot[qID] = new Pair<QSnapshot, QSnapshot>(new QSnapshot(),
                    _sendGlobalCountersUp ? new QSnapshot() : null);
            qSnapshot = _qIDToQSnashot[qID].First;

            #region Handle the statistics

            if (_qIDToQueue.ContainsKey(qID))
                qSnapshot.Queue = _qIDToQueue[qID];

            qSnapshot.StatName = objm_stat.GetName();

            if (objm_stat.Content.ContainsKey("CurCallsWaiting"))
                qSnapshot.CallsInWait = Utilities.StringToInt(objm_stat.Content["CurCallsWaiting"]);

            if (objm_stat.Content.ContainsKey("CurCallsPolling"))
                qSnapshot.CallsInPoll = Utilities.StringToInt(objm_stat.Content["CurCallsPolling"]);

            if (objm_stat.Content.ContainsKey("CurCallsServicing"))
                qSnapshot.CallsServicingNow = Utilities.StringToInt(objm_stat.Content["CurCallsServicing"]);

            if (objm_stat.Content.ContainsKey("TotalCallsIn"))
                qSnapshot.TotalCallsIn = Utilities.StringToInt(objm_stat.Content["TotalCallsIn"]);

            // Example: TotalCallsDroppedInWait of 57 with a baseline of 50 in the start snapshot
            // gives DroppedInWait 7, the drops since the start time.
            if (objm_stat.Content.ContainsKey("TotalCallsDroppedInWait"))
                qSnapshot.DroppedInWait = Utilities.StringToInt64(objm_stat.Content["TotalCallsDroppedInWait"])
                                                                        - qStartSnapshot.DroppedInWait;

            if (objm_stat.Content.ContainsKey("TotalCallsDroppedInPoll"))
                qSnapshot.CallsDroppedInPoll = Utilities.StringToInt64(objm_stat.Content["TotalCallsDroppedInPoll"])
                                                                        - qStartSnapshot.DroppedInPoll;

            if (objm_stat.Content.ContainsKey("TotalCallbacksRequested"))
                qSnapshot.CallsReqCallBack = Utilities.StringToInt64(objm_stat.Content["TotalCallbacksRequested"])
                                                                        - qStartSnapshot.ReqCallBacks;

            if (objm_stat.Content.ContainsKey("TotalAgentCallsExpired"))
                qSnapshot.CallsExpired = Utilities.StringToInt64(objm_stat.Content["TotalAgentCallsExpired"])
                                                                        - qStartSnapshot.CallsExpired;

            // These totals have no baseline field and are taken as the object model reports them.
            if (objm_stat.Content.ContainsKey("TotalCallsReachedMaxTime"))
                qSnapshot.TotalCallsReachedMaxTime = Utilities.StringToInt64(objm_stat.Content["TotalCallsReachedMaxTime"]);

            if (objm_stat.Content.ContainsKey("TotalUserRequestedEnd"))
                qSnapshot.TotalUserRequestedEnd = Utilities.StringToInt64(objm_stat.Content["TotalUserRequestedEnd"]);

            if (objm_stat.Content.ContainsKey("TotalTransfersFailed"))
                qSnapshot.TotalTransfersFailed = Utilities.StringToInt64(objm_stat.Content["TotalTransfersFailed"]);

            if (objm_stat.Content.ContainsKey("TotalCallbacksFailed"))
                qSnapshot.TotalCallbacksFailed = Utilities.StringToInt64(objm_stat.Content["TotalCallbacksFailed"]);

            if (objm_stat.Content.ContainsKey("TotalCallbacksServiced"))
                qSnapshot.TotalCallbacksServiced = Utilities.StringToInt64(objm_stat.Content["TotalCallbacksServiced"]);

            if (objm_stat.Content.ContainsKey("TotalCallsServiced"))
                qSnapshot.CallsServiced = Utilities.StringToInt64(objm_stat.Content["TotalCallsServiced"])
                                                                        - qStartSnapshot.ServicedCalls;

            if (objm_stat.Content.ContainsKey("TotalNoAgentsEnded"))
                qSnapshot.CallsDroppedByQM = Utilities.StringToInt64(objm_stat.Content["TotalNoAgentsEnded"])
                                                                        - qStartSnapshot.DroppedByQMCalls;

            if (objm_stat.Content.ContainsKey("TotalServicingTime"))
                qSnapshot.TotalTalkTime = Utilities.StringToDouble(objm_stat.Content["TotalServicingTime"])
                                                                        - qStartSnapshot.TotalTalkTime;

            if (objm_stat.Content.ContainsKey("TotalWaitingTime"))
                qSnapshot.TotalWaitTime = Utilities.StringToDouble(objm_stat.Content["TotalWaitingTime"])
                                                                        - qStartSnapshot.TotalWaitTime;


            if (objm_stat.Content.ContainsKey("LongestWaitingTime"))
                qSnapshot.LongestWaitTime= Utilities.StringToDouble(objm_stat.Content["LongestWaitingTime"])
                                                                        - qStartSnapshot.LongestWaitTime;

            #endregion

            Utilities.PrintLogMess(String.Format("Handle queue statistics event: {0}", qSnapshot.ToString()), QStatLogLevel.Info);
            // On-demand loads pass false, so they update the cache without raising events or
            // touching the global totals.
            if (sendNotif)
            {
                if (queueStatEvHandler != null)
                    queueStatEvHandler(qSnapshot);

                if (_sendGlobalCountersUp)
                    UpdateGlobalSnapshot(_qIDToQSnashot[qID], true);
            }
        }

        /// <summary>
        /// Adds to each global counter this queue's change since its last contribution, then passes
        /// the current and previous snapshots to QSnapshot.Copy. The next call's deltas rely on the
        /// previous snapshot then holding the values just added. Example: a queue whose CallsInWait
        /// went from 2 to 5 adds 3 to the global CallsInWait. TotalCallsIn, LongestWaitTime and the
        /// other totals not listed are not aggregated.
        /// </summary>
        private void UpdateGlobalSnapshot(Pair<QSnapshot, QSnapshot> newSpanshotToOld, bool sendQSnapshot)
        {
            QSnapshot newSnapshot = newSpanshotToOld.First;
            QSnapshot oldSnapshot = newSpanshotToOld.Second;
                        
            globalSnapshot.CallsInWait += newSnapshot.CallsInWait - oldSnapshot.CallsInWait;
            globalSnapshot.CallsInPoll += newSnapshot.CallsInPoll - oldSnapshot.CallsInPoll;
            globalSnapshot.CallsServicingNow += newSnapshot.CallsServicingNow - oldSnapshot.CallsServicingNow;
            globalSnapshot.DroppedInWait += newSnapshot.DroppedInWait - oldSnapshot.DroppedInWait;
            globalSnapshot.CallsReqCallBack += newSnapshot.CallsReqCallBack - oldSnapshot.CallsReqCallBack;
            globalSnapshot.CallsDroppedInPoll += newSnapshot.CallsDroppedInPoll - oldSnapshot.CallsDroppedInPoll;
            globalSnapshot.CallsExpired += newSnapshot.CallsExpired - oldSnapshot.CallsExpired;
            globalSnapshot.CallsServiced += newSnapshot.CallsServiced - oldSnapshot.CallsServiced;
            globalSnapshot.CallsDroppedByQM += newSnapshot.CallsDroppedByQM - oldSnapshot.CallsDroppedByQM;
            globalSnapshot.TotalTalkTime += newSnapshot.TotalTalkTime - oldSnapshot.TotalTalkTime;
            globalSnapshot.TotalWaitTime += newSnapshot.TotalWaitTime - oldSnapshot.TotalWaitTime;

            QSnapshot.Copy(newSpanshotToOld.First, newSpanshotToOld.Second);

            if (sendQSnapshot)
                queueStatEvHandler(globalSnapshot);
        }

        /// <summary>
        /// Should call when a new agSnaphot arrives
        /// </summary>
        /// <param name="objm_stat">The object model stat object for agent snapshot</param>
        /// <param name="sendNotif">Whether subscribers are notified about the snapshot</param>
        private void HandleAgentSnapshot(Statistics objm_stat, bool sendNotif)
        {
            // As with the queue statistics of an event, agent snapshots are not tracked at all while
            // there are no subscribers.
            if (agentStatEvHandler == null || agentStatEvHandler.GetInvocationList().Length == 0)
                return;

            // The statistic name yields both IDs through _dnNoToID. If either number is unknown,
            // processing ends with an error log.
            int qID, agID;
            GetIDsFromStatName(objm_stat.GetName(), out qID, out agID);
            if (qID == -1)
            {
                Utilities.PrintLogMess(String.Format(
                                        "Invalid Agent snapshot. QID is null which means that the provided queue is invalid for statistic: {0}",
                                        objm_stat.GetName()), QStatLogLevel.Error);
                return;
            }
            if (agID == -1)
            {
                Utilities.PrintLogMess(String.Format(
                                        "Invalid Agent snapshot. Agent ID is null which means that the provided agent is invalid for statistic: {0}",
                                        objm_stat.GetName()), QStatLogLevel.Error);
                return;
            }

            // Nested dictionaries are created lazily: first the entry for the queue ID, then the
            // agent ID within it.
            if (!_qIDAgIDToAgSnashot.ContainsKey(qID))
                _qIDAgIDToAgSnashot[qID] = new ThreadSafeDictionary<int, AgentSnashot>();

            if (!_qIDAgIDToAgSnashot[qID].ContainsKey(agID))
                _qIDAgIDToAgSnashot[qID][agID] = new AgentSnashot(qID, agID);

            AgentSnashot agSnapshot = _qIDAgIDToAgSnashot[qID][agID];

            if (!_qIDAgIDToInitialAgSnashot.ContainsKey(qID))
                _qIDAgIDToInitialAgSnashot[qID] = new ThreadSafeDictionary<int,AgentSnashot>();
            // The first time a queue/agent pair is seen, its baseline is created and loaded from
            // the database for the current start time, before the counters below are shifted by
            // it.
            if (!_qIDAgIDToInitialAgSnashot[qID].ContainsKey(agID))
            {
                _qIDAgIDToInitialAgSnashot[qID][agID] = new AgentSnashot(qID, agID);
                ReloadCountersForAg(GetAgent(agID), GetQueue(qID), _snapshotDateTime);
            }
            AgentSnashot initAgSnashot = _qIDAgIDToInitialAgSnashot[qID][agID];


            // Counter changes decide whether subscribers hear of this update. QueueCallUID and
            // PollingCallUID below are stored, but a change in them alone raises nothing.
            bool CheckUpOk = CheckUpAgSnapshot(objm_stat, agSnapshot, initAgSnashot);

            if (objm_stat.Content.ContainsKey("QueueCallUID"))
                agSnapshot.QueueCallID = objm_stat.Content["QueueCallUID"];

            if (objm_stat.Content.ContainsKey("PollingCallUID"))
                agSnapshot.PollingCallID = objm_stat.Content["PollingCallUID"];

            Utilities.PrintLogMess(String.Format("Handle agent statistics event: {0}",
                                                    agSnapshot.ToString()), QStatLogLevel.Info);

            //send up info for agent snapshot
            if (CheckUpOk )
            {
                if(sendNotif)
                    if (agentStatEvHandler != null)
                        agentStatEvHandler(agSnapshot);
            }
        }

        /// <summary>
        /// Writes each present counter, shifted by the agent's baseline, into the snapshot, and
        /// returns true if any of them differs from what was stored. Example: TotalCallsServiced of
        /// 30 with a baseline of 25 gives 5; if the snapshot already held 5, that counter counts as
        /// unchanged.
        /// </summary>
        private bool CheckUpAgSnapshot(Statistics objm_stat, AgentSnashot agSnapshot, AgentSnashot initialAgSnapshot)
        {
            bool res = false;

            if (objm_stat.Content.ContainsKey("TotalCallsServiced"))
            {
                long val = Utilities.StringToInt64(objm_stat.Content["TotalCallsServiced"])
                                                    - initialAgSnapshot.ServicedCalls;
                if (val != agSnapshot.ServicedCalls)
                {
                    agSnapshot.ServicedCalls = val;
                    res = true;
                }
            }

            if (objm_stat.Content.ContainsKey("TotalTalkTime"))
            {
                double val = Utilities.StringToDouble(objm_stat.Content["TotalTalkTime"])
                                                    - initialAgSnapshot.TotalTalkTime;
                if (val != agSnapshot.TotalTalkTime)
                {
                    agSnapshot.TotalTalkTime = val;
                    res = true;
                }
            }

            if (objm_stat.Content.ContainsKey("TotalTimesRefused"))
            {
                long val = Utilities.StringToInt64(objm_stat.Content["TotalTimesRefused"])
                                                    - initialAgSnapshot.DroppedCalls;
                if (val != agSnapshot.DroppedCalls)
                {
                    agSnapshot.DroppedCalls = val;
                    res = true;
                }
            }


            if (objm_stat.Content.ContainsKey("LastLogInUtc"))
            {
                // The login and logout values are tick counts turned into DateTime. A non-numeric
                // value throws, and the caller's catch logs it.
                DateTime loginTime = new DateTime(Convert.ToInt64(objm_stat.Content["LastLogInUtc"]));
                if (loginTime != agSnapshot.LastLogInUtc)
                {
                    agSnapshot.LastLogInUtc = loginTime;
                    res = true;
                }                
            }

            if (objm_stat.Content.ContainsKey("LastLogOutUtc"))
            {
                DateTime logoutTime = new DateTime(Convert.ToInt64(objm_stat.Content["LastLogOutUtc"]));
                if (logoutTime != agSnapshot.LastLogOutUtc)
                {
                    agSnapshot.LastLogOutUtc = logoutTime;
                    res = true;
                }                
            }


            return res;
        }

        /// <summary>
        /// Parses names of the form T0.Q&lt;queue&gt;.A&lt;agent&gt;. After T0.Q is removed,
        /// splitting on .A gives, for example, 800 and 101 for T0.Q800.A101. Both parts are looked
        /// up in _dnNoToID, which holds queue and extension numbers alike. A part that is not
        /// mapped, or a name without .A, leaves its ID at -1.
        /// </summary>
        private void GetIDsFromStatName(string name, out int qID, out int agID)
        {
            qID = -1;
            agID = -1;
            string temp = name.Replace("T0.Q", String.Empty);

            string[] ids = temp.Split(new string[] { ".A" }, StringSplitOptions.RemoveEmptyEntries);

            if (ids.Length > 1)
            {
                if (_dnNoToID.ContainsKey(ids[0]))
                    qID = _dnNoToID[ids[0]];
                if (_dnNoToID.ContainsKey(ids[1]))
                    agID = _dnNoToID[ids[1]];
            }
        }

        /// <summary>
        /// This should occur when a queue is created
        /// </summary>
        private void HandleQueueEvents(NotificationEventArgs evArgs, OmEvType evType)
        {
            // Handles Insert and Update for queues under _stopEvents. Other event types match no
            // case and change nothing.
            DN dn = evArgs.ConfObject as DN;
            //if the queue is already created we wont send it up
            //otherwise we send the queue up only if the queue has position in the tenant
            try
            {
                Monitor.Enter(_stopEvents);

                int dnID = dn.GetHashCode();
                switch (evType)
                {
                    // A queue that is already tracked is neither re-added nor announced. The
                    // baseline is only created if it is absent; it is not loaded from the database
                    // here.
                    case OmEvType.Insert:
                        CheckAndAddQueue(dn, dnID);
                        
                        //add stat start value
                        if (!_qIDToStartTimeSnapshot.ContainsKey(dnID))
                            _qIDToStartTimeSnapshot[dnID] = new QueueStatSnapshot(dnID);

                        break;
                    case OmEvType.Update:
                        // An update for an unknown queue is treated as a new queue and announced
                        // with true.
                        if (!_qIDToQueue.ContainsKey(dnID))
                        {
                            Queue q = dn as Queue;

                            _qIDToQueue[dnID] = q;
                            _dnNoToID[dn.Number] = dnID;                            
                            if (queueUpDelegate != null)
                                queueUpDelegate(q, true);
                        }
                        else//update
                        {
                            // When the number changes, agents logged into the queue get the new
                            // number, and the old number's mapping is replaced, so statistic names
                            // with the new number resolve to the same ID.
                            if (_qIDToQueue[dnID].Number != dn.Number)
                            {
                                foreach (AgentData ag in _agIDToAgent.Values)
                                {
                                    if (ag.LoggedInQueueIds.Contains(dnID))
                                        ag.ChangeQueueNumber(_qIDToQueue[dnID].Number, dn.Number);
                                }

                                if (_dnNoToID.ContainsKey(_qIDToQueue[dnID].Number))
                                    _dnNoToID.Remove(_qIDToQueue[dnID].Number);
                                _dnNoToID[dn.Number] = dnID;
                            }

                            // The stored object is replaced with the one from the event, and
                            // subscribers get false to mark an update rather than a new queue.
                            _qIDToQueue.Remove(dnID);
                            Queue q = dn as Queue;
                            _qIDToQueue[dnID] = q;
                            if (queueUpDelegate != null)
                                queueUpDelegate(q, false);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format
                    ("An error appeared while processing the following queue for Queue: {0}",
                                                                                dn.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }
        }

        /// <summary>
        /// Registers a queue by ID and number, and announces it with true, only when the ID is not
        /// yet tracked. A known queue is left untouched, including its number mapping.
        /// </summary>
        private void CheckAndAddQueue(DN dn, int qID)
        {
            if (!_qIDToQueue.ContainsKey(qID))
            {
                Queue q = dn as Queue;
                _qIDToQueue[qID] = q;
                _dnNoToID[dn.Number] = qID;
                if (queueUpDelegate != null)
                    queueUpDelegate(q, true);
            }
        }
        
        /// <summary>
        /// This should occur when an agent logs in/out in/of queue
        /// </summary>
        private void HandleExtensionUpdate(Extension ext)
        {
            // A tracked agent is refreshed and its queue membership reconciled. An untracked
            // extension is tracked only once it belongs to at least one queue.
            try
            {
                Monitor.Enter(_stopEvents);

                int dnID = ext.GetHashCode();

                if (_agIDToAgent.ContainsKey(dnID))
                {
                    AgentData agData = _agIDToAgent[dnID];
                    string oldNumber = agData.Agent.Number;
                    agData.Agent = ext;
                    agData.ChekUpAgData();

                    // The number held before the update is compared, so a changed number is
                    // remapped here.
                    if (oldNumber != ext.Number)
                    {
                        if (_dnNoToID.ContainsKey(oldNumber))
                            _dnNoToID.Remove(oldNumber);
                        _dnNoToID[ext.Number] = dnID;
                    }

                    Queue[] extQueueArr = ext.GetQueues();

                    //if the agent is logged outside of a queue send down; 
                    if (agData.ParentQueuesSet.Count != extQueueArr.Length ||
                            extQueueArr.Any(q => !agData.ParentQueuesSet.Contains(q.GetHashCode())))
                    {
                        // Reconciliation runs only when the tracked set differs from the current
                        // queues, either in size or by a current queue missing from it. For
                        // example, tracked A and B against current A and C differ because C is
                        // missing.
                        HandleQueueMembUpdated(agData, extQueueArr, ext, dnID);
                    }

                    // After reconciliation, an agent left with no queues has its record discarded,
                    // while its number mapping stays.
                    if (ext.GetQueues().Length == 0)
                    {
                        _agIDToAgent.Remove(dnID);
                    }

                }
                else if (ext.GetQueues().Length > 0)
                {
                    // Only the first queue is recorded here. Further queues are added to
                    // ParentQueuesSet when a later update for this extension goes through the
                    // reconciliation above.
                    Queue parentQueue = ext.GetQueues()[0];
                    int qID = parentQueue.GetHashCode();

                    _agIDToAgent[dnID] = new AgentData(ext);

                    //check whether there are any snapshots that might relate this user in a queue
                    //we dont need to compare the names, since this agent is new                    
                    if (_qIDAgIDToAgSnashot.ContainsKey(qID))
                        UpdateAgSnapshotOnAgentAdded(qID, _agIDToAgent[dnID]);

                    // The queue is registered before the membership event, so a handler can
                    // resolve it through GetQueue.
                    CheckAndAddQueue(parentQueue, qID);

                    _dnNoToID[ext.Number] = dnID;
                    _agIDToAgent[dnID].ParentQueuesSet.Add(qID);
                    
                    if (queueMembUpdatedEvHandler != null)
                        queueMembUpdatedEvHandler(parentQueue, GetAgent(dnID), true);
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format
                    ("An error appeared while processing the following DN event for DN: {0}",
                                                                    ext.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }
        }

        /// <summary>
        /// The deleted DN is checked both as a queue and as an agent. A queue is removed from
        /// tracking and from every agent's membership before QueueDeleted is raised. Baselines and
        /// agent snapshots keyed by its ID are then dropped. For an agent, its per-queue snapshots
        /// are dropped with one removal event per queue. The number mapping goes first, so
        /// statistics for this number stop resolving.
        /// </summary>
        private void HandleDnDelete(DN dn)
        {
            try
            {
                int dnID = dn.GetHashCode();

                Monitor.Enter(_stopEvents);

                if (_dnNoToID.ContainsKey(dn.Number))
                    _dnNoToID.Remove(dn.Number);

                if (_qIDToQueue.ContainsKey(dnID))
                {
                    _qIDToQueue.Remove(dnID);

                    foreach (AgentData ag in _agIDToAgent.Values)
                    {
                        if (ag.ParentQueuesSet.Contains(dnID))
                        {
                            ag.RemAgFromQMem(dnID, dn);
                        }
                    }

                    // QueueDeleted is raised after agents have dropped the queue, so handlers see
                    // memberships already updated.
                    if (queueDeletedEvHandler != null)
                        queueDeletedEvHandler(dn);
                }

                // Entries keyed by this ID are removed whether or not it was a tracked queue.
                if (_qIDToStartTimeSnapshot.ContainsKey(dnID))
                    _qIDToStartTimeSnapshot.Remove(dnID);

                if (_qIDAgIDToAgSnashot.ContainsKey(dnID))
                    _qIDAgIDToAgSnashot.Remove(dnID);

                if (_qIDAgIDToInitialAgSnashot.ContainsKey(dnID))
                    _qIDAgIDToInitialAgSnashot.Remove(dnID);


                if (_agIDToAgent.ContainsKey(dnID))
                {
                    AgentData agData = _agIDToAgent[dnID];

                    if (agData.ParentQueuesSet.Count > 0)
                    {
                        foreach (int qID in agData.ParentQueuesSet)
                        {
                            if (_qIDAgIDToAgSnashot.ContainsKey(qID) &&
                                    _qIDAgIDToAgSnashot[qID].ContainsKey(dnID))
                                _qIDAgIDToAgSnashot[qID].Remove(dnID);

                            if (_qIDAgIDToInitialAgSnashot.ContainsKey(qID) &&
                                    _qIDAgIDToInitialAgSnashot[qID].ContainsKey(dnID))
                                _qIDAgIDToInitialAgSnashot[qID].Remove(dnID);

                            // GetQueue gives null for a parent queue that is no longer tracked, so
                            // a handler may receive a null queue here.
                            if(queueMembUpdatedEvHandler!=null)
                                queueMembUpdatedEvHandler(GetQueue(qID), dn, false);
                        }
                    }

                    // The Agent reference is cleared on the record itself, so code still holding
                    // this AgentData sees no extension.
                    agData.Agent = null;
                    _agIDToAgent.Remove(dnID);
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format
                        ("An error appeared while processing the delete DN event for DN: {0}",
                                                    dn.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }
        }

        private void HandleQueueMembUpdated(AgentData agentData, Queue[] queueArr, DN dn, int dnID)
        {
            try
            {
                // Tracked queues missing from the current ones were left by the agent. Current
                // queues not yet tracked were joined.
                if (agentData.ParentQueuesSet.Count > 0)
                {
                    // The current queues are read again from the DN here, rather than taken from
                    // queueArr.
                    Queue[] dnQArr = dn.GetQueues();

                    foreach (int qID in agentData.ParentQueuesSet)
                    {
                        bool found = false;
                        foreach (Queue q in dnQArr)
                        {
                            if (qID == q.GetHashCode())
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // A leave is announced before the agent's snapshots and membership for
                            // that queue are dropped.
                            if (queueMembUpdatedEvHandler != null)
                                queueMembUpdatedEvHandler(GetQueue(qID), GetAgent(dnID), false);

                            if (_qIDAgIDToAgSnashot.ContainsKey(qID) && 
                                    _qIDAgIDToAgSnashot[qID].ContainsKey(dnID))
                                _qIDAgIDToAgSnashot[qID].Remove(dnID);

                            if (_qIDAgIDToInitialAgSnashot.ContainsKey(qID) &&
                                    _qIDAgIDToInitialAgSnashot[qID].ContainsKey(dnID))
                                _qIDAgIDToInitialAgSnashot[qID].Remove(dnID);

                            agentData.RemAgFromQMem(qID, GetQueue(qID));
                        }
                    }
                }
                if (queueArr.Length > 0)
                {
                    foreach (Queue q in queueArr)
                    {
                        if (!agentData.ParentQueuesSet.Contains(q.GetHashCode()))
                        {
                            // The queue is registered and announced before the join event below,
                            // so that event refers to a tracked queue.
                            CheckAndAddQueue(q, q.GetHashCode());

                            agentData.AgAddedAsMemInQ(q.GetHashCode(), q.Number);

                            if (queueMembUpdatedEvHandler != null)
                                queueMembUpdatedEvHandler(q, GetAgent(dnID), true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while HandleQueueMembUpdated for dn: {0}",
                                            (dn != null ? dn.Number : dnID.ToString())), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

            
        /// <summary>
        /// Runs on the object model's notification thread rather than through the background queue.
        /// An Update carrying the value already in use is ignored. Otherwise the start time is
        /// replaced, or cleared on Delete, and the baselines of every queue and member agent are
        /// reloaded. If _stopEvents cannot be taken within sTimeOutForUpdate, the same work runs
        /// without it.
        /// </summary>
        private void HandleStatStartTimePrmUp(Parameter prm, OmEvType evType)
        {
            try
            {
                if (evType == OmEvType.Update && prm.Value == _snapshotTime)
                    return;

                if (Monitor.TryEnter(_stopEvents, sTimeOutForUpdate))
                {
                    try
                    {
                        if (evType == OmEvType.Delete)
                            SetSnapshotTime(null);
                        else
                            SetSnapshotTime(prm.Value);

                        ReloadCountersForQueues(_snapshotDateTime);
                    }
                    finally
                    {
                        Monitor.Exit(_stopEvents);
                    }
                }
                else
                {
                    if (evType == OmEvType.Delete)
                        SetSnapshotTime(null);
                    else
                        SetSnapshotTime(prm.Value);

                    ReloadCountersForQueues(_snapshotDateTime);
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format
                    ("An error appeared while processing the following prm event: {0}",
                                                                                evType), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }
        
        /// <summary>
        /// Keeps the raw text and its parsed form in step. The text must be exactly yyyy-MM-dd
        /// HH:mm:ss after trimming. Otherwise ParseExact throws FormatException to the caller,
        /// after only the raw text has changed.
        /// </summary>
        private void SetSnapshotTime(string value)
        {
            _snapshotTime = value;
            if(_snapshotTime!=null)
                _snapshotDateTime = DateTime.ParseExact(value.Trim(), "yyyy-MM-dd HH:mm:ss",
                                            DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AllowWhiteSpaces);
            else
                _snapshotDateTime = null;
        }

        #region Loading Counters From DB

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. Null stays null, which String.Format writes as an empty string.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Reloads baselines for every queue of the first tenant as the object model returns them,
        /// not only for tracked ones. A failure that escapes a single queue's reload is logged and
        /// ends the pass.
        /// </summary>
        private void ReloadCountersForQueues(DateTime? snapshotTime)
        {
            try
            {
                Tenant[] tenant = PhoneSystem.Root.GetTenants();
                if (tenant.Length > 0)
                {
                    Queue[] queues = tenant[0].GetQueues();
                    foreach (Queue queue in queues)
                    {
                        ReloadCountersForQueue(queue, snapshotTime);
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess("An error appeared while reading the counters for all queues", QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }
        /// <summary>
        /// Resets the queue's baseline and, when a start time is set, fills it from the stored
        /// statistics row nearest to that time. Afterwards it reloads the baseline of every
        /// extension member. With no row at or before the start time, the baseline stays reset even
        /// if later rows exist.
        /// </summary>
        private void ReloadCountersForQueue(Queue queue, DateTime? snapshotTime)
        {
            int qID = queue.GetHashCode();
            if (!_qIDToStartTimeSnapshot.ContainsKey(qID))
                _qIDToStartTimeSnapshot[qID] = new QueueStatSnapshot(qID);
            QueueStatSnapshot qStartSnapshot = _qIDToStartTimeSnapshot[qID];
            qStartSnapshot.ResetCounters();

            DbDataReader prevDataReader = null;
            DbDataReader nextDataReader = null;

            try
            {
            if (snapshotTime!=null)
            {
                DateTime? timeOfUpdatePrev = null;
                DateTime? timeOfUpdateNext = null;

                    #region reset counters after the snapshot time we've changed

                    // Both queries match the queue by its UUID or by its number and return one
                    // row. Here it is the latest row at or before the start time (<= with desc);
                    // below, the earliest row after it (> with asc).
                    string queueSnapshotQuery = @"select * from callcent_queuestat  where (q_id='{0}' OR queueno='{1}')
                                               AND timeofupdate {2} (timestamp  '{3}') order by timeofupdate {4} limit 1;";

                    string sqlQuery = String.Format(queueSnapshotQuery,
                                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number), "<=", snapshotTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), "desc");

                    prevDataReader = Utilities.ExecDRQuery(sqlQuery);
                    
                    //shows that we've found the record
                    if (prevDataReader != null && prevDataReader.HasRows)
                    {
                        prevDataReader.Read();
                        timeOfUpdatePrev = prevDataReader.GetDateTime(prevDataReader.GetOrdinal("timeofupdate"));
                    }

                    // An exact timestamp match is used directly. Otherwise the closer of the two
                    // rows wins, and a tie goes to the earlier row. For example, a start of
                    // 12:00:00 with an earlier row at 11:58:00 and a later row at 12:00:30 picks
                    // the later row, 30 seconds away against 120.
                    if(timeOfUpdatePrev != null && timeOfUpdatePrev.Value == snapshotTime.Value)
                        ReadDbConuters(prevDataReader, qStartSnapshot);
                    else if(timeOfUpdatePrev != null)
                    {
                        string queueSnapshotNextQuery = @"select * from callcent_queuestat  where (q_id='{0}' OR queueno='{1}')
                                               AND timeofupdate {2} (timestamp  '{3}') order by timeofupdate {4} limit 1;";
                        sqlQuery = String.Format(queueSnapshotNextQuery,
                                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number), ">", snapshotTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), "asc");

                        nextDataReader = Utilities.ExecDRQuery(sqlQuery);

                        //shows that we've found the record
                        if (nextDataReader != null && nextDataReader.HasRows)
                        {
                            nextDataReader.Read();
                            timeOfUpdateNext = nextDataReader.GetDateTime(nextDataReader.GetOrdinal("timeofupdate"));

                            if (timeOfUpdateNext.Value - snapshotTime.Value < 
                                        snapshotTime.Value - timeOfUpdatePrev.Value)
                                ReadDbConuters(nextDataReader, qStartSnapshot);
                            else
                                ReadDbConuters(prevDataReader, qStartSnapshot);
                        }
                        else
                            ReadDbConuters(prevDataReader, qStartSnapshot);
                    }

                    #endregion
                }

            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while reading the static counter values for queue: {0}", 
                                        queue.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                if (prevDataReader != null)
                    prevDataReader.Close();

                if (nextDataReader != null)
                    nextDataReader.Close();


                // This runs in finally, so member agents are reloaded even when the queue lookup
                // failed.
                foreach (DN dn in queue.Members)
                {
                    if (dn is Extension)
                        ReloadCountersForAg(dn as Extension, queue, snapshotTime);
                }
            }
        }

        /// <summary>
        /// Fills a baseline from the reader's current row, so the reader must already be positioned
        /// by Read. A missing column or a NULL value throws; the error is logged, and the fields
        /// set so far keep their new values.
        /// </summary>
        private void ReadDbConuters(DbDataReader dbDataReader, QueueStatSnapshot dbSnapshot)
        {
            try
            {
                dbSnapshot.DroppedInWait = dbDataReader.GetInt64(dbDataReader.GetOrdinal("dropped_before_poll"));
                dbSnapshot.ReqCallBacks = dbDataReader.GetInt64(dbDataReader.GetOrdinal("callbacks_requested"));
                dbSnapshot.DroppedInPoll = dbDataReader.GetInt64(dbDataReader.GetOrdinal("dropped_before_delivery"));
                dbSnapshot.CallsExpired = dbDataReader.GetInt64(dbDataReader.GetOrdinal("calls_wait_time_expired"));
                dbSnapshot.ServicedCalls = dbDataReader.GetInt64(dbDataReader.GetOrdinal("serviced_calls"));
                dbSnapshot.DroppedByQMCalls = dbDataReader.GetInt64(dbDataReader.GetOrdinal("calls_forcely_dropped"));
                dbSnapshot.TotalWaitTime = dbDataReader.GetInt64(dbDataReader.GetOrdinal("total_wait_time"));
                dbSnapshot.TotalTalkTime = dbDataReader.GetInt64(dbDataReader.GetOrdinal("total_talk_time"));
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while reading the db counters for queue ID: {0}",
                                        dbSnapshot.Q_ID)  , QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }


        /// <summary>
        /// Same column mapping as the overload above, but into a QSnapshot. The error log reads the
        /// snapshot's Queue, which GetLastQSnapshotFromDB sets before calling.
        /// </summary>
        private void ReadDbConuters(DbDataReader dbDataReader, QSnapshot dbSnapshot)
        {
            try
            {
                dbSnapshot.DroppedInWait = dbDataReader.GetInt64(dbDataReader.GetOrdinal("dropped_before_poll"));
                dbSnapshot.CallsReqCallBack = dbDataReader.GetInt64(dbDataReader.GetOrdinal("callbacks_requested"));
                dbSnapshot.CallsDroppedInPoll = dbDataReader.GetInt64(dbDataReader.GetOrdinal("dropped_before_delivery"));
                dbSnapshot.CallsExpired = dbDataReader.GetInt64(dbDataReader.GetOrdinal("calls_wait_time_expired"));
                dbSnapshot.CallsServiced = dbDataReader.GetInt64(dbDataReader.GetOrdinal("serviced_calls"));
                dbSnapshot.CallsDroppedByQM = dbDataReader.GetInt64(dbDataReader.GetOrdinal("calls_forcely_dropped"));
                dbSnapshot.TotalWaitTime = dbDataReader.GetInt64(dbDataReader.GetOrdinal("total_wait_time"));
                dbSnapshot.TotalTalkTime = dbDataReader.GetInt64(dbDataReader.GetOrdinal("total_talk_time"));
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while reading the db counters for queue ID: {0}",
                                        dbSnapshot.Queue.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }


        /// <summary>
        /// Finds or creates the agent's baseline for this queue. When a start time is set, it fills
        /// the baseline from the stored agent row nearest to that time, using the same nearest-row
        /// rule as the queue reload. Unlike the queue baseline, it is not reset first, so with no
        /// start time or no earlier row it keeps the values it had.
        /// </summary>
        private void ReloadCountersForAg(Extension ext, Queue queue, DateTime? snapshotTime)
        {
            DbDataReader prevDataReader = null;
            DbDataReader nextDataReader = null;

            try
            {
                if (ext == null || queue == null)
                {
                    Utilities.PrintLogMess(
                        String.Format("Cannot load the counters for agent:{0} of queue: {1}",
                                       ext != null ? ext.Number : "unknown", queue != null ? queue.Number : "unknown"), QStatLogLevel.Error);
                    return;
                }

                int qID = queue.GetHashCode();
                int extID = ext.GetHashCode();

                if (!_qIDAgIDToInitialAgSnashot.ContainsKey(qID))
                    _qIDAgIDToInitialAgSnashot[qID] = new ThreadSafeDictionary<int, AgentSnashot>();
                if (!_qIDAgIDToInitialAgSnashot[qID].ContainsKey(extID))
                    _qIDAgIDToInitialAgSnashot[qID][extID] = new AgentSnashot(qID, extID);

                AgentSnashot agDbSnapshot  = _qIDAgIDToInitialAgSnashot[qID][extID];

                #region reset counters after the snapshot time we've changed

                if (snapshotTime != null)
                {
                    DateTime? timeOfUpdatePrev = null;
                    DateTime? timeOfUpdateNext = null;

                    // The agent query template is given seven arguments: queue UUID and number,
                    // agent UUID and number, comparison operator, time and sort order.
                    string queueSnapshotQuery = Utilities.stAgentSnapshotQuery;

                    string sqlQuery = String.Format(queueSnapshotQuery,
                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number),
                                        EscapeSqlValue(Utilities.GetDNUUID(ext)), EscapeSqlValue(ext.Number),
                                        "<=", snapshotTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), "desc");

                    prevDataReader = Utilities.ExecDRQuery(sqlQuery);

                    //shows that we've found the record
                    if (prevDataReader != null && prevDataReader.HasRows)
                    {
                        prevDataReader.Read();
                        timeOfUpdatePrev = prevDataReader.GetDateTime(prevDataReader.GetOrdinal("timeofupdate"));
                    }


                    if (timeOfUpdatePrev != null && timeOfUpdatePrev.Value == snapshotTime.Value)
                        ReadAgentDbCounters(prevDataReader, agDbSnapshot);
                    else if (timeOfUpdatePrev != null)
                    {
                        string queueSnapshotNextQuery = Utilities.stAgentSnapshotQuery;
                        sqlQuery = String.Format(queueSnapshotNextQuery,
                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number),
                                        EscapeSqlValue(Utilities.GetDNUUID(ext)), EscapeSqlValue(ext.Number),
                                        ">", snapshotTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), "asc");

                        nextDataReader = Utilities.ExecDRQuery(sqlQuery);

                        //shows that we've found the record
                        if (nextDataReader != null && nextDataReader.HasRows)
                        {
                            nextDataReader.Read();
                            timeOfUpdateNext = nextDataReader.GetDateTime(nextDataReader.GetOrdinal("timeofupdate"));

                            if (timeOfUpdateNext.Value - snapshotTime.Value <
                                        snapshotTime.Value - timeOfUpdatePrev.Value)
                                ReadAgentDbCounters(nextDataReader, agDbSnapshot);
                            else
                                ReadAgentDbCounters(prevDataReader, agDbSnapshot);
                        }
                        else
                            ReadAgentDbCounters(prevDataReader, agDbSnapshot);
                    }

                    #endregion
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(
                    String.Format("An error appeared while reading the initial agent snapshot for agent: {0} of queue {1}", 
                                        ext != null ? ext.Number : "", queue != null ? queue.Number : ""), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                if (prevDataReader != null)
                    prevDataReader.Close();

                if (nextDataReader != null)
                    nextDataReader.Close();
            }
        }

        /// <summary>
        /// Agents have baselines only for serviced calls, dropped calls and talk time. The reader
        /// must already be positioned on a row.
        /// </summary>
        private void ReadAgentDbCounters(DbDataReader dbDataReader, AgentSnashot agDbSnapshot)
        {            
            try
            {
                agDbSnapshot.ServicedCalls = dbDataReader.GetInt64(dbDataReader.GetOrdinal("serviced_calls"));
                agDbSnapshot.DroppedCalls = dbDataReader.GetInt64(dbDataReader.GetOrdinal("dropped_calls"));
                agDbSnapshot.TotalTalkTime = dbDataReader.GetInt64(dbDataReader.GetOrdinal("total_talk_time"));

            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error appeared while reading the db counters for queue ID: {0}",
                                        agDbSnapshot.AgentExt != null ? agDbSnapshot.AgentExt.Number : ""), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

        #endregion


        #region Stat Returning Functions
        /// <summary>
        /// qID -1 asks for the global snapshot, which is null when global counters are off. For a
        /// tracked queue without a cached snapshot, one is built from the object model's current
        /// statistics without raising events. The returned object is the live cache entry, which
        /// later events keep modifying; an untracked qID gives null.
        /// </summary>
        public QSnapshot GetLastQueueSnapshot(int qID)
        {
            if (qID == -1)
            {
                if (_sendGlobalCountersUp)
                    return globalSnapshot;
                return null;
            }

            try
            {
                Monitor.Enter(_stopEvents);

                if (_qIDToQSnashot.ContainsKey(qID))
                {
                    return _qIDToQSnashot[qID].First;
                }
                else if (_qIDToQueue.ContainsKey(qID))
                {
                    _qIDToQSnashot[qID] = new Pair<QSnapshot, QSnapshot>(new QSnapshot(),
                        _sendGlobalCountersUp ? new QSnapshot() : null);
                    // This parses even when QueueStatUpdated has no subscriber, because
                    // HandleQueueStat's early return applies only when notifying.
                    HandleQueueStat(PhoneSystem.Root.CreateStatistics(String.Format("T0.Q{0}",
                                                                _qIDToQueue[qID].Number)), false);
                    return _qIDToQSnashot[qID].First;
                }

                return null;
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }
        }

        /// <summary>
        /// Both the queue and the extension must already be tracked. Returns the live cached
        /// snapshot when there is one; otherwise LoadAgentSnapshot builds it from the object model
        /// or, failing that, from the database. Errors are logged and give null.
        /// </summary>
        public AgentSnashot GetLastAgSnapshot(Extension ext, Queue queue)
        {
            if (ext == null || queue == null)
            {
                Utilities.PrintLogMess(
                    String.Format("Cannot obtain the last snapshot for agent:{0} of queue: {1}",
                                    ext!=null?ext.Number:"unknown", queue!=null?queue.Number:"unknown"), QStatLogLevel.Error);
                return null;
            }

            if (!_qIDToQueue.ContainsKey(queue.GetHashCode()) ||
                    !_agIDToAgent.ContainsKey(ext.GetHashCode()))
            {
                Utilities.PrintLogMess(
                    String.Format("The provided agent is not member of any queues. Agent:{0} of Queue: {1}",
                                    ext != null ? ext.Number : "unknown", queue != null ? queue.Number : "unknown"), QStatLogLevel.Error);
                return null;
            }
            
            try
            {
                // The membership checks above run before the lock and are repeated under it in the
                // else branch.
                Monitor.Enter(_stopEvents);

                int qID = queue.GetHashCode();
                int agID = ext.GetHashCode();
                
                if (_qIDAgIDToAgSnashot.ContainsKey(qID) && _qIDAgIDToAgSnashot[qID].ContainsKey(agID))
                    return _qIDAgIDToAgSnashot[qID][agID];
                else  if (_qIDToQueue.ContainsKey(qID) && _agIDToAgent.ContainsKey(agID))
                    return LoadAgentSnapshot(queue, ext, qID, agID);
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(
                    String.Format("An error occurred while obtaining the last agent snapshot for agent:{0}, queue:{1}",
                                    ext!=null?ext.Number:"unknown", queue!=null?queue.Number:"unknown"), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }

            return null;
        }

        /// <summary>
        /// Asks the object model for T0.Q&lt;queue&gt;.A&lt;agent&gt;, for example T0.Q800.A101,
        /// without notifying. HandleAgentSnapshot ignores everything while AgentSnapshotUpdated has
        /// no subscribers, so in that case the database path below is taken.
        /// </summary>
        private AgentSnashot LoadAgentSnapshot(Queue queue, Extension ext, int qID, int agID)
        {
            string statName = String.Format("T0.Q{0}.A{1}", queue.Number, ext.Number);

            HandleAgentSnapshot(PhoneSystem.Root.CreateStatistics(statName), false);

            if(_qIDAgIDToAgSnashot.ContainsKey(qID) && _qIDAgIDToAgSnashot[qID].ContainsKey(agID))
                return _qIDAgIDToAgSnashot[qID][agID];

            //we cannot obtain the snapshot from OM. So trying db
            return GetLastAgentSpshotFromDB(ext, queue);
        }

        /// <summary>
        /// Reads the call IDs directly from the object model, without touching tracked state or
        /// locks. Returns true only when both keys are present. queueCallID may already be set when
        /// it returns false because PollingCallUID was missing.
        /// </summary>
        public bool GetQueueCallID(string queueNo, string agentNo, ref string queueCallID, ref string agCallID)
        {
            try
            {
                string statName = String.Format("T0.Q{0}.A{1}", queueNo, agentNo);

                Statistics stat = PhoneSystem.Root.CreateStatistics(statName);
                if (stat.Content.ContainsKey("QueueCallUID"))
                {
                    queueCallID = stat.Content["QueueCallUID"];
                    if (stat.Content.ContainsKey("PollingCallUID"))
                    {
                        agCallID = stat.Content["PollingCallUID"];
                        return true;
                    }
                }
            }
            catch(Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error occurred while obtaining queue call ID for agent:{0}, queue:{1}",
                                            agentNo, queueNo), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }

            return false;
        }

        /// <summary>
        /// Returns the live AgentData of a tracked extension, or null.
        /// </summary>
        public AgentData GetQueueStatus(Extension ext)
        {
            try
            {
                //lock stopEvent to prevent blocking when calling GetDN, and GetLastSnapshot
                Monitor.Enter(_stopEvents);

                int dnID = ext.GetHashCode();
                if (_agIDToAgent.ContainsKey(dnID))
                {
                    return _agIDToAgent[dnID]; 
                }
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }

            return null;
        }

        /// <summary>
        /// Fills the given snapshot from the latest stored row for the queue, shifted by the
        /// queue's baseline; a missing baseline is loaded first. If no row is found, only Queue and
        /// StatName are set. Afterwards, with global counters on, the queue's cached pair feeds
        /// UpdateGlobalSnapshot without notifying.
        /// </summary>
        private void GetLastQSnapshotFromDB(QSnapshot qSnapshotToUp, int qID, Queue queue)
        {
            DbDataReader dbReader = null;
            try
            {
                qSnapshotToUp.Queue = queue;
                qSnapshotToUp.StatName = String.Format("T0.Q{0}", queue.Number);

                dbReader = Utilities.ExecDRQuery(String.Format(Utilities.stLastQueueSnapshotQuery, 
                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number)));

                if (dbReader != null && dbReader.HasRows)
                {
                    //just in case
                    if (!_qIDToStartTimeSnapshot.ContainsKey(qID))
                        ReloadCountersForQueue(queue, _snapshotDateTime);

                    QueueStatSnapshot qStartSnapshot;
                    if (_qIDToStartTimeSnapshot.ContainsKey(qID))
                        qStartSnapshot = _qIDToStartTimeSnapshot[qID];
                    else
                        qStartSnapshot = new QueueStatSnapshot(qID);

                    dbReader.Read();

                    ReadDbConuters(dbReader, qSnapshotToUp);

                    qSnapshotToUp.DroppedInWait -= qStartSnapshot.DroppedInWait;
                    qSnapshotToUp.CallsReqCallBack -= qStartSnapshot.ReqCallBacks;
                    qSnapshotToUp.CallsDroppedInPoll -= qStartSnapshot.DroppedInPoll;
                    qSnapshotToUp.CallsExpired -= qStartSnapshot.CallsExpired;
                    qSnapshotToUp.CallsServiced -= qStartSnapshot.ServicedCalls;
                    qSnapshotToUp.CallsDroppedByQM -= qStartSnapshot.DroppedByQMCalls;
                    qSnapshotToUp.TotalTalkTime -= qStartSnapshot.TotalTalkTime;
                    qSnapshotToUp.TotalWaitTime -= qStartSnapshot.TotalWaitTime;
                    qSnapshotToUp.LongestWaitTime -= qStartSnapshot.LongestWaitTime;
                }
                
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format("An error occurred while getting the last queue snapshot from DB for queue: {0}",
                                            queue.Number), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                if (dbReader != null)
                    dbReader.Close();
            }


            if (_sendGlobalCountersUp && _qIDToQSnashot.ContainsKey(qID))
            {
                UpdateGlobalSnapshot(_qIDToQSnashot[qID], false);
            }
        }

        /// <summary>
        /// Finds or creates the cached snapshot for the pair. Only a snapshot created by this call
        /// is filled from the latest stored row. Whenever a row exists, the agent baseline is
        /// subtracted, after loading it first if it is missing. The snapshot is returned even when
        /// no row was found.
        /// </summary>
        private AgentSnashot GetLastAgentSpshotFromDB(Extension ext, Queue queue)
        {
            DbDataReader dbReader = null;
            AgentSnashot agSnapshotToReturn = null;

            try
            {
                int qID = queue.GetHashCode();
                int agID = ext.GetHashCode();

                bool shouldReloadCounters = false;
                if (!_qIDAgIDToAgSnashot.ContainsKey(qID))
                    _qIDAgIDToAgSnashot[qID] = new ThreadSafeDictionary<int, AgentSnashot>();
                if (!_qIDAgIDToAgSnashot[qID].ContainsKey(agID))
                {
                    _qIDAgIDToAgSnashot[qID][agID] = new AgentSnashot(qID, agID);
                    shouldReloadCounters = true;
                }
                agSnapshotToReturn = _qIDAgIDToAgSnashot[qID][agID];

                dbReader = Utilities.ExecDRQuery(
                            String.Format(Utilities.stLastAgentSnapshotQuery,
                                        EscapeSqlValue(Utilities.GetDNUUID(queue)), EscapeSqlValue(queue.Number),
                                        EscapeSqlValue(Utilities.GetDNUUID(ext)), EscapeSqlValue(ext.Number)));

                if (dbReader != null && dbReader.HasRows)
                {
                    if(!_qIDAgIDToInitialAgSnashot.ContainsKey(qID) || 
                            !_qIDAgIDToInitialAgSnashot[qID].ContainsKey(agID))
                        ReloadCountersForAg(ext, queue, _snapshotDateTime);

                    //after reading the counters from db we gonna shift stat by it's initial values
                    if (shouldReloadCounters)
                    {
                        dbReader.Read();

                        ReadAgentDbCounters(dbReader, agSnapshotToReturn);
                    }

                    AgentSnashot initialAgSnapshot;
                    if(_qIDAgIDToInitialAgSnashot.ContainsKey(qID) && 
                            _qIDAgIDToInitialAgSnashot[qID].ContainsKey(agID))
                        initialAgSnapshot = _qIDAgIDToInitialAgSnashot[qID][agID];
                    else
                        initialAgSnapshot = new AgentSnashot(qID, agID);
                                        

                    agSnapshotToReturn.ServicedCalls -= initialAgSnapshot.ServicedCalls;
                    agSnapshotToReturn.DroppedCalls -= initialAgSnapshot.DroppedCalls;
                    agSnapshotToReturn.TotalTalkTime -= initialAgSnapshot.TotalTalkTime;

                    return agSnapshotToReturn;
                }

            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(
                        String.Format("An error occurred while getting the last agent snapshot from DB for agent: {0} of queue: {1}",
                            ext != null ? ext.Number : "unknown", queue != null ? queue.Number : "unknown"), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
            finally
            {
                if (dbReader != null)
                    dbReader.Close();
            }

            return agSnapshotToReturn;
        }
        #endregion

        #region Static Utilities

        /// <summary>
        /// Gets the Root instance of the Queue Stat Processor.
        /// </summary>
        public static QueueStatProcessor Root
        {
            // Creates the single instance on first access; later accesses return the same object.
            get
            {
                if (s_QStatProcessor == null)
                    s_QStatProcessor = new QueueStatProcessor();

                return s_QStatProcessor;
            }
        }

        #endregion

        #region Loading queues and reloading counters

        /// <summary>
        /// For each extension member, maps its number, creates its AgentData if it is new, records
        /// this queue as a parent, and then loads its snapshot from the object model or the
        /// database. A failure for one agent is logged, and the remaining agents are still loaded.
        /// </summary>
        private void LoadQueueMembers(Queue queue)
        {            
            int dnHashID;
            int queueID = queue.GetHashCode();
            foreach (DN dn in queue.Members)
            {
                if (dn is Extension)
                {
                    dnHashID = dn.GetHashCode();
                    _dnNoToID[dn.Number] = dnHashID;

                    if (!_agIDToAgent.ContainsKey(dnHashID))
                    {
                        AgentData agData = new AgentData(dn as Extension);
                        
                        if (_qIDAgIDToAgSnashot.ContainsKey(queueID))
                            UpdateAgSnapshotOnAgentAdded(queueID, agData);

                        _agIDToAgent[dnHashID] = agData;
                    }

                    _agIDToAgent[dnHashID].ParentQueuesSet.Add(queueID);

                    //setting the counters after for a reason
                    try
                    {                        
                        LoadAgentSnapshot(queue, (Extension)dn, queueID, dnHashID);
                    }
                    catch (Exception e)
                    {
                        Utilities.PrintLogMess(String.Format(@"An error occurred while loading agent stanpshot for agent: {0} 
                                                        of queue: {1}", dn, queue), QStatLogLevel.Error);
                        Utilities.PrintException(e);
                    }
                }
            }
        }

        /// <summary>
        /// The queue must already have an entry in _qIDAgIDToAgSnashot, which both callers check.
        /// This method can only set IsLoggedIn to true, never clear it.
        /// </summary>
        private void UpdateAgSnapshotOnAgentAdded(int qID, AgentData agentData)
        {
            if (_qIDAgIDToAgSnashot[qID].ContainsKey(agentData.ID) && 
                    agentData.IsAgentLoggedInQ(qID))
                _qIDAgIDToAgSnashot[qID][agentData.ID].IsLoggedIn = true;
        }
        #endregion

        #region Thread Safe Wrappers

        /// <summary>
        /// Lookup under _stopEvents that gives null for an unknown ID. It is reentrant, so handlers
        /// already holding the lock can call it.
        /// </summary>
        internal Queue GetQueue(int qId)
        {
            try
            {
                //lock stopEvent to prevent blocking when calling GetDN, and GetLastSnapshot
                Monitor.Enter(_stopEvents);

                if (_qIDToQueue.ContainsKey(qId))
                    return _qIDToQueue[qId];
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }

            return null;
        }


        /// <summary>
        /// Returns the Extension held by the agent record, or null for an unknown ID. The result is
        /// also null for a record whose Agent HandleDnDelete has cleared.
        /// </summary>
        internal Extension GetAgent(int agID)
        {
            try
            {
                //lock stopEvent to prevent blocking when calling GetDN, and GetLastSnapshot
                Monitor.Enter(_stopEvents);

                if (_agIDToAgent.ContainsKey(agID))
                    return _agIDToAgent[agID].Agent;
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }

            return null;
        }

        /// <summary>
        /// Same locked lookup as GetAgent, but returns the whole live record.
        /// </summary>
        internal AgentData GetAgentData(int agID)
        {
            try
            {
                //lock stopEvent to prevent blocking when calling GetDN, and GetLastSnapshot
                Monitor.Enter(_stopEvents);

                if (_agIDToAgent.ContainsKey(agID))
                    return _agIDToAgent[agID];

                return null;
            }
            finally
            {
                Monitor.Exit(_stopEvents);
            }            
        }


        /// <summary>
        /// Exposes the live dictionary itself, so callers see additions and removals made by the
        /// event thread.
        /// </summary>
        public ThreadSafeDictionary<int, Queue> QueueIDToQueue
        {
            get
            {
                return _qIDToQueue;
            }
        }

        /// <summary>
        /// Also exposes the live nested dictionaries; their values are the cached snapshot objects
        /// that events keep updating.
        /// </summary>
        public ThreadSafeDictionary<int, ThreadSafeDictionary<int, AgentSnashot>> QIdToAgIDToAgSnapshot
        {
            get
            {
                return _qIDAgIDToAgSnashot;
            }
        }

        #endregion

        #region Handling Agent Status Change

        /// <summary>
        /// Raises AgentSnapshotUpdated unconditionally, without the change check that
        /// HandleAgentSnapshot applies.
        /// </summary>
        internal void SendAgSnapshotUp(AgentSnashot agSnapshot)
        {
            if (agentStatEvHandler != null)
                        agentStatEvHandler(agSnapshot);
        }
        /// <summary>
        /// Acts only when the agent is tracked and already has a snapshot for the queue; otherwise
        /// it logs an error. It sets the snapshot's login flag, updates the AgentData's queue login
        /// state, and notifies subscribers. It does not take _stopEvents.
        /// </summary>
        public void SetQueueStatus(bool logIn, int agID, int qID, string agNo, string qNo)
        {
            try
            {             
                if (_agIDToAgent.ContainsKey(agID) && _qIDAgIDToAgSnashot.ContainsKey(qID)
                    && _qIDAgIDToAgSnashot[qID].ContainsKey(agID))
                {
                    AgentSnashot agSnapshot = _qIDAgIDToAgSnashot[qID][agID];

                    //the order of branches below is important

                    agSnapshot.IsLoggedIn = logIn;
                    
                    AgentData agData = _agIDToAgent[agID];

                    if (logIn)
                        agData.LogInAgToQueue(qID, qNo, _qIDToQueue);
                    else
                        agData.LogOutAgentFromQ(qID, qNo, _qIDToQueue);                    

                    if (agentStatEvHandler != null)
                        agentStatEvHandler(agSnapshot);
                }
                else
                {
                    Utilities.PrintLogMess(String.Format(@"Could not find agent: {0} 
                        of queue:{1} while trying to change queuue status to log in/out: {2}",
                                                agNo, qNo, logIn), QStatLogLevel.Error);
                }
            }
            catch (Exception e)
            {
                Utilities.PrintLogMess(String.Format(@"An error occurred while changing login status for agent: {0} 
                                                        of queue: {1} to log in/out: {2}",
                                                agNo, qNo, logIn), QStatLogLevel.Error);
                Utilities.PrintException(e);
            }
        }

        #endregion
    }
}
