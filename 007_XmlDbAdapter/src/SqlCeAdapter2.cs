/*
 * Adapts the shared relational base adapter to a SQL Server Compact file stored as data_ce.sdf
 * under the host's application path. Its feature set has every capability flag switched off, and
 * it uses SqlServerCe connections, commands and parameters. Because an identity seed here can fall
 * behind the data, the adapter resets it to one past the current maximum _RecID after deletes and
 * after a duplicate-key failure on insert. Insert and update translate engine errors into the
 * adapter's exception types: native error 25016 becomes DuplicateKeyException and a lock timeout
 * becomes CelDeadlockException. RunInitialization must set FileName before any connection string
 * is built or the database is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using ZenriNex;
using System.IO;
using System.Threading;
using static Radeo.Utilities.Utility;
using static XmlDbAdapter.Helper;
using System.Security.Cryptography;
using System.Data.Common;

using static ZenriNex.Utility;

namespace XmlDbAdapter
{
	[Serializable()]
    public class SqlCeAdapter2 : BaseSqlAdapter2
	{
        /// <summary>
        /// Full path of the .sdf file. It is null until RunInitialization sets it, and
        /// GetConnectionString and TryCreateDatabase both read it.
        /// </summary>
        public string FileName;
        SqlDbFeatures features = new SqlDbFeatures();

        public SqlCeAdapter2()
            : base()
		{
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
            features.SupportsVarCharMax = false;

			features.SQLFlavor = SQLFlavors.SQLCE;
		}

        protected override void RunInitialization(IQueryEngineHost ws)
        {
            this.FileName = System.IO.Path.Combine(ws.GetAppPath(), "data_ce.sdf");
        }

        /// <summary>
        /// The connection string holds only a file path and a lock timeout, with no password, so it
        /// needs no masking.
        /// </summary>
        public override string GetConnectionStringSafe()
        {
            return GetConnectionString();
        }

        public override string GetConnectionString()
        {
            // Quotes the path so that spaces in it stay inside the datasource value; a default
            // lock timeout of 10000 is applied to every connection.
            string constr = "datasource=\"" + this.FileName + "\";default lock timeout=10000";
            return constr;
        }

	public override SqlDbFeatures GetSupportedFeatures()
	{
		return features;
	}

        public override void RunConnectionInitialization(IDbConnection conn)
        {
        }
        
        public override IDbConnection CreateConnection(string connection)
        {
            return new SqlCeConnection(connection);
        }

        public override IDbCommand CreateCommand(string cmdText, IDbConnection conn)
        {
            return new SqlCeCommand(cmdText, (SqlCeConnection)conn);
        }
         
        public override IDbCommand CreateCommand(string cmdText, IDbConnection conn, IDbTransaction txn)
        {
            return new SqlCeCommand(cmdText, (SqlCeConnection)conn, (SqlCeTransaction)txn);
        }

        public override IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType)
        {
            return new SqlCeParameter(p, sqlDbType);
        }

        public override string SqlTop(int num)
        {
            // Puts the row count in parentheses, e.g. SqlTop(10) gives "TOP (10)", where the SQL
            // Server adapter writes "TOP 10".
            return "TOP (" + num.ToString() + ")";
        }

        internal override string SetUpTable(SqlDbAdmin2.TableDef tdef)
        {
            return null;
        }

        /// <summary>
        /// Runs after a delete under a lock on the adapter, so two threads cannot reseed the same
        /// table's identity at the same time.
        /// </summary>
        public override void RunPostDeleteSQL(IDbConnection conn, string strPath, Schema.ComplexType ctype)
        {
            lock (this)
            {
                string tableName = this.GetTableName(ctype.Name);
                CorrectIdentity(conn, tableName, RecIDField);
            }
        }


        public override string GetReseedSql(string tableName, int recID)
        {
            // Always targets the [_RecID] column, whatever the reseed is for; e.g. table T and
            // recID 5 give an identity starting at 5 with step 1.
            return "alter table [" + tableName + "] alter column [_RecID] identity (" + recID.ToString() + ", 1)";
        }


        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads the column's current maximum inside the current transaction and restarts the
        /// identity just past it, e.g. a maximum of 41 gives identity (42, 1). For an empty table
        /// the maximum is DBNull and the seed is left as it is.
        /// </summary>
        private void CorrectIdentity(IDbConnection conn, string tableName, string field)
        {
            IDbCommand newComm = CreateCommand("select max([" + field +"]) from [" + tableName + "]", conn, GetCurrentTxn());
            object obj = newComm.ExecuteScalar();
            if (obj != System.DBNull.Value)
            {
                long recID = (long)Convert.ChangeType(obj, typeof(long));
                newComm.CommandText = "alter table [" + tableName + "] alter column [" + field + "] identity (" + (recID + 1).ToString() + ", 1)";
                newComm.ExecuteNonQuery();
            }
        }

        public override void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, Schema.ComplexType ctype)
		{
            bool retry = false;
            bool dupFound = false;

            do
            {
                retry = false;
                try
                {
                    StringBuilder strBuilder = new StringBuilder();

                    string tableName = ((IProvidesSchema)node).Schema.Root.Name;
                    string recID = null;
                    string parentRecID = null;
                    Schema.ComplexType parentType = ((IProvidesSchema)node).Schema.Root;
                    Schema.ElementField parentEF;
                    List<Schema.ElementField> list = new List<Schema.ElementField>();
                    path.GetCType(((IProvidesSchema)node).Schema, out parentEF, list);
                    parentEF = list[list.Count - 1];
                    if (list.Count > 1)
                    {
                        tableName = list[list.Count - 1].Parent.Name;
                        parentType = list[list.Count - 1].Parent;
                        parentRecID = list[list.Count - 1].Name;
                    }
                    else
                        parentRecID = path.GetLastPathItem().Name;

                    // When the target field may occur only once, a snapshot query is run on the
                    // path before inserting, and any existing node there stops the insert with an
                    // ApplicationException.
                    if (tableName != null && parentType.FindField(parentRecID).MaxOccurs == 1)
                    {
                        IDataSourceNode result = this.host.RunSnapshotQueryNode(StartSession(), path, new FieldReference[0]);
                        if (result != null)
                        {
                            throw new ApplicationException("A record already exists at this location");
                        }
                    }

                    string parentIDValue = null;
                    if (path.Path.Length > 1)
                    {
                        // We need to take the ID of the second last element, as the edit refers to the last element (i.e /customers/1)
                        parentIDValue = " cast('" + EscapeSqlLiteral(path.Path[path.Path.Length - 2].GetIDPredicate()) + "' as uniqueidentifier)";
                    }
                    else
                        parentIDValue = " cast('" + Guid.Empty.ToString() + "' as uniqueidentifier)";

                    Hashtable parameterHash = new Hashtable();
                    bool hasRecIDOverride = false;
                    // Passing parameterHash lets the base builder record extra SQL-derived values.
                    // The insert path only creates the table and passes it in, while the update
                    // path runs its entries.
                    List<IDbDataParameter> parameters = ConstructInsertRecordSql(path, node, ctype, strBuilder, tableName, ref recID, parentRecID, parentIDValue,
                        ref hasRecIDOverride, parameterHash);

                    IDbConnection conn = null;
                    try
                    {
                        conn = NewConnection();

                        IDbCommand comm = null;
                        try
                        {
                            comm = CreateCommand(strBuilder.ToString(), conn, GetCurrentTxn());
                            // Per the code's own comment in the catch below, native error 25016
                            // marks a primary key violation.
                            comm.CommandText = strBuilder.ToString();                          

                            foreach (IDbDataParameter param in parameters)
                                comm.Parameters.Add(param);                      

                            try
                            {
                                comm.ExecuteNonQuery();
                            }
                            catch(Exception e) { 
                                // A duplicate key outside a deadlock retry reseeds _RecID on a
                                // separate connection with no transaction, so the seed change does
                                // not depend on the failing transaction. It then throws
                                // CelDeadlockException, which the outer catch rethrows unchanged.
                                // Inside a deadlock retry the original error is rethrown, and the
                                // outer catch turns it into DuplicateKeyException.
                                if(e is SqlCeException && ((SqlCeException)e).NativeError == 25016 && !Radeo.Utilities.Utility.ActionSender.InDeadlockRetry)
                                    using (IDbConnection conn2 = NewConnection()) {
                                        dupFound = true;
                                        lock (this)
                                        {
                                            IDbCommand comm2 = CreateCommand("select max([_RecID]) from [" + this.GetTableName(ctype.Name) + "]", conn2, null);
                                            long recID2 = (long)Convert.ChangeType(comm2.ExecuteScalar(), typeof(long));
                                            comm2.CommandText = "alter table [" + this.GetTableName(ctype.Name) + "] alter column [_RecID] identity (" + (recID2 + 1).ToString() + ", 1)";
                                            comm2.ExecuteNonQuery();
                                        }

                                        throw new ZenriNex.Utility.CelDeadlockException("A record with the same value already exists");
                                    }
                                throw;
                            }

                            // The command and the transaction are logged only after
                            // ExecuteNonQuery succeeds, so a failed insert leaves no log entry
                            // here.
                            LogCommand(comm);
                            LogTransaction(TransactionOperations.Insert, path, node, false, ctype.Name, ignoreWarnings);
                        }
                        finally
                        {
                            if (comm != null)
                                comm.Dispose();
                        }
                    }
                    finally
                    {
                        if (conn != null)
                            CloseConn(conn);
                    }
               }
#pragma warning disable 168
                catch (Exception e)
                {
                    // Translates errors from anywhere in the attempt. A 25016 error becomes
                    // DuplicateKeyException, with a debug trace naming the type when ctype is set.
                    // A lock timeout becomes CelDeadlockException, and every other exception
                    // passes through unchanged.
                    if (e is SqlCeException && ((SqlCeException)e).NativeError == 25016)
                    {
                        // A violation of the primary key was caucht
                        if (ctype != null) 
                            this.host.DebugTrace("SqlCE", "Duplicate for type " + ctype.Name + " at path " + path);
                        throw new Helper.DuplicateKeyException("A record with that value already exists");
                    }
                    else if (e is SqlCeLockTimeoutException)
                    {
                        throw new ZenriNex.Utility.CelDeadlockException("Timeout occurred waiting for lock, possible deadlock situation");
                    }
#pragma warning restore 168
                    else
                        throw;
                }
            }
            while (retry);
		}

        protected override IDbConnection ProcessUpdateDbOperation(CPathExpression path, IDataSourceNode node, string[] ignoreWarnings, IDbConnection conn, Schema.ComplexType ctype)
        {
            try
            {
                System.Collections.ArrayList warnings;
                List<IDbDataParameter> parameters;
                Hashtable parameterHash = new Hashtable();
                string str = ConstructUpdateSql(path, node, ctype, out warnings, out parameters, parameterHash);

                // A new connection is always opened and returned, even when no statement runs, so
                // it replaces the conn the caller passed in.
                conn = NewConnection();

                if (warnings.Count > 0)
                {
                    IDbCommand sqlcmd = CreateCommand("", conn, GetCurrentTxn());
                    // Each entry maps a parameter name to SQL text. That text is run as a scalar
                    // query, and its result becomes a BigInt parameter for the update; a query
                    // that returns no row yields null, which is stored as DBNull.
                    if (parameterHash.Count > 0)
                    {
                        foreach (DictionaryEntry de in parameterHash)
                        {
                            sqlcmd.CommandText = de.Value.ToString();
                            IDbDataParameter idparam = CreateSqlParameter(de.Key.ToString(), SqlDbType.BigInt);
                            idparam.Value = sqlcmd.ExecuteScalar();
                            if (idparam.Value == null)
                                idparam.Value = System.DBNull.Value;
                            parameters.Add(idparam);
                        }
                    }

                    using (IDbCommand sqlcmd1 = CreateCommand(str, conn, GetCurrentTxn()))
                    {
                        foreach (IDbDataParameter param in parameters)
                            sqlcmd1.Parameters.Add(param);
                        LogCommand(sqlcmd1);
                        LogTransaction(TransactionOperations.Update, path, node, false, ctype.Name, ignoreWarnings);
                        sqlcmd1.ExecuteNonQuery();
                    }
                }
                return conn;
            }
#pragma warning disable 168
            catch (Exception e)
            {
                // Uses the same translation as the insert path: a 25016 error becomes
                // DuplicateKeyException and a lock timeout becomes CelDeadlockException.
                if (e is SqlCeException && ((SqlCeException)e).NativeError == 25016)
                {
                    // A violation of the primary key was caucht
                    throw new Helper.DuplicateKeyException("A record with that value already exists");
                }
                else if (e is SqlCeLockTimeoutException)
                {
                    throw new ZenriNex.Utility.CelDeadlockException("Timeout occurred waiting for lock, possible deadlock situation");
                }
#pragma warning restore 168
                else
                    throw;
            }

        }

        public override void TryCreateDatabase()
        {
            // Does nothing when the .sdf file already exists, so it can be called on every
            // start-up.
            if (!System.IO.File.Exists(this.FileName))
            {
                try
                {
                    SqlCeConnection conn = new SqlCeConnection(this.GetConnectionString());
                    using (SqlCeEngine sqlCeEngine = new SqlCeEngine(this.GetConnectionString()))
                        sqlCeEngine.CreateDatabase();
                    // Opening and closing a connection right after creation confirms the new file
                    // is usable; any failure is rethrown as ApplicationException with the file
                    // path and the original error inside.
                    conn.Open();
                    
                    conn.Close();
                }
                catch (Exception e)
                {
                    throw new ApplicationException("Unable to create SQL CE database at '" + this.FileName + "': " + e.Message, e);
                }
            }
        }
	}
}
