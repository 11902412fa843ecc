/*
 * Drives the SELECT builder and the INSERT, UPDATE and DELETE builder dialogs against a small
 * SQLite file, and checks the exact SQL text each one produces. Each statement built this way is
 * fed back with IsBuildingFromQuery set and must come out unchanged, and the statements are then
 * run through the ConnexionManager. Open prepares the database and the manager for each test. Row
 * finds a grid row by the text in one of its cells. Build opens a FrmReqInsUpDel, lets a delegate
 * fill its grid and returns Requete after the OK handler. The class is in the xUnit "UI"
 * collection, so it never runs in parallel with the other classes of that collection.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyLibrary;
using MyLibrary.CreateSQL;
using Xunit;

namespace MyLibrary.Tests
{
    [Collection("UI")]
    public class BuilderTests
    {
        /// <summary>
        /// Builds on SqliteFile's table t, which holds (1, 'a') and (2, 'b'). It adds qte, set to
        /// id * 10 so those rows get 10 and 20, and adds a third row (3, 'a', 30). Table u gives
        /// the join a second table with a tid column. The file is closed before the manager opens
        /// it through an SQLITE entry, and loading the details must answer "Ok" before any dialog
        /// is built.
        /// </summary>
        static (ConnexionManager, ConnexionSQL) Open()
        {
            string file = ConnexionManagerTests.SqliteFile();
            var db = new cSQLite();
            db.Connect_SQLite(file);
            db.SQLExec("ALTER TABLE t ADD COLUMN qte INTEGER");
            db.SQLExec("UPDATE t SET qte = id * 10");
            db.SQLExec("INSERT INTO t VALUES (3, 'a', 30)");
            db.SQLExec("CREATE TABLE u (uid INTEGER PRIMARY KEY, tid INTEGER)");
            db.SQLClose();
            var manager = new ConnexionManager();
            var connexion = manager.TypeConnecter(new ArrayList { "SQLITE" + cConstCommande.SEPARATEUR + file })[0];
            Assert.Equal("Ok", manager.ExecLoadDatabaseDetails(connexion));
            return (manager, connexion);
        }

        /// <summary>
        /// First throws when no row's cell in the named column holds exactly name, so a missing
        /// field fails the test here rather than later.
        /// </summary>
        static DataGridViewRow Row(DataGridView grid, string column, string name) =>
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[column].Value == name);

        [Fact]
        public void SelectIsBuiltRunAndRebuilt()
        {
            var (manager, connexion) = Open();
            // The cells set below must yield every clause of the expected statement: DISTINCT, the
            // COUNT on id, the filter on qte, and the grouping and descending order on nom.
            using var form = new FrmReqSelect { ConnexManager = manager, CurrentConnexion = connexion, NomTable = "t" };
            form.Show();
            var grid = Ui.Get<DataGridView>(form, "listOfField");
            Ui.Get<CheckBox>(form, "chkDistinct").Checked = true;
            Row(grid, "ToTreat", "nom").Cells["cksee"].Value = true;
            Row(grid, "ToTreat", "nom").Cells["NameAffect"].Value = true;
            Row(grid, "ToTreat", "nom").Cells["isOrderBy"].Value = "DESC";
            Row(grid, "ToTreat", "id").Cells["FunctionComboBox"].Value = "COUNT";
            Row(grid, "ToTreat", "qte").Cells["OperatorComboBox"].Value = ">";
            Row(grid, "ToTreat", "qte").Cells["NameField"].Value = "5";
            var tabs = Ui.Get<TabControl>(form, "tabCtrlReqFormGenerator");
            // The SQL tab is selected before tbSQLGlobalCommand is read, and its text must match
            // the statement character for character, spaces around the comma included.
            tabs.SelectedTab = tabs.TabPages["tabFenvoroSQL"];
            const string sql = "SELECT DISTINCT COUNT(id) , nom FROM t WHERE (qte > '5') GROUP BY nom ORDER BY nom DESC";
            Assert.Equal(sql, Ui.Get<MyRichTextCodeBox>(form, "tbSQLGlobalCommand").Text);

            // "Exécuter la requête" fills the dialog's grid; OK hands the statement back
            Ui.Call(form, "CreateCommandBtn_Click", form, EventArgs.Empty);
            var result = (DataTable)Ui.Get<DataGridView>(form, "DataResultGrdVw").DataSource;
            // Traced: with qte 10, 20 and 30 all greater than '5', every row passes. Grouping by
            // nom gives 'a' two rows and 'b' one, and the descending order puts b first, hence 1,
            // b, 2, a. COUNT comes back from SQLite as a long.
            Assert.Equal(new object[] { 1L, "b", 2L, "a" }, result.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
            Ui.Call(form, "OkBtn_Click", form, EventArgs.Empty);
            Assert.Equal(sql, form.Requete);

            // the same statement rebuilds the dialog
            using var again = new FrmReqSelect { ConnexManager = manager, CurrentConnexion = connexion, IsBuildingFromQuery = true, Requete = sql };
            again.Show();
            Ui.Call(again, "OkBtn_Click", again, EventArgs.Empty);
            Assert.Equal(sql, again.Requete);

            // a typed join goes through the join dialog, which OK leaves open until its second table is chosen
            bool stayed = false;
            // This handler acts on the join dialog that chgJoinBtn_Click opens. The first OK, with
            // no second table chosen, must leave DialogResult at None. Then u and tid are chosen
            // and OK is clicked again.
            Ui.Answer(d =>
            {
                d.AcceptButton.PerformClick();
                stayed = d.DialogResult == DialogResult.None;
                Ui.Get<ComboBox>(d, "comboTable2").SelectedItem = "u";
                Ui.Get<ComboBox>(d, "comboChamp2").SelectedItem = "tid";
                d.AcceptButton.PerformClick();
            });
            Ui.Call(again, "chgJoinBtn_Click", again, EventArgs.Empty);
            Ui.Call(again, "OkBtn_Click", again, EventArgs.Empty);
            Assert.True(stayed);
            // The join's left side is t.id, and the statement ends with u.tid followed by a space.
            Assert.Contains(" FROM t INNER JOIN u ON t.id ", again.Requete);
            Assert.EndsWith(" u.tid ", again.Requete);
        }

        /// <summary>
        /// When requete is given, the dialog is built from that statement instead of from an empty
        /// grid. fill then edits dataGridView1 before btnOK_Click sets Requete. Each call disposes
        /// its form.
        /// </summary>
        static string Build(ConnexionManager manager, string type, Action<DataGridView> fill, string requete = null)
        {
            using var form = new FrmReqInsUpDel { ConnexManager = manager, NomTable = "t", TypeRequete = type, Requete = requete, IsBuildingFromQuery = requete != null };
            form.Show();
            fill(Ui.Get<DataGridView>(form, "dataGridView1"));
            Ui.Call(form, "btnOK_Click", form, EventArgs.Empty);
            return form.Requete;
        }

        [Fact]
        public void InsertUpdateDeleteAreBuiltRunAndRebuilt()
        {
            var (manager, connexion) = Open();
            // The expected text keeps the grid's column order rather than the order the fills set
            // cells: UPDATE lists nom before qte, and DELETE puts id before nom. The quote in o'k
            // comes out doubled as 'o''k'.
            var cases = new (string Type, Action<DataGridView> Fill, string Sql)[]
            {
                ("INSERT", g =>
                {
                    foreach (var (c, v) in new[] { ("id", "4"), ("nom", "d") }) { Row(g, "Column", c).Cells["ColumnUse"].Value = true; Row(g, "Column", c).Cells["Valeur"].Value = v; }
                }, "INSERT INTO t (id, nom) Values (4, 'd')"),
                ("UPDATE", g =>
                {
                    foreach (var (c, v) in new[] { ("qte", "7"), ("nom", "o'k") }) { Row(g, "Column", c).Cells["ColumnUse"].Value = true; Row(g, "Column", c).Cells["Valeur"].Value = v; }
                    Row(g, "Column", "id").Cells["Operateur1"].Value = ">=";
                    Row(g, "Column", "id").Cells["Valeur1"].Value = "3";
                }, "UPDATE t Set nom = 'o''k', qte = 7 Where (id >= 3)"),
                ("DELETE", g =>
                {
                    Row(g, "Column", "nom").Cells["Operateur1"].Value = "=";
                    Row(g, "Column", "nom").Cells["Valeur1"].Value = "a";
                    Row(g, "Column", "id").Cells["Operateur1"].Value = "<=";
                    Row(g, "Column", "id").Cells["Valeur1"].Value = "1";
                }, "Delete From t Where (id <= 1) AND (nom = 'a')"),
            };
            foreach (var c in cases)
            {
                Assert.Equal(c.Sql, Build(manager, c.Type, c.Fill));
                // The second Build starts from the first one's text with an empty fill, so the
                // dialog's parse of the statement must reproduce it exactly.
                Assert.Equal(c.Sql, Build(manager, c.Type, g => { }, c.Sql));
            }
            // the bounds of a Between stay as typed
            Assert.Equal("Delete From t Where (id Between 1 AND 2)", Build(manager, "DELETE", g =>
            {
                Row(g, "Column", "id").Cells["Operateur1"].Value = "Between";
                Row(g, "Column", "id").Cells["Valeur1"].Value = "1 AND 2";
            }));
            // a click on a column's tick box adds a filter copy of it only where the grid has filters; one on its header adds none
            foreach (var (type, copies) in new[] { ("INSERT", 0), ("UPDATE", 1) })
                Build(manager, type, g =>
                {
                    // rows is counted before both clicks. Column index with row -1 is the header
                    // cell and row 0 is the first row's tick box, so only the second click may add
                    // rows.
                    int rows = g.Rows.Count;
                    Ui.Call(g.FindForm(), "dataGridView1_CellClick", g, new DataGridViewCellEventArgs(g.Columns["ColumnUse"].Index, -1));
                    Ui.Call(g.FindForm(), "dataGridView1_CellClick", g, new DataGridViewCellEventArgs(g.Columns["ColumnUse"].Index, 0));
                    Assert.Equal(rows + copies, g.Rows.Count);
                });
            // the statements run
            foreach (var c in cases)
                Assert.Equal("Ok", manager.GetQueryResult(connexion, c.Sql));
            // Traced over the three cases in order: the INSERT adds (4, 'd', null), and the UPDATE
            // sets rows 3 and 4 to o'k and 7 since id >= 3. The DELETE removes row 1, which has id
            // 1 and nom 'a'. Row 2 stays 2, b, 20.
            Assert.Equal("Ok", manager.GetSelectQueryResult(connexion, "SELECT id, nom, qte FROM t ORDER BY id"));
            Assert.Equal(new object[] { 2L, "b", 20L, 3L, "o'k", 7L, 4L, "o'k", 7L }, manager.DS.Tables[0].Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }
    }
}
