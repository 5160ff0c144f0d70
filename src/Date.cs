/*
 * A value type holding a calendar date as separate day, month and year fields, plus a DateTime
 * copy used for arithmetic, day of week, ticks and formatting. Every constructor fills both
 * representations. The Add methods delegate to DateTime and wrap the result in a new Date.
 * Comparison, equality and the operators read only the day, month and year fields, so any time of
 * day kept in internalDateTime is ignored there. Ticks, TotalDays, GetHashCode and the format
 * overloads read internalDateTime instead.
 */
using System;

namespace Sellario
{
	/// <summary>
	/// Basic date structure
	/// representa solo una fecha.
	/// </summary>
	[Serializable()]
	public struct Date: IComparable, IComparable<Date>, IFormattable
	{
		#region Campos
		/// <summary>
		/// The day, month and year fields are what CompareToDate and ToString read; the public
		/// properties substitute 1 for a zero value, but those two read the raw fields directly.
		/// </summary>
		private int day;
		private int month;
		private int year;
		/// <summary>
		/// May carry a time of day when built from a DateTime or from ticks; only Ticks, TotalDays,
		/// GetHashCode and the format methods see it.
		/// </summary>
		private DateTime internalDateTime;
		#endregion Campos

		#region static
		public static Date Now
		{
			get { return new Date(DateTime.Now); }
		}
		#endregion static

		#region Propiedades
		public int Year
		{
			get
			{
				if (year == 0)
				{
					// Si year es 0, es por que se creo con un constructor por defecto
					// Ponerle el valor por defecto
					year = 1;
				}
				return year;
			}
		}
		public int Month
		{
			get
			{
				if (month == 0)
				{
					// Si month es 0, es por que se creo con un constructor por defecto
					// Ponerle el valor por defecto
					month = 1;
				}
				return month;
			}
		}
		public int Day
		{
			get
			{
				if (day == 0)
				{
					// Si day es 0, es por que se creo con un constructor por defecto
					// Ponerle el valor por defecto
					day = 1;
				}
				return day;
			}
		}
		#endregion Propiedades


		#region Constructores
		public Date(int day, int month, int year)
		{
			// Validation runs before any field is set, so an impossible date such as (31, 2, 2021)
			// throws without producing a value.
			AssertValid(day, month, year);

			this.day = day;
			this.month = month;
			this.year = year;

			// Built from validated parts, so this DateTime is always at midnight.
			this.internalDateTime = new DateTime(this.year, this.month, this.day);
		}


		public Date(DateTime dateTime)
		{
			day = dateTime.Day;
			month = dateTime.Month;
			year = dateTime.Year;
			// The whole DateTime is kept, time included, so Ticks can differ between two Dates
			// that compare equal.
			internalDateTime = dateTime;
		}

		public Date(long ticks)
		{
			// Calcular el internalDateTime
			internalDateTime = new DateTime(ticks);
			// The fields are derived from the DateTime after it is built from ticks, so both
			// representations agree.
			day = internalDateTime.Day;
			month = internalDateTime.Month;
			year = internalDateTime.Year;
		}
		#endregion Constructores

		#region operations
		/// <summary>
		/// Crear el date resultado de sumar los dias al date que se invoca
		/// </summary>
		/// <param name="value">N de dias a sumar</param>
		/// <returns></returns>
		public Date AddDays(double value)
		{
			// A fractional value is allowed; AddDays(1.5) from midnight yields the next day at
			// 12:00 inside internalDateTime, while the visible fields move one day.
			DateTime dt = this.internalDateTime.AddDays(value);
			return new Date(dt);
		}

		public Date AddWeeks(int value)
		{
			// The week count becomes a day count: AddWeeks(2) adds 14 days.
			DateTime dt = this.internalDateTime.AddDays(value * 7);
			return new Date(dt);
		}

		public Date AddMonths(int value)
		{
			// DateTime clamps to the month's last day: 31-1-2021 plus one month gives 28-2-2021.
			DateTime dt = this.internalDateTime.AddMonths(value);
			return new Date(dt);
		}
		
		public Date AddYears(int value)
		{
			// A leap day clamps in the same way: 29-2-2020 plus one year gives 28-2-2021.
			DateTime dt = this.internalDateTime.AddYears(value);
			return new Date(dt);
		}

		public static Date FromTotalDays(long totalDays)
		{
			// 864000000000 is the number of DateTime ticks in one day (10,000,000 per second times
			// 86,400), so FromTotalDays(0) is 1-1-1 and FromTotalDays(1) is 2-1-1.
			return new Date(totalDays * 864000000000L);
		}
		#endregion operations

		#region conversion
		public DateTime GetDateTime()
		{
			return DateUtil.GetDateTime(this);
		}
		#endregion conversion

		#region Informacion
		public long TotalDays
		{
			get
			{
				// Integer division drops any time of day, so this is the inverse of FromTotalDays
				// for midnight values.
				return internalDateTime.Ticks / 864000000000L;
			}
		}

		public DayOfWeek DayOfWeek
		{
			get { return this.internalDateTime.DayOfWeek; }
		}
		public int DayOfYear
		{
			get { return this.internalDateTime.DayOfYear; }
		}
		#endregion Informacion

		#region Utils

		private static void AssertValid(int day, int month, int year)
		{
			try
			{
				// A DateTime is built only to let its constructor reject out-of-range parts.
				DateTime dt = new DateTime(year, month, day);
			}
			catch (ArgumentOutOfRangeException)
			{
				// Argumentos invalidos
				throw new ArgumentOutOfRangeException();
			}
		}
		#endregion Utils

		#region IComparable

		/// <summary>
		/// Comparar fechas ...
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		private int CompareToDate(Date date)
		{
			int result;
			// Compares year first, then month, then day. For 5-3-2020 against 1-4-2020 the years
			// match, and month 3 against 4 returns a negative result.
			if (year != date.year)
			{
				result = year.CompareTo(date.year);
				return result;
			}
			if (month != date.month)
			{
				result = month.CompareTo(date.month);
				return result;
			}
			if (day != date.day)
			{
				result = day.CompareTo(date.day);
				return result;
			}
			return 0;
		}

		public override bool Equals(object obj)
		{
			// A boxed DateTime is not a Date, so Equals returns false for it even though
			// CompareTo(object) accepts DateTime.
			return ( obj is Date && (this == (Date) obj));
		}
		public long Ticks
		{
			get
			{
				return internalDateTime.Ticks;
			}
		}

		public override int GetHashCode()
		{
			// Uses the day number, so two Dates on the same day hash alike whatever time they
			// carry, consistent with ==.
			return (int) (Ticks / 864000000000L);
		}

		public override string ToString()
		{
			// Unpadded day-month-year, e.g. "5-3-2020"; a default instance prints zeros because
			// the raw fields are read.
			return String.Format("{0}-{1}-{2}", day.ToString(), month.ToString(), year.ToString());
		}
		
		public string ToLongString()
		{
			// The long date pattern comes from the current culture.
			return internalDateTime.ToLongDateString();
		}

		#region Comparation Operators

		public static bool operator ==(Date date1, Date date2)
		{
			return date1.CompareTo(date2) == 0;
		}
		public static bool operator !=(Date date1, Date date2)
		{
			return !(date1.CompareTo(date2) == 0);
		}
		public static bool operator >=(Date date1, Date date2)
		{
			return date1.CompareTo(date2) >= 0;
		}
		public static bool operator <=(Date date1, Date date2)
		{
			return date1.CompareTo(date2) <= 0;
		}
		public static bool operator >(Date date1, Date date2)
		{
			return date1.CompareTo(date2) > 0;
		}
		public static bool operator <(Date date1, Date date2)
		{
			return date1.CompareTo(date2) < 0;
		}

		// Operadores de comparacion entre Date y DateTime

		public static bool operator >=(Date date, DateTime dateTime)
		{
			// The DateTime is boxed and converted through CompareTo(object), so its time of day is
			// ignored. No == or != overload exists for mixed operands.
			return date.CompareTo(dateTime) >= 0;
		}
		public static bool operator <=(Date date, DateTime dateTime)
		{
			return date.CompareTo(dateTime) <= 0;
		}
		public static bool operator <(Date date, DateTime dateTime)
		{
			return date.CompareTo(dateTime) < 0;
		}
		public static bool operator >(Date date, DateTime dateTime)
		{
			return date.CompareTo(dateTime) > 0;
		}
		#endregion Comparation operators


		#region IComparable interface

		public int CompareTo(object obj)
		{
			if (obj is Date)
			{
				return CompareToDate((Date)obj);
			}
			if (obj is DateTime)
			{
				Date date = new Date((DateTime)obj);
				return CompareToDate(date);
			}
			// Any type other than Date or DateTime throws a plain Exception naming the type.
			throw new Exception("Can not compare with type " + obj.GetType().Name);
		}
		public int CompareTo(Date other)
		{
			return CompareToDate(other);
		}
		#endregion IComparable

		#endregion

		#region IFormattable interface

		public string ToString(string format)
		{
			// The format applies to internalDateTime, so a pattern that asks for hours can show a
			// time kept from the source DateTime.
			return this.internalDateTime.ToString(format);
		}

		public string ToString(string format, IFormatProvider formatProvider)
		{
			return this.internalDateTime.ToString(format, formatProvider);
		}

		#endregion

	}
}
