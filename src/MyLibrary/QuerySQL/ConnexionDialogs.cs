using System.Drawing;
using System.Windows.Forms;

namespace MyLibrary.QuerySQL
{
    /// <summary>
    /// Asks for one value: saisie holds the prompt on entry and "prompt =>value" after OK.
    /// </summary>
    public class FrmSaisie : Form
    {
        private readonly Label prompt = new Label { AutoSize = true, Location = new Point(8, 12) };
        private readonly TextBox valeur = new TextBox { Name = "valeur", Location = new Point(110, 8), Width = 200 };

        public FrmSaisie()
        {
            Text = "Saisie";
            Controls.AddRange(new Control[] { prompt, valeur });
            Boutons(this, 40);
        }

        public string saisie
        {
            get { return DialogResult == DialogResult.OK ? prompt.Text + " =>" + valeur.Text : prompt.Text; }
            set
            {
                prompt.Text = value;
                valeur.UseSystemPasswordChar = value.StartsWith("Password");
            }
        }

        /// <summary>OK and Annuler buttons at the given height, as the form's accept and cancel buttons.</summary>
        internal static void Boutons(Form form, int top)
        {
            var ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(150, top) };
            var annuler = new Button { Name = "annuler", Text = "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(235, top) };
            form.Controls.AddRange(new Control[] { ok, annuler });
            form.AcceptButton = ok;
            form.CancelButton = annuler;
            form.ClientSize = new Size(320, top + 32);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>
    /// Server, database (Table), user and password of a MySQL source.
    /// </summary>
    public class FrmMySQL : Form
    {
        private readonly TextBox server, table, user, password;
        protected int bas;

        public FrmMySQL() : this("MySQL") { }

        protected FrmMySQL(string titre)
        {
            Text = titre;
            server = Champ("Serveur");
            table = Champ("Base");
            user = Champ("Utilisateur");
            password = Champ("Mot de passe");
            password.UseSystemPasswordChar = true;
        }

        public string Server { get { return server.Text; } set { server.Text = value; } }
        public string Table { get { return table.Text; } set { table.Text = value; } }
        public string User { get { return user.Text; } set { user.Text = value; } }
        public string Password { get { return password.Text; } set { password.Text = value; } }

        protected override void OnLoad(System.EventArgs e)
        {
            FrmSaisie.Boutons(this, bas + 8);
            base.OnLoad(e);
        }

        protected TextBox Champ(string libelle)
        {
            Controls.Add(new Label { Text = libelle, AutoSize = true, Location = new Point(8, bas + 12) });
            var box = new TextBox { Name = libelle, Location = new Point(110, bas + 8), Width = 200 };
            Controls.Add(box);
            bas += 28;
            return box;
        }
    }

    /// <summary>
    /// Server, database (Table), user and password of a SQL Server source; UIS for integrated security.
    /// </summary>
    public class FrmSQLserver : FrmMySQL
    {
        private readonly CheckBox uis = new CheckBox { Name = "uis", Text = "Sécurité intégrée", AutoSize = true };

        public FrmSQLserver() : base("SQL Server")
        {
            uis.Location = new Point(110, bas + 8);
            Controls.Add(uis);
            bas += 28;
        }

        public bool UIS { get { return uis.Checked; } set { uis.Checked = value; } }
    }
}
