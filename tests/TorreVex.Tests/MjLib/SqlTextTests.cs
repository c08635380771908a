/*
 * Checks SQL text built by DatabaseUI.GetFilterSQL and the Database helpers without a server. It
 * covers filters with wildcard operators, escaping, numeric fields and space handling, then the
 * comma lists for UPDATE and INSERT statements and the DataTable key helpers. The Database
 * instances here get empty connection settings and are never connected.
 */
using System.Data;
using System.Text;
using MjLib.DB;
using Xunit;

namespace TorreVex.Tests.MjLib
{
    /// <summary>The SQL text that MjLib writes for the callers to run.</summary>
    public class SqlTextTests
    {
        private const Database.DbTypes MYSQL = Database.DbTypes.MySql;

        [Theory]
        [InlineData("*s*", "a.name LIKE '%ab%'")]
        [InlineData("s*", "a.name LIKE 'ab%'")]
        [InlineData("*s", "a.name LIKE '%ab'")]
        [InlineData("=", "a.name = 'ab'")]
        public void FilterSql_TextOperators(string op, string expected)
        {
            // From the cases: a * on either side of s puts % on that side, and = gives an exact
            // match.
            Assert.Equal(expected, DatabaseUI.GetFilterSQL(MYSQL, "a.name", "ab", op, false, false, false, false));
        }

        [Fact]
        public void FilterSql_EscapesTheWord()
        {
            // The quote and the backslash are each escaped with a backslash before the % wrapping
            // is added.
            Assert.Equal(@"a.name LIKE '%O\'Neil\\%'", DatabaseUI.GetFilterSQL(MYSQL, "a.name", @"O'Neil\", "*s*", false, false, false, false));
        }

        [Fact]
        public void FilterSql_NumericEqualIsUnquotedAndANonNumberMatchesNothing()
        {
            // With the numeric flag the value is trimmed and left unquoted; text that is not a
            // number gives 1 = 0, so the filter matches no rows.
            Assert.Equal("a.code = 12", DatabaseUI.GetFilterSQL(MYSQL, "a.code", " 12 ", "=", true, false, false, false));
            Assert.Equal("1 = 0", DatabaseUI.GetFilterSQL(MYSQL, "a.code", "VIP", "=", true, false, false, false));
        }

        [Fact]
        public void FilterSql_SpaceOptions()
        {
            // spaceCut: every word must match
            Assert.Equal("(a.name LIKE '%red%' AND a.name LIKE '%car%')",
                DatabaseUI.GetFilterSQL(MYSQL, "a.name", "red car", "*s*", false, false, false, true));
            // ignoreSpace: spaces left out on both sides
            Assert.Equal("REPLACE(a.name, ' ', '') LIKE 'redcar%'",
                DatabaseUI.GetFilterSQL(MYSQL, "a.name", "red car", "s*", false, false, true, false));
        }

        [Fact]
        public void AppendHelpers_BuildTheListsTheCallersWrap()
        {
            var db = new Database("", 0, "", "", "");

            var upd = new StringBuilder();
            // The A form appends quoted, escaped text and the N form appends the value unquoted,
            // so true becomes 1 and NOW() stays a function call.
            db.UpdateAppendA(upd, "name", "it's");
            db.UpdateAppendN(upd, "view_auth_able", true);
            db.UpdateAppendN(upd, "data_updated", "NOW()");
            Assert.Equal(@"name='it\'s', view_auth_able=1, data_updated=NOW()", upd.ToString());

            var ins = new StringBuilder();
            // The insert helpers append only values, comma-separated, for the caller to wrap in
            // VALUES (...).
            db.InsertAppendA(ins, "(GV)X");
            db.InsertAppendN(ins, 10);
            db.InsertAppendN(ins, 1.5);
            Assert.Equal("'(GV)X', 10, 1.5", ins.ToString());
        }

        [Fact]
        public void DataRowHelpers_FindRowsByTheKeyTheCallersPass()
        {
            var db = new Database("", 0, "", "", "");
            var dt = new DataTable();
            dt.Columns.Add("code", typeof(int));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(1, "a");
            dt.Rows.Add(2, "b");
            // The primary key lets Rows.Find and the overwrite and delete helpers locate rows by
            // code.
            db.CreateTablePrimaryKey(dt, "code");

            DataRow fresh = dt.Clone().Rows.Add(2, "b2");
            // The row from the cloned table replaces the stored row with the same key, 2.
            db.DataRowOverwrite(fresh, dt);
            Assert.Equal("b2", dt.Rows.Find(2)["name"]);

            db.DataRowDelete(dt, "1");   // the grid's key comes as text
            Assert.Equal(1, dt.Rows.Count);
        }
    }
}
