/*
 * Exercises the reporter's call-log and special-reports dialogs against the rows ReporterApp
 * seeds, with one app instance shared by the class. Each test opens a dialog from the main window,
 * sets its fields, clicks, and then reads the preview grid's row count, a text box or the message
 * box text. Each test closes the dialog it opened, so the next test starts from the main window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelnoVio.CallCenterReports;
using Xunit;
using static MelnoVio.Tests.ReporterApp;

namespace MelnoVio.Tests
{
    public class ReporterTests : IClassFixture<ReporterApp>
    {
        readonly ReporterApp app;

        public ReporterTests(ReporterApp app)
        {
            this.app = app;
        }

        static int GridRows(Form preview)
        {
            // Runs on the UI thread, because Preview calls read inside Ui.
            return ((DataGridView)Find(preview, "Data1")).Rows.Count;
        }

        /// <summary>
        /// Each picker gets the whole DateTime, so the time pickers take the time of day of from
        /// and to, e.g. 00:00 and 23:00 for CallDay and CallDay.AddHours(23).
        /// </summary>
        Form OpenCallLogs(DateTime from, DateTime to)
        {
            Click(app.Main, "callLogsButton");
            Form dlg = WaitForm(f => f is CrystalFilter);
            Set(dlg, "dateFromDatePicker", from);
            Set(dlg, "TimeFromTimePicker", from);
            Set(dlg, "dateToDatePicker", to);
            Set(dlg, "TimeToTimePicker", to);
            return dlg;
        }

        [Fact]
        public void CallLogs_ReturnsTheCallsOfThePeriodThatMatchTheFilter()
        {
            Form dlg = OpenCallLogs(CallDay, CallDay.AddHours(23));
            // For radio buttons Set checks the control whatever the value, so true is never read.
            Set(dlg, "CallsAnsweredButton", true);
            Set(dlg, "SourceNumberButton", true);
            Set(dlg, "SourceNumberTextBox", "101");
            Click(dlg, "OKButton");
            // The answered calls from 101 are 900601 and 900605, the second one outside any queue.
            Assert.Equal(2, Preview(GridRows));

            // No calls are seeded on the day before, so the same filter is expected to return no
            // rows.
            Set(dlg, "dateFromDatePicker", CallDay.AddDays(-1));
            Set(dlg, "dateToDatePicker", CallDay.AddDays(-1));
            Click(dlg, "OKButton");
            Assert.Equal(0, Preview(GridRows));
            Ui(dlg, () => dlg.Close());
        }

        [Fact]
        public void CallLogs_DestinationStartingWithAPlus_IsTakenAsText()
        {
            Form dlg = OpenCallLogs(CallDay, CallDay.AddHours(23));
            Set(dlg, "startsWithRadioButton", true);
            // Every seeded call goes to 201; as text, no destination begins with +201, so no rows
            // are expected.
            Set(dlg, "numberStartWithTextBox", "+201");
            Click(dlg, "OKButton");
            Assert.Equal(0, Preview(GridRows));
            Ui(dlg, () => dlg.Close());
        }

        [Fact]
        public void SpecialReports_EachTypeListsTheQueueCallsItSelects()
        {
            Click(app.Main, "specialReportsButton");
            Form dlg = WaitForm(f => f is SpecialReports);
            Set(dlg, "dateFromDatePicker", CallDay);
            Set(dlg, "TimeFromTimePicker", CallDay);
            Set(dlg, "dateToDatePicker", CallDay);
            Set(dlg, "TimeToTimePicker", CallDay.AddHours(23));
            Set(dlg, "QueueNameButton", true);
            Set(dlg, "QueueNameTextBox", "Rep006");
            // All four limits are 5 minutes, and the seeded waits fall on either side of that
            // value.
            foreach (string box in new[] { "answUnderTextBox", "answOverTextBox", "totalUnderTextBox", "totalOverTextBox" })
                Set(dlg, box, "5");
            // lost: 3 calls; answered under/over 5 min: 2/1; lost under/over 5 min: 1/2
            var expected = new[] { Tuple.Create("individualLostCallsRadioButton", 3), Tuple.Create("answCallsUnderRadioButton", 2),
                Tuple.Create("answCallsOverRadioButton", 1), Tuple.Create("totalLostUnderRadioButton", 1), Tuple.Create("totalOverCallsRadioButton", 2) };
            foreach (var t in expected)
            {
                Set(dlg, t.Item1, true);
                // Preview reads and closes each preview before the next radio button is set.
                Click(dlg, "ViewReportButton");
                Assert.Equal(t.Item2, Preview(GridRows));
            }
            Ui(dlg, () => dlg.Close());
        }

        [Fact]
        public void HeaderAndFooter_AreRememberedForTheNextRun()
        {
            // A day with no seeded calls still gives a preview, and its Text1 shows the header.
            Form dlg = OpenCallLogs(CallDay.AddDays(-1), CallDay.AddDays(-1));
            Set(dlg, "ReportHeaderTextBox", "Header 006");
            Set(dlg, "ReportFooterTextBox", "Footer 006");
            Click(dlg, "OKButton");
            Assert.Equal("Header 006", Preview(p => Find(p, "Text1").Text));
            Ui(dlg, () => dlg.Close());
            // A new dialog is opened, so the header and footer it shows come from what the last
            // run stored.
            dlg = OpenCallLogs(CallDay, CallDay);
            Assert.Equal("Header 006|Footer 006", Ui(dlg, () => Find(dlg, "ReportHeaderTextBox").Text + "|" + Find(dlg, "ReportFooterTextBox").Text));
            Ui(dlg, () => dlg.Close());
        }

        [Fact]
        public void WrongFields_ShowTheValidationMessages()
        {
            // From after To gives the first message; after To is set to the same day, the empty
            // duration gives the next one.
            Form dlg = OpenCallLogs(CallDay, CallDay.AddDays(-1));
            Click(dlg, "OKButton");
            Assert.Equal("Please enter correct dates. Date From value must be less than Date To value.", Message());
            Set(dlg, "dateToDatePicker", CallDay);
            Set(dlg, "DurationRingingButton", true);
            Click(dlg, "OKButton");
            Assert.Equal("Please enter value for Duration Time.", Message());
            Ui(dlg, () => dlg.Close());

            Click(app.Main, "specialReportsButton");
            dlg = WaitForm(f => f is SpecialReports);
            Set(dlg, "answCallsUnderRadioButton", true);
            // 60 is one more than the 59 the filter accepts.
            Set(dlg, "answUnderTextBox", "60");
            Click(dlg, "ViewReportButton");
            Assert.StartsWith("The maximum value the filter accepts is 59 minutes.", Message());
            Ui(dlg, () => dlg.Close());

        }

        [Fact]
        public void Cancel_StopsARunningReport()
        {
            using (Npgsql.NpgsqlConnection conn = new Npgsql.NpgsqlConnection(Db))
            {
                conn.Open();
                // The report's query waits on this lock until Cancel stops it.
                Npgsql.NpgsqlTransaction lockTx = conn.BeginTransaction();
                // The lock is held by an open transaction on the test's own connection until
                // Rollback releases it.
                new Npgsql.NpgsqlCommand("LOCK TABLE callhistory3 IN ACCESS EXCLUSIVE MODE", conn, lockTx).ExecuteNonQuery();
                Form dlg = OpenCallLogs(CallDay, CallDay.AddHours(23));
                Click(dlg, "OKButton");
                Form progress = WaitForm(f => f is ProgressBar);
                // Cancel is clicked while the report's query is still blocked on the lock.
                Click(progress, "cancelButton");
                Assert.False(IsOpen(f => f is ProgressBar));
                // Releasing the lock lets the stopped query finish; no preview may follow, and OK
                // must be enabled again.
                lockTx.Rollback();
                Assert.False(IsOpen(f => f.Text.StartsWith("Preview")));
                Assert.True(Ui(dlg, () => Find(dlg, "OKButton").Enabled));
                Ui(dlg, () => dlg.Close());
            }
        }

        [Fact]
        public void CallCentreReports_StayClosedWithoutTheLicence()
        {
            Assert.False(Ui(app.Main, () => Find(app.Main, "cceGroupBox").Enabled));
        }
    }
}
