/*
 * Registers and unregisters an Outlook add-in for the current user by writing or deleting keys
 * under HKEY_CURRENT_USER and by adding or removing a code access security policy through
 * CustomActions.CaspolSecurityPolicyCreator. RegisterAddin first writes the COM class entries and
 * the Outlook Addins entry, then grants the add-in's assemblies. UnregisterAddin undoes the same
 * two steps in reverse order. The folder given to the constructor is the only shared state, and it
 * goes into every manifest path and assembly path. Progress is raised through OnNotifyProgress:
 * the registry half reports 0 to 50 and the policy half reports 55 to 100.
 */
using System;
using System.IO;

using Microsoft.Win32;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// This class is used in order to register/unregister the outlook 2003/2007 addin.
    /// </summary>
    public class Outlook2003_2007Configurator
    {
        /// <summary>
        /// This name is used twice when registering: as the parent code group name passed to
        /// AddSecurityPolicy and as the first entry of codeGroups. RemoveSecurityPolicy is also
        /// called with this same name, so registering and unregistering depend on it staying the
        /// same.
        /// </summary>
        private const string solutionCodeGroupName = "SOLLAVEX.BRIVOLIA Assistant Microsoft Outlook Addin";
        private const string solutionCodeGroupDescription = "Code group for BRIVOLIA Assistant Microsoft Outlook Addin";

        /// <summary>
        /// Install folder, set once by the constructor. It must not be null, because Path.Combine
        /// throws ArgumentNullException on null, and here that first happens only after the Classes
        /// and CLSID keys have already been written.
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
            // The null check means raising progress with no subscriber does nothing instead of
            // throwing NullReferenceException. Handlers run synchronously on the calling thread,
            // so a slow handler delays the registry and policy work.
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
            // CreateSubKey opens a key that already exists and creates one that does not, so
            // calling this method a second time overwrites the same values rather than failing.
            notifyProgress(0, "Creating classes registry entries...");
            // HKCU\SOFTWARE\Classes\BRIVOLIA Assistant Microsoft Outlook Addin...

            // Find or create the HKEY_CURRENT_USER\Software registry entry
            RegistryKey softwareRegistryEntry = Registry.CurrentUser.CreateSubKey(@"Software", RegistryKeyPermissionCheck.ReadWriteSubTree);

            // Find or create the HKEY_CURRENT_USER\Software\Classes registry entry
            RegistryKey classRegistryEntry = softwareRegistryEntry.CreateSubKey(@"Classes");

            // Create the HKEY_CURRENT_USER\Software\Classes\BRIVOLIA Assistant Microsoft Outlook Addin registry entry
            RegistryKey ourSoftwareRegistryEntry = classRegistryEntry.CreateSubKey(@"BRIVOLIA Assistant Microsoft Outlook Addin");

            // An empty value name writes the key's default value.
            ourSoftwareRegistryEntry.SetValue(@"",
                                                "BRIVOLIA Assistant Microsoft Outlook Addin", RegistryValueKind.String);

            //            "CLSID" = "{0744E516-81B6-43EE-A903-1FCDE9506E61}"
            RegistryKey pluginProgIdRegistryEntry = ourSoftwareRegistryEntry.CreateSubKey(@"CLSID");
            // This GUID must match, character for character, the key created under Classes\CLSID
            // below and both GUID strings in removeRegistryEntries. This default value is what
            // links the name key to that CLSID entry.
            pluginProgIdRegistryEntry.SetValue(@"", @"{0744E516-81B6-43EE-A903-1FCDE9506E61}", RegistryValueKind.String);


            //        "CLSID"
            RegistryKey clsidRegistryKey = classRegistryEntry.CreateSubKey(@"CLSID");

            //            "{0744E516-81B6-43EE-A903-1FCDE9506E61}"
            RegistryKey pluginClsidRegistryEntry = clsidRegistryKey.CreateSubKey(@"{0744E516-81B6-43EE-A903-1FCDE9506E61}");
            // Without a RegistryValueKind, a string is stored as a plain string value, the same
            // kind the other calls in this method set explicitly.
            pluginClsidRegistryEntry.SetValue(@"",
                                            @"BRIVOLIA Assistant Microsoft Outlook Addin");

            //                "InprocServer32"
            RegistryKey inprocServer32RegistryEntry = pluginClsidRegistryEntry.CreateSubKey(@"InprocServer32");
            // ExpandString keeps %CommonProgramFiles% unexpanded in the registry, so the variable
            // is resolved each time the value is read rather than once here.
            inprocServer32RegistryEntry.SetValue(@"",
                                                @"%CommonProgramFiles%\Microsoft Shared\VSTO\8.0\AddinLoader.dll", RegistryValueKind.ExpandString);

            // Example: targetFolder C:\App gives C:\App\BRIVOLIA Assistant Microsoft Outlook
            // Addin.dll.manifest. The same three manifest values are written again under the
            // Addins key.
            inprocServer32RegistryEntry.SetValue(@"Manifest",
                                                Path.Combine(targetFolder, @"BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest"), RegistryValueKind.String);

            // Unlike Manifest just above, which holds the full path, this value holds only the
            // file name; ManifestLocation supplies the folder it sits in.
            inprocServer32RegistryEntry.SetValue(@"ManifestName",
                                                @"BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest", RegistryValueKind.String);

            // targetFolder is stored exactly as it was passed, whereas Manifest went through
            // Path.Combine.
            inprocServer32RegistryEntry.SetValue(@"ManifestLocation",
                                                targetFolder, RegistryValueKind.String);

            //                "ThreadingModel" = "Both"
            inprocServer32RegistryEntry.SetValue(@"ThreadingModel",
                                                @"Both", RegistryValueKind.String);

            //            "ProgID"
            RegistryKey progIdRegistryEntry = pluginClsidRegistryEntry.CreateSubKey(@"ProgID");
            // ProgID and VersionIndependentProgID below both name the Classes key created at the
            // top of this method, closing the loop from the CLSID entry back to that name.
            progIdRegistryEntry.SetValue("",
                                        @"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryValueKind.String);

            //            "Programmable"
            RegistryKey programmableRegistryEntry = pluginClsidRegistryEntry.CreateSubKey(@"Programmable");

            //            "VersionIndependentProgID"
            RegistryKey versionIndependentProgIdRegistryEntry = pluginClsidRegistryEntry.CreateSubKey(@"VersionIndependentProgID");
            versionIndependentProgIdRegistryEntry.SetValue("",
                                                            @"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryValueKind.String);

            // Reaching 25 marks the end of the COM class entries; the Outlook entries follow under
            // the same Software key opened at the start.
            notifyProgress(25, "Creating Outlook add-in registry entries...");
            // HKCU\SOFTWARE\Microsoft\Office\Outlook\Addins...

            RegistryKey microsoftRegistryEntry = softwareRegistryEntry.CreateSubKey(@"Microsoft");
            // Each level is opened or created in turn, so a profile that has no
            // Office\Outlook\Addins path yet gets the whole path.
            RegistryKey officeRegistryEntry = microsoftRegistryEntry.CreateSubKey(@"Office");
            RegistryKey outlookRegistryEntry = officeRegistryEntry.CreateSubKey(@"Outlook");
            RegistryKey addinsRegistryEntry = outlookRegistryEntry.CreateSubKey(@"Addins");
            RegistryKey ourAddinRegistryEntry = addinsRegistryEntry.CreateSubKey(@"BRIVOLIA Assistant Microsoft Outlook Addin");
            // CommandLineSafe and LoadBehavior are the only values in this method written as DWORD
            // numbers; everything else is a string.
            ourAddinRegistryEntry.SetValue(@"CommandLineSafe", 1, RegistryValueKind.DWord);
            ourAddinRegistryEntry.SetValue(@"Description", @"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryValueKind.String);
            ourAddinRegistryEntry.SetValue(@"FriendlyName", @"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryValueKind.String);
            ourAddinRegistryEntry.SetValue(@"LoadBehavior", 3, RegistryValueKind.DWord);
            ourAddinRegistryEntry.SetValue(@"Manifest",
                                    Path.Combine(targetFolder, @"BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest"), RegistryValueKind.String);
            ourAddinRegistryEntry.SetValue(@"ManifestName",
                                    @"BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest", RegistryValueKind.String);
            ourAddinRegistryEntry.SetValue(@"ManifestLocation",
                                    targetFolder, RegistryValueKind.String);
            
            // 50 is the midpoint, because RegisterAddin continues with
            // grantOutlookAddinAssemblies, which reports from 55 to 100.
            notifyProgress(50, "Add-in registry entries created.");
        }

        /// <summary>
        /// Replaces any earlier policy under solutionCodeGroupName with one covering five
        /// assemblies in targetFolder. Any failure after the removal step, including in
        /// AddSecurityPolicy, is rethrown as an ApplicationException with the cause as its inner
        /// exception.
        /// </summary>
        private void grantOutlookAddinAssemblies()
        {
            try
            {
                // Removal runs first so that registering again starts from no policy. Its
                // exceptions are swallowed so a first install, with nothing to remove, can
                // continue; note that this also hides any other removal failure.
                try
                {
                    notifyProgress(55, "Removing previous security policy...");
                    CustomActions.CaspolSecurityPolicyCreator.RemoveSecurityPolicy(false, solutionCodeGroupName);
                }
                catch
                {
                    // ignore exceptions because maybe there isn't any.
                }

                notifyProgress(75, "Creating security policy...");

                // These three arrays are written to line up by index, so assemblies[1] sits with
                // codeGroups[1] "SOLLAVEX.ConfigurationManager" and its description. An entry
                // added to or removed from one array needs the same change at the same position in
                // the other two.
                string[] assemblies = new string[] {
                    Path.Combine(targetFolder, "BRIVOLIA Assistant Microsoft Outlook Addin.dll"),
                    Path.Combine(targetFolder, "ConfigurationManager.dll"), 
                    Path.Combine(targetFolder, "CRM Plugin Interface.dll"),
                    Path.Combine(targetFolder, "LocalizedResourceManager.dll"),
                    Path.Combine(targetFolder, "Microsoft Outlook Service Provider.dll")};

                string[] codeGroups = new string[] {
                    solutionCodeGroupName,
                    "SOLLAVEX.ConfigurationManager", 
                    "SOLLAVEX.CRM Plugin Interface",
                    "SOLLAVEX.LocalizedResourceManager",
                    "SOLLAVEX.Microsoft Outlook Service Provider"};

                string[] codeGroupsDescription = new string[] {
                    solutionCodeGroupDescription,
                    "Code group for ConfigurationManager", 
                    "Code group for CRM Plugin Interface",
                    "Code group for LocalizedResourceManager",
                    "Code group for Microsoft Outlook Service Provider"};

                // solutionCodeGroupName is passed both as the parent name and, through
                // codeGroups[0], as the group for the add-in DLL itself.
                CustomActions.CaspolSecurityPolicyCreator.AddSecurityPolicy(false, targetFolder, solutionCodeGroupName,
                    solutionCodeGroupDescription, assemblies, codeGroups, codeGroupsDescription);

                notifyProgress(100, "Security policy created.");
            }
            catch (Exception e)
            {
                throw new ApplicationException("Cannot set the security policy.", e);
            }
        }

        /// <summary>
        /// Removes the add-in registry entries
        /// </summary>
        private void removeRegistryEntries()
        {
            // Uses OpenSubKey rather than CreateSubKey so that removal never creates keys, and
            // checks each result for null so a missing level ends that branch quietly.
            notifyProgress(0, "Removing registry entries...");

            // Find the HKEY_CURRENT_USER\Software registry entry
            RegistryKey softwareRegistryEntry = Registry.CurrentUser.OpenSubKey(@"Software", RegistryKeyPermissionCheck.ReadWriteSubTree);

            // If Software cannot be opened, both branches are skipped and progress jumps from 0
            // straight to 50.
            if (softwareRegistryEntry != null)
            {
                notifyProgress(10, "Removing classes registry entries...");
                // Find the HKEY_CURRENT_USER\Software\Classes registry entry
                RegistryKey classRegistryEntry = softwareRegistryEntry.OpenSubKey(@"Classes", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (classRegistryEntry != null)
                {
                    //Delete HKCU\SOFTWARE\Classes\BRIVOLIA Assistant Microsoft Outlook Addin
                    RegistryKey ourSoftwareRegistryEntry = classRegistryEntry.OpenSubKey(@"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (ourSoftwareRegistryEntry != null)
                    {
                        // The subkey is opened first only to test that it exists, since
                        // DeleteSubKeyTree with just a name throws ArgumentException when the
                        // subkey is missing.
                        classRegistryEntry.DeleteSubKeyTree(@"BRIVOLIA Assistant Microsoft Outlook Addin");
                    }

                    //Find HKCU\SOFTWARE\Classes\CLSID
                    RegistryKey clsidRegistryKey = classRegistryEntry.OpenSubKey(@"CLSID", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (clsidRegistryKey != null)
                    {
                        //Delete HKCU\SOFTWARE\Classes\CLSID\{0744E516-81B6-43EE-A903-1FCDE9506E61}
                        RegistryKey pluginClsidRegistryEntry = clsidRegistryKey.OpenSubKey(@"{0744E516-81B6-43EE-A903-1FCDE9506E61}", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (pluginClsidRegistryEntry != null)
                        {
                            clsidRegistryKey.DeleteSubKeyTree(@"{0744E516-81B6-43EE-A903-1FCDE9506E61}");
                        }
                    }
                }

                // This branch runs whether or not Classes was found, so the Outlook entry is still
                // removed when the class entries are gone.
                notifyProgress(25, "Removing Outlook add-in registry entries...");
                // HKCU\SOFTWARE\Microsoft\Office\Outlook\Addins...

                RegistryKey microsoftRegistryEntry = softwareRegistryEntry.OpenSubKey(@"Microsoft", RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (microsoftRegistryEntry != null)
                {
                    RegistryKey officeRegistryEntry = microsoftRegistryEntry.OpenSubKey(@"Office", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (officeRegistryEntry != null)
                    {
                        RegistryKey outlookRegistryEntry = officeRegistryEntry.OpenSubKey(@"Outlook", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (outlookRegistryEntry != null)
                        {
                            RegistryKey addinsRegistryEntry = outlookRegistryEntry.OpenSubKey(@"Addins", RegistryKeyPermissionCheck.ReadWriteSubTree);
                            if (addinsRegistryEntry != null)
                            {
                                RegistryKey ourAddinRegistryEntry = addinsRegistryEntry.OpenSubKey(@"BRIVOLIA Assistant Microsoft Outlook Addin", RegistryKeyPermissionCheck.ReadWriteSubTree);
                                if (ourAddinRegistryEntry != null)
                                {
                                    addinsRegistryEntry.DeleteSubKeyTree(@"BRIVOLIA Assistant Microsoft Outlook Addin");
                                }
                            }
                        }
                    }
                }
            }

            // Sent whether or not anything was found to delete.
            notifyProgress(50, "Add-in registry entries removed.");
        }

        /// <summary>
        /// Removes the policy named solutionCodeGroupName and swallows every exception, so
        /// UnregisterAddin always goes on to remove the registry entries. If removal fails, the 100
        /// notification is skipped.
        /// </summary>
        private void removeGrantFromOutlookAddinAssemblies()
        {
            try
            {
                notifyProgress(55, "Removing security policy...");

                CustomActions.CaspolSecurityPolicyCreator.RemoveSecurityPolicy(false, solutionCodeGroupName);
                
                notifyProgress(100, "Security policy removed.");
            }
            catch (Exception)
            {
                // ignore exceptions
            }
        }

        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <param name="targetFolder">Target folder</param>
        public Outlook2003_2007Configurator(string targetFolder)
        {
            // The folder is stored without checks; it is not tested for existence or for the
            // add-in files, only combined into paths later.
            this.targetFolder = targetFolder;
        }

        /// <summary>
        /// Registers BRIVOLIA Assistant Outlook 2003/2007 addin
        /// </summary>
        public void RegisterAddin()
        {
            // Registry entries are written first and the policy second. If the policy step throws,
            // the registry entries stay written.
            createRegistryEntries();
            grantOutlookAddinAssemblies();
        }

        /// <summary>
        /// Unregisters BRIVOLIA Assistant Outlook 2003/2007 addin
        /// </summary>
        public void UnregisterAddin()
        {
            // Runs the reverse order of RegisterAddin. The policy step reports 55 and 100 before
            // the registry step reports 0 to 50, so a listener sees the percentage fall back
            // during uninstall.
            removeGrantFromOutlookAddinAssemblies();
            removeRegistryEntries();
        }
    }
}
