/*
 * Turns saved connection entries into ConnexionSQL records, then runs reads, statements and
 * updates against them through one shared DataSet. TypeConnecter takes each entry's kind from its
 * first field and builds a connection string with the matching cSQL connector. It also records a
 * data-service name, which ExecLoadDatabaseDetails later uses to load the schema model.
 * ConnectForQuery re-reads the same fields from the stored entry to open that connector. The
 * alterable path fills DS through cDataAccess by kind, and SubmitChangesToDb writes DS back by the
 * same kind, so it belongs after a GetSelectQueryAlterableResult call on this manager.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using MyLibrary.DbModel;
using MyLibrary.Services;

namespace MyLibrary.CreateSQL;

/// <summary>
///     Manages SQL connections and queries in an application.
/// </summary>
public class ConnexionManager
{
    /// <summary>
    /// Result set shared by every query method. Each method clears it first, and the cDataAccess
    /// calls replace it with the set they return.
    /// </summary>
    public DataSet DS = new();
    /// <summary>
    /// One data-access object serves every read and update, so a submit reaches the same object
    /// that loaded the data.
    /// </summary>
    private readonly cDataAccess da = new();
    /// <summary>
    /// Set by ExecLoadDatabaseDetails and null until then.
    /// </summary>
    internal IDatabaseSchemaService? dbService;
    /// <summary>
    /// Null until a load succeeds. If the service is created but the model call throws, this keeps
    /// its earlier value while dbService is already replaced.
    /// </summary>
    public DbModelInstance? Model;

    /// <summary>
    ///     Loads the database details for a given connection using the specified data service.
    /// </summary>
    /// <param name="currentConnex">The current database connection.</param>
    /// <returns>The loaded database details.</returns>
    public string ExecLoadDatabaseDetails(ConnexionSQL currentConnex)
    {
        try
        {
            // The service is picked from the DataService name that TypeConnecter stored for this
            // connection.
            dbService = DatabaseMetaDataService.Create(currentConnex.DataService);

            Model = dbService.GetDbObjectModel(currentConnex.ConnectionString);

            return Erreur.No;
        }
        catch (Exception ex)
        {
            // Failures come back as text rather than an exception, so callers compare the result
            // with Erreur.No.
            return ex.Message;
        }
    }

    /// Retrieves connections based on the provided ArrayList of connection strings.
    /// <param name="connexions">An ArrayList of connection strings.</param>
    /// <returns>A ListeConnexions object containing the connections.</returns>
    public ListeConnexions TypeConnecter(ArrayList connexions)
    {
        var listeConnexionsSQL = new ListeConnexions();

        // Ids start at 1 and follow the entry order, so the third entry gets IdConnexion 3.
        var i = 1;
        string chaineCmd;
        cSQL Csql;
        // Every switch branch assigns this, so no value carries over from an earlier entry.
        var wDataService = string.Empty;
        // The foreach casts each element to string, so a non-string element throws
        // InvalidCastException.
        foreach (string entree in connexions)
        {
            var csql = new ConnexionSQL();
            // Dialog-style kinds are renamed and reordered first, so the switch below sees only
            // this manager's kinds.
            var chaine = EntreeDialogue(entree);

            //  Extraction Type Connexion = 1er element chaine
            //  --------------------------------------------

            var oTypeCom = cMyChaine.Extraitchaine(chaine, 1);
            // For the ACCESS and ODBC kinds, fields 3 and 4 are read again with " =>" as
            // separator, and only their second piece is passed on.
            switch (oTypeCom)
            {
                case "SQLOLEDB":
                    wDataService = DataSources.SqlServerDataSource;
                    Csql = new cSQLoledb();
                    chaineCmd = Csql.SConnect_oledb(cMyChaine.Extraitchaine(chaine, 2));

                    break;

                case "ACCESS":
                    wDataService = DataSources.SqlServerDataSource;
                    Csql = new cSQLoledb();
                    chaineCmd = Csql.SConnect_oledbAccess(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                    break;

                case "ODBCACCESS":
                    wDataService = DataSources.OleDbDataSource;
                    Csql = new cSQLodbc();
                    chaineCmd = Csql.SConnect_odbcAccess(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                    break;

                case "ODBCSQLSERV":
                case "ODBCMYSQL":
                    wDataService = DataSources.OleDbDataSource;
                    Csql = new cSQLodbc();
                    chaineCmd = Csql.SConnect_odbc(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                    break;

                case "SQLSERVER":
                    wDataService = DataSources.SqlClientDataSource;
                    Csql = new cSQLserver();
                    chaineCmd = Csql.SConnect_SqlServer(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(chaine, 3));

                    break;

                case "SQLSERVERENCRYPTED":
                    wDataService = DataSources.SqlClientDataSource;
                    Csql = new cSQLserver();
                    chaineCmd = Csql.SConnect_SqlServer(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(chaine, 3), cMyChaine.Extraitchaine(chaine, 4),
                        cMyChaine.Extraitchaine(chaine, 5));

                    break;

                case "SQLITE":
                    wDataService = DataSources.SqLiteDataSource;
                    Csql = new cSQLite();
                    chaineCmd = Csql.SConnect_SQLite(cMyChaine.Extraitchaine(chaine, 2));
                    break;

                case "MYSQL":
                    wDataService = DataSources.MySQLDataSource;
                    Csql = new cMySQL();
                    // With fields db, srv, u and p this gives "Database=db;Data Source=srv;User
                    // id=u;Password=p;". ConnectForQuery builds the same string.
                    chaineCmd = Csql.SConnect_MySQL("Database=" + cMyChaine.Extraitchaine(chaine, 2) + ";Data Source=" +
                                                    cMyChaine.Extraitchaine(chaine, 3) + ";User id=" +
                                                    cMyChaine.Extraitchaine(chaine, 4) + ";Password=" +
                                                    cMyChaine.Extraitchaine(chaine, 5) + ";");
                    break;

                // Any unlisted kind is treated as ODBC but keeps its own name in Type.
                // ConnectForQuery and the data-access switches have no case for that name.
                default:
                    wDataService = DataSources.OleDbDataSource;
                    Csql = new cSQLodbc();
                    chaineCmd = Csql.SConnect_odbc(cMyChaine.Extraitchaine(chaine, 2),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                        cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));
                    break;
            }

            csql.IdConnexion = i++;
            csql.Type = oTypeCom;
            csql.Csql = Csql;
            // The normalized entry is kept because ConnectForQuery parses its fields again. The
            // field positions used there must match those used here.
            csql.Chaine = chaine;
            csql.ConnectionString = chaineCmd;
            csql.DataService = wDataService;
            listeConnexionsSQL.Add(csql);
        }

        return listeConnexionsSQL;
    }

    /// <summary>
    ///     An entry written by FrmConnexion, with the kind that this manager gives the connector
    ///     FrmConnexion tests it with, and its fields in this manager's order; other entries are
    ///     returned as they are.
    /// </summary>
    private static string EntreeDialogue(string entree)
    {
        // StringSplitOptions.None keeps empty fields, so positions stay aligned. For example, "A",
        // empty, "B" joined by the separator splits into three fields.
        var champs = entree.Split(new[] { cConstCommande.SEPARATEUR }, StringSplitOptions.None);
        // Kinds not listed are left alone, and the join below then rebuilds the entry unchanged.
        switch (champs[0])
        {
            case "DSNODBCACCESSse": champs[0] = "SQLITE"; break;
            case "DSNOLESQLOLEDB": champs[0] = "SQLOLEDB"; break;
            case "DSNSQLSERVERuis": champs[0] = "SQLSERVER"; break;
            case "DSNSQLSERVERuidpasswd": champs[0] = "SQLSERVERENCRYPTED"; break;
            case "DSNODBC32": champs[0] = "ODBCMYSQL"; break;
            case "DSNOLEMicrosoft.Jet.OLEDB.4.0": champs[0] = "ODBCACCESS"; break;
            case "DSNODBCProvExp": champs[0] = "ACCESS"; break;
            // With S as the separator, "DSNMySQL S srv S db S u S p" becomes "MYSQL S db S srv S u
            // S p". An entry with fewer than three fields throws IndexOutOfRangeException at the
            // swap.
            case "DSNMySQL":
                // The dialog writes the server before the database.
                champs[0] = "MYSQL";
                (champs[1], champs[2]) = (champs[2], champs[1]);
                break;
        }

        return string.Join(cConstCommande.SEPARATEUR, champs);
    }

    /// <summary>
    ///     Gets alterable query result for a given connection and select command.
    /// </summary>
    /// <param name="connex">The connection.</param>
    /// <param name="selectCommand">The select command.</param>
    /// <returns>The query result.</returns>
    public string GetSelectQueryAlterableResult(ConnexionSQL connex, string selectCommand)
    {
        // Clearing first stops tables from an earlier query staying in the result.
        DS.Tables.Clear();

        try
        {
            // For a kind not listed, no call is made, DS stays empty and the method still returns
            // Erreur.No.
            switch (connex.Type)
            {
                case "SQLOLEDB":
                case "ACCESS":
                    DS = da.GetData_Oledb(connex.ConnectionString, selectCommand, DS);
                    break;

                case "ODBCACCESS":
                case "ODBCSQLSERV":
                case "ODBCMYSQL":
                    DS = da.GetData_Odbc(connex.ConnectionString, selectCommand, DS);
                    break;

                case "SQLSERVER":
                case "SQLSERVERENCRYPTED":
                    // The stored connection string goes as it is, encryption included.
                    DS = da.GetData_SqlServ(connex.ConnectionString, selectCommand, DS);
                    break;

                case "SQLITE":
                    DS = da.GetData_Sqlite(connex.ConnectionString, selectCommand, DS);
                    break;

                case "MYSQL":
                    DS = da.GetData_MySql(connex.ConnectionString, selectCommand, DS);
                    break;
            }

            return Erreur.No;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    ///     Gets the query result from the specified connection and query.
    /// </summary>
    /// <param name="connex">The connection object.</param>
    /// <param name="requete">The SQL query.</param>
    /// <returns>The result of the query as a string.</returns>
    public string GetSelectQueryResult(ConnexionSQL connex, string requete)
    {
        // This path goes through the connection's own cSQL connector, not cDataAccess, and
        // SQLSelect fills DS. There is no try here, so an exception from connecting or selecting
        // reaches the caller and SQLClose is skipped.
        DS.Tables.Clear();
        var isOk = false;
        ConnectForQuery(connex);
        isOk = connex.Csql.SQLSelect(requete, DS);
        // The connection is closed before the result is checked, so it closes on a reported
        // failure as well.
        connex.Csql.SQLClose();

        if (!isOk)
        {
            // The error text is read from the connector after closing.
            return connex.Csql.SQLErreur();
        }

        return Erreur.No;
    }

    /// <summary>
    ///     Submits changes to the database for a given connection.
    /// </summary>
    /// <param name="connex">The connection.</param>
    /// <returns>The result of the operation.</returns>
    public string SubmitChangesToDb(ConnexionSQL connex)
    {
        try
        {
            // Only DS is passed, so this writes back the tables that GetSelectQueryAlterableResult
            // loaded for the same kind.
            switch (connex.Type)
            {
                case "SQLOLEDB":
                case "ACCESS":
                    DS = da.UpdateData_Oledb(DS);
                    break;

                case "ODBCACCESS":
                case "ODBCSQLSERV":
                case "ODBCMYSQL":
                    DS = da.UpdateData_Odbc(DS);
                    break;

                case "SQLSERVER":
                case "SQLSERVERENCRYPTED":
                    DS = da.UpdateData_SqlServ(DS);
                    break;

                case "SQLITE":
                    DS = da.UpdateData_Sqlite(DS);
                    break;

                case "MYSQL":
                    DS = da.UpdateData_MySql(DS);
                    break;
            }

            return Erreur.No;
        }
        catch (Exception ex)
        {
            // RejectChanges undoes every edit made since the data was loaded or last accepted, so
            // DS again matches what was read.
            DS.RejectChanges();
            return ex.Message;
        }
    }

    /// <summary>
    ///     Executes a query on the specified connection and returns the result.
    /// </summary>
    /// <param name="connex">The connection to execute the query on.</param>
    /// <param name="requete">The query to be executed.</param>
    /// <returns>The result of the query.</returns>
    public string GetQueryResult(ConnexionSQL connex, string requete)
    {
        // Meant for statements run through SQLExec. DS is cleared even though this path does not
        // fill it.
        DS.Tables.Clear();
        var isOk = false;
        ConnectForQuery(connex);
        isOk = connex.Csql.SQLExec(requete);
        connex.Csql.SQLClose();

        if (!isOk)
        {
            return connex.Csql.SQLErreur();
        }

        return Erreur.No;
    }

    /// <summary>
    ///     Connects to a database based on the provided connection information.
    /// </summary>
    /// <param name="connex">The connection information.</param>
    public void ConnectForQuery(ConnexionSQL connex)
    {
        // The stored entry is parsed again, not ConnectionString, so the connector gets the same
        // separate fields TypeConnecter gave it. An unlisted kind leaves the connector unopened.
        string chaine = connex.Chaine;

        switch (connex.Type)
        {
            case "SQLOLEDB":
                connex.Csql.Connect_oledb(cMyChaine.Extraitchaine(chaine, 2));
                break;

            case "ACCESS":
                connex.Csql.Connect_oledbAccess(cMyChaine.Extraitchaine(chaine, 2),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                break;

            case "ODBCACCESS":
                connex.Csql.Connect_odbcAccess(cMyChaine.Extraitchaine(chaine, 2),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                break;

            case "ODBCSQLSERV":
            case "ODBCMYSQL":
                connex.Csql.Connect_odbc(cMyChaine.Extraitchaine(chaine, 2),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 3), 2, " =>"),
                    cMyChaine.Extraitchaine(cMyChaine.Extraitchaine(chaine, 4), 2, " =>"));

                break;

            case "SQLSERVER":
                connex.Csql.Connect_SqlServer(cMyChaine.Extraitchaine(chaine, 2), cMyChaine.Extraitchaine(chaine, 3));
                break;

            case "SQLSERVERENCRYPTED":
                connex.Csql.Connect_SqlServer(cMyChaine.Extraitchaine(chaine, 2), cMyChaine.Extraitchaine(chaine, 3),
                    cMyChaine.Extraitchaine(chaine, 4), cMyChaine.Extraitchaine(chaine, 5));
                break;

            case "SQLITE":
                connex.Csql.Connect_SQLite(cMyChaine.Extraitchaine(chaine, 2));
                break;

            case "MYSQL":
                // Built exactly as in TypeConnecter, so both paths reach the same database.
                var chaineServeur = "Database=" + cMyChaine.Extraitchaine(chaine, 2) + ";Data Source=" +
                                    cMyChaine.Extraitchaine(chaine, 3) + ";User id=" +
                                    cMyChaine.Extraitchaine(chaine, 4) + ";Password=" +
                                    cMyChaine.Extraitchaine(chaine, 5) + ";";
                connex.Csql.Connect_MySQL(chaineServeur);
                break;
        }
    }

    /// <summary>
    ///     Asks for an OLE DB connection string and returns it as an SQLOLEDB entry for TypeConnecter.
    /// </summary>
    /// <returns>The entry, or a failure text.</returns>
    public string MonoConnect()
    {
        var sql = new cSQLoledb();
        try
        {
            // The prefix makes the dialog's string field 2 of an entry whose kind TypeConnecter
            // reads as SQLOLEDB.
            return "SQLOLEDB" + cConstCommande.SEPARATEUR + sql.sqloledbWin();
        }
        catch
        {
            // Any exception turns into this fixed text. It has no SQLOLEDB prefix, so a caller can
            // tell it from an entry.
            return "Connexion impossible";
        }
    }
}
