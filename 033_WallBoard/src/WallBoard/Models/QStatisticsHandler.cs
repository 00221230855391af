/*
 * Lazily created singleton that links the queue statistics processor to the wall board web
 * sockets. StartQStatProcessor subscribes to the processor's added/updated, deleted and snapshot
 * events, then loads every existing queue into queueDataDict, keyed by the queue's GetHashCode().
 * queueSessionHash holds the queue IDs that browser sessions have asked for. A snapshot is pushed
 * only for a queue that appears in both collections, and a timer pings each watched queue ID. The
 * class also reads the wall board XML configuration and answers the licence check.
 */
using System;
using System.Threading;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using cmStatus;
using QStatProcessor;
using QStatProcessor.SafeCollections;
using AssistantClient.Web.Utilities;
using Sollavex.Assistant.Utilities;
using WallBoard.Utils;
using SOLLAVEX.Configuration;
using GenericUtilsNet;

namespace WallBoard.Models
{
    public class QStatisticsHandler
    {
        /// <summary>
        /// Set by Root the first time it is accessed, and reused after that.
        /// </summary>
        private static QStatisticsHandler stQStatHandler = null;
        /// <summary>
        /// This class only ever takes the lock in read mode, in ReadQueuesConfiguration and the two
        /// send methods.
        /// </summary>
        private ReaderWriterLockSlim thisLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Serializes the processor's add, update and delete events with the initial queue load in
        /// StartQStatProcessor.
        /// </summary>
        private object _syncQueueEvents;
        /// <summary>
        /// Keyed by the configuration Queue's GetHashCode(). That value is compared with the queue
        /// ID a browser sends, and it is also passed to SendToAll to route messages.
        /// </summary>
        private ThreadSafeDictionary<int, QData> queueDataDict;
        /// <summary>
        /// Static because the static timer callback KeepAliveClients reads it. It is created in the
        /// instance constructor, so it stays null until Root is first used.
        /// </summary>
        private static ThreadSafeHashSet<int> queueSessionHash;
        private TimerCallback _pingTimerCallBack = new TimerCallback(KeepAliveClients);
        private Timer _pingTimer;
        /// <summary>
        /// Ping period in seconds. The KeepAliveInterval app setting replaces it when the setting
        /// is present.
        /// </summary>
        private int _keepAliveInterval = 15; //in seconds
        private string _licensePath;
        private Licence _license;

        /// <summary>
        /// The collections must be created before Initialize. The timer it starts fires after 100
        /// ms, and KeepAliveClients then enumerates queueSessionHash.
        /// </summary>
        private QStatisticsHandler()
        {
            _syncQueueEvents = new object();
            queueDataDict = new ThreadSafeDictionary<int, QData>();
            queueSessionHash = new ThreadSafeHashSet<int>();
            Initialize();
            InitLicense();
        }

        public static QStatisticsHandler Root
        {
            get 
            {
                if(stQStatHandler == null)
                {
                    stQStatHandler = new QStatisticsHandler();
                }
                return stQStatHandler;
            }
        }

        internal ThreadSafeDictionary<int, QData> QueueDataDict
        {
            get 
            {
                return queueDataDict;
            }
        }

        internal ThreadSafeHashSet<int> QueueSessionHash
        {
            get 
            {
                return queueSessionHash;
            }
        }

        private void Initialize()
        {
            try
            {
                string keepAliveSetting = ConfigurationManager.AppSettings["KeepAliveInterval"];
                if (!String.IsNullOrEmpty(keepAliveSetting))
                {
                    // A non-numeric setting makes Convert.ToInt32 throw before the timer is
                    // created. No pings then run, and the error is only logged.
                    _keepAliveInterval = Convert.ToInt32(keepAliveSetting);
                }
                // With the default of 15, the first ping goes out after 100 ms and the next ones
                // every 15000 ms.
                _pingTimer = new Timer(_pingTimerCallBack, null, 100, _keepAliveInterval * 1000);
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while initializing QStatisticsHandler");
                Log.Exception(ex);
            }
        }

        private static void KeepAliveClients(object stateInfo)
        {
            WebSocketMessage keepAliveMessage;
            // Sends one KeepAlive message for each watched queue ID and passes that ID to
            // SendToAll.
            foreach (int queueID in queueSessionHash)
            {
                keepAliveMessage = new WebSocketMessage();
                keepAliveMessage.key = "KeepAlive";
                keepAliveMessage.value = "Ping";
                WebSocketHandler.Root.SendToAll(keepAliveMessage.ToJSONString(), queueID);
            }
        }

        internal void AddQueue(SOLLAVEX.Configuration.Queue queue)
        {
            try
            {
                // If the queue is already present it is left as it is, so AddQueue never
                // overwrites existing data.
                if (!queueDataDict.ContainsKey(queue.GetHashCode()))
                {
                    QData qdata = new QData();
                    qdata.Update(queue);
                    queueDataDict.Add(queue.GetHashCode(), qdata);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while adding a queue");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// An unknown ID is ignored.
        /// </summary>
        internal void RemoveQueue(int queueID)
        {
            try
            {
                if (queueDataDict.ContainsKey(queueID))
                {
                    queueDataDict.Remove(queueID);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while removing a queue");
                Log.Exception(ex);
            }
        }

        internal void UpdateQueue(SOLLAVEX.Configuration.Queue queue)
        {
            try
            {
                if (queueDataDict.ContainsKey(queue.GetHashCode()))
                {
                    queueDataDict[queue.GetHashCode()].Update(queue);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while removing a queue");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Adding the same ID twice still leaves a single entry.
        /// </summary>
        internal void AddQueueSession(int queueID)
        {
            try
            {
                if (!queueSessionHash.Contains(queueID))
                {
                    queueSessionHash.Add(queueID);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while adding a queue session");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// WallBoardSessions calls this once no session watches the ID any more, which stops
        /// snapshot pushes and pings for that queue.
        /// </summary>
        internal void RemoveQueueSession(int queueID)
        {
            try
            {
                if (queueSessionHash.Contains(queueID))
                {
                    queueSessionHash.Remove(queueID);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while removing a queue session");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// The handlers are attached before Initialize. The initial load then runs under
        /// _syncQueueEvents, so handlers that arrive during the loop wait until every known queue
        /// has been added.
        /// </summary>
        internal void StartQStatProcessor()
        {
            try
            {
                QueueStatProcessor statProc = QueueStatProcessor.Root;
                statProc.QueueDeleted += new QueueStatProcessor.QueueDeletedHandler(statProc_QueueDeleted);
                statProc.QueueUpdated += new QueueStatProcessor.Action<SOLLAVEX.Configuration.Queue, bool>(statProc_QueueUpdated);
                statProc.QueueStatUpdated += new QueueStatProcessor.QueueStatEvHandler(statProc_QueueStatUpdated);
                statProc.Initialize(new QStatLogger(), false);
                lock(_syncQueueEvents)
                {
                    foreach (SOLLAVEX.Configuration.Queue queue in statProc.QueueIDToQueue.Values)
                    {
                        AddQueue(queue);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while initializing the statistic handler");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns the deserialized QConfigRoot, or null when the file is missing or reading fails,
        /// so callers must handle null.
        /// </summary>
        internal QConfigRoot ReadQueuesConfiguration()
        {
            thisLock.EnterReadLock();
            try
            {
                string queueConfigPath = Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.WallBoardPath);
                XmlSerializer serializer = new XmlSerializer(typeof(QConfigRoot));
                if (File.Exists(queueConfigPath))
                {
                    TextReader tr = new StreamReader(queueConfigPath);
                    try
                    {
                        // DTD processing is prohibited and no resolver is set, so the XML cannot
                        // pull in external entities or documents.
                        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                        using (XmlReader reader = XmlReader.Create(tr, settings))
                        {
                            return (QConfigRoot)serializer.Deserialize(reader);
                        }
                    }
                    finally
                    {
                        // CloseInput defaults to false, so disposing the XmlReader leaves tr open;
                        // this finally closes the StreamReader.
                        tr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while reading queues configuration");
                Log.Exception(ex);

            }
            finally
            {
                thisLock.ExitReadLock();
            }
            // Reached only when the file is absent or an exception has been logged.
            return null;
        }

        /// <summary>
        /// Updates the queue's QData with the snapshot first, then sends its JSON as a
        /// QueueDataUpdate message. This happens only if a session watches the queue and
        /// queueDataDict knows it.
        /// </summary>
        private void SendQueueStatUpdate(QSnapshot qSnapshot)
        {
            thisLock.EnterReadLock();
            try
            {
                int queueKey = qSnapshot.Queue.GetHashCode();
                if (queueSessionHash.Contains(queueKey) && queueDataDict.ContainsKey(queueKey))
                {
                    QData queueData = queueDataDict[queueKey];
                    queueData.Update(qSnapshot);
                    WebSocketMessage outgoingMessage = new WebSocketMessage();
                    outgoingMessage.key = "QueueDataUpdate";
                    outgoingMessage.value = queueData.ToJSONString();
                    WebSocketHandler.Root.SendToAll(outgoingMessage.ToJSONString(), queueKey);
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while sending client updates");
                Log.Exception(ex);
            }
            finally
            {
                thisLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Sends the queue's new name and number as a QueueUpdate message. Unlike
        /// SendQueueStatUpdate, it does not check queueSessionHash first.
        /// </summary>
        private void SendQueueUpdate(SOLLAVEX.Configuration.Queue queue)
        {
            thisLock.EnterReadLock();
            try
            {
                if (queueDataDict.ContainsKey(queue.GetHashCode()))
                {
                    QBody q = new QBody();
                    q.Update(queue);

                    WebSocketMessage outgoingMessage = new WebSocketMessage();
                    outgoingMessage.key = "QueueUpdate";
                    outgoingMessage.value = q.ToJSONString();
                    WebSocketHandler.Root.SendToAll(outgoingMessage.ToJSONString(), queue.GetHashCode());
                    Log.Info(String.Format("[WEBSOCKET:QUEUE-UPDATE] [QUEUE: {0}] {1}", queue.Number, outgoingMessage.value));
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while sending client updates");
                Log.Exception(ex);
            }
            finally
            {
                thisLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Runs when a browser registers a queue ID, so the browser gets the last known values at
        /// once. A null snapshot sends nothing, and the snapshot's own queue hash decides whether
        /// the push goes out.
        /// </summary>
        internal void SendInitialSnapshotUpdate(int queueID)
        {
            try
            {
                QSnapshot qSnapshot = QueueStatProcessor.Root.GetLastQueueSnapshot(queueID);
                if (qSnapshot != null)
                {
                    SendQueueStatUpdate(qSnapshot);
                }
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred while sending initial queue snapshot for queue id: {0}", queueID));
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// An added queue only gets a data entry. An existing queue is reported to clients only if
        /// its name or number changed. Example: a queue renamed with the same number goes through
        /// UpdateQueue and sends a QueueUpdate, while a change to any other field sends nothing.
        /// </summary>
        void statProc_QueueUpdated(SOLLAVEX.Configuration.Queue updatedQueue, bool isAdded)
        {
            Log.Debug(String.Format("Queue: {0}; added/updated: {1}", updatedQueue, isAdded));

            try
            {
                lock (_syncQueueEvents)
                {
                    if (isAdded)
                    {
                        AddQueue(updatedQueue);
                    }
                    else if (queueDataDict.ContainsKey(updatedQueue.GetHashCode()))
                    {
                        QData existingQueueData = queueDataDict[updatedQueue.GetHashCode()];
                        if (existingQueueData.Name != updatedQueue.Name || existingQueueData.Number != updatedQueue.Number)
                        {
                            UpdateQueue(updatedQueue);
                            SendQueueUpdate(updatedQueue);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred while processing a queue added/updated: {0}; event for Queue: {1}", isAdded, updatedQueue));
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Removes the queue's data entry under the event lock, keyed by the DN's GetHashCode().
        /// Sessions that watch that ID stay in queueSessionHash.
        /// </summary>
        void statProc_QueueDeleted(SOLLAVEX.Configuration.DN delQueue)
        {
            if (delQueue == null)
            {
                return;
            }
            Log.Debug(String.Format("Queue Deleted: {0}", delQueue));
            try
            {
                lock (_syncQueueEvents)
                {
                    RemoveQueue(delQueue.GetHashCode());
                }
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred while processing the queue deleted event for queue: {0}", delQueue));
                Log.Exception(ex);
            }
        }

        void statProc_QueueStatUpdated(QSnapshot qSnapshot)
        {
            // A snapshot with no Queue is not tied to any queue and is never sent to clients.
            if (qSnapshot.Queue == null)
            {
                Log.Debug("Ignore global snapshot");
                return;
            }

            try
            {
                //send queue statistics to all outgoing connections
                SendQueueStatUpdate(qSnapshot);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred while processing a queue snapshot update for Queue: {0}", qSnapshot.Queue));
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Only prepares the licence object and its path. The file itself is read later by
        /// LoadLicense.
        /// </summary>
        private void InitLicense()
        {
            try
            {
                _licensePath = Path.Combine(SollavexPaths.AppDataPath, SollavexPaths.LicencePath);
                _license = new Licence();
                _license.setRegistryPath(GlobalProperties.RegPath);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred when initializing license"));
                Log.Exception(ex);
            }
        }

        internal void LoadLicense()
        {
            try
            {
                // A failure here is only logged, and IsCCEEnabled still queries the licence object
                // as it is.
                _license.LoadLicenceFile(_licensePath);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("An error occurred when loading license"));
                Log.Exception(ex);
            }            
        }

        /// <summary>
        /// Returns false when there is no licence object or when the GENERIC2 module reports "n/a"
        /// or "Expired". Any other value, including null or empty, counts as enabled.
        /// </summary>
        internal bool IsCCEEnabled()
        {
            if(_license == null)
            {
                return false;
            }
            string ks = _license.GetModuleInfo("GENERIC2");
            if (ks == "n/a" || ks == "Expired")
            {
                return false;
            }
            return true;
        }
    }
}
