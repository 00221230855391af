/*
 * Drives the configuration wizard through its real UI by starting Program.Main on its own STA
 * thread, finding the MainForm it opens and marshalling every page action onto that form's thread
 * with Invoke. The first-run test walks all the pages, checks each refusal by its message key, and
 * then verifies the result through psql queries, the configuration API, the INI files, the log,
 * and a local HttpListener that stands in for the registration server. The other tests validate
 * restore backups on a separate MainForm and check that a failed upgrade from version 6 rolls back
 * a hand-built database. The static fields main and Step are shared: Start sets main once, and
 * Guarded reports Step when something hangs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using SOLLAVEX.Configuration;
using Xunit;
using _welriRen;

namespace welriRen.Tests
{
    public class WizardTests : IClassFixture<EnvFixture>
    {
        /// <summary>
        /// Runs WizardEnv.Init once, before any test or static member of the class is used.
        /// </summary>
        static WizardTests()
        {
            WizardEnv.Init();
        }

        /// <summary>
        /// Set once by Start and reused by every later test in the same process.
        /// </summary>
        static MainForm main;
        /// <summary>
        /// Program is reached by name; because GetField is called without binding flags,
        /// ProgramField finds only public fields.
        /// </summary>
        static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("_welriRen.Program");
        static object ProgramField(string name) { return ProgramType.GetField(name).GetValue(null); }

        /// <summary>
        /// Invoke runs the action on the wizard's UI thread and blocks until it returns; exceptions
        /// come back to the caller.
        /// </summary>
        static void Do(Action a) { main.Invoke(a); }
        static T Read<T>(Func<T> f) { return (T)main.Invoke(f); }
        /// <summary>
        /// The current page is the WizardControl at CurrentTabIndex in the private TabLabelPairs
        /// array, read on the UI thread.
        /// </summary>
        static WizardControl Page() { return Read(() => Ui.Get<TabLabelPair[]>(main, "TabLabelPairs")[Ui.Get<int>(main, "CurrentTabIndex")].WizardControl); }
        static T Page<T>() where T : WizardControl { WizardControl p = Page(); Assert.IsType<T>(p); return (T)p; }
        /// <summary>
        /// Step is recorded before moving, so a hang or failure message names the page that was
        /// being left.
        /// </summary>
        static void Next() { Step = Page().GetType().Name; Do(() => main.MoveNext(true)); }
        static void Back() { Do(() => Ui.Get<Button>(main, "BackButton").PerformClick()); }

        /// <summary>Enters text, presses Next and checks the page stays with the message.</summary>
        static void Refused<T>(string field, string text, string messageKey) where T : WizardControl
        {
            // After pressing Next, the second Page<T> call asserts that the wizard stayed on the
            // same page type.
            T page = Page<T>();
            Do(() => Ui.Set(page, field, text));
            Next();
            Page<T>();
            Assert.True(Ui.Said(messageKey), messageKey);
        }

        /// <summary>
        /// The first run from the program's start: the splash checks the database and opens the
        /// wizard; every page refuses a wrong entry with its message; Back and Next move; the
        /// save page creates the database, the extensions, the provider with its line and rules,
        /// the outbound rule and the parameters and writes the INI files; the registration page
        /// posts its form to the registration server.
        /// </summary>
        [Fact]
        public void FirstRunConfiguresThePhoneSystemAndRegisters()
        {
            // Shared with the Serve thread, so every access to it takes a lock on the list.
            List<string> posted = new List<string>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + WizardEnv.RegPort + "/");
            listener.Start();
            // Serve runs on a pool thread until listener.Stop in the finally block makes
            // GetContext throw.
            ThreadPool.QueueUserWorkItem(delegate { Serve(listener, posted); });
            try
            {
                Start();
                // The whole walk gets 150 seconds; Guarded turns a hang into a failure that names
                // the current step.
                Guarded(() => Walk(posted), 150000);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Runs the program from its Main once per test run (its splash checks the private
        /// database and opens the wizard window) and leaves it running on its own UI thread.
        /// </summary>
        static void Start()
        {
            // Later tests reuse the already running program instead of starting a second one.
            if (main != null)
                return;
            WizardEnv.StartDatabase();
            Exception failed = null;
            Thread ui = new Thread(() =>
            {
                // Main is a non-public static method; an exception from it is stored in failed
                // instead of being lost on the UI thread.
                try { ProgramType.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null); }
                catch (Exception e) { failed = e; }
            });
            // WinForms needs an STA thread; making it a background thread keeps it from holding
            // the test process open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            MainForm opened = null;
            // Polls for up to 60 seconds until Main has thrown or a visible MainForm with a
            // created handle exists, and fails if Main threw at any point.
            Assert.True(SpinWait.SpinUntil(() => { opened = OpenMain(); return failed != null || opened != null && opened.IsHandleCreated && opened.Visible; }, 60000) && failed == null,
                "the wizard window did not open: " + failed + " " + WizardEnv.Log() + " forms: " + Forms());
            main = opened;
            Ui.WatchDialogs();
        }

        static string Step = "start";

        static string Forms()
        {
            // For diagnosis, lists each open form's type together with the values of its private
            // string fields.
            return string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)))));
        }

        static MainForm OpenMain()
        {
            // Enumerating OpenForms from this thread can throw if the UI thread changes the
            // collection at the same moment; that case is treated as not yet open.
            try { return Application.OpenForms.OfType<MainForm>().FirstOrDefault(); }
            catch (InvalidOperationException) { return null; }
        }

        static void Walk(List<string> posted)
        {
            Page<LanguageControl>();
            Next();
            // The local IP page appears only in some environments, so it is skipped when it is
            // present.
            if (Page() is NetworkSettingsLocalIP)
                Next();
            Refused<NetworkSettingsPubIP>("PublicIpTextBox", "not an address!", "networkpublic.msg.invalid");
            Do(() => Ui.Set(Page(), "PublicIpTextBox", "203.0.113.5"));
            Next();
            Page<ConfigurationOptions>();
            Back();
            Page<NetworkSettingsPubIP>();
            // Two Next calls are needed here: one leaves the public IP page again and the other
            // leaves the options page.
            Next();
            Next();
            Refused<ExtensionDigitsControl>("DigitsTextBox", "7", "extensiondigits.msg.range");
            Do(() => Ui.Set(Page(), "DigitsTextBox", "3"));
            Next();
            // 70000 is above the highest TCP port number, 65535, so the page must refuse it.
            Refused<MailServerControl>("PortTextBox", "70000", "mailserver.msg.port");
            Do(() => { Ui.Set(Page(), "PortTextBox", "25"); Ui.Set(Page(), "ServerTextBox", "mail.example.com"); Ui.Set(Page(), "EmailTextBox", "pbx@example.com"); });
            Next();
            Refused<AdminCredentialsControl>("UserTextBox", "", "admin.msg.username");
            Do(() => { Ui.Set(Page(), "UserTextBox", "admin"); Ui.Set(Page(), "PasswordTextBox", "secret"); });
            Refused<AdminCredentialsControl>("ConfirmTextBox", "other", "admin.msg.confirm");
            Do(() => Ui.Set(Page(), "ConfirmTextBox", "secret"));
            Next();

            // Extensions: none refused; the add dialog refuses a number of the wrong length.
            Page<ExtensionsControl>();
            // Pressing Next with no extensions yet stays on the page and shows the toofew message.
            Next();
            Assert.True(Ui.Said("extensions.msg.toofew"));
            // The entries are handed out in order, one for each ExtensionForm the handler sees;
            // the first has only two digits and must be refused.
            Queue<string[]> entries = new Queue<string[]>(new[] { new[] { "12", "Ann" }, new[] { "100", "Ann" }, new[] { "101", "Bob" } });
            bool busy = false;
            Ui.DialogHandler = f =>
            {
                // The busy flag stops a nested call from taking a second entry while one entry is
                // still being filled in and submitted.
                if (!(f is ExtensionForm) || busy || entries.Count == 0)
                    return;
                busy = true;
                string[] e = entries.Dequeue();
                Ui.Set(f, "ExtensionTextBox", e[0]);
                Ui.Set(f, "FirstNameTextBox", e[1]);
                Ui.Get<Button>(f, "OkButton").PerformClick();
                busy = false;
            };
            Do(() => Ui.Get<Button>(Page(), "AddExtensionBtn").PerformClick());
            Assert.True(Ui.Said("extension.msg.digits"));
            Do(() => Ui.Get<Button>(Page(), "AddExtensionBtn").PerformClick());
            // Only the two valid entries end up in the wizard's extension list.
            Assert.Equal(new[] { "100", "101" }, Read(() => main.Extensions.Select(x => x.ExtensionNumber).ToArray()));
            Next();

            Refused<OperatorExtensionControl>("VoicemailExtComboBox", "12", "voicemail.msg.digits");
            Do(() => Ui.Set(Page(), "VoicemailExtComboBox", "999"));
            Next();

            Page<VoipGatewayControl>();
            Next();
            // Next without a chosen provider shows the name message; selecting the first entry
            // then sets the program's static voipProvTempl.
            Assert.True(Ui.Said("voipprovider.msg.name"));
            Do(() => Ui.Get<ListBox>(Page(), "listBox1").SelectedIndex = 0);
            Assert.Equal("Generic SIP Trunk", ((SOLLAVEX.Configuration.Templates.VoipProviderTemplate)ProgramField("voipProvTempl")).Name);
            Next();
            Assert.Equal("127.0.0.1", Read(() => Page<VoipGatewaySettingsControl>().GetVoIPHostname));
            Next();
            Refused<VoipGateWaySettings2Control>("ExternalNumberTextBox", "", "voipline.msg.number");
            Do(() => { Ui.Set(Page(), "ExternalNumberTextBox", "5550100"); Ui.Set(Page(), "AuthIDTextBox", "acc1"); Ui.Set(Page(), "AuthPasswordTextBox", "pw1"); });
            Next();
            // A range of four-digit numbers is refused, while 100-101, which matches the
            // extensions added earlier, is accepted.
            Refused<VoipGateWaySettingsRuleControl>("callsFromExtTextBox", "1000-1001", "voipprovider.msg.callsextension");
            Do(() => { Ui.Set(Page(), "callsFromExtTextBox", "100-101"); Ui.Set(Page(), "callsToNoStartTextBox", "0"); });
            Next();

            // Save configuration: runs in the background until Next comes back.
            Page<CreateDatabaseControl>();
            // Saving runs in the background, and the Next button being enabled again marks its
            // end; no message may have been shown while it ran.
            Assert.True(SpinWait.SpinUntil(() => Read(() => Ui.Get<Button>(main, "NextButton").Enabled), 120000), "saving did not finish");
            Assert.Empty(Ui.Messages);
            CheckSaved();

            // Registration: the product list comes from the server, the form goes to it.
            Next();
            Page<RegistrationControl>();
            // The combo is filled from the listener's GET answer; it must hold more than one item
            // so that index 1, selected below, exists.
            Assert.True(SpinWait.SpinUntil(() => Read(() => Ui.Get<ComboBox>(Page(), "ExtensionsCombo").Items.Count) > 1, 20000), "no product list");
            Do(() =>
            {
                WizardControl p = Page();
                Ui.Set(p, "FirstNameEdit", "Ann");
                Ui.Set(p, "LastNameEdit", "Smith");
                Ui.Set(p, "EmailEdit", "ann@example.com");
                Ui.Set(p, "TelephoneEdit", "+44 20 7946 0000");
                Ui.Set(p, "CompanyEdit", "Example Ltd");
                Ui.Get<ComboBox>(p, "ExtensionsCombo").SelectedIndex = 1;
            });
            Next();
            // After Next the form is posted, and the Congratulations page appearing ends the wait.
            Assert.True(SpinWait.SpinUntil(() => Page() is CongratulationsControl, 20000), "registration did not finish");
            Assert.True(Ui.Said("registration.msg.thankyou"));
            lock (posted)
                Assert.Contains(posted, b => b.Contains("product=PS8") && b.Contains("firstname=Ann") && b.Contains("company=Example+Ltd"));
        }

        static void CheckSaved()
        {
            // Psql returns the single value of the query, so an exact match shows that the
            // database exists.
            Assert.Equal("phonesystem", WizardEnv.Psql("postgres", "select datname from pg_database where datname='phonesystem'"));
            Assert.Equal("3", WizardEnv.Psql("phonesystem", "select value from parameter where name='ENL'"));
            Assert.Equal("3", WizardEnv.Psql("phonesystem", "select count(*) from prompt"));

            PhoneSystem ps = PhoneSystem.Root;
            Tenant tenant = ps.GetTenants()[0];
            // Only the two extensions added in the wizard are checked, and each must have forward
            // profiles.
            SOLLAVEX.Configuration.Extension[] exts = tenant.GetExtensions().Where(e => e.Number == "100" || e.Number == "101").ToArray();
            Assert.Equal(2, exts.Length);
            Assert.All(exts, e => Assert.NotEmpty(e.FwdProfiles));
            // The provider name is the template name followed by a suffix, and its host is the
            // default address from the settings page.
            Assert.Contains(ps.GetVoipProviders(), p => p.Name == "Generic SIP Trunk - SIP provider on this machine" && p.Host == "127.0.0.1");
            ExternalLine line = tenant.GetExternalLines().Single(l => l.ExternalNumber == "5550100");
            Assert.Equal(2, line.RoutingRules.Length);
            Assert.Equal("acc1", line.AuthID);
            // The outbound rule uses the prefix entered on the rule page and has a single DN
            // range.
            Assert.Contains(tenant.GetOutboundRules(), r => r.Prefix == "0" && r.DNRanges.Length == 1);
            Assert.Equal("203.0.113.5", ps.GetParameterByName("PBXPUBLICIP").Value);

            string ini = File.ReadAllText(Path.Combine(WizardEnv.Install, "Bin/BRIVOLIAPhoneSystem.ini"));
            Assert.Contains("FirstRun=False", ini);
            Assert.Contains("dbPassword=", ini);
            Assert.Contains("db_user=admin", File.ReadAllText(Path.Combine(WizardEnv.Install, "Data/Http/functions/Data.ini")));
            // Mono has no service manager: the services the wizard starts are logged as not started.
            Assert.Contains("not started: no service manager", File.ReadAllText(Path.Combine(WizardEnv.Install, "Data/Logs/welriRenLog.log")));
        }

        static void Serve(HttpListener listener, List<string> posted)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                // Stopping the listener makes GetContext throw, which ends the loop and the
                // thread.
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                string answer = "OK";
                // A GET returns the product list; any other method has its body recorded as a
                // posted form and is answered "OK".
                if (ctx.Request.HttpMethod == "GET")
                    answer = "<products><product><value>PS8</value><text>Phone System 8 lines</text></product></products>";
                else
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream))
                        lock (posted)
                            posted.Add(r.ReadToEnd());
                byte[] b = Encoding.UTF8.GetBytes(answer);
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// Restore mode: the options page refuses a zip without a versioned XML and accepts one
        /// with it; a backup without the admin login then leads to the login page.
        /// </summary>
        [Fact]
        public void RestoreModeAcceptsOnlyAVersionedBackup()
        {
            // The two backups differ only in the version element of the XML.
            string noVersion = Zip("config.xml", "<PhoneSystem><Parameters/></PhoneSystem>");
            string withVersion = Zip("config.xml", "<PhoneSystem><version>8.0.1</version><Parameters/></PhoneSystem>");
            Start();
            Guarded(() => Do(() =>
            {
                // A separate MainForm is built on the UI thread, so the running wizard's pages are
                // left alone.
                MainForm m = new MainForm();
                IntPtr handle = m.Handle;  // AsyncOp reports back through the window's message queue
                try
                {
                    ConfigurationOptions options = Ui.Get<ConfigurationOptions>(m, "configOptionsPage");
                    Ui.Get<RadioButton>(options, "RestoreRadioButton").Checked = true;
                    options.restoreTextBox.Text = noVersion;
                    Step = "restore check";
                    Assert.False(options.ValidatePage());
                    Assert.True(Ui.Said("msg.unsuppBackup"));
                    options.restoreTextBox.Text = withVersion;
                    Assert.True(options.ValidatePage());

                    TabLabelPair[] pages = Ui.Get<TabLabelPair[]>(m, "TabLabelPairs");
                    // CurrentTabIndex is set directly to the options page so that MoveNext starts
                    // from that page.
                    typeof(MainForm).GetField("CurrentTabIndex", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(m, Array.FindIndex(pages, p => p.WizardControl == options));
                    Step = "restore Next";
                    m.MoveNext(true);
                    // The backup holds no admin login, so Next leads to the credentials page.
                    Assert.IsType<AdminCredentialsControl>(pages[Ui.Get<int>(m, "CurrentTabIndex")].WizardControl);
                }
                finally
                {
                    // Program's fields are static, so WizardNewConfig is reset to true for the
                    // rest of the run, and the form is marked closed before it is disposed.
                    ProgramType.GetField("WizardNewConfig").SetValue(null, true);
                    typeof(MainForm).GetField("_formClosed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, true);
                    m.Dispose();
                }
            }), 60000);
        }

        /// <summary>
        /// Upgrade of a 6.x database: when a later script fails (here the version update breaks a
        /// rule of the table), the parameters the first script added are rolled back with it.
        /// </summary>
        [Fact]
        public void FailedUpgradeFrom6LeavesTheDatabaseAsItWas()
        {
            WizardEnv.StartDatabase();
            // Pooled connections are cleared so they do not keep the database open while it is
            // dropped; with (force) also ends any other sessions.
            Npgsql.NpgsqlConnection.ClearAllPools();
            WizardEnv.Psql("postgres", "drop database if exists phonesystem with (force)");
            WizardEnv.Psql("postgres", "create database phonesystem");
            WizardEnv.Psql("phonesystem", "create table phonebook (id int); create table parameter (idparameter serial primary key, name varchar(255) not null unique, value text not null default '' check (value not like '9.%'), description text not null default ''); insert into parameter (name, value) values ('VERSION', '6.0')");
            // GetUninitializedObject skips every constructor, so only the fields set below have
            // values; all the string fields are set to "1".
            DBCreatorParams p = (DBCreatorParams)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DBCreatorParams));
            p.ExtensionDigits = 3;
            p.Version = "9.0.1.100";
            p.Build = p.SmtpServer = p.SmtpPort = p.EmailAddress = p.AdminName = p.AdminPassword = p.InstallationPath = p.PromptPath = p.OperatorExt = p.SipDomain = p.LanguageCode = p.VoiceMailExt = "1";
            try
            {
                Assert.ThrowsAny<Exception>(() => DBCreator.ApplyUpdate6To9(p));
                // Only the original VERSION row remains, which shows that the parameters added
                // before the failure were rolled back.
                Assert.Equal("VERSION=6.0", WizardEnv.Psql("phonesystem", "select string_agg(name || '=' || value, ',') from parameter"));
            }
            finally
            {
                Npgsql.NpgsqlConnection.ClearAllPools();
                WizardEnv.Psql("postgres", "drop database phonesystem with (force)");
            }
        }

        /// <summary>Runs body on its own thread; fails with the open windows and the log when it hangs.</summary>
        static void Guarded(Action body, int timeoutMs)
        {
            Exception failed = null;
            // The body runs on its own background thread, so a hang cannot block the test thread
            // beyond the timeout.
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { failed = e; } });
            t.IsBackground = true;
            t.Start();
            // Join returns false on timeout, and the message then includes the current Step, the
            // open forms and the wizard log.
            Assert.True(t.Join(timeoutMs), "the wizard hangs on " + Step + ": " + Forms() + " " + WizardEnv.Log());
            if (failed != null)
                throw new Exception("failed on " + Step, failed);
        }

        static string Zip(string entry, string content)
        {
            // The archive gets a random name under WizardEnv.Root, and the using block closes the
            // zip before its path is returned.
            string path = Path.Combine(WizardEnv.Root, Path.GetRandomFileName() + ".zip");
            Directory.CreateDirectory(WizardEnv.Root);
            using (ZipOutputStream z = new ZipOutputStream(File.Create(path)))
            {
                z.PutNextEntry(new ZipEntry(entry));
                byte[] b = Encoding.UTF8.GetBytes(content);
                z.Write(b, 0, b.Length);
            }
            return path;
        }
    }
}
