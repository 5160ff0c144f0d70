/*
 * Maps one province record onto an entity: the reader constructor fills the four fields through
 * Load. Each public setter stores its value and then raises a change notification under the
 * property's name.
 */
using System;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
    [SecurityScope("Provincias", ScopeType.Entity)]
    public class Province : Sellario.DatabaseApp.Entity
    {
        private int id;
        private string idCountry;
        private string description;
        private string countryDescription;

        public Province()
        {
        }

        public Province(System.Data.IDataReader reader)
        {
            Load(reader);
        }

        public override string EntitySingularDescription
        {
            get
            {
                return "provincia";
            }
        }

        public override string EntityPluralDescription
        {
            get
            {
                return "provincias";
            }
        }

        public override Sellario.Gender Gender
        {
            get
            {
                return Sellario.Gender.Masculine;
            }
        }

        public override string GetEntityDescription()
        {
            // Concatenates the singular label and the description, so a description of "Norte"
            // gives "provincia Norte", and a null description gives "provincia " because string
            // concatenation treats null as empty.
            return this.EntitySingularDescription + " " + this.description;
        }


        public override void Load(System.Data.IDataReader reader)
        {
            try
            {
                // The direct cast requires the id column to hold an int, so DBNull or any other
                // type throws here. The "as string" casts below turn DBNull or non-string values
                // into null instead.
                id = (int)reader["id"];
                idCountry = reader["idCountry"] as string;
                description = reader["description"] as string;
                countryDescription = reader["countryDescription"] as string;

            }
            catch (Exception err)
            {
                // Any exception raised while reading the columns is rethrown as a DataException,
                // with the original error kept as the inner exception.
                throw new System.Data.DataException(AppResources.ErrorLoadingItemFromDataReader, err);
            }
        }


        public override object GetId()
        {
            // Returns the int identifier boxed as an object.
            return this.Id;
        }
        [Printable]
        public int Id
        {
            get { return id; }

            set
            {
                id = value;
                NotifyChanged("Id");
            }
        }

        [Printable]
        public string IdCountry
        {
            get { return idCountry; }

            set
            {
                idCountry = value;
                NotifyChanged("IdCountry");
            }
        }

        [Printable]
        public string Description
        {
            get { return description; }

            set
            {
                description = value;
                NotifyChanged("Description");
            }
        }

        /// <summary>
        /// This is the only one of the four properties without the Printable attribute.
        /// </summary>
        public string CountryDescription
        {
            get { return countryDescription; }

            set
            {
                countryDescription = value;
                NotifyChanged("CountryDescription");
            }
        }
    }



}
