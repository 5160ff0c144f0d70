using System;
using System.Collections.Generic;
using System.Collections;

namespace Sellario
{
    /// <summary>
    /// Yields each day from Start up to and including End.
    /// </summary>
    public struct DatePeriodEnumerator : IEnumerator<Date>
    {
        private DatePeriod datePeriod;
        private bool started;
        public DatePeriodEnumerator(DatePeriod period)
        {
            datePeriod = period;
            // Begins on Start, not yet started, so the first MoveNext lands exactly on Start.
            started = false;
            current = datePeriod.Start;
        }
        Date current;
        public Date Current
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
