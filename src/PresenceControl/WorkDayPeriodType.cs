/*
 * Describes a kind of work hours with a description, an ARGB color and a system flag, loaded from
 * a data row and identified by its integer Id.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de horas de trabajo (normales, extra...), con su color (ARGB).
	/// </summary>
	[SecurityScope("Tipos de Horas de Trabajo", ScopeType.Entity)]
	public class WorkDayPeriodType : Entity
	{
		private int id;
		private string description;
		private int color;
		private bool isSystem;

		public WorkDayPeriodType() { }

		public WorkDayPeriodType(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public int Color { set { color = value; NotifyChanged("Color"); } get { return color; } }

		public bool IsSystem { set { isSystem = value; NotifyChanged("IsSystem"); } get { return isSystem; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The id and isSystem columns are cast directly, so a DBNull in either makes Load
				// throw a DataException, whereas color falls back to 0 and description to null.
				id = (int)reader["id"];
				description = reader["description"] as string;
				color = (reader["color"] as int?) ?? 0;
				isSystem = (bool)reader["isSystem"];
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Returns the boxed integer Id as the entity key.
		/// </summary>
		public override object GetId() { return Id; }

		/// <summary>
		/// A null description adds nothing after the space, leaving just the entity name and a
		/// trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Tipo de Horas de Trabajo"; } }

		public override string EntityPluralDescription { get { return "Tipos de Horas de Trabajo"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
