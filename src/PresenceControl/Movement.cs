/*
 * Entity for one employee clock movement read from the database. The reader constructor fills the
 * fields straight from the columns and then accepts changes, so a loaded row starts clean. Later
 * property sets go through NotifyChanged. Besides its own columns, each row carries the employee's
 * name and picture and the descriptions of its type, capture method and incidence, which feed the
 * display helpers at the end.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Movimiento (fichaje) de un empleado: entrada, salida o inicio y fin de una incidencia.
	/// </summary>
	[SecurityScope("Movimientos", ScopeType.Entity)]
	public class Movement : UniqueEntity
	{
		/// <summary>
		/// The full employee id as stored, including any prefix before the first dot;
		/// EmployeeLocalId strips that prefix.
		/// </summary>
		private string employeeId;
		private DateTime insertDate;
		private int movementType;
		private int captureMethod;
		private int? incidenceType;
		private string comments;
		private int deviceId;
		private string employeeName;
		private byte[] employeePicture;
		private string captureMethodDescription;
		private string incidenceTypeDescription;
		private string movementTypeDescription;

		public Movement() { }

		public Movement(IDataReader reader)
		{
			Load(reader);
			// Load writes the fields directly, and AcceptChanges then marks the values just read
			// as unchanged.
			AcceptChanges();
		}

		public string EmployeeId { set { employeeId = value; NotifyChanged("EmployeeId"); } get { return employeeId; } }

		[Printable]
		public DateTime InsertDate { set { insertDate = value; NotifyChanged("InsertDate"); } get { return insertDate; } }

		public int MovementType { set { movementType = value; NotifyChanged("MovementType"); } get { return movementType; } }

		public int CaptureMethod { set { captureMethod = value; NotifyChanged("CaptureMethod"); } get { return captureMethod; } }

		public int? IncidenceType { set { incidenceType = value; NotifyChanged("IncidenceType"); } get { return incidenceType; } }

		public string Comments { set { comments = value; NotifyChanged("Comments"); } get { return comments; } }

		public int DeviceId { set { deviceId = value; NotifyChanged("DeviceId"); } get { return deviceId; } }

		[Printable]
		public string EmployeeName { set { employeeName = value; NotifyChanged("EmployeeName"); } get { return employeeName; } }

		public byte[] EmployeePicture { set { employeePicture = value; NotifyChanged("EmployeePicture"); } get { return employeePicture; } }

		public string CaptureMethodDescription { set { captureMethodDescription = value; NotifyChanged("CaptureMethodDescription"); } get { return captureMethodDescription; } }

		public string IncidenceTypeDescription { set { incidenceTypeDescription = value; NotifyChanged("IncidenceTypeDescription"); } get { return incidenceTypeDescription; } }

		public string MovementTypeDescription { set { movementTypeDescription = value; NotifyChanged("MovementTypeDescription"); } get { return movementTypeDescription; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				// The base columns are read first, then this class's own columns by name.
				base.Load(reader);
				employeeId = reader["employeeId"] as string;
				// This is a direct cast, so a null insertDate throws and is rethrown below as a
				// DataException.
				insertDate = (DateTime)reader["insertDate"];
				// Null integer columns become 0 here. incidenceType keeps null, because null is
				// what makes IsIncidence false.
				movementType = (reader["movementType"] as int?) ?? 0;
				captureMethod = (reader["captureMethod"] as int?) ?? 0;
				incidenceType = reader["incidenceType"] as int?;
				comments = reader["comments"] as string;
				deviceId = (reader["deviceId"] as int?) ?? 0;
				employeeName = reader["employeeName"] as string;
				employeePicture = reader["employeePicture"] as byte[];
				captureMethodDescription = reader["captureMethodDescription"] as string;
				incidenceTypeDescription = reader["IncidenceTypeDescription"] as string;
				movementTypeDescription = reader["MovementTypeDescription"] as string;
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing column or a wrong type, is wrapped with the same
				// load error message, with the original as the inner exception.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// InsertDate uses DateTime's default ToString, so the text follows the current culture.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + InsertDate; }

		public override string EntitySingularDescription { get { return "Movimiento"; } }

		public override string EntityPluralDescription { get { return "Movimientos"; } }

		public override Gender Gender { get { return Gender.Masculine; } }

		/// <summary>
		/// A movement with an incidence type marks the start or end of an incidence, not of work.
		/// </summary>
		public bool IsIncidence { get { return IncidenceType.HasValue; } }

		/// <summary>
		/// The incidence description for incidences, else the movement type description.
		/// </summary>
		public string Description { get { return IsIncidence ? IncidenceTypeDescription : MovementTypeDescription; } }

		/// <summary>
		/// The employee local id: the part of EmployeeId after "<IdServer>.".
		/// </summary>
		public string EmployeeLocalId
		{
			// Example: "3.1025" gives "1025". With no dot, IndexOf returns -1, so Substring(0)
			// returns the whole id.
			get { return EmployeeId == null ? null : EmployeeId.Substring(EmployeeId.IndexOf('.') + 1); }
		}

		/// <summary>
		/// The employee name, or the employee id when the employee row is gone.
		/// </summary>
		public string EmployeeFixedName { get { return EmployeeName ?? EmployeeId; } }
	}
}
