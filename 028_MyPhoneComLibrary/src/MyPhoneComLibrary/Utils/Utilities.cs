using System;
using System.IO;
using Microsoft.Win32;

namespace MyPhoneComLibrary.Utils
{
    static class Utilities
    {
        /// <summary>
        /// The folder the client add-in is installed in (this library's folder): InstalledApps.xml and
        /// BRIVOLIAOutlookWizard.exe lie there.
        /// </summary>
        internal static string AppDataPath
        {
            get { return Path.GetDirectoryName(new Uri(typeof(Utilities).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>
        /// Outlook is installed when HKCR Outlook.Application\CurVer names a version ("Outlook.Application.14");
        /// the add-ins support Outlook 2003 (11) to 2010 (14).
        /// </summary>
        internal static bool ISOutlookInstalled(out bool supportedVersion)
        {
            supportedVersion = false;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer"))
            {
                string curVer = key == null ? null : key.GetValue(null) as string;
                if (string.IsNullOrEmpty(curVer))
                    return false;
                int version;
                supportedVersion = int.TryParse(curVer.Substring(curVer.LastIndexOf('.') + 1), out version) && version >= 11 && version <= 14;
                return true;
            }
        }
    }
}
