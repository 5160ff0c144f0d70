using System;
using System.Diagnostics.CodeAnalysis;

namespace Sellario.Data
{
	/// <summary>
	/// Represents foreign constraints on the tables.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
	public sealed class DbConstraint
	{
		#region Private fields
		/// <summary>
		/// There is no constructor, so every field stays null until its setter is called.
		/// </summary>
		private string table;
		private string column;
		private string name;
		private string type;
		#endregion

		#region Public Properties
        /// <summary>
        /// Gets or sets the type of the constraint.
        /// </summary>
        /// <value>The type.</value>
        public string Type
        {
            // Type is a free-form string and is not checked against any fixed set of constraint
            // kinds.
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the name of the constraint.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
		
		/// <summary>
		/// Returns the name of the foreign key.
		/// </summary>
		public string Column
		{
			// Column and Table only store the strings assigned to them; nothing links them to a
			// key or checks them.
			get { return column; }
			set { column = value; }
		}
		
		/// <summary>
		/// Returns the name of the primary key.
		/// </summary>
		public string Table
		{
			get { return table; }
			set { table = value; }
		}
		#endregion
	}
}
