/*
 * Static helpers that read and write Windows INI files by path, with no state shared between
 * calls. Reading one key goes through a managed reader, while writing a key, deleting a section
 * and reading a whole section call kernel32 profile functions through P/Invoke. The single-key
 * read rethrows failures; the other helpers log them and return quietly.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using LoggerNet;

namespace Sollavex.Assistant.Utilities
{
	public class IniFiles
	{
		/// <summary>
		/// Fills the byte buffer with key=value entries separated by null characters, ending with
		/// two nulls.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
		private static extern int GetPrivateProfileSection (string lpAppName,
		                                                    byte[] lpReturnedString,
		                                                    int nSize,
		                                                    string filePath);
		
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
		private static extern bool WritePrivateProfileString (string lpAppName,
		                                                      string keyName,
		                                                      string str,
		                                                      string filePath);
		
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
		private static extern int GetPrivateProfileString (string lpAppName,
		                                                   string keyName,
		                                                   string def,
		                                                   byte[] lpReturnedString,
		                                                   int size,
		                                                   string filePath);
		
		[DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
		private static extern bool WritePrivateProfileSection (string lpAppName,
		                                                       string lpReturnedString,
		                                                       string filePath);
		
		/// <summary>
		/// Returns the stored value, or defaultStr when the read comes back empty, or an empty
		/// string when defaultStr is null too.
		/// </summary>
		public static string GetPrivateProfileSectString (string sectName, string keyName, string filePath, string defaultStr)
		{
			string value = String.Empty;
			byte[] s = new byte[255];
			try
			{
				// Managed reader: kernel32 is not there on Mono.
				string str = new GenericUtilsNet.IniFile(filePath).IniReadValue(sectName, keyName);
				if (str.Length == 0) str = defaultStr ?? string.Empty;
				string[] t = null;
				// Only the text before the first null character is kept, so "abc\0def" yields
				// "abc".
				if (null != (t = str.Split (new[] { '\0' })))
                    if (t.Length > 0)
                        value = t[0];
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return value;
		}
		
		/// <summary>
		/// Returns the kernel32 result; an exception is logged and yields false.
		/// </summary>
		public static bool WritePrivateProfileStr (string sectName, string keyName, string value, string filePath)
		{
			bool ret = false;
			try
			{
				ret = WritePrivateProfileString (sectName, keyName, value, filePath);
			}
			catch (Exception ex)
			{
                Log.Error(string.Format(@"An error occurred while WritePrivateProfileStr
                           with section name: {0} key name: {1} value = {2} and file path {3}", sectName, keyName, value, filePath));
                Log.Exception(ex);
			}
			return ret;
		}
		
		public static void DeleteSection (string sectName, string filePath)
		{
			try
			{
				// A null section body makes the profile API remove the whole section.
				WritePrivateProfileSection (sectName, null, filePath);
			}
			catch (Exception ex)
			{
                Log.Error(string.Format(@"An error occurred while deleting section with
                           with section name: {0} file path {1}", sectName, filePath));
                Log.Exception(ex);
			}
		}
		
		/// <summary>
		/// Results are only visible to callers that pass a non-null table, since a table created
		/// here is never returned.
		/// </summary>
		public static void GetSectionKeyValues (string sectName, string filePath, Hashtable hash)
		{
			// A section longer than this buffer comes back truncated.
			byte[] value = new byte[2000];
			if (hash == null)
			{
				hash = new Hashtable();
			}
			try
			{
				GetPrivateProfileSection (sectName, value, value.Length, filePath);
				string tempGetSection = Encoding.Default.GetString (value);
                // For the bytes "a=1\0b=x=y\0\0", the split gives "a=1", "b=x=y" and empty
                // strings, so the table gets a→"1" and b→"x=y". The zero-filled tail of the buffer
                // also becomes empty strings, which are skipped.
                foreach (string t in tempGetSection.Split(new[] { '\0' }))
                {
                    if (t != "")
                    {
                        string[] keyValuePair = t.Split(new[] { '=' }, 2);
                        // Splitting at the first '=' keeps any later '=' in the value; a line
                        // with no '=' throws, and a repeated key throws on Add, and either stops
                        // the loop with earlier pairs already added.
                        hash.Add(keyValuePair[0], keyValuePair[1]);
                    }
                }
			}
			catch (Exception ex)
			{
                Log.Error(string.Format(@"An error occurred while getting section
                           with section name: {0} file path {1}", sectName, filePath));
                Log.Exception(ex);
			}
		}
	}
}
