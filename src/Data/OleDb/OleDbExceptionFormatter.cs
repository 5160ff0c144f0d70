using System;
using System.Data.OleDb;

namespace Sellario.Data.OleDb
{
	/// <summary>
	/// Se encarga de obtener información detallada sobre los diferentes errores que se pueden recibir de la base de datos.
	/// </summary>
	internal sealed class OleDbExceptionFormatter
	{
		/// <summary>
		/// Returns the exception message unchanged; no provider-specific detail is added.
		/// </summary>
		public static string Format(Exception ex)
		{
			return ex.Message;	
		}

		public static DbExceptionType GetExceptionType(Exception ex)
		{
			// Every exception is classified as Unknown for this provider.
			return DbExceptionType.Unknown;
		}
	}
}
