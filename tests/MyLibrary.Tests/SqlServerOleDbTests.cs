/*
 * Checks the connection strings built for SQL Server and OLE DB, and a refused SQL Server
 * connection with its error text. It also checks that an encrypted entry passes through a failed
 * query unchanged. A second class, in the UI collection, answers the data-link dialog to check the
 * string it returns, and the OLE DB entry the workbench makes when no connection is handed in.
 */
using System.Collections;
using MyLibrary;
using MyLibrary.CreateSQL;
using Xunit;

namespace MyLibrary.Tests
{
    // No SQL Server runs here and Mono has no OLE DB: no OleDbConnection is ever made.
    public class SqlServerOleDbTests
    {
        [Fact]
        public void SqlServerStringsAndRefusedConnection()
        {
            var db = new cSQLserver();
            // Without a user and password the string uses integrated security. With them it names
            // the user, password and database instead.
            Assert.Equal("Data Source=s;Initial Catalog=d;Integrated Security = SSPI; Persist Security Info=False;Pooling=false;Connection Timeout=60",
                db.SConnect_SqlServer("s", "d"));
            Assert.Equal("Server=s;User ID=u;Password=p;Database=d;Connection Timeout=60;", db.SConnect_SqlServer("s", "d", "u", "p"));
            // Port 1 on the local address refuses the connection, so Connect_SqlServer returns
            // false and leaves its message in SQLErreur.
            Assert.False(db.Connect_SqlServer("127.0.0.1,1", "d", "u", "p"));
            // The message repeats the connection string without its Password part.
            Assert.StartsWith("Connexion : Server=127.0.0.1,1;User ID=u;Database=d :", db.SQLErreur());

            // an encrypted entry's query goes with its string as it is, and leaves it so
            const string encrypted = "Server=127.0.0.1,1;User ID=u;Password=p;Database=d;Connection Timeout=1;Encrypt=True";
            var connex = new ConnexionSQL("SQLSERVERENCRYPTED", db, string.Empty, encrypted, string.Empty);
            // With no server the query fails, so the result is not Ok; the test only needs the
            // string to come through the attempt unchanged.
            Assert.NotEqual("Ok", new ConnexionManager().GetSelectQueryAlterableResult(connex, "SELECT 1"));
            Assert.Equal(encrypted, connex.ConnectionString);
        }

        [Fact]
        public void OleDbStrings()
        {
            var db = new cSQLoledb();
            // A generic OLE DB string is returned as given.
            Assert.Equal("x", db.SConnect_oledb("x"));
            Assert.Equal("Provider=Microsoft.JET.OLEDB.4.0;Data Source=f.mdb;Jet OLEDB:Database Password=p;User ID=u",
                db.SConnect_oledbAccess("f.mdb", "u", "p"));
            Assert.Equal("Provider=sqloledb;Data Source=s;Initial Catalog=d;Integrated Security=SSPI;", db.SConnect_oledbSQLserver("s", "d"));
        }

    }

    /// <summary>
    /// Runs one at a time with the other UI tests, because Ui.Answer looks for dialogs among all
    /// open forms.
    /// </summary>
    [Collection("UI")]
    public class DataLinkTests
    {
        [Fact]
        public void DataLinkDialogEditsTheString()
        {
            // Answer is armed before the call that opens the dialog, because that call returns
            // only once the dialog closes. The answer appends to what sqloledbWin put in the box.
            Ui.Answer(form =>
            {
                form.Controls["connectionString"].Text += ";Data Source=b";
                form.AcceptButton.PerformClick();
            });
            Assert.Equal("Provider=p;Data Source=b", new cSQLoledb().sqloledbWin("Provider=p"));

            // the workbench's own entry, when no connection is handed in, is an OLE DB one on the typed string
            Ui.Answer(form =>
            {
                form.Controls["connectionString"].Text = "Provider=sqloledb;Data Source=s";
                form.AcceptButton.PerformClick();
            });
            var manager = new ConnexionManager();
            // MonoConnect gives the workbench's own entry, and TypeConnecter turns it into a
            // connection whose type, driver class and string are checked below.
            var connex = manager.TypeConnecter(new ArrayList { manager.MonoConnect() })[0];
            Assert.Equal("SQLOLEDB", connex.Type);
            Assert.IsType<cSQLoledb>(connex.Csql);
            Assert.Equal("Provider=sqloledb;Data Source=s", connex.ConnectionString);
        }
    }
}
