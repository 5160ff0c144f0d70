/*
 * Maps work day types to and from the WorkDayTypes table for the generic Adapter base. Both
 * constructors install the same five SQL statements, and the Add*Params overrides supply the
 * values for their placeholders. New items get an id from IdGenerator, while items read from the
 * database are built straight from a data reader. After a day type is written, OnItemUpdated
 * passes its work periods and incidences on to their own databases with the same connection and
 * transaction. When the day type itself is being deleted, it first marks them deleted.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda las jornadas con sus periodos de trabajo e incidencias programadas.
	/// </summary>
	public sealed class WorkDayTypesAdapter : Adapter<WorkDayType>
	{
		/// <summary>
		/// Uses the application-wide database type and connection string; the other constructor
		/// targets any database that is passed in.
		/// </summary>
		public WorkDayTypesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public WorkDayTypesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override WorkDayType NewItem()
		{
			WorkDayType item = new WorkDayType();
			Initialize(item);
			return item;
		}

		public override WorkDayType NewItem(IDataReader reader)
		{
			return new WorkDayType(reader);
		}

		private void Initialize(WorkDayType item)
		{
			// The id is taken from the generator under the table name before the first save, so
			// the INSERT writes it explicitly through @id.
			item.Id = IdGenerator.NewId("WorkDayTypes");
		}

		private void InitQueries()
		{
			// Both SELECTs read the same eight columns that NewItem(IDataReader) hands to the
			// WorkDayType reader constructor, so a column added here belongs in both queries.
			SelectQuery =
				@"SELECT 
					WorkDayTypes.id,
					WorkDayTypes.description,
					WorkDayTypes.color,
					WorkDayTypes.startTime,
					WorkDayTypes.isSystem,
					WorkDayTypes.isFlexible,
					WorkDayTypes.defaultWorkPeriodType,
					WorkDayTypes.excessWorkPeriodType
				FROM
					WorkDayTypes

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					WorkDayTypes.id,
					WorkDayTypes.description,
					WorkDayTypes.color,
					WorkDayTypes.startTime,
					WorkDayTypes.isSystem,
					WorkDayTypes.isFlexible,
					WorkDayTypes.defaultWorkPeriodType,
					WorkDayTypes.excessWorkPeriodType
				FROM
					WorkDayTypes
				WHERE    WorkDayTypes.id = @id";

			InsertQuery =
				@"INSERT INTO WorkDayTypes
				(
					id,
					description,
					color,
					startTime,
					isSystem,
					isFlexible,
					defaultWorkPeriodType,
					excessWorkPeriodType
				) 
				VALUES 
				(
					@id,
					@description,
					@color,
					@startTime,
					@isSystem,
					@isFlexible,
					@defaultWorkPeriodType,
					@excessWorkPeriodType
				)";

			// The id is only the key of the WHERE clause and is never changed by an update.
			UpdateQuery =
				@"UPDATE WorkDayTypes SET
					description = @description,
					color = @color,
					startTime = @startTime,
					isSystem = @isSystem,
					isFlexible = @isFlexible,
					defaultWorkPeriodType = @defaultWorkPeriodType,
					excessWorkPeriodType = @excessWorkPeriodType
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM WorkDayTypes
				WHERE id = @id";
		}

		/// <summary>
		/// Each name matches a placeholder of InsertQuery without its @. The start time is stored
		/// as the text TimeUtil.ToString makes of it, and the color as an Int32.
		/// </summary>
		protected override void AddInsertParams(WorkDayType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Color", DbType.Int32, item.Color);
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("IsSystem", DbType.Boolean, item.IsSystem);
			cmd.AddParameter("IsFlexible", DbType.Boolean, item.IsFlexible);
			cmd.AddParameter("DefaultWorkPeriodType", DbType.Int32, item.DefaultWorkPeriodType);
			cmd.AddParameter("ExcessWorkPeriodType", DbType.Int32, item.ExcessWorkPeriodType);
		}

		/// <summary>
		/// These are the same eight values as the insert, so a new column has to be added to both
		/// methods and both queries.
		/// </summary>
		protected override void AddUpdateParams(WorkDayType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Color", DbType.Int32, item.Color);
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("IsSystem", DbType.Boolean, item.IsSystem);
			cmd.AddParameter("IsFlexible", DbType.Boolean, item.IsFlexible);
			cmd.AddParameter("DefaultWorkPeriodType", DbType.Int32, item.DefaultWorkPeriodType);
			cmd.AddParameter("ExcessWorkPeriodType", DbType.Int32, item.ExcessWorkPeriodType);
		}

		protected override void AddDeleteParams(WorkDayType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}

		/// <summary>
		/// The periods and incidences are saved, or deleted with the day type, in its transaction.
		/// </summary>
		protected override void OnItemUpdated(WorkDayType item, IDbConnection conn, IDbTransaction trans)
		{
			// A deleted day type marks each of its periods and incidences deleted before the two
			// Update calls below, so those calls remove them rather than save them.
			if (item.DbStatus == EntityDbStatus.Deleted)
			{
				foreach (WorkDayPeriod period in item.WorkPeriods)
					period.Delete();
				foreach (Incidence incidence in item.Incidences)
					incidence.Delete();
			}

			// These calls also run for inserts and updates, so new or edited children are written
			// together with the day type whatever its status.
			WorkDayPeriodsDb.Update(item.WorkPeriods, conn, trans);
			IncidencesDb.Update(item.Incidences, conn, trans);
		}
	}
}
