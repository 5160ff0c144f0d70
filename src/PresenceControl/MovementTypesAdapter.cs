/*
 * Adapts MovementType items to the MovementTypes table through the shared Adapter base: each
 * constructor installs the five SQL statements, NewItem builds items, and the AddParams overrides
 * bind item fields for insert, update and delete.
 */
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;

namespace Sellario.PresenceControl
{
	#region MovementTypesAdapter
	#region class MovementTypesAdapter
	public sealed class MovementTypesAdapter
		: Adapter<MovementType>
	{
		#region Constructor

		public MovementTypesAdapter()
			: base(Global.DatabaseType, Global.ConnectionString)
		{
			// Setting SelectQuery also builds the select template, so this call must come before
			// any Fill or Load; without it the template the base reads is null.
			InitQueries();
		}

		public MovementTypesAdapter(
			Sellario.Data.DatabaseType type, string connectionString)
			: base(type, connectionString)
		{
			InitQueries();
		}
		#endregion


		#region Public methods

		public override MovementType NewItem()
		{
            MovementType item = new MovementType();
			Initialize(item);
			return item;
		}

		/// <summary>
		/// Reader-built items skip Initialize; the base calls AcceptChanges right after this so
		/// they count as unchanged rather than new.
		/// </summary>
		public override MovementType NewItem(IDataReader reader)
		{
            MovementType item = new MovementType(reader);
			return item;
		}

		#endregion


		#region Private methods

		private void Initialize(MovementType item)
		{
		}

		private void InitQueries()
		{
			// This select text has no Condition tags, so no WHERE clause is ever added and a Load
			// with filter parameters ends in the base's "parameters not found" exception.
			SelectQuery = @"SELECT 
					MovementTypes.id,
					MovementTypes.description
				FROM
					MovementTypes";
			
			SelectByIdQuery = @"SELECT 
					MovementTypes.id,
					MovementTypes.description
				FROM
					MovementTypes
				WHERE    MovementTypes.id = @id";

			InsertQuery = @"INSERT INTO MovementTypes
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";
			
			UpdateQuery = @"UPDATE MovementTypes SET
					description = @description
				WHERE 
					id = @id";
			
			DeleteQuery = @"DELETE FROM MovementTypes
				WHERE id = @id";
		}
		#endregion

		#region AddParams methods

		protected override void AddInsertParams(MovementType item,
			DbCommand cmd)
		{
			// The id comes from the item rather than from the database, and the reload after
			// insert looks the row up by that same id.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(MovementType item,
			DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(MovementType item,
			DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
		#endregion
	}
	#endregion
	#endregion
}
