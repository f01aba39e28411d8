/*
 * Stores documents shaped by an XML schema in SQL tables and adapts that storage to the host's
 * query and session interfaces. Subclasses supply the provider-specific parts through abstract
 * members: connections, commands, parameters, table creation and insert/update execution. This
 * base class builds the SQL text for inserts, updates, deletes and path lookups. Each record table
 * has a companion "__PX" path index table whose rows hold the field names and ID keys along a
 * path, so a path can be turned into a `_RecID` and back. Connections come from NewConnection,
 * which joins the ambient Utility transaction through SqlTxnAdapter. Finished operations are
 * appended to a transaction log file, an incoming log is replayed on a timer, and session state
 * lives in a "_SessionInfo" table. OnLoadComplete sets `host` and `helper`, so it must run before
 * anything that uses them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using ZenriNex;
using AppSharp.XAML;
using Radeo.Utilities;
using calrora;
using XmlDbAdapter;
using Utility = Radeo.Utilities.Utility;

namespace XmlDbAdapter
{
	[Serializable]
	public abstract class BaseSqlAdapter : System.Windows.Forms.UserControl, ICeliumClient, IQuerySourceSession, ISchemaSource, ICommandHandler, ISerializePrepare, ISupportsUserSettings, ICeliumSessionPersistenceManager, ISupportsInitDone, ICeliumCloseNotification, IXAMLItem
	{
        /// <summary>
        /// HandleException uses these two messages when the server reports the two duplicate-key
        /// error numbers it checks for.
        /// </summary>
        public const string DuplicateKeyError = "An entry already exists. Only one record is allowed.";
        public const string DuplicateIndexError = "A record with these same value(s) already exists.";
        /// <summary>
        /// Identity column that every record table has. Path index rows point at it through
        /// NodeRecID, and updates and deletes locate their target rows by it.
        /// </summary>
        internal const string RecIDField = "_RecID";
        /// <summary>
        /// Applied as CommandTimeout only when GetSupportedFeatures reports SupportsTimeout.
        /// </summary>
        internal const int TimeoutInSeconds = 120;
        private const string fileExt = ".adhocrep.sqldata";
        internal object ConfigLock = new Object();
        public bool FireEvents = true;
        public int TxnLogMaxDaysToKeep = 3;
        /// <summary>
        /// Minutes between runs of ReadTransactionLog. When this is 0 and user settings override
        /// defaults, the user value is used; if the result is still 0, reading is not rescheduled.
        /// </summary>
        public int TxnLogReadFreqMin = 15;
        /// <summary>
        /// WriteTxnLogFile makes this many attempts plus one. For example, 20 allows 21 tries
        /// before it gives up with an ApplicationException.
        /// </summary>
        private int MaxTxnLogRetries = 20;
		private System.ComponentModel.IContainer components;
		public string LoadFileWhenDone;
		internal IQueryEngineHost host;
		internal Helper helper;
		internal double totalTime;
		internal double totalRuns;
		internal double averageTime;
		internal double maxCommandRunTime;
		internal Hashtable translatedFields = new Hashtable();

        /// <summary>
        /// GetTableName puts this in front of every table name, including the "__PX" index tables
        /// and "_SessionInfo".
        /// </summary>
        public string TablePrefix;
        public string SettingsFile;
        // credentialed db parameters
        public bool UserControlled;
        /// <summary>
        /// When the provider RequiresServer, NewConnection returns null while this is empty, unless
        /// user settings override defaults and supply their own server. OnLoadComplete may fill
        /// this from sqlserver.cfg.
        /// </summary>
        public string Server;
        public string Database;
        public string UserID;
        public string Password;
        public bool UseExistingLogin;
        /// <summary>
        /// Out file: where logged operations are appended. In file: the file that
        /// ReadTransactionLog consumes. For either one, the user-settings value is used only when
        /// this one is empty and OverrideDefaults is set.
        /// </summary>
        public string TxnLogOutFile;
        public string TxnLogInFile;
        /// <summary>
        /// Passed to the helper in OnLoadComplete. It can be set from the DocumentRootFolder line
        /// of sqlserver.cfg.
        /// </summary>
        public string DocumentRootFolder;
        /// <summary>
        /// Configuration serialized with the adapter. It is IRestartable, so a change to
        /// DatabaseSchemaRef goes through RestartOnPropertyChange, which drops the cached resolved
        /// schema.
        /// </summary>
        [Serializable]
        public class Settings : IRestartable
        {
            [RestartOnChange]
            [ObjectSource(typeof(Schema))]
            public string DatabaseSchemaRef;

            private Schema cache_schema = null;
            private string cache_addr = null;
            /// <summary>
            /// Returns null when there is no host. With no reference set, it returns the inline
            /// DatabaseSchema. Otherwise it resolves the reference through the host once and then
            /// returns the cached result. A failed resolve leaves the cache null, so the next call
            /// tries again.
            /// </summary>
            public Schema GetDatabaseSchema(IQueryEngineHost host)
            {
                if (host == null)
                    return null;

                if (string.IsNullOrEmpty(this.DatabaseSchemaRef))
                    return
                        this.DatabaseSchema;

                if (cache_schema != null) 
                    return cache_schema;

                cache_schema = host.Resolve(this.DatabaseSchemaRef) as Schema;
                return cache_schema;
            }

            /// <summary>
            /// Clearing the cache makes the next GetDatabaseSchema resolve DatabaseSchemaRef again.
            /// </summary>
            public void RestartOnPropertyChange(object tag)
            {
                cache_schema = null;
            }

            /// <summary>
            /// Fallback schema used when DatabaseSchemaRef is empty. It is hidden from property
            /// browsing and excluded from serialization.
            /// </summary>
            [NonSerialized]
            [System.ComponentModel.Browsable(false)]
            public Schema DatabaseSchema = new Schema();

            /// <summary>
            /// SetUpRoot rebuilds the root type of this schema from RootName and RootTypes.
            /// </summary>
            public Schema OriginalSchema = new Schema(); 

            /// <summary>
            /// Each new Settings instance gets a fresh GUID string here.
            /// </summary>
            public string UriForSchema = Guid.NewGuid().ToString();
            public string RootName = "Root";

            public string Separator = "_from_";

            /// <summary>
            /// Names one complex type. Each entry in RootTypes becomes a sequence field of the root
            /// type that SetUpRoot builds.
            /// </summary>
            [Serializable]
            public class ComplexTypeReference
            {
                [InstanceReference("?SqlAdapter/DatabaseSchema/ElementDefinitions")]
                public string ComplexType;
                
                public ComplexTypeReference()
                {
                }

                public ComplexTypeReference(string type)
                {
                    this.ComplexType = type;
                }
            }

            public ComplexTypeReference[] RootTypes = new ComplexTypeReference[0];

            /// <summary>
            /// Describes how one field of a complex type links local fields to fields of a foreign
            /// table.
            /// </summary>
            [Serializable]
            public class ForeignKeyInstruction
            {
                public string SchemaUri;
                public string ComplexType;
                public string FieldName;
                public string[] LocalFields;
                public string ForeignTable;
                public string[] ForeignFields;
                public bool IsSequence;

                /// <summary>
                /// Matches the keys of ForeignKeyInstructions. For example, ComplexType "Order" and
                /// FieldName "Customer" give "Order.Customer".
                /// </summary>
                internal string Key {
	                get {
		                return this.ComplexType+"."+this.FieldName;
	                }
                }

                /// <summary>
                /// Joins a schema and a type name instead of a type and a field. For example,
                /// MakeKey("S", "Order") gives "S.Order".
                /// </summary>
                public static string MakeKey(string schema, string ctype) {
	                return schema+"."+ctype;
                }
            }

            /// <summary>
            /// The ContainsType attribute keys each entry by ForeignKeyInstruction.Key.
            /// </summary>
            [ContainsType(typeof(ForeignKeyInstruction), "Key")]
            public Hashtable ForeignKeyInstructions = new Hashtable();	// keys: ComplexType.FieldName

        }

        /// <summary>
        /// For example, prefix "app_" and table "Order" give "app_Order". A null prefix gives the
        /// bare name, because string concatenation treats null as empty.
        /// </summary>
        public string GetTableName(string table) 
        {
            return TablePrefix+table;
        }
        public Settings Config = new Settings();

		/// <summary>
		/// Translation configuration. FindAndReplaceTerms is keyed by Find, TableTranslations by
		/// TableName, and each table's FieldTranslations by OldField.
		/// </summary>
		[Serializable]
		public class TranslationSettings
		{
			[ContainsType(typeof(FindAndReplace), "Find")]
			public Hashtable FindAndReplaceTerms = new Hashtable();
			[ContainsType(typeof(TableTranslation), "TableName")]
			public Hashtable TableTranslations = new Hashtable();

			[Serializable]
			public class FindAndReplace
			{
				public string Find;
				public string ReplaceWith;
			}
			[Serializable]
			public class TableTranslation
			{
				public string TableName;
				[ContainsType(typeof(FieldTranslation), "OldField")]
				public Hashtable FieldTranslations = new Hashtable();
				
				[Serializable]
				public class FieldTranslation
				{
					public string OldField;
					public string NewField;
				}
			}
		}	

		public TranslationSettings TranslationConfig = new TranslationSettings();
		/// <summary>
		/// User-level overrides for server and transaction log settings. They are consulted only
		/// when OverrideDefaults is set.
		/// </summary>
		protected SqlAdapterUserSettings userSettings = new SqlAdapterUserSettings();
		/// <summary>
		/// Set once TryCreateDatabase has run for this instance. NewConnection checks it again
		/// under a lock so concurrent first calls create the database only once.
		/// </summary>
		private bool verifiedDatabase = false;
		private QueuedItem loadSettingsWork = null;
		/// <summary>
		/// Holds Config while PreSerializePreparation has taken it out; PostSerialize puts it back.
		/// </summary>
		private Settings oldConfig = null;
		public bool UseShallowDocLibrary;
		/// <summary>
		/// Set by Close. After that, NewConnection returns null, and callers such as InternalDelete
		/// treat null as "shutting down".
		/// </summary>
		protected bool Shutdown;

        public BaseSqlAdapter()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Overload that discards the transaction. Callers pass GetCurrentTxn() to their commands
        /// themselves.
        /// </summary>
        internal IDbConnection NewConnection()
        {
	        IDbTransaction foo;
	        return this.NewConnection(out foo);
        }

        /// <summary>
        /// Steps in order: shutdown check, server requirement, one-time database creation, then one
        /// of three paths. It may start and enroll a new ambient transaction, reuse the connection
        /// already enlisted, or open a standalone connection. It returns null on shutdown or when a
        /// required server is missing. Only the standalone connection is the caller's to close, and
        /// CloseConn handles that difference.
        /// </summary>
        internal IDbConnection NewConnection(out IDbTransaction currTxn)
		{
			if (this.Shutdown) {
				currTxn = null;
				return null;
			}
			
			// Login retries: a SqlException with number 18456 sleeps 3 seconds and tries again
			// while tries < 3. Four failures in a row therefore retry three times and rethrow on
			// the fourth. Any other exception propagates at once.
			int tries = 0;
			bool doOver;
			
			do {
				doOver = false;
				try {
					currTxn = null;

					// require the user to specify a server - prevents server exists trying through trust
					if (GetSupportedFeatures().RequiresServer) {
						if ((string.IsNullOrEmpty(this.Server) && !userSettings.OverrideDefaults) || (userSettings.OverrideDefaults && string.IsNullOrEmpty(userSettings.Server))) {
							return null;
						}
					}

					if (!verifiedDatabase) {
						// The lock is on the type, so it is shared by every adapter instance,
						// while the flag belongs to each instance.
						lock(typeof(BaseSqlAdapter)) {
							// check again
							if (!verifiedDatabase) {
								TryCreateDatabase();
								verifiedDatabase = true;
							}
						}
					}

					var txnEnlist = typeof(SqlTxnAdapter);

					// A new ambient transaction gets its own connection. The provider
					// initialization runs on it and a ReadCommitted transaction begins. The
					// SqlTxnAdapter then owns the connection, and its Commit or Abort closes it.
					if (Utility.CurrentTransaction.ShouldStartTxn(txnEnlist, Utility.TransactionCoordinator.TransactionPriority.Required)) {
						string connStringInner = GetConnectionString();
	 					IDbConnection connInner = this.CreateConnection(connStringInner);
						connInner.Open();
						RunConnectionInitialization(connInner);
						SqlTxnAdapter adapter = new SqlTxnAdapter(connInner, connInner.BeginTransaction(IsolationLevel.ReadCommitted), this);
						Utility.CurrentTransaction.Enroll(adapter);
						currTxn = adapter.GetSqlTxn();
						return connInner;
					} else {
						// using existing transaction
						if (Utility.CurrentTransaction.Enabled) {
							var adapter = (SqlTxnAdapter)Utility.CurrentTransaction.GetEnlistment(txnEnlist);
							currTxn = adapter.GetSqlTxn();
							return adapter.GetConn();
						}
					}

					// no external txn
					string connString = GetConnectionString();

					IDbConnection conn = this.CreateConnection(connString);
					conn.Open();
					RunConnectionInitialization(conn);

					return conn;
				} catch (SqlException ex) {
					if (ex.Number == 18456 && tries < 3) {
						host.DebugTrace("SqlSever", "Login failure reported, retrying. " + ex.ToString());
						Thread.Sleep(3000);
						tries++;
						doOver = true;
					} else {
						throw;
					}
				}
			} while (doOver);
			
			throw new System.ApplicationException("Connection null");
		}
    
		/// <summary>
		/// Always returns false and leaves message unchanged.
		/// </summary>
		public bool ExecuteCommand(string command, ref string message, params object[] args)
		{
			return false;
		}
 
		/// <summary>
		/// Provider-specific members. Connection and command creation, the TOP syntax and parameter
		/// creation are used throughout the SQL building below. ProcessInsertDbOperation and
		/// ProcessUpdateDbOperation do the actual writes for Insert and Update.
		/// </summary>
		public abstract SqlDbFeatures GetSupportedFeatures(); 

		public abstract string GetConnectionString();
		public abstract string GetConnectionStringSafe();
		public abstract void RunPostDeleteSQL(IDbConnection conn, string strPath, Schema.ComplexType ctype);

		public abstract IDbConnection CreateConnection(string connection);
		public abstract void TryCreateDatabase();
		public abstract IDbCommand CreateCommand(string testDb, IDbConnection conn);
		public abstract IDbCommand CreateCommand(string testDb, IDbConnection conn, IDbTransaction txn);
		public abstract void RunConnectionInitialization(IDbConnection conn);
		public abstract string SqlTop(int num);
		public abstract IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType);
		protected abstract IDbConnection ProcessUpdateDbOperation(CPathExpression path, IDataSourceNode node, string[] ignoreWarnings, IDbConnection conn, Schema.ComplexType ctype);
		public abstract void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, Schema.ComplexType ctype);
		public abstract string GetReseedSql(string tableName, int recID);
		internal abstract string SetUpTable(SqlDbAdmin.TableDef tdef);
		
		/// <summary>
		/// Removes any existing root from ElementDefinitions, then registers a new type named
		/// Config.RootName as the root. That type has one sequence field per RootTypes entry, and
		/// each field is named after its type.
		/// </summary>
		private void SetUpRoot()
		{
			Schema schema = Config.OriginalSchema;
			if (schema.Root != null) {
				schema.ElementDefinitions.Remove(schema.Root.Name);
			}
			
			Schema.ComplexType type = new Schema.ComplexType();
			type.OwnerSchema = schema;
			type.Name = Config.RootName;
			foreach (Settings.ComplexTypeReference name in Config.RootTypes) {
				Schema.ElementField field = type.AddField(name.ComplexType, name.ComplexType);
				field.Sequence = true;
			}
			
			schema.ElementDefinitions.Add(type.Name, type);
			schema.Root = type;
		}
		
		/// <summary>
		/// Both are no-ops for this adapter.
		/// </summary>
		public void SuspendOperations(string reason)
		{
		}
		public void ResumeOperations()
		{
		}
		
		/// <summary>
		/// Maps provider column type names to CLR types, and any unknown name maps to string. For
		/// example, "money" gives decimal, "numeric" gives double and "bit" gives bool.
		/// </summary>
		internal static Type SqlToClrType(string type)
		{
			switch (type) {
				case "image":	 return typeof(string);
				case "text":	 return typeof(string);
				case "ntext":	 return typeof(string);
				case "uniqueidentifier":	return typeof(string);
				case "tinyint":	 return typeof(int);
				case "smallint":	return typeof(int);
				case "int":	 return typeof(int);
				case "smalldatetime":	 return typeof(DateTime);
				case "real":	 return typeof(double);
				case "money":	 return typeof(decimal);
				case "datetime":	 return typeof(DateTime);
				case "float":	 return typeof(Double);
				case "sql_variant":	 return typeof(string);
				case "bit":	 return typeof(bool);
				case "decimal":	 return typeof(decimal);
				case "numeric":	 return typeof(double);
				case "smallmoney":	 return typeof(decimal);
				case "bigint":	 return typeof(long);
				case "varbinary":	 return typeof(string);
				case "varchar":	 return typeof(string);
				case "binary":	 return typeof(bool);
				case "char":	 return typeof(string);
				case "timestamp":	 return typeof(DateTime);
				case "nvarchar":	 return typeof(string);
				case "nchar":	 return typeof(string);
				case "sysname":	 return typeof(string);
				default:	 return typeof(string);
			}		
		}

		/// <summary>
		/// Column type text used for DDL. A string becomes nvarchar(255), which matches the
		/// 255-character limit enforced in GetSqlFieldValues. Types not listed throw an
		/// ApplicationException.
		/// </summary>
		internal static string ClrToSqlType(Type type)
		{
			if (type == typeof(string))
			{
				return "nvarchar(255)";
			}
			if (type == typeof(double))
			{
				return "float";
			}
			if (type == typeof(System.DateTime))
			{
				return "datetime";
			}
			if (type == typeof(decimal))
			{
				return "money";
			}
			if (type == typeof(long))
			{
				return "int";
			}
			if (type == typeof(string))
			{
				return "ntext";
			}
			if (type == typeof(bool))
			{
				return "bit";
			}
			if (type == typeof(int))
			{
				return "int";
			}
			
			throw new ApplicationException("The type is not supported");
		}

		/// <summary>
		/// Multi-line text fields are stored as NText whatever their declared type. All other
		/// fields map by their primitive type.
		/// </summary>
		internal static SqlDbType ClrToSqlDbType(Schema.ElementField field)
		{
			if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.MultiLineTextEntry)
				return SqlDbType.NText;
			
			return ClrToSqlDbType(field.PrimitiveDataType);
		}

        /// <summary>
        /// Parameter type for a CLR type: long and int both give Int, object gives NText, and
        /// anything not listed throws an ApplicationException.
        /// </summary>
        internal static SqlDbType ClrToSqlDbType(Type type)
        {
	        if (type == typeof(string))
	        {
		        return SqlDbType.NVarChar;
	        }
	        if (type == typeof(double))
	        {
		        return SqlDbType.Float;
	        }
	        if (type == typeof(decimal))
	        {
		        return SqlDbType.Money;
	        }
	        if (type == typeof(System.DateTime))
	        {
		        return SqlDbType.DateTime;
	        }
	        if (type == typeof(long))
	        {
		        return SqlDbType.Int;
	        }
	        else if (type == typeof(int)) {
		        return SqlDbType.Int;
	        }
	        if (type == typeof(string))
	        {
		        return SqlDbType.NText;
	        }
	        if (type == typeof(bool))
	        {
		        return SqlDbType.Bit;
	        }
	        if (type == typeof(object)) {
		        return SqlDbType.NText;
	        }

	        throw new ApplicationException("The type is not supported");
        }

		/// <summary>
		/// Disposes the designer container, if one exists, before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: names the control and gives it a default size.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "SqlAdapter";
			this.Size = new System.Drawing.Size(484, 323);
			this.ResumeLayout(false);
		}
 
		/// <summary>
		/// One enlistment in the ambient Utility transaction. It holds a single connection and its
		/// transaction. LogTransaction buffers marshalled operations in TxnLog, and they reach the
		/// owner's log file only through the commit paths. Abort paths throw the buffered entries
		/// away.
		/// </summary>
		public class SqlTxnAdapter : Radeo.Utilities.Utility.ITxnEnlist
		{
			public string ID = Guid.NewGuid().ToString();
			private IDbTransaction txn;
			private IDbConnection conn;
			private BaseSqlAdapter owner;
			public List<StringBuilder> TxnLog;

			public SqlTxnAdapter(IDbConnection conn, IDbTransaction txn, BaseSqlAdapter owner)
			{
				this.txn = txn;
				this.conn = conn;
				this.owner = owner;
			}

			public void Prepare()
			{
			}

			/// <summary>
			/// If the sender is flagged as in a deadlock, the transaction is rolled back and a
			/// CelDeadlockException is thrown before anything commits. Otherwise the connection is
			/// always closed in finally and the log written. When the commit throws, TxnLog has
			/// already been nulled, so WriteTxnLogFile writes nothing for a failed commit.
			/// </summary>
			public void Commit()
			{
				if (Radeo.Utilities.Utility.ActionSender.InDeadlock) {
					this.Abort();
					throw new ZenriNex.Utility.CelDeadlockException("Aborting from a deadlock");
				}

				try {
					this.txn.Commit();
					this.txn = this.conn.BeginTransaction();
				} 
				catch (Exception ex) {
					this.TxnLog = null;
					throw;
				} finally {
					this.conn.Close();

					this.owner.WriteTxnLogFile(this.TxnLog);
				}
			}

			/// <summary>
			/// Commits and keeps the connection open, so later work stays in the same enlistment.
			/// The log is written and cleared either way, but it is nulled first when the commit
			/// fails. A fresh transaction begins only after a successful commit.
			/// </summary>
			public void CommitAndContinue()
			{
				try {
					txn.Commit();
				} catch (Exception ex) {
					this.TxnLog = null;
					throw;
				} finally {
					this.owner.WriteTxnLogFile(this.TxnLog);
					this.TxnLog = null;
				}
				this.txn = this.conn.BeginTransaction();
			}

			/// <summary>
			/// A rollback failure is only traced. The buffered log is dropped, so rolled-back
			/// operations never reach the file, and a new transaction starts on the same
			/// connection.
			/// </summary>
			public void AbortAndContinue()
			{
				try {
					this.txn.Rollback();
				} catch (Exception ex) {
					this.owner.host.DebugTrace("SqlAdapter", "Unable to rollback transaction: "+ex.ToString());
				}

				this.TxnLog = null;
				this.txn = this.conn.BeginTransaction();
			}

			/// <summary>
			/// Drops the buffered log before rolling back. The connection is closed even when the
			/// rollback fails.
			/// </summary>
			public void Abort()
			{
				try {
					this.TxnLog = null;

					this.txn.Rollback();
				} catch (Exception ex) {
					this.owner.host.DebugTrace("SqlAdapter", "Unable to rollback transaction: "+ex.ToString());
				} finally {
					this.conn.Close();
				}
			}

			internal IDbTransaction GetSqlTxn() {
				return this.txn;
			}

			internal IDbConnection GetConn() {
				return this.conn;
			}
		}

		/// <summary>
		/// Splits the path into its parent path and its last step. pfield gets the last step's
		/// name, and parentRequestSql selects the parent's `_RecID` through the path index
		/// (recIDOnly true). For example, /Customer[ID="5"]/Order gives pfield "Order" and SQL that
		/// locates Customer 5.
		/// </summary>
		protected void ConstructParentSelectSql(CPathExpression path, IDataSourceNode node, out string parentTable, out string parentField, out string pfield, out string parentRequestSql, out Schema.ComplexType parentCType)
		{
			string alias;
			CPathExpression parentPath = path.Clone();
			pfield = "";
			
			if (parentPath.Path.Length > 0) 
			{
				pfield = parentPath.GetLastPathItem().Name;
				parentPath.RemoveLastPathItem();
			}

			parentRequestSql = GetJoinSqlForPath(node.Schema.Root, parentPath, out parentTable, out alias, out parentField, null, true, false, true, null, out parentCType);
		}
		
		protected List<IDbDataParameter> ConstructInsertRecordSql(CPathExpression path, IDataSourceNode node, Schema.ComplexType ctype, StringBuilder str, string parentTable, ref string parentField, string pfield, ref string parentID, string recIDValueOverride, Hashtable foreignSelects)
		{
			List<IDbDataParameter> sqlParams;
			
			// if parent type is simple, just make new record
			if (parentTable == node.Schema.Root.Name)
				parentID = "-1";

			string table = GetTableName(ctype.Name);

			str.Append(string.Format("insert into [{0}] ( ", table));
			if (parentTable != null)
				str.Append(string.Format("[Parent_{0}_{1}], ", parentTable, pfield));

			ArrayList fieldNames = new ArrayList();
			ArrayList fieldValues = new ArrayList();
			sqlParams = new List<IDbDataParameter>();
			
			GetSqlFieldValues(path, node, fieldNames, fieldValues, sqlParams, null, foreignSelects);
			// Root records and explicit overrides write `_RecID` themselves. The root gets -1 and
			// an override gets its literal text, as appended further down.
			if (ctype.Name == ctype.OwnerSchema.Root.Name || recIDValueOverride != null)
				str.Append(string.Format("[{0}],", RecIDField));
			
			bool first = true;
			foreach (string name in fieldNames)
			{
				if (first == false)
					str.Append(", ");
				str.Append("["+name+"]");
				first = false;
			}
			// Tells the caller which step name was used for the parent link column.
			parentField = pfield;
			
			// evaluate expression and populate results
			str.Append(") select "+(parentTable == null ? "" : parentID+", "));
			if (ctype.Name == ctype.OwnerSchema.Root.Name)
				str.Append("-1,");
			if (recIDValueOverride != null)
				str.Append(recIDValueOverride+", ");
			first = true;
			foreach (object obj in fieldValues)
			{
				if (first == false)
					str.Append(", ");
				
				// Each value is already SQL text: a parameter name, NULL, a parenthesized
				// subselect, an @F placeholder or a known foreign RecID.
				str.Append(obj == null ? "" : obj.ToString());
				
				first = false;
			}

			return sqlParams;
		}

		/// <summary>
		/// Same as the full overload, with insert events raised.
		/// </summary>
		internal ActionReturn Insert(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings)
		{
			return Insert(path, node, deep, ignoreWarnings, true);
		}

		/// <summary>
		/// Every step except the last must carry an ID predicate, because the parent is located
		/// through its keys. /Customer/Order is rejected, while /Customer[ID="3"]/Order is
		/// accepted. Types with an external data source go to that source's cache, and all others
		/// to the provider insert followed by file-data handling. The result is null on success
		/// with events, an empty ActionReturn without events, or the failed ActionReturn from a
		/// pre- or post-insert hook.
		/// </summary>
		internal ActionReturn Insert(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, bool raiseEvents)
		{
			// ensure there are no PK filters before validating type
			for (int x=0; x<path.Path.Length-1; x++) {
				if (path.Path[x].GetPredicate().GetValue("ID") == null) {
					throw new System.ApplicationException("Invalid path for insert. Field '"+path.Path[x].Name+"' must have key field predicate. ("+path.ToString()+")");
				}
			}
				
		    ActionReturn returnValue = null;
            if (raiseEvents)
			{
		        // The pre-insert hook may veto the insert or replace node through the ref
		        // parameter. Without events, only the schema defaults are applied.
		        returnValue = this.helper.PreInsertProcessing(path, ref node, ignoreWarnings);
				if (returnValue != null && returnValue.Successful == false) {
					return returnValue;
				}
            } else {
				XmlInfoSet.SetDefaults(node);
			}

            Schema.ComplexType parentCType = node.Schema.FindElement(node.SchemaElementName);
			if (!string.IsNullOrEmpty(parentCType.ExternalDataSource)) {
				SqlQuerySession.SetUpExternalDataSourceCache(host, parentCType);
				parentCType.ExternalDataSourceCache.Insert(path, node, null);

			} else {
				this.ProcessInsertDbOperation(path, node, deep, ignoreWarnings, parentCType);
				this.helper.CheckForFileData(path, node, parentCType, Helper.FileOperation.Insert, false);
			}

            if (raiseEvents)
			{
		        returnValue = this.helper.PostInsertProcessing(path, path.ToString(), node, ignoreWarnings);
				if (returnValue != null && returnValue.Successful == false) {
					return returnValue;
				}
			}
			else
			{
				return new ActionReturn();
			}
			return null;
		}

        /// <summary>
        /// Always throws. It traces the error, then maps SqlException numbers. 2627 and 2601 become
        /// DuplicateKeyException with the two messages above and the path carried in the inner
        /// exception. 1205 is rethrown as the original SqlException. Any other number is wrapped in
        /// a generic database error. Exceptions that are not SqlException are rethrown.
        /// </summary>
        public virtual void HandleException(string sql, List<IDbDataParameter> parameters, CPathExpression path, Exception ex)
		{
            Utility.PreserveStackTrace(ex);
            host.DebugTrace("SQLServer", "SQL Server exception raised: " + ex.ToString());
            if (ex is System.Data.SqlClient.SqlException) {
                System.Data.SqlClient.SqlException sqlex = ex as System.Data.SqlClient.SqlException;
                if (sqlex.Number == 2627) {
                    throw new Helper.DuplicateKeyException(DuplicateKeyError, new ApplicationException("Path Data Included: ("+path.ToString()+")"));
                }

                else if (sqlex.Number == 2601) {
                    throw new Helper.DuplicateKeyException(DuplicateIndexError, new ApplicationException("Path Data Included: (" + path.ToString() + ")"));
                }
                else if (sqlex.Number == 1205) {
                    throw sqlex;
                }

                else {
	                throw new ApplicationException("Internal database error, please contact support. The insert operation failed: " + sqlex.Message, sqlex);
                }
            }
			else {
				throw ex;
			}
		}   
				
        /// <summary>
        /// Builds a path-index query. A stored path occupies a chain of "__PX" rows, each holding
        /// PathItemsPerIndexRow steps (F = field name, K = ID key). The first row has Parent=-1,
        /// and each later row's Parent is the previous row's ID. The query starts at the chain's
        /// last row, px{pathStep}, and joins back to px0. With PathItemsPerIndexRow of 4 and a
        /// 6-step path, pathStep=(6-1)/4=1, numRows=2 and the allowed Size range is 5..8.
        /// </summary>
        internal string CreatePathIndexSelectSql(CPathExpression path, Schema.ComplexType ctype, PathIndexQuery strategy, List<string> vars, string innerJoinOnTable, bool deep, List<IDbDataParameter> sqlParams)
        {
	        StringBuilder str = new StringBuilder();
	        string table2 = this.GetTableName(ctype.Name)+"__PX";
	        
	        int pathStep = (path.Path.Length-1)/SqlDbAdmin.PathItemsPerIndexRow;
	        int numRows = 1 + (path.Path.Length-1)/SqlDbAdmin.PathItemsPerIndexRow;
	        int minIndex = pathStep*SqlDbAdmin.PathItemsPerIndexRow + 1;
	        int maxIndex = (pathStep+1)*SqlDbAdmin.PathItemsPerIndexRow ;
	        
	        // GetAllIDs assigns each row's ID to a variable @p0..@p{n-1} and appends the names to
	        // vars. RecID and RecIDAndParents select the last row's NodeRecID. InnerJoin and
	        // FromOnly emit no select, only the from part.
	        if (strategy == PathIndexQuery.GetAllIDs) {
		        str.Append("select ");
		        for (int x=0; x<numRows; x++) {
			        vars.Add("@p"+x);
			        str.Append("@p"+x+"=px"+x+".ID ");
					if (x < numRows-1) {
			        	str.Append(",");
					}
				}
		        str.Append(" from ");

	        } else if (strategy == PathIndexQuery.RecID | strategy == PathIndexQuery.RecIDAndParents) {
		        str.Append("select [px"+(pathStep)+"].NodeRecID from ");
	        }
	        
	        str.Append(" ["+table2+"] [px"+pathStep+"] ");

	        // InnerJoin writes only the ON clause. The caller must supply the preceding join text
	        // and the alias of the table whose `_RecID` is matched.
	        if (strategy == PathIndexQuery.InnerJoin) {
		        str.Append(" on px"+(pathStep)+".NodeRecID="+innerJoinOnTable+"._RecID ");
	        }

	        for (int x=pathStep-1; x>=0; x--) {
		        str.Append("inner join ["+table2+"] [px"+x+"] on [px"+x+"].ID=["+"px"+(x+1)+"].Parent ");
	        }

	        str.Append(" where ");
	        
	        int pathIndex = 0;
	        // Each step must match its field name, and its ID key as well when a predicate exists.
	        // Without deep, the slot after the last step (when it falls in the same row) must be
	        // empty, and Size must fall in this path's row range. That stops matches at this
	        // depth, whereas deep also matches longer stored paths beneath it.
	        for (int section = 0; section < pathStep+1; section++) {
		        for (int col = 0; col<SqlDbAdmin.PathItemsPerIndexRow; col++) {
			        if (pathIndex < path.Path.Length) {
				        string pred = path.Path[pathIndex].GetPredicate().GetValue("ID")?.ToString();
				        bool hasValue = false;
				        
				        if (pred != null) {
					        pred = "="+this.AddParam(sqlParams, pred);
					        hasValue = true;
				        }
				        str.Append("[px"+section+"].[F"+col+"]="+this.AddParam(sqlParams, path.Path[pathIndex].Name)+" and ");
				        if (hasValue)
					        str.Append("[px"+section+"].[K"+col+"]"+pred+" and ");
				        pathIndex++;

			        }
			        else if (pathIndex == path.Path.Length && col>0 && !deep) {
				        str.Append("[px"+section+"].[F"+col+"] IS NULL and [px"+section+"].[K"+col+"] IS NULL and ");
				        pathIndex++;
			        }
		        }
		        
		        if (section==0) {
			        str.Append("[px0].Parent=-1 and ");
		        }
		        if (!deep)
			        str.Append("[px"+section+"].Size>="+minIndex+" and [px"+section+"].Size<="+maxIndex+" and ");
	        }
	        
	        // Every condition ends with "and ", so the trailing one is removed.
	        string pp = str.ToString();
	        if (pp.EndsWith("and "))
		        pp = pp.Substring(0, pp.Length-4);
	        return pp;
        }

        public string AddParam(List<IDbDataParameter> prams, string val)
        {
	        if (prams == null)
		        return "'"+(val == null ? "" : val.Replace("'", "''"))+"'";
	        
	        int p = prams.Count;
	        IDbDataParameter dbparam = CreateSqlParameter("PR"+p, ClrToSqlDbType(typeof(string)));
	        dbparam.Value = val;
            prams.Add(dbparam);
	        
	        return "@PR"+p;
        }

        public string CreatePathIndexInsertSql(CPathExpression path, IDataSourceNode node, List<IDbDataParameter> parameters)
        {
	        path = path.Clone();
	        path.AppendPredicate("ID", node.GetChildData("ID")); 
	        
	        // always created after base record is inserted    
	        StringBuilder str = new StringBuilder();

	        if (GetSupportedFeatures().SupportsSqlVariables) {
		        str.Append("declare @node int;");
		        str.Append("set @node = @@identity;");
	        }

	        int numRows = (path.Path.Length-1)/SqlDbAdmin.PathItemsPerIndexRow + 1;
	        int pathIndex = 0;
	        
	        for (int x=0; x<numRows; x++) {
		        str.Append(string.Format("insert into [{0}__PX] (", GetTableName(node.Schema.FindElement(node.SchemaElementName).Name)));

		        for (int col = 0; col<SqlDbAdmin.PathItemsPerIndexRow; col++) {
			        int i = pathIndex + col;
			        if (i < path.Path.Length) {
				        str.Append("F"+col+", K"+col);
						str.Append(",");
			        }
		        }
		        str.Append("Parent,NodeRecID,Size");
		        str.Append(") values (");
	        
		        for (int col=0; col<SqlDbAdmin.PathItemsPerIndexRow; col++) {
			        int i = pathIndex + col;
			        if (i < path.Path.Length) {
				        // Names are P{n} with n continuing from parameters.Count. When a key
				        // follows, the index advances past it too.
				        int p = parameters.Count;
				        IDbDataParameter dbparam = CreateSqlParameter("P"+p, ClrToSqlDbType(typeof(string)));
				        dbparam.Value = path.Path[pathIndex+col].Name;
				        
				        str.Append(string.Format("@P{0},",  p));
				        parameters.Add(dbparam);

				        object pred = path.Path[pathIndex+col].GetPredicate().GetValue("ID");
				        if (pred != null) {
					        p++;
					        dbparam = CreateSqlParameter("P"+p, ClrToSqlDbType(typeof(string)));
					        dbparam.Value = pred;
					        parameters.Add(dbparam);

					        str.Append("@P"+p);
				        } else {
					        str.Append("NULL");
				        }
				        str.Append(",");
			        }
		        }

		        if (x==0) {
			        str.Append("-1,");
		        } else {
			        str.Append("@@identity,");
		        }
		        
			    str.Append("@node,");
		        str.Append(path.Path.Length);
		        str.Append(");");
		        pathIndex += SqlDbAdmin.PathItemsPerIndexRow;
	        }
	        
	        return str.ToString();

        }

		/// <summary>
		/// "/" returns "-1", the parent value used for root records. Otherwise a fresh
		/// SqlQuerySession navigates each step while the schema is followed from the configured
		/// database root to find the last type. That type becomes parentTable/parentCType, and its
		/// alias falls back to the table name. With recIDOnly the result is a path-index RecID
		/// query and parentField stays null. Otherwise the session SQL for req (or a `_RecID`-only
		/// request) is returned.
		/// </summary>
		internal string GetJoinSqlForPath(Schema.ComplexType complexType, CPathExpression path, out string parentTable, out string parentTableID, out string parentField, QuerySource.QueryRequestDetails req, bool recIDOnly, bool allowSort, bool orderByPrefixTables, List<IDbDataParameter> sqlParams, out Schema.ComplexType parentCType)
		{
			// An unset ExpectedType is filled with the type passed in, so later realization knows
			// what the path is expected to yield.
			if (req != null && req.ExpectedType == null) {
				req.ExpectedType = complexType;
			}

			parentTable = null;
			parentTableID = null;
			parentField = null;
			parentCType = null;

			if (path.ToString() == "/") {
				return "-1";
			}

			parentTable = complexType.OwnerSchema.Root.Name;

			SqlQuerySession session = new SqlQuerySession(this);
			QuerySource source = session.Source;
			source.Reset();

			Schema.ComplexType currentType = this.Config.GetDatabaseSchema(this.host).Root;
			foreach (CPathItem item in path.Path) {
				source.Navigate(item.Name, item.Predicate, req);
				currentType = currentType.OwnerSchema.FindElement(currentType.FindField(item.Name).ComplexType);
			}

			parentTable = currentType.Name;
			parentCType = currentType;
			parentTableID = session.GetAlias(GetTableName(parentTable));
			if (parentTableID == null) {
				parentTableID = parentTable;
			}

			QuerySource.QueryRequestDetails recIDRequest = new QuerySource.QueryRequestDetails();
			recIDRequest.Fields = new FieldReference[]{new FieldReference(RecIDField)};
			if (recIDOnly) {
				return CreatePathIndexSelectSql(path, currentType, PathIndexQuery.RecID, null, null, false, sqlParams);
			}

			session.PrepareRealize(path, currentType, req == null ? recIDRequest : req, allowSort, orderByPrefixTables, sqlParams, null);
			if (path.GetLastPathItem() == null) {
				parentField = "";
			} else {
				parentField = path.GetLastPathItem().Name;
			}
			return session.CurrentSql;
		}

		/// <summary>
		/// Two passes over the node's data, which must skip exactly the same entries so fieldNames
		/// and fieldValues stay index-aligned. Both ignore null values, fields unknown to the type
		/// and non-primitive fields. The first pass collects names and validates. The second builds
		/// the value text and parameters. A foreign-link field adds two columns, the field and
		/// "{field}__RecID", and therefore two values.
		/// </summary>
		public void GetSqlFieldValues(CPathExpression path, IDataSourceNode node, ArrayList fieldNames, ArrayList fieldValues, List<IDbDataParameter> parameters, QuerySource.QueryRequestDetails req, Hashtable foreignSelects)
		{
			Schema.ComplexType parentCType = node.Schema.FindElement(node.SchemaElementName);
			
			foreach (DictionaryEntry _key in node.GetDictionaryEnumerable()) {
				if (_key.Value != null) {
					Schema.ElementField field = parentCType.FindField(_key.Key.ToString());
					if (field != null) {
						object value = _key.Value;

						if (field.IsTypePrimitive) {
							fieldNames.Add(field.Name);	// don't add the properties of complex field

							if (!String.IsNullOrEmpty(field.ForeignLink)) {
								fieldNames.Add(field.Name+"__RecID");
							}

							// Plain strings are stored as nvarchar(255), so longer values are
							// rejected here before any SQL runs.
							if (field.PrimitiveDataType == typeof(string) && field.SpecialField == Schema.ElementField.SpecialFieldOptions.NONE &&
								String.IsNullOrEmpty(field.ForeignLink) && value != null && ((string)value).Length > 255) {
								throw new System.ApplicationException(string.Format("The value for field '{0}' is too large. The maximum size of this field is 255 characters.", field.GetTitle()));
							}

							if (value != null && field.PrimitiveDataType == typeof(double)) {
								if (double.IsInfinity((double)value) || double.IsNaN((double)value)) {
									throw new System.ApplicationException(string.Format("The value for field '{0}' is invalid", field.GetTitle()));
								}
							}
						}
					}
				}
			}

			foreach (DictionaryEntry _key in node.GetDictionaryEnumerable()) {
				Schema.ElementField field = parentCType.FindField(_key.Key.ToString());
				
				if (field != null && _key.Value != null)
				{
					try {
						IDbDataParameter dbparam;
						object _value = _key.Value;
						int p = parameters.Count;

						if (field.IsTypePrimitive) {
							if (String.IsNullOrEmpty(field.ForeignLink) && _value == null) {
								fieldValues.Add("NULL");
								continue;
							}

							// Each primitive value is bound as parameter P{n}, where n is the
							// parameter count before adding.
							fieldValues.Add("@P"+p);

							if (_value is double && double.IsNaN((double)_value)) {
								_value = 0d;
							}

							if (_value is float && float.IsNaN((float)_value)) {
								_value = 0f;
							}

							dbparam = this.CreateSqlParameter("P"+p, ClrToSqlDbType(field));
							// File fields are stored as text. A stream must carry a content type
							// and is converted by the helper, a string is stored as is, and any
							// other value is stored as "".
							if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.CelFileData || field.SpecialField == Schema.ElementField.SpecialFieldOptions.FileData) {
								if (_value is ICelFileStream) {
									ICelFileStream fileAdapter = (ICelFileStream)_value;
									if (fileAdapter.ContentType == null) {
										throw new ApplicationException("Content type of file must be specified");
									}
									string content = this.helper.GetTextValueForFileStream((ICelFileStream)_value);
									dbparam.Value = content;
								} else if (_value is string) {
									dbparam.Value = (string)_value;
								} else {
									dbparam.Value = "";
								}
							} else {
								dbparam.Value = _value;
							}

							if (dbparam.Value == null)
								dbparam.Value = DBNull.Value;
							
							parameters.Add(dbparam);

							// handle foreign key access for insert
							if (!String.IsNullOrEmpty(field.ForeignLink)) {
								object recIDOfForeignTable = node.GetChildData(field.Name+"__RecID");
								if (recIDOfForeignTable == null || recIDOfForeignTable == DBNull.Value) {
									string select = null;
									try {
										select = this.GenerateForeignLinkSelect(field, (string)_value, req);
									} catch (Exception ex) {
										host.DebugTrace("Inserting", "Could not insert foreign link: "+_value.ToString()+": "+ex.ToString());
									}
									if (foreignSelects != null) {
										if (select != null) {
											foreignSelects.Add("F"+foreignSelects.Count, select);
											fieldValues.Add("@F"+(foreignSelects.Count-1));
										} else {
											fieldValues.Add("NULL");
										}
									
									} else if (select != null)
										fieldValues.Add("("+select+")");
									else {
									    fieldValues.Add("NULL"); 
									}
								} else {
									fieldValues.Add(recIDOfForeignTable);
								}
							}
						}

					} catch (Exception ex) {
						throw new ApplicationException("Error getting value for '"+field.GetTitle()+"': "+ex.Message, ex);
					}
				}
			}
		}

		/// <summary>
		/// Returns null for an empty link, when keys cannot be ensured for the link path, or when
		/// its last step has no ID. All three lead to NULL being stored. A link whose target type
		/// is unknown throws.
		/// </summary>
		internal string GenerateForeignLinkSelect(Schema.ElementField field, string link, QuerySource.QueryRequestDetails req)
		{
			if (string.IsNullOrEmpty(link))
				return null;
			
			Schema.ComplexType foreignType = field.GetForeignLinkTable(link);
			CPathExpression foreignPath = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(link));

			if (foreignType == null) {
				throw new System.ApplicationException(string.Format("Invalid path for foreign link in insert. Field '{0}' refers to a path that does not exist", foreignPath.Path[foreignPath.Path.Length-1].Name));
			}

			if (!foreignPath.EnsurePathHasKeys(this.host, this, false, false)) {
				return null;
			}

			// get the ID value if there is one, put it in the update where clause below
			string foreignRowID = foreignPath.Path[foreignPath.Path.Length-1].GetPredicate().GetValue("ID")?.ToString();
			if (foreignRowID == null) {
				return null;
			}

			return GetSelect(req, foreignType, foreignPath, false);
		}

		/// <summary>
		/// Builds a RecID path query for newPath. Any "***" placeholder in the SQL is replaced with
		/// the selected column: `alias._RecID`, preceded by the provider's TOP 1 text unless seq is
		/// set.
		/// </summary>
		internal string GetSelect(QuerySource.QueryRequestDetails req, Schema.ComplexType type, CPathExpression newPath, bool seq)
		{
			string alias;
			string parentField;
			string parentTable;
			Schema.ComplexType lastType;

			string sql = GetJoinSqlForPath(type.OwnerSchema.Root, newPath, out parentTable, out alias, out parentField, req, true, true, true, null, out lastType);

			sql = sql.Replace("***", (seq ? "" : SqlTop(1)+" ")+alias+"._RecID");

			return sql;
		}

		protected string ConstructUpdateSql(CPathExpression path, IDataSourceNode node, Schema.ComplexType ctype, out ArrayList fieldNames, out List<IDbDataParameter> parameters, Hashtable subqueries)
		{
			fieldNames = new ArrayList();
			ArrayList fieldValues = new ArrayList();
			parameters = new List<IDbDataParameter>();

			GetSqlFieldValues(path, node, fieldNames, fieldValues, parameters, null, subqueries);

			string updateTable = null;
			
			if (fieldNames.Count > 0) {
				StringBuilder str = new StringBuilder();

				string table = GetTableName(ctype.Name);
				
				str.Append("update [%^%] set ");
				
				int fieldsActuallyFilled = 0;
				int num2 = 0;
				for (num2 = 0; num2 < fieldNames.Count; num2++) {
					if (fieldNames[num2].ToString() == "ID") continue;

					if (fieldsActuallyFilled > 0) {
						str.Append(", ");
					}

					str.Append(string.Format("[{0}] = {1}", fieldNames[num2], (string)fieldValues[num2]));

					fieldsActuallyFilled++;
				}

				string localRequestSql;
				string localTable;
				string localTableID;
				Schema.ComplexType localParentCType;
				
				localRequestSql = GetJoinSqlForPath(node.Schema.Root, path, out localTable, out localTableID, out updateTable, null, true, false, true, null, out localParentCType);
				
				if (subqueries != null) {
					subqueries.Add("Z1", localRequestSql);
					localRequestSql = "@Z1";
				}

				str.Append(" where [_RecID]=(");
				str.Append(localRequestSql+")");				
				
				updateTable = str.ToString();
				updateTable = updateTable.Replace("[%^%]", "["+table+"]");
				updateTable = updateTable.Replace("select ***", "");
			}
			
			return updateTable;
		}

		/// <summary>
		/// Runs as a timer callback and from the UserSettings setter. The file is moved to a temp
		/// name first, so the reader works on a private copy while writers can start a new file. A
		/// move that fails with an IOException is retried up to 30 times with waits of 1-2 seconds.
		/// The finally block reschedules the next run and deletes the temp file, even when no file
		/// exists. Errors are traced and never thrown. With no file configured at all, nothing is
		/// rescheduled.
		/// </summary>
		private void ReadTransactionLog(object sender, EventArgs args)
		{
			try {
				string file = this.TxnLogInFile;
				if (string.IsNullOrEmpty(file) && this.userSettings != null && this.userSettings.OverrideDefaults) {
					file = this.userSettings.TxnLogInFile;
				}

				int min = this.TxnLogReadFreqMin;
				if (min == 0 && this.userSettings != null && this.userSettings.OverrideDefaults) {
					min = this.userSettings.TxnLogReadFreqMin;
				}

				List<string> errors = new List<string>();
				if (!string.IsNullOrEmpty(file)) {
					string tmpfile = null;
					try {
						if (File.Exists(file)) {
							int retries = 30;
							tmpfile = this.host.GetTempFileName();

							if (File.Exists(tmpfile))
								File.Delete(tmpfile);

							// try to take ownership of the file when moving it
							for (int i=0; i<retries; i++) {
								try {
									File.Move(file, tmpfile);
									break;
								} catch (IOException ex) {
									Random r = new Random();
									Thread.Sleep(1000+r.Next(1000));
									if (i == retries-1) {
										throw new ApplicationException("Unable to move the transaction file for reading: "+ex.Message, ex);
									}
								}
							}
						}
						else {
							return;
						}

						this.helper.LoadTransactionFile(this, errors, tmpfile);
						if (errors.Count > 0) {
							string allerrors = string.Join("\r\n", errors.ToArray());
							this.host.DebugTrace("SqlAdapter", "Errors reported while reading transaction log file: "+allerrors);
						}
					} finally {
						if (min != 0) {
							this.host.SetUpTimer(min*60, this.ReadTransactionLog);
						}
						if (File.Exists(tmpfile))
							File.Delete(tmpfile);
					}
				}
			} catch (Exception ex) {
				host.DebugTrace("Synchronization", "Error reading transaction log: "+ex.ToString());
			}
		}

		/// <summary>
		/// Logs only when an out file resolves to a non-empty name. The user-settings fallback
		/// applies only when the field is null, so an empty string disables logging. Inside an
		/// ambient transaction the entry is buffered on the enlistment until a commit writes it.
		/// Otherwise it is written at once.
		/// </summary>
		protected void LogTransaction(Helper.TransactionOperations op, CPathExpression path, IDataSourceNode node, bool deep, string ctype, string[] ignoreWarnings)
		{
			string file = this.TxnLogOutFile;
			if (file == null && this.userSettings != null && this.userSettings.OverrideDefaults) {
				file = this.userSettings.TxnLogOutFile;
			}
			
			if (file != null && file != "") {
				StringBuilder txn = this.helper.MarshalTransaction(op, path, node, deep, ctype, ignoreWarnings);
				
				SqlTxnAdapter txnRef = (SqlTxnAdapter)this.GetCelCurrentTxn();
				if (txnRef != null) {
					if (txnRef.TxnLog == null) {
						txnRef.TxnLog = new List<StringBuilder>();
					}
					txnRef.TxnLog.Add(txn);
				} else  {
					List<StringBuilder> TxnLog = new List<StringBuilder>();
					TxnLog.Add(txn);
					this.WriteTxnLogFile(TxnLog);
				}
			}
		}

		/// <summary>
		/// A null list is ignored. The file is opened with FileShare.None, so a second writer gets
		/// an IOException and retries after a random wait of under a second. Any other exception
		/// fails immediately. The list is cleared in finally, even after a failure, so entries are
		/// never rewritten.
		/// </summary>
		internal void WriteTxnLogFile(List<StringBuilder> TxnLog)
		{
			if (TxnLog == null) {
				return;
			}

			try {
				string file = this.TxnLogOutFile;
				if (string.IsNullOrEmpty(file) && this.userSettings != null && this.userSettings.OverrideDefaults) {
					file = this.userSettings.TxnLogOutFile;
				}
				
				if (!string.IsNullOrEmpty(file)) {
					for (int i=0; i<this.MaxTxnLogRetries+1; i++) {
						try {
							// txn log will contain a stringbuilder for each txn
							FileStream fileStream = File.Open(file, FileMode.Append, FileAccess.Write, FileShare.None);
							StreamWriter writer = new StreamWriter(fileStream);

							foreach (StringBuilder str in TxnLog) {
								writer.WriteLine(str.ToString());
							}

							writer.Flush();
							fileStream.Close();
							break;
						} catch (IOException ex) {
							if (i == this.MaxTxnLogRetries) {
								throw new ApplicationException("Error writing to the application log file '"+file+"': "+ex.Message, ex);
							}

							// file is already in use by another process, wait a random amount of time and try again
							Random r = new Random();
							Thread.Sleep(r.Next(1000));
						} catch (Exception ex) {
							throw new ApplicationException("Error writing to the application log file '"+file+"': "+ex.Message, ex);
						}
					}
				}
			} finally {
				TxnLog.Clear();
			}
		}

		/// <summary>
		/// Requests only plain, hyperlink and email primitive fields. An empty sequence gives null,
		/// a one-item sequence gives ItemAt(1), and a bare node is returned as is. Anything else
		/// throws because more than one node matched.
		/// </summary>
		internal IDataSourceNode RetrieveSimpleNode(CPathExpression path, Schema.ComplexType ctype) 
		{
			List<FieldReference> flds = new List<FieldReference>();
			foreach (Schema.ElementField field in ctype.Fields.Values) {
				if ((field.SpecialField == Schema.ElementField.SpecialFieldOptions.NONE ||
				     field.SpecialField == Schema.ElementField.SpecialFieldOptions.Hyperlink ||
				     field.SpecialField == Schema.ElementField.SpecialFieldOptions.EmailAddress) && field.IsTypePrimitive) {
					flds.Add(new FieldReference(field.Name));
				}
			}

			IDataSource src = host.RunSnapshotQuery(this.StartSession(), path, flds.ToArray());
			if (src is IDataSourceSequence && ((IDataSourceSequence)src).Count == 0) {
				return null;
			} else if (src is IDataSourceSequence && ((IDataSourceSequence)src).Count == 1) {
				return (src as IDataSourceSequence).ItemAt(1) as IDataSourceNode;
			} else {
				if (!(src is IDataSourceNode)) 
					throw new ApplicationException("Matches multiple nodes when only one was expected");
				else
					return src as IDataSourceNode;
			}
		}

        /// <summary>
        /// Inside an ambient transaction the connection belongs to the enlistment, which closes it
        /// on Commit or Abort, so nothing is done here.
        /// </summary>
        public void CloseConn(IDbConnection conn)
		{
			if (Utility.CurrentTransaction.Enabled) {
				return;
			}
			conn.Close();
		}

        /// <summary>
        /// The transaction to pass to CreateCommand: the enlisted one, or null outside an ambient
        /// transaction.
        /// </summary>
        internal IDbTransaction GetCurrentTxn()
        {
	        if (Utility.CurrentTransaction.Enabled) {
				var adapter = (SqlTxnAdapter)Utility.CurrentTransaction.GetEnlistment(typeof(SqlTxnAdapter));
				return adapter.GetSqlTxn();
			}

			return null;
		}
    
        /// <summary>
        /// The enlistment itself, so LogTransaction can buffer entries on it. It is null when no
        /// ambient transaction is enabled.
        /// </summary>
        internal SqlTxnAdapter GetCelCurrentTxn()
        {
	        if (Utility.CurrentTransaction.Enabled) {
				return (SqlTxnAdapter) Utility.CurrentTransaction.GetEnlistment(typeof(SqlTxnAdapter));
			}

			return null;
		}

		/// <summary>
		/// The helper walks the cascade and calls InternalDelete for each item. An ActionReturn
		/// thrown along the way, such as a failed external delete, is returned. Other exceptions
		/// are wrapped in an ActionReturn. Success returns null.
		/// </summary>
		public ActionReturn Delete(CPathExpression path, Schema.ComplexType ctype, IDataSourceNode node, string[] ignoreWarnings, bool deleteBecauseOfMove)
		{
			Helper.DeleteHandler i = this.InternalDelete;
			try {
				helper.CascadeDelete(null, path.ToString(true), path, ctype, ignoreWarnings, i, true, false, deleteBecauseOfMove);
			} catch (ActionReturn ret) {
				Utility.PreserveStackTrace(ret);
				return ret;
			} catch (Exception ex) {
				Utility.PreserveStackTrace(ex);
				return new ActionReturn(ex);
			}
			return null;
		}

		private void InternalDeleteDeep(string path, Schema.ComplexType ctype)
		{
			var insparsedPath = CPathExpression.Compile(path);
			var src = this.StartSession();

			var deepQueryer = new SqlQuerySession.DeepQueryProcessor(this);
			var config = new Synchronizer.TransferConfig();
			config.Source = src;
			config.SourcePath = insparsedPath;
			config.TransferLongListsWithoutFilters = true;
			config.GetPrimaryKeysOnly = true;

			deepQueryer.Query(new SqlQuerySession(this), insparsedPath, config, false);
		}

		/// <summary>
		/// Types with an external data source delete through that source's cache and throw a failed
		/// ActionReturn. "/" deletes every row of the root table. Any other path becomes three
		/// statements: flag the matching index rows, delete the records, then delete the flagged
		/// index rows. For Order at /Customer[ID="4"]/Order this is roughly "update [Order__PX] set
		/// Flag=1 where [NodeRecID]  in (...); delete [Order]  where [_RecID]  in (...); delete
		/// [Order__PX] where Flag=1".
		/// </summary>
		internal void InternalDelete(string strPath, Schema.ComplexType ctype, bool deleteBecauseOfMove, IDataSourceSequence idList)
		{
			string deleteSql = null;
			var path = CPathExpression.Compile(strPath);
			
			if (!String.IsNullOrEmpty(ctype.ExternalDataSource)) {
				 SqlQuerySession.SetUpExternalDataSourceCache(host, ctype);
				 ActionReturn aret = ctype.ExternalDataSourceCache.Delete(path, null);
				 if (!aret.Successful) {
					 throw aret;
				 }
				 return;

			} else {
				string updateFrom = null;
				Schema.ComplexType lastType;
				
				if (strPath == "/") {
					string table = this.GetTableName(ctype.OwnerSchema.Root.Name);
					deleteSql = "delete from ["+table+"]";
				} else {
					var sql = new StringBuilder();
					string table = this.GetTableName(ctype.Name);

					sql.Append("delete [%^%] ");
					
					var req = new QuerySource.QueryRequestDetails();
					req.Fields = new FieldReference[]{new FieldReference(RecIDField)};
					deleteSql = this.GetJoinSqlForPath(ctype.OwnerSchema.Root, path, out updateFrom, out updateFrom, out updateFrom, req, false, false, true, null, out lastType);
					
					// "=" is used only when the last step has an ID and the provider supports
					// scalar subqueries. Otherwise " in " lets the locating query return several
					// rows.
					string eq = "=";
					if (path.GetLastPathItem().GetPredicate().GetValue("ID") == null) {
						eq = " in ";
					}
					if (!this.GetSupportedFeatures().SupportsScalarSubQueries)
						eq = " in ";
					sql.Append(" where [_RecID] "+eq+"(");

					sql.Append(deleteSql+")");
				
					string path2 = "update [" + table + "__PX] set Flag=1 where [NodeRecID] "+eq+"(" + deleteSql + "); ";
					path2 += sql.ToString();
					path2 += "; delete [" + table + "__PX] where Flag=1";

					path2 = path2.Replace("select ***", "");
					path2 = path2.Replace("%^%", table);

					deleteSql = path2;
				}
			}
		   		IDbConnection conn = null;
			    try {
				    conn = NewConnection();
                    if (conn == null) {
                        throw new ApplicationException("The system is shutting down");
                    }
				    IDbCommand cmd = CreateCommand(deleteSql, conn, GetCurrentTxn());
				    
				    try {
					    if (this.GetSupportedFeatures().SupportsTimeout) {
						    cmd.CommandTimeout = TimeoutInSeconds;
					    }
					    this.LogCommand(cmd);

					    // Without batched-query support, the script is split on ';' and run one
					    // statement at a time. A transaction log entry is recorded for each
					    // statement that runs.
					    string[] sqlstmts = new string[] { deleteSql };
                        if (!this.GetSupportedFeatures().SupportsBatchedQueries) {
                            sqlstmts = deleteSql.Split(new char[]{ ';' });
                        }
                        foreach (string sql in sqlstmts) {
							if (sql.Trim() == "") continue;

						    cmd.CommandText = sql;
						    try {
						        this.LogTransaction(Helper.TransactionOperations.Delete, path, null, false, ctype.Name, null);
						        cmd.ExecuteNonQuery();
						    }
						    catch (SqlException ex) {
							    throw new ApplicationException(string.Format("Delete SQL Failed: {0}({1})", ex.Message, deleteSql), ex);
					        }
                        }
				    }
				    finally
				    {
					    if (cmd != null) cmd.Dispose();
				    }

				    // The provider's cleanup runs on the same connection after the delete
				    // statements.
				    this.RunPostDeleteSQL(conn, path.ToString(), ctype);
			    } finally {
					if (conn != null) this.CloseConn(conn);
			    }
		
			
			    // Moves keep their file data. Otherwise files are removed for the single keyed
			    // record, or for each ID in idList when the path has no key.
			    if (deleteBecauseOfMove == false) {
				    if (path.GetLastPathItem().GetIDPredicate() != null)
					    helper.CheckForFileData(path, null, ctype, Helper.FileOperation.Delete, false);
				    else if (idList != null) {
					    foreach (IDataSourceNode set in idList) {
						    var idValue = set.GetChildData("ID").ToString();
						    var retval = path.Clone();
						    retval.AppendPredicate("ID", idValue);
						    helper.CheckForFileData(retval, null, ctype, Helper.FileOperation.Delete, false);
					    }
				    }
			    }
		    
		}

        /// <summary>
        /// An empty node returns an empty ActionReturn without touching the database. With events,
        /// oldData is a lazily loaded view of the current record for the hooks, and either hook may
        /// veto. Success returns null, and a connection returned by the provider update is released
        /// through CloseConn.
        /// </summary>
        public ActionReturn Update(CPathExpression path, IDataSourceNode node, string[] ignoreWarnings, bool fireEvents)
        {
	        IDbConnection conn = null;
	        try {
		        if (node.ChildCount == 0)
			        return new ActionReturn();
		        Schema.ComplexType parentCType = node.Schema.FindElement(node.SchemaElementName);

		        IDataSourceNode oldData = fireEvents ? new LazyNode(this.host, this, path, parentCType.OwnerSchema, parentCType.Name) : null;

		        ActionReturn retValue = null;
		        if (fireEvents) {
			        retValue = this.helper.PreUpdateProcessing(path, oldData, ref node, ignoreWarnings);
			        if (retValue != null && retValue.Successful == false) {
				        return retValue;
			        }
		        }

		        if (!string.IsNullOrEmpty(parentCType.ExternalDataSource)) {
					SqlQuerySession.SetUpExternalDataSourceCache(host, parentCType);
					parentCType.ExternalDataSourceCache.Update(path, node, null);
				} else {
					conn = ProcessUpdateDbOperation(path, node, ignoreWarnings, conn, parentCType);
					this.helper.CheckForFileData(path, node, parentCType, Helper.FileOperation.Update, false);
				}

		        if (fireEvents) {
			        retValue = this.helper.PostUpdateProcessing(path, path.ToString(), parentCType, oldData, node, ignoreWarnings);
			        if (retValue != null && retValue.Successful == false) {
				        return retValue;
			        }
		        }
		        return null;
	        } finally {
		        if (conn != null)
			        this.CloseConn(conn);
	        }
        }

		// once schema generation is complete, all tables can be verified
		public void InitializationComplete()
		{
			// Upgrade failures are traced and shown to the user outside the server, then rethrown.
			// On success, a non-specific change at "/" is sent so the host refreshes everything.
			this.host.DebugTrace("SqlAdapter", "Checking SQL Server database schema...");
			try {
				if (CheckForUpgrades()) {
					this.host.DebugTrace("SqlAdapter", "Changes applied successfully.");
				} else {
					this.host.DebugTrace("SqlAdapter", "...database schema up to date.");
				}
			} catch (Exception ex) {
				Utility.PreserveStackTrace(ex);
				this.host.DebugTrace("SqlAdapter", "ERROR APPLYING SCHEMA UPGRADE: "+ex.ToString());
				if (Platform.Instance.RunningInServer == false) {
					this.host.ReportError(this, "UpgradeDb", "UPGRADE FAILED", "Error applying schema upgrade: "+ex.Message, true, null);
				}
				throw ex;
			}

			// notify the model source that the model has changed
			ChangeSet changes = new ChangeSet();			
			changes.AddChange(ChangeType.NonSpecific, "/", CPathExpression.Compile("/"), null, null);
			host.ProcessUpdates(this, changes);
		}

        private void LoadSettings(string filename)
        {
	        // Queues a read operation that calls AsyncLoadSettings with the file name. Failures
	        // are reported through loadSettingsWork_Failed.
	        loadSettingsWork = host.QueueOperation(OperationType.Read, "Loading settings", this, "AsyncLoadSettings", filename);
			loadSettingsWork.Failed += this.loadSettingsWork_Failed;
			loadSettingsWork.Start();
		}

		/// <summary>
		/// AcceptedCommands builds a new empty table on every call, so this returns false for any
		/// command.
		/// </summary>
		public bool CanAcceptCommand(string command)
		{
            return AcceptedCommands.Contains(command);
        }

		public Hashtable AcceptedCommands {
			get {
				Hashtable ht = new Hashtable();
                return ht;
            }
        }

		/// <summary>
		/// When user controlled, Config is taken out for serialization and PostSerialize restores
		/// it. The two calls must bracket every serialization.
		/// </summary>
		public void PreSerializePreparation(object parent)
		{
            if (this.UserControlled && this.Config != null) {
                this.oldConfig = this.Config;
                this.Config = null;
            }
        }

		public void PostSerialize(object parent)
		{
            if (this.UserControlled && this.oldConfig != null) {
                this.Config = this.oldConfig;
                this.oldConfig = null;
            }
        }

		[PropertyNonSerialized]
		public Type UserSettingsType {
			get {
				return typeof(SqlAdapterUserSettings);
			}
		}

		/// <summary>
		/// Runs from the one-second timer set in OnLoadComplete. The settings file is loaded only
		/// for user-controlled adapters.
		/// </summary>
		private void delayedStartup(object sender, EventArgs e)
		{
			if (SettingsFile != null && UserControlled == true) {
				LoadSettings(this.SettingsFile);
			}
		}

		/// <summary>
		/// The getter never returns null. The setter replaces null with defaults and immediately
		/// reads the incoming transaction log, and that read also schedules later runs.
		/// </summary>
		[PropertyNonSerialized]
		public object UserSettings {
			get {
				if (this.userSettings == null) {
					this.userSettings = new SqlAdapterUserSettings();
                }
                return this.userSettings;
			}
			set {
				this.userSettings = (SqlAdapterUserSettings)value;
				if (this.userSettings == null) {
					this.userSettings = new SqlAdapterUserSettings();
                }

				// read the transaction log to restore passed txns
				this.ReadTransactionLog(null, null);
			}
		}

		private void loadSettingsWork_Failed(object sender, QueuedItem.FailedEventArgs args)
		{
			host.ReportError(this, "Loading Settings", "Error Loading Settings", "The settings file could not be loaded", args.Exc.ToString(), true, null);
        }

        /// <summary>
        /// Order matters: host first, then the startup timer, then the optional sqlserver.cfg from
        /// the app path. Then helper (null until here), the session expiry timer, and finally the
        /// subclass hook. Config lines are split on '=' and only the text after the first '=' up to
        /// any second one is kept, so "Server=a=b" sets "a". Unknown names are ignored, and a bad
        /// UseExistingLogin value fails the whole load.
        /// </summary>
        public void OnLoadComplete(IQueryEngineHost ws)
        {
	        this.host = ws;					
	        ws.SetUpTimer(1, delayedStartup);
	        
	        // read global settings from central file
	        string serverFile = Path.Combine(ws.GetAppPath(), "sqlserver.cfg");
	        if (File.Exists(serverFile)) {
		        try {
			        foreach (var line in File.ReadAllLines(serverFile)) {
				        if (line.Contains("=")) {
					        var val = line.Split('=')[1];
					        var name = line.Split('=')[0];
					        if (name == "DocumentRootFolder") {
						        DocumentRootFolder = val;
					        }

					        if (name == "Server") {
						        this.Server = val;
					        }

					        if (name == "UseExistingLogin") {
						        this.UseExistingLogin = bool.Parse(val);
					        }

					        if (name == "UserID") {
						        this.UserID = val;
					        }

					        if (name == "Password") {
						        this.Password = val;
					        }
				        }
			        }
		        } catch (Exception ex) {
			        throw new ApplicationException("Error reading sqlserver.cfg: "+ex.Message);
		        }
	        }

	        this.helper = new Helper(ws, true, true, true, FireEvents, this);
	        this.helper.DocumentRootFolder = DocumentRootFolder;

	        // start checking for stale sessions
	        ws.SetUpTimer(10, SessionManagerCheckForExpirations);

	        // allow subclasses to run initialization
	        this.RunInitialization(ws);
        }

        /// <summary>
        /// Override point for subclasses. It runs after host and helper are set.
        /// </summary>
        protected virtual void RunInitialization(IQueryEngineHost ws)
        {
        }

        private void ImportDefaultData()
        {
        }

		/// <summary>
		/// A SqlDbAdmin with this adapter and prefix compares the configured schema with the
		/// database. It returns true when it applied changes. An empty database with
		/// LoadFileWhenDone set also triggers ImportDefaultData.
		/// </summary>
		private bool CheckForUpgrades()
		{
            var admin = new SqlDbAdmin();
            admin.Adapter = this;
            admin.TablePrefix = TablePrefix;
            admin.OnLoadComplete(host);
			
			IDbConnection conn = null;
			try {
				TryCreateDatabase();
				conn = this.NewConnection();
				bool emptySchema;

				bool rslt = admin.CheckForUpgrades(conn, this.Config.GetDatabaseSchema(this.host), out emptySchema);
				if (emptySchema && this.LoadFileWhenDone != null) {
					this.ImportDefaultData();
				}

				return rslt;
			} finally {
				if (conn != null)
					this.CloseConn(conn);
			}
		}

		/// <summary>
		/// Each call creates a new SqlQuerySession and returns its query source.
		/// </summary>
		public QuerySource StartSession()
		{
            var newSess = new SqlQuerySession(this);
            var src = newSess.Source;
            return src;
		}

		/// <summary>
		/// Both outputs are null without a host. rootType is null when the schema has no root.
		/// </summary>
		public void GetQueryResultSchema(out Schema schema, out string rootType)
		{
			if (host == null)
            {
                schema = null;
                rootType = null;
                return;
            }

            schema = this.Config.GetDatabaseSchema(this.host);
            // if the root of the schema is known, just return the root type in the out parameters
            if (this.Config.GetDatabaseSchema(this.host).Root != null) {
                rootType = this.Config.GetDatabaseSchema(this.host).Root.Name;
            } else {
	            rootType = null;
            }
		}

		/// <summary>
		/// For each node, `_RecID` is copied into the type's RecordID field (the last one found, if
		/// several). Missing bool values are filled with their defaults, where only the exact text
		/// "True" counts as true. It returns early when the type is unknown or needs neither step.
		/// </summary>
		internal void FillInReferenceNumbers(XmlSequence seq)
		{
			Schema.ComplexType ctype = seq.Schema.FindElement(seq.SchemaElementName);

			bool fillInID = false;
			string idFieldName = null;
            bool fillInBool = false;
            Dictionary<string, bool> boolFields = null;
			
			if (ctype == null)
				return;

            foreach (Schema.ElementField fld in ctype.Fields.Values) {
	            if (fld.SpecialField == Schema.ElementField.SpecialFieldOptions.RecordID) {
		            fillInID = true;
		            idFieldName = fld.Name;
	            }

	            if (fld.IsTypePrimitive && fld.PrimitiveDataType == typeof(bool) && !string.IsNullOrEmpty(fld.DefaultValue)) {
		            fillInBool = true;
		            if (boolFields == null) {
			            boolFields = new Dictionary<string, bool>();
		            }
		            boolFields.Add(fld.Name, fld.DefaultValue == "True");
	            }
            }

            if (!fillInID && !fillInBool)
	            return;

			foreach (IDataSourceNode node in seq) {
				if (idFieldName != null) {
					node.InternalSet(idFieldName, node.GetChildData(RecIDField));
				}

                if (fillInBool) {
	                foreach (KeyValuePair<string, bool> kvp in boolFields) {
		                if (node.GetChildData(kvp.Key) == null) {
			                node.InternalSet(kvp.Key, kvp.Value);
		                }
	                }
                }
			}
		}

		/// <summary>
		/// Copies the subtree at path from the file database into this adapter. Primary keys are
		/// kept and file data is not downloaded.
		/// </summary>
		internal void InsertDeep(CPathExpression path, XmlFileDb db)
		{
			var config = new Synchronizer.TransferConfig();
			config.CType = db.DatabaseSchema.FindElement(db.DatabaseSchema.Root.Name);
			config.Host = this.host;
			config.OnlyChanges = false;
			config.ReCreatePrimaryKeys = false;
			config.Source = db.StartSession();
			config.SourcePath = path;
			config.Target = this.StartSession();
			config.DownloadFileData = false;
			config.TargetPath = path;
			Synchronizer.Transfer(config);
		}

		/// <summary>
		/// The reverse of InsertDeep: copies the subtree at path from this adapter into the file
		/// database.
		/// </summary>
		internal void QueryDeep(CPathExpression path, XmlFileDb db)
		{
			var config = new Synchronizer.TransferConfig();
			config.CType = db.DatabaseSchema.FindElement(db.DatabaseSchema.Root.Name);
			config.Host = this.host;
			config.OnlyChanges = false;
			config.ReCreatePrimaryKeys = false;
			config.Target = db.StartSession();
			config.TargetPath = path;
			config.Source = this.StartSession();
			config.SourcePath = path;
			Synchronizer.Transfer(config);
		}

		/// <summary>
		/// File-based session persistence throws for every call.
		/// </summary>
		void ICeliumSessionPersistenceManager.DeleteFile(string session, string id)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void ICeliumSessionPersistenceManager.SubmitFile(string session, string id, string suggestedName, ref long position, byte[] data, int keepForMinutes)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void ICeliumSessionPersistenceManager.CloseFile(string session, string id)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		ICelFileStream ICeliumSessionPersistenceManager.RetrieveFile(string session, string id)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Only updates an existing row. A session with no row is left unchanged.
		/// </summary>
		void ICeliumSessionPersistenceManager.SetInfoSet(string session, string data)
		{
			string sql = string.Format("update [{0}] set BlobData=@P1 where sessionID=@P2", this.GetTableName("_SessionInfo"));
			this.RunSql(sql, data, session);
		}

		/// <summary>
		/// RunSqlGet upper-cases column names and has already turned DBNull into null.
		/// </summary>
		string ICeliumSessionPersistenceManager.GetInfoSet(string session)
		{
			string sql = string.Format("select blobdata from [{0}] where sessionID=@P1", this.GetTableName("_SessionInfo"));
			Hashtable ht = this.RunSqlGet(sql, session);
			if (ht == null)
			{
				return null;
			}
			if (ht["BLOBDATA"] == null || ht["BLOBDATA"] == DBNull.Value)
			{
				return null;
			}
			return ht["BLOBDATA"].ToString();
		}

		/// <summary>
		/// Parameters are positional and named P1, P2 and so on, with nulls sent as DBNull. A null
		/// connection (shutdown or missing server) means nothing runs. The connection is closed
		/// only when there is no current transaction.
		/// </summary>
		internal void RunSql(string sql, params object[] prams)
		{
			IDbConnection conn = this.NewConnection();

			try {
				if (conn != null) {
					using (IDbCommand dbCommand = this.CreateCommand(sql, conn, this.GetCurrentTxn()))
					{
						int i = 1;
						foreach (object param in prams)
						{
							object value = param;
							if (value == null) 
							{
								value = DBNull.Value;
							}

							IDbDataParameter dbDataParameter = dbCommand.CreateParameter();
							dbDataParameter.ParameterName = "P" + i++;
							dbDataParameter.Value = value;
							dbCommand.Parameters.Add(dbDataParameter);
						}

					    if (this.GetSupportedFeatures().SupportsTimeout)
							dbCommand.CommandTimeout = TimeoutInSeconds;

						this.LogCommand(dbCommand);
						dbCommand.ExecuteNonQuery();
					}
				}
			} finally {
				if (this.GetCurrentTxn() == null && conn != null)
					conn.Close();
			}
		}

		internal void LogCommand(IDbCommand cmd)
		{
		}

        /// <summary>
        /// Returns the first row only, keyed by upper-case column names, with DBNull turned into
        /// null. Shutdown or a broken connection gives an empty table. With HasRows support an
        /// empty result gives null, and without it an empty table. Parameters here are passed as
        /// given and are not converted from null.
        /// </summary>
        internal Hashtable RunSqlGet(string sql, params object[] prams)
        {
	        IDbConnection conn = this.NewConnection();
	        Hashtable retValue = new Hashtable();
	        System.Data.Common.DbDataReader dataReader = null;
	        
	        try {
		        if (conn == null) {
			        return new Hashtable();
		        }
		        ConnectionState state = conn.State;
		        if (state == ConnectionState.Broken) {
			        return new Hashtable();
		        }

		        IDbCommand dbCommand = this.CreateCommand(sql, conn, this.GetCurrentTxn());
		        try {
				int i = 1;
				foreach (object param in prams)
				{
					IDbDataParameter dbDataParameter = dbCommand.CreateParameter();
					dbDataParameter.ParameterName = "P" + i++;
					dbDataParameter.Value = param;
					dbCommand.Parameters.Add(dbDataParameter);
				}

				if (this.GetSupportedFeatures().SupportsTimeout)
					dbCommand.CommandTimeout = TimeoutInSeconds;

				dataReader = dbCommand.ExecuteReader() as System.Data.Common.DbDataReader;
				if (this.GetSupportedFeatures().SupportsHasRows) {
					if (!(dataReader.HasRows == false)) {
						if (dataReader.Read()) {	// only interested in a single record
						
							for (int j = 0; j < dataReader.FieldCount; j++)
							{
								object obj = dataReader.GetValue(j);
								if (obj == DBNull.Value)
								{
									obj = null;
								}
								retValue.Add(dataReader.GetName(j).ToUpper(), obj);
							}
						}
					}
					else {
						return null;
					}
				} else {
					if (dataReader.Read()) {
						for (int j = 0; j < dataReader.FieldCount; j++)
						{
							object obj = dataReader.GetValue(j);
							if (obj == DBNull.Value)
							{
								obj = null;
							}
							retValue.Add(dataReader.GetName(j).ToUpper(), obj);
						}
					}
				}
				dataReader.Close();
		        } finally {
			        if (dbCommand != null) dbCommand.Dispose();
		        }
	        }
	        finally {
		        if (dataReader != null) dataReader.Close();
		        if (this.GetCurrentTxn() == null && conn != null) conn.Close();
	        }
	        return retValue;
        }

        /// <summary>
        /// Without batching, each ';'-separated statement runs alone and contributes its own list,
        /// which is null when it had no data. With batching, one command returns one list per
        /// result set.
        /// </summary>
        internal virtual List<XmlSequence> RunSqlGetListMultiResult(Schema.ComplexType ctype, string sql, bool getFileSnapshot)
        {
	        if (!this.GetSupportedFeatures().SupportsBatchedQueries) {
		        string[] list = sql.Split(new char[]{';'});
                List<XmlSequence> alllists = new List<XmlSequence>();
                foreach (string stmt in list) {
			        if (stmt.Trim() != "")
			            alllists.Add(RunSqlGetList(ctype, stmt, getFileSnapshot));
		        }
		        return alllists;
	        } else {
		        return RunSqlGetList(ctype, sql, true, null, getFileSnapshot);
	        }
        }
		
        /// <summary>
        /// First result set only. It is null when nothing came back.
        /// </summary>
        internal XmlSequence RunSqlGetList(Schema.ComplexType ctype, string sql, bool getFileSnapshot)
        {
	        var retval = this.RunSqlGetList(ctype, sql, false, null, getFileSnapshot);
	        if (retval == null || retval.Count == 0)
		        return null;
	        return retval[0];
        }

        /// <summary>
        /// Parameter values are copied into parameters created by this command, with nulls sent as
        /// DBNull. Every result set is read. With separateResults each set gets its own sequence,
        /// and otherwise all rows collect in the first one. Null is returned when no set reported
        /// rows, but shutdown or a broken connection returns the single empty list instead. Without
        /// HasRows support every set counts as data.
        /// </summary>
        internal List<XmlSequence> RunSqlGetList(Schema.ComplexType ctype, string sql, bool separateResults, List<IDbDataParameter> sqlParams, bool getFileSnapshot)
        {
	        IDbConnection conn = this.NewConnection();

	        var retValues = new List<XmlSequence>();
	        System.Data.Common.DbDataReader dataReader = null;
	        XmlSequence list = new XmlSequence();
	        if (ctype != null) {
		        list.Schema = ctype.OwnerSchema;
		        list.SchemaElementName = ctype.Name;
	        }

	        retValues.Add(list);
	        int setNumber = 1;
			bool hadInitialData = false;
	        try {
		        if (conn == null) {
			        return retValues;
		        }
		        ConnectionState state = conn.State;
		        if (state == ConnectionState.Broken) {
			        return retValues;
		        }

		        IDbCommand cmd = this.CreateCommand(sql, conn, this.GetCurrentTxn());
		        try {
			        if (this.GetSupportedFeatures().SupportsTimeout)
				        cmd.CommandTimeout = TimeoutInSeconds;

					if (sqlParams != null) {
				        foreach (IDbDataParameter par in sqlParams) {
							object value = par.Value;
							if (value == null)
							{
								value = DBNull.Value;
							}
	                    
							IDbDataParameter dbDataParameter = cmd.CreateParameter();
							dbDataParameter.ParameterName = par.ParameterName;
							dbDataParameter.Value = value;
							cmd.Parameters.Add(dbDataParameter);
				        }
			        }

			        dataReader = cmd.ExecuteReader() as System.Data.Common.DbDataReader;
			        do {
				        if (separateResults && setNumber > 1) {
					        list = new XmlSequence();
					        if (ctype != null) {
						        list.Schema = ctype.OwnerSchema;
						        list.SchemaElementName = ctype.Name;
					        }

					        retValues.Add(list);
				        }

				        if (!this.GetSupportedFeatures().SupportsHasRows || dataReader.HasRows != false) {
					        hadInitialData = true;
					        FillSequenceFromDataReader(ctype, list, dataReader, getFileSnapshot);
				        }
				        setNumber++;
			        } while (dataReader.NextResult() != false);
		        }
		        finally
		        {
			        if (cmd != null) cmd.Dispose();
		        }
	        }
	        finally
	        {
		        if (dataReader != null) dataReader.Close();

		        if (this.GetCurrentTxn() == null && conn != null) conn.Close();
	        }

	        if (hadInitialData == false)
		        return null;
	       
	        return retValues;
        }

        /// <summary>
        /// Each row becomes an XmlInfoSet, keeping the columns that IncludeField accepts. A
        /// database null is replaced by the field's default unless that default is an empty string.
        /// Non-empty CelFileData text is parsed into a content type and path and wrapped as
        /// FileData. With a snapshot, the file is copied to a temp file first, so the caller gets
        /// its own copy.
        /// </summary>
        private void FillSequenceFromDataReader(Schema.ComplexType ctype, XmlSequence list, System.Data.Common.DbDataReader reader, bool getFilesAsSnapshot)
        {
	        while (reader.Read()) {
		        XmlInfoSet set = new XmlInfoSet();
		        if (ctype != null) {
			        set.SchemaElementName = ctype.Name;
			        set.Schema = ctype.OwnerSchema;
		        }

		        for (int j = 0; j < reader.FieldCount; j++) {
			        object val = reader.GetValue(j);
			        string name = reader.GetName(j);
			        bool istype = false;

			        if (val == DBNull.Value) {
				        val = null;
				        istype = true;
			        }

			        if (!SqlQuerySession.IncludeField(val, name, true))
				        continue;

			        if (istype && ctype != null) {
				        var fld = ctype.FindField(name);
				        if (fld != null) {
					        var def = fld.GetDefaultValue();
					        if (!(def is string) || (def is string && !string.IsNullOrEmpty((string)def)))
						        val = def;
				        }
			        }

			        if (val is string && ctype != null && !string.IsNullOrEmpty((string)val)) {
				        var fld = ctype.FindField(name);
						if (fld != null && fld.SpecialField == Schema.ElementField.SpecialFieldOptions.CelFileData) {
							string contentType;
							string filePath;
							helper.ParseFileData((string)val, out contentType, out filePath);

							var adapter = new FileData((Stream)null);
							if (getFilesAsSnapshot == true) {
								try
								{
									// create a temp path
									var filename = host.GetTempFileName();
									File.Copy(filePath, filename);

									filePath = filename;
								}
								catch (Exception ex)
								{
									throw new ApplicationException("Internal error: The file "+filePath+" could not be copied ("+ex.Message+")");
								}
							}

							adapter.ContentType = contentType;
							adapter.FileName = filePath;
							val = adapter;
						}
					}

					set.Add(name, val);
		        }
		        list.Add(set);
	        }
        }

        /// <summary>
        /// Deletes expired session rows by the database clock (GETDATE). It reschedules itself
        /// every 600 seconds in finally, so a failed run still comes back.
        /// </summary>
        private void SessionManagerCheckForExpirations(object sender, EventArgs args)
        {
	        try {
		        this.RunSql(string.Format("delete from [{0}] where Expires <= GETDATE()", this.GetTableName("_SessionInfo")));
	        } finally {
		        this.host.SetUpTimer(600, SessionManagerCheckForExpirations);
	        }
        }

		/// <summary>
		/// Pushes Expires forward from the local clock by the stored timeouts. For example, 0 days,
		/// 2 hours and 30 minutes give now plus 2:30. A missing session is ignored.
		/// </summary>
		void ICeliumSessionPersistenceManager.TouchSession(string sess)
		{
			Hashtable ht = RunSqlGet(string.Format("select SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires from [{0}] where SessionID=@P1", this.GetTableName("_SessionInfo")), sess);
			if (ht == null || ht.Count == 0) {
				return;
			}

			int days = (int)ht["TIMEOUTDAYS"];
			int hours = (int)ht["TIMEOUTHOURS"];
			int mins = (int)ht["TIMEOUTMINS"];

			this.RunSql(string.Format("update [{0}] set Expires = @P2 where SessionID=@P1", this.GetTableName("_SessionInfo")), sess, DateTime.Now+TimeSpan.FromDays((double)days)+TimeSpan.FromHours((double)hours)+TimeSpan.FromMinutes((double)mins));
		}

		/// <summary>
		/// The insert runs only when the flag is false: when no row matches, or when GetLogin
		/// reports a null user. GetLogin turns a null user name into "", so an existing row
		/// normally keeps its values. Expires starts at the local time now plus the given timeouts.
		/// </summary>
		void ICeliumSessionPersistenceManager.NewSession(string sess, int timeoutDays, int timeoutHours, int timeoutMins)
		{
			Hashtable ht = RunSqlGet(string.Format("select SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires from [{0}] where SessionID=@P1", this.GetTableName("_SessionInfo")), sess);
			bool insert = true;
			if (ht == null || ht.Count == 0)
			{
				insert = false;
			}
			else
			{
				string user;
				string pass;
				string cultureID;
				((ICeliumSessionPersistenceManager)this).GetLogin(sess, out user, out pass, out cultureID);
				if (user == null)
				{
					insert = false;
				}
			}

			if (insert == false) {
				string sql = string.Format("insert into [{0}] ( SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires ) values ( @P1, @P2, @P3, @P4, @P5 )", this.GetTableName("_SessionInfo"));
				RunSql(sql, sess, timeoutDays, timeoutHours, timeoutMins, DateTime.Now+TimeSpan.FromDays((double)timeoutDays)+TimeSpan.FromHours((double)timeoutHours)+TimeSpan.FromMinutes((double)timeoutMins));
			}
		}

		/// <summary>
		/// Stores the credentials, then extends the session's expiry.
		/// </summary>
		void ICeliumSessionPersistenceManager.SetLogin(string session, string userName, string password, string cultureID)
		{
			string sql = string.Format("update [{0}] set username=@P1, password=@P2, cultureID=@P3 where sessionID=@P4", this.GetTableName("_SessionInfo"));
			RunSql(sql, userName, password, cultureID, session);
			((ICeliumSessionPersistenceManager)this).TouchSession(session);
		}

		/// <summary>
		/// No row gives null for every output. A row with no user name gives "", so callers can
		/// tell "no session" from "not logged in".
		/// </summary>
		void ICeliumSessionPersistenceManager.GetLogin(string session, out string userName, out string password, out string cultureID)
		{
			string sql = string.Format("select username, password, cultureID from [{0}] where sessionID=@P1", this.GetTableName("_SessionInfo"));
			Hashtable ht = RunSqlGet(sql, session);
			if (ht == null)
			{
				userName = null;
				password = null;
				cultureID = null;
				return;
			}
			userName = (string)ht["USERNAME"];
			password = (string)ht["PASSWORD"];
			if (ht["CULTUREID"] != DBNull.Value)
			{
				cultureID = (string)ht["CULTUREID"];
			}
			else
			{
				cultureID = null;
			}
			if (userName == null)
			{
				userName = "";
			}
		}

		void ICeliumSessionPersistenceManager.SetLastSyncTimeStamp(string session, DateTime date)
		{
			string sql = "update [" + this.GetTableName("_SessionInfo") + "] set lastsynctime=@P1 where sessionID=@P2";
			this.RunSql(sql, date, session);
		}

		/// <summary>
		/// No row, or no stored time, gives DateTime.MinValue.
		/// </summary>
		DateTime ICeliumSessionPersistenceManager.GetLastSyncTimeStamp(string session)
		{
			string sql = "select LastSyncTime from [" + this.GetTableName("_SessionInfo") + "] where sessionID=@P1";
			Hashtable hashtable = this.RunSqlGet(sql, session);
			if (hashtable == null || hashtable["LASTSYNCTIME"] == null)
			{
				return DateTime.MinValue;
			}
			return (DateTime)hashtable["LASTSYNCTIME"];
		}

		/// <summary>
		/// SetStateVars stores the action as "ID|Ref", and this splits it back. For example,
		/// "Approve|R7" gives actionID "Approve" and actionRef "R7". A stored value without "|"
		/// leaves actionRef null.
		/// </summary>
		void ICeliumSessionPersistenceManager.GetStateVars(string session, out string actionRef, out string actionID, out string newTitle, out string focusPath, out string focusSource, out string from)
		{
			string sql = "select PendingActionActionID,PendingActionTitle,PendingActionFocusPath,PendingActionFocusSource,PendingActionFrom from [" + this.GetTableName("_SessionInfo") + "] where sessionID=@P1";
			Hashtable ht = this.RunSqlGet(sql, session);
			if (ht == null)
			{
				actionID = null;
				newTitle = null;
				focusPath = null;
				focusSource = null;
				actionRef = null;
				from = null;
				return;
			}
			actionRef = null;
			actionID = (string)ht["PENDINGACTIONACTIONID"];
			if (actionID != null && actionID.Contains("|"))
			{
				actionRef = actionID.Split(new char[]{'|'})[1];
				actionID = actionID.Split(new char[]{'|'})[0];
			}
			newTitle = (string)ht["PENDINGACTIONTITLE"];
			focusPath = (string)ht["PENDINGACTIONFOCUSPATH"];
			focusSource = (string)ht["PENDINGACTIONFOCUSSOURCE"];
			from = (string)ht["PENDINGACTIONFROM"];
		}

		void ICeliumSessionPersistenceManager.SetStateVars(string session, string actionRef, string actionID, string newTitle, string focusPath, string focusSource, string from)
		{
			string sql = string.Format("update [{0}] set PendingActionActionID=@P1, PendingActionTitle=@P2, PendingActionFocusPath=@P3, PendingActionFocusSource=@P4, PendingActionFrom=@P5 where sessionID=@P6", this.GetTableName("_SessionInfo"));
			// The reference is always appended after "|", so a null actionRef is stored as "ID|"
			// and read back as an empty reference.
			RunSql(sql, actionID+"|"+actionRef, newTitle, focusPath, focusSource, from, session);
		}

        /// <summary>
        /// The record number is formatted into the SQL. All index rows for that record are fetched
        /// and turned back into a keyed path.
        /// </summary>
        internal string ResolveRecordNumber(QuerySource source, string ctype, int recNum)
        {
	        string sql = string.Format("select * from [{0}__PX] where NodeRecID = {1}", GetTableName(ctype), recNum);

	        XmlSequence matches = this.RunSqlGetList(null, sql, false);
	        return ConstructPathFromPathIndexEntries(recNum, matches);
        }

        /// <summary>
        /// Rows for recNum are concatenated in the order returned. Within a row, reading stops at
        /// the first empty F slot. For example, F0=Customer, K0=3, F1=Order, K1=9 give
        /// /Customer[ID="3"]/Order[ID="9"]. A null sequence gives null, and no matching rows give
        /// "".
        /// </summary>
        internal static string ConstructPathFromPathIndexEntries(int recNum, XmlSequence seq)
        {
	        string pathFor = "";
	        
	        if (seq == null)
		        return null;

	        foreach (IDataSourceNode item in seq) {
		        if ((int)item.GetChildData("NodeRecID") == recNum) {
			        for (int x=0; x<SqlDbAdmin.PathItemsPerIndexRow; x++) {
				        if (item.GetChildData("F"+x) == null) {
					        break;
				        }
				        string fieldName = item.GetChildData("F"+x).ToString();
				        string pred = item.GetChildData("K"+x).ToString();

				        if (fieldName == null || fieldName == "") {
					        break;
				        }
				        pathFor = pathFor + "/" + fieldName + "[ID=\"" + pred + "\"]";
			        }
		        }
	        }
	        return pathFor;
        }
        /// <summary>
        /// Choices for what CreatePathIndexSelectSql emits before its from and where parts.
        /// </summary>
        public enum PathIndexQuery
        {
	        RecID,
	        RecIDAndParents,
	        GetAllIDs,
	        FromOnly,
	        InnerJoin,
        };

        /// <summary>
        /// Rolls back any ambient transaction and closes the connection NewConnection returns. It
        /// then sets Shutdown, so later NewConnection calls return null.
        /// </summary>
        void ICeliumCloseNotification.Close(bool forceClose)
        {
	        IDbTransaction txn = this.GetCurrentTxn();
	        if (txn != null) {
		        txn.Rollback();
	        }

	        IDbConnection conn = this.NewConnection();
	        if (conn != null) {
		        conn.Close();
	        }

	        this.Shutdown = true;
        }

        void IXAMLItem.FinishedSetup(IServiceProvider host)
        {
        }

        /// <summary>
        /// A new instance on each read. Lockless writes and geospatial indexing are both reported
        /// as unsupported.
        /// </summary>
        public DatabaseFeatures Features
        {
	        get {
		        return new DatabaseFeatures { LocklessWrites = false, GeoSpatialIndexing=false };
	        }
        }

		/// <summary>
		/// Runs sp_spaceused for each table in the schema and parses the ROWS value as
		/// "&lt;number&gt; &lt;unit&gt;". KB, MB and GB are scaled up, so "12 KB" adds 12288 to the
		/// total.
		/// </summary>
		public long GetDatabaseSize()
		{
			long total = 0;
			foreach (var table in this.Config.GetDatabaseSchema(this.host).ElementDefinitions.Keys) {
				var result = this.RunSqlGet("EXEC sp_spaceused @P1", this.GetTableName((string)table));

				var sStringSize = result["ROWS"].ToString();
				var ssizeType = sStringSize.Split(new char[]{' '});
				var size = int.Parse(ssizeType[0]);

				if (ssizeType[1] == "KB")
					size = size*1024;
				if (ssizeType[1] == "MB")
					size = size*1024*1024;
				if (ssizeType[1] == "GB")
					size = size*1024*1024*1024;

				total += size;
			}

			return total;
		}
    }
}
