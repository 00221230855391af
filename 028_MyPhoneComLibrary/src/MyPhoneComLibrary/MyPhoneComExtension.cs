/*
 * Wraps one phone extension for the phone client. The constructor opens a PBXConnection, and Start
 * records the instance as the static Root, loads TAPI, registers the IPC server under the given
 * arguments, optionally starts the Outlook pool and subscribes to the phone system's
 * notifications. CONNECTION notifications that involve the extension are turned into
 * OPActiveConnection snapshots for ConnHandler.Root, and deletions pass only the record id. Call
 * requests go out through _pbx. Start must run before Stop or RemoveApp, because RemoveApp reuses
 * the arguments and shortcut name that Start stored.
 */
using System;
using System.Linq;
using MyPhoneComLibrary.TAPICRMHandler;
using MyPhoneComLibrary.TAPICRMHandler.CRMHandler;
using MyPhoneComLibrary.TAPICRMHandler.OutLookHandler;
using MyPhoneComLibrary.Utils;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;
using SOLLAVEXTapiHanlder;

namespace MyPhoneComLibrary
{
    /// <summary>
    /// The object the phone client loads for its logged-in extension: it starts and stops the TAPI, CRM and Outlook
    /// bridges, feeds the extension's calls from the phone system into ConnHandler and carries out the bridges' call
    /// requests through the call control.
    /// </summary>
    public class MyPhoneComExtension
    {
        /// <summary>
        /// Written only by Start, so Root is null until some instance has started, and the last
        /// instance started replaces any earlier one.
        /// </summary>
        static MyPhoneComExtension _root;
        readonly string _extension;
        readonly PBXConnection _pbx;
        /// <summary>
        /// Filled by Start; RemoveApp passes these on, so calling it before Start passes nulls.
        /// </summary>
        string _arguments;
        string _shortCutName;

        public MyPhoneComExtension(string extension, string pbxHost, int pbxPort, string pbxUser, string pbxPassword)
        {
            _extension = extension;
            _pbx = new PBXConnection(pbxHost, pbxPort, pbxUser, pbxPassword);
        }

        /// <summary>
        /// The started extension.
        /// </summary>
        public static MyPhoneComExtension Root
        {
            get { return _root; }
        }

        /// <summary>
        /// Set by the Outlook poller when an OUTLOOK process starts or ends.
        /// </summary>
        public bool IsOutlookRunning { get; private set; }

        /// <summary>
        /// Starts the bridges; arguments tell this client's installation apart (IPC port name, InstalledApps.xml).
        /// </summary>
        public void Start(string arguments, string shortCutName, string link, string title)
        {
            _root = this;
            _arguments = arguments;
            _shortCutName = shortCutName;
            Log.Info(string.Format("Start MyPhone extension {0}", _extension));
            TCXTAPI.LoadTSPClient();
            CallsReceiver.RegisterServer(arguments);
            if (Settings.IsOutlookIntegrationEn)
                OutlookHandler.StartOutlookThPool();
            AppInstaller.Root.CheckIfAppInstalled(shortCutName, link, title, arguments);
            // Inserted and Updated share one handler because it rebuilds the whole call snapshot
            // from the notification's object either way.
            PhoneSystem.Root.Inserted += OnConnectionChanged;
            PhoneSystem.Root.Updated += OnConnectionChanged;
            PhoneSystem.Root.Deleted += OnConnectionDeleted;
        }

        public void Stop()
        {
            // Handlers are removed before the TSP connection closes, so no call update is
            // forwarded once the bridge is shut down.
            PhoneSystem.Root.Inserted -= OnConnectionChanged;
            PhoneSystem.Root.Updated -= OnConnectionChanged;
            PhoneSystem.Root.Deleted -= OnConnectionDeleted;
            TCXTAPI.CloseTSPConnection();
            if (Settings.IsOutlookIntegrationEn)
                OutlookHandler.StopOutlookThPool();
            Log.Info(string.Format("MyPhone extension {0} stopped", _extension));
        }

        /// <summary>
        /// The client is uninstalled: its entry leaves InstalledApps.xml.
        /// </summary>
        public bool RemoveApp()
        {
            return AppInstaller.Root.RemoveApp(_arguments, _shortCutName);
        }

        public bool ShowOutlookConfigurationDialog()
        {
            return OutlookHandler.Root.ShowConfigurationDialog();
        }

        public void MakeCall(string number)
        {
            Log.Info(string.Format("Make call from {0} to {1}", _extension, number));
            _pbx.MakeCall(_extension, number);
        }

        /// <summary>
        /// Answers the call ringing at the extension.
        /// </summary>
        public bool PickUpCall(int callId)
        {
            try
            {
                // Returns false when none of the extension's connections carries callId. Any
                // exception from the lookup or the pickup is logged and also yields false.
                if (!Connections().Any(c => c.CallID == callId))
                    return false;
                _pbx.PickupCall(_extension, _extension);
                return true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
        }

        public void Drop(int callId)
        {
            _pbx.DropCall(callId, _extension);
        }

        /// <summary>
        /// Drops the call being made to number for a TAPI request that was cancelled before it was matched.
        /// </summary>
        public void DropInProgressTAPICall(string number)
        {
            // Matches on the other party's number, so every connection to that number is dropped.
            // For example, two calls in progress to 200 are both dropped.
            foreach (ActiveConnection c in Connections().Where(c => OtherParty(c) == number))
                _pbx.DropCall(c.CallID, _extension);
        }

        public void OutlookRunStateChanged(bool running)
        {
            IsOutlookRunning = running;
            Log.Info(string.Format("Outlook running: {0}", running));
        }

        ActiveConnection[] Connections()
        {
            DN dn = PhoneSystem.Root.GetDNByNumber(_extension);
            // Returns an empty array rather than null when the phone system has no DN for the
            // extension, so callers' Any and Where simply see no calls.
            return dn == null ? new ActiveConnection[0] : dn.GetActiveConnections();
        }

        bool IsMine(DN dn)
        {
            return dn != null && dn.Number == _extension;
        }

        string OtherParty(ActiveConnection c)
        {
            // When extension 100 calls 200, c.DN is 100, so other is the internal party 200 and
            // "200" is returned. When that side is null or is the extension itself, the external
            // party's number is used instead.
            DN other = IsMine(c.DN) ? c.InternalParty : c.DN;
            return other != null && !IsMine(other) ? other.Number : c.ExternalParty;
        }

        void OnConnectionChanged(object sender, NotificationEventArgs e)
        {
            ActiveConnection c = e.ConfObject as ActiveConnection;
            // Ignores other entities and any connection where the extension is neither the DN nor
            // the internal party.
            if (e.EntityName != "CONNECTION" || c == null || !(IsMine(c.DN) || IsMine(c.InternalParty)))
                return;
            ConnStatus status;
            // Dialtone, Dialing and Connecting all count as Dialing, remote hold still counts as
            // Connected, and every other state becomes Undefined.
            switch (c.Status)
            {
                case ConnectionStatus.Dialtone:
                case ConnectionStatus.Dialing:
                case ConnectionStatus.Connecting:
                    status = ConnStatus.Dialing;
                    break;
                case ConnectionStatus.Ringing:
                    status = ConnStatus.Ringing;
                    break;
                case ConnectionStatus.Connected:
                case ConnectionStatus.CS_REMOTE_HOLDING:
                    status = ConnStatus.Connected;
                    break;
                default:
                    status = ConnStatus.Undefined;
                    break;
            }
            // ID carries the notification's RecID, the same key OnConnectionDeleted passes on, so
            // ConnHandler can match a later delete to this call. IsInbound is true when the
            // extension appears only as the internal party.
            ConnHandler.Root.HandleConnectionUpdate(new OPActiveConnection
            {
                ID = e.RecID,
                CallID = c.CallID,
                Number = OtherParty(c),
                Status = status,
                IsInbound = !IsMine(c.DN),
                LastChangedStatus = c.LastChangeStatus,
            });
        }

        void OnConnectionDeleted(object sender, NotificationEventArgs e)
        {
            // A deletion carries only the record id, so no status mapping is done here.
            if (e.EntityName == "CONNECTION")
                ConnHandler.Root.HandleCallDeleted(e.RecID);
        }
    }
}
