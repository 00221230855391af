/*
 * Holds one leg of a call, meaning a destination the call reached while it was routed, and writes
 * it as a CallDetails row. OneCall creates and updates these legs in its list. ParentIdx links
 * each leg to another entry of that same list.
 */
using System;
using System.Collections.Generic;

namespace CallHistoryUpdater
{
    public class DetailData
    {
        /// <summary>
        /// Zero-based index of the parent leg in OneCall's list, or -1 when the leg has no parent.
        /// </summary>
        public int ParentIdx;
        public String DestNum;
        public DateTime StartTime;
        public TimeSpan Dur;
        public cnStatus Status;
        public bool IsCompl;
        public DateTime AnswerTime;
        public bool IsMediator;
        public cnSpecType SpecType;
        /// <summary>
        /// Holds the character code of the kind letter that OneCall passes in: 'e' is 101, 'u' is
        /// 117 and 'k' is 107.
        /// </summary>
        public int ExtType;
        public string ThruDN;
        public bool Dependant;

        /// <summary>
        /// nIdCallHist ties the row to its callhistory2 row. iDetail is this leg's zero-based
        /// position in the list. The return value is whatever ExecCmd returns.
        /// </summary>
        public int DBInsert(int nIdCallHist, int iDetail, bool bCallFromExtNum)
        {
            string DestNumT = DestNum;
            // A leg with an empty number is stored under the sign text of its special type.
            // Voicemail and queue have a sign text; any other type stays empty.
            if (DestNumT.Length == 0)
            {
                DestNumT = GetSpecType_Sgn(SpecType);
            }
            bool bTooOutside = false;
            bool bCallFromExtNumT = bCallFromExtNum;
            // For 'e' legs, is_tooutside is set only when the caller was not an external number.
            // For 'u' legs, it is set whenever the status is anything other than DstUnknown.
            if (ExtType == 101)
            {
                if (bCallFromExtNumT == true)
                {
                    bCallFromExtNumT = false;
                }
                else
                {
                    bTooOutside = true;
                }
            }
            else if (ExtType == 117)
            {
                if (Status != cnStatus.DstUnknown)
                {
                    bTooOutside = true;
                }
            }

            // A zero AnswerTime means the leg was never answered, so it is written as SQL null.
            string AnswTimeT = "null";
            if (AnswerTime.Ticks != 0)
            {
                AnswTimeT = "'" + FormatSQL.Date(AnswerTime) + "'";
            }

            string cmd = "insert into CallDetails (IdCallHistory2, DetailNum, ParentDetailNum, Dest_num, StartTime,";
            cmd += "Dur, AnswerTime, Status, Is_Compl, SpecDstType, is_tooutside) values (";
            // Indexes become one-based here, so a root leg's parent of -1 is stored as 0.
            cmd += nIdCallHist + "," + (iDetail+1) + "," + (ParentIdx+1) + ",'" + SqlText.Escape(DestNumT) + "','" + FormatSQL.Date(StartTime) + "','";
            cmd += Dur + "'," + AnswTimeT + "," + Status.GetHashCode() + "," + IsCompl + "," + SpecType.GetHashCode() + "," + bTooOutside + ");";

            return DBManager.Inst.ExecCmd(cmd);
        }


        public string GetSpecType_Sgn(cnSpecType nSpecType)
        {
            if (nSpecType == cnSpecType.VM)
            {
                return "RMS";
            }
            else if (nSpecType == cnSpecType.Queue)
            {
                return "QHN";
            }
            return "";
        }
    }
}
