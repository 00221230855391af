/*
 * Exercises the operator-panel server end to end through OPClient sessions logged in as
 * extensions. Each test logs in, sends commands as SIP INFO or MESSAGE requests, and then either
 * waits for pushed messages with WaitFor or reads the extension state back through
 * PhoneSystem.Root, disconnecting at the end. xUnit gives every test in the class the same
 * ServerFixture instance, so state one test leaves behind, such as the changed PARK parameter, is
 * visible to the tests that run after it. The assertions expect extensions 100 and 101, queue 800
 * and conference extension 700.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using SOLLAVEX.Configuration;
using sollavex.sip;
using Xunit;

namespace sollavex.assistant.Tests
{
    public class OPServerTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// The hard cast fails the test if the DN found for the number is not an Extension.
        /// </summary>
        static Extension Ext(string number) { return (Extension)PhoneSystem.Root.GetDNByNumber(number); }

        static OPPBXCommand Cmd(OPPBXCommands c, string src, string number = null, int callid = 0)
        {
            // DNDestination is always set to an empty string; Number and CallID stay null and 0
            // for commands that do not need them.
            return new OPPBXCommand { Command = c, DNSource = src, Number = number, CallID = callid, DNDestination = "" };
        }

        [Fact]
        public void Login_RightPinGetsInitialState_WrongPinIsRefused()
        {
            // A wrong PIN does not throw; the returned client simply ends in the Terminated state.
            OPClient bad = OPClient.Login("100", "9999");
            Assert.Equal(SessionState.Terminated, bad.State);

            OPClient c = OPClient.Login("100", "1234");
            Assert.Equal(SessionState.Connected, c.State);
            // A later assertion expects the time sync to be the last object received, so waiting
            // for it here means the initial state has fully arrived before the other WaitFor
            // calls.
            c.WaitFor<OPTimeSync>();
            Assert.NotNull(c.WaitFor<OPUpdatesURL>());
            Assert.Equal("free", c.WaitFor<OPCustomOperation>(o => o.OperationID == 1).GetDataParameter("m"));
            OPGlobalParameters g = c.WaitFor<OPGlobalParameters>();
            Assert.Equal("700", g.NamedParameters["GATEWAY_CONFERENCE_EXT"]);
            Assert.Equal("800", g.NamedParameters["QUEUES"]);
            // Every phone system event received at login is expected to wrap an
            // OPActiveConnection; the cast throws if one carries another kind of object.
            var dns = c.All<OPPhoneSystemEvent>().Select(e => ((OPActiveConnection)e.ConfObject).SourceDN).ToList();
            Assert.Contains(dns, d => d is OPExtension && d.Number == "101" && ((OPExtension)d).Name == "Bob");
            OPQueue q = (OPQueue)dns.First(d => d.Number == "800");
            // Members must come back in this exact order, not just as a set.
            Assert.Equal(new[] { "100", "101" }, q.Members.Select(m => m.Number));
            Assert.IsType<OPTimeSync>(c.All<object>().Last());
            c.Disconnect();
        }

        [Fact]
        public void GroupRights_FromGroupProperties_AdministratorsGetAdminRights()
        {
            OPClient c100 = OPClient.Login("100", "1234");
            OPClient c101 = OPClient.Login("101", "5678");
            OPGroupRights r100 = c100.WaitFor<OPUserGroupRights>().GetGroupByName("Sales");
            OPGroupRights r101 = c101.WaitFor<OPUserGroupRights>().GetGroupByName("Sales");
            // Both users are in the same group but get different rights; 100's rights combine two
            // flags with a bitwise OR.
            Assert.Equal(OPRights.eExtensionDispositions | OPRights.eRecording, r100.Rights);
            Assert.Equal(OPRights.eAllQueues, r101.Rights);
            Assert.Equal(new[] { "100", "101" }, r100.Members);
            c100.Disconnect();
            c101.Disconnect();
        }

        [Fact]
        public void ParameterChangeInStore_IsPushedToClients()
        {
            OPClient c = OPClient.Login("100", "1234");
            c.WaitFor<OPTimeSync>();
            Parameter p = PhoneSystem.Root.GetParameterByName("PARK");
            // The saved value stays in the store after this test, and only a push whose PARK
            // equals the new value ends the wait below.
            p.Value = "*77";
            p.Save();
            c.WaitFor<OPGlobalParameters>(g => g.NamedParameters["PARK"] == "*77");
            c.Disconnect();
        }

        [Fact]
        public void CallControl_MakeTransferDrop_ReachTheCallManager()
        {
            OPClient c = OPClient.Login("100", "1234");
            // Make returns 200 OK, and afterwards 100 has exactly one active connection whose
            // internal party is 101.
            Assert.Equal(SipResponseCodes.x200_OK, c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Make, "100", "101")));
            ActiveConnection ac = Ext("100").GetActiveConnections().Single();
            Assert.Equal("101", ac.InternalParty.Number);

            // Transfer reuses the call id from the make; the same single connection then reaches
            // 102.
            c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Transfer, "100", "102", ac.CallID));
            Assert.Equal("102", Ext("100").GetActiveConnections().Single().InternalParty.Number);

            c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Drop, "100", null, ac.CallID));
            Assert.Empty(Ext("100").GetActiveConnections());
            c.Disconnect();
        }

        [Fact]
        public void CallControl_OtherExtensionOnlyWithTheGroupRight()
        {
            OPClient c100 = OPClient.Login("100", "1234");
            OPClient c101 = OPClient.Login("101", "5678");
            // 100 has no right over 102, so the command is ignored and the status stays NotSet.
            c100.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.SetOffline, "102"));
            Assert.Equal(UserStatusType.NotSet, Ext("102").UserStatus);

            c101.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Make, "101", "0301"));
            ActiveConnection ac = Ext("101").GetActiveConnections().Single();
            // Recording someone else's call succeeds, and the connection then carries recording =
            // "1" in its attached data.
            c100.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.RecordCall, "101", null, ac.CallID));
            Assert.Equal("1", Ext("101").GetActiveConnections().Single().AttachedData["recording"]);
            // Dropping someone else's call is refused: the connection is still there until its
            // owner, 101, drops it.
            c100.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Drop, "101", null, ac.CallID));
            Assert.Single(Ext("101").GetActiveConnections());
            c101.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.Drop, "101", null, ac.CallID));
            Assert.Empty(Ext("101").GetActiveConnections());
            c100.Disconnect();
            c101.Disconnect();
        }

        [Fact]
        public void StatusCommands_SetQueueAndUserStatus_FreeLicenceRefusesProfile()
        {
            OPClient c = OPClient.Login("101", "5678");
            c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.LoginQueues, "101"));
            Assert.Equal(QueueStatusType.QueueLoggedIn, Ext("101").QueueStatus);
            // SetOffline on the caller's own extension takes effect, unlike the refused request
            // for another extension.
            c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.SetOffline, "101"));
            Assert.Equal(UserStatusType.Unavailable, Ext("101").UserStatus);

            // The profile request leaves the profile at "Available", yet a Changed notification is
            // still pushed.
            c.Send(SipRequestTypes.SIP_INFO, Cmd(OPPBXCommands.SetCurrentProfile, "101", "Custom 1"));
            Assert.Equal("Available", Ext("101").CurrentProfile.Name);
            c.WaitFor<OPPhoneSystemEvent>(e => e.NotifyType == OPNotificationType.OPNTChanged);
            c.Disconnect();
        }

        [Fact]
        public void Chat_RelayedAndLogged_OfflineTargetIsBusy()
        {
            OPClient a = OPClient.Login("100", "1234");
            OPClient b = OPClient.Login("101", "5678");
            // The Guid makes the text unique, so the log assertions can only match the line
            // written by this run.
            string text = "hi, " + Guid.NewGuid().ToString("N");
            var chat = new OPCustomOperation((byte)OPCustomOperations.Chat);
            chat.SetDataParameter("s", "100");
            chat.SetDataParameter("e", "101");
            chat.SetDataParameter("m", text);

            Assert.Equal(SipResponseCodes.x200_OK, a.Send(SipRequestTypes.SIP_MESSAGE, chat));
            b.WaitFor<OPCustomOperation>(o => (string)o.GetDataParameter("m") == text);
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                      "BRIVOLIA", "Data", "Logs", "ChatHistory");
            // The shared log holds records of the form ,source,destination,"text"; the recipient
            // also gets its own file, chathistory_101.csv.
            Assert.Contains(",100,101,\"" + text + "\"", File.ReadAllText(Path.Combine(log, "chathistory.csv")));
            Assert.Contains(text, File.ReadAllText(Path.Combine(log, "chathistory_101.csv")));
            string quoted = "hi John \"two\" " + Guid.NewGuid().ToString("N");
            chat.SetDataParameter("m", quoted);
            Assert.Equal(SipResponseCodes.x200_OK, a.Send(SipRequestTypes.SIP_MESSAGE, chat));
            b.WaitFor<OPCustomOperation>(o => (string)o.GetDataParameter("m") == quoted);
            // Embedded quotes are doubled inside the CSV field, so "two" is logged as ""two"", and
            // the record ends with a newline.
            Assert.Contains(",100,101,\"" + quoted.Replace("\"", "\"\"") + "\"" + Environment.NewLine, File.ReadAllText(Path.Combine(log, "chathistory.csv")));

            chat.SetDataParameter("e", "109");
            // 109 has no logged-in client, so the message is answered 486 Busy Here instead of
            // being relayed.
            Assert.Equal(SipResponseCodes.x486_Busy_Here, a.Send(SipRequestTypes.SIP_MESSAGE, chat));
            a.Disconnect();
            b.Disconnect();
        }

        [Fact]
        public void FileStore_ListsAndSendsCompressedFile()
        {
            // The store name is unique per run, and the folder is deleted in the finally block
            // even when an assertion fails.
            string store = "t" + Guid.NewGuid().ToString("N");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                         "BRIVOLIA", "Data", "AssistantStore", store);
            Directory.CreateDirectory(folder);
            // 400 copies of a 20-character line give 8000 characters, which compress well and
            // still span several 100-byte blocks.
            string content = string.Concat(Enumerable.Repeat("operator panel line\n", 400));
            File.WriteAllText(Path.Combine(folder, "a.txt"), content);
            try
            {
                OPClient c = OPClient.Login("100", "1234");
                c.Send(SipRequestTypes.SIP_INFO, new OPFileRequestStoreInfo { StoreName = store });
                Assert.Equal(new[] { "a.txt" }, c.WaitFor<OPFileStoreInfo>().FileNames);

                c.Send(SipRequestTypes.SIP_INFO, new OPFileRequest
                {
                    StoreName = store, FileName = Encoding.UTF8.GetBytes("a.txt"), FileID = 7,
                    Options = OPFileOptions.Compress, FileBlockSize = 100,
                });
                OPFileBlock first = c.WaitFor<OPFileBlock>();
                // Each block carries the total block count, so the wait ends once as many blocks
                // as the first one announces have arrived.
                OPClient.Wait(() => c.All<OPFileBlock>().Count == first.Count);
                var gz = new MemoryStream();
                // Blocks are joined by their Block index rather than by arrival order, and the
                // result is decompressed as one gzip stream.
                foreach (OPFileBlock b in c.All<OPFileBlock>().OrderBy(b => b.Block)) gz.Write(b.Data, 0, b.Data.Length);
                Assert.Equal(OPFileOptions.Compress, first.Options);
                gz.Position = 0;
                Assert.Equal(content, new StreamReader(new GZipInputStream(gz)).ReadToEnd());
                c.Disconnect();
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PhoneBookSearch_OwnEntriesFirstThenTenants()
        {
            OPClient c = OPClient.Login("100", "1234");
            // StateID is echoed back in every entry; MaxResults 2 limits the answer to two
            // entries, in the fixed order checked below.
            c.Send(SipRequestTypes.SIP_INFO, new OPPhoneBookSearch { SearchTerm = "an", StateID = 42, MaxResults = 2 });
            OPClient.Wait(() => c.All<OPPhoneBookEntry>().Count == 2);
            var found = c.All<OPPhoneBookEntry>();
            Assert.Equal(new[] { "Anna", "Andy" }, found.Select(e => e.FirstName));
            Assert.All(found, e => Assert.Equal(42, e.StateID));
            c.Disconnect();
        }

        [Fact]
        public void Scheduler_OutsideOfficeHours_SwitchesToOutOfOffice()
        {
            // Nothing is triggered here: the test only reads the profiles the scheduler has
            // already set.
            Assert.Equal("Out of office", Ext("102").CurrentProfile.Name);
            Assert.Equal("Available", Ext("100").CurrentProfile.Name);
        }
    }
}
