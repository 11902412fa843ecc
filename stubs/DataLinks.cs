// Stand-in for the Windows "Data Link" COM interop (MSDASC and ADODB), which no package serves:
// a small WinForms dialog in which the user types or edits an OLE DB connection string.
using System.Windows.Forms;

namespace ADODB
{
    public interface _Connection
    {
        string ConnectionString { get; set; }
    }

    public class ConnectionClass : _Connection
    {
        public string ConnectionString { get; set; }
    }
}

namespace MSDASC
{
    public interface DataLinks
    {
        object PromptNew();
        bool PromptEdit(ref object connection);
    }

    public class DataLinksClass : DataLinks
    {
        /// <summary>Asks for a connection string; null when cancelled.</summary>
        public object PromptNew()
        {
            string text = Prompt(string.Empty);
            return text == null ? null : new ADODB.ConnectionClass { ConnectionString = text };
        }

        /// <summary>Edits the connection's string; true on OK.</summary>
        public bool PromptEdit(ref object connection)
        {
            ADODB._Connection c = (ADODB._Connection)connection;
            string text = Prompt(c.ConnectionString);
            if (text == null) return false;
            c.ConnectionString = text;
            return true;
        }

        private static string Prompt(string connectionString)
        {
            using (Form form = new Form())
            {
                TextBox box = new TextBox { Name = "connectionString", Text = connectionString, Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
                Button cancel = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
                form.Text = "Data Link";
                form.ClientSize = new System.Drawing.Size(420, 60);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Controls.AddRange(new Control[] { ok, cancel, box });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? box.Text : null;
            }
        }
    }
}
