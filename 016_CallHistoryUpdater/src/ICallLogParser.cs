/*
 * Declares parsing of a named file against a history processor, single lines, and gathered
 * contents.
 */
namespace CallHistoryUpdater
{
    public interface ICallLogParser
    {
        void parsefile(IHistoryProcessing hist, string fname);
        void ParseLine(string ln);
        void ProcessContents();
    }
   
}
