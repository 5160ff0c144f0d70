/*
 * Gives static data access to calendar days, forwarding every call to one WorkCalendarDaysAdapter
 * created on first use of Adapter. Fill and Load take their filters as name-value pairs that match
 * the adapter's select query. The Update overloads that take a connection and transaction let a
 * calendar save its days inside its own transaction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla WorkCalendarDays
	/// </summary>
	public static class WorkCalendarDaysDb
	{
		/// <summary>
		/// Created by the Adapter getter on first access, then reused.
		/// </summary>
		private static WorkCalendarDaysAdapter _adapter;

		public static WorkCalendarDaysAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new WorkCalendarDaysAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared WorkCalendarDaysAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static WorkCalendarDay NewItem()
		{
			return Adapter.NewItem();
		}

		public static WorkCalendarDay NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<WorkCalendarDay> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Parameters alternate name and value, e.g. "caledarId", id, "dateMax", end, "dateMin",
		/// start, as WorkCalendarsDb.FillDays passes them.
		/// </summary>
		public static void Fill(IList<WorkCalendarDay> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static WorkCalendarDay LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static WorkCalendarDay LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<WorkCalendarDay> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<WorkCalendarDay> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(WorkCalendarDay item)
		{
			Adapter.Update(item);
		}

		public static void Update(WorkCalendarDay item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<WorkCalendarDay> list)
		{
			Adapter.Update(list);
		}

		/// <summary>
		/// Called by WorkCalendarsAdapter.OnItemUpdated, so the days are written with their
		/// calendar in one transaction.
		/// </summary>
		public static void Update(IList<WorkCalendarDay> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
