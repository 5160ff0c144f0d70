namespace Sellario.Data.SqlEverywhereClient
{
	using System;
	using System.Data.SqlServerCe;

	/// <summary>
	/// Turns SqlCeException errors into localized messages. Other exception types pass through
	/// unchanged.
	/// </summary>
	internal static class SqlEverywhereExceptionFormatter
	{
		public static string Format(Exception ex) {
			SqlCeException sqlException = ex as SqlCeException;

			if (sqlException == null) {
				return ex.Message;
			}

			switch (GetExceptionType(sqlException)) {
				case DbExceptionType.CanNotUpdateBecauseOfRelation:
					return String.Format(GenResources.ErrorUpdatingBecauseOfRelations, ex.Message);
				case DbExceptionType.CanNotInsertDuplicateKey:
					return GenResources.ErrorCanNotInsertDuplicateKey;
				case DbExceptionType.CannotConnectToDatabase:
					return GenResources.ErrorCannotConnectToDatabase;
				default:
					return ex.Message;
			}
		}

		/// <summary>
		/// Classifies by SqlCeException.NativeError: 25016 is a duplicate key, 25025 and 25026 a
		/// blocked related-data change, 25046 a database file that cannot be found.
		/// </summary>
		public static DbExceptionType GetExceptionType(Exception ex) {
			SqlCeException sqlException = ex as SqlCeException;

			if (sqlException == null) {
				return DbExceptionType.Unknown;
			}

			switch (sqlException.NativeError) {
				case 25016:
					return DbExceptionType.CanNotInsertDuplicateKey;
				case 25025:
				case 25026:
					return DbExceptionType.CanNotUpdateBecauseOfRelation;
				case 25046:
					return DbExceptionType.CannotConnectToDatabase;
				default:
					return DbExceptionType.Unknown;
			}
		}
	}
}
