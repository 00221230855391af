/*
 * Rebuilds one call's history record from its buffered switch events. Process sorts the events by
 * time and walks them once. For each event it updates the shared derived-info record mDI and the
 * list of call legs in mDetails through the Details_* helpers. Legs form a tree through ParentIdx
 * values that are indexes into mDetails, so every helper that adds, re-parents, answers or closes
 * a leg works on positions in that list. Once the call has disconnected or is older than 12 hours,
 * the legs are finalized, billing and the group answer are worked out, the call goes to the output
 * sinks unless it is an internal queue call, and the events are appended to a dated backup file;
 * otherwise bSaveForNextRun marks the call to be kept.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Data;
using GenericUtilsNet;
using LoggerNet;
using CallHistoryLib;
namespace CallHistoryUpdater
{
    /// <summary>
    /// Holds one call's raw events and the legs derived from them. Process is the entry point and
    /// Details_* are the helpers it calls per event.
    /// </summary>
    public class OneCall3 : IOneCall
    {
        /// <summary>
        /// Legs in creation order. ParentIdx and the HeirPair indexes point at positions in this
        /// list, so entries are only ever appended here, never removed or reordered.
        /// </summary>
        public List<DetailData3> mDetails;
        /// <summary>
        /// Raw events for this call. SortEvents reorders them in place, and Process mutates their
        /// from_kind and to_kind while walking them.
        /// </summary>
        public List<EventData3> mEvents;
        /// <summary>
        /// Derived call state filled incrementally by Process. The Details_* helpers also read it,
        /// for example bENDCALL and bEmptyCall.
        /// </summary>
        public DerivedInfo3 mDI;
        public OneCall3 mainQueueCall;
        /// <summary>
        /// Any non-zero value makes AreEventsComplete report the call as incomplete.
        /// </summary>
        public int pendingQueueAgentCalls;
        /// <summary>
        /// Counts failed steps in RePostToFile. A failed open adds one and stops there; a failed
        /// write and a failed close each add one, so one call adds at most two.
        /// </summary>
        public int fileWriteErrors;
        /// <summary>
        /// Set only at the end of Process, for a call that neither disconnected nor aged past 12
        /// hours.
        /// </summary>
        public bool bSaveForNextRun;
        /// <summary>
        /// Working label for a special-menu side treated as voicemail. The literal matches one of
        /// the names in IsSpecialDN, so GetCallDN later maps it to the VM spec type.
        /// </summary>
        private string csSpecMenu_RecMsg = "RecordMessage";
        
        /// <summary>
        /// The capacities are only starting sizes; both lists grow as events and legs are added.
        /// </summary>
        public OneCall3()
        {
            mDetails = new List<DetailData3>();
            mDetails.Capacity = 2;
            mEvents = new List<EventData3>();
            mEvents.Capacity = 10;
            mDI = new DerivedInfo3();
            mainQueueCall = null;
            pendingQueueAgentCalls = 0;
            bSaveForNextRun = false;
        }

        //=====================================================
        public void Process()
        {
            Thread.Sleep(5);
            // Sorting must come first because the call ID and start time below are taken from
            // mEvents[0], which is then the earliest event (ties go to the lower internalID).
            SortEvents();

            // Set before the empty check so that the first Connecting event seen in the loop is
            // treated as the first connect.
            mDI.bFirstConnect = true;
            // With no events nothing is derived, no output is written, no backup is made and
            // bSaveForNextRun stays as it was.
            if (mEvents.Count == 0) { return; }
            // The new ID is one above the highest stored ID, for example 41 gives 42. An empty
            // table gives 1.
            mDI.nHistoryID = GetMaxHistID() + 1;
            mDI.sRecCallID = mEvents[0].callid;
            // Media type defaults to 1, and any event with callType above 1 replaces it, so the
            // last such event wins.
            mDI.iMediaType = 1;
            mDI.tmCallStart = mEvents[0].dt;
            // Both bounds start at the first event's time. Only the maximum is read after the
            // loop, where it becomes the call end time.
            DateTime tsEvnt_MaxTime = mDI.tmCallStart;
            DateTime tsEvnt_MinTime = mDI.tmCallStart;

            foreach (EventData3 Pevnt in mEvents)
            {
                if (tsEvnt_MinTime > Pevnt.dt)
                {
                    tsEvnt_MinTime = Pevnt.dt;
                }
                if (tsEvnt_MaxTime < Pevnt.dt)
                {
                    tsEvnt_MaxTime = Pevnt.dt;
                }
                // The working from/to values are reset from every event and then rewritten by the
                // special cases below. Most later steps read these working values rather than the
                // raw DNs.
                mDI.sFldCallFrom = Pevnt.srcDN;
                mDI.sFldCallTo = Pevnt.destDN;
                // A DN starting with '*' is forced to Extension kind on the event object itself,
                // whatever kind it arrived with.
                if (Pevnt.srcDN.StartsWith("*") == true)
                {
                    Pevnt.from_kind = cnDnKind.Extension;
                }
                if (Pevnt.destDN.StartsWith("*") == true)
                {
                    Pevnt.to_kind = cnDnKind.Extension;
                }
                // MakeCall origin is recognised only on a Connecting event, whereas IVRForward
                // below is recognised on any event type and also flags boomerang involvement.
                if (Pevnt.eventType == cnEvntType.Connecting && (Pevnt.srcDN == "MakeCall" || Pevnt.callerID == "MakeCall"))
                {
                    mDI.bMakeCallOrigin = true;
                    mDI.sFldCallFrom = "MakeCall";
                    Pevnt.from_kind = cnDnKind.Extension;
                }

                if (Pevnt.srcDN == "IVRForward" || Pevnt.callerID == "IVRForward")
                {
                    mDI.bMakeCallOrigin = true;
                    mDI.bBoomerangInvolved = true;
                    mDI.sFldCallFrom = "IVRForward";
                    Pevnt.from_kind = cnDnKind.Extension;
                }
                if (Pevnt.callType > 1) mDI.iMediaType = (int)Pevnt.callType;

                // sCallToSpecial remembers the number standing behind an external line or special
                // menu. GetCallDN uses it later to replace the special-menu names.
                if (Pevnt.from_kind == cnDnKind.ExtrnLine)
                {
                    mDI.sCallToSpecial = mDI.sFldCallTo;
                }
                else if (Pevnt.from_kind == cnDnKind.SpecialMenu)
                {
                    if (mDI.bMakeCallOrigin == true)
                    {
                        mDI.sCallToSpecial = Pevnt.srcDN;
                    }
                    else
                    {
                        mDI.sCallToSpecial = mDI.sFldCallTo;
                    }
                    // The VM flag is cleared on every special-menu-from event, so it stays true
                    // only while the latest such event was a PartyAdded with a known special
                    // target.
                    mDI.bSpecMenuIsVM = false;
                    if (Pevnt.eventType == cnEvntType.PartyAdded && mDI.sCallToSpecial.Length > 0)
                    {
                        mDI.bSpecMenuIsVM = true;
                        mDI.sFldCallFrom = csSpecMenu_RecMsg;
                    }
                }

                // Once the menu is known to be voicemail, any special-menu destination is
                // relabelled. Without that, only Connecting events relabel it.
                if (mDI.bSpecMenuIsVM == true && Pevnt.to_kind == cnDnKind.SpecialMenu)
                {
                    mDI.sFldCallTo = csSpecMenu_RecMsg;
                }
                else if (Pevnt.to_kind == cnDnKind.SpecialMenu && Pevnt.eventType == cnEvntType.Connecting)
                {
                    mDI.sFldCallTo = csSpecMenu_RecMsg;
                }
                // Open legs grow their duration up to this event before any status change closes them.
                Details_Update_Duration(Pevnt.dt);
                // Group and line are captured from the first event that shows them and then kept.
                // Within one event the from side is checked second, so it wins when both sides
                // qualify.
                if (mDI.sGroupNum.Length == 0)
                {
                    if (Pevnt.to_kind == cnDnKind.RingGroup || Pevnt.to_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallTo;
                        mDI.eGroupType = Pevnt.to_kind;
                    }
                    if (Pevnt.from_kind == cnDnKind.RingGroup || Pevnt.from_kind == cnDnKind.Queue)
                    {
                        mDI.sGroupNum = mDI.sFldCallFrom;
                        mDI.eGroupType = Pevnt.from_kind;
                    }
                }
                if (mDI.sLineNum.Length == 0)
                {
                    if (Pevnt.to_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallTo;
                    }
                    if (Pevnt.from_kind == cnDnKind.ExtrnLine)
                    {
                        mDI.sLineNum = mDI.sFldCallFrom;
                    }
                }
                // Queue-to-agent is detected only before the first Connecting event. When
                // detected, it stops that Connecting event from creating the initial leg.
                if (mDI.bFirstConnect == true && Pevnt.from_kind == cnDnKind.Queue && mDI.sFldCallTo.Length > 0 && mDI.sFldCallTo[0] == 'Q')
                {
                    mDI.bConnectToAgent = true;
                }
                if (Pevnt.eventType == cnEvntType.Connecting)
                {
                    // The caller is fixed on the first Connecting event. An unknown (default) kind
                    // or an external line counts as outside, and only the unknown kind counts as
                    // an external number.
                    if (mDI.sCallFrom.Length == 0)
                    {
                        mDI.sCallFrom = mDI.sFldCallFrom;
                        mDI.bCallFromOutside = false;
                        if (Pevnt.from_kind == default(cnDnKind) || Pevnt.from_kind == cnDnKind.ExtrnLine)
                        {
                            mDI.bCallFromOutside = true;
                        }

                        mDI.bCallFromExtNum = false;
                        if (Pevnt.from_kind == default(cnDnKind))
                        {
                            mDI.bCallFromExtNum = true;
                        }
                    }
                    if (mDI.sCallTo.Length == 0)
                    {
                        mDI.sCallTo = Pevnt.destDN;
                    }
                    mDI.sCallerID = Pevnt.callerID;
                    mDI.sDialedNumber = Pevnt.dialedNumber;
                    // The first Connecting event creates the first leg, unless it is
                    // queue-to-agent or the source kind is unknown. A leg to the caller's own DN
                    // is never created.
                    if (mDI.bFirstConnect == true && !mDI.bConnectToAgent && Pevnt.from_kind != default(cnDnKind))
                    {
                        mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, Pevnt.to_kind, mDI.sCallTo);
                        if (IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) == true && mDI.recCall_Reg.sDN !=  mDI.sCallFrom)
                        {
                            bool bGrp = false;
                            // bGrp becomes the leg's IsMediator flag. Mediators are the legs that
                            // later lookups accept as parents and descend through when searching
                            // for an heir.
                            if (Pevnt.to_kind == cnDnKind.RingGroup || Pevnt.from_kind == default(cnDnKind) || Pevnt.to_kind == default(cnDnKind))
                            {
                                bGrp = true;
                            }

                            char cExt = 'k';
                            if (Pevnt.to_kind == default(cnDnKind))
                            {
                                cExt = 'u';
                            }
                            else if (Pevnt.to_kind == cnDnKind.ExtrnLine)
                            {
                                cExt = 'e';
                            }
                            else
                            {
                                cExt = 'k';
                            }
                            Details_AddNew(mDI.recCall_Reg.sDN, Pevnt.dialedNumber, mDI.recCall_Reg.nSpecType, "", Pevnt.dt, bGrp, cExt, false);
                        }
                    }
                    // Cleared on every Connecting event, so later Connecting events only refresh
                    // caller ID and dialed number.
                    mDI.bFirstConnect = false;
                }
                else if (Pevnt.eventType == cnEvntType.PartyAdded)
                {
                    // Running count of parties. PartyRemoved lowers it, and the branches below
                    // compare it with 1 and 2.
                    mDI.iPartyAdded++;
                    // ENDCALL is compared case-insensitively. Once it is set, later parties are
                    // not added and Details_SetStatus always targets the newest leg.
                    if (Pevnt.dialedNumber.ToUpper() == "ENDCALL")
                    {
                        mDI.bENDCALL = true;
                    }
                    if (mDI.bIsAnswered == true)
                    {
                        mDI.sLastDialedNumber = mDI.sFldCallTo;
                    }
                    // The new party comes from the from side. If that side is a special-menu name,
                    // sCallToSpecial takes its place.
                    mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, mDI.sCallToSpecial);
                    if (mDI.bENDCALL == false && IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) == true && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                    {
                        mDI.bEmptyCall = false;

                        string sThruDN = "";
                        // A through-DN is recorded only when an external line leads back to the
                        // caller's own number.
                        if (Pevnt.from_kind == cnDnKind.ExtrnLine && mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial == mDI.sCallFrom)
                        {
                            sThruDN = mDI.sCallToSpecial;
                        }
                        bool bGrp = false;
                        if (Pevnt.from_kind == cnDnKind.RingGroup)
                        {
                            bGrp = true;
                        }
                        char cExt = 'u';
                        if (Pevnt.from_kind == cnDnKind.ExtrnLine)
                        {
                            cExt = 'e';
                        }
                        else
                        {
                            cExt = 'k';
                        }
                        // From the second party on (outside queue groups, and not for MakeCall
                        // calls), the newest leg still in Connecting is retargeted to the new
                        // party. When that leg is still open, the Details_AddNew call below then
                        // matches it by DN and raises its iPartyAdded instead of appending a leg.
                        if (mDI.iPartyAdded > 1 && mDI.eGroupType != cnDnKind.Queue)
                        {
                            int nPrevIdx = mDetails.Count - 1;
                            if (nPrevIdx >= 0 && (mDetails[nPrevIdx].Status == cnStatus.Connecting) && !mDI.bMakeCallOrigin)
                            {
                                mDetails[nPrevIdx].DestDN = mDI.recCall_Reg.sDN;
                                mDetails[nPrevIdx].DestNum = Pevnt.dialedNumber;
                                mDetails[nPrevIdx].ExtType = cExt;
                            }
                        }
                        Details_AddNew(mDI.recCall_Reg.sDN, Pevnt.dialedNumber, mDI.recCall_Reg.nSpecType, sThruDN, Pevnt.dt, bGrp, cExt, true);
                        // A recorded special-menu target other than the caller is added and hung
                        // under the new party as a dependant.
                        if (Pevnt.from_kind == cnDnKind.ExtrnLine && mDI.sCallToSpecial.Length > 0 && mDI.sCallToSpecial != mDI.sCallFrom)
                        {
                            // The extra leg is marked dependant. When its parent is released while
                            // this leg is still Connecting, Details_SetStatus closes it as
                            // NotAnswered.
                            Details_AddNew(mDI.sCallToSpecial, Pevnt.dialedNumber, cnSpecType.None, "", Pevnt.dt, false, 'u', true);
                            Details_SetParent(mDI.sCallToSpecial, mDI.recCall_Reg.sDN, true);
                        }
                    }
                }
                else if (Pevnt.eventType == cnEvntType.CallEstablished)
                {
                    // The last caller ID and dialed number are copied even when the answer itself
                    // is ignored below.
                    mDI.sLastCallerID = mDI.sCallerID;
                    mDI.sLastDialedNumber = mDI.sDialedNumber;
                    // After ENDCALL, an establish event counts as an answer only if the call was
                    // already answered.
                    if (mDI.bENDCALL == false || mDI.bIsAnswered == true)
                    {
                        mDI.tmCallAnswered = Pevnt.dt;
                        mDI.bIsAnswered = true;
                        mDI.bIsFailed = false;
                        mDI.bEmptyCall = false;
                        if (mDI.sCallFrom.Length == 0)
                        {
                            mDI.sCallFrom = mDI.sFldCallFrom;
                            mDI.bCallFromOutside = false;
                            if (Pevnt.from_kind == default(cnDnKind) || Pevnt.from_kind == cnDnKind.ExtrnLine)
                            {
                                mDI.bCallFromOutside = true;
                            }
                            mDI.bCallFromExtNum = false;
                            if (Pevnt.from_kind == default(cnDnKind))
                            {
                                mDI.bCallFromExtNum = true;
                            }
                        }
                        // The answering party becomes sCallTo unless it is a special name, an
                        // external line or the caller.
                        if (IsSpecialDN(mDI.sFldCallTo) == false && Pevnt.to_kind != cnDnKind.ExtrnLine && mDI.sFldCallTo != mDI.sCallFrom)
                        {
                            mDI.sCallTo = mDI.sFldCallTo;
                        }
                        // Both sides are marked Answered, and the to-side leg is re-parented under
                        // the from-side leg. Details_SetParent changes nothing unless legs with
                        // both DNs exist.
                        mDI.recCall_Reg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, "");
                        if ((IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) == true) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                        {
                            Details_SetStatus(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType, cnStatus.Answered, Pevnt.dt, false);
                        }
                        mDI.recCall_Reg2 = GetCallDN(mDI.sFldCallTo, Pevnt.to_kind, "");
                        if ((IsValidDN(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType) == true) && mDI.recCall_Reg2.sDN != mDI.sCallFrom)
                        {
                            Details_SetStatus(mDI.recCall_Reg2.sDN, mDI.recCall_Reg2.nSpecType, cnStatus.Answered, Pevnt.dt, false);
                            Details_SetParent(mDI.recCall_Reg2.sDN, mDI.recCall_Reg.sDN, false);
                        }
                    }
                }
                else if (Pevnt.eventType == cnEvntType.PartyRemoved)
                {
                    mDI.iPartyAdded--;
                    // Once a Disconnected event has closed the legs, later removals are ignored.
                    if (mDI.bIsCompleted == false)
                    {
                        mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, mDI.sCallToSpecial);
                        if ((IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) == true) && mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                        {
                            mDI.bEmptyCall = false;
                            // bPartyRemoved is true, so a leg that was matched by spec type and
                            // still has parties keeps its status instead of being released.
                            Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, Pevnt.dt, true);
                        }
                        // For MakeCall or IVRForward calls with exactly two parties left, the
                        // second leg is marked Answered. Because bPartyRemoved is true, its
                        // iPartyAdded also drops by one.
                        if (mDI.bMakeCallOrigin == true && (Pevnt.callerID == "MakeCall" || Pevnt.callerID == "IVRForward") && mDI.iPartyAdded == 2)
                        {
                            mDI.bEmptyCall = false;
                            if (mDetails.Count > 1)
                            {
                                Details_SetStatus(mDetails[1].DestDN, cnSpecType.None, cnStatus.Answered, Pevnt.dt, true);
                            }
                        }
                    }
                }
                else if (Pevnt.eventType == cnEvntType.PartyChanged)
                {
                    // The old party becomes NotAnswered without a party decrement, and the new
                    // party gets a leg. That new leg is a mediator when it is a ring group.
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, "");
                    if ((IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) == true) && mDI.recCall_Unreg.sDN != mDI.sCallFrom)
                    {
                        mDI.bEmptyCall = false;
                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.NotAnswered, Pevnt.dt, false);
                    }
                    mDI.recCall_Reg = GetCallDN(mDI.sFldCallTo, Pevnt.to_kind, "");
                    if ((IsValidDN(mDI.recCall_Reg.sDN, mDI.recCall_Reg.nSpecType) == true) && mDI.recCall_Reg.sDN != mDI.sCallFrom)
                    {
                        mDI.bEmptyCall = false;
                        bool bGrp = false;
                        if (Pevnt.to_kind == cnDnKind.RingGroup)
                        {
                            bGrp = true;
                        }
                        char cExt = 'k';
                        if (Pevnt.from_kind == cnDnKind.ExtrnLine)
                        {
                            cExt = 'e';
                        }
                        else
                        {
                            cExt = 'k';
                        }
                        Details_AddNew(mDI.recCall_Reg.sDN, Pevnt.dialedNumber, mDI.recCall_Reg.nSpecType, "", Pevnt.dt, bGrp, cExt, false);
                    }
                }
                else if (Pevnt.eventType == cnEvntType.DestNoAnswer)
                {
                    // The three destination-failure events share one pattern: the from-side leg
                    // gets the matching failure status, and none of them checks against the
                    // caller's DN.
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) == true)
                    {
                        mDI.bEmptyCall = false;
                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNoAnswer, Pevnt.dt, false);
                    }
                }
                else if (Pevnt.eventType == cnEvntType.DestIsBusy)
                {
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, mDI.sCallToSpecial);
                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) == true)
                    {
                        mDI.bEmptyCall = false;
                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestBusy, Pevnt.dt, false);
                    }
                }
                else if (Pevnt.eventType == cnEvntType.DestNotAvail)
                {
                    mDI.recCall_Unreg = GetCallDN(mDI.sFldCallFrom, Pevnt.from_kind, mDI.sCallToSpecial);

                    if (IsValidDN(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType) == true)
                    {
                        mDI.bEmptyCall = false;
                        Details_SetStatus(mDI.recCall_Unreg.sDN, mDI.recCall_Unreg.nSpecType, cnStatus.DestNotAvailable, Pevnt.dt, false);
                    }

                    // Failure is recorded only before an answer. A later CallEstablished clears
                    // bIsFailed again.
                    if (mDI.bIsAnswered == false)
                    {
                        mDI.bIsFailed = true;
                    }
                }
                else if (Pevnt.eventType == cnEvntType.Disconnected)
                {
                    // Only a Disconnected event with an empty source closes the call. One with a
                    // source, which GetChainedID returns, leaves the legs open.
                    if (Pevnt.srcDN == "")
                    {
                        Details_Close(mDI.bEmptyCall);
                        mDI.bIsCompleted = true;
                    }
                }
                else if (Pevnt.eventType == cnEvntType.DNInfo)
                {
                    // The first DNInfo sets the recording path, and any later one with callerID
                    // "RecON" overrides it. Backslashes become forward slashes, so "a\b.wav"
                    // becomes "a/b.wav".
                    if (Pevnt.callerID == "RecON" || string.IsNullOrEmpty(mDI.sRecFile))
                    {
                        mDI.sRecFile = Pevnt.dialedNumber.Replace("\\", "/");
                    }
                }
            }

            // The end time is the latest event time, not necessarily the Disconnected event's
            // time.
            mDI.tmCallEnded = tsEvnt_MaxTime;
            // Talk time runs from answer to end. For example, answered at 10:00:05 with a last
            // event at 10:03:05 gives 3 minutes. If the answer time was never set (Ticks 0), it is
            // zero.
            if (mDI.tmCallEnded.Ticks > 0 && mDI.tmCallAnswered.Ticks > 0 && mDI.tmCallEnded > mDI.tmCallAnswered)
            {
                mDI.tmDuration = mDI.tmCallEnded - mDI.tmCallAnswered;
            }
            else
            {
                mDI.tmDuration = TimeSpan.FromTicks(0);
            }

            // Age is measured from the first event to the local clock now, so a call without a
            // Disconnected event is forced out once it is more than 12 hours old.
            TimeSpan tsCallDuration = DateTime.Now - mDI.tmCallStart;
            if (mDI.bIsCompleted == true || tsCallDuration.TotalHours > 12)
            {
                int nEntryCnt;
                int detIdx;
                mDI.iNumDetails = mDetails.Count;
                bool bChangedMobileToExten = false;
                // MakeCall calls get their caller ID and dialed number rewritten from the legs. A
                // caller ID of "IVRForward" is replaced by an "(IVRFwd)" label.
                if (mDI.bMakeCallOrigin == true)
                {
                    if (mDI.sCallerID == "IVRForward")
                    {
                        bChangedMobileToExten = true;
                        if (!mDI.bChainedCall)
                        {
                            mDI.sCallerID = "(IVRFwd)";
                        }
                        else
                            mDI.sCallerID = mDI.sCallFrom + "(IVRFwd)";
                    }
                    else if (!mDI.bBoomerangInvolved)
                    {
                        mDI.sCallerID = mDI.sCallTo + "(MakeCall)";
                    }
                    // Needs at least two legs because it reads mDetails[1]. With a single leg, the
                    // values gathered from events are kept.
                    if (mDetails.Count > 1)
                    {
                        if (mDI.bBoomerangInvolved && !mDI.bChainedCall)
                        {
                            mDI.sDialedNumber += "(IVRFwd)";
                        }
                        else if (mDI.bBoomerangInvolved && mDI.bIsAnswered)
                        {
                            // For example, sCallTo "201" and a last leg dialed as "305" gives
                            // "201(305)".
                            mDI.sDialedNumber = mDI.sCallTo + "(" + mDetails[mDetails.Count - 1].DestNum + ")";
                        }
                        else
                        {
                            mDI.sDialedNumber = mDetails[1].DestNum;
                        }
                        // If we had IVR Forward included in the call we add on to the end of the string
                        if (bChangedMobileToExten && mDI.bChainedCall)
                        {
                            mDI.sDialedNumber += "(IVRFwd)";
                        }
                        mDI.sLastDialedNumber = mDetails[mDetails.Count - 1].DestNum;
                        //Check to see if the agent service call was answered, if the call was forwarded via IVRForward we need to check mdetails[0]=complete
                        mDI.bIsAnswered = false;
                        // The answer flag is recomputed: true only when the second leg completed
                        // and either the caller ID was IVRForward or the first leg also completed.
                        if (bChangedMobileToExten || mDetails[0].Status == cnStatus.Completed)
                        {
                            if (mDetails[1].Status == cnStatus.Completed)
                            {
                                mDI.bIsAnswered = true;
                            }
                        }
                    }
                }

                nEntryCnt = 0;

                // Each leg is finalized with the history ID and its list position (0, 1, 2...), so
                // the position doubles as the entry number.
                foreach (DetailData3 pDet in mDetails)
                {
                    pDet.Finalize(mDI.nHistoryID, nEntryCnt, mDI.bCallFromExtNum);
                    nEntryCnt++;
                }
                // Billing and group answer are worked out only for disconnected calls, not for
                // calls forced out by age.
                if (mDI.bIsCompleted == true)
                {
                    detIdx = FindBillingDetailToOutside();
                    if (detIdx > -1 && mDI.sLineNum.Length > 0)
                    {
                        Billing.inst.GetAll(mDetails[detIdx].DestNum, out mDI.sBillPrefix, out mDI.sBillRateName, out mDI.fRate);
                        // Cost is the rate times the minutes between the billed leg's answer and
                        // end. For example, a rate of 0.5 over 90 seconds gives 0.75. Spans of 10
                        // ticks (one microsecond) or less cost nothing.
                        if (mDI.tmDuration.Ticks > 0 && mDetails[detIdx].AnswerTime.Ticks > 0)
                        {
                            TimeSpan tsAnsr = mDetails[detIdx].EndTime - mDetails[detIdx].AnswerTime;
                            if (tsAnsr.Ticks > 10)
                            {
                                mDI.fTotalCost = mDI.fRate * tsAnsr.TotalMinutes;
                            }
                            else
                            {
                                mDI.fTotalCost = 0;
                            }
                        }
                        else
                        {
                            mDI.fTotalCost = 0;
                        }
                    }
                    // See findGroupAnswerDetail for the meaning of the returned codes.
                    mDI.iGrpAnswer = findGroupAnswerDetail();
                }
                // Output exceptions are logged and swallowed, so the backup below still runs for
                // this call.
                try
                {
                    if (!InternalQueueCall())
                    {
                        OutputCall();
                    }
                }
                catch (Exception e)
                {
                    Log.Critical("Exception while writing output");
                    Log.Exception(e);
                }

                // The backup runs whether or not output succeeded or was skipped for an internal
                // queue call.
                RePostToFile(true);
            }
            // A completed or stale call leaves the flag untouched here.
            if (mDI.bIsCompleted == false && tsCallDuration.TotalHours <= 12) bSaveForNextRun = true;
        }
        
        /// <summary>
        /// Sends the finished call to every configured output in a fixed order. Leg rows go to the
        /// database only when database output is enabled and the summary write returns a positive
        /// value. Each loaded XT sink and a valid plugin then receive the whole object, and the
        /// SMDR manager always does.
        /// </summary>
        public void OutputCall()
        {
            if (CallHistoryLib.Params.inst().mbOutputToDB && mDI.CallHistory_Write() > 0)
            {
                foreach (DetailData3 d in mDetails)
                {
                    d.DBInsert();
                }
            }
            if (XTInst.Single.mbLoaded == true)
            {
                XTInst.Single.OutputOneCall(this);
            }
            if (XTInst.PerCall.mbLoaded == true)
            {
                XTInst.PerCall.OutputOneCall(this);
            }
            if (XTInst.Sock.mbLoaded == true)
            {
                XTInst.Sock.OutputOneCall(this);
            }
            if (XTInst.ListenSock.mbLoaded == true)
            {
                XTInst.ListenSock.OutputOneCall(this);
            }
            if (PluginProxy.IsValid)
            {
                PluginProxy.Inst.Process(this);
            }
           
            SMDRManager.Inst.process(this);
        }

        /// <summary>
        /// True only when the call's group is a queue and sCallTo starts with 'Q'. Such calls skip
        /// OutputCall, but Process still backs them up.
        /// </summary>
        private bool InternalQueueCall()
        {
            if (mDI.eGroupType != cnDnKind.Queue)
            {
                return false;
            }
            if (mDI.sCallTo.Length > 0 && mDI.sCallTo[0] == 'Q') 
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds or creates the leg for a destination. Only the newest leg matching by DN (or by
        /// spec type when the DN is empty) is considered. Returns true only when a new leg was
        /// appended, which Details_SetStatus relies on to take Count-1 as its index.
        /// </summary>
        public bool Details_AddNew(string sDestDN, string sDestNum, cnSpecType nSpecType, string sThruDN, DateTime tmStart, bool bMediator, char chExtType, bool bPartyAdded)
        {
            bool b = false;
            int n, nIdx, nMed = -1;
            DetailData3 pDet;
            DetailData3 pNewDet;
            bool bFound = false;

            n = mDetails.Count;
            nIdx = n - 1;
            while (nIdx >= 0)
            {
                pDet = mDetails[nIdx];
                if (IsDetMatched(pDet, sDestDN, nSpecType) == true)
                {
                    // A completed match is reused only when both through-DNs are empty. Any
                    // through-DN on either side forces a new leg.
                    if (pDet.IsCompl == true && (sThruDN.Length > 0 || pDet.ThruDN != sThruDN))
                    {
                        break;
                    }
                    bFound = true;
                    break;
                }
                nIdx--;
            }
            if (!bFound)
            {
                // The parent is found by walking up from the newest leg through ParentIdx to the
                // first Answered or mediator leg. For example, with leg 1 Connecting under leg 0
                // Answered, the new leg goes under 0. If no such leg exists, it has no parent
                // (-1).
                nIdx = n - 1;
                while (nIdx >= 0)
                {
                    pDet = mDetails[nIdx];
                    if (pDet.Status == cnStatus.Answered || pDet.IsMediator == true)
                    {
                        nMed = nIdx;
                        break;
                    }
                    nIdx = pDet.ParentIdx;
                }
                pNewDet = new DetailData3();
                pNewDet.ParentIdx = nMed;
                pNewDet.DestDN = sDestDN;
                pNewDet.DestNum = sDestNum;
                pNewDet.StartTime = tmStart;
                pNewDet.Dur = new TimeSpan(0);
                pNewDet.Status = cnStatus.Connecting;
                pNewDet.IsCompl = false;
                pNewDet.IsMediator = bMediator;
                pNewDet.SpecType = nSpecType;
                pNewDet.ExtType = chExtType;
                pNewDet.ThruDN = sThruDN;
                pNewDet.Dependant = false;
                pNewDet.bCallToOutside = false;
                // Boolean.GetHashCode gives 1 for true and 0 for false, so a leg created by
                // PartyAdded starts with one party.
                pNewDet.iPartyAdded = bPartyAdded.GetHashCode();
                mDetails.Add(pNewDet);
                b = true;
            }
            else
            {
                // A reused leg gains a party only for PartyAdded. Other callers just reuse it.
                if (bPartyAdded == true)
                {
                    mDetails[nIdx].iPartyAdded++;
                }
            }
            return b;
        }

        //=====================================================
        public void Details_SetParent(string sDN, string sParentDN, bool bDependant)
        {
            int n, nIdx, nNew = -1;
            int nIdx_DN = -1;
            int nIdx_Parent = -1;
            DetailData3 pDet;
            n = mDetails.Count;
            nIdx = n - 1;
            while (nIdx >= 0)
            {
                pDet = mDetails[nIdx];
                if (nIdx_DN == -1 && pDet.DestDN == sDN)
                {
                    nIdx_DN = nIdx;
                }
                if (nIdx_Parent == -1 && pDet.DestDN == sParentDN)
                {
                    nIdx_Parent = nIdx;
                }
                if (nIdx_DN != -1 && nIdx_Parent != -1)
                {
                    break;
                }
                nIdx--;
            }
            if (nIdx_DN != -1 && nIdx_Parent != -1)
            {
                pDet = mDetails[nIdx_DN];
                nNew = pDet.ParentIdx;
                pDet.ParentIdx = nIdx_Parent;
                pDet.Dependant = bDependant;
                nIdx = nIdx_DN;
                while (nIdx >= 0)
                {
                    pDet = mDetails[nIdx];
                    if (pDet.ParentIdx == nIdx_DN)
                    {
                        pDet.ParentIdx = nNew;
                    }
                    nIdx = pDet.ParentIdx;
                }
            }
        }

        //=====================================================
        public void Details_SetStatus(string sDestDN, cnSpecType nSpecType, cnStatus nStat, DateTime tmTime, bool bPartyRemoved)
        {
            int n, nIdx;
            int nStat_Idx = -1;
            bool bRelease = false;
            DetailData3 pDet, pHeir;
            DetailData3 pHeirNew;
            HeirPair Pair;
            cnStatus nStatus;

            try
            {
                if (nStat != cnStatus.Connecting && nStat != cnStatus.Answered)
                {
                    bRelease = true;
                }
                n = mDetails.Count;
                nIdx = n - 1;
                // After ENDCALL the newest leg is always the target, whatever DN was passed.
                if (mDI.bENDCALL == true)
                {
                    nStat_Idx = nIdx;
                }
                else
                {
                    // The search stops at the newest matching leg. An open one is always used,
                    // while a completed one is used only for a release; otherwise no existing leg
                    // is chosen.
                    while (nIdx >= 0)
                    {
                        pDet = mDetails[nIdx];
                        if (IsDetMatched(pDet, sDestDN, nSpecType) == true)
                        {
                            if (pDet.IsCompl == false || bRelease == true && pDet.IsCompl == true )
                            {
                                nStat_Idx = nIdx;
                            }
           
                            break;
                        }
                        nIdx--;
                    }
                }
                // With no usable leg, one is created starting where the newest leg last reached.
                // For example, start 10:00:00 plus a duration of 20 s gives 10:00:20. With no legs
                // at all, the event time is used.
                if (nStat_Idx < 0)
                {
                    DateTime tmLast = tmTime;
                    if (n > 0)
                    {
                        pDet = mDetails[n - 1];
                        tmLast = pDet.StartTime + pDet.Dur;
                    }
                    // If Details_AddNew reuses a leg instead, for example a completed match with
                    // no through-DN during an answer, nothing is changed.
                    if (Details_AddNew(sDestDN, "", nSpecType, "", tmLast, false, 'k', false) == true)
                    {
                        n++;
                        nStat_Idx = n - 1;
                    }
                }
                if (nStat_Idx >= 0)
                {
                    nStatus = nStat;
                    pDet = mDetails[nStat_Idx];
                    // A removal lowers the leg's party count. The leg keeps its current status
                    // while parties remain, but only when it was reached by spec type or ENDCALL,
                    // not by its own DN.
                    if (bPartyRemoved == true)
                    {
                        pDet.iPartyAdded--;
                        if (pDet.iPartyAdded > 0 && sDestDN != pDet.DestDN)
                        {
                            bRelease = false;
                            nStatus = pDet.Status;
                        }
                    }
                    // Releasing an answered leg completes it, and its first unfinished heir, if
                    // still Connecting, counts as answered at this time.
                    if (bRelease && pDet.Status == cnStatus.Answered)
                    {
                        nStatus = cnStatus.Completed;
                        Pair = FindUnfinishedHeir(nStat_Idx);
                        if (Pair.nIdx >= 0)
                        {
                            pHeirNew = mDetails[Pair.nIdx];
                            if (pHeirNew.Status == cnStatus.Connecting)
                            {
                                pHeirNew.Status = cnStatus.Answered;
                                pHeirNew.AnswerTime = tmTime;
                            }
                        }
                    }
                    // Dependant children still ringing when their parent is released are closed as
                    // NotAnswered.
                    if (bRelease)
                    {
                        nIdx = 0;
                        while (nIdx < n)
                        {
                            pHeir = mDetails[nIdx];
                            if (pHeir.Dependant == true && pHeir.ParentIdx == nStat_Idx)
                            {
                                if (pHeir.Status == cnStatus.Connecting)
                                {
                                    pHeir.Status = cnStatus.NotAnswered;
                                    pHeir.IsCompl = true;
                                }
                            }
                            nIdx++;
                        }
                    }
                    // A completed leg keeps its final status, but the answer propagation and end
                    // time below still apply.
                    if (pDet.IsCompl != true)
                    {
                        pDet.Status = nStatus;
                    }
                    // The first answer marks every Connecting ancestor as answered at the same
                    // time, so parent legs such as ring groups show when the call was picked up
                    // beneath them.
                    if (nStatus == cnStatus.Answered && pDet.AnswerTime.Ticks == 0)
                    {
                        nIdx = pDet.ParentIdx;
                        while (nIdx >= 0)
                        {
                            pHeir = mDetails[nIdx];
                            if (pHeir.Status == cnStatus.Connecting)
                            {
                                pHeir.Status = cnStatus.Answered;
                                pHeir.AnswerTime = tmTime;
                            }
                            nIdx = pHeir.ParentIdx;
                        }
                        pDet.AnswerTime = tmTime;
                    }
                    if (bRelease)
                    {
                        pDet.IsCompl = true;
                        pDet.EndTime = tmTime;
                    }
                }
            }
            catch (Exception err)
            {
                Log.Exception(err);
            }
        }
       
        /// <summary>
        /// Returns the index of the first leg flagged as going outside with both a positive
        /// duration and an answer time, or -1 if there is none.
        /// </summary>
        public int FindBillingDetailToOutside()
        {
            int i;
            int ix;
            ix= -1;
            for (i = 0; i < mDetails.Count; i++)
            {
                DetailData3 pDet = mDetails[i];
                if (pDet.bCallToOutside && pDet.Dur.Ticks > 0 && pDet.AnswerTime.Ticks > 0)
                {
                    return i;
                }
            }
           return ix;
        }

        /// <summary>
        /// Returns -2 when no group was seen, and -1 for a queue on a call that is not chained.
        /// Otherwise it returns the one-based position of the first answered leg other than the
        /// group itself, or 0 if there is none. For example, group "600" with legs [600 answered,
        /// 201 answered] gives 2.
        /// </summary>
        public int findGroupAnswerDetail()
        {
            if (mDI.sGroupNum.Length < 1)
            {
                return -2;
            }
            // Ignore queues on first leg of chained calls 
            if (mDI.eGroupType == cnDnKind.Queue && !mDI.bChainedCall)
            {
                return -1;
            }
            for (int i = 0; i < mDetails.Count; i++)
            {
                if (mDetails[i].AnswerTime.Ticks != 0)
                {
                    if (mDetails[i].DestDN != mDI.sGroupNum)
                    {
                        return ( i+1);
                    }
                }
            }
            return 0;
        }
        //========================
        public void Details_Update_Duration(DateTime tmTime)
        {
            int n,nIdx;
            DetailData3 pDet;
            n = mDetails.Count;
            nIdx = 0;
            while (nIdx < n)
            {
                pDet = mDetails[nIdx];
                if (pDet.IsCompl != true)
                {
                    pDet.Dur = tmTime - pDet.StartTime;
                }
                nIdx++;
            }
        }

        //========================
        public void Details_Close(bool bEmptyCall)
        {
            int n, nIdx;
            DetailData3 pDet;
            cnStatus nStatus;
            n = mDetails.Count;
            nIdx = 0;

            while (nIdx < n)
            {
                pDet = mDetails[nIdx];
                if (pDet.IsCompl != true)
                {
                    nStatus = pDet.Status;
                    if (nStatus == cnStatus.Connecting)
                    {
                        if (mDI.bEmptyCall && pDet.ExtType == 'u')
                        {
                            pDet.Status = cnStatus.DstUnknown;
                        }
                        else
                        {
                            pDet.Status = cnStatus.NotAnswered;
                        }
                    }
                    else if (nStatus == cnStatus.Answered)
                    {
                        pDet.Status = cnStatus.Completed;
                    }
                    pDet.IsCompl = true;
                }
                nIdx++;
            }
        }

            /// <summary>
            /// Scans the legs that directly follow ix for its children and returns the first open
            /// child that is not a mediator. Mediator children are searched recursively. The
            /// children are assumed to sit in one unbroken run after the parent. The first
            /// non-child ends the scan and is reported in nNextIdx, so the caller can resume after
            /// a mediator's subtree. Fields that are not set keep HeirPair's initial values.
            /// </summary>
            internal HeirPair FindUnfinishedHeir(int ix)
            {
                int n, nIdx;
                int nPIdx, nDPIdx, nHIdx = -1;
                HeirPair nPair = new HeirPair();
                HeirPair nNextPair;
                DetailData3 pDet;
                nPIdx = ix;
                nDPIdx = nPIdx + 1;
                n = mDetails.Count;
                while (nDPIdx < n)
                {
                    nIdx = nDPIdx;
                    pDet = mDetails[nIdx];
                    
                    if (pDet.ParentIdx == nPIdx)
                    {
                        if (pDet.IsMediator == true)
                        {
                            nNextPair = FindUnfinishedHeir(nIdx);
                            if (nNextPair.nIdx > -1)
                            {
                                nPair.nIdx = nNextPair.nIdx;
                                break;
                            }
                            if (nNextPair.nNextIdx > -1)
                            {
                                nDPIdx = nNextPair.nNextIdx;
                                continue;
                            }
                            // A mediator subtree that ran to the end of the list, without an heir,
                            // ends the search.
                            break;
                        }
                        else
                        {
                            if (pDet.IsCompl != true)
                            {
                                nHIdx = nDPIdx;
                                nPair.nIdx = nHIdx;
                                break;
                            }
                        }
                        nDPIdx++;
                    }
                    else
                    {
                        nPair.nNextIdx = nDPIdx;
                        break;
                    }
                }
                return nPair;
            }

        //=====================================================
        public RecDNKindPair GetCallDN(string sDN, cnDnKind nDNKind, string sCallToNo)
        {
            RecDNKindPair Pair = new RecDNKindPair();
            Pair.nSpecType = cnSpecType.None;
            Pair.sDN = sDN;
            // Handled before IsSpecialDN, so an IVRForward side keeps its own name as DN.
            if (sDN == "IVRForward")
            {
                Pair.sDN = sDN;
                Pair.nSpecType = cnSpecType.IVRForward;
                return Pair;
            }
            if (IsSpecialDN(sDN) == true)
            {
                Pair.nSpecType = GetSpecialDN_Type(sDN);
                if (Pair.nSpecType != cnSpecType.None)
                {
                    Pair.sDN = sCallToNo;
                }
                else
                {
                    Pair.sDN = "";
                }
            }
            else
            {
                Pair.nSpecType = GetDNKind_SpecType(nDNKind);
            }
            return Pair;
        }

        //=====================================================
        public bool IsSpecialDN(string sDN)
        {
            if (sDN == "MakeCall" || sDN == "RecordMessage" || sDN == "QueueHandler" || sDN == "IVRForward")
            {
                return true;
            }
            return false;
        }

        public cnSpecType GetSpecialDN_Type(string sSpecDN)
        {
            if (sSpecDN == "QueueHandler")
            {
                return cnSpecType.Queue;
            }
            else if (sSpecDN == "RecordMessage")
            {
                return cnSpecType.VM;
            }
            else if (sSpecDN=="IVRForward")
            {
                return cnSpecType.IVRForward;
            }
            return cnSpecType.None;
        }

        //=====================================================
        public cnSpecType GetDNKind_SpecType(cnDnKind nDNKind)
        {
            if (nDNKind == cnDnKind.Queue)
            {
                return cnSpecType.Queue;
            }
            return cnSpecType.None;
        }

        //=====================================================
        public bool IsValidDN(string sDN, cnSpecType nSpecType)
        {
            if (sDN.Length > 0 || nSpecType != cnSpecType.None)
            {
                return true;
            }
            return false;
        }

        //=====================================================
        public bool IsDetMatched(DetailData3 arrDetData, string sDestDN, cnSpecType nSpecType)
        {
            bool b = false;
            if (sDestDN.Length > 0)
            {
                if (arrDetData.DestDN == sDestDN)
                {
                    b = true;
                }
            }
            else if (nSpecType != cnSpecType.None)
            {
                if (arrDetData.SpecType == nSpecType)
                {
                    b = true;
                }
            }
            return b;
        }

        //=====================================================
        public int GetMaxHistID()
        {
            int n;
            DataSet ds;
            ds = DBManager.Inst.ExecQuery("select max(idcallhistory3) from callhistory3;");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string s = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                if (s == null || s.Length == 0)
                {
                    return 0;
                }
                n = Convert.ToInt32(s);
                return (n);
            }
            return 0;

        }

        //===============================================
        public void RePostToFile(bool bBackup)
        {
            if (mEvents.Count < 1) { return; }
            // Attempt to write events to a file so we can retry later
            StreamWriter f = null;
            try
            {
                string path =CallHistoryLib.Params.inst().mPath;
                if (bBackup == true)
                {
                    path += @"CallHistory\CallHistory" + HistBackupDate.Stamp(mEvents[0].dt) + ".log";
                }
                else
                {
                    path += @"CallHistoryReposting.log";
                }
                f = new System.IO.StreamWriter(path, true);
            }
            catch (Exception e)
            {
                Log.Info("Could not Save remaining events: ");
                Log.Exception(e);
                fileWriteErrors++;
                return;
            }

            try
            {
                foreach (var evntDatum in mEvents)
                {
                    f.WriteLine(evntDatum.mLine);
                }
            }
            catch (Exception e)
            {
                Log.Info("RePostToFile writing to file failed");
                Log.Exception(e);
                fileWriteErrors++;
            }

            // Closing is in its own try, so the file is still closed after a failed write.
            try
            {
                if (f != null) f.Close();
                f = null;
            }
            catch (Exception e)
            {
                Log.Info("RePostToFile Failed to close file");
                Log.Exception(e);
                fileWriteErrors++;
            }
        }

        /// <summary>
        /// True for a call of more than two events that starts with Connecting and ends with
        /// Disconnected, is not chained and has no pending queue agent calls. It reads the current
        /// list order, which is time order only after SortEvents.
        /// </summary>
        public bool AreEventsComplete()
        {
            if (mEvents.Count > 2 && mEvents[0].eventType == cnEvntType.Connecting 
                && mEvents[mEvents.Count - 1].eventType == cnEvntType.Disconnected && !mDI.bChainedCall
                && pendingQueueAgentCalls == 0) //Complete call , make sure we don't have pending agent queue calls
            {
                return true;
            }
            return false;

        }

        public void SortEvents()
        {
            // List.Sort is not stable, so the comparer's internalID tiebreak is what fixes the
            // order of events with equal times.
            mEvents.Sort(new EventData3Comparer());
        }

        /// <summary>
        /// Returns the source of a final Disconnected event, which is the case Process does not
        /// treat as closing the call. Returns an empty string otherwise.
        /// </summary>
        public string GetChainedID()
        {
            if (mEvents.Count > 0 && mEvents[mEvents.Count - 1].eventType == cnEvntType.Disconnected)
            {
                return mEvents[mEvents.Count - 1].srcDN;
            }
            return "";
        }

        public class EventData3Comparer : IComparer<EventData3>
        {
            public int Compare(EventData3 x, EventData3 y)
            {
                // Equal timestamps fall back to internalID, so two events with the same time keep
                // their arrival order. It returns 0 only when both time and internalID are equal.
                int ret = DateTime.Compare(x.dt, y.dt);
                if (ret == 0)
                {
                    if (x.internalID < y.internalID)
                    {
                        return -1;
                    }
                    else if (x.internalID > y.internalID)
                    {
                        return 1;
                    }
                }
                return ret;
            }
        }

    }//end class OneCall3
} // end name space
