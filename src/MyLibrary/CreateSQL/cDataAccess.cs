using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;
using MySql.Data.MySqlClient;

namespace MyLibrary.CreateSQL;

/// <summary>
///     Fills a DataSet through a provider's adapter and writes its edits back through the same adapter.
/// </summary>
public class cDataAccess
{
    private DbDataAdapter adapter = null!;

    public DataSet GetData_Oledb(string connectionString, string select, DataSet ds)
    {
        var a = new OleDbDataAdapter(select, connectionString);
        return Fill(a, new OleDbCommandBuilder(a), ds);
    }

    public DataSet GetData_Odbc(string connectionString, string select, DataSet ds)
    {
        var a = new OdbcDataAdapter(select, connectionString);
        return Fill(a, new OdbcCommandBuilder(a), ds);
    }

    public DataSet GetData_SqlServ(string connectionString, string select, DataSet ds)
    {
        var a = new SqlDataAdapter(select, connectionString);
        return Fill(a, new SqlCommandBuilder(a), ds);
    }

    public DataSet GetData_Sqlite(string connectionString, string select, DataSet ds)
    {
        var a = new SQLiteDataAdapter(select, connectionString);
        return Fill(a, new SQLiteCommandBuilder(a), ds);
    }

    public DataSet GetData_MySql(string connectionString, string select, DataSet ds)
    {
        var a = new MySqlDataAdapter(select, connectionString);
        return Fill(a, new MySqlCommandBuilder(a), ds);
    }

    public DataSet UpdateData_Oledb(DataSet ds) => Update(ds);
    public DataSet UpdateData_Odbc(DataSet ds) => Update(ds);
    public DataSet UpdateData_SqlServ(DataSet ds) => Update(ds);
    public DataSet UpdateData_Sqlite(DataSet ds) => Update(ds);
    public DataSet UpdateData_MySql(DataSet ds) => Update(ds);

    // The command builder stays attached to the adapter, which makes the update commands.
    private DataSet Fill(DbDataAdapter a, DbCommandBuilder builder, DataSet ds)
    {
        adapter = a;
        a.Fill(ds);
        return ds;
    }

    private DataSet Update(DataSet ds)
    {
        adapter.Update(ds.Tables[0]);
        return ds;
    }
}
