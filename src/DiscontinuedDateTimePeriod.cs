/*
 * Holds a set of DateTimePeriod values. Add keeps the set merged: each stored period that
 * intersects the new one is removed and folded into a single union. Sustract cuts a period out of
 * every stored one, and a stored period can split into two pieces. GetIntersectionMinutes sums the
 * overlap minutes across the stored periods. The backing list is created on first write, and
 * Periods returns a read-only view that is empty until then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Sellario
{
    public sealed class DiscontinuedDateTimePeriod
    {
        private List<DateTimePeriod> _periods;
 
        public ReadOnlyCollection<DateTimePeriod> Periods
        {
            get
            {
                if (_periods == null)
                    return new List<DateTimePeriod>().AsReadOnly();
                return _periods.AsReadOnly();
            }
        }
 
        private List<DateTimePeriod> PeriodsList
        {
            get
            {
                if (_periods == null)
                    _periods = new List<DateTimePeriod>();
               
                return _periods;
            }
        }

        /// <summary>
        /// get the union between 2 periods
        /// </summary>
        private DateTimePeriod GetUnion(DateTimePeriod value1, DateTimePeriod value2)
        {
            // The result spans the earliest start to the latest end. Add calls it only with
            // periods that pass Intersects.
            DateTime start = value1.Start <= value2.Start ? value1.Start : value2.Start;
            DateTime end = value1.End >= value2.End ? value1.End : value2.End;
            return new DateTimePeriod(start, end);
        }
        /// <summary>
        /// substract the intersection between periods
        /// </summary>
        public void Sustract(DateTimePeriod value)
        {
            // The loop runs backward from the original count, so pieces appended during the loop
            // are not visited again.
            for (int i = Periods.Count - 1; i >= 0; i--)
            {
                // Element 0 replaces the stored period. A second element, when present, is added
                // at the end of the list.
                DateTimePeriod[] subsctractTime = Periods[i].Substract(value);
                PeriodsList[i] = subsctractTime[0];
                if (subsctractTime.Length > 1)
                    PeriodsList.Add(subsctractTime[1]);
            }
                
        }
        public void Add(DateTimePeriod value)
        {
            List<DateTimePeriod> addPeriods = new List<DateTimePeriod>();
            foreach (DateTimePeriod period in this.Periods)
                if (period.Intersects(value))
                    addPeriods.Add(period);

            DateTimePeriod periodTemp = value;
            // Example in hours: with 1–3 and 5–7 stored, adding 2–6 matches both. The unions give
            // 1–7, both old periods are removed, and one period, 1–7, is stored.
            foreach (DateTimePeriod period in addPeriods)
            {
                periodTemp = GetUnion(periodTemp, period);
                PeriodsList.Remove(period);
            }
            PeriodsList.Add(periodTemp);
        }
        /// <summary>
        ///  Calculate based on minutes the intersection of this periods with the period as parameter
        /// </summary>
        public double  GetIntersectionMinutes(DateTimePeriod value)
        {
            double minutes = 0;
            DateTimePeriod period;
            foreach (DateTimePeriod period1 in this.Periods)
            {
               period = period1.Intersect(value);
               // Only non-empty intersections add minutes.
               if (!period.IsEmpty)
                   minutes += period.Minutes;
            }
          return minutes;
        }
      
    }
}
