/*
 * Represents one access reader record as an entity. A row from an IDataReader is copied into
 * private fields by Load, and the reading constructor then calls AcceptChanges. Each property
 * setter writes its field and raises NotifyChanged with the property's name. The two constants
 * give the numeric type codes described in their summaries.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    [SecurityScope("Terminales", ScopeType.Entity)]
    internal sealed class AccessReader
        : Entity
    {
        /// <summary>
        /// Tipo de equipamento Comet série F conectado via TCP.
        /// </summary>
        public const int COMET_FSERIES_TCP = 1;
        /// <summary>
        /// Tipo de equipamento Comet série F conectado via RS232.
        /// </summary>
        public const int COMET_FSERIES_COM = 2;

        int id;
        string description;
        int? department;
        string ipAddress;
        int ipPort;
        int type;

        string identificationAttributeTypesDescription;
        string organizationsDescription;

        /// <summary>
        /// Cria uma nova instância vazia da entidade.
        /// </summary>
        public AccessReader()
        {
        }

        /// <summary>
        /// Cria uma nova instância da entidade e carrega um registo de dados
        /// a partir de um <see cref="IDataReader"/>.
        /// </summary>
        public AccessReader(IDataReader reader)
        {
            // Load runs before AcceptChanges, so AcceptChanges applies to the values just read
            // rather than to an empty instance.
            Load(reader);
            AcceptChanges();
        }

        /// <summary>
        /// Obtém uma descrição da entidade.
        /// </summary>
        public override string GetEntityDescription()
        {
            // With description "Porta 1" this returns "Lector Porta 1"; a null description yields
            // "Lector " with a trailing space.
            return EntitySingularDescription + " " + description;
        }

        /// <summary>
        /// Preenche as propriedades da entidade com o conteúdo do registo de dados indicado.
        /// </summary>
        public override void Load(IDataReader reader)
        {
            // Any failure here, such as a missing column or a failed cast, is rethrown as a
            // DataException with the original as inner exception. Fields assigned before the
            // failure keep their new values.
            try
            {
                id = (int)reader["id"];
                // The "as" cast turns DBNull, or any non-string value, into null instead of
                // throwing.
                description = reader["description"] as string;
                // DBNull maps to a null department; otherwise the value is unboxed as an int.
                department = reader["department"] == DBNull.Value ? null : (int?)reader["department"];
                // The three fields below are only overwritten when the column is not null. On a
                // null column they keep their previous values, which on a new instance are null
                // and zero.
                if (!DbUtil.IsNull(reader["ipAddress"]))
                    ipAddress = (string)reader["ipAddress"];
                if (!DbUtil.IsNull(reader["ipPort"]))
                    ipPort = (int)reader["ipPort"];
                if (!DbUtil.IsNull(reader["type"]))
                    type = (int)reader["type"];

                // These two description columns must exist in the row, or the lookup fails and
                // lands in the catch block.
                identificationAttributeTypesDescription = reader["identificationAttributeTypesDescription"] as string;
                organizationsDescription = reader["organizationsDescription"] as string;
            }
            catch (Exception ex)
            {
                throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
            }
        }

        /// <summary>
        /// Obtém o identificar da entidade.
        /// </summary>
        public override object GetId()
        {
            return Id;
        }

        [Printable]
        public int Id
        {
            get { return id; }
            // The string passed to NotifyChanged must match the property name, so renaming a
            // property means updating this literal too.
            set { id = value; NotifyChanged("Id"); }
        }

        [Printable]
        public string Description
        {
            get { return description; }
            set { description = value; NotifyChanged("Description"); }
        }

        [Printable]
        public int? Department
        {
            get { return department; }
            set { department = value; NotifyChanged("Department"); }
        }

        [Printable]
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; NotifyChanged("IpAddress"); }
        }

        [Printable]
        public int IpPort
        {
            get { return ipPort; }
            set { ipPort = value; NotifyChanged("IpPort"); }
        }

        [Printable]
        public int Type
        {
            get { return type; }
            set { type = value; NotifyChanged("Type"); }
        }

        /// <summary>
        /// Unlike the properties above, this property and the next carry no Printable attribute.
        /// </summary>
        public string IdentificationAttributeTypesDescription
        {
            get { return identificationAttributeTypesDescription; }
            set { identificationAttributeTypesDescription = value; NotifyChanged("IdentificationAttributeTypesDescription"); }
        }

        public string OrganizationsDescription
        {
            get { return organizationsDescription; }
            set { organizationsDescription = value; NotifyChanged("OrganizationsDescription"); }
        }

        public override string EntitySingularDescription
        {
            get { return "Lector"; }
        }

        public override string EntityPluralDescription
        {
            get { return "Lectores"; }
        }

        public override Gender Gender
        {
            get { return Gender.Masculine; }
        }

    }
}
