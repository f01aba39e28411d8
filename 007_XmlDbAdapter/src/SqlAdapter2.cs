/*
 * Adapts the shared relational base adapter to SQL Server by supplying SqlClient connections,
 * commands and parameters, T-SQL fragments and a feature set with every capability flag switched
 * on. The connection string is built from the adapter's own settings or from user overrides, with
 * the database name prefixed by the account name when hosted, and the full string is cached.
 * Inserts and updates ask the base class to build the SQL and parameters, then run them on a fresh
 * connection inside the current transaction. Command errors go to HandleException, and the insert
 * path closes its connection afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ZenriNex;
using System.IO;
using static Radeo.Utilities.Utility;
using static XmlDbAdapter.Helper;
using System.Security.Cryptography;
using System.Data.Common;

using static ZenriNex.Utility;

namespace XmlDbAdapter
{
	[Serializable()]
    public class SqlAdapter2 : BaseSqlAdapter2
    {
        /// <summary>
        /// Holds the last connection string built with a database name; null until the first such
        /// build, and never cleared in this class.
        /// </summary>
        private string cache_connectionString;

        public SqlAdapter2()
            : base()
        {
            cache_connectionString = null;
            
            // The field initializer for features runs before this constructor body, so the object
            // already exists when these flags are set.
            features.SupportsCaseInSelect = true;
            features.RequiresServer = true;
            features.SupportsTimeout = true;
            features.SupportsArithAbort = true;
            features.SupportsBatchedQueries = true;
            features.SupportsClusteredIndexes = true;
            features.SupportsForeignKeys = true;
            features.SupportsSqlVariables = true;
            features.SupportsHasRows = true;
            features.SupportsDeepQuery = true;
            features.SupportsScalarSubQueries = true;
            features.SupportsVarCharMax = true;

            features.SQLFlavor = SQLFlavors.SQLServer;
        }

        public override string SqlTop(int num) { return "TOP " + num.ToString(); }

        public override void RunConnectionInitialization(IDbConnection conn)
        {
            using (IDbCommand comm = conn.CreateCommand())
            {
                // Runs once per connection so that every later command on it uses ARITHABORT ON.
                comm.CommandText = "SET ARITHABORT ON";
                comm.ExecuteNonQuery();
                comm.Dispose();
            }
        }

        SqlDbFeatures features = new SqlDbFeatures();

        public override SqlDbFeatures GetSupportedFeatures()
        {
            return features;
        }

        /// <summary>
        /// Masks the effective password (override or default, the same choice GetConnectionString
        /// makes) by replacing its text in the full string with asterisks; with an empty or null
        /// password the string is returned unchanged.
        /// </summary>
        public override string GetConnectionStringSafe()
        {
            string pass = this.Password;
            if (userSettings.OverrideDefaults)
            {
                pass = userSettings.Password;
            }

            string retVal = (string.IsNullOrEmpty(pass)) ? GetConnectionString() : GetConnectionString().Replace(pass, "******");
            return retVal;
        }

        public override string GetConnectionString()
        {
            return GetConnectionString(true);
        }

        /// <summary>
        /// When the host runs as a hosted account, each database name is prefixed, e.g. account
        /// "acme" and database "crm" give "acme_crm".
        /// </summary>
        private string GetDatabase(string db)
        {
            if (this.host.AccountManager.IsHosted)
                return this.host.AccountManager.AccountName + "_" + db;
            return db;
        }

        private string GetDatabase()
        {
            string db = this.Database;
            if (userSettings.OverrideDefaults)
                db = (string)userSettings.Database;
            return GetDatabase(db);
        }

        /// <summary>
        /// Builds the string on every call when includeDatabase is false, or when nothing is cached
        /// yet; otherwise returns the cache, so later changes to settings are not seen once a
        /// string with a database has been stored.
        /// </summary>
        public string GetConnectionString(bool includeDatabase)
        {
            if (cache_connectionString == null || includeDatabase == false)
            {
                string db = this.Database;
                string server = this.Server;
                string user = this.UserID;
                string pass = this.Password;
                int port = this.Port;
                bool useExistingLogin = this.UseExistingLogin;
                
                if (userSettings.OverrideDefaults)
                {
                    // An override replaces database, server, user, password and login mode, but
                    // the port always comes from the adapter's own Port.
                    db = userSettings.Database;
                    server = userSettings.Server;
                    user = userSettings.UserID;
                    pass = userSettings.Password;

                    useExistingLogin = userSettings.UseExistingLogin;
                }

                db = GetDatabase(db);

                // Clearing the user makes the check below fall through to Trusted_Connection, so
                // the stored user and password are not used.
                if (useExistingLogin)
                    user = null;
                string retVal = "Server=" + server;
                // A port of -1 means none is added; e.g. server "srv" and port 1433 give
                // "Server=srv,1433;Database=crm;User ID=u;password=p".
                if (port != -1)
                    retVal += "," + port.ToString();

                if (includeDatabase)
                    retVal += ";Database=" + db;

                if (!String.IsNullOrEmpty(user))
                    retVal += ";User ID=" + user + ";password=" + pass;
                else
                    retVal += ";Trusted_Connection=True";

                // Only the full string with a database is cached; the server-level string is
                // rebuilt on each call.
                if (includeDatabase)
                    cache_connectionString = retVal;
                return retVal;
            }
            return cache_connectionString;
        }


        public override void RunPostDeleteSQL(IDbConnection conn, string strPath, Schema.ComplexType ctype)
        {
        }


        public override IDbConnection CreateConnection(string connection)
        {
            return new SqlConnection(connection);
        }
        
        public override IDbCommand CreateCommand(string cmdText, IDbConnection conn)
        {
            return new SqlCommand(cmdText, (SqlConnection)conn);
        }

        public override IDbCommand CreateCommand(string cmdText, IDbConnection conn, IDbTransaction txn)
        {
            return new SqlCommand(cmdText, (SqlConnection)conn, (SqlTransaction)txn);
        }

        public override IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType)
        {
            return new SqlParameter(p, sqlDbType);
        }

        public override void TryCreateDatabase()
        {
            // Connects at server level without a Database entry, because the target database may
            // not exist yet.
            string connString = GetConnectionString(false);
            IDbConnection conn = CreateConnection(connString);
            conn.Open();
            try
            {
                string dbName = this.GetDatabase();
                // The name is checked through the @dbName parameter but has to be spliced into
                // CREATE DATABASE, so any ']' is doubled inside the brackets, e.g. a]b becomes
                // [a]]b].
                string sql = "if not exists(select * from sys.databases where name = @dbName) create database [" + (dbName ?? "").Replace("]", "]]") + "]";
                using (IDbCommand comm = CreateCommand(sql, conn))
                {
                    IDbDataParameter nameParam = CreateSqlParameter("@dbName", SqlDbType.NVarChar);
                    nameParam.Value = (object)dbName ?? DBNull.Value;
                    comm.Parameters.Add(nameParam);
                    comm.CommandTimeout = 120;
                    LogCommand(comm);
                    comm.ExecuteNonQuery();
                }
            }
            catch { }
            conn.Close();
        }


        public override string GetReseedSql(string tableName, int recID)
        {
            return string.Format("dbcc checkident ({0}, reseed, {1})", tableName, recID);            
        }

        internal override string SetUpTable(SqlDbAdmin2.TableDef tdef)
        {
            return null;
        }


        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Finds the target table and parent column by walking the path against the node's schema.
        /// The walk must add at least one field to the list, because the last entry is always read.
        /// A nested path takes the parent type of that last field as the table. The parent ID is a
        /// uniqueidentifier literal taken from the path item before the last one, or Guid.Empty for
        /// a one-item path. The base builder appends the INSERT to str, and the finished text ends
        /// with ";".
        /// </summary>
        private void ConstructInsertSql(CPathExpression path, IDataSourceNode node, Schema.ComplexType ctype,            
            StringBuilder str, out List<IDbDataParameter> parameters, out string sqlJoin, ref bool hasRecIDOverride)
        {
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

            string parentIDValue = null;
            if (path.Path.Length > 1)
            {
                // We need to take the ID of the second last element, as the edit refers to the last element (i.e /customers/1)
                parentIDValue = " cast('" + EscapeSqlLiteral(path.Path[path.Path.Length - 2].GetIDPredicate()) + "' as uniqueidentifier)";
            }
            else
                parentIDValue = " cast('" + Guid.Empty.ToString() + "' as uniqueidentifier)";

            hasRecIDOverride = false;
            parameters = ConstructInsertRecordSql(path, node, ctype, str, tableName, ref recID, parentRecID, parentIDValue, ref hasRecIDOverride, null);
            str.Append(";");
            sqlJoin = str.ToString();
        }

        protected override IDbConnection ProcessUpdateDbOperation(CPathExpression path, IDataSourceNode node, string[] ignoreWarnings, IDbConnection conn, Schema.ComplexType ctype)
        {
            System.Collections.ArrayList warnings;
            List<IDbDataParameter> parameters;
            // The statement runs only when ConstructUpdateSql reports at least one warning and
            // returns SQL. In that case the caller's conn is replaced by a new connection, which
            // is returned still open. Otherwise the caller's connection is returned as it came in.
            string str = ConstructUpdateSql(path, node, ctype, out warnings, out parameters, null);
            if (warnings.Count > 0)
            {
                if (str != null)
                {
                    conn = NewConnection();
                    using (IDbCommand sqlcmd1 = CreateCommand(str, conn, GetCurrentTxn()))
                    {
                        foreach (IDbDataParameter param in parameters)
                            sqlcmd1.Parameters.Add(param);
                        LogCommand(sqlcmd1);
                        LogTransaction(TransactionOperations.Update, path, node, false, ctype.Name, ignoreWarnings);
                        try
                        {
                            sqlcmd1.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            this.HandleException(str, parameters, path, ctype, e); 
                        }
                    }
                }
            }
            return conn;
        }

        public override void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, Schema.ComplexType ctype)
        {
            StringBuilder strBuilder = new StringBuilder();
            List<IDbDataParameter> parameters;
            string str;
            bool hasRecIDOverride = false;
            ConstructInsertSql(path, node, ctype, strBuilder, out parameters, out str, ref hasRecIDOverride);
            
            // An explicit _RecID value needs IDENTITY_INSERT switched on for the table during the
            // insert and switched off again afterwards, all in the same batch.
            if (hasRecIDOverride)
            {
                str = "SET IDENTITY_INSERT [" + this.GetTableName(ctype.Name) + "] ON; " + str + " ; " +
                    "SET IDENTITY_INSERT [" + this.GetTableName(ctype.Name) + "] OFF; ";
            }

            IDbConnection conn = null;
            try
            {
                conn = NewConnection();
                using (IDbCommand comm = CreateCommand(str, conn, GetCurrentTxn()))
                {
                    foreach (IDbDataParameter param in parameters)
                        comm.Parameters.Add(param);
                    LogCommand(comm);
                    try
                    {
                        // The transaction log entry is written before the command executes, so it
                        // is recorded even when execution then fails.
                        LogTransaction(TransactionOperations.Insert, path, node, deep, ((IProvidesSchema)node).SchemaElementName, ignoreWarnings);
                        comm.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        this.HandleException(str, parameters, path, ctype, e);
                    }
                }
            }
            finally
            {
                // The connection from NewConnection is released through CloseConn whether the
                // insert succeeded or HandleException threw.
                if (conn != null)
                    CloseConn(conn);
            }
        }
    }
}
