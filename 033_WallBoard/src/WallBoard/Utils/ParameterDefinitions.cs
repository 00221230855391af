/*
 * Declares a catalogue of named settings as public static ParameterObj fields. Each field is built
 * from a key string, a readable description, a ParameterType tag and a default value. The fields
 * are grouped by region into system-wide telephony options, dial codes, per-extension options,
 * registration timestamps, provisioning, time, security, notification and queue settings. Nothing
 * in this class reads or stores a setting's current value; it only names and describes the
 * settings. Static initialisers run in textual order, before any field is first used, so every
 * ParameterObj exists by the time code reads it through the class name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLLAVEX.Configuration;

namespace WallBoard.Utils
{
    public partial class ParameterDefinitions
    {
        /// <summary>
        /// Has an empty body. Every field is static, so an instance carries no data of its own and
        /// the fields are reached through the class name.
        /// </summary>
        public ParameterDefinitions()
        {

        }

        #region BRIVOLIA vars
        /// <summary>
        /// The fourth argument is the default value. Across this class it is passed as an int, a
        /// non-empty string or an empty string, so the constructor must accept it untyped, through
        /// object or matching overloads. Here the default is the empty string.
        /// </summary>
        public static ParameterObj OperatorExt = new ParameterObj("OPERATOR", "Operator extension number", ParameterType.String, "");
        /// <summary>
        /// 5060 is the standard port for unencrypted SIP signalling.
        /// </summary>
        public static ParameterObj SipPort = new ParameterObj("SIPPORT", "Sip Port", ParameterType.Int, 5060);
        /// <summary>
        /// Together with LastLocalPort this bounds the port range for internal calls. With the
        /// defaults 7000 and 7499 the range spans 500 ports if both ends count. Nothing here checks
        /// that the first bound stays at or below the last.
        /// </summary>
        public static ParameterObj FirstLocalPort = new ParameterObj("FIRSTLOCALPORT", "First port to use for internal calls", ParameterType.Int, 7000);
        public static ParameterObj LastLocalPort = new ParameterObj("LASTLOCALPORT", "Last port to use for internal calls", ParameterType.Int, 7499);
        /// <summary>
        /// Together with LastExtPort this bounds the range for external calls: 9000 to 9049 is 50
        /// ports if both ends count. With the defaults, neither range overlaps the other or
        /// includes SipPort's 5060.
        /// </summary>
        public static ParameterObj FirstExtPort = new ParameterObj("FIRSTEXTPORT", "First port to use for external calls", ParameterType.Int, 9000);
        public static ParameterObj LastExtPort = new ParameterObj("LASTEXTPORT", "Last port to use for external calls", ParameterType.Int, 9049);
        /// <summary>
        /// This field and the four after it describe the outgoing SMTP server and its sender
        /// identity. All five default to empty strings, and the port is tagged String rather than
        /// Int, unlike SipPort.
        /// </summary>
        public static ParameterObj MailServer = new ParameterObj("MLSRVADDR", "SMTP server address", ParameterType.String, "");
        public static ParameterObj MailPort = new ParameterObj("MLSRVPORT", "SMTP server port", ParameterType.String, "");
        public static ParameterObj ReplyAddr = new ParameterObj("MLFROMADDR", "Senders e-mail address for notifications", ParameterType.String, "");
        public static ParameterObj MailSvUser = new ParameterObj("MLSRVUSER", "Username for accessing SMTP server", ParameterType.String, "");
        public static ParameterObj MailSvPass = new ParameterObj("MLSRVPASSWORD", "Password for accessing SMTP server", ParameterType.String, "");
        /// <summary>
        /// The notification flag is tagged String and defaults to an empty string rather than a
        /// numeric 0 or 1.
        /// </summary>
        public static ParameterObj NotiFyUserWhenExtAdd = new ParameterObj("EXTCRNOTIFY", "Notify the User when Extension is Added", ParameterType.String, "");

        /// <summary>
        /// There are three STUN server slots, each with a matching port field below. Only the third
        /// slot has non-empty defaults, for both host and port.
        /// </summary>
        public static ParameterObj StunServer = new ParameterObj("STUNSRV", "Default STUN server address/port", ParameterType.String, "");
        public static ParameterObj SecondStunServer = new ParameterObj("STUNSRV2", "Default second STUN server address/port", ParameterType.String, "");
        public static ParameterObj ThirdStunServer = new ParameterObj("STUNSRV3", "Default third STUN server address/port", ParameterType.String, "stun3.brivolia.com");
        /// <summary>
        /// The STUN port fields carry the Int tag but pass strings as defaults. The compiler does
        /// not tie a default's runtime type to its tag, so code reading these defaults receives a
        /// string, empty for the first two slots.
        /// </summary>
        public static ParameterObj StunPort = new ParameterObj("STUNSRVPORT", "Default STUN server port", ParameterType.Int, "");
        public static ParameterObj SecondStunPort = new ParameterObj("STUNSRV2PORT", "Default second STUN server port", ParameterType.Int, "");
        /// <summary>
        /// 3478 is the standard STUN port number, given here as the string "3478" rather than an
        /// int.
        /// </summary>
        public static ParameterObj ThirdStunPort = new ParameterObj("STUNSRV3PORT", "Default third STUN server port", ParameterType.Int, "3478");
        /// <summary>
        /// StunTimeout is in milliseconds and StunCheck in seconds, according to their
        /// descriptions. Reading one in the other's unit scales the interval by a factor of 1000.
        /// </summary>
        public static ParameterObj StunTimeout = new ParameterObj("STUNTOUT", "Timeout time for STUN response, ms", ParameterType.Int, "");
        public static ParameterObj StunCheck = new ParameterObj("STUNTCHECK", "Recheck external IP every, sec", ParameterType.Int, "");

        /// <summary>
        /// These are temporary counterparts of the three STUN server fields above, with keys formed
        /// by appending TMP. They have no port fields of their own, and all three default to empty
        /// strings.
        /// </summary>
        public static ParameterObj TMPStunServer = new ParameterObj("STUNSRVTMP", "Default Temporary STUN server address/port", ParameterType.String, "");
        public static ParameterObj TMPSecondStunServer = new ParameterObj("STUNSRV2TMP", "Default Temporary second STUN server address/port", ParameterType.String, "");
        public static ParameterObj TMPThirdStunServer = new ParameterObj("STUNSRV3TMP", "Default Temporary third STUN server address/port", ParameterType.String, "");

        /// <summary>
        /// The flag is a String-tagged key with an empty default. BlinfExp further down carries the
        /// same description text under a different key.
        /// </summary>
        public static ParameterObj StunDisabled = new ParameterObj("STUNDISABLED", "Flag used to inform PBX about the Stun disabled status", ParameterType.String, "");

        public static ParameterObj AllowExtSip = new ParameterObj("ALLOWOUTBOUNDSIP", "Allow calls to external SIP URIs", ParameterType.String, "");
        public static ParameterObj SipDomain = new ParameterObj("SIPDOMAIN", "Sip Domain name", ParameterType.String, "");
        /// <summary>
        /// The international and national prefixes are kept as two separate String keys, both
        /// defaulting to empty.
        /// </summary>
        public static ParameterObj IntPrefix = new ParameterObj("INTERNATIONALPREFIX", "International Prefix", ParameterType.String, "");
        public static ParameterObj NatPrefix = new ParameterObj("NATIONALPREFIX", "National prefix", ParameterType.String, "");
        /// <summary>
        /// Unlike most keys, this key is written in mixed case. Any lookup that compares keys
        /// case-sensitively must use it exactly as written. SystemLoggingLevel further down is a
        /// separate key.
        /// </summary>
        public static ParameterObj LoggingLevel = new ParameterObj("LogLevel", "Allows you to decide the amount of detail to report into the log files", ParameterType.String, "");
        /// <summary>
        /// The flag is tagged Int with the numeric default 0. MseAddress beside it is a separate
        /// String key with an empty default.
        /// </summary>
        public static ParameterObj MseUseIvr = new ParameterObj("MSE_USEIVR", "Using MS Exchange IVR", ParameterType.Int, 0);
        public static ParameterObj MseAddress = new ParameterObj("MSE_ADDRESS", "Address of the MS Exchange IVR", ParameterType.String, "");
        public static ParameterObj IvrPromptPath = new ParameterObj("IVRPROMPTPATH", "Path for the ivr prompt file", ParameterType.String, "");
        /// <summary>
        /// The default is the int -1, a value no non-negative index can take, even though the tag
        /// is String. CountryNameIndex on the next line keeps the name for the same country index
        /// under its own key.
        /// </summary>
        public static ParameterObj CountryIndex = new ParameterObj("COUNTRYCODE", "Country index for e164 Number processing", ParameterType.String, -1);
        public static ParameterObj CountryNameIndex = new ParameterObj("COUNTRYINDEXNAME", "Country name for the country index", ParameterType.String, "");
        /// <summary>
        /// The removal flag defaults to the int 0 under a String tag. It belongs with CountryIndex,
        /// as RemoveAreaCode belongs with AreaCode.
        /// </summary>
        public static ParameterObj RemoveCountryCode = new ParameterObj("REMOVECOUNTRYCODE", "Remove if same Country", ParameterType.String, 0);
        public static ParameterObj AreaCode = new ParameterObj("AREACODE", "Area Code", ParameterType.String, "");
        /// <summary>
        /// This flag is paired with AreaCode above in the same way RemoveCountryCode is paired with
        /// the country index.
        /// </summary>
        public static ParameterObj RemoveAreaCode = new ParameterObj("REMOVEAREACODE", "Remove if same Area Code", ParameterType.String, 0);
        public static ParameterObj Prefix = new ParameterObj("PREFIX", "Add Prefix", ParameterType.String, "");
        /// <summary>
        /// From here on, many String-tagged fields use the int 0 as their default rather than an
        /// empty string.
        /// </summary>
        public static ParameterObj AllowNonSequentialPorts = new ParameterObj("MSALLOWNONSEQUENTIALPORTS", "Allow non-sequental RTP port", ParameterType.String, 0);
        /// <summary>
        /// The music-on-hold files use five keys: the base key plus versions suffixed 1 to 4. Each
        /// is a separate String field with an empty default.
        /// </summary>
        public static ParameterObj MusicOnHoldFile = new ParameterObj("MUSICONHOLDFILE", "Music file for music on hold", ParameterType.String, "");
        public static ParameterObj MusicOnHoldFile1 = new ParameterObj("MUSICONHOLDFILE1", "Music file 1 for music on hold", ParameterType.String, "");
        public static ParameterObj MusicOnHoldFile2 = new ParameterObj("MUSICONHOLDFILE2", "Music file 2 for music on hold", ParameterType.String, "");
        public static ParameterObj MusicOnHoldFile3 = new ParameterObj("MUSICONHOLDFILE3", "Music file 3 for music on hold", ParameterType.String, "");
        public static ParameterObj MusicOnHoldFile4 = new ParameterObj("MUSICONHOLDFILE4", "Music file 4 for music on hold", ParameterType.String, "");
        /// <summary>
        /// The behaviour selector and the per-call randomise flag both default to the int 0 under a
        /// String tag.
        /// </summary>
        public static ParameterObj MusicOnHoldBehaviour = new ParameterObj("MUSICONHOLDBEHAVIOUR", "Control behaviour for music on hold", ParameterType.String, 0);
        public static ParameterObj RandomMusicPerCall = new ParameterObj("RANDOMMUSICPERCALL", "Randomize music on hold per call", ParameterType.String, 0);
        public static ParameterObj ShowExtWeakPass = new ParameterObj("SHOWEXTWEAKPASS", "Show extensions which have weak password", ParameterType.String, "");
        /// <summary>
        /// The key is the plain mixed-case word shown, not an upper-case token like most others.
        /// UseTunnel and BlockRemoteTunnelConn further down are the other tunnel-related keys.
        /// </summary>
        public static ParameterObj TunnelPwd = new ParameterObj("Password", "Password for tunnel", ParameterType.String, "");
        // VARS START 
        public static ParameterObj DialCodePark = new ParameterObj("PARK", "Park dial code", ParameterType.String, "*0");          //*0
        /// <summary>
        /// The twelve dial-code defaults in this group are all distinct, and none is the leading
        /// part of another. For example, "*6" is not itself a code, so *60 through *64 do not
        /// collide with a shorter code.
        /// </summary>
        public static ParameterObj DialCodeUnpark = new ParameterObj("UNPARK", "Unpark dial code", ParameterType.String, "*1"); //*1 
        /// <summary>
        /// "*20*" is the only dial-code default that ends with an asterisk.
        /// </summary>
        public static ParameterObj DialCodePickup = new ParameterObj("PICKUP", "Pickup dial code", ParameterType.String, "*20*");        //*20*
        public static ParameterObj DialCodeProfileStatus = new ParameterObj("DIALCODEPROFILE", "Change Profile Status", ParameterType.String, "*3"); //*3  
        public static ParameterObj DialCodeVMail = new ParameterObj("VMAIL", "VMail dial code", ParameterType.String, "*4");//*4
        /// <summary>
        /// *60, *61, *62, *63 and the later *64 all start with "*6". A new code of exactly "*6"
        /// would be the leading part of all five.
        /// </summary>
        public static ParameterObj DialCodeSetAvailable = new ParameterObj("SETAVAILABLE", "SetAvailable dial code", ParameterType.String, "*60");  //*60 
        public static ParameterObj DialCodeSetAway = new ParameterObj("SETAWAY", "SetAway dial code", ParameterType.String, "*61"); //*61    
        public static ParameterObj DialCodeLoggedInQueue = new ParameterObj("LOGGEDINQUEUE", "LoggedInQueue dial code", ParameterType.String, "*62");   //*62           
        public static ParameterObj DialCodeLoggedOutQueue = new ParameterObj("LOGGEDOUTQUEUE", "LoggedOutQueue dial code", ParameterType.String, "*63");  //*63            
        /// <summary>
        /// Unlike its neighbours, this declaration has no trailing comment repeating its default,
        /// "*9".
        /// </summary>
        public static ParameterObj DialCodeIntercom = new ParameterObj("INTERCOM", "Intercom dial code", ParameterType.String, "*9");
        /// <summary>
        /// "**" is the only dial-code default made of two asterisks with no digit.
        /// </summary>
        public static ParameterObj DialCodeBillingCode = new ParameterObj("BILLINGCODE", "BillingCode dial code", ParameterType.String, "**");  //**
        public static ParameterObj DialCodeOutOffice = new ParameterObj("DIALCODEOUTOFFICE", "Out of Office dial code", ParameterType.String, "*64"); //*64 

        /// <summary>
        /// The web server login name and password are two String keys, both defaulting to empty
        /// strings.
        /// </summary>
        public static ParameterObj AdminID = new ParameterObj("WEBSERVERUSER", "The admin ID", ParameterType.String, "");
        public static ParameterObj AdminPass = new ParameterObj("WEBSERVERPASS", "The admin pass", ParameterType.String, "");

        // VARS END

        public static ParameterObj CurrPromptName = new ParameterObj("ACPRMSET", "The name of currently active prompts set", ParameterType.String, "");
        /// <summary>
        /// The time of the last prompt change is tagged String, so any date value is kept in text
        /// form. It sits beside CurrPromptName, the active prompt set's name.
        /// </summary>
        public static ParameterObj PromptDateTime = new ParameterObj("PRMUPDTM", "Time of the last changing within the prompts settings", ParameterType.String, "");
        /// <summary>
        /// The extension number length is tagged String with an empty default, not Int.
        /// </summary>
        public static ParameterObj ExtNoLength = new ParameterObj("ENL", "Extension number length", ParameterType.String, "");
        /// <summary>
        /// Both this flag and the one after it carry the Int tag but pass an empty string as their
        /// default.
        /// </summary>
        public static ParameterObj AppCIDQueue = new ParameterObj("APPENDCIDQUEUE", "Adds the queue name to the inbound caller ID so that users can identify on which queue a user called", ParameterType.Int, "");
        public static ParameterObj AllFWToExtFrmGrp = new ParameterObj("ALLOWFWDTOEXTFROMGRP", "Allows members of ring groups and queue to forward all calls to external numbers. Requires that the gateway must be able to and configured to accept a call ONLY when the calle has answered the call", ParameterType.Int, "");
        /// <summary>
        /// The description literal contains an embedded carriage return, a line feed and a long run
        /// of spaces. All of these become part of the description text.
        /// </summary>
        public static ParameterObj EnKeepAlive = new ParameterObj("KEEPALIVEENABLED", "Allow BRIVOLIA to send keep alives to a VoIP provider and is\r\n                                                                        used in situations were static port mappings are not possible.", ParameterType.Int, 0);
        /// <summary>
        /// MsExtAddress and CMExtAddress share one description, as do MsExtInterface and
        /// CMExtInterface. Only the MS and CM key prefixes tell each pair apart.
        /// </summary>
        public static ParameterObj MsExtAddress = new ParameterObj("MSEXTERNALADDRESS", "Public IP to specify in Contact and SDP for external entities", ParameterType.String, "");
        public static ParameterObj CMExtAddress = new ParameterObj("CMEXTERNALADDRESS", "Public IP to specify in Contact and SDP for external entities", ParameterType.String, "");
        public static ParameterObj MsExtInterface = new ParameterObj("MSEXTERNALINTERFACE", "Network card to use to communicate with external entities.", ParameterType.String, "");
        public static ParameterObj CMExtInterface = new ParameterObj("CMEXTERNALINTERFACE", "Network card to use to communicate with external entities.", ParameterType.String, "");
        /// <summary>
        /// The description text matches StunDisabled's, but the key differs. The two fields can
        /// only be told apart by key.
        /// </summary>
        public static ParameterObj BlinfExp = new ParameterObj("MS_BLINDEXTPORTS", "Flag used to inform PBX about the Stun disabled status", ParameterType.String, "");
        /// <summary>
        /// The CDR output type and the call history interval are tagged Int with the numeric
        /// default 0.
        /// </summary>
        public static ParameterObj CDREnable = new ParameterObj("CDRENABLE", "Specify the type of cdr output type", ParameterType.Int, 0);
        public static ParameterObj CallHistInt = new ParameterObj("CALLHISTITERIVL", "Specify the call history interval", ParameterType.Int, 0);
        /// <summary>
        /// From here on, String-tagged path, host and flag fields commonly default to the int 0.
        /// </summary>
        public static ParameterObj PrependApp = new ParameterObj("PREPENDNAMETOCID", "Set prepend append", ParameterType.String, 0);
        public static ParameterObj RecPath = new ParameterObj("CALLRECORDSROOT", "Specify the path to the recordings root directory", ParameterType.String, 0);
        public static ParameterObj FaxServHost = new ParameterObj("FAXSERVERHOST", "Specify the fax server host", ParameterType.String, 0);
        public static ParameterObj ShowPassw = new ParameterObj("SHOWPASSW", "Specify if the extension password should be shown", ParameterType.String, 0);
        public static ParameterObj SwitchSRTP = new ParameterObj("SWITCHSRTP", "Switch on/off SRTP stream", ParameterType.String, 0);
        /// <summary>
        /// The busy prompt flag is a String key with the int 0 as its default.
        /// </summary>
        public static ParameterObj BusyPrompt = new ParameterObj("BUSYPROMPT", "Play Busy prompt when extension is busy", ParameterType.String, 0);

        /// <summary>
        /// The voicemail dial-out flag is a String key with the int 0 default.
        /// </summary>
        public static ParameterObj EnOutCallsVM = new ParameterObj("VMDIALOUTENABLED", "Enable Outgoing calls in Voicemail Menu", ParameterType.String, 0);

        //This needs to be saved as a config parameter and not in the extenecsion parameter
        public static ParameterObj SP = new ParameterObj("SP_BRIVOLIA", "The installed service pack version.", ParameterType.String, 0);
        /// <summary>
        /// The default " SP. " has a leading and a trailing space. Trimming it would change the
        /// stored text.
        /// </summary>
        public static ParameterObj SPVersionDescr = new ParameterObj("SP_VERSDESC", "The installed service pack version description.", ParameterType.String, " SP. ");
        /// <summary>
        /// SPSvn and PhoneDevicesVers both default to the int 0 under a String tag.
        /// </summary>
        public static ParameterObj SPSvn = new ParameterObj("SPSVN_VERS", "The installed service pack major version", ParameterType.String, 0);
        public static ParameterObj PhoneDevicesVers = new ParameterObj("PHONEDEVICESVERSION", "The phone devices version", ParameterType.String, 0);

        #endregion

        #region Ext Vars
        /// <summary>
        /// The available and custom1 profiles each have one timeout key and one busy-detection key,
        /// four fields in all.
        /// </summary>
        public static ParameterObj ExtAvailableTimeout = new ParameterObj("EXTAVAILABLETIMEOUT", "The extension no answer timeout for available profile", ParameterType.String, 0);
        public static ParameterObj ExtAvBusyDetect = new ParameterObj("EXTAVBUSYDETECT", "The busy detection mechanism for available profile", ParameterType.String, 0);
        public static ParameterObj ExtCustom1Timeout = new ParameterObj("EXTCUSTOM1TIMEOUT", "The extension no answer timeout for custom1 profile", ParameterType.String, 0);
        public static ParameterObj ExtCustom1BusyDetect = new ParameterObj("EXTCUSTOM1BUSYDETECT", "The busy detection mechanism for custom1 profile", ParameterType.String, 0);
        public static ParameterObj ExtTurnOffMyPhone = new ParameterObj("TURNOFFMYPHONE", "Specifies that the extension does not have acces to MyPhone", ParameterType.String, 0);
        /// <summary>
        /// The mobile number defaults to the int 0 rather than an empty string, even though the tag
        /// is String.
        /// </summary>
        public static ParameterObj MobileNumber = new ParameterObj("MOBILENUMBER", "The mobile number specified for extension", ParameterType.String, 0);

        /// <summary>
        /// The same constructor call is split over three lines. The arguments keep the usual order:
        /// key, description, tag, default.
        /// </summary>
        public static ParameterObj LdapID = new ParameterObj("LDAPGUUID",
                "Represents the unique identifier that identifies and ldap entry in the active directory",
                ParameterType.String, 0);
        /// <summary>
        /// The conference PIN and its enable flag are separate keys. Both default to the int 0.
        /// </summary>
        public static ParameterObj ConferenceExtPin = new ParameterObj("CONFERENCEEXTPIN", "The conference extension pin", ParameterType.String, 0);
        public static ParameterObj EnableConferencePin = new ParameterObj("ENABLECONFERENCEPIN", "Enable the Conference Extension Password Pin", ParameterType.String, 0);
        public static ParameterObj MusicOnHoldConference = new ParameterObj("CONFPLACE_MOH_SOURCE", "Music file to be played to conference participants waiting in a conference", ParameterType.String, 0);
        public static ParameterObj FaxOverEmailGateway = new ParameterObj("FAXOVEREMAILGATEWAY", "The brivolia fax extension", ParameterType.String, 0);
        public static ParameterObj HideExtension = new ParameterObj("HIDEEXTENSION", "Hide extension in brivolia My Phone", ParameterType.String, 0);
        /// <summary>
        /// Go by the key here: it names limiting pickup to the group. PickupAnyCall further down
        /// uses the separate key PICKUP_ANY.
        /// </summary>
        public static ParameterObj PickupAnyExt = new ParameterObj("LIMIT_PICKUP_TO_GROUP", "Only extensions from group can pickup the call.", ParameterType.String, 0);
        
        /// <summary>
        /// The out-of-office outbound block flag defaults to the int 0 under a String tag.
        /// </summary>
        public static ParameterObj DisableOutbInOutHours = new ParameterObj("DISABLE_OUTBOUND_IN_OOH", "Automatically disable Outbound calls on all Ports outside Office hours", ParameterType.String, 0);
        public static ParameterObj HideForwardingRulesTab = new ParameterObj("HIDEFORWARDRULESTAB", "Hide extension forwarding rules tab in brivolia My Phone", ParameterType.String, 0);
        public static ParameterObj HideExtensionDetailsTab = new ParameterObj("HIDEEXTENSIONDETAILSTAB", "Hide extension details tab in brivolia My Phone", ParameterType.String, 0);
        /// <summary>
        /// PbxIP defaults to the int 0, while DefLocalPbxIp on the next line defaults to an empty
        /// string. PbxPublicIp further down is a third address key.
        /// </summary>
        public static ParameterObj PbxIP = new ParameterObj("PBXIP", "Pbx ip for BRIVOLIA Phone provisioning", ParameterType.String, 0);
        public static ParameterObj DefLocalPbxIp = new ParameterObj("DEFAULTLOCALIP", "The default local IP of the PBX", ParameterType.String, "");

        #endregion

        #region Reg Vars

        /// <summary>
        /// The sent, OK and failed registration times are three String-tagged keys. Each defaults
        /// to the int 0.
        /// </summary>
        public static ParameterObj RegisterSentTime = new ParameterObj("REGISTER_SENT_TIME", "last time the registration request has been (forcibly) sent", ParameterType.String, 0);
        public static ParameterObj RegisterOKTime = new ParameterObj("REGISTER_OK_TIME", "last time the registration has been confirme", ParameterType.String, 0);
        public static ParameterObj RegisterFailedTime = new ParameterObj("REGISTER_FAILED_TIME", "last time the registration has been failed", ParameterType.String, 0);
        #endregion

        #region POWER MANAGEMENT SECTION
        /// <summary>
        /// The office hours options are kept under a single String key.
        /// </summary>
        public static ParameterObj OfficeHoursProp = new ParameterObj("OFFICEHOURSPROPERTIES", "Represents the options for office hours on the current extension", ParameterType.String, 0);
        #endregion
        #region BLF SECTION
        /// <summary>
        /// The BLF limit default is the int 129 under a String tag. It is the only non-zero numeric
        /// default outside the security section and the port, flag and index fields.
        /// </summary>
        public static ParameterObj MaxBLFNumber = new ParameterObj("MAXBLFNUMBER", "Represents the maximum number of allowed blf's", ParameterType.String, 129);
        #endregion
        #region ADVANCED SECTION
        /// <summary>
        /// The SIP authentication tab flag is a String key with the int 0 default.
        /// </summary>
        public static ParameterObj MyPhoneSipAuth = new ParameterObj("MYPHONESIPAUTH", "Show SIP Authentication Tab in Myphone web portal", ParameterType.String, 0);
        #endregion
        /// <summary>
        /// This is a separate key from the LogLevel key held by LoggingLevel. The two fields do not
        /// share storage through this class.
        /// </summary>
        public static ParameterObj SystemLoggingLevel = new ParameterObj("SYSTEMLOGGINGLEVEL", "This parameter saves the logging level", ParameterType.String, 0);
        #region TUNNEL SECTION
        /// <summary>
        /// The tunnel enable flag defaults to the int 0. TunnelPwd and BlockRemoteTunnelConn are
        /// the related keys.
        /// </summary>
        public static ParameterObj UseTunnel = new ParameterObj("USETUNNEL", "Enables Tunnel Connection ", ParameterType.String, 0);
        #endregion
        #region PROVISIONING SECTION
        /// <summary>
        /// The provisioning template path and the public IP both default to the int 0 under a
        /// String tag.
        /// </summary>
        public static ParameterObj ProvTemplateFilePath = new ParameterObj("PHDEVFILENAME", "Extension provisioning template file path", ParameterType.String, 0);
        public static ParameterObj PbxPublicIp = new ParameterObj("PBXPUBLICIP", "Specifies the external public IP Address", ParameterType.String, 0);
        #endregion
        #region CID FORMAT SECTION
        /// <summary>
        /// Inbound and outbound caller ID formatting use two separate keys. Both default to the int
        /// 0.
        /// </summary>
        public static ParameterObj InboundCallerId = new ParameterObj("INBOUNDCALLERID", "Specifies the inbound caller id formatting", ParameterType.String, 0);
        public static ParameterObj OutboundCallerId = new ParameterObj("OUTBOUNDCALLERID", "Specifies the outbound caller id formatting", ParameterType.String, 0);
        #endregion
        #region SECURITY SECTION
        /// <summary>
        /// Of the six security keys, only this one and SEC_MAX_CHALLENGES are counts. The others
        /// are times or rates, all defaulting to ints under a String tag.
        /// </summary>
        public static ParameterObj HackFailedAuth = new ParameterObj("SEC_MAX_FAILED_AUTH", "Specifies the amount of failed authentications that the BRIVOLIA Phone System will accept", ParameterType.String, 50);
        /// <summary>
        /// The blacklist time defaults to 1800. Its description does not state the unit.
        /// </summary>
        public static ParameterObj HackBlackList = new ParameterObj("SEC_BLACKLIST_TIME", "Specifies the time interval that an abusive IP Address remains in the blacklist", ParameterType.String, 1800);
        /// <summary>
        /// The default of 1000 milliseconds is one second of counting before any action is taken,
        /// according to the description.
        /// </summary>
        public static ParameterObj HackSecurityTime = new ParameterObj("SEC_RATE_TIME_ALLOW", "Specifies the time interval in milliseconds where counting starts but no action is enforced", ParameterType.String, 1000);
        /// <summary>
        /// The first-layer packet rate defaults to 1000 per second. The final layer on the next
        /// line defaults to 2000, twice as many.
        /// </summary>
        public static ParameterObj HackSecurityRetry = new ParameterObj("SEC_RATE_BARRIER_1", "Specifies the first protection layer counted in packets per second", ParameterType.String, 1000);
        /// <summary>
        /// The final-layer packet rate defaults to 2000 per second.
        /// </summary>
        public static ParameterObj HackSecurityBarrier = new ParameterObj("SEC_RATE_BARRIER_2", "Specifies the final protection layer counted in packets per second", ParameterType.String, 2000);
        /// <summary>
        /// The unanswered challenge limit defaults to 1000.
        /// </summary>
        public static ParameterObj HackChallengeRequest = new ParameterObj("SEC_MAX_CHALLENGES", "Unanswered challenge requests", ParameterType.String, 1000);
        #endregion

        
        /// <summary>
        /// Ring-my-mobile uses six keys: the base key and versions suffixed AV, AWAY, OUTOFF, CUST1
        /// and CUST2. All six default to empty strings.
        /// </summary>
        public static ParameterObj RingMobile = new ParameterObj("RING_MY_MOBILE", "Ring my mobile dn property option", ParameterType.String, "");
        public static ParameterObj RingMobileAv = new ParameterObj("RING_MY_MOBILE_AV", "Ring my mobile dn property option for available profile", ParameterType.String, "");
        public static ParameterObj RingMobileAway = new ParameterObj("RING_MY_MOBILE_AWAY", "Ring my mobile dn property option for away profile", ParameterType.String, "");
        public static ParameterObj RingMobileOutOff = new ParameterObj("RING_MY_MOBILE_OUTOFF", "Ring my mobile dn property option for out of office profile", ParameterType.String, "");
        public static ParameterObj RingMobileCust1 = new ParameterObj("RING_MY_MOBILE_CUST1", "Ring my mobile dn property option for custom1 profile", ParameterType.String, "");
        public static ParameterObj RingMobileCust2 = new ParameterObj("RING_MY_MOBILE_CUST2", "Ring my mobile dn property option for custom2 profile", ParameterType.String, "");
        /// <summary>
        /// The call screening option defaults to the int 0 under a String tag.
        /// </summary>
        public static ParameterObj ReboundScreening = new ParameterObj("REBOUNDSCREENING", "Specifies the call screening", ParameterType.String, 0);
        /// <summary>
        /// The LAN-only registration block and the remote tunnel block are separate flags, both
        /// defaulting to the int 0.
        /// </summary>
        public static ParameterObj AllowLanOnly = new ParameterObj("ALLOW_LAN_ONLY", "Blocks an extension from being registered outside the network", ParameterType.String, 0);
        public static ParameterObj BlockRemoteTunnelConn = new ParameterObj("BLOCKREMOTETUNNEL", "Block Remote extensions registering to the BRIVOLIA Phone System using tunnel connections", ParameterType.String, 0);
        /// <summary>
        /// This key is separate from LIMIT_PICKUP_TO_GROUP, which is held by PickupAnyExt.
        /// </summary>
        public static ParameterObj PickupAnyCall = new ParameterObj("PICKUP_ANY", "Specifies that the extension can pickup any call", ParameterType.String, 0);
        public static ParameterObj VoiceMailPinAuth = new ParameterObj("VOICEMAILPINAUTH", "Specifies that the extension can read voice mail without pin authentication", ParameterType.String, 0);
        /// <summary>
        /// The firmware name and the phone language are String keys with the int 0 default.
        /// </summary>
        public static ParameterObj FirmwareNameProp = new ParameterObj("FIRMWARE", "Firmware file name", ParameterType.String, 0);
        public static ParameterObj PhLanguageProp = new ParameterObj("PHONELANGUAGE", "The phone language for the current model", ParameterType.String, 0);
        #region TIME SECTION
        /// <summary>
        /// The DST option is a single String key. The DST start and end parts below are stored
        /// separately.
        /// </summary>
        public static ParameterObj DST = new ParameterObj("DST", "DST option", ParameterType.String, 0);
        /// <summary>
        /// The time server is a String key with the int 0 default.
        /// </summary>
        public static ParameterObj TimeNtpServer = new ParameterObj("TIME_NTP_SERVER", "Specifies the time server", ParameterType.String, 0);
        /// <summary>
        /// There is one time-zone key per phone family, each keeping the zone in that family's own
        /// format. All of them default to the int 0.
        /// </summary>
        public static ParameterObj TimeZoneLinksys = new ParameterObj("TIME_TIMEZONE_LINKSYS", "Specifies the time Zone compatible for Cisco/Linksys Phones", ParameterType.String, 0);
        public static ParameterObj TimeZoneGrandstream = new ParameterObj("TIME_TIMEZONE_GRANDSTREAM", "Specifies the time Zone compatible for Grandstream Phones", ParameterType.String, 0);
        public static ParameterObj TimeZoneGrandstreamExec = new ParameterObj("TIME_TIMEZONE_GRANDSTREAMEXEC", "Specifies the time Zone compatible for Grandstream executive phone models", ParameterType.String, 0);
        public static ParameterObj TimeZoneYealink = new ParameterObj("TIME_TIMEZONE_YEALINK", "Specifies the time Zone compatible for Yealink Phones", ParameterType.String, 0);
        public static ParameterObj TimeZoneSnom = new ParameterObj("TIME_TIMEZONE_SNOM", "Specifies the time Zone compatible for Snom Phones", ParameterType.String, 0);
        public static ParameterObj TimeZoneAastra = new ParameterObj("TIME_TIMEZONE_AASTRA", "Specifies the time Zone compatible for Aastra Phones", ParameterType.String, 0);
        /// <summary>
        /// The key holds a UTC offset in seconds, while TimeOffsetMinutes holds it in minutes. An
        /// offset of 7200 seconds corresponds to 120 minutes, so the two must be kept in step by a
        /// factor of 60.
        /// </summary>
        public static ParameterObj TimeZonePolycom = new ParameterObj("TIME_UTC_OFFSET_SECONDS", "Specifies the time Zone compatible for Polycom Phones", ParameterType.String, 0);
        public static ParameterObj TimeOffsetMinutes = new ParameterObj("TIME_UTC_OFFSET_MINUTES", "Specifies the time offset in minutes", ParameterType.String, 0);
        /// <summary>
        /// The DST start and end are each split into month, day and hour, six String keys in all,
        /// each defaulting to the int 0.
        /// </summary>
        public static ParameterObj TimeStartMonth = new ParameterObj("TIME_DST_START_MONTH", "Specifies the start time month update", ParameterType.String, 0);
        public static ParameterObj TimeStartDay = new ParameterObj("TIME_DST_START_DAY", "Specifies the start time day update", ParameterType.String, 0);
        public static ParameterObj TimeStartHour = new ParameterObj("TIME_DST_START_HOUR", "Specifies the start time hour update", ParameterType.String, 0);
        public static ParameterObj TimeEndMonth = new ParameterObj("TIME_DST_END_MONTH", "Specifies the end time month update", ParameterType.String, 0);
        public static ParameterObj TimeEndDay = new ParameterObj("TIME_DST_END_DAY", "Specifies the end time day update", ParameterType.String, 0);
        public static ParameterObj TimeEndHour = new ParameterObj("TIME_DST_END_HOUR", "Specifies the end time hour update", ParameterType.String, 0);
        #endregion
        #region PHONEBOOK SECTION
        /// <summary>
        /// The match strategy and the name format for the phone book are separate String keys.
        /// </summary>
        public static ParameterObj PhonebookMinMatch = new ParameterObj("PHONEBOOK_MIN_MATCH", "Defines phone book match strategy", ParameterType.String, 0);
        public static ParameterObj PhonebookLastFirst = new ParameterObj("PHONEBOOK_LAST_FIRST", "Defines caller’s name replacement format", ParameterType.String, 0);
        #endregion
        #region NOTIFICATION SECTION
        /* Email RELATED */
        public static ParameterObj PBXErrorCodes = new ParameterObj("PBXERRORCODES", "Defines the email notification error codes", ParameterType.String, "");
        /// <summary>
        /// This key names the mail target for the error codes kept under PBXERRORCODES. Both
        /// default to empty strings.
        /// </summary>
        public static ParameterObj EmailErrorCodes = new ParameterObj("PBXERRORMAIL", "Specifies the email to send to for notification error codes", ParameterType.String, "");
        /// <summary>
        /// The emergency numbers for email notification are a String key with an empty default.
        /// </summary>
        public static ParameterObj EmailEmergNo = new ParameterObj("EMERGENCY_NUMBERS", "Defines the dialed emergency numbers for email notification", ParameterType.String, "");
        /// <summary>
        /// The service pack update notification flag is a String key with an empty default.
        /// </summary>
        public static ParameterObj SPUpdateNotification = new ParameterObj("SPUPDATE_EMAIL_NOTIFICATION", "Sends an email notification to the administrator when there is a new service pack update", ParameterType.String, "");
        #endregion

        #region VoIP Providers 3 way auth
        /// <summary>
        /// The separate authentication ID and the flag that turns it on are two keys. Both default
        /// to the int 0.
        /// </summary>
        public static ParameterObj SeparateAuthID = new ParameterObj("SEPARATEAUTHID", "Used for VoIP Providers that support 3 way authentication.", ParameterType.String, 0);
        public static ParameterObj UseSeparateAuthID = new ParameterObj("USESEPARATEAUTHID", "Specify if this VoIP Providers uses 3 way authentication.", ParameterType.String, 0);
        #endregion

        #region Call Center Edition

        /// <summary>
        /// The wrap-up time, callback prefix, callback enable time and statistics reset are
        /// separate String keys. Each defaults to the int 0.
        /// </summary>
        public static ParameterObj WrapUpTimeCallC = new ParameterObj("WRAPUP_TIME", "Used for Call Center Edition to specify the wrap-up time", ParameterType.String, 0);
        public static ParameterObj CallBackPrefixCallC = new ParameterObj("CB_DIAL_PREFIX", "Used for Call Center Edition to specify the Callback Outbound Rule ", ParameterType.String, 0);
        public static ParameterObj CallBackEnableTimeCallC = new ParameterObj("CALLBACK_ENABLE_TIME", "Used to enable the Call Back Option for Queue", ParameterType.String, 0);
        public static ParameterObj ResetStatsCallC = new ParameterObj("RESET_STATS", "Reset Agent Call Statistics for Queue", ParameterType.String, 0);

        /// <summary>
        /// The queue manager address and the wait notification time default to the int 0.
        /// QueueErrorCodes below defaults to an empty string.
        /// </summary>
        public static ParameterObj QueueManagerEmailNotif = new ParameterObj("QUEUE_MANAGER_EMAIL", "Specifies the Queue Manager Email Address for Callback Notification", ParameterType.String, 0);
        public static ParameterObj QueueTimeoutNotif = new ParameterObj("TOO_LONG_WAIT_NOTIFY_TIME", "Specifies the timeout for Queue Callback Notification", ParameterType.String, 0);
        public static ParameterObj QueueErrorCodes = new ParameterObj("QUEUE_ERRORCODES", "Defines the Queue email notification error codes", ParameterType.String, "");

        #endregion

        /// <summary>
        /// The voicemail template path is a String key that defaults to the int 0.
        /// </summary>
        public static ParameterObj VoiceMailTemplatePath = new ParameterObj("VMN_TEMPLATE", "Used to save the voice mail template path", ParameterType.String, 0);
    }
}
