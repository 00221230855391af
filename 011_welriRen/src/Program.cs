using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Microsoft.Win32;
using Npgsql;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data;
using SOLLAVEX.Configuration;
using Microsoft.VisualBasic;

namespace _welriRen
{
	/// <summary>
	/// Global class used in wizard. Contain main function, some static variables and helper function
	/// </summary>
	static class Program
	{
		public static string Version = string.Empty;	// version number as on system e.g. 5.0.2.1140
		public static string ConfigVersion = string.Empty;
		public static string Build = string.Empty;		// build numberas in system e.g. 1140
		public static string PreviousVersion = null;	// previous version used before upgrade

        public static string restoreFilePath;

        public static readonly string AppName = "BRIVOLIA PhoneSystem Configuration Wizard";
		/// <summary>
		/// Database username
		/// </summary>
		public static readonly string DBUserName = "phonesystem";
		/// <summary>
		/// Database password
		/// </summary>
		public static readonly string DBPassword = "DB_PASSWORD_PLACEHOLDER";
		/// <summary>
		/// Database host
		/// </summary>
		public static readonly string DBHost = "localhost";		// the machine that is hosting the database
		/// <summary>
		/// Database instance
		/// </summary>
		public static readonly string DBDatabase = "phonesystem";
		/// <summary>
		/// True if errors with database connection exist
		/// </summary>
		public static bool DBTimeoutError = false;
		/// <summary>
		/// True for first run of the wizard
		/// </summary>
		public static bool WizardNewConfig = true; /// true for fresh install and first time the wizard load
		public static SOLLAVEX.Configuration.Templates.VoipProviderTemplate voipProvTempl = null; //template to take defaults for VoIP provider
		public static VoipProviderData voipProviderData = new VoipProviderData(); // Voip provider data to save to database
		public static string VoIPProviderName = "";
		public static string VoIPSIPServerIP = "";
		public static string VoIPSIPServerPort = "";
		public static string OutboundIP = "";
		public static string OutboundPort = "";
		public static Regex IPValidatorRegex = new Regex(SOLLAVEX.Configuration.PhoneDevice.RegexIP);
		public static Regex DomainRegex = new Regex(@"^([a-z0-9][a-z0-9\-]+(\.|\-*\.))+[a-z]{2,6}$");
		public static Regex NumericRegExp = new Regex(@"^\d+$");

		public static bool VoIPSkip = false;
		public static bool VoIPCallRuleSkip = false;
		
		/// <summary>
		/// Holds the 70-74, 88 and 99 codes at every length from two to five digits, so a number is
		/// reserved whatever extension length is chosen.
		/// </summary>
		public static List<string> reservExtensionList = new List<string>(); /// Reserved extension number in case of extensions lenght != 3

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Filled before the splash screen runs so every form sees the full list.
			reservExtensionList.Add("70");
			reservExtensionList.Add("700");
			reservExtensionList.Add("7000");
			reservExtensionList.Add("70000");
			//------------------------
			reservExtensionList.Add("71");
			reservExtensionList.Add("701");
			reservExtensionList.Add("7001");
			reservExtensionList.Add("70001");
			//-----------------------
			reservExtensionList.Add("72");
			reservExtensionList.Add("702");
			reservExtensionList.Add("7002");
			reservExtensionList.Add("70002");
			//------------------
			reservExtensionList.Add("73");
			reservExtensionList.Add("703");
			reservExtensionList.Add("7003");
			reservExtensionList.Add("70003");
			//-------------------
			reservExtensionList.Add("74");
			reservExtensionList.Add("704");
			reservExtensionList.Add("7004");
			reservExtensionList.Add("70004");
			//------------------
			reservExtensionList.Add("88");
			reservExtensionList.Add("888");
			reservExtensionList.Add("8888");
			reservExtensionList.Add("88888");
			//------------------
			reservExtensionList.Add("99");
			reservExtensionList.Add("999");
			reservExtensionList.Add("9999");
			reservExtensionList.Add("99999");
			Application.Run(new splashScreen());
		}// Main

		/// <summary>
		/// Get installation Path with the phone server binaries
		/// </summary>
		/// <returns>string with the installation path</returns>
		public static string GetInstallationPath()
		{
			string appPath = null;
			RegistryKey hk = Utility.OpenPhoneSystemRegKey();
			if (hk != null)
				appPath = (string)hk.GetValue("AppPath");

			// if registry value not found then use the
			// wizard path (for now dev purposes)
			if (appPath == null)
			{
				// Without a registry value the wizard's own folder is used as the install path.
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}

			return appPath;
		}// GetInstallationPath

		/// <summary>
		/// Get system version and build from the registry
		/// </summary>
		/// <exception cref="Exception">
		/// Raise exception if the key was not found on the registry
		/// </exception>
		public static void GetProductVersion()
		{
			RegistryKey hk = Utility.OpenPhoneSystemRegKey();
			if (hk != null)
			{
				Version = (string)hk.GetValue("Version");
				Build = (string)hk.GetValue("Build");
				ConfigVersion = (string)hk.GetValue("ConfigVersion");

				if (Version != null)
					Version = Version.Trim();

				if (Build != null)
					Build = Build.Trim();

				if (ConfigVersion != null)
					ConfigVersion = ConfigVersion.Trim();

				// Version and Build must both be present and non-blank after trimming;
				// ConfigVersion may be missing.
				if (string.IsNullOrEmpty(Version) || string.IsNullOrEmpty(Build))
				{
					throw new Exception(LangDict.GetTranslation("msg.noregistry"));
				}
			}// if registry key was found
			else
			{
				throw new Exception(LangDict.GetTranslation("msg.noregistry"));
			}

		}// GetProductVersion

		/// <summary>
		/// Get the webserver type
		/// </summary>
		/// <returns></returns>
		public static WebServer GetWebServerType()
		{
			RegistryKey hk = Utility.OpenPhoneSystemRegKey();
			if (hk != null)
			{
				string WS = (string)hk.GetValue("WebServer");

				// Case-insensitive; a null value compares unequal and falls to Unknown.
				if (string.Compare(WS, "WS_IIS", true) == 0)
					return WebServer.IIS;
				else if (WS != null && WS.StartsWith("WS_"))
					return WebServer.Other;
				else
					return WebServer.Unknown;
			}
			else
				return WebServer.Unknown;
		}

		public static string TemplatesPath
		{
			get
			{
				return SOLLAVEX.Configuration.Templates.Template.TemplatesPath;
			}
		}

		public static string AppDocPath
		{
			get
			{
				return SOLLAVEX.Configuration.Templates.Template.CommonAppData;
			}
		}

		public static int StringToInt(string str)
		{
			// Empty, blank or unparsable input all map to Int32.MaxValue instead of throwing.
			if (str == string.Empty)
				return Int32.MaxValue;

			int out_result = Int32.MaxValue;

			try
			{
				out_result = Int32.Parse(str.Trim());
			}
			catch (Exception)
			{
				return Int32.MaxValue;
			}

			return out_result;
		}// StringToInt

		/// <summary>
		/// Determines if number is valid
		/// </summary>
		/// <param name="number"></param>
		/// <param name="textBox"></param>
		/// <param name="label"></param>
		/// <param name="errMess"></param>
		/// <returns></returns>
		public static bool isNumberValid(string number, string textBox, string label, string errMess)
		{
			// Only IsNumeric decides the result; the other parameters are not used.
			if (!Information.IsNumeric(number))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Determines if did number is already in use
		/// </summary>
		/// <param name="dn"></param>
		/// <param name="dnNumbers"></param>
		/// <param name="text"></param>
		/// <param name="label"></param>
		/// <param name="errMess"></param>
		/// <returns></returns>
		public static bool InvalidDid(string dn, List<string> dnNumbers, string text, string label, string errMess)
		{
			// The entry is trimmed before lookup, so the list must hold trimmed values.
			if (dnNumbers.Contains(dn.Trim()))
				return true;
			return false;
		}

		/// <summary>
		/// Determines if dids with ranges are valid
		/// </summary>
		/// <param name="checkedText"></param>
		/// <param name="label"></param>
		/// <param name="rangeList"></param>
		/// <param name="errMess"></param>
		/// <returns></returns>
		public static bool CheckRanges(string checkedText, string label, List<System.Web.UI.Pair> rangeList, string errMess, int exDigits)
		{
			// first check each mapping, by splitting the commas
			String theText = checkedText.Replace(";", ",");

			string[] ranges = theText.Split(",".ToCharArray());
			string[] singleRange;
			int start, sub;
			List<string> processedRanges = new List<string>();
			string testRangeStr;

			// now each single range

			foreach (string range in ranges)
			{
				if (range.Contains("-"))
				{
					singleRange = range.Split("-".ToCharArray());

					// A range with extra dashes uses only its first two parts.
					start = Program.StringToInt(singleRange[0]);
					if (singleRange.Length > 1)
					{
						if (!isNumberValid(singleRange[0], checkedText, label, "invalid_numbers"))
							return false;
						if (!isNumberValid(singleRange[1], checkedText, label, "invalid_numbers"))
							return false;

						if (exDigits != 0)
						{
							if (singleRange[0].Trim().Length != exDigits || singleRange[1].Trim().Length != exDigits)
								return false;
						}

						// When the end is shorter than the start, it is taken as the start's
						// trailing digits: "100-20" compares 20 with "00" and expands to 100..120.
						if (singleRange[0].Length >= singleRange[1].Length)
						{
							// Both parts passed the numeric check above, so a StringToInt sentinel
							// is expected here only if a value overflows int.
							sub = Program.StringToInt(singleRange[1]) - Program.StringToInt(singleRange[0].Substring(singleRange[0].Length - singleRange[1].Length, singleRange[1].Length));
						}
						else
						{
							sub = Program.StringToInt(singleRange[1]) - Program.StringToInt(singleRange[0]);
						}

						if (sub < 0)
							return false;

						// Each number is padded to the start's width, so "007-009" yields 007,
						// 008, 009 and these are checked against earlier entries.
						for (int i = 0; i <= sub; i++)
						{
							// left pad with zeros to keep all the same length
							testRangeStr = (start + i).ToString().PadLeft(singleRange[0].Length, '0');
							if (InvalidDid(testRangeStr, processedRanges, checkedText, label, "duplicate"))
								return false;
							processedRanges.Add(testRangeStr);
						}

						rangeList.Add(new System.Web.UI.Pair(singleRange[0].Trim(), singleRange[1].Trim()));
					}
				}
				else
				{
					// Single numbers get the same numeric check as range bounds; the duplicate test
					// uses the trimmed value while the list stores it trimmed too.
					if (!isNumberValid(range, checkedText, label, "invalid_numbers"))
						return false;
					if (InvalidDid(range, processedRanges, checkedText, label, "duplicate"))
						return false;
					// exDigits of 0 turns off the digit-length check.
					if (exDigits != 0 && range.Trim().Length != exDigits)
						return false;
					processedRanges.Add(range.Trim());
					rangeList.Add(new System.Web.UI.Pair(range.Trim(), null));
				}

			}// foreach


			// An empty input gives one empty entry, which passes when exDigits is 0.
			return true;
		}// CheckRanges
	}

}
