/*
 * Checks that the metadata service turns a live database into a model of tables, views and columns
 * in the same way for SQLite and MariaDB. Each backend test creates three objects: a keyed table,
 * a table with one NOT NULL column, and a view over the first table's label column. It then reads
 * the model and hands it to AssertModel along with the names it used. A third test checks which
 * service the factory returns for an OLE DB source and that a SQL Server source is refused.
 */
using System;
using System.Linq;
using MyLibrary;
using MyLibrary.DbModel;
using MyLibrary.Services;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    public class SchemaServiceTests
    {
        /// <summary>
        /// The key is declared second, so the expected IsKey order false, true shows that keys are
        /// found by column and not by position.
        /// </summary>
        const string KeyTable = "(label VARCHAR(20), id INTEGER PRIMARY KEY)";
        const string NullTable = "(must VARCHAR(20) NOT NULL, may INTEGER)";

        /// <summary>
        /// Shared by both backend tests. The names are passed in because the MariaDB test makes
        /// them unique for each run.
        /// </summary>
        static void AssertModel(DbModelInstance model, string connectionString, string keyTable, string nullTable, string view)
        {
            Assert.Equal(connectionString, model.ConnectionString);
            var a = model.FindTable(keyTable);
            Assert.Equal("table", a.ObjectType);
            Assert.Same(model, a.ParentDb);
            Assert.Equal(new[] { "label", "id" }, a.Columns.Select(c => c.Name));
            Assert.Equal(new[] { false, true }, a.Columns.Select(c => c.IsKey));
            Assert.Equal("column", a.Columns[0].ObjectType);
            // Compared ignoring case, so either backend's spelling of the declared type passes.
            Assert.StartsWith("varchar", a.Columns[0].DbType.Summary, StringComparison.OrdinalIgnoreCase);
            var b = model.FindTable(nullTable);
            Assert.Equal(new[] { false, true }, b.Columns.Select(c => c.Nullable));
            // Only the prefix is checked, so both INTEGER as declared and int match.
            Assert.StartsWith("int", b.Columns[1].DbType.Name, StringComparison.OrdinalIgnoreCase);
            // a view stands among the views, with its columns, and not among the tables
            var v = model.Views.Single(x => x.Name == view);
            Assert.Equal(new[] { "label" }, v.Columns.Select(c => c.Name));
            Assert.DoesNotContain(model.Tables, t => t.Name == view);
        }

        [Fact]
        public void SqliteModel()
        {
            var db = new cSQLite();
            string file = TempFile(".db");
            db.Connect_SQLite(file);
            db.SQLExec("CREATE TABLE a " + KeyTable);
            db.SQLExec("CREATE TABLE b " + NullTable);
            db.SQLExec("CREATE VIEW v AS SELECT label FROM a");
            db.SQLClose();
            string cs = db.SConnect_SQLite(file);
            var model = DatabaseMetaDataService.Create(DataSources.SqLiteDataSource).GetDbObjectModel(cs);
            // Sorting first keeps the check free of the order the service returns, and the list
            // must be exactly a and b, with no view in it.
            Assert.Equal(new[] { "a", "b" }, model.Tables.Select(t => t.Name).OrderBy(n => n));
            AssertModel(model, cs, "a", "b", "v");
        }

        [Fact]
        public void MariaDbModel()
        {
            // Random six-character suffixes keep the names apart from other runs on the shared
            // test database. The view's name is v plus the first table's name.
            string a = "ka" + Guid.NewGuid().ToString("N").Substring(0, 6), b = "nb" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var db = new cMySQL();
            db.Connect_MySQL(MySqlConnectionString);
            // The driver's error text becomes the failure message if the first statement fails.
            Assert.True(db.SQLExec($"CREATE TABLE {a} {KeyTable}"), db.SQLErreur());
            Assert.True(db.SQLExec($"CREATE TABLE {b} {NullTable}"));
            Assert.True(db.SQLExec($"CREATE VIEW v{a} AS SELECT label FROM {a}"));
            // The finally drops the view before its table, so the objects are removed even when an
            // assertion fails.
            try
            {
                var model = DatabaseMetaDataService.Create(DataSources.MySQLDataSource).GetDbObjectModel(MySqlConnectionString);
                AssertModel(model, MySqlConnectionString, a, b, "v" + a);
            }
            finally
            {
                db.SQLExec($"DROP VIEW v{a}");
                db.SQLExec($"DROP TABLE {a}, {b}");
            }
        }

        [Fact]
        public void OdbcServiceAndUnknownKinds()
        {
            // Mono's OdbcConnection.GetSchema throws: the ODBC service is reached, and fails with a message.
            var odbc = DatabaseMetaDataService.Create(DataSources.OleDbDataSource);
            Assert.IsType<SqlodbcSchemaService>(odbc);
            var ex = Assert.ThrowsAny<Exception>(() => odbc.GetDbObjectModel($"DSN={OdbcDsn};Uid={MySqlUser};Pwd={MySqlPassword};"));
            Assert.False(string.IsNullOrEmpty(ex.Message));
            // A SQL Server source has no schema service, and the factory throws instead of
            // returning one.
            Assert.Throws<NotSupportedException>(() => DatabaseMetaDataService.Create(DataSources.SqlServerDataSource));
        }
    }
}
