using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace BackupAndRestoreDb
{
	public class Inifiles
	{
		#region DLLimports

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileSection(string lpAppName,
			byte[] lpReturnedString, int nSize, string filePath);

		[DllImport("kernel32")]
		private static extern bool WritePrivateProfileSection(string lpAppName,
			byte[] lpReturnedString, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer,
			int nSize, string filePath);

		[DllImport("kernel32")]
		private static extern bool WritePrivateProfileString(string lpAppName,
			string keyName, string str, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string lpAppName, string keyName, 
				string def, byte[] lpReturnedString, int size, string filePath);

		#endregion

		#region Function

		/// <summary>
		/// Copy Section from one ini-File to another
		/// </summary>
		/// <param name="srcFilePath">The Source ini File path</param>
		/// <param name="destFilePath">The destination ini file path</param>
		/// <param name="sectionName">The name of the section</param>
		/// <param name="copySect">If value is true then the section is fully copied otherwise the entries in the section will be copied</param>
		/// <returns>bool if true the job is done</returns>
		public static bool CopySection(string srcFilePath, string destFilePath, string sectionName, bool copySect)
		{
			bool copied = false;
			byte[] buffer = new byte[2000];

			try
			{
				// The section arrives as key=value entries separated by NUL, ending in a double
				// NUL; the buffer is enlarged until the whole section fits.
				while (GetPrivateProfileSection(sectionName, buffer, buffer.Length, srcFilePath) == buffer.Length - 2)
				{
					buffer = new byte[buffer.Length * 2];
				}
				if (copySect == true)
				{
					// Whole-section mode passes the raw NUL-separated buffer through unchanged.
					copied = WritePrivateProfileSection(sectionName, buffer, destFilePath);
				}
				else
				{
					string str = System.Text.Encoding.Default.GetString(buffer);

					// Unused buffer bytes are zero, so the split yields many empty strings, which
					// the loop skips.
					string[] sectionEntries = str.Split('\0');

					foreach (string entry in sectionEntries)
					{
                        if (entry != ""){
                            // Splitting into at most two parts keeps any further '=' inside the
                            // value.
                            string[] keyVal = entry.Split(new char[] { '=' }, 2);
                            WritePrivateProfileString(sectionName, keyVal[0], keyVal[1], destFilePath);
                        }                        
					}
					
					
					// Key-by-key mode reports success even if individual writes fail; only an
					// exception gives false.
					copied = true;
				}
			}
			catch (Exception)
			{
				copied = false;
			}
			return copied;
		}


		/// <summary>
		/// This function will return all the section names of a ini-Files
        /// The section names are returned in lower case
		/// </summary>
		/// <param name="filePath">File path of the ini file</param>
		/// <returns>list of section names</returns>
		public static List<string> GetSectionsList(string filePath)
		{
			// Names come back NUL-separated in at most 2000 bytes; lowercasing makes the list fit
			// case-insensitive comparisons, since INI section names are case-insensitive.
			byte[] buffer = new byte[2000];
			List<string> result = new List<string>();

			try
			{
				GetPrivateProfileSectionNames(buffer, buffer.Length, filePath);
				if (buffer == null) return result;
				string str = System.Text.Encoding.Default.GetString(buffer);
				

				string[] tmp = str.Split('\0');

				foreach (string entry in tmp)
				{
					if (entry != "") result.Add(entry.ToLower());
				}							
				
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return result;

		}

		/// <summary>
		/// Copy Key in section form on ini-file to another ini-file 
		/// </summary>
		/// <param name="srcFile">Source File Path</param>
		/// <param name="destFile">Destination File path</param>
		/// <param name="keyName">Key Name</param>
		/// <param name="sectName">The section name in which in the key will be copied</param>
		public static void CopyKey (string srcFile, string destFile,string keyName, string sectName)
		{
			byte[] cString  = new byte[256];

			try
			{
				// An empty default means a missing key reads back as an empty string, so nothing
				// is written; values longer than the buffer are cut.
				GetPrivateProfileString(sectName, keyName, string.Empty, cString, cString.Length, srcFile);
				string str = System.Text.Encoding.Default.GetString(cString);
				string[] tmp = str.Split('\0');

				if (tmp[0] != String.Empty)  WritePrivateProfileString(sectName, keyName, tmp[0], destFile);

			}catch(Exception){
			}
		}


		#endregion


	}
}
