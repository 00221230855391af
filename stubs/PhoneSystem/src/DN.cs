// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): directory numbers (DN) and their
// kinds: extensions, external lines, IVRs, ring groups, queues, fax, conference, park and special-menu numbers.
using System.Linq;

namespace SOLLAVEX.Configuration
{
    /// <summary>A directory number; every kind of DN is raised as entity "DN".</summary>
    public partial class DN : ConfEntity
    {
        public static int MaxFieldLengthNumber = 10;

        internal override string EntityName { get { return "DN"; } }

        public string Number { get { return Get<string>(); } set { Set(value); } }
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public bool IsRegistered { get { return Get<bool>(); } internal set { Set(value); } }

        /// <summary>The number, as screen titles show a DN ("Edit extension-100").</summary>
        public override string ToString() { return Number; }

        /// <summary>Voicemail box counters; setting them on a stored DN stores them and raises VMBOXINFO.</summary>
        public VMBInformation VoiceMailBox
        {
            get { return Get<VMBInformation>(); }
            set { Set(value); if (IsStored) PhoneSystem.Root.SaveEntity(this, "VMBOXINFO"); }
        }

        internal DNProperty[] GetProperties() { return Children<DNProperty>(); }
        public DNProperty GetPropertyByName(string name) { return GetProperties().FirstOrDefault(p => p.Name == name); }
        public DNProperty CreateProperty() { return Create<DNProperty>(); }

        /// <summary>Creates, or changes, and saves the named property.</summary>
        public void SetProperty(string name, string value, PropertyType type, string description)
        {
            DNProperty p = GetPropertyByName(name) ?? CreateProperty();
            p.Name = name;
            p.Value = value;
            p.Type = type;
            p.Description = description;
            p.Save();
        }

        public ActiveConnection[] GetActiveConnections()
        {
            return PhoneSystem.Root.All<ActiveConnection>().Where(c => c.DN == this || c.InternalParty == this).ToArray();
        }

        public Tenant GetTenant()
        {
            ConfEntity o = Owner;
            while (o != null && !(o is Tenant)) o = o.Owner;
            return (Tenant)o;
        }

        /// <summary>The groups this DN is a member of.</summary>
        public Group[] Groups { get { return PhoneSystem.Root.All<Group>().Where(g => g.Members.Contains(this)).ToArray(); } }

        /// <summary>The queues this DN is an agent of.</summary>
        public Queue[] GetQueues() { return PhoneSystem.Root.All<Queue>().Where(q => q.Members.Contains(this)).ToArray(); }

        public PhoneBookEntry CreatePhoneBookEntry() { return Create<PhoneBookEntry>(); }
        public PhoneBookEntry[] GetPhoneBookEntries() { return Children<PhoneBookEntry>(); }
    }

    public partial class VMBInformation : ConfEntity
    {
        VMBInformation() { }

        public VMBInformation(int total, int newMessages)
        {
            Total = total;
            New = newMessages;
        }

        public int Total { get { return Get<int>(); } set { Set(value); } }
        public int New { get { return Get<int>(); } set { Set(value); } }
    }

    public partial class Extension : DN
    {
        public static int MaxFieldLengthEmailAddress = 255;
        public static int MaxFieldLengthAuthID = 50;
        public static int MaxFieldLengthVMPIN = 10;
        public static int MaxFieldLengthFirstName = 50;
        public static int MaxFieldLengthLastName = 50;
        public static int MinNoAnswerTimeout = 1;
        public static int MaxNoAnswerTimeout = 600;
        public static string RegexEmail = @"^\s*([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)\s*$";

        public string FirstName { get { return Get<string>(); } set { Set(value); } }
        public string LastName { get { return Get<string>(); } set { Set(value); } }
        public string EmailAddress { get { return Get<string>(); } set { Set(value); } }
        public string AuthID { get { return Get<string>(); } set { Set(value); } }
        public string AuthPassword { get { return Get<string>(); } set { Set(value); } }
        public string SIPID { get { return Get<string>(); } set { Set(value); } }
        public string VMPIN { get { return Get<string>(); } set { Set(value); } }
        public string OutboundCallerID { get { return Get<string>(); } set { Set(value); } }
        public bool Internal { get { return Get<bool>(); } set { Set(value); } }
        public bool Enabled { get { return Get<bool>(); } set { Set(value); } }
        public bool RecordCalls { get { return Get<bool>(); } set { Set(value); } }
        public bool DeliverAudio { get { return Get<bool>(); } set { Set(value); } }
        public bool SupportReinvite { get { return Get<bool>(); } set { Set(value); } }
        public bool SupportReplaces { get { return Get<bool>(); } set { Set(value); } }
        public bool EnableSRTP { get { return Get<bool>(); } set { Set(value); } }
        public int NoAnswerTimeout { get { return Get<int>(); } set { Set(value); } }
        public BusyDetectionType BusyDetection { get { return Get<BusyDetectionType>(); } set { Set(value); } }
        public QueueStatusType QueueStatus { get { return Get<QueueStatusType>(); } set { Set(value); } }
        public UserStatusType UserStatus { get { return Get<UserStatusType>(); } set { Set(value); } }
        public bool VMEnabled { get { return Get<bool>(); } set { Set(value); } }
        public bool VMPlayCallerID { get { return Get<bool>(); } set { Set(value); } }
        public VMPlayMsgDateTimeType VMPlayMsgDateTime { get { return Get<VMPlayMsgDateTimeType>(); } set { Set(value); } }
        public VMEmailOptionsType VMEmailOptions { get { return Get<VMEmailOptionsType>(); } set { Set(value); } }

        public PhoneDevice[] PhoneDevices { get { return Get<PhoneDevice[]>(); } set { Set(value); } }
        public PhoneDevice CreatePhoneDevice() { return new PhoneDevice(); }

        public ExtensionRule[] ForwardingRules { get { return Get<ExtensionRule[]>(); } set { Set(value); } }
        public ExtensionRule CreateForwardingRule() { return new ExtensionRule(); }

        public FwdProfile[] FwdProfiles { get { return Children<FwdProfile>(); } }
        public FwdProfile CurrentProfile { get { return Get<FwdProfile>(); } set { Set(value); } }
        public FwdProfile OverrideProfile { get { return Get<FwdProfile>(); } set { Set(value); } }
        public FwdProfile CreateFwdProfile(string name)
        {
            FwdProfile p = Create<FwdProfile>();
            p.Name = name;
            return p;
        }
    }

    public partial class ExternalLine : DN
    {
        public static int MinSimultaneousCalls = 1;
        public static int MaxSimultaneousCalls = 256;

        public Gateway Gateway { get { return Get<Gateway>(); } set { Set(value); } }
        public string ExternalNumber { get { return Get<string>(); } set { Set(value); } }
        public string AuthID { get { return Get<string>(); } set { Set(value); } }
        public string AuthPassword { get { return Get<string>(); } set { Set(value); } }
        public string DIDNumbers { get { return Get<string>(); } set { Set(value); } }
        public string OutboundCallerID { get { return Get<string>(); } set { Set(value); } }
        public int SimultaneousCalls { get { return Get<int>(); } set { Set(value); } }
        public int AnswerAfter { get { return Get<int>(); } set { Set(value); } }
        public DirectionType Direction { get { return Get<DirectionType>(); } set { Set(value); } }
        public ExternalLineRule[] RoutingRules { get { return Get<ExternalLineRule[]>(); } set { Set(value); } }
        public ExternalLineRule CreateRoutingRule() { return new ExternalLineRule(); }
    }

    public partial class IVR : DN
    {
        public static int MaxFieldLengthName = 50;

        public string PromptFilename { get { return Get<string>(); } set { Set(value); } }
        public bool UseMSExchange { get { return Get<bool>(); } set { Set(value); } }
        public ushort Timeout { get { return Get<ushort>(); } set { Set(value); } }
        public DN TimeoutForwardDN { get { return Get<DN>(); } set { Set(value); } }
        public IVRForwardType TimeoutForwardType { get { return Get<IVRForwardType>(); } set { Set(value); } }
        public IVRForward[] Forwards { get { return Get<IVRForward[]>(); } set { Set(value); } }
        public IVRForward CreateIVRForward() { return new IVRForward(); }
    }

    public partial class IVRForward : ConfEntity
    {
        public byte Number { get { return Get<byte>(); } set { Set(value); } }
        public DN ForwardDN { get { return Get<DN>(); } set { Set(value); } }
        public IVRForwardType ForwardType { get { return Get<IVRForwardType>(); } set { Set(value); } }
    }

    public partial class RingGroup : DN
    {
        public enum StrategyType { RingAll, PARALLEL = RingAll, Sequentially, SEQUENTIALLY = Sequentially, PAGING }

        public ushort RingTime { get { return Get<ushort>(); } set { Set(value); } }
        public StrategyType RingStrategy { get { return Get<StrategyType>(); } set { Set(value); } }
        public DN[] Members { get { return Get<DN[]>(); } set { Set(value); } }
        public Destination ForwardNoAnswer { get { return Own<Destination>(); } }
    }

    public partial class Queue : DN
    {
        public static int MaxFieldLengthName = 50;

        public enum PollingStrategyType
        {
            RING_ALL, HUNT_SERIAL, HUNT_SERIAL_SKIP3, HUNT_SEQ_LRG, HUNT_LONGESTWAIT, HUNT_LEASTTALK, HUNT_FEWESTANSWER,
            HUNT_NEXT_AGENT, RING_RANDOM
        }

        public PollingStrategyType PollingStrategy { get { return Get<PollingStrategyType>(); } set { Set(value); } }
        public DN[] Members { get { return Get<DN[]>(); } set { Set(value); } }
        public Destination ForwardNoAnswer { get { return Own<Destination>(); } }
        public ushort AnnouncementInterval { get { return Get<ushort>(); } set { Set(value); } }
        public ushort MasterTimeout { get { return Get<ushort>(); } set { Set(value); } }
        public ushort RingTimeout { get { return Get<ushort>(); } set { Set(value); } }
        public string OnHoldFile { get { return Get<string>(); } set { Set(value); } }
        public string IntroFile { get { return Get<string>(); } set { Set(value); } }
        public bool AnnounceQueuePosition { get { return Get<bool>(); } set { Set(value); } }
        public bool EnableIntro { get { return Get<bool>(); } set { Set(value); } }
    }

    public partial class FaxExtension : DN
    {
        public string AuthID { get { return Get<string>(); } set { Set(value); } }
        public string AuthPassword { get { return Get<string>(); } set { Set(value); } }
        public string FaxEmailAddress { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class ConferencePlaceExtension : DN
    {
        public bool IsGateway { get { return Get<bool>(); } set { Set(value); } }
    }

    public partial class ParkExtension : DN { }

    public partial class SpecialMenu : DN { }

    public partial class PhoneBookEntry : ConfEntity
    {
        public string PhoneNumber { get { return Get<string>(); } set { Set(value); } }
        public string FirstName { get { return Get<string>(); } set { Set(value); } }
        public string LastName { get { return Get<string>(); } set { Set(value); } }

        /// <summary>The DN of a personal entry; null for a company entry.</summary>
        public DN GetDN() { return Owner as DN; }
    }
}
