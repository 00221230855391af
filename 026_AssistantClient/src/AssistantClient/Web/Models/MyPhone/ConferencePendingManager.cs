/*
 * Keeps conferences that wait for their conference extension to appear, then asks the PBX to join
 * the stored active calls into them. AddConference splits an owner%participants string and stores
 * an item. ConferenceUpdate takes a connection, reads the conference number from it, finds the
 * matching item under the list lock and hands it to JoinActiveCalls, which sends the join command.
 * The item is then removed even if the join throws. The pending list is the shared state, reached
 * through one lazily created instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LoggerNet;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.Utilities;
using AssistantClient.Web.Controller;


namespace AssistantClient.Web.Models.MyPhone
{
    /// <summary>
    /// Fixed record of one pending conference; its three values are set once in the constructor and
    /// are not checked for null or empty.
    /// </summary>
    public class ConferencePendingItem
    {
        private string _conferenceNumber;
        private string _conferenceOwner;
        private string _activeCallParticipants;

        public ConferencePendingItem(string conferenceNumber, string conferenceOwner, string activeCallParticipants)
        {
            this._conferenceNumber = conferenceNumber;
            this._activeCallParticipants = activeCallParticipants;
            this._conferenceOwner = conferenceOwner;
        }

        public string ConferenceNumber { get { return this._conferenceNumber; } }
        public string ConferenceOwner { get { return this._conferenceOwner; } }
        public string ActiveCallParticipants { get { return this._activeCallParticipants; } }
    }

    /// <summary>
    /// Holds the conferences waiting to start, in memory only. The list is locked while it is
    /// changed or searched here; the singleton is not locked.
    /// </summary>
    public class ConferencePendingManager
    {
        private static ConferencePendingManager singleton;
        /// <summary>
        /// Items are added by AddConference and removed by ConferenceUpdate; the list is also the
        /// object locked on.
        /// </summary>
        private List<ConferencePendingItem> pendingConferences = new List<ConferencePendingItem>();

        private ConferencePendingManager()
        {

        }

        /// <summary>
        /// The instance is created on the first read.
        /// </summary>
        public static ConferencePendingManager Singleton
        {
            get
            {
                if (singleton == null)
                {
                    singleton = new ConferencePendingManager();
                }

                return singleton;
            }
        }

        /// <summary>
        /// Returns the same list object that the methods below lock on, not a copy.
        /// </summary>
        public List<ConferencePendingItem> PendingConferences { get { return this.pendingConferences; } }

        public void AddConference(string conferenceNumber, string activeCallParticipants)
        {
            // Exactly two parts are required: "201%202" stores owner "201" and participants "202",
            // while "201" or "a%b%c" stores nothing. A null argument throws here.
            string[] activeCallsParticipants = activeCallParticipants.Split('%');
            if (activeCallsParticipants.Length == 2)
            {
                string conferenceOwnner = activeCallsParticipants[0];
                string activeParticipants = activeCallsParticipants[1];
                lock (pendingConferences)
                    pendingConferences.Add(new ConferencePendingItem(conferenceNumber, conferenceOwnner, activeParticipants));
            }
        }

        /// <summary>
        /// A connection with no conference number, or one with no pending item, changes nothing;
        /// any exception is logged, not rethrown.
        /// </summary>
        public void ConferenceUpdate(SerializableConnection activeConnection)
        {
            try
            {
                ConferencePendingItem pendingConference;

                string conferenceNumber = null;

                // The connection's own DN takes precedence; the external party is used only when
                // the DN is not a conference extension.
                if (activeConnection.DnType == DNType.ConferenceExt)
                {
                    conferenceNumber = activeConnection.DNNumber;
                }
                else if (activeConnection.IntPartyType == DNType.ConferenceExt)
                {
                    conferenceNumber = activeConnection.ExternalParty;
                }

                if (!string.IsNullOrEmpty(conferenceNumber))
                {
                    // Find returns the first item with that number, so each update consumes at
                    // most one item even if the number was added twice.
                    lock (pendingConferences)
                        pendingConference = pendingConferences.Find(r => r.ConferenceNumber == conferenceNumber);
                    if (pendingConference != null)
                    {
                        try
                        {
                            // All is setup, join the active calls into the conference
                            JoinActiveCalls(pendingConference);
                        }
                        finally
                        {
                            // Only the matched item is removed; other items with the same number
                            // stay for later updates.
                            lock (pendingConferences)
                            {
                                if(pendingConferences.Contains(pendingConference))
                                    pendingConferences.Remove(pendingConference);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error appeared while adding pending participants to conference");
                Log.Exception(ex);
            }
        }


        public void JoinActiveCalls(ConferencePendingItem pendingConference)
        {
            // An empty number, owner or participants string (e.g. from an AddConference call with
            // "%") sends no command.
            if (string.IsNullOrEmpty(pendingConference.ConferenceNumber) || string.IsNullOrEmpty(pendingConference.ConferenceOwner) || string.IsNullOrEmpty(pendingConference.ActiveCallParticipants))
                return;
            try
            {
                // Rebuilds the owner%participants string in the form AddConference received it.
                string participants = string.Format("{0}%{1}", pendingConference.ConferenceOwner, pendingConference.ActiveCallParticipants);
                OPPBXCommand cmdJoinActiveCall = new OPPBXCommand()
                {
                    ID = Guid.NewGuid(),
                    Command = OPPBXCommands.ConferenceJoinActiveCall,
                    CallID = 0,
                    DNSource = "True",
                    DNDestination = participants,
                    Number = pendingConference.ConferenceNumber,
                    VMBox = true
                };
                // Send failures are caught and logged below, so ConferenceUpdate still removes the
                // item.
                PBXCommand.SingletonInstance.Send(cmdJoinActiveCall);
            }
            catch (Exception ex)
            {
                Log.Error("An error appeared while adding pending active calls to conference");
                Log.Exception(ex);
            }
        }
    }
}
