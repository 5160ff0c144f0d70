/*
 * Caches work day period types by id for the whole process, loading each one on first request
 * through WorkDayPeriodTypesDb and dropping it when Remove is called.
 */
using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	internal class WorkDayPeriodTypesCache
	{
		private static Dictionary<int, WorkDayPeriodType> _cache;

		private static Dictionary<int, WorkDayPeriodType> Cache
		{
			get
			{
				if (_cache == null)
					_cache = new Dictionary<int, WorkDayPeriodType>();

				return _cache;
			}
		}

		public static void Remove(int id)
		{
			if (Cache.ContainsKey(id))
				Cache.Remove(id);
		}

		public static WorkDayPeriodType GetItem(int id)
		{
			WorkDayPeriodType item;

			if (!Cache.TryGetValue(id, out item))
			{
				// Whatever LoadById returns, null included, is stored, so later calls for that id
				// skip the database until Remove.
				item = WorkDayPeriodTypesDb.LoadById(id);
				Cache.Add(id, item);
			}

			return item;
		}
	}
}
