/*
 * Maps ContractType records to the ContractTypes table through the generic Adapter base, with the
 * same structure as the access reader adapter. The constructors set the SQL, NewItem assigns an id
 * from IdGenerator, and the parameter overrides bind the id, description and comments.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    public sealed class ContractTypesAdapter : Adapter<ContractType>
	{
		public ContractTypesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public ContractTypesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		/// <summary>
		/// Returns an unsaved item with a new id; nothing is written to the database.
		/// </summary>
		public override ContractType NewItem()
		{
			ContractType item = new ContractType();
			Initialize(item);
			return item;
		}
		
		public override ContractType NewItem(IDataReader reader)
		{
			return new ContractType(reader);
		}
		
		private void Initialize(ContractType item)
		{
			// Only the id is preset; description and comments keep ContractType's own defaults.
			item.Id = IdGenerator.NewId("ContractTypes");
		}
		
		private void InitQueries()
		{
			// Each <%= name Condition='...' %> marker pairs a filter name with a SQL condition and
			// is not valid SQL as written, so this text has to be processed before it runs;
			// description matches with LIKE, comments exactly.
			SelectQuery =
				@"SELECT 
					ContractTypes.id,
					ContractTypes.description,
					ContractTypes.comments
				FROM
					ContractTypes
				<%= description Condition='(ContractTypes.description LIKE @description)' %>
				<%= comments Condition='(ContractTypes.comments = @comments)' %>
				
				ORDER BY description";
				
			// Unlike SelectQuery, this takes no filter markers and matches on id alone.
			SelectByIdQuery = 
				@"SELECT 
					ContractTypes.id,
					ContractTypes.description,
					ContractTypes.comments
				FROM
					ContractTypes
				WHERE    ContractTypes.id = @id";
				
			InsertQuery =
				@"INSERT INTO ContractTypes
				(
					id,
					description,
					comments
				) 
				VALUES 
				(
					@id,
					@description,
					@comments
				)";
				
			UpdateQuery =
				@"UPDATE ContractTypes SET
					description = @description,
					comments = @comments
				WHERE 
					id = @id";
				
			DeleteQuery =
				@"DELETE FROM ContractTypes
				WHERE id = @id";
		}

		/// <summary>
		/// Three parameters, one per column in InsertQuery, named as the placeholders apart from
		/// letter case.
		/// </summary>
		protected override void AddInsertParams(ContractType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		/// <summary>
		/// Id feeds the WHERE clause, and description and comments feed the SET list.
		/// </summary>
		protected override void AddUpdateParams(ContractType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		/// <summary>
		/// Only the id is bound, for DeleteQuery's WHERE clause.
		/// </summary>
		protected override void AddDeleteParams(ContractType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
