/*
 * Checks the wizard's Outlook add-in registration through the same WizardRun harness, with the
 * assembly that holds OutlookVersions. An Outlook.Application.12 CurVer leads to the add-in key
 * with its manifest and LoadBehavior 3, plus a CLSID key; -u removes both. An Office 14.0
 * InstallRoot leads instead to the VSTO manifest entry, with no key written for the other add-in.
 */
using Xunit;

/// <summary>The wizard's registry work, run as the phone client does.</summary>
public class WizardTests : WizardRun
{
    public WizardTests() : base("wizard015", typeof(SOLLAVEX.CRM.OutlookVersions).Assembly) { }

    [Fact]
    public void RegistersAndUnregistersTheOutlook2007Addin()
    {
        // Outlook.Application.12 as CurVer is how the wizard is led to Outlook 2007.
        SetMachineValue("ClassesRoot", "Outlook.Application/CurVer", "", "Outlook.Application.12");
        RunWizard("");
        string addin = UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin");
        Assert.Contains("BRIVOLIA Outlook Addin.dll.manifest", addin);
        Assert.Contains("<value name=\"LoadBehavior\"\ntype=\"int\">3</value>", addin);
        Assert.Contains("{0744E516-81B6-43EE-A903-1FCDE9506E61}", UserKey("Software/Classes/BRIVOLIA Outlook Addin/CLSID"));

        RunWizard("-u");
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin"));
        Assert.Null(UserKey("Software/Classes/BRIVOLIA Outlook Addin"));
    }

    [Fact]
    public void Outlook2010FromInstallRootGetsTheVstoManifest()
    {
        SetMachineValue("LocalMachine", "Software/Microsoft/Office/14.0/Common/InstallRoot", "Path", "C:\\Office14\\");
        RunWizard("");
        Assert.Contains("BRIVOLIA Outlook 2010 Addin.vsto|vstolocal", UserKey("Software/Microsoft/Office/Outlook/Addins/SOLLAVEX.Microsoft Outlook 2010 Addin"));
        // On the 2010 path the add-in key for the other Outlook version is not written at all.
        Assert.Null(UserKey("Software/Microsoft/Office/Outlook/Addins/BRIVOLIA Outlook Addin"));
    }
}
