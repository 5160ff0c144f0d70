/*
 * Adapts the abstract DbProvider to SQL Server Compact database files by supplying SqlCe
 * connections, commands and parameters, and wraps creation errors in DbProviderException. Each
 * constructor builds the connection string and then rewrites a bare file name to a path under the
 * local application data folder, so the generic query methods of DbProvider connect to that
 * resolved file. Stored procedures are switched off, so the Sp methods of the base class throw for
 * this provider. Schema access, exception formatting and command preparation are handed to
 * separate helper classes.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

namespace Sellario.Data.SqlEverywhereClient
{
	/// <summary>
	/// Database provider for SQL Server Compact database files.
	/// </summary>
	public class SqlEverywhereDBProvider : DbProvider
	{
		/// <summary>
		/// Holds the connection string after the path fix-up; every connection, command and engine
		/// built here uses it.
		/// </summary>
		private string connectionString;
		/// <summary>
		/// Built on the first read of Schema and kept afterwards.
		/// </summary>
		private IDbSchemaManager _schemaManager;

		public SqlEverywhereDBProvider(string file, string password, bool encryption)
		{
			// With encryption the string ends in "Encrypt Database=True;"; without it, it ends
			// after the password's semicolon.
			connectionString = string.Format("Data Source={0};Password={1};{2}", file, password, encryption ? "Encrypt Database=True;" : "");
			FixDatabaseFilePath();
			// Being false makes the base class Sp methods throw DbProviderException.
			SupportsStoredProcedures = false;
		}

		public SqlEverywhereDBProvider(string file, string password)
			: this(file, password, true)
		{
		}

		public SqlEverywhereDBProvider(string connString)
		{
			connectionString = connString;
			// The given string must start with the data source key and have a ';' after its value,
			// or the Substring in FixDatabaseFilePath throws.
			FixDatabaseFilePath();
			SupportsStoredProcedures = false;
		}

		public override IDbSchemaManager Schema
		{
			get
			{
				if (_schemaManager == null)
				{
					// Built from the connection string as it is at that moment; a later change
					// through ConnectionString does not reach a manager already created.
					_schemaManager = new SqlEverywhereManagement(connectionString);
				}
				return _schemaManager;
			}
		}

		public override DatabaseType DatabaseType
		{
			get { return DatabaseType.SqlServerEveryWhere; }
		}

		public override string ConnectionString
		{
			get { return connectionString; }
			// Stores the value as given, without the path fix-up the constructors apply.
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

		/// <summary>
		/// Places a database file given without a folder in the local application data folder.
		/// </summary>
		private void FixDatabaseFilePath()
		{
			// Takes the text between the first '=' and the first ';' as the data source: for "Data
			// Source=shop.sdf;Password=p;" start is 12 and length 8, giving "shop.sdf".
			int start = connectionString.IndexOf('=') + 1;
			int length = connectionString.IndexOf(';') - start;
			string dataSource = connectionString.Substring(start, length);
			// Equal only when the value has no folder part, so "shop.sdf" is placed under the
			// local application data folder while "C:\data\shop.sdf" is left as is.
			if (dataSource == Path.GetFileName(dataSource))
			{
				string fullPath = Path.Combine(AppUtil.LocalApplicationData, dataSource);
				connectionString = connectionString.Replace(dataSource, fullPath);
			}
		}

		public void CreateDatabase()
		{
			// Creates the database file at the resolved data source, with the password and
			// encryption from the connection string.
			using (SqlCeEngine engine = new SqlCeEngine(connectionString))
			{
				engine.CreateDatabase();
			}
		}

		public override IDbConnection CreateConnection()
		{
			try
			{
				// The connection is returned unopened; DbProvider's methods open it themselves.
				return new SqlCeConnection(connectionString);
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingDbConnection, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override IDbConnection CreateConnection(string connString)
		{
			try
			{
				return new SqlCeConnection(connString);
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingDbConnection, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override DbCommand CreateCommand()
		{
			try
			{
				return new DbCommand(new SqlCeCommand());
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingObject, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override DbCommand CreateCommand(IDbConnection conn)
		{
			return CreateCommand(conn, null);
		}

		public override DbCommand CreateCommand(IDbConnection conn, IDbTransaction trans)
		{
			try
			{
				DbCommand command = new DbCommand(new SqlCeCommand());
				command.Connection = conn;
				command.Transaction = trans;
				return command;
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingObject, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override IDbCommand CreateIDbCommand()
		{
			try
			{
				return new SqlCeCommand();
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingObject, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override IDbDataParameter CreateParameter()
		{
			try
			{
				return new SqlCeParameter();
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingObject, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override IDbDataParameter CreateParameter(string name, object value)
		{
			try
			{
				// A name that already contains "@" anywhere is used unchanged; otherwise the
				// prefix is added, so "Type" becomes "@Type".
				string parameterName = name.IndexOf(ParameterPrefix) != -1 ? name : ParameterPrefix + name;
				return new SqlCeParameter(parameterName, value);
			}
			catch (Exception ex)
			{
				string message = string.Format(GenResources.ErrorCreatingObject, ex.Message);
				throw new DbProviderException(message);
			}
		}

		public override string FormatException(Exception ex)
		{
			try
			{
				return SqlEverywhereExceptionFormatter.Format(ex);
			}
			catch (Exception formatError)
			{
				// If the formatter itself fails, the thrown exception carries the original
				// exception's text in its message and the formatting error as its inner exception.
				string message = string.Format("Error formatting exception: {0}", ex);
				throw new DbProviderException(message, formatError);
			}
		}

		public override DbExceptionType GetExceptionType(Exception ex)
		{
			return SqlEverywhereExceptionFormatter.GetExceptionType(ex);
		}

		public override void PrepareCommand(DbCommand command)
		{
			// DbProvider.InsertOrUpdate calls this on each update command just before executing
			// it.
			SqlEverywhereCommandFixer.PrepareCommand(command);
		}
	}
}
