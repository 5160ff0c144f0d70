/*
 * Exposes Curriculumn records as static calls that each forward, unchanged, to a single
 * CurriculumnsAdapter shared by the whole process. That adapter is built the first time Adapter is
 * read and is kept from then on, so all loads and updates go through the same instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla Curriculumns
	/// </summary>
	public static class CurriculumnsDb
	{
		/// <summary>
		/// Null until the first read of Adapter creates the shared instance.
		/// </summary>
		private static CurriculumnsAdapter _adapter;

		/// <summary>
		/// Creates the adapter on first use with its parameterless constructor; later reads return
		/// the stored one.
		/// </summary>
		public static CurriculumnsAdapter Adapter
		{
			get
			{
				if (_adapter == null)
				{
					_adapter = new CurriculumnsAdapter();
				}

				return _adapter;
			}
		}

		public static Curriculumn NewItem()
		{
			return Adapter.NewItem();
		}

		public static Curriculumn NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<Curriculumn> list)
		{
			Adapter.Fill(list);
		}

		public static void Fill(IList<Curriculumn> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static Curriculumn LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static Curriculumn LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<Curriculumn> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<Curriculumn> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(Curriculumn item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Passing the caller's connection and transaction lets this save share a transaction with
		/// other writes.
		/// </summary>
		public static void Update(Curriculumn item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<Curriculumn> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<Curriculumn> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
