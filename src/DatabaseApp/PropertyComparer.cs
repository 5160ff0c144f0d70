/*
 * Sorts items by one PropertyDescriptor in either direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Compares two items by the value of one property; nulls come first. Without a property all
    /// items compare equal.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private PropertyDescriptor property;
        private ListSortDirection direction;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        public int Compare(T x, T y)
        {
            if (property == null)
            {
                return 0;
            }
            object xValue = property.GetValue(x);
            object yValue = property.GetValue(y);
            int result;
            if (xValue == null)
            {
                result = yValue == null ? 0 : -1;
            }
            else if (yValue == null)
            {
                result = 1;
            }
            else
            {
                // Relies on IComparable of the values, so property types that do not implement it
                // make the comparison throw.
                result = Comparer<object>.Default.Compare(xValue, yValue);
            }
            // Descending negates every result, so nulls sort last. For example, a null x against
            // "a" gives -1 ascending and 1 descending.
            return direction == ListSortDirection.Descending ? -result : result;
        }
    }
}
