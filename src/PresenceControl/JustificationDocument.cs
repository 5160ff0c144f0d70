/*
 * Entity for a document attached to a justified absence. It stores the owning justification's id,
 * a path and a description, and wraps any load error in a DataException.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Documento de una ausencia justificada.
	/// </summary>
	public class JustificationDocument : UniqueEntity
	{
		/// <summary>
		/// Holds the id of the owning Justification. The justifications adapter sets it to the
		/// parent's Id before saving.
		/// </summary>
		private string justification;
		private string path;
		private string description;

		public JustificationDocument() { }

		public JustificationDocument(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string Justification { set { justification = value; NotifyChanged("Justification"); } get { return justification; } }

		public string Path { set { path = value; NotifyChanged("Path"); } get { return path; } }

		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				justification = reader["justification"] as string;
				path = reader["path"] as string;
				description = reader["description"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// A null description leaves the text as the singular name followed by a space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Documento"; } }

		public override string EntityPluralDescription { get { return "Documentos"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
