/*
 * Maps WorkDayPeriodType objects to the WorkDayPeriodTypes table and keeps WorkDayPeriodTypesCache
 * in step with saved changes. New items take their id from the WorkDayPeriodTypes counter as soon
 * as they are created. Both constructors set the query texts right after the base constructor
 * runs.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class WorkDayPeriodTypesAdapter : Adapter<WorkDayPeriodType>
	{
		public WorkDayPeriodTypesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public WorkDayPeriodTypesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		protected override void OnItemUpdated(WorkDayPeriodType item, IDbConnection conn, IDbTransaction trans)
		{
			// Evicts the saved item from the cache, so the next WorkDayPeriodTypesCache.GetItem
			// for that id reloads it instead of returning the old description, color or isSystem
			// value.
			WorkDayPeriodTypesCache.Remove(item.Id);
		}
		
		/// <summary>
		/// Crea un objeto <see cref="WorkDayPeriodType"/> con los valores por defecto 
		/// inicializados.
		/// </summary>
		/// <returns>Un nuevo objeto <see cref="WorkDayPeriodType"/>.</returns>
		public override WorkDayPeriodType NewItem()
		{
			WorkDayPeriodType item = new WorkDayPeriodType();
			Initialize(item);
			return item;
		}

		public override WorkDayPeriodType NewItem(IDataReader reader)
		{
			return new WorkDayPeriodType(reader);
		}

		private void Initialize(WorkDayPeriodType item)
		{
			// The id is fixed when the object is created, before any insert, and InsertQuery
			// writes it exactly as given.
			item.Id = IdGenerator.NewId("WorkDayPeriodTypes");
		}

		private void InitQueries()
		{		
			// The full list comes back sorted by description, not by id.
			SelectQuery = 
				@"SELECT 
					WorkDayPeriodTypes.id,
					WorkDayPeriodTypes.description,
					WorkDayPeriodTypes.color,
					WorkDayPeriodTypes.isSystem
				FROM
					WorkDayPeriodTypes
				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					WorkDayPeriodTypes.id,
					WorkDayPeriodTypes.description,
					WorkDayPeriodTypes.color,
					WorkDayPeriodTypes.isSystem
				FROM
					WorkDayPeriodTypes
				WHERE    WorkDayPeriodTypes.id = @id";

			InsertQuery =
				@"INSERT INTO WorkDayPeriodTypes
				(
					id,
					description,
					color,
					isSystem
				) 
				VALUES 
				(
					@id,
					@description,
					@color,
					@isSystem
				)";

			// The id only selects the row; description, color and isSystem are all overwritten.
			UpdateQuery =
				@"UPDATE WorkDayPeriodTypes SET
					description = @description,
					color = @color,
					isSystem = @isSystem
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM WorkDayPeriodTypes
				WHERE id = @id";
		}
		protected override void AddInsertParams(WorkDayPeriodType item, Sellario.Data.DbCommand cmd)
		{
			// Insert and update bind the same four values, with color as a 32-bit integer and
			// isSystem as a boolean.
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Color", DbType.Int32, item.Color);
			cmd.AddParameter("IsSystem", DbType.Boolean, item.IsSystem);
		}

		protected override void AddUpdateParams(WorkDayPeriodType item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Color", DbType.Int32, item.Color);
			cmd.AddParameter("IsSystem", DbType.Boolean, item.IsSystem);
		}

		protected override void AddDeleteParams(WorkDayPeriodType item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
