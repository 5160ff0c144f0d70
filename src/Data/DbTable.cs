using System.Collections.Generic;

namespace Sellario.Data
{
	/// <summary>
	/// Schema description of a database table: its name, columns and constraints.
	/// </summary>
	public sealed class DbTable
	{
		private string name;
		private List<DbColumn> columns = new List<DbColumn>();
		private List<DbConstraint> constraints = new List<DbConstraint>();

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public List<DbColumn> Columns
		{
			get { return columns; }
		}

		public List<DbConstraint> Constraints
		{
			get { return constraints; }
		}

		public string[] GetColumnNames()
		{
			return columns.ConvertAll(c => c.Name).ToArray();
		}

		/// <summary>
		/// The constraints whose Type is "PRIMARY KEY", one per key column.
		/// </summary>
		public List<DbConstraint> GetPrimaryKeys()
		{
			return constraints.FindAll(c => c.Type == "PRIMARY KEY");
		}
	}
}
