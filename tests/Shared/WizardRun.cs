// Shared by the Outlook wizard tests (007, 015): runs a wizard exe against a Mono registry of its own (HOME for
// HKCU, MONO_REGISTRY_PATH for HKLM/HKCR) and reads the keys it leaves there.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Each instance owns a temporary directory that serves as the wizard's registry, and Dispose
/// deletes it.
/// </summary>
public abstract class WizardRun : IDisposable
{
    private readonly string root;
    private readonly Assembly wizard;

    protected WizardRun(string name, Assembly wizard)
    {
        // The GUID makes the directory unique per instance, so two runs never share a registry.
        root = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
        this.wizard = wizard;
    }

    protected void SetMachineValue(string hive, string key, string name, string value)
    {
        // The key is lowercased, matching the path that UserKey reads back.
        string dir = Path.Combine(root, "machine", hive, key.ToLowerInvariant());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "values.xml"), "<values>\n<value name=\"" + name + "\"\ntype=\"string\">" + value + "</value>\n</values>\n");
    }

    protected string UserKey(string key)
    {
        string file = Path.Combine(root, "home", ".mono", "registry", "CurrentUser", key.ToLowerInvariant(), "values.xml");
        // Returns null when the wizard wrote no value under that key.
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    protected void RunWizard(string arguments)
    {
        // CodeBase is a URI, so it is turned into a local path and quoted in case it contains
        // spaces.
        var start = new ProcessStartInfo("mono", "\"" + new Uri(wizard.CodeBase).LocalPath + "\" " + arguments) { UseShellExecute = false, RedirectStandardError = true };
        start.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
        using (Process p = Process.Start(start))
        {
            // Standard error is read while the wizard runs, so a full pipe cannot block it, and
            // that text becomes the failure message.
            var err = p.StandardError.ReadToEndAsync();
            // The wizard gets at most 30 seconds to exit.
            Assert.True(p.WaitForExit(30000), "the wizard did not end");
            Assert.True(p.ExitCode == 0, err.Result);
        }
    }

    public void Dispose()
    {
        if (Directory.Exists(root))
            Directory.Delete(root, true);
    }
}
