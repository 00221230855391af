// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): tenant, system parameters and the
// string property bags of tenants, DNs and groups.
using System.Linq;

namespace SOLLAVEX.Configuration
{
    public partial class Tenant : ConfEntity
    {
        internal override string EntityName { get { return "TENANT"; } }

        public HoursRange[] OfficeHoursRanges { get { return Get<HoursRange[]>(); } set { Set(value); } }

        public DN[] GetDN() { return Children<DN>(); }
        public Extension[] GetExtensions() { return Children<Extension>(); }
        public ExternalLine[] GetExternalLines() { return Children<ExternalLine>(); }
        public Queue[] GetQueues() { return Children<Queue>(); }
        public RingGroup[] GetRingGroups() { return Children<RingGroup>(); }
        public ConferencePlaceExtension[] GetConferencePlaceExtensions() { return Children<ConferencePlaceExtension>(); }
        public IVR[] GetIVRs() { return Children<IVR>(); }
        public SpecialMenu[] GetSpecialMenus() { return Children<SpecialMenu>(); }
        public FaxExtension[] GetFaxExtensions() { return Children<FaxExtension>(); }
        public ParkExtension[] GetParkExtensions() { return Children<ParkExtension>(); }
        public PhoneBookEntry[] GetPhoneBookEntries() { return Children<PhoneBookEntry>(); }
        public TenantProperty[] GetProperties() { return Children<TenantProperty>(); }
        public TenantProperty GetPropertyByName(string name) { return GetProperties().FirstOrDefault(p => p.Name == name); }
        public Group[] GetExtensionGroups() { return Children<Group>(); }
        public OfficeHoliday[] GetOfficeHolidays() { return Children<OfficeHoliday>(); }
        public OutboundRule[] GetOutboundRules() { return Children<OutboundRule>(); }

        /// <summary>A new extension starts enabled.</summary>
        public Extension CreateExtension()
        {
            Extension e = Create<Extension>();
            e.Enabled = true;
            return e;
        }
        public Extension CreateExtension(string number)
        {
            Extension e = CreateExtension();
            e.Number = number;
            return e;
        }
        /// <summary>A new line proposes the next number from 10000 that no DN of the tenant has.</summary>
        public ExternalLine CreateExternalLine(Gateway gateway)
        {
            ExternalLine l = Create<ExternalLine>();
            l.Gateway = gateway;
            DN[] dns = GetDN();
            int n = 10000;
            while (dns.Any(d => d.Number == n.ToString())) n++;
            l.Number = n.ToString();
            return l;
        }
        public TenantProperty CreateProperty() { return Create<TenantProperty>(); }
        public ParkExtension CreateParkExtension() { return Create<ParkExtension>(); }
        public PhoneBookEntry CreatePhoneBookEntry() { return Create<PhoneBookEntry>(); }
        public ConferencePlaceExtension CreateConferencePlaceExtension() { return Create<ConferencePlaceExtension>(); }
        public OutboundRule CreateOutboundRule() { return Create<OutboundRule>(); }
        public FaxExtension CreateFaxExtension() { return Create<FaxExtension>(); }
        public Group CreateGroup() { return Create<Group>(); }
        public HoursRange CreateHoursRange() { return new HoursRange(); }
        public IVR CreateIVR() { return Create<IVR>(); }
        public OfficeHoliday CreateOfficeHoliday() { return Create<OfficeHoliday>(); }
        public Queue CreateQueue() { return Create<Queue>(); }
        public RingGroup CreateRingGroup() { return Create<RingGroup>(); }
        public SpecialMenu CreateSpecialMenu() { return Create<SpecialMenu>(); }
    }

    public partial class TenantProperty : PropertyBase
    {
        public PropertyType Type { get { return Get<PropertyType>(); } set { Set(value); } }
    }

    public partial class Parameter : ConfEntity
    {
        internal override string EntityName { get { return "PARAMETER"; } }

        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string Value { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
        public ParameterType Type { get { return Get<ParameterType>(); } set { Set(value); } }
    }

    public partial class DNProperty : PropertyBase
    {
        public PropertyType Type { get { return Get<PropertyType>(); } set { Set(value); } }
    }

    public partial class GroupProperty : PropertyBase
    {
        public PropertyType Type { get { return Get<PropertyType>(); } set { Set(value); } }
    }

    public partial class Group : ConfEntity
    {
        internal override string EntityName { get { return "GRP"; } }

        public string Name { get { return Get<string>(); } set { Set(value); } }
        public DN[] Members { get { return Get<DN[]>(); } set { Set(value); } }
        public GroupProperty[] GetProperties() { return Children<GroupProperty>(); }
        public GroupProperty GetPropertyByName(string name) { return GetProperties().FirstOrDefault(p => p.Name == name); }
        public GroupProperty CreateProperty() { return Create<GroupProperty>(); }
    }
}
