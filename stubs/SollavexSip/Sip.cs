// Stand-in for the SIP/session framework of the operator panel (sollavex.sip): SIP-like text packets over TCP on
// 127.0.0.1. A client opens a session with SUBSCRIBE (Event, From = user, Authorization, User-Agent, Expires);
// the server side asks the session to accept the event and to authenticate, answers 200/403/489 and then both
// sides send MESSAGE/NOTIFY/INFO requests whose body is an object (Serializer.cs) and answer them with responses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace sollavex.sip
{
    public class SipException : Exception
    {
        public SipException(string message) : base(message) { }
    }

    public enum SipRequestTypes
    {
        SIP_SUBSCRIBE,
        SIP_MESSAGE,
        Message = SIP_MESSAGE,
        SIP_NOTIFY,
        SIP_INFO,
    }

    public enum SipResponseCodes
    {
        x200_OK = 200,
        x403_Forbidden = 403,
        x481_Call_Transaction_Does_Not_Exist = 481,
        x486_Busy_Here = 486,
        x489_Bad_Event = 489,
        x500_Server_Internal_Error = 500,
    }

    /// <summary>Connected is also Running: the session is set up and objects may be sent on it.</summary>
    public enum SessionState
    {
        Idle,
        Connected,
        Running = Connected,
        Terminated,
    }

    public class SipUri
    {
        public string User = "";
        public string Host = "127.0.0.1";
        public int Port;

        /// <summary>"sip:user@host[:port]"; a bare user name is taken as user.</summary>
        public static SipUri Parse(string s)
        {
            var u = new SipUri();
            s = (s ?? "").Trim().Trim('<', '>');
            if (s.StartsWith("sip:")) s = s.Substring(4);
            int at = s.IndexOf('@');
            if (at < 0) { u.User = s; return u; }
            u.User = s.Substring(0, at);
            string hp = s.Substring(at + 1);
            int colon = hp.IndexOf(':');
            if (colon >= 0) { u.Host = hp.Substring(0, colon); int.TryParse(hp.Substring(colon + 1), out u.Port); }
            else u.Host = hp;
            return u;
        }

        public override string ToString()
        {
            return "sip:" + User + "@" + Host + (Port > 0 ? ":" + Port : "");
        }
    }

    public class SipDialogue
    {
        public string CallID = "";
        public long CSeq;
    }

    public class ReceivedPacketArgs
    {
        public string Packet;
        public EndPoint RemoteEndPoint;
    }

    /// <summary>One packet being written: start line, headers, body.</summary>
    public class SipPacketBuilder
    {
        public string StartLine;
        public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public string Body = "";

        public void AddHeader(string name, object value)
        {
            Headers.Add(new KeyValuePair<string, string>(name, Convert.ToString(value)));
        }

        public byte[] GetBytes()
        {
            byte[] body = Encoding.UTF8.GetBytes(Body ?? "");
            var sb = new StringBuilder();
            sb.Append(StartLine).Append("\r\n");
            foreach (var h in Headers) sb.Append(h.Key).Append(": ").Append(h.Value).Append("\r\n");
            sb.Append("Content-Length: ").Append(body.Length).Append("\r\n\r\n");
            byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
            byte[] all = new byte[head.Length + body.Length];
            Array.Copy(head, all, head.Length);
            Array.Copy(body, 0, all, head.Length, body.Length);
            return all;
        }
    }

    /// <summary>One received packet: a request (RequestType) or a response (ResponseCode).</summary>
    public class SipPacketParser
    {
        public bool IsRequest;
        public SipRequestTypes RequestType;
        public SipResponseCodes ResponseCode;
        public SipDialogue Dialogue = new SipDialogue();
        public SipUri From, To, Contact;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Body = "";

        public string Header(string name)
        {
            string v;
            return Headers.TryGetValue(name, out v) ? v : "";
        }

        internal static SipRequestTypes ParseMethod(string m)
        {
            return (SipRequestTypes)Enum.Parse(typeof(SipRequestTypes), "SIP_" + m.Trim().ToUpperInvariant());
        }

        internal static string MethodName(SipRequestTypes t)
        {
            switch (t)
            {
                case SipRequestTypes.SIP_SUBSCRIBE: return "SUBSCRIBE";
                case SipRequestTypes.SIP_MESSAGE: return "MESSAGE";
                case SipRequestTypes.SIP_NOTIFY: return "NOTIFY";
                default: return "INFO";
            }
        }

        public static SipPacketParser Parse(string head, string body)
        {
            var p = new SipPacketParser();
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] first = lines[0].Split(new[] { ' ' }, 3);
            if (first[0] == "SIP/2.0") p.ResponseCode = (SipResponseCodes)int.Parse(first[1]);
            else { p.IsRequest = true; p.RequestType = ParseMethod(first[0]); }
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0) p.Headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            p.Dialogue.CallID = p.Header("Call-ID");
            string[] cseq = p.Header("CSeq").Split(' ');
            long.TryParse(cseq[0], out p.Dialogue.CSeq);
            if (!p.IsRequest && cseq.Length > 1) p.RequestType = ParseMethod(cseq[1]);
            p.From = SipUri.Parse(p.Header("From"));
            p.To = SipUri.Parse(p.Header("To"));
            p.Contact = SipUri.Parse(p.Header("Contact"));
            p.Body = body;
            return p;
        }
    }

    /// <summary>The TCP connection one or more sessions talk over; a thread reads and hands packets on.</summary>
    internal class SipConnection
    {
        readonly TcpClient m_tcp;
        readonly Stream m_stream;
        readonly SIPCommander m_commander;
        readonly object m_writelock = new object();
        internal readonly EndPoint Remote;
        internal readonly SipUri Local;

        internal readonly bool IsClientSide;

        internal SipConnection(TcpClient tcp, SIPCommander commander, bool clientside = false)
        {
            IsClientSide = clientside;
            m_tcp = tcp;
            m_stream = tcp.GetStream();
            m_commander = commander;
            Remote = tcp.Client.RemoteEndPoint;
            var lep = (IPEndPoint)tcp.Client.LocalEndPoint;
            Local = new SipUri { Host = lep.Address.ToString(), Port = lep.Port };
            new Thread(ReadLoop) { IsBackground = true, Name = "sip-read" }.Start();
        }

        internal void Send(SipPacketBuilder spb)
        {
            byte[] b = spb.GetBytes();
            if (m_commander.LogPackets) Log.I("SIP >> {0}\r\n{1}", Remote, Encoding.UTF8.GetString(b));
            lock (m_writelock) m_stream.Write(b, 0, b.Length);
        }

        internal void Close()
        {
            try { m_tcp.Close(); } catch (Exception) { }
        }

        void ReadLoop()
        {
            try
            {
                var head = new MemoryStream();
                while (true)
                {
                    head.SetLength(0);
                    int matched = 0;
                    while (matched < 4)
                    {
                        int b = m_stream.ReadByte();
                        if (b < 0) return;
                        head.WriteByte((byte)b);
                        matched = (b == (matched % 2 == 0 ? '\r' : '\n')) ? matched + 1 : (b == '\r' ? 1 : 0);
                    }
                    string shead = Encoding.UTF8.GetString(head.ToArray(), 0, (int)head.Length - 4);
                    int len = 0;
                    foreach (string line in shead.Split(new[] { "\r\n" }, StringSplitOptions.None))
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) int.TryParse(line.Substring(15).Trim(), out len);
                    byte[] body = new byte[len];
                    for (int got = 0; got < len;)
                    {
                        int n = m_stream.Read(body, got, len - got);
                        if (n <= 0) return;
                        got += n;
                    }
                    string sbody = Encoding.UTF8.GetString(body);
                    if (m_commander.LogPackets) Log.I("SIP << {0}\r\n{1}\r\n\r\n{2}", Remote, shead, sbody);
                    try
                    {
                        m_commander.Dispatch(this, new ReceivedPacketArgs { Packet = shead + "\r\n\r\n" + sbody, RemoteEndPoint = Remote },
                                             SipPacketParser.Parse(shead, sbody));
                    }
                    catch (Exception ex)
                    {
                        Log.E("SIP dispatch {0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                Close();
                m_commander.ConnectionClosed(this);
            }
        }
    }

    /// <summary>Settings of a session as the client gave them.</summary>
    public class SessionConf
    {
        public string _user = "";
        public string _authorization = "";
        public int _expires;
    }

    /// <summary>
    /// One dialog with a peer. The server side creates one per SUBSCRIBE (new T()), the client side one per
    /// Connect. Derived classes override the On... hooks.
    /// </summary>
    public class SIPSession
    {
        public int MaxExpires = 600;
        protected Dictionary<string, long> mSeqTable;
        public SipDialogue Dialogue = new SipDialogue();
        public SessionConf Conf = new SessionConf();
        public string User = "";
        public string UserAgent = "";
        public string Event = "";
        public SessionState State { get; private set; }
        public SIPCommander SipCommander { get; internal set; }

        internal SipConnection Connection;
        internal bool IsClient;
        internal DateTime ExpiresAt = DateTime.MaxValue;
        internal DateTime Created = DateTime.Now;
        int m_cseq;

        public virtual void OnConstruct() { }
        public virtual void OnTerminate() { }
        public virtual bool OnAcceptEvent(SipUri senderuri, string sevent) { return true; }
        /// <summary>Called for every request; returning false drops it unanswered.</summary>
        public virtual bool OnReceivedRequest(ReceivedPacketArgs ipa, SipPacketParser spp) { return true; }
        public virtual void OnStateChanged(SessionState oldstate, SessionState newstate) { }
        public virtual bool OnServerAuthenticating(string sauthorizationstring) { return true; }
        /// <summary>Returning true sends 200 OK for the request; false leaves the answer to the session.</summary>
        public virtual bool OnReceivedSerializableObject(SipPacketParser spp, object obj) { return true; }
        public virtual bool OnReceivedResponse(SipRequestTypes srt, int seqence, SipResponseCodes respcode) { return true; }

        internal void SetState(SessionState st)
        {
            SessionState old = State;
            if (old == st) return;
            State = st;
            OnStateChanged(old, st);
        }

        SipPacketBuilder NewRequest(SipRequestTypes type, out int seq)
        {
            seq = Interlocked.Increment(ref m_cseq);
            var spb = new SipPacketBuilder();
            spb.StartLine = SipPacketParser.MethodName(type) + " sip:" + (IsClient ? "server" : User) + "@127.0.0.1 SIP/2.0";
            spb.AddHeader("Call-ID", Dialogue.CallID);
            spb.AddHeader("CSeq", seq + " " + SipPacketParser.MethodName(type));
            spb.AddHeader("From", IsClient ? Conf._user : "server");
            spb.AddHeader("To", IsClient ? "server" : User);
            spb.AddHeader("Contact", Connection.Local.ToString());
            return spb;
        }

        /// <summary>Sends obj in a request of that type; returns its sequence number (the CSeq of the answer).</summary>
        public int SendSerializableObject(SipRequestTypes type, object obj)
        {
            int seq;
            SipPacketBuilder spb = NewRequest(type, out seq);
            spb.AddHeader("Content-Type", "application/x-tcx-object");
            spb.Body = TCXSerializer.Serialize(obj);
            Connection.Send(spb);
            return seq;
        }

        /// <summary>A response to the request spp with the given code.</summary>
        public SipPacketBuilder CreateResponse(SipPacketParser spp, SipResponseCodes code)
        {
            var spb = new SipPacketBuilder();
            spb.StartLine = "SIP/2.0 " + (int)code + " " + code.ToString().Substring(code.ToString().IndexOf('_') + 1).Replace('_', ' ');
            spb.AddHeader("Call-ID", spp.Dialogue.CallID);
            spb.AddHeader("CSeq", spp.Dialogue.CSeq + " " + SipPacketParser.MethodName(spp.RequestType));
            spb.AddHeader("From", spp.Header("From"));
            spb.AddHeader("To", spp.Header("To"));
            return spb;
        }

        /// <summary>Sends a packet to the contact; here every contact is reached over this session's connection.</summary>
        public void SendPacket(SipUri contact, SipPacketBuilder spb)
        {
            Connection.Send(spb);
        }

        /// <summary>Client side: asks the server to end the session and closes the connection.</summary>
        public void Disconnect()
        {
            try
            {
                int seq;
                SipPacketBuilder spb = NewRequest(SipRequestTypes.SIP_SUBSCRIBE, out seq);
                spb.AddHeader("Event", Event);
                spb.AddHeader("Expires", 0);
                Connection.Send(spb);
            }
            catch (Exception) { }
            SipCommander.Terminate(this);
            Connection.Close();
        }
    }

    /// <summary>A snapshot-enumerated set of sessions.</summary>
    public class SIPSessionCollection<T> : IEnumerable<T> where T : SIPSession
    {
        readonly List<T> m_list = new List<T>();

        internal void Add(T s) { lock (m_list) m_list.Add(s); }
        internal void Remove(T s) { lock (m_list) m_list.Remove(s); }
        internal T Find(Predicate<T> p) { lock (m_list) return m_list.Find(p); }

        public int Count { get { lock (m_list) return m_list.Count; } }

        public IEnumerator<T> GetEnumerator()
        {
            T[] copy;
            lock (m_list) copy = m_list.ToArray();
            return ((IEnumerable<T>)copy).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The stack: listens (Start) or connects (Connect), keeps the sessions and runs OnIteration in a loop.</summary>
    public abstract class SIPCommander
    {
        public int ListenerPort = 5486;
        public bool EnableCompression;
        /// <summary>Seconds a session may stay unauthenticated.</summary>
        public int SessionTimeout = 31;
        public bool LogPackets;

        public IEnumerable<SIPSession> Sessions { get { return AllSessions(); } }

        internal abstract IEnumerable<SIPSession> AllSessions();
        internal abstract SIPSession FindSession(string callid);
        internal abstract SIPSession NewServerSession(SipConnection conn, string callid);
        internal abstract void Terminate(SIPSession s);

        public virtual void OnIteration() { }

        TcpListener m_listener;
        volatile bool m_running;
        readonly List<SipConnection> m_connections = new List<SipConnection>();

        public void Start()
        {
            m_listener = new TcpListener(IPAddress.Loopback, ListenerPort);
            m_listener.Start();
            m_running = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = "sip-accept" }.Start();
            new Thread(IterationLoop) { IsBackground = true, Name = "sip-loop" }.Start();
        }

        public void Stop()
        {
            m_running = false;
            if (m_listener != null) m_listener.Stop();
            foreach (SIPSession s in AllSessions()) Terminate(s);
            lock (m_connections) { foreach (SipConnection c in m_connections) c.Close(); m_connections.Clear(); }
        }

        void AcceptLoop()
        {
            while (m_running)
            {
                try
                {
                    TcpClient tcp = m_listener.AcceptTcpClient();
                    lock (m_connections) m_connections.Add(new SipConnection(tcp, this));
                }
                catch (Exception) { }
            }
        }

        void IterationLoop()
        {
            while (m_running)
            {
                try { OnIteration(); }
                catch (Exception ex) { Log.E("OnIteration {0}: {1} - {2}", ex.GetType().Name, ex.Message, ex.StackTrace); }
                Thread.Sleep(100);
            }
        }

        /// <summary>Ends sessions whose subscription ran out, and sessions still unauthenticated after SessionTimeout.</summary>
        public void KillOrRenewExpiredSessions()
        {
            DateTime now = DateTime.Now;
            foreach (SIPSession s in AllSessions())
            {
                if (s.ExpiresAt < now || (s.State == SessionState.Idle && (now - s.Created).TotalSeconds > SessionTimeout))
                    Terminate(s);
            }
        }

        internal void ConnectionClosed(SipConnection conn)
        {
            lock (m_connections) m_connections.Remove(conn);
            foreach (SIPSession s in AllSessions())
                if (s.Connection == conn) Terminate(s);
        }

        internal void Dispatch(SipConnection conn, ReceivedPacketArgs ipa, SipPacketParser spp)
        {
            SIPSession s = FindSession(spp.Dialogue.CallID);
            if (!spp.IsRequest)
            {
                if (s == null) return;
                if (spp.RequestType == SipRequestTypes.SIP_SUBSCRIBE && s.IsClient)
                {
                    s.SetState(spp.ResponseCode == SipResponseCodes.x200_OK ? SessionState.Connected : SessionState.Terminated);
                    if (s.State == SessionState.Terminated) Terminate(s);
                    return;
                }
                s.OnReceivedResponse(spp.RequestType, (int)spp.Dialogue.CSeq, spp.ResponseCode);
                return;
            }
            if (s == null && spp.RequestType == SipRequestTypes.SIP_SUBSCRIBE && !conn.IsClientSide)
                s = NewServerSession(conn, spp.Dialogue.CallID);
            if (s == null)
            {
                var tmp = new SIPSession { Connection = conn };
                conn.Send(tmp.CreateResponse(spp, SipResponseCodes.x481_Call_Transaction_Does_Not_Exist));
                return;
            }
            s.Dialogue.CSeq = spp.Dialogue.CSeq;
            if (!s.OnReceivedRequest(ipa, spp)) return;

            if (spp.RequestType == SipRequestTypes.SIP_SUBSCRIBE)
            {
                s.User = spp.From.User;
                s.Conf._user = s.User;
                s.UserAgent = spp.Header("User-Agent");
                s.Event = spp.Header("Event");
                int expires;
                if (!int.TryParse(spp.Header("Expires"), out expires)) expires = s.MaxExpires;
                if (!s.OnAcceptEvent(spp.From, s.Event))
                {
                    conn.Send(s.CreateResponse(spp, SipResponseCodes.x489_Bad_Event));
                    Terminate(s);
                    return;
                }
                if (s.State != SessionState.Connected && !s.OnServerAuthenticating(spp.Header("Authorization")))
                {
                    conn.Send(s.CreateResponse(spp, SipResponseCodes.x403_Forbidden));
                    Terminate(s);
                    return;
                }
                SipPacketBuilder ok = s.CreateResponse(spp, SipResponseCodes.x200_OK);
                if (expires <= 0)
                {
                    conn.Send(ok);
                    Terminate(s);
                    return;
                }
                expires = Math.Min(expires, s.MaxExpires);
                ok.AddHeader("Expires", expires);
                s.ExpiresAt = DateTime.Now.AddSeconds(expires);
                conn.Send(ok);
                s.SetState(SessionState.Connected);
                return;
            }
            if (s.State != SessionState.Connected)
            {
                conn.Send(s.CreateResponse(spp, SipResponseCodes.x481_Call_Transaction_Does_Not_Exist));
                return;
            }
            object obj = spp.Body.Length > 0 ? TCXSerializer.Deserialize(spp.Body) : null;
            if (s.OnReceivedSerializableObject(spp, obj))
                conn.Send(s.CreateResponse(spp, SipResponseCodes.x200_OK));
        }
    }

    public class SIPCommander<T> : SIPCommander where T : SIPSession, new()
    {
        readonly SIPSessionCollection<T> m_sessions = new SIPSessionCollection<T>();

        public new SIPSessionCollection<T> Sessions { get { return m_sessions; } }

        internal override IEnumerable<SIPSession> AllSessions() { foreach (T s in m_sessions) yield return s; }

        internal override SIPSession FindSession(string callid) { return m_sessions.Find(s => s.Dialogue.CallID == callid); }

        internal override SIPSession NewServerSession(SipConnection conn, string callid)
        {
            T s = new T();
            s.SipCommander = this;
            s.Connection = conn;
            s.Dialogue.CallID = callid;
            s.OnConstruct();
            m_sessions.Add(s);
            return s;
        }

        internal override void Terminate(SIPSession s)
        {
            m_sessions.Remove((T)s);
            if (s.State != SessionState.Terminated)
            {
                s.SetState(SessionState.Terminated);
                s.OnTerminate();
            }
        }

        /// <summary>
        /// Client side: opens a session to a server at host:port for the event, as user with the authorization
        /// string. The session turns Connected (OnStateChanged) when the server accepts, Terminated when it refuses.
        /// </summary>
        public T Connect(string host, int port, string user, string authorization, string sevent, string useragent, int expires)
        {
            TcpClient tcp = new TcpClient(host, port);
            var conn = new SipConnection(tcp, this, true);
            T s = new T();
            s.SipCommander = this;
            s.Connection = conn;
            s.IsClient = true;
            s.Dialogue.CallID = Guid.NewGuid().ToString("N");
            s.User = user;
            s.Conf._user = user;
            s.Conf._authorization = authorization;
            s.Conf._expires = expires;
            s.Event = sevent;
            s.UserAgent = useragent;
            s.OnConstruct();
            m_sessions.Add(s);
            var spb = new SipPacketBuilder();
            spb.StartLine = "SUBSCRIBE sip:server@" + host + " SIP/2.0";
            spb.AddHeader("Call-ID", s.Dialogue.CallID);
            spb.AddHeader("CSeq", "0 SUBSCRIBE");
            spb.AddHeader("From", "sip:" + user + "@" + conn.Local.Host);
            spb.AddHeader("To", "sip:server@" + host);
            spb.AddHeader("Contact", conn.Local.ToString());
            spb.AddHeader("Event", sevent);
            spb.AddHeader("User-Agent", useragent);
            spb.AddHeader("Authorization", authorization);
            spb.AddHeader("Expires", expires);
            conn.Send(spb);
            return s;
        }
    }
}
