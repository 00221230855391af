/*
 * Exercises the shared database connection and three table-backup formats against a live database.
 * Each test gets its own instance, so the constructor gives every test a newly named table holding
 * two rows of mixed column types, and Dispose drops it afterwards. A new temporary directory holds
 * the backup files. The backup tests follow one path: write the rows out, delete them through
 * Empty, restore them, and read them back through Rows to compare values. Bad SQL is expected to
 * show up as a -1 count or an empty DataSet plus an error message, while the connection stays
 * usable.
 */
using System;
using System.Data;
using System.IO;
using GenericUtilsNet;
using Xunit;

namespace GenericUtilsNet.Tests
{
    // DBManager is one process-wide connection, so every database test sits in this class (run in sequence).
    public class DBManagerTests : IDisposable
    {
        /// <summary>
        /// The random suffix keeps tables from different runs apart. Dots from GetRandomFileName
        /// are removed because in SQL a dot would read as a schema qualifier.
        /// </summary>
        readonly string table = "gu_test_" + Path.GetRandomFileName().Replace(".", "");
        /// <summary>
        /// Each test instance gets its own directory, so fixed file names such as t.csv and t.sql
        /// never collide between tests.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gu_" + Path.GetRandomFileName())).FullName;

        public DBManagerTests()
        {
            // Settings as the programs find them: registry AppPath -> Bin/BRIVOLIAPhoneSystem.ini [ConfService].
            Assert.True(DBManager.Inst.Init(InifileSettings.GetDBConxString()), DBManager.Inst.mErrorMsg);
            // A create statement affects no rows, so the expected count is -1.
            Assert.Equal(-1, DBManager.Inst.ExecCmd("create table " + table + " (id int, n int, name varchar, ts timestamp, dur interval, note varchar)"));
            // Row 1 fills ts and dur and leaves note null, while row 2 does the reverse, so each
            // restore test can check a value and a null in the same column.
            Assert.Equal(2, DBManager.Inst.ExecCmd("insert into " + table + " values (1, 10, 'one', '2024-05-06 07:08:09', '01:02:03', null), (2, 20, 'two', null, null, 'x')"));
        }

        public void Dispose()
        {
            // xUnit calls this after every test, failed ones included, so test tables don't
            // accumulate in the database.
            DBManager.Inst.ExecCmd("drop table " + table);
        }

        DataTable Rows()
        {
            // Ordering by id makes Rows[0] the id 1 row and Rows[1] the id 2 row, which the
            // assertions depend on.
            return DBManager.Inst.ExecQuery("select * from " + table + " order by id").Tables[0];
        }

        void Empty()
        {
            // Expecting exactly 2 deleted rows also checks that the table held neither more nor
            // fewer rows than were inserted.
            Assert.Equal(2, DBManager.Inst.ExecCmd("delete from " + table));
        }

        [Fact]
        public void RunsCommandsAndQueries()
        {
            Assert.True(DBManager.Inst.IsValid());
            DataTable t = Rows();
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("two", t.Rows[1]["name"]);
            Assert.Equal(1, DBManager.Inst.ExecCmd("update " + table + " set n = 11 where id = 1"));
            // The single value comes back boxed as an int, so it compares equal to the int literal
            // 11.
            Assert.Equal(11, DBManager.Inst.ExecQuery("select n from " + table + " where id = 1").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void BadSqlGivesErrorNotException()
        {
            Assert.Equal(-1, DBManager.Inst.ExecCmd("update no_such_table_gu set x = 1"));
            Assert.Contains("no_such_table_gu", DBManager.Inst.mErrorMsg);
            // A failed query yields a DataSet with no tables instead of throwing.
            Assert.Empty(DBManager.Inst.ExecQuery("select * from no_such_table_gu").Tables);
            Assert.True(DBManager.Inst.IsValid());
        }

        [Fact]
        public void DumpCSVBacksUpAndRestores()
        {
            string file = Path.Combine(dir, "t.csv");
            // The third argument is the clause placed after the table name and the fourth picks
            // the columns, giving one comma-separated line per row: "1,10" and "2,20".
            Assert.Equal(2, DumpCSV.BackupTable(file, table, "order by id", "id,n"));
            Assert.Equal(new[] { "1,10", "2,20" }, File.ReadAllLines(file));
            Empty();
            Assert.Equal(2, DumpCSV.RestoreTable(file, table, "id,n"));
            Assert.Equal(20, Rows().Rows[1]["n"]);
        }

        [Fact]
        public void BackupsThatCannotBeWrittenReportNoRows()
        {
            // The "missing" subdirectory doesn't exist, so the file can't be created, and the
            // backup reports 0 rows instead of throwing.
            Assert.Equal(0, DumpCSV.BackupTable(Path.Combine(dir, "missing", "t.csv"), table, "order by id", "id,n"));
            // The writer is closed before it is handed over, so Backup has to cope with a stream
            // it can no longer write to.
            StreamWriter w = new StreamWriter(Path.Combine(dir, "t.sql"));
            w.Close();
            Assert.Equal(0, BackupSQLStatements.Backup(w, table, "order by id", "id,n"));
            // This writer is open, but the column list holds the expression "n * 2", and the XML
            // backup is expected to report 0 rows for it.
            using (StreamWriter x = new StreamWriter(Path.Combine(dir, "t.xml")))
                Assert.Equal(0, BackupXmlEnc.Backup(x, table, "order by id", "id, n * 2"));
        }

        [Fact]
        public void BackupSQLStatementsBacksUpAndRestores()
        {
            string file = Path.Combine(dir, "t.sql");
            using (StreamWriter w = new StreamWriter(file))
                Assert.Equal(2, BackupSQLStatements.Backup(w, table, "order by id", "id,n"));
            // Integer values appear unquoted, and the column list follows the table name directly.
            Assert.Equal("Insert Into " + table + "(id,n) values (1,10);", File.ReadAllLines(file)[0]);
            Empty();
            Assert.Equal(2, BackupSQLStatements.RestoreTable(file));
            Assert.Equal(10, Rows().Rows[0]["n"]);
        }

        [Fact]
        public void BackupSQLStatementsBacksUpAndRestoresTextAndDates()
        {
            string file = Path.Combine(dir, "t.sql");
            using (StreamWriter w = new StreamWriter(file))
                Assert.Equal(2, BackupSQLStatements.Backup(w, table, "order by id", ""));
            Empty();
            Assert.Equal(2, BackupSQLStatements.RestoreTable(file));
            DataTable t = Rows();
            Assert.Equal("one", t.Rows[0]["name"]);
            // Comparing with DateTime and TimeSpan checks that the restored columns keep their
            // types and aren't read back as text.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), t.Rows[0]["ts"]);
            Assert.Equal(new TimeSpan(1, 2, 3), t.Rows[0]["dur"]);
            Assert.Equal(DBNull.Value, t.Rows[1]["ts"]);
        }

        [Fact]
        public void BackupXmlEncBacksUpAndRestoresAllColumnTypes()
        {
            string file = Path.Combine(dir, "t.xml");
            using (StreamWriter w = new StreamWriter(file))
                Assert.Equal(2, BackupXmlEnc.Backup(w, table, "order by id", ""));
            Empty();
            Assert.Equal(2, BackupXmlEnc.Restore(file));
            DataTable t = Rows();
            Assert.Equal("one", t.Rows[0]["name"]);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), t.Rows[0]["ts"]);
            Assert.Equal(new TimeSpan(1, 2, 3), t.Rows[0]["dur"]);
            // The null note in row 1 checks that the XML restore keeps nulls in a text column
            // rather than turning them into empty strings.
            Assert.Equal(DBNull.Value, t.Rows[0]["note"]);
            Assert.Equal(DBNull.Value, t.Rows[1]["ts"]);
        }
    }
}
