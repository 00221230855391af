/*
 * Drives the static Log through one scenario: lines below the Medium threshold stay out of the
 * file until the level is raised, and a file that outgrows its size limit is rolled. Log is
 * static, so these settings remain for the rest of the test process.
 */
using System;
using System.IO;
using LoggerNet;
using Xunit;

namespace GenericUtilsNet.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LinesReachFileFilteredBySeverityAndFileRollsAtSizeLimit()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gu_" + Path.GetRandomFileName())).FullName;
            string file = Path.Combine(dir, "test.log");
            Log.mMaxSize = 512;
            Log.Init(file, Log.Severity.Medium, 3);
            Log.Info("info line");
            Log.Error("error line");
            Log.Exception(new InvalidOperationException("exception line"));
            Log.Debug("debug line");
            Log.Trace("trace line");
            string text = File.ReadAllText(file);
            Assert.Contains("|Inf(03)|  info line", text);
            Assert.Contains("|Err(01)|  error line", text);
            Assert.Contains("exception line", text);
            Assert.DoesNotContain("debug line", text);
            Assert.DoesNotContain("trace line", text);

            Log.SetSeverityLevel(Log.Severity.ALL, 65535);
            Log.Debug("debug shown");
            Assert.Contains("debug shown", File.ReadAllText(file));

            string kb = new string('x', 1024);
            // 520 lines of 1 KB go past a limit of 512, which the assertion compares against 512 *
            // 1024 bytes; after rolling, the live file is under that size and the folder holds it
            // plus one rolled file.
            for (int i = 0; i < 520; i++)
                Log.Info(kb);
            Assert.True(new FileInfo(file).Length < 512 * 1024);
            Assert.Equal(2, Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length);
        }
    }
}
