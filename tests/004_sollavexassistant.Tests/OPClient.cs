/*
 * Connects a test client to the server on the loopback address and records every object and
 * response code the session reports, so tests can block until one shows up. Login connects through
 * one shared commander and waits until the session leaves Idle. The two receive overrides fill a
 * list and a map keyed by sequence number, both guarded by the list's lock. WaitFor and Send poll
 * those stores through Wait, which checks every 20 ms and throws TimeoutException after about 10
 * s.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using sollavex.sip;

namespace sollavex.assistant.Tests
{
    /// <summary>An operator-panel client on the SIP stand-in: keeps what the server sends and the answers it gets.</summary>
    public class OPClient : SIPSession
    {
        static readonly SIPCommander<OPClient> s_commander = new SIPCommander<OPClient>();

        readonly List<object> m_received = new List<object>();
        readonly Dictionary<int, SipResponseCodes> m_responses = new Dictionary<int, SipResponseCodes>();

        public static OPClient Login(string user, string pin, string sevent = "3CXOP")
        {
            OPClient c = s_commander.Connect("127.0.0.1", ServerFixture.Port, user, pin, sevent, "OPClient_9_0_0_0", 600);
            // Any state other than Idle ends the wait, so the caller reads the outcome from State.
            Wait(() => c.State != SessionState.Idle);
            return c;
        }

        public override bool OnReceivedSerializableObject(SipPacketParser spp, object obj)
        {
            lock (m_received) m_received.Add(obj);
            return true;
        }

        public override bool OnReceivedResponse(SipRequestTypes srt, int seqence, SipResponseCodes respcode)
        {
            // Uses the same lock as the list, so Send's poll reads a consistent map; a repeated
            // sequence number overwrites the earlier code.
            lock (m_received) m_responses[seqence] = respcode;
            return true;
        }

        public List<T> All<T>() { lock (m_received) return m_received.OfType<T>().ToList(); }

        /// <summary>The first received T that matches, waiting up to 10 s.</summary>
        public T WaitFor<T>(Func<T, bool> match = null)
        {
            T found = default(T);
            // The assignment inside the condition keeps the match for the return; a null match
            // takes the first T received.
            Wait(() => (found = All<T>().FirstOrDefault(o => match == null || match(o))) != null);
            return found;
        }

        public SipResponseCodes Send(SipRequestTypes type, object obj)
        {
            int seq = SendSerializableObject(type, obj);
            SipResponseCodes code = 0;
            // Polls for the sequence number SendSerializableObject returned; the out parameter
            // fills code on the poll that finds it.
            Wait(() => { lock (m_received) return m_responses.TryGetValue(seq, out code); });
            return code;
        }

        public static void Wait(Func<bool> cond)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > 10000) throw new TimeoutException();
                Thread.Sleep(20);
            }
        }
    }
}
