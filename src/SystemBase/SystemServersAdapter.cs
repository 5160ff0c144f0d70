/*
 * Maps SystemServer items to the SystemServers table: it holds the SQL for listing, fetching by
 * id, inserting, updating and deleting, and binds each write command's parameters from an item.
 * Both constructors call InitQueries, so the query text is set as soon as the adapter exists; the
 * parameterless one takes its database type and connection string from the global settings.
 */
using System;
using System.Data;
using Sellario;
using Sellario.Data;

namespace Sellario.SystemBase
{
	#region SystemServersAdapter

	public sealed class SystemServersAdapter: Sellario.DatabaseApp.Adapter<SystemServer>
	{
		#region Constructors
		
		public SystemServersAdapter(): base(Sellario.DatabaseApp.Global.DatabaseType, Sellario.DatabaseApp.Global.ConnectionString)
		{
			InitQueries();
		}
		
		public SystemServersAdapter(Sellario.Data.DatabaseType type, string connectionString): base(type, connectionString)
		{
			InitQueries();
		}
		
		#endregion Constructors

		public override SystemServer NewItem()
		{
			SystemServer res = new SystemServer();
			Initialize(res);
			return res;
		}
		
		/// <summary>
		/// Builds an item from the reader's current row, such as a row returned by SelectQuery or
		/// SelectByIdQuery.
		/// </summary>
		public override SystemServer NewItem(IDataReader reader)
		{
			return new SystemServer(reader);
		}

		private void Initialize(SystemServer item)
		{
		}
		
		private void InitQueries()
		{
			// Ordering by id gives listings a stable order.
			SelectQuery = @"SELECT 
					SystemServers.id,
					SystemServers.idDepartment,
					SystemServers.Description
				FROM
					SystemServers
				ORDER BY id";
				
			SelectByIdQuery = @"SELECT 
					SystemServers.id,
					SystemServers.idDepartment,
					SystemServers.Description
				FROM
					SystemServers
				WHERE    SystemServers.id = @id";

			// The id is written explicitly rather than generated, so the caller must set a unique
			// Id before inserting.
			InsertQuery = @"INSERT INTO SystemServers
				(
					id,
					idDepartment,
					Description
				) 
				VALUES 
				(
					@id,
					@idDepartment,
					@Description
				)";
				
			// Here id only picks the row to update and is never itself changed.
			UpdateQuery = @"UPDATE SystemServers SET
					idDepartment = @idDepartment,
					Description = @Description
				WHERE 
					id = @id";
					
			DeleteQuery = @"DELETE FROM SystemServers
				WHERE id = @id";
		}

		protected override void AddInsertParams(SystemServer item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("IdDepartment", DbType.Int32, item.IdDepartment);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}
		
		protected override void AddUpdateParams(SystemServer item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("IdDepartment", DbType.Int32, item.IdDepartment);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(SystemServer item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}

	#endregion SystemServersAdapter
}
