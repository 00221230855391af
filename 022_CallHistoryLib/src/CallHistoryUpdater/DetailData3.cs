using System;
using CallHistoryLib;

namespace CallHistoryUpdater
{
	/// <summary>
	/// One leg of a call as built by OneCall3 and stored in CallDetails (DetailData with the end
	/// time and the count of parties on the leg). ExtType holds the char code OneCall3 gives:
	/// 'u' (117) unknown, 'e' (101) outside line, 'k' other.
	/// </summary>
	public class DetailData3
	{
		public int ParentIdx;	// index in mDetails of the previous leg, -1 for none
		public string DestDN;
		public string DestNum;
		public DateTime StartTime;
		public DateTime EndTime;
		public TimeSpan Dur;
		public cnStatus Status;
		public bool IsCompl;
		public DateTime AnswerTime;
		public bool IsMediator;
		public cnSpecType SpecType;
		public int ExtType;
		public string ThruDN;
		public bool Dependant;
		public bool bCallToOutside;
		public bool bFromExtNum;
		public int iIdCallHist;
		public int iNDetail;
		public int iPartyAdded;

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
			if (DestDN.Length == 0)
			{
				if (SpecType == cnSpecType.VM) DestDN = "RMS";
				else if (SpecType == cnSpecType.Queue) DestDN = "QHN";
				else DestDN = "";
			}
			bCallToOutside = false;
			if ((ExtType == 117 && Status != cnStatus.DstUnknown) || (ExtType == 101 && ! bCallFromOutside)) bCallToOutside = true;
		}
	}
}
