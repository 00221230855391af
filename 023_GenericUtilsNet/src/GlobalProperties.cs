using System;
using System.IO;
using Microsoft.Win32;

namespace GenericUtilsNet
{
	/// <summary>
	/// Install-wide settings: the tenant name and instance ID from BRIVOLIAPhoneSystem.ini
	/// ([General] Tenant, InstanceID), the product's registry key for that tenant and its install
	/// folder (registry value AppPath). Read once, on first use.
	/// </summary>
	public static class GlobalProperties
	{
		private const string IniName = "BRIVOLIAPhoneSystem.ini";
		private static string mProgramsPath;
		private static string mTenantName;
		private static string mInstanceID;
		private static string mRegPath;
		private static string mAppPath;

		/// <summary>
		/// Sets the folder of the running programs; a BRIVOLIAPhoneSystem.ini there names the
		/// tenant. A folder already set is kept unless overwrite is true.
		/// </summary>
		public static void SetProgramsPath(string programsPath, bool overwrite)
		{
			if (mProgramsPath != null && !overwrite)
				return;
			mProgramsPath = programsPath;
			mRegPath = null;
		}

		public static string TenantName { get { Load(); return mTenantName; } }
		public static string InstanceID { get { Load(); return mInstanceID; } }
		/// <summary>HKLM key of the product: SOFTWARE\[Wow6432Node\]BRIVOLIA\PhoneSystem, or "BRIVOLIA PhoneSystem &lt;tenant&gt;".</summary>
		public static string RegPath { get { Load(); return mRegPath; } }
		/// <summary>The install folder (registry value AppPath), null when the product is not installed.</summary>
		public static string AppPath { get { Load(); return mAppPath; } }
		/// <summary>The folder holding Bin\ (settings) and Data\ (logs, voicemail...): the install folder.</summary>
		public static string AppDataPath { get { return AppPath; } }

		private static void Load()
		{
			if (mRegPath != null)
				return;
			// The tenant's INI lies beside its programs; else the default install's INI is read.
			string ini = mProgramsPath == null ? null : Path.Combine(mProgramsPath, IniName);
			if (ini == null || !File.Exists(ini))
			{
				string defPath = ReadAppPath(ProductKey(""));
				ini = defPath == null ? "" : Path.Combine(defPath, "Bin", IniName);
			}
			IniFile settings = new IniFile(ini);
			mTenantName = settings.IniReadValue("General", "Tenant");
			mInstanceID = settings.IniReadValue("General", "InstanceID");
			mAppPath = ReadAppPath(ProductKey(mTenantName));
			mRegPath = ProductKey(mTenantName);
		}

		private static string ProductKey(string tenant)
		{
			string company = IntPtr.Size == 4 ? "SOFTWARE\\BRIVOLIA\\" : "SOFTWARE\\Wow6432Node\\BRIVOLIA\\";
			return company + (tenant.Length == 0 ? "PhoneSystem" : "BRIVOLIA PhoneSystem " + tenant);
		}

		internal static string ReadAppPath(string regPath)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regPath))
				return key == null ? null : (string)key.GetValue("AppPath");
		}
	}

	/// <summary>
	/// Where the web folders are served: the port is BRIVOLIAPhoneSystem.ini [WebServer] HttpPort;
	/// the kind of web host is the registry value WebServer ("WS_IIS" or another "WS_..." host run
	/// as a service).
	/// </summary>
	public static class GlobalFcts
	{
		/// <summary>"&lt;port&gt;/&lt;vfolder&gt;", or vfolder itself when no port is set (callers test for that).</summary>
		public static string GetWebPath(string vfolder)
		{
			string port = GetProvPortPath();
			return port.Length == 0 ? vfolder : port + "/" + vfolder;
		}

		/// <summary>The port of the web host, which also serves the provisioning folder.</summary>
		public static string GetProvPortPath()
		{
			string appPath = GlobalProperties.AppPath;
			if (appPath == null)
				return "";
			return new IniFile(Path.Combine(appPath, "Bin", "BRIVOLIAPhoneSystem.ini")).IniReadValue("WebServer", "HttpPort");
		}

		/// <summary>Service name of the web host when it is not IIS, one per tenant.</summary>
		public static string GetAbyssName()
		{
			return "AbyssWebServer" + GlobalProperties.TenantName;
		}

		/// <summary>True when the web host is a service of its own rather than IIS.</summary>
		public static bool IsCassiniInstl()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GlobalProperties.RegPath))
			{
				string ws = key == null ? null : key.GetValue("WebServer") as string;
				return ws != null && ws.StartsWith("WS_") && !string.Equals(ws, "WS_IIS", StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
