/*
 * Drives the database updater end to end against PostgreSQL and a Web.config file. Each test
 * writes a script or Web.config into one shared temporary data folder, runs the updater's entry
 * point through reflection, and then checks the database and the patched file. RunUpdater builds
 * the folder tree and points the updater at it before every run. Scalar opens a new connection for
 * each statement. All tests share the folder and the database, so each test first clears or
 * rewrites what it checks; a return of 1 is treated as success and -1 as a missing script.
 */
using System;
using System.IO;
using System.Reflection;
using Npgsql;
using Xunit;

namespace MelriBex.Tests
{
    public class MelriBexTests
    {
        // One data folder for the class: LoggerNet keeps the first log file it opens.
        static readonly string Data = Path.Combine(Path.GetTempPath(), "melribex_" + Path.GetRandomFileName());
        /// <summary>
        /// These paths follow the layout RunUpdater creates: the script goes under Data/DBUpdate
        /// and the Web.config under Data/Http/Interface/MyPhone.
        /// </summary>
        static readonly string Script = Path.Combine(Data, "Data", "DBUpdate", "sqlScript.xml");
        static readonly string WebConfig = Path.Combine(Data, "Data", "Http", "Interface", "MyPhone", "Web.config");
        const string ConnStr = "Host=127.0.0.1;Port=5432;Username=phonesystem;Password=phonesystem;Database=phonesystem";

        // Runs MelriBex.Program.Main with its data folder pointed at the test folder (the database settings come
        // from the INI under the registry's AppPath, as in a real run).
        static int RunUpdater()
        {
            // The folders are created on every call; CreateDirectory does nothing for a folder
            // that already exists, so repeated runs leave them as they are.
            foreach (string d in new[] { "Logs", "DBUpdate", Path.Combine("Http", "Interface", "MyPhone") })
                Directory.CreateDirectory(Path.Combine(Data, "Data", d));
            Type program = typeof(MelriBex.Log).Assembly.GetType("MelriBex.Program");
            // The field must be set before Main is invoked. Main gets an empty argument array, and
            // its int result is the code the tests compare.
            program.GetField("_appDataPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Data);
            return (int)program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }

        /// <summary>
        /// Opens a fresh connection per call and returns the first column of the first row, or null
        /// for statements that return no rows, such as DROP. Semicolon-separated statements run as
        /// one batch.
        /// </summary>
        static object Scalar(string sql)
        {
            using (var c = new NpgsqlConnection(ConnStr))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c))
                    return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void SampleScriptUpdatesDatabaseAndWebConfig_AndRunsAgainCleanly()
        {
            // Removes the sample table and row type left by an earlier run; CASCADE also drops
            // whatever depends on the type.
            Scalar("DROP TABLE IF EXISTS dbupdate_sample; DROP TYPE IF EXISTS dbupdate_sample_row CASCADE");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlScript.xml"), Script, true);
            File.WriteAllText(WebConfig, "<configuration><appSettings><add key=\"Other\" value=\"x\" /></appSettings>" +
                "<system.web><sessionState timeout=\"20\" /></system.web></configuration>");

            // On the first run, 1 means the script was applied, so the table, its row type and the
            // dbupdate_sample_rows function must now exist.
            Assert.Equal(1, RunUpdater());
            Scalar("INSERT INTO dbupdate_sample VALUES (1, 'one')");
            Assert.Equal("one", Scalar("SELECT name FROM dbupdate_sample_rows(1)"));
            string patched = File.ReadAllText(WebConfig);
            Assert.Contains("<add key=\"DBUpdated\" value=\"1\" />", patched);
            Assert.Contains("<sessionState timeout=\"30\" />", patched);

            // Again: the type is dropped with CASCADE (the function uses it) and both are made anew; the Web.config
            // already holds the changes and is left alone.
            DateTime written = File.GetLastWriteTimeUtc(WebConfig);
            Assert.Equal(1, RunUpdater());
            Assert.Equal("one", Scalar("SELECT name FROM dbupdate_sample_rows(1)"));
            Assert.Equal(patched, File.ReadAllText(WebConfig));
            // An unchanged write time shows the file was not rewritten at all, not merely
            // rewritten with the same text.
            Assert.Equal(written, File.GetLastWriteTimeUtc(WebConfig));
        }

        [Fact]
        public void BadStatementIsLoggedAndTheRunGoesOn()
        {
            Scalar("DROP TABLE IF EXISTS dbupdate_after_bad");
            // The first statement is invalid SQL, and the second one must still run after it.
            File.WriteAllText(Script, "<sql_script><sql_scripts><sql_script>CREATE TABLE dbupdate_bad (;</sql_script>" +
                "<sql_script>CREATE TABLE dbupdate_after_bad (id integer)</sql_script></sql_scripts></sql_script>");

            Assert.Equal(1, RunUpdater());
            // count(*) yields a PostgreSQL bigint, which Npgsql returns as long, hence 0L. The
            // query only succeeds because the table was created after the failed statement.
            Assert.Equal(0L, Scalar("SELECT count(*) FROM dbupdate_after_bad"));
            Assert.Contains("An error appeared while executing the following script: CREATE TABLE dbupdate_bad (;",
                File.ReadAllText(Path.Combine(Data, "Data", "Logs", "3CXDBUpdater.log")));
        }

        [Fact]
        public void NodeSharingOnlyAValueWithAnExistingNodeIsInserted()
        {
            // This test creates both folders itself before writing, because RunUpdater creates
            // them only when it runs.
            Directory.CreateDirectory(Path.GetDirectoryName(Script));
            Directory.CreateDirectory(Path.GetDirectoryName(WebConfig));
            // The new add element differs from the existing one only by key; its value 1 is the
            // same as Other's. Both elements must end up in appSettings.
            File.WriteAllText(Script, "<sql_script><Web_Config><addedNodes><node path=\"/configuration/appSettings\">" +
                "<add key=\"DBUpdated\" value=\"1\" /></node></addedNodes></Web_Config></sql_script>");
            File.WriteAllText(WebConfig, "<configuration><appSettings><add key=\"Other\" value=\"1\" /></appSettings></configuration>");

            Assert.Equal(1, RunUpdater());
            string patched = File.ReadAllText(WebConfig);
            Assert.Contains("<add key=\"Other\" value=\"1\" />", patched);
            Assert.Contains("<add key=\"DBUpdated\" value=\"1\" />", patched);
        }

        [Fact]
        public void MissingScriptFails()
        {
            // File.Delete does nothing when the file is already absent, and the updater must then
            // return -1.
            File.Delete(Script);
            Assert.Equal(-1, RunUpdater());
        }
    }
}
