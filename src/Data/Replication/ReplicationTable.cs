using System.Data.OleDb;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.Data.Replication
{
	/// <summary>
	/// Stores replicated table info
	/// </summary>

	internal sealed class ReplicationTable
	{		
		#region Private fields

		/// <summary>
		/// Holds the name of a table that takes part in replication, together with how it is
		/// replicated.
		/// </summary>
		private string tableName;
		private ReplicationTypes replicationType;
		#endregion

		#region Public properties

		/// <summary>
		/// Tells how this table is replicated. It is left at the enum's default until it is set.
		/// </summary>
		public ReplicationTypes ReplicationType
		{
			get {return replicationType;}
			set {replicationType = value;}
		}

		/// <summary>
		///	Table name
		/// </summary>

		public string TableName
		{
			get {return tableName;}
			set {tableName = value;}
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new replication table info instance
		/// </summary>

		public ReplicationTable()
		{
		}

		#endregion
	}
}
