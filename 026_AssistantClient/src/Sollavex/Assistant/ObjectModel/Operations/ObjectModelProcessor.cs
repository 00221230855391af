using System;
using SOLLAVEX.Configuration;
using LoggerNet;
using Sollavex.Assistant.Utilities;
using System.Threading;
using System.Collections.Generic;
using AssistantClient.Web.Models.ObjectModelOperations;
using AssistantClient.Web.Controller;
using AssistantClient.Web.Utilities;
using System.IO;

namespace Sollavex.Assistant.ObjectModel.Operations
{
    /// <summary>
    /// Singleton that subscribes to configuration-service notifications, queues them with their
    /// event types and handles them on one background thread, so the notifying thread only
    /// enqueues.
    /// </summary>
    public class ObjectModelProcessor
    {
        /// <summary>
        /// Instance
        /// </summary>
        private static ObjectModelProcessor _omProcessor;

        /// <summary>
        /// Boolean value which signals if object model connection is initialized
        /// </summary>
        private static bool _omConnInitialized;

        /// <summary>
        /// Object model lock timeout in ms
        /// </summary>
        private int _omEvSyncTimeOut;

        /// <summary>
        /// The number of miliseconds to walt between each event processing 
        /// </summary>
        private int _omEvDelay;

        /// <summary>
        /// Object model synchronization object - to be used with monitors
        /// </summary>
        private object _syncObjModelEv;

        /// <summary>
        /// Queue used to store object model notifications in order to 
        /// process them independently and overcome deadlocks in some cases
        /// </summary>
        private Queue<NotificationEventArgs> _qNotifications;

        /// <summary>
        /// Object model events types queue. 
        /// Inserted/Updated/Deleted object model notifications.
        /// </summary>
        private Queue<OmEvType> _qOmNotifType;

        /// <summary>
        /// This dictionary is used to count Inserted/Updated/Deleted/event repeats
        /// When an event is dequeued, look in the dictionary for the number of repetitions of the event.
        /// If the number of repetitions is not one, decrement the count in the dictionary and ignore the event.
        /// If the number of repetitions is 1, decrement the count in the dictionary and process the event
        /// </summary>
        private Dictionary<int, int> _queuedDnsDict;
        /// <summary>
        /// Keyed by the ConfObject hash code and holding the number of queued events for that
        /// object. Counts are taken down by IgnoreEvent, so only the last queued event per object
        /// is handled. Example: three updates of one connection give count 3; the first two
        /// dequeues drop the event, the third handles it.
        /// </summary>
        private Dictionary<int, int> _queuedConnsDict;
        private Dictionary<int, int> _queuedGrpsDict;

        /// <summary>
        /// Constructor of ObjectModelProcessor class.
        /// </summary>
        private ObjectModelProcessor()
        {
            // Wait of 4 s for the queue lock, used by both the enqueue side and the processing
            // thread.
            _omEvSyncTimeOut = 4 * 1000;
            // Pause of 1 s after the queue has been drained, before it is checked again.
            _omEvDelay = 1000;
            _syncObjModelEv = new object();
            _qNotifications = new Queue<NotificationEventArgs>();
            _qOmNotifType = new Queue<OmEvType>();
            _queuedDnsDict = new Dictionary<int, int>();
            _queuedConnsDict = new Dictionary<int, int>();
            _queuedGrpsDict = new Dictionary<int, int>();
        }

        /// <summary>
        /// A static property that returns the single instance of ObjectModelProcessor class.
        /// </summary>
        public static ObjectModelProcessor Root
        {
            get
            {
                // Lazy creation with no lock: two threads reaching this together can each create
                // an instance.
                if (_omProcessor == null)
                    _omProcessor = new ObjectModelProcessor();

                return _omProcessor;
            }
        }

        /// <summary>
        /// Initialize ObjectModelProcessor class and single instance
        /// The only thread allowed to call this method is GetAgents thread
        /// </summary>
        public void Initialize(bool hasCallcenterSupp)
        {
            // Set before any work is done, so a later call returns here even if this attempt threw
            // and was logged.
            if (_omConnInitialized)
                return;

            try
            {
                _omConnInitialized = true;
                InitLog();

                Log.Info("Initializing object model connection");

                // Blocks, retrying every 3 s, until PhoneSystem.Root can be obtained.
                InitializeOMConnection();

            

                Log.Info("Object model connection initialized successfully");
              

                // Loaded before events are subscribed, because HandleNotifEv reads IsFreeVersion
                // for every connection event.
                AssistantClient.Web.Utilities.LHandler.Root.LoadLicense();
                // Held while handlers are attached and the cache is loaded, so the queue can be
                // filled during this time but no event is handled before the initial cache exists.
                lock (_syncObjModelEv)
                {
                    // Connect to object model events
                    PhoneSystem.Root.Inserted += new NotificationEventHandler(Root_Inserted);
                    PhoneSystem.Root.Updated += new NotificationEventHandler(Root_Updated);
                    PhoneSystem.Root.Deleted += new NotificationEventHandler(Root_Deleted);
                    Log.Debug("Start Caching extensions, queues, groups");

                    //Populate local objects cache with extensions, groups and extension active connections
                    LoadTenantData();

                    Log.Debug("extensions, queues, groups, Cached successfully");
                    Log.Debug("Start queue processor");
                    //Start q-processing service
                    QStatisticsHandler.Root.StartQStatProcessor();
                    Log.Debug("Queue Processor initialized");

                    //Build DN Collection
                    DNCollection.SingletonInstance.BuildDNCollection();
                    Log.Debug("DN Collection built successfully");

                    // Create and start the thread
                    Thread phSysEvThread = new Thread(ProcessPhSysEvents);
                    phSysEvThread.IsBackground = true;
                    // Background thread, so it does not keep the process alive on shutdown.
                    phSysEvThread.Start();
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error appeared while initializing the object model processor");
                Log.Exception(ex);
            }
        }

        ///<summary>
        ///Initializes log
        ///</summary>
        private void InitLog()
        {
            string logPath = Path.Combine(SollavexPaths.AppDataPath, "Data/Logs/VendorMyPhoneWeb.log");
            Log.Init(logPath, Log.Severity.Highest, 65535);
            Log.SetSeverityLevel(Log.Severity.Highest, 65535);
            Log.mMaxSize = 2048;
        }

        /// <summary>
        /// Initialize connection with Object model
        /// </summary>
        internal void InitializeOMConnection()
        {
            Log.Info("Start initializing object model connection");
            // A missing ConfPort value is passed as an empty string to StringToInt.
            PhoneSystem.CfgServerPort = Utils.TypeConvertors.StringToInt(IniFiles.GetPrivateProfileSectString("ConfService", "ConfPort", SollavexPaths.MainIniPath, string.Empty));

            // Get Object model credentials from the main ini file
            string propVal = IniFiles.GetPrivateProfileSectString("ConfService", "confUser", SollavexPaths.MainIniPath, string.Empty);
            // An empty or missing user or password leaves the PhoneSystem default in place.
            if (!string.IsNullOrEmpty(propVal))
                PhoneSystem.CfgServerUser = propVal;

            propVal = IniFiles.GetPrivateProfileSectString("ConfService", "confPass", SollavexPaths.MainIniPath, string.Empty);
            if (!string.IsNullOrEmpty(propVal))
                PhoneSystem.CfgServerPassword = propVal;

            Log.Info("Waiting for object model connection");
            // Waiting for object model connection
            while (true)
            {
                try
                {
                    // Reading Root is what opens the connection; an exception here means the
                    // service is not reachable yet.
                    PhoneSystem root = PhoneSystem.Root;
                    break;
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("Object model connection not initialized. Wait 3 seconds and try again. Error:{0}", ex.Message));
                    Thread.Sleep(3 * 1000);
                }
            }

            Log.Info("Object model connection initialized successful");
        }

        /// <summary>
        /// Load Tenant data (extensions, groups, user queues)
        /// </summary>
        private void LoadTenantData()
        {
            // Only the tenant selected by Utils.SingletonInstance.CurrentTenant is cached.
            Tenant tenant = PhoneSystem.Root.GetTenants()[Utils.SingletonInstance.CurrentTenant];

            //Add groups to cache
            Group[] grps = tenant.GetExtensionGroups();
            foreach (Group grp in grps)
            {
                ObjModelLocalCache.SingletonInstance.AddGrpToDict(grp, false);
            }

            //Add extensions to cache
            Extension[] exts = tenant.GetExtensions();
            foreach (Extension ext in exts)
            {
                ObjModelLocalCache.SingletonInstance.AddExtensionToDict(ext, false);
            }

            // Add phone books that do not have corresponding dn objects to the GlobalPhoneBook
            ObjModelLocalCache.SingletonInstance.GlobalPhoneBook.LoadPhoneBook(null);

            // Cache the active connections of every dn object
            DN[] dns = tenant.GetDN();
            foreach (DN dn in dns)
            {
                ActiveConnection[] conns = dn.GetActiveConnections();
                foreach (ActiveConnection conn in conns)
                {
                    // The connection's hash code is its cache key, the same key AddEventToQueue
                    // counts by.
                    ObjModelLocalCache.SingletonInstance.HandleConnUpdate(conn.GetHashCode(), conn, false, false);
                }
            }
        }

        /// <summary>
        /// Store event Inserted in a queue
        /// </summary>
        /// <param name="sender">NotificationEventArgs conf object</param>
        /// <param name="e">Event</param>
        private void Root_Inserted(object sender, NotificationEventArgs e)
        {
            // Only DN, Group, ActiveConnection and PhoneBookEntry notifications are queued; all
            // others are dropped here.
            if (e.ConfObject != null && (e.ConfObject is DN || e.ConfObject is Group || e.ConfObject is ActiveConnection || e.ConfObject is PhoneBookEntry))
                AddEventToQueueUnderLock(e, OmEvType.Inserted);
        }

        /// <summary>
        /// Store event Updated in a queue
        /// </summary>
        /// <param name="sender">NotificationEventArgs conf object</param>
        /// <param name="e">Event</param>
        private void Root_Updated(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject != null && (e.ConfObject is DN || e.ConfObject is Group || e.ConfObject is ActiveConnection || e.ConfObject is PhoneBookEntry))
                AddEventToQueueUnderLock(e, OmEvType.Updated);
        }

        /// <summary>
        /// Store event Deleted in a queue
        /// </summary>
        /// <param name="sender">NotificationEventArgs conf object</param>
        /// <param name="e">Event</param>
        private void Root_Deleted(object sender, NotificationEventArgs e)
        {
            if (e.ConfObject != null && (e.ConfObject is DN || e.ConfObject is Group || e.ConfObject is ActiveConnection || e.ConfObject is PhoneBookEntry))
                AddEventToQueueUnderLock(e, OmEvType.Deleted);
        }

        /// <summary>
        /// Object model event arrived and added to a queue
        /// </summary>
        /// <param name="e">Event</param>
        /// <param name="evType">Event type: Deleted, Updated, Inserted</param>
        private void AddEventToQueueUnderLock(NotificationEventArgs e, OmEvType evType)
        {
            try
            {
                //Try to enter the lock.
                if (Monitor.TryEnter(_syncObjModelEv, _omEvSyncTimeOut))
                {
                    try
                    {
                        // Called under the lock.
                        AddEventToQueue(e, evType);
                    }
                    finally
                    {
                        // Ensure that the lock is released.
                        Monitor.Exit(_syncObjModelEv);
                    }
                }
                else
                {
                    // The lock was not acquired in time; wait for it.
                    lock (_syncObjModelEv)
                    {
                        AddEventToQueue(e, evType);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error appeared while adding event to queue. Event: {0}", e.ToString()));
                Log.Exception(ex);
            }
        }

        private void AddEventToQueue(NotificationEventArgs e, OmEvType evType)
        {
            // The hash code identifies the object across repeated notifications for it.
            int eventHash = e.ConfObject.GetHashCode(); ;

            //Count repetition of event
            
            if (e.ConfObject is ActiveConnection)
            {
                // PhoneBookEntry events are not counted, so they are never dropped as repeats.
                if (_queuedConnsDict.ContainsKey(eventHash))
                    _queuedConnsDict[eventHash]++;
                else
                    _queuedConnsDict[eventHash] = 1;
            }
            else if (e.ConfObject is DN)
            {
                if (_queuedDnsDict.ContainsKey(eventHash))
                    _queuedDnsDict[eventHash]++;
                else
                    _queuedDnsDict[eventHash] = 1;
            }
            else if (e.ConfObject is Group)
            {
                if (_queuedGrpsDict.ContainsKey(eventHash))
                    _queuedGrpsDict[eventHash]++;
                else
                    _queuedGrpsDict[eventHash] = 1;
            }

            // The two queues are dequeued in pairs, so they must always be enqueued together and
            // in this order.
            _qNotifications.Enqueue(e);
            _qOmNotifType.Enqueue(evType);
        }

        /// <summary>
        /// Process object model events
        /// </summary>
        private void ProcessPhSysEvents()
        {
            NotificationEventArgs e = null;
            OmEvType evType = OmEvType.Updated;
            while (true)
            {
                try
                {
                    // Count is read outside the lock.
                    while (_qNotifications.Count > 0)
                    {
                        e = null;
                        // If the lock is not taken, e stays null, nothing is handled and the loop
                        // tries again after 200 ms.
                        if (Monitor.TryEnter(_syncObjModelEv, _omEvSyncTimeOut))
                        {
                            try
                            {
                                //Get object model first in queue notification event to process
                                e = _qNotifications.Dequeue();
                                evType = _qOmNotifType.Dequeue();

                                // A continue inside this try still runs the finally below, so the
                                // lock is released.
                                int eventHash = e.ConfObject.GetHashCode();

                                if (e.ConfObject as DN != null)
                                {
                                    //Ignore unnecessary consecutive DN events.
                                    if (IgnoreEvent(_queuedDnsDict, eventHash) && !e.EntityName.Equals("VMBOXINFO"))
                                        continue;
                                }
                                else if (e.ConfObject as Group != null)
                                {
                                    //Ignore unnecessary consecutive Group events.
                                    if (IgnoreEvent(_queuedGrpsDict, eventHash))
                                        continue;
                                }
                                else if (e.ConfObject as ActiveConnection != null)
                                {
                                    //Ignore unnecessary consecutive ActiveConnection events.
                                    if (IgnoreEvent(_queuedConnsDict, eventHash))
                                        continue;
                                }
                            }
                            catch (Exception e1)
                            {
                                Log.Error(string.Format("An error appeared while processing event: {0}", e != null ? e.ToString() : ""));
                                Log.Exception(e1);
                            }
                            finally
                            {
                                // Ensure that the lock is released.
                                Monitor.Exit(_syncObjModelEv);
                            }
                        }
                        else
                        {
                            // The lock was not acquired.
                            Thread.Sleep(200);
                        }

                        // Handled outside the lock, so enqueueing is not blocked while the caches
                        // are updated.
                        if (e != null)
                        {
                            //Handle the notification event
                            HandleNotifEv(e, evType);
                        }
                    }
                }
                catch (Exception e1)
                {
                    // This is performed when the programs stops execution and the process executing this code is aborted
                    if (!(e1 is ThreadAbortException))
                    {
                        Log.Error("An error appeared while processing the following event");
                        Log.Exception(e1);
                    }
                }
                Thread.Sleep(_omEvDelay);
            }
        }


        /// <summary>
        /// Returns true and decrements while more than one event for the hash remains queued. When
        /// the count is 1 it decrements to 0 and returns false, so the event is handled. A hash
        /// with no entry is never ignored. Entries at 0 stay in the dictionary.
        /// </summary>
        private bool IgnoreEvent(Dictionary<int, int> evIDToEvsCount, int hashID)
        {
            bool ignoreEvent = false;
            try
            {
                if (evIDToEvsCount.ContainsKey(hashID))
                {
                    if (evIDToEvsCount[hashID] != 1)
                    {
                        evIDToEvsCount[hashID]--;
                        ignoreEvent = true;
                    }
                    else
                        evIDToEvsCount[hashID]--;
                }
            }
            catch (Exception e1)
            {
                Log.Error(string.Format("An error occurred while IgnoreEvent with hash ID: {0}", hashID));
                Log.Exception(e1);
            }

            return ignoreEvent;
        }

        /// <summary>
        /// Handle a notification event depending on the event type
        /// </summary>
        /// <param name="notifEv">Object that Describes the object, collection, or event that occurred, and the operation type</param>
        /// <param name="evType">Event type:Deleted, Updated, Inserted</param>
        private void HandleNotifEv(NotificationEventArgs notifEv, OmEvType evType)
        {
            /***********************************ACTIVE CONNECTIONS**************************************/
            if (notifEv.ConfObject as ActiveConnection != null)
            {
                // In the free version connection events are dropped after dequeue, so the
                // connection cache keeps only what LoadTenantData loaded.
                if (AssistantClient.Web.Utilities.LHandler.Root.IsFreeVersion)
                {
                    // Active connection events are processed only with a valid licence
                    return;
                }
                //Process active connection events
                ObjModelLocalCache.SingletonInstance.HandleConnsUpdates(notifEv, evType);
            }
            /***********************************DNS**************************************/
            else if (notifEv.ConfObject as DN != null)
            {
                //Handle dn updates in object model cache
                ObjModelLocalCache.SingletonInstance.HandleDnUpdates(notifEv, evType);
                // Update dn collection
                DNCollection.SingletonInstance.HandleDnUpdate(notifEv, evType);
            }
            /***********************************GROUPS**************************************/
            else if (notifEv.ConfObject as Group != null)
            {
                //Handle grp updates in object model cache
                ObjModelLocalCache.SingletonInstance.HandleGroupUpdates(notifEv, evType);
            }
            else if (notifEv.ConfObject as PhoneBookEntry != null)
            {
                ObjModelLocalCache.SingletonInstance.HandlePhoneBookUpdate(notifEv.ConfObject as PhoneBookEntry, evType);
            }
        }

    }
}
