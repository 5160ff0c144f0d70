/*
 * Maps WorkCalendarLayer entities to the WorkCalendarLayers table for the base Adapter by
 * supplying SQL and parameter binding. Each row holds caledarId, layerIndex and layerCalendarId.
 * Reads also return the description of the WorkCalendars row matched by caledarId. New items get
 * the configured server id and a local id, and both constructors load the queries.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class WorkCalendarLayersAdapter : Adapter<WorkCalendarLayer>
	{
		public override WorkCalendarLayer NewItem()
		{
			WorkCalendarLayer item = new WorkCalendarLayer();
			Initialize(item);
			return item;
		}

		public override WorkCalendarLayer NewItem(IDataReader reader)
		{
			return new WorkCalendarLayer(reader);
		}

		/// <summary>
		/// Configura los valores por defecto.
		/// </summary>
		private void Initialize(WorkCalendarLayer item)
		{
			// Sets the server id from global configuration and the local id from IdGenerator,
			// keyed by the table name. Id is left unchanged.
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("WorkCalendarLayers");
					}

        private void InitQueries()
        {
            // The LEFT JOIN keeps layers whose caledarId has no match in WorkCalendars, and then
            // calendarDescription comes back null. Results can be filtered by id, caledarId or
            // layerCalendarId and are ordered by layerIndex, so a calendar's layers come back in
            // index order.
            SelectQuery = @"SELECT 
					WorkCalendarLayers.id,
					WorkCalendarLayers.idServer,
					WorkCalendarLayers.idLocal,
					WorkCalendarLayers.caledarId,
					WorkCalendarLayers.layerIndex,
					WorkCalendarLayers.layerCalendarId,
					WorkCalendars.description AS calendarDescription
				FROM
					WorkCalendarLayers
						LEFT JOIN WorkCalendars
							ON WorkCalendarLayers.caledarId = WorkCalendars.id
						
				<%= id Condition='(WorkCalendarLayers.id = @id)' %>
				<%= caledarId Condition='(WorkCalendarLayers.caledarId = @caledarId)' %>
				<%= layerCalendarId Condition='(WorkCalendarLayers.layerCalendarId = @layerCalendarId)' %>
				
				ORDER BY layerIndex";

            SelectByIdQuery =  @"SELECT 
					WorkCalendarLayers.id,
					WorkCalendarLayers.idServer,
					WorkCalendarLayers.idLocal,
					WorkCalendarLayers.caledarId,
					WorkCalendarLayers.layerIndex,
					WorkCalendarLayers.layerCalendarId,
					WorkCalendars.description AS calendarDescription
				FROM
					WorkCalendarLayers
						LEFT JOIN WorkCalendars
							ON WorkCalendarLayers.caledarId = WorkCalendars.id
						
				WHERE    WorkCalendarLayers.id = @id";

            // calendarDescription is never written, because it exists only as a joined column on
            // reads.
            InsertQuery = @"INSERT INTO WorkCalendarLayers
				(
					id,
					idServer,
					idLocal,
					caledarId,
					layerIndex,
					layerCalendarId
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@caledarId,
					@layerIndex,
					@layerCalendarId
				)";

            UpdateQuery =  @"UPDATE WorkCalendarLayers SET
					idServer = @idServer,
					idLocal = @idLocal,
					caledarId = @caledarId,
					layerIndex = @layerIndex,
					layerCalendarId = @layerCalendarId
				WHERE 
					id = @id";

            DeleteQuery =  @"DELETE FROM WorkCalendarLayers
				WHERE id = @id";
        }

        
		protected override void AddInsertParams(WorkCalendarLayer item, DbCommand cmd)
		{
            // Id, CaledarId and LayerCalendarId are bound as strings, and IdServer, IdLocal and
            // LayerIndex as 32-bit integers. Update binds the same six values, and delete binds
            // only Id.
            cmd.AddParameter("Id", DbType.String, item.Id);
            cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
            cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
            cmd.AddParameter("CaledarId", DbType.String, item.CaledarId);
            cmd.AddParameter("LayerIndex", DbType.Int32, item.LayerIndex);
            cmd.AddParameter("LayerCalendarId", DbType.String, item.LayerCalendarId);
		}

		protected override void AddUpdateParams(WorkCalendarLayer item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.String, item.Id);
            cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
            cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
            cmd.AddParameter("CaledarId", DbType.String, item.CaledarId);
            cmd.AddParameter("LayerIndex", DbType.Int32, item.LayerIndex);
            cmd.AddParameter("LayerCalendarId", DbType.String, item.LayerCalendarId);
		}

		protected override void AddDeleteParams(WorkCalendarLayer item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.String, item.Id);
		}

        /// <summary>
        /// Uses the global database type and connection string. The second constructor takes both
        /// explicitly.
        /// </summary>
        public WorkCalendarLayersAdapter()
            : base(Global.DatabaseType, Global.ConnectionString)
        {
            InitQueries();
        }

        public WorkCalendarLayersAdapter(DatabaseType type, 
            string connectionString)
            :base(type,connectionString)
        {
            InitQueries();
        }

    }
}
