/*
 * Lookup entity for movement types, read from the id and description columns. The reader
 * constructor loads the row and then accepts changes, so a loaded row starts unchanged.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de movimiento: entrada (1) o salida (2).
	/// </summary>
	public class MovementType : Entity
	{
		/// <summary>
		/// Id of the entry movement type; the terminal download writes 1 for IN and 2 for OUT.
		/// </summary>
		public const int TimeStart = 1;

		private int id;
		private string description;

		public MovementType() { }

		public MovementType(IDataReader reader)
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
				// This is a direct cast, so a null or non-integer id throws, and the catch
				// rethrows it as a DataException.
				id = (int)reader["id"];
				description = reader["description"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// The integer Id is the entity key, returned boxed as object.
		/// </summary>
		public override object GetId() { return Id; }

		/// <summary>
		/// Example: the description "IN" gives "Tipo de Movimiento IN".
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Tipo de Movimiento"; } }

		public override string EntityPluralDescription { get { return "Tipos de Movimiento"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
