/*
 * Static entry point for creating, loading and saving Justification records. Every member forwards
 * to one JustificationsAdapter that is built on first use and then kept for the life of the
 * process, so all callers share that instance, including the detail form's default Model.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla Justifications
	/// </summary>
	public static class JustificationsDb
	{
		/// <summary>
		/// Null until Adapter is first read, and never reset afterwards.
		/// </summary>
		private static JustificationsAdapter _adapter;

		public static JustificationsAdapter Adapter
		{
			get
			{
				// The first access builds the adapter, and later accesses return the same object.
				if (_adapter == null)
				{
					_adapter = new JustificationsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared JustificationsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static Justification NewItem()
		{
			return Adapter.NewItem();
		}

		public static Justification NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<Justification> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<Justification> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static Justification LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static Justification LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<Justification> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<Justification> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(Justification item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Overloads taking a connection and transaction let the caller group this write with other
		/// writes in its own transaction.
		/// </summary>
		public static void Update(Justification item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<Justification> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<Justification> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
