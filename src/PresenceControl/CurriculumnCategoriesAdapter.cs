/*
 * Supplies the generic Adapter base with the SQL text and parameter binding for the
 * CurriculumnCategories table, and creates category objects either fresh or from a data reader.
 * Both constructors fill in the queries; the parameterless one takes the database type and
 * connection string from Global, which loads the configuration on first use.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.Collections;
using Sellario.Data.Replication;
using Sellario;

namespace Sellario.PresenceControl
{
	public sealed class CurriculumnCategoriesAdapter : Adapter<CurriculumnCategory>
	{
		public CurriculumnCategoriesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}
		public CurriculumnCategoriesAdapter(DatabaseType type, string connectionString)
			: base(type, connectionString)
		{
			InitQueries();
		}
		public override CurriculumnCategory NewItem()
		{
			CurriculumnCategory item = new CurriculumnCategory();
			// Only items made here get a new id from the generator keyed by the table name; items
			// read from the database keep their stored id.
			Initialize(item);
			return item;
		}
		public override CurriculumnCategory NewItem(IDataReader reader)
		{
			return new CurriculumnCategory(reader);
		}
		private void Initialize(CurriculumnCategory item)
		{
			item.Id = IdGenerator.NewId("CurriculumnCategories");
		}
		private void InitQueries()
		{
			// Rows come back sorted by description.
			this.SelectQuery = @"SELECT 
					CurriculumnCategories.id,
					CurriculumnCategories.description
				FROM
					CurriculumnCategories
				ORDER BY description";
			this.SelectByIdQuery = @"SELECT 
					CurriculumnCategories.id,
					CurriculumnCategories.description
				FROM
					CurriculumnCategories
				WHERE    CurriculumnCategories.id = @id";
			this.InsertQuery = @"INSERT INTO CurriculumnCategories
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";
			this.UpdateQuery = @"UPDATE CurriculumnCategories SET
					description = @description
				WHERE 
					id = @id";
			this.DeleteQuery = @"DELETE FROM CurriculumnCategories
				WHERE id = @id";
		}
		/// <summary>
		/// Insert and update bind the same two values, the id as Int32 and the description as a
		/// string, while delete binds only the id.
		/// </summary>
		protected override void AddInsertParams(CurriculumnCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddUpdateParams(CurriculumnCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddDeleteParams(CurriculumnCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
