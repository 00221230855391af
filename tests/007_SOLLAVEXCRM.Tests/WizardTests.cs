/*
 * Checks that the CRM configuring wizard, run through the WizardRun base on a scratch registry,
 * writes Outlook add-in keys for the current user and later removes them. Each test first seeds
 * machine values that tell the wizard which Outlook is present. It then runs the wizard with no
 * arguments to register and with -U or -u to unregister. UserKey gives a key's stored text, and
 * the tests expect null once the key is gone.
 */
using Xunit;

/// <summary>The CRM wizard's registry work.</summary>
public class WizardTests : WizardRun
{
    /// <summary>
    /// The run name "wizard007" and the assembly that holds ConfiguringCRMForm are handed to the
    /// base, which runs the wizard.
    /// </summary>
    public WizardTests() : base("wizard007", typeof(SOLLAVEX.CRM.ConfiguringCRMForm).Assembly) { }

    [Fact]
    public void RegistersAndUnregistersTheAssistantOutlook2003Addin()
    {
        // Outlook.Application.11 as CurVer is how the wizard is led to Outlook 2003.
        SetMachineValue("ClassesRoot", "Outlook.Application/CurVer", "", "Outlook.Application.11");
        // The Assistant's CRM install path; the InprocServer32 value checked below is built from
        // it as /opt/crm/<add-in name>/<add-in name>.dll.manifest.
        SetMachineValue("LocalMachine", "Software/BRIVOLIA/BRIVOLIA Assistant", "CRM", "/opt/crm");
        RunWizard("");
        string server = UserKey("Software/Classes/CLSID/{0744E516-81B6-43EE-A903-1FCDE9506E61}/InprocServer32");
        Assert.Contains("/opt/crm/BRIVOLIA Assistant Microsoft Outlook Addin/BRIVOLIA Assistant Microsoft Outlook Addin.dll.manifest", server);
        // LoadBehavior 3 must be stored as an int value in the add-in key.
        Assert.Contains("<value name=\"LoadBehavior\"\ntype=\"int\">3</value>", UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Assistant Microsoft Outlook Addin"));

        RunWizard("-U");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Assistant Microsoft Outlook Addin"));
        Assert.Null(UserKey("Software/Classes/BRIVOLIA Assistant Microsoft Outlook Addin/CLSID"));
    }

    [Fact]
    public void Outlook2010GetsTheAssistantVstoManifest()
    {
        // An Office 14.0 InstallRoot alone, with no CurVer, is enough for the wizard to take the
        // Outlook 2010 path.
        SetMachineValue("LocalMachine", "Software/Microsoft/Office/14.0/Common/InstallRoot", "Path", "C:\\Office14\\");
        RunWizard("");
        Assert.Contains("BRIVOLIA Assistant Microsoft Outlook 2010 Addin.vsto|vstolocal", UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
        RunWizard("-u");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
    }
}
