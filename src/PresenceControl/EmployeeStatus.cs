/*
 * Employee status entity made of an integer Id and a Description. It is loaded from a reader row
 * or edited through properties that call NotifyChanged. GetId returns the Id, which is the key the
 * adapter's queries match on.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Situación laboral de un empleado.
	/// </summary>
	[SecurityScope("Tipos de Situación Laboral", ScopeType.Entity)]
	public class EmployeeStatus : Entity
	{
		private int id;
		private string description;

		public EmployeeStatus() { }

		public EmployeeStatus(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The id is cast directly, so a NULL or non-int id throws and is rewrapped below.
				// The description, by contrast, simply becomes null.
				id = (int)reader["id"];
				description = reader["description"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override object GetId() { return Id; }

		/// <summary>
		/// A null description still yields "Situación Laboral " with a trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Situación Laboral"; } }

		public override string EntityPluralDescription { get { return "Situaciones Laborales"; } }

		public override Gender Gender { get { return Gender.Femenine; } }
	}
}
