/*
 * Adapts the generic DbProvider to SQL Server, which names parameters with "@" and uses "%" as the
 * LIKE wildcard. The overloads for commands and connections fall back to the stored connection
 * string or to no transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Sellario.Data.SqlClient
{
	/// <summary>
	/// Database provider for Microsoft SQL Server, through System.Data.SqlClient.
	/// </summary>
	public class SqlDBProvider : DbProvider
	{
		private string connectionString;

		public SqlDBProvider(string connString)
		{
			connectionString = connString;
			// Callers may rely on this flag to send stored procedure calls to this engine.
			SupportsStoredProcedures = true;
		}

		/// <summary>
		/// Reading the schema of a SQL Server database is not supported.
		/// </summary>
		public override IDbSchemaManager Schema
		{
			get { throw new NotSupportedException(); }
		}

		public override DatabaseType DatabaseType
		{
			get { return DatabaseType.SqlServer; }
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		public override string ParameterPrefix
		{
			get { return "@"; }
		}

		public override string WildCard
		{
			get { return "%"; }
		}

		public override IDbConnection CreateConnection()
		{
			// Uses the connection string held now, which the ConnectionString setter may have
			// replaced.
			return CreateConnection(connectionString);
		}

		public override IDbConnection CreateConnection(string connString)
		{
			try
			{
				return new SqlConnection(connString);
			}
			catch (Exception ex)
			{
				// Turns any failure while building the connection into a DbProviderException, with
				// the original message placed in the localized text.
				throw new DbProviderException(string.Format(GenResources.ErrorCreatingDbConnection, ex.Message));
			}
		}

		public override DbCommand CreateCommand()
		{
			return new DbCommand(new SqlCommand());
		}

		public override DbCommand CreateCommand(IDbConnection conn)
		{
			// A command built this way has a connection but no transaction.
			return CreateCommand(conn, null);
		}

		public override DbCommand CreateCommand(IDbConnection conn, IDbTransaction trans)
		{
			DbCommand command = new DbCommand(new SqlCommand());
			command.Connection = conn;
			command.Transaction = trans;
			return command;
		}

		public override IDbCommand CreateIDbCommand()
		{
			return new SqlCommand();
		}

		public override IDbDataParameter CreateParameter()
		{
			return new SqlParameter();
		}

		public override IDbDataParameter CreateParameter(string name, object value)
		{
			// Adds the prefix only when it is missing, so both "Id" and "@Id" become "@Id".
			string parameterName = name.StartsWith(ParameterPrefix) ? name : ParameterPrefix + name;
			// A null value is sent as DBNull.Value, which makes it reach the database as SQL NULL.
			return new SqlParameter(parameterName, value ?? DBNull.Value);
		}

		public override string FormatException(Exception ex)
		{
			return SqlExceptionFormatter.Format(ex);
		}

		public override DbExceptionType GetExceptionType(Exception ex)
		{
			return SqlExceptionFormatter.GetExceptionType(ex);
		}

		/// <summary>
		/// SQL Server runs the commands as written.
		/// </summary>
		public override void PrepareCommand(DbCommand command)
		{
		}
	}
}
