/*
 * Maps PeriodicMode entities, which hold an integer id and a description, to the PeriodicModes
 * table by supplying the base Adapter's SQL and parameter binding. Both constructors run
 * InitQueries, so the queries exist before use.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class PeriodicModesAdapter : Adapter<PeriodicMode>
	{
		public override PeriodicMode NewItem()
		{
			PeriodicMode item = new PeriodicMode();
			Initialize(item);
			return item;
		}

		public override PeriodicMode NewItem(IDataReader reader)
		{
			return new PeriodicMode(reader);
		}

		/// <summary>
		/// Configura los valores por defecto.
		/// </summary>
		private void Initialize(PeriodicMode item)
		{
					}

        private void InitQueries()
        {
            // This select has no optional filters and always returns every mode, ordered by id.
            SelectQuery = @"SELECT 
					PeriodicModes.id,
					PeriodicModes.description
				FROM
					PeriodicModes
				ORDER BY id";

            SelectByIdQuery =  @"SELECT 
					PeriodicModes.id,
					PeriodicModes.description
				FROM
					PeriodicModes
				WHERE    PeriodicModes.id = @id";

            InsertQuery = @"INSERT INTO PeriodicModes
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";

            // Only the description is written; the id identifies the row.
            UpdateQuery =  @"UPDATE PeriodicModes SET
					description = @description
				WHERE 
					id = @id";

            DeleteQuery =  @"DELETE FROM PeriodicModes
				WHERE id = @id";
        }

        
		protected override void AddInsertParams(PeriodicMode item, DbCommand cmd)
		{
            // Id is bound as a 32-bit integer, matching this table's numeric key.
            cmd.AddParameter("Id", DbType.Int32, item.Id);
            cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(PeriodicMode item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.Int32, item.Id);
            cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(PeriodicMode item, DbCommand cmd)
        {
            cmd.AddParameter("Id", DbType.Int32, item.Id);
		}

        public PeriodicModesAdapter() 
            : base(Global.DatabaseType, Global.ConnectionString)
        {
            InitQueries();
        }

        public PeriodicModesAdapter(DatabaseType type, 
            string connectionString)
            :base(type,connectionString)
        {
            InitQueries();
        }
	}
}
