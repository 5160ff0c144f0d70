/*
 * Static access point for IdentificationAttribute rows. Most methods forward to a shared
 * IdentificationAttributesAdapter that is created on first use. GetIdentificationAttributes
 * instead runs its own query to list the attributes of one identification type.
 */
using System.Data;
using System.Collections.Generic;
using Sellario.DatabaseApp;
using Sellario.IdentificationDevices;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Estático para la manipulación de la tabla IdentificationAttributes
/// </summary>
	public static class IdentificationAttributesDb
	{
        #region Private Members

        private static IdentificationAttributesAdapter _adapter;

        #endregion

        #region Queries

        public static IDataReader GetIdentificationAttributes(DeviceType type)
        {
			const string sql = @"SELECT 
					            IdentificationAttributes.id,
					            IdentificationAttributes.idServer,
					            IdentificationAttributes.idLocal,
					            IdentificationAttributes.employeeId,
					            IdentificationAttributes.identificationType,
					            IdentificationAttributes.binaryAttribute,
					            IdentificationAttributes.textAttribute
				            FROM
					            IdentificationAttributes

				            WHERE IdentificationAttributes.identificationType = @identificationType";

            return AppPersistence.DbProvider.ExecuteReader(sql, 
                "identificationType", (int)type);
    	}
        
        #endregion

        #region Adapter

        /// <summary>
        /// Created with the default constructor on the first read and reused for every later call
        /// through this class.
        /// </summary>
        public static IdentificationAttributesAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    _adapter = new IdentificationAttributesAdapter();
                }

                return _adapter;
            }
        }


		public static IdentificationAttribute NewItem()
		{
			return Adapter.NewItem();
		}

		public static IdentificationAttribute NewItem(IDataReader reader)
		{
			return Adapter.NewItem(reader);
		}

		public static void Fill(IList<IdentificationAttribute> list)
		{
			Adapter.Fill(list);
		}

		/// <summary>
		/// The parameters go to the adapter unchanged and are matched against its select query.
		/// </summary>
		public static void Fill(IList<IdentificationAttribute> list, params object[] parameters)
		{
			Adapter.Fill(list, parameters);
		}

        public static IdentificationAttribute LoadById(object idValue)
		{
			return Adapter.LoadById(idValue);
		}

		public static IdentificationAttribute LoadFirst(params object[] parameters)
		{
			return Adapter.LoadFirst(parameters);
		}

		public static EntityList<IdentificationAttribute> Load()
		{
			return Adapter.Load();
		}

		public static EntityList<IdentificationAttribute> Load(params object[] parameters)
		{
			return Adapter.Load(parameters);
		}

		public static void Update(IdentificationAttribute item)
		{
			Adapter.Update(item);
		}

		/// <summary>
		/// The connection and transaction overloads let an update run inside a transaction the
		/// caller already opened.
		/// </summary>
		public static void Update(IdentificationAttribute item, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(item, conn, trans);
		}

		public static void Update(IList<IdentificationAttribute> list)
		{
			Adapter.Update(list);
		}

		public static void Update(IList<IdentificationAttribute> list, IDbConnection conn, IDbTransaction trans)
		{
			Adapter.Update(list, conn, trans);
		}

        #endregion
    }
}
