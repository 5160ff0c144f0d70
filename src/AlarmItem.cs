using System;

namespace Sellario
{
    /// <summary>
    /// Represents an alarm item in the alarm system.
    /// </summary>
    public sealed class AlarmItem
    {
        private Time time;
        private DateTime lastElapsed;
        private object tag;

        /// <summary>
        /// Gets or sets a user-defined object that contains additional information about the alarm.
        /// </summary>
        /// <value>User-defined information associated with the alarm. The default value is null.</value>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Gets the last elapsed time of the alarm.
        /// </summary>
        public DateTime LastElapsed
        {
            get { return lastElapsed; }
            // Only code in this assembly can set this, so callers outside it can read when the
            // alarm last fired but cannot reset it.
            internal set { lastElapsed = value; }
        }

        /// <summary>
        /// Gets or sets the time of the alarm.
        /// </summary>
        public Time Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// Initializes a new alarm.
        /// </summary>
        /// <param name="hour">The hour of the alarm.</param>
        /// <param name="minute">The minute of the alarm.</param>
        public AlarmItem(int hour, int minute)
        {
            // LastElapsed keeps its default DateTime value until something in this assembly sets
            // it.
            time = new Time(hour, minute);
        }

        /// <summary>
        /// Keeps the given Time as is; unlike the hour and minute constructor, no new Time is built
        /// here.
        /// </summary>
        public AlarmItem(Time time)
        {
            this.time = time;
        }
    }
}
