/*
 * Gives static access to professional categories. Each call passes to a single
 * ProfessionalCategoriesAdapter, built the first time Adapter is read and reused afterwards. The
 * methods create blank or reader-loaded items, fill an existing list, load by id, the first match
 * or a whole list, and save single items or lists. There are overloads that take an external
 * connection and transaction.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla ProfessionalCategories
	/// </summary>
	public static class ProfessionalCategoriesDb
	{
		private static ProfessionalCategoriesAdapter _adapter;

		/// <summary>
		/// Created lazily on first access; every later call to this class shares that adapter.
		/// </summary>
		public static ProfessionalCategoriesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new ProfessionalCategoriesAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared ProfessionalCategoriesAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static ProfessionalCategory NewItem()
		{
			return Adapter.NewItem();
		}

		public static ProfessionalCategory NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<ProfessionalCategory> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Adds the rows matching the parameters to a list the caller already owns, instead of
		/// returning a new EntityList as Load does.
		/// </summary>
		public static void Fill(IList<ProfessionalCategory> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static ProfessionalCategory LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static ProfessionalCategory LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<ProfessionalCategory> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<ProfessionalCategory> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(ProfessionalCategory item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// The caller's connection and transaction let this save commit or roll back together with
		/// other work.
		/// </summary>
		public static void Update(ProfessionalCategory item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<ProfessionalCategory> list)
		{
			Adapter.Update(list);
		}

		/// <summary>
		/// The list form of the transactional save, for writing several categories inside the
		/// caller's transaction.
		/// </summary>
		public static void Update(IList<ProfessionalCategory> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
