/*
 * Maps Country objects to the Countries table. InitQueries, which both constructors run, stores
 * the select, select-by-id, insert, update and delete SQL on the base Adapter<Country>. The
 * AddInsertParams, AddUpdateParams and AddDeleteParams overrides bind an item's values to the
 * named parameters those statements use.
 */
using System;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.Data;




namespace Sellario.SystemBase
{
	public sealed class CountriesAdapter : Sellario.DatabaseApp.Adapter<Country>
	{
		public override Country NewItem() { Country item = new Country(); Initialize(item); return item; }
		public override Country NewItem(IDataReader reader) { return new Country(reader); }

		/// <summary>
		/// Empty, so a new Country keeps only what its own constructor sets.
		/// </summary>
		private void Initialize(Country item)
		{
		}
		private void InitQueries()
		{
			// The <%= id Condition=... %> marker links the optional id parameter to its filter
			// text; the base adapter's handling decides whether it applies.
			this.SelectQuery =
			@"SELECT 
					Countries.id,
					Countries.description
				FROM
					Countries
				<%= id Condition='(Countries.id = @id)' %>
				
				ORDER BY description";
			this.SelectByIdQuery =
			@"SELECT 
					Countries.id,
					Countries.description
				FROM
					Countries
				WHERE    Countries.id = @id";

			this.InsertQuery = 
			@"INSERT INTO Countries
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";

			// Only description is rewritten; id is the key that selects the row.
			this.UpdateQuery = 
			@"UPDATE Countries SET
					description = @description
				WHERE 
					id = @id";

			this.DeleteQuery =
			@"DELETE FROM Countries
				WHERE id = @id";
		}
		protected override void AddInsertParams(Country item, DbCommand cmd)
		{
			// Id is bound as DbType.String, so country ids are text values.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddUpdateParams(Country item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddDeleteParams(Country item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}

		public CountriesAdapter() : base(Global.DatabaseType, Global.ConnectionString) { this.InitQueries(); }
		public CountriesAdapter(DatabaseType type, string connectionString) : base(type, connectionString) { this.InitQueries(); }
	}
}
