/*
 * Adapts the shared base SQL adapter to SQL Server. It declares SQL Server's feature flags and
 * builds connection strings from either its own values or an override settings object. It also
 * creates SqlClient connections, commands and parameters, and supplies dialect pieces such as TOP
 * and identity reseeding. An insert goes out as one batched command: it first resolves the parent
 * id into a @pid variable, then appends the record and path-index statements. Updates run only
 * when the built update touches at least one column, and both write paths take their transaction
 * from GetCurrentTxn.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using ZenriNex;
using static ZenriNex.Schema;
using Radeo.Utilities;

namespace XmlDbAdapter
{
    /// <summary>
    /// Values that replace the adapter's own connection settings when OverrideDefaults is true;
    /// GetConnectionString and GetConnectionStringSafe then read Server, Database, UserID, Password
    /// and UseExistingLogin from here.
    /// </summary>
    [Serializable]
	public class SqlAdapterUserSettings
	{
		public string Server;
		public string Database;
		public string UserID;
		public string Password;
		public bool UseExistingLogin;
		public bool OverrideDefaults;
		public string TxnLogOutFile;
		public string TxnLogInFile;
		public int TxnLogMaxDaysToKeep = 3;
		public int TxnLogReadFreqMin = 15;
	}

	/// <summary>
	/// Capability flags that each adapter fills in its constructor and returns from
	/// GetSupportedFeatures; only SupportsCaseInSelect and RequiresServer start as true, and the
	/// flavor starts as SQL Server.
	/// </summary>
	public class SqlDbFeatures
	{
		public bool SupportsTimeout;
		public bool SupportsArithAbort;
		public bool SupportsBatchedQueries;
		public bool SupportsClusteredIndexes;
		public bool SupportsForeignKeys;
		public bool SupportsSqlVariables;
		public bool SupportsHasRows;
		public bool SupportsDeepQuery;
		public bool SupportsScalarSubQueries;
		public bool SupportsVarCharMax;
		public bool SupportsCaseInSelect = true;
		public bool RequiresServer = true;
		public SQLFlavors SQLFlavor = SQLFlavors.SQLServer;
	}
	[System.Serializable]
	public class SqlAdapter : BaseSqlAdapter
	{
        /// <summary>
        /// Connection string with the database part, built on first demand by
        /// GetConnectionString(true); nothing in this class clears it after the constructor, so
        /// later settings changes do not reach that overload.
        /// </summary>
        private string cache_connectionString;
		SqlDbFeatures features = new SqlDbFeatures();
		public SqlAdapter(): base()
		{
            cache_connectionString = null;
			// Configure SQL Server features
			features.SupportsCaseInSelect = true;
			features.RequiresServer = true;

			// Batched queries and SQL variables are on, which matches the insert path below that
			// sends a declare of @pid and the insert in one command.
			features.SupportsTimeout = true;
			features.SupportsArithAbort = true;
			features.SupportsBatchedQueries = true;
			features.SupportsClusteredIndexes = true;
			features.SupportsForeignKeys = true;
			features.SupportsSqlVariables = true;
			features.SupportsHasRows = true;
			features.SupportsDeepQuery = true;
			features.SupportsScalarSubQueries = true;

			features.SQLFlavor = SQLFlavors.SQLServer;
		}

		public override string SqlTop(int num)
		{
			// For 10 this yields "TOP 10", with no parentheses.
			return "TOP " + num.ToString();
		}

		public override void RunConnectionInitialization(IDbConnection conn)
		{
			using(IDbCommand cmd = conn.CreateCommand())
			{
				// Runs once for each connection handed in, setting ARITHABORT for that session.
				cmd.CommandText = "SET ARITHABORT ON";
				cmd.ExecuteNonQuery();
                cmd.Dispose();
			}
		}

		public override SqlDbFeatures GetSupportedFeatures()
		{
			return features;
		}

		public override string GetConnectionStringSafe()
		{
            // The masked password comes from the same source GetConnectionString uses: the
            // override settings when OverrideDefaults is set, otherwise the adapter's own
            // Password.
            string password = this.Password;
            if (this.userSettings.OverrideDefaults) password = this.userSettings.Password;

            // Every occurrence of the password text is replaced, so password "s3" turns
            // "...;password=s3" into "...;password=******"; a null or empty password skips
            // Replace, which rejects an empty search string.
            string ret = string.IsNullOrEmpty(password) ? 
                this.GetConnectionString() : 
                this.GetConnectionString().Replace(password, "******");
            return ret;
        }


		public override string GetConnectionString()
		{
            return GetConnectionString(true);
		}


        /// <summary>
        /// A fresh string is built whenever the cache is empty or the database is to be left out;
        /// only the form with the database is cached, so the server-only form used by
        /// TryCreateDatabase is rebuilt on each call.
        /// </summary>
        public string GetConnectionString(bool includeDatabase)
        {
            if (cache_connectionString == null || !includeDatabase)
            {
                string _database = this.Database;
                string _server = this.Server;
                string _userID = this.UserID;
                string _password = this.Password;
                bool useExistingLogin = this.UseExistingLogin;

                if (this.userSettings.OverrideDefaults)
                {
                    _database = userSettings.Database;
                    _server = userSettings.Server;
                    _userID = userSettings.UserID;
                    _password = userSettings.Password;
                    useExistingLogin = userSettings.UseExistingLogin;
                }

                // An existing login clears the user id, so the branch below emits
                // Trusted_Connection and writes no password.
                if (useExistingLogin)
                {
                    _userID = null;
                }

                // With server "srv", database "app", user "u" and password "p" the result is
                // Server=srv;Database=app;User ID=u;password=p; with an empty user it ends in
                // ;Trusted_Connection=True instead.
                string ret = "Server=" + _server;
                if (includeDatabase) ret += ";Database=" + _database;
                if (!String.IsNullOrEmpty(_userID))
                {
                    ret += ";User ID=" + _userID + ";password=" + _password;
                }
                else
                {
                    ret += ";Trusted_Connection=True";
                }

                if (includeDatabase) cache_connectionString = ret;

                return ret;
            }
            else
            {
                return cache_connectionString;
            }
        }

		public override void RunPostDeleteSQL(IDbConnection conn, string strPath, ComplexType ctype)
		{
		}

		public override IDbConnection CreateConnection(string connection)
		{
			return new SqlConnection(connection);
		}


		public override IDbCommand CreateCommand(string cmdText, IDbConnection conn)
		{
			return (IDbCommand)new SqlCommand(cmdText, (SqlConnection)conn);
		}

		public override IDbCommand CreateCommand(string cmdText, IDbConnection conn, IDbTransaction txn)
		{
			return (IDbCommand)new SqlCommand(cmdText, (SqlConnection)conn, (SqlTransaction)txn);
		}

		public override IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType)
		{
			return (IDbDataParameter) new SqlParameter(p, sqlDbType);
		}

		public override void TryCreateDatabase()
		{
			// Connects without a Database part, since the target database may not exist yet.
			string connString = GetConnectionString(false);

			IDbConnection conn = this.CreateConnection(connString);

			// A failure to open propagates; only errors from the create command below are
			// swallowed, and the connection is closed in both cases.
			conn.Open();

			try
			{
				// The name is tested through the @name parameter and bracket-quoted in the create
				// with each ] doubled, so a]b becomes [a]]b].
				string GenerateDbCreate = "if not exists(select * from sys.databases where name = @name) create database [" + Database.Replace("]", "]]") + "]";

				using (IDbCommand cmd = this.CreateCommand(GenerateDbCreate, conn))
				{
					IDbDataParameter nameParam = this.CreateSqlParameter("@name", SqlDbType.NVarChar);
					nameParam.Value = (object)Database ?? DBNull.Value;
					cmd.Parameters.Add(nameParam);
					// Gives the create 120 seconds instead of the 30-second command default.
					cmd.CommandTimeout = 120;
					LogCommand(cmd);
					cmd.ExecuteNonQuery();
				}
			}
			catch
			{
			}

			conn.Close();
		}

		public override string GetReseedSql(string tableName,int recID)
		{
			// For table T and 5 this gives dbcc checkident (T, reseed, 5); the table name is
			// placed as given, without brackets.
			return string.Format("dbcc checkident ({0}, reseed, {1})", tableName, recID);
		}

		internal override string SetUpTable(SqlDbAdmin.TableDef tdef)
		{
			return null;
		}

		// INSERT
		private void ConstructInsertSql(CPathExpression path,
									    IDataSourceNode node,
									    ComplexType ctype,
									    StringBuilder str,
									    out List<IDbDataParameter> parameters,
									    out string sqlJoin)
		{
			string eleName;
			string strParentFieldEq;
			string sqlFrom;
			string pidQry;
			ComplexType parentCT = null;

			// Produces the parent query pidQry along with the element name, parent field equality
			// and from value that ConstructInsertRecordSql consumes.
			ConstructParentSelectSql(path, node, out eleName, out strParentFieldEq, out sqlFrom, out pidQry, out parentCT);

			// The parent id is resolved once into @pid, so the record SQL refers to it by name.
			str.Append(String.Format("declare @pid int; set @pid = ({0}); ", pidQry));

			string pid = "@pid";
			// The last argument is null here, whereas the SQL CE adapter passes a table whose
			// entries it runs as separate scalar queries.
			parameters = ConstructInsertRecordSql(path,
													node,
													ctype,
													str,
													eleName,
													ref strParentFieldEq,
													sqlFrom,
													ref pid,
													null,
															null);

			str.Append(";");

			sqlJoin = str.ToString();

			// Path-index statements join the same batch, and CreatePathIndexInsertSql receives the
			// parameter list so one command carries both parts.
			sqlJoin += CreatePathIndexInsertSql(path, node, parameters);
		}

		protected override IDbConnection ProcessUpdateDbOperation(CPathExpression path,
										   IDataSourceNode node,
										   string[] ignoreWarnings,
										   IDbConnection conn,
										   ComplexType ctype)
		{

			ArrayList columns;
			List<IDbDataParameter> parameters;
			string sql;

			sql = ConstructUpdateSql(path, node, ctype, out columns, out parameters, null);

			// With no changed columns nothing runs and the caller's connection is returned as
			// passed; otherwise a new connection from NewConnection replaces it and is returned.
			if (columns.Count > 0)
			{
				conn = NewConnection();

				using (IDbCommand cmd = CreateCommand(sql, conn, GetCurrentTxn()))
				{
					foreach (IDbDataParameter p in parameters)
					{
						cmd.Parameters.Add(p);
					}

					LogCommand(cmd);

					// The transaction is logged before the command runs, so an update that then
					// fails has still been logged.
					LogTransaction(Helper.TransactionOperations.Update, path, node, false, ctype.Name, ignoreWarnings);

					cmd.ExecuteNonQuery();
				}
			}

			return conn;
		}

        public override void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, ComplexType ctype)
		{
			StringBuilder sql = new StringBuilder();
			List<IDbDataParameter> parameters;
			string sqlJoin;

			ConstructInsertSql(path, node, ctype, sql, out parameters, out sqlJoin);
			IDbConnection conn = null;
			
			// The connection is closed in finally even if creating the command fails; failures of
			// the insert itself go to HandleException with the SQL and parameters.
			try
			{
				conn = NewConnection();

				using (IDbCommand cmd = CreateCommand(sqlJoin, conn, GetCurrentTxn()))
				{
					foreach (IDbDataParameter p in parameters)
					{
						cmd.Parameters.Add(p);
					}

					LogCommand(cmd);

					try
					{
						// Logs under the node's schema element name, whereas the update path logs
						// ctype.Name.
						LogTransaction(Helper.TransactionOperations.Insert, path, node, deep, ((IProvidesSchema)node).SchemaElementName, ignoreWarnings);
                        cmd.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						HandleException(sqlJoin, parameters, path, ex);
					}
				}
			}
			finally
			{
				if (conn != null) CloseConn(conn);
			}
		}
	}
}
