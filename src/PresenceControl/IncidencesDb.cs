/*
 * Wraps one lazily created IncidencesAdapter in static methods, so code anywhere can load, fill,
 * create or update Incidence records without holding an adapter. Every member forwards its
 * arguments unchanged and returns the adapter's result. The adapter comes into being on the first
 * read of Adapter.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla Incidences
	/// </summary>
	public static class IncidencesDb
	{
		/// <summary>
		/// Shared adapter; null before first use.
		/// </summary>
		private static IncidencesAdapter _adapter;

		/// <summary>
		/// Builds the adapter once through its parameterless constructor and reuses it afterwards.
		/// </summary>
		public static IncidencesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new IncidencesAdapter();
				}

				return _adapter;
			}
		}

		public static Incidence NewItem()
		{
			return Adapter.NewItem();
		}

		public static Incidence NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<Incidence> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<Incidence> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static Incidence LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static Incidence LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<Incidence> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<Incidence> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(Incidence item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// With these overloads the caller supplies the connection and transaction, so the update
		/// commits or rolls back with its other work.
		/// </summary>
		public static void Update(Incidence item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<Incidence> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<Incidence> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
