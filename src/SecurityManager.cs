/*
 * Authenticates users into principals and finds security scopes by reflection. Authenticate checks
 * the user name "Admin" against the password given at construction. Every other name goes to the
 * persistence store for its id, roles and display name. Any exception is wrapped in
 * SecurityAuthenticationException. Scopes come from SecurityScopeAttribute on types in the
 * application's assemblies and are cached in a static list; static helpers give the rights for
 * each scope type and their Spanish labels.
 */
namespace Sellario
{
	using System;
	using System.Reflection;
	using System.Collections.Generic;

	using Sellario.DatabaseApp;
    using System.Xml.Serialization;

	public class SecurityManager
	{
		private ISecurityPersistence persistence;

		private string adminId;

		private string adminPwd;
		
		private static List<Scope> _securityScopes;

		/// <summary>
		/// Built on first read and then reused; assigning null makes the next read rebuild it.
		/// </summary>
		public static List<Scope> SecurityScopes {
			get {
				if (_securityScopes == null) {
					_securityScopes = GetScopes();
				}
				return _securityScopes;
			}
			set { _securityScopes = value; }
		}

		public SecurityManager(ISecurityPersistence persistence, string adminId, string adminPwd) {
			this.persistence = persistence;
			this.adminId = adminId;
			this.adminPwd = adminPwd;
		}

		/// <summary>
		/// Both paths return null rather than throwing when credentials do not match; only
		/// exceptions become SecurityAuthenticationException.
		/// </summary>
		public Principal Authenticate(string user, string pwd) {
			try {
				// The comparison is exact and case-sensitive, so "admin" goes to the persistence
				// path.
				if (user == "Admin") {
					return GetAdminFromSettings(pwd);
				} else {
					return GetPrincipalFromPersistence(user, pwd);
				}
			} catch (Exception ex) {
				string message = String.Format(GenResources.ErrorLoadingPrincipal, ex.Message);
				throw new SecurityAuthenticationException(message, ex);
			}
		}

		private Principal GetPrincipalFromPersistence(string user, string pwd) { 
			string userId = persistence.GetUserId(user, pwd);

			if (String.IsNullOrEmpty(userId)) {
				return null;
			}

			List<Role> roles = persistence.LoadRoles(userId);
			// Falls back to the login name only when the store returns null; an empty name is
			// kept.
			string name = persistence.GetUserName(user, pwd);

			if (name == null) {
				name = user;
			}
		
			UserIdentity identity = UserIdentity.CreateUserIdentity(name, userId);
			return Principal.CreateSecurityPrincipal(identity, roles);
		}

		private Principal GetAdminFromSettings(string pwd) { 
			Principal principal = null;

			// A matching password yields a principal with the single role "Admin" and the admin id
			// given at construction; otherwise null.
			if (pwd == adminPwd) {
				UserIdentity identity = UserIdentity.CreateUserIdentity("Admin", adminId);
				List<Role> roles = new List<Role>();

				roles.Add(new Role("Admin"));
				principal = Principal.CreateSecurityPrincipal(identity, roles);
			}

			return principal;
		}

		public static List<Scope> GetScopes() {
			List<Scope> scopes = new List<Scope>();

			foreach (Assembly assembly in AppUtil.GetAssemblies()) {
				scopes.AddRange(GetScopes(assembly));
			}

			return scopes;
		}

        public static List<Scope> GetScopes(Assembly assembly) {
			List<Scope> scopes = new List<Scope>();
			SecurityScopeAttribute scopeAttribute;
			Scope scope;

			// Only the first SecurityScopeAttribute declared on each type is used, since inherited
			// attributes are excluded, and the type is recorded on its scope.
			foreach (Type controller in assembly.GetTypes()) {
				if (controller.GetCustomAttributes(typeof(SecurityScopeAttribute), false).Length > 0) {
					scopeAttribute = (SecurityScopeAttribute) controller.GetCustomAttributes(typeof(SecurityScopeAttribute), false)[0];
					scope = scopeAttribute.Scope;
					scope.Type = controller;					
					scopes.Add(scopeAttribute.Scope);
				}
			}
			
            return scopes;
        }

		/// <summary>
		/// Each call returns a new array; scope types not listed get an empty array.
		/// </summary>
		public static BuiltInRight[] GetRights(ScopeType scopeType) { 
			switch (scopeType) {
				case ScopeType.Entity:
					return new BuiltInRight[] { BuiltInRight.Browse, BuiltInRight.Insert, BuiltInRight.Edit, BuiltInRight.Delete, BuiltInRight.Print };
				case ScopeType.Configuration:
					return new BuiltInRight[] { BuiltInRight.Edit };
				case ScopeType.Report:
					return new BuiltInRight[] { BuiltInRight.Browse, BuiltInRight.Print };
				default:
					return new BuiltInRight[] {};
			}
		}

		public static string GetRightDescription(BuiltInRight right) {
			switch (right) {
				case BuiltInRight.Browse:
					return "Ver";
				case BuiltInRight.Insert:
					return "Crear";
				case BuiltInRight.Edit:
					return "Modificar";
				case BuiltInRight.Delete:
					return "Eliminar";
				case BuiltInRight.Print:
					return "Imprimir";
				default:
					// Rights not listed fall back to their enum name.
					return right.ToString();
			}
		}

		public static string GetScopeTypeDescription(ScopeType scopeType) {
			switch (scopeType) {
				case ScopeType.Entity:
					return "Elementos";
				case ScopeType.Report:
					return "Informes";
				case ScopeType.Configuration:
					return "Opciones";
				default:
					return scopeType.ToString();
			}
		}
	}
}
