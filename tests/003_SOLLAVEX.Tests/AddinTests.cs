using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Office.Core;
using OutlookStandIn;
using SOLLAVEX.CRM;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCaseOrderer("ByNameOrderer", "003_SOLLAVEX.Tests")]

/// <summary>The 2003/2007 add-in in the stand-in Outlook, with the phone client's integration manager running.</summary>
public class AddinTests
{
    static readonly Outlook.Application App;
    static readonly Outlook.ContactItem Ann;
    static readonly object AddIn;
    static readonly OutlookIntegrationMgr Manager;
    static readonly ConfigurationManager Ini;

    static AddinTests()
    {
        // Set before the ConfigurationManager and add-in exist, so whatever reads the variable
        // gets a folder unique to this run.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm003-" + Guid.NewGuid().ToString("N")));
        Ini = new ConfigurationManager("BRIVOLIA Outlook Integration.ini");
        App = new Outlook.Application();
        Outlook.MAPIFolder store = App.Session.Folders.Add("Personal Folders");
        Outlook.MAPIFolder contacts = store.Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        Ann = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Ann.FullName = "Ann Smith";
        Ann.BusinessTelephoneNumber = "+49 30 1234567";
        // The mobile number is the one test B dials.
        Ann.MobileTelephoneNumber = "0170 555";
        Ann.Save();
        AddIn = AddinHost.Load(App, typeof(DalvaLia.ThisApplication).Assembly);
        Manager = new OutlookIntegrationMgr();
        Manager.Start();
    }

    [Fact]
    public void A_StartupPublishesTheServiceProvider()
    {
        Assert.Equal("True", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        // The add-in is expected to write its remoting channel address to the ini file; the proxy
        // is built from that address plus "/OutlookServiceProvider", and the first call on it
        // shows whether anything answers there.
        var provider = (IOutlookServiceProvider)Activator.GetObject(typeof(IOutlookServiceProvider), Ini.GetValue("Microsoft Outlook Add-in", "ChannelUri", "") + "/OutlookServiceProvider");
        // The literal reads \\Personal Folders\Contacts once unescaped: the only folder, given as
        // store and folder names.
        Assert.Equal(new[] { "\\\\Personal Folders\\Contacts" }, provider.GetContactFolderList().Select(f => f.Path));
    }

    [Fact]
    public void B_ExplorerContextMenuDialsTheChosenNumber()
    {
        string dialed = null;
        var done = new ManualResetEvent(false);
        Manager.OnOutboundCallRequest += (sender, number) => { dialed = number; done.Set(); };
        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);

        CommandBarPopup popup = explorer.CommandBars["Context Menu"].Controls.OfType<CommandBarPopup>().Single(c => c.Tag == "BRIVOLIA");
        // Two entries are expected, one for each stored number, business and mobile.
        Assert.Equal(2, popup.CommandBar.Controls.Count);
        Assert.NotNull(explorer.CommandBars["Menu Bar"].Controls.OfType<CommandBarPopup>().Single(c => c.Id == 30141).CommandBar.Controls.OfType<CommandBarPopup>().SingleOrDefault(c => c.Tag == "BRIVOLIA"));
        // Ann is selected again and the popup is looked up anew, so the button that is run comes
        // from the menu as it stands after the latest selection.
        explorer.Select(Ann);
        popup = explorer.CommandBars["Context Menu"].Controls.OfType<CommandBarPopup>().Single(c => c.Tag == "BRIVOLIA");
        popup.CommandBar.Controls.OfType<CommandBarButton>().Single(b => b.Tag == "0170 555").Execute();

        Assert.True(done.WaitOne(5000));
        // The manager is expected to get the number exactly as stored, spacing included.
        Assert.Equal("0170 555", dialed);
    }

    [Fact]
    public void Z_ShutdownClearsIsRunning()
    {
        AddinHost.Unload(AddIn);
        // The "" default makes a missing key fail as surely as a wrong value.
        Assert.Equal("False", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        Manager.Stop();
    }
}
