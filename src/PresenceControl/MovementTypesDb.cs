/*
 * Routes every data call for MovementType records through one shared MovementTypesAdapter, created
 * the first time Adapter is read. The static members add no logic of their own: each hands its
 * arguments to the adapter and returns what the adapter gives back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla MovementTypes
	/// </summary>
	public static class MovementTypesDb
	{
		/// <summary>
		/// Stays null until the first read of Adapter.
		/// </summary>
		private static MovementTypesAdapter _adapter;

		/// <summary>
		/// Constructs the adapter once with its parameterless constructor; every later read returns
		/// that stored instance.
		/// </summary>
		public static MovementTypesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new MovementTypesAdapter();
				}

				return _adapter;
			}
		}

		public static MovementType NewItem()
		{
			return Adapter.NewItem();
		}

		public static MovementType NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<MovementType> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<MovementType> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static MovementType LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static MovementType LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<MovementType> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<MovementType> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(MovementType item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// The connection and transaction overloads let this save take part in a transaction the
		/// caller has opened.
		/// </summary>
		public static void Update(MovementType item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<MovementType> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<MovementType> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
