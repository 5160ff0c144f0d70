using System;
using System.Collections.Generic;

namespace Sellario
{
	/// <summary>
	/// Compares two objects by the value of one of their properties.
	/// </summary>
	public class GenericComparer<T> : IComparer<T>
	{
		private string propertyName;

		public GenericComparer(string propertyName)
		{
			this.propertyName = propertyName;
		}

		public int Compare(T x, T y)
		{
			return Comparer<object>.Default.Compare(
				PropertyInfoCache.GetValue<T>(x, propertyName),
				PropertyInfoCache.GetValue<T>(y, propertyName));
		}
	}
}
