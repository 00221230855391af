/*
 * Reads a gateway device template from an XML document into read-only properties. Each value is
 * paired with a FieldStatusType that records whether the template left the field out, set it, or
 * marked it read-only. Initialize gives every field here a default. LoadFromXml writes a field
 * only when its data/device node exists, so defaults remain for anything the template omits.
 * Scalar fields go through SetFieldFromXml and SetFieldStatusFromXml. Parameter bindings,
 * variables and codecs are matched against lists fetched from _phonesystem, and
 * VoipProviderTemplate builds on both steps by calling the base versions first.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    public partial class GatewayTemplate : Template
    {
        private string _Host;
        private int _Port;
        private int _Lines;
        private bool _SupportReinvite;
        private bool _SupportReplaces;
        private bool _Internal;
        private bool _DeliverAudio;
        private string _OutboundCallerID;
        private bool _UseContactField;
        private RequireRegistrationForType _RequireRegistrationFor;
        private GatewayType _Type;
        private bool _DestNumberInTo;
        private bool _DestNumberInRequestLineURI;
        private bool _DestNumberInRemotePartyIDCalled;
        /// <summary>
        /// Stays -1 when the template has no NumberOfExtensions field.
        /// </summary>
        private int _NumberOfExtensions;
        private MatchingStrategyType _MatchingStrategy;
        /// <summary>
        /// One-element array from Initialize; slot 0 stays null until a deviceconfig node supplies
        /// its inner text.
        /// </summary>
        private string[] _DeviceConfigDataStream;
        /// <summary>
        /// Taken from the deviceconfig node's filename attribute; "" when the node or the attribute
        /// is absent.
        /// </summary>
        private string _fileName;

        private GatewayTemplateParameterBinding[] _SourceIdentification;
        private GatewayTemplateParameterBinding[] _InboundParams;
        private GatewayTemplateParameterBinding[] _OutboundParams;
        private GatewayTemplateVariable[] _Variables;
        private Codec[] _Codecs;
        /// <summary>
        /// Each status below is Unspecified from Initialize, becomes ReadOnly when its node carries
        /// status="readonly", and Specified when the node exists with any other or no status.
        /// </summary>
        private FieldStatusType _HostFieldStatus;
        private FieldStatusType _PortFieldStatus;
        private FieldStatusType _LinesFieldStatus;
        private FieldStatusType _SupportReinviteFieldStatus;
        private FieldStatusType _SupportReplacesFieldStatus;
        private FieldStatusType _InternalFieldStatus;
        private FieldStatusType _DeliverAudioFieldStatus;
        private FieldStatusType _OutboundCallerIDFieldStatus;
        private FieldStatusType _UseContactFieldFieldStatus;
        private FieldStatusType _RequireRegistrationForFieldStatus;
        private FieldStatusType _TypeFieldStatus;
        private FieldStatusType _DestNumberInToFieldStatus;
        private FieldStatusType _DestNumberInRequestLineURIFieldStatus;
        private FieldStatusType _DestNumberInRemotePartyIDCalledFieldStatus;
        private FieldStatusType _MatchingStrategyFieldStatus;
        private FieldStatusType _NumberOfExtensionsFieldStatus;

        public String Host
        {
            get { return _Host; }
        }

        public FieldStatusType HostFieldStatus
        {
            get { return _HostFieldStatus; }
        }

        public Int32 Port
        {
            get { return _Port; }
        }

        public FieldStatusType PortFieldStatus
        {
            get { return _PortFieldStatus; }
        }

        public Int32 Lines
        {
            get { return _Lines; }
        }

        public FieldStatusType LinesFieldStatus
        {
            get { return _LinesFieldStatus; }
        }

        public Boolean SupportReinvite
        {
            get { return _SupportReinvite; }
        }

        public FieldStatusType SupportReinviteFieldStatus
        {
            get { return _SupportReinviteFieldStatus; }
        }

        public Boolean SupportReplaces
        {
            get { return _SupportReplaces; }
        }

        public FieldStatusType SupportReplacesFieldStatus
        {
            get { return _SupportReplacesFieldStatus; }
        }

        public Boolean Internal
        {
            get { return _Internal; }
        }

        public FieldStatusType InternalFieldStatus
        {
            get { return _InternalFieldStatus; }
        }

        public Boolean DeliverAudio
        {
            get { return _DeliverAudio; }
        }

        public FieldStatusType DeliverAudioFieldStatus
        {
            get { return _DeliverAudioFieldStatus; }
        }

        public String OutboundCallerID
        {
            get { return _OutboundCallerID; }
        }

        public FieldStatusType OutboundCallerIDFieldStatus
        {
            get { return _OutboundCallerIDFieldStatus; }
        }

        public Boolean UseContactField
        {
            get { return _UseContactField; }
        }

        public FieldStatusType UseContactFieldFieldStatus
        {
            get { return _UseContactFieldFieldStatus; }
        }

        public RequireRegistrationForType RequireRegistrationFor
        {
            get { return _RequireRegistrationFor; }
        }

        public FieldStatusType RequireRegistrationForFieldStatus
        {
            get { return _RequireRegistrationForFieldStatus; }
        }

        public GatewayType Type
        {
            get { return _Type; }
        }

        public FieldStatusType TypeFieldStatus
        {
            get { return _TypeFieldStatus; }
        }

        public Boolean DestNumberInTo
        {
            get { return _DestNumberInTo; }
        }

        public FieldStatusType DestNumberInToFieldStatus
        {
            get { return _DestNumberInToFieldStatus; }
        }

        public Int32 NumberOfExtensions
        {
            get { return _NumberOfExtensions; }
        }

        public FieldStatusType NumberOfExtensionsFieldStatus
        {
            get { return _NumberOfExtensionsFieldStatus; }
        }

        public Boolean DestNumberInRequestLineURI
        {
            get { return _DestNumberInRequestLineURI; }
        }

        public FieldStatusType DestNumberInRequestLineURIFieldStatus
        {
            get { return _DestNumberInRequestLineURIFieldStatus; }
        }

        public Boolean DestNumberInRemotePartyIDCalled
        {
            get { return _DestNumberInRemotePartyIDCalled; }
        }

        public FieldStatusType DestNumberInRemotePartyIDCalledFieldStatus
        {
            get { return _DestNumberInRemotePartyIDCalledFieldStatus; }
        }

        public MatchingStrategyType MatchingStrategy
        {
            get { return _MatchingStrategy; }
        }

        public FieldStatusType MatchingStrategyFieldStatus
        {
            get { return _MatchingStrategyFieldStatus; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes the template's
        /// copy.
        /// </summary>
        public string[] DeviceConfigDataStream
        {
            get { return _DeviceConfigDataStream; }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// This and the following array properties are empty, not null, when the template binds
        /// nothing; like DeviceConfigDataStream they hand out the stored array.
        /// </summary>
        public GatewayTemplateParameterBinding[] SourceIdentification
        {
            get { return _SourceIdentification; }
        }

        public GatewayTemplateParameterBinding[] InboundParams
        {
            get { return _InboundParams; }
        }

        public GatewayTemplateParameterBinding[] OutboundParams
        {
            get { return _OutboundParams; }
        }

        public GatewayTemplateVariable[] Variables
        {
            get { return _Variables; }
        }

        public Codec[] Codecs
        {
            get { return _Codecs; }
        }

        /// <summary>
        /// Lets a subclass choose the template subfolder; VoipProviderTemplate passes "provider".
        /// </summary>
        protected GatewayTemplate(PhoneSystem phonesystem, string Filename, string subfolder, XmlDocument doc)
			: base(phonesystem, Filename, subfolder, doc)
        {
        }

        /// <summary>
        /// Plain gateway templates use the "gateway" subfolder.
        /// </summary>
        internal GatewayTemplate(PhoneSystem phonesystem, string Filename, XmlDocument doc)
            : base(phonesystem, Filename, "gateway", doc)
        {
        }

        protected override void Initialize()
        {
            // Base defaults are set first, and the assignments below then cover every field this
            // class declares.
            base.Initialize();
            _Host = "";
            // Port 5060 and a single line are the values kept when the template names neither.
            _Port = 5060;
            _Lines = 1;
            _Type = GatewayType.Analog;
            _UseContactField = false;
            _RequireRegistrationFor = RequireRegistrationForType.NeverAuthenticate;
			_SupportReinvite = false;
            _SupportReplaces = false;
            _DestNumberInTo = true;
            _DestNumberInRequestLineURI = true;
            _DestNumberInRemotePartyIDCalled = false;
            // -1 remains unless a NumberOfExtensions node is read.
            _NumberOfExtensions = -1;
            _MatchingStrategy = MatchingStrategyType.StandardIpCheck;
            _Internal = false;
            _DeliverAudio = true;
            _OutboundCallerID = "";
            // Allocated here because LoadFromXml writes into index 0 rather than creating the
            // array.
            _DeviceConfigDataStream = new string[1];
            _fileName = "";
            // Unspecified marks a field whose node was never found; SetFieldStatusFromXml replaces
            // it only for present nodes.
            _HostFieldStatus = FieldStatusType.Unspecified;
            _PortFieldStatus = FieldStatusType.Unspecified;
            _LinesFieldStatus = FieldStatusType.Unspecified;
            _SupportReinviteFieldStatus = FieldStatusType.Unspecified;
            _SupportReplacesFieldStatus = FieldStatusType.Unspecified;
            _InternalFieldStatus = FieldStatusType.Unspecified;
            _DeliverAudioFieldStatus = FieldStatusType.Unspecified;
            _OutboundCallerIDFieldStatus = FieldStatusType.Unspecified;
            _UseContactFieldFieldStatus = FieldStatusType.Unspecified;
            _RequireRegistrationForFieldStatus = FieldStatusType.Unspecified;
            _TypeFieldStatus = FieldStatusType.Unspecified;
            _DestNumberInToFieldStatus = FieldStatusType.Unspecified;
            _DestNumberInRequestLineURIFieldStatus = FieldStatusType.Unspecified;
            _DestNumberInRemotePartyIDCalledFieldStatus = FieldStatusType.Unspecified;
            _MatchingStrategyFieldStatus = FieldStatusType.Unspecified;
            _NumberOfExtensionsFieldStatus = FieldStatusType.Unspecified;
            // Empty arrays keep the collection properties non-null even when a template has no
            // such elements.
            _SourceIdentification = new GatewayTemplateParameterBinding[0];
            _InboundParams = new GatewayTemplateParameterBinding[0];
            _OutboundParams = new GatewayTemplateParameterBinding[0];
            _Variables = new GatewayTemplateVariable[0];
            _Codecs = new Codec[0];
        }

        protected override void LoadFromXml(XmlDocument doc)
        {
            // The base template data is read first; everything below only touches fields declared
            // in this class.
            base.LoadFromXml(doc);
            // All paths are relative to the root element; SelectSingleNode yields the first match
            // or null, and a null node leaves both the field and its status unchanged.
            XmlNode pdHostNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='RegistrarHost']");
            XmlNode pdPortNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='RegistrarPort']");
            XmlNode pdLinesNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='NumberOfLines']");
            XmlNode pdGatewayTypeNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='TypeOfLines']");
            XmlNode pdRequireRegistrationForNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='RequireAuthFor']");
            XmlNode pdUseContactFieldNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='UseContactField']");
            XmlNode pdIsSupportReinviteNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IsSupportReinvite']");
            XmlNode pdIsSupportReplacesNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IsSupportReplaces']");
            XmlNode pdDestNumberIn_TONode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='DestNumberIn_TO']");
            XmlNode pdDestNumberIn_REQLINEURINode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='DestNumberIn_REQLINEURI']");
            XmlNode pdDestNumberIn_RPID_CALLEDNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='DestNumberIn_RPID_CALLED']");
            XmlNode pdIsInternalNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IsInternal']");
            XmlNode pdIsBindToMSNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IsBindToMS']");
            XmlNode pdMatchStrategyNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='MatchStrategy']");
            XmlNode pdDeviceConfigNode = doc.DocumentElement.SelectSingleNode("data/device/deviceconfig");
            XmlNode pdNumberOfExtensionsNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='NumberOfExtensions']");

            // Host is copied as raw text; Port and Lines go through overloads for int targets.
            SetFieldFromXml(pdHostNode, ref _Host, ref _HostFieldStatus);
            SetFieldFromXml(pdPortNode, ref _Port, ref _PortFieldStatus);
            SetFieldFromXml(pdLinesNode, ref _Lines, ref _LinesFieldStatus);

            if (pdGatewayTypeNode != null)
            {
                // Names are compared ignoring case, so "analog" or "bri" match too.
                if (string.Compare(pdGatewayTypeNode.InnerText, "Analog", true) == 0)
                    _Type = GatewayType.Analog;
                else if (string.Compare(pdGatewayTypeNode.InnerText, "BRI", true) == 0)
                    _Type = GatewayType.BRI;
                else if (string.Compare(pdGatewayTypeNode.InnerText, "T1", true) == 0)
                    _Type = GatewayType.T1;
                else if (string.Compare(pdGatewayTypeNode.InnerText, "E1", true) == 0)
                    _Type = GatewayType.E1;
                else
                {
                    // Text that is neither a known name nor an integer makes TryParse set t_type
                    // to 0, giving (GatewayType)0; a number is cast as is, so "7" becomes
                    // (GatewayType)7 even when no member has that value.
                    int t_type = 0; //default
                    int.TryParse(pdGatewayTypeNode.InnerText, out t_type);
                    _Type = (GatewayType)t_type;
                }
                // The status is recorded whenever the node exists, whichever branch chose the
                // type.
                SetFieldStatusFromXml(pdGatewayTypeNode, out _TypeFieldStatus);
            }

            if (pdRequireRegistrationForNode != null)
            {
                // Convert.ToInt32 throws FormatException on text that is not an integer, and the
                // exception leaves LoadFromXml before the fields below are read.
                int m_GatewayMode = Convert.ToInt32(pdRequireRegistrationForNode.InnerText);

                // Only 1 to 4 are mapped; any other number keeps the current value while the
                // status below is still set to Specified or ReadOnly.
                if (m_GatewayMode == 1)
                    _RequireRegistrationFor = RequireRegistrationForType.AllRequests;
                else if (m_GatewayMode == 2)
                    _RequireRegistrationFor = RequireRegistrationForType.AuthenticateByIPandPort;
                else if (m_GatewayMode == 3)
                    _RequireRegistrationFor = RequireRegistrationForType.AuthenticateByDDI;
                else if (m_GatewayMode == 4)
                    _RequireRegistrationFor = RequireRegistrationForType.NeverAuthenticate;
                SetFieldStatusFromXml(pdRequireRegistrationForNode, out _RequireRegistrationForFieldStatus);
            }
            // Boolean fields use another SetFieldFromXml overload with the same null and status
            // handling.
            SetFieldFromXml(pdUseContactFieldNode, ref _UseContactField, ref _UseContactFieldFieldStatus);
            SetFieldFromXml(pdIsSupportReinviteNode, ref _SupportReinvite, ref _SupportReinviteFieldStatus);
            SetFieldFromXml(pdIsSupportReplacesNode, ref _SupportReplaces, ref _SupportReplacesFieldStatus);
            SetFieldFromXml(pdDestNumberIn_TONode, ref _DestNumberInTo, ref _DestNumberInToFieldStatus);
            SetFieldFromXml(pdDestNumberIn_REQLINEURINode, ref _DestNumberInRequestLineURI, ref _DestNumberInRequestLineURIFieldStatus);
            SetFieldFromXml(pdDestNumberIn_RPID_CALLEDNode, ref _DestNumberInRemotePartyIDCalled, ref _DestNumberInRemotePartyIDCalledFieldStatus);
            SetFieldFromXml(pdIsInternalNode, ref _Internal, ref _InternalFieldStatus);
            // DeliverAudio is filled from the field named IsBindToMS.
            SetFieldFromXml(pdIsBindToMSNode, ref _DeliverAudio, ref _DeliverAudioFieldStatus);
            // Absent node keeps -1 from Initialize.
            SetFieldFromXml(pdNumberOfExtensionsNode, ref _NumberOfExtensions, ref _NumberOfExtensionsFieldStatus);

            if (pdMatchStrategyNode != null)
            {
                // Same parsing as RequireAuthFor: non-integer text throws FormatException.
                int m_MatchStrategy = Convert.ToInt32(pdMatchStrategyNode.InnerText);

                // Only 1 and 2 are mapped; other numbers keep the current strategy but still mark
                // the field as present.
                if (m_MatchStrategy == 1)
                    _MatchingStrategy = MatchingStrategyType.StandardIpCheck;
                else if (m_MatchStrategy == 2)
                    _MatchingStrategy = MatchingStrategyType.RPIDMatching;

                SetFieldStatusFromXml(pdMatchStrategyNode, out _MatchingStrategyFieldStatus);
            }
            // The device configuration has no status field; its whole inner text is stored and
            // only the filename attribute is read beside it.
            if (pdDeviceConfigNode != null)
            {
                _DeviceConfigDataStream[0] = pdDeviceConfigNode.InnerText;
                string m_FileName;
                if (pdDeviceConfigNode.Attributes["filename"] != null)
                    m_FileName = pdDeviceConfigNode.Attributes["filename"].Value;
                else
                    m_FileName = "";
                _fileName = m_FileName;
            }

            // The phone system's parameter list is fetched once and shared by the three
            // LoadParameters calls below.
            GatewayParameter[] m_AllParameters = _phonesystem.GetGatewayParameters();
            _phonesystem.GetGatewayParameterValues();

            // Each binding list is rebuilt from the document and replaces the empty default array.
            _SourceIdentification = LoadParameters(doc, "Source", m_AllParameters);
            _InboundParams = LoadParameters(doc, "ParameterIn", m_AllParameters);
            _OutboundParams = LoadParameters(doc, "ParameterOut", m_AllParameters);
            LoadVariables(doc);
            LoadCodecs(doc);
        }

        /// <summary>
        /// Copies the node's InnerText verbatim, so an empty element gives "", and then sets its
        /// status; with a null node both ref arguments keep their values.
        /// </summary>
        protected void SetFieldFromXml(XmlNode n, ref string Field, ref FieldStatusType StatusType)
        {
            if (n != null)
            {
                Field = n.InnerText;
                SetFieldStatusFromXml(n, out StatusType);
            }
        }

        /// <summary>
        /// Returns ReadOnly only when an attribute named exactly status has exactly the value
        /// readonly, compared case-sensitively; any other or missing status yields Specified. n
        /// must be non-null, and each caller here checks that before calling.
        /// </summary>
        protected void SetFieldStatusFromXml(XmlNode n, out FieldStatusType StatusType)
        {
            for (int i = 0; i < n.Attributes.Count; i++)
            {
                if (n.Attributes.Item(i).Name == "status" && n.Attributes.Item(i).Value == "readonly")
                {
                    StatusType = FieldStatusType.ReadOnly;
                    return;
                }
            }
            StatusType = FieldStatusType.Specified;
        }

        /// <summary>
        /// Turns every data/device field whose name equals ParamType into a binding. For example,
        /// &lt;field name="ParameterIn" parameter="P" custom="c"&gt;V&lt;/field&gt; finds parameter
        /// P by name, looks up V among its inbound values and binds them with custom value c and
        /// read-only false. Nodes that fail any lookup are skipped without error, and results keep
        /// document order.
        /// </summary>
        protected GatewayTemplateParameterBinding[] LoadParameters(XmlDocument doc, string ParamType, GatewayParameter[] Parameters)
        {
            List<GatewayTemplateParameterBinding> result = new List<GatewayTemplateParameterBinding>();

            foreach (XmlNode pdParameterNode in doc.DocumentElement.SelectNodes(String.Format("data/device/field[@name='{0}']", ParamType)))
            {
                // Missing attributes become null; custom and status may stay null and are passed
                // on or tested as such.
                string SourceParamName = pdParameterNode.Attributes["parameter"] == null ? null : pdParameterNode.Attributes["parameter"].Value;
                string CustomValue = pdParameterNode.Attributes["custom"] == null ? null : pdParameterNode.Attributes["custom"].Value;
                string status = pdParameterNode.Attributes["status"] == null ? null : pdParameterNode.Attributes["status"].Value;

                // A node with no parameter attribute cannot be resolved and is ignored.
                if (SourceParamName != null)
                {
                    int i = 0;
                    // Linear, case-insensitive search where the first matching name wins; i equal
                    // to Parameters.Length means no match and the node is dropped.
                    while (i < Parameters.Length && String.Compare(Parameters[i].Name, SourceParamName, true) != 0)
                        i++;

                    if (i < Parameters.Length)
                    {
                        GatewayParameterValue[] AllValues;

                        // "Source" and "ParameterIn" select their own value lists; any other
                        // ParamType, here "ParameterOut", uses the outbound list.
                        if (ParamType.Equals("Source"))
                            AllValues = Parameters[i].PossibleValuesAsSourceID;
                        else if (ParamType.Equals("ParameterIn"))
                            AllValues = Parameters[i].PossibleValuesAsInbound;
                        else
                            AllValues = Parameters[i].PossibleValuesAsOutbound;

                        int j = 0;
                        // The node's text must name one of the allowed values, ignoring case; an
                        // unknown value drops the node.
                        while (j < AllValues.Length && String.Compare(AllValues[j].Name, pdParameterNode.InnerText, true) != 0)
                            j++;

                        if (j < AllValues.Length)
                        {
                            // string.Compare with a null status is non-zero, so a missing status
                            // means not read-only; unlike SetFieldStatusFromXml this test ignores
                            // case, so "ReadOnly" also counts.
                            Byte ReadOnly = (Byte)(String.Compare(status, "readonly", true) == 0 ? 1 : 0);
                            result.Add(new GatewayTemplateParameterBinding(_phonesystem, Parameters[i], AllValues[j], CustomValue, ReadOnly != 0));
                        }
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Builds one GatewayTemplateVariable per named variable element, in document order,
        /// passing the node itself to the constructor, and replaces _Variables with the result.
        /// </summary>
        protected void LoadVariables(XmlDocument doc)
        {
            List<GatewayTemplateVariable> result = new List<GatewayTemplateVariable>();

            // The [@name] predicate ensures every selected node has the attribute read below.
            foreach (XmlNode pdVariableNode in doc.DocumentElement.SelectNodes("data/device/variable[@name]"))
            {
                string Name = pdVariableNode.Attributes["name"].Value;

                if (Name != null)
                    result.Add(new GatewayTemplateVariable(_phonesystem, Name, pdVariableNode));
            }
            _Variables = result.ToArray();
        }

        /// <summary>
        /// Resolves the template's codec names against the phone system's codec list and replaces
        /// _Codecs with the matches.
        /// </summary>
        protected void LoadCodecs(XmlDocument doc)
        {
            Codec[] all = _phonesystem.GetCodecs();
            List<Codec> result = new List<Codec>();

            // Order follows the template: rfcnames B then A yield B's codecs before A's whatever
            // order GetCodecs uses.
            foreach (XmlAttribute attr in doc.DocumentElement.SelectNodes("data/device/codecs/codec/@rfcname"))
            {
                string sRFCName = attr.Value;

                // Every system codec whose RFCName matches ignoring case is appended, so a
                // repeated rfcname adds the codec twice and an unknown name adds nothing.
                foreach (Codec c in all)
                    if (string.Compare(c.RFCName, sRFCName, true) == 0)
                        result.Add(c);
            }
            _Codecs = result.ToArray();
        }
    }
}
