// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): its enumerations. The parts spell
// one value in several ways; every spelling a caller uses is declared, spellings of the same meaning share a value
// (the first one listed is the one written to the store).
namespace SOLLAVEX.Configuration
{
    public enum DestinationType
    {
        None = 0, NONE = 0, none = 0, DT_NONE = 0, Null = 0, NoChoice = 0, NO_FORWARD = 0, EmuServiceNoAction = 0,
        Disconnect = 1, DestinationTypeEndCall = 1, Hangup = 1,
        Extension = 2, Ext = 2, DT_EXTENSION = 2, DestinationTypeExtension = 2, Internal = 2, IntNumber = 2, FixedStaticExt = 2,
        VoiceMail = 3, Voicemail = 3, voicemail = 3, Vmail = 3, VOICEMAIL = 3, DT_VOICEMAIL = 3, DestinationTypeVoicemail = 3,
        ExternalNumber = 4, External = 4, external = 4, EXTERNAL = 4, DT_EXTERNAL = 4, DestinationTypeExternalNumber = 4,
        ExteralNumber = 4, OutSideNumber = 4, OutsideDest = 4, PhoneNumber = 4, Tel = 4, FWD_EXTERNAL = 4,
        RingGroup = 5, RINGGROUP = 5, DT_RINGGROUP = 5,
        IVR = 6, DT_DIGITALRECEPTIONIST = 6, DestinationTypeIVR = 6,
        Queue = 7, QUEUE = 7, DT_QUEUE = 7, DestinationTypeCallQueue = 7,
        Mobile = 8, CellPhone = 8, FixedMobile = 8, MobileNumberOrMobile = 8,
        Skype = 9, SkypeNumber = 9, PbxAppSkype = 9,
        FaxExtension = 10, Fax = 10, FaxExt = 10,
        Conference = 11, CONFERENCE = 11,
        Account = 20, Announce, AutoAttendantExtension, AutomaticDial, COMPANY, Custom, DQCircleGroup, DQHuntGroup, DQRingGroup, DT_EXT_OR_EXTERNAL,
        DT_EXT_OR_SKYPE_CALLER, DestinationTypeRingAllAvailableAgents, Disa, Diversion, Deflect, Deflection, Email, EmailOfExt,
        ExtCustom, ExtensionOrMobile, ExternalForwardAvailable, ExternalForwardBusy, ExternalMSExchangeGateway, ExternalNo,
        ExternalNoRebound, ExternalNodeContinue, ExternalSimRing, FWD_EXTERNAL_UNKNOWN, FaxToEmailForwarding, FollowMe,
        Handsfree, IncomingExternalCall, PhoneGroup, Public, Rebound, ReboundExternal, ReceptionPrinter, RemoteHuntgroup,
        SipAddress, SkypeConnectEx, SkypeConnectRrc, ToDial, Voicemail2FA, WISS
    }

    public enum RuleHoursType
    {
        AllHours = 0, Allhours = 0, AllDay = 0, Always = 0, AlwaysOpen = 0, EveryTime = 0, IgnoreHours = 0, RuleHours_ALWAYS = 0,
        OfficeHours = 1, Office = 1, Working = 1, Work = 1, WithinHours = 1, InsideWorkDayRange = 1, RuleHoursTypeInside = 1,
        RuleHours_IN_TIME_GROUP = 1, Daytime = 1,
        OutOfOfficeHours = 2, OutsideOfficeHours = 2, NonOfficeHours = 2, OffHours = 2, Offhours = 2, OutsideHours = 2,
        OutsideWorkHours = 2, OutsideWorkDayRange = 2, RuleHoursTypeOutside = 2, RuleHours_OUT_TIME_GROUP = 2, NonWorking = 2,
        Nighttime = 2,
        SpecificHours = 3, Specific = 3, SpecificTime = 3, SpecifiedHours = 3, SpecifiedHoursRange = 3, InTheseHours = 3,
        WSpecificTime = 3,
        OutOfSpecificHours = 4, OutSpecific = 4, NotSpecific = 4, NotSpecificTime = 4, NotInTheseHours = 4, WoutSpecificTime = 4,
        Never = 5, RuleHours_NEVER = 5,
        After = 10, AllDayNoHoliday, All_working, Any, BasedOnScheduler, Before, Certain, CustOffDest2, CustOffDest3,
        CustOffDest4, Custom, Custom1, Custom2, CustomRanges, DateTimeRange, Day, Default, EiCalendar, ExceptRange,
        HolidaysException, IncludeTimesInOpenings, IncludeTimesOutOfOpennings, LunchBreak, NotActualTime, OOO, Off, On, Or,
        OutLunchBreak, OutOfOffice, OutOfSpecificHoursIncludingHolidays, OutsideOfficeHoursAndHolidays, Schedule,
        SpecificHoursAndHolidays, SpecificHoursExcludingHolidays, StartingFrom, TimeIntervals, UseGeneralSchedule, WeekTime
    }

    public enum RuleConditionType
    {
        NoAnswer = 0, NotAnswer = 0, OnNoAnswer = 0, Off_No_answer = 0,
        Busy = 1, PhoneBusy = 1, OnBusy = 1, When_Busy = 1,
        PhoneNotRegistered = 2, AllNoReg = 2,
        ForwardAll = 3, Always = 3, Unconditional = 3, NoCondition = 3,
        BusyAll = 4, BusyInternalExternal = 4,
        Active = 10, CalledDnPrefix, CallerID, CallerIdPattern, CallerNo, DIDAny, DIDAnyButNotSet, DIDFull, DIDNumber, Date, During,
        ExtAwayStatus, ExtUnavailableCFB, ExtUnavailableCFI, ExtUnavailableCFNA, External, Failure, Operator,
        RuleConditionTypeOther, RuleCondition_DIALED_NUMBER, RuleCondition_DIALED_PREFIX, Status, TypedDialedNumberMatch
    }

    public enum RuleCallTypeType
    {
        All = 0, AllCalls = 0, All_Calls = 0, All_calls = 0, Any = 0, AnyCall = 0, Both = 0, IntExt = 0, InternalAndExternal = 0,
        OutboundAndInbound = 0, Anywhere = 0,
        Internal = 1, InternalCallers = 1, InternalOnly = 1, IntTo = 1,
        External = 2, ExternalCallers = 2, ExternalOnly = 2, Ext = 2, ExtTo = 2,
        Inbound = 10, Incoming, RuleCallTypeTypeInbound, Outgoing, IntExtExclusive, InsideTimeRange, OutsideTimeRange, Na
    }

    public enum ParameterType { String = 0, STRING = 0, Text = 0, Int = 1, Integer = 1, CharParameter = 2 }

    public enum PropertyType
    {
        PROPERTY_ANY = 0, String = 0, Text = 0, Basic = 0, ppNative = 0,
        INTEGER = 1, PROPERTY_INT = 1, idpLong = 1,
        Boolean = 2,
        DateLimit = 3, Internal, PhoneSystemProperty, System, Tenant, parameter
    }

    public enum GatewayType
    {
        Analog = 0, BRI, T1, E1, VoIPServiceProvider, AnalogTrunk, BRITrunk, PRITrunk, BRIDGE_ANALOG_ONLY, BRIDGE_FXO,
        BRIDGE_FXS, BRI_ISDN_TE, Bridge, Bridge_Master, Bridge_Slave, Bridge_Slave_Tunnel, E1_ISDN_USER, E1_R2, FXOVIRTUALGW,
        FXS, GSM, GWTYPE_MN_VOIP_PROVIDER, GWTYPE_VOIP_PROVIDER, GWTYPE_VOIP_PROVIDER_LORRORIX, Gateway_DistribDN,
        PISDNVIRTUALGW, PRI_E1_PRA, PRI_T1_NFAS, PRI_T1_US, T1_ISDN_USER, Tunnel_Gateway_ExternalRegOnMaster,
        Tunnel_Gateway_Tunneling, VIRTUALGW, VoIP_over_TCP, VoIP_over_TLS, VoipProvider, wg6386, xc4000, xc5000
    }

    public enum IVRForwardType
    {
        IVF_DISCONNECT = 0, Disconnect = 0,
        IVF_EXTENSION = 1, Extension = 1, ToExtension = 1,
        IVF_RINGGROUP = 2, RingGroup = 2, ToRingGroup = 2,
        IVF_QUEUE = 3, Queue = 3, ToQueue = 3,
        IVF_IVR = 4, ToDR = 4,
        IVF_VOICEMAIL = 5, Voicemail = 5, ToVoicemail = 5,
        IVF_NAMESEARCH = 6, CallByName = 6,
        IVF_REPEAT = 7, RepeatPrompt = 7,
        Conference = 8
    }

    public enum QueueStatusType
    {
        LoggedOut = 0, QueueLoggedOut = 0, QueueStatusLoggedOut = 0, Out = 0,
        LoggedIn = 1, QueueLoggedIn = 1, QueueStatusLoggedIn = 1, In = 1,
        Available, Connected, LoggedOutForAll, Normal
    }

    public enum BusyDetectionType
    {
        Enabled = 0, Disabled, Phone, PortBased, ExtensionOnly, NotBusyIfOwnerBusyOnForeignCalls, BusyIfOwnerBusyOnForeignCalls,
        SameExtensionAtAnotherLocation, Desk, None
    }

    public enum VMEmailOptionsType
    {
        NoEmail = 0, EmailOff = 0,
        SendAttachedMessages = 1, EmailWithSound = 1,
        SendEmailAndDelete = 2, DeleteAfter = 2
    }

    public enum VMPlayMsgDateTimeType { None = 0, Play12Hr, Play24Hr }

    public enum ConnectionStatus
    {
        Idle = 0, Dialtone, Dialing, Ringing, Connecting,
        Connected = 10, csConnectionConnected = 10,
        CS_REMOTE_HOLDING
    }

    public enum DirectionType
    {
        INVALID = 0, NoDirection = 0, Dummy = 0,
        INBOUND = 1, Incoming = 1,
        OUTBOUND = 2, Outgoing = 2, OutboundOnly = 2,
        TWOWAY = 3, Both = 3, InOut = 3
    }

    public enum PromptSetType { SystemPromptSet = 0, Custom, Numeric, LocalPromptSet }

    public enum IPInRegistrationContactType { ExternalIP = 0, SpecifiedIP, Manual = SpecifiedIP, FromExternalStunServer, FromInternalStunServer }

    public enum RequireRegistrationForType
    {
        NeverAuthenticate = 0, Nothing = 0, None = 0,
        AllRequests = 1, REGISTER_ALL = 1,
        IncomingCalls = 2, InboundCalls = 2,
        OutgoingCalls = 3, OutboundCalls = 3,
        InOutCalls = 4, InboundAndOutboundCalls = 4, Both = 4,
        AuthenticateByIPandPort, AuthenticateByDDI, External
    }

    public enum MatchingStrategyType
    {
        MatchAllFields = 0, StandardIpCheck = 0,
        MatchAnyField = 1, MatchAnyFields = 1,
        RPIDMatching
    }

    public enum UserStatusType { NotSet = 0, Available, Unavailable, Busy }
}
