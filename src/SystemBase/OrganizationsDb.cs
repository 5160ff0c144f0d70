/*
 * Data access for Organization entities. Most members forward unchanged to one shared
 * OrganizationsAdapter, created on first use. LoadParentItems runs its own SQL to read top-level
 * organizations straight from the database provider.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
    public static class OrganizationsDb
    {
        #region Code generetor handled code ( Don't modify ) ---------------------- 

        #region Adapter Property

        /// <summary>
        /// Propiedad de acceso al adapter 
        /// </summary>
        static OrganizationsAdapter _adapter;
        /// <summary>
        /// Lazily creates the adapter on first access and returns that same instance to every later
        /// caller.
        /// </summary>
        public static OrganizationsAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    _adapter = new OrganizationsAdapter();
                }
                return _adapter;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns a new Organization built by the adapter, without reading from the database.
        /// </summary>
        public static Organization NewItem()
        {
            return Adapter.NewItem();
        }

        #endregion

        #region NewItem

        // GENERATED_FROM_METHOD: Organization NewItem( IDataReader reader )

        public static Organization NewItem(IDataReader reader)
        {
            // Builds an Organization from the current row of a reader the caller has already
            // positioned.
            return Adapter.NewItem(reader);
        }

        #endregion

        #region Fill

        // GENERATED_FROM_METHOD: void Fill( IList` 1<Organization> list )

        /// <summary>
        /// Carga un lista con los datos que recupera la consulta enviada
        /// </summary>
        public static void Fill(IList<Organization> list)
        {
            // Adds the loaded items into the caller's list instead of returning a new one.
            Adapter.Fill(list);
        }

        #endregion

        #region Fill (With where conditions)

        // GENERATED_FROM_METHOD: void Fill( IList` 1<Organization> list, params object[] parameters )

        public static void Fill(IList<Organization> list, params object[] parameters)
        {
            // The parameters are passed through unchanged; their meaning as where conditions is
            // defined by the adapter.
            Adapter.Fill(list, parameters);
        }

        #endregion

        #region LoadById 

        // GENERATED_FROM_METHOD: Organization LoadById( object idValue )

        public static Organization LoadById(object idValue)
        {
            // Loads a single Organization by its key value, as resolved by the adapter.
            return Adapter.LoadById(idValue);
        }

        #endregion

        #region LoadFirst (with where conditions)

        // GENERATED_FROM_METHOD: Organization LoadFirst( params object[] parameters )

        public static Organization LoadFirst(params object[] parameters)
        {
            // Same where parameters as Fill, returning the first matching Organization.
            return Adapter.LoadFirst(parameters);
        }

        #endregion

        #region Load All

        // GENERATED_FROM_METHOD: EntityList` 1<Organization> Load()

        public static EntityList<Organization> Load()
        {
            return Adapter.Load();
        }

        #endregion

        #region Load (With where conditions) Method

        // GENERATED_FROM_METHOD: EntityList` 1<Organization> Load( params object[] parameters )

        public static EntityList<Organization> Load(params object[] parameters)
        {
            return Adapter.Load(parameters);
        }

        #endregion

        #region Update Method

        /// <summary>
        /// These overloads leave connection handling to the adapter.
        /// </summary>
        public static void Update(Organization item)
        {
            Adapter.Update(item);
        }
        /// <summary>
        /// These overloads let the caller include the update in a connection and transaction it
        /// already holds.
        /// </summary>
        public static void Update(Organization item, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<Organization> list)
        {
            Adapter.Update(list);
        }
        public static void Update(IList<Organization> list, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(list, conn, trans);
        }

        #endregion

        #endregion // Code generetor handled code ( Don't modify ) ---------------------- 

        #region LoadWithParents

        /// <summary>
        /// Returns the organizations that have no parent, ordered by description. Each item is
        /// built directly from the reader and marked Unchanged right after construction; an empty
        /// result gives an empty list.
        /// </summary>
        public static List<Organization> LoadParentItems()
        {
            // The IS NULL filter on parentOrganizationItem keeps only top-level rows; child
            // organizations are never included.
            string query = @"SELECT 
					Organizations.id,
					Organizations.description,
					Organizations.parentOrganizationItem,
					Organizations.contact,
					Organizations.phone1,
					Organizations.phone2,
					Organizations.phone3,
					Organizations.fax,
					Organizations.mail1,
					Organizations.mail2,
					Organizations.webPage,
					Organizations.webPage2,
					Organizations.addressLine1,
					Organizations.addressLine2,
					Organizations.province,
					Organizations.postalCode,
					Organizations.comments
				FROM
					Organizations					

                WHERE Organizations.parentOrganizationItem IS NULL
				
				ORDER BY description";
            List<Organization> list = new List<Organization>();
            // The using block closes the reader even if building an Organization throws partway
            // through.
            using (IDataReader reader = AppPersistence.DbProvider.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    Organization item = new Organization(reader);
                    // The status is set after the constructor, so it overrides whatever status the
                    // constructor assigned.
                    item.Status = Sellario.DatabaseApp.EntityStatus.Unchanged;
                    list.Add(item);
                }
            }
            return list;
        }

        #endregion
    }
}
