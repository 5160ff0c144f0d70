/*
 * Holds one row describing how an employee is identified at a terminal, with a setter per column
 * that raises a change notification and a Load that copies a data reader row straight into the
 * fields. The reader constructor runs Load and then AcceptChanges, so an entity just read from the
 * database starts with no pending changes.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl
{
	/// <summary>
	/// Atributo de identificación de un empleado en un terminal: tarjeta, código o huella.
	/// </summary>
	public class IdentificationAttribute : UniqueEntity
	{
		/// <summary>
		/// identificationType of a fingerprint (IdentificationAttributeTypes 3; 1 and 2 are the reader kinds).
		/// </summary>
		public const int FingerPrint = 3;

		/// <summary>
		/// Load writes these fields directly, so reading a row raises no change notifications; only
		/// the public setters notify.
		/// </summary>
		private string employeeId;
		private int identificationType;
		private byte[] binaryAttribute;
		private string textAttribute;
		private int machineNumber;
		private int backupNumber;
		private string enrollData;
		private int password;
		private int privilege;
		/// <summary>
		/// Read from a column that comes with the attribute row, and used by GetEntityDescription
		/// to name the entity.
		/// </summary>
		private string identificationAttributeTypesDescription;

		public IdentificationAttribute() { }

		public IdentificationAttribute(IDataReader reader)
		{
			Load(reader);
			AcceptChanges();
		}

		public string EmployeeId { set { employeeId = value; NotifyChanged("EmployeeId"); } get { return employeeId; } }

		public int IdentificationType { set { identificationType = value; NotifyChanged("IdentificationType"); } get { return identificationType; } }

		public byte[] BinaryAttribute { set { binaryAttribute = value; NotifyChanged("BinaryAttribute"); } get { return binaryAttribute; } }

		public string TextAttribute { set { textAttribute = value; NotifyChanged("TextAttribute"); } get { return textAttribute; } }

		public int MachineNumber { set { machineNumber = value; NotifyChanged("MachineNumber"); } get { return machineNumber; } }

		public int BackupNumber { set { backupNumber = value; NotifyChanged("BackupNumber"); } get { return backupNumber; } }

		public string EnrollData { set { enrollData = value; NotifyChanged("EnrollData"); } get { return enrollData; } }

		public int Password { set { password = value; NotifyChanged("Password"); } get { return password; } }

		public int Privilege { set { privilege = value; NotifyChanged("Privilege"); } get { return privilege; } }

		public string IdentificationAttributeTypesDescription { set { identificationAttributeTypesDescription = value; NotifyChanged("IdentificationAttributeTypesDescription"); } get { return identificationAttributeTypesDescription; } }

		public override void Load(IDataReader reader)
		{
			try
			{
				base.Load(reader);
				// Reference columns read with as become null when the column holds DBNull.
				employeeId = reader["employeeId"] as string;
				// The as int? pattern turns DBNull, and also any value not boxed as an int (a
				// long, for instance), into 0 instead of throwing.
				identificationType = (reader["identificationType"] as int?) ?? 0;
				binaryAttribute = reader["binaryAttribute"] as byte[];
				textAttribute = reader["textAttribute"] as string;
				machineNumber = (reader["machineNumber"] as int?) ?? 0;
				backupNumber = (reader["backupNumber"] as int?) ?? 0;
				enrollData = reader["enrollData"] as string;
				password = (reader["password"] as int?) ?? 0;
				privilege = (reader["privilege"] as int?) ?? 0;
				identificationAttributeTypesDescription = reader["IdentificationAttributeTypesDescription"] as string;
			}
			catch (Exception ex)
			{
				// Any failure inside Load, such as a missing column, is rethrown as a
				// DataException that carries the original as its inner exception.
				throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex);
			}
		}

		/// <summary>
		/// With a null description the concatenation still succeeds and yields the singular name
		/// followed by a space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + IdentificationAttributeTypesDescription; }

		public override string EntitySingularDescription { get { return "Atributo de Identificación"; } }

		public override string EntityPluralDescription { get { return "Atributos de Identificación"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
	}
}
