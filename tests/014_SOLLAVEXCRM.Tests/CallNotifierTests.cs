using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// CallNotifier.exe run with the arguments the phone client (028) gives it, against the Assistant CRM stand-in;
/// both find the ini under XDG_CONFIG_HOME.
/// </summary>
public class CallNotifierTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own config folder.
    /// </summary>
    private readonly string config = Path.Combine(Path.GetTempPath(), "crm014-" + Guid.NewGuid().ToString("N"));
    private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

    private Process Start(string exe, string arguments)
    {
        // Standard input is kept open; closing it in the finally block is how the test asks the
        // host to end.
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
        return Process.Start(start);
    }

    private string Notify(string exe, string arguments)
    {
        using (Process p = Start(exe, arguments))
        {
            // Standard error is read asynchronously before waiting. The result is "<exit code>
            // <stderr>", for example "0 " for a clean run with no error output.
            var err = p.StandardError.ReadToEndAsync();
            Assert.True(p.WaitForExit(90000), "CallNotifier did not end");
            return p.ExitCode + " " + (err.Wait(5000) ? err.Result : "");
        }
    }

    private static string ReadLine(Process host)
    {
        // Each read may wait 60 seconds; a null line means the host's output has ended.
        var line = host.StandardOutput.ReadLineAsync();
        Assert.True(line.Wait(60000), "no line from the host");
        return line.Result;
    }

    [Fact]
    public void DeliversEachKindOfNotificationToTheRunningHost()
    {
        using (Process host = Start(Path.Combine(Bin, "BRIVOLIA Assistant CRM.exe"), ""))
        {
            try
            {
                string line;
                // Lines are skipped until the host's start banner appears; a null means the host
                // ended before printing it.
                while ((line = ReadLine(host)) != null && !line.StartsWith("BRIVOLIA Assistant CRM stand-in running")) { }
                Assert.NotNull(line);
                string notifier = Path.Combine(Bin, "CallNotifier.exe");

                Assert.StartsWith("0 ", Notify(notifier, "/N:S /T:I /I:42 /C:5551234"));
                Assert.Contains("not running", ReadLine(host));   // the plug-in finds no Outlook add-in
                Assert.Equal("Call arrival: 5551234 type I id 42", ReadLine(host));
                Notify(notifier, "/N:C /T:O /I:43");
                Assert.Equal("Call connected: type O id 43", ReadLine(host));
                Notify(notifier, "/N:E /T:I /I:42 /C:5551234");
                Assert.Equal("Call ended: type I id 42", ReadLine(host));
                Notify(notifier, "/N:M /M:7");
                Assert.Equal("Menu selection: 7", ReadLine(host));

                // Bad arguments are logged once an id was read, not delivered; parsing stops at the first bad one.
                Notify(notifier, "/N:S /T:I /I:44");
                // /I:45 is read before the bad /N:X, so this run is logged. In "/N:X /I:46"
                // parsing stops before the id, so that run is not.
                Notify(notifier, "/I:45 /N:X");
                Notify(notifier, "/N:X /I:46");
                // The two expected log lines come from the /I:44 and /I:45 runs.
                Assert.Equal(2, File.ReadAllLines(Path.Combine(config, "BRIVOLIA Assistant CRM Integration\\Logs", "CallNotifier.log")).Length);
            }
            finally
            {
                host.StandardInput.Close();
                // The host gets 10 seconds to leave after its input closes, and is killed
                // otherwise.
                if (!host.WaitForExit(10000)) host.Kill();
            }
        }
    }

    [Fact]
    public void ReportsAHostThatCannotBeStarted()
    {
        string dir = Path.Combine(config, "bin");
        Directory.CreateDirectory(dir);
        // Only the notifier and its two libraries are copied, without the host exe, so the
        // notifier can't start the host.
        foreach (string file in new[] { "CallNotifier.exe", "Microsoft Outlook Service Provider.dll", "CRM Plugin Interface.dll" })
            File.Copy(Path.Combine(Bin, file), Path.Combine(dir, file));
        string result = Notify(Path.Combine(dir, "CallNotifier.exe"), "/N:S /T:I /I:42 /C:5551234");
        Assert.False(result.StartsWith("0 "), result);
        // The failure is reported on standard error with a non-zero exit code.
        Assert.Contains("Cannot find the specified file", result);
    }
}
