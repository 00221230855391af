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
        AllHours = 1, Allhours = 1, AllDay = 1, Always = 1, AlwaysOpen = 1, EveryTime = 1, IgnoreHours = 1, RuleHours_ALWAYS = 1,
        OfficeHours = 2, Office = 2, Working = 2, Work = 2, WithinHours = 2, InsideWorkDayRange = 2, RuleHoursTypeInside = 2,
        RuleHours_IN_TIME_GROUP = 2, Daytime = 2,
        OutOfOfficeHours = 3, OutsideOfficeHours = 3, NonOfficeHours = 3, OffHours = 3, Offhours = 3, OutsideHours = 3,
        OutsideWorkHours = 3, OutsideWorkDayRange = 3, RuleHoursTypeOutside = 3, RuleHours_OUT_TIME_GROUP = 3, NonWorking = 3,
        Nighttime = 3,
        SpecificHours = 4, Specific = 4, SpecificTime = 4, SpecifiedHours = 4, SpecifiedHoursRange = 4, InTheseHours = 4,
        WSpecificTime = 4,
        OutOfSpecificHours = 6, OutSpecific = 6, NotSpecific = 6, NotSpecificTime = 6, NotInTheseHours = 6, WoutSpecificTime = 6,
        SpecificHoursExcludingHolidays = 5, OutOfSpecificHoursIncludingHolidays = 7,
        Never = 8, RuleHours_NEVER = 8,
        After = 10, AllDayNoHoliday, All_working, Any, BasedOnScheduler, Before, Certain, CustOffDest2, CustOffDest3,
        CustOffDest4, Custom, Custom1, Custom2, CustomRanges, DateTimeRange, Day, Default, EiCalendar, ExceptRange,
        HolidaysException, IncludeTimesInOpenings, IncludeTimesOutOfOpennings, LunchBreak, NotActualTime, OOO, Off, On, Or,
        OutLunchBreak, OutOfOffice, OutsideOfficeHoursAndHolidays, Schedule,
        SpecificHoursAndHolidays, StartingFrom, TimeIntervals, UseGeneralSchedule, WeekTime
    }

    public enum RuleConditionType
    {
        NoAnswer = 1, NotAnswer = 1, OnNoAnswer = 1, Off_No_answer = 1,
        Busy = 2, PhoneBusy = 2, OnBusy = 2, When_Busy = 2,
        PhoneNotRegistered = 3, AllNoReg = 3,
        ForwardAll = 4, Always = 4, Unconditional = 4, NoCondition = 4,
        BasedOnCallerID = 5, BasedOnDID = 6,
        BusyAll = 7, BusyInternalExternal = 7,
        Active = 10, CalledDnPrefix, CallerID, CallerIdPattern, CallerNo, DIDAny, DIDAnyButNotSet, DIDFull, DIDNumber, Date, During,
        ExtAwayStatus, ExtUnavailableCFB, ExtUnavailableCFI, ExtUnavailableCFNA, External, Failure, Operator,
        RuleConditionTypeOther, RuleCondition_DIALED_NUMBER, RuleCondition_DIALED_PREFIX, Status, TypedDialedNumberMatch
    }

    public enum RuleCallTypeType
    {
        All = 1, AllCalls = 1, All_Calls = 1, All_calls = 1, Any = 1, AnyCall = 1, Both = 1, IntExt = 1, InternalAndExternal = 1,
        OutboundAndInbound = 1, Anywhere = 1,
        Internal = 2, InternalCallers = 2, InternalOnly = 2, IntTo = 2,
        External = 3, ExternalCallers = 3, ExternalOnly = 3, Ext = 3, ExtTo = 3,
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
