using System;
using System.Collections.Generic;
using System.Linq;
using RalroZa;
using MyPhoneComLibrary;
using MyPhoneComLibrary.Utils;
using System.Threading;
using MyPhoneComLibrary.TAPICRMHandler;
using MyPhoneComLibrary.CustomCollections;

namespace SOLLAVEXTapiHanlder
{
    /// <summary>
    /// Bridges the telephony listener and the phone system. Dial requests from applications are
    /// held as pending calls keyed by number, and state changes are turned into queued commands
    /// that a single background thread sends to the telephony driver.
    /// </summary>
    static class TCXTAPI
    {
        private delegate void AddTapiCallDlg(OPActiveConnection opac, ulong handle);

        public static int CallTimeOutVal = 20;
        private static long tapiStopping = 0;
        private static object lockObject = new object();

        /// <summary>
        /// Keeps the data which are to be sent to TAPI
        /// </summary>
        private static Queue<TAPIQueueObj> _TAPIQueue = new Queue<TAPIQueueObj>();

        /// <summary>
        /// Keyed by the dialed number with spaces removed, so only one pending request per
        /// destination can exist at a time. Entries leave when a matching second leg appears, on a
        /// drop request or on timeout.
        /// </summary>
        private static ThreadSafeSortedList<string, MakeCallData> _sPendingCalls = new ThreadSafeSortedList<string, MakeCallData>();
        /// <summary>
        /// Maps a phone-system call ID to every telephony call handle linked to it, so one phone
        /// call can connect or drop several handles.
        /// </summary>
        private static ThreadSafeDictionary<int, ThreadSafeList<ulong>> _sTapiCalls = new ThreadSafeDictionary<int, ThreadSafeList<ulong>>();

        /// <summary>
        /// Kept in static fields so the delegates handed to native code stay reachable and are not
        /// garbage collected while the listener can still invoke them.
        /// </summary>
        private static RalroZaInterop_Callbacks.MakeOutboundCall delegateMOC;
        private static RalroZaInterop_Callbacks.CallAccepted delegateCA;
        private static RalroZaInterop_Callbacks.AnswerCall delegateAC;
        private static RalroZaInterop_Callbacks.CallDropped delegateCD;
        
        /// <summary>
        /// Starts true so that HandleCalls and CloseTSPConnection do nothing until LoadTSPClient
        /// has succeeded.
        /// </summary>
        private static bool _sTapiLoadFailed = true;
        private static Thread _tapiTh;
        /// <summary>
        /// Only the most recent drop is remembered. A later make-call request carrying that same
        /// handle is refused.
        /// </summary>
        private static ulong _droppedCallID;

        /// <summary>
        /// Loads the tsp client for handling incomming / outgoing calls
        /// </summary>
        /// <returns></returns>
        public static bool LoadTSPClient()
        {
            try
            {
                // With a one-second sleep per attempt, loading gives up after about ten seconds if
                // another client stays active.
                int tryCount = 10;

                // Wait while another instance of the tsp driver is running 
                // There is no way to check if the brivolia Version is started or not so block loading the tsp driver while
                // another instance is running
                while (RalroZaInterop.IsOtherClientStarted())
                {
                    if (tryCount == 0)
                        return false;

                    tryCount--;
                    Log.Info("Another tsp client is already loaded. The tsp client cannot be loaded");
                    Thread.Sleep(1000);
                }

                delegateMOC = new RalroZaInterop_Callbacks.MakeOutboundCall(OnMakeOutboundCall);
                delegateCA = new RalroZaInterop_Callbacks.CallAccepted(OnCallAccepted);
                delegateAC = new RalroZaInterop_Callbacks.AnswerCall(OnAnswerCall);
                delegateCD = new RalroZaInterop_Callbacks.CallDropped(OnCallDropped);

                Log.Info("Start tapi lister");
                if (!RalroZaInterop.ListenerStart(delegateMOC, delegateCA, delegateAC, delegateCD))
                {
                    Log.Info("Could not start listener. The tsp client stopped");
                    return false;
                }

                Log.Info("Tapi listener started");

                // Clears state left by an earlier load before the new worker thread starts, so old
                // handles and pending calls are not replayed.
                ClearOldData();

                _sTapiLoadFailed = false;
                _tapiTh = new Thread(TapiThread);
                _tapiTh.IsBackground = true;
                _tapiTh.Start();
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while initializing the TAPI connection");
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
                _sTapiLoadFailed = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the old made calls and pending calls if any
        /// </summary>
        private static void ClearOldData()
        {
            try
            {
                // Resets the stopping flag so the callbacks accept requests again after a previous
                // close.
                tapiStopping = 0;

                if ((_tapiTh != null) && _tapiTh.IsAlive)
                    _tapiTh.Abort();

                _TAPIQueue.Clear();
                _sPendingCalls.Clear();
                _sTapiCalls.Clear();

            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while clearing the calls");
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Closes the TSP connection
        /// </summary>
        public static void CloseTSPConnection()
        {
            if (_sTapiLoadFailed)
                return;

            try
            {
                Log.Info("Stop the tsp client connection");

                // The stop command is queued behind any work already waiting, so the worker
                // handles that work first and then exits.
                lock (lockObject)
                {
                    _TAPIQueue.Enqueue(new TAPIQueueObj(TapiCmd.STOPTAPI, 0));
                }

                // Set after the stop command is queued. From this point the TAPI callbacks refuse
                // new requests.
                Interlocked.Exchange(ref tapiStopping, 1);
                _sTapiLoadFailed = true;

                RalroZaInterop.ListenerStop();

                Log.Info("TAPI thread Stopped");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while closing the TAPI connection");
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Handles the calls in the BRIVOLIA version and sends it to the TAPI if necessary
        /// </summary>
        /// <param name="opac"></param>
        public static void HandleCalls(OPActiveConnection opac, OmEvType evType)
        {
            if (_sTapiLoadFailed)
                return;

            try
            {
                Log.Info("Handle Tapi call");

                // While a dial request is pending, events may belong to it. A connection numbered
                // "MakeCall" is treated as the first leg, and any other non-deleted connection may
                // be the second leg that matches a pending number.
                if (_sPendingCalls.Count > 0)
                {
                    if (opac.Number.Equals("MakeCall"))     // The first leg of the call has been created in BRIVOLIA version
                    {
                        HandleFirstLeg(opac, evType);

                        // The first-leg connection is tracked only through the pending entry, so
                        // no separate telephony call is created for it.
                        return;	// We should not create any new outgoing calls in this case
                    }
                    else if (evType != OmEvType.Deleted) // If a second leg has been created close the first leg. Otherwise handle the call
                    {
                        HandleSecondLeg(opac);
                    }
                }

                // Deleted events drop every linked handle. Other events, including a second leg
                // just linked to a pending handle, go on to state handling.
                if (evType == OmEvType.Deleted)
                    DropTAPICall(opac);
                else
                    HandleConStat(opac);	// Create a TAPI call from the conn and digits and send the command to make the call to TAPI
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }

            Log.Info("Tapi call handled");
        }

        /// <summary>
        /// Handles the connection stat from the connection
        /// </summary>
        /// <param name="opac"></param>
        private static void HandleConStat(OPActiveConnection opac)
        {
            try
            {
                Log.Info(string.Format("Handle TAPI connection type: {0} to: {1}", opac.Status.ToString(), opac.Number));

                bool bInbound = opac.IsInbound;
                string number = opac.Number;

                switch (opac.Status)
                {
                    // Dialing and Ringing both queue a create-call command. The handle is linked
                    // to the call ID only later, when the worker thread creates the call.
                    case ConnStatus.Dialing:
                    case ConnStatus.Ringing:
                        SendTAPICmd(number, bInbound, opac, TapiCmd.MAKECALL);
                        break;
                    case ConnStatus.Connected:
                        {
                            // A connected event for a call with no linked handles sends nothing.
                            if (_sTapiCalls.ContainsKey(opac.CallID))
                            {
                                foreach (ulong ui64CallHandle in _sTapiCalls[opac.CallID])
                                    SendTAPICmd(ui64CallHandle, TapiCmd.CALLCONNECTED);
                            }
                            break;
                        }
                    case ConnStatus.Undefined:
                        DropTAPICall(opac);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }

            Log.Info("TAPI connection handled");
        }

        /// <summary>
        /// Handles the second leg of the call if any
        /// </summary>
        /// <returns></returns>
        private static bool HandleSecondLeg(OPActiveConnection opac)
        {
            string dialedNo = opac.Number;

            // A number that does not match a pending key yields null from the sorted list lookup,
            // and the event is then handled as an ordinary call.
            if (dialedNo != string.Empty)
            {
                MakeCallData mdata = _sPendingCalls[dialedNo];

                if (mdata != null)
                {
                    // Links the handle from the original dial request to the new leg's call ID, so
                    // later connect and drop events reach that handle.
                    AddTAPICall(opac, mdata.CallHandle);
                    _sPendingCalls.Remove(dialedNo);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a call handle to the second leg pending call
        /// </summary>
        /// <param name="opac"></param>
        /// <param name="callHandle"></param>
        private static void AddTAPICall(OPActiveConnection opac, ulong callHandle)
        {
            // The same handle is never added twice under one call ID, so repeated links do not
            // produce duplicate connect or drop commands.
            if (!_sTapiCalls.ContainsKey(opac.CallID))
                _sTapiCalls[opac.CallID] = new ThreadSafeList<ulong>();

            if (!_sTapiCalls[opac.CallID].Contains(callHandle))
                _sTapiCalls[opac.CallID].Add(callHandle);
        }

        /// <summary>
        /// Drops the TAPI call
        /// </summary>
        /// <param name="opac"></param>
        private static void DropTAPICall(OPActiveConnection opac)
        {
            if (_sTapiCalls.ContainsKey(opac.CallID))
            {
                foreach (ulong ui64CallHandle in _sTapiCalls[opac.CallID])
                    SendTAPICmd(ui64CallHandle, TapiCmd.CALLDROPPED);

                // Removed after the drop commands are queued, so a later event for this call ID
                // finds nothing to drop.
                _sTapiCalls.Remove(opac.CallID);
            }
        }

        /// <summary>
        /// Handles the first leg for the call initiated by the brivolia version
        /// When this function called from the thread it means that the first leg of the call is in the BRIVOLIA version and a second leg is to be added
        /// </summary>
        /// <returns></returns>
        private static void HandleFirstLeg(OPActiveConnection opac, OmEvType evType)
        {
            // Always takes the entry at index 0, the first key in sort order, and does not use the
            // dialed number. With several pending requests, the first-leg events are attributed to
            // that one entry.
            MakeCallData mdata = _sPendingCalls.GetValue(0);

            if (mdata == null)
                return;

            if (evType == OmEvType.Deleted)
            {
                // There should be some connections left, if not drop the call
                if (mdata.ActivConIds.Contains(opac.ID))
                    mdata.ActivConIds.Remove(opac.ID);

                // The requesting handle is dropped only when the last tracked first-leg connection
                // is deleted.
                if (mdata.ActivConIds.Count > 0)
                    return;

                SendTAPICmd(mdata.CallHandle, TapiCmd.CALLDROPPED);

                if (_sPendingCalls.Count > 0)
                    _sPendingCalls.RemoveAt(0);
            }
            else
            {
                // Call connected stat
                if (opac.Status == ConnStatus.Connected)
                {
                    // A second active conn is created, extend the timer and don't drop it in any case
                    if (mdata.ActivConIds.Contains(opac.ID))
                    {
                        // An update for a connection already tracked pushes the expiry
                        // CallTimeOutVal seconds past now (20 by default) and lets the timeout run
                        // again.
                        mdata.ExpireTime = DateTime.Now.AddSeconds(TCXTAPI.CallTimeOutVal);
                        mdata.StopTimer = false;
                    }
                    else
                    {
                        mdata.ActivConIds.Add(opac.ID);

                        // A second leg of this call is created. Do not drop this call in any case.
                        // If this call is dropped in brivolia end but in other end it shows connected, the only way to drop this is to go to 
                        // the destination number. force connected message to be sent to TSP client here and the pickup function will redirect
                        // the call by searching the second leg which is logged as ACTIVE - the first leg (which is IDLE actually) will be removed from the active calls dictionary
                        mdata.FirstLegConn = true;
                        // From here the timeout check skips this entry. It leaves only through a
                        // drop event or a drop request.
                        mdata.StopTimer = true;
                        mdata.ActConn = opac;
                    }
                }
                else if ((opac.Status == ConnStatus.Ringing) || (opac.Status == ConnStatus.Dialing))
                {
                    if (!mdata.ActivConIds.Contains(opac.ID))
                        mdata.ActivConIds.Add(opac.ID);

                    mdata.StopTimer = true;
                    mdata.FirstLegConn = true;
                    mdata.ActConn = opac;
                }
            }
        }

        /// <summary>
        /// check if the outgoing call from brivolia has timed out - only for the first leg of the call 
        /// MakeCallData class for more timer info
        /// </summary>
        public static void CheckPendingCalls()
        {
            try
            {
                // The pending calls should get a reply within the timeout time
                // Otherwise the call is to be rejected
                for (int index = 0; index < _sPendingCalls.Count; index++)
                {
                    MakeCallData mdata = _sPendingCalls.GetValue(index);
                    if (mdata == null)
                        continue;

                    if (mdata.StopTimer)    // Stop timer means there is a call successfully made form BRIVOLIA and this call should not timeout in any case
                        continue;

                    // With the default of 20 seconds, a request made at 10:00:00 and never
                    // answered is dropped on the first check after 10:00:20. Checks run about
                    // every two seconds.
                    if (mdata.ExpireTime < DateTime.Now)
                    {
                        SendTAPICmd(mdata.CallHandle, TapiCmd.CALLDROPPED);
                        _sPendingCalls.RemoveAt(index);
                        index--;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An exception occurred while checking the timeout call request from TAPI timer");
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Make outbound call from TAPI
        /// </summary>
        /// <param name="ui64CallHandle"></param>
        /// <param name="sNumber"></param>
        /// <returns></returns>
        private static bool OnMakeOutboundCall(ulong ui64CallHandle, string sNumber)
        {
            try
            {
                // Locked so the stopping check, the duplicate-number check and the insert happen
                // as one step against a concurrent drop request.
                lock (_sPendingCalls)
                {
                    if (Interlocked.Read(ref tapiStopping) == 1)
                        return false;

                    if (_droppedCallID == ui64CallHandle)
                    {
                        Log.Info(string.Format("Called dropped already: {0}", sNumber));
                        return false;
                    }

                    // Spaces are removed so that "555 1234" and "5551234" map to the same pending
                    // key. The cleaned number is also the one dialed.
                    sNumber = sNumber.Replace(" ", string.Empty);

                    Log.Info(string.Format("Start making the outbound call to :{0}", sNumber));
                    if (!_sPendingCalls.ContainsKey(sNumber))
                        _sPendingCalls.Add(sNumber, new MakeCallData(ui64CallHandle));
                    else
                    {
                        Log.Trace(string.Format(@"[rejected] A call request came from a tapi client when the was another 
                                            call in progress to the same destination {0}", ui64CallHandle));
                        return false;
                    }
                }

                // The lock is released before dialing, so the pending entry already exists by the
                // time phone-system events for this call arrive.
                if (MyPhoneComExtension.Root != null)
                    MyPhoneComExtension.Root.MakeCall(sNumber);

                Log.Info(string.Format("Outbound call request has been sent for number :{0}", sNumber));

                return true;
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }

            return false;
        }

        /// <summary>
        /// Answers an incomming call
        /// </summary>
        /// <param name="ui64CallHandle"></param>
        /// <returns></returns>
        private static bool OnAnswerCall(ulong ui64CallHandle)
        {
            try
            {
                if (Interlocked.Read(ref tapiStopping) == 1)
                    return false;
                
                Log.Info(string.Format("Pickup TAPI call: {0}", ui64CallHandle));
                // Answers through the first call ID whose handle list contains this handle. If no
                // call ID holds it, false is returned.
                foreach (int key in _sTapiCalls.Keys)
                {
                    ThreadSafeList<ulong> lstCalls = _sTapiCalls[key];
                    if (lstCalls.Contains(ui64CallHandle))
                    {
                        Log.Info(string.Format("Pickup call TAPI using pbx id: {0}", key));

                        if (MyPhoneComExtension.Root != null)
                            return MyPhoneComExtension.Root.PickUpCall(key);
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Log.Error("An exception occurred while sending the On connected message from TAPI");
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
            finally
            {
                Log.Info(string.Format("TAPI call picked up: {0}", ui64CallHandle));
            }

            return false;
        }

        /// <summary>
        /// Function to call when TAPI calls it.
        /// </summary>
        /// <param name="ui64CallHandle"></param>
        private static void OnCallAccepted(ulong ui64CallHandle)
        {
            Log.Info("\"OnCallAccepted\" function is not implemented. The call HAndle associated with this function is: {0}", ui64CallHandle);
        }

        /// <summary>
        /// Sends the drop call message to the tsp client
        /// </summary>
        /// <param name="ui64CallHandle"></param>
        private static void OnCallDropped(ulong ui64CallHandle)
        {
            try
            {
                if (Interlocked.Read(ref tapiStopping) == 1)
                    return;

                Log.Info(string.Format("Drop TAPI call request: {0}", ui64CallHandle));
                bool callFound = false;
                // A handle already linked to a call ID is dropped through the phone system
                // directly, and the pending list is not searched.
                foreach (int key in _sTapiCalls.Keys)
                {
                    ThreadSafeList<ulong> lstTAPI = _sTapiCalls[key];
                    if (lstTAPI.Contains(ui64CallHandle))
                    {
                        callFound = true;

                        Log.Info(string.Format("Drop TAPI call using pbx id: {0}", key));
                        if (MyPhoneComExtension.Root != null)
                            MyPhoneComExtension.Root.Drop(key);

                        return;
                    }
                }
                
                lock (_sPendingCalls)
                {
                    if (callFound == false && _sPendingCalls.Count > 0)
                    {
                        int index = -1;
                        for (int count = 0; count < _sPendingCalls.Count; count++)
                        {
                            MakeCallData mdata = _sPendingCalls.GetValue(count);
                            if (mdata == null)
                                continue;

                            if (mdata.CallHandle == ui64CallHandle)
                            {
                                Log.Info(string.Format("Drop TAPI call using pbx id: {0}", mdata.ActConn));

                                // If no first-leg connection has been recorded yet, the
                                // in-progress dial is cancelled by the number stored as the key.
                                if ((MyPhoneComExtension.Root != null) && (mdata.ActConn != null))
                                    MyPhoneComExtension.Root.Drop(mdata.ActConn.CallID);
                                else
                                {
                                    string number = _sPendingCalls.GetKey(count);
                                    if (!string.IsNullOrWhiteSpace(number))
                                        MyPhoneComExtension.Root.DropInProgressTAPICall(number);
                                }
                                
                                index = count; 
                                break;
                            }
                        }

                        if (index != -1)
                            _sPendingCalls.RemoveAt(index);
                    }
                    // Recorded even when no pending entry matched, so a later outbound request
                    // carrying this handle is refused.
                    _droppedCallID = ui64CallHandle;
                }
            }
            catch (Exception ex)
            {
                Log.Error("An exception occurred while sending the reject call message from TAPI");
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
            finally
            {
                Log.Info(string.Format("TAPI call dropped id: {0}", ui64CallHandle));
            }
        }

        /// <summary>
        /// Makes TAPI call to the requested destination
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static ulong MakeTAPICall(string number, bool bInbound, OPActiveConnection opac)
        {
            ulong ui64RetVal = 0;
            try
            {
                Log.Info(string.Format("Make TAPI call to number: {0}, Inbound call: {1}", number, bInbound));
                // When the service provider is not listening, no handle is created or linked, and
                // the queued create-call command is dropped.
                if (!RalroZaInterop.IsTAPIServiceProviderListening())
                {
                    Log.Info("BRIVOLIA TAPI Service Provider not listening. Please restart the MyPhone and try again");
                    return 0;
                }

                ui64RetVal = RalroZaInterop.CreateCall(bInbound, number);
                if (ui64RetVal == 0)
                    Log.Error("Could not create the call to tapi driver");
            }
            catch (Exception ex) 
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }

            Log.Info(string.Format("TAPI call made to number: {0}, Inbound call: {1}", number, bInbound));

            // A handle of 0 means creation failed, so nothing is linked and later connect or drop
            // events for this call send no command.
            if (ui64RetVal != 0)
                AddTAPICall(opac, ui64RetVal);

            return ui64RetVal;
        }

        /// <summary>
        /// Sends the call connected message for the TAPI client to answer the call
        /// </summary>
        /// <param name="callHandle"></param>
        private static void TAPICallConn(ulong callHandle)
        {
            try
            {
                Log.Info(string.Format("Send TAPI call connected to: {0}", callHandle));

                if (!RalroZaInterop.CallConnected(callHandle))
                {
                    Log.Error("Error while notifying TSP. Please check the tapi client");
                    return;
                }

                Log.Info(string.Format("TAPI call connected sent for call id: {0}", callHandle));
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Sends the call drop message for the TAPI client
        /// </summary>
        /// <param name="callHandle"></param>
        private static void TAPICallDroped(ulong callHandle)
        {
            try
            {
                Log.Info(string.Format("Drop TAPI call with id: {0}", callHandle));

                if (!RalroZaInterop.DropCall(callHandle))
                {
                    Log.Error("Error while notifying TSP on drop call. Please check the TAPI client");
                    return;
                }

                Log.Info(string.Format("TAPI call dropped with id: {0}", callHandle));
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Every command goes through the queue under lockObject, so calls into the driver happen
        /// only on the worker thread.
        /// </summary>
        private static void SendTAPICmd(ulong callHandle, TapiCmd tapiCmd)
        {
            lock (lockObject)
            {
                _TAPIQueue.Enqueue(new TAPIQueueObj(tapiCmd, callHandle));
            }
        }

        private static void SendTAPICmd(string number, bool bInbound, OPActiveConnection opac, TapiCmd tapiCmd)
        {
            lock (lockObject)
            {
                _TAPIQueue.Enqueue(new TAPIQueueObj(tapiCmd, number, bInbound, opac));
            }
        }
        
        /// <summary>
        /// Single consumer of the command queue. It also runs the timeout check on every tenth
        /// pass, and it exits only when it reads the stop command.
        /// </summary>
        private static void TapiThread()
        {
            int count = 0;

            // TAPI queue is poulated when there is a TAPI command from BRIVOLIA or when command to be sent from BRIVOLIA to TAPI
            while (true)
            {
                try
                {
                    count++;

                    // At least 100 ms of sleep per pass means the timeout check runs about every
                    // second or two.
                    if (count == 10)
                    {
                        count = 0;

                        if (_sPendingCalls.Count > 0)
                        {
                            if (!_sTapiLoadFailed)
                                CheckPendingCalls();  // Check for timeout calls
                        }
                    }

                    // The count is read without the lock. This is the only thread that dequeues,
                    // so a nonzero count means an item is available.
                    if (_TAPIQueue.Count < 1)
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    TAPIQueueObj tqo;
                    lock (lockObject)
                    {
                        tqo = _TAPIQueue.Dequeue();
                    }

                    switch (tqo.TapiCommand)
                    {
                        case TapiCmd.CALLCONNECTED:
                            TAPICallConn(tqo.TAPIHandle);
                            break;

                        case TapiCmd.CALLDROPPED:
                            TAPICallDroped(tqo.TAPIHandle);
                            break;

                        case TapiCmd.MAKECALL:
                            MakeTAPICall(tqo.Number, tqo.IsInbound, tqo.ActiveConn);
                            break;

                        case TapiCmd.STOPTAPI:
                            return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("An error occurred on the TAPI thread");
                    Log.Error(string.Format("{0}: {1} {2}", ex.GetType().Name, ex.Message, ex.StackTrace));
                }

                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// State for one outbound request from a telephony client, from the dial until a matching leg,
    /// a drop or a timeout.
    /// </summary>
    public class MakeCallData
    {
        private ulong _callHandle;
        private DateTime _expireTime;
        private OPActiveConnection _opac;
        private bool _timeOut;
        private bool _stopTimer;
        private bool _firstLegConn;
        private List<int> _activConIds = new List<int>();

        /// <summary>
        /// The deadline is fixed at creation from the CallTimeOutVal in effect at that moment.
        /// Later changes to that value do not move it.
        /// </summary>
        public MakeCallData(ulong callHandle)
        {
            _callHandle = callHandle;
            _expireTime = DateTime.Now.AddSeconds(TCXTAPI.CallTimeOutVal);
            _timeOut = true;
            _stopTimer = false;
            _firstLegConn = false;
            _opac = null;
        }

        public ulong CallHandle { get { return _callHandle; } }
        public DateTime ExpireTime { get { return _expireTime; } set { _expireTime = value; } }

        public bool FirstLegConn { get { return _firstLegConn; } set { _firstLegConn = value; } }

        /// <summary>
        /// Contains the active connections of the make call session
        /// At the end of the session only if active connections are empty then drops the call.
        /// </summary>
        public List<int> ActivConIds { get { return _activConIds; } set { _activConIds = value; } }

        public OPActiveConnection ActConn { get { return _opac; } set { _opac = value; } }

        public bool StopTimer { get { return _stopTimer; } set { _stopTimer = value; } }

        public bool TimeOut { get { return _timeOut; } set { _timeOut = value; } }

    }

    /// <summary>
    /// One queued driver command. Connect, drop and stop commands carry a handle, and create-call
    /// commands carry the number, the direction and the source connection.
    /// </summary>
    public class TAPIQueueObj
    {
        private TapiCmd _tapiCmd;
        private ulong _callHandle;
        private string _number;
        private bool _inbound;
        private OPActiveConnection _opac;
        
        public TAPIQueueObj(TapiCmd tapicmd, ulong callHandle)
        {
            _tapiCmd = tapicmd;
            _callHandle = callHandle;
        }

        public TAPIQueueObj(TapiCmd tapicmd, string number, bool isInbound, OPActiveConnection opac)
        {
            _tapiCmd = tapicmd;
            _number = number;
            _inbound = isInbound;
            _opac = opac;
        }

        public TapiCmd TapiCommand { get { return _tapiCmd; } }
        public ulong TAPIHandle { get { return _callHandle; } }
        public string Number { get { return _number; } }
        public bool IsInbound { get { return _inbound; } }
        public OPActiveConnection ActiveConn { get { return _opac; } }
    }
}
