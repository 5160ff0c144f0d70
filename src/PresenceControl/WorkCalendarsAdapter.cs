/*
 * Reads and writes WorkCalendars rows through the generic Adapter base and extends each save to
 * the calendar's children. After the base writes a calendar, OnItemUpdated either removes the
 * calendar with all its days and layers or saves its Days and Layers lists. Both paths run on the
 * same connection and transaction as the calendar, so a calendar and its children are stored
 * together.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda los calendarios con sus días y sus capas.
	/// </summary>
	public sealed class WorkCalendarsAdapter : Adapter<WorkCalendar>
	{
		public WorkCalendarsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public WorkCalendarsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override WorkCalendar NewItem()
		{
			WorkCalendar item = new WorkCalendar();
			Initialize(item);
			return item;
		}

		public override WorkCalendar NewItem(IDataReader reader)
		{
			return new WorkCalendar(reader);
		}

		/// <summary>
		/// New calendars get this server's id and the next local id from the sequence named after
		/// the table; rows read from the database keep their own.
		/// </summary>
		private void Initialize(WorkCalendar item)
		{
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("WorkCalendars");
		}

		private void InitQueries()
		{
			// The only filter is isEmployeeCalendar; the list of generic calendars passes false to
			// leave employee calendars out.
			SelectQuery =
				@"SELECT 
					WorkCalendars.id,
					WorkCalendars.idServer,
					WorkCalendars.idLocal,
					WorkCalendars.description,
					WorkCalendars.isEmployeeCalendar
				FROM
					WorkCalendars
				<%= isEmployeeCalendar Condition='(WorkCalendars.isEmployeeCalendar = @isEmployeeCalendar)' %>

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					WorkCalendars.id,
					WorkCalendars.idServer,
					WorkCalendars.idLocal,
					WorkCalendars.description,
					WorkCalendars.isEmployeeCalendar
				FROM
					WorkCalendars
				WHERE    WorkCalendars.id = @id";

			InsertQuery =
				@"INSERT INTO WorkCalendars
				(
					id,
					idServer,
					idLocal,
					description,
					isEmployeeCalendar
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@description,
					@isEmployeeCalendar
				)";

			UpdateQuery =
				@"UPDATE WorkCalendars SET
					idServer = @idServer,
					idLocal = @idLocal,
					description = @description,
					isEmployeeCalendar = @isEmployeeCalendar
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM WorkCalendars
				WHERE id = @id";
		}

		/// <summary>
		/// Insert and update bind the same five values; delete binds only Id.
		/// </summary>
		protected override void AddInsertParams(WorkCalendar item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("IsEmployeeCalendar", DbType.Boolean, item.IsEmployeeCalendar);
		}

		protected override void AddUpdateParams(WorkCalendar item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("IsEmployeeCalendar", DbType.Boolean, item.IsEmployeeCalendar);
		}

		protected override void AddDeleteParams(WorkCalendar item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}

		/// <summary>
		/// The days and layers are saved in the calendar's transaction; deleting the calendar deletes them.
		/// </summary>
		protected override void OnItemUpdated(WorkCalendar item, IDbConnection conn, IDbTransaction trans)
		{
			// A deleted calendar goes through WorkCalendarsDb.Delete, which removes its day and
			// layer rows before the calendar row; returning skips saving Days and Layers, whose
			// rows are already gone.
			if (item.DbStatus == EntityDbStatus.Deleted)
			{
				WorkCalendarsDb.Delete(item.Id, conn, trans);
				return;
			}

			// Days are saved before layers, both inside the calendar's transaction.
			WorkCalendarDaysDb.Update(item.Days, conn, trans);
			WorkCalendarLayersDb.Update(item.Layers, conn, trans);
		}
	}
}
