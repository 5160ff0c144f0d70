using System;
using System.Text;

namespace Sellario
{
	public static class StringUtil
	{
		/// <summary>
		/// Case-insensitive comparison; two nulls are equal.
		/// </summary>
		public static bool Equals(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Joins the parts with the separator, e.g. ('/', {"a","b"}) gives "a/b".
		/// </summary>
		public static string Concat(char separator, string[] parts)
		{
			return string.Join(separator.ToString(), parts);
		}

		/// <summary>
		/// Joins the items from startIndex with commas, e.g. "a,b,c".
		/// </summary>
		public static string Concat(string[] items, bool skipEmpty, int startIndex)
		{
			return Concat(items, skipEmpty, startIndex, ",", string.Empty);
		}

		/// <summary>
		/// Joins the items from startIndex with the separator, each one after the prefix, e.g.
		/// "@a,@b". With skipEmpty, null or empty items are left out.
		/// </summary>
		public static string Concat(string[] items, bool skipEmpty, int startIndex, string separator, string prefix)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = startIndex; i < items.Length; i++)
			{
				if (skipEmpty && string.IsNullOrEmpty(items[i]))
					continue;
				if (sb.Length > 0)
					sb.Append(separator);
				sb.Append(prefix).Append(items[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Joins name = value pairs with commas, e.g. "A = @A,B = @B".
		/// </summary>
		public static string ConcatEquals(string[] names, string[] values, bool skipEmpty, int startIndex)
		{
			string[] pairs = new string[names.Length];
			for (int i = startIndex; i < names.Length; i++)
			{
				if (!(skipEmpty && string.IsNullOrEmpty(values[i])))
					pairs[i] = names[i] + " = " + values[i];
			}
			return Concat(pairs, true, startIndex);
		}

		/// <summary>
		/// Removes every occurrence of the given characters.
		/// </summary>
		public static string Remove(string text, char[] chars)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (Array.IndexOf(chars, c) == -1)
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the text with its first character in upper case.
		/// </summary>
		public static string FirstToUpper(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text;
			return char.ToUpper(text[0]) + text.Substring(1);
		}
	}
}
