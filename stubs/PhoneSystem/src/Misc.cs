// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): phone devices and models, active
// connections, registrations, prompt sets, the IP blacklist and queue statistics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLLAVEX.Configuration
{
    public partial class PhoneDevice : ConfEntity
    {
        public static string RegexIP = @"^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)){3}$";
        public static string RegexMACAddress = @"^[0-9a-fA-F]{12}$";
        public static int MaxFieldLengthDeviceMAC = 12;

        public string MAC { get { return Get<string>(); } set { Set(value); } }
        public string TemplateFilename { get { return Get<string>(); } set { Set(value); } }
        public string Interface { get { return Get<string>(); } set { Set(value); } }
        public string ProvisioningFilename { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class PhoneModel : ConfEntity
    {
        public string UserAgentIdentifier { get { return Get<string>(); } set { Set(value); } }
        public string Manufacturer { get { return Get<string>(); } set { Set(value); } }
        public string ModelName { get { return Get<string>(); } set { Set(value); } }
        public string Revision { get { return Get<string>(); } set { Set(value); } }
        public bool CanBlankSDP { get { return Get<bool>(); } set { Set(value); } }
        public bool CanReceiveOnly { get { return Get<bool>(); } set { Set(value); } }
        public bool CanReinvite { get { return Get<bool>(); } set { Set(value); } }
        public bool CanReplaces { get { return Get<bool>(); } set { Set(value); } }
    }

    /// <summary>What a registered phone told the server about itself (raised as DEVINFO).</summary>
    public partial class DeviceInfo : ConfEntity
    {
        internal override string EntityName { get { return "DEVINFO"; } }

        public string UserAgent { get { return Get<string>(); } set { Set(value); } }
        public string MAC { get { return Get<string>(); } set { Set(value); } }
        public string Parameters { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class RegistrarRecord : ConfEntity { }

    public partial class ActiveConnection : ConfEntity
    {
        internal override string EntityName { get { return "CONNECTION"; } }

        public int CallID { get { return Get<int>(); } set { Set(value); } }
        public DN DN { get { return Get<DN>(); } set { Set(value); } }
        public DN InternalParty { get { return Get<DN>(); } set { Set(value); } }
        public string ExternalParty { get { return Get<string>(); } set { Set(value); } }
        public ConnectionStatus Status { get { return Get<ConnectionStatus>(); } set { Set(value); } }
        public bool IsOutbound { get { return Get<bool>(); } set { Set(value); } }
        public bool IsInbound { get { return Get<bool>(); } set { Set(value); } }
        public DateTime LastChangeStatus { get { return Get<DateTime>(); } set { Set(value); } }
        public string HistoryIDOfTheCall { get { return Get<string>(); } set { Set(value); } }
        public Dictionary<string, string> AttachedData { get { return Get<Dictionary<string, string>>(); } set { Set(value); } }
    }

    public partial class Prompt : ConfEntity
    {
        public string ID { get { return Get<string>(); } set { Set(value); } }
        public string Filename { get { return Get<string>(); } set { Set(value); } }
        public string Transcription { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class PromptSet : ConfEntity
    {
        public string PromptSetName { get { return Get<string>(); } set { Set(value); } }
        public string Folder { get { return Get<string>(); } set { Set(value); } }
        public string Version { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
        public string CultureCode { get { return Get<string>(); } set { Set(value); } }
        public string LanguageCode { get { return Get<string>(); } set { Set(value); } }
        public bool UseAlternateNumberPronunciation { get { return Get<bool>(); } set { Set(value); } }
        public PromptSetType PromptSetType { get { return Get<PromptSetType>(); } set { Set(value); } }
        public Prompt[] Prompts { get { return Get<Prompt[]>(); } set { Set(value); } }
        public Prompt CreatePrompt() { return new Prompt(); }
        public Prompt GetPromptByID(string id) { return Prompts.FirstOrDefault(p => p != null && p.ID == id); }
    }

    public partial class BlackListEntry : ConfEntity
    {
        public string IPAddr { get { return Get<string>(); } set { Set(value); } }
        public string IPMask { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
        public DateTime ExpiresAt { get { return Get<DateTime>(); } set { Set(value); } }
        public string Data { get { return Get<string>(); } set { Set(value); } }
    }

    /// <summary>A named set of counters (e.g. "T0.Q800" for a queue, "T0.Q800.A100" for one of its agents).</summary>
    public partial class Statistics : ConfEntity
    {
        internal string Name { get { return Get<string>(); } set { Set(value); } }

        public string GetName() { return Name; }

        public Dictionary<string, string> Content
        {
            get { var d = Get<Dictionary<string, string>>(); if (d == null) Set(d = new Dictionary<string, string>()); return d; }
            set { Set(value); }
        }
    }
}
