/*
 * Collects every event of one call and replays them in list order. This builds a summary in mDI
 * and a list of DetailData legs, which are then written to callhistory2 and CallDetails. For each
 * event, the current from and to fields are updated first. The event type then decides whether a
 * leg is added, a leg's status changes, or all legs are closed. Legs point to their parents by
 * index, and status changes travel along these links. A call is written once Disconnected was seen
 * or it began over 12 hours ago. Otherwise its raw lines are appended back to the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LoggerNet;
using GenericUtilsNet;
using System.Data;

namespace CallHistoryUpdater
{
    class OneCall : IOneCall
    {
        /// <summary>
        /// Call legs in the order they were created. ParentIdx values are indexes into this list,
        /// so entries must not be removed or reordered.
        /// </summary>
        public List<DetailData> mDetails;
        /// <summary>
        /// Events in the order Process reads them. SortEvents reorders them by time.
        /// </summary>
        public List<EventData> mEvents;
        /// <summary>
        /// Running summary shared by every method here. Process fills it, and the write methods
        /// read it.
        /// </summary>
        public DerivedInfo mDI;
        private string csSpecMenu_RecMsg = "RecordMessage";
        private const string csMakeCall = "MakeCall";
        private const string csSpecMenu_MsgQueue = "QueueHandler";

        public OneCall()
        {
            mDetails = new List<DetailData>();
            mDetails.Capacity = 2;
            mEvents = new List<EventData>();
            mEvents.Capacity = 10;
            mDI = new DerivedInfo();
        }

        /// <summary>
        /// Reads the events in order. Flags in mDI such as bFirstConnect, bIsCompleted and
        /// sCallFrom carry state from one event to the next.
        /// </summary>
        public void Process()
        {
            mDI.bFirstConnect = true;
            // With no events, nothing is written and nothing is reposted.
            if(mEvents.Count == 0)
            {
                return;
            }

            // The new ID is the table's current maximum plus one, read at the moment of
            // processing.
            mDI.nHistoryID = GetMaxHistID() + 1;
            mDI.sRecCallID = mEvents[0].callid;
            // tmCallStart is the first event's time in list order. It is the earliest time only if
            // the list was sorted.
            mDI.tmCallStart = mEvents[0].dt;
            DateTime tmMin, tmMax;
            tmMin = tmMax = mDI.tmCallStart;
            foreach (EventData evt in mEvents)
            {
                if (tmMin > evt.dt)
                {
                    tmMin = evt.dt;
                }
                if (tmMax < evt.dt)
                {
                    tmMax = evt.dt;
                }
                // These are overwritten by each event, so they always describe the event being
                // handled.
                mDI.sFldCallFrom = evt.srcDN;
                mDI.sFldCallTo = evt.destDN;

                // When the source is an external line, its target is kept as the special call-to
                // number. GetCallDN later substitutes this number for voicemail and queue DNs.
                if (evt.from_kind == cnDnKind.ExtrnLine)
                {   // src is ext line
                    mDI.sCallToSpecial = mDI.sFldCallTo;
                }
                else if (evt.from_kind == cnDnKind.SpecialMenu)
                { // src is special menu
                    mDI.sCallToSpecial = mDI.sFldCallTo;
                    mDI.bSpecMenuIsVM = false;
                    // A PartyAdded from the special menu that has a known target sets
                    // bSpecMenuIsVM and shows the source as RecordMessage.
                    if (evt.eventType == cnEvntType.PartyAdded && mDI.sCallToSpecial.Length > 0)
                    {
                        mDI.bSpecMenuIsVM = true;
                        mDI.sFldCallFrom = csSpecMenu_RecMsg;
                    }
                }
                if (mDI.bSpecMenuIsVM && evt.to_kind == cnDnKind.SpecialMenu)
                {
                    mDI.sFldCallTo = csSpecMenu_RecMsg;
                }
                else if (evt.to_kind == cnDnKind.SpecialMenu && evt.eventType == cnEvntType.Connecting)
                {
                    mDI.sFldCallTo = csSpecMenu_RecMsg;
                }

                // Runs before the event is handled, so every open leg's duration reaches this
                // event's time.
                Details_Update_Duration(evt.dt);

                // Only the first group and line numbers found are kept. If both sides qualify
                // within one event, the from side wins because it is checked second.
                if (mDI.sGroupNum.Length == 0)
                {
                    if (evt.to_kind == cnDnKind.RingGroup || evt.to_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallTo;
                    }
                    if (evt.from_kind == cnDnKind.RingGroup || evt.from_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallFrom;
                    }
                }
                if (mDI.sLineNum.Length == 0)
                {
                    if (evt.to_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallTo;
                    }
                    if (evt.from_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallFrom;
                    }
                }

                // check if connect to agent
                if (mDI.bFirstConnect && evt.from_kind == cnDnKind.Queue && mDI.sFldCallTo.Length > 0 && mDI.sFldCallTo[0] == 'Q')
                {
                    // This is set when a queue makes the first connection to a DN starting with Q.
                    // Once set, only the first leg is written at the end.
                    mDI.bConnectToAgent = true;
                }

                if (evt.eventType == cnEvntType.Connecting)
                {
                    // The caller is fixed by the first Connecting or CallEstablished event. A
                    // source of unknown kind counts as an external number. Unknown and
                    // external-line sources both count as outside callers.
                    if (mDI.sCallFrom.Length == 0)
                    {
                        mDI.sCallFrom = mDI.sFldCallFrom;
                        mDI.bCallFromOutside = false;
                        if (evt.from_kind == cnDnKind.Unknown || evt.from_kind == cnDnKind.ExtrnLine)
                        {
                            mDI.bCallFromOutside = true;
                        }
                        mDI.bCallFromExtNum = false;
                        if (evt.from_kind == cnDnKind.Unknown)
                        {
                            mDI.bCallFromExtNum = true;
                        }
                    }
                    if (mDI.sCallTo.Length == 0)
                    {
                        mDI.sCallTo = evt.destDN;
                    }

                    // A leg is added only on the first Connecting event, and only when no agent
                    // connect was seen and the source kind is known.
                    if (mDI.bFirstConnect)
                    {
                        if (mDI.bConnectToAgent == false)
                        {
                            if (evt.from_kind != cnDnKind.Unknown) // if FROM unknown, handle in PartyAdded
                            {
                                mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, evt.to_kind, mDI.sCallTo);
                                if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType))
                                {
                                    // A leg is never created for the caller itself.
                                    if (mDI.recCall_Reg.sDN != mDI.sCallFrom)
                                    {
                                        bool bMediator = false;
                                        // Ring groups and unknown parties become mediators, so
                                        // later legs can be placed under them.
                                        if (evt.to_kind == cnDnKind.RingGroup || evt.from_kind == cnDnKind.Unknown || evt.to_kind == cnDnKind.Unknown)
                                        {
                                            bMediator = true;
                                        }
                                        // Kind letter for the leg: 'u' for an unknown target, 'e'
                                        // for an external line, otherwise 'k'.
                                        char chExtType = 'k';
                                        if (evt.to_kind == cnDnKind.Unknown)
                                        {
                                            chExtType = 'u';
                                        }
                                        else if (evt.to_kind == cnDnKind.ExtrnLine)
                                        {
                                            chExtType = 'e';
                                        }
                                        Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, "", evt.dt, bMediator, chExtType);
                                    }
                                }
                            }
                        }
                    }
                    // Cleared on every Connecting event, so any later Connecting event skips the
                    // leg creation above.
                    mDI.bFirstConnect = false;
                    
                }
                else if (evt.eventType == cnEvntType.PartyAdded)
                {
                    // Registers the party named on the from side. A special DN resolves to
                    // sCallToSpecial.
                    mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType))
                    {
                        if (mDI.recCall_Reg.sDN != mDI.sCallFrom && mDI.sCallFrom != mDI.recCall_Reg.sDN)
                        {
                            mDI.bEmptyCall = false;

                            string sThruDN = "";

                            // The through-number is set only when the external line's special
                            // number equals the caller.
                            if (evt.from_kind == cnDnKind.ExtrnLine)
                            {
                                if (mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial == mDI.sCallFrom)
                                {
                                    sThruDN = mDI.sCallToSpecial;
                                }
                            }

                            bool bMediator = false;
                            if (evt.from_kind == cnDnKind.RingGroup)
                            {
                                bMediator = true;
                            }
                            char chExtType = 'u';
                            if (evt.from_kind == cnDnKind.ExtrnLine)
                            {
                                chExtType = 'e';
                            }
                            else
                            {
                                chExtType = 'k';
                            }
                            Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, sThruDN, evt.dt, bMediator, chExtType);

                            // When the special target differs from the caller, it gets a leg of
                            // its own. That leg becomes a dependant child of the added leg, so it
                            // is closed as not answered if that parent completes first.
                            if (evt.from_kind == cnDnKind.ExtrnLine && mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial != mDI.sCallFrom)
                            {
                                Details_AddNew(mDI.sCallToSpecial, cnSpecType.None, "", evt.dt, false, 'u');
                                Details_SetParent(mDI.sCallToSpecial, mDI.recCall_Reg.sDN, true);
                            }
                        }
                    }
                }
                else if (evt.eventType == cnEvntType.CallEstablished)
                {
                    // An answer clears any failure recorded earlier.
                    mDI.bIsAnswered = true;
                    mDI.bIsFailed = false;
                    mDI.bEmptyCall = false;

                    if (mDI.sCallFrom.Length == 0)
                    {
                        mDI.sCallFrom = mDI.sFldCallFrom;
                        mDI.bCallFromOutside = false;
                        if (evt.from_kind == cnDnKind.Unknown || evt.from_kind == cnDnKind.ExtrnLine)
                        {
                            mDI.bCallFromOutside = true;
                        }
                        mDI.bCallFromExtNum = false;
                        if (evt.from_kind == cnDnKind.Unknown)
                        {
                            mDI.bCallFromExtNum = true;
                        }
                    }

                    // The called number is replaced by the answering party, unless that party is a
                    // special DN, an external line or the caller.
                    if (!IsSpecialDN(mDI.sFldCallTo)
                        && evt.to_kind != cnDnKind.ExtrnLine
                        && mDI.sFldCallTo != mDI.sCallFrom)
                    {
                        mDI.sCallTo = mDI.sFldCallTo;
                    }

                    // Both sides are marked answered, and the to side is re-parented under the
                    // from side. For example, an event from 300 to 201 makes leg 201 a child of
                    // leg 300.
                    mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, "");
                    if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                    {
                        Details_SetStatus(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, cnStatus.Answered, evt.dt);
                    }

                    mDI.recCall_Reg2 = GetCallDN(mDI.sFldCallTo, evt.to_kind, "");
                    if (IsValidDN(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType) && mDI.recCall_Reg2.sDN != mDI.sCallFrom)
                    {
                        Details_SetStatus(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType, cnStatus.Answered, evt.dt);
                        Details_SetParent(mDI.recCall_Reg2.sDN, mDI.recCall_Reg.sDN, false);
                    }
                }
                else if (evt.eventType == cnEvntType.PartyRemoved)
                {
                    // Removals that arrive after Disconnected are ignored.
                    if (!mDI.bIsCompleted)
                    {
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, mDI.sCallToSpecial);
                        if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                        {
                            if (mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                            {
                                mDI.bEmptyCall = false;

                                Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, evt.dt);
                            }
                        }
                    }
                }
                else if (evt.eventType == cnEvntType.PartyChanged)
                {
                    // Closes the old party's leg as not answered, then opens a leg for the new
                    // party.
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, "");
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                    {
                        if (mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                        {
                            mDI.bEmptyCall = false;

                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, evt.dt);
                        }
                    }

                    mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, evt.to_kind, "");
                    if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType))
                    {
                        if (mDI.recCall_Reg.sDN != mDI.sCallFrom)
                        {
                            mDI.bEmptyCall = false;

                            bool bMediator = false;
                            if (evt.to_kind == cnDnKind.RingGroup)
                            {
                                bMediator = true;
                            }
                            char chExtType = 'k';
                            // In this branch the kind letter follows the from side, not the to
                            // side.
                            if (evt.from_kind == cnDnKind.ExtrnLine)
                            {
                                chExtType = 'e';
                            }
                            Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, "", evt.dt, bMediator, chExtType);
                        }
                    }
                }
                else if (evt.eventType == cnEvntType.DestNoAnswer)
                {
                    // The three failure events differ only in the status they set. DestNotAvail
                    // also marks an unanswered call as failed.
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                    {
                        mDI.bEmptyCall = false;

                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNoAnswer, evt.dt);
                    }
                }
                else if (evt.eventType == cnEvntType.DestIsBusy)
                {
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                    {
                        mDI.bEmptyCall = false;

                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestBusy, evt.dt);
                    }
                }
                else if (evt.eventType == cnEvntType.DestNotAvail)
                {
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, evt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                    {
                        mDI.bEmptyCall = false;

                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNotAvailable, evt.dt);
                    }
                    if (!mDI.bIsAnswered)
                    {
                        mDI.bIsFailed = true;
                    }
                }
                else if (evt.eventType == cnEvntType.Disconnected)
                {
                    // Closes every open leg. bIsCompleted then stops any later PartyRemoved from
                    // being handled.
                    Details_Close(mDI.bEmptyCall);
                    mDI.bIsCompleted = true;
                }
            }

            // The duration spans the earliest to the latest event time, whatever order the list is
            // in.
            mDI.itrvCallDuration = tmMax - tmMin;

            // Compared against the local clock, so a call still open after 12 hours is written
            // anyway.
            TimeSpan tsSpan = DateTime.Now - mDI.tmCallStart;
            if (mDI.bIsCompleted || tsSpan.TotalHours > 12)
            {
                CallHistory2_Write(mDI.sRecCallID);
                // When the call was connected to an agent, only the first leg is stored.
                if (mDI.bConnectToAgent)
                {
                    if (mDetails.Count > 0)
                    {
                        mDetails[0].DBInsert(mDI.nHistoryID, 0, mDI.bCallFromExtNum);
                    }
                }
                else
                {
                    int nDIdx = 0;
                    foreach (DetailData detail in mDetails)
                    {
                        detail.DBInsert(mDI.nHistoryID, nDIdx, mDI.bCallFromExtNum);
                        nDIdx++;
                    }
                }
            }
            else
            {
                // The call is not finished, so its raw lines are appended back to the log for a
                // later pass.
                RePostToFile();
            }
        }

        /// <summary>
        /// Writes the summary row from mDI, so Process must fill mDI first. Booleans and the
        /// TimeSpan are concatenated as their text form.
        /// </summary>
        public int CallHistory2_Write(string sRecCallID)
        {
            string cmd = "insert into callhistory2 (idcallhistory2, callid, dur, starttime, from_no, to_no, group_no, line_no, is_answ, is_fail, is_compl, is_fromoutside) ";
            cmd += "values (" + mDI.nHistoryID + ",'" + SqlText.Escape(sRecCallID) + "','" + mDI.itrvCallDuration + "','" + FormatSQL.Date(mDI.tmCallStart)
                + "','" + SqlText.Escape(mDI.sCallFrom) + "','" + SqlText.Escape(mDI.sCallTo) + "','" + SqlText.Escape(mDI.sGroupNum) + "','" + SqlText.Escape(mDI.sLineNum);
            cmd += "'," + mDI.bIsAnswered + "," + mDI.bIsFailed + "," + mDI.bIsCompleted + "," + mDI.bCallFromOutside + ");";

            int nRes = DBManager.Inst.ExecCmd(cmd);

            return nRes;
        }

        /// <summary>
        /// Adds a leg in Connecting state unless a reusable leg with the same number or special
        /// type already exists. Returns true only when a leg was added.
        /// </summary>
        public bool Details_AddNew(string sDestNum, cnSpecType nSpecType, string sThruDN, DateTime tmStart, bool bMediator, char chExtType)
        {
            bool retVal = false;
            int nDetCount = mDetails.Count;
            int nParentIdx = -1;
            int i;
            bool bDetailExl = false;

            // Searches newest first, and the first match decides.
            for (i = nDetCount - 1; i >= 0; i--)
            {
                DetailData detailData = mDetails[i];
                if (IsDetMatched(detailData, sDestNum, nSpecType))
                {
                    // An open match always suppresses adding. A completed match suppresses adding
                    // only when both through-numbers are empty.
                    if (detailData.IsCompl && !(sThruDN.Length == 0 && detailData.ThruDN == sThruDN))
                    {
                        break;
                    }
                    bDetailExl = true;
                    break;
                }
            }

            if (!bDetailExl)
            {
                // The parent is found by walking up from the last leg through ParentIdx until an
                // answered leg or a mediator is met. Reaching -1 leaves no parent. For example,
                // with leg 0 a mediator and leg 1 connecting under 0, the walk goes 1 then 0, so
                // the new leg gets parent 0.
                i = nDetCount - 1;
                while (i >= 0)
                {
                    DetailData detailData = mDetails[i];
                    if (detailData.Status == cnStatus.Answered)
                    {
                        nParentIdx = i;
                        break;
                    }
                    if (detailData.IsMediator)
                    {
                        nParentIdx = i;
                        break;
                    }
                    i = detailData.ParentIdx;
                }

                DetailData detailData2 = new DetailData();
                detailData2.ParentIdx = nParentIdx;
                detailData2.DestNum = sDestNum;
                detailData2.StartTime = tmStart;
                detailData2.Dur = new TimeSpan(0);
                detailData2.Status = cnStatus.Connecting;
                detailData2.IsCompl = false;
                detailData2.IsMediator = bMediator;
                detailData2.SpecType = nSpecType;
                // The char is stored as its numeric code.
                detailData2.ExtType = chExtType;
                detailData2.ThruDN = sThruDN;
                detailData2.Dependant = false;
                mDetails.Add(detailData2);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Makes the newest leg for sDN a child of the newest leg for sParentDN. Nothing changes if
        /// either leg is missing.
        /// </summary>
        public void Details_SetParent(string sDN, string sParentDN, bool bDependant)
        {
            int nDNIdx = -1;
            int nParentIdx = -1;
            int nParParentIdx = -1;
            int nDetCount = mDetails.Count;

            for (int i = nDetCount - 1; i >= 0; i--)
            {
                DetailData detailData = mDetails[i];
                if (nDNIdx == -1 && detailData.DestNum == sDN)
                {
                    nDNIdx = i;
                }
                if (nParentIdx == -1 && detailData.DestNum == sParentDN)
                {
                    nParentIdx = i;
                }
                if (nDNIdx != -1 && nParentIdx != -1)
                {
                    break;
                }
            }
            if (nDNIdx != -1 && nParentIdx != -1)
            {
                DetailData detailData = mDetails[nDNIdx];
                nParParentIdx = detailData.ParentIdx;
                detailData.ParentIdx = nParentIdx;
                detailData.Dependant = bDependant;
                // Walks up from the re-parented leg. Any leg on that path whose parent was the
                // moved leg takes the moved leg's old parent, which breaks a loop. For example,
                // take leg 0 (A, no parent) and leg 1 (B, parent 0). Making A a child of B sets
                // A's parent to 1, and then B's parent becomes -1.
                for (int i = nDNIdx; i >= 0; i = detailData.ParentIdx)
                {
                    detailData = mDetails[i];
                    if (detailData.ParentIdx == nDNIdx)
                    {
                        detailData.ParentIdx = nParParentIdx;
                    }
                }
            }
        }

        /// <summary>
        /// Sets a leg's status and spreads it along the parent links. Any status other than Unknown
        /// or Answered also completes the leg.
        /// </summary>
        public void Details_SetStatus(string sDestNum, cnSpecType nSpecType, cnStatus nStat, DateTime tmTime)
        {
            int nDetCount;
            int nDIdx = -1;
            bool bCompl = false;

            try
            {
                if (nStat != cnStatus.Unknown && nStat != cnStatus.Answered)
                {
                    bCompl = true;
                }
                nDetCount = mDetails.Count;

                // Searches newest first. A completed match is used only when the new status also
                // completes.
                for (int i = nDetCount - 1; i >= 0; i--)
                {
                    DetailData detailData = mDetails[i];
                    if (IsDetMatched(detailData, sDestNum, nSpecType))
                    {
                        if (detailData.IsCompl && (!bCompl || !detailData.IsCompl))
                        {
                            break;
                        }
                        nDIdx = i;
                        break;
                    }
                }

                // If no leg matched, a new one is added starting where the last leg ended. For
                // example, a last leg that started at 10:00:00 and lasted 30 s gives a new start
                // of 10:00:30.
                if (nDIdx < 0)
                {
                    DateTime tmNewTime = tmTime;
                    if (nDetCount > 0)
                    {
                        DetailData detailData = mDetails[nDetCount - 1];
                        tmNewTime = detailData.StartTime + detailData.Dur;
                    }
                    // If Details_AddNew declines because a matching leg exists, nDIdx stays -1 and
                    // nothing is updated.
                    if (Details_AddNew(sDestNum, nSpecType, "", tmNewTime, false, 'k'))
                    {
                        nDetCount++;
                        nDIdx = nDetCount - 1;
                    }
                }
                if (nDIdx >= 0)
                {
                    cnStatus nNewStatus = nStat;
                    DetailData detailData = mDetails[nDIdx];
                    // Ending an answered leg makes it Completed. The answer then passes to its
                    // first unfinished heir, if that heir's status is Unknown.
                    if (bCompl && detailData.Status == cnStatus.Answered)
                    {
                        nNewStatus = cnStatus.Completed;
                        HeirPair pair = FindUnfinishedHeir(nDIdx);
                        if (pair.nIdx >= 0)
                        {
                            DetailData detailData2 = mDetails[pair.nIdx];
                            if (detailData2.Status == cnStatus.Unknown)
                            {
                                detailData2.Status = cnStatus.Answered;
                                detailData2.AnswerTime = tmTime;
                            }
                        }
                    }
                    // Dependant children of this leg whose status is still Unknown are closed as
                    // not answered.
                    if (bCompl)
                    {
                        for (int i = 0; i < nDetCount; i++)
                        {
                            DetailData detailData3 = mDetails[i];
                            if (detailData3.Dependant && detailData3.ParentIdx == nDIdx && detailData3.Status == cnStatus.Unknown)
                            {
                                detailData3.Status = cnStatus.NotAnswered;
                                detailData3.IsCompl = true;
                            }
                        }
                    }
                    // A leg that is already completed keeps its status.
                    if (!detailData.IsCompl)
                    {
                        detailData.Status = nNewStatus;
                    }
                    // On a leg's first answer, every Unknown ancestor is also marked answered,
                    // with the same time.
                    if (nNewStatus == cnStatus.Answered && detailData.AnswerTime.Ticks == 0)
                    {
                        for (int i = detailData.ParentIdx; i >= 0; )
                        {
                            DetailData detailData4 = mDetails[i];
                            if (detailData4.Status == cnStatus.Unknown)
                            {
                                detailData4.Status = cnStatus.Answered;
                                detailData4.AnswerTime = tmTime;
                            }
                            i = detailData4.ParentIdx;
                        }
                        detailData.AnswerTime = tmTime;
                    }
                    if (bCompl)
                    {
                        detailData.IsCompl = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and the rest of the update is abandoned.
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Called once per event, so each open leg's duration runs from its start to the latest
        /// event seen.
        /// </summary>
        public void Details_Update_Duration(DateTime tmTime)
        {
            int nDetCount = mDetails.Count;
            for (int i = 0; i < nDetCount; i++)
            {
                DetailData detailData = mDetails[i];
                if (!detailData.IsCompl)
                {
                    detailData.Dur = tmTime - detailData.StartTime;
                }
            }
        }

        /// <summary>
        /// Closes every open leg. Unknown becomes DstUnknown for a 'u' leg in an empty call and
        /// NotAnswered otherwise. Answered becomes Completed, and any other status stays as it is.
        /// </summary>
        public void Details_Close(bool bEmptyCall)
        {
            int nDetCount = mDetails.Count;
            for (int i = 0; i < nDetCount; i++)
            {
                DetailData detailData = mDetails[i];
                if (!detailData.IsCompl)
                {
                    cnStatus navStatus = detailData.Status;
                    if (navStatus == cnStatus.Unknown)
                    {
                        if (mDI.bEmptyCall == true && detailData.ExtType == 'u')
                        {
                            detailData.Status = cnStatus.DstUnknown;
                        }
                        else
                        {
                            detailData.Status = cnStatus.NotAnswered;
                        }
                    }
                    else if (navStatus == cnStatus.Answered)
                    {
                        detailData.Status = cnStatus.Completed;
                    }
                    detailData.IsCompl = true;
                }
            }
        }

        /// <summary>
        /// Finds the first open non-mediator leg that descends from ix, recursing through
        /// mediators. It relies on each parent's children following it directly in the list.
        /// </summary>
        public HeirPair FindUnfinishedHeir(int ix)
        {
            int j;
            int nParent = ix;
            HeirPair retVal = new HeirPair();

            j = nParent + 1;
            int nEnd = mDetails.Count;
            while (j < nEnd)
            {
                DetailData detailData = mDetails[j];
                // The first leg that is not a child ends the scan and is reported as nNextIdx. The
                // caller can then continue after a mediator's run of children.
                if (detailData.ParentIdx == nParent)
                {
                    if (detailData.IsMediator)
                    {
                        HeirPair pair = FindUnfinishedHeir(j);
                        if (pair.nIdx > -1)
                        {
                            retVal.nIdx = pair.nIdx;
                            break;
                        }
                        if (pair.nNextIdx <= -1)
                        {
                            break;
                        }
                        j = pair.nNextIdx;
                    }
                    else
                    {
                        if (detailData.IsCompl == false)
                        {
                            retVal.nIdx = j;
                            break;
                        }
                        j++;
                    }
                }
                else
                {
                    retVal.nNextIdx = j;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Resolves a DN to the number to record and its special type. QueueHandler with call-to
        /// 200 gives 200 and Queue. MakeCall gives an empty number and None, which IsValidDN
        /// rejects. An ordinary DN keeps its number and is typed Queue only when its kind is a
        /// queue.
        /// </summary>
        public RecDNKindPair GetCallDN(string sDN, cnDnKind nDNKind, string sCallToNo)
        {
            RecDNKindPair retVal = new RecDNKindPair();
            retVal.nSpecType = cnSpecType.None;
            retVal.sDN = sDN;
            if (IsSpecialDN(sDN))
            {
                retVal.nSpecType = GetSpecialDN_Type(sDN);
                if (retVal.nSpecType != cnSpecType.None)
                {
                    retVal.sDN = sCallToNo;
                }
                else
                {
                    retVal.sDN = "";
                }
            }
            else
            {
                retVal.nSpecType = GetDNKind_SpecType(nDNKind);
            }
            return retVal;
        }

        public bool IsSpecialDN(string sDN)
        {
            if (sDN == csMakeCall
                || sDN == csSpecMenu_RecMsg
                || sDN == csSpecMenu_MsgQueue)
                return true;

            return false;
        }

        public cnSpecType GetSpecialDN_Type(string sSpecDN)
        {
            cnSpecType retVal = cnSpecType.None;
            if (sSpecDN == csSpecMenu_MsgQueue)
            {
                retVal = cnSpecType.Queue;
            }
            else if (sSpecDN == csSpecMenu_RecMsg)
            {
                retVal = cnSpecType.VM;
            }
            return retVal;
        }

        public cnSpecType GetDNKind_SpecType(cnDnKind nDNKind)
        {
            cnSpecType retVal = cnSpecType.None;
            if (nDNKind == cnDnKind.Queue)
            {
                retVal = cnSpecType.Queue;
            }
            return retVal;
        }

        /// <summary>
        /// A leg needs either a number or a special type.
        /// </summary>
        public bool IsValidDN(string sDN, cnSpecType nSpecType)
        {
            bool retVal = false;
            if(sDN.Length>0 || (nSpecType != cnSpecType.None))
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Matches by number when one is given. With an empty number it matches by special type,
        /// but None never matches.
        /// </summary>
        public bool IsDetMatched(DetailData arrDetData, string sDestNum, cnSpecType nSpecType)
        {
            bool retVal = false;
            if (sDestNum.Length > 0)
            {
                if (arrDetData.DestNum == sDestNum)
                {
                    retVal = true;
                }
            }
            else if (nSpecType != cnSpecType.None && arrDetData.SpecType == nSpecType)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// An empty table returns DBNull, whose text is empty. That gives 0, so the first ID
        /// becomes 1.
        /// </summary>
        public int GetMaxHistID()
        {
            DataSet ds = DBManager.Inst.ExecQuery("select max(idcallhistory2) from callhistory2;");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string sVal = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                if (sVal == null || sVal.Length == 0)
                {
                    return 0;
                }
                return Convert.ToInt32(sVal);
            }
            return 0;
        }

        /// <summary>
        /// Appends each event's raw line to the configured log file.
        /// </summary>
        public void RePostToFile()
        {
            if (mEvents.Count < 1)
            {
                return;
            }
            
            System.IO.StreamWriter outfile = null;

            try
            {
                outfile = new System.IO.StreamWriter(Params.inst().mPath + Params.inst().mLogFName, true);
            }
            catch (Exception ex)
            {
                Log.Info("Could not Save remaining events: ");
                Log.Exception(ex);
                return;
            }

            try
            {
                foreach (var evt in mEvents)
                {
                    outfile.WriteLine(evt.mLine);
                }
            }
            catch (Exception ex)
            {
                Log.Info("RePostToFile writing to file failed");
                Log.Exception(ex);
            }
            // Closing is attempted even if writing failed.
            try
            {
                if (outfile != null)
                {
                    outfile.Close();
                }
                outfile = null;
            }
            catch (Exception ex)
            {
                Log.Info("RePostToFile Failed to close file");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// True only when there are three or more events, the first is Connecting, the last is
        /// Disconnected, and the call is not marked as chained.
        /// </summary>
        public bool AreEventsComplete()
        {
            if (mEvents.Count > 2)
            {
                if((mEvents[0].eventType == cnEvntType.Connecting)
                    && (mEvents[mEvents.Count - 1].eventType == cnEvntType.Disconnected)
                    && !mDI.bChainedCall)
                {
                    return true;
                }
            }
            return false;
        }

        public void SortEvents()
        {
            mEvents.Sort(new EventDataComparer());
        }

        /// <summary>
        /// The source DN of a final Disconnected event serves as the chained ID. Otherwise the
        /// result is empty.
        /// </summary>
        public string GetChainedID()
        {
            if (mEvents.Count > 0)
            {
                if (mEvents[mEvents.Count - 1].eventType == cnEvntType.Disconnected)
                {
                    return mEvents[mEvents.Count - 1].srcDN;
                }
            }
            return "";
        }

        /// <summary>
        /// Orders events by time. List.Sort is unstable, so events with equal times may come out in
        /// any order.
        /// </summary>
        public class EventDataComparer : IComparer<EventData>
        {
            public int Compare(EventData x, EventData y)
            {
                return DateTime.Compare(x.dt, y.dt);
            }
        }

    }
}
