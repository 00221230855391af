/*
 * Declares one call's history processing as a single Process step.
 */
namespace CallHistoryUpdater
{
    public interface IOneCall
    {
        void Process();
    }
}
