using System.Collections.Generic;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Per-id memory of IncidenceType rows, filled on first request and dropped per id when the
	/// adapter saves that row.
	/// </summary>
	internal static class IncidenceTypesCache
	{
		private static Dictionary<int, IncidenceType> cache = new Dictionary<int, IncidenceType>();

		public static void Remove(int id)
		{
			cache.Remove(id);
		}

		/// <summary>
		/// Whatever LoadById returns is kept, null included, so later calls return the same instance.
		/// </summary>
		public static IncidenceType GetItem(int id)
		{
			IncidenceType item;

			if (!cache.TryGetValue(id, out item))
			{
				item = IncidenceTypesDb.LoadById(id);
				cache.Add(id, item);
			}

			return item;
		}
	}
}
