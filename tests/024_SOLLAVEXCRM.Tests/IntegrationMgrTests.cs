/*
 * Runs the integration manager against the Outlook object model with the add-in assembly loaded.
 * The static constructor builds the shared fixture once: a store with a Contacts folder, a
 * Customers subfolder and a Journal, three saved contacts each carrying one kind of phone number,
 * then loads the add-in and starts the manager. All tests share that fixture and manager, so
 * configuration one test leaves behind is seen by the others; the assembly runs its tests one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using OutlookStandIn;
using SOLLAVEX.CRM;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The phone client's integration manager against the 2003/2007 add-in in the stand-in Outlook.</summary>
public class IntegrationMgrTests
{
    static readonly Outlook.Application App;
    static readonly Outlook.MAPIFolder Contacts, Customers, Journal;
    static readonly Outlook.ContactItem Ann, Bob, Carl;
    static readonly OutlookIntegrationMgr Manager;

    static IntegrationMgrTests()
    {
        // Set before anything reads configuration; on Mono the per-user application-data folder
        // follows XDG_CONFIG_HOME, so each run writes its settings to a fresh folder.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm024-" + Guid.NewGuid().ToString("N")));
        App = new Outlook.Application();
        Outlook.MAPIFolder store = App.Session.Folders.Add("Personal Folders");
        Contacts = store.Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        Customers = Contacts.Folders.Add("Customers", Outlook.OlItemType.olContactItem);
        Journal = store.Folders.Add("Journal", Outlook.OlItemType.olJournalItem);
        Ann = Contact(Contacts, "Ann Smith", c => c.BusinessTelephoneNumber = "+49 (30) 1234567");
        Bob = Contact(Customers, "Bob Jones", c => c.HomeTelephoneNumber = "030 1234567");
        Carl = Contact(Customers, "Carl Berg", c => c.MobileTelephoneNumber = "0171 9876543");
        AddinHost.Load(App, typeof(DalvaLia.ThisApplication).Assembly);
        Manager = new OutlookIntegrationMgr();
        Manager.Start();
    }

    static Outlook.ContactItem Contact(Outlook.MAPIFolder folder, string name, Action<Outlook.ContactItem> phone)
    {
        var contact = (Outlook.ContactItem)folder.Items.Add(Outlook.OlItemType.olContactItem);
        contact.FullName = name;
        contact.CompanyName = "ACME";
        phone(contact);
        contact.Save();
        return contact;
    }

    /// <summary>
    /// Closes every open inspector without saving, so the poll can tell a newly shown item from old
    /// ones; it then waits up to 50 x 100 ms for an inspector and returns the one contact shown,
    /// null if none appears, and throws if several contacts are open.
    /// </summary>
    static Outlook.ContactItem ShownAfter(Action action)
    {
        foreach (Outlook.Inspector i in App.Inspectors.Cast<Outlook.Inspector>().ToList()) i.Close(Outlook.OlInspectorClose.olDiscard);
        action();
        for (int n = 0; n < 50 && App.Inspectors.Count == 0; n++) Thread.Sleep(100);
        return App.Inspectors.Cast<Outlook.Inspector>().Select(i => i.CurrentItem).OfType<Outlook.ContactItem>().SingleOrDefault();
    }

    [Fact]
    public void ShowsTheContactMatchingTheNumber()
    {
        // The caller's +49171 form still matches the stored 0171 number, so matching copes with
        // the differing prefixes.
        Assert.Same(Carl, ShownAfter(() => Manager.ShowContactRecord("+49171 9876543")));
        // Ann and Bob both end in 1234567: the first folder in search order wins.
        Assert.Same(Ann, ShownAfter(() => Manager.ShowContactRecord("0049301234567")));
    }

    [Fact]
    public void UnknownCallerGetsANewContactInTheFirstFolder()
    {
        // No contact holds 0221 444555, so the manager opens a new, unsaved contact in Contacts
        // with the number in the business field.
        Outlook.ContactItem created = ShownAfter(() => Manager.ShowContactRecord("0221 444555"));
        Assert.Equal("0221 444555", created.BusinessTelephoneNumber);
        Assert.Same(Contacts, created.Parent);
        Assert.False(created.Saved);
    }

    [Fact]
    public void StoresTheCallAsJournalEntryLinkedToTheContact()
    {
        var start = new DateTime(2026, 1, 2, 10, 0, 0);
        // Only the call from the Ann contact's number yields an entry: it is linked to that
        // contact, ends at start plus three minutes and has a subject built from name, company and
        // number; the second call adds none.
        Manager.StoreCallInformation("0301234567", start, start.AddMinutes(3), true, false);
        Manager.StoreCallInformation("0999 000", start, start.AddMinutes(3), true, true);

        Outlook.JournalItem entry = Journal.Items.Cast<Outlook.JournalItem>().Single();
        Assert.Same(Ann, entry.Links[1].Item);
        Assert.Equal(start.AddMinutes(3), entry.End);
        Assert.Equal("Missed inbound call from Ann Smith (ACME) 0301234567", entry.Subject);
    }

    [Fact]
    public void InspectorToolbarDialsTheNumber()
    {
        string dialed = null;
        var done = new ManualResetEvent(false);
        // The event may be raised on another thread, so the test waits on the handle for up to
        // five seconds.
        Manager.OnOutboundCallRequest += (sender, number) => { dialed = number; done.Set(); };
        Outlook.Inspector inspector = App.Inspectors.Add(Bob);
        CommandBar bar = inspector.CommandBars["ClickToDial"];
        // The toolbar carries one button per phone number, each tagged with its number; Bob has
        // only the home number.
        Assert.Equal(new[] { "030 1234567" }, bar.Controls.OfType<CommandBarButton>().Select(b => b.Tag));
        bar.Controls.OfType<CommandBarButton>().Single().Execute();
        Assert.True(done.WaitOne(5000));
        Assert.Equal("030 1234567", dialed);
        inspector.Close(Outlook.OlInspectorClose.olDiscard);
    }

    [Fact]
    public void ConfigurationControlSavesAndReloadsItsOptions()
    {
        var control = new OutlookIntegrationConfigurationControl();
        control.RefreshContactFolderList();
        // Both contact folders start enabled; each path begins with a double backslash before the
        // store name.
        Assert.Equal(new[] { "\\\\Personal Folders\\Contacts", "\\\\Personal Folders\\Contacts\\Customers" }, control.GetEnabledContactFolderList().Select(f => f.Path));
        var form = new Form();
        form.Controls.Add(control);
        form.Show();
        var folders = (CheckedListBox)control.Controls.Find("contactFolderListBox", true)[0];
        // Index 0 is Contacts, so only Customers stays enabled after Save.
        folders.SetItemChecked(0, false);
        ((MaskedTextBox)control.Controls.Find("txtMaxCompareLength", true)[0]).Text = "9";
        ((CheckBox)control.Controls.Find("chkStoreCallInformation", true)[0]).Checked = false;
        control.Save();
        form.Close();

        var reloaded = new OutlookIntegrationConfigurationControl();
        Assert.Equal("9", ((MaskedTextBox)reloaded.Controls.Find("txtMaxCompareLength", true)[0]).Text);
        Assert.False(((CheckBox)reloaded.Controls.Find("chkStoreCallInformation", true)[0]).Checked);
        Assert.Equal(new[] { "\\\\Personal Folders\\Contacts\\Customers" }, reloaded.GetEnabledContactFolderList().Select(f => f.Path));
        // Writes the INI back so later tests again search every folder with a compare length of 7.
        new ConfigurationManager("BRIVOLIA Outlook Integration.ini").SetValue("Microsoft Outlook Integration Mgr", "IsEveryContactFolderEnabled", "True");
        new ConfigurationManager("BRIVOLIA Outlook Integration.ini").SetValue("Microsoft Outlook Add-in", "MaxCompareLength", "7");
    }
}
