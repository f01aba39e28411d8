/*
 * Maps a schema-driven document tree onto SQL tables. Paths such as /Customer[ID=...]/Order become
 * joins, inserts, updates and deletes. Each node is stored in the table named by TablePrefix plus
 * its complex type, and is tied to its parent by a Parent_ column and to its full path by the
 * encoded _Path/_Path2 columns and a __PX path index. Insert and Update wrap abstract provider
 * hooks in the Helper's pre- and post-processing, and Delete runs through Helper.CascadeDelete
 * with InternalDelete as its callback. NewConnection, CloseConn and the nested SqlTxnAdapter2
 * share one connection per ambient transaction, and transaction log entries are buffered on that
 * transaction until commit. OnLoadComplete has to run before the write paths, because it stores
 * the host and creates the Helper they use; InitializationComplete then checks the database
 * schema.
 */
using System;
using System.IO ;
using System.Collections ; 
using System.Data.SqlClient  ;
using System.ComponentModel ;

using System.Text ; 
using System.Windows.Forms ;
using System.Collections.Generic;

using Radeo.Utilities ;

using ZenriNex ;
using AppSharp.XAML;
using System.Data;
using System.Data.Common;
using Utility = Radeo.Utilities.Utility;
using ComplexType = ZenriNex.Schema.ComplexType;
using ElementField = ZenriNex.Schema.ElementField;

namespace XmlDbAdapter
{
    /// <summary>
    /// Provider-neutral base. Subclasses supply connections, commands, parameters, the TOP syntax,
    /// feature flags and the insert, update and post-delete SQL. This class builds the path-based
    /// SQL text and handles transactions, the transaction log and the _SessionInfo session rows.
    /// </summary>
    [Serializable]
    public abstract class BaseSqlAdapter2 : System.Windows.Forms.UserControl, ICeliumClient, IQuerySourceSession, ISchemaSource, calrora.ICommandHandler, ISerializePrepare, ISupportsUserSettings, ZenriNex.ICeliumSessionPersistenceManager, ISupportsInitDone, ICeliumCloseNotification, IXAMLItem
	{
        internal object ConfigLock = new object();

        /// <summary>
        /// Lazily built index from a complex type name to every field, in any type not prefixed
        /// BL_, whose ComplexType refers to that name. GetFieldsForType fills it on its first call
        /// and reuses it from then on.
        /// </summary>
        private Radeo.Utilities.DupDictionary<string, ElementField> fieldsOfType;
        /// <summary>
        /// Passed by value to the Helper constructor in OnLoadComplete, so changing it after load
        /// does not reach that Helper.
        /// </summary>
        public  bool FireEvents = true;
        /// <summary>
        /// When this is set and CheckForUpgrades reports a newly created database,
        /// ImportDefaultData is called.
        /// </summary>
        public string LoadFileWhenDone;

		private System.ComponentModel.IContainer components;
		[NonSerialized]
		internal const string RecIDField = "_RecID";
        [NonSerialized]
        internal  const int TimeoutInSeconds = 120;
        /// <summary>
        /// Encoded paths at or above this length are split. The first 448 characters go to _Path
        /// and the rest to _Path2, and paths longer than 896 characters are refused (see
        /// ConstructInsertRecordSql).
        /// </summary>
        public const int SQLServerMaxIndexSize = 449;

        /// <summary>
        /// Set by OnLoadComplete. Until then GetQueryResultSchema returns two nulls, and methods
        /// that call into the host cannot run.
        /// </summary>
        internal IQueryEngineHost host;
        private const string fileExt = ".adhocrep.sqldata";
        /// <summary>
        /// Created in OnLoadComplete. Event processing, cascade deletes, file data, transaction
        /// marshalling and log replay all go through it.
        /// </summary>
        internal Helper helper;
        internal double totalTime;
        internal double totalRuns;
        internal double averageTime;
        internal double maxCommandRunTime;
        internal Hashtable translatedFields = new Hashtable();

		public BaseSqlAdapter2()
		{
		}

        /// <summary>
        /// Returns the fields that reference the given type. On the first call the index is built
        /// from that type's OwnerSchema and kept, so later calls only look up the name. Example: if
        /// type Order has a field whose ComplexType is Customer, GetFieldsForType(Customer) returns
        /// that Order field.
        /// </summary>
        public List<ElementField> GetFieldsForType(ComplexType type)
        {
            if (fieldsOfType == null)
            {
                Radeo.Utilities.DupDictionary<string, ElementField> all = new DupDictionary<string, ElementField>();
                GetFieldsOfType(type.OwnerSchema, all);
                fieldsOfType = all;
            }
            return fieldsOfType.GetList(type.Name);
        }
        /// <summary>
        /// Walks every complex type of the schema and adds each field that names a ComplexType
        /// under that target name. Several fields aiming at the same type all accumulate in the
        /// DupDictionary.
        /// </summary>
        protected void GetFieldsOfType(Schema schema, Radeo.Utilities.DupDictionary<string, ElementField> fieldsOfType)
        {
            foreach (ComplexType ctype in schema.ElementDefinitions.Values)
            {
                // Types prefixed BL_ are left out, so their fields never appear in the index.
                if (ctype.Name.StartsWith("BL_")) continue;  
                foreach (ElementField field in ctype.Fields.Values)
                {
                    if (!string.IsNullOrEmpty(field.ComplexType))
                        fieldsOfType.Add(field.ComplexType, field);
                }
            }
        }

        

        /// <summary>
        /// These flags steer branches throughout the class: RequiresServer, SupportsTimeout,
        /// SupportsBatchedQueries, SupportsHasRows and SupportsSqlVariables.
        /// </summary>
        public    abstract   SqlDbFeatures GetSupportedFeatures();
        /// <summary>
        /// Read each time NewConnection opens a connection, so changed server settings take effect
        /// on the next connection.
        /// </summary>
        public  abstract string GetConnectionString();
        public  abstract string GetConnectionStringSafe();

        public abstract void RunPostDeleteSQL(IDbConnection conn, string strPath, ComplexType ctype)  ;
        /// <summary>
        /// NewConnection calls Open on the returned connection and then
        /// RunConnectionInitialization.
        /// </summary>
        public  abstract IDbConnection CreateConnection(string connection);

        /// <summary>
        /// Called from NewConnection until one call succeeds (guarded by verifiedDatabase), and
        /// again by CheckForUpgrades.
        /// </summary>
        public abstract void TryCreateDatabase();
        /// <summary>
        /// Overload for callers that do not need the transaction. The connection may still belong
        /// to an ambient transaction, so release it through CloseConn.
        /// </summary>
        internal IDbConnection NewConnection()
        {
            IDbTransaction ignored;
            return NewConnection(out ignored);
        }
        /// <summary>
        /// Returns an open connection, or null when the adapter is shut down or when a server is
        /// required but none is configured. If the coordinator says the transaction should start
        /// here, it opens a connection, begins a transaction and enrolls a SqlTxnAdapter2 for later
        /// calls to reuse. If a transaction is already enlisted, it returns that adapter's
        /// connection. Otherwise it opens a plain connection. Login failures (18456) are retried up
        /// to three times with a 3 second pause, so four attempts at most are made before the
        /// exception is rethrown.
        /// </summary>
        internal IDbConnection NewConnection(out IDbTransaction currTxn)
        {
            if (Shutdown)
            {
                currTxn = null;
                return null;
            }
            int retryAttempt = 0;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    currTxn = null;
                    if (GetSupportedFeatures().RequiresServer)
                    {
                        // && binds tighter than ||. With OverrideDefaults off, the adapter's own
                        // Server must be set; with it on, the user setting's Server must be set.
                        // Either one empty returns null instead of throwing.
                        if (string.IsNullOrEmpty(Server) && !userSettings.OverrideDefaults ||
                            userSettings.OverrideDefaults && string.IsNullOrEmpty(userSettings.Server))
                        {
                            return null;
                        }
                    }

                    // Double-checked so that TryCreateDatabase runs at most once per adapter, even
                    // with concurrent callers. After the first success the outer test skips the
                    // lock. If TryCreateDatabase throws, the flag stays false and the next call
                    // tries again.
                    if (!verifiedDatabase)
                    {
                        lock (typeof(BaseSqlAdapter))
                        {
                            if (!verifiedDatabase)
                            {
                                TryCreateDatabase();
                                verifiedDatabase = true;
                            }
                        }
                    }

                    // The coordinator decides whether this call opens the database transaction.
                    // The enrolled SqlTxnAdapter2 then owns the connection and closes it on Commit
                    // or Abort.
                    if (Utility.CurrentTransaction.ShouldStartTxn(typeof(SqlTxnAdapter2),
                        Utility.TransactionCoordinator.TransactionPriority.Database))
                    {
                        string str = GetConnectionString();
                        IDbConnection conn = CreateConnection(str);
                        conn.Open();
                        RunConnectionInitialization(conn);
                        SqlTxnAdapter2 txn = new SqlTxnAdapter2(conn, conn.BeginTransaction(), this);
                        Utility.CurrentTransaction.Enroll(txn);
                        currTxn = txn.GetSqlTxn();
                        return conn;
                    }
                    else if (Utility.CurrentTransaction.Enabled)
                    {
                        // Reuses the connection and transaction already enlisted for this ambient
                        // transaction instead of opening another.
                        SqlTxnAdapter2 txn = (SqlTxnAdapter2)Utility.CurrentTransaction.GetEnlistment(typeof(SqlTxnAdapter2));
                        currTxn = txn.GetSqlTxn();
                        return txn.GetConn();
                    }
                    else
                    {
                        // No ambient transaction: the caller owns this connection, and CloseConn
                        // will close it.
                        string str = GetConnectionString();
                        IDbConnection conn = CreateConnection(str);
                        conn.Open();
                        RunConnectionInitialization(conn);
                        return conn;
                    }
                }
                catch (SqlException ex)
                {
                    // Only 18456, which the trace reports as a login failure, is retried. Any
                    // other SqlException, and the fourth login failure, propagate to the caller.
                    if (ex.Number == 18456 &&
                        retryAttempt < 3)
                    {
                        host.DebugTrace("SqlSever", "Login failure reported, retrying. " + ex.ToString());
                        System.Threading.Thread.Sleep(3000);
                        retryAttempt++;
                        retry = true;
                    }
                    else
                        throw;
                }
            }
            while (retry);
            throw new ApplicationException("Connection null");

        }

        public abstract IDbCommand CreateCommand(string testDb, IDbConnection conn);
        public abstract IDbCommand CreateCommand(string testDb, IDbConnection conn, IDbTransaction txn);
        public   abstract void RunConnectionInitialization(IDbConnection conn);
        /// <summary>
        /// Provider row-limit clause. GetSelect puts it in front of the ID column when one row is
        /// wanted.
        /// </summary>
        public abstract string SqlTop(int num);
        /// <summary>
        /// Parameter factory. Names are passed without @ (as in P0, PR3 or X2), and the SQL text
        /// refers to them as @ plus that name.
        /// </summary>
        public abstract IDbDataParameter CreateSqlParameter(string p, SqlDbType sqlDbType);
        

        /// <summary>
        /// Prepends TablePrefix. With prefix app_, type Customer maps to table app_Customer; a null
        /// prefix leaves the name unchanged.
        /// </summary>
        public string GetTableName(string table)
        {
            return TablePrefix + table;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal: O'Brien becomes
        /// O''Brien. Null stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the schema's root with a new type named Config.RootName. The new type has one
        /// sequence field per entry of Config.RootTypes, each named after its complex type and
        /// typed as it. The old root's entry is removed from ElementDefinitions before the new type
        /// is added and made Root.
        /// </summary>
        private void SetUpRoot()
        {
            Schema schema = Config.OriginalSchema;
            if (schema.Root != null)
                schema.ElementDefinitions.Remove(schema.Root.Name);

            ComplexType rootType = new ComplexType();
            rootType.OwnerSchema = schema;
            rootType.Name = Config.RootName;
            foreach (Settings.ComplexTypeReference reference in Config.RootTypes)
            {
                ElementField field = rootType.AddField(reference.ComplexType, reference.ComplexType);
                field.Sequence = true;
            }

            schema.ElementDefinitions.Add(rootType.Name, rootType);
            schema.Root = rootType;
        }

        /// <summary>
        /// Both suspend and resume do nothing in this adapter.
        /// </summary>
        public void SuspendOperations(String reason)
        {
        }
        public void ResumeOperations()
        {
        }

        /// <summary>
        /// Maps SQL Server type names to CLR types for reading column metadata. Names that are not
        /// listed fall back to string, as do image, varbinary and sql_variant.
        /// </summary>
        internal static Type SqlToClrType(string type)
        {

            switch (type)
            {
                case "image": return typeof(string);
                case "text": return typeof(string);
                case "ntext": return typeof(string);
                case "uniqueidentifier": return typeof(string);
                case "tinyint": return typeof(int);
                case "smallint": return typeof(int);
                case "int": return typeof(int);
                case "smalldatetime": return typeof(DateTime);
                case "real": return typeof(double);
                case "money": return typeof(decimal);
                case "datetime": return typeof(DateTime);
                case "float": return typeof(double);
                case "sql_variant": return typeof(string);
                case "bit": return typeof(bool);
                case "decimal": return typeof(decimal);
                case "numeric": return typeof(double);
                case "smallmoney": return typeof(decimal);
                case "bigint": return typeof(long);
                case "varbinary": return typeof(string);
                case "varchar": return typeof(string);
                case "binary": return typeof(bool);
                case "char": return typeof(string);
                case "timestamp": return typeof(DateTime);
                case "nvarchar": return typeof(string);
                case "nchar": return typeof(string);
                case "sysname": return typeof(string);
                default: return typeof(string);
            }
        }

        /// <summary>
        /// Column types used when defining columns. Strings become nvarchar(255), matching the
        /// 255-character limit GetSqlFieldValues enforces on plain string fields. long is stored as
        /// int, and any unlisted type throws.
        /// </summary>
        internal static string ClrToSqlType(Type type)
        {
            if (type == typeof(string))
                return "nvarchar(255)";
            else if (type == typeof(double))
                return "float";
            else if (type == typeof(DateTime))
                return "datetime";
            else if (type == typeof(decimal))
                return "money";
            else if (type == typeof(long))
                return "int";
            else if (type == typeof(string))
                return "ntext";
            else if (type == typeof(bool))
                return "bit";
            else if (type == typeof(int))
                return "int";
            else
                throw new ApplicationException("The type is not supported");
        }
        /// <summary>
        /// Comments fields hold long text and bind as NText. Every other field binds by its
        /// primitive CLR type.
        /// </summary>
        internal static SqlDbType ClrToSqlDbType(ElementField field)
        {
            if (field.SpecialField == ElementField.SpecialFieldOptions.Comments)
                return SqlDbType.NText;
            return ClrToSqlDbType(field.PrimitiveDataType);
        }

        /// <summary>
        /// Parameter types. Both int and long bind as Int, object binds as NText, and any other
        /// type throws ApplicationException.
        /// </summary>
        internal static SqlDbType ClrToSqlDbType(Type type)
        {
            if (type == typeof(string))
                return SqlDbType.NVarChar;
            else if (type == typeof(double))
                return SqlDbType.Float;
            else if (type == typeof(decimal))
                return SqlDbType.Money;
            else if (type == typeof(DateTime))
                return SqlDbType.DateTime;
            else if (type == typeof(long) || type == typeof(int))
                return SqlDbType.Int;
            else if (type == typeof(string))
                return SqlDbType.NText;
            else if (type == typeof(bool))
                return SqlDbType.Bit;
            else if (type == typeof(object))
                return SqlDbType.NText;
            else
                throw new ApplicationException("The type is not supported");
        }

        /// <summary>
        /// Sets up the settings
        /// </summary>
        public  void OnLoadComplete(IQueryEngineHost ws)
        {
            // Entry point from the host. It stores the host, schedules delayedStartup, applies
            // overrides from sqlserver.cfg in the application folder, then creates the Helper,
            // starts the session expiry sweep and calls RunInitialization. The cfg file is read
            // before the Helper is built, so a DocumentRootFolder given there reaches the Helper.
            host = ws;

            // Goes through the host timer rather than being called here, so LoadSettings runs
            // after OnLoadComplete has returned.
            ws.SetUpTimer(1, new EventHandler(delayedStartup));

            if (System.IO.File.Exists(System.IO.Path.Combine(ws.GetAppPath(), "sqlserver.cfg"))) {
                try {
                    // Each line is KEY=VALUE. Lines without '=' are skipped and unknown keys are
                    // ignored. The value is the text between the first and second '='. Example:
                    // Port=1433 sets Port to 1433, while Port=abc makes int.Parse throw and aborts
                    // the read.
                    foreach (String line in System.IO.File.ReadAllLines(System.IO.Path.Combine(ws.GetAppPath(), "sqlserver.cfg")))
                    {
                        if (line.Contains("="))
                        {
                            String val = line.Split('=')[1];
                            String parm = line.Split('=')[0];
                            if (parm == "DocumentRootFolder")
                                DocumentRootFolder = val;
                            if (parm == "Server")
                                Server = val;
                            if (parm == "Port")
                                Port = int.Parse(val);
                            if (parm == "UseExistingLogin")
                                UseExistingLogin = bool.Parse(val);
                            if (parm == "TablePrefix")
                                TablePrefix = val;
                            if (parm == "UserID")
                                UserID = val;
                            if (parm == "Password")
                                Password = val;
                            // Any value other than TRUE, in any letter case, leaves upgrades
                            // enabled.
                            if (parm == "DisableUpgrades")
                                DisableUpgrades = (val.ToString().ToUpper() == "TRUE");

                        }

                    }
                }
                catch (Exception ex)  {
                    // Keys applied before the failing line keep their new values. Only the message
                    // of the inner error is kept.
                    throw new ApplicationException("Error reading sqlserver.cfg: " + ex.Message); 
                }

            }

            helper = new Helper(ws, true, true, true,  FireEvents, this);
            helper.DocumentRootFolder = DocumentRootFolder;

            // Starts the expired-session sweep. The handler re-arms itself every TimeoutInSeconds.
            ws.SetUpTimer(10, new EventHandler(SessionManagerCheckForExpirations));

            RunInitialization(ws);
        }
        /// <summary>
        /// Hook for subclasses. It is called last in OnLoadComplete, after host and helper are set.
        /// </summary>
        protected virtual void RunInitialization(IQueryEngineHost ws) { }

        private void ImportDefaultData()
        {
        }

        /// <summary>
        /// When true, CheckForUpgrades still creates the database and opens a connection but skips
        /// the schema comparison, so it reports no changes.
        /// </summary>
        public bool DisableUpgrades;
        /// <summary>
        /// Builds a SqlDbAdmin2 bound to this adapter and TablePrefix, makes sure the database
        /// exists, and lets the admin compare the live tables with the configured database schema.
        /// Returns true when the admin applied changes. The connection is released through
        /// CloseConn in finally, even when the check throws.
        /// </summary>
        private bool CheckForUpgrades()
        {
            SqlDbAdmin2 admin = new SqlDbAdmin2();
            admin.Adapter = this;
            admin.TablePrefix = TablePrefix;
            admin.OnLoadComplete(host);

            IDbConnection conn = null;
            try {
                TryCreateDatabase();
                conn = NewConnection();

                bool createdNew = false;
                bool changesMade = false;

                if (!DisableUpgrades)
                    changesMade = admin.CheckForUpgrades(conn, Config.GetDatabaseSchema(host), out createdNew);

                if (createdNew && LoadFileWhenDone != null)
                    ImportDefaultData();

                return changesMade;
            }
            finally {
                if (conn != null)
                    CloseConn(conn);
            }
        }
        /// <summary>
        /// Each call creates a new SqlQuerySession2. Callers receive its QuerySource, not the
        /// session itself.
        /// </summary>
        public QuerySource StartSession()
        {
            SqlQuerySession2 session = new SqlQuerySession2(this);
            return session.Source;
        }

        public bool UseShallowDocLibrary;

        /// <summary>
        /// Update passes a null connection in and closes any non-null connection that comes back.
        /// </summary>
        protected abstract IDbConnection ProcessUpdateDbOperation(
            CPathExpression path,
            IDataSourceNode node,
            string[] ignoreWarnings,
            IDbConnection conn, ComplexType ctype);

        /// <summary>
        /// Insert calls this after pre-insert processing and before file data handling and
        /// post-insert processing.
        /// </summary>
        public abstract void ProcessInsertDbOperation(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, ComplexType ctype);

        /// <summary>
        /// Inside an ambient transaction the connection belongs to the enlisted SqlTxnAdapter2,
        /// which closes it on Commit or Abort, so this returns without closing.
        /// </summary>
        public void CloseConn(IDbConnection conn)
        {        
            if (Utility.CurrentTransaction.Enabled)
                return;
            conn.Close();
        }

        /// <summary>
        /// Post-processes rows read for a sequence. Counter fields are set from _RecID, null bool
        /// fields take their declared default, and encrypted fields are decrypted. Which fields
        /// belong to each group is worked out once per ComplexType and cached on it. Each cached
        /// list stays null when no field qualifies, so a type with none of them returns before
        /// touching any node.
        /// </summary>
        internal void FillInReferenceNumbers(IDataSourceSequence seq)
        {
            ComplexType type = seq.Schema.FindElement(seq.SchemaElementName );
            if (type == null)
                return;
            List<string> counterfields = null;
            List<string> encFields = null;
            Dictionary<string, bool> boolFields = null;
            if (!type.KnownHasCounterFields)
            {
                foreach (ElementField field in type.Fields.Values)
                {
                    if (field.SpecialField == ElementField.SpecialFieldOptions.Count)
                    {
                        if (counterfields == null)
                            counterfields = new List<string>();
                        counterfields.Add(field.Name);
                    }
                    if (field.IsTypePrimitive && (field.PrimitiveDataType == typeof(bool)) && !string.IsNullOrEmpty(field.DefaultValue))
                    {
                        if (boolFields == null)
                            boolFields = new Dictionary<string, bool>();
                        // Only the exact text True gives true. Any other non-empty default, such
                        // as true or 1, gives false.
                        boolFields.Add(field.Name, field.DefaultValue == "True");
                    }
                    if (field.Encrypt)
                    {
                        if (encFields == null)
                            encFields = new List<string>();
                        encFields.Add(field.Name);
                    }
                }
                // Cached on the type object, so fields added to that type later are not picked up
                // by this scan.
                type.KnownHasCounterFields = true;
                type.CounterFields = counterfields;
                type.EncryptedFields = encFields;
                type.BoolFieldsWithDefaults = boolFields;
            }
            if (type.CounterFields == null && type.EncryptedFields == null && type.BoolFieldsWithDefaults == null)
                return;
            foreach (IDataSourceNode node in seq)
            {
                if (type.CounterFields != null)
                {
                    foreach (string fieldname in type.CounterFields)
                    {
                        // The counter value callers see is the row's _RecID.
                        node.InternalSet(fieldname, node.GetChildData(RecIDField));
                    }
                }
                if (type.BoolFieldsWithDefaults != null)
                {
                    foreach (KeyValuePair<string, bool> pair in type.BoolFieldsWithDefaults)
                    {
                        if (node.GetChildData(pair.Key) == null)
                            node.InternalSet(pair.Key, pair.Value);
                    }
                }
                if (type.EncryptedFields != null)
                {
                    foreach (string fieldname in type.EncryptedFields)
                    {
                        // Reverses the encryption GetSqlFieldValues applies before these fields
                        // are written.
                        node.InternalSet(fieldname, SqlQuerySession2.Decrypt((string)node.GetChildData(fieldname)));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the database schema and its root type name. Both are null before OnLoadComplete
        /// has set the host, and rootType is also null when the schema has no root.
        /// </summary>
        public void GetQueryResultSchema(out Schema schema, out string rootType)
        {
            if (host == null)
            {
                schema = null;
                rootType = null;
                return;
            }
            schema = Config.GetDatabaseSchema(host);
            if (Config.GetDatabaseSchema(host).Root != null)
                rootType = Config.GetDatabaseSchema(host).Root.Name;
            else
                rootType = null;
        }

        /// <summary>
        /// Accepts no commands: always returns false and leaves message unchanged.
        /// </summary>
        public bool ExecuteCommand(string command, ref string message, params object[] args)
        {
            return false;
        }

        /// <summary>
        /// Settings file that delayedStartup loads, but only when UserControlled is true.
        /// </summary>
        public string SettingsFile;
        /// <summary>
        /// When true, settings come from SettingsFile and Config is kept out of serialization (see
        /// PreSerializePreparation).
        /// </summary>
        public bool UserControlled;
        public string Server;
        public string Database;
        public string UserID;
        public string Password;
        public bool UseExistingLogin;
        /// <summary>
        /// Outbound transaction log. When null, LogTransaction and WriteTxnLogFile fall back to
        /// userSettings.TxnLogOutFile if OverrideDefaults is set.
        /// </summary>
        public string TxnLogOutFile;
        public int TxnLogMaxDaysToKeep = 3;
        /// <summary>
        /// Inbound transaction log replayed by ReadTransactionLog. TxnLogReadFreqMin is its polling
        /// period in minutes; 0 means read on each trigger without re-arming a timer.
        /// </summary>
        public string TxnLogInFile;
        public int TxnLogReadFreqMin = 15;
        public string DocumentRootFolder;

        public int Port = -1;

        /// <summary>
        /// Queues the load on the host as a Wait operation that invokes AsyncLoadSettings by name
        /// with the file name. A failure is reported through loadSettingsWork_Failed rather than
        /// thrown here.
        /// </summary>
        private void LoadSettings(string filename)
        {
            loadSettingsWork = host.QueueOperation(OperationType.Wait, "Loading settings", this, "AsyncLoadSettings", new object[] { filename });
            loadSettingsWork.Failed += new QueuedItem.FailedEventHandler(loadSettingsWork_Failed);

            loadSettingsWork.Start();
        }



        /// <summary>
        /// Becomes true after TryCreateDatabase succeeds inside NewConnection, and nothing in this
        /// class sets it back.
        /// </summary>
        bool verifiedDatabase;
        QueuedItem loadSettingsWork;

        /// <summary>
        /// AcceptedCommands returns a new, empty table on every read, so this returns false for
        /// every command.
        /// </summary>
        public bool CanAcceptCommand(string command)
        {
            return AcceptedCommands.Contains(command);
        }

        public Hashtable AcceptedCommands
        {
            get
            {
                Hashtable val = new Hashtable();
                return val;
            }
        }


        /// <summary>
        /// Adapter configuration: schema reference, root name and root types, and foreign key
        /// instructions.
        /// </summary>
        public Settings Config = new Settings();

        public TranslationSettings TranslationConfig = new TranslationSettings();

        /// <summary>
        /// Paired with PostSerialize. When UserControlled is set, Config is moved to oldConfig and
        /// nulled for the duration of serialization, so settings that come from SettingsFile are
        /// not written into the serialized adapter. PostSerialize must follow, or Config stays
        /// null.
        /// </summary>
        public void PreSerializePreparation(object parent)
        {
            if (UserControlled && Config != null)
            {
                oldConfig = Config;
                Config = null;
            }
        }

       

        public void PostSerialize(object parent)
        {
            if (UserControlled && oldConfig != null)
            {
                Config = oldConfig;
                oldConfig = null;
            }
        }

        /// <summary>
        /// Holds Config between PreSerializePreparation and PostSerialize.
        /// </summary>
        Settings oldConfig;

        /// <summary>
        /// Reports SqlAdapterUserSettings, the type the UserSettings setter casts any assigned
        /// value to.
        /// </summary>
        [AppSharp.XAML.PropertyNonSerialized]
        public Type UserSettingsType
        {
            get
            {
                return typeof(SqlAdapterUserSettings);
            }
        }

        /// <summary>
        /// Runs from the timer set in OnLoadComplete. It loads only when SettingsFile is set and
        /// UserControlled is true.
        /// </summary>
        private void delayedStartup(object sender, EventArgs e)
        {
            if (SettingsFile != null && UserControlled)
                LoadSettings(SettingsFile);
        }
        /// <summary>
        /// Per-user overrides. Their server, log file names and read frequency are consulted only
        /// when OverrideDefaults is true.
        /// </summary>
        protected SqlAdapterUserSettings userSettings = new SqlAdapterUserSettings();
        [AppSharp.XAML.PropertyNonSerialized]
        public object UserSettings
        {
            get
            {
                if (userSettings == null)
                    userSettings = new SqlAdapterUserSettings();
                return userSettings;
            }
            set
            {
                // A value of any other type throws InvalidCastException, and null is replaced by
                // defaults. Assigning settings also runs ReadTransactionLog at once, which then
                // re-arms itself on the host timer.
                userSettings = (SqlAdapterUserSettings)value;

                if (userSettings == null)
                    userSettings = new SqlAdapterUserSettings();

                
                ReadTransactionLog(null, null);
            }
        }

        /// <summary>
        /// Shows the failed queued load through the host's error reporting, with the full exception
        /// text.
        /// </summary>
        private void loadSettingsWork_Failed(object sender, QueuedItem.FailedEventArgs args)
        {
            host.ReportError(this,
                "Loading Settings",
                "Error Loading Settings",
                "The settings file could not be loaded",
                args.Exc.ToString(),
                true, null);
        }

        
        /// <summary>
        /// Copies the subtree at path from an XmlFileDb into this adapter. Synchronizer.Transfer
        /// runs with the file db as source and a new session on this adapter as target, at the same
        /// path on both sides. All data is sent rather than only changes, primary keys are kept,
        /// and file data is not downloaded.
        /// </summary>
        internal void InsertDeep (CPathExpression path, XmlFileDb db)
        {
            Synchronizer.TransferConfig config = new Synchronizer.TransferConfig();
            config.CType = db.DatabaseSchema.FindElement(db.DatabaseSchema.Root.Name);
            config.Host = host;
            config.OnlyChanges = false;
            config.ReCreatePrimaryKeys = false;
            config.Source = db.StartSession();
            config.SourcePath = path;
            config.Target = StartSession();
            config.DownloadFileData = false;
            config.TargetPath = path;

            Synchronizer.Transfer(config);
        }
        /// <summary>
        /// Reverse of InsertDeep: this adapter is the source and the XmlFileDb is the target. The
        /// transfer's DownloadFileData is left at its default.
        /// </summary>
        internal void QueryDeep(CPathExpression path, XmlFileDb db)
        {
            Synchronizer.TransferConfig config = new Synchronizer.TransferConfig();
            config.CType = db.DatabaseSchema.FindElement(db.DatabaseSchema.Root.Name);
            config.Host = host;
            config.OnlyChanges = false;
            config.ReCreatePrimaryKeys = false;
            config.Target = db.StartSession();
            config.TargetPath = path;
            config.Source = StartSession();
            config.SourcePath = path;

            Synchronizer.Transfer(config);
        }

        /// <summary>
        /// Turns a foreign link value into SQL that selects the ID of the linked row, through
        /// GetSelect. Returns null for an empty link, an empty path, a path whose keys cannot be
        /// resolved, or a last item without an ID. Throws when the link names a table that does not
        /// exist.
        /// </summary>
        internal string GenerateForeignLinkSelect(ElementField field, string link, QuerySource.QueryRequestDetails req)
        {
            if (string.IsNullOrEmpty(link))
                return null;
            ComplexType refTable = field.GetForeignLinkTable(link);
            CPathExpression refPath = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(link));
            if (refPath.Path.Length == 0)
                return null;


            if (refTable == null)
                throw new ApplicationException(string.Format("Invalid path for foreign link in insert. Field '{0}' refers to a path that does not exist",
                        refPath.Path[refPath.Path.Length - 1].Name));
            if (!refPath.EnsurePathHasKeys(host, this, false, false))
                return null;
            if (refPath.Path[refPath.Path.Length - 1].GetPredicate().GetValue("ID") == null)
                return null;
            // seq is false, so GetSelect adds the TOP 1 clause and at most one ID comes back.
            return GetSelect(req, refTable, refPath, false);
        }

        /// <summary>
        /// Builds the join SQL for newPath and fills its *** select-list marker with the last
        /// table's alias plus .ID. The provider's TOP 1 clause goes in front unless seq is true.
        /// Example: with alias A and seq false, *** becomes SqlTop(1) followed by " A.ID".
        /// </summary>
        internal string GetSelect(QuerySource.QueryRequestDetails req, ComplexType type, CPathExpression newPath, bool seq)
        {
            string from, parTableID, parField;
            ComplexType ignored;
            string sql = GetJoinSqlForPath(type.OwnerSchema.Root, newPath, out from, out parTableID, out parField, req, true, true, true, null, out ignored);
            sql = sql.Replace("***", (seq ? "" : (SqlTop(1) + " ")) + parTableID + ".ID");
            return sql;
        }









        public void GetSqlFieldValues(CPathExpression path, IDataSourceNode node, ArrayList fieldNames, ArrayList fieldValues,
            List<IDbDataParameter> parameters, QuerySource.QueryRequestDetails req, Hashtable foreignSelects, ref int recIDOverride)
        {
            ComplexType type = node.Schema.FindElement(node.SchemaElementName);
            foreach (DictionaryEntry pair in node.GetDictionaryEnumerable())
            {
                if (pair.Value!=null)
                {
                    ElementField field = type.FindField(pair.Key.ToString());
                    if (field == null)
                        continue;
                    if (field.SpecialField == ElementField.SpecialFieldOptions.Count && pair.Value != null)
                    {
                        // A Count field carries an explicit record number.
                        // ConstructInsertRecordSql writes it into _RecID when it is 0 or more.
                        recIDOverride = (int)ZenriNex.Utility.ChangeType(pair.Value, typeof(int));
                    }
                    object val = pair.Value;
                    if (field.IsTypePrimitive)
                    {
                        fieldNames.Add(field.Name);
                        if (!string.IsNullOrEmpty(field.ForeignLink))
                            fieldNames.Add( field.Name + "__RecID");
                        // Only plain strings are length-checked. Special fields and foreign links
                        // may be longer than 255 characters.
                        if (field.PrimitiveDataType == typeof(string) &&
                            field.SpecialField == ElementField.SpecialFieldOptions.None &&
                            string.IsNullOrEmpty(field.ForeignLink) &&
                            val != null &&
                            ((string)val).Length > 255)
                        {
                            throw new ApplicationException(string.Format("The value for field '{0}' is too large. The maximum size of this field is 255 characters.",
                                field.GetTitle()));
                        }
                        if (val !=null && field.PrimitiveDataType == typeof(double))
                            if (double.IsInfinity ((double)val)||double.IsNaN((double)val))
                                throw new ApplicationException(string.Format("The value for field '{0}' is invalid", field.GetTitle()));
                    }
                }
            }

            int currParam = 1;
            foreach (DictionaryEntry pair in node.GetDictionaryEnumerable())
            {
                ElementField field = type.FindField(pair.Key.ToString());
                if (field == null)
                    continue;
                if (pair.Value != null)
                {
                    try
                    {
                        object value = pair.Value;
                        // Parameter names follow the list's current size. With three parameters
                        // already present this one is P3, so names stay unique while callers keep
                        // appending to the same list.
                        int offset = parameters.Count;
                        if (field.IsTypePrimitive)
                        {
                            if (string.IsNullOrEmpty(field.ForeignLink) && value == null)
                            {
                                fieldValues.Add("NULL");
                                continue;
                            }

                            fieldValues.Add("@P" + offset);
                            if (value is double && double.IsNaN((double)value))
                                value = 0d;
                            // A NaN float is bound as 0.
                            if (value is float && float.IsNaN((float)value))
                                value = 0.0f;
                            IDbDataParameter param = CreateSqlParameter("P" +
                                offset, ClrToSqlDbType(field));
                            // File and rich text values are stored as text. A file stream is
                            // converted by the Helper and must carry a content type, a string is
                            // stored as is, and anything else becomes an empty string.
                            if (field.SpecialField == ElementField.SpecialFieldOptions.File ||
                                field.SpecialField == ElementField.SpecialFieldOptions.RichText)
                            {
                                if (value is ICelFileStream)
                                {
                                    ICelFileStream file = (ICelFileStream)value;
                                    if (file.ContentType == null)
                                        throw new ApplicationException("Content type of file must be specified");
                                    string textVal = helper.GetTextValueForFileStream(file);
                                    param.Value = textVal;
                                }
                                else if (value is string)
                                    param.Value = ((string)value);
                                else
                                    param.Value = "";
                            }
                            else if (field.Name == "ID")
                            {
                                // The ID field binds as a Guid parsed from its string form. A
                                // value that is not a GUID string throws, and the catch below
                                // wraps the error with the field's title.
                                param.Value = new Guid((string)value);
                                param.DbType = DbType.Guid;
                            }
                            else
                            {
                                // Encrypted fields are encrypted here and decrypted again by
                                // FillInReferenceNumbers on read.
                                if (field.Encrypt)
                                    value = SqlQuerySession2.Encrypt((string)value);
                                param.Value = value;
                            }

                            // Null values reach the database as DBNull.
                            if (param.Value == null)
                                param.Value = DBNull.Value;
                            parameters.Add(param);
                            currParam++;

                            // A foreign link adds a second parameter, one index above the first,
                            // that holds the linked record's GUID for the Name__RecID column.
                            if (!string.IsNullOrEmpty(field.ForeignLink))
                            {
                                param = CreateSqlParameter("P" +
                                    (offset + 1), SqlDbType.UniqueIdentifier);
                                string recID = null;
                                if (value != null && value.ToString() != "")
                                {
                                    string refPathStr = Schema.GetForeignLinkFieldPath((string)value);
                                    if (!string.IsNullOrEmpty(refPathStr))
                                    {
                                        CPathExpression refPath = CPathExpression.Compile(refPathStr);
                                        // The ID already in the link's last path item is used
                                        // first. A snapshot query for ID runs only when that item
                                        // has none.
                                        recID = refPath.GetLastPathItem().GetIDPredicate();
                                        if (recID == null)
                                        {
                                            IDataSourceNode fltNode = host.RunSnapshotQueryNode(StartSession(), refPath, new FieldReference[] { new FieldReference("ID")});
                                            if (fltNode != null)
                                                recID = fltNode.GetChildData("ID").ToString();
                                        }
                                    }
                                }
                                // An unresolved link stores the empty GUID rather than NULL.
                                if (recID == null)
                                {
                                    param.Value = Guid.Empty;
                                    param.DbType = DbType.Guid;
                                }
                                else
                                {
                                    param.Value = new Guid(recID);
                                    param.DbType = DbType.Guid;
                                }
                                parameters.Add(param);
                                fieldValues.Add("@P" + (offset + 1));
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure while building a value is reported with the field's title
                        // and the original exception as the inner one.
                        throw new ApplicationException("Error getting value for '" + field .GetTitle () + "': " +
                            ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the cascading delete through the Helper, with InternalDelete as the per-table
        /// callback. An ActionReturn thrown below (InternalDelete throws one for a failed external
        /// delete) is returned as the result. Other exceptions are wrapped in a new ActionReturn,
        /// and success returns null.
        /// </summary>
        public ActionReturn Delete(CPathExpression path, ComplexType ctype, IDataSourceNode node, string[] ignoreWarnings, bool deleteBecauseOfMove, bool noEvents)
        {
            string pathString = path.ToString();
            Helper.DeleteHandler del = new Helper.DeleteHandler (InternalDelete);
            try
            {
                helper.CascadeDelete(null, path.ToString(true), path, ctype, ignoreWarnings, del, true, false, deleteBecauseOfMove, noEvents);
            }
            catch (ActionReturn ret)
            {
                Utility.PreserveStackTrace(ret);
                return ret;
            }
            catch (Exception ex)
            {
                Utility.PreserveStackTrace(ex);
                ActionReturn ret = new ActionReturn(ex);
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Deletes the rows for one path. Types backed by an external data source are delegated to
        /// their cache. Otherwise one of four DELETE forms is built, run on the current connection
        /// or transaction, logged, and followed by RunPostDeleteSQL. File data of the deleted
        /// records is cleaned up afterwards unless the delete is part of a move.
        /// </summary>
        internal  void InternalDelete(string strPath, ComplexType ctype, bool deleteBecauseOfMove, IDataSourceSequence idList)
        {
            string sql = null;
            CPathExpression path = CPathExpression.Compile(strPath);

            if (!string.IsNullOrEmpty(ctype.ExternalDataSource))
            {
                SqlQuerySession2.SetUpExternalDataSourceCache(host, ctype);
                ActionReturn ret = ctype.ExternalDataSourceCache.Delete(path, null);
                if (!ret.Successful)
                {
                    throw ret;
                }
                return;
            }
            // The path / deletes every row of the root type's table.
            if (strPath == "/")
            {
                string tableName = GetTableName(ctype.OwnerSchema.Root.Name);
                sql = "delete from [" + tableName + "]";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                string tableName = GetTableName(ctype.Name);

                // %^% is a placeholder, replaced by the table name once the WHERE clause has been
                // chosen.
                sb.Append("delete [%^%] ");
                string dummy1 = null, lastTable, dummy3;

                ComplexType lastType;
                QuerySource.QueryRequestDetails req = new QuerySource.QueryRequestDetails();
                req.Fields = new FieldReference[] { new FieldReference(RecIDField) };
                // This join SQL is used only by the last branch, for predicates other than ID.
                // There, the text after its first " from " becomes the FROM of "delete [table]
                // from ...", so rows are deleted through the join.
                sql = GetJoinSqlForPath(ctype.OwnerSchema.Root, path, out
                    dummy1, out lastTable, out
                    dummy3, req, false, false, true, null, out lastType);
                string where = " where ";

                // No predicate on the last item means deleting all children of the parent, matched
                // on the Parent_<ParentType>_<Field> column. Example: for /Customer[ID=c1]/Order,
                // where field Order belongs to type Customer, the WHERE is Parent_Customer_Order =
                // cast('c1' as uniqueidentifier).
                if (path.GetLastPathItem().GetPredicate() == null || path.GetLastPathItem().GetPredicate().GetItems().Length == 0)
                {
                    List<ElementField> fields = new List<ElementField>();
                    ElementField foo = null;
                    path.GetCType(ctype.OwnerSchema, out foo, fields);
                    foo = fields[fields.Count - 1];
                    if (fields.Count > 1)
                    {
                        lastType = fields[fields.Count - 1].Parent;
                        string parentID = path.Path[path.Path.Length - 2].GetIDPredicate();
                        if (string.IsNullOrEmpty(parentID))
                        {
                            path.EnsurePathHasKeys(host, this, true, false);
                            parentID = path.Path[path.Path.Length - 2].GetIDPredicate();
                            if (parentID == null)
                                parentID = Guid.NewGuid().ToString();    // so that we won't delete everything
                        }
                        where += " Parent_" + lastType.Name + "_" + fields[fields.Count - 1].Name +
                            " = cast('" + EscapeSqlLiteral(parentID) + "' as uniqueidentifier)";
                    }
                    else
                    {
                        // A one-item path matches rows whose Parent_Database_<Field> column holds
                        // the empty GUID.
                        lastType = ctype.OwnerSchema.Root;
                        where += " Parent_Database_" +
                               foo.Name + " = cast('" + Guid.Empty + "' as uniqueidentifier)";
                    }
                    sb.Append(where);
                    sql = sb.ToString();
                    sql = sql.Replace("%^%", tableName);
                }
                else if (path.GetLastPathItem().GetIDPredicate() != null)
                {
                    where = " where ID=cast ('" + EscapeSqlLiteral(path.GetLastPathItem().GetIDPredicate()) + "' as uniqueidentifier)";
                    // An ID predicate on the last item deletes only that row, by ID.
                    sb.Append(where);
                    sql = sb.ToString();
                    sql = sql.Replace("%^%", tableName);
                }
                else
                    sql = "delete [" + tableName + "] from " + sql.Substring (sql.IndexOf(" from ") + " from ".Length);
            }


            IDbConnection conn = null;
            try
            {
                conn = NewConnection();
                // A missing connection turns into an ApplicationException instead of silently
                // skipping the delete.
                if (conn == null)
                    throw new ApplicationException("The system is shutting down");
                using (IDbCommand comm = CreateCommand(sql, conn, GetCurrentTxn()))
                {
                    if (GetSupportedFeatures().SupportsTimeout)
                        comm.CommandTimeout = TimeoutInSeconds;
                    LogCommand(comm);

                    // Providers without batched query support get the SQL split on ';'. Each
                    // non-empty piece then runs as its own command text.
                    string[] sqls = new string[] { sql };
                    if (!GetSupportedFeatures().SupportsBatchedQueries)
                        sqls = sql.Split(';');
                    foreach (string sqlItem in sqls)
                    {
                        if (sqlItem.Trim() == "") continue;
                        comm.CommandText = sqlItem;
                        int count;
                        try
                        {
                            // Logged once per statement, before it runs. Inside a transaction the
                            // entry is only buffered until commit.
                            LogTransaction(Helper.TransactionOperations.Delete,
                                path, null, false, ctype.Name, null);
                            comm.ExecuteNonQuery();
                        }
                        catch (SqlException e)
                        {
                            throw new ApplicationException("Delete SQL Failed: " + e.Message + "(" + sql + ")", e);
                        }
                    }
                }
                // Provider hook for further cleanup, run on the same connection and transaction
                // after the delete.
                RunPostDeleteSQL(conn, path.ToString(), ctype);
            }
            finally
            {
                if (conn != null)
                {
                    CloseConn(conn);
                }
            }
            // File data is cleaned per record: directly for an ID path, otherwise for each ID in
            // idList by adding ID=<id> to a copy of the path. When a move deletes the source, the
            // files are kept.
            if (ctype.HasFiles && !deleteBecauseOfMove)
            {
                if (path.GetLastPathItem().GetIDPredicate() != null)
                    helper.CheckForFileData(path, null, ctype, Helper.FileOperation.Delete, false);
                else if (idList != null)
                {
                    foreach (IDataSourceNode node in idList)
                    {
                        string id = node.GetChildData("ID").ToString();
                        CPathExpression path2 = path.Clone();
                        path2.AppendPredicate("ID", id);

                        helper.CheckForFileData(path2, null, ctype, Helper.FileOperation.Delete, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the database transaction of the enlisted SqlTxnAdapter2, or null outside an
        /// ambient transaction. Commands are created with it so they run inside that transaction.
        /// </summary>
        internal  IDbTransaction GetCurrentTxn()
        {
            return Utility.CurrentTransaction.Enabled ?
                ((SqlTxnAdapter2)Utility.CurrentTransaction.GetEnlistment(typeof(SqlTxnAdapter2))).GetSqlTxn() : null;
        }
        internal  SqlTxnAdapter2 GetCelCurrentTxn()
        {
            return Utility.CurrentTransaction.Enabled ?
                (SqlTxnAdapter2)Utility.CurrentTransaction.GetEnlistment(typeof(SqlTxnAdapter2)) : null;
        }

        /// <summary>
        /// A node with no child data returns a successful ActionReturn without touching the
        /// database. With fireEvents, a LazyNode for the path serves as the old node. Pre- and
        /// post-update processing can each stop the update by returning an unsuccessful result.
        /// Otherwise null means success.
        /// </summary>
        public ActionReturn Update(CPathExpression path, IDataSourceNode node, string[] ignoreWarnings,  bool fireEvents)
        {
            IDbConnection conn = null;
            try
            {
                if (node.ChildCount == 0)
                    return new ActionReturn();

                ComplexType type = node.Schema.FindElement(node.SchemaElementName);
                IDataSourceNode oldNode = fireEvents ? new LazyNode(host, this, path, type.OwnerSchema, type.Name) : null;
                ActionReturn result = null;
                if (fireEvents)
                {
                    result = helper.PreUpdateProcessing(path, oldNode, ref node, ignoreWarnings);
                    if (result != null && !result.Successful)
                        return result;
                }
                // External data sources are updated through their cache. File data handling
                // applies only to types stored in SQL.
                if (!string.IsNullOrEmpty(type.ExternalDataSource))
                {
                    SqlQuerySession2.SetUpExternalDataSourceCache(host, type);
                    type.ExternalDataSourceCache.Update(path, node, null);
                }
                else
                {
                    conn = ProcessUpdateDbOperation(path, node, ignoreWarnings, conn, type);
                    helper.CheckForFileData(path, node, type, Helper.FileOperation.Update, false);
                }

                if (fireEvents)
                {
                    result = helper.PostUpdateProcessing(path, path.ToString (), type, oldNode,
                        node, ignoreWarnings);
                    if (result != null && !result.Successful)
                        return result;
                }
                return null;
            }
            finally
            {
                if (conn != null)
                {
                    CloseConn(conn);
                }
            }
        }

        protected string ConstructUpdateSql(CPathExpression path, IDataSourceNode node, ComplexType ctype, out ArrayList fieldNames,
            out List<IDbDataParameter> parameters, Hashtable subqueries)
        {

            // Profiler entries are written only when a profiler is attached and enabled.
            if (host.Profiler != null && host.Profiler.Enabled)
                host.Profiler.LogIn(DateTime.Now, "UPDATE", node != null ? node.ToString() : "",
                    "", path.ToString(), node.SchemaElementName == null ? path.GetLastPathItem().Name : node.SchemaElementName, 0);

            fieldNames = new ArrayList();
            parameters = new List<IDbDataParameter>();
            ArrayList values = new ArrayList();
            int foo = -1;
            GetSqlFieldValues(path, node, fieldNames, values, parameters, null, subqueries, ref foo);
            string sql = null;
            if (fieldNames.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                string tableName = GetTableName(ctype.Name);

                sb.Append("update [%^%] set ");
                int i = 0;
                int validfieldcount = 0;
                for (i = 0; i < fieldNames.Count; i++)
                {
                    if (fieldNames[i].ToString() == "ID")
                        continue;
                    if (validfieldcount > 0)
                        sb.Append(", ");
                    sb.Append(string.Format("[{0}] = {1}", fieldNames[i], (string)values[i]));
                    validfieldcount++;

                }
                sb.Append(" where ID=cast ('" + EscapeSqlLiteral(path.GetLastPathItem().GetIDPredicate()) + "' as uniqueidentifier)");
                sql = sb.ToString();
                sql = sql.Replace("[%^%]", "[" + tableName + "]");
                if (validfieldcount == 0)
                    sql = null;
            }

            return sql;

        }

        /// <summary>
        /// Replays the inbound transaction log. The file is moved to a temp name, loaded through
        /// the Helper, and the temp copy is deleted. The file name and frequency fall back to the
        /// user settings when the adapter's own values are empty or zero and OverrideDefaults is
        /// set.
        /// </summary>
        private void ReadTransactionLog(object sender, EventArgs args)
        {
            try
            {
                string logInFile = TxnLogInFile;
                if (string.IsNullOrEmpty(logInFile) && userSettings != null && userSettings.OverrideDefaults)
                    logInFile = userSettings.TxnLogInFile;

                int freq = TxnLogReadFreqMin;
                if (freq == 0 && userSettings != null && userSettings.OverrideDefaults)
                    freq = userSettings.TxnLogReadFreqMin;

                List<string> errors = new List<string>();

                if (!string.IsNullOrEmpty(logInFile))
                {
                    string tempFile = null;
                    try
                    {
                        if (File.Exists(logInFile))
                        {
                            bool success = false;
                            int retryCount = 30;
                            tempFile = host.GetTempFileName();
                            if (File.Exists(tempFile))
                                File.Delete(tempFile);

                            // The log is moved first so it is read from a private copy. A move
                            // that fails with IOException is retried up to 30 times with a random
                            // pause of 1 to 2 seconds, and the last failure is thrown.
                            for (int i = 0; i < retryCount; i++)
                            {
                                try
                                {
                                    File.Move(logInFile, tempFile);
                                    success = true;
                                    break;
                                }
                                catch (IOException ex)
                                {
                                    Random rnd = new Random();
                                    System.Threading.Thread.Sleep(1000 + rnd.Next(1000));
                                    if (i == retryCount - 1)
                                    {
                                        throw new ApplicationException("Unable to move the transaction file for reading: " + ex.Message, ex);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No inbound file: the finally below still re-arms the timer.
                            return;
                        }

                        // Errors in individual entries are collected and only traced, not thrown.
                        helper.LoadTransactionFile(this, errors, tempFile);

                        if (errors.Count > 0)
                        {
                            string strErrors = string.Join("\r\n", errors.ToArray());
                            host.DebugTrace("SqlAdapter", "Errors reported while reading transaction log file: " + strErrors);
                        }
                    }
                    finally
                    {
                        // Re-armed in finally, so polling continues after failures. The minutes
                        // value is multiplied by 60 for SetUpTimer; a frequency of 0 stops the
                        // polling.
                        if (freq != 0)
                            host.SetUpTimer(freq * 60, new EventHandler(ReadTransactionLog));

                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every error ends here and is traced, so nothing propagates to the timer or to
                // the UserSettings setter.
                host.DebugTrace("Synchronization", "Error reading transaction log: " + ex.ToString());
            }
        }

        /// <summary>
        /// Marshals the operation through the Helper only when an outbound log file is configured.
        /// Inside an ambient transaction the entry is appended to that transaction's TxnLog, where
        /// it is written on commit or dropped on abort. Otherwise it is written at once.
        /// </summary>
        protected void LogTransaction(Helper.TransactionOperations op, CPathExpression path, IDataSourceNode node, bool deep, string ctype, string[] ignoreWarnings)
        {
            string logOutFile = TxnLogOutFile;
            if (logOutFile == null && userSettings != null && userSettings.OverrideDefaults)
                logOutFile = userSettings.TxnLogOutFile;

            if (logOutFile != null && logOutFile != "")
            {
                StringBuilder builder = helper.MarshalTransaction(op, path, node, deep, ctype, ignoreWarnings);

                {
                    SqlTxnAdapter2 txn = GetCelCurrentTxn();
                    if (txn != null)
                    {
                        if (txn.TxnLog == null)
                            txn.TxnLog = new List<StringBuilder>();
                        txn.TxnLog.Add(builder);
                    }
                    else
                    {
                        List<StringBuilder> txnLog = new List<StringBuilder>();
                        txnLog.Add(builder);
                        WriteTxnLogFile(txnLog);
                    }

                }
            }
        }

        /// <summary>
        /// Fetches one node at path, with only its plain, sequence and title primitive fields. An
        /// empty sequence gives null, and a one-item sequence gives ItemAt(1), its only item. A
        /// node result is returned as is, and any other result throws.
        /// </summary>
        internal  IDataSourceNode RetrieveSimpleNode(CPathExpression path, ComplexType ctype)
        {
            List<FieldReference> fields = new List<FieldReference>();
            foreach (ElementField field in ctype.Fields.Values)
            {
                if (field.SpecialField == ElementField.SpecialFieldOptions.None ||
                    field.SpecialField == ElementField.SpecialFieldOptions.Sequence ||
                    field.SpecialField == ElementField.SpecialFieldOptions.Title)
                {
                    if (field.IsTypePrimitive)
                        fields.Add(new FieldReference(field.Name));
                }
            }
            IDataSource source = host.RunSnapshotQuery(StartSession(), path, fields.ToArray());
            if (source is IDataSourceSequence && ((IDataSourceSequence)source).Count == 0)
                return null;
            else if (source is IDataSourceSequence && ((IDataSourceSequence)source).Count == 1)
                return ((IDataSourceSequence)source).ItemAt(1) as IDataSourceNode ;
            else if (!(source is IDataSourceNode))
                throw new ApplicationException("Matches multiple nodes when only one was expected");
            return source as IDataSourceNode ;

        }

        /// <summary>
        /// Derives the parent table, parent field name and parent type for an insert. For
        /// /Customer[ID=c1]/Order the parent field is Customer and the table is the prefixed name
        /// of the parent type. A one-item path uses Database for all three strings.
        /// </summary>
        protected void ConstructParentSelectSql(CPathExpression path, IDataSourceNode node, out string parentTable,
            out string parentField, out string pfield, out ComplexType parentCType)
        {

            parentCType = path.GetParentCType(node.Schema);
            if (path.Path.Length > 1)
            {
                pfield = path.Path[path.Path.Length - 2].Name;
                parentTable = GetTableName(parentCType.Name);
                parentField = pfield;
            }
            else
            {
                pfield = "Database";
                parentTable = "Database";
                parentField = "Database";
            }

        }

        /// <summary>
        /// Encodes a path as alternating names and base64 GUIDs, each followed by a comma. Example:
        /// /Customer[ID=c1]/Order with recID o1 gives "Customer,&lt;c1&gt;,Order,&lt;o1&gt;,". When
        /// keys cannot be resolved, throwErrors repeats the key lookup with its error flag set;
        /// otherwise XXXX is returned.
        /// </summary>
        internal string EncodePath(CPathExpression path, string recID, bool forceIDOn, bool throwErrors)
        {
            MemoryStream ms = new MemoryStream(500);

            SqlQuerySession2 session = new SqlQuerySession2(this);
            if (!path.EnsurePathHasKeys(host, this, true, false))
            {
                if (throwErrors)
                    path.EnsurePathHasKeys(host, this, true, true);
                else
                    return "XXXX";
            }
            int i = 0;
            StringBuilder rep = new StringBuilder();
            foreach (CPathItem item in path.Path)
            {
                rep.Append(item.Name);
                rep.Append(",");
                string val = item.GetIDPredicate();
                // Every item except the last must already have an ID. The last item may take recID
                // instead.
                if (val == null && i < path.Path.Length - 1)
                    throw new ApplicationException("Path is missing an ID");
                if (val == null)
                    val = recID;
                i++;
                // Each ID is the base64 of its 16 GUID bytes, which is 24 characters. With
                // forceIDOn, an item without ID still gets a slot holding the empty GUID.
                if (val != null || forceIDOn)
                {
                    Guid g = val == null ? Guid.Empty : new Guid(val);
                    byte[] data = g.ToByteArray();
                    rep.Append(Convert.ToBase64String(data));

                    rep.Append(",");
                }
            }
            return rep.ToString();

        }

        /// <summary>
        /// Inverse of EncodePath. Parts alternate between item name and base64 GUID. A non-empty
        /// GUID becomes the item's ID predicate, so a slot written as the empty GUID decodes to an
        /// item without predicate.
        /// </summary>
        static internal CPathExpression DecodePath(string bpath)
        {
            CPathExpression ret = new CPathExpression();

            string[] parts = bpath.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                ret.AddPath(parts[i]);
                i++;
                if (i < parts.Length && parts[i] != "")
                {
                    Guid g = new Guid(Convert.FromBase64String(parts[i]));
                    if (g != Guid.Empty)
                        ret.AppendPredicate("ID", g.ToString());
                }
            }
            return ret;
        }


        protected List<IDbDataParameter> ConstructInsertRecordSql(CPathExpression path, IDataSourceNode node, ComplexType ctype, StringBuilder str,
            string parentTable, ref string parentField, string pfield, string parentID,
            ref bool hasRecIDOverride, Hashtable foreignSelects)
        {

            if (host.Profiler != null && host.Profiler.Enabled)
                host.Profiler.LogIn(DateTime.Now, "INSERT", node != null ? node.ToString() : "",
                    "", path.ToString(), node.SchemaElementName == null ? path.GetLastPathItem().Name : node.SchemaElementName, 0);

            if (parentTable == node.Schema.Root.Name)
                parentID = "cast('" + Guid.Empty + "' as uniqueidentifier)";
            string mainTable = GetTableName(ctype.Name);
            str.Append(string.Format("insert into [{0}] ( ", mainTable));
            if (parentTable != null)
                str.Append(string.Format("[Parent_{0}_{1}], ", parentTable, pfield));

            str.Append("[_Path], ");
            str.Append("[_Path2], ");

            ArrayList names = new ArrayList();
            ArrayList values = new ArrayList();
            List<IDbDataParameter> parameters = new List<IDbDataParameter> ();
            int recIDOverride = -1;
            GetSqlFieldValues(path, node, names, values, parameters, null, foreignSelects, ref recIDOverride);
            if (recIDOverride > -1)
                hasRecIDOverride = true;
            string recIDString = recIDOverride.ToString();
            if (ctype.Name == ctype.OwnerSchema.Root.Name || recIDOverride > -1)
                str.Append(string.Format("[{0}],", RecIDField));

        


            // The encoded path includes the node's own ID, read from the node, so the node must
            // carry an ID before insert.
            string encodedPath = EncodePath(path, node.GetChildData("ID").ToString(), true, true);
            IDbDataParameter pathparam = CreateSqlParameter("X", SqlDbType.NVarChar);
            string truncatedEncodedPath = encodedPath;
            // Example: a 500-character path stores 448 characters in _Path and the remaining 52 in
            // _Path2. A path of exactly 448 characters is stored whole, with an empty _Path2.
            if (encodedPath.Length >= SQLServerMaxIndexSize)
                truncatedEncodedPath = truncatedEncodedPath.Substring(0, SQLServerMaxIndexSize - 1);
            pathparam.Value = truncatedEncodedPath;
            parameters.Add(pathparam);

            pathparam = CreateSqlParameter("X2", SqlDbType.NVarChar);
            string remainder = "";
            if (encodedPath.Length >= SQLServerMaxIndexSize)
                remainder = encodedPath.Substring(SQLServerMaxIndexSize - 1);
            // Paths longer than twice 448 characters cannot be held by the two columns and are
            // refused.
            if (encodedPath.Length > (SQLServerMaxIndexSize-1)*2)
                throw new ApplicationException("Maximum depth exceeded");

            pathparam.Value = remainder;
            parameters.Add(pathparam);




            bool first = true;
            foreach (string name in names)
            {
                if (!first)
                    str.Append(", ");
                str.Append("[" + name + "]");
                first = false;
            }

            // The caller gets back the field name used in the Parent_ column.
            parentField = pfield;
            str.Append(") select " + (parentTable == null ?
                "" : (parentID + ", ")));
            str.Append("@X, @X2, ");
            if (ctype.Name == ctype.OwnerSchema.Root.Name)
                str.Append("-1,");
            if (recIDOverride > -1)
                str.Append(recIDString + ", ");
            first = true;
            foreach (object val in values)
            {
                if (!first)
                    str.Append(", ");
                str.Append(val == null ? "" : val.ToString());
                first = false;
            }

            return parameters;

        }

        internal  ActionReturn Insert(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings)
        {
            return Insert(path, node, deep, ignoreWarnings, true);
        }
        /// <summary>
        /// Requires an ID predicate on every item except the last. With raiseEvents, pre-insert
        /// processing can reject the node, a post-insert result is returned only when it is
        /// unsuccessful, and success returns null. Without raiseEvents, defaults are applied
        /// directly and a new ActionReturn is returned after the insert.
        /// </summary>
        internal ActionReturn Insert(CPathExpression path, IDataSourceNode node, bool deep, string[] ignoreWarnings, bool raiseEvents)
        {
            for (int i = 0; i < path.Path.Length - 1; i++)
                if (path.Path[i].GetPredicate().GetValue("ID") == null)
                    throw new ApplicationException("Invalid path for insert. Field '" +
                        path.Path[i].Name + "' must have key field predicate. (" + path.ToString () + ")");

            ActionReturn response = null;
            if (raiseEvents)
                response = helper.PreInsertProcessing(path, ref node, ignoreWarnings);
            else
                XmlInfoSet.SetDefaults(node);
            if (response != null && !response.Successful)
                return response;
            ComplexType type = node.Schema.FindElement(node.SchemaElementName);
            // External data sources take the insert through their cache. SQL-stored types go to
            // ProcessInsertDbOperation and then to file data handling.
            if (!string.IsNullOrEmpty(type.ExternalDataSource))
            {
                SqlQuerySession2.SetUpExternalDataSourceCache(host, type);
                type.ExternalDataSourceCache.Insert(path, node, null);
            }
            else
            {
                ProcessInsertDbOperation(path, node, deep, ignoreWarnings, type);
                helper.CheckForFileData(path, node, type, Helper.FileOperation.Insert, false);
            }
            if (raiseEvents)
            {
                response = helper.PostInsertProcessing(path, path.ToString (), node, ignoreWarnings);
                if (response != null && !response.Successful)
                    return response;
            }
            else
                return new ActionReturn();
            return null;
        }

        /// <summary>
        /// Always throws. SqlException 2627 becomes a DuplicateKeyException with DuplicateKeyError,
        /// and 2601 one with DuplicateIndexError, where %1 is the type's title. 1205 is rethrown
        /// unchanged, and other SQL errors are wrapped in a generic ApplicationException.
        /// Exceptions that are not SqlException are rethrown.
        /// </summary>
        public virtual void HandleException(string sql, List<IDbDataParameter> parameters, CPathExpression path, ComplexType ctype, Exception ex)
        {
            Utility.PreserveStackTrace(ex);
            host.DebugTrace("SQLServer", "SQL Server exception raised: " + ex.ToString());
            if (ex is SqlException)
            {
                SqlException sqlex = ex as SqlException;
                if (sqlex.Number == 2627)
                    throw new Helper.DuplicateKeyException(Radeo.Utilities.Utility.ToString(DuplicateKeyError),
                        new ApplicationException("Path Data Included: (" + path.ToString() + ")"));
                if (sqlex.Number == 2601)
                    throw new Helper.DuplicateKeyException(Radeo.Utilities.Utility.ToString(DuplicateIndexError).Replace("%1", ctype.GetTitle()),
                        new ApplicationException("Path Data Included: (" + path.ToString() + ")"));
                else if (sqlex.Number == 1205)
                    throw sqlex;
                else
                    throw new ApplicationException("Internal database error, please contact support. The database operation failed: " + sqlex.Message, sqlex);
            }
            throw ex;
        }


        public const string DuplicateKeyError = "An entry already exists. Only one record is allowed.";
        /// <summary>
        /// HandleException replaces %1 with the complex type's title, giving for example "A
        /// Customer record with these same value(s) already exists."
        /// </summary>
        public const string DuplicateIndexError = "A %1 record with these same value(s) already exists.";
        public abstract string GetReseedSql(string tableName, int recID);
        internal abstract string SetUpTable(SqlDbAdmin2.TableDef tdef);

        /// <summary>
        /// Chooses the shape CreatePathIndexSelectSql produces. RecID gives a standalone select of
        /// NodeRecID. InnerJoin gives a join fragment tied to another table's _RecID.
        /// </summary>
        public enum PathIndexQuery
        {
            RecID,
            InnerJoin
        }
        //MSSQL
        internal string CreatePathIndexSelectSql(CPathExpression path, ComplexType ctype, PathIndexQuery strategy, List<string> vars, string innerJoinOnTable, bool deep, List<IDbDataParameter> sqlParams)
        {
            // Builds SQL over the <table>__PX index, which splits a path into rows of
            // PathItemsPerIndexRow items chained by Parent, with the top row's Parent set to -1.
            // Rows px0 to pxMax are joined ID to Parent, and each stored item is matched by name
            // (F column) and, when the path gives one, by ID (K column). Example with four items
            // per row and a 6-item path: maxIndex is 1, two rows are joined, the size window is 5
            // to 8, and slot 2 of px1 must be NULL.
            StringBuilder sb = new StringBuilder();
            string tableAlias = GetTableName(ctype.Name) + "__PX";
            int pathIndex = 1;
            int maxIndex = (path.Path.Length - 1) / SqlDbAdmin2.PathItemsPerIndexRow;
            int totalIndexes = 1 + (path.Path.Length - 1) / SqlDbAdmin2.PathItemsPerIndexRow;
            int minSize = maxIndex * SqlDbAdmin2.PathItemsPerIndexRow + 1;
            int maxSize = (maxIndex + 1) * SqlDbAdmin2.PathItemsPerIndexRow;
            if (strategy == PathIndexQuery.RecID)
                sb.Append(string.Format("select [px{0}].NodeRecID from ", maxIndex));
            sb.Append(string.Format(" [{0}] [px{1}] ", tableAlias, maxIndex));
            if (strategy == PathIndexQuery.InnerJoin)
                sb.Append(string.Format(" on px{0}.NodeRecID={1}._RecID ", maxIndex, innerJoinOnTable));

            int rootIdx = 0;
            for (int i = maxIndex - 1; i >= 0; i--)
            {
                sb.Append(string.Format("inner join [{0}] [px{1}] on [px{2}].ID=[px{3}].Parent ", tableAlias, i, i, i + 1));
            }
            sb.Append(" where ");

            int pathCount = 0;
            bool addOnOff = false;
            int lastMinKeyPopulatedIndex = -1;

            for (int i = 0; i < maxIndex + 1; i++)
            {
                for (int j = 0; j < SqlDbAdmin2.PathItemsPerIndexRow; j++)
                {
                    if (pathCount < path.Path.Length)
                    {
                        object where = path.Path[pathCount].GetPredicate().GetValue("ID");
                        bool keyOn = false;
                        if (where != null)
                        {
                            where = "=" + AddParam(sqlParams, where.ToString());
                            keyOn = true;
                        }
                        // Values go through AddParam. With a parameter list they become @PR
                        // parameters; without one they become escaped literals.
                        sb.Append(string.Format("[px{0}].[F{1}]={2} and ", i, j, AddParam(sqlParams, path.Path[pathCount].Name)));
                        if (keyOn)
                            sb.Append("[px" + i + "].[K" + j + "]" + where + " and ");
                        lastMinKeyPopulatedIndex = i;

                        pathCount++;
                    }
                    else if (pathCount == path.Path.Length && j > 0 && !deep)
                    {
                        // For non-deep queries the slot right after the last item must be empty,
                        // which excludes descendants whose paths continue in this row.
                        sb.Append(string.Format("[px{0}].[F{1}] IS NULL and [px{0}].[K{1}] IS NULL and ", i, j));
                        pathCount++;
                        lastMinKeyPopulatedIndex = i;
                        addOnOff = true;
                    }
                }
                if (pathCount == path.Path.Length)
                {
                    lastMinKeyPopulatedIndex = i;
                    addOnOff = true;
                }
                if (i == 0)
                {
                    // Anchors the chain at the top row.
                    sb.Append("[px0].Parent=-1 and ");
                }
                // Every row must belong to a node whose path length falls in the same row-count
                // bucket. Deep queries drop this check and the NULL check so that descendants
                // match too.
                if (!deep)
                    sb.Append(string.Format("[px{0}].Size>={1} and [px{0}].Size<={2} and ", i, minSize, maxSize));
            }

            string joinSql = sb.ToString();
            // Drops the trailing "and " (four characters), leaving the WHERE with a trailing
            // space.
            if (joinSql.EndsWith("and "))
                joinSql = joinSql.Substring(0, joinSql.Length - 4);
            return joinSql;
        }
        public string AddParam(List<IDbDataParameter> prams, string val)
        {
            if (prams == null)
                return "'" + EscapeSqlLiteral(val) + "'";
            int i = prams.Count;
            IDbDataParameter param = CreateSqlParameter("PR" + i, ClrToSqlDbType(typeof(string)));
            param.Value = val;
            prams.Add(param);
            return "@PR" + i;
        }
        //MSSQL
        public string CreatePathIndexInsertSql(CPathExpression path, IDataSourceNode node, List<IDbDataParameter> parameters)
        {
            // Emits one insert per index row into <table>__PX for the node just inserted. The path
            // is cloned and given the node's ID on its last item. @node is taken from @@identity
            // at the start of the batch, so this SQL has to run directly after the record's own
            // INSERT on the same connection.
            path = path.Clone();
            path.AppendPredicate("ID", node.GetChildData("ID"));
            int recIDIndex = 0;


            StringBuilder sb = new StringBuilder();
            if (GetSupportedFeatures().SupportsSqlVariables)
            {
                sb.Append("declare @node int;");
                sb.Append("set @node = @@identity;");
            }
            int pathCount = 0;
            // With four items per row, a 6-item path needs (6-1)/4+1 = 2 rows.
            int totalIndexes = (path.Path.Length - 1) / SqlDbAdmin2.PathItemsPerIndexRow + 1;
            for (int i = 0; i < totalIndexes; i++)
            {
                sb.Append(string.Format("insert into [{0}__PX] (", GetTableName(node.Schema.FindElement(node.SchemaElementName).Name)));
                for (int j = 0; j < SqlDbAdmin2.PathItemsPerIndexRow; j++)
                {
                    int nextIndex = pathCount + j;
                    if (nextIndex < path.Path.Length)
                    {
                        sb.Append(string.Format("F{0}, K{0}", j));
                        sb.Append(",");
                    }
                }
                sb.Append("Parent,NodeRecID,Size");
                sb.Append(") values (");
                for (int j = 0; j < SqlDbAdmin2.PathItemsPerIndexRow; j++)
                {
                    int nextIndex = pathCount + j;
                    if (nextIndex < path.Path.Length)
                    {
                        int offset = parameters.Count;
                        IDbDataParameter param = CreateSqlParameter("P" + offset, ClrToSqlDbType(typeof(string)));
                        param.Value = path.Path[pathCount + j].Name;
                        sb.Append(string.Format("@P{0},", offset));
                        parameters.Add(param);
                        // An item without an ID predicate stores NULL in its K column.
                        object val = path.Path[pathCount + j].GetPredicate().GetValue("ID");
                        if (val != null)
                        {
                            offset = parameters.Count;
                            param = CreateSqlParameter("P" + offset, ClrToSqlDbType(typeof(string)));
                            param.Value = val;
                            parameters.Add(param);
                            sb.Append("@P" + offset);
                        }
                        else
                            sb.Append("NULL");
                        sb.Append(",");
                    }
                }
                // The first index row is the top of the chain (Parent -1). Each later row points
                // at the row inserted just before it through @@identity.
                if (i == 0)
                    sb.Append("-1,");
                else
                    sb.Append("@@identity,");
                sb.Append("@node,");
                // Every row records the whole path length as Size, which is what
                // CreatePathIndexSelectSql's size window compares.
                sb.Append(path.Path.Length.ToString ());
                sb.Append(");");
                pathCount += SqlDbAdmin2.PathItemsPerIndexRow;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Produces the SQL a query session would run for path. A fresh SqlQuerySession2 navigates
        /// item by item from the database root, following each field's ComplexType, and
        /// PrepareRealize builds the SQL for the final type using req, or a request for _RecID
        /// alone. Outputs are the final type's name, its alias (or the type name when it has none),
        /// the last item's name and the final type. The path / short-circuits to "-1" with all
        /// outputs null.
        /// </summary>
        internal string GetJoinSqlForPath(ComplexType complexType, CPathExpression path, out string parentTable,
            out string parentTableID, out string parentField, QuerySource.QueryRequestDetails req,
            bool recIDOnly, bool allowSort, bool orderByPrefixTables,
            List<IDbDataParameter> sqlParams, out ComplexType parentCType)
        {
            //@devnote: A minor bug, but this needed to be here, as the later routines simply
            //convert the path to a string and pass it around
            if (req != null && req.ExpectedType == null)
                req.ExpectedType = complexType;
            parentTable = null;
            parentTableID = null;
            parentField = null;
            parentCType = null;

            if (path.ToString() == "/")
                return "-1";


            parentTable = complexType.OwnerSchema.Root.Name;
            parentTableID = null;
            parentField = null;

            SqlQuerySession2 session = new SqlQuerySession2(this);
            QuerySource source = session.Source;
            source.Reset();
            ComplexType currType = Config.GetDatabaseSchema(host).Root;
            parentCType = Config.GetDatabaseSchema(host).Root;
            foreach (CPathItem item in path.Path)
            {
                parentCType = currType;
                source.Navigate(item.Name, item.Predicate, req);
                // Each item name must be a field of the current type for the walk to reach the
                // next type.
                currType = currType.OwnerSchema.FindElement(currType.FindField(item.Name).ComplexType);
            }

            parentTable = currType.Name;
            parentCType = currType;
            parentTableID = session.GetAlias(GetTableName(parentTable));
            if (parentTableID == null)
                parentTableID = parentTable;
            QuerySource.QueryRequestDetails reqx = new QuerySource.QueryRequestDetails();
            reqx.Fields = new FieldReference[] { new FieldReference(RecIDField) };
            session.PrepareRealize(path, currType, (req == null ? reqx : req),
                allowSort, orderByPrefixTables, sqlParams, null, true);

            if (path.GetLastPathItem() == null)
                parentField = "";
            else
                parentField = path.GetLastPathItem().Name;
            return session.CurrentSql;

        }

        /// <summary>
        /// Reports no geospatial indexing and no lockless writes, as a new object on every read.
        /// </summary>
        public ZenriNex.DatabaseFeatures Features
        {
            get 
            {
                ZenriNex.DatabaseFeatures features = new ZenriNex.DatabaseFeatures();
                features.GeoSpatialIndexing = false;
                features.LocklessWrites = false;
                return features;
            }
        }

        /// <summary>
        /// Sums, over every complex type in the database schema, what sp_spaceused reports in its
        /// ROWS column for that type's table. The value is read as "&lt;number&gt; &lt;unit&gt;",
        /// with KB, MB and GB scaled by 1024, 1024² and 1024³.
        /// </summary>
        public long GetDatabaseSize()
        {
            long size = 0;
            foreach (string def in this.Config.GetDatabaseSchema(host).ElementDefinitions.Keys)
            {
                Hashtable ret = RunSqlGet("EXEC sp_spaceused '" + EscapeSqlLiteral(this.GetTableName(def)) + "'");
                int count = 0;
                String rows = ret["ROWS"].ToString();
                String[] parts = rows.Split(' ');
                int rowSize = int.Parse(parts[0]);
                if (parts[1] == "KB")
                    rowSize *= 1024;
                if (parts[1] == "MB")
                    rowSize *= 1024 * 1024;
                if (parts[1] == "GB")
                    rowSize *= 1024 * 1024 * 1024;
                size += rowSize;
                count++;
            }
            return size;
        }


        /// <summary>
        /// Executes a non-query with positional parameters named P1, P2, ... in argument order;
        /// RunSql("...@P1...@P2", a, b) binds a and b. Null arguments become DBNull. Returns
        /// silently when no connection is available, and closes the connection only outside a
        /// transaction.
        /// </summary>
        internal void RunSql(string sql, params object[] prams)
        {
            IDbConnection conn = NewConnection();
            try
            {
                if (conn == null)
                    return;
                using (IDbCommand comm = CreateCommand(sql, conn, GetCurrentTxn()))
                {
                    int i = 1;
                    foreach (object p in prams)
                    {
                        object pv = p;
                        if (pv == null)
                            pv = DBNull.Value;
                        IDbDataParameter param = comm.CreateParameter();
                        param.ParameterName = "P" + i++;
                        param.Value = pv;
                        comm.Parameters.Add(param);
                    }
                    if (GetSupportedFeatures().SupportsTimeout)
                        comm.CommandTimeout = TimeoutInSeconds;
                    LogCommand(comm);
                    comm.ExecuteNonQuery();
                }
            }
            finally
            {
                if (GetCurrentTxn () == null && conn!=null )
                    conn.Close();
            }
        }
        internal void LogCommand(IDbCommand cmd)
        {
        }

        /// <summary>
        /// Returns the first row as a table keyed by upper-cased column names, with DBNull turned
        /// into null. An empty table comes back when there is no connection, the connection is
        /// broken, or a provider without HasRows has no row. Null comes back when the provider
        /// reports HasRows and there are none, so callers check for both. Null arguments are passed
        /// without conversion.
        /// </summary>
        internal Hashtable RunSqlGet(string sql, params object[] prams)
        {
            IDbConnection conn = NewConnection();
            Hashtable row = new Hashtable();
            DbDataReader reader = null;
            try
            {
                if (conn == null)
                    return new Hashtable();
                ConnectionState cstate = conn.State;
                if (cstate == ConnectionState.Broken)
                    return new Hashtable();
                using (IDbCommand comm = CreateCommand(sql, conn, GetCurrentTxn()))
                {
                    int i = 1;
                    foreach (object p in prams)
                    {
                        IDbDataParameter param = comm.CreateParameter();
                        param.ParameterName = "P" + i++;
                        param.Value = p;
                        comm.Parameters.Add(param);
                    }
                    if (GetSupportedFeatures().SupportsTimeout)
                        comm.CommandTimeout = TimeoutInSeconds;
                    reader = (DbDataReader) comm.ExecuteReader();
                    if (GetSupportedFeatures().SupportsHasRows && !reader.HasRows)
                        return null;
                    if (reader.Read())
                    {
                        for (int x = 0; x < reader.FieldCount; x++)
                        {
                            object val = reader.GetValue(x);
                            if (val == DBNull.Value)
                                val = null;
                            row.Add(reader.GetName(x).ToUpper(), val);
                        }
                    }
                    reader.Close();
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (GetCurrentTxn() == null && conn!=null)
                    conn.Close();
            }
            return row;
        }

        /// <summary>
        /// Returns one sequence per statement. Without batched query support the SQL is split on
        /// ';' and each non-empty statement runs on its own; an entry is null when its statement
        /// returned no rows. Otherwise a single command returns separate result sets.
        /// </summary>
        internal virtual List<XmlSequence> RunSqlGetListMultiResult(ComplexType ctype, string sql, bool getFileSnapshot)
        {
            if (!GetSupportedFeatures ().SupportsBatchedQueries)
            {
                string[] sqls = sql.Split(';');
                List<XmlSequence> ret = new List<XmlSequence>();
                foreach (string oneSql in sqls)
                {
                    if (oneSql.Trim() != "")
                        ret.Add(RunSqlGetList(ctype, oneSql, getFileSnapshot));
                }
                return ret;
            }
            return RunSqlGetList(ctype, sql, true, null, getFileSnapshot);
        }


        /// <summary>
        /// Single-result form: every result set goes into one sequence, and null comes back when
        /// nothing was read.
        /// </summary>
        internal XmlSequence RunSqlGetList(ComplexType ctype, string sql, bool getFileSnapshot)
        {
            List<XmlSequence> list = RunSqlGetList(ctype, sql, false, null, getFileSnapshot);
            if (list == null || list.Count == 0)
                return null;
            return list[0];
        }

        /// <summary>
        /// Reads every result set of sql into XmlSequences typed by ctype. With separateResults,
        /// each result set after the first gets its own sequence; otherwise all rows accumulate in
        /// the first. Parameters are copied by name and value into parameters created by this
        /// command, with nulls as DBNull. Returns null when no result set had rows, and the single
        /// empty sequence when there is no usable connection.
        /// </summary>
        internal List<XmlSequence> RunSqlGetList(ComplexType ctype, string sql, bool separateResults, List<IDbDataParameter> sqlParams, bool getFileSnapshot)
        {
            IDbConnection  conn = NewConnection();
            List<XmlSequence> retVal = new List<XmlSequence>();
            DbDataReader reader = null;
            XmlSequence list = new XmlSequence();
            if (ctype != null)
            {
                list.Schema = ctype.OwnerSchema;
                list.SchemaElementName = ctype.Name;
            }
            retVal.Add(list);
            int count = 1;
            bool seenAnyData = false;
            try
            {
                if (conn == null)
                    return retVal;
                ConnectionState cstate = conn.State;
                if (cstate == ConnectionState.Broken)
                    return retVal;
                using (IDbCommand comm = CreateCommand(sql, conn, GetCurrentTxn()))
                {
                    if (GetSupportedFeatures().SupportsTimeout)
                        comm.CommandTimeout = TimeoutInSeconds;
                    if (sqlParams != null)
                    {
                        foreach (IDbDataParameter p in sqlParams)
                        {
                            object val = p.Value;
                            if (val == null)
                                val = DBNull.Value;
                            IDbDataParameter param = comm.CreateParameter();
                            param.ParameterName = p.ParameterName;
                            param.Value = val;
                            comm.Parameters.Add(param);
                        }
                    }

                    reader =(DbDataReader) comm.ExecuteReader();
                    do
                    {
                        if (separateResults && count > 1)
                        {
                            list = new XmlSequence();
                            if (ctype != null)
                            {
                                list.Schema = ctype.OwnerSchema;
                                list.SchemaElementName = ctype.Name;
                            }
                            retVal.Add(list);
                        }
                        if (!GetSupportedFeatures().SupportsHasRows || reader.HasRows)
                        {
                            seenAnyData = true;
                            FillSequenceFromDataReader(ctype, list, reader, getFileSnapshot);
                        }
                        count++;
                    } while (reader.NextResult());
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (GetCurrentTxn() == null && conn!=null )
                    conn.Close();
            }
            if (!seenAnyData)
                return null;
            return retVal;
        }

        /// <summary>
        /// Turns each row into an XmlInfoSet. SqlQuerySession2.IncludeField decides which columns
        /// are kept, and null columns take the field's default unless that default is an empty
        /// string. File fields are parsed into FileData, optionally pointing at a temp copy.
        /// </summary>
        private void FillSequenceFromDataReader(ComplexType ctype, XmlSequence list, DbDataReader reader, bool getFilesAsSnapshot)
        {
            while (reader.Read())
            {
                XmlInfoSet info = new XmlInfoSet();
                if (ctype != null)
                {
                    info.SchemaElementName = ctype.Name;
                    info.Schema = ctype.OwnerSchema;
                }
                for (int x = 0; x < reader.FieldCount; x++)
                {
                    object value = reader.GetValue(x);
                    string key = reader.GetName(x);
                    bool nulld = false;
                    if (value == DBNull.Value)
                    {
                        value = null;
                        nulld = true;
                    }
                    if (SqlQuerySession2.IncludeField(value, key, true))
                    {
                        if (nulld && ctype !=null)
                        {
                            ElementField field = ctype.FindField(key);
                            if (field != null)
                            {
                                object defaultVal = field.GetDefaultValue();
                                if (!(defaultVal is string) || (defaultVal is string && !string.IsNullOrEmpty((string)defaultVal)))
                                    value = defaultVal;
                            }
                        }
                        if (value is string && ctype!=null && !string.IsNullOrEmpty((string)value))
                        {
                            ElementField field = ctype.FindField(key);
                            if (field != null && field.SpecialField == ElementField.SpecialFieldOptions.File)
                            {
                                string contentType;
                                string origName;
                                helper.ParseFileData((string)value, out contentType, out origName);
                                FileData myfile = new FileData((Stream)null);
                                if (getFilesAsSnapshot)
                                {
                                    try
                                    {
                                        string tempFile = host.GetTempFileName();
                                        // With snapshots, the FileData points to a private temp
                                        // copy instead of the stored file. A failed copy aborts
                                        // the read.
                                        System.IO.File.Copy(origName, tempFile);
                                        origName = tempFile;
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new ApplicationException("Internal error: The file " + origName + " could not be copied (" +
                                            ex.Message + ")");
                                    }
                                }
                                myfile.ContentType = contentType;
                                myfile.FileName = origName;
                                value = myfile;
                            }
                        }

                        info.Add(key, value);
                    }
                }
                list.Add(info);
            }
        }

        /// <summary>
        /// Deletes _SessionInfo rows whose Expires is at or before the database server's GETDATE().
        /// It re-arms itself in finally, so the sweep continues even after a failed delete.
        /// </summary>
        private void SessionManagerCheckForExpirations(object sender, EventArgs args)
        {
            try
            {
                string sql = string.Format("delete from [{0}] where Expires <= GETDATE()", GetTableName("_SessionInfo"));
                RunSql(sql);
            }
            finally
            {
                host.SetUpTimer(TimeoutInSeconds, new EventHandler(SessionManagerCheckForExpirations));
            }
        }


        /// <summary>
        /// Reads the row with the given _RecID from the type's table and rebuilds its path from
        /// _Path and _Path2. The result is null or empty when no row matches.
        /// </summary>
        internal string ResolveRecordNumber(QuerySource source, string ctype, int recNum)
        {
            string sql = string.Format("select * from [{0}] where _RecID = {1}", GetTableName(ctype), recNum);
            XmlSequence seq = RunSqlGetList(null, sql, false);
            return ConstructPathFromPathIndexEntries(recNum, seq);
        }
        /// <summary>
        /// For each row, joins _Path and _Path2, decodes the result and stores it on the node.
        /// Returns the last row's path, or an empty string for an empty sequence.
        /// </summary>
        internal static string ConstructPathFromPathIndexEntries(int recNum, XmlSequence seq)
        {
            string path = "";
            if (seq == null)
                return null;
            foreach (IDataSourceNode node in seq)
            {
                string val = node.GetChildData("_Path").ToString();
                string val2 = (string)node.GetChildData("_Path2");
                if (val2 != null)
                    val += val2;
                node.Path = DecodePath(val).ToString();
                path = node.Path;
            }
            return path;
        }

        /// <summary>
        /// Runs the schema upgrade check once setup is done. A failure is traced, shown to the user
        /// when not running in a server, and rethrown, so the root change below is only reported
        /// after a successful check.
        /// </summary>
        public void InitializationComplete()
        {
            host.DebugTrace("SqlAdapter", "Checking SQL Server database schema...");
            try
            {
                if (CheckForUpgrades())
                    host.DebugTrace("SqlAdapter", "Changes applied successfully.");
                else
                    host.DebugTrace("SqlAdapter", "...database schema up to date.");
            }
            catch (Exception ex)
            {
                Utility.PreserveStackTrace(ex);
                host.DebugTrace("SqlAdapter", "ERROR APPLYING SCHEMA UPGRADE: " + ex.ToString());
                if (!Platform.Instance.RunningInServer)
                    host.ReportError(this, "UpgradeDb", "UPGRADE FAILED", "Error applying schema upgrade: " + ex.Message, true, null);
                throw ex;
            }

            
            // Reports a sequence change at / to the host.
            ChangeSet changes = new ChangeSet();
            changes.AddChange(ChangeType.SequenceChange, "/", CPathExpression.Compile ("/"), null, null);
            host.ProcessUpdates(this, changes);
        }

        int MaxTxnLogRetries = 20;
        /// <summary>
        /// Appends each buffered entry as a line to the outbound log file, opened with
        /// FileShare.None. An IOException, such as another writer holding the file, is retried
        /// after a random pause under a second, for 21 attempts in all before it is thrown; other
        /// errors are thrown at once. The list is cleared in finally in every case, so a later call
        /// does not write the same entries again.
        /// </summary>
        internal void WriteTxnLogFile(List<StringBuilder> TxnLog)
        {
            if (TxnLog == null)
                return;
            try
            {
                string logOutFile = TxnLogOutFile;
                if (string.IsNullOrEmpty(logOutFile) && userSettings != null && userSettings.OverrideDefaults)
                    logOutFile = userSettings.TxnLogOutFile;

                if (!string.IsNullOrEmpty(logOutFile))
                {
                    for (int i = 0; i < MaxTxnLogRetries + 1; i++)
                    {
                        try
                        {
                            FileStream fs = File.Open(logOutFile, FileMode.Append, FileAccess.Write, FileShare.None);
                            StreamWriter writer = new StreamWriter(fs);
                            foreach (StringBuilder builder in TxnLog)
                                writer.WriteLine(builder.ToString());
                            writer.Flush();
                            fs.Close();
                            break;
                        }
                        catch (IOException ex)
                        {
                            if (i == MaxTxnLogRetries)
                                throw new ApplicationException("Error writing to the application log file '" + logOutFile + "': " + ex.Message, ex);

                            Random rnd = new Random();
                            System.Threading.Thread.Sleep(rnd.Next(1000));
                            continue;
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("Error writing to the application log file '" + logOutFile + "': " + ex.Message, ex);
                        }
                    }
                }
            }
            finally
            {
                TxnLog.Clear();
            }
        }

        /// <summary>
        /// Rolls back any open ambient transaction and closes the connection NewConnection hands
        /// back, which inside a transaction is the enlisted one. It then sets Shutdown, so later
        /// NewConnection calls return null.
        /// </summary>
        void ICeliumCloseNotification.Close(bool forceClose)
        {
            IDbTransaction outTxn =  GetCurrentTxn();
            if (outTxn != null)
                outTxn.Rollback();
            IDbConnection conn = NewConnection();
            if (conn != null)
                conn.Close();
            Shutdown = true;
        }

        void IXAMLItem.FinishedSetup(IServiceProvider host)
        {
        }

        /// <summary>
        /// Once set, NewConnection returns null. RunSql and RunSqlGet then skip their work, while
        /// InternalDelete throws.
        /// </summary>
        protected bool Shutdown;

        /// <summary>
        /// Enlistment that owns one connection and its current database transaction for an ambient
        /// transaction, together with the log entries buffered by LogTransaction. Commit and Abort
        /// end with the connection closed. The Continue variants keep it open and begin a new
        /// transaction right away.
        /// </summary>
        public class SqlTxnAdapter2 : Radeo.Utilities.Utility.ITxnEnlist
        {
            IDbTransaction txn;
            IDbConnection conn;
            BaseSqlAdapter2 owner;
            public List<StringBuilder> TxnLog;

            public SqlTxnAdapter2(IDbConnection conn, IDbTransaction txn, BaseSqlAdapter2 owner)
            {
                this.txn = txn;
                this.conn = conn;
                this.owner = owner;
            }

            public string ID = Guid.NewGuid().ToString();

            #region ITxnEnlist Members

            public void Prepare()
            {
            }

            /// <summary>
            /// Aborts and throws CelDeadlockException when the ambient sender is in deadlock.
            /// Otherwise it commits if the connection is still open and begins a fresh transaction.
            /// In finally it closes the connection and writes the buffered log. A failure drops the
            /// log first, so only committed work is written.
            /// </summary>
            public void Commit()
            {
                if (Utility.ActionSender.InDeadlock)
                {
                    Abort();
                    throw new ZenriNex.Utility.CelDeadlockException("Aborting from a deadlock");
                }
                try
                {
                    if (txn.Connection != null && txn.Connection.State != ConnectionState.Closed)
                        txn.Commit();
                    txn = conn.BeginTransaction();
                }
                catch
                {
                    TxnLog = null;
                    throw;
                }
                finally
                {
                    conn.Close();
                    owner.WriteTxnLogFile(TxnLog);
                }
            }

            /// <summary>
            /// Commits, writes the buffered log (nothing on failure) and resets the buffer. The new
            /// transaction on the same connection is begun only when the commit succeeded.
            /// </summary>
            public void CommitAndContinue()
            {
                try
                {
                    txn.Commit();
                }
                catch
                {
                    TxnLog = null;
                    throw;
                }
                finally
                {
                    owner.WriteTxnLogFile(TxnLog);
                    TxnLog = null;
                }
                txn = conn.BeginTransaction();
            }

            /// <summary>
            /// Rollback failures are only traced. The buffered log is dropped, and a new
            /// transaction starts on the same connection either way.
            /// </summary>
            public void AbortAndContinue()
            {
                try
                {
                    txn.Rollback();
                }
                catch (Exception ex)
                {
                    owner.host.DebugTrace("SqlAdapter", "Unable to rollback transaction: " + ex.ToString());
                }
                TxnLog = null;
                txn = conn.BeginTransaction();
            }

            /// <summary>
            /// Drops the buffered log before rolling back, traces a failed rollback, and always
            /// closes the connection.
            /// </summary>
            public void Abort()
            {
                try
                {
                    TxnLog = null;
                    txn.Rollback();
                }
                catch (Exception ex)
                {
                    owner.host.DebugTrace("SqlAdapter", "Unable to rollback transaction: " + ex.ToString());
                }
                finally
                {
                    conn.Close();
                }
            }

            #endregion

            internal IDbTransaction GetSqlTxn()
            {
                return txn;
            }

            internal IDbConnection GetConn()
            {
                return conn;
            }
        }

        /// <summary>
        /// Serializable rename rules: field renames per table, plus find-and-replace terms, each
        /// kept in a Hashtable.
        /// </summary>
        [Serializable]
        public class TranslationSettings
        {
            [AppSharp.XAML.ContainsType(typeof(TableTranslation), "TableName")]
            public Hashtable TableTranslations = new Hashtable();
            [AppSharp.XAML.ContainsType(typeof(FindAndReplace), "Find")]
            public Hashtable FindAndReplaceTerms = new Hashtable();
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
                [AppSharp.XAML.ContainsType(typeof(FieldTranslation), "OldField")]
                public Hashtable FieldTranslations = new Hashtable();
                [Serializable]
                public class FieldTranslation
                {
                    public string OldField;
                    public string NewField;
                }
            }
        }

        /// <summary>
        /// This adapter stores no session files; the four file methods all throw.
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
        /// Stores the session's blob. The update touches no row when NewSession never created one.
        /// </summary>
        void ICeliumSessionPersistenceManager.SetInfoSet(string session, string data)
        {
            string sql = string.Format("update [{0}] set BlobData=@P1 where sessionID=@P2", GetTableName("_SessionInfo"));
            RunSql(sql, data, session);
        }

        /// <summary>
        /// Returns null when no row exists or BlobData is null. On an empty result table the
        /// Hashtable indexer also yields null.
        /// </summary>
        string ICeliumSessionPersistenceManager.GetInfoSet(string session)
        {
            string sql = string.Format("select blobdata from [{0}] where sessionID=@P1", GetTableName("_SessionInfo"));

            Hashtable row = RunSqlGet(sql, session);
            if (row == null)
                return null;
            if (row["BLOBDATA"] == null || row["BLOBDATA"] == System.DBNull.Value)
                return null;
            return row["BLOBDATA"].ToString();
        }

        /// <summary>
        /// Moves Expires forward from now by the session's stored timeout; 0 days, 2 hours and 30
        /// minutes expire 2.5 hours after this call. Unknown sessions are ignored.
        /// </summary>
        void ICeliumSessionPersistenceManager.TouchSession(string sess)
        {
            string sql1 = string.Format("select SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires from [{0}] where SessionID=@P1", GetTableName("_SessionInfo"));
            string sql2 = string.Format("update [{0}] set Expires = @P2 where SessionID=@P1", GetTableName("_SessionInfo"));
            Hashtable row = RunSqlGet(sql1, sess);
            if (row == null || row.Count==0)
                return;
            int day = (int)row["TIMEOUTDAYS"];
            int hour = (int)row["TIMEOUTHOURS"];
            int min = (int)row["TIMEOUTMINS"];
            RunSql(sql2, sess, DateTime.Now + TimeSpan.FromDays(day) + TimeSpan.FromHours(hour) + TimeSpan.FromMinutes(min));
        }

        /// <summary>
        /// Inserts a session row with its timeout parts and first Expires, unless a row already
        /// exists that carries a user name. A row without a user name does not count as existing.
        /// </summary>
        void ICeliumSessionPersistenceManager.NewSession(string sess, int timeoutDays, int timeoutHours, int timeoutMins)
        {
            string sql1 = string.Format("select SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires from [{0}] where SessionID=@P1",
                GetTableName("_SessionInfo"));
            Hashtable row = RunSqlGet(sql1, sess);
            bool alreadyExists = true;

            if (row == null || row.Count == 0)
                alreadyExists = false;
            else
            {
                string uName;
                string pw;
                string cultureID;
                ((ZenriNex.ICeliumSessionPersistenceManager)this).GetLogin(sess, out uName, out pw, out cultureID);
                if (uName == null)
                    alreadyExists = false;
            }

            if (!alreadyExists)
            {
                string sql = string.Format("insert into [{0}] ( SessionID, TimeoutDays, TimeoutHours, TimeoutMins, Expires ) values ( @P1, @P2, @P3, @P4, @P5 )",
                    GetTableName("_SessionInfo"));

                RunSql(sql, sess, timeoutDays, timeoutHours, timeoutMins, DateTime.Now + TimeSpan.FromDays(timeoutDays) + TimeSpan.FromHours(timeoutHours) + TimeSpan.FromMinutes(timeoutMins));
            }
        }

        void ICeliumSessionPersistenceManager.SetLogin(string session, string userName, string password, string cultureID)
        {
            password = Radeo.Utilities.EncDec.Encrypt(password, host.VersionInfo.AppName);
            string sql = null;
            if (userName == "")
                sql = string.Format("delete from [{0}] where sessionID=@P4", GetTableName("_SessionInfo"));
            else
                sql = string.Format("update [{0}] set username=@P1, password=@P2, cultureID=@P3 where sessionID=@P4",
                 GetTableName("_SessionInfo"));
            RunSql(sql, userName, password, cultureID, session);
            if (userName != "")
                ((ZenriNex.ICeliumSessionPersistenceManager)this).TouchSession(session);
        }

        /// <summary>
        /// Returns nulls when RunSqlGet returns null. A password that cannot be decrypted comes
        /// back empty, and a null user name becomes an empty string.
        /// </summary>
        void ICeliumSessionPersistenceManager.GetLogin(string session, out string userName, out string password, out string cultureID)
        {
            string sql = string.Format("select username, password, cultureID from [{0}] where sessionID=@P1",
                GetTableName("_SessionInfo"));

            Hashtable row = RunSqlGet(sql, session);
            if (row == null)
            {
                userName = null;
                password = null;
                cultureID = null;
                return;
            }
            userName = (string)row["USERNAME"];
            password = (string)row["PASSWORD"];
            try
            {
                password = Radeo.Utilities.EncDec.Decrypt(password, host.VersionInfo.AppName);
            }
            catch
            {
                password = "";
            }
            // RunSqlGet has already turned DBNull into null, so a missing culture arrives here as
            // null either way.
            if (row["CULTUREID"] != System.DBNull.Value)
                cultureID = (string)row["CULTUREID"];
            else
                cultureID = null;
            if (userName == null)
                userName = "";
        }





        void ICeliumSessionPersistenceManager.SetLastSyncTimeStamp(string session, DateTime date)
        {
            string sql = "update [" + GetTableName("_SessionInfo") + "] set lastsynctime=@P1 where sessionID=@P2";
            RunSql(sql, date, session);
        }


        /// <summary>
        /// Returns DateTime.MinValue when there is no row or no timestamp.
        /// </summary>
        DateTime ICeliumSessionPersistenceManager.GetLastSyncTimeStamp(string session)
        {
            string sql = "select LastSyncTime from [" + GetTableName("_SessionInfo") + "] where sessionID=@P1";
            Hashtable row = RunSqlGet(sql, session);
            if (row == null || row["LASTSYNCTIME"] == null)
                return DateTime.MinValue;
            return (DateTime)row["LASTSYNCTIME"];
        }


        /// <summary>
        /// Returns all nulls when there is no row. The combined action column is split on '|': the
        /// first part is actionID and the second is actionRef. A value without '|' is all actionID,
        /// and actionRef stays null.
        /// </summary>
        void ICeliumSessionPersistenceManager.GetStateVars(string session, out string actionRef, out string actionID, out string newTitle, out string focusPath, out string focusSource, out string from)
        {
            string sql = "select PendingActionActionID,PendingActionTitle,PendingActionFocusPath,PendingActionFocusSource,PendingActionFrom from ["
                + GetTableName("_SessionInfo") + "] where sessionID=@P1";
            Hashtable row = RunSqlGet(sql, session);
            if (row == null)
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

            actionID = (string)row["PENDINGACTIONACTIONID"];
            if (actionID != null && actionID.Contains("|"))
            {
                actionRef = actionID.Split('|')[1];
                actionID = actionID.Split('|')[0];
            }
            newTitle = (string)row["PENDINGACTIONTITLE"];
            focusPath = (string)row["PENDINGACTIONFOCUSPATH"];
            focusSource = (string)row["PENDINGACTIONFOCUSSOURCE"];
            from = (string)row["PENDINGACTIONFROM"];
        }

        /// <summary>
        /// Stores actionID and actionRef in one column as "actionID|actionRef". With actionRef r1
        /// and actionID a1 the column holds a1|r1, which GetStateVars splits back into the same two
        /// values.
        /// </summary>
        void ICeliumSessionPersistenceManager.SetStateVars(string session, string actionRef, string actionID, string newTitle, string focusPath, string focusSource, string from)
        {
            string sql = string.Format("update [{0}] set PendingActionActionID=@P1, PendingActionTitle=@P2, PendingActionFocusPath=@P3, PendingActionFocusSource=@P4, PendingActionFrom=@P5 where sessionID=@P6",
                GetTableName("_SessionInfo"));
            RunSql(sql, actionID + "|" + actionRef, newTitle, focusPath, focusSource, from, session);
        }

        /// <summary>
        /// Serializable adapter configuration. The inline DatabaseSchema is used when
        /// DatabaseSchemaRef is empty. Otherwise the reference is resolved through the host and
        /// cached until RestartOnPropertyChange clears it.
        /// </summary>
        [Serializable]
        public class Settings : IRestartable {
            [NonSerialized]
            [System.ComponentModel.Browsable(false)]
            public Schema DatabaseSchema = new Schema ();

            [ZenriNex.RestartOnChange()]
            [ZenriNex.ObjectSource(typeof(Schema), null)]
            public string DatabaseSchemaRef;
            private Schema cache_schema;
            private string cache_addr;

            /// <summary>
            /// A null host gives null. A reference that resolves to null is not cached, so the next
            /// call tries to resolve it again.
            /// </summary>
            public Schema GetDatabaseSchema(IQueryEngineHost host)
            {
                if (host == null)
                    return null;
                if (string.IsNullOrEmpty(DatabaseSchemaRef))
                    return DatabaseSchema;

                if (cache_schema != null)
                    return cache_schema;

                cache_schema = host.Resolve(DatabaseSchemaRef) as Schema;
                return cache_schema;
            }
            public Schema OriginalSchema = new Schema();
            public string UriForSchema = Guid.NewGuid().ToString();
            public string RootName = "Root";
            public string Separator = "_from_";

            public void RestartOnPropertyChange(Object tag)
            {
                cache_schema = null;
            }

            /// <summary>
            /// Types that SetUpRoot turns into sequence fields of the root type, in this order.
            /// </summary>
            public ComplexTypeReference[] RootTypes = new ComplexTypeReference[0];
            /// <summary>
            /// Describes a foreign key from ComplexType.FieldName, through LocalFields, to
            /// ForeignFields of ForeignTable. Key is "ComplexType.FieldName" (for example
            /// Order.Customer), and MakeKey joins a schema and a type the same way.
            /// </summary>
            [Serializable]
            public class ForeignKeyInstruction
            {
                public string SchemaUri = null;
                public string ComplexType = null;
                public string FieldName = null;
                public string[] LocalFields = null;
                public string ForeignTable = null;
                public string[] ForeignFields = null;
                public bool IsSequence = false;
                internal string Key
                {
                    get
                    {
                        return ComplexType + "." + FieldName;
                    }
                }
                public static string MakeKey(string schema, string ctype)
                {
                    return schema + "." + ctype;
                }
            }
            /// <summary>
            /// Names one complex type of the database schema by string.
            /// </summary>
            [Serializable()]
            public class ComplexTypeReference {
                [ZenriNex.InstanceReference("?SqlAdapter/DatabaseSchema/ElementDefinitions")]
                public string ComplexType;

                public ComplexTypeReference() { }
                public ComplexTypeReference(string type) { ComplexType = 
                    type; }

            }

            [AppSharp.XAML.ContainsType(typeof(ForeignKeyInstruction), "Key")]
            public Hashtable ForeignKeyInstructions = new Hashtable();
        }
        /// <summary>
        /// Set from configuration or sqlserver.cfg and copied to SqlDbAdmin2 in CheckForUpgrades.
        /// GetTableName prepends it to every table name, the _SessionInfo table included.
        /// </summary>
        public string TablePrefix;
    }
}
