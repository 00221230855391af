using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

using Gizmox.WebGUI.Forms;

using Microsoft.VisualBasic;

using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
	public class IniFiles
	{
		#region Methods

		/// <summary>
		/// The ANSI entry points are used, so strings cross as ANSI and buffers are decoded with
		/// Encoding.Default. Reading and writing one key go through GenericUtilsNet's managed IniFile.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionA")]   
		private static extern int GetPrivateProfileSection (string lpAppName,byte[] lpReturnedString,int nSize,string filePath);
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]   
		private static extern bool WritePrivateProfileString (string lpAppName, string keyName, string str, string filePath);
		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]   
		private static extern int GetPrivateProfileString (string lpAppName,string keyName,string def,byte[] lpReturnedString,int size,string filePath);
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSectionA")]   
		private static extern bool WritePrivateProfileSection (string lpAppName,string lpReturnedString,string filePath);


        /// <summary>
		/// Gets the STR value for a them key from an .ini file. This method overload returns a string.
		/// </summary>
		/// <param name = "sectName">The section of the .ini file (between the brackets, [...]), containing the key to be retrieved.</param>
		/// <param name = "keyName">The key name to retrieve. (What goes before the = sign in the key-value assignment.)</param>
		/// <param name = "filePath">The path and name of the .ini file to check.</param>
		/// <param name = "defaultStr">The default string to return if the section/key combination does not exist.</param>
		/// <returns >The string value contained in the requested key.</returns>
		public static string GetPrivateProfileSectString(string sectName,string keyName,string filePath,string defaultStr) 
		{
			string returnString = string.Empty;

			try
			{
				// Read through the managed INI reader (kernel32 has no profile functions on Mono).
				returnString = new GenericUtilsNet.IniFile(filePath).IniReadValue(sectName, keyName);
				if (returnString == string.Empty)
					returnString = defaultStr;
			}
			catch(Exception e)
			{
				// Rethrowing this way resets the exception's stack trace to this method.
				throw e;
			}
			return returnString;
		}

		
		/// <summary>
		/// Sets a key value pair
		/// </summary>
		/// <param name="sectName">The section of the file where the key is</param>
		/// <param name="keyName">The key, which will have its value set</param>
		/// <param name="value">The value</param>
		/// <param name="filePath">The path of the file- may be relative or absolute.</param>
		public static bool WritePrivateProfileStr(string sectName,string keyName,string value,string filePath) 
		{
			bool retVal = false;

			try
			{
				new GenericUtilsNet.IniFile(filePath).IniWriteValue(sectName, keyName, value);
				retVal = true;
			} 
			catch(Exception e)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred in IniFiles ") + " Error: " + e.Message,
					Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return retVal;
		}

		/// <summary>
		/// Deletes a section of the .ini file, specified by the parameters. This is provided because the Platform SDK does not implement this functionality.
		/// </summary>
		/// <param name = "sectName">The section of the .ini file to be deleted.</param>
		/// <param name = "filePath">The full path and filename of the .ini file.</param>
		/// 
		public static void DeleteSection(string sectName, string filePath) 
		{
			try
			{
				// Passing null as the section contents makes the API delete the whole section.
				WritePrivateProfileSection(sectName, null, filePath);
			}
			catch(Exception e)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred in IniFiles") + " Error: " + e.Message,
					Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Gets the values in a section and returns them in a hashtable. 
		/// This is because the Win32 function, GetPrivateProfileSection, cannot write to an array correctly. This method is a bit slower than the using the Win32 API directly.
		/// </summary>
		/// <param name = "sectName">The section of the .ini file from which to extract the key-value pairs.</param>
		/// <param name = "filePath">The full path and filename of the .ini file.</param>
		/// <param name = "hash">The hastable into which to extract the key-value pairs. If the hashtable is null, a new one is created, so if trying to get a reference to the Hashtable not just populate one, initialize it first.</param>
		/// <remarks>
		/// Calling Win32 GetPrivateProfileSection to find all the keys under the given section
		/// </remarks>
		public static void GetSectionKeyValues(string sectName, string filePath, Hashtable hash) 
		{
   
			// A section larger than 2000 bytes comes back cut short, so later keys are lost.
			byte[] bytes = new byte[2000];

			//verify that the parameter is not null
			if (hash == null) 
			{
				// A new table made here is lost to the caller; only a table passed in gets filled.
				hash = new Hashtable();
			}
    
			try 
			{
				GetPrivateProfileSection(sectName, bytes, bytes.Length, filePath  );
				string strBytes = Encoding.Default.GetString(bytes);

				// redim the buffer to a reasonable size: take everything up to the 2 terminating chr(0)
				string[] pBytes = strBytes.Split(new char[]{'\0'});

				foreach ( string theItem in pBytes ) 
				{
					// Entries are separated by single nulls and the list ends with two, so empty
					// pieces are skipped.
					if (theItem != "" ) 
					{
						// A line with no '=' throws on KeyValue[1], and a value holding '=' is kept
						// whole, as only the first '=' splits; a repeated key makes Hashtable.Add
						// throw. Any of these ends the loop and shows the error.
						string[] KeyValue = theItem.Split(new char[]{'='}, 2);

						hash.Add(KeyValue[0], KeyValue[1] );
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(Language.GetTranslation("An exception occurred in IniFiles") + " Error: " + e.Message,
					Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
