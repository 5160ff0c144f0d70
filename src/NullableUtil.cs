					
/*
 * Helpers that treat null as absent: GetValue falls back to zero or a given default, Add sums the
 * non-null values, and AddAsNullable sums them but returns null when nothing was present.
 */
namespace Sellario
{
	public static class NullableUtil
	{
		public static int GetValue(int? value)
		{
			if (value.HasValue) {
				return value.Value;
			} else {
				return 0;
			}
		}
		
		/// <summary>
		/// Both value and nullValue are evaluated by the caller before the call, so this picks
		/// between two ready values rather than deferring work.
		/// </summary>
		public static object GetValue(bool expression, object value, object nullValue)
		{
			if (expression) {
				return value;
			} else {
				return nullValue;
			}
		}

		public static object GetValue(object value, object nullValue)
		{
			if (value != null) {
				return value;
			} else {
				return nullValue;
			}
		}

		/// <summary>
		/// Returns the sum of all values non null non including null values. Defaults to zero
		/// </summary>
		public static int Add(params int?[] values)
		{
			int result = 0;
			foreach (int? value in values) {
				if (value != null) {
					result += value.Value;
				}
			}
			return result;
		}

		/// <summary>
		/// Decimal addition is checked, so a sum beyond decimal's range throws OverflowException.
		/// </summary>
		public static decimal Add(params decimal?[] values) {
			decimal result = 0;
			foreach (decimal? value in values) {
				if (value != null) {
					result += value.Value;
				}
			}
			return result;
		}
		
		public static decimal? AddAsNullable(params decimal?[] values)
		{
			decimal result = 0;
			bool force = false;
			foreach (decimal? value in values) {
				if (value != null) {
					result += value.Value;
					if (!force) {
						force = true;
					}
				}
			}
			// force records whether any value was non-null: (null, null) returns null, while
			// (null, 0) or (5, -5) returns 0.
			if (result == 0 && !force) {
				return null;
			}
			return result;
		}

		public static int? AddAsNullable(params int?[] values)
		{
			int result = 0;
			bool force = false;
			foreach (int? value in values) {
				if (value != null) {
					result += value.Value;
					if (!force) {
						force = true;
					}
				}
			}
			if (result == 0 && !force) {
				return null;
			}
			return result;
		}
	}
}
