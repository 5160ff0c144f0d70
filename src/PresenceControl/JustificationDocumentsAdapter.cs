/*
 * Maps JustificationDocument entities to the JustificationDocuments table for the generic Adapter
 * base. It supplies the select, insert, update and delete SQL and binds each entity's fields as
 * command parameters. Both constructors call InitQueries after the base constructor, so the query
 * texts are in place before any load or save. NewItem() gives a new entity a local id and the
 * configured server id, while NewItem(reader) builds one from a database row without those
 * defaults.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class JustificationDocumentsAdapter : Adapter<JustificationDocument>
	{
		public override JustificationDocument NewItem()
		{
			JustificationDocument item = new JustificationDocument();
			Initialize(item);
			return item;
		}

		public override JustificationDocument NewItem(IDataReader reader)
		{
			return new JustificationDocument(reader);
		}

		/// <summary>
		/// Configura los valores por defecto.
		/// </summary>
		private void Initialize(JustificationDocument item)
		{
			// The local id comes from IdGenerator, keyed by the table name, and the server id
			// comes from global configuration. Id itself is not assigned here.
			item.IdLocal = IdGenerator.NewLocalId("JustificationDocuments");
			item.IdServer = Global.Config.IdServer;
		}

        private void InitQueries()
        {
            // Each <%= ... %> block pairs a parameter name with a WHERE condition, giving optional
            // filters by id and by justification.
            SelectQuery = @"SELECT 
					JustificationDocuments.id,
					JustificationDocuments.idServer,
					JustificationDocuments.idLocal,
					JustificationDocuments.justification,
					JustificationDocuments.path,
					JustificationDocuments.description
				FROM
					JustificationDocuments
				<%= id Condition='(JustificationDocuments.id = @id)' %>
				<%= justification Condition='(JustificationDocuments.justification = @justification)' %>";

            SelectByIdQuery =  @"SELECT 
					JustificationDocuments.id,
					JustificationDocuments.idServer,
					JustificationDocuments.idLocal,
					JustificationDocuments.justification,
					JustificationDocuments.path,
					JustificationDocuments.description
				FROM
					JustificationDocuments
				WHERE    JustificationDocuments.id = @id";

            InsertQuery = @"INSERT INTO JustificationDocuments
				(
					id,
					idServer,
					idLocal,
					justification,
					path,
					description
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@justification,
					@path,
					@description
				)";

            UpdateQuery =  @"UPDATE JustificationDocuments SET
					idServer = @idServer,
					idLocal = @idLocal,
					justification = @justification,
					path = @path,
					description = @description
				WHERE 
					id = @id";

            DeleteQuery =  @"DELETE FROM JustificationDocuments
				WHERE id = @id";
        }

        
		protected override void AddInsertParams(JustificationDocument item, DbCommand cmd)
		{
            // Insert and update bind the same six values: Id and the text fields as strings,
            // IdServer and IdLocal as 32-bit integers. Delete needs only Id.
            cmd.AddParameter("Id", DbType.String, item.Id);
            cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
            cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
            cmd.AddParameter("Justification", DbType.String, item.Justification);
            cmd.AddParameter("Path", DbType.String, item.Path);
            cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(JustificationDocument item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.String, item.Id);
            cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
            cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
            cmd.AddParameter("Justification", DbType.String, item.Justification);
            cmd.AddParameter("Path", DbType.String, item.Path);
            cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(JustificationDocument item, DbCommand cmd)
		{
            cmd.AddParameter("Id", DbType.String, item.Id);
		}

        /// <summary>
        /// The parameterless constructor uses the application-wide database type and connection
        /// string. The other constructor lets a caller point the adapter at a different database.
        /// </summary>
        public JustificationDocumentsAdapter() 
            : base(Global.DatabaseType, Global.ConnectionString)
        {
            InitQueries();
        }

        public JustificationDocumentsAdapter(DatabaseType type, 
            string connectionString)
            :base(type,connectionString)
        {
            InitQueries();
        }
	}
}
