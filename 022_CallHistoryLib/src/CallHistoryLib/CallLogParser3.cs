using System;
using System.IO;
using LoggerNet;
using GenericUtilsNet;

namespace CallHistoryLib
{
	/// <summary>
	/// Reads callhistory.log lines into EventData3 and hands them to the history processing. A
	/// line is: event type, UTC time ("HH:mm:ss.fff dd/MM/yyyy" or "yyyyMMddHHmmss.fff"), call id,
	/// from DN, to DN, caller ID, dialed number, call type; the last three may be left out.
	/// </summary>
	public class CallLogParser3 : ICallLogParser
	{
		private IHistoryProcessing mHistProc;
		private static long mInternalID;

		public void parsefile(IHistoryProcessing hist, string fname)
		{
			mHistProc = hist;
			try
			{
				using (StreamReader file = new StreamReader(fname))
				{
					while (file.EndOfStream == false)
					{
						ParseLine(file.ReadLine());
					}
				}
			}
			catch (IOException ex)
			{
				Log.Exception(ex);
				Console.WriteLine(ex.Message);
			}
			catch (UnauthorizedAccessException ex)
			{
				Log.Exception(ex);
				Console.WriteLine(ex.Message);
			}
		}

		public void ParseLine(string ln)
		{
			if (ln.Trim().Length == 0) return;
			try
			{
				string[] words = ln.Split(',');
				int evt = Convert.ToInt32(words[0]);
				string stm = words[1].Trim();
				DateTime dtm;
				try
				{
					dtm = DateTime.ParseExact(stm, "HH:mm:ss.fff dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
					dtm = DateTime.ParseExact(stm, "yyyyMMddHHmmss.fff", null);
				}
				DateTime dtmLocal = dtm;
				try
				{
					dtmLocal = TimeZoneInformation.FromUniversalTime(Params.inst().mTimeZoneIdx, dtm);
				}
				catch (Exception)
				{
					Log.Info("Warning: using UTC time\n");
				}
				string callerID = words.Length > 5 ? words[5].Trim() : "";
				string dialed = words.Length > 6 ? words[6].Trim() : "";
				int callType = words.Length > 7 && words[7].Trim().Length > 0 ? Convert.ToInt32(words[7]) : 1;
				mHistProc.OneLine(new EventData3(evt, words[2].Trim(), dtmLocal, words[3].Trim(), words[4].Trim(),
					callerID, dialed, callType, ++mInternalID, ln));
			}
			catch (Exception e)
			{
				Log.Exception(e);
				Console.WriteLine("error parsing line: {0}", e.Message);
			}
		}

		public void ProcessContents()
		{
			mHistProc.ProcessCalls();
		}

		/// <summary>
		/// Writes the events of calls kept for the next run back to CallHistoryReposting.log.
		/// </summary>
		public void PostProcess()
		{
			HistoryProcessing3 hp = mHistProc as HistoryProcessing3;
			if (hp != null) hp.RepostPending();
		}
	}
}
