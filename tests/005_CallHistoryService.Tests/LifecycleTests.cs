/*
 * Starts the service and checks that USR1 pauses its call-history passes, USR2 resumes them and
 * TERM stops every worker, counting passes from the iteration lines logged after Mark.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static ServiceHost;

public class LifecycleTests
{
	/// <summary>
	/// Only text after Mark counts, so earlier runs in the shared log add nothing.
	/// </summary>
	static int Iterations() { return Regex.Matches(ReadLog().Substring(Mark), "Running Call History Updater iteration").Count; }

	[Fact]
	public void PauseContinueAndStop_HoldResumeAndEndTheWorkers()
	{
		Process svc = Start();
		Assert.True(WaitUntil(() => Iterations() > 1, 10000));

		Signal(svc, "USR1");
		Assert.True(WaitForLog("Signaling Worker thread OnPause", 10000, Mark) > 0);
		int paused = Iterations();
		Thread.Sleep(3000);
		// Allows at most one pass after the count was read, one that may already have started.
		Assert.True(Iterations() <= paused + 1);

		Signal(svc, "USR2");
		Assert.True(WaitForLog("Signaling Worker thread OnContinue", 10000, Mark) > 0);
		Assert.True(WaitUntil(() => Iterations() > paused + 2, 10000));

		Signal(svc, "TERM");
		Assert.True(svc.WaitForExit(30000));
		string log = ReadLog().Substring(Mark);
		Assert.Contains("Call History Thread stopped", log);
		Assert.Contains("VMMonitor: Exit thread", log);
		Assert.Contains("Service stopped.", log);
	}
}
