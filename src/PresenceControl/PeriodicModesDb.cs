/*
 * Static access to periodic modes through one PeriodicModesAdapter, created on first use and kept
 * for the life of the program. The wrappers cover creating items (empty or from a reader), filling
 * a caller's list, loading one item by id or the first match, loading whole lists with or without
 * parameters, and saving one item or a list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla PeriodicModes
	/// </summary>
	public static class PeriodicModesDb
	{
		private static PeriodicModesAdapter _adapter;

		/// <summary>
		/// The first access creates the adapter, and later calls return that same instance.
		/// </summary>
		public static PeriodicModesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new PeriodicModesAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared PeriodicModesAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static PeriodicMode NewItem()
		{
			return Adapter.NewItem();
		}

		public static PeriodicMode NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<PeriodicMode> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<PeriodicMode> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static PeriodicMode LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static PeriodicMode LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<PeriodicMode> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<PeriodicMode> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(PeriodicMode item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Takes a connection and transaction from the caller, so this save can share a transaction
		/// with other updates.
		/// </summary>
		public static void Update(PeriodicMode item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		/// <summary>
		/// Saves a whole list in one call instead of item by item.
		/// </summary>
		public static void Update(IList<PeriodicMode> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<PeriodicMode> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
