/*
 * Loads key=value translation tables and looks up strings by identifier. Initialize fills one
 * table from a file in the application's language folder and, on its first call, a default table
 * from an embedded English resource, with ReadLanguage parsing both. GetTranslation checks the
 * selected table first, then the defaults. Two volatile flags make later Initialize calls wait
 * until the defaults are loaded.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace WebGuiInterface.Base_Controls
{
	public class Language
	{
		~Language()
		{
		}

		/// <summary>
		/// reads the given language file from the language folder and, on the first call,
		/// the built-in default language
		/// </summary>
		/// <param name="languageFile">name of the language file inside the language folder</param>
		public static void Initialize(string languageFile)
		{
			string languagePath = Path.Combine(Path.Combine(Utilities.AppPath, Utilities.LangPath), languageFile);
			// Clearing first means a missing file leaves the selected table empty, so every lookup
			// falls back to the defaults.
			selLangHashTable.Clear();
			StreamReader streamReader;
			if (File.Exists(languagePath))
			{
				streamReader = new StreamReader(File.Open(languagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.Default);
				ReadLanguage(streamReader, selLangHashTable);
			}
			if (!initialized)
			{
				initialized = true;
				streamReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("WebGuiInterface.Utilities.strings_en.txt"));
				defHashTable.Clear();
				ReadLanguage(streamReader, defHashTable);
				finishInitialization = true;
				return;
			}
			// Later callers poll every 100 ms until the first call finishes loading the defaults.
			while (!finishInitialization)
			{
				Thread.Sleep(100);
			}
		}

		private static void ReadLanguage(StreamReader sr, Hashtable hash)
		{
			string text;
			while ((text = sr.ReadLine()) != null)
			{
				if (!text.StartsWith("#"))
				{
					// Limit 2 keeps later '=' signs in the value: "Title = a=b" gives key "Title"
					// and value "a=b".
					string[] array = text.Split(new char[]
					{
						'='
					}, 2);
					if (array.Length >= 2)
					{
						try
						{
							// Empty keys are skipped, and the first line for a key wins over later
							// duplicates.
							if (!array[0].Trim().Equals(string.Empty) && !hash.ContainsKey(array[0].Trim()))
							{
								// Values holding the literal escape \r\n lose their double quotes
								// and get real line breaks.
								if (array[1].Contains("\\r\\n"))
								{
									hash.Add(array[0].Trim(), array[1].Trim().Replace("\"", string.Empty).Replace("\\r\\n", "\r\n"));
								}
								else
								{
									hash.Add(array[0].Trim(), array[1].Trim());
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			sr.Close();
		}

		public static string GetTranslation(string identifier)
		{
			if (selLangHashTable.ContainsKey(identifier))
			{
				return selLangHashTable[identifier].ToString();
			}
			if (defHashTable.ContainsKey(identifier))
			{
				return defHashTable[identifier].ToString();
			}
			// An identifier found in neither table comes back unchanged, so "Save" returns "Save".
			return identifier;
		}

		private static Hashtable selLangHashTable = new Hashtable();

		private static Hashtable defHashTable = new Hashtable();

		private static volatile bool initialized = false;

		private static volatile bool finishInitialization = false;
	}
}
