/*
 * Builds a SQL SELECT statement in a Windows Forms dialog from a grid of a table's columns, where
 * each row sets display, filters, a function, grouping and sort. The grid is filled from the
 * connection model for the main table NomTable, either fresh or by parsing an existing query in
 * Requete through ReqManager. Joined tables add their columns after the main table's rows.
 * UpdatedCommand walks the grid rows and the join state to assemble the text, stores it in Requete
 * and returns it; the code tab shows that text and can run it through ConnexManager, and OK keeps
 * either the edited text or a rebuilt one. Two join modes are kept apart by enabling and disabling
 * controls: a list of plain joins in joins, or one typed join in jointToSet flagged by
 * OperationModeChange.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing;
using MyLibrary.Decorations;
using MyLibrary.DbModel;

#endregion

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// Lets the user compose a query and close with OK or Annuler, leaving the result in Requete;
    /// callers set ConnexManager, NomTable, or Requete with IsBuildingFromQuery before showing it,
    /// since Load reads them.
    /// </summary>
    public class FrmReqSelect : Form
    {
        #region Properties

        /// <summary>
        /// Parses existing queries and normalises names through CheckName; it is also handed to the
        /// join dialog, so both use the same instance.
        /// </summary>
        public ReqManager ReqManager = new ReqManager();
        public ConnexionManager ConnexManager;
        public ConnexionSQL CurrentConnexion;
        private DataSet DS = new DataSet();
        public string Requete;
        public string NomTable;
        /// <summary>
        /// Plain joins added through the join dialog, as JointureSQL; item k of cbTablesToParse is
        /// added together with joins[k], and RemoveSelectedJoin relies on that alignment.
        /// </summary>
        ArrayList joins = new ArrayList();
        /// <summary>
        /// The single typed join set through the type group; it enters the SQL only while
        /// OperationModeChange is true.
        /// </summary>
        JointureSQL jointToSet = new JointureSQL();
        /// <summary>
        /// Set while TickAllCheckBox writes every cksee cell, so listt1_CellValueChanged skips
        /// per-cell counting during the bulk change.
        /// </summary>
        bool ChampChecked = false;
        bool IsDistinct = false;
        /// <summary>
        /// Toggled by SwitchJoinColor so successive joined tables alternate between two colours.
        /// </summary>
        bool IsColorSwitched = false;
        /// <summary>
        /// True while a typed join is active; UpdatedCommand then appends the JOIN and ON part to
        /// FROM.
        /// </summary>
        bool OperationModeChange = false;
        /// <summary>
        /// True while the code tab is selected; OK then keeps the text in the code box instead of
        /// rebuilding it from the grid.
        /// </summary>
        bool IsGoOnCodeGenerator = false;
        /// <summary>
        /// Makes AssignFields insert a copy even when the row is itself a copy, used when a parsed
        /// filter or function needs a row of its own.
        /// </summary>
        bool IsLoadingFilter = false;
        private CheckBox chkBxAll = null;
        /// <summary>
        /// Rows in the grid when it was last filled, and the running count of ticked cksee cells;
        /// when the two are equal the select-all box is ticked.
        /// </summary>
        private int NbMaxRowsChecked = 0;
        private int NbRowsCheckedEffective = 0;
        private Bitmap _image;
        /// <summary>
        /// Nous permet de savoir si l'on est dans le cas d'une cration de requete ou non
        /// </summary>
        public bool IsNewForm = true;
        /// <summary>
        /// Set by the caller so Load builds the grid from Requete; Load resets it so the build
        /// happens once.
        /// </summary>
        public bool IsBuildingFromQuery = false;
        /// <summary>
        /// Couleur d'affichage des champs de la table de jointure en cours
        /// </summary>
        private Color colorTableJoin;

        private IContainer components = null;
        private Button OkBtn;
        private Button CodeSQLTraitement;
        private TabPage tabFenvoroSQL;
        private Button CreateCommandBtn;
        private TabPage tabPageNewReq;
        private GroupBox grpBoxOptions;
        private CheckBox chkDistinct;
        private DataGridView listOfField;
        private TabControl tabCtrlReqFormGenerator;
        private DataGridView DataResultGrdVw;
        private DataGridViewCheckBoxColumn ChampCkBx;
        private DataGridViewButtonColumn ActionBtn;
        private DataGridViewTextBoxColumn NameField;
        private DataGridViewComboBoxColumn TableComboBox;
        private DataGridViewComboBoxColumn ConnectorComboBox;
        private DataGridViewTextBoxColumn OperatorComboBox;
        private DataGridViewComboBoxColumn Connector2ComboBox;
        private DataGridViewTextBoxColumn Operator2ComboBox;
        private DataGridViewComboBoxColumn NameAffect;
        private DataGridViewCheckBoxColumn isOrderBy;
        private DataGridViewTextBoxColumn GenericFieldCol;
        private Button addJoinBnt;
        private ComboBox cbTablesToParse;
        private Button upDwnCmdBtns;
        private GroupBox grpBoxTables;
        private SplitContainer splitCtnSQL;
        private GroupBox ChgGrpBox;
        private ImageList imgListJointures;
        private MyComboBoxImage ChgTypeJointure;
        private Button delJoinTypeBtn;
        private Button chgJoinBtn;
        private TextBox tbJoinTable;
        private MyRichTextCodeBox tbSQLGlobalCommand;
        #endregion

        #region Generated Constructor

        public FrmReqSelect()
        {
            // Creates the controls; the field grid stays empty until Load fills it.
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cration de la nouvelle requete SELECT
        /// </summary>
        private void InitDatagrid()
        {
            // Cration de la checkbox Selectionner tous les champs
            InitChkBxAll();
            // Dimensionnement des colonnes
            ChampCkBx.Width = 30;
            // Widths go to the fields, whose column Names differ: TableComboBox is the sort column
            // isOrderBy, and isOrderBy is the group checkbox column NameAffect.
            ActionBtn.Width = 24;
            NameField.Width = 90;
            TableComboBox.Width = 60;
            OperatorComboBox.Width = 80;
            Operator2ComboBox.Width = 80;
            ConnectorComboBox.Width = 72;
            Connector2ComboBox.Width = 72;
            NameAffect.Width = 65;
            isOrderBy.Width = 60;
            listOfField.MultiSelect = false;
        }

        /// <summary>
        /// Remplit la liste des champs avec les colonnes de la table principale
        /// </summary>
        private void InitListOfFields()
        {
            // Rows are written by index from 0, so the grid must be empty on entry; each caller
            // here clears it first or runs on a fresh grid.
            foreach (DbModelTable table in ConnexManager.Model.Tables)
            {
                // Column names are written bare here, through CheckName of the column's full name,
                // unlike the join view, which prefixes the table.
                if (table.Name == NomTable)
                {
                    for (int i = 0; i < table.Columns.Count(); i++)
                    {
                        listOfField.Rows.Add();
                        listOfField.Rows[i].Cells["ToTreat"].Value = ReqManager.CheckName(table.Columns[i].FullName);
                        listOfField.Rows[i].Cells["genericField"].Value = false;
                    }
                }
            }
            // Restores the width that InitListOfFieldsFromJoin widens to 120 for qualified names.
            NameField.Width = 90;
            // Resets the check counters for the new rows; select-all is ticked once all
            // NbMaxRowsChecked cells are checked.
            NbMaxRowsChecked = listOfField.RowCount;
            NbRowsCheckedEffective = 0;
        }

        /// <summary>
        /// Remplit la liste des champs avec les colonnes de la table principale et celles des tables jointes
        /// </summary>
        private void InitListOfFieldsFromJoin()
        {
            // Same fill as InitListOfFields, but each column is written as table.column so the
            // main and joined tables stay apart in the SQL.
            foreach (DbModelTable table in ConnexManager.Model.Tables)
            {
                if (table.Name == NomTable)
                {
                    for (int i = 0; i < table.Columns.Count(); i++)
                    {
                        listOfField.Rows.Add();
                        listOfField.Rows[i].Cells["ToTreat"].Value = ReqManager.CheckName(NomTable) + "." + ReqManager.CheckName(table.Columns[i].FullName);
                        listOfField.Rows[i].Cells["ToTreat"].ToolTipText = ReqManager.CheckName(NomTable) + "." + ReqManager.CheckName(table.Columns[i].FullName);
                        listOfField.Rows[i].Cells["ToTreat"].Style.ForeColor = Color.MidnightBlue;
                        listOfField.Rows[i].Cells["genericField"].Value = false;
                    }
                }
            }
            // Joined columns are appended after the main table's rows, starting at the current row
            // count.
            int rowIndex = listOfField.RowCount;
            // A non-empty joins list takes precedence; otherwise the columns of the typed join's
            // second table are added in teal.
            if (joins.Count > 0)
            {
                foreach (JointureSQL join in joins)
                {
                    foreach (DbModelTable table in ConnexManager.Model.Tables)
                    {
                        // Table2 holds an already checked name, so the model name goes through
                        // CheckName before the comparison.
                        if (ReqManager.CheckName(table.Name) == join.Table2)
                        {
                            // Runs once per matching table, so each joined table takes the next
                            // colour in the alternation.
                            SwitchJoinColor();
                            for (int i = 0; i < table.Columns.Count(); i++)
                            {
                                listOfField.Rows.Add();
                                listOfField.Rows[rowIndex].Cells["ToTreat"].Value = join.Table2 + "." + ReqManager.CheckName(table.Columns[i].FullName);
                                listOfField.Rows[rowIndex].Cells["ToTreat"].ToolTipText = join.Table2 + "." + ReqManager.CheckName(table.Columns[i].FullName);
                                listOfField.Rows[rowIndex].Cells["ToTreat"].Style.ForeColor = colorTableJoin;
                                listOfField.Rows[rowIndex].Cells["genericField"].Value = false;
                                rowIndex++;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (DbModelTable table in ConnexManager.Model.Tables)
                {
                    if (ReqManager.CheckName(table.Name) == jointToSet.Table2)
                    {
                        for (int i = 0; i < table.Columns.Count(); i++)
                        {
                            listOfField.Rows.Add();
                            listOfField.Rows[rowIndex].Cells["ToTreat"].Value = jointToSet.Table2 + "." + ReqManager.CheckName(table.Columns[i].FullName);
                            listOfField.Rows[rowIndex].Cells["ToTreat"].ToolTipText = jointToSet.Table2 + "." + ReqManager.CheckName(table.Columns[i].FullName);
                            listOfField.Rows[rowIndex].Cells["ToTreat"].Style.ForeColor = Color.Teal;
                            listOfField.Rows[rowIndex].Cells["genericField"].Value = false;
                            rowIndex++;
                        }
                    }
                }
            }
            // The checked-row counter is left unchanged here; the callers follow with
            // UncheckChkBxAll, which resets it.
            NbMaxRowsChecked = listOfField.RowCount;
            // A wider field column fits the table-qualified names.
            NameField.Width = 120;
        }

        /// <summary>
        /// Initialisation d'une requete venant d'une requete existante
        /// </summary>
        private void InitListOfFieldsFromSelect()
        {
            // Serves only to hold the value true for the cells ticked below.
            CheckBox chkBx = new CheckBox();
            bool isMonoTable = true;
            // The table, joins, columns, groups, sorts, filters and functions are each read back
            // from Requete by ReqManager and matched to grid rows.
            NomTable = ReqManager.GetTableFromSelectQuery(Requete);
            ArrayList queryJoins = ReqManager.GetJoinsFromSelectQuery(Requete);
            // With no join, the single-table grid is built and isMonoTable stays true; the filter
            // parser receives that flag.
            if (queryJoins.Count == 0)
            {
                InitListOfFields();
            }
            else
            {
                isMonoTable = false;
                try
                {
                    foreach (JointureSQL join in queryJoins)
                    {
                        // A join without a type goes into the plain list; a typed one becomes the
                        // single typed join, rebuilding the grid and setting the type combo to
                        // match.
                        if (join.TypeJointure == null)
                        {
                            AssignFieldsOfJoin(join);
                        }
                        else
                        {
                            jointToSet = join;
                            UpdateFieldsToSelectedTable();
                            TypeJointureComboChanger();
                        }
                    }
                }
                catch
                {
                    // On any failure while loading joins, the form goes back to the main table
                    // alone so that the grid and the join state agree.
                    MessageBox.Show("Les jointures de la requête n'ont pas pu être chargées. Seule la table principale est affichée.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // the joins taken so far go too
                    joins.Clear();
                    OperationModeChange = false;
                    RemoveReflexFields();
                    InitListOfFields();
                }
            }

            // Colonnes selectionnees
            string[] columns = ReqManager.GetColumnsFromSelectQuery(Requete);
            string fullName = string.Empty;
            chkBx.Checked = true;
            foreach (string column in columns)
            {
                for (int i = 0; i < listOfField.Rows.Count; i++)
                {
                    // A row matches when its text, or NomTable followed by a dot and its text,
                    // equals the parsed name, so both qualified and bare names from the query find
                    // their row.
                    fullName = NomTable + "." + (string)listOfField.Rows[i].Cells["ToTreat"].Value;
                    if (fullName == column || (string)listOfField.Rows[i].Cells["ToTreat"].Value == column)
                        ((DataGridViewCheckBoxCell)listOfField.Rows[i].Cells["cksee"]).Value = chkBx.Checked;
                }
            }

            // Regroupements
            ArrayList groupBys = ReqManager.GetGroupByFromSelectQuery(Requete);
            // Group-by fields tick the NameAffect cell, which is the Grouper checkbox column.
            fullName = string.Empty;
            foreach (string groupBy in groupBys)
            {
                for (int i = 0; i < listOfField.Rows.Count; i++)
                {
                    fullName = NomTable + "." + (string)listOfField.Rows[i].Cells["ToTreat"].Value;
                    if (fullName == groupBy || (string)listOfField.Rows[i].Cells["ToTreat"].Value == groupBy)
                        ((DataGridViewCheckBoxCell)listOfField.Rows[i].Cells["NameAffect"]).Value = chkBx.Checked;
                }
            }

            // Tris : le premier element donne le sens du tri
            ArrayList orderBys = ReqManager.GetOrderByFromSelectQuery(Requete);
            // The parser puts the direction first: for {"DESC", "a", "b"}, DESC is taken out and
            // then written into the isOrderBy cell of both a and b.
            string direction = orderBys[0].ToString();
            orderBys.RemoveAt(0);
            fullName = string.Empty;
            foreach (string orderBy in orderBys)
            {
                for (int i = 0; i < listOfField.Rows.Count; i++)
                {
                    fullName = NomTable + "." + (string)listOfField.Rows[i].Cells["ToTreat"].Value;
                    if (fullName == orderBy || (string)listOfField.Rows[i].Cells["ToTreat"].Value == orderBy)
                        listOfField.Rows[i].Cells["isOrderBy"].Value = direction;
                }
            }

            // Filtres
            ArrayList filters = ReqManager.GetFiltersFromQuery(Requete, NomTable, isMonoTable);
            int nbRows = listOfField.Rows.Count;
            foreach (FiltreSQL filter in filters)
            {
                for (int i = 0; i < nbRows; i++)
                {
                    fullName = NomTable + "." + (string)listOfField.Rows[i].Cells["ToTreat"].Value;
                    if (fullName == filter.Champ || (string)listOfField.Rows[i].Cells["ToTreat"].Value == filter.Champ)
                    {
                        // Si le champ a deja un filtre, on le duplique
                        if (listOfField.Rows[i].Cells["NameField"].Value != null || listOfField.Rows[i].Cells["NameField2"].Value != null)
                        {
                            // The flag makes AssignFields add a copy even if this row is one; i
                            // then points at the new row, which receives this filter.
                            IsLoadingFilter = true;
                            i = AssignFields(filter.Champ, i);
                            IsLoadingFilter = false;
                        }
                        // Filters typed INNER JOIN or WHERE fill the first filter's cells; any
                        // other type fills the second filter, which is ORed in the SQL.
                        if (filter.Type == "INNER JOIN" || filter.Type == "WHERE")
                        {
                            listOfField.Rows[i].Cells["NameField"].Value = filter.Valeur;
                            listOfField.Rows[i].Cells["OperatorComboBox"].Value = filter.Operateur;
                        }
                        else
                        {
                            listOfField.Rows[i].Cells["NameField2"].Value = filter.Valeur;
                            listOfField.Rows[i].Cells["Operator2ComboBox"].Value = filter.Operateur;
                        }
                    }
                }
            }

            // Fonctions
            ArrayList functions = ReqManager.GetFunctionsFromSelectQuery(Requete);
            nbRows = listOfField.Rows.Count;
            foreach (FonctionSQL function in functions)
            {
                for (int i = 0; i < nbRows; i++)
                {
                    fullName = NomTable + "." + (string)listOfField.Rows[i].Cells["ToTreat"].Value;
                    if (fullName == function.Champ || (string)listOfField.Rows[i].Cells["ToTreat"].Value == function.Champ)
                    {
                        // A row that already has a function gets a copy, so each parsed function
                        // keeps its own row.
                        if (listOfField.Rows[i].Cells["FunctionComboBox"].Value != null)
                        {
                            IsLoadingFilter = true;
                            i = AssignFields(function.Champ, i);
                            IsLoadingFilter = false;
                        }
                        // The function name goes in FunctionComboBox, the Fonction column.
                        listOfField.Rows[i].Cells["FunctionComboBox"].Value = function.Nom;
                    }
                }
            }

            // Setting chkDistinct raises its CheckedChanged, which flips IsDistinct.
            if (ReqManager.isThereDistinct(Requete))
                chkDistinct.Checked = true;
            // TickAllCheckBox is hooked to mouse clicks, so setting Checked in code does not tick
            // the rows; it is called here to do so.
            if (ReqManager.isThereSelectAll(Requete))
            {
                chkBxAll.Checked = true;
                TickAllCheckBox(chkBxAll);
            }
        }

        /// <summary>
        /// Alterne la couleur d'affichage des champs des tables de jointure
        /// </summary>
        private void SwitchJoinColor()
        {
            // Yields Green on the first call, then Firebrick, and so on; the flag is never reset,
            // so the first joined table's colour depends on how many calls came before.
            if (!IsColorSwitched)
            {
                IsColorSwitched = true;
                colorTableJoin = Color.Green;
            }
            else
            {
                IsColorSwitched = false;
                colorTableJoin = Color.Firebrick;
            }
        }

        /// <summary>
        /// En fonction du type de jointure, slectionne le bon contenu dans la combo box d'affichage de jointures
        /// </summary>
        private void TypeJointureComboChanger()
        {
            // Indexes follow the item order built in AddItemsToCBBox, and
            // StartJoinsForModification maps them back; a null, empty or unknown type selects item
            // 0, INNER JOIN.
            if (!String.IsNullOrEmpty(jointToSet.TypeJointure))
            {
                switch (jointToSet.TypeJointure)
                {
                    case "INNER JOIN":
                        ChgTypeJointure.SelectedIndex = 0;
                        break;
                    case "CROSS JOIN":
                        ChgTypeJointure.SelectedIndex = 1;
                        break;
                    case "JOIN":
                        ChgTypeJointure.SelectedIndex = 2;
                        break;
                    case "LEFT OUTER JOIN":
                        ChgTypeJointure.SelectedIndex = 3;
                        break;
                    case "RIGHT JOIN":
                        ChgTypeJointure.SelectedIndex = 4;
                        break;
                    case "RIGHT OUTER JOIN":
                        ChgTypeJointure.SelectedIndex = 5;
                        break;
                    case "FULL JOIN":
                        ChgTypeJointure.SelectedIndex = 6;
                        break;
                    default:
                        ChgTypeJointure.SelectedIndex = 0;
                        break;
                }
            }
            else
            {
                ChgTypeJointure.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Remplie le combobox de paramtrage de jointures
        /// </summary>
        private void AddItemsToCBBox()
        {
            // The item order fixes the indexes used by TypeJointureComboChanger and
            // StartJoinsForModification, so the three must change together.
            ImageComboItem img1 = new ImageComboItem("INNER JOIN", 0, false);
            ChgTypeJointure.Items.Add(img1);

            img1 = new ImageComboItem("CROSS JOIN", 1, false);
            ChgTypeJointure.Items.Add(img1);

            // Item 2 has a longer label but maps to the type text JOIN.
            img1 = new ImageComboItem("JOIN (LEFT OUTER JOIN)", 2, false);
            ChgTypeJointure.Items.Add(img1);

            img1 = new ImageComboItem("LEFT OUTER JOIN", 3, false);
            ChgTypeJointure.Items.Add(img1);

            img1 = new ImageComboItem("RIGHT JOIN", 4, false);
            ChgTypeJointure.Items.Add(img1);

            img1 = new ImageComboItem("RIGHT OUTER JOIN", 5, false);
            ChgTypeJointure.Items.Add(img1);

            img1 = new ImageComboItem("FULL JOIN", 6, false);
            ChgTypeJointure.Items.Add(img1);

            ChgTypeJointure.SelectedIndex = 0;
        }

        /// <summary>
        /// On supprime tous les champs de rflexion existant
        /// </summary>
        private void RemoveReflexFields()
        {
            // Removing at i and then stepping i back removes row 0 on each pass until RowCount
            // reaches 0, which empties the grid.
            for (int i = 0; i < listOfField.RowCount; i++)
            {
                listOfField.Rows.RemoveAt(i);
                i--;
            }
            // On met la valeur par dfaut
            NameField.Width = 90;
        }

        /// <summary>
        /// On cree la checkbox de selection de tous les champs
        /// </summary>
        private void InitChkBxAll()
        {
            // The box is added as a child of the grid near its top-left corner, over the cksee
            // column, and a new one is created on each InitDatagrid call.
            chkBxAll = new CheckBox();
            chkBxAll.AutoSize = true;
            chkBxAll.Location = new Point(10, 11);
            chkBxAll.Name = "chkBxAll";
            chkBxAll.Size = new Size(15, 15);
            chkBxAll.TabIndex = 3;
            chkBxAll.UseVisualStyleBackColor = true;
            listOfField.Controls.Add(chkBxAll);
        }

        /// <summary>
        /// Coche a checkBox en fonction du statut de la nouvelle checkbox
        /// </summary>
        /// <param name="chkbox">La checkbox prise en compte</param>
        private void TickAllCheckBox(CheckBox chkbox)
        {
            // On passe au flag de changement manuel de checkbox
            ChampChecked = true;
            // Pour chaque chamo dans le datagrid
            foreach (DataGridViewRow row in listOfField.Rows)
            {
                // On coche ou non la checkbox correspondant  la sllection dans la liste
                ((DataGridViewCheckBoxCell)row.Cells["cksee"]).Value = chkbox.Checked;
            }
            // On informe la zone d'affichage du fait qu'un changement a eu lieu
            listOfField.RefreshEdit();
            // on cherche le nombre de lignes slectionnes pour savoir si l'on a tout coch ou non
            NbRowsCheckedEffective = chkbox.Checked ? NbMaxRowsChecked : 0;
            // On repasse le flag en tat normal
            ChampChecked = false;
        }

        /// <summary>
        /// Dcoche la checkbox principale et met les flag  faux
        /// </summary>
        private void UncheckChkBxAll()
        {
            // Setting Checked in code does not tick the rows; only the header box and the counter
            // are reset, which fits callers that have just rebuilt the grid with every cell
            // unticked.
            chkBxAll.Checked = false;
            ChampChecked = false;
            NbRowsCheckedEffective = 0;
        }

        /// <summary>
        /// Permet de verifier quand on change l'etat d'une checkbox si l'on peut cocher la case ou non
        /// </summary>
        /// <param name="cell">La cellule de checkbox envisage</param>
        private void SeekForCheckBox(DataGridViewCheckBoxCell cell)
        {
            // Keeps the counter in step with one cell change and sets the header box from it: with
            // 3 rows and 2 ticked, ticking the third gives 3 and ticks the header; unticking one
            // gives 2 and clears it.
            if (cell != null)
            {
                // The guards keep the counter between 0 and NbMaxRowsChecked.
                if ((bool)cell.Value == true && NbRowsCheckedEffective < NbMaxRowsChecked)
                {
                    NbRowsCheckedEffective = NbRowsCheckedEffective + 1;
                }
                else if (NbRowsCheckedEffective > 0)
                {
                    NbRowsCheckedEffective = NbRowsCheckedEffective - 1;
                }
                if (NbRowsCheckedEffective < NbMaxRowsChecked)
                {
                    chkBxAll.Checked = false;
                }
                else if (NbRowsCheckedEffective == NbMaxRowsChecked)
                {
                    chkBxAll.Checked = true;
                }
            }
        }

        /// <summary>
        /// Ajoute les nouveaux champs dans la liste du datagrid et gere leur visibilit en fonction des 
        /// Champs slectionns
        /// </summary>
        private int AssignFields(string result, int i)
        {
            // For an original row, or while loading, this adds a copy and returns the new row's
            // index; for a copy it removes that row and returns the index before it.
            int newSize = 0;
            if ((bool)listOfField.Rows[i].Cells["genericField"].Value == false || IsLoadingFilter == true)
            {
                // ind counts the rows whose text equals result, that is the original and its
                // copies, so the new copy lands after them: an original at 4 with one copy at 5
                // gives ind 2 and an insert at 6.
                int ind = 0;
                foreach (DataGridViewRow row in listOfField.Rows)
                    if (row.Cells["ToTreat"].Value.ToString() == result)
                        ind++;
                // The copy is flagged through genericField and its cksee is read-only;
                // UpdatedCommand leaves copies out of the select list unless they carry a
                // function.
                DataGridViewRow newRow = (DataGridViewRow)listOfField.Rows[i].Clone();
                listOfField.Rows.Insert(i + ind, newRow);
                listOfField.Rows[i + ind].Cells["ToTreat"].Value = result;
                listOfField.Rows[i + ind].Cells["genericField"].Value = true;
                ((DataGridViewCheckBoxCell)listOfField.Rows[i + ind].Cells["cksee"]).ReadOnly = true;
                newSize = i + ind;
            }
            else
            {
                // A copy's action button removes it.
                listOfField.Rows.RemoveAt(i);
                newSize = i - 1;
            }
            return newSize;
        }

        /// <summary>
        /// Affecte les nouveaux champs provenant des jointures dans la zone de slection
        /// </summary>
        private void AssignFieldsOfJoin(JointureSQL join)
        {
            // Adding to the plain join list disables the typed-join group, keeping the two modes
            // apart until the list is empty again.
            ChgGrpBox.Enabled = false;
            ChgTypeJointure.SelectedIndex = -1;
            joins.Add(join);
            // Add new table in tables combo box
            upDwnCmdBtns.Enabled = true;
            cbTablesToParse.Enabled = true;
            // The item is added at the same index as its join in joins, which the removal button
            // relies on.
            cbTablesToParse.Items.Add(join.Table2 + "." + join.Champ2);
            cbTablesToParse.SelectedIndex = 0;
            // On met  jour la slection des champs pour avoir une bonne table
            RemoveReflexFields();
            InitListOfFieldsFromJoin();
            // On met  blanc les checkbox
            UncheckChkBxAll();
        }

        /// <summary>
        /// Met  jour l'affichage des champs en fonction de la jointure slectionne
        /// </summary>
        private void UpdateFieldsToSelectedTable()
        {
            // Switches to typed-join mode: the plain-join group is disabled, and the cancel button
            // stays enabled and the modify button disabled until CancelJoinModification.
            OperationModeChange = true;
            grpBoxTables.Enabled = false;
            delJoinTypeBtn.Enabled = true;
            chgJoinBtn.Enabled = false;
            ChgTypeJointure.Enabled = false;
            tbJoinTable.Enabled = true;
            // Shows the typed join's second table and field in a read-only box.
            tbJoinTable.Text = jointToSet.Table2 + "." + jointToSet.Champ2;
            RemoveReflexFields();
            InitListOfFieldsFromJoin();
            UncheckChkBxAll();
        }

        /// <summary>
        /// Supprime la table slectionne dans la liste des tables jointes
        /// </summary>
        private void RemoveSelectedJoin()
        {
            // Removes the combo item and the join at the same index; if none remain, the
            // typed-join group is re-enabled and the grid shows the main table alone, otherwise
            // the remaining joins are shown.
            int selIndex = cbTablesToParse.SelectedIndex;
            if (selIndex > -1 && joins.Count > 0)
            {
                cbTablesToParse.Items.RemoveAt(selIndex);
                joins.RemoveAt(selIndex);
                RemoveReflexFields();
                if (joins.Count == 0)
                {
                    cbTablesToParse.Enabled = false;
                    upDwnCmdBtns.Enabled = false;
                    ChgGrpBox.Enabled = true;
                    ChgTypeJointure.SelectedIndex = 0;
                    InitListOfFields();
                    UncheckChkBxAll();
                }
                else
                {
                    InitListOfFieldsFromJoin();
                    UncheckChkBxAll();
                    cbTablesToParse.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Annule la jointure type en cours et revient  la table principale
        /// </summary>
        private void CancelJoinModification()
        {
            // Reverses UpdateFieldsToSelectedTable: leaving typed-join mode drops the JOIN from
            // the SQL, and the grid is rebuilt for the main table, so ticks and filters are lost.
            OperationModeChange = false;
            grpBoxTables.Enabled = true;
            tbJoinTable.Enabled = false;
            tbJoinTable.Text = string.Empty;
            delJoinTypeBtn.Enabled = false;
            chgJoinBtn.Enabled = true;
            ChgTypeJointure.Enabled = true;
            RemoveReflexFields();
            ChgTypeJointure.SelectedIndex = 0;
            InitListOfFields();
            UncheckChkBxAll();
        }

        /// <summary>
        /// Lance la fentre de gestion de nouvelle jointure
        /// </summary>
        private void StartJoins()
        {
            // The dialog receives the shared managers and the main table, with INNER JOIN as the
            // type; the join is added only when the dialog returns OK.
            DialogResult result = new DialogResult();
            FrmDialJointure newCtrl = new FrmDialJointure();
            newCtrl.ConnexManager = ConnexManager;
            newCtrl.ReqManag = ReqManager;
            newCtrl.nomTable1 = NomTable;
            newCtrl.typeJoint = "INNER JOIN";
            result = newCtrl.ShowDialog();
            if (result == DialogResult.OK)
            {
                JointureSQL theJoin = new JointureSQL();
                theJoin = newCtrl.NewJointure;
                AssignFieldsOfJoin(theJoin);
            }
        }

        /// <summary>
        /// Lance la fentre de gestion de nouvelle jointure
        /// </summary>
        private void StartJoinsForModification()
        {
            DialogResult result = new DialogResult();
            FrmDialJointure newCtrl = new FrmDialJointure();
            newCtrl.ConnexManager = ConnexManager;
            newCtrl.ReqManag = ReqManager;
            newCtrl.nomTable1 = NomTable;
            // Maps the combo index back to the type text, the inverse of TypeJointureComboChanger;
            // any other index gives an empty type.
            switch (ChgTypeJointure.SelectedIndex)
            {
                case 0:
                    newCtrl.typeJoint = "INNER JOIN";
                    break;
                case 1:
                    newCtrl.typeJoint = "CROSS JOIN";
                    break;
                case 2:
                    newCtrl.typeJoint = "JOIN";
                    break;
                case 3:
                    newCtrl.typeJoint = "LEFT OUTER JOIN";
                    break;
                case 4:
                    newCtrl.typeJoint = "RIGHT JOIN";
                    break;
                case 5:
                    newCtrl.typeJoint = "RIGHT OUTER JOIN";
                    break;
                case 6:
                    newCtrl.typeJoint = "FULL JOIN";
                    break;
                default:
                    newCtrl.typeJoint = string.Empty;
                    break;
            }
            result = newCtrl.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The returned join replaces jointToSet, and the grid is rebuilt with its table.
                jointToSet = newCtrl.NewJointure;
                UpdateFieldsToSelectedTable();
            }
        }

        #region Command requete creation

        /// <summary>
        /// Methode qui renvoi la commande de slection dans son intgralit
        /// </summary>
        /// <returns>L requete cre</returns>
        private string UpdatedCommand()
        {
            // Matches a word that starts with a digit, optionally followed by a dot or comma and
            // more digits, such as 42 or 3,5; a filter value containing such a word is wrapped in
            // single quotes below.
            Regex findNum = new Regex("\\b\\d[.,]?\\d*\\b");
            string clause = string.Empty;
            // Becomes true once the WHERE text holds a condition, which decides between starting
            // with WHERE and adding AND.
            bool nope = false;
            string operCode2 = string.Empty;

            // COLONNES AFFICHEES
            string command = "SELECT ";
            if (IsDistinct)
                command = command + "DISTINCT ";
            int nbCol = 0;
            // A row is output if its cksee is ticked or it has a function, and a copy needs a
            // function: id ticked plus a copy of price with SUM give SELECT id , SUM(price).
            foreach (DataGridViewRow row in listOfField.Rows)
            {
                if ((row.Cells["cksee"].Value == null || (bool)row.Cells["cksee"].Value == false) && row.Cells["FunctionComboBox"].Value == null)
                    continue;
                if ((bool)row.Cells["genericField"].Value == true && row.Cells["FunctionComboBox"].Value == null)
                    continue;
                if (nbCol != 0)
                    command = command + " , ";
                if (row.Cells["FunctionComboBox"].Value != null && row.Cells["FunctionComboBox"].Value.ToString() != string.Empty)
                    command = command + row.Cells["FunctionComboBox"].Value.ToString() + "(" + row.Cells["ToTreat"].Value.ToString() + ")";
                else
                    command = command + row.Cells["ToTreat"].Value.ToString();
                nbCol++;
            }

            // CLAUSE FROM et jointures
            string from = " FROM " + ReqManager.CheckName(NomTable);
            // Plain joins are listed after the main table with commas, and their Table1.Champ1
            // operator Table2.Champ2 conditions are ANDed into the WHERE text.
            if (joins.Count > 0)
            {
                foreach (JointureSQL join in joins)
                    from = from + " , " + join.Table2;
                clause = " WHERE ";
                foreach (JointureSQL join in joins)
                {
                    if (nope)
                        clause = clause + " AND ";
                    clause = clause + join.Table1 + "." + join.Champ1 + " " + join.Operateur + " " + join.Table2 + "." + join.Champ2;
                    nope = true;
                }
            }
            // The typed join appends the keyword chosen by the switch, then Table2, and an ON
            // condition except in the NATURAL cases; three cases replace the WHERE text with an IS
            // NULL test and set nope so that filters are ANDed after it.
            if (OperationModeChange)
            {
                bool withOnClause = true;
                switch (jointToSet.TypeJointure)
                {
                    case "INNER JOIN":
                        from = from + " INNER JOIN ";
                        break;
                    case "CROSS JOIN":
                        from = from + " LEFT JOIN ";
                        break;
                    case "JOIN":
                        from = from + " RIGHT JOIN ";
                        break;
                    case "LEFT OUTER JOIN":
                        from = from + " FULL OUTER JOIN ";
                        break;
                    case "RIGHT JOIN":
                        from = from + " LEFT JOIN ";
                        nope = true;
                        clause = " WHERE " + jointToSet.Table2 + "." + jointToSet.Champ2 + " IS NULL";
                        break;
                    case "RIGHT OUTER JOIN":
                        from = from + " RIGHT JOIN ";
                        nope = true;
                        clause = " WHERE " + jointToSet.Table1 + "." + jointToSet.Champ1 + " IS NULL";
                        break;
                    case "FULL JOIN":
                        from = from + " FULL OUTER JOIN ";
                        nope = true;
                        clause = " WHERE " + jointToSet.Table1 + "." + jointToSet.Champ1 + " IS NULL OR " + jointToSet.Table2 + "." + jointToSet.Champ2 + " IS NULL";
                        break;
                    case "NATURAL JOIN":
                        from = from + " NATURAL JOIN ";
                        withOnClause = false;
                        break;
                    case "NATURAL LEFT JOIN":
                        from = from + " NATURAL LEFT JOIN ";
                        withOnClause = false;
                        break;
                    case "NATURAL RIGHT JOIN":
                        from = from + " NATURAL RIGHT JOIN ";
                        withOnClause = false;
                        break;
                }
                from = from + jointToSet.Table2;
                if (withOnClause)
                    from = from + " ON " + jointToSet.Table1 + "." + jointToSet.Champ1 + " " + jointToSet.Operateur + " " + jointToSet.Table2 + "." + jointToSet.Champ2;
            }

            // CLAUSE WHERE - premier filtre
            foreach (DataGridViewRow roW in listOfField.Rows)
            {
                // Each row with both a value and an operator adds a condition in parentheses; the
                // value is quoted when it holds a number-like word and the operator is not like,
                // so T.price > 10 becomes (T.price > '10').
                if (roW.Cells["NameField"].Value != null && roW.Cells["OperatorComboBox"].Value != null)
                {
                    if (nope)
                        clause = clause + " AND ";
                    else
                        clause = " WHERE ";
                    operCode2 = roW.Cells["NameField"].Value.ToString();
                    if (findNum.IsMatch(operCode2) && roW.Cells["OperatorComboBox"].Value.ToString() != "like")
                        operCode2 = "'" + operCode2 + "'";
                    clause = clause + "(" + roW.Cells["ToTreat"].Value.ToString() + " " + roW.Cells["OperatorComboBox"].Value.ToString() + " " + operCode2 + ")";
                    nope = true;
                }
            }
            // CLAUSE WHERE - second filtre
            foreach (DataGridViewRow roW in listOfField.Rows)
            {
                // Second filters are ORed onto the WHERE text, and only when it already holds a
                // condition; the same quoting applies but without the like exception, giving for
                // example WHERE (a = '1') OR (a = '2').
                if (roW.Cells["NameField2"].Value != null && roW.Cells["Operator2ComboBox"].Value != null && nope)
                {
                    clause = clause + " OR ";
                    operCode2 = roW.Cells["NameField2"].Value.ToString();
                    if (findNum.IsMatch(operCode2))
                        operCode2 = "'" + operCode2 + "'";
                    clause = clause + "(" + roW.Cells["ToTreat"].Value.ToString() + " " + roW.Cells["Operator2ComboBox"].Value.ToString() + " " + operCode2 + ")";
                }
            }

            // On traite les regroupements puis les tris places en fin de requete
            int NbCarry = 0;
            string CarryOne = string.Empty;
            // GROUP BY lists the rows whose NameAffect cell, the Grouper checkbox column, is
            // ticked, in grid order.
            foreach (DataGridViewRow roW in listOfField.Rows)
                if (roW.Cells["NameAffect"].Value != null && (bool)roW.Cells["NameAffect"].Value == true)
                {
                    if (NbCarry == 0)
                        CarryOne = " GROUP BY ";
                    else
                        CarryOne = CarryOne + " , ";
                    CarryOne = CarryOne + roW.Cells["ToTreat"].Value.ToString();
                    NbCarry++;
                }
            NbCarry = 0;
            string direction = string.Empty;
            // ORDER BY lists the rows with a sort value in grid order; the first such row's
            // direction is written once after the last field, so a with DESC and b with ASC give
            // ORDER BY a , b DESC.
            foreach (DataGridViewRow roW in listOfField.Rows)
                if (roW.Cells["isOrderBy"].Value != null && roW.Cells["isOrderBy"].Value.ToString() != string.Empty)
                {
                    if (NbCarry == 0)
                    {
                        CarryOne = CarryOne + " ORDER BY ";
                        direction = roW.Cells["isOrderBy"].Value.ToString();
                    }
                    else
                        CarryOne = CarryOne + " , ";
                    CarryOne = CarryOne + roW.Cells["ToTreat"].Value.ToString();
                    NbCarry++;
                }
            CarryOne = CarryOne + " " + direction;
            // The text is stored in Requete as well as returned, so calling this for its side
            // effect also updates the result.
            Requete = command + from + clause + CarryOne;
            return Requete;
        }

        #endregion

        /// <summary>
        /// Met  jour le code SQL  jour en cas de changement
        /// </summary>
        private void UpdateCodeInFenvoroSQLdisplay()
        {
            try
            {
                // Any exception during the build is shown as its message, and the box keeps its
                // previous text.
                tbSQLGlobalCommand.Text = UpdatedCommand();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lance la gnration d'un code SQL venant du fenvoro SQL
        /// </summary>
        private void UpdateCodeInMainBoxDisplay()
        {
            try
            {
                // The result is the success word on success, or otherwise an error text, which is
                // shown to the user.
                string Check = ConnexManager.GetSelectQueryResult(CurrentConnexion, tbSQLGlobalCommand.Text);
                // The result grid binds to the first table of the DataSet that the manager filled
                // with the query.
                if (Check == Erreur.No)
                    DataResultGrdVw.DataSource = ConnexManager.DS.Tables[0];
                else
                    MessageBox.Show("Erreur sur la requte. Vrifiez que la requte soit syntaxiquement valide. Dtail de l'erreur :" + Check, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Exceptions from the connection or the query are reported in the same way as a
                // failed check.
                MessageBox.Show("Erreur sur la requte. Vrifiez que la requte soit syntaxiquement valide. Dtail de l'erreur :" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lance la gnration d'une requte ce depuis la vue du Fenvoro SQL  jour
        /// </summary>
        private void UpdateCodeFromFenvoroSQLToQuery()
        {
            // On the code tab the edited text becomes Requete as it is; elsewhere the query is
            // rebuilt from the grid, which sets Requete.
            try
            {
                // Si l'on a cliqu sur l'onglet gnrant le codeSQL avec l'utilitaire
                if (IsGoOnCodeGenerator)
                    Requete = tbSQLGlobalCommand.Text;
                else
                    UpdatedCommand();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur sur la requte. Vrifiez que la requte soit syntaxiquement valide. Dtail de l'erreur :" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Either parses Requete (IsBuildingFromQuery) or builds a fresh grid (IsNewForm); the
        /// first path sets IsNewForm to false so only one build runs, and the grid handlers are
        /// attached last so that filling the grid triggers no counting or like prefill.
        /// </summary>
        private void FRM_SelectReq_Load(object sender, EventArgs e)
        {
            // selection du bouton Ok si l'on teste les donnes
            OkBtn.DialogResult = DialogResult.OK;
            // If we are building the grid from a query
            if (IsBuildingFromQuery == true)
            {
                // Change the flag
                IsNewForm = false;
                // On remplit la combo box pour afficher les jointures
                AddItemsToCBBox();
                // On initialise le tableau des champs
                InitDatagrid();
                // Remplissage des valeurs
                InitListOfFieldsFromSelect();
                // Built once: a later show keeps the grid
                IsBuildingFromQuery = false;
            }
            if (IsNewForm == true)
            {
                AddItemsToCBBox();
                InitDatagrid();
                // Remplissage des valeurs
                InitListOfFields();
            }
            // Initialisation de l'affichage du Textbox
            this.Text = "Slection d'une table  rajouter de la requte " + NomTable + " (devient la table principale)";
            // Dfinition du type de codage du texte grce  une classe perso
            tbSQLGlobalCommand.DecorationScheme = MyLibrary.Decorations.DecorationSchemes.SQL;
            // Connection des handlers des lments
            chkBxAll.MouseClick += new MouseEventHandler(checkb1_MouseClick);
            listOfField.CellValueChanged += new DataGridViewCellEventHandler(listt1_CellValueChanged);
            // Committing a checkbox edit as soon as the cell turns dirty makes CellValueChanged
            // fire at the click rather than when the cell loses focus.
            listOfField.CurrentCellDirtyStateChanged += new EventHandler(util_user_change_valeur_cellule);
        }

        private void CodeSQLTraitement_Click(object sender, EventArgs e)
        {
            // The designer already sets Cancel, and as the form's CancelButton this closes the
            // dialog with Cancel.
            CodeSQLTraitement.DialogResult = DialogResult.Cancel;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // OkBtn carries DialogResult.OK, so the dialog closes with OK after this handler has
            // set Requete.
            UpdateCodeFromFenvoroSQLToQuery();
        }

        private void CreateCommandBtn_Click(object sender, EventArgs e)
        {
            UpdateCodeInMainBoxDisplay();
        }
        
        private void util_user_change_valeur_cellule(Object sender, EventArgs e)
        {
            // Only checkbox cells are committed at once; other cells commit in the usual way.
            if (listOfField.CurrentCell is DataGridViewCheckBoxCell)
                listOfField.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void listt1_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            // Bulk changes from the header set ChampChecked, so only single ticks are counted
            // here.
            if (listOfField.Columns[e.ColumnIndex].Name == "cksee")
            {
                if (ChampChecked == false)
                {
                    SeekForCheckBox((DataGridViewCheckBoxCell)listOfField[e.ColumnIndex, e.RowIndex]);
                }
            }
            if (listOfField.Columns[e.ColumnIndex].Name == "OperatorComboBox")
            {
                try
                {
                    // Choosing like prefills the value with %; a null value makes ToString throw,
                    // which the empty catch ignores.
                    if (listOfField[e.ColumnIndex, e.RowIndex].Value.ToString() == "like")
                    {
                        listOfField["NameField", e.RowIndex].Value = "%";
                    }
                }
                catch
                {
                }
            }
            if (listOfField.Columns[e.ColumnIndex].Name == "Operator2ComboBox")
            {
                try
                {
                    if (listOfField[e.ColumnIndex, e.RowIndex].Value.ToString() == "like")
                    {
                        listOfField["NameField2", e.RowIndex].Value = "%";
                    }
                }
                catch
                {
                }
            }
        }

        void checkb1_MouseClick(Object sender, MouseEventArgs e)
        {
            // MouseClick comes after the box has toggled, so its new state is applied to every
            // row; keyboard toggles do not raise MouseClick.
            TickAllCheckBox((CheckBox)sender);
        }

        // Ajoute une nouvelle ligne du code SQL dans le datagrid
        private void listOfField_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && listOfField.Columns[e.ColumnIndex].Name == "ActionBtn")
                {
                    // Cells[2] is the ToTreat column; the returned index is not used, and
                    // exceptions, such as from a header click with RowIndex -1, are swallowed.
                    AssignFields(listOfField.Rows[e.RowIndex].Cells[2].Value.ToString(), e.RowIndex);
                }
            }
            catch { }
        }

        void listOfField_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == listOfField.Columns["ActionBtn"].Index && e.RowIndex >= 0)
            {
                // A copy (genericField true) shows the minus icon that removes it; an original
                // row shows the icon that duplicates it.
                if (listOfField["genericField", e.RowIndex].Value != null ? (bool)listOfField["genericField", e.RowIndex].Value : true)
                {
                    _image = Resources.moins;
                }
                else
                {
                    _image = Resources.copie;
                }
                //Paint the cell, with exception of the image part
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                //Draw image at position
                e.Graphics.DrawImage(_image, e.CellBounds.Left + 3, e.CellBounds.Top + 2);
                //Indicate the cell paint has been completed
                e.Handled = true;
            }
            // Copies get a check image over their read-only cksee cell; here a null genericField
            // counts as not a copy, whereas the action column shows the minus icon for null.
            if (e.ColumnIndex == listOfField.Columns["cksee"].Index && e.RowIndex >= 0)
            {
                if (listOfField["genericField", e.RowIndex].Value != null ? (bool)listOfField["genericField", e.RowIndex].Value == true : false)
                {
                    //Paint the cell, with exception of the image part
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    //Draw image at position
                    e.Graphics.DrawImage(Resources.coche, e.CellBounds.Left + 6, e.CellBounds.Top + 2);
                    //Indicate the cell paint has been completed
                    e.Handled = true;
                }
            }
        }

        private void chkDistinct_CheckedChanged(object sender, EventArgs e)
        {
            // Flips a separate flag instead of reading Checked, so it matches the box as long as
            // each change raises this event once.
            if (IsDistinct)
                IsDistinct = false;
            else
                IsDistinct = true;
        }

        private void tabCtrlReqFormGenerator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entering the code tab rebuilds the text from the grid, replacing any edits made
            // there earlier.
            if (tabCtrlReqFormGenerator.SelectedTab == tabCtrlReqFormGenerator.TabPages["tabFenvoroSQL"])
            {
                IsGoOnCodeGenerator = true;
                UpdateCodeInFenvoroSQLdisplay();
            }
            else
            {
                IsGoOnCodeGenerator = false;
            }
        }

        /// <summary>
        /// An empty DataError handler stops the grid from showing its default error dialog for bad
        /// cell values.
        /// </summary>
        private void listOfField_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void addJoinBnt_Click(object sender, EventArgs e)
        {
            StartJoins();
        }

        private void upDwnCmdBtns_Click(object sender, EventArgs e)
        {
            // Removes the join selected in cbTablesToParse.
            RemoveSelectedJoin();
        }

        private void chgJoinBtn_Click(object sender, EventArgs e)
        {
            StartJoinsForModification();
        }

        private void delJoinTypeBtn_Click(object sender, EventArgs e)
        {
            CancelJoinModification();
        }

        /// <summary>
        /// An empty handler stops the result grid's default error dialog for values it cannot
        /// display.
        /// </summary>
        private void DataResultGrdVw_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion

        #region Generated Code

        /// <summary>
        /// Disposes the designer components, including imgListJointures, which is registered with
        /// the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Names used in code map to fields as follows: cksee is ChampCkBx, ToTreat is
        /// NameField, isOrderBy is the ASC/DESC combo TableComboBox, OperatorComboBox is the
        /// operator combo ConnectorComboBox, NameField is the value text OperatorComboBox,
        /// Operator2ComboBox and NameField2 work the same way for the second filter,
        /// FunctionComboBox is NameAffect, NameAffect is the group checkbox isOrderBy, and
        /// genericField is the hidden GenericFieldCol.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmReqSelect));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.OkBtn = new Button();
            this.CodeSQLTraitement = new Button();
            this.tabFenvoroSQL = new TabPage();
            this.splitCtnSQL = new SplitContainer();
            this.tbSQLGlobalCommand = new MyRichTextCodeBox();
            this.DataResultGrdVw = new DataGridView();
            this.CreateCommandBtn = new Button();
            this.tabPageNewReq = new TabPage();
            this.ChgGrpBox = new GroupBox();
            this.tbJoinTable = new TextBox();
            this.delJoinTypeBtn = new Button();
            this.chgJoinBtn = new Button();
            this.ChgTypeJointure = new MyComboBoxImage();
            this.imgListJointures = new ImageList(this.components);
            this.grpBoxTables = new GroupBox();
            this.upDwnCmdBtns = new Button();
            this.cbTablesToParse = new ComboBox();
            this.addJoinBnt = new Button();
            this.grpBoxOptions = new GroupBox();
            this.chkDistinct = new CheckBox();
            this.listOfField = new DataGridView();
            this.ChampCkBx = new DataGridViewCheckBoxColumn();
            this.ActionBtn = new DataGridViewButtonColumn();
            this.NameField = new DataGridViewTextBoxColumn();
            this.TableComboBox = new DataGridViewComboBoxColumn();
            this.ConnectorComboBox = new DataGridViewComboBoxColumn();
            this.OperatorComboBox = new DataGridViewTextBoxColumn();
            this.Connector2ComboBox = new DataGridViewComboBoxColumn();
            this.Operator2ComboBox = new DataGridViewTextBoxColumn();
            this.NameAffect = new DataGridViewComboBoxColumn();
            this.isOrderBy = new DataGridViewCheckBoxColumn();
            this.GenericFieldCol = new DataGridViewTextBoxColumn();
            this.tabCtrlReqFormGenerator = new TabControl();
            this.tabFenvoroSQL.SuspendLayout();
            this.splitCtnSQL.Panel1.SuspendLayout();
            this.splitCtnSQL.Panel2.SuspendLayout();
            this.splitCtnSQL.SuspendLayout();
            ((ISupportInitialize)(this.DataResultGrdVw)).BeginInit();
            this.tabPageNewReq.SuspendLayout();
            this.ChgGrpBox.SuspendLayout();
            this.grpBoxTables.SuspendLayout();
            this.grpBoxOptions.SuspendLayout();
            ((ISupportInitialize)(this.listOfField)).BeginInit();
            this.tabCtrlReqFormGenerator.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new Point(12, 366);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(75, 25);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "OK";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
            // 
            // CodeSQLTraitement
            // 
            this.CodeSQLTraitement.DialogResult = DialogResult.Cancel;
            this.CodeSQLTraitement.Location = new Point(585, 366);
            this.CodeSQLTraitement.Name = "CodeSQLTraitement";
            this.CodeSQLTraitement.Size = new Size(75, 25);
            this.CodeSQLTraitement.TabIndex = 2;
            this.CodeSQLTraitement.Text = "Annuler";
            this.CodeSQLTraitement.UseVisualStyleBackColor = true;
            this.CodeSQLTraitement.Click += new EventHandler(this.CodeSQLTraitement_Click);
            // 
            // tabFenvoroSQL
            // 
            this.tabFenvoroSQL.Controls.Add(this.splitCtnSQL);
            this.tabFenvoroSQL.Controls.Add(this.CreateCommandBtn);
            this.tabFenvoroSQL.Location = new Point(4, 22);
            this.tabFenvoroSQL.Name = "tabFenvoroSQL";
            this.tabFenvoroSQL.Padding = new Padding(3);
            this.tabFenvoroSQL.Size = new Size(640, 322);
            this.tabFenvoroSQL.TabIndex = 2;
            this.tabFenvoroSQL.Text = "Code SQL";
            this.tabFenvoroSQL.UseVisualStyleBackColor = true;
            // 
            // splitCtnSQL
            // 
            this.splitCtnSQL.Location = new Point(6, 11);
            this.splitCtnSQL.Name = "splitCtnSQL";
            this.splitCtnSQL.Orientation = Orientation.Horizontal;
            this.splitCtnSQL.Panel1.Controls.Add(this.tbSQLGlobalCommand);
            this.splitCtnSQL.Panel2.Controls.Add(this.DataResultGrdVw);
            this.splitCtnSQL.Size = new Size(628, 273);
            this.splitCtnSQL.SplitterDistance = 144;
            this.splitCtnSQL.TabIndex = 7;
            // 
            // tbSQLGlobalCommand
            // 
            this.tbSQLGlobalCommand.DecorationScheme = null;
            this.tbSQLGlobalCommand.Dock = DockStyle.Fill;
            this.tbSQLGlobalCommand.Location = new Point(0, 0);
            this.tbSQLGlobalCommand.Name = "tbSQLGlobalCommand";
            this.tbSQLGlobalCommand.Size = new Size(628, 144);
            this.tbSQLGlobalCommand.TabIndex = 0;
            this.tbSQLGlobalCommand.Text = string.Empty;
            // 
            // DataResultGrdVw
            // 
            this.DataResultGrdVw.AllowUserToAddRows = false;
            this.DataResultGrdVw.AllowUserToDeleteRows = false;
            this.DataResultGrdVw.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataResultGrdVw.Dock = DockStyle.Fill;
            this.DataResultGrdVw.Location = new Point(0, 0);
            this.DataResultGrdVw.Name = "DataResultGrdVw";
            this.DataResultGrdVw.ReadOnly = true;
            this.DataResultGrdVw.Size = new Size(628, 125);
            this.DataResultGrdVw.TabIndex = 5;
            this.DataResultGrdVw.DataError += new DataGridViewDataErrorEventHandler(this.DataResultGrdVw_DataError);
            // 
            // CreateCommandBtn
            // 
            this.CreateCommandBtn.Location = new Point(6, 290);
            this.CreateCommandBtn.Name = "CreateCommandBtn";
            this.CreateCommandBtn.Size = new Size(115, 26);
            this.CreateCommandBtn.TabIndex = 6;
            this.CreateCommandBtn.Text = "Exécuter la requête";
            this.CreateCommandBtn.UseVisualStyleBackColor = true;
            this.CreateCommandBtn.Click += new EventHandler(this.CreateCommandBtn_Click);
            // 
            // tabPageNewReq
            // 
            this.tabPageNewReq.Controls.Add(this.ChgGrpBox);
            this.tabPageNewReq.Controls.Add(this.grpBoxTables);
            this.tabPageNewReq.Controls.Add(this.grpBoxOptions);
            this.tabPageNewReq.Controls.Add(this.listOfField);
            this.tabPageNewReq.Location = new Point(4, 22);
            this.tabPageNewReq.Name = "tabPageNewReq";
            this.tabPageNewReq.Padding = new Padding(3);
            this.tabPageNewReq.Size = new Size(640, 322);
            this.tabPageNewReq.TabIndex = 0;
            this.tabPageNewReq.Text = "Construction de la requête";
            this.tabPageNewReq.UseVisualStyleBackColor = true;
            // 
            // ChgGrpBox
            // 
            this.ChgGrpBox.Controls.Add(this.tbJoinTable);
            this.ChgGrpBox.Controls.Add(this.delJoinTypeBtn);
            this.ChgGrpBox.Controls.Add(this.chgJoinBtn);
            this.ChgGrpBox.Controls.Add(this.ChgTypeJointure);
            this.ChgGrpBox.Location = new Point(235, 238);
            this.ChgGrpBox.Name = "ChgGrpBox";
            this.ChgGrpBox.Size = new Size(255, 78);
            this.ChgGrpBox.TabIndex = 9;
            this.ChgGrpBox.TabStop = false;
            this.ChgGrpBox.Text = "Type de jointure";
            // 
            // tbJoinTable
            // 
            this.tbJoinTable.Enabled = false;
            this.tbJoinTable.Location = new Point(6, 23);
            this.tbJoinTable.Name = "tbJoinTable";
            this.tbJoinTable.ReadOnly = true;
            this.tbJoinTable.Size = new Size(207, 20);
            this.tbJoinTable.TabIndex = 6;
            // 
            // delJoinTypeBtn
            // 
            this.delJoinTypeBtn.Enabled = false;
            this.delJoinTypeBtn.FlatAppearance.BorderSize = 0;
            this.delJoinTypeBtn.FlatStyle = FlatStyle.Flat;
            this.delJoinTypeBtn.Image = Resources.annuler;
            this.delJoinTypeBtn.Location = new Point(219, 21);
            this.delJoinTypeBtn.Name = "delJoinTypeBtn";
            this.delJoinTypeBtn.Size = new Size(30, 24);
            this.delJoinTypeBtn.TabIndex = 5;
            this.delJoinTypeBtn.UseVisualStyleBackColor = true;
            this.delJoinTypeBtn.Click += new EventHandler(this.delJoinTypeBtn_Click);
            // 
            // chgJoinBtn
            // 
            this.chgJoinBtn.FlatAppearance.BorderSize = 0;
            this.chgJoinBtn.FlatStyle = FlatStyle.Flat;
            this.chgJoinBtn.Image = Resources.modifier;
            this.chgJoinBtn.Location = new Point(219, 48);
            this.chgJoinBtn.Name = "chgJoinBtn";
            this.chgJoinBtn.Size = new Size(30, 24);
            this.chgJoinBtn.TabIndex = 4;
            this.chgJoinBtn.UseVisualStyleBackColor = true;
            this.chgJoinBtn.Click += new EventHandler(this.chgJoinBtn_Click);
            // 
            // ChgTypeJointure
            // 
            this.ChgTypeJointure.DrawMode = DrawMode.OwnerDrawFixed;
            this.ChgTypeJointure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ChgTypeJointure.FormattingEnabled = true;
            this.ChgTypeJointure.ImageList = this.imgListJointures;
            this.ChgTypeJointure.Location = new Point(6, 49);
            this.ChgTypeJointure.Name = "ChgTypeJointure";
            this.ChgTypeJointure.Size = new Size(207, 21);
            this.ChgTypeJointure.TabIndex = 1;
            // 
            // imgListJointures
            // 
            this.imgListJointures.ImageStream = ((ImageListStreamer)(resources.GetObject("imgListJointures.ImageStream")));
            this.imgListJointures.TransparentColor = Color.Transparent;
            this.imgListJointures.Images.SetKeyName(0, "inner_join.png");
            this.imgListJointures.Images.SetKeyName(1, "cross_join.png");
            this.imgListJointures.Images.SetKeyName(2, "join.png");
            this.imgListJointures.Images.SetKeyName(3, "left_outer_join.png");
            this.imgListJointures.Images.SetKeyName(4, "right_join.png");
            this.imgListJointures.Images.SetKeyName(5, "right_outer_join.png");
            this.imgListJointures.Images.SetKeyName(6, "full_join.png");
            // 
            // grpBoxTables
            // 
            this.grpBoxTables.Controls.Add(this.upDwnCmdBtns);
            this.grpBoxTables.Controls.Add(this.cbTablesToParse);
            this.grpBoxTables.Controls.Add(this.addJoinBnt);
            this.grpBoxTables.Location = new Point(7, 238);
            this.grpBoxTables.Name = "grpBoxTables";
            this.grpBoxTables.Size = new Size(222, 78);
            this.grpBoxTables.TabIndex = 8;
            this.grpBoxTables.TabStop = false;
            this.grpBoxTables.Text = "Tables jointes";
            // 
            // upDwnCmdBtns
            // 
            this.upDwnCmdBtns.Enabled = false;
            this.upDwnCmdBtns.FlatAppearance.BorderSize = 0;
            this.upDwnCmdBtns.FlatStyle = FlatStyle.Flat;
            this.upDwnCmdBtns.Image = Resources.supprimer;
            this.upDwnCmdBtns.Location = new Point(42, 48);
            this.upDwnCmdBtns.Name = "upDwnCmdBtns";
            this.upDwnCmdBtns.Size = new Size(28, 22);
            this.upDwnCmdBtns.TabIndex = 3;
            this.upDwnCmdBtns.UseVisualStyleBackColor = true;
            this.upDwnCmdBtns.Click += new EventHandler(this.upDwnCmdBtns_Click);
            // 
            // cbTablesToParse
            // 
            this.cbTablesToParse.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTablesToParse.Enabled = false;
            this.cbTablesToParse.FormattingEnabled = true;
            this.cbTablesToParse.IntegralHeight = false;
            this.cbTablesToParse.Location = new Point(6, 21);
            this.cbTablesToParse.Name = "cbTablesToParse";
            this.cbTablesToParse.Size = new Size(207, 21);
            this.cbTablesToParse.TabIndex = 2;
            // 
            // addJoinBnt
            // 
            this.addJoinBnt.FlatAppearance.BorderSize = 0;
            this.addJoinBnt.FlatStyle = FlatStyle.Flat;
            this.addJoinBnt.Image = Resources.ajouter;
            this.addJoinBnt.Location = new Point(6, 47);
            this.addJoinBnt.Name = "addJoinBnt";
            this.addJoinBnt.Size = new Size(30, 23);
            this.addJoinBnt.TabIndex = 1;
            this.addJoinBnt.UseVisualStyleBackColor = true;
            this.addJoinBnt.Click += new EventHandler(this.addJoinBnt_Click);
            // 
            // grpBoxOptions
            // 
            this.grpBoxOptions.Controls.Add(this.chkDistinct);
            this.grpBoxOptions.Location = new Point(496, 238);
            this.grpBoxOptions.Name = "grpBoxOptions";
            this.grpBoxOptions.Size = new Size(131, 78);
            this.grpBoxOptions.TabIndex = 7;
            this.grpBoxOptions.TabStop = false;
            this.grpBoxOptions.Text = "Options";
            // 
            // chkDistinct
            // 
            this.chkDistinct.AutoSize = true;
            this.chkDistinct.Location = new Point(19, 23);
            this.chkDistinct.Name = "chkDistinct";
            this.chkDistinct.Size = new Size(61, 17);
            this.chkDistinct.TabIndex = 0;
            this.chkDistinct.Text = "Distinct";
            this.chkDistinct.UseVisualStyleBackColor = true;
            this.chkDistinct.CheckedChanged += new EventHandler(this.chkDistinct_CheckedChanged);
            // 
            // listOfField
            // 
            this.listOfField.AllowUserToAddRows = false;
            this.listOfField.AllowUserToDeleteRows = false;
            this.listOfField.AllowUserToResizeColumns = false;
            this.listOfField.AllowUserToResizeRows = false;
            this.listOfField.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listOfField.Columns.AddRange(new DataGridViewColumn[] {
                this.ChampCkBx,
                this.ActionBtn,
                this.NameField,
                this.TableComboBox,
                this.ConnectorComboBox,
                this.OperatorComboBox,
                this.Connector2ComboBox,
                this.Operator2ComboBox,
                this.NameAffect,
                this.isOrderBy,
                this.GenericFieldCol});
            this.listOfField.Location = new Point(3, 6);
            this.listOfField.MultiSelect = false;
            this.listOfField.Name = "listOfField";
            this.listOfField.RowHeadersVisible = false;
            this.listOfField.Size = new Size(634, 226);
            this.listOfField.TabIndex = 0;
            this.listOfField.CellPainting += new DataGridViewCellPaintingEventHandler(this.listOfField_CellPainting);
            this.listOfField.CellClick += new DataGridViewCellEventHandler(this.listOfField_CellClick);
            this.listOfField.DataError += new DataGridViewDataErrorEventHandler(this.listOfField_DataError);
            // 
            // ChampCkBx
            // 
            this.ChampCkBx.HeaderText = string.Empty;
            this.ChampCkBx.Name = "cksee";
            this.ChampCkBx.Resizable = DataGridViewTriState.False;
            this.ChampCkBx.ToolTipText = "Afficher le champ";
            // 
            // ActionBtn
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.ButtonFace;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(64, 64, 64);
            this.ActionBtn.DefaultCellStyle = dataGridViewCellStyle1;
            this.ActionBtn.HeaderText = string.Empty;
            this.ActionBtn.Name = "ActionBtn";
            this.ActionBtn.Resizable = DataGridViewTriState.False;
            this.ActionBtn.Text = "+";
            this.ActionBtn.ToolTipText = "Dupliquer ou supprimer le champ";
            this.ActionBtn.Width = 24;
            // 
            // NameField
            // 
            this.NameField.HeaderText = "Champ";
            this.NameField.Name = "ToTreat";
            this.NameField.ReadOnly = true;
            this.NameField.Resizable = DataGridViewTriState.False;
            this.NameField.ToolTipText = "Nom du champ";
            // 
            // TableComboBox
            // 
            this.TableComboBox.HeaderText = "Tri";
            this.TableComboBox.Items.AddRange(new object[] {
                string.Empty,
                "ASC",
                "DESC"});
            this.TableComboBox.Name = "isOrderBy";
            this.TableComboBox.Resizable = DataGridViewTriState.False;
            this.TableComboBox.ToolTipText = "Sens du tri";
            // 
            // ConnectorComboBox
            // 
            this.ConnectorComboBox.HeaderText = "Opérateur";
            this.ConnectorComboBox.Items.AddRange(new object[] {
                string.Empty,
                "=",
                "<>",
                "<",
                "<=",
                ">",
                ">=",
                "is",
                "is not",
                "like"});
            this.ConnectorComboBox.Name = "OperatorComboBox";
            this.ConnectorComboBox.Resizable = DataGridViewTriState.False;
            this.ConnectorComboBox.ToolTipText = "Opérateur du premier filtre";
            this.ConnectorComboBox.Width = 60;
            // 
            // OperatorComboBox
            // 
            this.OperatorComboBox.HeaderText = "Valeur";
            this.OperatorComboBox.Name = "NameField";
            this.OperatorComboBox.Resizable = DataGridViewTriState.False;
            this.OperatorComboBox.ToolTipText = "Valeur du premier filtre";
            this.OperatorComboBox.Width = 90;
            // 
            // Connector2ComboBox
            // 
            this.Connector2ComboBox.HeaderText = "Ou";
            this.Connector2ComboBox.Items.AddRange(new object[] {
                string.Empty,
                "=",
                "<>",
                "<",
                "<=",
                ">",
                ">=",
                "is",
                "is not",
                "like"});
            this.Connector2ComboBox.Name = "Operator2ComboBox";
            this.Connector2ComboBox.Resizable = DataGridViewTriState.False;
            this.Connector2ComboBox.ToolTipText = "Opérateur du second filtre";
            this.Connector2ComboBox.Width = 60;
            // 
            // Operator2ComboBox
            // 
            this.Operator2ComboBox.HeaderText = "Valeur";
            this.Operator2ComboBox.Name = "NameField2";
            this.Operator2ComboBox.Resizable = DataGridViewTriState.False;
            this.Operator2ComboBox.ToolTipText = "Valeur du second filtre";
            this.Operator2ComboBox.Width = 90;
            // 
            // NameAffect
            // 
            this.NameAffect.HeaderText = "Fonction";
            this.NameAffect.Items.AddRange(new object[] {
                string.Empty,
                "COUNT",
                "SUM",
                "AVG",
                "MIN",
                "MAX"});
            this.NameAffect.Name = "FunctionComboBox";
            this.NameAffect.Resizable = DataGridViewTriState.False;
            this.NameAffect.ToolTipText = "Fonction appliquée au champ";
            // 
            // isOrderBy
            // 
            this.isOrderBy.HeaderText = "Grouper";
            this.isOrderBy.Name = "NameAffect";
            this.isOrderBy.ToolTipText = "Regrouper sur ce champ";
            // 
            // GenericFieldCol
            // 
            this.GenericFieldCol.HeaderText = string.Empty;
            this.GenericFieldCol.Name = "genericField";
            this.GenericFieldCol.Resizable = DataGridViewTriState.False;
            this.GenericFieldCol.Visible = false;
            // 
            // tabCtrlReqFormGenerator
            // 
            this.tabCtrlReqFormGenerator.Controls.Add(this.tabPageNewReq);
            this.tabCtrlReqFormGenerator.Controls.Add(this.tabFenvoroSQL);
            this.tabCtrlReqFormGenerator.Location = new Point(12, 12);
            this.tabCtrlReqFormGenerator.Name = "tabCtrlReqFormGenerator";
            this.tabCtrlReqFormGenerator.SelectedIndex = 0;
            this.tabCtrlReqFormGenerator.Size = new Size(648, 348);
            this.tabCtrlReqFormGenerator.TabIndex = 5;
            this.tabCtrlReqFormGenerator.SelectedIndexChanged += new EventHandler(this.tabCtrlReqFormGenerator_SelectedIndexChanged);
            // 
            // FrmReqSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CodeSQLTraitement;
            this.ClientSize = new Size(672, 393);
            this.Controls.Add(this.tabCtrlReqFormGenerator);
            this.Controls.Add(this.CodeSQLTraitement);
            this.Controls.Add(this.OkBtn);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmReqSelect";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Requête SELECT";
            this.TopMost = true;
            this.Load += new EventHandler(this.FRM_SelectReq_Load);
            this.tabFenvoroSQL.ResumeLayout(false);
            this.splitCtnSQL.Panel1.ResumeLayout(false);
            this.splitCtnSQL.Panel2.ResumeLayout(false);
            this.splitCtnSQL.ResumeLayout(false);
            ((ISupportInitialize)(this.DataResultGrdVw)).EndInit();
            this.tabPageNewReq.ResumeLayout(false);
            this.ChgGrpBox.ResumeLayout(false);
            this.ChgGrpBox.PerformLayout();
            this.grpBoxTables.ResumeLayout(false);
            this.grpBoxOptions.ResumeLayout(false);
            this.grpBoxOptions.PerformLayout();
            ((ISupportInitialize)(this.listOfField)).EndInit();
            this.tabCtrlReqFormGenerator.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
