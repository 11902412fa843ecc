/*
 * Wraps one SQLite connection behind the cSQL interface: a Connect_SQLite overload opens the file,
 * the SQL methods run statements on it, and SQLClose releases it. The methods other than
 * SConnect_SQLite need that open connection, and most report failure by returning false or null
 * while keeping the message that SQLErreur returns. Query results are read through shared state.
 * SQLSelect fills a private DataSet walked by ligne and Nbligne, or, with connect set, keeps a
 * live reader that SQLRead and SQLNext use first while it lasts. A DataSet filled by
 * SQLSelect(sql, ds) keeps its adapter so SQLUpdate(ds) can write changes back, and SQLInsertBuild
 * prepares a command that SQLInsert(ref ...) refills for further rows.
 */
namespace MyLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Text;
    using System.Windows;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class cSQLite : cSQL
    {
        /// <summary>
        /// The single connection every command uses; each Connect_SQLite call replaces it and
        /// SQLClose sets it back to null, after which calls that use it fail.
        /// </summary>
        private SQLiteConnection sqlite_conn;
        /// <summary>
        /// Live reader from SQLSelect(sql, true); while it is non-null it takes over SQLRead(int)
        /// and SQLNext, and it is cleared when exhausted or when a DataSet select starts.
        /// </summary>
        private SQLiteDataReader reader;
        /// <summary>
        /// Transaction opened by SQLDebutTransaction and finished by SQLCommit or SQLRollBack, so
        /// those two need a begin first.
        /// </summary>
        private SQLiteTransaction dbTrans;
        /// <summary>
        /// Adapter from the last SQLSelect that took a caller DataSet, kept with its command
        /// builder so SQLUpdate(DataSet) can generate and run the write-back statements.
        /// </summary>
        private SQLiteDataAdapter dataAdapter;
        /// <summary>
        /// Private result of SQLSelect(sql); its table 0 is the one SQLRead(int), SQLNext and
        /// SQLPrevious address through ligne.
        /// </summary>
        private DataSet ds;

        /// <summary>
        /// Message returned by SQLErreur; most calls empty it first, and SQLInsertBuild stores the
        /// command text here before running so its catch can append it.
        /// </summary>
        private string ErreurSQL = string.Empty;

        /// <summary>
        ///  initilisation du connecteur
        /// </summary>
        public cSQLite() { }

        /// <summary>
        /// Connection sans mot de passe
        /// </summary>
        /// <param name="fichier">nom du fichier</param>
        /// <returns></returns>
        public override bool Connect_SQLite(string fichier)
        {
            string strConnect = string.Empty;
            ErreurSQL=string.Empty;
            try
            {
                // Example: fichier "data.db" gives "Data Source=data.db".
                strConnect="Data Source=" + fichier;

                sqlite_conn = new SQLiteConnection(strConnect);
                // Opening here means a bad path or file is caught and reported as false now, not
                // at the first query.
                sqlite_conn.Open();

                return true;
            }
            catch(System.Exception e)
            {
                // The message carries the full connection string and is also sent to cMyTrace
                // before false is returned.
                ErreurSQL = "Connect erreur FICHIER :" + strConnect + "\nERREUR:" + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Connection avec mot de passe
        /// </summary>
        /// <param name="fichier"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public override bool Connect_SQLite(string fichier, string password)
        {
            string strConnect = string.Empty;
            ErreurSQL = string.Empty;
            try
            {
                // Example: fichier "data.db" and password "pw" give "Data Source=data.db;Password=
                // pw;".
                strConnect = "Data Source=" + fichier +";Password= "+password+";";

                sqlite_conn = new SQLiteConnection(strConnect);
                sqlite_conn.Open();

                return true;
            }
            catch (System.Exception e)
            {
                // Unlike the overload without password, the message carries only the file name,
                // not the connection string holding the password.
                ErreurSQL = "Connect erreur FICHIER :" + fichier + "\nERREUR:" + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Connection sans mot de passe
        /// </summary>
        /// <param name="fichier">nom du fichier</param>
        /// <returns></returns>
        public override string SConnect_SQLite(string fichier)
        {
            try
            {
                // Only builds the text for callers that open their own connection; nothing is
                // opened and ErreurSQL is untouched.
                string strConnect = "Data Source=" + fichier;
                return strConnect;
            }
            catch 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Connection avec mot de passe
        /// </summary>
        /// <param name="fichier"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public override string SConnect_SQLite(string fichier, string password)
        {
            try
            {
                // Same format as the password overload of Connect_SQLite, e.g. "Data
                // Source=data.db;Password= pw;", returned without opening anything.
                string strConnect = "Data Source=" + fichier + ";Password= " + password + ";";
                return strConnect;
            }
            catch 
            {
                return string.Empty;
            }
        }

        public override bool SQLiteSynchro(int i)
        {
            ErreurSQL = string.Empty;
            try
            {
                SQLiteCommand cmd = sqlite_conn.CreateCommand();
                switch (i)
                {
                    case 0:
                        cmd.CommandText = "PRAGMA synchronous=ON";
                        break;
                    case 1:
                        cmd.CommandText = "PRAGMA synchronous=OFF";
                        break;
                    default:
                        cmd.CommandText = "PRAGMA synchronous=OFF";
                        break;
                }
                
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + "\nPRAGMA synchronous";
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Changes the encryption password of the database through the provider; the connection
        /// must already be open.
        /// </summary>
        public override bool SQLiteChangePassword(string password)
        {
            ErreurSQL = string.Empty;
            try
            {
                sqlite_conn.ChangePassword(password);
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "SQLiteChangePassword " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Réindexer les tables de la base passé en paramètre
        /// </summary>
        /// <returns></returns>
        public override bool SQLiteReindex()
        {
            try
            {
                ErreurSQL = string.Empty;
                SQLiteCommand cmd = sqlite_conn.CreateCommand();
                // Without an argument REINDEX rebuilds every index of the connected database.
                cmd.CommandText = "REINDEX;";
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "SQLiteReindex " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Closes and disposes the connection, then clears the provider's pool so no pooled handle
        /// keeps the file open; a second call finds sqlite_conn null, fails and returns false.
        /// ErreurSQL is not emptied first.
        /// </summary>
        public override bool SQLClose()
        {
            try
            {
                sqlite_conn.Close();
                sqlite_conn.Dispose();
                sqlite_conn = null;
                SQLiteConnection.ClearAllPools();
                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = "Erreur fermeture Base\n" + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Selectionner la ligne du select résultat
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public override bool SQLSelectLigne(int l)
        {
            try
            {
                // No range check: the index is only tested when SQLRead uses it, where an
                // out-of-range row throws inside its catch and yields null.
                ligne = l;
                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nligne:" + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Fonction pour lancer une requete de selection sur la base
        /// </summary>
        /// <param name="sql">requete</param>
        /// <returns></returns>
        public override bool SQLSelect(string sql)
        {
            ErreurSQL = string.Empty;
            // Nbligne is zeroed before the try, so after a failed select SQLRead(int) returns
            // null.
            Nbligne = 0;
            try
            {
                // A reader left by a streaming select gives way to these rows.
                reader?.Close();
                reader = null;
                ds = new DataSet();
                SQLiteDataAdapter sqlite_adapter = new SQLiteDataAdapter(sql, sqlite_conn);

                // Fill loads every row into memory at once; table 0 holds the first result set.
                sqlite_adapter.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;
                // The cursor starts on the first row, so SQLRead can be called before any SQLNext;
                // example: 3 rows give Nbligne 3 and ligne 0.
                ligne = 0;

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// With connect true the rows are streamed through a reader; otherwise this is the same as
        /// SQLSelect(sql).
        /// </summary>
        public override bool SQLSelect(string sql, bool connect)
        {
            ErreurSQL = string.Empty;
            Nbligne = 0;
            try
            {
                if (connect)
                {
                    SQLiteCommand cmd = sqlite_conn.CreateCommand();
                    cmd.CommandText = sql;

                    // The reader stays open in the field and is read through SQLRead and SQLNext;
                    // the one before it is closed first.
                    reader?.Close();
                    // ExecuteReader leaves the reader before the first row, so SQLNext must be
                    // called before the first SQLRead; Nbligne stays 0 in this mode.
                    reader = cmd.ExecuteReader();

                    return true;
                }
                else return SQLSelect(sql);

            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }


        /// <summary>
        /// Fills a DataSet owned by the caller instead of the private one, so SQLRead(int) and
        /// SQLNext do not see these rows; Nbligne gets the row count of table 0.
        /// </summary>
        public override bool SQLSelect(string sql, DataSet ds)
        {
            ErreurSQL = string.Empty;
            Nbligne = 0;
            try
            {
                // Stored in the field, replacing any earlier adapter, because SQLUpdate(DataSet)
                // works through it.
                dataAdapter = new SQLiteDataAdapter(sql, sqlite_conn);
                // The builder attaches itself to the adapter and derives the write statements from
                // the select when Update runs, so the local variable is not used again.
                SQLiteCommandBuilder commandBuilder = new SQLiteCommandBuilder(dataAdapter);

                dataAdapter.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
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
                dataAdapter = new SQLiteDataAdapter(sql, sqlite_conn);
                SQLiteCommandBuilder commandBuilder = new SQLiteCommandBuilder(dataAdapter);

                dataAdapter.Fill(ds, name);
                Nbligne = ds.Tables[name].Rows.Count;

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLUpdate(DataSet ds)
        {
            ErreurSQL = string.Empty;
            try
            {

                // Needs a prior SQLSelect(sql, ds) or SQLSelect(sql, ds, name) on this instance,
                // and only table 0 of the passed DataSet is written back; with no adapter yet the
                // call throws inside the try and returns false.
                dataAdapter.Update(ds.Tables[0]);

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Lire dans la résultat du select
        /// </summary>
        /// <param name="col">colonne à lire</param>
        /// <returns></returns>
        public override object SQLRead(int col)
        {
            try
            {
                ErreurSQL = string.Empty;

                object o = null;

                // When a reader from SQLSelect(sql, true) is held, it takes priority over the
                // DataSet, both here and in SQLNext; col is 1-based on both.
                if (reader != null) return reader[col - 1];

                // Nbligne is 0 before any DataSet select, after a failed one and after SQLNext has
                // run past the end, so those cases return null without touching ds.
                if (Nbligne != 0)
                {
                    // A column outside 1..Columns.Count also gives null, with no message; example:
                    // with 3 columns, col 3 reads index 2 and col 4 returns null.
                    if ((col > 0) && (col <= ds.Tables[0].Columns.Count))
                    {
                        o = ds.Tables[0].Rows[ligne][col - 1];
                    }
                }
                return o;
            }
            catch (System.Exception e)
            {
                // Reached when a reader column is out of range or when ligne was set past the rows
                // by SQLSelectLigne.
                ErreurSQL = "Erreur Lecture colonne n°" + col.ToString() + "\nERREUR: " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        /// <summary>
        /// Passer au données suivante du résultat du select
        /// </summary>
        /// <returns></returns>
        public override bool SQLNext()
        {
            ErreurSQL = string.Empty;
            int maxligne = 0;
            try
            {
                if (reader != null)
                {
                    // Reader mode: each true moves to the next streamed row, so the loop calls
                    // SQLNext and then SQLRead.
                    if (reader.Read()) return true;
                    // The exhausted reader is closed so later selects read their own rows.
                    reader.Close();
                    reader = null;
                    return false;
                }
                // DataSet mode throws into the catch when no DataSet select has run yet, since ds
                // is then null.
                maxligne = ds.Tables[0].Rows.Count;
                // Advances only while another row remains; example: with 3 rows ligne goes 0 to 1
                // to 2 with true, and the call at 2 returns false. Because row 0 is already
                // current after SQLSelect, this mode reads first and calls SQLNext after.
                if ((ligne < (maxligne - 1)) && (maxligne != 0))
                {
                    ligne = ligne + 1;
                    return true;
                }
                else
                {
                    // Past the end both counters are reset, so further SQLRead(int) calls return
                    // null until the next select.
                    Nbligne = 0;
                    ligne = 0;
                    return false;
                }
            }
            catch (Exception e)
            {
                ErreurSQL = "SQLNext\nERREUR: " + e.Message;
                cMyTrace.TraceErreur(ErreurSQL);

                // A failure also rewinds ligne to 0, while Nbligne keeps its value.
                ligne = 0;
                return false;
            }
        }

        /// <summary>
        /// Passer à la ligne précedente résultat du select
        /// </summary>
        /// <returns></returns>
        public override bool SQLPrevious()
        {
            // Only moves the DataSet cursor back, stopping at row 0; it does not check Nbligne and
            // does not affect a held reader.
            if (ligne == 0) return false;
            ligne = ligne - 1;
            return true;
        }

        /// <summary>
        /// lance une requete sql soit update, insert
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public override bool SQLExec(string sql)
        {
            ErreurSQL = string.Empty;
            try
            {
                SQLiteCommand cmd = sqlite_conn.CreateCommand();

                Encoding e = Encoding.UTF8;
                byte[] buf = e.GetBytes(sql);

                cmd.CommandText = Encoding.UTF8.GetString(buf);

                // The affected row count is dropped; the caller only learns success or failure.
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// lance une requete sql soit update, insert, create
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>renvoit la commande exécutée</returns>
        public override System.Data.Common.DbCommand SQLExe(string sql)
        {
            ErreurSQL = string.Empty;
            System.Data.Common.DbCommand dbc;
            try
            {
                SQLiteCommand cmd = sqlite_conn.CreateCommand();

                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                // A clone of the executed command, with its text and connection, is returned so
                // the caller can inspect or rerun it; null signals failure.
                dbc = (System.Data.Common.DbCommand)cmd.Clone();
                return dbc;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nsql: " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        public override bool SQLInsert(string TableName, List<champs> champsList)
        {
            string l = string.Empty;
            try
            {
                ErreurSQL = string.Empty;
                using (SQLiteCommand cmd = sqlite_conn.CreateCommand())
                {
                    int i = 0;
                    string champs = "";
                    string values = "";
                    foreach (champs p in champsList)
                    {
                        // The comma goes before every field except the first, so neither list ends
                        // with a comma.
                        if (champs != "") { champs = champs + ","; values = values + ","; }
                        champs = champs + p.champ;
                        values = values + "@" + p.champ;

                        cmd.Parameters.AddWithValue("@" + p.champ, p.value);
                        i++;
                    }
                    // The closing parentheses are added here and the opening ones come from the
                    // text below; an empty list yields "()" for both, which SQLite rejects, so the
                    // call returns false.
                    champs = champs + ')';
                    values = values + ')';
                    cmd.CommandText = "INSERT INTO " + TableName + " (" + champs + " VALUES (" + values;

                    // The command text stays in ErreurSQL after a success, so SQLErreur then
                    // returns it rather than an empty string.
                    ErreurSQL = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nRequete:" + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        /// <summary>
        /// Same INSERT shape as SQLInsert but for champs2, where name gives the column and champ
        /// the parameter; the statement runs once with the given values and a clone is returned so
        /// further rows can go through SQLInsert(ref cmd, ...).
        /// </summary>
        public override System.Data.Common.DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
        {
            SQLiteCommand cmd = null;
            try
            {
                ErreurSQL = string.Empty;
                cmd = sqlite_conn.CreateCommand();
                using (cmd)
                {
                    int i = 0;
                    string champs = "";
                    string values = "";
                    foreach (champs2 p in champsList)
                    {
                        if (champs != "") { champs = champs + ","; values = values + ","; }
                        champs = champs + p.name;
                        values = values + "@" + p.champ;

                        // Parameters are declared without values first and filled by the second
                        // loop once the text is complete.
                        cmd.Parameters.Add(new SQLiteParameter("@" + p.champ));
                        i++;
                    }
                    champs = champs + ')';
                    values = values + ')';
                    cmd.CommandText = "INSERT INTO " + TableName + " (" + champs + " VALUES (" + values;
                    // Saved before execution so the catch can append the statement to the error
                    // message.
                    ErreurSQL = cmd.CommandText;

                    foreach (champs2 p in champsList)
                    {
                        cmd.Parameters["@" + p.champ].Value = p.value;
                    }
                    cmd.ExecuteNonQuery();

                    // The clone is taken inside the using block, before the original is disposed,
                    // and keeps the parameters named by champ.
                    return (System.Data.Common.DbCommand)cmd.Clone();
                }

            }
            catch( Exception ex )
            {
                ErreurSQL = ex.Message + "\nErreur : " + ErreurSQL;
                cMyTrace.TraceErreur(ErreurSQL);
                // On failure null is returned, so the caller has no command to reuse.
                cmd = null;
                return cmd;
            }
        }

        /// <summary>
        /// Reuses a command from SQLInsertBuild: each champ must name a parameter it already holds,
        /// since values are only assigned, never added. Example: after building with champ a and b,
        /// a list a=2, b="y" inserts one more row.
        /// </summary>
        public override bool SQLInsert(ref System.Data.Common.DbCommand cmd, List<champs> champsList)
        {
            ErreurSQL = string.Empty;
            try
            {
                foreach (champs p in champsList)
                {
                    cmd.Parameters["@" + p.champ].Value = p.value;
                }

                cmd.ExecuteNonQuery();

                return true;
            }
            catch (System.Exception e)
            {
                // cmd?.CommandText keeps the message buildable when a null command was passed in.
                ErreurSQL = e.Message + "\nRequete:" + cmd?.CommandText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLUpdate(string TableName, List<champs> champsList, string condition)
        {
            string l = string.Empty;
            try
            {
                ErreurSQL = string.Empty;
                using (SQLiteCommand cmd = sqlite_conn.CreateCommand())
                {
                    int i = 0;
                    string champs = "";
                    foreach (champs p in champsList)
                    {
                        if (champs != string.Empty) { champs = champs + ","; }
                        champs = champs + p.champ;
                        if (p.Add == true) champs = champs + "=" + p.champ + "+@" + p.champ;
                        else champs = champs + "=@" + p.champ;

                        cmd.Parameters.AddWithValue("@" + p.champ, p.value);
                        i++;
                    }
                    // An empty condition leaves out WHERE, so the update touches every row of the
                    // table; any other condition is inserted as written.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + champs;
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE " + TableName + " SET " + champs + " WHERE " + condition;
                    }
                    // Kept in l so the catch can report the statement that failed.
                    l = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nUpdate Request : " + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLUpdate(string TableName, List<champs> champsList)
        {
            // No condition is passed, so every row of the table is updated.
            return SQLUpdate(TableName, champsList, string.Empty);
        }

        public override bool SQLDelete(string tableName, string condition)
        {
            string l = string.Empty;
            try
            {
                ErreurSQL = string.Empty;
                using (SQLiteCommand cmd = sqlite_conn.CreateCommand())
                {
                    // An empty condition deletes every row; otherwise the condition is appended
                    // after WHERE as written.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "DELETE FROM " + tableName;
                    }
                    else
                    {
                        cmd.CommandText = "DELETE FROM " + tableName + " WHERE " + condition;
                    }
                    l = cmd.CommandText;
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nRequete : " + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool SQLDelete(string tableName)
        {
            // With no condition this empties the whole table.
            return SQLDelete(tableName, string.Empty);
        }

        /// <summary>
        /// Returns the first column of the first row, null when the query yields no rows and also
        /// null on failure, so SQLErreur is what tells the two apart.
        /// </summary>
        public override Object SQLRead(string sql)
        {
            ErreurSQL = string.Empty;
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, sqlite_conn);
                return cmd.ExecuteScalar();
            }
            catch (System.Exception e)
            {
                ErreurSQL = e.Message + "\nRequete : " + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }
        }

        public override List<string> SQLShema()
        {
            // There is no try here: a closed or null connection throws to the caller instead of
            // setting ErreurSQL.
            List<string> Tables = new List<string>();
            {
                // All four restrictions null means no filtering, so every table of the connection
                // is listed.
                string[] restrictions = new string[4];
                System.Data.DataTable tablesschema = sqlite_conn.GetSchema("Tables", restrictions);

                foreach (DataRow row in tablesschema.Rows)
                {
                    Tables.Add(string.Format("{0}", row["TABLE_NAME"]));
                }
            }
            return Tables;
        }

        /// <summary>
        /// Lists the columns of one table with their type turned into a label; as in SQLShema(),
        /// errors are not caught.
        /// </summary>
        public override List<MyTable> SQLShema(string tables)
        {
            MyTable t = new MyTable();
            List<cSQL.MyTable> Cols = new List<cSQL.MyTable>();
            {
                string[] restrictions = new string[4];
                // Index 2 of the restrictions is the table-name filter of the Columns schema
                // collection.
                restrictions[2] = tables;

                System.Data.DataTable tablesschema = sqlite_conn.GetSchema("Columns", restrictions);
                foreach (DataRow row in tablesschema.Rows)
                {
                    t.colonne = string.Format("{0}", row["COLUMN_NAME"]);
                    t.type = string.Format("{0}", row["DATA_TYPE"]);
                    // The listed DATA_TYPE codes are grouped into ychar, ynum or ydate; any other
                    // code is kept as its number text.
                    switch (t.type)
                    {
                        case "1":
                        case "2":
                        case "3":
                        case "12":
                            t.type = "ychar";
                            break;
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            t.type = "ynum";
                            break;
                        case "10":
                        case "11":
                            t.type = "ydate";
                            break;
                    }
                    Cols.Add(t);
                }
            }
            return Cols;
        }

        /// <summary>
        /// Commands created on sqlite_conn after this call run inside the transaction, because
        /// SQLite transactions belong to the connection; none of these three methods catches
        /// errors, so a commit or rollback without a begin throws.
        /// </summary>
        public override void SQLDebutTransaction() { dbTrans = sqlite_conn.BeginTransaction(); }
        public override void SQLCommit() { dbTrans.Commit(); }
        public override void SQLRollBack() { dbTrans.Rollback(); }
        /// <summary>
        /// Returns the message left by the last call that set it; reading it does not clear it.
        /// </summary>
        public override string SQLErreur()
        {
            return ErreurSQL;
        }
    }
}
