/*
 * Static entry points for creating, reading and saving category costs. Every call delegates to one
 * ProfessionalCategoryCostsAdapter held in a static field and created on first use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario.DatabaseApp;
using Sellario.Security;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Métodos de acceso a datos de la tabla ProfessionalCategoryCosts
	/// </summary>
	public static class ProfessionalCategoryCostsDb
	{
		/// <summary>
		/// Stays null until Adapter is first read, then holds the single instance for the rest of
		/// the program.
		/// </summary>
		private static ProfessionalCategoryCostsAdapter _adapter;

		public static ProfessionalCategoryCostsAdapter Adapter
		{
			get
			{
				// Created on first access rather than when the class is first touched.
				if (_adapter == null)
				{
					_adapter = new ProfessionalCategoryCostsAdapter();
				}

				return _adapter;
			}
		}

		/// <summary>
		/// Each method passes straight to the shared ProfessionalCategoryCostsAdapter, so every caller uses
		/// the same instance.
		/// </summary>
		public static ProfessionalCategoryCost NewItem()
		{
			return Adapter.NewItem();
		}

		public static ProfessionalCategoryCost NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<ProfessionalCategoryCost> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// The parameters are passed on as given; the detail form calls this with the column name
		/// "professionalCategory" and the category id.
		/// </summary>
		public static void Fill(IList<ProfessionalCategoryCost> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

		public static ProfessionalCategoryCost LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static ProfessionalCategoryCost LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<ProfessionalCategoryCost> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<ProfessionalCategoryCost> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(ProfessionalCategoryCost item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads run on a connection and transaction the caller supplies, so committing
		/// or rolling back is left to the caller.
		/// </summary>
		public static void Update(ProfessionalCategoryCost item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<ProfessionalCategoryCost> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<ProfessionalCategoryCost> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}
	}
}
