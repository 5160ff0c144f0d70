/*
 * Marker with no data, allowed at most once on a property.
 */
using System;

namespace Sellario.DatabaseApp
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
	public class PrintableAttribute : Attribute
	{
		public PrintableAttribute()
		{
		}
	}
}
