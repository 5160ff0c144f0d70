/*
 * Entity for a kind of justified absence, with an integer id of its own, a description and a
 * productive flag.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de ausencia justificada.
	/// </summary>
	[SecurityScope("Tipos de Justificaciones", ScopeType.Entity)]
	public class JustificationType : Entity
	{
		private int id;
		private string description;
		private bool productive;

		public JustificationType() { }

		public JustificationType(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public bool Productive { set { productive = value; NotifyChanged("Productive"); } get { return productive; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// Unlike the UniqueEntity classes, Load does not call base.Load, and the id comes
				// straight from the id column. Because of the direct casts, a null id or
				// productive value throws and is rethrown as a DataException.
				id = (int)reader["id"];
				description = reader["description"] as string;
				productive = (bool)reader["productive"];
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Returns the integer Id, which the adapter's select-by-id and delete queries match
		/// against.
		/// </summary>
		public override object GetId() { return Id; }

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Tipo de Justificación"; } }

		public override string EntityPluralDescription { get { return "Tipos de Justificaciones"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
