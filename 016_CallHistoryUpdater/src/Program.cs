/*
 * Console entry point that sets up logging, loads parameters and billing data from the object
 * model, opens the database, then runs the call history updater once. The steps must run in order:
 * the log is initialised before anything else writes to it, and the database must be valid before
 * the updater runs. Any exception is logged and ends the run.
 */
using CallHistoryLib;

namespace CallHistoryUpdater
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The log path is concatenated directly, so LogPath must end with a path
                // separator; without it the product's Data\Logs\ folder is used.
                if (!string.IsNullOrEmpty(AppContext.GetLogPath())) Params.mPath = AppContext.GetLogPath();
                // The runtime log's file name is fixed here. The LogName setting goes into
                // Params.mLogFName below, not into this name.
                LoggerNet.Log.Init(Params.mPath + "CallHistRuntime.log", LoggerNet.Log.Severity.All, 65535);
                LoggerNet.Log.Info("Log path = " + Params.mPath + "\n");

                System.Console.WriteLine("Checking call logs..");

                if (!string.IsNullOrEmpty(AppContext.GetLogName())) Params.mLogFName = AppContext.GetLogName();

                // A value of -1 marks that no time zone index could be obtained.
                try { Params.mTimeZoneIdx = GenericUtilsNet.TimeZoneInformation.CurrentTimeZone.Index; }
                catch { Params.mTimeZoneIdx = -1; LoggerNet.Log.Info("TimeZone conversion not availabe. Using UTC time stamps\n"); }

                Helpers.ObjModelInitialization("CaHistUpd");

                if (!Helpers.ParamsFromObjModel())
                {
                    LoggerNet.Log.Info("Could not finish loading parameters from object model\n");
                }
                if (!Billing.inst.OMGetBillingInfo())
                {
                    LoggerNet.Log.Info("Could not load Billing info from object model\n");
                }

                LoggerNet.Log.Info("Database Conx string loaded\n");

                // The connection string comes from InifileSettings, not from
                // AppContext.GetConnectionStr.
                GenericUtilsNet.DBManager.Inst.Init(GenericUtilsNet.InifileSettings.GetDBConxString());

                GenericUtilsNet.DBManager.Inst.bDebugOutput = AppContext.GetErrorLogging();
                GenericUtilsNet.DBManager.Inst.bLogCommands = AppContext.GetSQLLogging();

                if (!GenericUtilsNet.DBManager.Inst.IsValid())
                {
                    LoggerNet.Log.Info("Database Conx failed = " + GenericUtilsNet.DBManager.Inst.mErrorMsg + "\n");
                    // Returning here skips both the updater and Shutdown.
                    return;
                }

                // Command-line arguments take precedence. Only when there are none is the
                // configured HistProcessingMode passed as the sole argument, and a missing setting
                // becomes an empty string.
                string[] bothargs = new string[1] { AppContext.GetProcessingModeStr() };
                if (args.Length == 0)
                {
                    if (bothargs[0] == null)
                        bothargs[0] = "";
                    args = bothargs;
                }

                CallHistoryLib.CallHistoryUpdater upd = new CallHistoryLib.CallHistoryUpdater();
                upd.Run(args);

                GenericUtilsNet.DBManager.Inst.Shutdown();
            }
            catch (System.Exception ex)
            {
                LoggerNet.Log.Exception(ex);
            }
        }
    }
}
