/*
 * Runs against cMySQL the same checks made on the other wrappers, using a shared MySQL server:
 * connection forms and strings, buffered and streaming cursors, DataSet write-back, row writes,
 * transactions and schema. Open gives each test its own freshly named table seeded with rows
 * 1/a/10, 2/b/20 and 3/c/30. The tests drop that table at the end, so several runs can share one
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MyLibrary;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    public class MySqlTests
    {
        static cMySQL Open(out string table)
        {
            // Eight hex digits of a new GUID follow the "t", so each test's table name differs
            // from any other test's on the same database.
            table = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var db = new cMySQL();
            Assert.True(db.Connect_MySQL(MySqlConnectionString), db.SQLErreur());
            Assert.True(db.SQLExec($"CREATE TABLE {table} (id INT PRIMARY KEY, nom VARCHAR(20), qte INT)"), db.SQLErreur());
            Assert.True(db.SQLExec($"INSERT INTO {table} VALUES (1,'a',10),(2,'b',20),(3,'c',30)"));
            return db;
        }

        [Fact]
        public void ConnectFormsAndStrings()
        {
            var db = new cMySQL();
            Assert.True(db.Connect_MySQL(MySqlHost, MySqlDatabase, MySqlUser, MySqlPassword), db.SQLErreur());
            Assert.True(db.SQLClose());
            Assert.Equal("x", db.SConnect_MySQL("x"));
            // The port in the result is not among the arguments, so the four-part form adds it on
            // its own; the single-argument form returns its input as is.
            Assert.Equal("Server=h; Database=d; user=u; password=p; port=3307", db.SConnect_MySQL("h", "d", "u", "p"));
            // A wrong password makes the connect return false rather than throw.
            Assert.False(new cMySQL().Connect_MySQL(MySqlHost, MySqlDatabase, MySqlUser, "wrong"));
        }

        [Fact]
        public void SelectsAndCursor()
        {
            var db = Open(out string t);
            Assert.True(db.SQLSelect($"SELECT id, nom FROM {t} ORDER BY id"));
            // SQLRead counts columns from 1 and SQLSelectLigne counts rows from 0, so row 2,
            // column 2 is "c".
            Assert.Equal(3, db.Nbligne);
            Assert.Equal("a", db.SQLRead(2));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLPrevious());
            Assert.True(db.SQLSelectLigne(2));
            Assert.Equal("c", db.SQLRead(2));

            // true opens a streaming reader: its rows become readable only after SQLNext, and the
            // empty loop reads it to the end.
            Assert.True(db.SQLSelect($"SELECT nom FROM {t} ORDER BY id", true));
            Assert.True(db.SQLNext());
            Assert.Equal("a", db.SQLRead(1));
            while (db.SQLNext()) { }
            // the finished reader no longer holds the connection
            Assert.Equal(3L, db.SQLRead($"SELECT COUNT(*) FROM {t}"));
            // one left half read gives way to the next select, streaming or buffered
            Assert.True(db.SQLSelect($"SELECT nom FROM {t} ORDER BY id", true));
            Assert.True(db.SQLNext());
            // Two streaming selects in a row, then a buffered one, must each succeed while the
            // previous reader is still open; SQLErreur in the assertion would show why one failed.
            Assert.True(db.SQLSelect($"SELECT id FROM {t} ORDER BY id DESC", true), db.SQLErreur());
            Assert.True(db.SQLNext());
            Assert.True(db.SQLSelect($"SELECT nom FROM {t} ORDER BY id DESC"), db.SQLErreur());
            Assert.Equal("c", db.SQLRead(1));

            var ds = new DataSet();
            // The third argument names the table inside the DataSet that receives the rows.
            Assert.True(db.SQLSelect($"SELECT * FROM {t}", ds, "x"));
            ds.Tables[0].Rows[0]["nom"] = "z";
            Assert.True(db.SQLUpdate(ds), db.SQLErreur());
            Assert.Equal("z", db.SQLRead($"SELECT nom FROM {t} WHERE id=1"));
            db.SQLExec($"DROP TABLE {t}");
        }

        [Fact]
        public void WritesTransactionsAndSchema()
        {
            var db = Open(out string t);
            Assert.NotNull(db.SQLExe($"UPDATE {t} SET qte=11 WHERE id=1"));
            // The three insert calls below add three rows between them, taking COUNT(*) from 3 to
            // 6; MySQL returns that count as long.
            Assert.True(db.SQLInsert(t, new List<champs> { new champs("id", 4), new champs("nom", "d") }), db.SQLErreur());
            var cmd = db.SQLInsertBuild(t, new List<champs2> { new champs2("id", "id", 5), new champs2("nom", "nom", "e") });
            Assert.NotNull(cmd);
            Assert.True(db.SQLInsert(ref cmd, new List<champs> { new champs("id", 6), new champs("nom", "f") }), db.SQLErreur());
            Assert.Equal(6L, db.SQLRead($"SELECT COUNT(*) FROM {t}"));

            // With true the value is added to the column: 11 set above plus 5 gives 16. The update
            // with no condition then sets qte to 7 on every row.
            Assert.True(db.SQLUpdate(t, new List<champs> { new champs("qte", 5, true) }, "id=1"), db.SQLErreur());
            Assert.Equal(16, db.SQLRead($"SELECT qte FROM {t} WHERE id=1"));
            Assert.True(db.SQLUpdate(t, new List<champs> { new champs("qte", 7) }));
            Assert.Equal(7, db.SQLRead($"SELECT MAX(qte) FROM {t}"));
            Assert.True(db.SQLDelete(t, "id>3"));

            // The results of these SQLExec calls are not asserted; the counts show that the
            // rollback kept 3 rows and the commit left 2.
            db.SQLDebutTransaction();
            db.SQLExec($"DELETE FROM {t} WHERE id=1");
            db.SQLRollBack();
            Assert.Equal(3L, db.SQLRead($"SELECT COUNT(*) FROM {t}"));
            db.SQLDebutTransaction();
            db.SQLExec($"DELETE FROM {t} WHERE id=1");
            db.SQLCommit();
            Assert.Equal(2L, db.SQLRead($"SELECT COUNT(*) FROM {t}"));

            // The table list is only checked to contain this table, because the shared database
            // may hold others.
            Assert.Contains(t, db.SQLShema());
            var cols = db.SQLShema(t);
            Assert.Equal(new[] { "id", "nom", "qte" }, cols.ConvertAll(c => c.colonne).ToArray());
            // Column types come back as .NET type names, so the VARCHAR column nom reads as
            // String.
            Assert.Equal("String", cols[1].type);

            Assert.False(db.SQLExec("SELEC 1"));
            Assert.Contains("SELEC 1", db.SQLErreur());
            Assert.True(db.SQLDelete(t));
            db.SQLExec($"DROP TABLE {t}");
        }
    }
}
