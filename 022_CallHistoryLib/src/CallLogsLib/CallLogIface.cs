/*
 * Backs up, restores and empties the call history and related tables through the shared
 * DBManager.Inst, which each operation initialises with the connection string from SetConxString.
 * A backup writes a version line plus XML-encoded rows of eight tables to a temporary file, then
 * zips that file to the given path. A restore asks Version.Get for the version of the given path.
 * Below 800, it reads three comma-separated text files from a folder, and a nested IRowParser
 * turns each line into an SQL value list. Otherwise it unzips the archive and restores the XML.
 * Both branches finish by restarting the id sequences.
 */
using System;
using LoggerNet;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using FolderZipper;
using GenericUtilsNet;

namespace CallLogsLib
{
    public class CallLogIface
    {
        /// <summary>
        /// Null until SetConxString is called, and backup, restore and ClearTables all pass it to
        /// DBManager.Inst.Init.
        /// </summary>
        string mConxStr;
        /// <summary>
        /// Row counts from the last operation, reset at its start. rowsTot is set only by an XML
        /// restore; the other three are set by backup, a text-file restore and ClearTables.
        /// </summary>
        public int rowsCH2;
        public int rowsCH3;
        public int rowsCD;
        public int rowsTot;

        public void SetConxString(string conxstr)
        {
            mConxStr = conxstr;
        }

        /// <summary>
        /// If DBManager reports invalid, nothing is written and all counters stay 0. Only the first
        /// three tables' counts are recorded, and the temporary file name is fixed, so each backup
        /// overwrites the previous one.
        /// </summary>
        public void backup(string path)
        {
            rowsCH2 = rowsCH3 = rowsCD = rowsTot= 0;
            DBManager.Inst.Init(mConxStr);
            if (DBManager.Inst.IsValid())
            {
                string tempfile = Path.GetTempPath() + defaultname;
                StreamWriter fw = new StreamWriter(tempfile);
                fw.WriteLine(Version.Set(900));
                rowsCH2 = BackupXmlEnc.Backup(fw, "callhistory2", "order by idcallhistory2", "*");
                rowsCH3 = BackupXmlEnc.Backup(fw, "callhistory3", "order by idcallhistory3", "*");
                rowsCD = BackupXmlEnc.Backup(fw, "calldetails", "order by idcalldetail", "*");

                BackupXmlEnc.Backup(fw, "callcent_queuecalls", "order by idcallcent_queuecalls", "*");
                BackupXmlEnc.Backup(fw, "callcent_ag_dropped_calls", "order by idcallcent_ag_dropped_calls", "*");
                BackupXmlEnc.Backup(fw, "callcent_ag_queuestatus", "order by idcallcent_ag_queuestatus", "*");

                BackupXmlEnc.Backup(fw, "chat_history_mess", "order by id_chat_history", "*");
                BackupXmlEnc.Backup(fw, "chat_dest2chat_mess", "order by id_chat_dest2chat_mess", "*");

                // Closing the StreamWriter flushes its buffer, so this must come before the file
                // is added to the archive or trailing rows would be missing.
                fw.Close();
                ZipUtil.OpenArchive(path, "");
                // The entry is named defaultname, the same name restore reads back from the
                // temporary folder after unzipping.
                ZipUtil.AddEntry(defaultname, tempfile);
                ZipUtil.CloseArchive();
            }
        }

        public void restore(string path)
        {
            rowsCH2 = rowsCH3 = rowsCD = rowsTot = 0;
            DBManager.Inst.Init(mConxStr);
            if (DBManager.Inst.IsValid())
            {
                int iver = Version.Get(path);
                // Versions below 800 treat path as a folder holding callhistory2.txt,
                // callhistory3.txt and calldetails.txt.
                if (iver < 800)
                {
                    if (path.Length > 0)
                    {
                        char c = path[path.Length - 1];
                        // Adds a trailing backslash unless the path already ends in '/' or '\';
                        // for example "C:\bak" becomes "C:\bak\".
                        if (!c.Equals('/') && !path[path.Length - 1].Equals('\\'))
                            path = path + @"\";
                    }
                    // DumpCSV.mParser is a static field, so each table gets its own parser
                    // assigned just before its RestoreTable call.
                    DumpCSV.mParser = new CallHistoryParser2();
                    rowsCH2 = DumpCSV.RestoreTable(Path.Combine(path, "callhistory2.txt"), "callhistory2", "");
                    DumpCSV.mParser = new CallHistoryParser3();
                    rowsCH3 = DumpCSV.RestoreTable(Path.Combine(path, "callhistory3.txt"), "callhistory3", "");
                    DumpCSV.mParser = new CallDetailsParser(); ;
                    rowsCD = DumpCSV.RestoreTable(Path.Combine(path, "calldetails.txt"), "calldetails", "");
    }
    else
    {
                    string tempf = Path.GetTempPath();
                    // Extracts the archive into the system temporary folder, where the XML restore
                    // expects to find defaultname.
                    ZipUtil.UnZipFiles(path, tempf, "", false);
                    rowsTot = BackupXmlEnc.Restore(tempf + defaultname);
                    try
                    {
                        // Applies only when the version is exactly 800. The empty catch lets a
                        // failing UPDATE pass silently so the sequence reset still runs.
                        if (iver == 800)
                        {
                            DBManager.Inst.ExecCmd("UPDATE CallHistory3 SET lastdialednumber=dialednumber WHERE (lastdialednumber is null) OR (lastdialednumber='') OR (dialednumber LIKE '%(%)%');");
                        }
                    }
                    catch
                    {
      }
                }
                // Runs after either branch so that new rows get ids above those just restored.
                UpdateSequences();
            }
        }

        /// <summary>
        /// Unlike backup and restore, this does not check IsValid before deleting, and an empty
        /// filter removes every row of each table.
        /// </summary>
        public void ClearTables()
        {
            rowsCH2 = rowsCH3 = rowsCD = 0;
            DBManager.Inst.Init(mConxStr);
            rowsCH2 = deleteTableRows("callhistory2", "");
            rowsCH3 = deleteTableRows("callhistory3", "");
            rowsCD = deleteTableRows("calldetails", "");
            deleteTableRows("callcent_queuecalls", "");
            deleteTableRows("callcent_ag_dropped_calls", "");
            deleteTableRows("callcent_ag_queuestatus", "");
            deleteTableRows("chat_history_mess", "");
            deleteTableRows("chat_dest2chat_mess", "");
        }

        /// <summary>
        /// A non-empty filter such as "id&gt;5" on calldetails gives "Delete from calldetails where
        /// id&gt;5;". An empty filter gives "Delete from calldetails" with no semicolon. The return
        /// value is whatever ExecCmd reports.
        /// </summary>
        public int deleteTableRows(string tablename, string filter)
        {
            string ff = "";
            if (filter.Length > 0)
            {
                ff = " where " + filter + ";";
            }
            return DBManager.Inst.ExecCmd("Delete from " + tablename + ff);
        }

        public DBManager GetConnection()
        {
            return DBManager.Inst;
        }

        /// <summary>
        /// Only the six tables listed here have their sequences restarted; callhistory2 and
        /// callhistory3 are not touched.
        /// </summary>
        public void UpdateSequences()
        {
            UpdateSequence("calldetails", "idcalldetail", "sqCallDetail");
            UpdateSequence("callcent_ag_dropped_calls", "idcallcent_ag_dropped_calls", "scallcent_ag_dropped_calls");
            UpdateSequence("callcent_ag_queuestatus", "idcallcent_ag_queuestatus", "scallcent_ag_queuestatus");
            UpdateSequence("callcent_queuecalls", "idcallcent_queuecalls", "scallcent_queuecalls");
            UpdateSequence("chat_dest2chat_mess", "id_chat_dest2chat_mess", "schat_dest2chat_mess");
            UpdateSequence("chat_history_mess", "id_chat_history", "schat_history_mess");
        }

        private void UpdateSequence(string tableName, string primaryKeyName, string seqName)
        {
            // An empty table yields a null maximum, whose text is "", so the conversion below
            // throws, maxID stays 0 and no ALTER is issued. A maximum of 41 restarts the sequence
            // with 42.
            DataSet dsResults = DBManager.Inst.ExecQuery(string.Format("select max({0}) from {1};", primaryKeyName, tableName));

            // The query result is trusted only when DBManager left no error message.
            if (string.IsNullOrEmpty(DBManager.Inst.mErrorMsg) && dsResults != null)
            {
                int maxID = 0;
                try
                {
                    maxID = Convert.ToInt32(dsResults.Tables[0].Rows[0].ItemArray[0].ToString()) + 1;
                }
                catch { }

                if (maxID > 0)
                {
                    DBManager.Inst.ExecCmd(string.Format("ALTER SEQUENCE {0} RESTART WITH {1};",
                        seqName, maxID.ToString()));
                }
            }
        }

        /// <summary>
        /// Logs the exception and returns false when the directory cannot be created; an existing
        /// directory returns true.
        /// </summary>
        private bool makeFolder(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
            return true;
        }

        const string defaultname = "CallHistoryTablesBackup.xml";

        /// <summary>
        /// Doubles each single quote and wraps the text in quotes; for example O'Neil becomes
        /// 'O''Neil'.
        /// </summary>
        private static string SqlText(string entry)
        {
            return "\'" + entry.Replace("\'", "\'\'") + "\'";
        }

        /// <summary>
        /// Empty text becomes null, and "null" and invariant-culture numbers go through unquoted.
        /// </summary>
        private static string SqlValue(string entry)
        {
            decimal number;
            if (entry.Length == 0)
            {
                return "null";
            }
            // Trim is used only for the "null" test. The number test runs on the untrimmed entry
            // with NumberStyles.Float, so "1e3" and " 7 " pass unquoted, while "12,5" is quoted
            // because thousands separators are not allowed.
            if (string.Equals(entry.Trim(), "null", StringComparison.OrdinalIgnoreCase)
                || decimal.TryParse(entry, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return entry;
            }
            return SqlText(entry);
        }

        /// <summary>
        /// Expects at least 12 comma-separated fields; fewer throws IndexOutOfRangeException and
        /// extras are ignored.
        /// </summary>
        private class CallHistoryParser2 : IRowParser
        {
            string ToDBDate(string entry)
            {
                if (entry.Length == 0)
                {
                    return "null";
                }
                // An empty field becomes SQL null; otherwise slashes become hyphens and the text
                // is emitted as a timestamp literal.
                return "timestamp " + SqlText(entry.Replace('/', '-'));
            }

            string ToDBStr(string entry)
            {
                if (entry.Length == 0)
                {
                    return "null";
                }
                // A field that already holds two quote characters is emitted as an empty SQL
                // string, instead of being quoted again into ''''''.
                if (entry == "\'\'")
                {
                    return "\'\'";
                }
                return SqlText(entry.ToString());
            }

            public string restoreXForm(string rowval)
            {
                string xformstr = "";

                string rowstr = rowval;
                string[] items = rowstr.Split(',');

                // Fields 0 and 4 to 6 and 11 go through SqlValue, fields 1 and 2 are always quoted
                // (so empty gives ''), field 3 is a timestamp, and fields 7 to 10 use ToDBStr.
                xformstr = xformstr + SqlValue(items[0].ToString()) + ",";    // call id
                xformstr = xformstr + SqlText(items[1].ToString()) + ",";
                xformstr = xformstr + SqlText(items[2].ToString()) + ",";
                xformstr = xformstr + ToDBDate(items[3].ToString()) + ",";   // connectdt
                xformstr = xformstr + SqlValue(items[4].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[5].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[6].ToString()) + ",";

                for (int i = 7; i < 11; ++i)
                {
                    xformstr = xformstr + ToDBStr(items[i]) + ",";
                }
                xformstr = xformstr + SqlValue(items[11].ToString());
                return xformstr;
            }

            /// <summary>
            /// Every item, the last included, is followed by a comma; for example {1, "a"} gives
            /// "1,a,". A null item would throw on ToString.
            /// </summary>
            public string backupXForm(object[] items)
            {
                string res = "";
                int itclen = items.GetLength(0);
                for (int i = 0; i < itclen; ++i)
                {
                    res = res + items[i].ToString();
                    if (i < itclen) res = res + ",";
                }
                return res;
            }
        }

        /// <summary>
        /// Expects at least 24 comma-separated fields, indexes 0 to 23.
        /// </summary>
        private class CallHistoryParser3 : IRowParser
        {
            public string ToDBDate(string entry)
            {
                if (entry.Length == 0)
                {
                    return "null";
                }
                return "timestamp " + SqlText(entry.Replace('/', '-'));
            }

            public string ToDBStr(string entry)
            {
                if (entry.Length == 0)
                {
                    return "null";
                }
                if (entry == "\'\'")
                {
                    return "\'\'";
                }
                return SqlText(entry.ToString());
            }

            public string restoreXForm(string rowval)
            {  
                // Removes the comma inside this one value so the comma split below keeps the later
                // fields in their column positions.
                rowval = rowval.Replace("Netherlands, The", "Netherlands");
                string xformstr = "";
                string rowstr = rowval;
                string[] items = rowstr.Split(',');

                xformstr = xformstr + SqlValue(items[0].ToString()) + ",";    // id
                xformstr = xformstr + SqlText(items[1].ToString()) + ",";
                // Fields 2 to 4 are timestamps, field 5 is always quoted, fields 6 to 10 go
                // through SqlValue, and fields 11 to 23 go through ToDBStr.
                xformstr = xformstr + ToDBDate(items[2].ToString()) + ",";   // starttime
                xformstr = xformstr + ToDBDate(items[3].ToString()) + ",";
                xformstr = xformstr + ToDBDate(items[4].ToString()) + ",";
                xformstr = xformstr + SqlText(items[5].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[6].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[7].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[8].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[9].ToString()) + ",";
                xformstr = xformstr + SqlValue(items[10].ToString()) + ",";
                for (int i = 11; i < 19; ++i)
                {
                    xformstr = xformstr + ToDBStr(items[i]) + ",";
                }
                xformstr = xformstr + ToDBStr(items[19].ToString()) + ",";
                xformstr = xformstr + ToDBStr(items[20].ToString()) + ",";
                xformstr = xformstr + ToDBStr(items[21]) + ",";
                xformstr = xformstr + ToDBStr(items[22]) + ",";
                xformstr = xformstr + ToDBStr(items[23].ToString());

                return xformstr;
            }
            public string backupXForm(object[] items)
            {
                string res = "";
                int itclen = items.GetLength(0);
                for (int i = 0; i < itclen; ++i)
                {
                    res = res + items[i].ToString();
                    if (i < itclen) res = res + ",";
                }
                return res;
            }
        }

        /// <summary>
        /// Expects at least 13 fields. Field 0 is ignored and the id is drawn from sqCallDetail, so
        /// restored rows get new ids; UpdateSequences later restarts that sequence above the
        /// highest id.
        /// </summary>
        private class CallDetailsParser : IRowParser
        {
            public string restoreXForm(string rowval)
            {
                string res = "";
                string rowstr = rowval;
                string[] items = rowstr.Split(',');

                res = res + "nextval(\'sqCallDetail\'::regclass),";          // 1
                res = res + SqlValue(items[1].ToString()) + ",";         // appcallid  2
                res = res + SqlValue(items[2].ToString()) + ",";         // callcontrolid  3
                res = res + SqlValue(items[3].ToString()) + ",";     // type   4
                res = res + SqlText(items[4].ToString()) + ",";     // parameter  5
                res = res + SqlValue(items[5].ToString()) + ",";     // param_ext  6

                if (items[6].ToString().Length == 0)
                {
                    res = res + "null,";
                }
                else
                {
                    // action_time has its slashes turned into hyphens before it becomes a
                    // timestamp literal.
                    res = res + "timestamp " + SqlText(items[6].ToString().Replace('/', '-')) + ",";  // action_time 7
                }



                res = res + SqlText(items[7].ToString()) + ",";     // dn 8
                if (items[8].ToString().Length == 0)
                {
                    res = res + "null,";
                }
                else
                {
                    // Unlike action_time, postdial_time keeps its text unchanged inside the
                    // timestamp literal.
                    res = res + "timestamp " + SqlText(items[8].ToString()) + ",";  // postdial_time 9
                }

                res = res + SqlValue(items[9].ToString()) + ",";     // campaign_id 10
                res = res + SqlValue(items[10].ToString()) + ","; //callto_callid 11
                res = res + SqlValue(items[11].ToString()) + ","; //pstn_callid 12
                // Always quoted, so an empty event code is stored as an empty string rather than
                // null.
                res = res + SqlText(items[12].ToString()); // event_code 13

                return res;
            }

            /// <summary>
            /// Same comma join as the other parsers: each item, the last one too, is followed by a
            /// comma.
            /// </summary>
            public string backupXForm(object[] items)
            {
                string res = "";
                int itclen = items.GetLength(0);
                for (int i = 0; i < itclen; ++i)
                {
                    res = res + items[i].ToString();
                    if (i < itclen) res = res + ",";
                }
                return res;
            }
        }
    }
}
