/*
 * Holds one curriculum file record: the owning curriculum's key, a description and a bare file
 * name, read after the base UniqueEntity columns. The Path setter records the name the document
 * had before it was first renamed, which NameModified and OldName expose.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Documento (fichero) de un curriculum.
	/// </summary>
	public class CurriculumnDocument : UniqueEntity
	{
		private string curriculumn;
		private string description;
		private string path;

		public CurriculumnDocument() { }

		public CurriculumnDocument(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string Curriculumn { set { curriculumn = value; NotifyChanged("Curriculumn"); } get { return curriculumn; } }

		public string Description { set { description = value; NotifyChanged("Description"); } get { return description; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The base columns are read inside the same try, so a failure there is also
				// reported as a DataException.
				base.Load(reader);
				curriculumn = reader["curriculumn"] as string;
				description = reader["description"] as string;
				// Loads into the field, not the Path property, so reading a row never sets
				// nameModified.
				path = reader["path"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }

		public override string EntitySingularDescription { get { return "Documento"; } }

		public override string EntityPluralDescription { get { return "Documentos"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		private bool nameModified;
		private string oldName;

		/// <summary>
		/// The file name inside the curriculum's DocumentsDirectory. Renaming a saved document keeps
		/// the first old name, so the adapter can move the file.
		/// </summary>
		public string Path
		{
			get { return path; }
			set
			{
				// Example: a document whose Status is not New, with path "a.pdf", renamed to
				// "b.pdf" and then to "c.pdf", keeps OldName "a.pdf". A New document, or assigning
				// the same value, records nothing.
				if (Status != EntityStatus.New && !nameModified && path != value)
				{
					oldName = path;
					nameModified = true;
				}
				path = value;
				NotifyChanged("Path");
			}
		}

		public bool NameModified { get { return nameModified; } }

		public string OldName { get { return oldName; } }
	}
}
