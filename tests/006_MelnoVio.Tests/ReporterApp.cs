/*
 * Seeds seven calls and a queue with fixed ids in PostgreSQL, runs the reporter's entry point on a
 * background STA thread and waits for its main window; the tests then drive the forms from their
 * own thread. Control access goes through Ui, which marshals with Invoke and blocks, while Click
 * and Open post with BeginInvoke, because their action may show a modal dialog that would block
 * the caller until it closes; the dialog is then found by polling Application.OpenForms. Dispose
 * closes every open form and removes the seeded rows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;

namespace MelnoVio.Tests
{
    /// <summary>
    /// Starts the reporter through Program.Main on its own UI thread with a few calls of its own
    /// (ids 900601..., queue 8006 on 3 Feb 2001) and drives its windows from the test thread.
    /// </summary>
    public sealed class ReporterApp : IDisposable
    {
        public const string Db = "Server=127.0.0.1;Port=5432;User Id=phonesystem;Password=phonesystem;Database=phonesystem";
        public static readonly DateTime CallDay = new DateTime(2001, 2, 3);
        public Form Main { get; }

        public ReporterApp()
        {
            // Deletes before inserting, so rows left by an earlier run with the same ids do not
            // make the inserts fail.
            Sql("DELETE FROM callhistory3 WHERE idcallhistory3 BETWEEN 900601 AND 900607;" +
                "DELETE FROM queue WHERE idqueue = 900601; DELETE FROM dn WHERE iddn = 900601;" +
                "INSERT INTO dn (iddn, value) VALUES (900601, '8006'); INSERT INTO queue (idqueue, fkiddn, name) VALUES (900601, 900601, 'Rep006');");
            // id, start, minutes waited, answered, caller, queue
            Call(900601, "10:00", 2, true, "101", "8006");
            // With 900601: answered queue calls waited 2, 10 and 1 min and lost ones 1, 8 and 9,
            // while 900605 has no queue. With limits of 5 this gives 2 and 1 answered under and
            // over, 1 and 2 lost under and over, and 3 lost in all.
            Call(900602, "10:30", 10, true, "102", "8006");
            Call(900603, "11:00", 1, false, "103", "8006");
            Call(900604, "14:00", 8, false, "104", "8006");
            Call(900605, "15:00", 0, true, "101", "");
            Call(900606, "16:00", 9, false, "106", "8006");
            Call(900607, "17:00", 1, true, "107", "8006");
            // Invoke passes no arguments, which suits a parameterless Main; a background thread
            // does not keep the test process alive.
            Thread ui = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            // Windows Forms needs its UI thread in a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Main = WaitForm(f => f is MainForm);
        }

        static void Call(int id, string start, int wait, bool answered, string caller, string queue)
        {
            // answertime is start plus the wait, or NULL when unanswered; endtime is start plus
            // the wait plus 3 min; duration is always 3 min. E.g. 900602 at 10:30 with a wait of
            // 10 answers at 10:40 and ends at 10:43. answered formats as True or False, which
            // PostgreSQL reads as boolean keywords.
            Sql(string.Format("INSERT INTO callhistory3 (idcallhistory3, callid, starttime, answertime, endtime, duration, from_no, to_no, group_no," +
                " is_answ, is_fail, is_fromoutside, callerid, dialednumber, lastdialednumber, grpanswdetail, totalcost) VALUES ({0}, 'c{0}'," +
                " timestamp '2001-02-03 {1}', {2}, timestamp '2001-02-03 {1}' + interval '{3} min' + interval '3 min', interval '3 min'," +
                " '{4}', '201', '{5}', {6}, false, false, '{4}', '201', '', 0, 0)",
                id, start, answered ? string.Format("timestamp '2001-02-03 {0}' + interval '{1} min'", start, wait) : "NULL", wait, caller, queue, answered));
        }

        /// <summary>
        /// Opens a new connection for each call and returns the first column of the first row, or
        /// null when the statement returns no rows.
        /// </summary>
        public static object Sql(string sql)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(Db))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        /// <summary>The open window that matches, waiting up to 60 s.</summary>
        public static Form WaitForm(Func<Form, bool> match)
        {
            // 600 tries 100 ms apart make up the 60 s.
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.IsHandleCreated && x.Visible && match(x));
                    if (f != null)
                        return f;
                }
                catch (InvalidOperationException) { }
                Thread.Sleep(100);
            }
            throw new TimeoutException("window not shown");
        }

        public static bool IsOpen(Func<Form, bool> match)
        {
            // A fixed pause gives a closing window time to go; the check runs once, without
            // polling.
            Thread.Sleep(300);
            return Application.OpenForms.Cast<Form>().Any(x => x.Visible && match(x));
        }

        public static T Ui<T>(Form f, Func<T> fn)
        {
            // Blocks until fn has run on the form's thread and passes back its result.
            return (T)f.Invoke(fn);
        }

        public static void Ui(Form f, Action fn)
        {
            f.Invoke(fn);
        }

        /// <summary>Clicks a button without waiting, since the click may open a modal window.</summary>
        public static void Click(Form f, string button)
        {
            // A button stays disabled until the report it started has returned.
            for (int i = 0; i < 100 && !Ui(f, () => Find(f, button).Enabled); i++)
                Thread.Sleep(100);
            // After about 10 s of waiting the click is posted whether the button is enabled or
            // not.
            f.BeginInvoke((Action)(() => ((Button)Find(f, button)).PerformClick()));
        }

        public static Control Find(Form f, string name)
        {
            // Searches all nested controls by Name; First throws when none matches.
            return f.Controls.Find(name, true).First();
        }

        public static void Set(Form f, string name, object value)
        {
            Ui(f, () =>
            {
                Control c = Find(f, name);
                // value is read only for pickers, int values on combo boxes and text; a radio
                // button is always checked, whatever value holds.
                if (c is DateTimePicker) ((DateTimePicker)c).Value = (DateTime)value;
                else if (c is RadioButton) ((RadioButton)c).Checked = true;
                else if (c is ComboBox && value is int) ((ComboBox)c).SelectedIndex = (int)value;
                else c.Text = (string)value;
            });
        }

        /// <summary>Opens a report dialog on the UI thread, as the main window's buttons do.</summary>
        public Form Open<T>(Func<T> create) where T : Form
        {
            // The dialog is shown modally on the UI thread and disposed when it closes; the test
            // thread finds it by its type instead of waiting on ShowDialog.
            Main.BeginInvoke((Action)(() => { using (T f = create()) f.ShowDialog(Main); }));
            return WaitForm(f => f is T);
        }

        /// <summary>Waits for the preview, reads it, closes it.</summary>
        public static T Preview<T>(Func<Form, T> read)
        {
            // Preview windows are recognized by a title starting with Preview.
            Form p = WaitForm(f => f.Text.StartsWith("Preview"));
            T result = Ui(p, () => read(p));
            Ui(p, () => p.Close());
            return result;
        }

        /// <summary>Text of the message box now shown (Mono draws it from a private field), then closes it.</summary>
        public static string Message()
        {
            Form m = WaitForm(f => f.GetType().Name == "MessageBoxForm");
            string text = Ui(m, () => (string)m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m));
            Ui(m, () => m.Close());
            return text;
        }

        public void Dispose()
        {
            // Closes over a copy, because Close changes OpenForms; failures are ignored so the
            // rows are still deleted.
            try { Ui(Main, () => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); }); }
            catch { }
            Sql("DELETE FROM callhistory3 WHERE idcallhistory3 BETWEEN 900601 AND 900607; DELETE FROM queue WHERE idqueue = 900601; DELETE FROM dn WHERE iddn = 900601;");
        }
    }
}
