/*
 * Drives the console's settings and update screens from xUnit tests that share one logged-in
 * console. Each test selects a tree node and sets the screen's private controls by name through
 * Field, then presses a button or invokes a handler by reflection. It then checks what was stored:
 * parameters, tenant data, prompt sets, phone models or files under AppDir. The strings OnScreen
 * and OnUi return are compared with translated messages to prove a refusal, and are joined into
 * the failure text when a save did not stick. The update screens are served by a local
 * HttpListener that Serve starts on first use; the listener, its path-to-content map and the
 * request log are static, so every test in the class sees what earlier tests registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SOLLAVEX.Configuration;
using Xunit;
using WallBoard.Utils;
using F = System.Windows.Forms;
using static WebGuiInterface.Tests.ConsoleTests;

namespace WebGuiInterface.Tests
{
    // The settings screens' jobs, from the logged-in console.
    public class Jobs_Settings : IClassFixture<LoggedInConsole>
    {
        /// <summary>
        /// Injected by xUnit through IClassFixture, so every test in this class runs against the
        /// same logged-in console, its selected node and whatever earlier tests left behind.
        /// </summary>
        readonly LoggedInConsole console;

        public Jobs_Settings(LoggedInConsole console)
        {
            this.console = console;
        }

        /// <summary>
        /// Resolves a translation key through Base_Controls.Language, so assertions compare against
        /// the text the screen shows in the console's language rather than a hard-coded string.
        /// </summary>
        static string T(string key)
        {
            return Base_Controls.Language.GetTranslation(key);
        }

        /// <summary>
        /// Reads a parameter's current value from PhoneSystem.Root by name, returning null when no
        /// parameter of that name exists, so a missing parameter and an empty one stay
        /// distinguishable in assertions.
        /// </summary>
        static string Param(string name)
        {
            Parameter p = PhoneSystem.Root.GetParameterByName(name);
            return p == null ? null : p.Value;
        }

        /// <summary>
        /// Invokes an event handler by name through reflection, searching public and non-public
        /// instance methods, and passes a null sender and EventArgs.Empty. A misspelt name makes
        /// GetMethod return null, so the test fails at Invoke.
        /// </summary>
        static void Click(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Asks the console to select the node whose TypeOfNode matches. Every caller asserts the
        /// returned list is empty, meaning the screen opened without reporting anything.
        /// </summary>
        List<string> SelectNode(NodeType type)
        {
            return console.SelectNode(t => t.TypeOfNode == type);
        }

        [Fact]
        public void GeneralSettingsSaveOperatorHoursHolidaysMailAndNotifications()
        {
            // OPERATOR is first set to a known value so the refused save below can be shown to
            // leave it at 201.
            SetParameter("OPERATOR", "201");
            Tenant tenant = PhoneSystem.Root.GetTenants()[0];
            // The first tenant gets a special menu numbered 999 only when it has none, so repeated
            // runs against the shared system do not add more menus.
            if (tenant.GetSpecialMenus().Length == 0)
            {
                SpecialMenu menu = tenant.CreateSpecialMenu();
                menu.Number = "999";
                menu.Save();
            }
            Assert.Empty(SelectNode(NodeType.SettingsGeneral));
            // The extension "20" must be refused: the translated invalid-operator message must be
            // among the collected messages, and the following line proves OPERATOR kept 201.
            Assert.Contains(T("gensett.gen.gr4.invalidopext"), console.OnScreen<GenSettings>(gen =>
            {
                Field<F.TextBox>(gen, "opExtTextBox").Text = "20";
                Field<F.Button>(gen, "applyButon").PerformClick();
            }));
            Assert.Equal("201", Param("OPERATOR"));

            // The second pass fills every part of the screen, including both sub-dialogs, before
            // one apply, so a single save must store all of it.
            List<string> boxes = console.OnScreen<GenSettings>(gen =>
            {
                Field<F.TextBox>(gen, "opExtTextBox").Text = "201";
                // The dialog is handed the general screen's own _hoursRangeList, so the 9:00 to
                // 17:00 range added here lands in the list the general screen saves. The assertion
                // further down expects it as a Monday range.
                using (SetUpSpecificHours hours = new SetUpSpecificHours(Field<List<HourRangeLocal>>(gen, "_hoursRangeList"), "", true))
                {
                    hours.Show();
                    Field<F.DateTimePicker>(hours, "fromMTimePicker").Value = DateTime.Today.AddHours(9);
                    Field<F.DateTimePicker>(hours, "toMTimePicker").Value = DateTime.Today.AddHours(17);
                    Field<F.Button>(hours, "addMButton").PerformClick();
                    Field<F.Button>(hours, "okButton").PerformClick();
                }
                // The holiday dialog likewise edits the screen's _officeHolidays list. Only a name
                // is entered, so the 1 January expected below comes from the dialog's default day
                // and month.
                using (SetHolidays holidays = new SetHolidays(Field<List<OfficeHoliday>>(gen, "_officeHolidays")))
                {
                    holidays.Show();
                    Field<F.TextBox>(holidays, "nameTextBox").Text = "New Year";
                    Field<F.Button>(holidays, "addButton").PerformClick();
                    Field<F.Button>(holidays, "okButton").PerformClick();
                }
                // Host and port go into one box as host:port; after apply they must come back
                // split, with "2525" in MLSRVPORT.
                Field<F.TextBox>(gen, "mailSvTextBox").Text = "127.0.0.1:2525";
                Field<F.TextBox>(gen, "replyAddrTextBox").Text = "pbx@example.org";
                Field<F.CheckBox>(gen, "notifyUserCheckBox").Checked = true;
                // _emailNotif is read as a plain object because only its fields are used; Field
                // reaches its e-mail box and disk-full check box the same way it reaches the
                // screen's own controls.
                object notif = Field<object>(gen, "_emailNotif");
                Field<F.TextBox>(notif, "emailTextBox").Text = "admin@example.org";
                Field<F.CheckBox>(notif, "hddFullCheckBox").Checked = true;
                Field<F.Button>(gen, "applyButon").PerformClick();
            });
            // Assert.True with the joined messages, so a failed save shows what the screen
            // reported instead of only a value mismatch.
            Assert.True(Param("MLSRVADDR") == "127.0.0.1", string.Join(" | ", boxes));
            Assert.Equal("2525", Param("MLSRVPORT"));
            Assert.Equal("pbx@example.org", Param(ParameterDefinitions.ReplyAddr.Name));
            Assert.Equal("1", Param(ParameterDefinitions.NotiFyUserWhenExtAdd.Name));
            Assert.Equal("admin@example.org", Param(ParameterDefinitions.EmailErrorCodes.Name));
            // Ticking disk-full should leave PBXErrorCodes non-empty; only non-emptiness is
            // checked, not its exact content.
            Assert.NotEmpty(Param(ParameterDefinitions.PBXErrorCodes.Name));
            // The tenant is fetched again from PhoneSystem.Root so the checks read the saved
            // state, not the object loaded before the screen ran.
            tenant = PhoneSystem.Root.GetTenants()[0];
            Assert.Contains(tenant.OfficeHoursRanges, r => r.DayOfWeek == DayOfWeek.Monday && r.StartTime.Hour == 9 && r.EndTime.Hour == 17);
            Assert.Contains(tenant.GetOfficeHolidays(), h => h.Name == "New Year" && h.Day == 1 && h.Month == 1);
        }
    
        [Fact]
        public void HolidayOnTheThirtyFirstMovesToTheLastDayOfAShorterMonth()
        {
            List<OfficeHoliday> list = new List<OfficeHoliday>();
            // OnUi runs the block against the console's main form and returns its messages; none
            // may appear while the holiday is added.
            Assert.Empty(OnUi(console.Form, () =>
            {
                using (SetHolidays holidays = new SetHolidays(list))
                {
                    holidays.Show();
                    // Day 31 with month index 3 (zero-based from January, so April, which the
                    // assertion reads back as month 4): April has 30 days, so the stored holiday
                    // must become 30 April.
                    Field<F.ComboBox>(holidays, "dayComboBox").SelectedItem = 31;
                    Field<F.ComboBox>(holidays, "monthComboBox").SelectedIndex = 3;
                    Field<F.TextBox>(holidays, "nameTextBox").Text = "Spring day";
                    Field<F.Button>(holidays, "addButton").PerformClick();
                    Field<F.Button>(holidays, "okButton").PerformClick();
                }
            }));
            // Single also proves the add button added exactly one holiday to the list passed to
            // the dialog.
            OfficeHoliday added = list.Single();
            Assert.Equal(new[] { 30, 4 }, new[] { (int)added.Day, (int)added.Month });
        }

        [Fact]
        public void HolidayCanBeSetForThisYearOnly()
        {
            List<OfficeHoliday> list = new List<OfficeHoliday>();
            Assert.Empty(OnUi(console.Form, () =>
            {
                using (SetHolidays holidays = new SetHolidays(list))
                {
                    holidays.Show();
                    // Picking a concrete year instead of leaving it open must make the holiday
                    // non-recurrent and store that year.
                    Field<F.ComboBox>(holidays, "yearComboBox").SelectedItem = DateTime.Now.Year;
                    Field<F.TextBox>(holidays, "nameTextBox").Text = "Jubilee";
                    Field<F.Button>(holidays, "addButton").PerformClick();
                    Field<F.Button>(holidays, "okButton").PerformClick();
                }
            }));
            OfficeHoliday added = list.Single();
            Assert.False(added.IsRecurrent);
            Assert.Equal(DateTime.Now.Year, (int)added.Year);
        }

        [Fact]
        public void AdvancedOptionsSaveEachTabAsParametersAndRefuseAnEmptyAntiHackLimit()
        {
            Assert.Empty(SelectNode(NodeType.Advance));
            // The current limit is captured so the refused empty value can be shown to leave it
            // unchanged.
            string failAuth = Param(ParameterDefinitions.HackFailedAuth.Name);
            Assert.Contains(T("adv.ahacking.emptystrerr"), console.OnScreen<AdvancedOptions>(adv =>
            {
                Field<F.TextBox>(adv, "failAuthTextBox").Text = "";
                // Apply is reached by invoking applyButon_Click by reflection rather than through
                // a button's PerformClick.
                Click(adv, "applyButon_Click");
            }));
            Assert.Equal(failAuth, Param(ParameterDefinitions.HackFailedAuth.Name));

            List<string> boxes = console.OnScreen<AdvancedOptions>(adv =>
            {
                Field<F.TextBox>(adv, "areaCodeTextBox").Text = "020";
                Field<F.TextBox>(adv, "failAuthTextBox").Text = "30";
                Field<F.RadioButton>(adv, "mediumLogRadioButton").Checked = true;
                F.DataGridView grid = Field<F.DataGridView>(adv, "prmDataGridView");
                // Rows.Add returns the index of the new row, whose name cell gets the custom
                // parameter's name.
                grid.Rows[grid.Rows.Add()].Cells["prmName"].Value = "JOBSPARAM";
                // With the grid's trailing new-row placeholder last, Count - 2 is the row just
                // added, so the value goes into the same row as the name above.
                grid.Rows[grid.Rows.Count - 2].Cells["prmValue"].Value = "7";
                Click(adv, "applyButon_Click");
            });
            Assert.True(Param(ParameterDefinitions.AreaCode.Name) == "020", string.Join(" | ", boxes));
            Assert.Equal("30", Param(ParameterDefinitions.HackFailedAuth.Name));
            // The medium logging radio button is stored as level "2".
            Assert.Equal("2", Param(ParameterDefinitions.SystemLoggingLevel.Name));
            Assert.Equal("7", Param("JOBSPARAM"));
            // Dial codes and call data recording are licensed: disabled in the free version.
            console.OnScreen<AdvancedOptions>(adv =>
            {
                Assert.False(Field<F.TextBox>(adv, "parkCallTextBox").Enabled);
                Assert.False(Field<F.TextBox>(adv, "callHistIntTextBox").Enabled);
            });
        }

        [Fact]
        public void AdvancedOptionsLoadAnExchangeAddressWithoutAPort()
        {
            // Both values are saved before being overwritten and restored in finally, null
            // becoming an empty string, so later tests see the system as before even if an
            // assertion fails.
            string address = Param(ParameterDefinitions.MseAddress.Name);
            string pin = Param(ParameterDefinitions.ConferenceExtPin.Name);
            SetParameter(ParameterDefinitions.MseAddress.Name, "mail.local");
            SetParameter(ParameterDefinitions.ConferenceExtPin.Name, "4545");
            try
            {
                Assert.Empty(SelectNode(NodeType.Advance));
                console.OnScreen<AdvancedOptions>(adv =>
                {
                    Assert.Equal("mail.local", Field<F.TextBox>(adv, "exchageHostTextBox").Text);
                    // Loaded after the address, so the whole screen was filled.
                    Assert.Equal("4545", Field<F.TextBox>(adv, "pinTextBox").Text);
                });
            }
            finally
            {
                SetParameter(ParameterDefinitions.MseAddress.Name, address ?? "");
                SetParameter(ParameterDefinitions.ConferenceExtPin.Name, pin ?? "");
            }
        }

        [Fact]
        public void NetworkSettingsSavePortsAndPublicAddressAndRefuseABadPort()
        {
            Assert.Empty(SelectNode(NodeType.Network));
            string sip = Param(ParameterDefinitions.SipPort.Name);
            // STUN is switched on and the SIP port set to 70000, above the 65535 a port can take;
            // the screen must refuse with the correct-fields message and the following assertion
            // shows SipPort unchanged.
            Assert.Contains(T("network.corectfields"), console.OnScreen<NetworkSettings>(net =>
            {
                Field<F.CheckBox>(net, "switchStunCheckBox").Checked = true;
                Field<F.TextBox>(net, "sipPortTextBox").Text = "70000";
                Click(net, "applyButon_Click");
            }));
            Assert.Equal(sip, Param(ParameterDefinitions.SipPort.Name));

            // Internal and external media ranges are both 9000 to 9049, fifty ports each, so the
            // two ranges agree.
            List<string> boxes = console.OnScreen<NetworkSettings>(net =>
            {
                Field<F.TextBox>(net, "sipPortTextBox").Text = "5070";
                Field<F.TextBox>(net, "fIPortTextBox").Text = "9000";
                Field<F.TextBox>(net, "lastIPortTextBox").Text = "9049";
                Field<F.TextBox>(net, "fExPortTextBox").Text = "9000";
                Field<F.TextBox>(net, "lExtPortTextBox").Text = "9049";
                Field<F.TextBox>(net, "pubIpCtcTextBox").Text = "127.0.0.1";
                Field<F.TextBox>(net, "lisPortTextBox").Text = "5090";
                Field<F.TextBox>(net, "ipTextBox").Text = "127.0.0.1";
                Click(net, "applyButon_Click");
            });
            Assert.True(Param(ParameterDefinitions.SipPort.Name) == "5070", string.Join(" | ", boxes));
            Assert.Equal("9000", Param(ParameterDefinitions.FirstLocalPort.Name));
            // LastExtPort comes from lExtPortTextBox, and FirstLocalPort from fIPortTextBox.
            Assert.Equal("9049", Param(ParameterDefinitions.LastExtPort.Name));
            Assert.Equal("127.0.0.1", Param(ParameterDefinitions.PbxPublicIp.Name));
            Assert.Equal("127.0.0.1", Param(ParameterDefinitions.MsExtAddress.Name));
        }

        // Hands a file to a screen's upload handler as the file dialog does when the user picks it.
        static void Upload(object screen, string handler, string file)
        {
            // Builds a file dialog holding one posted file whose name is the full path, then calls
            // the screen's non-public handler with a fresh CancelEventArgs, the same arguments the
            // dialog's confirmation passes.
            Gizmox.WebGUI.Forms.OpenFileDialog dialog = new Gizmox.WebGUI.Forms.OpenFileDialog();
            dialog.Files.Add(new Gizmox.WebGUI.Common.Resources.HttpPostedFileHandle { PostedFileName = file });
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(screen, new object[] { dialog, new System.ComponentModel.CancelEventArgs() });
        }

        [Fact]
        public void SystemPromptsSwitchTheActiveSetAndTakeAnUploadedPrompt()
        {
            // Two custom prompt sets, each with prompt P1 and a folder under
            // Data/Ivr/Prompts/Sets, are created only when missing, so reruns reuse them.
            foreach (string folder in new[] { "jobs_a", "jobs_b" })
            {
                if (PhoneSystem.Root.GetPromptSets().Any(p => p.Folder == folder))
                    continue;
                PromptSet set = PhoneSystem.Root.CreatePromptSet();
                set.PromptSetName = folder;
                set.Folder = folder;
                set.PromptSetType = PromptSetType.Custom;
                Prompt prompt = set.CreatePrompt();
                prompt.ID = "P1";
                prompt.Filename = "p1.wav";
                set.Prompts = new[] { prompt };
                set.Save();
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(AppDir, "Data", "Ivr", "Prompts", "Sets", folder));
            }
            // jobs_a is made the active set before the screen opens, so switching to jobs_b below
            // is a visible change.
            SetParameter(ParameterDefinitions.CurrPromptName.Name, "jobs_a");
            string upload = System.IO.Path.Combine(AppDir, "new.wav");
            // The upload is a small file whose text content starts with the RIFF marker.
            System.IO.File.WriteAllText(upload, "RIFF");

            Assert.Empty(SelectNode(NodeType.SystemPrompts));
            List<string> boxes = console.OnScreen<SysPrompts>(screen =>
            {
                // The management dialog gets the screen's current set and a delegate bound to the
                // screen's SetCurrentPrompt, so activating a set in the dialog updates the screen
                // and the stored parameter.
                using (SysPromptManageDlg manage = new SysPromptManageDlg(Field<PromptSet>(screen, "_currentPrompt"),
                    (ManagePromptDelegate)Delegate.CreateDelegate(typeof(ManagePromptDelegate), screen, "SetCurrentPrompt")))
                {
                    manage.Show();
                    F.ListBox sets = Field<F.ListBox>(manage, "setsListBox");
                    // FindIndex locates jobs_b by its displayed text; it returns -1 if the set is
                    // not listed.
                    sets.SelectedIndex = sets.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "jobs_b");
                    Field<F.Button>(manage, "activeButton").PerformClick();
                    // Deleting the set that was just made active must be refused; the assertion
                    // further down expects exactly one message, sysprompt.errdelete.
                    Field<F.Button>(manage, "deleteButton").PerformClick();
                }
                // Recording and playing prompts by phone are licensed: off in the free version.
                foreach (string button in new[] { "recordToolButton", "playByPhoneToolButton" })
                {
                    object b = Field<object>(screen, button);
                    Assert.False((bool)b.GetType().GetProperty("Enabled").GetValue(b), button);
                }
                // The first prompt row is selected so the upload replaces that prompt; the active
                // set's Prompts[0] is then expected to name new.wav.
                Field<F.DataGridView>(screen, "sysPromptsDataGridView").Rows[0].Selected = true;
                Upload(screen, "browseDlg_FileOk", upload);
            });
            Assert.Equal(new[] { T("sysprompt.errdelete") }, boxes);
            // The active-set parameter now names jobs_b, and the uploaded file must be copied into
            // jobs_b's folder.
            Assert.Equal("jobs_b", Param(ParameterDefinitions.CurrPromptName.Name));
            PromptSet active = PhoneSystem.Root.GetPromptSets().Single(p => p.Folder == "jobs_b");
            Assert.Equal("new.wav", active.Prompts[0].Filename);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(AppDir, "Data", "Ivr", "Prompts", "Sets", "jobs_b", "new.wav")));
        }
    
        [Fact]
        public void TemplateEditorSavesAnEditedTemplateUnderANewFileAndRefusesATakenName()
        {
            // A template directory is seeded with the file to edit and with Other.php, a name that
            // is already taken.
            string dir = System.IO.Path.Combine(AppDir, "Data", "Fax", "Cfg");
            System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "FaxServerCfg.php"), "port=4000\r\n");
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "Other.php"), "other");

            Assert.Empty(SelectNode(NodeType.TemplateEditor));
            List<string> boxes = console.OnScreen<TemplateEditor>(editor =>
            {
                // The second type is chosen so the name list offers FaxServerCfg.php; FindIndex
                // then selects it by its text.
                Field<F.ComboBox>(editor, "typeComboBox").SelectedIndex = 1;
                F.ComboBox names = Field<F.ComboBox>(editor, "nameComboBox");
                names.SelectedIndex = names.Items.Cast<object>().ToList().FindIndex(n => n.ToString() == "FaxServerCfg.php");
                Field<F.TextBox>(editor, "editorTextBox").Text = "port=4100\r\n";
                // Apply opens the save dialog, which shows up as exactly one message tagged
                // [SaveTemplateFile].
                Field<F.Button>(editor, "applyButton").PerformClick();
            });
            Assert.Single(boxes, b => b.StartsWith("[SaveTemplateFile]"));

            boxes = console.OnScreen<TemplateEditor>(editor =>
            {
                // The dialog the editor showed (closed above), opened again as the editor opens it.
                SaveTemplateFile save = new SaveTemplateFile(dir, "FaxServerCfg.php", editor.SaveFile);
                // The first name already exists, so OK must be refused with fileexistserr and
                // leave Other.php untouched; the second OK saves the edited text as FaxCopy.php.
                save.Show();
                Field<F.TextBox>(save, "templateFileTextBox").Text = "Other.php";
                Field<F.Button>(save, "okButton").PerformClick();
                Field<F.TextBox>(save, "templateFileTextBox").Text = "FaxCopy.php";
                Field<F.Button>(save, "okButton").PerformClick();
            });
            Assert.Equal(new[] { T("savefiletempl.fileexistserr") }, boxes);
            Assert.Equal("other", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "Other.php")));
            Assert.Equal("port=4100\r\n", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "FaxCopy.php")));
        }
    
        [Fact]
        public void BillingRatesSavedAsTenantPropertiesAndImportedFromAFileButNotFromCsv()
        {
            MainForm form = console.Form;
            // The billing screen has no tree node; it is opened by passing the bill menu item to
            // the form's menu handler on the UI.
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "billMenuItem"), EventArgs.Empty)));
            // A function rather than a value, so each call rereads the first tenant's BILL_
            // properties after the step before it.
            Func<TenantProperty[]> rates = () => PhoneSystem.Root.GetTenants()[0].GetProperties().Where(p => p.Name.StartsWith("BILL_")).ToArray();
            List<string> boxes = console.OnScreen<BillingInf>(bill =>
            {
                F.DataGridView grid = Field<F.DataGridView>(bill, "billDataGridView");
                F.DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                row.Cells["name"].Value = "Local";
                row.Cells["prefix"].Value = "020";
                row.Cells["rate"].Value = "0.05";
                // Apply is reached through the shared OnToolButtonClick handler with
                // applyToolButton as sender.
                bill.GetType().GetMethod("OnToolButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(bill, new object[] { Field<object>(bill, "applyToolButton"), EventArgs.Empty });
            });
            // Each rate is stored as a tenant property whose value holds name, prefix and rate as
            // attributes, e.g. n="Local" p="020" r="0.05".
            Assert.True(rates().Any(p => p.Value.Contains("n=\"Local\" p=\"020\" r=\"0.05\"")), string.Join(" | ", boxes));

            string csv = System.IO.Path.Combine(AppDir, "rates.csv");
            System.IO.File.WriteAllText(csv, "Mobile,07,0.20");
            string xml = System.IO.Path.Combine(AppDir, "rates.xml");
            System.IO.File.WriteAllText(xml, "<TenantProperties><p><name>BILL_0009</name><value n=\"Mobile\" p=\"07\" r=\"0.20\"/></p></TenantProperties>");
            // Importing the CSV must fail with only bill.err.import and add no Mobile rate.
            Assert.Equal(new[] { T("bill.err.import") }, console.OnScreen<BillingInf>(bill => Upload(bill, "importDlg_FileOk", csv)));
            Assert.DoesNotContain(rates(), p => p.Value.Contains("Mobile"));
            // The XML import must raise no message and keep the property name from the file,
            // BILL_0009.
            Assert.Empty(console.OnScreen<BillingInf>(bill => Upload(bill, "importDlg_FileOk", xml)));
            Assert.Contains(rates(), p => p.Name == "BILL_0009" && p.Value.Contains("n=\"Mobile\""));
        }
    
        [Fact]
        public void MailTemplateCustomisedFromGeneralSettings()
        {
            string dir = System.IO.Path.Combine(AppDir, "Data", "Templates");
            System.IO.Directory.CreateDirectory(dir);
            // The template is seeded so the dialog is expected to load "Welcome %name%".
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "MailTemplate.txt"), "Welcome %name%");
            Assert.Empty(SelectNode(NodeType.SettingsGeneral));
            List<string> boxes = console.OnScreen<GenSettings>(gen =>
            {
                // button1_Click's dialog shows up as exactly one message tagged [CustmizeMail];
                // the test then builds its own CustmizeMail to edit and save the template.
                Click(gen, "button1_Click");
                using (CustmizeMail mail = new CustmizeMail())
                {
                    mail.Show();
                    F.TextBox text = Field<F.TextBox>(mail, "mailTextBox");
                    Assert.Equal("Welcome %name%", text.Text);
                    text.Text = "Hello %name%, your extension is ready";
                    Field<F.Button>(mail, "saveButton").PerformClick();
                }
            });
            Assert.Single(boxes, b => b.StartsWith("[CustmizeMail]"));
            Assert.Equal("Hello %name%, your extension is ready", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "MailTemplate.txt")));
        }
    
        // The update server of the INI's [General] UpdateServer (http://127.0.0.1:8098/updates)
        // and the management web pages (the INI's [WebServer] HttpPort): serves the files put
        // here, 404 for others, and notes each request.
        static readonly Dictionary<string, byte[]> Served = new Dictionary<string, byte[]>();
        /// <summary>
        /// Path and query of every request, appended by the listener thread; readers take the lock
        /// on Served as well.
        /// </summary>
        static readonly List<string> Requested = new List<string>();
        /// <summary>
        /// Null until the first Serve call; after that the one listener and its thread serve for
        /// the rest of the run.
        /// </summary>
        static System.Net.HttpListener updateServer;

        /// <summary>
        /// Registers content under an absolute path. Only the first call starts the listener on
        /// both prefixes and its thread; later calls return inside the lock after updating the map,
        /// so one thread serves everything.
        /// </summary>
        static void Serve(string path, byte[] content)
        {
            lock (Served)
            {
                Served[path] = content;
                if (updateServer != null)
                    return;
                updateServer = new System.Net.HttpListener();
                updateServer.Prefixes.Add("http://127.0.0.1:8098/updates/");
                updateServer.Prefixes.Add("http://127.0.0.1:5000/management/");
                updateServer.Start();
            }
            new System.Threading.Thread(() =>
            {
                // Handles one request at a time; GetContext blocks until the next one, and the
                // thread is a background thread, so it does not keep the test process alive.
                while (true)
                {
                    System.Net.HttpListenerContext context = updateServer.GetContext();
                    byte[] body;
                    lock (Served)
                    {
                        // Lookup is by AbsolutePath, so a query string does not stop a match,
                        // while Requested keeps the query for the reset check.
                        Served.TryGetValue(context.Request.Url.AbsolutePath, out body);
                        Requested.Add(context.Request.Url.PathAndQuery);
                    }
                    // An unregistered path gets 404 with no body; the tests rely on that for
                    // packages that are never registered.
                    context.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null)
                    {
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        [Fact]
        public void UpdateCheckerListsTheServicePacksOfTheUpdateServer()
        {
            // Installed service pack version is 100, so a pack with spversion 90 counts as
            // installed and one with 120 as newer.
            SetParameter(ParameterDefinitions.SPSvn.Name, "100");
            // IntPtr.Size is 4 in a 32-bit process, so the feed uses the element name matching the
            // test process's bitness.
            string resource = IntPtr.Size == 4 ? "resource_name32" : "resource_name64";
            Serve("/updates/servicepackupdate.xml", System.Text.Encoding.UTF8.GetBytes("<updates>"
                + "<sp><" + resource + ">sp1.exe</" + resource + "><spname>Service pack 1</spname><version>1.1</version><spversion>90</spversion></sp>"
                + "<sp><" + resource + ">sp2.exe</" + resource + "><spname>Service pack 2</spname><version>1.2</version><spversion>120</spversion></sp></updates>"));
            Assert.Empty(SelectNode(NodeType.UpdateCheck));
            console.OnScreen<UpdatesChecker>(checker =>
            {
                F.DataGridViewRow[] rows = Field<F.DataGridView>(checker, "checkUpdatesDataGridView").Rows.Cast<F.DataGridViewRow>().ToArray();
                // Column 1 holds each pack's name, in feed order.
                Assert.Equal(new[] { "Service pack 1", "Service pack 2" }, rows.Select(r => r.Cells[1].Value.ToString()));
                // The installed one (90 <= 100) cannot be picked; the newer one can.
                Assert.True(rows[0].Cells[0].ReadOnly);
                Assert.False(rows[1].Cells[0].ReadOnly);
            });
        }

        [Fact]
        public void PromptSetUpdateInstallsTheDownloadedPackage()
        {
            // The prompt set package is built in memory as a zip with setinfo.xml and one wav
            // under the jobs_fr folder; ToArray after the using block still returns the bytes even
            // though the memory stream is closed.
            System.IO.MemoryStream zip = new System.IO.MemoryStream();
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream z = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(zip))
            {
                foreach (var entry in new Dictionary<string, string> {
                    { "jobs_fr/setinfo.xml", "<set><info id=\"jobs_fr\" name=\"Jobs French\" version=\"2\" language=\"FR\" system=\"0\"><description>French</description></info>"
                        + "<prompts><prompt id=\"P1\" file=\"bonjour.wav\">Bonjour</prompt></prompts></set>" },
                    { "jobs_fr/bonjour.wav", "RIFF" } })
                {
                    z.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(entry.Key));
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(entry.Value);
                    z.Write(data, 0, data.Length);
                }
            }
            Serve("/updates/promptsets/jobs_fr.zip", zip.ToArray());
            // Each list line is folder|name|version|package address, pointing at the zip
            // registered above.
            Serve("/updates/promptsets/promptsets.lst", System.Text.Encoding.UTF8.GetBytes("jobs_fr|Jobs French|2|http://127.0.0.1:8098/updates/promptsets/jobs_fr.zip\n"));

            Assert.Empty(SelectNode(NodeType.SysPrompts));
            List<string> boxes = console.OnScreen<System_Updates.SysPromptsUpdates>(updates =>
            {
                F.ListView list = Field<F.ListView>(updates, "promptsListView");
                Assert.Equal("Jobs French", list.Items[0].SubItems[1].Text);
                list.Items[0].Checked = true;
                // The checked set is downloaded, unpacked and installed as a prompt set.
                Click(updates, "downloadToolButton_Click");
            });
            PromptSet installed = PhoneSystem.Root.GetPromptSets().FirstOrDefault(p => p.Folder == "jobs_fr");
            Assert.True(installed != null, string.Join(" | ", boxes));
            // Version and prompt file come from setinfo.xml in the package, and the wav's content
            // must arrive in the set's folder unchanged.
            Assert.Equal("2", installed.Version);
            Assert.Equal("bonjour.wav", installed.Prompts.Single().Filename);
            Assert.Equal("RIFF", System.IO.File.ReadAllText(System.IO.Path.Combine(AppDir, "Data", "Ivr", "Prompts", "Sets", "jobs_fr", "bonjour.wav")));
        }

        [Fact]
        public void PromptSetMissingOnTheServerShowsTheServerError()
        {
            // The list points at jobs_nl.zip, which is never registered, so the download gets 404
            // and the screen must report the HTTP server error followed by ": ".
            Serve("/updates/promptsets/promptsets.lst", System.Text.Encoding.UTF8.GetBytes("jobs_nl|Jobs Dutch|1|http://127.0.0.1:8098/updates/promptsets/jobs_nl.zip\n"));
            Assert.Empty(SelectNode(NodeType.SysPrompts));
            List<string> boxes = console.OnScreen<System_Updates.SysPromptsUpdates>(updates =>
            {
                Field<F.ListView>(updates, "promptsListView").Items[0].Checked = true;
                Click(updates, "downloadToolButton_Click");
            });
            Assert.Contains(boxes, b => b.StartsWith(T("update.checker.httpservererr") + ": "));
        }
    
        [Fact]
        public void TemplateAndLanguageUpdatesInstallTheDownloadedFiles()
        {
            string templates = System.IO.Path.Combine(AppDir, "Data", "Templates", "gateway");
            string languages = System.IO.Path.Combine(AppDir, "Data", "Http", "includes");
            System.IO.Directory.CreateDirectory(templates);
            System.IO.Directory.CreateDirectory(languages);
            // Locally German is listed with a version 1 file and French is absent.
            System.IO.File.WriteAllText(System.IO.Path.Combine(languages, "ManagementLanguages.xml"), "<languages><management culture=\"de\">strings_de.ini</management></languages>");
            System.IO.File.WriteAllText(System.IO.Path.Combine(languages, "strings_de.ini"), "version=1\n");
            Serve("/updates/templates/gateway/gatewaytemplate.xml", System.Text.Encoding.UTF8.GetBytes(
                "<doc><t><name>Jobs gateway</name><version>3</version><fileName>jobsgw.xml</fileName><image></image><description>FXO</description></t></doc>"));
            Serve("/updates/templates/gateway/jobsgw.xml", System.Text.Encoding.UTF8.GetBytes("<doc><header><version>3</version></header></doc>"));
            // The server offers German version 2, newer than the local one so it shows as out of
            // date, and French, which has no local entry so it shows as new.
            Serve("/updates/languagefiles/languageupdates.xml", System.Text.Encoding.UTF8.GetBytes("<languages><management>"
                + "<German culture=\"de\" version=\"2\">de_2.ini</German><French culture=\"fr\" version=\"1\">fr_1.ini</French></management></languages>"));
            Serve("/updates/languagefiles/de_2.ini", System.Text.Encoding.UTF8.GetBytes("version=2\nlogin=Anmelden\n"));
            Serve("/updates/languagefiles/fr_1.ini", System.Text.Encoding.UTF8.GetBytes("version=1\nlogin=Connexion\n"));
            // The reset request sent after a language install is answered with 200; the test
            // checks it through Requested.
            Serve("/management/index.aspx", new byte[0]);

            Assert.Empty(SelectNode(NodeType.GatewayTemplates));
            Assert.Empty(console.OnScreen<System_Updates.Templates>(updates =>
            {
                F.ListView list = Field<F.ListView>(updates, "templatesListView");
                Assert.Equal("Jobs gateway", list.Items[0].SubItems[1].Text);
                list.Items[0].Checked = true;
                Click(updates, "downloadToolButton_Click");
            }));
            Assert.Equal("<doc><header><version>3</version></header></doc>", System.IO.File.ReadAllText(System.IO.Path.Combine(templates, "jobsgw.xml")));

            Assert.Empty(SelectNode(NodeType.LanguageUpdates));
            Assert.Empty(console.OnScreen<System_Updates.LanguageUpdates>(updates =>
            {
                F.ListView list = Field<F.ListView>(updates, "languagestListView");
                // Column 3 is the status; rows follow the server's order, German then French.
                Assert.Equal(T("out of date"), list.Items[0].SubItems[3].Text);
                Assert.Equal(T("new"), list.Items[1].SubItems[3].Text);
                list.Items[0].Checked = true;
                list.Items[1].Checked = true;
                Click(updates, "downloadToolButton_Click");
            }));
            // The updated German file replaces the content of the local name strings_de.ini, not
            // de_2.ini.
            Assert.Equal("version=2\nlogin=Anmelden\n", System.IO.File.ReadAllText(System.IO.Path.Combine(languages, "strings_de.ini")));
            // A new language: its file under the server's name, added to the list of languages,
            // and the management web pages told to reload them.
            Assert.Equal("version=1\nlogin=Connexion\n", System.IO.File.ReadAllText(System.IO.Path.Combine(languages, "fr_1.ini")));
            Assert.Contains("<French culture=\"fr\">fr_1.ini</French>", System.IO.File.ReadAllText(System.IO.Path.Combine(languages, "ManagementLanguages.xml")));
            // The lock matches the listener thread's, which appends to Requested while serving.
            lock (Served)
                Assert.Contains("/management/index.aspx?reset_lang=reset", Requested);
        }

        [Fact]
        public void TemplateMissingOnTheServerIsReportedAsNotFound()
        {
            // The template list names jobspv.xml, which is never registered, so the download must
            // report file-not-found followed by a colon.
            Serve("/updates/templates/provider/providertemplate.xml", System.Text.Encoding.UTF8.GetBytes(
                "<doc><t><name>Jobs provider</name><version>1</version><fileName>jobspv.xml</fileName><image></image><description>SIP</description></t></doc>"));
            Assert.Empty(SelectNode(NodeType.ProviderTemplates));
            List<string> boxes = console.OnScreen<System_Updates.Templates>(updates =>
            {
                Field<F.ListView>(updates, "templatesListView").Items[0].Checked = true;
                Click(updates, "downloadToolButton_Click");
            });
            Assert.Contains(boxes, b => b.StartsWith(T("update.checker.filenotfound") + ":"));
        }

        [Fact]
        public void OtherUpdatesInstallTheNewerPhoneModelList()
        {
            // The installed device list is at 1.0.5, older than the 1.0.7 on offer, so the row
            // shows as out of date.
            SetParameter("PHONEDEVICESVERSION", "1.0.5");
            Serve("/updates/otherupdates/otherupdates.xml", System.Text.Encoding.UTF8.GetBytes(
                "<updates><devices><version>1.0.7</version><link>http://127.0.0.1:8098/updates/otherupdates/devices.xml</link></devices></updates>"));
            Serve("/updates/otherupdates/devices.xml", System.Text.Encoding.UTF8.GetBytes("<devices><device id=\"JobsPhone/2.1\">"
                + "<field name=\"Manufacturer\">Jobs</field><field name=\"Model\">JP2</field><field name=\"Revision\">2.1</field>"
                + "<field name=\"CanReinvite\">1</field><field name=\"CanReplaces\">0</field></device></devices>"));

            Assert.Empty(SelectNode(NodeType.OtherUpdates));
            Assert.Empty(console.OnScreen<System_Updates.OtherUpdates>(updates =>
            {
                F.ListView list = Field<F.ListView>(updates, "othersUpListView");
                Assert.Equal(T("out of date"), list.Items[0].SubItems[2].Text);
                list.Items[0].Checked = true;
                Click(updates, "downloadToolButton_Click");
            }));
            PhoneModel model = PhoneSystem.Root.GetPhoneModels().Single(m => m.UserAgentIdentifier == "JobsPhone/2.1");
            // Fields come from the downloaded device entry; CanReinvite "1" maps to true and "0"
            // to false, and CanBlankSDP, which the entry omits, is expected false.
            Assert.Equal(new object[] { "Jobs", "JP2", "2.1", true, false, false }, new object[] { model.Manufacturer, model.ModelName, model.Revision, model.CanReinvite, model.CanReplaces, model.CanBlankSDP });
            // Installing the list also raises the stored version to the one the server offered.
            Assert.Equal("1.0.7", Param("PHONEDEVICESVERSION"));
        }
    }
}
