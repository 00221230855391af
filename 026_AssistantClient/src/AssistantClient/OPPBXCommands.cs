/*
 * Byte-sized codes for outgoing PBX commands, covering call control, presence, queue login,
 * recording, barge-in and conferencing. Values follow declaration order, from DivertCall 0 to
 * DropInProgressCall 22.
 */
namespace AssistantClient
{
    #region Outgoing commands types
    public enum OPPBXCommands : byte
    {
        DivertCall,
        DropCall,
        MakeCall,
        MakeCallViaURL,
        PickupCall,
        RefreshRegistration,
        TransferCall,
        SetAway,
        SetAvailable,
        SetLoggedInQueue,
        SetLoggedOutQueue,
        RecordCallStart,
        RecordCallEnd,
        BargeInCallMonitor,
        BargeInCallParticipate,
        SetCurrentProfile,
        ConferenceCreate,
        ConferenceJoin,
        ConferenceJoinActiveCall,
        Listen,
        Whisper,
        PlayPromptOnPhone,
        DropInProgressCall
    }
}
#endregion
