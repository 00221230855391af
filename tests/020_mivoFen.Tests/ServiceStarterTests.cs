/*
 * Starts mivoFen.exe under Mono with one argument and returns only the text it appended to the
 * service starter log. The log's length before the run marks where the new text begins. The test
 * checks which service each argument tries to restart.
 */
using System.Diagnostics;
using System.IO;
using GenericUtilsNet;
using Xunit;

namespace mivoFen.Tests
{
    public class ServiceStarterTests
    {
        static string RunAndReadLog(string arg)
        {
            // The log lives under the shared application data folder, so earlier runs' text comes
            // before the offset taken below.
            string log = Path.Combine(GlobalProperties.AppDataPath, "Data", "Logs", "brivoliaSrvStarter.log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "mivoFen.exe") + "\" " + arg) { UseShellExecute = false };
            // MONO_IOMAP=all makes Mono map file paths case-insensitively and accept backslash
            // separators.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            var p = Process.Start(psi);
            Assert.True(p.WaitForExit(60000));
            // ReadWrite sharing lets the file open even while another handle still has it open for
            // writing.
            using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(start, SeekOrigin.Begin);
                return new StreamReader(fs).ReadToEnd();
            }
        }

        // Each argument picks its service; with no service control manager under Mono the
        // restart is logged as failed for that service.
        [Fact]
        public void ArgumentChoosesTheServiceToRestart()
        {
            Assert.Contains("Error when starting: BRIVOLIA PhoneSystem Database Server", RunAndReadLog("database"));
            Assert.Contains("Error when starting: BRIVOLIACfgServ", RunAndReadLog("confServ"));
            // An empty argument only creates the log and restarts nothing.
            string none = RunAndReadLog("");
            Assert.Contains("Log is created", none);
            Assert.DoesNotContain("Error when starting", none);
        }
    }
}
