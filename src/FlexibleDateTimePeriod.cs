/*
 * Models a time window of fixed length whose start may slide anywhere from Start up to
 * FlexibleStart. Both constructors derive the end, the slide offset in whole minutes and
 * FlexibleEnd, which is the end reached when the window starts at FlexibleStart. GetFixedPeriod
 * turns a requested time into one concrete DateTimePeriod, and Intersect builds on it.
 */
using System;

namespace Sellario
{
    public struct FlexibleDateTimePeriod
    {
        DateTime start;
        DateTime flexibleStart;
        DateTime flexibleEnd;
        DateTime end;
        long minutesLength;
        /// <summary>
        /// Whole minutes from start to flexibleStart; any fraction of a minute is dropped by the
        /// cast.
        /// </summary>
        long flexibleStartMinutes;

        public long FlexibleStartMinutes
        {
            get { return flexibleStartMinutes; }
            // Setting this changes only this field; FlexibleStart and FlexibleEnd keep their
            // values.
            set { flexibleStartMinutes = value; }
        }
        
        public long MinutesLength
        {
            get { return minutesLength; }
        }
        
        public DateTime FlexibleStart
        {
            get { return flexibleStart; }
        }

        public DateTime FlexibleEnd
        {
            get { return flexibleEnd; }
        }

        public DateTime End
        {
            get { return end; }
        }

        public DateTime Start
        {
            get { return start; }
        }

        public FlexibleDateTimePeriod(DateTime start, DateTime flexibleStart, long minutesLength)
        {
            if (start > flexibleStart)
                throw new ArgumentOutOfRangeException();

            this.start = start;
            this.flexibleStart = flexibleStart;
            this.minutesLength = minutesLength;
            this.end = start.AddMinutes(minutesLength);
            this.flexibleStartMinutes = (long)(flexibleStart - start).TotalMinutes;
            // The latest window keeps the same length, so its end is shifted by the same offset:
            // start 9:00, flexibleStart 10:00, length 60 gives end 10:00 and flexibleEnd 11:00.
            this.flexibleEnd = this.end.AddMinutes(this.flexibleStartMinutes);
        }

        public FlexibleDateTimePeriod(DateTime start, DateTime flexibleStart, DateTime end)
        {
            // Only start against end is checked here, not start against flexibleStart.
            if (start > end)
                throw new ArgumentOutOfRangeException();

            this.start = start;
            this.flexibleStart = flexibleStart;
            this.minutesLength = (long)(end - start).TotalMinutes;
            this.end = end;
            this.flexibleStartMinutes = (long)(flexibleStart - start).TotalMinutes;
            this.flexibleEnd = end.AddMinutes(this.flexibleStartMinutes);
        }

        /// <summary>
        /// A time at or before start gives the earliest window, a time inside the slide range
        /// starts the window there (9:30 gives 9:30 to 10:30 in the example above), and any later
        /// time gives the latest window.
        /// </summary>
        public DateTimePeriod GetFixedPeriod(DateTime value)
        {
            if (value <= this.start)
                return new DateTimePeriod(this.start, this.end);
            if (value < this.flexibleStart)
                return new DateTimePeriod(value, value.AddMinutes(this.minutesLength));
            else
                return new DateTimePeriod(this.flexibleStart, this.flexibleEnd);
        }

        public DateTimePeriod Intersect(DateTimePeriod value)
        {
            // The window is fixed at the start of the given period before intersecting.
            return this.GetFixedPeriod(value.Start).Intersect(value);
        }

        public override string ToString()
        {
            return string.Format("{0} (Flexible until {1}) - {2}", this.start.ToString(), this.flexibleStart.ToString(), this.end.ToString());
        }
    }
}
