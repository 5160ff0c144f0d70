using System;
using System.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase {
    /// <summary>
	/// Entidad UserRole
	/// </summary>
	
	public class UserRole : UniqueEntity
	{		
		
		private String userId;
		private String roleId;
		private String roleDescription;

		
		/// <summary>
		/// Inicializa los valores de la entidad desde un IDataReader
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try
			{			
				// The base part of the row is read first; a failure there is wrapped like any
				// other.
				base.Load(reader);				
				userId = (String)reader["userId"];
				roleId = (String)reader["roleId"];
				// Optional column: "as" turns DBNull into null, while userId and roleId above
				// throw on DBNull and so must be present.
				roleDescription = reader["roleDescription"] as string;
			}
			catch(Exception exc)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, exc);
			}
		}

        /// <summary>
        /// Obtiene el Id de la entidad
        /// </summary>
        public override Object GetId()
        {
            // Id is inherited from UniqueEntity; it is not the UserId or RoleId pair.
            return Id;
        }

		//
		// Propiedades

		
		/// <summary>
		/// Obtiene o establece el valor de la propiedad UserId
		/// </summary>
		public String UserId
		{
			get { return userId; }
			set
			{
				userId = value;
				NotifyChanged("UserId");
			}
		}

		/// <summary>
		/// Obtiene o establece el valor de la propiedad RoleId
		/// </summary>
		public String RoleId
		{
			get { return roleId; }
			set
			{
				roleId = value;
				NotifyChanged("RoleId");
			}
		}

		/// <summary>
		/// Obtiene o establece el valor de la propiedad RoleDescription
		/// </summary>
		public String RoleDescription
		{
			get { return roleDescription; }
			set
			{
				roleDescription = value;
				NotifyChanged("RoleDescription");
			}
		}
		

		//
		// Constructores
		

		/// <summary>
		/// Inicializa una instancia de la clase <see cref="UserRole"/>
		/// </summary>
		public UserRole()
		{
		}

		/// <summary>
		/// Inicializa una instancia de la clase <see cref="UserRole"/>
		/// con los valores del IDataReader
		/// </summary>
		public UserRole(IDataReader reader)
		{
			Load(reader);
		}

		//
		// Propiedades de Entity
		
		public override string EntitySingularDescription { get { return "Asignación a grupo de seguridad"; } }
		public override string EntityPluralDescription { get { return "Asignaciones a grupo de seguridad"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
		/// <summary>
		/// Only the fixed noun, so every assignment gets the same description whatever user or role
		/// it links.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription; }
	}
}
