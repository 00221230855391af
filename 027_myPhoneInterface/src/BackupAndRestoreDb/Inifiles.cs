using System;
using System.IO;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Data;
using Npgsql;
using System.Runtime.InteropServices;


namespace BackupAndRestoreDb
{
    /// <summary>
    /// Thin wrappers over the Win32 ANSI profile functions, so reads and writes go through the
    /// system code page and fixed byte buffers rather than .NET strings.
    /// </summary>
    public class Inifiles
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionA")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnedString, int nSize, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSectionA")]
        private static extern bool WritePrivateProfileSection(string lpAppName, byte[] lpReturnedString, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int nSize, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA", CharSet = CharSet.Ansi)]
        private static extern bool WritePrivateProfileString([In()][MarshalAs(UnmanagedType.LPStr)] string lpAppName, [In()][MarshalAs(UnmanagedType.LPStr)] string keyName, [In()][MarshalAs(UnmanagedType.LPStr)] string str, [In()][MarshalAs(UnmanagedType.LPStr)] string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString([In()][MarshalAs(UnmanagedType.LPStr)] string lpAppName, [In()][MarshalAs(UnmanagedType.LPStr)] string keyName, [In()][MarshalAs(UnmanagedType.LPStr)] string def, byte[] lpReturnedString, int size, [In()][MarshalAs(UnmanagedType.LPStr)] string filePath);


        /// <summary>
        /// Method to copy a section from a source file to a destination file
        /// </summary>
        /// <param name="srcFilePath">Path to the source file</param>
        /// <param name="destFilePath">Path to the destination file</param>
        /// <param name="sectionName">Name of the section to copy</param>
        /// <param name="copySect">True to copy the section as a whole, false to copy it key by key</param>
        /// <returns>Returns a true/false value whether copying was succesful</returns>
        public static bool CopySection(string srcFilePath, string destFilePath, string sectionName, bool copySect)
        {
            bool retVal = false;
            // The buffer starts at 2000 bytes and is enlarged until the whole section fits.
            byte[] pwchRetControl = new byte[2000];
            string[] part_res;
            string tmp_res, res;

            try
            {
                // The return value is only used to detect a full buffer. If the section is missing,
                // the buffer stays all zeros and nothing is copied.
                while (GetPrivateProfileSection(sectionName, pwchRetControl, pwchRetControl.Length, srcFilePath) == pwchRetControl.Length - 2)
                {
                    pwchRetControl = new byte[pwchRetControl.Length * 2];
                }

                if (copySect)
                {
                    // The raw buffer is passed on, trailing zero bytes included. It only works
                    // because the API reads entries up to the first double null.
                    retVal = WritePrivateProfileSection(sectionName, pwchRetControl, destFilePath);
                }
                else
                {
                    tmp_res = System.Text.Encoding.Default.GetString(pwchRetControl);
                    // Entries in the buffer are null-separated and the unused tail is all nulls,
                    // so empty pieces are skipped.
                    part_res = tmp_res.Split('\0');

                    foreach (string str in part_res)
                    {
                        if (str != "")
                        {

                            res = str; 
                            
                            // Splitting at the first '=' keeps the whole value, even if it contains
                            // '='. A line with no '=' throws, which makes the method return false.
                            string[] sect = res.Split(new char[] { '=' }, 2);
                            WritePrivateProfileString(sectionName, sect[0], sect[1], destFilePath);
                        }
                    }
                    // In key-by-key mode this reports success even if single writes failed,
                    // because their results are not checked.
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                retVal = false;
            }

            return retVal;
        } // public static bool CopySection...


        /// <summary>
        /// Method to get a list of all the sections from an .INI file
        /// </summary>
        /// <param name="filePath">Path to the .INI file</param>
        /// <returns>Returns a string list containing all the sections</returns>
        public static List<string> GetSectionsList(string filePath)
        {
            byte[] sectionNames = new byte[2000];
            List<string> outputList = new List<string>();
            string tmp_result;
            string[] part_result;

            try
            {
                // The names come back null-separated in a 2000-byte buffer. Names beyond that size
                // are lost.
                GetPrivateProfileSectionNames(sectionNames, sectionNames.Length, filePath);
                
                // This test never fires, because the array was allocated above. An empty file
                // gives an empty list through the loop instead.
                if (sectionNames == null)
                {
                    return outputList;
                }


                tmp_result = System.Text.Encoding.Default.GetString(sectionNames);
                part_result = tmp_result.Split('\0');

                foreach (string str in part_result)
                {
                    if (str != "")
                    {
                        // Names are lowercased, so callers must compare in lowercase even though
                        // profile lookups ignore case.
                        outputList.Add(str.ToLower());
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return outputList;
        } // public static List<string> GetSectionsList...

        /// <summary>
        /// Method to copy a key from a source file to a destination file (any existing keys outside of the section will remain untouched)
        /// </summary>
        /// <param name="srcFile">Path to the source file</param>
        /// <param name="destFile">Path to the destination file</param>
        /// <param name="keyName">Name of the key to copy</param>
        /// <param name="sectName">Section the key is in</param>
        public static void CopyKey(string srcFile, string destFile, string keyName, string sectName)
        {
            byte[] value = new byte[256];
            string[] tmp;
            string tmp_str;

            try
            {
                // Values are limited to 255 characters plus the terminator. An empty default means
                // a missing key reads as empty.
                GetPrivateProfileString(sectName, keyName, "", value, value.Length, srcFile);
                tmp_str = System.Text.Encoding.Default.GetString(value);

                tmp = tmp_str.Split('\0');

                // An empty or missing source value leaves the destination untouched, so a key
                // cannot be cleared this way.
                if (tmp[0] != "")
                {
                    WritePrivateProfileString(sectName, keyName, tmp[0], destFile);
                }
            }
            catch (Exception e)
            {
            }
        } // public static void CopyKey...

    } // class Inifiles... 
} // namespace...
