/*
 * Sets up a private tenant for the welriRen wizard tests and watches the wizard's UI. The static
 * constructor lays out the install folder, both INI files, the registry key and the store
 * variable. StartDatabase brings up a PostgreSQL cluster on DbPort once, and EnvFixture.Dispose
 * removes everything through Cleanup. Ui runs a background thread that closes message boxes and
 * records their text, and passes modal dialogs to DialogHandler; Said then checks the recorded
 * text against a translated key. Test parallelization is off for the assembly because all of this
 * is shared static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace welriRen.Tests
{
    /// <summary>
    /// A tenant of its own for the wizard under test: an install folder in /tmp (registry key
    /// "BRIVOLIA PhoneSystem wiztest" with AppPath, Version, Build), the INI beside the program
    /// naming the tenant and the database port, a private PostgreSQL cluster on that port (the
    /// wizard creates its database and changes the phonesystem role's password there), an empty
    /// configuration store and a registration listener. Set up before any wizard class loads.
    /// </summary>
    static class WizardEnv
    {
        public const string Tenant = "wiztest";
        /// <summary>
        /// The process id in the name gives test runs in separate processes separate folders.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "wizard_test_" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// The trailing slash is kept, and this form is what goes into the AppPath registry value.
        /// </summary>
        public static readonly string Install = Path.Combine(Root, "install") + "/";
        public static readonly string Store = Path.Combine(Root, "PhoneSystem.xml");
        /// <summary>
        /// Both ports are chosen once, when the class loads, and are then written into the INI
        /// files and used by pg_ctl and psql.
        /// </summary>
        public static readonly int DbPort = FreePort();
        public static readonly int RegPort = FreePort();
        /// <summary>
        /// Five levels up from the test output folder is the repository's install folder, the
        /// source of the Templates and Ivr trees.
        /// </summary>
        static readonly string RepoInstall = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../install"));
        static readonly string RegKey = Path.Combine(@"SOFTWARE\Wow6432Node\BRIVOLIA", "BRIVOLIA PhoneSystem " + Tenant);
        /// <summary>
        /// Null until StartDatabase runs; StartDatabase and Cleanup both use it as the "cluster
        /// started" flag.
        /// </summary>
        static string pgData;

        static WizardEnv()
        {
            // Empty Bin, Logs and Http folders; Log reads the wizard's log from Data/Logs.
            Directory.CreateDirectory(Path.Combine(Install, "Bin"));
            foreach (string d in new[] { "Data/Logs", "Data/Http/functions", "Data/Http/interface" })
                Directory.CreateDirectory(Path.Combine(Install, d));
            CopyDir(Path.Combine(RepoInstall, "Data/Templates"), Path.Combine(Install, "Data/Templates"));
            CopyDir(Path.Combine(RepoInstall, "Data/Ivr"), Path.Combine(Install, "Data/Ivr"));
            // The INI in the install's Bin starts with FirstRun=true and points registration at a
            // loopback URL on RegPort.
            File.WriteAllText(Path.Combine(Install, "Bin/BRIVOLIAPhoneSystem.ini"),
                "[General]\nFirstRun=true\n[ConfService]\nDBPort=" + DbPort + "\n[Registration]\nServerUrl=http://127.0.0.1:" + RegPort + "\n");
            // A second INI beside the test binaries names the tenant and the database port.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BRIVOLIAPhoneSystem.ini"),
                "[General]\nTenant=" + Tenant + "\n[ConfService]\nDBPort=" + DbPort + "\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegKey))
            {
                key.SetValue("AppPath", Install);
                key.SetValue("Version", "9.0.1.100");
                key.SetValue("Build", "100");
                key.SetValue("WebServer", "WS_ABYSS");
            }
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Store);
        }

        /// <summary>
        /// Empty on purpose: calling it forces the static constructor to run before any wizard
        /// class is used.
        /// </summary>
        public static void Init() { }

        public static string Log()
        {
            string log = Path.Combine(Install, "Data/Logs/welriRenLog.log");
            // A missing log gives the text "(no log)", so it can still be put into a failure
            // message.
            return File.Exists(log) ? File.ReadAllText(log) : "(no log)";
        }

        static int FreePort()
        {
            // Binding to port 0 lets the OS pick a free loopback port. The listener is stopped
            // again straight away and only the number is kept.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static void CopyDir(string from, string to)
        {
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // from.Length + 1 removes the source folder and its separator. For example, from
                // "/r/Ivr" and f "/r/Ivr/a/b.wav" give "a/b.wav" under to.
                string target = Path.Combine(to, f.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target, true);
            }
        }

        /// <summary>Starts the private PostgreSQL cluster (trust logins, superuser phonesystem) once.</summary>
        public static void StartDatabase()
        {
            // Later calls return here, so the cluster is created and started only once per
            // process.
            if (pgData != null)
                return;
            // Takes the last PostgreSQL version folder in string order.
            string bin = Directory.GetDirectories("/usr/lib/postgresql").OrderBy(d => d).Last() + "/bin/";
            pgData = Path.Combine(Root, "pg");
            Directory.CreateDirectory(pgData);
            // Root and pgData are handed to the postgres user, because initdb and pg_ctl run as
            // that user and must write there.
            Sh("chown postgres " + Root + " " + pgData);
            // The cluster gets phonesystem as its superuser and trust logins, so the wizard and
            // Psql connect without a password.
            Sh(string.Format("su postgres -c \"{0}initdb -D {1} -U phonesystem --auth=trust\"", bin, pgData));
            // -w waits until the server accepts connections. The server listens on DbPort on
            // localhost, keeps its socket in pgData and writes its log to pgData/log.
            Sh(string.Format("su postgres -c \"{0}pg_ctl -D {1} -w -l {1}/log -o '-p {2} -k {1} -c listen_addresses=localhost' start\"", bin, pgData, DbPort));
        }

        public static string Psql(string database, string sql)
        {
            string bin = Directory.GetDirectories("/usr/lib/postgresql").OrderBy(d => d).Last() + "/bin/";
            // -t and -A print bare values and Trim removes the newline, so "select 1" returns "1".
            return Sh(string.Format("{0}psql -h 127.0.0.1 -p {1} -U phonesystem -d {2} -tAc \"{3}\"", bin, DbPort, database, sql)).Trim();
        }

        static string Sh(string cmd)
        {
            // The whole command is wrapped in single quotes, with each inner quote written as '\''
            // so the shell sees it literally. For example, it's becomes 'it'\''s'.
            ProcessStartInfo psi = new ProcessStartInfo("/bin/sh", "-c '" + cmd.Replace("'", "'\\''") + "'");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                // Only standard output is returned. Waiting for exit is capped at 60 seconds.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit(60000);
                return output;
            }
        }

        public static void Cleanup()
        {
            try
            {
                if (pgData != null)
                {
                    string bin = Directory.GetDirectories("/usr/lib/postgresql").OrderBy(d => d).Last() + "/bin/";
                    // An immediate stop ends the cluster without waiting for clients.
                    Sh(string.Format("su postgres -c \"{0}pg_ctl -D {1} -m immediate stop\"", bin, pgData));
                }
                // false means a key that is already gone raises no error.
                Registry.LocalMachine.DeleteSubKeyTree(RegKey, false);
                Directory.Delete(Root, true);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>Removes the test tenant, its database cluster and folders after the tests.</summary>
    public class EnvFixture : IDisposable
    {
        public void Dispose()
        {
            WizardEnv.Cleanup();
        }
    }

    /// <summary>
    /// Watches the wizard's UI thread: message boxes that open are noted and closed (their
    /// text is read from the box), dialogs of a given type are handed to a callback.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Shared by the watcher thread and the tests, so every access locks on it.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Null means modal dialogs are left open.
        /// </summary>
        public static Action<Form> DialogHandler;

        /// <summary>
        /// Starts a watcher thread: it notes and closes every message box the wizard opens and
        /// hands other modal dialogs to DialogHandler, each on the window's own thread.
        /// </summary>
        public static void WatchDialogs()
        {
            Thread watcher = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    List<Form> forms;
                    // Only forms that are not disposed and have a handle are taken, since Invoke
                    // needs a handle. A collection that changes while it is being copied throws
                    // InvalidOperationException, and that pass is skipped.
                    try { forms = Application.OpenForms.Cast<Form>().Where(x => !x.IsDisposed && x.IsHandleCreated).ToList(); }
                    catch (InvalidOperationException) { continue; }
                    foreach (Form f in forms)
                    {
                        try
                        {
                            // Message boxes are recognised by their type name alone.
                            if (f.GetType().Name.Contains("MessageBox"))
                            {
                                // The box's text is built by joining every private string field of
                                // the box with spaces.
                                string text = string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                    .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)));
                                // Invoke runs on the box's own thread. The disposed and visible
                                // checks are repeated there because the box may have closed since
                                // the poll.
                                f.Invoke(new Action(() => { if (!f.IsDisposed && f.Visible) { lock (Messages) Messages.Add(text); f.Close(); } }));
                            }
                            else if (DialogHandler != null && f.Modal)
                                f.BeginInvoke(new Action(() => DialogHandler(f)));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            });
            // A background thread doesn't keep the test process alive after the tests end.
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>
        /// The key is translated first, then matched as a substring. Messages is cleared whether or
        /// not a match is found, so each call sees only the boxes noted since the previous call.
        /// </summary>
        public static bool Said(string key)
        {
            string text = _welriRen.LangDict.GetTranslation(key);
            lock (Messages)
            {
                bool found = Messages.Any(m => m.Contains(text));
                Messages.Clear();
                return found;
            }
        }

        public static T Get<T>(object o, string field)
        {
            // Base types are walked because a type's GetField doesn't return private fields
            // declared in its base classes. If no type in the chain has the field, a
            // MissingFieldException is thrown.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Set(object o, string field, string text)
        {
            // The named field must hold a Control, or the cast in Get throws.
            Get<Control>(o, field).Text = text;
        }
    }
}
