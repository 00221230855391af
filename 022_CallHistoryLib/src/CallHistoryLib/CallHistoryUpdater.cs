/*
 * Moves the call history logs into the history processor. The extended log is read first. The main
 * log is then renamed to a timestamped copy, and a reposting log is renamed and parsed ahead of
 * it. Both copies are deleted after ProcessContents and before PostProcess. StealFile serializes
 * each rename through a named system-wide mutex.
 */
using System;
using System.Threading;
using System.IO;
using System.Globalization;
using LoggerNet;



namespace CallHistoryLib
{
	public class CallHistoryUpdater
	{
		private static Mutex fileLock = new Mutex(false, "3CXPBX_CallHistoryMutex");
		public void Run(string[] args)
		{
			// b4 is true only when the first argument is "-h4" in any letter case; it is passed on
			// to the extended parser's Update.
			bool b4 = (args.GetLength(0) > 0 && args[0].ToLower() == "-h4");
			// Fixes number and date formatting to en-US for everything parsed on this thread.
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			ICallLogParser ph = null;
			IHistoryProcessing hist = null;

			ph = new CallLogParser3();
			hist = HistoryProcessing3.inst;
			try
			{
				// A failure here is only printed to the console and does not stop the main log
				// from being processed.
				CallHistoryParserNew ph4 = new CallHistoryParserNew(Params.mPath + Params.mLogFName4, true);
				ph4.Update(b4);
			}
			catch (Exception x)
			{
				Console.WriteLine("Failed to read {0}", Params.mPath + Params.mLogFName4);
				Console.Write(x.ToString());
			}

			SafeCreateFolder(Params.mPath + "CallHistory");
			hist.init();
			Params.mTmpFName = StealFile(Params.mPath + Params.mLogFName);		//Rename
			if (Params.mTmpFName.Length != 0)
			{
				string sTestRepostingFName = StealFile(Params.mPath + "CallHistoryReposting.log");		//Rename
				if (sTestRepostingFName.Length != 0)
				{
					Log.Info("Parsing reposts file first");
					ph.parsefile(hist, sTestRepostingFName);
				}
				ph.parsefile(hist, Params.mTmpFName);
				ph.ProcessContents();
				File.Delete(Params.mTmpFName);
				if (sTestRepostingFName.Length != 0)
				{
					File.Delete(sTestRepostingFName);
				}
				ph.PostProcess();
			}
			else
			{
				Log.Info("File not found");
				Console.WriteLine("File not found");
			}
		}

       /// <summary>
       /// Renames the file in its own folder to name + timestamp + extension, so callhistory.log
       /// becomes callhistory&lt;yyyyMMdd_HHmmssff&gt;.log. It returns the new path, or "" when the
       /// source does not exist. Other errors are logged and the move is retried up to 20 times,
       /// 500 ms apart.
       /// </summary>
       public static string StealFile(string path)
       {
          string newlog = "";
          string fdir = Path.GetDirectoryName(path);
          string fext = Path.GetExtension(path);
          string fnameonly = Path.GetFileNameWithoutExtension(path);

          int nretries = 20;
          while (nretries > 0)
          {
             nretries--;

             fileLock.WaitOne();
             string newname;
             try
             {
                newname = fnameonly + DateTime.Now.ToString("yyyyMMdd_HHmmssff") + fext;
                newlog = Path.Combine(fdir, newname); 
                File.Move(path, newlog);
                nretries = 0;
             }
             catch (Exception x)
             {
                if (x.GetType().ToString() != "System.IO.FileNotFoundException") LoggerNet.Log.Exception(x);
                else
                {
                    newlog = "";
                    nretries = 0;
                }
             }
             fileLock.ReleaseMutex();
             if(nretries >0)
               Thread.Sleep(500);
          }
          return newlog;
       }

       /// <summary>
       /// Uses the same retry scheme without the mutex. path and fname are concatenated directly,
       /// so path must end with a separator. The timestamp is taken once, and each failed move adds
       /// one leading underscore to the target name: _callhistory-…, then __callhistory-….
       /// </summary>
       public static string StealHistoryFile(string fname, string path)
       {
          string newalog = "";
          string oldname = "callhistory-" + DateTime.Now.ToString("yyyyMMdd_HH-mm-ss-ff");
          int nretries = 20;
          while (nretries > 0)
          {
             nretries--;
             newalog = path + oldname + ".log";
             try
             {
                File.Move(path + fname, newalog);
                nretries = 0;
             }
             catch (Exception x)
             {
                if (x.GetType().ToString() == "System.IO.FileNotFoundException") return "";
                LoggerNet.Log.Exception(x);
                oldname = "_" + oldname;
                Thread.Sleep(500);
             }
          }
          return newalog;
       }

		/// <summary>
		/// FileInfo.Exists is false for a directory, so an existing folder still reaches
		/// CreateDirectory, which leaves it as it is.
		/// </summary>
		public void SafeCreateFolder(string path)
		{
			FileInfo fil = new FileInfo(path);
			if (!fil.Exists)
				Directory.CreateDirectory(path);
		}
	}

}
