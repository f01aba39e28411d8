// Stands in for System.Data.SqlServerCe (SQL Server Compact): SqlCeEngine, SqlCeConnection,
// SqlCeTransaction, SqlCeException and SqlCeLockTimeoutException, as 007 SqlCeAdapter/SqlCeAdapter2 call
// them. The .sdf file is an SQLite database opened through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeException : DbException
	{
		public int NativeError { get; private set; }

		public SqlCeException(string message, int nativeError, Exception inner) : base(message, inner)
		{
			NativeError = nativeError;
		}

		/// <summary>Gives an SQLite failure the native error number SQL CE reports for it.</summary>
		internal static SqlCeException From(SqliteException ex)
		{
			switch (ex.ErrorCode)
			{
				case SQLiteErrorCode.Busy:
				case SQLiteErrorCode.Locked:
					return new SqlCeLockTimeoutException("SQL Server Compact timed out waiting for a lock. " + ex.Message, ex);
				case SQLiteErrorCode.Constraint:
					if (ex.Message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0 || ex.Message.IndexOf("PRIMARY KEY", StringComparison.OrdinalIgnoreCase) >= 0)
						return new SqlCeException("A duplicate value cannot be inserted into a unique index. " + ex.Message, 25016, ex);
					return new SqlCeException("The column cannot contain null values. " + ex.Message, 25005, ex);
				case SQLiteErrorCode.Error:
					return new SqlCeException("There was an error parsing the query. " + ex.Message, 25501, ex);
				default:
					return new SqlCeException(ex.Message, (int)ex.ErrorCode, ex);
			}
		}
	}

	public class SqlCeLockTimeoutException : SqlCeException
	{
		public SqlCeLockTimeoutException(string message, Exception inner) : base(message, 25090, inner)
		{
		}
	}

	/// <summary>The parts of a CE connection string the store uses: the file and the lock wait.</summary>
	internal class CeConnectionString
	{
		public string DataSource;
		public int LockTimeoutMs = 2000;

		public CeConnectionString(string connectionString)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder();
			b.ConnectionString = connectionString;
			object v;
			if (b.TryGetValue("data source", out v) || b.TryGetValue("datasource", out v))
				DataSource = v.ToString();
			if (b.TryGetValue("default lock timeout", out v))
				LockTimeoutMs = int.Parse(v.ToString());
			if (string.IsNullOrEmpty(DataSource))
				throw new ArgumentException("The connection string names no data source.");
		}

		public string ToSqlite(bool failIfMissing)
		{
			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = DataSource;
			b.FailIfMissing = failIfMissing;
			b.BinaryGUID = false;
			// SQL CE reads the lock wait in milliseconds, but SQLite's DefaultTimeout counts whole
			// seconds. This stub therefore rounds up. For example, 2000 ms gives 2 s, 2500 gives
			// 3, and 0 or any negative value gives 1, so a wait shorter than a second is never
			// kept.
			b.DefaultTimeout = Math.Max(1, (LockTimeoutMs + 999) / 1000);
			return b.ToString();
		}
	}

	public sealed class SqlCeEngine : IDisposable
	{
		readonly string connectionString;

		public SqlCeEngine(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>Creates the empty database file; an existing file is an error, as in SQL CE.</summary>
		public void CreateDatabase()
		{
			CeConnectionString cs = new CeConnectionString(connectionString);
			if (File.Exists(cs.DataSource))
				throw new SqlCeException("The database file already exists. [ " + cs.DataSource + " ]", 25114, null);
			using (SqliteConnection conn = new SqliteConnection(cs.ToSqlite(false)))
			{
				conn.Open();
				// The stub writes an SQLite file marked with user_version 1. SQL CE would instead
				// create a file in its own .sdf format.
				using (SqliteCommand cmd = new SqliteCommand("PRAGMA user_version = 1", conn))
					cmd.ExecuteNonQuery();
			}
		}

		public void Dispose()
		{
		}
	}

	public sealed class SqlCeConnection : DbConnection
	{
		string connectionString;
		internal SqliteConnection Inner;

		public SqlCeConnection()
		{
		}

		public SqlCeConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		public override string Database
		{
			get { return ""; }
		}

		public override string DataSource
		{
			get { return new CeConnectionString(connectionString).DataSource; }
		}

		public override string ServerVersion
		{
			get { return "3.5.8080.0"; }
		}

		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : Inner.State; }
		}

		/// <summary>Opens an existing database file; unlike SQLite, CE never makes one here.</summary>
		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("The connection is already open.");
			CeConnectionString cs = new CeConnectionString(connectionString);
			if (!File.Exists(cs.DataSource))
				throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + cs.DataSource + " ]", 25046, null);
			Inner = new SqliteConnection(cs.ToSqlite(true));
			try
			{
				Inner.Open();
			}
			catch (SqliteException ex)
			{
				Inner = null;
				throw SqlCeException.From(ex);
			}
		}

		public override void Close()
		{
			if (Inner != null)
			{
				Inner.Close();
				Inner.Dispose();
				Inner = null;
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException("SQL Server Compact has one database per file.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (Inner == null)
				throw new InvalidOperationException("The connection is not open.");
			try
			{
				// Any level other than Serializable opens the SQLite transaction as ReadCommitted,
				// while the returned transaction still reports the level the caller asked for.
				return new SqlCeTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Serializable ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted), isolationLevel);
			}
			catch (SqliteException ex)
			{
				throw SqlCeException.From(ex);
			}
		}

		protected override DbCommand CreateDbCommand()
		{
			return new SqlCeCommand("", this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public sealed class SqlCeTransaction : DbTransaction
	{
		readonly SqlCeConnection connection;
		readonly IsolationLevel level;
		internal SqliteTransaction Inner;

		internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner, IsolationLevel level)
		{
			this.connection = connection;
			this.level = level;
			Inner = inner;
		}

		public override IsolationLevel IsolationLevel
		{
			get { return level; }
		}

		protected override DbConnection DbConnection
		{
			get { return Inner == null ? null : connection; }
		}

		public override void Commit()
		{
			try
			{
				Inner.Commit();
			}
			catch (SqliteException ex)
			{
				throw SqlCeException.From(ex);
			}
			Inner = null;
		}

		public override void Rollback()
		{
			Inner.Rollback();
			Inner = null;
		}
	}
}
