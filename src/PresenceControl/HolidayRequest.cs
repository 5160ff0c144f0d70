/*
 * A holiday request: employee key, start and end dates, status, comments from the employee and the
 * reviewer, and insert date. It also holds read-only display values, the employee's name and the
 * status description, which come from the same reader row and are shown in the list grid. Each
 * setter raises a change notification, while Load fills the fields directly.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Solicitud de vacaciones de un empleado.
	/// </summary>
	[SecurityScope("Solicitudes de Vacaciones", ScopeType.Entity)]
	public class HolidayRequest : UniqueEntity
	{
		private DateTime startDate;
		private DateTime endDate;
		private string employee;
		private string employeeComments;
		private int statusType;
		private string comments;
		private DateTime insertDate;
		private string employeesName;
		private string holidayRequestsStatusDescription;

		/// <summary>
		/// A new request starts with both dates set to today.
		/// </summary>
		public HolidayRequest()
		{
			startDate = DateTime.Today;
			endDate = DateTime.Today;
		}

		public HolidayRequest(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public DateTime StartDate { set { startDate = value; NotifyChanged("StartDate"); } get { return startDate; } }

		public DateTime EndDate { set { endDate = value; NotifyChanged("EndDate"); } get { return endDate; } }

		public string Employee { set { employee = value; NotifyChanged("Employee"); } get { return employee; } }

		public string EmployeeComments { set { employeeComments = value; NotifyChanged("EmployeeComments"); } get { return employeeComments; } }

		public int StatusType { set { statusType = value; NotifyChanged("StatusType"); } get { return statusType; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public DateTime InsertDate { set { insertDate = value; NotifyChanged("InsertDate"); } get { return insertDate; } }

		public string EmployeesName { set { employeesName = value; NotifyChanged("EmployeesName"); } get { return employeesName; } }

		public string HolidayRequestsStatusDescription { set { holidayRequestsStatusDescription = value; NotifyChanged("HolidayRequestsStatusDescription"); } get { return holidayRequestsStatusDescription; } }

		/// <summary>
		/// base.Load reads the UniqueEntity fields first. startDate, endDate and insertDate are
		/// cast directly, so DBNull in any of them throws; the error is wrapped in a DataException.
		/// statusType becomes 0 when the column is DBNull or not an int, for example a null status
		/// gives 0. The name and status-description columns are read by their capitalised names.
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				startDate = (DateTime)reader["startDate"];
				endDate = (DateTime)reader["endDate"];
				employee = reader["employee"] as string;
				employeeComments = reader["employeeComments"] as string;
				statusType = (reader["statusType"] as int?) ?? 0;
				comments = reader["comments"] as string;
				insertDate = (DateTime)reader["insertDate"];
				employeesName = reader["EmployeesName"] as string;
				holidayRequestsStatusDescription = reader["HolidayRequestsStatusDescription"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Uses the employee's name, for example "Solicitud de Vacaciones Ana"; the description is
		/// empty after the space when the name was not loaded.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + EmployeesName; }

		public override string EntitySingularDescription { get { return "Solicitud de Vacaciones"; } }

		public override string EntityPluralDescription { get { return "Solicitudes de Vacaciones"; } }

		public override Gender Gender { get { return Gender.Femenine; } }
	}
}
