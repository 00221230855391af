// Stand-in for the voice-engine host API (VCEHostNet): the call a plug-in runs on, the host's
// scheduler and its prompt player. The real host is a voice engine that can't be had here; this
// keeps only the members the queue-manager plug-in calls, doing their work in-process.
using System;
using System.Collections.Generic;
using System.Threading;

namespace VCEHostNet
{
    /// <summary>A call on the voice engine: the host raises OnDTMF for each key the caller presses.</summary>
    public class Call
    {
        public class Dtmf
        {
            public int code;
            public Dtmf(char digit) { code = digit; }
        }

        public class CallInfo
        {
            public string CallGUID = Guid.NewGuid().ToString();
        }

        public CallInfo Info = new CallInfo();

        /// <summary>Prompts played on this call, in order (what the caller heard).</summary>
        public readonly List<string> Played = new List<string>();

        public event Action<Call, object> OnDTMF;

        /// <summary>The host's part: a key pressed by the caller.</summary>
        public void PressKey(char digit)
        {
            Action<Call, object> h = OnDTMF;
            if (h != null) h(this, new Dtmf(digit));
        }
    }

    /// <summary>A scheduled item of the host's task manager.</summary>
    public class Agendum
    {
        private readonly Timer timer_;
        internal Agendum(Action action, uint ms)
        {
            timer_ = new Timer(_ => action(), null, ms, Timeout.Infinite);
        }
        public void Cancel()
        {
            timer_.Change(Timeout.Infinite, Timeout.Infinite);
            timer_.Dispose();
        }
    }

    public static class TaskMgr
    {
        /// <summary>Runs the action once after the given milliseconds unless cancelled.</summary>
        public static Agendum QueueAgendaItemAsync(Action action, uint ms)
        {
            return new Agendum(action, ms);
        }
    }

    public static class PromptBuilder
    {
        /// <summary>Plays the prompts on the call; here they are recorded on the call.</summary>
        public static void PlayForeground(Call call, bool interruptible, string[] prompts)
        {
            lock (call.Played) call.Played.AddRange(prompts);
        }
    }
}

namespace Logging
{
    public static class LogEntry
    {
        public enum Id { GotDTMF }
    }

    /// <summary>The host's log: one line per entry on the console.</summary>
    public static class Log
    {
        public static void Print(LogEntry.Id id, params object[] args)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + id + " " + string.Join(" ", args));
        }
    }
}
