/*
 * Maps WorkDayPeriod objects to the WorkDayPeriods table through the generic Adapter base. Both
 * constructors, placed at the end, pass connection settings to the base and then assign the five
 * SQL statements. NewItem() stamps new items with a server id and a per-table local id, while
 * items built from a reader keep their stored values. Time fields are turned into strings with
 * TimeUtil before binding, and the period type's description and color are read through a join but
 * never written.
 */
#pragma warning disable 1591

using System;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.PresenceControl
{
    public sealed class WorkDayPeriodsAdapter : Adapter<WorkDayPeriod>
	{
		/// <summary>
		/// Creates a new WorkDayPeriod
		/// </summary>

		public override WorkDayPeriod NewItem()
		{
			// Only items created here go through Initialize; items read from the database keep
			// their stored ids.
			WorkDayPeriod newItem = new WorkDayPeriod();
			this.Initialize(newItem);
			return newItem;
		}

		/// <summary>
		/// Creates a new WorkDayPeriod from an active data reader
		/// </summary>

		public override WorkDayPeriod NewItem(IDataReader reader)
		{
			// Builds the item from the current reader row without Initialize, so no new local id
			// is requested for an existing row.
			return new WorkDayPeriod(reader);
		}

		/// <summary>
		/// Initialize a just created WorkDayPeriod
		/// </summary>
		/// <param name="item"></param>

		private void Initialize(WorkDayPeriod item)
		{
            // IdServer comes from the global configuration; IdLocal comes from IdGenerator keyed
            // by the same name as the INSERT target table.
            item.IdServer = Global.Config.IdServer;
            item.IdLocal = IdGenerator.NewLocalId("WorkDayPeriods");
		}
    
		/// <summary>
		/// Initializes the adapter queries
		/// </summary>
		private void InitQueries()
		{  
			// The LEFT JOIN keeps periods whose workPeriodType has no matching row, leaving
			// PeriodTypeDescription and PeriodTypeColor null. The workDayId placeholder sits
			// before ORDER BY so any condition it adds comes ahead of the sort clause; rows are
			// sorted by startTime.
			SelectQuery = @"SELECT 
					WorkDayPeriods.id,
					WorkDayPeriods.idServer,
					WorkDayPeriods.idLocal,
					WorkDayPeriods.workDayId,
					WorkDayPeriods.workPeriodType,
					WorkDayPeriods.startTime,
					WorkDayPeriods.flexibleStartTime,
					WorkDayPeriods.endTime,
					WorkDayPeriods.endTimeOccursNextDay,
					WorkDayPeriods.optional,
					WorkDayPeriods.comments,
					WorkDayPeriodTypes.description AS PeriodTypeDescription,
					WorkDayPeriodTypes.color AS PeriodTypeColor
				FROM
					WorkDayPeriods
						LEFT JOIN WorkDayPeriodTypes
							ON WorkDayPeriods.workPeriodType = WorkDayPeriodTypes.id
						
				<%= workDayId Condition='(WorkDayPeriods.workDayId = @workDayId)' %>
				
				ORDER BY startTime";

			// Same columns as SelectQuery so NewItem(reader) reads identical fields, but limited
			// to the row matching @id and with no ordering.
			SelectByIdQuery = @"SELECT 
					WorkDayPeriods.id,
					WorkDayPeriods.idServer,
					WorkDayPeriods.idLocal,
					WorkDayPeriods.workDayId,
					WorkDayPeriods.workPeriodType,
					WorkDayPeriods.startTime,
					WorkDayPeriods.flexibleStartTime,
					WorkDayPeriods.endTime,
					WorkDayPeriods.endTimeOccursNextDay,
					WorkDayPeriods.optional,
					WorkDayPeriods.comments,
					WorkDayPeriodTypes.description AS PeriodTypeDescription,
					WorkDayPeriodTypes.color AS PeriodTypeColor
				FROM
					WorkDayPeriods
						LEFT JOIN WorkDayPeriodTypes
							ON WorkDayPeriods.workPeriodType = WorkDayPeriodTypes.id
						
				WHERE    WorkDayPeriods.id = @id";
				
			// Stores id, idServer and idLocal explicitly; the joined type description and color
			// are not columns of this table and are not written.
			InsertQuery = @"INSERT INTO WorkDayPeriods
				(
					id,
					idServer,
					idLocal,
					workDayId,
					workPeriodType,
					startTime,
					flexibleStartTime,
					endTime,
					endTimeOccursNextDay,
					optional,
					comments
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@workDayId,
					@workPeriodType,
					@startTime,
					@flexibleStartTime,
					@endTime,
					@endTimeOccursNextDay,
					@optional,
					@comments
				)";

			// id is used only to find the row, so an update keeps the key and overwrites every
			// other stored column.
			UpdateQuery = @"UPDATE WorkDayPeriods SET
					idServer = @idServer,
					idLocal = @idLocal,
					workDayId = @workDayId,
					workPeriodType = @workPeriodType,
					startTime = @startTime,
					flexibleStartTime = @flexibleStartTime,
					endTime = @endTime,
					endTimeOccursNextDay = @endTimeOccursNextDay,
					optional = @optional,
					comments = @comments
				WHERE 
					id = @id";

			// Deletes the single row whose id matches the bound Id.
			DeleteQuery = @"DELETE FROM WorkDayPeriods
				WHERE id = @id";
		}

		/// <summary>
		/// Adds all insert parameters
		/// </summary>

		protected override void AddInsertParams(WorkDayPeriod item, DbCommand cmd)
		{
			// Id is bound as a string, while the server, local, work day and period type ids are
			// bound as Int32.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			// StartTime, FlexibleStartTime and EndTime pass through TimeUtil.ToString and are
			// bound as strings, so the stored text, and the order ORDER BY startTime yields,
			// follow that format.
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("FlexibleStartTime", DbType.String, TimeUtil.ToString(item.FlexibleStartTime));
			cmd.AddParameter("EndTime", DbType.String, TimeUtil.ToString(item.EndTime));
			// Both flags are bound as booleans matching the endTimeOccursNextDay and optional
			// columns.
			cmd.AddParameter("EndTimeOccursNextDay", DbType.Boolean, item.EndTimeOccursNextDay);
			cmd.AddParameter("Optional", DbType.Boolean, item.Optional);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		/// <summary>
		/// Adds all update parameters
		/// </summary>

		protected override void AddUpdateParams(WorkDayPeriod item, DbCommand cmd)
		{
			// Same bindings as the insert because UpdateQuery uses the same eleven placeholders,
			// with Id feeding the WHERE clause.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("FlexibleStartTime", DbType.String, TimeUtil.ToString(item.FlexibleStartTime));
			cmd.AddParameter("EndTime", DbType.String, TimeUtil.ToString(item.EndTime));
			cmd.AddParameter("EndTimeOccursNextDay", DbType.Boolean, item.EndTimeOccursNextDay);
			cmd.AddParameter("Optional", DbType.Boolean, item.Optional);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
		}

		/// <summary>
		/// Adds all delete parameters
		/// </summary>

		protected override void AddDeleteParams(WorkDayPeriod item, DbCommand cmd)
		{
			// DeleteQuery references only @id, so Id is the only value bound.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}

		/// <summary>
		/// Initializes a new instance of the WorkDayPeriodsAdapter class
		/// </summary>

		public WorkDayPeriodsAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, 
				Sellario.DatabaseApp.Global.ConnectionString)
		{
			// Without this call the adapter has no SQL statements to run.
			InitQueries();
		}

		/// <summary>
		/// Initializes a new instance of the WorkDayPeriodsAdapter class
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="connectionString">The database specific connection string</param>

		public WorkDayPeriodsAdapter(DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			// Same setup as the default constructor, but against the database type and connection
			// string given by the caller.
			InitQueries();
		}
	}
}
