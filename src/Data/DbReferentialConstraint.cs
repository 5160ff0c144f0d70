namespace Sellario.Data
{
	/// <summary>
	/// Stores information about a referential constraint
	/// </summary>

	public sealed class DbReferentialConstraint 
	{
		#region Private fields

		/// <summary>
		/// The four key fields are set only by the constructor and exposed read-only, so a
		/// constraint's endpoints cannot change after creation.
		/// </summary>
		private string primaryKeyTable;
		private string primaryKeyColumn;
		private string foreignKeyColumn;
		private string foreignKeyTable;
		/// <summary>
		/// Update and delete rules are kept as plain strings, exactly as supplied, with no
		/// validation.
		/// </summary>
		private string updateRule;
		private string deleteRule;
		private string name;
		/// <summary>
		/// Refers back to the schema that owns this constraint. It stays null until it is assigned.
		/// </summary>
		private DbSchema schema;

		#endregion

		#region Public properties

		/// <summary>
		/// Database schema the referential costraint belongs to
		/// </summary>

		public DbSchema Schema
		{
			get {return schema;}
			set {schema = value;}
		}

		/// <summary>
		/// Referential constraint name
		/// </summary>

		public string Name
		{
			get {return name;}
			set {name = value;}
		}

		/// <summary>
		/// Delete rule
		/// </summary>

		public string DeleteRule
		{
			get {return deleteRule;}
			set {deleteRule = value;}
		}

		/// <summary>
		/// Update rule
		/// </summary>

		public string UpdateRule
		{
			get {return updateRule;}
			set {updateRule = value;}
		}

		/// <summary>
		/// Foreign table name
		/// </summary>

		public string FkTable
		{
			get {return foreignKeyTable;}
		}

		/// <summary>
		/// Foreign key column name
		/// </summary>

		public string FkColumn
		{
			get {return foreignKeyColumn;}
		}

		/// <summary>
		/// Primary key column name
		/// </summary>

		public string PkColumn
		{
			get {return primaryKeyColumn;}
		}

		/// <summary>
		/// Primary table name
		/// </summary>

		public string PkTable
		{
			get {return primaryKeyTable;}
		}
		#endregion
		
		#region Constructors

		/// <summary>
		/// Creates a new DbReferentialConstraint object
		/// </summary>
		/// <param name="pkTable">Primary table name</param>
		/// <param name="pkColumn">Primary key column name</param>
		/// <param name="fkTable">Foreign table name</param>
		/// <param name="fkColumn">Foreign key column name</param>

		public DbReferentialConstraint(string pkTable, string pkColumn, string fkTable, string fkColumn)
		{
			// Values are stored exactly as passed, with no null or empty checks. For example,
			// (Employees, id, IdentificationAttributes, employeeId) links each attribute to its
			// employee.
			primaryKeyTable = pkTable;
			primaryKeyColumn = pkColumn;
			foreignKeyTable = fkTable;
			foreignKeyColumn = fkColumn;
		}
		#endregion
	}
}
