/*
 * One parsed log event: its type, time, call id and the two party numbers, plus the raw line so it
 * can be written back to the log later. DBInsert stores the event as a row of the History table.
 */
using System;
using GenericUtilsNet;

namespace CallHistoryUpdater
{
    public class EventData : IEventData
    {
        public cnEvntType eventType;
        public String callid;
        public DateTime dt;
        public String srcDN;
        public String destDN;
        public cnDnKind from_kind;
        public cnDnKind to_kind;
        public string mLine;

        public EventData(int evt, String cid, DateTime dtm, string sDN, string dDN, string ln)
        {
            // The integer is cast to the enum without any range check.
            eventType = (cnEvntType)evt;
            callid = cid;
            dt = dtm;
            srcDN = sDN;
            destDN = dDN;
            mLine = ln;
        }

        public int DBInsert()
        {
            string cmd = "insert into History(EventType, EventTime, CallId, CallFrom, CallTo) values (";

            // Each text field goes through SqlText.Escape before it is placed inside quotes.
            cmd += (int)eventType + ",'" + FormatSQL.Date(dt) + "','" + SqlText.Escape(callid) + "','" + SqlText.Escape(srcDN) + "','" + SqlText.Escape(destDN) + "')";
            return DBManager.Inst.ExecCmd(cmd);
        }
    }
}
