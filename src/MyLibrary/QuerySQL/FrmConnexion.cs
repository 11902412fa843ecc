/*
 * Lets the user build an ordered list of database connections by dragging entries from a catalog
 * tree (treeConnexionDSN) onto a working tree (treeViewConnexion). The catalog holds fixed
 * provider entries plus the ODBC user and system DSNs grouped by driver. In the working tree each
 * connection is a root node: its Tag string names the kind, and its children hold the settings in
 * a fixed order. Double-clicks reopen the editors for those settings, and a right-click menu
 * deletes, moves or tests an entry. On Load the working tree is rebuilt from the shared Connexion
 * list, trying each connection and colouring failures red; OK flattens the tree back into that
 * list as the Tag followed by the child texts, joined by cConstCommande.SEPARATEUR. The tag
 * strings and child order used by the drop, edit, test, load and OK code must stay in step, and
 * the static saveTree and loadTree store a tree's root nodes in a binary file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Collections;

namespace MyLibrary.QuerySQL
{
	/// <summary>
	/// Description résumée de FrmConnexion.
	/// </summary>
    public class FrmConnexion : System.Windows.Forms.Form
    {

        #region "Déclarations" 
        /// <summary>
        /// Catalog tree on the left, filled by update_treeViewConnexion; it raises ItemDrag and
        /// NodeMouseDoubleClick but has no AllowDrop or DragDrop handler, so it is only a drag
        /// source.
        /// </summary>
        private System.Windows.Forms.TreeView treeConnexionDSN;
        /// <summary>
        /// Shared image list; the indices used in this file mostly follow one pattern: 2 for
        /// catalog leaves, 4 for connection roots and driver groups, 7 for server, database or file
        /// children, and 8 for user and password children.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Working tree on the right; node 0 is the localdsn node built in InitializeComponent and
        /// serves as the drop target for new connections, and every later root node is one
        /// connection.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewConnexion;
        /// <summary>
        /// Used to pick an .mdb file when an ODBC, Jet or ProvExpODBC entry is dropped, and when an
        /// existing DSNODBCACCESSse entry is edited.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Connection list shared with the caller: the constructor stores the caller's ArrayList
        /// reference, so the Clear and Add calls in btnOK_Click change the caller's object. Each
        /// element is one string: a kind tag followed by the setting values, joined by
        /// cConstCommande.SEPARATEUR.
        /// </summary>
        public ArrayList Connexion = new ArrayList();
        /// <summary>
        /// Shown by treeViewConnexion_MouseUp only over root nodes that carry one of the connection
        /// tags, so every handler on this menu works on a connection root.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem téléchargerOdbcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supprimerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Its handler moves the selected connection one place towards the top of the tree, and so
        /// earlier in the list that btnOK_Click writes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem baisserPrioritéToolStripMenuItem;
        /// <summary>
        /// Its handler swaps the selected connection with the one after it, moving it one place
        /// further down.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem augmenterPrioritéToolStripMenuItem;
        /// <summary>
        /// Its handler opens the selected connection once with the driver class that matches its
        /// Tag and reports the result in a message box.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem testerConnexionToolStripMenuItem;
        /// <summary>
        /// Second .mdb picker, used when editing existing Jet and ProvExpODBC entries.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog2;


        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keeps the caller's list so that Load can show the saved connections and OK can write the
        /// edited set back into the same object.
        /// </summary>
        public FrmConnexion(ArrayList c)
        {
            Connexion = c;
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();   
        }

        /// <summary>
        /// Connexion keeps its initializer, an empty ArrayList, so Load shows no saved connection
        /// and the result of OK is only reachable through the public field.
        /// </summary>
        public FrmConnexion()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }
        #endregion


        #region "Gestion du TreeView des sources de données ODBC RDBMS"

        /// <summary>
        /// Wired to treeConnexionDSN.ItemDrag; the catalog TreeNode itself is the drag payload,
        /// which treeViewConnexion_DragDrop reads back with GetData(typeof(TreeNode)).
        /// </summary>
        private void treeViewConnexion_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            //Définit le node en cours de déplacement
            TreeNode newNode;
            newNode = (TreeNode)e.Item;
            //Définit les drag et drop présents et les effets qui peuvent être utilisés
            this.DoDragDrop(newNode, DragDropEffects.All);
        }

        /// <summary>
        /// Turns a catalog node dropped on the working tree into a new connection root, or
        /// refreshes an existing DSN connection. Dropping on localdsn creates a root whose Tag and
        /// children depend on the dragged node's text, or on its DSNODBC32 Tag for a DSN. Dropping
        /// on an existing DSN connection only replaces its settings.
        /// </summary>
        private void treeViewConnexion_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            //Définit le node dans lequel ca sera droppé 
            TreeNode targetNode = treeViewConnexion.GetNodeAt(treeViewConnexion.PointToClient(new Point(e.X, e.Y)));
            // A drop over empty space, below the last node, hits no node and is ignored.
            if (targetNode == null)
            {
                return;
            }

            //si le node cible n'est pas à la racine met à jour targetNode pour devenir le node parent 
            if (targetNode.Level > 0)
            {
                // Working-tree roots only have leaf children, so one step up always reaches the
                // connection root or localdsn; dropping on a setting line behaves like dropping on
                // its connection.
                targetNode = targetNode.Parent;
            }

            //Définit le node qui sera droppé
            TreeNode newNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

            //Si le node est à la racine on peut ajouter facilement le type RDBMS 
            //et les noeuds enfants server, table, user, password en fonction du type RDBMS
            TreeNode n, t1;
            // After the step up the target is a root, and index 0 is localdsn; the move handlers
            // never place another node at index 0, so only localdsn creates new connections.
            if (targetNode.Index == 0)
            {
                // The cases match the exact texts of the catalog leaves built in
                // update_treeViewConnexion; a dragged node that matches no case and is not a DSN
                // adds nothing.
                switch (newNode.Text)
                { 
                    // SQLOLEDB entry: one child holding the string returned by
                    // cSQLoledb.sqloledbWin(), which NodeMouseClick later passes back to
                    // sqloledbWin for editing and which the test and load code use as the whole
                    // connection argument.
                    case "OLE DB : SQLOLEDB => Microsoft OLE DB Provider for SQL Server":
                        cSQLoledb cSQLoledb;
                        cSQLoledb = new cSQLoledb();
                        n = treeViewConnexion.Nodes.Add("OLE DB");
                        n.Tag = "DSNOLESQLOLEDB";
                        n.ImageIndex = 4; n.SelectedImageIndex = 4;
                        TreeNode t3;
                        t3 = n.Nodes.Add(cSQLoledb.sqloledbWin());
                        t3.ImageIndex = 7; t3.SelectedImageIndex = 7;
                        break;
                    // This catalog leaf is a link: it opens the page named in startInfo.FileName
                    // through the shell and adds no connection.
                    case "oledb, le plus puissant des ADO DB":
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.FileName = "http://www.easysoft.com/products/data_access/odbc_bridge/index.html";
                        startInfo.UseShellExecute = true;
                        Process.Start(startInfo);
                        break;
                    // The SQL Server form is shown modally and the node is built after it closes
                    // from whatever Server, Table, User, Password and UIS values the form holds;
                    // its DialogResult is not checked.
                    case "SQL Server":
                        FrmSQLserver FrmSqlServer = new FrmSQLserver();
                        FrmSqlServer.ShowDialog();
                        n = treeViewConnexion.Nodes.Add("SQL Server");
                        n.ImageIndex = 4; n.SelectedImageIndex = 4;
                        t1 = n.Nodes.Add(FrmSqlServer.Server);
                        t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                        t1 = n.Nodes.Add(FrmSqlServer.Table);
                        t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                        // UIS picks the layout: false gives four children (server, table, user,
                        // password) and the DSNSQLSERVERuidpasswd tag, true gives two children and
                        // DSNSQLSERVERuis. The double-click editor, the test and the load code
                        // index the children by these counts.
                        if (!FrmSqlServer.UIS)
                        {
                            t1 = n.Nodes.Add(FrmSqlServer.User);
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                            t1 = n.Nodes.Add(FrmSqlServer.Password);
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                            n.Tag = "DSNSQLSERVERuidpasswd";
                        }
                        else { n.Tag = "DSNSQLSERVERuis"; }
                        FrmSqlServer.Close();
                        break;
                    // MySQL: always four children in the order server, table, user, password,
                    // which is also the order of the parameters that the test and load code read
                    // back.
                    case "MySQL":
                        FrmMySQL FrmMySQL = new FrmMySQL();
                        FrmMySQL.ShowDialog();
                        n = treeViewConnexion.Nodes.Add("MySQL");
                        n.ImageIndex = 4; n.SelectedImageIndex = 4;
                        TreeNode t17;
                        t17 = n.Nodes.Add(FrmMySQL.Server);
                        t17.ImageIndex = 7; t17.SelectedImageIndex = 7;
                        t17 = n.Nodes.Add(FrmMySQL.Table);
                        t17.ImageIndex = 7; t17.SelectedImageIndex = 7;
                        t17 = n.Nodes.Add(FrmMySQL.User);
                        t17.ImageIndex = 8; t17.SelectedImageIndex = 8;
                        t17 = n.Nodes.Add(FrmMySQL.Password);
                        t17.ImageIndex = 8; t17.SelectedImageIndex = 8;
                        n.Tag = "DSNMySQL";
                        FrmMySQL.Close();
                        break;
                    // Access file through ODBC: nothing is added unless a file is picked. The
                    // children are the path and a "Password:" placeholder, which the double-click
                    // handler recognises by its exact text.
                    case "odbc, le plus universel":
                        this.openFileDialog1.Filter = "All files (*.mdb)|*.mdb";
                        // Cleared so that the picker does not open on the file of an earlier drop
                        // or edit.
                        this.openFileDialog1.FileName = string.Empty;
                        if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            n = treeViewConnexion.Nodes.Add("ODBC");
                            n.Tag = "DSNODBCACCESSse";
                            n.ImageIndex = 4; n.SelectedImageIndex = 4;
                            t1 = n.Nodes.Add(this.openFileDialog1.FileName);
                            t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                            t1 = n.Nodes.Add("Password:");
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                        }
                        break;
                    // Jet provider entry: the path plus "User Name:" and "Password:" placeholders,
                    // three children, added only when a file is picked.
                    case "OLE DB : Microsoft.Jet.OLEDB.4.0":
                        this.openFileDialog1.Filter = "All files (*.mdb)|*.mdb";
                        this.openFileDialog1.FileName = string.Empty;
                        if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            n = treeViewConnexion.Nodes.Add("OLE DB");
                            n.Tag = "DSNOLEMicrosoft.Jet.OLEDB.4.0";
                            n.ImageIndex = 4; n.SelectedImageIndex = 4;
                            t1 = n.Nodes.Add(this.openFileDialog1.FileName);
                            t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                            t1 = n.Nodes.Add("User Name:");
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                            t1 = n.Nodes.Add("Password:");
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                        }
                        break;
                    case "ProvExpODBC : ProviderName=System.Data.OleDb": //ouvrir une source de données ProviderName OleDb
                        this.openFileDialog1.Filter = "All files (*.mdb)|*.mdb";
                        this.openFileDialog1.FileName = string.Empty;

                        if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            //ajout de la source de données
                            n = treeViewConnexion.Nodes.Add("ProvExpODBC");
                            // The root text shown is "ProvExpODBC", but every other part of the
                            // form goes by this Tag.
                            n.Tag = "DSNODBCProvExp";
                            n.ImageIndex = 4; n.SelectedImageIndex = 4;
                            //nom du fichier
                            t1 = n.Nodes.Add(this.openFileDialog1.FileName);
                            t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                            t1 = n.Nodes.Add("User Name:");
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                            t1 = n.Nodes.Add("Password:");
                            t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                        }
                        break;                    
                }

                // DSN leaves carry the DSNODBC32 Tag set by update_treeViewConnexion. Their text
                // is a DSN name, not one of the case labels, so they are handled after the switch.
                if (newNode.Tag != null && newNode.Tag.ToString() == "DSNODBC32")
                {
                    //Ajout d'un nouveau noeud
                    n = treeViewConnexion.Nodes.Add("DATABASE");
                    n.ImageIndex = 4; n.SelectedImageIndex = 4;
                    //Ajoute le nom de la source de donnée (DSN) disponible
                    t1 = n.Nodes.Add(newNode.Text);
                    t1.ImageIndex = 7; t1.SelectedImageIndex = 7;
                    t1 = n.Nodes.Add("User Name:");
                    t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                    t1 = n.Nodes.Add("Password:");
                    t1.ImageIndex = 8; t1.SelectedImageIndex = 8;
                    // Three children: the DSN name, then the user and password placeholders; the
                    // test and load code take the values from the second and third.
                    n.Tag = "DSNODBC32";
                }
            }
            else
            {
                //si le noeud est déjà présent dans le tv alors on permet de changer ou recopier
                if (newNode.Tag != null && (newNode.Tag.ToString() == "DSNODBC32") && (targetNode.Tag.ToString() == "DSNODBC32"))
                {
                    // Relies on the three-child layout that the drop and load code create for
                    // DSNODBC32 roots.
                    targetNode.Nodes[0].Text = newNode.Text;
                    targetNode.Nodes[1].Text = "User Name:";
                    targetNode.Nodes[2].Text = "Password:";
                }
            }
        }

        /// <summary>
        /// Accepts every drag over the working tree; all filtering of where and what may be dropped
        /// happens in treeViewConnexion_DragDrop.
        /// </summary>
        private void treeViewConnexion_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            //Permet à la fonction DragDrop de retourner les effets
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Wired to treeViewConnexion.NodeMouseDoubleClick. On a connection root it reopens the
        /// editor for that kind, pre-filled from the children, and writes the results back into the
        /// same child positions. On a "User Name:" or "Password:" placeholder it asks for the value
        /// with FrmSaisie.
        /// </summary>
        private void treeViewConnexion_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            FrmSQLserver frmlog;

            // Setting lines and localdsn have no Tag, so for them only the placeholder checks
            // below can apply.
            if (e.Node.Tag != null)
                switch (e.Node.Tag.ToString())
                {
                    case "DSNOLESQLOLEDB":
                        cSQLoledb cSQLoledb;
                        cSQLoledb = new cSQLoledb();
                        string strTmp;
                        // sqloledbWin receives the current connection text to edit; an empty
                        // result leaves the node unchanged.
                        strTmp = cSQLoledb.sqloledbWin(e.Node.Nodes[0].Text);
                        if (strTmp != string.Empty)
                            e.Node.Nodes[0].Text = strTmp;
                        break;
                    case "DSNODBCACCESSse":
                        this.openFileDialog1.Filter = "All files (*.mdb)|*.mdb";
                        // The picker opens on the current path, and cancelling leaves the child as
                        // it was.
                        this.openFileDialog1.FileName = e.Node.Nodes[0].Text;
                        if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            e.Node.Nodes[0].Text = this.openFileDialog1.FileName;
                        }
                        break;
                    case "DSNOLEMicrosoft.Jet.OLEDB.4.0":
                        this.openFileDialog2.Filter = "All files (*.mdb)|*.mdb";
                        this.openFileDialog2.FileName = e.Node.Nodes[0].Text;
                        if (this.openFileDialog2.ShowDialog() == DialogResult.OK)
                        {
                            e.Node.Nodes[0].Text = this.openFileDialog2.FileName;
                        }
                        break;
                    case "DSNODBCProvExp":
                        this.openFileDialog2.Filter = "All files (*.mdb)|*.mdb";
                        this.openFileDialog2.FileName = e.Node.Nodes[0].Text;
                        if (this.openFileDialog2.ShowDialog() == DialogResult.OK)
                        {
                            e.Node.Nodes[0].Text = this.openFileDialog2.FileName;
                        }
                        break;
                    // Needs the four-child layout created for this tag. The form's values are
                    // written back without checking how it was closed, so closing it unchanged
                    // keeps the same texts.
                    case "DSNSQLSERVERuidpasswd":
                        frmlog = new FrmSQLserver();
                        frmlog.Server = e.Node.Nodes[0].Text;
                        frmlog.Table = e.Node.Nodes[1].Text;
                        frmlog.User = e.Node.Nodes[2].Text;
                        frmlog.Password = e.Node.Nodes[3].Text;
                        frmlog.ShowDialog();
                        e.Node.Nodes[0].Text = frmlog.Server;
                        e.Node.Nodes[1].Text = frmlog.Table;
                        e.Node.Nodes[2].Text = frmlog.User;
                        e.Node.Nodes[3].Text = frmlog.Password;
                        frmlog.Close();
                        break;
                    // Two-child layout: only the server and table are edited; integrated security
                    // needs no credential lines.
                    case "DSNSQLSERVERuis":
                        frmlog = new FrmSQLserver();
                        frmlog.Server = e.Node.Nodes[0].Text;
                        frmlog.Table = e.Node.Nodes[1].Text;
                        frmlog.ShowDialog();
                        e.Node.Nodes[0].Text = frmlog.Server;
                        e.Node.Nodes[1].Text = frmlog.Table;
                        frmlog.Close();
                        break;
                    // Same round trip as SQL Server with a password: four children in, four
                    // children out, in the same order.
                    case "DSNMySQL":
                        FrmMySQL FrmMySQL = new FrmMySQL();
                        FrmMySQL.Server = e.Node.Nodes[0].Text;
                        FrmMySQL.Table = e.Node.Nodes[1].Text;
                        FrmMySQL.User = e.Node.Nodes[2].Text;
                        FrmMySQL.Password = e.Node.Nodes[3].Text;
                        FrmMySQL.ShowDialog();
                        e.Node.Nodes[0].Text = FrmMySQL.Server;
                        e.Node.Nodes[1].Text = FrmMySQL.Table;
                        e.Node.Nodes[2].Text = FrmMySQL.User;
                        e.Node.Nodes[3].Text = FrmMySQL.Password;
                        FrmMySQL.Close();
                        break;
                }

            //ouvrir une fenêtre de saisie personnelle
            if (e.Node.Text == "User Name:")
            {
                // Once FrmSaisie replaces the placeholder text the node no longer matches, so
                // another double-click on it does not open the entry form again. For DSN entries,
                // and for the Jet and ProvExpODBC entries when loaded, the value used later is the
                // part of this text after " =>".
                FrmSaisie FrmSaisie = new FrmSaisie();
                FrmSaisie.saisie = e.Node.Text;
                FrmSaisie.ShowDialog();
                e.Node.Text = FrmSaisie.saisie;
            }
            if (e.Node.Text == "Password:")
            {
                FrmSaisie FrmSaisie = new FrmSaisie();
                FrmSaisie.saisie = e.Node.Text;
                FrmSaisie.ShowDialog();
                e.Node.Text = FrmSaisie.saisie;
            }
        }


#endregion

        #region "OK pour la connexion, effectuer la sauvegarde du treeView"
        /// <summary>
        /// Builds the catalog first, then rebuilds the saved connections. update_treeConnexionDSN
        /// opens each connection in turn, so the form appears only after every attempt has
        /// returned.
        /// </summary>
        private void FrmConnexion_Load(object sender, System.EventArgs e)
        {
            update_treeViewConnexion();
            update_treeConnexionDSN();
        }

        /// <summary>
        /// Rebuilds Connexion from the working tree in display order, one string per root after
        /// localdsn: the Tag, then each child text in order. For example, a MySQL root with
        /// children srv, db, u and p gives "DSNMySQL" + SEPARATEUR + "srv" + SEPARATEUR + "db" +
        /// SEPARATEUR + "u" + SEPARATEUR + "p".
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            //Chargement des connexions
            Connexion.Clear();
            //ignorer le premier noeud qui est toujours présent
            if (treeViewConnexion.Nodes.Count > 1)
            {
                for (int iNode = 1; iNode < treeViewConnexion.Nodes.Count; iNode++)
                {
                    // Every root added by the drop or load code gets a Tag, so each connection
                    // root yields its kind tag here.
                    string strconnex = treeViewConnexion.Nodes[iNode].Tag.ToString();
                    TreeNodeCollection tnc;
                    tnc = treeViewConnexion.Nodes[iNode].Nodes;
                    // Child order becomes field order, and update_treeConnexionDSN reads the
                    // fields back by position, so the two methods must agree on each kind's
                    // layout.
                    for (int idsn = 0; idsn < tnc.Count; idsn++)
                    {
                        strconnex = strconnex + cConstCommande.SEPARATEUR + tnc[idsn].Text;
                    }
                    Connexion.Add(strconnex);
                }
            }
            // Closing without OK skips this method, leaving the caller's list exactly as it was
            // passed in.
            this.Close();
        }
        #endregion

        #region "Gestion d'un clic droit sur le treeViewConnexion"
        /// <summary>
        /// Right-click selects the node under the pointer first, so the menu handlers act on the
        /// node that was clicked and not on an earlier selection.
        /// </summary>
        private void treeViewConnexion_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {

                // Select the node where the mouse is pointing.
                this.treeViewConnexion.SelectedNode = treeViewConnexion.GetNodeAt(e.X, e.Y);
                //Voir si le noeud est null
                if (this.treeViewConnexion.SelectedNode != null)
                    if (this.treeViewConnexion.SelectedNode.Tag != null)
                        switch (this.treeViewConnexion.SelectedNode.Tag.ToString())
                        {
                            // Only connection roots carry these tags in this tree; localdsn and
                            // the setting lines have no Tag and get no menu, which keeps delete
                            // and move away from node 0.
                            case "DSNOLESQLOLEDB":
                            case "DSNSQLSERVERuidpasswd":
                            case "DSNSQLSERVERuis":
                            case "DSNODBCACCESSse":
                            case "DSNODBC32":
                            case "DSNODBCProvExp":
                            case "DSNOLEMicrosoft.Jet.OLEDB.4.0":
                            case "DSNMySQL":
                                contextMenuStrip1.Show(treeViewConnexion, e.Location);
                                break;
                        }
            }
        }

        /// <summary>
        /// Removes the whole connection; the change reaches Connexion only when OK is pressed.
        /// </summary>
        private void supprimerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.treeViewConnexion.SelectedNode.Nodes.Clear();
            this.treeViewConnexion.SelectedNode.Remove();
        }
        #endregion

        #region "Gestion du double click sur le treeConnexionDSN"

        /// <summary>
        /// Wired to treeConnexionDSN.NodeMouseDoubleClick, despite its name. Only the "oledb, le
        /// plus puissant des ADO DB" link reacts: it opens the page through the shell and waits for
        /// that process to end.
        /// </summary>
        private void treeViewConnexion_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text == "oledb, le plus puissant des ADO DB")
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "http://www.easysoft.com/products/data_access/odbc_bridge/index.html";
                startInfo.UseShellExecute = true;
                Process p = Process.Start(startInfo);
                // Blocks the form until the started process exits.
                p.WaitForExit();
                if (p.HasExited)
                {
                    // The catalog is cleared before it is rebuilt because update_treeViewConnexion
                    // only adds nodes; without the clear every entry would appear twice, and any
                    // DSN created in the meantime now shows up.
                    treeConnexionDSN.Nodes.Clear();
                    update_treeViewConnexion();
                    // Brings the form back to the front after the external window.
                    this.Activate();
                }
            }
        }
        #endregion

        #region "Actionne les actions des boutons baissserPriorité rouleauArriere ect..."
        /// <summary>
        /// Moves the selected connection one place up. For example, with the node at index 3, a
        /// clone is inserted at 2, the original shifts to 4 and is then removed, leaving the clone
        /// at 2.
        /// </summary>
        private void baisserPrioritéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Index 1 is the first connection; requiring more than 1 keeps every connection from
            // moving into slot 0, which belongs to localdsn.
            if (treeViewConnexion.SelectedNode.Index > 1)
            {
                TreeNode n = treeViewConnexion.Nodes[treeViewConnexion.SelectedNode.Index];
                TreeNodeCollection nc = treeViewConnexion.Nodes;
                if (nc != null)
                {
                    // Clone copies the child nodes and the Tag, so btnOK_Click writes the same
                    // string for the moved connection.
                    nc.Insert(treeViewConnexion.SelectedNode.Index - 1, (TreeNode)n.Clone());
                    n.Remove();
                }
            }
        }

        /// <summary>
        /// Moves the selected connection one place down by lifting the next node above it. For
        /// example, with 5 roots and the selection at 2, the node at 3 is cloned into 2, the
        /// selection shifts to 3, and the original at 4 is removed.
        /// </summary>
        private void augmenterPrioritéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a following node to swap with and excludes localdsn at index 0.
            if (treeViewConnexion.SelectedNode.Index + 1 < treeViewConnexion.Nodes.Count && treeViewConnexion.SelectedNode.Index > 0)
            {
                TreeNode n = treeViewConnexion.Nodes[treeViewConnexion.SelectedNode.Index + 1];
                TreeNodeCollection nc = treeViewConnexion.Nodes;
                if (nc != null)
                {
                    nc.Insert(treeViewConnexion.SelectedNode.Index, (TreeNode)n.Clone());
                    n.Remove();
                }
            }
        }

        /// <summary>
        /// Opens the selected connection once, using the same child positions the drop code
        /// created, and reports "Connexion Ok" or "Echec connexion". Any exception is written to
        /// the trace log instead of being shown.
        /// </summary>
        private void testerConnexionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNodeCollection tnc;
            bool bRet;
            string sconel = string.Empty;
            // The setting lines of the selected connection root; the menu only opens over such
            // roots.
            tnc = treeViewConnexion.SelectedNode.Nodes;

            try
            {
                cSQL cSQL;  //Connection
                            //Connexion dans le cas ou on lance un serveur sql server
                switch (this.treeViewConnexion.SelectedNode.Tag.ToString())
                {
                    case "DSNSQLSERVERuis":
                        cSQL = new cSQLserver();
                        // The wait cursor stays on for the connection attempt and each branch sets
                        // it back to the default before showing the message.
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        bRet = cSQL.Connect_SqlServer(tnc[0].Text, tnc[1].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNSQLSERVERuidpasswd":
                        cSQL = new cSQLserver();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        bRet = cSQL.Connect_SqlServer(tnc[0].Text, tnc[1].Text, tnc[2].Text, tnc[3].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNODBCACCESSse":
                        cSQL = new cSQLite();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // The placeholder label is removed from the password line. Left untouched,
                        // "Password:" becomes empty and the one-argument Connect_SQLite is used;
                        // an entered value selects the two-argument call.
                        sconel = tnc[1].Text.Replace("Password:", string.Empty);

                        if (sconel == string.Empty)
                        {
                            bRet=cSQL.Connect_SQLite(tnc[0].Text);
                            if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                            else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        }
                        else
                        {
                            bRet = cSQL.Connect_SQLite(tnc[0].Text, sconel);
                            if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                            else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        }
                        break;
                    case "DSNODBCProvExp":
                        cSQLoledb cSQLoledb;
                        cSQLoledb = new cSQLoledb();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // The child texts are passed as they stand, including any placeholder text
                        // that was never edited.
                        bRet = cSQLoledb.Connect_oledbAccess(tnc[0].Text, tnc[1].Text, tnc[2].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNOLEMicrosoft.Jet.OLEDB.4.0":
                        cSQLodbc cSQLodbc;
                        cSQLodbc = new cSQLodbc();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // Uses cSQLodbc.Connect_odbcAccess with the path and the raw user and
                        // password texts.
                        bRet = cSQLodbc.Connect_odbcAccess(tnc[0].Text, tnc[1].Text, tnc[2].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNOLESQLOLEDB":
                        cSQLoledb cSQLoledb1;
                        cSQLoledb1 = new cSQLoledb();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // The whole connection comes from the single child holding the sqloledbWin
                        // result.
                        bRet = cSQLoledb1.Connect_oledb(tnc[0].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNODBC32":
                        cSQLodbc cSQLodbc1;
                        cSQLodbc1 = new cSQLodbc();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // The DSN name is used as is, while the user and password are the second
                        // part of each child text split on " =>".
                        bRet = cSQLodbc1.Connect_odbc(tnc[0].Text, cMyChaine.Extraitchaine(tnc[1].Text, 2, " =>"), cMyChaine.Extraitchaine(tnc[2].Text, 2, " =>"));
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                    case "DSNMySQL":
                        cMySQL cMySQL;
                        cMySQL = new cMySQL();
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        // Server, database, user and password are passed as four arguments here,
                        // while update_treeConnexionDSN builds one connection string from the same
                        // fields.
                        bRet = cMySQL.Connect_MySQL(tnc[0].Text, tnc[1].Text, tnc[2].Text, tnc[3].Text);
                        if (bRet) { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Connexion Ok"); }
                        else { System.Windows.Forms.Cursor.Current = Cursors.Default; MessageBox.Show("Echec connexion"); }
                        break;
                }
            }
            catch (Exception E)
            {
                // No message box is shown on an exception, so a test that throws gives no visible
                // result beyond the trace.
                cMyTrace.TraceErreur(cConstCommande.ERR + E.ToString());
            }
        }


    #endregion

        #region "Renvoit la position du noeud"
        /// <summary>
        /// Searches only the direct children of someNode and returns the index of the first whose
        /// text equals dsn exactly, or -1. For example, driver groups "A" and "B" with dsn "B" give
        /// 1.
        /// </summary>
        private int getIndex(string dsn, TreeNode someNode)
        {
            int index;
            foreach (TreeNode tn in someNode.Nodes)
            {
                if (tn.Text == dsn)
                {
                    index = tn.Index;
                    return index;
                }
            }
            return -1; // indicates not found.
        }
    #endregion

        #region "Mise à jour du tv avec les sources ODBCDSN disponibles côté utilisateur"
        /// <summary>
        /// Fills the catalog tree treeConnexionDSN, despite its name. It adds six fixed root
        /// groups, each with one draggable leaf, then two more leaves under localdsn and one under
        /// "OLE DB", and finally every ODBC user DSN and system DSN grouped by driver under
        /// localdsn.
        /// </summary>
        private void update_treeViewConnexion()
        {
            // Add the root 
            try
            {


                TreeNode t5, t6, t7, t8, t9;
                TreeNode[] t = new TreeNode[1];
                TreeNode childnode;


                // The leaf texts given here are the exact strings that treeViewConnexion_DragDrop
                // switches on, so renaming one without changing that switch makes the entry
                // undraggable.
                TreeNode treenode0 = new TreeNode("localdsn");
                t5 = new TreeNode("OLE DB : SQLOLEDB => Microsoft OLE DB Provider for SQL Server", 2, 2);
                t = new TreeNode[] { t5 };
                TreeNode treenode1 = new TreeNode("OLE DB", t);
                t6 = new TreeNode("odbc, le plus universel", 2, 2);
                t = new TreeNode[] { t6 };
                TreeNode treenode2 = new TreeNode("ODBC", t);
                t7 = new TreeNode("SQL Server", 2, 2);
                t = new TreeNode[] { t7 };
                TreeNode treenode3 = new TreeNode("ProvExpOLDB", t);
                t8 = new TreeNode("ODBC", 2, 2);
                t = new TreeNode[] { t8 };
                TreeNode treenode4 = new TreeNode("ProvExpODBC", t);
                t9 = new TreeNode("MySQL", 2, 2);
                t = new TreeNode[] { t9 };
                TreeNode treenode5 = new TreeNode("____", t);


                // These assignments repeat the texts given to the constructors and add the node
                // Names; the visible tree does not change.
                treenode0.Name = "Nœud0";
                treenode0.Text = "localdsn";
                t5.ImageIndex = 2;
                t5.Name = "DATABASE";
                t5.SelectedImageIndex = 2;
                t5.Text = "OLE DB : SQLOLEDB => Microsoft OLE DB Provider for SQL Server";
                treenode1.Name = "VULSOLEDB";
                treenode1.Text = "OLE DB";
                t6.ImageIndex = 2;
                t6.Name = "ODBCODBC";
                t6.SelectedImageIndex = 2;
                t6.Text = "odbc, le plus universel";
                treenode2.Name = "ODBC";
                treenode2.Text = "ODBC";
                t7.ImageIndex = 2;
                t7.Name = "OLE DB";
                t7.SelectedImageIndex = 2;
                t7.Text = "SQL Server";
                treenode3.Name = "ProvExpOLDB";
                treenode3.Text = "ProvExpOLDB";
                t8.ImageIndex = 2;
                t8.Name = "ODBCProvExp";
                t8.SelectedImageIndex = 2;
                t8.Text = "ODBC";
                treenode4.Name = "ProvExpODBC";
                treenode4.Text = "ProvExpODBC";
                t9.ImageIndex = 2;
                t9.Name = "_____________________";
                t9.SelectedImageIndex = 2;
                t9.Text = "MySQL";
                treenode5.Name = "_____";
                treenode5.Text = "____";


                // Adds the roots in this order, so index 0 is localdsn and index 1 is "OLE DB";
                // the leaves and DSN groups below are attached by these indices.
                this.treeConnexionDSN.Nodes.AddRange(new TreeNode[] {
            treenode0,
            treenode1,
            treenode2,
            treenode3,
            treenode4,
            treenode5,
            });
                // Each leaf added by text here must match a case label in
                // treeViewConnexion_DragDrop to be usable.
                childnode = this.treeConnexionDSN.Nodes[0].Nodes.Add("OLE DB : Microsoft.Jet.OLEDB.4.0");
                childnode.ImageIndex = 2; childnode.SelectedImageIndex = 2;
                // Blue bold marks the link entry that opens a web page on drop or double-click
                // instead of creating a connection.
                childnode = this.treeConnexionDSN.Nodes[0].Nodes.Add("oledb, le plus puissant des ADO DB");
                childnode.ImageIndex = 0; childnode.SelectedImageIndex = 0; childnode.ForeColor = Color.Blue;
                childnode.NodeFont = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));

                childnode = this.treeConnexionDSN.Nodes[1].Nodes.Add("ProvExpODBC : ProviderName=System.Data.OleDb");
                childnode.ImageIndex = 2; childnode.SelectedImageIndex = 2;



                TreeNode parentnode;
                int pos;

                ODBCDSN[] dsns;
                // Each DSN is filed under a group named after its driver, inside localdsn;
                // getIndex finds an existing group, and a missing one is created the first time it
                // is seen. For example, two DSNs on the same driver share one group, which then
                // has two children.
                dsns = ODBCManager.GetUserDSNList();
                foreach (ODBCDSN dsn in dsns)
                {
                    pos = getIndex(dsn.GetDSNDriverName(), treeConnexionDSN.Nodes[0]);
                    if (pos >= 0)
                        parentnode = this.treeConnexionDSN.Nodes[0].Nodes[pos];
                    else
                    {
                        parentnode = this.treeConnexionDSN.Nodes[0].Nodes.Add(dsn.GetDSNDriverName());
                        parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                    }


                    childnode = parentnode.Nodes.Add(dsn.GetDSNName());
                    childnode.ImageIndex = 2;
                    childnode.SelectedImageIndex = 2;
                    // DSNODBC32 is what lets treeViewConnexion_DragDrop recognise a DSN leaf,
                    // whatever its text.
                    childnode.Tag = "DSNODBC32";
                }
                // Are there any system DSNs on the machine
                dsns = ODBCManager.GetSystemDSNList();
                if (dsns != null)
                    foreach (ODBCDSN dsn in dsns)
                    {
                        pos = getIndex(dsn.GetDSNDriverName(), this.treeConnexionDSN.Nodes[0]);
                        if (pos >= 0)
                            parentnode = this.treeConnexionDSN.Nodes[0].Nodes[pos];
                        else
                        {
                            parentnode = this.treeConnexionDSN.Nodes[0].Nodes.Add(dsn.GetDSNDriverName());
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                        }



                        childnode = parentnode.Nodes.Add(dsn.GetDSNName());
                        childnode.ImageIndex = 2;
                        childnode.SelectedImageIndex = 2;
                        childnode.Tag = "DSNODBC32";
                    }



            }
            catch (Exception E)
            {
                // An exception stops the loading; the nodes added before it stay in the catalog.
                cMyTrace.TraceErreur(cConstCommande.ERRCHARGEMENT + E.ToString());
            }
        }
    #endregion

        #region "Mise à jour du tv avec les sources ODBCDSN disponibles après sauvegarde dans le tv"
        /// <summary>
        /// Rebuilds the working tree from Connexion. Part 1 of each string, split on
        /// cConstCommande.SEPARATEUR, selects the kind, and parts 2 onwards become the children in
        /// the order btnOK_Click wrote them. Each connection is tried while loading and its root
        /// turns red when the attempt fails, black when it succeeds. An entry whose first part
        /// matches no case adds no node, so the next OK leaves it out of Connexion.
        /// </summary>
        private void update_treeConnexionDSN()
        {
                TreeNode parentnode;
                TreeNode childnode;
                cSQL cSQL;
                bool boola;

                // Each entry is loaded on its own, so one that fails leaves the others in place.
                foreach (string strconnex in Connexion)
                try
                {
                    // The first part is the kind tag that btnOK_Click writes first.
                    string strrdbms = cMyChaine.Extraitchaine(strconnex, 1, cConstCommande.SEPARATEUR);
                    switch (strrdbms)
                    {

                        case "DSNODBCACCESSse":
                            parentnode = this.treeViewConnexion.Nodes.Add("ODBC");
                            parentnode.Tag = "DSNODBCACCESSse";
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLite();
                            // The connection is tried before the children are added; only the root
                            // colour records the result.
                            boola = cSQL.Connect_SQLite(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            break;
                        case "DSNOLESQLOLEDB":
                            parentnode = this.treeViewConnexion.Nodes.Add("OLE DB");
                            parentnode.Tag = "DSNOLESQLOLEDB";
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLoledb();
                            // SQLOLEDB entries hold one setting, used here as the whole connection
                            // argument and shown as the single child.
                            boola = cSQL.Connect_oledb(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            break;
                        case "DSNSQLSERVERuis":
                            parentnode = this.treeViewConnexion.Nodes.Add("SQL Server");
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLserver();
                            // Server and table come from parts 2 and 3, the same two children the
                            // drop code creates for integrated security.
                            boola = cSQL.Connect_SqlServer(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            parentnode.Tag = "DSNSQLSERVERuis";
                            break;
                        case "DSNSQLSERVERuidpasswd":
                            parentnode = this.treeViewConnexion.Nodes.Add("SQL Server");
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLserver();
                            // Parts 2 to 5 are server, table, user and password, matching the four
                            // children created on drop.
                            boola = cSQL.Connect_SqlServer(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(strconnex, 5, cConstCommande.SEPARATEUR));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 5, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            parentnode.Tag = "DSNSQLSERVERuidpasswd";
                            break;
                        case "DSNODBC32":
                            parentnode = this.treeViewConnexion.Nodes.Add("DATABASE");
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLodbc();
                            // The DSN name is part 2, while the user and password are the second
                            // part, split on " =>", of parts 3 and 4. For example, with part 3
                            // written as "User Name: => u", the driver receives "u".
                            boola = cSQL.Connect_odbc(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR), 2, " =>"), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR), 2, " =>"));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            parentnode.Tag = "DSNODBC32";
                            break;
                        case "DSNOLEMicrosoft.Jet.OLEDB.4.0":
                            // The root is labelled "ProvExpODBC" here rather than "OLE DB" as on
                            // drop; the editors and the test go by the Tag, so the entry still
                            // behaves as a Jet connection.
                            parentnode = this.treeViewConnexion.Nodes.Add("ProvExpODBC");
                            parentnode.Tag = "DSNOLEMicrosoft.Jet.OLEDB.4.0";
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cSQLodbc();
                            boola = cSQL.Connect_odbcAccess(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR), 2, " =>"), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR), 2, " =>"));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            break;
                        case "DSNODBCProvExp":
                            parentnode = this.treeViewConnexion.Nodes.Add("ProvExpODBC");
                            parentnode.Tag = "DSNODBCProvExp";
                            // The selected image is set further down, after the connection
                            // attempt; the result matches the other kinds.
                            parentnode.ImageIndex = 4;
                            cSQL = new cSQLoledb();
                            boola = cSQL.Connect_oledbAccess(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR), 2, " =>"), cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR), 2, " =>"));
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            parentnode.SelectedImageIndex = 4;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            break;
                        case "DSNMySQL":
                            parentnode = this.treeViewConnexion.Nodes.Add("MySQL");
                            parentnode.ImageIndex = 4; parentnode.SelectedImageIndex = 4;
                            cSQL = new cMySQL();
                            // Builds one connection string from parts 2 to 5. For example, parts
                            // srv, db, u and p give "Server=srv;Database=db;Uid=u;Pwd=p;".
                            boola = cSQL.Connect_MySQL("Server=" + cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR) + ";Database=" + cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR) + ";Uid=" + cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR) + ";Pwd=" + cMyChaine.Extraitchaine(strconnex, 5, cConstCommande.SEPARATEUR) + ";");
                            if (boola == false)
                                parentnode.ForeColor = Color.Red;
                            else
                                parentnode.ForeColor = Color.Black;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 2, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 3, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 7; childnode.SelectedImageIndex = 7;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 4, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            childnode = parentnode.Nodes.Add(cMyChaine.Extraitchaine(strconnex, 5, cConstCommande.SEPARATEUR));
                            childnode.ImageIndex = 8; childnode.SelectedImageIndex = 8;
                            parentnode.Tag = "DSNMySQL";
                            break;
                    }
                }
                catch (Exception E)
                {
                    cMyTrace.TraceErreur(cConstCommande.ERR + E.ToString());
                }
        }
        #endregion

        #region "Mise à jour du tv avec les source de données ODBC qui ont été sauvegardé"
        /// <summary>
        /// Writes the root nodes of tree, with their subtrees, to filename as one ArrayList in
        /// binary form. FileMode.Create replaces any existing file. The result is 0 on success and
        /// -1 on a SerializationException; any other exception reaches the caller.
        /// </summary>
        public static int saveTree(TreeView tree, string filename)
        {
            ArrayList nodeList = new ArrayList();

            foreach (TreeNode tn in tree.Nodes)
                nodeList.Add(tn);

            // The file is opened before serialising, so it is already created or emptied even when
            // Serialize then fails.
            Stream s = System.IO.File.Open(filename, FileMode.Create);

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter
                = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            try
            {
                bFormatter.Serialize(s, nodeList);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                cMyTrace.TraceErreur(cConstCommande.ERREURSAUVE + ex.Message);
                return -1;
            }
            s.Close();
            return 0;
        }
        /// <summary>
        /// Appends the root nodes stored by saveTree to tree, leaving its existing nodes in place.
        /// The result is 0 after loading, -1 when deserialising fails (also shown in a message
        /// box), and -2 when the file does not exist or any other exception occurs.
        /// </summary>
        public static int loadTree(TreeView tree, string filename)
        {
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    Stream s = System.IO.File.Open(filename, FileMode.Open);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter
                        = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Only the types listed in TreeNodeBinder can be rebuilt; any other type name
                    // raises the SerializationException handled just below.
                    bFormatter.Binder = new TreeNodeBinder();
                    object obj = null;
                    try
                    {
                        obj = bFormatter.Deserialize(s);
                    }
                    catch (System.Runtime.Serialization.SerializationException ex)
                    {
                        // The error constant is the message text and the exception message becomes
                        // the box caption.
                        MessageBox.Show(cConstCommande.ERREURCHARGEMENT, ex.Message);
                        return -1;
                    }
                    s.Close();

                    // If the stored root is not an ArrayList, nodeList is null, and the foreach
                    // then throws into the outer catch, which returns -2.
                    ArrayList nodeList = obj as ArrayList;

                    foreach (TreeNode tn in nodeList)
                        tree.Nodes.Add(tn);
                    return 0;
                }
                else return -2; // New
            }
            catch (Exception E)
            {
                cMyTrace.TraceErreur(cConstCommande.ERR + E.ToString());
                return -2;
            }
        }

        /// <summary>
        /// Limite la désérialisation aux types d'un arbre de noeuds.
        /// </summary>
        private sealed class TreeNodeBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Type allow-list for loadTree: an array list of tree nodes and the font, colour,
            /// string and property-bag types a node's fields can hold.
            /// </summary>
            private static readonly Type[] typesAutorises = new Type[] {
                typeof(ArrayList), typeof(TreeNode), typeof(OwnerDrawPropertyBag),
                typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Color),
                typeof(string), typeof(object[]) };

            /// <summary>
            /// Matches typeName against each listed type's FullName and ignores assemblyName; an
            /// unknown name throws a SerializationException, which loadTree reports and turns into
            /// -1.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in typesAutorises)
                {
                    if (type.FullName == typeName)
                        return type;
                }
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
        }

        #endregion


        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            // components owns the image list and the context menu, so disposing it releases them
            // along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnexion));
            TreeNode treeNode1 = new TreeNode("localdsn");
            this.treeConnexionDSN = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeViewConnexion = new System.Windows.Forms.TreeView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.téléchargerOdbcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supprimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baisserPrioritéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.augmenterPrioritéToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.testerConnexionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeConnexionDSN
            // 
            this.treeConnexionDSN.ImageIndex = 5;
            this.treeConnexionDSN.ImageList = this.imageList1;
            this.treeConnexionDSN.Location = new System.Drawing.Point(12, 25);
            this.treeConnexionDSN.Name = "treeConnexionDSN";
            this.treeConnexionDSN.SelectedImageIndex = 5;
            this.treeConnexionDSN.Size = new System.Drawing.Size(250, 350);
            this.treeConnexionDSN.TabIndex = 0;
            this.treeConnexionDSN.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewConnexion_NodeMouseDoubleClick);
            this.treeConnexionDSN.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewConnexion_ItemDrag);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "sql_server_logo.png");
            // 
            // treeViewConnexion
            // 
            this.treeViewConnexion.AllowDrop = true;
            this.treeViewConnexion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewConnexion.ImageIndex = 0;
            this.treeViewConnexion.ImageList = this.imageList1;
            this.treeViewConnexion.Location = new System.Drawing.Point(319, 25);
            this.treeViewConnexion.Name = "treeViewConnexion";
            treeNode1.Name = "Nœud0";
            treeNode1.Text = "localdsn";
            this.treeViewConnexion.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeViewConnexion.SelectedImageIndex = 0;
            this.treeViewConnexion.Size = new System.Drawing.Size(250, 350);
            this.treeViewConnexion.TabIndex = 1;
            this.treeViewConnexion.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewConnexion_NodeMouseClick);
            this.treeViewConnexion.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewConnexion_MouseUp);
            this.treeViewConnexion.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewConnexion_DragDrop);
            this.treeViewConnexion.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewConnexion_DragOver);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(249, 384);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.téléchargerOdbcToolStripMenuItem,
            this.supprimerToolStripMenuItem,
            this.testerConnexionToolStripMenuItem,
            this.toolStripSeparator1,
            this.baisserPrioritéToolStripMenuItem,
            this.augmenterPrioritéToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(184, 120);
            // 
            // téléchargerOdbcToolStripMenuItem
            // 
            this.téléchargerOdbcToolStripMenuItem.Name = "téléchargerOdbcToolStripMenuItem";
            this.téléchargerOdbcToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.téléchargerOdbcToolStripMenuItem.Text = "Télécharger odbc8.5";
            // 
            // supprimerToolStripMenuItem
            // 
            this.supprimerToolStripMenuItem.Name = "supprimerToolStripMenuItem";
            this.supprimerToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.supprimerToolStripMenuItem.Text = "Supprimer";
            this.supprimerToolStripMenuItem.Click += new System.EventHandler(this.supprimerToolStripMenuItem_Click);
            // 
            // baisserPrioritéToolStripMenuItem
            // 
            this.baisserPrioritéToolStripMenuItem.Name = "baisserPrioritéToolStripMenuItem";
            this.baisserPrioritéToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.baisserPrioritéToolStripMenuItem.Text = "Baisser priorité";
            this.baisserPrioritéToolStripMenuItem.Click += new System.EventHandler(this.baisserPrioritéToolStripMenuItem_Click);
            // 
            // augmenterPrioritéToolStripMenuItem
            // 
            this.augmenterPrioritéToolStripMenuItem.Name = "augmenterPrioritéToolStripMenuItem";
            this.augmenterPrioritéToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.augmenterPrioritéToolStripMenuItem.Text = "Augmenter priorité";
            this.augmenterPrioritéToolStripMenuItem.Click += new System.EventHandler(this.augmenterPrioritéToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(180, 6);
            // 
            // testerConnexionToolStripMenuItem
            // 
            this.testerConnexionToolStripMenuItem.Name = "testerConnexionToolStripMenuItem";
            this.testerConnexionToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.testerConnexionToolStripMenuItem.Text = "Tester connexion";
            this.testerConnexionToolStripMenuItem.Click += new System.EventHandler(this.testerConnexionToolStripMenuItem_Click);
            // 
            // FrmConnexion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 421);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeViewConnexion);
            this.Controls.Add(this.treeConnexionDSN);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmConnexion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestion des connexions (les sources de données NoEmpty grisées Fonctionnent !!)";
            this.Load += new System.EventHandler(this.FrmConnexion_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
