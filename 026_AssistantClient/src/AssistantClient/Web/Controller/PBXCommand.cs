/*
 * Passes the web clients' call-control commands to the phone system, one at a time. Send opens a
 * fresh connection for each command under a shared lock and maps the command kind onto one call of
 * that connection. Profile and queue changes instead go straight through the configuration object
 * model and save the extension. The one shared instance also holds the map of conferences the
 * clients opened, and GetAvailableParkNo searches the current tenant's park extensions for a free
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LoggerNet;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;

namespace AssistantClient.Web.Controller
{
    /// <summary>
    /// Hands the clients' call-control commands to the phone system's call-control API, and keeps the conferences
    /// the clients opened (conference place number to conference).
    /// </summary>
    public class PBXCommand
    {
        /// <summary>
        /// Created once, when the type loads; all callers share this instance and its conference
        /// map.
        /// </summary>
        private static readonly PBXCommand _instance = new PBXCommand();
        /// <summary>
        /// Keyed by conference place number; MyPhoneConferences hands out this same dictionary, so
        /// callers change it directly.
        /// </summary>
        private readonly Dictionary<string, MyPhoneConference> _conferences = new Dictionary<string, MyPhoneConference>();
        /// <summary>
        /// Serialises Send on the shared instance, so only one command connection is open at a
        /// time.
        /// </summary>
        private readonly object _pbxLock = new object();

        /// <summary>The park place the clients park calls on.</summary>
        public const string ParkNo = "*777";

        public static PBXCommand SingletonInstance { get { return _instance; } }

        public Dictionary<string, MyPhoneConference> MyPhoneConferences { get { return _conferences; } }

        public void Send(OPPBXCommand cmd)
        {
            Log.Trace(string.Format("PBX command {0} CID {1} {2}:{3}:{4}", cmd.Command, cmd.CallID, cmd.DNSource, cmd.DNDestination, cmd.Number));
            // The lock spans opening the connection, the command and disposing it, so a slow
            // command holds up every other client's command.
            lock (_pbxLock)
            {
                // A new connection for each command, disposed as soon as the command has been
                // handed over.
                using (PBXConnection pbx = new PBXConnection())
                {
                    switch (cmd.Command)
                    {
                        case OPPBXCommands.DivertCall:
                            pbx.DivertCall(cmd.CallID, cmd.DNSource, cmd.DNDestination, cmd.VMBox); break;
                        case OPPBXCommands.DropCall:
                        // Dropping a call still in progress is done the same way as dropping an
                        // answered one.
                        case OPPBXCommands.DropInProgressCall:
                            pbx.DropCall(cmd.CallID, cmd.DNSource); break;
                        case OPPBXCommands.MakeCall:
                        case OPPBXCommands.MakeCallViaURL:
                            pbx.MakeCall(cmd.DNSource, cmd.Number); break;
                        case OPPBXCommands.PickupCall:
                            // The arguments go in destination, source order here, unlike the other
                            // calls.
                            pbx.PickupCall(cmd.DNDestination, cmd.DNSource); break;
                        case OPPBXCommands.RefreshRegistration:
                            pbx.RefreshRegistration(cmd.DNDestination); break;
                        case OPPBXCommands.TransferCall:
                            pbx.TransferCall(cmd.CallID, cmd.DNSource, cmd.Number); break;
                        case OPPBXCommands.SetAway:
                            // The Away and Available cases use fixed profile names, and
                            // SetCurrentProfile takes the profile name from the command's Number
                            // field. These profile and queue cases do not use the opened
                            // connection, but they still run under the lock.
                            SetCurrentProfile(cmd.DNSource, Utilities.ProfileNames.AwayProfile); break;
                        case OPPBXCommands.SetAvailable:
                            SetCurrentProfile(cmd.DNSource, Utilities.ProfileNames.AvailableProfile); break;
                        case OPPBXCommands.SetCurrentProfile:
                            SetCurrentProfile(cmd.DNSource, cmd.Number); break;
                        case OPPBXCommands.SetLoggedInQueue:
                            // With refresh false, the extension is changed as last loaded, without
                            // being reloaded first.
                            SetQueueStatus(cmd.DNSource, QueueStatusType.QueueStatusLoggedIn, false); break;
                        case OPPBXCommands.SetLoggedOutQueue:
                            SetQueueStatus(cmd.DNSource, QueueStatusType.QueueStatusLoggedOut, false); break;
                        case OPPBXCommands.RecordCallStart:
                            pbx.RecordCall(cmd.CallID, cmd.DNSource, true); break;
                        case OPPBXCommands.RecordCallEnd:
                            pbx.RecordCall(cmd.CallID, cmd.DNSource, false); break;
                        // The flag is true only for participating; monitor and listen both pass
                        // false.
                        case OPPBXCommands.BargeInCallParticipate:
                            pbx.BargeinCall(cmd.CallID, cmd.DNSource, true); break;
                        case OPPBXCommands.BargeInCallMonitor:
                        case OPPBXCommands.Listen:
                            pbx.BargeinCall(cmd.CallID, cmd.DNSource, false); break;
                        // Any other command kind is sent by its enum name, with all four fields as
                        // strings and null fields sent as empty text; for example, CallID 42
                        // becomes "42".
                        default:
                            // Conference, whisper and prompt commands go to the switch as named commands.
                            pbx.InvokeCommand(cmd.Command.ToString(), new Dictionary<string, string>
                            {
                                { "callid", cmd.CallID.ToString() }, { "source", cmd.DNSource ?? "" },
                                { "destination", cmd.DNDestination ?? "" }, { "number", cmd.Number ?? "" }
                            });
                            break;
                    }
                }
            }
        }

        /// <summary>The number (digits) of the first park place without a call, -1 when all are taken.</summary>
        public int GetAvailableParkNo()
        {
            // The current tenant's park places are checked in the order the configuration returns
            // them.
            foreach (ParkExtension park in PhoneSystem.Root.GetTenants()[Sollavex.Assistant.Utilities.Utils.SingletonInstance.CurrentTenant].GetParkExtensions())
            {
                // The *777 place is never handed out. For example, *801 with no active connections
                // returns 801 once the leading asterisks are trimmed.
                if (park.Number != ParkNo && park.GetActiveConnections().Length == 0)
                    return Sollavex.Assistant.Utilities.Utils.TypeConvertors.StringToInt(park.Number.TrimStart('*'));
            }
            // Also returned when the tenant has no park place other than *777.
            return -1;
        }

        /// <summary>Logs the extension into (or out of) its queues.</summary>
        public static void SetQueueStatus(string extNo, QueueStatusType status, bool refresh)
        {
            // A number that is unknown, or that belongs to something other than an extension, is
            // ignored without logging.
            Extension ext = PhoneSystem.Root.GetDNByNumber(extNo) as Extension;
            if (ext == null)
                return;
            // With refresh set, the extension is reloaded before the change, so the save starts
            // from its current stored state.
            if (refresh)
                ext.Refresh();
            ext.QueueStatus = status;
            ext.Save();
        }

        /// <summary>Switches the extension's forwarding profile to the named one.</summary>
        public static void SetCurrentProfile(string extNo, string profileName)
        {
            Extension ext = PhoneSystem.Root.GetDNByNumber(extNo) as Extension;
            // Profile names match exactly and case-sensitively, and the first match wins; an
            // unknown extension or name leaves everything unchanged.
            FwdProfile profile = ext == null ? null : ext.FwdProfiles.FirstOrDefault(p => p.Name == profileName);
            if (profile == null)
                return;
            ext.CurrentProfile = profile;
            ext.Save();
        }
    }
}
