/*
 * Keeps the shared registry of subscribed clients. Subscribe checks the credentials against
 * ObjModelLocalCache, files the client under its ID in a static map, hooks channel close to
 * LogOutUsr, and sends the login response and the initial queue snapshots. LogOutUsr removes one
 * session's entry and disposes it. The map is static and shared by every per-session instance, and
 * those instances accept concurrent calls, so every edit to it goes through _usrLock; readers such
 * as WCFOperations take copies of the lists instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using AssistantClient.Web.Models.ObjectModelOperations;
using LoggerNet;
using QStatProcessor.SafeCollections;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.Utilities;

namespace Sollavex.Assistant
{
    /// <summary>
    /// The publish/subscribe service: a client that logged in through the domain service subscribes with its
    /// user name, ID and encrypted main session ID, and is then kept in UsrIDToUsrLst with its callback channel.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AssistPubSubSrv : IAssistPubSub
    {
        /// <summary>
        /// Maps an ID to every live subscription for it; one ID can have several clients, each with
        /// its own session ID.
        /// </summary>
        private static readonly ThreadSafeDictionary<int, List<LoggedInUser>> _usrIDToUsrLst = new ThreadSafeDictionary<int, List<LoggedInUser>>();
        /// <summary>
        /// Serializes adding and removing entries across concurrent calls; the lists are edited
        /// only while it is held.
        /// </summary>
        private static readonly object _usrLock = new object();

        internal static ThreadSafeDictionary<int, List<LoggedInUser>> UsrIDToUsrLst { get { return _usrIDToUsrLst; } }

        public void Subscribe(string userName, int id, string authPass)
        {
            OperationContext ctx = OperationContext.Current;
            // The WCF entry point only collects the caller's callback channel, channel and session
            // ID from the current operation context and passes them to the static overload.
            Subscribe(userName, id, authPass, ctx.GetCallbackChannel<INotification>(), ctx.Channel, ctx.SessionId);
        }

        /// <summary>Subscribes a client whose callback channel the host hands in.</summary>
        public static bool Subscribe(string userName, int id, string authPass, INotification callback, IContextChannel channel, string sessionID)
        {
            string mainSessID = null;
            // IsValidClient also fills mainSessID, which is stored on the user so that missed-call
            // notices can later be matched to the main session.
            if (!ObjModelLocalCache.SingletonInstance.IsValidClient(userName, id, authPass, ref mainSessID))
            {
                Log.Info(string.Format("Subscription refused for user {0}", userName));
                return false;
            }

            LoggedInUser user = new LoggedInUser(callback, channel, userName, id, sessionID, mainSessID);
            lock (_usrLock)
            {
                List<LoggedInUser> users;
                if (!_usrIDToUsrLst.TryGetValue(id, out users))
                    _usrIDToUsrLst[id] = users = new List<LoggedInUser>();
                // Removing first means a resubscription that LoggedInUser's equality treats as the
                // same user replaces the old entry instead of being listed twice.
                users.Remove(user);
                users.Add(user);
            }
            if (channel != null)
                channel.Closed += (s, e) => LogOutUsr(sessionID, false);

            // Sending happens outside the lock, so a slow channel does not block other
            // subscriptions; if either send throws, the entry just added is removed and the
            // subscription reports false.
            try
            {
                callback.BeginLoginResonse(id, ar => callback.EndLoginResonse(ar), null);
                QStatisticsHandler.Root.SendInitialQSnaphots(user);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                LogOutUsr(sessionID, false);
                return false;
            }
            return true;
        }

        public int Ping()
        {
            return 0;
        }

        /// <summary>Drops the subscription; tells the client when it is logged out from the server's side.</summary>
        internal static void LogOutUsr(string sessionID, bool notifyClient)
        {
            LoggedInUser user = null;
            lock (_usrLock)
            {
                // Searches every ID's list for the session; the loop stops right after the
                // removal, so the map is never enumerated further once it has been changed.
                foreach (int id in _usrIDToUsrLst.Keys)
                {
                    List<LoggedInUser> users;
                    if (!_usrIDToUsrLst.TryGetValue(id, out users))
                        continue;
                    user = users.FirstOrDefault(u => u.SessionID == sessionID);
                    if (user == null)
                        continue;
                    users.Remove(user);
                    if (users.Count == 0)
                        _usrIDToUsrLst.Remove(id);
                    break;
                }
            }
            if (user == null)
                return;
            // The client call and Dispose run after the lock is released; a failing LogOut is only
            // logged, so the user is still disposed.
            try
            {
                if (notifyClient && user.CallBackChannel != null)
                    user.CallBackChannel.LogOut();
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            user.Dispose();
        }
    }
}
