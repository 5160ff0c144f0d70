/*
 * A minimal entity with an integer id and a printable description, loaded from a data reader and
 * identified by its id.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Categoría de experiencia de un curriculum.
	/// </summary>
	[SecurityScope("Categorías Experiencia", ScopeType.Entity)]
	public class ExperienceCategory : Entity
	{
		private int id;
		private string description;

		public ExperienceCategory() { }

		/// <summary>
		/// Load writes the fields directly without change notifications, and AcceptChanges then
		/// runs on the loaded state.
		/// </summary>
		public ExperienceCategory(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		/// <summary>
		/// A null or non-integer id makes the cast throw. That error, like any other while reading,
		/// is wrapped in a DataException with the original as inner exception. A DBNull description
		/// becomes null.
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try
			{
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
		/// If description is "Senior", the result is "Categoría de Experiencia Senior". A null
		/// description leaves a trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Categoría de Experiencia"; } }

		public override string EntityPluralDescription { get { return "Categorías de Experiencia"; } }

		public override Gender Gender { get { return Gender.Femenine; } }
	}
}
