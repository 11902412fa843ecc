/*
 * Builds SQL queries against one or more database connections in a window that pairs a schema tree
 * with a query editor, parameter tabs and a result grid. Choosing "Charger" runs
 * ImplicitConnexion, which opens the connections through ConnexionManager, lists them in
 * tscMultiConn and has LoadDatabaseDetails rebuild the tree from the manager's model. Table menus,
 * the "Implicit" and "Explicit" items and drags from the tree fill the editor through the
 * FrmReqSelect and FrmReqInsUpDel builders, and tsmValider_Click runs the text once its @-style
 * variables are substituted. The fields ParametreEntre, VarRetour and VarType carry the Variables,
 * Colonnes and Sql tab values between tab changes. The "Terminé" and "Options" items hand Requete,
 * VarRetour and VarType back to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using MyLibrary.DbModel;
using MyLibrary.QuerySQL.Shema;

namespace MyLibrary.CreateSQL
{
    /// <summary>
    /// A query-building form: the caller sets the public fields before showing it and reads
    /// Requete, VarRetour and VarType back after it closes.
    /// </summary>
    public class FrmCreateSQL : Form
    {
        #region Déclaration des objets du Formulaire

        /// <summary>
        /// Designer container; Dispose releases it, and with it the ImageList and context menus
        /// created against it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TreeView tvShema;
        private ContextMenuStrip cmsShema;

        #endregion

        #region Déclaration des objets du Formulaire
        /// <summary>
        /// Set once, on the first expansion of the database root in tvShema_BeforeExpand. Nothing
        /// here resets it, so that extra load happens at most once per form.
        /// </summary>
        private bool Go;
        #endregion
        #region Déclaration des variables du Formulaire
        /// <summary>
        /// Query text: shown in the editor by tsmCharger_Click on Load, replaced by the substituted
        /// query when tsmValider_Click runs, cleared by tsmEffacer_Click and set from the raw
        /// editor text by enregistrerToolStripMenuItem_Click.
        /// </summary>
        public string Requete = string.Empty;
        #endregion
        #region Déclaration des objets du Formulaire

        /// <summary>
        /// Folder nodes recreated by every CreateDatabasesNode call; CreateTable adds into
        /// whichever pair was created last, so the root must be built before the tables are added.
        /// </summary>
        private TreeNode tnTables;
        private TreeNode tnViews;
        /// <summary>
        /// Context menu put on every table and view node; its Select, Update, Ajouter and Supprimer
        /// items act on tvShema.SelectedNode.
        /// </summary>
        private ContextMenuStrip cmsCreateSQLTable;
        /// <summary>
        /// Context menu put on column nodes by CreateTable.
        /// </summary>
        private ContextMenuStrip cmsCreateSQLView;
        private ImageList imlShema;
        private ToolStripMenuItem tsmRafraichir;
        private SplitContainer scShema;
        /// <summary>
        /// Horizontal split: query tabs on top, dgvResultat below; AfficherShema puts the grid back
        /// into its Panel2.
        /// </summary>
        private SplitContainer splitContainer1;
        private DataGridView dgvResultat;
        #endregion
        #region Déclaration des variables du Formulaire
        /// <summary>
        /// When false, tsmCharger_Click removes the Colonnes tab and the return-name grid is
        /// neither filled nor saved.
        /// </summary>
        public bool ActiverVarRetour = true;
        #endregion
        #region Déclaration des objets du Formulaire

        private ContextMenuStrip cmsResult;
        private ToolStripMenuItem tsmCopier;
        private ToolStripMenuItem columnNamesToolStripMenuItem;
        private ToolStripComboBox tscVariable;
        private ToolStripComboBox tscConnexion;
        private ToolStripMenuItem tsmFermer;
        private ToolStripMenuItem supprimerToolStripMenuItem;
        private ToolStripMenuItem ajouterToolStripMenuItem;
        private ToolStripButton tsbCleanVar;
        private ToolStripDropDownButton tsbTable;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem tsBGenClass;
        private MenuStrip msToolbarOptions;
        /// <summary>
        /// Starts disabled and is enabled only once a connection is loaded, so
        /// tsmChargerMulti_Click uses Enabled to ignore index changes made while the list is being
        /// filled.
        /// </summary>
        private ToolStripComboBox tscMultiConn;
        private ToolStripMenuItem tsmCharger2;
        private ToolStripMenuItem tsmFermer2;
        private ToolStripMenuItem enregistrerToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private MyRichTextCodeBox txtQueryString;
        private TabControl tabQuery;
        private TabPage tpRequest;
        private TabPage tpVariable;
        private DataGridView dgvVariable;
        private SplitContainer scCreateSQL;
        private ToolStripMenuItem tsmResultOnly;
        private ToolStripMenuItem tsmShemaOnly;
        private ToolStripMenuItem tsmResultOnly2;
        private ToolStripMenuItem tsmShemaOnly2;
        private ToolStripMenuItem copierLaRequeteToolStripMenuItem;
        private ToolStripMenuItem collerLaRequeteToolStripMenuItem;
        private ToolStripMenuItem collerLaRequeteToolStripMenuItem1;
        private ContextMenuStrip cmsCreateSQLVariable;
        private TabPage tpDefinition;
        private DataGridView dgvVarRetour;
        private TabPage tpSql;
        private DataGridView dgvSql;
        private ToolStripMenuItem ouvrirToolStripMenuItem1;
        private ToolStripMenuItem enregistrerSousToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem explicitCreateSelectToolStripMenuItem;
        private ToolStripMenuItem explicitCreateSelectToolStripMenuItem1;
        private ToolStripMenuItem tsmExecTable;
        private ToolStripMenuItem tsmExecTable2;
        private ToolStripMenuItem exécuterLaRequêteToolStripMenuItem;
        private ToolStripMenuItem exécuterLaRequêteToolStripMenuItem1;
        private ToolStripMenuItem tsmEffacer;
        private ToolStripMenuItem tsmEffacer2;
        private ToolStripMenuItem showQueryToolStripMenuItem;
        private ToolStripMenuItem colonnesEtParamètresToolStripMenuItem;
        private DataGridViewTextBoxColumn VarName;
        private DataGridViewTextBoxColumn VarValue;
        private DataGridViewTextBoxColumn nom_obj;
        private DataGridViewTextBoxColumn nomChamp;
        private DataGridViewTextBoxColumn colonne;
        /// <summary>
        /// Renamed "Type" in InitializeComponent, so cells of this column are looked up as
        /// Cells["Type"], not "type".
        /// </summary>
        private DataGridViewComboBoxColumn type;

        #endregion

        #region Déclaration des variables globales

        /// <summary>
        /// Open connections; position i matches item i of tscMultiConn because Charger_ListeConn
        /// adds one item per connection in list order.
        /// </summary>
        public ListeConnexions ListeConnexions = new ListeConnexions();
        /// <summary>
        /// True: ImplicitConnexion asks for connections through FrmConnexion. False: it builds a
        /// single one with connexManager.MonoConnect.
        /// </summary>
        public bool ActiverMultiConnexion = true;
        /// <summary>
        /// True when the caller filled ParametresConnexions itself: Load then connects at once
        /// without asking, and ImplicitConnexion resets the flag after a successful opening so a
        /// later "Charger" asks again.
        /// </summary>
        public bool ActiverFournirConnexion = false;
        public string Sconnexion; //La string de la connexion
        
        /// <summary>
        /// Shows or hides the "Modifier" table menu item on Load.
        /// </summary>
        public bool GennerationClass = false;

        /// <summary>
        /// Connection parameters given to connexManager.TypeConnecter; replaced by the FrmConnexion
        /// dialog result or by a single MonoConnect entry.
        /// </summary>
        public System.Collections.ArrayList ParametresConnexions = new System.Collections.ArrayList();

        public string FichierSaveXml = Application.StartupPath + "\\bddList.xml";

        /// <summary>
        /// Manager whose Model and DS back the tree and the result grid; LoadDatabaseDetails may
        /// swap it with the remembered one.
        /// </summary>
        private ConnexionManager connexManager = new ConnexionManager(); //Un objet de la classe Connexion
        /// <summary>
        /// Manager of the last connection whose schema loaded successfully, reused when the same
        /// connection string is requested again.
        /// </summary>
        public ConnexionManager _connexManagerold = new ConnexionManager(); //Un objet de la classe ConnexionManager

        private ReqManager reqManager = new ReqManager(); //Un objet de la classe ReqManager

        /// <summary>
        /// Connection whose schema is shown; read by LoadDatabaseDetails and tvShema_BeforeExpand.
        /// </summary>
        private ConnexionSQL currentConnexion = new ConnexionSQL(); //La connexion en SQL Server en cours
        /// <summary>
        /// Last connection loaded successfully; LoadDatabaseDetails compares its ConnectionString
        /// with currentConnexion to skip a reload.
        /// </summary>
        public ConnexionSQL _currentConnectionold = new ConnexionSQL(); //Un objet qui contient la connexion en cours

        /// <summary>
        /// La liste des variables de la requête SELECT 
        /// </summary>
        private Dictionary<string, string> ParametreEntre = new Dictionary<string, string>();

        /// <summary>
        /// Return name for each column of a Select, by position: entry i names column i of the
        /// query.
        /// </summary>
        public List<string> VarRetour = new List<string>();
        /// <summary>
        /// Type name per column, keyed by column name, edited in the Sql tab.
        /// </summary>
        public Dictionary<string, string> VarType = new Dictionary<string, string>();

        /// <summary>
        /// Strings offered in tscVariable on Load; picking one inserts it at the caret.
        /// </summary>
        public List<string> Variable = new List<string>();

        /// <summary>
        /// Last builder accepted for a Select; ExplicitCreateSelect reopens it for re-editing.
        /// </summary>
        FrmReqSelect frmHerite = new FrmReqSelect();
        /// <summary>
        /// Last builder accepted for an INSERT, UPDATE or DELETE; ExplicitCreateSelect reopens it
        /// the same way.
        /// </summary>
        FrmReqInsUpDel frmHerite2 = new FrmReqInsUpDel();
        /// <summary>
        /// Type detected by reqManager; only "Select" is tested here, other values are passed on to
        /// FrmReqInsUpDel.
        /// </summary>
        private string TypeRequete = string.Empty;
        /// <summary>
        /// Set by ActiverEdition once a builder produced the query; ExplicitCreateSelect does
        /// nothing while it is false.
        /// </summary>
        private bool Updated = false;

        #endregion
        #region Méthodes du formulaire
        #region Constructeurs
        /// <summary>
        /// Constructeur du FrmCreateSQL
        /// </summary>
        public FrmCreateSQL()
        {
            // The image list is filled before any node exists so that the ImageKey values set on
            // nodes resolve.
            InitializeComponent();
            FillImageList();

            tvShema.Nodes.Clear();
            // CreateDatabasesNode also recreates tnTables and tnViews as a side effect.
            TreeNode databases = CreateDatabasesNode();
            // Placeholder child so the root shows an expand glyph; expanding it raises
            // tvShema_BeforeExpand, which checks the root's Tag.
            databases.Nodes.Add("Loading...");
            tvShema.Nodes.Add(databases);
        }
        #endregion
        /// <summary>
        /// Methode de liberation de toutes les ressources utilisées
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sentinel tags compared by reference: BeforeExpand recognises the root by Tag ==
        /// Tag_Databases, and the root and folders fail the DbModelTable/DbModelColumn and
        /// IDbModelNamedObject tests used for clicks and drags.
        /// </summary>
        static readonly object Tag_Databases = new object();
        static readonly object Tag_Tables = new object();
        static readonly object Tag_Views = new object();

        /// <summary>
        /// Designer layout: the tree on the left of scShema, the tabs above the result grid in
        /// splitContainer1, and the menu strip above both in scCreateSQL. Several items share
        /// handlers: both "Charger" items call tsmRafraichir_Click, "Terminé" and "Options" both
        /// call enregistrerToolStripMenuItem_Click, and "Copy Resultset" and "Enregistrer les
        /// paramètres..." both call tsmCopier_Click, which submits grid changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreateSQL));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tvShema = new System.Windows.Forms.TreeView();
            this.imlShema = new System.Windows.Forms.ImageList(this.components);
            this.cmsShema = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmRafraichir = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCreateSQLTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajouterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supprimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBGenClass = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCreateSQLView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scShema = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabQuery = new System.Windows.Forms.TabControl();
            this.tpRequest = new System.Windows.Forms.TabPage();
            this.cmsCreateSQLVariable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exécuterLaRequêteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExecTable2 = new System.Windows.Forms.ToolStripMenuItem();
            this.explicitCreateSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colonnesEtParamètresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copierLaRequeteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collerLaRequeteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEffacer = new System.Windows.Forms.ToolStripMenuItem();
            this.tpVariable = new System.Windows.Forms.TabPage();
            this.dgvVariable = new System.Windows.Forms.DataGridView();
            this.VarName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VarValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpDefinition = new System.Windows.Forms.TabPage();
            this.dgvVarRetour = new System.Windows.Forms.DataGridView();
            this.nom_obj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomChamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpSql = new System.Windows.Forms.TabPage();
            this.dgvSql = new System.Windows.Forms.DataGridView();
            this.dgvResultat = new System.Windows.Forms.DataGridView();
            this.cmsResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmCopier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmResultOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShemaOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tscConnexion = new System.Windows.Forms.ToolStripComboBox();
            this.msToolbarOptions = new System.Windows.Forms.MenuStrip();
            this.tscMultiConn = new System.Windows.Forms.ToolStripComboBox();
            this.tsmCharger2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tscVariable = new System.Windows.Forms.ToolStripComboBox();
            this.tsmFermer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFermer2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ouvrirToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enregistrerSousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exécuterLaRequêteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExecTable = new System.Windows.Forms.ToolStripMenuItem();
            this.explicitCreateSelectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.collerLaRequeteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEffacer2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.columnNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmResultOnly2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShemaOnly2 = new System.Windows.Forms.ToolStripMenuItem();
            this.enregistrerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scCreateSQL = new System.Windows.Forms.SplitContainer();
            this.tsbCleanVar = new System.Windows.Forms.ToolStripButton();
            this.tsbTable = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.txtQueryString = new MyLibrary.CreateSQL.MyRichTextCodeBox();
            this.colonne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cmsShema.SuspendLayout();
            this.cmsCreateSQLTable.SuspendLayout();
            this.scShema.Panel1.SuspendLayout();
            this.scShema.Panel2.SuspendLayout();
            this.scShema.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabQuery.SuspendLayout();
            this.tpRequest.SuspendLayout();
            this.cmsCreateSQLVariable.SuspendLayout();
            this.tpVariable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVariable)).BeginInit();
            this.tpDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVarRetour)).BeginInit();
            this.tpSql.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultat)).BeginInit();
            this.cmsResult.SuspendLayout();
            this.msToolbarOptions.SuspendLayout();
            this.scCreateSQL.Panel1.SuspendLayout();
            this.scCreateSQL.Panel2.SuspendLayout();
            this.scCreateSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvShema
            // 
            this.tvShema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvShema.FullRowSelect = true;
            this.tvShema.ImageIndex = 0;
            this.tvShema.ImageList = this.imlShema;
            this.tvShema.Location = new System.Drawing.Point(0, 0);
            this.tvShema.Name = "tvShema";
            this.tvShema.SelectedImageIndex = 0;
            this.tvShema.ShowNodeToolTips = true;
            this.tvShema.Size = new System.Drawing.Size(229, 442);
            this.tvShema.TabIndex = 3;
            this.tvShema.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvShema_BeforeExpand);
            this.tvShema.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvShema_NodeMouseClick);
            this.tvShema.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvShema_MouseDown);
            this.tvShema.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvShema_ItemDrag);
            // 
            // imlShema
            // 
            this.imlShema.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlShema.ImageSize = new System.Drawing.Size(16, 16);
            this.imlShema.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmsShema
            // 
            this.cmsShema.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRafraichir});
            this.cmsShema.Name = "cmsSchema";
            this.cmsShema.Size = new System.Drawing.Size(132, 26);
            // 
            // tsmRafraichir
            // 
            this.tsmRafraichir.Image = ((System.Drawing.Image)(resources.GetObject("tsmRafraichir.Image")));
            this.tsmRafraichir.Name = "tsmRafraichir";
            this.tsmRafraichir.Size = new System.Drawing.Size(131, 22);
            this.tsmRafraichir.Text = "Charger";
            this.tsmRafraichir.Click += new System.EventHandler(this.tsmRafraichir_Click);
            // 
            // cmsCreateSQLTable
            // 
            this.cmsCreateSQLTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripMenuItem,
            this.updateToolStripMenuItem,
            this.ajouterToolStripMenuItem,
            this.supprimerToolStripMenuItem,
            this.tsBGenClass});
            this.cmsCreateSQLTable.Name = "cmsCreateSQL";
            this.cmsCreateSQLTable.Size = new System.Drawing.Size(113, 114);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectToolStripMenuItem.Image")));
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.selectToolStripMenuItem.Text = "Select";
            this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("updateToolStripMenuItem.Image")));
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // ajouterToolStripMenuItem
            // 
            this.ajouterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ajouterToolStripMenuItem.Image")));
            this.ajouterToolStripMenuItem.Name = "ajouterToolStripMenuItem";
            this.ajouterToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.ajouterToolStripMenuItem.Text = "Ajouter";
            this.ajouterToolStripMenuItem.Click += new System.EventHandler(this.ajouterToolStripMenuItem_Click);
            // 
            // supprimerToolStripMenuItem
            // 
            this.supprimerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("supprimerToolStripMenuItem.Image")));
            this.supprimerToolStripMenuItem.Name = "supprimerToolStripMenuItem";
            this.supprimerToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.supprimerToolStripMenuItem.Text = "Supprimer";
            this.supprimerToolStripMenuItem.Click += new System.EventHandler(this.supprimerToolStripMenuItem_Click);
            // 
            // tsBGenClass
            // 
            this.tsBGenClass.Image = ((System.Drawing.Image)(resources.GetObject("tsBGenClass.Image")));
            this.tsBGenClass.Name = "tsBGenClass";
            this.tsBGenClass.Size = new System.Drawing.Size(112, 22);
            this.tsBGenClass.Text = "Modifier";
            // 
            // cmsCreateSQLView
            // 
            this.cmsCreateSQLView.Name = "cmsCreateSQLView";
            this.cmsCreateSQLView.Size = new System.Drawing.Size(61, 4);
            // 
            // scShema
            // 
            this.scShema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scShema.Location = new System.Drawing.Point(0, 0);
            this.scShema.Name = "scShema";
            // 
            // scShema.Panel1
            // 
            this.scShema.Panel1.Controls.Add(this.tvShema);
            // 
            // scShema.Panel2
            // 
            this.scShema.Panel2.Controls.Add(this.splitContainer1);
            this.scShema.Size = new System.Drawing.Size(714, 442);
            this.scShema.SplitterDistance = 229;
            this.scShema.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabQuery);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvResultat);
            this.splitContainer1.Size = new System.Drawing.Size(481, 442);
            this.splitContainer1.SplitterDistance = 211;
            this.splitContainer1.TabIndex = 0;
            // 
            // tabQuery
            // 
            this.tabQuery.Controls.Add(this.tpRequest);
            this.tabQuery.Controls.Add(this.tpVariable);
            this.tabQuery.Controls.Add(this.tpDefinition);
            this.tabQuery.Controls.Add(this.tpSql);
            this.tabQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabQuery.Location = new System.Drawing.Point(0, 0);
            this.tabQuery.Name = "tabQuery";
            this.tabQuery.SelectedIndex = 0;
            this.tabQuery.Size = new System.Drawing.Size(481, 211);
            this.tabQuery.TabIndex = 1;
            this.tabQuery.SelectedIndexChanged += new System.EventHandler(this.tabQuery_SelectedIndexChanged);
            // 
            // tpRequest
            // 
            this.tpRequest.Controls.Add(this.txtQueryString);
            this.tpRequest.Location = new System.Drawing.Point(4, 22);
            this.tpRequest.Name = "tpRequest";
            this.tpRequest.Padding = new System.Windows.Forms.Padding(3);
            this.tpRequest.Size = new System.Drawing.Size(473, 185);
            this.tpRequest.TabIndex = 0;
            this.tpRequest.Text = "Définition";
            this.tpRequest.UseVisualStyleBackColor = true;
            // 
            // cmsCreateSQLVariable
            // 
            this.cmsCreateSQLVariable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exécuterLaRequêteToolStripMenuItem,
            this.tsmExecTable2,
            this.explicitCreateSelectToolStripMenuItem,
            this.colonnesEtParamètresToolStripMenuItem,
            this.showQueryToolStripMenuItem,
            this.copierLaRequeteToolStripMenuItem,
            this.collerLaRequeteToolStripMenuItem,
            this.tsmEffacer});
            this.cmsCreateSQLVariable.Name = "cmsNouvaru";
            this.cmsCreateSQLVariable.Size = new System.Drawing.Size(231, 180);
            // 
            // exécuterLaRequêteToolStripMenuItem
            // 
            this.exécuterLaRequêteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exécuterLaRequêteToolStripMenuItem.Image")));
            this.exécuterLaRequêteToolStripMenuItem.Name = "exécuterLaRequêteToolStripMenuItem";
            this.exécuterLaRequêteToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.exécuterLaRequêteToolStripMenuItem.Text = "Exécuter la Requête";
            this.exécuterLaRequêteToolStripMenuItem.Click += new System.EventHandler(this.exécuterLaRequêteToolStripMenuItem_Click);
            // 
            // tsmExecTable2
            // 
            this.tsmExecTable2.Image = ((System.Drawing.Image)(resources.GetObject("tsmExecTable2.Image")));
            this.tsmExecTable2.Name = "tsmExecTable2";
            this.tsmExecTable2.Size = new System.Drawing.Size(230, 22);
            this.tsmExecTable2.Text = "Implicit";
            this.tsmExecTable2.ToolTipText = "Exécuter la Requête avec le code généré par le bouton Check Syntax";
            this.tsmExecTable2.Click += new System.EventHandler(this.tsmExecTable_Click);
            // 
            // explicitCreateSelectToolStripMenuItem
            // 
            this.explicitCreateSelectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("explicitCreateSelectToolStripMenuItem.Image")));
            this.explicitCreateSelectToolStripMenuItem.Name = "explicitCreateSelectToolStripMenuItem";
            this.explicitCreateSelectToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.explicitCreateSelectToolStripMenuItem.Text = "Explicit";
            this.explicitCreateSelectToolStripMenuItem.ToolTipText = "Exécuter la Requête à la main";
            this.explicitCreateSelectToolStripMenuItem.Click += new System.EventHandler(this.explicitCreateSelectToolStripMenuItem_Click);
            // 
            // colonnesEtParamètresToolStripMenuItem
            // 
            this.colonnesEtParamètresToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("colonnesEtParamètresToolStripMenuItem.Image")));
            this.colonnesEtParamètresToolStripMenuItem.Name = "colonnesEtParamètresToolStripMenuItem";
            this.colonnesEtParamètresToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.colonnesEtParamètresToolStripMenuItem.Text = "Colonnes et Paramètres...";
            this.colonnesEtParamètresToolStripMenuItem.Click += new System.EventHandler(this.colonnesEtParamètresToolStripMenuItem_Click);
            // 
            // showQueryToolStripMenuItem
            // 
            this.showQueryToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showQueryToolStripMenuItem.Image")));
            this.showQueryToolStripMenuItem.Name = "showQueryToolStripMenuItem";
            this.showQueryToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.showQueryToolStripMenuItem.Text = "Show query";
            this.showQueryToolStripMenuItem.Click += new System.EventHandler(this.showQueryToolStripMenuItem_Click);
            // 
            // copierLaRequeteToolStripMenuItem
            // 
            this.copierLaRequeteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copierLaRequeteToolStripMenuItem.Image")));
            this.copierLaRequeteToolStripMenuItem.Name = "copierLaRequeteToolStripMenuItem";
            this.copierLaRequeteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copierLaRequeteToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.copierLaRequeteToolStripMenuItem.Text = "Copier";
            this.copierLaRequeteToolStripMenuItem.Click += new System.EventHandler(this.copierLaRequeteToolStripMenuItem_Click);
            // 
            // collerLaRequeteToolStripMenuItem
            // 
            this.collerLaRequeteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("collerLaRequeteToolStripMenuItem.Image")));
            this.collerLaRequeteToolStripMenuItem.Name = "collerLaRequeteToolStripMenuItem";
            this.collerLaRequeteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.collerLaRequeteToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.collerLaRequeteToolStripMenuItem.Text = "Coller";
            this.collerLaRequeteToolStripMenuItem.Click += new System.EventHandler(this.collerLaRequeteToolStripMenuItem_Click);
            // 
            // tsmEffacer
            // 
            this.tsmEffacer.Image = ((System.Drawing.Image)(resources.GetObject("tsmEffacer.Image")));
            this.tsmEffacer.Name = "tsmEffacer";
            this.tsmEffacer.Size = new System.Drawing.Size(230, 22);
            this.tsmEffacer.Text = "Effacer";
            this.tsmEffacer.Click += new System.EventHandler(this.tsmRefresh_Click);
            // 
            // tpVariable
            // 
            this.tpVariable.Controls.Add(this.dgvVariable);
            this.tpVariable.Location = new System.Drawing.Point(4, 22);
            this.tpVariable.Name = "tpVariable";
            this.tpVariable.Padding = new System.Windows.Forms.Padding(3);
            this.tpVariable.Size = new System.Drawing.Size(473, 185);
            this.tpVariable.TabIndex = 1;
            this.tpVariable.Text = "Variables";
            this.tpVariable.UseVisualStyleBackColor = true;
            // 
            // dgvVariable
            // 
            this.dgvVariable.AllowUserToAddRows = false;
            this.dgvVariable.AllowUserToDeleteRows = false;
            this.dgvVariable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVariable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VarName,
            this.VarValue});
            this.dgvVariable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVariable.Location = new System.Drawing.Point(3, 3);
            this.dgvVariable.Name = "dgvVariable";
            this.dgvVariable.RowHeadersVisible = false;
            this.dgvVariable.Size = new System.Drawing.Size(467, 179);
            this.dgvVariable.TabIndex = 0;
            // 
            // VarName
            // 
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.VarName.DefaultCellStyle = dataGridViewCellStyle1;
            this.VarName.HeaderText = "Terminé";
            this.VarName.Name = "VarName";
            this.VarName.ReadOnly = true;
            this.VarName.Width = 150;
            // 
            // VarValue
            // 
            this.VarValue.HeaderText = "Valeur";
            this.VarValue.Name = "VarValue";
            this.VarValue.Width = 150;
            // 
            // tpDefinition
            // 
            this.tpDefinition.Controls.Add(this.dgvVarRetour);
            this.tpDefinition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpDefinition.Location = new System.Drawing.Point(4, 22);
            this.tpDefinition.Name = "tpDefinition";
            this.tpDefinition.Padding = new System.Windows.Forms.Padding(3);
            this.tpDefinition.Size = new System.Drawing.Size(473, 185);
            this.tpDefinition.TabIndex = 2;
            this.tpDefinition.Text = "Colonnes";
            this.tpDefinition.UseVisualStyleBackColor = true;
            // 
            // dgvVarRetour
            // 
            this.dgvVarRetour.AllowUserToAddRows = false;
            this.dgvVarRetour.AllowUserToDeleteRows = false;
            this.dgvVarRetour.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVarRetour.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nom_obj,
            this.nomChamp});
            this.dgvVarRetour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvVarRetour.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvVarRetour.Location = new System.Drawing.Point(3, 3);
            this.dgvVarRetour.Name = "dgvVarRetour";
            this.dgvVarRetour.RowHeadersVisible = false;
            this.dgvVarRetour.Size = new System.Drawing.Size(467, 179);
            this.dgvVarRetour.TabIndex = 1;
            this.dgvVarRetour.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVarRetour_CellEndEdit);
            // 
            // nom_obj
            // 
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.nom_obj.DefaultCellStyle = dataGridViewCellStyle2;
            this.nom_obj.HeaderText = "NomObjet";
            this.nom_obj.Name = "nom_obj";
            this.nom_obj.ReadOnly = true;
            this.nom_obj.Width = 150;
            // 
            // nomChamp
            // 
            this.nomChamp.HeaderText = "Terminé";
            this.nomChamp.Name = "nomChamp";
            this.nomChamp.Width = 150;
            // 
            // tpSql
            // 
            this.tpSql.Controls.Add(this.dgvSql);
            this.tpSql.Location = new System.Drawing.Point(4, 22);
            this.tpSql.Name = "tpSql";
            this.tpSql.Padding = new System.Windows.Forms.Padding(3);
            this.tpSql.Size = new System.Drawing.Size(473, 185);
            this.tpSql.TabIndex = 3;
            this.tpSql.Text = "Sql";
            this.tpSql.UseVisualStyleBackColor = true;
            // 
            // dgvSql
            // 
            this.dgvSql.AllowUserToAddRows = false;
            this.dgvSql.AllowUserToDeleteRows = false;
            this.dgvSql.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSql.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colonne,
            this.type});
            this.dgvSql.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSql.Location = new System.Drawing.Point(3, 3);
            this.dgvSql.Name = "dgvSql";
            this.dgvSql.RowHeadersVisible = false;
            this.dgvSql.Size = new System.Drawing.Size(467, 179);
            this.dgvSql.TabIndex = 1;
            this.dgvSql.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSql_CellEndEdit);
            // 
            // dgvResultat
            // 
            this.dgvResultat.AllowUserToOrderColumns = true;
            this.dgvResultat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultat.ContextMenuStrip = this.cmsResult;
            this.dgvResultat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResultat.Location = new System.Drawing.Point(0, 0);
            this.dgvResultat.Name = "dgvResultat";
            this.dgvResultat.Size = new System.Drawing.Size(481, 227);
            this.dgvResultat.TabIndex = 0;
            this.dgvResultat.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvResultat_DataError);
            // 
            // cmsResult
            // 
            this.cmsResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCopier,
            this.tsmResultOnly,
            this.tsmShemaOnly});
            this.cmsResult.Name = "cmsResult";
            this.cmsResult.Size = new System.Drawing.Size(207, 70);
            // 
            // tsmCopier
            // 
            this.tsmCopier.Image = ((System.Drawing.Image)(resources.GetObject("tsmCopier.Image")));
            this.tsmCopier.Name = "tsmCopier";
            this.tsmCopier.Size = new System.Drawing.Size(206, 22);
            this.tsmCopier.Text = "Copy Resultset";
            this.tsmCopier.Click += new System.EventHandler(this.tsmCopier_Click);
            // 
            // tsmResultOnly
            // 
            this.tsmResultOnly.Image = ((System.Drawing.Image)(resources.GetObject("tsmResultOnly.Image")));
            this.tsmResultOnly.Name = "tsmResultOnly";
            this.tsmResultOnly.Size = new System.Drawing.Size(206, 22);
            this.tsmResultOnly.Text = "Show result only";
            this.tsmResultOnly.Click += new System.EventHandler(this.tsmResultOnly_Click);
            // 
            // tsmShemaOnly
            // 
            this.tsmShemaOnly.Image = ((System.Drawing.Image)(resources.GetObject("tsmShemaOnly.Image")));
            this.tsmShemaOnly.Name = "tsmShemaOnly";
            this.tsmShemaOnly.Size = new System.Drawing.Size(206, 22);
            this.tsmShemaOnly.Text = "Show shema only";
            this.tsmShemaOnly.Click += new System.EventHandler(this.tsmShemaOnly_Click);
            // 
            // tscConnexion
            // 
            this.tscConnexion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscConnexion.Name = "tscConnexion";
            this.tscConnexion.Size = new System.Drawing.Size(121, 23);
            this.tscConnexion.ToolTipText = "Connexions";
            this.tscConnexion.SelectedIndexChanged += new System.EventHandler(this.tscMultiConn_SelectedIndexChanged);
            // 
            // msToolbarOptions
            // 
            this.msToolbarOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msToolbarOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tscMultiConn,
            this.tsmCharger2,
            this.tscVariable,
            this.tsmFermer,
            this.tsmFermer2,
            this.toolStripMenuItem3,
            this.enregistrerToolStripMenuItem});
            this.msToolbarOptions.Location = new System.Drawing.Point(0, 0);
            this.msToolbarOptions.Name = "msToolbarOptions";
            this.msToolbarOptions.Size = new System.Drawing.Size(714, 29);
            this.msToolbarOptions.TabIndex = 9;
            this.msToolbarOptions.Text = "menuStrip1";
            // 
            // tscMultiConn
            // 
            this.tscMultiConn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscMultiConn.Enabled = false;
            this.tscMultiConn.Name = "tscMultiConn";
            this.tscMultiConn.Size = new System.Drawing.Size(140, 25);
            this.tscMultiConn.SelectedIndexChanged += new System.EventHandler(this.tscMultiConn_SelectedIndexChanged);
            // 
            // tsmCharger2
            // 
            this.tsmCharger2.Image = ((System.Drawing.Image)(resources.GetObject("tsmCharger2.Image")));
            this.tsmCharger2.Name = "tsmCharger2";
            this.tsmCharger2.Size = new System.Drawing.Size(92, 25);
            this.tsmCharger2.Text = "Charger";
            this.tsmCharger2.ToolTipText = "Charger une Connexion";
            this.tsmCharger2.Click += new System.EventHandler(this.tsmRafraichir_Click);
            // 
            // tscVariable
            // 
            this.tscVariable.Name = "tscVariable";
            this.tscVariable.Size = new System.Drawing.Size(121, 25);
            this.tscVariable.Sorted = true;
            this.tscVariable.SelectedIndexChanged += new System.EventHandler(this.tscVariable_SelectedIndexChanged);
            // 
            // tsmFermer
            // 
            this.tsmFermer.Image = ((System.Drawing.Image)(resources.GetObject("tsmFermer.Image")));
            this.tsmFermer.Name = "tsmFermer";
            this.tsmFermer.Size = new System.Drawing.Size(77, 25);
            this.tsmFermer.Text = "Terminé";
            this.tsmFermer.Click += new System.EventHandler(this.enregistrerToolStripMenuItem_Click);
            // 
            // tsmFermer2
            // 
            this.tsmFermer2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ouvrirToolStripMenuItem1,
            this.enregistrerSousToolStripMenuItem,
            this.exécuterLaRequêteToolStripMenuItem1,
            this.tsmExecTable,
            this.explicitCreateSelectToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.collerLaRequeteToolStripMenuItem1,
            this.tsmEffacer2});
            this.tsmFermer2.Image = ((System.Drawing.Image)(resources.GetObject("tsmFermer2.Image")));
            this.tsmFermer2.Name = "tsmFermer2";
            this.tsmFermer2.Size = new System.Drawing.Size(81, 25);
            this.tsmFermer2.Text = "Avancé";
            // 
            // ouvrirToolStripMenuItem1
            // 
            this.ouvrirToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("ouvrirToolStripMenuItem1.Image")));
            this.ouvrirToolStripMenuItem1.Name = "ouvrirToolStripMenuItem1";
            this.ouvrirToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.ouvrirToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.ouvrirToolStripMenuItem1.Text = "Ouvrir...";
            this.ouvrirToolStripMenuItem1.Click += new System.EventHandler(this.ouvrirToolStripMenuItem1_Click);
            // 
            // enregistrerSousToolStripMenuItem
            // 
            this.enregistrerSousToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enregistrerSousToolStripMenuItem.Image")));
            this.enregistrerSousToolStripMenuItem.Name = "enregistrerSousToolStripMenuItem";
            this.enregistrerSousToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.enregistrerSousToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.enregistrerSousToolStripMenuItem.Text = "Enregistrer sous...";
            this.enregistrerSousToolStripMenuItem.Click += new System.EventHandler(this.enregistrerSousToolStripMenuItem_Click);
            // 
            // exécuterLaRequêteToolStripMenuItem1
            // 
            this.exécuterLaRequêteToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("exécuterLaRequêteToolStripMenuItem1.Image")));
            this.exécuterLaRequêteToolStripMenuItem1.Name = "exécuterLaRequêteToolStripMenuItem1";
            this.exécuterLaRequêteToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.exécuterLaRequêteToolStripMenuItem1.Text = "Exécuter la Requête";
            this.exécuterLaRequêteToolStripMenuItem1.Click += new System.EventHandler(this.exécuterLaRequêteToolStripMenuItem_Click);
            // 
            // tsmExecTable
            // 
            this.tsmExecTable.Image = ((System.Drawing.Image)(resources.GetObject("tsmExecTable.Image")));
            this.tsmExecTable.Name = "tsmExecTable";
            this.tsmExecTable.Size = new System.Drawing.Size(213, 22);
            this.tsmExecTable.Text = "Implicit";
            this.tsmExecTable.ToolTipText = "Exécuter la Requête avec le code généré par le bouton Check Syntax";
            this.tsmExecTable.Click += new System.EventHandler(this.tsmExecTable_Click);
            // 
            // explicitCreateSelectToolStripMenuItem1
            // 
            this.explicitCreateSelectToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("explicitCreateSelectToolStripMenuItem1.Image")));
            this.explicitCreateSelectToolStripMenuItem1.Name = "explicitCreateSelectToolStripMenuItem1";
            this.explicitCreateSelectToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.explicitCreateSelectToolStripMenuItem1.Text = "Explicit";
            this.explicitCreateSelectToolStripMenuItem1.ToolTipText = "Exécuter la Requête à la main";
            this.explicitCreateSelectToolStripMenuItem1.Click += new System.EventHandler(this.explicitCreateSelectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeyDisplayString = "Ctrl+C";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(213, 22);
            this.toolStripMenuItem4.Text = "Copier";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.copierLaRequeteToolStripMenuItem_Click);
            // 
            // collerLaRequeteToolStripMenuItem1
            // 
            this.collerLaRequeteToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("collerLaRequeteToolStripMenuItem1.Image")));
            this.collerLaRequeteToolStripMenuItem1.Name = "collerLaRequeteToolStripMenuItem1";
            this.collerLaRequeteToolStripMenuItem1.ShortcutKeyDisplayString = "Ctrl+V";
            this.collerLaRequeteToolStripMenuItem1.Size = new System.Drawing.Size(213, 22);
            this.collerLaRequeteToolStripMenuItem1.Text = "Coller";
            this.collerLaRequeteToolStripMenuItem1.Click += new System.EventHandler(this.collerLaRequeteToolStripMenuItem_Click);
            // 
            // tsmEffacer2
            // 
            this.tsmEffacer2.Image = ((System.Drawing.Image)(resources.GetObject("tsmEffacer2.Image")));
            this.tsmEffacer2.Name = "tsmEffacer2";
            this.tsmEffacer2.Size = new System.Drawing.Size(213, 22);
            this.tsmEffacer2.Text = "Effacer";
            this.tsmEffacer2.Click += new System.EventHandler(this.tsmRefresh_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnNamesToolStripMenuItem,
            this.tsmResultOnly2,
            this.tsmShemaOnly2});
            this.toolStripMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem3.Image")));
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(82, 25);
            this.toolStripMenuItem3.Text = "Fichier";
            // 
            // columnNamesToolStripMenuItem
            // 
            this.columnNamesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("columnNamesToolStripMenuItem.Image")));
            this.columnNamesToolStripMenuItem.Name = "columnNamesToolStripMenuItem";
            this.columnNamesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.columnNamesToolStripMenuItem.Text = "Enregistrer les paramètres...";
            this.columnNamesToolStripMenuItem.Click += new System.EventHandler(this.tsmCopier_Click);
            // 
            // tsmResultOnly2
            // 
            this.tsmResultOnly2.Image = ((System.Drawing.Image)(resources.GetObject("tsmResultOnly2.Image")));
            this.tsmResultOnly2.Name = "tsmResultOnly2";
            this.tsmResultOnly2.Size = new System.Drawing.Size(223, 22);
            this.tsmResultOnly2.Text = "Show result only";
            this.tsmResultOnly2.Click += new System.EventHandler(this.tsmResultOnly_Click);
            // 
            // tsmShemaOnly2
            // 
            this.tsmShemaOnly2.Image = ((System.Drawing.Image)(resources.GetObject("tsmShemaOnly2.Image")));
            this.tsmShemaOnly2.Name = "tsmShemaOnly2";
            this.tsmShemaOnly2.Size = new System.Drawing.Size(223, 22);
            this.tsmShemaOnly2.Text = "Show shema only";
            this.tsmShemaOnly2.Click += new System.EventHandler(this.tsmShemaOnly_Click);
            // 
            // enregistrerToolStripMenuItem
            // 
            this.enregistrerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enregistrerToolStripMenuItem.Image")));
            this.enregistrerToolStripMenuItem.Name = "enregistrerToolStripMenuItem";
            this.enregistrerToolStripMenuItem.Size = new System.Drawing.Size(72, 25);
            this.enregistrerToolStripMenuItem.Text = "Options";
            this.enregistrerToolStripMenuItem.ToolTipText = "Enregistrer la liste des variables";
            this.enregistrerToolStripMenuItem.Click += new System.EventHandler(this.enregistrerToolStripMenuItem_Click);
            // 
            // scCreateSQL
            // 
            this.scCreateSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scCreateSQL.Location = new System.Drawing.Point(0, 0);
            this.scCreateSQL.Name = "scCreateSQL";
            this.scCreateSQL.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scCreateSQL.Panel1
            // 
            this.scCreateSQL.Panel1.Controls.Add(this.msToolbarOptions);
            // 
            // scCreateSQL.Panel2
            // 
            this.scCreateSQL.Panel2.Controls.Add(this.scShema);
            this.scCreateSQL.Size = new System.Drawing.Size(714, 475);
            this.scCreateSQL.SplitterDistance = 29;
            this.scCreateSQL.TabIndex = 10;
            // 
            // tsbCleanVar
            // 
            this.tsbCleanVar.Image = ((System.Drawing.Image)(resources.GetObject("tsbCleanVar.Image")));
            this.tsbCleanVar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCleanVar.Name = "tsbCleanVar";
            this.tsbCleanVar.Size = new System.Drawing.Size(78, 22);
            this.tsbCleanVar.Text = "Charger";
            // 
            // tsbTable
            // 
            this.tsbTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.tsbTable.Image = ((System.Drawing.Image)(resources.GetObject("tsbTable.Image")));
            this.tsbTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTable.Name = "tsbTable";
            this.tsbTable.Size = new System.Drawing.Size(77, 22);
            this.tsbTable.Text = "Définition";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(67, 22);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(67, 22);
            // 
            // txtQueryString
            // 
            this.txtQueryString.ContextMenuStrip = this.cmsCreateSQLVariable;
            this.txtQueryString.DecorationScheme = null;
            this.txtQueryString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQueryString.EnableAutoDragDrop = true;
            this.txtQueryString.Location = new System.Drawing.Point(3, 3);
            this.txtQueryString.Name = "txtQueryString";
            this.txtQueryString.Size = new System.Drawing.Size(467, 179);
            this.txtQueryString.TabIndex = 0;
            this.txtQueryString.Text = "";
            this.txtQueryString.TextChanged += new System.EventHandler(this.txtQueryString_TextChanged);
            // 
            // colonne
            // 
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.colonne.DefaultCellStyle = dataGridViewCellStyle3;
            this.colonne.HeaderText = "Terminé";
            this.colonne.Name = "colonne";
            this.colonne.ReadOnly = true;
            this.colonne.Width = 150;
            // 
            // type
            // 
            this.type.HeaderText = "Type";
            this.type.Items.AddRange(new object[] {
            string.Empty,
            "Boolean",
            "Byte",
            "Char",
            "Double",
            "Integer"});
            this.type.Name = "Type";
            // 
            // FrmCreateSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 475);
            this.Controls.Add(this.scCreateSQL);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msToolbarOptions;
            this.Name = "FrmQuerySql";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmQuerySQL";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmCreatSQL_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCreatSQL_FormClosing);
            this.cmsShema.ResumeLayout(false);
            this.cmsCreateSQLTable.ResumeLayout(false);
            this.scShema.Panel1.ResumeLayout(false);
            this.scShema.Panel2.ResumeLayout(false);
            this.scShema.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabQuery.ResumeLayout(false);
            this.tpRequest.ResumeLayout(false);
            this.cmsCreateSQLVariable.ResumeLayout(false);
            this.tpVariable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVariable)).EndInit();
            this.tpDefinition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVarRetour)).EndInit();
            this.tpSql.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultat)).EndInit();
            this.cmsResult.ResumeLayout(false);
            this.msToolbarOptions.ResumeLayout(false);
            this.msToolbarOptions.PerformLayout();
            this.scCreateSQL.Panel1.ResumeLayout(false);
            this.scCreateSQL.Panel1.PerformLayout();
            this.scCreateSQL.Panel2.ResumeLayout(false);
            this.scCreateSQL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Charger la connexion
        /// </summary>
        public void LoadDatabaseDetails()
        {
            // Returns nothing; the result shows in the tree or in a message. Loading hits the
            // database only when the connection string differs from the last one loaded and is not
            // empty. Otherwise the previous manager and its model come back with an "Ok" status,
            // so reselecting the same connection costs no round trip.
            try
            {
                //On charge la connexion
                string sExecLoadDatabaseDetails = string.Empty;

                //S'il y a eu un changement de connexion
                if (currentConnexion.ConnectionString != _currentConnectionold.ConnectionString
                    && currentConnexion.ConnectionString != String.Empty)
                {
                    // Returns "Ok" or an error text, which the error message shows.
                    sExecLoadDatabaseDetails = connexManager.ExecLoadDatabaseDetails(currentConnexion);
                }
                else
                {
                    //On remet le connexManager courant
                    connexManager = _connexManagerold;
                    // An empty connection string also lands here and reuses whatever manager was
                    // loaded before.
                    sExecLoadDatabaseDetails = "Ok";
                }

                if (sExecLoadDatabaseDetails == "Ok")
                {
                    LoadTablesAndViews();
                    // Expanding the root raises tvShema_BeforeExpand; on the form's first
                    // expansion that loads the details once more, while Go is false.
                    tvShema.TopNode.Expand();
                    // FirstNode is tnTables, the first folder added by CreateDatabasesNode.
                    tvShema.TopNode.FirstNode.Expand();
                    // Remembered only on success, so a failed load is retried the next time the
                    // same connection is chosen.
                    _currentConnectionold = currentConnexion;
                    _connexManagerold = connexManager;
                }
                else
                {
                    // A failed load leaves the tree empty, not showing the previous schema.
                    tvShema.Nodes.Clear();
                    MessageBox.Show("Connection " + currentConnexion.IdConnexion + " is : " + currentConnexion.Type + " : " + sExecLoadDatabaseDetails, "Chargement de schema", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
            catch (Exception ex)
            {
                // Forgetting the remembered connection means the next call no longer matches and
                // loads again; the connection in the list keeps its string.
                _currentConnectionold = new ConnexionSQL();
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Registers the image keys used by the tree: "table" and "view" match
        /// DbModelTable.ObjectType, and the column keys match what GetColumnImageKey produces.
        /// </summary>
        private void FillImageList()
        {
            imlShema.Images.Add("table", ImagesData.table);
            imlShema.Images.Add("database", ImagesData.database);
            imlShema.Images.Add("column", ImagesData.column);
            imlShema.Images.Add("table_multiple", ImagesData.table_multiple);
            imlShema.Images.Add("view_multiple", ImagesData.view_multiple);
            imlShema.Images.Add("view", ImagesData.view);
            imlShema.Images.Add("key", ImagesData.key);
            imlShema.Images.Add("key_go_disabled", ImagesData.key_go_disabled);
            imlShema.Images.Add("key_go", ImagesData.key_go);
            imlShema.Images.Add("column_row_version", ImagesData.column_row_version);
        }

        /// <summary>
        /// Charger l'arborescence des Tables et des Vues
        /// </summary>
        private void LoadTablesAndViews()
        {
            // The tree is rebuilt from scratch; the new root has the two folders but no
            // "Loading..." placeholder.
            tvShema.Nodes.Clear();

            TreeNode databases = CreateDatabasesNode();
            // Hovering the root shows the model's connection string.
            databases.ToolTipText = connexManager.Model.ConnectionString;

            foreach (DbModelTable item in connexManager.Model.Tables)
            {
                // CreateTable files each object by its ObjectType, not by the list it came from.
                CreateTable(item);
            }
            foreach (DbModelTable item in connexManager.Model.Views)
            {
                CreateTable(item);
            }

            // The root joins the tree only after every table and view node is built under it.
            tvShema.Nodes.Add(databases);
        }

        /// <summary>
        /// Builds one node for a table or view with a child per column. Name holds the raw table
        /// name, which the table menu items and drags read; Tag holds the model object for type
        /// checks.
        /// </summary>
        private void CreateTable(DbModelTable table)
        {
            TreeNode tableNode = new TreeNode(table.Name);
            tableNode.Name = table.Name;
            tableNode.ImageKey = table.ObjectType;
            tableNode.SelectedImageKey = table.ObjectType;
            tableNode.ContextMenuStrip = cmsCreateSQLTable;
            tableNode.Tag = table;

            foreach (DbModelColumn column in table.Columns)
            {
                // The checked name is only the provisional text; GetColumnNodeText replaces it
                // below.
                string sText = reqManager.CheckName(column.Name);
                TreeNode columnNode = new TreeNode(sText);
                // Name keeps the raw column name; tvShema_ItemDrag quotes it through CheckName
                // when dragging.
                columnNode.Name = column.Name;
                string sImageKey = GetColumnImageKey(column);
                columnNode.ImageKey = sImageKey;
                columnNode.SelectedImageKey = sImageKey;

                columnNode.ContextMenuStrip = cmsCreateSQLView;

                columnNode.Tag = column;

                // Final node text: the column's full name and type summary.
                columnNode.Text = GetColumnNodeText(column);
                columnNode.ToolTipText = GetColumnToolTipText(table, column);

                tableNode.Nodes.Add(columnNode);
            }

            // Only the ObjectType values "table" and "view" are placed; any other value leaves the
            // node out of the tree.
            switch (table.ObjectType)
            {
                case "table":
                    tnTables.Nodes.Add(tableNode);
                    break;
                case "view":
                    tnViews.Nodes.Add(tableNode);
                    break;
            }
        }

        /// <summary>
        /// Builds the "database" root with empty table and view folders and, as a side effect,
        /// points tnTables and tnViews at these new folders.
        /// </summary>
        private TreeNode CreateDatabasesNode()
        {
            TreeNode databasesNode = new TreeNode("database");
            databasesNode.ImageKey = "database";
            databasesNode.SelectedImageKey = "database";
            // Only the root carries the "Charger" menu.
            databasesNode.ContextMenuStrip = cmsShema;
            databasesNode.Tag = Tag_Databases;

            tnTables = new TreeNode("table_multiple");
            tnTables.ImageKey = "table_multiple";
            tnTables.SelectedImageKey = "table_multiple";
            tnTables.Tag = Tag_Tables;

            tnViews = new TreeNode("view_multiple");
            tnViews.ImageKey = "view_multiple";
            tnViews.SelectedImageKey = "view_multiple";
            tnViews.Tag = Tag_Views;

            databasesNode.Nodes.Add(tnTables);
            databasesNode.Nodes.Add(tnViews);

            return databasesNode;
        }

        /// <summary>
        /// Lets the caller add its own items to the table context menu.
        /// </summary>
        public ContextMenuStrip TableMenu
        {
            get { return cmsCreateSQLTable; }
        }

        private string GetColumnImageKey(DbModelColumn column)
        {
            string temp = column.ObjectType;

            // A row-version column gets the "_row_version" suffix. Otherwise a key gives "key", a
            // foreign key "key_go" when it is also a key and "key_go_disabled" when not. The key
            // must match a name registered in FillImageList, or the node is drawn with no image.
            if (column.IsRowVersion)
            {
                temp += "_row_version";
            }
            else
            {
                if (column.IsKey)
                {
                    temp = "key";
                }
                // Tested after the key check, so for a key that also references another table
                // "key_go" replaces "key".
                if (column.ForeignKeyReference != null)
                {
                    temp = column.IsKey ? "key_go" : "key_go_disabled";
                }
            }
            return temp;
        }

        /// <summary>
        /// Flags are appended in a fixed order. A key, auto-increment column gives the table's full
        /// name, a dot, the checked column name, then " PK IDENTITY"; a foreign key adds " FK: "
        /// with the referenced table and column.
        /// </summary>
        private string GetColumnToolTipText(DbModelTable table, DbModelColumn column)
        {
            string name = reqManager.CheckName(column.Name);
            string temp = table.FullName + "." + name;

            if (column.IsKey) temp += " PK";
            if (column.IsAutoIncrement) temp += " IDENTITY";
            if (column.ForeignKeyReference != null)
            {
                temp += string.Format(" FK: {0} ({1})", column.ForeignKeyReference.ReferenceTable.FullName, column.ForeignKeyReference.ReferenceColumn.Name);
            }
            if (column.IsReadOnly) temp += " READONLY";

            return temp;
        }

        /// <summary>
        /// A column whose FullName is Id and whose type summary is int shows as "Id        (int)";
        /// suffix stays empty in both paths.
        /// </summary>
        private string GetColumnNodeText(DbModelColumn column)
        {

            string suffix = string.Empty;
            if (column.ForeignKeyReference == null)
            {
                suffix = "";
            }

            // Eight spaces separate the name from the parenthesised type so the type stands apart
            // in the tree.
            return column.FullName + "        (" + column.DbType.Summary + suffix + ")";
        }
        #endregion

        #region Evenements du Formulaire

        /// <summary>
        /// Runs once, from Load, and sets the state before any connection: SQL highlighting on, the
        /// editor and most menus disabled until tsmExecuterReqBatch_Click re-enables them after a
        /// connection loads.
        /// </summary>
        private void tsmCharger_Click()
        {
            txtQueryString.DecorationScheme = Decorations.DecorationSchemes.SQL;
            // Appended rather than assigned, so the tooltip gains ": F5" once per call.
            tsmExecTable.ToolTipText += (": F5");
            tsmExecTable2.ToolTipText = tsmExecTable.ToolTipText;
            txtQueryString.Enabled = false; //On desactive le textbox
            tscMultiConn.Enabled = false; // false la liste déroulante de connexion
            DesactiverEdition();
            tsmFermer2.Enabled = false;
            cmsCreateSQLVariable.Enabled = false;
            toolStripMenuItem3.Enabled = false;
            cmsResult.Enabled = false;

            this.Text = "FrmCreateSQL (Tasks Failed)";

            //Si les variables de retour ne sont pas activées, on retire l'onglet des colonnes
            if (ActiverVarRetour == false)
            {
                // Removal is by position: index 2 is the Colonnes tab in the order
                // InitializeComponent adds the pages (Définition, Variables, Colonnes, Sql).
                tabQuery.TabPages.RemoveAt(2);
            }

            //On charge la requête s'elle existe
            txtQueryString.Text = Requete;

            // Same rule as txtQueryString_TextChanged: the execution items are enabled only while
            // the editor has text.
            if (txtQueryString.Text == string.Empty)
            {
                DesactiverExecution();
            }
            else
            {
                ActiverExecution();
            }
        }

        /// <summary>
        /// Returns the connection list in its serialized string form.
        /// </summary>
        public string ChaineConnexion()
        {
            return ListeConnexions.serialiserString();
        }
        /// <summary>
        /// Loads the connection list from a serialized string; ChargeConnexion can then open it.
        /// </summary>
        public void ChaineConnexion(string valeur)
        {
            ListeConnexions.serialiserString(valeur);
        }

        /// <summary>
        /// Public path for a caller that already filled ListeConnexions: lists the connections,
        /// loads the first one's schema and enables the menus. It reads ListeConnexions[0], so the
        /// list must hold at least one connection.
        /// </summary>
        public void ChargeConnexion()
        {
            Charger_ListeConn();
            currentConnexion = ListeConnexions[0];
            LoadDatabaseDetails();
            tsmExecuterReqBatch_Click();
            tscMultiConn.Enabled = true;
            txtQueryString.Enabled = true;
        }

        /// <summary>
        /// Gathers connection parameters, then opens them and loads the first connection's schema.
        /// With supplied parameters both ways of asking are skipped. Errors in the
        /// single-connection branch and in the opening step are caught without a message, leaving
        /// the form as it was.
        /// </summary>
        private void ImplicitConnexion()
        {
            if (ActiverMultiConnexion == true)
            {
                MyLibrary.QuerySQL.FrmConnexion frmConnexion = new MyLibrary.QuerySQL.FrmConnexion(ParametresConnexions); //On crée un objet qui contient la fenêtre de connexion
                try
                {
                    //if the form is not in conditionnal Mode
                    if (ActiverFournirConnexion == false)
                    {

                        frmConnexion.ShowDialog();
                        // The dialog's result replaces the parameters passed in.
                        ParametresConnexions = frmConnexion.Connexion;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("Vérifier les parametres de Connexion avant la creation de la table en SQL Server \n" + e.Message + "", "EcrireDb", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                this.Text = "FrmCreateSQL (Trying Simple Connection)";
                try
                {
                    //S'il n'a pas reçu de chaine par le constructeur vide
                    if (ActiverFournirConnexion == false)
                    {
                        // A single connection replaces any earlier parameters.
                        ParametresConnexions.Clear();
                        ParametresConnexions.Add(connexManager.MonoConnect());
                    }
                }
                catch (Exception)
                {
                }
            }

            try
            {
                // With no parameters nothing is opened and the form keeps its previous connection.
                if (ParametresConnexions.Count > 0)
                {
                    ListeConnexions = connexManager.TypeConnecter(ParametresConnexions); //On ouvre les connexions

                    // Setting SelectedIndex to 0 raises tscMultiConn_SelectedIndexChanged; on the
                    // first load the combo is still disabled, so only the call below loads the
                    // schema. On a reload both load, and the second finds the same connection
                    // string and reuses the manager.
                    Charger_ListeConn();

                    currentConnexion = ListeConnexions[0];
                    LoadDatabaseDetails();
                    tsmExecuterReqBatch_Click();
                    tscMultiConn.Enabled = true;
                    txtQueryString.Enabled = true;
                    // Cleared so a later "Charger" asks for connections instead of reusing the
                    // supplied ones.
                    ActiverFournirConnexion = false;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Switches the shown schema to the connection picked in tscMultiConn, using the same index
        /// into ListeConnexions.
        /// </summary>
        private void tsmChargerMulti_Click()
        {
            if (tscMultiConn.Enabled == true)
            {
                currentConnexion = ListeConnexions[tscMultiConn.SelectedIndex];
                LoadDatabaseDetails();
            }
        }

        /// <summary>
        /// Item text has the form "Conn: &lt;id&gt; is : &lt;type&gt;". SelectedIndex = 0 needs at
        /// least one connection in the list.
        /// </summary>
        private void Charger_ListeConn()
        {
            tscMultiConn.Items.Clear(); //on vide les elements de ligne de combobox

            //On ajoute le nom des connexions à comboPass
            foreach (ConnexionSQL objConnexion in ListeConnexions)
            {
                tscMultiConn.Items.Add("Conn: " + objConnexion.IdConnexion + " is : " + objConnexion.Type);
            }
            tscMultiConn.ToolTipText = "Les connexions disponibles";
            tscMultiConn.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs the editor's query on the selected connection. Grid values are saved before the
        /// variables are parsed again, so typed values survive and new variables get rows. If
        /// VerifierVariable rejects ParametreEntre, the Variables tab is shown for the missing
        /// values instead of running.
        /// </summary>
        private void tsmValider_Click()
        {
            string strErreur = string.Empty;

            int indCnx = tscMultiConn.SelectedIndex;
            try
            {
                // values typed in the Variables grid are kept before it is loaded again
                tsmEnregVar_Click();
                tsmChargerVar_Click();

                //On vérifie que la requête contient Des variables et On les remplaces
                if (reqManager.VerifierVariable(ParametreEntre))
                {
                    //On insère les variables
                    Requete = reqManager.GetQuery(txtQueryString.Text, ParametreEntre);
                    //On detecte le type de la requête
                    TypeRequete = reqManager.DetecterTypeRequete(Requete);
                    //If the request is a select query
                    if (TypeRequete == "Select")
                    {
                        // A Select is loaded into connexManager.DS; edits made to the bound grid
                        // can then be sent with tsmSubmiter_Click.
                        string sRetour = connexManager.GetSelectQueryAlterableResult(ListeConnexions[indCnx], Requete);
                        if (sRetour == "Ok")
                        {
                            // Only the first table of the result set is shown.
                            dgvResultat.DataSource = connexManager.DS.Tables[0];
                        }
                        else
                        {
                            MessageBox.Show("la Requête " + Requete + " : " + sRetour, "Execution de Requête", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        //On execute la requête
                        strErreur = connexManager.GetQueryResult(ListeConnexions[indCnx], Requete);

                        if (strErreur == "Ok")
                        {
                            MessageBox.Show("Execution Réussie de Requete \n" + Requete, "Execution de Requête", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("la Requête " + Requete + "a échoué  \n Erreur : " + strErreur, "Execution de Requête", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    tabQuery.SelectedTab = tpVariable;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur de Variable " + ex.Message + "", "Execution de Requête", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sends the changes made in connexManager.DS back to the selected connection; the manager
        /// returns "Ok" or an error text.
        /// </summary>
        private void tsmSubmiter_Click()
        {
            string strErreur = connexManager.SubmitChangesToDb(ListeConnexions[tscMultiConn.SelectedIndex]);

            if (strErreur == "Ok")
            {
                MessageBox.Show("Mise à jour effectuée", "Mise à jour en Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Mise à jour échouée " + strErreur, "Mise à jour en Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a new Select builder for the table; on OK it becomes frmHerite, so "Explicit" can
        /// reopen it, and its query replaces the editor text.
        /// </summary>
        private void tsmCreater_Click(string var)
        {
            DialogResult result = DialogResult.None;
            FrmReqSelect frmReqSelect = new FrmReqSelect();
            frmReqSelect.ConnexManager = connexManager;
            frmReqSelect.NomTable = var;
            frmReqSelect.CurrentConnexion = ListeConnexions[tscMultiConn.SelectedIndex];
            result = frmReqSelect.ShowDialog();
            if (result == DialogResult.OK)
            {
                frmHerite = frmReqSelect;
                txtQueryString.Clear();
                txtQueryString.Text = frmReqSelect.Requete;

                ActiverEdition();
            }
        }

        /// <summary>
        /// Same as the Select overload for INSERT, UPDATE or DELETE; unlike it, no connection is
        /// handed to this builder.
        /// </summary>
        private void tsmCreater_Click(string var, string type)
        {
            DialogResult result = DialogResult.None;
            FrmReqInsUpDel frmReqInsUpDel = new FrmReqInsUpDel();
            frmReqInsUpDel.ConnexManager = connexManager;
            frmReqInsUpDel.NomTable = var;
            frmReqInsUpDel.TypeRequete = type;
            result = frmReqInsUpDel.ShowDialog();
            if (result == DialogResult.OK)
            {
                frmHerite2 = frmReqInsUpDel;
                txtQueryString.Clear();
                txtQueryString.Text = frmReqInsUpDel.Requete;
                ActiverEdition();
            }
        }

        /// <summary>
        /// Resets the query and results: the DataSet's tables are dropped, its pending changes
        /// rejected, and the grid rebound to the empty DataSet; "Explicit" is disabled until a
        /// builder produces a new query.
        /// </summary>
        private void tsmEffacer_Click()
        {
            txtQueryString.Clear();
            Requete = String.Empty;
            connexManager.DS.Tables.Clear();
            connexManager.DS.RejectChanges();
            dgvResultat.DataSource = connexManager.DS;
            DesactiverEdition();
        }

        //Charger les variables de la requête
        private void tsmChargerVar_Click()
        {
            //On charge les variables
            ParametreEntre = reqManager.AjouterVariables(txtQueryString.Text, ParametreEntre);
            //s'il y a un parametres, on les affiches
            if (ParametreEntre.Count > 0)
            {
                //on charge les variables à remplir
                tscVariable_Click();
            }
        }
        /// <summary>
        /// Rebuilds the Variables grid in the dictionary's enumeration order. The grid is emptied
        /// first and cannot add rows itself, so the row just added is row i.
        /// </summary>
        private void tscVariable_Click()
        {
            //S'il y a des anciennes variables, on les effacent
            tsmEffacerVar_Click();

            //on ajoute les autres variables dans la datagridview
            int i = 0;
            foreach (KeyValuePair<string, string> item in ParametreEntre)
            {
                dgvVariable.Rows.Add();
                dgvVariable.Rows[i].Cells["VarName"].Value = item.Key;
                dgvVariable.Rows[i].Cells["VarValue"].Value = item.Value;
                i += 1;
            }
        }
        /// <summary>
        /// Copies typed values back into ParametreEntre by row; it relies on the grid having been
        /// built from ParametreEntre by tscVariable_Click so that row i exists for each entry. A
        /// row with no value keeps the previous value.
        /// </summary>
        private void tsmEnregVar_Click()
        {
            //On parcourt le DataGridView
            string sVarName = string.Empty;
            if (dgvVariable.Rows.Count > 0)
            {
                for (int i = 0; i < ParametreEntre.Count; i++)
                {
                    //Le nom des variables et les valeurs
                    if (dgvVariable.Rows[i].Cells["VarValue"].Value != null)
                    {
                        sVarName = dgvVariable.Rows[i].Cells["VarName"].Value.ToString();
                        //On ajoute dans la liste des variables
                        ParametreEntre[sVarName] = dgvVariable.Rows[i].Cells["VarValue"].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the Sql tab. With no saved types, the columns come from the INSERT text with an
        /// empty type each; once types are saved, the saved pairs are shown whatever the editor now
        /// holds.
        /// </summary>
        private void tsbtVarSql_Click()
        {
            Dictionary<string, string> colonnes = new Dictionary<string, string>();
            ReqManager re = new ReqManager();

            dgvSql.Rows.Clear();
            
            if (VarType.Count == 0)
            {
                colonnes = re.GetColumnsFromInsertQuery(txtQueryString.Text);

                foreach (var item in colonnes)
                {
                    // string.Empty is the first choice of the Type column, so the empty cell is a
                    // valid value.
                    dgvSql.Rows.Add(item.Key, string.Empty);
                }
            }
            else
            {
                foreach (var item in VarType)
                {
                    dgvSql.Rows.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// All or nothing: types are kept only if every row has one. Rows A=Integer and B left
        /// empty give an empty VarType.
        /// </summary>
        private void EnregistrerVarType()
        {
            // The Sql tab not opened leaves its grid empty: the types given stay.
            if (dgvSql.RowCount == 0) return;
            VarType.Clear();
            for (int i = 0; i < dgvSql.RowCount; i++)
            {
                if (dgvSql.Rows[i].Cells["Type"].Value.ToString() != "")
                {
                    VarType.Add(dgvSql.Rows[i].Cells["colonne"].Value.ToString(), dgvSql.Rows[i].Cells["Type"].Value.ToString());
                }
                else
                {
                    VarType.Clear();
                    break;
                }
            }
        }

        /// <summary>
        /// Saves the return names by position, only for a Select.
        /// </summary>
        private void EnregistrerVarRetour()
        {
            //On vérifie si la requête est un Select
            // The Colonnes tab not opened leaves its grid empty: the names given stay.
            if (reqManager.DetecterTypeRequete(reqManager.EpurerChaineCommentaire(txtQueryString.Text)) == "Select" && dgvVarRetour.RowCount > 0)
            {
                VarRetour.Clear();
                for (int i = 0; i < dgvVarRetour.RowCount; i++)
                {
                    VarRetour.Add(dgvVarRetour.Rows[i].Cells["nomChamp"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds the Colonnes grid from the Select's columns; each name comes from VarRetour at
        /// the same position, else the column's own name. Columns a, b, c with VarRetour [x] give
        /// x, b, c.
        /// </summary>
        private void ChargerVarRetour()
        {
            if (ActiverVarRetour == true)
            {
                EffacerVarRetour();
                //On vérifie si la requête est un Select
                if (reqManager.DetecterTypeRequete(reqManager.EpurerChaineCommentaire(txtQueryString.Text)) == "Select")
                {
                    string[] colonnes = reqManager.GetColumnsFromSelectQuery(txtQueryString.Text);
                    int i = 0;
                    foreach (string nomColonne in colonnes)
                    {
                        dgvVarRetour.Rows.Add();
                        dgvVarRetour.Rows[i].Cells["nom_obj"].Value = nomColonne;
                        if (VarRetour.Count > i)
                        {
                            dgvVarRetour.Rows[i].Cells["nomChamp"].Value = VarRetour[i];
                        }
                        else
                        {
                            dgvVarRetour.Rows[i].Cells["nomChamp"].Value = nomColonne;
                        }
                        i += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Removes from the last row down so the remaining indices stay valid.
        /// </summary>
        private void tsmEffacerVar_Click()
        {
            //On supprime du datagridview
            for (int i = dgvVariable.RowCount - 1; i >= 0; i--)
            {
                dgvVariable.Rows.RemoveAt(i);
            }
        }

        private void EffacerVarRetour()
        {
            // the name being typed is kept before the rows go
            dgvVarRetour.CurrentCell = null;
            // Removes from the last row down so the remaining indices stay valid.
            for (int i = dgvVarRetour.RowCount - 1; i >= 0; i--)
            {
                dgvVarRetour.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Marks the query as coming from a builder and enables both "Explicit" items.
        /// </summary>
        private void ActiverEdition()
        {
            Updated = true;
            explicitCreateSelectToolStripMenuItem.Enabled = true;
            explicitCreateSelectToolStripMenuItem1.Enabled = true;
        }

        private void DesactiverEdition()
        {
            Updated = false;
            explicitCreateSelectToolStripMenuItem.Enabled = false;
            explicitCreateSelectToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// The execution items come in pairs, one in the editor's context menu and one under
        /// "Avancé".
        /// </summary>
        private void ActiverExecution()
        {
            tsmExecTable.Enabled = true;
            tsmExecTable2.Enabled = true;
            exécuterLaRequêteToolStripMenuItem.Enabled = true;
            exécuterLaRequêteToolStripMenuItem1.Enabled = true;
        }

        private void DesactiverExecution()
        {
            tsmExecTable.Enabled = false;
            tsmExecTable2.Enabled = false;
            exécuterLaRequêteToolStripMenuItem.Enabled = false;
            exécuterLaRequêteToolStripMenuItem1.Enabled = false;
        }

        /// <summary>
        /// Reopens the last accepted builder (IsNewForm false) on the existing query. A form closed
        /// after ShowDialog is hidden, not disposed, so the same instance can be shown again. The
        /// type is read from the raw text, comments included.
        /// </summary>
        private void ExplicitCreateSelect()
        {
            DialogResult result = DialogResult.None;
            if (Updated)
                try
                {
                    TypeRequete = reqManager.DetecterTypeRequete(txtQueryString.Text);
                    if (TypeRequete == "Select")
                    {
                        frmHerite.IsNewForm = false;

                        frmHerite.CurrentConnexion = ListeConnexions[tscMultiConn.SelectedIndex];
                        result = frmHerite.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtQueryString.Clear();
                            txtQueryString.Text = frmHerite.Requete;
                            ActiverEdition();
                        }
                    }
                    else
                    {
                     
                        frmHerite2.TypeRequete = TypeRequete;
                        frmHerite2.IsNewForm = false;
                        result = frmHerite2.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            txtQueryString.Clear();
                            txtQueryString.Text = frmHerite2.Requete;
                            Updated = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// "Implicit": parses the current text, stripped of comments, into a new builder
        /// (IsBuildingFromQuery); on OK that builder replaces the stored one and its regenerated
        /// query replaces the editor text.
        /// </summary>
        private void tsmExecTable_Click()
        {
            Requete = reqManager.EpurerChaineCommentaire(txtQueryString.Text);
            TypeRequete = reqManager.DetecterTypeRequete(Requete);
            DialogResult result;
            if (TypeRequete == "Select")
            {
                result = DialogResult.None;
                FrmReqSelect frmReqSelect = new FrmReqSelect();
                frmReqSelect.ConnexManager = connexManager;
                frmReqSelect.IsBuildingFromQuery = true;
                frmReqSelect.Requete = Requete;
                frmReqSelect.CurrentConnexion = ListeConnexions[tscMultiConn.SelectedIndex];
                result = frmReqSelect.ShowDialog();
                if (result == DialogResult.OK)
                {
                    frmHerite = frmReqSelect;
                    txtQueryString.Clear();
                    txtQueryString.Text = frmReqSelect.Requete;
                    ActiverEdition();
                }
            }
            else
            {
                result = DialogResult.None;
                FrmReqInsUpDel frmReqInsUpDel = new FrmReqInsUpDel();
                frmReqInsUpDel.ConnexManager = connexManager;
                frmReqInsUpDel.Requete = Requete;
                frmReqInsUpDel.IsBuildingFromQuery = true;
                frmReqInsUpDel.TypeRequete = TypeRequete;
                result = frmReqInsUpDel.ShowDialog();
                if (result == DialogResult.OK)
                {
                    frmHerite2 = frmReqInsUpDel;
                    txtQueryString.Clear();
                    txtQueryString.Text = frmReqInsUpDel.Requete;
                    ActiverEdition();
                }
            }
        }

        /// <summary>
        /// Starts a drag whose data is text the editor can accept, since it allows automatic drag
        /// and drop. A table gives its checked name. A column in a Select gives the checked table
        /// and column names joined by a dot, otherwise only the column name.
        /// </summary>
        private void tvShema_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = (TreeNode)e.Item;
            string sTexte = string.Empty;
            string sType = reqManager.DetecterTypeRequete(txtQueryString.Text);
            // Only tables, views and columns start a drag; the root and the folders do not.
            if (node.Tag is DbModelTable || node.Tag is DbModelColumn)
            {
                //Si le noeud n'est pas une table ou une vue, il s'agit d'une colonne
                if (node.Tag is DbModelColumn)
                {
                    if (sType == "Select")
                    {
                        // node.Parent.Text is the table name, because CreateTable gives table
                        // nodes their name as text.
                        sTexte = reqManager.CheckName(node.Parent.Text) + "." + reqManager.CheckName(node.Name.ToString());
                    }
                    else
                    {
                        sTexte = reqManager.CheckName(node.Name.ToString());
                    }
                }
                else
                {
                    sTexte = reqManager.CheckName(node.Name.ToString());
                }
                this.DoDragDrop(sTexte, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Hides the schema and tabs and moves the result grid into scCreateSQL.Panel2; adding a
        /// control to a new parent removes it from the old one.
        /// </summary>
        private void AfficherResultatSeul()
        {
            scShema.Visible = false;
            splitContainer1.Visible = false;
            scCreateSQL.Panel2.Controls.Add(dgvResultat);
        }

        private void AfficherShema()
        {
            // Moves the grid back under the tabs before showing them again.
            splitContainer1.Panel2.Controls.Add(dgvResultat);
            scShema.Visible = true;
            splitContainer1.Visible = true;
        }

        /// <summary>
        /// Re-enables the menus that tsmCharger_Click disabled; called once a connection has
        /// loaded.
        /// </summary>
        private void tsmExecuterReqBatch_Click()
        {
            //On active les menus
            tsmFermer2.Enabled = true;
            cmsCreateSQLVariable.Enabled = true;
            toolStripMenuItem3.Enabled = true;
            cmsResult.Enabled = true;
        }

        private void tsmCopierRequete_Click()
        {

            // Clipboard.SetText refuses an empty string, so an empty editor only clears the
            // clipboard.
            System.Windows.Forms.Clipboard.Clear();
            if (txtQueryString.Text != string.Empty)
                System.Windows.Forms.Clipboard.SetText(txtQueryString.Text);
        }

        private void tsmColler_Click()
        {
            // Paste replaces the whole editor text rather than inserting at the caret.
            txtQueryString.Clear();
            txtQueryString.Text = System.Windows.Forms.Clipboard.GetText();
        }

        private void tsmOuvrir_Click()
        {
            string sRetour = String.Empty;
            //On définit les boites de dialogues
            OpenFileDialog open1 = new OpenFileDialog();
            open1.Title = "Ouvrir une requête SQL";
            open1.Filter = "fichiers sql|*.txt";
            open1.InitialDirectory = Application.StartupPath;

            if (open1.ShowDialog() == DialogResult.OK)
            {
                // The reader signals failure through the returned text "Impossible de lire"; any
                // other result is loaded as the query.
                sRetour = reqManager.LireFichierSql(open1.FileName.ToString());
                if (sRetour == "Impossible de lire")
                {
                    MessageBox.Show("Ouverture du fichier impossible", "Enregistrement du fichier", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                    txtQueryString.Text = sRetour;
            }
        }
        private void tsmEnreg_Click()
        {
            string sRetour = String.Empty;
            //On définit les boites de dialogues
            SaveFileDialog save1 = new SaveFileDialog();
            save1.Title = "Enregistrer une requête SQL";
            save1.Filter = "fichiers sql|*.txt";
            save1.InitialDirectory = Application.StartupPath;

            //On propose d'enregistrer le fichier
            if (save1.ShowDialog() == DialogResult.OK)
            {
                // Returns "Ok" or an error text that is shown to the user.
                sRetour = reqManager.EcrireFichierSql(save1.FileName.ToString(), txtQueryString.Text);

                if (sRetour == "Ok")
                {
                    MessageBox.Show("Fichier enregistré", "Enregistrement du fichier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Enregistrement du fichier impossible " + sRetour, "Enregistrement du fichier", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Sets the initial state first so the menus are locked before any connection. Then fills
        /// the variable list (sorted by the combo) and, if the caller supplied parameters, connects
        /// at once.
        /// </summary>
        private void FrmCreatSQL_Load(object sender, EventArgs e)
        {
            tsmCharger_Click();
            foreach (var var in Variable)
            {
                tscVariable.Items.Add(var);
            }

            //Si la chaine de la connexion a été fournie, on ne la recharge pas à partir d'un fichier xml
            if (ActiverFournirConnexion == true)
            {
                if (ParametresConnexions.Count > 0)
                {
                    ImplicitConnexion();
                }
            }
            if (GennerationClass == false)
            {
                tsBGenClass.Visible = false;
            }
            else
            {
                tsBGenClass.Visible = true;
            }
        }
        private void FrmCreatSQL_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void tsmRafraichir_Click(object sender, EventArgs e)
        {
            ImplicitConnexion();
        }

        /// <summary>
        /// Only model objects implement IDbModelNamedObject; the root and folders, tagged with
        /// sentinels, are ignored.
        /// </summary>
        private void tvShema_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode selectedNode = e.Node;

            //Detecter le double click
            if (e.Button == MouseButtons.Left)
            {
                IDbModelNamedObject temp = selectedNode.Tag as IDbModelNamedObject;
                if (temp != null)
                {
                    tvShema_DoubleClick(temp.FullName);
                }
            }
        }

        private void tvShema_DoubleClick(string nom)
        {
        }

        /// <summary>
        /// On the first expansion of the root, loads the database details for currentConnexion once
        /// more. Go is set before the call so the nested Expand below does not repeat it. On
        /// failure the expansion is cancelled and Go stays true, so it is not retried.
        /// </summary>
        private void tvShema_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode sel = e.Node;
            if (sel != null && sel.Tag == Tag_Databases && !Go)
            {
                Go = true;
                string temp = connexManager.ExecLoadDatabaseDetails(currentConnexion);
                if (temp == "Ok" && tvShema.Nodes.Count > 0)
                {
                    tvShema.Nodes[0].Expand();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Selects the node under the cursor on any button, so the table menu items act on the
        /// right-clicked node.
        /// </summary>
        private void tvShema_MouseDown(object sender, MouseEventArgs e)
        {
            tvShema.SelectedNode = tvShema.GetNodeAt(e.X, e.Y);
        }

        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            tsmEffacer_Click();
        }

        private void tsmExecTable_Click(object sender, EventArgs e)
        {
            tsmExecTable_Click();
        }

        private void tscMultiConn_SelectedIndexChanged(object sender, EventArgs e)
        {
            tsmChargerMulti_Click();
        }

        private void selectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The raw table name from the node's Name is cleaned by EpurerTableSqlServer before
            // the builder gets it.
            tsmCreater_Click(reqManager.EpurerTableSqlServer(tvShema.SelectedNode.Name));
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmCreater_Click(reqManager.EpurerTableSqlServer(tvShema.SelectedNode.Name), "UPDATE");
        }

        private void ajouterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmCreater_Click(reqManager.EpurerTableSqlServer(tvShema.SelectedNode.Name), "INSERT");
        }

        private void supprimerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmCreater_Click(reqManager.EpurerTableSqlServer(tvShema.SelectedNode.Name), "DELETE");
        }

        private void tscVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focuses the editor, then replaces its selection, or inserts at the caret, with the
            // chosen variable.
            txtQueryString.Select();
            txtQueryString.SelectedText = tscVariable.Text;
        }

        private void txtQueryString_TextChanged(object sender, EventArgs e)
        {
            if (txtQueryString.Text == "")
            {
                DesactiverExecution();
            }
            else
            {
                ActiverExecution();
            }
        }

        /// <summary>
        /// Each tab refreshes its grid when selected. Typed variable values are saved only when
        /// Définition is selected or the query runs. The Colonnes tab sends the user back to
        /// Définition when return names are disabled.
        /// </summary>
        private void tabQuery_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Si l'onglet Parametres de la requête est sélectionné
            if (tabQuery.SelectedTab == tabQuery.TabPages["tpVariable"])
            {
                tsmChargerVar_Click();
            }

            //Si l'onglet de la requête est sélectionné
            if (tabQuery.SelectedTab == tabQuery.TabPages["tpRequest"])
            {
                tsmEnregVar_Click();
            }

            //Si l'onglet Sql est sélectionné
            if (tabQuery.SelectedTab == tabQuery.TabPages["tpSql"])
            {
                tsbtVarSql_Click();
            }

            //Si l'onglet de la variable de retour est sélectionné
            if (tabQuery.SelectedTab == tabQuery.TabPages["tpDefinition"])
            {
                if (ActiverVarRetour == true)
                {
                    ChargerVarRetour();
                }
                else
                    tabQuery.SelectedTab = tabQuery.TabPages["tpRequest"]; //On focalise le sur la requête
            }
        }

        /// <summary>
        /// Any edit resaves the whole VarRetour list from the grid, only for a Select.
        /// </summary>
        private void dgvVarRetour_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //On vérifie si la requête est un Select
            if (reqManager.DetecterTypeRequete(reqManager.EpurerChaineCommentaire(txtQueryString.Text)) == "Select")
            {
                VarRetour.Clear();
                for (int i = 0; i < dgvVarRetour.RowCount; i++)
                {
                    VarRetour.Add(dgvVarRetour.Rows[i].Cells["nomChamp"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Saves the types only when DetecterTypeRequete returns "UPDATE". Unlike
        /// EnregistrerVarType, empty types are stored; VarType.Add throws if two rows share a
        /// column name.
        /// </summary>
        private void dgvSql_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (reqManager.DetecterTypeRequete(reqManager.EpurerChaineCommentaire(txtQueryString.Text)) == "UPDATE")
            {
                VarType.Clear();
                for (int i = 0; i < dgvSql.RowCount; i++)
                {
                    VarType.Add(dgvSql.Rows[i].Cells["colonne"].Value.ToString(), dgvSql.Rows[i].Cells["Type"].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Handling the event keeps DataGridView from showing its default error dialog for values
        /// it cannot display.
        /// </summary>
        private void dgvResultat_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Submits the edited result rows to the database through tsmSubmiter_Click.
        /// </summary>
        private void tsmCopier_Click(object sender, EventArgs e)
        {
            tsmSubmiter_Click();
        }

        private void tsmResultOnly_Click(object sender, EventArgs e)
        {
            AfficherResultatSeul();
        }

        private void tsmShemaOnly_Click(object sender, EventArgs e)
        {
            AfficherShema();
        }

        private void ouvrirToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            tsmOuvrir_Click();
        }

        private void enregistrerSousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmEnreg_Click();
        }

        /// <summary>
        /// Hands the results to the caller: Requete gets the raw editor text with variables
        /// unsubstituted, and the return names and types are saved. Setting DialogResult closes the
        /// form when it was shown with ShowDialog.
        /// </summary>
        private void enregistrerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Requete = txtQueryString.Text;
            DialogResult = DialogResult.Cancel;
            if (ActiverVarRetour == true)
            {
                EnregistrerVarRetour();
            }
            EnregistrerVarType();
        }

        private void explicitCreateSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExplicitCreateSelect();
        }

        private void exécuterLaRequêteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmValider_Click();
        }

        private void collerLaRequeteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmColler_Click();
        }

        private void copierLaRequeteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsmCopierRequete_Click();
        }

        /// <summary>
        /// Asks cMyChaine.PositionChampsInsertSQL for a span around the caret. When one is
        /// reported, the whole text goes back to black and the span is colored blue; pos1 = 12 and
        /// pos2 = 20 color 8 characters.
        /// </summary>
        private void showQueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos1 = 0;
            int pos2 = 0;
            if (cMyChaine.PositionChampsInsertSQL(txtQueryString.Text, txtQueryString.SelectionStart, ref pos1, ref pos2))
            {
                txtQueryString.SelectAll();
                txtQueryString.SelectionColor = Color.Black;
                txtQueryString.DeselectAll();
                txtQueryString.Select(pos1, pos2 - pos1);
                txtQueryString.SelectionColor = Color.Blue;
            }
            else
            {
                txtQueryString.SelectAll();
                txtQueryString.SelectionColor = Color.Black;
                txtQueryString.DeselectAll();
            }
        }

        private void colonnesEtParamètresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing VarRetour first makes every row fall back to the column name parsed from
            // the query.
            VarRetour.Clear();
            ChargerVarRetour();
        }
        #endregion
    }
}
