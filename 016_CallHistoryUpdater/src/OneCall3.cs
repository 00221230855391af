/*
 * Turns the events of one phone call into a call-history row and a tree of per-party detail rows.
 * Process walks mEvents in list order and accumulates call-wide facts in mDI and per-party rows in
 * mDetails. Rows link to a parent through ParentIdx, an index into mDetails, and the Details_
 * helpers add, re-parent and close them. Because the first event sets the start time and each
 * event overwrites the end time, list order matters; SortEvents orders the list by timestamp. A
 * completed call, or one started over 12 hours ago, is inserted into the database; any other
 * call's raw lines are appended back to the log file for a later pass.
 */
using System;
using System.Collections.Generic;
using LoggerNet;
using GenericUtilsNet;

namespace CallHistoryUpdater
{
    class OneCall3 : IOneCall
    {
        /// <summary>
        /// IsSpecialDN also recognises this label, so once a party is relabelled with it, GetCallDN
        /// maps that party to the VM special type.
        /// </summary>
        private string csSpecMenu_RecMsg = "RecordMessage";

        /// <summary>
        /// Per-party rows for this call; ParentIdx holds an index into this list or -1 for a root,
        /// and rows are only appended here, so stored indexes stay valid.
        /// </summary>
        public List<DetailData3> mDetails;
        /// <summary>
        /// Raw events of this call, read in list order by Process and written back verbatim by
        /// RePostToFile.
        /// </summary>
        public List<EventData3> mEvents;
        /// <summary>
        /// Call-wide state built up event by event and written as the callhistory3 row.
        /// </summary>
        public DerivedInfo3 mDI;

        /// <summary>
        /// The list capacities are only initial sizes; both lists grow as needed.
        /// </summary>
        public OneCall3()
        {
            mDetails = new List<DetailData3>(2);
            mEvents = new List<EventData3>(10);
            mDI = new DerivedInfo3();
        }

        /// <summary>
        /// Runs the event loop, then either writes to the database or re-posts the events.
        /// </summary>
        public void Process()
        {
            // Set on every run, before the empty check, so that only the first Connecting event
            // registers the initial callee.
            mDI.bFirstConnect = true;
            // With no events, nothing is written and nothing is re-posted.
            if (mEvents.Count == 0)
                return;
            
            // The new ID is the current table maximum plus one: a maximum of 41 gives 42, and an
            // empty table gives 1.
            mDI.nHistoryID = GetMaxHistID() + 1;
            mDI.sRecCallID = mEvents[0].callid;
            // Defaults to 1; any event with callType above 1 overrides it, and the last such event
            // wins.
            mDI.iMediaType = 1;

            // ttmin and ttmax track the earliest and latest timestamps in any order, while
            // tmCallStart is simply the first event's time.
            DateTime ttmin = mEvents[0].dt, ttmax = mEvents[0].dt;
            mDI.tmCallStart = mEvents[0].dt;
            foreach (EventData3 ed in mEvents)
            {
                if (ttmin > ed.dt)
                    ttmin = ed.dt;
                if (ttmax < ed.dt)
                    ttmax = ed.dt;

                // Holds the current event's endpoints; the branches below may replace them with
                // the RecordMessage label before the rest of the loop reads them.
                mDI.sFldCallFrom = ed.srcDN;
                mDI.sFldCallTo = ed.destDN;
                if (ed.callType > 1)
                    mDI.iMediaType = ed.callType;
                // Remembers the destination reached from an external line or a special menu. A
                // PartyAdded from a special menu with a non-empty destination also marks that menu
                // as voicemail and relabels the source.
                if (ed.from_kind == cnDnKind.ExtrnLine)
                {
                    mDI.sCallToSpecial = mDI.sFldCallTo;
                }
                else if (ed.from_kind == cnDnKind.SpecialMenu)
                {
                    mDI.sCallToSpecial = mDI.sFldCallTo;
                    mDI.bSpecMenuIsVM = false;
                    if (ed.eventType == cnEvntType.PartyAdded)
                    {
                        if (mDI.sCallToSpecial.Length > 0)
                        {
                            mDI.bSpecMenuIsVM = true;
                            mDI.sFldCallFrom = csSpecMenu_RecMsg;
                        }
                    }
                }
                // Once voicemail is flagged, any event toward a special menu gets the
                // RecordMessage label; otherwise only a Connecting event does. Each event from a
                // special menu clears the flag again before rechecking it.
                if (mDI.bSpecMenuIsVM && ed.to_kind == cnDnKind.SpecialMenu)
                {
                    mDI.sFldCallTo = csSpecMenu_RecMsg;
                }
                else if (ed.to_kind == cnDnKind.SpecialMenu)
                {
                    if (ed.eventType == cnEvntType.Connecting)
                        mDI.sFldCallTo = csSpecMenu_RecMsg;
                }

                // Durations of open rows are refreshed before this event is handled, so a row this
                // event closes keeps a duration that ends at this event's time.
                Details_Update_Duration(ed.dt);

                // After the loop this holds the last event's time in list order.
                mDI.tmCallEnded = ed.dt;
                // Counts only when both times are set and the end is later: answered at 10:00:05
                // and ended at 10:02:05 gives 00:02:00, while a call never answered gives zero.
                if (mDI.tmCallEnded.Ticks > 0 && mDI.tmCallAnswered.Ticks > 0 && mDI.tmCallEnded > mDI.tmCallAnswered)
                    mDI.tmDuration = mDI.tmCallEnded - mDI.tmCallAnswered;
                else
                    mDI.tmDuration = TimeSpan.FromTicks(0);

                // Set once, from the first event touching a ring group or queue; when both
                // endpoints qualify, the source wins because it is assigned second.
                if (mDI.sGroupNum.Length == 0)
                {
                    if (ed.to_kind == cnDnKind.RingGroup || ed.to_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallTo;
                    }
                    if (ed.from_kind == cnDnKind.RingGroup || ed.from_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallFrom;
                    }
                }
                // Same rule for the external line number.
                if (mDI.sLineNum.Length == 0)
                {
                    if (ed.to_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallTo;
                    }
                    if (ed.from_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallFrom;
                    }
                }
                // Seen only before the first Connecting is handled: a queue source whose
                // destination starts with 'Q' suppresses the initial callee row and limits the
                // database insert to the first detail row.
                if (mDI.bFirstConnect && ed.from_kind == cnDnKind.Queue)
                {
                    if (mDI.sFldCallTo.Length > 0)
                    {
                        if (mDI.sFldCallTo[0] == 'Q')
                        {
                            mDI.bConnectToAgent = true;
                        }
                    }
                }

                switch (ed.eventType)
                {
                    // The caller is fixed by the first Connecting or CallEstablished, whichever
                    // comes first. Outside means an Undefined or external-line source; the
                    // external-number flag means Undefined only.
                    case cnEvntType.Connecting:
                        if(mDI.sCallFrom.Length == 0)
                        {
                            mDI.sCallFrom = mDI.sFldCallFrom;
                            mDI.bCallFromOutside = false;
                            if (ed.from_kind == cnDnKind.Undefined || ed.from_kind == cnDnKind.ExtrnLine)
                            {
                                mDI.bCallFromOutside = true;
                            }
                            mDI.bCallFromExtNum = false;
                            if (ed.from_kind == cnDnKind.Undefined)
                            {
                                mDI.bCallFromExtNum = true;
                            }
                        }
                        // Takes the raw destDN, not the possibly relabelled destination.
                        if (mDI.sCallTo.Length == 0)
                        {
                            mDI.sCallTo = ed.destDN;
                        }

                        // Overwritten by every Connecting and copied to the Last* fields at
                        // CallEstablished.
                        mDI.sCallerID = ed.callerID;
                        mDI.sDialedNumber = ed.dialedNumber;

                        // Adds a row for the first callee, unless the call goes to an agent or the
                        // source kind is Undefined; the callee is skipped if it resolves to the
                        // caller.
                        if (mDI.bFirstConnect && ! mDI.bConnectToAgent && ed.from_kind != cnDnKind.Undefined) 
                        {
                            mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, ed.to_kind, mDI.sCallTo);
                            if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                            {
                                bool bIsMediator = false;
                                // The row is a mediator for a ring group or when either side is
                                // undefined; its extension type is 'u' for an undefined
                                // destination, 'e' for an external line, and 'k' otherwise.
                                if (ed.to_kind == cnDnKind.RingGroup || ed.from_kind == cnDnKind.Undefined || ed.to_kind == cnDnKind.Undefined)
                                    bIsMediator = true;
                                char chExtType = 'k';
                                if (ed.to_kind == cnDnKind.Undefined)
                                    chExtType = 'u';
                                else if( ed.to_kind == cnDnKind.ExtrnLine )
                                    chExtType = 'e';

                                Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, "", ed.dt, bIsMediator, chExtType);
                            }
                        }
                        // Cleared after any Connecting, whether or not a row was added.
                        mDI.bFirstConnect = false;

                        break;
                    case cnEvntType.PartyAdded:
                        // The added party is the event's source; passing sCallToSpecial lets a
                        // special label resolve to the remembered special destination.
                        mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, mDI.sCallToSpecial);
                        if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) && mDI.recCall_Reg.sDN != mDI.sCallFrom && mDI.sCallFrom != mDI.recCall_Reg.sDN)
                        {
                            mDI.bEmptyCall = false;
                            string sThruDN = "";
                            // ThruDN is recorded only when an external line brings in a remembered
                            // special destination that equals the caller.
                            if (ed.from_kind == cnDnKind.ExtrnLine && mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial == mDI.sCallFrom)
                            {
                                sThruDN = mDI.sCallToSpecial;
                            }
                            bool bIsMediator = false;
                            if (ed.from_kind == cnDnKind.RingGroup)
                                bIsMediator = true;
                            char chExtType = 'u';
                            if (ed.from_kind == cnDnKind.ExtrnLine)
                            {
                                chExtType = 'e';
                            }
                            else
                            {
                                chExtType = 'k';
                            }
                            // Returns false when a matching row already exists. The
                            // Details_SetParent below then still re-parents that existing row.
                            Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, sThruDN, ed.dt, bIsMediator, chExtType);
                            // A recorded special-menu target other than the caller is added as a
                            // dependant of this party.
                            if (ed.from_kind == cnDnKind.ExtrnLine && mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial != mDI.sCallFrom)
                            {
                                Details_AddNew(mDI.sCallToSpecial, cnSpecType.None, "", ed.dt, false, 'u');
                                Details_SetParent(mDI.sCallToSpecial, mDI.recCall_Reg.sDN, true);
                            }

                        }                         
                        break;
                    // Marks the call answered and clears any failure set earlier by DestNotAvail.
                    case cnEvntType.CallEstablished:
                        mDI.bIsAnswered = true;
                        mDI.bIsFailed = false;
                        mDI.bEmptyCall = false;
                        if (mDI.sCallFrom.Length == 0)
                        {
                            mDI.sCallFrom = mDI.sFldCallFrom;
                            mDI.bCallFromOutside = false;
                            if (ed.from_kind == cnDnKind.Undefined || ed.from_kind == cnDnKind.ExtrnLine)
                            {
                                mDI.bCallFromOutside = true;
                            }
                            mDI.bCallFromExtNum = false;
                            if (ed.from_kind == cnDnKind.Undefined)
                            {
                                mDI.bCallFromExtNum = true;
                            }
                        }
                        // The answering destination replaces sCallTo unless it is a special label,
                        // an external line or the caller itself.
                        if (!IsSpecialDN(mDI.sFldCallTo) && ed.to_kind != cnDnKind.ExtrnLine && mDI.sFldCallTo != mDI.sCallFrom)
                        {
                            mDI.sCallTo = mDI.sFldCallTo;
                        }

                        // Both endpoints are marked Answered, and the destination row is
                        // re-parented under the source row. Details_SetStatus creates a row if
                        // none matches.
                        mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, "");
                        if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                        {
                            Details_SetStatus(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, cnStatus.Answered, ed.dt);
                        }
                        mDI.recCall_Reg2 = GetCallDN(mDI.sFldCallTo, ed.to_kind, "");
                        if (IsValidDN(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType) && mDI.recCall_Reg2.sDN != mDI.sCallFrom)
                        {
                            Details_SetStatus(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType, cnStatus.Answered, ed.dt);
                            Details_SetParent(mDI.recCall_Reg2.sDN, mDI.recCall_Reg.sDN, false);
                        }

                        mDI.sLastCallerID = mDI.sCallerID;
                        mDI.sLastDialedNumber = mDI.sDialedNumber;
                        // Records the latest CallEstablished, so tmDuration is measured from the
                        // last answer.
                        mDI.tmCallAnswered = ed.dt;

                        break;
                    case cnEvntType.PartyRemoved:
                        // Ignored after Disconnected. Marking an Answered row NotAnswered turns it
                        // into Completed inside Details_SetStatus.
                        if (!mDI.bIsCompleted)
                        {
                            mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, mDI.sCallToSpecial);
                            if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) && mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                            {
                                mDI.bEmptyCall = false;
                                Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, ed.dt);
                            }
                        }
                        break;
                    // The old party (the source) is closed and the new party (the destination) is
                    // added; the extension type here follows the source kind.
                    case cnEvntType.PartyChanged:
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, "");
                        if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) && mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                        {
                            mDI.bEmptyCall = false;
                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, ed.dt);
                        }
                        mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, ed.to_kind, "");
                        if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                        {
                            mDI.bEmptyCall = false;
                            bool bIsMediator = false;
                            if (ed.to_kind == cnDnKind.RingGroup)
                                bIsMediator = true;
                            char chExtType = 'k';
                            if (ed.from_kind == cnDnKind.ExtrnLine)
                                chExtType = 'e';

                            Details_AddNew(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, "", ed.dt, bIsMediator, chExtType);
                        }
                        break;
                    // The busy, no-answer and not-available cases close the source row; unlike
                    // PartyRemoved, they do not skip a party equal to the caller.
                    case cnEvntType.DestNoAnswer:
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, mDI.sCallToSpecial);
                        if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                        {
                            mDI.bEmptyCall = false;
                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNoAnswer, ed.dt);
                        }
                        break;
                    case cnEvntType.DestIsBusy:
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, mDI.sCallToSpecial);
                        if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                        {
                            mDI.bEmptyCall = false;
                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestBusy, ed.dt);
                        }
                        break;
                    case cnEvntType.DestNotAvail:
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, ed.from_kind, mDI.sCallToSpecial);
                        if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType))
                        {
                            mDI.bEmptyCall = false;
                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNotAvailable, ed.dt);
                        }
                        // Failure is kept only when no answer has been seen yet; a later
                        // CallEstablished clears it again.
                        if (!mDI.bIsAnswered)
                        {
                            mDI.bIsFailed = true;
                        }

                        break;
                    // Closes every open row. Setting bIsCompleted makes any later PartyRemoved a
                    // no-op.
                    case cnEvntType.Disconnected:
                        Details_Close(mDI.bEmptyCall);
                        mDI.bIsCompleted = true;
                        break;
                }

            }
            
            mDI.itrvCallDuration = ttmax - ttmin;

            // Uses the local clock. A call started 13 hours ago with no Disconnected is still
            // written, with is_compl false.
            TimeSpan tsDt = DateTime.Now - mDI.tmCallStart;
            if (mDI.bIsCompleted || tsDt.TotalHours > 12)
            {
                CallHistory_Write(mDI.sRecCallID);
                // In the agent case only the first row is inserted, with index 0; otherwise every
                // row is inserted with a running index of 0, 1, 2 and so on.
                if (mDI.bConnectToAgent && mDetails.Count > 0)
                {
                    mDetails[0].DBInsert(mDI.nHistoryID, 0, mDI.bCallFromExtNum);
                }
                else
                {
                    int nUnd = 0;
                    foreach (DetailData3 ddt in mDetails)
                    {
                        ddt.DBInsert(mDI.nHistoryID, nUnd, mDI.bCallFromExtNum);
                        nUnd++;
                    }
                }
            }
            else
            {
                RePostToFile();
            }
            
        }

     
        /// <summary>
        /// Builds one INSERT by string concatenation and returns DBManager's ExecCmd result
        /// unchanged.
        /// </summary>
        public int CallHistory_Write(string sRecCallID)
        {
            string tSQLcmd;
            // Text values pass through FormatSQL.Text, which doubles quotes. Booleans appear as
            // True or False via bool.ToString, and the duration as TimeSpan text such as 00:02:00.
            tSQLcmd = "insert into callhistory3 (idcallhistory3, callid, duration, starttime,answertime,endtime, from_no, to_no, group_no, line_no, is_answ, is_fail, is_compl, is_fromoutside, CallerID, DialedNumber, lastCallerID, lastDialedNumber, mediaType ) ";
            tSQLcmd += "values (" + mDI.nHistoryID.ToString() + ",'" + FormatSQL.Text(sRecCallID)
                        + "','" + mDI.tmDuration.ToString()
                        + "','" + FormatSQL.Date(mDI.tmCallStart)
                        + "','" + FormatSQL.Date(mDI.tmCallAnswered)
                        + "','" + FormatSQL.Date(mDI.tmCallEnded)
                        + "','" + FormatSQL.Text(mDI.sCallFrom)
                        + "','" + FormatSQL.Text(mDI.sCallTo)
                        + "','" + FormatSQL.Text(mDI.sGroupNum)
                        + "','" + FormatSQL.Text(mDI.sLineNum) + "'"
                        + "," + mDI.bIsAnswered.ToString()
                        + "," + mDI.bIsFailed.ToString()
                        + "," + mDI.bIsCompleted.ToString()
                        + "," + mDI.bCallFromOutside.ToString()
                        + ",'" + FormatSQL.Text(mDI.sCallerID) + "'"
                        + ",'" + FormatSQL.Text(mDI.sDialedNumber) + "'"
                        + ",'" + FormatSQL.Text(mDI.sLastCallerID) + "'"
                        + ",'" + FormatSQL.Text(mDI.sLastDialedNumber) + "'"
                        + "," + mDI.iMediaType.ToString()
                        + ");";
            return DBManager.Inst.ExecCmd(tSQLcmd);
        }

        
        /// <summary>
        /// Returns true only when a new row is appended. An open matching row, or a completed one
        /// where both ThruDN values are empty, counts as present, and no row is added.
        /// </summary>
        public bool Details_AddNew(string sDestNum, cnSpecType nSpecType, string sThruDN, DateTime tmStart, bool bMediator, char chExtType)
        {
            bool bRes = false;

            int nCount, iLast;
            int iParent = -1;

            bool bFound = false;
            nCount = this.mDetails.Count;
            // Only the newest matching row is examined, because the loop breaks at the first match
            // either way.
            for (iLast = nCount - 1; iLast >= 0; iLast--)
            {
                DetailData3 dd = mDetails[iLast];
                if (IsDetMatched(dd, sDestNum, nSpecType))
                {
                    if (dd.IsCompl)
                    {
                        if (sThruDN.Length > 0 || dd.ThruDN != sThruDN)
                            break;
                    }

                    bFound = true;
                    break;
                }
            }

            if (!bFound)
            {
                iLast = nCount - 1;
                // Walks up the parent chain from the last row to the first Answered or mediator
                // row. For example, with A answered at index 0 and B connecting under it at index
                // 1, the walk goes from B to A and the new row gets parent 0; if no such row
                // exists, the parent is -1.
                while (iLast >= 0) //look for last Mediator detail
                {
                    DetailData3 dd = mDetails[iLast];
                    if ( dd.Status == cnStatus.Answered || dd.IsMediator == true)
                    {
                        iParent = iLast; //first found
                        break;
                    }
                    iLast = dd.ParentIdx;
                }

                DetailData3 dNew = new DetailData3();
                dNew.ParentIdx = iParent;
                dNew.DestNum = sDestNum;
                dNew.StartTime = tmStart;
                dNew.Dur = new TimeSpan(0);
                dNew.Status = cnStatus.Connecting;
                dNew.IsCompl = false;
                dNew.IsMediator = bMediator;
                dNew.SpecType = nSpecType;
                dNew.ExtType = chExtType;
                dNew.ThruDN = sThruDN;
                dNew.Dependant = false;
                this.mDetails.Add(dNew);
                bRes = true;
            }

            return bRes;
        }

        /// <summary>
        /// Matches DestNum exactly, unlike IsDetMatched, using the newest row for each name;
        /// nothing changes unless both rows are found.
        /// </summary>
        public void Details_SetParent(string sDN, string sParentDN, bool bDependant)
        {
            int idx = -1, idxParent = -1, idxOld = -1;

            int nCount = this.mDetails.Count;
            for (int iLast = nCount - 1; iLast >= 0; iLast--)
            {
                DetailData3 dd = mDetails[iLast];
                if (idx == -1)
                {
                    if (dd.DestNum == sDN)
                        idx = iLast;
                }
                if (idxParent == -1)
                {
                    if (dd.DestNum == sParentDN)
                        idxParent = iLast;
                }
                if (idx != -1 && idxParent != -1)
                    break;
            }

            if (idx != -1 && idxParent != -1)
            {
                DetailData3 dd = mDetails[idx];
                idxOld = dd.ParentIdx;
                dd.ParentIdx = idxParent;
                dd.Dependant = bDependant;

                // Any ancestor whose parent is the moved row gets the moved row's old parent,
                // which breaks a cycle. For example, with A at 0 as a root and B at 1 under A,
                // SetParent(A, B) makes A a child of 1, and the walk resets B's parent to -1. If
                // sDN equals sParentDN, the self-link is undone the same way.
                int iLast = idx;
                while (iLast >= 0)
                {
                    dd = mDetails[iLast];
                    if (dd.ParentIdx == idx)
                    {
                        dd.ParentIdx = idxOld;
                    }
                    iLast = dd.ParentIdx;
                }
            }
        }

        /// <summary>
        /// Any status other than Connecting or Answered closes the row. Exceptions are logged and
        /// swallowed, so a failure leaves the rows as they were at that point.
        /// </summary>
        public void Details_SetStatus(string sDestNum, cnSpecType nSpecType, cnStatus nStat, DateTime tmTime)
        {
            try
            {
                int idx = -1;
                bool bCompleted = false;
                if (nStat != cnStatus.Connecting && nStat != cnStatus.Answered)
                    bCompleted = true;

                int nCount = this.mDetails.Count;
                for (int iLast = nCount - 1; iLast >= 0; iLast--)
                {
                    DetailData3 dd = mDetails[iLast];
                    if (IsDetMatched(dd, sDestNum, nSpecType))
                    {
                        // A completed match is reused only for a closing status; for Connecting or
                        // Answered, the search stops and a new row is attempted.
                        if (dd.IsCompl)
                        {
                            if (!bCompleted || !dd.IsCompl)
                                break;
                        }
                        idx = iLast;
                        break;
                    }
                }

                if (idx < 0)
                {
                    DateTime tmNew = tmTime;
                    // A row created here starts where the latest row ended (its start plus its
                    // duration), or at tmTime when the list is empty.
                    if (nCount > 0)
                    {
                        DetailData3 dd = mDetails[nCount - 1];
                        tmNew = dd.StartTime + dd.Dur;
                    }
                    // Can still return false. For example, Answered for a completed row with an
                    // empty ThruDN is found by Details_AddNew, so idx stays -1 and nothing
                    // changes.
                    if (Details_AddNew(sDestNum, nSpecType, "", tmNew, false, 'k'))
                    {
                        // A new row is always the last one, so its index equals the old count.
                        nCount += 1;
                        idx = nCount - 1;
                    }
                }

                if (idx >= 0)
                {
                    cnStatus nNewStat = nStat;
                    DetailData3 dd = mDetails[idx];
                    // Closing an answered row records it as Completed and hands the answer to its
                    // first open heir that is still Connecting.
                    if (bCompleted && dd.Status == cnStatus.Answered)
                    {
                        nNewStat = cnStatus.Completed;

                        // set answered to top un-finished party
                        HeirPair hPParent = FindUnfinishedHeir(idx);
                        if (hPParent.nIdx >= 0)
                        {
                            DetailData3 ddP = mDetails[hPParent.nIdx];
                            if (ddP.Status == cnStatus.Connecting)
                            {
                                ddP.Status = cnStatus.Answered;
                                ddP.AnswerTime = tmTime;
                            }
                        }
                    }
                 
                    // Dependant children of the closed row that never got past Connecting are
                    // closed as NotAnswered.
                    if (bCompleted)
                    {
                        for (int ix = 0; ix < nCount; ix++)
                        {
                            DetailData3 ddd = mDetails[ix];
                            if (ddd.Dependant && ddd.ParentIdx == idx)
                            {
                                if (ddd.Status == cnStatus.Connecting)
                                {
                                    ddd.Status = cnStatus.NotAnswered;
                                    ddd.IsCompl = true;
                                }
                            }
                        }
                    }

                    // A row already closed keeps its final status.
                    if (!dd.IsCompl)
                    {
                        dd.Status = nNewStat;
                    }

                    // An AnswerTime of zero ticks means the row was not answered yet; the first
                    // answer also promotes every Connecting ancestor to Answered.
                    if (nNewStat == cnStatus.Answered && dd.AnswerTime.Ticks == 0)
                    {
                        int ipp = dd.ParentIdx;
                        while (ipp >= 0)
                        {
                            DetailData3 ddp = mDetails[ipp];
                            if (ddp.Status == cnStatus.Connecting)
                            {
                                ddp.Status = cnStatus.Answered;
                                ddp.AnswerTime = tmTime;
                            }
                            ipp = ddp.ParentIdx;
                        }
                        dd.AnswerTime = tmTime;
                    }

                    if (bCompleted)
                        dd.IsCompl = true;
                }
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Only open rows grow; closed rows keep the duration they had when closed.
        /// </summary>
        public void Details_Update_Duration(DateTime tmTime)
        {
            int nCount = this.mDetails.Count;

            for (int ix = 0; ix < nCount; ix++)
            {
                DetailData3 dd = mDetails[ix];
                if (!dd.IsCompl)
                {
                    dd.Dur = tmTime - dd.StartTime;
                }
            }
        }

        /// <summary>
        /// Connecting rows become DstUnknown when the whole call stayed empty and the row's
        /// extension type is 'u', and NotAnswered otherwise. Answered rows become Completed, other
        /// statuses are kept, and every row ends up closed. The decision reads mDI.bEmptyCall.
        /// </summary>
        public void Details_Close(bool bEmptyCall)
        {
            int nCount = this.mDetails.Count;

            for (int ix = 0; ix < nCount; ix++)
            {
                DetailData3 dd = mDetails[ix];
                if (!dd.IsCompl)
                {
                    cnStatus nStat = dd.Status;
                    if (nStat == cnStatus.Connecting)
                    {
                        if (mDI.bEmptyCall && dd.ExtType == 'u')  //unknown
                        {
                            dd.Status = cnStatus.DstUnknown;
                        }
                        else
                            dd.Status = cnStatus.NotAnswered;
                    }
                    else if (nStat == cnStatus.Answered)
                    {
                        dd.Status = cnStatus.Completed;
                    }
                    dd.IsCompl = true;
                }
            }
        }

        /// <summary>
        /// Assumes a row's children follow it contiguously. Returns the first open non-mediator
        /// descendant in nIdx; when the children run out before the end of the list, nNextIdx gives
        /// the index where the caller should resume.
        /// </summary>
        public HeirPair FindUnfinishedHeir( int ix ) 
        {
            int ixn;
            int iParent = ix;
            ixn = iParent + 1;
            HeirPair hP = new HeirPair();
            int nCount = this.mDetails.Count;
            while (ixn < nCount)
            {
                DetailData3 dd = mDetails[ixn];
                if (dd.ParentIdx == iParent)
                {
                    // A mediator is searched recursively whether or not it is closed. For example,
                    // with a mediator at 1 under 0, a closed row at 2 under 1 and an open row at 3
                    // under 0, searching from 0 recurses into 1, gets 3 back as the resume point,
                    // and returns 3.
                    if (dd.IsMediator)
                    {
                        HeirPair hPp = FindUnfinishedHeir(ixn);
                        if (hPp.nIdx > -1)
                        {
                            hP.nIdx = hPp.nIdx;
                            break;
                        }
                        if (hPp.nNextIdx > -1)
                        {
                            ixn = hPp.nNextIdx;
                        }
                        else
                            break;
                    }
                    else
                    {
                        if (!dd.IsCompl)
                        {
                            hP.nIdx = ixn;
                            break;
                        }
                        ixn += 1;
                    }
                }
                else
                {
                    hP.nNextIdx = ixn;
                    break;
                }
            }

            return hP;
        }

        /// <summary>
        /// A plain number is kept as it is, with the Queue type when its kind is Queue.
        /// QueueHandler and RecordMessage are replaced by sCallToNo with the matching type, while
        /// MakeCall yields an empty number with type None, which IsValidDN then rejects.
        /// </summary>
        public RecDNKindPair GetCallDN(string sDN, cnDnKind nDNKind, string sCallToNo)
        {
            RecDNKindPair rp = new RecDNKindPair();
            rp.nSpecType = cnSpecType.None;
            rp.sDN = sDN;

            if (IsSpecialDN(sDN))
            {
                rp.nSpecType = GetSpecialDN_Type(sDN);
                if (rp.nSpecType != cnSpecType.None)
                    rp.sDN = sCallToNo;
                else
                    rp.sDN = "";
            }
            else
            {
                rp.nSpecType = GetDNKind_SpecType(nDNKind);
            }

            return rp;
        }

        public bool IsSpecialDN(string sDN)
        {
            if (sDN == "MakeCall" || sDN == "RecordMessage" || sDN == "QueueHandler")
                return true;
            return false;
        }

        public cnSpecType GetSpecialDN_Type(string sSpecDN)
        {
            if (sSpecDN == "QueueHandler")
                return cnSpecType.Queue;
            if (sSpecDN == "RecordMessage")
                return cnSpecType.VM;
            return cnSpecType.None;
        }
        public cnSpecType GetDNKind_SpecType(cnDnKind nDNKind)
        {
            if (nDNKind == cnDnKind.Queue)
            {
                return cnSpecType.Queue;
            }
            return cnSpecType.None;
        }

        /// <summary>
        /// An empty number still counts when it carries a special type, so queue and voicemail rows
        /// exist without a number.
        /// </summary>
        public bool IsValidDN(string sDN, cnSpecType nSpecType)
        {
            if (sDN.Length > 0 || nSpecType != cnSpecType.None)
                return true;
            return false;
        }

        /// <summary>
        /// A non-empty number matches only on DestNum and ignores the type; an empty number matches
        /// any row with the same non-None type.
        /// </summary>
        public bool IsDetMatched(DetailData3 arrDetData, string sDestNum, cnSpecType nSpecType)
        {
            bool bMatch = false;
            if( sDestNum.Length > 0 )
            {
                if (arrDetData.DestNum == sDestNum)
                    bMatch = true;
            }
            else if(nSpecType != cnSpecType.None && arrDetData.SpecType == nSpecType)
            {
                bMatch = true;
            }
            return bMatch;
        }

        /// <summary>
        /// An empty table returns 0, because a null maximum converts to empty text. A non-integer
        /// value makes Convert.ToInt32 throw, and that exception is not caught here.
        /// </summary>
        public int GetMaxHistID()
        {
            System.Data.DataSet dataset = DBManager.Inst.ExecQuery("select max(idcallhistory3) from callhistory3;");
            if (dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
            {
                string idss = dataset.Tables[0].Rows[0].ItemArray[0].ToString();
                if (idss == null || idss.Length == 0)
                    return 0;
                return Convert.ToInt32(idss);
            }
            return 0;
        }

        /// <summary>
        /// Appends each event's raw line, in the current list order, to the configured log file.
        /// </summary>
        public void RePostToFile()
        {
            if (mEvents.Count < 1)
                return;

            System.IO.StreamWriter w = null;
            try
            {
                // Failing to open the file logs the error and drops the events.
                w = new System.IO.StreamWriter(Params.inst().mPath + Params.inst().mLogFName, true);
            }
            catch (Exception e)
            {
                Log.Info("Could not Save remaining events: ");
                Log.Exception(e);
                return;
            }

            try
            {
                foreach (EventData3 log in mEvents)
                {
                    w.WriteLine(log.mLine);
                }
            }
            catch (Exception e)
            {
                Log.Info("RePostToFile writing to file failed");
                Log.Exception(e);
            }

            // Close is attempted even after a write failure.
            try
            {
                if (w != null)
                {
                    w.Close();
                }
                w = null;
            }
            catch (Exception e)
            {
                Log.Info("RePostToFile Failed to close file");
                Log.Exception(e);
            }        
        
        }

         /// <summary>
         /// Needs more than two events, with Connecting first and Disconnected last in list order,
         /// and the call not chained; bChainedCall is not set in this class.
         /// </summary>
         public bool AreEventsComplete()
        {
            int cnt = mEvents.Count;
            if (cnt > 2 && mEvents[0].eventType == cnEvntType.Connecting && mEvents[cnt - 1].eventType == cnEvntType.Disconnected && mDI.bChainedCall == false)
                return true;
            return false;
        }

        public void SortEvents()
        {
            // List.Sort is unstable, so events with equal timestamps may change their relative
            // order.
            mEvents.Sort(new EventData3Comparer());
        }

        public class EventData3Comparer : IComparer<EventData3>
        {
            public int Compare(EventData3 x, EventData3 y)
            {
                return DateTime.Compare(x.dt, y.dt);
            }
        }

        /// <summary>
        /// Returns the source of a final Disconnected event, and an empty string otherwise.
        /// </summary>
        public string GetChainedID()
        {
            int cnt = mEvents.Count;
            if (cnt > 0 && mEvents[cnt - 1].eventType == cnEvntType.Disconnected)
                return mEvents[cnt - 1].srcDN;
            return "";
        }

    }

    /// <summary>
    /// Result of GetCallDN: the resolved number and its special type.
    /// </summary>
    class RecDNKindPair
    {
        public string sDN;
        public cnSpecType nSpecType;
        public RecDNKindPair()
        {
            sDN = "";
            nSpecType = cnSpecType.None;
        }
    }

    /// <summary>
    /// Result of FindUnfinishedHeir; -1 in either field means nothing was found.
    /// </summary>
    class HeirPair
    {
        public int nIdx;
        public int nNextIdx;
        public HeirPair()
        {
            nIdx = -1;
            nNextIdx = -1;
        }
    }

    public class FormatSQL
    {
        /// <summary>
        /// Neither month nor day is zero-padded, so month 3 and day 7 give /3/7. The time part
        /// follows the current culture's long time format.
        /// </summary>
        public static string Date(DateTime d)
        {
            return d.Year.ToString() + "/" + d.Month.ToString() + "/" + d.Day.ToString() + " " + d.ToLongTimeString();
        }

        /// <summary>
        /// Doubles single quotes, so it's becomes it''s. A null value is returned as null and
        /// concatenates as an empty string.
        /// </summary>
        public static string Text(string s)
        {
            if (s == null)
                return s;
            return s.Replace("'", "''");
        }
    }

    

}
