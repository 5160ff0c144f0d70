/*
 * Builds parameterized SQL text and DbCommand objects for count, insert, update, insert-or-update
 * and delete on a named table. Each parameter is named after its column, and the SQL refers to it
 * with an @ in front. The Create methods only declare parameters, so the caller fills them
 * afterwards through SetParameterValues, which finds each parameter by column name. The
 * Get...Command methods take a DbTable and a Row and set the values at once. Every command comes
 * from the DbProvider held by the instance, while the static text builders read column and key
 * names from a DbTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Sellario.Data
{
	public sealed class CommandBuilder
	{
		/// <summary>
		/// Every command built here comes from this provider; replacing it through the property
		/// affects only commands created afterwards.
		/// </summary>
		private DbProvider dbProvider;
		public DbProvider DbProvider 
		{
			get { return dbProvider; }	
			set { dbProvider = value; }
		}	

		public CommandBuilder(DbProvider dbProvider)
        {
			this.dbProvider = dbProvider;
		}

		public DbCommand CreateSelectCount(string table, string idColumn)
        {
			DbCommand cmd = dbProvider.CreateCommand();
			cmd.CommandText = GetSelectCountCommandText(table, idColumn);
			cmd.AddParameter(idColumn);
			return cmd;
		}

		public DbCommand CreateInsert(string table, string[] columns)
        {
			DbCommand cmd = dbProvider.CreateCommand();
			cmd.CommandText = GetInserCommandText(table, columns);

			foreach(string columnName in columns)
            {
				cmd.AddParameter(columnName);
			}

			return cmd;
		}

		public DbCommand CreateUpdate(string table, string id, string[] columns)
        {
			DbCommand cmd = dbProvider.CreateCommand();
			cmd.CommandText = GetUpdateCommandText(table, id, columns);

			foreach(string columnName in columns)
            {
				cmd.AddParameter(columnName);
			}

			return cmd;
		}

		/// <summary>
		/// Declares one parameter per DataTable column, so the names match what
		/// SetParameterValues(DataRow) fills in later.
		/// </summary>
		public DbCommand CreateInsertOrUpdateCommand(string table, string idColumn, DataColumnCollection columns)
        {
			DbCommand cmd = dbProvider.CreateCommand();
			cmd.CommandText = GetInserOrUpdateCommandText(table, idColumn, columns);

			foreach(DataColumn column in columns)
            {
				cmd.AddParameter(column.ColumnName);
			}

			return cmd;
		}

		public DbCommand CreateInsertOrUpdateCommand(string table, string idColumn, Column[] columns)
        {
			DbCommand cmd = dbProvider.CreateCommand();
			cmd.CommandText = GetInserOrUpdateCommandText(table, idColumn, columns);

			foreach(Column column in columns)
            {
				cmd.AddParameter(column.Name);
			}

			return cmd;
		}

		/// <summary>
		/// Declares a parameter for each column of the Table without giving any of them a value.
		/// </summary>
		public void AddParameters(DbCommand cmd, Table table)
        {
            foreach (Column column in table.Columns)
            {
                cmd.AddParameter(column.Name);
            }
        }

        /// <summary>
        /// Each column of the row needs a parameter of the same name already on cmd, because the
        /// lookup is by name; parameters for columns absent from the row keep their earlier values.
        /// </summary>
        public void SetParameterValues(DbCommand cmd, Row row)
        {
            foreach (Column column in row.Columns)
            {
				cmd.Parameters[column.Name].Value = row[column.Name];
            }
        }

		/// <summary>
		/// Works the same way for a DataRow, walking the columns of the DataTable that owns it.
		/// </summary>
		public void SetParameterValues(DbCommand cmd, DataRow row)
        {
			foreach(DataColumn column in row.Table.Columns)
            {
				cmd.Parameters[column.ColumnName].Value = row[column];
			}
		}
		
		public string GetSelectCountCommandText(string table, string idColumn)
		{
			string sql = @"SELECT COUNT({1}) FROM {0} WHERE {1} = @{1}";			
			return string.Format(sql, table, idColumn);
		}

        public string GetInserCommandText(string table, string[] columns)
        {
			string sql = "INSERT INTO {0} ({1}) VALUES ({2})";
			string columnNames	= StringUtil.Concat(columns, false, 0);
			// The same names are joined a second time with an @ before each, so the VALUES list
			// lines up one to one with the column list.
			string valueNames	= StringUtil.Concat(columns, false, 0, ",", "@");

			return string.Format(sql, table, columnNames, valueNames);
		}

        public string GetUpdateCommandText(string table, string idColumn, string[] columns)
        {
			string sql = "UPDATE {0} SET {1} WHERE {2} = @{2}";
			
			// Pairs each column with its parameter for the SET list, for example Name with @Name;
			// idColumn also names the parameter used in the WHERE clause.
			string[] values = new string[columns.Length];
			for(int i = 0; i < values.Length; i++)
            {
				values[i] = "@" + columns[i];
			}

			string columnNames = StringUtil.ConcatEquals(columns, values, false, 0);

			return string.Format(sql, table, columnNames, idColumn);
		}

		public string GetInserOrUpdateCommandText(string table, string idColumn, DataColumnCollection columns)
        {
			return GetInserOrUpdateCommandText(table, idColumn, GetColumnNames(columns));
		}

		public string GetInserOrUpdateCommandText(string table, string idColumn, Column[] columns)
        {
			return GetInserOrUpdateCommandText(table, idColumn, GetColumnNames(columns));
		}
		
		public string GetInserOrUpdateCommandText(string table, string idColumn, string[] columns)
        {
			// The placeholders are swapped against the argument order: when a row with the id
			// exists, the UPDATE text ({3}) runs, otherwise the INSERT text ({2}). For idColumn Id
			// on table T the test reads IF EXISTS (SELECT Id FROM T WHERE Id = @Id).
			string sql = @"IF EXISTS (SELECT {0} FROM {1} WHERE {0} = @{0}) {3} ELSE {2}";

			string insert = GetInserCommandText(table, columns);
			string update = GetUpdateCommandText(table, idColumn, columns);

			return string.Format(sql, idColumn, table, insert, update);
		}

		private static string[] GetColumnNames(Column[] columns)
        {
			string[] names = new string[columns.Length];

			for(int i = 0; i < columns.Length; i++)
            {
				names[i] = columns[i].Name;
			}

			return names;
		}

		private static string[] GetColumnNames(DataColumnCollection columns)
        {
			string[] names = new string[columns.Count];

			for(int i = 0; i < columns.Count; i++)
            {
				names[i] = columns[i].ColumnName;
			}

			return names;
		}

		/// <summary>
		/// Builds and fills an insert in one step, giving every column of the DbTable a parameter
		/// that already holds the row's value under that name.
		/// </summary>
		public DbCommand GetInsertCommand(DbTable table, Row row)
        {
			DbCommand cmd = this.DbProvider.CreateCommand();
			cmd.CommandText = GetInserCommandText(table);
			
			//---------------------------------------------

			foreach(DbColumn column in table.Columns)
            {
				cmd.AddParameterWithValue(column.Name, row[column.Name]);
			}

			return cmd;
		}

		public static string GetInserCommandText(DbTable table)
        {
			string sql = "INSERT INTO {0} ({1}) VALUES ({2})";

			string[] columns		= table.GetColumnNames();
			string columnNames	= StringUtil.Concat(columns, false, 0);
			string valueNames	= StringUtil.Concat(columns, false, 0, ",", "@");

			return string.Format(sql, table.Name, columnNames, valueNames);
		}

		public DbCommand GetUpdateCommand(DbTable table, Row row)
        {
			DbCommand cmd = this.DbProvider.CreateCommand();
			cmd.CommandText = GetUpdateCommandText(table);

			//---------------------------------------------

			foreach(DbColumn column in table.Columns)
            {
				cmd.AddParameterWithValue(column.Name, row[column.Name]);
			}

			return cmd;
		}
				
		public static string GetUpdateCommandText(DbTable table)
        {
			// The WHERE part is the key match built by GetWherePart rather than a single id
			// column, and the key parameters are already among those added for all columns.
			string sql = "UPDATE {0} SET {1} WHERE {2}";

			//---------------------------------------------

			string[] columns = table.GetColumnNames();
			
			string[] values = new string[columns.Length];
			for(int i = 0; i < values.Length; i++)
            {
				values[i] = "@" + columns[i];
			}

			string columnNames = StringUtil.ConcatEquals(columns, values, false, 0);

			//---------------------------------------------

			string idColumn = GetWherePart(table);

			//---------------------------------------------

			return string.Format(sql, table.Name, columnNames, idColumn);
		}

		/// <summary>
		/// Only key columns get parameters, which matches the names that GetWherePart writes into
		/// the WHERE clause.
		/// </summary>
		public DbCommand GetDeleteCommand(DbTable table, Row row)
        {
			DbCommand cmd = this.DbProvider.CreateCommand();
			cmd.CommandText = GetDeleteCommandText(table);

			foreach(string primaryKey in GetPrimaryKeys(table))
            {	
				cmd.AddParameterWithValue(primaryKey, row[primaryKey]);
			}

			return cmd;
		}

		public static string GetDeleteCommandText(DbTable table)
        {
			string sql = "DELETE FROM {0} WHERE {1}";
			string idColumn = GetWherePart(table);

			return string.Format(sql, table.Name, idColumn);
		}

		private static string GetWherePart(DbTable table)
        {
			string[] primaryKeys = GetPrimaryKeys(table);

			//---------------------------------------------

			string[] values = new string[primaryKeys.Length];
			for(int i = 0; i < values.Length; i++)
            {
				values[i] = "@" + primaryKeys[i];
			}

			string columnNames = StringUtil.ConcatEquals(primaryKeys, values, false, 0);

			return columnNames.Replace(",", " AND ");
		}
		
		/// <summary>
		/// Returns the primary key column names in constraint order. When the table has no primary
		/// key constraint it returns every column name, so updates and deletes then match rows on
		/// all columns.
		/// </summary>
		public static string[] GetPrimaryKeys(DbTable table)
        {
			string[] columns;
			List<DbConstraint> primaryKeys = table.GetPrimaryKeys();

			if(primaryKeys.Count > 0)
            {
				columns = new string[primaryKeys.Count];
				
				for(int i = 0; i < columns.Length; i++)
				{
					columns[i] = primaryKeys[i].Column;
				}

				return columns;
            }
			
			return table.GetColumnNames();
		}
		
	}
}
