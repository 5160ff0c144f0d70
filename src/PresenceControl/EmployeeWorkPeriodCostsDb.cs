/*
 * Gives static access to stored employee work-period costs through one adapter, which is kept in a
 * static field and created the first time Adapter is read. The employee form uses it to load an
 * employee's costs with Fill, passing "employee" and the employee's id, and to create blank cost
 * rows with NewItem. The Update overloads that take a connection and a transaction let a caller
 * save costs inside its own transaction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla EmployeeWorkPeriodCosts
	/// </summary>
	public static class EmployeeWorkPeriodCostsDb
	{
		private static EmployeeWorkPeriodCostsAdapter _adapter;

		/// <summary>
		/// Nothing is built until the first call; every later call returns the same instance.
		/// </summary>
		public static EmployeeWorkPeriodCostsAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new EmployeeWorkPeriodCostsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared EmployeeWorkPeriodCostsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static EmployeeWorkPeriodCost NewItem()
		{
			return Adapter.NewItem();
		}

		public static EmployeeWorkPeriodCost NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<EmployeeWorkPeriodCost> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// The parameters are passed on unchanged; the employee form gives a column name followed
		/// by its value.
		/// </summary>
		public static void Fill(IList<EmployeeWorkPeriodCost> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static EmployeeWorkPeriodCost LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static EmployeeWorkPeriodCost LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<EmployeeWorkPeriodCost> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<EmployeeWorkPeriodCost> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(EmployeeWorkPeriodCost item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Lets the caller save within a connection and transaction it already has open.
		/// </summary>
		public static void Update(EmployeeWorkPeriodCost item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<EmployeeWorkPeriodCost> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<EmployeeWorkPeriodCost> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
