/*
 * Turns database exceptions into user-facing messages. Format and GetExceptionType each accept any
 * Exception, pass SqlException instances on to their typed overloads, and otherwise fall back to
 * the raw message or Unknown. Format relies on GetExceptionType's error-number classification to
 * pick a resource string.
 */
namespace Sellario.Data.SqlClient
{
    using System;
    using System.Data.SqlClient;

	internal sealed class SqlExceptionFormatter
    {
		public static string Format(Exception ex) {
			SqlException sqlException = ex as SqlException;

			if (sqlException != null) {
				return Format(sqlException);
			} else {
				return ex.Message;
			}
		}

		public static string Format(SqlException ex) {
			switch (GetExceptionType(ex)) {
				case DbExceptionType.CanNotUpdateBecauseOfRelation:
					// Only the relation case embeds the original server message in the resource
					// format; the duplicate-key and connection cases replace it entirely.
					return String.Format(GenResources.ErrorUpdatingBecauseOfRelations, ex.Message);
				case DbExceptionType.CanNotInsertDuplicateKey:
					return GenResources.ErrorCanNotInsertDuplicateKey;
				case DbExceptionType.CannotConnectToDatabase:
					return GenResources.ErrorCannotConnectToDatabase;
				default:
					return ex.Message;
			}
		}

		public static DbExceptionType GetExceptionType(Exception ex) {
			SqlException sqlException = ex as SqlException;

			if (sqlException != null) {
				return GetExceptionType(sqlException);
			} else {
				return DbExceptionType.Unknown;
			}
		}

		/// <summary>
		/// Classifies by SqlException.Number alone; any number not listed maps to Unknown, so
		/// Format then shows the server's own message.
		/// </summary>
		public static DbExceptionType GetExceptionType(SqlException ex) {
			int errorNumber = ex.Number;

			if (errorNumber == -1 || errorNumber == 17142) {
				return DbExceptionType.CannotConnectToDatabase;
			} else if (errorNumber == 547) {
				return DbExceptionType.CanNotUpdateBecauseOfRelation; 
			} else if (errorNumber == 2601 || errorNumber == 2627) {
				return DbExceptionType.CanNotInsertDuplicateKey;
			} else {
				return DbExceptionType.Unknown;
			}
		}
    }
}
