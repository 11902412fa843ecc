using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MyLibrary.DbModel;

namespace MyLibrary.Services
{
    /// <summary>
    /// Builds the model of the database that a connection string reaches.
    /// </summary>
    public interface IDatabaseSchemaService
    {
        DbModelInstance GetDbObjectModel(string connectionString);
    }

    /// <summary>
    /// Base of the schema services; each service builds the whole model in GetDbObjectModel.
    /// </summary>
    public abstract class GenericSchemaService : IDatabaseSchemaService
    {
        public string ProviderName { get; set; }
        public bool ForeignKeyInformationAvailable { get; set; }

        public abstract DbModelInstance GetDbObjectModel(string connectionString);

        public virtual Dictionary<string, DbModelType> GetDbTypes(DbConnection connection)
        {
            return new Dictionary<string, DbModelType>();
        }

        protected virtual string GetDataTypeNameForColumn(DbModelTable dbTable, DataTable schemaTableKeyInfo, DataRow columnRow)
        {
            return SafeGetString(columnRow, "DataTypeName");
        }

        protected virtual void GetForeignKeyReferencesForTable(DbConnection dbConn, DbModelTable dbTable) { }

        protected virtual void ProcessForeignKeyReferencesForTable(DbConnection dbConn, DbModelTable dbTable) { }

        /// <summary>The row's value as text; empty when the column is missing or null.</summary>
        protected string SafeGetString(DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row.IsNull(columnName)) return string.Empty;
            return Convert.ToString(row[columnName]);
        }
    }

    /// <summary>
    /// The DataService names that ConnexionManager gives its connections.
    /// </summary>
    public static class DataSources
    {
        public const string SqlServerDataSource = "SqlServer";
        public const string OleDbDataSource = "OleDb";
        public const string SqlClientDataSource = "SqlClient";
        public const string SqLiteDataSource = "SQLite";
        public const string MySQLDataSource = "MySQL";
    }

    public static class DatabaseMetaDataService
    {
        /// <summary>
        /// The schema service for a connection's DataService; the ODBC kinds carry OleDbDataSource.
        /// </summary>
        public static IDatabaseSchemaService Create(string dataService)
        {
            switch (dataService)
            {
                case DataSources.SqLiteDataSource:
                    return new SqliteSchemaService();
                case DataSources.MySQLDataSource:
                    return new SqlMySQLSchemaService();
                case DataSources.OleDbDataSource:
                    return new SqlodbcSchemaService { ProviderName = "System.Data.Odbc" };
                default:
                    throw new NotSupportedException("Pas de service de schéma pour " + dataService);
            }
        }
    }
}
