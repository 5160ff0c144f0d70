/*
 * Static entry point for justification types. Every method forwards to one adapter created on
 * first use, so all callers share its queries and settings.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla JustificationTypes
	/// </summary>
	public static class JustificationTypesDb
	{
		private static JustificationTypesAdapter _adapter;

		public static JustificationTypesAdapter Adapter
		{
			get
			{
				// The adapter is built from Global.DatabaseType and Global.ConnectionString as
				// they stand at first access. Later changes to them do not reach the cached
				// instance.
				if (_adapter == null)
				{
					_adapter = new JustificationTypesAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared JustificationTypesAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static JustificationType NewItem()
		{
			return Adapter.NewItem();
		}

		public static JustificationType NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<JustificationType> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<JustificationType> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static JustificationType LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static JustificationType LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<JustificationType> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<JustificationType> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(JustificationType item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads run the save on a caller's connection and transaction, so it can take
		/// part in other work in that transaction.
		/// </summary>
		public static void Update(JustificationType item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<JustificationType> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<JustificationType> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
