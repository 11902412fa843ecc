/*
 * Tests the SQLite wrapper cSQLite, giving each test a new temporary database file that Open seeds
 * with rows 1/a/10, 2/b/20 and 3/c/30 in table t. Besides the checks shared with the other
 * wrappers, it covers the SQLite-only reindex, synchro and password calls, and how errors are
 * reported. Integer values come back as long, so numeric reads are compared with long values.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using MyLibrary;
using Xunit;

namespace MyLibrary.Tests
{
    public class SQLiteTests
    {
        static cSQLite Open(out string file)
        {
            // A random file name in the temp folder gives each test its own database;
            // Connect_SQLite is expected to succeed on a file that does not exist yet.
            file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            var db = new cSQLite();
            Assert.True(db.Connect_SQLite(file), db.SQLErreur());
            Assert.True(db.SQLExec("CREATE TABLE t (id INTEGER PRIMARY KEY, nom TEXT, qte INTEGER)"));
            Assert.True(db.SQLExec("INSERT INTO t VALUES (1,'a',10),(2,'b',20),(3,'c',30)"));
            return db;
        }

        [Fact]
        public void ConnectionStrings()
        {
            var db = new cSQLite();
            Assert.Equal("Data Source=x.db", db.SConnect_SQLite("x.db"));
            // The password follows Password= after a space and ends with a semicolon, exactly as
            // below.
            Assert.Equal("Data Source=x.db;Password= pw;", db.SConnect_SQLite("x.db", "pw"));
        }

        [Fact]
        public void BufferedSelectMovesOverRows()
        {
            var db = Open(out _);
            Assert.True(db.SQLSelect("SELECT id, nom FROM t ORDER BY id"));
            Assert.Equal(3, db.Nbligne);
            // Columns count from 1, so column 2 of the first row is "a".
            Assert.Equal("a", db.SQLRead(2));
            Assert.True(db.SQLNext());
            Assert.Equal("b", db.SQLRead(2));
            Assert.True(db.SQLPrevious());
            Assert.Equal(1L, db.SQLRead(1));
            // SQLPrevious returns false on the first row instead of moving before it.
            Assert.False(db.SQLPrevious());
            // Rows count from 0, so row 2 is the last one. Column 3 does not exist in this
            // two-column result and reads as null, and SQLNext from the last row returns false.
            Assert.True(db.SQLSelectLigne(2));
            Assert.Equal("c", db.SQLRead(2));
            Assert.Null(db.SQLRead(3));
            Assert.False(db.SQLNext());
            db.SQLClose();
        }

        [Fact]
        public void StreamingSelectReads()
        {
            var db = Open(out _);
            Assert.True(db.SQLSelect("SELECT nom, id FROM t ORDER BY id", true));
            // A streaming select starts before the first row, so SQLNext must be called before
            // reading.
            Assert.True(db.SQLNext());
            // columns count from 1, as after a buffered select
            Assert.Equal("a", db.SQLRead(1));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLNext());
            // Three rows give three true results, then false.
            Assert.False(db.SQLNext());
            // the finished reader no longer stands in for a later buffered select
            Assert.True(db.SQLSelect("SELECT id FROM t ORDER BY id DESC"));
            Assert.Equal(3L, db.SQLRead(1));
            // nor does one left half read
            Assert.True(db.SQLSelect("SELECT nom FROM t ORDER BY id", true));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLSelect("SELECT id FROM t ORDER BY id DESC"));
            Assert.Equal(3L, db.SQLRead(1));
        }

        [Fact]
        public void DataSetEditIsWrittenBack()
        {
            var db = Open(out _);
            var ds = new DataSet();
            // Without a table name the rows land in Tables[0], and SQLUpdate writes the edit to
            // the first row back.
            Assert.True(db.SQLSelect("SELECT * FROM t", ds));
            ds.Tables[0].Rows[0]["nom"] = "z";
            Assert.True(db.SQLUpdate(ds), db.SQLErreur());
            Assert.Equal("z", db.SQLRead("SELECT nom FROM t WHERE id=1"));

            var named = new DataSet();
            // With a name given, the rows are found under that name.
            Assert.True(db.SQLSelect("SELECT * FROM t", named, "T1"));
            Assert.Equal(3, named.Tables["T1"].Rows.Count);
        }

        [Fact]
        public void ExecInsertUpdateDelete()
        {
            var db = Open(out _);
            Assert.NotNull(db.SQLExe("UPDATE t SET qte=11 WHERE id=1"));
            Assert.Equal(11L, db.SQLRead("SELECT qte FROM t WHERE id=1"));

            Assert.True(db.SQLInsert("t", new List<champs> { new champs("id", 4), new champs("nom", "d") }));
            var cmd = db.SQLInsertBuild("t", new List<champs2> { new champs2("id", "id", 5), new champs2("nom", "nom", "e") });
            Assert.NotNull(cmd);
            // The three insert calls add three rows between them, taking the count from 3 to 6.
            Assert.True(db.SQLInsert(ref cmd, new List<champs> { new champs("id", 6), new champs("nom", "f") }), db.SQLErreur());
            Assert.Equal(6L, db.SQLRead("SELECT COUNT(*) FROM t"));

            // true adds the value to the column: row 2 held 20, so 20 + 5 = 25. The update with no
            // condition that follows sets every qte to 7, so even MIN is 7.
            Assert.True(db.SQLUpdate("t", new List<champs> { new champs("qte", 5, true) }, "id=2"));
            Assert.Equal(25L, db.SQLRead("SELECT qte FROM t WHERE id=2"));
            Assert.True(db.SQLUpdate("t", new List<champs> { new champs("qte", 7) }));
            Assert.Equal(7L, db.SQLRead("SELECT MIN(qte) FROM t"));

            // Deleting ID > 3 leaves 3 rows, and SQLDelete with no condition empties the table.
            Assert.True(db.SQLDelete("t", "id>3"));
            Assert.Equal(3L, db.SQLRead("SELECT COUNT(*) FROM t"));
            Assert.True(db.SQLDelete("t"));
            Assert.Equal(0L, db.SQLRead("SELECT COUNT(*) FROM t"));
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            var db = Open(out _);
            db.SQLDebutTransaction();
            db.SQLExec("DELETE FROM t WHERE id=1");
            db.SQLRollBack();
            // The rollback restores the deleted row, leaving 3; the commit keeps the deletion,
            // leaving 2.
            Assert.Equal(3L, db.SQLRead("SELECT COUNT(*) FROM t"));
            db.SQLDebutTransaction();
            db.SQLExec("DELETE FROM t WHERE id=1");
            db.SQLCommit();
            Assert.Equal(2L, db.SQLRead("SELECT COUNT(*) FROM t"));
        }

        [Fact]
        public void SchemaMaintenanceAndErrors()
        {
            var db = Open(out string file);
            Assert.Contains("t", db.SQLShema());
            var cols = db.SQLShema("t");
            // Columns are listed in declaration order.
            Assert.Equal(new[] { "id", "nom", "qte" }, cols.ConvertAll(c => c.colonne).ToArray());
            Assert.True(db.SQLiteReindex());
            Assert.True(db.SQLiteSynchro(1));
            Assert.True(db.SQLiteSynchro(0));

            Assert.False(db.SQLExec("SELEC nothing"));
            Assert.Contains("SELEC nothing", db.SQLErreur());
            // Both SQLExec and SQLSelect return false on error and leave text naming the bad
            // statement or the missing table in SQLErreur.
            Assert.False(db.SQLSelect("SELECT * FROM missing"));
            Assert.Contains("missing", db.SQLErreur());

            // The Linux SQLite.Interop has no encryption codec: the password jobs report their failure.
            Assert.False(db.SQLiteChangePassword("pw"));
            Assert.StartsWith("SQLiteChangePassword", db.SQLErreur());
            // The database is closed before a second instance tries to reopen it with a password,
            // and that instance's error names the file.
            db.SQLClose();
            var enc = new cSQLite();
            Assert.False(enc.Connect_SQLite(file, "pw"));
            Assert.Contains(file, enc.SQLErreur());
        }
    }
}
