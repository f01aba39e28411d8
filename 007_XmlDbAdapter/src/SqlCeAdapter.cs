/*
 * Adapts the shared base SQL adapter to a SQL Server Compact file database named data.sdf in the
 * host's application path, with every optional capability flag turned off. Because the engine
 * lacks SQL variables and batched statements, writes are split into steps. Parent ids and
 * subqueries are resolved with separate scalar queries whose results become BigInt parameters.
 * Path-index statements run one at a time after the new record's identity is read back. Identity
 * seeds are reset to the current maximum plus one after deletes and when an insert hits native
 * error 25016. Engine errors are mapped to duplicate-key or deadlock exceptions for callers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data.SqlTypes;
using System.Data.SqlServerCe;
using System.Data;
using System.IO;
using ZenriNex;
using static ZenriNex.Schema;
using Radeo.Utilities;
using static ZenriNex.Utility;

namespace XmlDbAdapter
{
    [Serializable]
	public class SqlCeAdapter : BaseSqlAdapter
	{
		/// <summary>
		/// Full path of the database file; set by RunInitialization and read by GetConnectionString
		/// and TryCreateDatabase, so it has to be set before either runs.
		/// </summary>
		public string FileName;
		SqlDbFeatures features = new SqlDbFeatures();

		public SqlCeAdapter()
		{
			// Configure SQL CE features

			features.SupportsCaseInSelect = false;
			features.RequiresServer = false;

			features.SupportsTimeout = false;
			features.SupportsArithAbort = false;
			features.SupportsBatchedQueries = false;
			features.SupportsClusteredIndexes = false;
			features.SupportsForeignKeys = false;
			features.SupportsSqlVariables = false;
			features.SupportsHasRows = false;
			features.SupportsDeepQuery = false;
			features.SupportsScalarSubQueries = false;

			features.SQLFlavor = SQLFlavors.SQLCE;
		}

		protected override void RunInitialization(IQueryEngineHost ws)
		{
			// Places the file as data.sdf under the host's application path.
			FileName = System.IO.Path.Combine(ws.GetAppPath(), "data.sdf");
		}
        public override string GetConnectionStringSafe()
        {
            // Returned unmasked because the string carries only the file path and lock timeout, no
            // credentials.
            return GetConnectionString();
        }
		public override string GetConnectionString()
		{
			// The path is wrapped in double quotes so spaces in it survive; a wait beyond the lock
			// timeout surfaces as SqlCeLockTimeoutException, which the write paths below map to
			// CelDeadlockException.
			string ret =  "datasource=\"" + FileName + "\";default lock timeout=10000";
			return ret;
		}

		public override SqlDbFeatures GetSupportedFeatures()
		{
			return features;
		}

		public override void RunConnectionInitialization(IDbConnection conn)
		{ }

		public override IDbConnection CreateConnection(string connection)
		{
			return new SqlCeConnection(connection);
		}

		public override IDbCommand CreateCommand(string cmdText, IDbConnection conn)
		{
			return (IDbCommand) new SqlCeCommand(cmdText, (SqlCeConnection)conn);
		}

		public override IDbCommand CreateCommand(string cmdText, IDbConnection conn, IDbTransaction txn)
		{
			return (IDbCommand) new SqlCeCommand(cmdText, (SqlCeConnection)conn, (SqlCeTransaction)txn);
		}

		public override IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType)
		{
			return (IDbDataParameter) new SqlCeParameter(p, sqlDbType);
		}


		public override string SqlTop(int  num)
		{
			// For 10 this yields "TOP (10)", the parenthesized form.
			return "TOP (" + num.ToString() + ")";
		}


		internal override string SetUpTable(SqlDbAdmin.TableDef tdef)
		{
			return null;
		}

		public override void RunPostDeleteSQL(IDbConnection conn, string strPath, ComplexType ctype)
		{
            // The lock keeps concurrent calls on this adapter from interleaving the read of the
            // maximum with the identity reset.
            lock (this)
            {
                string tableName = GetTableName(ctype.Name);

				CorrectIdentity(conn, tableName, RecIDField);
                // The companion __PX table gets its ID identity corrected the same way.
                CorrectIdentity(conn, tableName + "__PX", "ID");
            }
		}

        public override string GetReseedSql(string tableName, int recID)
        {
            // Always targets the _RecID column; for table T and 7 it gives alter table [T] alter
            // column [_RecID] identity (7, 1), so the next value is 7 with step 1.
            return "alter table [" + tableName
                    + "] alter column [_RecID] identity (" + recID.ToString() + ", 1)";
        }

		private void CorrectIdentity(IDbConnection conn, string tableName, string field)
		{
			IDbCommand cmd = CreateCommand("select max([" + field + "]) from [" + tableName + "]", conn, GetCurrentTxn());
			
			// An empty table yields DBNull and leaves the identity untouched.
			object maxValue = cmd.ExecuteScalar();

			if (maxValue != DBNull.Value)
			{
				// A maximum of 41 reseeds the column at 42, so the next insert does not reuse an
				// existing value.
				long recID = (long) Convert.ChangeType(maxValue, typeof(long));
				cmd.CommandText = "alter table [" + tableName
					+ "] alter column [" + field + "] identity ("
					+ (recID + 1).ToString() + ", 1)";
				cmd.ExecuteNonQuery();
			}
		}

		public override void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, ComplexType ctype)
		{

			bool retry = false;  // If a transaction deadlock occurs we will need to retry the operation
			do
			{
				retry = false;
				try
				{
					StringBuilder sb = new StringBuilder();

					string eleName;
					string strParentFieldEq;
					string sqlFrom;
					string pidQry;
					ComplexType parentCT = null;

					ConstructParentSelectSql(path, node, out eleName, out strParentFieldEq, out sqlFrom, out pidQry, out parentCT);

					// When the element sits in a parent field allowing one occurrence, a snapshot
					// query at the target path must come back empty, or the insert is refused
					// before any SQL runs.
					if (eleName != null && parentCT.FindField(sqlFrom).MaxOccurs == 1) // if parent is a single complexcomplex type
					{
						// check for duplicates
						IDataSourceNode testnode = this.host.RunSnapshotQueryNode(StartSession(), path, new FieldReference[0]);
						if (testnode != null) throw new ApplicationException("A record already exists at this location");
					}

					string pid = "-1";
					Hashtable record;
					// A pidQry of "-1" means there is no parent query; otherwise its NODERECID
					// becomes the literal pid, an empty record is an error, and a null result
					// leaves pid at -1.
					if (pidQry != "-1")
					{
						record = RunSqlGet(pidQry, new object[] { });
						if (record != null && record.Count == 0) throw new ApplicationException("The parent record cannot be found or is not accessible");
						pid = (record==null) ? "-1" : record["NODERECID"].ToString();
					}

					// Filled by the record builder with subqueries keyed by parameter name; each
					// is run below as its own scalar query.
					Hashtable variables = new Hashtable();
					List<IDbDataParameter> parameterList = ConstructInsertRecordSql(path,
																					node,
																					ctype,
																					sb,
																					eleName,
																					ref strParentFieldEq,
																					sqlFrom,
																					ref pid,
																					null,
																					variables);

					IDbConnection conn = NewConnection();
					try
					{
						using (IDbCommand cmd = CreateCommand(sb.ToString(), conn, GetCurrentTxn()))
						{
							if (variables.Count > 0)
							{
								foreach (DictionaryEntry  entr in variables)
								{
									cmd.CommandText = entr.Value.ToString();
									IDbDataParameter v = CreateSqlParameter(entr.Key.ToString(), SqlDbType.BigInt);
									// Each subquery runs on the same command before the insert
									// text is set, and its value becomes a BigInt parameter.
									object value = cmd.ExecuteScalar();
                                    // ExecuteScalar gives null when no row comes back.
                                    if (value == null)
                                    {
                                        v.Value = -1; // Subquery can't find parent
                                    }
                                    else
                                    {
                                        v.Value = value;
                                    }

									parameterList.Add(v);
								}
							}

							// Restores the insert text after the subqueries overwrote it.
							cmd.CommandText = sb.ToString();

							foreach (IDbDataParameter param in parameterList)
							{
								cmd.Parameters.Add(param);
							}

							try
							{
								cmd.ExecuteNonQuery();
							}
							catch (Exception ex)
							{
								// Native error 25016 is treated as a possibly stale identity seed.
								// On a first attempt, _RecID is reseeded from the table's maximum
								// and CelDeadlockException is thrown, which the outer catch passes
								// on unchanged. During a retry the error is rethrown, and the
								// outer catch reports a duplicate key.
								if (ex is SqlCeException && ((SqlCeException)ex).NativeError == 25016)
								{
									// SQL CE bug workaround
									// Be sure main identity value is being used, query and correct if neccessary

									// If we are running within a retry, don't excute the code again
									if (!Radeo.Utilities.Utility.ActionSender.InDeadlockRetry)
									{
										// The reseed uses a separate connection outside the
										// current transaction.
										using (IDbConnection conn2 = NewConnection())
										{
											// Lock it down tight for a very short time (SQL CE doesn't support S and X 
											// Table lock, however this is a global lock anyway 

                                            lock (this)
                                            {
                                                IDbCommand cmd2 = CreateCommand("select max([_RecID]) from [" + GetTableName(ctype.Name) + "]", conn2, null);
                                                long recID = (long)Convert.ChangeType(cmd2.ExecuteScalar(), typeof(long));
                                                cmd2.CommandText = "alter table [" + GetTableName(ctype.Name)
                                                        + "] alter column [_RecID] identity ("
                                                        + (recID + 1).ToString() + ", 1)";
                                                cmd2.ExecuteNonQuery();
                                            }
											throw new CelDeadlockException("Attempting a transaction retry for SQL CE bug workaround");
										}
									}
									else
									{
										// Continue with the excepption
										throw;
									}
								}
								else
								{
									throw;
								}
							}

							// Need to save this node's rec id so we can insert paths
							cmd.CommandText = "select @@identity";
							// @@identity returns the identity just generated, which path-index
							// rows need as the node parameter.
							long nodeRecID = (long) Convert.ChangeType(cmd.ExecuteScalar(), typeof(long));
							cmd.Parameters.Clear();

							// The insert's parameters are dropped so only path-index parameters
							// and node are bound from here on.
							parameterList.Clear();
							string sqlJoin = CreatePathIndexInsertSql(path, node, parameterList);

							IDbDataParameter p = CreateSqlParameter("node", SqlDbType.Int);
							p.Value = nodeRecID;
							parameterList.Add(p);

							foreach (IDbDataParameter  pl in parameterList)
							{
								cmd.Parameters.Add(pl);
							}

							// The path-index SQL is split on semicolons and each non-empty
							// statement runs alone, with the whole parameter set bound to every
							// one.
							foreach (string s in sqlJoin.Split(';'))
							{
								if (s != "")
								{
                                    cmd.CommandText = s;
                                    cmd.ExecuteNonQuery();
								}
							}

							// Both logs run only after every statement succeeded; at this point
							// cmd holds the last statement executed.
							LogCommand(cmd);
							LogTransaction(Helper.TransactionOperations.Insert, path, node, false, ctype.Name, ignoreWarnings);

						}
					}
					finally
					{
						// The connection is closed before the outer catch maps any error.
						if (conn != null) CloseConn(conn);
					}
				}
				catch (Exception ex)
				{
					// A 25016 error reaching here becomes DuplicateKeyException and a lock timeout
					// becomes CelDeadlockException; anything else, including the
					// CelDeadlockException thrown above, is rethrown as is.
					if (ex is SqlCeException && ((SqlCeException)ex).NativeError == 25016)
					{
						if (ctype != null) host.DebugTrace("SqlCE", "Duplicate for type " + ctype.Name + " at path " + path);
						throw new Helper.DuplicateKeyException("A record with that value already exists");
					}
					else if (ex is SqlCeLockTimeoutException)
					{
						throw new CelDeadlockException("Timeout occurred waiting for lock, possible deadlock situation");
					}
					else
					{
						throw;
					}
				}

			} while (retry);
		}

        protected override IDbConnection ProcessUpdateDbOperation(CPathExpression path,
									   IDataSourceNode node,
									   string[] ignoreWarnings,
									   IDbConnection conn,
									   ComplexType ctype)
		{
			try
			{
                ArrayList columns;
                List<IDbDataParameter> parameters;
                Hashtable subQueries = new Hashtable();
                // Subqueries from the update builder are collected keyed by parameter name and run
                // separately below.
                string sqlQuery = ConstructUpdateSql(path, node, ctype, out columns, out parameters, subQueries);

				// A new connection is taken even when no columns changed, and it is returned in
				// both cases.
				conn = NewConnection();

				if (columns.Count > 0)
				{
                    using (IDbCommand otherCmd = CreateCommand("", conn, GetCurrentTxn()))
					{
						if (subQueries.Count > 0)
						{
							foreach (DictionaryEntry  entr in subQueries)
							{
								otherCmd.CommandText = entr.Value.ToString();
								IDbDataParameter v = CreateSqlParameter(entr.Key.ToString(), SqlDbType.BigInt);
								// Each subquery value is bound as a BigInt parameter; when no row
								// comes back the null becomes DBNull, setting the column to SQL
								// NULL.
								v.Value = otherCmd.ExecuteScalar();
								if (v.Value == null)
								{
									v.Value = DBNull.Value;
								}
								parameters.Add(v);
							}
						}

                        using (IDbCommand cmd = CreateCommand(sqlQuery, conn, GetCurrentTxn()))
                        {
                            foreach (IDbDataParameter p in parameters)
                            {
                                cmd.Parameters.Add(p);
                            }

                            LogCommand(cmd);

                            // Logged before execution, whereas the insert path here logs only
                            // after success.
                            LogTransaction(Helper.TransactionOperations.Update, path, node, false, ctype.Name, ignoreWarnings);

                            cmd.ExecuteNonQuery();
                        }
					}
				}

                return conn;
			}
			catch (Exception ex)
			{
				// Same mapping as inserts: 25016 to DuplicateKeyException, lock timeout to
				// CelDeadlockException.
				if (ex is SqlCeException && ((SqlCeException)ex).NativeError == 25016)
				{
					throw new Helper.DuplicateKeyException("A record with that value already exists");
				}
				else if (ex is SqlCeLockTimeoutException)
				{
					throw new CelDeadlockException("Timeout occurred waiting for lock, possible deadlock situation");
				}

				throw;
			}
		}

		public override void TryCreateDatabase()
		{
			// Only a missing file triggers creation; an existing file is left as it is.
			if (!File.Exists(this.FileName))
			{
                try
                {
                    SqlCeConnection conn = new SqlCeConnection(this.GetConnectionString());
                    using (SqlCeEngine sqlCE = new SqlCeEngine(this.GetConnectionString()))
                    {
                        // CreateDatabase writes the new file; the open and close that follow check
                        // that it accepts a connection.
                        sqlCE.CreateDatabase();
                    }
                    conn.Open();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown with the file path and the original error as the
                    // inner exception.
                    throw new ApplicationException("Unable to create SQL CE database at '" + this.FileName + "': " + ex.Message, ex);
                }
			}
		}
	}
}
