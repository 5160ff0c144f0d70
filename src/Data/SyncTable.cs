/*
 * Pairs a table name with the synchronization mode chosen for it.
 */
namespace Sellario.Data
{
	public sealed class SyncTable
	{
		private string tableName;
		public string TableName 
		{
			get { return tableName; }	
			set { tableName = value; }
		}

		private SyncMode mode;
		public SyncMode Mode 
		{
			get { return mode; }	
			set { mode = value; }
		}
	}
}
