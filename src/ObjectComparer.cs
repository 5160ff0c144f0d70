namespace Sellario
{
	public static class ObjectComparer
	{
		/// <summary>
		/// Null-safe equality: two nulls are equal, a null and a value are not.
		/// </summary>
		public static bool AreEqual(object a, object b)
		{
			if (a == null)
				return b == null;
			return a.Equals(b);
		}
	}
}
