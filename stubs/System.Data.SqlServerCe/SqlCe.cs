// Stand-in for SQL Server Compact's System.Data.SqlServerCe (Windows-only, served by no registry here):
// only the members the program calls. The work is handed to SQLite through Mono.Data.Sqlite. The SQL
// text is adapted where SQLite reads it otherwise than SQL Server Compact: table lock hints are dropped
// (a transaction takes the write lock when it begins) and an ORDER BY name that the select list takes
// from a joined table is qualified with that table.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public sealed class SqlCeException : Exception
	{
		// Numbers as SQL Server Compact gives them: 25016 duplicate key, 25025 row still referenced.
		public SqlCeException(string message, int nativeError, Exception inner) : base(message, inner)
		{
			NativeError = nativeError;
		}

		public int NativeError { get; private set; }

		internal static T Run<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (SqliteException ex)
			{
				int number = ex.Message.Contains("UNIQUE") || ex.Message.Contains("PRIMARY KEY") ? 25016
					: ex.Message.Contains("FOREIGN KEY") ? 25025 : (int)ex.ErrorCode;
				throw new SqlCeException(ex.Message, number, ex);
			}
		}
	}

	public sealed class SqlCeEngine : IDisposable
	{
		private readonly string connectionString;

		public SqlCeEngine(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public void CreateDatabase()
		{
			string file = SqlCeConnection.DataSource(connectionString);
			if (IO.File.Exists(file))
			{
				throw new SqlCeException("El archivo de base de datos ya existe: " + file, 25114, null);
			}
			SqliteConnection.CreateFile(file);
		}

		public void Dispose()
		{
		}
	}

	public sealed class SqlCeConnection : IDbConnection
	{
		private string connectionString;
		internal readonly SqliteConnection Inner = new SqliteConnection();

		public SqlCeConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		internal static string DataSource(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			return (string)builder["Data Source"];
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				// The password is not applied: the SQLite library here has no encryption.
				Inner.ConnectionString = "Data Source=" + DataSource(value) + ";Version=3;Default Timeout=30";
			}
		}

		public int ConnectionTimeout { get { return Inner.ConnectionTimeout; } }
		public string Database { get { return Inner.Database; } }
		public ConnectionState State { get { return Inner.State; } }

		public void Open()
		{
			string file = DataSource(connectionString);
			if (!IO.File.Exists(file))
			{
				throw new SqlCeException("No se encuentra el archivo de base de datos: " + file, 25046, null);
			}
			SqlCeException.Run(() => { Inner.Open(); return 0; });
		}

		// A transaction begins with the write lock taken (BEGIN IMMEDIATE), as the lock hints of the
		// SQL ask for.
		public IDbTransaction BeginTransaction() { return SqlCeException.Run(() => Inner.BeginTransaction()); }
		/// <summary>
		/// The isolation level is ignored here, and every transaction starts as BeginTransaction()
		/// does; SQL Server Compact applies the level it is given.
		/// </summary>
		public IDbTransaction BeginTransaction(IsolationLevel il) { return BeginTransaction(); }
		public void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
		public void Close() { Inner.Close(); }
		public IDbCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }
		public void Dispose() { Inner.Dispose(); }
	}

	public sealed class SqlCeParameter : DbParameter
	{
		public SqlCeParameter()
		{
		}

		public SqlCeParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.String; }
	}

	public sealed class SqlCeParameterCollection : ArrayList, IDataParameterCollection
	{
		public object this[string parameterName]
		{
			get { return this[IndexOf(parameterName)]; }
			set { this[IndexOf(parameterName)] = value; }
		}

		public bool Contains(string parameterName) { return IndexOf(parameterName) >= 0; }

		public int IndexOf(string parameterName)
		{
			for (int i = 0; i < Count; i++)
			{
				if (string.Equals(((SqlCeParameter)this[i]).ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		public void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
	}

	public sealed class SqlCeCommand : IDbCommand
	{
		private static readonly Regex LockHint = new Regex(@"\bWITH\s*\(\s*(UPDLOCK|ROWLOCK|HOLDLOCK|NOLOCK)(\s*,\s*(UPDLOCK|ROWLOCK|HOLDLOCK|NOLOCK))*\s*\)", RegexOptions.IgnoreCase);
		private static readonly Regex OrderBy = new Regex(@"\bORDER\s+BY\s+(?<terms>[^;]*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex SelectList = new Regex(@"^\s*SELECT\s+(?<list>.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
		private readonly List<SqliteCommand> executed = new List<SqliteCommand>();

		public SqlCeCommand()
		{
			CommandType = CommandType.Text;
		}

		public string CommandText { get; set; }
		public int CommandTimeout { get; set; }
		public CommandType CommandType { get; set; }
		public IDbConnection Connection { get; set; }
		public IDbTransaction Transaction { get; set; }
		public UpdateRowSource UpdatedRowSource { get; set; }
		public IDataParameterCollection Parameters { get { return parameters; } }

		public void Cancel() { }
		/// <summary>
		/// Prepare does nothing in this stub, whereas SQL Server Compact prepares the command on
		/// the data source.
		/// </summary>
		public void Prepare() { }
		public IDbDataParameter CreateParameter() { return new SqlCeParameter(); }

		public int ExecuteNonQuery() { return SqlCeException.Run(() => Build().ExecuteNonQuery()); }
		public object ExecuteScalar() { return SqlCeException.Run(() => Build().ExecuteScalar()); }
		public IDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
		public IDataReader ExecuteReader(CommandBehavior behavior) { return SqlCeException.Run(() => Build().ExecuteReader(behavior)); }

		private SqliteCommand Build()
		{
			SqliteCommand command = new SqliteCommand(Adapt(CommandText), ((SqlCeConnection)Connection).Inner, (SqliteTransaction)Transaction);
			foreach (SqlCeParameter parameter in parameters)
			{
				string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
				command.Parameters.Add(new SqliteParameter(name, parameter.Value));
			}
			executed.Add(command);
			return command;
		}

		/// <summary>
		/// "SELECT A.x, B.y FROM A JOIN B ... ORDER BY x" becomes "... ORDER BY A.x": SQL Server Compact
		/// takes an ORDER BY name from the select list, SQLite from the joined tables.
		/// </summary>
		internal static string Adapt(string sql)
		{
			sql = LockHint.Replace(sql, "");
			Match order = OrderBy.Match(sql);
			Match select = SelectList.Match(sql);
			if (!order.Success || !select.Success)
			{
				return sql;
			}
			string[] items = select.Groups["list"].Value.Split(',');
			string terms = Regex.Replace(order.Groups["terms"].Value, @"(?<![\w.@])(?<name>[A-Za-z_]\w*)(?![\w.(])", m =>
			{
				foreach (string item in items)
				{
					Match column = Regex.Match(item.Trim(), @"^(?<table>\w+)\." + m.Value + "$", RegexOptions.IgnoreCase);
					if (column.Success)
					{
						return column.Groups["table"].Value + "." + m.Value;
					}
				}
				return m.Value;
			});
			return sql.Substring(0, order.Groups["terms"].Index) + terms + sql.Substring(order.Groups["terms"].Index + order.Groups["terms"].Length);
		}

		public void Dispose()
		{
			foreach (SqliteCommand command in executed)
			{
				command.Dispose();
			}
		}
	}
}
