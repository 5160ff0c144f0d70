/*
 * Maps IncidenceHistoric entities to the Incidences_Historic table for the generic Adapter base.
 * It supplies select, insert, update and delete SQL, binds entity fields to parameters, and
 * creates blank or reader-loaded instances. Both constructors call InitQueries, so the query texts
 * are set as soon as the adapter exists. Start times are written as strings produced by TimeUtil.
 */
namespace Sellario.PresenceControl
{
	using System;
	using System.Data;	

	using Sellario.Data;
	using Sellario.DatabaseApp;

	public sealed class IncidencesHistoricAdapter : Adapter<IncidenceHistoric>
	{
		public override IncidenceHistoric NewItem() {
			IncidenceHistoric item = new IncidenceHistoric();
			Initialize(item);
				return item;
		}

		public override IncidenceHistoric NewItem(IDataReader reader) {
			return new IncidenceHistoric(reader);
		}

		private void Initialize(IncidenceHistoric item) {
			item.IdServer = Global.Config.IdServer;
			// Only the server id and local id are set here; no user is recorded, and
			// HistoryInsertDate keeps whatever the new entity holds until the caller assigns it.
			item.IdLocal = IdGenerator.NewLocalId("Incidences_Historic");
		}

		private void InitQueries() {
			// There is no ORDER BY, so row order is left to the database. The Min and Max markers
			// bound HistoryInsertDate inclusively, with >= and <=, and workDayId matches exactly.
			SelectQuery = @"SELECT 
					Incidences_Historic.id,
					Incidences_Historic.idServer,
					Incidences_Historic.idLocal,
					Incidences_Historic.workDayId,
					Incidences_Historic.incidenceType,
					Incidences_Historic.startTime,
					Incidences_Historic.flexibleStartTime,
					Incidences_Historic.minutes,
					Incidences_Historic.mandatory,
					Incidences_Historic.flexible,
					Incidences_Historic.comments,
					Incidences_Historic.HistoryInsertDate
				FROM
					Incidences_Historic
				<%= workDayId Condition='(Incidences_Historic.workDayId = @workDayId)' %>
				<%= HistoryInsertDateMin Condition='(Incidences_Historic.HistoryInsertDate >= @HistoryInsertDateMin)' %>
				<%= HistoryInsertDateMax Condition='(Incidences_Historic.HistoryInsertDate <= @HistoryInsertDateMax)' %>";	
			
			// Same column list as SelectQuery, restricted to one id.
			SelectByIdQuery = @"SELECT 
					Incidences_Historic.id,
					Incidences_Historic.idServer,
					Incidences_Historic.idLocal,
					Incidences_Historic.workDayId,
					Incidences_Historic.incidenceType,
					Incidences_Historic.startTime,
					Incidences_Historic.flexibleStartTime,
					Incidences_Historic.minutes,
					Incidences_Historic.mandatory,
					Incidences_Historic.flexible,
					Incidences_Historic.comments,
					Incidences_Historic.HistoryInsertDate
				FROM
					Incidences_Historic
				WHERE    Incidences_Historic.id = @id";
			
			// Inserts all twelve columns, with id taken from the entity rather than generated.
			InsertQuery = @"INSERT INTO Incidences_Historic
				(
					id,
					idServer,
					idLocal,
					workDayId,
					incidenceType,
					startTime,
					flexibleStartTime,
					minutes,
					mandatory,
					flexible,
					comments,
					HistoryInsertDate
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@workDayId,
					@incidenceType,
					@startTime,
					@flexibleStartTime,
					@minutes,
					@mandatory,
					@flexible,
					@comments,
					@HistoryInsertDate
				)";
			
			UpdateQuery = @"UPDATE Incidences_Historic SET
					idServer = @idServer,
					idLocal = @idLocal,
					workDayId = @workDayId,
					incidenceType = @incidenceType,
					startTime = @startTime,
					flexibleStartTime = @flexibleStartTime,
					minutes = @minutes,
					mandatory = @mandatory,
					flexible = @flexible,
					comments = @comments,
					HistoryInsertDate = @HistoryInsertDate
				WHERE 
					id = @id";
			
			DeleteQuery = @"DELETE FROM Incidences_Historic
				WHERE id = @id";
		}

		protected override void AddInsertParams(IncidenceHistoric item, DbCommand cmd) {
			cmd.AddParameter("Id", DbType.String, item.Id);			
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);			
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);			
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);			
			cmd.AddParameter("IncidenceType", DbType.Int32, item.IncidenceType);			
			// Both times pass through TimeUtil.ToString, so the time columns receive text rather
			// than time values.
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));			
			cmd.AddParameter("FlexibleStartTime", DbType.String, TimeUtil.ToString(item.FlexibleStartTime));			
			cmd.AddParameter("Minutes", DbType.Int32, item.Minutes);			
			cmd.AddParameter("Mandatory", DbType.Boolean, item.Mandatory);			
			cmd.AddParameter("Flexible", DbType.Boolean, item.Flexible);			
			cmd.AddParameter("Comments", DbType.String, item.Comments);			
			cmd.AddParameter("HistoryInsertDate", DbType.DateTime, item.HistoryInsertDate);			
		}

		/// <summary>
		/// Same bindings as AddInsertParams; UpdateQuery overwrites every column but id, including
		/// HistoryInsertDate.
		/// </summary>
		protected override void AddUpdateParams(IncidenceHistoric item, DbCommand cmd) {
			cmd.AddParameter("Id", DbType.String, item.Id);			
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);			
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);			
			cmd.AddParameter("WorkDayId", DbType.Int32, item.WorkDayId);			
			cmd.AddParameter("IncidenceType", DbType.Int32, item.IncidenceType);			
			cmd.AddParameter("StartTime", DbType.String, TimeUtil.ToString(item.StartTime));			
			cmd.AddParameter("FlexibleStartTime", DbType.String, TimeUtil.ToString(item.FlexibleStartTime));			
			cmd.AddParameter("Minutes", DbType.Int32, item.Minutes);			
			cmd.AddParameter("Mandatory", DbType.Boolean, item.Mandatory);			
			cmd.AddParameter("Flexible", DbType.Boolean, item.Flexible);			
			cmd.AddParameter("Comments", DbType.String, item.Comments);			
			cmd.AddParameter("HistoryInsertDate", DbType.DateTime, item.HistoryInsertDate);			
		}		
			
		/// <summary>
		/// DeleteQuery needs only the id.
		/// </summary>
		protected override void AddDeleteParams(IncidenceHistoric item, DbCommand cmd) {			
			cmd.AddParameter("Id", DbType.String, item.Id);			
		}
		
		public IncidencesHistoricAdapter()
			: base(Global.DatabaseType, Global.ConnectionString) {

			InitQueries();
		}

	/// <summary>
	/// Lets callers use another database than the global one; the queries are initialized the same
	/// way.
	/// </summary>
	public IncidencesHistoricAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
	{
		InitQueries();
	}
	}
}
