using System; 
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Reads and writes one INI file; values may be stored
    /// plain or RSA-encrypted.
    /// </summary>
    public class ConfigurationManager
    {
        // Managed replacement of the Win32 profile functions (kernel32 is missing on Mono): a
        // missing key gives the default, section and key names compare case-insensitively.
        private static string getString(string filePath, string section, string key, string defaultValue)
        {
            string value = defaultValue, current = null;
            if (File.Exists(filePath))
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        current = line.Substring(1, line.Length - 2).Trim();
                    else if (line.Contains("=") && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        value = line.Substring(line.IndexOf('=') + 1).Trim();
                        break;
                    }
                }
            // Values longer than 1023 characters are cut off, as the profile buffer did.
            return value != null && value.Length > 1023 ? value.Substring(0, 1023) : value;
        }

        private static void setString(string filePath, string section, string key, string value)
        {
            try
            {
                List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
                string current = null;
                int insertAt = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        current = line.Substring(1, line.Length - 2).Trim();
                        if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                            insertAt = i + 1;
                    }
                    else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase))
                    {
                        if (line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            lines[i] = key + "=" + value;
                            File.WriteAllLines(filePath, lines.ToArray());
                            return;
                        }
                        if (line.Length > 0)
                            insertAt = i + 1;
                    }
                }
                if (insertAt < 0)
                {
                    lines.Add("[" + section + "]");
                    insertAt = lines.Count;
                }
                lines.Insert(insertAt, key + "=" + value);
                File.WriteAllLines(filePath, lines.ToArray());
            }
            catch (IOException)
            {
                // A failed write is reported as an access error naming the file path.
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
