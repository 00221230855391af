// langdict.cs

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace _welriRen
{
/// <summary>
/// Loads UI string tables for several languages and turns string identifiers into display text.
/// LoadLanguages first builds a fallback dictionary from an embedded resource. It then scans the
/// lang/welriRen folder beside the assembly for welriRen.??.lang files and registers each one under
/// its lowercased language.code. CurrentLanguage picks one registered code. GetTranslation looks an
/// identifier up in that language, then in the embedded fallback, and otherwise returns the
/// identifier itself. LoadLanguages must run before CurrentLanguage is set, because the setter
/// accepts only codes that are already registered.
/// </summary>
public class LangDict
{
	static Hashtable languages = new Hashtable();
	static string currentLanguage = null;
	static LangDict defaultLanguage = null;

	public static void LoadLanguages()
	{
		defaultLanguage = new LangDict();

		languages.Clear();
		string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
		string langPath = Path.Combine(appPath, "lang");
		string langPath2 = Path.Combine(langPath, "welriRen");

		string[] langFiles = Directory.GetFiles(langPath2, "welriRen.??.lang");
		foreach (string langFile in langFiles)
		{
			LangDict ld = new LangDict(langFile);
			// When two files declare the same code, the first file found keeps the slot and later
			// ones are ignored.
			if (!languages.ContainsKey(ld.Code))
			{
				languages.Add(ld.Code, ld);
			}
		}
	}

	public static LangDict[] GetLanguages()
	{
		List<LangDict> lst = new List<LangDict>();
		foreach (LangDict lang in languages.Values)
		{
			lst.Add(lang);
		}
		// Sorted by local name through Compare, so callers get a stable display order.
		lst.Sort(Compare);
		return lst.ToArray();
	}

	public static LangDict GetLanguage(string code)
	{
		if (code == null)
		{	
			return null;
		}
		if (languages.ContainsKey(code))
		{
			return (LangDict) languages[code];
		}
		return null;
	}

	public static string CurrentLanguage
	{
		set
		{
			// A null value leaves the selection unchanged. An unregistered code clears it to null,
			// which makes GetTranslation use the embedded fallback.
			if (value != null)
			{
				if (languages.ContainsKey(value.ToLower()))
				{
					currentLanguage = value.ToLower();
				}
				else
				{
					currentLanguage = null;
				}
			}
		}
		get
		{
			return currentLanguage;
		}
	}

	Hashtable table = new Hashtable();
	string code = string.Empty;
	string name = string.Empty;
	string localname = string.Empty;
	string enabled = string.Empty;

	public LangDict()
	{
		using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("_welriRen.Resources.strings_en.ini")))
		{
			ReadLanguage(sr);
		}
		LoadCommonStrings("<embedded_language>");
		enabled = "1";
	}

	public LangDict(string languageFile)
	{
		// Directory.GetFiles returns full paths, and Path.Combine returns a rooted second argument
		// as is. If the file is missing, code, name and localname stay empty.
		string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), languageFile);
		if (File.Exists(path))
		{
			using (StreamReader sr = new StreamReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				ReadLanguage(sr);
			}
			LoadCommonStrings(languageFile);
			// This is null when the file has no language.enabled entry.
			enabled = GetString("language.enabled");
		}
	}

	private void LoadCommonStrings(string filename)
	{
		if ((code = GetString("language.code")) == null)
		{
			throw new Exception(string.Format("String ID 'language.code' is undefined in file '{0}'.", filename));
		}
		if ((name = GetString("language.name")) == null)
		{
			throw new Exception(string.Format("String ID 'language.name' is undefined in file '{0}'.", filename));
		}
		if ((localname = GetString("language.name.local")) == null)
		{
			throw new Exception(string.Format("String ID 'language.name.local' is undefined in file '{0}'.", filename));
		}
		// Lowercased so the key matches the lowercased value that the CurrentLanguage setter looks
		// up.
		code = code.ToLower();
	}

	private void ReadLanguage(StreamReader sr)
	{
		string line = null;
		while ((line = sr.ReadLine()) != null)
		{
			if (!line.StartsWith("#"))
			{
				// Splits at the first '=' only, so values may contain '='. For example, "a = x=y"
				// gives key "a" and value "x=y". Lines without '=' are skipped.
				string[] tokens = line.Split(new char[] { '=' }, 2);
				if (tokens.Length >= 2)
				{
					try
					{
						// Hashtable.Add throws on a duplicate key and the empty catch swallows it,
						// so the first definition of a key wins.
						table.Add(tokens[0].Trim(), tokens[1].Trim().Replace("\\n", Environment.NewLine).Replace("\\t", "\t").Replace("\\\\", "\\"));
					}
					catch
					{
					}
				}
			}
		}
	}

	public string GetString(string identifier)
	{
		if (table.ContainsKey(identifier))
		{
			return table[identifier].ToString();
		}
		return null;
	}

	public static string GetTranslation(string identifier)
	{
		LangDict lang = GetLanguage(currentLanguage);
		if (lang != null)
		{
			string translation = lang.GetString(identifier);
			// The second lookup is skipped when the current language is the fallback object
			// itself.
			if (translation == null && defaultLanguage != null && lang != defaultLanguage)
			{
				translation = defaultLanguage.GetString(identifier);
			}
			if (translation != null)
			{
				return translation; 
			}
			return identifier;
		}
		else if (defaultLanguage != null)
		{
			string translation = defaultLanguage.GetString(identifier);
			if (translation != null)
			{
				return translation; 
			}
			return identifier;
		}
		return identifier;
	}

	public string Code
	{
		get
		{
			return code;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
	}

	public string LocalName
	{
		get
		{
			return localname;
		}
	}

	public string Enabled
	{
		get
		{
			return enabled;
		}
	}

	static int Compare(LangDict lang1, LangDict lang2)
	{
		return string.Compare(lang1.LocalName, lang2.LocalName);
	}
}
}
