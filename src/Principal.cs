/*
 * Wraps an identity with a list of Role objects and answers role and right checks against that
 * list rather than the base class's roles, which are passed as null. Each HasSecurityRight
 * overload builds a Right and grants it if the principal is in "Admin" or any role holds it.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace Sellario
{
	public class Principal : GenericPrincipal
	{
		private List<Role> roles;

		private Principal(IIdentity identity, List<Role> roles) : base(identity, null)
		{
			this.roles = roles;
		}
		
		public static Principal CreateSecurityPrincipal(IIdentity identity, List<Role> roles)
		{
			return new Principal(identity, roles);
		}

		/// <summary>
		/// Exact, case-sensitive name match; an empty list gives false.
		/// </summary>
		public override bool IsInRole(string roleName)
		{
			foreach (Role role in roles)
			{
				if (role.Name == roleName)
					return true;
			}
			return false;
		}

		public UserIdentity UserIdentity
		{
			// Null when the identity is not a UserIdentity.
			get { return Identity as UserIdentity; }
		}

		public bool HasSecurityRight(BuiltInRight right)
		{
			return HasSecurityRight(new Right(right, (string)null));
		}
		
		public bool HasSecurityRight(BuiltInRight right, string scope)
		{
			return HasSecurityRight(new Right(right, scope ));
		}
		
		public bool HasSecurityRight(BuiltInRight right, Type scope)
		{
			// The scope is the type's full name.
			return HasSecurityRight(new Right(right, scope.FullName));
		}
		
		public bool HasSecurityRight(BuiltInRight right, Type scope, string task)
		{
			return HasSecurityRight(new Right(right, scope, task));
		}
		
		private bool HasSecurityRight(Right right)
		{
			// "Admin" grants every right without checking individual roles.
			if (IsInRole("Admin"))
				return true;

			foreach (Role role in roles)
			{
				// Loop through roles, looking for "right"
				if (role.HasSecurityRight(right))
				{
					return true;
				}
			}
			return false;
		}
	}
}
