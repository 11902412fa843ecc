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
            using var first = new FrmCreateSQL { ActiverFournirConnexion = true };
            first.ParametresConnexions.Add("SQLITE" + cConstCommande.SEPARATEUR + file);
            first.Show();
            // the schema tree shows the table and its columns, the key with its icon
            var table = Ui.Get<TreeView>(first, "tvShema").Nodes[0].Nodes[0].Nodes["t"];
            Assert.Equal(new[] { "key", "column" }, table.Nodes.Cast<TreeNode>().Select(n => n.ImageKey));
            string connexions = first.ChaineConnexion();

            using var form = new FrmCreateSQL();
            form.ChaineConnexion(connexions);
            form.Show();
            form.ChargeConnexion();
            var editor = Ui.Get<MyRichTextCodeBox>(form, "txtQueryString");
            var grid = Ui.Get<DataGridView>(form, "dgvResultat");
            string message = null;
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
            Ui.Call(form, "tsmValider_Click");
            var tabs = Ui.Get<TabControl>(form, "tabQuery");
            Assert.Equal("tpVariable", tabs.SelectedTab.Name);
            Ui.Get<DataGridView>(form, "dgvVariable").Rows[0].Cells["VarValue"].Value = "1";
            tabs.SelectedTab = tabs.TabPages["tpRequest"];
            Ui.Call(form, "tsmValider_Click");
            Assert.Equal("z", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()[0]);
            editor.Text = "SELECT nom FROM t WHERE id = 2";
            Ui.Call(form, "tsmValider_Click");
            Assert.Equal("y", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()[0]);
        }
    }
}
