/*
 * Static facade for WorkDayPeriodType data access: every method forwards its arguments unchanged
 * to one shared WorkDayPeriodTypesAdapter and returns its result. The adapter is created lazily on
 * first use, so callers need no setup step, and the parameter and connection overloads only pass
 * those values through.
 */
using System.Collections.Generic;
using System.Data;

using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl {
	public static class WorkDayPeriodTypesDb {
		/// <summary>
		/// Starts null; the Adapter getter creates it once, and every later call reuses that
		/// instance.
		/// </summary>
		private static WorkDayPeriodTypesAdapter _adapter;

		public static WorkDayPeriodTypesAdapter Adapter {
			get {
				if (_adapter == null) {
					_adapter = new WorkDayPeriodTypesAdapter();
				}
				return _adapter;
			}
		}

		public static WorkDayPeriodType NewItem() {
			return Adapter.NewItem();
		}


		public static WorkDayPeriodType NewItem(IDataReader reader) {
			return Adapter.NewItem(reader);
		}


		public static void Fill(IList<WorkDayPeriodType> list) {
			Adapter.Fill(list);
		}


		public static void Fill(IList<WorkDayPeriodType> list, params object[] parameters) {
			Adapter.Fill(list, parameters);
		}


		public static WorkDayPeriodType LoadById(object idValue) {
			return Adapter.LoadById(idValue);
		}


		public static WorkDayPeriodType LoadFirst(params object[] parameters) {
			return Adapter.LoadFirst(parameters);
		}


		public static EntityList<WorkDayPeriodType> Load() {
			return Adapter.Load();
		}


		public static EntityList<WorkDayPeriodType> Load(params object[] parameters) {
			return Adapter.Load(parameters);
		}


		public static void Update(WorkDayPeriodType item) {
			Adapter.Update(item);
		}


		/// <summary>
		/// Hands the caller's connection and transaction to the adapter together with the item.
		/// </summary>
		public static void Update(WorkDayPeriodType item, IDbConnection conn, IDbTransaction trans) {
			Adapter.Update(item, conn, trans);
		}


		public static void Update(IList<WorkDayPeriodType> list) {
			Adapter.Update(list);
		}


		public static void Update(IList<WorkDayPeriodType> list, IDbConnection conn, IDbTransaction trans) {
			Adapter.Update(list, conn, trans);
		}
	}
}
