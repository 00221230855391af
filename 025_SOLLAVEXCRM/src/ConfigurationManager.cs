using System; 
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Reads and writes one INI file through the Win32 profile functions; values may be stored
    /// plain or RSA-encrypted.
    /// </summary>
    public class ConfigurationManager
    {
        [DllImport("Kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPTStr)] string section, [MarshalAs(UnmanagedType.LPTStr)] string key, [MarshalAs(UnmanagedType.LPTStr)] string defStr, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder retValue, int nMaxSise, [MarshalAs(UnmanagedType.LPTStr)] string filePath);

        [DllImport("Kernel32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.LPTStr)] string section, [MarshalAs(UnmanagedType.LPTStr)] string key, [MarshalAs(UnmanagedType.LPTStr)] string strValue, [MarshalAs(UnmanagedType.LPTStr)] string filePath);

        private static string getString(string filePath, string section, string key, string defaultValue)
        {
            // Values longer than 1023 characters are cut off, since the buffer size is passed as
            // the limit.
            StringBuilder sb = new StringBuilder(1024);

            // Get the value from the file
            GetPrivateProfileString(section, key, defaultValue, sb, sb.Capacity, filePath);

            return sb.ToString();
        }

        private static void setString(string filePath, string section, string key, string value)
        {
            // Set the value in the file
            if (WritePrivateProfileString(section, key, value, filePath) == 0)
            {
                // WritePrivateProfileString returns zero on failure, which is reported here as an
                // access error naming the file path.
                throw new UnauthorizedAccessException(string.Format(LocalizedResourceManager.GetString("ConfigurationManager.Error.AccessDenied"), filePath));
            }
        }

        private string folderName, filePath;

        public ConfigurationManager(string folderName, string fileName)
        {
            this.folderName = folderName;
            this.filePath = Path.Combine(folderName, fileName);
        }

        public ConfigurationManager(string fileName)
        {
            // With only a file name, the file lives in a fixed folder under the user's roaming
            // application data.
            folderName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVOLIA Outlook Integration");
            this.filePath = Path.Combine(folderName, fileName);
        }

        public string GetValue(string section, string key, string defaultValue)
        {
            return getString(filePath, section, key, defaultValue);
        }

        public string GetCryptedValue(string section, string key, string defaultValue)
        {
            RsaCrypter crypter = new RsaCrypter();
            // Try to read the value
            string val = getString(filePath, section, key, defaultValue);
            // A result equal to the default is taken as "key missing" and returned without
            // decryption, so a stored value that equals the default is never decrypted.
            if (val != defaultValue)
            {
                // Success... decrypt it...
                return crypter.Decrypt(val);
            }
            // Value is NOT encrypted... do not try to decrypt it...
            return val;
        }

        /// <summary>
        /// The folder must exist first because the profile write does not create directories.
        /// </summary>
        public void SetValue(string section, string key, string value)
        {
            // Create the application ini files folder if it's missing
            if (!Directory.Exists(folderName))
                Directory.CreateDirectory(folderName);

            // Save the value plain
            setString(filePath, section, key, value);
        }

        public void SetCryptedValue(string section, string key, string value)
        {
            RsaCrypter crypter = new RsaCrypter();
            // Create the application ini files folder if it's missing
            if (!Directory.Exists(folderName))
                Directory.CreateDirectory(folderName);
            // Save it encrypted
            setString(filePath, section, key, crypter.Encrypt(value));
        }

        public string FilePath { get { return this.filePath; } }
    }
}
