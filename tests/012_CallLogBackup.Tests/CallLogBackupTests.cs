/*
 * Tests the CallLogBackup program and CallLogsLib's CallLogIface against the database from a
 * shared TestDb fixture. RunMain invokes the program's private Main by reflection and captures
 * what it prints. The tests cover a -backup run and its zip header, usage output for an unknown
 * action, and a full backup, clear and restore round trip that checks values, nulls and the key
 * sequence. They also check that a backup against a missing database writes no file and leaves an
 * error message.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using CallLogsLib;
using Xunit;

/// <summary>
/// IClassFixture makes xUnit create one TestDb for all tests in this class and pass it to each
/// instance.
/// </summary>
public class CallLogBackupTests : IClassFixture<TestDb>
{
	private readonly TestDb mDb;

	public CallLogBackupTests(TestDb db)
	{
		mDb = db;
	}

	private static string RunMain(params string[] args)
	{
		StringWriter sw = new StringWriter();
		TextWriter old = Console.Out;
		// Console output is redirected so Main's printing can be returned. The finally block
		// restores the old writer even when Main throws.
		Console.SetOut(sw);
		try
		{
			typeof(CallLogIface).Assembly.GetName(); // CallLogsLib loaded beside the program
			Assembly exe = Assembly.Load("CallLogBackup");
			// args is wrapped in an object[] so the string[] reaches Main as its single parameter,
			// not spread out as Invoke's argument list.
			exe.GetType("CallLogBackup.CallLogBackup").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
		}
		finally
		{
			Console.SetOut(old);
		}
		return sw.ToString();
	}

	private static string FirstLineInZip(string zip)
	{
		// Returns the first line of the CallHistoryTablesBackup.xml entry, which is where the
		// version header is expected.
		using (ZipArchive za = ZipFile.OpenRead(zip))
		using (StreamReader rd = new StreamReader(za.GetEntry("CallHistoryTablesBackup.xml").Open()))
			return rd.ReadLine();
	}

	[Fact]
	public void Main_Backup_WritesZipWithVersionHeader()
	{
		string zip = Path.Combine(Path.GetTempPath(), "clb_main_" + Guid.NewGuid().ToString("N") + ".zip");
		string output = RunMain("-backup", zip);
		Assert.Contains("path=" + zip, output);
		Assert.Equal("<header version=\"900\" />", FirstLineInZip(zip));
		Assert.Equal(800, CallLogsLib.Version.Get(zip));
		File.Delete(zip);
	}

	[Fact]
	public void Main_UnknownAction_PrintsUsage()
	{
		Assert.StartsWith("Usage:", RunMain("-copy", "x.zip"));
	}

	[Fact]
	public void BackupPurgeRestore_RoundTrip()
	{
		// Each table is emptied and then given exactly one row; the doubled quote stores the
		// message as it's.
		mDb.Exec("DELETE FROM callhistory3; DELETE FROM calldetails; DELETE FROM chat_history_mess;"
			+ "INSERT INTO callhistory3 (idcallhistory3, callid, duration, starttime, answertime, from_no, to_no, is_answ, rate) VALUES (7, 'c7', '00:01:30', '2024-03-05 10:00:00', null, '100', '0044123', true, 0.5);"
			+ "INSERT INTO calldetails (idcalldetail, idcallhistory2, detailnum, dest_num, starttime, dur, status, is_compl) VALUES (41, 7, 1, '0044123', '2024-03-05 10:00:00', '00:01:30', 6, true);"
			+ "INSERT INTO chat_history_mess (id_chat_history, from_no, message) VALUES (3, '100', 'it''s John');");
		CallLogIface cli = new CallLogIface();
		cli.SetConxString(mDb.Conx);
		string zip = Path.Combine(Path.GetTempPath(), "clb_rt_" + Guid.NewGuid().ToString("N") + ".zip");

		cli.backup(zip);
		Assert.Equal(1, cli.rowsCH3);
		Assert.Equal(1, cli.rowsCD);

		cli.ClearTables();
		// ClearTables leaves rowsCH3 at its backup value of 1 while the tables themselves end up
		// empty.
		Assert.Equal(1, cli.rowsCH3);
		Assert.Equal(0, mDb.Query("select * from callhistory3").Rows.Count + mDb.Query("select * from chat_history_mess").Rows.Count);

		cli.restore(zip);
		// 3 is one restored row from each of the three tables.
		Assert.Equal(3, cli.rowsTot);
		var row = mDb.Query("select callid, duration, answertime, is_answ, rate from callhistory3 where idcallhistory3=7").Rows[0];
		Assert.Equal("c7", row[0]);
		// The interval '00:01:30' reads back as a TimeSpan of 90 seconds, and the null answertime
		// stays DBNull.
		Assert.Equal(TimeSpan.FromSeconds(90), row[1]);
		Assert.Equal(DBNull.Value, row[2]);
		Assert.Equal(true, row[3]);
		Assert.Equal(0.5, row[4]);
		Assert.Equal("it's John", mDb.Query("select message from chat_history_mess where id_chat_history=3").Rows[0][0]);
		// The key sequence restarts after the restored ids.
		Assert.Equal(42L, mDb.Query("select nextval('sqcalldetail')").Rows[0][0]);
		File.Delete(zip);
	}

	[Fact]
	public void Backup_WithoutDatabase_WritesNothing()
	{
		CallLogIface cli = new CallLogIface();
		// Only the database name is swapped, so the connection reaches the server but fails to
		// open the database.
		cli.SetConxString(mDb.Conx.Replace("Database=phonesystem", "Database=no_such_db"));
		string zip = Path.Combine(Path.GetTempPath(), "clb_nodb_" + Guid.NewGuid().ToString("N") + ".zip");
		cli.backup(zip);
		Assert.False(File.Exists(zip));
		// DBManager.Inst is a shared instance, and its last error message names the database that
		// failed.
		Assert.Contains("no_such_db", GenericUtilsNet.DBManager.Inst.mErrorMsg);
	}
}
