using System;
using System.Data;

namespace Sellario.Data
{
	/// <summary>
	/// Database utility methods.
	/// </summary>
	public class DbUtil
	{
		/// <summary>
		/// Only static members; no instances can be created.
		/// </summary>
		private DbUtil()
		{
		}

		/// <summary>
		/// Returns true if the object value equals System.DBNull.Value.
		/// </summary>
		/// <param name="obj">The object to check if is System.DBNull.Value</param>
		/// <returns>True if the object value equals System.DBNull.Value</returns>
		public static bool IsNull(object obj)
		{
			// The reference comparison works because DBNull.Value is the single DBNull instance. A
			// plain null returns false.
			return obj == DBNull.Value;
		}

		/// <summary>
		/// Returns true if the object value equals System.DBNull.Value or null.
		/// </summary>
		/// <param name="obj">The object to check if is System.DBNull.Value</param>
		/// <returns>True if the object value equals System.DBNull.Value</returns>
		public static bool IsNullOrDBNull(object obj)
		{
			return obj == DBNull.Value || obj == null;
		}

        /// <summary>
        /// Assigns the parameter value ensuring a non null value
        /// </summary>
        public static void SetValue(IDbDataParameter parameter, object value)
	    {
            // ADO.NET treats a null Value as unset rather than as SQL NULL, so null is mapped to
            // DBNull.Value. Any other value, including DBNull.Value, is assigned unchanged.
            if(value != null)
            {
                parameter.Value = value;
                return;
            }
            parameter.Value = DBNull.Value;
	    }
	}
}
