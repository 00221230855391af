// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): gateways, VoIP providers, their
// SIP parameters and codecs, and outbound routing rules.
using System.Collections.Generic;
using System.Linq;

namespace SOLLAVEX.Configuration
{
    public partial class Gateway : ConfEntity
    {
        public static int MaxFieldLengthName = 50;

        internal override string EntityName { get { return "GATEWAY"; } }

        public string Name { get { return Get<string>(); } set { Set(value); } }
        public GatewayType Type { get { return Get<GatewayType>(); } set { Set(value); } }
        public string Host { get { return Get<string>(); } set { Set(value); } }
        public int Port { get { return Get<int>(); } set { Set(value); } }
        public int Lines { get { return Get<int>(); } set { Set(value); } }
        public string TemplateFilename { get { return Get<string>(); } set { Set(value); } }
        public string OutboundCallerID { get { return Get<string>(); } set { Set(value); } }
        public bool Internal { get { return Get<bool>(); } set { Set(value); } }
        public bool UseIPInContact { get { return Get<bool>(); } set { Set(value); } }
        public bool DeliverAudio { get { return Get<bool>(); } set { Set(value); } }
        public bool SupportReinvite { get { return Get<bool>(); } set { Set(value); } }
        public bool SupportReplaces { get { return Get<bool>(); } set { Set(value); } }
        public bool EnableSRTP { get { return Get<bool>(); } set { Set(value); } }
        public bool DestNumberInRemotePartyIDCalled { get { return Get<bool>(); } set { Set(value); } }
        public bool DestNumberInRequestLineURI { get { return Get<bool>(); } set { Set(value); } }
        public bool DestNumberInTo { get { return Get<bool>(); } set { Set(value); } }
        public RequireRegistrationForType RequireRegistrationFor { get { return Get<RequireRegistrationForType>(); } set { Set(value); } }
        public MatchingStrategyType MatchingStrategy { get { return Get<MatchingStrategyType>(); } set { Set(value); } }
        public Dictionary<string, string> VariableChoices
        {
            get { var d = Get<Dictionary<string, string>>(); if (d == null) Set(d = new Dictionary<string, string>()); return d; }
            set { Set(value); }
        }
        public Codec[] Codecs { get { return Get<Codec[]>(); } set { Set(value); } }
        public GatewayParameterBinding[] InboundParams { get { return Get<GatewayParameterBinding[]>(); } set { Set(value); } }
        public GatewayParameterBinding[] OutboundParams { get { return Get<GatewayParameterBinding[]>(); } set { Set(value); } }
        public GatewayParameterBinding[] SourceIdentification { get { return Get<GatewayParameterBinding[]>(); } set { Set(value); } }

        public GatewayParameterBinding CreateGatewayParameterBinding() { return new GatewayParameterBinding(); }

        public ExternalLine[] GetExternalLines() { return PhoneSystem.Root.All<ExternalLine>().Where(l => l.Gateway == this).ToArray(); }
    }

    public partial class VoipProvider : Gateway
    {
        public string AuthID { get { return Get<string>(); } set { Set(value); } }
        public string AuthPassword { get { return Get<string>(); } set { Set(value); } }
        public string ProxyHost { get { return Get<string>(); } set { Set(value); } }
        public ushort ProxyPort { get { return Get<ushort>(); } set { Set(value); } }
        public string StunServerHost { get { return Get<string>(); } set { Set(value); } }
        public ushort StunServerPort { get { return Get<ushort>(); } set { Set(value); } }
        public int TimeBetweenReg { get { return Get<int>(); } set { Set(value); } }
        public IPInRegistrationContactType IPInRegistrationContact { get { return Get<IPInRegistrationContactType>(); } set { Set(value); } }
        public string SpecifiedIPForRegistrationContact { get { return Get<string>(); } set { Set(value); } }
        public GatewayParameter SIPFieldWithDID { get { return Get<GatewayParameter>(); } set { Set(value); } }
    }

    public partial class GatewayParameter : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
        public bool CanHaveDID { get { return Get<bool>(); } set { Set(value); } }
        public GatewayParameterValue[] PossibleValuesAsInbound { get { return Get<GatewayParameterValue[]>(); } set { Set(value); } }
        public GatewayParameterValue[] PossibleValuesAsOutbound { get { return Get<GatewayParameterValue[]>(); } set { Set(value); } }
        public GatewayParameterValue[] PossibleValuesAsSourceID { get { return Get<GatewayParameterValue[]>(); } set { Set(value); } }
    }

    public partial class GatewayParameterValue : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string Description { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class GatewayParameterBinding : ConfEntity
    {
        public GatewayParameter Param { get { return Get<GatewayParameter>(); } set { Set(value); } }
        public GatewayParameterValue Value { get { return Get<GatewayParameterValue>(); } set { Set(value); } }
        public string Custom { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class Codec : ConfEntity
    {
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string RFCName { get { return Get<string>(); } set { Set(value); } }
    }

    public partial class OutboundRule : ConfEntity
    {
        public static int MaxFieldLengthName = 50;
        const int RouteCount = 3;

        internal override string EntityName { get { return "OUTBOUNDRULE"; } }

        public string Name { get { return Get<string>(); } set { Set(value); } }
        public int Priority { get { return Get<int>(); } set { Set(value); } }
        public string Prefix { get { return Get<string>(); } set { Set(value); } }
        public string NumberLengthRanges { get { return Get<string>(); } set { Set(value); } }
        public DNRange[] DNRanges { get { return Get<DNRange[]>(); } set { Set(value); } }
        public Group[] DNGroups { get { return Get<Group[]>(); } set { Set(value); } }
        public DNRange CreateDNRange() { return new DNRange(); }

        /// <summary>The rule's routes, always RouteCount of them (callers index 0..2 and set each one's gateway).</summary>
        public OutboundRoute[] OutboundRoutes
        {
            get
            {
                OutboundRoute[] r = Get<OutboundRoute[]>();
                if (r.Length < RouteCount)
                {
                    r = r.Concat(Enumerable.Range(0, RouteCount - r.Length).Select(i => new OutboundRoute())).ToArray();
                    Set(r);
                }
                return r;
            }
        }
    }

    public partial class OutboundRoute : ConfEntity
    {
        public Gateway Gateway { get { return Get<Gateway>(); } set { Set(value); } }
        public string Prepend { get { return Get<string>(); } set { Set(value); } }
        public byte StripDigits { get { return Get<byte>(); } set { Set(value); } }
    }

    public partial class DNRange : ConfEntity
    {
        public string From { get { return Get<string>(); } set { Set(value); } }
        public string To { get { return Get<string>(); } set { Set(value); } }
    }
}
