/*
 * Static helpers for a reporting front end: an ini wrapper reads and writes report settings, and
 * Utility builds on it to find config files, database credentials and log locations. Database
 * settings come from an ini under the installation folder, whose path comes from the registry
 * under HKLM, so those lookups depend on that key existing. The database helpers open a fresh
 * PostgreSQL connection per call and swallow errors, handing back empty results rather than
 * throwing. Report header and footer text round-trips through the report ini via GetHeaderFooter
 * and SetHeaderFooter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO; 
using System.Net.Sockets;
using System.Runtime.InteropServices; 
using Microsoft.Win32;
using Npgsql;

namespace MelnoVio
{
	public static class IniFile
	{
		/// <summary>
		/// The ANSI entry point fills the buffer with section names separated by null characters,
		/// ending with an extra null.
		/// </summary>
		[DllImport("kernel32")]
		static extern int GetPrivateProfileSectionNamesA(
		   [In, Out] byte[] lpszReturnBuffer,
		   int nSize,
		   [In()]string lpFileName);

		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileString(
		  string lpApplicationName,
		  string lpKeyName,
		  string lpDefault,
		  System.Text.StringBuilder lpReturnedString,
		  int nSize,
		  string lpFileName);

		[DllImport("kernel32.dll")]
		private static extern long WritePrivateProfileString(
		  string lpApplicationName,
		  string lpKeyName,
		  string lpString,
		  string lpFileName);

		/// <summary>
		/// Returns the section names of an ini file; a missing file or one with no sections gives
		/// an empty array.
		/// </summary>
		public static string[] GetSectionsList(string FileName)
		{
			List<string> results = new List<string>();
			// Names that don't fit in these 1024 bytes are not returned.
			byte[] allSectionBytes = new byte[1024];
			GetPrivateProfileSectionNamesA(allSectionBytes, allSectionBytes.Length, FileName);
			// Splitting on the null character turns the buffer into names plus empty pieces, e.g.
			// "A\0B\0\0..." gives "A", "B" and many empty strings.
			string[] sections = Encoding.Default.GetString(allSectionBytes).Split(new char[1]);

            foreach(string section in sections)
            {
				// Drops the empty pieces from the terminator and the unused tail of the buffer.
				if (section != string.Empty)
					results.Add(section);
			}
		   
			return results.ToArray();
		}

		/*ReadValue*/
		public static string GetKeyValue(string Section, string KeyName, string FileName)
		{
			// A missing key or file yields the empty default. The managed reader replaces kernel32,
			// which Mono lacks.
			return new GenericUtilsNet.IniFile(FileName).IniReadValue(Section, KeyName);
		}

		/*WriteValue*/
		public static void WriteValue(string Section, string KeyName, string KeyValue, string FileName)
		{
			// Like kernel32, a file that can't be written is left as it is without an error.
			try { new GenericUtilsNet.IniFile(FileName).IniWriteValue(Section, KeyName, KeyValue); }
			catch { }
		}
	}
	
	static class Utility
	{
        /// <summary>
        /// Backing store shared by the write-only SetCultureInfo and the read-only GetCultureInfo.
        /// </summary>
        internal static string LangCulture;
        internal static string SetCultureInfo
        {
            set { LangCulture = value; }
        }

        internal static string GetCultureInfo
        {
            get { return LangCulture; }
        }

        public static string AppPath
        {
			get { return GenericUtilsNet.GlobalProperties.AppDataPath; }
		}

        /// <summary>
        /// Relative path, not combined with AppPath, so it resolves against whatever base the
        /// caller uses.
        /// </summary>
        public static string LicPath
        {
        	get { return @"Bin\license\BRIVOLIALicense.bin";}
        }
		
		public static string IniReportFilePath
		{
			get { return Path.Combine(Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath, "Bin"), "BRIVOLIAReports.ini"); }
		}
		
		/// <summary>
		/// True only when the licence is present and enabled, a named integer parameter parses to 9
		/// or more, and the GENERIC2 module info is neither "n/a" nor "Expired".
		/// </summary>
		internal static bool IsCCE(cmStatus.Licence sLicence)
		{
			if (sLicence == null || !sLicence.IsEnabled())
				return false;
			
			string key = "maybe".Replace("ybe", "perversion").Replace("pe", "jo");
			int val = 0;
			// A missing or non-numeric parameter fails TryParse and counts as not licensed, the
			// same as a value below 9.
			if(!int.TryParse(sLicence.GetParam(key), out val) || val < 9)
				return false;
				
			string info = sLicence.GetModuleInfo("GENERIC2");
			if (info == "n/a" || info == "Expired")
			    return false;

			return true;
		}
		
		internal static void Log(string log)
		{
			// Writes to Data\Logs\BRIVOLIAReports.log under the app data path. AppendText creates
			// the file but not the folders.
			string appPath = Path.Combine(Path.Combine(Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath, "Data"), "Logs"), "BRIVOLIAReports.log");
		  
			try
			{
				using (StreamWriter w = File.AppendText(appPath))
				{
					DateTime d = System.DateTime.Now;
					w.WriteLine(string.Format("{0} {1} {2}",  
						                          d.ToShortDateString(), d.ToShortTimeString(), log));
					w.Flush();
				}
			}
			catch{}
		}
		
		/// <summary>
		/// Returns the current user's short date pattern, or "M/dd/yyyy" if it can't be read.
		/// </summary>
		internal static string getLocalTimeFormat()
		{
            try
            {
			    string regLoc = Registry.CurrentUser.ToString() + @"\Control Panel\International";
			    string strDateFormatValue = "sShortDate";
			    // Registry.GetValue returns null when the key is absent, so ToString throws and
			    // the catch supplies the fallback; a missing value yields the empty default
			    // instead.
			    string strDateFormat = Registry.GetValue(regLoc, strDateFormatValue, string.Empty).ToString(); 
			    return strDateFormat; 
            } catch {
			    return "M/dd/yyyy";
            }
		}
		
		/// <summary>
		/// Reads AppPath from the HKLM key at GlobalProperties.RegPath; returns null if the key is
		/// absent.
		/// </summary>
		internal static string GetInstallationPath()
		{
			string sInstPath = null;
			
			RegistryKey key = null; 
			key = Registry.LocalMachine.OpenSubKey(GenericUtilsNet.GlobalProperties.RegPath);
			if (key != null)
				sInstPath = (string)key.GetValue("AppPath");

			return sInstPath;
		}

		internal static string getDBServerPassword()
		{
			// Path.Combine throws on a null installation path, so this and the sibling lookups
			// need the registry key to exist.
			string sInstPath = GetInstallationPath();	
			string sIniPath = System.IO.Path.Combine(System.IO.Path.Combine(sInstPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
			return IniFile.GetKeyValue("ConfService", "dbPassword", sIniPath);
		}

		internal static string getDBPassword()
		{
			string sInstPath = GetInstallationPath();	
			string sIniPath = System.IO.Path.Combine(System.IO.Path.Combine(sInstPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
			return IniFile.GetKeyValue("CallReports", "PASSWORD", sIniPath);
		}

		internal static string GetDBPortUsed()
		{
			string sInstPath = GetInstallationPath();	
			string sIniPath = System.IO.Path.Combine(System.IO.Path.Combine(sInstPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
			return IniFile.GetKeyValue("CallReports", "PORT", sIniPath);
		}
		
		/// <summary>
		/// Builds a connection string for the read-only logsreader account on localhost; returns
		/// empty when no password is configured, so callers can test for empty.
		/// </summary>
		internal static string GetConnectionString()
		{
			string connString = string.Empty;
			string pass = getDBPassword();
			if (pass != string.Empty)
			{
                try {
					connString = String.Format("HOST=localhost;USER ID=logsreader;PASSWORD={0};PORT={1};DATABASE=phonesystem", pass, GetDBPortUsed());
                }
				catch {}
			}
			return connString;
		} 

		internal static string getMasterDBPassword()
		{
			string sInstPath = GetInstallationPath();	
			string sIniPath = System.IO.Path.Combine(System.IO.Path.Combine(sInstPath, "Bin"), "BRIVOLIAPhoneSystem.ini");
			return IniFile.GetKeyValue("ConfService", "dbPassword", sIniPath);
		}
		
		
		public static void GetHeaderFooter(string section, string headerEmptyStr, TextBox headerTextBox, TextBox footerTextBox)
		{
			// When the report ini is missing, the text boxes keep whatever text they already held.
			if (File.Exists(IniReportFilePath))
			{
				headerTextBox.Text = IniFile.GetKeyValue(section, "ReportHeader", IniReportFilePath);
				footerTextBox.Text = IniFile.GetKeyValue(section, "ReportFooter", IniReportFilePath);
			}

			// Defaults apply only when both boxes are blank after trimming; a single non-empty
			// value is kept and the other stays blank.
			if(headerTextBox.Text.Trim() == String.Empty && footerTextBox.Text.Trim() == String.Empty)
			{
				headerTextBox.Text = headerEmptyStr;
				footerTextBox.Text = "BRIVOLIA Ltd.";
			}
		}

        public static string GetReportFilePath(string reportFile, string installPath)
        {
            return Path.Combine(Path.Combine(installPath, "Bin"), reportFile);
        }

		public static void SetHeaderFooter(string section, string header, string footer)
		{
			IniFile.WriteValue(section, "ReportHeader", header, IniReportFilePath);
			IniFile.WriteValue(section, "ReportFooter", footer, IniReportFilePath);
		}
		/// <summary>
		/// Fills the combo with one "dn name" entry per queue, ordered by dn value; any failure
		/// leaves the combo empty or partly filled, with no error.
		/// </summary>
		public static void FillComboWithDnFromDB(ComboBox comboBox)
		{
			try 
			{
				// Cleared first so repeated calls don't duplicate entries.
				comboBox.Items.Clear();
				string strIns = string.Empty;
				string connectionString = string.Format( "Server=127.0.0.1;Port={0};User Id=logsreader;Password={1};Database=phonesystem;", 
													GetDBPortUsed(), getDBPassword());
				using (NpgsqlConnection conn = new NpgsqlConnection( connectionString ))
				{
					conn.Open();
					using ( NpgsqlCommand testCommand = new NpgsqlCommand( "SELECT dn.value, queue.name " +
															"FROM  queue, dn " +
															"WHERE queue.fkiddn = dn.iddn " +
															"ORDER BY dn.value;", conn ) )
					{
						testCommand.Prepare();
						using (NpgsqlDataReader testDataReader = testCommand.ExecuteReader())
						{
							while( testDataReader.Read() )
							{	
								for (int i = 0; i < testDataReader.FieldCount; i++)
								{
									strIns = testDataReader.GetValue(0).ToString() + " " + testDataReader.GetValue(1).ToString();
								}
								comboBox.Items.Add(strIns);
							}
						}
					}
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Returns selectedDn as stored when it belongs to a queue, otherwise empty; on a database
		/// error it logs and returns empty.
		/// </summary>
		public static string RetrieveDnFromDB(string selectedDn)
		{
			try 
			{
				string strIns = string.Empty;
				string connectionString = string.Format( "Server=127.0.0.1;Port={0};User Id=logsreader;Password={1};Database=phonesystem;", 
													GetDBPortUsed(), getDBPassword());
				using (NpgsqlConnection conn = new NpgsqlConnection( connectionString ))
				{
					conn.Open();
					using ( NpgsqlCommand testCommand = new NpgsqlCommand( "SELECT dn.value " +
															"FROM  queue, dn " +
															"WHERE queue.fkiddn = dn.iddn " + 
															"AND dn.value = :value1", conn ) )
					{
						// The parameter is declared before Prepare and its value set afterwards,
						// so the prepared statement is bound with the caller's dn.
						testCommand.Parameters.Add(new NpgsqlParameter("value1", System.Data.DbType.String));
						testCommand.Prepare();
						testCommand.Parameters[0].Value = selectedDn;
						using (NpgsqlDataReader testDataReader = testCommand.ExecuteReader())
						{
							while( testDataReader.Read() )
							{	
								for (int i = 0; i < testDataReader.FieldCount; i++)
								{
									// With several matching rows the last one read wins, though
									// all carry the same value.
									strIns = testDataReader.GetValue(0).ToString();									
								}
							}
						}
					}
				}
				return strIns;
			}
			catch(Exception)
			{
				Log("An error occurred while trying to get the queue dn from DB when viewing report.");
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Cancels the running PostgreSQL backend whose current query text exactly equals queryFct,
		/// using the phonesystem account and master password.
		/// </summary>
		public static void StopFctProcess(string queryFct)
		{
			try 
			{
				string connectionString = string.Format( "Server=127.0.0.1;Port={0};User Id=phonesystem;Password={1};Database=phonesystem;", 
													GetDBPortUsed(), getMasterDBPassword());
				// If no session matches, the subquery gives null and nothing is cancelled; if
				// several match, the subquery fails and the catch swallows it.
				string stopFct = "SELECT pg_cancel_backend((SELECT procpid FROM pg_stat_activity WHERE current_query = :query)::integer)";
				using (NpgsqlConnection conn = new NpgsqlConnection( connectionString ))
				{
					conn.Open();
					using (NpgsqlCommand testCommand = new NpgsqlCommand( stopFct, conn)) 				                                                			
					{	
						testCommand.Parameters.Add(new NpgsqlParameter("query", System.Data.DbType.String));
						testCommand.Parameters[0].Value = queryFct;
						testCommand.ExecuteScalar();
					}
				}
			}
			catch {}
		}
	}
}
