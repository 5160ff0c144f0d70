using System;
using System.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase {
    /// <summary>
    /// Define la clase Country
    /// </summary>
	[SecurityScope("Países", ScopeType.Entity)]
	public class Country: Entity
	{		
		private String id;
		private String description;

		/// <summary>
		/// Inicializa una instancia de la clase <see cref="Country"/>
		/// </summary>
		public Country()
		{
		}

		/// <summary>
		/// Inicializa una instancia de la clase <see cref="Country"/>
		/// con los valores del IDataReader
		/// </summary>
		public Country(IDataReader reader)
		{
			Load(reader);
		}

		//
		// Metodos de Entity

		public override string EntitySingularDescription { get { return "pais"; } }
		public override string EntityPluralDescription { get { return "paises"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
		/// <summary>
		/// Builds the text from the singular noun and the description, e.g. "Chile" gives "pais
		/// Chile"; a null description gives "pais ".
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override void Load(IDataReader reader)
		{
			try
			{				
				// A DBNull or non-string column makes these casts throw, so a row with null id or
				// description fails and is rethrown as DataException.
				id = (String)reader["id"];
				description = (String)reader["description"];
			}
			catch(Exception exc)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, exc);
			}
		}

        /// <summary>
        /// Same value as the Id property, boxed as object.
        /// </summary>
        public override object GetId()
        {
            return Id;
        }

		//
		// Propiedades

		[Printable]
		public String Id
		{
			get { return id; }
			set
			{
				id = value;
				NotifyChanged("Id");
			}
		}

		[Printable]
		public String Description
		{
			get { return description; }
			set
			{
				description = value;
				NotifyChanged("Description");
			}
		}

	}
}
