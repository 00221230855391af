/*
 * Drives the console's main form through its status screens and through the wizards and edit pages
 * for gateways and providers. It then checks the phone system's saved objects against what the
 * screens showed. Each test builds its data through PhoneSystem.Root and FirstTenant, then opens a
 * screen by selecting a tree node or calling a menu handler. Private controls are reached by name
 * through Field, and private handlers through the reflective Invoke helper. Screen work runs
 * inside console.OnScreen, and the tests compare the list it returns with the texts of messages,
 * so an empty list stands for no message. xUnit's class fixture shares one logged-in console, and
 * so one phone system, across every test here, so objects one test creates stay visible to the
 * others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SOLLAVEX.Configuration;
using SOLLAVEX.PBXAPI;
using Xunit;
using F = System.Windows.Forms;
using static WebGuiInterface.Tests.ConsoleTests;

namespace WebGuiInterface.Tests
{
    // Status screens, PSTN gateways and VoIP providers, run from the console's start.
    public class Jobs_StatusGateways : IClassFixture<LoggedInConsole>
    {
        /// <summary>
        /// The one fixture instance xUnit hands to each test object's constructor; all tests in the
        /// class act on the same form.
        /// </summary>
        readonly LoggedInConsole console;

        public Jobs_StatusGateways(LoggedInConsole console)
        {
            this.console = console;
        }

        /// <summary>
        /// Looks the number up before creating, so repeated calls within a test or across tests
        /// reuse one extension rather than adding a second with the same number; a new one gets a
        /// first name such as "Ext211".
        /// </summary>
        static Extension Ext(string number)
        {
            Extension ext = PhoneSystem.Root.GetDNByNumber(number) as Extension;
            if (ext == null)
            {
                ext = FirstTenant.CreateExtension(number);
                ext.FirstName = "Ext" + number;
                ext.Save();
            }
            return ext;
        }

        /// <summary>
        /// Calls an instance method by name, public or not, so form event handlers can be run
        /// directly. GetMethod returns null for an unknown name, which makes this throw
        /// NullReferenceException, and an exception thrown inside the handler arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Searches the whole tree depth first with an explicit stack, stopping at the first node
        /// whose Tag is a NodeTag accepted by match. Nodes with other tags, or none, are skipped,
        /// but their children are still searched.
        /// </summary>
        bool HasNode(Func<NodeTag, bool> match)
        {
            bool found = false;
            // Control.Invoke blocks until the delegate has run on the form's thread, so found
            // holds the result by the time it is returned.
            console.Form.Invoke(new Action(() =>
            {
                Stack<F.TreeNode> todo = new Stack<F.TreeNode>(console.Form.mainTreeView.Nodes.Cast<F.TreeNode>());
                while (todo.Count > 0 && !found)
                {
                    F.TreeNode n = todo.Pop();
                    found = n.Tag is NodeTag && match((NodeTag)n.Tag);
                    foreach (F.TreeNode c in n.Nodes) todo.Push(c);
                }
            }));
            return found;
        }

        // The rows of a list view of the screen shown, each as its subitems' texts.
        string[][] Rows<T>(string listField) where T : F.Control
        {
            // Stays null unless OnScreen runs the callback; each row lists all subitems, and
            // subitem 0 is the item's own text, so r[0] is the first column.
            string[][] rows = null;
            console.OnScreen<T>(screen => rows = Field<F.ListView>(screen, listField).Items.Cast<F.ListViewItem>()
                .Select(i => i.SubItems.Cast<F.ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
            return rows;
        }

        [Fact]
        public void ExtensionStatusShowsACallUntilItEndsAndKeepsHangUpGated()
        {
            // Both extensions are created before the status node is selected, so the list built on
            // opening includes them.
            Ext("211");
            Ext("212");
            // The tests treat an empty result from SelectNode as the node opening without any
            // message.
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.LineStatus));
            Assert.Contains(Rows<ExtStatus>("extStatListView"), r => r.Contains("211"));
            // A reversed range in the filter: the code's message, the list unchanged.
            Assert.Contains(Base_Controls.Language.GetTranslation("extStat.toolbar.filtererr"), console.OnScreen<ExtStatus>(status => status.CheckEnteredExt("212-211")));
            Assert.Contains(Rows<ExtStatus>("extStatListView"), r => r.Contains("212"));

            // MakeCall connects 211 to 212. Single then demands exactly one active connection on
            // 211, so a call left up from elsewhere would also fail here.
            PBXConnection pbx = new PBXConnection();
            pbx.MakeCall("211", "212");
            ActiveConnection call = Ext("211").GetActiveConnections().Single();
            string connected = Base_Controls.Language.GetTranslation("extStat.connStr");
            // Checked through WaitFor rather than once, so the row need not show the call at the
            // moment MakeCall returns; Contains on a row matches whole column texts.
            Assert.True(WaitFor(() => Rows<ExtStatus>("extStatListView").Any(r => r.Contains("211") && r.Contains(connected))));

            // Hang-up is a licensed feature: the free version leaves it disabled on a call's row.
            console.OnScreen<ExtStatus>(status =>
            {
                F.ListView list = Field<F.ListView>(status, "extStatListView");
                // Rows carry their ActiveConnection as Tag, so the call's row is found by
                // reference.
                F.ListViewItem row = list.Items.Cast<F.ListViewItem>().First(i => i.Tag == call);
                row.Selected = true;
                // The handler is run directly so the toolbar is updated from the new selection
                // before the button's state is read.
                Invoke(status, "extStatListView_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.False(Field<F.ToolStripButton>(status, "disconnectToolButton").Enabled);
            });

            // The call is dropped from 211's side, and the wait then requires that no row for 211
            // still shows the connected text.
            pbx.DropCall(call.CallID, "211");
            Assert.True(WaitFor(() => !Rows<ExtStatus>("extStatListView").Any(r => r.Contains("211") && r.Contains(connected))));
        }

        [Fact]
        public void LineAndSystemStatusListTheirNumbers()
        {
            // A provider on localhost with a line numbered 10211, plus an IVR numbered 821, gives
            // each status screen one number it must list and one it must not.
            VoipProvider provider = PhoneSystem.Root.CreateVoipProvider();
            provider.Name = "StatusTrunk";
            provider.Host = "127.0.0.1";
            provider.Save();
            ExternalLine line = FirstTenant.CreateExternalLine(provider);
            line.Number = "10211";
            line.SimultaneousCalls = 1;
            line.Save();
            IVR ivr = FirstTenant.CreateIVR();
            ivr.Number = "821";
            ivr.Name = "Status menu";
            ivr.Save();

            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.lineTrunkStatus));
            // Line status reuses the ExtStatus screen and its extStatListView, filled here with
            // external lines.
            string[][] lines = Rows<ExtStatus>("extStatListView");
            Assert.Contains(lines, r => r.Contains("10211"));
            Assert.DoesNotContain(lines, r => r.Contains("821"));

            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.SystemStatus));
            string[][] system = Rows<ExtStatus>("extStatListView");
            Assert.Contains(system, r => r.Contains("821"));
            // Row matching is per whole column, so "211" does not match "10211"; extension 211 is
            // excluded whether or not another test created it.
            Assert.DoesNotContain(system, r => r.Contains("10211") || r.Contains("211"));
        }

        [Fact]
        public void RegistrationInfoRefreshesTheSelectedLinesRegistration()
        {
            VoipProvider provider = PhoneSystem.Root.CreateVoipProvider();
            provider.Name = "RegTrunk";
            provider.Host = "127.0.0.1";
            provider.Save();
            ExternalLine line = FirstTenant.CreateExternalLine(provider);
            line.Number = "10212";
            line.ExternalNumber = "5550100";
            line.SimultaneousCalls = 1;
            line.Save();

            List<string> raised = new List<string>();
            // Records the DN number of each REGISTRATION notification. The list is locked here and
            // at the check because the event may be raised off the test's thread.
            NotificationEventHandler seen = (s, e) => { lock (raised) if (e.EntityName == "REGISTRATION") raised.Add(((DN)e.ConfObject).Number); };
            // Removed in finally so a failed assertion does not leave the handler attached to the
            // shared root for later tests.
            PhoneSystem.Root.Updated += seen;
            try
            {
                Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.RegistrationInfo));
                // The row must show both the line's internal number and its external number.
                Assert.Contains(Rows<RegistrationInfo>("registrationInfoListView"), r => r.Contains("10212") && r.Contains("5550100"));
                Assert.Empty(console.OnScreen<RegistrationInfo>(info =>
                {
                    // Nothing selected: the refresh button stays off.
                    Assert.False(Field<F.ToolStripButton>(info, "refreshBtn").Enabled);
                    F.ListView list = Field<F.ListView>(info, "registrationInfoListView");
                    // The row whose Tag is the line created above is selected, and the handler is
                    // then run so the refresh button is enabled for it.
                    list.Items.Cast<F.ListViewItem>().First(i => i.Tag == line).Selected = true;
                    Invoke(info, "registrationInfoListView_SelectedIndexChanged", null, EventArgs.Empty);
                    F.ToolStripButton refresh = Field<F.ToolStripButton>(info, "refreshBtn");
                    Assert.True(refresh.Enabled);
                    // The button itself is passed as sender, as the toolbar click would pass it.
                    Invoke(info, "OnToolButtonClick", refresh, EventArgs.Empty);
                }));
                // Checked right after the screen work with no wait, so the notification must
                // already be recorded, and exactly one, for 10212 only.
                lock (raised) Assert.Equal(new[] { "10212" }, raised);
            }
            finally
            {
                PhoneSystem.Root.Updated -= seen;
            }
        }

        [Fact]
        public void PhonesStatusListsTheExtensionsPhones()
        {
            Extension ext = Ext("213");
            // Assigning the array sets the extension's phones to just this device, and ext.Save
            // stores it.
            PhoneDevice phone = ext.CreatePhoneDevice();
            phone.MAC = "000b82123456";
            phone.TemplateFilename = "generic.ph.xml";
            ext.PhoneDevices = new[] { phone };
            ext.Save();
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.PhonesStatus));
            // The first column must be the extension number, with the MAC and template file in
            // other columns of the same row.
            Assert.Contains(Rows<PhonesStatus>("phonesListView"), r => r[0] == "213" && r.Contains("000b82123456") && r.Contains("generic.ph.xml"));
        }
    

        // The install folder's sample templates (gateway, provider) copied into the console's install folder.
        static void CopyTemplates()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test binaries until one holds install/Data/Templates.
            // If none does, GetDirectoryName finally returns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "install", "Data", "Templates")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            foreach (string file in Directory.GetFiles(Path.Combine(dir, "install", "Data", "Templates"), "*.xml", SearchOption.AllDirectories))
            {
                // Only the file's immediate folder is kept, so Templates/a/b/x.xml lands at
                // AppDir/Data/Templates/b/x.xml; the copy overwrites any file already there.
                string to = Path.Combine(AppDir, "Data", "Templates", Path.GetFileName(Path.GetDirectoryName(file)), Path.GetFileName(file));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to, true);
            }
        }

        string Page()
        {
            string name = null;
            // Single throws unless the main panel holds exactly one control. The name returned is
            // compared with wizard page class names.
            console.Form.Invoke(new Action(() => name = console.Form.mainPanel.Controls.Cast<F.Control>().Single().GetType().Name));
            return name;
        }

        List<string> Click<T>(string button, Action<T> fill = null) where T : F.Control
        {
            // Optionally fills the page, then presses the named button, both inside OnScreen; the
            // list returned is what the tests compare with message texts.
            return console.OnScreen<T>(page =>
            {
                if (fill != null) fill(page);
                Field<F.Button>(page, button).PerformClick();
            });
        }

        [Fact]
        public void AddsAPstnGatewayFromItsTemplate()
        {
            // The wizard chooses among the copied templates; the gateway saved at the end must
            // name GenericFxo.xml.
            CopyTemplates();
            MainForm form = console.Form;
            // The menu handler runs through OnUi, with the private menu item field passed as
            // sender.
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "addVoipGateWMenuItem"), EventArgs.Empty)));
            // An empty gateway name must be refused with the emptyname message before a valid name
            // is tried.
            List<string> boxes = Click<wizards.AddPstnLine>("nextButton", p => Field<F.TextBox>(p, "gwNameTextBox").Text = "");
            Assert.Contains(Base_Controls.Language.GetTranslation("addpstn.emptyname"), boxes);
            boxes = Click<wizards.AddPstnLine>("nextButton", p => Field<F.TextBox>(p, "gwNameTextBox").Text = "Office FXO");
            // On failure the message shows the page reached and the messages raised, which tells
            // where the wizard stopped.
            Assert.True(Page() == "GenConfigPage", Page() + string.Join(" | ", boxes));
            // Fills the one settings control whose text box has a Tag; this value shows up later
            // as password=gwsecret in the generated file.
            boxes = Click<wizards.GenConfigPage>("nextButton", p => p.Controls.OfType<user_controls.GenConfigCustCtrl>().Single(c => c.MainTextBox.Tag != null).MainTextBox.Text = "gwsecret");
            Assert.True(Page() == "EditVoipGateway", Page() + string.Join(" | ", boxes));
            boxes = Click<wizards.EditVoipGateway>("nextButton", p => { Field<F.TextBox>(p, "hostTextBox").Text = "127.0.0.1"; Field<F.TextBox>(p, "portTextBox").Text = "5062"; });
            Assert.True(Page() == "CreateLines", Page() + string.Join(" | ", boxes));
            boxes = Click<wizards.CreateLines>("nextButton");
            Assert.True(Page() == "CreateOutboundRule", Page() + string.Join(" | ", boxes));
            Gateway gateway = PhoneSystem.Root.GetGateways().Single(g => g.Name == "Office FXO");
            Assert.Equal("127.0.0.1", gateway.Host);
            Assert.Equal(5062, gateway.Port);
            Assert.Equal("GenericFxo.xml", gateway.TemplateFilename);
            // After the CreateLines step, exactly two external lines must point to the new
            // gateway.
            Assert.Equal(2, FirstTenant.GetExternalLines().Count(l => l.Gateway == gateway));

            // Download its configuration: the IP and mask asked for (as the download button does),
            // the filled file offered for saving.
            Assert.Empty(console.SelectNode(t => t.TypeOfNode == NodeType.PstnDevices && t.NodeValue == null));
            // Receives the path of the saved file, which GatewayView leaves in its Tag.
            string saved = null;
            boxes = console.OnScreen<GatewayView>(view =>
            {
                F.ListView list = Field<F.ListView>(view, "gatewayListView");
                list.Items.Cast<F.ListViewItem>().First(i => i.Tag == gateway).Selected = true;
                Invoke(view, "gatewayListView_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.True(Field<F.ToolStripButton>(view, "genConfigButton").Visible);
                using (SubnetMask mask = new SubnetMask())
                {
                    // Binds the dialog's OK to GatewayView's private GenerateConfigFile.
                    // CreateDelegate throws if that method's signature does not fit EventHandler.
                    mask.OkBtnClick += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), view,
                        typeof(GatewayView).GetMethod("GenerateConfigFile", BindingFlags.Instance | BindingFlags.NonPublic));
                    mask.Show();
                    // A three-part address is refused and leaves Tag null, and the four-part
                    // address then produces the file.
                    Field<F.TextBox>(mask, "ipTextBox").Text = "127.0.0";
                    Field<F.Button>(mask, "okButton").PerformClick();
                    Assert.Null(view.Tag);
                    Field<F.TextBox>(mask, "ipTextBox").Text = "127.0.0.5";
                    Field<F.Button>(mask, "okButton").PerformClick();
                }
                saved = (string)view.Tag;
            });
            // Exactly these two messages, in this order: the invalid-IP warning from the first
            // attempt, then the Save As dialog from the second.
            Assert.Equal(new[] { Base_Controls.Language.GetTranslation("Please enter a valid IP address"), "[DialogForm] Save As" }, boxes);
            string config = File.ReadAllText(saved);
            // The file combines the address from the mask dialog, the host and port from
            // EditVoipGateway, and the password from the settings page.
            Assert.Contains("ip=127.0.0.5", config);
            Assert.Contains("pbx=127.0.0.1:5062", config);
            Assert.Contains("password=gwsecret", config);
        }

        [Fact]
        public void AddsAVoipProviderFromItsTemplate()
        {
            CopyTemplates();
            Ext("214");
            MainForm form = console.Form;
            Assert.Empty(OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "addVoipProvmenuItem"), EventArgs.Empty)));
            // An empty provider name must be refused with the emptyprov message.
            List<string> boxes = Click<wizards.AddVoipProvider>("nextButton", p => Field<F.TextBox>(p, "providerNameTextBox").Text = "");
            Assert.Contains(Base_Controls.Language.GetTranslation("voipprovider.emptyprov"), boxes);
            boxes = Click<wizards.AddVoipProvider>("nextButton", p => Field<F.TextBox>(p, "providerNameTextBox").Text = "Local SIP");
            Assert.True(Page() == "EditVoipProperties", Page() + string.Join(" | ", boxes));
            boxes = Click<wizards.EditVoipProperties>("nextButton");
            Assert.True(Page() == "AccountDetails", Page() + string.Join(" | ", boxes));
            boxes = Click<wizards.AccountDetails>("nextButton", p =>
            {
                Field<F.TextBox>(p, "extNoTextBox").Text = "5550214";
                Field<F.TextBox>(p, "authIDTextBox").Text = "sip214";
                Field<F.TextBox>(p, "authPassTextBox").Text = "pw214";
                Field<F.TextBox>(p, "maxSimultaneousTextBox").Text = "2";
            });
            Assert.True(Page() == "VoipProviderRules", Page() + string.Join(" | ", boxes));
            boxes = Click<wizards.VoipProviderRules>("nextButton");
            Assert.True(Page() == "CreateOutboundRule", Page() + string.Join(" | ", boxes));
            VoipProvider provider = PhoneSystem.Root.GetVoipProviders().Single(g => g.Name == "Local SIP");
            // No host was typed anywhere in the wizard, yet the saved provider must carry
            // 127.0.0.1.
            Assert.Equal("127.0.0.1", provider.Host);
            ExternalLine line = FirstTenant.GetExternalLines().Single(l => l.Gateway == provider);
            Assert.Equal("5550214", line.ExternalNumber);
            Assert.Equal("sip214", line.AuthID);
            // The internal line number is not typed but generated: a 1 followed by four digits,
            // such as 10214.
            Assert.Matches(@"^1\d{4}$", line.Number);
        }

        [Fact]
        public void EditsAGatewayAndItsLinesDids()
        {
            // With OPERATOR set to 215 and that extension present, every routing rule on the saved
            // line must forward to 215.
            SetParameter("OPERATOR", "215");
            Ext("215");
            Gateway gateway = OpenNewGateway("Edit FXO", "10215", "tabPage5");
            List<string> boxes = Click<EditVoipGateway>("addDIDButton", p => Field<F.TextBox>(p, "didNoTextBox").Text = "");
            Assert.Contains(Base_Controls.Language.GetTranslation("didnotvalid"), boxes);
            // The range 5551000-5551002 expands to three DIDs: 5551000, 5551001 and 5551002.
            boxes = Click<EditVoipGateway>("addDIDButton", p => Field<F.TextBox>(p, "didNoTextBox").Text = "5551000-5551002");
            // Messages from both clicks are collected so a failed host check reports all of them.
            boxes.AddRange(Click<EditVoipGateway>("applyButton", p => Field<F.TextBox>(p, "registrarProxyHostTextBox").Text = "127.0.0.2"));
            // Apply must write the registrar host into the same Gateway object the test holds.
            Assert.True(gateway.Host == "127.0.0.2", string.Join(" | ", boxes));
            ExternalLine saved = FirstTenant.GetExternalLines().Single(l => l.Number == "10215");
            Assert.Equal(new[] { "5551000", "5551001", "5551002" },
                saved.RoutingRules.Where(r => r.Conditions.Condition.Type == RuleConditionType.External).Select(r => r.Data).OrderBy(d => d));
            Assert.All(saved.RoutingRules, r => Assert.Equal("215", r.Forward.Internal.Number));
        }

        // A new gateway with one line, its edit page open on the given tab (the tree takes in the
        // new gateway on its next refresh).
        Gateway OpenNewGateway(string name, string lineNumber, string tab)
        {
            Gateway gateway = PhoneSystem.Root.CreateGateway();
            gateway.Name = name;
            gateway.Host = "127.0.0.1";
            gateway.Port = 5064;
            gateway.Save();
            ExternalLine line = FirstTenant.CreateExternalLine(gateway);
            line.Number = lineNumber;
            line.AuthID = "fxo" + lineNumber;
            line.SimultaneousCalls = 1;
            line.Save();
            Func<NodeTag, bool> node = t => t.TypeOfNode == NodeType.PstnDevices && t.NodeValue == gateway;
            // Waits for the node matched by reference to this gateway to appear in the tree, then
            // selects it.
            Assert.True(WaitFor(() => HasNode(node)));
            Assert.Empty(console.SelectNode(node));
            // The tab control and its pages are reached through their private field names.
            console.OnScreen<EditVoipGateway>(p => Field<F.TabControl>(p, "tabControl1").SelectedTab = Field<F.TabPage>(p, tab));
            return gateway;
        }

        // A new provider with its line, its edit page open on the given tab.
        VoipProvider OpenNewProvider(string name, string lineNumber, string tab)
        {
            VoipProvider provider = PhoneSystem.Root.CreateVoipProvider();
            provider.Name = name;
            provider.Host = "127.0.0.1";
            provider.Port = 5060;
            // The provider also gets a registration interval, and its line gets an external number
            // and auth ID derived from lineNumber, such as 55510218 and sip10218.
            provider.TimeBetweenReg = 120;
            provider.Save();
            ExternalLine line = FirstTenant.CreateExternalLine(provider);
            line.Number = lineNumber;
            line.ExternalNumber = "555" + lineNumber;
            line.AuthID = "sip" + lineNumber;
            line.SimultaneousCalls = 1;
            line.Save();
            // Same wait-then-select as for gateways, but under the VoipProviders node.
            Func<NodeTag, bool> node = t => t.TypeOfNode == NodeType.VoipProviders && t.NodeValue == provider;
            Assert.True(WaitFor(() => HasNode(node)));
            Assert.Empty(console.SelectNode(node));
            console.OnScreen<EditVoipProvider>(p => Field<F.TabControl>(p, "tabControl").SelectedTab = Field<F.TabPage>(p, tab));
            return provider;
        }

        static string[] Dids(ExternalLine line, RuleConditionType type)
        {
            // The Data of each rule with the given condition type, sorted so that comparisons
            // ignore the order of the rules.
            return line.RoutingRules.Where(r => r.Conditions.Condition.Type == type).Select(r => r.Data).OrderBy(d => d).ToArray();
        }

        [Fact]
        public void EditVoipGatewayStaysOpenWhenItsSaveFails()
        {
            OpenNewGateway("Unsaved FXO", "10216", "tabPage1");
            // The blocking directory is named after the PHONESYSTEM_STORE variable with .tmp
            // appended; if the variable is unset, the name is just ".tmp".
            string blocked = Environment.GetEnvironmentVariable("PHONESYSTEM_STORE") + ".tmp";
            Directory.CreateDirectory(blocked);   // the store file cannot be written
            try
            {
                List<string> boxes = Click<EditVoipGateway>("okButton", p => Field<F.TextBox>(p, "registrarProxyHostTextBox").Text = "127.0.0.3");
                // OK must report an "EditVoipGateway Error" message, and the page must still be
                // showing afterwards.
                Assert.Contains(boxes, b => b.Contains("EditVoipGateway Error"));
                Assert.Equal("EditVoipGateway", Page());
            }
            finally
            {
                // Deleted in finally so saves in later tests are not blocked; Directory.Delete
                // throws if anything was written inside.
                Directory.Delete(blocked);
            }
        }

        [Fact]
        public void EditVoipGatewayTrimsSingleDidsAndRefusesACopyOrText()
        {
            SetParameter("OPERATOR", "215");
            Ext("215");
            Gateway gateway = OpenNewGateway("Padded FXO", "10217", "tabPage5");
            Func<string, List<string>> add = did => Click<EditVoipGateway>("addDIDButton", p => Field<F.TextBox>(p, "didNoTextBox").Text = did);
            // Two DIDs separated by a comma and a space are accepted without any message.
            Assert.Empty(add("5552170, 5552171"));
            // The leading space is trimmed, so " 5552171" matches the DID already added and is
            // refused as a copy.
            Assert.Contains(Base_Controls.Language.GetTranslation("didalreadyexits"), add(" 5552171"));
            Assert.Contains(Base_Controls.Language.GetTranslation("didnotvalid"), add("office"));
            Assert.Empty(Click<EditVoipGateway>("applyButton"));
            // Gateway DIDs are stored as External conditions.
            Assert.Equal(new[] { "5552170", "5552171" }, Dids(gateway.GetExternalLines().Single(), RuleConditionType.External));
        }

        [Fact]
        public void EditVoipProviderTrimsSingleDidsAndRefusesACopyOrText()
        {
            SetParameter("OPERATOR", "215");
            Ext("215");
            VoipProvider provider = OpenNewProvider("Padded SIP", "10218", "tabPage5");
            Func<string, List<string>> add = did => Click<EditVoipProvider>("addDidButton", p => Field<F.TextBox>(p, "didNoTextBox").Text = did);
            // Same cases as the gateway test, but the provider's button is addDidButton.
            Assert.Empty(add("5552180, 5552181"));
            Assert.Contains(Base_Controls.Language.GetTranslation("didalreadyexits"), add(" 5552181"));
            Assert.Contains(Base_Controls.Language.GetTranslation("didnotvalid"), add("office"));
            Assert.Empty(Click<EditVoipProvider>("applyButton"));
            // Provider DIDs are stored as TypedDialedNumberMatch conditions rather than External.
            Assert.Equal(new[] { "5552180", "5552181" }, Dids(provider.GetExternalLines().Single(), RuleConditionType.TypedDialedNumberMatch));
        }

        // Two outbound parameters, the first with a custom value.
        static void CustomParameters()
        {
            // Returns if TestParamA already exists, so the two parameters are saved once for all
            // tests sharing the phone system.
            if (PhoneSystem.Root.GetGatewayParameters().Any(p => p.Name == "TestParamA"))
                return;
            GatewayParameterValue custom = new GatewayParameterValue { Name = "CustomValue", Description = "Custom value" };
            GatewayParameterValue plain = new GatewayParameterValue { Name = "CallerNumber", Description = "Caller number" };
            // A offers two outbound values, CustomValue first; B offers only CallerNumber.
            GatewayParameter a = new GatewayParameter { Name = "TestParamA", Description = "Test param A", PossibleValuesAsOutbound = new[] { custom, plain } };
            GatewayParameter b = new GatewayParameter { Name = "TestParamB", Description = "Test param B", PossibleValuesAsOutbound = new[] { plain } };
            a.Save();
            b.Save();
        }

        // Adds a row with a custom text for the first parameter, picks the second, selects the
        // row again and updates it: the row keeps its text.
        static void AddCustomRowAndUpdateIt(F.Control page)
        {
            F.ComboBox action = Field<F.ComboBox>(page, "outboundActionCombo");
            F.ComboBox value = Field<F.ComboBox>(page, "outboundValueCombo");
            F.DataGridView grid = Field<F.DataGridView>(page, "outboundDataGridView");
            // Items are matched by their ToString text. FindIndex gives -1 if none matches, and a
            // ComboBox takes -1 as no selection.
            action.SelectedIndex = action.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Test param A");
            // Picks the first value offered for A, and the custom text is entered with it.
            value.SelectedIndex = 0;
            Field<F.TextBox>(page, "outBoundCustomValue").Text = "sip:office";
            Field<F.Button>(page, "addToGridBtn").PerformClick();
            action.SelectedIndex = action.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Test param B");
            // Reselecting the row after switching to B must load the row's settings back into the
            // page, custom text included.
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Assert.Equal("sip:office", Field<F.TextBox>(page, "outBoundCustomValue").Text);
            Field<F.Button>(page, "addToGridBtn").PerformClick();
            // The grid's third column must still hold the custom text after the update.
            Assert.Equal("sip:office", grid.Rows[0].Cells[2].Value);
        }

        [Fact]
        public void EditVoipGatewayKeepsACustomValueWhenItsRowIsSelectedAgain()
        {
            CustomParameters();
            Gateway gateway = OpenNewGateway("Custom FXO", "10219", "tabPage3");
            Assert.Empty(console.OnScreen<EditVoipGateway>(AddCustomRowAndUpdateIt));
            Assert.Empty(Click<EditVoipGateway>("applyButton"));
            // Single also requires that the update replaced the row rather than adding a second
            // parameter.
            Assert.Equal("sip:office", gateway.OutboundParams.Single().Custom);
        }

        [Fact]
        public void EditVoipProviderKeepsACustomValueWhenItsRowIsSelectedAgain()
        {
            CustomParameters();
            VoipProvider provider = OpenNewProvider("Custom SIP", "10220", "tabPage3");
            Assert.Empty(console.OnScreen<EditVoipProvider>(AddCustomRowAndUpdateIt));
            Assert.Empty(Click<EditVoipProvider>("applyButton"));
            // As with the gateway, the provider must keep one outbound parameter holding the
            // custom text.
            Assert.Equal("sip:office", provider.OutboundParams.Single().Custom);
        }
    }
}
