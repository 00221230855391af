/*
 * Runs the assistant server as a Windows service or, when the command line contains "-console", as
 * a console process, and relays phone system configuration notifications to connected SIP client
 * sessions. On start it connects to the configuration server and builds caches in a fixed order:
 * group rights, global parameters, DNs, then active connections. It then subscribes to insert,
 * update and delete notifications and starts the SIP listener. Notifications are logged and
 * queued, and the public SendUpdates methods drain them, convert them to OP objects and push them
 * to every running session. A call history keyed by call ID remembers connection legs and the
 * queue each call passed through, so later objects for the same call carry that queue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.ServiceProcess;
using System.Reflection;
using System.Net.Sockets;
using SOLLAVEX.Configuration;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Xml;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;
using sollavex.sip;
using sollavex.data;
using Group = SOLLAVEX.Configuration.Group;

namespace sollavex.assistant.server
{
    /// <summary>
    /// Single process-wide server object: the constructor is private, so every caller reaches it
    /// through Root, and all instance state below belongs to that one object.
    /// </summary>
    public class OPServer : System.ServiceProcess.ServiceBase
    {
        #region Statics
        
        /// <summary>
        /// Held for the life of a console process so that a second console instance finds the named
        /// mutex already created and exits.
        /// </summary>
        private static Mutex s_singleinstancemutex = null;

        /// <summary>
        /// Outer key is a queue number, inner key an extension number. SendPhoneSystemEvent copies
        /// registration changes into matching entries and empties the whole map whenever DN,
        /// gateway or group notifications clear the caches.
        /// </summary>
        public static Dictionary<string, Dictionary<string, OPDN>> _queueMembDict = new Dictionary<string, Dictionary<String, OPDN>>();

        static void Main()
        {
            // The logger is set up before any configuration read, so failures while reading
            // settings below can already be logged.
            Log.Logger = new Logger(true, false, @"BRIVOLIA\Data\Logs");
            // The IniFolder settings must be in place before the first IniFolder.Config access on
            // the next line, or the configuration would be looked up in a different place.
            IniFolder.UseApplicationData = true;
            IniFolder.ApplicationDataSubPath = @"BRIVOLIA\Bin";
            IniFolder.DataNamePrefix = "brivolia.assistant.";
            // Enum.Parse ignores case here. A missing, empty or unknown Debug Level makes it
            // throw, and the catch falls back to Information.
            try { Log.Logger.LogLevel = (Logger.Level)Enum.Parse(typeof(Logger.Level), IniFolder.Config["Debug"]["Level"].Value, true); }
            catch { Log.Logger.LogLevel = Logger.Level.Information; }
            Log.Logger.ToConsole = true;
            long iBackupMaxSizeBytes = -1;
            // TryParse leaves 0 on failure, so a missing or non-numeric MaxFileSizeKB ends up at
            // the default below, like zero or a negative value.
            long.TryParse(IniFolder.Config["Debug"]["MaxFileSizeKB"].Value, out iBackupMaxSizeBytes);
            // The setting is in kilobytes. For example, "2048" gives 2048 * 1024 = 2,097,152
            // bytes, while 0, -3 or "abc" give 5,242,880 bytes.
            if (iBackupMaxSizeBytes > 0) iBackupMaxSizeBytes *= 1024; else iBackupMaxSizeBytes = 5242880;
            Log.Logger.BackupMaxSizeBytes = iBackupMaxSizeBytes;
            // Only the exact string "1" keeps backups. "true", " 1" or an empty value all disable
            // them.
            Log.Logger.KeepBackup = (IniFolder.Config["Debug"]["KeepBackup"].Value.Equals("1")) ? true : false;

            // Serializable types are registered before any session can start sending or receiving
            // OP objects.
            OPGlobals.RegisterSerializableTypes();
            // This is a plain substring search on the whole command line, so "-console" anywhere,
            // even inside another argument, selects console mode.
            if (Environment.CommandLine.IndexOf("-console") < 0)
            {
                OPServer.Root.Init(true);
                // ServiceBase.Run blocks until the service stops. The service control manager then
                // calls OnStart, OnStop and OnShutdown.
                System.ServiceProcess.ServiceBase.Run(OPServer.Root);
            }
            else
            {
                // Only console mode checks for a single instance. A second console process returns
                // here without logging anything.
                if (!SingleInstanceCheck()) return;
                OPServer.Root.Init(false);
                // Console mode runs OnStart, the key loop and OnStop in order on the main thread.
                // OnStop runs only after ConsoleLoop returns.
                OPServer.Root.OnStart(null);
                OPServer.Root.ConsoleLoop();
                OPServer.Root.OnStop();
            }
        }

        /// <summary>
        /// Creates the named mutex with initial ownership. bnew is false when another process
        /// already created it, so the method returns false. If creation throws, the mutex stays
        /// null and the check passes. Once a mutex is held, later calls return true without
        /// checking again.
        /// </summary>
        private static bool SingleInstanceCheck()
        {
            if (s_singleinstancemutex == null)
            {
                bool bnew;
                try
                {
                    s_singleinstancemutex = new Mutex(true, "sollavex.assistant.server.running", out bnew);
                }
                catch (Exception)
                {
                    bnew = false;
                    s_singleinstancemutex = null;
                }
                if (s_singleinstancemutex != null && !bnew)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region fields

        /// <summary>
        /// Created and started in OnStart and stopped in OnStop. It stays null if startup fails
        /// before that point.
        /// </summary>
        private ExtensionScheduler _extScheduler;
        /// <summary>
        /// Records the mode passed to Init: true when running under the service control manager.
        /// </summary>
        private bool m_bservice;
        /// <summary>
        /// ConsoleLoop returns on its next 500 ms poll once this is true.
        /// </summary>
        private bool m_consoleabort;

        /// <summary>
        /// Created in OnStart and set back to null in OnStop. Every broadcast goes to its Sessions,
        /// so sending before OnStart has built it would find no commander.
        /// </summary>
        private ServerCommander m_sipcommander;

        /// <summary>
        /// Taken around every lazy build of m_tcxobjcache and around PhoneSystem queries, so
        /// concurrent notification and session threads do not build the same cache entry twice.
        /// </summary>
        private object m_phonesystemlock;
        /// <summary>
        /// Only handed out through PBXLock. No method in this class locks on it.
        /// </summary>
        private object m_pbxlock;

        /// <summary>
        /// Named entries "DNs", "Globals" and "GroupRights" are built lazily on first request.
        /// Structural notifications clear all of them, and changes to assistant parameters clear
        /// only "Globals".
        /// </summary>
        private ListCache<ITCXSerializable> m_tcxobjcache;

        /// <summary>
        /// Maps a conference place number to an ID. Every GetGlobals call copies each pair into the
        /// globals as "CFP_ID_" plus the place number.
        /// </summary>
        private Dictionary<String, string> mConferencePlaceIDs = new Dictionary<string,string>();
        
        /// <summary>
        /// Maps a call ID to a property bag. "recids" holds a SortedList from record ID to
        /// connection, and "__opq" holds the queue the call went through. All access in the History
        /// methods locks this object.
        /// </summary>
        private SortedList<int, SortedList<string, object>> m_callhistory;

        /// <summary>
        /// Built once by GetLicenseInformation and never rebuilt. Its "m" data parameter holds the
        /// licence mode.
        /// </summary>
        private OPCustomOperation m_licenseinfo;
        /// <summary>
        /// Starts as true, and only a valid licence file clears it. While it is true,
        /// SendUpdatesPhonesystemEvents dequeues events and drops them.
        /// </summary>
        private bool _ignoreUpdates = true;
        private OPUpdatesURL mClientUpdatesURL = null;

        /// <summary>
        /// Filled by the notification handlers and drained by SendUpdatesPhonesystemEvents. Both
        /// lock the queue itself.
        /// </summary>
        private Queue<EventUpdateArgs> m_eventqueue = new Queue<EventUpdateArgs>();

        /// <summary>
        /// The first janitor pass is allowed 10 seconds after construction. Each pass then pushes
        /// the next one 10 seconds ahead.
        /// </summary>
        private DateTime m_nextjanitorrun = DateTime.Now.AddSeconds(10);
        private DateTime m_nextextensionupdatescheck = DateTime.Now.AddSeconds(42);
        /// <summary>
        /// Set when a CONNECTION notification arrives without an object. The next janitor pass
        /// sends extension updates and clears it.
        /// </summary>
        private bool m_sendextensionupdates;

        private static OPServer s_singleton = null;

        private List<EventUpdateArgs> m_tempqueue = new List<EventUpdateArgs>();

        /// <summary>
        /// Parameter names that make OnUpdate rebuild and rebroadcast the globals immediately
        /// instead of queueing the notification.
        /// </summary>
        string[] assistantParams = new string[] {"UNPARK", "PARK", "SETAVAILABLE", "SETAWAY", "LOGGEDINQUEUE",
                        "LOGGEDOUTQUEUE", "VMAIL", "INTERCOM", "GATEWAY_CONFERENCE_EXT", "CONFERENCE_PLACES" };
        
        #endregion

        #region Server functionality

        /// <summary>
        /// Class constructor
        /// </summary>
        private OPServer()
        {
            // The locks and caches are created here because later methods lock and read them
            // without null checks.
            m_phonesystemlock = new object();
            m_pbxlock = new object();
            m_tcxobjcache = new ListCache<ITCXSerializable>();
            m_callhistory = new SortedList<int, SortedList<string, object>>();
        }

        /// <summary>
        /// Returns an object representing the server's timestamp
        /// Used by the clients to drift the PC time in order to make
        /// all call/chat timestamps relative to the server.
        /// </summary>
        /// <returns>OPTimeSync object which is derived from sollavex.sip.ITCXSerializable</returns>
        public OPTimeSync GetTimeSync()
        {
            // Builds a new OPTimeSync on every call rather than caching one.
            return new OPTimeSync();
        }

        /// <summary>
        /// Appends to the caller's list rather than returning a new one. Null connections and those
        /// PS2OP cannot convert are skipped. Each converted leg is passed to ChacheUpdateConnLeg
        /// with 0 before its event is added, and every event is tagged with the caller's
        /// notification type and the "CONNECTION" entity name.
        /// </summary>
        public void GetActiveConnections(DN dn, List<ITCXSerializable> ll, OPNotificationType opnt)
        {
            OPActiveConnection opc;
            OPPhoneSystemEvent opse;

            foreach (SOLLAVEX.Configuration.ActiveConnection ac in dn.GetActiveConnections())
            {
                if (ac == null) continue;
                opse = new OPPhoneSystemEvent();
                opse.NotifyType = opnt;
                opc = PS2OP.FromActiveConnection(ac, dn);
                if (opc != null)
                {
                    PS2OP.ChacheUpdateConnLeg(ac, 0, opnt);
                    opse.ConfObject = opc;
                    opse.EntityName = "CONNECTION";
                    ll.Add(opse);
                }
            }
        }

        /// <summary>
        /// Only registration and the two voicemail counters count as a change. Differences in any
        /// other field make two extensions compare as equal, so no update is sent for them.
        /// </summary>
        private bool CompareOPExtensions(OPExtension opext1, OPExtension opext2)
        {
            if (opext1.Registered != opext2.Registered) return false;
            if (opext1.VoiceMailTotal != opext2.VoiceMailTotal) return false;
            if (opext1.VoiceMailNew != opext2.VoiceMailNew) return false;
            return true;
        }

        /// <summary>
        /// Copies exactly the fields CompareOPExtensions checks. Because the destination is the
        /// cached object, the next comparison sees the new state and the same change is not sent
        /// twice. The two methods must be changed together.
        /// </summary>
        private void CopyOPExtensions(OPExtension opextdst, OPExtension opextsrc)
        {
            opextdst.Registered = opextsrc.Registered;
            opextdst.VoiceMailTotal = opextsrc.VoiceMailTotal;
            opextdst.VoiceMailNew = opextsrc.VoiceMailNew;
        }

        public object PhoneSystemLock 
        {
            get {
                return this.m_phonesystemlock;
            }
        }

        public object PBXLock
        {
            get
            {
                return this.m_pbxlock;
            }
        }

        /// <summary>
        /// Get Extension object by number
        /// </summary>
        /// <param name="number">the extension number to search for</param>
        /// <returns>OPExtension object</returns>
        private OPExtension GetExtensionbyNumber(string snumber)
        {
            // Scans the "DNs" cache linearly and returns the first OPExtension source DN with an
            // equal number, or null. The result is the instance held in the cache, so changing it
            // changes what later cache readers get.
            List<ITCXSerializable> llopo = m_tcxobjcache.GetCacheObject("DNs");

            foreach (ITCXSerializable itcxs in llopo)
            {
                if (itcxs is OPPhoneSystemEvent)
                {
                    OPPhoneSystemEvent opse = itcxs as OPPhoneSystemEvent;
                    if (opse.ConfObject is OPActiveConnection)
                    {
                        OPActiveConnection opd = opse.ConfObject as OPActiveConnection;
                        if (opd.SourceDN is OPExtension)
                        {
                            if (opd.SourceDN.Number == snumber)
                            {
                                return (opd.SourceDN as OPExtension);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns updated Extension object
        /// </summary>
        /// <returns>OPExtension object which is derived from sollavex.sip.ITCXSerializable</returns>
        public List<sollavex.sip.ITCXSerializable> GetExtensionUpdates()
        {
            // Converts every extension, but only emits an event for extensions that are already
            // cached and whose registration or voicemail counters differ. The cached copy is
            // updated first, so a second run with no PBX change returns an empty list. Extensions
            // missing from the DNs cache never produce events here.
            lock (this.m_phonesystemlock) {
                PhoneSystem pbx = PhoneSystem.Root;
                List<ITCXSerializable> llopo = new List<ITCXSerializable>();
                Extension[] extensions = pbx.GetExtensions();
                foreach (Extension ext in extensions)
                {
                    OPExtension opext = PS2OP.FromExtension(ext);
                    OPExtension opextcached = GetExtensionbyNumber(opext.Number);
                    if ((opextcached != null) && (!CompareOPExtensions(opext, opextcached)))
                    {
                        CopyOPExtensions(opextcached, opext);
                        OPPhoneSystemEvent opse = PS2OP.OPPhoneSystemEventFromDN(ext, OPNotificationType.eUpdate);
                        if (opse != null) {                            
                            llopo.Add(opse);
                        }
                    }
                }
                return llopo;
            }
        }

        /// <summary>
        /// Adds Group information to a DN object or descendant
        /// </summary>
        /// <param name="opdn">The DN object to add groups to</param>
        private void AddGroupsToDN(OPDN opdn)
        {
            // A null DN is ignored.
            if (opdn == null) {
                return;
            }

            // This call builds the group rights cache if needed and always returns an entry,
            // creating an empty one for unknown numbers. Only its GroupRights list may be null.
            OPUserGroupRights opugr = GetUserGroupRightsForExtension(opdn.Number);
            if (opugr.GroupRights == null) {
                return;
            }
            
            // One OPGroup per group name. Extensions in no configured group carry a group with an
            // empty name, set up in GetUserGroupRightsForExtension.
            foreach(OPGroupRights opgr in opugr.GroupRights) {
                opdn.SetGroup(new OPGroup(opgr.GroupName));
            }
        }

        /// <summary>
        /// Stores the ID only when the history holds no calls for the place, then rebroadcasts the
        /// globals to every session so clients see the new "CFP_ID_" entry. A null or empty call
        /// list counts as no calls. Otherwise nothing is stored and false is returned.
        /// </summary>
        public bool SetConferencePlaceID(string place, string id)
        {
            SortedList<int, OPActiveConnection> salls = GetHistoryDNCalls(place);
            if ((salls == null) || (salls.Count == 0))
            {
                mConferencePlaceIDs[place] = id;
                SendObjects(GetGlobals(), m_sipcommander.Sessions);

                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns an object containing global parameters that need to be 
        /// set on the client when it connects
        /// </summary>
        /// <returns>OPGlobalParameters object which is derived from sollavex.sip.ITCXSerializable</returns>
        public List<ITCXSerializable> GetGlobals()
        {
            // The lock keeps two threads from both finding the "Globals" entry new and filling it
            // twice.
            lock (this.m_phonesystemlock) {
                bool bnew;
                List<ITCXSerializable> llopo;

                // bnew is true only when the cache entry was just created empty. That is the only
                // time the list is filled, so it holds exactly one OPGlobalParameters.
                llopo = m_tcxobjcache.GetCacheObject("Globals", out bnew);
                if(bnew)
                {
                    // populate the object for the first time
                    PhoneSystem pbx = PhoneSystem.Root;
                    OPGlobalParameters opgp = new OPGlobalParameters();
                    opgp.NamedParameters = new SortedList<string, string>();
                    // add the requred parameters - could also add others without
                    // having to change client code of the future.
                    opgp.NamedParameters["UNPARK"] = pbx.GetParameterByName("UNPARK").Value;
                    opgp.NamedParameters["PARK"] = pbx.GetParameterByName("PARK").Value;
                    opgp.NamedParameters["SETAVAILABLE"] = pbx.GetParameterByName("SETAVAILABLE").Value;
                    opgp.NamedParameters["SETAWAY"] = pbx.GetParameterByName("SETAWAY").Value;
                    opgp.NamedParameters["LOGGEDINQUEUE"] = pbx.GetParameterByName("LOGGEDINQUEUE").Value;
                    opgp.NamedParameters["LOGGEDOUTQUEUE"] = pbx.GetParameterByName("LOGGEDOUTQUEUE").Value;
                    opgp.NamedParameters["VMAIL"] = pbx.GetParameterByName("VMAIL").Value;
                    opgp.NamedParameters["INTERCOM"] = pbx.GetParameterByName("INTERCOM").Value;

                    string confPlaces = String.Empty;
                    // GetConferenceExts returns the gateway place number and, through the out
                    // argument, the other place numbers joined with ";".
                    opgp.NamedParameters["GATEWAY_CONFERENCE_EXT"] = GetConferenceExts(out confPlaces);
                    opgp.NamedParameters["CONFERENCE_PLACES"] = confPlaces;

                    // Queue and ring group numbers go to clients as ";"-joined strings, for
                    // example "800;801".
                    opgp.NamedParameters["QUEUES"] = GetQueuesExt();

                    opgp.NamedParameters["RINGGROUPS"] = GetRingGroupsExt();

                    // The conference place IDs are applied on both the first-build and cached
                    // paths.
                    foreach (KeyValuePair<string, string> item in mConferencePlaceIDs) {
                        opgp.NamedParameters["CFP_ID_" + item.Key] = item.Value;
                    }
                    llopo.Add(opgp);
                }
                else
                {
                    // On the cached path the IDs are written into the cached object itself. A
                    // change from SetConferencePlaceID therefore shows up without rebuilding, but
                    // IDs removed from the map would remain.
                    OPGlobalParameters opgp = (OPGlobalParameters)llopo[0];
                    foreach (KeyValuePair<string, string> item in mConferencePlaceIDs) {
                        opgp.NamedParameters["CFP_ID_" + item.Key] = item.Value;
                    }
                }
                return llopo;
            }
        }

        /// <summary>
        /// Keeps the "GroupRights" list sorted by inserting at ~found, the bitwise complement of a
        /// failed BinarySearch. For example, in [100, 102] a search for 101 returns -2, and ~(-2) =
        /// 1 inserts it between. Unknown numbers get a new empty entry added to the cache. The
        /// order relies on the comparison OPUserGroupRights defines.
        /// </summary>
        private OPUserGroupRights UserGroupRightsForExtension(string snumber)
        {
            List<OPUserGroupRights> llopugr = m_tcxobjcache.GetCacheObject<OPUserGroupRights>("GroupRights");

            OPUserGroupRights opugrfind = new OPUserGroupRights(snumber);
            int found = llopugr.BinarySearch(opugrfind);
            if (found < 0)
            {
                llopugr.Insert(~found, opugrfind);
            }
            else
            {
                opugrfind = llopugr[found];
            }
            return opugrfind;
        }

        /// <summary>
        /// Looks only at the first element with the given tag name. The right is on only when its
        /// "e" attribute is exactly "1". A missing element, a missing attribute or any exception
        /// gives false.
        /// </summary>
        private bool IsRightEnabled(XmlDocument xmldoc, string srightid)
        {
            try
            {
                XmlNodeList xnllangs = xmldoc.GetElementsByTagName(srightid);
                if ((xnllangs == null) || (xnllangs.Count < 1)) return false; // leave the right to use the default
                XmlAttribute attr = xnllangs[0].Attributes["e"];
                if (attr == null) return false;
                return (attr.Value == "1");
            }
            catch (Exception eg)
            {
                Log.E("{0}: {1}", eg.GetType().Name, eg.Message);
                return false;
            }
        }

        /// <summary>
        /// Each enabled tag adds one flag. For example, XML containing &lt;rec e="1"/&gt; and
        /// &lt;bat e="0"/&gt; yields only eRecording. Malformed XML is logged and gives eNoRight.
        /// </summary>
        private OPRights ParseRightsXML(string sxml)
        {
            try
            {
                OPRights rights = OPRights.eNoRight;
                XmlDocument xril = new XmlDocument();
                xril.LoadXml(sxml);
                if (IsRightEnabled(xril, "exd")) rights |= OPRights.eExtensionDispositions;
                if (IsRightEnabled(xril, "ops")) rights |= OPRights.eOnlyLogged;
                if (IsRightEnabled(xril, "allq")) rights |= OPRights.eAllQueues;
                if (IsRightEnabled(xril, "rec")) rights |= OPRights.eRecording;
                if (IsRightEnabled(xril, "bat")) rights |= OPRights.eBatchRecording;
                if (IsRightEnabled(xril, "bal")) rights |= OPRights.eBatchListening;
                return rights;
            }
            catch (Exception eg)
            {
                Log.E("{0}: {1}", eg.GetType().Name, eg.Message);
                return OPRights.eNoRight;
            }
        }

        /// <summary>
        /// Returns extension number to rights for one group. Ordinary members get the group's
        /// default rights, and members listed as administrators get the admin rights instead.
        /// </summary>
        private SortedList<string, OPRights> GetMembersOfGroup(Group g)
        {
            SortedList<string, OPRights> sslls = new SortedList<string, OPRights>();
            OPRights dfltops = OPRights.eNoRight;
            OPRights dfltadminrights = OPRights.eNoRight;
            // For ordinary groups, the AssistantRights property sets the default member rights and
            // AssistantAdminRights sets the administrator rights. A missing property leaves
            // eNoRight.
            if (g.Name != "__MANAGEMENT__")
            {
                GroupProperty gp = g.GetPropertyByName("AssistantRights");
                string sxml;
                if (gp != null)
                {
                    sxml = gp.Value;
                    dfltops = ParseRightsXML(sxml);
                }
                GroupProperty gphlm = g.GetPropertyByName("AssistantAdminRights");
                if (gphlm != null)
                {
                    sxml = gphlm.Value;
                    dfltadminrights = ParseRightsXML(sxml);
                }
            }
            else
            {
                // for the Management group give all managing rights
                dfltops = OPRights.eExtensionDispositions | OPRights.eOnlyLogged |
                    OPRights.eAllQueues | OPRights.eRecording |
                    OPRights.eBatchRecording | OPRights.eBatchListening | OPRights.eManagement;
            }
            // Only Extension members are kept. For the "__MANAGEMENT__" group every member gets
            // every flag, including eManagement.
            foreach (DN d in g.Members)
            {
                if (d is Extension)
                {
                    sslls[d.Number] = dfltops;
                }
            }
            if (g.Name != "__MANAGEMENT__")
            {
                // Properties whose names start with "administrators", in any case, hold XML with
                // dn elements. Each n attribute naming a current member replaces that member's
                // rights with the admin rights; the two are not combined. Numbers that are not
                // members are ignored, and bad XML in one property is logged without stopping the
                // others.
                foreach (GroupProperty gp in g.GetProperties())
                {
                    if (gp.Name.ToLower().StartsWith("administrators"))
                    {
                        try
                        {
                            XmlDocument xdoc = new XmlDocument();
                            xdoc.LoadXml(gp.Value);
                            XmlNodeList xnllangs = xdoc.GetElementsByTagName("dn");
                            if ((xnllangs != null) && (xnllangs.Count > 0))
                            {
                                foreach (XmlNode xnl in xnllangs)
                                {
                                    XmlAttribute xa = xnl.Attributes["n"];
                                    if ((xa != null) && (!string.IsNullOrEmpty(xa.Value)))
                                    {
                                        if (sslls.ContainsKey(xa.Value))
                                        {
                                            sslls[xa.Value] = dfltadminrights;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception egxml)
                        {
                            Log.E("{0}: {1}", egxml.GetType().Name, egxml.Message);
                        }
                    }
                }
            }
            return sslls;
        }

        /// <summary>
        /// Builds the whole "GroupRights" cache under the lock the first time, then answers from
        /// it. The cache is rebuilt only after a structural notification clears all caches.
        /// </summary>
        public OPUserGroupRights GetUserGroupRightsForExtension(string snumber)
        {
            lock (this.m_phonesystemlock) {                
                if (!m_tcxobjcache.Exists("GroupRights")) {
                    PhoneSystem pbx = PhoneSystem.Root;
                    // lgn starts as the sorted list of all extension numbers so BinarySearch can
                    // be used. Numbers found in any group are removed, so whatever remains
                    // afterwards belongs to no group.
                    List<string> lgn = new List<string>();
                    Extension[] exts = pbx.GetExtensions();
                    foreach (Extension e in exts) {
                        lgn.Add(e.Number);
                    }
                    lgn.Sort();
                    foreach (Group g in pbx.GetExtensionGroups()) {
                        SortedList<string, OPRights> sslls = GetMembersOfGroup(g);
                        // llns collects this group's extension numbers. The same list instance
                        // becomes the Members of every member's OPGroupRights for this group.
                        List<string> llns = new List<string>();
                        foreach (string sgn in sslls.Keys) {
                            int found = lgn.BinarySearch(sgn);
                            if (found >= 0) {
                                lgn.RemoveAt(found);
                            }
                            llns.Add(sgn);
                        }

                        // enlist the users with the rights for this group
                        foreach (KeyValuePair<string, OPRights> kvp in sslls) {
                            // An extension in several groups gets one OPGroupRights per group
                            // name, each carrying that group's rights for it.
                            OPUserGroupRights opugr = UserGroupRightsForExtension(kvp.Key);
                            OPGroupRights opgr = opugr.GetGroupByName(g.Name);
                            if (opgr == null)
                            {
                                opgr = new OPGroupRights(g.Name);
                                opgr.Members = llns;
                                opugr.SetGroup(opgr);
                            }
                            opgr.Rights = kvp.Value;
                        }
                    }
                    // enlist the users in no group
                    foreach (string snogrp in lgn) {
                        OPUserGroupRights opugr = UserGroupRightsForExtension(snogrp);
                        OPGroupRights opgr = opugr.GetGroupByName(string.Empty);
                        if (opgr == null) {
                            opgr = new OPGroupRights(string.Empty);
                            opgr.Members = lgn;
                            opugr.SetGroup(opgr);
                        }
                        opgr.Rights = OPRights.eNoRight;
                    }
                }
                // A null number only builds the cache and returns null. OnStart uses this to warm
                // the cache.
                return (snumber == null) ? null : UserGroupRightsForExtension(snumber);
            }            
        }

        /// <summary>
        /// Two extensions count as grouped together when neither has any group, or when they share
        /// a group name. Because ungrouped extensions all carry the empty-named group, two
        /// ungrouped extensions also match by name. A null first argument gives false.
        /// </summary>
        public bool IsInGroup(OPUserGroupRights opugr, string snumber)
        {
            if (opugr == null) return false;
            OPUserGroupRights opugrobj = GetUserGroupRightsForExtension(snumber);
            if ((opugr.GroupRights == null || opugr.GroupRights.Count <= 0) && (opugrobj.GroupRights == null || opugrobj.GroupRights.Count <= 0)) return true; // no groups defined
            if (opugrobj.GroupRights == null) return false; // not in groups and group list is not empty.
            foreach (OPGroupRights opgr in opugrobj.GroupRights)
            {
                if (opugr.GetGroupByName(opgr.GroupName) != null) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an object representing all available DNs 
        /// </summary>
        /// <param name="opnt">The OPNotificationType to set the object to</param>
        /// <returns>OPPhoneSystemEvent object which is derived from sollavex.sip.ITCXSerializable</returns>
        public ITCXSerializable GetUserDN(string number, OPNotificationType opnt)
        {
            // Built fresh on every call rather than taken from the DNs cache. Unknown numbers and
            // DNs that are not extensions give null.
            lock (this.m_phonesystemlock)
            {
                PhoneSystem pbx = PhoneSystem.Root;
                DN dn = pbx.GetDNByNumber(number);
                if (dn == null)
                {
                    return null;
                }
                if(dn is Extension)
                {
                    // return user
                    OPPhoneSystemEvent ppse = PS2OP.OPPhoneSystemEventFromDN(dn, opnt);
                    if (ppse != null)
                    {
                        // Group names are attached to the event's source DN before it is returned.
                        AddGroupsToDN((ppse.ConfObject as OPActiveConnection).SourceDN);
                    }
                    return ppse;
                }
                else 
                {
                    return null;
                }
            }
        }
 
        /// <summary>
        /// opnt only matters when the cache is first built. Later calls return the same cached list
        /// with the notification type it was built with, which is eInsert when OnStart builds it.
        /// </summary>
        public List<ITCXSerializable> GetDNs(OPNotificationType opnt)
        {
            lock (this.m_phonesystemlock)
            {
                bool bnew;
                List<ITCXSerializable> llopo;

                llopo = m_tcxobjcache.GetCacheObject("DNs", out bnew);
                if (bnew)
                {
                    PhoneSystem pbx = PhoneSystem.Root;

                    pbx.GetExtensions();

                    foreach (DN d in pbx.GetDN())
                    {
                        bool hide = false;
                        try
                        {
                            // DNs whose HIDEEXTENSION property is exactly "1" are left out of the
                            // cache. An error while reading the property counts as not hidden.
                            DNProperty hideext = d.GetPropertyByName("HIDEEXTENSION");
                            if (hideext != null)
                                hide = (hideext.Value == "1");
                        }
                        catch { }
                        if (!hide)
                        {
                            OPPhoneSystemEvent ppse = PS2OP.OPPhoneSystemEventFromDN(d, opnt);

                            if (ppse != null)
                            {
                                // Groups are attached before the event is cached, so every client
                                // receiving the DNs sees group membership.
                                AddGroupsToDN((ppse.ConfObject as OPActiveConnection).SourceDN);
                                llopo.Add(ppse);
                            }
                        }
                    }
                    Log.I("{0} DNs cached.", llopo.Count);
                }

                return llopo;
            }
        }

        /// <summary>
        /// Sends a list of sollavex.sip.ITCXSerializable objects to the specified sessions
        /// </summary>
        /// <param name="llopo">List of ITCXSerializable objects to send</param>
        /// <param name="sessions">The list of sessions to send the object/s to</param>
        public void SendObjects(List<ITCXSerializable> llopo, SIPSessionCollection<SipServerSession> sessions)
        {
            // Takes a snapshot of the sessions into an array first, then sends each object to that
            // fixed set of sessions.
            List<SipServerSession> sess = new List<SipServerSession>();
            foreach (SipServerSession s in sessions)
            {
                sess.Add(s);
            }
            SipServerSession[] lss = sess.ToArray();
            foreach (ITCXSerializable opo in llopo)
            {
                SendObject(opo, lss);
            }
        }

        /// <summary>
        /// Sends a sollavex.sip.ITCXSerializable object to the specified sessions
        /// </summary>
        /// <param name="opo">ITCXSerializable object to send</param>
        /// <param name="sessions">The list of sessions to send the object to</param>        
        public void SendObject(ITCXSerializable opo, SIPSessionCollection<SipServerSession> sessions)
        {
            // Sends one object to every session in the collection. Sessions that are not running
            // are skipped inside the per-session overload.
            foreach (SipServerSession sess in sessions)
            {
                SendObject(opo, sess);
            }
        }

        /// <summary>
        /// Sends a list of sollavex.sip.ITCXSerializable objects to the specified sessions
        /// </summary>
        /// <param name="llopo">List of ITCXSerializable objects to send</param>
        /// <param name="aopsess">The list of sessions to send the object/s to</param>
        public void SendObjects(List<ITCXSerializable> llopo, params SipServerSession[] aopsess)
        {
            // Same as the collection overload, but with sessions passed directly or as an array.
            foreach (ITCXSerializable opo in llopo)
            {
                SendObject(opo, aopsess);
            }
        }

        /// <summary>
        /// Sends a sollavex.sip.ITCXSerializable object to the specified sessions
        /// </summary>
        /// <param name="opo">ITCXSerializable object to send</param>
        /// <param name="aopsess">The list of sessions to send the object to</param>
        public void SendObject(ITCXSerializable opo, params SipServerSession[] aopsess)
        {
            foreach (SipServerSession sess in aopsess)
            {
                SendObject(opo, sess);
            }
        }

        /// <summary>
        /// Sends a sollavex.sip.ITCXSerializable object to the specified SIP Server Session
        /// </summary>
        /// <param name="opo">ITCXSerializable object to send</param>
        /// <param name="opsess">The session to send the object to</param>
        public void SendObject(ITCXSerializable opo, SipServerSession opsess)
        {
            // Sessions that are not running are skipped silently. A null object is logged once per
            // running session. The history check runs before each send, once for each recipient.
            if (opsess.State != SessionState.Running)
            {
                return;
            }
            if (opo == null)
            {
                Log.E("Object to send is null!");
                return;
            }
            if(opo is OPPhoneSystemEvent)
            {
                // Attaches any queue remembered for this call to the connection object before it
                // is serialized.
                HistoryCheckObject(opo as OPPhoneSystemEvent);
            }
            opsess.SendSerializableObject(SipRequestTypes.Message, opo);
        }

        /// <summary>
        /// Returns an object containing all currently active connections
        /// </summary>
        /// <returns>OPPhoneSystemEvent object which is derived from sollavex.sip.ITCXSerializable</returns>
        public List<ITCXSerializable> GetAllConnections(OPNotificationType opnt)
        {
            // Built from the call history rather than the PBX: each remembered record ID becomes
            // one event carrying that RecID and its stored connection. Calls without a "recids"
            // entry contribute nothing.
            List<ITCXSerializable> llopo = new List<ITCXSerializable>();

            lock (this.m_callhistory)
            {
                foreach (SortedList<string, object> data in m_callhistory.Values)
                {
                    object otemp;
                    if ((data.TryGetValue("recids", out otemp))&&(otemp != null))
                    {
                        SortedList<int, OPActiveConnection> recids = (SortedList<int, OPActiveConnection>)otemp;
                        foreach (KeyValuePair<int, OPActiveConnection> rec in recids)
                        {
                            OPPhoneSystemEvent ppse = new OPPhoneSystemEvent();

                            ppse.NotifyType = opnt;
                            ppse.ConfObject = rec.Value;
                            ppse.RecID = rec.Key;
                            llopo.Add(ppse);
                        }
                    }
                }
            }
            return llopo;
        }

        /// <summary>
        /// Seeds the call history at startup from the active connections of every DN, all passed as
        /// updates. The log count includes events the history skips, such as those with a call ID
        /// of zero or less.
        /// </summary>
        public void CacheAllConnections()
        {
            lock (this.m_phonesystemlock)
            {
                List<ITCXSerializable> llopo = new List<ITCXSerializable>();
                PhoneSystem pbx = PhoneSystem.Root;
                foreach (DN d in pbx.GetDN())
                {
                    GetActiveConnections(d, llopo, OPNotificationType.eUpdate);
                }
                foreach (ITCXSerializable itcxs in llopo)
                {
                    if (itcxs is OPPhoneSystemEvent)
                    {
                        HistoryCacheObject(itcxs as OPPhoneSystemEvent);
                    }
                }
                Log.I("{0} connections cached.", llopo.Count);
            }
        }

        private SortedList<string, object> HistoryGetData(int callid)
        {
            SortedList<string, object> data;
            // Returns null for unknown call IDs. Callers use that to choose between creating,
            // skipping and deleting.
            if (!m_callhistory.TryGetValue(callid, out data))
            {
                return null;
            }
            return data;
        }

        private SortedList<string, object> HistoryCreateData(int callid)
        {
            SortedList<string, object> data = null;

            data = new SortedList<string, object>();
            // Replaces any existing bag for the call ID, so callers create one only after
            // HistoryGetData returned null.
            m_callhistory[callid] = data;

            return data;
        }

        private SortedList<int, OPActiveConnection> HistoryDataGetRecIDs(SortedList<string, object> data, int recid)
        {
            object o;
            if (!data.TryGetValue("recids", out o))
            {
                return null;
            }
            return (SortedList<int, OPActiveConnection>)o;
        }

        private SortedList<int, OPActiveConnection> HistoryDataCreateRecIDs(SortedList<string, object> data, int recid)
        {
            SortedList<int, OPActiveConnection> recids = new SortedList<int, OPActiveConnection>();
            // Stores the new list under "recids" so later lookups for the same call find it.
            data["recids"] = recids;
            return recids;
        }

        /// <summary>
        /// Reads the history only. If the call has a remembered queue, it is copied into the
        /// connection's attached data as "__opq", so a leg whose own DNs are not the queue still
        /// shows where the call came from. Non-connection events and call IDs of zero or less are
        /// ignored.
        /// </summary>
        private void HistoryCheckObject(OPPhoneSystemEvent opse)
        {
            if ((opse == null) || (opse.ConfObject == null) || (!(opse.ConfObject is OPActiveConnection)))
            {
                return;
            }
            OPActiveConnection data = opse.ConfObject as OPActiveConnection;

            if (data.CallID <= 0)
            {
                return;
            }

            lock (this.m_callhistory)         // make sure we are always the only single caller accessing the dictionaries
            {
                SortedList<string, object> desc = null;
                if ((desc = HistoryGetData(data.CallID)) == null)
                {
                    return;
                }

                object o;
                if (desc.TryGetValue("__opq", out o))
                {
                    if (o is OPQueue)
                    {
                        data.SetAttachedDataParameter("__opq", o as OPQueue);
                   }
                }
            }
        }

        /// <summary>
        /// Writes the history. Deletes remove one record ID and drop the whole call once no record
        /// IDs remain. Inserts and updates create the call entry if needed, store the leg and
        /// remember any queue. Events without an OPActiveConnection or with a call ID of zero or
        /// less are ignored.
        /// </summary>
        private void HistoryCacheObject(OPPhoneSystemEvent opse)
        {
            if ((opse == null) || (opse.ConfObject == null) || (!(opse.ConfObject is OPActiveConnection)))
            {
                return;
            }
            OPActiveConnection data = opse.ConfObject as OPActiveConnection;

            if (data.CallID <= 0)
            {
                return;
            }

            lock (this.m_callhistory)         // make sure we are always the only single caller accessing the dictionaries
            {
                SortedList<string, object> desc = null;
                SortedList<int, OPActiveConnection> recids = null;
                
                if (opse.NotifyType == OPNotificationType.eDelete)
                {
                    // removal of a connection
                    if ((desc = HistoryGetData(data.CallID)) == null)
                    {
                        return;
                    }
                    // Only a positive record ID that is present is removed. For example, call 77
                    // with record IDs {5, 6} keeps {6} after deleting 5, and deleting 6 then
                    // removes call 77 entirely.
                    if ((recids = HistoryDataGetRecIDs(desc, opse.RecID)) != null && (opse.RecID > 0) && recids.ContainsKey(opse.RecID))
                    {
                        recids.Remove(opse.RecID);
                        Log.I("CACHE:REM,CID:{0},RID:{1}", data.CallID, opse.RecID);
                    }
                    // A call that never had a "recids" list is also dropped on its first delete.
                    if ((recids == null) || (recids.Count <= 0))
                    {
                        m_callhistory.Remove(data.CallID);
                        Log.I("CACHE:DEL,CID:{0}", data.CallID);
                    }
                }
                else
                {
                    // update or insert
                    if ((desc = HistoryGetData(data.CallID)) == null)
                    {
                        desc = HistoryCreateData(data.CallID);
                        Log.I("CACHE:INS,CID:{0}", data.CallID);
                    }
                    // Only positive record IDs are stored. An update for a known record ID
                    // replaces the stored connection with the newer object.
                    if (opse.RecID > 0)
                    {
                        if ((recids = HistoryDataGetRecIDs(desc, opse.RecID)) == null)
                        {
                            recids = HistoryDataCreateRecIDs(desc, opse.RecID);
                        }
                        if (!recids.ContainsKey(opse.RecID))
                        {
                            recids.Add(opse.RecID, data);
                            Log.I("CACHE:ADD,CID:{0},RID:{1}", data.CallID, opse.RecID);
                        }
                        else
                        {
                            recids[opse.RecID] = data;
                            Log.I("CACHE:UPD,CID:{0},RID:{1}", data.CallID, opse.RecID);
                        }
                    }
                    OPQueue opq = null;
                    // A queue as the source DN wins over one as the connected DN. A later leg
                    // without a queue leaves the remembered queue in place.
                    if (data.SourceDN is OPQueue) opq = data.SourceDN as OPQueue;
                    else if ((data.ConnectedDN != null) && (data.ConnectedDN is OPQueue)) opq = data.ConnectedDN as OPQueue;
                    if (opq != null)
                    {
                        desc["__opq"] = opq;
                    }
                }
            }
        }

        public SortedList<int, OPActiveConnection> GetHistoryDNCalls(string dn)
        {
            SortedList<int, OPActiveConnection> llopo = null;
            foreach (KeyValuePair<int, SortedList<string, object>> kv in m_callhistory)
            {
                Log.X("{0}", kv.Value.ToString());
            }
            return llopo;
        }

        public bool IgnoreUpdates
        {
            get
            {
                // The licence is loaded on first read, because only GetLicenseInformation changes
                // _ignoreUpdates.
                if (this.m_licenseinfo == null) GetLicenseInformation(); // so that _ignoreupdates is set
                return this._ignoreUpdates;
            }
        }
        
        /// <summary>
        /// The mode starts as "free". A loaded and valid licence clears _ignoreUpdates and sets
        /// "demo" for demo licences, or "full" when the licence is not free. A missing, invalid or
        /// throwing licence leaves "free", and updates stay ignored. m_licenseinfo is set before
        /// the attempt, so a failure is not retried.
        /// </summary>
        public ITCXSerializable GetLicenseInformation() 
        {
            if (this.m_licenseinfo == null)
            {
                string licenseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BRIVOLIA\Bin\License\BRIVOLIALicense.bin");
                this.m_licenseinfo = new OPCustomOperation((byte)1);
                this.m_licenseinfo.SetDataParameter("m", "free");
                try
                {
                    cmStatus.Licence licenceObj = new cmStatus.Licence();
                    if (licenceObj.LoadLicenceFile(licenseFile))
                    {
                        if (licenceObj.IsValid())
                        {
                            this._ignoreUpdates = false;
                            if (licenceObj.IsDemoVersion())
                            {
                                this.m_licenseinfo.SetDataParameter("m", "demo");                                
                            }
                            else if (!licenceObj.IsFreeVersion())
                            {
                                this.m_licenseinfo.SetDataParameter("m", "full");
                            }                    
                        }                                                                                    
                    }                    
                }
                catch (Exception eg)
                {
                    Log.E("{0}:{1} - {2}", eg.GetType().Name, eg.Message, eg.StackTrace);
                }               
            }
            return this.m_licenseinfo;
        }

        public static OPUpdatesURL GetUpdatesURL()
        {
            // Static, but reads and stores through Root. The URL is built once and kept for the
            // life of the process.
            if (Root.mClientUpdatesURL == null)
            {
                Root.mClientUpdatesURL = new OPUpdatesURL();
                Root.mClientUpdatesURL.UpdatesURL = OPServer.RefreshUpdatesURL() + "/AssistantStore/assistantupdates.xml";
            }
            return Root.mClientUpdatesURL;
        }

        /// <summary>
        /// Places marked as gateway set the return value, and the last one wins. All others are
        /// joined with ";". For example, places 700 (gateway), 701 and 702 return "700" with
        /// confplaces "701;702". With no places both values are empty.
        /// </summary>
        private string GetConferenceExts(out string confplaces)
        {
            string gateway = "";
            confplaces = "";
            SOLLAVEX.Configuration.ConferencePlaceExtension[] confs = SOLLAVEX.Configuration.PhoneSystem.Root.GetConferencePlaceExtensions();
            foreach (SOLLAVEX.Configuration.ConferencePlaceExtension conf in confs)
            {
                if (conf.IsGateway)
                    gateway = conf.Number;
                else if (confplaces == "")
                    confplaces = conf.Number;
                else
                    confplaces += ";" + conf.Number;
            }
            return gateway;
        }

        /// <summary>
        /// Joins every ring group number with ";". No ring groups gives an empty string.
        /// </summary>
        private string GetRingGroupsExt()
        {
            string da = "";
            SOLLAVEX.Configuration.RingGroup[] rls = SOLLAVEX.Configuration.PhoneSystem.Root.GetRingGroups();
            foreach (SOLLAVEX.Configuration.RingGroup r in rls)
            {
                if (da == "")
                    da = r.Number;
                else
                    da += ";" + r.Number;
            }
            return da;
        }
        /// <summary>
        /// Joins every queue number with ";" in the order GetQueues returns them. No queues gives
        /// an empty string.
        /// </summary>
        private string GetQueuesExt()
        {
            string da = "";
            SOLLAVEX.Configuration.Queue[] qs = SOLLAVEX.Configuration.PhoneSystem.Root.GetQueues();
            foreach (SOLLAVEX.Configuration.Queue q in qs)
            {
                if (da == "")
                    da = q.Number;
                else
                    da += ";" + q.Number;
            }
            return da;
        }
        #endregion //Server functionality

        #region Service functionality

        private static string RefreshUpdatesURL()
        {
            // The client updates URL is built on this path with
            // "/AssistantStore/assistantupdates.xml" appended.
            return GenericUtilsNet.GlobalFcts.GetWebPath("management");
        }

        /// <summary>
        /// Service properties are set only in service mode. Pause, continue and power events are
        /// switched off, while stop and shutdown are accepted.
        /// </summary>
        private void Init(bool bservice)
        {
            m_bservice = bservice;
            if (bservice)
            {
                this.ServiceName = "3CXPSOPSRV";
                this.CanStop = true;
                this.CanShutdown = true;
                this.CanPauseAndContinue = false;
                this.CanHandlePowerEvent = false;
            }
        }

        private void AddToEventQueue(EventUpdateArgs e)
        {
            // Logging inside the lock keeps the log order the same as the queue order.
            lock (m_eventqueue)
            {
                LogPhoneSystemEvent(e.NotificationType, e.Args);
                m_eventqueue.Enqueue(e);
            }
        }

        /// <summary>
        /// Does real work at most once every 10 seconds, however often it is called. Each pass also
        /// lets the commander expire or renew sessions, and sends extension updates only when a
        /// connection notification asked for them.
        /// </summary>
        public void SendUpdatesExtensions()
        {
            if (DateTime.Now >= this.m_nextjanitorrun)
            {
                this.m_nextjanitorrun = DateTime.Now.AddSeconds(10);
                this.m_sipcommander.KillOrRenewExpiredSessions();
                if (this.m_sendextensionupdates)
                {
                    Log.X("Sending extension updates...");
                    SendObjects(GetExtensionUpdates(), m_sipcommander.Sessions);
                    // The flag is cleared only after the updates were sent. A notification
                    // arriving during the send may be cleared without its own pass.
                    this.m_sendextensionupdates = false;
                }
            }
        }

        public void SendUpdatesPhonesystemEvents()
        {
            // The whole queue is drained while the lock is held, so notification handlers calling
            // AddToEventQueue wait until every event has been sent.
            lock (m_eventqueue)
            {
                EventUpdateArgs e = null;
                while (m_eventqueue.Count > 0)
                {
                    e = m_eventqueue.Dequeue();

                    // While updates are ignored, events are still dequeued, so they are discarded
                    // rather than kept for later.
                    if (!IgnoreUpdates)
                    {
                        SendPhoneSystemEvent(e.NotificationType, e.Args);
                        // After each event, connection legs collected in PS2OP are flushed right
                        // away.
                        if (PS2OP.InProgConns.Count > 0) SendUpdatesCallConnections(); // send any connection legs in progress
                        e = null;
                    }
                }
            }
        }

        /// <summary>
        /// Each in-progress leg is keyed by its record ID. It is converted without a DN, recorded
        /// in the history and broadcast as an update. The collection is cleared afterwards so the
        /// same legs are not sent again.
        /// </summary>
        public void SendUpdatesCallConnections()
        {
            if (PS2OP.InProgConns.Count > 0)
            {
                foreach (KeyValuePair<int, ActiveConnection> ip in PS2OP.InProgConns)
                {
                    OPPhoneSystemEvent opse = new OPPhoneSystemEvent();
                    
                    opse.NotifyType = OPNotificationType.eUpdate;
                    opse.RecID = ip.Key;
                    opse.EntityName = "CONNECTION";

                    opse.ConfObject = PS2OP.FromActiveConnection(ip.Value, null);
                    // The history is updated before sending so that the history check in
                    // SendObject sees this same call's queue.
                    HistoryCacheObject(opse);
                    SendObject(opse, m_sipcommander.Sessions);
                }
                PS2OP.InProgConns.Clear();
            }
        }

        private void OnInsert(object sender, NotificationEventArgs e)
        {
            // Inserts are only queued. Conversion and sending happen later in
            // SendUpdatesPhonesystemEvents.
            AddToEventQueue(new EventUpdateArgs(OPNotificationType.eInsert, e));
        }

        private void OnUpdate(object sender, NotificationEventArgs e)
        {
            bool isAssistantParam = false;
            // A change to one of the assistant parameters is handled right here on the
            // notification thread: the globals cache is dropped, rebuilt and broadcast without
            // going through the queue. Other parameter changes are queued, and
            // SendPhoneSystemEvent then ignores them.
            if (e.EntityName == "PARAMETER")
            {
                var parameter = e.ConfObject as Parameter;
            
                foreach (var param in this.assistantParams)
                {
                    if (parameter.Name == param)
                    {
                        isAssistantParam = true;
                        break;
                    }
                }
            }


            if (isAssistantParam)
            {
                this.m_tcxobjcache.ClearCache("Globals");
                SendObjects(GetGlobals(), m_sipcommander.Sessions);
            }
            else
            {
                AddToEventQueue(new EventUpdateArgs(OPNotificationType.eUpdate, e));
            }
        }

        private void OnDelete(object sender, NotificationEventArgs e)
        {
            // Deletes are queued like inserts. Once sent, a connection delete removes the leg from
            // the call history.
            AddToEventQueue(new EventUpdateArgs(OPNotificationType.eDelete, e));
        }

        /// <summary>
        /// Log the event for debugging
        /// </summary>
        /// <param name="opnt">OPNotificationType</param>
        /// <param name="e">NotificationEventArgs object</param>
        private void LogPhoneSystemEvent(OPNotificationType opnt, NotificationEventArgs e)
        {
            // The finally block writes whatever was built, even after the early returns. The type
            // prefix is the first three letters of the notification type in upper case: for
            // example, eUpdate gives "NOTIFY:EUP". Exceptions are logged instead of passed to the
            // caller.
            try
            {
                StringBuilder log = new StringBuilder();
                try
                {
                    log.AppendFormat("NOTIFY:{0}",
                        opnt.ToString().Substring(0, 3).ToUpper());

                    if (e == null)
                    {
                        log.Append(" event arguments null!!!");
                        return;
                    }

                    log.AppendFormat(",EN:{0},TP:{1},RID:{2}",
                        (e.EntityName == null) ? "NULL" : e.EntityName,
                        (e.ConfObject == null) ? "NULL" : e.ConfObject.GetType().Name,
                        e.RecID);

                    string s = e.EntityName;
                    if (String.IsNullOrEmpty(s)) return;
                    s = s.Trim().ToUpper();

                    // Connection notifications add call ID, external party, the leg's extension
                    // number (empty without a DN) and status.
                    if (s == "CONNECTION")
                    {
                        if ((e.ConfObject != null) && (e.ConfObject is ActiveConnection))
                        {
                            ActiveConnection ac = e.ConfObject as ActiveConnection;
                            DN d = ac.DN;
                            log.AppendFormat(",CID:{0},EP:{1}, myext:{2}, Status {3}",
                                ac.CallID,
                                ac.ExternalParty,
                                d != null ? d.Number : string.Empty, ac.Status);
                        }
                    }
                }
                finally
                {
                    Log.I(log.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.E("LogPhoneSystemEvent {0}: {1} - {2}",
                    ex.GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Dispatches on the upper-case, trimmed entity name. At most one event is produced, and it
        /// is cached in the history and broadcast. Any exception is logged so one bad notification
        /// does not stop the queue from draining.
        /// </summary>
        private void SendPhoneSystemEvent(OPNotificationType opnt, NotificationEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            try
            {
                OPPhoneSystemEvent opse = null;
                string s = e.EntityName;
                if (String.IsNullOrEmpty(s)) return;
                s = s.Trim().ToUpper();

                if (s == "CONNECTION")
                {
                    // A connection notification without an object only flags that extension
                    // updates are needed on the next janitor pass.
                    if (e.ConfObject == null)
                    {
                        this.m_sendextensionupdates = true;
                    }
                    else
                    {
                        opse = PS2OP.FromPhoneSystemEvent(opnt, e);
                    }
                }
                else if ((s == "REGISTRATION") || (s == "VMBOXINFO"))
                {
                    // Registration and voicemail notifications send an update only when the
                    // extension differs from its cached copy. Queue membership registration flags
                    // are refreshed even when nothing changed.
                    if (e.ConfObject != null && (e.ConfObject is Extension))
                    {
                        OPExtension opext = PS2OP.FromExtension(e.ConfObject as Extension);
                        OPExtension opextcached = GetExtensionbyNumber(opext.Number);
                        if ((opextcached != null) && (!CompareOPExtensions(opext, opextcached)))
                        {
                            CopyOPExtensions(opextcached, opext);
                            opse = PS2OP.OPPhoneSystemEventFromDN((Extension)e.ConfObject, OPNotificationType.eUpdate);
                            
                            Log.X("Extension update:{0}:{1}", s, opext.Number);
                        }
                        DN dn = (e.ConfObject as DN);

                        if ((dn != null)&&(_queueMembDict.Count>0))
                        {
                            foreach (SOLLAVEX.Configuration.Queue q in dn.GetQueues())
                            {
                                if (_queueMembDict.ContainsKey(q.Number)&& _queueMembDict[q.Number].ContainsKey(dn.Number))
                                {
                                    _queueMembDict[q.Number][dn.Number].Registered = opext.Registered;
                                }   
                            }      
                        }                                                
                    }
                }
                else if ((s == "CFGSERVER") || (s== "OUTBOUNDRULE")|| (s == "PARAMETER") || (s == "DEVINFO"))
                {
                    // pass
                }
                else if ((s == "DN") || (s == "GATEWAY") || (s == "GRP"))
                {
                    // DN, gateway and group changes drop every cache and the queue member map, so
                    // the next Get call rebuilds them from the PBX.
                    this.m_tcxobjcache.ClearAllCache();
                    _queueMembDict.Clear();

                    GC.Collect();

					// The refresh time is set only when it still holds its default value of zero
					// ticks, so an already pending value is kept.
					if (ServerCommander.mDT_Refresh_ALLDN_ALLSESSIONS.Ticks==0)
						ServerCommander.mDT_Refresh_ALLDN_ALLSESSIONS = DateTime.Now;
                }

                if (opse != null)
                {
                    // Recording the event in the history first lets the queue found in this event
                    // reach the connection sent out next.
                    HistoryCacheObject(opse);
                    SendObject(opse, m_sipcommander.Sessions);
                }
            }
            catch (Exception ex)
            {
                Log.E("SendPhoneSystemEvent {0}: {1} - {2}",
                    ex.GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Holds a notification type together with its arguments while the event waits in the
        /// queue.
        /// </summary>
        private sealed class EventUpdateArgs
        {

            private OPNotificationType m_opnt;
            private NotificationEventArgs m_e;

            /// <summary>
            /// Class Constructor.
            /// </summary>
            /// <param name="opnt">OPNotificationType</param>
            /// <param name="e">NotificationEventArgs object</param>
            public EventUpdateArgs(OPNotificationType opnt, NotificationEventArgs e)
            {
                m_opnt = opnt;
                m_e = e;
            }

            /// <summary>
            /// Class Destructor.
            /// </summary>
            ~EventUpdateArgs()
            {
                m_e = null;
            }

            /// <summary>
            ///  OPNotificationType
            /// </summary>
            public OPNotificationType NotificationType
            {
                get
                {
                    return m_opnt;
                }
            }

            /// <summary>
            ///  NotificationEventArgs
            /// </summary>
            public NotificationEventArgs Args
            {
                get
                {
                    return m_e;
                }
            }
        }

        /// <summary>
        /// Called when the service starts.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // The application name is set before the first PhoneSystem.Root access below, which
            // opens the connection.
            PhoneSystem.ApplicationName = "quaroLin";

            // Determine the configuration server port first.
            int iport = 5485;
            // The port starts at 5485 and is replaced by ConfPort from the ConfService section of
            // the parent folder's configuration, then by DBPort from this server's Globals section
            // when present, so the last value found wins.
            IniFolder key = new IniFolder(@"..");
            key = key["3cxphonesystem"]["ConfService"];
            iport = key.Get("ConfPort", iport).Int32;
            iport = IniFolder.Config["Globals"].Get("DBPort", iport).Int32;
                        
            SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = iport;
            // The user and password come from the same ConfService section, with built-in defaults
            // when missing.
            SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = key.Get("confUser", "DBServ").Value;
            SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = key.Get("confPass", "pass").Value;

            Log.I("BRIVOLIA Assistant Server Starting...");
            Log.I("BRIVOLIA Configuration Server Port: {0}", iport);


            Thread.Sleep(1000);
            Log.I("Connecting to configuration server...");
            // Up to three connection attempts, one second apart after an initial one-second wait.
            // On failure only the last exception is logged and the service stops itself.
            int icount = 3;
            bool bcontinue = false;
            string sex = "";
            while ((icount > 0) && (!bcontinue))
            {
                try
                {
                    PhoneSystem pbx = PhoneSystem.Root; // just testing for connection errors
                    bcontinue = true;
                }
                catch (Exception ex)
                {
                    sex = ex.GetType().Name + " - " + ex.Message + " - " + ex.StackTrace;
                }
                icount--;
                Thread.Sleep(1000);
            }
            if (!bcontinue)
            {
                Log.E(sex);
                this.Stop();
                return;
            }

            Log.I("Succesfully connected to Configuration service"); // and, ok... starting...

            // The scheduler is started once the configuration server can be reached and before the
            // caches are built.
            _extScheduler = new ExtensionScheduler();
            _extScheduler.Start();

            Log.I("Building cache...");
            // Order matters: group rights must exist before GetDNs attaches groups, and the DNs
            // cache must exist before extension updates can compare against it.
            GetUserGroupRightsForExtension(null);
            GetGlobals();
            GetDNs(OPNotificationType.eInsert);
            CacheAllConnections();

            Log.I("Starting notifications...");
            // Handlers are attached only after the caches exist, so queued events find cached DNs
            // to compare with.
            PhoneSystem.Root.Inserted += new NotificationEventHandler(OnInsert);
            PhoneSystem.Root.Updated += new NotificationEventHandler(OnUpdate);
            PhoneSystem.Root.Deleted += new NotificationEventHandler(OnDelete);

            Log.I("Loading SIP stack configuration...");
            this.m_sipcommander = new ServerCommander();
            // The listener port defaults to 5486 and the session timeout to 31, in whatever unit
            // the commander uses.
            this.m_sipcommander.ListenerPort = IniFolder.Config["Listener"].Get("Port", 5486).Int32;
            
            this.m_sipcommander.EnableCompression = false;
            this.m_sipcommander.SessionTimeout = IniFolder.Config["Parameters"].Get("SessionTimeout", 31).Int32;
            if (IniFolder.Config["Debug"]["DisableCompression"].Int32 == 1)
            {
                Log.I("Compression disabled...");
                this.m_sipcommander.EnableCompression = false;
            }

            // Packet logging is on only when Debug LogPackets is exactly 1.
            this.m_sipcommander.LogPackets = (IniFolder.Config["Debug"]["LogPackets"].Int32 == 1);

            Log.I("Starting SIP stack...");
            this.m_sipcommander.Start();
            Log.I("Started.");
        }


        /// <summary>
        /// Called when the service is stopped
        /// </summary>
        protected override void OnStop()
        {
            // Each shutdown step has its own try so that one failure does not skip the rest.
            // Removing handlers with new delegate instances works because delegates compare equal
            // by target and method. PhoneSystem.Root.Disconnect runs even when startup never
            // created the commander.
            if (this.m_sipcommander != null)
            {
                try
                {

                    PhoneSystem.Root.Inserted -= new NotificationEventHandler(OnInsert);
                    PhoneSystem.Root.Updated -= new NotificationEventHandler(OnUpdate);
                    PhoneSystem.Root.Deleted -= new NotificationEventHandler(OnDelete);
                }
                catch { }
                try
                {
                    Log.I("Stopping SIP stack...");
                    this.m_sipcommander.Stop();
                    Thread.Sleep(1000);
                    this.m_sipcommander = null;
                }
                catch { }
            }
            try
            {
                if (_extScheduler != null)
                    _extScheduler.Stop();
            }
            catch { }
            PhoneSystem.Root.Disconnect();
            Log.I("Server stopped.");
        }

        /// <summary>
        /// Called when the service shuts down.
        /// </summary>
        protected override void OnShutdown()
        {
            // Shutdown takes the same path as a normal stop.
            this.OnStop();
        }


        /// <summary>
        /// Polls every 500 ms. Enter or the abort flag ends the loop, and any other key is read and
        /// discarded.
        /// </summary>
        internal void ConsoleLoop()
        {
            Console.WriteLine("Press the Enter key to stop.");
            while (true)
            {
                if(Console.KeyAvailable)
                {
                    ConsoleKeyInfo cki = Console.ReadKey(true);
                    if (cki.Key == ConsoleKey.Enter)
                    {
                        return;
                    }
                }
                if (this.m_consoleabort)
                {
                    //manual stop request, exit loop
                    return;
                }
                Thread.Sleep(500);
                Thread.Sleep(0);
            }
        }

        public static OPServer Root
        {
            get
            {
                // The instance is created on first access and returned on every later call.
                if (s_singleton == null) s_singleton = new OPServer();
                return s_singleton;
            }
        }
		#endregion
	}
}
