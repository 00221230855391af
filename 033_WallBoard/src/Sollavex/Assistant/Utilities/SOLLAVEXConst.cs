/*
 * Holds compile-time constants used by the assistant code: folder and file names, configuration
 * section and key names, extension and group property names, notification action strings, event
 * timeouts, option bit flags and call tag keys. The class has no state and no methods, so nothing
 * here depends on call order. Callers only read the values by name.
 */
namespace Sollavex.Assistant.Utilities
{
    internal static class SOLLAVEXConst
    {
        public const string DataDirName = "Pbx";
        /// <summary>
        /// A verbatim string, so the backslash stays a literal Windows path separator. The path is
        /// relative and has no leading separator.
        /// </summary>
        public const string MainIniRelPath = @"Bin\PbxPhoneSystem.ini";

        /// <summary>
        /// Also verbatim and relative, with backslash separators like MainIniRelPath.
        /// </summary>
        public const string MyPhoneRootPath = @"Data\Http\Interface\MyPhone";
        public const string MyPhoneResDirName = "MyPhoneRes";
        public const string MyPhoneAddInPackageName = "PbxMyPhone Client Addin";
        public const string MyPhoneVersPrmName = "MyPhoneVersion";

        public const string ConfSrvSectName = "ConfService";
        public const string ConfPortKeyName = "ConfPort";
        public const string ConfUsrKeyName = "confUser";
        public const string ConfPassKeyName = "confPass";
        public const string GrpAdminRightsPropName = "ASSISTANTADMINRIGHTS";
        public const string GrpUserRightsPropName = "ASSISTANTRIGHTS";
        public const string GrpAdminPropName = "ADMINISTRATORS";
        /// <summary>
        /// The seven group XML paths all start with the same r/ segment and differ only in the last
        /// segment.
        /// </summary>
        public const string GrpPerfOpsXmlPath = "r/ops";
        public const string GrpBargeInXmlPath = "r/bat";
        public const string GrpListenInXmlPath = "r/lstn";
        public const string GrpWhisperXmlPath = "r/wisp";
        public const string GrpSeePresXmlPath = "r/exd";
        public const string GrpSeeAllQueuesXmlPath = "r/allq";
        public const string GrpLoginLogoutAgentsFromQueueXmlPath = "r/loginq";

        public const string AppName = "SollavexAssistantServer";

        public const string ContractNameSpace = "http://pbxvendor.example/KnownTypes/2010/11";

        /// <summary>
        /// The eight notification action names share one prefix and differ only in their final
        /// segment, so each must stay distinct from the others.
        /// </summary>
        public const string NotifExtActionName = "http://www.pbxvendor.example/Assistant/notificationExt";
        public const string NotifGrpActionName = "http://www.pbxvendor.example/Assistant/notificationGrp";
        public const string NotifQueueActionName = "http://www.pbxvendor.example/Assistant/notificationQueue";
        public const string NotifConnActionName = "http://www.pbxvendor.example/Assistant/notificationConn";
        public const string NotifQSnapshotActionName = "http://www.pbxvendor.example/Assistant/notificationQSnapshot";
        public const string NotifQAgSnapshotActionName = "http://www.pbxvendor.example/Assistant/notificationQAgSnapshot";
        public const string NotifAgQStatActionName = "http://www.pbxvendor.example/Assistant/notificationAgQStat";
        public const string NotifAgRemFromQActionName = "http://www.pbxvendor.example/Assistant/notificationAgRemQ";

        /// <summary>
        /// This value begins with the full ContractNameSpace string followed by one more segment.
        /// It is written out rather than built from that constant, so a change to one must be
        /// copied to the other.
        /// </summary>
        public const string NotifPhoneBook = "http://pbxvendor.example/KnownTypes/2010/11/SendPhoneBook";

        public const int OmEvSyncTimeOut = 4000; //timeout for waiting for omsession events
        public const int OmEvsDelay = 1000; //timeout for reactivating timers
        /// <summary>
        /// Holds the same string as MobileNoProp further down. The two are separate constants, so
        /// editing one does not change the other.
        /// </summary>
        public const string ExtMobilePropName = "MOBILENUMBER";
        public const string ExtMobilePropDesc = "The mobile number specified for extension";

        public const string ClientSettFNamePropName = "ClientSettFName";
        public const string ClientSettFNameDesc = "The file name used for storing the my phone client settings";
        public const string TurnOfMyphoneDnProp = "TURNOFFMYPHONE";
        public const string MobileNoProp = "MOBILENUMBER";
        public const string HideExtProperty = "HIDEEXTENSION";
        public const string MyPhoneSipAuth = "MYPHONESIPAUTH";
        public const string HideForwardRulesTab = "HIDEFORWARDRULESTAB";
        public const string HideExtDetailsTab = "HIDEEXTENSIONDETAILSTAB";

        //intercom code
        public const string IntercomCode = "INTERCOM";

        //PEX LOG options
        public const byte OffHoursByte = 1;
        /// <summary>
        /// Each flag is a different power of two, so several can be OR-ed into one byte and tested
        /// with AND. For example, AutoLogOutByte | AwayStatByte gives 12, and 12 &amp; AwayStatByte
        /// is 8, which is non-zero.
        /// </summary>
        public const byte AutoSwitchOutOffByte = 2;
        public const byte AutoLogOutByte = 4;
        public const byte AwayStatByte = 8;
        public const byte DisableOutCallsByte = 16;

        public const string CmdBargeIn = "cm_barge_in";

        public const string PollingCallID = "tag3cx";
        public const string ParentQueueCallID = "parQCallID";
        public const string RingAllGrp = "ringAllGrp";
        public const string RingGroupNo = "ringgroup";
        public const string RingGroupName = "RingGroupName";
        public const string CallerName = "caller_name";

        //App tags
        public const string BridgeCallKey = "IsBridgeCall";
    }
}
