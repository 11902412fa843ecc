/*
 * Reads a MySQL database's tables and views into a DbModelInstance. One cMySQL helper walks the
 * SHOW FULL TABLES listing. For each listed object a second helper runs DESCRIBE, and each
 * described field becomes a DbModelColumn plus a DbModelConstraint that holds only the column
 * name. ParseNullable and IsPrimaryKey turn DESCRIBE's Null and Key text into flags, and the
 * returned model carries the connection string it was built from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using System.Drawing.Design;
using MyLibrary.DbModel;
using MyLibrary.Services;

namespace MyLibrary
{
    /// <summary>
    /// Builds the shared model for a MySQL database from SHOW FULL TABLES and one DESCRIBE per table or view.
    /// </summary>
    public class SqlMySQLSchemaService:GenericSchemaService
    {
        private string cs;

        public SqlMySQLSchemaService()
        {
        }

        public override DbModelInstance GetDbObjectModel(string connection)
        {
            cs = connection;
            cMySQL MySql;
            cMySQL My;
            System.Collections.Generic.Dictionary<string, DbModelType> myDbTypes = new Dictionary<string, DbModelType>();
            DbModelInstance result = new DbModelInstance();
            DbModelTable myTable;
            DbModelColumn myColumn;
            DbModelConstraint myConstraint;
            DbModelType myType;

            // Two helper objects are used so that My keeps its place in the SHOW FULL TABLES list while
            // MySql runs the DESCRIBE for the current table.
            My = new cMySQL();
            MySql = new cMySQL();

            My.Connect_MySQL(connection);
            MySql.Connect_MySQL(connection);

            // Positions 1 and 2 of each row are read as the object name and its Table_type, which
            // is VIEW for views and BASE TABLE for tables.
            My.SQLSelect((@"SHOW FULL TABLES"));
            // A null first column is taken as an empty listing, so no table is added. Otherwise
            // the do/while handles the current row before SQLNext moves on, so the first row is
            // not skipped.
            if (My.SQLRead(1) != null)
            {
                do
                {
                    myTable = new DbModelTable();
                    myTable.Name = My.SQLRead(1).ToString();
                    // Only the exact text VIEW sets ObjectType; base tables keep whatever default
                    // DbModelTable gives them.
                    if (My.SQLRead(2).ToString() == "VIEW") myTable.ObjectType = "view";
                    result.Add(myTable);
                    // The name is quoted with backticks and any backtick inside it is doubled, so
                    // a table named a`b is described as `a``b`.
                    MySql.SQLSelect(@"DESCRIBE " + "`" + My.SQLRead(1).ToString().Replace("`", "``") + "`" + @" ;");
                    if (MySql.SQLRead(1) != null)
                    {
                        do
                        {
                            // Every described field gets a constraint entry of its own whose
                            // fields are all empty except ColumnName; it records no key relation.
                            myConstraint = new DbModelConstraint();
                            myConstraint.ConstraintTableName = string.Empty;
                            myConstraint.ConstraintName = string.Empty;
                            myConstraint.ColumnName = MySql.SQLRead(1).ToString();
                            myConstraint.UniqueConstraintTableName = string.Empty;
                            myConstraint.UniqueConstraintName = string.Empty;
                            myConstraint.UniqueColumnName = string.Empty;
                            myConstraint.UpdateRule = string.Empty;
                            myConstraint.DeleteRule = string.Empty;
                            myTable.Constraints.Add(myConstraint);
                            // The type name is the whole DESCRIBE Type text, length included, for
                            // example varchar(45).
                            myType = new DbModelType(MySql.SQLRead(2).ToString(), 10);
                            // Positions 1 to 4 are read as DESCRIBE's Field, Type, Null and Key.
                            // Null becomes Nullable through ParseNullable, and Key becomes IsKey
                            // through IsPrimaryKey.
                            myColumn = new DbModelColumn { Name = MySql.SQLRead(1).ToString(), Nullable = ParseNullable(MySql.SQLRead(3).ToString()), IsKey = IsPrimaryKey(MySql.SQLRead(4).ToString()), DbType = myType };
                            myTable.Add(myColumn);
                        } while (MySql.SQLNext());
                    }
                } while (My.SQLNext());
            }
            // Both helpers are closed only after the outer loop ends, since the listing on My must
            // stay open while MySql runs each DESCRIBE.
            My.SQLClose();
            MySql.SQLClose();
            result.ConnectionString = connection;
            return result;
        }


        /// <summary>
        /// Only the exact, case-sensitive YES gives true, so NO, yes or an empty string give false.
        /// </summary>
        private bool ParseNullable(string value)
        {
            bool empty;
            if (value == "YES")
            {
                empty = true;
            }
            else
            {
                empty = false;
            }

            return empty;
        }

        /// <summary>
        /// Only the exact PRI gives true, so UNI, MUL or an empty Key give false.
        /// </summary>
        private bool IsPrimaryKey(string value)
        {
            bool empty;
            if (value == "PRI")
            {
              empty = true;
            }
            else
            {
               empty = false;
            }
            return empty;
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
        /// varbinary get one placeholder and numeric and decimal get two, so DECIMAL gives
        /// decimal({0},{1}), which formats with 10 and 2 as decimal(10,2). Other names leave
        /// CreateFormat as it was.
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
        /// Matches the lowercased name exactly, so a name carrying a length such as int(11) matches
        /// no case and leaves SystemType unchanged.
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
