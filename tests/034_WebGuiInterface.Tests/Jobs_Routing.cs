/*
 * Drives the shared logged-in console's call-routing screens the way a user would, then checks
 * both the messages each action produced and the first tenant's configuration. Each test opens a
 * screen through a menu item or a tree node, reaches its controls and private handlers by name,
 * fills them in and clicks its buttons. The OnScreen calls act on the screen that the preceding
 * menu or node call opened, so that call must come first. One console and one store serve every
 * test in the class, so data saved by one test is still there for the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using SOLLAVEX.Configuration;
using Xunit;
using F = System.Windows.Forms;
using static WebGuiInterface.Tests.ConsoleTests;

namespace WebGuiInterface.Tests
{
    // Call routing screens' jobs beyond ConsoleJobsTests: inbound DID rules, outbound rule priorities,
    // digital receptionist keys, and the licence gate on bridges, call queues and fax extensions.
    public class Jobs_Routing : IClassFixture<LoggedInConsole>
    {
        /// <summary>
        /// xUnit builds one LoggedInConsole for the whole class and passes it to each test
        /// instance, so every test drives the same form.
        /// </summary>
        readonly LoggedInConsole console;

        public Jobs_Routing(LoggedInConsole console)
        {
            this.console = console;
        }

        static void None(List<string> boxes)
        {
            // Fails on any collected entry and puts all of them, joined by " | ", into the failure
            // message so the unexpected text can be read.
            Assert.True(boxes.Count == 0, string.Join(" | ", boxes));
        }

        static void Has(string key, List<string> boxes)
        {
            // Compares against the translated text of the key, so the check follows whatever
            // language the console uses.
            Assert.True(boxes.Contains(Base_Controls.Language.GetTranslation(key)), key + ": " + string.Join(" | ", boxes));
        }

        List<string> Menu(string item)
        {
            // Finds the form's menu item field by name and runs the form's click handler with it
            // through OnUi, returning what that call collected.
            return OnUi(console.Form, () => console.Form.OnMenuItemClick(Field<object>(console.Form, item), EventArgs.Empty));
        }

        // Selects the tree node of that type, which opens its screen.
        List<string> Node(NodeType type)
        {
            return console.SelectNode(t => t.TypeOfNode == type);
        }

        // Runs a screen's private handler, as its toolbar button does.
        static void Handler(object screen, string name, object sender)
        {
            // If the name matches no private instance method, GetMethod returns null and the call
            // fails with a NullReferenceException.
            screen.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { sender, EventArgs.Empty });
        }

        static void Pick(F.ComboBox list, string text)
        {
            // Selects the first item whose text starts with the given text: with "200 Desk" and
            // "201 Office", "201" gives index 1. If nothing matches, First throws
            // InvalidOperationException.
            list.SelectedIndex = list.Items.Cast<object>().Select((item, i) => item.ToString().StartsWith(text) ? i : -1).First(i => i >= 0);
        }

        static IEnumerable<F.TreeNode> Flatten(F.TreeNode node)
        {
            // Yields the node itself and then its descendants depth-first, each parent before its
            // children.
            return new[] { node }.Concat(node.Nodes.Cast<F.TreeNode>().SelectMany(Flatten));
        }

        [Fact]
        public void NewOutboundRulesGoLastAndMovingOneUpSwapsPriorities()
        {
            // Opens the outbound rule wizard again on each call and returns what its Apply click
            // produced.
            Func<string, List<string>> add = name =>
            {
                None(Menu("addOutRuleMenuItem"));
                return console.OnScreen<wizards.CreateOutboundRule>(ui =>
                {
                    Field<F.TextBox>(ui, "ruleNameTextBox").Text = name;
                    // This "0" is what the test later reads back as the rule's Prefix.
                    Field<F.TextBox>(ui, "callsToNoStartTextBox").Text = "0";
                    Field<F.Button>(ui, "applyButton").PerformClick();
                });
            };
            Assert.Contains("Please enter a name for this rule", add(""));
            // An empty name is refused, and no nameless rule may have been saved.
            Assert.DoesNotContain(FirstTenant.GetOutboundRules(), r => r.Name == "");
            None(add("Local"));
            None(add("Mobile"));
            OutboundRule local = FirstTenant.GetOutboundRules().Single(r => r.Name == "Local");
            Assert.Equal("0", local.Prefix);
            OutboundRule mobile = FirstTenant.GetOutboundRules().Single(r => r.Name == "Mobile");
            // A rule added later gets the larger priority number, so it sits lower in the list.
            Assert.True(local.Priority < mobile.Priority);

            // Outbound rules list: move "Mobile" above "Local".
            None(Node(NodeType.OutBoundRules));
            None(console.OnScreen<ItemsView.OutboundRuleView>(view =>
            {
                F.ListView list = Field<F.ListView>(view, "outboundListView");
                // Tag is compared by reference, so exactly one row must hold that very rule
                // object.
                list.Items.Cast<F.ListViewItem>().Single(i => i.Tag == mobile).Selected = true;
                Handler(view, "moveUpToolBarButton_Click", null);
            }));
            // After the move, Mobile's number is the smaller of the two, read from the objects
            // fetched before the move.
            Assert.True(mobile.Priority < local.Priority, mobile.Priority + " " + local.Priority);
            // Closing the console disposes the list with its rows.
            console.OnScreen<ItemsView.OutboundRuleView>(view => view.Dispose());
        }

        [Fact]
        public void AddsAnInboundRuleForADidAndRefusesAnEmptyDid()
        {
            // Creates the gateway and the line only when no line has number 10811, so a rerun does
            // not add a second one that would break Single below.
            if (!FirstTenant.GetExternalLines().Any(l => l.Number == "10811"))
            {
                Gateway gateway = PhoneSystem.Root.CreateGateway();
                gateway.Name = "Routing FXO";
                gateway.Host = "127.0.0.1";
                gateway.Save();
                ExternalLine created = FirstTenant.CreateExternalLine(gateway);
                created.Number = "10811";
                created.SimultaneousCalls = 1;
                created.Save();
            }
            ExternalLine line = FirstTenant.GetExternalLines().Single(l => l.Number == "10811");

            None(Menu("addDidMenuItem"));
            Func<string, List<string>> save = did => console.OnScreen<InboundRules>(ui =>
            {
                F.TreeView ports = Field<F.TreeView>(ui, "gwPortsTree");
                foreach (F.TreeNode gw in ports.Nodes)
                    foreach (F.TreeNode n in gw.Nodes)
                        n.Checked = ((n.Tag as NodeTag).NodeValue as ExternalLine) == line;
                Field<F.TextBox>(ui, "didTextBox").Text = did;
                // The assertions below expect the saved rule to forward to extension 201.
                Pick(Field<F.ComboBox>(ui, "extOffComboBox"), "201");
                Field<F.Button>(ui, "applyButton").PerformClick();
            });
            // An empty DID is refused, and the line must still have no rules.
            Has("didnotvalid", save(""));
            Assert.Empty(line.RoutingRules);

            None(save("5550811"));
            // The saved rule may not be on the line at once, so the test polls until at least one
            // appears.
            WaitFor(() => line.RoutingRules.Length > 0);
            ExternalLineRule rule = line.RoutingRules.First(r => r.Data == "5550811");
            Assert.Equal(DestinationType.Extension, rule.Forward.To);
            Assert.Equal("201", rule.Forward.Internal.Number);
        }

        [Fact]
        public void AddsADigitalReceptionistWithKeysAndPromptAndRefusesAnMp3Prompt()
        {
            None(Menu("addDigRecMenuItem"));
            Func<string, string, List<string>> save = (name, prompt) => console.OnScreen<DigitalReceptionistUC>(ui =>
            {
                Field<F.TextBox>(ui, "extNoTextBox").Text = "813";
                Field<F.TextBox>(ui, "extNameTextBox").Text = name;
                Field<F.TextBox>(ui, "promptTextBox").Text = prompt;
                // The assertions below read these choices back as key 1 forwarding to extension
                // 201 and key 9 disconnecting.
                Field<F.ComboBox>(ui, "comboBoxAct2").SelectedIndex = 2;
                Pick(Field<F.ComboBox>(ui, "extNoComboBox2"), "201");
                Field<F.ComboBox>(ui, "comboBoxAct10").SelectedIndex = 1;
                Field<F.Button>(ui, "applyButton").PerformClick();
            });
            // Each of these saves has exactly one bad field, and neither may create receptionist
            // 813.
            Has("ivr.nameerr", save("", "welcome.wav"));
            Has("queue.mp3error", save("Welcome menu", "welcome.mp3"));
            Assert.DoesNotContain(FirstTenant.GetIVRs(), i => i.Number == "813");

            None(save("Welcome menu", "welcome.wav"));
            IVR ivr = FirstTenant.GetIVRs().Single(i => i.Number == "813");
            Assert.Equal("Welcome menu", ivr.Name);
            Assert.Equal("welcome.wav", ivr.PromptFilename);
            IVRForward key1 = ivr.Forwards.Single(f => f.Number == 1);
            Assert.Equal(IVRForwardType.IVF_EXTENSION, key1.ForwardType);
            Assert.Equal("201", key1.ForwardDN.Number);
            Assert.Equal(IVRForwardType.IVF_DISCONNECT, ivr.Forwards.Single(f => f.Number == 9).ForwardType);
            // The console's change timer puts the new receptionist in the tree.
            MainForm form = console.Form;
            bool shown = false;
            WaitFor(() =>
            {
                // The tree belongs to the UI thread, so it is read inside Invoke, which matches a
                // node by its tag value and its text.
                form.Invoke(new Action(() => shown = form.mainTreeView.Nodes.Cast<F.TreeNode>().SelectMany(Flatten)
                    .Any(n => n.Tag is NodeTag && ((NodeTag)n.Tag).NodeValue == ivr && n.Text == "Welcome menu")));
                return shown;
            });
            Assert.True(shown);
            // Recording the prompt from a phone is not in the free version.
            Has("notavilablefreevers", console.OnScreen<DigitalReceptionistUC>(ui => Handler(ui, "recordButton_Click", null)));
        }

        [Fact]
        public void BridgesQueuesAndFaxExtensionsCannotBeSavedInTheFreeVersion()
        {
            None(Menu("addBridgeMenuItem"));
            // The bridge wizard opens, but neither of its buttons that move forward or finish is
            // enabled.
            console.OnScreen<wizards.AddBridge>(ui =>
                Assert.False(Field<F.Button>(ui, "nextButton").Enabled || Field<F.Button>(ui, "finishButton").Enabled));

            None(Menu("addCallQMenuItem"));
            // The call queue screen opens, but both of its saving buttons are disabled.
            console.OnScreen<CallQueueUC>(ui =>
                Assert.False(Field<F.Button>(ui, "applyButton").Enabled || Field<F.Button>(ui, "okButton").Enabled));

            None(Node(NodeType.Fax));
            // The fax view's shared toolbar handler is run with its add button as the sender,
            // which opens the fax extension screen.
            None(console.OnScreen<ItemsView.FaxView>(view => Handler(view, "OnToolButtonClick", Field<object>(view, "addFaxToolBarButton"))));
            console.OnScreen<Fax>(ui =>
                Assert.False(Field<F.Button>(ui, "applyButon").Enabled || Field<F.Button>(ui, "okButton").Enabled));
        }
    }
}
