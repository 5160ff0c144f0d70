/*
 * Maps IdentificationAttribute objects to the IdentificationAttributes table through the generic
 * Adapter base. Both constructors pass the database type and connection string to the base and
 * then set the table name and the five SQL statements, so no other member runs before the queries
 * exist. Items made by NewItem() get a server id and a per-table local id at creation, while items
 * made from a data reader take their values straight from the row. The three Add*Params overrides
 * bind item properties to the @-named values that the insert, update and delete statements
 * reference.
 */
#pragma warning disable 1591

using System;
using System.Data;
using Sellario.DatabaseApp;
using Sellario.Data;

namespace Sellario.PresenceControl
{
    public sealed class IdentificationAttributesAdapter : Adapter<IdentificationAttribute>
	{
		/// <summary>
		/// Initializes a new instance of the IdentificationAttributesAdapter class
		/// </summary>

		public IdentificationAttributesAdapter() : 
				base(Sellario.DatabaseApp.Global.DatabaseType, 
				Sellario.DatabaseApp.Global.ConnectionString)
		{
			// Without this call the adapter has no table name and no SQL statements.
			InitQueries();
		}
		
		/// <summary>
		/// Initializes a new instance of the IdentificationAttributesAdapter class
		/// </summary>
		/// <param name="type">Database type</param>
		/// <param name="connectionString">The database specific connection string</param>

		public IdentificationAttributesAdapter(DatabaseType type, string connectionString) : 
				base(type, connectionString)
		{
			// Same setup as the default constructor, but against a database type and connection
			// string chosen by the caller.
			InitQueries();
		}

		/// <summary>
		/// Creates a new IdentificationAttribute
		/// </summary>

		public override IdentificationAttribute NewItem()
		{
			// Only items created here go through Initialize; the reader overload skips it, so the
			// stored idServer and idLocal values are kept.
			IdentificationAttribute newItem = new IdentificationAttribute();
			this.Initialize(newItem);
			return newItem;
		}

		/// <summary>
		/// Creates a new IdentificationAttribute from an active data reader
		/// </summary>

		public override IdentificationAttribute NewItem(IDataReader reader)
		{
			// Builds the item from the current reader row without calling Initialize, so no new
			// local id is requested for a row that already exists.
			return new IdentificationAttribute(reader);
		}

		/// <summary>
		/// Initialize a just created IdentificationAttribute
		/// </summary>
		/// <param name="item"></param>

		private void Initialize(IdentificationAttribute item)
		{
            // IdServer comes from the global configuration and IdLocal from IdGenerator. The key
            // passed to NewLocalId is the same name used for TableName and the INSERT target.
            item.IdServer = Global.Config.IdServer;
            item.IdLocal = IdGenerator.NewLocalId("IdentificationAttributes");
		}
    
		/// <summary>
		/// Initializes the adapter queries
		/// </summary>
		private void InitQueries()
		{  
			// Uses the same table name as the SQL below and the IdGenerator key in Initialize.
			this.TableName = "IdentificationAttributes";
				  
			// The LEFT JOINs keep attributes whose employeeId or identificationType has no
			// matching row; privilege and IdentificationAttributeTypesDescription then come back
			// null. Each <%= %> placeholder ties a parameter name to the condition text that
			// references it, one for filtering by employee and one by identification type.
			SelectQuery = @"SELECT 
					IdentificationAttributes.id,
					IdentificationAttributes.idServer,
					IdentificationAttributes.idLocal,
					IdentificationAttributes.employeeId,
					IdentificationAttributes.identificationType,
					IdentificationAttributes.binaryAttribute,
					IdentificationAttributes.textAttribute,
					IdentificationAttributes.machineNumber,
					IdentificationAttributes.backupNumber,
					IdentificationAttributes.enrollData,
					IdentificationAttributes.password,
					Employees.privilege,
					IdentificationAttributeTypes.description AS IdentificationAttributeTypesDescription
				FROM
					IdentificationAttributes
						LEFT JOIN Employees
							ON IdentificationAttributes.employeeId = Employees.id
						LEFT JOIN IdentificationAttributeTypes
							ON IdentificationAttributes.identificationType = IdentificationAttributeTypes.id
						
				<%= employeeId Condition='(IdentificationAttributes.employeeId = @employeeId)' %>
				<%= identificationType Condition='(IdentificationAttributes.identificationType = @identificationType)' %>";

			// Same column list as SelectQuery, so NewItem(reader) sees the same fields whichever
			// query produced the row; only the filter differs, fixed to @id.
			SelectByIdQuery = @"SELECT 
					IdentificationAttributes.id,
					IdentificationAttributes.idServer,
					IdentificationAttributes.idLocal,
					IdentificationAttributes.employeeId,
					IdentificationAttributes.identificationType,
					IdentificationAttributes.binaryAttribute,
					IdentificationAttributes.textAttribute,
					IdentificationAttributes.machineNumber,
					IdentificationAttributes.backupNumber,
					IdentificationAttributes.enrollData,
					IdentificationAttributes.password,
					Employees.privilege,
					IdentificationAttributeTypes.description AS IdentificationAttributeTypesDescription
				FROM
					IdentificationAttributes
						LEFT JOIN Employees
							ON IdentificationAttributes.employeeId = Employees.id
						LEFT JOIN IdentificationAttributeTypes
							ON IdentificationAttributes.identificationType = IdentificationAttributeTypes.id
						
				WHERE    IdentificationAttributes.id = @id";
				
			// Writes id, idServer and idLocal explicitly, so they must already be set on the item
			// before insert. The joined privilege and type description are read-only here and are
			// not stored.
			InsertQuery = @"INSERT INTO IdentificationAttributes
				(
					id,
					idServer,
					idLocal,
					employeeId,
					identificationType,
					binaryAttribute,
					textAttribute,
					machineNumber,
					backupNumber,
					enrollData,
					password
				) 
				VALUES 
				(
					@id,
					@idServer,
					@idLocal,
					@employeeId,
					@identificationType,
					@binaryAttribute,
					@textAttribute,
					@machineNumber,
					@backupNumber,
					@enrollData,
					@password
				)";

			// id appears only in the WHERE clause, so an update never changes the key; every other
			// stored column is overwritten with the item's current value.
			UpdateQuery = @"UPDATE IdentificationAttributes SET
					idServer = @idServer,
					idLocal = @idLocal,
					employeeId = @employeeId,
					identificationType = @identificationType,
					binaryAttribute = @binaryAttribute,
					textAttribute = @textAttribute,
					machineNumber = @machineNumber,
					backupNumber = @backupNumber,
					enrollData = @enrollData,
					password = @password
				WHERE 
					id = @id";

			// Removes exactly the row whose id matches; the bound Id comes from AddDeleteParams.
			DeleteQuery = @"DELETE FROM IdentificationAttributes
				WHERE id = @id";
		}

		/// <summary>
		/// Adds all insert parameters
		/// </summary>

		protected override void AddInsertParams(IdentificationAttribute item, DbCommand cmd)
		{
			// Names match the @ placeholders of InsertQuery. Id and EmployeeId are bound as
			// strings, while the numeric columns, Password included, are bound as Int32.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("EmployeeId", DbType.String, item.EmployeeId);
			cmd.AddParameter("IdentificationType", DbType.Int32, item.IdentificationType);
			cmd.AddParameter("BinaryAttribute", DbType.Binary, item.BinaryAttribute);
			cmd.AddParameter("TextAttribute", DbType.String, item.TextAttribute);
			cmd.AddParameter("MachineNumber", DbType.Int32, item.MachineNumber);
			cmd.AddParameter("BackupNumber", DbType.Int32, item.BackupNumber);
			cmd.AddParameter("EnrollData", DbType.String, item.EnrollData);
			cmd.AddParameter("Password", DbType.Int32, item.Password);
		}

		/// <summary>
		/// Adds all update parameters
		/// </summary>

		protected override void AddUpdateParams(IdentificationAttribute item, DbCommand cmd)
		{
			// Same bindings as the insert because UpdateQuery uses the same eleven placeholders,
			// with Id feeding the WHERE clause instead of the SET list.
			cmd.AddParameter("Id", DbType.String, item.Id);
			cmd.AddParameter("IdServer", DbType.Int32, item.IdServer);
			cmd.AddParameter("IdLocal", DbType.Int32, item.IdLocal);
			cmd.AddParameter("EmployeeId", DbType.String, item.EmployeeId);
			cmd.AddParameter("IdentificationType", DbType.Int32, item.IdentificationType);
			cmd.AddParameter("BinaryAttribute", DbType.Binary, item.BinaryAttribute);
			cmd.AddParameter("TextAttribute", DbType.String, item.TextAttribute);
			cmd.AddParameter("MachineNumber", DbType.Int32, item.MachineNumber);
			cmd.AddParameter("BackupNumber", DbType.Int32, item.BackupNumber);
			cmd.AddParameter("EnrollData", DbType.String, item.EnrollData);
			cmd.AddParameter("Password", DbType.Int32, item.Password);
		}

		/// <summary>
		/// Adds all delete parameters
		/// </summary>

		protected override void AddDeleteParams(IdentificationAttribute item, DbCommand cmd)
		{
			// DeleteQuery references only @id, so Id is the only value bound.
			cmd.AddParameter("Id", DbType.String, item.Id);
		}
	}
}
