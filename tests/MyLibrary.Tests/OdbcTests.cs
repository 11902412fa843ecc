/*
 * Checks cSQLodbc through the ODBC data source OdbcDsn, logging in with the MySQL user and
 * password. Each test creates a uniquely named table seeded with rows 1/a/10, 2/b/20 and 3/c/30,
 * and the tests drop it at the end. The steps mirror those of the other wrappers. Numbers are read
 * through Convert.ToInt32 so the checks do not depend on the boxed type the driver returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MyLibrary;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    public class OdbcTests
    {
        static cSQLodbc Open(out string table)
        {
            // The "o" prefix plus eight GUID hex digits keeps this table apart from the tables of
            // other tests.
            table = "o" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var db = new cSQLodbc();
            Assert.True(db.Connect_odbc(OdbcDsn, MySqlUser, MySqlPassword), db.SQLErreur());
            Assert.True(db.SQLExec($"CREATE TABLE {table} (id INT PRIMARY KEY, nom VARCHAR(20), qte INT)"), db.SQLErreur());
            Assert.True(db.SQLExec($"INSERT INTO {table} VALUES (1,'a',10),(2,'b',20),(3,'c',30)"));
            return db;
        }

        [Fact]
        public void ConnectFormsAndStrings()
        {
            var db = new cSQLodbc();
            // Each part is placed after its keyword, so DSN d, user u and password p give exactly
            // DSN=d;Uid=u;Pwd=p;. That string is also accepted by the single-string Connect_odbc.
            Assert.Equal("DSN=d;Uid=u;Pwd=p;", db.SConnect_odbc("d", "u", "p"));
            Assert.True(db.Connect_odbc(db.SConnect_odbc(OdbcDsn, MySqlUser, MySqlPassword)), db.SQLErreur());
            Assert.True(db.SQLClose());
            // The Access string carries only the driver and the file; the user and password
            // arguments do not appear in it.
            Assert.Equal("Driver={Microsoft Access Driver (*.mdb)};Dbq=f.mdb;", db.SConnect_odbcAccess("f.mdb", "u", "p"));
            // The Access driver is Windows-only: the failure comes back through SQLErreur.
            Assert.False(db.Connect_odbcAccess("f.mdb", "u", "p"));
            Assert.StartsWith("Connect_odbc_Access", db.SQLErreur());
        }

        [Fact]
        public void SelectsAndCursor()
        {
            var db = Open(out string t);
            Assert.True(db.SQLSelect($"SELECT id, nom FROM {t} ORDER BY id"));
            // SQLRead counts columns from 1 and SQLSelectLigne counts rows from 0, so row 2 is ID
            // 3 with NOM "c".
            Assert.Equal(3, db.Nbligne);
            Assert.Equal("a", db.SQLRead(2));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLPrevious());
            Assert.True(db.SQLSelectLigne(2));
            Assert.Equal("c", db.SQLRead(2));

            var ds = new DataSet();
            Assert.True(db.SQLSelect($"SELECT * FROM {t}", ds, "x"));
            ds.Tables[0].Rows[0]["nom"] = "z";
            Assert.True(db.SQLUpdate(ds), db.SQLErreur());
            Assert.Equal("z", db.SQLRead($"SELECT nom FROM {t} WHERE id=1"));

            // A streaming select needs SQLNext before the first read; column 1 then shows the "z"
            // written back through the DataSet.
            Assert.True(db.SQLSelect($"SELECT nom FROM {t} ORDER BY id", true));
            Assert.True(db.SQLNext());
            Assert.Equal("z", db.SQLRead(1));
            while (db.SQLNext()) { }
            // Once the reader is drained, a buffered select sees its own rows, with ID 3 first in
            // descending order.
            Assert.True(db.SQLSelect($"SELECT id FROM {t} ORDER BY id DESC"));
            Assert.Equal(3, db.SQLRead(1));
            // a reader left half read gives way to the next select
            Assert.True(db.SQLSelect($"SELECT nom FROM {t} ORDER BY id", true));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLSelect($"SELECT id FROM {t} ORDER BY id"), db.SQLErreur());
            Assert.Equal(1, db.SQLRead(1));
            db.SQLExec($"DROP TABLE {t}");
        }

        [Fact]
        public void WritesAndTransactions()
        {
            var db = Open(out string t);
            Assert.NotNull(db.SQLExe($"UPDATE {t} SET qte=11 WHERE id=1"));
            Assert.True(db.SQLInsert(t, new List<champs> { new champs("id", 4), new champs("nom", "d") }), db.SQLErreur());
            var cmd = db.SQLInsertBuild(t, new List<champs2> { new champs2("id", "id", 5), new champs2("nom", "nom", "e") });
            // The check is written as a boolean so that a null command shows SQLErreur in the
            // failure message.
            Assert.True(cmd != null, db.SQLErreur());
            Assert.True(db.SQLInsert(ref cmd, new List<champs> { new champs("id", 6), new champs("nom", "f") }), db.SQLErreur());
            // Reading ID 6 back confirms that the prepared command used the values passed to
            // SQLInsert(ref).
            Assert.Equal("f", db.SQLRead($"SELECT nom FROM {t} WHERE id=6"));

            Assert.True(db.SQLUpdate(t, new List<champs> { new champs("qte", 5, true) }, "id=1"), db.SQLErreur());
            // 11 set above plus the added 5 gives 16.
            Assert.Equal(16, Convert.ToInt32(db.SQLRead($"SELECT qte FROM {t} WHERE id=1")));
            // With no condition every row's qte becomes 7, so MAX is 7.
            Assert.True(db.SQLUpdate(t, new List<champs> { new champs("qte", 7) }));
            Assert.Equal(7, Convert.ToInt32(db.SQLRead($"SELECT MAX(qte) FROM {t}")));
            Assert.True(db.SQLDelete(t, "id>3"));

            db.SQLDebutTransaction();
            // Rolled back, the deletion leaves 3 rows; committed, it leaves 2.
            Assert.True(db.SQLExec($"DELETE FROM {t} WHERE id=1"), db.SQLErreur());
            db.SQLRollBack();
            Assert.Equal(3, Convert.ToInt32(db.SQLRead($"SELECT COUNT(*) FROM {t}")));
            db.SQLDebutTransaction();
            Assert.True(db.SQLExec($"DELETE FROM {t} WHERE id=1"));
            db.SQLCommit();
            Assert.Equal(2, Convert.ToInt32(db.SQLRead($"SELECT COUNT(*) FROM {t}")));

            // A malformed statement returns false, and SQLErreur holds the statement text.
            Assert.False(db.SQLExec("SELEC 1"));
            Assert.Contains("SELEC 1", db.SQLErreur());
            Assert.True(db.SQLDelete(t));
            db.SQLExec($"DROP TABLE {t}");
        }
    }
}
