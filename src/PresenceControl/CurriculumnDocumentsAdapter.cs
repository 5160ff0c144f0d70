/*
 * Reads and writes rows of CurriculumnDocuments through the base Adapter. InitQueries sets the SQL
 * text, and the Add*Params overrides bind the entity's properties to the named parameters of the
 * insert, update and delete statements. NewItem without a reader stamps a new document with the
 * configured server id and a fresh local id. NewItem with a reader builds a document from an
 * existing row.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda los documentos de los curriculums.
	/// </summary>
	public sealed class CurriculumnDocumentsAdapter : Adapter<CurriculumnDocument>
	{
		public CurriculumnDocumentsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public CurriculumnDocumentsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override CurriculumnDocument NewItem()
		{
			CurriculumnDocument item = new CurriculumnDocument();
			Initialize(item);
			return item;
		}

		public override CurriculumnDocument NewItem(IDataReader reader)
		{
			return new CurriculumnDocument(reader);
		}

		private void Initialize(CurriculumnDocument item)
		{
			item.IdServer = Global.Config.IdServer;
			// The local id is requested from IdGenerator under the key "CurriculumnDocuments".
			item.IdLocal = IdGenerator.NewLocalId("CurriculumnDocuments");
		}

		private void InitQueries()
		{
			// The <%= curriculumn Condition=... %> block ties the @curriculumn parameter to a
			// filter on the owning curriculum. The detail form passes "curriculumn" and the
			// curriculum id to Fill, so it lists the documents of one curriculum, ordered by
			// description.
			SelectQuery =
				@"SELECT 
					CurriculumnDocuments.id,
					CurriculumnDocuments.idServer,
					CurriculumnDocuments.idLocal,
					CurriculumnDocuments.curriculumn,
					CurriculumnDocuments.path,
					CurriculumnDocuments.description
				FROM
					CurriculumnDocuments
				<%= curriculumn Condition='(CurriculumnDocuments.curriculumn = @curriculumn)' %>

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					CurriculumnDocuments.id,
					CurriculumnDocuments.idServer,
					CurriculumnDocuments.idLocal,
					CurriculumnDocuments.curriculumn,
					CurriculumnDocuments.path,
					CurriculumnDocuments.description
				FROM
					CurriculumnDocuments
				WHERE    CurriculumnDocuments.id = @id";

			InsertQuery =
				@"INSERT INTO CurriculumnDocuments
				(
					id,
					idServer,
					idLocal,
					curriculumn,
					path,
					description
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@curriculumn,
					@path,
					@description
				)";

			UpdateQuery =
				@"UPDATE CurriculumnDocuments SET
					idServer = @idServer,
					idLocal = @idLocal,
					curriculumn = @curriculumn,
					path = @path,
					description = @description
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM CurriculumnDocuments
				WHERE id = @id";
		}

		protected override void AddInsertParams(CurriculumnDocument item, DbCommand cmd)
		{
			// Id is bound as a string, like the curriculumn key. IdServer and IdLocal are bound as
			// Int32.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Curriculumn", DbType.String, item.Curriculumn);
			cmd.AddParameter("Path", DbType.String, item.Path);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(CurriculumnDocument item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Curriculumn", DbType.String, item.Curriculumn);
			cmd.AddParameter("Path", DbType.String, item.Path);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(CurriculumnDocument item, DbCommand cmd)
		{
			// The delete needs only the key, matching the single @id in DeleteQuery.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
