/*
 * Maps Justification to the Justifications table. Reads join Employees and JustificationTypes to
 * fill the employee and type names, and the select offers optional filters by employee, type, name
 * pattern, date bounds and employee activity. Writes carry the server and local id parts. After
 * each item is written, OnItemUpdated repoints its documents or marks them deleted, then saves
 * them through a second adapter on the same connection and transaction.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Lee y guarda las ausencias justificadas de los empleados con sus documentos.
	/// </summary>
	public sealed class JustificationsAdapter : Adapter<Justification>
	{
		public JustificationsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public JustificationsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		public override Justification NewItem()
		{
			Justification item = new Justification();
			Initialize(item);
			return item;
		}

		public override Justification NewItem(IDataReader reader)
		{
			return new Justification(reader);
		}

		private void Initialize(Justification item)
		{
			// New items take IdServer from the configuration and IdLocal from IdGenerator keyed by
			// Justifications.
			item.IdServer = Global.Config.IdServer;
			item.IdLocal = IdGenerator.NewLocalId("Justifications");
		}

		private void InitQueries()
		{
			// The LEFT JOINs keep justifications whose employee or type has no matching row, and
			// their EmployeeName or TypeDescription then reads as null. The date bounds combine:
			// startDateMin D1 with endDateMax D2 selects only absences that begin on or after D1
			// and end on or before D2. Results come ordered by startDate.
			SelectQuery =
				@"SELECT 
					Justifications.id,
					Justifications.idServer,
					Justifications.idLocal,
					Justifications.employee,
					Justifications.justificationType,
					Justifications.startDate,
					Justifications.endDate,
					Justifications.description,
					Employees.name AS EmployeeName,
					JustificationTypes.description AS TypeDescription
				FROM
					Justifications
						LEFT JOIN Employees
							ON Justifications.employee = Employees.id
						LEFT JOIN JustificationTypes
							ON Justifications.justificationType = JustificationTypes.id
				<%= employee Condition='(Justifications.employee = @employee)' %>
				<%= justificationType Condition='(Justifications.justificationType = @justificationType)' %>
				<%= employeeName Condition='(Employees.name LIKE @employeeName)' %>
				<%= startDateMin Condition='(Justifications.startDate >= @startDateMin)' %>
				<%= startDateMax Condition='(Justifications.startDate <= @startDateMax)' %>
				<%= endDateMin Condition='(Justifications.endDate >= @endDateMin)' %>
				<%= endDateMax Condition='(Justifications.endDate <= @endDateMax)' %>
				<%= EmployeeActive Condition='(Employees.active = @EmployeeActive)' %>

				ORDER BY startDate";

			SelectByIdQuery = 
				@"SELECT 
					Justifications.id,
					Justifications.idServer,
					Justifications.idLocal,
					Justifications.employee,
					Justifications.justificationType,
					Justifications.startDate,
					Justifications.endDate,
					Justifications.description,
					Employees.name AS EmployeeName,
					JustificationTypes.description AS TypeDescription
				FROM
					Justifications
						LEFT JOIN Employees
							ON Justifications.employee = Employees.id
						LEFT JOIN JustificationTypes
							ON Justifications.justificationType = JustificationTypes.id
				WHERE    Justifications.id = @id";

			InsertQuery =
				@"INSERT INTO Justifications
				(
					id,
					idServer,
					idLocal,
					employee,
					justificationType,
					startDate,
					endDate,
					description
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@employee,
					@justificationType,
					@startDate,
					@endDate,
					@description
				)";

			// Every column except id is rewritten, including idServer and idLocal, so an update
			// stores whatever the item holds for them.
			UpdateQuery =
				@"UPDATE Justifications SET
					idServer = @idServer,
					idLocal = @idLocal,
					employee = @employee,
					justificationType = @justificationType,
					startDate = @startDate,
					endDate = @endDate,
					description = @description
				WHERE 
					id = @id";

			DeleteQuery =
				@"DELETE FROM Justifications
				WHERE id = @id";
		}

		protected override void AddInsertParams(Justification item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Employee", DbType.String, item.Employee);
			cmd.AddParameter("JustificationType", DbType.Int32, item.JustificationType);
			cmd.AddParameter("StartDate", DbType.DateTime, item.StartDate);
			cmd.AddParameter("EndDate", DbType.DateTime, item.EndDate);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddUpdateParams(Justification item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Employee", DbType.String, item.Employee);
			cmd.AddParameter("JustificationType", DbType.Int32, item.JustificationType);
			cmd.AddParameter("StartDate", DbType.DateTime, item.StartDate);
			cmd.AddParameter("EndDate", DbType.DateTime, item.EndDate);
			cmd.AddParameter("Description", DbType.String, item.Description);
		}

		protected override void AddDeleteParams(Justification item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.String, item.Id);
		}

		/// <summary>
		/// Created on the first save of any justification and then reused, with this adapter's
		/// DatabaseType and ConnString.
		/// </summary>
		private JustificationDocumentsAdapter documentsAdapter;

		/// <summary>
		/// The documents are saved in the justification's transaction.
		/// </summary>
		protected override void OnItemUpdated(Justification item, IDbConnection conn, IDbTransaction trans)
		{
			if (documentsAdapter == null)
				documentsAdapter = new JustificationDocumentsAdapter(DatabaseType, ConnString);

			foreach (JustificationDocument document in item.Documents)
			{
				// When the justification itself is being deleted, each document in its list is
				// marked for deletion so the batch update removes it. Otherwise, any document
				// whose Justification differs, such as a newly added one with null, is pointed at
				// the parent's Id.
				if (item.DbStatus == EntityDbStatus.Deleted)
					document.Delete();
				else if (document.Justification != item.Id)
					document.Justification = item.Id;
			}

			// Only documents in the Documents list are written. An item whose list was never
			// accessed has an empty list, so none are written.
			documentsAdapter.Update(item.Documents, conn, trans);
		}
	}
}
