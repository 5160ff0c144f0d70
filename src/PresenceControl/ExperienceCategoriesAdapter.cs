/*
 * Maps ExperienceCategory objects to the ExperienceCategories table for the Adapter base class.
 * Both constructors load the SQL text through InitQueries, and the Add*Params methods supply the
 * @id and @description values for insert, update and delete. NewItem() hands out a new category
 * that already has an id, while the reader overload builds one from a query row.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda las categorías de experiencia de los curriculums.
	/// </summary>
	public sealed class ExperienceCategoriesAdapter : Adapter<ExperienceCategory>
	{
		/// <summary>
		/// Uses the application-wide database type and connection string held in Global.
		/// </summary>
		public ExperienceCategoriesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public ExperienceCategoriesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override ExperienceCategory NewItem()
		{
			ExperienceCategory item = new ExperienceCategory();
			Initialize(item);
			return item;
		}

		public override ExperienceCategory NewItem(IDataReader reader)
		{
			return new ExperienceCategory(reader);
		}

		private void Initialize(ExperienceCategory item)
		{
			// The id is assigned when the item is created rather than by the database, so every
			// insert carries an explicit id.
			item.Id = IdGenerator.NewId("ExperienceCategories");
		}

		private void InitQueries()
		{
			// The list query sorts categories by description.
			SelectQuery =
				@"SELECT 
					ExperienceCategories.id,
					ExperienceCategories.description
				FROM
					ExperienceCategories

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					ExperienceCategories.id,
					ExperienceCategories.description
				FROM
					ExperienceCategories
				WHERE    ExperienceCategories.id = @id";

			InsertQuery =
				@"INSERT INTO ExperienceCategories
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";

			UpdateQuery =
				@"UPDATE ExperienceCategories SET
					description = @description
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM ExperienceCategories
				WHERE id = @id";
		}

		protected override void AddInsertParams(ExperienceCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(ExperienceCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(ExperienceCategory item, DbCommand cmd)
		{
			// Deleting needs only the key.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
