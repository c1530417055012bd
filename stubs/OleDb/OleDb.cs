// Stand-in for the OLE DB provider (System.Data.OleDb) and the Jet engine, which Mono lacks.
// It keeps giro.mdb as an SQLite database and hands the work on to Mono.Data.Sqlite; only what
// Form1 uses is here. DbDataAdapter's own Fill and Update do the adapter's work.
namespace System.Data.OleDb
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;

	public enum OleDbType
	{
		Integer = 3,
		Currency = 6,
		Boolean = 11,
		UnsignedTinyInt = 17,
		DBDate = 133,
		VarWChar = 202
	}

	public sealed class OleDbConnection : DbConnection
	{
		private SqliteConnection sqlite;

		public override string ConnectionString { get; set; }
		/// <summary>
		/// These three give empty strings, where the real OleDbConnection reports the Data Source
		/// of its connection string and the provider's server version.
		/// </summary>
		public override string Database { get { return ""; } }
		public override string DataSource { get { return ""; } }
		public override string ServerVersion { get { return ""; } }
		public override ConnectionState State { get { return sqlite == null ? ConnectionState.Closed : sqlite.State; } }

		internal SqliteConnection Sqlite { get { return sqlite; } }

		/// <summary>
		/// Opens the Data Source of the Jet connection string, with its backslashes turned into
		/// '/'. As with Jet, a missing file fails to open and no empty file is created.
		/// </summary>
		public override void Open()
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = ConnectionString;
			SqliteConnectionStringBuilder sb = new SqliteConnectionStringBuilder();
			sb.DataSource = ((string)jet["Data Source"]).Replace('\\', '/');
			sb.FailIfMissing = true;
			sqlite = new SqliteConnection(sb.ToString());
			sqlite.Open();
		}

		public override void Close()
		{
			if (sqlite != null)
			{
				sqlite.Close();
			}
		}

		public override void ChangeDatabase(string databaseName)
		{
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			// Hands back the SQLite transaction itself, where the real connection returns an
			// OleDbTransaction.
			return sqlite.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand(null, this);
		}
	}

	public sealed class OleDbCommand : DbCommand
	{
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public override string CommandText { get; set; }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new OleDbConnection Connection { get; set; }
		public new OleDbParameterCollection Parameters { get { return parameters; } }
		protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = MaakSqlite())
			{
				return cmd.ExecuteNonQuery();
			}
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand cmd = MaakSqlite())
			{
				return cmd.ExecuteScalar();
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return MaakSqlite().ExecuteReader(behavior);
		}

		/// <summary>
		/// Throws, where the real OleDbCommand returns a new OleDbParameter, so CreateParameter
		/// cannot be used with this stub.
		/// </summary>
		protected override DbParameter CreateDbParameter()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The '?' marks are bound by position to the parameters' values. Jet's "Delete * from X"
		/// becomes "DELETE FROM X"; all other SQL goes through unchanged.
		/// </summary>
		private SqliteCommand MaakSqlite()
		{
			SqliteCommand cmd = Connection.Sqlite.CreateCommand();
			cmd.CommandText = Regex.Replace(CommandText, @"^\s*Delete\s+\*\s+from\b", "DELETE FROM", RegexOptions.IgnoreCase);
			foreach (OleDbParameter p in parameters)
			{
				SqliteParameter sp = new SqliteParameter();
				sp.Value = p.JetWaarde();
				cmd.Parameters.Add(sp);
			}
			return cmd;
		}
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
			SourceColumn = srcColumn;
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
			: this(parameterName, dbType, size, srcColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = srcVersion;
			Value = value;
		}

		public OleDbType OleDbType { get; set; }
		/// <summary>
		/// DbType is kept apart from OleDbType here, where in the real OleDbParameter setting
		/// either one also changes the other.
		/// </summary>
		public override DbType DbType { get; set; }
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
		}

		/// <summary>
		/// The value as Jet stores it: null as NULL, and Currency as a decimal of 4 places, so a
		/// stored amount is found again by the adapter's UPDATE and DELETE.
		/// </summary>
		internal object JetWaarde()
		{
			if (Value == null)
			{
				return DBNull.Value;
			}
			if (OleDbType == OleDbType.Currency && Value is decimal)
			{
				return Math.Round((decimal)Value, 4);
			}
			return Value;
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private List<OleDbParameter> items = new List<OleDbParameter>();

		public override int Count { get { return items.Count; } }
		public override object SyncRoot { get { return items; } }

		public override int Add(object value)
		{
			items.Add((OleDbParameter)value);
			return items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				Add(value);
			}
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override bool Contains(object value)
		{
			return IndexOf(value) >= 0;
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

		public override int IndexOf(object value)
		{
			return items.IndexOf(value as OleDbParameter);
		}

		public override int IndexOf(string parameterName)
		{
			return items.FindIndex(p => p.ParameterName == parameterName);
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (OleDbParameter)value);
		}

		public override void Remove(object value)
		{
			items.Remove((OleDbParameter)value);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			items.RemoveAt(IndexOf(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return items[IndexOf(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (OleDbParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[IndexOf(parameterName)] = (OleDbParameter)value;
		}
	}

	/// <summary>
	/// Only the parameterless constructor and DbDataAdapter's own members exist here, where the
	/// real class adds constructors that take a select command and typed command properties.
	/// </summary>
	public sealed class OleDbDataAdapter : DbDataAdapter
	{
	}
}
