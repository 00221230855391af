/*
 * Prepares a PostgreSQL-backed phone system during setup. It checks connectivity, creates the
 * database, runs embedded SQL scripts that build or upgrade the schema, and rotates database role
 * passwords. It then fills the phone system through its configuration object model. Database work
 * goes through GetConnectionString, which takes credentials from Program, and GetScriptResource,
 * which reads scripts from embedded resources; ReplaceScriptTags fills the @TAG@ placeholders
 * before most scripts run. Each object-model method reads the configuration service port and
 * credentials from the ini file, sets static connection settings and works on the first tenant;
 * the static dbGeneratedPassword field carries a new password from the Alter methods to their Set
 * helpers.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web;

namespace _welriRen
{
	/// <summary>
	/// Every member is static, so the only state kept between calls is dbGeneratedPassword plus the
	/// static object-model settings that the object-model methods overwrite on each call.
	/// </summary>
	public static class DBCreator
	{
		/// <summary>
		/// Holds the value from the latest GenerateDBPassword call. AlterDBPassword and
		/// AlterLogsReaderPassword both overwrite it, and SetDBPassword and SetLogsReaderPassword
		/// read it afterwards, so each Set helper sees the password from the Alter call that ran
		/// just before it.
		/// </summary>
		public static string dbGeneratedPassword;
		#region - Object model -

		/// <summary>
		/// Creates one park extension with the given number on the tenant and saves it at once.
		/// Failures are logged and rethrown, so inside CreateExtensions a failing number stops the
		/// remaining park numbers and the port parameters that follow.
		/// </summary>
		public static void SaveParkExt(string prValue, SOLLAVEX.Configuration.Tenant tenant)
		{
			try
			{
				SOLLAVEX.Configuration.ParkExtension prkExt = tenant.CreateParkExtension();
				prkExt.Number = prValue;
				prkExt.Save();
			}
			catch (Exception ex)
			{
				Utility.Log("Create park extension failed: " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Finds a phone system parameter by name or creates one, taking type, name and description
		/// from prmObj; DefValue is never read here. Errors are logged and rethrown to the caller.
		/// </summary>
		public static void SaveParameter(string prValue, ParameterObj prmObj, SOLLAVEX.Configuration.PhoneSystem ps)
		{
			try
			{
				SOLLAVEX.Configuration.Parameter prm = ps.GetParameterByName(prmObj.Name);
				if (prm == null)
				{
					prm = ps.CreateParameter();
					prm.Type = prmObj.ParamType;
					prm.Name = prmObj.Name;
					prm.Description = prmObj.Description;
				}
				// Save sits inside this check, so a parameter that already holds prValue is left
				// untouched and repeating the same call writes nothing.
				if (!prm.Value.Equals(prValue))
				{
					prm.Value = prValue;
					prm.Save();
				}
			}
			catch (Exception ex)
			{
				Utility.Log("Create parameter failed: " + ex.Message);
				throw;
			}
		}
		#endregion

		/// <summary>
		/// template1 is the database PostgreSQL creates in every cluster, so success shows the
		/// server is reachable and the credentials work even before the product database exists.
		/// </summary>
		public static bool CheckDatabaseConnection()
		{
			Utility.Log("Checking database connectivity.");
			return OpenCloseDatabase("template1");
		}

		/// <summary>
		/// Any connection failure gives false, including bad credentials or an unreachable server,
		/// not only a missing database.
		/// </summary>
		public static bool CheckDatabaseExistence()
		{
			Utility.Log("Checking for previous database existence.");
			return OpenCloseDatabase(Program.DBDatabase);
		}

		/// <summary>
		/// Works out the schema generation from which tables appear in pg_class and returns "7.0",
		/// "6.0" or "Unknown". Connection or query errors are logged and rethrown.
		/// </summary>
		public static string GetDatabaseVersion()
		{
			Utility.Log("Checking database version.");
			try
			{
				using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
				{
					conn.Open();

					// Check if this is 7.0 database
					Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand("select count(*) from pg_class where relname='dnprop'", conn);
					int dnPropsExists = Convert.ToInt32(cmd.ExecuteScalar());
					// The dnprop test runs first, so a database holding both dnprop and phonebook
					// reports "7.0"; phonebook alone reports "6.0".
					if (dnPropsExists > 0) // This is 7.0
					{
						return "7.0";
					}

					// Check if this is 6.0 database
					cmd = new Npgsql.NpgsqlCommand("select count(*) from pg_class where relname='phonebook'", conn);
					int phonebookExists = Convert.ToInt32(cmd.ExecuteScalar());
					if (phonebookExists > 0) // This is 6.0
					{
						return "6.0";
					}

					// This is unknown database
					return "Unknown";
				}
			}
			catch (Exception ex)
			{
				Utility.Log("Version detection failed: " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Opens a connection and disposes it at once as a reachability probe; every exception is
		/// logged and turned into false, none is thrown.
		/// </summary>
		static bool OpenCloseDatabase(string database)
		{
			try
			{
				using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(database)))
					conn.Open();
				return true;
			}
			catch (Exception ex)
			{
				Utility.Log("Check failed: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Runs phoneadmin.sql and then createdb.sql against template1 on one connection, with no
		/// explicit transaction and no tag replacement. Exceptions reach the caller, and if
		/// createdb.sql fails, whatever phoneadmin.sql did stays in place.
		/// </summary>
		public static void CreateDatabase()
		{
			Utility.Log("Connecting to database 'template1'.");
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString("template1")))
			{
				conn.Open();
				// ReadToEnd loads the whole resource as one command text, so each script runs as a
				// single multi-statement batch.
				Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(GetScriptResource("phoneadmin.sql").ReadToEnd(), conn);
				cmd.ExecuteNonQuery();
				cmd = new Npgsql.NpgsqlCommand(GetScriptResource("createdb.sql").ReadToEnd(), conn);
				cmd.ExecuteNonQuery();
			}
			Utility.Log("Database created successfully.");
		}

		/// <summary>
		/// Builds a new schema by running schema6.sql, upgrade6to7.sql, upgrade8to9fwdprofile.sql
		/// and CallCenterV10.sql, in that order, in one transaction on Program.DBDatabase. It
		/// commits only after the last command succeeds.
		/// </summary>
		public static void CreateSchema(DBCreatorParams p)
		{
			Program.DBTimeoutError = false;
			Utility.Log(String.Format("Create schema for database '{0}'.", Program.DBDatabase));
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
			{
				// Load schema
				string schema6 = GetScriptResource("schema6.sql").ReadToEnd();
				schema6 = ReplaceScriptTags(p, schema6);

				// Load script applying 6.0 to 7.0 upgrade
				string upgrade6to7 = GetScriptResource("upgrade6to7.sql").ReadToEnd();
				upgrade6to7 = ReplaceScriptTags(p, upgrade6to7);

				//Load script applying 8.5 to 9.0 forwarding profile upgrade
				string upgrade8to9fwd = GetScriptResource("upgrade8to9fwdprofile.sql").ReadToEnd();
				upgrade8to9fwd = ReplaceScriptTags(p, upgrade8to9fwd);

				//Load script applying 8.5 to 9.0  Queue system upgrade
				string queueUpgrd = GetScriptResource("CallCenterV10.sql").ReadToEnd();

				conn.Open();
				Npgsql.NpgsqlTransaction trans = conn.BeginTransaction();
				try
				{
					Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(schema6, conn);
					cmd.ExecuteNonQuery();
						cmd = new Npgsql.NpgsqlCommand(upgrade6to7, conn);
						cmd.ExecuteNonQuery();
						cmd = new Npgsql.NpgsqlCommand(upgrade8to9fwd, conn);
						cmd.ExecuteNonQuery();
						cmd = new Npgsql.NpgsqlCommand(queueUpgrd, conn);
						cmd.ExecuteNonQuery();
					trans.Commit();
				}
				catch (Exception ex)
				{
					// A connection timeout shows a Retry/Cancel prompt. Choosing Cancel rethrows, and
					// closing the connection rolls the open transaction back. Choosing Retry only
					// sets Program.DBTimeoutError; the caller decides whether to run this method
					// again, which is why the flag is cleared when the method starts.
					if (ex.Message.StartsWith("Connection establishment"))
					{
						Utility.Log("Connection to Postgres timed out");
						
						string message = LangDict.GetTranslation("createdb.timeouterror");
						DialogResult dr = MessageBox.Show(message, "BRIVOLIA User Settings Wizard", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
						if(dr == DialogResult.Retry)
						{
							Utility.Log("User select Retry to connect again to Postgres");
							Program.DBTimeoutError = true;
						}
						else 
						{
							Utility.Log("User select Cancel to connect again to Postgres");
							throw;
						}
					}
					else 
					{
						Utility.Log(ex.Message);
						// Other errors roll back explicitly before rethrowing, so none of the four
						// scripts is committed.
						trans.Rollback();
						throw;
					}
				}
			}
			// This message is also written after a Retry choice, because that path does not throw.
			Utility.Log(String.Format("Database '{0}' was created successfully.", Program.DBDatabase));
		}

		/// <summary>
		/// Upgrades a 5.x database by chaining upgrade5to6, upgrade6to7, upgrade8to9fwdprofile and
		/// CallCenterV10 in one transaction. Resources are loaded inside the try, so a missing
		/// script also triggers rollback and rethrow. Only the first three scripts get tag
		/// replacement.
		/// </summary>
		public static void ApplyUpdate5To9(DBCreatorParams p)
		{
			Utility.Log(String.Format("Applying update 5.x to 9.x for database '{0}'.", Program.DBDatabase));
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
			{
				conn.Open();
				Npgsql.NpgsqlTransaction trans = conn.BeginTransaction();
				try
				{
					string upgrade5to6 = GetScriptResource("upgrade5to6.sql").ReadToEnd();
					upgrade5to6 = ReplaceScriptTags(p, upgrade5to6);
					Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(upgrade5to6, conn);
					cmd.ExecuteNonQuery();

					string upgrade6to7 = GetScriptResource("upgrade6to7.sql").ReadToEnd();
					upgrade6to7 = ReplaceScriptTags(p, upgrade6to7);
					cmd = new Npgsql.NpgsqlCommand(upgrade6to7, conn);
					cmd.ExecuteNonQuery();

					string upgrade8to9fwd = GetScriptResource("upgrade8to9fwdprofile.sql").ReadToEnd();
					upgrade8to9fwd = ReplaceScriptTags(p, upgrade8to9fwd);
					cmd = new Npgsql.NpgsqlCommand(upgrade8to9fwd, conn);
					cmd.ExecuteNonQuery();

					string queueConverter = GetScriptResource("CallCenterV10.sql").ReadToEnd();
					cmd = new Npgsql.NpgsqlCommand(queueConverter, conn);
					cmd.ExecuteNonQuery();

					trans.Commit();
				}
				catch
				{
					trans.Rollback();
					throw;
				}
			}
			Utility.Log("Upgrade from 5.x to 9.x was applied successfully.");
		}

		/// <summary>
		/// Runs the same chain as ApplyUpdate5To9 without the 5to6 step, for a database already at
		/// 6.x, with the same commit-or-rollback handling.
		/// </summary>
		public static void ApplyUpdate6To9(DBCreatorParams p)
		{
			Utility.Log(String.Format("Applying update 6.x to 9.x for database '{0}'.", Program.DBDatabase));
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
			{
				conn.Open();
				// The three scripts run in one transaction that is rolled back on any failure, so a
				// failing later script leaves none of them applied.
				Npgsql.NpgsqlTransaction trans = conn.BeginTransaction();
				try
				{
					string upgrade6to7 = GetScriptResource("upgrade6to7.sql").ReadToEnd();
					upgrade6to7 = ReplaceScriptTags(p, upgrade6to7);
					Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(upgrade6to7, conn);
					cmd.ExecuteNonQuery();

					string upgrade8to9fwd = GetScriptResource("upgrade8to9fwdprofile.sql").ReadToEnd();
					upgrade8to9fwd = ReplaceScriptTags(p, upgrade8to9fwd);
					cmd = new Npgsql.NpgsqlCommand(upgrade8to9fwd, conn);
					cmd.ExecuteNonQuery();

					// As in the other chains, the queue script runs without tag replacement.
					string queueConverter = GetScriptResource("CallCenterV10.sql").ReadToEnd();
					cmd = new Npgsql.NpgsqlCommand(queueConverter, conn);
					cmd.ExecuteNonQuery();

					trans.Commit();
				}
				catch
				{
					trans.Rollback();
					throw;
				}
			}
			Utility.Log("Upgrade from 6.x to 9.x was applied successfully.");
		}

		/// <summary>
		/// Makes a 20-character value with RandomPassword, keeps it in dbGeneratedPassword for the
		/// Set helpers and returns it.
		/// </summary>
		static string GenerateDBPassword()
		{
			dbGeneratedPassword = RandomPassword.Generate(20);
			return dbGeneratedPassword;
		}

		/// <summary>
		/// Sets a new password for the phonesystem role on the server first, then writes it to the
		/// ini files through SetDBPassword. If ALTER USER fails, the exception leaves before any
		/// file is written. The connection itself still uses Program.DBUserName and
		/// Program.DBPassword.
		/// </summary>
		public static void AlterDBPassword()
		{
			string password = GenerateDBPassword();
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
			{
				conn.Open();
				// The password is written into the SQL text with single quotes doubled, so a value
				// ab'c becomes 'ab''c' inside the statement.
				string query = String.Format("ALTER USER phonesystem WITH PASSWORD '{0}'", password == null ? null : password.Replace("'", "''"));
				Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(query, conn);
				cmd.ExecuteNonQuery();
			}
			SetDBPassword();
		}

		/// <summary>
		/// Writes dbGeneratedPassword under [ConfService] dbPassword in the ini file in the
		/// installation's Bin folder. Nothing is written when the installation path is null or
		/// empty, but SetPass runs either way.
		/// </summary>
		static void SetDBPassword()
		{
			string installationPath = Program.GetInstallationPath();
			if (!string.IsNullOrEmpty(installationPath))
			{
				string binPath = Path.Combine(installationPath, "Bin");
				string filePath = Path.Combine(binPath, "BRIVOLIAPhoneSystem.ini");
				IniFile.WriteValue("ConfService", "dbPassword", dbGeneratedPassword, filePath);
			}
			SetPass();
		}

		/// <summary>
		/// Writes a new eight-character random value, separate from dbGeneratedPassword, under the
		/// Password key of the tunnel ini file. The path is built from Utility.AppPath rather than
		/// from Program.GetInstallationPath.
		/// </summary>
		private static void SetPass()
		{
			string filePath = Path.Combine(Utility.AppPath, "Bin\\BRIVOLIATunnel.ini");
			IniFile.WriteValue("123456", "Password", RandomPassword.Generate(8), filePath);
		}

		/// <summary>
		/// Follows the same flow as AlterDBPassword for the logsreader role. It generates a new
		/// value, so after it runs dbGeneratedPassword no longer holds the phonesystem password.
		/// </summary>
		public static void AlterLogsReaderPassword()
		{
			string password = GenerateDBPassword();
			using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
			{
				conn.Open();
				string query = String.Format("ALTER USER logsreader WITH PASSWORD '{0}'", password == null ? null : password.Replace("'", "''"));
				Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand(query, conn);
				cmd.ExecuteNonQuery();
			}
			SetLogsReaderPassword();
		}

		/// <summary>
		/// Stores the logsreader password under [CallReports] PASSWORD in the same ini file. It is
		/// skipped when the installation path is empty and, unlike SetDBPassword, does not touch
		/// the tunnel file.
		/// </summary>
		static void SetLogsReaderPassword()
		{
			string installationPath = Program.GetInstallationPath();
			if (!string.IsNullOrEmpty(installationPath))
			{
				string binPath = Path.Combine(installationPath, "Bin");
				string filePath = Path.Combine(binPath, "BRIVOLIAPhoneSystem.ini");
				IniFile.WriteValue("CallReports", "PASSWORD", dbGeneratedPassword, filePath);
			}
		}


		static string ReplaceScriptTags(DBCreatorParams p, string script)
		{
			// Builds the @888@ park number by repeating 8 once per extension digit for 2 to 5
			// digits, so 4 digits gives "8888"; any other digit count keeps "2".
			string RESEREVED_EXT_PARK = "2";

			switch (p.ExtensionDigits)
			{
				case 2:
					RESEREVED_EXT_PARK = "88";
					break;
				case 3:
					RESEREVED_EXT_PARK = "888";
					break;
				case 4:
					RESEREVED_EXT_PARK = "8888";
					break;
				case 5:
					RESEREVED_EXT_PARK = "88888";
					break;
			}

			// @ENL@ and @888@ go in without PGEscape; both values here are built from digits only.
			script = script.Replace("@ENL@", p.ExtensionDigits.ToString());
			script = script.Replace("@VERSION@", Utility.PGEscape(p.Version));
			script = script.Replace("@BUILD@", Utility.PGEscape(p.Build));
			script = script.Replace("@MLSRVADDR@", Utility.PGEscape(p.SmtpServer));
			script = script.Replace("@MLSRVPORT@", Utility.PGEscape(p.SmtpPort));
			script = script.Replace("@MLFROMADDR@", Utility.PGEscape(p.EmailAddress));
			script = script.Replace("@WEBSERVERUSER@", Utility.PGEscape(p.AdminName));
			script = script.Replace("@WEBSERVERPASS@", Utility.PGEscape(p.AdminPassword));
			script = script.Replace("@APPPATH@", Utility.PGEscape(p.InstallationPath));
			script = script.Replace("@IVRPROMPTPATH@", Utility.PGEscape(p.PromptPath));
			script = script.Replace("@OPERATOR@", Utility.PGEscape(p.OperatorExt));
			script = script.Replace("@SIPDOMAIN@", Utility.PGEscape(p.SipDomain));
			script = script.Replace("@LANGUAGE@", Utility.PGEscape(p.LanguageCode));
			// The repeat count is ExtensionDigits - 2, so three-digit extensions pass 1 and
			// five-digit extensions pass 3.
			script = script.Replace("@EXT_ZEROS@", Utility.PGEscape(Utility.RepeatChar('0', p.ExtensionDigits - 2)));
			script = script.Replace("@888@", RESEREVED_EXT_PARK);
			script = script.Replace("@999@", Utility.PGEscape(p.VoiceMailExt.ToString()));

			// Splitting with a limit of 4 keeps at most four parts. "9.0.1234.5" gives version[2]
			// = "1234", while "9.0" has only two parts and @ASSVERSION@ becomes empty.
			string[] version = p.Version.Split(".".ToCharArray(), 4);
			if (version.Length > 2)
			{
				script = script.Replace("@ASSVERSION@", Utility.PGEscape(version[2].Trim()));
			}
			else
			{
				script = script.Replace("@ASSVERSION@", string.Empty);
			}
			script = script.Replace("@FXPS@", Utility.PGEscape(Utility.GenerateRandomPassword(7)));

			// The file paths below are rooted at Utility.AppPath and built with nested
			// two-argument Path.Combine calls, so the first one becomes
			// AppPath\Data\CDRTemplates\CDRTemplate-Single.xml.
			var templateBasePath = Utility.AppPath;
			var cdrTemplateSinglePath =
				Path.Combine(
					Path.Combine(Path.Combine(templateBasePath, "Data"),
					"CDRTemplates"), "CDRTemplate-Single.xml");
			
			var cdrTemplatePerCallPath =
				Path.Combine(
					Path.Combine(Path.Combine(templateBasePath, "Data"),
					"CDRTemplates"), "CDRTemplate-PerCall.xml");

			var cdrTemplateSocketPath =
				Path.Combine(
					Path.Combine(Path.Combine(templateBasePath, "Data"),
					"CDRTemplates"), "CDRTemplate-Socket.xml");
			var cdrTemplateServerSocketPath =
				Path.Combine(
					Path.Combine(Path.Combine(templateBasePath, "Data"),
					"CDRTemplates"), "CDRTemplate-SocketListen.xml");

			var sipPath = Path.Combine(Path.Combine(templateBasePath, "Bin"), "Cert");

			// The relative part here is a literal backslash-separated string rather than a
			// Path.Combine chain.
			var vmnPath = Path.Combine(
				Utility.AppPath, @"Data\Http\Templates\VMNTemplate.xml");

			var recordingsPath = Path.Combine(Path.Combine(templateBasePath, "Data"),
				"Recordings");
			
			script = script.Replace("@TEMPxml1@", Utility.PGEscape(cdrTemplateSinglePath));
			script = script.Replace("@TEMPxml2@", Utility.PGEscape(cdrTemplatePerCallPath));
			script = script.Replace("@TEMPxml3@", Utility.PGEscape(cdrTemplateSocketPath));
			script = script.Replace("@TEMPxml4@", Utility.PGEscape(cdrTemplateServerSocketPath));
			script = script.Replace("@SIPPATH@", Utility.PGEscape(sipPath));
			script = script.Replace("@VMN_PATH@", Utility.PGEscape(vmnPath));
			script = script.Replace("@RECORDINGS_PATH@", Utility.PGEscape(recordingsPath));

			// Both the admin password tag and the phonesystem password tag get Program.DBPassword,
			// the same value used in the connection string, not dbGeneratedPassword.
			script = script.Replace("@DB_ADMIN@", Utility.PGEscape(Program.DBUserName));
			script = script.Replace("@DB_ADMIN_PASSWORD@", Utility.PGEscape(Program.DBPassword));
			script = script.Replace("@DB_PHONESYSTEM_PASSWORD@", Utility.PGEscape(Program.DBPassword));

			// Only Other and IIS are mapped; for any other WebServer value the @WEBSERVER@ tag
			// stays in the script as written.
			WebServer ws = Program.GetWebServerType();
			if (ws == WebServer.Other)
			{
				script = script.Replace("@WEBSERVER@", "ABYSS");
			}
			else if (ws == WebServer.IIS)
			{
				script = script.Replace("@WEBSERVER@", "IIS");
			}

			return script;
		}

		/// <summary>
		/// Returns a value from min inclusive to max exclusive, using a new Random instance on each
		/// call.
		/// </summary>
		private static int RandomNumber(int min, int max)
		{
			Random random = new Random();
			return random.Next(min, max);
		}

		/// <summary>
		/// The placeholders are {0} user, {1} password, {2} database and {3} port, and the host is
		/// always localhost. Timeout and CommandTimeout are Npgsql settings in seconds, so
		/// connecting and each command may take up to 50 seconds.
		/// </summary>
		static string GetConnectionString(string database)
		{
			string connStr = "Server=localhost;Port={3};User Id={0};Password={1};Database={2};Timeout=50;CommandTimeout=50;";
			return string.Format(connStr, Program.DBUserName, Program.DBPassword, database, Utility.DBPort);
		}

		/// <summary>
		/// The resource name is a fixed prefix plus id, so "phoneadmin.sql" looks up
		/// "_welriRen.Resources.scripts.phoneadmin.sql". For an unknown name
		/// GetManifestResourceStream returns null, and the StreamReader constructor then throws
		/// ArgumentNullException.
		/// </summary>
		static StreamReader GetScriptResource(string id)
		{
			Stream str = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("_welriRen.Resources.scripts."+id);
			return new StreamReader(str);
		}

		/// <summary>
		/// Creates a VoIP provider from the wizard inputs and a provider template, then an external
		/// line on the first tenant with day and off-hours rules that route to the operator
		/// extension. Setup before the try, such as the registry, ini and tenant lookup, can throw
		/// to the caller. Anything inside the try is logged and swallowed, so the caller gets no
		/// sign of failure. The entered external number and auth values go on the line, not on the
		/// provider.
		/// </summary>
		public static void CreateVoIPProvider(string VoIPProviderName, string VoIPHostname, string VoIPPortNumber, string VoIPOutboundIP, string VoIPOutboundPortNumber, string VoIPExternalNumber, string VoIPAuthID, string VoIPAuthPassword, string VoIPMaxSimCalls, List<Extension> MainExtensionsList, int NumberOfExtDigits)
		{
			Utility.Log("Connecting to ObjectModel");

			string s;
			Microsoft.Win32.RegistryKey reg = Utility.CreatePhoneSystemRegKey();
			s = (string)(reg.GetValue("AppPath"));

			// AppPath from the registry is joined by plain concatenation, so it must end with a
			// path separator for the ini path to be right.
			string iniPath = s + @"Bin\BRIVOLIAPhoneSystem.ini";
			string confPort = IniFile.GetKeyValue("ConfService", "ConfPort",
				iniPath);
			string confUser = IniFile.GetKeyValue("ConfService", "confUser",
				iniPath);
			string confPassword = IniFile.GetKeyValue("ConfService", "confPass",
				iniPath);

			// When ConfPort is empty, the static configuration-server settings keep their earlier
			// values; user and password are applied only together with the port.
			if (confPort != string.Empty)
			{
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = _welriRen.MainForm.StringToInt(confPort);
				SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = confUser;
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = confPassword;
			}

			// ApplicationName is set before Root is read. This lookup runs outside the try, so any
			// failure here, including an empty tenant list, reaches the caller.
			SOLLAVEX.Configuration.PhoneSystem.ApplicationName = "CFGWizard";
			SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = ps.GetTenants()[0];

			try
			{
				SOLLAVEX.Configuration.VoipProvider prov = ps.CreateVoipProvider();
				SOLLAVEX.Configuration.Templates.VoipProviderTemplate myTemplate = Program.voipProvTempl;
				prov.Name = VoIPProviderName;
				prov.Host = VoIPHostname;
				// UInt16.Parse throws for text that is not a number or above 65535, such as
				// "70000"; the catch below logs it and no provider is saved.
				prov.Port = Program.StringToInt(VoIPPortNumber);
				prov.ProxyHost = VoIPOutboundIP;
				prov.ProxyPort = UInt16.Parse(VoIPOutboundPortNumber);
				// Lines starts at 1 and is replaced only when the template uses its Lines field.
				prov.Lines = 1;

				string templateName = myTemplate.Name;

                // If the provider template folder is missing, the method returns here, before
                // anything is saved, and logs nothing.
                string templatesPath = Program.AppDocPath;
                string path = Path.Combine(templatesPath, Path.Combine(Program.TemplatesPath, "provider"));
                if (!Directory.Exists(path))
                    return;

				// Templates are loaded from the AppDocPath root, not from the provider folder
				// checked above. The chosen template from Program is swapped for the loaded
				// template with the same Name, and with duplicate names the last match wins; if
				// none match, the original object stays in use.
				SOLLAVEX.Configuration.Templates.VoipProviderTemplate[] AllTemplates = (SOLLAVEX.Configuration.Templates.VoipProviderTemplate[]) SOLLAVEX.Configuration.Templates.Template.GetVoipProviderTemplates(ps, templatesPath);
				foreach (SOLLAVEX.Configuration.Templates.VoipProviderTemplate tmp in AllTemplates)
				{
					string tempName = tmp.Name;
                    if (templateName == tempName)
                    {
                        myTemplate = (SOLLAVEX.Configuration.Templates.VoipProviderTemplate)tmp;
                    }
				}

				// Each field below is copied only when the template does not mark it NotUsed;
				// otherwise the provider keeps its created default. Codecs and the three
				// parameter-binding lists are copied without that check.
				if (myTemplate.AuthIDFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.AuthID = myTemplate.AuthID;

				if (myTemplate.AuthPasswordFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.AuthPassword = myTemplate.AuthPassword;

				prov.Codecs = myTemplate.Codecs;

				if (myTemplate.DeliverAudioFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.DeliverAudio = myTemplate.DeliverAudio;

				if (myTemplate.DestNumberInRemotePartyIDCalledFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.DestNumberInRemotePartyIDCalled = myTemplate.DestNumberInRemotePartyIDCalled;

				if (myTemplate.DestNumberInRequestLineURIFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.DestNumberInRequestLineURI = myTemplate.DestNumberInRequestLineURI;

				if (myTemplate.DestNumberInToFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.DestNumberInTo = myTemplate.DestNumberInTo;

				SOLLAVEX.Configuration.GatewayParameterBinding tmpGatewayParamBind = null;

				List<SOLLAVEX.Configuration.GatewayParameterBinding> tmpParamBindArray = new List<SOLLAVEX.Configuration.GatewayParameterBinding>();
				// Each template binding becomes a new binding created on the provider, copying
				// Param, Value and Custom; the whole array is then assigned at once.
				foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding tmpItem in myTemplate.InboundParams)
				{
					tmpGatewayParamBind = prov.CreateGatewayParameterBinding();
					tmpGatewayParamBind.Param = tmpItem.Param;
					tmpGatewayParamBind.Value = tmpItem.Value;
					tmpGatewayParamBind.Custom = tmpItem.Custom;
					tmpParamBindArray.Add(tmpGatewayParamBind);
				}
				prov.InboundParams = tmpParamBindArray.ToArray();

				if (myTemplate.InternalFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.Internal = myTemplate.Internal;

				if (myTemplate.LinesFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.Lines = myTemplate.Lines;

				if (myTemplate.MatchingStrategyFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.MatchingStrategy = myTemplate.MatchingStrategy;

				if (myTemplate.OutboundCallerIDFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.OutboundCallerID = myTemplate.OutboundCallerID;

				// A fresh list is needed so the inbound bindings already assigned do not end up in
				// the outbound array.
				tmpParamBindArray = new List<SOLLAVEX.Configuration.GatewayParameterBinding>();
				foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding tmpItem in myTemplate.OutboundParams)
				{
					tmpGatewayParamBind = prov.CreateGatewayParameterBinding();
					tmpGatewayParamBind.Param = tmpItem.Param;
					tmpGatewayParamBind.Value = tmpItem.Value;
					tmpGatewayParamBind.Custom = tmpItem.Custom;
					tmpParamBindArray.Add(tmpGatewayParamBind);
				}
				prov.OutboundParams = tmpParamBindArray.ToArray();

				if (myTemplate.RequireRegistrationForFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.RequireRegistrationFor = myTemplate.RequireRegistrationFor;

				tmpParamBindArray = new List<SOLLAVEX.Configuration.GatewayParameterBinding>();
				foreach (SOLLAVEX.Configuration.Templates.GatewayTemplateParameterBinding tmpItem in myTemplate.SourceIdentification)
				{
					tmpGatewayParamBind = prov.CreateGatewayParameterBinding();
					tmpGatewayParamBind.Param = tmpItem.Param;
					tmpGatewayParamBind.Value = tmpItem.Value;
					tmpGatewayParamBind.Custom = tmpItem.Custom;
					tmpParamBindArray.Add(tmpGatewayParamBind);
				}
				prov.SourceIdentification = tmpParamBindArray.ToArray();

				if (myTemplate.StunServerHostFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.StunServerHost = myTemplate.StunServerHost;
				if (myTemplate.StunServerPortFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.StunServerPort = myTemplate.StunServerPort;

				if (myTemplate.SupportReinviteFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.SupportReinvite = myTemplate.SupportReinvite;

				if (myTemplate.SupportReplacesFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.SupportReplaces = myTemplate.SupportReplaces;

				if (myTemplate.UseContactFieldFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.UseIPInContact = myTemplate.UseContactField;

				if (myTemplate.TypeFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.Type = myTemplate.Type;


				// When the template does not use TimeBetweenReg, it falls back to 60.
				if (myTemplate.TimeBetweenRegFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
					prov.TimeBetweenReg = myTemplate.TimeBetweenReg;
				else
					prov.TimeBetweenReg = 60;

				// The template's contact-IP mode is applied, plus a specific IP only when that
				// mode is SpecifiedIP and the value field is used; without the mode the provider
				// gets ExternalIP.
				if (myTemplate.IpInContactRegFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
				{
					prov.IPInRegistrationContact = (SOLLAVEX.Configuration.IPInRegistrationContactType)myTemplate.IpInContactReg;
					if(prov.IPInRegistrationContact == SOLLAVEX.Configuration.IPInRegistrationContactType.SpecifiedIP)
						if(myTemplate.IpInContactRegValueFieldStatus != SOLLAVEX.Configuration.Templates.FieldStatusType.NotUsed)
							prov.SpecifiedIPForRegistrationContact = myTemplate.IpInContactRegValue;
				}
				else
					prov.IPInRegistrationContact = SOLLAVEX.Configuration.IPInRegistrationContactType.ExternalIP;

				prov.TemplateFilename = myTemplate.TemplateFilename;

				// add it
				prov.Type = SOLLAVEX.Configuration.GatewayType.VoIPServiceProvider;
				// The Type assignment just above overrides any type copied from the template. The
				// provider is saved here, before CreateExternalLine receives it.
				prov.Save();

				SOLLAVEX.Configuration.ExternalLine line = tenant.CreateExternalLine(prov);
				
				// Program.StringToInt converts the simultaneous-call limit; the external number
				// and auth values are stored on the line as entered.
				line.SimultaneousCalls = Program.StringToInt(VoIPMaxSimCalls);
				line.ExternalNumber = VoIPExternalNumber;
				line.AuthID = VoIPAuthID;
				line.AuthPassword = VoIPAuthPassword;

				// Only five-digit installations give the line a number, which is the lowest
				// five-digit number GetNextExtensionNumber finds unused in MainExtensionsList;
				// other lengths leave Number unset.
				if (NumberOfExtDigits == 5)
				{
					int countExtensions = MainExtensionsList.Count;
					if (countExtensions > 0)
					{
						countExtensions--;
					}
					int nextExtension = Convert.ToInt32(MainExtensionsList[countExtensions].ExtensionNumber);
					
					nextExtension = nextExtension + 1;
					string pstnExtension = GetNextExtensionNumber(NumberOfExtDigits, MainExtensionsList);
					
				 	line.Number = pstnExtension;
				}

				// When no operator extension is configured, internalDN stays null and both rules
				// below forward to None.
				string testString = Utility.GetOperatorExtension();

				SOLLAVEX.Configuration.DN internalDN = null;

				if (!String.IsNullOrEmpty(testString))
				{
					internalDN = SOLLAVEX.Configuration.PhoneSystem.Root.GetDNByNumber(testString);
				}

				// The two rules share condition Always and call type All and differ only in hours:
				// index 0 covers Day and index 1 covers OffHours.
				SOLLAVEX.Configuration.ExternalLineRule[] eRules = new SOLLAVEX.Configuration.ExternalLineRule[2];
				SOLLAVEX.Configuration.RuleCondition cond = ps.GetRuleConditionByType(SOLLAVEX.Configuration.RuleConditionType.Always);
				SOLLAVEX.Configuration.RuleCallType callType = ps.GetRuleCallTypeByType(SOLLAVEX.Configuration.RuleCallTypeType.All);

				eRules[0] = line.CreateRoutingRule();
				eRules[0].Conditions.Condition = cond;
				eRules[0].Conditions.Hours = ps.GetRuleHourTypeByType(SOLLAVEX.Configuration.RuleHoursType.Day);
				eRules[0].Conditions.CallType = callType;

				if (internalDN != null)
				{
					eRules[0].Forward.To = SOLLAVEX.Configuration.DestinationType.Extension;
					eRules[0].Forward.Internal = internalDN;
				}
				else
				{
					eRules[0].Forward.To = SOLLAVEX.Configuration.DestinationType.None;
				}

				eRules[1] = line.CreateRoutingRule();
				eRules[1].Conditions.Condition = cond;
				eRules[1].Conditions.Hours = ps.GetRuleHourTypeByType(SOLLAVEX.Configuration.RuleHoursType.OffHours);
				eRules[1].Conditions.CallType = callType;
				
				if (internalDN != null)
				{
					eRules[1].Forward.To = SOLLAVEX.Configuration.DestinationType.Extension;
					eRules[1].Forward.Internal = internalDN;
				}
				else
				{
					eRules[1].Forward.To = SOLLAVEX.Configuration.DestinationType.None;
				}

				// Rules and gateway are set before the single Save of the line.
				line.RoutingRules = eRules;
				line.Gateway = prov;
				line.Save();
			}
			catch (Exception ex)
			{
				Utility.Log("Create VoIP Provider failed." + ex.Message);
			}
		}

		/// <summary>
		/// Returns, as a string, the smallest number with NumberOfExtDigits digits that matches no
		/// ExtensionNumber in the list. exStart is 10^(digits-1) and exEnd is 10^digits, so 3
		/// digits scans 100 to 999, while 0 or 1 digits scans 1 to 9. Matching is exact string
		/// equality, so "0100" does not block 100. Returns null when every number is taken.
		/// </summary>
		static string GetNextExtensionNumber(int NumberOfExtDigits, List<Extension> extensions)
		{
			int exStart = 1;
			for (int i = 0; i < (NumberOfExtDigits - 1); i++)
			{
				exStart *= 10;
			}
			int exEnd = exStart * 10;

			for (; exStart < exEnd; exStart++)
			{
				bool totalNotPresent = true;
				foreach (Extension ex in extensions)
				{
					if (ex.ExtensionNumber == exStart.ToString())
					{
						totalNotPresent = false;
						break;
					}
				}
				if (totalNotPresent)
					return exStart.ToString();
			}
			return null;
		}

		/// <summary>
		/// Creates one outbound rule on the first tenant, named and prefixed from the input, with
		/// DN ranges from CallsExtensions and number lengths from CallLength, both parsed by
		/// Program.CheckRanges. Connection setup matches CreateVoIPProvider, and failures inside
		/// the try are logged and swallowed.
		/// </summary>
		public static void CreateVoIPProviderRule(string VoIPProviderName, string VoIPHostname, string VoIPPortNumber, string VoIPOutboundIP, string VoIPOutboundPortNumber, string VoIPExternalNumber, string VoIPAuthID, string VoIPAuthPassword, string VoIPMaxSimCalls, List<Extension> MainExtensionsList, int NumberOfExtDigits, string VoIPRuleName, string RulePrefix, string CallsExtensions, string CallLength)
		{
			Utility.Log("Connecting to ObjectModel");

			string s;
			Microsoft.Win32.RegistryKey reg = Utility.CreatePhoneSystemRegKey();
			s = (string)(reg.GetValue("AppPath"));

			string iniPath = s + @"Bin\BRIVOLIAPhoneSystem.ini";
			string confPort = IniFile.GetKeyValue("ConfService", "ConfPort",
				iniPath);
			string confUser = IniFile.GetKeyValue("ConfService", "confUser",
				iniPath);
			string confPassword = IniFile.GetKeyValue("ConfService", "confPass",
				iniPath);

			if (confPort != string.Empty)
			{
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = _welriRen.MainForm.StringToInt(confPort);
				SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = confUser;
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = confPassword;
			}

			SOLLAVEX.Configuration.PhoneSystem.ApplicationName = "CFGWizard";
			SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = ps.GetTenants()[0];

			try
			{
				SOLLAVEX.Configuration.VoipProvider[] all = ps.GetVoipProviders();

				//A OutboundRule only can use ONE Provider. THe best method is to create a Outbound Rule per Provider
				SOLLAVEX.Configuration.OutboundRule rule = tenant.CreateOutboundRule();

				foreach (SOLLAVEX.Configuration.VoipProvider p in all)
				{
					rule.OutboundRoutes[0].Gateway = p;
				}

				rule.Name = VoIPRuleName;
				rule.Prefix = RulePrefix;
				
				int exDig = Convert.ToInt32(NumberOfExtDigits);
				List<System.Web.UI.Pair> rangeList = new List<System.Web.UI.Pair>();
				// CheckRanges fills rangeList with pairs; a pair whose Second is null stands for
				// one number and becomes a range with From equal to To.
				Program.CheckRanges(CallsExtensions, "", rangeList, "", exDig);

				SOLLAVEX.Configuration.DNRange[] range = new SOLLAVEX.Configuration.DNRange[rangeList.Count];
				int l;
				for (l = 0; l < range.Length; l++)
				{
					range[l] = rule.CreateDNRange();
					range[l].From = rangeList[l].First.ToString();
					if (rangeList[l].Second != null)
						range[l].To = rangeList[l].Second.ToString();
					else
						range[l].To = rangeList[l].First.ToString();

				}
				rule.DNRanges = range;

				List<System.Web.UI.Pair> numberLength = new List<System.Web.UI.Pair>();
				Program.CheckRanges(CallLength, "", numberLength, "", 0);
				string callLength = String.Empty;
				int i;
				// Length ranges are expanded into a comma list. The pairs (7,9) and (11,null)
				// build "7,8,9,11," and the trailing comma is then removed, giving "7,8,9,11".
				for (i = 0; i < numberLength.Count; i++)
				{
					if (numberLength[i].Second != null)
					{
						int firstLen = Program.StringToInt(numberLength[i].First.ToString());
						int lastLen = Program.StringToInt(numberLength[i].Second.ToString());
						for (int k = firstLen; k <= lastLen; k++)
						{
							callLength = callLength + k.ToString() + ",";
						}
					}
					else
						callLength = callLength + numberLength[i].First.ToString() + ",";
				}

				// The guard avoids calling Remove on an empty string; an empty CallLength leaves
				// NumberLengthRanges empty.
				if (callLength.Length > 0)
					callLength = callLength.Remove(callLength.Length - 1, 1);

				rule.NumberLengthRanges = callLength;
				rule.Save();
			}
			catch (Exception ex)
			{
				Utility.Log("Create VoIP Provider Rule failed." + ex.Message);
			}
		}

		/// <summary>
		/// Writes the given extensions into the first tenant, provisions each one and creates its
		/// default profiles. It then adds fixed park numbers and port-range parameters, refreshes
		/// the tenant and regenerates the phonebook. An error while creating or saving an extension
		/// leaves the method; default-profile errors are only logged.
		/// </summary>
		public static void CreateExtensions(List<Extension> extensions)
		{
			Utility.Log("Connecting to ObjectModel");
			
			string s;
			Microsoft.Win32.RegistryKey reg = Utility.CreatePhoneSystemRegKey();
			s = (string)(reg.GetValue("AppPath"));

			string iniPath = s + @"Bin\BRIVOLIAPhoneSystem.ini";
			string confPort = IniFile.GetKeyValue("ConfService", "ConfPort",
				iniPath);
			string confUser = IniFile.GetKeyValue("ConfService", "confUser",
				iniPath);
			string confPassword = IniFile.GetKeyValue("ConfService", "confPass",
				iniPath);

			if (confPort != string.Empty)
			{
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = _welriRen.MainForm.StringToInt(confPort);
				SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = confUser;
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = confPassword;
			}

			SOLLAVEX.Configuration.PhoneSystem.ApplicationName = "CFGWizard";
			SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = ps.GetTenants()[0];

			// SIPPORT is saved before the tenant check, so it is written even when tenant is null.
			string SipPort = "5060";
			SaveParameter(SipPort, DBCreator.ParameterDefinitions.SipPort, ps);

			if (tenant != null)
			{
				// Provisioning files go to AppPath\Data\Http\Interface\provisioning.
				string provisioningPath = Path.Combine(Utility.AppPath, Path.Combine(Path.Combine(Path.Combine("Data", "Http"), "Interface"), "provisioning"));
				foreach (Extension ext in extensions)
				{
					Utility.Log(String.Format("Creating extension '{0}'", ext.ExtensionNumber));

					SOLLAVEX.Configuration.Extension cex = tenant.CreateExtension(ext.ExtensionNumber);
					cex.FirstName = ext.FirstName;
					cex.LastName = ext.LastName;
					cex.EmailAddress = ext.EmailAddress;
					cex.AuthID = ext.ExAuthID;
					cex.AuthPassword = ext.ExAutPassword;
					cex.VMPIN = ext.ExVoicemPIN;
					// Every extension gets the same no-answer timeout of 60 and an empty SIPID,
					// whatever the input holds.
					cex.NoAnswerTimeout = 60;
					cex.SIPID = string.Empty;
					
					// Each extension created here gets ALLOW_LAN_ONLY set to "1".
					cex.SetProperty("ALLOW_LAN_ONLY", "1", SOLLAVEX.Configuration.PropertyType.Tenant,
					                 "Blocks an extension from being registered outside the network");

					bool phoneavailable = false;
					SOLLAVEX.Configuration.Templates.PhoneTemplate p = null;
					SOLLAVEX.Configuration.PhoneDevice phone = null;
					try
					{

						// Templates are reloaded for each extension, and the first one whose Name
						// equals PhoneModel is taken.
						SOLLAVEX.Configuration.Templates.PhoneTemplate[] pT = (SOLLAVEX.Configuration.Templates.PhoneTemplate[])SOLLAVEX.Configuration.Templates.Template.GetPhoneTemplates(ps, Utility.AppPath);
						foreach (SOLLAVEX.Configuration.Templates.PhoneTemplate t in pT)
						{
							if (ext.PhoneModel.Equals(t.Name))
							{
								p = t;
								Utility.Log("Found phone model in xml");
								break;
							}
						}
						
						// A device is created only when a template matched and its Refresh returns
						// true; otherwise any existing devices are cleared, so the extension ends
						// up with none.
						if ((p != null) && p.Refresh(Utility.AppPath))
						{
							phone = cex.CreatePhoneDevice();
							phone.MAC = ext.MacAddress;
							phone.Interface = ext.InterfaceIP;
							phone.TemplateFilename = p.TemplateFilename;
							// The provisioning file name is the MAC followed by a random 8.3-style
							// name from Path.GetRandomFileName, so the name differs on every run.
							phone.ProvisioningFilename = phone.MAC + Path.GetRandomFileName();
							List<SOLLAVEX.Configuration.PhoneDevice> phones = new List<SOLLAVEX.Configuration.PhoneDevice>();
							phones.Add(phone);
							cex.PhoneDevices = phones.ToArray();

							phoneavailable = true;
						}
						else
							if (cex.PhoneDevices.Length > 0)
							cex.PhoneDevices = new SOLLAVEX.Configuration.PhoneDevice[0];
					}
					catch (Exception ex)
					{
						// The exception leaves the method, so extensions saved in earlier
						// iterations remain and later ones are not created.
						throw ex;
					}
					// The extension is saved before its provisioning file is written and before
					// default profiles are created.
					cex.Save();

					// With a device, the template-based provisioning file is written; without one,
					// the extension gets the separate provisioning call instead.
					if (phoneavailable)
					{
						SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.WriteProvisioningFile(
							provisioningPath, cex, cex.PhoneDevices[0], p);
					}
					else
					{
						SOLLAVEX.Configuration.Provisioning.ProvisioningWriter.Provision3CXAssistPhone(provisioningPath, cex);
					}

					try
					{
						// Profile errors are logged with message and stack, and the loop moves on
						// to the next extension.
						Utility.CreateDefProfiles(cex);
					}
					catch (Exception ex)
					{
						Utility.Log(
							string.Format(
							"An error occurred while creating the default profile for ext: {0}\r\n" +
							"                                                    \\r\\n Error: {1} \\r\\n Stack: {2}",
							cex.Number, ex.Message, ex.StackTrace));
					}
					Utility.Log("Save Extension OK");
				}

				// save reserved park DNs
				SaveParkExt("*0", tenant);
				SaveParkExt("*1", tenant);
				SaveParkExt("*777", tenant);
				// SP0 to SP9 add ten more park numbers after *0, *1 and *777; each call saves on
				// its own, so a failure leaves the earlier ones in place.
				SaveParkExt("SP0", tenant);
				SaveParkExt("SP1", tenant);
				SaveParkExt("SP2", tenant);
				SaveParkExt("SP3", tenant);
				SaveParkExt("SP4", tenant);
				SaveParkExt("SP5", tenant);
				SaveParkExt("SP6", tenant);
				SaveParkExt("SP7", tenant);
				SaveParkExt("SP8", tenant);
				SaveParkExt("SP9", tenant);

				// These values match the DefValue of the four port definitions in
				// ParameterDefinitions and are passed as strings because SaveParameter compares
				// and stores string values.
				string firstLocalPort = "7000";
				string lastLocalPort = "7499";
				string firstExtPort = "9000";
				string lastExtPort = "9049";

				SaveParameter(firstLocalPort, DBCreator.ParameterDefinitions.FirstLocalPort, ps);
				SaveParameter(lastLocalPort, DBCreator.ParameterDefinitions.LastLocalPort, ps);
				SaveParameter(firstExtPort, DBCreator.ParameterDefinitions.FirstExtPort, ps);
				SaveParameter(lastExtPort, DBCreator.ParameterDefinitions.LastExtPort, ps);

				// The tenant is refreshed first, so the phonebook is generated from its reloaded
				// state.
				tenant.Refresh();
				Utility.GeneratePhonebook(tenant);
			}
			else
				Utility.Log("Tenant object is null.");
		}

		/// <summary>
		/// Returns the ENL parameter as an int, or 0 when the tenant is null or the parameter is
		/// missing. Unlike the other object-model methods, it sets ApplicationName before reading
		/// the ini file. A conversion error from Convert.ToInt32 is not caught here.
		/// </summary>
		public static int getExtensionromObjectModel()
		{
			Utility.Log("Connecting to ObjectModel to get extension number");
			SOLLAVEX.Configuration.PhoneSystem.ApplicationName = "CFGWizard";

			string s;
			Microsoft.Win32.RegistryKey reg = Utility.CreatePhoneSystemRegKey();
			s = (string)(reg.GetValue("AppPath"));

			string iniPath = s + @"Bin\BRIVOLIAPhoneSystem.ini";
			string confPort = IniFile.GetKeyValue("ConfService", "ConfPort",
				iniPath);
			string confUser = IniFile.GetKeyValue("ConfService", "confUser",
				iniPath);
			string confPassword = IniFile.GetKeyValue("ConfService", "confPass",
				iniPath);

			if (confPort != string.Empty)
			{
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPort = _welriRen.MainForm.StringToInt(confPort);
				SOLLAVEX.Configuration.PhoneSystem.CfgServerUser = confUser;
				SOLLAVEX.Configuration.PhoneSystem.CfgServerPassword = confPassword;
			}

			SOLLAVEX.Configuration.PhoneSystem ps = SOLLAVEX.Configuration.PhoneSystem.Root;
			SOLLAVEX.Configuration.Tenant tenant = ps.GetTenants()[0];

			int extNum = 0;
			if (tenant != null)
			{
				SOLLAVEX.Configuration.Parameter prm = ps.GetParameterByName("ENL");
				if (prm != null)
				{
					extNum = Convert.ToInt32(prm.Value);
					return extNum;
				}
			}
			else
			{
				Utility.Log("Tenant object is null. / getExtensionObjectModel");
				return 0;
			}
			return 0;
		}




		/// <summary>
		/// Reads the earlier install's ENL and OPERATOR values directly from the parameter table
		/// with SQL rather than through the object model. Any exception gives 0, null and an empty
		/// list, and the out parameters are assigned on every path, including the catch.
		/// </summary>
		public static List<Extension> LoadPreviousExtensions(out int PreviousExtensionDigits, out string PreviousOperator)
		{
			try
			{
				using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(GetConnectionString(Program.DBDatabase)))
				{
					conn.Open();
					//
					// Get the number of Extension digits
					//
					Npgsql.NpgsqlCommand cmd = new Npgsql.NpgsqlCommand("select value from parameter where name='ENL';", conn);
					object ExtensionDigits = cmd.ExecuteScalar();
					// ExecuteScalar gives null when no row matches and DBNull for a NULL column;
					// both map to 0.
					if (ExtensionDigits != null && !Convert.IsDBNull(ExtensionDigits))
					{
						PreviousExtensionDigits = Convert.ToInt32(ExtensionDigits);
					}
					else
					{
						PreviousExtensionDigits = 0;
					}

					//
					// Get the operator extension
					//
					cmd = new Npgsql.NpgsqlCommand("select value from parameter where name='OPERATOR';", conn);
					object Operator = cmd.ExecuteScalar();
					if (Operator != null && !Convert.IsDBNull(Operator))
					{
						PreviousOperator = Operator.ToString();
					}
					else
					{
						PreviousOperator = null;
					}

					//
					// Get the extensions that are already there, but only if the old operator does not exist
					//
					List<Extension> oldExtensions = new List<Extension>();
					// Extensions are loaded only when no operator is stored. Each row becomes an
					// Extension with number, names and email, and the other six constructor
					// arguments are empty strings. The inner joins skip extensions that lack a
					// users or voicemail row.
					if (PreviousOperator == null)
					{
						cmd = new Npgsql.NpgsqlCommand("select value,firstname,lastname,email from dn inner join extension on iddn=fkiddn inner join users on idextension=fkidextension inner join voicemail on iduser=fkiduser order by value;", conn);
						using (Npgsql.NpgsqlDataReader reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								oldExtensions.Add(new Extension(reader["value"].ToString(), reader["firstname"].ToString(), reader["lastname"].ToString(),
									reader["email"].ToString(), string.Empty, string.Empty, string.Empty, string.Empty,
									string.Empty, string.Empty));
							}
						}
					}

					return oldExtensions;
				}
			}
			catch
			{
				PreviousOperator = null;
				PreviousExtensionDigits = 0;
				return new List<Extension>();
			}
		}

		/// <summary>
		/// Rewrites postgresql.conf under the installation's Data\DB folder so its port matches
		/// Utility.DBPort. A line is replaced with "port = N" when it does not start with "#" and
		/// starts, ignoring case, with "port"; lines with leading spaces are kept as they are.
		/// Other lines are copied, with line endings changed to Environment.NewLine. A missing file
		/// changes nothing, and errors are logged, not thrown.
		/// </summary>
		internal static void UpdateDBPort()
		{
			// update conf file with new port number
			try
			{
				string pgConfPath = System.IO.Path.Combine(Program.GetInstallationPath(), @"Data\DB\postgresql.conf");
				if (File.Exists(pgConfPath))
				{
					string line;
					StringBuilder sb = new StringBuilder();
					using (StreamReader sr = new StreamReader(pgConfPath))
					{
						while ((line = sr.ReadLine()) != null)
						{
							if ((!line.StartsWith("#")) && line.ToLower().StartsWith("port"))
							{
								sb.Append(string.Format("port = {0}", Utility.DBPort));
								sb.Append(Environment.NewLine);
							}
							else
							{
								sb.Append(line);
								sb.Append(Environment.NewLine);
							}
						}
					}

					// generate new file
					File.WriteAllText(pgConfPath, sb.ToString());
				}
			}
			catch (Exception ex)
			{
				Utility.Log(string.Format("The following error occurred while updating DB conf file: {0}", ex.ToString()));
			}
		}

		#region Internal structures
		/// <summary>
		/// Describes one phone system parameter for SaveParameter. DefValue is typed object and
		/// holds an int or a string regardless of ParamType; ENL, for example, is Integer with
		/// string.Empty.
		/// </summary>
		public class ParameterObj
		{
			public string Name;
			public string Description;
			public SOLLAVEX.Configuration.ParameterType ParamType;
			public object DefValue;

			public ParameterObj(string name, string desc, SOLLAVEX.Configuration.ParameterType prmType, object defValue)
			{
				this.Name = name;
				this.Description = desc;
				this.ParamType = prmType;
				this.DefValue = defValue;
			}
		}

		/// <summary>
		/// Shared static parameter definitions. CreateExtensions uses SipPort and the four port
		/// entries, and their defaults 5060, 7000, 7499, 9000 and 9049 match the values it writes.
		/// </summary>
		public class ParameterDefinitions
		{
			public static ParameterObj OperatorExt = new ParameterObj("OPERATOR", "Operator extension number", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj ExtensionDigits = new ParameterObj("ENL", "Extension number length", SOLLAVEX.Configuration.ParameterType.Integer, string.Empty);
			public static ParameterObj BuildNumber = new ParameterObj("BUILD", "Build version", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj VersionNumber = new ParameterObj("VERSION", "Version", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj AppPath = new ParameterObj("APPPATH", "Application Installed Path", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj SipPort = new ParameterObj("SIPPORT", "Sip Port", SOLLAVEX.Configuration.ParameterType.Integer, 5060);
			public static ParameterObj FirstLocalPort = new ParameterObj("FIRSTLOCALPORT", "First port to use for internal calls", SOLLAVEX.Configuration.ParameterType.Integer, 7000);
			public static ParameterObj LastLocalPort = new ParameterObj("LASTLOCALPORT", "Last port to use for internal calls", SOLLAVEX.Configuration.ParameterType.Integer, 7499);
			public static ParameterObj FirstExtPort = new ParameterObj("FIRSTEXTPORT", "First port to use for external calls", SOLLAVEX.Configuration.ParameterType.Integer, 9000);
			public static ParameterObj LastExtPort = new ParameterObj("LASTEXTPORT", "Last port to use for external calls", SOLLAVEX.Configuration.ParameterType.Integer, 9049);
			public static ParameterObj MailServer = new ParameterObj("MLSRVADDR", "SMTP server address", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj ReplyAddr = new ParameterObj("MLFROMADDR", "Senders e-mail address for notifications", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj MailSvUser = new ParameterObj("MLSRVUSER", "Username for accessing SMTP server", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj MailSvPass = new ParameterObj("MLSRVPASSWORD", "Password for accessing SMTP server", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj NotiFyUserWhenExtAdd = new ParameterObj("EXTCRNOTIFY", "Notify the User when Extension is Added", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj StunServer = new ParameterObj("STUNSRV", "Default STUN server address/port", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj SecondStunServer = new ParameterObj("STUNSRV2", "Default second STUN server address/port", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj StunPort = new ParameterObj("STUNSRVPORT", "Default STUN server port", SOLLAVEX.Configuration.ParameterType.Integer, string.Empty);
			public static ParameterObj SecondStunPort = new ParameterObj("STUNSRV2PORT", "Default second STUN server port", SOLLAVEX.Configuration.ParameterType.Integer, string.Empty);
			public static ParameterObj StunTimeout = new ParameterObj("STUNTOUT", "Timeout time for STUN response, ms", SOLLAVEX.Configuration.ParameterType.Integer, string.Empty);
			public static ParameterObj StunCheck = new ParameterObj("STUNTCHECK", "Recheck external IP every, sec", SOLLAVEX.Configuration.ParameterType.Integer, string.Empty);
			public static ParameterObj StunDisabled = new ParameterObj("STUNDISABLED", "Flag used to inform PBX about the Stun disabled status", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj AllowExtSip = new ParameterObj("ALLOWOUTBOUNDSIP", "Allow calls to external SIP URIs", SOLLAVEX.Configuration.ParameterType.String, 0);
			public static ParameterObj SipDomain = new ParameterObj("SIPDOMAIN", "Sip Domain name", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj LoggingLevel = new ParameterObj("LogLevel", "Allows you to decide the amount of detail to report into the log files", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj MseUseIvr = new ParameterObj("MSE_USEIVR", "Using MS Exchange IVR", SOLLAVEX.Configuration.ParameterType.Integer, 0);
			public static ParameterObj MseAddress = new ParameterObj("MSE_ADDRESS", "Address of the MS Exchange IVR", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj IvrPromptPath = new ParameterObj("IVRPROPMPTPATH", "Path for the ivr prompt file", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj CountryIndex = new ParameterObj("COUNTRYINDEX", "Country index for e164 Number processing", SOLLAVEX.Configuration.ParameterType.String, -1);
			public static ParameterObj RemoveCountryCode = new ParameterObj("REMOVECOUNTRYCODE", "Remove if same Country", SOLLAVEX.Configuration.ParameterType.String, 0);
			public static ParameterObj AreaCode = new ParameterObj("AREACODE", "Area Code", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj RemoveAreaCode = new ParameterObj("REMOVEAREACODE", "Remove if same Area Code", SOLLAVEX.Configuration.ParameterType.String, 0);
			public static ParameterObj Prefix = new ParameterObj("PREFIX", "Add Prefix", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj AllowNonSequentialPorts = new ParameterObj("MSALLOWNONSEQUENTIALPORTS", "Allow non-sequental RTP port", SOLLAVEX.Configuration.ParameterType.String, 0);
			public static ParameterObj MusicOnHoldFile = new ParameterObj("MUSICONHOLDFILE", "Music file for music on hold", SOLLAVEX.Configuration.ParameterType.String, "onhold.wav");
			public static ParameterObj TunnelPwd = new ParameterObj("Password", "Password for tunnel", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj DialCodePark = new ParameterObj("PARK", "Park dial code", SOLLAVEX.Configuration.ParameterType.String, "*0");
			public static ParameterObj DialCodeUnpark = new ParameterObj("UNPARK", "Unpark dial code", SOLLAVEX.Configuration.ParameterType.String, "*1");
			public static ParameterObj DialCodePickup = new ParameterObj("PICKUP", "Pickup dial code", SOLLAVEX.Configuration.ParameterType.String, "*20*");
			public static ParameterObj DialCodeVMail = new ParameterObj("VMAIL", "VMail dial code", SOLLAVEX.Configuration.ParameterType.String, "*4");
			public static ParameterObj DialCodeSetAvailable = new ParameterObj("SETAVAILABLE", "SetAvailable dial code", SOLLAVEX.Configuration.ParameterType.String, "*60");
			public static ParameterObj DialCodeSetAway = new ParameterObj("SETAWAY", "SetAway dial code", SOLLAVEX.Configuration.ParameterType.String, "*61");
			public static ParameterObj DialCodeLoggedInQueue = new ParameterObj("LOGGEDINQUEUE", "LoggedInQueue dial code", SOLLAVEX.Configuration.ParameterType.String, "*62");
			public static ParameterObj DialCodeLoggedOutQueue = new ParameterObj("LOGGEDOUTQUEUE", "LoggedOutQueue dial code", SOLLAVEX.Configuration.ParameterType.String, "*63");
			public static ParameterObj DialCodeIntercom = new ParameterObj("INTERCOM", "Intercom dial code", SOLLAVEX.Configuration.ParameterType.String, "*9");
			public static ParameterObj DialCodeBillingCode = new ParameterObj("BILLINGCODE", "BillingCode dial code", SOLLAVEX.Configuration.ParameterType.String, "**");
			public static ParameterObj AdminID = new ParameterObj("WEBSERVERUSER", "The admin ID", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj AdminPass = new ParameterObj("WEBSERVERPASS", "The admin pass", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj CurrPromptName = new ParameterObj("ACPRMSET", "The name of currently active prompts set", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj PromptDateTime = new ParameterObj("PRMUPDTM", "Time of the last changing within the prompts settings", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj PublicPbxIp = new ParameterObj("PBXPUBLICIP", "The public Ip/domain of the PBX", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
			public static ParameterObj DefLocalPbxIp = new ParameterObj("DEFAULTLOCALIP", "The default local IP of the PBX", SOLLAVEX.Configuration.ParameterType.String, string.Empty);
		}
		#endregion
	}
}
