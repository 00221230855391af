using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Runs the CRM wizard against a Mono registry of its own (HOME for HKCU, MONO_REGISTRY_PATH for HKLM/HKCR) and
/// reads the keys it leaves there.
/// </summary>
public class WizardTests
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "wizard007-" + Guid.NewGuid().ToString("N"));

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
        var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(SOLLAVEX.CRM.ConfiguringCRMForm).Assembly.CodeBase).LocalPath + "\" " + arguments) { UseShellExecute = false, RedirectStandardError = true };
        start.EnvironmentVariables["HOME"] = Path.Combine(root, "home");
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
        using (Process p = Process.Start(start))
        {
            var err = p.StandardError.ReadToEndAsync();
            Assert.True(p.WaitForExit(30000), "the wizard did not end");
            Assert.True(p.ExitCode == 0, err.Result);
        }
    }

    [Fact]
    public void RegistersAndUnregistersTheAssistantOutlook2003Addin()
    {
        SetMachineValue("ClassesRoot", "Outlook.Application/CurVer", "", "Outlook.Application.11");
        SetMachineValue("LocalMachine", "Software/BRIVOLIA/BRIVOLIA Assistant", "CRM", "/opt/crm");
        RunWizard("");
        string server = UserKey("Software/Classes/CLSID/{0744E516-81B6-43EE-A903-1FCDE9506E61}/InprocServer32");
        Assert.Contains("/opt/crm/BRIVOLIA Assistant Microsoft Outlook Addin/BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest", server);
        Assert.Contains("<value name=\"LoadBehavior\"\ntype=\"int\">3</value>", UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Assistant Microsoft Outlook Addin"));

        RunWizard("-U");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Assistant Microsoft Outlook Addin"));
        Assert.Null(UserKey("Software/Classes/BRIVOLIA Assistant Microsoft Outlook Addin/CLSID"));
        Directory.Delete(root, true);
    }

    [Fact]
    public void Outlook2010GetsTheAssistantVstoManifest()
    {
        SetMachineValue("LocalMachine", "Software/Microsoft/Office/14.0/Common/InstallRoot", "Path", "C:\\Office14\\");
        RunWizard("");
        Assert.Contains("BRIVOLIA Assistant Microsoft Outlook 2010 Addin.vsto|vstolocal", UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
        RunWizard("-u");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
        Directory.Delete(root, true);
    }
}
