/*
 * Tests array membership through Array.IndexOf, which uses the default equality comparer.
 */
using System;

namespace Sellario
{
	public static class ArrayUtil
	{
		public static bool Contains<T>(T[] array, T value)
		{
			return Array.IndexOf(array, value) != -1;
		}
	}
}
