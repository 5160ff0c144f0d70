/*
 * Caches one CalendarDay per Date and creates it on first lookup, so the indexers never miss. The
 * DateTime indexer converts its argument to Date and reads the same cache.
 */
using System;
using System.Collections.Generic;

namespace Sellario.WinForms
{
    public sealed class CalendarDayCollection : Dictionary<Date, CalendarDay>
    {
        Calendar calendar;

        public Calendar Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }

        public CalendarDayCollection(Calendar calendar)
        {
            this.calendar = calendar;
        }

        public CalendarDay this [DateTime date]
        {
            get { return this [new Date(date)]; }
        }

        public CalendarDay this [Date date]
        {
            get
            {
                CalendarDay day;

                //if the day doesnt exists then create it
                if (!this.TryGetValue(date, out day))
                {
                    // Each new day gets the calendar set at that moment; changing Calendar later
                    // does not update days already stored.
                    day = new CalendarDay(date, calendar);
                    this.Add(date, day);
                }

                return day;
            }
        }
    }
}
