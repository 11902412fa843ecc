/*
 * Wraps one MySQL connection behind the cSQL operations: opening and closing it, selecting rows,
 * writing rows, reading the schema and running a transaction. A select either fills a DataSet
 * whose rows are walked with the inherited ligne cursor, or leaves an open MySqlDataReader in dr.
 * SQLRead and SQLNext check dr first, so the latest select decides which source they read. Insert
 * and update build their statements from lists of field objects and bind the values as parameters,
 * while table names and conditions go into the SQL text as given. Most failures are caught, traced
 * with cMyTrace, stored in ErreurSQL for SQLErreur, and reported as false or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace MyLibrary
{
    public class cMySQL : cSQL
    {
        /// <summary>
        /// The one connection that every command, adapter, reader and transaction here is created
        /// on; it is set by Connect_MySQL and is null until then, so calls made before a connect
        /// fail inside their try blocks, or throw out of the methods that have none.
        /// </summary>
        private MySqlConnection con;
        /// <summary>
        /// Non-null only after SQLSelect(sql, true); while it is set, SQLRead and SQLNext read from
        /// it instead of ds. SQLSelect(sql) and an exhausted SQLNext close it and set it back to
        /// null.
        /// </summary>
        private MySqlDataReader dr;
        private MySqlTransaction tr;
        /// <summary>
        /// Adapter kept from the last SQLSelect(sql, ds) or SQLSelect(sql, ds, name), with a
        /// command builder attached, so that SQLUpdate(DataSet) can write the edited rows back.
        /// </summary>
        private MySqlDataAdapter da;
        /// <summary>
        /// Rows buffered by SQLSelect(sql); SQLRead and SQLNext use its Tables[0]. The overloads
        /// taking a DataSet fill the caller's instance and leave this one unchanged.
        /// </summary>
        private DataSet ds;
        private string ErreurSQL;

        public cMySQL() { }

        /// <summary>
        /// Opens a connection from a complete connection string; if the string is rejected or the
        /// server cannot be reached, it returns false, with the message traced and kept in
        /// ErreurSQL.
        /// </summary>
        public override bool Connect_MySQL(string connString)
        {
            try
            {
                con = new MySqlConnection(connString);
                con.Open();
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = "cMySQL.Connect error " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Returns the string unchanged; nothing is parsed or opened.
        /// </summary>
        public override string SConnect_MySQL(string connString)
        {
            try
            {
                return connString;
            }
            catch
            {
                return string.Empty;
            }
        }

        public override bool Connect_MySQL(string serveur, string database, string user, string password)
        {
            string strCon;
            try
            {
                // The arguments are not in placeholder order: {0} is serveur, {1} user, {2}
                // password and {3} database, so Database takes the fourth argument.
                strCon = string.Format("Server={0}; Database={3}; user={1}; password={2}", serveur, user, password, database);
                con = new MySqlConnection(strCon);
                con.Open();
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = "cMySQL.Connect error " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override string SConnect_MySQL(string serveur, string database, string user, string password)
        {
            try
            {
                // Same layout as the string built by Connect_MySQL, plus port=3307, which the
                // connecting overload does not add; the string is only returned, never opened.
                string strCon = string.Format("Server={0}; Database={3}; user={1}; password={2}; port=3307", serveur, user, password, database);
                return strCon;
            }
            catch
            {
                return string.Empty;
            }
        }

        public override bool SQLClose()
        {
            try
            {
                // A con that was never set throws here, and the method returns false.
                con.Close();
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = "cMySQL.SQLClose error " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLSelectLigne(int l)
        {
            try
            {
                // No range check: an l outside 0..Nbligne-1 is stored as is, and the next buffered
                // read of that row throws inside SQLRead, which then returns null.
                this.ligne = l;
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " : Select line error. Line " + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLSelect(string sql)
        {
            ErreurSQL = string.Empty;
            this.Nbligne = 0;
            MySqlDataAdapter adapter;
            try
            {
                // A reader left by a streaming select is closed, so it neither blocks the
                // connection nor stands in for these rows.
                dr?.Close();
                dr = null;
                ds = new DataSet();
                adapter = new MySqlDataAdapter(sql, this.con);
                adapter.Fill(ds);
                // Tables[0] throws if the statement returns no result set. That case is caught and
                // returns false, with the message in ErreurSQL.
                this.Nbligne = ds.Tables[0].Rows.Count;
                // The cursor starts on the first row, so SQLRead works at once and SQLNext moves
                // to the second row; a loop therefore reads before calling SQLNext, the reverse of
                // the streaming path.
                this.ligne = 0;
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - Sql : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLSelect(string sql, bool connect)
        {
            ErreurSQL = string.Empty;
            Nbligne = 0;
            try
            {
                // With connect true the rows are streamed rather than buffered: Nbligne stays 0
                // and the reader starts before the first row, so SQLNext must return true before
                // the first SQLRead. Unlike the buffered path, a failure here is kept in ErreurSQL
                // but not traced.
                if (connect)
                {
                    MySqlCommand cmd = con.CreateCommand();
                    cmd.CommandText = sql;
                    dr?.Close();
                    dr = cmd.ExecuteReader();
                    return true;
                }
                else
                {
                    return SQLSelect(sql);
                }
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - Sql : " + sql;
                return false;
            }
        }

        public override bool SQLSelect(string sql, DataSet ds)
        {
            ErreurSQL = string.Empty;
            Nbligne = 0;
            try
            {
                da = new MySqlDataAdapter(sql, this.con);
                // The builder attaches itself to the adapter and generates its insert, update and
                // delete commands from the select, which da.Update in SQLUpdate(DataSet) then
                // uses.
                MySqlCommandBuilder cb = new MySqlCommandBuilder(da);
                da.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - Sql : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLSelect(string sql, DataSet ds, string name)
        {
            ErreurSQL = string.Empty;
            Nbligne = 0;
            try
            {
                da = new MySqlDataAdapter(sql, this.con);
                MySqlCommandBuilder cb = new MySqlCommandBuilder(this.da);
                this.da.Fill(ds, name);
                // Counting by name picks the table just filled even when the DataSet already holds
                // other tables.
                this.Nbligne = ds.Tables[name].Rows.Count;
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - Sql : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override object SQLRead(int col)
        {
            ErreurSQL = string.Empty;
            try
            {
                object val = null;
                // A streaming reader takes precedence; it must be on a row through SQLNext, and an
                // index outside its columns throws, so null comes back through the catch.
                if (dr != null)
                {
                    return dr[col - 1];
                }
                // On both paths col is 1-based: col 1 reads column index 0, and col equal to
                // Columns.Count reads the last column. In the DataSet path anything outside
                // 1..Count returns null without an error.
                if (col > 0 && col <= ds.Tables[0].Columns.Count)
                {
                    val = ds.Tables[0].Rows[ligne][col - 1];
                }
                return val;
            }
            catch (Exception e)
            {
                ErreurSQL = "Invalid data in the column " + col.ToString() + ". Error " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        public override bool SQLNext()
        {
            int n = 0;
            try
            {
                if (dr != null)
                {
                    if (dr.Read()) return true;
                    // The exhausted reader is closed so the connection can run other commands.
                    dr.Close();
                    dr = null;
                    return false;
                }
                // Example with 3 rows: ligne moves from 0 to 1 and then to 2, each time returning
                // true; at 2 the test 2 < 2 fails, so ligne resets to 0 and false is returned.
                // With 0 rows it returns false at once, and a ds never filled throws and also
                // returns false.
                n = ds.Tables[0].Rows.Count;
                if (ligne < n - 1 && n != 0)
                {
                    ligne++;
                    return true;
                }
                ligne = 0;
                return false;
            }
            catch
            {
                ligne = 0;
                return false;
            }
        }

        public override bool SQLPrevious()
        {
            // Only ligne changes, so this steps back through buffered rows only; at row 0 it
            // returns false and stays there.
            if (ligne == 0)
            {
                return false;
            }
            ligne--;
            return true;
        }

        public override bool SQLExec(string sql)
        {

            try
            {
                // Runs a statement that returns no rows; unlike SQLExe it does not clear ErreurSQL
                // first, so after a success an earlier message is still there.
                MySqlCommand cmd = con.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - SQL : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override DbCommand SQLExe(string sql)
        {
            DbCommand cmdClone;
            ErreurSQL = string.Empty;
            try
            {
                MySqlCommand cmd = con.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                // A clone of the executed command is returned. On failure, null is returned and
                // the message is in ErreurSQL.
                cmdClone = (DbCommand)cmd.Clone();
                return cmdClone;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - Sql : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        public override bool SQLInsert(string TableName, List<champs> champsList)
        {
            string sqlCol;
            string sqlVal;
            MySqlCommand cmd;
            string sqlText = string.Empty;
            int i;

            try
            {
                cmd = con.CreateCommand();
                using (cmd)
                {
                    i = 0;
                    sqlCol = "";
                    sqlVal = "";
                    // Each field adds its name to the column list, a positional ? to the values
                    // list and a parameter bound in list order. Example: fields a and b on table T
                    // give INSERT INTO T (a,b ) VALUES (?,? ).
                    foreach (champs c in champsList)
                    {
                        if (sqlCol != "") { sqlCol = sqlCol + ","; sqlVal = sqlVal + ","; }
                        sqlCol = sqlCol + c.champ;
                        sqlVal = sqlVal + "?";
                        cmd.Parameters.AddWithValue(c.champ, c.value);
                        i++;
                    }
                    sqlCol = sqlCol + " ";
                    sqlVal = sqlVal + " ";


                    cmd.CommandText = "INSERT INTO " + TableName + " (" + sqlCol + ") VALUES (" + sqlVal + ")";
                    sqlText = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - SQL : " + sqlText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
        {
            MySqlCommand cmd;
            ErreurSQL = "";
            try
            {
                cmd = con.CreateCommand();
                using (cmd)
                {
                    int i = 0;
                    string sqlCol = "";
                    string sqlVal = "";
                    foreach (champs2 c in champsList)
                    {
                        if (sqlCol != "") { sqlCol = sqlCol + ","; sqlVal = sqlVal + ","; }
                        sqlCol = sqlCol + c.champ;
                        // Named placeholders, @a and @b for fields a and b, so that SQLInsert(ref
                        // cmd, ...) can later set values by name on the returned copy.
                        sqlVal = sqlVal + "@" + c.champ;

                        cmd.Parameters.Add(new MySqlParameter { ParameterName = "@" + c.champ });

                        i++;
                    }
                    sqlCol = sqlCol + " ";
                    sqlVal = sqlVal + " ";
                    cmd.CommandText = "INSERT INTO " + TableName + " (" + sqlCol + ") VALUES (" + sqlVal + ")";
                    // The command text is parked in ErreurSQL so the catch can report it; after a
                    // success it stays there, so SQLErreur returns the statement text.
                    ErreurSQL = cmd.CommandText;
                    foreach (champs2 c in champsList)
                    {
                        cmd.Parameters["@" + c.champ].Value = c.value;
                    }
                    cmd.ExecuteNonQuery();
                    // a copy outlives the command that the using block disposes
                    return (DbCommand)cmd.Clone();
                }
            }
            catch (Exception e)
            {
                // On failure the caller gets null and no command to reuse.
                ErreurSQL = e.Message + " - SQL : " + ErreurSQL;
                cMyTrace.TraceErreur(ErreurSQL);
                cmd = null;
                return cmd;
            }
        }

        public override bool SQLInsert(ref DbCommand cmd, List<champs> champsList)
        {
            try
            {
                // Runs one more insert with a command from SQLInsertBuild, setting only the listed
                // fields; any parameter missing from the list keeps its value from the previous
                // run.
                foreach (champs c in champsList)
                {
                    // Each field must match a parameter created by SQLInsertBuild. An unknown name
                    // throws, and the error is recorded in ErreurSQL.
                    cmd.Parameters["@" + c.champ].Value = c.value;
                }
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - SQL " + cmd?.CommandText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLUpdate(string TableName, List<champs> champsList, string condition)
        {
            string sql;
            MySqlCommand cmd;
            string sqlText = string.Empty;
            int i;

            try
            {
                cmd = con.CreateCommand();
                using (cmd)
                {
                    i = 0;
                    sql = "";
                    foreach (champs ch in champsList)
                    {
                        if (sql != "") { sql = sql + ","; }
                        sql = sql + ch.champ;
                        // Add turns an assignment into an increment. Example: qty with Add and
                        // name without give qty=qty+ ?,name= ?, with parameters bound positionally
                        // in list order. An empty list leaves nothing after SET, which the server
                        // rejects, so false is returned.
                        sql = sql + (ch.Add ? "=" + ch.champ + "+ ?" : "= ?");
                        cmd.Parameters.AddWithValue(ch.champ, ch.value);
                        i++;
                    }
                    // An empty condition omits WHERE, so every row of the table is updated.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + sql;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + sql + " WHERE " + condition;
                    }
                    sqlText = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - SQL : " + sqlText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLUpdate(string TableName, List<champs> champsList)
        {
            return SQLUpdate(TableName, champsList, string.Empty);
        }

        public override bool SQLUpdate(DataSet ds)
        {
            try
            {
                // Writes back only Tables[0], through da from the last SQLSelect that took a
                // DataSet; before any such select da is null and false is returned.
                this.da.Update(ds.Tables[0]);
                return true;
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLDelete(string TableName, string condition)
        {
            MySqlCommand cmd;
            string sqlText = string.Empty;
            try
            {
                cmd = con.CreateCommand();
                using (cmd)
                {
                    // An empty condition omits WHERE, so every row of the table is deleted;
                    // SQLDelete(tableName) takes this path.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "DELETE FROM " + TableName;
                    }
                    else
                    {
                        cmd.CommandText = "DELETE FROM " + TableName + " WHERE " + condition;
                    }
                    sqlText = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                ErreurSQL = e.Message + " - SQL : " + sqlText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLDelete(string tableName)
        {
            return SQLDelete(tableName, string.Empty);
        }

        public override object SQLRead(string sql)
        {
            ErreurSQL = string.Empty;
            try
            {
                MySqlCommand cmd = new MySqlCommand(sql, con);
                // Returns the first column of the first row: null when there is no row and
                // DBNull.Value for an SQL NULL. A failure also returns null, so only ErreurSQL
                // tells the cases apart.
                return cmd.ExecuteScalar();
            }
            catch (Exception e) { 
                ErreurSQL = e.Message + " - Sql : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        public override List<string> SQLShema()
        {
            List<string> Ltable = new List<string>();
            // Four null restrictions leave the Tables collection unfiltered; only rows typed BASE
            // TABLE are kept, which leaves out views.
            string[] restrict = new string[] { null, null, null, null };
            foreach (DataRow row in con.GetSchema("Tables", restrict).Rows)
            {
                if (row["Table_Type"].ToString() == "BASE TABLE")
                    Ltable.Add(string.Format("{0}", row["Table_Name"]));
            }
            return Ltable;
        }

        public override List<MyTable> SQLShema(string tables)
        {
            MyTable tab = new MyTable();

            List<MyTable> lTab = new List<MyTable>();
            // The third restriction limits the Columns collection to the table named by tables.
            string[] restrict = new string[] { null, null, tables, null };
            foreach (DataRow row in con.GetSchema("Columns", restrict).Rows)
            {
                tab.colonne = string.Format("{0}", row["COLUMN_NAME"]);
                tab.type = string.Format("{0}", row["DATA_TYPE"]);

                // Type names are folded into Integer, Real or String; any other type, int and
                // datetime included, keeps its MySQL name.
                switch (tab.type)
                {
                    case "bigint":
                    case "smallint":
                    case "mediumint":
                    case "tinyint":
                        tab.type = "Integer";
                        break;
                    case "bit":
                    case "double":
                    case "numeric":
                    case "float":
                    case "real":
                    case "decimal":
                        tab.type = "Real";
                        break;
                    case "char":
                    case "varchar":
                    case "tinytext":
                    case "text":
                    case "mediumtext":
                    case "longtext":
                        tab.type = "String";
                        break;

                }
                lTab.Add(tab);
            }
            return lTab;

        }

        public override void SQLDebutTransaction()
        {
            // Begins a transaction on con and keeps it in tr; SQLCommit and SQLRollBack act on it
            // and, having no try block, throw if no transaction was begun.
            tr = con.BeginTransaction();
        }

        public override void SQLCommit()
        {
            tr.Commit();
        }

        public override void SQLRollBack()
        {
            tr.Rollback();
        }

        public override string SQLErreur()
        {
            // This returns the text of the last recorded error. Several methods clear ErreurSQL on
            // entry, so the value reflects the latest of those calls.
            return ErreurSQL;
        }
    }
}
