using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase {
    /// <summary>
	/// Define un adaptador para acceder a los datos de la entidad User.
	/// </summary>	
	public sealed class UsersAdapter: Adapter<User>
	{
		//
		// Constructor
		

		/// <summary>
		/// Inicializa una nueva instancia de la clase UsersAdapter.
		/// </summary>
		public UsersAdapter()
			:base(Global.DatabaseType, Global.ConnectionString)
		{			
			InitQueries();
		}

		/// <summary>
		/// UsersAdapter constructor.
		/// </summary>
		public UsersAdapter(DatabaseType type, String connectionString)
			:base(type, connectionString)
		{			
			InitQueries();
		}

		//
		// Metodos ovverride de sellarioAdapter
		
        /// <summary>
        /// Called after an User Item has been update in database.
        /// </summary>
		/// <param name="item">User item</param>
		/// <param name="conn">The Connection to database, this Connection can be opened or closed meanwhile this method not remakes the state.</param>
		/// <param name="trans">An Transaction for run queries. This param is null if hasn`t any transaction to execute. If there is a transaction do NOT commit.</param>
		protected override void OnItemUpdated(User item, IDbConnection conn, IDbTransaction trans)
		{			
			// Saves the user's roles with the same connection and transaction, so both writes
			// share one outcome. Per the contract above, this must not commit or change the
			// connection state.
			UserRolesDb.Update(item.Roles, conn, trans);
		}
		
		//
		// Implementacion de la clase UsersAdapter
		

		/// <summary>
		/// Obtiene un nuevo item
		/// </summary>
		public override User NewItem()
		{			
			User item = new User();			
			// Only new items get these defaults; the reader overload keeps the stored values.
			Initialize(item);
			return item;
		}

		/// <summary>
		/// Obtiene un nuevo item
		/// </summary>
		public override User NewItem(IDataReader reader)
		{			
			return new User(reader);
		}

		/// <summary>
		/// Inicializa las propiedades comunes de un --nuevo-- elemento
		/// </summary>
		/// <param name="item"></param>
		void Initialize(User item)
		{
			item.IdServer = Global.Config.IdServer;
			// The pair IdServer and IdLocal comes from the configured server and a generator keyed
			// by the table name "SecurityUsers".
			item.IdLocal = IdGenerator.NewLocalId("SecurityUsers");
			item.Active = true;
			item.InsertUser = AppSecurity.UserId;
			// Local clock time, not UTC.
			item.InsertDate = DateTime.Now;
		}

		private void InitQueries()
		{
			// Keep this column list identical to SelectByIdQuery so that both queries return the
			// same columns. Each <%= %> block names a filter parameter and the condition tied to
			// it.
			this.SelectQuery = @"SELECT 
					SecurityUsers.id,SecurityUsers.idServer,SecurityUsers.idLocal,
					SecurityUsers.login,SecurityUsers.password,SecurityUsers.name,
					SecurityUsers.active,SecurityUsers.comments,SecurityUsers.picture,
					SecurityUsers.department,
					SecurityUsers.insertUser,SecurityUsers.insertDate,
					SecurityUsers.updateUser,SecurityUsers.updateDate,
					Organizations.description AS OrganizationDescription
				FROM
					SecurityUsers
						LEFT JOIN Organizations
							ON SecurityUsers.department = Organizations.id
							
				<%= id Condition='(SecurityUsers.id = @id)' %>
				<%= login Condition='(SecurityUsers.login = @login)' %>
				<%= password Condition='(SecurityUsers.password = @password)' %>
				<%= name Condition='(SecurityUsers.name = @name)' %>
				<%= active Condition='(SecurityUsers.active = @active)' %>
				<%= department Condition='(SecurityUsers.department = @department)' %>
				
				ORDER BY name";

			this.SelectByIdQuery = @"SELECT 
					SecurityUsers.id,SecurityUsers.idServer,SecurityUsers.idLocal,
					SecurityUsers.login,SecurityUsers.password,SecurityUsers.name,
					SecurityUsers.active,SecurityUsers.comments,SecurityUsers.picture,
					SecurityUsers.department,
					SecurityUsers.insertUser,SecurityUsers.insertDate,
					SecurityUsers.updateUser,SecurityUsers.updateDate,
					Organizations.description AS OrganizationDescription
				FROM
					SecurityUsers
						LEFT JOIN Organizations
							ON SecurityUsers.department = Organizations.id
							
				WHERE    SecurityUsers.id = @id";

			// id is taken from the item, not generated by the database, so Id must be set before
			// insert.
			this.InsertQuery = @"INSERT INTO SecurityUsers
				(
					id,idServer,idLocal,
					login,password,name,
					active,comments,picture,
					department,
					insertUser,insertDate,
					updateUser,updateDate
				) 
				VALUES 
				(
					@id,@idServer,@idLocal,
					@login,@password,@name,
					@active,@comments,@picture,
					@department,
					@insertUser,@insertDate,
					@updateUser,@updateDate
				)";

			// insertUser and insertDate are rewritten as well, so the item must still hold the
			// values loaded from the row. Otherwise the creation audit changes on every update.
			this.UpdateQuery = @"UPDATE SecurityUsers SET
					idServer = @idServer,idLocal = @idLocal,
					login = @login,password = @password,name = @name,
					active = @active,comments = @comments,picture = @picture,
					department = @department,
					insertUser = @insertUser,insertDate = @insertDate,
					updateUser = @updateUser,updateDate = @updateDate
				WHERE 
					id = @id";

			this.DeleteQuery = @"DELETE FROM SecurityUsers
				WHERE id = @id";
		}

		/// <summary>
		/// Agrega los parametros del item al command para ejecutar el insert
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		protected override void AddInsertParams(User item, DbCommand cmd)
		{
			// One parameter for each placeholder in InsertQuery. Department is bound as Int32
			// because it matches Organizations.id in the select.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Login", DbType.String, item.Login);
			cmd.AddParameter("Password", DbType.String, item.Password);
			cmd.AddParameter("Name", DbType.String, item.Name);
			cmd.AddParameter("Active", DbType.Boolean, item.Active);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
			cmd.AddParameter("Picture", DbType.Binary, item.Picture);
			cmd.AddParameter("Department", DbType.Int32, item.Department);
			cmd.AddParameter("InsertUser", DbType.String, item.InsertUser);
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);
			cmd.AddParameter("UpdateUser", DbType.String, item.UpdateUser);
			cmd.AddParameter("UpdateDate", DbType.DateTime, item.UpdateDate);
		}

		/// <summary>
		/// Agrega los parametros del item al command para ejecutar el update
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		protected override void AddUpdateParams(User item, DbCommand cmd)
		{
			// Same set as insert; Id here binds the WHERE clause.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("Login", DbType.String, item.Login);
			cmd.AddParameter("Password", DbType.String, item.Password);
			cmd.AddParameter("Name", DbType.String, item.Name);
			cmd.AddParameter("Active", DbType.Boolean, item.Active);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
			cmd.AddParameter("Picture", DbType.Binary, item.Picture);
			cmd.AddParameter("Department", DbType.Int32, item.Department);
			cmd.AddParameter("InsertUser", DbType.String, item.InsertUser);
			cmd.AddParameter("InsertDate", DbType.DateTime, item.InsertDate);
			cmd.AddParameter("UpdateUser", DbType.String, item.UpdateUser);
			cmd.AddParameter("UpdateDate", DbType.DateTime, item.UpdateDate);
		}

		/// <summary>
		/// Params for delete item to database
		/// </summary>		
		protected override void AddDeleteParams(User item, DbCommand cmd)
		{
			// DeleteQuery has a single placeholder, @id.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
