using System;
using System.IO;
using System.Linq;
using System.Threading;
using OutlookStandIn;
using SOLLAVEX.CRM;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCaseOrderer("ByNameOrderer", "002_Microsoft.Tests")]

/// <summary>The Outlook 2010 add-in in the stand-in Outlook, with the phone client's integration manager running.</summary>
public class Addin2010Tests
{
    static readonly Outlook.Application App;
    static readonly Outlook.ContactItem Ann;
    static readonly object AddIn;
    static readonly OutlookIntegrationMgr Manager;
    static readonly ConfigurationManager Ini;

    static Addin2010Tests()
    {
        // Set before any other object is created, so everything that reads the variable gets a
        // fresh folder for this run alone.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm002-" + Guid.NewGuid().ToString("N")));
        Ini = new ConfigurationManager("BRIVOLIA Outlook Integration.ini");
        App = new Outlook.Application();
        Outlook.MAPIFolder store = App.Session.Folders.Add("Personal Folders");
        Outlook.MAPIFolder contacts = store.Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        Ann = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Ann.FullName = "Ann Smith";
        Ann.HomeTelephoneNumber = "+49 30 7654321";
        Ann.Save();
        AddIn = AddinHost.Load(App, typeof(BRIVOLIA_Outlook_2010_Addin.ThisAddIn).Assembly);
        Manager = new OutlookIntegrationMgr();
        Manager.Start();
    }

    [Fact]
    public void A_StartupPublishesTheServiceProviderThatShowsContacts()
    {
        Assert.Equal("True", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        // The number asked for differs from Ann's stored "+49 30 7654321" in prefix and spacing,
        // yet the test expects Ann's contact window to open.
        Manager.ShowContactRecord("07654321");
        // Single requires exactly one open inspector; it is closed right after, so test B starts
        // with none open.
        Assert.Same(Ann, App.Inspectors.Cast<Outlook.Inspector>().Single().CurrentItem);
        App.Inspectors[1].Close(Outlook.OlInspectorClose.olDiscard);
    }

    [Fact]
    public void B_RibbonButtonsDialTheContactsNumber()
    {
        string dialed = null;
        var done = new ManualResetEvent(false);
        Manager.OnOutboundCallRequest += (sender, number) => { dialed = number; done.Set(); };
        RibbonHost ribbon = AddinHost.Ribbons[AddIn];
        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);
        // The Explorer ribbon's XML must carry a CallHomeButton labelled "Home" once Ann is
        // selected.
        Assert.Equal("Home", (string)ribbon.GetCustomUI("Microsoft.Outlook.Explorer").Descendants().Single(e => (string)e.Attribute("id") == "CallHomeButton").Attribute("label"));

        // Clicking passes the current selection as context; the manager should receive Ann's
        // number exactly as stored.
        ribbon.Click("Microsoft.Outlook.Explorer", "CallHomeButton", explorer.Selection);
        Assert.True(done.WaitOne(5000));
        Assert.Equal("+49 30 7654321", dialed);

        // Reset is needed so the next wait blocks until a second request arrives rather than
        // passing on the first.
        done.Reset();
        // The contact window's own ribbon button must dial too; only its arrival is checked, not
        // the number.
        ribbon.Click("Microsoft.Outlook.Contact", "TabCallHomeButton", App.Inspectors.Add(Ann));
        Assert.True(done.WaitOne(5000));
    }

    [Fact]
    public void Z_QuittingOutlookClearsIsRunning()
    {
        App.Exit();
        // Quitting the application, rather than unloading the add-in, must also write "False"; the
        // "" default makes a missing key fail.
        Assert.Equal("False", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        Manager.Stop();
    }
}
