/*
 * A professional category read from a data reader, with changes tracked through Entity
 * notifications, plus a lazily created list of per-period costs that Load does not fill.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Categoría profesional, con sus costes por tipo de horas de trabajo.
	/// </summary>
	[SecurityScope("Categorías Profesionales", ScopeType.Entity)]
	public class ProfessionalCategory : Entity
	{
		private int id;
		private string description;
		private string comments;

		public ProfessionalCategory() { }

		/// <summary>
		/// Load writes the fields directly, without notifications, and AcceptChanges then marks the
		/// freshly read entity as unchanged.
		/// </summary>
		public ProfessionalCategory(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		private EntityList<ProfessionalCategoryCost> costs;

		public EntityList<ProfessionalCategoryCost> Costs
		{
			// Created on first access and kept; the detail form fills it through the cost data
			// class.
			get { return costs ?? (costs = new EntityList<ProfessionalCategoryCost>()); }
		}

		public override void Load(IDataReader reader)
		{
			try
			{
				// The cast throws on a null id column; any read error is rethrown as a
				// DataException with the original inside.
				id = (int)reader["id"];
				// 'as' turns a database null into a null string instead of throwing.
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
		/// For a description "Oficial" this returns "Categoría Profesional Oficial".
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Categoría Profesional"; } }

		public override string EntityPluralDescription { get { return "Categorías Profesionales"; } }

		public override Gender Gender { get { return Gender.Femenine; } }
	}
}
