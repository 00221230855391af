/*
 * Checks that moving a custom-hours range from busy to away through the domain service rewrites
 * the stored forwarding rules. The test builds a CustomHours profile on a new extension with two
 * rules: the first holds one Monday range and the second holds none. It reads the extension back
 * through GetExtension. It then submits one change set whose entries pair new and old copies of
 * the extension, its hour settings and the single range. Afterwards the Monday range must sit in
 * the second rule and the first rule must be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using SOLLAVEX.Configuration;
using Xunit;

namespace AssistantClient.Tests
{
    public class AssistantHoursTests
    {
        [Fact]
        public void RangeMovedFromBusyToAwayLeavesTheBusyRule()
        {
            Web.User user = Store.NewExtension("2607", "s-hours");
            var ext = (Extension)PhoneSystem.Root.GetDNByNumber("2607");
            // CustomHours: rule 0 holds the busy hours (Monday 9-12), rule 1 the away hours (none).
            FwdProfile hours = ext.CreateFwdProfile("CustomHours");
            ExtensionRule busy = ext.CreateForwardingRule(), away = ext.CreateForwardingRule();
            // Both rules get the same conditions and both forward to voicemail, so the only thing
            // that tells them apart is which rule holds the range.
            foreach (ExtensionRule r in new[] { busy, away })
            {
                r.Conditions.Condition = PhoneSystem.Root.GetRuleConditionByType(RuleConditionType.NoAnswer);
                r.Conditions.Hours = PhoneSystem.Root.GetRuleHourTypeByType(RuleHoursType.SpecificHours);
                r.Conditions.CallType = PhoneSystem.Root.GetRuleCallTypeByType(RuleCallTypeType.All);
                r.Forward.To = DestinationType.VoiceMail;
            }
            busy.HoursRanges = new[] { new HoursRange { DayOfWeek = DayOfWeek.Monday, StartTime = DateTime.Today.AddHours(9), EndTime = DateTime.Today.AddHours(12) } };
            away.HoursRanges = new HoursRange[0];
            hours.ForwardingRules = new[] { busy, away };
            hours.Save();

            var svc = Host.Service("2607");
            var myExt = (MyPhoneExtension)svc.Execute("GetExtension", user.UserID, "2607", true);
            // Single throws unless the service turns the stored rules into exactly one local
            // range, and that range comes from the busy rule, so it must not be flagged away.
            LocalHourRange range = myExt.ExtHrSettings.HourList.Single();
            Assert.False(range.IsAwayHour);

            // The new and old sides of every entry come from Wire.Copy results, and only the new
            // side is changed, so the old side still describes the stored state.
            LocalHourRange moved = Wire.Copy(range);
            moved.IsAwayHour = true;
            ExtCustomHours newHours = Wire.Copy(myExt.ExtHrSettings), oldHours = Wire.Copy(myExt.ExtHrSettings);
            newHours.HourList = new List<LocalHourRange> { moved };
            oldHours.HourList = new List<LocalHourRange> { range };
            MyPhoneExtension newExt = Wire.Copy(myExt), oldExt = Wire.Copy(myExt);
            newExt.ExtHrSettings = newHours;
            oldExt.ExtHrSettings = oldHours;
            // Three update entries are submitted together: the extension, its hours settings and
            // the range, each with its changed state first and its original state second.
            svc.Submit(new ChangeSet(new[] { new ChangeSetEntry(newExt, oldExt, ChangeOperation.Update),
                new ChangeSetEntry(newHours, oldHours, ChangeOperation.Update), new ChangeSetEntry(moved, range, ChangeOperation.Update) }));

            // The rules are read back by index: index 0 is the busy rule and index 1 is the away
            // rule, in the order they were saved.
            ExtensionRule[] saved = ext.FwdProfiles.Single(p => p.Name == "CustomHours").ForwardingRules;
            Assert.Empty(saved[0].HoursRanges);
            Assert.Equal(DayOfWeek.Monday, saved[1].HoursRanges.Single().DayOfWeek);
        }
    }
}
