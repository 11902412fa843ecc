/*
 * Drives the SQL workbench form as a user would, through its private handlers and the dialogs it
 * opens, against the SQLite file from ConnexionManagerTests. The first test checks the schema
 * tree, hands connections from one form to another as a string, and runs queries. Those queries
 * write grid edits back, report errors and fill a #name# variable. The second test opens the
 * SELECT and UPDATE builders twice each, keeps a column name across tabs, and checks what Terminé
 * hands back from a modal workbench.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyLibrary;
using MyLibrary.CreateSQL;
using Xunit;

namespace MyLibrary.Tests
{
    [Collection("UI")]
    public class WorkbenchTests
    {
        [Fact]
        public void ConnectionsTravelAndQueriesRun()
        {
            string file = ConnexionManagerTests.SqliteFile();
            var db = new cSQLite();
            db.Connect_SQLite(file);
            // A view is added so the tree's views folder has an entry; table t, read by the
            // queries below, comes with the file.
            db.SQLExec("CREATE VIEW v AS SELECT nom FROM t");
            db.SQLClose();
            // The entry is the type and the file path joined by SEPARATEUR.
            using var first = new FrmCreateSQL { ActiverFournirConnexion = true };
            first.ParametresConnexions.Add("SQLITE" + cConstCommande.SEPARATEUR + file);
            first.Show();
            // the schema tree shows the table and its columns, the key with its icon, and the view in its folder
            var folders = Ui.Get<TreeView>(first, "tvShema").Nodes[0].Nodes;
            // Folder 0 holds the tables and folder 1 the views, and t's key column comes first
            // with the key icon.
            Assert.Equal(new[] { "key", "column" }, folders[0].Nodes["t"].Nodes.Cast<TreeNode>().Select(n => n.ImageKey));
            Assert.Equal("nom", folders[1].Nodes.Cast<TreeNode>().Single(n => n.Name == "v").Nodes[0].Name);
            // The connections leave as one string, which the second form takes through
            // ChaineConnexion and then loads with ChargeConnexion.
            string connexions = first.ChaineConnexion();

            using var form = new FrmCreateSQL();
            form.ChaineConnexion(connexions);
            form.Show();
            form.ChargeConnexion();
            var editor = Ui.Get<MyRichTextCodeBox>(form, "txtQueryString");
            var grid = Ui.Get<DataGridView>(form, "dgvResultat");
            string message = null;
            // Each run clears the last message and arms an answer that reads and closes the
            // message box the handler shows. The SELECTs are called directly.
            void Run(string action)
            {
                message = null;
                Ui.Answer(box => { message = Ui.MessageText(box); box.Close(); });
                Ui.Call(form, action);
            }

            // a SELECT fills the grid, whose edits are written back
            editor.Text = "SELECT * FROM t ORDER BY id";
            Ui.Call(form, "tsmValider_Click");
            ((DataTable)grid.DataSource).Rows[0]["nom"] = "z";
            Run("tsmSubmiter_Click");
            Assert.Equal("Mise à jour effectuée", message);

            // other statements run and report, and so does an error
            editor.Text = "UPDATE t SET nom = 'y' WHERE id = 2";
            Run("tsmValider_Click");
            Assert.StartsWith("Execution Réussie", message);
            editor.Text = "DELETE FROM missing";
            Run("tsmValider_Click");
            Assert.Contains("no such table: missing", message);

            // a variable is asked for, then its value used
            editor.Text = "SELECT nom FROM t WHERE id = #num#";
            // The #num# marker makes this first run switch to the Variables tab instead of running
            // the query. It runs once a value is set and the request tab is back.
            Ui.Call(form, "tsmValider_Click");
            var tabs = Ui.Get<TabControl>(form, "tabQuery");
            Assert.Equal("tpVariable", tabs.SelectedTab.Name);
            Ui.Get<DataGridView>(form, "dgvVariable").Rows[0].Cells["VarValue"].Value = "1";
            tabs.SelectedTab = tabs.TabPages["tpRequest"];
            Ui.Call(form, "tsmValider_Click");
            Assert.Equal("z", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()[0]);
            // a value typed in the Variables tab is used when the query runs from there
            tabs.SelectedTab = tabs.TabPages["tpVariable"];
            // Run from the Variables tab, the value in its grid is used: 2 gives the row the
            // UPDATE set to y.
            Ui.Get<DataGridView>(form, "dgvVariable").Rows[0].Cells["VarValue"].Value = "2";
            Ui.Call(form, "tsmValider_Click");
            Assert.Equal("y", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()[0]);
            // With no marker left, the query runs at once and gives the same row.
            editor.Text = "SELECT nom FROM t WHERE id = 2";
            Ui.Call(form, "tsmValider_Click");
            Assert.Equal("y", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void BuildersReopenNamesStayAndTerminéHandsBack()
        {
            string entry = "SQLITE" + cConstCommande.SEPARATEUR + ConnexionManagerTests.SqliteFile();
            using var form = new FrmCreateSQL { ActiverFournirConnexion = true };
            form.ParametresConnexions.Add(entry);
            form.Show();
            var editor = Ui.Get<MyRichTextCodeBox>(form, "txtQueryString");
            void Click(string item) => Ui.Get<ToolStripMenuItem>(form, item).PerformClick();

            // Implicit reads a plain ORDER BY as ascending; Explicit shows the same builder again
            editor.Text = "SELECT id, nom FROM t ORDER BY nom";
            object sort = null;
            int rows = 0;
            // The answer reads the sort cell for nom, the second field, before OK rewrites the
            // editor text.
            Ui.Answer(d => { sort = Ui.Get<DataGridView>(d, "listOfField").Rows[1].Cells["isOrderBy"].Value; Ui.Get<Button>(d, "OkBtn").PerformClick(); });
            Click("tsmExecTable");
            Assert.Equal("ASC", sort);
            Assert.EndsWith("ORDER BY nom ASC", editor.Text);
            // Reopened, the builder lists both fields again, and OK leaves the same ORDER BY.
            Ui.Answer(d => { rows = Ui.Get<DataGridView>(d, "listOfField").Rows.Count; Ui.Get<Button>(d, "OkBtn").PerformClick(); });
            Click("explicitCreateSelectToolStripMenuItem");
            Assert.Equal(2, rows);
            Assert.EndsWith("ORDER BY nom ASC", editor.Text);
            int built = 0;
            editor.Text = "UPDATE t Set nom = 'x' Where (id = 1)";
            // The UPDATE builder's row count is kept to compare with the reopened one, and OK must
            // leave the statement word for word.
            Ui.Answer(d => { built = Ui.Get<DataGridView>(d, "dataGridView1").Rows.Count; Ui.Get<Button>(d, "btnOK").PerformClick(); });
            Click("tsmExecTable");
            Ui.Answer(d => { rows = Ui.Get<DataGridView>(d, "dataGridView1").Rows.Count; Ui.Get<Button>(d, "btnOK").PerformClick(); });
            Click("explicitCreateSelectToolStripMenuItem");
            Assert.Equal(built, rows);
            Assert.Equal("UPDATE t Set nom = 'x' Where (id = 1)", editor.Text);
            // Back to a SELECT, so the Colonnes grid below lists id and nom.
            editor.Text = "SELECT id, nom FROM t ORDER BY nom ASC";

            // a name typed in the Colonnes grid stays across the tabs
            var tabs = Ui.Get<TabControl>(form, "tabQuery");
            tabs.SelectedTab = tabs.TabPages["tpDefinition"];
            var names = Ui.Get<DataGridView>(form, "dgvVarRetour");
            // The edit is left open in the editing control; switching tabs must keep it, and
            // VarRetour must list it.
            names.CurrentCell = names.Rows[1].Cells["nomChamp"];
            names.BeginEdit(true);
            names.EditingControl.Text = "libelle";
            tabs.SelectedTab = tabs.TabPages["tpRequest"];
            tabs.SelectedTab = tabs.TabPages["tpDefinition"];
            Assert.Equal("libelle", names.Rows[1].Cells["nomChamp"].Value);
            Assert.Equal(new[] { "id", "libelle" }, form.VarRetour);

            // Terminé closes the workbench shown as a dialog and hands back the current text, with the
            // names and types given to it when their tabs were not opened
            using var dialog = new FrmCreateSQL { ActiverFournirConnexion = true };
            dialog.ParametresConnexions.Add(entry);
            // Names and types set before the dialog shows, with their tabs never opened, must come
            // back unchanged.
            dialog.VarRetour.Add("ident");
            dialog.VarType.Add("id", "Integer");
            Ui.Answer(d =>
            {
                Ui.Get<MyRichTextCodeBox>(d, "txtQueryString").Text = "SELECT id FROM t";
                Ui.Get<ToolStripMenuItem>(d, "tsmFermer").PerformClick();
                if (d.DialogResult == DialogResult.None) d.Close(); // not closed: fail, not hang
            });
            // Blocks until the answer's Terminé click closes the dialog, after which Requete holds
            // the text typed there.
            dialog.ShowDialog();
            Assert.Equal("SELECT id FROM t", dialog.Requete);
            Assert.Equal(new[] { "ident" }, dialog.VarRetour);
            Assert.Equal("Integer", dialog.VarType["id"]);
        }
    }
}
