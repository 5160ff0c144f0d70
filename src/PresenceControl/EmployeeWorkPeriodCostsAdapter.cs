/*
 * Supplies the generic Adapter base with the SQL text and parameter binding for the
 * EmployeeWorkPeriodCosts table, where each row links an employee to a work period type and a
 * cost. Reads join the period type to add its description, new items get a server id and a local
 * id, and insert, update and delete bind values taken from the item. The parameterless constructor
 * takes the connection settings from Global.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;
using Sellario.Collections;
using Sellario.Data.Replication;
using Sellario;

namespace Sellario.PresenceControl
{
	public sealed class EmployeeWorkPeriodCostsAdapter : Adapter<EmployeeWorkPeriodCost>
	{
		public EmployeeWorkPeriodCostsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}
		public EmployeeWorkPeriodCostsAdapter(DatabaseType type, string connectionString)
			: base(type, connectionString)
		{
			InitQueries();
		}
		public override EmployeeWorkPeriodCost NewItem()
		{
			EmployeeWorkPeriodCost item = new EmployeeWorkPeriodCost();
			Initialize(item);
			return item;
		}
		public override EmployeeWorkPeriodCost NewItem(IDataReader reader)
		{
			return new EmployeeWorkPeriodCost(reader);
		}
		private void Initialize(EmployeeWorkPeriodCost item)
		{
			// The server id comes from the global configuration and the local id from a generator
			// keyed by the table name; Id itself is not set here.
			item.IdServer = Global.Config.IdServer; 
			item.IdLocal = IdGenerator.NewLocalId("EmployeeWorkPeriodCosts");
		}
		private void InitQueries()
		{
			// The list query has no literal WHERE clause: markers for employee and workPeriodType
			// each carry a condition instead, and the LEFT JOIN keeps cost rows whose period type
			// has no match, with WorkPeriodTypeDescription then null.
			this.SelectQuery = @"SELECT 
					EmployeeWorkPeriodCosts.id,
					EmployeeWorkPeriodCosts.idServer,
					EmployeeWorkPeriodCosts.idLocal,
					EmployeeWorkPeriodCosts.employee,
					EmployeeWorkPeriodCosts.workPeriodType,
					EmployeeWorkPeriodCosts.cost,
					WorkDayPeriodTypes.description AS WorkPeriodTypeDescription
				FROM
					EmployeeWorkPeriodCosts
						LEFT JOIN WorkDayPeriodTypes
							ON EmployeeWorkPeriodCosts.workPeriodType = WorkDayPeriodTypes.id
						
				<%= employee Condition='(EmployeeWorkPeriodCosts.employee = @employee)' %>
				<%= workPeriodType Condition='(EmployeeWorkPeriodCosts.workPeriodType = @workPeriodType)' %>";
			// This one filters on @id with a plain WHERE clause.
			this.SelectByIdQuery = @"SELECT 
					EmployeeWorkPeriodCosts.id,
					EmployeeWorkPeriodCosts.idServer,
					EmployeeWorkPeriodCosts.idLocal,
					EmployeeWorkPeriodCosts.employee,
					EmployeeWorkPeriodCosts.workPeriodType,
					EmployeeWorkPeriodCosts.cost,
					WorkDayPeriodTypes.description AS WorkPeriodTypeDescription
				FROM
					EmployeeWorkPeriodCosts
						LEFT JOIN WorkDayPeriodTypes
							ON EmployeeWorkPeriodCosts.workPeriodType = WorkDayPeriodTypes.id
						
				WHERE    EmployeeWorkPeriodCosts.id = @id";
			this.InsertQuery = @"INSERT INTO EmployeeWorkPeriodCosts
				(
					id,
					idServer,
					idLocal,
					employee,
					workPeriodType,
					cost
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@employee,
					@workPeriodType,
					@cost
				)";
			// Update rewrites idServer and idLocal from the item as well, so both must already
			// hold the values to keep.
			this.UpdateQuery = @"UPDATE EmployeeWorkPeriodCosts SET
					idServer = @idServer,
					idLocal = @idLocal,
					employee = @employee,
					workPeriodType = @workPeriodType,
					cost = @cost
				WHERE 
					id = @id";
			this.DeleteQuery = @"DELETE FROM EmployeeWorkPeriodCosts
				WHERE id = @id";
		}
		/// <summary>
		/// The id is bound as a string while idServer and idLocal are Int32, and update binds the
		/// same six values in the same order.
		/// </summary>
		protected override void AddInsertParams(EmployeeWorkPeriodCost item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Employee", DbType.String, item.Employee);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		}
		protected override void AddUpdateParams(EmployeeWorkPeriodCost item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Employee", DbType.String, item.Employee);
			cmd.AddParameter("WorkPeriodType", DbType.Int32, item.WorkPeriodType);
			cmd.AddParameter("Cost", DbType.Decimal, item.Cost);
		}
		/// <summary>
		/// Delete needs only the id, bound as a string as in insert and update.
		/// </summary>
		protected override void AddDeleteParams(EmployeeWorkPeriodCost item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
