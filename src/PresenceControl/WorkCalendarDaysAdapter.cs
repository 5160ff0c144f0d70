/*
 * Builds, reads and writes WorkCalendarDays rows through the generic Adapter base. The
 * constructors install the five SQL texts on each instance. NewItem creates a day stamped with
 * this server's id and a fresh local id. The Add*Params methods bind an item's values to the
 * commands that the base runs. A day is either a single date or, when periodicMode is set, a
 * repeating entry that starts at date and may stop at endDate, and the select query allows for
 * this when it filters by a date range.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda los días de los calendarios.
	/// </summary>
	public sealed class WorkCalendarDaysAdapter : Adapter<WorkCalendarDay>
	{
		/// <summary>
		/// Uses the application's global database type and connection string; the other constructor
		/// targets any database, and both must call InitQueries because the queries are held on the
		/// instance.
		/// </summary>
		public WorkCalendarDaysAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public WorkCalendarDaysAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override WorkCalendarDay NewItem()
		{
			WorkCalendarDay item = new WorkCalendarDay();
			Initialize(item);
			return item;
		}

		/// <summary>
		/// Rows read from the database keep their stored ids, so Initialize is not called here.
		/// </summary>
		public override WorkCalendarDay NewItem(IDataReader reader)
		{
			return new WorkCalendarDay(reader);
		}

		private void Initialize(WorkCalendarDay item)
		{
			item.IdServer = Global.Config.IdServer;
			// Local ids are drawn from the sequence kept under the table name.
			item.IdLocal = IdGenerator.NewLocalId("WorkCalendarDays");
		}

		private void InitQueries()
		{
			// Each <%= %> block is keyed by a parameter name passed to Fill, as
			// WorkCalendarsDb.FillDays passes caledarId, dateMax and dateMin. The dateMin block
			// also admits a periodic row that started before the period if it has no end date or
			// ends on or after dateMin, so a repeating day begun long before still reaches the
			// period. The dateMax block keeps out any row that starts after the period.
			SelectQuery =
				@"SELECT 
					WorkCalendarDays.id,
					WorkCalendarDays.idServer,
					WorkCalendarDays.idLocal,
					WorkCalendarDays.caledarId,
					WorkCalendarDays.date,
					WorkCalendarDays.endDate,
					WorkCalendarDays.workDayId,
					WorkCalendarDays.periodicMode,
					WorkCalendarDays.alternatingActiveDays,
					WorkCalendarDays.alternatingPauseDays,
					WorkCalendarDays.dayToMakeEmpty
				FROM
					WorkCalendarDays
				<%= caledarId Condition='(WorkCalendarDays.caledarId = @caledarId)' %>
				<%= dateMax Condition='(WorkCalendarDays.date <= @dateMax)' %>
				<%= dateMin Condition='(WorkCalendarDays.date >= @dateMin OR (WorkCalendarDays.periodicMode IS NOT NULL AND (WorkCalendarDays.endDate IS NULL OR WorkCalendarDays.endDate >= @dateMin)))' %>

				ORDER BY date";

			SelectByIdQuery = 
				@"SELECT 
					WorkCalendarDays.id,
					WorkCalendarDays.idServer,
					WorkCalendarDays.idLocal,
					WorkCalendarDays.caledarId,
					WorkCalendarDays.date,
					WorkCalendarDays.endDate,
					WorkCalendarDays.workDayId,
					WorkCalendarDays.periodicMode,
					WorkCalendarDays.alternatingActiveDays,
					WorkCalendarDays.alternatingPauseDays,
					WorkCalendarDays.dayToMakeEmpty
				FROM
					WorkCalendarDays
				WHERE    WorkCalendarDays.id = @id";

			InsertQuery =
				@"INSERT INTO WorkCalendarDays
				(
					id,
					idServer,
					idLocal,
					caledarId,
					date,
					endDate,
					workDayId,
					periodicMode,
					alternatingActiveDays,
					alternatingPauseDays,
					dayToMakeEmpty
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@caledarId,
					@date,
					@endDate,
					@workDayId,
					@periodicMode,
					@alternatingActiveDays,
					@alternatingPauseDays,
					@dayToMakeEmpty
				)";

			UpdateQuery =
				@"UPDATE WorkCalendarDays SET
					idServer = @idServer,
					idLocal = @idLocal,
					caledarId = @caledarId,
					date = @date,
					endDate = @endDate,
					workDayId = @workDayId,
					periodicMode = @periodicMode,
					alternatingActiveDays = @alternatingActiveDays,
					alternatingPauseDays = @alternatingPauseDays,
					dayToMakeEmpty = @dayToMakeEmpty
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM WorkCalendarDays
				WHERE id = @id";
		}

		/// <summary>
		/// Insert and update bind the same eleven values; delete binds only Id.
		/// </summary>
		protected override void AddInsertParams(WorkCalendarDay item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("CaledarId", DbType.String, item.CaledarId);
			cmd.AddParameter("Date", DbType.DateTime, item.Date);
			cmd.AddParameter("EndDate", DbType.DateTime, item.EndDate);
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);
			cmd.AddParameter("PeriodicMode", DbType.Int32, item.PeriodicMode);
			cmd.AddParameter("AlternatingActiveDays", DbType.Int32, item.AlternatingActiveDays);
			cmd.AddParameter("AlternatingPauseDays", DbType.Int32, item.AlternatingPauseDays);
			cmd.AddParameter("DayToMakeEmpty", DbType.String, item.DayToMakeEmpty);
		}

		protected override void AddUpdateParams(WorkCalendarDay item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("CaledarId", DbType.String, item.CaledarId);
			cmd.AddParameter("Date", DbType.DateTime, item.Date);
			cmd.AddParameter("EndDate", DbType.DateTime, item.EndDate);
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);
			cmd.AddParameter("PeriodicMode", DbType.Int32, item.PeriodicMode);
			cmd.AddParameter("AlternatingActiveDays", DbType.Int32, item.AlternatingActiveDays);
			cmd.AddParameter("AlternatingPauseDays", DbType.Int32, item.AlternatingPauseDays);
			cmd.AddParameter("DayToMakeEmpty", DbType.String, item.DayToMakeEmpty);
		}

		protected override void AddDeleteParams(WorkCalendarDay item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
