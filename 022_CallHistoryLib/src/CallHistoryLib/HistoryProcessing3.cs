using System;
using System.Collections.Generic;
using System.Data;
using LoggerNet;
using CallHistoryUpdater;

namespace CallHistoryLib
{
	/// <summary>
	/// Groups the parsed events per call id into OneCall3. A call whose events are complete is
	/// processed at once; the rest wait for ProcessCalls, which merges chained calls first. Calls
	/// still incomplete afterwards are reposted by RepostPending.
	/// </summary>
	public class HistoryProcessing3 : IHistoryProcessing
	{
		private static HistoryProcessing3 mInst;
		public static HistoryProcessing3 inst
		{
			get { if (mInst == null) mInst = new HistoryProcessing3(); return mInst; }
		}

		private int fileWriteErrors;
		private Dictionary<string, OneCall3> mCalls = new Dictionary<string, OneCall3>();
		private Dictionary<string, cnDnKind> mDnType = new Dictionary<string, cnDnKind>();

		public void init()
		{
			// Maps each allocated DN to its kind; a duplicate value keeps the last row's kind.
			mDnType = new Dictionary<string, cnDnKind>();
			DataSet ds = GenericUtilsNet.DBManager.Inst.ExecQuery("SELECT value,kind FROM dnallocation");
			if (ds != null)
			{
				foreach (DataRow r in ds.Tables[0].Rows)
				{
					mDnType[r.ItemArray[0].ToString()] = (cnDnKind)Convert.ToInt32(r.ItemArray[1].ToString());
				}
			}
			mCalls = new Dictionary<string, OneCall3>();
			fileWriteErrors = 0;
		}

		public void OneLine(IEventData iEvt)
		{
			EventData3 evt = (EventData3)iEvt;
			if (!mDnType.TryGetValue(evt.srcDN, out evt.from_kind)) evt.from_kind = cnDnKind.Undefined;
			if (!mDnType.TryGetValue(evt.destDN, out evt.to_kind)) evt.to_kind = cnDnKind.Undefined;

			OneCall3 call;
			if (!mCalls.TryGetValue(evt.callid, out call))
			{
				call = new OneCall3();
				mCalls[evt.callid] = call;
			}
			call.mEvents.Add(evt);

			string chainedID = call.GetChainedID();
			if (chainedID.Length > 0)
			{
				call.mDI.bChainedCall = true;
				OneCall3 chained;
				if (mCalls.TryGetValue(chainedID, out chained)) chained.mDI.bChainedCall = true;
			}

			if (call.AreEventsComplete())
			{
				call.Process();
				fileWriteErrors += call.fileWriteErrors;
				mCalls.Remove(evt.callid);
			}
		}

		public void ProcessCalls()
		{
			Console.WriteLine("Processing and updating DB");
			foreach (OneCall3 call in mCalls.Values)
			{
				call.SortEvents();
				MergeChainedCalls(call);
				call.Process();
				fileWriteErrors += call.fileWriteErrors;
			}
		}

		/// <summary>
		/// Appends the events of every call Process kept for the next run to the reposting file.
		/// </summary>
		public void RepostPending()
		{
			foreach (OneCall3 call in mCalls.Values)
			{
				if (call.bSaveForNextRun)
				{
					int before = call.fileWriteErrors;
					call.RePostToFile(false);
					fileWriteErrors += call.fileWriteErrors - before;
				}
			}
			mCalls.Clear();
		}

		private void MergeChainedCalls(OneCall3 call)
		{
			if (call.mEvents.Count < 1) return;
			string nextID = call.GetChainedID();
			if (nextID.Length > 0 && nextID != call.mEvents[0].callid)
			{
				MergeChainedCallsRecursive(call, nextID);
				call.SortEvents();
			}
		}

		private void MergeChainedCallsRecursive(OneCall3 basecall, string nextID)
		{
			OneCall3 next;
			if (nextID.Length > 0 && mCalls.TryGetValue(nextID, out next) && next != basecall)
			{
				Log.Info("Merging events " + basecall.mEvents[0].callid + " <- " + nextID);
				basecall.mEvents.AddRange(next.mEvents);
				string followingID = next.GetChainedID();
				if (followingID.Length > 0 && followingID != basecall.mEvents[0].callid)
					MergeChainedCallsRecursive(basecall, followingID);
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
