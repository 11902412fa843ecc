/*
 * Exercises the Firebird wrapper cSQLFb against a server. Each test starts from a fresh database
 * file holding a three-row table T, then checks connection strings, a buffered and a streaming
 * cursor, and DataSet write-back. It also covers inserts, updates, deletes, transactions and
 * schema listing. Open must run first, because every count asserted later starts from the rows
 * 1/a/10, 2/b/20 and 3/c/30 it inserts.
 */
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MyLibrary;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    public class FirebirdTests
    {
        /// <summary>
        /// Returns a wrapper connected to a new database, and passes the file path out so a test
        /// can reconnect to the same database after closing.
        /// </summary>
        static cSQLFb Open(out string file)
        {
            file = TempFile(".fdb");
            var cs = new FbConnectionStringBuilder { DataSource = FbHost, Database = file, UserID = FbUser, Password = FbPassword }.ToString();
            // The database file has to exist on the server before Connect_SQLFb can open it, so it
            // is created first from the same connection string.
            FbConnection.CreateDatabase(cs);
            var db = new cSQLFb();
            Assert.True(db.Connect_SQLFb(cs), db.SQLErreur());
            Assert.True(db.SQLExec("CREATE TABLE T (ID INT NOT NULL PRIMARY KEY, NOM VARCHAR(20), QTE INT)"), db.SQLErreur());
            foreach (var v in new[] { "1,'a',10", "2,'b',20", "3,'c',30" }) Assert.True(db.SQLExec($"INSERT INTO T VALUES ({v})"));
            return db;
        }

        [Fact]
        public void ConnectFormsAndStrings()
        {
            // The first connection is closed so that the same file can be reopened with the
            // four-argument form.
            Open(out string file).SQLClose();
            var db = new cSQLFb();
            Assert.True(db.Connect_SQLFb(FbHost, file, FbUser, FbPassword), db.SQLErreur());
            Assert.True(db.SQLClose());
            // A single argument comes back unchanged, while the four-part form builds the provider
            // string: host h, database d, user u and password p give exactly the text below.
            Assert.Equal("x", db.SConnect_SQLFb("x"));
            Assert.Equal("DataSource=h;User ID=u;Password=p;Initial Catalog=d;", db.SConnect_SQLFb("h", "d", "u", "p"));
            // A bad password makes Connect_SQLFb return false rather than throw, and the reason is
            // left in SQLErreur.
            Assert.False(db.Connect_SQLFb(FbHost, file, FbUser, "wrong"));
            Assert.StartsWith("Connect_SQLFb Error", db.SQLErreur());
        }

        [Fact]
        public void SelectsAndCursor()
        {
            var db = Open(out _);
            Assert.True(db.SQLSelect("SELECT ID, NOM FROM T ORDER BY ID"));
            // Nbligne counts the buffered rows; SQLRead numbers columns from 1, so column 2 is NOM
            // of the first row, "a".
            Assert.Equal(3, db.Nbligne);
            Assert.Equal("a", db.SQLRead(2));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLPrevious());
            // SQLSelectLigne numbers rows from 0, so row 2 is ID 3, whose NOM is "c".
            Assert.True(db.SQLSelectLigne(2));
            Assert.Equal("c", db.SQLRead(2));

            var ds = new DataSet();
            Assert.True(db.SQLSelect("SELECT * FROM T", ds));
            ds.Tables[0].Rows[0]["NOM"] = "z";
            // SQLUpdate(DataSet) writes the edited row back, which the direct read of ID 1 then
            // confirms.
            Assert.True(db.SQLUpdate(ds), db.SQLErreur());
            Assert.Equal("z", db.SQLRead("SELECT NOM FROM T WHERE ID=1"));

            // true asks for a streaming reader: SQLNext must be called before the first read, and
            // the empty loop drains it before the next buffered select.
            Assert.True(db.SQLSelect("SELECT NOM FROM T ORDER BY ID", true));
            Assert.True(db.SQLNext());
            Assert.Equal("z", db.SQLRead(1));
            while (db.SQLNext()) { }
            Assert.True(db.SQLSelect("SELECT ID FROM T ORDER BY ID DESC"));
            // An INT column comes back as int here, while COUNT(*) further on comes back as long.
            Assert.Equal(3, db.SQLRead(1));
            // a reader left half read gives way to the next select
            Assert.True(db.SQLSelect("SELECT NOM FROM T ORDER BY ID", true));
            Assert.True(db.SQLNext());
            Assert.True(db.SQLSelect("SELECT ID FROM T ORDER BY ID"));
            Assert.Equal(1, db.SQLRead(1));
        }

        [Fact]
        public void TableDropsAfterInsertReadAndSelect()
        {
            var db = Open(out _);
            Assert.True(db.SQLSelect("SELECT NOM FROM T"));
            // DROP TABLE is asserted right after a buffered select and a one-value read, so
            // neither of them may keep T in use.
            Assert.Equal(3, db.SQLRead("SELECT MAX(ID) FROM T"));
            Assert.True(db.SQLExec("DROP TABLE T"), db.SQLErreur());
        }

        [Fact]
        public void WritesTransactionsAndSchema()
        {
            var db = Open(out _);
            Assert.NotNull(db.SQLExe("UPDATE T SET QTE=11 WHERE ID=1"));
            // The three insert calls below add three rows between them, which takes COUNT(*) from
            // 3 to 6.
            Assert.True(db.SQLInsert("T", new List<champs> { new champs("ID", 4), new champs("NOM", "d") }), db.SQLErreur());
            var cmd = db.SQLInsertBuild("T", new List<champs2> { new champs2("ID", "ID", 5), new champs2("NOM", "NOM", "e") });
            Assert.NotNull(cmd);
            Assert.True(db.SQLInsert(ref cmd, new List<champs> { new champs("ID", 6), new champs("NOM", "f") }), db.SQLErreur());
            Assert.Equal(6L, db.SQLRead("SELECT COUNT(*) FROM T"));

            // A true third champs argument makes the value add to the column: QTE was set to 11
            // above, so 11 + 5 = 16. The update with no condition that follows sets QTE to 7 on
            // every row, so MAX is 7.
            Assert.True(db.SQLUpdate("T", new List<champs> { new champs("QTE", 5, true) }, "ID=1"), db.SQLErreur());
            Assert.Equal(16, db.SQLRead("SELECT QTE FROM T WHERE ID=1"));
            Assert.True(db.SQLUpdate("T", new List<champs> { new champs("QTE", 7) }));
            Assert.Equal(7, db.SQLRead("SELECT MAX(QTE) FROM T"));
            // Deleting ID > 3 leaves rows 1 to 3, which is the starting point for the transaction
            // counts below.
            Assert.True(db.SQLDelete("T", "ID>3"));

            db.SQLDebutTransaction();
            Assert.True(db.SQLExec("DELETE FROM T WHERE ID=1"), db.SQLErreur());
            // The rollback undoes the deletion and 3 rows remain; the same deletion committed
            // leaves 2.
            db.SQLRollBack();
            Assert.Equal(3L, db.SQLRead("SELECT COUNT(*) FROM T"));
            db.SQLDebutTransaction();
            Assert.True(db.SQLExec("DELETE FROM T WHERE ID=1"));
            db.SQLCommit();
            Assert.Equal(2L, db.SQLRead("SELECT COUNT(*) FROM T"));

            // In this fresh database the table list is exactly T, and its columns come back in
            // declaration order.
            Assert.Equal(new List<string> { "T" }, db.SQLShema());
            Assert.Equal(new[] { "ID", "NOM", "QTE" }, db.SQLShema("T").ConvertAll(c => c.colonne).ToArray());

            // A malformed statement returns false, and SQLErreur quotes the failing text.
            Assert.False(db.SQLExec("SELEC 1"));
            Assert.Contains("SELEC 1", db.SQLErreur());
            Assert.True(db.SQLDelete("T"));
        }
    }
}
