using System;

namespace Sellario
{
	public static class TimeUtil
	{
		public static TimeSpan GetTimeSpan(int minutes)
		{
			return TimeSpan.FromMinutes(minutes);
		}

		/// <summary>
		/// Text stored in the database for a time ("HH:mm"); null for null.
		/// </summary>
		public static string ToString(Time? value)
		{
			return Time.ToShortTimeString(value);
		}
	}
}
