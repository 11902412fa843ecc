using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace MyLibrary
{
	/// <summary>
	/// SQL de type Firebird
	/// </summary>
	public class cSQLFb : cSQL
	{
		private FirebirdSql.Data.FirebirdClient.FbConnection _dbConnection;
		private FirebirdSql.Data.FirebirdClient.FbDataReader _dbDataReader;
		private FirebirdSql.Data.FirebirdClient.FbTransaction _dbTransaction;
		private FirebirdSql.Data.FirebirdClient.FbDataAdapter _dataAdapter;
		private DataSet _dataSet;
		private string _SQLError;

		/// <summary>
		/// connexion au serveur SQL Firebird avec une chaine de connexion
		/// </summary>
		/// <param name="connString">chaine de connexion</param>
		/// <returns></returns>
		public override bool Connect_SQLFb(string connString)
		{
			try
			{
				_dbConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(connString);
				_dbConnection.Open();
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = "Connect_SQLFb Error : 01 - " + ex.Message;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// assemblage de la chaine de connexion Firebird
		/// </summary>
		/// <param name="connString">chaine de connexion</param>
		/// <returns></returns>
		public override string SConnect_SQLFb(string connString)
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

		/// <summary>
		/// connexion au serveur SQL Firebird avec identifiant et mot de passe
		/// </summary>
		/// <param name="serveur"></param>
		/// <param name="database">base de données</param>
		/// <param name="user">identifiant pour la connexion</param>
		/// <param name="password">mot de passe</param>
		/// <returns></returns>
		public override bool Connect_SQLFb(string serveur, string database, string user, string password)
		{
			_SQLError = string.Empty;
			try
			{
				//on construit la chaine de connexion
				FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder fbC = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();
				fbC.DataSource = serveur;
				fbC.Database = database;
				fbC.UserID = user;
				fbC.Password = password;
				//connexion sur le serveur
				_dbConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(fbC.ToString());
				_dbConnection.Open();
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = "Connect_SQLFb Error : 01 - " + ex.Message;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// assemblage de la chaine de connexion SQL
		/// </summary>
		/// <param name="serveur"></param>
		/// <param name="database">base de données</param>
		/// <param name="user">identifiant pour la connexion</param>
		/// <param name="password">mot de passe</param>
		/// <returns></returns>
		public override string SConnect_SQLFb(string serveur, string database, string user, string password)
		{
			try
			{
				//on construit la chaine de connexion
				return String.Format("DataSource={0};User ID={1};Password={2};Initial Catalog={3};", serveur, user, password, database);
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// deconnexion du serveur Firebird
		/// </summary>
		/// <returns></returns>
		public override bool SQLClose()
		{
			try
			{
				_dbConnection.Close();
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = "SQLClose Error : 03 - " + ex.Message;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// dans un dataset renvoyé lors d'une requette select
		/// on selectionne la ligne qui sera ensuite utilisée par, par exemple, SQLReadRow(int row)
		/// </summary>
		/// <param name="l"></param>
		/// <returns></returns>
		public override bool SQLSelectLigne(int l)
		{
			try
			{
				// The value is stored as given and is used as the row index by SQLRead; it is not
				// checked against Nbligne here.
				ligne = l;
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Cannot select row : " + l.ToString();
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// selection de données
		/// </summary>
		/// <param name="sql">chaine SQL</param>
		/// <returns></returns>
		public override bool SQLSelect(string sql)
		{
			_SQLError = string.Empty;
			Nbligne = 0;
			try
			{
				// A reader left by a streaming select is closed and gives way to these rows.
				_dbDataReader?.Close();
				_dbDataReader = null;
				_dataSet = new DataSet();
				// This adapter is a local variable, so the _dataAdapter field is left as it was;
				// SQLUpdate(DataSet) uses the adapter stored by the overloads that take a DataSet.
				FirebirdSql.Data.FirebirdClient.FbDataAdapter _dataAdapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(NewCommand(sql));
				_dataAdapter.Fill(_dataSet);
				_dataAdapter.SelectCommand.Dispose();
				// Tables[0] throws when the statement returns no result set; the catch then
				// reports failure and Nbligne stays at the 0 set above.
				Nbligne = _dataSet.Tables[0].Rows.Count;
				// The row cursor restarts at the first row, so SQLRead reads row 0 until SQLNext
				// or SQLSelectLigne moves it.
				ligne = 0;
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 05 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// selection de données
		/// </summary>
		/// <param name="sql">chaine SQL</param>
		/// <returns></returns>
		public override bool SQLSelect(string sql, bool connect)
		{
			//r.Read permet d'avancer dans le reader , on peut commencer la lecture au 1er enregistrement
			_SQLError = string.Empty;
			Nbligne = 0;
			try
			{
				// true streams rows through a forward reader; false fills a DataSet through
				// SQLSelect(sql). This branch records the error but does not trace it.
				if (connect)
				{
					FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty);
					myCommand.CommandText = sql;
					_dbDataReader?.Close();
					_dbDataReader = myCommand.ExecuteReader();
					return true;
				}
				else
				{
					return SQLSelect(sql);
				}
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Cannot execute Select command. Error : 06 - " + sql;
				return false;
			}
		}

		/// <summary>
		/// selection de données
		/// </summary>
		/// <param name="sql">chaine SQL</param>
		/// <param name="ds">dataset où seront stockées les données</param>
		/// <returns></returns>
		public override bool SQLSelect(string sql, DataSet ds)
		{
			_SQLError = string.Empty;
			Nbligne = 0;
			try
			{
				_dataAdapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(NewCommand(sql));
				// The builder is attached to the adapter so that SQLUpdate(DataSet) can generate
				// the insert, update and delete commands from this select.
				FirebirdSql.Data.FirebirdClient.FbCommandBuilder _commandBuilder = new FirebirdSql.Data.FirebirdClient.FbCommandBuilder(_dataAdapter);
				_dataAdapter.Fill(ds);
				Nbligne = ds.Tables[0].Rows.Count;
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Cannot execute Select command. Error : 06 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// selection de données
		/// </summary>
		/// <param name="sql">chaine SQL</param>
		/// <param name="ds">dataset où seront stockées les données</param>
		/// <param name="name">nom de la source des données(ex:table name)</param>
		/// <returns></returns>
		public override bool SQLSelect(string sql, DataSet ds, string name)
		{
			_SQLError = string.Empty;
			Nbligne = 0;
			try
			{
				_dataAdapter = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(NewCommand(sql));
				FirebirdSql.Data.FirebirdClient.FbCommandBuilder _commandBuilder = new FirebirdSql.Data.FirebirdClient.FbCommandBuilder(_dataAdapter);
				_dataAdapter.Fill(ds, name);
				// Rows are counted in the table named by name, which Fill creates or fills in ds.
				Nbligne = ds.Tables[name].Rows.Count;
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Cannot execute Select command. Error : 06 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// lecture du résultat d'une requette pour une colonne donnée
		/// </summary>
		/// <param name="col">colonne </param>
		/// <returns></returns>
		public override object SQLRead(int col)
		{
			_SQLError = string.Empty;
			try
			{
				object _col = null;
				// Once SQLSelect(sql, true) has stored a reader, this method and SQLNext read from
				// it rather than the DataSet, until SQLNext passes its last row.
				if (_dbDataReader != null)
				{
					// Reader path: col is one-based as on the DataSet path, and any earlier result
					// set in a DataSet is ignored while a reader is held.
					return _dbDataReader[col - 1];
				}
				else
				{
					// DataSet path: col is one-based, so col 1 reads column 0; values outside
					// 1..Count return null without an error. Example: 3 columns, col 3 reads index
					// 2 and col 4 gives null.
					if ((col > 0) && (col <= _dataSet.Tables[0].Columns.Count))
					{
						_col = _dataSet.Tables[0].Rows[ligne][col - 1];
					}
					return _col;
				}
			}
			catch (Exception ex)
			{
				_SQLError = "Error SQlread : " + col.ToString() + " - " + ex.Message;
				cMyTrace.TraceErreur(_SQLError);
				return null;
			}
		}

		/// <summary>
		/// avance d'un pas dans le jeu de données
		/// </summary>
		/// <returns></returns>
		public override bool SQLNext()
		{
			int nRows = 0;
			try
			{
				if (_dbDataReader != null)
				{
					// With a reader this must be called once before the first row can be read; it
					// returns false, and closes the exhausted reader, when no rows remain.
					if (_dbDataReader.Read()) return true;
					_dbDataReader.Close();
					_dbDataReader = null;
					return false;
				}
				else
				{
					nRows = _dataSet.Tables[0].Rows.Count;
					// Moves forward only while a next row exists. At the last row the cursor wraps
					// back to 0 and false is returned. Example: 3 rows, ligne 2 gives false and
					// ligne 0; an empty table also gives false.
					if ((ligne < nRows - 1) && (nRows != 0))
					{
						ligne++;
						return true;
					}
					else
					{
						ligne = 0;
						return false;
					}
				}
			}
			catch
			{
				// Any failure, such as no DataSet yet, leaves the cursor at the first row.
				ligne = 0;
				return false;
			}
		}

		/// <summary>
		/// recule d'un pas dans le jeu de données
		/// </summary>
		/// <returns></returns>
		public override bool SQLPrevious()
		{
			// The cursor never goes below 0; there is no upper bound check here.
			if (ligne == 0)
			{
				return false;
			}
			else
			{
				ligne--;
				return true;
			}
		}

		/// <summary>
		/// execution de la commande sql dont le résultat n'est pas attendu
		/// </summary>
		/// <param name="sql">commande à exécuter</param>
		/// <returns></returns>
		public override bool SQLExec(string sql)
		{
			_SQLError = string.Empty;
			try
			{
				FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty);
				myCommand.CommandText = sql;
				myCommand.ExecuteNonQuery();
				myCommand.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 09 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		public override DbCommand SQLExe(string sql)
		{
			_SQLError = string.Empty;
			try
			{
				FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty);
				myCommand.CommandText = sql;
				myCommand.ExecuteNonQuery();
				// The command is returned after it has run, so callers can reuse it or read its
				// parameters.
				return myCommand;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 09 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return null;
			}
		}

		public override bool SQLInsert(string TableName, List<champs> champsList)
		{
			_SQLError = string.Empty;
			string s1, s2;
			string sql = string.Empty;
			int i;
			try
			{
				using (FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty))
				{
					i = 0;
					s1 = "(";
					s2 = "(";
					foreach (champs c in champsList)
					{
						// The separator is added before every field except the first, found by s1
						// still being "(".
						if (s1 != "(")
						{
							s1 += ",";
							s2 += ",";
						}
						s1 += c.champ;
						// Parameters are positional, so the order of AddWithValue must match the
						// column order. Example: fields A and B give "INSERT INTO T (A,B) VALUES
						// (?,?);".
						s2 += "?";
						myCommand.Parameters.AddWithValue(c.champ, c.value);
						i++;
					}
					s1 += ")";
					s2 += ")";
					myCommand.CommandText = "INSERT INTO " + TableName + " " + s1 + " VALUES " + s2 + ";";
					sql = myCommand.CommandText;
					myCommand.ExecuteNonQuery();
					return true;
				}
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 10 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		public override DbCommand SQLInsertBuild(string TableName, List<champs2> champsList)
		{
			FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
			string s1, s2;
			_SQLError = string.Empty;
			int i;
			try
			{
				_SQLError = string.Empty;
				using (FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty))
				{
					cmd = myCommand;
					i = 0;
					s1 = "(";
					s2 = "(";
					foreach (champs2 c in champsList)
					{
						if (s1 != "(")
						{
							s1 += ",";
							s2 += ",";
						}
						s1 += c.champ;
						// Named placeholders "@" + field name let SQLInsert(ref DbCommand, ...)
						// set values again by name on this command.
						s2 += "@" + c.champ; ;
						myCommand.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@" + c.champ, null));
						i++;
					}
					s1 += ")";
					s2 += ")";
					myCommand.CommandText = "INSERT INTO " + TableName + " " + s1 + " VALUES " + s2 + ";";
					// The command text is kept in _SQLError so the catch can report it with the
					// exception message.
					_SQLError = myCommand.CommandText;
					foreach (champs2 c in champsList)
					{
						myCommand.Parameters["@" + c.champ].Value = c.value;
					}
					myCommand.ExecuteNonQuery();
					return (DbCommand)((ICloneable)myCommand).Clone();
				}
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 10 - " + _SQLError;
				cMyTrace.TraceErreur(_SQLError);
				cmd = null;
				return cmd;
			}
		}

		/// <summary>
		/// mis à jour des valeurs d'une requete
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="champsList"></param>
		/// <returns></returns>
		public override bool SQLInsert(ref DbCommand cmd, List<champs> champsList)
		{
			_SQLError = string.Empty;
			try
			{
				foreach (champs c in champsList)
				{
					// Each field must have a parameter named "@" + field name on cmd, as built by
					// SQLInsertBuild; a missing name throws and returns false.
					cmd.Parameters["@" + c.champ].Value = c.value;
				}
				cmd.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 10 - " + cmd?.CommandText;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// mis à jour de lignes d'une table
		/// </summary>
		/// <param name="TableName">nom de la table</param>
		/// <param name="champsList">liste des champs de la table</param>
		/// <param name="condition">condition d'execution de la mis à jour</param>
		/// <returns></returns>
		public override bool SQLUpdate(string TableName, List<champs> champsList, string condition)
		{
			_SQLError = string.Empty;
			string sql = string.Empty;
			try
			{
				string s1;
				using (FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty))
				{
					int i = 0;
					s1 = string.Empty;
					foreach (champs c in champsList)
					{
						if (s1 != string.Empty)
						{
							s1 += ",";
						}
						s1 += c.champ;
						// When Add is set the field is incremented rather than replaced. Example:
						// field QTE with value 5 gives "QTE=QTE+?" and adds 5 to the stored value.
						if (c.Add != false)
						{
							s1 += "=" + c.champ + "+?";
						}
						else
						{
							s1 += "=?";
						}
						myCommand.Parameters.AddWithValue(c.champ, c.value);
						i++;
					}
					// An empty condition updates every row of the table.
					if (condition == string.Empty)
					{
						myCommand.CommandText = "UPDATE " + TableName + " SET " + s1;
					}
					else
					{
						myCommand.CommandText = "UPDATE " + TableName + " SET " + s1 + " WHERE " + condition;
					}
					sql = myCommand.CommandText;
					myCommand.ExecuteNonQuery();
					return true;
				}
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + " Error : 12 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// mis à jour des lignes d'une table
		/// </summary>
		/// <param name="TableName">nom de la table</param>
		/// <param name="champsList">liste des champs de la table</param>
		/// <returns></returns>
		public override bool SQLUpdate(string TableName, List<champs> champsList)
		{
			// No condition, so every row of the table is updated.
			return SQLUpdate(TableName, champsList, string.Empty);
		}

		/// <summary>
		/// enregistrement du dataset
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		public override bool SQLUpdate(DataSet ds)
		{
			_SQLError = string.Empty;
			try
			{
				// Only the first table of ds is written, using the adapter and command builder
				// from the last SQLSelect with a DataSet.
				_dataAdapter.Update(ds.Tables[0]);
				return true;
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// suppression des lignes d'une table
		/// </summary>
		/// <param name="TableName">nom de la table</param>
		/// <param name="condition">condition d'execution de la requette</param>
		/// <returns></returns>
		public override bool SQLDelete(string TableName, string condition)
		{
			_SQLError = string.Empty;
			string s1 = string.Empty;
			try
			{
				using (FirebirdSql.Data.FirebirdClient.FbCommand myCommand = NewCommand(string.Empty))
				{
					// An empty condition deletes every row of the table.
					if (condition == string.Empty)
					{
						myCommand.CommandText = "DELETE FROM " + TableName;
					}
					else
					{
						myCommand.CommandText = "DELETE FROM " + TableName + " WHERE " + condition;
					}
					s1 = myCommand.CommandText;
					myCommand.ExecuteNonQuery();
					return true;
				}
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Error : 14 - " + s1;
				cMyTrace.TraceErreur(_SQLError);
				return false;
			}
		}

		/// <summary>
		/// suppression des lignes d'une table
		/// </summary>
		/// <param name="tableName">nom de la table</param>
		/// <returns></returns>
		public override bool SQLDelete(string tableName)
		{
			// No condition, so every row of the table is deleted.
			return SQLDelete(tableName, string.Empty);
		}

		/// <summary>
		/// lecture directe de la première cellule
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public override object SQLRead(string sql)
		{
			_SQLError = string.Empty;
			try
			{
				using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = NewCommand(sql))
					// Returns only the first column of the first row; other cells are dropped.
					return cmd.ExecuteScalar();
			}
			catch (Exception ex)
			{
				_SQLError = ex.Message + "Cannot execute SQLRead Error : 15 - " + sql;
				cMyTrace.TraceErreur(_SQLError);
				return null;
			}
		}

		/// <summary>
		/// enumeration des tables dans la base données
		/// </summary>
		/// <returns></returns>
		public override List<string> SQLShema()
		{
			List<string> LsTable = new List<string>();
			/* options du ybale */
			string[] tableFilter = new string[4];
			// Restriction index 3 is the table type; indexes left null do not restrict.
			tableFilter[3] = "TABLE";
			/* fin des options */
			DataTable dt = this._dbConnection.GetSchema("Tables", tableFilter);
			foreach (DataRow dr in dt.Rows)
			{
				// Only rows reported as user tables are kept.
				if (dr["TABLE_TYPE"].ToString() == "TABLE")
				{
					LsTable.Add(string.Format("{0}", dr["TABLE_NAME"]));
				}
			}
			return LsTable;
		}

		/// <summary>
		/// les champs de la table
		/// </summary>
		/// <param name="tables"></param>
		/// <returns></returns>
		public override List<MyTable> SQLShema(string tables)
		{
			MyTable t = new MyTable();
			List<MyTable> mt = new List<MyTable>();
			string[] tableFilter = new string[4];
			// Restriction index 2 is the table name, so only columns of that table are returned.
			tableFilter[2] = tables;

			DataTable dt = this._dbConnection.GetSchema("Columns", tableFilter);
			foreach (DataRow dr in dt.Rows)
			{
				t.colonne = string.Format("{0}", dr["COLUMN_NAME"]);
				t.type = string.Format("{0}", dr["COLUMN_DATA_TYPE"]);
				// COLUMN_DATA_TYPE is the type's name (varchar, integer...), kept as it is: the
				// numeric codes below never match it.
				switch (t .type )
				{
					case "2":
					case "3":
						t.type = "char";
						break;
					case "5":
					case "6":
					case "7":
					case "8":
					case "139":
						t.type = "integer";
						break;
					case "200":
					case "201":
						t.type = "String";
						break;
				}
				mt.Add(t);
			}
			return mt;
		}

		public override void SQLDebutTransaction()
		{
			// Commit and RollBack use this transaction; it must be started before either is
			// called.
			_dbTransaction = _dbConnection.BeginTransaction();
		}

		public override void SQLCommit()
		{
			_dbTransaction.Commit();
			_dbTransaction = null;
		}

		public override void SQLRollBack()
		{
			_dbTransaction.Rollback();
			_dbTransaction = null;
		}

		/// <summary>
		/// commande sur la connexion, dans la transaction en cours s'il y en a une
		/// </summary>
		private FirebirdSql.Data.FirebirdClient.FbCommand NewCommand(string sql)
		{
			return new FirebirdSql.Data.FirebirdClient.FbCommand(sql, _dbConnection, _dbTransaction);
		}

		/// <summary>
		/// message d'erreur
		/// </summary>
		/// <returns></returns>
		public override string SQLErreur()
		{
			// Holds the message of the last failure; methods that clear it at start leave it empty
			// after success.
			return this._SQLError;
		}
	}
}
