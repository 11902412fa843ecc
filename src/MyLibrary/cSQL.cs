/*
 * Declares an abstract base class for database access. Each provider-specific Connect_ and
 * SConnect_ method, and the SQLite helpers, is virtual with a default body, so a subclass
 * overrides only the providers it supports. Every query, cursor, write, transaction and schema
 * member is abstract, so each concrete subclass must implement all of them. The class holds no
 * connection state of its own beyond three public fields, and it enforces no order of calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Generic;

using System.Data.SqlTypes;


namespace MyLibrary
{
    /// <summary>
    /// SerializableAttribute is not inherited, so a derived class needs its own attribute before
    /// its instances can be serialized.
    /// </summary>
    [Serializable]
    public abstract class cSQL
    {
        /// <summary>
        /// Defaults to false; nothing in this class reads it, so any tracing depends on subclasses.
        /// </summary>
        public bool trace = false;
        /// <summary>
        /// Neither ligne nor Nbligne is read or written anywhere in this class.
        /// </summary>
        public int ligne;
        public int Nbligne;

        /// <summary>
        /// The default bodies return true without opening anything, so calling a Connect_ overload
        /// the subclass did not override reports success with no connection made.
        /// </summary>
        public virtual bool Connect_odbc(string dsn, string user, string password) { return true; }
        /// <summary>
        /// SConnect_ variants return a string, and their default is an empty string.
        /// </summary>
        public virtual string SConnect_odbc(string dsn, string user, string password) { return string.Empty; }
        public virtual bool Connect_odbcAccess(string fichier, string user, string password) { return true; }
        public virtual string SConnect_odbcAccess(string fichier, string user, string password) { return string.Empty; }

        public virtual bool Connect_oledb(string fichier) { return true; }
        public virtual string SConnect_oledb(string connString) { return string.Empty; }

        public virtual bool Connect_oledbAccess(string fichier, string user, string password) { return true; }
        public virtual bool Connect_oledbAccess(string fichier) { return true; }
        public virtual string SConnect_oledbAccess(string fichier, string user, string password) { return string.Empty; }
        public virtual bool Connect_oledbSQLserver(string serveur, string database) { return true; }
        public virtual string SConnect_oledbSQLserver(string serveur, string database) { return string.Empty; }

        public virtual bool Connect_MySQL(string connexion) { return true; }
        public virtual bool Connect_MySQL(string serveur, string database, string user, string password) { return true; }
        public virtual string SConnect_MySQL(string connexion) { return string.Empty; }
        public virtual string SConnect_MySQL(string serveur, string database, string user, string password) { return string.Empty; }

        public virtual bool Connect_SQLFb(string connexion) { return true; }
        public virtual bool Connect_SQLFb(string serveur, string database, string user, string password) { return true; }
        public virtual string SConnect_SQLFb(string connexion) { return string.Empty; }
        public virtual string SConnect_SQLFb(string serveur, string database, string user, string password) { return string.Empty; }

        public virtual bool Connect_SQLite(string fichier) { return true; }
        public virtual bool Connect_SQLite(string fichier, string password) { return true; }
        public virtual string SConnect_SQLite(string fichier) { return string.Empty; }
        public virtual string SConnect_SQLite(string fichier, string password) { return string.Empty; }
        /// <summary>
        /// SQLiteChangePassword, SQLiteReindex and SQLiteSynchro also return true by default, even
        /// on subclasses that have nothing to do with SQLite.
        /// </summary>
        public virtual bool SQLiteChangePassword(string password) { return true; }
        public virtual bool SQLiteReindex() { return true; }
        public virtual bool SQLiteSynchro(int i) { return true; }

        public virtual bool Connect_SqlServer(string serveur, string database) { return true; }
        public virtual string SConnect_SqlServer(string serveur, string database) { return string.Empty; }
        public virtual bool Connect_SqlServer(string serveur, string database, string user, string password) { return true; }
        public virtual string SConnect_SqlServer(string serveur, string database, string user, string password) { return string.Empty; }

        public abstract bool SQLClose();
        public abstract bool SQLSelect(string sql);
        public abstract bool SQLSelect(string sql, DataSet ds);
        public abstract bool SQLSelect(string sql, DataSet ds, string name);
        public abstract bool SQLSelect(string sql, bool connect);
        public abstract bool SQLSelectLigne(int l);
        /// <summary>
        /// SQLRead has two overloads, one taking an int and one taking a string, so an integer
        /// argument binds here.
        /// </summary>
        public abstract object SQLRead(int col);
        public abstract bool SQLNext();
        public abstract bool SQLPrevious();


        public abstract bool SQLExec(string sql);
        /// <summary>
        /// Returns the provider-neutral DbCommand, so any provider's command type can be handed
        /// back.
        /// </summary>
        public abstract System.Data.Common.DbCommand SQLExe(string sql);
        public abstract bool SQLInsert(string TableName, List<champs> champsList);
        public abstract System.Data.Common.DbCommand SQLInsertBuild(string TableName, List<champs2> champsList);
        public abstract bool SQLInsert(ref System.Data.Common.DbCommand cmd, List<champs> champsList);
        public abstract bool SQLUpdate(string TableName, List<champs> champsList, string condition);
        public abstract bool SQLUpdate(string TableName, List<champs> champsList);
        public abstract bool SQLUpdate(DataSet ds);
        public abstract bool SQLDelete(string TableName, string condition);
        public abstract bool SQLDelete(string TableName);


        public abstract void SQLDebutTransaction();
        public abstract void SQLCommit();
        public abstract void SQLRollBack();

        /// <summary>
        /// A string argument binds to this SQLRead overload instead of the int-column one.
        /// </summary>
        public abstract object SQLRead(string sql);

        public abstract string SQLErreur();
        public abstract List<string> SQLShema();

        /// <summary>
        /// MyTable is a value type nested in cSQL, so outside code names it cSQL.MyTable. Because
        /// List&lt;MyTable&gt; returns copies, setting a property directly on list[i] will not
        /// compile; copy the item, change it, then assign it back.
        /// </summary>
        public struct MyTable
        {
            public string colonne { get; set; }
            public string type { get; set; }
            public string typeO { get; set; }
            public string datatype { get; set; }
            public string isnull { get; set; }
            /// <summary>
            /// Every column detail, including longueur and isnull, is kept as a string, so callers
            /// must parse it themselves.
            /// </summary>
            public string longueur { get; set; }
            public string key { get; set; }
        }

        /// <summary>
        /// This overload of SQLShema takes a string and returns MyTable entries, while the
        /// parameterless overload returns plain strings.
        /// </summary>
        public abstract List<MyTable> SQLShema(string tables);
    }
}
