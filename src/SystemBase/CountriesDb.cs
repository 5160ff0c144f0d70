/*
 * Static shortcut over one shared CountriesAdapter. Each method forwards directly to that adapter,
 * which is built on first use with the global database type and connection string.
 */
using System.Collections.Generic;
using System.Data;

namespace Sellario.SystemBase
{
	public static class CountriesDb
	{
		private static CountriesAdapter _adapter;
		/// <summary>
		/// Built once, on first access; every later call reuses the same instance.
		/// </summary>
		public static CountriesAdapter Adapter { get { if (_adapter == null) _adapter = new CountriesAdapter(); return _adapter; } }

		public static Country NewItem() { return Adapter.NewItem(); }
		public static Country NewItem(IDataReader reader) { return Adapter.NewItem(reader); }
		public static void Fill(IList<Country> list) { Adapter.Fill(list); }
		public static void Fill(IList<Country> list, params object[] parameters) { Adapter.Fill(list, parameters); }
		public static Country LoadById(object idValue) { return Adapter.LoadById(idValue); }
		public static Country LoadFirst(params object[] parameters) { return Adapter.LoadFirst(parameters); }
		public static Sellario.DatabaseApp.EntityList<Country> Load() { return Adapter.Load(); }
		public static Sellario.DatabaseApp.EntityList<Country> Load(params object[] parameters) { return Adapter.Load(parameters); }
		public static void Update(Country item) { Adapter.Update(item); }
		/// <summary>
		/// These overloads pass a caller-supplied connection and transaction through to the
		/// adapter.
		/// </summary>
		public static void Update(Country item, IDbConnection conn, IDbTransaction trans) { Adapter.Update(item, conn, trans); }
		public static void Update(IList<Country> list) { Adapter.Update(list); }
		public static void Update(IList<Country> list, IDbConnection conn, IDbTransaction trans) { Adapter.Update(list, conn, trans); }
	}
}
