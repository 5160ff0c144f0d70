/*
 * A static facade for role-right records that hands every create, fill, load and update call to
 * one RoleRightsAdapter, built the first time any member touches Adapter. Each method passes its
 * arguments through unchanged and returns whatever the adapter returns, so all behaviour, query
 * meaning and error handling live in the adapter. The transaction overloads let callers supply
 * their own connection and transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
    /// <summary>
    /// 角色权限管理(ROLE_RIGHTS)数据控制器
    /// </summary>
    public static class RoleRightsDb
    {
        /// <summary>
        /// Shared by every call in the process once it has been created.
        /// </summary>
        private static RoleRightsAdapter _adapter;
        public static RoleRightsAdapter Adapter
        {
            get
            {
                // Built on first access and reused afterward, so no adapter exists until a caller
                // first needs one.
                if (_adapter == null)
                {
                    _adapter = new RoleRightsAdapter();
                }
                return _adapter;
            }
        }
        #region NewItem

        public static RoleRight NewItem()
        {
            return Adapter.NewItem();
        }

        public static RoleRight NewItem(IDataReader reader)
        {
            return Adapter.NewItem(reader);
        }

        #endregion

        #region Fill
        public static void Fill(IList<RoleRight> list)
        {
            Adapter.Fill(list);
        }
        /// <summary>
        /// The parameters are forwarded as given; how they filter rows is decided by the adapter.
        /// </summary>
        public static void Fill(IList<RoleRight> list, params object[] parameters)
        {
            Adapter.Fill(list, parameters);
        }

        #endregion

        #region LoadByID

        public static RoleRight LoadById(object idValue)
        {
            return Adapter.LoadById(idValue);
        }


        #endregion

        #region LoadFirst
        public static RoleRight LoadFirst(params object[] parameters)
        {
            return Adapter.LoadFirst(parameters);
        }
        #endregion

        #region Load
        /// <summary>
        /// 加载列表
        /// </summary>
        public static EntityList<RoleRight> Load()
        {
            return Adapter.Load();
        }
        /// <summary>
        /// 加载列表
        /// </summary>
        public static EntityList<RoleRight> Load(params object[] parameters)
        {
            return Adapter.Load(parameters);
        }
        #endregion

        #region Update

        public static void Update(RoleRight item)
        {
            Adapter.Update(item);
        }

        /// <summary>
        /// The caller owns conn and trans, including opening, committing and disposing them.
        /// </summary>
        public static void Update(RoleRight item, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(item, conn, trans);
        }

        public static void Update(IList<RoleRight> list)
        {
            Adapter.Update(list);
        }

        public static void Update(IList<RoleRight> list, IDbConnection conn, IDbTransaction trans)
        {
            Adapter.Update(list, conn, trans);
        }

        #endregion
    }
}
