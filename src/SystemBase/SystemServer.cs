using System;
using System.Data;
using System.Xml.Serialization;

using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Server record with an integer key and a department id, read from the columns id,
	/// idDepartment and description.
	/// </summary>
	public class SystemServer : Entity
	{
		private int id;
		private int idDepartment;
		private string description;

		#region Entity Code
		/// <summary>
		/// Called by SystemServerAdapter to load an object from the database
		/// </summary>
		public override void Load(IDataReader reader)
		{
			// A missing column or a type mismatch, including a NULL description, is rethrown as a
			// DataException with the original as the inner exception.
			try {
				id = (Int32)reader["id"];
				idDepartment = (Int32)reader["idDepartment"];
				description = (String)reader["description"];
			}
			catch (Exception ex) {
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Returns the key that identifies this entity
		/// </summary>
		/// <returns></returns>
		public override object GetId()
		{
			return Id;
		}

		/// <summary>
		/// Provides a description of the entity in singular form: Customer, Product, etc.
		/// </summary>
		public override string EntitySingularDescription
		{
			get { return "Servidor"; }
		}

		/// <summary>
		/// Provides a description of the entity in plural form: Customers, Products, etc.
		/// </summary>
		public override string EntityPluralDescription
		{
			get { return "Servidores"; }
		}

		/// <summary>
		/// SystemServer gender: feminine or masculine. Useful to print grammatically correct rules
		/// just in case they have to be printed
		/// </summary>
		public override Gender Gender
		{
			get { return Gender.Masculine; }
		}

		/// <summary>
		/// Provides the full description of the entity
		/// </summary>
		public override string GetEntityDescription()
		{
			// For example, a description of "Central" gives "Servidor Central".
			return EntitySingularDescription + " " + description; 
		}
		#endregion Entity Code

		#region Properties

		
		public int Id {
			get { return id; }
			set {
				// Each setter raises NotifyChanged with the property name so that bindings see the
				// change.
				id = value;
				NotifyChanged("Id");
			}
		}
        public int IdDepartment {
			get { return idDepartment; }
			set {
				idDepartment = value;
				NotifyChanged("IdDepartment");
			}
		}
        public string Description {
			get { return description; }
			set {
				description = value;
				NotifyChanged("Description");
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for new SystemServer
		/// </summary>
		public SystemServer()
		{
		}

		/// <summary>
		/// Constructor for loaded SystemServer
		/// </summary>
		public SystemServer(IDataReader reader)
		{
			Load(reader);
		}
		#endregion
	}
}
