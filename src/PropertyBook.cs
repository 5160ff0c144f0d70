using System.Collections.Generic;

namespace Sellario
{
    /// <summary>
    /// Enumerates the built in application rights available
    /// </summary>
    public enum BuiltInRight
    {
        /// <summary>
        /// The right to browse (query but not changing state)
        /// </summary>
        Browse = 1,
        /// <summary>
        /// The right to insert. A property marked with Insert must be marked with the access to Browse
        /// </summary>
        Insert = 2,
        /// <summary>
        /// The right to edit. A property marked with Edit must be marked with the access to Browse
        /// </summary>
        Edit = 3,
        /// <summary>
        /// The right to delete. A property marked with Delete must be marked with the access to Browse
        /// </summary>
        Delete = 4,
        /// <summary>
        /// Permission to execute/show/export indicators and print documents.
        /// </summary>
        Print = 5
    }

    /// <summary>
    /// Specifies the <see cref="PropertyBook"/> Criteria type
    /// </summary>
    public enum ScopeType
    {
        /// <summary>
        /// Specifies it applies to a entity.
        /// </summary>
        Entity = 0,
        /// <summary>
        /// Specifies it applies to a report.
        /// </summary>
        Report = 1,
        /// <summary>
        /// Specifies the property book for use in configuration options  
        /// </summary>
        Configuration = 2
    }

    /// <summary>
    /// Gender of persons
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        NotSet = 0,
        /// <summary>
        /// Male gender
        /// </summary>
        Masculine = 1,
        /// <summary>
        /// Female gender
        /// </summary>
        Femenine = 2
    }

    /// <summary>
    /// Interface to retrieve the list of roles for an identity
    /// </summary>
    public interface ISecurityPersistence
    {
        /// <summary>
        /// Gets the user id from the user and password.
        /// </summary>
        string GetUserId(string user, string pwd);
        /// <summary>
        /// Gets the user name from the user and password.
        /// </summary>
        string GetUserName(string user, string pwd);
        /// <summary>
        /// Loads the roles for an user.
        /// </summary>
        List<Role> LoadRoles(string userId);
    }
}
