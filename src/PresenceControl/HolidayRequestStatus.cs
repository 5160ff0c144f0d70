/*
 * Holds a holiday request status entity with an integer id and an optional description, filled
 * from a data reader row. Its properties raise change notifications, and the reader constructor
 * loads the row and then accepts changes, so a freshly read entity starts unmodified.
 */
using System;
using System.Data;
using Sellario.Data;
using Sellario.DatabaseApp;

namespace Sellario.PresenceControl {
	public class HolidayRequestStatus : Entity {
        #region Members

        #region Scalar Properties

        private int id;
       
		private string description;

        #endregion

        #endregion

        #region Load/Results

        public override void Load(IDataReader reader) {
			try {
                id = (int) reader["id"];

                // A null description column leaves the field as it was, which is null on a new
                // instance.
                if (!DbUtil.IsNull(reader["description"]))
					description = (string) reader["description"];}

			catch (Exception ex) {
			// Any read or cast failure, such as a missing id column, is rethrown as a
			// DataException with the original as its inner exception.
			throw new DataException(AppResources.ErrorLoadingItemFromDataReader, ex); }}

		// for base entity


		public override object GetId() { return Id; }

        #endregion

        #region Primitive Properties

        public int Id { set { id = value; NotifyChanged("Id"); } get { return id; } }


		[Printable]
		public string Description {set {description = value; NotifyChanged("Description");} get {return description; } }
        #endregion

        #region Constructors

        public HolidayRequestStatus() { }

		public HolidayRequestStatus(IDataReader reader) {
			Load(reader);
			AcceptChanges();

		}
        #endregion


        #region Abstract Properties

        public override string EntitySingularDescription { get { return "Estado de Solicitud"; } }
		
		public override string EntityPluralDescription { get { return "Estados de Solicitudes"; } }

		public override Gender Gender { get { return Gender.Masculine; } }
		

		#endregion

		#region Abstract Methods

		
		/// <summary>
		/// Yields, for example, "Estado de Solicitud Pendiente"; with a null description the result
		/// ends in a trailing space.
		/// </summary>
		public override string GetEntityDescription() { return EntitySingularDescription + " " + description; }


		#endregion
	}
}
