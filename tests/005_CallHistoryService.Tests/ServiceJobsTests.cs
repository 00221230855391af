/*
 * Runs one service instance for all tests in the class. RunningService sets call-history, CDR,
 * mail and voicemail parameters, office hours on every day plus a holiday today, four scheduler
 * extensions and a voicemail extension, and writes a call-history event log before it starts the
 * process, so everything is in the store when the service reads it. The tests then watch the
 * database, the log, the SMTP sink and the store. Dispose sends TERM, stops the sink and deletes
 * the rows for this run's call id.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.IO;
using GenericUtilsNet;
using Npgsql;
using SOLLAVEX.Configuration;
using Xunit;
using static ServiceHost;

/// <summary>
/// One solraTia service run over a prepared install folder and store: a call-history event log, an SMTP listener for
/// the voicemail notifier, and extensions the scheduler switches at start.
/// </summary>
public sealed class RunningService : IDisposable
{
	/// <summary>
	/// A random call id for each run marks the rows that the queries select and that Dispose
	/// deletes.
	/// </summary>
	public readonly string CallId = "svc005-" + Guid.NewGuid().ToString("N").Substring(0, 8);
	public readonly SmtpSink Smtp = new SmtpSink();
	public readonly Process Service;

	public RunningService()
	{
		// The single-file CDR output is asked for; the licence check turns it off.
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SingleFile.xml"), Install + "Bin/SingleFile.xml");
		Param("CDRENABLE", "1");
		Param("CALLHISTTEMPLSINGLE", "SingleFile.xml");
		Param("MLSRVUSER", "");
		Param("MLSRVPASSWORD", "");
		// Mail goes to the sink's loopback port with empty credentials.
		Param("MLSRVADDR", "127.0.0.1");
		Param("MLSRVPORT", Smtp.Port.ToString());
		// Only event ids in this list are mailed, which the administrator test checks by writing
		// 4099, which is listed, and 4101, which is not.
		Param("PBXERRORCODES", "4100, 4099");
		Param("PBXERRORMAIL", "admin@example.com");
		Param("MLFROMADDR", "pbx@example.com");
		// The voicemail test expects each placeholder filled, e.g. %%DURATION%% from 65000 ms as
		// 00:01:05 and %%FILENAME%% as msg1.
		File.WriteAllText(Root + "/vmtemplate.xml", "<template><from_display_name>VM %%CALLER%%</from_display_name>"
			+ "<subject>Voicemail for %%EXTNUMBER%% from %%CALLERNAME%%</subject>"
			+ "<body>%%EXTFIRSTNAME%% %%EXTLASTNAME%%: %%CALLER%% left %%DURATION%% on %%DATETIME:yyyy-MM-dd%% (%%FILENAME%%)</body></template>");
		Param("VMN_TEMPLATE", Root + "/vmtemplate.xml");

		Tenant t = Ps.GetTenants()[0];
		DayOfWeek today = DateTime.Now.DayOfWeek;
		HoursRange[] allWeek = new HoursRange[7];
		// Casting d = 0..6 to DayOfWeek covers Sunday through Saturday, so the global hours take
		// in every day.
		for (int d = 0; d < 7; d++) allWeek[d] = AllDay((DayOfWeek)d);
		t.OfficeHoursRanges = allWeek;
		OfficeHoliday h = t.CreateOfficeHoliday();
		h.Name = "test holiday";
		// A holiday on today's date; the values always fit byte and ushort, since a day is at most
		// 31, a month 12 and a year 9999.
		h.Day = (byte)DateTime.Today.Day;
		h.Month = (byte)DateTime.Today.Month;
		h.Year = (ushort)DateTime.Today.Year;
		h.Save();

		// bits: 1 global office hours, 2 switch profile, 4 queue log in/out
		Ext("5101", "6", "Out of office", QueueStatusType.LoggedOut, AllDay(today));
		// 6 is 2 + 4, switch profile and queue login by the extension's own hours. 5101 starts Out
		// of office and logged out with hours today, and 5102 starts Available with hours only
		// tomorrow, so the scheduler should switch each the other way.
		Ext("5102", "6", "Available", QueueStatusType.Available, AllDay((DayOfWeek)(((int)today + 1) % 7)));
		// 7 adds bit 1, the global hours, which cover every day, but today is the holiday.
		Ext("5103", "7", "Available", QueueStatusType.Available, null);
		// Empty flags: the scheduler test expects 5104 to stay as it is.
		Ext("5104", "", "Available", QueueStatusType.Available, null);

		Extension vm = t.CreateExtension("5110");
		vm.FirstName = "Ann";
		vm.LastName = "Box";
		vm.EmailAddress = "ann@example.com";
		vm.VMEmailOptions = VMEmailOptionsType.SendAttachedMessages;
		vm.Save();

		// Four event lines for one call; the test expects one row from 5101 to 5102, answered and
		// lasting 60 s, the gap between the second line's time and the third's.
		File.WriteAllLines(Install + "Data/Logs/callhistory.log", new[] {
			"1,20240305100000.000," + CallId + ",5101,5102,5101,5102,1",
			"2,20240305100005.000," + CallId + ",5101,5102,5101,5102,1",
			"4,20240305100105.000," + CallId + ",5102,,5101,5102,1",
			"6,20240305100105.000," + CallId + ",,,5101,5102,1" });

		// Started last, so the service reads the finished store and files.
		Service = Start();
	}

	public static HoursRange AllDay(DayOfWeek day)
	{
		// Covers 00:00 to 23:59 of the given weekday.
		return new HoursRange { DayOfWeek = day, StartTime = new DateTime(2000, 1, 1, 0, 0, 0), EndTime = new DateTime(2000, 1, 1, 23, 59, 0) };
	}

	/// <summary>
	/// Creates an extension in the given queue status with six profiles, makes the named one
	/// current and sets OFFICEHOURSPROPERTIES to officeFlags. Only CustomHours gets rules: a first
	/// rule carrying officeHours, with no ranges when it is null, and a second empty rule.
	/// </summary>
	static void Ext(string number, string officeFlags, string profile, QueueStatusType queue, HoursRange officeHours)
	{
		Extension e = Ps.GetTenants()[0].CreateExtension(number);
		e.QueueStatus = queue;
		e.Save();
		foreach (string n in new[] { "Available", "Away", "Out of office", "Custom 1", "Custom 2", "CustomHours" })
		{
			FwdProfile p = e.CreateFwdProfile(n);
			if (n == "CustomHours")
				p.ForwardingRules = new[] { new ExtensionRule { HoursRanges = officeHours == null ? new HoursRange[0] : new[] { officeHours } }, new ExtensionRule() };
			p.Save();
			if (n == profile) e.CurrentProfile = p;
		}
		DNProperty prop = e.CreateProperty();
		prop.Name = "OFFICEHOURSPROPERTIES";
		prop.Value = officeFlags;
		prop.Save();
		e.Save();
	}

	public DataTable Query(string sql)
	{
		// Fill opens and closes the connection itself, so it is never opened here.
		using (NpgsqlConnection c = new NpgsqlConnection(InifileSettings.GetDBConxString()))
		{
			DataTable t = new DataTable();
			new NpgsqlDataAdapter(sql, c).Fill(t);
			return t;
		}
	}

	public void Dispose()
	{
		// Stops the service and waits up to 30 s before the sink closes and the rows go.
		Signal(Service, "TERM");
		Service.WaitForExit(30000);
		Smtp.Dispose();
		// calldetails rows go first because the inner select finds them through callhistory3 rows,
		// which must still exist at that point.
		Query("delete from calldetails where idcallhistory2 in (select idcallhistory3 from callhistory3 where callid='" + CallId + "');"
			+ "delete from callhistory3 where callid='" + CallId + "'");
	}
}

public class ServiceJobsTests : IClassFixture<RunningService>
{
	private readonly RunningService mSvc;

	public ServiceJobsTests(RunningService svc) { mSvc = svc; }

	[Fact]
	public void CallHistoryIteration_WritesTheEventLogToTheDatabase_CdrFileStaysOffUnlicensed()
	{
		DataTable t = null;
		// The assignment keeps the last query result for the asserts; the log is the failure
		// message.
		Assert.True(WaitUntil(() => (t = mSvc.Query("select * from callhistory3 where callid='" + mSvc.CallId + "'")).Rows.Count > 0, 20000), ReadLog());
		Assert.Equal("5101", t.Rows[0]["from_no"]);
		Assert.Equal("5102", t.Rows[0]["to_no"]);
		Assert.Equal(true, t.Rows[0]["is_answ"]);
		Assert.Equal(TimeSpan.FromSeconds(60), t.Rows[0]["duration"]);
		Assert.True(File.Exists(Install + "Data/Logs/CallHistory/CallHistory20240305.log"));
		Assert.Contains("No License file found", ReadLog());
		Assert.Contains("SMDR Listening on " + Smdr, ReadLog());
		Assert.False(Directory.Exists(Install + "Data/Logs/CallHistoryOutput"));
	}

	[Fact]
	public void NewVoicemail_IsMailedFromTheTemplate_AndTheBoxCountersAreWritten()
	{
		string box = VoicemailRoot + "5110/";
		Directory.CreateDirectory(box);
		File.WriteAllBytes(box + "msg1.wav", new byte[] { 82, 73, 70, 70 });
		// DURATION is in milliseconds, 65000 being 1 min 5 s; CREATED is the current UTC time, so
		// the message counts as new.
		File.WriteAllText(box + "msg1.xml", "<VOICEMSG><FILE DURATION=\"65000\" CALLER=\"0044123\" CALLER_NAME=\"Bob\">msg1.wav</FILE>"
			+ "<CREATED>" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".00</CREATED><FLAGS>0</FLAGS></VOICEMSG>");

		string mail = mSvc.Smtp.WaitForMessage("ann@example.com", 20000);
		Assert.True(mail != null, ReadLog());
		Assert.Contains("Subject: Voicemail for 5110 from Bob", mail);
		Assert.Contains("Ann Box: 0044123 left 00:01:05 on " + DateTime.Now.ToString("yyyy-MM-dd") + " (msg1)", mail);
		Assert.Contains("filename=msg1.wav", mail);

		// FLAGS changes from 0 to 4 once the notifier has handled the message.
		Assert.True(WaitUntil(() => File.ReadAllText(box + "msg1.xml").Contains("<FLAGS>4</FLAGS>"), 5000));
		Extension ext = null;
		// The box counters are read back from the store: one message, so Total and New are both 1.
		Assert.True(WaitUntil(() => (ext = (Extension)Ps.GetDNByNumber("5110")).VoiceMailBox != null, 5000));
		Assert.Equal(1, ext.VoiceMailBox.Total);
		Assert.Equal(1, ext.VoiceMailBox.New);
	}

	[Fact]
	public void Scheduler_SetsProfileAndQueueLogin_ByOfficeHoursAndHoliday()
	{
		// in its own office hours: back to Available and logged into the queues
		Extension inHours = (Extension)Ps.GetDNByNumber("5101");
		Assert.Equal("Available", inHours.CurrentProfile.Name);
		Assert.Equal(QueueStatusType.Available, inHours.QueueStatus);
		// outside its office hours: Out of office and logged out
		Extension outHours = (Extension)Ps.GetDNByNumber("5102");
		Assert.Equal("Out of office", outHours.CurrentProfile.Name);
		Assert.Equal(QueueStatusType.LoggedOut, outHours.QueueStatus);
		// global office hours, but today is a holiday
		Extension holiday = (Extension)Ps.GetDNByNumber("5103");
		Assert.Equal("Out of office", holiday.CurrentProfile.Name);
		Assert.Equal(QueueStatusType.LoggedOut, holiday.QueueStatus);

		// its office hours changed to take in today: switched on the scheduler's next tick
		FwdProfile hours = Array.Find(outHours.FwdProfiles, p => p.Name == "CustomHours");
		// The same two-rule shape that Ext builds, with the first rule's range now on today.
		hours.ForwardingRules = new[] { new ExtensionRule { HoursRanges = new[] { RunningService.AllDay(DateTime.Now.DayOfWeek) } }, new ExtensionRule() };
		hours.Save();
		outHours.Save();
		Assert.True(WaitUntil(() => ((Extension)Ps.GetDNByNumber("5102")).CurrentProfile.Name == "Available", 15000), ReadLog());
		Assert.Equal(QueueStatusType.Available, outHours.QueueStatus);
	}

	[Fact]
	public void Scheduler_EmptyOfficeHoursSetting_FollowsGlobalHoursOnly()
	{
		// no flags stored: on the holiday that switched 5103, nothing is switched and outgoing calls stay allowed
		Assert.True(WaitUntil(() => ((Extension)Ps.GetDNByNumber("5103")).CurrentProfile.Name == "Out of office", 15000), ReadLog());
		Extension ext = (Extension)Ps.GetDNByNumber("5104");
		Assert.Equal("Available", ext.CurrentProfile.Name);
		Assert.Equal(QueueStatusType.Available, ext.QueueStatus);
		Assert.False(ext.Internal);
	}

	[Fact]
	public void PhoneSystemEventWithAListedId_IsMailedToTheAdministrator()
	{
		// Both entries come from the same source, so only the id decides whether a mail is sent.
		if (!EventLog.SourceExists("BRIVOLIAPhoneSystem")) EventLog.CreateEventSource("BRIVOLIAPhoneSystem", "Application");
		EventLog.WriteEntry("BRIVOLIAPhoneSystem", "Number 112 dialed by 5101", EventLogEntryType.Warning, 4101);
		EventLog.WriteEntry("BRIVOLIAPhoneSystem", "Number 112 dialed by 5101", EventLogEntryType.Warning, 4099);

		string mail = mSvc.Smtp.WaitForMessage("admin@example.com", 20000);
		Assert.True(mail != null, ReadLog());
		Assert.Contains("Subject: BRIVOLIA Phone System Email Notification - ID 4099 - Emergency Number dialed", mail);
		Assert.Contains("Number 112 dialed by 5101", mail);
		// A further second lets a late second mail arrive before the single-match check.
		Thread.Sleep(1000);
		lock (mSvc.Smtp.Messages) Assert.Single(mSvc.Smtp.Messages.FindAll(m => m.Contains("admin@example.com")));
	}
}
