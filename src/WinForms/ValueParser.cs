/*
 * Converts a bound value to a requested type. Values that are not strings pass through unchanged.
 * Strings are parsed into the matching numeric, date, Guid or bool type, whether or not it is
 * nullable. Any parse failure surfaces as a BindingException.
 */
using System;
using System.Globalization;

namespace Sellario.WinForms
{
  internal static class ValueParser
  {
    public static object Parse(Type desiredType, object value)
    {
      if (value == null)
        return (object) null;
      // Values that are not strings are returned as they are, even when they are not of
      // desiredType.
      return value is string ? ValueParser.ParseString(desiredType, value as string) : value;
    }

    public static object ParseString(Type desiredType, string value)
    {
      try
      {
        // An empty string yields null, even for a type that is not nullable, such as int.
        if (string.IsNullOrEmpty(value))
          return (object) null;
        // NumberStyles.Any also accepts currency symbols, group separators and parentheses in the
        // current culture.
        if (desiredType == typeof (int) || desiredType == typeof (int?))
          return (object) int.Parse(value, NumberStyles.Any);
        if (desiredType == typeof (Decimal) || desiredType == typeof (Decimal?))
          return (object) Decimal.Parse(value, NumberStyles.Any);
        if (desiredType == typeof (float) || desiredType == typeof (float?))
          return (object) float.Parse(value, NumberStyles.Any);
        if (desiredType == typeof (long) || desiredType == typeof (long?))
          return (object) long.Parse(value, NumberStyles.Any);
        if (desiredType == typeof (double) || desiredType == typeof (double?))
          return (object) double.Parse(value, NumberStyles.Any);
        if (desiredType == typeof (DateTime) || desiredType == typeof (DateTime?))
          return (object) DateTime.Parse(value);
        if (desiredType == typeof (Guid) || desiredType == typeof (Guid?))
          return (object) new Guid(value);
        // Any type not listed gets the original string back.
        return desiredType == typeof (bool) || desiredType == typeof (bool?) ? (object) bool.Parse(value) : (object) value;
      }
      catch (Exception ex)
      {
        // Format and overflow errors from every branch are wrapped here, with the original
        // exception kept as the inner exception.
        throw new BindingException(GenResources.ErrorInvalidValue, ex);
      }
    }
  }
}
