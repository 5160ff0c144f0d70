/*
 * Builds Spanish user messages about database operations on an entity. Each message fills a format
 * with a verb for the operation, an article matched to the entity's gender and the entity's own
 * description. Error messages also add a reason chosen by exception type. Both public methods
 * share the private lookup helpers.
 */
namespace Sellario.DatabaseApp
{
	using System;

	using Sellario.Data;

	public static class EntityFormatter
	{
		/// <summary>
		/// All three switch branches pick the same format, so only the reason text varies with the
		/// type; e.g. Delete on a masculine entity with a relation error yields "No se puede
		/// eliminar el &lt;description&gt; por que existen datos relacionados".
		/// </summary>
		public static string GetExceptionMessage(Entity item, DbOperation dbOperation, DbExceptionType exceptionType) {
			string operationDescription = GetOperationDescription(dbOperation);
			string typeDescription = GetDbExceptionTypeDescription(exceptionType);
			// Any gender other than Masculine gets the feminine article.
			string article = item.Gender == Gender.Masculine ? "el" : "la";
            string format;

			switch (exceptionType) {
				case DbExceptionType.CanNotUpdateBecauseOfRelation:
					format = "No se puede {0} {1} {2} por que {3}";
					break;
				case DbExceptionType.CanNotInsertDuplicateKey:
					format = "No se puede {0} {1} {2} por que {3}";
					break;
				default:
					format = "No se puede {0} {1} {2} por que {3}";
					break;
			}

			return String.Format(format, operationDescription, article, item.GetEntityDescription(), typeDescription);
		}

		public static string GetDeleteConfirmation(Entity item) {
			string operationDescription = GetOperationDescription(DbOperation.Delete);
			string article = item.Gender == Gender.Masculine ? "el" : "la";
            string format = "¿Desea {0} {1} {2}?";

			return String.Format(format, operationDescription, article, item.GetEntityDescription());
		}

		private static string GetOperationDescription(DbOperation dbOperation) {
			switch (dbOperation) {
				case DbOperation.Insert:
					return "crear";
				case DbOperation.Update:
					return "actualizar";
				case DbOperation.Delete:
					return "eliminar";
				case DbOperation.Select:
					return "cargar";
				// Unlisted operations fall back to a generic phrase so the sentence still reads.
				default:
					return "realizar la operación";
			}
		}

		private static string GetDbExceptionTypeDescription(DbExceptionType type) {
			switch (type) {
				case DbExceptionType.CanNotUpdateBecauseOfRelation:
					return "existen datos relacionados";
				case DbExceptionType.CanNotInsertDuplicateKey:
					return "existe otro elemento con la misma referencia. Elija otra referencia y vuelva a intentarlo";
				default:
					return "se ha producido un error al intentar realizar la operación";
			}
		}
	}
}
