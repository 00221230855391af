/*
 * Drives the plug-in through its IPlugin interface against the 2010 add-in loaded into an
 * in-process Outlook application. The static constructor builds one store with Contacts, Customers
 * and Journal folders and a contact Ann with company, address, business number and picture, then
 * loads the add-in and starts the plug-in. Tests run alone and in name order because they share
 * this state: test C turns off the Contacts folder, and Z exits the application. Contact lookup,
 * record display and creation, call journaling and the folder configuration all pass through the
 * running add-in, and fail with the same message once it is gone.
 */
using System;
using System.IO;
using System.Linq;
using OutlookStandIn;
using SOLLAVEX.CRM;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCaseOrderer("ByNameOrderer", "021_SOLLAVEXCRM.Tests")]

/// <summary>The Assistant's Outlook plug-in as its host uses it, against the 2010 add-in in the stand-in Outlook.</summary>
public class PluginTests
{
    static readonly Outlook.Application App;
    static readonly Outlook.MAPIFolder Contacts;
    static readonly Outlook.ContactItem Ann;
    static readonly object AddIn;
    static readonly IPlugin Plugin;
    static readonly ConfigurationManager Ini;

    static PluginTests()
    {
        // Set before the ini is opened, so its file is resolved under a folder new to this run.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "crm021-" + Guid.NewGuid().ToString("N")));
        Ini = new ConfigurationManager("BRIVOLIA Assistant CRM Integration.ini");
        App = new Outlook.Application();
        Outlook.MAPIFolder store = App.Session.Folders.Add("Personal Folders");
        Contacts = store.Folders.Add("Contacts", Outlook.OlItemType.olContactItem);
        store.Folders.Add("Journal", Outlook.OlItemType.olJournalItem);
        store.Folders.Add("Customers", Outlook.OlItemType.olContactItem);
        Ann = (Outlook.ContactItem)Contacts.Items.Add(Outlook.OlItemType.olContactItem);
        Ann.FirstName = "Ann";
        Ann.LastName = "Smith";
        Ann.CompanyName = "Smith Ltd";
        Ann.BusinessAddress = "Main St 1";
        Ann.BusinessAddressCity = "Berlin";
        Ann.BusinessTelephoneNumber = "+49 (30) 1234567";
        string photo = Path.GetTempFileName();
        File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
        // The picture holds the bytes 1, 2, 3, whose Base64 form "AQID" comes back in the lookup.
        Ann.AddPicture(photo);
        Ann.Save();
        AddIn = AddinHost.Load(App, typeof(_BRIVOLIA_Assistant_Microsoft_Outlook_2010_Addin.ThisAddIn).Assembly);
        // Created through Activator, as a host would load a plug-in type.
        Plugin = (IPlugin)Activator.CreateInstance(typeof(OutlookPlugin));
        Plugin.Start();
    }

    [Fact]
    public void A_FindsTheContactForACallersNumber()
    {
        // 0049301234567 matches the stored "+49 (30) 1234567": the 00 prefix and the plus sign
        // stand for each other and the punctuation is ignored.
        Contact contact = Plugin.GetContactInformation("0049301234567");
        Assert.Equal("Smith Ltd", contact.Company);
        // The address is street, city and a third part joined with " - ", and an empty part still
        // gives its separator.
        Assert.Equal("Main St 1 - Berlin - ", contact.Address);
        Assert.Equal(PhoneTypes.Company, contact.Phone.Type);
        Assert.Equal("AQID", contact.Base64EncodedPicture);
        Assert.Null(Plugin.GetContactInformation("0049309999999"));
    }

    [Fact]
    public void B_ShowsCreatesAndJournalsContacts()
    {
        // The local number 1234567 alone finds Ann as well, and showing her opens exactly one
        // inspector on that item.
        Plugin.ShowContactRecord(Plugin.GetContactInformation("1234567"));
        Assert.Same(Ann, App.Inspectors.Cast<Outlook.Inspector>().Single().CurrentItem);

        Plugin.CreateContactRecord(new Contact("Bob", "Jones", "", "", "bob@example.org", "", new Phone("555 0101", PhoneTypes.Cellular), ""));
        var bob = Contacts.Items.Cast<Outlook.ContactItem>().Single(c => c.LastName == "Jones");
        Assert.Equal("555 0101", bob.MobileTelephoneNumber);

        Assert.True(Plugin.HasToStoreCallInformation);
        Contact ann = Plugin.GetContactInformation("1234567");
        // An inbound, not answered call becomes a "Missed inbound call" journal entry linked to
        // the contact item.
        Plugin.StoreCallInformation(new CallInformation(ann, DateTime.Now.AddMinutes(-2), DateTime.Now, CallTypes.Inbound, CallStates.NotAnswered));
        var entry = (Outlook.JournalItem)App.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderJournal).Items[1];
        Assert.Equal("Missed inbound call from Ann Smith (Smith Ltd) +49 (30) 1234567", entry.Subject);
        Assert.Same(Ann, entry.Links[1].Item);

        // Asking to show a contact that is not stored fails with the not-running message too.
        var error = Assert.Throws<ApplicationException>(() => Plugin.ShowContactRecord(new Contact("Nobody", "", "", "", "", "", new Phone("1234567", PhoneTypes.Other), "")));
        Assert.Contains("not running or could not be contacted", error.Message);
    }

    [Fact]
    public void C_ConfigurationLimitsTheSearchToTheCheckedFolders()
    {
        var control = (OutlookPluginConfigurationControl)Plugin.GetConfigurationControl();
        // Both contact folders are enabled at first; Journal is left out because it does not hold
        // contacts.
        Assert.Equal(new[] { "\\\\Personal Folders\\Contacts", "\\\\Personal Folders\\Customers" }, control.GetEnabledContactFolderList().Select(f => f.Path));
        var form = new System.Windows.Forms.Form();
        form.Controls.Add(control);
        form.Show();
        var list = (System.Windows.Forms.CheckedListBox)control.Controls.Find("contactFolderListBox", true).Single();
        Assert.Equal(2, list.Items.Count);
        // Unchecking Contacts and saving leaves one enabled folder in the ini, so Ann's number is
        // no longer found.
        list.SetItemChecked(0, false);
        control.Save();
        form.Close();
        Assert.Equal("1", Ini.GetValue("Microsoft Outlook Plug-in", "EnabledContactFolderCount", ""));
        Assert.Equal("\\\\Personal Folders\\Customers", Ini.GetValue("Microsoft Outlook Plug-in", "EnabledContactFolder_0", ""));
        Assert.Null(Plugin.GetContactInformation("1234567"));
    }

    [Fact]
    public void Z_WithoutTheAddinEveryCallFailsWithTheNotRunningMessage()
    {
        // With the application gone, both the state check and the lookups throw.
        App.Exit();
        Assert.Throws<ApplicationException>(() => Plugin.VerifyPluginState());
        var error = Assert.Throws<ApplicationException>(() => Plugin.GetContactInformation("1234567"));
        Assert.Contains("not running or could not be contacted", error.Message);
        Plugin.Stop();
    }
}
