#pragma warning disable 1591

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Represents a collection for IncidenceType objects.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code.")]
	public sealed class IncidenceTypesAdapter : Sellario.DatabaseApp.Adapter<IncidenceType>
	{
		#region Public methods
	
		/// <summary>
		/// Initializes a new <see cref="IncidenceType"/> object.
		/// Fields with default values will be initialized.
		/// </summary>
		public override IncidenceType NewItem()
		{
			var item = new IncidenceType();
			this.Initialize(item);
			return item;
		}
		
		/// <summary>
		/// Initializes a new <see cref="IncidenceType"/> object with the values
		/// from the specified data reader.
		/// </summary>
		/// <param name="reader">The data reader to retrieve the values from.</param>
		public override IncidenceType NewItem(System.Data.IDataReader reader)
		{
			return new IncidenceType(reader);
		}
		
		#endregion
		
		#region Private methods
		
		private void Initialize(IncidenceType item)
		{
			item.Id = Sellario.DatabaseApp.IdGenerator.NewId("IncidenceTypes");
		}
		
		private void InitQueries()
		{
			this.SelectQuery = @"SELECT 
					IncidenceTypes.id,
					IncidenceTypes.description,
					IncidenceTypes.productive,
					IncidenceTypes.inHome,
					IncidenceTypes.code,
					IncidenceTypes.color
				FROM
					IncidenceTypes
				<%= id Condition='(IncidenceTypes.id = @id)' %>
				<%= code Condition='(IncidenceTypes.code = @code)' %>
				
				ORDER BY description";
			this.SelectByIdQuery = @"SELECT 
					IncidenceTypes.id,
					IncidenceTypes.description,
					IncidenceTypes.productive,
					IncidenceTypes.inHome,
					IncidenceTypes.code,
					IncidenceTypes.color
				FROM
					IncidenceTypes
				WHERE    IncidenceTypes.id = @id";
			this.InsertQuery = @"INSERT INTO IncidenceTypes
				(
					id,
					description,
					productive,
					inHome,
					code,
					color
				) 
				VALUES 
				(
					@id,
					@description,
					@productive,
					@inHome,
					@code,
					@color
				)";
			this.UpdateQuery = @"UPDATE IncidenceTypes SET
					description = @description,
					productive = @productive,
					inHome = @inHome,
					code = @code,
					color = @color
				WHERE 
					id = @id";
			this.DeleteQuery = @"DELETE FROM IncidenceTypes
				WHERE id = @id";
			
		}
		
		#endregion
		
		#region Protected methods
		
		/// <summary>
		/// Add set of predefined insert parameters.
		/// </summary>
		/// <param name="item">The incidencetype.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddInsertParams(IncidenceType item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.Int32, item.Id);
			cmd.AddParameter("Description", System.Data.DbType.String, item.Description);
			cmd.AddParameter("Productive", System.Data.DbType.Boolean, item.Productive);
			cmd.AddParameter("InHome", System.Data.DbType.Boolean, item.InHome);
			cmd.AddParameter("Code", System.Data.DbType.Int32, item.Code);
			cmd.AddParameter("Color", System.Data.DbType.Int32, item.Color);
		}
	
		/// <summary>
		/// Add set of predefined update parameters.
		/// </summary>
		/// <param name="item">The incidencetype.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddUpdateParams(IncidenceType item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.Int32, item.Id);
			cmd.AddParameter("Description", System.Data.DbType.String, item.Description);
			cmd.AddParameter("Productive", System.Data.DbType.Boolean, item.Productive);
			cmd.AddParameter("InHome", System.Data.DbType.Boolean, item.InHome);
			cmd.AddParameter("Code", System.Data.DbType.Int32, item.Code);
			cmd.AddParameter("Color", System.Data.DbType.Int32, item.Color);
		}
	
		/// <summary>
		/// Add set of predefined delete parameters.
		/// </summary>
		/// <param name="item">The incidencetype.</param>
		/// <param name="cmd">The command to add the parameters to.</param>
		protected override void AddDeleteParams(IncidenceType item, Sellario.Data.DbCommand cmd)
		{
			cmd.AddParameter("Id", System.Data.DbType.Int32, item.Id);
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IncidenceTypesAdapter"/> class.
		/// This constructor uses database information specified
		/// in global properties of <see cref="Sellario.DatabaseApp.Global"/>.
		/// </summary>
		public IncidenceTypesAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, Sellario.DatabaseApp.Global.ConnectionString)
		{
			InitQueries();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="IncidenceTypesAdapter"/> class.
		/// </summary>
		/// <param name="type">The type of the database provider.</param>
		/// <param name="connectionString">The database connection string.</param>
		public IncidenceTypesAdapter(Sellario.Data.DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			InitQueries();
		}
		
		#endregion	
		
		#region Script static events
		
		/// <summary>
		/// Called after an item has been inserted, updated or removed;
		/// removes the item from the incidence types cache.
		/// </summary>
		/// <param name="item">The inserted, updated or removed <see cref="IncidenceType"/> object.</param>
		/// <param name="conn">The connection used to perform the operation.</param>
		/// <param name="trans">The a transaction used to perform the operation or null if no transaction was used.</param>
		protected override void OnItemUpdated(IncidenceType item, System.Data.IDbConnection conn, System.Data.IDbTransaction trans)
		{
			IncidenceTypesCache.Remove(item.Id);
		}
		
		#endregion
	}
}


#pragma warning restore 1591
