// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): forwarding profiles, forwarding
// and routing rules, their destinations and conditions, office hours and holidays.
using System;

namespace SOLLAVEX.Configuration
{
    public partial class FwdProfile : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public ExtensionRule[] ForwardingRules { get { return Get<ExtensionRule[]>(); } set { Set(value); } }
    }

    public partial class ExtensionRule : ConfEntity
    {
        public Destination Forward { get { return Own<Destination>(); } }
        public RuleConditionGroup Conditions { get { return Own<RuleConditionGroup>(); } }
        public HoursRange[] HoursRanges { get { return Get<HoursRange[]>(); } set { Set(value); } }
        public string Data { get { return Get<string>(); } set { Set(value); } }
        public HoursRange CreateHoursRange() { return new HoursRange(); }
    }

    public partial class ExternalLineRule : ConfEntity
    {
        public string RuleName { get { return Get<string>(); } set { Set(value); } }
        public Destination Forward { get { return Own<Destination>(); } }
        public RuleConditionGroup Conditions { get { return Own<RuleConditionGroup>(); } }
        public HoursRange[] HoursRanges { get { return Get<HoursRange[]>(); } set { Set(value); } }
        public string Data { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class Destination : ConfEntity
    {
        public DestinationType To { get { return Get<DestinationType>(); } set { Set(value); } }
        public string External { get { return Get<string>(); } set { Set(value); } }
        public DN Internal { get { return Get<DN>(); } set { Set(value); } }
    }

    public partial class RuleConditionGroup : ConfEntity
    {
        public RuleHours Hours { get { return Own<RuleHours>(); } set { Set(value); } }
        public RuleCallType CallType { get { return Own<RuleCallType>(); } set { Set(value); } }
        public RuleCondition Condition { get { return Own<RuleCondition>(); } set { Set(value); } }
    }

    public partial class RuleHours : ConfEntity
    {
        public RuleHoursType Type { get { return Get<RuleHoursType>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
        public bool AppliesToExtensions { get { return Get<bool>(); } set { Set(value); } }
    }

    public partial class RuleCondition : ConfEntity
    {
        public RuleConditionType Type { get { return Get<RuleConditionType>(); } set { Set(value); } }
    }

    public partial class RuleCallType : ConfEntity
    {
        public RuleCallTypeType Type { get { return Get<RuleCallTypeType>(); } set { Set(value); } }
    }

    public partial class HoursRange : ConfEntity
    {
        public DayOfWeek DayOfWeek { get { return Get<DayOfWeek>(); } set { Set(value); } }
        public DateTime StartTime { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime EndTime { get { return Get<DateTime>(); } set { Set(value); } }
    }

    public partial class OfficeHoliday : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public byte Day { get { return Get<byte>(); } set { Set(value); } }
        public byte Month { get { return Get<byte>(); } set { Set(value); } }
        public ushort Year { get { return Get<ushort>(); } set { Set(value); } }
        public bool IsRecurrent { get { return Get<bool>(); } set { Set(value); } }
    }
}
