/*
 * Runs the history updater library in process on call logs written to a temp folder, and reads
 * back the rows it wrote to a test database through the TestDb fixture. Each test instance resets
 * the DN table, points DBManager at the fixture's connection and the Params statics at its log
 * folder, and gives its call ids a run suffix so rows from other runs never match. RunOn writes
 * callhistory.log and runs mode -h3. Call and Details then fetch the stored call and its detail
 * rows. Later tests also set store parameters and tenant billing, and attach a template and an
 * SMDR client to check the other outputs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using CallHistoryLib;
using GenericUtilsNet;
using Xunit;

/// <summary>
/// CallHistoryUpdater.Run on sample event logs (see the README for the line format), against a
/// private schema. DNs: 100-102 extensions, 801 queue, 10000 external line.
/// </summary>
public class CallHistoryUpdaterTests : IClassFixture<TestDb>, IDisposable
{
	private readonly TestDb mDb;
	private readonly string mLogs;
	/// <summary>
	/// xUnit builds a new instance for each test, so each test has its own suffix and log folder.
	/// </summary>
	private readonly string mRun = Guid.NewGuid().ToString("N").Substring(0, 8);

	public CallHistoryUpdaterTests(TestDb db)
	{
		mDb = db;
		// The second column gives each DN its kind: 1 for the extensions, 4 for the queue and 6
		// for the outside line; the query for call Q below relies on this.
		mDb.Exec("DELETE FROM dnallocation; INSERT INTO dnallocation VALUES ('100',1),('101',1),('102',1),('801',4),('10000',6);");
		DBManager.Inst.Init(mDb.Conx);
		mLogs = Path.Combine(Path.GetTempPath(), "chtest_" + mRun) + "/";
		Directory.CreateDirectory(mLogs);
		// Params are static, so each test's constructor sets them again and a test that changes
		// them does not carry over.
		Params.mPath = mLogs;
		// as the programs do: -1 (UTC stamps) where the zone table lacks the machine's zone
		try { Params.mTimeZoneIdx = TimeZoneInformation.CurrentTimeZone.Index; } catch { Params.mTimeZoneIdx = -1; }
		Params.mbOutputToDB = true;
		Params.mbWeeklyLogs = false;
	}

	public void Dispose()
	{
		Directory.Delete(mLogs, true);
	}

	private string Id(string call) { return call + mRun; }

	private void RunOn(params string[] lines)
	{
		File.WriteAllLines(mLogs + "callhistory.log", lines);
		new CallHistoryLib.CallHistoryUpdater().Run(new[] { "-h3" });
	}

	private DataRow Call(string call)
	{
		// Asserting exactly one row catches both a missing call and a call written twice.
		DataTable t = mDb.Query("select * from callhistory3 where callid='" + Id(call) + "'");
		Assert.Equal(1, t.Rows.Count);
		return t.Rows[0];
	}

	private DataTable Details(DataRow call)
	{
		// The details column idcallhistory2 holds the history row's idcallhistory3 key.
		return mDb.Query("select * from calldetails where idcallhistory2=" + call["idcallhistory3"] + " order by detailnum");
	}

	[Fact]
	public void Run_WritesAnsweredUnansweredAndQueueCalls_AndArchivesTheLog()
	{
		RunOn(
			"1,20240305100000.000," + Id("A") + ",100,101,100,101,1",
			"2,20240305100005.000," + Id("A") + ",100,101,100,101,1",
			"4,20240305100105.000," + Id("A") + ",101,,100,101,1",
			"6,20240305100105.000," + Id("A") + ",,,100,101,1",
			"1,20240305110000.000," + Id("B") + ",100,102,100,102,1",
			"7,20240305110020.000," + Id("B") + ",102,,100,102,1",
			"6,20240305110020.000," + Id("B") + ",,,100,102,1",
			"1,20240305120000.000," + Id("Q") + ",0044999,801,0044999,801,1",
			"3,20240305120002.000," + Id("Q") + ",101,801,0044999,801,1",
			"2,20240305120008.000," + Id("Q") + ",0044999,101,0044999,801,1",
			"4,20240305120108.000," + Id("Q") + ",101,,0044999,801,1",
			"6,20240305120108.000," + Id("Q") + ",,,0044999,801,1");

		DataRow a = Call("A");
		Assert.Equal("100", a["from_no"]);
		Assert.Equal("101", a["to_no"]);
		Assert.Equal(true, a["is_answ"]);
		// The 60 s run from the answer at 10:00:05 to the end at 10:01:05.
		Assert.Equal(TimeSpan.FromSeconds(60), a["duration"]);
		DataRow da = Details(a).Rows[0];
		Assert.Equal("101", da["dest_num"]);
		Assert.Equal((int)cnStatus.Completed, da["status"]);

		DataRow b = Call("B");
		Assert.Equal(false, b["is_answ"]);
		// A call ended without an answer line (type 7 then 6) has no answer time and the status
		// DestNoAnswer.
		Assert.Equal(DBNull.Value, b["answertime"]);
		Assert.Equal((int)cnStatus.DestNoAnswer, Details(b).Rows[0]["status"]);

		DataRow q = Call("Q");
		// The queue call is stored under the agent who answered (101) with group 801, and as
		// coming from outside since it came from 0044999.
		Assert.Equal("801", q["group_no"]);
		Assert.Equal("101", q["to_no"]);
		Assert.Equal(true, q["is_fromoutside"]);
		Assert.Equal(true, q["is_answ"]);

		// The log is taken away and its lines archived per day of the call.
		Assert.False(File.Exists(mLogs + "callhistory.log"));
		// All 12 lines carry this run's suffix, and all fall on 2024-03-05, so they are archived
		// in one daily file.
		Assert.Equal(12, File.ReadAllLines(mLogs + "CallHistory/CallHistory20240305.log").Count(l => l.Contains(mRun)));
	}

	[Fact]
	public void Run_RepostsIncompleteCall_AndWritesItWhenItEnds()
	{
		// Recent timestamps make the open call look still running, so it is kept for reposting
		// rather than dropped.
		string now = DateTime.UtcNow.AddMinutes(-2).ToString("yyyyMMddHHmmss.fff");
		string later = DateTime.UtcNow.AddMinutes(-1).ToString("yyyyMMddHHmmss.fff");
		RunOn("1," + now + "," + Id("R") + ",100,101,100,101,1",
			"2," + now + "," + Id("R") + ",100,101,100,101,1");
		Assert.Equal(0, mDb.Query("select * from callhistory3 where callid='" + Id("R") + "'").Rows.Count);
		// Both lines of the call without an end are written to the reposting log for the next run.
		Assert.Equal(2, File.ReadAllLines(mLogs + "CallHistoryReposting.log").Length);

		RunOn("4," + later + "," + Id("R") + ",101,,100,101,1",
			"6," + later + "," + Id("R") + ",,,100,101,1");
		// The second run joins the reposted lines with the new end lines, writes a complete call
		// and removes the reposting log.
		Assert.Equal(true, Call("R")["is_compl"]);
		Assert.False(File.Exists(mLogs + "CallHistoryReposting.log"));
	}

	[Fact]
	public void Run_WithoutLog_ReportsFileNotFound()
	{
		StringWriter sw = new StringWriter();
		TextWriter old = Console.Out;
		// The message goes to the console, so the output is captured and then always restored.
		Console.SetOut(sw);
		try { new CallHistoryLib.CallHistoryUpdater().Run(new[] { "-h3" }); }
		finally { Console.SetOut(old); }
		Assert.Contains("File not found", sw.ToString());
	}

	private static readonly string[] sLineCall = {
		"1,20240305130000.000,{0},100,10000,100,0044123456,1",
		"2,20240305130010.000,{0},100,10000,100,0044123456,1",
		"4,20240305130100.000,{0},10000,,100,0044123456,1",
		"6,20240305130100.000,{0},,,100,0044123456,1" };

	private void RunLineCall(string call)
	{
		RunOn(sLineCall.Select(l => string.Format(l, Id(call))).ToArray());
	}

	private static void SetProp(SOLLAVEX.Configuration.Tenant t, string name, string value)
	{
		SOLLAVEX.Configuration.TenantProperty p = t.GetPropertyByName(name) ?? t.CreateProperty();
		p.Name = name;
		p.Value = value;
		p.Save();
	}

	/// <summary>The configuration stand-in on a new store of this test run.</summary>
	private static SOLLAVEX.Configuration.PhoneSystem Root
	{
		get
		{
			// Only set when missing, so all tests in the process share one store file.
			if (Environment.GetEnvironmentVariable("PHONESYSTEM_STORE") == null)
				Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Path.GetTempPath(), "chtest_store_" + Guid.NewGuid().ToString("N") + ".xml"));
			return SOLLAVEX.Configuration.PhoneSystem.Root;
		}
	}

	[Fact]
	public void ParamsFromObjModel_ReadsTheParameters_AndH4NeverWritesToDB()
	{
		string[] nv = { "CALLHISTMODE", "-h4", "CALLHISTTODB", "true", "CALLHISTWEEKLY", "false", "CALLHISTITERIVL", "15",
			"CDRENABLE", "5", "CALLHISTTEMPLSINGLE", "", "CALLHISTTEMPLPERCALL", "", "CALLHISTTEMPLSOCK", "",
			"CALLHISTTEMPLSOCKLISTEN", "", "SMDRHOSTPORT", "127.0.0.1:1760", "INTERCOM", "*9" };
		for (int i = 0; i < nv.Length; i += 2)
		{
			SOLLAVEX.Configuration.Parameter p = Root.GetParameterByName(nv[i]) ?? Root.CreateParameter();
			p.Name = nv[i];
			p.Value = nv[i + 1];
			p.Save();
		}
		// -h4 switches database output off although CALLHISTTODB is true. CDRENABLE 5 reads as the
		// File and Socket flags, and SMDRHOSTPORT is split at the colon into host and port.
		Assert.True(Helpers.ParamsFromObjModel());
		Assert.False(Params.mbOutputToDB);
		Assert.Equal(15, Params.mServiceIterationInterval);
		Assert.Equal(Params.CDRType.File | Params.CDRType.Socket, Params.CDREnable);
		Assert.Equal("127.0.0.1", Params.mSMDRHost);
		Assert.Equal(1760, Params.mSMDRPort);
	}

	[Fact]
	public void Billing_FromTenantProperties_PricesTheOutsideLeg()
	{
		SOLLAVEX.Configuration.Tenant t = Root.GetTenants()[0];
		SetProp(t, "BILL_0000", "<b n=\"default\" p=\"''\" r=\"1.0\" />");
		SetProp(t, "BILL_0001", "<b n=\"UK\" p=\"0044\" r=\"0.6\" />");
		SetProp(t, "BILLENTRIES", "1");
		Assert.True(Billing.inst.OMGetBillingInfo());

		RunLineCall("C");
		DataRow c = Call("C");
		// the longest matching prefix prices the 50 answered seconds
		Assert.Equal("0044", c["billprefix"]);
		Assert.Equal("UK", c["billratename"]);
		// The UK rate 0.6 applied to 50 s gives 0.6 × 50 / 60 = 0.5, so the rate is per minute.
		Assert.Equal(0.5, (double)c["totalcost"], 6);
		string prefix, name;
		double rate;
		Billing.inst.GetAll("0049123", out prefix, out name, out rate);
		// 0049123 matches no prefix other than the default entry.
		Assert.Equal("default", name);
	}

	[Fact]
	public void Run_WithTemplateAndSmdrClient_OutputsTheCall()
	{
		string repo = AppDomain.CurrentDomain.BaseDirectory;
		while (!Directory.Exists(Path.Combine(repo, "022_CallHistoryLib"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
		// Assigning null drops any earlier template; the getter then returns a new instance to
		// load into.
		XTInst.Single = null;
		Assert.True(XTInst.Single.Load(Path.Combine(repo, "022_CallHistoryLib", "CDRTemplates", "SingleFile.xml")));
		// A port picked from 17520–17919 lowers the chance of clashing with another run.
		int port = 17520 + new Random().Next(400);
		// The SMDR server is given a script path that does not exist.
		SMDRManager.Inst.init("127.0.0.1", port, "/nonexistent/SMDR.cs");
		try
		{
			using (TcpClient client = new TcpClient("127.0.0.1", port))
			{
				client.ReceiveTimeout = 5000;
				Thread.Sleep(500); // the accept loop polls every 100 ms
				RunLineCall("T");
				string smdr = new StreamReader(client.GetStream()).ReadLine();
				// ring time 010 s, dialed number, line 10000 (last 4 digits) and destination DN
				Assert.Contains("010 0044123456", smdr);
				Assert.Contains("0000 000", smdr);
			}
			string calls = File.ReadAllText(Path.Combine(XTInst.Single.mFolder, "calls.txt"));
			// The template writes the id, from, line, start time, 50 s duration and a flag,
			// separated by semicolons.
			Assert.Contains(Id("T") + ";100;10000;2024-03-05 13:00:00;00:00:50;1;", calls);
		}
		finally
		{
			// The SMDR server and the template are static, so they are cleared even when an assert
			// fails.
			SMDRManager.Inst.Terminate();
			SMDRManager.Inst = null;
			XTInst.Single = null;
		}
	}
}
