/*
 * Time of day made of hour, minute, second and millisecond, checked by AssertValid in every public
 * constructor. Values come from integers, from colon-separated text through Parse, or from the
 * time part of a DateTime. Equality and all relational operators go through CompareTo, which
 * orders part by part. AddMinutes wraps around midnight instead of failing, and the + and -
 * operators build a TimeSpan from whole minutes only. Serialization stores the ToString text and
 * rebuilds the value through the string constructor.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;

namespace Sellario {
    [Serializable]
    public struct Time : IComparable, ISerializable, IFormattable {
        public const char TIME_SEPARATOR_TOKEN = ':';
        public const int HOUR_MINUTES = 60;
        public const int DAY_HOURS = 24;

        private int hour;
        private int minute;
        private int second;
        private int milliSecond;

        /// <summary>
        /// The parameterless struct value, 00:00:00.000, which is also what TryParse returns on
        /// failure.
        /// </summary>
        public static Time MinValue { get { return new Time(); } }
        public static Time MaxValue { get { return new Time(23, 59, 59, 59); } }

        public static Time Now { get { return new Time(DateTime.Now); } }

        /// <summary>
        /// Passes DateTime's default value and this time to DateUtil.SetTime.
        /// </summary>
        public DateTime DateTime { get { return DateUtil.SetTime(new DateTime(), this); } }

        public int Hour { get { return hour; } }
        public int Minute { get { return minute; } }
        public int Second { get { return second; } }
        public int MilliSecond { get { return milliSecond; } }

        /// <summary>
        /// Whole minutes since midnight, ignoring seconds and milliseconds; for 13:45:30 it is 13 *
        /// 60 + 45 = 825.
        /// </summary>
        public int Minutes { get { return hour * HOUR_MINUTES + minute; } }

        public Time(int hour, int minute) : this(hour, minute, 0, 0) { }
        public Time(int hour, int minute, int second) : this(hour, minute, second, 0) { }
        
        /// <summary>
        /// AssertValid checks every part, and an out-of-range value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Time(int hour, int minute, int second, int milliSecond) {
            this.hour = hour;
            this.minute = minute;
            this.second = second;
            this.milliSecond = milliSecond;

            AssertValid(this.hour, this.minute, this.second, this.milliSecond);
        }

        /// <summary>
        /// Accepts "H:m" or "H:m:s" text; bad text surfaces as ArgumentException from Parse.
        /// </summary>
        public Time(string timeData) {
            Time value = Parse(timeData);
            hour = value.Hour;
            minute = value.Minute;
            second = value.Second;
            milliSecond = value.MilliSecond;
            AssertValid(hour, minute, second, milliSecond);
        }

        /// <summary>
        /// Takes only the time of day from the DateTime and drops the date.
        /// </summary>
        public Time(DateTime value) {
            hour = value.Hour;
            minute = value.Minute;
            second = value.Second;
            milliSecond = value.Millisecond;
            AssertValid(hour, minute, second, milliSecond);
        }

        /// <summary>
        /// Splits on ':' and accepts two or three parts, leaving milliseconds at zero. Example:
        /// "8:05" gives 08:05:00 and "8:05:30" gives 08:05:30. Any failure is rethrown as an
        /// ArgumentException wrapping the original, whether it is a missing minute part (index
        /// error), non-numeric text, too many parts or an out-of-range value.
        /// </summary>
        private static Time Parse(string value) {
            try {
                string[] split= value.Split(new char[] { TIME_SEPARATOR_TOKEN });
                int hour = Int32.Parse(split[0]);
                int minute = Int32.Parse(split[1]);
                Time result;
                if (split.Length == 2) {
                    result = new Time(hour, minute);
                }
                else if (split.Length == 3) {
                    result = new Time(hour, minute, Int32.Parse(split[2]));
                }
                else {
                    throw new ArgumentException("Wrong time format");
                }
                return result;
            }
            catch (Exception exception) {
                throw new ArgumentException("Invalid value: " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Hours are checked directly against DAY_HOURS, giving 0 to 23. Minute, second and
        /// millisecond go through Numeric.Between with upper bounds 59, 59 and 999.
        /// </summary>
        private static void AssertValid(int hour, int minute, int second, int milliSecond) {
            if ((hour < 0) || (hour >= DAY_HOURS)) {
                throw new ArgumentOutOfRangeException();
            }
            if (!Numeric.Between(minute, 0, 59)) {
                throw new ArgumentOutOfRangeException();
            }
            if (!Numeric.Between(second, 0, 59)) {
                throw new ArgumentOutOfRangeException();
            }
            if (!Numeric.Between(milliSecond, 0, 999)) {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// A DateTime is compared by its time of day only. Any other non-Time object falls back to
        /// comparing ToString text.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is DateTime) {
                return CompareToTime(new Time((DateTime)obj));
            }
            else if (obj is Time) {
                return CompareToTime((Time)obj);
            }
            else {
                return this.ToString().CompareTo(obj.ToString());
            }
        }

        /// <summary>
        /// Orders by hour, then minute, then second, then millisecond. The result is the comparison
        /// of the first part that differs.
        /// </summary>
        private int CompareToTime(Time time) {
            if (this.hour != time.hour) {
                return this.hour.CompareTo(time.hour);
            }
            else if (this.minute != time.minute) {
                return this.minute.CompareTo(time.minute);
            }
            else if (this.second != time.second) {
                return this.second.CompareTo(time.second);
            }
            else if (this.milliSecond != time.milliSecond) {
                return this.milliSecond.CompareTo(time.milliSecond);
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// Formats as two-digit HH:mm:ss, e.g. 08:05:30. Milliseconds are not written, and this
        /// text is what serialization stores.
        /// </summary>
        public override string ToString() {
            return string.Format("{0}{1}{2}{3}{4}", hour.ToString("00"), TIME_SEPARATOR_TOKEN, minute.ToString("00"), TIME_SEPARATOR_TOKEN, second.ToString("00"));
        }

        /// <summary>
        /// Only the exact pattern "HH:mm" is supported; any other pattern throws ArgumentException.
        /// </summary>
        public string ToString(string format) {
            if (format == "HH:mm") {
                return this.ToShortTimeString();
            }
            else {
                throw new ArgumentException("Invalid format");
            }
        }

        public string ToShortTimeString() {
            return string.Format("{0}{1}{2}", hour.ToString("00"), TIME_SEPARATOR_TOKEN, minute.ToString("00"));
        }

        /// <summary>
        /// Equal when CompareTo finds all four parts the same. Non-Time objects, including
        /// DateTime, are never equal.
        /// </summary>
        public override bool Equals(object obj) {
            return (obj is Time) && (this == (Time)obj);
        }

        public override int GetHashCode() {
            return hour * 600000 + minute * 60000 + second * 1000 + milliSecond;
        }

        /// <summary>
        /// The fraction of an hour is turned into minutes and truncated toward zero, e.g. 1.5 adds
        /// 90 minutes and 0.01 adds 0.
        /// </summary>
        public Time AddHours(double value) {
            return AddMinutes((int)(value * 60));
        }

        /// <summary>
        /// Wraps around midnight in both directions and keeps seconds and milliseconds. Example:
        /// 23:50 plus 20 gives minute 70, which becomes 10 with one extra hour, and hour 24 becomes
        /// 0, so 00:10. For 00:10 minus 20, integer division gives deltaHour 0 and deltaMinute -20.
        /// Then newMinute -10 becomes 50 with deltaHour -1, and hour -1 becomes 23, so 23:50.
        /// </summary>
        public Time AddMinutes(int minutes) {
            int deltaHour = minutes / HOUR_MINUTES;
            int deltaMinute = minutes % HOUR_MINUTES;
            int newMinute = this.minute + deltaMinute;
            if (newMinute >= HOUR_MINUTES) {
                newMinute %= HOUR_MINUTES;
                deltaHour++;
            }
            else if (newMinute < 0) {
                newMinute = HOUR_MINUTES + newMinute % HOUR_MINUTES;
                deltaHour--;
            }
            int newHour = this.hour + deltaHour;
            if (newHour >= DAY_HOURS) {
                newHour %= DAY_HOURS;
            }
            else if (newHour < 0) {
                // The outer modulo turns an exact multiple of 24, such as -24, into 0 rather than
                // 24.
                newHour = (DAY_HOURS + newHour % DAY_HOURS) % DAY_HOURS; 
            }
            return new Time(newHour, newMinute, second, milliSecond);
        }

        public Time Clone() {
            return new Time(this.hour, this.minute, this.second, this.milliSecond);
        }


        #region operators
        /// <summary>
        /// Every comparison operator delegates to CompareTo, so the right-hand Time is boxed as
        /// object on each call.
        /// </summary>
        public static bool operator ==(Time time1, Time time2) {
            return time1.CompareTo(time2) == 0;
        }

        public static bool operator !=(Time time1, Time time2) {
            return time1.CompareTo(time2) != 0;
        }

        public static bool operator >=(Time time1, Time time2) {
            return time1.CompareTo(time2) >= 0;
        }

        public static bool operator <=(Time time1, Time time2) {
            return time1.CompareTo(time2) <= 0;
        }

        public static bool operator >(Time time1, Time time2) {
            return time1.CompareTo(time2) > 0;
        }

        public static bool operator <(Time time1, Time time2) {
            return time1.CompareTo(time2) < 0;
        }

        /// <summary>
        /// Mixed operators compare against the DateTime's time of day only.
        /// </summary>
        public static bool operator >=(Time time, DateTime date) {
            return time.CompareTo(date) >= 0;
        }

        public static bool operator <=(Time time, DateTime date) {
            return time.CompareTo(date) <= 0;
        }

        public static bool operator <(Time time, DateTime date) {
            return time.CompareTo(date) < 0;
        }

        public static bool operator >(Time time, DateTime date) {
            return time.CompareTo(date) > 0;
        }

        /// <summary>
        /// With the DateTime on the left, the result of time.CompareTo is read reversed, so date
        /// &lt; time holds when time is later.
        /// </summary>
        public static bool operator <(DateTime date, Time time) {
            return time.CompareTo(date) > 0;
        }

        public static bool operator >(DateTime date, Time time) {
            return time.CompareTo(date) < 0;
        }

        /// <summary>
        /// Both + and - work on Minutes, so seconds and milliseconds are dropped. For example,
        /// 10:30 - 08:45:59 is computed as 630 - 525 = 105 minutes before being passed to
        /// TimeUtil.GetTimeSpan.
        /// </summary>
        public static TimeSpan operator +(Time time1, Time time2) {
            return TimeUtil.GetTimeSpan(time1.Minutes + time2.Minutes);
        }

        public static TimeSpan operator -(Time time1, Time time2) {
            return TimeUtil.GetTimeSpan(time1.Minutes - time2.Minutes);
        }

        /// <summary>
        /// The DateTime is reduced to its time of day before the minute arithmetic.
        /// </summary>
        public static TimeSpan operator +(Time time1, DateTime dateTime) {
            Time time2 = new Time(dateTime);
            return TimeUtil.GetTimeSpan(time1.Minutes + time2.Minutes);
        }

        public static TimeSpan operator -(Time time1, DateTime dateTime) {
            Time time2 = new Time(dateTime);
            return TimeUtil.GetTimeSpan(time1.Minutes - time2.Minutes);
        }

        #endregion

        #region ISerializable Members

		/// <summary>
		/// Stores only the ToString text under "timeData", which holds hours, minutes and seconds.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("timeData", this.ToString());
		}

		/// <summary>
		/// Rebuilds the value through the string constructor, which runs Parse on the stored text.
		/// </summary>
		private Time(SerializationInfo info, StreamingContext context) : this(info.GetString("timeData")) { }

		#endregion
        #region TryParse

        /// <summary>
        /// RegExUtil.IsTime screens the text first. If it rejects the text or Parse throws, time is
        /// set to 00:00:00.000 and false is returned, so no exception escapes.
        /// </summary>
        public static bool TryParse(string value, out Time time) {
            if (RegExUtil.IsTime(value)) {
                try {
                    time = Parse(value);
                    return true;
                }
                catch {
                    time = new Time();
                    return false;
                }
            }
            else {
                time = new Time();
                return false;
            }
        }

        #endregion
        /// <summary>
        /// Returns null for a null value, otherwise the HH:mm text.
        /// </summary>
        public static string ToShortTimeString(Time? time) {
            if (time == null) { return null; }
            return time.Value.ToShortTimeString();
        }
        #region IFormattable Members

        /// <summary>
        /// The provider is ignored. A null format gives the default HH:mm:ss text, and any other
        /// format goes to ToString(format), which throws unless it is "HH:mm".
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider) {
            if (format == null) { return ToString(); }
            return ToString(format);
        }

        #endregion
    }
}
