/*
 * Gives the call-history tests a private PostgreSQL schema: the constructor walks up from the test
 * output folder to db/schema.sql, recreates a schema named after the process ID and runs the
 * script inside it, then keeps a connection string whose search path points there. Exec and Query
 * run statements against that schema, and Dispose stops the library's DB manager and drops the
 * schema.
 */
using System;
using System.Data;
using System.IO;
using GenericUtilsNet;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A private PostgreSQL schema holding the tables of db/schema.sql, so that the tests neither see
/// nor touch rows of the shared tables; dropped again on Dispose.
/// </summary>
public sealed class TestDb : IDisposable
{
	/// <summary>
	/// The process ID in the name keeps two test processes on one server from sharing a schema.
	/// </summary>
	public readonly string Schema = "chtest_" + System.Diagnostics.Process.GetCurrentProcess().Id;
	public readonly string Conx;

	public TestDb()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "db", "schema.sql"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
		// Conx is still null here, so Exec connects with the plain string; SET search_path in the
		// same batch makes the script's tables land in the new schema.
		Exec("DROP SCHEMA IF EXISTS " + Schema + " CASCADE; CREATE SCHEMA " + Schema + "; SET search_path TO " + Schema + ";"
			+ File.ReadAllText(Path.Combine(dir, "db", "schema.sql")));
		Conx = InifileSettings.GetDBConxString() + "Search Path=" + Schema + ";";
	}

	public void Exec(string sql)
	{
		using (NpgsqlConnection c = new NpgsqlConnection(Conx ?? InifileSettings.GetDBConxString()))
		{
			c.Open();
			new NpgsqlCommand(sql, c).ExecuteNonQuery();
		}
	}

	public DataTable Query(string sql)
	{
		using (NpgsqlConnection c = new NpgsqlConnection(Conx))
		{
			DataTable t = new DataTable();
			new NpgsqlDataAdapter(sql, c).Fill(t);
			return t;
		}
	}

	public void Dispose()
	{
		DBManager.Inst.Shutdown();
		using (NpgsqlConnection c = new NpgsqlConnection(InifileSettings.GetDBConxString()))
		{
			c.Open();
			new NpgsqlCommand("DROP SCHEMA IF EXISTS " + Schema + " CASCADE", c).ExecuteNonQuery();
		}
	}
}
