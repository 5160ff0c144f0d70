#pragma warning disable 1591

using System.Data;
using System.Collections.Generic;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Stores a static adapter object EmployeeStatusesAdapter
	/// </summary>

	public static class EmployeeStatusesDb
	{
		/// <summary>
		/// Created on first use of Adapter and then shared by every caller of this class for the
		/// life of the process.
		/// </summary>
		private static EmployeeStatusesAdapter _adapter;

		/// <summary>
		/// All members below go through this property, so none of them touches _adapter directly
		/// and each gets the same instance.
		/// </summary>
		public static EmployeeStatusesAdapter Adapter
		{
			get
			{
				// Lazy creation means the adapter is built only when first needed, not when the
				// class is loaded.
				if(_adapter == null)
					_adapter = new EmployeeStatusesAdapter();
                
				return _adapter;
			}
		}
        
		/// <summary>
		/// Creates a new EmployeeStatus.
		/// </summary>
		/// <remarks>A new instance is created each time the method is called.</remarks>
		public static EmployeeStatus NewItem()
		{
			// Each call returns a fresh object. Any setup of new items comes from the adapter, not
			// from this class.
			return Adapter.NewItem();
		}

		/// <summary>
		/// Creates a new EmployeeStatus based on an active data reader.
		/// </summary>

		public static EmployeeStatus NewItem(IDataReader reader)
		{
			// The reader must already be positioned on a row. This method does not advance it.
			return Adapter.NewItem(reader);
		}

		/// <summary>
		/// Retrieves all EmployeeStatuss from the database
		/// </summary>

		public static void Fill(IList<EmployeeStatus> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Retrieves the EmployeeStatus objects matching the specified parameters from the database
		/// </summary>

		public static void Fill(IList<EmployeeStatus> list, params object[] parameters)
		{
			// Parameters are column name and value pairs, for example ("id", 3). An odd count does
			// not form complete pairs.
			Adapter.Fill(list, parameters);
		}

		/// <summary>
		/// Loads a EmployeeStatus object from the database based on an id
		/// </summary>
		/// <param name="idValue">Id to search for</param>
		/// <returns>An initialized EmployeeStatus object or null if not not found</returns>

		public static EmployeeStatus LoadById(object idValue)
		{
			// Returns null when no row matches, so callers must check before use.
			return Adapter.LoadById(idValue);
		}

		/// <summary>
		/// Loads the first EmployeeStatus from the database based on one or more column and value pairs.
		/// </summary>
		/// <param name="parameters">One or more column name and value pairs.</param>

		public static EmployeeStatus LoadFirst(params object[] parameters)
		{
			// When several rows match, only the first one in query order is returned.
			return Adapter.LoadFirst(parameters);
		}
        
		/// <summary>
		/// Retrieves all EmployeeStatus objects from the database.
		/// </summary>
		/// <returns>A list containing all EmployeeStatus objects or an empty list</returns>

		public static EntityList<EmployeeStatus> Load()
		{
			return Adapter.Load();
		}

		/// <summary>
		/// Retrieves all EmployeeStatus objects from the database.for the specified parameters
		/// </summary>
		/// <param name="parameters">One or more column name and value pairs</param>
		/// <returns>A list containing all EmployeeStatus objects or an empty list</returns>

		public static EntityList<EmployeeStatus> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		/// <summary>
		/// Inserts or updates the specified EmployeeStatus object in the database
		/// </summary>

		public static void Update(EmployeeStatus item)
		{
			 // Whether this inserts or updates is decided by the adapter from the item's state.
			 Adapter.Update(item);
		}

		/// <summary>
		/// Inserts or updates the specified EmployeeStatus object in the database
		/// </summary>

		public static void Update(EmployeeStatus item, IDbConnection conn, IDbTransaction trans)
		{
			 // Runs on the caller's connection and transaction, so the caller owns commit,
			 // rollback and disposal.
			 Adapter.Update(item, conn, trans);
		}

		/// <summary>
		/// Updates all EmployeeStatus objects in the list inserting them if they are new in a transaction.
		/// </summary>

		public static void Update(IList<EmployeeStatus> list)
		{
			 // The whole list is saved in one transaction, so a failure on one item should leave
			 // none of them saved.
			 Adapter.Update(list);
		}

		/// <summary>
		/// Updates all EmployeeStatus objects in the list inserting them if they are new in a transaction.
		/// </summary>

		public static void Update(IList<EmployeeStatus> list, IDbConnection conn, IDbTransaction trans)
		{
			 Adapter.Update(list, conn, trans);
		}       
	}
}
