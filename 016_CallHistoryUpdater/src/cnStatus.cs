/*
 * Detail row statuses: Connecting and Answered leave a row open, while the others close it.
 */
namespace CallHistoryUpdater
{
    public enum cnStatus
    {
        Connecting = 0,
        Answered = 1,
        DestBusy = 2,
        DestNoAnswer = 3,
        DestNotAvailable = 4,
        NotAnswered = 5,
        Completed = 6,
        DstUnknown = 7,
    }
}
