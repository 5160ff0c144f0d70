/*
 * Maps ProfessionalCategory entities to the ProfessionalCategories table for the base Adapter and
 * extends saving to each category's costs. New items get an id from IdGenerator.NewId. The select
 * can be filtered by id and sorts by description. After a category row is updated, OnItemUpdated
 * saves its Costs through ProfessionalCategoryCostsDb.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class ProfessionalCategoriesAdapter : Adapter<ProfessionalCategory>
	{
		public override ProfessionalCategory NewItem()
		{
			ProfessionalCategory item = new ProfessionalCategory();
			Initialize(item);
			return item;
		}

		public override ProfessionalCategory NewItem(IDataReader reader)
		{
			return new ProfessionalCategory(reader);
		}

		/// <summary>
		/// Configura los valores por defecto.
		/// </summary>
		private void Initialize(ProfessionalCategory item)
		{
			// NewId supplies the table's integer key, so a new category already has its id before
			// its first insert.
			item.Id = IdGenerator.NewId("ProfessionalCategories");
				}

        private void InitQueries()
        {
            // The optional id condition comes from the <%= %> block. Without it the query lists
            // all categories, sorted by description.
            SelectQuery = @"SELECT 
					ProfessionalCategories.id,
					ProfessionalCategories.description,
					ProfessionalCategories.comments
				FROM
					ProfessionalCategories
				<%= id Condition='(ProfessionalCategories.id = @id)' %>
				
				ORDER BY Description";

            SelectByIdQuery =  @"SELECT 
					ProfessionalCategories.id,
					ProfessionalCategories.description,
					ProfessionalCategories.comments
				FROM
					ProfessionalCategories
				WHERE    ProfessionalCategories.id = @id";

            InsertQuery = @"INSERT INTO ProfessionalCategories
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

            UpdateQuery =  @"UPDATE ProfessionalCategories SET
					description = @description,
					comments = @comments
				WHERE 
					id = @id";

            DeleteQuery =  @"DELETE FROM ProfessionalCategories
				WHERE id = @id";
        }

        
		protected override void AddInsertParams(ProfessionalCategory item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.Int32, item.Id);
            cmd.AddParameter("Description", DbType.String, item.Description);
            cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		protected override void AddUpdateParams(ProfessionalCategory item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.Int32, item.Id);
            cmd.AddParameter("Description", DbType.String, item.Description);
            cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		protected override void AddDeleteParams(ProfessionalCategory item, DbCommand cmd)
        {
            cmd.AddParameter("Id", DbType.Int32, item.Id);
		}

        public ProfessionalCategoriesAdapter() 
            : base(Global.DatabaseType, Global.ConnectionString)
        {
            InitQueries();
        }

        public ProfessionalCategoriesAdapter(DatabaseType type, 
            string connectionString)
            :base(type,connectionString)
        {
            InitQueries();
        }

		/// <summary>
		/// Passes the same connection and transaction to ProfessionalCategoryCostsDb, so the costs
		/// are written inside the category save's transaction and share its commit or rollback.
		/// </summary>
		protected override void OnItemUpdated(ProfessionalCategory item, IDbConnection conn, IDbTransaction trans)
		{
            ProfessionalCategoryCostsDb.Update(item.Costs, conn, trans);
			
		}
    }
}
