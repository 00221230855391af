/*
 * Runs QueueStatProcessor.Root the way its hosts do. The static constructor loads the store, picks
 * the first queue that has an extension member and that queue's first extension, hooks the queue
 * and agent events into two string lists, then calls Initialize. Tests publish statistics through
 * Store.Publish, poll with WaitFor until an event line shows the figures arrived, then read
 * snapshots back from the processor. Two tests write callcent_queuestat rows and set
 * QCS_START_TIME to check which row becomes the reset baseline. FreshProcessor runs a second
 * processor in its own application domain so its settings are read again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GenericUtilsNet;
using Npgsql;
using QStatProcessor;
using SOLLAVEX.Configuration;
using Xunit;

namespace QStatProcessor.Tests
{
    /// <summary>
    /// Runs the processor as its hosts do (events hooked, then Initialize) against the phone-system
    /// stand-in, whose statistics updates feed it, and against the local PostgreSQL.
    /// </summary>
    public class QStatProcessorTests
    {
        class Logger : ILogger
        {
            /// <summary>
            /// Ordinary output is dropped, but exceptions are written to the console so they show
            /// in the test output.
            /// </summary>
            public void Print(string s, QStatLogLevel level) { }
            public void Exception(Exception ex) { Console.WriteLine(ex); }
        }

        static readonly List<string> QueueEvents = new List<string>();
        static readonly List<string> AgentEvents = new List<string>();
        /// <summary>
        /// Lines read "number in=X sc=Y", or "global" when the update has no queue. The delegate is
        /// kept in a field so a test can unhook and rehook the same handler.
        /// </summary>
        static readonly QueueStatProcessor.QueueStatEvHandler OnQueueStat = s => { lock (QueueEvents) QueueEvents.Add(s.Queue == null ? "global" : string.Format("{0} in={1} sc={2}", s.Queue.Number, s.TotalCallsIn, s.CallsServiced)); };
        static readonly Queue Q;
        static readonly Extension Agent;

        static QStatProcessorTests()
        {
            Store.Load();
            // Takes the first tenant's first queue with at least one extension member.
            Q = PhoneSystem.Root.GetTenants()[0].GetQueues().First(q => q.Members.OfType<Extension>().Any());
            Agent = Q.Members.OfType<Extension>().First();
            QueueStatProcessor p = QueueStatProcessor.Root;
            p.QueueStatUpdated += OnQueueStat;
            p.AgentSnapshotUpdated += s => { lock (AgentEvents) AgentEvents.Add(string.Format("{0} {1} {2}", s.AgentExt.Number, s.ServicedCalls, s.IsLoggedIn)); };
            // The events are hooked before Initialize, so updates raised during start-up are
            // recorded too.
            p.Initialize(new Logger(), false);
        }

        /// <summary>Publishes a statistic until the processor reports a line holding expected.</summary>
        static string WaitFor(List<string> events, string statName, Dictionary<string, string> content, string expected)
        {
            // Publishes again every 300 ms for up to 20 seconds, so one publish that produced no
            // event doesn't fail the test.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Store.Publish(statName, content);
                Thread.Sleep(300);
                // Locks the same list the handlers lock while adding.
                lock (events)
                {
                    string hit = events.FirstOrDefault(e => e.Contains(expected));
                    if (hit != null)
                        return hit;
                }
            }
            // The timeout message lists every event seen, for diagnosis.
            throw new TimeoutException("no event with " + expected + " in: " + string.Join(" | ", events));
        }

        static void Sql(string sql, params object[] args)
        {
            using (var conn = new NpgsqlConnection("Server=127.0.0.1;Port=5432;User Id=phonesystem;Password=phonesystem;Database=phonesystem"))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("p" + i, args[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void QueueStatisticsGiveSnapshotWithDerivedFigures()
        {
            var content = new Dictionary<string, string> {
                { "CurCallsWaiting", "2" }, { "CurCallsPolling", "1" }, { "CurCallsServicing", "3" }, { "TotalCallsIn", "40" },
                { "TotalCallsServiced", "30" }, { "TotalCallsDroppedInWait", "6" }, { "TotalNoAgentsEnded", "4" },
                { "TotalServicingTime", "900" }, { "TotalWaitingTime", "400" } };
            // The trailing space in "in=40 " keeps the match from hitting a line with in=400 or
            // more.
            WaitFor(QueueEvents, "T0.Q" + Q.Number, content, "in=40 ");
            QSnapshot s = QueueStatProcessor.Root.GetLastQueueSnapshot(Q.GetHashCode());
            // The figures agree with 2+1+3 = 6 callers, 40−30 = 10 unanswered, 10 of 40 = 25
            // abandoned, 900/30 = 30 talk and 400/40 = 10 wait.
            Assert.Equal(6, s.CallersInQueue);
            Assert.Equal(30, s.AnsweredCalls);
            Assert.Equal(10, s.UnAnsweredCalls);
            Assert.Equal(25, s.AbandonRate);
            Assert.Equal(30.0, s.AvTalkTime);
            Assert.Equal(10.0, s.AvWaitTime);
        }

        [Fact]
        public void SnapshotAskedWithNoSubscriberHasTheCurrentFigures()
        {
            Queue q = PhoneSystem.Root.GetTenants()[0].CreateQueue();
            q.Number = "801";
            q.Name = "Support";
            q.Save();
            // With the only queue handler unhooked, the snapshot is read directly, and the finally
            // block rehooks the handler for the other tests.
            QueueStatProcessor.Root.QueueStatUpdated -= OnQueueStat;
            try
            {
                Store.Publish("T0.Q801", new Dictionary<string, string> { { "TotalCallsIn", "17" } });
                // Polls up to 20 seconds until the new queue appears in QueueIDToQueue.
                for (DateTime end = DateTime.Now.AddSeconds(20); !QueueStatProcessor.Root.QueueIDToQueue.ContainsKey(q.GetHashCode()) && DateTime.Now < end; )
                    Thread.Sleep(200);
                Assert.Equal(17, QueueStatProcessor.Root.GetLastQueueSnapshot(q.GetHashCode()).TotalCallsIn);
            }
            finally
            {
                QueueStatProcessor.Root.QueueStatUpdated += OnQueueStat;
                q.Delete();
            }
        }

        [Fact]
        public void DatabaseSettingsThatCannotBeReadAreTheErrorLoggedForAQuery()
        {
            // Runs in a fresh domain, and the logged errors are expected to include an
            // ArgumentNullException.
            Assert.Contains("ArgumentNullException", FreshProcessor.Create().ErrorsWithoutInstall(Q.Number, Agent.Number));
        }

        [Fact]
        public void AgentStatisticsAndQueueLoginAreTracked()
        {
            // The agent statistic's name adds ".A" and the agent number to the queue's name.
            string name = string.Format("T0.Q{0}.A{1}", Q.Number, Agent.Number);
            // The third field of an agent line is IsLoggedIn, so "number 7 " with a trailing space
            // matches either login state.
            WaitFor(AgentEvents, name, new Dictionary<string, string> { { "TotalCallsServiced", "7" } }, Agent.Number + " 7 ");

            int qID = Q.GetHashCode(), agID = Agent.GetHashCode();
            // Logging out is checked three ways: in the snapshot, in the agent's comma-separated
            // LOGGED_IN_QUEUES property, and in a raised agent event.
            QueueStatProcessor.Root.SetQueueStatus(false, agID, qID, Agent.Number, Q.Number);
            Assert.False(QueueStatProcessor.Root.QIdToAgIDToAgSnapshot[qID][agID].IsLoggedIn);
            Assert.DoesNotContain(Q.Number, Agent.GetPropertyByName("LOGGED_IN_QUEUES").Value.Split(','));
            lock (AgentEvents) Assert.Contains(Agent.Number + " 7 False", AgentEvents);

            // Logging back in restores the agent's state for the other tests.
            QueueStatProcessor.Root.SetQueueStatus(true, agID, qID, Agent.Number, Q.Number);
            Assert.True(QueueStatProcessor.Root.QIdToAgIDToAgSnapshot[qID][agID].IsLoggedIn);
            Assert.Contains(Q.Number, Agent.GetPropertyByName("LOGGED_IN_QUEUES").Value.Split(','));
        }

        [Fact]
        public void ResetTimeTakesNearestDatabaseRowAsBaseline()
        {
            // Clears this queue's rows so only the rows inserted below can become the baseline.
            Sql("delete from callcent_queuestat where queueno = @p0", Q.Number);
            // Reset at 10:00; rows at 09:50 and 10:04: the nearer (10:04, 200 serviced) is the baseline.
            Sql("insert into callcent_queuestat (q_id, queueno, timeofupdate, serviced_calls) values ('', @p0, '2020-01-31 09:50:00', 100)", Q.Number);
            Sql("insert into callcent_queuestat (q_id, queueno, timeofupdate, serviced_calls) values ('', @p0, '2020-01-31 10:04:00', 200)", Q.Number);
            // The reset time is stored as the QCS_START_TIME parameter, and the finally block
            // deletes it along with the rows.
            Parameter prm = PhoneSystem.Root.CreateParameter();
            prm.Name = "QCS_START_TIME";
            prm.Value = "2020-01-31 10:00:00";
            prm.Save();
            try
            {
                // The 251 in TotalCallsIn is unique to this test, so the wait only matches an
                // event from this publish.
                WaitFor(QueueEvents, "T0.Q" + Q.Number, new Dictionary<string, string> { { "TotalCallsServiced", "250" }, { "TotalCallsIn", "251" } },
                        "in=251 ");
                Assert.Equal(50, QueueStatProcessor.Root.GetLastQueueSnapshot(Q.GetHashCode()).CallsServiced);
            }
            finally
            {
                prm.Delete();
                Sql("delete from callcent_queuestat where queueno = @p0", Q.Number);
            }
        }

        [Fact]
        public void ResetTimeAfterTheNewestRowTakesThatRowAsBaseline()
        {
            Sql("delete from callcent_queuestat where queueno = @p0", Q.Number);
            // Reset at 10:00; the only row is at 09:50 (100 serviced), none after it: that row is the baseline.
            Sql("insert into callcent_queuestat (q_id, queueno, timeofupdate, serviced_calls) values ('', @p0, '2020-02-28 09:50:00', 100)", Q.Number);
            Parameter prm = PhoneSystem.Root.CreateParameter();
            prm.Name = "QCS_START_TIME";
            prm.Value = "2020-02-28 10:00:00";
            prm.Save();
            try
            {
                WaitFor(QueueEvents, "T0.Q" + Q.Number, new Dictionary<string, string> { { "TotalCallsServiced", "250" }, { "TotalCallsIn", "252" } },
                        "in=252 ");
                // 250 serviced minus the baseline row's 100 gives 150.
                Assert.Equal(150, QueueStatProcessor.Root.GetLastQueueSnapshot(Q.GetHashCode()).CallsServiced);
            }
            finally
            {
                prm.Delete();
                Sql("delete from callcent_queuestat where queueno = @p0", Q.Number);
            }
        }
    }

    /// <summary>A processor of its own, in a new application domain (its settings are read once per domain).</summary>
    public class FreshProcessor : MarshalByRefObject
    {
        /// <summary>
        /// Static fields exist once per application domain, so this list lives in the fresh domain
        /// and comes back as one joined string.
        /// </summary>
        static readonly List<string> Errors = new List<string>();

        class ErrorLog : ILogger
        {
            public void Print(string s, QStatLogLevel level) { }
            public void Exception(Exception ex) { Errors.Add(ex.ToString()); }
        }

        public static FreshProcessor Create()
        {
            // ApplicationBase is the test assembly's folder, so the new domain can load this
            // assembly.
            AppDomain domain = AppDomain.CreateDomain("fresh" + Guid.NewGuid().ToString("N"), null,
                new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(FreshProcessor).Assembly.Location) });
            // Because the class derives from MarshalByRefObject, the caller gets a proxy and its
            // calls run inside the new domain.
            return (FreshProcessor)domain.CreateInstanceAndUnwrap(typeof(FreshProcessor).Assembly.FullName, typeof(FreshProcessor).FullName);
        }

        /// <summary>With the settings of a tenant that is not installed, asks for an agent's figures (read from the database).</summary>
        public string ErrorsWithoutInstall(string queueNo, string agentNo)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A settings file naming a tenant that isn't installed, placed in a new temporary
            // programs path.
            File.WriteAllText(Path.Combine(dir, "BRIVOLIAPhoneSystem.ini"), "[General]\r\nTenant=NotInstalled\r\n");
            // The path is set before Initialize, because the settings are read once per domain.
            GlobalProperties.SetProgramsPath(dir, true);
            QueueStatProcessor.Root.Initialize(new ErrorLog(), false);
            Queue q = PhoneSystem.Root.GetTenants()[0].GetQueues().First(x => x.Number == queueNo);
            // Asking for an agent snapshot reads from the database, and the exception it logs is
            // what ErrorsWithoutInstall returns.
            QueueStatProcessor.Root.GetLastAgSnapshot(q.Members.OfType<Extension>().First(e => e.Number == agentNo), q);
            Directory.Delete(dir, true);
            return string.Join("\n", Errors);
        }
    }
}
