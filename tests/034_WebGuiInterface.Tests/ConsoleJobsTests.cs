/*
 * Drives the administration console through its screens after a real login. LoggedInConsole is an
 * xUnit class fixture: it prepares the store, starts the main form on its own UI thread and logs
 * in as admin once. The fixture is shared by every test in ConsoleJobsTests, so store changes made
 * by one test remain for the next. Tests open screens through menu items or tree selection and
 * fill private controls found by name. They then check the store, or the text lists that OnUi and
 * OnScreen return, against translated error messages. OnUi, Field, SetParameter and WaitFor come
 * from ConsoleTests through the static using.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SOLLAVEX.Configuration;
using Xunit;
using F = System.Windows.Forms;
using static WebGuiInterface.Tests.ConsoleTests;

namespace WebGuiInterface.Tests
{
    // The console started from Main and logged in, for the screens' jobs.
    public class LoggedInConsole : IDisposable
    {
        /// <summary>
        /// The main form runs on the thread kept in ui, so the tests reach its controls through
        /// Invoke or OnUi.
        /// </summary>
        public readonly MainForm Form;
        readonly Thread ui;

        public LoggedInConsole()
        {
            SetParameter("APPPATH", AppDir);   // opens the test store first
            // Extension 201 is created only when absent. Later tests open it, make it the OPERATOR
            // and look for it in the support bundle's database dump.
            if (PhoneSystem.Root.GetDNByNumber("201") == null)
            {
                Extension ext = PhoneSystem.Root.GetTenants()[0].CreateExtension("201");
                ext.FirstName = "Jobs";
                ext.Save();
            }
            Form = Start(out ui);
            Form.Invoke(new Action(() => CloseBoxes(Form)));
            OnUi(Form, () =>
            {
                LoginForm login = Form.Controls.OfType<LoginForm>().Single();
                // The login uses admin/admin; the password tests restore WEBSERVERPASS to admin in
                // their finally blocks so this login stays valid.
                Field<F.TextBox>(login, "userNameTextBox").Text = "admin";
                Field<F.TextBox>(login, "passwordTextBox").Text = "admin";
                Field<F.Button>(login, "LoginButton").PerformClick();
            });
        }

        // Selects the tree node whose tag matches, which opens its screen.
        public List<string> SelectNode(Func<NodeTag, bool> match)
        {
            MainForm form = Form;
            return OnUi(form, () =>
            {
                // This is an iterative depth-first walk that uses a stack and covers nested nodes.
                // The first node whose NodeTag matches is selected, and no match at all throws.
                Stack<F.TreeNode> todo = new Stack<F.TreeNode>(form.mainTreeView.Nodes.Cast<F.TreeNode>());
                while (todo.Count > 0)
                {
                    F.TreeNode n = todo.Pop();
                    if (n.Tag is NodeTag && match((NodeTag)n.Tag))
                    {
                        // Clearing the selection first makes the next assignment a real change
                        // even when the node is already selected, so its screen opens again.
                        form.mainTreeView.SelectedNode = null;
                        form.mainTreeView.SelectedNode = n;
                        return;
                    }
                    foreach (F.TreeNode c in n.Nodes) todo.Push(c);
                }
                throw new InvalidOperationException("no such node");
            });
        }

        // Runs action with the screen the main panel shows.
        public List<string> OnScreen<T>(Action<T> action) where T : F.Control
        {
            // Single fails unless the main panel holds exactly one control of type T.
            return OnUi(Form, () => action(Form.mainPanel.Controls.OfType<T>().Single()));
        }

        public void Dispose()
        {
            // The form is closed on its own thread through Invoke; the join then waits at most ten
            // seconds for that thread to end.
            Form.Invoke(new Action(Form.Close));
            ui.Join(10000);
        }
    }

    /// <summary>
    /// All tests here share one LoggedInConsole, which is created before the first test and
    /// disposed after the last.
    /// </summary>
    public class ConsoleJobsTests : IClassFixture<LoggedInConsole>
    {
        readonly LoggedInConsole console;

        public ConsoleJobsTests(LoggedInConsole console)
        {
            this.console = console;
        }

        [Fact]
        public void GeneratesTheSupportBundle()
        {
            MainForm form = console.Form;
            // Going back one second covers file-time rounding, so a bundle written at once still
            // counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            List<string> boxes = OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "hlpGenSupportInf"), EventArgs.Empty));
            string bundle = null;
            // A bundle counts as ready only once ZipFile can open it. While it is still being
            // written, the open throws and WaitFor tries again.
            WaitFor(() =>
            {
                bundle = System.IO.Directory.GetFiles(System.IO.Path.GetTempPath(), "BRIVOLIAInfo_*.zip")
                    .FirstOrDefault(f => System.IO.File.GetLastWriteTime(f) >= start);
                if (bundle == null)
                    return false;
                try { using (new ICSharpCode.SharpZipLib.Zip.ZipFile(bundle)) return true; }
                catch (Exception) { return false; }
            });
            // On failure, the message lists the texts OnUi returned.
            Assert.True(bundle != null, string.Join(" | ", boxes));
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(bundle))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry log = zip.GetEntry("LogFiles/BRIVOLIAPhoneSystem.log");
                Assert.NotNull(log);
                using (var reader = new System.IO.StreamReader(zip.GetInputStream(log)))
                    Assert.Contains("server started", reader.ReadToEnd());
                // The dump's folder inside the archive varies, so the entry is found by the name
                // ending Db.xml. It must hold extension 201 from the fixture.
                ICSharpCode.SharpZipLib.Zip.ZipEntry db = zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Single(e => e.Name.EndsWith("Db.xml"));
                using (var reader = new System.IO.StreamReader(zip.GetInputStream(db)))
                    Assert.Contains("number=\"201\"", reader.ReadToEnd());
            }
            System.IO.File.Delete(bundle);
        }

        [Fact]
        public void AScreenReplacedInThePanelIsDisposedWithItsGrid()
        {
            MainForm form = console.Form;
            // The billing screen is opened twice; the second opening replaces the first, which
            // must then be disposed.
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "billMenuItem"), EventArgs.Empty)));
            BillingInf billing = null;
            console.OnScreen<BillingInf>(bill => billing = bill);
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "billMenuItem"), EventArgs.Empty)));
            Assert.True(billing.IsDisposed);
        }
    

        [Fact]
        public void ChangesTheAdminPasswordAndRefusesAMismatchedConfirmation()
        {
            MainForm form = console.Form;
            // The mail sender, operator 201 and at least one special menu are set up before the
            // credentials screen opens; the first-password test repeats this setup.
            SetParameter("MLFROMADDR", "pbx@example.org");
            SetParameter("OPERATOR", "201");
            Tenant tenant = PhoneSystem.Root.GetTenants()[0];
            if (tenant.GetSpecialMenus().Length == 0)
            {
                SpecialMenu menu = tenant.CreateSpecialMenu();
                menu.Number = "999";
                menu.Save();
            }
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "admCredMenuItem"), EventArgs.Empty)));
            try
            {
                List<string> boxes = console.OnScreen<GenSettings>(gen =>
                {
                    Field<F.TextBox>(gen, "oldPaswTextBox").Text = "admin";
                    Field<F.TextBox>(gen, "newPassTextBox").Text = "newsecret";
                    Field<F.TextBox>(gen, "confPassTextBox").Text = "other";
                    Field<F.Button>(gen, "applyButon").PerformClick();
                });
                // A confirmation that differs from the new password must show the invalidpass text
                // and leave the stored password at admin.
                Assert.Contains(Base_Controls.Language.GetTranslation("gensett.admcred.gr1.invalidpass"), boxes);
                Assert.Equal("admin", PhoneSystem.Root.GetParameterByName("WEBSERVERPASS").Value);

                boxes = console.OnScreen<GenSettings>(gen =>
                {
                    Field<F.TextBox>(gen, "oldPaswTextBox").Text = "admin";
                    Field<F.TextBox>(gen, "newPassTextBox").Text = "newsecret";
                    Field<F.TextBox>(gen, "confPassTextBox").Text = "newsecret";
                    Field<F.Button>(gen, "applyButon").PerformClick();
                });
                Assert.True(PhoneSystem.Root.GetParameterByName("WEBSERVERPASS").Value == "newsecret", string.Join(" | ", boxes));
            }
            finally
            {
                // Restores the password the fixture logs in with, even when an assertion fails.
                SetParameter("WEBSERVERPASS", "admin");
            }
        }

        [Fact]
        public void SetsAFirstAdminPasswordWhenNoneIsStored()
        {
            MainForm form = console.Form;
            SetParameter("MLFROMADDR", "pbx@example.org");
            SetParameter("OPERATOR", "201");
            Tenant tenant = PhoneSystem.Root.GetTenants()[0];
            if (tenant.GetSpecialMenus().Length == 0)
            {
                SpecialMenu menu = tenant.CreateSpecialMenu();
                menu.Number = "999";
                menu.Save();
            }
            // Removes the stored password so the screen starts from the case where none is stored.
            PhoneSystem.Root.GetParameterByName("WEBSERVERPASS").Delete();
            try
            {
                Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "admCredMenuItem"), EventArgs.Empty)));
                // Applying with every field empty must give no message naming GenSettings and must
                // store nothing.
                List<string> boxes = console.OnScreen<GenSettings>(gen => Field<F.Button>(gen, "applyButon").PerformClick());
                Assert.Empty(boxes.Where(b => b.Contains("GenSettings")));
                Assert.Null(PhoneSystem.Root.GetParameterByName("WEBSERVERPASS"));

                boxes = console.OnScreen<GenSettings>(gen =>
                {
                    // No old password is entered; with none stored, a matching new password and
                    // confirmation are enough.
                    Field<F.TextBox>(gen, "newPassTextBox").Text = "first";
                    Field<F.TextBox>(gen, "confPassTextBox").Text = "first";
                    Field<F.Button>(gen, "applyButon").PerformClick();
                });
                Parameter pass = PhoneSystem.Root.GetParameterByName("WEBSERVERPASS");
                Assert.True(pass != null && pass.Value == "first", string.Join(" | ", boxes));
            }
            finally
            {
                SetParameter("WEBSERVERPASS", "admin");
            }
        }
    


        [Fact]
        public void PhoneKeysStayDisabledInTheFreeVersion()
        {
            Assert.Empty(console.SelectNode(t => t.NodeValue is Extension && ((Extension)t.NodeValue).Number == "201"));
            console.OnScreen<EditExtension>(edit =>
            {
                // The key controls sit in the blfGroupBox of the edit screen's private
                // _provisionExt part.
                F.Control keys = Field<F.Control>(Field<object>(edit, "_provisionExt"), "blfGroupBox");
                // NotEmpty keeps Assert.All from passing on an empty group; picture boxes are left
                // out of the disabled check.
                Assert.NotEmpty(keys.Controls);
                Assert.All(keys.Controls.Cast<F.Control>().Where(c => !(c is F.PictureBox)), c => Assert.False(c.Enabled, c.Name));
            });
        }
    

        [Fact]
        public void BlacklistsACallerAndRefusesAnEmptyNumber()
        {
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.BlackList));
            // add opens the blacklist dialog over the screen, fills the given number and the
            // description spam, presses OK, and returns the texts OnScreen gathered.
            Func<string, List<string>> add = number => console.OnScreen<BlackList>(list =>
            {
                using (AddBlacklistEntry dialog = new AddBlacklistEntry(list, null))
                {
                    dialog.Show();
                    Field<F.TextBox>(dialog, "numberTextBox").Text = number;
                    Field<F.TextBox>(dialog, "descTextBox").Text = "spam";
                    Field<F.Button>(dialog, "okButton").PerformClick();
                }
            });
            // A number made of only a space counts as empty and is refused.
            Assert.Contains(Base_Controls.Language.GetTranslation("editext.blacklst.emptyblkerr"), add(" "));
            Assert.Empty(add("0900123"));
            // The private apply handler is invoked through reflection to commit the list to the
            // store.
            Assert.Empty(console.OnScreen<BlackList>(list => typeof(BlackList).GetMethod("OnApplyButtonClick",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { null, EventArgs.Empty })));
            // Blacklist entries are stored as tenant properties whose names start with BLACKLIST_,
            // and exactly one must exist.
            TenantProperty entry = PhoneSystem.Root.GetTenants()[0].GetProperties().Single(p => p.Name.StartsWith("BLACKLIST_"));
            Assert.Equal("0900123", entry.Value);
            Assert.Equal("spam", entry.Description);
        }
    

        [Fact]
        public void ServerActivityLogShowsTheLogAndItsNewEntries()
        {
            // Each row is read as its subitem texts joined by spaces.
            Func<string[]> rows = () =>
            {
                string[] texts = null;
                console.OnScreen<ServerStatus>(status => texts = Field<F.ListView>(status, "srvStatListView").Items.Cast<F.ListViewItem>()
                    .Select(i => string.Join(" ", i.SubItems.Cast<F.ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray());
                return texts;
            };
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.ServerStatus));
            Assert.Contains(rows(), r => r.Contains("server started"));

            // A new entry is appended straight to the log file in the log's own line form.
            System.IO.File.AppendAllText(System.IO.Path.Combine(AppDir, "Data", "Logs", "BRIVOLIAPhoneSystem.log"), "12:00:02|PhoneSystem:call ended<br>");
            // Calling the toolbar handler through reflection reloads the list, which must then
            // show the appended entry.
            Assert.Empty(console.OnScreen<ServerStatus>(status => typeof(ServerStatus).GetMethod("OnToolButtonClick",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(status, new object[] { null, EventArgs.Empty })));
            Assert.Contains(rows(), r => r.Contains("call ended"));
        }
    

        [Fact]
        public void AddsAPhonebookEntryAndRefusesOneWithoutName()
        {
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.PhoneBook));
            Func<string, List<string>> add = first => console.OnScreen<Phonebook>(book =>
            {
                using (AddPhoneEntry dialog = new AddPhoneEntry(book))
                {
                    dialog.Show();
                    Field<F.TextBox>(dialog, "fNameTextBox").Text = first;
                    Field<F.TextBox>(dialog, "phoneTextBox").Text = "5551234";
                    Field<F.Button>(dialog, "okButton").PerformClick();
                }
            });
            // An empty first name is refused with the fielderr text and nothing is stored; the
            // same number with Bob is then accepted.
            Assert.Contains(Base_Controls.Language.GetTranslation("phonebook.add.fielderr"), add(""));
            Assert.DoesNotContain(PhoneSystem.Root.GetTenants()[0].GetPhoneBookEntries(), e => e.PhoneNumber == "5551234");
            Assert.Empty(add("Bob"));
            PhoneBookEntry entry = PhoneSystem.Root.GetTenants()[0].GetPhoneBookEntries().Single(e => e.PhoneNumber == "5551234");
            Assert.Equal("Bob", entry.FirstName);
        }
    

        [Fact]
        public void AddsARingGroupAndRefusesOneWithoutName()
        {
            MainForm form = console.Form;
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "addRingGrMenuItem"), EventArgs.Empty)));
            Func<string, List<string>> apply = name => console.OnScreen<RingGroupUI>(group =>
            {
                // Number 810 is filled on every apply, so only the name differs between the
                // refused attempt and the accepted one.
                Field<F.TextBox>(group, "virMachNoTextBox").Text = "810";
                Field<F.TextBox>(group, "nameTextBox").Text = name;
                Field<F.Button>(group, "applyButton").PerformClick();
            });
            Assert.Contains(Base_Controls.Language.GetTranslation("ringgr.emptyname"), apply(""));
            Assert.Empty(console.OnScreen<RingGroupUI>(group =>
            {
                // Adds the first listed extension as a member, so the group saved below has
                // exactly one member.
                Field<F.ListBox>(group, "extListBox").SelectedIndex = 0;
                Field<F.Button>(group, "addExtButton").PerformClick();
            }));
            List<string> boxes = apply("Support");
            RingGroup added = PhoneSystem.Root.GetTenants()[0].GetRingGroups().SingleOrDefault(r => r.Name == "Support");
            Assert.True(added != null, string.Join(" | ", boxes));
            Assert.Equal("810", added.Number);
            Assert.Single(added.Members);
        }
    

        [Fact]
        public void EditsAGatewayLineAndRefusesZeroCalls()
        {
            Assert.Empty(console.SelectNode(t => t.NodeValue is ExternalLine && ((ExternalLine)t.NodeValue).Number == "10000"));
            Func<string, List<string>> save = calls => console.OnScreen<EditExternalLine>(edit =>
            {
                // boxes[0] holds the external number and boxes[4] the number of simultaneous
                // calls.
                F.TextBox[] boxes = Field<Gizmox.WebGUI.Forms.TextBox[]>(edit, "boxes");
                boxes[0].Text = "0201234567";
                boxes[4].Text = calls;
                Field<F.Button>(edit, "saveButton").PerformClick();
            });
            // 0 lies outside the allowed range of 1 to 256 and is refused, so the line keeps 1.
            Assert.Contains("The number of simultaneous calls must be between 1 and 256", save("0"));
            ExternalLine line = (ExternalLine)PhoneSystem.Root.GetDNByNumber("10000");
            // line is fetched once and checked again after the second save, so the store must
            // update this same object in place.
            Assert.Equal(1, line.SimultaneousCalls);
            Assert.Empty(save("2"));
            Assert.Equal(2, line.SimultaneousCalls);
            Assert.Equal("0201234567", line.ExternalNumber);
        }
    }
}
