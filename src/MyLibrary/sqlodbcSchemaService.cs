/*
 * Reads a database's tables, columns, foreign keys and data types into the shared model. Tables
 * and columns come through a cSQLodbc helper, while the key and type queries run on a DbConnection
 * passed in. GetDbObjectModel asks the helper for the table names and then each table's column
 * rows, adding a column, a name-only constraint and a DbModelType passed through SetCreateFormat
 * and SetSystemType. GetForeignKeyReferencesForTable appends one constraint per sp_fkeys row and
 * records whether that query worked; ProcessForeignKeyReferencesForTable then links each column to
 * the column it references. GetDbTypes builds a name-keyed type dictionary from sys.types and
 * sys.columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Drawing.Design;
using MyLibrary.DbModel;
using MyLibrary.Services;

namespace MyLibrary
{
    public class SqlodbcSchemaService : GenericSchemaService
    {
        /// <summary>
        /// Holds the connection string from the latest GetDbObjectModel call.
        /// </summary>
        private string _conn;

        public SqlodbcSchemaService() : base()
        {
        }

        public override DbModelInstance GetDbObjectModel(string connection)
        {
            _conn = connection;
            cSQLodbc Myodbc;
            System.Collections.Generic.Dictionary<string, DbModelType> myDbTypes = new Dictionary<string, DbModelType>();

            DbModelInstance result = new DbModelInstance();
            // The factory comes from the base class's ProviderName. The connection it creates is
            // disposed when the using block ends, after Myodbc has been closed.
            System.Data.Common.DbProviderFactory factory = DbProviderFactories.GetFactory(base.ProviderName);
            using (System.Data.Common.DbConnection connexionDb = factory.CreateConnection())
            {
                Myodbc = new cSQLodbc();
                List<string> tables = new List<string>();
                List<cSQL.MyTable> repo = new List<cSQL.MyTable>();
                DbModelTable myTable;
                DbModelColumn myColumn;
                DbModelConstraint myConstraint;
                DbModelType myType;

                Myodbc.Connect_odbc(connection);
                // SQLShema with no argument gives the table names; with a name it gives that
                // table's column rows, whose colonne, typeO, longueur, isnull and key fields feed
                // the model.
                tables = Myodbc.SQLShema();
                foreach (string nomtable in tables)
                {
                    repo = Myodbc.SQLShema(nomtable);


                    // A table is added to the result even when its column list is empty.
                    myTable = new DbModelTable();
                    myTable.Name = nomtable;
                    result.Add(myTable);

                    foreach (cSQL.MyTable b in repo)
                    {
                        // Each column gets a constraint entry whose fields are all empty except
                        // ColumnName; GetForeignKeyReferencesForTable later appends real key rows
                        // to the same list.
                        myConstraint = new DbModelConstraint();
                        myConstraint.ConstraintTableName = string.Empty;
                        myConstraint.ConstraintName = string.Empty;
                        myConstraint.ColumnName = b.colonne;
                        myConstraint.UniqueConstraintTableName = string.Empty;
                        myConstraint.UniqueConstraintName = string.Empty;
                        myConstraint.UniqueColumnName = string.Empty;
                        myConstraint.UpdateRule = string.Empty;
                        myConstraint.DeleteRule = string.Empty;
                        myTable.Constraints.Add(myConstraint);

                        myType = new DbModelType(b.typeO, cMyChaine.ConvertInteger(b.longueur));
                        myType.CreateParameters = string.Empty;
                        myType.LiteralPrefix = string.Empty;
                        myType.LiteralSuffix = string.Empty;
                        myType.ProviderDbType = b.typeO;
                        // Both setters match typeO exactly after lowercasing, so only bare names
                        // such as varchar get a CreateFormat or SystemType.
                        SetCreateFormat(myType);
                        SetSystemType(myType);
                        myColumn = new DbModelColumn { Name = b.colonne, Nullable = cMyChaine.ConvertToBool(b.isnull), IsKey = cMyChaine.ConvertToBool(b.key), DbType = myType };
                        myTable.Add(myColumn);
                    }
                }
                // The helper is closed once, after every table has been read.
                Myodbc.SQLClose();
            }

            result.ConnectionString = connection;
            return result;
        }

        protected override string GetDataTypeNameForColumn(DbModelTable dbTable, DataTable schemaTableKeyInfo, DataRow columnRow)
        {
            return SafeGetString(columnRow, "DataTypeName");
        }

        private void SetTables_OLDVERSION(DbConnection conn, DbModelInstance db)
        {
            using (DbCommand tableCommand = conn.CreateCommand())
            {
                tableCommand.CommandText = ("use master; SELECT sysobjects.name FROM sysobjects WHERE sysobjects.xtype = 'U' AND sysobjects.category=0;");
                tableCommand.CommandType = System.Data.CommandType.Text;
                using (DbDataReader tableReader = tableCommand.ExecuteReader())
                    while (tableReader.Read())
                    {
                        DbModelTable newTable = new DbModelTable();
                        newTable.Name = ((string)tableReader["name"]);
                        db.Add(newTable);
                    }
            }
        }

        /// <summary>
        /// The flag is set to true before the query, so a run that returns no rows still reports
        /// key information as available. Only a DbException sets it to false, and constraints
        /// appended before the failure stay in the list.
        /// </summary>
        protected override void GetForeignKeyReferencesForTable(DbConnection dbConn, DbModelTable dbTable)
        {
            this.ForeignKeyInformationAvailable = true;

            try
            {
                using (DbCommand foreignKeyCommand = dbConn.CreateCommand())
                {
                    // Single quotes in the name are doubled, so O'Hara is sent as @fktable_name =
                    // 'O''Hara'. A null name formats as an empty string, giving @fktable_name =
                    // ''.
                    foreignKeyCommand.CommandText = (string.Format("exec sp_fkeys @fktable_name = '{0}';", dbTable.Name == null ? null : dbTable.Name.Replace("'", "''")));
                    foreignKeyCommand.CommandType = System.Data.CommandType.Text;
                    using (DbDataReader foreignKeyReader = foreignKeyCommand.ExecuteReader())
                    {
                        // Each field is read at its position in sp_fkeys' result: 2 and 3 are the
                        // key's table and column, 6 and 7 the foreign table and column, 9 and 10
                        // the rules (numbers), 11 and 12 the foreign and primary key names. Only
                        // DbException is caught, so any other exception leaves the method.
                        while (foreignKeyReader.Read())
                        {
                            DbModelConstraint myconstra = new DbModelConstraint();
                            // sp_fkeys returns one row per key column, so a two-column foreign key
                            // adds two constraints. GetString throws on a DBNull, while
                            // Convert.ToString turns DBNull into an empty string for the name and
                            // rule fields.
                            myconstra.ConstraintTableName = foreignKeyReader.GetString(6);
                            myconstra.ConstraintName = Convert.ToString(foreignKeyReader.GetValue(11));
                            myconstra.ColumnName = foreignKeyReader.GetString(7);
                            myconstra.UniqueConstraintTableName = foreignKeyReader.GetString(2);
                            myconstra.UniqueConstraintName = Convert.ToString(foreignKeyReader.GetValue(12));
                            myconstra.UniqueColumnName = foreignKeyReader.GetString(3);
                            myconstra.UpdateRule = Convert.ToString(foreignKeyReader.GetValue(9));
                            myconstra.DeleteRule = Convert.ToString(foreignKeyReader.GetValue(10));
                            dbTable.Constraints.Add(myconstra);
                        }
                    }
                }
            }
            catch (DbException)
            {
                this.ForeignKeyInformationAvailable = false;
            }
        }

        /// <summary>
        /// For each constraint of the table, finds the column named by ColumnName, then the table
        /// named by UniqueConstraintTableName through ParentDb.FindTable, then that table's column
        /// named by UniqueColumnName. It stores a reference carrying the update and delete rules on
        /// the column. It reads what GetForeignKeyReferencesForTable appended, so that must have
        /// run for the table, and ParentDb must hold the referenced table.
        /// </summary>
        protected override void ProcessForeignKeyReferencesForTable(DbConnection dbConn, DbModelTable dbTable)
        {
            foreach (DbModelConstraint constr in dbTable.Constraints)
            {
                DbModelColumn dbColumn = dbTable.Columns.Find(
                    delegate (DbModelColumn column)
                    { 
                        return column.Name == constr.ColumnName; 
                    });

                DbModelTable dbForeignTable = dbTable.ParentDb.FindTable(constr.UniqueConstraintTableName);
                DbModelColumn dbForeignColumn = dbForeignTable.Columns.Find(
                    delegate (DbModelColumn column)
                    { 
                        return (column.Name == constr.UniqueColumnName); 
                    });

                DbModelForeignKeyReference dbForeignKey = new DbModelForeignKeyReference(dbColumn, dbForeignTable, dbForeignColumn);
                dbForeignKey.UpdateRule = constr.UpdateRule;
                dbForeignKey.DeleteRule = constr.DeleteRule;
                // If one column appears in several constraints, the reference from the last one
                // wins.
                dbColumn.ForeignKeyReference = dbForeignKey;
            }
        }

        /// <summary>
        /// Runs one query grouped by type name, type code and c.xustat. It keeps only groups whose
        /// xustat is 0 or that match no column, and turns each row into a DbModelType keyed by its
        /// name.
        /// </summary>
        public override Dictionary<string, DbModelType> GetDbTypes(System.Data.Common.DbConnection connection)
        {
            Dictionary<string, DbModelType> dbTypes = new Dictionary<string, DbModelType>();
            const string dataTypesCommand = @"select 
            n.name, n.xtype, convert(tinyint,max(c.prec)) as 'prec', convert(smallint,max(c.scale)) as 'scale', convert(bit,max(c.isnullable)) as 'isnullable' 
        from 
            sys.types n left outer join sys.columns c on n.xtype = c.xtype
        group by 
            n.name, n.xtype, c.xustat
        having 
            c.xustat = 0 or c.xustat is null";
            using (DbCommand dataTypesCommandObject = connection.CreateCommand())
            {
                dataTypesCommandObject.CommandText = dataTypesCommand;
                dataTypesCommandObject.CommandType = System.Data.CommandType.Text;

                using (DbDataReader dataTypesReader = dataTypesCommandObject.ExecuteReader())
                {
                    while (dataTypesReader.Read())
                    {
                        string typeName = (string)dataTypesReader["name"];
                        int providerType = Convert.ToInt32(dataTypesReader["xtype"]);
                        DbModelType currentType = new DbModelType(typeName, providerType);
                        // prec, scale and isnullable are kept as text in CreateParameters,
                        // LiteralPrefix and LiteralSuffix, and xtype both as the integer provider
                        // type and as ProviderDbType text. A type used by no column comes back
                        // from the left outer join with nulls, which Convert.ToString turns into
                        // empty strings.
                        currentType.CreateParameters = Convert.ToString(dataTypesReader["prec"]);
                        currentType.LiteralPrefix = Convert.ToString(dataTypesReader["scale"]);
                        currentType.LiteralSuffix = Convert.ToString(dataTypesReader["isnullable"]);
                        currentType.ProviderDbType = Convert.ToString(dataTypesReader["xtype"]);
                        SetCreateFormat(currentType);
                        SetSystemType(currentType);
                        // Dictionary.Add throws ArgumentException if a type name comes back twice,
                        // so one repeated name ends the whole call.
                        dbTypes.Add(typeName, currentType);
                    }
                }
            }
            return dbTypes;
        }


        /// <summary>
        /// Builds a string.Format pattern from the lowercased type name. char, varchar, binary and
        /// varbinary get one placeholder and numeric and decimal two, so NUMERIC gives
        /// numeric({0},{1}), which formats with 10 and 2 as numeric(10,2). Other names leave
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
        /// Matches the lowercased name exactly, so unlisted names, and names carrying a size such
        /// as varchar(50), leave SystemType as it was.
        /// </summary>
        private void SetSystemType(DbModelType type)
        {
            string str = type.Name.ToLower();
            if (str != null)
            {
                switch (str)
                {
                    case "smallint":
                        type.SystemType = typeof(short);
                        break;
                    case "int":
                        type.SystemType = typeof(int);
                        break;
                    case "mediumint":
                        type.SystemType = typeof(int);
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
