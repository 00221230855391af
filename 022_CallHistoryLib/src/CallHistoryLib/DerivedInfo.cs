using System;

namespace CallHistoryLib
{
       /// <summary>
       /// Per-call values worked out from the events; strings start empty and bEmptyCall and
       /// bFirstConnect start true until events show otherwise.
       /// </summary>
       public class DerivedInfo
       {
          public int nHistoryID;
          public TimeSpan itrvCallDuration; //~ conversation duration
          public DateTime tmCallStart; //~ time of call initiation
          public string sRecCallID;  //id as known to recording
          public string sCallFrom;
          public string sCallTo; // final dst num (can later be converted to from_ext->from_ext)
          public string sGroupNum;
          public string sLineNum;
          public string sFldCallFrom;
          public string sFldCallTo;
          public string sCallToSpecial; //name of special option - MuchMusic, RMS
          public bool bIsAnswered; // (not voice-mail)
          public bool bIsFailed; // call failed somewhere
          public bool bIsCompleted; // connected to a dst
          public bool bCallFromOutside;
          public bool bSpecMenuIsVM; //~ means that dst of the call was RecMediaSrv
          public bool bConnectToAgent;
          public bool bEmptyCall;
          public bool bFirstConnect; // indicates a new chain has been found, #Call
          public bool bChainedCall;

          // these are for call chain detection
          public RecDNKindPair recCall_Reg;
          public RecDNKindPair recCall_Reg2;
          public RecDNKindPair recCall_Unreg;



          public DerivedInfo()
          {
             sRecCallID = sCallFrom = sCallTo = sGroupNum = sLineNum = sFldCallFrom = sFldCallTo = sCallToSpecial = "";
             bIsCompleted = bIsFailed = bCallFromOutside = bSpecMenuIsVM = bConnectToAgent = bIsAnswered = bChainedCall = false;
             bEmptyCall = bFirstConnect = true;
             recCall_Reg = new RecDNKindPair();
             recCall_Reg2 = new RecDNKindPair();
             recCall_Unreg = new RecDNKindPair();
          }
       }
}
