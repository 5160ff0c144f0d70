/*
 * Static access point for SystemServer records: every member forwards to one shared
 * SystemServersAdapter, so callers never hold an adapter themselves. The adapter is created on
 * first use of Adapter and reused afterwards. Reads (NewItem, Fill, LoadById, LoadFirst, Load) and
 * writes (Update) go through that same instance.
 */
using System.Collections.Generic;

namespace Sellario.SystemBase
{
    /// <summary>
    /// This object class is generated for table SystemServers
    /// </summary>
    public static class SystemServersDb
    {
        private static SystemServersAdapter _adapter; 
        static public SystemServersAdapter Adapter
        {
            get
            {
                // The adapter is built only on first access and stored, so later calls here reuse
                // it.
                if (_adapter == null)
                {
                    _adapter = new SystemServersAdapter();
                }
                return _adapter;
            }
        }


        static public SystemServer NewItem()
        {
            return Adapter.NewItem();
        }

        static public SystemServer NewItem(System.Data.IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        static public void Fill(IList<SystemServer> list)
        {
            Adapter.Fill(list);
        }

        /// <summary>
        /// The parameters array is passed to the adapter unchanged; how its values are applied is
        /// decided by the adapter.
        /// </summary>
        static public void Fill(IList<SystemServer> list, params object[] parameters)
        {
            Adapter.Fill(list, parameters);
        }

        static public SystemServer LoadById(object idValue)
        {
            return Adapter.LoadById(idValue);
        }

        static public SystemServer LoadFirst(params object[] parameters)
        {
            return Adapter.LoadFirst(parameters);
        }

        static public Sellario.DatabaseApp.EntityList<SystemServer> Load()
        {
            return Adapter.Load();
        }

        static public Sellario.DatabaseApp.EntityList<SystemServer> Load(params object[] parameters)
        {
            return Adapter.Load(parameters);
        }

        static public void Update(SystemServer item)
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// The caller's connection and transaction go to the adapter with the item, unlike the
        /// overload above.
        /// </summary>
        static public void Update(SystemServer item, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
        {
            Adapter.Update(item, conn, trans); 
        }

        static public void Update(IList<SystemServer> list)
        {
            Adapter.Update(list); 
        }

        static public void Update(IList<SystemServer> list, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
        {
            Adapter.Update(list, conn, trans); 
        }
    }
}
