using System;
using CallHistoryLib;
using GenericUtilsNet;

namespace CallHistoryUpdater
{
	/// <summary>
	/// Per-call values OneCall3 derives from the events (DerivedInfo plus answer/end times, caller
	/// ID and numbers, recording, billing and group-answer values). The field names are the binds
	/// of the CDR template tags.
	/// </summary>
	public class DerivedInfo3 : DerivedInfo
	{
		public DateTime tmCallAnswered;
		public DateTime tmCallEnded;
		public TimeSpan tmDuration;
		public string sCallerID = "";
		public string sDialedNumber = "";
		public string sLastCallerID = "";
		public string sLastDialedNumber = "";
		public string sRecFile = "";
		public string sBillPrefix = "";
		public string sBillRateName = "";
		public double fRate;
		public double fTotalCost;
		public int iMediaType;
		public int iNumDetails;
		public int iGrpAnswer;
		public int iPartyAdded;
		public cnDnKind eGroupType;
		public bool bCallFromExtNum;
		public bool bMakeCallOrigin;
		public bool bBoomerangInvolved;
		public bool bENDCALL;

		/// <summary>
		/// Inserts the callhistory3 row of this call; returns the rows written, -1 on error.
		/// </summary>
		public int CallHistory_Write()
		{
			const string sql = "insert into callhistory3 (idcallhistory3, callid, duration, starttime, answertime, endtime, from_no, to_no, group_no, line_no, is_answ, is_fail, is_compl, is_fromoutside, callerid, dialednumber, lastcallerid, lastdialednumber, mediatype, rate, totalcost, billprefix, billratename, numdetails, grpanswdetail, recfile) "
				+ "values (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25)";
			object[] vals = { nHistoryID, sRecCallID, tmDuration, tmCallStart, DateOrNull(tmCallAnswered), DateOrNull(tmCallEnded),
				sCallFrom, sCallTo, sGroupNum, sLineNum, bIsAnswered, bIsFailed, bIsCompleted, bCallFromOutside,
				sCallerID, sDialedNumber, sLastCallerID, sLastDialedNumber, iMediaType, fRate, fTotalCost,
				sBillPrefix, sBillRateName, iNumDetails, iGrpAnswer, sRecFile };
			int rows = DBManager.Inst.ExecCmd(sql, vals);
			if (rows < 0)
			{
				LoggerNet.Log.Error("callhistory3 insert failed for call " + sRecCallID);
			}
			return rows;
		}

		private static object DateOrNull(DateTime d)
		{
			return d.Ticks == 0 ? (object)DBNull.Value : d;
		}
	}
}
