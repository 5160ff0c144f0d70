/*
 * Represents one candidate's curriculum: identity, three integer category codes, free-text
 * training, experience and comments, a picture, the inserting user and date, and three category
 * description texts. Each property setter stores the value and then raises NotifyChanged with the
 * property's name. Load writes the backing fields directly from a data reader, so loading raises
 * none of those notifications. Documents are kept in a child list created on first use, and
 * DocumentsDirectory builds a per-curriculum folder path from the entity Id.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Curriculum de un candidato, con sus documentos.
	/// </summary>
	[SecurityScope("Curriculums", ScopeType.Entity)]
	public class Curriculumn : UniqueEntity
	{
		private string name;
		private string cif;
		private int category;
		private int trainingCategory;
		private int experienceCategory;
		private string training;
		private string experience;
		private string comments;
		private byte[] picture;
		private string insertUser;
		private DateTime insertDate;
		private string curriculumnCategoriesDescription;
		private string experienceCategoriesDescription;
		private string trainingCategoriesDescription;

		public Curriculumn() { }

		/// <summary>
		/// Reads the reader's current row into the fields and then calls AcceptChanges once they
		/// hold the loaded values.
		/// </summary>
		public Curriculumn(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		/// <summary>
		/// Every property below follows the same pattern: assign the field, then call NotifyChanged
		/// with a string equal to the property name. Renaming a property means renaming that string
		/// as well.
		/// </summary>
		[Printable]
		public string Name { set { name = value; NotifyChanged("Name"); } get { return name; } }

		public string Cif { set { cif = value; NotifyChanged("Cif"); } get { return cif; } }

		public int Category { set { category = value; NotifyChanged("Category"); } get { return category; } }

		public int TrainingCategory { set { trainingCategory = value; NotifyChanged("TrainingCategory"); } get { return trainingCategory; } }

		public int ExperienceCategory { set { experienceCategory = value; NotifyChanged("ExperienceCategory"); } get { return experienceCategory; } }

		public string Training { set { training = value; NotifyChanged("Training"); } get { return training; } }

		public string Experience { set { experience = value; NotifyChanged("Experience"); } get { return experience; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public byte[] Picture { set { picture = value; NotifyChanged("Picture"); } get { return picture; } }

		public string InsertUser { set { insertUser = value; NotifyChanged("InsertUser"); } get { return insertUser; } }

		public DateTime InsertDate { set { insertDate = value; NotifyChanged("InsertDate"); } get { return insertDate; } }

		public string CurriculumnCategoriesDescription { set { curriculumnCategoriesDescription = value; NotifyChanged("CurriculumnCategoriesDescription"); } get { return curriculumnCategoriesDescription; } }

		public string ExperienceCategoriesDescription { set { experienceCategoriesDescription = value; NotifyChanged("ExperienceCategoriesDescription"); } get { return experienceCategoriesDescription; } }

		public string TrainingCategoriesDescription { set { trainingCategoriesDescription = value; NotifyChanged("TrainingCategoriesDescription"); } get { return trainingCategoriesDescription; } }

		/// <summary>
		/// Reads columns by name after the base class has loaded its own. Text, picture and
		/// description columns go through 'as', so DBNull becomes null. The three category codes
		/// use 'as int?' with a fallback of 0, so a DBNull trainingCategory gives 0; a value of
		/// another numeric type, such as a 64-bit integer, also gives 0 because 'as' does not
		/// convert. insertDate is cast directly, so DBNull or a missing column throws. Any failure
		/// is rethrown as DataException with the original exception as the inner exception.
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				name = reader["name"] as string;
				cif = reader["Cif"] as string;
				category = (reader["category"] as int?) ?? 0;
				trainingCategory = (reader["trainingCategory"] as int?) ?? 0;
				experienceCategory = (reader["experienceCategory"] as int?) ?? 0;
				training = reader["training"] as string;
				experience = reader["experience"] as string;
				comments = reader["comments"] as string;
				picture = reader["picture"] as byte[];
				insertUser = reader["insertUser"] as string;
				insertDate = (DateTime)reader["insertDate"];
				curriculumnCategoriesDescription = reader["CurriculumnCategoriesDescription"] as string;
				experienceCategoriesDescription = reader["ExperienceCategoriesDescription"] as string;
				trainingCategoriesDescription = reader["TrainingCategoriesDescription"] as string;
			}
			catch (Exception ex)
			{
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// For example, with a null name the result is "Curriculum " with a trailing space, because
		/// concatenation treats null as empty.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + name; }

		public override string EntitySingularDescription { get { return "Curriculum"; } }

		public override string EntityPluralDescription { get { return "Curriculums"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		/// <summary>
		/// Created on the first access to Documents and reused after that; Load does not fill it.
		/// </summary>
		private EntityList<CurriculumnDocument> documents;

		public EntityList<CurriculumnDocument> Documents
		{
			get { return documents ?? (documents = new EntityList<CurriculumnDocument>()); }
		}

		/// <summary>
		/// The folder of the curriculum's document files, one per curriculum under the application's data folder.
		/// </summary>
		public string DocumentsDirectory
		{
			// For example, an Id of "17" gives LocalApplicationData\Curriculums\17. The path is
			// only computed here; no folder is created.
			get { return System.IO.Path.Combine(System.IO.Path.Combine(AppUtil.LocalApplicationData, "Curriculums"), Id); }
		}

		/// <summary>
		/// Returns the same value as Name.
		/// </summary>
		public string Description { get { return Name; } }
	}
}
