/*
 * One parsed history event, stored as a History row. from_kind and to_kind are not set by the
 * constructor; HistoryProcessing.OneLine fills them.
 */
using System;

namespace CallHistoryLib
{
	public class EventData : IEventData
	{
		public cnEvntType eventType;
		public string callid;
		public DateTime dt;
		public string srcDN;
		public string destDN;
		public cnDnKind from_kind;
		public cnDnKind to_kind;
		public string mLine;

		public EventData(int evt, string cid, DateTime dtm, string sDN, string dDN, string ln)
		{
			eventType = (cnEvntType)evt;
			callid = cid;
			dt = dtm;
			srcDN = sDN;
			destDN = dDN;
			mLine = ln;
		}
		/// <summary>
		/// The event type is written as its integer value, quotes in the three text fields are
		/// doubled, and null becomes empty text.
		/// </summary>
		public int DBInsert()
		{
			string s = "insert into History(EventType, EventTime, CallId, CallFrom, CallTo) values (";
			s += (int)eventType + ",'" + FormatSQL.Date(dt) + "','" + (callid ?? "").Replace("'", "''") + "','";
			s += (srcDN ?? "").Replace("'", "''") + "','" + (destDN ?? "").Replace("'", "''") + "')";
		
			return GenericUtilsNet.DBManager.Inst.ExecCmd(s);
		}
	}
}
