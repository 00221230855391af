/*
 * Declares the shared vocabulary for call log processing: enums with explicit numeric values for
 * directory number kinds, event types, special types and call statuses. It also declares the
 * interfaces for parsing a log file, receiving parsed events, processing one call and plugging in
 * receivers of derived call information. No behaviour is defined here; implementers supply it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using LoggerNet;
using CallHistoryUpdater;


namespace CallHistoryLib
{
    /// <summary>
    /// The values skip 2 and 8 to 10, so casting a stored integer in those gaps yields an unnamed
    /// enum value rather than an error.
    /// </summary>
    public enum cnDnKind
    {
        Undefined = 0,
        Extension = 1,
        RingGroup = 3,
        Queue = 4,
        DR = 5,
        ExtrnLine = 6,
        SpecialMenu = 7,
        FaxExtension = 11
    };

    public enum cnEvntType
    {
        Connecting = 1,
        CallEstablished = 2,
        PartyAdded = 3,
        PartyRemoved = 4,
        PartyChanged = 5,
        Disconnected = 6,
        DestNoAnswer = 7,
        DestIsBusy = 8,
        DestNotAvail = 9,
        DNInfo = 10
    };

    public enum cnSpecType
    {
        None = 0,
        VM = 1,
        Queue = 2,
        IVRForward = 3,
        MakeCall = 4,
        RingGroup = 5
    };

    public enum cnStatus
    {
        Connecting = 0,
        Answered = 1,
        DestBusy = 2,
        DestNoAnswer = 3,
        DestNotAvailable = 4,
        NotAnswered = 5,
        Completed = 6,
        DstUnknown = 7
    };

    public interface ICallLogParser
    {
        void parsefile(IHistoryProcessing hist, string fname);
        void ParseLine(string ln);
        void ProcessContents();
        void PostProcess();
    };

    public interface IHistoryProcessing
    {
        void init();
        void OneLine(IEventData iEvt);
        void ProcessCalls();
        void IncFileWriteErrors(int n);
        int GetNumFileWriteErrors();
    }

    public interface IOneCall
    {
        void Process();
    }

    public interface IPluginInterface
    {
        void Startup();
        void Shutdown();
        /// <summary>
        /// Receives one call's derived information together with its list of per-destination detail
        /// rows.
        /// </summary>
        void AcceptCallInfo(DerivedInfo3 callinfo, List<DetailData3> destinations);
        void CheckCacheRetransmit();
        bool IsConnected();
        string VersionInfo();
    }
}
