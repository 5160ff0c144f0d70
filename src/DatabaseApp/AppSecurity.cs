using System;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// The logged user and the checks of their rights. Until someone logs in no right is granted.
    /// </summary>
    public static class AppSecurity
    {
        private static Principal user;

        public static Principal User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Id of the logged user, stamped on the rows they insert or update; null before login.
        /// </summary>
        public static string UserId
        {
            get { return user != null && user.UserIdentity != null ? user.UserIdentity.UserId : null; }
        }

        /// <summary>
        /// Logs the user in through the security tables, or as Admin with the password of the
        /// configuration. Returns false and keeps the current user when the login is refused.
        /// </summary>
        public static bool Login(string login, string password)
        {
            SecurityConfig security = Global.Config.Security;
            SecurityManager manager = new SecurityManager(new SecurityPersistence(), security.AdminId, security.AdminPassword);
            Principal principal = manager.Authenticate(login, password);
            if (principal != null)
            {
                user = principal;
            }
            return principal != null;
        }

        public static void AssertRights(BuiltInRight right, Type type)
        {
            if (user == null || !user.HasSecurityRight(right, type))
            {
                throw new SecurityRightsException(AppResources.ErrorRightNotGranted);
            }
        }

        /// <summary>
        /// A module may be browsed when the user can browse every type its [BrowseRight]
        /// attributes name.
        /// </summary>
        public static bool RequestBrowseRight(Type moduleType)
        {
            foreach (BrowseRightAttribute attribute in moduleType.GetCustomAttributes(typeof(BrowseRightAttribute), true))
            {
                if (user == null || !user.HasSecurityRight(BuiltInRight.Browse, attribute.Type))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
