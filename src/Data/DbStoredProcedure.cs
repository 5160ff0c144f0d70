using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Sellario.Data
{
    /// <summary>
    /// Represents a stored procedure.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public sealed class DbStoredProcedure
    {
        #region Private fields
        private string name;
        private string definition;
        /// <summary>
        /// Schema is not set by the constructor, so it stays null until assigned.
        /// </summary>
        private DbSchema schema;
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the Schema for this stored procedure.
        /// </summary>
        public DbSchema Schema
        {
            get { return schema; }
            set { schema = value; }
        }

        /// <summary>
        /// Returns the definition for this stored procedure.
        /// </summary>
        [XmlIgnore]
        public string Definition
        {
            // XmlIgnore leaves the procedure body out of XML serialization, so a serialized
            // procedure carries only its name and schema.
            get { return definition; }
            set { definition = value; }
        }

        /// <summary>
        /// Returns the Name for this stored procedure.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DbStoredProcedure"/> class.
        /// </summary>
        public DbStoredProcedure(string name, string definition)
        {
            // Name and definition are stored as given, without any check for null or empty values.
            this.name = name;
            this.definition = definition;
        }
        #endregion
    }
}
