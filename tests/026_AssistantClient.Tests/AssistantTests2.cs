/*
 * Tests extension edits, refusal of edits to another user's extension, and store changes pushed to
 * subscribed clients through the assistant service. An update is a ChangeSet pairing a changed
 * copy with an original copy of the same fetched object, and the result is then read from the
 * phone-system store by number. The push tests subscribe a Recorder through Wire.Subscribe, change
 * the store or save statistics, and poll with Host.Wait until a received message contains the
 * expected text. The forwarding test builds a rule on the store side, then replaces it through the
 * service and reads the saved profile back.
 */
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Xunit;

namespace AssistantClient.Tests
{
    public class AssistantJobsTests
    {
        [Fact]
        public void ExtensionChangeSetIsSavedToTheStore()
        {
            Web.User user = Host.Login("102", "s-ext");
            var svc = Host.Service("102");
            var ext = (MyPhoneExtension)svc.Execute("GetExtension", user.UserID, "102", true);
            Assert.Equal("Peter", ext.FirstName);
            // Two separate copies: original stays as it was fetched, and changed differs from it
            // only in the e-mail address.
            MyPhoneExtension original = Wire.Copy(ext), changed = Wire.Copy(ext);
            changed.EmailAddress = "peter.new@localhost";
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(changed, original, ChangeOperation.Update) }));
            Assert.Equal("peter.new@localhost", ((Extension)PhoneSystem.Root.GetDNByNumber("102")).EmailAddress);
        }

        [Fact]
        public void ExtensionChangeSetOfAnotherUserIsRefused()
        {
            Web.User user = Host.Login("101", "s-ext-101");
            var ext = (MyPhoneExtension)Host.Service("101").Execute("GetExtension", user.UserID, "101", false);
            MyPhoneExtension original = Wire.Copy(ext), changed = Wire.Copy(ext);
            changed.EmailAddress = "mary.new@localhost";
            // With the session logged in as 102, 102's service is handed 101's extension, which
            // must throw and leave 101's address unchanged.
            Host.Login("102", "s-ext");
            Assert.Throws<DomainException>(() => Host.Service("102").Submit(new ChangeSet(new[] { new ChangeSetEntry(changed, original, ChangeOperation.Update) })));
            Assert.NotEqual("mary.new@localhost", ((Extension)PhoneSystem.Root.GetDNByNumber("101")).EmailAddress);
        }

        [Fact]
        public void StoreChangeIsPushedToSubscribedClient()
        {
            Recorder client = Wire.Subscribe("100", "s-push");
            // Subscribing is expected to deliver a login response first.
            Assert.NotNull(client.Find("LoginResponse"));
            var other = (Extension)PhoneSystem.Root.GetDNByNumber("101");
            // Saving another extension's record is expected to reach 100's subscriber. On failure,
            // the assertion message lists everything that was received.
            other.LastName = "Pushed";
            other.Save();
            Assert.True(Host.Wait(() => client.Find("Pushed")) != null, string.Join("\n", client.Received));
            // The pushed message has to begin with the extension notification's namespace.
            Assert.StartsWith("http://www.pbxvendor.example/Assistant/notificationExt", client.Find("Pushed"));
        }
    }
}

namespace AssistantClient.Tests
{
    using System.Collections.Generic;

    public class AssistantQueueTests
    {
        [Fact]
        public void QueueStatisticsArePushedToSubscribedClient()
        {
            Recorder client = Wire.Subscribe("101", "s-qstat");
            string stat = null;
            // Up to 60 rounds, each saving fresh figures for queue 801 and waiting briefly for a
            // snapshot notification, so a save that produced no notification gets another try.
            for (int i = 0; i < 60 && stat == null; i++)
            {
                Statistics s = PhoneSystem.Root.CreateStatistics("T0.Q801");
                s.Content["CurCallsWaiting"] = "3";
                s.Content["TotalCallsIn"] = "7";
                s.Save();
                stat = Host.Wait(() => client.Find("notificationQSnapshot"), 1);
            }
            Assert.NotNull(stat);
        }
    }
}

namespace AssistantClient.Tests
{
    using System.Linq;
    using System.ServiceModel.DomainServices.Server;
    using AssistantClient.Web.Models.MyPhone;
    using AssistantClient.Web.Models.MyPhone.DataHolders;

    public class AssistantForwardingTests
    {
        [Fact]
        public void ForwardingRuleChangeIsSavedToTheProfile()
        {
            // The extension's exceptions profile forwards unanswered calls to 101.
            Web.User user = Store.NewExtension("2606", "s-fwd");
            var ext = (Extension)PhoneSystem.Root.GetDNByNumber("2606");
            // Reuses an existing Exceptions profile or creates one.
            FwdProfile exceptions = ext.FwdProfiles.FirstOrDefault(p => p.Name == "Exceptions") ?? ext.CreateFwdProfile("Exceptions");
            ExtensionRule sysRule = ext.CreateForwardingRule();
            sysRule.Conditions.Condition = PhoneSystem.Root.GetRuleConditionByType(RuleConditionType.NoAnswer);
            sysRule.Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType(RuleHoursType.AllHours);
            sysRule.Conditions.CallType = PhoneSystem.Root.GetRuleCallTypeByType(RuleCallTypeType.All);
            sysRule.Forward.To = DestinationType.Extension;
            sysRule.Forward.Internal = PhoneSystem.Root.GetDNByNumber("101");
            // Replacing the profile's rules with this one rule means the Single calls later find
            // exactly it.
            exceptions.ForwardingRules = new[] { sysRule };
            exceptions.Save();

            var svc = Host.Service("2606");
            svc.Execute("GetExtension", user.UserID, "2606", true);
            var mgr = (ExtProfilesManager)svc.Execute("GetFwProfilesData", user.UserID, "2606");
            LocalFWProfile profile = mgr.FwdProfiles.Single(p => p.Name == "Exceptions");
            // The service reports the rule's target by number, so the 101 rule is found by
            // Internal.
            LocalExtensionRule rule = profile.ForwardingRules.Single(r => r.Internal == "101");

            LocalExtensionRule newRule = Wire.Copy(rule);
            newRule.Internal = "102";
            // InternalID takes the target DN's hash code, the same kind of ID this code uses for
            // extensions and queues elsewhere.
            newRule.InternalID = PhoneSystem.Root.GetDNByNumber("102").GetHashCode();
            LocalFWProfile newProfile = Wire.Copy(profile), oldProfile = Wire.Copy(profile);
            // Replaces by reference, so only the chosen rule differs in the new profile.
            newProfile.ForwardingRules = profile.ForwardingRules.Select(r => r == rule ? newRule : r).ToList();
            ExtProfilesManager newMgr = Wire.Copy(mgr), oldMgr = Wire.Copy(mgr);
            newMgr.FwdProfiles = mgr.FwdProfiles.Select(p => p == profile ? newProfile : p).ToList();
            // Three entries, for the manager, the profile and the rule, each pair a new object
            // with its old one. The rule's original is the fetched rule itself.
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(newMgr, oldMgr, ChangeOperation.Update),
                new ChangeSetEntry(newProfile, oldProfile, ChangeOperation.Update), new ChangeSetEntry(newRule, rule, ChangeOperation.Update) }));

            FwdProfile saved = ext.FwdProfiles.Single(p => p.Name == "Exceptions");
            // The profile must still hold a single rule, now forwarding to 102.
            Assert.Equal("102", saved.ForwardingRules.Single().Forward.Internal.Number);
        }
    }
}
