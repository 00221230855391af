// Stand-in for the phone system's call-control API (SOLLAVEX.PBXAPI). There is no switch here: calls are the active
// connections of the configuration store (SOLLAVEX.Configuration), made, changed and dropped through this class, and
// each change is raised to the store's listeners (entity CONNECTION, registrations as REGISTRATION).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SOLLAVEX.Configuration;

namespace SOLLAVEX.PBXAPI
{
    /// <summary>The call-control server cannot be reached (or the connection was closed).</summary>
    public partial class PBXIsNotConnected : Exception
    {
        public PBXIsNotConnected(string message) : base(message) { }
    }

    public partial class PBXConnection : IDisposable
    {
        readonly string _host;
        bool _closed;

        /// <summary>Connects to the call-control server on this machine.</summary>
        public PBXConnection() : this("127.0.0.1", 5482, null, null) { }

        public PBXConnection(string host, int port, string user, string password)
        {
            _host = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
        }

        /// <summary>The stand-in server runs only on this machine.</summary>
        void Check()
        {
            if (_closed) throw new PBXIsNotConnected("The connection to the PBX is closed.");
            bool local = _host == "localhost" || string.Equals(_host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase);
            IPAddress ip;
            if (!local && IPAddress.TryParse(_host, out ip)) local = IPAddress.IsLoopback(ip);
            if (!local) throw new PBXIsNotConnected("No PBX answers at " + _host + ".");
        }

        static PhoneSystem Ps { get { return PhoneSystem.Root; } }

        static ActiveConnection Find(int callId)
        {
            ActiveConnection c = Ps.All<ActiveConnection>().FirstOrDefault(a => a.CallID == callId);
            if (c == null) throw new ArgumentException("No active call " + callId + ".");
            return c;
        }

        ActiveConnection NewCall(string from, string to, Dictionary<string, string> data)
        {
            Check();
            DN src = Ps.GetDNByNumber(from);
            DN dst = Ps.GetDNByNumber(to);
            var c = new ActiveConnection
            {
                CallID = Ps.All<ActiveConnection>().Select(a => a.CallID).DefaultIfEmpty(0).Max() + 1,
                DN = src,
                InternalParty = dst,
                ExternalParty = dst == null ? to : "",
                IsOutbound = true,
                Status = ConnectionStatus.Connected,
                LastChangeStatus = DateTime.Now,
            };
            if (data != null) c.AttachedData = new Dictionary<string, string>(data);
            c.Save();
            return c;
        }

        /// <summary>Calls 'to' from the DN 'from': a new active connection between the two.</summary>
        public void MakeCall(string from, string to) { NewCall(from, to, null); }

        /// <summary>A call of the DN (or service) 'from' with parameters, e.g. "RecordFile"/"PlayFile" with
        /// extension and filename, or an instant conference with tojoin/PIN: the call joins the named extension.</summary>
        public void MakeCall(string from, Dictionary<string, string> parameters)
        {
            string ext;
            if (parameters != null && parameters.TryGetValue("extension", out ext)) NewCall(ext, from, parameters);
            else if (parameters != null && parameters.TryGetValue("tojoin", out ext)) NewCall(from, ext, parameters);
            else NewCall(from, "", parameters);
        }

        public void DropCall(int callId, string number)
        {
            Check();
            Find(callId).Delete();
        }

        /// <summary>Moves the call away from 'from' to 'to' (or to the voicemail of 'to').</summary>
        public void DivertCall(int callId, string from, string to, bool toVoiceMail)
        {
            Check();
            Redirect(Find(callId), to, toVoiceMail);
        }

        public void TransferCall(int callId, string from, string to)
        {
            Check();
            Redirect(Find(callId), to, false);
        }

        /// <summary>'by' answers the call ringing at 'ringing'.</summary>
        public void PickupCall(string ringing, string by)
        {
            Check();
            DN r = Ps.GetDNByNumber(ringing);
            ActiveConnection c = Ps.All<ActiveConnection>().FirstOrDefault(a => a.InternalParty == r && r != null);
            if (c == null) throw new ArgumentException("No call rings at " + ringing + ".");
            Redirect(c, by, false);
        }

        static void Redirect(ActiveConnection c, string to, bool toVoiceMail)
        {
            DN dst = Ps.GetDNByNumber(to);
            c.InternalParty = dst;
            c.ExternalParty = dst == null ? to : "";
            if (toVoiceMail) c.Mark("voicemail", "1");
            c.LastChangeStatus = DateTime.Now;
            c.Save();
        }

        public void RecordCall(int callId, string number, bool start)
        {
            Check();
            ActiveConnection c = Find(callId);
            c.Mark("recording", start ? "1" : "0");
            c.Save();
        }

        public void BargeinCall(int callId, string number, bool start)
        {
            Check();
            ActiveConnection c = Find(callId);
            c.Mark("bargein", start ? number : "");
            c.Save();
        }

        /// <summary>Asks the phones of a DN to register again: raised as REGISTRATION for that DN.</summary>
        public void RefreshRegistration(string number)
        {
            Check();
            DN dn = Ps.GetDNByNumber(number);
            if (dn == null) throw new ArgumentException("No DN " + number + ".");
            Ps.Raise(Ps.UpdatedHandler, dn, "REGISTRATION");
        }

        /// <summary>Sends a command (e.g. a SIP NOTIFY to a phone) through the PBX; the stand-in has no phones,
        /// the command is accepted once the connection is up.</summary>
        public void InvokeCommand(string command, Dictionary<string, string> parameters)
        {
            Check();
        }

        public void Dispose() { _closed = true; }
    }
}

namespace SOLLAVEX.Configuration
{
    public partial class ActiveConnection
    {
        internal void Mark(string key, string value)
        {
            Dictionary<string, string> d = AttachedData ?? new Dictionary<string, string>();
            d[key] = value;
            AttachedData = d;
        }
    }

    public partial class PhoneSystem
    {
        internal NotificationEventHandler UpdatedHandler { get { return Updated; } }
    }
}
