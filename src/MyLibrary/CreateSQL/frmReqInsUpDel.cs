/*
 * Shows a dialog where the user builds an INSERT, UPDATE or DELETE statement for one table, using
 * a grid that has one row per table column, or edits the statement as text on a second tab. Before
 * the dialog is shown, the caller sets TypeRequete, ConnexManager and NomTable, or sets Requete
 * with IsBuildingFromQuery. On Load, CreateGrid adds the columns the statement type needs and
 * FillDataGridView adds the table's columns. When building from a query, ConfigureEmptyFields
 * reads the statement back through ReqManager to tick columns and fill values and filters. Opening
 * the text tab rebuilds the SQL from the grid with the Construire_REQ_* methods, and OK leaves the
 * result in Requete. Private flags and two counters keep the event handlers in step with changes
 * the code makes to the grid, and keep the header checkbox in step with the row checkboxes.
 */
#region

using System;
using System.Windows.Forms;
using MyLibrary.DbModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;

#endregion

namespace MyLibrary.CreateSQL
{
    public class FrmReqInsUpDel : Form
    {
        #region Variables

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnOK;
        private Button btnCancel;
        private DataGridView dataGridView1;
        private MyRichTextCodeBox textRequete;
        private Button btnInitiateQuery;
        /// <summary>
        /// Its Model.Tables list is searched by NomTable in FillDataGridView, so it must be set
        /// before the form loads.
        /// </summary>
        public ConnexionManager ConnexManager;
        /// <summary>
        /// Holds the statement to read when IsBuildingFromQuery is set. Each Construire_REQ_* call
        /// and GetRequest overwrite it, so after OK the caller reads the result here.
        /// </summary>
        public string Requete;
        /// <summary>
        /// Compared exactly with DbModelTable.Name to find the table's columns.
        /// ConfigureEmptyFields replaces it with the name read from Requete.
        /// </summary>
        public string NomTable;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Reads tables, columns and filters out of existing statements, and passes every table and
        /// column name through CheckName before it goes into the grid or the SQL.
        /// </summary>
        public ReqManager ReqManager = new ReqManager();
        /// <summary>
        /// Compared as exact upper-case strings. A value other than INSERT, UPDATE or DELETE gives
        /// a grid with only the name, type and hidden marker columns, and no SQL is shown.
        /// </summary>
        public string TypeRequete = string.Empty;
        /// <summary>
        /// Matches only plain digits with an optional decimal part. For example 42 and 3.14 match,
        /// while -5, .5 and 1e3 do not and so get quoted as text.
        /// </summary>
        private Regex _regexNumber = new Regex(@"^\d+(\.\d+)?$");
        /// <summary>
        /// Set once from the row count in FillDataGridView. Rows that RecursiveAddRow inserts or
        /// removes later leave it unchanged.
        /// </summary>
        private int _nbrRowsTotal = 0;
        private int _nbrRowsSelected = 0;
        /// <summary>
        /// Set while CheckUncheck writes every row, so that DataGridView1_Changed does not adjust
        /// the selection count once per row.
        /// </summary>
        private bool _blockRecursiveCall = false;
        /// <summary>
        /// True while the text tab is selected. GetRequest then keeps the typed text as it is
        /// instead of rebuilding it from the grid.
        /// </summary>
        private bool _blockRefreshOwnSelect = false;
        /// <summary>
        /// Set by ConfigureEmptyFields around its RecursiveAddRow call, so that a row is always
        /// inserted and never removed.
        /// </summary>
        private bool _triggeredFromQuery = false;
        public bool IsBuildingFromQuery = false;
        public bool IsNewForm = true;
        /// <summary>
        /// The header checkbox that ticks or clears every row. It exists only after
        /// AddInformationRow has run, which happens only for the three known statement types.
        /// </summary>
        private CheckBox checkBox1 = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmReqInsUpDel()
        {
            // Requis pour la prise en charge du concepteur Windows Forms
            InitializeComponent();
        }

        /// <summary>
        /// Clean up the resources in use
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer code in this class never assigns components, so here only the base
            // class disposes the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the fixed layout and wires the tab, grid click, data error, button and Load
        /// events. The grid's columns and the header checkbox are added later, at Load, because
        /// they depend on TypeRequete. Cancel is both the form's CancelButton and a
        /// DialogResult.Cancel button, so Esc closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReqInsUpDel));
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            dataGridView1 = new DataGridView();
            tabPage2 = new TabPage();
            btnOK = new Button();
            btnCancel = new Button();
            btnInitiateQuery = new Button();
            textRequete = new MyRichTextCodeBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(tabPage1);
            this.tabControl1.Controls.Add(tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(648, 309);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(dataGridView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(640, 283);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Graphical Request";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 36;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(6, 6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(628, 274);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellClick);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(textRequete);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(640, 283);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Request";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 327);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(585, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnInitiateQuery
            // 
            this.btnInitiateQuery.Location = new System.Drawing.Point(106, 327);
            this.btnInitiateQuery.Name = "btnInitiateQuery";
            this.btnInitiateQuery.Size = new System.Drawing.Size(85, 23);
            this.btnInitiateQuery.TabIndex = 3;
            this.btnInitiateQuery.Text = "Reset request";
            this.btnInitiateQuery.UseVisualStyleBackColor = true;
            this.btnInitiateQuery.Visible = false;
            this.btnInitiateQuery.Click += new System.EventHandler(btnInitiateQuery_Click);
            // 
            // textRequete
            // 
            this.textRequete.DecorationScheme = null;
            this.textRequete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textRequete.Location = new System.Drawing.Point(3, 3);
            this.textRequete.Name = "textRequete";
            this.textRequete.Size = new System.Drawing.Size(634, 277);
            this.textRequete.TabIndex = 2;
            this.textRequete.Text = "";
            // 
            // FrmReqInsUpDel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(672, 353);
            this.Controls.Add(btnInitiateQuery);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmReqInsUpDel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Requests parameters";
            this.TopMost = true;
            this.Load += new System.EventHandler(FrmReqInsUpDel_Load);
            tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion

        #region Functions

        #region Create the grid view

        /// <summary>
        /// Create the grid view for the request
        /// </summary>
        private void CreateGrid()
        {
            #region Create the check box column

            // Every kind uses a selection checkbox column, with a header checkbox drawn over it.
            if (TypeRequete == "INSERT" || TypeRequete == "UPDATE" || TypeRequete == "DELETE")
            {
                // Added first so that it becomes column 0. At 30 pixels wide, its header sits
                // under the checkbox control that AddInformationRow places at (10, 13).
                var c4 = new DataGridViewCheckBoxColumn();
                c4.Name = "ColumnUse";
                c4.HeaderText = "";
                c4.Width = 30;
                c4.ToolTipText = "Include the column in the request";
                dataGridView1.Columns.Add(c4);

                // Adds no grid row. It lays the header checkbox control over the grid.
                this.AddInformationRow();
            }

            #endregion

            #region Add common columns for all request types

            // Every type gets these two columns. Column holds the name as CheckName returned it,
            // and that text is copied as is into the SQL and used to match rows to the names in a
            // parsed query.
            dataGridView1.Columns.Add("Column", "Column Name");
            dataGridView1.Columns["Column"].Width = 120;
            dataGridView1.Columns.Add("TypeColumn", "Column Type");
            dataGridView1.Columns["TypeColumn"].Width = 50;

            #endregion

            if (TypeRequete == "INSERT" || TypeRequete == "UPDATE" || TypeRequete == "DELETE")
            {
                #region Add the status and value columns

                // Only DELETE grids have this column filled, by FillDataGridView.
                dataGridView1.Columns.Add("TypeNull", "Column Status");
                dataGridView1.Columns["TypeNull"].Width = 100;
                dataGridView1.Columns["TypeNull"].ToolTipText = "+ The column can accept NULL values " + "\r\n" +
                                                     "- The column can NOT accept NULL values";

                // Holds the INSERT values and the UPDATE SET values. Empty cells stay null.
                dataGridView1.Columns.Add("Valeur", "Value");
                dataGridView1.Columns["Valeur"].Width = 150;
                dataGridView1.Columns["Valeur"].ToolTipText =
                    "- Leave the field as is if you want to use\r\n the default value" + "\r\n" +
                    "- Check the box to the left of the field if you want to use NULL values" +
                    "\r\n" + "- Enter the value you want";

                #endregion
            }

            // Each row gets two operator/value pairs. Construire_REQ_DELETE(string) reads both
            // pairs, and they only exist for UPDATE and DELETE.
            if (TypeRequete == "UPDATE" || TypeRequete == "DELETE")
            {
                #region Add 4 additional column set for the filters

                // The chosen operator text is copied as is between the column and the value. For
                // Between the value is not quoted, so the user types both bounds, for example 1
                // AND 10.
                var c2 = new DataGridViewComboBoxColumn();
                c2.Name = "Operateur1";
                c2.HeaderText = "Operator";
                c2.Width = 72;
                c2.Items.Add("");
                c2.Items.Add("Between");
                c2.Items.Add("=");
                c2.Items.Add("LIKE");
                c2.Items.Add("<=");
                c2.Items.Add(">=");
                c2.Items.Add("");
                c2.Items.Add("<");
                c2.Items.Add(">");
                dataGridView1.Columns.Add(c2);

                dataGridView1.Columns.Add("Valeur1", "Value 1");
                dataGridView1.Columns["Valeur1"].Width = 80;

                var c2b = new DataGridViewComboBoxColumn();
                c2b.Name = "Operateur2";
                c2b.HeaderText = "Operator 2";
                c2b.Width = 72;
                c2b.Items.Add("");
                c2b.Items.Add("Between");
                c2b.Items.Add("=");
                c2b.Items.Add("LIKE");
                c2b.Items.Add("<=");
                c2b.Items.Add(">=");
                c2b.Items.Add("");
                c2b.Items.Add("<");
                c2b.Items.Add(">");
                dataGridView1.Columns.Add(c2b);

                dataGridView1.Columns.Add("Valeur2", "Value 2");
                dataGridView1.Columns["Valeur2"].Width = 80;

                #endregion
            }

            // Hidden bool on every row: false for a table column's own row and true for a filter
            // copy made by RecursiveAddRow. FillDataGridView writes it for every type, so it must
            // always be added.
            dataGridView1.Columns.Add("FieldAndValue", "");
            dataGridView1.Columns["FieldAndValue"].Visible = false;
        }

        /// <summary>
        /// Builds a new CheckBox and puts it inside the grid's own controls, so it is drawn over
        /// the header of the first column.
        /// </summary>
        void AddInformationRow()
        {
            this.checkBox1 = new CheckBox();
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(10, 13);
            this.checkBox1.Name = "abc";
            this.checkBox1.Size = new System.Drawing.Size(15, 15);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.UseVisualStyleBackColor = true;
            
            this.dataGridView1.Controls.Add(this.checkBox1);
        }

        #endregion

        #region fill the datagridview with the columns required for the request

        /// <summary>
        /// Fill the datagridview with the columns required for the request
        /// </summary>
        private void FillDataGridView()
        {
            DbModelTable _Table;

            // Every table with a matching name adds rows. If no table matches, the grid stays
            // empty and both counters are 0.
            foreach (DbModelTable item in ConnexManager.Model.Tables)
            {
                if (item.Name == NomTable)
                {
                    _Table = item;

                    for (int i = 0; i < _Table.Columns.Count(); i++)
                    {
                        var _FullName = _Table.Columns[i].FullName;
                        // Rows are addressed by the loop index, so this assumes the grid had no
                        // rows before. Rows[i] is then the row just added.
                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[i].Cells["Column"].Value = ReqManager.CheckName(_Table.Columns[i].FullName);
                        dataGridView1.Rows[i].Cells["TypeColumn"].Value = _Table.Columns[i].DbType.Name;

                        // Marks each row as the column's own row, which lets RecursiveAddRow tell
                        // it apart from the filter copies.
                        this.dataGridView1.Rows[i].Cells["FieldAndValue"].Value = false;

                        if (TypeRequete == "DELETE")
                        {
                            if (_Table.Columns[i].Nullable)
                            {
                                dataGridView1.Rows[i].Cells["TypeNull"].Value = "Can be NULL";
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells["TypeNull"].Value = "Can NOT be NULL";
                            }
                        }
                    }
                }
            }

            // From here the counters drive the header checkbox. Nothing is selected after a fresh
            // fill.
            _nbrRowsTotal = dataGridView1.RowCount;
            _nbrRowsSelected = 0;
        }

        #endregion

        #region Remplit les champs a partir de la requete

        /// <summary>
        /// Remplit les champs a partir de la requete
        /// </summary>
        private void ConfigureEmptyFields()
        {
            // Runs only when IsBuildingFromQuery is set. It reads the table, the column values and
            // the filters from Requete, then fills the grid and writes what it read into the
            // matching rows.
            string _ChampAtraiter = string.Empty;
            Dictionary<string, string> _Fichiers = new Dictionary<string, string>();
            ArrayList _LesFiltres;
            CheckBox _checkBox1 = new CheckBox();

            switch (this.TypeRequete)
            {
                case "INSERT":
                    // The dictionary maps each column name, with or without a table prefix, to its
                    // value text.
                    NomTable = ReqManager.GetTableFromInsertQuery(Requete);
                    _Fichiers = ReqManager.GetColumnsFromInsertQuery(Requete);
                    break;
                case "UPDATE":
                    NomTable = ReqManager.GetTableFromUpdateQuery(Requete);
                    _Fichiers = ReqManager.GetColumnsFromUpdateQuery(Requete);
                    break;
                case "DELETE":
                    NomTable = this.ReqManager.GetTableFromDeleteQuery(this.Requete);
                    break;
                default:
                    // With an unknown type, no table name is read from the query, so
                    // FillDataGridView finds a table only if one is really named UnknownTable.
                    NomTable = "UnknownTable";
                    break;
            }

            //rempli la grille avec les champs de la table
            FillDataGridView();

            // This local checkbox is never shown. It only supplies the value true for the
            // ColumnUse cells below.
            _checkBox1.Checked = true;

            //parcours des lignes la grille 
            if (this.TypeRequete == "INSERT" || this.TypeRequete == "UPDATE")
            {
                foreach (KeyValuePair<string, string> _Fichier in _Fichiers)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // A row matches whether the parsed name carries the table prefix or not.
                        // For example, with table T both T.Id and Id match the row Id.
                        _ChampAtraiter = NomTable + "." + (string)dataGridView1.Rows[i].Cells["Column"].Value;

                        if (_ChampAtraiter == _Fichier.Key || (string)dataGridView1.Rows[i].Cells["Column"].Value == _Fichier.Key)
                        {
                            ((DataGridViewCheckBoxCell)this.dataGridView1.Rows[i].Cells["ColumnUse"]).Value = _checkBox1.Checked;
                            // Writes the value text exactly as the parser returned it. Any quoting
                            // is redone when the SQL is rebuilt.
                            this.dataGridView1.Rows[i].Cells["Valeur"].Value = _Fichier.Value;
                        }
                    }
                }
            }

            if (this.TypeRequete == "DELETE" || this.TypeRequete == "UPDATE")
            {
                _LesFiltres = ReqManager.GetFiltersFromQuery(Requete, NomTable, true);
                // The row count is taken once, before any filter copies are inserted.
                var _laTailleDuTableauAtraiter = dataGridView1.Rows.Count;

                foreach (FiltreSQL _Where in _LesFiltres)
                {
                    for (var i = 0; i < _laTailleDuTableauAtraiter; i++)
                    {
                        _ChampAtraiter = NomTable + "." + (string)dataGridView1.Rows[i].Cells["Column"].Value;

                        if (_ChampAtraiter == _Where.Champ || (string)dataGridView1.Rows[i].Cells["Column"].Value == _Where.Champ)
                        {
                            // A row that already holds a filter value gets a copy for the next
                            // filter on the same column. For example, with rows Id and Name, the
                            // second filter on Id goes into a new row at index 1, and a third one
                            // goes into index 2.
                            if (dataGridView1.Rows[i].Cells["Valeur1"].Value != null || dataGridView1.Rows[i].Cells["Valeur2"].Value != null)
                            {
                                _triggeredFromQuery = true;
                                i = RecursiveAddRow(_Where.Champ, i);
                                _triggeredFromQuery = false;
                            }

                            // The filter's Type text decides which pair is filled: INSERT or
                            // UPDATE fills the first pair, any other value fills the second.
                            if (_Where.Type == "INSERT" || _Where.Type == "UPDATE")
                            {
                                dataGridView1.Rows[i].Cells["Valeur1"].Value = _Where.Valeur;
                                dataGridView1.Rows[i].Cells["Operateur1"].Value = _Where.Operateur;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells["Valeur2"].Value = _Where.Valeur;
                                dataGridView1.Rows[i].Cells["Operateur2"].Value = _Where.Operateur;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Build the query

        /// Construit la requete en fonction des valeurs choisies dans le datagrid

        string Construire_REQ_INSERT()
        {
            // The statement is built in three parts: the head, the column list from ticked rows,
            // and the value list from the same rows in the same order.
            string _strRequete1 = "INSERT INTO " + ReqManager.CheckName(NomTable) + " ";
            string _strRequete2 = "(";
            string _strRequete3 = string.Empty;
            Int32 _cpt = 0;
            string _Valeur = string.Empty;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // An untouched checkbox cell holds null, so it is tested before the cast.
                if (row.Cells["ColumnUse"].Value != null && (Boolean)row.Cells["ColumnUse"].Value)
                {
                    if (_cpt != 0)
                    {
                        _strRequete2 = _strRequete2 + ", ";
                    }
                    _strRequete2 = _strRequete2 + row.Cells["Column"].Value;
                    _cpt = _cpt + 1;
                }
            }

            _strRequete2 = _strRequete2 + ")";

            _cpt = 0;
            // For example, with Id (Integer, 5) and Name (text, O'Neil) ticked, this gives INSERT
            // INTO T (Id, Name) Values (5, 'O''Neil').
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells["ColumnUse"].Value != null && (Boolean)row.Cells["ColumnUse"].Value)
                {
                    if (_cpt != 0)
                    {
                        _strRequete3 = _strRequete3 + ", ";
                    }
                    else
                    {
                        _strRequete3 = " Values (";
                    }

                    if (row.Cells["Valeur"].Value != null)
                    {
                        _Valeur = row.Cells["Valeur"].Value.ToString();
                        // Values that do not look like numbers, and are not NULL, DEFAULT or
                        // CURRENT_TIMESTAMP, get quoted, unless the column type is Numeric,
                        // Integer or BigInt. For example, abc in a text column becomes 'abc',
                        // while 42 stays 42. In a numeric column the text is copied as typed.
                        if (!_regexNumber.IsMatch(_Valeur) && _Valeur != "NULL" && _Valeur != "&lt;Select a value or NULL&gt;" && _Valeur != "DEFAULT" && _Valeur != "CURRENT_TIMESTAMP")
                        {
                            // TypeColumn holds the DbType name that FillDataGridView stored for
                            // the column.
                            if (row.Cells["TypeColumn"].Value.ToString() != "Numeric" &&
                                   row.Cells["TypeColumn"].Value.ToString() != "Integer" &&
                                   row.Cells["TypeColumn"].Value.ToString() != "BigInt")
                            {
                                // Doubling each single quote keeps an apostrophe inside the SQL
                                // string literal.
                                _Valeur = "'" + _Valeur.Replace("'", "''") + "'";
                            }
                        }

                        _strRequete3 = _strRequete3 + _Valeur;
                        _cpt = _cpt + 1;
                    }
                }
            }

            _strRequete3 = _strRequete3 + ")";
            this.Requete = _strRequete1 + _strRequete2 + _strRequete3;

            return this.Requete;
        }

        string Construire_REQ_UPDATE()
        {
            // Each ticked row becomes "column = value", and the Where clause comes from the shared
            // filter builder. For example, Name set to x and a filter Id = 5 give UPDATE T Set
            // Name = 'x' Where (Id = 5).
            string _strRequete1 = "UPDATE " + ReqManager.CheckName(NomTable);
            string _strRequete2 = string.Empty;
            string _strRequete3 = string.Empty;
            Int32 _cpt = 0;
            string _Valeur = string.Empty;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells["ColumnUse"].Value != null && (Boolean)row.Cells["ColumnUse"].Value)
                {
                    if (_cpt != 0)
                    {
                        _strRequete2 = _strRequete2 + ", ";
                    }
                    else
                    {
                        // Placed before the first ticked column only. If no row is ticked, there
                        // is no Set clause.
                        _strRequete2 = " Set ";
                    }
                    _strRequete2 = _strRequete2 + row.Cells["Column"].Value.ToString() + " = ";

                    if (row.Cells["Valeur"].Value != null)
                    {
                        _Valeur = row.Cells["Valeur"].Value.ToString();
                        if (!_regexNumber.IsMatch(_Valeur) && _Valeur != "NULL" && _Valeur != "&lt;Select a value or NULL&gt;" && _Valeur != "DEFAULT" && _Valeur != "CURRENT_TIMESTAMP")
                        {
                            if (row.Cells["TypeColumn"].Value.ToString() != "Numeric" &&
                                   row.Cells["TypeColumn"].Value.ToString() != "Integer" &&
                                   row.Cells["TypeColumn"].Value.ToString() != "BigInt")
                            {
                                _Valeur = "'" + _Valeur.Replace("'", "''") + "'";
                            }

                        }
                        _strRequete2 = _strRequete2 + _Valeur;
                    }
                    else
                    {
                        // A ticked row with an empty Value cell sets the column to NULL.
                        _strRequete2 = _strRequete2 + "NULL";
                    }
                    _cpt = _cpt + 1;
                }
            }

            // The empty string is kept only when there is no filter. Otherwise the builder
            // replaces it with " Where ..." and its criteria.
            _strRequete3 = Construire_REQ_DELETE(_strRequete3);

            this.Requete = _strRequete1 + _strRequete2 + _strRequete3;

            return this.Requete;
        }

        string Construire_REQ_DELETE()
        {
            // With no filled filter pair the statement has no Where clause.
            string _strRequete1 = "Delete From " + ReqManager.CheckName(NomTable);
            string _strRequete2 = string.Empty;

            var _Regex1 = new Regex(@"(?<!@)""(?:[^""]|"""")*""");

            _strRequete2 = Construire_REQ_DELETE(_strRequete2);

            this.Requete = _strRequete1 + _strRequete2;
            return this.Requete;
        }

        /// <summary>
        /// Builds the Where clause from both operator/value pairs of every row. Txt comes back
        /// unchanged when no row has both a first operator and a first value.
        /// </summary>
        string Construire_REQ_DELETE(string Txt)
        {
            var _Valeur1 = string.Empty;

            // Criteres du premier operateur
            var _Cpt = 0;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // A row needs both its operator and its value set to count. A blank operator
                // picked from the list is not null, so it still counts.
                if (row.Cells["Valeur1"].Value != null && row.Cells["Operateur1"].Value != null)
                {
                    if (_Cpt != 0)
                    {
                        Txt = Txt + " AND ";
                    }
                    else
                    {
                        // Replaces whatever Txt held before with the Where keyword.
                        Txt = " Where ";
                    }

                    _Valeur1 = row.Cells["Valeur1"].Value.ToString();
                    // Values that do not look like numbers are quoted here whatever the column
                    // type; numbers, and the two bounds of a Between, are copied as typed.
                    if (!_regexNumber.IsMatch(_Valeur1) && row.Cells["Operateur1"].Value.ToString() != "Between")
                    {
                        _Valeur1 = "'" + _Valeur1.Replace("'", "''") + "'";
                    }

                    // Each criterion is written as (column operator value). For example, Id, >=
                    // and 5 give (Id >= 5).
                    Txt = Txt + "(" + row.Cells["Column"].Value.ToString() + " " + row.Cells["Operateur1"].Value.ToString() + " " + _Valeur1 + ")";
                    _Cpt = _Cpt + 1;

                }
            }

            // Criteres du second operateur
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Criteria from the second pair are added only when at least one first-pair
                // criterion exists. They all come after every first-pair criterion and are joined
                // with AND.
                if (row.Cells["Valeur2"].Value != null && row.Cells["Operateur2"].Value != null && _Cpt > 0)
                {
                    Txt = Txt + " AND ";
                    _Valeur1 = row.Cells["Valeur2"].Value.ToString();
                    if (!_regexNumber.IsMatch(_Valeur1) && row.Cells["Operateur2"].Value.ToString() != "Between")
                    {
                        _Valeur1 = "'" + _Valeur1.Replace("'", "''") + "'";
                    }
                    Txt = Txt + "(" + row.Cells["Column"].Value.ToString() + " " + row.Cells["Operateur2"].Value.ToString() + " " + _Valeur1 + ")";
                }
            }

            // For example, a row Id with >= 5 in the first pair and <= 10 in the second gives "
            // Where (Id >= 5) AND (Id <= 10)".
            return Txt;
        }

        #endregion

        #region Affiche la requete dans le richtextbox

        /// <summary>
        /// Called when the text tab is opened. If building fails, the error message is shown and
        /// the text box keeps its previous content.
        /// </summary>
        void DisplayRequest()
        {
            try
            {
                switch (this.TypeRequete)
                {
                    case "INSERT":
                        this.textRequete.Text = Construire_REQ_INSERT();
                        break;
                    case "UPDATE":
                        this.textRequete.Text = Construire_REQ_UPDATE();
                        break;
                    case "DELETE":
                        this.textRequete.Text = Construire_REQ_DELETE();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Recupere la requete en cours dans le datagrid pour la mettre dans le textbox

        /// <summary>
        /// Runs on OK, before the dialog closes. If the text tab is selected, the edited text
        /// becomes Requete. Otherwise the statement is rebuilt from the grid, which drops any text
        /// edits made before the user went back to the grid tab.
        /// </summary>
        void GetRequest()
        {
            try
            {
                if (_blockRefreshOwnSelect)
                {
                    this.Requete = this.textRequete.Text;
                }
                else
                {
                    switch (this.TypeRequete)
                    {
                        case "INSERT":
                            Construire_REQ_INSERT();
                            break;
                        case "UPDATE":
                            Construire_REQ_UPDATE();
                            break;
                        case "DELETE":
                            Construire_REQ_DELETE();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The dialog still closes with OK, because the button's DialogResult was set at
                // Load, and Requete keeps its earlier value.
                MessageBox.Show("No data to update, please initialize the request"+ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Check or uncheck the checkboxes of the grid

        /// <summary>
        /// Sets every row's ColumnUse, filter copies included, to the header checkbox state.
        /// Afterwards the count is set to all rows or none at once instead of being changed per
        /// row.
        /// </summary>
        void CheckUncheck(CheckBox p_CheckBox)
        {
            _blockRecursiveCall = true;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                ((DataGridViewCheckBoxCell)row.Cells["ColumnUse"]).Value = (Boolean)p_CheckBox.Checked;

            }

            // Redraws a checkbox cell that is in edit mode, so it does not keep showing its old
            // state.
            dataGridView1.RefreshEdit();

            this._nbrRowsSelected = p_CheckBox.Checked ? _nbrRowsTotal : 0;

            _blockRecursiveCall = false;
        }

        #endregion

        #region Functions to Recursively add a row

        /// <summary>
        /// Recursively add a row
        /// </summary>
        /// <param name="colName">column name</param>
        /// <param name="idxRowNo">index</param>
        /// <returns>the index of the row to use</returns>
        int RecursiveAddRow(string colName, int idxRowNo)
        {
            // Runs on the column's own row, or always when called from ConfigureEmptyFields:
            // inserts a filter copy after the rows that already carry that name. Run on a filter
            // copy from a click, it removes that copy. It returns the index of the new row, or the
            // index before the removed one.
            if (!(Boolean)dataGridView1.Rows[idxRowNo].Cells["FieldAndValue"].Value || _triggeredFromQuery)
            {
                var insertDecal = 0;

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Counts the rows carrying this name, original included, so the copy goes
                    // after the last of them. For example, rows [Id, Id copy, Name] and a click on
                    // Id give an insert at index 0 + 2.
                    if (row.Cells["Column"].Value.ToString() == colName) { insertDecal++; }
                }

                DataGridViewRow myDataRow = (DataGridViewRow)dataGridView1.Rows[idxRowNo].Clone();
                dataGridView1.Rows.Insert(idxRowNo + insertDecal, myDataRow);
                // The copy's name is set directly, because later code matches rows by this cell.
                dataGridView1.Rows[idxRowNo + insertDecal].Cells["Column"].Value = colName;
                dataGridView1.Rows[idxRowNo + insertDecal].Cells["FieldAndValue"].Value = true;

                // In DELETE grids the copy's checkbox can't be ticked. The click event still
                // fires, so clicking it still removes the copy.
                if(this.TypeRequete == "DELETE")
                    ((DataGridViewCheckBoxCell)dataGridView1.Rows[idxRowNo + insertDecal].Cells["ColumnUse"]).ReadOnly = true;

                return idxRowNo + insertDecal;
            }
            else
            {
                dataGridView1.Rows.RemoveAt(idxRowNo);
                return idxRowNo - 1;
            }
        }

        /// <summary>
        /// Update the number of selected rows
        /// </summary>
        /// <param name="p_boolCell">checkbox</param>
        void RecursiveAddRow(DataGridViewCheckBoxCell p_boolCell)
        {
            // Despite sharing the name, this overload only updates the selection count after one
            // row checkbox changes. It keeps the count between 0 and _nbrRowsTotal, then ticks the
            // header checkbox only when every row is selected. For example, with 3 rows and 2
            // ticked, ticking the third gives 3 and checks the header.
            if (p_boolCell != null)
            {
                if ((Boolean)p_boolCell.Value && _nbrRowsSelected < _nbrRowsTotal)
                {
                    this._nbrRowsSelected = this._nbrRowsSelected + 1;
                }
                else if (this._nbrRowsSelected > 0)
                {
                    this._nbrRowsSelected = this._nbrRowsSelected - 1;
                }

                if (this._nbrRowsSelected < _nbrRowsTotal)
                {
                    // Setting Checked from code raises no MouseClick, so this does not lead back
                    // into CheckUncheck.
                    checkBox1.Checked = false;
                }
                else if (this._nbrRowsSelected == _nbrRowsTotal)
                {
                    checkBox1.Checked = true;
                }
            }
        }

        #endregion

        #endregion
        #region Events

        #region FrmReqInsUpDel_Load related events

        /// <summary>
        /// Load event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void FrmReqInsUpDel_Load(object sender, System.EventArgs e)
        {
            // Lets the OK button close the dialog with DialogResult.OK after btnOK_Click has
            // stored the statement.
            this.btnOK.DialogResult = DialogResult.OK;

            //add syntax coloring (greatly helps when writing sql linked stuff)
            this.textRequete.DecorationScheme = Decorations.DecorationSchemes.SQL;

            //fill the datagridview with the values found in the query
            if (this.IsBuildingFromQuery)
            {
                // Clearing IsNewForm stops the block below from adding the grid columns a second
                // time.
                this.IsNewForm = false;
                this.CreateGrid();
                this.ConfigureEmptyFields();
                // built once: a later show keeps the grid
                this.IsBuildingFromQuery = false;
            }

            //fill in the grid with all the columns available for the request
            if (this.IsNewForm)
            {
                // A new form gets the bare table columns without reading any query.
                this.CreateGrid();
                this.FillDataGridView();
            }

            //depending on the request type, display the right title and 
            //activate the right events
            switch (this.TypeRequete)
            {
                case "INSERT":
                    this.Text = "Table " + this.NomTable + " : insert request";
                    // Only INSERT and UPDATE wire up the header checkbox and the selection count.
                    // In a DELETE grid the header checkbox changes nothing.
                    checkBox1.MouseClick += new MouseEventHandler(CheckBox1_Changed);
                    this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_Changed);
                    this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(DataGridView1_CommitCheckbox);
                    // The reset button is shown only for INSERT, the only type whose grid it fills
                    // with placeholder values.
                    btnInitiateQuery.Visible = true;
                    break;

                case "UPDATE":
                    this.Text = "Table " + this.NomTable + " : update request";
                    checkBox1.MouseClick += new MouseEventHandler(CheckBox1_Changed);
                    this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(DataGridView1_Changed);
                    this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(DataGridView1_CommitCheckbox);
                    break;

                case "DELETE":
                    this.Text = "Table " + this.NomTable + " : delete request";
                    break;
            }
        }
        #endregion

        #region tabControl1_SelectedIndexChanged related events

        /// <summary>
        /// Event trigerred when the selected tab changes
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The tab is looked up by its control name. Opening the text tab rebuilds the SQL from
            // the grid, replacing any text typed there earlier.
            if (this.tabControl1.SelectedTab == this.tabControl1.TabPages["tabPage2"])
            {
                this._blockRefreshOwnSelect = true;
                DisplayRequest();
            }
            else
                this._blockRefreshOwnSelect = false;
        }

        #endregion

        #region Other "standard" events

        /// <summary>
        /// Event to commit checkboxes 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void DataGridView1_CommitCheckbox(object sender, System.EventArgs e)
        {
            // A checkbox cell raises CellValueChanged only once its edit is committed. Committing
            // at once lets the count update on every click.
            if (dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Only ColumnUse changes update the count, and changes made by CheckUncheck are skipped.
        /// </summary>
        void DataGridView1_Changed(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.dataGridView1.Columns[e.ColumnIndex].Name == "ColumnUse")
            {
                if (!this._blockRecursiveCall)
                    RecursiveAddRow((DataGridViewCheckBoxCell)this.dataGridView1[e.ColumnIndex, e.RowIndex]);
            }
        }

        /// <summary>
        /// Event to check or uncheck the column selection checkbox 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void CheckBox1_Changed(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Keyboard toggles of the header checkbox raise no MouseClick, so they do not reach
            // CheckUncheck.
            CheckUncheck((CheckBox)sender);
        }

        /// <summary>
        /// Event to add a row or remove a row depending of the value of the row
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Clicks on the row header area give column index -1, and on the column header row
            // index -1; both are skipped. An INSERT has no filters: its click only ticks the column.
            if (TypeRequete != "INSERT" && e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.dataGridView1.Columns[e.ColumnIndex].Name == "ColumnUse")
            {
                // For UPDATE and DELETE, a click on a column's own checkbox adds a filter copy
                // below it, and a click on a copy removes that copy. The returned index is not
                // used here.
                RecursiveAddRow(dataGridView1.Rows[e.RowIndex].Cells["Column"].Value.ToString(), e.RowIndex);
            }
            
        }

        /// <summary>
        /// Handling the event with an empty body stops the grid from showing its default error
        /// dialog, for example when a combo box cell holds text that is not in its list.
        /// </summary>
        void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Closing event for the OK button.
        /// Starts the computation of the conditions
        /// </summary> 
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Stores the statement in Requete. The form closes afterwards because of the button's
            // DialogResult.
            GetRequest();
        }

        /// <summary>
        /// Closing event for the cancel button.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event args</param>
        void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog with DialogResult.Cancel without rebuilding Requete.
            this.btnCancel.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Writes a placeholder into every row's Value cell. For example, column Id gets Select
        /// request #Id#. That text is not a number, so the INSERT builder quotes it unless the
        /// column type is Numeric, Integer or BigInt.
        /// </summary>
        void btnInitiateQuery_Click(object sender, System.EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Cells["Valeur"].Value = "Select request #" + row.Cells["Column"].Value.ToString() + "#";
            }
        }

        #endregion
    }
}
