using System;
using System.Linq;

namespace MyLibrary.CreateSQL
{
	public class FrmDialJointure : global::System.Windows.Forms.Form
	{
		public ReqManager ReqManag;

		public ConnexionManager ConnexManager;

		public JointureSQL NewJointure = new JointureSQL();

		public string nomTable1;

		public string typeJoint;

		private global::System.Windows.Forms.ComboBox comboChamp1;

		private global::System.Windows.Forms.ComboBox comboTable2;

		private global::System.Windows.Forms.ComboBox comboChamp2;

		private global::System.Windows.Forms.ComboBox comboOperateur;

		private global::System.Windows.Forms.Label labelTable1;

		private global::System.Windows.Forms.Label labelTable2;

		private global::System.Windows.Forms.Button buttonOk;

		private global::System.Windows.Forms.Button buttonAnnuler;

		private global::System.Windows.Forms.TextBox textBoxTable1;

		private global::System.ComponentModel.IContainer components = null;

		public FrmDialJointure()
		{
			this.InitializeComponent();
		}

		private void ChargerTable1()
		{
			this.labelTable1.Text = global::ResourceStrings.wg(-1029302990) + this.nomTable1;
			this.textBoxTable1.Text = this.ReqManag.CheckName(this.nomTable1);
			foreach ( MyLibrary.DbModel.DbModelTable table in this.ConnexManager.Model.Tables)
			{
				if (table.Name == this.nomTable1) {
					for (int i = 0; i < table.Columns.Count(); i++)
					{
						var nomChamp = table.Columns[i].FullName;
						this.comboChamp1.Items.Add(this.ReqManag.CheckName(nomChamp));
					}
				}
			}
			this.comboChamp1.SelectedIndex = 0;
			foreach (MyLibrary.DbModel.DbModelTable dbModelTable in this.ConnexManager.Model.Tables)
			{
				this.comboTable2.Items.Add(this.ReqManag.CheckName(dbModelTable.Name));
			}
		}

		private void ChargerTable2()
		{
			this.labelTable2.Text = global::ResourceStrings.wg(-1029302990) + this.NewJointure.Table2;
			this.comboChamp2.Items.Clear();
			foreach (MyLibrary.DbModel.DbModelTable table in this.ConnexManager.Model.Tables)
			{
				if (this.ReqManag.CheckName(table.Name) == this.NewJointure.Table2) {
					for (int i = 0; i < table.Columns.Count(); i++)
					{
						var nomChamp = table.Columns[i].FullName;
						this.comboChamp2.Items.Add(this.ReqManag.CheckName(nomChamp));
					}
				}
			}
			this.comboChamp2.SelectedIndex = 0;
		}

		private void Valider()
		{
			try
			{
				// without its second table and field the join is not complete: the dialog stays
				if (this.NewJointure.Champ2 == null)
				{
					base.DialogResult = global::System.Windows.Forms.DialogResult.None;
					return;
				}
				this.NewJointure.TypeJointure = this.typeJoint;
				base.AcceptButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception ex)
			{
				global::System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void FrmDialJointure_Load(object sender, global::System.EventArgs e)
		{
			this.buttonOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.NewJointure.Table1 = this.ReqManag.CheckName(this.nomTable1);
			this.ChargerTable1();
			this.comboOperateur.Items.Add(global::ResourceStrings.wg(-1029297508));
			this.comboOperateur.SelectedIndex = 0;
		}

		private void comboTable2_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.NewJointure.Table2 = this.comboTable2.SelectedItem.ToString();
			this.ChargerTable2();
			this.comboChamp2.Enabled = true;
		}

		private void comboChamp1_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.NewJointure.Champ1 = this.comboChamp1.SelectedItem.ToString();
		}

		private void comboOperateur_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.NewJointure.Operateur = this.comboOperateur.SelectedItem.ToString();
		}

		private void comboChamp2_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			this.NewJointure.Champ2 = this.comboChamp2.SelectedItem.ToString();
		}

		private void buttonOk_Click(object sender, global::System.EventArgs e)
		{
			this.Valider();
		}

		private void buttonAnnuler_Click(object sender, global::System.EventArgs e)
		{
			this.buttonAnnuler.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboChamp1 = new global::System.Windows.Forms.ComboBox();
			this.comboTable2 = new global::System.Windows.Forms.ComboBox();
			this.comboChamp2 = new global::System.Windows.Forms.ComboBox();
			this.comboOperateur = new global::System.Windows.Forms.ComboBox();
			this.labelTable1 = new global::System.Windows.Forms.Label();
			this.labelTable2 = new global::System.Windows.Forms.Label();
			this.buttonOk = new global::System.Windows.Forms.Button();
			this.buttonAnnuler = new global::System.Windows.Forms.Button();
			this.textBoxTable1 = new global::System.Windows.Forms.TextBox();
			base.SuspendLayout();
			this.comboChamp1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChamp1.FormattingEnabled = true;
			this.comboChamp1.Location = new global::System.Drawing.Point(15, 55);
			this.comboChamp1.Name = global::ResourceStrings.wg(-1029303039);
			this.comboChamp1.Size = new global::System.Drawing.Size(144, 21);
			this.comboChamp1.TabIndex = 0;
			this.comboChamp1.SelectedIndexChanged += new global::System.EventHandler(this.comboChamp1_SelectedIndexChanged);
			this.comboTable2.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTable2.FormattingEnabled = true;
			this.comboTable2.Location = new global::System.Drawing.Point(225, 28);
			this.comboTable2.Name = global::ResourceStrings.wg(-1029303024);
			this.comboTable2.Size = new global::System.Drawing.Size(144, 21);
			this.comboTable2.TabIndex = 1;
			this.comboTable2.SelectedIndexChanged += new global::System.EventHandler(this.comboTable2_SelectedIndexChanged);
			this.comboChamp2.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChamp2.Enabled = false;
			this.comboChamp2.FormattingEnabled = true;
			this.comboChamp2.Location = new global::System.Drawing.Point(225, 55);
			this.comboChamp2.Name = global::ResourceStrings.wg(-1029303072);
			this.comboChamp2.Size = new global::System.Drawing.Size(144, 21);
			this.comboChamp2.TabIndex = 2;
			this.comboChamp2.SelectedIndexChanged += new global::System.EventHandler(this.comboChamp2_SelectedIndexChanged);
			this.comboOperateur.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboOperateur.FormattingEnabled = true;
			this.comboOperateur.Location = new global::System.Drawing.Point(165, 55);
			this.comboOperateur.Name = global::ResourceStrings.wg(-1029303053);
			this.comboOperateur.Size = new global::System.Drawing.Size(54, 21);
			this.comboOperateur.TabIndex = 3;
			this.comboOperateur.SelectedIndexChanged += new global::System.EventHandler(this.comboOperateur_SelectedIndexChanged);
			this.labelTable1.AutoSize = true;
			this.labelTable1.Location = new global::System.Drawing.Point(12, 9);
			this.labelTable1.Name = global::ResourceStrings.wg(-1029303103);
			this.labelTable1.Size = new global::System.Drawing.Size(34, 13);
			this.labelTable1.TabIndex = 4;
			this.labelTable1.Text = global::ResourceStrings.wg(-1029299432);
			this.labelTable2.AutoSize = true;
			this.labelTable2.Location = new global::System.Drawing.Point(222, 9);
			this.labelTable2.Name = global::ResourceStrings.wg(-1029303087);
			this.labelTable2.Size = new global::System.Drawing.Size(109, 13);
			this.labelTable2.TabIndex = 5;
			this.labelTable2.Text = global::ResourceStrings.wg(-1029303135);
			this.buttonOk.Location = new global::System.Drawing.Point(12, 97);
			this.buttonOk.Name = global::ResourceStrings.wg(-1029303164);
			this.buttonOk.Size = new global::System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 6;
			this.buttonOk.Text = global::ResourceStrings.wg(-1029292812);
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new global::System.EventHandler(this.buttonOk_Click);
			this.buttonAnnuler.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnnuler.Location = new global::System.Drawing.Point(294, 97);
			this.buttonAnnuler.Name = global::ResourceStrings.wg(-1029303144);
			this.buttonAnnuler.Size = new global::System.Drawing.Size(75, 23);
			this.buttonAnnuler.TabIndex = 7;
			this.buttonAnnuler.Text = global::ResourceStrings.wg(-1029303192);
			this.buttonAnnuler.UseVisualStyleBackColor = true;
			this.buttonAnnuler.Click += new global::System.EventHandler(this.buttonAnnuler_Click);
			this.textBoxTable1.Location = new global::System.Drawing.Point(15, 28);
			this.textBoxTable1.Name = global::ResourceStrings.wg(-1029303170);
			this.textBoxTable1.ReadOnly = true;
			this.textBoxTable1.Size = new global::System.Drawing.Size(144, 20);
			this.textBoxTable1.TabIndex = 8;
			base.AcceptButton = this.buttonOk;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.buttonAnnuler;
			base.ClientSize = new global::System.Drawing.Size(381, 126);
			base.Controls.Add(this.textBoxTable1);
			base.Controls.Add(this.buttonAnnuler);
			base.Controls.Add(this.buttonOk);
			base.Controls.Add(this.labelTable2);
			base.Controls.Add(this.labelTable1);
			base.Controls.Add(this.comboOperateur);
			base.Controls.Add(this.comboChamp2);
			base.Controls.Add(this.comboTable2);
			base.Controls.Add(this.comboChamp1);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.MaximizeBox = false;
			base.Name = global::ResourceStrings.wg(-1029303224);
			base.ShowInTaskbar = false;
			base.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = global::ResourceStrings.wg(-1029303210);
			base.TopMost = true;
			base.Load += new global::System.EventHandler(this.FrmDialJointure_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
