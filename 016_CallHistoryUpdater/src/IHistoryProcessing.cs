/*
 * Declares a history processor: initialisation, receiving one event's data, and processing
 * collected calls.
 */
namespace CallHistoryUpdater
{
    public interface IHistoryProcessing
    {
        void init();
                
        void OneLine(IEventData iEvt);
        void ProcessCalls();
    }
}
