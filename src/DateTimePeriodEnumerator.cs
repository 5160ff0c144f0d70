/*
 * Enumerates a DateTimePeriod one day at a time, starting at Start and stopping once the value
 * passes End. The time of day stays that of Start. For example, Start at 10:00 and End two days
 * later at 09:00 yield two values, because the third step lands an hour past End.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Sellario
{
    public struct DateTimePeriodEnumerator : IEnumerator<DateTime>
    {
        private DateTimePeriod datePeriod;
        private bool started;
        public DateTimePeriodEnumerator(DateTimePeriod period)
        {
            datePeriod = period;
            // Begins on Start, not yet started, so the first MoveNext lands exactly on Start.
            started = false;
            current = datePeriod.Start;
        }
        DateTime current;
        public DateTime Current
        {
            get { return current; }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return current; }
        }

        public bool MoveNext()
        {
            if (started)
                current = current.AddDays(1);
            else
                started = true;
            if (current <= datePeriod.End)
                return true;
            else
            {
                // Resetting on exhaustion means a following MoveNext starts again from Start
                // instead of returning false.
                this.Reset();
                return false;
            }
        }

        public void Reset()
        {
             current = datePeriod.Start;
             started = false;
        }


        #region IDisposable Members

        public void Dispose()
        {
           
        }

        #endregion
    }
}
