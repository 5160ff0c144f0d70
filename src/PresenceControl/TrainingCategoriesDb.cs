using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla TrainingCategories
	/// </summary>
	public static class TrainingCategoriesDb
	{
		/// <summary>
		/// Created on first use and shared by every caller afterwards.
		/// </summary>
		private static TrainingCategoriesAdapter _adapter;

		public static TrainingCategoriesAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new TrainingCategoriesAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared TrainingCategoriesAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static TrainingCategory NewItem()
		{
			return Adapter.NewItem();
		}

		public static TrainingCategory NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<TrainingCategory> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<TrainingCategory> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static TrainingCategory LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static TrainingCategory LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<TrainingCategory> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<TrainingCategory> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(TrainingCategory item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Passing a connection and transaction lets this save take part in a larger unit of work.
		/// </summary>
		public static void Update(TrainingCategory item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<TrainingCategory> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<TrainingCategory> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
