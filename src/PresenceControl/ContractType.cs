/*
 * Entity for one employee contract type, holding an integer id, a description and free comments.
 * It is either loaded from a data reader or filled through setters that report each change. The
 * SecurityScope attribute registers it under the "Tipos de Contrato" access scope.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de contrato de un empleado.
	/// </summary>
	[SecurityScope("Tipos de Contrato", ScopeType.Entity)]
	public class ContractType : Entity
	{
		private int id;
		private string description;
		private string comments;

		public ContractType() { }

		public ContractType(IDataReader reader)
		{
			// AcceptChanges after Load makes an item just read from the database start out
			// unchanged.
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The id cast throws on a null or non-integer column, rethrown as DataException.
				// Null description or comments columns simply become null.
				id = (int)reader["id"];
				description = reader["description"] as string;
				comments = reader["comments"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override object GetId() { return Id; }

		/// <summary>
		/// For example, "Indefinido" gives "Tipo de Contrato Indefinido".
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Tipo de Contrato"; } }

		public override string EntityPluralDescription { get { return "Tipos de Contrato"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
