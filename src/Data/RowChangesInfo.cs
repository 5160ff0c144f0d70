/*
 * Holds the details of one row change as plain settable properties with no logic. They record the
 * table and row id, the operation, version and date, a change id, a server counter and any
 * synchronization exception. The Serializable attribute allows binary serialization of instances,
 * which needs every field type, including SyncException and DbOperation, to be serializable too.
 */
using System;

namespace Sellario.Data
{
	[Serializable]
	public sealed class RowChangesInfo
    {
        private SyncException exception;
        public SyncException Exception
        {
            get { return exception; }
            set { exception = value; }
        }

        private object rowIdValue;
        public object RowIdValue
        {
            get { return rowIdValue; }
            set { rowIdValue = value; }
        }

        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        private int version;
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        private DbOperation operation;
        public DbOperation Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        private int lastChangesServer;
        public int LastChangesServer
        {
            get { return lastChangesServer; }
            set { lastChangesServer = value; }
        }
	}
}
