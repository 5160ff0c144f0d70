/*
 * Gives static access to historic incidence records by passing every call unchanged to one
 * IncidencesHistoricAdapter, which is created when Adapter is first read and reused afterwards.
 * Reads return a single item or an EntityList. Writes go through Update, either without a
 * connection or with a connection and transaction supplied by the caller.
 */
#region using directives

using System.Collections;
using System.Collections.Generic;
using System.Data;

using Sellario;
using Sellario.DatabaseApp;
using Sellario.PresenceControl;

#endregion

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Adapter results class.
	/// </summary>
	public static class IncidencesHistoricDb
	{
		#region Fields

        /// <summary>
        /// The single shared adapter. It stays null until the Adapter property is first read.
        /// </summary>
        private static IncidencesHistoricAdapter _adapter;

		#endregion

        #region Properties

        public static IncidencesHistoricAdapter Adapter
        {
            get
            {
                // Only the first read creates the adapter, so every method works on the same
                // instance.
                if (_adapter == null)
                {
                    _adapter = new IncidencesHistoricAdapter();
                }

                return _adapter;
            }
        }

        #endregion

        #region Methods

        public static IncidenceHistoric NewItem()
        {
            return Adapter.NewItem();
        }

        public static IncidenceHistoric NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<IncidenceHistoric> list) 
        {
            Adapter.Fill(list);
        }

        /// <summary>
        /// The params values are passed on as given, and the adapter decides how they filter the
        /// rows.
        /// </summary>
        public static void Fill(IList<IncidenceHistoric> list, params object[] parameters) 
        {
            Adapter.Fill(list, parameters);
        }

        public static IncidenceHistoric LoadById(object idValue) 
        {
            return Adapter.LoadById(idValue);
        }

        public static IncidenceHistoric LoadFirst(params object[] parameters) 
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<IncidenceHistoric> Load() 
        {
            return Adapter.Load();
        }

        public static EntityList<IncidenceHistoric> Load(params object[] parameters) 
        {
            return Adapter.Load(parameters);
        }

        public static void Update(IncidenceHistoric item) 
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// Passes the caller's connection and transaction through so the write can join the
        /// caller's unit of work.
        /// </summary>
        public static void Update(IncidenceHistoric item, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<IncidenceHistoric> list) 
        {
            Adapter.Update(list);
        }

        /// <summary>
        /// List form of the caller-transaction update. It hands the whole list to the adapter in
        /// one call.
        /// </summary>
        public static void Update(IList<IncidenceHistoric> list, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(list, conn, trans);
        }

        #endregion
    }
}
