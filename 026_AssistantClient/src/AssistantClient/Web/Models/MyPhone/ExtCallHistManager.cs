/*
 * Reads one extension's call history from the PostgreSQL callhistory3 table and exposes it as a
 * list of HistCall rows plus a total count. UpdateCallHistory runs one category query and its
 * matching count query, while GetCalls merges the missed, outbound and received queries and trims
 * the result to one page. Every load opens its own connection, binds the extension number as toVar
 * and the page window, and hands the reader to a category-specific read method that appends rows
 * to the shared instance list. HideCalls flags rows invisible, and every query filters on
 * is_visible, so hidden rows drop out of later loads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Globalization;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Threading;
using Npgsql;
using NpgsqlTypes;
using Sollavex.Assistant.Utilities;
using AssistantClient.Web.Utilities;

namespace AssistantClient.Web.Models.MyPhone
{
    #region CallHistoryManager

    public class ExtCallHistManager
    {
        /// <summary>
        /// Command timeout in seconds, applied to every query this class runs.
        /// </summary>
        private const int s_maxTimeOutForQuery = 360;

        #region static query variables

        /// <summary>
        /// Matches calls aimed at the extension: rows not started by MakeCall whose to_no or last
        /// dialed number matches, or MakeCall rows sent elsewhere whose last dialed number matches.
        /// It is spliced into the received, missed and all-calls queries.
        /// </summary>
        private static string inboundMakeCallFilter = 
                                            @"(
                                                (from_no <> 'MakeCall' and (to_no = :toVar or (lastdialednumber LIKE :toVar)))
                                                or
                                                (from_no = 'MakeCall' and to_no <> :toVar and lastdialednumber LIKE :toVar)
                                                )";


        // if at some point in future this limitation is removed - then we will have to add emptyMakeCallLastDialedNumberFilter 
        // to the "missed calls" others - now left it for shortness.
        private static string emptyMakeCallLastDialedNumberFilter = "(NOT(from_no = 'MakeCall' AND lastdialednumber = ''))";

        /// <summary>
        /// Received calls are answered inbound rows. :endPos binds the page size, not an absolute
        /// position, so with startPos 40 and endPos 60 this reads LIMIT 20 OFFSET 40.
        /// </summary>
        private static string stRecCallsQuery =
                                       @"select idcallhistory3, starttime, callerid, is_answ, to_char((callhistory3.duration), 
                                        'HH24:MI:SS') from callhistory3 where is_visible = true and is_answ = true and 
                                        " + inboundMakeCallFilter + @"
                                        order by starttime DESC LIMIT :endPos OFFSET :offset";

        /// <summary>
        /// Same filters as the received query but without paging, so GetCallsCount binds only
        /// toVar.
        /// </summary>
        private static string stRecCallsQueryCount = @"select count(*) from callhistory3 where is_visible = true and is_answ = true  and 
                                            " + inboundMakeCallFilter;

        /// <summary>
        /// Outbound calls are rows placed from the extension to another number, or MakeCall rows
        /// addressed to it. The extra lastdialednumber and lastcallerid columns (indexes 5 and 6)
        /// let ReadOutBoudCalls choose the other party.
        /// </summary>
        private static string stOutboundCallsQuery =
                                             @"select idcallhistory3, starttime, dialednumber, is_answ, 
                                             to_char((callhistory3.duration), 'HH24:MI:SS'), lastdialednumber, lastcallerid 
                                             from callhistory3 where is_visible = true and " + emptyMakeCallLastDialedNumberFilter + @"
                                             and ( (from_no = :toVar AND to_no <> :toVar) OR (to_no = :toVar AND from_no = 'MakeCall') )
                                             order by starttime DESC  LIMIT :endPos OFFSET :offset";

        private static string stOutboundCallsQueryCount = @"select count(*) from callhistory3 where is_visible = true and " + emptyMakeCallLastDialedNumberFilter + @" and 
                                                  ( (from_no = :toVar AND to_no <> :toVar) OR (to_no = :toVar AND from_no = 'MakeCall') )";

        /// <summary>
        /// Missed calls are unanswered inbound rows, minus those where grpanswdetail is -1 and
        /// group_no equals from_no. No duration column is selected, so missed rows keep a null
        /// CallDuration.
        /// </summary>
        private static string stMissedCallsQuery =
                                    @"select idcallhistory3, starttime, callerid, is_answ from callhistory3 where is_visible = true and is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no))
                                    and " + inboundMakeCallFilter + " order by starttime DESC LIMIT :endPos OFFSET :offset";

        private static string stMissedCallsQueryCount = @"select count(*) from callhistory3 where is_visible = true and is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no))
                                                    and" + inboundMakeCallFilter;


        /// <summary>
        /// Returns at most one id rather than a number, which is all HasMissedCalls needs to tell
        /// whether any missed call starts after :timestamp.
        /// </summary>
        private static string stMissedCallsStFromQueryCount = @"select idcallhistory3 from callhistory3 where is_visible = true and is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no))
                                                        and " + inboundMakeCallFilter + @"
                                                        AND starttime > :timestamp LIMIT 1";

        /// <summary>
        /// Labels each row in calltype with 1, 2 or 3, matching HistoryCallType. The CASE tests
        /// missed first, then received, then outbound, so a row meeting several is labelled by the
        /// first. The WHERE clause repeats the same three predicates, so calltype is never null.
        /// The customdur and calltype aliases are the names GetColPositions looks up.
        /// </summary>
        private static string stAllCallsQuery = @"select idcallhistory3, starttime, callerid, dialednumber, is_answ, 
                                        to_char((callhistory3.duration), 'HH24:MI:SS') as customdur, lastdialednumber, lastcallerid,
	    CASE 
        WHEN (is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no)) and " + inboundMakeCallFilter + @") THEN 1 --misssed calls
	    WHEN (is_answ = true  and " + inboundMakeCallFilter + @") THEN 2 --received calls
	    WHEN ( (from_no = :toVar AND to_no <> :toVar) OR (to_no = :toVar AND from_no = 'MakeCall') ) THEN 3 -- outbound calls
        END as calltype
	    from callhistory3 
	    where
        is_visible = true and " + emptyMakeCallLastDialedNumberFilter + @" and
	    (
            (is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no)) and " + inboundMakeCallFilter + @")
	        or (is_answ = true and " + inboundMakeCallFilter + @")
	        or ( (from_no = :toVar AND to_no <> :toVar) OR (to_no = :toVar AND from_no = 'MakeCall') ) 
        )
	    order by starttime DESC LIMIT :endPos OFFSET :offset";
        /// <summary>
        /// Count counterpart of the all-calls query, with the same WHERE clause and no paging.
        /// </summary>
        private static string stAllCallsCount = @"select count(*)
	                                    from callhistory3 
	                                    where
	                                    is_visible = true and " + emptyMakeCallLastDialedNumberFilter + @" and 
                                        (
                                            (is_answ = false AND (grpanswdetail <> -1 OR (grpanswdetail = -1 AND group_no <> from_no)) and " + inboundMakeCallFilter + @")
	                                        or (is_answ = true  and " + inboundMakeCallFilter + @")
	                                        or ( (from_no = :toVar AND to_no <> :toVar) OR (to_no = :toVar AND from_no = 'MakeCall') ) 
                                        )";

        /// <summary>
        /// Flags every row whose id is in the :toVar integer array as invisible. Rows are kept but
        /// excluded by the is_visible test in all other queries.
        /// </summary>
        private static string stHideCallsQuery = @"UPDATE callhistory3 SET is_visible = false WHERE idcallhistory3 = any ( :toVar )";
        #endregion

        #region call History record columns positions

        /// <summary>
        /// Column ordinals for the all-calls result, looked up by name once and shared by every
        /// instance; only ReadAllCalls uses them.
        /// </summary>
        private static int stStartTimePos;
        private static int stCallerIDPos;
        private static int stDialNoPos;
        private static int stIsAnswPos;
        private static int stDurationPos;
        private static int stLastDialNoPos;
        private static int stLastCallerIDPos;
        private static int stCallTypePos;

        /// <summary>
        /// -1 marks the ordinals as not yet looked up; GetColPositions replaces it with a real
        /// ordinal.
        /// </summary>
        private static int stIDPos = -1;
        #endregion

        /// <summary>
        /// Serialises the first ordinal lookup across threads so two readers do not fill the shared
        /// positions at the same time.
        /// </summary>
        private static object stLockObj = new object();

        /// <summary>
        /// Shared result buffer: every load clears and refills this same list, and Calls and
        /// GetCalls hand out this list itself, so a later load changes what earlier callers hold.
        /// </summary>
        private List<CallHistory.HistCall> _callHistory;
        private string _extNo;

        #region Constructors

        /// <summary>
        /// Stores the extension's database id, used as ExtID of every loaded row, and its number,
        /// bound as toVar in every query.
        /// </summary>
        internal ExtCallHistManager(int extID, string extNo)
        {
            ID = extID;
            _extNo = extNo;
            Initialize();
        }

        /// <summary>
        /// Leaves ID at 0 and the number empty, so any query run from this instance binds an empty
        /// string as toVar.
        /// </summary>
        public ExtCallHistManager()
        {
            _extNo = string.Empty;
            Initialize();
        }

        private void Initialize()
        {
            _callHistory = new List<CallHistory.HistCall>();
        }

        #endregion

        #region Entity properties

        [Key]
        public int ID { get; set; }

        /// <summary>
        /// Holds the total from the last UpdateCallHistory count query, or -1 when that query
        /// failed; GetCalls leaves it unchanged.
        /// </summary>
        public int CallsCount { get; set; }

        /// <summary>
        /// Links each HistCall to this manager through HistCall.ExtID, which every read method sets
        /// from ID, so the rows travel with the entity in RIA Services responses.
        /// </summary>
        [Include]
        [Association("CallHistory", "ID", "ExtID")]
        public List<CallHistory.HistCall> Calls
        {
            get
            {
                return _callHistory;
            }
        }

        #endregion

        #region Methods

        internal string Number
        {
            get
            {
                return _extNo;
            }
        }

        /// <summary>
        /// Each of the three queries gets the same offset and limit, so up to three pages are
        /// merged, sorted newest first and cut to one page size. For example, startPos 0 and endPos
        /// 20 read up to 20 rows per category, up to 60 in all, and keep the newest 20.
        /// </summary>
        internal List<CallHistory.HistCall> GetCalls(int startPos, int endPos)
        {
            _callHistory.Clear(); 
            LoadCalls(startPos, endPos, stMissedCallsQuery, ReadMissedCalls, _callHistory);
            LoadCalls(startPos, endPos, stOutboundCallsQuery, ReadOutBoudCalls, _callHistory);
            LoadCalls(startPos, endPos, stRecCallsQuery, ReadReceivedCalls, _callHistory);
            _callHistory.Sort(HistCallsComparer);
            // The size check skips trimming when endPos is below startPos; RemoveRange drops
            // everything past the page size.
            if (endPos - startPos >= 0 && _callHistory.Count > endPos - startPos)
                _callHistory.RemoveRange(endPos - startPos, _callHistory.Count - (endPos - startPos));

            return _callHistory;
        }

        /// <summary>
        /// Runs the query and count pair for the chosen category. Undefined, or any other value,
        /// matches no case: the list is left empty and CallsCount keeps its previous value.
        /// </summary>
        internal void UpdateCallHistory(CallHistory.HistoryCallType callType, int startPos, int endPos)
        {
            _callHistory.Clear();

            switch (callType)
            {
                case CallHistory.HistoryCallType.AllCalls:
                    LoadCalls(startPos, endPos, stAllCallsQuery, ReadAllCalls, _callHistory);
                    CallsCount = GetCallsCount(stAllCallsCount, CallHistory.HistoryCallType.AllCalls);
                    break;
                case CallHistory.HistoryCallType.MissedCall:
                    LoadCalls(startPos, endPos, stMissedCallsQuery, ReadMissedCalls, _callHistory);
                    CallsCount = GetCallsCount(stMissedCallsQueryCount, CallHistory.HistoryCallType.MissedCall);
                    break;
                case CallHistory.HistoryCallType.OutBoundCall:
                    LoadCalls(startPos, endPos, stOutboundCallsQuery, ReadOutBoudCalls, _callHistory);
                    CallsCount = GetCallsCount(stOutboundCallsQueryCount, CallHistory.HistoryCallType.OutBoundCall);
                    break;
                case CallHistory.HistoryCallType.ReceivedCall:
                    LoadCalls(startPos, endPos, stRecCallsQuery, ReadReceivedCalls, _callHistory);
                    CallsCount = GetCallsCount(stRecCallsQueryCount, CallHistory.HistoryCallType.ReceivedCall);
                    break;
            }
        }

        /// <summary>
        /// Returns before opening a connection when the array is empty; a null array throws from
        /// the ArrayList constructor.
        /// </summary>
        internal void HideCalls(int[] dstIDs)
        {
            ArrayList toVal = new ArrayList(dstIDs);

            if (toVal.Count == 0)
                return;

            LoggerNet.Log.Debug(string.Format("Hiding calls {0} for extension: {1}", dstIDs, Number));

            using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
            {
                dbConn.Open();

                using (NpgsqlCommand dbCommand = new NpgsqlCommand(stHideCallsQuery, dbConn))
                {
                    LoggerNet.Log.Debug("Start hiding calls");

                    dbCommand.CommandTimeout = s_maxTimeOutForQuery;
                    // Typed as an integer array so the ids bind as one value for the = any test.
                    dbCommand.Parameters.Add(new NpgsqlParameter("toVar", NpgsqlDbType.Array | NpgsqlDbType.Integer));
                    dbCommand.Parameters[0].Value = toVal;

                    dbCommand.ExecuteReader();
                }
            }
        }

        /// <summary>
        /// Errors from connecting, querying or reading are logged and swallowed, so the caller sees
        /// only the rows appended before the failure, possibly none.
        /// </summary>
        private void LoadCalls(int startPos, int endPos, string query, Action<NpgsqlDataReader, List<CallHistory.HistCall>> readAction, 
            List<CallHistory.HistCall> callsLst)
        {
            try
            {
                LoggerNet.Log.Debug(string.Format("Loading {0} calls from position: {1} to position: {2} for extension: {3}", readAction.Method.Name, startPos, endPos, Number));

                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    dbConn.Open();

                    // Sets en-US on the current thread and does not restore it, so the change
                    // outlives this call on that thread.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                    using (NpgsqlCommand dbCommand = new NpgsqlCommand(query, dbConn))
                    {
                        LoggerNet.Log.Debug("Loading calls from call history");

                        dbCommand.CommandTimeout = s_maxTimeOutForQuery;

                        AddPrmToDBCommand(dbCommand, DbType.String, "toVar", Number);
                        // Binds the page size, not endPos itself, to the LIMIT parameter.
                        AddPrmToDBCommand(dbCommand, DbType.Int32, "endPos", (endPos - startPos));
                        AddPrmToDBCommand(dbCommand, DbType.Int32, "offset", startPos);

                        dbCommand.Prepare();

                        using (NpgsqlDataReader dr = dbCommand.ExecuteReader())
                        {
                            readAction(dr, callsLst);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error when loading call history calls from: {0} to {1} for extension: {2}", startPos, endPos, Number));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Reads rows of the all-calls query by column name instead of fixed index, and fills
        /// fields according to the calltype label.
        /// </summary>
        private void ReadAllCalls(NpgsqlDataReader dr, List<CallHistory.HistCall> calls)
        {
            lock (stLockObj)
            {
                // The -1 check and the lookup both sit inside the lock, so only the first call
                // resolves ordinals and later calls reuse them.
                if (stIDPos == -1)
                {
                    GetColPositions(dr);
                }
            }
            while (dr.Read())
            {
                var newCall = new CallHistory.HistCall(ID);
                newCall.ID = dr.GetInt32(stIDPos);
                // Timestamps are converted to UTC; ToUniversalTime treats a value of Unspecified
                // kind as local time.
                newCall.CallDate = dr.GetDateTime(stStartTimePos).ToUniversalTime();
                newCall.CallType = (CallHistory.HistoryCallType)dr.GetInt32(stCallTypePos);

                switch (newCall.CallType)
                {
                    case CallHistory.HistoryCallType.MissedCall:
                        // Missed rows get no duration.
                        newCall.OtherParty = (dr.GetValue(stCallerIDPos)).ToString();
                        newCall.IsAnswred = dr.GetBoolean(stIsAnswPos);
                        break;
                    case CallHistory.HistoryCallType.ReceivedCall:
                        newCall.OtherParty = dr.GetValue(stCallerIDPos).ToString();
                        newCall.CallDuration = dr.GetValue(stDurationPos).ToString();
                        newCall.IsAnswred = dr.GetBoolean(stIsAnswPos);
                        break;
                    case CallHistory.HistoryCallType.OutBoundCall:
                        // For outbound rows, a lastcallerid of MakeCall means the other party is
                        // in lastdialednumber; otherwise dialednumber names it. ReadOutBoudCalls
                        // applies the same rule by index.
                        if (dr.GetValue(stLastCallerIDPos).ToString().Equals("MakeCall"))
                        {
                            newCall.OtherParty = dr.GetValue(stLastDialNoPos).ToString();
                        }
                        else
                        {
                            newCall.OtherParty = dr.GetValue(stDialNoPos).ToString();
                        }
                        newCall.CallDuration = dr.GetValue(stDurationPos).ToString();
                        newCall.IsAnswred = dr.GetBoolean(stIsAnswPos);
                        break;

                }
                calls.Add(newCall);
            }
        }

        /// <summary>
        /// Expects the reader to carry every named column; only the all-calls query does, and
        /// GetOrdinal throws for a missing name.
        /// </summary>
        private static void GetColPositions(NpgsqlDataReader dr)
        {
            stIDPos = dr.GetOrdinal("idcallhistory3");
            stStartTimePos = dr.GetOrdinal("starttime");
            stCallerIDPos = dr.GetOrdinal("callerid");
            stDialNoPos = dr.GetOrdinal("dialednumber");
            stIsAnswPos = dr.GetOrdinal("is_answ");
            stDurationPos = dr.GetOrdinal("customdur");
            stLastDialNoPos = dr.GetOrdinal("lastdialednumber");
            stLastCallerIDPos = dr.GetOrdinal("lastcallerid");
            stCallTypePos = dr.GetOrdinal("calltype");
        }

        /// <summary>
        /// Reads by fixed index in stMissedCallsQuery's column order: 0 id, 1 starttime, 2
        /// callerid. IsAnswred is set to false directly, because the query only returns unanswered
        /// rows.
        /// </summary>
        private void ReadMissedCalls(NpgsqlDataReader dr, List<CallHistory.HistCall> missedCalls)
        {
            while (dr.Read())
            {
                var newMissedCall = new CallHistory.HistCall(ID);
                newMissedCall.ID = dr.GetInt32(0);
                newMissedCall.IsAnswred = false;
                newMissedCall.CallDate = dr.GetDateTime(1).ToUniversalTime();
                newMissedCall.OtherParty = dr.GetValue(2).ToString();
                newMissedCall.CallType = CallHistory.HistoryCallType.MissedCall;
                missedCalls.Add(newMissedCall);
            }
        }

        /// <summary>
        /// Fixed indexes follow stRecCallsQuery: 0 id, 1 starttime, 2 callerid, and 4 the
        /// HH24:MI:SS duration string such as 00:02:05. Index 3, is_answ, is skipped because the
        /// query only returns answered rows.
        /// </summary>
        private void ReadReceivedCalls(NpgsqlDataReader dr, List<CallHistory.HistCall> recCalls)
        {
            while (dr.Read())
            {
                var newRecCall = new CallHistory.HistCall(ID);
                newRecCall.ID = dr.GetInt32(0);
                newRecCall.IsAnswred = true;
                newRecCall.CallDate = dr.GetDateTime(1).ToUniversalTime();
                newRecCall.OtherParty = dr.GetValue(2).ToString();
                newRecCall.CallDuration = dr.GetValue(4).ToString();
                newRecCall.CallType = CallHistory.HistoryCallType.ReceivedCall;
                recCalls.Add(newRecCall);
            }
        }

        /// <summary>
        /// Fixed indexes follow stOutboundCallsQuery: 2 dialednumber, 3 is_answ, 4 duration, 5
        /// lastdialednumber, 6 lastcallerid. The answered state comes from the row, since outbound
        /// results include unanswered calls.
        /// </summary>
        private void ReadOutBoudCalls(NpgsqlDataReader dr, List<CallHistory.HistCall> outBoundCalls)
        {
            while (dr.Read())
            {
                var newOutBoundCall = new CallHistory.HistCall(ID);
                newOutBoundCall.ID = dr.GetInt32(0);
                newOutBoundCall.CallDate = dr.GetDateTime(1).ToUniversalTime();
                if (dr.GetValue(6).ToString().Equals("MakeCall"))
                {
                    newOutBoundCall.OtherParty = dr.GetValue(5).ToString();
                }
                else
                {
                    newOutBoundCall.OtherParty = dr.GetValue(2).ToString();
                }
                newOutBoundCall.CallDuration = dr.GetValue(4).ToString();
                newOutBoundCall.IsAnswred = dr.GetBoolean(3);
                newOutBoundCall.CallType = CallHistory.HistoryCallType.OutBoundCall;
                outBoundCalls.Add(newOutBoundCall);
            }
        }

        /// <summary>
        /// Binds only toVar because the count queries have no paging. The callType argument only
        /// feeds the error message.
        /// </summary>
        private int GetCallsCount(string queryCount, CallHistory.HistoryCallType callType)
        {
            try
            {
                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    dbConn.Open();

                    using (NpgsqlCommand dbCommand = new NpgsqlCommand(queryCount, dbConn))
                    {
                        LoggerNet.Log.Debug("Get calls count from DB");

                        dbCommand.CommandTimeout = s_maxTimeOutForQuery;
                        dbCommand.Parameters.Add(new NpgsqlParameter("toVar", DbType.String));
                        dbCommand.Prepare();
                        
                        // The value is set after Prepare. ExecuteScalar then yields count(*) as a
                        // boxed long, which must be unboxed as long before narrowing to int.
                        dbCommand.Parameters[0].Value = Number;

                        // Execute query
                        return (int)(long)dbCommand.ExecuteScalar();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while returning the {0} calls count for extension: {1}", callType, Number));
                LoggerNet.Log.Exception(ex);
            }

            // -1 tells the caller the count is unknown; UpdateCallHistory stores it as CallsCount.
            return -1;
        }

        /// <summary>
        /// True when at least one visible missed call for the extension started after
        /// callsStartingFrom. The comparison is strict, so a call at exactly that time does not
        /// count.
        /// </summary>
        internal bool HasMissedCalls(DateTime callsStartingFrom)
        {
            try
            {
                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    dbConn.Open();

                    using (NpgsqlCommand dbCommand = new NpgsqlCommand(stMissedCallsStFromQueryCount, dbConn))
                    {
                        LoggerNet.Log.Debug("Check missed calls");

                        dbCommand.CommandTimeout = s_maxTimeOutForQuery;

                        AddPrmToDBCommand(dbCommand, DbType.String, "toVar", Number);
                        AddPrmToDBCommand(dbCommand, DbType.DateTime, "timestamp", callsStartingFrom);

                        dbCommand.Prepare();

                        // Execute query
                        object res = dbCommand.ExecuteScalar();
                        // ExecuteScalar returns null when the LIMIT 1 query finds no row, so any
                        // returned id means a missed call exists.
                        return res != null;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while returning missed calls count for extension: {0}, strating from: {1}", Number, callsStartingFrom));
                LoggerNet.Log.Exception(ex);
            }

            // if we faced an error - we have to ensure the received calls
            return true;
        }

        /// <summary>
        /// Adds the parameter and then sets its value by name; the name must match the query
        /// placeholder without its colon.
        /// </summary>
        private void AddPrmToDBCommand(NpgsqlCommand dbCommand, DbType dbType, string prmName, object value)
        {
            dbCommand.Parameters.Add(new NpgsqlParameter(prmName, dbType));
            dbCommand.Parameters[prmName].Value = value;
        }

        /// <summary>
        /// Negates the date comparison so List.Sort orders newest first. A 10:00 call compared with
        /// a 09:00 call gives 1, which becomes -1, so the 10:00 call comes first.
        /// </summary>
        private static int HistCallsComparer(CallHistory.HistCall fCall, CallHistory.HistCall sCall)
        {
            return -1 * fCall.CallDate.CompareTo(sCall.CallDate);
        }
        #endregion
    }
    #endregion

}
