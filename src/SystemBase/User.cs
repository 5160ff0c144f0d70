/*
 * Holds a back-office user record that is loaded from a data reader and edited through properties
 * that raise change notices. Every property setter goes through the overridden NotifyChanged,
 * which stamps the update user and time before passing the notice on. Load writes the fields
 * directly, so reading a row stamps nothing. Roles is filled by other code and read by IsInRole,
 * and Image decodes the stored picture bytes each time it is read.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using Sellario.Data;
using Sellario.Drawing;
using Sellario.DatabaseApp;
using Sellario.DatabaseApp.WinForms;

#endregion

namespace Sellario.SystemBase
{
	/// <summary>
	/// Employe available for reading and manipulation
    /// </summary>
	[SecurityScope("Usuarios Backoffice", ScopeType.Entity)]
	public class User : UniqueEntity
	{
        #region Fields

        /// <summary>
        /// Created on the first read of Roles, so callers never see null.
        /// </summary>
        private EntityList<UserRole> _roles;
        private string login;
        private string password;
        private string name;
        private bool active;
        private string comments;
        private byte[] picture;
        private int department;
        private string insertUser;
        private DateTime insertDate;
        private string updateUser;
        private DateTime? updateDate;
        private string organizationDescription;
        #endregion

        #region Properties
        public EntityList<UserRole> Roles
        {
            get
            {
                if (_roles == null)
                    _roles = new EntityList<UserRole>();
                return _roles;
            }
        }

        [Printable]
        public string Login
        {
            get { return login; }
            set 
            {
                login = value;
                NotifyChanged("Login");
            }
        }

        public string Password
        {
            get { return password; }
            set 
            {
                password = value;
                NotifyChanged("Password");
            }
        }

        [Printable]
        public string Name
        {
            get { return name; }
            set 
            {
                name = value;
                NotifyChanged("Name");
            }
        }

        [Printable]
        public bool Active
        {
            get { return active; }
            set 
            {
                active = value;
                NotifyChanged("Active");
            }
        }

        [Printable]
        public string Comments
        {
            get { return comments; }
            set 
            {
                comments = value;
                NotifyChanged("Comments");
            }
        }

        public byte[] Picture
        {
            get { return picture; }
            set 
            {
                picture = value;
                NotifyChanged("Picture");
            }
        }

        [Printable]
        public int Department
        {
            get { return department; }
            set 
            {
                department = value;
                NotifyChanged("Department");
            }
        }

        public string InsertUser
        {
            get { return insertUser; }
            set 
            {
                insertUser = value;
                NotifyChanged("InsertUser");
            }
        }

        public DateTime InsertDate
        {
            get { return insertDate; }
            set 
            {
                insertDate = value;
                NotifyChanged("InsertDate");
            }
        }

        public string UpdateUser
        {
            get { return updateUser; }
            set 
            {
                updateUser = value;
                NotifyChanged("UpdateUser");
            }
        }

        public DateTime? UpdateDate
        {
            get { return updateDate; }
            set 
            {
                updateDate = value;
                NotifyChanged("UpdateDate");
            }
        }

        public string OrganizationDescription
        {
            get { return organizationDescription; }
            set 
            {
                organizationDescription = value;
                NotifyChanged("OrganizationDescription");
            }
        }

        /// <summary>
        /// Decodes the picture bytes through ImageUtil on every read and caches nothing; with no
        /// picture the result is null.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                if (picture != null)
                    return ImageUtil.FromByteArray(picture);
                return null;
            }
        }
        #endregion

        #region Constructors

        public User()
        {
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Fills the new instance from the reader's current row; any failure arrives as the
        /// DataException thrown by Load.
        /// </summary>
        public User(IDataReader reader)
        {
            Load(reader);
        }

        #endregion

        #region Methods

        void User_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }

        #endregion

        #region Overrided Methods
        public override string EntitySingularDescription
        {
            get
            {
                return "Usuario";
            }
        }

        public override string EntityPluralDescription
        {
            get
            {
                return "Usuarios";
            }
        }

        public override Gender Gender
        {
            get
            {
                return Gender.Masculine;
            }
        }

        /// <summary>
        /// Joins the singular label and the name, so Name "Admin" gives "Usuario Admin"; with a
        /// null name the result is "Usuario" followed by a space.
        /// </summary>
        public override string GetEntityDescription()
        {
            return EntitySingularDescription + " " + Name;
        }

        /// <summary>
        /// Determinates if the use is in the given role
        /// </summary>
        /// <param name="id">Id of the role</param>
        /// <returns></returns>
        public bool IsInRole(string id)
        {
            // Linear scan of Roles; an empty list, which is what an unfilled Roles yields, returns
            // false.
            foreach (var role in Roles)
            {
                if (role.RoleId == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs on every setter. UpdateUser and UpdateDate also call it, so a value stored through
        /// those setters is replaced at once by AppSecurity.UserId and DateTime.Now before
        /// listeners are told.
        /// </summary>
        protected override void NotifyChanged(string property)
        {
            updateDate = DateTime.Now;
            updateUser = AppSecurity.UserId;
            base.NotifyChanged(property);
        }

        /// <summary>
        /// Reads a row into the fields without going through the setters, so no change notice is
        /// raised and the update stamp comes only from the row.
        /// </summary>
        public override void Load(IDataReader reader)
        {
            try
            {
                // Call the base method
                base.Load(reader);

                // The as casts turn DBNull into null instead of throwing.
                login = reader["login"] as string;
                password = reader["password"] as string;
                name = reader["name"] as string;
                // Direct casts: a DBNull in active, department or insertDate throws and lands in
                // the catch below.
                active = (bool)reader["active"];

                // For comments, picture and updateUser a null column leaves the field as it was,
                // so loading into an object that already holds values keeps the older ones.
                if (!DbUtil.IsNull(reader["comments"]))
                    comments = (string)reader["comments"];

                if (!DbUtil.IsNull(reader["picture"]))
                    picture = (byte[])reader["picture"];

                department = (int)reader["department"];
                insertUser = reader["insertUser"] as string;
                insertDate = (DateTime)reader["insertDate"];

                if (!DbUtil.IsNull(reader["updateUser"]))
                    updateUser = (string)reader["updateUser"];

                // A DBNull date becomes a null DateTime? rather than a default date.
                updateDate = reader["updateDate"] != DBNull.Value ? (DateTime?)reader["updateDate"] : null; 

                organizationDescription = reader["organizationDescription"] as string;

            }
            catch (Exception ex)
            {
                // Any failure, from a missing column to a bad cast, surfaces as a DataException
                // with the original exception as its inner exception.
                throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
            }
        }
        #endregion
    }
}
