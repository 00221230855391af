/*
 * Registers and unregisters an Outlook add-in for the current user through one key under
 * HKEY_CURRENT_USER Software\Microsoft\Office\Outlook\Addins, with no COM class entries and no
 * security policy step. RegisterAddin creates each key level and writes a description, a friendly
 * name, a load behavior and a manifest path built from the constructor's folder. UnregisterAddin
 * opens the same path and deletes that one key. Both report progress through OnNotifyProgress,
 * from 0 to 100 in steps, and only the Manifest value depends on targetFolder.
 */
using System;
using System.IO;

using Microsoft.Win32;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// This class is used in order to register/unregister the outlook 2010 addin.
    /// </summary>
    public class Outlook2010Configurator
    {
        /// <summary>
        /// Used only for the Manifest value. Path.Combine throws ArgumentNullException if it is
        /// null, and by then the Addins key and the other three values have already been written.
        /// </summary>
        private string targetFolder;

        /// <summary>
        /// Delegate for notifying progress
        /// </summary>
        /// <param name="percentage"></param>
        /// <param name="message"></param>
        public delegate void NotifyProgressHandler(int percentage, string message);

        /// <summary>
        /// An event for notifying progress
        /// </summary>
        public event NotifyProgressHandler OnNotifyProgress;

        /// <summary>
        /// Notifies progress of the operation
        /// </summary>
        /// <param name="percentage"></param>
        /// <param name="message"></param>
        private void notifyProgress(int percentage, string message)
        {
            // The null check keeps a configurator with no subscribers from throwing; handlers run
            // synchronously on the calling thread.
            if (this.OnNotifyProgress != null)
            {
                this.OnNotifyProgress(percentage, message);
            }
        }

        /// <summary>
        /// Creates the necessary registry entries
        /// </summary>
        private void createRegistryEntries()
        {
            notifyProgress(0, "Creating Outlook add-in registry entries...");
            // HKCU\SOFTWARE\Microsoft\Office\Outlook\Addins...

            RegistryKey softwareRegistryEntry = Registry.CurrentUser.CreateSubKey(@"Software", RegistryKeyPermissionCheck.ReadWriteSubTree);
            notifyProgress(10, "Creating Outlook add-in registry entries...");
            // CreateSubKey opens existing keys and creates missing ones, so registering again
            // overwrites the same four values instead of failing.
            RegistryKey microsoftRegistryEntry = softwareRegistryEntry.CreateSubKey(@"Microsoft");
            notifyProgress(20, "Creating Outlook add-in registry entries...");
            RegistryKey officeRegistryEntry = microsoftRegistryEntry.CreateSubKey(@"Office");
            notifyProgress(30, "Creating Outlook add-in registry entries...");
            RegistryKey outlookRegistryEntry = officeRegistryEntry.CreateSubKey(@"Outlook");
            notifyProgress(40, "Creating Outlook add-in registry entries...");
            RegistryKey addinsRegistryEntry = outlookRegistryEntry.CreateSubKey(@"Addins");
            notifyProgress(50, "Creating Outlook add-in registry entries...");
            // This key name must match the one deleted in removeRegistryEntries. It differs from
            // both the FriendlyName value and the manifest file name, so changing one does not
            // change the others.
            RegistryKey ourAddinRegistryEntry = addinsRegistryEntry.CreateSubKey(@"SOLLAVEX.Microsoft Outlook 2010 Addin");

            notifyProgress(60, "Creating Outlook add-in registry entries...");

            ourAddinRegistryEntry.SetValue(@"Description",
                "Allows looking for contact information in Contact folders, and launch calls to contacts using BRIVOLIA with a simple click",
                RegistryValueKind.String);

            notifyProgress(70, "Creating Outlook add-in registry entries...");

            ourAddinRegistryEntry.SetValue(@"FriendlyName", @"BRIVOLIA Assistant Microsoft Outlook 2010 Add-in", RegistryValueKind.String);

            notifyProgress(80, "Creating Outlook add-in registry entries...");

            // Stored as a DWORD number, unlike the three string values around it.
            ourAddinRegistryEntry.SetValue(@"LoadBehavior", 3, RegistryValueKind.DWord);

            notifyProgress(90, "Creating Outlook add-in registry entries...");

            // The |vstolocal suffix is appended after Path.Combine, so it stays outside the path
            // join. Example: C:\App gives C:\App\BRIVOLIA Assistant Microsoft Outlook 2010
            // Addin.vsto|vstolocal.
            ourAddinRegistryEntry.SetValue(@"Manifest",
                Path.Combine(targetFolder, @"BRIVOLIA Assistant Microsoft Outlook 2010 Addin.vsto") + @"|vstolocal", RegistryValueKind.String);

            notifyProgress(100, "Add-in registry entries created.");
        }

        /// <summary>
        /// Removes the add-in registry entries
        /// </summary>
        private void removeRegistryEntries()
        {
            // Each level is opened with a null check, so a missing key ends the walk quietly.
            // Progress then stops at the last level reached and jumps to 100.
            notifyProgress(0, "Removing Outlook add-in registry entries...");
            // HKCU\SOFTWARE\Microsoft\Office\Outlook\Addins...

            RegistryKey softwareRegistryEntry = Registry.CurrentUser.OpenSubKey(@"Software", RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (softwareRegistryEntry != null)
            {
                notifyProgress(20, "Removing Outlook add-in registry entries...");
                RegistryKey microsoftRegistryEntry = softwareRegistryEntry.OpenSubKey(@"Microsoft", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (microsoftRegistryEntry != null)
                {
                    notifyProgress(40, "Removing Outlook add-in registry entries...");
                    RegistryKey officeRegistryEntry = microsoftRegistryEntry.OpenSubKey(@"Office", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (officeRegistryEntry != null)
                    {
                        notifyProgress(60, "Removing Outlook add-in registry entries...");
                        RegistryKey outlookRegistryEntry = officeRegistryEntry.OpenSubKey(@"Outlook", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (outlookRegistryEntry != null)
                        {
                            notifyProgress(80, "Removing Outlook add-in registry entries...");
                            RegistryKey addinsRegistryEntry = outlookRegistryEntry.OpenSubKey(@"Addins", RegistryKeyPermissionCheck.ReadWriteSubTree);
                            if (addinsRegistryEntry != null)
                            {
                                // Passing false means this call does not throw when the subkey is
                                // absent, so no separate existence check is needed, unlike the
                                // single-argument form.
                                addinsRegistryEntry.DeleteSubKeyTree(@"SOLLAVEX.Microsoft Outlook 2010 Addin", false);
                            }
                        }
                    }
                }
            }

            notifyProgress(100, "Add-in registry entries removed.");
        }

        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <param name="targetFolder">Target folder</param>
        public Outlook2010Configurator(string targetFolder)
        {
            // The folder is stored unchecked; it is not tested for existence or for the .vsto
            // file.
            this.targetFolder = targetFolder;
        }

        /// <summary>
        /// Registers BRIVOLIA Assistant Outlook 2010 addin
        /// </summary>
        public void RegisterAddin()
        {
            // Only the registry step runs; no security policy is created for this add-in.
            createRegistryEntries();
        }

        /// <summary>
        /// Unregisters the BRIVOLIA Assistant Outlook 2010 addin
        /// </summary>
        public void UnregisterAddin()
        {
            removeRegistryEntries();
        }
    }
}
