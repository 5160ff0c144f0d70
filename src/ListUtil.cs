using System.Collections;
using System.Collections.Generic;


namespace Sellario
{
	public static class ListUtil
	{
		/// <summary>
		/// Generates a new List<item> with the items retrieved from another enumeration.
		/// </summary>
		public static List<T> NewList<T>( IEnumerable<T> collection )
		{
			System.Collections.Generic.List<T> newList = new System.Collections.Generic.List<T>();
			// The collection must not be null, since AddRange rejects null.
			newList.AddRange( collection );

			return newList;
		}

		/// <summary>
		/// Generates a new ArrayList with the items retrieved from another enumeration.
		/// </summary>
		public static ArrayList NewList(ICollection collection)
		{
			ArrayList newList = new ArrayList();
			newList.AddRange(collection);

			return newList;
		}

		public static bool IsNullOrEmpty(IList list)
		{
			// A null list counts as empty, so callers need no separate null check.
			return list == null || list.Count == 0;
		}

		/// <summary>
		/// Encuentra en una lista el primero que cumpla con la propiedad especificada.
		/// </summary>
		public static T Find<T>(IEnumerable<T> collection, string property, object value)
		{
			foreach (T each in collection)
				if (ObjectComparer.AreEqual(value, PropertyInfoCache.GetValue<T>(each, property)))
					return each;

			// With no match this returns default(T), which is null for reference types and so
			// looks the same as a match on null.
			return default(T);
		}
	}
}
