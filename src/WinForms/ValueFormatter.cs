using System;
using System.Globalization;

namespace Sellario.WinForms
{
	/// <summary>
	/// The reverse of ValueParser: converts a data source value to the type of the control property.
	/// </summary>
	internal static class ValueFormatter
	{
		public static object Format(Type controlPropertyType, object value, bool formattingEnabled, string formatString)
		{
			if (value == null || value == DBNull.Value)
				return null;
			if (controlPropertyType == typeof(string))
			{
				IFormattable formattable = value as IFormattable;
				if (formattingEnabled && formattable != null)
					return formattable.ToString(formatString, CultureInfo.CurrentCulture);
				return value.ToString();
			}
			Type type = Nullable.GetUnderlyingType(controlPropertyType) ?? controlPropertyType;
			if (type.IsInstanceOfType(value) || !(value is IConvertible) || !typeof(IConvertible).IsAssignableFrom(type))
				return value;
			return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}
	}
}
