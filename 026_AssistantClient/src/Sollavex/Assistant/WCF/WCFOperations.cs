/*
 * Each public Send method chooses its recipients from the subscription map, either every client,
 * the clients of one ID, or the clients related to a call, and hands each one to Push. Push starts
 * an asynchronous callback and logs the client out when the begin or end call throws. Recipient
 * lists are copies taken before the loop, so a logout triggered inside the loop does not change
 * what is being enumerated. Message-contract wrappers become SOAP 1.2 WS-Addressing messages, with
 * one action name per kind of notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using AssistantClient.Web.Models.MessageContracts;
using AssistantClient.Web.Models.MyPhone;
using AssistantClient.Web.Utilities;
using LoggerNet;
using QStatProcessor;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.Utilities;

namespace Sollavex.Assistant.WCF
{
    /// <summary>
    /// Pushes the object-model changes to the subscribed clients through their INotification callback channels
    /// (AssistPubSubSrv.UsrIDToUsrLst). A client whose channel fails is logged out.
    /// </summary>
    public class WCFOperations
    {
        private static readonly WCFOperations _instance = new WCFOperations();

        public static WCFOperations SingletonInstance { get { return _instance; } }

        internal static readonly MessageVersion Version = MessageVersion.Soap12WSAddressing10;

        /// <summary>
        /// Copies each inner list and the outer result, so LogOutUsr can edit the shared lists
        /// while callers enumerate the copy.
        /// </summary>
        private static IEnumerable<LoggedInUser> AllUsers
        {
            get { return AssistPubSubSrv.UsrIDToUsrLst.Values.SelectMany(l => l.ToList()).ToList(); }
        }

        /// <summary>
        /// An ID without subscribers yields an empty list rather than null, so callers can loop
        /// over the result directly.
        /// </summary>
        private static IEnumerable<LoggedInUser> UsersOf(int extID)
        {
            List<LoggedInUser> users;
            return AssistPubSubSrv.UsrIDToUsrLst.TryGetValue(extID, out users) ? users.ToList() : new List<LoggedInUser>();
        }

        /// <summary>
        /// Builds a new Message on every call. A WCF Message can be read only once, so each
        /// recipient needs its own, which is why callers build it inside the begin lambda.
        /// </summary>
        private static Message Typed<T>(T wrapper, string action)
        {
            return TypedMessageConverter.Create(typeof(T), action).ToMessage(wrapper, Version);
        }

        /// <summary>Calls one callback operation; a failing channel logs its user out.</summary>
        private static void Push(LoggedInUser user, Func<INotification, AsyncCallback, IAsyncResult> begin, Action<INotification, IAsyncResult> end)
        {
            INotification channel = user.CallBackChannel;
            if (channel == null)
                return;
            try
            {
                // begin runs synchronously here, so the message is built before Push returns; end
                // runs later on the completion path, and a failure there logs out the same user.
                begin(channel, ar =>
                {
                    try { end(channel, ar); }
                    catch (Exception ex) { Fault(user, ex); }
                });
            }
            catch (Exception ex)
            {
                Fault(user, ex);
            }
        }

        private static void Fault(LoggedInUser user, Exception ex)
        {
            Log.Error(string.Format("Could not notify client {0}", user));
            Log.Exception(ex);
            // Only the session's entry is removed; the client is not told, because its channel has
            // just failed.
            AssistPubSubSrv.LogOutUsr(user.SessionID, false);
        }

        #region Extensions
        public void SendExtensionNotifUpdate(SerializableExtension ext, bool onlyChanges)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginExtensionNotify(Typed(ext.MessageWrapper, SOLLAVEXConst.NotifExtActionName), cb, null), (c, ar) => c.EndExtensionNotify(ar));
        }

        /// <summary>Voicemail and missed-call counts go to the extension's own clients only.</summary>
        public void SendExtAdditionalData(SerializableExtension ext)
        {
            // The switch is on only while these messages are built, which happens synchronously
            // inside Push, and the finally turns it off again even if building throws.
            ext.SendVoiceMailMissedCallData(true);
            try
            {
                foreach (LoggedInUser user in UsersOf(ext.ID))
                    Push(user, (c, cb) => c.BeginExtensionNotify(Typed(ext.MessageWrapper, SOLLAVEXConst.NotifExtActionName), cb, null), (c, ar) => c.EndExtensionNotify(ar));
            }
            finally
            {
                ext.SendVoiceMailMissedCallData(false);
            }
        }

        public void SendExtDeleted(SerializableExtension ext)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginSendExtDeleted(ext.ID, cb, null), (c, ar) => c.EndSendExtDeleted(ar));
        }

        public void SendHasMissedCalls(int extID, string extNo, string sessionID)
        {
            // Only clients opened under the given main session receive the notice, not every
            // client of the extension.
            foreach (LoggedInUser user in UsersOf(extID).Where(u => u.MainSessID == sessionID))
                Push(user, (c, cb) => c.BeginSendHasMissedCalls(extID, cb, null), (c, ar) => c.EndSendHasMissedCalls(ar));
        }
        #endregion

        #region Groups and queues
        public void SendGroupNotifUpdate(SerializableGroup grp, bool onlyChanges)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginGroupNotify(Typed(grp.MessageWrapper, SOLLAVEXConst.NotifGrpActionName), cb, null), (c, ar) => c.EndGroupNotify(ar));
            // Cleared once the sends have started, so the next update does not report the same
            // membership change again.
            grp.MembersUpdated = false;
        }

        public void SendGrpDeleted(SerializableGroup grp)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginSendGrpDeleted(grp.ID, cb, null), (c, ar) => c.EndSendGrpDeleted(ar));
        }

        public void SendQueueNotifUpdate(SerializableQueue queue, bool onlyChanges)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginQueueNotify(Typed(queue.MessageWrapper, SOLLAVEXConst.NotifQueueActionName), cb, null), (c, ar) => c.EndQueueNotify(ar));
        }

        public void SendQueueDeleted(SerializableQueue queue)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginSendQueueDeleted(queue.ID, cb, null), (c, ar) => c.EndSendQueueDeleted(ar));
        }
        #endregion

        #region Active connections
        /// <summary>Users who may see presence in one of their groups, and the parties of the call.</summary>
        private static IEnumerable<LoggedInUser> ConnUsers(SerializableConnection conn)
        {
            // The set merges the IDs of all users with active connections with both parties of the
            // call and drops duplicates. For keys {5, 7}, LocalDNID 7 and LocalInternalID 9, the
            // result is {5, 7, 9}.
            var ids = new HashSet<int>(ObjModelLocalCache.SingletonInstance.UsersWithActiveConns.Keys) { conn.LocalDNID, conn.LocalInternalID };
            return ids.SelectMany(UsersOf).ToList();
        }

        public void SendConnNotifyUpdate(SerializableConnection conn)
        {
            // Uses the same bracketing as SendExtAdditionalData: the flag stays set while each
            // recipient's message is built.
            conn.SendingData(true);
            try
            {
                foreach (LoggedInUser user in ConnUsers(conn))
                    Push(user, (c, cb) => c.BeginActiveConnNotify(Typed(conn.MessageWrapper, SOLLAVEXConst.NotifConnActionName), cb, null), (c, ar) => c.EndActiveConnNotify(ar));
            }
            finally
            {
                conn.SendingData(false);
            }
        }

        public void SendConnNotifyDelete(SerializableConnection conn)
        {
            // Each recipient gets only the connection ID, sent through the single-user overload.
            foreach (LoggedInUser user in ConnUsers(conn))
                SendConnNotifyDelete(conn.ID, user);
        }

        public void SendConnNotifyDelete(int connID, LoggedInUser user)
        {
            Push(user, (c, cb) => c.BeginActiveConnDeleted(connID, cb, null), (c, ar) => c.EndActiveConnDeleted(ar));
        }
        #endregion

        #region Queue statistics
        public void SendQSnapshotUpdate(SerializableQSnapshot snapshot)
        {
            foreach (LoggedInUser user in AllUsers)
                SendQSnapshotToUser(snapshot, user, null);
        }

        public void SendQSnapshotToUser(SerializableQSnapshot snapshot, LoggedInUser user, string queueNo)
        {
            Push(user, (c, cb) => c.BeginQSnapshotNotify(Typed(snapshot.MessageWrapper, SOLLAVEXConst.NotifQSnapshotActionName), cb, null), (c, ar) => c.EndQSnapshotNotify(ar));
        }

        public void SendAgQSnapshotUpdate(SerializableAgSnapshot snapshot, bool agentAdded)
        {
            foreach (LoggedInUser user in AllUsers)
                SendAgQSnapshotToUsr(snapshot, user, null, null);
        }

        public void SendAgQSnapshotToUsr(SerializableAgSnapshot snapshot, LoggedInUser user, string queueNo, string agentNo)
        {
            Push(user, (c, cb) => c.BeginAgQSnapshotNotify(Typed(snapshot.MessageWrapper, SOLLAVEXConst.NotifQAgSnapshotActionName), cb, null), (c, ar) => c.EndAgQSnapshotNotify(ar));
        }

        public void SendQueueMemberDeleted(SerializableAgSnapshot snapshot, string agentNo, string queueNo)
        {
            foreach (LoggedInUser user in AllUsers)
                Push(user, (c, cb) => c.BeginSendQueueMemberDeleted(Typed(snapshot.MessageWrapper, SOLLAVEXConst.NotifAgRemFromQActionName), cb, null), (c, ar) => c.EndSendQueueMemberDeleted(ar));
        }
        #endregion

        #region Phone book
        /// <summary>A global phone-book entry changed: every client gets it.</summary>
        public void SendPhBookUpdates(LocalPhoneBookEntry entry, bool onlyChanges)
        {
            foreach (LoggedInUser user in AllUsers)
                SendPhBookUpdate(user, entry);
        }

        public void SendPhBookUpdate(LoggedInUser user, LocalPhoneBookEntry entry)
        {
            // The entry is serialized directly as the message body, with no typed wrapper.
            Push(user, (c, cb) => c.BeginPhoneBookUp(Message.CreateMessage(Version, SOLLAVEXConst.NotifPhoneBook, entry), cb, null), (c, ar) => c.EndPhoneBookUp(ar));
        }

        public void SendPhBookDel(int phBookID)
        {
            foreach (LoggedInUser user in AllUsers)
                SendPhBookDel(user, phBookID);
        }

        public void SendPhBookDel(LoggedInUser user, int phBookID)
        {
            Push(user, (c, cb) => c.BeginPhBookDel(phBookID, cb, null), (c, ar) => c.EndPhBookDel(ar));
        }
        #endregion

        #region Chat
        /// <summary>
        /// Sends the message to every client of the destinations; the destinations without a client are returned
        /// as logged off, so the message is kept for them.
        /// </summary>
        public ChatRestriction SendChatMess(string extNo, int srcID, int[] destIDs, string message)
        {
            // For destIDs [4, 6] where 4 has no client, the chat goes to the clients of 6 and the
            // result lists 4 as logged off; a repeated ID is handled twice.
            ChatRestriction restriction = new ChatRestriction();
            foreach (int destID in destIDs)
            {
                List<LoggedInUser> users = UsersOf(destID).ToList();
                if (users.Count == 0)
                    restriction.LoggedOffIDs.Add(destID);
                foreach (LoggedInUser user in users)
                    Push(user, (c, cb) => c.BeginSendChatMess(srcID, message, cb, null), (c, ar) => c.EndSendChatMess(ar));
            }
            return restriction;
        }
        #endregion
    }
}
