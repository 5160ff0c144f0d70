/*
 * Data adapter for MovementCaptureMethods. Both constructors set the SQL text for list, lookup by
 * id, insert, update and delete, and the overrides fill command parameters from an item. New items
 * get their id from IdGenerator keyed by the table name, while rows read back are turned into
 * items through the reader constructor.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda los métodos de captura de los movimientos.
	/// </summary>
	public sealed class CaptureMethodsAdapter : Adapter<CaptureMethod>
	{
		/// <summary>
		/// Uses the application's global database type and connection string.
		/// </summary>
		public CaptureMethodsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public CaptureMethodsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override CaptureMethod NewItem()
		{
			CaptureMethod item = new CaptureMethod();
			Initialize(item);
			return item;
		}

		public override CaptureMethod NewItem(IDataReader reader)
		{
			return new CaptureMethod(reader);
		}

		private void Initialize(CaptureMethod item)
		{
			// Assigns through the Id setter, so the new item reports an Id change.
			item.Id = IdGenerator.NewId("MovementCaptureMethods");
		}

		private void InitQueries()
		{
			// Lists come back ordered by description.
			SelectQuery =
				@"SELECT 
					MovementCaptureMethods.id,
					MovementCaptureMethods.description
				FROM
					MovementCaptureMethods

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					MovementCaptureMethods.id,
					MovementCaptureMethods.description
				FROM
					MovementCaptureMethods
				WHERE    MovementCaptureMethods.id = @id";

			InsertQuery =
				@"INSERT INTO MovementCaptureMethods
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
				@"UPDATE MovementCaptureMethods SET
					description = @description
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM MovementCaptureMethods
				WHERE id = @id";
		}

		protected override void AddInsertParams(CaptureMethod item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		/// <summary>
		/// Update sends the same two values as insert, with the id used only in the WHERE clause.
		/// </summary>
		protected override void AddUpdateParams(CaptureMethod item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(CaptureMethod item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
