/*
 * Maps RoleRight objects to the SecurityRoleRights table. Each row carries a role id, a right id,
 * a scope with detail and a denied flag. InitQueries, run by both constructors, stores the SQL for
 * select, select-by-id, insert, update and delete. The parameter overrides bind item fields to the
 * named parameters of those statements. NewItem() stamps fresh items with identifiers first, while
 * items read from an IDataReader come straight from the row.
 */
using System;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.SystemBase
{
	public sealed class RoleRightsAdapter : Sellario.DatabaseApp.Adapter<RoleRight>
	{
		public override RoleRight NewItem() { RoleRight item = new RoleRight(); Initialize(item); return item; }
		public override RoleRight NewItem(IDataReader reader) { return new RoleRight(reader); }

		/// <summary>
		/// A new item gets the configured server id plus a local id from IdGenerator keyed by the
		/// table name "SecurityRoleRights". The pairing appears meant to tell records from
		/// different servers apart. Loaded items skip this step.
		/// </summary>
		private void Initialize(RoleRight item)
		{
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("SecurityRoleRights");
		}
		private void InitQueries()
		{
			// Two independent optional filters, on roleId and rightId; results are ordered by
			// right id.
			this.SelectQuery =
			@"SELECT 
					SecurityRoleRights.id,
					SecurityRoleRights.idServer,
					SecurityRoleRights.idLocal,
					SecurityRoleRights.roleId,
					SecurityRoleRights.rightId,
					SecurityRoleRights.scope,
					SecurityRoleRights.scopeDetail,
					SecurityRoleRights.denied
				FROM
					SecurityRoleRights
				<%= roleId Condition='(SecurityRoleRights.roleId = @roleId)' %>
				<%= rightId Condition='(SecurityRoleRights.rightId = @rightId)' %>
				
				ORDER BY rightid";
			this.SelectByIdQuery =
			@"SELECT 
					SecurityRoleRights.id,
					SecurityRoleRights.idServer,
					SecurityRoleRights.idLocal,
					SecurityRoleRights.roleId,
					SecurityRoleRights.rightId,
					SecurityRoleRights.scope,
					SecurityRoleRights.scopeDetail,
					SecurityRoleRights.denied
				FROM
					SecurityRoleRights
				WHERE    SecurityRoleRights.id = @id";

			this.InsertQuery = 
			@"INSERT INTO SecurityRoleRights
				(
					id,
					idServer,
					idLocal,
					roleId,
					rightId,
					scope,
					scopeDetail,
					denied
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@roleId,
					@rightId,
					@scope,
					@scopeDetail,
					@denied
				)";

			// Every column except id is rewritten, including idServer and idLocal, so the item
			// must still hold its original values when saved.
			this.UpdateQuery = 
			@"UPDATE SecurityRoleRights SET
					idServer = @idServer,
					idLocal = @idLocal,
					roleId = @roleId,
					rightId = @rightId,
					scope = @scope,
					scopeDetail = @scopeDetail,
					denied = @denied
				WHERE 
					id = @id";

			this.DeleteQuery =
			@"DELETE FROM SecurityRoleRights
				WHERE id = @id";
		}
		protected override void AddInsertParams(RoleRight item, DbCommand cmd)
		{
			// Parameter types differ per column: Id, RoleId, Scope and ScopeDetail are strings,
			// IdServer, IdLocal and RightId are Int32, and Denied is Boolean.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("RoleId", DbType.String, item.RoleId);
			cmd.AddParameter("RightId", DbType.Int32, item.RightId);
			cmd.AddParameter("Scope", DbType.String, item.Scope);
			cmd.AddParameter("ScopeDetail", DbType.String, item.ScopeDetail);
			cmd.AddParameter("Denied", DbType.Boolean, item.Denied);
		}
		/// <summary>
		/// Same bindings as insert, because the update statement uses every column with id in its
		/// WHERE clause.
		/// </summary>
		protected override void AddUpdateParams(RoleRight item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("RoleId", DbType.String, item.RoleId);
			cmd.AddParameter("RightId", DbType.Int32, item.RightId);
			cmd.AddParameter("Scope", DbType.String, item.Scope);
			cmd.AddParameter("ScopeDetail", DbType.String, item.ScopeDetail);
			cmd.AddParameter("Denied", DbType.Boolean, item.Denied);
		}
		protected override void AddDeleteParams(RoleRight item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}

		public RoleRightsAdapter() : base(Global.DatabaseType, Global.ConnectionString) { this.InitQueries(); }
		public RoleRightsAdapter(DatabaseType type, string connectionString) : base(type, connectionString) { this.InitQueries(); }
	}
}
