/**
 *  @brief A Simple Logging Helper Class
 *  @details Use several logging severity levels (Critical, Error, Log, Trace, Debug, Exception)
 *  with full control over level masking and verbosity.
 *
 *  Log file is ASCII plain text file.
 */
/*************************************************************************/

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;


namespace LoggerNet
{
    /// <summary>
    /// Process-wide logger. Every write and Init take _lockObject, so lines from different threads
    /// never interleave; Close does not take it.
    /// </summary>
    public static class Log
    {
        private static string mLogPathFileName;

        /// Severity mask: %Logger will discard severities not in this set.
        private static Log.Severity mSvtMask;

        /// Max level of verbosity: %Logger will discard levels greater than this value.
        private static int mLevel;
        /// <summary>
        /// Size limit in KB before rotation. Init replaces any value under 512 with 2048, so it
        /// must be set before Init to take effect.
        /// </summary>
        public static int mMaxSize; // In KB

        /// The log file stream
        private static StreamWriter mLog;

        /// Hold the date last time we saved a log item.
        private static DateTime mDate;

        //Severities as strings. Used in SeverityToString()
        private static string[] sSeverityNames = 
        {
	        "Crt",      // Critical
	        "Err",      // Error
	        "Inf",      // Log
	        "Trc",      // Trace
	        "Dbg",      // Debug
	        "Exc",      // Exception
	        "?6?",
	        "?7?",
	        "?8?",
	        "?9?",
	        "?10",
	        "?11",
	        "?12",
	        "?13",
	        "?14",
	        "?15"
        };

        /// <summary>
        /// Guards mLog, mDate and the rotation sequence in Write and Init.
        /// </summary>
        private static object _lockObject = new object();

        #region Initialization

        /**
            *  @brief Initializes the logging system.
            *  @param log The log file name.
            *  @param mask Severity mask to set.
            *  @param verbosity Verbosity level to set.
            *  @post Log file is open.
            *  @see SetSeverityLevel
            */

        public static void Init(String logFile, Log.Severity mask, int verbosity)
        {
            // Any failure inside Init is swallowed, so a caller cannot tell from Init itself
            // whether the log opened; check for entries or the event log.
            try
            {
                lock (_lockObject)
                {

                    // Example: mMaxSize of 0 or 300 becomes 2048, so files rotate past 2 MB; 600
                    // stays 600.
                    if (mMaxSize < 512)
                        mMaxSize = 2048;

                    SetSeverityLevel(mask, verbosity);

                    string sPath = Path.GetDirectoryName(logFile);
                    string sPathFileName = logFile;

                    // Set to yesterday so the first Write after Init always prints a date marker.
                    mDate = DateTime.Now.Subtract(TimeSpan.FromDays(1));

                    // A second Init while the file is open keeps the current stream and path and
                    // only applies the new mask and verbosity.
                    if (mLog == null)
                    {
                        // Up to 15 tries, 5 seconds apart, so a locked file can block Init for
                        // over a minute.
                        int iAttempts = 15;

                        string sFileNameOld = sPathFileName;


                        while (iAttempts > 0)
                        {
                            iAttempts--;

                            try
                            {
                                mLog = File.AppendText(sPathFileName);
                                WriteToSysLogs("BRIVOLIA MYPHONE Log created", Log.Severity.Log);
                                break;
                            }
                            catch (Exception)
                            {
                                if (iAttempts == 0)
                                {
                                    WriteToSysLogs(String.Format("Could not get access to BRIVOLIA MYPHONE log file log file. Renaming the file and try again"), Log.Severity.Log);
                                    // Only the first exhaustion switches to a random-prefixed name
                                    // beside the original and grants one more attempt; if that
                                    // also fails the loop ends with mLog null.
                                    if (sFileNameOld == sPathFileName)
                                    {
                                        sPathFileName = Path.GetFullPath(Path.Combine(sPath, string.Format("{0}_{1}", Path.GetRandomFileName(), Path.GetFileName(logFile))));
                                        iAttempts = 1;
                                    }

                                    mLog = null;
                                }
                                else
                                {
                                    WriteToSysLogs(String.Format("The BRIVOLIA MYPHONE log file could not be accessed. Retry again"), Log.Severity.Log);
                                }

                                //Sleep a bit and retry
                                Thread.Sleep(5000);
                            }
                        }

                        // Rotation later reopens this path, so it must hold the name that actually
                        // opened, which may be the random one.
                        mLogPathFileName = sPathFileName;

                        Log.Info("Log is created");

                        // With mLog null every later Write returns early, so logging is silently
                        // off.
                        if (mLog == null)
                        {
                            WriteToSysLogs(String.Format("BRIVOLIA MYPHONE Log could not be created"), Log.Severity.Log);

                            // Unable to create log file.
                        }
                    }
                    else
                    {
                        Log.Info("Log is continued");
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /**
            *  @brief Closes log file.
            *  @warning Neglecting this call and letting log file destructors called may
            *  result in improper/corrupted log files.
            */
        public static void Close()
        {
            if (mLog != null)
            {
                mLog.Close();
                mLog = null;
            }
        }
        #endregion

        #region Operations

        public static void Write(Log.Severity s, int level, String msg)
        {
            try
            {
                lock (_lockObject)
                {
                    // Rotation runs before the date check, so after a rotation the marker for a
                    // new day lands in the fresh file.
                    CheckRotation(mLogPathFileName);

                    // every time we cross days
                    // print a date marker.
                    if (mDate.DayOfYear != DateTime.Now.DayOfYear)
                    {
                        mDate = DateTime.Now;
                        PrintDate();
                    }

                    // A message is dropped when its severity bit is not in the mask or its level
                    // exceeds mVerbosity. Example: mask Low (7) with verbosity 3 keeps Critical,
                    // Error and Info but drops Trace (level 5).
                    if (mLog == null || (s & mSvtMask) == 0 || level > mLevel)
                        return;

                    // Format is:
                    // HH:mm:ss.fff|sev(level)|  msg
                    // sev is 3-char. representation of severity
                    String strOut = string.Format("{0:HH}:{0:mm}:{0:ss}.{0:fff}|{1}({2:00})|  {3}", DateTime.Now, Log.SeverityToString(s), level, msg);
                    mLog.WriteLine(strOut);
                    // Flushed on every line so entries survive a crash without Close.
                    mLog.Flush();
                }
            }
            catch (Exception)
            {
                //Do nothing
            }
        }

        public static void SetSeverityLevel(Log.Severity s, int level)
        {
            mSvtMask = s;
            mLevel = level;
        }

        public static void Critical(String msg)
        {
            Log.Write(Severity.Critical, 0, msg);
        }

        public static void Error(String msg)
        {
            Log.Write(Severity.Error, 1, msg);
        }

        public static void Info(String msg, params object[] varArgs)
        {
            foreach (var arg in varArgs)
                msg += arg.ToString();

            Log.Write(Severity.Log, 3, msg);
        }

        public static void Trace(String msg)
        {
            Log.Write(Severity.Trace, 5, msg);
        }

        public static void Debug(String msg)
        {
            Log.Write(Severity.Debug, 10, msg);
        }

        public static void Exception(System.Exception e)
        {
            // Exceptions are written at level 3, the same as Info, so they pass any verbosity that
            // shows Info.
            Log.Write(Severity.Except, 3, e.ToString());
        }

        // Severity to string conversion
        public static String SeverityToString(Log.Severity s)
        {
            // Combined masks yield joined names. Example: Low (7) gives "Crt+Err+Inf"; bits above
            // the sixth map to the "?n?" placeholders.
            ushort newData = (ushort)s;
            if (newData == 0)
                return "None";
            ushort mask = 1;
            String retStr = "";
            for (int i = 0; i < 16; i++)
            {
                if ((newData & mask) != 0)
                {
                    if (retStr.Length > 0)
                        retStr += "+";
                    retStr += sSeverityNames[i];
                }
                mask <<= 1;
            }
            return retStr;
        }

        #endregion

        #region Utilities

        public static void PrintDate()
        {
            //Use "-----" as a marker field to distinguish date rows
            //Use an arbitrary fake severity to ensure a pseudo msg is always printed
            if (mLog != null)
            {
                // The dashes take the place of the time field, so date rows keep the same column
                // layout as ordinary lines.
                mLog.WriteLine(String.Format("------------|Inf(00)|  Date: {0}", mDate));
                mLog.Flush();
            }
        }

        public static bool CheckRotation(String path)
        {
            try
            {
                if (mLog != null)
                {
                    FileInfo fi = new FileInfo(path);
                    // Size is read from disk, which is accurate only because Write flushes after
                    // each line.
                    if (fi.Length > Log.mMaxSize * 1024)
                    {

                        mLog.Close();
                        mLog = null;

                        // Backups go to Backup\yyyyMMdd\ under the log's folder, one folder per
                        // day.
                        String backupFld = Path.Combine(Path.GetDirectoryName(path), @"Backup\");

                        backupFld = backupFld + DateTime.Now.ToString("yyyyMMdd") + @"\";

                        makeFolder(backupFld);

                        // Path.GetExtension already includes its dot, so the name comes out like
                        // "app.143005..log".
                        backupFld = backupFld + Path.GetFileNameWithoutExtension(path) + "." + DateTime.Now.ToString("HHmmss") + "." + Path.GetExtension(path);
                        File.Move(path, backupFld);

                        // If the move or reopen throws, the catch leaves mLog null, and later
                        // writes are skipped silently.
                        mLog = File.AppendText(mLogPathFileName);
                        // Called while _lockObject is held; Monitor locks are re-entrant, so the
                        // nested Write does not deadlock.
                        Log.Info("Log is continued");
                        return true;
                    }
                }
            }
            catch
            {

            }
            return false;
        }

        public static bool makeFolder(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception e)
            {
                // Can run inside CheckRotation after mLog was closed, so this entry is likely
                // lost.
                Log.Exception(e);
                return false;
            }
            return true;
        }

        internal static void WriteToSysLogs(string message, Log.Severity level)
        {
            try
            {
                EventLogEntryType evt;
                // Only Error maps to an error entry; every other severity, including Critical, is
                // written as Information.
                switch (level)
                {
                    case Log.Severity.Error:
                        evt = EventLogEntryType.Error;
                        break;
                    default:
                        evt = EventLogEntryType.Information;
                        break;
                }

                EventLog.WriteEntry("BRIVOLIA MyPhone", message, evt);
            }
            catch (ArgumentException)
            {
                // WriteEntry throws ArgumentException when the source is not registered; the
                // source is created here, but the message that failed is not retried.
                try
                {
                    if (!EventLog.SourceExists("BRIVOLIA MyPhone"))
                        EventLog.CreateEventSource("BRIVOLIA MyPhone", "Application");
                }
                catch
                {
                }
            }
            catch (Exception)
            {
                //Do nothing
            }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Flag values: single bits combine into masks. Low = Critical|Error|Log, Medium =
        /// Low|Except, Highest enables all 16 bits SeverityToString knows.
        /// </summary>
        public enum Severity : int
        {
            Critical = 1,
            Error = 2,
            Log = 4,
            Trace = 8,
            Debug = 16,
            Except = 32,
            Other = 32768,
            Low = 7,
            Medium = 47,
            Highest = 65535,
            // Names the callers use for the full mask (005, 010, 012, 016, 020).
            All = Highest,
            ALL = Highest,
            maximum = Highest,
        }

        #endregion
    }
}
