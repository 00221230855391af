/*
 * Holds one connected client: its callback and context channels, user name, numeric ID and two
 * session identifiers. Equality is decided by SessionID, and the hash code is the ID.
 */
using System;
using System.ServiceModel;
using AssistantClient.Web.Models.Shared;
using LoggerNet;
using Npgsql;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.Utilities;
using System.Web;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.WCF;
using SOLLAVEX.Configuration;
using static Sollavex.Assistant.Utilities.Utils;
using AssistantClient.Web.Utilities;

namespace Sollavex.Assistant.Utilities
{
    using System.Web.Security;

    public class LoggedInUser
    {
        /// <summary>
        /// If formatting throws, the exception is swallowed and the base type's string is returned.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return string.Format("User Name: {0}, SessionID: {1}, MainSessID: {2}", UserName,
                                     SessionID, MainSessID);
            }
            catch
            {
            }
            return base.ToString();
        }

        internal LoggedInUser(INotification callBackChannel, IContextChannel channel,
                               string userName, int id, string sessionID, string mainSesID)
        {
            CallBackChannel = callBackChannel;
            Channel = channel;
            UserName = userName;
            ID = id;
            SessionID = sessionID;
            MainSessID = mainSesID;
        }

        internal INotification CallBackChannel { get; set; }
        internal IContextChannel Channel { get; set; }
        internal string UserName { get; set; }
        internal int ID { get; set; }
        internal string SessionID { get; set; }
        /// <summary>
        /// Fixed at construction; only this class can change it.
        /// </summary>
        internal string MainSessID { get; private set; }

        /// <summary>
        /// Only the references are cleared; neither channel is closed or aborted here.
        /// </summary>
        public void Dispose()
        {
            Channel = null;
            CallBackChannel = null;
        }

        /// <summary>
        /// Two LoggedInUser objects are equal when their SessionID strings match, whatever their ID
        /// or user name. Other types fall back to object.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LoggedInUser)
            {
                return ((obj as LoggedInUser).SessionID == SessionID);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns the numeric ID passed to the constructor.
        /// </summary>
        public override int GetHashCode()
        {
            return ID;
        }
    }
}
