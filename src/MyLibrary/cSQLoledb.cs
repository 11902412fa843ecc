/*
 * Wraps an OLE DB connection behind the cSQL interface: a Connect method opens sqloledb_conn, and
 * every command is then made by NewCommand, which ties it to that connection and to dbTrans when a
 * transaction is open. Selected rows are read in one of two modes: SQLSelect(sql) buffers them
 * into ds and moves the ligne index, while SQLSelect(sql, true) keeps a reader open. SQLRead(int)
 * and SQLNext serve whichever mode is live, and the reader takes precedence. Inserts and updates
 * build positional "?" commands from champs lists, and SQLInsertBuild returns a reusable command
 * that SQLInsert(ref ...) refills. Most failures are caught, traced and kept in ErreurSQL for
 * SQLErreur, but the schema and transaction methods let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using MSDASC;
using ADODB;
using Microsoft.VisualBasic;





namespace MyLibrary
{
    /// <summary>
    /// OLE DB implementation of cSQL. The buffered row position ligne and the row count Nbligne
    /// come from the base class, and this class updates them on selects and moves.
    /// </summary>
    [Serializable]
    public class cSQLoledb : cSQL
    {
        /// <summary>
        /// Set by each Connect method; a later Connect replaces the reference, and every command
        /// and schema query runs on it.
        /// </summary>
        private OleDbConnection sqloledb_conn;
        /// <summary>
        /// Non-null only while a streaming select is open. While it is set, SQLRead(int) and
        /// SQLNext use it instead of ds.
        /// </summary>
        private OleDbDataReader reader;

        /// <summary>
        /// Transaction from SQLDebutTransaction, or null when none is open. NewCommand attaches it
        /// to every new command.
        /// </summary>
        private OleDbTransaction dbTrans;
        /// <summary>
        /// Adapter from the last SQLSelect that filled a caller's DataSet. Its command builder lets
        /// SQLUpdate(DataSet) write changes back.
        /// </summary>
        private OleDbDataAdapter dataAdapter;
        /// <summary>
        /// Rows buffered by SQLSelect(sql); SQLRead(int) reads them at index ligne.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Text of the last error, or empty. Most methods reset it on entry, and SQLErreur returns
        /// it.
        /// </summary>
        private string ErreurSQL = String.Empty;
        public cSQLoledb()
        {

        }

        public override bool Connect_oledb(string connString)
        {
            // Cleared first so that SQLErreur reflects only this attempt.
            ErreurSQL = String.Empty;
            try
            {
                sqloledb_conn = new OleDbConnection(connString);
                sqloledb_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connexion : " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }
        /// <summary>
        /// Returns the given string unchanged. It opens no connection.
        /// </summary>
        public override string SConnect_oledb(string connString)
        {
            try
            {

                return connString;


            }
            catch
            {
                return String.Empty;
            }

        }

        public override bool Connect_oledbAccess(string fichier, string user, string password)
        {
            try
            {
                // The placeholders follow the argument order: {0} is the file, {1} the user and
                // {2} the password, even though the password comes first in the text.
                string sConnect = String.Format("Provider=Microsoft.JET.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={2};User ID={1}", fichier, user, password) ;


                sqloledb_conn = new OleDbConnection(sConnect);
                
                sqloledb_conn.Open();
                
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connexion : " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }

        public override bool Connect_oledbAccess(string fichier)
        {
            // Opens the file with an empty user and an empty password.
            bool rep = Connect_oledbAccess(fichier, String.Empty, String.Empty);

            
            return rep;
        }
        /// <summary>
        /// Builds the same string as Connect_oledbAccess, but only returns it and opens nothing.
        /// </summary>
        public override string SConnect_oledbAccess(string fichier, string user, string password)
        {
            try
            {
                string sConnect = String.Format("Provider=Microsoft.JET.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={2};User ID={1}", fichier, user, password);
                return sConnect;
                

            }
            catch
            {
                return String.Empty;
            }
        }


        public override bool Connect_oledbSQLserver(string serveur, string database)
        {
            try
            {
                // Integrated Windows authentication is used, so no user or password is sent. The
                // server and database names are inserted into the string as given.
                string sConnect = "Provider=sqloledb;Data Source=" + serveur + ";Initial Catalog=" + database + ";Integrated Security=SSPI;";
                
                sqloledb_conn = new OleDbConnection(sConnect);
                sqloledb_conn.Open();
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Connexion : " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }
        /// <summary>
        /// Returns the string that Connect_oledbSQLserver would open, without connecting.
        /// </summary>
        public override string SConnect_oledbSQLserver(string serveur, string database)
        {
            try
            {
                string sConnect = "Provider=sqloledb;Data Source=" + serveur + ";Initial Catalog=" + database + ";Integrated Security=SSPI;";
                return sConnect;

               
            }
            catch 
            {
                return String.Empty;
              
            }
        }

        /// <summary>
        /// Closes only the connection. The reader field and dbTrans are left as they are. If no
        /// connection was ever opened, the null access is caught and the method returns false.
        /// </summary>
        public override bool SQLClose()
        {
            try
            {
                sqloledb_conn.Close();
                return true;

            }
            catch (Exception ex)
            {
                ErreurSQL = "SQLClose : " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }
        }
        /// <summary>
        /// Sets the buffered row index with no bounds check. If the index is past the last row, the
        /// next SQLRead(int) fails inside its catch and returns null.
        /// </summary>
        public override bool SQLSelectLigne(int l)
        {
            try
            {
                ligne = l;
                return true;

            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + "sur la ligne" + l;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }


        }

        /// <summary>
        /// Buffered select: all rows are copied into a new DataSet under the name "table". The
        /// cursor then starts on the first row, ligne 0, and SQLNext moves it forward.
        /// </summary>
        public override bool SQLSelect(string sql)
        {
            ErreurSQL = String.Empty;
            Nbligne = 0;

            try
            {
                // A reader left by a streaming select is closed and gives way to these rows.
                reader?.Close();
                reader = null;
                ds = new DataSet();

                // Built through NewCommand, so the select runs inside an open transaction, which
                // OLE DB requires on that connection.
                OleDbDataAdapter da = new OleDbDataAdapter(NewCommand(sql));
                da.Fill(ds, "table");
                // Nbligne is 0 for an empty result, which makes SQLRead(int) return null.
                Nbligne = ds.Tables[0].Rows.Count;
                ligne = 0;
                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }



        }
        /// <summary>
        /// With connect true the rows are streamed. The reader is left open and positioned on the
        /// first row, and the result is false when there are no rows. Nbligne stays 0 in this mode,
        /// so once the reader is used up and cleared, SQLRead(int) does not fall back to an older
        /// ds and returns null.
        /// </summary>
        public override bool SQLSelect(string sql, bool connect)
        {
            ErreurSQL = String.Empty;
            Nbligne = 0;
            if (connect == false)
            {
                return SQLSelect(sql);
            }

            try
            {

                OleDbCommand cmd;
                cmd = NewCommand(string.Empty);
                cmd.CommandText = sql;
                cMyTrace.TraceDebug(sql);
                // A previous open reader must be closed before this connection can run another
                // command.
                reader?.Close();
                reader = cmd.ExecuteReader();

                return (reader.Read());
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;
            }

        }
        
        /// <summary>
        /// Fills the caller's DataSet and keeps the adapter in the dataAdapter field. Neither ds
        /// nor the reader field is touched, so SQLRead(int) and SQLNext do not see these rows.
        /// Nbligne counts the first table of the DataSet.
        /// </summary>
        public override bool SQLSelect(string sql, DataSet ds)
        {
            ErreurSQL = String.Empty;
            Nbligne = 0;


            try
            {


                dataAdapter = new OleDbDataAdapter(NewCommand(sql));
                // The builder attaches itself to the adapter and derives insert, update and delete
                // commands from the select, which SQLUpdate(DataSet) uses later.
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                dataAdapter.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;

                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);

                return false;
            }


        }
        /// <summary>
        /// Same as the two-argument form, but fills the table with the given name and counts that
        /// table's rows.
        /// </summary>
        public override bool SQLSelect(string sql, DataSet ds, string name)
        {
            ErreurSQL = String.Empty;
            Nbligne = 0;


            try
            {


                dataAdapter = new OleDbDataAdapter(NewCommand(sql));
                OleDbCommandBuilder commandBuilder = new OleDbCommandBuilder(dataAdapter);
                dataAdapter.Fill(ds, name);
                Nbligne = ds.Tables[name].Rows.Count;

                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);

                return false;
            }


        }



        
        /// <summary>
        /// Column numbers start at 1, so col 1 reads ordinal 0. Numbers below 1 return String.Empty
        /// rather than null. Database nulls come back as DBNull.Value.
        /// </summary>
        public override object SQLRead(int col)
        {
            ErreurSQL = String.Empty;
            try
            {
                object valeur;


                valeur = null;
                if (col < 1)
                {
                    ErreurSQL = "Le numéro de colonne " + col.ToString() + " n'existe pas";
                    cMyTrace.TraceErreur(ErreurSQL);
                    return String.Empty;
                }



                if (reader != null)
                {
                    // The streaming reader wins over any buffered rows. An ordinal beyond the
                    // reader's field count throws and is caught, returning null.
                    return reader[col - 1];
                }



                // Buffered path: it reads row ligne of the first table. Example: with 3 columns,
                // col 3 reads index 2, and col 4 fails the range test and returns null without an
                // error message.
                if ((Nbligne != 0 && ds != null))
                {
                    if (col > 0 && col <= ds.Tables[0].Columns.Count)
                    {
                        valeur = ds.Tables[0].Rows[ligne][col - 1];
                        if (valeur .Equals(null))
                            valeur = null;

                        cMyTrace.TraceDebug("ligne col=" + col.ToString() + ";valeur =" + valeur);

                    }
                }

                return valeur;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Le numéro de colonne " + col.ToString() + "n'existe pas " + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }

        }


        /// <summary>
        /// Advances whichever cursor is live. In buffered mode it returns true after moving one
        /// row. At the last row it resets ligne to 0 and returns false, so a loop ends and the
        /// cursor is back on the first row.
        /// </summary>
        public override bool SQLNext()
        {

            int nombreLigne = 0;
            ErreurSQL = String.Empty;
            try
            {
                if (reader != null)
                {
                    // Keeps the reader open while rows remain.
                    if (reader.Read()) return true;
                    // The exhausted reader is closed so the connection can run other commands.
                    reader.Close();
                    reader = null;
                    return false;
                }

                // Example with 3 rows: ligne moves 0→1 and 1→2 with true, and at ligne 2 the test
                // 2 < 2 fails. With 0 rows, 0 < -1 fails at once. If no buffered select was ever
                // made, ds is null and the catch returns false.
                nombreLigne = ds.Tables[0].Rows.Count;
                if (ligne < nombreLigne - 1 && nombreLigne != 0)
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
            catch (Exception ex)
            {
                ErreurSQL = "Erreur Enregistrement suivant impossible" + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                ligne = 0;
                return false;
            }
        }



        /// <summary>
        /// Moves only the buffered index and stops at row 0. It has no effect on a streaming
        /// reader.
        /// </summary>
        public override bool SQLPrevious()
        {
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
        /// Runs a statement that returns no rows; the affected-row count is dropped. The command
        /// joins the open transaction, if any.
        /// </summary>
        public override bool SQLExec(string sql)
        {
            ErreurSQL = String.Empty;

            try
            {

                OleDbCommand cmd;




                cmd = NewCommand(sql);



                cmd.ExecuteNonQuery();


                return true;
            }
            catch (Exception ex)
            {
                ErreurSQL = "Impossible d'executer  " + ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;


            }


        }
        /// <summary>
        /// Runs the statement, then returns a clone of the command, which keeps its text,
        /// connection, transaction and parameters so it can be run again. Returns null on failure.
        /// </summary>
        public override System.Data.Common.DbCommand SQLExe(string sql)
        {
            ErreurSQL = String.Empty;

            try
            {

                OleDbCommand cmd;





                cmd = NewCommand(sql);
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                var cmdclone = cmd.Clone();

                return (cmdclone);
            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;
            }


        }


       
        /// <summary>
        /// Inserts one row with positional "?" markers. OLE DB binds these by position, not by
        /// name, so the parameters must be added in the same order as the column list, as the loop
        /// does.
        /// </summary>
        public override bool SQLInsert(string TableName, List<champs> champsList)
        {

            ErreurSQL = String.Empty;
            string stringValeurs = String.Empty;


            try
            {
                OleDbCommand cmd;
                cmd = NewCommand(string.Empty);
                try
                {
                    string stringChamps;
                    string stringChampsValues;
                    string stringvalues;

                    int npar;



                    npar = 0;
                    stringChamps = "";
                    stringChampsValues = "";
                    stringvalues = "";
                    // Example: fields a=1 and b="x" on table T give the text "Insert into T (a,b)
                    // Values (?,?)". stringvalues collects "1,x" only for the error message.
                    foreach (var champs in champsList)
                    {
                        if (stringChamps != "")
                        {
                            stringChamps = stringChamps + ",";
                            stringChampsValues = stringChampsValues + ",";
                            stringvalues = stringvalues + ",";
                        }
                        stringChamps = stringChamps + champs.champ;
                        stringChampsValues = stringChampsValues + "?";
                       
                        stringvalues = stringvalues +  champs.value;
                        cmd.Parameters.AddWithValue((champs.champ), champs.value);
                        npar = npar + 1;

                    }
                    // The closing parentheses are added here. The opening ones come from the
                    // literal text in the CommandText assembly below.
                    stringChamps = stringChamps + ")";
                    stringChampsValues = stringChampsValues + ")";
                    stringvalues = stringvalues + ")";



                    // on construit la requéte

                    cmd.CommandText = "Insert into " + TableName + " (" + stringChamps + " Values (" + stringChampsValues;
                    // Command text plus the raw values, kept so that a failure can be logged with
                    // the data that was sent.
                    stringValeurs = cmd.CommandText + " (" + stringvalues;


                    cmd.ExecuteNonQuery();

                    cmd.Dispose();

                    return true;


                }




                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }





            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + stringValeurs;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;


            }

        }

        /// <summary>
        /// Builds and runs one parameterized insert, then returns a clone for repeated use. The
        /// parameters are named "@" + field name so that SQLInsert(ref cmd, ...) can find them by
        /// name. The clone is taken before the finally block disposes the original command.
        /// </summary>
        public override System.Data.Common.DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
        {




            try
            {

                ErreurSQL = String.Empty;


                OleDbCommand cmd;
                cmd = NewCommand(string.Empty);
                try
                {
                    string stringChamps;
                    string stringChampsValues;


                    int npar;



                    npar = 0;
                    stringChamps = "";
                    stringChampsValues = "";
                    foreach (var champs in champsList)
                    {
                        if (stringChamps != "")
                        {
                            stringChamps = stringChamps + ",";
                            stringChampsValues = stringChampsValues + ",";
                        }
                        stringChamps = stringChamps + champs.champ;

                        stringChampsValues = stringChampsValues + "?";

                        // Created with null values first; they are filled in by name after the
                        // text is complete.
                        cmd.Parameters.Add(new OleDbParameter("@" + champs.champ, null));

                        npar = npar + 1;

                    }



                




                    // on construit la requéte

 

                    cmd.CommandText = "Insert into " + TableName + " (" + stringChamps + ")" ;
                    stringChampsValues = " Values (" + stringChampsValues + ")";

                    
                    cmd.CommandText = cmd.CommandText + stringChampsValues ;

                    
                    // ErreurSQL temporarily holds the command text, so the catch can add the query
                    // to the exception message. After a successful run it keeps this text rather
                    // than being empty.
                    ErreurSQL = cmd.CommandText;

                    foreach (var champs in champsList)
                    {
                        // Every name is present, because the loop above added "@" + field name for
                        // each entry of the same list.
                        cmd.Parameters["@" + champs.champ].Value = champs.value;

                    }
                    cmd.ExecuteNonQuery();


                    

                    var cmdclone = cmd.Clone();

                    return (cmdclone);


                }




                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }




            }


            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + ErreurSQL;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;


            }

        }





        /// <summary>
        /// Reuses a command from SQLInsertBuild. Each field must match a "@" + field parameter,
        /// otherwise the lookup throws and the method returns false. Parameters that are not in the
        /// list keep the values from the previous run, and the ref argument is never reassigned.
        /// </summary>
        public override bool SQLInsert(ref System.Data.Common.DbCommand cmd, List<champs> champsList)
        {
            ErreurSQL = String.Empty;

            try
            
            

            {
                foreach (var champs in champsList)
                {
                    cmd.Parameters["@" + champs.champ].Value = champs.value;
                }
                cmd.ExecuteNonQuery();


                return true;


            }




            


            catch (Exception ex)
            {
                // The null-conditional handles a null command, which already threw inside the try.
                ErreurSQL = ex.Message + ".- requete -." + cmd?.CommandText;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;


            }

        }
        /// <summary>
        /// With no condition the update applies to every row of the table.
        /// </summary>
        public override bool SQLUpdate(string TableName, List<champs> champsList)
        {
            return SQLUpdate(TableName, champsList, String.Empty);
        }


       
        /// <summary>
        /// Builds "UPDATE T Set ..." with one positional parameter per field, in list order. The
        /// condition is appended as raw text and has no parameters of its own.
        /// </summary>
        public override bool SQLUpdate(string TableName, List<champs> champsList, string condition)
        {

            ErreurSQL = String.Empty;
            string strspécification;
            string strValeurs = String.Empty;


            try
            {
                OleDbCommand cmd;

                cmd = NewCommand(string.Empty);
                using (cmd)
                {
                    int npar;
                    string stringvalues;



                    npar = 0;
                    strspécification = string.Empty;
                    stringvalues = String.Empty;


                    foreach (var champs in champsList)
                    {
                        if (strspécification != String.Empty)
                        {
                            strspécification = strspécification + ",";
                            stringvalues = stringvalues + ",";
                        }
                        strspécification = strspécification + champs.champ;
                        // Add makes the field an increment. Example: qty with Add and value 5,
                        // then name without Add, gives "qty= qty+?,name=?". That adds 5 to qty and
                        // sets name.
                        if (champs.Add == true)
                        {
                            strspécification = strspécification + "= " + champs.champ + "+?";
                        }
                        else
                        {
                            strspécification = strspécification + "=?";
                        }



                        stringvalues = stringvalues + champs.value;
                        cmd.Parameters.AddWithValue((champs.champ), champs.value);

                        npar = npar + 1;

                    }




                    // on construit la requéte
                    if (condition == String.Empty)
                    {
                        cmd.CommandText = "UPDATE " + TableName + " Set " + strspécification;

                    }
                    else
                    {
                        cmd.CommandText = "UPDATE " + TableName + " Set " + strspécification + " where " + condition;

                    }

                    // Text and values are kept both for the debug trace and for the error message
                    // in the catch.
                    strValeurs = cmd.CommandText + Environment.NewLine + stringvalues;


                    cMyTrace.TraceDebug(strValeurs);


                    cmd.ExecuteNonQuery();


                    return true;
                }



            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete  : " + strValeurs;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;


            }

        }

        /// <summary>
        /// Writes back changes to the DataSet table named "table" through the adapter from the last
        /// SQLSelect with a DataSet. If no such select has run, dataAdapter is null, the call
        /// throws, and the method returns false.
        /// </summary>
        public override bool SQLUpdate(DataSet ds)
        {
            try
            {
                dataAdapter.Update(ds, "table");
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
        /// With an empty condition the command deletes every row of the table. The condition text
        /// is appended as given.
        /// </summary>
        public override bool SQLDelete(string TableName, string condition)
        {
            ErreurSQL = String.Empty;
            try
            {
                OleDbCommand cmd;
                using (cmd = NewCommand(string.Empty))
                {


                    if (condition == String.Empty)
                    {
                        cmd.CommandText = "Delete From " + TableName;
                    }
                    else
                    {
                        cmd.CommandText = "Delete From " + TableName + " where " + condition;
                    }
                    ErreurSQL = cmd.CommandText;

                    cmd.ExecuteNonQuery();


                    return true;
                }
            }
            catch (Exception ex)
            {
                string strquery = String.Empty;
                ErreurSQL = ex.Message + ".- requete -." + strquery;
                cMyTrace.TraceErreur(ErreurSQL);
                return false;


            }
        }
        /// <summary>
        /// Empties the whole table.
        /// </summary>
        public override bool SQLDelete(string tableName)
        {
            return SQLDelete(tableName, String.Empty);
        }




        /// <summary>
        /// Returns the first column of the first row. The result is null when there are no rows and
        /// also on failure, so check SQLErreur to tell the two cases apart.
        /// </summary>
        public override object SQLRead(string sql)
        {
            ErreurSQL = String.Empty;

            try
            {
                OleDbCommand cmd;

                cmd = NewCommand(sql);
                return cmd.ExecuteScalar();


            }
            catch (Exception ex)
            {
                ErreurSQL = ex.Message + ".- requete -." + sql;
                cMyTrace.TraceErreur(ErreurSQL);
                return null;


            }


        }



        /// <summary>
        /// Opens the interactive data-link dialog through COM and returns the connection string the
        /// user built. Errors give an empty string.
        /// </summary>
        public string sqloledbWin()
        {
            MSDASC.DataLinks objectDl = new MSDASC.DataLinksClass();
            // call library and create the inner com object
            try
            {
                ADODB._Connection myConnection = (ADODB._Connection)objectDl.PromptNew();
                // call the screen to choose coninnection options
                return myConnection.ConnectionString;

            }
            catch (Exception ex)
            {
                ErreurSQL = "Erreur SQLOleDB : WIN" + ex.Message;
                cMyTrace.TraceErreur(ErreurSQL);
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the same dialog pre-filled with sconnect. The dialog edits the ADODB connection
        /// object in place, so its ConnectionString is read back when the user confirms, and an
        /// empty string is returned otherwise. Errors here are stored in ErreurSQL but not traced.
        /// </summary>
        public string sqloledbWin(string sconnect)
        {
            ADODB._Connection autreConnection;
            autreConnection = new ADODB.ConnectionClass();
            autreConnection.ConnectionString = sconnect;
            MSDASC.DataLinks objectDl = new MSDASC.DataLinksClass();
            object connection = autreConnection;
            try
            {
                if (objectDl.PromptEdit(ref connection) == true)

                    return autreConnection.ConnectionString;
                else
                    return string.Empty;


            }
            catch (Exception ex)
            {
                ErreurSQL = "Erreur SQLOleDB : WIN" + ex.Message;
                return string.Empty;

            }
        }



        /// <summary>
        /// Lists the names of base tables. The four restrictions are all null, so nothing is
        /// filtered at the provider. The TABLE_TYPE test then drops every row whose type is not
        /// "TABLE". There is no try, so a closed or null connection throws to the caller.
        /// </summary>
        public override List<string> SQLShema()
        {

            List<string> tables = new List<string>();
            

            string[] restrictions = new string[4];
           DataTable schemaTable =
               sqloledb_conn.GetSchema("TABLES", restrictions);

            foreach (DataRow dataRow in schemaTable.Rows)
            {
                if (dataRow["TABLE_TYPE"].ToString() == "TABLE")
                {
                    tables.Add(String.Format("{0}", dataRow["TABLE_NAME"]));
                }
            }
            return tables;



        }

        /// <summary>
        /// Describes the columns of one table. Restriction index 2 is the table name in the
        /// catalog, schema, table order. Each provider type code is mapped to one of three labels;
        /// a code with no case keeps its numeric text.
        /// </summary>
        public override List<MyTable> SQLShema(string tables)
        {
            List<MyTable> colonnes = new List<MyTable>();
            // A single MyTable instance is filled on every pass of the loop and then added to the
            // list.
            MyTable colonne = new MyTable();


            string[] restrictions = new string[4];
            restrictions[2] = tables; 
            DataTable schemaTable =
                sqloledb_conn.GetSchema("COLUMNS", restrictions);

            foreach (DataRow dataRow in schemaTable.Rows)
            {
                colonne.colonne=String.Format("{0}", dataRow["COLUMN_NAME"]);
                colonne.type = String.Format("{0}", dataRow["DATA_TYPE"]);

                switch (colonne.type)
                {
                    case "130": //"Varchar":
                    case "129": //"Varchar":
                        colonne.type = "Varchar";
                        break;

                    case "3": //"Integer"
                    case "6": //"Money "
                    case "4": //"Real "
                    case "5": //"Double "
                    case "131": //"Decimal "
                    case "133": //"Date  "
                    case "135": //"Date  "
                        colonne.type = "Integer";
                        break;
                    case "11": //"Bool "
                    case "139": //"Numeric "
                        colonne.type = "Bit";
                        break;




                }
           

              colonnes.Add(colonne);

            }
            return colonnes;
        }






        /// <summary>
        /// Starts a transaction on the open connection. Commands created afterwards by NewCommand
        /// run inside it until SQLCommit or SQLRollBack.
        /// </summary>
        public override void SQLDebutTransaction()
        {
            dbTrans = sqloledb_conn.BeginTransaction();
        }
        /// <summary>
        /// Must follow SQLDebutTransaction; otherwise dbTrans is null and the call throws to the
        /// caller. Clearing the field lets later commands run outside any transaction.
        /// </summary>
        public override void SQLCommit()
        {
            dbTrans.Commit();
            dbTrans = null;
        }
        /// <summary>
        /// Same precondition as SQLCommit: the changes made since SQLDebutTransaction are undone,
        /// and the field is cleared.
        /// </summary>
        public override void SQLRollBack()
        {
            dbTrans.Rollback();
            dbTrans = null;
        }
        /// <summary>
        /// Single factory for all commands, so each one picks up the current connection and
        /// transaction. A null dbTrans gives a command with no transaction.
        /// </summary>
        private OleDbCommand NewCommand(string sql)
        {
            // commande sur la connexion, dans la transaction en cours s'il y en a une
            return new OleDbCommand(sql, sqloledb_conn, dbTrans);
        }
        /// <summary>
        /// Returns the message of the last failure, or empty when the last call that resets it
        /// succeeded.
        /// </summary>
        public override string SQLErreur()
        {
            return ErreurSQL;
        }




    }
}
