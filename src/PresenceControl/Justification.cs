/*
 * Entity for an employee's justified absence between two dates. It carries the absence type, a
 * description, the employee and type names read from joined columns, and a lazily created list of
 * attached documents that its adapter saves alongside it.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Ausencia justificada de un empleado entre dos fechas.
	/// </summary>
	[SecurityScope("Ausencias Justificadas", ScopeType.Entity)]
	public class Justification : UniqueEntity
	{
		private string employee;
		private int justificationType;
		private DateTime startDate;
		private DateTime endDate;
		private string description;
		private string employeeName;
		private string typeDescription;

		/// <summary>
		/// A new justification spans a single day, from today to today.
		/// </summary>
		public Justification()
		{
			startDate = DateTime.Today;
			endDate = DateTime.Today;
		}

		public Justification(IDataReader reader)
		{
			// Load sets the fields directly, so no change notifications fire while reading.
			// AcceptChanges then runs on the loaded state.
			Load(reader);
			AcceptChanges();
		}

		public string Employee { set { employee = value; NotifyChanged("Employee"); } get { return employee; } }

		public int JustificationType { set { justificationType = value; NotifyChanged("JustificationType"); } get { return justificationType; } }

		[Printable]
		public DateTime StartDate { set { startDate = value; NotifyChanged("StartDate"); } get { return startDate; } }

		[Printable]
		public DateTime EndDate { set { endDate = value; NotifyChanged("EndDate"); } get { return endDate; } }

		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		[Printable]
		public string EmployeeName { set { employeeName = value; NotifyChanged("EmployeeName"); } get { return employeeName; } }

		public string TypeDescription { set { typeDescription = value; NotifyChanged("TypeDescription"); } get { return typeDescription; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				employee = reader["employee"] as string;
				// The as cast gives null for DBNull or for any column value that is not an int,
				// and that null becomes 0.
				justificationType = (reader["justificationType"] as int?) ?? 0;
				// The date columns are cast directly, so a null date throws and is rethrown as a
				// DataException.
				startDate = (DateTime)reader["startDate"];
				endDate = (DateTime)reader["endDate"];
				description = reader["description"] as string;
				// EmployeeName and TypeDescription come from the aliased joined columns in the
				// adapter's select queries.
				employeeName = reader["EmployeeName"] as string;
				typeDescription = reader["TypeDescription"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Ausencia Justificada"; } }

		public override string EntityPluralDescription { get { return "Ausencias Justificadas"; } }

		public override Gender Gender { get { return Gender.Femenine; } }

		private EntityList<JustificationDocument> documents;

		public EntityList<JustificationDocument> Documents
		{
			// The list is created empty on first access, and Load never fills it.
			get { return documents ?? (documents = new EntityList<JustificationDocument>()); }
		}

		/// <summary>
		/// A new period is built from StartDate and EndDate on each read.
		/// </summary>
		public DateTimePeriod Period { get { return new DateTimePeriod(StartDate, EndDate); } }
	}
}
