/*
 * Reads users, roles and rights from the Security* tables through a provider built from Global
 * settings when the object is constructed. Login lookups match login and password in one
 * parameterized query and return null when no row matches. LoadRoles builds one Role per assigned
 * role and runs a second query for each through LoadRoleRights to fill its granted and denied
 * lists. A user with n roles therefore costs n + 1 queries.
 */
using System;
using System.Collections.Generic;
using Sellario.Data;

namespace Sellario.DatabaseApp
{
    class SecurityPersistence : ISecurityPersistence
    {
        DbProvider dbProvider;

        public SecurityPersistence()
        {
            dbProvider = DbProviderFactory.Create(Global.DatabaseType, Global.ConnectionString);
        }

        public string GetUserName(string user, string pwd)
        {
            // The password is matched exactly as passed, so it must be in the same form as the
            // stored column.
            object value = dbProvider.ExecuteScalar("SELECT name FROM SecurityUsers WHERE login=@login AND password=@password",
                "login", user,
                "password", pwd);
            if (DbUtil.IsNullOrDBNull(value))
            {
                return null;
            }
            return (string) value;

        }

        public string GetUserId(string login, string pwd)
        {
            // If either value is null, the method returns null without touching the database.
            if (login == null || pwd == null)
                return null;

            object value = dbProvider.ExecuteScalar("SELECT id FROM SecurityUsers WHERE login=@login AND password=@password",
                "login", login,
                "password", pwd);

            if (DbUtil.IsNullOrDBNull(value))
            {
                return null;
            }
            // The id column is unboxed as a string, so it must come back as text.
            return (string) value;
        }

        public List<Role> LoadRoles(string userId)
        {
            string sql = @"SELECT 
		                        SecurityUserRoles.userId,
		                        SecurityUserRoles.roleId,
		                        SecurityRoles.description AS roleDescription,
		                        SecurityRoles.onlyGrantExplicitRights AS roleOnlyGrantExplicitRights
	                        FROM
		                        SecurityUserRoles
			                        LEFT JOIN SecurityRoles
				                        ON SecurityUserRoles.roleId = SecurityRoles.id
                        			
	                        WHERE
		                        (SecurityUserRoles.userId = @userId)";

            Sellario.Data.Table table = dbProvider.LoadTable(sql,
                "userId", userId);

            List<Role> roles = new List<Role>();

            foreach (Row row in table)
            {
                // Whitespace is trimmed from the role id before it becomes the Role's key.
                string roleId = ((string)row["roleId"]).Trim();

                Role role = new Role(roleId);
                // This is a direct bool cast, so the column must come back as a non-null bit
                // value.
                role.OnlyGrantExplicitRights = (bool) row["roleOnlyGrantExplicitRights"];

                LoadRoleRights(role);

                roles.Add(role);
            }

            return roles;
        }

        private void LoadRoleRights(Role role)
        {
            string sql = @"SELECT 
		                        SecurityRoleRights.id,
		                        SecurityRoleRights.roleId,
		                        SecurityRoleRights.rightId,
		                        SecurityRoleRights.scope,
		                        SecurityRoleRights.denied
	                        FROM
		                        SecurityRoleRights
	                        WHERE
		                        (SecurityRoleRights.roleId = @roleId)";

            Sellario.Data.Table table = dbProvider.LoadTable(sql,
                "roleId", role.Name);

            foreach (Row row in table)
            {
                Right right = new Right();
                // rightId is unboxed as an int and then cast to BuiltInRight. A number with no
                // matching enum member still converts without error.
                right.Name = (BuiltInRight) (int) row["rightId"];
                // scope becomes null when the column is NULL.
                right.Scope = row["scope"] as string;
                // A NULL denied flag counts as a granted right.
                right.Denied = !DbUtil.IsNullOrDBNull(row["denied"]) ? (bool)row["denied"] : false;

                // Each right goes into exactly one of the two lists.
                if (right.Denied)
                {
                    role.DeniedRights.Add(right);
                }
                else
                {
                    role.GrantedRights.Add(right);
                }
            }
        }
    }
}
