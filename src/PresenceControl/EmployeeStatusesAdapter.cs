/*
 * Maps EmployeeStatus items to the EmployeeStatuses table. Both constructors call InitQueries, so
 * the SQL text is set before any read or write. NewItem without a reader draws a new id, and the
 * reader overload builds an item from a row. The parameter methods bind Id and Description for
 * insert and update, and only Id for delete.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda las situaciones laborales de los empleados.
	/// </summary>
	public sealed class EmployeeStatusesAdapter : Adapter<EmployeeStatus>
	{
		public EmployeeStatusesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public EmployeeStatusesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override EmployeeStatus NewItem()
		{
			EmployeeStatus item = new EmployeeStatus();
			Initialize(item);
			return item;
		}

		public override EmployeeStatus NewItem(IDataReader reader)
		{
			return new EmployeeStatus(reader);
		}

		private void Initialize(EmployeeStatus item)
		{
			// The id is assigned when the item is created, before any insert, which is why
			// InsertQuery writes the id column explicitly.
			item.Id = IdGenerator.NewId("EmployeeStatuses");
		}

		private void InitQueries()
		{
			// The full list comes back sorted by description, not by id.
			SelectQuery =
				@"SELECT 
					EmployeeStatuses.id,
					EmployeeStatuses.description
				FROM
					EmployeeStatuses

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					EmployeeStatuses.id,
					EmployeeStatuses.description
				FROM
					EmployeeStatuses
				WHERE    EmployeeStatuses.id = @id";

			InsertQuery =
				@"INSERT INTO EmployeeStatuses
				(
					id,
					description
				) 
				VALUES 
				(
					@id,
					@description
				)";

			// Only the description is updated. The id identifies the row and is never changed.
			UpdateQuery =
				@"UPDATE EmployeeStatuses SET
					description = @description
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM EmployeeStatuses
				WHERE id = @id";
		}

		protected override void AddInsertParams(EmployeeStatus item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(EmployeeStatus item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(EmployeeStatus item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
