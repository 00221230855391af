/*
 * Backs up and restores two call-log tables, callhistory2 and calldetails, as comma-separated text
 * files, and can delete every row of both. Each public operation reinitialises the shared
 * DBManager.Inst with the stored connection string, so SetConxString should be called first. For
 * each table, the matching row parser is placed in the static DumpCSV.mParser just before the
 * DumpCSV call for that table. On backup a parser turns a database row into a text line. On
 * restore it turns a text line into a list of SQL values. Counts from the last operation are left
 * in rowsCH and rowsCD.
 */
using System;
using GenericUtilsNet;
using LoggerNet;
using System.IO;

namespace CallLogsLib
{
    public class CallLogIface
    {
        string mConxStr;
        /// <summary>
        /// Count for callhistory2 from the last backup, restore or clear. It is reset to zero at
        /// the start of each one, so it stays zero when the database check fails.
        /// </summary>
        public int rowsCH;
        /// <summary>
        /// Same as rowsCH, but for calldetails.
        /// </summary>
        public int rowsCD;

        public void SetConxString(string conxstr)
        {
            mConxStr = conxstr;
        }

        public void backup(string path)
        {
            rowsCH = rowsCD = 0;
            DBManager.Inst.Init(mConxStr);

            // Nothing is written unless the database check passes and the target folder exists or
            // could be created; otherwise both counts stay zero.
            if (DBManager.Inst.IsValid() && makeFolder(path))
            {
                // The parser must be swapped before each table call, because DumpCSV holds one
                // static parser that both tables share.
                DumpCSV.mParser = new CallHistoryParser();
                // The file names are combined with the path, with or without a trailing directory separator.
                rowsCH = DumpCSV.BackupTable(Path.Combine(path, "callhistory2.txt"), "callhistory2", "order by idcallhistory2", "*");
                DumpCSV.mParser = new CallDetailsParser();
                rowsCD = DumpCSV.BackupTable(Path.Combine(path, "calldetails.txt"), "calldetails", "order by idcalldetail", "*");
            }
        }

        public void restore(string path)
        {
            rowsCH = rowsCD = 0;
            DBManager.Inst.Init(mConxStr);

            if (DBManager.Inst.IsValid())
            {
                DumpCSV.mParser = new CallHistoryParser();
                rowsCH = DumpCSV.RestoreTable(Path.Combine(path, "callhistory2.txt"), "callhistory2", "");
                DumpCSV.mParser = new CallDetailsParser();
                rowsCD = DumpCSV.RestoreTable(Path.Combine(path, "calldetails.txt"), "calldetails", "");
            }
        }

        public void ClearTables()
        {
            rowsCH = rowsCD = 0;
            DBManager.Inst.Init(mConxStr);
           
            // An empty filter gives no where clause, so every row of both tables is deleted.
            rowsCH = deleteTableRows("callhistory2", "");
            rowsCD = deleteTableRows("calldetails", "");
        }

        /// <summary>
        /// Builds "Delete from &lt;table&gt;", plus " where &lt;filter&gt;;" when filter is
        /// non-empty, and returns whatever ExecCmd returns. Filter must not be null, since its
        /// Length is read.
        /// </summary>
        public int deleteTableRows(string tablename, string filter)
        {
            string sclause = "";
            if (filter.Length > 0)
            {
                sclause = " where " + filter + ";";
            }
            return DBManager.Inst.ExecCmd("Delete from " + tablename + sclause);
        }

        /// <summary>
        /// Wraps value in single quotes and doubles each embedded quote, so it's becomes 'it''s'.
        /// </summary>
        private static string quoteLiteral(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        class CallHistoryParser : DumpCSV.IRowParser
        {

            /// <summary>
            /// Turns one backup line into twelve comma-separated SQL literals for callhistory2. The
            /// line must split into at least twelve comma-separated fields, or indexing throws.
            /// </summary>
            public string restoreXForm(string rowval)
            {
                string retVal = "";
                string[] tokens = rowval.Split(',');

                retVal += quoteLiteral(tokens[0].ToString()) + ",";
                retVal += "'" + tokens[1].ToString().Replace("'", "''") + "',";
                retVal += "'" + tokens[2].ToString().Replace("'", "''") + "',";

                // An empty timestamp field becomes null. Otherwise slashes become dashes and the
                // value is sent as a timestamp literal, so 1/2/3 becomes timestamp '1-2-3'.
                if (tokens[3].ToString().Length == 0)
                {
                    retVal += "null,";
                }
                else
                {
                    retVal += "timestamp '" + tokens[3].ToString().Replace('/', '-').Replace("'", "''") + "',";
                }
                retVal += quoteLiteral(tokens[4].ToString()) + ",";
                retVal += quoteLiteral(tokens[5].ToString()) + ",";
                retVal += quoteLiteral(tokens[6].ToString()) + ",";
                // Fields 7 to 10 may be null. An empty field gives null, a field that is exactly
                // two single quotes is kept as an empty string literal, and anything else is
                // quoted with its quotes doubled.
                for (int i = 7; i < 11; i++)
                {
                    if (tokens[i].Length == 0)
                    {
                        retVal += "null,";
                    }
                    else if (tokens[i] == "''")
                    {
                        retVal += tokens[i].ToString() + ",";
                    }
                    else
                    {
                        retVal += "'" + tokens[i].ToString().Replace("'", "''") + "',";
                    }
                }

                retVal += quoteLiteral(tokens[11].ToString());
                return retVal;
            }

            /// <summary>
            /// Joins each item's ToString with commas and no trailing comma; an empty array gives
            /// an empty string.
            /// </summary>
            public string backupXForm(object[] items)
            {
                string s = "";
                int items_count = items.GetLength(0);
                for (int i = 0; i < items_count; i++)
                {
                    s += items[i].ToString();
                    if (i < items_count - 1) s += ",";
                }
                return s;
            }
        }

        class CallDetailsParser : DumpCSV.IRowParser
        {

            /// <summary>
            /// Produces the same twelve-literal shape as the history parser, with timestamps in
            /// fields 6 and 8, each becoming null when empty.
            /// </summary>
            public string restoreXForm(string rowval)
            {
                string retVal = "";
                string[] tokens = rowval.Split(',');

                retVal += quoteLiteral(tokens[0].ToString()) + ",";
                retVal += quoteLiteral(tokens[1].ToString()) + ",";
                retVal += quoteLiteral(tokens[2].ToString()) + ",";
                retVal += quoteLiteral(tokens[3].ToString()) + ",";

                retVal += "'" + tokens[4].ToString().Replace("'", "''") + "'" + ",";
                retVal += quoteLiteral(tokens[5].ToString()) + ",";
                if (tokens[6].ToString().Length == 0)
                {
                    retVal += "null,";
                }
                else
                {
                    retVal += "timestamp '" + tokens[6].ToString().Replace('/', '-').Replace("'", "''") + "',";
                }
                
                retVal += "'" + tokens[7].ToString().Replace("'", "''") + "'" + ",";

                if (tokens[8].ToString().Length == 0)
                {
                    retVal += "null,";
                }
                else
                {
                    retVal += "timestamp '" + tokens[8].ToString().Replace("'", "''") + "'" + ",";                
                }
            
                retVal += quoteLiteral(tokens[9].ToString()) + ",";
                retVal += quoteLiteral(tokens[10].ToString()) + ",";
                retVal += quoteLiteral(tokens[11].ToString());
                return retVal;
            }

            /// <summary>
            /// Uses the same comma join as CallHistoryParser.backupXForm.
            /// </summary>
            public string backupXForm(object[] items)
            {
                string s = "";
                int items_count = items.GetLength(0);
                for (int i = 0; i < items_count; i++)
                {
                    s += items[i].ToString();
                    if (i < items_count - 1) s += ",";
                }
                return s;
            }
        }

        /// <summary>
        /// Returns true when the folder already exists or was created; any exception is logged and
        /// gives false.
        /// </summary>
        bool makeFolder(string path)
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
    }
}
