/*
 * One leg of a call, written as a CallDetails row. Finalize must run before DBInsert, since it
 * sets the history id, the detail number and the outside flag that DBInsert writes.
 */
using System;
using System.Collections.Generic;

namespace CallHistoryLib
{
	public class DetailData
	{
		public int ParentIdx;	// index in mDetails of the prvious call
		public string DestDN;
		public string DestNum;
		public DateTime StartTime;
		public TimeSpan Dur;
		public cnStatus Status;
		public bool IsCompl;
		public DateTime AnswerTime;
		public bool IsMediator;
		public cnSpecType SpecType;
		public int ExtType;	// original dst_type
		public string ThruDN;	// what number lead us to the current one
		public bool Dependant;	//this call was initiated by some service - don't count for this, display parent only
		public bool bCallToOutside;
		public bool bFromExtNum;
		public int iIdCallHist;
		public int iNDetail;

		/// <summary>
		/// Detail numbers are stored 1-based, so a ParentIdx of -1 (no parent) becomes 0. Zero
		/// AnswerTime ticks become SQL null, Dur is written as TimeSpan text such as 00:01:05, and
		/// booleans as True or False.
		/// </summary>
		public int DBInsert()
		{
			string strAnswerTime = "null";
			if (AnswerTime.Ticks != 0) strAnswerTime = "'" + FormatSQL.Date(AnswerTime) + "'";

			string cmd = "insert into CallDetails (IdCallHistory2, DetailNum, ";
			cmd += "ParentDetailNum, Dest_num, StartTime,";
			cmd += "Dur, AnswerTime, Status, Is_Compl, SpecDstType, is_tooutside) values (";
			cmd += iIdCallHist + "," + (iNDetail+1);
			cmd += "," + (ParentIdx+1) + ",'" + (DestDN ?? "").Replace("'", "''") + "','" + FormatSQL.Date(StartTime) + "','";
			cmd += Dur + "'," + strAnswerTime + ",";
			cmd += ((int)Status).GetHashCode() + "," + IsCompl + ",";
			cmd += ((int)SpecType).GetHashCode() + "," + bCallToOutside + ");";
			return GenericUtilsNet.DBManager.Inst.ExecCmd(cmd);
		}
		public void Finalize(int nIdCallHist, int iDetail, bool bCallFromOutside)
		{
			bFromExtNum = bCallFromOutside;
			iIdCallHist = nIdCallHist;
			iNDetail = iDetail;
			// DestDN must not be null here; an empty one is filled from SpecType, and stays empty
			// for any other type.
			if (DestDN.Length == 0)
			{
				if (SpecType == cnSpecType.VM) DestDN = "RMS";
				else if (SpecType == cnSpecType.Queue) DestDN = "QHN";
				else DestDN = "";
			}
			bCallToOutside = false;
			// Depends on the caller's flag, so ExtType 101 counts as outside only for a call that
			// did not come from outside.
			if ((ExtType == 117 && Status != cnStatus.DstUnknown) || (ExtType == 101 && ! bCallFromOutside)) bCallToOutside = true;
		}
	}
}
