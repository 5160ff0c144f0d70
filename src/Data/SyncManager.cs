/*
 * Holds the settings for change synchronization: an enabled flag, the database type, a connection
 * string, a provider and the set of tables to track. It can also tell whether a saved row belongs
 * to a tracked table. SaveChanges does nothing when disabled and otherwise checks the table name
 * against Tables.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace Sellario.Data
{
    public sealed class SyncManager
    {
        List<SyncTable> _tables;
        bool enabled;
        DbProvider dbProvider;
        DatabaseType databaseType;
        string connString;

        public string ConnString
        {
            get { return connString; }
            set { connString = value; }
        }

        public DatabaseType DatabaseType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        public SyncManager(bool enabled, List<SyncTable> tables, DatabaseType dbType, string connString)
        {
            this.databaseType = dbType;
            this.connString = connString;
            this.enabled = enabled;
            SortTables( tables);
        }

        public DbProvider DbProvider
        {
            get { return dbProvider; }
            set { dbProvider = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Created empty on first read, so callers can add tables without a null check.
        /// </summary>
        public List<SyncTable> Tables
        {
            get
            {
                if (_tables == null)
                {
                    _tables = new List<SyncTable>();
                }
                return _tables;
            }
        }

        private void SortTables(List<SyncTable> tables)
        {
        }

        public void SaveChanges(string tableName, object rowIdValue, DbOperation operation, IDbConnection conn, IDbTransaction trans)
        {
            // With enabled false, the table is not looked up at all.
            if (enabled)
            {
                NeedsToBeSynchronized(tableName);
            }
        }

        /// <summary>
        /// A linear scan using ordinal, case-sensitive string equality, so "Orders" and "orders"
        /// count as different tables. An empty Tables list gives false.
        /// </summary>
        private bool NeedsToBeSynchronized(string tableName)
        {
            foreach (SyncTable table in Tables)
            {
                if (table.TableName == tableName)
                    return true;
            }
            
            return false;
        }
    }
}
