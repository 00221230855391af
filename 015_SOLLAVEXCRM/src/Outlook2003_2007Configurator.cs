/*
 * Registers or removes the Outlook 2003/2007 add-in for the current user by writing COM class and
 * Outlook add-in keys under HKCU and by calling CaspolSecurityPolicyCreator for its code groups.
 * The constructor fixes the folder holding the add-in files, and every manifest path written
 * derives from it. RegisterAddin writes the registry keys first and then the security policy,
 * while UnregisterAddin undoes them in the reverse order. Steps report through OnNotifyProgress on
 * a 0..100 scale: registry work covers 0..50 and policy work 55..100. A policy failure during
 * registration surfaces as an ApplicationException; during removal, policy errors are swallowed.
 */
using System;
using CustomActions;
using Microsoft.Win32;
using System.IO;

namespace SOLLAVEX.CRM
{
    public class Outlook2003_2007Configurator
    {
        // definitions
        private const string solutionCodeGroupName = "SOLLAVEX.BRIVOLIA Outlook Addin";
        /// <summary>
        /// The name above, together with this description, is passed as the root code group to
        /// AddSecurityPolicy, while RemoveSecurityPolicy receives only the name, so registration
        /// and removal must keep that name identical.
        /// </summary>
        private const string solutionCodeGroupDescription = "Code group for BRIVOLIA Outlook Addin";

        // event
        public delegate void NotifyProgressHandler(int percentage, string message);
        /// <summary>
        /// Percentages run 0..100 across one Register or Unregister call, not per private step.
        /// </summary>
        public event NotifyProgressHandler OnNotifyProgress;
        
        // attributes
        private string targetFolder;

        #region constructors

        /// <summary>
        /// Stored as given and combined with file names later; nothing here checks that the folder
        /// exists.
        /// </summary>
        public Outlook2003_2007Configurator(string targetFolder)
        {
            this.targetFolder = targetFolder;
        }

        #endregion

        #region progress

        private void notifyProgress(int percentage, string message)
        {
            // The null check lets the configurator run with no listener; progress is then simply
            // dropped.
            if (OnNotifyProgress != null)
            {
                OnNotifyProgress(percentage, message);
            }
        }

        #endregion

        #region create/remove registry entries

        /// <summary>
        /// CreateSubKey opens keys that already exist, so running registration again overwrites the
        /// same values instead of failing.
        /// </summary>
        private void createRegistryEntries()
        {
            notifyProgress(0, "Creating classes registry entries...");

            // HKCU\Software
            using (RegistryKey rkSoftware = Registry.CurrentUser.CreateSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                // HKCU\Software\Classes
                using (RegistryKey rkClasses = rkSoftware.CreateSubKey("Classes"))
                {
                    // HKCU\Software\Classes\BRIVOLIA Outlook Addin
                    using (RegistryKey rk3cxOutlookAddin = rkClasses.CreateSubKey("BRIVOLIA Outlook Addin"))
                    {
                        // Registers the ProgID; its CLSID subkey holds the same GUID used under
                        // Classes\CLSID below, so both places must change together.
                        rk3cxOutlookAddin.SetValue("", "BRIVOLIA Outlook Addin", RegistryValueKind.String);

                        // HKCU\Software\Classes\BRIVOLIA Outlook Addin\CLSID
                        using (RegistryKey rk3cxOutlookAddinCLSID = rk3cxOutlookAddin.CreateSubKey("CLSID"))
                        {
                            rk3cxOutlookAddinCLSID.SetValue("", "{0744E516-81B6-43EE-A903-1FCDE9506E61}", RegistryValueKind.String);
                        }
                    }

                    // HKCU\Software\Classes\CLSID
                    using (RegistryKey rkClassesCLSID = rkClasses.CreateSubKey("CLSID"))
                    {
                        // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}
                        using (RegistryKey rkClassesCLSIDGUID = rkClassesCLSID.CreateSubKey("{0744E516-81B6-43EE-A903-1FCDE9506E61}"))
                        {
                            rkClassesCLSIDGUID.SetValue("", "BRIVOLIA Outlook Addin");

                            // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}\InprocServer32
                            using (RegistryKey rkClassesCLSIDInprocServer32 = rkClassesCLSIDGUID.CreateSubKey("InprocServer32"))
                            {
                                // ExpandString keeps %CommonProgramFiles% unexpanded in the
                                // registry so it is resolved when read; the in-process server is
                                // the VSTO 8.0 add-in loader, not the add-in assembly itself.
                                rkClassesCLSIDInprocServer32.SetValue("", "%CommonProgramFiles%\\Microsoft Shared\\VSTO\\8.0\\AddinLoader.dll", RegistryValueKind.ExpandString);

                                // The same three manifest values are written again under the
                                // Outlook Addins key below, and both copies derive from
                                // targetFolder.
                                rkClassesCLSIDInprocServer32.SetValue("Manifest", Path.Combine(targetFolder, "BRIVOLIA Outlook Addin.dll.manifest"), RegistryValueKind.String);
                                rkClassesCLSIDInprocServer32.SetValue("ManifestName", "BRIVOLIA Outlook Addin.dll.manifest", RegistryValueKind.String);
                                rkClassesCLSIDInprocServer32.SetValue("ManifestLocation", targetFolder, RegistryValueKind.String);
                                rkClassesCLSIDInprocServer32.SetValue("ThreadingModel", "Both", RegistryValueKind.String);
                            }

                            // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}\ProgID
                            using (RegistryKey rkClassesCLSIDProgID = rkClassesCLSIDGUID.CreateSubKey("ProgID"))
                            {
                                rkClassesCLSIDProgID.SetValue("", "BRIVOLIA Outlook Addin", RegistryValueKind.String);
                            }

                            // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}\Programmable
                            using (RegistryKey rkClassesCLSIDProgrammable = rkClassesCLSIDGUID.CreateSubKey("Programmable"))
                            {
                            }

                            // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}\VersionIndependentProgID
                            using (RegistryKey rkClassesCLSIDVerIndProgID = rkClassesCLSIDGUID.CreateSubKey("VersionIndependentProgID"))
                            {
                                rkClassesCLSIDVerIndProgID.SetValue("", "BRIVOLIA Outlook Addin", RegistryValueKind.String);
                            }

                        }
                    }
                }

                // Progress 25 marks the switch from the COM class keys to the Outlook Addins key.
                notifyProgress(25, "Creating Outlook add-in registry entries...");

                // HKCU\Software\Microsoft
                using (RegistryKey rkMicrosoft = rkSoftware.CreateSubKey("Microsoft"))
                {
                    // HKCU\Software\Microsoft\Office
                    using (RegistryKey rkOffice = rkMicrosoft.CreateSubKey("Office"))
                    {
                        // HKCU\Software\Microsoft\Office\Outlook
                        using (RegistryKey rkOutlook = rkOffice.CreateSubKey("Outlook"))
                        {
                            // HKCU\Software\Microsoft\Office\Outlook\Addins
                            using (RegistryKey rkAddins = rkOutlook.CreateSubKey("Addins"))
                            {
                                // HKCU\Software\Microsoft\Office\Outlook\Addins\BRIVOLIA Outlook Addin
                                using (RegistryKey rk3CXOutlookAddin = rkAddins.CreateSubKey("BRIVOLIA Outlook Addin"))
                                {
                                    // CommandLineSafe and LoadBehavior are DWORD values 1 and 3;
                                    // Description and FriendlyName both reuse the add-in name.
                                    rk3CXOutlookAddin.SetValue("CommandLineSafe", 1, RegistryValueKind.DWord);
                                    rk3CXOutlookAddin.SetValue("Description", "BRIVOLIA Outlook Addin", RegistryValueKind.String);
                                    rk3CXOutlookAddin.SetValue("FriendlyName", "BRIVOLIA Outlook Addin", RegistryValueKind.String);
                                    rk3CXOutlookAddin.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                    rk3CXOutlookAddin.SetValue("Manifest", Path.Combine(targetFolder, "BRIVOLIA Outlook Addin.dll.manifest"), RegistryValueKind.String);
                                    rk3CXOutlookAddin.SetValue("ManifestName", "BRIVOLIA Outlook Addin.dll.manifest", RegistryValueKind.String);
                                    rk3CXOutlookAddin.SetValue("ManifestLocation", targetFolder, RegistryValueKind.String);
                                }
                            }

                        }
                    }
                }
            }

            notifyProgress(50, "Add-in registry entries created.");
        }

        private void grantOutlookAddinAssemblies()
        {
            try
            {
                // security policy: first remove the previous, if there is any
                try
                {
                    notifyProgress(55, "Removing previous security policy...");
                    // Any existing group with this name is removed first; any error here is
                    // ignored and registration goes on to add the policy.
                    CaspolSecurityPolicyCreator.RemoveSecurityPolicy(false, solutionCodeGroupName);
                }
                catch
                {
                }

                // add new security policy
                notifyProgress(75, "Creating security policy...");

                // The three arrays are index-aligned: the first entries describe the add-in
                // assembly under the solution group's own name and description, the second the
                // service provider assembly.
                string[] assembliesToGrant = new string[] { Path.Combine(targetFolder, "BRIVOLIA Outlook Addin.dll"), Path.Combine(targetFolder, "Microsoft Outlook Service Provider.dll") };
                string[] generatedCodeGroupNames = new string[] { solutionCodeGroupName, "SOLLAVEX.Microsoft Outlook Service Provider" };
                string[] generatedCodeGroupDescriptions = new string[] { solutionCodeGroupDescription, "Code group for Microsoft Outlook Service Provider" };

                CaspolSecurityPolicyCreator.AddSecurityPolicy(false, targetFolder, solutionCodeGroupName, solutionCodeGroupDescription, assembliesToGrant, generatedCodeGroupNames, generatedCodeGroupDescriptions);
                
                notifyProgress(100, "Security policy created.");
            }
            catch (Exception exc)
            {
                // Wrapping keeps the cause as InnerException, so the form's message reads "Cannot
                // set the security policy. --> " followed by the cause.
                throw new ApplicationException("Cannot set the security policy.", exc);
            }
        }

        /// <summary>
        /// Opens each level with write access and stops descending at the first missing key, so on
        /// a machine never registered this only reports progress.
        /// </summary>
        private void removeRegistryEntries()
        {
            notifyProgress(0, "Removing registry entries...");

            // HKCU\Software
            using (RegistryKey rkSoftware = Registry.CurrentUser.OpenSubKey("Software", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (rkSoftware != null)
                {
                    // HKCU\Software\Classes
                    notifyProgress(10, "Removing classes registry entries...");

                    using (RegistryKey rkClasses = rkSoftware.OpenSubKey("Classes", RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        if (rkClasses != null)
                        {
                            // HKCU\Software\Classes\BRIVOLIA Outlook Addin
                            using (RegistryKey rk3cxOutlookAddin = rkClasses.OpenSubKey("BRIVOLIA Outlook Addin", RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (rk3cxOutlookAddin != null)
                                {
                                    // The existence check guards DeleteSubKeyTree, which throws
                                    // when the named subkey is missing; the parent Classes and
                                    // CLSID keys are left in place.
                                    rkClasses.DeleteSubKeyTree("BRIVOLIA Outlook Addin");
                                }
                            }

                            // HKCU\Software\Classes\CLSID
                            using (RegistryKey rkClassesCLSID = rkClasses.OpenSubKey("CLSID", RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (rkClassesCLSID != null)
                                {
                                    // HKCU\Software\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}
                                    using (RegistryKey rkClassesCLSIDGUID = rkClassesCLSID.OpenSubKey("{0744E516-81B6-43EE-A903-1FCDE9506E61}", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                    {
                                        if (rkClassesCLSIDGUID != null)
                                        {
                                            rkClassesCLSID.DeleteSubKeyTree("{0744E516-81B6-43EE-A903-1FCDE9506E61}");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    notifyProgress(25, "Removing Outlook add-in registry entries...");

                    // HKCU\Software\Microsoft
                    using (RegistryKey rkMicrosoft = rkSoftware.OpenSubKey("Microsoft", RegistryKeyPermissionCheck.ReadWriteSubTree))
                    {
                        if (rkMicrosoft != null)
                        {
                            // HKCU\Software\Microsoft\Office
                            using (RegistryKey rkOffice = rkMicrosoft.OpenSubKey("Office", RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                if (rkOffice != null)
                                {
                                    // HKCU\Software\Microsoft\Office\Outlook
                                    using (RegistryKey rkOutlook = rkOffice.OpenSubKey("Outlook", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                    {
                                        if (rkOutlook != null)
                                        {
                                            // HKCU\Software\Microsoft\Office\Outlook\Addins
                                            using (RegistryKey rkAddins = rkOutlook.OpenSubKey("Addins", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                            {
                                                if (rkAddins != null)
                                                {
                                                    // HKCU\Software\Microsoft\Office\Outlook\Addins\BRIVOLIA Outlook Addin
                                                    using (RegistryKey rk3CXOutlookAddin = rkAddins.OpenSubKey("BRIVOLIA Outlook Addin", RegistryKeyPermissionCheck.ReadWriteSubTree))
                                                    {
                                                        if (rk3CXOutlookAddin != null)
                                                        {
                                                            // Only the add-in's own key is deleted; Addins and
                                                            // any other add-ins registered under it remain.
                                                            rkAddins.DeleteSubKeyTree("BRIVOLIA Outlook Addin");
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

            notifyProgress(50, "Add-in registry entries removed.");
        }

        private void removeGrantFromOutlookAddinAssemblies()
        {
            try
            {
                notifyProgress(55, "Removing security policy...");
                // Every error, including a failed removal, is swallowed so unregistration always
                // goes on to delete the registry keys.
                CaspolSecurityPolicyCreator.RemoveSecurityPolicy(false, solutionCodeGroupName);

                notifyProgress(100, "Security policy removed.");
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region register/unregister add-in

        /// <summary>
        /// Keys are written before the policy, so when the policy step throws the keys stay in
        /// place and the ApplicationException reaches the caller.
        /// </summary>
        public void RegisterAddin()
        {
            this.createRegistryEntries();
            this.grantOutlookAddinAssemblies();
        }

        public void UnregisterAddin()
        {
            // Policy removal lets no exception out, so registry removal always runs; its own
            // errors do propagate to the caller.
            this.removeGrantFromOutlookAddinAssemblies();
            this.removeRegistryEntries();
        }

        #endregion
    }
}
