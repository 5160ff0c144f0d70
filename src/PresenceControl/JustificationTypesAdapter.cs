/*
 * Maps JustificationType to the JustificationTypes table. It supplies the select, insert, update
 * and delete SQL and the parameters each command needs, and it gives new items an id from
 * IdGenerator.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda los tipos de ausencias justificadas.
	/// </summary>
	public sealed class JustificationTypesAdapter : Adapter<JustificationType>
	{
		public JustificationTypesAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public JustificationTypesAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override JustificationType NewItem()
		{
			JustificationType item = new JustificationType();
			Initialize(item);
			return item;
		}

		public override JustificationType NewItem(IDataReader reader)
		{
			return new JustificationType(reader);
		}

		private void Initialize(JustificationType item)
		{
			// The id is taken when the item is created, before any save, so the insert writes it
			// directly.
			item.Id = IdGenerator.NewId("JustificationTypes");
		}

		private void InitQueries()
		{
			// Each <%= name Condition='...' %> block pairs a parameter name with the WHERE
			// condition that uses it. Here a description pattern filters with LIKE, and the
			// results are sorted by description.
			SelectQuery =
				@"SELECT 
					JustificationTypes.id,
					JustificationTypes.description,
					JustificationTypes.productive
				FROM
					JustificationTypes
				<%= description Condition='(JustificationTypes.description LIKE @description)' %>

				ORDER BY description";

			SelectByIdQuery = 
				@"SELECT 
					JustificationTypes.id,
					JustificationTypes.description,
					JustificationTypes.productive
				FROM
					JustificationTypes
				WHERE    JustificationTypes.id = @id";

			InsertQuery =
				@"INSERT INTO JustificationTypes
				(
					id,
					description,
					productive
				) 
				VALUES 
				(
					@id,
					@description,
					@productive
				)";

			// The id is used only to find the row. Description and productive are the fields
			// rewritten.
			UpdateQuery =
				@"UPDATE JustificationTypes SET
					description = @description,
					productive = @productive
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM JustificationTypes
				WHERE id = @id";
		}

		/// <summary>
		/// Insert and update bind the same three values, while delete needs only Id.
		/// </summary>
		protected override void AddInsertParams(JustificationType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Productive", DbType.Boolean, item.Productive);
		}

		protected override void AddUpdateParams(JustificationType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Productive", DbType.Boolean, item.Productive);
		}

		protected override void AddDeleteParams(JustificationType item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
