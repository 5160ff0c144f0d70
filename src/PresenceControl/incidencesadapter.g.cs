#pragma warning disable 1591

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Represents a collection for Incidence objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code.")]
	public sealed class IncidencesAdapter : Sellario.DatabaseApp.Adapter<Incidence>
	{
		#region Public methods
	
		/// <summary>
		/// Initializes a new <see cref="Incidence"/> object.
		/// Fields with default values will be initialized.
		/// </summary>
		public override Incidence NewItem()
		{
			var item = new Incidence();
			this.Initialize(item);
			return item;
		}
		
		/// <summary>
		/// Initializes a new <see cref="Incidence"/> object with the values
		/// from the specified data reader.
		/// </summary>
		/// <param name="reader">The data reader to retrieve the values from.</param>
		public override Incidence NewItem(System.Data.IDataReader reader)
		{
			return new Incidence(reader);
		}
		
		#endregion
		
		#region Private methods
		
		private void Initialize(Incidence item)
		{
			item.IdServer = Sellario.DatabaseApp.Global.Config.IdServer;
			item.IdLocal = Sellario.DatabaseApp.IdGenerator.NewLocalId("Incidences");
		}
		
		private void InitQueries()
		{
			this.SelectQuery = @"SELECT 
					Incidences.id,
					Incidences.idServer,
					Incidences.idLocal,
					Incidences.workDayId,
					Incidences.incidenceType,
					Incidences.startTime,
					Incidences.flexibleStartTime,
					Incidences.minutes,
					Incidences.mandatory,
					Incidences.flexible,
					Incidences.comments,
					IncidenceTypes.description AS IncidenceTypeDescription,
					IncidenceTypes.color AS IncidenceTypeColor
				FROM
					Incidences
						LEFT JOIN IncidenceTypes
							ON Incidences.incidenceType = IncidenceTypes.id
						
				<%= workDayId Condition='(Incidences.workDayId = @workDayId)' %>
				
				ORDER BY startTime";
			this.SelectByIdQuery = @"SELECT 
					Incidences.id,
					Incidences.idServer,
					Incidences.idLocal,
					Incidences.workDayId,
					Incidences.incidenceType,
					Incidences.startTime,
					Incidences.flexibleStartTime,
					Incidences.minutes,
					Incidences.mandatory,
					Incidences.flexible,
					Incidences.comments,
					IncidenceTypes.description AS IncidenceTypeDescription,
					IncidenceTypes.color AS IncidenceTypeColor
				FROM
					Incidences
						LEFT JOIN IncidenceTypes
							ON Incidences.incidenceType = IncidenceTypes.id
						
				WHERE    Incidences.id = @id";
			this.InsertQuery = @"INSERT INTO Incidences
				(
					id,
					idServer,
					idLocal,
					workDayId,
					incidenceType,
					startTime,
					flexibleStartTime,
					minutes,
					mandatory,
					flexible,
					comments
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@workDayId,
					@incidenceType,
					@startTime,
					@flexibleStartTime,
					@minutes,
					@mandatory,
					@flexible,
					@comments
				)";
			this.UpdateQuery = @"UPDATE Incidences SET
					idServer = @idServer,
					idLocal = @idLocal,
					workDayId = @workDayId,
					incidenceType = @incidenceType,
					startTime = @startTime,
					flexibleStartTime = @flexibleStartTime,
					minutes = @minutes,
					mandatory = @mandatory,
					flexible = @flexible,
					comments = @comments
				WHERE 
					id = @id";
			this.DeleteQuery = @"DELETE FROM Incidences
				WHERE id = @id";
			
		}
		
		#endregion
		
		#region Protected methods
		
		/// <summary>
		/// Add set of predefined insert parameters.
		/// </summary>
		/// <param name="item">The incidence.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddInsertParams(Incidence item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("WorkDayId", System.Data.DbType.Int32, item.WorkDayId);
			cmd.AddParameter("IncidenceType", System.Data.DbType.Int32, item.IncidenceType);
			cmd.AddParameter("StartTime", System.Data.DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("FlexibleStartTime", System.Data.DbType.String, TimeUtil.ToString(item.FlexibleStartTime));
			cmd.AddParameter("Minutes", System.Data.DbType.Int32, item.Minutes);
			cmd.AddParameter("Mandatory", System.Data.DbType.Boolean, item.Mandatory);
			cmd.AddParameter("Flexible", System.Data.DbType.Boolean, item.Flexible);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
		}
	
		/// <summary>
		/// Add set of predefined update parameters.
		/// </summary>
		/// <param name="item">The incidence.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddUpdateParams(Incidence item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
			cmd.AddParameter("IdServer", System.Data.DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", System.Data.DbType.Int32, item.IdLocal);
			cmd.AddParameter("WorkDayId", System.Data.DbType.Int32, item.WorkDayId);
			cmd.AddParameter("IncidenceType", System.Data.DbType.Int32, item.IncidenceType);
			cmd.AddParameter("StartTime", System.Data.DbType.String, TimeUtil.ToString(item.StartTime));
			cmd.AddParameter("FlexibleStartTime", System.Data.DbType.String, TimeUtil.ToString(item.FlexibleStartTime));
			cmd.AddParameter("Minutes", System.Data.DbType.Int32, item.Minutes);
			cmd.AddParameter("Mandatory", System.Data.DbType.Boolean, item.Mandatory);
			cmd.AddParameter("Flexible", System.Data.DbType.Boolean, item.Flexible);
			cmd.AddParameter("Comments", System.Data.DbType.String, item.Comments);
		}
	
		/// <summary>
		/// Add set of predefined delete parameters.
		/// </summary>
		/// <param name="item">The incidence.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddDeleteParams(Incidence item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.String, item.Id);
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IncidencesAdapter"/> class.
		/// This constructor uses database information specified
		/// in global properties of <see cref="Sellario.DatabaseApp.Global"/>.
		/// </summary>
		public IncidencesAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, Sellario.DatabaseApp.Global.ConnectionString)
		{
			InitQueries();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IncidencesAdapter"/> class.
		/// </summary>
		/// <param name="type">The type of the database provider.</param>
		/// <param name="connectionString">The database connection string.</param>
		public IncidencesAdapter(Sellario.Data.DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			InitQueries();
		}
		
		#endregion	
	}
}


#pragma warning restore 1591
