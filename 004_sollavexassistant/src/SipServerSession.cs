/*
 * Serves one client's SIP dialog. It authenticates the client against an extension's VMPIN, and on
 * the first Connected state it pushes startup data. It then dispatches incoming serialized objects
 * (PBX commands, file store listings and downloads, phone book searches, browse-to-URL requests
 * and chat relays) and answers with NOTIFY or MESSAGE requests. File downloads run on the thread
 * pool: GetRequestFile resolves a store file or proxies an HTTP request to a local web server into
 * a temp file, PreProcessRequestFile may gzip it, and SendRequestFileToClient streams it in
 * numbered blocks. Chats go to every session of the destination user, and each forwarded sequence
 * number is kept so the recipient's response can be relayed back to the sender.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Security.Cryptography;

using sollavex;
using sollavex.data;
using sollavex.sip;
using sollavex.assistant.server;
using sollavex.assistant;

using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;

using ICSharpCode.SharpZipLib.GZip;

using GenericUtilsNet;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;

namespace sollavex.assistant
{
    public class SipServerSession: SIPSession
    {
        /// <summary>
        /// Set only by a successful OnServerAuthenticating; cleared by Logout and when the session
        /// terminates. IsLoggedIn and IsPBXCommandAllowed treat null as not authenticated.
        /// </summary>
        Extension m_extension = null;
        /// <summary>
        /// Filled and sent to the client during the login data push, and only for one of the two
        /// accepted event names.
        /// </summary>
        OPUserGroupRights m_rights = null;
        /// <summary>
        /// Chats forwarded to this session's client, keyed by the sequence number
        /// SendSerializableObject returned. OnReceivedResponse removes an entry when the client
        /// answers and relays the answer to the original sender. All access locks the list itself.
        /// </summary>
        SortedList<int, ChatMessage> m_messages = new SortedList<int, ChatMessage>();
        /// <summary>
        /// Static, so chat dispatch is serialized across all sessions: one sender's scan of the
        /// sessions and its deliveries never interleave with another sender's.
        /// </summary>
        static readonly object s_chatDispatchLock = new object();
        /// <summary>
        /// Pairs the originating session with its original request, so a reply can later be built
        /// against that request and sent to its Contact.
        /// </summary>
        class ChatMessage
        {
            public SipServerSession Sender;
            public SipPacketParser SPP;
            /// <summary>
            /// Stores both references as given.
            /// </summary>
            public ChatMessage(SipServerSession opsess_sender, SipPacketParser spp)
            {
                this.Sender = opsess_sender; this.SPP = spp;
            }
        }
        
        /// <summary>
        /// Reads MaxExpires from the Clients section, with 600 as the default. Creates mSeqTable,
        /// which the CSeq filter in OnReceivedSerializableObject checks for null before using.
        /// </summary>
        public override void OnConstruct()
        {
            this.MaxExpires = IniFolder.Config["Clients"].Get("MaxExpires", 600).Int32;
            this.mSeqTable = new Dictionary<string, long>();

            return;
        }

        public override void OnTerminate()
        {
            return;
        }

        /// <summary>
        /// Makes the startup data push happen only on the first transition to Connected; later
        /// Connected transitions in the same session skip it.
        /// </summary>
        bool bSendLoginData = true;

        public bool IsLoggedIn
        {
            get
            {
                // True between a successful authentication and Logout or termination.
                return (m_extension != null);
            }
        }

        public void Logout()
        {
            // Only forgets the authenticated extension; the SIP session itself stays as it is.
            m_extension = null;
            return;
        }

        /// <summary>
        /// Accepts a subscription only for the two event names, compared case-insensitively; any
        /// other event is refused.
        /// </summary>
        public override bool OnAcceptEvent(SipUri senderuri, string sevent)
        {
            if ((string.Compare(sevent, "3CXOP", true) == 0)
                || (string.Compare(sevent, "3CXOPAPI", true) == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs the request and delegates; all parsing and dispatch come from the base class.
        /// </summary>
        public override bool OnReceivedRequest(ReceivedPacketArgs ipa, SipPacketParser spp)
        {
            Log.I("OnReceivedRequest: CID {0} Req {1} From {2} To {3}", spp.Dialogue.CallID, spp.RequestType, spp.From, spp.To);
            return base.OnReceivedRequest(ipa, spp);
        }

        /// <summary>
        /// On Terminated it drops the authenticated extension so IsLoggedIn becomes false. On the
        /// first Connected state it pushes, in this order: a compatibility notice for old clients,
        /// the updates URL, the full state snapshot for one event name, and a time sync. The client
        /// receives the objects in the order they are sent.
        /// </summary>
        public override void OnStateChanged(SessionState oldstate, SessionState newstate)
        {
            Log.I("OnStateChanged: CID {0} ST {1}", this.Dialogue.CallID, this.State);

            if (newstate == SessionState.Terminated)
            {
                m_extension = null;
                return;
            }

            if (newstate == SessionState.Connected && bSendLoginData)
            {
                Log.I("Begin Sending data...");

                // Version compatibility check
                bool oldVerClient = this.IsClientOldVer(this.UserAgent);

                // Old or unparsable user agents get a notice pointing them to an echo page that
                // shows the server and client versions.
                if (oldVerClient)
                {
                    try
                    {
                        // A failure to send the notice is only logged and does not stop the rest
                        // of the login push.
                        this.SendMyPhoneURLMessage("Your Assistant Client may not be fully compatible." +
                            "Please update or consult your administrator. Server = " + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                            " - Client = " + UserAgent);
                    }
                    catch (Exception ex)
                    {
                        Log.E("{0}", ex.ToString());
                    }
                }

                // Sent for either accepted event name.
                OPServer.Root.SendObject(OPServer.GetUpdatesURL(), this);

                // Only this event name gets license, rights, globals, the user's own DN, all DNs
                // and all connections; the other gets just the updates URL and the time sync. This
                // comparison is case-sensitive, unlike the one in OnAcceptEvent.
                if (Event == "3CXOP")
                {
                    OPServer.Root.SendObject(OPServer.Root.GetLicenseInformation(), this);

                    // Rights are looked up by the session's User number, kept in m_rights, and
                    // also sent to the client.
                    m_rights = OPServer.Root.GetUserGroupRightsForExtension(User);

                    OPServer.Root.SendObject(m_rights, this);
                    OPServer.Root.SendObjects(OPServer.Root.GetGlobals(), this);
                    OPServer.Root.SendObject(OPServer.Root.GetUserDN(Conf._user, OPNotificationType.OPNTAll), this);
                    OPServer.Root.SendObjects(OPServer.Root.GetDNs(OPNotificationType.OPNTAll), this);
                    OPServer.Root.SendObjects(OPServer.Root.GetAllConnections(OPNotificationType.OPNTAll), this);
                }

                OPServer.Root.SendObject(OPServer.Root.GetTimeSync(), this);

                // Cleared only after every send. If a send throws before this line, the flag stays
                // set and the next Connected transition tries the whole push again.
                bSendLoginData = false;
                Log.I("End Sending data");
            }
        }

        private bool IsClientOldVer(string ua)
        {
            bool retVal = true;

            try
            {
                if (!string.IsNullOrEmpty(ua))
                {
                    string[] sVersion = ua.Split(new char[] { '.', '_' });

                    int[] nVersion = new int[4];

                    // check the major number
                    for (int i = 0; i < 4; ++i)
                    {
                        nVersion[i] = Convert.ToInt32(sVersion[i + 1]);
                    }

                    // Only the first number decides, but the other three must still parse, or the
                    // catch keeps the result as old.
                    if (nVersion[0] >= 9)
                    {
                        retVal = false;
                    }
                }
            }
            catch
            {

            }
            return retVal;
        }

        /// <summary>
        /// Builds a URL to echo.aspx under the web path resolved for "myphone", with the message as
        /// the echotxt value, and asks this client to open it through a Browse2URL NOTIFY. If
        /// MakeHttpURL fails it returns an empty string, and the URL then starts directly with
        /// "echo.aspx".
        /// </summary>
        private void SendMyPhoneURLMessage(string msg)
        {
            Log.X("SendMyPhoneURLMessage({0})", msg);

            // What to send at the client
            string url = MakeHttpURL("myphone");

            url += "echo.aspx?echotxt=" + HttpUtility.UrlPathEncode(msg);

            // Command to send
            OPCustomOperation co = new OPCustomOperation((byte)OPCustomOperations.Browse2URL);
            // The client reads the target from the Browse2URL data parameter.
            co.SetDataParameter("Browse2URL", url);

            this.SendSerializableObject(SipRequestTypes.SIP_NOTIFY, co);
            Log.X(String.Format("Sent msg echo url to clients {0}", url));
        }

        /// <summary>
        /// Succeeds only when User names an existing DN that is an Extension and the authorization
        /// string equals that extension's VMPIN exactly. The extension is then recorded as the
        /// logged-in one. Lookups run under PhoneSystemLock, and any exception counts as a failed
        /// login.
        /// </summary>
        public override bool OnServerAuthenticating(string sauthorizationstring)
        {
            Log.I("OnServerAuthenticating: CID {0}", this.Dialogue.CallID);
            lock (OPServer.Root.PhoneSystemLock)
            {
                try
                {
                    DN dn = PhoneSystem.Root.GetDNByNumber(User);

                    if (dn == null)
                    {
                        return false;
                    }
                    if ((dn is Extension) == false)
                    {
                        return false;
                    }

                    Extension ext = (Extension)dn;

                    if (ext.VMPIN != sauthorizationstring)
                    {
                        return false;
                    }

                    // Setting this is what allows PBX commands in IsPBXCommandAllowed and enables
                    // IsLoggedIn.
                    m_extension = ext;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the connection settings afresh on each call from the General section of the
        /// phone-system configuration in the current folder. Host and port default to localhost and
        /// 5482; user and password have no defaults. Each PBX command opens and disposes its own
        /// connection.
        /// </summary>
        PBXConnection GetPBXConnection()
        {
            IniFolder ifold = new IniFolder(".");
            return new PBXConnection(
                ifold["3cxphonesystem"]["General"].Get("CMHost", "localhost").Value,
                ifold["3cxphonesystem"]["General"].Get("CMPort", 5482).Int32,
                ifold["3cxphonesystem"]["General"]["PBXUser"].Value,
                ifold["3cxphonesystem"]["General"]["PBXPass"].Value);
        }
        
        /// <summary>
        /// Over INFO, client requests are dispatched by object type; exceptions are logged and
        /// swallowed, and processing still falls through to the base handler. A MESSAGE carrying a
        /// Chat operation is relayed and returns false without base processing. Phone-system events
        /// about active connections are filtered by CSeq per source DN before the base handler sees
        /// them.
        /// </summary>
        public override bool OnReceivedSerializableObject(SipPacketParser spp, object obj)
        {
            if (spp.RequestType == SipRequestTypes.SIP_INFO)
            {
                try
                {
                    // A null payload is turned into an exception so that the catch below logs it.
                    if (obj == null) throw new SipException("Null Data Received");

                    // The type checks run in this order and the first match wins.
                    if (obj is OPPBXCommand)
                    {
                        this.OnPBXCommand(obj as OPPBXCommand);
                    }
                    else if (obj is OPFileRequestStoreInfo)
                    {
                        this.OnRequestStoreInfo(obj as OPFileRequestStoreInfo);
                    }
                    else if (obj is OPFileEnd)
                    {
                        this.OnFileEnd(obj as OPFileEnd);
                    }
                    else if (obj is OPFileRequest)
                    {
                        this.OnRequestFile(obj as OPFileRequest);
                    }
                    else if (obj is OPPhoneBookSearch)
                    {
                        this.OnPhoneBookSearch(obj as OPPhoneBookSearch);
                    }
                    else if (obj is OPCustomOperation && ((OPCustomOperation)obj).OperationID == (int)OPCustomOperations.Browse2URL)
                    {
                        ProcessAndSendBrowse2URL(obj as OPCustomOperation);
                    }
                }
                catch (Exception ex)
                {
                    Log.E("{0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                }
            }
            else if (spp.RequestType == SipRequestTypes.SIP_MESSAGE)
            {
                if (obj is OPCustomOperation)
                {
                    OPCustomOperation co = obj as OPCustomOperation;

                    if (co.OperationID == (int)OPCustomOperations.Chat)
                    {
                        // message:
                        string ssender = (string)co.GetDataParameter("s");
                        // The chat parameters "s", "e" and "m" are read as sender, destination and
                        // text; the object itself is forwarded unchanged.
                        string sdest = (string)co.GetDataParameter("e");
                        string smsg = (string)co.GetDataParameter("m");
                        bool bsent = false;

                        lock (s_chatDispatchLock)
                        {
                            // Every session whose User equals the destination gets the chat, so a
                            // user on several clients receives it on each, and it is logged once
                            // per delivery. The loop casts each entry, so every session in
                            // Sessions must be a SipServerSession.
                            foreach (SipServerSession opss in this.SipCommander.Sessions)
                            {
                                if (opss.User == sdest)
                                {
                                    opss.SendChat(this, spp, obj);
                                    LogChat(ssender, sdest, smsg);
                                    bsent = true;
                                }
                            }
                        }

                        // With no recipient session, the sender gets 486 Busy Here at once.
                        // Otherwise its reply waits for the recipient's response through
                        // OnReceivedResponse.
                        if (!bsent)
                        {
                            SipPacketBuilder spb = CreateResponse(spp, SipResponseCodes.x486_Busy_Here);
                            SendPacket(spp.Contact, spb);
                        }

                        return false; // <!-- Do not send auto-response
                    }
                }
            }

            // Drops connection events that arrive out of order. The latest CSeq seen is kept for
            // each source DN, and an event with a lower CSeq is discarded. Example: after CSeq 12
            // for DN 100, an event with CSeq 11 is dropped, while 12 or 13 passes and updates the
            // table.
            if (obj is OPPhoneSystemEvent) // Sequeling
            {
                OPPhoneSystemEvent evt = obj as OPPhoneSystemEvent;

                if (evt.ConfObject is OPActiveConnection)
                {
                    OPActiveConnection opac = evt.ConfObject as OPActiveConnection;
                    string sDN = opac.SourceDN.Number;

                    if (!string.IsNullOrEmpty(sDN) && mSeqTable != null)
                    {
                        long nValue = 0;

                        if (mSeqTable.TryGetValue(sDN, out nValue))
                        {
                            if (spp.Dialogue.CSeq < mSeqTable[sDN])
                            {
                                // Outdated information. Discard
                                return false;
                            }
                        }

                        // Stored even when there was no entry yet, so the first event for a DN
                        // sets the baseline.
                        mSeqTable[sDN] = spp.Dialogue.CSeq;
                    }
                }
            }

            return base.OnReceivedSerializableObject(spp, obj);
        }

        /// <summary>
        /// The send and the insert happen under one lock, and OnReceivedResponse takes the same
        /// lock. A response therefore cannot be looked up before its sequence number is recorded. A
        /// reused sequence number overwrites the older entry.
        /// </summary>
        public void SendChat(SipServerSession opsess_sender, SipPacketParser spp, object obj)
        {
            lock (m_messages)
            {
                int nSequence = SendSerializableObject(SipRequestTypes.SIP_MESSAGE, obj);
                m_messages[nSequence] = new ChatMessage(opsess_sender, spp);
            }
        }
        
        /// <summary>
        /// For a MESSAGE response that matches a forwarded chat, it sends the same response code to
        /// the original sender's request and then forgets the entry; unmatched sequences are
        /// ignored. The base handler always runs afterwards.
        /// </summary>
        public override bool OnReceivedResponse(SipRequestTypes srt, int seqence, SipResponseCodes respcode)
        {
            Log.I("OnReceivedResponse: CID {0} {1} {2} {3}", this.Dialogue.CallID, seqence, srt, respcode);

            if (srt == SipRequestTypes.SIP_MESSAGE)
            {
                ChatMessage cm;

                lock (m_messages)
                {
                    if (m_messages.TryGetValue(seqence, out cm))
                    {
                        SipPacketBuilder spb = cm.Sender.CreateResponse(cm.SPP, respcode);
                        cm.Sender.SendPacket(cm.SPP.Contact, spb);
                        m_messages.Remove(seqence);
                    }
                }
            }

            return base.OnReceivedResponse(srt, seqence, respcode);
        }

        /// <summary>
        /// Lists the files directly in the store folder, without subfolders, and skips compressed
        /// temp files (names ending in ".tmp.comp", case-insensitive). The list is sent as one
        /// object. An invalid store name produces no reply at all.
        /// </summary>
        public void OnRequestStoreInfo(OPFileRequestStoreInfo opfrsi)
        {
            Log.I("OnRequestStoreInfo: CID {0} StoreInfo {1}", this.Dialogue.CallID, opfrsi.StoreName);
            
            // Open Store
            string sstorefolder = GetStoreFolder(opfrsi.StoreName);
            if (sstorefolder == null) return; // <!-- Exit Function

            // Get Files
            string[] sfiles = Directory.GetFiles(sstorefolder);

            if (sfiles != null)
            {
                OPFileStoreInfo opfsi = new OPFileStoreInfo(opfrsi.StoreName);

                foreach (string sfile in sfiles)
                {
                    // These are the compressed files written by PreProcessRequestFile.
                    if (!sfile.EndsWith(".tmp.comp", StringComparison.InvariantCultureIgnoreCase))
                        opfsi.AddFileInfo(sfile);
                }

                OPServer.Root.SendObject(opfsi, this);
            }
        }

        /// <summary>
        /// Validates the store name on the receiving thread, then queues the request so fetching,
        /// compression and block streaming run on a pool thread. An invalid store name produces no
        /// reply.
        /// </summary>
        public void OnRequestFile(OPFileRequest opfr)
        {
            Log.I("OnRequestFile: CID {0} Filename {1}", this.Dialogue.CallID, opfr.FileName);

            // Open Store
            string sstorefolder = GetStoreFolder(opfr.StoreName);
            if (sstorefolder == null) return; // <!-- Exit Function

            ThreadPool.QueueUserWorkItem(RequestFileWorkItem, opfr);
        }

        /// <summary>
        /// Only the __HTTP__ store has a temp file to remove, named after FileID with ".tmp".
        /// Deletion is retried in a tight loop whenever it throws, until one second has passed; if
        /// it never succeeds, the file stays.
        /// </summary>
        public void OnFileEnd(OPFileEnd opfe)
        {
            Log.I("OnFileEnd: CID {0} Filename {1}", this.Dialogue.CallID, opfe.FileName);

            // Open Store
            string sstorefolder = GetStoreFolder(opfe.StoreName);
            if (sstorefolder == null) return; // <!-- Exit Function

            // Clear Temporary files:
            string stempfilename = null;
            string buffer = string.Format("{0}.tmp",opfe.FileID);

            if (opfe.StoreName == "__HTTP__")
            {
                stempfilename = Path.Combine(sstorefolder, buffer);
            }

            if (stempfilename != null)
            {
                if (File.Exists(stempfilename))
                {
                    Stopwatch swt = new Stopwatch();
                    swt.Start();
                    while (swt.ElapsedMilliseconds < 1000)
                    {
                        try
                        {
                            File.Delete(stempfilename);
                            break;
                        }
                        catch { }
                    }
                    swt.Stop();
                }
            }

        }

        /// <summary>
        /// Runs three stages: resolve or fetch, optional compression, then streaming. Each of the
        /// first two can replace the path. If any stage fails, the client gets an OPFileBlock with
        /// block 0 of 0 and no data as the failure signal. The final path is deleted only when a
        /// stage marked it as temporary.
        /// </summary>
        void RequestFileWorkItem(object state)
        {
            try
            {
                OPFileRequest opfr = (OPFileRequest)state;
                Log.I("RequestFileWorkItem: CID {0} Filename {1}", this.Dialogue.CallID, opfr.FileName);

                // Open Store
                string sstorefolder = GetStoreFolder(opfr.StoreName);
                // The store folder is resolved again on this pool thread, which also recreates it
                // if it has disappeared.
                if (sstorefolder == null) return; // <!-- Exit Function

                // Retrieve and collect file
                bool bdeletetempfile = false;
                string buffer;
                if ((buffer = GetRequestFile(opfr, sstorefolder, ref bdeletetempfile)) == null)
                {
                    SendSerializableObject(SipRequestTypes.SIP_NOTIFY, new OPFileBlock(opfr.FileID, 0, 0, 0, null));
                    return;
                }

                // After this step, buffer may name the ".tmp.comp" file instead of the original.
                if ((buffer = PreProcessRequestFile(opfr, buffer, ref bdeletetempfile)) == null)
                {
                    SendSerializableObject(SipRequestTypes.SIP_NOTIFY, new OPFileBlock(opfr.FileID, 0, 0, 0, null));
                    return;
                }

                if (!SendRequestFileToClient(opfr, buffer))
                {
                    SendSerializableObject(SipRequestTypes.SIP_NOTIFY, new OPFileBlock(opfr.FileID, 0, 0, 0, null));
                    return;
                }

                // Reached only after a successful stream; the temporary file being deleted is
                // whichever path the last stage produced.
                if (bdeletetempfile)
                {
                    File.Delete(buffer);
                }
            }
            catch (Exception ex)
            {
                Log.E("{0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs entirely under PBXLock, so PBX commands from all sessions are serialized. A command
        /// that is not permitted throws a SipException, which OnReceivedSerializableObject logs.
        /// Each call opens a fresh PBXConnection and disposes it. Commands not listed in the switch
        /// do nothing.
        /// </summary>
        public void OnPBXCommand(OPPBXCommand pbxcmd)
        {
            lock (OPServer.Root.PBXLock)
            {
                Log.X("OnPBXCommand CID {0} {1}:{2}:{3}:{4}:{5}", pbxcmd.CallID, pbxcmd.Command, pbxcmd.DNSource, pbxcmd.DNDestination, pbxcmd.Number, pbxcmd.VMBox);
                if (!IsPBXCommandAllowed(pbxcmd)) throw new SipException("Command not allowed for " + User);
                using (PBXConnection pbx = GetPBXConnection())
                {
                    switch (pbxcmd.Command)
                    {
                        case OPPBXCommands.Divert:
                            pbx.DivertCall(pbxcmd.CallID, pbxcmd.DNSource, pbxcmd.DNDestination, pbxcmd.VMBox); break;
                        case OPPBXCommands.Drop:
                            pbx.DropCall(pbxcmd.CallID, pbxcmd.DNSource); break;
                        case OPPBXCommands.Make:
                            Log.X(@"{0}('{1}', '{2}')", pbxcmd.ToString(), pbxcmd.DNSource, pbxcmd.Number);
                            pbx.MakeCall(pbxcmd.DNSource, pbxcmd.Number); break;
                        case OPPBXCommands.Pickup:
                            pbx.PickupCall(pbxcmd.DNDestination, pbxcmd.DNSource); break;
                        // Refresh targets DNDestination, which is why IsPBXCommandAllowed checks
                        // that field for it.
                        case OPPBXCommands.Refresh:
                            pbx.RefreshRegistration(pbxcmd.DNDestination); break;
                        case OPPBXCommands.Transfer:
                            pbx.TransferCall(pbxcmd.CallID, pbxcmd.DNSource, pbxcmd.Number); break;
                        // The status, profile and queue commands change the phone system directly
                        // instead of going through the PBX connection, and then broadcast the
                        // change.
                        case OPPBXCommands.SetOnline:
                            SetExtensionUserStatus(pbxcmd.DNSource, UserStatusType.Available); break;
                        case OPPBXCommands.SetOffline:
                            SetExtensionUserStatus(pbxcmd.DNSource, UserStatusType.Unavailable); break;
                        case OPPBXCommands.SetCurrentProfile:
                            SetExtensionCurrentProfile(pbxcmd.DNSource, pbxcmd.Number); break;
                        case OPPBXCommands.LoginQueues:
                            SetExtensionQueueStatus(pbxcmd.DNSource, QueueStatusType.QueueLoggedIn); break;
                        case OPPBXCommands.LogoutQueues:
                            SetExtensionQueueStatus(pbxcmd.DNSource, QueueStatusType.QueueLoggedOut); break;
                        case OPPBXCommands.RecordCall:
                            pbx.RecordCall(pbxcmd.CallID, pbxcmd.DNSource, true); break;
                        case OPPBXCommands.StopRecordCall:
                            pbx.RecordCall(pbxcmd.CallID, pbxcmd.DNSource, false); break;
                        case OPPBXCommands.BargeCall:
                            pbx.BargeinCall(pbxcmd.CallID, pbxcmd.DNSource, true); break;
                        case OPPBXCommands.ListenCall:
                            pbx.BargeinCall(pbxcmd.CallID, pbxcmd.DNSource, false); break;
                        // DNDestination is a ';'-separated list, and each non-empty entry gets its
                        // own MakeCall from DNSource with the instant, tojoin, PIN and noname
                        // parameters. Number serves as the PIN, and VMBox chooses noname. Example:
                        // "201;;202" makes two calls, one for 201 and one for 202. The conference
                        // place ID is set again before each call.
                        case OPPBXCommands.InstantConference:

                            Dictionary<string, string> parms = new Dictionary<string, string>();
                            string[] destn = pbxcmd.DNDestination.Split(';');
                            foreach (string dn in destn)
                            {
                                if (dn.Length > 0)
                                {
                                    OPServer.Root.SetConferencePlaceID(pbxcmd.DNSource, pbxcmd.Number);
                                    // One dictionary is reused, so it is cleared before each
                                    // entry's parameters are filled.
                                    parms.Clear();
                                    parms["instant"] = "1";
                                    parms["tojoin"] = dn;
                                    parms["PIN"] = pbxcmd.Number;
                                    parms["noname"] = pbxcmd.VMBox ? "1" : "0";

                                    pbx.MakeCall(pbxcmd.DNSource, parms);
                                }
                            }


                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A command for the session's own extension always passes. One for another extension passes only for a
        /// user with management rights, or one who shares a group with it and holds there the right the command
        /// needs: ops (eOnlyLogged) for operations, rec for recording, bat/bal for barge-in/listen.
        /// </summary>
        bool IsPBXCommandAllowed(OPPBXCommand pbxcmd)
        {
            // An unauthenticated session may issue no command at all.
            if (m_extension == null) return false;
            // Refresh is checked against DNDestination; every other command is checked against
            // DNSource.
            string sdn = (pbxcmd.Command == OPPBXCommands.Refresh) ? pbxcmd.DNDestination : pbxcmd.DNSource;
            if (sdn == m_extension.Number) return true;

            OPRights need = OPRights.eOnlyLogged;
            if (pbxcmd.Command == OPPBXCommands.RecordCall || pbxcmd.Command == OPPBXCommands.StopRecordCall) need = OPRights.eRecording;
            else if (pbxcmd.Command == OPPBXCommands.BargeCall) need = OPRights.eBatchRecording;
            else if (pbxcmd.Command == OPPBXCommands.ListenCall) need = OPRights.eBatchListening;

            // Rights are read again for every command, so group changes apply without a new login.
            OPUserGroupRights opugr = OPServer.Root.GetUserGroupRightsForExtension(m_extension.Number);
            // A user without groups may act only on its own extension.
            if (opugr.GroupRights == null) return false;
            foreach (OPGroupRights opgr in opugr.GroupRights)
            {
                if ((opgr.Rights & OPRights.eManagement) != 0) return true;
                // Members must contain the DN as the exact same string.
                if ((opgr.Rights & need) != 0 && opgr.Members != null && opgr.Members.Contains(sdn)) return true;
            }
            return false;
        }

        /// <summary>
        /// Updates and saves the status under PhoneSystemLock, then builds a Changed event from the
        /// extension and broadcasts it outside the lock. An unknown DN or one that is not an
        /// Extension returns quietly, with nothing broadcast.
        /// </summary>
        void SetExtensionUserStatus(string sDN, UserStatusType ust)
        {
            Extension extdn = null;

            lock (OPServer.Root.PhoneSystemLock)
            {
                PhoneSystem phs = PhoneSystem.Root;
                DN dn = phs.GetDNByNumber(sDN);
                if (dn == null || dn is Extension == false) return;

                extdn = (Extension)dn;
                extdn.UserStatus = ust;
                extdn.Save();
            }
            // Inform others
            OPPhoneSystemEvent opce = PS2OP.OPPhoneSystemEventFromDN(extdn, OPNotificationType.OPNTChanged);
            OPServer.Root.SendObject(opce, this);
        }

        /// <summary>
        /// Activates the forwarding profile whose name equals profname exactly. For "Available" and
        /// "Custom 1" it also copies the matching timeout and busy-detection properties onto the
        /// extension when they exist. Whether a profile matched or not, a Changed event is
        /// broadcast afterwards with the extension's current data.
        /// </summary>
        void SetExtensionCurrentProfile(string sDN, string profname)
        {
            Extension extdn = null;

            lock (OPServer.Root.PhoneSystemLock)
            {
                PhoneSystem phs = PhoneSystem.Root;
                DN dn = phs.GetDNByNumber(sDN);
                if (dn == null || dn is Extension == false) return;

                extdn = (Extension)dn;

                // The license object's "m" parameter decides whether profile switching is
                // permitted.
                OPCustomOperation ll = (OPCustomOperation)OPServer.Root.GetLicenseInformation();

                foreach (FwdProfile fp in extdn.FwdProfiles)
                {
                    // This check sits inside the loop, so it runs only when the extension has at
                    // least one profile, and it stops the loop before any change.
                    if (ll == null || ll.GetDataParameter("m") == "free") // If invalid license, do not support other profiles
                    {
                        break;
                    }

                    if (fp.Name == profname)
                    {
                        extdn.CurrentProfile = fp;
                        DNProperty ddn = null;
                        if (fp.Name == "Available")
                        {
                            ddn = extdn.GetPropertyByName("EXTAVAILABLETIMEOUT");
                            if (ddn != null)
                            {
                                // The property value goes through Convert.ToInt32; if that throws,
                                // Save is skipped and the exception propagates to the caller of
                                // OnPBXCommand.
                                extdn.NoAnswerTimeout = Convert.ToInt32(ddn.Value);
                            }

                            ddn = extdn.GetPropertyByName("EXTAVBUSYDETECT");
                            if (ddn != null)
                            {
                                // Only "1" enables busy detection; any other value disables it.
                                extdn.BusyDetection = ddn.Value == "1" ? BusyDetectionType.Enabled : BusyDetectionType.Disabled;
                            }
                        }
                        else if (fp.Name == "Custom 1")
                        {
                            ddn = extdn.GetPropertyByName("ExtCustom1Timeout");
                            if (ddn != null)
                            {
                                extdn.NoAnswerTimeout = Convert.ToInt32(ddn.Value);
                            }

                            ddn = extdn.GetPropertyByName("EXTCUSTOM1BUSYDETECT");
                            if (ddn != null)
                            {
                                extdn.BusyDetection = ddn.Value == "1" ? BusyDetectionType.Enabled : BusyDetectionType.Disabled;
                            }
                        }

                        // Saved once, after the profile and any copied properties are set, and the
                        // loop ends at the first matching name.
                        extdn.Save();
                        break;
                    }
                }
            }

            // Inform others
            {
                // Sent even when nothing changed, so clients still receive the extension's current
                // state.
                OPPhoneSystemEvent opce = PS2OP.OPPhoneSystemEventFromDN(extdn, OPNotificationType.OPNTChanged);
                OPServer.Root.SendObject(opce, this);
            }
        }

        /// <summary>
        /// Follows the same pattern as SetExtensionUserStatus: update and save under the lock, then
        /// broadcast outside it. Unknown or non-extension DNs are ignored.
        /// </summary>
        void SetExtensionQueueStatus(string sDN, QueueStatusType qst)
        {
            Extension extdn = null;

            lock (OPServer.Root.PhoneSystemLock)
            {
                PhoneSystem phs = PhoneSystem.Root;
                DN dn = phs.GetDNByNumber(sDN);
                if (dn == null || dn is Extension == false) return;

                extdn = (Extension)dn;
                extdn.QueueStatus = qst;
                extdn.Save();
            }
            // Inform others
            OPPhoneSystemEvent opce = PS2OP.OPPhoneSystemEventFromDN(extdn, OPNotificationType.OPNTChanged);
            OPServer.Root.SendObject(opce, this);
        }

        /// <summary>
        /// Searches the caller's own extension phone book first. If that gives fewer than
        /// MaxResults entries, it also searches the tenant's phone book, stopping at MaxResults
        /// overall. Results go back as one batch. If the session's User is not an extension,
        /// nothing is sent.
        /// </summary>
        void OnPhoneBookSearch(OPPhoneBookSearch oppbs)
        {
            Log.I("RequestFileWorkItem: CID {0} Search {1} {2} {3}", this.Dialogue.CallID, oppbs.SearchTerm, oppbs.StateID, oppbs.MaxResults);
            List<ITCXSerializable> ll = new List<ITCXSerializable>();

            lock (OPServer.Root.PhoneSystemLock)
            {
                PhoneSystem phs = PhoneSystem.Root;
                DN dndevice = phs.GetDNByNumber(this.User);
                if (dndevice == null || dndevice is Extension == false) return;

                // Search this extension
                SearchPhoneBookEntries(oppbs, dndevice.GetPhoneBookEntries(), ref ll);

                // Search PhoneBook
                if (ll.Count < oppbs.MaxResults)
                {
                    Tenant oTenant = dndevice.GetTenant();
                    if (oTenant != null)
                    {
                        SearchPhoneBookEntries(oppbs, oTenant.GetPhoneBookEntries(), ref ll);
                    }
                }
            }

            OPServer.Root.SendObjects(ll, this);
        }

        /// <summary>
        /// Does a case-insensitive prefix match on first name, phone number or last name, appending
        /// to ll until it holds MaxResults entries. Example: the term "555" matches "5551234" but
        /// not "1555". A MaxResults of 0 or less adds nothing.
        /// </summary>
        void SearchPhoneBookEntries(OPPhoneBookSearch oppbs, PhoneBookEntry[] apbe, ref List<ITCXSerializable> ll)
        {
            if (apbe == null) return;

            foreach (PhoneBookEntry pbe in apbe)
            {
                if (ll.Count >= oppbs.MaxResults)
                {
                    break;
                }
                if (pbe.FirstName.StartsWith(oppbs.SearchTerm, StringComparison.InvariantCultureIgnoreCase)
                    || pbe.PhoneNumber.StartsWith(oppbs.SearchTerm, StringComparison.InvariantCultureIgnoreCase)
                    || pbe.LastName.StartsWith(oppbs.SearchTerm, StringComparison.InvariantCultureIgnoreCase))
                {
                    OPPhoneBookEntry oppbe = PS2OP.FromPhoneBookEntry(pbe);
                    // Each result carries the search's StateID so the client can match it to its
                    // request.
                    oppbe.StateID = oppbs.StateID;
                    ll.Add(oppbe);
                }
            }

            return;
        }

        /// <summary>
        /// Formats one CSV line of local timestamp, sender, destination and message. The line is
        /// appended to the combined history and to the per-party files, according to LogAll and
        /// LogExt, which both default to 1. Sender and destination are written unquoted.
        /// </summary>
        void LogChat(string ssender, string sdestination, string smsg)
        {
            StringBuilder sb = new StringBuilder();

            string stime = DateTime.Now.ToString("yyyy'-'MM'-'dd'-'HH':'mm':'ss");
            // The message is quoted when it contains a comma or a quote; inner quotes are doubled,
            // and CR and LF become spaces. Example: He said "hi", ok becomes "He said ""hi"", ok".
            if (smsg.Contains(",") || smsg.Contains("\"")) sb.Append('"');
            foreach (char ch in smsg)
            {
                if (ch == '\r' || ch == '\n')
                    sb.Append(' ');
                else if (ch == '"')
                    sb.Append("\"\"");
                else
                    sb.Append(ch);
            }
            if (smsg.Contains(",") || smsg.Contains("\"")) sb.Append('"');

            // The directory comes from the Chat section and defaults to a ChatHistory folder under
            // the common application data folder.
            string sdir = IniFolder.Config["Chat"].Get("LogDir", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA\\Data\\Logs\\ChatHistory")).Value;
            string sline = string.Format("{0},{1},{2},{3}", stime, ssender, sdestination, sb.ToString());

            if (IniFolder.Config["Chat"].Get("LogAll", 1).Int32 == 1)
                LogToCSV(sdir, "chathistory.csv", sline, "Time,From,To,Message");

            if (IniFolder.Config["Chat"].Get("LogExt", 1).Int32 == 1)
            {
                // Each party has its own file, so one chat appears in both the sender's and the
                // recipient's file.
                LogToCSV(sdir, string.Format("chathistory_{0}.csv", ssender), sline, "Time,From,To,Message");
                LogToCSV(sdir, string.Format("chathistory_{0}.csv", sdestination), sline, "Time,From,To,Message");
            }
        }

        /// <summary>
        /// The header is written only when the file did not exist before; lines are appended as
        /// UTF-8. A write failure returns false, while a failure creating the directory throws. The
        /// callers ignore the result.
        /// </summary>
        bool LogToCSV(string sdir, string sfile, string sline, string sheader)
        {
            if (!Directory.Exists(sdir))
                Directory.CreateDirectory(sdir);

            string sfilepath = PathHelpers.NormalizePath(Path.Combine(sdir, sfile));
            bool bheader = !File.Exists(sfilepath);

            try
            {
                using (StreamWriter sw = new StreamWriter(sfilepath, true, Encoding.UTF8))
                {
                    if (bheader) sw.WriteLine(sheader);
                    sw.WriteLine(sline);
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a store name to a subfolder of AssistantStore under common application data and
        /// creates it on demand. It returns null for names with invalid path characters or names
        /// that resolve outside the store root, for example "..\\other".
        /// </summary>
        string GetStoreFolder(string sstorename)
        {
            if (sstorename.IndexOfAny(Path.GetInvalidPathChars()) >= 0) return null;

            string sstoreroot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA\\Data\\AssistantStore");
            string sstorefolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA\\Data\\AssistantStore\\" + sstorename);
            if (!IsPathInFolder(sstoreroot, sstorefolder)) return null;
            if (!Directory.Exists(sstorefolder)) Directory.CreateDirectory(sstorefolder);

            return sstorefolder;
        }

        /// <summary>
        /// Compares full paths case-insensitively after trimming trailing separators. The result is
        /// true when both are equal or when the path starts with the folder plus a separator; the
        /// separator keeps "Store2" from counting as inside "Store". Any error resolving either
        /// path gives false.
        /// </summary>
        private static bool IsPathInFolder(string sfolder, string spath)
        {
            try
            {
                string sfullfolder = Path.GetFullPath(sfolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string sfullpath = Path.GetFullPath(spath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                return string.Equals(sfullpath, sfullfolder, StringComparison.OrdinalIgnoreCase)
                    || sfullpath.StartsWith(sfullfolder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the named group's value trimmed, or an empty string when the match is null,
        /// failed, or the lookup throws. An unknown group name yields an unsuccessful group whose
        /// value is empty.
        /// </summary>
        public string GetRegExMatchValueString(Match mtch, string sgroupname)
        {
            if (mtch == null || !mtch.Success) return string.Empty;

            string ret;
            try
            {
                if ((ret = mtch.Groups[sgroupname].Value.Trim()) == null) ret = string.Empty;
            }
            catch (Exception) { ret = string.Empty; }

            return ret;
        }

        /// <summary>
        /// Splits a raw request at the first blank line and requires a Host header, whose value is
        /// returned in shost. It rebuilds the header block by prefixing the request path, dropping
        /// headers named in the Connection header, and forcing "Connection: close". The body bytes
        /// after the header are appended unchanged. It returns null when there is no header
        /// terminator or no Host header.
        /// </summary>
        byte[] PrepareHTTPRequest(byte[] btahttprequest, out string shost, string srequesturlprefix)
        {
            shost = null;
            string sline;
            string sreplaceheaderconnection = string.Empty;
            bool bfoundhostheader = false;

            int iheaderlen;
            if ((iheaderlen = NetHelpers.IndexOf(btahttprequest, Encoding.ASCII.GetBytes("\r\n\r\n"))) < 0)
                return null;

            // Now includes the four terminator bytes, so irlen is exactly the body length.
            iheaderlen += 4;
            int irlen = btahttprequest.Length - iheaderlen;

            string sheaderfirst = NetHelpers.ByteEncodingToString(btahttprequest, 0, iheaderlen);
            using (StringReader sr = new StringReader(sheaderfirst))
            {
                // Scanning stops at the Connection header, so a Host line must come before it to
                // be found.
                while ((sline = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(sline)) break;
                    if (!bfoundhostheader && sline.StartsWith("Host:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        shost = sline.Substring("Host:".Length).Trim();
                        bfoundhostheader = true;
                    }
                    if (sline.StartsWith("Connection:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        sreplaceheaderconnection = sline.Substring("Connection:".Length);
                        break;
                    }
                }
            }

            if (!bfoundhostheader) return null;

            #region Rebuild Request

            // Example: "Connection: keep-alive, Upgrade" gives "keep-alive" and "Upgrade" after
            // trimming, and any line starting with "Upgrade:" is then left out of the rebuilt
            // header.
            string[] aconnection = sreplaceheaderconnection.Split(",".ToCharArray());
            bool bfistline = true;
            StringBuilder sbnew = new StringBuilder();

            using (StringReader sr = new StringReader(sheaderfirst))
            {
                bool breplacedconnection = false;

                while ((sline = sr.ReadLine()) != null)
                {
                    if (bfistline)
                    {
                        if (!string.IsNullOrEmpty(srequesturlprefix))
                        {
                            string[] sfirstlinet = sline.Split(" ".ToCharArray(), 3);
                            // Example with prefix "/myphone": "GET /index.html HTTP/1.1" becomes
                            // "GET /myphone/index.html HTTP/1.1". A path that already starts with
                            // the prefix, or does not start with "/", is left alone.
                            if (sfirstlinet.Length == 3 && !sfirstlinet[1].StartsWith(srequesturlprefix, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (sfirstlinet[1].StartsWith("/") && sfirstlinet[2].StartsWith("HTTP"))
                                {
                                    sline = string.Format("{0} {1}{2} {3}", sfirstlinet[0], srequesturlprefix, sfirstlinet[1], sfirstlinet[2]);
                                }
                            }
                        }

                        Log.X("HTTP Request Line: {0}", sline);
                        bfistline = false;
                    }

                    bool bfoundinconnectionlist = false;
                    foreach (string sconname in aconnection)
                    {
                        if (sline.StartsWith(string.Format("{0}:", sconname.Trim()), StringComparison.InvariantCultureIgnoreCase))
                        {
                            bfoundinconnectionlist = true;
                            break;
                        }
                    }

                    // Only the first Connection line is rewritten.
                    if (!breplacedconnection && sline.StartsWith("Connection:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        sline = "Connection: close";
                        breplacedconnection = true;
                    }

                    // Without a Connection header, "Connection: close" is inserted just before the
                    // blank line that ends the headers.
                    if (string.IsNullOrEmpty(sline) && !breplacedconnection)
                    {
                        sbnew.AppendFormat("Connection: close\r\n");
                    }

                    if (!bfoundinconnectionlist)
                        sbnew.AppendFormat("{0}\r\n", sline);

                    // The blank line has already been emitted above, so the rebuilt header ends
                    // with CRLF CRLF.
                    if (string.IsNullOrEmpty(sline)) break;
                }
            }

            sheaderfirst = sbnew.ToString();

            #endregion

            // The rebuilt header is encoded again as bytes, and the body is copied after it as raw
            // bytes.
            byte[] btaout = NetHelpers.StringToByteEncoding(sheaderfirst);
            int dwoutput = btaout.Length;

            if (irlen > 0)
            {
                Array.Resize(ref btaout, btaout.Length + irlen);
                Array.Copy(btahttprequest, iheaderlen, btaout, dwoutput, irlen);
            }

            return btaout;
        }

        /// <summary>
        /// Sends the prepared request over a new TCP connection and reads until the peer closes or
        /// a receive fails. Once a non-HTML response's headers are complete, it is written through
        /// to strmout as it arrives. An HTML response is buffered whole so the host in a base href
        /// can be replaced with srequesthost and Content-Length adjusted. It returns false only
        /// when an exception escapes the receive handling.
        /// </summary>
        bool DoHTTPRequestResponse(string shost, int iport, byte[] btahttprequest, string srequesthost, Stream strmout)
        {
            MemoryStream msmrecheaders = new MemoryStream(1024);
            MemoryStream msmresponse = null;
            TcpClient tcp = null;
            MimeHeaderList httpheaders = null;

            int index;

            try
            {
                bool bresponseheaderssent = false;

                #region Create the Socket and Send the HTTP request

                tcp = new TcpClient(shost, iport);

                tcp.Client.Send(btahttprequest);

                #endregion

                byte[] btabuffer = new byte[1024];

                #region HTTP Response

                while (true)
                {
                    int dwread;
                    try
                    {
                        dwread = tcp.Client.Receive(btabuffer);
                    }
                    catch { dwread = 0; }

                    // A receive exception counts as end of stream, so a broken connection ends
                    // reading without failing the call.
                    if (dwread <= 0) break;

                    if (bresponseheaderssent)
                    {
                        strmout.Write(btabuffer, 0, dwread);
                    }
                    else if (msmresponse != null)
                    {
                        msmresponse.Write(btabuffer, 0, dwread);
                    }
                    else
                    {
                        msmrecheaders.Write(btabuffer, 0, dwread);
                        // GetBuffer exposes the whole internal array, so searches are bounded by
                        // Length to ignore the unused tail.
                        byte[] btaheaders = msmrecheaders.GetBuffer();
                       
                        // find headers
                        if ((index = NetHelpers.IndexOf(btaheaders, 0, (int)msmrecheaders.Length, NetHelpers.StringToByteEncoding("\r\n\r\n"))) >= 0)
                        {
                            index += 4;

                            string shttpheaders = NetHelpers.ByteEncodingToString(btaheaders, 0, index);
                            httpheaders = MimeHeaderList.ParseHeadersString(shttpheaders, true);

                            // The choice is made from Content-Type. Content-Length only sets the
                            // buffer's initial capacity, and bytes already read past the header go
                            // into the buffer first.
                            if (httpheaders[MIMEHeaderName.Content_Type].Value.ToLower().Contains("text/html"))
                            {
                                int dwtosend = httpheaders[MIMEHeaderName.Content_Length].Int32;
                                msmresponse = new MemoryStream(dwtosend);
                                msmresponse.Write(btaheaders, index, (int)msmrecheaders.Length - index);
                            }
                            else
                            {
                                // The headers and any body bytes read with them are written
                                // together; later reads go straight through.
                                strmout.Write(btaheaders, 0, (int)msmrecheaders.Length);
                                bresponseheaderssent = true;
                            }

                            // Set to null so the finally block does not dispose it a second time.
                            msmrecheaders.Dispose(); msmrecheaders = null;
                        }
                    }
                }

                if (!bresponseheaderssent && msmresponse != null && httpheaders != null)
                {
                    bool bsent = false;

                    // patch links <base href="http://127.0.0.1:5001/
                    byte[] btaresponse = msmresponse.GetBuffer();
                    if ((index = NetHelpers.IndexOf(btaresponse, 0, (int)msmresponse.Length, NetHelpers.StringToByteEncoding("<base href=\"http://"))) >= 0)
                    {
                        // 19 is the length of the searched marker, so index1 points at the first
                        // host character.
                        index += 19;

                        int index1 = index;
                        int index2 = -1;
                      
                        for (; index < msmresponse.Length; index++)
                        {
                            if (btaresponse[index] == '/' || btaresponse[index] == '\"')
                            {
                                index2 = index; break;
                            }
                        }

                        // When no terminator is found, or the host is empty, the body is left
                        // unpatched.
                        if (index2 > index1)
                        {
                            byte[] btarhost = NetHelpers.StringToByteEncoding(srequesthost);

                            // The length changes by the difference. Example: replacing a 14-byte
                            // host with a 9-byte one turns a Content-Length of 1000 into 995.
                            httpheaders[MIMEHeaderName.Content_Length].Int32 -= (index2 - index1);
                            httpheaders[MIMEHeaderName.Content_Length].Int32 += btarhost.Length;

                            byte[] bta = NetHelpers.StringToByteEncoding(httpheaders.GenerateHeadersString());
                            strmout.Write(bta, 0, bta.Length);

                            strmout.Write(btaresponse, 0, index1);
                            strmout.Write(btarhost, 0, btarhost.Length);
                            strmout.Write(btaresponse, index2, (int)msmresponse.Length - index2);

                            bsent = true;
                        }
                    }

                    // Unpatched HTML is sent with its headers regenerated from the parsed list.
                    if (!bsent)
                    {
                        byte[] bta = NetHelpers.StringToByteEncoding(httpheaders.GenerateHeadersString());
                        strmout.Write(bta, 0, bta.Length);
                        strmout.Write(btaresponse, 0, (int)msmresponse.Length);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                Log.E("{0}:{1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                return false;
            }
            finally
            {
                if (tcp != null) tcp.Close();
                if (msmresponse != null) msmresponse.Dispose();
                if (msmrecheaders != null) msmrecheaders.Dispose();
            }

            return true;
            
        }

        public static string MakeHttpURL(string svfolder)
        {
            string portpath = GlobalFcts.GetWebPath(svfolder);

            Log.I("Port path is: {0}", portpath);

            if (portpath == svfolder)
            {
                Log.E("Error while retrieving HTTP port for request.");
                return "";
            }

            return ("http://{serverip}:" + portpath + "/");
        }

        /// <summary>
        /// Builds the same URL shape from vfolder plus urlappend, where a null urlappend adds
        /// nothing. The URL is sent as a Browse2URL NOTIFY to this session's client only. A missing
        /// vfolder or an unresolved web path is logged, and nothing is sent.
        /// </summary>
        private void ProcessAndSendBrowse2URL(OPCustomOperation opcoprequest)
        {
            Log.X("Start ProcessAndSendBrowse2URL");
            string vfolder = (string)opcoprequest.GetDataParameter("vfolder");

            if (string.IsNullOrEmpty(vfolder))
            {
                Log.E("Virtual folder not specified.");
                return;
            }

            string urlAppend = (string)opcoprequest.GetDataParameter("urlappend");

            string portpath = GlobalFcts.GetWebPath(vfolder);

            Log.I("Port path is: {0}", portpath);
            if (portpath == vfolder)
            {
                Log.E("Error while retrieving HTTP port for request.");
                return;
            }

            OPCustomOperation co = new OPCustomOperation((byte)OPCustomOperations.Browse2URL);
            StringBuilder sb = new StringBuilder();
            sb.Append("http://{serverip}:");
            sb.Append(portpath);
            sb.Append("/");
            sb.Append(urlAppend);

            co.SetDataParameter("Browse2URL", sb.ToString());
            this.SendSerializableObject(SipRequestTypes.SIP_NOTIFY, co);
            Log.X(string.Format("Sent URl to clients {0}", sb.ToString()));
        }

        /// <summary>
        /// Works in two modes. For __HTTP__, FileName holds raw HTTP request bytes, which are
        /// rewritten and forwarded to the local web server; the response is saved as
        /// &lt;FileID&gt;.tmp in the store and marked temporary. Otherwise FileName is a UTF-8 path
        /// that must resolve inside the store and exist. The method returns the full path, or null
        /// on any failure.
        /// </summary>
        private string GetRequestFile(OPFileRequest opfr, string sstorefolder, ref bool bdeletetempfile)
        {
            try
            {
                string sfilepath = Path.Combine(sstorefolder, string.Format("{0}.tmp", opfr.FileID));
                if (opfr.StoreName == "__HTTP__")
                {
                    int port = 80;

                    byte[] buffer = opfr.FileName;
                    string shost = null;
                    string srequesturlprefix = null;


                    srequesturlprefix = "/myphone"; // substitute first path

                    string portpath = GlobalFcts.GetWebPath("myphone");

                    Log.I("Port path is: {0}", portpath);
                    if (portpath == "myphone")
                    {
                        Log.E("Error while retrieving HTTP port for request.");
                        return null;
                    }
                    // Whatever remains of the web path after removing "/myphone" must parse as the
                    // port. TryParse sets the port to 0 on failure, which replaces the default of
                    // 80.
                    int.TryParse(portpath.Replace(srequesturlprefix, string.Empty), out port);

                    // Prepare HTTP Request for Fileserver
                    if ((buffer = PrepareHTTPRequest(buffer, out shost, srequesturlprefix)) == null)
                    {
                        Log.E("No HTTP/1.1 'Host' header found in HTTP request.");
                        return null;
                    }

                    // Get HTTP Response
                    using (FileStream fs = new FileStream(sfilepath, FileMode.Create, FileAccess.Write))
                    {
                        // The target is always localhost. The client's Host value is used only to
                        // patch the base href.
                        if (!DoHTTPRequestResponse("localhost", port, buffer, shost, fs))
                        {
                            // On failure the partial file is closed and deleted before returning
                            // null.
                            fs.Close();
                            fs.Dispose();
                            File.Delete(sfilepath); return null;
                        }
                    }

                    bdeletetempfile = true;
                }
                else
                {
                    sfilepath = Path.Combine(sstorefolder, Encoding.UTF8.GetString(opfr.FileName));
                    if (!IsPathInFolder(sstorefolder, sfilepath))
                    {
                        Log.E("File requested is outside of its store: {0}", sfilepath); return null;
                    }
                    if (!File.Exists(sfilepath))
                    {
                        Log.E("File requested does not exist: {0}", sfilepath); return null;
                    }
                }


                // This final existence check covers both modes.
                return (sfilepath != null && File.Exists(sfilepath)) ? sfilepath : null;

            }
            catch (Exception ex)
            {
                Log.E("{0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// When Compress is requested, gzips the file to a uniquely named ".tmp.comp" sibling.
        /// Compression is dropped, by clearing the flag in opfr.Options, for files under 4096
        /// bytes, on any error, or when the gzip output is larger than the original. The cleared
        /// flag then goes into every block sent. Example: a 10000-byte file that gzips to 3000
        /// bytes is sent compressed.
        /// </summary>
        private string PreProcessRequestFile(OPFileRequest opfr, string spath, ref bool bdeletetempfile)
        {
            try
            {
                if ((opfr.Options & OPFileOptions.Compress) == OPFileOptions.Compress)
                {
                    // Compress file for transport
                    string sfilenamecpath = string.Format("{0}_{1}.tmp.comp", spath, NetHelpers.NewUniqueID());

                    try
                    {
                        using (FileStream fslocalfile = new FileStream(spath, FileMode.Open, FileAccess.Read))
                        {
                            // A file under 4096 bytes, for example 4095, is sent as it is, and no
                            // compressed file is created.
                            if (fslocalfile.Length < 4096) // Only Compress files of at least 4K
                                opfr.Options &= ~OPFileOptions.Compress;
                            else
                            {
                                using (FileStream fscompressed = new FileStream(sfilenamecpath, FileMode.Create, FileAccess.Write))
                                {
                                    using (GZipOutputStream gzos = new GZipOutputStream(fscompressed))
                                    {
                                        byte[] bta = new byte[256];
                                        int count;


                                        while ((count = fslocalfile.Read(bta, 0, bta.Length)) > 0)
                                            gzos.Write(bta, 0, count);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        opfr.Options &= ~OPFileOptions.Compress;
                    }

                    // Removes a partial compressed file left behind when compression was
                    // abandoned.
                    if (File.Exists(sfilenamecpath))
                    {
                        if ((opfr.Options & OPFileOptions.Compress) != OPFileOptions.Compress)
                            File.Delete(sfilenamecpath);
                        else
                        {
                            FileInfo fio = new FileInfo(spath);
                            FileInfo fin = new FileInfo(sfilenamecpath);
                            // If the two sizes are equal, the compressed file is kept.
                            if (fio.Length < fin.Length)
                            {
                                File.Delete(sfilenamecpath);
                                opfr.Options &= ~OPFileOptions.Compress;
                            }
                            else
                            {
                                // The original is deleted only if it was itself a temp file; a
                                // store file stays in place.
                                if (bdeletetempfile)
                                {
                                    File.Delete(spath);
                                }
                                spath = sfilenamecpath;
                                bdeletetempfile = true;
                            }
                        }
                    }
                }

                return spath;
            }
            catch (Exception ex)
            {
                Log.E("{0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Sends the file as NOTIFY blocks of FileBlockSize bytes, numbered from 0, each carrying
        /// the total count and the final Options. The count rounds up: 10000 bytes at 4096 bytes
        /// per block gives 2 + 1 = 3 blocks, the last holding 1808 bytes. An empty file returns
        /// false, so the caller sends the failure block instead.
        /// </summary>
        private bool SendRequestFileToClient(OPFileRequest opfr, string spath)
        {
            try
            {
                using (FileStream fs = new FileStream(spath, FileMode.Open, FileAccess.Read))
                {
                    int totalFileSize = (int)fs.Length;

                    // Check for empty file
                    if (totalFileSize == 0) return false;

                    if (totalFileSize > 0)
                    {
                        // File block count computation
                        int blockCount = totalFileSize / opfr.FileBlockSize + (totalFileSize % opfr.FileBlockSize == 0 ? 0 : 1);

                        byte[] block = new byte[opfr.FileBlockSize];
                        int lenRead;
                        OPFileBlock opfrb = new OPFileBlock(opfr.FileID, 0, blockCount, opfr.Options, null);
                        while ((lenRead = fs.Read(block, 0, opfr.FileBlockSize)) > 0)
                        {
                            // A short read gets its own array of the exact size; a full read sends
                            // the shared buffer, which the next read refills.
                            if (lenRead != block.Length)
                            {
                                opfrb.Data = new byte[lenRead];
                                Array.Copy(block, opfrb.Data, lenRead);
                            }
                            else opfrb.Data = block;

                            SendSerializableObject(SipRequestTypes.SIP_NOTIFY, opfrb);

                            // The 10 ms pause after each block paces the stream to the client.
                            Thread.Sleep(10); // allow client to fetch
                            opfrb.Block++;
                        }

                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.E("{0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
