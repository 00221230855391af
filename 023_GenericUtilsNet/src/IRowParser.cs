namespace GenericUtilsNet
{
	/// <summary>
	/// Converts a table row to its text form for a backup (DumpCSV, BackupSQLStatements) and a
	/// backed-up line back to the VALUES list of an INSERT on restore.
	/// </summary>
	public interface IRowParser
	{
		string backupXForm(object[] items);
		string restoreXForm(string rowval);
	}
}
