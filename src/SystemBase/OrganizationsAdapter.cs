/*
 * Maps Organization entities to the Organizations table for the generic Adapter base. The
 * constructors load the five SQL texts, and the base calls back NewItem and the Add*Params methods
 * to build entities and parameter lists. A new item gets its id when it is created, so insert and
 * update can share one parameter set and only delete differs. Both select texts return the same
 * seventeen columns in the same order, so a column added to the table belongs in the select,
 * insert and update lists and in AddParams.
 */
using System;
using System.Data;

using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
	/// <summary>
	/// Reads and writes the Organizations table (the organization tree: centres and departments).
	/// </summary>
	public sealed class OrganizationsAdapter : Adapter<Organization>
	{
		#region Adapter Code

		/// <summary>
		/// Path for records not yet stored; rows read from the database come through the reader
		/// overload instead.
		/// </summary>
		public override Organization NewItem()
		{
			Organization item = new Organization();
			Initialize(item);
			return item;
		}
		/// <summary>
		/// Builds an item from a reader row returned by the select queries; unlike the
		/// parameterless overload it does not call Initialize, so no id is drawn from IdGenerator.
		/// </summary>
		public override Organization NewItem(IDataReader reader)
		{
			return new Organization(reader);
		}
		private void Initialize(Organization item)
		{
			// The id comes from IdGenerator when the item is created, so it can be inserted at once.
			item.Id = IdGenerator.NewId("Organizations");
		}

		private void InitQueries()
		{
			// The two <%= %> markers hold optional conditions on id and on parentOrganizationItem;
			// rows come back sorted by description.
			SelectQuery = @"SELECT 
					Organizations.id,
					Organizations.description,
					Organizations.parentOrganizationItem,
					Organizations.contact,
					Organizations.phone1,
					Organizations.phone2,
					Organizations.phone3,
					Organizations.fax,
					Organizations.mail1,
					Organizations.mail2,
					Organizations.webPage,
					Organizations.webPage2,
					Organizations.addressLine1,
					Organizations.addressLine2,
					Organizations.province,
					Organizations.postalCode,
					Organizations.comments
				FROM
					Organizations
				<%= id Condition='(Organizations.id = @id)' %>
				<%= parentOrganizationItem Condition='(Organizations.parentOrganizationItem = @parentOrganizationItem)' %>
				
				ORDER BY Organizations.description";

			// Same columns as SelectQuery, with a fixed WHERE on @id for loading a single row by
			// key.
			SelectByIdQuery = @"SELECT 
					Organizations.id,
					Organizations.description,
					Organizations.parentOrganizationItem,
					Organizations.contact,
					Organizations.phone1,
					Organizations.phone2,
					Organizations.phone3,
					Organizations.fax,
					Organizations.mail1,
					Organizations.mail2,
					Organizations.webPage,
					Organizations.webPage2,
					Organizations.addressLine1,
					Organizations.addressLine2,
					Organizations.province,
					Organizations.postalCode,
					Organizations.comments
				FROM
					Organizations
				WHERE    Organizations.id = @id";

			// The id is written explicitly because it was already assigned when the item was
			// created.
			InsertQuery = @"INSERT INTO Organizations
				(
					id,
					description,
					parentOrganizationItem,
					contact,
					phone1,
					phone2,
					phone3,
					fax,
					mail1,
					mail2,
					webPage,
					webPage2,
					addressLine1,
					addressLine2,
					province,
					postalCode,
					comments
				) 
				VALUES 
				(
					@id,
					@description,
					@parentOrganizationItem,
					@contact,
					@phone1,
					@phone2,
					@phone3,
					@fax,
					@mail1,
					@mail2,
					@webPage,
					@webPage2,
					@addressLine1,
					@addressLine2,
					@province,
					@postalCode,
					@comments
				)";

			// The id appears only in the WHERE clause, so an update never changes the key.
			UpdateQuery = @"UPDATE Organizations SET
					description = @description,
					parentOrganizationItem = @parentOrganizationItem,
					contact = @contact,
					phone1 = @phone1,
					phone2 = @phone2,
					phone3 = @phone3,
					fax = @fax,
					mail1 = @mail1,
					mail2 = @mail2,
					webPage = @webPage,
					webPage2 = @webPage2,
					addressLine1 = @addressLine1,
					addressLine2 = @addressLine2,
					province = @province,
					postalCode = @postalCode,
					comments = @comments
				WHERE 
					id = @id";

			DeleteQuery = @"DELETE FROM Organizations
				WHERE id = @id";
		}
		#endregion Adapter Code

		#region DB Interaction
		/// <summary>
		/// Insert and update send the same full parameter set, including Id.
		/// </summary>
		protected override void AddInsertParams(Organization item, DbCommand cmd)
		{
			AddParams(item, cmd);
		}
		protected override void AddUpdateParams(Organization item, DbCommand cmd)
		{
			AddParams(item, cmd);
		}
		/// <summary>
		/// Deleting needs only the key.
		/// </summary>
		protected override void AddDeleteParams(Organization item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
		}
		/// <summary>
		/// Adds one parameter per column, in the same order as the column lists in the SQL texts.
		/// </summary>
		private void AddParams(Organization item, DbCommand cmd)
		{
			cmd.AddParameter("Id", DbType.Int32, item.Id);
			cmd.AddParameter("Description", DbType.String, item.Description);
			cmd.AddParameter("ParentOrganizationItem", DbType.Int32, item.ParentOrganizationItem);
			cmd.AddParameter("Contact", DbType.String, item.Contact);
			cmd.AddParameter("Phone1", DbType.String, item.Phone1);
			cmd.AddParameter("Phone2", DbType.String, item.Phone2);
			cmd.AddParameter("Phone3", DbType.String, item.Phone3);
			cmd.AddParameter("Fax", DbType.String, item.Fax);
			cmd.AddParameter("Mail1", DbType.String, item.Mail1);
			cmd.AddParameter("Mail2", DbType.String, item.Mail2);
			cmd.AddParameter("WebPage", DbType.String, item.WebPage);
			cmd.AddParameter("WebPage2", DbType.String, item.WebPage2);
			cmd.AddParameter("AddressLine1", DbType.String, item.AddressLine1);
			cmd.AddParameter("AddressLine2", DbType.String, item.AddressLine2);
			// 0 stands for no province, sent as NULL.
			cmd.AddParameter("Province", DbType.Int32, item.Province == 0 ? (object)null : item.Province);
			cmd.AddParameter("PostalCode", DbType.String, item.PostalCode);
			cmd.AddParameter("Comments", DbType.String, item.Comments);
		}
		#endregion DB Interaction

		#region Constructors
		/// <summary>
		/// Uses the application-wide database type and connection string; each constructor calls
		/// InitQueries, so the queries are set before any call reaches the base.
		/// </summary>
		public OrganizationsAdapter() : base(Global.DatabaseType, Global.ConnectionString)
		{
			InitQueries();
		}
		/// <summary>
		/// For working against a database other than the global one.
		/// </summary>
		public OrganizationsAdapter(DatabaseType type, string connectionString) : base(type, connectionString)
		{
			InitQueries();
		}
		#endregion Constructors
	}
}
