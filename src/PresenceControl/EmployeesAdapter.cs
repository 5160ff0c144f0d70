/*
 * Maps Employee entities to the Employees table for the DatabaseApp.Adapter base class. The
 * constructors call InitQueries, which sets the select, select-by-id, insert, update and delete
 * SQL. The AddInsertParams, AddUpdateParams and AddDeleteParams overrides bind an Employee's
 * properties as command parameters for those statements. Update saves the employee's work calendar
 * before handing the row to the base class. OnItemUpdated saves the identification attributes and
 * work period costs on the same connection and transaction, and deletes the calendar of a deleted
 * employee.
 */
using System;

namespace Sellario.PresenceControl
{
	public sealed class EmployeesAdapter : DatabaseApp.Adapter<Employee>
	{
		/// <summary>
		/// Builds a new, unsaved employee with its defaults already set. Reader-built employees get
		/// no defaults.
		/// </summary>
		public override Employee NewItem()
		{
			Employee employee = new Employee();
			Initialize(employee);
			return employee;
		}

		public override Employee NewItem(System.Data.IDataReader reader)
		{
			// Every value comes from the current reader row, and Initialize is not called, so none
			// of the defaults below are applied.
			return new Employee(reader);
		}

		/// <summary>
		/// New employees are male and active by default. They get the configured server id and the
		/// current security user as inserter.
		/// </summary>
		private void Initialize(Employee item)
		{
			item.IdServer = DatabaseApp.Global.Config.IdServer;
			// HireDate and InsertDate each read DateTime.Now separately, so the two values can
			// differ by a few ticks.
			item.HireDate = DateTime.Now;
			item.Male = true;
			item.Active = true;
			item.InsertUser = DatabaseApp.AppSecurity.UserId;
			item.InsertDate = DateTime.Now;
		}

		/// <summary>
		/// Sets the five SQL statements. Both constructors run this method, so the statements exist
		/// before any command is built.
		/// </summary>
		private void InitQueries()
		{
			#region Database queries

			// Each <%= name Condition='...' %> marker pairs a filter name with the SQL condition
			// it carries. The text is not runnable SQL until those markers are replaced. The login
			// and name filters use LIKE, so wildcard characters in their values take effect. The
			// Min/Max pairs on hireDate and endOfContract give ranges that include both ends. The
			// LEFT JOIN keeps employees whose department matches no organization, and
			// OrganizationDescription is then NULL.
			this.SelectQuery = @"SELECT 
					Employees.id,
					Employees.idServer,
					Employees.idLocal,
					Employees.login,
					Employees.password,
					Employees.name,
					Employees.male,
					Employees.employeeStatus,
					Employees.Cif,
					Employees.socialSecurityNumber,
					Employees.hireDate,
					Employees.contact,
					Employees.phone1,
					Employees.phone2,
					Employees.phone3,
					Employees.fax,
					Employees.mail1,
					Employees.mail2,
					Employees.webPage,
					Employees.webPage2,
					Employees.birthday,
					Employees.addressLine1,
					Employees.addressLine2,
					Employees.province,
					Employees.postalCode,
					Employees.comments,
					Employees.costPerHour,
					Employees.costPerExtraHour,
					Employees.picture,
					Employees.department,
					Employees.contractType,
					Employees.endOfContract,
					Employees.active,
					Employees.calendarId,
					Employees.terminationComments,
					Employees.terminationDate,
					Employees.professionalCategory,
					Employees.useCustomCosts,
					Employees.insertUser,
					Employees.insertDate,
					Employees.updateUser,
					Employees.updateDate,
					Employees.privilege,
					Organizations.description AS OrganizationDescription
				FROM
					Employees
						LEFT JOIN Organizations
							ON Employees.department = Organizations.id
						
				<%= id Condition='(Employees.id = @id)' %>
				<%= idLocal Condition='(Employees.idLocal = @idLocal)' %>
				<%= login Condition='(Employees.login LIKE @login)' %>
				<%= password Condition='(Employees.password = @password)' %>
				<%= name Condition='(Employees.name LIKE @name)' %>
				<%= employeeStatus Condition='(Employees.employeeStatus = @employeeStatus)' %>
				<%= hireDateMin Condition='(Employees.hireDate >= @hireDateMin)' %>
				<%= hireDateMax Condition='(Employees.hireDate <= @hireDateMax)' %>
				<%= department Condition='(Employees.department = @department)' %>
				<%= contractType Condition='(Employees.contractType = @contractType)' %>
				<%= endOfContractMin Condition='(Employees.endOfContract >= @endOfContractMin)' %>
				<%= endOfContractMax Condition='(Employees.endOfContract <= @endOfContractMax)' %>
				<%= active Condition='(Employees.active = @active)' %>
				
				ORDER BY name";

			// Returns the same columns as SelectQuery, so readers built from either statement see
			// one row shape, but it is limited to the single row matching @id.
			this.SelectByIdQuery = @"SELECT 
					Employees.id,
					Employees.idServer,
					Employees.idLocal,
					Employees.login,
					Employees.password,
					Employees.name,
					Employees.male,
					Employees.employeeStatus,
					Employees.Cif,
					Employees.socialSecurityNumber,
					Employees.hireDate,
					Employees.contact,
					Employees.phone1,
					Employees.phone2,
					Employees.phone3,
					Employees.fax,
					Employees.mail1,
					Employees.mail2,
					Employees.webPage,
					Employees.webPage2,
					Employees.birthday,
					Employees.addressLine1,
					Employees.addressLine2,
					Employees.province,
					Employees.postalCode,
					Employees.comments,
					Employees.costPerHour,
					Employees.costPerExtraHour,
					Employees.picture,
					Employees.department,
					Employees.contractType,
					Employees.endOfContract,
					Employees.active,
					Employees.calendarId,
					Employees.terminationComments,
					Employees.terminationDate,
					Employees.professionalCategory,
					Employees.useCustomCosts,
					Employees.insertUser,
					Employees.insertDate,
					Employees.updateUser,
					Employees.updateDate,
					Employees.privilege,
					Organizations.description AS OrganizationDescription
				FROM
					Employees
						LEFT JOIN Organizations
							ON Employees.department = Organizations.id
						
				WHERE    Employees.id = @id";

			// Lists all 43 columns with one placeholder each. AddInsertParams supplies a value for
			// every one of them, including id, so the caller decides the key.
			this.InsertQuery = @"INSERT INTO Employees
				(
					id,
					idServer,
					idLocal,
					login,
					password,
					name,
					male,
					employeeStatus,
					Cif,
					socialSecurityNumber,
					hireDate,
					contact,
					phone1,
					phone2,
					phone3,
					fax,
					mail1,
					mail2,
					webPage,
					webPage2,
					birthday,
					addressLine1,
					addressLine2,
					province,
					postalCode,
					comments,
					costPerHour,
					costPerExtraHour,
					picture,
					department,
					contractType,
					endOfContract,
					active,
					calendarId,
					terminationComments,
					terminationDate,
					professionalCategory,
					useCustomCosts,
					insertUser,
					insertDate,
					updateUser,
					updateDate,
					privilege
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@login,
					@password,
					@name,
					@male,
					@employeeStatus,
					@Cif,
					@socialSecurityNumber,
					@hireDate,
					@contact,
					@phone1,
					@phone2,
					@phone3,
					@fax,
					@mail1,
					@mail2,
					@webPage,
					@webPage2,
					@birthday,
					@addressLine1,
					@addressLine2,
					@province,
					@postalCode,
					@comments,
					@costPerHour,
					@costPerExtraHour,
					@picture,
					@department,
					@contractType,
					@endOfContract,
					@active,
					@calendarId,
					@terminationComments,
					@terminationDate,
					@professionalCategory,
					@useCustomCosts,
					@insertUser,
					@insertDate,
					@updateUser,
					@updateDate,
                    @privilege
				)";

			// Every column except id is overwritten, including insertUser and insertDate. An item
			// loaded without its original insert values would clear them on save.
			this.UpdateQuery = @"UPDATE Employees SET
					idServer = @idServer,
					idLocal = @idLocal,
					login = @login,
					password = @password,
					name = @name,
					male = @male,
					employeeStatus = @employeeStatus,
					Cif = @Cif,
					socialSecurityNumber = @socialSecurityNumber,
					hireDate = @hireDate,
					contact = @contact,
					phone1 = @phone1,
					phone2 = @phone2,
					phone3 = @phone3,
					fax = @fax,
					mail1 = @mail1,
					mail2 = @mail2,
					webPage = @webPage,
					webPage2 = @webPage2,
					birthday = @birthday,
					addressLine1 = @addressLine1,
					addressLine2 = @addressLine2,
					province = @province,
					postalCode = @postalCode,
					comments = @comments,
					costPerHour = @costPerHour,
					costPerExtraHour = @costPerExtraHour,
					picture = @picture,
					department = @department,
					contractType = @contractType,
					endOfContract = @endOfContract,
					active = @active,
					calendarId = @calendarId,
					terminationComments = @terminationComments,
					terminationDate = @terminationDate,
					professionalCategory = @professionalCategory,
					useCustomCosts = @useCustomCosts,
					insertUser = @insertUser,
					insertDate = @insertDate,
					updateUser = @updateUser,
					updateDate = @updateDate,
                    privilege = @privilege
				WHERE 
					id = @id";

			// Only the Employees row is removed here. The calendar is deleted separately in
			// OnItemUpdated.
			this.DeleteQuery = @"DELETE FROM Employees
				WHERE id = @id";

			#endregion
		}
		
		/// <summary>
		/// Binds one parameter per inserted column, with DbType chosen per property: Id is a
		/// String, Province, Department, ContractType and ProfessionalCategory are Int32, the costs
		/// are Decimal and Picture is Binary. Adding a column to InsertQuery needs a matching line
		/// here.
		/// </summary>
		protected override void AddInsertParams(Employee item, Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("Login", System.Data.DbType.String, item.Login);
			cmd.AddParameter("Password", System.Data.DbType.String, item.Password);
			cmd.AddParameter("Name", System.Data.DbType.String, item.Name);
			cmd.AddParameter("Male", System.Data.DbType.Boolean, item.Male);
			cmd.AddParameter("EmployeeStatus", System.Data.DbType.Int32, item.EmployeeStatus);
			cmd.AddParameter("Cif", System.Data.DbType.String, item.Cif);
			cmd.AddParameter("SocialSecurityNumber", System.Data.DbType.String, item.SocialSecurityNumber);
			cmd.AddParameter("HireDate", System.Data.DbType.DateTime, item.HireDate);
			cmd.AddParameter("Contact", System.Data.DbType.String, item.Contact);
			cmd.AddParameter("Phone1", System.Data.DbType.String, item.Phone1);
			cmd.AddParameter("Phone2", System.Data.DbType.String, item.Phone2);
			cmd.AddParameter("Phone3", System.Data.DbType.String, item.Phone3);
			cmd.AddParameter("Fax", System.Data.DbType.String, item.Fax);
			cmd.AddParameter("Mail1", System.Data.DbType.String, item.Mail1);
			cmd.AddParameter("Mail2", System.Data.DbType.String, item.Mail2);
			cmd.AddParameter("WebPage", System.Data.DbType.String, item.WebPage);
			cmd.AddParameter("WebPage2", System.Data.DbType.String, item.WebPage2);
			cmd.AddParameter("Birthday", System.Data.DbType.DateTime, item.Birthday);
			cmd.AddParameter("AddressLine1", System.Data.DbType.String, item.AddressLine1);
			cmd.AddParameter("AddressLine2", System.Data.DbType.String, item.AddressLine2);
			cmd.AddParameter("Province", System.Data.DbType.Int32, item.Province);
			cmd.AddParameter("PostalCode", System.Data.DbType.String, item.PostalCode);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
			cmd.AddParameter("CostPerHour", System.Data.DbType.Decimal, item.CostPerHour);
			cmd.AddParameter("CostPerExtraHour", System.Data.DbType.Decimal, item.CostPerExtraHour);
			cmd.AddParameter("Picture", System.Data.DbType.Binary, item.Picture);
			cmd.AddParameter("Department", System.Data.DbType.Int32, item.Department);
			cmd.AddParameter("ContractType", System.Data.DbType.Int32, item.ContractType);
			cmd.AddParameter("EndOfContract", System.Data.DbType.DateTime, item.EndOfContract);
			cmd.AddParameter("Active", System.Data.DbType.Boolean, item.Active);
			cmd.AddParameter("CalendarId", System.Data.DbType.String, item.CalendarId);
			cmd.AddParameter("TerminationComments", System.Data.DbType.String, item.TerminationComments);
			cmd.AddParameter("TerminationDate", System.Data.DbType.DateTime, item.TerminationDate);
			cmd.AddParameter("ProfessionalCategory", System.Data.DbType.Int32, item.ProfessionalCategory);
			cmd.AddParameter("UseCustomCosts", System.Data.DbType.Boolean, item.UseCustomCosts);
			cmd.AddParameter("InsertUser", System.Data.DbType.String, item.InsertUser);
			cmd.AddParameter("InsertDate", System.Data.DbType.DateTime, item.InsertDate);
			cmd.AddParameter("UpdateUser", System.Data.DbType.String, item.UpdateUser);
			cmd.AddParameter("UpdateDate", System.Data.DbType.DateTime, item.UpdateDate);
			cmd.AddParameter("Privilege", System.Data.DbType.Int32, item.Privilege);
		}

		/// <summary>
		/// The same binding as AddInsertParams. Here Id feeds the WHERE clause and the other
		/// parameters feed the SET list, so any new UpdateQuery column needs a line in both
		/// methods.
		/// </summary>
		protected override void AddUpdateParams(Employee item, Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("Login", System.Data.DbType.String, item.Login);
			cmd.AddParameter("Password", System.Data.DbType.String, item.Password);
			cmd.AddParameter("Name", System.Data.DbType.String, item.Name);
			cmd.AddParameter("Male", System.Data.DbType.Boolean, item.Male);
			cmd.AddParameter("EmployeeStatus", System.Data.DbType.Int32, item.EmployeeStatus);
			cmd.AddParameter("Cif", System.Data.DbType.String, item.Cif);
			cmd.AddParameter("SocialSecurityNumber", System.Data.DbType.String, item.SocialSecurityNumber);
			cmd.AddParameter("HireDate", System.Data.DbType.DateTime, item.HireDate);
			cmd.AddParameter("Contact", System.Data.DbType.String, item.Contact);
			cmd.AddParameter("Phone1", System.Data.DbType.String, item.Phone1);
			cmd.AddParameter("Phone2", System.Data.DbType.String, item.Phone2);
			cmd.AddParameter("Phone3", System.Data.DbType.String, item.Phone3);
			cmd.AddParameter("Fax", System.Data.DbType.String, item.Fax);
			cmd.AddParameter("Mail1", System.Data.DbType.String, item.Mail1);
			cmd.AddParameter("Mail2", System.Data.DbType.String, item.Mail2);
			cmd.AddParameter("WebPage", System.Data.DbType.String, item.WebPage);
			cmd.AddParameter("WebPage2", System.Data.DbType.String, item.WebPage2);
			cmd.AddParameter("Birthday", System.Data.DbType.DateTime, item.Birthday);
			cmd.AddParameter("AddressLine1", System.Data.DbType.String, item.AddressLine1);
			cmd.AddParameter("AddressLine2", System.Data.DbType.String, item.AddressLine2);
			cmd.AddParameter("Province", System.Data.DbType.Int32, item.Province);
			cmd.AddParameter("PostalCode", System.Data.DbType.String, item.PostalCode);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
			cmd.AddParameter("CostPerHour", System.Data.DbType.Decimal, item.CostPerHour);
			cmd.AddParameter("CostPerExtraHour", System.Data.DbType.Decimal, item.CostPerExtraHour);
			cmd.AddParameter("Picture", System.Data.DbType.Binary, item.Picture);
			cmd.AddParameter("Department", System.Data.DbType.Int32, item.Department);
			cmd.AddParameter("ContractType", System.Data.DbType.Int32, item.ContractType);
			cmd.AddParameter("EndOfContract", System.Data.DbType.DateTime, item.EndOfContract);
			cmd.AddParameter("Active", System.Data.DbType.Boolean, item.Active);
			cmd.AddParameter("CalendarId", System.Data.DbType.String, item.CalendarId);
			cmd.AddParameter("TerminationComments", System.Data.DbType.String, item.TerminationComments);
			cmd.AddParameter("TerminationDate", System.Data.DbType.DateTime, item.TerminationDate);
			cmd.AddParameter("ProfessionalCategory", System.Data.DbType.Int32, item.ProfessionalCategory);
			cmd.AddParameter("UseCustomCosts", System.Data.DbType.Boolean, item.UseCustomCosts);
			cmd.AddParameter("InsertUser", System.Data.DbType.String, item.InsertUser);
			cmd.AddParameter("InsertDate", System.Data.DbType.DateTime, item.InsertDate);
			cmd.AddParameter("UpdateUser", System.Data.DbType.String, item.UpdateUser);
			cmd.AddParameter("UpdateDate", System.Data.DbType.DateTime, item.UpdateDate);
			cmd.AddParameter("Privilege", System.Data.DbType.Int32, item.Privilege);
		}

		/// <summary>
		/// Only the key is bound, because DeleteQuery uses nothing else.
		/// </summary>
		protected override void AddDeleteParams(Employee item, Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
		}

		/// <summary>
		/// Takes the database type and connection string from DatabaseApp.Global. The second
		/// overload takes them from the caller, for example to work against another database.
		/// </summary>
		public EmployeesAdapter() : base(DatabaseApp.Global.DatabaseType, DatabaseApp.Global.ConnectionString) { InitQueries(); }
		public EmployeesAdapter(Data.DatabaseType type, string connectionString) : base(type, connectionString) { InitQueries(); }

		/// <summary>
		/// The calendar is written first, in the same transaction, so a new calendar row exists
		/// before the employee row that refers to it through calendarId. The step is skipped when
		/// the item's Status is Deleted or it has no Calendar object.
		/// </summary>
		public override void Update(Employee item, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
		{
			if (item.Status != DatabaseApp.EntityStatus.Deleted && item.Calendar != null)
				WorkCalendarsDb.Update(item.Calendar, conn, trans);

			base.Update(item, conn, trans);
		}

		/// <summary>
		/// Both child collections are passed to their own adapters with this connection and
		/// transaction, so they commit or roll back together with the employee.
		/// </summary>
		protected override void OnItemUpdated(Employee item, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
		{
			IdentificationAttributesDb.Update(item.IdentificationAttributes, conn, trans);
			EmployeeWorkPeriodCostsDb.Update(item.WorkPeriodCosts, conn, trans);
            
            // This test uses DbStatus, while Update tests Status. When it holds and CalendarId is
            // not null or empty, the employee's calendar is deleted by its id.
            if(item.DbStatus == DatabaseApp.EntityDbStatus.Deleted && !string.IsNullOrEmpty(item.CalendarId)) {                                                                                  
			    WorkCalendarsDb.Delete(item.CalendarId, conn, trans);
            }
		}
	}
}
