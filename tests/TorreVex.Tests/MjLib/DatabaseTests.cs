/*
 * Runs the MjLib Database wrapper against a real MySQL test server. TestDb is a class fixture that
 * connects once, recreates the scratch table mjlib_test, and drops it on dispose; its static Open
 * also builds the connections for the table tests. Each DatabaseTests constructor empties the
 * table, so every test starts from zero rows. The tests cover typed round trips, parameters,
 * counting helpers, the failure values of silent calls and a failed login.
 */
using System;
using System.Data;
using System.Data.Common;
using MjLib.DB;
using MySqlConnector;
using Xunit;

namespace TorreVex.Tests.MjLib
{
    /// <summary>Opens the test database named by the TORREVEX_DB_* variables (see .ci/run) and makes one table.</summary>
    public sealed class TestDb : IDisposable
    {
        /// <summary>
        /// Shared by all tests of the class through IClassFixture; Dispose closes it after the last
        /// one.
        /// </summary>
        public readonly Database Db;

        public TestDb()
        {
            Db = Open(Env("TORREVEX_DB_PASSWORD", "torrevex"));
            Assert.True(Db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            // The table is dropped and made again so that a table left by an earlier run cannot
            // differ from the schema the tests expect.
            Db.ExecuteNonQuery("DROP TABLE IF EXISTS mjlib_test");
            Db.ExecuteNonQuery("CREATE TABLE mjlib_test (code INT NOT NULL PRIMARY KEY, name VARCHAR(50) NOT NULL DEFAULT '',"
                + " hidden TINYINT(1) NOT NULL DEFAULT 0, amount DOUBLE NOT NULL DEFAULT 0, data_created DATETIME NULL) CHARSET=utf8");
        }

        public static Database Open(string password)
        {
            // Each setting falls back to a local default; the port text goes through int.Parse, so
            // a non-numeric TORREVEX_DB_PORT throws here.
            return new Database(Env("TORREVEX_DB_HOST", "127.0.0.1"), int.Parse(Env("TORREVEX_DB_PORT", "3306")),
                Env("TORREVEX_DB_NAME", "torrevex_test"), Env("TORREVEX_DB_USER", "torrevex"), password);
        }

        private static string Env(string name, string def)
        {
            string v = Environment.GetEnvironmentVariable(name);
            // An empty variable counts as unset, just like a missing one.
            return string.IsNullOrEmpty(v) ? def : v;
        }

        public void Dispose()
        {
            // The silent form returns -1 on a failed statement, so Close still runs.
            Db.ExecuteNonQuerySilent("DROP TABLE IF EXISTS mjlib_test");
            Db.Close();
        }
    }

    /// <summary>
    /// Classes in the same xUnit collection don't run in parallel, which keeps them from clashing
    /// on the shared database.
    /// </summary>
    [Collection("database")]
    public class DatabaseTests : IClassFixture<TestDb>
    {
        private readonly Database m_db;

        public DatabaseTests(TestDb _fixture)
        {
            m_db = _fixture.Db;
            // Runs before each test, since xUnit builds a new instance per test; the fixture and
            // its table stay shared.
            m_db.ExecuteNonQuery("DELETE FROM mjlib_test");
        }

        [Fact]
        public void WritesAndReadsBackWithTheTypesTheCallersCast()
        {
            // The name holds a quote, a backslash, double quotes and Korean text; AddSlashes must
            // escape all of them for the literal, and the read-back must match exactly.
            string name = "O'Neil \\ \"x\" 가";
            Assert.Equal(1, m_db.ExecuteNonQuery(string.Format(
                "INSERT INTO mjlib_test (code, name, hidden, amount, data_created) VALUES (7, '{0}', 1, 2.5, '2024-03-01 10:20:30')",
                m_db.AddSlashes(name))));

            // The casts below show the columns come back typed: INT as int, TINYINT(1) as bool,
            // DOUBLE as double and DATETIME as DateTime.
            DataTable dt = m_db.GetDataTable("SELECT * FROM mjlib_test", true, false);
            DataRow row = dt.Rows[0];
            Assert.Equal(7, (int)row["code"]);
            Assert.Equal(name, (string)row["name"]);
            Assert.True((bool)row["hidden"]);
            Assert.Equal(2.5, (double)row["amount"]);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 20, 30), (DateTime)row["data_created"]);

            // ExecuteScalar hands back the value as text, while ExecuteScalarObject keeps the
            // database type.
            Assert.Equal("7", m_db.ExecuteScalar("SELECT code FROM mjlib_test"));
            Assert.Equal(7, Convert.ToInt32(m_db.ExecuteScalarObject("SELECT code FROM mjlib_test")));
            Assert.Equal(7, (int)m_db.GetDataRow("SELECT code FROM mjlib_test WHERE code = 7")["code"]);

            DbDataReader dr;
            // ExecuteReader gives success as its return value and the reader through out; the test
            // closes the reader itself.
            Assert.True(m_db.ExecuteReader("SELECT code FROM mjlib_test", out dr, true));
            Assert.True(dr.Read());
            Assert.Equal(7, (int)dr["code"]);
            dr.Close();
        }

        [Fact]
        public void ParametersCarryTheValuesAsTheyAre()
        {
            string name = "O'Neil \\ 가";
            Assert.Equal(1, m_db.ExecuteNonQuery("INSERT INTO mjlib_test (code, name) VALUES (@code, @name)",
                new MySqlParameter("@code", 8), new MySqlParameter("@name", name)));

            DataTable dt = m_db.GetDataTable("SELECT name FROM mjlib_test WHERE code = @code", new MySqlParameter("@code", 8));
            Assert.Equal(name, (string)dt.Rows[0]["name"]);
        }

        [Fact]
        public void CountsExistenceAndEmptyResults()
        {
            m_db.ExecuteNonQuery("INSERT INTO mjlib_test (code, name) VALUES (1, 'a'), (2, 'b'), (3, 'b')");

            Assert.Equal(3, m_db.GetRowCount("mjlib_test"));
            Assert.Equal(2, m_db.GetRowCount("mjlib_test", "name = 'b'", false));
            Assert.True(m_db.IsExistRow("mjlib_test", "code = 2"));
            Assert.False(m_db.IsExistRow("mjlib_test", "code = 9"));
            // A missing row gives an empty string from ExecuteScalar and null from GetDataRow.
            Assert.Equal("", m_db.ExecuteScalar("SELECT name FROM mjlib_test WHERE code = 9"));
            Assert.Null(m_db.GetDataRow("SELECT * FROM mjlib_test WHERE code = 9"));
            // MakeSqlLimit caps the three-row query at 2 rows.
            Assert.Equal(2, m_db.GetDataTable(m_db.MakeSqlLimit("SELECT * FROM mjlib_test ORDER BY code", 2)).Rows.Count);

            // an UPDATE that leaves the row as it was still counts it
            Assert.Equal(1, m_db.ExecuteNonQuery("UPDATE mjlib_test SET name = 'a' WHERE code = 1"));
            // At least this test's own connection is counted on the main server.
            Assert.True(m_db.GetConnectUsersCount((int)Database.DbServerType.Main, false) >= 1);
        }

        [Fact]
        public void UserVariablesPassThrough()
        {
            m_db.ExecuteNonQuery("INSERT INTO mjlib_test (code, name) VALUES (5, 'a'), (6, 'b')");

            // The @RNUM user variable has to reach the server as written rather than be taken as a
            // parameter; the row count shows the query ran.
            DataTable dt = m_db.GetDataTable("SELECT @RNUM:=@RNUM+1 AS rnum, code FROM mjlib_test, (SELECT @RNUM:=0) r ORDER BY code");

            Assert.Equal(2, dt.Rows.Count);
        }

        [Fact]
        public void SilentErrorsReturnTheFailureValues()
        {
            // Against the missing table each helper returns its failure value: -1, null, empty
            // text, -1 and false.
            Assert.Equal(-1, m_db.ExecuteNonQuerySilent("INSERT INTO no_such_table VALUES (1)"));
            Assert.Null(m_db.GetDataTable("SELECT * FROM no_such_table", false));
            Assert.Equal("", m_db.ExecuteScalar("SELECT x FROM no_such_table", false));
            Assert.Equal(-1, m_db.GetRowCount("no_such_table", "", false));
            DbDataReader dr;
            Assert.False(m_db.ExecuteReader("SELECT x FROM no_such_table", out dr, false));

            // the connection is still usable after an error
            Assert.Equal("0", m_db.ExecuteScalar("SELECT COUNT(*) FROM mjlib_test"));
        }

        [Fact]
        public void ConnectWithAWrongPasswordFails()
        {
            // Open only builds the Database; the failed login shows up when Connect is called.
            Database db = TestDb.Open("wrong-password");

            Assert.False(db.Connect(false));
        }
    }
}
