/*
 * One cost value that links a category id to a work period type id and carries both descriptions
 * for display. It is loaded from a data reader or created empty. The detail form creates one for
 * each missing type and shows the list in its grid.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Coste por hora de una categoría profesional para un tipo de horas de trabajo.
	/// </summary>
	public class ProfessionalCategoryCost : UniqueEntity
	{
		private int professionalCategory;
		private int workPeriodType;
		private decimal cost;
		private string professionalCategoryDescription;
		private string workPeriodTypeDescription;

		public ProfessionalCategoryCost() { }

		/// <summary>
		/// Built from a reader and then marked unchanged, so loading alone never leaves it dirty.
		/// </summary>
		public ProfessionalCategoryCost(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int ProfessionalCategory { set { professionalCategory = value; NotifyChanged("ProfessionalCategory"); } get { return professionalCategory; } }

		public int WorkPeriodType { set { workPeriodType = value; NotifyChanged("WorkPeriodType"); } get { return workPeriodType; } }

		public decimal Cost { set { cost = value; NotifyChanged("Cost"); } get { return cost; } }

		public string ProfessionalCategoryDescription { set { professionalCategoryDescription = value; NotifyChanged("ProfessionalCategoryDescription"); } get { return professionalCategoryDescription; } }

		public string WorkPeriodTypeDescription { set { workPeriodTypeDescription = value; NotifyChanged("WorkPeriodTypeDescription"); } get { return workPeriodTypeDescription; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The base fields are read first, then this type's columns.
				base.Load(reader);
				// A database null, or a value not boxed as an int, gives null through 'as' and
				// falls back to 0 instead of throwing.
				professionalCategory = (reader["professionalCategory"] as int?) ?? 0;
				workPeriodType = (reader["workPeriodType"] as int?) ?? 0;
				// Same fallback for the cost: a null column loads as 0.
				cost = (reader["cost"] as decimal?) ?? 0;
				// A null description column becomes a null string.
				professionalCategoryDescription = reader["ProfessionalCategoryDescription"] as string;
				workPeriodTypeDescription = reader["WorkPeriodTypeDescription"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Uses the period type's description, giving "Coste de Categoría" followed by that name.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + WorkPeriodTypeDescription; }

		public override string EntitySingularDescription { get { return "Coste de Categoría"; } }

		public override string EntityPluralDescription { get { return "Costes de Categoría"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
