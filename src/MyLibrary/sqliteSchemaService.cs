/*
 * Reads a SQLite database's tables and views into a DbModelInstance through the provider's schema
 * collections. GetDbObjectModel opens one SQLiteConnection and merges the Tables and Views
 * collections into a single DataTable. It skips sqlite_sequence and asks the Columns collection
 * for each remaining name, adding a column and a name-only constraint for each matching row. The
 * connection is closed after the last table, and the model keeps the connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.Odbc;
using System.Drawing.Design;
using MyLibrary.DbModel;
using MyLibrary.Services;

namespace MyLibrary
{
    /// <summary>
    /// Builds the shared model for a SQLite file from the provider's Tables, Views and Columns schema
    /// collections.
    /// </summary>
    public class SqliteSchemaService : GenericSchemaService
    {
        public SqliteSchemaService()
        {
        }

        public override DbModelInstance GetDbObjectModel(string connection)
        {
            DbModelInstance modelInstance = new DbModelInstance();
            System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(connection);
            conn.Open();
            System.Collections.Generic.Dictionary<string, DbModelType> myDbTypes = new System.Collections.Generic.Dictionary<string, DbModelType>();
            // Four null restrictions put no filter on catalog, schema, name or type, so the whole
            // Tables collection is listed.
            string[] restrictions = new string[4];
            DataTable tables;
            tables = conn.GetSchema("Tables", restrictions);
            // The views follow the tables; they have no TABLE_TYPE.
            tables.Merge(conn.GetSchema("Views", restrictions));
            foreach (DataRow table in tables.Rows)
            {
                DbModelTable newTable = new DbModelTable();
                // String.Format turns a DBNull or null name into an empty string instead of
                // throwing.
                newTable.Name = String.Format("{0}", table["table_name"]);
                // Any row whose TABLE_TYPE is DBNull is marked a view, whether it came from Views
                // or from Tables.
                if (table["TABLE_TYPE"] is DBNull) newTable.ObjectType = "view";
                // sqlite_sequence is SQLite's internal table of AUTOINCREMENT counters, so it is
                // left out of the model. The compare is exact, so only that lowercase spelling is
                // skipped.
                if (newTable.Name != "sqlite_sequence")
                {
                    modelInstance.Add(newTable);
                    // Now read the columns...
                    restrictions = new string[4];
                    // A fresh array keeps the catalog, schema and column restrictions null; slot 2
                    // limits the Columns collection to this table's name.
                    restrictions[2] = newTable.Name;
                    DataTable columns = conn.GetSchema("Columns", restrictions);
                    foreach (DataRow columnRow in columns.Rows)
                    {
                        // Position 2 of a Columns row is its table name. The exact, case-sensitive
                        // compare keeps only rows for this table, even if the restriction returns
                        // more.
                        if (columnRow[2].ToString() == newTable.Name)
                        {
                            // Each column gets a constraint entry whose fields are all empty
                            // except ColumnName; it records no key relation.
                            DbModelConstraint myConstraint = new DbModelConstraint();
                            myConstraint.ConstraintTableName = string.Empty;
                            myConstraint.ConstraintName = string.Empty;
                            myConstraint.ColumnName = String.Format("{0}", columnRow["COLUMN_NAME"]);
                            myConstraint.UniqueConstraintTableName = string.Empty;
                            myConstraint.UniqueConstraintName = string.Empty;
                            myConstraint.UniqueColumnName = string.Empty;
                            myConstraint.UpdateRule = string.Empty;
                            myConstraint.DeleteRule = string.Empty;
                            newTable.Constraints.Add(myConstraint);
                            // DATA_TYPE as the provider reports it becomes the type name; a DBNull
                            // gives an empty name.
                            DbModelType myType = new DbModelType(String.Format("{0}", columnRow["DATA_TYPE"]), 10);
                            // The direct casts need IS_NULLABLE and PRIMARY_KEY to be bools. A DBNull
                            // or any other type throws InvalidCastException.
                            DbModelColumn dbcolumn = new DbModelColumn { Name = String.Format("{0}", columnRow["COLUMN_NAME"]), Nullable = (bool)columnRow["IS_NULLABLE"], IsKey = (bool)columnRow["PRIMARY_KEY"], DbType = myType };
                            newTable.Add(dbcolumn);
                        }
                    }
                }
            }
            // The connection stays open until every table's columns are read, since each GetSchema
            // call goes through it.
            conn.Close();
            modelInstance.ConnectionString = connection;
            return modelInstance;
        }


        /// <summary>
        /// Takes the type name only from the row's DataTypeName field through SafeGetString;
        /// dbTable and schemaTableKeyInfo are not read.
        /// </summary>
        protected override string GetDataTypeNameForColumn(DbModelTable dbTable, DataTable schemaTableKeyInfo, DataRow columnRow)
        {
            return SafeGetString(columnRow, "DataTypeName");
        }

        /// <summary>
        /// Builds a string.Format pattern from the lowercased type name. char, varchar, binary and
        /// varbinary get one placeholder and numeric and decimal two, so VarChar gives
        /// varchar({0}), which formats with 50 as varchar(50). Other names leave CreateFormat as it
        /// was.
        /// </summary>
        private void SetCreateFormat(DbModelType type)
        {
            string str = type.Name.ToLower();
            if (str != null)
            {
                switch (str)
                {
                    case "char":
                    case "varchar":
                    case "binary":
                    case "varbinary":
                        type.CreateFormat = type.Name.ToLower() + "({0})";
                        break;
                    case "numeric":
                    case "decimal":
                        type.CreateFormat = type.Name.ToLower() + "({0},{1})";
                        break;
                }
            }
        }

        /// <summary>
        /// Matches the lowercased name exactly, so any name not listed, such as integer, leaves
        /// SystemType unchanged.
        /// </summary>
        private void SetSystemType(DbModelType type)
        {
            string str = type.Name.ToLower();
            if (str != null)
            {
                switch (str)
                {
                    case "smallint":
                        type.SystemType = typeof(byte);
                        break;
                    case "int":
                        type.SystemType = typeof(int);
                        break;
                    case "mediumint":
                        type.SystemType = typeof(byte);
                        break;
                    case "bigint":
                        type.SystemType = typeof(long);
                        break;
                    case "float":
                        type.SystemType = typeof(double);
                        break;
                    case "decimal":
                    case "dec":
                    case "fixed":
                        type.SystemType = typeof(decimal);
                        break;
                    case "bool":
                        type.SystemType = typeof(bool);
                        break;
                    case "guid":
                        type.SystemType = typeof(Guid);
                        break;
                    case "varchar":
                    case "char":
                    case "text":
                        type.SystemType = typeof(string);
                        break;
                    case "datetime":
                        type.SystemType = typeof(DateTime);
                        break;
                    case "varbinary":
                    case "binary":
                    case "blob":
                    case "longblob":
                        type.SystemType = typeof(byte[]);
                        break;
                }
            }
        }
    }
}
