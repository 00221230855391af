/*
 * Drives the extension screens of a console that a shared fixture keeps logged in, one behaviour
 * per test. Each test first prepares store objects directly through PhoneSystem.Root. It then
 * opens the extension list from the tree, selects rows and clicks toolbar buttons, and fills the
 * screens' private controls found by reflection. It checks two things: the message boxes collected
 * by the ConsoleTests helpers, and what the store then holds. Tests share one console and one
 * store, so each uses its own extension numbers and deletes leftovers before starting, and Dispose
 * holds the next test back until background saves have finished.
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
    // The extension screens' jobs (list, add, edit, delete, forwarding, hours, provisioning, CSV import, groups).
    public class Jobs_Extensions : IClassFixture<LoggedInConsole>, IDisposable
    {
        /// <summary>
        /// The fixture holding the logged-in console; xUnit creates it once for the whole class and
        /// hands the same instance to every test.
        /// </summary>
        readonly LoggedInConsole console;

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so the only state carried
        /// between tests is the fixture and the store.
        /// </summary>
        public Jobs_Extensions(LoggedInConsole console)
        {
            this.console = console;
        }

        // Each test ends once the console's background saves are done (no progress window left)
        // and its tree has taken in the store's changes (on its 4 s timer).
        public void Dispose()
        {
            // Runs on the UI thread through Invoke, because the open forms and the form's
            // updatedObj and delObj collections belong to that thread. The result of WaitFor is
            // ignored, so after ten seconds of pending work Dispose simply returns.
            WaitFor(() => (bool)console.Form.Invoke(new Func<bool>(() => !F.Application.OpenForms.OfType<ProgressBarForm>().Any()
                && Field<System.Collections.ICollection>(console.Form, "updatedObj").Count == 0 && Field<System.Collections.ICollection>(console.Form, "delObj").Count == 0)));
        }

        /// <summary>
        /// Null when no DN has the number, and also when the DN found is not an Extension, because
        /// of the as cast.
        /// </summary>
        static Extension Ext(string number)
        {
            return PhoneSystem.Root.GetDNByNumber(number) as Extension;
        }

        // A fresh extension with its own number (any one left by an earlier run is removed first).
        static Extension NewExt(string number, string first)
        {
            if (Ext(number) != null)
                Ext(number).Delete();
            // Created in the first tenant, with the AuthID set to the number itself, and saved
            // before the default profiles are added by the next call.
            Extension ext = FirstTenant.CreateExtension(number);
            ext.FirstName = first;
            ext.AuthID = number;
            ext.Save();
            // The five forwarding profiles that every extension gets when it is added or imported.
            Utilities.CreateDefProfiles(ext, ExtProfileStatus.Available);
            return ext;
        }

        /// <summary>
        /// Finds the first instance method, public or not, with that name and the same parameter
        /// count. Call(dialog, "okButton_Click", null, EventArgs.Empty) passes two arguments and so
        /// matches the two-parameter handler. With no match, First throws; exceptions from the
        /// invoked method arrive wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }

        // Opens the extension list from the tree.
        List<string> OpenList()
        {
            // The tree and its nodes are only touched inside OnUi, on the console's UI thread.
            MainForm form = console.Form;
            return OnUi(form, () =>
            {
                // Searches only the top-level nodes and their direct children, and takes the first
                // ExtNode whose NodeValue is null.
                F.TreeNode node = form.mainTreeView.Nodes.Cast<F.TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<F.TreeNode>()))
                    .First(n => n.Tag is NodeTag && ((NodeTag)n.Tag).TypeOfNode == NodeType.ExtNode && ((NodeTag)n.Tag).NodeValue == null);
                // Clearing the selection first makes the next assignment a real change even when
                // the node is already selected, so the screen opens again.
                form.mainTreeView.SelectedNode = null;
                form.mainTreeView.SelectedNode = node;
            });
        }

        // Selects the rows of the given numbers in the extension list and clicks a toolbar button.
        List<string> ClickOnList(string button, params string[] numbers)
        {
            return console.OnScreen<ExtensionsView>(view =>
            {
                // Every row is set, not only the wanted ones, so rows left selected by an earlier
                // step are deselected; with no numbers given, nothing stays selected. Column 1
                // holds the extension number.
                foreach (F.ListViewItem item in Field<F.ListView>(view, "extListView").Items)
                    item.Selected = numbers.Contains(item.SubItems[1].Text);
                // The toolbar button is fetched by its field name and passed as the sender, as a
                // real click would do.
                view.OnToolButtonClick(Field<object>(view, button), EventArgs.Empty);
            });
        }

        [Fact]
        public void ListsTheExtensions()
        {
            NewExt("310", "Listed").LastName = "Row";
            Ext("310").EmailAddress = "row@example.org";
            Ext("310").Save();
            // An empty list means opening the screen raised no message box.
            Assert.Empty(OpenList());
            console.OnScreen<ExtensionsView>(view =>
            {
                F.ListViewItem row = Field<F.ListView>(view, "extListView").Items.Cast<F.ListViewItem>().Single(i => i.SubItems[1].Text == "310");
                // Columns 2, 3 and 4 of a row hold the first name, last name and email address.
                Assert.Equal(new[] { "Listed", "Row", "row@example.org" }, new[] { row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text });
            });
        }

        [Fact]
        public void DeletesAnExtensionButNotTheOperator()
        {
            NewExt("311", "Operator");
            NewExt("312", "Leaving");
            // Makes 311 the operator for this test only; the finally block puts OPERATOR back to
            // 201 even when an assertion fails, because later tests share the store.
            SetParameter("OPERATOR", "311");
            try
            {
                Assert.Empty(OpenList());
                // Both rows are deleted in one click: 312 must go, while 311 is refused.
                List<string> boxes = ClickOnList("deleteExtToolBtn", "311", "312");
                // The expected text is the translated message with its %%ext%% placeholder
                // replaced by the refused number.
                Assert.Contains(Base_Controls.Language.GetTranslation("extview.errOpext").Replace("%%ext%%", "311"), boxes);
                Assert.Null(Ext("312"));
                Assert.NotNull(Ext("311"));
                console.OnScreen<ExtensionsView>(view => Assert.DoesNotContain(
                    Field<F.ListView>(view, "extListView").Items.Cast<F.ListViewItem>(), i => i.SubItems[1].Text == "312"));
            }
            finally
            {
                SetParameter("OPERATOR", "201");
            }
        }

        [Fact]
        public void EditsAnExtensionAndRefusesANumberStartingWithZero()
        {
            NewExt("313", "Before");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("editExtToolBarButton", "313"));
            List<string> boxes = console.OnScreen<EditExtension>(edit =>
            {
                // A number starting with zero must be refused before anything is stored.
                Field<F.TextBox>(edit, "dnTextBox").Text = "013";
                Field<F.Button>(edit, "okButton").PerformClick();
            });
            Assert.Contains(Base_Controls.Language.GetTranslation("editext.invalidextnumber"), boxes);
            Assert.Null(PhoneSystem.Root.GetDNByNumber("013"));

            // After the refusal the edit screen stays open, so the same screen is filled again.
            boxes = console.OnScreen<EditExtension>(edit =>
            {
                Field<F.TextBox>(edit, "dnTextBox").Text = "314";
                Field<F.TextBox>(edit, "firstNameTextBox").Text = "After";
                Field<F.Button>(edit, "okButton").PerformClick();
            });
            // The save runs in the background, so the new number appears only after a delay.
            WaitFor(() => Ext("314") != null);
            Assert.True(Ext("314") != null, string.Join(" | ", boxes));
            Assert.Equal("After", Ext("314").FirstName);
            // The old number is gone, so renumbering moves the extension rather than copying it.
            Assert.Null(Ext("313"));
            console.OnScreen<ExtensionsView>(view => Assert.Contains(
                Field<F.ListView>(view, "extListView").Items.Cast<F.ListViewItem>(), i => i.SubItems[1].Text == "314"));
        }

        [Fact]
        public void AddsAnExtensionWithVoicemailAndOptionsAndRefusesALettersPin()
        {
            // Removed directly rather than through NewExt, because this test creates 315 through
            // the add screen.
            if (Ext("315") != null)
                Ext("315").Delete();
            MainForm form = console.Form;
            // Opens the add-extension screen through the menu handler, with the menu item field as
            // the sender.
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "addExtensionItem"), EventArgs.Empty)));
            // Every attempt fills the same fields and clicks Apply; only the number and the PIN
            // change between attempts.
            Action<EditExtension, string, string> fill = (edit, number, pin) =>
            {
                Field<F.TextBox>(edit, "dnTextBox").Text = number;
                Field<F.TextBox>(edit, "firstNameTextBox").Text = "Vera";
                Field<F.TextBox>(edit, "emailTextBox").Text = "vera@example.org";
                Field<F.TextBox>(edit, "authIDTextBox").Text = "vera315";
                Field<F.TextBox>(edit, "authPasswordTextBox").Text = "s3cretpass";
                Field<F.CheckBox>(edit, "vmailEncheckBox").Checked = true;
                Field<F.TextBox>(edit, "pinNoTextBox").Text = pin;
                Field<F.CheckBox>(edit, "callerIDCheckBox").Checked = true;
                Field<F.ComboBox>(edit, "emOptComboBox").SelectedIndex = 2;
                Field<F.ComboBox>(edit, "dTimeComboBox").SelectedIndex = 1;
                Field<F.CheckBox>(edit, "pbxCheckBox").Checked = true;
                Field<F.TextBox>(edit, "callerIDTextBox").Text = "5550100";
                Field<F.Button>(edit, "applyButton").PerformClick();
            };
            // Number 201 is refused as a duplicate, and the next line checks that exactly one
            // extension 201 still exists.
            Assert.Contains("An extension with the same number already exists. Please choose another extension number",
                console.OnScreen<EditExtension>(edit => fill(edit, "201", "4711")));
            Assert.Single(FirstTenant.GetExtensions(), e => e.Number == "201");
            // A PIN containing letters is refused; the expected message joins two translations
            // with a space.
            List<string> boxes = console.OnScreen<EditExtension>(edit => fill(edit, "315", "12ab"));
            Assert.Contains(Base_Controls.Language.GetTranslation("Please enter valid values for") + " " +
                Base_Controls.Language.GetTranslation("editext.gen.grp3.pinnum"), boxes);
            Assert.Null(Ext("315"));

            // The third attempt on the same screen has valid values and is stored.
            boxes = console.OnScreen<EditExtension>(edit => fill(edit, "315", "4711"));
            WaitFor(() => Ext("315") != null);
            Extension ext = Ext("315");
            Assert.True(ext != null, string.Join(" | ", boxes));
            Assert.Equal(new object[] { "Vera", "vera@example.org", "vera315", "s3cretpass", "4711", "5550100" },
                new object[] { ext.FirstName, ext.EmailAddress, ext.AuthID, ext.AuthPassword, ext.VMPIN, ext.OutboundCallerID });
            Assert.True(ext.Enabled && ext.VMEnabled && ext.VMPlayCallerID && ext.DeliverAudio);
            // The combo box indexes map straight to the stored enum values: index 2 gives
            // VMEmailOptions 2, and index 1 gives VMPlayMsgDateTime 1.
            Assert.Equal(2, (int)ext.VMEmailOptions);
            Assert.Equal(1, (int)ext.VMPlayMsgDateTime);
        }

        [Fact]
        public void ForwardsUnansweredCallsToAnExternalNumberAndRefusesAnEmptyOne()
        {
            NewExt("320", "Forward");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("editExtToolBarButton", "320"));
            // The forwarding tab is selected in a separate step before its controls are filled.
            Assert.Empty(console.OnScreen<EditExtension>(edit => Field<F.TabControl>(edit, "tabControl1").SelectedIndex = 1));
            Func<string, List<string>> save = number => console.OnScreen<EditExtension>(edit =>
            {
                AdvancedFwRules fw = Field<AdvancedFwRules>(edit, "_advFwRules");
                Field<F.TextBox>(fw, "noAnswTimeout").Text = "25";
                Field<F.RadioButton>(fw, "skypeAvNoAnswRadioButton").Checked = true;
                Field<F.TextBox>(fw, "skypeAvNoAnswTextBox").Text = number;
                Field<F.Button>(edit, "applyButton").PerformClick();
            });
            // A single space counts as an empty number and is refused.
            Assert.Contains(Base_Controls.Language.GetTranslation("Please Enter a valid External number"), save(" "));
            // The Available profile is one of the default profiles that NewExt creates.
            Func<FwdProfile> available = () => Ext("320").FwdProfiles.Single(p => p.Name == "Available");
            Assert.Empty(available().ForwardingRules);

            // The first valid save returns no box; the rules then appear asynchronously.
            Assert.Empty(save("0711555"));
            WaitFor(() => available().ForwardingRules.Length > 0);
            // The test expects the no-answer rule to forward to type Mobile, with the number in
            // External.
            ExtensionRule noAnswer = available().ForwardingRules.First(r => r.Conditions.Condition.Type == RuleConditionType.NoAnswer);
            Assert.Equal(DestinationType.Mobile, noAnswer.Forward.To);
            Assert.Equal("0711555", noAnswer.Forward.External);
            // The timeout is stored as a string property of the extension, under the name taken
            // from ExtAvailableTimeout.
            Assert.Equal("25", Ext("320").GetPropertyByName(WallBoard.Utils.ParameterDefinitions.ExtAvailableTimeout.Name).Value);
        }

        [Fact]
        public void AddsAnExceptionRuleToSeveralExtensionsAndRefusesAnEmptyCaller()
        {
            NewExt("321", "Exc");
            NewExt("322", "Exc");
            Assert.Empty(OpenList());
            // With two rows selected, one edit screen changes both extensions; the loop below
            // checks each of them.
            Assert.Empty(ClickOnList("editExtToolBarButton", "321", "322"));
            Assert.Empty(console.OnScreen<EditExtension>(edit =>
                Field<F.TabControl>(edit, "tabControl1").SelectedTab = Field<F.TabPage>(edit, "extExceptionTabPage")));
            Func<string, List<string>> add = caller => console.OnScreen<EditExtension>(edit =>
            {
                // The dialog is built directly over the screen's _excRules and extension 321. It
                // is opened with Show rather than ShowDialog so the call returns and its fields
                // can be filled within the same UI call; the using block disposes it.
                using (AddExceptionRule dialog = new AddExceptionRule(Field<ExceptionRules>(edit, "_excRules"), Ext("321"), null))
                {
                    dialog.Show();
                    Field<F.TextBox>(dialog, "callsFromCallerTextBox").Text = caller;
                    Field<F.ComboBox>(dialog, "hoursComboBox").SelectedIndex = 1;
                    Field<F.RadioButton>(dialog, "externalNoRadioButton").Checked = true;
                    Field<F.TextBox>(dialog, "externalNoTextBox").Text = "0711999";
                    Field<F.Button>(dialog, "okButton").PerformClick();
                }
            });
            // An empty caller is refused before anything reaches the store.
            Assert.Contains(Base_Controls.Language.GetTranslation("Please Enter a valid caller id"), add(""));
            Assert.Empty(add("0900111"));
            // The rule reaches the store only when the edit screen's Apply is clicked.
            Assert.Empty(console.OnScreen<EditExtension>(edit => Field<F.Button>(edit, "applyButton").PerformClick()));
            foreach (string number in new[] { "321", "322" })
            {
                WaitFor(() => Ext(number).OverrideProfile != null);
                ExtensionRule rule = Ext(number).OverrideProfile.ForwardingRules.Single();
                // The rule's Data holds the caller number, and Forward.External holds the target
                // number.
                Assert.Equal(new[] { "0900111", "0711999" }, new[] { rule.Data, rule.Forward.External });
                Assert.Equal(DestinationType.External, rule.Forward.To);
            }
        }

        [Fact]
        public void SetsCustomOfficeHoursAndRefusesSpecificHoursWithoutRanges()
        {
            NewExt("323", "Hours");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("editExtToolBarButton", "323"));
            List<string> boxes = console.OnScreen<EditExtension>(edit =>
            {
                Field<F.TabControl>(edit, "tabControl1").SelectedTab = Field<F.TabPage>(edit, "officeHoursTabPage");
                // Choosing specific hours while no ranges are set up must be refused.
                Field<F.RadioButton>(Field<ExtCustomHours>(edit, "_hoursUserCtrl"), "specificOffHrsRadioButton").Checked = true;
                Field<F.Button>(edit, "applyButton").PerformClick();
            });
            Assert.Contains(Base_Controls.Language.GetTranslation("editext.officehrs.offhrserr"), boxes);
            // The refusal leaves no CustomHours profile behind.
            Assert.DoesNotContain(Ext("323").FwdProfiles, p => p.Name == "CustomHours");

            console.OnScreen<EditExtension>(edit =>
            {
                ExtCustomHours hours = Field<ExtCustomHours>(edit, "_hoursUserCtrl");
                Field<F.Button>(hours, "configSpecificHrsButton").PerformClick(); // its dialog is closed unanswered
            });
            boxes = console.OnScreen<EditExtension>(edit =>
            {
                // The dialog works on the control's own _hoursRangeOffice list, so the range added
                // here is what the following Apply saves.
                using (SetUpSpecificHours dialog = new SetUpSpecificHours(Field<List<HourRangeLocal>>(Field<ExtCustomHours>(edit, "_hoursUserCtrl"), "_hoursRangeOffice"), "", false))
                {
                    dialog.Show();
                    // The M pickers and addMButton add an 8 to 17 range, which the asserts below
                    // expect on Monday.
                    Field<F.DateTimePicker>(dialog, "fromMTimePicker").Value = new DateTime(2026, 1, 5, 8, 0, 0);
                    Field<F.DateTimePicker>(dialog, "toMTimePicker").Value = new DateTime(2026, 1, 5, 17, 0, 0);
                    Field<F.Button>(dialog, "addMButton").PerformClick();
                    Field<F.Button>(dialog, "okButton").PerformClick();
                }
                Field<F.Button>(edit, "applyButton").PerformClick();
            });
            WaitFor(() => Ext("323").FwdProfiles.Any(p => p.Name == "CustomHours"));
            FwdProfile custom = Ext("323").FwdProfiles.FirstOrDefault(p => p.Name == "CustomHours");
            Assert.True(custom != null, string.Join(" | ", boxes));
            // The first rule of the CustomHours profile holds exactly one range.
            HoursRange range = custom.ForwardingRules[0].HoursRanges.Single();
            Assert.Equal(DayOfWeek.Monday, range.DayOfWeek);
            Assert.Equal(new[] { 8, 17 }, new[] { range.StartTime.Hour, range.EndTime.Hour });
        }

        [Fact]
        public void ProvisionsAPhoneAndRefusesABadMacAddress()
        {
            // The console reads phone templates from its install folder (AppDir), so the generic
            // template is copied there from the repository's install tree. That tree is found five
            // levels up from the test output.
            string phones = System.IO.Path.Combine(AppDir, "Data", "Templates", "phones");
            System.IO.Directory.CreateDirectory(phones);
            System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../install/Data/Templates/phones/GenericSipPhone.xml"),
                System.IO.Path.Combine(phones, "GenericSipPhone.xml"), true);
            NewExt("324", "Phone");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("editExtToolBarButton", "324"));
            Func<string, List<string>> save = mac => console.OnScreen<EditExtension>(edit =>
            {
                Field<F.TabControl>(edit, "tabControl1").SelectedTab = Field<F.TabPage>(edit, "provisionTabPage");
                object prov = Field<object>(edit, "_provisionExt");
                Field<F.TextBox>(prov, "macTextBox").Text = mac;
                F.ComboBox model = Field<F.ComboBox>(prov, "modelComboBox");
                // The model is chosen by its display text.
                model.SelectedItem = model.Items.Cast<object>().Single(i => i.ToString() == "Generic SIP Phone");
                Field<F.ComboBox>(prov, "interfaceComboBox").SelectedIndex = 0;
                Field<F.Button>(edit, "applyButton").PerformClick();
            });
            // The letter G makes the MAC address invalid, so it is refused and no device is
            // stored.
            Assert.Contains(Base_Controls.Language.GetTranslation("Please enter valid values for") + " " + Base_Controls.Language.GetTranslation("editext.macaddr"),
                save("00:11:22:33:44:5G"));
            Assert.Empty(Ext("324").PhoneDevices);

            List<string> boxes = save("00:11:22:33:44:55");
            WaitFor(() => Ext("324").PhoneDevices.Length > 0);
            Assert.True(Ext("324").PhoneDevices.Length == 1, string.Join(" | ", boxes));
            PhoneDevice device = Ext("324").PhoneDevices[0];
            // The MAC is stored without colons (00:11:22:33:44:55 becomes 001122334455), together
            // with the template file name.
            Assert.Equal(new[] { "001122334455", "GenericSipPhone.xml" }, new[] { device.MAC, device.TemplateFilename });
            // The provisioning file is written under AppDir, in Data/Http/Interface/provisioning,
            // with the name the device record gives; it appears asynchronously.
            string file = System.IO.Path.Combine(AppDir, "Data", "Http", "Interface", "provisioning", device.ProvisioningFilename);
            WaitFor(() => System.IO.File.Exists(file));
            Assert.Contains("account.extension=324", System.IO.File.ReadAllText(file));
        }

        [Fact]
        public void MoreBlfKeysAreSavedOnlyWhenEveryRowIsComplete()
        {
            NewExt("325", "Blf");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("editExtToolBarButton", "325"));
            // The dialog writes its keys into this dictionary on OK, so the asserts read the
            // dictionary rather than the store.
            var blfs = new Dictionary<string, SOLLAVEX.Configuration.Templates.PhoneDevice.BLF>();
            Func<string, List<string>> ok = second => console.OnScreen<EditExtension>(edit =>
            {
                // The dialog is built directly over the screen's _provisionExt and an array
                // holding only extension 325.
                using (user_controls.AddMoreBLF dialog = new user_controls.AddMoreBLF(blfs, Field<user_controls.ProvisionExtensions>(edit, "_provisionExt"), new[] { Ext("325") }))
                {
                    // The key rows are looked up by their key numbers as strings.
                    var rows = Field<Dictionary<string, user_controls.MoreBlfUserControl>>(dialog, "_blfsCtrlsDict");
                    foreach (var row in new[] { rows["17"], rows["18"] })
                        row.TypeComboBox.SelectedItem = row.TypeComboBox.Items.Cast<object>().Single(i => !(i is string)
                            && Field<object>(i, "value").Equals(SOLLAVEX.Configuration.Templates.PhoneDevice.BLFType.CustomSpeedDial));
                    rows["17"].ActiontextBox.Text = "5551234";
                    rows["18"].ActiontextBox.Text = second;
                    // The OK handler is called by reflection with a null sender.
                    Call(dialog, "okButton_Click", null, EventArgs.Empty);
                }
            });
            // Key 18 is left without a number: refused, and key 17 is not written either.
            Assert.Contains(Base_Controls.Language.GetTranslation("editext.phonprov.type.actionerr"), ok(""));
            Assert.Empty(blfs);

            Assert.Empty(ok("5555678"));
            // Once both rows are complete, both keys are written with their numbers.
            Assert.Equal(new[] { "5551234", "5555678" }, new[] { blfs["17"].BLFValue, blfs["18"].BLFValue });
        }

        [Fact]
        public void ImportsExtensionsFromCsvAndRefusesALineOfTheWrongLength()
        {
            // Both numbers are removed first, so the asserts below are about this import alone.
            foreach (string n in new[] { "330", "3301" })
                if (Ext(n) != null) Ext(n).Delete();
            string dir = System.IO.Path.Combine(AppDir, "import");
            System.IO.Directory.CreateDirectory(dir);
            Func<string, List<string>> import = name =>
            {
                string file = System.IO.Path.Combine(dir, name);
                // The first line has six fields and becomes extension 330; the second has only
                // three and must be refused.
                System.IO.File.WriteAllText(file, "330,Ann,Csv,ann@example.org,ann330,pw330pass\n3301,Too,Long\n");
                return console.OnScreen<ExtensionsView>(view =>
                {
                    // The dialog carries one posted file whose name is the path just written, and
                    // is passed to the view's FileOk handler as if the user had picked that file.
                    Gizmox.WebGUI.Forms.OpenFileDialog dialog = new Gizmox.WebGUI.Forms.OpenFileDialog();
                    dialog.Files.Add(new Gizmox.WebGUI.Common.Resources.HttpPostedFileHandle { PostedFileName = file });
                    Call(view, "browseDlg_FileOk", dialog, new System.ComponentModel.CancelEventArgs());
                    // The test closes every modal window at once; closing the progress window would cancel the import.
                    F.Form progress = Field<F.Form>(view, "_progressCtrl");
                    if (progress != null)
                        progress.Closing -= (System.ComponentModel.CancelEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.CancelEventHandler), view,
                            typeof(ExtensionsView).GetMethod("_progressCtrl_Closing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                });
            };
            Assert.Empty(OpenList());
            List<string> boxes = import("extensions.csv");
            WaitFor(() => Ext("330") != null);
            Assert.True(Ext("330") != null, string.Join(" | ", boxes));
            Assert.Equal(new[] { "Ann", "Csv", "ann@example.org", "ann330", "pw330pass" },
                new[] { Ext("330").FirstName, Ext("330").LastName, Ext("330").EmailAddress, Ext("330").AuthID, Ext("330").AuthPassword });
            // Refusing the short line does not stop the valid line before it from being imported.
            Assert.Null(Ext("3301"));
        }

        [Fact]
        public void AddsAndEditsAnExtensionGroupAndRefusesAnEmptyName()
        {
            NewExt("340", "Grp");
            NewExt("341", "Grp");
            Assert.Empty(OpenList());
            // The new group's members come from the rows selected here.
            Assert.Empty(ClickOnList("addExtGrpToolBarButton", "340", "341"));
            Func<string, List<string>> save = name => console.OnScreen<EditGroups>(edit =>
            {
                Field<F.TextBox>(edit, "nameTextBox").Text = name;
                Field<F.Button>(edit, "okButton").PerformClick();
            });
            // A name of one space counts as empty and is refused.
            Assert.Contains(Base_Controls.Language.GetTranslation("editGrp.invalidname"), save(" "));
            Assert.DoesNotContain(FirstTenant.GetExtensionGroups(), g => g.Name == "Jobs group");

            Assert.Empty(save("Jobs group"));
            Group group = FirstTenant.GetExtensionGroups().Single(g => g.Name == "Jobs group");
            // Members are ordered by number before comparing, so their stored order does not
            // matter.
            Assert.Equal(new[] { "340", "341" }, group.Members.Select(m => m.Number).OrderBy(n => n));

            Assert.Empty(ClickOnList("editExtGrpToolBarButton", "340"));
            Assert.Empty(console.OnScreen<EditGroups>(edit =>
            {
                F.ListBox members = Field<F.ListBox>(edit, "membListBox");
                // The trailing space in "341 " keeps the match from picking a longer number that
                // also starts with 341.
                members.SelectedItem = members.Items.Cast<object>().Single(i => i.ToString().StartsWith("341 "));
                Field<F.Button>(edit, "remExtButton").PerformClick();
                // Apply stores the group without the removed member.
                Field<F.Button>(edit, "applyButton").PerformClick();
            }));
            Assert.Equal(new[] { "340" }, FirstTenant.GetExtensionGroups().Single(g => g.Name == "Jobs group").Members.Select(m => m.Number));
        }

        [Fact]
        public void AShorterAdministratorListOfAGroupLeavesNoStaleChunk()
        {
            NewExt("342", "Adm");
            Assert.Empty(OpenList());
            Assert.Empty(ClickOnList("addExtGrpToolBarButton", "342"));
            // Each administrator is stored as <dn n="100" />, 14 characters; a chunk closes past 220, so after 16.
            Func<int, List<string>> apply = count => console.OnScreen<EditGroups>(edit =>
            {
                Field<F.TextBox>(edit, "nameTextBox").Text = "Admins group";
                List<string> admins = Field<List<string>>(edit, "_adminExtList");
                // The list is cleared before refilling, so it holds exactly count entries; it is
                // the screen's own field, changed without going through its controls.
                admins.Clear();
                // Enumerable.Range(100, count) yields 100 to 100 + count - 1, all three-digit
                // numbers here, so each entry has the same stored length.
                admins.AddRange(Enumerable.Range(100, count).Select(n => n.ToString()));
                Field<F.Button>(edit, "applyButton").PerformClick();
            });
            // 33 entries split into chunks of 16, 16 and 1, which gives three properties:
            // ADMINISTRATORS, ADMINISTRATORS1 and ADMINISTRATORS2.
            Assert.Empty(apply(33));
            Group group = FirstTenant.GetExtensionGroups().Single(g => g.Name == "Admins group");
            Assert.NotNull(group.GetPropertyByName("ADMINISTRATORS2"));

            // 16 entries fit in one chunk, so saving again must remove the two extra chunks left
            // by the longer list.
            Assert.Empty(apply(16));
            // The group is read again from the store so the asserts see the state after the second
            // save.
            group = FirstTenant.GetExtensionGroups().Single(g => g.Name == "Admins group");
            Assert.NotNull(group.GetPropertyByName("ADMINISTRATORS"));
            Assert.Null(group.GetPropertyByName("ADMINISTRATORS1"));
            Assert.Null(group.GetPropertyByName("ADMINISTRATORS2"));
        }
    }
}
