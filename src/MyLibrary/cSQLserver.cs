/*
 * Wraps one SQL Server connection behind the cSQL base class. Failures come back as false or null,
 * and the error text is kept for SQLErreur and sent to cMyTrace. A Connect_SqlServer overload must
 * open myConnect before other calls; the SConnect_SqlServer variants only build the connection
 * string. Selects either fill an in-memory DataSet, walked with ligne, Nbligne, SQLNext,
 * SQLPrevious and SQLRead, or, with connect true, keep a live SqlDataReader that SQLRead and
 * SQLNext use while it exists. Commands take the open transaction in tran, so the order is
 * SQLDebutTransaction, then the work, then SQLCommit or SQLRollBack.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;

namespace MyLibrary
{

    public class cSQLserver : cSQL
    {
        /// <summary>
        /// Replaced by each Connect_SqlServer call and used by every other method; until one
        /// succeeds those calls fail, and most of them report false or null instead of throwing.
        /// </summary>
        private SqlConnection myConnect = null;
        /// <summary>
        /// Non-null only while a streaming select from SQLSelect(sql, true) is open; SQLRead and
        /// SQLNext prefer it over myDataset.
        /// </summary>
        private SqlDataReader myReader;
        /// <summary>
        /// Kept from the last SQLSelect that filled a caller DataSet, so SQLUpdate(DataSet) can
        /// write changes back through the commands its SqlCommandBuilder generates.
        /// </summary>
        private SqlDataAdapter mySqlDataAdapter;
        /// <summary>
        /// Rows of the last SQLSelect(sql); only table 0 is navigated, with ligne as the current
        /// row.
        /// </summary>
        private DataSet myDataset;
        /// <summary>
        /// Cleared at the start of most methods, set on failure and returned by SQLErreur.
        /// </summary>
        private string sErreurLastFunc;
        /// <summary>
        /// Open transaction or null; commands built while it is set run inside it.
        /// </summary>
        private SqlTransaction tran = null;

        public cSQLserver()
        { }

        #region SQLConnect
        public override bool Connect_SqlServer(
           string serveur,
           string database)
        {
            string con = string.Empty;
            sErreurLastFunc = string.Empty;
            try
            {
                // Windows integrated authentication with pooling off, so SQLClose really drops the
                // server connection; the connect timeout is 60 seconds.
                con = string.Format("Data Source={0};Initial Catalog={1};Integrated Security = SSPI; Persist Security Info=False;Pooling=false;Connection Timeout=60" ,
                    serveur,
                    database);
                myConnect = new SqlConnection(con);
                myConnect.Open();
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = "Connexion : " + con + " :" + ex.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        /// <summary>
        /// Returns the same string as the matching Connect_SqlServer without opening anything or
        /// touching myConnect.
        /// </summary>
        public override string SConnect_SqlServer(
           string serveur,
           string database)
        {
            string con = string.Empty;
            try
            {
                con = string.Format("Data Source={0};Initial Catalog={1};Integrated Security = SSPI; Persist Security Info=False;Pooling=false;Connection Timeout=60",
                    serveur,
                    database);
                return con;
            } catch
            {
                return string.Empty;
            }
        }
        public override bool Connect_SqlServer(
            string serveur,
            string database,
            string user,
            string password)
        {
            string con = string.Empty;
            sErreurLastFunc = string.Empty;
            try
            {
                // SQL Server login with user and password; pooling stays at the SqlClient default.
                con = string.Format("Server={0};User ID={1};Password={2};Database={3};Connection Timeout=60;",
                    serveur, user, password, database);
                myConnect = new SqlConnection(con);
                myConnect.Open();
                return true;
            } catch (Exception ex)
            {
                // The message is rebuilt without the Password part, so the trace never holds it.
                sErreurLastFunc = "Connexion : " + string.Format("Server={0};User ID={1};Database={2}", serveur, user, database) + " :" + ex.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        public override string SConnect_SqlServer(
            string serveur,
            string database,
            string user,
            string password)
        {
            string con = string.Empty;
            try
            {
                con = string.Format("Server={0};User ID={1};Password={2};Database={3};Connection Timeout=60;",
                    serveur, user, password, database);
                return con;
            } catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Closes but keeps the SqlConnection object; called before any connect, myConnect is null
        /// and the call returns false.
        /// </summary>
        public override bool SQLClose()
        {
            try
            {
                myConnect.Close();
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = "SQLClose : " + ex.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false; 
            }
        }
        #endregion

        #region SQLRead
        /// <summary>
        /// Sets the current DataSet row with no range check; an index past the rows only shows up
        /// later, when SQLRead catches the error and returns null.
        /// </summary>
        public override bool SQLSelectLigne(int l)
        {
            try
            {
                this.ligne = l;
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + " Ligne = " + l;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }

        }
        /// <summary>
        /// Nbligne is zeroed first, so a failed select leaves it at 0.
        /// </summary>
        public override bool SQLSelect(string sql)
        {
            sErreurLastFunc = string.Empty;
            Nbligne=0;
            try
            {
                // A reader left by a streaming select is closed and gives way to these rows.
                myReader?.Close();
                myReader = null;
                myDataset = new DataSet();
                cMyTrace.TraceDebug(sql);
                // With tran null the command simply runs outside any transaction.
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(sql, myConnect, tran));
                adapter.Fill(myDataset);
                // Counts only the first result set. A statement that returns no rowset leaves
                // Tables empty, so this throws and the method returns false.
                Nbligne = myDataset.Tables[0].Rows.Count;
                // Row 0 is current at once, so in DataSet mode the caller reads first and then
                // calls SQLNext; reader mode needs SQLNext before the first read.
                ligne = 0;
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + "/ SQL = " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);               
                return false;
            }

        }
        /// <summary>
        /// connect true streams rows through myReader; false falls back to the DataSet select.
        /// </summary>
        public override bool SQLSelect(string sql, bool connect)
        {
            sErreurLastFunc = string.Empty;
            Nbligne = 0;
            try
            {
                if (connect)
                {
                    SqlCommand cmd = myConnect.CreateCommand();
                    cmd.CommandText = sql;
                    cMyTrace.TraceDebug(sql);
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }

                    myReader?.Close();
                    // Nbligne stays 0 in this mode, and the reader starts before its first row, so
                    // SQLNext must run before SQLRead.
                    myReader = cmd.ExecuteReader();
                    return true;
                }
                else
                {
                    return SQLSelect(sql);
                }
            }
              catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + "/ SQL = " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        /// <summary>
        /// Fills a DataSet owned by the caller, which it can edit and hand back to
        /// SQLUpdate(DataSet).
        /// </summary>
        public override bool SQLSelect(string sql, DataSet ds)
        {
            sErreurLastFunc = string.Empty;
            Nbligne = 0;
            try
            {
                cMyTrace.TraceDebug(sql);
                mySqlDataAdapter = new SqlDataAdapter(new SqlCommand(sql, myConnect, tran));
                // Built only for its side effect: it attaches to the adapter and supplies the
                // insert, update and delete commands that Update needs. Update and delete need a
                // key column in the select.
                SqlCommandBuilder cmdb = new SqlCommandBuilder(mySqlDataAdapter);
                mySqlDataAdapter.Fill(ds);
                Nbligne = ds.Tables[0].Rows.Count;
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + "/ SQL = " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }

        }
        /// <summary>
        /// Nbligne counts every row of the named table, including any it held before this Fill.
        /// </summary>
        public override bool SQLSelect(string sql, DataSet ds, string name)
        {
            sErreurLastFunc = string.Empty;
            Nbligne = 0;
            try
            {
                mySqlDataAdapter = new SqlDataAdapter(new SqlCommand(sql, myConnect, tran));
                SqlCommandBuilder cmdb = new SqlCommandBuilder(mySqlDataAdapter);
                mySqlDataAdapter.Fill(ds, name);
                Nbligne = ds.Tables[name].Rows.Count;
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + "/ SQL = " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }

        }

        public override object SQLRead(int col)
        {
            sErreurLastFunc = string.Empty;
            try
            {
                object r = null;
                // col is 1-based for the reader as for the DataSet
                if (myReader != null)
                {
                    // No range check and no row yet before SQLNext; either error is caught and
                    // returns null.
                    return myReader[col - 1];
                }
                // No rows, no DataSet or a column outside 1..Columns.Count all give null with
                // sErreurLastFunc left empty. A database NULL comes back as DBNull.Value, not
                // null.
                if (Nbligne != 0 && myDataset != null)
                {
                    if (col > 0 && col <= myDataset.Tables[0].Columns.Count)
                    {
                        // For example, col 1 with ligne 2 reads Rows[2][0].
                        r = myDataset.Tables[0].Rows[ligne][col - 1];
                        cMyTrace.TraceDebug("Data " + col + " = " + r);
                    }
                }
                return r;
                
            }
            catch (Exception EX)
            {
                sErreurLastFunc = "SQL col " + col.ToString() + " :" + EX.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return null;
            }
        }

        public override bool SQLNext()
        {
            sErreurLastFunc = string.Empty;
            int r = 0;
            try
            {
                if (myReader != null)
                {
                    if (myReader.Read()) return true;
                    // The exhausted reader is closed so the connection can run other commands.
                    myReader.Close();
                    myReader = null;
                    return false;
                }
                // Before any DataSet select myDataset is null; the exception is caught and the
                // method returns false.
                r = myDataset.Tables[0].Rows.Count;
                // With 3 rows, ligne goes 0→1 (true), 1→2 (true), and at 2 it resets to 0 and
                // returns false, so a finished loop leaves row 0 current again.
                if ((ligne < r - 1) & (r != 0))
                {
                    ligne = ligne + 1;
                    return true;
                }
                else
                {
                    ligne = 0;
                    return false;
                }
            } catch (Exception ex)
            {
                this.sErreurLastFunc = "SQLNext :" + ex.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                ligne = 0;
                return false;
            }
        }
        /// <summary>
        /// Works only on the DataSet cursor and never moves the reader; it stops at row 0.
        /// </summary>
        public override bool SQLPrevious()
        {
            if (ligne == 0)
            {
                return false;
            } else
            {
                ligne = ligne - 1;
                return true;
            }
        }
        #endregion

        #region SQLEX
        /// <summary>
        /// The affected-row count is discarded; only success or failure is reported.
        /// </summary>
        public override bool SQLExec(string sql)
        {
            sErreurLastFunc = string.Empty;
            try
            {
                SqlCommand cmd = new SqlCommand(sql, myConnect, tran);           
                cmd.ExecuteNonQuery();
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + " , SQLEXEC : " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }

        /// <summary>
        /// Runs the statement once and returns a clone carrying its text, connection and
        /// transaction, so the caller can run it again; null on failure.
        /// </summary>
        public override DbCommand SQLExe(string sql)
        {
            sErreurLastFunc = string.Empty;
            DbCommand r;
            try
            {
                SqlCommand cmd = new SqlCommand(sql, myConnect, tran);
                cmd.CommandText = sql;
               cmd.ExecuteNonQuery();
                r = cmd.Clone();
                return r;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + " , SQLEXEC : " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return null;
            }
        }
        #endregion

        #region SQLInsert
        public override bool SQLInsert(
            string TableName, List<champs> champsList)
        {
            sErreurLastFunc = string.Empty;
            string sql;
            SqlCommand cmd;
            string val;
            string val1;
            string names = string.Empty;
            try
            {
                cmd = myConnect.CreateCommand();
                try
                {
                    int i = 0;
                    sql = string.Empty;
                    val = string.Empty;
                    val1 = string.Empty;
                    
                    foreach (champs c in champsList)
                    {
                        if (sql != string.Empty)
                        {
                            sql = sql + " , ";
                            val = val + " , ";
                            val1 = val1 + " , ";
                        }
                        sql = sql + c.champ;
                        val = val + "@" + c.champ;
                        // val1 joins the raw values only for the error message.
                        val1 = val1 + c.value;
                        // The SQL type is inferred from the .NET value. Pass DBNull.Value for a
                        // SQL NULL, because a parameter whose Value is null counts as not
                        // supplied.
                        cmd.Parameters.AddWithValue("@" + c.champ, c.value);
                        i++;
                    }
                    sql = sql + ")";
                    val = val + ")";
                    val1 = val1 + ")";
                    cmd.CommandText = "INSERT INTO " + TableName + " (" + sql + " values (" + val;
                    names = cmd.CommandText + Environment.NewLine + val1;

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    return true;
                }
                finally
                {
                    // Runs on both paths; an exception still reaches the outer catch after
                    // disposal.
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }

            }
            catch (Exception w)
            {
                sErreurLastFunc = w.Message + " SQLInsert :" + names;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        /// <summary>
        /// Builds the same INSERT as SQLInsert, runs it once with these values and returns a clone
        /// that SQLInsert(ref DbCommand, ...) can re-run with new values; null on failure.
        /// </summary>
        public override DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
        {
            sErreurLastFunc = string.Empty;
            SqlCommand cmd;
            string val;
            string val2;
            try
            {
                cmd = myConnect.CreateCommand();
                try
                {
                    int i = 0;
                    val = string.Empty;
                    val2 = string.Empty;
                    foreach (champs2 c in champsList)
                    {
                        if (val != string.Empty)
                        {
                            val = val + " , ";
                            val2 = val2 + " , ";
                        }
                        val = val + c.champ;
                        val2 = val2 + "@" + c.champ;
                        cmd.Parameters.Add(new SqlParameter("@" + c.champ, c.value));
                        i++;
                    }
                    val = val + ")";
                    val2 = val2 + ")";
                    cmd.CommandText = "INSERT INTO " + TableName + " (" + val + " values (" + val2;
                    // The statement text is kept so the catch can report it; on success it stays
                    // there, and SQLErreur then returns the statement instead of an empty string.
                    sErreurLastFunc = cmd.CommandText;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    // The clone is taken before the finally disposes cmd, so the returned command
                    // stays usable.
                    return cmd.Clone();
                }
                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
            }
            catch (Exception w)
            {
                sErreurLastFunc = w.Message + " SQLInsertBuild :" + sErreurLastFunc;
                cMyTrace.TraceErreur(sErreurLastFunc);
                cmd = null;
                return cmd;
            }
        }

        /// <summary>
        /// Expects a command from SQLInsertBuild whose parameters are named "@"+champ; a champ with
        /// no matching parameter throws and the method returns false.
        /// </summary>
        public override bool SQLInsert(ref DbCommand cmd, List<champs> champsList)
        {
            sErreurLastFunc = string.Empty;


            try
            {
                foreach (champs c in champsList)
                {
                    cmd.Parameters["@" + c.champ].Value = c.value;
                }

                if (tran != null)
                {
                    // The transaction open now replaces the one cloned; with none open, the
                    // command keeps whatever transaction it carried.
                    cmd.Transaction = tran;
                }
                cmd.ExecuteNonQuery();
                return true;

            }
            catch (Exception w)
            {
                sErreurLastFunc = w.Message + " SQLInsertBuild :" + cmd?.CommandText;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }

        #endregion

        #region SQLUpdate
        public override bool SQLUpdate(string TableName,
            List<champs> champsList, string condition)
        {
            sErreurLastFunc = string.Empty;
            string[] sql;
            string val;
            SqlCommand cmd;
            string val2;
            string sqlData = string.Empty;
            try
            {
                cmd = myConnect.CreateCommand();
                try
                {
                    int i = 0;
                    val = string.Empty;
                    val2 = string.Empty;
                    foreach (champs c in champsList)
                    {
                        if (val != string.Empty)
                        {
                            val = val + " , ";
                            val2 = val2 + " , ";
                        }
                        val = val + " " + c.champ + " =" ;
                        // Add turns assignment into an increment: champs("Stock", 5, true) gives "
                        // Stock =Stock + @Stock", which adds 5 to the stored value.
                        if (c.Add)
                        {
                            sql = new string[]
                            {
                                val,
                                c.champ,
                                " + @",
                                c.champ.Replace(' ', '_')
                            };
                            val = string.Concat(sql);
                        } else
                        {
                                val = val + "@" + c.champ.Replace(' ', '_');
                        }


                        val2 = val2 + c.value;
                        cmd.Parameters.AddWithValue("@" + c.champ.Replace(' ', '_'), c.value);
                        i++;
                    }
                    // An empty condition updates every row. A null condition still takes the else
                    // branch, leaving a bare " where " that the server rejects.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "Update " + TableName + " set " + val;
                    }
                    else
                    {
                        sql = new string[]
                        {
                                "Update ",
                                TableName,
                                " set ",
                                val,
                                " where ",
                                condition
                        };
                        cmd.CommandText = string.Concat(sql);
                    }
                    // Statement and raw values, kept for the debug trace and the error message.
                    sqlData = cmd.CommandText + Environment.NewLine + val2;
                    cMyTrace.TraceDebug (sqlData);

                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    return true;

                }
                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
            }
            catch (Exception w)
            {
                sErreurLastFunc = w.Message + " SQLUpdate :" + sqlData;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        public override bool SQLUpdate(string TableName,
            List<champs> champsList)
        {
            return this.SQLUpdate(TableName, champsList, "");
        }
        /// <summary>
        /// Uses the adapter from the last SQLSelect with a caller DataSet and writes table 0 of ds.
        /// Without an earlier such select the adapter is null and the method returns false.
        /// </summary>
        public override bool SQLUpdate(DataSet ds)
        {
            try
            {
                mySqlDataAdapter.Update(ds.Tables[0]);
                return true;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }

        }
        #endregion

        #region SQLDelete
        public override bool SQLDelete(string TableName, string condition)
        {
            sErreurLastFunc = string.Empty;
            SqlCommand cmd;
            string request = string.Empty;

            try
            {
                cmd = myConnect.CreateCommand();
                try
                {
                    // An empty condition deletes every row of the table.
                    if (condition == string.Empty)
                    {
                        cmd.CommandText = "DELETE FROM " + TableName;
                    }
                    else
                    {
                        cmd.CommandText = "DELETE FROM " + TableName + " where " + condition;
                    }
                    request = cmd.CommandText;
                    if (tran != null)
                    {
                        cmd.Transaction = tran;
                    }
                    cmd.ExecuteNonQuery();
                    return true;
                }
                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
            }
            catch (Exception w)
            {
                sErreurLastFunc = w.Message + " SQLDelete :" + request;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return false;
            }
        }
        public override bool SQLDelete(string tableName)
        {
            return this.SQLDelete(tableName, "");
        }
        #endregion

        #region SQLRead
        /// <summary>
        /// ExecuteScalar gives the first column of the first row, null when there are no rows and
        /// DBNull.Value for a NULL. Failure also gives null, so only SQLErreur tells the cases
        /// apart.
        /// </summary>
        public override object SQLRead(string sql)
        {
            sErreurLastFunc = string.Empty;
            object r;
            try
            {
                SqlCommand cmd = new SqlCommand(sql, myConnect, tran);
                r = cmd.ExecuteScalar();
                return r;
            } catch (Exception ex)
            {
                sErreurLastFunc = ex.Message + " , SQLRead : " + sql;
                cMyTrace.TraceErreur(sErreurLastFunc);
                return null;
            }
        }

        /// <summary>
        /// Four null restrictions (catalog, schema, name, type) return every table and view of the
        /// current database; exceptions are not caught here.
        /// </summary>
        public override List<string> SQLShema()
        {
            
            List<string> sList = new List<string>();
            string[] strArray = new string[4];
            foreach (DataRow dr in this.myConnect.GetSchema("Tables", strArray).Rows)
            {
                sList.Add(string.Format("{0}", dr["TABLE_NAME"]));
            }
            return sList;
        }

        public override System.Collections.Generic.List<cSQL.MyTable> SQLShema(string tables)
        {
            cSQL.MyTable myTable = new cSQL.MyTable();
            List<cSQL.MyTable> sList = new List<cSQL.MyTable>();
            // The third restriction is the table name, so tables is one table name, not a list.
            string[] strArray = new string[4] { null, null, tables, null };
            foreach (DataRow dr in this.myConnect.GetSchema("Columns", strArray).Rows)
            {
                myTable.colonne = string.Format("{0}", dr["COLUMN_NAME"]);
                myTable.type = string.Format("{0}", dr["DATA_TYPE"]);
                // int, smallint and tinyint map to "Int", the character types and date to the
                // label set below, and bigint to "Long". Any other type, such as decimal, keeps
                // its raw DATA_TYPE name.
                switch (myTable.type)
                {
                    case "int":
                    case "smallint":
                    case "tinyint":
                        myTable.type = "Int";
                        break;
                    case "char":
                    case "nchar":
                    case "varchar":
                    case "nvarchar":
                    case "date":
                        myTable.type = "Sting";
                        break;
                    case "bigint":
                        myTable.type = "Long";
                        break;
                }
                sList.Add(myTable);
            }

            return sList;
        }

        #endregion

        #region Transaction
        public override void SQLDebutTransaction()
        {
            // SqlConnection allows one transaction at a time, so a second call before commit or
            // rollback throws to the caller.
            tran = this.myConnect.BeginTransaction();
        }
        /// <summary>
        /// Does nothing when no transaction is open.
        /// </summary>
        public override void SQLCommit()
        {
            
            if (tran != null)
            {
                tran.Commit();
                tran = null;
            }
        }
        /// <summary>
        /// Call only after SQLDebutTransaction, since tran is used without a null check.
        /// </summary>
        public override void SQLRollBack()
        {
            tran.Rollback();
            tran = null;
        }
        #endregion

        #region SQLErreur
        /// <summary>
        /// Text of the latest failure; empty after a success, except for SQLUpdate(DataSet),
        /// SQLSelectLigne and SQLClose, which do not clear it first.
        /// </summary>
        public override string SQLErreur()
        {
            return this.sErreurLastFunc;
        }
        #endregion
    }
}
