using System;
using System.Data;
using System.Xml.Serialization;

using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{	
	/// <summary>
	/// Permission to perform `types` of actions upon specific entities
	/// </summary>
	public class RoleRight : UniqueEntity
	{
		#region Fields
		private string roleId;
		private int rightId;
		private string scope;
		private string scopeDetail;
		private bool denied;
		#endregion

		#region Entity Code
		
		/// <summary>
		/// Called by RoleRightAdapter to load an object from the database
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try {
				// The base class loads its own part before this class reads its columns.
				base.Load(reader);
				// Using "as" turns a NULL roleId into null instead of throwing, unlike the casts
				// below.
				roleId = reader["roleId"] as string;
				rightId = (Int32)reader["rightId"];
				// scope and scopeDetail are optional. When the column is NULL the field keeps its
				// current value, which is null on a fresh object.
				if (!DbUtil.IsNull(reader["scope"]))
					scope = (String)reader["scope"];
				if (!DbUtil.IsNull(reader["scopeDetail"]))
					scopeDetail = (String)reader["scopeDetail"];
				denied = (Boolean)reader["denied"];
			}
			catch (Exception ex) {
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		#endregion Entity
		
		#region Properties

		public string RoleId {
			get { return roleId; }
			set {
				roleId = value;
				NotifyChanged("RoleId");
			}
		}
		
		public int RightId {
			get { return rightId; }
			set {
				rightId = value;
				NotifyChanged("RightId");
			}
		}

		/// <summary>
		/// Unlike userId, it's a simple string, usuallly the fullname of TypeName 
		/// or TypeName + a simple string (procedure name, UI element, etc.)
		/// If scope is a Type, scopeDetail will contain system security essential
		/// elements (eg: the Column name in BrowseRights, AuditingRights, etc.)
		/// </summary>
		public string Scope {
			get { return scope; }
			set {
				scope = value;
				NotifyChanged("Scope");
			}
		}
		public string ScopeDetail {
			get { return scopeDetail; }
			set {
				scopeDetail = value;
				NotifyChanged("ScopeDetail");
			}
		}
		
		public bool Denied {
			get { return denied; }
			set {
				denied = value; 
				NotifyChanged("Denied");
			}
		}

		public string RightDescription {
			// The cast succeeds even for an id with no matching BuiltInRight member.
			get { return SecurityManager.GetRightDescription((BuiltInRight)rightId); }
		}

		/// <summary>
		/// The right as a BuiltInRight; it is stored in RightId.
		/// </summary>
		public BuiltInRight BuiltInRight {
			get { 
				return (BuiltInRight)rightId; 
			}
			set {
				RightId = (int)value;
			}
		}

		/// <summary>
		/// Inverse view of Denied over the same field.
		/// </summary>
		public bool Allowed {
			get { return !denied; }
			set { Denied = !value; }
		}

		#endregion

		#region Constructors (2)
		/// <summary>
		/// Constructor for new RoleRight
		/// </summary>
		public RoleRight()
		{
		}

		/// <summary>
		/// Constructor for loaded RoleRight
		/// </summary>
		public RoleRight(IDataReader reader)
		{
			Load(reader);
		}
		#endregion Constructors
		
		#region Entity required methods

		/// <summary>
		/// Provides a description of the entity in singular form: Customer, Product, etc.
		/// </summary>
		public override string EntitySingularDescription
		{
			get { return "Permiso"; }
		}

		/// <summary>
		/// Provides a description of the entity in plural form: Customers, Products, etc.
		/// </summary>
		public override string EntityPluralDescription
		{
			get { return "Permisos"; }
		}

		/// <summary>
		/// RoleRight gender: feminine or masculine. Useful to print grammatically correct rules
		/// just in case they have to be printed
		/// </summary>
		public override Gender Gender
		{
			get { return Gender.Masculine; }
		}

		/// <summary>
		/// Provides the full description of the entity
		/// </summary>
		public override string GetEntityDescription()
		{
			// Uses the numeric id, for example "Permiso 5".
			return EntitySingularDescription + " " + rightId;
		}
		#endregion Region
	}
}
