using System;
using System.ComponentModel;
using System.Data;

namespace Sellario.Data
{
	/// <summary>
	/// Representa una columna de una tabla. Se puede obtener el schema de cada columna usando los métodos
	/// GetSchema() en <see cref="DbConnection"/> y <see cref="Database"/>.
	/// </summary>
	public sealed class DbColumn
	{
		string name;
		string defaultValue;
		string type;
		bool nullable;
		string precision;
		DbTable table;
		DbConstraint constraint;
		bool isIdentity;

		public bool IsIdentity
		{
			get { return this.isIdentity; }
			set { this.isIdentity = value; }
		}

		public DbConstraint Constraint
		{
			get { return this.constraint; }
			set { this.constraint = value; }
		}

		public DbTable Table
		{
			get { return this.table; }
			set { this.table = value; }
		}
		
		/// <summary>
		/// El string que representa la precision (por ejemplo para VARCHAR(50) el precision sera de 50).
		/// </summary>
		public string Precision
		{
			get { return this.precision; }
			set { this.precision = value; }
		}
		/// <summary>
		/// Igual a True si el campo permite valores nulos
		/// </summary>
		public bool Nullable
		{
			get { return this.nullable; }
			set { this.nullable = value; }
		}

		/// <summary>
		/// El tipo del campo
		/// </summary>
		public string Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		/// <summary>
		/// El valor por defecto del campo. Null si el campo no tiene valor por defecto.
		/// </summary>
		public string DefaultValue
		{
			get { return this.defaultValue; }
			set { this.defaultValue = value; }
		}
		/// <summary>
		/// El nombre de la columna
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Example: name "code", type "varchar", precision "50", not nullable gives "code
		/// (varchar(50), not null)".
		/// </summary>
		public override string ToString()
		{
			string type = this.type;
			// Precision is appended only when set, so types without one print as just the type
			// name.
			if (!string.IsNullOrEmpty(this.precision))
				type = type + "(" + this.precision + ")";
			string nullable = this.nullable ? "null" : "not null";
			return string.Format("{0} ({1}, {2})", this.name, type, nullable);
		}
	}
}
