/*
 * Keeps an in-memory mirror of the phone system's extensions, groups, queues, active connections
 * and global phone book, using the hash code of each system object as its lookup ID. Object-model
 * notifications arrive through the Handle* methods, which add, refresh or delete the cached
 * serializable wrappers and push each change to clients through the WCF operations singleton.
 * Group member lists hold extension IDs, and the handlers attached when an extension or group is
 * added keep those lists and the set of extensions that can receive active connections in step.
 * Active connections are also indexed by call ID, so queue legs and the remaining legs of a call
 * can be found when one leg is deleted. Login checks look extensions up by number and compare
 * credentials with the extension's PIN or its logged-in sessions.
 */
namespace Sollavex.Assistant.ObjectModel.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ServiceModel.DomainServices.Server;
    using System.Threading;

    using AssistantClient.Web.Controller;
    using AssistantClient.Web.CustomCollections;
    using AssistantClient.Web.Models.MyPhone;
    using AssistantClient.Web.Resources;
    using LoggerNet;

    using QStatProcessor.SafeCollections;
    using Sollavex.Assistant.MessageContracts;
    using Sollavex.Assistant.Utilities;
    using Sollavex.Assistant.WCF;
    using SOLLAVEX.Configuration;

    // Class that caches all extensions, groups and queues from the phone system
    // Also contains the pbx phone book
    public class ObjModelLocalCache
    {
        #region Singleton
        /// <summary>
        /// Holds the single instance that SingletonInstance creates on first use; the private
        /// constructor means no other code can create one.
        /// </summary>
        private static ObjModelLocalCache stSingletonInstance = null;
        /// <summary>
        /// Every map starts empty, so nothing is cached until notifications or the Add*ToDict
        /// methods fill them.
        /// </summary>
        private ObjModelLocalCache()
        {
            _extIdToExt = new ThreadSafeDictionary<int, SerializableExtension>();
            _grpIdToGrp = new ThreadSafeDictionary<int, SerializableGroup>();
            _qIdToQueue = new ThreadSafeDictionary<int, SerializableQueue>();
            _conIDToConn = new ThreadSafeSortedDict<int, SerializableConnection>();
            _extIDToExtRecConnUp = new ThreadSafeDictionary<int, SerializableExtension>();
            _qCallIDToConns = new ThreadSafeDictionary<int, HashSet<int>>();
            _callIDToConnIDToConn = new ThreadSafeDictionary<int, ThreadSafeDictionary<int, SOLLAVEX.Configuration.ActiveConnection>>();
            _globalPhBookMgr = new ExtPhoneBookManager(-1);
        }

        /// <summary>
        /// Creates the instance on first read and returns that same instance on every later read.
        /// </summary>
        internal static ObjModelLocalCache SingletonInstance
        {
            get
            {
                if (stSingletonInstance == null)
                {
                    stSingletonInstance = new ObjModelLocalCache();
                }

                return stSingletonInstance;
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Cached extensions by ID; the login methods also scan these values to match a user name
        /// against an extension number.
        /// </summary>
        private ThreadSafeDictionary<int, SerializableExtension> _extIdToExt;
        /// <summary>
        /// Cached groups by ID; each group's MembersID holds IDs of extensions in _extIdToExt.
        /// </summary>
        private ThreadSafeDictionary<int, SerializableGroup> _grpIdToGrp;
        /// <summary>
        /// Cached queues by ID.
        /// </summary>
        private ThreadSafeDictionary<int, SerializableQueue> _qIdToQueue;
        /// <summary>
        /// Subset of _extIdToExt holding extensions whose CanRecActiveConns was true when last
        /// checked. AddExtensionToDict, Ext_GrpUpdated and Grp_PresenceStatChanged maintain it.
        /// </summary>
        private ThreadSafeDictionary<int, SerializableExtension> _extIDToExtRecConnUp;
        /// <summary>
        /// Cached connection wrappers, sorted by connection ID, which is the hash code of the
        /// system ActiveConnection.
        /// </summary>
        private ThreadSafeSortedDict<int, SerializableConnection> _conIDToConn;
        /// <summary>
        /// For each call ID, the IDs of connections recorded as queue legs; a set is removed once
        /// its last ID is removed.
        /// </summary>
        private ThreadSafeDictionary<int, HashSet<int>> _qCallIDToConns;
        /// <summary>
        /// Call ID to connection ID to raw system connection. It lets a delete find the other legs
        /// of the same call.
        /// </summary>
        private ThreadSafeDictionary<int, ThreadSafeDictionary<int, SOLLAVEX.Configuration.ActiveConnection>> _callIDToConnIDToConn;
        /// <summary>
        /// Phone book for entries that have no DN; entries tied to a DN go to the logged-in
        /// extension's own manager instead.
        /// </summary>
        private ExtPhoneBookManager _globalPhBookMgr;
        #endregion

        #region Properties
        /// <summary>
        /// Each property returns the field itself, so callers work on the live cache and their
        /// changes are seen by every handler here.
        /// </summary>
        internal ThreadSafeDictionary<int, SerializableExtension> Extensions { get { return _extIdToExt; } }
        internal ThreadSafeDictionary<int, SerializableGroup> Groups { get { return _grpIdToGrp; } }
        internal ThreadSafeDictionary<int, SerializableQueue> Queues { get { return _qIdToQueue; } }
        internal ThreadSafeSortedDict<int, SerializableConnection> Conns { get { return _conIDToConn; } }
        internal ThreadSafeDictionary<int, SerializableExtension> UsersWithActiveConns { get { return _extIDToExtRecConnUp; } }
        /// <summary>
        /// Shortcut to the global manager's entry dictionary.
        /// </summary>
        internal ThreadSafeDictionary<int, LocalPhoneBookEntry> PhoneBook { get { return _globalPhBookMgr.PhBookDict; } }
        internal ExtPhoneBookManager GlobalPhoneBook { get { return _globalPhBookMgr; } }
        #endregion

        #region Handle Notifications Methods
        /// <summary>
        /// Applies a DN notification. A delete removes the cached extension after detaching it from
        /// its groups and informing clients. Any other event for an Extension object either
        /// refreshes the cached copy or adds a new one.
        /// </summary>
        internal void HandleDnUpdates(NotificationEventArgs notifEv, OmEvType notifType)
        {
            try
            {
                // Same ID that AddExtensionToDict stores the extension under, so lookups and
                // removals find the cached wrapper.
                int dnID = notifEv.ConfObject.GetHashCode();
                // A Deleted event whose entity is REGISTRATION does not enter this branch. It
                // falls through to the update branch and refreshes the extension instead of
                // removing it.
                if (notifType == OmEvType.Deleted && !notifEv.EntityName.Equals("REGISTRATION"))
                {
                    if (_extIdToExt.ContainsKey(dnID))
                    {
                        SerializableExtension deletedExt = _extIdToExt[dnID];

                        // Detached first so the extension being torn down can no longer call back
                        // into this cache.
                        deletedExt.GrpUpdated -= Ext_GrpUpdated;

                        try
                        {
                            // Each group is told of the removal with sendUpdate false, so member
                            // lists drop the ID without one client update per group. Errors are
                            // swallowed so the deletion still goes ahead.
                            foreach (int grpID in deletedExt.GroupIDToGrpName.Keys)
                            {
                                Ext_GrpUpdated(deletedExt, grpID, false, false);
                            }
                        }
                        catch { }

                        // Clients are told before Dispose and removal, while the wrapper still
                        // holds its data.
                        WCFOperations.SingletonInstance.SendExtDeleted(deletedExt);
                        deletedExt.Dispose();
                        _extIdToExt.Remove(dnID);
                    }

                    // Checked separately because the extension can be in the receiver subset
                    // without any of the steps above having run.
                    if (_extIDToExtRecConnUp.ContainsKey(dnID))
                    {
                        _extIDToExtRecConnUp.Remove(dnID);
                    }
                }
                else if (notifEv.ConfObject as SOLLAVEX.Configuration.Extension != null)
                {
                    // The else-if above guarantees the cast succeeds here.
                    var pbxExt = notifEv.ConfObject as SOLLAVEX.Configuration.Extension;
                    if (_extIdToExt.ContainsKey(dnID))
                    {
                        // Because && short-circuits, UpdateVoiceMail runs only for VMBOXINFO
                        // events. Extra data is sent only when it reports a change and a user is
                        // logged in.
                        if (notifEv.EntityName.Equals("VMBOXINFO") && _extIdToExt[dnID].UpdateVoiceMail(pbxExt)
                            && _extIdToExt[dnID].LoggedInExt != null)
                        {
                            WCFOperations.SingletonInstance.SendExtAdditionalData(_extIdToExt[dnID]);
                        }
                        // The general compare-and-copy runs for every update, including VMBOXINFO.
                        // Clients are notified only when it reports a change, with true here,
                        // where a newly added extension is sent with false.
                        if (_extIdToExt[dnID].CompareAndCopySysExtension(pbxExt))
                        {
                            WCFOperations.SingletonInstance.SendExtensionNotifUpdate(_extIdToExt[dnID], true);
                        }
                    }
                    else
                    {
                        // An extension not yet cached is added and announced to clients.
                        AddExtensionToDict(pbxExt, true);
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failing event does not reach the
                // notification source.
                Log.Error(string.Format("An error appeared while handling the dn event: {0}", notifEv));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Same pattern as HandleDnUpdates, for groups: a delete informs clients, disposes and
        /// removes; any other event refreshes or adds.
        /// </summary>
        internal void HandleGroupUpdates(NotificationEventArgs notifEv, OmEvType notifType)
        {
            try
            {
                int grpID = notifEv.ConfObject.GetHashCode();
                if (notifType == OmEvType.Deleted)
                {
                    if (_grpIdToGrp.ContainsKey(grpID))
                    {
                        SerializableGroup deletedGrp = _grpIdToGrp[grpID];
                        // The presence handler is removed before Dispose so a disposed group no
                        // longer updates the receiver subset.
                        deletedGrp.PresenceStatChanged -= Grp_PresenceStatChanged;
                        WCFOperations.SingletonInstance.SendGrpDeleted(deletedGrp);
                        deletedGrp.Dispose();
                        _grpIdToGrp.Remove(grpID);
                    }
                }
                else
                {
                    var pbxGrp = notifEv.ConfObject as SOLLAVEX.Configuration.Group;
                    if (_grpIdToGrp.ContainsKey(grpID))
                    {
                        if (_grpIdToGrp[grpID].CompareAndCopyGrpUpdates(pbxGrp))
                        {
                            WCFOperations.SingletonInstance.SendGroupNotifUpdate(_grpIdToGrp[grpID], true);
                        }
                    }
                    else
                    {
                        AddGrpToDict(pbxGrp, true);
                    }
                }

            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error appeared while handling the grp event: {0}", notifEv));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Queue counterpart of the group handler. It takes the DN directly and casts it to Queue
        /// for updates and adds.
        /// </summary>
        internal void HandleQueueUpdates(DN queue, OmEvType notifType)
        {
            try
            {
                // Queue ID is the DN's hash code, matching the key AddQueueToDict uses.
                int queueID = queue.GetHashCode();

                if (notifType == OmEvType.Deleted)
                {
                    if (_qIdToQueue.ContainsKey(queueID))
                    {
                        SerializableQueue deletedQueue = _qIdToQueue[queueID];
                        // Clients are notified before the queue is disposed and removed.
                        WCFOperations.SingletonInstance.SendQueueDeleted(deletedQueue);
                        deletedQueue.Dispose();
                        _qIdToQueue.Remove(queueID);
                    }
                }
                else
                {
                    if (_qIdToQueue.ContainsKey(queueID))
                    {
                        // Clients are notified only when the compare-and-copy reports that
                        // something changed.
                        if (_qIdToQueue[queueID].CompareAndCopyQueueUpdates(queue as SOLLAVEX.Configuration.Queue))
                        {
                            WCFOperations.SingletonInstance.SendQueueNotifUpdate(_qIdToQueue[queueID], true);
                        }
                    }
                    else
                    {
                        // An unknown queue is added and announced.
                        AddQueueToDict(queue as SOLLAVEX.Configuration.Queue, true);
                    }
                }

            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error appeared while handling the queue event: {0}, for queue: {1}", notifType, queue));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Passes a member join or leave to the cached queue. A queue that is not cached is
        /// ignored.
        /// </summary>
        internal void HandleQueueMembsUpdated(SOLLAVEX.Configuration.Queue queue,
                                            SOLLAVEX.Configuration.DN dn, bool added)
        {
            Log.Debug(string.Format("Handling queue Member: {0}; added/removed: {1}; for queue: {2}", dn, added, queue));
            try
            {
                int queueID = queue.GetHashCode();
                if (_qIdToQueue.ContainsKey(queueID))
                {
                    SerializableQueue cachedQueue = _qIdToQueue[queueID];
                    // The queue wrapper applies the change; this method sends no client
                    // notification itself.
                    cachedQueue.QueueMemberUpdated(dn, added);
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error occurred while handling queue Member: {0}; added/removed: {1}; for queue: {2}",
                                        dn, added, queue));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Sends entries without a DN to the global phone book. Entries with a DN go to
        /// HandleDnPhBookUpdate under the DN's hash code, which is that extension's cache ID.
        /// </summary>
        internal void HandlePhoneBookUpdate(PhoneBookEntry phBook, OmEvType notifType)
        {
            try
            {
                Log.Trace(string.Format("Handling phone book update for phone book {0}", phBook));
                DN phBookDN = phBook.GetDN();
                if (phBookDN == null)
                {
                    int phBookID = phBook.GetHashCode();

                    if (notifType == OmEvType.Deleted)
                    {
                        // The delete is sent and removal requested even when the entry was never
                        // cached.
                        WCFOperations.SingletonInstance.SendPhBookDel(phBookID);
                        _globalPhBookMgr.RemovePhBookEntry(phBookID);
                    }
                    else if (_globalPhBookMgr.PhBookDict.ContainsKey(phBookID))
                    {
                        // Updates in place, then sends the stored entry, not the raw notification
                        // object.
                        _globalPhBookMgr.UpdatePhBookEntry(phBook, phBookID);
                        WCFOperations.SingletonInstance.SendPhBookUpdates(_globalPhBookMgr.PhBookDict[phBookID], true);
                    }
                    else
                    {
                        // New entries are added and sent with false, where updates of existing
                        // entries pass true.
                        LocalPhoneBookEntry phLocalEntry = _globalPhBookMgr.AddPhoneBookToDict(phBook);
                        WCFOperations.SingletonInstance.SendPhBookUpdates(phLocalEntry, false);
                    }
                }
                else
                {
                    HandleDnPhBookUpdate(phBook, phBookDN.GetHashCode(), notifType);
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error appeared while handling the phone book event: {0}", phBook));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Updates a DN's personal phone book. It acts only when the DN has subscribed users in
        /// AssistPubSubSrv, is cached and has a logged-in user; otherwise the event is dropped
        /// without error.
        /// </summary>
        private void HandleDnPhBookUpdate(PhoneBookEntry phBookEntry, int dnID, OmEvType notifType)
        {
            try
            {
                if (AssistPubSubSrv.UsrIDToUsrLst.ContainsKey(dnID) && _extIdToExt.ContainsKey(dnID) && _extIdToExt[dnID].LoggedInExt != null)
                {
                    Log.Trace(string.Format("Handling phone book update notification for DN: {0} Phone Book: {1}", phBookEntry.GetDN(), phBookEntry));
                    ThreadSafeDictionary<int, LocalPhoneBookEntry> phBookDict = _extIdToExt[dnID].LoggedInExt.PhBook.PhBookDict;
                    ExtPhoneBookManager phBookMgr = _extIdToExt[dnID].LoggedInExt.PhBook;
                    int phBookID = phBookEntry.GetHashCode();

                    if (notifType == OmEvType.Deleted)
                    {
                        if (phBookDict.ContainsKey(phBookID))
                        {
                            LocalPhoneBookEntry phBookToDel = phBookDict[phBookID];
                            // Each user subscribed to this DN gets its own delete, keyed by the
                            // entry's SysID. These are sent before removal while the entry can
                            // still be read.
                            foreach (var user in AssistPubSubSrv.UsrIDToUsrLst[dnID])
                            {
                                WCFOperations.SingletonInstance.SendPhBookDel(user, phBookToDel.SysID);
                            }
                            phBookMgr.RemovePhBookEntry(phBookID);
                        }
                    }
                    else
                    {
                        if (phBookDict.ContainsKey(phBookID))
                        {
                            // Updates in place, then sends the refreshed entry to every subscribed
                            // user of the DN.
                            phBookMgr.UpdatePhBookEntry(phBookEntry, phBookID);
                            foreach (var user in AssistPubSubSrv.UsrIDToUsrLst[dnID])
                            {
                                WCFOperations.SingletonInstance.SendPhBookUpdate(user, phBookDict[phBookID]);
                            }
                        }
                        else
                        {
                            // The new entry is read back from phBookDict by phBookID, so this
                            // relies on AddPhoneBookToDict storing it under the entry's hash code.
                            phBookMgr.AddPhoneBookToDict(phBookEntry);
                            foreach (var user in AssistPubSubSrv.UsrIDToUsrLst[dnID])
                            {
                                WCFOperations.SingletonInstance.SendPhBookUpdate(user, phBookDict[phBookID]);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(string.Format("An error occurred while handling the phone notification for DN: {0} Phone Book: {1}",
                                        phBookEntry.GetDN(), phBookEntry));
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Applies a connection notification. The transfer handler always sees it first. A delete
        /// clears the queue-leg, conference, cache and call-index entries. Any other event goes
        /// through HandleConnUpdate with notification.
        /// </summary>
        internal void HandleConnsUpdates(NotificationEventArgs notifEv, OmEvType notifType)
        {
            try
            {
                // A ConfObject that is not an ActiveConnection gives null, and the following
                // GetHashCode throws into the catch below.
                SOLLAVEX.Configuration.ActiveConnection connData = notifEv.ConfObject as SOLLAVEX.Configuration.ActiveConnection;
                int conID = connData.GetHashCode();

                DN extSrc = connData.DN;
                DN extDst = connData.InternalParty;

                // Runs before the event type is checked, so the transfer handler sees deletes as
                // well as updates.
                ActiveConnTrnsfHandler.ChacheAndUpdateConnLeg(connData, conID, notifType);

                Log.Debug(string.Format(@"Handling active connection type: NotifType:{0};CallID:{1};Status:{2}
                                        Src:{3};Int:{4};Ext:{5};IsInb:{6};HisID:{7};Attached:{8}",
                                        notifType, connData.CallID, connData.Status,
                                        extSrc != null ? extSrc.Number : "",
                                        extDst != null ? extDst.Number : "", connData.ExternalParty, connData.IsInbound,
                                        connData.HistoryIDOfTheCall, connData.AttachedData != null ? connData.AttachedData.Count.ToString() : ""));

                // Delete path. Queue and conference cleanup sit in try so the finally block still
                // removes the connection if they throw.
                if (notifType == OmEvType.Deleted)
                {
                    try
                    {
                        // Removes this leg from its call's queue-leg set and drops the set once it
                        // is empty.
                        if (_qCallIDToConns.ContainsKey(connData.CallID) &&
                            _qCallIDToConns[connData.CallID].Contains(conID))
                        {
                            _qCallIDToConns[connData.CallID].Remove(conID);
                            if (_qCallIDToConns[connData.CallID].Count == 0)
                            {
                                _qCallIDToConns.Remove(connData.CallID);
                            }
                        }

                        #region ConferencePlace logic
                        // If either end of the deleted leg is a conference place, that conference
                        // is dropped from MyPhoneConferences once the place has no active
                        // connections left.
                        string conferencePlaceAddress = null;
                        if (extSrc is ConferencePlaceExtension)
                        {
                            conferencePlaceAddress = extSrc.Number;
                        }
                        else if (extDst is ConferencePlaceExtension)
                        {
                            conferencePlaceAddress = extDst.Number;
                        }

                        if (conferencePlaceAddress != null &&
                            PBXCommand.SingletonInstance.MyPhoneConferences.ContainsKey(conferencePlaceAddress))
                        {
                            ConferencePlaceExtension confPlace = PBXCommand.SingletonInstance.MyPhoneConferences[conferencePlaceAddress].ConferencePlace;
                            if (confPlace != null && confPlace.GetActiveConnections().Length == 0)
                            {
                                PBXCommand.SingletonInstance.MyPhoneConferences.Remove(conferencePlaceAddress);
                            }
                        }
                        #endregion

                    }
                    finally
                    {
                        // Runs even if the cleanup above failed, so a deleted connection never
                        // stays cached or unannounced.
                        SerializableConnection connToDel = null;
                        int remConnDnID = -1;
                        if (_conIDToConn.TryGetValue(conID, out connToDel))
                        {
                            // The removed leg's local DN is kept so that remaining legs still
                            // pointing at it can be refreshed below.
                            remConnDnID = connToDel.LocalDNID;
                            _conIDToConn.Remove(conID);
                            WCFOperations.SingletonInstance.SendConnNotifyDelete(connToDel);
                            connToDel.Dispose();
                        }

                        ThreadSafeDictionary<int, SOLLAVEX.Configuration.ActiveConnection> conIDToConnData = null;

                        // Removes the raw connection from its call index; a call with no legs left
                        // is removed entirely.
                        if (_callIDToConnIDToConn.TryGetValue(connData.CallID, out conIDToConnData) && conIDToConnData.ContainsKey(conID))
                        {
                            conIDToConnData.Remove(conID);

                            if (conIDToConnData.Count == 0)
                            {
                                _callIDToConnIDToConn.Remove(connData.CallID);
                            }
                            else if (remConnDnID != -1 && conIDToConnData.Count <= 2)
                            {
                                // Runs only when the removed leg was cached and one or two legs
                                // remain. For example, a three-leg call losing one leaves two and
                                // is checked, while a four-leg call losing one leaves three and is
                                // skipped.
                                CheckConnsIntParty(conIDToConnData, remConnDnID);
                            }
                        }
                    }
                }
                else
                {
                    // Non-delete events take the normal update path with transfer handling off and
                    // notification on.
                    HandleConnUpdate(conID, connData, false, true);
                }
            }
            catch (Exception e)
            {
                // A ThreadAbortException is not logged; the runtime rethrows it automatically at
                // the end of the catch.
                if (!(e is ThreadAbortException))
                {
                    Log.Error(string.Format(@"An error occurred while handling the active
                            connection coming from object model. Event type: {0}", notifType));
                    Log.Exception(e);
                }
            }
        }

        /// <summary>
        /// Creates or refreshes the cached wrapper for a connection and indexes it under its call.
        /// It marks queue legs and notifies clients when asked to.
        /// </summary>
        internal void HandleConnUpdate(int hashID, SOLLAVEX.Configuration.ActiveConnection con, bool handleTransf, bool sendNofication)
        {
            bool isNewConn = false;

            SerializableConnection connWMsg = null;

            if (_conIDToConn.ContainsKey(hashID))
            {
                connWMsg = _conIDToConn[hashID];
            }
            else
            {
                // A new wrapper is stored before the data copy, so it is already cached when
                // CopySysActiveConn runs with isNewConn true.
                connWMsg = _conIDToConn[hashID] = (new ActivConnMessage(hashID)).ActiveConn;
                isNewConn = true;
            }

            bool somethingChanged = connWMsg.CopySysActiveConn(con, isNewConn);

            // Outside transfer handling the update is always treated as a change. For example,
            // HandleConnsUpdates passes false, so every non-delete event is sent to clients even
            // when nothing differs.
            if (!handleTransf)
            {
                somethingChanged = true;
            }
            #region Conference pending manager
            //ConferencePendingManager - check if any of the conferenced call already has a message created for it
            if (isNewConn && ConferencePendingManager.Singleton.PendingConferences.Count > 0)
            {
                // Only new connections with a conference DN on either end are passed to the
                // pending-conference manager, and only while conferences are pending.
                if (connWMsg.DnType == DNType.ConferenceExt || connWMsg.IntPartyType == DNType.ConferenceExt)
                { //is conf
                    ConferencePendingManager.Singleton.ConferenceUpdate(connWMsg);
                }
            }
            #endregion

            if (!_callIDToConnIDToConn.ContainsKey(con.CallID))
            {
                // Creates the per-call index the first time a leg of that call is seen.
                _callIDToConnIDToConn[con.CallID] = new ThreadSafeDictionary<int, SOLLAVEX.Configuration.ActiveConnection>();
            }

            // Records or replaces the raw connection under its call, so the delete path can find
            // the other legs.
            _callIDToConnIDToConn[con.CallID][connWMsg.ID] = con;

            // Outside transfer handling, legs flagged by IsQCallIntVal are recorded as queue legs
            // of their call. Any other leg of a call that already has queue legs gets IsQCall set
            // instead.
            if (!handleTransf &&  connWMsg.IsQCallIntVal)
            {
                if (!_qCallIDToConns.ContainsKey(connWMsg.CallID))
                {
                    _qCallIDToConns[connWMsg.CallID] = new HashSet<int>();
                }
                _qCallIDToConns[connWMsg.CallID].Add(hashID);
            }
            else if (_qCallIDToConns.ContainsKey(con.CallID) && !_qCallIDToConns[con.CallID].Contains(hashID))
            {
                connWMsg.IsQCall = true;
            }

            if (sendNofication && somethingChanged)
            {
                // Sends the cached wrapper, the same object that was just updated.
                WCFOperations.SingletonInstance.SendConnNotifyUpdate(_conIDToConn[hashID]);
            }
        }

        #endregion

        #region Sync with ObjectModel Caches
        /// <summary>
        /// Wraps a system extension, hooks its group-change event and optionally announces it. It
        /// then caches it, adds it to the receiver subset when allowed, and adds its ID to each
        /// cached group it belongs to.
        /// </summary>
        internal void AddExtensionToDict(SOLLAVEX.Configuration.Extension ext, bool sendNofication)
        {
            SerializableExtension extension = (new ExtensionMessage(ext)).Extension;
            extension.GrpUpdated += new SerializableExtension.GrpUpdatedEvHandler(Ext_GrpUpdated);

            if (sendNofication)
            {
                // The notification is sent before the extension is stored.
                WCFOperations.SingletonInstance.SendExtensionNotifUpdate(extension, false);
            }


            _extIdToExt[extension.ID] = extension;

            if (extension.CanRecActiveConns)
            {
                // Only extensions that can receive active connections enter this subset.
                _extIDToExtRecConnUp[extension.ID] = extension;
            }

            foreach (KeyValuePair<int, string> grpIDName in extension.GroupIDToGrpName)
            {
                // Groups not yet cached are skipped, and an ID already listed is not added twice.
                // MembersUpdated is flagged, but no group notification is sent here.
                if (_grpIdToGrp.ContainsKey(grpIDName.Key) && !_grpIdToGrp[grpIDName.Key].MembersID.Contains(extension.ID))
                {
                    _grpIdToGrp[grpIDName.Key].MembersID.Add(extension.ID);
                    _grpIdToGrp[grpIDName.Key].MembersUpdated = true;
                }
            }
        }

        /// <summary>
        /// Wraps a system group, hooks its presence event so the receiver subset can be refreshed,
        /// optionally announces it and caches it.
        /// </summary>
        internal void AddGrpToDict(SOLLAVEX.Configuration.Group grp, bool sendNotification)
        {
            SerializableGroup groupObj = (new GroupMessage(grp)).Group;
            groupObj.PresenceStatChanged += new SerializableGroup.PresenceStatChangedEvHandler(Grp_PresenceStatChanged);

            if (sendNotification)
            {
                WCFOperations.SingletonInstance.SendGroupNotifUpdate(groupObj, false);
            }

            _grpIdToGrp[groupObj.ID] = groupObj;
        }

        /// <summary>
        /// Wraps a system queue, optionally announces it and caches it; no events are hooked for
        /// queues.
        /// </summary>
        internal void AddQueueToDict(SOLLAVEX.Configuration.Queue queue, bool sendNotification)
        {
            SerializableQueue queueObj = (new QueueMessage(queue)).Queue;

            if (sendNotification)
            {
                WCFOperations.SingletonInstance.SendQueueNotifUpdate(queueObj, false);
            }

            _qIdToQueue[queueObj.ID] = queueObj;
        }
        #endregion

        #region User Validation
        /// <summary>
        /// Returns the ID of the first extension whose Number equals userName, when the MD5 digest
        /// of its PIN equals password, so the caller supplies the digest. Otherwise it returns -1.
        /// </summary>
        internal int IsValidClient(string userName, string password)
        {
            Log.Debug(string.Format("Checking user credentials for user: {0}", userName));
            Log.Debug(string.Format("Existing users count: {0}", _extIdToExt.Values.Count));
            foreach (SerializableExtension extension in _extIdToExt.Values)
            {
                if (userName == extension.Number)
                {
                    if (Utils.SingletonInstance.ComputeMD5Digest(extension.Pin) == password)
                    {
                        Log.Trace(string.Format("User authenticated successfuly: {0}", userName));
                        return extension.ID;
                    }
                    else
                    {
                        Log.Trace(string.Format("User exists but the password is inccorrect for user: {0}", userName));
                        // The search stops at the first extension with a matching number, so a
                        // wrong password returns -1 even if another extension had the same number.
                        break;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Session check for polling-duplex clients. The extension must exist under clientID, have
        /// the same number and have a logged-in user. The decrypted pass must be one of its
        /// LoggedInSessions and is returned through mainSessID.
        /// </summary>
        internal bool IsValidClient(string userName, int clientID, string pass, ref string mainSessID)
        {
            if (_extIdToExt.ContainsKey(clientID) && _extIdToExt[clientID].Number.Equals(userName)
                && _extIdToExt[clientID].LoggedInExt != null)
            {

                // Both keys are built from userName and clientID. With userName "101" and clientID
                // 7, the first is "1017" padded left with '1' to "111017" and then right with '7'
                // to "1110177777". The second is "7101" padded to "777101" and then "7771011111".
                string decryptedPass = Utils.SingletonInstance.Decrypt(pass, (string.Format("{0}{1}", userName, clientID)).PadLeft(6, userName[0]).PadRight(10, clientID.ToString()[0]),
                    (string.Format("{0}{1}", clientID, userName)).PadLeft(6, clientID.ToString()[0]).PadRight(10, userName[0]));

                if (_extIdToExt[clientID].LoggedInSessions.Contains(decryptedPass))
                {
                    Log.Trace(string.Format("Polling duplex User authenticated successfuly: {0}", userName));
                    mainSessID = decryptedPass;

                    return true;
                }

            }

            Log.Trace(string.Format("Polling duplex User authentication failed: {0}", userName));
            return false;
        }

        /// <summary>
        /// Returns the ID of the first extension whose number equals userName, or -1. When
        /// createExtension is set, it first rejects disabled users and then calls
        /// CreateUserExtension.
        /// </summary>
        internal int GetClientID(string userName, bool createExtension)
        {
            foreach (SerializableExtension extension in _extIdToExt.Values)
            {
                if (userName == extension.Number)
                {
                    if (createExtension)
                    {
                        SOLLAVEX.Configuration.DNProperty prop = extension.SysExtension.GetPropertyByName("TURNOFFMYPHONE");
                        // A missing TURNOFFMYPHONE property or the value "0" lets the user in. Any
                        // other value throws DomainException with code 2004.
                        if (prop != null && !prop.Value.Equals("0"))
                        {
                            throw new DomainException(ValidationErrorResources.UsrDisabled, 2004);
                        }
                        extension.CreateUserExtension();
                    }
                    return extension.ID;
                }
            }

            return -1;
        }
        #endregion

        #region Events
        /// <summary>
        /// Keeps group member lists and the receiver subset in step when an extension joins or
        /// leaves a group. Changed groups are sent to clients only when sendUpdate is true.
        /// </summary>
        private void Ext_GrpUpdated(SerializableExtension serializableExt, int grpID, bool added, bool sendUpdate)
        {
            if (added)
            {
                // Joining a group may make the extension eligible, so it is added to the receiver
                // subset if CanRecActiveConns now holds.
                if (serializableExt.CanRecActiveConns && !_extIDToExtRecConnUp.ContainsKey(serializableExt.ID))
                {
                    _extIDToExtRecConnUp[serializableExt.ID] = serializableExt;
                }

                if (_grpIdToGrp.ContainsKey(grpID) && !_grpIdToGrp[grpID].MembersID.Contains(serializableExt.ID))
                {
                    _grpIdToGrp[grpID].MembersID.Add(serializableExt.ID);
                    _grpIdToGrp[grpID].MembersUpdated = true;
                    if (sendUpdate)
                    {
                        WCFOperations.SingletonInstance.SendGroupNotifUpdate(_grpIdToGrp[grpID], false);
                    }
                }
            }
            else
            {
                // An extension leaves the receiver subset only when it has no groups left.
                if (serializableExt.GroupIDToGrpName.Count == 0 && _extIDToExtRecConnUp.ContainsKey(serializableExt.ID))
                {
                    _extIDToExtRecConnUp.Remove(serializableExt.ID);
                }

                if (_grpIdToGrp.ContainsKey(grpID) && _grpIdToGrp[grpID].MembersID.Contains(serializableExt.ID))
                {
                    _grpIdToGrp[grpID].MembersID.Remove(serializableExt.ID);
                    _grpIdToGrp[grpID].MembersUpdated = true;
                    if (sendUpdate)
                    {
                        WCFOperations.SingletonInstance.SendGroupNotifUpdate(_grpIdToGrp[grpID], true);
                    }
                }
            }
        }

        /// <summary>
        /// Re-checks CanRecActiveConns for every cached member of the group. Each member is added
        /// to or removed from the receiver subset to match.
        /// </summary>
        private void Grp_PresenceStatChanged(SerializableGroup serializableGrp)
        {
            foreach (int extID in serializableGrp.MembersID)
            {
                if (_extIdToExt.ContainsKey(extID))
                {
                    if (_extIdToExt[extID]. CanRecActiveConns)
                    {
                        if (!_extIDToExtRecConnUp.ContainsKey(_extIdToExt[extID].ID))
                        {
                            _extIDToExtRecConnUp[_extIdToExt[extID].ID] = _extIdToExt[extID];
                        }
                    }
                    else if (_extIDToExtRecConnUp.ContainsKey(_extIdToExt[extID].ID))
                    {
                        _extIDToExtRecConnUp.Remove(_extIdToExt[extID].ID);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// After a leg is deleted, refreshes remaining legs whose cached internal party was the
        /// removed DN. A leg is updated and sent only when its new internal party is non-null and
        /// different, and the copy reports a change. Errors are logged and swallowed.
        /// </summary>
        private void CheckConnsIntParty(ThreadSafeDictionary<int, SOLLAVEX.Configuration.ActiveConnection> connIDToConn, int remConnDnID)
        {
            try
            {
                SerializableConnection connToUpdate;
                DN newInternalParty;

                foreach (SOLLAVEX.Configuration.ActiveConnection conn in connIDToConn.Values)
                {
                    if (_conIDToConn.TryGetValue(conn.GetHashCode(), out connToUpdate) && connToUpdate.LocalInternalID == remConnDnID)
                    {
                        newInternalParty = conn.InternalParty;
                        if (newInternalParty != null && newInternalParty.GetHashCode() != connToUpdate.LocalInternalID &&
                            connToUpdate.CopySysActiveConn(conn, false))
                        {
                            WCFOperations.SingletonInstance.SendConnNotifyUpdate(connToUpdate);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("An error occurred while checking connection internal party on delete");
                Log.Exception(e);
            }
        }
    }
}
