/*
 * Loads the Outlook 2010 add-in into an in-process Outlook application together with the plug-in,
 * and drives ribbon callbacks and clicks. The static constructor builds one shared session, a
 * contact Ann with a mobile number, the loaded add-in and the started plug-in, so every test works
 * on the same state. Parallel runs are turned off and tests run in name order (A, B, C, then Z),
 * since Z exits the application and stops the plug-in. The ini's IsRunning flag is the add-in's
 * running state seen from outside.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using _BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin;
using Microsoft.Office.Core;
using OutlookStandIn;
using SOLLAVEX.CRM;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCaseOrderer("ByNameOrderer", "019_BRIVOLIAAssistantMicrosoftOutloo.Tests")]

/// <summary>The Assistant's Outlook 2010 add-in in the stand-in Outlook, with the Assistant's Outlook plug-in running.</summary>
public class Addin2010Tests
{
    /// <summary>
    /// A minimal ribbon control: the callbacks under test read only Id and Context.
    /// </summary>
    class Control : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
        public string Tag { get; set; }
    }

    static readonly Outlook.Application App;
    static readonly Outlook.ContactItem Ann;
    static readonly object AddIn;
    static readonly OutlookPlugin Plugin;
    static readonly ConfigurationManager Ini;

    static Addin2010Tests()
    {
        // Set before the ini is opened, so its file is resolved under a folder new to this run and
        // earlier runs leave no values behind.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm019-" + Guid.NewGuid().ToString("N")));
        Ini = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
        App = new Outlook.Application();
        Outlook.MAPIFolder contacts = App.Session.Folders.Add("Personal Folders").Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        Ann = (Outlook.ContactItem)contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Ann.FirstName = "Ann";
        Ann.LastName = "Smith";
        Ann.MobileTelephoneNumber = "+49 170 555";
        Ann.Save();
        // Loading the add-in is what sets IsRunning to "True" in the ini, as test A checks.
        AddIn = AddinHost.Load(App, typeof(ThisAddIn).Assembly);
        Plugin = new OutlookPlugin();
        Plugin.Start();
    }

    [Fact]
    public void A_StartupBuildsTheRibbonAndRedrawsItOnSelection()
    {
        Assert.Equal("True", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        RibbonHost ribbon = AddinHost.Ribbons[AddIn];
        var ui = ribbon.GetCustomUI("Microsoft.Outlook.Explorer");
        Assert.Equal("Call Mobile", (string)ui.Descendants().Single(e => (string)e.Attribute("id") == "CallMobileVia3CXButton").Attribute("label"));
        // Only the explorer ribbon is customised; other ribbon ids get no XML.
        Assert.Null(ribbon.GetCustomUI("Microsoft.Outlook.Appointment"));

        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);
        // Selecting a contact makes the add-in invalidate the call button so its visibility
        // callbacks are asked again.
        Assert.Contains("CallMobileVia3CXButton", ribbon.Invalidated);
    }

    [Fact]
    public void B_ButtonsShowForTheSingleSelectedContactsNumbers()
    {
        var menu = new ContactContextMenuRibbon();
        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);
        // The context can be an explorer, an inspector, a selection or the item itself. The tab
        // shows only when exactly one contact is selected.
        Assert.True(menu.Tab3CX_GetVisible(new Control { Id = "Tab3CX", Context = explorer }));
        Assert.True(menu.CallVia3CXButton_GetVisible(new Control { Id = "TabCallMobileVia3CXButton", Context = App.Inspectors.Add(Ann) }));
        // Ann has no second mobile or home number, so those buttons stay hidden whatever the
        // context.
        Assert.False(menu.CallVia3CXButton_GetVisible(new Control { Id = "CallMobile2Via3CXButton", Context = explorer.Selection }));
        Assert.False(menu.CallVia3CXButton_GetVisible(new Control { Id = "CallHomeVia3CXButton", Context = Ann }));
        explorer.Select(Ann, Ann);
        Assert.False(menu.Tab3CX_GetVisible(new Control { Id = "Tab3CX", Context = explorer }));
    }

    [Fact]
    public void C_ClickOnAPhoneDialsThroughThePluginWithTheContact()
    {
        Contact dialed = null;
        var done = new ManualResetEvent(false);
        // The request arrives through the plug-in's event, so the test waits on the event handle
        // for up to 10 s.
        Plugin.OnOutboundCallRequest += (sender, contact) => { dialed = contact; done.Set(); };
        Outlook.Explorer explorer = App.Explorers.Add(Ann.Parent);
        explorer.Select(Ann);
        AddinHost.Ribbons[AddIn].Click("Microsoft.Outlook.Explorer", "CallMobileVia3CXButton", explorer.Selection);
        Assert.True(done.WaitOne(10000));
        Assert.Equal("Ann", dialed.FirstName);
        Assert.Equal("+49 170 555", dialed.Phone.Number);
        // The mobile number is passed as PhoneTypes.Cellular together with the contact's name.
        Assert.Equal(PhoneTypes.Cellular, dialed.Phone.Type);
    }

    [Fact]
    public void Z_QuittingOutlookClearsIsRunning()
    {
        // Exiting the application makes the add-in shut down and write "False" to IsRunning.
        App.Exit();
        Assert.Equal("False", Ini.GetValue("Microsoft Outlook Add-in", "IsRunning", ""));
        Plugin.Stop();
    }
}
