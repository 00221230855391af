/*
 * Tracks every leg of each active call, keyed by call id, to detect transfers and push the
 * resulting connection changes to ObjModelLocalCache. Each insert, update or delete notification
 * for a leg goes through ChacheAndUpdateConnLeg, which keeps a per-call CallData. That CallData
 * holds the legs, a transfer-pending flag, the leg count at the moment the flag was set, and a
 * source-to-destination number map of legs already handled. While a transfer is pending, updates
 * and removals call HandleCallTransfer to push legs, and a call's entry is dropped once its last
 * leg is deleted.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.ObjectModel.Operations
{
    internal static class ActiveConnTrnsfHandler
    {
        /// <summary>
        /// Maps a call id to its tracked state. An entry exists from a call's first non-delete
        /// notification until its last leg is deleted.
        /// </summary>
        private static Dictionary<int, CallData> stActivCallList;

        static ActiveConnTrnsfHandler()
        {
            stActivCallList = new Dictionary<int, CallData>();
        }


        /// <summary>
        /// Any exception is logged and swallowed, so a bad notification never stops the caller.
        /// recordID is stored as the value for the leg's key.
        /// </summary>
        internal static void ChacheAndUpdateConnLeg(ActiveConnection con, int recordID, Sollavex.Assistant.Utilities.OmEvType notType)
        {
            try
            {
                if (stActivCallList.ContainsKey(con.CallID))
                {
                    CallData callData = stActivCallList[con.CallID];
                    Dictionary<ActiveConnection, int> dict = callData.ActConnDict;
                    // This check runs before con is added, so an insert that joins a call with a
                    // connected leg marks a transfer. For example, with A connected and B tracked,
                    // inserting C sets the flag and NoOfConnsAtTrnsfer to 2.
                    if (notType == Utilities.OmEvType.Inserted)
                    {
                        if (IsCallConnected(dict))
                        {
                            callData.CheckActiveConns = true;
                            callData.NoOfConnsAtTrnsfer = (ushort)dict.Count;
                        }
                    }
                    // A connected leg seen while a transfer is pending is recorded in the sent
                    // map, so HandleCallTransfer skips it once.
                    if (notType != Utilities.OmEvType.Deleted && callData.CheckActiveConns)
                    {
                        if (con.Status == ConnectionStatus.csConnectionConnected)
                        {
                            CacheConnInfoAfterTrnsfr(con.DN, con.InternalParty, callData);
                        }
                    }
                    if (!dict.ContainsKey(con))
                    {
                        if (notType != Sollavex.Assistant.Utilities.OmEvType.Deleted)
                            dict[con] = recordID;
                    }
                    else
                    {
                        // Removing before re-adding makes the stored key the new con object,
                        // because assigning through the indexer on an existing key keeps the old
                        // key instance. HandleCallTransfer then reads the current Status and DN.
                        dict.Remove(con);
                        if (notType == Utilities.OmEvType.Updated)
                        {
                            dict[con] = recordID;
                            // The transfer counts as finished once the leg count is back to the
                            // count at transfer time and this updated leg is connected. In the
                            // example, C is still present, so the count is 3, not 2, and the flag
                            // stays set.
                            if (callData.CheckActiveConns &&
                                callData.NoOfConnsAtTrnsfer == dict.Count &&
                                con.Status == ConnectionStatus.csConnectionConnected)
                            {
                                callData.CheckActiveConns = false;
                            }
                            if (callData.CheckActiveConns)
                            {
                                HandleCallTransfer(callData, dict);
                            }
                        }
                        else if (dict.Count >= 2)
                        {
                            //Check if we are after a transfer but we do not connection update 
                            if (callData.CheckActiveConns ||
                                NoOfConnectedLegs(dict) >= 2)
                            {
                                // Any event other than an update drops the leg. If two or more
                                // legs remain and either a transfer is pending or at least two
                                // legs are connected, the remaining legs are pushed.
                                HandleCallTransfer(callData, dict);
                            }
                        }
                    }
                    //clean up the dictionary after the transfer
                    if (notType == Utilities.OmEvType.Deleted && dict.Count == 0)
                    {
                        // After the last leg is deleted, the call's state is released and removed,
                        // so a later notification for the same call id starts fresh.
                        callData.ActConnDict = null;
                        callData.SentConnsAfterTransfer = null;
                        stActivCallList[con.CallID] = null;
                        stActivCallList.Remove(con.CallID);
                    }
                }
                else
                {
                    // A delete for an unknown call is ignored; any other event starts tracking the
                    // call with this leg.
                    if (notType != Sollavex.Assistant.Utilities.OmEvType.Deleted)
                    {
                        stActivCallList.Add(con.CallID, new CallData());
                        stActivCallList[con.CallID].ActConnDict[con] = recordID;
                    }
                }
            }
            catch (Exception ex)
            {
                // We must not break the operations if an exception has occurred while handling the transfer notificaitons
                LoggerNet.Log.Error(string.Format("An error appeared while checking the transfer for active connection: {0}", con));
                LoggerNet.Log.Exception(ex);
            }
        }


        /// <summary>
        /// A leg whose source number still maps to its party number in the sent map is skipped, and
        /// that entry is removed. Every other leg is recorded in the map and pushed to
        /// ObjModelLocalCache with its hash code, so a leg pushed on one pass is skipped on the
        /// next unless its numbers change. The pending flag clears when the leg count equals the
        /// count at transfer time.
        /// </summary>
        private static void HandleCallTransfer(CallData callData, Dictionary<ActiveConnection, int> callInfoDict)
        {
            DN srcDN, dstDN;
            foreach (KeyValuePair<ActiveConnection, int> conn in callInfoDict)
            {
                srcDN = conn.Key.DN;
                dstDN = conn.Key.InternalParty;
                //We found a forwarded connection we can skip handling it
                if (callData.SentConnsAfterTransfer != null &&
                    srcDN != null && dstDN != null &&
                    callData.SentConnsAfterTransfer.ContainsKey(srcDN.Number) &&
                    callData.SentConnsAfterTransfer[srcDN.Number] == dstDN.Number)
                {
                    callData.SentConnsAfterTransfer.Remove(srcDN.Number);
                    continue;
                }
                CacheConnInfoAfterTrnsfr(conn.Key.DN, conn.Key.InternalParty, callData);
                LoggerNet.Log.Debug(string.Format("Handling generated active connection: {0}", conn.Key));
                ObjModelLocalCache.SingletonInstance.HandleConnUpdate(conn.Key.GetHashCode(), conn.Key, true, true);
            }
            if (callData.NoOfConnsAtTrnsfer == callInfoDict.Count)
            {
                callData.CheckActiveConns = false;
            }
        }


        /// <summary>
        /// Ignores legs that lack either DN. Keys are source numbers, so a later leg with the same
        /// source number overwrites the earlier entry.
        /// </summary>
        private static void CacheConnInfoAfterTrnsfr(DN srcDn, DN dstDn, CallData callData)
        {
            if (srcDn == null ||
                dstDn == null)
            {
                return;
            }
            if (callData.SentConnsAfterTransfer == null)
            {
                callData.SentConnsAfterTransfer = new Dictionary<string, string>();
            }
            callData.SentConnsAfterTransfer[srcDn.Number] = dstDn.Number;

        }


        private static bool IsCallConnected(Dictionary<ActiveConnection, int> callInfo)
        {
            foreach (ActiveConnection conn in callInfo.Keys)
            {
                if (conn.Status == ConnectionStatus.csConnectionConnected)
                {
                    return true;
                }
            }

            return false;
        }


        private static int NoOfConnectedLegs(Dictionary<ActiveConnection, int> callInfo)
        {
            int noOfConnections = 0;
            foreach (ActiveConnection conn in callInfo.Keys)
            {
                if (conn.Status == ConnectionStatus.csConnectionConnected)
                {
                    ++noOfConnections;
                }
            }
            return noOfConnections;
        }
    }
}
