/*
 * Gives static access to work-day types by forwarding the basic load, fill and update calls to one
 * WorkDayTypesAdapter, which is created on first use. The extra LoadById overload can also fill a
 * loaded type's WorkPeriods and Incidences lists through WorkDayPeriodsDb and IncidencesDb, so the
 * type can be returned either on its own or with its child records.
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
	public static class WorkDayTypesDb
	{
		#region Fields

        /// <summary>
        /// The shared adapter. It stays null until the Adapter property is first read.
        /// </summary>
        private static WorkDayTypesAdapter _adapter;

		#endregion

        #region Properties

        public static WorkDayTypesAdapter Adapter
        {
            get
            {
                // Only the first read creates the adapter, and every later read reuses it.
                if (_adapter == null)
                {
                    _adapter = new WorkDayTypesAdapter();
                }

                return _adapter;
            }
        }

        #endregion

        #region Methods

        public static WorkDayType NewItem()
        {
            return Adapter.NewItem();
        }

        public static WorkDayType NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        public static void Fill(IList<WorkDayType> list) 
        {
            Adapter.Fill(list);
        }

        public static void Fill(IList<WorkDayType> list, params object[] parameters) 
        {
            Adapter.Fill(list, parameters);
        }

        public static WorkDayType LoadById(object idValue) 
        {
            return Adapter.LoadById(idValue);
        }

        public static WorkDayType LoadFirst(params object[] parameters) 
        {
            return Adapter.LoadFirst(parameters);
        }

        public static EntityList<WorkDayType> Load() 
        {
            return Adapter.Load();
        }

        public static EntityList<WorkDayType> Load(params object[] parameters) 
        {
            return Adapter.Load(parameters);
        }

        public static void Update(WorkDayType item) 
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// Passes the caller's connection and transaction through so the write can be part of the
        /// caller's transaction.
        /// </summary>
        public static void Update(WorkDayType item, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<WorkDayType> list) 
        {
            Adapter.Update(list);
        }

        public static void Update(IList<WorkDayType> list, IDbConnection conn, IDbTransaction trans) 
        {
            Adapter.Update(list, conn, trans);
        }

        #endregion

        #region Methods - LoadById(lazyLoad)

        /// <summary>
        /// Loads the type through the plain LoadById first. When lazyLoad is true, or nothing was
        /// found, that result is returned with no child loading.
        /// </summary>
        public static WorkDayType LoadById(object idValue, bool lazyLoad)
        {
            WorkDayType item = LoadById(idValue);

            if ((item == null) || lazyLoad)
            {
                return item;
            }

            // Fills both child lists on the loaded item by calling Fill with "workDayId" and the
            // item's Id. These fills run separately, outside any shared transaction.
            WorkDayPeriodsDb.Fill(item.WorkPeriods, "workDayId", item.Id);
            IncidencesDb.Fill(item.Incidences, "workDayId", item.Id);

            return item;
        }

        #endregion
    }
}
