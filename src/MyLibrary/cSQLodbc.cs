/*
 * Wraps one ODBC connection behind the cSQL interface. Connect methods open sqlodbc_conn, and the
 * select, read, insert, update, delete and schema methods then run commands on it. Each command is
 * built by NewCommand, so it joins the transaction opened by SQLDebutTransaction until SQLCommit
 * or SQLRollBack. Selects work in two modes: a buffered mode that fills the ds DataSet and moves
 * the inherited row index ligne, and a step mode that keeps an open OdbcDataReader, which SQLRead
 * and SQLNext use whenever one is open. Most methods catch exceptions, store a message in
 * ErreurSQL, trace it through cMyTrace.TraceErreur and return false or null; the transaction
 * methods and SQLShema let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;

namespace MyLibrary
{
    /// <summary>
    /// Implements the cSQL operations for ODBC; the row counter Nbligne and the current row index
    /// ligne are inherited from cSQL and shared by the select, read and navigation methods.
    /// </summary>
    [Serializable]
    public class cSQLodbc : cSQL
    {
        /// <summary>
        /// The single open connection used by every command; it is replaced by each successful or
        /// attempted connect call and must be opened before any other method is used.
        /// </summary>
        private OdbcConnection sqlodbc_conn;
        /// <summary>
        /// Open reader of a step mode select; while it is non-null, SQLRead and SQLNext read from
        /// it instead of the buffered DataSet.
        /// </summary>
        private OdbcDataReader reader;
        /// <summary>
        /// Current transaction, or null when none is open; NewCommand passes it to every new
        /// command so the commands run inside it.
        /// </summary>
        private OdbcTransaction dbTrans;
        /// <summary>
        /// Adapter kept from the last SQLSelect call that fills a caller's DataSet, so that
        /// SQLUpdate(DataSet) can write the changes back through its command builder.
        /// </summary>
        private OdbcDataAdapter dataAdapter;
        /// <summary>
        /// Result of the last buffered SQLSelect(sql); SQLRead and SQLNext index its first table
        /// with ligne.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Message of the last recorded failure, returned by SQLErreur; some methods also park the
        /// command text here so their catch block can append it.
        /// </summary>
        private string ErreurSQL;

        public cSQLodbc()
            : base()
        {
        }

        /// <summary>
        /// Opens a connection from a complete ODBC connection string and returns true, or records
        /// the error and returns false.
        /// </summary>
        public Boolean Connect_odbc(string connString)
        {
            ErreurSQL = "";
            try
            {
                sqlodbc_conn = new OdbcConnection(connString);
                sqlodbc_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connect_odbc " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }

        /// <summary>
        /// Builds a DSN connection string, for example dsn D, user U, password P giving
        /// "DSN=D;Uid=U;Pwd=P;", and opens it like the single-string overload.
        /// </summary>
        public override Boolean Connect_odbc(string dsn, string user, string password)
        {
            ErreurSQL = "";

            String connString;

            try
            {
                connString = "DSN=" + dsn + ";Uid=" + user + ";Pwd=" + password + ";";
                sqlodbc_conn = new OdbcConnection(connString);
                sqlodbc_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connect_odbc " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }

        /// <summary>
        /// Returns the same DSN connection string as Connect_odbc without opening anything, so the
        /// caller can open it elsewhere.
        /// </summary>
        public override string SConnect_odbc(string dsn, string user, string password)
        {
            // Connexion à une source de donnée (odbc sous nom dsn)

            string connString;

            try
            {
                connString = "DSN=" + dsn + ";Uid=" + user + ";Pwd=" + password + ";";

                return connString;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Opens an Access file through the Access ODBC driver; for fichier "base.mdb" the string
        /// becomes "Driver={Microsoft Access Driver (*.mdb)};Dbq=base.mdb;".
        /// </summary>
        public override Boolean Connect_odbcAccess(string fichier, string user, string password)
        {
            string connString;

            try
            {
                fichier = string.Format("Dbq={0};", fichier);
                connString = "Driver={Microsoft Access Driver (*.mdb)};" + fichier;
                sqlodbc_conn = new OdbcConnection(connString);
                sqlodbc_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connect_odbc_Access " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }

        /// <summary>
        /// Returns the Access connection string built the same way as Connect_odbcAccess, without
        /// opening a connection.
        /// </summary>
        public override string SConnect_odbcAccess(string fichier, string user, string password)
        {
            // Connexion à Une base de donnée access

            string connString;

            try
            {
                fichier = string.Format("Dbq={0};", fichier);
                connString = "Driver={Microsoft Access Driver (*.mdb)};" + fichier;

                return (connString);

            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Closes the connection; if no connect call was ever made, sqlodbc_conn is null, the
        /// exception is caught and false is returned.
        /// </summary>
        public override Boolean SQLClose()
        {
            try
            {
                this.sqlodbc_conn.Close();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "SQLClose " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }
        /// <summary>
        /// Sets the current buffered row without bounds checking; an index beyond the rows makes
        /// the next buffered SQLRead throw inside its own catch and return null. For example,
        /// SQLSelectLigne(2) followed by SQLRead(1) reads the first column of the third row.
        /// </summary>
        public override Boolean SQLSelectLigne(int l)
        {
            // positionnement sur une ligne d'un select

            try
            {
                ligne = l;

                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLSelectLigne " + l;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLSelectLigne
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Buffered select: the whole result is loaded into a new DataSet, Nbligne gets its row
        /// count and ligne points at the first row, so SQLRead can be called at once without
        /// SQLNext.
        /// </summary>
        public override Boolean SQLSelect(string sql)
        {
            // Execution d'un select sans lecture pas a pas

            ErreurSQL = "";
            Nbligne = 0;

            try
            {
                // un reader laissé par un select pas a pas est fermé
                reader?.Close();
                // Clearing the field matters because SQLRead and SQLNext prefer any non-null
                // reader over the DataSet.
                reader = null;
                // exécuter le select
                ds = new DataSet();

                // The adapter opens no connection of its own; it runs the command on sqlodbc_conn
                // inside any open transaction.
                OdbcDataAdapter myCommand = new OdbcDataAdapter(NewCommand(sql));
                myCommand.Fill(ds);
                // Nbligne appartient à cSQL
                Nbligne = ds.Tables[0].Rows.Count;
                // ligne appartient à cSQL
                ligne = 0;
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLSelect " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLSelect
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// With connect true, the select runs in step mode; with false, it runs the buffered
        /// overload.
        /// </summary>
        public override Boolean SQLSelect(string sql, bool connect)
        {
            // Execution d'un select avec lecture pas a pas

            ErreurSQL = "";
            Nbligne = 0;

            try
            {
                // In step mode the reader sits before the first row, so SQLNext must be called
                // before the first SQLRead, and Nbligne stays 0 because the row count is not
                // known.
                if (connect)
                {
                    // exécuter le select
                    OdbcCommand cmd = NewCommand(string.Empty);

                    cmd.CommandText = sql;
                    // Any previous reader is closed before a new one is opened on the same
                    // connection.
                    reader?.Close();
                    reader = cmd.ExecuteReader();

                    return true;
                }
                else
                    return this.SQLSelect(sql);

            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLSelect " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLSelect
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fills the caller's DataSet instead of the ds field, so the buffered SQLRead and SQLNext
        /// do not see these rows and ligne is left unchanged.
        /// </summary>
        public override Boolean SQLSelect(string sql, DataSet ds)
        {
            // Execution d'un select et remplissage d'un dataset

            ErreurSQL = "";
            Nbligne = 0;

            try
            {
                // The adapter is stored in the field so SQLUpdate(DataSet) can later reuse it.
                dataAdapter = new OdbcDataAdapter(NewCommand(sql));
                // Registers a command builder with the adapter, which lets the adapter derive the
                // insert, update and delete statements that SQLUpdate(DataSet) needs from the
                // select.
                OdbcCommandBuilder cb = new OdbcCommandBuilder(dataAdapter);

                dataAdapter.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLSelect " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLSelect
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Same as the previous overload, but the rows go into the table with the given name, and
        /// Nbligne counts that table.
        /// </summary>
        public override Boolean SQLSelect(string sql, DataSet ds, string name)
        {
            // Execution d'un select et remplissage d'un dataset

            ErreurSQL = "";
            Nbligne = 0;

            try
            {
                dataAdapter = new OdbcDataAdapter(NewCommand(sql));
                OdbcCommandBuilder cb = new OdbcCommandBuilder(dataAdapter);
                dataAdapter.Fill(ds, name);
                Nbligne = ds.Tables[name].Rows.Count;
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLSelect " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLSelect
                return false;
            }
            finally
            {

            }
        }


        /// <summary>
        /// Returns column col, counted from 1, of the current row: from the open reader in step
        /// mode, otherwise from row ligne of the buffered DataSet; for example, col 1 reads index
        /// 0.
        /// </summary>
        public override Object SQLRead(int col)
        {
            // Lecture d'une colonne de la ligne courante
            // col =  1 ier colonne
            ErreurSQL = "";

            try
            {
                Object o = null;

                if (reader != null)
                {
                    // In step mode col is not range-checked; a bad index throws and is caught
                    // below, giving null.
                    return reader[col - 1];
                }
                else
                {
                    // The buffered path returns null when there are no rows, no DataSet, or col is
                    // outside 1 to the column count.
                    if (Nbligne != 0 && ds != null)                    
                        if (col > 0 && col <= ds.Tables[0].Columns.Count)
                            o = ds.Tables[0].Rows[ligne][col - 1];                    
                }
                return o;
            }
            catch (Exception ex)
            {
                ErreurSQL = "SQLRead colonne : " + col.ToString() + " " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLRead
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Advances one row in step mode, or moves ligne forward in buffered mode; false means
        /// there is no further row.
        /// </summary>
        public override Boolean SQLNext()
        {
            // Lecture de la ligne suivante
            int nb = 0;

            try
            {
                if (reader != null)
                {
                    // When the reader is exhausted it is closed and cleared, so any later SQLRead
                    // falls back to the buffered DataSet.
                    if (reader.Read()) return true;
                    // The exhausted reader is closed so later selects read their own rows.
                    reader.Close();
                    reader = null;
                    return false;
                }
                // exécuter le select
                nb = ds.Tables[0].Rows.Count;

                // Buffered move: with 3 rows, ligne goes 0 to 1 to 2, and the next call returns
                // false and resets ligne to 0, ready for a new pass.
                if (ligne < nb - 1 && nb != 0)
                {
                    ligne = ligne + 1;
                    return true;
                }
                else
                {
                    ligne = 0;
                    return false;
                }
            }
            catch
            {
                // If no buffered select was made, ds is null, the access throws, and the row index
                // is reset with false returned.
                ligne = 0;
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Moves back one buffered row, never below row 0; it does not affect step mode, where the
        /// reader only moves forward.
        /// </summary>
        public override Boolean SQLPrevious()
        {
            // Lecture de la ligne precedante

            if (ligne == 0)
            {
                return false;
            }
            else
            {
                ligne = ligne - 1;
                return true;
            }
        }

        /// <summary>
        /// Runs a statement that returns no rows on the open connection, in any open transaction;
        /// the affected row count is discarded.
        /// </summary>
        public override Boolean SQLExec(string sql)
        {
            // Execution d'une requete exec avec connexion ouverte
            ErreurSQL = "";

            try
            {
                OdbcCommand cmd = NewCommand(string.Empty);
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLExec " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLExec
                return false;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Runs a statement like SQLExec but returns the executed command itself, or null on
        /// failure.
        /// </summary>
        public override System.Data.Common.DbCommand SQLExe(string sql)
        {
            // Execution d'une requete exec avec connexion ouverte
            ErreurSQL = "";

            System.Data.Common.DbCommand cmd;
            OdbcCommand cmd1;

            try
            {
                cmd1 = NewCommand(string.Empty);  // DbCommand
                cmd1.CommandText = sql;
                cmd1.ExecuteNonQuery();

                cmd = cmd1; 

                return cmd;
            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLExe " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLExe
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inserts one row with one positional ? placeholder per field. For fields a=1 and b=x on
        /// table T, the text becomes "INSERT INTO T (a, b) VALUES (?, ?)", and the values are bound
        /// in list order.
        /// </summary>
        public override Boolean SQLInsert(string TableName, List<champs> champsList)
        {
            // Inserer une ligne dans une table dont on connait le nom par une requete
            // des champs parametres
            string listChamps, listValues, listParams;
            bool pv;
            string sparams = string.Empty;

            ErreurSQL = "";

            try
            {
                using (OdbcCommand cmd = NewCommand(string.Empty))
                {
                    int i = 0;
                    listChamps = "";
                    listValues = "";
                    listParams = "";

                    foreach (champs c in champsList)
                    {
                        // A separator is needed before every field except the first, which is
                        // detected by the field list still being empty.
                        pv = !(listChamps == "");

                        if (pv)
                        {
                            listChamps = listChamps + ", ";
                            listValues = listValues + ", ";
                            listParams = listParams + ", ";
                        }

                        listChamps = listChamps + c.champ;
                        listValues = listValues + "?";

                        listParams = listParams + c.value;
                        // ODBC binds ? placeholders by position, so the order in which parameters
                        // are added must match the order of the fields in the text.
                        cmd.Parameters.AddWithValue(c.champ, c.value);
                        i = i + 1;
                    }

                    // The closing brackets are appended here because the opening ones are written
                    // into the INSERT text below.
                    listChamps = listChamps + ")";
                    listValues = listValues + ")";
                    listParams = listParams + ")";

                    cmd.CommandText = "INSERT INTO " + TableName + " (" + listChamps + " VALUES (" + listValues;
                    // Only for the error message: for the example above it gives the command text
                    // followed by " (1, x)".
                    sparams = cmd.CommandText + " (" + listParams;
                    cmd.ExecuteNonQuery();

                    return true;
                }



            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLInsert " + sparams;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLInsert
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Builds a parameterized INSERT as SQLInsert does, runs it once with the given values and
        /// returns a copy of the command. The copy can be run again through SQLInsert(ref cmd,
        /// list) with new values.
        /// </summary>
        public override System.Data.Common.DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
        {
            // Inserer une ligne dans une table dont on connait le nom par une requete
            // des champs parametres
            // build une requete avec des paramätres
            // renvoie la requete avec le nom des parametres
            OdbcCommand cmd;

            try
            {
                ErreurSQL = "";

                using (cmd = NewCommand(string.Empty))
                {
                    int i = 0;
                    string listChamps = "";
                    string listValues = "";

                    foreach (champs2 c in champsList)
                    {
                        if (listChamps != "")
                        {
                            listChamps = listChamps + ", ";
                            listValues = listValues + ", ";
                        }
                        listChamps = listChamps + c.champ;
                        listValues = listValues + "?";
                        // Each parameter is named "@" plus the field name, so that its value can
                        // be looked up by name here and in SQLInsert(ref cmd, list); binding to
                        // the ? placeholders is still done by position.
                        cmd.Parameters.Add(new OdbcParameter("@" + c.champ, null));
                        i = i + 1;
                    }

                    listChamps = listChamps + ")";
                    listValues = listValues + ")";

                    cmd.CommandText = "INSERT INTO " + TableName + " (" + listChamps + " VALUES (" + listValues;

                    // Holds the command text so the catch block can include it in the message.
                    ErreurSQL = cmd.CommandText;

                    foreach (champs2 c1 in champsList)
                    {
                        cmd.Parameters["@" + c1.champ].Value = c1.value;
                    }

                    cmd.ExecuteNonQuery();
                    // A clone is returned because cmd is disposed when the using block ends; the
                    // clone keeps the text, the connection, the transaction and the parameters.
                    return (System.Data.Common.DbCommand)((ICloneable)cmd).Clone();
                }

            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLInsert " + ErreurSQL;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLInsert
                cmd = null;
                return cmd;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Re-runs a command returned by SQLInsertBuild: each field name must match a parameter
        /// created there, since an unknown name throws and the method returns false.
        /// </summary>
        public override Boolean SQLInsert(ref System.Data.Common.DbCommand cmd, List<champs> champsList)
        {
            // exec une requete  créée par SQLInsertBuild

            ErreurSQL = "";

            try
            {
                foreach (champs c in champsList)
                {
                    cmd.Parameters["@" + c.champ].Value = c.value;
                }

                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLInsert " + cmd?.CommandText;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLInsert
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Updates the rows that match condition, a raw SQL fragment appended after where. A field
        /// with Add set is increased instead of replaced: fields a and b (with Add set) on table T
        /// give "UPDATE T SET a = ? , b = b + ? ".
        /// </summary>
        public override Boolean SQLUpdate(string TableName, List<champs> champsList, string condition)
        {
            // Modifier des champs d'une table avec des paramétres dans la requete et
            // qui satisfont à une condition

            ErreurSQL = "";

            try
            {
                using (OdbcCommand cmd = NewCommand(string.Empty))
                {
                    int i = 0;
                    string listvalues = "";

                    foreach (champs c in champsList)
                    {
                        if (listvalues != "")
                        {
                            listvalues = listvalues + ", ";
                        }
                        listvalues = listvalues + c.champ;

                        if (c.Add)
                        {
                            listvalues = listvalues + " = " + c.champ + " + ? ";
                        }
                        else
                        {
                            listvalues = listvalues + " = ? ";
                        }

                        // The values are bound in list order, which matches the order of the ?
                        // marks in the SET clause.
                        cmd.Parameters.AddWithValue("@" + c.champ, c.value);

                        i = i + 1;
                    }

                    // An empty condition gives an UPDATE with no where clause, which changes every
                    // row of the table.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + listvalues;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + listvalues + " where " + condition;
                    }


                    // Holds the command text so the catch block can include it in the message.
                    ErreurSQL = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                    return true;
                }

            }
            catch (Exception ex)
            {
                // La requête avec les paramètres n'est pas analysée pour détecter des entrées corrompues
                ErreurSQL = ex.Message + " SQLUpdate " + ErreurSQL;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLUpdate
                return false;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Update with no condition, so every row of the table is updated.
        /// </summary>
        public override Boolean SQLUpdate(String TableName, List<champs> champsList)
        {
            return this.SQLUpdate(TableName, champsList, string.Empty);
        }

        /// <summary>
        /// Writes the changes made in the first table of the DataSet back to the database through
        /// the adapter and command builder from the last SQLSelect(sql, ds) call. Without that
        /// earlier call the adapter is null, and false is returned.
        /// </summary>
        public override Boolean SQLUpdate(DataSet ds)
        {
            // Mise à jour du dataset auquel on appos un select

            ErreurSQL = "";

            try
            {
                dataAdapter.Update(ds.Tables[0]);
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }
        /// <summary>
        /// Deletes the rows that match condition, a raw SQL fragment; an empty condition deletes
        /// every row of the table.
        /// </summary>
        public override Boolean SQLDelete(string TableName, string condition)
        {
            string sql = string.Empty;
            // supprimer les lignes d'une table satisfesants aux condition

            ErreurSQL = "";

            try
            {
                using (OdbcCommand cmd = NewCommand(string.Empty))
                {
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "DELETE FROM " + TableName;
                    }
                    else
                    {
                        cmd.CommandText = "DELETE FROM " + TableName + " where " + condition;
                    }
                    // Keeps the text for the error message, since cmd is out of scope in the catch
                    // block.
                    sql = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                    return true;
                }

            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLDelete " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLDelete
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Delete with no condition, so every row of the table is deleted.
        /// </summary>
        public override Boolean SQLDelete(String tableName)
        {
            return this.SQLDelete(tableName, string.Empty);
        }

        /// <summary>
        /// Runs a query and returns the first column of its first row; ExecuteScalar gives null
        /// when there is no row, and DBNull when that value is null.
        /// </summary>
        public override Object SQLRead(string sql)
        {
            // Execution d'un select avec connexion odbc et on récupère le premier champ  

            ErreurSQL = "";

            try
            {
                // exécuter le select
                OdbcCommand cmd = NewCommand(sql);
                return cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + " SQLRead " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                // fin de la méthode SQLRead
                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Lists the names of the connection's tables whose TABLE_TYPE is exactly TABLE, so views
        /// and other kinds of objects are skipped.
        /// </summary>
        public override List<string> SQLShema()
        {            
            //  ready to fill a combo box
            List<string> tm = new List<string>();

            System.Data.DataTable dt = this.sqlodbc_conn.GetSchema("Tables");

            foreach (System.Data.DataRow row in dt.Rows)
            {
                if (row["TABLE_TYPE"].ToString() == "TABLE")
                    tm.Add(string.Format("{0}", row["TABLE_NAME"]));
            }
            return tm;
        }

        /// <summary>
        /// Describes the columns of the named table, using the ODBC Columns schema whose
        /// restrictions are catalog, schema, table and column.
        /// </summary>
        public override List<cSQL.MyTable> SQLShema(string tables)
        {

            cSQL.MyTable t = new cSQL.MyTable();
            // retour
            List<cSQL.MyTable> tm = new List<cSQL.MyTable>();
            // info colonne
            System.Data.DataTable dt = this.sqlodbc_conn.GetSchema("Columns", new String[] { null, null, tables, null });

            // DATA_TYPE is formatted as text, so an INTEGER column, whose code is 4, matches case
            // "4" and becomes Integer with System.Int64.
            foreach (System.Data.DataRow row in dt.Rows)
            {
                t.colonne = string.Format("{0}", row["COLUMN_NAME"]);
                t.typeO = string.Format("{0}", row["DATA_TYPE"]);
                t.isnull = string.Format("{0}", row["IS_NULLABLE"]);
                t.longueur = string.Format("{0}", row["CHARACTER_MAXIMUM_LENGTH"]);

                // DATA_TYPE is the ODBC SQL type code
                switch (t.typeO)
                {
                    case "7": // SQL_REAL
                    case "6": // SQL_FLOAT
                    case "8": // SQL_DOUBLE
                    case "2": // SQL_NUMERIC
                    case "3": // SQL_DECIMAL
                        t.type = "Real";
                        t.datatype = "System.Double";
                        break;
                    // SQL_BIT is the one integer kind that maps to System.Int32; the other integer
                    // codes map to System.Int64, and codes that match no case, such as date types,
                    // assign neither field.
                    case "-7": // SQL_BIT
                        t.type = "Integer";
                        t.datatype = "System.Int32";
                        break;
                    case "-6": // SQL_TINYINT
                    case "5": // SQL_SMALLINT
                    case "4": // SQL_INTEGER
                    case "-5": // SQL_BIGINT
                        t.type = "Integer";
                        t.datatype = "System.Int64";
                        break;
                    case "1": // SQL_CHAR
                    case "12": // SQL_VARCHAR
                    case "-1": // SQL_LONGVARCHAR
                    case "-8": // SQL_WCHAR
                    case "-9": // SQL_WVARCHAR
                    case "-10": // SQL_WLONGVARCHAR
                        t.type = "Text";
                        t.datatype = "System.String";
                        break;
                }
                tm.Add(t);
            }
            return tm;
        }

        /// <summary>
        /// Opens a transaction on the connection; commands made by NewCommand after this call run
        /// inside it until SQLCommit or SQLRollBack.
        /// </summary>
        public override void SQLDebutTransaction()
        {
            // Debuter une transaction au niveau connection
            dbTrans = sqlodbc_conn.BeginTransaction();    
        }

        /// <summary>
        /// Commits and clears the transaction, so later commands run without one; if no transaction
        /// is open, the exception is not caught.
        /// </summary>
        public override void SQLCommit()
        {
            // Finaliser une transaction au niveau connection
            dbTrans.Commit();        
            dbTrans = null;
        }

        /// <summary>
        /// Rolls back and clears the transaction; as with SQLCommit, calling it with no open
        /// transaction throws to the caller.
        /// </summary>
        public override void SQLRollBack()
        {
            // rool back une transaction au niveau connection
            dbTrans.Rollback();
            dbTrans = null;
        }

        /// <summary>
        /// Every command in this class is built here, so all of them share the connection and the
        /// current transaction, which a provider such as ODBC requires while a transaction is open.
        /// </summary>
        private OdbcCommand NewCommand(string sql)
        {
            // commande sur la connexion, dans la transaction en cours s'il y en a une
            return new OdbcCommand(sql, sqlodbc_conn, dbTrans);
        }

        /// <summary>
        /// Returns the message of the last recorded failure; many methods reset it on entry, so it
        /// should be read right after a false or null result.
        /// </summary>
        public override string SQLErreur()
        {
            return ErreurSQL;
        }
    }

}
