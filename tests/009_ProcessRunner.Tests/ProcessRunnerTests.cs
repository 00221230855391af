/*
 * Tests ProcessRunner.exe as a separate Mono process. Each run copies the program into a fresh
 * temp folder and writes a .config beside it with the FileName and Arguments settings. It then
 * starts the copy, waits for it and returns its exit code. The tests expect exit code 0 when the
 * configured program runs, and 1 when it can't be started.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ProcessRunner.Tests
{
    public class ProcessRunnerTests
    {
        // Runs a copy of ProcessRunner.exe with the given App.config settings and returns its exit code.
        static int Run(string fileName, string arguments)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pr_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, "ProcessRunner.exe");
            // The exe is copied so that its own ProcessRunner.exe.config, written next to it, is
            // the configuration it reads.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ProcessRunner.exe"), exe);
            File.WriteAllText(exe + ".config",
                "<configuration><appSettings><add key=\"FileName\" value=\"" + fileName + "\"/>" +
                "<add key=\"Arguments\" value=\"" + arguments + "\"/></appSettings></configuration>");
            // The exe path is quoted because the temp folder may contain spaces.
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false });
            p.WaitForExit();
            return p.ExitCode;
        }

        [Fact]
        public void StartsTheConfiguredProgramAndWaitsForIt()
        {
            string marker = Path.Combine(Path.GetTempPath(), "pr_marker_" + Path.GetRandomFileName());
            // /bin/touch with the marker path leaves a file behind, which shows the configured
            // program really ran with the configured arguments.
            Assert.Equal(0, Run("/bin/touch", marker));
            Assert.True(File.Exists(marker));
        }

        [Fact]
        public void ProgramThatCannotStartGivesExitCodeOne()
        {
            Assert.Equal(1, Run("/nonexistent/program", ""));
        }
    }
}
