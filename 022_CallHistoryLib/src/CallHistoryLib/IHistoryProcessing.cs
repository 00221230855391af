/*
 * Contract: init, feed events through OneLine, ProcessCalls for the remainder, count write errors.
 */
namespace CallHistoryLib
{
	interface IHistoryProcessing
	{
		void init();
		void OneLine(IEventData mEvent);
		void ProcessCalls();
		void IncFileWriteErrors(int n);
		int GetNumFileWriteErrors();
	}
}
