#pragma warning disable 1591

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Represents a collection for HolidayRequest objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code.")]
	public sealed class HolidayRequestsAdapter : Sellario.DatabaseApp.Adapter<HolidayRequest>
	{
		#region Public methods
	
		/// <summary>
		/// Initializes a new <see cref="HolidayRequest"/> object.
		/// Fields with default values will be initialized.
		/// </summary>
		public override HolidayRequest NewItem()
		{
			var item = new HolidayRequest();
			this.Initialize(item);
			return item;
		}
		
		/// <summary>
		/// Initializes a new <see cref="HolidayRequest"/> object with the values
		/// from the specified data reader.
		/// </summary>
		/// <param name="reader">The data reader to retrieve the values from.</param>
		public override HolidayRequest NewItem(System.Data.IDataReader reader)
		{
			return new HolidayRequest(reader);
		}
		
		#endregion
		
		#region Private methods
		
		private void Initialize(HolidayRequest item)
		{
			item.IdServer = Sellario.DatabaseApp.Global.Config.IdServer;
			item.IdLocal = Sellario.DatabaseApp.IdGenerator.NewLocalId("HolidayRequests");
			item.InsertDate = System.DateTime.Now;
		}
		
		private void InitQueries()
		{
			this.SelectQuery = @"SELECT 
					HolidayRequests.id,
					HolidayRequests.idServer,
					HolidayRequests.idLocal,
					HolidayRequests.startDate,
					HolidayRequests.endDate,
					HolidayRequests.employee,
					HolidayRequests.employeeComments,
					HolidayRequests.statusType,
					HolidayRequests.comments,
					HolidayRequests.insertDate,
					Employees.name AS EmployeesName,
					HolidayRequestsStatus.description AS HolidayRequestsStatusDescription
				FROM
					HolidayRequests
						LEFT JOIN Employees
							ON HolidayRequests.employee = Employees.id
						LEFT JOIN HolidayRequestsStatus
							ON HolidayRequests.statusType = HolidayRequestsStatus.id
						
				<%= startDateMin Condition='(HolidayRequests.startDate >= @startDateMin)' %>
				<%= startDateMax Condition='(HolidayRequests.startDate <= @startDateMax)' %>
				<%= endDateMin Condition='(HolidayRequests.endDate >= @endDateMin)' %>
				<%= endDateMax Condition='(HolidayRequests.endDate <= @endDateMax)' %>
				<%= employee Condition='(HolidayRequests.employee = @employee)' %>
				<%= statusType Condition='(HolidayRequests.statusType = @statusType)' %>
				<%= EmployeesName Condition='(Employees.name = @EmployeesName)' %>
				
				ORDER BY insertDate";
			this.SelectByIdQuery = @"SELECT 
					HolidayRequests.id,
					HolidayRequests.idServer,
					HolidayRequests.idLocal,
					HolidayRequests.startDate,
					HolidayRequests.endDate,
					HolidayRequests.employee,
					HolidayRequests.employeeComments,
					HolidayRequests.statusType,
					HolidayRequests.comments,
					HolidayRequests.insertDate,
					Employees.name AS EmployeesName,
					HolidayRequestsStatus.description AS HolidayRequestsStatusDescription
				FROM
					HolidayRequests
						LEFT JOIN Employees
							ON HolidayRequests.employee = Employees.id
						LEFT JOIN HolidayRequestsStatus
							ON HolidayRequests.statusType = HolidayRequestsStatus.id
						
				WHERE    HolidayRequests.id = @id";
			this.InsertQuery = @"INSERT INTO HolidayRequests
				(
					id,
					idServer,
					idLocal,
					startDate,
					endDate,
					employee,
					employeeComments,
					statusType,
					comments,
					insertDate
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@startDate,
					@endDate,
					@employee,
					@employeeComments,
					@statusType,
					@comments,
					@insertDate
				)";
			this.UpdateQuery = @"UPDATE HolidayRequests SET
					idServer = @idServer,
					idLocal = @idLocal,
					startDate = @startDate,
					endDate = @endDate,
					employee = @employee,
					employeeComments = @employeeComments,
					statusType = @statusType,
					comments = @comments,
					insertDate = @insertDate
				WHERE 
					id = @id";
			this.DeleteQuery = @"DELETE FROM HolidayRequests
				WHERE id = @id";
			
		}
		
		#endregion
		
		#region Protected methods
		
		/// <summary>
		/// Add set of predefined insert parameters.
		/// </summary>
		/// <param name="item">The holidayrequest.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddInsertParams(HolidayRequest item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("StartDate", System.Data.DbType.DateTime, item.StartDate);
			cmd.AddParameter("EndDate", System.Data.DbType.DateTime, item.EndDate);
			cmd.AddParameter("Employee", System.Data.DbType.String, item.Employee);
			cmd.AddParameter("EmployeeComments", System.Data.DbType.String, item.EmployeeComments);
			cmd.AddParameter("StatusType", System.Data.DbType.Int32, item.StatusType);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
			cmd.AddParameter("InsertDate", System.Data.DbType.DateTime, item.InsertDate);
		}
	
		/// <summary>
		/// Add set of predefined update parameters.
		/// </summary>
		/// <param name="item">The holidayrequest.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddUpdateParams(HolidayRequest item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("StartDate", System.Data.DbType.DateTime, item.StartDate);
			cmd.AddParameter("EndDate", System.Data.DbType.DateTime, item.EndDate);
			cmd.AddParameter("Employee", System.Data.DbType.String, item.Employee);
			cmd.AddParameter("EmployeeComments", System.Data.DbType.String, item.EmployeeComments);
			cmd.AddParameter("StatusType", System.Data.DbType.Int32, item.StatusType);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
			cmd.AddParameter("InsertDate", System.Data.DbType.DateTime, item.InsertDate);
		}
	
		/// <summary>
		/// Add set of predefined delete parameters.
		/// </summary>
		/// <param name="item">The holidayrequest.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddDeleteParams(HolidayRequest item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="HolidayRequestsAdapter"/> class.
		/// This constructor uses database information specified
		/// in global properties of <see cref="Sellario.DatabaseApp.Global"/>.
		/// </summary>
		public HolidayRequestsAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, Sellario.DatabaseApp.Global.ConnectionString)
		{
			InitQueries();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="HolidayRequestsAdapter"/> class.
		/// </summary>
		/// <param name="type">The type of the database provider.</param>
		/// <param name="connectionString">The database connection string.</param>
		public HolidayRequestsAdapter(Sellario.Data.DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			InitQueries();
		}
		
		#endregion	
	}
}


#pragma warning restore 1591
