/*
 * Gives static access to Role persistence. Each Adapter-style method forwards to one RolesAdapter,
 * which is created on the first read of Adapter and reused by later calls, so callers never build
 * an adapter themselves. LoadUsers skips the adapter and runs its own join query through
 * AppPersistence.DbProvider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase {
	/// <summary>
	/// Definición de la clase RolesDb.
	/// </summary>
    public static class RolesDb
    {
        private static RolesAdapter _adapter;
        public static RolesAdapter Adapter
        {
            get
            {
                // The adapter is built only when this is first read while the field is still null;
                // every later read returns that same instance.
                if (_adapter == null)
                {
                    _adapter = new RolesAdapter();
                }
                return _adapter;
            }
        }

        //
        // Métodos Adapter
        public static Role NewItem()
        {
            return Adapter.NewItem();
        }

        public static Role NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<Role> list)
        {
            Adapter.Fill(list);
        }

        public static void Fill(IList<Role> list, params Object[] parameters)
        {
            Adapter.Fill(list, parameters);
        }

        public static Role LoadById(Object idValue)
        {
            return Adapter.LoadById(idValue);
        }

        public static Role LoadFirst(params Object[] parameters)
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<Role> Load()
        {
            return Adapter.Load();
        }

        public static EntityList<Role> Load(params Object[] parameters)
        {
            return Adapter.Load(parameters);
        }

        public static void Update(Role item)
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// These overloads pass the caller's connection and transaction to the adapter unchanged,
        /// so the save can run inside work the caller already controls.
        /// </summary>
        public static void Update(Role item, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<Role> list)
        {
            Adapter.Update(list);
        }

        public static void Update(IList<Role> list, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(list, conn, trans);
        }

        //
        // Custom Methods
        //

        public static Table LoadUsers(string roleId)
		{
			// Selects a single name column, one row per user linked to the role through
			// SecurityUserRoles; a role with no linked users yields no rows.
			String query = @"SELECT name FROM SecurityUsers INNER JOIN SecurityUserRoles
                              ON SecurityUserRoles.userId = SecurityUsers.id WHERE roleId = @roleId";
			// The role id is bound as the roleId parameter, not pasted into the SQL text.
			return AppPersistence.DbProvider.LoadTable(query, "roleId", roleId);
		}
    }
}
