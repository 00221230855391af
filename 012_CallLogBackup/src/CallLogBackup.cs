/*
 * Command-line entry point that sets up logging, reads an action switch and an optional path, then
 * runs a backup, restore or purge of call logs through CallLogIface and prints the row counts it
 * reports. Log settings come from an ini file under the application data path, and any failure
 * while reading them falls back to a default log file with every severity level enabled. Logging
 * is initialised before the arguments are checked. A missing or unknown first argument prints
 * usage and exits before any database work.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;
using GenericUtilsNet;
using LoggerNet;
using CallLogsLib;

namespace CallLogBackup
{
	class CallLogBackup
	{
		private enum actions
		{
			backup, restore, purge
		}

		private static void DisplayUsage()
		{
            Console.WriteLine("Usage:");
            Console.WriteLine("> [-backup|-restore|-purge] [DestOrSrcFilename.zip | [path if v7 backup]]\n");
            Console.WriteLine("e.g <v8.0> CallLogBackup -backup \"c:\\Company Backups\\June09.zip\"");
            Console.WriteLine("    <7.1 restore> CallLogBackup -backup \"c:\\Company Backups\\\"");
		}

		static void Main(string[] args)
		{
			// set the program path if not already set
			try
			{
				// Any failure here is ignored, so startup continues with whatever programs path is
				// already set.
				GlobalProperties.SetProgramsPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), false);
			}
			catch
			{ }

			// initialise logging
			string iniFilePath;
			IniFile ini;
			string logFile;
			int logLevel;
            string fullLogPath;
            try
            {
                // get the logger ini file
                iniFilePath = Path.GetFullPath(Path.Combine(GlobalProperties.AppDataPath, "Data\\BRIVOLIALogger.ini"));

                // retrieve information from inifile
                ini = new IniFile(iniFilePath);
                logFile = ini.IniReadValue("CallLogsBackup\\Logger\\Outputs\\LogFile", "File");
                // A missing or non-numeric level makes Convert.ToInt32 throw, which sends control
                // to the default log setup below.
                logLevel = Convert.ToInt32(ini.IniReadValue("CallLogsBackup\\Logger\\Outputs\\LogFile", "Level"));

                fullLogPath = GlobalProperties.AppDataPath + "\\Data\\Logs\\" + logFile;
                Log.Init(fullLogPath, Log.Severity.ALL, 0xffff);
                Log.SetSeverityLevel(Log.Severity.ALL, logLevel);
            }
            catch
            {
                // log settings could not be read from the ini file
                // rather set the log to the default path with all severity levels
                Log.Init(GlobalProperties.AppDataPath + "\\Data\\Logs\\CallLogsBackup.log", Log.Severity.ALL, 0xffff);
                Log.SetSeverityLevel(Log.Severity.ALL, 0xffff);
                Log.Error("Log file path could not be retrieved from BRIVOLIAPhoneSystem.ini");
            }

            // Used as the backup or restore location when no second argument is given.
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			actions action = actions.backup;

			if (args.GetLength(0) > 0)
			{
				if (args[0].ToLower() == "-backup")
					action = actions.backup;
				else if (args[0].ToLower() == "-restore")
					action = actions.restore;
				else if (args[0].ToLower() == "-purge")
					action = actions.purge;
				else
				{
					DisplayUsage();
					return;
				}
				// An empty second argument, such as "", keeps the application base directory as
				// the path.
				if (args.GetLength(0) > 1 && args[1].Length > 0)
					path = args[1];
			}
			else
			{
				DisplayUsage();
				return;
			}

            Console.WriteLine("path={0}",path);

			CallLogIface cli = new CallLogIface();
			// The connection string comes from InifileSettings and must be set before any action
			// runs.
			cli.SetConxString(InifileSettings.GetDBConxString());

			// Cleanup the time displayed for each call
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			// Purge calls ClearTables and ignores the path argument.
			if (action == actions.backup)
				cli.backup(path);
			else if (action == actions.restore)
				cli.restore(path);
			else if (action == actions.purge)
				cli.ClearTables();

			// Each count is printed only when above zero, so a run that changes no rows prints
			// only the path line.
			if (cli.rowsCH3 > 0)
                Console.WriteLine("{0} CallHistory3 rows affected", cli.rowsCH3);
			if (cli.rowsCD > 0)
                Console.WriteLine("{0} CallDetails rows affected", cli.rowsCD);
			if (cli.rowsCH2 > 0)
                Console.WriteLine("{0} CallHistory2 rows affected", cli.rowsCH2);
			if (cli.rowsTot > 0)
                Console.WriteLine("Total of {0} rows affected", cli.rowsTot);
		}
	}
}
