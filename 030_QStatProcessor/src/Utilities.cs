using System;
using System.Linq;
using System.Text;
using System.Data;
using Npgsql;
using System.Runtime.InteropServices;
using GenericUtilsNet;
using System.IO;
using System.Threading;
using System.Net.NetworkInformation;
using SOLLAVEX.Configuration;
using System.ComponentModel;


namespace QStatProcessor
{
    internal static class Utilities
    {
        //settings
        internal static string DNGUIDPropName = "GUID";

        //client stat procedure
        internal static string stAgentSnapshotQuery;
        internal static string stAgentQueueStatQuery;
        internal static string stLastQueueSnapshotQuery;
        internal static string stLastAgentSnapshotQuery;

        private static NpgsqlConnection st_DBConn;
        // Why st_DBConn could not be set up; the logger is not set yet while the class initializes.
        private static Exception st_DBConnEx;

        private static ILogger s_Logger;

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetPrivateProfileString(string lpAppName, string keyName, string def, byte[] lpReturnedString, int size, string filePath);

        static Utilities()
        {
            try
            {
                stAgentSnapshotQuery = "select * from callcent_agentstat  where (q_id='{0}' OR queueno='{1}') AND (ag_id='{2}' OR agentno='{3}')\r\n" +
                                       "                                               AND timeofupdate {4} (timestamp  '{5}') order by timeofupdate {6} limit 1;";
                                                       
                stAgentQueueStatQuery = "select timeofupdate, currentstatus from callcent_agqueuestatus where ag_id='{0}' OR agentno='{1}' order by timeofupdate desc limit 2";
                stLastQueueSnapshotQuery = "select * from callcent_queuestat  where q_id='{0}' OR queueno='{1}' order by timeofupdate desc limit 1;";
                stLastAgentSnapshotQuery = "select * from callcent_agentstat  where (q_id='{0}' OR queueno='{1}') AND (ag_id='{2}' OR agentno='{3}') order by timeofupdate desc limit 1;";
                st_DBConn = new NpgsqlConnection(GetConnStr());
            }
            catch (Exception ex)
            {
                st_DBConnEx = ex;
            }
        }

        internal static NpgsqlDataReader ExecDRQuery(string query)
        {
            try
            {
                if (st_DBConn == null)
                    throw new InvalidOperationException("The database connection could not be set up", st_DBConnEx);

                // Callers keep one reader open while running the next query: each reader gets its
                // own pooled connection, closed with the reader.
                NpgsqlConnection conn = new NpgsqlConnection(st_DBConn.ConnectionString);
                OpenDBConn(conn);

                using (NpgsqlCommand cmd = new NpgsqlCommand(query, conn))
                    return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                PrintLogMess(string.Format("An error occurred while executing the following query:{0}", query), QStatLogLevel.Error);
                PrintException(ex);
            }

            return null;
        }

        static void OpenDBConn(NpgsqlConnection dBConn)
        {
            Exception exconn = null;
            //try to connect in cycle
            int nTryLoopCount = 0;
            do
            {
                exconn = null;
                try
                {
                    dBConn.Open();
                }
                catch (Exception ex)
                {
                    exconn = ex;
                    dBConn.Close();
                    Thread.Sleep(3000);
                    nTryLoopCount++;
                }

            } while (exconn != null && nTryLoopCount != 5);

            if (exconn != null)
                throw exconn;
        }

        internal static void CloseDBConn()
        {
            try
            {
                if (st_DBConn != null)
                {
                    st_DBConn.Close();
                    st_DBConn.Dispose();
                }
            }
            catch (Exception ex)
            {
                PrintLogMess("An error occurred while closing the DB connection", QStatLogLevel.Error);
                PrintException(ex);
            }
        }

        static string GetConnStr()
        {
            string gIniFile = System.IO.Path.Combine(AppPath, "Bin", "BRIVOLIAPhoneSystem.ini");

            string strcon = string.Empty;
            strcon = "Server={0};Port={1};User Id={2};Password={3};Database={4};";

            return string.Format(strcon, GetPrivateProfileSectString("ConfService", "DBHost", gIniFile, string.Empty), GetPrivateProfileSectString("ConfService", "DBPort", gIniFile, string.Empty),
                                              GetPrivateProfileSectString("ConfService", "dbUser", gIniFile, string.Empty), GetPrivateProfileSectString("ConfService", "dbPassword", gIniFile, string.Empty),
                                              GetPrivateProfileSectString("ConfService", "DBName", gIniFile, string.Empty));
        }


        internal static ILogger Log
        {
            set
            {
                s_Logger = value;
            }
            get
            {
                return s_Logger;
            }

        }

        internal static void PrintLogMess(string mess, QStatLogLevel logLevel)
        {
            if (s_Logger != null)
                s_Logger.Print(mess, logLevel);
        }

        internal static void PrintException(Exception ex)
        {
            if (s_Logger != null)
                s_Logger.Exception(ex);
        }

        internal static Int32 StringToInt(string str)
        {
            if (str == string.Empty)
                return Int32.MaxValue;

            Int32 nResult = Int32.MaxValue;

            try
            {
                nResult = Int32.Parse(str.Trim());
            }
            catch
            {
            }

            return nResult;
        }

        internal static Int64 StringToInt64(string str)
        {
            if (str == string.Empty)
                return Int64.MaxValue;

            Int64 nResult = Int64.MaxValue;

            try
            {
                nResult = Int64.Parse(str.Trim());
            }
            catch
            {
            }

            return nResult;
        }

        internal static Double StringToDouble(string str)
        {
            if (str == string.Empty)
                return Double.MaxValue;

            Double nResult = Double.MaxValue;

            try
            {
                nResult = Double.Parse(str.Trim());
            }
            catch
            {
            }

            return nResult;
        }

        private static string AppPath
        {
            get { return GlobalProperties.AppPath; }
        }

        static string GetPrivateProfileSectString(string sectName, string keyName, string filePath, string defaultStr)
        {
            string rStr = string.Empty;
            byte[] byTemp = new byte[255];
            try
            {
                string tempStr = new IniFile(filePath).IniReadValue(sectName, keyName);

                string[] strChar = tempStr.Split(new char[] { '\0' });
                if (strChar.Length > 0)
                    rStr = strChar[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rStr;
        }

        internal static string GetDNUUID(DN dn)
        {
            DNProperty prop = dn.GetPropertyByName(DNGUIDPropName);

            if (prop == null)
            {
                dn.Refresh();
                prop = dn.GetPropertyByName(DNGUIDPropName);
            }

            if (prop == null)
                return Guid.Empty.ToString("N");//corrupted installation;

            return prop.Value;
        }

        internal static bool CreateOrUpdateProp(Extension ext, string propName, string descr, string val, params bool[] throwEx)
        {
            bool ret = false;

            try
            {
                DNProperty prop = ext.GetPropertyByName(propName);
                if (prop == null)
                {
                    prop = ext.CreateProperty();
                    prop.Name = propName;
                    prop.Description = descr;
                    prop.Type = PropertyType.String;
                    ret = true;
                }
                if (prop.Value != val || ret)
                {
                    prop.Value = val;
                    prop.Save();
                }
            }
            catch (Exception ex)
            {
                if (throwEx.Length > 0)
                    throw ex;

                ext.Refresh();
                CreateOrUpdateProp(ext, propName, descr, val, true);
            }

            return ret;
        }
    }   

    internal class QueueStatSnapshot
    {
        //client stat procedure
        internal const string stQueueStat_query = "select * from callcent_queuestat  where (q_id='{0}' OR queueno='{1}')\r\n" +
                                               "                                               AND timeofupdate {2} (timestamp  '{3}') order by timeofupdate {4} limit 1;";

        internal QueueStatSnapshot(int qID)
        {
            Q_ID = qID;

            DroppedInWait = 0;
            ReqCallBacks = 0;
            DroppedInPoll = 0;
            CallsExpired = 0;
            ServicedCalls = 0;
            DroppedByQMCalls = 0;

            TotalWaitTime = 0.00;
            TotalTalkTime = 0.00;
            LongestWaitTime = 0.00;
        }

        internal void ResetCounters()
        {
            DroppedInWait = 0;
            ReqCallBacks = 0;
            DroppedInPoll = 0;
            CallsExpired = 0;
            ServicedCalls = 0;
            DroppedByQMCalls = 0;

            TotalWaitTime = 0.00;
            TotalTalkTime = 0.00;
            LongestWaitTime = 0.00;
        }

        internal int Q_ID;
        internal Int64 DroppedInWait;
        internal Int64 ReqCallBacks;
        internal Int64 DroppedInPoll;
        internal Int64 CallsExpired;
        internal Int64 ServicedCalls;
        internal Int64 DroppedByQMCalls;
        internal Double TotalWaitTime;
        internal Double TotalTalkTime;
        internal Double LongestWaitTime;
        
    }

    /// <summary>
    /// This is a generic pair class
    /// </summary>
    /// <typeparam name="T">This object will be the first member of the pair</typeparam>
    /// <typeparam name="U">This object will be the second member of the pair</typeparam>
    public class Pair<T, U>
    {
        /// <summary>
        /// Constructs a pair object
        /// </summary>
        /// <param name="first">Is the first object this pair contains</param>
        /// <param name="second">Is the second object this pair contains</param>
        public Pair(T first, U second)
        {
            _first = first;
            _second = second;
        }


        /// <summary>
        /// Gets or sets the first object in the pair
        /// </summary>
        public T First
        {
            get { return _first; }
            set { _first = value; }
        }

        /// <summary>
        /// Gets or sets the second object in the pair
        /// </summary>
        public U Second
        {
            get { return _second; }
            set { _second = value; }
        }

        private T _first;
        private U _second;
    }

    //simple definition of the agents snapshot column name
    internal static class AgentCounter
    {
        internal const string TotalCallsServiced = "TotalCallsServiced";
        internal const string TotalTalkTime = "TotalTalkTime";
        internal const string TotalTimesRefused = "TotalTimesRefused";
        internal const string LastLogInUtc = "LastLogInUtc";
        internal const string LastLogOutUtc = "LastLogOutUtc";
        internal const string QueueCallUID = "QueueCallUID";
        internal const string PollingCallUID = "PollingCallUID";
        internal const string TotalCallsEscalated = "TotalCallsEscalated";
        internal const string TotalLoggedInTime = "TotalLoggedInTime";
        internal const string TotalTimesCallExpired = "TotalTimesCallExpired";
        internal const string TotalTimesDialed = "TotalTimesDialed";
    }

    //simple definition of the queues snapshot column name
    internal static class QueueCounter
    {
        internal const string CurCallsWaiting = "CurCallsWaiting";
        internal const string CurCallsPolling = "CurCallsPolling";
        internal const string CurCallsServicing = "CurCallsServicing";
        internal const string TotalCallsIn = "TotalCallsIn";
        internal const string TotalCallsDroppedInWait = "TotalCallsDroppedInWait";
        internal const string TotalCallsDroppedInPoll = "TotalCallsDroppedInPoll";
        internal const string TotalCallbacksRequested = "TotalCallbacksRequested";
        internal const string TotalAgentCallsExpired = "TotalAgentCallsExpired";
        internal const string TotalCallsServiced = "TotalCallsServiced";
        internal const string TotalNoAgentsEnded = "TotalNoAgentsEnded";
        internal const string TotalServicingTime = "TotalServicingTime";
        internal const string TotalWaitingTime = "TotalWaitingTime";
        internal const string LongestWaitingTime = "LongestWaitingTime";
        internal const string TotalCallsReachedMaxTime = "TotalCallsReachedMaxTime";
        internal const string TotalUserRequestedEnd = "TotalUserRequestedEnd";
        internal const string TotalTransfersFailed = "TotalTransfersFailed";
        internal const string CurCallsRepolling = "CurCallsRepolling";
        internal const string TotalAgentsDialed = "TotalAgentsDialed";
        internal const string TotalAgentsRefused = "TotalAgentsRefused";
        internal const string TotalCallbacksServiced = "TotalCallbacksServiced";
        internal const string TotalCallbacksFailed = "TotalCallbacksFailed";
        internal const string TotalCallsEscalated = "TotalCallsEscalated";
    }

    //column names of the call center tables
    internal static class CallCenterTableColNames
    {
        //queues snapshot table
        internal const string SnapshotTime = "timeofupdate";
        internal const string DroppedInWait = "dropped_before_poll";
        internal const string ReqCallBacks = "callbacks_requested";
        internal const string DroppedInPoll = "dropped_before_delivery";
        internal const string CallsExpired = "calls_wait_time_expired";
        internal const string ServicedCalls = "serviced_calls";
        internal const string DroppedByQMCalls = "calls_forcely_dropped";
        internal const string TotalWaitTime = "total_wait_time";
        internal const string TotalTalkTime = "total_talk_time";
        internal const string LongestWaitTime = "longest_wait_time";

        //agents snapshot table
        internal const string AgentSnapshotTime = "timeofupdate";
        internal const string AgentServicedCalls = "serviced_calls";
        internal const string AgentDroppedCalls = "dropped_calls";
        internal const string AgentTotalTalkTime = "total_talk_time";

        //agent statuses table
        internal const string AgentQueueStat = "currentstatus";
        internal const string AgentQueueStatUpTime = "timeofupdate";
    }

    /// <summary>
    /// The QStatLogLevel describes the verbosity of logging everything with higher level blocks the messages with lower level.
    /// </summary>
    public enum QStatLogLevel
    {
        /// <summary>
        /// Describes messages that should be printed even in the ultimate quiet mode, that accounts for critical events for the operations like program crash, license and necessary resources unavailability.
        /// </summary>
        Critical,
        /// <summary>
        /// Messages on the debug level indicate the event in the program that might have negative outcome on the factual correctness of the data, often provide more details for the error level event.
        /// </summary>
        Debug,
        /// <summary>
        /// Describes the event that does not result in the complete program execution failure, but still requires the attention of the IT administrator.
        /// </summary>
        Error,
        /// <summary>
        /// General information like configuration, license, logging event.
        /// </summary>
        Info,
        /// <summary>
        /// The really verbose logging for the maximum detail experience. 
        /// </summary>
        Trace
    }

    /// <summary>
    /// Interface for logging
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Required for printing a particular log message with a certain LogLevel.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="level"></param>
        void Print(string s, QStatLogLevel level);
        /// <summary>
        /// Required for printing the .NET exceptions formatted by the caller.
        /// </summary>
        /// <param name="ex"></param>
        void Exception(Exception ex);
    }
}
