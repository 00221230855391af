using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using myPhoneInterface.Base_Controls;
using Gizmox.WebGUI.Forms;

namespace myPhoneInterface
{
    /// <summary>
	/// Ini File methods featured here are available for general use.
	/// </summary>
    public class IniFiles
    {
        /// <summary>
        /// Function reads one section of an ini file
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionA")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnedString, int nSize, string filePath);
        /// <summary>
        /// Function writes ini differences to ini file
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern bool WritePrivateProfileString(string lpAppName, string keyName, string str, string filePath);
        /// <summary>
        /// Function retrives information from ini file
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetPrivateProfileString(string lpAppName, string keyName, string def, byte[] lpReturnedString, int size, string filePath);
        /// <summary>
        /// Function deletes a selected section from the ini file
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSectionA")]
        private static extern bool WritePrivateProfileSection(string lpAppName, string lpReturnedString, string filePath);

        #region GetPrivateProfileSectString
        /// <summary>
        /// Returns the value of one key, or defaultStr when the key is missing or empty.
        /// </summary>
        public static string GetPrivateProfileSectString(string sectName, string keyName, string filePath, string defaultStr)
        {
            // kernel32 has no profile functions on Mono: the managed reader of GenericUtilsNet reads the key.
            string tmpStr = new GenericUtilsNet.IniFile(filePath).IniReadValue(sectName, keyName);
            if (tmpStr == string.Empty)
            {
                tmpStr = defaultStr;
            }
            return tmpStr;
        }

        #endregion

        #region WritePrivateProfileStr
        public static bool WritePrivateProfileStr(string sectName, string keyName, string value, string filePath)
        {
            // Returns false when the API reports failure. Exceptions are shown in a message box
            // rather than thrown.
            bool isWrite = false;
            try
            {
                isWrite = WritePrivateProfileString(sectName, keyName, value, filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred in IniFiles ") + " Error: " + ex.Message, Language.GetTranslation("Phone Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isWrite;
        }

        #endregion

        #region DeleteSection
        public static void DeleteSection(string sectName, string filePath)
        {
            try
            {
                WritePrivateProfileSection(sectName, null, filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred in IniFiles") + " Error: " + ex.Message, Language.GetTranslation("Phone Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region GetSectionKeyValues
        /// <summary>
        /// Adds each key=value line of the section to hash. The buffer holds 2000 bytes, and any
        /// text beyond that is lost.
        /// </summary>
        public static void GetSectionKeyValues(string sectName, string filePath, Hashtable hash)
        {
            byte[] bytes = new byte[2000];

            if (hash == null)
            {
                hash = new Hashtable();
            }

            try
            {
                GetPrivateProfileSection(sectName, bytes, bytes.Length, filePath);
                string temp = Encoding.Default.GetString(bytes);
                // The section arrives as lines each ended by '\0', followed by trailing zero
                // bytes, so empty pieces are skipped.
                string[] tmpPerSplit = temp.Split('\0');
                foreach (string tmpV in tmpPerSplit)
                {
                    if (tmpV == "")
                    {
                        continue;
                    }
                    // Splits on the first '=' only, so the value keeps any further '='. A
                    // line without '=' or a key already in hash throws, and the catch shows a
                    // message and stops, keeping the entries added so far.
                    string[] tmpV1 = tmpV.Split(new char[] { '=' }, 2);
                    hash.Add(tmpV1[0], tmpV1[1]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Language.GetTranslation("An exception occurred in INI files") + " Error: " + ex.Message, Language.GetTranslation("Phone Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
