/*
 * Keeps the connection string of a SQL Server Compact database but offers no schema reading. Every
 * member of IDbSchemaManager throws NotSupportedException, including GetSchema, GetTables,
 * GetTable, GetColumns, GetConstraints, GetForeignKeys, GetRelations and GetStoredProcedures. Code
 * that reaches this manager through the IDbSchemaManager interface must catch that exception or
 * avoid these calls for this engine.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sellario.Data.SqlEverywhereClient
{
	/// <summary>
	/// Schema manager of a SQL Server Compact database. Reading the schema is not supported on
	/// this engine: every member throws NotSupportedException.
	/// </summary>
	public sealed class SqlEverywhereManagement : IDbSchemaManager
	{
		private string connectionString;

		/// <summary>
		/// Only stores the string; no connection is opened here.
		/// </summary>
		public SqlEverywhereManagement(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public DbSchema GetSchema(bool lazyLoad) { throw new NotSupportedException(); }
		public List<string> GetTables() { throw new NotSupportedException(); }
		public DbTable GetTable(string name, bool lazyLoad) { throw new NotSupportedException(); }
		public DbTable GetTable(DbSchema dbSchema, string name, bool lazyLoad) { throw new NotSupportedException(); }
		public List<DbStoredProcedure> GetStoredProcedures() { throw new NotSupportedException(); }
		public List<DbColumn> GetColumns(DbTable table) { throw new NotSupportedException(); }
		public Collection<DbReferentialConstraint> GetRelations(string pkTable, string fkTable) { throw new NotSupportedException(); }
		public List<DbReferentialConstraint> GetForeignKeys(string table) { throw new NotSupportedException(); }
		public List<DbReferentialConstraint> GetForeignKeys() { throw new NotSupportedException(); }
		public List<DbConstraint> GetConstraints(string tableName) { throw new NotSupportedException(); }
	}
}
