using System;
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Server;
using System.Threading;
using System.Text;
using Npgsql;
using System.Data;
using System.Globalization;
using LoggerNet;
using Sollavex.Assistant.Utilities;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;

namespace AssistantClient.Web.Models.MyPhone.ChatHistory
{
    /// <summary>
    /// This class represents the chat history manager:
    /// </summary>
    public class ChatHistoryManager
    {
        #region Constants:
        /// <summary>
        /// Max timeout for a query
        /// </summary>
        private const int s_maxTimeOutForQuery = 180; //180 seconds
        /// <summary>
        /// Save a chat message to the chat history table query:
        /// </summary>
        private const string InsertChatMessQuery = @"INSERT INTO chat_history_mess (from_no, time_received, message) VALUES (:from, :datetime, :mess)
                                            RETURNING id_chat_history;";
        /// <summary>
        /// Insert a chat message to the chat destinations table:
        /// </summary>
        private const string InsertChatDestQuery = @"INSERT INTO chat_dest2chat_mess (fk_id_chat_mess, to_no, received) VALUES (:fkID, :to, :rec)";

        /// <summary>
        /// Get all messages between from and to but not explicity deleted query:
        /// </summary>
        private const string GetMessFromToQuery = @"select id_chat_history, time_received, message,
                                            (case when (chat_history_mess.from_no = :from AND chat_dest2chat_mess.to_no = :to) then true
                                                  else false
                                                  END) as direction
                                            from chat_history_mess
                                            INNER JOIN chat_dest2chat_mess on (chat_dest2chat_mess.fk_id_chat_mess = chat_history_mess.id_chat_history)
                                            where ((chat_dest2chat_mess.is_visibleto_src AND chat_history_mess.from_no = :from AND chat_dest2chat_mess.to_no = :to)
	                                                OR (chat_dest2chat_mess.is_visibleto_tono AND chat_history_mess.from_no = :to AND chat_dest2chat_mess.to_no = :from))
                                            order by chat_history_mess.time_received desc LIMIT 500;";
        /// <summary>
        /// Delete chat history between src and dst query:
        /// </summary>
        private const string DelHistFromSrcToDstQuery = @"update chat_dest2chat_mess
                                                Set is_visibleto_src = false 
                                                from chat_history_mess
                                                where chat_dest2chat_mess.fk_id_chat_mess = chat_history_mess.id_chat_history AND
	                                                 chat_dest2chat_mess.is_visibleto_src AND chat_history_mess.from_no = :from AND chat_dest2chat_mess.to_no = :to;";
        /// <summary>
        /// Delete chat history between dstTo src query:
        /// </summary>
        private const string DelHistFromDstToSrcQuery = @"update chat_dest2chat_mess
                                                Set is_visibleto_tono = false
                                                from chat_history_mess
                                                where chat_dest2chat_mess.fk_id_chat_mess = chat_history_mess.id_chat_history AND
	                                                 chat_dest2chat_mess.is_visibleto_tono AND chat_dest2chat_mess.to_no = :from AND chat_history_mess.from_no = :to;";

        /// <summary>
        /// Get missed chat history for user:
        /// </summary>
        private const string GetMissedChatQuery = @"select id_chat_dest2chat_mess, from_no, time_received, message from chat_history_mess
                                            INNER JOIN chat_dest2chat_mess on (chat_dest2chat_mess.fk_id_chat_mess = chat_history_mess.id_chat_history)
                                            where chat_dest2chat_mess.received = false
                                            AND chat_dest2chat_mess.to_no = :to
                                            order by chat_history_mess.time_received desc LIMIT 500;";
        /// <summary>
        /// Delete missed mess query:
        /// </summary>
        private const string DelMissedMsgQuery = @"update chat_dest2chat_mess
                                            Set received = true 
                                            from chat_history_mess
                                            where id_chat_dest2chat_mess = :id";
        #endregion //Constants:

        #region Variables:
        /// <summary>
        /// Holds the chat history manager object
        /// </summary>
        private static ChatHistoryManager st_singleton;
        /// <summary>
        /// This variable determines wheather the chat historr thread is still running
        /// </summary>
        private volatile bool _running;
        /// <summary>
        /// This event is the wait flag for the chat history wiritng thread
        /// </summary>
        private AutoResetEvent _writeWaitEv;

        /// <summary>
        /// This event is set when chat message thread is finishes
        /// </summary>
        private AutoResetEvent _thFinishEv;

        /// <summary>
        /// This variable holds the chat messages queue:
        /// </summary>
        private Queue<ChatHistMess> _chatMessQueue;

        /// <summary>
        /// This object performs lock on the chatHistroty variable
        /// </summary>
        private object _lockObj;

        /// <summary>
        /// This variable holds the reference to the messgae wirte thr:
        /// </summary>
        private Thread _messWriterTh;

        /// <summary>
        /// Column positions of the chat history query
        /// </summary>
        private static int stChatMessIDPos;
        /// <summary>
        /// Filled together with stChatMessIDPos on first use. Every later read reuses these
        /// ordinals, so the SELECT column list must not change while the process runs.
        /// </summary>
        private static int stMessPos;
        private static int stRecTimePos;

        /// <summary>
        /// Column positions of the missed chat query
        /// </summary>
        private static int stMissChatMessIDPos;
        /// <summary>
        /// Filled together with stMissChatMessIDPos on first use and reused for every later read of
        /// the missed chat query.
        /// </summary>
        private static int stMissFromPos;
        private static int stMissMessPos;
        private static int stMissRecTimePos;
        #endregion //Variables:

        #region C'Tor and D'Tor:
        /// <summary>
        /// A default c'tor
        /// </summary>
        private ChatHistoryManager()
        {
            _running = true;
            _writeWaitEv = new AutoResetEvent(false);
            _thFinishEv = new AutoResetEvent(false);
            _chatMessQueue = new Queue<ChatHistMess>();
            _lockObj = new object();
            _messWriterTh = null;
        }

        /// <summary>
        /// A static c'tor, column positions are not known yet
        /// </summary>
        static ChatHistoryManager()
        {
            // -1 marks the ordinals as unknown. The row builders test only the ID position, so
            // each group of ordinals is filled once, on the first reader of that query.
            stChatMessIDPos = -1;
            stMissChatMessIDPos = -1;
            // The singleton is created on first access to Singleton, not here.
            st_singleton = null;
        }
        #endregion //C'Tor and D'Tor

        #region Properties:
        /// <summary>
        /// Get the singlton ChatHistoryManager object, the object is lazily initialized when need
        /// </summary>
        internal static ChatHistoryManager Singleton
        {
            get
            {
                //If the variable is null(i.e the desired object wasn't created yet) then create a new one, otherwise use an existing one
                if (st_singleton == null)
                {
                    // This check has no lock, so two threads calling Singleton for the first time
                    // can each create an instance. Each instance keeps its own queue and writer
                    // thread.
                    st_singleton = new ChatHistoryManager();
                }
                return st_singleton;
            }
        }
        #endregion //Properties

        #region Thread and DB Work:
        /// <summary>
        /// This function is the thread run function which write the chat history messages to the db:
        /// </summary>
        private void WriteChatHistoryTh()
        {
            NpgsqlConnection dbConn = null;
            try
            {
                dbConn = CreateDBConnection();
                // The writer keeps one connection for its whole life and tries up to 20 times,
                // about 3 seconds apart, so start-up can block for roughly a minute. If every try
                // fails, the exception goes to the catch below, the thread ends, and the next
                // added message starts a new writer for the queued messages.
                OpenDBConn(dbConn, 20);

                //While the main thead is still running
                while (_running)
                {
                    //Get the next message to write to the db
                    ChatHistMess chatMess;
                    do
                    {
                        // Cleared on every pass so that a message from an earlier pass is never
                        // written twice.
                        chatMess = null;
                        //Lock and get the message:
                        lock (_lockObj)
                        {
                            //If there are chat messages in the message queue
                            if (_chatMessQueue.Count > 0)
                            {
                                // Only the dequeue is done under the lock. The database write
                                // happens outside it, so AddMessToDB is not blocked by a slow
                                // insert.
                                chatMess = _chatMessQueue.Dequeue();
                            }
                            else
                            {
                                chatMess = null;
                            }
                        }

                        //Check if there is a message to write to the db:
                        if (chatMess != null)
                        {
                            //Wite the message to the db:
                            WriteChatMessageToDB(chatMess, dbConn);
                        }
                        else
                        {
                            //Wait for the message queue to contain at least one message to write:
                            _writeWaitEv.WaitOne();
                        }
                    }
                    while (chatMess != null);

                    //Add a short sleep before checking the queue again
                    Thread.Sleep(100);
                }
            }
            //Catch and log any exception, indicate the thread finished and the object destructor we will finish
            catch (Exception exc)
            {
                Log.Error("An error occurred on chat history manager write thread and the tread");
                Log.Exception(exc);
                lock (_lockObj)
                {
                    _messWriterTh = null;
                }
            }
            finally
            {
                CloseDBConnection(dbConn);
            }
            // Signals Stop even when the thread ended because of an exception. Stop waits up to 20
            // seconds for this signal before aborting the thread.
            _thFinishEv.Set();
        }

        /// <summary>
        /// This function writes a messgae to the chat history table
        /// </summary>
        /// <param name="chatMess">The chat message to write</param>
        /// <param name="dbConn">The DB Connection to use from</param>
        private void WriteChatMessageToDB(ChatHistMess chatMess, NpgsqlConnection dbConn)
        {
            try
            {
                // -1 means no message row was inserted. No destination rows are written unless a
                // real id comes back from RETURNING.
                int chatMsgID = -1;

                //Sert the current thread to an ENG culture:
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                //Create a query to insert a new chat message:
                using (NpgsqlCommand insertChatMessCom = new NpgsqlCommand(InsertChatMessQuery, dbConn))
                {
                    insertChatMessCom.CommandTimeout = s_maxTimeOutForQuery;

                    //Add query parameters:
                    AddPrmToDBCommand(insertChatMessCom, DbType.String, "from", chatMess.From); //Note that this must be performed for each query, else we will cause a mixup of parameters
                    // The time is stored as given. AddMessToDB passes DateTime.UtcNow, so
                    // time_received holds UTC.
                    AddPrmToDBCommand(insertChatMessCom, DbType.DateTime, "datetime", chatMess.RecDateTime);
                    AddPrmToDBCommand(insertChatMessCom, DbType.String, "mess", chatMess.Message);

                    //Execute the scalar and get the value:
                    object scalarID = insertChatMessCom.ExecuteScalar();

                    //Check if the object is valid, if so try to convert to int, else log error
                    if (scalarID != null)
                    {
                        // RETURNING yields the new id_chat_history. The direct unbox works only if
                        // that column comes back as a 32-bit integer.
                        chatMsgID = (int)scalarID;
                    }
                    else
                    {
                        // A null scalar means no id came back, so no destination rows are written
                        // for this message.
                        Log.Error("The foreign key id could not be obtained. query failed");
                        return;
                    }
                }

                //Get the insertion id and de a destination insert or multiple inserts:
                //Check if the foreign key was correct
                if (chatMsgID != -1)
                {
                    //Check if user to returned is valid
                    if (chatMess.UserNoToRec == null)
                    {
                        //Insert the transaction:
                        WriteChatDst(dbConn, chatMess.To, chatMess.Message, chatMsgID, chatMess.MessReceived);
                    }
                    else
                    {
                        //Loop for each insert
                        foreach (KeyValuePair<string, bool> keyPair in chatMess.UserNoToRec)
                        {
                            //Insert the transaction:
                            WriteChatDst(dbConn, keyPair.Key, chatMess.Message, chatMsgID, keyPair.Value);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while writing the following chat message into db: {0}", chatMess));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function write chat destinations:
        /// </summary>
        /// <param name="dbConn">The db connection to use for query</param>
        /// <param name="dst">The chat message destination</param>
        /// <param name="mess">The chat message sent</param>
        /// <param name="fkID">The foreign key to the chat messages db table.</param>
        /// <param name="received">Yes if message was received, No otherwise.</param>
        private void WriteChatDst(NpgsqlConnection dbConn, string dst, string mess, int fkID, bool received)
        {
            //Create a query to insert a chat destination:
            try
            {
                // Each destination row is inserted on its own. A failure is logged and does not
                // stop the other destinations or undo the message row already inserted.
                using (NpgsqlCommand insertDstCom = new NpgsqlCommand(InsertChatDestQuery, dbConn))
                {
                    insertDstCom.CommandTimeout = s_maxTimeOutForQuery;

                    //Add query parameters:
                    AddPrmToDBCommand(insertDstCom, DbType.String, "to", dst); //Note that this must be performed for each query, else we will cause a mixup of parameters
                    // fkID ties this row to the chat_history_mess row, and both query joins rely
                    // on it.
                    AddPrmToDBCommand(insertDstCom, DbType.Int32, "fkID", fkID);
                    // false leaves the row in the missed chat query until GetMissedChatHist marks
                    // it received.
                    AddPrmToDBCommand(insertDstCom, DbType.Boolean, "rec", received);
                    insertDstCom.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while writing chat destion: {0} for message: {1}", dst, mess));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function creates a new connection to the db:
        /// </summary>
        /// <returns>Returns a new DB connection object</returns>
        private NpgsqlConnection CreateDBConnection()
        {
            // The writer thread owns this connection. The query methods open their own
            // connections, so the writer's connection is never shared across threads.
            return new NpgsqlConnection(Sollavex.Assistant.Utilities.Utils.SingletonInstance.GetConnStr());
        }

        /// <summary>
        /// This function open's a db connection up to a max number of tries:
        /// </summary>
        /// <param name="dBConn">The db connedtion to open</param>
        /// <param name="maxReTries">the max amount of tiems to retry</param>
        private static void OpenDBConn(NpgsqlConnection dBConn, int maxReTries)
        {
            // Holds the last failure so it can be rethrown once the retries run out. It is reset
            // on every try, so one success clears it.
            Exception opError = null;

            //Start the count:
            int count = 0;
            do
            {
                //Reset the error:

                opError = null;

                //Try to open the db connection
                try
                {
                    // If Open succeeds, opError stays null and the loop ends after this single
                    // try.
                    dBConn.Open();
                }
                //in case of an exception try to reconnect:
                catch (Exception exc)
                {
                    opError = exc;

                    //Close the db connection:
                    dBConn.Close();

                    //Wait for db server to connect and startup:
                    Thread.Sleep(3000);

                    // The loop exits when a try succeeds or when count reaches maxReTries. With
                    // maxReTries 3, the method gives up after three failures and about 9 seconds
                    // of sleeping.
                    count++;
                }
            }
            while (opError != null && count != maxReTries);

            if (opError != null)
            {
                Log.Error("The Database connection could not be created. Please Db server and restart web server");
                // Rethrows the last open error so that callers fall into their own catch and log
                // it.
                throw opError;
            }
        }

        /// <summary>
        /// This function closes a db connection:
        /// </summary>
        /// <param name="dbConn">The db connection to close</param>
        private void CloseDBConnection(NpgsqlConnection dbConn)
        {
            try
            {
                // A connection that is not Open is neither closed nor disposed here.
                if (dbConn != null && dbConn.State == ConnectionState.Open)
                {
                    dbConn.Close();
                    dbConn.Dispose();
                }
            }
            catch (Exception exc)
            {
                Log.Error("An error occurred while closing th DB connection");
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This funcion created the chat message writr thread.
        /// </summary>
        private void CreateChatMessWriterTh()
        {
            //Try to start the chat message writer
            try
            {
                //Lock this critical section
                lock (_lockObj)
                {
                    //Only create a thr if the th doesn't exists yet
                    if (_messWriterTh == null)
                    {
                        //Start the chat message queue reader:
                        Thread chatMessTh = new Thread(WriteChatHistoryTh);
                        // A background thread does not keep the process alive at shutdown.
                        chatMessTh.IsBackground = true;
                        chatMessTh.Start();
                        // Assigned under _lockObj together with the null check, so a second caller
                        // of CreateChatMessWriterTh cannot start a second writer.
                        _messWriterTh = chatMessTh;
                    }
                }
            }
            //Log error
            catch (Exception exc)
            {
                Log.Error("An error occurred while creating the chat message writter thread");
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// Add a paramter to a DbCommand object. Note: Each command must contain different prm names!
        /// </summary>
        /// <param name="dbCommand">The dbcommand to to add to</param>
        /// <param name="dbType">The db type of the new prm</param>
        /// <param name="prmName">The name of the prm to add to</param>
        /// <param name="value">The value of the prm</param>
        private void AddPrmToDBCommand(NpgsqlCommand dbCommand, DbType dbType, string prmName, object value)
        {
            // The value is looked up by name, so a name used twice on one command finds the first
            // parameter with that name. Every name must be unique within a command.
            dbCommand.Parameters.Add(new NpgsqlParameter(prmName, dbType));
            dbCommand.Parameters[prmName].Value = value;
        }

        /// <summary>
        /// This function builds the chat history class
        /// </summary>
        /// <param name="dr">Reader holding the db rows for mess from</param>
        private void BuildChatHisMess(NpgsqlDataReader dr, string from, string to, List<ChatHistMess> chatHistList)
        {
            // Any read error is logged and swallowed. The caller then gets whatever rows were
            // added before the failure.
            try
            {
                //Synch section
                if (stChatMessIDPos == -1)
                {
                    // The lock with a second check means only the first reader sets the shared
                    // ordinals. Later readers skip the lock once the ordinal is no longer -1.
                    lock (_lockObj)
                    {
                        if (stChatMessIDPos == -1)
                        {
                            // Ordinals are taken from this query's columns only. The missed chat
                            // query has its own set because its column layout differs.
                            GetDBColPos(dr);
                        }
                    }
                }

                //Loop for each item in the reader
                while (dr.Read())
                {
                    //Create new item:
                    ChatHistMess chatHistMess = new ChatHistMess();
                    chatHistMess.ID = dr.GetInt32(stChatMessIDPos);
                    chatHistMess.Message = dr.GetString(stMessPos);

                    //Get time:
                    chatHistMess.RecDateTime = dr.GetDateTime(stRecTimePos);

                    //Get direcion:
                    if (dr.GetBoolean(3))
                    {
                        chatHistMess.From = from;
                        chatHistMess.To = to;
                    }
                    else
                    {
                        chatHistMess.From = to;
                        chatHistMess.To = from;
                    }

                    //Add to list:
                    chatHistList.Add(chatHistMess);
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while creating chat history message from user:{0} to: {1}", from, to));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function builds the mssed chat messages:
        /// </summary>
        /// <param name="dr">The reader holding the missed chat history db rows</param>
        /// <param name="loggedInExtNo">The user extension number for missed messages</param>
        /// <param name="chatHistList">The chat list</param>
        private void BuildMissedChatMess(NpgsqlDataReader dr, string loggedInExtNo, List<ChatHistMess> chatHistList)
        {
            try
            {
                //Synch section
                if (stMissChatMessIDPos == -1)
                {
                    lock (_lockObj)
                    {
                        if (stMissChatMessIDPos == -1)
                        {
                            GetMissedChatDBColPos(dr);
                        }
                    }
                }

                //Loop for each item in the reader
                while (dr.Read())
                {
                    //Create new item:
                    ChatHistMess chatHistMess = new ChatHistMess();
                    // This ID is the destination row id, not the message id, because
                    // MarkMissedChatAsRead updates one destination row per recipient.
                    chatHistMess.ID = dr.GetInt32(stMissChatMessIDPos);
                    chatHistMess.From = dr.GetString(stMissFromPos);
                    chatHistMess.Message = dr.GetString(stMissMessPos);

                    //Get time:
                    chatHistMess.RecDateTime = dr.GetDateTime(stMissRecTimePos);

                    //Set destination and direction
                    chatHistMess.To = loggedInExtNo;

                    //Check if the user is in the block list:
                    SerializableExtension polExt = GetPollingExt(loggedInExtNo);
                    // Blocked messages are still read and returned here. They are dropped only
                    // after being marked received, so they are not reported as missed again.
                    if (polExt != null && polExt.LoggedInExt != null && polExt.LoggedInExt.LocalSettings != null && polExt.LoggedInExt.LocalSettings.BlockedChatExts.Contains(chatHistMess.From))
                    {
                        // Flags the message for removal later, in MarkMissedChatAsRead.
                        chatHistMess.Blocked = true;
                    }

                    //Add to list:
                    chatHistList.Add(chatHistMess);
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred wile building not received message object for extension: {0}", loggedInExtNo));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function gets the misssed chat col pos:
        /// </summary>
        /// <param name="dr">The reader to extract col pos from</param>
        private void GetMissedChatDBColPos(NpgsqlDataReader dr)
        {
            // These ordinals belong to the missed chat query's columns and are kept apart from the
            // history query's ordinals.
            stMissChatMessIDPos = dr.GetOrdinal("id_chat_dest2chat_mess");
            stMissFromPos = dr.GetOrdinal("from_no");
            stMissRecTimePos = dr.GetOrdinal("time_received");
            stMissMessPos = dr.GetOrdinal("message");
        }

        /// <summary>
        /// This function gets the column positions
        /// </summary>
        /// <param name="dr">THe reader to extract positions from</param>
        private void GetDBColPos(NpgsqlDataReader dr)
        {
            // Direction has no ordinal stored here. It is read by its fixed position, 3.
            stChatMessIDPos = dr.GetOrdinal("id_chat_history");
            stRecTimePos = dr.GetOrdinal("time_received");
            stMessPos = dr.GetOrdinal("message");
        }

        /// <summary>
        /// This function marks a list of missed massages as received:
        /// </summary>
        /// <param name="missedChatHist">The chat messages to mark as received</param>
        /// <param name="loggedInExtNo">The user we are recovering missed chat messages from</param>
        private void MarkMissedChatAsRead(string loggedInExtNo, List<ChatHistMess> missedChatHist, NpgsqlConnection dbConn)
        {
            try
            {
                // The list is created lazily because removing from missedChatHist inside the
                // foreach would break the enumeration. Blocked messages are collected first and
                // removed after the loop.
                List<ChatHistMess> blockedMess = null;

                //Loop for each chat message
                foreach (ChatHistMess chatHist in missedChatHist)
                {
                    //Mark mess as received:
                    try
                    {
                        // One update per message. A single failed row is logged and skipped, and
                        // the rest are still marked.
                        using (NpgsqlCommand markAsReceivedCommand = new NpgsqlCommand(DelMissedMsgQuery, dbConn))
                        {
                            markAsReceivedCommand.CommandTimeout = s_maxTimeOutForQuery;
                            AddPrmToDBCommand(markAsReceivedCommand, DbType.Int32, "id", chatHist.ID);
                            markAsReceivedCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception exc)
                    {
                        Log.Error(string.Format("An error occurred while marking message as received from user: {0} to user: {1}, mess: {2}", chatHist.From, chatHist.To, chatHist.Message));
                        Log.Exception(exc);
                    }

                    //Check if the message is blocked:
                    if (chatHist.Blocked)
                    {
                        //If the messages list is null, create a new one
                        if (blockedMess == null)
                        {
                            // Created only when the first blocked message is found. If nothing is
                            // blocked, the list stays null and the removal step is skipped.
                            blockedMess = new List<ChatHistMess>();
                        }

                        //Add the current blocked message
                        blockedMess.Add(chatHist);
                    }
                }

                //Remove blocked messages:
                if (blockedMess != null)
                {
                    foreach(ChatHistMess blckdChatMess in blockedMess)
                    {
                        // Runs after every row is marked received, so blocked messages are
                        // consumed in the database but never handed to the caller.
                        missedChatHist.Remove(blckdChatMess);
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while marking missed chat as received for extension: {0}", loggedInExtNo));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// Clears the chat history from the db's table where the from is the src and the to is the dst
        /// </summary>
        private void ClearHistory(string query, NpgsqlConnection dbConn, string from, string to)
        {
            try
            {
                //Cretae the clear chat query:
                using (NpgsqlCommand clearChatQuery = new NpgsqlCommand(query, dbConn))
                {
                    // The caller passes one of the two hide queries. Each flips only its own
                    // visibility flag, so the other participant still sees the conversation.
                    clearChatQuery.CommandTimeout = s_maxTimeOutForQuery;

                    // Both hide queries use the same names :from and :to. The direction is set by
                    // where each query places them.
                    AddPrmToDBCommand(clearChatQuery, DbType.String, "from", from);
                    AddPrmToDBCommand(clearChatQuery, DbType.String, "to", to);

                    //Execute the query:
                    clearChatQuery.ExecuteScalar();
                }
            }
            //Log error
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while clearing history for query: {0} from: {1} to: {2}", query, from, to));
                Log.Exception(exc);
            }
        }
        #endregion //Thread and DB Work

        #region Public Functions:
        /// <summary>
        /// This function adds a mess to the chat history.
        /// </summary>
        /// <param name="message">The message to add to db table</param>
        /// <param name="fromUser">The message sender</param>
        /// <param name="toUsrIDs">The message receivers</param>
        /// <param name="notSentIds">The failed destination</param>
        internal void AddMessToDB(string message, string fromUser, int[] toUsrIDs, List<int> notSentIds)
        {
            try
            {
                // Stays null for a multi-user message. In that case the recipients and their
                // delivery flags go in dstDict instead.
                string destination = null;
                Dictionary<string, bool> dstDict = null;
                bool sent = true;

                //Check if th writer th was created already
                if (_messWriterTh == null)
                {
                    // This check has no lock. CreateChatMessWriterTh checks again under the lock,
                    // so at most one writer is started.
                    CreateChatMessWriterTh();
                }

                //Check if mutli user chat or not
                //A multiuser chat
                if (toUsrIDs.Length > 1)
                {
                    //Create a dictionary containing all the distinations together with indication if the mess was received or not
                    dstDict = new Dictionary<string, bool>();
                    // A recipient that is not in the extensions cache is logged and left out. The
                    // message is still queued for the recipients that were found.
                    foreach (int id in toUsrIDs)
                    {
                        //Check if the destination exists in the system:
                        if (ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(id))
                        {
                            //Create a dest entry with indication if the mess was received or not:
                            dstDict[ObjModelLocalCache.SingletonInstance.Extensions[id].Number] = (notSentIds != null && notSentIds.Contains(id)) ? false : true;
                        }
                        else
                        {
                            Log.Error(string.Format("The following user doesn't exists in the system extensions: {0}", id));
                        }
                    }
                }
                //single user chat
                else if (toUsrIDs.Length == 1)
                {
                    // In the single-recipient case, any entry at all in notSentIds marks the
                    // message as not received. The id itself is not compared.
                    if(notSentIds != null && notSentIds.Count > 0)
                    {
                        sent = false;
                    }

                    //Check if the destination exists in the system:
                    if (ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(toUsrIDs[0]))
                    {
                        //Get the destination number
                        destination = ObjModelLocalCache.SingletonInstance.Extensions[toUsrIDs[0]].Number;
                    }
                    else
                    {
                        Log.Error(string.Format("The destination extension doesn't exists in the system extensions: {0}", toUsrIDs[0]));
                        // An unknown single recipient means nothing is queued.
                        return;
                    }
                }
                //Error: no destionations to send chat messeges:
                else
                {
                    Log.Error(string.Format("The destination is empy for source: {0}", fromUser));
                    return;
                }

                //Create a new chat message object:
                ChatHistMess chatMess = new ChatHistMess(fromUser, destination, message, DateTime.UtcNow);
                // When dstDict is not null, the writer ignores To and MessReceived and writes one
                // destination row per dictionary entry.
                chatMess.UserNoToRec = dstDict;
                chatMess.MessReceived = sent;

                //Add messgae to the chat queue:
                lock (_lockObj)
                {
                    _chatMessQueue.Enqueue(chatMess);
                }

                //Allow the thread to write the new message to the db:
                _writeWaitEv.Set();
            }
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while adding message to chat history from user: {0}", fromUser));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function gets the chat history to from destaniction
        /// </summary>
        /// <param name="from">The src chat mess extension</param>
        /// <param name="to">The dst chat mess extension</param>
        /// <returns>Returns the chat history messages</returns>
        internal List<ChatHistMess> GetChatHist(string from, string to)
        {
            List<ChatHistMess> chatHistList = new List<ChatHistMess>();
            try
            {
                //Create new db connection and open it:
                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    // Query methods try only 3 times, up to about 9 seconds, to keep the caller
                    // waiting less than the writer's 20 tries.
                    OpenDBConn(dbConn, 3);
                    
                    //Sert the current thread to an ENG culture:
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                    //Create query:
                    using (NpgsqlCommand getChatHistCom = new NpgsqlCommand(GetMessFromToQuery, dbConn))
                    {
                        getChatHistCom.CommandTimeout = s_maxTimeOutForQuery;

                        //Add query parameters:
                        AddPrmToDBCommand(getChatHistCom, DbType.String, "from", from);
                        AddPrmToDBCommand(getChatHistCom, DbType.String, "to", to);

                        //Prepare the command:
                        getChatHistCom.Prepare();

                        //Execute the command:
                        using (NpgsqlDataReader dr = getChatHistCom.ExecuteReader())
                        {
                            //Build the chat history:
                            BuildChatHisMess(dr, from, to, chatHistList);
                        }
                    }
                }
            }
            //Log error
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while getting chat history from user: {0} to: {1}", from, to));
                Log.Exception(exc);
            }
            // On any error this returns an empty or partial list, never null. The query caps the
            // result at the newest 500 messages.
            return chatHistList;
        }

        /// <summary>
        /// This function gets the chat history missed messages:
        /// </summary>
        /// <param name="loggedInExtNo">The user which we will get the missed messages</param>
        internal List<ChatHistMess> GetMissedChatHist(string loggedInExtNo)
        {
            List<ChatHistMess> chatHistList = new List<ChatHistMess>();
            try
            {
                //Create new db connection and open it:
                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    OpenDBConn(dbConn, 3);

                    //Sert the current thread to an ENG culture:
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                    //Create query:
                    using (NpgsqlCommand getChatHistCom = new NpgsqlCommand(GetMissedChatQuery, dbConn))
                    {
                        getChatHistCom.CommandTimeout = s_maxTimeOutForQuery;

                        //Add query parameters:
                        AddPrmToDBCommand(getChatHistCom, DbType.String, "to", loggedInExtNo);

                        //Prepare the command:
                        getChatHistCom.Prepare();

                        //Execute the command:
                        using (NpgsqlDataReader dr = getChatHistCom.ExecuteReader())
                        {
                            //Build the chat history:
                            BuildMissedChatMess(dr, loggedInExtNo, chatHistList);
                        }
                    }

                    //Mark as received:
                    if (chatHistList != null && chatHistList.Count > 0)
                    {
                        // Marking happens on the same connection after the reader is disposed. A
                        // connection cannot run this update while a reader is still open on it.
                        MarkMissedChatAsRead(loggedInExtNo, chatHistList, dbConn);
                    }
                }
            }
            //Log error
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while getting missed chat history for user: {0}", loggedInExtNo));
                Log.Exception(exc);
            }
            // This list no longer holds blocked messages. It holds at most 500 rows, newest first.
            return chatHistList;
        }

        /// <summary>
        /// This funciton deletes the chats history from and to
        /// </summary>
        /// <param name="from">The chat mess from</param>
        /// <param name="to">The chat mess to</param>
        internal void DeleteChat(string from, string to)
        {
            try
            {
                 //Create new db connection and open it:
                using (NpgsqlConnection dbConn = new NpgsqlConnection(Utils.SingletonInstance.GetConnStr()))
                {
                    OpenDBConn(dbConn, 3);

                    //Delete from dst src:
                    ClearHistory(DelHistFromSrcToDstQuery, dbConn, from, to);

                    //Delete from src dst:
                    ClearHistory(DelHistFromDstToSrcQuery, dbConn, from, to);
                }
            }
            //Log error
            catch (Exception exc)
            {
                Log.Error(string.Format("An error occurred while deleting chat history from user: {0} to: {1}", from, to));
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// This function stops the chat history writer thread
        /// </summary>
        internal void Stop()
        {
            //Try to stop the writer thread
            try
            {
                //Set thread to terminate
                _running = false;

                //Set the event:
                _writeWaitEv.Set();

                //Check if the writer thread was already created:
                if (_messWriterTh != null)
                {
                    //Wait for it to finish, abort it in case it takes allot of time
                    if (!_thFinishEv.WaitOne(20000))
                    {
                        //Abort the writer thread
                        _messWriterTh.Abort();
                    }
                }
            }
            //Log error if it was occurred
            catch (Exception exc)
            {
                Log.Error("An error occurred while stopping chat history manager thread");
                Log.Exception(exc);
            }
        }
        #endregion //Public Functions

        #region Helper Functions:
        /// <summary>
        /// This function gets a polling extension by its id:
        /// </summary>
        /// <param name="id">The ID of the extension</param>
        /// <returns>Return the pol extension</returns>
        private SerializableExtension GetPollingExt(int id)
        {
            //Cehck if the extension exists in the dict
            if (ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(id))
            {
                // A key can exist with a null value. That case falls through to the error below
                // instead of returning null.
                SerializableExtension ext = ObjModelLocalCache.SingletonInstance.Extensions[id];
                if (ext != null)
                {
                    return ext;
                }
            }

            Log.Error(string.Format("Could not find extension for ID: {0}", id));
            throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrNotAvailableErr, 2001);
        }

        /// <summary>
        /// This function gets the polling ext by number
        /// </summary>
        /// <param name="number">The number of the ext to get</param>
        /// <returns>Returns the pol ext by number</returns>
        private SerializableExtension GetPollingExt(string number)
        {
            // A linear scan over all cached extensions. It runs once per missed message, so the
            // cost grows with rows times extensions.
            foreach(SerializableExtension ext in ObjModelLocalCache.SingletonInstance.Extensions.Values)
            {
                if(ext.Number == number)
                {
                    return ext;
                }
            }

            Log.Error(string.Format("Could not find extension for number: {0}", number));
            // 2001 is the code passed with this DomainException. A number that is not found ends
            // the caller's read loop through its catch.
            throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrNotAvailableErr, 2001);
        }

        #endregion //Helper Functions:
    }
}
