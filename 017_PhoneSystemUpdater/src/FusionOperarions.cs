/*
 * Replaces an assembly in the global assembly cache through the Fusion assembly-cache interface.
 * ReInstallAssembly drives the work. It reads the file's assembly name, falling back to the file
 * name, and asks the cache whether that name is installed. If it is, it copies the installed files
 * to a rollback folder, deletes matching Windows Installer registry values and uninstalls the old
 * copy. It then installs the new file, switching to a forced refresh when the uninstall did not
 * report success. One cache object, created in the constructor, is shared by every call on the
 * instance.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using LoggerNet;

namespace PhoneSystemUpdater
{
    internal class FusionOperarions
    {
         /// <summary>
         /// Created once in the constructor and shared by IsInstalled and ReInstallAssembly for
         /// every query, uninstall and install.
         /// </summary>
         private IAssemblyCache _gac;
        /// <summary>
        /// With PreserveSig false, a failing HRESULT from fusion.dll is raised as an exception
        /// instead of returned, so construction fails outright when no cache can be opened; the
        /// reserved argument is passed as 0.
        /// </summary>
        [DllImport("fusion.dll", CharSet= CharSet.Unicode, SetLastError= true, PreserveSig= false)]
        internal static extern void CreateAssemblyCache(out IAssemblyCache ppAsmCache, uint dwReserved);
        public FusionOperarions()
        {
            CreateAssemblyCache(out _gac, 0);
        }

        /// <summary>
        /// Returns true only when the query succeeds (hr of 0) and the reported flags equal
        /// Installed; assemblyPath receives whatever path text the query wrote, even when the
        /// result is false.
        /// </summary>
        private bool IsInstalled(AssemblyName assemblyName, ref string assemblyPath)
        {
            //Check if the assembly is already installed
            AssemblyInfo aInfo = new AssemblyInfo();
            // The size and the path buffer must agree: the query gets 255 characters of room,
            // pre-filled with nulls, to write the installed file's path into.
            aInfo.currentAssemblyPathSize = 255;
            aInfo.currentAssemblyPath = new string('\0', (int) aInfo.currentAssemblyPathSize );

            string FusionCompatibleAssemblyFullName = GetFusionCompatibleFullName(assemblyName);
            int hr = _gac.QueryAssemblyInfo(QueryTypeId.Validate, FusionCompatibleAssemblyFullName, ref aInfo);
            assemblyPath = aInfo.currentAssemblyPath;
            return ((hr == 0) && (aInfo.assemblyFlags == AssemblyInfoFlags.Installed));
        }


        public static string GetFusionCompatibleFullName(AssemblyName assemblyName)
        {
            return (assemblyName.Name + ((assemblyName.Version == null) ? "" : ", Version=" + assemblyName.Version) + ((assemblyName.CultureInfo == null || string.IsNullOrEmpty(assemblyName.CultureInfo.Name)) ? "" : ", Culture=" + assemblyName.CultureInfo.Name));
        }


        private static AssemblyName GetAssemblyName(string fullPath, string name)
        {
            AssemblyName executableAssemblyName = null;

            //  We check if the file is a PE file
            try
            {
                // Throws for files that are missing or are not managed assemblies; every exception
                // is swallowed so the fallback below takes over, leaving only the simple name with
                // no version.
                executableAssemblyName = AssemblyName.GetAssemblyName(fullPath);
            }
            catch { }
            if (executableAssemblyName == null)//Not a PE file
            {
                // We create a dummy assembly name based on the given name
                executableAssemblyName = new AssemblyName(name);
            }
            return executableAssemblyName;
        }

        private static void ClearAssemblyReg(AssemblyName assemblyName)
        {
            // The same value-name match is applied under the ClassesRoot, CurrentUser and
            // LocalMachine installer keys; a key that does not exist is skipped.
            DeleteRegValue(Registry.ClassesRoot, @"Installer\Assemblies\Global", assemblyName);
            DeleteRegValue(Registry.CurrentUser, @"Software\Microsoft\Installer\Assemblies\Global", assemblyName);
            DeleteRegValue(Registry.LocalMachine, @"SOFTWARE\Classes\Installer\Assemblies\Global", assemblyName);
        }

        private static void DeleteRegValue(RegistryKey regKey, string keyName, AssemblyName assName)
        {
            using (RegistryKey subKey = regKey.OpenSubKey(keyName, true))
            {
                if (subKey != null)
                {
                    // GetValueNames returns an array, so deleting values inside the loop does not
                    // disturb the enumeration.
                    string[] valueNames = subKey.GetValueNames();
                    foreach (string name in valueNames)
                    {
                        // Only value names whose simple name equals the assembly's simple name
                        // are deleted.
                        if (string.Equals(name, assName.Name, StringComparison.OrdinalIgnoreCase) ||
                            name.StartsWith(assName.Name + ",", StringComparison.OrdinalIgnoreCase))
                        {
                            subKey.DeleteValue(name, false);
                        }
                    }
                }
            }
        }

        public void ReInstallAssembly(string assemblyPath, string rollBackPath)
        {
            string assemblyName = Path.GetFileName(assemblyPath).Replace(Path.GetExtension(assemblyPath), string.Empty);
            LoggerNet.Log.Info(string.Format("Start reinstalling assembly: {0}", assemblyName));

            AssemblyName executableAssemblyName = GetAssemblyName(assemblyPath, assemblyName);
            string currentInstalledAssemblyPath = string.Empty;
            //Check if the assembly is already installed
            LoggerNet.Log.Info("Check if the assembly is already installed");
            bool isInstalled = IsInstalled(executableAssemblyName, ref currentInstalledAssemblyPath); bool forceInstall = false;
            if (isInstalled)
            {
                LoggerNet.Log.Info("Assembly is installed, Start rolling back the old assembly files");
                if (rollBackPath != string.Empty)
                {
                    // Every file in the installed assembly's folder is copied, overwriting files
                    // of the same name in the rollback folder; copy failures are logged and do not
                    // stop the reinstall.
                    try
                    {
                        string directory = Path.GetDirectoryName(currentInstalledAssemblyPath);
                        string[] assemblyFilesPath = Directory.GetFiles(directory);
                        foreach (string assemblyFilePath in assemblyFilesPath)
                        {
                            File.Copy(assemblyFilePath, Path.Combine(rollBackPath, Path.GetFileName(assemblyFilePath)), true);
                            LoggerNet.Log.Info(string.Format("Rolling back assembly: {0}", assemblyFilePath));
                            LoggerNet.Log.Info(string.Format("Copy assembly to old assembly to rollback path: {0}",
                                Path.Combine(rollBackPath, Path.GetFileName(assemblyFilePath))));

                        }
                    }
                    catch (Exception ex)
                    {
                        LoggerNet.Log.Error("An exception occurred while copying the old assembly to the rollback directory");
                        LoggerNet.Log.Exception(ex);
                    }
                }
                LoggerNet.Log.Info("Clear assembly registry");
                // Registry values are cleared before the uninstall call, so they are gone whether
                // or not the uninstall succeeds.
                ClearAssemblyReg(executableAssemblyName);
                LoggerNet.Log.Info(string.Format("Uninstall the old assembly: {0}", executableAssemblyName.FullName));

                UninstallDisposition result = UninstallDisposition.Uninstalled;
                _gac.UninstallAssembly(0, GetFusionCompatibleFullName(executableAssemblyName), IntPtr.Zero, out result);
                // Any disposition other than Uninstalled leaves the old copy in place, so the
                // install below uses ForceRefresh to overwrite it.
                if (result != UninstallDisposition.Uninstalled)
                {
                    LoggerNet.Log.Info(string.Format("Uninstallation failed for assembly: {0}", executableAssemblyName.FullName));
                    LoggerNet.Log.Info("Trying force installation");
                    forceInstall = true;
                }
            }

            // When the assembly was not installed, or the uninstall succeeded, the default
            // behaviour is used; any nonzero result throws after logging, and nothing is restored
            // from the rollback folder here.
            int installResult = _gac.InstallAssembly((forceInstall ? InstallBehaviour.ForceRefresh : InstallBehaviour.Default), assemblyPath, IntPtr.Zero);
            if (installResult != 0)
            {
                LoggerNet.Log.Info(string.Format("Assembly installation failed: {0}", executableAssemblyName.Name));
                throw new Exception(string.Format("Error while installing the following assembly {0}", assemblyName));
            }
            else
            {
                LoggerNet.Log.Info(string.Format("The following assembly was successful installed: {0}", executableAssemblyName.Name));
            }

            
        }
        
    }
}
