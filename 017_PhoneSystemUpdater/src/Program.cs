using System;
using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using LoggerNet;

namespace PhoneSystemUpdater
{
    /// <summary>
    /// Applies a downloaded service pack. The management console (034 UpdatesChecker.FinishDownload) copies this exe
    /// to the download folder, starts it with six arguments and exits: app root path, app data path, the update zip,
    /// the exe to restart, the SVN version and the SP version.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Unzips the update over the app root, keeping a rollback copy of every file it replaces (entries under GAC/
        /// are reinstalled into the assembly cache instead). On failure the copies are put back. The given exe is
        /// started again either way. Exit code 0 = updated, 1 = failed.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.Error.WriteLine("PhoneSystemUpdater <app root> <app data> <update zip> <exe to restart> <SVN version> <SP version>");
                return 1;
            }
            string appRoot = args[0], zipPath = args[2], restartExe = args[3];
            string rollBackPath = Path.Combine(Path.Combine(Path.Combine(args[1], "Data"), "Backups"), "Rollback_" + args[5]);
            string logDir = Path.Combine(Path.Combine(args[1], "Data"), "Logs");
            Directory.CreateDirectory(logDir);
            Log.Init(Path.Combine(logDir, "PhoneSystemUpdater.log"), Log.Severity.All, ushort.MaxValue);
            Log.Info(string.Format("Updating to service pack {0} (build {1}) from {2}", args[5], args[4], zipPath));

            int result = 0;
            try
            {
                ApplyUpdate(zipPath, appRoot, rollBackPath);
                Log.Info("The update was applied");
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while applying the update, restoring the replaced files");
                Log.Exception(ex);
                RollBack(Path.Combine(rollBackPath, "Files"), appRoot);
                result = 1;
            }

            try
            {
                // After an applied update the console is told the new build and service pack on its command line
                // (brivolia_updater <SVN version> <SP version>), which it saves as parameters.
                string restartArgs = result == 0 ? string.Format("brivolia_updater \"{0}\" \"{1}\"", args[4], args[5]) : string.Empty;
                Log.Info(string.Format("Restarting {0} {1}", restartExe, restartArgs));
                Process.Start(new ProcessStartInfo(restartExe, restartArgs) { UseShellExecute = false });
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("{0} could not be restarted", restartExe));
                Log.Exception(ex);
                result = 1;
            }
            Log.Close();
            return result;
        }

        static void ApplyUpdate(string zipPath, string appRoot, string rollBackPath)
        {
            using (ZipFile zip = new ZipFile(zipPath))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                        continue;
                    bool gac = entry.Name.StartsWith("GAC/", StringComparison.OrdinalIgnoreCase);
                    // assembly-cache files are unpacked beside the zip and installed from there
                    string target = Path.Combine(gac ? Path.GetDirectoryName(Path.GetFullPath(zipPath)) : appRoot, entry.Name);
                    string rollBackCopy = Path.Combine(Path.Combine(rollBackPath, "Files"), entry.Name);
                    if (!gac && File.Exists(target))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(rollBackCopy));
                        File.Copy(target, rollBackCopy, true);
                        Log.Info(string.Format("Rollback copy of {0}: {1}", target, rollBackCopy));
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(target))
                        input.CopyTo(output);
                    Log.Info(string.Format("Updated {0}", target));

                    if (gac)
                    {
                        string gacRollBack = Path.Combine(rollBackPath, "GAC");
                        Directory.CreateDirectory(gacRollBack);
                        new FusionOperarions().ReInstallAssembly(target, gacRollBack);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the rollback copies back over the app root.
        /// </summary>
        static void RollBack(string rollBackFiles, string appRoot)
        {
            if (!Directory.Exists(rollBackFiles))
                return;
            foreach (string copy in Directory.GetFiles(rollBackFiles, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(appRoot, copy.Substring(rollBackFiles.Length).TrimStart(Path.DirectorySeparatorChar));
                try
                {
                    File.Copy(copy, target, true);
                    Log.Info(string.Format("Restored {0}", target));
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("{0} could not be restored", target));
                    Log.Exception(ex);
                }
            }
        }
    }
}
