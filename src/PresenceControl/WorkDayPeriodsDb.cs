/*
 * Gives static access to the WorkDayPeriods data through one WorkDayPeriodsAdapter, which is
 * created on first use and kept in a static field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla WorkDayPeriods
	/// </summary>
	public static class WorkDayPeriodsDb
	{
		private static WorkDayPeriodsAdapter _adapter;

		public static WorkDayPeriodsAdapter Adapter
		{
			get
			{
				// The adapter is built only when first asked for, using its parameterless
				// constructor.
				if (_adapter == null)
				{
					_adapter = new WorkDayPeriodsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared WorkDayPeriodsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static WorkDayPeriod NewItem()
		{
			return Adapter.NewItem();
		}

		public static WorkDayPeriod NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		/// <summary>
		/// Fill writes into the list the caller passes, whereas Load returns an EntityList from the
		/// adapter.
		/// </summary>
		public static void Fill(IList<WorkDayPeriod> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<WorkDayPeriod> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static WorkDayPeriod LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static WorkDayPeriod LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<WorkDayPeriod> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<WorkDayPeriod> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(WorkDayPeriod item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads take a connection and transaction from the caller, so the save can join
		/// work done in that transaction.
		/// </summary>
		public static void Update(WorkDayPeriod item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<WorkDayPeriod> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<WorkDayPeriod> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
