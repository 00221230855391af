/*
 * Event types a call's lines carry; OneCall3.Process switches on each of them to update its state.
 */
namespace CallHistoryUpdater
{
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
    }
}
