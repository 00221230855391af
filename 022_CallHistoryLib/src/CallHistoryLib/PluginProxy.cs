/*
 * Finds CDR output plug-ins in the Plugins folder beside the program, starts them, and hands each
 * processed call to them. The shared instance loads when it is constructed. CheckRefreshProxy
 * compares the folder's last-write time with the one recorded at load; if it differs, it shuts
 * every plug-in down and loads again. Process and Shutdown catch each plug-in's exception, so one
 * failing plug-in does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LoggerNet;
using CallHistoryUpdater;

namespace CallHistoryLib
{
	/// <summary>
	/// CDR output plug-ins: every public IPluginInterface class in the assemblies of the Plugins
	/// folder beside the program is created and started, and gets each written call.
	/// </summary>
	public class PluginProxy
	{
		private static PluginProxy mInst;
		public static PluginProxy Inst
		{
			get { if (mInst == null) mInst = new PluginProxy(); return mInst; }
			set { mInst = value; }
		}
		public static bool IsValid
		{
			// This is false before the first Inst access, and also when no plug-in loaded.
			get { return mInst != null && mInst.mPlugins.Count > 0; }
		}

		private List<IPluginInterface> mPlugins = new List<IPluginInterface>();
		private string mFolder;
		private DateTime mFolderTime;

		public PluginProxy()
		{
			mFolder = Path.Combine(Params.getBinFolder(), "Plugins");
			Load();
		}

		private void Load()
		{
			mPlugins.Clear();
			if (!Directory.Exists(mFolder)) return;
			// The time is recorded before the scan, so a change made during the scan triggers a
			// reload at the next check.
			mFolderTime = Directory.GetLastWriteTime(mFolder);
			foreach (string dll in Directory.GetFiles(mFolder, "*.dll"))
			{
				try
				{
					foreach (Type t in Assembly.LoadFrom(dll).GetExportedTypes())
					{
						if (!t.IsAbstract && typeof(IPluginInterface).IsAssignableFrom(t))
						{
							// A type without a public parameterless constructor throws here. That
							// skips this assembly's remaining types but keeps the ones already
							// added.
							IPluginInterface p = (IPluginInterface)Activator.CreateInstance(t);
							p.Startup();
							Log.Info("CDR plugin loaded: " + p.VersionInfo());
							mPlugins.Add(p);
						}
					}
				}
				catch (Exception x)
				{
					Log.Error("Could not load CDR plugin " + dll);
					Log.Exception(x);
				}
			}
		}

		/// <summary>
		/// Reloads the plug-ins when the folder changed since they were loaded.
		/// </summary>
		public void CheckRefreshProxy()
		{
			// A missing folder leaves the current plug-ins loaded.
			if (Directory.Exists(mFolder) && Directory.GetLastWriteTime(mFolder) != mFolderTime)
			{
				Shutdown();
				Load();
			}
		}

		public void CheckCacheRetransmit()
		{
			foreach (IPluginInterface p in mPlugins)
			{
				if (p.IsConnected()) p.CheckCacheRetransmit();
			}
		}

		public void Process(OneCall3 call)
		{
			foreach (IPluginInterface p in mPlugins)
			{
				try { p.AcceptCallInfo(call.mDI, call.mDetails); }
				catch (Exception x) { Log.Exception(x); }
			}
		}

		public void Shutdown()
		{
			foreach (IPluginInterface p in mPlugins)
			{
				try { p.Shutdown(); }
				catch (Exception x) { Log.Exception(x); }
			}
			mPlugins.Clear();
		}
	}
}
