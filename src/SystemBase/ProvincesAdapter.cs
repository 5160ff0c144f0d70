/*
 * Data adapter for Province rows. It gives the Adapter<Province> base the SQL text and command
 * parameters for select, insert, update and delete, and builds Province objects either new or from
 * a data reader. Both constructors call InitQueries, so the queries are set before any base
 * operation runs; the parameterless one takes the database type and connection string from Global.
 */
using System;
using System.Data;

using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
	public sealed class ProvincesAdapter : Adapter<Province>
	{
		#region Adapter Code

		public override Province NewItem()
		{
			// Items created here get their Id at once from IdGenerator, keyed by the "Provinces"
			// table name, so the insert can send it explicitly.
			Province item = new Province();
			Initialize(item); 
			return item;
		}
		public override Province NewItem(IDataReader reader)
		{
			return new Province(reader);
		}
		private void Initialize(Province item) {
            item.Id = IdGenerator.NewId("Provinces");
		}

		private void InitQueries()
		{
			// LEFT JOIN keeps provinces whose country row is missing, with countryDescription
			// NULL. Each <%= name Condition='...' %> marker ties a parameter name to the SQL
			// condition that filters on it.
			SelectQuery = @"SELECT 
					Provinces.id,
					Provinces.idCountry,
					Provinces.description,
					Countries.description AS countryDescription
				FROM
					Provinces
						LEFT JOIN Countries
							ON Provinces.idCountry = Countries.id
						
				<%= id Condition='(Provinces.id = @id)' %>
				<%= idCountry Condition='(Provinces.idCountry = @idCountry)' %>
				
				ORDER BY Provinces.description";

			SelectByIdQuery = @"SELECT 
					Provinces.id,
					Provinces.idCountry,
					Provinces.description,
					Countries.description AS countryDescription
				FROM
					Provinces
						LEFT JOIN Countries
							ON Provinces.idCountry = Countries.id
						
				WHERE    Provinces.id = @id";

			InsertQuery = @"INSERT INTO Provinces
				(
					id,
					idCountry,
					description
				) 
				VALUES 
				(
					@id,
					@idCountry,
					@description
				)";

			// Id is only used in the WHERE clause, so an update never changes a row's key.
			UpdateQuery = @"UPDATE Provinces SET
					idCountry = @idCountry,
					description = @description
				WHERE 
					id = @id";
				
			DeleteQuery = @"DELETE FROM Provinces
				WHERE id = @id";
		}
		#endregion Adapter Code

		#region DB Interaction
		protected override void AddInsertParams(Province item, DbCommand cmd)
		{
			// The parameter names correspond to the @id, @idCountry and @description placeholders
			// in the insert text; Id is typed Int32 and IdCountry String.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("IdCountry", DbType.String, item.IdCountry);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddUpdateParams(Province item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("IdCountry", DbType.String, item.IdCountry);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		protected override void AddDeleteParams(Province item, DbCommand cmd)
		{
			// Delete needs only the key.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
		#endregion DB Interaction

		#region Constructors
		public ProvincesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}
		public ProvincesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}
		#endregion Constructors
	}
}
