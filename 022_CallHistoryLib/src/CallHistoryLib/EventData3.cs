using System;

namespace CallHistoryLib
{
	/// <summary>
	/// Marker for the events a parser hands to IHistoryProcessing.OneLine.
	/// </summary>
	public interface IEventData
	{
	}

	/// <summary>
	/// One event of callhistory.log as read by CallLogParser3. HistoryProcessing3 fills from_kind
	/// and to_kind from the DN allocation table; internalID is the order of arrival and breaks
	/// ties between equal times.
	/// </summary>
	public class EventData3 : IEventData
	{
		public cnEvntType eventType;
		public string callid;
		public DateTime dt;
		public string srcDN;
		public string destDN;
		public cnDnKind from_kind;
		public cnDnKind to_kind;
		public string callerID;
		public string dialedNumber;
		public int callType;
		public long internalID;
		public string mLine;

		public EventData3(int evt, string cid, DateTime dtm, string sDN, string dDN, string sCallerID, string sDialedNumber, int nCallType, long nInternalID, string ln)
		{
			eventType = (cnEvntType)evt;
			callid = cid;
			dt = dtm;
			srcDN = sDN;
			destDN = dDN;
			callerID = sCallerID;
			dialedNumber = sDialedNumber;
			callType = nCallType;
			internalID = nInternalID;
			mLine = ln;
		}
	}
}
