using System;
using System.Data;
using System.Data.SqlServerCe;

using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.SystemBase
{
  /// <summary>
  /// Organización.
  /// </summary>
  [SecurityScope("Organización", ScopeType.Entity)]
  public class Organization : Entity
  {
    #region Attributes

    private int id;
    private string description;

    private int? parentOrganizationItem;
    private string contact;
    private string phone1;
    private string phone2;
    private string phone3;
    private string fax;
    private string mail1;
    private string mail2;
    private string webPage;
    private string webPage2;
    private string addressLine1;
    private string addressLine2;
    private int province;
    private string postalCode;
    private string comments;

    #endregion // Attributes

    #region Constructors

    /// <summary>
    /// Initialize a new <see cref="Organization"/>.
    /// </summary>
    public Organization()
    { }

    /// <summary>
    /// Initialize a new <see cref="Organization"/> and load its data from <see cref="IDataReader"/>.
    /// </summary>
    /// <param name="reader"><see cref="IDataReader"/> where load data.</param>
    public Organization(IDataReader reader)
    {
      // Fields are set directly by Load, so no change notifications are raised while the instance
      // is filled from the reader.
      Load(reader);
    }

    #endregion // Constructors

    #region Entity Abstract Methods Implementation

    /// <summary>
    /// Read data from <see cref="IDataReader"/> and load its data in current instance.
    /// </summary>
    /// <param name="reader"><see cref="IDataReader"/> where read data.</param>
    public override void Load(IDataReader reader)
    {
      // Any failure while reading, such as a missing column name or a failed cast, is wrapped so
      // callers only need to catch DataException; the original error stays as the inner exception.
      try
      {
        // The id column must hold a non-null int; a null or differently typed value fails the cast
        // and is rethrown below as a DataException.
        id = (int)reader["id"];
        // The "as" cast yields null both for DBNull and for a non-string value, so Description can
        // be null without an exception.
        description = reader["description"] as string;

        // Nullable parent: DBNull becomes null, so a top-level organization has no parent rather
        // than a parent id of zero.
        parentOrganizationItem = reader["parentOrganizationItem"] == DBNull.Value ? null : (int?)reader["parentOrganizationItem"];

        // Optional columns are assigned only when not null, so on a null column the field keeps
        // whatever it held before; reloading an existing instance can leave stale values from an
        // earlier row.
        if (!DbUtil.IsNull(reader["contact"]))
          contact = (string)reader["contact"];

        if (!DbUtil.IsNull(reader["phone1"]))
          phone1 = (string)reader["phone1"];

        if (!DbUtil.IsNull(reader["phone2"]))
          phone2 = (string)reader["phone2"];

        if (!DbUtil.IsNull(reader["phone3"]))
          phone3 = (string)reader["phone3"];

        if (!DbUtil.IsNull(reader["fax"]))
          fax = (string)reader["fax"];

        if (!DbUtil.IsNull(reader["mail1"]))
          mail1 = (string)reader["mail1"];

        if (!DbUtil.IsNull(reader["mail2"]))
          mail2 = (string)reader["mail2"];

        if (!DbUtil.IsNull(reader["webPage"]))
          webPage = (string)reader["webPage"];

        if (!DbUtil.IsNull(reader["webPage2"]))
          webPage2 = (string)reader["webPage2"];

        if (!DbUtil.IsNull(reader["addressLine1"]))
          addressLine1 = (string)reader["addressLine1"];

        if (!DbUtil.IsNull(reader["addressLine2"]))
          addressLine2 = (string)reader["addressLine2"];

        // When province is null it stays 0 on a new instance, since the field is a plain int; zero
        // therefore also stands for a missing province.
        if (!DbUtil.IsNull(reader["province"]))
          province = (int)reader["province"];

        if (!DbUtil.IsNull(reader["postalCode"]))
          postalCode = (string)reader["postalCode"];

        if (!DbUtil.IsNull(reader["comments"]))
          comments = (string)reader["comments"];
      }
      catch (Exception exception)
      {
        throw new DataException(AppResources.ErrorLoadingItemFromDataReader, exception);
      }
    }

    /// <summary>
    /// Get a key value for current instance.
    /// </summary>
    /// <remarks>
    /// This key value can be a simple value for compounds keys, or a array of <see cref="Object"/> values, for records relationated by a complex primary key.
    /// </remarks>
    /// <returns>A key value for current instance.</returns>
    public override object GetId()
    {
      // The key is the single int Id, boxed as object; this entity has no compound key.
      return Id;
    }

    #endregion // Entity Abstract Methods Implementation

    #region Attributes Properties

    /// <summary>
    /// Gets or sets id.
    /// </summary>
    public int Id
    {
      get { return id; }
      set
      {
        // Every setter assigns first and then notifies, so listeners reading the property see the
        // new value; notification fires even when the value is unchanged.
        id = value;
        NotifyChanged("Id");
      }
    }

    /// <summary>
    /// Gets or sets description.
    /// </summary>
    [Printable]
    public string Description
    {
      get { return description; }
      set
      {
        description = value;
        NotifyChanged("Description");
      }
    }

    /// <summary>
    /// Gets or sets parentOrganizationItem.
    /// </summary>
    [Printable]
    public int? ParentOrganizationItem
    {
      get { return parentOrganizationItem; }
      set
      {
        parentOrganizationItem = value;
        NotifyChanged("ParentOrganizationItem");
      }
    }

    /// <summary>
    /// Gets or sets contact.
    /// </summary>
    [Printable]
    public string Contact
    {
      get { return contact; }
      set
      {
        contact = value;
        NotifyChanged("Contact");
      }
    }

    /// <summary>
    /// Gets or sets phone1.
    /// </summary>
    [Printable]
    public string Phone1
    {
      get { return phone1; }
      set
      {
        phone1 = value;
        NotifyChanged("Phone1");
      }
    }

    /// <summary>
    /// Gets or sets phone2.
    /// </summary>
    [Printable]
    public string Phone2
    {
      get { return phone2; }
      set
      {
        phone2 = value;
        NotifyChanged("Phone2");
      }
    }

    /// <summary>
    /// Gets or sets phone3.
    /// </summary>
    [Printable]
    public string Phone3
    {
      get { return phone3; }
      set
      {
        phone3 = value;
        NotifyChanged("Phone3");
      }
    }

    /// <summary>
    /// Gets or sets fax.
    /// </summary>
    [Printable]
    public string Fax
    {
      get { return fax; }
      set
      {
        fax = value;
        NotifyChanged("Fax");
      }
    }

    /// <summary>
    /// Gets or sets mail1.
    /// </summary>
    [Printable]
    public string Mail1
    {
      get { return mail1; }
      set
      {
        mail1 = value;
        NotifyChanged("Mail1");
      }
    }

    /// <summary>
    /// Gets or sets mail2.
    /// </summary>
    [Printable]
    public string Mail2
    {
      get { return mail2; }
      set
      {
        mail2 = value;
        NotifyChanged("Mail2");
      }
    }

    /// <summary>
    /// Gets or sets webPage.
    /// </summary>
    [Printable]
    public string WebPage
    {
      get { return webPage; }
      set
      {
        webPage = value;
        NotifyChanged("WebPage");
      }
    }

    /// <summary>
    /// Gets or sets webPage2.
    /// </summary>
    [Printable]
    public string WebPage2
    {
      get { return webPage2; }
      set
      {
        webPage2 = value;
        NotifyChanged("WebPage2");
      }
    }

    /// <summary>
    /// Gets or sets addressLine1.
    /// </summary>
    [Printable]
    public string AddressLine1
    {
      get { return addressLine1; }
      set
      {
        addressLine1 = value;
        NotifyChanged("AddressLine1");
      }
    }

    /// <summary>
    /// Gets or sets addressLine2.
    /// </summary>
    [Printable]
    public string AddressLine2
    {
      get { return addressLine2; }
      set
      {
        addressLine2 = value;
        NotifyChanged("AddressLine2");
      }
    }

    /// <summary>
    /// Gets or sets province.
    /// </summary>
    [Printable]
    public int Province
    {
      get { return province; }
      set
      {
        province = value;
        NotifyChanged("Province");
      }
    }

    /// <summary>
    /// Gets or sets postalCode.
    /// </summary>
    [Printable]
    public string PostalCode
    {
      get { return postalCode; }
      set
      {
        postalCode = value;
        NotifyChanged("PostalCode");
      }
    }

    /// <summary>
    /// Gets or sets comments.
    /// </summary>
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

    #endregion // Attributes Properties

    #region IEntityObject Implementation

    /// <summary>
    /// Gets a <see cref="String"/> represent current instance singular entity description.
    /// </summary>
    public override string EntitySingularDescription
    {
      get { return "organización"; }
    }

    /// <summary>
    /// Gets a <see cref="String"/> represent current instance plural entity description.
    /// </summary>
    public override string EntityPluralDescription
    {
      get { return "organizaciones"; }
    }

    /// <summary>
    /// Gets the gender of the 'entity name'.
    /// </summary>
    public override Gender Gender
    {
      // Grammatical gender of the Spanish word "organización", kept consistent with the singular
      // and plural descriptions.
      get { return Gender.Femenine; }
    }

    /// <summary>
    /// Return a <see cref="String"/> with current instance values resume.
    /// </summary>
    /// <returns><see cref="String"/> with current instance values resume.</returns>
    public override string GetEntityDescription()
    {
      // Built from the singular name and the raw description field, for example "organización"
      // plus "Acme" gives "organización Acme"; a null description leaves a trailing space.
      return EntitySingularDescription + " " + description;
    }

    #endregion // IEntityObject Implementation
  }
}
