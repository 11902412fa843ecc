using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MyLibrary;
using MyLibrary.CreateSQL;
using MyLibrary.QuerySQL;

/// <summary>
/// Opens the SQL workbench on a connection entry: a SQLite file, or the fields of an entry (kind
/// first, e.g. MYSQL database server user password); with no argument, the connection dialog asks.
/// </summary>
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        var entries = new ArrayList();
        if (args.Length == 1 && File.Exists(args[0]))
            entries.Add("SQLITE" + cConstCommande.SEPARATEUR + Path.GetFullPath(args[0]));
        else if (args.Length > 0)
            entries.Add(string.Join(cConstCommande.SEPARATEUR, args));
        else
            new FrmConnexion(entries).ShowDialog();

        var workbench = new FrmCreateSQL { ActiverFournirConnexion = true, ParametresConnexions = entries };
        workbench.ShowDialog();
        Console.WriteLine(workbench.Requete);
    }
}
