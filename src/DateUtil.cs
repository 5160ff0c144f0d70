/*
 * Builds day, week, month and year ranges, and new date values, by copying fields of a DateTime or
 * the Date type into new instances. It also maps weekdays to indexes counted from the current
 * culture's first day of week. Month lengths come from the invariant culture's calendar, while
 * weekday indexes and names follow the current culture, so week periods shift with the user's
 * locale. Day ends are stamped 23:59:59 with 59 milliseconds, and the Between checks include both
 * ends.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Imaging;

namespace Sellario
{
	public static class DateUtil
	{
		/// <summary>
		/// 24 hours times 60 minutes; GetMinuteOfDay returns 0 to 1439, always below this.
		/// </summary>
		public const int DayMinutes = 1440;
		
		/// <summary>
		/// Seconds and smaller units are dropped: 13:45:50 gives 13*60 + 45 = 825.
		/// </summary>
		public static int GetMinuteOfDay(DateTime date)
		{
			return (date.Hour * 60) + date.Minute;
		}

        /// <summary>
        /// Midnight of the given Date as a DateTime; the DateTime constructor throws if the Date's
        /// fields form no valid day.
        /// </summary>
        public static DateTime GetDateTime(Date date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
        }

        public static DatePeriod GetDayDatePeriod(Date value)
        {
            return new DatePeriod(value, value);
        }

        /// <summary>
        /// Runs from 00:00:00.000 to 23:59:59.059 of value's day; the time part of value is
        /// ignored.
        /// </summary>
        public static DateTimePeriod GetDayDateTimePeriod(DateTime value)
        {
            DateTime start = GetFirstHourDate(value);
            DateTime end = GetLastHourDate(value);
            return new DateTimePeriod(start, end);
        }

        public static DateTimePeriod GetDayDateTimePeriod(Date value)
        {
            DateTime start = GetFirstHourDate(value.GetDateTime());
            DateTime end = GetLastHourDate(value.GetDateTime());
            return new DateTimePeriod(start, end);
        }

        /// <summary>
        /// SetDay keeps value's time before the first- and last-hour helpers reset it, so any day
        /// in a leap-year February gives the 1st at 00:00 through the 29th at 23:59:59.059.
        /// </summary>
        public static DateTimePeriod GetMonthDateTimePeriod(DateTime value)
        {
            return new DateTimePeriod(GetFirstHourDate(SetDay(value, 1)), GetLastHourDate(SetDay(value, GetDaysInMonth(value))));
        }

        /// <summary>
        /// Steps back by the day's index from the culture's first weekday, then forward 6 days:
        /// with Monday first, a Thursday has index 3, so the week runs from the Monday three days
        /// earlier to the Sunday after.
        /// </summary>
        public static DatePeriod GetWeekDatePeriod(Date value)
        {
            int dayOfWeekIndex = GetDayOfWeek(value);
            Date start = value.AddDays(dayOfWeekIndex * -1);
            Date end = start.AddDays(6);
            return new DatePeriod(start, end);
        }

        /// <summary>
        /// Both ends keep value's month and year; the end day is that month's length from the
        /// invariant calendar.
        /// </summary>
        public static DatePeriod GetMonthDatePeriod(Date value)
        {
            return new DatePeriod(SetDay(value, 1), SetDay(value, GetDaysInMonth(value)));
        }

        public static DatePeriod GetMonthDatePeriod(DateTime value)
        {
            return new DatePeriod(SetDay(value, 1), SetDay(value, GetDaysInMonth(value)));
        }

        /// <summary>
        /// Only value's year is used; the month and day are ignored.
        /// </summary>
        public static DatePeriod GetYearDatePeriod(Date value)
        {
            Date start = new Date(1, 1, value.Year);
            Date end = new Date(GetDaysInMonth(new Date(1, 12, value.Year)), 12, value.Year);
            return new DatePeriod(start, end);
        }

        public static DatePeriod GetYearDatePeriod(DateTime value)
        {
            Date start = new Date(1, 1, value.Year);
            Date end = new Date(GetDaysInMonth(new Date(1, 12, value.Year)), 12, value.Year);
            return new DatePeriod(start, end);
        }

        /// <summary>
        /// Starts at midnight on 1 January; only value's year is read.
        /// </summary>
        public static DateTimePeriod GetYearDateTimePeriod(DateTime value)
        {
            DateTime start = new DateTime(value.Year, 1, 1);
            // December always has 31 days, so the end is the last hour of 31 December.
            DateTime end = GetLastHourDate(new DateTime(value.Year, 12, GetDaysInMonth(new Date(1, 12, value.Year))));
            return new DateTimePeriod(start, end);
        }

        /// <summary>
        /// Goes through the Calendar property, so lengths follow the invariant culture's Gregorian
        /// calendar whatever the user's locale; a month outside 1 to 12 throws.
        /// </summary>
        public static int GetDaysInMonth(int year, int month)
        {
            return Calendar.GetDaysInMonth(year, month);
        }

        public static int GetDaysInMonth(DateTime value)
        {
            return Calendar.GetDaysInMonth(value.Year, value.Month);
        }

        public static int GetDaysInMonth(Date value)
        {
            return Calendar.GetDaysInMonth(value.Year, value.Month);
        }

        public static Calendar Calendar
        {
            get
            {
                return CultureInfo.InvariantCulture.Calendar;
            }
        }

        /// <summary>
        /// Takes the date from date and every time field, down to milliseconds, from time; DateTime
        /// throws if any is out of range.
        /// </summary>
        public static DateTime GetDateTime(Date date, Time time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.MilliSecond);
        }

        /// <summary>
        /// Inclusive at both ends; if start is later than end, no value qualifies.
        /// </summary>
        public static bool Between(DateTime value, DateTime start, DateTime end)
        {
            return value >= start && value <= end;
        }

        public static bool Between(Date value, Date start, Date end)
        {
            return value >= start && value <= end;
        }

        /// <summary>
        /// Takes the day counted from the culture's first day of week, as GetDayOfWeek gives it,
        /// and shifts to DayOfWeek, where Sunday is 0: with Monday first, 6 becomes 0, 2 becomes 3.
        /// </summary>
        public static string GetAbbreviatedDayOfWeekName(int day)
        {
            // With Monday (1) first, day 0 maps back to Monday itself and day 6 wraps to Sunday
            // (0).
            day = (day + (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7;
            return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName((DayOfWeek)day);
        }

        /// <summary>
        /// Names follow the current culture, unlike month lengths, which use the invariant
        /// calendar.
        /// </summary>
        public static string GetMonthName(int month)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
        }

        public static string GetAbbreviatedMonthName(int month)
        {
            return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(month);
        }

        public static int GetDayOfWeek(DateTime date)
        {
            return GetDayOfWeek(date.DayOfWeek);
        }

        public static int GetDayOfWeek(Date date)
        {
            return GetDayOfWeek(date.DayOfWeek);
        }

        /// <summary>
        /// Subtracts the culture's first weekday and wraps negatives by adding 7: with Monday (1)
        /// first, Sunday (0) gives -1 and then 6, so any DayOfWeek value yields 0 to 6.
        /// </summary>
        public static int GetDayOfWeek(DayOfWeek dateTimeDayOfWeek)
        {
            int first = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            int value = (int)dateTimeDayOfWeek - first;
            if (value < 0) value = 7 + value;
            return value;
        }

        /// <summary>
        /// Year*365 plus day of year ignores leap days, so it is not a true day count: after a leap
        /// year Y, 31 December gives Y*365+366 and the next 1 January gives (Y+1)*365+1, the same
        /// number.
        /// </summary>
        public static long GetTotalDays(DateTime value)
        {
            return value.Year * 365 + value.DayOfYear;
        }

        /// <summary>
        /// baseDate's own time is dropped and the milliseconds are set to 0.
        /// </summary>
        public static DateTime GetDate(DateTime baseDate, int hour, int min, int sec)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day, hour, min, sec, 0);
        }

        public static DateTime GetFirstHourDate(DateTime baseDate)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                0, 0, 0, 0);
        }

        public static DateTime GetFirstHourDate(Date baseDate)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                0, 0, 0, 0);
        }

        /// <summary>
        /// Minutes, seconds and milliseconds are reset to zero.
        /// </summary>
        public static DateTime SetHour(DateTime baseDate, int hour)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                hour, 0, 0, 0);
        }

        public static DateTime SetTime(DateTime baseDate, Time time)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                time.Hour, time.Minute, time.Second, time.MilliSecond);
        }

        /// <summary>
        /// Date takes day, month and year in that order, as in new Date(1, 1, year) above.
        /// </summary>
        public static Date SetDay(Date baseDate, int day)
        {
            return new Date(day, baseDate.Month, baseDate.Year);
        }

        /// <summary>
        /// Keeps the time of day; the DateTime constructor throws for a day the month lacks, such
        /// as 31 in April.
        /// </summary>
        public static DateTime SetDay(DateTime baseDate, int day)
        {
            return new DateTime(baseDate.Year, baseDate.Month, day,
                baseDate.Hour, baseDate.Minute, baseDate.Second, baseDate.Millisecond);
        }

        public static Date SetMonth(Date baseDate, int month)
        {
            return new Date(baseDate.Day, month, baseDate.Year);
        }

        /// <summary>
        /// Keeps the day, so moving a 31st into a 30-day month throws.
        /// </summary>
        public static DateTime SetMonth(DateTime baseDate, int month)
        {
            return new DateTime(baseDate.Year, month, baseDate.Day,
                baseDate.Hour, baseDate.Minute, baseDate.Second, baseDate.Millisecond);
        }

        public static DateTime SetYear(DateTime baseDate, int year)
        {
            return new DateTime(year, baseDate.Month, baseDate.Day,
                baseDate.Hour, baseDate.Minute, baseDate.Second, baseDate.Millisecond);
        }

        /// <summary>
        /// Local midnight of the current day.
        /// </summary>
        public static DateTime TodayFirstHour
        {
            get
            {
                DateTime baseDate = DateTime.Now;
                return new DateTime(baseDate.Year, DateTime.Now.Month, DateTime.Now.Day,
                    0, 0, 0, 0);
            }
        }
        
        /// <summary>
        /// Ends at 23:59:59 plus 59 milliseconds, matching GetLastHourDate.
        /// </summary>
        public static DateTime TodayLastHour
        {
            get
            {
                DateTime baseDate = DateTime.Now;
                return new DateTime(baseDate.Year, DateTime.Now.Month, DateTime.Now.Day,
                    23, 59, 59, 59);
            }
        }
        
        /// <summary>
        /// The 59 in the last place is milliseconds, so the end is 23:59:59.059; every day end in
        /// this class uses it.
        /// </summary>
        public static DateTime GetLastHourDate(DateTime baseDate)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                23, 59, 59, 59);
        }

        public static DateTime GetLastHourDate(Date baseDate)
        {
            return new DateTime(baseDate.Year, baseDate.Month, baseDate.Day,
                23, 59, 59, 59);
            
        }

        /// <summary>
        /// Compares the calendar day only, by year and day of year; times are ignored.
        /// </summary>
        public static bool EqualDates(DateTime a, DateTime b)
        {
            return a.Year == b.Year && a.DayOfYear == b.DayOfYear;
        }

        /// <summary>
        /// Compares time of day down to the millisecond; the date and any ticks below a millisecond
        /// are ignored.
        /// </summary>
        public static bool EqualTimes(DateTime a, DateTime b)
        {
            return
                a.Hour == b.Hour &&
                a.Minute == b.Minute &&
                a.Second == b.Second &&
                a.Millisecond == b.Millisecond;
        }

        /// <summary>
        /// Orders by year, then by day of year, returning the CompareTo sign; time of day has no
        /// effect.
        /// </summary>
        public static int CompareDay(DateTime a, DateTime b)
        {
            int result;
            result = a.Year.CompareTo(b.Year);
            if (result != 0) return result;
            return a.DayOfYear.CompareTo(b.DayOfYear);
        }
	}
}
