/*
 * Holds the enums and constants shared by the assistant service: directory-number and destination
 * kinds, connection states, object-model event kinds, and SOLLAVEXConst. SOLLAVEXConst carries
 * paths, configuration keys, group-right properties, WCF action URIs, property names and
 * hour-option flags. All values are compile-time constants, which is what lets attribute
 * arguments, such as the Action values on INotification, reference them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using AssistantClient;
using System.IO;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.MessageContracts
{
    public enum DNType : int
    {
        DefaultValue = 0,
        Extension = 1,
        VoiceMail = 2,
        Queue = 3,
        RingGroup = 4,
        IVR = 5,
        ExternalLine = 6,
        ParkExtension = 7,
        Fax = 8,
        FaxExtension = 9,
        SpecialMenuExt = 10,
        ConferenceExt = 11,
        SpecialMenu = 12,
        UnKnownDN = 13,
        OtherDNType = 14,
        GatewayConferenceExt = 15
    }

    /// <summary>
    /// The numbering differs from DNType, so casting between the two changes meaning: Extension is
    /// 1 in DNType but 3 here, and DNType value 3 is Queue.
    /// </summary>
    public enum DstType : int
    {
        DefaultValue = 0,
        None = 1,
        VoiceMail = 2,
        Extension = 3,
        Queue = 4,
        RingGroup = 5,
        IVR = 6,
        External = 7,
        Fax = 8,
        Boomerang = 9,
        Deflect = 10,
        VoiceMailOfDestination = 11
    }

    /// <summary>
    /// Fixed connection-state numbers from Undefined 0 to Parked 8, visible only inside this
    /// assembly.
    /// </summary>
    internal enum SerializeableConnStatus : int
    {
        Undefined = 0,
        Dialing = 1,
        Ringing = 2,
        Connected = 3,
        Hold = 4,
        Held = 5,
        QueueCall = 6,
        ExternalCall = 7,
        Parked = 8
    }
}

namespace Sollavex.Assistant.Utilities
{
    /// <summary>
    /// Starts at Inserted 0, whereas MyPhoneSrv.Enums.EventType uses Inserted 1, Updated 2 and
    /// Deleted 3, so converting between them must go by name rather than by cast.
    /// </summary>
    internal enum OmEvType : int
    { Inserted = 0, Updated = 1, Deleted = 2 }

    internal static class SOLLAVEXConst
    {
        //Path to the additional Data dir
        public const string DataDirName = "BRIVOLIA";
        /// <summary>
        /// Verbatim strings keep the backslashes literal, so these are relative paths with
        /// backslash separators.
        /// </summary>
        public const string MainIniRelPath = @"Bin\BRIVOLIAPhoneSystem.ini";
        public const string MyPhoneRootPath = @"Data\Http\Interface\MyPhone";

		public const string MyPhoneResDirName = "MyPhoneRes";
		public const string MyPhoneAddInPackageName = "BRIVOLIAMyPhone Client Addin";
		public const string MyPhoneVersPrmName = "MyPhoneVersion";

        public const string ConfSrvSectName = "ConfService";
        public const string ConfPortKeyName = "ConfPort";
        public const string ConfUsrKeyName = "confUser";
        public const string ConfPassKeyName = "confPass";

        //Specify the manadatory property for specific group
        public const string GrpAdminRightsPropName = "ASSISTANTADMINRIGHTS";
        public const string GrpUserRightsPropName = "ASSISTANTRIGHTS";
		public const string GrpAdminPropName = "ADMINISTRATORS";

        public const string GrpPerfOpsXmlPath = "r/ops";
        public const string GrpBargeInXmlPath = "r/bat";
        public const string GrpListenInXmlPath = "r/lstn";
        public const string GrpWhisperXmlPath = "r/wisp";
        public const string GrpSeePresXmlPath = "r/exd";
        public const string GrpSeeAllQueuesXmlPath = "r/allq";
        public const string GrpLoginLogoutAgentsFromQueueXmlPath = "r/loginq";

        public const string AppName = "SollavexAssistantServer";
        /// <summary>
        /// The ServiceContract attributes on IAssistPubSub and INotification repeat this namespace
        /// as a literal, so changing it here does not change them; the two must be edited together.
        /// </summary>
        public const string ContractNameSpace = "http://pbxvendor.example/KnownTypes/2010/11";
        
        /// <summary>
        /// Each Message-based INotification operation that names an Action uses one of these
        /// values. Actions must stay distinct within the contract, because incoming messages are
        /// dispatched to an operation by Action.
        /// </summary>
        public const string NotifExtActionName = "http://www.pbxvendor.example/Assistant/notificationExt";
        public const string NotifGrpActionName = "http://www.pbxvendor.example/Assistant/notificationGrp";
        public const string NotifQueueActionName = "http://www.pbxvendor.example/Assistant/notificationQueue";
        public const string NotifConnActionName = "http://www.pbxvendor.example/Assistant/notificationConn";
        public const string NotifQSnapshotActionName = "http://www.pbxvendor.example/Assistant/notificationQSnapshot";
        public const string NotifQAgSnapshotActionName = "http://www.pbxvendor.example/Assistant/notificationQAgSnapshot";
        public const string NotifAgQStatActionName = "http://www.pbxvendor.example/Assistant/notificationAgQStat";
        public const string NotifAgRemFromQActionName = "http://www.pbxvendor.example/Assistant/notificationAgRemQ";

        public const string NotifPhoneBook = "http://pbxvendor.example/KnownTypes/2010/11/SendPhoneBook";

        public const int OmEvSyncTimeOut = 4000;
        public const int OmEvsDelay = 1000;
        // the default mobile number property
        public const string ExtMobilePropName = "MOBILENUMBER";
        public const string ExtMobilePropDesc = "The mobile number specified for extension";

        // the file name for storing the settigns sent to the client
        public const string ClientSettFNamePropName = "ClientSettFName";
        public const string ClientSettFNameDesc = "The file name used for storing the my phone client settings";

        public const string TurnOfMyphoneDnProp = "TURNOFFMYPHONE";
        public const string MobileNoProp = "MOBILENUMBER";
        public const string HideExtProperty = "HIDEEXTENSION";
        public const string MyPhoneSipAuth = "MYPHONESIPAUTH";
        
        public const string HideForwardRulesTab = "HIDEFORWARDRULESTAB";
        public const string HideExtDetailsTab = "HIDEEXTENSIONDETAILSTAB";
		public const string IntercomCode = "INTERCOM";
        public const string HideCallerID = "HIDECALLERID";

        // Server hours options
        public const byte OffHoursByte = 0x01;
        /// <summary>
        /// Together with OffHoursByte above, these five flags each use a separate bit from 0x01 to
        /// 0x10, so they combine by OR. For example, OffHoursByte | AwayStatByte gives 0x09, and a
        /// flag is set when (value &amp; flag) != 0.
        /// </summary>
        public const byte AutoSwitchOutOffByte = 0x02;
        public const byte AutoLogOutByte = 0x04;
        public const byte AwayStatByte = 0x08;
        public const byte DisableOutCallsByte = 0x10;

        public const string CmdBargeIn = "cm_barge_in";

        public const string PollingCallID = "tag3cx";

        public const string ParentQueueCallID = "parQCallID";

        public const string RingAllGrp = "ringAllGrp";

        public const string RingGroupNo = "ringgroup";

        public const string RingGroupName = "RingGroupName";

        //caller name prop name
        public const string CallerName = "caller_name";

        //Tag that shows if the leg is bridged and bridging call should not be displayed
        public const string BridgeCallKey = "IsBridgeCall";
    }
}
