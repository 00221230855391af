/*
 * Groups incoming events by call id and processes each call as soon as its events are complete. DN
 * kinds come from dnallocation, loaded by init, which must run before OneLine. Calls still open at
 * the end go through ProcessCalls, which first pulls the events of chained calls into the base
 * call. Write errors from every processed call are summed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LoggerNet;

namespace CallHistoryLib
{
	internal class HistoryProcessing : IHistoryProcessing
	{
		private int fileWriteErrors;
		private Dictionary<string, OneCall> mCalls;
		private Dictionary<string, cnDnKind> mDnType;

		public void init()
		{
			mDnType = new Dictionary<string, cnDnKind>();
			mDnType.Clear();
			DataSet ds = GenericUtilsNet.DBManager.Inst.ExecQuery("SELECT value,kind FROM dnallocation");
			int count = ds.Tables[0].Rows.Count;
			for (int i = 0; i < count; i++)
			{
				string dn = ds.Tables[0].Rows[i].ItemArray[0].ToString();
				cnDnKind kind = (cnDnKind)Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[1].ToString());
				mDnType[dn] = kind;
			}
			mCalls = new Dictionary<string, OneCall>();
		}

		public void OneLine(IEventData iEvt)
		{
			EventData evt = (EventData)iEvt;
			if (!mDnType.TryGetValue(evt.srcDN, out evt.from_kind)) evt.from_kind = cnDnKind.Undefined;
			if (!mDnType.TryGetValue(evt.destDN, out evt.to_kind)) evt.to_kind = cnDnKind.Undefined;

			OneCall call;
			if (!mCalls.TryGetValue(evt.callid, out call))
			{
				call = new OneCall();
				mCalls[evt.callid] = call;
			}
			call.mEvents.Add(evt);

			// Flags this call and, if it has already been seen, the call it chains to.
			string chainedID = call.GetChainedID();
			if (chainedID.Length > 0)
			{
				call.mDI.bChainedCall = true;
				OneCall chained;
				if (mCalls.TryGetValue(chainedID, out chained)) chained.mDI.bChainedCall = true;
			}

			if (call.AreEventsComplete())
			{
				call.Process();
				fileWriteErrors += call.fileWriteErrors;
				// A completed call leaves the map, so a later event with the same id starts a new
				// call.
				mCalls[evt.callid] = null;
				mCalls.Remove(evt.callid);
				call = null;
			}
		}

		public void ProcessCalls()
		{
			Console.WriteLine("Processing and updating DB");
			foreach (KeyValuePair<string, OneCall> kv in mCalls)
			{
				if (kv.Value != null)
				{
					kv.Value.SortEvents();
					MergeChainedCalls(kv.Value);
					kv.Value.Process();
					fileWriteErrors += kv.Value.fileWriteErrors;
				}
			}
		}

		public void MergeChainedCalls(OneCall call)
		{
			if (call.mEvents.Count < 1) return;
			string nextID = call.GetChainedID();
			// Skips a chain that points straight back to the call itself.
			if (nextID.Length > 0 && nextID != call.mEvents[0].callid)
			{
				MergeChainedCallsRecursive(call, nextID);
				call.SortEvents();
			}
		}

		public void MergeChainedCallsRecursive(OneCall basecall, string nextID)
		{
			OneCall next;
			if (nextID.Length > 0 && mCalls.TryGetValue(nextID, out next))
			{
				Log.Info("Merging events " + basecall.mEvents[0].callid + " <- " + nextID);
				basecall.mEvents.AddRange(next.mEvents);
				string followingID = next.GetChainedID();
				// Recursion stops when the chain leads back to the base call, or at an id that is
				// not in the map.
				if (followingID.Length > 0 && followingID != basecall.mEvents[0].callid)
					MergeChainedCallsRecursive(basecall, followingID);
				// Emptied so the merged events live only in the base call; MergeChainedCalls then
				// returns early for this entry.
				next.mEvents.Clear();
			}
		}

		public void IncFileWriteErrors(int n)
		{
			fileWriteErrors += n;
		}

		public int GetNumFileWriteErrors()
		{
			return fileWriteErrors;
		}
	}
}
