using System;
using System.IO;
using LoggerNet;

namespace CallHistoryLib
{
	/// <summary>
	/// The extended event log of -h4 mode (callhistoryex.log). Update(true) takes the log away
	/// from the writer (as CallHistoryUpdater.StealFile does) and appends its lines to the dated
	/// archive CallHistory\CallHistoryEx&lt;stamp&gt;.log beside the call-history archive; with
	/// bArchive false the taken file is only deleted. Update(false) leaves the log alone.
	/// </summary>
	public class CallHistoryParserNew
	{
		private string mPath;
		private bool mbArchive;

		public CallHistoryParserNew(string path, bool bArchive)
		{
			mPath = path;
			mbArchive = bArchive;
		}

		/// <returns>The number of lines taken from the log.</returns>
		public int Update(bool bExtended)
		{
			if (!bExtended) return 0;
			string taken = CallHistoryUpdater.StealFile(mPath);
			if (taken.Length == 0) return 0;
			string[] lines = File.ReadAllLines(taken);
			if (mbArchive && lines.Length > 0)
			{
				string dir = Path.Combine(Path.GetDirectoryName(mPath), "CallHistory");
				Directory.CreateDirectory(dir);
				File.AppendAllLines(Path.Combine(dir, "CallHistoryEx" + HistBackupDate.Stamp(DateTime.Now) + ".log"), lines);
			}
			File.Delete(taken);
			Log.Info("Extended call log: " + lines.Length + " lines taken");
			return lines.Length;
		}
	}
}
