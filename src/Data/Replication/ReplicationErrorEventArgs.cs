/*
 * Carries the details of a failed replication step to event handlers: the exception, the row
 * changes involved, and the server and database they were bound for. All four values can still be
 * changed after construction.
 */
using System;

namespace Sellario.Data.Replication
{
    public sealed class ReplicationErrorEventArgs : EventArgs
    {
        RowChanges rowChanges;
        string dataSource;
        string database;
        Exception exception;

        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }

        public string Database
        {
            get { return database; }
            set { database = value; }
        }
        
        public string DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
        
        public RowChanges RowChanges
        {
            get { return rowChanges; }
            set { rowChanges = value; }
        }

        /// <summary>
        /// The server argument is stored as DataSource.
        /// </summary>
        public ReplicationErrorEventArgs(Exception ex, RowChanges rowChanges, string server, string database)
        {
            this.exception = ex;
            this.rowChanges = rowChanges;
            this.dataSource = server;
            this.database = database;
        }
    }
}
