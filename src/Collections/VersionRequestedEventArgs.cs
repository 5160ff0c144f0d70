using System;

namespace Sellario.Collections
{
	/// <summary>
	/// Data of the VersionCache.VersionRequested event: the handler sets Item and the Period it is
	/// valid for, and may change Date.
	/// </summary>
	public sealed class VersionRequestedEventArgs<T> : EventArgs
	{
		private T item;
		private DateTimePeriod period;
		private DateTime date;

		public VersionRequestedEventArgs(DateTime date)
		{
			this.date = date;
		}

		public T Item
		{
			get { return item; }
			set { item = value; }
		}

		public DateTimePeriod Period
		{
			get { return period; }
			set { period = value; }
		}

		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}
	}
}
