using System;
using System.Xml.Serialization;

namespace MyLibrary.CreateSQL;

/// <summary>
///     Represents a SQL connection.
/// </summary>
[Serializable]
[XmlInclude(typeof(cSQLoledb))]
[XmlInclude(typeof(cMySQL))]
[XmlInclude(typeof(cSQLodbc))]
[XmlInclude(typeof(cSQLite))]
[XmlInclude(typeof(cSQLserver))]
[XmlInclude(typeof(cSQL))]
public class ConnexionSQL
{
    private int _idConnexion;
    private string _type = null!;
    private cSQL _csql = null!;
    private string _chaine = null!;
    private string _connectionString = null!;
    private string _dataService = null!;

    /// <summary>
    /// Leaves IdConnexion at 0; ids are only given out by TypeConnecter.
    /// </summary>
    public ConnexionSQL(string type, cSQL cSql, string chaine, string connecString, string dataServ)
    {
        Type = type;
        Csql = cSql;
        Chaine = chaine;
        ConnectionString = connecString;
        DataService = dataServ;
    }

    /// <summary>
    ///     Represents a SQL connection.
    /// </summary>
    public ConnexionSQL()
    {
    }

    /// <summary>
    ///     Gets or sets the id of the connection.
    /// </summary>
    /// <value>The id of the connection.</value>
    public int IdConnexion
    {
        get => _idConnexion;
        set => _idConnexion = value;
    }

    /// <summary>
    ///     Gets or sets the type of the connection.
    /// </summary>
    /// <value>The type of the connection.</value>
    public string Type
    {
        get => _type;
        set => _type = value;
    }

    /// <summary>
    ///     Gets or sets the SQL connection.
    /// </summary>
    /// <value>The SQL connection.</value>
    public cSQL Csql
    {
        // The concrete cSQL subclass decides how the connection is opened and how queries run;
        // XmlInclude on the class lets each subclass be serialized here.
        get => _csql;
        set => _csql = value;
    }

    /// <summary>
    ///     Gets or sets the connection string.
    /// </summary>
    /// <value>The connection string.</value>
    public string Chaine
    {
        // The raw configured entry, kept so the connection can be rebuilt; unlike ConnectionString
        // it has not been turned into a provider string.
        get => _chaine;
        set => _chaine = value;
    }

    /// <summary>
    ///     Gets or sets the connection string.
    /// </summary>
    /// <value>The connection string.</value>
    public string ConnectionString
    {
        // For SQL Server entries this can be changed in place when an alterable query is run.
        get => _connectionString;
        set => _connectionString = value;
    }

    /// <summary>
    ///     Gets or sets the database service.
    /// </summary>
    /// <value>The database service.</value>
    public string DataService
    {
        // Name of the metadata source used to pick the schema service.
        get => _dataService;
        set => _dataService = value;
    }
}
