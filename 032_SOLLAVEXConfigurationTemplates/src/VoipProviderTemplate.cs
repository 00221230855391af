/*
 * Extends the gateway template with VoIP provider settings: proxy and STUN hosts and ports,
 * authentication password and ThirdAuth, registration interval and the IpInContactReg pair.
 * Initialize and LoadFromXml each run the GatewayTemplate version first, so all gateway fields
 * come from the same document before the provider fields are read. Each provider value has a
 * FieldStatusType filled by the inherited SetFieldFromXml overloads, so a missing node leaves both
 * value and status as they were.
 */
using System;
using System.Xml;

namespace SOLLAVEX.Configuration.Templates
{
    public class VoipProviderTemplate : GatewayTemplate
    {
        private string _ProxyHost;
        private string _StunServerHost;
        private string _AuthID;
        private string _AuthPassword;
        private UInt16 _StunServerPort;
        private UInt16 _ProxyPort;
        private Int32 _TimeBetweenReg;
        /// <summary>
        /// Not set in Initialize, so this stays 0 and the value string below stays null until their
        /// nodes are read.
        /// </summary>
        private Int32 _IpInContactReg;
        private string _IpInContactRegValue;

        /// <summary>
        /// None of these statuses is assigned in Initialize; they hold FieldStatusType's zero value
        /// until a matching node is found.
        /// </summary>
        private FieldStatusType _ProxyHostFieldStatus;
        private FieldStatusType _StunServerHostFieldStatus;
        private FieldStatusType _AuthIDFieldStatus;
        private FieldStatusType _AuthPasswordFieldStatus;
        private FieldStatusType _StunServerPortFieldStatus;
        private FieldStatusType _ProxyPortFieldStatus;
        private FieldStatusType _TimeBetweenRegFieldStatus;
        private FieldStatusType _IpInContactRegFieldStatus;
        private FieldStatusType _IpInContactRegValueFieldStatus;
        private string _ThirdAuth;
        private FieldStatusType _ThirdAuthFieldStatus;

        /// <summary>
        /// A separate authentication ID for the line (field ThirdAuth), "" when the template has none.
        /// </summary>
        public string ThirdAuth
        {
            get { return _ThirdAuth; }
        }

        public FieldStatusType ThirdAuthFieldStatus
        {
            get { return _ThirdAuthFieldStatus; }
        }

        public String ProxyHost
        {
            get { return _ProxyHost; }
        }

        public FieldStatusType ProxyHostFieldStatus
        {
            get { return _ProxyHostFieldStatus; }
        }

        public UInt16 ProxyPort
        {
            get { return _ProxyPort; }
        }

        public FieldStatusType ProxyPortFieldStatus
        {
            get { return _ProxyPortFieldStatus; }
        }

        public String StunServerHost
        {
            get { return _StunServerHost; }
        }

        public FieldStatusType StunServerHostFieldStatus
        {
            get { return _StunServerHostFieldStatus; }
        }

        public UInt16 StunServerPort
        {
            get { return _StunServerPort; }
        }

        public FieldStatusType StunServerPortFieldStatus
        {
            get { return _StunServerPortFieldStatus; }
        }

        public String AuthID
        {
            get { return _AuthID; }
        }

        public FieldStatusType AuthIDFieldStatus
        {
            get { return _AuthIDFieldStatus; }
        }

        public String AuthPassword
        {
            get { return _AuthPassword; }
        }

        public FieldStatusType AuthPasswordFieldStatus
        {
            get { return _AuthPasswordFieldStatus; }
        }

        public Int32 TimeBetweenReg
        {
            get { return _TimeBetweenReg; }
        }

        public FieldStatusType TimeBetweenRegFieldStatus
        {
            get { return _TimeBetweenRegFieldStatus; }
        }

        public Int32 IpInContactReg
        {
            get { return _IpInContactReg; }
        }

        public FieldStatusType IpInContactRegFieldStatus
        {
            get { return _IpInContactRegFieldStatus; }
        }

        public string IpInContactRegValue
        {
            get { return _IpInContactRegValue; }
        }

        public FieldStatusType IpInContactRegValueFieldStatus
        {
            get { return _IpInContactRegValueFieldStatus; }
        }

        /// <summary>
        /// Provider templates use the "provider" subfolder, passed through the protected
        /// GatewayTemplate constructor.
        /// </summary>
        internal VoipProviderTemplate(PhoneSystem phonesystem, string Filename, XmlDocument doc)
            : base(phonesystem, Filename, "provider", doc)
        {
        }

        protected override void Initialize()
        {
            // Gateway defaults are set first; the lines below only add provider fields.
            base.Initialize();
            _ProxyHost = "";
            // Proxy and STUN ports both default to 5060 when the template omits them.
            _ProxyPort = 5060;
            _StunServerHost = "";
            _StunServerPort = 5060;
            // 600 remains unless a TimeBetweenRegistration field is found.
            _TimeBetweenReg = 600;
            _AuthID = "";
            _AuthPassword = "";
            _ThirdAuth = "";
        }

        protected override void LoadFromXml(XmlDocument doc)
        {
            // Loads all gateway fields, bindings, variables and codecs from the same document
            // before the provider fields.
            base.LoadFromXml(doc);
            XmlNode prProxyNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='ProxyHost']");
            XmlNode prProxyPortNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='ProxyPort']");
            XmlNode prStunNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='StunServerHost']");
            XmlNode prStunPortNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='StunServerPort']");
            // The password is read from the field named LineAuthenticationPassword.
            XmlNode prPasswordNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='LineAuthenticationPassword']");
            XmlNode prTimeBetweenRegNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='TimeBetweenRegistration']");
            XmlNode prIpInContactRegNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IpInContactReg']");
            XmlNode prIpInContactRegValueNode = doc.DocumentElement.SelectSingleNode("data/device/field[@name='IpInContactRegValue']");

            SetFieldFromXml(prProxyNode, ref _ProxyHost, ref _ProxyHostFieldStatus);
            // The port fields go through a UInt16 overload, while hosts and passwords are copied
            // as raw text.
            SetFieldFromXml(prProxyPortNode, ref _ProxyPort, ref _ProxyPortFieldStatus);
            SetFieldFromXml(prStunNode, ref _StunServerHost, ref _StunServerHostFieldStatus);
            SetFieldFromXml(prStunPortNode, ref _StunServerPort, ref _StunServerPortFieldStatus);
            SetFieldFromXml(prPasswordNode, ref _AuthPassword, ref _AuthPasswordFieldStatus);
            // TimeBetweenReg and IpInContactReg use the int overload; IpInContactRegValue is kept
            // as text.
            SetFieldFromXml(prTimeBetweenRegNode, ref _TimeBetweenReg, ref _TimeBetweenRegFieldStatus);
            SetFieldFromXml(prIpInContactRegNode, ref _IpInContactReg, ref _IpInContactRegFieldStatus);
            SetFieldFromXml(prIpInContactRegValueNode, ref _IpInContactRegValue, ref _IpInContactRegValueFieldStatus);
            // ThirdAuth is looked up inline with the same path pattern as the fields above.
            SetFieldFromXml(doc.DocumentElement.SelectSingleNode("data/device/field[@name='ThirdAuth']"), ref _ThirdAuth, ref _ThirdAuthFieldStatus);
        }
    }
}
