/*
 * Carries one replication notification: the row changes plus the server and database they came
 * from, set by the constructor and still writable afterward through the three properties.
 */
using System;

namespace Sellario.Data.Replication
{
    public sealed class ReplicationEventArgs : EventArgs
    {
        private RowChanges rowChanges;

        private string dataSource;

        private string database;
		
		public string Database {
		get {
				return database;
			}
			set {
				database = value;
			}
		}
		public string DataSource {
		get {
				return dataSource;
			}
			set {
				dataSource = value;
			}
		}
		public RowChanges RowChanges {
		get {
				return rowChanges;
			}
			set {
				rowChanges = value;
			}
		}
		
		/// <summary>
		/// The server argument is stored as DataSource; no value is checked for null.
		/// </summary>
		public ReplicationEventArgs(RowChanges changes, string server, string database)
		{
			rowChanges = changes;
			dataSource = server;
			this.database = database;
		}
	}
}
