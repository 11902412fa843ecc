/*
 * Drives the connection dialog FrmConnexion from start to finish. The dialog opens on three stored
 * entries, and an ODBC data source is dragged from the machine's catalog onto the user's tree. Its
 * user and password are then typed in, and the context menu tests, moves and deletes entries.
 * Clicking OK must hand the entries back as strings that ConnexionManager can connect with, so the
 * format checked here is the one both classes share.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MyLibrary;
using MyLibrary.CreateSQL;
using MyLibrary.QuerySQL;
using Xunit;
using static MyLibrary.Tests.TestServers;

namespace MyLibrary.Tests
{
    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, so the shown windows and
    /// answered dialogs of one UI test stay apart from another's.
    /// </summary>
    [Collection("UI")]
    public class FrmConnexionTests
    {
        const string S = cConstCommande.SEPARATEUR;

        [Fact]
        public void EntriesAreShownTestedEditedAndHandedBack()
        {
            string file = ConnexionManagerTests.SqliteFile();
            // Each entry joins its parts with SEPARATEUR; the third repeats the second with a
            // wrong password so that exactly one entry fails its test.
            var entries = new ArrayList
            {
                "DSNODBCACCESSse" + S + file + S + "Password:",
                "DSNMySQL" + S + MySqlHost + S + MySqlDatabase + S + MySqlUser + S + MySqlPassword,
                "DSNMySQL" + S + MySqlHost + S + MySqlDatabase + S + MySqlUser + S + "wrong",
            };
            using var form = new FrmConnexion(entries);
            form.Show();
            var user = Ui.Get<TreeView>(form, "treeViewConnexion");
            var catalog = Ui.Get<TreeView>(form, "treeConnexionDSN");

            // the entries passed in are shown, red when their test fails
            Assert.Equal(new[] { "localdsn", "ODBC", "MySQL", "MySQL" }, user.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The first node is skipped because it is not one of the passed entries; only the
            // wrong-password entry turns red.
            Assert.Equal(new[] { Color.Black, Color.Black, Color.Red }, user.Nodes.Cast<TreeNode>().Skip(1).Select(n => n.ForeColor));

            // the catalog lists the machine's ODBC data sources under their driver
            var dsn = catalog.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(d => d.Nodes.Cast<TreeNode>()).Single(n => n.Text == OdbcDsn);
            // The Tag of a catalog node names the kind of entry that a drop of that node writes.
            Assert.Equal("DSNODBC32", dsn.Tag);

            // dropping it on the user's tree adds an entry, whose user and password are then typed in
            var target = user.PointToScreen(user.Nodes[0].Bounds.Location + new Size(2, 2));
            var data = new DataObject(typeof(TreeNode).FullName, dsn);
            Ui.Call(form, "treeViewConnexion_DragDrop", user, new DragEventArgs(data, 0, target.X, target.Y, DragDropEffects.All, DragDropEffects.All));
            var added = user.Nodes[4];
            Assert.Equal(new[] { OdbcDsn, "User Name:", "Password:" }, added.Nodes.Cast<TreeNode>().Select(n => n.Text));
            foreach (var (node, value) in new[] { (added.Nodes[1], MySqlUser), (added.Nodes[2], MySqlPassword) })
            {
                // The answer is registered before the double click that opens the value dialog, so
                // the dialog is filled and confirmed as soon as it appears.
                Ui.Answer(d => { Ui.Type(d, "valeur", value); Ui.Ok(d); });
                Ui.Call(form, "treeViewConnexion_NodeMouseClick", user, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            }
            Assert.Equal("Password: =>" + MySqlPassword, added.Nodes[2].Text);

            // the context menu tests it, moves it up and deletes the failing entry
            user.SelectedNode = added;
            string message = null;
            // The handler keeps the message box text and closes the box, so the test can check
            // what the connection test reported.
            Ui.Answer(box => { message = Ui.MessageText(box); box.Close(); });
            Ui.Call(form, "testerConnexionToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal("Connexion Ok", message);
            Ui.Call(form, "baisserPrioritéToolStripMenuItem_Click", form, EventArgs.Empty);
            // After the move, the node at index 3 reads DATABASE, one place above where the drop
            // put the new entry.
            Assert.Equal("DATABASE", user.Nodes[3].Text);
            // Index 4 now holds the failing MySQL entry, which is removed.
            user.SelectedNode = user.Nodes[4];
            Ui.Call(form, "supprimerToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(4, user.Nodes.Count);

            // OK hands the entries back in the format ConnexionManager reads, and each connects
            Ui.Call(form, "btnOK_Click", form, EventArgs.Empty);
            // Only the three remaining user entries come back, without the fixed first node; the
            // dropped entry is last, with each typed value after its label and =>.
            Assert.Equal(3, entries.Count);
            Assert.Equal("DSNODBC32" + S + OdbcDsn + S + "User Name: =>" + MySqlUser + S + "Password: =>" + MySqlPassword, entries[2]);
            var manager = new ConnexionManager();
            foreach (var connexion in manager.TypeConnecter(entries))
                Assert.Equal("Ok", manager.GetQueryResult(connexion, "SELECT 1"));
        }
    }
}
