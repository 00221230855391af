/*
 * Starts the updater executable under Mono as its own process with an install folder, a data
 * folder, a zip and a restart command. It then checks what the run left behind: unpacked files,
 * rollback copies, the updater log and the arguments the restart command received. The restart
 * command is a shell script that writes its arguments into a marker file, so the test can see
 * whether and how the program was restarted. The last two tests call the licence helpers and the
 * activation web client directly against a local activation server.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using PhoneSystemUpdater;
using PhoneSystemUpdater.ActCheck;
using Xunit;

namespace PhoneSystemUpdater.Tests
{
    public class PhoneSystemUpdaterTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random temp folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "psupd_" + Path.GetRandomFileName());

        string AppRoot => Path.Combine(dir, "root");
        string AppData => Path.Combine(dir, "data");
        string Restarted => Path.Combine(dir, "restarted");

        // An install folder holding Bin/a.txt ("old"), and a zip with the given entries.
        string Setup(params string[] entries)
        {
            Directory.CreateDirectory(Path.Combine(AppRoot, "Bin"));
            File.WriteAllText(Path.Combine(AppRoot, "Bin", "a.txt"), "old");
            string zip = Path.Combine(dir, "sp.zip");
            // Every entry gets the content "new", whatever its name; an empty entry list still
            // produces a valid, empty zip.
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zip)))
                foreach (string name in entries)
                {
                    zs.PutNextEntry(new ZipEntry(name));
                    byte[] data = System.Text.Encoding.ASCII.GetBytes("new");
                    zs.Write(data, 0, data.Length);
                }
            return zip;
        }

        // Runs PhoneSystemUpdater.exe as the console starts it; the program to restart is a script writing its
        // arguments into a marker.
        int RunUpdater(string zip)
        {
            string restart = Path.Combine(dir, "restart.sh");
            // The script truncates and rewrites the marker on each call, so the marker holds the
            // arguments of the last restart only.
            File.WriteAllText(restart, "#!/bin/sh\necho \"$@\" > '" + Restarted + "'\n");
            Process.Start("chmod", "+x '" + restart + "'").WaitForExit();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneSystemUpdater.exe");
            // Argument order: install root, data folder, zip, program to restart, then the two
            // trailing values "12345" and "SP1". "SP1" reappears in the rollback folder name and
            // in the restart arguments.
            var p = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"12345\" \"SP1\"",
                exe, AppRoot, AppData, zip, restart)) { UseShellExecute = false });
            Assert.True(p.WaitForExit(30000));
            // The restart happens in its own process and may finish after the updater exits, so
            // the marker is polled until it is non-empty, for up to 50 × 100 ms = 5 s.
            for (int i = 0; i < 50 && !(File.Exists(Restarted) && new FileInfo(Restarted).Length > 0); i++)
                System.Threading.Thread.Sleep(100);
            return p.ExitCode;
        }

        /// <summary>
        /// Files the update replaces are copied to Backups/Rollback_&lt;update name&gt;/Files,
        /// keeping their path relative to the install folder.
        /// </summary>
        string RollBackCopy => Path.Combine(AppData, "Data", "Backups", "Rollback_SP1", "Files", "Bin", "a.txt");
        string UpdaterLog => File.ReadAllText(Path.Combine(AppData, "Data", "Logs", "PhoneSystemUpdater.log"));

        [Fact]
        public void UpdateIsUnzippedOverTheInstallFolderWithRollbackCopies()
        {
            Assert.Equal(0, RunUpdater(Setup("Bin/a.txt", "Bin/Sub/b.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(AppRoot, "Bin", "a.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(AppRoot, "Bin", "Sub", "b.txt")));
            Assert.Equal("old", File.ReadAllText(RollBackCopy));
            // The restart receives the two trailing updater arguments after a fixed first word.
            Assert.Equal("brivolia_updater 12345 SP1\n", File.ReadAllText(Restarted));
        }

        [Fact]
        public void MissingZipFailsAndTheProgramIsStillRestarted()
        {
            Setup();
            // Exit code 1 marks a failed update; the log names the exception.
            Assert.Equal(1, RunUpdater(Path.Combine(dir, "missing.zip")));
            Assert.Contains("FileNotFoundException", UpdaterLog);
            // A lone newline means the restart script ran with no arguments at all.
            Assert.Equal("\n", File.ReadAllText(Restarted));
        }

        [Fact]
        public void AssemblyCacheEntryFailsOnMonoAndTheReplacedFilesAreRestored()
        {
            // fusion.dll (the Windows assembly cache) does not exist here, so FusionOperarions can't be made.
            Assert.Equal(1, RunUpdater(Setup("Bin/a.txt", "GAC/Some.dll")));
            Assert.Contains("DllNotFoundException: fusion.dll", UpdaterLog);
            // The zip's Bin/a.txt was unpacked before the cache entry failed, so "old" here shows
            // the replaced file was restored from its rollback copy.
            Assert.Equal("old", File.ReadAllText(Path.Combine(AppRoot, "Bin", "a.txt")));
        }

        [Fact]
        public void MachineIdentity()
        {
            var info = new LicenceKeyInfo();
            Assert.Equal(Dns.GetHostName(), info.GetHostName());
            Assert.Equal(Environment.MachineName, info.GetNetBiosName());
            Assert.Equal(Environment.UserDomainName, info.GetDomainName());
            // Volume serial and MAC come from kernel32/iphlpapi, which Mono lacks: the getters give "".
            string ip;
            Assert.Equal("", info.GetVolumeSerial());
            Assert.Equal("", info.GetMac(out ip));
        }

        [Fact]
        public void ActivationIsRefused()
        {
            // The local server answers activation requests on the address the updater's config
            // names, so the refusal comes from a real HTTP round trip.
            var server = new ActivationService.ActivationServer("http://127.0.0.1:47017/webactivation/");
            server.Start();
            try
            {
                var info = new LicenceKeyInfo();
                var request = new RequestLicenseKeyInfo1 { LicenseKey = "AAAA-BBBB", HostName = info.GetHostName() };
                // The service address is the program's setting in PhoneSystemUpdater.exe.config (Mono's settings provider
                // reads the entry program's config, which in the test host is not the updater's).
                var settings = (ClientSettingsSection)ConfigurationManager.OpenExeConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "PhoneSystemUpdater.exe")).GetSection("applicationSettings/PhoneSystemUpdater.Properties.Settings");
                var service = new WebActivationService { Url = settings.Settings.Get("PhoneSystemUpdater_ActCheck_WebActivationService").Value.ValueXml.InnerText };
                ResponseLicenseKeyInfo1 response = service.Activate(request);
                // An unknown key comes back with ErrorCode.KeyNotFound, Found and Enabled both
                // false, and a message that quotes the key.
                Assert.Equal(ErrorCode.KeyNotFound, response.ErrorStatus);
                Assert.False(response.Found);
                Assert.False(response.Enabled);
                Assert.Equal("Licence key 'AAAA-BBBB' not found", response.ErrorString);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
