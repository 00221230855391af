using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gizmox.WebGUI.Forms;
using myPhoneInterface;
using F = System.Windows.Forms;

namespace myPhoneInterface.Tests
{
    // Starts the portal as Program.Main joins it (login form in the main window, redirect to UserMain) on a
    // copy of the sample store, and answers the dialogs a step opens.
    static class Portal
    {
        public static readonly string Root = FindRoot();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly string Store = Path.Combine(Path.GetTempPath(), "portal027-" + Guid.NewGuid().ToString("N") + ".xml");

        /// <summary>The product's data folder (the registry's AppPath), read after the store is set.</summary>
        public static string AppData { get { return SOLLAVEX.Configuration.Templates.Template.CommonAppData; } }

        /// <summary>The configuration store the portal reads (the copy of the sample store).</summary>
        public static SOLLAVEX.Configuration.PhoneSystem Ps { get { return SOLLAVEX.Configuration.PhoneSystem.Root; } }

        static Portal()
        {
            File.Copy(Path.Combine(Root, "stubs/PhoneSystem/sample/PhoneSystem.xml"), Store);
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Store);
            F.Application.ThreadException += (s, e) => Errors.Add(e.Exception);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(Store);
        }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Enterprise.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Logs in through the login form; returns the main window (showing UserMain's page on success).</summary>
        public static UserMain Login(string ext, string pin, List<string> boxes = null)
        {
            Errors.Clear();
            UserMain main = new UserMain();
            user_login login = new user_login();
            Context.Init(main, login);
            Context.Redirect(FormsAuthentication.LoginUrl);
            main.Show();
            F.Application.DoEvents();
            TryLogin(main, ext, pin, boxes);
            return main;
        }

        public static void TryLogin(UserMain main, string ext, string pin, List<string> boxes)
        {
            Find<F.TextBox>(main, "UserNameTextBox").Text = ext;
            Find<F.TextBox>(main, "PasswordTextBox").Text = pin;
            List<string> seen = Dialogs(() => Find<F.Button>(main, "LoginButton").PerformClick());
            if (boxes != null) boxes.AddRange(seen);
            F.Application.DoEvents();
        }

        /// <summary>Logs in and shows the tab of the given page.</summary>
        public static UserMain Page(string ext, MenuFormatPick page, out F.TabControl tabs)
        {
            List<string> boxes = new List<string>();
            UserMain main = Login(ext, ext, boxes);
            tabs = Find<F.TabControl>(main);
            if (tabs == null || boxes.Count > 0) throw new Exception("login: " + string.Join("|", boxes));
            tabs.SelectedIndex = (int)page;
            F.Application.DoEvents();
            if (Errors.Count > 0) throw new Exception(Errors[0].ToString());
            return main;
        }

        public static T Find<T>(F.Control parent, string name) where T : F.Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static T Find<T>(F.Control parent) where T : F.Control
        {
            foreach (F.Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T found = Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Runs a step; each window it opens (message box, dialog) is handed to answer, else closed. Returns the
        /// captions of the windows seen.
        /// </summary>
        public static List<string> Dialogs(Action step, Func<F.Form, bool> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<F.Form> known = new HashSet<F.Form>(F.Application.OpenForms.Cast<F.Form>());
            F.Timer timer = new F.Timer { Interval = 150 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                foreach (F.Form f in F.Application.OpenForms.Cast<F.Form>().ToList())
                {
                    if (known.Contains(f) || !f.Visible) continue;
                    known.Add(f);
                    seen.Add(f.Text);
                    F.Form form = f;
                    // Answered after this tick, so that a window the answer opens is seen by the next ticks.
                    form.BeginInvoke((Action)(() => { if (answer == null || !answer(form)) form.Close(); }));
                }
                if (++ticks > 100) timer.Stop();
            };
            timer.Start();
            try { step(); }
            finally { timer.Dispose(); }
            return seen;
        }
    }
}
