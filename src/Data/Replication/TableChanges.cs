/*
 * Holds the row changes of one table together with its name, an error flag and a transfer type,
 * and can be enumerated as its rows.
 */
using System.Collections.Generic;

namespace Sellario.Data.Replication
{
	/// <summary>
	/// Todos los cambios de una sola tabla. Usado por el método ReplicateData.
	/// </summary>
	public sealed class TableChanges : IEnumerable<RowChanges>
	{
		List<RowChanges> rowChanges;
		string tableName;
		bool throwErrors;
		TransferType transferType;

		public TransferType TransferType
		{
			get { return this.transferType; }
			set { this.transferType = value;}
		}

		public bool ThrowErrors
		{
			get { return this.throwErrors; }
			set { this.throwErrors = value; }
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>
		/// Created on first read, so it is never null, and callers add rows straight into the
		/// returned list.
		/// </summary>
		public List<RowChanges> RowChanges
		{
			get
			{
				if (rowChanges == null)
				{
					rowChanges = new List<RowChanges>();
				}
				return rowChanges;
			}
		}

		#region IEnumerable<RowChanges> Members

		public IEnumerator<RowChanges> GetEnumerator()
		{
			return this.RowChanges.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Non-generic enumeration walks the same list as the generic one.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.RowChanges.GetEnumerator();
		}

		#endregion
	}
}
