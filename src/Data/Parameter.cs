using System.Data;

namespace Sellario.Data
{
	/// <summary>
	/// Representa un parámetro usados para pasar datos opcionales entre una base de datos y un query a medida que se hace la lectura.
	/// </summary>
	/// <seealso cref="DbCommand.Parameters"/>
	/// <seealso cref="Query.Parameters"/>
	public sealed class Parameter
	{
		object value;
		string name;
		/// <summary>
		/// Nullable so that a parameter can be left without an explicit type; only the
		/// three-argument constructor sets it.
		/// </summary>
		DbType? dbType;

		public DbType? DbType
		{
			get { return this.dbType; }
			set { this.dbType = value; }
		}


		public string Name
		{
			get { return name; }
			set { name = value; }
		}


		public object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public Parameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		public Parameter(string name, object value, DbType dbType)
			: this(name, value)
		{
            this.dbType = dbType;
		}
	}
}
