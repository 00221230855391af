using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Runtime.InteropServices;

namespace myPhoneInterface.Base_Controls
{
    public class Language
    {
        private static Hashtable selLangHashTable = new Hashtable();
        private static Hashtable defHashTable = new Hashtable();
        private static volatile bool initialized = false;        
        private static volatile bool finishInitialization = false;

        public static void Initialize(string languageFile)
        {
            var selLangpath = Path.Combine(Path.Combine( Utilities.AppDataPath, Utilities.LangPath), languageFile);

            selLangHashTable.Clear();
  
            StreamReader srLang;
            // When the file is missing, the selected table stays empty and every lookup falls back
            // to English.
            if (File.Exists(selLangpath))
            {
                // Read with the system code page, sharing access so another process may still have
                // the file open for writing.
                srLang = new StreamReader(File.Open(selLangpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), System.Text.Encoding.Default);
                ReadLanguage(srLang, selLangHashTable);
            }

            // Only the first call loads the built-in English texts; later calls reload just the
            // selected file, then wait until that first load has finished.
            if (!initialized)
            {
                initialized = true;
            }
            else
            {
                // if initialized then wait to be finished because the public members need valid values before
                // returning to the caller
                while (!finishInitialization)
                {
                    System.Threading.Thread.Sleep(100);
                }
                return;
            }

            srLang = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("myPhoneInterface.Utilities.myPhone_string_en.ini"));
            defHashTable.Clear();
            ReadLanguage(srLang, defHashTable);

            finishInitialization = true;
        }

        private static void ReadLanguage(System.IO.StreamReader sr,Hashtable hash)
        {
            string line = null;
            string[] kvp;

            // Read line by Line
            while ((line = sr.ReadLine()) != null)
            {
                if (!line.StartsWith("#"))
                {
                    // Split at the first '=' only, so "a=b=c" gives key "a" and value "b=c".
                    kvp = line.Split(new char[] { '=' }, 2);
                    if (kvp.Length >= 2)
                    {
                        try
                        {


                            // Blank keys are skipped and the first occurrence of a key wins.
                            if (!kvp[0].Trim().Equals(string.Empty) && !hash.ContainsKey(kvp[0].Trim()))
                            {
                                // Only values holding a literal \r\n lose their quotes and get
                                // real line breaks.
                                if (kvp[1].Contains("\\r\\n"))
                                {
                                    hash.Add(kvp[0].Trim(), kvp[1].Trim().Replace("\"", string.Empty).Replace("\\r\\n", "\r\n"));
                                }
                                else
                                {
                                    hash.Add(kvp[0].Trim(), kvp[1].Trim());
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

        ~Language()
        {
        }

        /// <summary>
        /// Gets a translation value of the specified identifier from the currently selected
        /// Language file.
        /// In the case of not having a value for this identifier it returns the value of this
        /// identifier that can be found in the English language.
        /// </summary>
        /// <param name="identifier">
        /// The identifier of the translation value needed.
        /// </param>
        public static string GetTranslation(string identifier)
        {
            // Stored keys are trimmed, so the identifier must match them exactly.
            if (selLangHashTable.ContainsKey(identifier))
                return selLangHashTable[identifier.Trim()].ToString();

            if (defHashTable.ContainsKey(identifier))
                return defHashTable[identifier.Trim()].ToString();

            return identifier;
        }
    }
}
