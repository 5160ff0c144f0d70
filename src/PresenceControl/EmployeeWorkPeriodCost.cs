/*
 * Holds an employee's own hourly cost for one work-period type. It is loaded from a data reader
 * row, and each property setter raises a change notice. Load reads the employee, type, cost and
 * type description but not ProfessionalCategoryCost, which the employee form sets from the
 * professional category chosen in its combo.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Coste por hora propio de un empleado para un tipo de horas de trabajo.
	/// </summary>
	public class EmployeeWorkPeriodCost : UniqueEntity
	{
		private string employee;
		private int workPeriodType;
		private decimal cost;
		private string workPeriodTypeDescription;
		private decimal professionalCategoryCost;

		public EmployeeWorkPeriodCost() { }

		public EmployeeWorkPeriodCost(IDataReader reader)
		{
			// AcceptChanges runs after Load so that a row just read starts with no pending
			// changes.
			Load(reader);
			AcceptChanges();
		}

		public string Employee { set { employee = value; NotifyChanged("Employee"); } get { return employee; } }

		public int WorkPeriodType { set { workPeriodType = value; NotifyChanged("WorkPeriodType"); } get { return workPeriodType; } }

		public decimal Cost { set { cost = value; NotifyChanged("Cost"); } get { return cost; } }

		public string WorkPeriodTypeDescription { set { workPeriodTypeDescription = value; NotifyChanged("WorkPeriodTypeDescription"); } get { return workPeriodTypeDescription; } }

		public decimal ProfessionalCategoryCost { set { professionalCategoryCost = value; NotifyChanged("ProfessionalCategoryCost"); } get { return professionalCategoryCost; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				// Fields are assigned directly, bypassing the setters, so loading raises no
				// NotifyChanged.
				employee = reader["employee"] as string;
				// The "as" casts turn DBNull, or a value of any other type such as a long, into
				// null, which then becomes 0.
				workPeriodType = (reader["workPeriodType"] as int?) ?? 0;
				cost = (reader["cost"] as decimal?) ?? 0;
				workPeriodTypeDescription = reader["WorkPeriodTypeDescription"] as string;
			}
			catch (Exception ex)
			{
				// Any failure while reading is rethrown as a DataException that keeps the original
				// exception as its inner exception.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// For example, a type description of "Normal" gives "Coste de Empleado Normal".
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + WorkPeriodTypeDescription; }

		public override string EntitySingularDescription { get { return "Coste de Empleado"; } }

		public override string EntityPluralDescription { get { return "Costes de Empleado"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
