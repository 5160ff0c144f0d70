/*
 * Static entry point for IncidenceType records that sends every call straight to one
 * IncidenceTypesAdapter held for the life of the process. The adapter is built on the first read
 * of Adapter. Each member then passes its arguments through and returns the adapter's result
 * without changing it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla IncidenceTypes
	/// </summary>
	public static class IncidenceTypesDb
	{
		/// <summary>
		/// Null until Adapter is first read.
		/// </summary>
		private static IncidenceTypesAdapter _adapter;

		/// <summary>
		/// Creates the adapter with its parameterless constructor the first time it is needed, then
		/// always returns that instance.
		/// </summary>
		public static IncidenceTypesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new IncidenceTypesAdapter();
				}

				return _adapter;
			}
		}

		public static IncidenceType NewItem()
		{
			return Adapter.NewItem();
		}

		public static IncidenceType NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<IncidenceType> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<IncidenceType> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static IncidenceType LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static IncidenceType LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<IncidenceType> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<IncidenceType> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(IncidenceType item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Overloads taking a connection and transaction let the caller run this update inside its
		/// own transaction.
		/// </summary>
		public static void Update(IncidenceType item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<IncidenceType> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<IncidenceType> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
