/*
 * Drives the assistant web service through a test host against the phone-system store and the
 * database. The features covered are call-history paging, voicemail listing, file serving and flag
 * changes, missed chat, chat clearing, phone-book changes and PBX call commands. Each test creates
 * or logs in its own extension under its own session name and clears its own database rows first,
 * so tests don't see each other's data. Operations are called by name through
 * Host.Service(number).Execute. Changes go through Submit, in ChangeSet entries built from
 * Wire.Copy copies. Requests made through the service for extension 100 that ask for another
 * user's data are expected to throw DomainException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using AssistantClient.Web.Models.MyPhone.ChatHistory;
using AssistantClient.Web.Models.MyPhone.DataHolders;
using MyPhoneSrv.Enums;
using Npgsql;
using SOLLAVEX.Configuration;
using Xunit;

namespace AssistantClient.Tests
{
    public class AssistantDataTests
    {
        static void Sql(string sql, params object[] args)
        {
            using (var conn = new NpgsqlConnection(Sollavex.Assistant.Utilities.Utils.SingletonInstance.GetConnStr()))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void CallHistoryIsPagedFromTheDatabase()
        {
            Web.User user = Store.NewExtension("2602", "s-hist");
            // Clears earlier calls for this extension so the total checked below is exactly the
            // three inserted here.
            Sql("DELETE FROM callhistory3 WHERE to_no = '2602' OR from_no = '2602'");
            // Inserts three answered calls from 0301 to 2602, with ids 260200 to 260202, each one
            // minute older than the one before, all lasting 1:05.
            for (int i = 0; i < 3; i++)
                Sql("INSERT INTO callhistory3 (idcallhistory3, starttime, duration, from_no, to_no, callerid, is_answ, lastdialednumber, grpanswdetail, group_no) " +
                    "VALUES (@p0, @p1, interval '00:01:05', '0301', '2602', '0301', true, '2602', 0, '')", 260200 + i, DateTime.UtcNow.AddMinutes(-i));
            // Logs the session in before the domain service is called under the same session name.
            Host.Get("s-hist", "AuthenticationService.svc?op=Login&userName=2602&password=" + Host.Md5("2602"));
            var page = (Dictionary<string, object>)Host.Get("s-hist",
                "AssistantDomainService.svc?op=GetCallHistory&extID=" + user.UserID + "&extNo=2602&callType=ReceivedCall&startPos=0&endPos=2");
            // Positions 0 to 2 return 2 calls, while CallsCount still reports the total of 3.
            Assert.Equal(3, page["CallsCount"]);
            var calls = (object[])page["Calls"];
            Assert.Equal(2, calls.Length);
            // The stored interval of one minute five seconds comes back formatted as hh:mm:ss.
            Assert.Equal("00:01:05", ((Dictionary<string, object>)calls[0])["CallDuration"]);
        }

        [Fact]
        public void VoiceMailIsListedServedMarkedHeardAndDeleted()
        {
            Web.User user = Store.NewExtension("2601", "s-vm");
            string box = Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath, "Data/Ivr/Voicemail/Extensions/2601");
            // Recreating the mailbox empty means only the two messages written below can be
            // listed.
            if (Directory.Exists(box)) Directory.Delete(box, true);
            Directory.CreateDirectory(box);
            foreach (string name in new[] { "msg1", "msg2" })
            {
                // Each message is an XML description naming its caller, duration and creation
                // time, plus a three-byte WAV file that the served content is compared with.
                File.WriteAllText(Path.Combine(box, name + ".xml"), "<VOICEMSG><FILE CALLER=\"0301\" DURATION=\"5000\">" + name +
                    ".wav</FILE><CREATED>20260101120000</CREATED><FLAGS>0</FLAGS></VOICEMSG>");
                File.WriteAllBytes(Path.Combine(box, name + ".wav"), new byte[] { 1, 2, 3 });
            }
            var svc = Host.Service("2601");
            // GetExtension is called before GetVoiceMailData, the same order the forwarding test
            // uses before GetFwProfilesData.
            svc.Execute("GetExtension", user.UserID, "2601", false);
            var mgr = (ExtVoiceMailManger)svc.Execute("GetVoiceMailData", user.UserID, "2601");
            Assert.Equal(2, mgr.VoiceMails.Count);

            var file = (WebFile)svc.Execute("GetVoiceMailFile", mgr.VoiceMails[0].Filename, "2601");
            Assert.Equal(new byte[] { 1, 2, 3 }, file.FileContent);
            Assert.Equal("audio/x-wav", file.ContentType);
            // Extension 100's service asking for 2601's message is refused.
            Assert.Throws<DomainException>(() => Host.Service("100").Execute("GetVoiceMailFile", mgr.VoiceMails[0].Filename, "2601"));

            // The client marks the first heard and deletes the second.
            ExtVoiceMailManger original = Wire.Copy(mgr), changed = Wire.Copy(mgr);
            // Working on copies leaves mgr untouched, so mgr.VoiceMails[0] can serve as the
            // unchanged original of the heard message.
            VoiceMail heard = Wire.Copy(mgr.VoiceMails[0]), deleted = Wire.Copy(mgr.VoiceMails[1]);
            heard.IsHeard = true;
            changed.VoiceMails = new List<VoiceMail> { heard };
            // The original lists both messages while the changed manager lists only the heard one,
            // and a separate Delete entry names the removed message.
            original.VoiceMails = new List<VoiceMail> { mgr.VoiceMails[0], deleted };
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(changed, original, ChangeOperation.Update),
                new ChangeSetEntry(heard, mgr.VoiceMails[0], ChangeOperation.Update), new ChangeSetEntry(deleted, null, ChangeOperation.Delete) }));
            var box2 = new List<VBMutils.VoiceMailInfo>();
            // Scans the mailbox's parent directory without going through the service, to read the
            // flags as they were saved on disk.
            new VBMutils.VoiceMailsMgr(Path.GetDirectoryName(box)).Scan("2601", box2, false);
            // Scan reports names without an extension, so both sides are compared that way.
            Assert.True(box2.Single(v => v.Filename == Path.GetFileNameWithoutExtension(heard.Filename)).IsHeard);
            Assert.True(box2.Single(v => v.Filename == Path.GetFileNameWithoutExtension(deleted.Filename)).IsRemoved);
        }

        [Fact]
        public void ChatToALoggedOffUserIsKeptAsMissed()
        {
            Web.User from = Store.NewExtension("2603", "s-chat");
            Web.User to = Store.NewExtension("2604", "s-chat-to");
            Sql("DELETE FROM chat_dest2chat_mess WHERE to_no IN ('2603','2604')");
            Sql("DELETE FROM chat_history_mess WHERE from_no IN ('2603','2604')");
            var restriction = (Web.Utilities.ChatRestriction)Host.Service("2603").Execute("SendChatMessage", "2603", from.UserID, new[] { to.UserID }, "hello 2604");
            // The send reports the receiver among the logged-off IDs, and the message is then
            // looked up as missed.
            Assert.Equal(new List<int> { to.UserID }, restriction.LoggedOffIDs);
            // Host.Wait polls until the lookup returns a message.
            ChatHistMess missed = Host.Wait(() => ((IQueryable<ChatHistMess>)Host.Service("2604").Execute("GetMissedChatHist", "2604")).FirstOrDefault());
            Assert.Equal("hello 2604", missed.Message);
            Assert.Equal("2603", missed.From);
            // Reading the missed messages once leaves none, so a second read returns an empty
            // result.
            Assert.Empty((IQueryable<ChatHistMess>)Host.Service("2604").Execute("GetMissedChatHist", "2604"));
            // The sender's own history still holds the message after the receiver has read it.
            Assert.Contains(((IQueryable<ChatHistMess>)Host.Service("2603").Execute("GetChatHist", "2603", "2604")), m => m.Message == "hello 2604");
        }

        [Fact]
        public void ChatIsReadAndClearedOnlyByItsOwnUser()
        {
            Web.User from = Store.NewExtension("2608", "s-clear");
            Web.User to = Store.NewExtension("2609", "s-clear-to");
            Sql("DELETE FROM chat_history_mess WHERE from_no = '2608'");
            Host.Service("2608").Execute("SendChatMessage", "2608", from.UserID, new[] { to.UserID }, "hello 2609");
            Func<ChatHistMess> first = () => ((IQueryable<ChatHistMess>)Host.Service("2608").Execute("GetChatHist", "2608", "2609")).FirstOrDefault();
            Assert.NotNull(Host.Wait(first));
            // Extension 100's service is refused reading, reading missed messages from, and
            // clearing another pair's chat.
            Assert.Throws<DomainException>(() => Host.Service("100").Execute("GetChatHist", "2608", "2609"));
            Assert.Throws<DomainException>(() => Host.Service("100").Execute("GetMissedChatHist", "2609"));
            // The receiver's missed list holds exactly this one message.
            Assert.Single((IQueryable<ChatHistMess>)Host.Service("2609").Execute("GetMissedChatHist", "2609"));
            Assert.Throws<DomainException>(() => Host.Service("100").Execute("ClearChatForUser", "2608", "2609"));
            // The refused clear left the sender's history in place.
            Assert.NotNull(first());
            Host.Service("2608").Execute("ClearChatForUser", "2608", "2609");
            Assert.Null(first());
        }

        [Fact]
        public void PhoneBookImportAndEntryChangesReachTheStore()
        {
            Web.User user = Store.NewExtension("2605", "s-pb");
            var svc = Host.Service("2605");
            var import = new ExtPhoneBookManager { ExtID = user.UserID, PhoneBookEntries = new List<LocalPhoneBookEntry> {
                new LocalPhoneBookEntry { ExtID = user.UserID, EvType = EventType.Inserted, FirstName = "Ann", LastName = "Able", PhoneNumber = "0401" } } };
            // An insert of the manager carrying one Inserted entry is expected to add exactly one
            // entry to the extension.
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(import, null, ChangeOperation.Insert) }));
            var ext = (Extension)PhoneSystem.Root.GetDNByNumber("2605");
            PhoneBookEntry stored = ext.GetPhoneBookEntries().Single();
            Assert.Equal("Ann", stored.FirstName);

            // SysID is set from the stored entry's hash code to point the update at that entry.
            var entry = new LocalPhoneBookEntry { ExtID = user.UserID, SysID = stored.GetHashCode(), EvType = EventType.Updated, FirstName = "Anna", LastName = "Able", PhoneNumber = "0401" };
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(entry, null, ChangeOperation.Update) }));
            Assert.Equal("Anna", ext.GetPhoneBookEntries().Single().FirstName);

            // The same entry object is reused for the delete, with only EvType and the operation
            // changed.
            entry.EvType = EventType.Deleted;
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(entry, null, ChangeOperation.Delete) }));
            Assert.Empty(ext.GetPhoneBookEntries());
        }

        [Fact]
        public void PbxCommandsMakeAndDropACall()
        {
            Web.User user = Host.Login("100", "s-pbx");
            var svc = Host.Service("100");
            svc.Execute("SendPBXCommand", new OPPBXCommand { Command = OPPBXCommands.MakeCall, DNSource = "100", Number = "101" });
            // Single checks that MakeCall created exactly one connection, whose CallID DropCall
            // then needs.
            ActiveConnection call = PhoneSystem.Root.GetDNByNumber("100").GetActiveConnections().Single();
            svc.Execute("SendPBXCommand", new OPPBXCommand { Command = OPPBXCommands.DropCall, DNSource = "100", CallID = call.CallID });
            Assert.Empty(PhoneSystem.Root.GetDNByNumber("100").GetActiveConnections());
        }
    }
}
