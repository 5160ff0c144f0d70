/*
 * Stores one incidence type row with notifying setters and a Load that reads its own id column,
 * which GetId then returns as the entity key. The SecurityScope attribute marks the class with the
 * named entity scope.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Tipo de incidencia: productiva o no, en casa o fuera, con su código de terminal y su color (ARGB).
	/// </summary>
	[SecurityScope("Tipos de Incidencias", ScopeType.Entity)]
	public class IncidenceType : Entity
	{
		private int id;
		private string description;
		private bool productive;
		private bool inHome;
		private int code;
		private int color;

		public IncidenceType() { }

		public IncidenceType(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }

		[Printable]
		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public bool Productive { set { productive = value; NotifyChanged("Productive"); } get { return productive; } }

		public bool InHome { set { inHome = value; NotifyChanged("InHome"); } get { return inHome; } }

		public int Code { set { code = value; NotifyChanged("Code"); } get { return code; } }

		/// <summary>
		/// Packed ARGB value, which the detail form binds through the color combo's SelectedArgb.
		/// </summary>
		public int Color { set { color = value; NotifyChanged("Color"); } get { return color; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// id, productive and inHome are cast directly, so a DBNull in any of them throws
				// and is rethrown as a DataException, while code and color fall back to 0.
				id = (int)reader["id"];
				description = reader["description"] as string;
				productive = (bool)reader["productive"];
				inHome = (bool)reader["inHome"];
				code = (reader["code"] as int?) ?? 0;
				color = (reader["color"] as int?) ?? 0;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// Returns the boxed Id as the entity key.
		/// </summary>
		public override object GetId() { return Id; }

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Tipo de Incidencia"; } }

		public override string EntityPluralDescription { get { return "Tipos de Incidencias"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
