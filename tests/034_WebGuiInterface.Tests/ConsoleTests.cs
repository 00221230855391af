using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SOLLAVEX.Configuration;
using Xunit;
using F = System.Windows.Forms;

// The console's classes share static state (the WebGUI context, the store): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebGuiInterface.Tests
{
    // The management console (034) run from its Main under Xvfb, driven as a user would.
    public class ConsoleTests
    {
        static readonly string StorePath = Path.Combine(Path.GetTempPath(), "console_tests_" + Guid.NewGuid().ToString("N") + ".xml");

        // The install folder the console works in (APPPATH): a server log to show.
        internal static readonly string AppDir = Path.Combine(Path.GetTempPath(), "console_tests_app_" + Guid.NewGuid().ToString("N"));

        static ConsoleTests()
        {
            // A copy of the sample store (login admin/admin, extensions, group, IVR, gateway line, codecs).
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "PhoneSystem", "sample", "PhoneSystem.xml")))
                dir = Path.GetDirectoryName(dir);
            File.Copy(Path.Combine(dir, "stubs", "PhoneSystem", "sample", "PhoneSystem.xml"), StorePath, true);
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", StorePath);
            Directory.CreateDirectory(Path.Combine(AppDir, "Data", "Logs"));
            File.WriteAllText(Path.Combine(AppDir, "Data", "Logs", "BRIVOLIAPhoneSystem.log"), "12:00:01|PhoneSystem:server started<br>");
            Directory.CreateDirectory(Path.Combine(AppDir, "Bin"));
            File.WriteAllText(Path.Combine(AppDir, "Bin", "BRIVOLIATunnel.ini"), "[Bridge]\nListenPort=5090\n");
        }

        // Nodes that open a web page instead of a screen.
        static readonly NodeType[] LinkNodes = { NodeType.Get3cxVoipClient, NodeType.OutBoundFax, NodeType.HowToBuy, NodeType.CallAssist,
            NodeType.SupportedVOIP, NodeType.SupportedIPPhone, NodeType.phoneManual, NodeType.supportfaqs, NodeType.cxblog, NodeType.onlineForums,
            NodeType.gatewayConfig, NodeType.ipphoneConfig, NodeType.buySupport, NodeType.findReseller, NodeType.comContact };

        internal static void SetParameter(string name, string value)
        {
            Parameter p = PhoneSystem.Root.GetParameterByName(name) ?? PhoneSystem.Root.CreateParameter();
            p.Name = name;
            p.Value = value;
            p.Save();
        }

        internal static Tenant FirstTenant { get { return PhoneSystem.Root.GetTenants()[0]; } }

        // Waits up to ten seconds for condition.
        internal static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        // Message boxes the console showed (closed by a timer on its UI thread), since the last call.
        static readonly List<string> Boxes = new List<string>();

        internal static void CloseBoxes(F.Form form)
        {
            F.Timer closer = new F.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (F.Form f in F.Application.OpenForms.Cast<F.Form>().ToArray())
                    if (f != form && f.Modal && !(f is ProgressBarForm))
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        lock (Boxes)
                            Boxes.Add(text != null ? (string)text.GetValue(f) : "[" + f.GetType().Name + "] " + f.Text);
                        f.Close();
                    }
            };
            closer.Start();
        }

        // Runs action on the console's UI thread, waits until the main panel holds no loading
        // wrapper, and returns the message boxes seen meanwhile.
        internal static List<string> OnUi(MainForm form, Action action)
        {
            form.Invoke(action);
            for (int i = 0; i < 100; i++)
            {
                bool loading = false;
                form.Invoke(new Action(() => loading = form.mainPanel.Controls.OfType<System_Updates.ProgressBarUpdates>().Any()));
                if (!loading)
                    break;
                Thread.Sleep(100);
            }
            Thread.Sleep(150);
            lock (Boxes)
            {
                List<string> seen = new List<string>(Boxes);
                Boxes.Clear();
                return seen;
            }
        }

        // Runs Program.Main on a UI thread and returns its main window once shown.
        internal static MainForm Start(out Thread ui)
        {
            SetParameter("APPPATH", AppDir);
            MethodInfo main = Type.GetType("WebInterfaceWin.Program, WebInterfaceWin").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            ui = new Thread(() => main.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();

            MainForm form = null;
            for (int i = 0; i < 300 && (form == null || !form.IsHandleCreated); i++)
            {
                Thread.Sleep(100);
                form = F.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            }
            Assert.NotNull(form);
            return form;
        }

        [Fact]
        public void LogsInShowsEachScreenAndLogsOut()
        {
            // The sample store has no VoIP provider: one with a line, for its nodes.
            Tenant tenant = PhoneSystem.Root.GetTenants()[0];
            VoipProvider provider = PhoneSystem.Root.CreateVoipProvider();
            provider.Name = "Trunk";
            provider.Host = "127.0.0.1";
            provider.Save();
            ExternalLine line = tenant.CreateExternalLine(provider);
            line.Number = "10001";
            line.SimultaneousCalls = 1;
            line.Save();

            Thread ui;
            MainForm form = Start(out ui);
            try
            {
                form.Invoke(new Action(() => CloseBoxes(form)));
                LoginForm login = null;
                form.Invoke(new Action(() => login = form.Controls.OfType<LoginForm>().Single()));

                // Wrong password: the code's message, still on the login form.
                List<string> boxes = OnUi(form, () =>
                {
                    Field<F.TextBox>(login, "userNameTextBox").Text = "admin";
                    Field<F.TextBox>(login, "passwordTextBox").Text = "wrong";
                    Field<F.Button>(login, "LoginButton").PerformClick();
                });
                Assert.Contains("The user name or password is incorrect", boxes);
                form.Invoke(new Action(() => Assert.Contains(login, form.Controls.Cast<F.Control>())));

                // Right credentials: the main window with its tree, menu and toolbar.
                boxes = OnUi(form, () =>
                {
                    Field<F.TextBox>(login, "passwordTextBox").Text = "admin";
                    Field<F.Button>(login, "LoginButton").PerformClick();
                });
                Assert.Empty(boxes);
                List<F.TreeNode> nodes = new List<F.TreeNode>();
                form.Invoke(new Action(() =>
                {
                    Assert.DoesNotContain(login, form.Controls.Cast<F.Control>());
                    Assert.Contains(Field<F.Control>(form, "mainMenu"), form.Controls.Cast<F.Control>());
                    Assert.Contains(Field<F.Control>(form, "mainToolBar"), form.Controls.Cast<F.Control>());
                    Stack<F.TreeNode> todo = new Stack<F.TreeNode>(form.mainTreeView.Nodes.Cast<F.TreeNode>());
                    while (todo.Count > 0)
                    {
                        F.TreeNode n = todo.Pop();
                        nodes.Add(n);
                        foreach (F.TreeNode c in n.Nodes) todo.Push(c);
                    }
                }));
                Assert.Contains(nodes, n => n.Text == "Extensions");

                // Each screen node opens its screen without an exception (link nodes open a
                // browser and are left out).
                foreach (F.TreeNode node in nodes)
                {
                    NodeTag tag = node.Tag as NodeTag;
                    if (tag == null || LinkNodes.Contains(tag.TypeOfNode))
                        continue;
                    string shown = null;
                    boxes = OnUi(form, () => { form.mainTreeView.SelectedNode = null; form.mainTreeView.SelectedNode = node; });
                    form.Invoke(new Action(() => shown = form.mainPanel.Controls.Count == 1 ? form.mainPanel.Controls[0].GetType().Name : null));
                    Assert.True(boxes.Count == 0 && shown != null, node.Text + ": " + shown + " " + string.Join(" | ", boxes));
                }

                // File > Logout: back to the login form.
                OnUi(form, () => form.OnMenuItemClick(Field<object>(form, "logoutMenuItem"), EventArgs.Empty));
                form.Invoke(new Action(() => Assert.Contains(login, form.Controls.Cast<F.Control>())));
            }
            finally
            {
                form.Invoke(new Action(form.Close));
                ui.Join(10000);
            }
        }
    }
}
