/*
 * Static entry point for HolidayRequest persistence. Every method forwards to one
 * HolidayRequestsAdapter, which is created the first time Adapter is read and then shared by all
 * calls.
 */
using System.Data;
using System.Collections.Generic;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Estático para la manipulación de la tabla HolidayRequests
/// </summary>
	public static class HolidayRequestsDb
	{
        #region Private Members

        private static HolidayRequestsAdapter _adapter;

        #endregion

        #region Adapter

        /// <summary>
        /// Builds the adapter with its parameterless constructor on the first read. Later reads
        /// return the same instance.
        /// </summary>
        public static HolidayRequestsAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    _adapter = new HolidayRequestsAdapter();
                }

                return _adapter;
            }
        }


		public static HolidayRequest NewItem()
		{
			return Adapter.NewItem();
		}

		public static HolidayRequest NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<HolidayRequest> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// The parameters are passed on unchanged, so their meaning is whatever the adapter's
		/// select query expects.
		/// </summary>
		public static void Fill(IList<HolidayRequest> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

        public static HolidayRequest LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static HolidayRequest LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<HolidayRequest> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<HolidayRequest> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(HolidayRequest item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// These overloads take the caller's connection and transaction, so the save can run inside
		/// a larger unit of work.
		/// </summary>
		public static void Update(HolidayRequest item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<HolidayRequest> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<HolidayRequest> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}

        #endregion
    }
}
