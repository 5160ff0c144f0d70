/*
 * Timer that, on each Elapsed tick, raises AlarmElapsed once for each stored alarm whose time of
 * day has just passed. Alarms go into Items through AddAlarm. The Elapsed handler picks the due
 * items under a lock and stamps each one's LastElapsed. The window checked at a tick runs from the
 * previous tick's time, kept in lastElapsed, up to now.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Sellario.Net;

namespace Sellario
{
    public sealed class AlarmTimer : Timer
    {
        #region Events

        #region AlarmElapsed
        /// <summary>
        /// Raised from the Elapsed handler once per due alarm, with that alarm as the argument.
        /// </summary>
        public event EventHandler<EventArgs<AlarmItem>> AlarmElapsed;
        #endregion

        #endregion

        #region public properties

        #region Items

        List<AlarmItem> _items;

        /// <summary>
        /// Created on first read; setting null makes the next read start a fresh empty list.
        /// </summary>
        public List<AlarmItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<AlarmItem>();
                }
                return _items;
            }
            set { _items = value; }
        }

        #endregion

        #endregion

        #region Private properties

        /// <summary>
        /// Time of the previous tick, or of construction before the first tick. A raise time at or
        /// before it counts as handled, so an alarm whose time passed before the timer was built
        /// isn't raised that day.
        /// </summary>
        private DateTime lastElapsed;

        #endregion

        #region Constructors

        public AlarmTimer(double interval)
            : base(interval)
        {
            Init();
        } 
        #endregion

        #region private methods

        private void Init()
        {
            lastElapsed = DateTime.Now;
            Elapsed += new ElapsedEventHandler(AlarmTimer_Elapsed);
        } 
        #endregion

        #region Public methods

        #region AddAlarm
        /// <summary>
        /// Duplicates are allowed; each added item is checked and raised separately.
        /// </summary>
        public void AddAlarm(Time time, Object tag)
        {
            AlarmItem item = new AlarmItem(time);
            item.Tag = tag;
            Items.Add(item);
        }

        public void AddAlarm(int hour, int minute, Object tag)
        {
            AlarmItem item = new AlarmItem(hour, minute);
            item.Tag = tag;
            Items.Add(item);
        }
        #endregion

        #endregion

        #region Events

        /// <summary>
        /// RaiseAlarms runs before lastElapsed moves, so the window it checks still starts at the
        /// previous tick.
        /// </summary>
        void AlarmTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RaiseAlarms();
            lastElapsed = DateTime.Now;
        }

        private void RaiseAlarms()
        {
            // With no subscribers the due items are not stamped, but lastElapsed still advances,
            // so alarms whose time falls in that gap are skipped.
            if (AlarmElapsed != null)
            {
                List<AlarmItem> items = GetItemsToRaise();
                foreach (AlarmItem item in items)
                {
                    AlarmElapsed(this, new EventArgs<AlarmItem>(item));
                }
            }
        }
        #endregion

        #region Private methods

        #region GetItemsToRaise

        private List<AlarmItem> GetItemsToRaise()
        {
            // Elapsed can fire on several pool threads at once; the lock makes a second tick see
            // the LastElapsed values the first one has stamped.
            lock (this)
            {
                List<AlarmItem> toRaise = new List<AlarmItem>();
                DateTime now = DateTime.Now;
                foreach (AlarmItem item in Items)
                {
                    //if current day diff. with lastRaised day is than 0
                    if (DateUtil.CompareDay(item.LastElapsed, now) < 0)
                    {
                        DateTime raise = DateUtil.SetTime(now, item.Time);
                        // For example, with ticks at 08:59:30 and 09:00:30 and an alarm at 09:00,
                        // raise is 09:00 today. That is after 08:59:30 and not after 09:00:30, so
                        // the alarm fires on the second tick.
                        if (raise > lastElapsed && raise <= now)
                        {
                            toRaise.Add(item);
                            item.LastElapsed = DateTime.Now;
                        }
                    }
                }
                return toRaise;
            }
        }
        #endregion

        #endregion
    }
}
