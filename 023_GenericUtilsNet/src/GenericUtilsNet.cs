/*
 * Wraps one shared PostgreSQL connection and builds table backup and restore utilities on it,
 * along with INI file access and SMTP mail sending. DBManager.Inst must be opened with Init before
 * any backup or restore call. Every backup query goes through ExecQuery and every restore line
 * through ExecCmd, and failures show up as null, -1 or zero counts, with the message left in
 * mErrorMsg. There are three backup formats: comma-joined rows, ready-made INSERT statements one
 * per line, and one XML element per line whose attributes already hold SQL literals.
 * InifileSettings finds an INI file through the registry and reads connection settings from it via
 * IniFile, while Mail sends through one static SmtpClient shared by all its instances.
 */
using System;
using System.Data;
using Npgsql;
using System.Xml;
using System.Net;
using System.Net.Mail;
using LoggerNet;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Microsoft.Win32;

namespace GenericUtilsNet
{
	/// <summary>
	/// Singleton DataBase Manager for conf service
	/// </summary>
	public class DBManager
	{
		/// <summary>
		/// Created on the first read of Inst and kept for the life of the process; nothing shown
		/// here resets it.
		/// </summary>
		private static DBManager mInst = null;
		public static DBManager Inst
		{
			get
			{
				if (mInst == null)
				{
					mInst = new DBManager();
				}
				return mInst;
			}
		}

		/// <summary>
		/// Init the inststance
		/// </summary>
		/// <param name="serverStr"></param>
		/// <param name="portNum"></param>
		/// <param name="Username"></param>
		/// <param name="pass"></param>
		/// <param name="dbname"></param>
		/// <returns></returns>
		public bool Init(string serverStr, int portNum, string Username, string pass, string dbname)
		{
			mErrorMsg = "";
			// Values are inserted as given, so server db1, port 5432, user u, password p and
			// database conf give Server=db1;Port=5432;User Id=u;Password=p;Database=conf;.
			mConxString = string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};",
							 serverStr, portNum,
							 Username, pass, dbname);
			return Init(mConxString);
		}
		/// <summary>
		/// Init viw a full conx string
		/// </summary>
		/// <param name="conxStr"></param>
		/// <returns></returns>
		public bool Init(string conxStr)
		{
			// Returns true only when Open succeeded. Any exception has its message stored in
			// mErrorMsg and logged in the finally block. Npgsql and IO failures also set mConx to
			// null, while the general catch leaves mConx as it was.
			bool ret = false;
			mErrorMsg = "";
			Exception ex = null;
			try
			{
				mConxString = conxStr;
				// Calling Init again replaces mConx; Shutdown is the only method shown that closes
				// a connection.
				mConx = new NpgsqlConnection(mConxString);
				if (mConx != null)
				{
					mConx.Open();
					ret = true;
				}
			}
			catch (NpgsqlException pgEx)
			{
				ex = pgEx;
				Console.WriteLine("Query Exception: {0}", pgEx.Message);
				mConx = null;
			}
			catch (IOException ioEx)
			{
				ex = ioEx;
				Console.WriteLine("Database file IO error: {0}", ioEx.Message);
				mConx = null;
			}
			catch (Exception e)
			{
				ex = e;
				Log.Error("Bad DB connection string");
			}
			finally
			{
				if (ex != null)
				{
					mErrorMsg = ex.Message;
					Log.Exception(ex);
				}
			}
			return ret;
		}

		public void Shutdown()
		{
			// mConx is cleared after the try block even when Close threw. If Shutdown runs before
			// Init, the null mConx throws, and the general handler records that in mErrorMsg.
			mErrorMsg = "";
			Exception ex = null;
			try
			{
				mConx.Close();
			}
			catch (NpgsqlException e)
			{
				mErrorMsg = e.Message;
				Log.Exception(e);
				Console.WriteLine("Query Exception: {0}", e.Message);
			}
			catch (Exception e)
			{
				ex = e;
			}
			finally
			{
				if (ex != null)
				{
					mErrorMsg = ex.Message;
					Log.Exception(ex);
				}
			}
			mConx = null;
		}
		/// <summary>
		/// Test the database connection
		/// </summary>
		/// <returns></returns>
		public bool IsValid()
		{
			// True only after a successful Init and while the connection has not since closed or
			// moved to another state such as Broken.
			if ((mConx != null) && (mConx.State == ConnectionState.Open))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Execute an SQL command that returns the number of records affected
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="values">bound in order as @p0, @p1, ...</param>
		/// <returns></returns>
		public int ExecCmd(string sql, params object[] values)
		{
			// Returns the affected-row count from ExecuteNonQuery, or -1 when there is no
			// connection or the command throws. For example, sql "update t set a=@p0 where id=@p1"
			// with values ("x", 7) binds p0 to "x" and p1 to 7.
			mErrorMsg = "";
			// With bLogCommands set, every statement is echoed to the console and the log before
			// it runs, failing ones included.
			if (bLogCommands)
			{
				Console.WriteLine(sql + "\n");
				Log.Info(sql + "\n");
			}
			Exception ex = null;
			try
			{
				if (mConx != null)
				{
					NpgsqlCommand command = new NpgsqlCommand(sql, mConx);
					for (int i = 0; i < values.Length; i++)
						command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
					return command.ExecuteNonQuery();
				}
			}
			catch (NpgsqlException pgEx)
			{
				mErrorMsg = pgEx.Message;
				Log.Exception(pgEx);
				Log.Info(sql);
				// Npgsql errors are always logged together with the statement text; bDebugOutput
				// only adds a console echo.
				if (bDebugOutput)
				{
					Console.WriteLine("Query Exception: {0}", pgEx.Message);
				}
			}
			catch (Exception e)
			{
				ex = e;
			}
			finally
			{
				if (ex != null)
				{
					mErrorMsg = ex.Message;
					Log.Exception(ex);
				}
			}

			return -1;
		}
		/// <summary>
		/// Perform an SQL query using the passed in SQL statement
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataSet ExecQuery(string sql)
		{
			// Returns a DataSet with one table per result set, or null when there is no connection
			// or the query throws. Callers check both for null and for an empty Tables collection.
			DataSet ds = null;
			mErrorMsg = "";
			if (bLogCommands)
			{
				Console.WriteLine(sql + "\n");
				Log.Info(sql + "\n");
			}
			Exception ex = null;
			try
			{
				if (mConx != null)
				{
					NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, mConx);
					ds = new DataSet();
					da.Fill(ds);
				}
			}
			catch (NpgsqlException pgEx)
			{
				mErrorMsg = pgEx.Message;
				Log.Exception(pgEx);
				Log.Info(sql);
				if (bDebugOutput)
				{
					Console.WriteLine("Query Exception: {0}", pgEx.Message);
				}
			}
			catch (Exception e)
			{
				ex = e;
			}
			finally
			{
				if (ex != null)
				{
					mErrorMsg = ex.Message;
					Log.Exception(ex);
				}
			}
			return ds;
		}
		public static void InjectionAudit(ref string fld)
		{
			// Rewrites the caller's variable in place, turning every single quote, double quote
			// and semicolon into an underscore, so it's;ok becomes it_s_ok. A null argument
			// throws.
			fld = fld.Replace('\'', '_');
			fld = fld.Replace('\"', '_');
			fld = fld.Replace(';', '_');
		}
		// --- instance vars --- 
		private string mConxString = null;
		/// <summary>
		/// The one connection used by every caller of Inst. It is null before Init, after Shutdown,
		/// and after an Init that failed with a database or IO error.
		/// </summary>
		private NpgsqlConnection mConx = null;
		/// <summary>
		/// Cleared at the start of each Init, Shutdown, ExecCmd and ExecQuery, so it describes only
		/// the most recent call.
		/// </summary>
		public string mErrorMsg = null;
		public bool bDebugOutput = false;
		public bool bLogCommands = false;
	}
	public class DumpCSV
	{
		/// <summary>
		/// When set, backupXForm builds each output line from a row's values, and restoreXForm
		/// turns each line read back into the text placed inside VALUES (...).
		/// </summary>
		public static IRowParser mParser = null;
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="tablename"></param>
		/// <param name="filter"></param>
		/// <param name="fieldselection"></param>
		/// <returns></returns>
		public static int BackupTable(string filename, string tablename, string filter, string fieldselection)
		{
			// Builds "select <fields or *> from <table> <filter>". The filter is appended after
			// one space and must carry its own keyword, so table users with filter "where id > 5"
			// and no fields gives "select * from users where id > 5".
			string sql = "select ";
			if (fieldselection.Length == 0)
				sql += "*";
			else
				sql += fieldselection;
			sql += " from " + tablename;
			if (filter.Length > 0)
				sql += " " + filter;
			DataSet ds = DBManager.Inst.ExecQuery(sql);
			// A failed query and an empty result both return 0, and in both cases no file is
			// created.
			if (ds == null || ds.Tables.Count < 1)
				return 0;
			DataTable totable = ds.Tables[0];
			int numrows = totable.Rows.Count;
			if (numrows > 0)
			{
				try
				{
					// Any existing file is overwritten. An exception part way through returns 0,
					// although earlier lines may already have been written.
					StreamWriter outfile = new StreamWriter(filename);
					for (int i = 0; i < numrows; i++)
					{
						string sqlstr = "";
						if (mParser != null)
						{
							sqlstr = mParser.backupXForm(totable.Rows[i].ItemArray);
						}
						else
						{
							// Without a parser, values are joined with commas using ToString and
							// no quoting, so the row (1, "abc", DBNull) becomes 1,abc, because
							// DBNull prints as empty.
							int len = totable.Rows[i].ItemArray.GetLength(0);
							for (int j = 0; j < len; j++)
							{
								if (j == len - 1)
									sqlstr += totable.Rows[i].ItemArray[j].ToString();
								else
									sqlstr += totable.Rows[i].ItemArray[j].ToString() + ",";
							}
						}
						outfile.WriteLine(sqlstr);
					}
					outfile.Close();
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
					return 0;
				}
			}
			// On success this equals the number of lines written.
			return numrows;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="tablename"></param>
		/// <param name="fieldselection"></param>
		/// <returns></returns>
		public static int RestoreTable(string filename, string tablename, string fieldselection)
		{
			int count = 0;
			string baseStr = "INSERT INTO " + tablename;
			if (fieldselection.Length != 0)
				baseStr += "(" + fieldselection + ")";
			baseStr += " VALUES (";
			Exception ex = null;
			try
			{
				StreamReader instream = new StreamReader(filename);
				while (instream.EndOfStream == false)
				{
					string data = instream.ReadLine();
					if (mParser != null)
					{
						data = mParser.restoreXForm(data);
					}
					string sql = baseStr + data + ");";
					// No values are passed, so the line runs as literal SQL. A failing line
					// returns -1 and is skipped, and count grows only for lines that insert
					// exactly one row.
					long rows = DBManager.Inst.ExecCmd(sql);
					if (rows == 1)
						count++;
				}
				instream.Close();
			}
			catch (UnauthorizedAccessException uaEx)
			{
				// A file error stops the loop and is logged. Inserts already made remain in place
				// and are still counted in the result.
				ex = uaEx;
			}
			catch (FileNotFoundException fnfex)
			{
				ex = fnfex;
				Console.WriteLine("File not found " + fnfex.FileName);
			}
			catch (IOException ioex)
			{
				ex = ioex;
				Console.WriteLine(ioex.Message);
			}
			finally
			{
				if (ex != null)
				{
					Log.Exception(ex);
				}
			}
			return count;
		}
	}
	/// <summary>
	/// Writes each row as a complete INSERT statement on its own line, and replays a file of such
	/// lines one statement at a time.
	/// </summary>
	public class BackupSQLStatements
	{
		public static IRowParser mParser = null;
		/// <summary>
		/// The caller owns outfile and closes it, so several tables can be appended to one file.
		/// The query is built the same way as in DumpCSV.BackupTable.
		/// </summary>
		public static int Backup(StreamWriter outfile, string tablename, string filter, string fieldselection)
		{
			string sql = "select ";
			if (fieldselection.Length == 0)
				sql += "*";
			else
				sql += fieldselection;
			sql += " from " + tablename;
			if (filter.Length > 0)
				sql += " " + filter;
			DataSet ds = DBManager.Inst.ExecQuery(sql);
			if (ds == null || ds.Tables.Count < 1)
				return 0;
			DataTable totable = ds.Tables[0];
			int numrows = totable.Rows.Count;
			if (numrows > 0)
			{
				try
				{
					// The column list comes from the result's columns rather than from
					// fieldselection, so a select * backup still names each column, for example
					// Insert Into users(id,name) values (.
					fieldselection = ExtractFieldNames(totable.Columns);
					string preamble = "Insert Into " + tablename + "(" + fieldselection + ") values (";
					for (int i = 0; i < numrows; i++)
					{
						string sqlstr = "";
						if (mParser != null)
						{
							// With a parser set, backupXForm and then restoreXForm are applied in
							// turn, and their combined output goes between the parentheses.
							sqlstr = mParser.backupXForm(totable.Rows[i].ItemArray);

							sqlstr = mParser.restoreXForm(sqlstr);
						}
						else
						{
							int len = totable.Rows[i].ItemArray.GetLength(0);
							for (int j = 0; j < len; j++)
							{
								// text, dates and nulls become SQL literals, as BackupXmlEnc writes them
								object item = totable.Rows[i].ItemArray[j];
								string val = item.ToString();
								// Text and intervals are quoted with inner quotes doubled, so it's
								// becomes 'it''s' and a TimeSpan of 1h30m becomes '01:30:00'.
								// Numbers and booleans keep their plain ToString text.
								if (item is string || item is TimeSpan)
									val = "'" + val.Replace("'", "''") + "'";
								else if (item is DateTime)
									val = BackupXmlEnc.ToSQLDate((DateTime)item);
								else if (item is DBNull)
									val = "null";
								if (j == len - 1)
									sqlstr += val;
								else
									sqlstr += val + ",";
							}
						}
						// Each statement ends with ");" so that RestoreTable can run every line as
						// one command.
						outfile.WriteLine(preamble + sqlstr + ");");
					}
				}
				catch (Exception ex)
				{
					// Any error returns 0, even though some statements may already be in the
					// writer.
					Log.Exception(ex);
					return 0;
				}
			}
			return numrows;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static int RestoreTable(string filename)
		{
			// Runs each line of the file as one SQL command and returns how many lines affected
			// exactly one row. Lines that fail make ExecCmd return -1 and are not counted.
			int count = 0;
			Exception ex = null;
			try
			{
				StreamReader instream = new StreamReader(filename);
				while (instream.EndOfStream == false)
				{
					string sql = instream.ReadLine();
					long rows = DBManager.Inst.ExecCmd(sql);
					if (rows == 1)
						count++;
				}
				instream.Close();
			}
			catch (UnauthorizedAccessException uaEx)
			{
				ex = uaEx;
			}
			catch (FileNotFoundException fnfex)
			{
				ex = fnfex;
				Console.WriteLine("File not found " + fnfex.FileName);
			}
			catch (IOException ioex)
			{
				ex = ioex;
				Console.WriteLine(ioex.Message);
			}
			finally
			{
				if (ex != null)
				{
					Log.Exception(ex);
				}
			}

			return count;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="cols"></param>
		/// <returns></returns>
		private static String ExtractFieldNames(DataColumnCollection cols)
		{
			// Joins column names with commas and trims the trailing comma, so columns id and name
			// give id,name, and an empty collection gives an empty string.
			string names = "";
			foreach (DataColumn col in cols)
			{
				names += col.ColumnName + ",";
			}
			names = names.TrimEnd(new char[] { ',' });
			return names;
		}
	}
	/// <summary>
	/// Backs up rows as single-line XML elements named after the table, with one attribute per
	/// column already holding an SQL literal. Restore turns each element back into an INSERT.
	/// </summary>
	public class BackupXmlEnc
	{
		public static IRowParser mParserCH2 = null;
		public static IRowParser mParserCH3 = null;
		public static IRowParser mParserCD = null;
		/// <summary>
		/// 
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public static string ToDBDate(string entry)
		{
			// Empty input becomes the SQL keyword null. Otherwise slashes turn into dashes inside
			// a timestamp literal, so text in yyyy/MM/dd form becomes timestamp 'yyyy-MM-dd ...'.
			if (entry.Length == 0)
				return "null";
			return "timestamp '" + entry.Replace('/', '-') + "'";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public static string ToSQLDate(DateTime entry)
		{
			// Zero ticks, which is DateTime.MinValue, maps to null. Any other value is quoted in
			// yyyy-MM-dd HH:mm:ss form, which drops fractional seconds.
			if (entry.Ticks == 0)
				return "null";
			return "'" + entry.ToString("yyyy-MM-dd HH:mm:ss") + "'";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public static string ToDBStr(string entry)
		{
			// Empty text is stored as the keyword null rather than an empty string. Text made of
			// exactly two single quotes passes through unchanged. Anything else is quoted with
			// inner quotes doubled, so it's becomes 'it''s'.
			if (entry.Length == 0)
				return "null";
			if (entry == "''")
				return "''";
			return "'" + entry.Replace("'", "''") + "'";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="outfile"></param>
		/// <param name="tablename"></param>
		/// <param name="filter"></param>
		/// <param name="fieldselection"></param>
		/// <returns></returns>
		public static int Backup(StreamWriter outfile, string tablename, string filter, string fieldselection)
		{
			string sql = "select ";
			if (fieldselection.Length == 0)
				sql += "*";
			else
				sql += fieldselection;
			sql += " from " + tablename;
			if (filter.Length > 0)
				sql += " " + filter;
			DataSet ds = DBManager.Inst.ExecQuery(sql);
			if (ds == null || ds.Tables.Count < 1)
				return 0;
			DataTable totable = ds.Tables[0];
			int numrows = totable.Rows.Count;
			if (numrows > 0)
			{
				try
				{
					// One element is reused for every row. Because attribute names repeat, Append
					// replaces the earlier row's attribute of the same name, so each written line
					// holds only the current row's values.
					XmlDocument doc = new XmlDocument();
					XmlNode baseNode = doc.CreateElement(tablename);
					doc.AppendChild(baseNode);
					for (int counter = 0; counter < numrows; counter++)
					{
						int len = totable.Rows[counter].ItemArray.GetLength(0);
						for (int i = 0; i < len; i++)
						{
							// The column name becomes the XML attribute name, so a column name
							// that is not a valid XML name throws, and the method then returns 0.
							XmlAttribute attrib = doc.CreateAttribute(totable.Columns[i].ColumnName);
							attrib.InnerText = totable.Rows[counter].ItemArray[i].ToString();
							baseNode.Attributes.Append(attrib);
							// The raw text set above is replaced by a typed literal. Strings and
							// intervals go through ToDBStr, DBNull becomes null and dates go
							// through ToSQLDate, while numbers and booleans keep their ToString
							// text.
							Type t = totable.Rows[counter].ItemArray[i].GetType();
							TypeCode typecode = Type.GetTypeCode(t);
							if (typecode == TypeCode.String)
								attrib.InnerText = ToDBStr(attrib.InnerText);
							else if (typecode == TypeCode.DBNull)
								attrib.InnerText = "null";
							else if (typecode == TypeCode.DateTime)
								attrib.InnerText = ToSQLDate((DateTime)totable.Rows[counter].ItemArray[i]);
							else if (typecode == TypeCode.Object)
							{
								// Npgsql 4 reads an interval as TimeSpan (older versions as NpgsqlInterval)
								if (t.FullName == "NpgsqlTypes.NpgsqlInterval" || t == typeof(TimeSpan))
								{
									attrib.InnerText = ToDBStr(attrib.InnerText);
								}
							}
						}
						// Produces one line per row; table users with id 1 and name bob writes
						// <users id="1" name="'bob'" />.
						outfile.WriteLine(baseNode.OuterXml.ToString());
					}
				}
				catch (Exception ex)
				{
					Log.Exception(ex);
					return 0;
				}
			}
			return numrows;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public static int Restore(string filename)
		{
			// Each line is parsed as its own XML document, so the file must hold one whole element
			// per line. A malformed line throws an XmlException, which these catch clauses do not
			// handle, so it reaches the caller.
			int count = 0;
			string curline = "";
			Exception ex = null;
			try
			{
				StreamReader instream = new StreamReader(filename);
				XmlDocument doc = new XmlDocument();
				while (instream.EndOfStream == false)
				{
					curline = instream.ReadLine();
					doc.LoadXml(curline);
					XmlNode root = doc.FirstChild;
					// Elements named header, in any letter case, are skipped, so a file may carry
					// such a line ahead of the data.
					if (root.Name.ToLower() == "header")
						continue;
					// Attribute names become the column list and attribute text is placed unquoted
					// into VALUES, which relies on Backup having stored SQL literals. For example,
					// <users id="1" name="'bob'" /> becomes insert into users (id,name) values
					// (1,'bob');.
					string sql = "insert into " + root.Name + " (";
					foreach (XmlAttribute attrib in root.Attributes)
					{
						sql = sql + attrib.Name + ",";
					}
					// Drops the trailing comma left by the loop above, and the same is done for
					// the values below.
					sql = sql.Remove(sql.Length - 1);
					sql += ") values (";
					string data = "";
					foreach (XmlAttribute attrib in root.Attributes)
					{
						data += attrib.InnerText + ",";
					}
					data = data.Remove(data.Length - 1);
					sql += data;
					sql += ");";
					long rows = DBManager.Inst.ExecCmd(sql);
					if (rows == 1)
						count++;
				}
				instream.Close();
			}
			catch (UnauthorizedAccessException uaEx)
			{
				ex = uaEx;
			}
			catch (FileNotFoundException fnfex)
			{
				ex = fnfex;
				Console.WriteLine("File not found " + fnfex.FileName);
			}
			catch (IOException ioex)
			{
				ex = ioex;
				Console.WriteLine(ioex.Message);
			}
			finally
			{
				if (ex != null)
				{
					Log.Exception(ex);
				}
			}

			return count;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="cols"></param>
		/// <returns></returns>
		private static XmlNameTable ExtractNameTable(DataColumnCollection cols)
		{
			XmlNameTable nametbl = new NameTable();
			foreach (DataColumn col in cols)
			{
				nametbl.Add(col.ColumnName);
			}
			return nametbl;
		}
	}
	public class InifileSettings
	{
		public static string GetIniFilePath()
		{
			RegistryKey key;
			// In a 64-bit process (pointer size 8) the key is read from the Wow6432Node path,
			// which is where 32-bit applications' entries are kept. A missing key or AppPath value
			// makes this method throw.
			if (IntPtr.Size == 4)
				key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BRIVOLIA\\PhoneSystem");
			else
				key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BRIVOLIA\\PhoneSystem");
			string appPath = (string)key.GetValue("AppPath");
			// Builds the path AppPath\Bin\<ini name>, normalised by GetFullPath.
			string iniPath = Path.GetFullPath(Path.Combine(appPath, "Bin", "BRIVOLIAPhoneSystem.ini"));
			return iniPath;
		}

		public static string GetConfConxString()
		{
			IniFile ini = new IniFile(GetIniFilePath());
			// Reads all settings from the ConfService section, taking the port from ConfPort. A
			// missing key gives an empty value such as Port=;.
			string conxStr = "Server=" + ini.IniReadValue("ConfService", "DBHost")
				+ "; Port=" + ini.IniReadValue("ConfService", "ConfPort")
				+ "; User Id=" + ini.IniReadValue("ConfService", "dbUser")
				+ "; Password=" + ini.IniReadValue("ConfService", "dbPassword")
				+ "; Database=" + ini.IniReadValue("ConfService", "DBName")
				+ "; ";
			return conxStr;
		}

		public static string GetDBConxString()
		{
			IniFile ini = new IniFile(GetIniFilePath());
			// Same as GetConfConxString except that the port comes from DBPort. Each IniReadValue
			// call rereads the whole file.
			string conxStr = "Server=" + ini.IniReadValue("ConfService", "DBHost")
				+ "; Port=" + ini.IniReadValue("ConfService", "DBPort")
				+ "; User Id=" + ini.IniReadValue("ConfService", "dbUser")
				+ "; Password=" + ini.IniReadValue("ConfService", "dbPassword")
				+ "; Database=" + ini.IniReadValue("ConfService", "DBName")
				+ "; ";
			return conxStr;
		}
	}

    /// <summary>
    /// Deals with INI Files
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Only the path is kept. The file is read from scratch on every read and rewritten whole
        /// on every write, with no caching.
        /// </summary>
        public string path;

        // Managed stand-ins for the kernel32 profile functions, which Mono lacks. Section and key
        // names match case-insensitively, as with kernel32.
        static bool IsSection(string line, out string name)
        {
            // The trimmed line [ConfService] yields ConfService and [ x ] yields x. A lone [ or a
            // line that does not both start with [ and end with ] is not a section.
            name = line.Length > 1 && line[0] == '[' && line[line.Length - 1] == ']' ? line.Substring(1, line.Length - 2).Trim() : null;
            return name != null;
        }

        static bool IsKey(string line, string key)
        {
            // The key is the trimmed text before the first equals sign, so "DBHost = srv" matches
            // dbhost, while a line starting with = has no key.
            int eq = line.IndexOf('=');
            return eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Scans from the top and returns the trimmed text after the first equals sign of the first
        /// matching key inside a matching section. A missing file, section or key yields def.
        /// Because inSection is recomputed at every header, a section that appears twice is
        /// searched in both places.
        /// </summary>
        static string ReadPrivateProfileString(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath))
                return def;
            bool inSection = false;
            string name;
            foreach (string raw in File.ReadAllLines(filePath))
            {
                string line = raw.Trim();
                if (IsSection(line, out name))
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && IsKey(line, key))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return def;
        }

        static void WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            // For lines [A], x=1, blank, [B], writing A/y=2 inserts y=2 at index 2, right after
            // x=1 and before the blank line. If no section A exists, [A] and y=2 are appended at
            // the end.
            List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
            int insertAt = -1;
            bool inSection = false;
            string name;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (IsSection(line, out name))
                {
                    // Reaching the next header after the first matching section ends the scan, so
                    // a later block with the same name is never changed.
                    if (inSection)
                        break;
                    inSection = string.Equals(name, section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        insertAt = i + 1;
                }
                else if (inSection && IsKey(line, key))
                {
                    // The rewritten line loses its original spacing and key casing, taking the key
                    // exactly as passed.
                    lines[i] = key + "=" + val;
                    File.WriteAllLines(filePath, lines.ToArray());
                    return;
                }
                else if (inSection && line.Length > 0)
                    insertAt = i + 1;
            }
            if (insertAt < 0)
            {
                lines.Add("[" + section + "]");
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + val);
            File.WriteAllLines(filePath, lines.ToArray());
        }

        static int GetPrivateProfileInt(string section, string key, int def, string filePath)
        {
            string val = ReadPrivateProfileString(section, key, null, filePath);
            if (val == null)
                return def;
            // Like kernel32: the leading digits count, anything else gives 0.
            int len = val.StartsWith("-") ? 1 : 0;
            while (len < val.Length && char.IsDigit(val[len]))
                len++;
            // For example, 42abc gives 42, -7 gives -7, abc or - gives 0, and digits too large for
            // an int also give 0.
            int ret;
            return int.TryParse(val.Substring(0, len), out ret) ? ret : 0;
        }

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        /// <PARAM name="INIPath"></PARAM>
        public IniFile(string INIPath) {
            path = INIPath;
        }
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section, string Key, string Value) {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key) {
            // A missing file, section or key all return an empty string.
            return ReadPrivateProfileString(Section, Key, "", path);
        }
        public int IniReadValueInt(string Section, string Key) {
            // A missing key returns -1, which tells it apart from a present but non-numeric value,
            // which returns 0.
            int value = GetPrivateProfileInt(Section, Key, -1, path);
            return value;
        }
    }
	/// <summary>
	/// Holds one message's settings. The SmtpClient is static, so the first Send creates it with
	/// that object's server, port, credentials and SSL flag, and every later Mail object reuses it
	/// until ReleaseClient or ReleaseSMTPobject clears it.
	/// </summary>
	public class Mail
	{
		#region t
		
		private string		mMailFrom;
		private string		mMailTo;
		private string		mMailSubject;
		private string		mMailBody;
		private string		mSMTPServer;
		private int			mSMTPPort;
		private string		mSMTPUsername;
		private string		mSMTPPassword;
		private bool		mSMTPSSL;
		private bool		mSendAsync;
		private bool		mTryAgainOnFailure;
		private int			mTryAgainDelayTime;
		private string[]	mMailAttachments;
		private string		mErrorMsg;
		private static SmtpClient SmtpMail;

		#endregion

		#region m

		public string MailFrom
		{
			get => mMailFrom; set => mMailFrom = value;
		}
		public string MailTo
		{
			get => mMailTo; set => mMailTo = value;
		}
		public string MailSubject
		{
			get => mMailSubject; set => mMailSubject = value;
		}
		public string MailBody
		{
			get => mMailBody; set => mMailBody = value;
		}
		public string SMTPServer
		{
			get => mSMTPServer; set => mSMTPServer = value;
		}
		public int SMTPPort
		{
			get => mSMTPPort; set => mSMTPPort = value;
		}
		public string SMTPUsername
		{
			get => mSMTPUsername; set => mSMTPUsername = value;
		}
		public string SMTPPassword
		{
			get => mSMTPPassword; set => mSMTPPassword = value;
		}
		public bool SMTPSSL
		{
			get => mSMTPSSL; set => mSMTPSSL = value;
		}
		public bool SendAsync
		{
			get => mSendAsync; set => mSendAsync = value;
		}
		public bool TryAgainOnFailure
		{
			get => mTryAgainOnFailure; set => mTryAgainOnFailure = value;
		}
		public int TryAgainDelayTime
		{
			get => mTryAgainDelayTime; set => mTryAgainDelayTime = value;
		}
		public string[] MailAttachments
		{
			get => mMailAttachments; set => mMailAttachments = value;
		}
		public string ErrorMsg
		{
			set => mErrorMsg = value;
		}

		#endregion

		/// <summary>
		/// Create an instance of the mail sender
		/// </summary>
		/// <param name="mailFrom">Who from</param>
		/// <param name="mailTo">Who to</param>
		/// <param name="mailBody">The body</param>
		/// <param name="mailSubj">The subject</param>
		/// <param name="mailServer">The sending server</param>
		/// <param name="port">The port</param>
		/// <param name="mailUserName">username for sending smtp</param>
		/// <param name="mailPassword">password for sending smtp</param>
		public Mail(string mailFrom, string mailTo, string mailBody, string mailSubj, string mailServer, int port, string mailUserName, string mailPassword)
		{
			mMailFrom = mailFrom;
			mMailTo = mailTo;
			mMailSubject = mailSubj;
			mMailBody = mailBody;
			mSMTPServer = mailServer;
			mSMTPPort = port;
			mSMTPUsername = mailUserName;
			mSMTPPassword = mailPassword;
			mSMTPSSL = false;
			mSendAsync = true;
			mTryAgainOnFailure = true;
			// Defaults are no SSL, asynchronous sending and one retry after 10000 milliseconds.
			mTryAgainDelayTime = 10000;
			// This one-element array holds null, and File.Exists(null) is false, so nothing is
			// attached until MailAttachments is set.
			mMailAttachments = new string[1];
		}

		public static void ReleaseClient()
		{
			SmtpMail = null;
		}

		/// <summary>
		/// Sends mail
		/// </summary>
		/// <returns></returns>
		public bool Send()
		{
			//Create a new message
			MailMessage mailMessage = new MailMessage();
			// The sender address is also used as its display name.
			MailAddress mfrom = new MailAddress(mMailFrom, mMailFrom);
			mailMessage.From = mfrom;
			// MailAddressCollection.Add accepts a comma-separated list, so MailTo may name several
			// recipients.
			mailMessage.To.Add(mMailTo);
			mailMessage.Subject = mMailSubject;
			mailMessage.Body = mMailBody;
			//load attachments
			for (int i = 0; i < MailAttachments.Length; i++)
			{
				if (File.Exists(MailAttachments[i]))
				{
					Attachment mailattachment = new Attachment(MailAttachments[i]);

					mailMessage.Attachments.Add(mailattachment);
				}
			}
			// Server, credentials and SSL are applied only when the shared client is created, so
			// changing them on a later Mail object has no effect until the client is released.
			if (SmtpMail == null)
			{
				//create a new instance
				SmtpMail = new SmtpClient(mSMTPServer, mSMTPPort);
				//Configure username/password to authenticate with the mail server
				SmtpMail.Credentials = new NetworkCredential(mSMTPUsername, mSMTPPassword);
				//Determine if SSL should be used
				SmtpMail.EnableSsl = mSMTPSSL;
			}
			//Configure CallBack so the mail manager knows what to do afterwards
            //Async mode (the handler unhooks itself when called):
            if (mSendAsync == true)
                SmtpMail.SendCompleted += SendCompleted;
			// An async submission keeps ret true even if delivery later fails; that outcome
			// reaches mErrorMsg only through SendCompleted.
			bool ret = true;
			try
			{
				//Submit the message for delivery
				string userState = "";
				if (mSendAsync == true)
				{
					// The user state is an empty string, so SendCompleted reports an empty
					// subject.
					SmtpMail.SendAsync(mailMessage, userState);
				}
				else
				{
					SmtpMail.Send(mailMessage);
				}
			}
			catch (SmtpFailedRecipientsException smtpfrex)
			{
				// A failed-recipients error sets ret to false. For each recipient that is
				// unavailable or busy, with retry enabled, the whole message is resent after the
				// delay and a successful resend sets ret back to true, so the last such recipient
				// decides the result. Other SMTP exceptions are not caught here.
				for (int i = 0; i < smtpfrex.InnerExceptions.Length; i++)
				{
					ret = false;
					SmtpStatusCode status = smtpfrex.InnerExceptions[i].StatusCode;
					if (status == SmtpStatusCode.MailboxUnavailable || status == SmtpStatusCode.MailboxBusy)
					{
						try
						{
							//smtp server will now queue it, and deliver later
							if (mTryAgainOnFailure == true)
							{
								//take a break first
								System.Threading.Thread.Sleep(mTryAgainDelayTime);
								string userState = "";
								if (mSendAsync == true)
								{
									SmtpMail.SendAsync(mailMessage, userState);
								}
								else
								{
									SmtpMail.Send(mailMessage);
								}
								ret = true;
							}
						}
						catch
						{
							ret = false;
						}
					}
				}
			}
			catch (InvalidOperationException)
			{
				//the shared client is still busy with an earlier async send
				ret = false;
			}
			// In synchronous mode the message and its attachment streams are disposed here. In
			// async mode they are left to the pending send.
			if (mSendAsync == false)
				mailMessage.Dispose();
			mailMessage = null;
			return ret;
		}

		/// <summary>
		/// Sends mail; with waitForSend the message goes out synchronously, so the result tells
		/// whether it was delivered to the server.
		/// </summary>
		public bool Send(bool waitForSend)
		{
			// Changes the mode stored on this object, so later calls to Send() keep it.
			mSendAsync = !waitForSend;
			return Send();
		}

		public void ReleaseSMTPobject()
		{
			// Unlike ReleaseClient, this also clears the credentials, and it throws when no client
			// exists yet.
			SmtpMail.Credentials = null;
			SmtpMail = null;
		}

		/// <summary>
		/// This method will be called when the SMTP submission is complete.   You can
		/// clean up or  wrap things up here.
		/// </summary>
		/// <param name="sender">Instance of the MailManager. Contains variable</param>
		/// <param name="e">Event args</param>
		public void SendCompleted(Object sender, AsyncCompletedEventArgs e)
		{
			((SmtpClient)sender).SendCompleted -= SendCompleted;
			MailMessage msg = null;
			// The subject comes from the state object. It stays empty for the string Send passes,
			// and is taken from the message only when a MailMessage is passed as state.
			string subject = e.UserState.ToString();
			if (e.UserState is MailMessage)
				msg = (MailMessage)e.UserState;
			if (msg != null)
				subject = msg.Subject;
			if (e.Cancelled)
			{
				string.Format("[{0}] Send canceled.", subject);
				ErrorMsg = "Cancelled";
			}
			// An error overwrites the cancellation text and returns early, so "Message sent." is
			// set only when no error was reported.
			if (e.Error != null)
			{
				ErrorMsg = string.Format("[{0}] {1}", subject, e.Error.ToString());
				return;
			}
			ErrorMsg = "Message sent.";
		}
	}
}
