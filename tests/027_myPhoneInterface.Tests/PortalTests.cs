/*
 * Drives the user portal end to end through its login form, tabs, controls and dialogs, and checks
 * the results in the configuration store, its XML file, the call-history database or files on
 * disk. Portal starts each session, and its Dialogs method answers or closes every window a step
 * opens. Each test logs in as one sample extension, acts on one page, then reads the saved state
 * back. Several tests undo what they add, such as calls, voicemail files and history rows, in
 * finally blocks so a failed assertion still cleans up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Npgsql;
using SOLLAVEX.Configuration;
using myPhoneInterface.user_controls;
using Xunit;
using F = System.Windows.Forms;

namespace myPhoneInterface.Tests
{
    // The portal's jobs, each from the login as the program runs them. One class: the tests share the
    // window context and run one after the other.
    public class PortalTests
    {
        [Fact]
        public void RightPinOpensEveryTab()
        {
            // The pin equals the extension number, as it does for the sample extensions used
            // throughout these tests.
            using (UserMain main = Portal.Login("102", "102"))
            {
                F.TabControl tabs = Portal.Find<F.TabControl>(main);
                Assert.NotNull(tabs);
                Assert.Equal(10, tabs.TabPages.Count);
                Assert.Equal("102", main.LoggedExtension.Number);
                // Dialogs collects the caption of every window opened while each tab is selected
                // in turn; an empty list means no page raised a message box as it loaded.
                List<string> errors = Portal.Dialogs(() =>
                {
                    for (int i = 0; i < tabs.TabPages.Count; i++)
                    {
                        tabs.SelectedIndex = i;
                        F.Application.DoEvents();
                    }
                });
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void WrongPinIsRefusedAndRepeatedFailuresLockTheExtension()
        {
            List<string> boxes = new List<string>();
            using (UserMain main = Portal.Login("100", "999", boxes))
            {
                // The first wrong pin raises exactly one box, captioned Login, and no tab control
                // is built.
                Assert.Equal(new[] { "Login" }, boxes);
                Assert.Null(Portal.Find<F.TabControl>(main));
                // Three more failures with the wrong pin follow. The last box carries the portal
                // login caption, and the extension gains a BLOCKDATETIME property.
                for (int i = 0; i < 3; i++)
                    Portal.TryLogin(main, "100", "999", boxes);
                Assert.Equal("Tellmark User Portal Login", boxes.Last());
                Extension ext = PhoneSystem.Root.GetDNByNumber("100") as Extension;
                Assert.NotNull(ext.GetPropertyByName("BLOCKDATETIME"));

                // Once that property is set, even the right pin is refused: only the portal login
                // box appears and still no tab control exists.
                boxes.Clear();
                Portal.TryLogin(main, "100", "100", boxes);
                Assert.Equal(new[] { "Tellmark User Portal Login" }, boxes);
                Assert.Null(Portal.Find<F.TabControl>(main));
            }
        }

        [Fact]
        public void StatusListMakesACallToTheSelectedExtension()
        {
            F.TabControl tabs;
            using (UserMain main = Portal.Page("102", MenuFormatPick.ExtPortStstus, out tabs))
            {
                DnStatus status = Portal.Find<DnStatus>(main);
                F.ListView list = Portal.Find<F.ListView>(status, "mainListView");
                // Column 3 of the status list holds the extension number; selecting the row for
                // 101 makes it the target of the call button.
                list.Items.Cast<F.ListViewItem>().First(i => i.SubItems[3].Text == "101").Selected = true;
                ActiveConnection made = null;
                // The handler keeps the last ActiveConnection inserted into the store while the
                // call handler runs; the ?? keeps an earlier match if a non-connection object is
                // inserted afterwards.
                SOLLAVEX.Configuration.NotificationEventHandler onInsert = (s, e) => made = e.ConfObject as ActiveConnection ?? made;
                PhoneSystem.Root.Inserted += onInsert;
                try
                {
                    Assert.Empty(Portal.Dialogs(() => status.MakeCallEvHndl(null, EventArgs.Empty)));
                }
                finally
                {
                    // Unhooked in finally so the handler, which writes to this local, stays out of
                    // later tests.
                    PhoneSystem.Root.Inserted -= onInsert;
                }
                Assert.Equal("101", made.InternalParty.Number);
                // The new call is deleted so it does not appear in later status lists.
                made.Delete();
            }
        }

        [Fact]
        public void StatusListKeepsNumberAndNameOfAnExtensionInACall()
        {
            using (SOLLAVEX.PBXAPI.PBXConnection pbx = new SOLLAVEX.PBXAPI.PBXConnection())
                pbx.MakeCall("100", "101");
            // A call from 100 to 101 is placed before login, so the list is built while 101 is
            // busy; Single fails unless 101 has exactly one active connection.
            ActiveConnection call = Portal.Ps.GetDNByNumber("101").GetActiveConnections().Single();
            try
            {
                F.TabControl tabs;
                using (UserMain main = Portal.Page("102", MenuFormatPick.ExtPortStstus, out tabs))
                {
                    F.ListView list = Portal.Find<F.ListView>(Portal.Find<DnStatus>(main), "mainListView");
                    // The row is found by any cell equal to 101. Column 3 must still hold the
                    // number and column 4 the first and last name joined by one space, so the call
                    // does not overwrite them.
                    F.ListViewItem row = list.Items.Cast<F.ListViewItem>().Single(i => i.SubItems.Cast<F.ListViewItem.ListViewSubItem>().Any(c => c.Text == "101"));
                    Assert.Equal("101", row.SubItems[3].Text);
                    Extension ext = (Extension)Portal.Ps.GetDNByNumber("101");
                    Assert.Equal(ext.FirstName + " " + ext.LastName, row.SubItems[4].Text);
                }
            }
            finally
            {
                // Deleted in finally so a failed assertion still clears the call.
                call.Delete();
            }
        }

        [Fact]
        public void SipAuthenticationIsSavedToTheStore()
        {
            F.TabControl tabs;
            using (UserMain main = Portal.Page("102", MenuFormatPick.SipAuthentication, out tabs))
            {
                Portal.Find<F.TextBox>(main, "AuthIDTextBox").Text = "auth102x";
                Portal.Find<F.TextBox>(main, "AuthPassTextBox").Text = "secret102x";
                Portal.Find<F.Button>(main, "applyButton").PerformClick();
                // The store file is read from disk, so the checks show that apply wrote the values
                // to the file and not only to objects in memory.
                string store = File.ReadAllText(Portal.Store);
                Assert.Contains("AuthID=\"auth102x\"", store);
                Assert.Contains("AuthPassword=\"secret102x\"", store);
            }
        }

        [Fact]
        public void ForwardingRuleExceptionRuleAndCustomHoursAreSaved()
        {
            F.TabControl tabs;
            using (UserMain main = Portal.Page("102", MenuFormatPick.ExtensionSettings, out tabs))
            {
                Portal.Find<F.RadioButton>(main, "specificOffHrsRadioButton").Checked = true;
                // Specific hours are chosen first. The answer callback then fills Monday 8:00 to
                // 12:00 in the hours dialog, adds the range and confirms.
                Portal.Dialogs(() => Portal.Find<F.Button>(main, "configSpecificHrsButton").PerformClick(), dlg =>
                {
                    Portal.Find<F.DateTimePicker>(dlg, "fromMTimePicker").Value = DateTime.Today.AddHours(8);
                    Portal.Find<F.DateTimePicker>(dlg, "toMTimePicker").Value = DateTime.Today.AddHours(12);
                    Portal.Find<F.Button>(dlg, "addMButton").PerformClick();
                    Portal.Find<F.Button>(dlg, "okButton").PerformClick();
                    return true;
                });
                tabs.SelectedIndex = (int)MenuFormatPick.FirwardingRules;
                F.Application.DoEvents();
                // On the forwarding-rules tab, disconnect is chosen, and the assertions read it
                // back as the no-answer rule of the Available profile.
                Portal.Find<F.RadioButton>(main, "disconnectRadioButton").Checked = true;
                F.TabPage excPage = Portal.Find<F.TabPage>(main, "exceptionsTabPage");
                ((F.TabControl)excPage.Parent).SelectedTab = excPage;
                F.Application.DoEvents();
                // The exception dialog adds a rule for caller 5550127 that ends the call, using
                // the second entry of the hours list.
                Portal.Dialogs(() => Portal.Find<F.Button>(main, "addExcButton").PerformClick(), dlg =>
                {
                    Portal.Find<F.TextBox>(dlg, "callsFromCallerTextBox").Text = "5550127";
                    Portal.Find<F.RadioButton>(dlg, "endCallRadioButton").Checked = true;
                    Portal.Find<F.ComboBox>(dlg, "hoursComboBox").SelectedIndex = 1;
                    Portal.Find<F.Button>(dlg, "okButton").PerformClick();
                    return true;
                });
                // The first button on the selected tab is taken as the save button, and no window
                // may open while it runs.
                Assert.Empty(Portal.Dialogs(() => tabs.SelectedTab.Controls.OfType<F.Button>().First().PerformClick()));

                Extension ext = main.LoggedExtension;
                ExtensionRule noAnswer = ext.FwdProfiles.First(p => p.Name == "Available").ForwardingRules[0];
                Assert.Equal(DestinationType.Disconnect, noAnswer.Forward.To);
                // Assert.Single requires the override profile to hold exactly the one exception
                // rule, whose Data is the caller number.
                ExtensionRule exception = Assert.Single(ext.OverrideProfile.ForwardingRules);
                Assert.Equal("5550127", exception.Data);
                // The Monday range from the dialog is stored in rule 0 of CustomHours, with start
                // hour 8 and end hour 12.
                HoursRange monday = ext.FwdProfiles.First(p => p.Name == "CustomHours").ForwardingRules[0].HoursRanges.Single();
                Assert.Equal(DayOfWeek.Monday, monday.DayOfWeek);
                Assert.Equal(8, monday.StartTime.Hour);
                Assert.Equal(12, monday.EndTime.Hour);
                Assert.Contains("5550127", File.ReadAllText(Portal.Store));
            }
            // Office hours alone, saved in two sessions.
            for (int k = 0; k < 2; k++)
                using (UserMain main = Portal.Page("101", MenuFormatPick.ExtensionSettings, out tabs))
                {
                    Portal.Find<F.RadioButton>(main, "specificOffHrsRadioButton").Checked = true;
                    Portal.Dialogs(() => Portal.Find<F.Button>(main, "configSpecificHrsButton").PerformClick(), dlg =>
                    {
                        // Each session adds one day with a preset button, Tuesday when k is 0 and
                        // Friday when k is 1. Rule 0 must then hold k + 1 ranges, so the second
                        // save keeps the range from the first session.
                        Portal.Find<F.Button>(dlg, k == 0 ? "addTuesdayButton" : "addFridayButton").PerformClick();
                        Portal.Find<F.Button>(dlg, "okButton").PerformClick();
                        return true;
                    });
                    Assert.Empty(Portal.Dialogs(() => tabs.SelectedTab.Controls.OfType<F.Button>().First().PerformClick()));
                    Assert.Equal(k + 1, main.LoggedExtension.FwdProfiles.First(p => p.Name == "CustomHours").ForwardingRules[0].HoursRanges.Length);
                }
        }

        [Fact]
        public void VoicemailIsListedPlayedAndDeleted()
        {
            // The mailbox folder for extension 102 lies under the product's data folder and is
            // created if it does not exist yet.
            string box = Path.Combine(Portal.AppData, "Data/Ivr/Voicemail/Extensions/102");
            Directory.CreateDirectory(box);
            string xml = Path.Combine(box, "p027test.xml"), wav = Path.Combine(box, "p027test.wav");
            // The message file starts with FLAGS 0. It is read back after play and again after
            // delete to see the values the portal writes. The sound file only needs to exist.
            File.WriteAllText(xml, "<VOICEMSG><FILE DURATION=\"3000\" CALLER=\"5550199\" CALLER_NAME=\"\">p027test.wav</FILE>" +
                "<CREATED>20240102030405.00</CREATED><FLAGS>0</FLAGS></VOICEMSG>");
            File.WriteAllBytes(wav, new byte[44]);
            try
            {
                F.TabControl tabs;
                using (UserMain main = Portal.Page("102", MenuFormatPick.VoiceMail, out tabs))
                {
                    F.DataGridView grid = Portal.Find<F.DataGridView>(main, "m_datagridVoiceMail");
                    // row is evaluated afresh at each use and finds the message by the caller
                    // number in cell 1.
                    Func<F.DataGridViewRow> row = () => grid.Rows.Cast<F.DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "5550199");
                    grid.ClearSelection();
                    row().Selected = true;
                    // Play must open at least one window, and afterwards the file's FLAGS reads 1.
                    List<string> offered = Portal.Dialogs(() => Portal.Find<F.Button>(main, "m_btnVoiceMailPlay").PerformClick());
                    Assert.NotEmpty(offered);
                    Assert.Contains("<FLAGS>1</FLAGS>", File.ReadAllText(xml));

                    grid.ClearSelection();
                    row().Selected = true;
                    // After delete, FLAGS reads 3 and the row stays in the grid, with its caller
                    // cell shown struck out.
                    Portal.Find<F.Button>(main, "m_btnVoiceMailDelete").PerformClick();
                    Assert.Contains("<FLAGS>3</FLAGS>", File.ReadAllText(xml));
                    Assert.True(row().Cells[1].Style.Font.Strikeout);
                }
            }
            finally
            {
                File.Delete(xml);
                File.Delete(wav);
            }
        }

        /// <summary>
        /// Opens a connection for each statement and disposes of it afterwards; used only to set up
        /// and remove call-history rows.
        /// </summary>
        static void Sql(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection("Server=127.0.0.1;Port=5432;User Id=phonesystem;Password=phonesystem;Database=phonesystem"))
            {
                conn.Open();
                new NpgsqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Flattens the grid row by row into one list of cell values, so a test can check that a
        /// value appears anywhere without knowing its column.
        /// </summary>
        static List<object> Cells(F.DataGridView grid)
        {
            List<object> values = new List<object>();
            for (int r = 0; r < grid.RowCount; r++)
                for (int c = 0; c < grid.ColumnCount; c++)
                    values.Add(grid[c, r].Value);
            return values;
        }

        [Fact]
        public void CallListsArePagedFromCallHistory()
        {
            // The delete matches only ids 927000 to 927099 that also carry the p027- marker, so it
            // can run before and after the test without touching other rows.
            const string clean = "DELETE FROM callhistory3 WHERE idcallhistory3 BETWEEN 927000 AND 927099 AND (callerid LIKE 'p027-%' OR dialednumber LIKE 'p027-%')";
            Sql(clean);
            try
            {
                // 55 missed calls, older than any other row, so they fill the end of the second page.
                Sql("INSERT INTO callhistory3 (idcallhistory3, starttime, to_no, from_no, is_answ, callerid, dialednumber, duration) " +
                    "SELECT 927000 + i, timestamp '2001-01-01' + i * interval '1 minute', '102', '5550100', false, 'p027-m' || i, '102', interval '0' " +
                    "FROM generate_series(0, 54) i");
                // One answered outbound call from 102 and one answered call received by 102, each
                // marked with p027- in the field the other two lists show.
                Sql("INSERT INTO callhistory3 (idcallhistory3, starttime, to_no, from_no, is_answ, callerid, dialednumber, duration) VALUES " +
                    "(927090, '2001-01-01', '5550111', '102', true, '102', 'p027-o', interval '10 seconds'), " +
                    "(927091, '2001-01-01', '102', '5550122', true, 'p027-r', '102', interval '20 seconds')");
                F.TabControl tabs;
                using (UserMain main = Portal.Page("102", MenuFormatPick.MissedCalls, out tabs))
                {
                    F.DataGridView missed = Portal.Find<F.DataGridView>(tabs.TabPages[(int)MenuFormatPick.MissedCalls]);
                    // The missed list puts the oldest row last: row RowCount - 1 holds p027-m0 (i
                    // = 0, the earliest start time) and row RowCount - 55 holds p027-m54, so all
                    // 55 rows lie together at the end.
                    Assert.True(missed.RowCount >= 55);
                    Assert.Equal("p027-m0", missed[2, missed.RowCount - 1].Value);
                    Assert.Equal("p027-m54", missed[2, missed.RowCount - 55].Value);

                    // Selecting each tab and pumping events lets that page load its list before
                    // its cells are searched.
                    tabs.SelectedIndex = (int)MenuFormatPick.OuboundCalls;
                    F.Application.DoEvents();
                    Assert.Contains("p027-o", Cells(Portal.Find<F.DataGridView>(tabs.SelectedTab)));
                    tabs.SelectedIndex = (int)MenuFormatPick.ReceivedCalls;
                    F.Application.DoEvents();
                    Assert.Contains("p027-r", Cells(Portal.Find<F.DataGridView>(tabs.SelectedTab)));
                }
            }
            finally
            {
                Sql(clean);
            }
        }

        [Fact]
        public void PhoneBookEditsAndImportWriteTheProvisioningDirectories()
        {
            // Extension 101's desk phone uses a Polycom template: it gets a personal directory.
            Extension owner = (Extension)Portal.Ps.GetDNByNumber("101");
            // The device's template name and MAC decide the personal directory file checked later,
            // named after the MAC; Save stores the device before login.
            PhoneDevice phone = owner.CreatePhoneDevice();
            phone.MAC = "0004f2027101";
            phone.TemplateFilename = "polycom.ph.xml";
            owner.PhoneDevices = new[] { phone };
            owner.Save();
            F.TabControl tabs;
            using (UserMain main = Portal.Page("101", MenuFormatPick.PhoneBook, out tabs))
            {
                PhoneBookUserCtrl book = Portal.Find<PhoneBookUserCtrl>(main);
                F.ListView list = Portal.Find<F.ListView>(book, "phoneBookListView");
                // item finds a row by the first name in column 1, or returns null. fill builds a
                // dialog answer that types first name, last name and number, then confirms.
                Func<string, F.ListViewItem> item = first => list.Items.Cast<F.ListViewItem>().SingleOrDefault(i => i.SubItems[1].Text == first);
                Func<string, string, string, Func<F.Form, bool>> fill = (first, last, number) => dlg =>
                {
                    Portal.Find<F.TextBox>(dlg, "fNameTextBox").Text = first;
                    Portal.Find<F.TextBox>(dlg, "lNameTextBox").Text = last;
                    Portal.Find<F.TextBox>(dlg, "phoneTextBox").Text = number;
                    Portal.Find<F.Button>(dlg, "okButton").PerformClick();
                    return true;
                };
                // The same entry is added and then edited; only the number changes, and the new
                // number is read from column 3.
                Portal.Dialogs(() => book.OnAddButtonClick(null, EventArgs.Empty), fill("Ada", "Pbtest", "5550131"));
                item("Ada").Selected = true;
                Portal.Dialogs(() => book.OnEditButtonClick(null, EventArgs.Empty), fill("Ada", "Pbtest", "5550132"));
                Assert.Equal("5550132", item("Ada").SubItems[3].Text);

                string csv = Path.Combine(Path.GetTempPath(), "p027import.csv");
                // The import has a full row, a row without names and a row with a fourth field.
                // The four-field row must not appear, and the store must then hold two Pbtest
                // entries: the edited one and the first imported row.
                File.WriteAllLines(csv, new[] { "Bob,Pbtest,5550133", ",,5550134", "Cy,Pbtest,5550135,100" });
                book.AddItems(csv);
                File.Delete(csv);
                Assert.NotNull(item("Bob"));
                Assert.Null(item("Cy"));
                Assert.Equal(2, main.LoggedExtension.GetPhoneBookEntries().Count(e => e.LastName == "Pbtest"));

                string prov = Path.Combine(Portal.AppData, "Data/Http/Interface/provisioning");
                // Leaving the page for tab 0 comes before the files are read. The shared directory
                // must list a sample-store contact, and the personal one must hold the edited and
                // the imported numbers.
                tabs.SelectedIndex = 0;
                F.Application.DoEvents();
                Assert.Contains("Mary", File.ReadAllText(Path.Combine(prov, "gs_phonebook.xml")));
                string personal = File.ReadAllText(Path.Combine(prov, "0004f2027101-directory.xml"));
                Assert.Contains("5550132", personal);
                Assert.Contains("5550133", personal);

                // Both test entries are selected together, so one delete must remove every Pbtest
                // entry from the store.
                list.SelectedItems.Clear();
                item("Ada").Selected = true;
                item("Bob").Selected = true;
                book.OnDeleteButtonClick(null, EventArgs.Empty);
                Assert.DoesNotContain(main.LoggedExtension.GetPhoneBookEntries(), e => e.LastName == "Pbtest");
            }
        }

        [Fact]
        public void DeletedPhoneBookEntryLeavesThePersonalDirectory()
        {
            Extension owner = (Extension)Portal.Ps.GetDNByNumber("101");
            PhoneDevice phone = owner.CreatePhoneDevice();
            // A second device with its own MAC gets its own personal directory file, separate from
            // the previous test's file.
            phone.MAC = "0004f2027111";
            phone.TemplateFilename = "polycom.ph.xml";
            owner.PhoneDevices = new[] { phone };
            owner.Save();
            PhoneBookEntry entry = owner.CreatePhoneBookEntry();
            entry.FirstName = "Dee";
            entry.LastName = "Pbdel";
            entry.PhoneNumber = "5550141";
            entry.Save();
            string personal = Path.Combine(Portal.AppData, "Data/Http/Interface/provisioning", "0004f2027111-directory.xml");
            F.TabControl tabs;
            using (UserMain main = Portal.Page("101", MenuFormatPick.PhoneBook, out tabs))
            {
                PhoneBookUserCtrl book = Portal.Find<PhoneBookUserCtrl>(main);
                // Generating first puts the entry into the file, so its absence later is caused by
                // the delete.
                book.OnGenerateButtonClick(null, EventArgs.Empty);
                Assert.Contains("5550141", File.ReadAllText(personal));

                F.ListView list = Portal.Find<F.ListView>(book, "phoneBookListView");
                list.SelectedItems.Clear();
                list.Items.Cast<F.ListViewItem>().Single(i => i.SubItems[1].Text == "Dee").Selected = true;
                book.OnDeleteButtonClick(null, EventArgs.Empty);
                // After the delete, leaving the page must leave a directory file without the
                // deleted number.
                tabs.SelectedIndex = 0;
                F.Application.DoEvents();
                Assert.DoesNotContain("5550141", File.ReadAllText(personal));
            }
        }
    }
}
