/*
 * Employee entity holding identity, contact, contract, cost and audit data, filled either from a
 * data reader row or through its properties. Each property setter stores the value and then calls
 * NotifyChanged with the property name, while Load writes the fields directly. The reader
 * constructor runs Load and then AcceptChanges. In Load, reference and nullable columns read with
 * "as" become null on DBNull, flags and counters fall back to false or 0, and the two required
 * dates are cast directly, so any failure is rethrown as a DataException. The calendar and the two
 * child lists are held beside the columns and are never filled by Load.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Empleado. Es la raíz de su calendario, sus atributos de identificación y sus costes por tipo de hora, que EmployeesAdapter guarda en la misma transacción.
	/// </summary>
	[SecurityScope("Empleados", ScopeType.Entity)]
	public class Employee : UniqueEntity
	{
		private string login;
		private string password;
		private string name;
		private bool male;
		private int employeeStatus;
		private string cif;
		private string socialSecurityNumber;
		private DateTime hireDate;
		private string contact;
		private string phone1;
		private string phone2;
		private string phone3;
		private string fax;
		private string mail1;
		private string mail2;
		private string webPage;
		private string webPage2;
		private DateTime? birthday;
		private string addressLine1;
		private string addressLine2;
		private int? province;
		private string postalCode;
		private string comments;
		private decimal costPerHour;
		private decimal costPerExtraHour;
		private byte[] picture;
		private int? department;
		private int? contractType;
		private DateTime? endOfContract;
		private bool active;
		private string calendarId;
		private string terminationComments;
		private DateTime? terminationDate;
		private int? professionalCategory;
		private bool useCustomCosts;
		private string insertUser;
		private DateTime insertDate;
		private string updateUser;
		private DateTime? updateDate;
		private int privilege;
		private string organizationDescription;
		private bool selected;

		/// <summary>
		/// All fields keep their defaults, so HireDate and InsertDate start as DateTime.MinValue,
		/// the flags as false and the costs as 0 until they are set.
		/// </summary>
		public Employee() { }

		/// <summary>
		/// AcceptChanges is called only after Load has assigned every field, so it sees the
		/// complete row.
		/// </summary>
		public Employee(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		[Printable]
		public string Login { set { login = value; NotifyChanged("Login"); } get { return login; } }

		public string Password { set { password = value; NotifyChanged("Password"); } get { return password; } }

		[Printable]
		public string Name { set { name = value; NotifyChanged("Name"); } get { return name; } }

		public bool Male { set { male = value; NotifyChanged("Male"); } get { return male; } }

		public int EmployeeStatus { set { employeeStatus = value; NotifyChanged("EmployeeStatus"); } get { return employeeStatus; } }

		[Printable]
		public string Cif { set { cif = value; NotifyChanged("Cif"); } get { return cif; } }

		public string SocialSecurityNumber { set { socialSecurityNumber = value; NotifyChanged("SocialSecurityNumber"); } get { return socialSecurityNumber; } }

		public DateTime HireDate { set { hireDate = value; NotifyChanged("HireDate"); } get { return hireDate; } }

		public string Contact { set { contact = value; NotifyChanged("Contact"); } get { return contact; } }

		public string Phone1 { set { phone1 = value; NotifyChanged("Phone1"); } get { return phone1; } }

		public string Phone2 { set { phone2 = value; NotifyChanged("Phone2"); } get { return phone2; } }

		public string Phone3 { set { phone3 = value; NotifyChanged("Phone3"); } get { return phone3; } }

		public string Fax { set { fax = value; NotifyChanged("Fax"); } get { return fax; } }

		public string Mail1 { set { mail1 = value; NotifyChanged("Mail1"); } get { return mail1; } }

		public string Mail2 { set { mail2 = value; NotifyChanged("Mail2"); } get { return mail2; } }

		public string WebPage { set { webPage = value; NotifyChanged("WebPage"); } get { return webPage; } }

		public string WebPage2 { set { webPage2 = value; NotifyChanged("WebPage2"); } get { return webPage2; } }

		public DateTime? Birthday { set { birthday = value; NotifyChanged("Birthday"); } get { return birthday; } }

		public string AddressLine1 { set { addressLine1 = value; NotifyChanged("AddressLine1"); } get { return addressLine1; } }

		public string AddressLine2 { set { addressLine2 = value; NotifyChanged("AddressLine2"); } get { return addressLine2; } }

		public int? Province { set { province = value; NotifyChanged("Province"); } get { return province; } }

		public string PostalCode { set { postalCode = value; NotifyChanged("PostalCode"); } get { return postalCode; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public decimal CostPerHour { set { costPerHour = value; NotifyChanged("CostPerHour"); } get { return costPerHour; } }

		public decimal CostPerExtraHour { set { costPerExtraHour = value; NotifyChanged("CostPerExtraHour"); } get { return costPerExtraHour; } }

		public byte[] Picture { set { picture = value; NotifyChanged("Picture"); } get { return picture; } }

		public int? Department { set { department = value; NotifyChanged("Department"); } get { return department; } }

		public int? ContractType { set { contractType = value; NotifyChanged("ContractType"); } get { return contractType; } }

		public DateTime? EndOfContract { set { endOfContract = value; NotifyChanged("EndOfContract"); } get { return endOfContract; } }

		public bool Active { set { active = value; NotifyChanged("Active"); } get { return active; } }

		public string CalendarId { set { calendarId = value; NotifyChanged("CalendarId"); } get { return calendarId; } }

		public string TerminationComments { set { terminationComments = value; NotifyChanged("TerminationComments"); } get { return terminationComments; } }

		public DateTime? TerminationDate { set { terminationDate = value; NotifyChanged("TerminationDate"); } get { return terminationDate; } }

		public int? ProfessionalCategory { set { professionalCategory = value; NotifyChanged("ProfessionalCategory"); } get { return professionalCategory; } }

		public bool UseCustomCosts { set { useCustomCosts = value; NotifyChanged("UseCustomCosts"); } get { return useCustomCosts; } }

		public string InsertUser { set { insertUser = value; NotifyChanged("InsertUser"); } get { return insertUser; } }

		public DateTime InsertDate { set { insertDate = value; NotifyChanged("InsertDate"); } get { return insertDate; } }

		public string UpdateUser { set { updateUser = value; NotifyChanged("UpdateUser"); } get { return updateUser; } }

		public DateTime? UpdateDate { set { updateDate = value; NotifyChanged("UpdateDate"); } get { return updateDate; } }

		public int Privilege { set { privilege = value; NotifyChanged("Privilege"); } get { return privilege; } }

		public string OrganizationDescription { set { organizationDescription = value; NotifyChanged("OrganizationDescription"); } get { return organizationDescription; } }

		public bool Selected { set { selected = value; NotifyChanged("Selected"); } get { return selected; } }

		/// <summary>
		/// base.Load runs inside the same try as the column reads, so a failure in it is wrapped in
		/// the same DataException.
		/// </summary>
		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				// A NULL column reaches the code as DBNull, and "as string" turns it into null, so
				// an empty login column gives login == null.
				login = reader["login"] as string;
				password = reader["password"] as string;
				name = reader["name"] as string;
				// "as bool?" yields null both for DBNull and for a boxed value of any other type,
				// and "?? false" then supplies the default. A NULL male column therefore loads as
				// false.
				male = (reader["male"] as bool?) ?? false;
				// The column value must be a boxed int exactly. A boxed short or long also gives
				// null through "as int?", so it loads as 0 just like NULL.
				employeeStatus = (reader["employeeStatus"] as int?) ?? 0;
				cif = reader["Cif"] as string;
				socialSecurityNumber = reader["socialSecurityNumber"] as string;
				// The direct cast has no null path. A NULL hireDate throws InvalidCastException,
				// which the catch below rewraps.
				hireDate = (DateTime)reader["hireDate"];
				contact = reader["contact"] as string;
				phone1 = reader["phone1"] as string;
				phone2 = reader["phone2"] as string;
				phone3 = reader["phone3"] as string;
				fax = reader["fax"] as string;
				mail1 = reader["mail1"] as string;
				mail2 = reader["mail2"] as string;
				webPage = reader["webPage"] as string;
				webPage2 = reader["webPage2"] as string;
				// Nullable dates keep NULL as null, unlike hireDate and insertDate.
				birthday = reader["birthday"] as DateTime?;
				addressLine1 = reader["addressLine1"] as string;
				addressLine2 = reader["addressLine2"] as string;
				province = reader["province"] as int?;
				postalCode = reader["postalCode"] as string;
				comments = reader["comments"] as string;
				// Both costs load as 0 when the column is NULL or is not a decimal, so 0 cannot be
				// told apart from a missing value.
				costPerHour = (reader["costPerHour"] as decimal?) ?? 0;
				costPerExtraHour = (reader["costPerExtraHour"] as decimal?) ?? 0;
				// A NULL picture column leaves picture null rather than an empty array.
				picture = reader["picture"] as byte[];
				department = reader["department"] as int?;
				contractType = reader["contractType"] as int?;
				endOfContract = reader["endOfContract"] as DateTime?;
				active = (reader["active"] as bool?) ?? false;
				calendarId = reader["calendarId"] as string;
				terminationComments = reader["terminationComments"] as string;
				terminationDate = reader["terminationDate"] as DateTime?;
				professionalCategory = reader["professionalCategory"] as int?;
				useCustomCosts = (reader["useCustomCosts"] as bool?) ?? false;
				insertUser = reader["insertUser"] as string;
				// Like hireDate, insertDate is required: a NULL here aborts the load.
				insertDate = (DateTime)reader["insertDate"];
				updateUser = reader["updateUser"] as string;
				updateDate = reader["updateDate"] as DateTime?;
				privilege = (reader["privilege"] as int?) ?? 0;
				organizationDescription = reader["OrganizationDescription"] as string;
			}
			catch (Exception ex)
			{
				// The original exception is kept as the inner exception. The fields assigned
				// before the failing column keep their new values.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// With a null name the string concatenation still succeeds and returns "Empleado " with a
		/// trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + name; }

		public override string EntitySingularDescription { get { return "Empleado"; } }

		public override string EntityPluralDescription { get { return "Empleados"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		/// <summary>
		/// Only the Calendar setter assigns this field. Load and the reader constructor set
		/// CalendarId but leave calendar null.
		/// </summary>
		private WorkCalendar calendar;
		private EntityList<IdentificationAttribute> identificationAttributes;
		private EntityList<EmployeeWorkPeriodCost> workPeriodCosts;

		/// <summary>
		/// The employee's own calendar, saved with the employee. Setting it also sets CalendarId.
		/// </summary>
		public WorkCalendar Calendar
		{
			get { return calendar; }
			// Setting the property goes through the CalendarId setter, so
			// NotifyChanged("CalendarId") fires too. Assigning null clears CalendarId. Setting
			// CalendarId directly never changes calendar.
			set { calendar = value; CalendarId = value != null ? value.Id : null; }
		}

		public EntityList<IdentificationAttribute> IdentificationAttributes
		{
			// The list is created on first read and the same instance is returned afterwards, so
			// callers never get null and can add to it directly.
			get { return identificationAttributes ?? (identificationAttributes = new EntityList<IdentificationAttribute>()); }
		}

		public EntityList<EmployeeWorkPeriodCost> WorkPeriodCosts
		{
			// Lazily created in the same way as IdentificationAttributes, so it is empty, not
			// null, for an employee loaded from a reader.
			get { return workPeriodCosts ?? (workPeriodCosts = new EntityList<EmployeeWorkPeriodCost>()); }
		}
	}
}
