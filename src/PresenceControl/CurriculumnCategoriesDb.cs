#pragma warning disable 1591

using System.Data;
using System.Collections.Generic;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Stores a static adapter object CurriculumnCategoriesAdapter
	/// </summary>

	public static class CurriculumnCategoriesDb
	{
		private static CurriculumnCategoriesAdapter _adapter;

		public static CurriculumnCategoriesAdapter Adapter
		{
			get
			{
				// Created on first use of Adapter and then shared by all callers of this class.
				if(_adapter == null)
					_adapter = new CurriculumnCategoriesAdapter();
                
				return _adapter;
			}
		}
        
		/// <summary>
		/// Creates a new CurriculumnCategory.
		/// </summary>
		/// <remarks>A new instance is created each time the method is called.</remarks>
		public static CurriculumnCategory NewItem()
		{
			// Each call returns a new object. Any initial values come from the adapter.
			return Adapter.NewItem();
		}

		/// <summary>
		/// Creates a new CurriculumnCategory based on an active data reader.
		/// </summary>

		public static CurriculumnCategory NewItem(IDataReader reader)
		{
			// The reader must already be positioned on a row. Only that current row is read.
			return Adapter.NewItem(reader);
		}

		/// <summary>
		/// Retrieves all CurriculumnCategorys from the database
		/// </summary>

		public static void Fill(IList<CurriculumnCategory> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Retrieves the CurriculumnCategory objects matching the specified parameters from the database
		/// </summary>

		public static void Fill(IList<CurriculumnCategory> list, params object[] parameters)
		{
			// Parameters are column name and value pairs, for example ("description", "x"). They
			// must come in complete pairs.
			Adapter.Fill(list, parameters);
		}

		/// <summary>
		/// Loads a CurriculumnCategory object from the database based on an id
		/// </summary>
		/// <param name="idValue">Id to search for</param>
		/// <returns>An initialized CurriculumnCategory object or null if not not found</returns>

		public static CurriculumnCategory LoadById(object idValue)
		{
			// Returns null when the id is not found, so callers must check the result.
			return Adapter.LoadById(idValue);
		}

		/// <summary>
		/// Loads the first CurriculumnCategory from the database based on one or more column and value pairs.
		/// </summary>
		/// <param name="parameters">One or more column name and value pairs.</param>

		public static CurriculumnCategory LoadFirst(params object[] parameters)
		{
			// When several rows match, only the first one is returned.
			return Adapter.LoadFirst(parameters);
		}
        
		/// <summary>
		/// Retrieves all CurriculumnCategory objects from the database.
		/// </summary>
		/// <returns>A list containing all CurriculumnCategory objects or an empty list</returns>

		public static EntityList<CurriculumnCategory> Load()
		{
			// Returns an empty list, never null, when the table has no rows.
			return Adapter.Load();
		}

		/// <summary>
		/// Retrieves all CurriculumnCategory objects from the database.for the specified parameters
		/// </summary>
		/// <param name="parameters">One or more column name and value pairs</param>
		/// <returns>A list containing all CurriculumnCategory objects or an empty list</returns>

		public static EntityList<CurriculumnCategory> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		/// <summary>
		/// Inserts or updates the specified CurriculumnCategory object in the database
		/// </summary>

		public static void Update(CurriculumnCategory item)
		{
			 // Inserts a new item or updates an existing one, depending on the item's state as
			 // judged by the adapter.
			 Adapter.Update(item);
		}

		/// <summary>
		/// Inserts or updates the specified CurriculumnCategory object in the database
		/// </summary>

		public static void Update(CurriculumnCategory item, IDbConnection conn, IDbTransaction trans)
		{
			 // Uses the caller's connection and transaction, so the caller is responsible for
			 // committing or rolling back.
			 Adapter.Update(item, conn, trans);
		}

		/// <summary>
		/// Updates all CurriculumnCategory objects in the list inserting them if they are new in a transaction.
		/// </summary>

		public static void Update(IList<CurriculumnCategory> list)
		{
			 // The whole list is saved in one transaction.
			 Adapter.Update(list);
		}

		/// <summary>
		/// Updates all CurriculumnCategory objects in the list inserting them if they are new in a transaction.
		/// </summary>

		public static void Update(IList<CurriculumnCategory> list, IDbConnection conn, IDbTransaction trans)
		{
			 // Joins the caller's transaction, so nothing is committed here.
			 Adapter.Update(list, conn, trans);
		}       
	}
}
