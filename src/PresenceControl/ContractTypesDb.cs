using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Static global class used for database operations related to generic table.
	/// </summary>
	public static class ContractTypesDb
	{
		/// <summary>
		/// Adapter for database operations related to generic table.
		/// </summary>
		static ContractTypesAdapter _adapter;

		/// <summary>
		/// Adapter for database operations related to generic table.
		/// </summary>
		public static ContractTypesAdapter Adapter
		{
			// Created lazily on first access and then shared by every caller; the check is not
			// locked, so two threads reaching it first could each create an adapter.
			get
			{
				if (_adapter == null)
				{
					_adapter = new ContractTypesAdapter();
				}
				return _adapter;
			}
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static ContractType NewItem()
		{
			return Adapter.NewItem();
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static ContractType NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		/// <summary>
		/// Method wrapping functions from table class - Fills a EntityList with all objects. BEWARE! No WHERE applied!
		/// </summary>
		public static void Fill(IList<ContractType> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Method wrapping functions from table class – Fills a EntityList with objects matching a filter in the form of a WHERE clause!
		/// Example: 
		/// int id = 10; string name = "MyName"
		/// ClassExampleDb.Fill(item.Fields, id, name); 
		/// </summary>
		public static void Fill(IList<ContractType> list, params object[] parameters)
		{
			// Parameters are handed to the adapter as given; their number and order must match the
			// filter the adapter applies.
			Adapter.Fill(list, parameters);
		}

		/// <summary>
		/// Method wrapping functions from table class – Fills the Item with data. The object is identified by its Primary Key
		/// </summary>
		public static ContractType LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		/// <summary>
		/// Method wrapping functions from table class - Provide first item matching the filter in the form of a WHERE clause",
		/// </summary>
		public static ContractType LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static EntityList<ContractType> Load()
		{
			// Loads every row with no filter, like Fill(list).
			return Adapter.Load();
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static EntityList<ContractType> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static void Update(ContractType item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Method wrapping functions from table class. Use when part of a transaction
		/// </summary>
		public static void Update(ContractType item, IDbConnection conn, IDbTransaction trans)
		{
			// Runs on the caller's connection and transaction, so committing, rolling back and
			// closing stay with the caller.
			Adapter.Update(item, conn, trans);
		}

		/// <summary>
		/// Method wrapping functions from table class
		/// </summary>
		public static void Update(IList<ContractType> list)
		{
			Adapter.Update(list);
		}

		/// <summary>
		/// Method wrapping functions from table class. Use when part of a transaction
		/// </summary>
		public static void Update(IList<ContractType> list, IDbConnection conn, IDbTransaction trans)
		{
			// Same as the single-item overload, for a whole list inside one caller-owned
			// transaction.
			Adapter.Update(list, conn, trans);
		}
	}
}
