using System;

using Sellario.DatabaseApp;
using Sellario.Data;
using System.Data;

namespace Sellario.SystemBase
{
	/// <summary>
	/// The Role object is simple a container for RoleRight objects.
	/// A RoleRight is an Entity representing a certain right over a kind of object, for example:
	/// Reading Employee's Email, Deleting a Customer, etc.
	/// One user should have only one role assigned. We cannot use ID ("admin"), because I've to translate "admin"
	/// into Administrator or Administrador depending on user's culture, and also "anonymous", "engineer", etc.
	/// BuiltIn roles: administrator, engineer, anonymous
	/// </summary>
	[SecurityScope("Grupos de Seguridad", ScopeType.Entity)]
	public class Role : Entity
	{
		#region Fields
		private EntityList<RoleRight> _rights;
		private string id;
		private string description;
		private bool onlyGrantExplicitRights;
		#endregion
		
		#region Properties

		/// <summary>
		/// Created on first access. Load never fills it, so a loaded role has no rights until they
		/// are added.
		/// </summary>
		public EntityList<RoleRight> Rights
		{
			get
			{
				if (_rights == null)
					_rights = new EntityList<RoleRight>();
				return _rights;
			}
		}
		/// <summary>
		/// Inverse of OnlyGrantExplicitRights. It sets through that property, so the notification
		/// raised is "OnlyGrantExplicitRights".
		/// </summary>
		public bool OnlyDenyExplicitRights {
			get { return !OnlyGrantExplicitRights; }
			set { OnlyGrantExplicitRights = !value; }
		}

		#endregion
		
		#region Constructors (2)
		/// <summary>
		/// Constructor
		/// </summary>
		public Role()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Role(IDataReader reader)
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
			get { return "grupo de seguridad"; }
		}

		/// <summary>
		/// Provides a description of the entity in plural form: Customers, Products, etc.
		/// </summary>
		public override string EntityPluralDescription
		{
			get { return "grupos de seguridad"; }
		}

		/// <summary>
		/// Role gender: feminine or masculine. Useful to print grammatically correct rules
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
			// For example, a description of "Ventas" gives "grupo de seguridad Ventas".
			return EntitySingularDescription + " " + description; 
		}

		/// <summary>
		/// RoleRights with a specific scope (Type)
		/// </summary>
		public EntityList<RoleRight> GetRights(Type type)
		{
			// Returns a new list: adding to it or removing from it leaves Rights unchanged, but
			// the RoleRight objects are shared.
			EntityList<RoleRight> rights = new EntityList<RoleRight>();
			foreach (RoleRight right in Rights) {
				// Exact, case-sensitive match on the full type name. A null scope, or a type name
				// followed by extra text, is not returned.
				if (right.Scope == type.FullName)
					rights.Add(right);
			}
			return rights;
		}

		/// <summary>
		/// Returns the role id
		/// </summary>
		public override object GetId()
		{
			return Id;
		}
		public override void Load(IDataReader reader)
		{
			try {
				// All three columns are required; a NULL in any of them surfaces as a
				// DataException.
				id = (string)reader["id"];
				description = (String)reader["description"];
				onlyGrantExplicitRights = (Boolean)reader["onlyGrantExplicitRights"];
			}
			catch (Exception ex) {
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}
		#endregion Entity required methods
		
		[Printable]
		public string Id {
			get { return id; }
			set {
				id = value;
				NotifyChanged("Id");
			}
		}
		[Printable]
		public string Description {
			get { return description; }
			set {
				description = value;
				NotifyChanged("Description");
			}
		}
		[Printable]
		public bool OnlyGrantExplicitRights {
			get { return onlyGrantExplicitRights; }
			set {
				onlyGrantExplicitRights = value;
				NotifyChanged("OnlyGrantExplicitRights");
			}
		}
	}
}
