/*
 * Maps Movement objects to the EmployeeMovements table for the Adapter<Movement> base. The
 * constructors store the SQL texts, the Add*Params overrides bind an item's values to them, and
 * NewItem either builds a fresh movement with defaults or reads one from a data row. Reads join
 * the employee, capture method, incidence type and movement type tables to carry names and
 * descriptions along. Writes touch only EmployeeMovements columns. Both constructors call
 * InitQueries after the base constructor, so the texts are in place before any load or save.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	public sealed class MovementsAdapter : Adapter<Movement>
	{
		/// <summary>
		/// Crea un objeto <see cref="Movement"/> con los valores por defecto 
		/// inicializados.
		/// </summary>
		/// <returns>Un nuevo objeto <see cref="Movement"/>.</returns>
		public override Movement NewItem()
		{
			// Defaults are applied only through this overload, and Id is not set here.
			// NewItem(reader) below takes every value from the row instead.
			Movement item = new Movement();
			Initialize(item);
			return item;
		}

		public override Movement NewItem(IDataReader reader)
		{
			// No Initialize call here, so server id, local id and InsertDate come from the stored
			// record rather than from this machine.
			return new Movement(reader);
		}
		
		private void Initialize(Movement item)
		{
			// A new movement is tagged with this server's id and a local sequence number from the
			// EmployeeMovements counter. It is stamped with the local clock at the minute it is
			// created, not when it is saved: the form shows and edits no seconds.
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("EmployeeMovements");
			// DateTime.Now is read once so the hour and minute come from the same instant.
			// Example: a movement created at 09:15:42 gets an InsertDate of 09:15:00 on that day.
			DateTime now = DateTime.Now;
			item.InsertDate = DateUtil.GetDate(now, now.Hour, now.Minute, 0);
		}

		private void InitQueries()
		{
			// The LEFT JOINs keep movements whose employee, capture method, incidence type or
			// movement type has no matching row; the joined name, picture and descriptions then
			// come back null. Each <%= %> marker names a filter and the SQL condition it carries
			// over its @parameter. The date bounds are inclusive on both ends, and employeeName is
			// compared with LIKE, so wildcards in its value take effect. Rows are ordered oldest
			// insertDate first.
			SelectQuery = 
				@"SELECT 
					EmployeeMovements.id,
					EmployeeMovements.idServer,
					EmployeeMovements.idLocal,
					EmployeeMovements.employeeId,
					EmployeeMovements.insertDate,
					EmployeeMovements.movementType,
					EmployeeMovements.captureMethod,
					EmployeeMovements.incidenceType,
					EmployeeMovements.comments,
					EmployeeMovements.deviceId,
					Employees.name AS employeeName,
					Employees.picture AS employeePicture,
					MovementCaptureMethods.description AS captureMethodDescription,
					IncidenceTypes.description AS IncidenceTypeDescription,
					MovementTypes.description AS MovementTypeDescription
				FROM
					EmployeeMovements
						LEFT JOIN Employees
							ON EmployeeMovements.employeeId = Employees.id
						LEFT JOIN MovementCaptureMethods
							ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						LEFT JOIN IncidenceTypes
							ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						LEFT JOIN MovementTypes
							ON EmployeeMovements.movementType = MovementTypes.id
						
				<%= employeeId Condition='(EmployeeMovements.employeeId = @employeeId)' %>
				<%= insertDateMin Condition='(EmployeeMovements.insertDate >= @insertDateMin)' %>
				<%= insertDateMax Condition='(EmployeeMovements.insertDate <= @insertDateMax)' %>
				<%= movementType Condition='(EmployeeMovements.movementType = @movementType)' %>
				<%= captureMethod Condition='(EmployeeMovements.captureMethod = @captureMethod)' %>
				<%= incidenceType Condition='(EmployeeMovements.incidenceType = @incidenceType)' %>
				<%= deviceId Condition='(EmployeeMovements.deviceId = @deviceId)' %>
				<%= employeeName Condition='(Employees.name LIKE @employeeName)' %>
				
				ORDER BY insertDate ASC";

			// Selects the same columns as SelectQuery, so a row from either query has the same
			// shape.
			SelectByIdQuery = 
				@"SELECT 
					EmployeeMovements.id,
					EmployeeMovements.idServer,
					EmployeeMovements.idLocal,
					EmployeeMovements.employeeId,
					EmployeeMovements.insertDate,
					EmployeeMovements.movementType,
					EmployeeMovements.captureMethod,
					EmployeeMovements.incidenceType,
					EmployeeMovements.comments,
					EmployeeMovements.deviceId,
					Employees.name AS employeeName,
					Employees.picture AS employeePicture,
					MovementCaptureMethods.description AS captureMethodDescription,
					IncidenceTypes.description AS IncidenceTypeDescription,
					MovementTypes.description AS MovementTypeDescription
				FROM
					EmployeeMovements
						LEFT JOIN Employees
							ON EmployeeMovements.employeeId = Employees.id
						LEFT JOIN MovementCaptureMethods
							ON EmployeeMovements.captureMethod = MovementCaptureMethods.id
						LEFT JOIN IncidenceTypes
							ON EmployeeMovements.IncidenceType = IncidenceTypes.id
						LEFT JOIN MovementTypes
							ON EmployeeMovements.movementType = MovementTypes.id
						
				WHERE    EmployeeMovements.id = @id";

			// Only EmployeeMovements columns are written. The joined name, picture and description
			// values exist only on reads.
			InsertQuery =
				@"INSERT INTO EmployeeMovements
				(
					id,
					idServer,
					idLocal,
					employeeId,
					insertDate,
					movementType,
					captureMethod,
					incidenceType,
					comments,
					deviceId
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@employeeId,
					@insertDate,
					@movementType,
					@captureMethod,
					@incidenceType,
					@comments,
					@deviceId
				)";

			// Overwrites every column except id, which only selects the row to change.
			UpdateQuery =
				@"UPDATE EmployeeMovements SET
					idServer = @idServer,
					idLocal = @idLocal,
					employeeId = @employeeId,
					insertDate = @insertDate,
					movementType = @movementType,
					captureMethod = @captureMethod,
					incidenceType = @incidenceType,
					comments = @comments,
					deviceId = @deviceId
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM EmployeeMovements
				WHERE id = @id";
		}
		protected override void AddInsertParams(Movement item, Sellario.Data.DbCommand cmd)
		{
			// Insert and update bind the same ten values. Id and EmployeeId go as strings, and the
			// server id, local id, lookup codes and device id go as 32-bit integers.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("EmployeeId", DbType.String, item.EmployeeId);
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);
			cmd.AddParameter("MovementType", DbType.Int32, item.MovementType);
			cmd.AddParameter("CaptureMethod", DbType.Int32, item.CaptureMethod);
			cmd.AddParameter("IncidenceType", DbType.Int32, item.IncidenceType);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
			cmd.AddParameter("DeviceId", DbType.Int32, item.DeviceId);
		}

		protected override void AddUpdateParams(Movement item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("EmployeeId", DbType.String, item.EmployeeId);
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);
			cmd.AddParameter("MovementType", DbType.Int32, item.MovementType);
			cmd.AddParameter("CaptureMethod", DbType.Int32, item.CaptureMethod);
			cmd.AddParameter("IncidenceType", DbType.Int32, item.IncidenceType);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
			cmd.AddParameter("DeviceId", DbType.Int32, item.DeviceId);
		}

		protected override void AddDeleteParams(Movement item, Sellario.Data.DbCommand cmd)
		{
			// Deleting needs only the key.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
		
		/// <summary>
		/// Takes the database type and connection string from Global; the second constructor lets a
		/// caller target another database.
		/// </summary>
		public MovementsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public MovementsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}
	}
}
