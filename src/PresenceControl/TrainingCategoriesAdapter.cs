#pragma warning disable 1591

using System;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Maps TrainingCategory objects to the TrainingCategories table. The id here is an integer,
    /// unlike the string ids of the other adapters.
    /// </summary>
    public sealed class TrainingCategoriesAdapter : Adapter<TrainingCategory>
	{
		/// <summary>
		/// Creates a new TrainingCategory
		/// </summary>

		public override TrainingCategory NewItem()
		{
			// Only items created here receive a new id. Items loaded from a reader keep the stored
			// id.
			TrainingCategory newItem = new TrainingCategory();
			this.Initialize(newItem);
			return newItem;
		}

		/// <summary>
		/// Creates a new TrainingCategory from an active data reader
		/// </summary>

		public override TrainingCategory NewItem(IDataReader reader)
		{
			return new TrainingCategory(reader);
		}

		/// <summary>
		/// Initialize a just created TrainingCategory
		/// </summary>
		/// <param name="item"></param>

		private void Initialize(TrainingCategory item)
		{
            // Takes the next id for this table from IdGenerator, so the id is known before the row
            // is inserted.
            item.Id = IdGenerator.NewId("TrainingCategories");
		}
    
		/// <summary>
		/// Initializes the adapter queries
		/// </summary>
		private void InitQueries()
		{  
			SelectQuery = @"SELECT 
					TrainingCategories.id,
					TrainingCategories.description
				FROM
					TrainingCategories
				ORDER BY description";

			SelectByIdQuery = @"SELECT 
					TrainingCategories.id,
					TrainingCategories.description
				FROM
					TrainingCategories
				WHERE    TrainingCategories.id = @id";
				
			InsertQuery = @"INSERT INTO TrainingCategories
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";

			// Only the description can be changed. The id identifies the row.
			UpdateQuery = @"UPDATE TrainingCategories SET
					description = @description
				WHERE 
					id = @id";

			DeleteQuery = @"DELETE FROM TrainingCategories
				WHERE id = @id";
		}

		/// <summary>
		/// Adds all insert parameters
		/// </summary>

		protected override void AddInsertParams(TrainingCategory item, DbCommand cmd)
		{
			// The Int32 type here must match the integer id set in Initialize.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		/// <summary>
		/// Adds all update parameters
		/// </summary>

		protected override void AddUpdateParams(TrainingCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		/// <summary>
		/// Adds all delete parameters
		/// </summary>

		protected override void AddDeleteParams(TrainingCategory item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}

		/// <summary>
		/// Initializes a new instance of the TrainingCategoriesAdapter class
		/// </summary>

		public TrainingCategoriesAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, 
				Sellario.DatabaseApp.Global.ConnectionString)
		{
			InitQueries();
		}

		/// <summary>
		/// Initializes a new instance of the TrainingCategoriesAdapter class
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="connectionString">The database specific connection string</param>

		public TrainingCategoriesAdapter(DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			InitQueries();
		}
	}
}
