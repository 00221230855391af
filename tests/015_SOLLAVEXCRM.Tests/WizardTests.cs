using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Runs the wizard as the phone client does, against a Mono registry of its own (HOME for HKCU,
/// MONO_REGISTRY_PATH for HKLM/HKCR), and reads the keys it leaves there.
/// </summary>
public class WizardTests
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "wizard015-" + Guid.NewGuid().ToString("N"));

    private void SetMachineValue(string hive, string key, string name, string value)
    {
        string dir = Path.Combine(root, "machine", hive, key.ToLowerInvariant());
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "values.xml"), "<values>\n<value name=\"" + name + "\"\ntype=\"string\">" + value + "</value>\n</values>\n");
    }

    private string UserKey(string key)
    {
        string file = Path.Combine(root, "home", ".mono", "registry", "CurrentUser", key.ToLowerInvariant(), "values.xml");
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    private void RunWizard(string arguments)
    {
        var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(SOLLAVEX.CRM.OutlookVersions).Assembly.CodeBase).LocalPath + "\" " + arguments) { UseShellExecute = false, RedirectStandardError = true };
        start.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
        using (Process p = Process.Start(start))
        {
            string err = p.StandardError.ReadToEnd();
            Assert.True(p.WaitForExit(30000), err);
            Assert.True(p.ExitCode == 0, err);
            Assert.Equal(0, p.ExitCode);
        }
    }

    [Fact]
    public void RegistersAndUnregistersTheOutlook2007Addin()
    {
        SetMachineValue("ClassesRoot", "Outlook.Application/CurVer", "", "Outlook.Application.12");
        RunWizard("");
        string addin = UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin");
        Assert.Contains("BRIVOLIA Outlook Addin.dll.manifest", addin);
        Assert.Contains("<value name=\"LoadBehavior\"\ntype=\"int\">3</value>", addin);
        Assert.Contains("{0744E516-81B6-43EE-A903-1FCDE9506E61}", UserKey("Software/Classes/BRIVOLIA Outlook Addin/CLSID"));

        RunWizard("-u");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin"));
        Assert.Null(UserKey("Software/Classes/BRIVOLIA Outlook Addin"));
        Directory.Delete(root, true);
    }

    [Fact]
    public void Outlook2010FromInstallRootGetsTheVstoManifest()
    {
        SetMachineValue("LocalMachine", "Software/Microsoft/Office/14.0/Common/InstallRoot", "Path", "C:\\Office14\\");
        RunWizard("");
        Assert.Contains("BRIVOLIA Outlook 2010 Addin.vsto|vstolocal", UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin"));
        Directory.Delete(root, true);
    }
}
