/*
 * Static front for one shared UserRolesAdapter: each method passes its arguments straight to the
 * adapter and returns its result. The adapter is created the first time Adapter is read and reused
 * afterwards. The Update overloads that take a connection and transaction let callers run the
 * update inside their own transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

using Sellario.Data;
using Sellario.DatabaseApp;
using System.Security;

namespace Sellario.SystemBase
{	
	public static class UserRolesDb
	{
		// Only initialized if accessed
		private static UserRolesAdapter _adapter;
		public static UserRolesAdapter Adapter
		{
			get {
				if (_adapter == null)
					_adapter = new UserRolesAdapter();
				return _adapter;
			}
		}

		public static UserRole NewItem() {
			return Adapter.NewItem();
		}
		public static UserRole NewItem(IDataReader reader) {
			return Adapter.NewItem(reader);
		}
		public static void Fill(IList<UserRole> list) {
			Adapter.Fill(list);
		}
		/// <summary>
		/// The extra values are passed to the adapter unchanged as its params array.
		/// </summary>
		public static void Fill(IList<UserRole> list, params object[] parameters) {
			Adapter.Fill(list, parameters);
		}
		public static UserRole LoadById(object idValue) {
			return Adapter.LoadById(idValue);
		}
		public static UserRole LoadFirst(params object[] parameters) {
			return Adapter.LoadFirst(parameters);
		}
		public static EntityList<UserRole> Load() {
			return Adapter.Load();
		}
		public static EntityList<UserRole> Load(params object[] parameters) {
			return Adapter.Load(parameters);
		}
		public static void Update(UserRole item) {
			Adapter.Update(item);
		}
		/// <summary>
		/// The caller owns the connection and transaction passed here, including committing or
		/// rolling back.
		/// </summary>
		public static void Update(UserRole item, IDbConnection conn, IDbTransaction trans) {
			Adapter.Update(item, conn, trans);
		}
		public static void Update(IList<UserRole> list) {
			Adapter.Update(list);
		}
		public static void Update(IList<UserRole> list, IDbConnection conn, IDbTransaction trans) {
			Adapter.Update(list, conn, trans);
		}
	}
}
