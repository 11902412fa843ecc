/*
 * Checks how ConnexionManager turns separator-joined entries into connections, and drives queries,
 * grid edits and error messages through them. TypeConnecter reads each entry's first field as its
 * kind and the rest as that kind's fields, and the resulting list serialises to a string and reads
 * back. SqliteFile makes a fresh two-row SQLite table that BuilderTests also builds on. The
 * MariaDB test needs the hosts, users and DSN named in TestServers, and cleans up the table it
 * creates.
 */
using System;
using System.Collections;
using System.Linq;
using MyLibrary;
using MyLibrary.CreateSQL;
using MyLibrary.Services;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    public class ConnexionManagerTests
    {
        const string S = cConstCommande.SEPARATEUR;

        /// <summary>
        /// Returns the path of a new temporary file whose table t holds (1, 'a') and (2, 'b'). The
        /// connection is closed before returning, so callers open the file on their own.
        /// </summary>
        internal static string SqliteFile()
        {
            string file = TempFile(".db");
            var db = new cSQLite();
            db.Connect_SQLite(file);
            db.SQLExec("CREATE TABLE t (id INTEGER PRIMARY KEY, nom TEXT)");
            db.SQLExec("INSERT INTO t VALUES (1,'a'),(2,'b')");
            db.SQLClose();
            return file;
        }

        [Fact]
        public void EntriesGiveConnectorsStringsAndServices()
        {
            var list = new ConnexionManager().TypeConnecter(new ArrayList
            {
                "SQLITE" + S + "f.db",
                "MYSQL" + S + "base" + S + "srv" + S + "u" + S + "p",
                "ODBCMYSQL" + S + "dsn" + S + "User Name: =>u" + S + "Password: =>p",
                "DSNMySQL" + S + "srv" + S + "base" + S + "u" + S + "p",
                "DSNODBC32" + S + "dsn" + S + "User Name: =>u" + S + "Password:",
            });
            // A fresh manager numbers its connections from 1 in entry order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, list.Select(c => c.IdConnexion));
            Assert.IsType<cSQLite>(list[0].Csql);
            // The SQLite kind puts the second field straight into Data Source. The ODBC kind drops
            // the "User Name: =>" and "Password: =>" prefixes to fill Uid and Pwd, so "u" and "p"
            // come out as Uid=u;Pwd=p;.
            Assert.Equal("Data Source=f.db", list[0].ConnectionString);
            Assert.Equal(DataSources.SqLiteDataSource, list[0].DataService);
            Assert.IsType<cMySQL>(list[1].Csql);
            Assert.Equal("Database=base;Data Source=srv;User id=u;Password=p;", list[1].ConnectionString);
            Assert.Equal(DataSources.MySQLDataSource, list[1].DataService);
            Assert.IsType<cSQLodbc>(list[2].Csql);
            Assert.Equal("DSN=dsn;Uid=u;Pwd=p;", list[2].ConnectionString);
            Assert.Equal(DataSources.OleDbDataSource, list[2].DataService);
            // the dialog's kinds reach the same connectors, with the dialog's field order
            Assert.Equal(list[1].ConnectionString, list[3].ConnectionString);
            Assert.Equal("MYSQL", list[3].Type);
            // The bare "Password:" field of the DSNODBC32 entry yields an empty Pwd instead of
            // failing.
            Assert.Equal("DSN=dsn;Uid=u;Pwd=;", list[4].ConnectionString);

            // The round trip is checked on both the strings and the connector classes, so a
            // DSNMySQL entry must still come back with a cMySQL connector.
            var copy = new ListeConnexions();
            copy.serialiserString(list.serialiserString());
            Assert.Equal(list.Select(c => c.ConnectionString), copy.Select(c => c.ConnectionString));
            Assert.Equal(new[] { typeof(cSQLite), typeof(cMySQL), typeof(cSQLodbc), typeof(cMySQL), typeof(cSQLodbc) },
                copy.Select(c => c.Csql.GetType()));
        }

        [Fact]
        public void SqliteQueriesAndGridEdits()
        {
            string file = SqliteFile();
            var manager = new ConnexionManager();
            // An entry of the DSNODBCACCESSse kind that points at the SQLite file must still load
            // t and run queries here. Its error below carries SQLite's "no such table" wording.
            var connex = manager.TypeConnecter(new ArrayList { "DSNODBCACCESSse" + S + file + S + "Password:" })[0];
            Assert.Equal("Ok", manager.ExecLoadDatabaseDetails(connex));
            Assert.Equal("t", manager.Model.Tables.Single().Name);

            Assert.Equal("Ok", manager.GetSelectQueryResult(connex, "SELECT * FROM t"));
            Assert.Equal(2, manager.DS.Tables[0].Rows.Count);
            Assert.Equal("Ok", manager.GetQueryResult(connex, "UPDATE t SET nom='c' WHERE id=2"));

            // The alterable select is what SubmitChangesToDb writes from: row 0 goes from 'a' to
            // 'z'. With the earlier UPDATE of id 2, the read-back in id order is z, c.
            Assert.Equal("Ok", manager.GetSelectQueryAlterableResult(connex, "SELECT * FROM t"));
            manager.DS.Tables[0].Rows[0]["nom"] = "z";
            Assert.Equal("Ok", manager.SubmitChangesToDb(connex));
            Assert.Equal("Ok", manager.GetSelectQueryResult(connex, "SELECT nom FROM t ORDER BY id"));
            Assert.Equal(new object[] { "z", "c" }, manager.DS.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0]));

            // A failure comes back as the error text in place of "Ok", so these checks look for
            // words of the message.
            Assert.Contains("missing", manager.GetQueryResult(connex, "DELETE FROM missing"));
            Assert.Contains("no such table", manager.GetSelectQueryResult(connex, "SELECT * FROM missing"));
        }

        [Fact]
        public void MariaDbAndOdbcEntriesFromTheDialog()
        {
            // A random name of eight hex digits keeps this table apart from others on the shared
            // server. The finally block drops it even when an assertion fails.
            string table = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new ConnexionManager();
            var list = manager.TypeConnecter(new ArrayList
            {
                "DSNMySQL" + S + MySqlHost + S + MySqlDatabase + S + MySqlUser + S + MySqlPassword,
                "DSNODBC32" + S + OdbcDsn + S + "User Name: =>" + MySqlUser + S + "Password: =>" + MySqlPassword,
            });
            // The table is created through the MySQL connector and filled through the ODBC one, so
            // each connector must see the other's writes.
            Assert.Equal("Ok", manager.GetQueryResult(list[0], $"CREATE TABLE {table} (id INT PRIMARY KEY, nom VARCHAR(9))"));
            try
            {
                Assert.Equal("Ok", manager.GetQueryResult(list[1], $"INSERT INTO {table} VALUES (1, 'a')"));
                Assert.Equal("Ok", manager.ExecLoadDatabaseDetails(list[0]));
                Assert.Contains(manager.Model.Tables, t => t.Name == table);

                // Each connector edits the row through an alterable select: first b through MySQL,
                // read back through ODBC, then c through ODBC, checked through MySQL.
                Assert.Equal("Ok", manager.GetSelectQueryAlterableResult(list[0], $"SELECT * FROM {table}"));
                manager.DS.Tables[0].Rows[0]["nom"] = "b";
                Assert.Equal("Ok", manager.SubmitChangesToDb(list[0]));
                Assert.Equal("Ok", manager.GetSelectQueryAlterableResult(list[1], $"SELECT * FROM {table}"));
                Assert.Equal("b", manager.DS.Tables[0].Rows[0]["nom"]);
                manager.DS.Tables[0].Rows[0]["nom"] = "c";
                Assert.Equal("Ok", manager.SubmitChangesToDb(list[1]));
                Assert.Equal("Ok", manager.GetSelectQueryResult(list[0], $"SELECT nom FROM {table}"));
                Assert.Equal("c", manager.DS.Tables[0].Rows[0][0]);
                // the ODBC connector keeps its error past the close that comes before it is read
                Assert.Contains("SELEC 1", manager.GetQueryResult(list[1], "SELEC 1"));
                Assert.Contains("missing", manager.GetSelectQueryResult(list[1], "SELECT * FROM missing"));
            }
            finally
            {
                manager.GetQueryResult(list[0], $"DROP TABLE {table}");
            }
        }
    }
}
