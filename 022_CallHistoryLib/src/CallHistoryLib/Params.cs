/*
 * Process-wide settings are held as static fields with defaults, some overridden from the
 * [CallHistoryService] INI section. A read-only View of a few of them is exposed through inst().
 * Small folder helpers are also provided.
 */
using System;
using System.Linq;

namespace CallHistoryLib
{
	/// <summary>
	/// Общие параметры
	/// </summary>
	public static class Params
	{
		public static string mLogFName = "callhistory.log";
		public static string mLogFName4 = "callhistoryex.log";
		/// <summary>
		/// Static initializers run in textual order, so AppDataPath must stay above mPath and
		/// mSMDRScriptPath.
		/// </summary>
		public static string AppDataPath = GenericUtilsNet.GlobalProperties.AppDataPath;
		/// <summary>
		/// Keeps the trailing separator, since callers append file names to it directly.
		/// </summary>
		public static string mPath = System.IO.Path.Combine(AppDataPath, @"Data\Logs\");
		/// <summary>
		/// CallHistoryUpdater.Run sets this to the renamed log's path, or to empty when no log was
		/// found.
		/// </summary>
		public static string mTmpFName = "";
		public static string mServiceProcessingMode = "";
		public static int mTimeZoneIdx;
		public static int mServiceIterationInterval = 30;
		public static bool mbWeeklyLogs = true;
		public static bool mbOutputToDB = true;
		public static string msOutputTemplate = "";
		public static string msPerCallOutputTemplate = "";
		public static string msSocketTemplate = "";
		public static string msListenSocketTemplate = "";
		/// <summary>
		/// Starts with no CDRType flag set.
		/// </summary>
		public static CDRType CDREnable = 0;
		public static string mSMDRHost = "0.0.0.0";
		public static int mSMDRPort = 1752;
		public static string mSMDRScriptPath = System.IO.Path.Combine(AppDataPath, @"Data\CDRTemplates\SMDR.cs");
		public static string mIntercom = "*9";

		/// <summary>
		/// The second set of names are aliases with the same values, so File | Socket equals 5.
		/// </summary>
		[FlagsAttribute()]
		public enum CDRType : uint
		{
			Single = 1,
			Multi = 2,
			Sock = 4,
			ListenSock = 8,
			Plugin = 16,
			File = Single,
			Percall = Multi,
			Socket = Sock,
			ListenSocket = ListenSock
		}

		/// <summary>
		/// The parameters as one object, for the code that reads them through Params.inst().
		/// mAppFolder is the product's Bin folder, against which template paths are resolved.
		/// </summary>
		public class View
		{
			public string mPath { get { return Params.mPath; } }
			public string mLogFName { get { return Params.mLogFName; } }
			public string mAppFolder { get { return System.IO.Path.Combine(AppDataPath, "Bin"); } }
			public bool mbOutputToDB { get { return Params.mbOutputToDB; } }
			public int mTimeZoneIdx { get { return Params.mTimeZoneIdx; } }
		}
		/// <summary>
		/// The View holds no state of its own; each property reads the static fields at call time.
		/// </summary>
		private static readonly View mView = new View();
		public static View inst()
		{
			return mView;
		}

		public static void CHServiceParamsFromIni()
		{
			try
			{
				GenericUtilsNet.IniFile mIni = new GenericUtilsNet.IniFile(GenericUtilsNet.InifileSettings.GetIniFilePath());
				string sTmp = "";
				// Only non-empty values replace the defaults, and any error is logged without
				// being rethrown.
				sTmp = mIni.IniReadValue("CallHistoryService", "ProcessingMode");
				if (sTmp.Length > 0) mServiceProcessingMode = sTmp;
				sTmp = mIni.IniReadValue("CallHistoryService", "WeeklyLogs");
				// Any text other than true, in any letter case, turns weekly logs off.
				if (sTmp.Length > 0) mbWeeklyLogs = sTmp.ToLower() == "true";
				int nTmp = -1;
				try
				{
					// A missing or non-numeric value leaves nTmp at -1. Only positive values are
					// taken, so zero also keeps the default.
					nTmp = Convert.ToInt32(mIni.IniReadValue("CallHistoryService", "IterationInterval"));
				}
				catch
				{
				}
				if (nTmp > 0) mServiceIterationInterval = nTmp;
				sTmp = mIni.IniReadValue("CallHistoryService", "OutputTemplate");
				if (sTmp.Length > 0) msOutputTemplate = sTmp;
				sTmp = mIni.IniReadValue("CallHistoryService", "PerCallOutputTemplate");
				if (sTmp.Length > 0) msPerCallOutputTemplate = sTmp;
				sTmp = mIni.IniReadValue("CallHistoryService", "SocketTemplate");
				if (sTmp.Length > 0) msSocketTemplate = sTmp;
				sTmp = mIni.IniReadValue("CallHistoryService", "ListenSocketTemplate");
				if (sTmp.Length > 0) msListenSocketTemplate = sTmp;
			}
			catch (Exception x)
			{
				LoggerNet.Log.Error("Error getting [CallHistoryService] params from BRIVOLIAPhoneSystem.ini file");
				LoggerNet.Log.Exception(x);
			}
		}

		/// <summary>
		/// Returns the running application's base directory, not the AppData Bin folder that View
		/// uses.
		/// </summary>
		public static string getBinFolder()
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		//создание директории
		public static bool makeFolder(string path)
		{
			// Returns false only when checking or creating the folder throws; an existing folder
			// counts as success.
			try
			{
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
			}
			catch (Exception x)
			{
				LoggerNet.Log.Exception(x);
				return false;
			}
			return true;
		}
	}
}
