using System.Collections.Generic;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Class to work with Users table
	/// </summary>
	public static class UsersDb
	{
		/// <summary>
		/// Created lazily on first use and then shared by every call through this class.
		/// </summary>
		private static UsersAdapter _adapter;

		/// <summary>
		/// Gets the adapter to work with data base manually.
		/// </summary>
		public static UsersAdapter Adapter
		{
			// The null check is not locked, so two threads reaching it at once could each build
			// their own adapter.
			get
			{
				if (_adapter == null)
					_adapter = new UsersAdapter();
				return _adapter;
			}
		}

		/// <summary>
		/// Creates a new item.
		/// </summary>
		public static User NewItem()
		{
			return Adapter.NewItem();
		}

		/// <summary>
		/// Creates a new item from a data reader.
		/// </summary>
		public static User NewItem(System.Data.IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		/// <summary>
		/// Fills a list with records from a data base.
		/// </summary>
		public static void Fill(IList<User> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// Fills a list with records from a data base by parameters.
		/// </summary>
		public static void Fill(IList<User> list, params object[] parameters)
		{
			// The parameters are passed through unchanged; their order and meaning are defined by
			// the adapter's queries.
			Adapter.Fill(list, parameters);
		}

		/// <summary>
		/// Loads a record from a data base by its primary key values.
		/// </summary>
		public static User LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		/// <summary>
		/// Fill an item from the frist item in data base with the specified parameters.
		/// </summary>
		public static User LoadFirst(params object[] parameters)
		{
			// Returns whatever the adapter gives back when no record matches the parameters.
			return Adapter.LoadFirst(parameters);
		}

		/// <summary>
		/// Creates a list of all objects 
		/// mapped to Users table in a data base.
		///	</summary>
		public static Sellario.DatabaseApp.EntityList<User> Load()
		{
			return Adapter.Load();
		}

		/// <summary>
		/// Creates a list of 
		/// User objects from a data base by parameters.
		/// </summary>
		public static Sellario.DatabaseApp.EntityList<User> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		/// <summary>
		/// Saves a User instance to the appropiate table in a data base.
		/// </summary>
		/// <param name="item">the item to save</param>
		public static void Update(User item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// Saves a User instance to the appropiate table in a data base
		/// using a transaction.
		/// </summary>
		/// <param name="item">the item to save</param>
		/// <param name="conn">the connection</param>
		/// <param name="trans">the transaction</param>
		public static void Update(User item, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
		{
			// The caller owns the connection and transaction and must commit or roll back; this
			// call only takes part in them.
			Adapter.Update(item, conn, trans);
		}

		/// <summary>
		/// Saves a list of User objects to the appropiate table in a data base.
		/// </summary>
		/// <param name="list">the list of users to save</param>
		public static void Update(IList<User> list)
		{
			Adapter.Update(list);
		}

		/// <summary>
		/// Saves a list of User objects to the appropiate table in a data base
		/// using a transaction.
		/// </summary>
		/// <param name="list">the list of users to save</param>
		/// <param name="conn">the connection</param>
		/// <param name="trans">the transaction</param>
		public static void Update(IList<User> list, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
		{
			// Use this overload when the list must be saved together with other changes in one
			// transaction.
			Adapter.Update(list, conn, trans);
		}
	}
}
