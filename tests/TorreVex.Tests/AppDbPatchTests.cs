using System;
using System.IO;
using System.Reflection;
using MjLib.DB;
using TorreVex.Tests.MjLib;
using Xunit;

namespace TorreVex.Tests
{
    /// <summary>
    /// AppDbPatch takes a database made from schema.sql (db_version 1) to version 13. Its dialogs and the
    /// session wait (DbPatchStart) are WPF, so the steps are run as DbPatchStart runs them, through reflection:
    /// Patch_vN, then UpdateVerValue(N). A step whose SQL fails shows a message box, which throws here.
    /// The test makes its own database, TORREVEX_DB_NAME + "_patch" (see .ci/run).
    /// The database tests share TORREVEX_DB_NAME, which the same steps bring up (PatchedDatabase).
    /// </summary>
    public class AppDbPatchTests
    {
        private static string Env(string name, string def)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? def : v;
        }

        private static Database Open(string dbName)
        {
            return new Database(Env("TORREVEX_DB_HOST", "127.0.0.1"), int.Parse(Env("TORREVEX_DB_PORT", "3306")),
                dbName, Env("TORREVEX_DB_USER", "torrevex"), Env("TORREVEX_DB_PASSWORD", "torrevex"));
        }

        private static string SchemaSql()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "TorreVex", "sql", "schema.sql");
                if (File.Exists(path)) return File.ReadAllText(path);
            }
            throw new FileNotFoundException("TorreVex/sql/schema.sql");
        }

        [Fact]
        public void PatchSteps_TakeTheBaseSchemaToVersion13()
        {
            string name = Env("TORREVEX_DB_NAME", "torrevex_test") + "_patch";
            Database admin = Open(Env("TORREVEX_DB_NAME", "torrevex_test"));
            Assert.True(admin.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            admin.ExecuteNonQuery("DROP DATABASE IF EXISTS `" + name + "`");
            Assert.Equal(1, admin.ExecuteNonQuery("CREATE DATABASE `" + name + "` CHARACTER SET utf8mb4"));
            admin.Close();

            Database db = Open(name);
            try
            {
                Assert.True(db.ExecuteNonQuery(SchemaSql()) >= 0);
                PatchSteps(db);

                Assert.Equal("13", db.ExecuteScalar("SELECT ver FROM db_version WHERE code='main'"));
                Assert.Equal("12", db.ExecuteScalar("SELECT COUNT(*) FROM db_version_history WHERE code='main'"));
                Assert.Equal("30", db.ExecuteScalar("SELECT COUNT(*) FROM authority_item"));
                // A column (or table) that each step adds is there.
                foreach (string table_column in new[] { "reservation.schedules_nidx", "receive.bf_recvbl_back", "customers.smsnonuse",
                    "product_m.author", "customers.rent_stop", "customers.ignore_latefee", "product_status.scode", "customers.custshare",
                    "customers.joinocode", "customers.rentstopdate", "office_x_product_category.prod_cate_code", "product_m.pic6_add",
                    "authority_item.use_pda", "authority_item.use_android" })
                {
                    string[] tc = table_column.Split('.');
                    Assert.Equal("1", db.ExecuteScalar(string.Format("SELECT COUNT(*) FROM information_schema.COLUMNS"
                        + " WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '{0}' AND COLUMN_NAME = '{1}'", tc[0], tc[1])));
                }
            }
            finally
            {
                db.ExecuteNonQuerySilent("DROP DATABASE IF EXISTS `" + name + "`");
                db.Close();
            }
        }

        /// <summary>The steps after the database's version, up to 13.</summary>
        internal static void PatchSteps(Database db)
        {
            Type type = Assembly.Load("TorreVex").GetType("TorreVex.AppDbPatch", true);
            object patch = Activator.CreateInstance(type, true);
            const BindingFlags PRIVATE = BindingFlags.Instance | BindingFlags.NonPublic;
            type.GetField("m_db", PRIVATE).SetValue(patch, db);
            type.GetField("m_myPCName", PRIVATE).SetValue(patch, "TEST-PC");

            for (int ver = int.Parse(db.ExecuteScalar("SELECT ver FROM db_version WHERE code='main'")) + 1; ver <= 13; ver++)
            {
                Assert.True((bool)type.GetMethod("Patch_v" + ver, PRIVATE).Invoke(patch, null));
                Assert.True((bool)type.GetMethod("UpdateVerValue", PRIVATE).Invoke(patch, new object[] { ver }));
            }
        }
    }

    /// <summary>TORREVEX_DB_NAME (schema.sql, loaded by .ci/run) brought to version 13 as the program's start does, once for the tests on it.</summary>
    public sealed class PatchedDatabase
    {
        public PatchedDatabase()
        {
            Database db = TestDb.Open(Environment.GetEnvironmentVariable("TORREVEX_DB_PASSWORD") ?? "torrevex");
            Assert.True(db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            AppDbPatchTests.PatchSteps(db);
            db.Close();
        }
    }

    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<PatchedDatabase> { }
}
