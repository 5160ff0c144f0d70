/*
 * Gives static access to historic work-day period records by forwarding every call unchanged to
 * one WorkDayPeriodsHistoricAdapter, which is created the first time Adapter is read. Results come
 * back as single items or EntityList instances. Update can run with or without a connection and
 * transaction supplied by the caller.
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
	public static class WorkDayPeriodsHistoricDb
	{
		#region Fields

        /// <summary>
        /// The single adapter shared by all methods. It stays null until the Adapter property is
        /// first read.
        /// </summary>
        private static WorkDayPeriodsHistoricAdapter _adapter;

		#endregion

        #region Properties

        public static WorkDayPeriodsHistoricAdapter Adapter
        {
            get
            {
                // Only the first read creates the adapter, and every later read returns the same
                // one.
                if (_adapter == null)
                {
                    _adapter = new WorkDayPeriodsHistoricAdapter();
                }

                return _adapter;
            }
        }

        #endregion

        #region Methods

        public static WorkDayPeriodHistoric NewItem()
        {
            return Adapter.NewItem();
        }

        public static WorkDayPeriodHistoric NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<WorkDayPeriodHistoric> list) 
        {
            Adapter.Fill(list);
        }

        /// <summary>
        /// The params values are passed straight through, and the adapter decides how they select
        /// rows.
        /// </summary>
        public static void Fill(IList<WorkDayPeriodHistoric> list, params object[] parameters) 
        {
            Adapter.Fill(list, parameters);
        }

        public static WorkDayPeriodHistoric LoadById(object idValue) 
        {
            return Adapter.LoadById(idValue);
        }

        public static WorkDayPeriodHistoric LoadFirst(params object[] parameters) 
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<WorkDayPeriodHistoric> Load() 
        {
            return Adapter.Load();
        }

        public static EntityList<WorkDayPeriodHistoric> Load(params object[] parameters) 
        {
            return Adapter.Load(parameters);
        }

        public static void Update(WorkDayPeriodHistoric item) 
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// Passes the caller's connection and transaction through so the write can be part of the
        /// caller's transaction.
        /// </summary>
        public static void Update(WorkDayPeriodHistoric item, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<WorkDayPeriodHistoric> list) 
        {
            Adapter.Update(list);
        }

        /// <summary>
        /// List form of the caller-transaction update. The whole list is handed over in one call.
        /// </summary>
        public static void Update(IList<WorkDayPeriodHistoric> list, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(list, conn, trans);
        }

        #endregion
    }
}
