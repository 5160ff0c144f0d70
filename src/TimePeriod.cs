/*
 * Models a span of clock times that may run past midnight. Start and End are Time values, and
 * EndTimeDays counts the midnights between them. Span, Intersect and Contains(TimePeriod) compare
 * the day count before the clock time. GetDateTimePeriod anchors the period to a calendar date.
 * Serialization stores the two times as the ToString text and parses them back.
 */
using System;
using System.Runtime.Serialization;

namespace Sellario {
    [Serializable]
    public struct TimePeriod : ISerializable, IComparable<TimePeriod> {
        private Time start,end;
        private int endTimeDays;

        #region Properties
        public int EndTimeDays {
            get { return endTimeDays; }
            set { endTimeDays = value; }
        }
        public Time End {
            get { return end; }
            set { end = value; }
        }

        public Time Start {
            get { return start; }
            set { start = value; }
        }
        #endregion

        public TimePeriod(Time start, Time end) {
            this.start = start;
            this.end = end;
            this.endTimeDays = 0;
        }

        public TimePeriod(DateTime start, DateTime end) {
            this.start = new Time(start);
            this.end = new Time(end);
            // Midnights crossed; e.g. 22:00 to 02:00 the next day gives 1.
            this.endTimeDays = (end.Date - start.Date).Days;
        }

        public TimePeriod(Time start, Time end, int endTimeDays) {
            this.start = start;
            this.end = end;
            this.endTimeDays = endTimeDays;
        }

        #region Overridden
        public override string ToString() {
            return String.Format("{0} - {1}", start.ToString(), end.ToString());
        }
        public string ToShortTimePeriodString() {
            return String.Format("{0} - {1}", start.ToShortTimeString(), end.ToShortTimeString());
        }
        #endregion

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            if(info == null)
                throw new ArgumentNullException("info");

            info.AddValue("timePeriodData", this.ToString());
            info.AddValue("endTimeDays", endTimeDays);
        }

        private TimePeriod(SerializationInfo info, StreamingContext context) {
            // Splits the ToString output on " - ", so Time's text must not contain that separator
            // and must be readable by the Time(string) constructor.
            string[] times = info.GetString("timePeriodData").Split(new string[] { " - " }, StringSplitOptions.None);
            this.start = new Time(times[0]);
            this.end = new Time(times[1]);
            this.endTimeDays = info.GetInt32("endTimeDays");
        }

        #region Properties
        public TimeSpan Span {
            // Adds 24 hours to the clock difference for each counted midnight. For example, 08:00
            // to 09:00 with one day gives 1 hour plus 24, or 25 hours.
            get { return (end - start).Add(new TimeSpan(endTimeDays, 0, 0, 0)); }
        }
        #endregion

        public bool Intersects(TimePeriod value) {
            // A positive day count makes the end later than any clock time, so it overrides
            // the plain time comparison.
            return (start < value.End || value.EndTimeDays > 0) && (end > value.Start || endTimeDays > 0);
        }

        /// <summary>
        /// Takes the later start and whichever end comes first, comparing day count and then clock
        /// time. When the periods do not meet, it returns a default TimePeriod with zero days.
        /// </summary>
        public TimePeriod Intersect(TimePeriod value) {
            if (Intersects(value)) {
                Time start = this.start >= value.start ? this.start : value.Start;
                bool endsFirst = this.endTimeDays < value.EndTimeDays || (this.endTimeDays == value.EndTimeDays && this.end <= value.End);
                Time end = endsFirst ? this.end : value.End;
                int endTimeDays = endsFirst ? this.endTimeDays : value.EndTimeDays;

                return new TimePeriod(start, end, endTimeDays);
            }
            return new TimePeriod();
        }

        public bool Contains(TimePeriod period) {
            // The start is compared as a clock time only. The end counts as inside when it falls
            // on an earlier day, or on the same day and no later.
            return period.Start >= start && (period.EndTimeDays < endTimeDays || (period.EndTimeDays == endTimeDays && period.End <= end));
        }

        public bool Contains(Time time) {
            // Compares clock times only; EndTimeDays is not consulted.
            return start <= time && end >= time;
        }

        public DateTimePeriod GetDateTimePeriod(DateTime value) {
            DateTime dtStart = DateUtil.SetTime(value, this.start);
            // Both times are placed on value's date and the end is moved forward by the day count,
            // so 22:00 to 02:00 with one day ends at 02:00 the day after value.
            DateTime dtEnd = DateUtil.SetTime(value, this.end).AddDays(this.endTimeDays);

            return new DateTimePeriod(dtStart, dtEnd);
        }

        /// <summary>
        /// Orders by length alone, so periods with the same Span compare as equal wherever they
        /// start.
        /// </summary>
        public int CompareTo(TimePeriod other) {
            return Span.CompareTo(other.Span);
        }
    }
}
