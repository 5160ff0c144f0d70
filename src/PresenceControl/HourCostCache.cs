using System.Collections.Generic;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Cost per hour of an employee for an hour type, kept until an employee or a cost is saved.
	/// </summary>
	public static class HourCostCache
	{
		private static Dictionary<string, decimal> cache = new Dictionary<string, decimal>();

		static HourCostCache()
		{
			EmployeesDb.Adapter.ItemUpdated += delegate { cache.Clear(); };
			EmployeeWorkPeriodCostsDb.Adapter.ItemUpdated += delegate { cache.Clear(); };
			ProfessionalCategoryCostsDb.Adapter.ItemUpdated += delegate { cache.Clear(); };
			WorkDayTypesDb.Adapter.ItemUpdated += delegate { cache.Clear(); };
		}

		/// <summary>
		/// The employee's own cost for the hour type when it uses custom costs, else its professional
		/// category's cost for the hour type, else its cost per extra hour for the hour type a work-day
		/// type counts its excess in, else its cost per hour.
		/// </summary>
		public static decimal GetCost(Employee employee, int workPeriodType)
		{
			string key = employee.Id + "|" + workPeriodType;
			decimal cost;

			if (!cache.TryGetValue(key, out cost))
			{
				EmployeeWorkPeriodCost own = employee.UseCustomCosts
					? EmployeeWorkPeriodCostsDb.LoadFirst("employee", employee.Id, "workPeriodType", workPeriodType) : null;
				ProfessionalCategoryCost category = own == null && employee.ProfessionalCategory.HasValue
					? ProfessionalCategoryCostsDb.LoadFirst("professionalCategory", employee.ProfessionalCategory.Value, "workPeriodType", workPeriodType) : null;

				bool excess = false;
				foreach (WorkDayType workDayType in WorkDayTypesDb.Load())
					excess |= workDayType.ExcessWorkPeriodType == workPeriodType;

				cost = own != null ? own.Cost : category != null ? category.Cost : excess ? employee.CostPerExtraHour : employee.CostPerHour;
				cache.Add(key, cost);
			}

			return cost;
		}
	}
}
