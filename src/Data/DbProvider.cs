using System.Collections.Generic;
using System;
using System.Data;

namespace Sellario.Data
{
	/// <summary>
	///     Base class that serves all database communication for the application.
	///     With this implementation we can make the underlying but unknown, since
	///     it could be SQL Server, Oracle or whatever...
	///     This class can also be used for low level to query databases directly.
	/// </summary>
	/// <example>
	///     // Creating create somewhat concrete instance of the DbProvider
	///     DbProvider dbProvider = new DbProvider(...);
	///     // Get the entire table "Employee"
	///     DataTable dataTable = dbProvider.GetDataTable("Employee");
	///     // Get a single element of the "Social_Security_No" column in the first row
	///     // of the datatable.
	///     object socialSecurityNo = dataTable.Rows[0]["Social_Security_No"];
	///     // Get the "Employee" table using a plain SQL query
	///     dataTable = dbProvider.GetDataTable("SELECT * FROM Employee");
	/// </example>
	public abstract class DbProvider
	{
		/// <summary>
		/// Derived providers set this through the protected setter. It defaults to false, and while
		/// it is false every "Sp" method throws DbProviderException before any connection is
		/// opened.
		/// </summary>
		private bool supportsStoredProcedures;
	    public static readonly DateTime MinDate = new DateTime(1799, 1, 1);
        public static readonly DateTime MaxDate = new DateTime(2500, 1, 1);

		#region Low Level Functionality
		public abstract IDbSchemaManager Schema { get; }

		public abstract DatabaseType DatabaseType { get; }

		public abstract string ConnectionString { get; set; }

		/// <summary>
		/// Marks a parameter name in SQL text, for example "@" for SQL Server Compact.
		/// </summary>
		public abstract string ParameterPrefix { get; }

		/// <summary>
		/// Wildcard character for LIKE patterns, for example "%".
		/// </summary>
		public abstract string WildCard { get; }

		public abstract IDbConnection CreateConnection();

		public abstract IDbConnection CreateConnection(string connString);
		/// <summary>
		/// Creates an Object implementing IDbCommand of the type
		/// native to the database provider.
		/// </summary>
		public abstract DbCommand CreateCommand();

		/// <summary>
		/// Creates an Object implementing IDbCommand of the type
		/// native to the database provider.
		/// </summary>
		/// <param name="conn">The database connection to 
		/// connect to the database.
		/// </param>
		public abstract DbCommand CreateCommand(IDbConnection conn);

		/// <summary>
		/// Creates an Object implementing IDbCommand of the type
		/// native to the database provider.
		/// </summary>
		/// <param name="conn">The database connection to 
		/// connect to the database.
		/// </param>
		/// <param name="trans">The Transaction to perform the command.</param>
		public abstract DbCommand CreateCommand(IDbConnection conn, IDbTransaction trans);
		public abstract IDbCommand CreateIDbCommand();


		public abstract IDbDataParameter CreateParameter();

		public abstract IDbDataParameter CreateParameter(string name, object value);

		public abstract string FormatException(Exception ex);

		public abstract DbExceptionType GetExceptionType(Exception ex);

		/// <summary>
		/// A Command may need to be fixed in order to be able to be executed.
		/// This method is implemented by derived classes.
		/// </summary>
		public abstract void PrepareCommand(DbCommand command);

		public bool SupportsStoredProcedures
		{
			get { return supportsStoredProcedures; }
			protected set
			{
				supportsStoredProcedures = value;
			}
		}
		#endregion

		#region Generic Access Method

		/// <summary>
		/// Query the database. Use this method if the query does not return any result.
		/// </summary>
		/// <param name="query">the SQL query</param>
		public void ExecuteNonQuery(string query)
		{
			// The null binds as the whole parameter array, so no parameters are passed.
			ExecuteNonQuery(query, null);
		}

		/// <summary>
		/// Performs a query to the database that returns a forward only stream of data.
		/// This method works like the ADO.NET method <code>IDbCommand.ExecuteReader()</code>.
		/// The connection will be closed when the filled object is closed.
		/// </summary>
		/// <param name="query">the SQL query to fill the Table</param>
		/// <param name="parameters">the parameters to the query. Use these to avoid
		/// concatenation of SQL queries.
		/// </param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public IDataReader ExecuteReader(string query, params object[] parameters)
		{
			// This connection is not in a using block. CommandBehavior.CloseConnection hands its
			// lifetime to the returned reader, so the caller must close or dispose that reader to
			// close the connection.
			IDbConnection conn = CreateConnection();
			try
			{
				conn.Open();
				using (DbCommand command = CreateCommand())
				{
					command.Connection = conn;
					command.CommandText = query;
					command.AddParameters(parameters);
					return command.ExecuteReader(CommandBehavior.CloseConnection);
				}
			}
			catch
			{
				conn.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Query the database. Use this method if the query does not return any result.
		/// </summary>
		/// <param name="query">the SQL query</param>
		/// <param name="parameters">the parameters to the query. Use these to avoid
		/// concatenation of SQL queries.
		/// </param>
		public void ExecuteNonQuery(string query, params object[] parameters)
		{
			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				using (DbCommand command = CreateCommand())
				{
					command.Connection = conn;
					command.CommandText = query;
					command.AddParameters(parameters);
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Execute the SQL query and returns any returned single value.
		/// <code>
		/// DataProvider dataProvider = ...;
		/// string query = "SELECT Count(*) FROM Product";
		/// int productCount = (int) dataProvider.ExecuteScalar(query, parameters);
		/// </code>
		/// </summary>
		/// <param name="query">The SQL query</param>
		public object ExecuteScalar(string query)
		{
			// The cast passes a null array rather than an array holding one null value.
			return ExecuteScalar(query, (object[]) null);
		}

		/// <summary>
		/// Execute the SQL query and returns any returned single value from
		/// the first column of the first row in the result set. Here is an example:
		/// <code>
		/// DataProvider dataProvider = ...;
		/// string query = "SELECT Count(*) FROM Product WHERE Type = @Type AND Size < @Size";
		/// int num = (int) dataProvider.ExecuteScalar(query,
		///   "Type", "Toy",
		///   "Size", 300);
		/// </code>
		/// </summary>
		/// <param name="query">The SQL query command</param>
		/// <param name="parameters">The parameters to use in the query</param>
		public object ExecuteScalar(string query, params object[] parameters)
		{
			return ExecuteScalar(query, false, parameters);
		}

		/// <summary>
		/// Execute the SQL query and returns any returned single value from
		/// the first column of the first row in the result set. Call this method if
		/// the command is a stored procedure.
		/// </summary>
		/// <param name="procedure">The SQL query command</param>
		/// <param name="parameters">The parameters to use in the query</param>
		public object ExecuteScalarSp(string procedure, params object[] parameters)
		{
			return ExecuteScalar(procedure, true, parameters);
		}

		/// <summary>
		/// The stored procedure check comes first, so an unsupported call never opens a connection.
		/// ADO.NET returns null when the result has no rows and DBNull.Value when the first cell is
		/// NULL.
		/// </summary>
		private object ExecuteScalar(string query, bool isProcedure, params object[] parameters)
		{
			if (isProcedure && !supportsStoredProcedures)
			{
				throw new DbProviderException("This database does not support Stored Procedures");
			}

			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				using (DbCommand command = CreateCommand())
				{
					command.Connection = conn;
					command.CommandText = query;
					// Left unset, the command type stays Text.
					if (isProcedure)
					{
						command.CommandType = CommandType.StoredProcedure;
					}
					command.AddParameters(parameters);
					return command.ExecuteScalar();
				}
			}
		}

		/// <summary>
		/// Performs a query to the database and fills an <code>Table</code> with the results.
		/// This method works like the ADO.NET method <code>IDataAdapter.Fill</code>.
		/// </summary>
		/// <param name="query">the SQL query to fill the Table</param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public Table LoadTable(string query)
		{
			return GetTable(query, false, null);
		}

		/// <summary>
		/// Performs a query to the database and fills an <code>Table</code> with the results.
		/// This method works like the ADO.NET method <code>IDataAdapter.Fill</code>.
		/// </summary>
		/// <param name="query">the SQL query to fill the table.</param>
		/// <param name="parameters">the parameters to the query. Use these to avoid
		/// concatenation of SQL queries.
		/// </param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public Table LoadTable(string query, params object[] parameters)
		{
			return GetTable(query, false, parameters);
		}

		public Table LoadTableSp(string query, params object[] parameters)
		{
			return GetTable(query, true, parameters);
		}

		/// <summary>
		/// Table is built from the open reader inside the using blocks. It has to read everything
		/// it keeps before returning, because the connection is closed on the way out.
		/// </summary>
		private Table GetTable(string query, bool isProcedure, object[] parameters)
		{
			if (isProcedure && !supportsStoredProcedures)
			{
				throw new DbProviderException("This database does not support Stored Procedures");
			}

			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				using (DbCommand command = CreateCommand())
				{
					command.Connection = conn;
					if (isProcedure)
					{
						command.CommandType = CommandType.StoredProcedure;
					}
					command.CommandText = query;
					command.AddParameters(parameters);
					return new Table(command.ExecuteReader());
				}
			}
		}

		/// <summary>
		/// Inserts all the rows in the specified dataTable, that will be inserted into
		/// the database using the specified tableName.
		/// </summary>
		/// <param name="tableName">
		/// The name of the table in the database, that will receive
		/// the new rows.
		/// </param>
		/// <param name="table">
		/// Data, that will get stored in the database.
		/// </param>
		public void Insert(string tableName, Table table)
		{
			// One insert command, built from the table's column names, is reused for every row
			// with new parameter values. There is no transaction, so if one row fails, the rows
			// before it stay inserted.
			CommandBuilder cb = new CommandBuilder(this);
			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				using (DbCommand insertCommand = cb.CreateInsert(tableName, table.GetColumnNames()))
				{
					insertCommand.Connection = conn;

					foreach (Row row in table.Rows)
					{
						cb.SetParameterValues(insertCommand, row);
						insertCommand.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// For each row, a count by idColumn decides the action: 0 inserts the row, anything else
		/// updates it. Every row must hold a value for idColumn.
		/// </summary>
		public void InsertOrUpdate(string tableName, string idColumn, Table dataTable)
		{
			DbCommand selectCommand = null, insertCommand = null;

			CommandBuilder cb = new CommandBuilder(this);
			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				try
				{
					selectCommand = cb.CreateSelectCount(tableName, idColumn);
					insertCommand = cb.CreateInsert(tableName, dataTable.GetColumnNames());
					selectCommand.Connection = conn;
					insertCommand.Connection = conn;

					foreach (Row row in dataTable.Rows)
					{
						// The select command's parameter is looked up by idColumn exactly as
						// given, so CreateSelectCount must name it that way.
						selectCommand.Parameters[idColumn].Value = row[idColumn];
						// The unboxing cast only accepts an Int32. A count returned as any other
						// numeric type throws InvalidCastException.
						int num = (int) selectCommand.ExecuteScalar();
						if (num == 0)
						{
							cb.SetParameterValues(insertCommand, row);
							insertCommand.ExecuteNonQuery();
						}
						else
						{
							// A new update command is built for each existing row and disposed in
							// the finally block below.
							DbCommand updateCommand = cb.CreateUpdate(tableName, idColumn, dataTable.GetColumnNames());
							try
							{
								updateCommand.Connection = conn;
								cb.SetParameterValues(updateCommand, row);
								PrepareCommand(updateCommand);
								updateCommand.ExecuteNonQuery();
							}
							finally
							{
								if (updateCommand != null)
								{
									updateCommand.Dispose();
								}
							}
						}
					}
				}
				finally
				{
					selectCommand.Dispose();
					insertCommand.Dispose();
				}
			}
		}

		/// <summary>
		/// Performs a query to the database and fills an <code>Table</code> with the results.
		/// This method works like the ADO.NET method <code>IDataAdapter.Fill</code>.
		/// </summary>
		/// <param name="query">the SQL query to fill the Table</param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public DataTable LoadDataTable(string query)
		{
			return LoadDataTable(query, false, null);
		}

		/// <summary>
		/// Performs a query to the database and fills an <code>Table</code> with the results.
		/// This method, called before the underlying provider works like the ADO.NET method
		/// <code>IDataAdapter.Fill</code> using a stored procedure.
		/// </summary>
		/// <param name="query">the SQL query to fill the Table.</param>
		/// <param name="parameters">the parameters to the query. Use these to avoid
		/// concatenation of SQL queries.
		/// </param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public DataTable LoadDataTableSp(string query, object[] parameters)
		{
			return LoadDataTable(query, true, parameters);
		}

		/// <summary>
		/// Performs a query to the database and fills an <code>Table</code> with the results.
		/// This method, called before the underlying provider works like the ADO.NET method
		/// <code>IDataAdapter.Fill</code>.
		/// </summary>
		/// <param name="query">the SQL query to fill the Table.</param>
		/// <param name="parameters">the parameters to the query. Use these to avoid
		/// concatenation of SQL queries.
		/// </param>
		/// <returns>An <code>Table</code> filled with the result of the query.</returns>
		public DataTable LoadDataTable(string query, object[] parameters)
		{
			return LoadDataTable(query, false, parameters);
		}

		/// <summary>
		/// DataTable.Load reads the whole reader, so the table is complete before the connection
		/// closes. An empty result gives a table with no rows.
		/// </summary>
		private DataTable LoadDataTable(string query, bool isProcedure, params object[] parameters)
		{
			if (isProcedure && !supportsStoredProcedures)
			{
				throw new DbProviderException("This database does not support Stored Procedures");
			}

			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();
				using (DbCommand command = CreateCommand())
				{
					command.Connection = conn;
					if (isProcedure)
					{
						command.CommandType = CommandType.StoredProcedure;
					}
					command.CommandText = query;
					command.AddParameters(parameters);

					var table = new DataTable();
					table.Load(command.ExecuteReader());

					return table;
				}
			}
		}

		/// <summary>
		/// Inserts all the rows in the specified dataTable, that will be inserted into
		/// the database using the specified tableName.
		/// </summary>
		/// <param name="tableName">
		/// The name of the table in the database, that will receive
		/// the new rows.
		/// </param>
		/// <param name="idColumn">
		/// The name of the field, which serves as key field in the database
		/// and in the dataTable.
		/// </param>
		/// <param name="dataTable">Data, that will get stored in the database.</param>
		public void InsertOrUpdate(string tableName, string idColumn, DataTable dataTable)
		{
			// A single command, built once from dataTable.Columns, handles insert and update for
			// each row. Rows run one by one without a transaction.
			CommandBuilder cb = new CommandBuilder(this);
			using (IDbConnection conn = CreateConnection())
			{
				conn.Open();

				using (DbCommand insertOrUpdateCommand = cb.CreateInsertOrUpdateCommand(tableName, idColumn,
				                                                                        dataTable.Columns))
				{
					insertOrUpdateCommand.Connection = conn;

					foreach (DataRow row in dataTable.Rows)
					{
						cb.SetParameterValues(insertOrUpdateCommand, row);
						insertOrUpdateCommand.ExecuteNonQuery();
					}
				}
			}
		}

		#endregion // Generic Access Methods

		#region Schema Related

		/// <summary>
		/// Orders tables so that referenced tables come before the tables that reference them. Each
		/// pass takes every table that points to no other table still unsorted. Example: with
		/// [Orders, Customers] where Orders references Customers, Customers is taken first. That
		/// leaves Orders alone, so it is taken in the same pass, giving [Customers, Orders].
		/// </summary>
		public List<DbTable> GetSortedDbTables(List<string> tableNames)
		{
			List<DbTable> theUnsortedTables = GetDbTables(tableNames);
			List<DbTable> sortedTables = new List<DbTable>(tableNames.Count);

			for (int j = 0; j < tableNames.Count; j++)
			{
				// Walking backwards keeps Remove from shifting entries not yet visited. A table
				// removed earlier in a pass no longer blocks the ones checked after it.
				for (int i = theUnsortedTables.Count - 1; i >= 0; i--)
				{
					DbTable table = theUnsortedTables[i];
					if (!IsRelatedToTables(table, theUnsortedTables))
					{
						sortedTables.Add(table);
						theUnsortedTables.Remove(table);
					}
				}

				// Everything is placed, so the remaining passes can be skipped.
				if (theUnsortedTables.Count == 0)
				{
					break;
				}
			}
			// Tables that reference each other in a cycle never qualify and are missing from this
			// list.
			return sortedTables;
		}

		/// <summary>
		/// Returns true when any column's constraint names another table in unsortedTables. Names
		/// are compared with string ==, so case must match exactly. Constraints to tables outside
		/// the list are ignored.
		/// </summary>
		private bool IsRelatedToTables(DbTable table, List<DbTable> unsortedTables)
		{
			foreach (DbColumn column in table.Columns)
			{
				if (column.Constraint != null)
				{
					foreach (DbTable table2 in unsortedTables)
					{
						// A reference to the table's own name does not block it.
						if (table != table2)
						{
							if (column.Constraint.Table == table2.Name)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		private List<DbTable> GetDbTables(List<string> tableNames)
		{
			List<DbTable> tables = new List<DbTable>(tableNames.Count);
			foreach (string tableName in tableNames)
			{
				tables.Add(Schema.GetTable(tableName, false));
			}
			return tables;
		}

		#endregion
	}
}
