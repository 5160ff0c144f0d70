/*
 * Maps AccessReader records to the AccessReaders table through the generic Adapter base. Each
 * constructor sets the table name and the SQL for select-all, select-by-id, insert, update and
 * delete, and the Add*Params overrides bind the values those statements use. New items get an id
 * from IdGenerator plus fixed defaults, and rows read back become items through the AccessReader
 * reader constructor. The selects pull in the linked identification attribute type and
 * organization descriptions through left joins, so readers without a matching type or department
 * still appear.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
    internal sealed class AccessReadersAdapter : Adapter<AccessReader>
	{
		/// <summary>
		/// Takes its connection settings from Global; the other constructor takes them as
		/// arguments, and both call InitQueries so the statements are in place before any use.
		/// </summary>
		public AccessReadersAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}

		public AccessReadersAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}

		/// <summary>
		/// Builds an unsaved item with a fresh id and defaults; nothing is written to the database
		/// here.
		/// </summary>
		public override AccessReader NewItem()
		{
			AccessReader item = new AccessReader();
			Initialize(item);
			return item;
		}
		
		public override AccessReader NewItem(IDataReader reader)
		{
			return new AccessReader(reader);
		}
		
		private void Initialize(AccessReader item)
		{
			item.Id = IdGenerator.NewId("AccessReaders");
            // Type is joined against IdentificationAttributeTypes.id in the selects, so a new
            // reader links to that table's row 2, if there is one.
            item.Type = 2;
            item.IpPort = 38400;
            // Stores the text "1", matching the string binding of IpAddress in the parameter
            // methods.
            item.IpAddress = 1.ToString();
		}
		
		private void InitQueries()
		{
			TableName = "AccessReaders";
			// The aliases keep the joined description columns apart from AccessReaders.description
			// in the result.
			SelectQuery =
				@"SELECT 
					AccessReaders.id,
					AccessReaders.description,
					AccessReaders.department,
					AccessReaders.IpAddress,
					AccessReaders.IpPort,
					AccessReaders.type,
					IdentificationAttributeTypes.description AS IdentificationAttributeTypesDescription,
					Organizations.description AS OrganizationsDescription
				FROM
					AccessReaders
						LEFT JOIN IdentificationAttributeTypes
							ON AccessReaders.type = IdentificationAttributeTypes.id
						LEFT JOIN Organizations
							ON AccessReaders.department = Organizations.id
						
				ORDER BY id";
				
			// Uses the same column list and joins as SelectQuery, restricted to one id.
			SelectByIdQuery = 
				@"SELECT 
					AccessReaders.id,
					AccessReaders.description,
					AccessReaders.department,
					AccessReaders.IpAddress,
					AccessReaders.IpPort,
					AccessReaders.type,
					IdentificationAttributeTypes.description AS IdentificationAttributeTypesDescription,
					Organizations.description AS OrganizationsDescription
				FROM
					AccessReaders
						LEFT JOIN IdentificationAttributeTypes
							ON AccessReaders.type = IdentificationAttributeTypes.id
						LEFT JOIN Organizations
							ON AccessReaders.department = Organizations.id
						
				WHERE    AccessReaders.id = @id";
				
			// The column list and placeholder list are in the same order, one placeholder per
			// column.
			InsertQuery =
				@"INSERT INTO AccessReaders
				(
					id,
					description,
					department,
					IpAddress,
					IpPort,
					type
				) 
				VALUES 
				(
					@id,
					@description,
					@department,
					@IpAddress,
					@IpPort,
					@type
				)";
				
			UpdateQuery =
				@"UPDATE AccessReaders SET
					description = @description,
					department = @department,
					IpAddress = @IpAddress,
					IpPort = @IpPort,
					type = @type
				WHERE 
					id = @id";
				
			DeleteQuery =
				@"DELETE FROM AccessReaders
				WHERE id = @id";
		}

		protected override void AddInsertParams(AccessReader item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Department", DbType.Int32, item.Department);
			cmd.AddParameter("IpAddress", DbType.String, item.IpAddress);
			cmd.AddParameter("IpPort", DbType.Int32, item.IpPort);
			cmd.AddParameter("Type", DbType.Int32, item.Type);
		}

		/// <summary>
		/// Binds the same six values as the insert; Id feeds the WHERE clause and the rest the SET
		/// list.
		/// </summary>
		protected override void AddUpdateParams(AccessReader item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("Department", DbType.Int32, item.Department);
			cmd.AddParameter("IpAddress", DbType.String, item.IpAddress);
			cmd.AddParameter("IpPort", DbType.Int32, item.IpPort);
			cmd.AddParameter("Type", DbType.Int32, item.Type);
		}

		/// <summary>
		/// Only the id is bound, for DeleteQuery's WHERE clause.
		/// </summary>
		protected override void AddDeleteParams(AccessReader item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
	}
}
