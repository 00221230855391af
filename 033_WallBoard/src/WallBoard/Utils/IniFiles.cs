/*
 * Thin wrappers over the ANSI private-profile (INI) functions in kernel32. The reads fill fixed
 * byte buffers, decode them with the system default code page and split the text on NUL
 * characters. The write, delete and section-read methods swallow exceptions, while the
 * single-value read rethrows them.
 */
using System.Runtime.InteropServices;
using System.Text;
using System;
using System.Collections;
using System.Web;

namespace WallBoard.Utils
{
    public class IniFiles
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionA")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnedString, int nSize, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern bool WritePrivateProfileString(string lpAppName, string keyName, string str, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetPrivateProfileString(string lpAppName, string keyName, string def, Byte[] lpReturnedString, int size, string filePath);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSectionA")]
        private static extern bool WritePrivateProfileSection(string lpAppName, string lpReturnedString, string filePath);

        public static string GetPrivateProfileSectString(string sectName, string keyName, string filePath, string defaultStr)
        {
            string retStr = string.Empty;
            // Values longer than the 255-byte buffer come back truncated by the API.
            byte[] strBuf = new byte[255];
            try
            {
                GetPrivateProfileString(sectName, keyName, defaultStr, strBuf, strBuf.Length, filePath);
                String S = Encoding.Default.GetString(strBuf);
                // The value is the text before the first NUL. Example: the bytes "abc\0\0..."
                // split into "abc" followed by empty strings, so the method returns "abc".
                String[] tmpAry = S.Split('\0');
                if (tmpAry.Length > 0)
                    retStr = tmpAry[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retStr;
        }

        public static bool WritePrivateProfileStr(string sectName, string keyName, string value, string filePath)
        {
            bool retVal = false;
            try
            {
                // Returns the API's success flag; if the call throws, the result stays false.
                retVal = WritePrivateProfileString(sectName, keyName, value, filePath);
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        public static void DeleteSection(string sectName, string filePath)
        {
            try
            {
                WritePrivateProfileSection(sectName, null, filePath);
            }
            catch (Exception)
            {
            }
        }

        public static void GetSectionKeyValues(string sectName, string filePath, Hashtable hash)
        {
            // The API returns key=value entries separated by NULs and ends the list with a double
            // NUL. The unused zero bytes split into empty strings, which the loop skips. Example:
            // "a=1\0b=2\0\0" gives "a=1", "b=2" and then empty entries.
            byte[] buf = new byte[2000];
            if (hash == null)
                hash = new Hashtable();

            try
            {
                GetPrivateProfileSection(sectName, buf, buf.Length, filePath);
                String str = Encoding.Default.GetString(buf);
                String S = str;
                foreach (String val in S.Split('\0'))
                {
                    if (val != "")
                    {
                        // Split at the first '=' only: "a=b=c" gives key "a" and value "b=c". An
                        // entry with no '=', or a repeated key, throws and stops the loop. Entries
                        // added before that stay in the table.
                        String[] key_val = val.Split(new Char[] { '=' }, 2);
                        hash.Add(key_val[0], key_val[1]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
