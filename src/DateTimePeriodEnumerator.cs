using System;
using System.Collections.Generic;
using System.Collections;

namespace Sellario
{
    /// <summary>
    /// Yields one value per day from Start, keeping its time of day, up to and including End.
    /// </summary>
    public struct DateTimePeriodEnumerator : IEnumerator<DateTime>
    {
        private DateTimePeriod datePeriod;
        public DateTimePeriodEnumerator(DateTimePeriod period)
        {
            datePeriod = period;
            // Begins one day early so the first MoveNext lands exactly on Start.
            current = datePeriod.Start.AddDays(-1);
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
            current = current.AddDays(1);
            if (current <= datePeriod.End)
                return true;
            else
            {
                // Rewinds when exhausted, so another MoveNext starts over from Start.
                this.Reset();
                return false;
            }
        }

        public void Reset()
        {
             current = datePeriod.Start.AddDays(-1);
        }


        #region IDisposable Members

        public void Dispose()
        {
           
        }

        #endregion
    }
}
