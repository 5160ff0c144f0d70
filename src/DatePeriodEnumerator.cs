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
        public DatePeriodEnumerator(DatePeriod period)
        {
            datePeriod = period;
            // Begins one day early so the first MoveNext lands exactly on Start.
            current = datePeriod.Start.AddDays(-1);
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
            current = current.AddDays(1);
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
            current = datePeriod.Start.AddDays(-1);
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
