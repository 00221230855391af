/*
 * Entry point of the Windows service process. It sets the programs path, reads log settings from
 * an ini file and starts the logger. With /install or /uninstall it registers or unregisters the
 * service and returns. Otherwise it connects to the configuration object model and hands a
 * Service1 instance to ServiceBase.Run, cleaning the service up once Run returns.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Configuration;
using GenericUtilsNet;
using LoggerNet;

namespace CallHistoryService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // Any failure here is swallowed and startup goes on with the log setup.
                GenericUtilsNet.GlobalProperties.SetProgramsPath(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), false);
            }
            catch { }

            //
            // BRIVOLIA Log configuration file - always located in the PBX\Bin directory                
            //
            String logSettingsFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(GenericUtilsNet.GlobalProperties.AppDataPath, "Bin\\BRIVOLIALogger.ini"));
            IniFile logSettings = new IniFile(logSettingsFilePath);
            String fileName = "";
            // Defaults kept when the ini values can't be read: 65535 as the level and 2048 KB as
            // the size limit.
            int logLevel = 65535, logMaxFileSizeKB = 2048;

            //
            // Log initialization
            //
            try
            {
                // The three reads run in order, and if one throws, for example when
                // Convert.ToInt32 can't parse a value, the later ones are skipped. Values read
                // before the failure stay set, except fileName, which the catch resets to the
                // default name.
                fileName = logSettings.IniReadValue("CallHistoryService\\Logger\\Outputs\\LogFile", "File");
                logLevel = Convert.ToInt32(logSettings.IniReadValue("CallHistoryService\\Logger\\Outputs\\LogFile", "Level"));
                logMaxFileSizeKB = Convert.ToInt32(logSettings.IniReadValue("CallHistoryService\\Logger\\Outputs\\LogFile", "MaxFileSizeKB"));
            }
            catch (Exception e)
            {
                fileName = "CallHistoryService.log";
                LoggerNet.Log.Error("Log settings could not be retrieved from BRIVOLIALogger.ini");
                LoggerNet.Log.Exception(e);
            }
            if (fileName.Length < 1)
            {
                //
                // default fileName
                //   
                fileName = "CallHistoryService.log";
            }

            // A relative name goes under AppDataPath\Data\Logs, so "CallHistoryService.log" lands
            // in that folder; a rooted path, such as one starting with a drive letter, is used as
            // is.
            string logFilePath = GenericUtilsNet.GlobalProperties.AppDataPath + "\\Data\\Logs\\" + fileName;
            if (System.IO.Path.IsPathRooted(fileName))
                logFilePath = fileName;

            Log.Init(logFilePath, Log.Severity.ALL, 65535);                                    // Log.Init opens/creates the specified log file
            Log.SetSeverityLevel(Log.Severity.ALL, logLevel);    // Set the desired level of severity just for the file output
            Log.mMaxSize = logMaxFileSizeKB;                                                   // Set max file size in KBytes

            // Only /install and /uninstall are recognised; any other first argument falls through
            // to a normal service run.
            if (args.Length > 0 && args[0] != null)
            {
                //
                // To 'install' the PBX service...
                //
                try
                {
                    if (args[0] == "/install")
                    {
                        Log.Info("Registering service");
                        string[] cmdline = { "solraTia.exe" };
                        // InstallHelper runs the installers of the named assembly, and with /u it
                        // uninstalls them. Either way the process returns without running the
                        // service, and any failure goes to the console.
                        System.Configuration.Install.ManagedInstallerClass.InstallHelper(cmdline);
                        return;
                    }
                    else if (args[0] == "/uninstall")
                    {
                        Log.Info("Unregistering service");
                        string[] cmdline = { "/u", "solraTia.exe" };
                        System.Configuration.Install.ManagedInstallerClass.InstallHelper(cmdline);
                        return;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error Installing/Uninstalling service");
                    Console.WriteLine(e.Message);
                    return;
                }
            }

            int iTry = 0;
            // The object model is initialised before the first access to PhoneSystem.Root in the
            // loop below.
            CallHistoryLib.Helpers.ObjModelInitialization("CallHistoryService");

            SOLLAVEX.Configuration.PhoneSystem root = null;
            // Up to 10 tries, back to back with no delay; an exception from Root counts as a
            // failed try.
            while (root == null && iTry < 10) 
            {
                iTry++;
                try
                {
                    root = SOLLAVEX.Configuration.PhoneSystem.Root;
                }
                catch
                {
                }
            }

            // A null root is only logged; startup goes on and still creates and runs the service.
            if (root == null)
            {
                Log.Info("Fatal error: Could not connect to Configuration service! exiting..");
            }

            //
            // Runs the Call History Service 
            //
            Service1 myLocalService = null;
            try
            {
                myLocalService = new Service1();
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }

            if (myLocalService != null)
            {
                try
                {
                    // if the solraTia successfully loads
                    // it runs the service from here
                    ServiceBase[] servicesToRun = new ServiceBase[] { myLocalService };
                    Log.Info("attempting to run Service..");
                    // Run blocks until the service stops, so CleanUp runs only after that. If Run
                    // throws, CleanUp is skipped and the exception is logged.
                    ServiceBase.Run(servicesToRun);
                    myLocalService.CleanUp();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
            else
            {                
                Log.Info("Could not create Call History Service.");
            }

            Log.Info("BRIVOLIA Call History Service process exiting.");
        }
    }
}
