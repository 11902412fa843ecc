using System;
using System.Collections.Generic;
using System.Linq;

namespace MyLibrary.DbModel
{
    /// <summary>
    /// An object of the model that has the name written into SQL.
    /// </summary>
    public interface IDbModelNamedObject
    {
        string FullName { get; }
    }

    /// <summary>
    /// A database as the schema services read it: its tables and views.
    /// </summary>
    public class DbModelInstance
    {
        private readonly List<DbModelTable> objects = new List<DbModelTable>();

        public string ConnectionString { get; set; }

        public IEnumerable<DbModelTable> Tables
        {
            get { return objects.Where(t => t.ObjectType == "table"); }
        }

        public IEnumerable<DbModelTable> Views
        {
            get { return objects.Where(t => t.ObjectType == "view"); }
        }

        public void Add(DbModelTable table)
        {
            table.ParentDb = this;
            objects.Add(table);
        }

        public DbModelTable FindTable(string name)
        {
            return objects.Find(t => t.FullName == name);
        }
    }

    public class DbModelTable : IDbModelNamedObject
    {
        public DbModelTable()
        {
            ObjectType = "table";
            Columns = new List<DbModelColumn>();
            Constraints = new List<DbModelConstraint>();
        }

        public string Name { get; set; }
        public string FullName { get { return Name; } }
        public string ObjectType { get; set; }
        public List<DbModelColumn> Columns { get; private set; }
        public List<DbModelConstraint> Constraints { get; private set; }
        public DbModelInstance ParentDb { get; set; }

        public void Add(DbModelColumn column)
        {
            Columns.Add(column);
        }
    }

    public class DbModelColumn : IDbModelNamedObject
    {
        public DbModelColumn()
        {
            ObjectType = "column";
        }

        public string Name { get; set; }
        public string FullName { get { return Name; } }
        public string ObjectType { get; set; }
        public bool Nullable { get; set; }
        public bool IsKey { get; set; }
        public bool IsAutoIncrement { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsRowVersion { get; set; }
        public DbModelType DbType { get; set; }
        public DbModelForeignKeyReference ForeignKeyReference { get; set; }
    }

    /// <summary>
    /// A column type as the provider names it.
    /// </summary>
    public class DbModelType
    {
        public DbModelType(string name, int length)
        {
            Name = name;
            Length = length;
        }

        public string Name { get; set; }
        public int Length { get; set; }
        public string Summary { get { return Name; } }
        public string CreateFormat { get; set; }
        public string CreateParameters { get; set; }
        public string LiteralPrefix { get; set; }
        public string LiteralSuffix { get; set; }
        public string ProviderDbType { get; set; }
        public Type SystemType { get; set; }
    }

    public class DbModelConstraint
    {
        public string ConstraintTableName { get; set; }
        public string ConstraintName { get; set; }
        public string ColumnName { get; set; }
        public string UniqueConstraintTableName { get; set; }
        public string UniqueConstraintName { get; set; }
        public string UniqueColumnName { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
    }

    public class DbModelForeignKeyReference
    {
        public DbModelForeignKeyReference(DbModelColumn owningColumn, DbModelTable referenceTable, DbModelColumn referenceColumn)
        {
            ReferenceTable = referenceTable;
            ReferenceColumn = referenceColumn;
        }

        public DbModelTable ReferenceTable { get; private set; }
        public DbModelColumn ReferenceColumn { get; private set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
    }
}
