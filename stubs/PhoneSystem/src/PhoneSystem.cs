// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): the root object, its connection
// settings, its change feed and the system-wide lists. The "server" is the local store (Store.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration
{
    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);

    public partial class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(object confObject, string entityName, int recID)
        {
            ConfObject = confObject;
            EntityName = entityName;
            RecID = recID;
        }

        public object ConfObject { get; private set; }
        public string EntityName { get; private set; }
        public int RecID { get; private set; }
    }

    public partial class PhoneSystem
    {
        static readonly object _rootLock = new object();
        static PhoneSystem _root;

        public static string ApplicationName { get; set; }
        public static int CfgServerPort { get; set; }
        public static string CfgServerUser { get; set; }
        public static string CfgServerPassword { get; set; }

        /// <summary>The connection to the configuration server: opens the store on first use.</summary>
        public static PhoneSystem Root
        {
            get
            {
                lock (_rootLock)
                {
                    if (_root == null)
                    {
                        var ps = new PhoneSystem();
                        try { ps.Open(); }
                        catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
                        {
                            throw new PhoneSystemException("The configuration store cannot be opened: " + e.Message, e);
                        }
                        _root = ps;
                    }
                    return _root;
                }
            }
        }

        PhoneSystem() { }

        public event NotificationEventHandler Inserted;
        public event NotificationEventHandler Updated;
        public event NotificationEventHandler Deleted;

        public bool Connected { get { lock (_rootLock) return _root == this; } }

        public void Disconnect()
        {
            lock (_rootLock) if (_root == this) _root = null;
            _syncTimer.Dispose();
        }

        // ---- parameters ----
        public Parameter GetParameterByName(string name)
        {
            return All<Parameter>().FirstOrDefault(p => p.Name == name);
        }
        public Parameter[] GetParameters() { return All<Parameter>(); }
        public Parameter CreateParameter() { return new Parameter(); }

        // ---- tenants and DNs ----
        public Tenant[] GetTenants() { return All<Tenant>(); }
        public DN[] GetDN() { return All<DN>(); }
        public DN GetDNByNumber(string number) { return All<DN>().FirstOrDefault(d => d.Number == number); }
        public Extension[] GetExtensions() { return All<Extension>(); }
        public Queue[] GetQueues() { return All<Queue>(); }
        public RingGroup[] GetRingGroups() { return All<RingGroup>(); }
        public ConferencePlaceExtension[] GetConferencePlaceExtensions() { return All<ConferencePlaceExtension>(); }
        public Group[] GetExtensionGroups() { return All<Group>(); }

        // ---- rule vocabulary ----
        public RuleHours GetRuleHourTypeByType(RuleHoursType type) { return new RuleHours { Type = type }; }
        public RuleHours[] GetRuleHourTypes()
        {
            // The hours types an extension's rule offers: always, office / outside office hours, in / outside specific hours.
            return Enum.GetValues(typeof(RuleHoursType)).Cast<RuleHoursType>().Distinct().Select(t => new RuleHours
                { Type = t, Description = t.ToString(), AppliesToExtensions = t <= RuleHoursType.OutOfSpecificHours }).ToArray();
        }
        public RuleCallType GetRuleCallTypeByType(RuleCallTypeType type) { return new RuleCallType { Type = type }; }
        public RuleCondition GetRuleConditionByType(RuleConditionType type) { return new RuleCondition { Type = type }; }

        // ---- gateways and providers ----
        /// <summary>Gateways other than VoIP providers (those come from GetVoipProviders).</summary>
        public Gateway[] GetGateways() { return All<Gateway>().Where(g => !(g is VoipProvider)).ToArray(); }
        public Gateway CreateGateway() { return new Gateway(); }
        public VoipProvider[] GetVoipProviders() { return All<VoipProvider>(); }
        public VoipProvider CreateVoipProvider() { return new VoipProvider(); }
        public Codec[] GetCodecs() { return All<Codec>(); }
        public GatewayParameter[] GetGatewayParameters() { return All<GatewayParameter>(); }
        public GatewayParameterValue[] GetGatewayParameterValues() { return All<GatewayParameterValue>(); }

        // ---- misc lists ----
        public PromptSet[] GetPromptSets() { return All<PromptSet>(); }
        public PromptSet CreatePromptSet() { return new PromptSet(); }
        public PhoneModel[] GetPhoneModels() { return All<PhoneModel>(); }
        public PhoneModel CreatePhoneModel() { return new PhoneModel(); }
        public BlackListEntry[] GetBlackListEntries() { return All<BlackListEntry>(); }
        public BlackListEntry CreateBlackListEntry() { return new BlackListEntry(); }

        // ---- statistics ----
        /// <summary>The statistic of that name as last saved, or a new empty one.</summary>
        public Statistics CreateStatistics(string name)
        {
            return All<Statistics>().FirstOrDefault(s => s.GetName() == name) ?? new Statistics { Name = name };
        }

        /// <summary>Statistics start from zero: the stored ones are emptied.</summary>
        public void InitializeStatistics()
        {
            foreach (Statistics s in All<Statistics>()) s.Content.Clear();
        }

        public void GetInternalStat(InternalStat stat)
        {
            lock (_lock)
            {
                stat.Objects = _entities.Count;
                stat.Connections = _entities.Values.OfType<ActiveConnection>().Count();
            }
        }

        public partial class InternalStat
        {
            public int Objects;
            public int Connections;
            public override string ToString() { return string.Format("objects={0} connections={1}", Objects, Connections); }
        }
    }
}
