/*
 * Maps Curriculumn entities to the Curriculumns table for the generic Adapter base. It supplies
 * the SQL texts, binds each entity's fields to command parameters, and creates new or
 * reader-loaded instances. After an entity is saved, it syncs the entity's document rows and the
 * document files on disk. Both constructors call InitQueries, since the base is given only
 * connection details. New items get a server id, a generated local id, the current user and a
 * timestamp before their first save.
 */
namespace Sellario.PresenceControl
{
	using System;
	using System.IO;
	using System.Data;

	using Sellario.Data;
	using Sellario.DatabaseApp;

	public sealed class CurriculumnsAdapter : Adapter<Curriculumn>
	{
		public override Curriculumn NewItem() {
			Curriculumn item = new Curriculumn();
			// Initialize runs only for fresh items; reader-built items keep their stored values.
			Initialize(item);
				return item;
		}

		public override Curriculumn NewItem(IDataReader reader) {
			return new Curriculumn(reader);
		}

		private void Initialize(Curriculumn item) {
			item.IdServer = Global.Config.IdServer;
			// The string passed is the same table name the queries below use.
			item.IdLocal = IdGenerator.NewLocalId("Curriculumns");
			item.InsertUser = AppSecurity.UserId;
			item.InsertDate = DateTime.Now;
		}

		private void InitQueries() {
			// Each <%= name Condition='...' %> marker pairs a filter name with a SQL condition on
			// the parameter of that name. The LEFT JOINs keep curriculums whose category ids match
			// no row, leaving those description columns null.
			SelectQuery = @"SELECT 
					Curriculumns.id,
					Curriculumns.idServer,
					Curriculumns.idLocal,
					Curriculumns.name,
					Curriculumns.Cif,
					Curriculumns.category,
					Curriculumns.trainingCategory,
					Curriculumns.experienceCategory,
					Curriculumns.training,
					Curriculumns.experience,
					Curriculumns.comments,
					Curriculumns.picture,
					Curriculumns.insertUser,
					Curriculumns.insertDate,
					CurriculumnCategories.description AS CurriculumnCategoriesDescription,
					ExperienceCategories.description AS ExperienceCategoriesDescription,
					TrainingCategories.description AS TrainingCategoriesDescription
				FROM
					Curriculumns
						LEFT JOIN CurriculumnCategories
							ON Curriculumns.category = CurriculumnCategories.id
						LEFT JOIN ExperienceCategories
							ON Curriculumns.experienceCategory = ExperienceCategories.id
						LEFT JOIN TrainingCategories
							ON Curriculumns.trainingCategory = TrainingCategories.id
						
                <%= name Condition='(Curriculumns.name = @name)' %>
				<%= Cif Condition='(Curriculumns.Cif = @Cif)' %>
				<%= category Condition='(Curriculumns.category = @category)' %>
				<%= trainingCategory Condition='(Curriculumns.trainingCategory = @trainingCategory)' %>
				<%= experienceCategory Condition='(Curriculumns.experienceCategory = @experienceCategory)' %>
				

				ORDER BY name";	
			
			// Same columns and joins as SelectQuery, so NewItem(IDataReader) reads rows from
			// either query, but this one is restricted to a single id and has no filter markers.
			SelectByIdQuery = @"SELECT 
					Curriculumns.id,
					Curriculumns.idServer,
					Curriculumns.idLocal,
					Curriculumns.name,
					Curriculumns.Cif,
					Curriculumns.category,
					Curriculumns.trainingCategory,
					Curriculumns.experienceCategory,
					Curriculumns.training,
					Curriculumns.experience,
					Curriculumns.comments,
					Curriculumns.picture,
					Curriculumns.insertUser,
					Curriculumns.insertDate,
					CurriculumnCategories.description AS CurriculumnCategoriesDescription,
					ExperienceCategories.description AS ExperienceCategoriesDescription,
					TrainingCategories.description AS TrainingCategoriesDescription
				FROM
					Curriculumns
						LEFT JOIN CurriculumnCategories
							ON Curriculumns.category = CurriculumnCategories.id
						LEFT JOIN ExperienceCategories
							ON Curriculumns.experienceCategory = ExperienceCategories.id
						LEFT JOIN TrainingCategories
							ON Curriculumns.trainingCategory = TrainingCategories.id
						
				WHERE    Curriculumns.id = @id";
			
			// id is inserted from item.Id rather than generated by the database.
			InsertQuery = @"INSERT INTO Curriculumns
				(
					id,
					idServer,
					idLocal,
					name,
					Cif,
					category,
					trainingCategory,
					experienceCategory,
					training,
					experience,
					comments,
					picture,
					insertUser,
					insertDate
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@name,
					@Cif,
					@category,
					@trainingCategory,
					@experienceCategory,
					@training,
					@experience,
					@comments,
					@picture,
					@insertUser,
					@insertDate
				)";
			
			// Every column except id is overwritten, including insertUser and insertDate, so the
			// entity must still hold their original values.
			UpdateQuery = @"UPDATE Curriculumns SET
					idServer = @idServer,
					idLocal = @idLocal,
					name = @name,
					Cif = @Cif,
					category = @category,
					trainingCategory = @trainingCategory,
					experienceCategory = @experienceCategory,
					training = @training,
					experience = @experience,
					comments = @comments,
					picture = @picture,
					insertUser = @insertUser,
					insertDate = @insertDate
				WHERE 
					id = @id";
			
			DeleteQuery = @"DELETE FROM Curriculumns
				WHERE id = @id";
		}

		/// <summary>
		/// Binds all fourteen columns used by InsertQuery; Id goes as a string, the three category
		/// fields as integers and Picture as binary.
		/// </summary>
		protected override void AddInsertParams(Curriculumn item, DbCommand cmd) {
			cmd.AddParameter("Id", DbType.String, item.Id);			
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);			
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);			
			cmd.AddParameter("Name", DbType.String, item.Name);			
			cmd.AddParameter("Cif", DbType.String, item.Cif);			
			cmd.AddParameter("Category", DbType.Int32, item.Category);			
			cmd.AddParameter("TrainingCategory", DbType.Int32, item.TrainingCategory);			
			cmd.AddParameter("ExperienceCategory", DbType.Int32, item.ExperienceCategory);			
			cmd.AddParameter("Training", DbType.String, item.Training);			
			cmd.AddParameter("Experience", DbType.String, item.Experience);			
			cmd.AddParameter("Comments", DbType.String, item.Comments);			
			cmd.AddParameter("Picture", DbType.Binary, item.Picture);			
			cmd.AddParameter("InsertUser", DbType.String, item.InsertUser);			
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);			
		}

		/// <summary>
		/// Binds the same set as AddInsertParams, because UpdateQuery sets every column and filters
		/// on id.
		/// </summary>
		protected override void AddUpdateParams(Curriculumn item, DbCommand cmd) {
			cmd.AddParameter("Id", DbType.String, item.Id);			
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);			
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);			
			cmd.AddParameter("Name", DbType.String, item.Name);			
			cmd.AddParameter("Cif", DbType.String, item.Cif);			
			cmd.AddParameter("Category", DbType.Int32, item.Category);			
			cmd.AddParameter("TrainingCategory", DbType.Int32, item.TrainingCategory);			
			cmd.AddParameter("ExperienceCategory", DbType.Int32, item.ExperienceCategory);			
			cmd.AddParameter("Training", DbType.String, item.Training);			
			cmd.AddParameter("Experience", DbType.String, item.Experience);			
			cmd.AddParameter("Comments", DbType.String, item.Comments);			
			cmd.AddParameter("Picture", DbType.Binary, item.Picture);			
			cmd.AddParameter("InsertUser", DbType.String, item.InsertUser);			
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);			
		}		
			
		/// <summary>
		/// DeleteQuery needs only the key.
		/// </summary>
		protected override void AddDeleteParams(Curriculumn item, DbCommand cmd) {			
			cmd.AddParameter("Id", DbType.String, item.Id);			
		}
		
		/// <summary>
		/// Uses the application-wide database type and connection string; InitQueries runs here
		/// because no other code in this class sets the queries.
		/// </summary>
		public CurriculumnsAdapter()
			: base(Global.DatabaseType, Global.ConnectionString) {

			InitQueries();
		}

	public CurriculumnsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
	{
		InitQueries();
	}

        /// <summary>
        /// Runs with the connection and transaction of the entity save, so document rows are
        /// written in that transaction; the file operations that follow do not use it.
        /// </summary>
        protected override void OnItemUpdated(Curriculumn item, IDbConnection conn, IDbTransaction trans) {
            // Document rows are saved before any file is touched. For a deleted curriculum the
            // whole documents directory is then removed instead of handling files one by one.
            CurriculumnDocumentsDb.Update(item.Documents, conn, trans);

            if (item.DbStatus == EntityDbStatus.Deleted) {
                DeleteDocuments(item);
            } else {
                UpdateDocuments(item);
            }
        }

        /// <summary>
        /// Each document file lives at DocumentsDirectory/doc.Path.
        /// </summary>
        private void UpdateDocuments(Curriculumn item) {
            string path = item.DocumentsDirectory;

            foreach (CurriculumnDocument doc in item.Documents) {
                // A deleted document loses its file; a failure is logged and the loop goes on with
                // the next document.
                if (doc.DbStatus == EntityDbStatus.Deleted) {
                    try {
                        File.Delete(Path.Combine(path, doc.Path));
                    } catch (Exception ex) { 
                        AppLog.Write(ex);
                    }
                } else if (doc.NameModified) {
                    // A renamed document's file is moved from OldName to Path; unlike the delete
                    // branch, an exception here is not caught and leaves UpdateDocuments.
                    File.Move(Path.Combine(path, doc.OldName), Path.Combine(path, doc.Path));
                }
            }
        }

        private void DeleteDocuments(Curriculumn item) {
            try {
                // The recursive delete removes the directory with all its files; errors such as a
                // missing directory are logged instead of thrown.
                Directory.Delete(item.DocumentsDirectory, true);
            } catch (Exception ex) {
                AppLog.Write(ex);
            }
        }
	}
}
