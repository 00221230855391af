/*
 * Registers or removes the Outlook 2010 add-in for the current user by writing or deleting a
 * single key under HKCU\Software\Microsoft\Office\Outlook\Addins. Unlike the 2003/2007 path, there
 * are no COM class keys and no security policy; Outlook is pointed at a .vsto manifest inside the
 * target folder given to the constructor. RegisterAddin and UnregisterAddin each run one registry
 * method, which reports progress from 0 to 100 in fixed steps through OnNotifyProgress. Registry
 * errors are not caught here and propagate to the caller.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace SOLLAVEX.CRM
{
    public class Outlook2010Configurator
    {
        // event
        public delegate void NotifyProgressHandler(int percentage, string message);
        /// <summary>
        /// Raised synchronously; each Register or Unregister call covers the full 0..100 range on
        /// its own.
        /// </summary>
        public event NotifyProgressHandler OnNotifyProgress;
        
        // attributes
        private string targetFolder;

        #region constructors

        public Outlook2010Configurator(string targetFolder)
        {
            // Stored as given; only the Manifest value written during registration uses it.
            this.targetFolder = targetFolder;
        }

        #endregion

        #region progress

        private void notifyProgress(int percentage, string message)
        {
            // With no subscriber, progress is silently skipped and the registry work still runs.
            if (OnNotifyProgress != null)
            {
                OnNotifyProgress(percentage, message);
            }
        }

        #endregion

        #region registry entries

        /// <summary>
        /// CreateSubKey opens keys that already exist, so repeating registration rewrites the same
        /// four values; each nested level reports the next tenth with an unchanged message.
        /// </summary>
        private void createRegistryEntries()
        {
            notifyProgress(0, "Creating Outlook add-in registry entries...");

            // HKCU\Software
            using (RegistryKey rkSoftware = Registry.CurrentUser.CreateSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                notifyProgress(10, "Creating Outlook add-in registry entries...");

                // HKCU\Software\Microsoft
                using (RegistryKey rkMicrosoft = rkSoftware.CreateSubKey("Microsoft"))
                {
                    notifyProgress(20, "Creating Outlook add-in registry entries...");

                    // HKCU\Software\Microsoft\Office
                    using (RegistryKey rkOffice = rkMicrosoft.CreateSubKey("Office"))
                    {
                        notifyProgress(30, "Creating Outlook add-in registry entries...");

                        // HKCU\Software\Microsoft\Office\Outlook
                        using (RegistryKey rkOutlook = rkOffice.CreateSubKey("Outlook"))
                        {
                            notifyProgress(40, "Creating Outlook add-in registry entries...");

                            // HKCU\Software\Microsoft\Office\Outlook\Addins
                            using (RegistryKey rkAddins = rkOutlook.CreateSubKey("Addins"))
                            {
                                notifyProgress(50, "Creating Outlook add-in registry entries...");

                                // HKCU\Software\Microsoft\Office\Outlook\Addins\SOLLAVEX.Microsoft Outlook 2010 Addin
                                using (RegistryKey rk3cxOutlook2010Addin = rkAddins.CreateSubKey("SOLLAVEX.Microsoft Outlook 2010 Addin"))
                                {
                                    notifyProgress(60, "Creating Outlook add-in registry entries...");

                                    // Description and FriendlyName are plain strings; changing
                                    // them alters only the text Outlook shows, not the key name
                                    // used for removal.
                                    rk3cxOutlook2010Addin.SetValue("Description", "Allows looking for contact information in Contact folders, and launch calls to contacts using BRIVOLIA with a simple click", RegistryValueKind.String);
                                    
                                    notifyProgress(70, "Creating Outlook add-in registry entries...");

                                    rk3cxOutlook2010Addin.SetValue("FriendlyName", "BRIVOLIA Outlook 2010 Add-in", RegistryValueKind.String);

                                    notifyProgress(80, "Creating Outlook add-in registry entries...");

                                    // LoadBehavior is written as DWORD 3, the same value the
                                    // 2003/2007 registration uses.
                                    rk3cxOutlook2010Addin.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);

                                    notifyProgress(90, "Creating Outlook add-in registry entries...");

                                    // The Manifest value is the full .vsto path with "|vstolocal"
                                    // appended directly after it, with no separator or space.
                                    rk3cxOutlook2010Addin.SetValue("Manifest", Path.Combine(targetFolder, "BRIVOLIA Outlook 2010 Addin.vsto") + "|vstolocal", RegistryValueKind.String);
                                }
                            }
                        }
                    }
                }
            }

            notifyProgress(100, "Add-in registry entries created.");
        }

        /// <summary>
        /// Walks down with write access and stops at the first missing level, so unregistering when
        /// nothing was registered only reports progress; the final 100 is reported whether or not a
        /// key was deleted.
        /// </summary>
        private void removeRegistryEntries()
        {
            notifyProgress(0, "Removing Outlook add-in registry entries...");

            // HKCU\Software
            using (RegistryKey rkSoftware = Registry.CurrentUser.OpenSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (rkSoftware != null)
                {
                    notifyProgress(20, "Removing Outlook add-in registry entries...");

                    // HKCU\Software\Microsoft
                    using (RegistryKey rkMicrosoft = rkSoftware.OpenSubKey("Microsoft", RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        if (rkMicrosoft != null)
                        {
                            notifyProgress(40, "Removing Outlook add-in registry entries...");

                            // HKCU\Software\Microsoft\Office
                            using (RegistryKey rkOffice = rkMicrosoft.OpenSubKey("Office", RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (rkOffice != null)
                                {
                                    notifyProgress(60, "Removing Outlook add-in registry entries...");

                                    // HKCU\Software\Microsoft\Office\Outlook
                                    using (RegistryKey rkOutlook = rkOffice.OpenSubKey("Outlook", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                    {
                                        if (rkOutlook != null)
                                        {
                                            notifyProgress(80, "Removing Outlook add-in registry entries...");

                                            // HKCU\Software\Microsoft\Office\Outlook\Addins
                                            using (RegistryKey rkAddins = rkOutlook.OpenSubKey("Addins", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                            {
                                                if (rkAddins != null)
                                                {
                                                    // HKCU\Software\Microsoft\Office\Outlook\Addins\SOLLAVEX.Microsoft Outlook 2010 Addin
                                                    using (RegistryKey rk3CXOutlook2010Addin = rkAddins.OpenSubKey("SOLLAVEX.Microsoft Outlook 2010 Addin", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                                    {
                                                        if (rk3CXOutlook2010Addin != null)
                                                        {
                                                            // Checked first because DeleteSubKeyTree throws for
                                                            // a missing subkey; the parent Addins key and its
                                                            // other entries stay.
                                                            rkAddins.DeleteSubKeyTree("SOLLAVEX.Microsoft Outlook 2010 Addin");
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            notifyProgress(100, "Add-in registry entries removed.");
        }

        #endregion

        #region register/unregister add-in

        public void RegisterAddin()
        {
            // For 2010 the registry write is the whole registration; no security policy step is
            // involved.
            this.createRegistryEntries();
        }

        public void UnregisterAddin()
        {
            // Removal mirrors registration: only the add-in's key under Addins is deleted.
            this.removeRegistryEntries();
        }

        #endregion
    }
}
