// Stands in for System.Data.SqlServerCe's SqlCeCommand, SqlCeParameter and SqlCeParameterCollection as
// 007 SqlCeAdapter/SqlCeAdapter2 and SqlDbAdmin call them. Each command's SQL CE text is translated to
// SQLite's dialect (SqlCeDialect) and run through Mono.Data.Sqlite; the readers are SQLite's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>
	/// Each execute call builds a fresh SqliteCommand on the connection's inner SQLite connection
	/// and, when set, its inner transaction. It binds only the parameters the SQL names, matched
	/// without the '@' and ignoring case, with string literals left out of the search. It turns any
	/// SqliteException into a SqlCeException. A parameter keeps an SQL CE type that maps to a
	/// DbType for SQLite; one whose type was never set is bound as Object.
	/// </summary>
	public sealed class SqlCeCommand : DbCommand
	{
		SqlCeConnection connection;
		SqlCeTransaction transaction;
		readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

		public SqlCeCommand()
		{
			CommandText = "";
		}

		public SqlCeCommand(string commandText) : this(commandText, null)
		{
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText, connection, null)
		{
		}

		public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
		{
			CommandText = commandText;
			this.connection = connection;
			this.transaction = transaction;
		}

		public override string CommandText { get; set; }
		/// <summary>
		/// Any value is stored and ignored; SQL CE accepts only 0 here and throws for any other
		/// timeout.
		/// </summary>
		public override int CommandTimeout { get; set; }
		/// <summary>
		/// Every value runs as SQL text; SQL CE also supports TableDirect and rejects
		/// StoredProcedure.
		/// </summary>
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new SqlCeParameterCollection Parameters
		{
			get { return parameters; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parameters; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (SqlCeConnection)value; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return transaction; }
			set { transaction = (SqlCeTransaction)value; }
		}

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new SqlCeParameter();
		}

		public override int ExecuteNonQuery()
		{
			string sql = SqlCeDialect.Translate(CommandText);
			if (sql.Trim() == "")
				return -1;	// a CE statement SQLite needs no counterpart for
			using (SqliteCommand cmd = Build(sql))
				return Run(() => cmd.ExecuteNonQuery());
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand cmd = Build(SqlCeDialect.Translate(CommandText)))
			{
				object ret = Run(() => cmd.ExecuteScalar());
				return ret;
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			SqliteCommand cmd = Build(SqlCeDialect.Translate(CommandText));
			return Run(() => cmd.ExecuteReader(behavior));
		}

		static T Run<T>(Func<T> work)
		{
			try
			{
				return work();
			}
			catch (SqliteException ex)
			{
				throw SqlCeException.From(ex);
			}
		}

		static readonly Regex paramRef = new Regex(@"@(\w+)", RegexOptions.Compiled);

		/// <summary>Binds the parameters the SQL names; CE lets a command carry ones it does not use.</summary>
		SqliteCommand Build(string sql)
		{
			if (connection == null || connection.Inner == null)
				throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection.");
			SqliteCommand cmd = new SqliteCommand(sql, connection.Inner);
			if (transaction != null && transaction.Inner != null)
				cmd.Transaction = transaction.Inner;
			HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (Match m in paramRef.Matches(SqlCeDialect.WithoutLiterals(sql)))
				used.Add(m.Groups[1].Value);
			foreach (SqlCeParameter p in parameters)
			{
				string name = p.ParameterName.TrimStart('@');
				if (used.Remove(name))
					cmd.Parameters.Add(new SqliteParameter("@" + name, p.TypeSet ? p.DbType : DbType.Object) { Value = SqliteValue(p.Value) });
			}
			return cmd;
		}

		static object SqliteValue(object value)
		{
			if (value == null)
				return DBNull.Value;
			if (value is Guid)
				return value.ToString();
			return value;
		}
	}

	public sealed class SqlCeParameter : DbParameter
	{
		SqlDbType sqlDbType = SqlDbType.NVarChar;
		internal bool TypeSet;	// without a type the value's own type decides, as in SQL CE

		public SqlCeParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public SqlCeParameter(string parameterName, SqlDbType dbType) : this()
		{
			ParameterName = parameterName;
			SqlDbType = dbType;
		}

		public SqlCeParameter(string parameterName, object value) : this()
		{
			ParameterName = parameterName;
			Value = value;
		}

		public SqlDbType SqlDbType
		{
			get { return sqlDbType; }
			set { sqlDbType = value; TypeSet = true; }
		}

		public override DbType DbType
		{
			get
			{
				switch (sqlDbType)
				{
					case SqlDbType.BigInt: return DbType.Int64;
					case SqlDbType.Int: return DbType.Int32;
					case SqlDbType.SmallInt: return DbType.Int16;
					case SqlDbType.TinyInt: return DbType.Byte;
					case SqlDbType.Bit: return DbType.Boolean;
					case SqlDbType.DateTime: return DbType.DateTime;
					case SqlDbType.Float: return DbType.Double;
					case SqlDbType.Real: return DbType.Single;
					case SqlDbType.Money:
					case SqlDbType.Decimal: return DbType.Decimal;
					case SqlDbType.Image:
					case SqlDbType.VarBinary:
					case SqlDbType.Binary: return DbType.Binary;
					default: return DbType.String;	// text types, and uniqueidentifier kept as its text
				}
			}
			set
			{
				TypeSet = true;
				switch (value)
				{
					case DbType.Int64: sqlDbType = SqlDbType.BigInt; break;
					case DbType.Int32: sqlDbType = SqlDbType.Int; break;
					case DbType.Int16: sqlDbType = SqlDbType.SmallInt; break;
					case DbType.Byte: sqlDbType = SqlDbType.TinyInt; break;
					case DbType.Boolean: sqlDbType = SqlDbType.Bit; break;
					case DbType.DateTime: sqlDbType = SqlDbType.DateTime; break;
					case DbType.Double: sqlDbType = SqlDbType.Float; break;
					case DbType.Single: sqlDbType = SqlDbType.Real; break;
					case DbType.Decimal:
					case DbType.Currency: sqlDbType = SqlDbType.Money; break;
					case DbType.Binary: sqlDbType = SqlDbType.Image; break;
					case DbType.Guid: sqlDbType = SqlDbType.UniqueIdentifier; break;
					default: sqlDbType = SqlDbType.NVarChar; break;
				}
			}
		}

		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }

		public override void ResetDbType()
		{
			sqlDbType = SqlDbType.NVarChar;
			TypeSet = false;
		}
	}

	public sealed class SqlCeParameterCollection : DbParameterCollection
	{
		readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }

		public override int Add(object value)
		{
			items.Add((SqlCeParameter)value);
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object v in values)
				Add(v);
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return items.Contains(value as SqlCeParameter);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			int i = IndexOf(parameterName);
			if (i < 0)
				throw new IndexOutOfRangeException("No parameter named " + parameterName);
			return items[i];
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf(value as SqlCeParameter);
		}

		public override int IndexOf(string parameterName)
		{
			string name = parameterName.TrimStart('@');
			return items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (SqlCeParameter)value);
		}

		public override void Remove(object value)
		{
			items.Remove(value as SqlCeParameter);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			items.RemoveAt(IndexOf(parameterName));
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (SqlCeParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[IndexOf(parameterName)] = (SqlCeParameter)value;
		}
	}
}
