/*
 * Maps WorkDayPeriodHistoric items to the WorkDayPeriods_Historic table by giving the base Adapter
 * its select, select-by-id, insert, update and delete SQL and the parameters each command needs.
 * Both constructors call InitQueries, so the SQL is set before any use, and the parameterless one
 * takes the database type and connection string from Global. NewItem() gives fresh items their
 * server and local ids, while NewItem(reader) builds items from a row with the ids stored there.
 * Times travel as strings both ways: TimeUtil.ToString writes them and the item's Load parses them
 * back.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda las copias históricas de los periodos de trabajo de las jornadas.
	/// </summary>
	public sealed class WorkDayPeriodsHistoricAdapter : Adapter<WorkDayPeriodHistoric>
	{
		public WorkDayPeriodsHistoricAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public WorkDayPeriodsHistoricAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override WorkDayPeriodHistoric NewItem()
		{
			WorkDayPeriodHistoric item = new WorkDayPeriodHistoric();
			Initialize(item);
			return item;
		}

		public override WorkDayPeriodHistoric NewItem(IDataReader reader)
		{
			// Rows read from the database keep their stored ids, because Initialize is not applied
			// here.
			return new WorkDayPeriodHistoric(reader);
		}

		private void Initialize(WorkDayPeriodHistoric item)
		{
			// IdServer comes from the global configuration and IdLocal from IdGenerator, which is
			// given the table name WorkDayPeriods_Historic.
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("WorkDayPeriods_Historic");
		}

		private void InitQueries()
		{
			// Each <%= ... %> placeholder pairs a parameter name with a condition. workDayId
			// filters by the day type's id, and HistoryInsertDateMin and HistoryInsertDateMax
			// bound the copy date inclusively with >= and <=. Because startTime is stored as text,
			// ORDER BY startTime sorts by that text.
			SelectQuery =
				@"SELECT 
					WorkDayPeriods_Historic.id,
					WorkDayPeriods_Historic.idServer,
					WorkDayPeriods_Historic.idLocal,
					WorkDayPeriods_Historic.workDayId,
					WorkDayPeriods_Historic.workPeriodType,
					WorkDayPeriods_Historic.startTime,
					WorkDayPeriods_Historic.flexibleStartTime,
					WorkDayPeriods_Historic.endTime,
					WorkDayPeriods_Historic.endTimeOccursNextDay,
					WorkDayPeriods_Historic.optional,
					WorkDayPeriods_Historic.comments,
					WorkDayPeriods_Historic.HistoryInsertDate
				FROM
					WorkDayPeriods_Historic
				<%= workDayId Condition='(WorkDayPeriods_Historic.workDayId = @workDayId)' %>
				<%= HistoryInsertDateMin Condition='(WorkDayPeriods_Historic.HistoryInsertDate >= @HistoryInsertDateMin)' %>
				<%= HistoryInsertDateMax Condition='(WorkDayPeriods_Historic.HistoryInsertDate <= @HistoryInsertDateMax)' %>

				ORDER BY startTime";

			// Selects the same columns as SelectQuery, filtered only on id.
			SelectByIdQuery = 
				@"SELECT 
					WorkDayPeriods_Historic.id,
					WorkDayPeriods_Historic.idServer,
					WorkDayPeriods_Historic.idLocal,
					WorkDayPeriods_Historic.workDayId,
					WorkDayPeriods_Historic.workPeriodType,
					WorkDayPeriods_Historic.startTime,
					WorkDayPeriods_Historic.flexibleStartTime,
					WorkDayPeriods_Historic.endTime,
					WorkDayPeriods_Historic.endTimeOccursNextDay,
					WorkDayPeriods_Historic.optional,
					WorkDayPeriods_Historic.comments,
					WorkDayPeriods_Historic.HistoryInsertDate
				FROM
					WorkDayPeriods_Historic
				WHERE    WorkDayPeriods_Historic.id = @id";

			// The id column is written explicitly, so the item must carry its Id before it is
			// inserted.
			InsertQuery =
				@"INSERT INTO WorkDayPeriods_Historic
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
					comments,
					HistoryInsertDate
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
					@comments,
					@HistoryInsertDate
				)";

			// Every column except id is rewritten from the item, so an update replaces the whole
			// stored copy.
			UpdateQuery =
				@"UPDATE WorkDayPeriods_Historic SET
					idServer = @idServer,
					idLocal = @idLocal,
					workDayId = @workDayId,
					workPeriodType = @workPeriodType,
					startTime = @startTime,
					flexibleStartTime = @flexibleStartTime,
					endTime = @endTime,
					endTimeOccursNextDay = @endTimeOccursNextDay,
					optional = @optional,
					comments = @comments,
					HistoryInsertDate = @HistoryInsertDate
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM WorkDayPeriods_Historic
				WHERE id = @id";
		}

		protected override void AddInsertParams(WorkDayPeriodHistoric item, DbCommand cmd)
		{
			// Id is sent as a string parameter, while the other keys are sent as Int32.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			// Times are written as strings through TimeUtil.ToString, the form that Load parses
			// back with new Time(string).
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("FlexibleStartTime", DbType.String, TimeUtil.ToString(item.FlexibleStartTime));
			cmd.AddParameter("EndTime", DbType.String, TimeUtil.ToString(item.EndTime));
			cmd.AddParameter("EndTimeOccursNextDay", DbType.Boolean, item.EndTimeOccursNextDay);
			cmd.AddParameter("Optional", DbType.Boolean, item.Optional);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
			cmd.AddParameter("HistoryInsertDate", DbType.DateTime, item.HistoryInsertDate);
		}

		/// <summary>
		/// Uses the same parameters as the insert, since UpdateQuery also sets every column.
		/// </summary>
		protected override void AddUpdateParams(WorkDayPeriodHistoric item, DbCommand cmd)
		{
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
			cmd.AddParameter("HistoryInsertDate", DbType.DateTime, item.HistoryInsertDate);
		}

		protected override void AddDeleteParams(WorkDayPeriodHistoric item, DbCommand cmd)
		{
			// DeleteQuery needs only the id.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
