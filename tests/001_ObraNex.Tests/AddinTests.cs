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
[assembly: TestCaseOrderer("ByNameOrderer", "001_ObraNex.Tests")]

/// <summary>The Assistant's 2003/2007 add-in in the stand-in Outlook, with the Assistant's Outlook plug-in running.</summary>
public class AddinTests
{
    static readonly Outlook.Application App;
    static readonly Outlook.ContactItem Ann, Nobody;
    static readonly object AddIn;
    static readonly OutlookPlugin Plugin;
    static readonly ConfigurationManager Ini;

    static AddinTests()
    {
        // The variable is set before the ConfigurationManager, Outlook and add-in are created, so
        // anything that reads it gets a folder made from a fresh GUID that belongs to this run
        // alone.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm001-" + Guid.NewGuid().ToString("N")));
        Ini = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
        App = new Outlook.Application();
        Outlook.MAPIFolder contacts = App.Session.Folders.Add("Personal Folders").Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        Ann = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Ann.FullName = "Ann Smith";
        Ann.BusinessTelephoneNumber = "+49 30 1234567";
        Ann.HomeTelephoneNumber = "030 7654321";
        Ann.Save();
        // This contact gets no phone numbers, so test B can check the disabled entry the add-in
        // shows in that case.
        Nobody = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Nobody.FullName = "No Phone";
        Nobody.Save();
        AddIn = AddinHost.Load(App, typeof(ObraNex.ThisApplication).Assembly);
        Plugin = new OutlookPlugin();
        Plugin.Start();
    }

    [Fact]
    public void A_ExplorerMenusDialThroughThePlugin()
    {
        Contact dialed = null;
        var done = new ManualResetEvent(false);
        // The handler stores the contact and signals, because the request can arrive on another
        // thread; the test then waits up to 10 seconds for it.
        Plugin.OnOutboundCallRequest += (sender, contact) => { dialed = contact; done.Set(); };
        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);
        // Single throws when the context menu holds no popup with the add-in's tag or more than
        // one, so this also checks that the popup is added exactly once.
        CommandBarPopup popup = explorer.CommandBars["Context Menu"].Controls.OfType<CommandBarPopup>().Single(c => c.Tag == "BRIVOLIA");
        Assert.Equal("Click to Dial", popup.Caption);
        // Buttons are expected in this order, business before home, each captioned as its label, a
        // colon and the number.
        Assert.Equal(new[] { "Business: +49 30 1234567", "Home: 030 7654321" }, popup.CommandBar.Controls.OfType<CommandBarButton>().Select(b => b.Caption));
        // The popup with Id 30141 must hold exactly one popup with the add-in's tag, so the menu
        // bar entry is not added twice either.
        Assert.Single(explorer.CommandBars["Menu Bar"].Controls.OfType<CommandBarPopup>().Single(c => c.Id == 30141).CommandBar.Controls.OfType<CommandBarPopup>(), c => c.Tag == "BRIVOLIA");

        // Each button's Tag holds its bare number; running the home button should make the plug-in
        // raise OnOutboundCallRequest.
        popup.CommandBar.Controls.OfType<CommandBarButton>().Single(b => b.Tag == "030 7654321").Execute();
        Assert.True(done.WaitOne(10000));
        // The test expects the first name "Ann" taken from FullName "Ann Smith", and the Home type
        // because the home button was the one run.
        Assert.Equal("Ann", dialed.FirstName);
        Assert.Equal(PhoneTypes.Home, dialed.Phone.Type);
    }

    [Fact]
    public void B_ContactWindowGetsTheMenuOrTheNoPhonesEntry()
    {
        Outlook.Inspector window = App.Inspectors.Add(Nobody);
        CommandBarPopup actions = window.CommandBars["Menu Bar"].Controls.OfType<CommandBarPopup>().Single(c => c.Id == 30130);
        CommandBarButton entry = actions.CommandBar.Controls.OfType<CommandBarPopup>().Single(c => c.Tag == "BRIVOLIA").CommandBar.Controls.OfType<CommandBarButton>().Single();
        Assert.Equal("No phone numbers", entry.Caption);
        // With no numbers to dial, the single entry must be present but greyed out.
        Assert.False(entry.Enabled);
        // olDiscard closes the window without saving, so Nobody is left unchanged.
        window.Close(Outlook.OlInspectorClose.olDiscard);
    }

    [Fact]
    public void Z_ShutdownClearsIsRunning()
    {
        AddinHost.Unload(AddIn);
        // The default "" is returned when the key is missing, so the assertion fails unless
        // shutdown wrote "False".
        Assert.Equal("False", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        Plugin.Stop();
    }
}
