/*
 * Runs the call history program in a separate application domain against a call log written to a
 * fresh temp folder, then checks the row it stored in the product database. The domain's
 * configuration file points LogPath at that folder. The PHONESYSTEM_STORE variable points the
 * program at a copied store file. After the run, the test reads back the row keyed by the unique
 * call id, deletes it and its details, and asserts on the saved values.
 */
using System;
using System.Data;
using System.IO;
using GenericUtilsNet;
using Npgsql;
using Xunit;

public class ProgramTests
{
	/// <summary>
	/// CallHistoryUpdater.exe in its own application domain, with a config whose LogPath is a
	/// temporary folder; the database is the product's (BRIVOLIAPhoneSystem.ini).
	/// </summary>
	[Fact]
	public void Main_ProcessesTheCallLog_IntoTheDatabase()
	{
		// The random call id keeps this run's rows apart from any other data in the shared
		// database, and it is the key for both the query and the cleanup.
		string id = "P" + Guid.NewGuid().ToString("N").Substring(0, 10);
		// The trailing slash is needed because the log file names below are appended to this
		// folder path by plain string concatenation.
		string logs = Path.Combine(Path.GetTempPath(), id) + "/";
		Directory.CreateDirectory(logs);
		File.WriteAllLines(logs + "callhistory.log", new[] {
			"1,20240306090000.000," + id + ",100,101,100,101,1",
			"2,20240306090003.000," + id + ",100,101,100,101,1",
			"6,20240306090033.000," + id + ",,,100,101,1" });
		string config = logs + "CallHistoryUpdater.exe.config";
		File.WriteAllText(config, "<configuration><appSettings><add key=\"LogPath\" value=\"" + logs
			+ "\"/><add key=\"LogName\" value=\"callhistory.log\"/><add key=\"HistProcessingMode\" value=\"-h3\"/></appSettings></configuration>");
		string bin = AppDomain.CurrentDomain.BaseDirectory;
		// the sample store, unchanged: its CALLHIST* parameters send the call to the database
		File.Copy(Path.Combine(bin, "../../../../../stubs/PhoneSystem/sample/PhoneSystem.xml"), logs + "PhoneSystem.xml");
		Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", logs + "PhoneSystem.xml");
		// The new domain uses the test's own bin folder as its base, so the program's assemblies
		// are found there, while its app settings come from the config file written above.
		AppDomain dom = AppDomain.CreateDomain(id, null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
		try
		{
			dom.ExecuteAssembly(Path.Combine(bin, "CallHistoryUpdater.exe"), new string[0]);
		}
		finally
		{
			// Unloading in finally ensures the domain is released even when the program throws.
			AppDomain.Unload(dom);
		}
		using (NpgsqlConnection c = new NpgsqlConnection(InifileSettings.GetDBConxString()))
		{
			DataTable t = new DataTable();
			// Fill opens and closes the connection itself, so the row is read before the explicit
			// Open that the delete below needs.
			new NpgsqlDataAdapter("select from_no, to_no, is_answ, duration from callhistory3 where callid='" + id + "'", c).Fill(t);
			c.Open();
			new NpgsqlCommand("delete from calldetails where idcallhistory2 in (select idcallhistory3 from callhistory3 where callid='" + id + "'); delete from callhistory3 where callid='" + id + "'", c).ExecuteNonQuery();
			Assert.Equal(1, t.Rows.Count);
			Assert.Equal("100", t.Rows[0]["from_no"]);
			Assert.Equal(true, t.Rows[0]["is_answ"]);
			// The 30 seconds run from the answer line (type 2 at 09:00:03) to the end line (type 6
			// at 09:00:33), not from the first line at 09:00:00.
			Assert.Equal(TimeSpan.FromSeconds(30), t.Rows[0]["duration"]);
		}
		// The program's own run log lands in LogPath, which shows that it took the folder from the
		// domain's config.
		Assert.True(File.Exists(logs + "CallHistRuntime.log"));
		Directory.Delete(logs, true);
	}
}
