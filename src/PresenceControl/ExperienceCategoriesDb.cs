/*
 * Forwards every load, fill, create and update call for ExperienceCategory records to one
 * CurriculumnsAdapter-style shared ExperienceCategoriesAdapter, which is created lazily. Callers
 * use only these static members. The first read of Adapter builds the adapter, and every later
 * call reuses it with the arguments and results left unchanged.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla ExperienceCategories
	/// </summary>
	public static class ExperienceCategoriesDb
	{
		/// <summary>
		/// Holds the shared adapter once created; null before the first access.
		/// </summary>
		private static ExperienceCategoriesAdapter _adapter;

		/// <summary>
		/// Lazily builds the adapter through its parameterless constructor and keeps it for all
		/// later calls.
		/// </summary>
		public static ExperienceCategoriesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new ExperienceCategoriesAdapter();
				}

				return _adapter;
			}
		}

		public static ExperienceCategory NewItem()
		{
			return Adapter.NewItem();
		}

		public static ExperienceCategory NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<ExperienceCategory> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<ExperienceCategory> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static ExperienceCategory LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static ExperienceCategory LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<ExperienceCategory> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<ExperienceCategory> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(ExperienceCategory item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads hand the caller's own connection and transaction to the adapter so the
		/// update can join a larger transaction.
		/// </summary>
		public static void Update(ExperienceCategory item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<ExperienceCategory> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<ExperienceCategory> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
